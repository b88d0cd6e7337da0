/*
 * Wraps the Cell control for the table editor. It handles workbook content as byte arrays and
 * positions and areas as CellPosition and CellArea, along with named variables, formatting of the
 * selection, images, export and printing. Integer flags from the control become bools, nonzero
 * meaning true, and bools go back as 1 and 0. Selection edits read the selected area once and
 * apply the change cell by cell. Images given as Image objects reach the control through a
 * temporary PNG file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using AxCELL50LibU;
using NortaNia.Model;
using NortaNia.Models;
using SyroRex.Exceptions;
using FontStyle = NortaNia.Model.FontStyle;

namespace NortaNia
{
    /// <summary>
    /// The table editor's access to the Cell control. Positions are given sheet first
    /// (cell, sheet, col, row), where the control itself takes (col, row, sheet). Most members
    /// are extensions of AxCell, so hosts call them as cell.GetContent() too.
    /// </summary>
    public static class CellUtils
    {
        #region control and content

        /// <summary>Prepares a control for editing: undo on.</summary>
        public static void Register(this AxCell cell)
        {
            // The 1 turns undo on; every control made by CreateCell passes through here.
            cell.EnableUndo(1);
        }

        /// <summary>A control off screen, with the content given, or blank.</summary>
        public static AxCell CreateCell(byte[] content = null)
        {
            var cell = new AxCell();
            // CreateControl forces the control into being even though it is never put on a form,
            // so buffers can be read and written off screen. The caller disposes it, for instance
            // through Release.
            cell.CreateControl();
            Register(cell);
            // With no content, the new control keeps its blank workbook.
            if (content != null)
                SetContent(cell, content);
            return cell;
        }

        public static AxCell GetCell(byte[] content = null)
        {
            // Same as CreateCell.
            return CreateCell(content);
        }

        public static void Release(this AxCell cell)
        {
            // Disposes the control; it cannot be used afterwards.
            cell.Dispose();
        }

        public static byte[] GetBlankCellContent()
        {
            // Returns the bytes of a fresh control, which the using block disposes straight after.
            using (var cell = CreateCell())
                return GetContent(cell);
        }

        /// <summary>Replaces the whole workbook. Content the control cannot read is refused.</summary>
        public static void SetContent(this AxCell cell, byte[] content)
        {
            // Null or empty content leaves the current workbook untouched. A zero result from
            // ReadFromBuffer is taken as failure.
            if (content == null || content.Length == 0)
                return;
            if (cell.ReadFromBuffer(content) == 0)
                throw new BizException("无法读取表格内容");
        }

        /// <summary>The whole workbook, an edit in progress included.</summary>
        public static byte[] GetContent(this AxCell cell)
        {
            cell.SaveEdit();
            object data = null;
            // The control hands the buffer back through an object passed by ref; the cast expects
            // a byte array.
            cell.SaveToBuffer(ref data);
            return (byte[])data;
        }

        public static bool CheckModified(this AxCell cell)
        {
            // Nonzero counts as modified; the undo and redo state checks below read the control
            // the same way.
            return cell.IsModified() != 0;
        }

        public static void SetModified(this AxCell cell, bool modified)
        {
            cell.SetModified(modified ? 1 : 0);
        }

        public static void ClearUnDo(this AxCell cell)
        {
            cell.DiscardUndo();
        }

        public static bool CanUndo(this AxCell cell)
        {
            return cell.GetUndoState() != 0;
        }

        public static bool CanRedo(this AxCell cell)
        {
            return cell.GetRedoState() != 0;
        }

        public static void UnDo(this AxCell cell)
        {
            cell.Undo();
        }

        public static void ReDo(this AxCell cell)
        {
            cell.Redo();
        }

        /// <summary>
        /// Adds the three shapes the editor inserts into cells, as images 0 (triangle), 1 (circle)
        /// and 2 (box).
        /// </summary>
        public static void SetDefaultImage(this AxCell cell)
        {
            // Each shape is drawn on its own 64 by 64 bitmap with a 3-pixel black antialiased pen,
            // kept about 6 pixels in from the edge so the stroke is not clipped. It is then added
            // through the temporary PNG, and the bitmap is disposed.
            for (int shape = 0; shape < 3; shape++)
            {
                using (var image = new Bitmap(64, 64))
                {
                    using (var g = Graphics.FromImage(image))
                    using (var pen = new Pen(Color.Black, 3))
                    {
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        if (shape == 0)
                            g.DrawPolygon(pen, new[] { new Point(32, 6), new Point(58, 56), new Point(6, 56) });
                        else if (shape == 1)
                            g.DrawEllipse(pen, 6, 6, 52, 52);
                        else
                            g.DrawRectangle(pen, 8, 8, 48, 48);
                    }
                    AddImage(cell, image);
                }
            }
        }

        #endregion

        #region positions and areas

        public static void Goto(this AxCell cell, int sheet, int col, int row)
        {
            // The sheet is switched first, as MoveToCell takes no sheet.
            cell.SetCurSheet(sheet);
            cell.MoveToCell(col, row);
        }

        public static void Goto(this AxCell cell, CellPosition position)
        {
            Goto(cell, position.Sheet, position.Col, position.Row);
        }

        public static CellPosition GetCurrentPosition(this AxCell cell)
        {
            // Column and row come from the cursor, and the sheet is the current one.
            return new CellPosition { Col = cell.GetCurrentCol(), Row = cell.GetCurrentRow(), Sheet = cell.GetCurSheet() };
        }

        public static CellArea GetSelectedArea(this AxCell cell)
        {
            int startCol = 0, startRow = 0, endCol = 0, endRow = 0;
            // The corners come back by ref; the sheet is the current one, as the selection lies
            // there.
            cell.GetSelectRange(ref startCol, ref startRow, ref endCol, ref endRow);
            return new CellArea { Sheet = cell.GetCurSheet(), StartCol = startCol, StartRow = startRow, EndCol = endCol, EndRow = endRow };
        }

        /// <summary>The cells of the area, row by row. No area, no cells.</summary>
        public static List<CellPosition> GetCellPositions(this AxCell cell, CellArea area)
        {
            var positions = new List<CellPosition>();
            if (area == null)
                return positions;
            // Rows are the outer loop and columns the inner one. For example, columns 2 to 3 and
            // rows 1 to 2 give (2,1), (3,1), (2,2), (3,2). An end smaller than its start gives no
            // cells.
            for (int row = area.StartRow; row <= area.EndRow; row++)
            {
                for (int col = area.StartCol; col <= area.EndCol; col++)
                    positions.Add(new CellPosition { Col = col, Row = row, Sheet = area.Sheet });
            }
            return positions;
        }

        /// <summary>The merged area the cell belongs to, or the cell alone.</summary>
        public static CellArea GetAreaOnPostion(this AxCell cell, CellPosition position)
        {
            // The refs start at the cell itself, so the result is that single cell unless the
            // control widens them.
            int startCol = position.Col, startRow = position.Row, endCol = position.Col, endRow = position.Row;
            int sheet = cell.GetCurSheet();
            // GetMergeRange takes no sheet, so the position's sheet is made current for the call
            // and the previous sheet is restored afterwards. When the two match, no switch
            // happens.
            if (sheet != position.Sheet)
                cell.SetCurSheet(position.Sheet);
            cell.GetMergeRange(position.Col, position.Row, ref startCol, ref startRow, ref endCol, ref endRow);
            if (sheet != position.Sheet)
                cell.SetCurSheet(sheet);
            return new CellArea { Sheet = position.Sheet, StartCol = startCol, StartRow = startRow, EndCol = endCol, EndRow = endRow };
        }

        /// <summary>The column's letters as the label row shows them: 1 is A, 27 is AA; 0 has none.</summary>
        public static string GetExcelColumnName(int col)
        {
            var name = string.Empty;
            while (col > 0)
            {
                // Subtracting one makes the letters count from 1 with no zero digit. For 28, rest
                // is 1, giving 'B', and col becomes 1, giving 'A', so the result is "AB". For 26,
                // rest is 25, giving 'Z', and col becomes 0, which ends the loop.
                int rest = (col - 1) % 26;
                name = (char)('A' + rest) + name;
                col = (col - 1) / 26;
            }
            return name;
        }

        #endregion

        #region variables

        public static List<VarInfo> GetAllVars(this AxCell cell)
        {
            var vars = new List<VarInfo>();
            int count = cell.GetVarCount();
            // Indexes that EnumVar refuses are skipped, so the list can hold fewer entries than
            // the count. The type integer is cast to VarType without a check.
            for (int i = 0; i < count; i++)
            {
                string name = null;
                int type = 0;
                if (cell.EnumVar(i, ref name, ref type))
                    vars.Add(new VarInfo { Name = name, Type = (VarType)type });
            }
            return vars;
        }

        /// <summary>The cell the variable names, or null where there is no such cell variable.</summary>
        public static CellPosition GetCellPositionByCellVar(this AxCell cell, string name)
        {
            int col = 0, row = 0, sheet = 0;
            if (!cell.GetCellVar(name, ref col, ref row, ref sheet))
                return null;
            return new CellPosition { Col = col, Row = row, Sheet = sheet };
        }

        /// <summary>The area the variable names, or null where there is no such area variable.</summary>
        public static CellArea GetAreaVarArea(this AxCell cell, string name)
        {
            int startCol = 0, startRow = 0, endCol = 0, endRow = 0, sheet = 0;
            if (!cell.GetAreaVar(name, ref startCol, ref startRow, ref endCol, ref endRow, ref sheet))
                return null;
            return new CellArea { Sheet = sheet, StartCol = startCol, StartRow = startRow, EndCol = endCol, EndRow = endRow };
        }

        public static void DefineCellVar(this AxCell cell, string name, CellPosition position)
        {
            cell.DefineCellVar(name, position.Col, position.Row, position.Sheet);
        }

        public static void DefineAreaVar(this AxCell cell, string name, CellArea area)
        {
            cell.DefineAreaVar(name, area.StartCol, area.StartRow, area.EndCol, area.EndRow, area.Sheet);
        }

        public static void DeleteAllVar(this AxCell cell)
        {
            // Deletion runs from the last index down, so deleting one entry never moves an entry
            // still to be visited.
            for (int i = cell.GetVarCount() - 1; i >= 0; i--)
                cell.DeleteVar(i);
        }

        /// <summary>The name of the cell variable on the cell; empty where there is none.</summary>
        public static string GetCellVarName(this AxCell cell, CellPosition position)
        {
            return cell.FindCellVar(position.Col, position.Row, position.Sheet);
        }

        #endregion

        #region cell text and format

        public static string GetCellString(this AxCell cell, CellPosition position)
        {
            return cell.GetCellString(position.Col, position.Row, position.Sheet);
        }

        public static void SetCellString(this AxCell cell, CellPosition position, string text)
        {
            cell.SetCellString(position.Col, position.Row, position.Sheet, text);
        }

        /// <summary>Lets the cell's text carry superscripts and subscripts (&amp;Sup…&amp;End, &amp;Sub…&amp;End).</summary>
        public static void SetCellEnableSubSup(this AxCell cell, CellPosition position, bool enable)
        {
            cell.SetCellEnableSubSup(position.Col, position.Row, position.Sheet, enable);
        }

        /// <summary>
        /// The getters here cast the control's integers straight to the model enums. The selection
        /// setters further down treat FontStyle and Align as bit sets.
        /// </summary>
        public static FontStyle GetFontStyle(this AxCell cell, int sheet, int col, int row)
        {
            return (FontStyle)cell.GetCellFontStyle(col, row, sheet);
        }

        public static Align GetAlign(this AxCell cell, int sheet, int col, int row)
        {
            return (Align)cell.GetCellAlign(col, row, sheet);
        }

        public static TextStyle GetTextStyle(this AxCell cell, int sheet, int col, int row)
        {
            return (TextStyle)cell.GetCellTextStyle(col, row, sheet);
        }

        public static InputType GetInputType(this AxCell cell, int sheet, int col, int row)
        {
            return (InputType)cell.GetCellInput(col, row, sheet);
        }

        public static string GetFontFamily(this AxCell cell, int sheet, int col, int row)
        {
            // Cells keep a font index, and the name is looked up from it.
            return cell.GetFontName(cell.GetCellFont(col, row, sheet));
        }

        public static float GetFontSize(this AxCell cell, int sheet, int col, int row)
        {
            return cell.GetCellFontSize(col, row, sheet);
        }

        public static InputType GetCurrentCellInputType(this AxCell cell)
        {
            // Reads the cell the cursor is on, on the current sheet.
            return GetInputType(cell, cell.GetCurSheet(), cell.GetCurrentCol(), cell.GetCurrentRow());
        }

        public static bool GetGridLineState(this AxCell cell, int sheet)
        {
            return cell.GetGridLineState(sheet) != 0;
        }

        public static void SetGridLineState(this AxCell cell, int sheet, bool show)
        {
            // The bool goes to the control as 1 or 0.
            cell.ShowGridLine(show ? 1 : 0, sheet);
        }

        public static void SetCurrentSheetScreenScale(this AxCell cell, double scale)
        {
            // Only the current sheet's zoom changes.
            cell.SetScreenScale(cell.GetCurSheet(), scale);
        }

        #endregion

        #region the selected cells

        /// <summary>Runs the change on every cell of the selection, on the current sheet.</summary>
        private static void EachSelectedCell(AxCell cell, Action<int, int, int> change)
        {
            // The area is read once before any change, and its cells come row by row, all on the
            // current sheet.
            foreach (var position in GetCellPositions(cell, GetSelectedArea(cell)))
                change(position.Col, position.Row, position.Sheet);
        }

        public static void SelectedCellsAppendFontStyle(this AxCell cell, FontStyle fontStyle)
        {
            // OR keeps each cell's other bits. For example, a cell at 1 given 2 becomes 3, while
            // removing 1 with AND NOT leaves 2. Alignment works the same way.
            EachSelectedCell(cell, (col, row, sheet) => cell.SetCellFontStyle(col, row, sheet, cell.GetCellFontStyle(col, row, sheet) | (int)fontStyle));
        }

        public static void SelectedCellsRemoveFontStyle(this AxCell cell, FontStyle fontStyle)
        {
            EachSelectedCell(cell, (col, row, sheet) => cell.SetCellFontStyle(col, row, sheet, cell.GetCellFontStyle(col, row, sheet) & ~(int)fontStyle));
        }

        public static void SelectedCellsAppendAlign(this AxCell cell, Align align)
        {
            EachSelectedCell(cell, (col, row, sheet) => cell.SetCellAlign(col, row, sheet, cell.GetCellAlign(col, row, sheet) | (int)align));
        }

        public static void SelectedCellsRemoveAlign(this AxCell cell, Align align)
        {
            EachSelectedCell(cell, (col, row, sheet) => cell.SetCellAlign(col, row, sheet, cell.GetCellAlign(col, row, sheet) & ~(int)align));
        }

        public static void SelectedCellsSetTextStyle(this AxCell cell, TextStyle textStyle)
        {
            // Text style and input type replace the cell's value outright instead of combining
            // bits.
            EachSelectedCell(cell, (col, row, sheet) => cell.SetCellTextStyle(col, row, sheet, (int)textStyle));
        }

        public static void SelectedCellsSetInputType(this AxCell cell, InputType inputType)
        {
            EachSelectedCell(cell, (col, row, sheet) => cell.SetCellInput(col, row, sheet, (int)inputType));
        }

        public static void SelectedCellsSetBackgroundColor(this AxCell cell, Color color)
        {
            // ToWin32 packs the colour as 0x00BBGGRR, so red (255,0,0) becomes 255. FindColorIndex
            // then turns that into the control's colour index, looked up once for the whole
            // selection.
            int index = cell.FindColorIndex(ColorTranslator.ToWin32(color), 1);
            EachSelectedCell(cell, (col, row, sheet) => cell.SetCellBackColor(col, row, sheet, index));
        }

        public static void SelectedCellsSetTextColor(this AxCell cell, Color color)
        {
            int index = cell.FindColorIndex(ColorTranslator.ToWin32(color), 1);
            EachSelectedCell(cell, (col, row, sheet) => cell.SetCellTextColor(col, row, sheet, index));
        }

        public static void SelectedCellsSetFontSize(this AxCell cell, float fontSize)
        {
            EachSelectedCell(cell, (col, row, sheet) => cell.SetCellFontSize(col, row, sheet, fontSize));
        }

        public static void SelectedCellsSetFontFamily(this AxCell cell, string fontFamily)
        {
            // The font name becomes the control's font index once, before the cells change.
            int index = cell.FindFontIndex(fontFamily, 1);
            EachSelectedCell(cell, (col, row, sheet) => cell.SetCellFont(col, row, sheet, index));
        }

        public static void SelectedCellsCut(this AxCell cell)
        {
            var area = GetSelectedArea(cell);
            // Only the corners are passed, as CutRange and CopyRange take no sheet.
            cell.CutRange(area.StartCol, area.StartRow, area.EndCol, area.EndRow);
        }

        public static void SelectedCellsCopy(this AxCell cell)
        {
            var area = GetSelectedArea(cell);
            cell.CopyRange(area.StartCol, area.StartRow, area.EndCol, area.EndRow);
        }

        /// <summary>Pastes at the selection's first cell.</summary>
        public static void SelectedCellsPaste(this AxCell cell, PasteType pasteType, bool sameSize, bool skipBlank)
        {
            var area = GetSelectedArea(cell);
            // Only StartCol and StartRow are used, and the two switches go in as 1 or 0.
            cell.Paste(area.StartCol, area.StartRow, (int)pasteType, sameSize ? 1 : 0, skipBlank ? 1 : 0);
        }

        #endregion

        #region images

        private static int AddImage(AxCell cell, Image image)
        {
            // AddImage takes a path here, so the image is written to a GUID-named PNG in the temp
            // folder. The finally block deletes that file even when saving or adding throws. The
            // result is the image's index in the control.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            try
            {
                image.Save(path, ImageFormat.Png);
                return cell.AddImage(path);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>Takes the picture off the cell.</summary>
        public static void DeleteImage(this AxCell cell, CellPosition position)
        {
            // An image index of -1 is what removes the picture; style and both alignments go in as
            // 0.
            cell.SetCellImage(position.Col, position.Row, position.Sheet, -1, 0, 0, 0);
        }

        /// <summary>Frees an image no longer shown, keeping the other images' numbers.</summary>
        public static void SetImageToEmpty(this AxCell cell, int imageIndex)
        {
            // Null as the new content blanks this image, while its index stays taken.
            cell.UpdateImage(imageIndex, null);
        }

        /// <summary>A picture floating over the sheet, its corner at the cell.</summary>
        public static void InsertFloatImage(this AxCell cell, CellPosition position, string filePath)
        {
            int index = cell.AddImage(filePath);
            // Each floating picture is named by a new GUID in format N, 32 hex digits without
            // hyphens, so no two inserts share a name.
            cell.SetCellFloatImage(position.Col, position.Row, position.Sheet, Guid.NewGuid().ToString("N"), index);
        }

        public static void InsertFloatImage(this AxCell cell, CellPosition position, Image image)
        {
            cell.SetCellFloatImage(position.Col, position.Row, position.Sheet, Guid.NewGuid().ToString("N"), AddImage(cell, image));
        }

        /// <summary>A picture inside the cell, aligned as given, zoomed to the cell when autoZoom.</summary>
        public static void InsertImage(this AxCell cell, CellPosition position, string filePath, VAlign vAlign, HAlign hAlign, bool autoZoom)
        {
            SetImage(cell, position, cell.AddImage(filePath), vAlign, hAlign, autoZoom);
        }

        public static void InsertImage(this AxCell cell, CellPosition position, Image image, VAlign vAlign, HAlign hAlign, bool autoZoom)
        {
            SetImage(cell, position, AddImage(cell, image), vAlign, hAlign, autoZoom);
        }

        private static void SetImage(AxCell cell, CellPosition position, int index, VAlign vAlign, HAlign hAlign, bool autoZoom)
        {
            // autoZoom chooses Zoom, otherwise None. The control takes the horizontal alignment
            // before the vertical one, the reverse of this method's parameter order.
            var style = autoZoom ? CellImageStyle.Zoom : CellImageStyle.None;
            cell.SetCellImage(position.Col, position.Row, position.Sheet, index, (int)style, (int)hAlign, (int)vAlign);
        }

        #endregion

        #region export and print

        public static void ExportExcel(this AxCell cell, string fileName)
        {
            // A zero result counts as failure and is reported with the file name.
            if (cell.ExportExcelFile(fileName) == 0)
                throw new BizException("导出Excel失败：" + fileName);
        }

        /// <summary>All sheets into one PDF, in colour or in black and white.</summary>
        public static void ExportPdf(this AxCell cell, string fileName, bool color)
        {
            // Print parameters are set before exporting. The colour switch goes in as 0 for colour
            // and 1 for black and white, and the sheet count is passed to bound the export.
            cell.PrintPara(1, color ? 0 : 1, 0, 0);
            if (!cell.ExportPdfFile(fileName, -1, 0, cell.GetTotalSheets()))
                throw new BizException("导出PDF失败：" + fileName);
        }

        /// <summary>
        /// Prints every sheet. Margins (in mm) apply when given; fit leaves the scale at 1,
        /// otherwise the scale the caller set stays.
        /// </summary>
        public static void PrintAllSheet(this AxCell cell, bool updateData, int printAmount, string printerName, bool fit = true,
            int iTop = -1, int iBottom = -1, int iLeft = -1, int iRight = -1)
        {
            // The sheet count is read on every pass. Each sheet gets a full PrintSheet call, so
            // with updateData the workbook is recalculated once per sheet.
            for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++)
                PrintSheet(cell, sheet, updateData, printAmount, printerName, fit, iTop, iBottom, iLeft, iRight);
        }

        public static void PrintSheet(this AxCell cell, int sheet, bool updateData, int printAmount, string printerName, bool fit = true,
            int iTop = -1, int iBottom = -1, int iLeft = -1, int iRight = -1)
        {
            // Recalculating first makes the printed values current.
            if (updateData)
                cell.CalculateAll();
            // A null or empty printer name keeps the control's current printer.
            if (!string.IsNullOrEmpty(printerName))
                cell.SetPrinter(printerName);
            // The copy count is at least 1, so 0 or a negative amount prints once.
            cell.PrintSetPrintCopies((short)Math.Max(1, printAmount));
            // Only iTop decides whether margins are set. All four then go in multiplied by 10, so
            // 15 mm becomes 150, in top, left, bottom, right order.
            if (iTop >= 0)
                cell.PrintSetMargin(iTop * 10, iLeft * 10, iBottom * 10, iRight * 10);
            if (fit)
                cell.PrintSetScale(1);
            cell.PrintSheet(0, sheet);
        }

        /// <summary>The print preview of the current sheet, after the page setup when asked.</summary>
        public static void PrintView(this AxCell cell, bool pageSetup, bool currentSheet)
        {
            // When currentSheet is false, -1 is passed in place of a sheet number.
            cell.PrintPreview(pageSetup ? 1 : 0, currentSheet ? cell.GetCurSheet() : -1);
        }

        #endregion
    }
}
