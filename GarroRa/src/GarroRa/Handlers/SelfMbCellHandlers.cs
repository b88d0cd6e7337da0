/*
 * Maps each CellFileId to one local file through PathUtils and moves its bytes unchanged in both
 * directions. A file that is not there reads as null rather than failing.
 */
using System;
using System.IO;
using SyroRex.Bus;
using SyroRex.Utils;
using GarroRa.Commands.MbCellCache.SelfMbCells;
using GarroRa.Utils;

namespace GarroRa.Handlers
{
    /// <summary>
    /// The local cache of self-built template cells, as BaoYanDanCellHandlers keeps the 报验单
    /// ones: stored as the callers give them (encrypted); a read-only login writes nothing.
    /// </summary>
    class SelfMbCellHandlers : ICommandHandler<GetCellCommand>, ICommandHandler<SaveCellCommand>, ICommandHandler<DeleteCellCommand>
    {
        public void Handle(GetCellCommand command)
        {
            var cellPath = PathUtils.GetSelfMbCellPath(command.CellFileId);
            command.ReturnCellData = File.Exists(cellPath) ? File.ReadAllBytes(cellPath) : null;
        }

        public void Handle(SaveCellCommand command)
        {
            if (ClientLoginType.ReadOnly)
            {
                return;
            }
            // Empty data is refused even though File.WriteAllBytes would accept it, so a cached
            // cell file is never zero bytes long; the read-only check runs first, so a read-only
            // login never sees this error.
            if (command.CellData == null || command.CellData.Length == 0)
            {
                throw new ArgumentNullException("CellData");
            }
            var cellPath = PathUtils.GetSelfMbCellPath(command.CellFileId);
            // The folder may not exist yet on the first save.
            IOUtils.CreateDirectoryForFileIfNot(cellPath);
            File.WriteAllBytes(cellPath, command.CellData);
        }

        public void Handle(DeleteCellCommand command)
        {
            if (ClientLoginType.ReadOnly)
            {
                return;
            }
            var cellPath = PathUtils.GetSelfMbCellPath(command.CellFileId);
            // Deleting a cell that was never cached is not an error.
            if (File.Exists(cellPath))
            {
                File.Delete(cellPath);
            }
        }
    }
}
