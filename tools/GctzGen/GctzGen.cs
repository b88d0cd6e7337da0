// GctzGen: writes the empty ledger (Resources.gctz, GarroRa/src/Properties/gctz.cell) through the
// Cell stand-in: a title, the unit project's name (cell (2,2) linked "UnitProjectName"), the column heads and
// 20 ruled rows whose columns are the area variables of NYAppCell.CellVars.SummaryVars.
// From the repository root, after a build:
//   mcs -out:/tmp/GctzGen.exe -r:System.Windows.Forms.dll -r:stubs/AxCELL50LibU/bin/Debug/net48/AxCELL50LibU.dll tools/GctzGen/GctzGen.cs
//   MONO_PATH=stubs/AxCELL50LibU/bin/Debug/net48 xvfb-run -a mono /tmp/GctzGen.exe GarroRa/src/Properties/gctz.cell
using System.IO;
using AxCELL50LibU;

static class GctzGen
{
    static void Main(string[] args)
    {
        const int rows = 20, first = 4;
        var cell = new AxCell();
        cell.CreateControl();
        cell.SetCols(6, 0);
        cell.SetRows(first + rows, 0);
        cell.SetSheetLabel(0, "第1页");
        int[] widths = { 0, 50, 230, 230, 120, 80 };
        string[] heads = { null, "序号", "资料名称", "部位", "日期", "编号" };
        string[] vars = { null, "TZXH", "TZZLLB", "TZBWMC", "TZRQ", "TZBH" };
        cell.MergeCells(1, 1, 5, 1);
        cell.SetCellString(1, 1, 0, "工程资料台账");
        cell.SetCellFontSize(1, 1, 0, 16);
        cell.SetCellFontStyle(1, 1, 0, 2);
        cell.SetCellAlign(1, 1, 0, 4 + 32);
        cell.SetRowHeight(1, 40, 1, 0);
        cell.SetCellString(1, 2, 0, "工程：");
        cell.MergeCells(2, 2, 5, 2);
        // The link of cell (2,2), as NYAppCell.Links.LinkUtils keeps links.
        cell.DefineStringVar("LinkNotes", "0,2,2=UnitProjectName");
        for (int col = 1; col <= 5; col++)
        {
            cell.SetColWidth(1, widths[col], col, 0);
            cell.SetCellString(col, 3, 0, heads[col]);
            cell.SetCellAlign(col, 3, 0, 4 + 32);
            cell.SetCellFontStyle(col, 3, 0, 2);
            cell.DefineAreaVar(vars[col], col, first, col, first + rows - 1, 0);
        }
        for (int row = first; row < first + rows; row++)
        {
            cell.SetRowHeight(1, 30, row, 0);
        }
        cell.DrawGridLine(1, 3, 5, first + rows - 1, 0, 2, -1);
        object data = null;
        cell.SaveToBuffer(ref data);
        File.WriteAllBytes(args[0], (byte[])data);
    }
}
