using SyroRex.Bus;
using NYAppCell.Commands.Common;

namespace GarroRa.Handlers
{
    /// <summary>Work on the content of a cell the caller holds.</summary>
    public class CellContentHandlers :
        ICommandHandler<FillSerialNumberCommand>
    {
        /// <summary>The cell variable of a table's number (资料顺序号), as the XML export names it.</summary>
        public const string SerialNumberVarName = "ZLSXH";

        /// <summary>The number, three digits ("007"), or empty for null; a table without the variable stays as it is.</summary>
        public void Handle(FillSerialNumberCommand command)
        {
            int col = 0, row = 0, sheet = 0;
            if (command.Cell == null || !command.Cell.GetCellVar(SerialNumberVarName, ref col, ref row, ref sheet))
            {
                return;
            }
            command.Cell.SetCellString(col, row, sheet, command.SerialNumber.HasValue ? command.SerialNumber.Value.ToString("000") : "");
        }
    }
}
