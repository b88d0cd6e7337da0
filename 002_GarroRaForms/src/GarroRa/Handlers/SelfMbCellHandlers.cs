using System.IO;
using SyroRex.Bus;
using SyroRex.Utils;
using GarroRa.Commands.MbCellCache.SelfMbCells;
using GarroRa.Utils;

namespace GarroRa.Handlers
{
    /// <summary>The self-built template cells kept on this machine, as BaoYanDanCellHandlers keeps the 报验单 cells.</summary>
    class SelfMbCellHandlers : ICommandHandler<GetCellCommand>, ICommandHandler<SaveCellCommand>
    {
        public void Handle(GetCellCommand command)
        {
            var cellPath = PathUtils.GetSelfMbCellPath(command.CellFileId);
            if (File.Exists(cellPath))
            {
                command.ReturnCellData = File.ReadAllBytes(cellPath);
            }
        }

        public void Handle(SaveCellCommand command)
        {
            if (ClientLoginType.ReadOnly || command.CellData == null || command.CellData.Length == 0)
            {
                return;
            }
            var cellPath = PathUtils.GetSelfMbCellPath(command.CellFileId);
            IOUtils.CreateDirectoryForFileIfNot(cellPath);
            File.WriteAllBytes(cellPath, command.CellData);
        }
    }
}
