using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SyroRex.Bus;
using SyroRex.Utils;
using GarroRa.Commands.AppDatas;
using GarroRa.Commands.InfoCells;
using GarroRa.Commands.InfoChangedCells;
using GarroRa.Commands.MbCells;
using GarroRa.Utils;

namespace GarroRa.Handlers
{
    /// <summary>
    /// The program's local files under PathUtils.DataFolder: the cell caches (stored as the
    /// callers give them, encrypted), the count of changed cells waiting for upload, and the
    /// search history. A read-only login saves no cells.
    /// </summary>
    public class CacheHandlers :
        ICommandHandler<GetCellCommand>,
        ICommandHandler<SaveCellCommand>,
        ICommandHandler<GetFileDataCommand>,
        ICommandHandler<SaveFileDataCommand>,
        ICommandHandler<GetFileCountCommand>,
        ICommandHandler<GetSearchKeywordsCommand>,
        ICommandHandler<AppendSearchKeywordCommand>
    {
        private const int MaxSearchKeywords = 20;

        private static readonly object _keywordsLock = new object();

        private static readonly object _filesLock = new object();

        public void Handle(GetCellCommand command)
        {
            command.ReturnCellData = ReadFile(PathUtils.GetMbCellPath(command.CellInfoId));
        }

        public void Handle(SaveCellCommand command)
        {
            if (ClientLoginType.ReadOnly)
            {
                return;
            }
            WriteFile(PathUtils.GetMbCellPath(command.CellInfoId), command.CellData, "CellData");
        }

        public void Handle(GetFileDataCommand command)
        {
            command.ReturnFileData = ReadFile(PathUtils.GetInfoCellPath(command.FileId));
        }

        public void Handle(SaveFileDataCommand command)
        {
            if (ClientLoginType.ReadOnly)
            {
                return;
            }
            WriteFile(PathUtils.GetInfoCellPath(command.FileId), command.FileData, "FileData");
        }

        /// <summary>
        /// Nothing uploads changed cells yet, so this is the number of files left in the upload
        /// folder: 0 unless something put files there.
        /// </summary>
        public void Handle(GetFileCountCommand command)
        {
            var folder = PathUtils.GetInfoChangedCellFolder();
            command.ReturnAmount = Directory.Exists(folder) ? Directory.GetFiles(folder).Length : 0;
        }

        public void Handle(GetSearchKeywordsCommand command)
        {
            lock (_keywordsLock)
            {
                command.ReturnKeywordList = ReadKeywords();
            }
        }

        /// <summary>The keyword goes to the front; an earlier copy of it is dropped, and only the newest 20 stay.</summary>
        public void Handle(AppendSearchKeywordCommand command)
        {
            if (string.IsNullOrWhiteSpace(command.Keywords))
            {
                return;
            }
            lock (_keywordsLock)
            {
                var keywords = ReadKeywords();
                keywords.Remove(command.Keywords);
                keywords.Insert(0, command.Keywords);
                var path = PathUtils.GetSearchKeywordsFilePath();
                IOUtils.CreateDirectoryForFileIfNot(path);
                File.WriteAllText(path, keywords.Take(MaxSearchKeywords).ToList().SerializeObject(), Encoding.UTF8);
            }
        }

        private static List<string> ReadKeywords()
        {
            var path = PathUtils.GetSearchKeywordsFilePath();
            var keywords = File.Exists(path) ? JsonUtils.DeserializeObject<List<string>>(File.ReadAllText(path, Encoding.UTF8)) : null;
            return keywords ?? new List<string>();
        }

        /// <summary>The file's bytes, or null when it is not there.</summary>
        private static byte[] ReadFile(string path)
        {
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        /// <summary>
        /// Writes beside the file first and then moves it in place, so a reader on another thread
        /// never gets half a file. Empty data is refused, as BaoYanDanCellHandlers does.
        /// </summary>
        private static void WriteFile(string path, byte[] data, string name)
        {
            if (data == null || data.Length == 0)
            {
                throw new ArgumentNullException(name);
            }
            IOUtils.CreateDirectoryForFileIfNot(path);
            var temporaryPath = path + "." + Guid.NewGuid().ToString("N") + ".tmp";
            File.WriteAllBytes(temporaryPath, data);
            lock (_filesLock)
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                File.Move(temporaryPath, path);
            }
        }
    }
}
