/*
 * Stores, reads and deletes binary cell data as one file per CellFileId, with the path from
 * PathUtils.GetBaoYanDanCellPath. Reads hand the raw bytes back on the command. Saves and deletes
 * return without touching disk when ClientLoginType.ReadOnly is set.
 */
using System;
using System.IO;
using SyroRex.Bus;
using SyroRex.Utils;
using GarroRa.Commands.MbCellCache.BaoYanDanMbCells;
using GarroRa.Utils;

namespace GarroRa.Handlers
{
    class BaoYanDanCellHandlers : ICommandHandler<GetBaoYanDanMbCellCommand>, ICommandHandler<SaveBaoYanDanMbCellCommand>, ICommandHandler<DeleteBaoYanDanMbCellCommand>
    {
        public void Handle(GetBaoYanDanMbCellCommand command)
        {
            var cellPath = PathUtils.GetBaoYanDanCellPath(command.CellFileId);
            // A missing file is not an error: ReturnCellData is not assigned, so callers must
            // treat an unset value as no stored cell.
            if (!File.Exists(cellPath))
            {
                return;
            }
            command.ReturnCellData = File.ReadAllBytes(cellPath);
        }

        public void Handle(SaveBaoYanDanMbCellCommand command)
        {
            if (ClientLoginType.ReadOnly)
            {
               return;
            }

            // Zero-length data is rejected just like null, so an empty file is never written.
            // Because this check sits after the read-only exit, read-only mode returns quietly
            // even for bad input.
            if (command.CellData == null || command.CellData.Length == 0)
            {
                throw new ArgumentNullException("CellData");
            }
            var cellPath = PathUtils.GetBaoYanDanCellPath(command.CellFileId);
            // The parent folder is created first because File.WriteAllBytes throws when the
            // directory does not exist.
            IOUtils.CreateDirectoryForFileIfNot(cellPath);
            File.WriteAllBytes(cellPath, command.CellData);
        }

        public void Handle(DeleteBaoYanDanMbCellCommand command)
        {
            if (ClientLoginType.ReadOnly)
            {
                return;
            }
            var cellPath = PathUtils.GetBaoYanDanCellPath(command.CellFileId);
            // Deleting an id that has no file is a silent no-op.
            if (File.Exists(cellPath))
            {
                File.Delete(cellPath);
            }
        }

    }
}
