// Stand-in for the Cell ActiveX spreadsheet control (a Windows-only component), written for this program.
// Excel files through NPOI: import of .xls/.xlsx (texts, numbers, formulas, merges, sizes, fonts, alignment,
// fills, borders) replacing the workbook's content, and export to .xls or .xlsx by the file's extension.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using NpoiBorder = NPOI.SS.UserModel.BorderStyle;

namespace AxCELL50LibU
{
    public partial class AxCell
    {
        #region import

        /// <summary>Replaces the workbook's sheets with those of an .xls or .xlsx file (one undo step): 1 on success, 0 when it cannot be read.</summary>
        public int ImportExcelFile(string FileName)
        {
            CommitEdit();
            List<Sheet> sheets;
            try
            {
                using (FileStream stream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    IWorkbook workbook = WorkbookFactory.Create(stream);
                    sheets = new List<Sheet>();
                    for (int i = 0; i < workbook.NumberOfSheets; i++)
                    {
                        sheets.Add(ImportSheet(workbook, workbook.GetSheetAt(i)));
                    }
                }
            }
            catch (Exception error)
            {
                Trace.WriteLine("AxCell.ImportExcelFile: " + error.Message);
                return 0;
            }
            if (sheets.Count == 0)
            {
                return 0;
            }
            Step();
            EditBook();
            _book.Sheets = sheets;
            _book.Pictures = new List<Picture>();
            _book.Vars = new List<VarDef>();
            if (_undoEnabled)
            {
                sheets.ForEach(s => _owned.Add(s));
            }
            _curCol = 1;
            _curRow = 1;
            SetCurrentSheetIndex(0, false);
            SetCurrentCell(1, 1);
            return 1;
        }

        private Sheet ImportSheet(IWorkbook workbook, ISheet source)
        {
            int lastRow = Math.Max(0, source.LastRowNum);
            int lastCol = 0;
            for (int r = source.FirstRowNum; r <= source.LastRowNum; r++)
            {
                IRow row = source.GetRow(r);
                if (row != null && row.LastCellNum > lastCol)
                {
                    lastCol = row.LastCellNum;
                }
            }
            List<CellRangeAddress> merges = new List<CellRangeAddress>();
            for (int i = 0; i < source.NumMergedRegions; i++)
            {
                CellRangeAddress merge = source.GetMergedRegion(i);
                merges.Add(merge);
                lastRow = Math.Max(lastRow, merge.LastRow);
                lastCol = Math.Max(lastCol, merge.LastColumn + 1);
            }
            Sheet sheet = new Sheet(source.SheetName, Math.Max(1, lastCol) + 1, lastRow + 2);
            float defaultHeight = source.DefaultRowHeightInPoints > 0 ? source.DefaultRowHeightInPoints : 13.5f;
            for (int c = 1; c < sheet.Cols; c++)
            {
                sheet.ColWidths[c] = source.IsColumnHidden(c - 1) ? 0 : Math.Max(4, (int)Math.Round(source.GetColumnWidth(c - 1) / 256.0 * 7 + 5));
            }
            for (int r = 1; r < sheet.Rows; r++)
            {
                IRow row = source.GetRow(r - 1);
                float points = row == null ? defaultHeight : (row.ZeroHeight ? 0 : row.HeightInPoints);
                sheet.RowHeights[r] = Math.Max(0, (int)Math.Round(points * 96 / 72));
                if (row == null)
                {
                    continue;
                }
                foreach (ICell cell in row.Cells)
                {
                    int col = cell.ColumnIndex + 1;
                    if (col < sheet.Cols)
                    {
                        CellData data = ImportCell(workbook, cell);
                        if (data != null && !data.IsEmpty)
                        {
                            sheet.Put(col, r, data);
                        }
                    }
                }
            }
            foreach (CellRangeAddress merge in merges)
            {
                Area area = new Area(merge.FirstColumn + 1, merge.FirstRow + 1, merge.LastColumn + 1, merge.LastRow + 1);
                if (!area.IsSingle)
                {
                    sheet.Merges.Add(area);
                }
            }
            sheet.ShowGrid = source.DisplayGridlines;
            return sheet;
        }

        private CellData ImportCell(IWorkbook workbook, ICell cell)
        {
            CellData data = new CellData();
            CellType type = cell.CellType;
            if (type == CellType.Formula)
            {
                string formula = cell.CellFormula;
                if (Formula.IsValid(formula))
                {
                    data.Formula = formula;
                }
                type = cell.CachedFormulaResultType;
            }
            if (data.Formula == null)
            {
                switch (type)
                {
                    case CellType.String:
                        string text = cell.StringCellValue;
                        data.Text = string.IsNullOrEmpty(text) ? null : text;
                        break;
                    case CellType.Numeric:
                        data.Number = cell.NumericCellValue;
                        if (DateUtil.IsCellDateFormatted(cell))
                        {
                            data.DateStyle = 1;
                        }
                        break;
                    case CellType.Boolean:
                        data.Text = cell.BooleanCellValue ? "TRUE" : "FALSE";
                        break;
                }
            }
            ICellStyle style = cell.CellStyle;
            if (style == null)
            {
                return data;
            }
            IFont font = style.GetFont(workbook);
            if (font != null)
            {
                data.Font = FontIndex(font.FontName, true);
                data.FontSize = (float)font.FontHeightInPoints;
                data.FontStyle = (font.IsBold ? 2 : 0) | (font.IsItalic ? 4 : 0)
                    | (font.Underline != FontUnderlineType.None ? 8 : 0) | (font.IsStrikeout ? 16 : 0);
                byte[] rgb = FontColor(workbook, font);
                if (rgb != null)
                {
                    data.TextColor = ColorIndex(rgb[0] | (rgb[1] << 8) | (rgb[2] << 16), true);
                }
            }
            int align = 0;
            switch (style.Alignment)
            {
                case HorizontalAlignment.Left: align |= 1; break;
                case HorizontalAlignment.Right: align |= 2; break;
                case HorizontalAlignment.Center:
                case HorizontalAlignment.CenterSelection: align |= 4; break;
            }
            switch (style.VerticalAlignment)
            {
                case VerticalAlignment.Top: align |= 8; break;
                case VerticalAlignment.Bottom: align |= 16; break;
                case VerticalAlignment.Center: align |= 32; break;
            }
            data.Align = align;
            data.TextStyle = style.WrapText ? 2 : 3;
            if (style.FillPattern == FillPattern.SolidForeground)
            {
                IColor fill = style.FillForegroundColorColor;
                byte[] rgb = fill == null ? null : fill.RGB;
                if (rgb != null && rgb.Length >= 3)
                {
                    data.BackColor = ColorIndex(rgb[0] | (rgb[1] << 8) | (rgb[2] << 16), true);
                }
            }
            data.Border[Side.Left] = ImportBorder(style.BorderLeft);
            data.Border[Side.Right] = ImportBorder(style.BorderRight);
            data.Border[Side.Top] = ImportBorder(style.BorderTop);
            data.Border[Side.Bottom] = ImportBorder(style.BorderBottom);
            return data;
        }

        private static byte[] FontColor(IWorkbook workbook, IFont font)
        {
            try
            {
                XSSFFont xssf = font as XSSFFont;
                if (xssf != null)
                {
                    XSSFColor color = xssf.GetXSSFColor();
                    return color == null ? null : color.RGB;
                }
                HSSFFont hssf = font as HSSFFont;
                HSSFWorkbook book = workbook as HSSFWorkbook;
                if (hssf != null && book != null && hssf.Color != NPOI.HSSF.Util.HSSFColor.COLOR_NORMAL)
                {
                    NPOI.HSSF.Util.HSSFColor color = hssf.GetHSSFColor(book);
                    return color == null ? null : color.RGB;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        private static int ImportBorder(NpoiBorder style)
        {
            switch (style)
            {
                case NpoiBorder.Thin: return 2;
                case NpoiBorder.Hair: return 6;
                case NpoiBorder.Medium: return 3;
                case NpoiBorder.Thick: return 4;
                case NpoiBorder.Dashed: return 5;
                case NpoiBorder.Dotted: return 6;
                case NpoiBorder.DashDot: return 7;
                case NpoiBorder.DashDotDot: return 8;
                case NpoiBorder.Double: return 9;
                case NpoiBorder.MediumDashed: return 10;
                case NpoiBorder.MediumDashDot:
                case NpoiBorder.MediumDashDotDot:
                case NpoiBorder.SlantedDashDot: return 11;
                default: return 0;
            }
        }

        #endregion

        #region export

        /// <summary>Writes the workbook to an .xls file (by that extension) or else an .xlsx file: 1 on success, 0 on failure.</summary>
        public int ExportExcelFile(string FileName)
        {
            CommitEdit();
            try
            {
                bool xls = string.Equals(Path.GetExtension(FileName), ".xls", StringComparison.OrdinalIgnoreCase);
                IWorkbook workbook = xls ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
                Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();
                HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < _book.Sheets.Count; i++)
                {
                    ExportSheet(workbook, _book.Sheets[i], SheetName(_book.Sheets[i].Label, i, names), styles);
                }
                using (FileStream stream = new FileStream(FileName, FileMode.Create, FileAccess.Write))
                {
                    workbook.Write(stream);
                }
                return 1;
            }
            catch (Exception error)
            {
                Trace.WriteLine("AxCell.ExportExcelFile: " + error.Message);
                return 0;
            }
        }

        private static string SheetName(string label, int index, HashSet<string> used)
        {
            string name = string.IsNullOrWhiteSpace(label) ? "Sheet" + (index + 1) : label;
            foreach (char c in new[] { '\\', '/', '?', '*', '[', ']', ':' })
            {
                name = name.Replace(c, '_');
            }
            name = name.Trim('\'');
            if (name.Length == 0)
            {
                name = "Sheet" + (index + 1);
            }
            if (name.Length > 31)
            {
                name = name.Substring(0, 31);
            }
            string unique = name;
            for (int n = 2; used.Contains(unique); n++)
            {
                string suffix = "(" + n + ")";
                unique = (name.Length + suffix.Length > 31 ? name.Substring(0, 31 - suffix.Length) : name) + suffix;
            }
            used.Add(unique);
            return unique;
        }

        private void ExportSheet(IWorkbook workbook, Sheet sheet, string name, Dictionary<string, ICellStyle> styles)
        {
            ISheet target = workbook.CreateSheet(name);
            target.DisplayGridlines = sheet.ShowGrid;
            for (int c = 1; c < sheet.Cols; c++)
            {
                target.SetColumnWidth(c - 1, Math.Max(0, Math.Min(255 * 256, (int)Math.Round((sheet.ColWidths[c] - 5) / 7.0 * 256))));
            }
            IDrawing drawing = null;
            for (int r = 1; r < sheet.Rows; r++)
            {
                IRow row = target.CreateRow(r - 1);
                row.HeightInPoints = sheet.RowHeights[r] * 72f / 96f;
                for (int c = 1; c < sheet.Cols; c++)
                {
                    CellData data = sheet.Get(c, r);
                    if (data == null)
                    {
                        continue;
                    }
                    ICell cell = row.CreateCell(c - 1);
                    WriteValue(cell, sheet, data, c, r);
                    cell.CellStyle = ExportStyle(workbook, data, styles);
                    Bitmap picture = data.Image >= 0 ? _book.PictureBitmap(data.Image) : null;
                    if (picture != null)
                    {
                        drawing = drawing ?? target.CreateDrawingPatriarch();
                        Area area = sheet.CellArea(c, r);
                        int index = workbook.AddPicture(_book.Pictures[data.Image].Png, PictureType.PNG);
                        IClientAnchor anchor = workbook.GetCreationHelper().CreateClientAnchor();
                        anchor.Col1 = area.C1 - 1;
                        anchor.Row1 = area.R1 - 1;
                        anchor.Col2 = area.C2;
                        anchor.Row2 = area.R2;
                        drawing.CreatePicture(anchor, index);
                    }
                }
            }
            foreach (Area merge in sheet.Merges)
            {
                target.AddMergedRegion(new CellRangeAddress(merge.R1 - 1, merge.R2 - 1, merge.C1 - 1, merge.C2 - 1));
            }
        }

        private void WriteValue(ICell cell, Sheet sheet, CellData data, int col, int row)
        {
            if (data.Formula != null)
            {
                try
                {
                    cell.SetCellFormula(data.Formula);
                    return;
                }
                catch (Exception)
                {
                    object value = CellValue(sheet, col, row);
                    if (value is double)
                    {
                        cell.SetCellValue((double)value);
                    }
                    else
                    {
                        cell.SetCellValue(Formula.Format(value));
                    }
                    return;
                }
            }
            if (data.Number.HasValue)
            {
                cell.SetCellValue(data.Number.Value);
            }
            else if (data.CellType == 4)
            {
                cell.SetCellValue((NumberOf(sheet, col, row) != 0 ? "☑ " : "☐ ") + (data.CheckText ?? ""));
            }
            else if (!string.IsNullOrEmpty(data.Text))
            {
                cell.SetCellValue(data.Text);
            }
        }

        private ICellStyle ExportStyle(IWorkbook workbook, CellData data, Dictionary<string, ICellStyle> styles)
        {
            string fontName = FontName(FontIndexOf(data));
            float size = FontSizeOf(data);
            int textColor = ColorRef(data.TextColor);
            int backColor = data.BackColor >= 0 ? ColorRef(data.BackColor) : -1;
            int style = data.TextStyle == 0 ? 1 : data.TextStyle;
            string key = string.Join("|", fontName, size, data.FontStyle, textColor, backColor, data.Align, style, data.DateStyle, data.Digits,
                data.Border[Side.Left], data.Border[Side.Right], data.Border[Side.Top], data.Border[Side.Bottom]);
            ICellStyle cellStyle;
            if (styles.TryGetValue(key, out cellStyle))
            {
                return cellStyle;
            }
            cellStyle = workbook.CreateCellStyle();
            IFont font = workbook.CreateFont();
            font.FontName = fontName;
            font.FontHeightInPoints = size;
            font.IsBold = (data.FontStyle & 2) != 0;
            font.IsItalic = (data.FontStyle & 4) != 0;
            font.Underline = (data.FontStyle & 8) != 0 ? FontUnderlineType.Single : FontUnderlineType.None;
            font.IsStrikeout = (data.FontStyle & 16) != 0;
            if (textColor != 0)
            {
                SetFontColor(workbook, font, textColor);
            }
            cellStyle.SetFont(font);
            cellStyle.Alignment = (data.Align & 4) != 0 ? HorizontalAlignment.Center : (data.Align & 2) != 0 ? HorizontalAlignment.Right
                : (data.Align & 1) != 0 ? HorizontalAlignment.Left : HorizontalAlignment.General;
            cellStyle.VerticalAlignment = (data.Align & 8) != 0 ? VerticalAlignment.Top : (data.Align & 16) != 0 ? VerticalAlignment.Bottom
                : VerticalAlignment.Center;
            cellStyle.WrapText = style == 1 || style == 2;
            if (backColor >= 0)
            {
                SetFillColor(workbook, cellStyle, backColor);
            }
            if (data.DateStyle != 0)
            {
                cellStyle.DataFormat = workbook.CreateDataFormat().GetFormat("yyyy-mm-dd");
            }
            else if (data.Digits >= 0 && data.Digits <= 15)
            {
                cellStyle.DataFormat = workbook.CreateDataFormat().GetFormat(data.Digits == 0 ? "0" : "0." + new string('0', data.Digits));
            }
            cellStyle.BorderLeft = ExportBorder(data.Border[Side.Left]);
            cellStyle.BorderRight = ExportBorder(data.Border[Side.Right]);
            cellStyle.BorderTop = ExportBorder(data.Border[Side.Top]);
            cellStyle.BorderBottom = ExportBorder(data.Border[Side.Bottom]);
            styles[key] = cellStyle;
            return cellStyle;
        }

        private static void SetFontColor(IWorkbook workbook, IFont font, int colorRef)
        {
            byte[] rgb = { (byte)(colorRef & 0xFF), (byte)((colorRef >> 8) & 0xFF), (byte)((colorRef >> 16) & 0xFF) };
            XSSFFont xssf = font as XSSFFont;
            if (xssf != null)
            {
                xssf.SetColor(new XSSFColor(rgb));
                return;
            }
            HSSFWorkbook book = workbook as HSSFWorkbook;
            if (book != null)
            {
                font.Color = Similar(book, rgb);
            }
        }

        private static void SetFillColor(IWorkbook workbook, ICellStyle style, int colorRef)
        {
            byte[] rgb = { (byte)(colorRef & 0xFF), (byte)((colorRef >> 8) & 0xFF), (byte)((colorRef >> 16) & 0xFF) };
            style.FillPattern = FillPattern.SolidForeground;
            XSSFCellStyle xssf = style as XSSFCellStyle;
            if (xssf != null)
            {
                xssf.SetFillForegroundColor(new XSSFColor(rgb));
                return;
            }
            HSSFWorkbook book = workbook as HSSFWorkbook;
            if (book != null)
            {
                style.FillForegroundColor = Similar(book, rgb);
            }
        }

        private static short Similar(HSSFWorkbook book, byte[] rgb)
        {
            NPOI.HSSF.Util.HSSFColor color = book.GetCustomPalette().FindSimilarColor(rgb[0], rgb[1], rgb[2]);
            return color == null ? NPOI.HSSF.Util.HSSFColor.Black.Index : color.Indexed;
        }

        private static NpoiBorder ExportBorder(int style)
        {
            switch (style)
            {
                case 0: return NpoiBorder.None;
                case 3: return NpoiBorder.Medium;
                case 4: return NpoiBorder.Thick;
                case 5: return NpoiBorder.Dashed;
                case 6: return NpoiBorder.Dotted;
                case 7: return NpoiBorder.DashDot;
                case 8: return NpoiBorder.DashDotDot;
                case 9: return NpoiBorder.Double;
                case 10: return NpoiBorder.MediumDashed;
                case 11: return NpoiBorder.MediumDashDot;
                case 12: return NpoiBorder.Thick;
                default: return NpoiBorder.Thin;
            }
        }

        #endregion
    }
}
