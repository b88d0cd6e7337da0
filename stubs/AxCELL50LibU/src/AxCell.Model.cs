// Stand-in for the Cell ActiveX spreadsheet control (a Windows-only component), written for this program.
// The in-memory workbook: sheets of cells with their formats, merges, pictures, float images and variables.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace AxCELL50LibU
{
    /// <summary>A rectangle of cells, corners included.</summary>
    internal struct Area
    {
        public int C1;
        public int R1;
        public int C2;
        public int R2;

        public Area(int c1, int r1, int c2, int r2)
        {
            C1 = Math.Min(c1, c2);
            R1 = Math.Min(r1, r2);
            C2 = Math.Max(c1, c2);
            R2 = Math.Max(r1, r2);
        }

        public bool Contains(int col, int row)
        {
            return col >= C1 && col <= C2 && row >= R1 && row <= R2;
        }

        public bool Intersects(Area other)
        {
            return C1 <= other.C2 && other.C1 <= C2 && R1 <= other.R2 && other.R1 <= R2;
        }

        public bool IsSingle
        {
            get { return C1 == C2 && R1 == R2; }
        }
    }

    /// <summary>
    /// Border sides, numbered as DrawGridLine types and GetCellBorder positions: 2 left, 3 right, 4 top,
    /// 5 bottom, 6 slash (bottom-left to top-right), 7 backslash (top-left to bottom-right).
    /// </summary>
    internal static class Side
    {
        public const int Left = 2;
        public const int Right = 3;
        public const int Top = 4;
        public const int Bottom = 5;
        public const int Slash = 6;
        public const int Backslash = 7;
    }

    /// <summary>One cell: its value and its format. A cell without any of them is not stored.</summary>
    internal sealed class CellData
    {
        public string Text;
        public double? Number;
        public string Formula;
        public int Align;
        public int Font = -1;
        public float FontSize;
        public int FontStyle;
        public int TextStyle;
        public int Input;
        public int TextColor;
        public int BackColor = -1;
        public int DateStyle;
        public int NumType;
        public int Digits = -1;
        public int CellType;
        public string CheckText;
        public int Image = -1;
        public int Shape = -1;
        public int ImageStyle;
        public int ImageHAlign;
        public int ImageVAlign;
        public int AutoZoom;
        public bool SubSup;
        /// <summary>Line style per side, indexed by the Side numbers (0 and 1 unused); 0 is no line.</summary>
        public int[] Border = new int[8];
        /// <summary>Colour index per side, -1 for black.</summary>
        public int[] BorderColor = { -1, -1, -1, -1, -1, -1, -1, -1 };

        public CellData Clone()
        {
            CellData copy = (CellData)MemberwiseClone();
            copy.Border = (int[])Border.Clone();
            copy.BorderColor = (int[])BorderColor.Clone();
            return copy;
        }

        public bool HasValue
        {
            get { return !string.IsNullOrEmpty(Text) || Number.HasValue || Formula != null; }
        }

        public bool HasPicture
        {
            get { return Image >= 0 || Shape >= 0; }
        }

        public void ClearValue()
        {
            Text = null;
            Number = null;
            Formula = null;
        }

        public void ClearFormat()
        {
            CellData blank = new CellData();
            Align = blank.Align;
            Font = blank.Font;
            FontSize = blank.FontSize;
            FontStyle = blank.FontStyle;
            TextStyle = blank.TextStyle;
            Input = blank.Input;
            TextColor = blank.TextColor;
            BackColor = blank.BackColor;
            DateStyle = blank.DateStyle;
            NumType = blank.NumType;
            Digits = blank.Digits;
            AutoZoom = blank.AutoZoom;
            SubSup = blank.SubSup;
            Border = blank.Border;
            BorderColor = blank.BorderColor;
        }

        public void ClearPicture()
        {
            Image = -1;
            Shape = -1;
            ImageStyle = 0;
            ImageHAlign = 0;
            ImageVAlign = 0;
        }

        /// <summary>Copies the format (not the value, type or picture) of another cell.</summary>
        public void CopyFormatFrom(CellData other)
        {
            CellData source = other ?? new CellData();
            Align = source.Align;
            Font = source.Font;
            FontSize = source.FontSize;
            FontStyle = source.FontStyle;
            TextStyle = source.TextStyle;
            Input = source.Input;
            TextColor = source.TextColor;
            BackColor = source.BackColor;
            DateStyle = source.DateStyle;
            NumType = source.NumType;
            Digits = source.Digits;
            AutoZoom = source.AutoZoom;
            SubSup = source.SubSup;
            Border = (int[])source.Border.Clone();
            BorderColor = (int[])source.BorderColor.Clone();
        }

        public bool IsEmpty
        {
            get
            {
                if (HasValue || HasPicture || CellType != 0 || CheckText != null)
                {
                    return false;
                }
                CellData blank = new CellData();
                for (int i = 0; i < Border.Length; i++)
                {
                    if (Border[i] != 0)
                    {
                        return false;
                    }
                }
                return Align == blank.Align && Font == blank.Font && FontSize == blank.FontSize
                    && FontStyle == blank.FontStyle && TextStyle == blank.TextStyle && Input == blank.Input
                    && TextColor == blank.TextColor && BackColor == blank.BackColor && DateStyle == blank.DateStyle
                    && NumType == blank.NumType && Digits == blank.Digits && AutoZoom == blank.AutoZoom && !SubSup;
            }
        }
    }

    /// <summary>An image placed freely on a sheet, by name. X, Y are pixels from the top-left of cell A1.</summary>
    internal sealed class FloatImage
    {
        public string Name;
        public int Image;
        public int X;
        public int Y;
        public int Width = -1;
        public int Height = -1;

        public FloatImage Clone()
        {
            return (FloatImage)MemberwiseClone();
        }
    }

    /// <summary>A named string (Type 1, on no sheet: Sheet -1), cell (Type 2) or area (Type 3).</summary>
    internal sealed class VarDef
    {
        public const int StringVar = 1;
        public const int CellVar = 2;
        public const int AreaVar = 3;

        public string Name;
        public int Type;
        public int Sheet;
        public Area Area;
        public string Value;

        public VarDef Clone()
        {
            return (VarDef)MemberwiseClone();
        }
    }

    /// <summary>One entry of the workbook's picture list, kept as PNG bytes. Never changed once made.</summary>
    internal sealed class Picture
    {
        public readonly byte[] Png;
        private Bitmap _bitmap;

        public Picture(byte[] png)
        {
            Png = png;
        }

        public Bitmap Bitmap
        {
            get
            {
                if (_bitmap == null)
                {
                    using (MemoryStream stream = new MemoryStream(Png))
                    using (Image loaded = Image.FromStream(stream))
                    {
                        _bitmap = new Bitmap(loaded);
                    }
                }
                return _bitmap;
            }
        }

        /// <summary>Reads a picture file into a new entry; null when the file is not a picture.</summary>
        public static Picture FromFile(string path)
        {
            try
            {
                byte[] bytes = File.ReadAllBytes(path);
                using (MemoryStream stream = new MemoryStream(bytes))
                using (Image loaded = Image.FromStream(stream))
                {
                    return FromImage(loaded);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static Picture FromImage(Image image)
        {
            using (Bitmap copy = new Bitmap(image))
            using (MemoryStream output = new MemoryStream())
            {
                copy.Save(output, ImageFormat.Png);
                return new Picture(output.ToArray());
            }
        }
    }

    /// <summary>Print settings of the workbook. Margins are in 0.1 mm, in the order top, left, bottom, right.</summary>
    internal sealed class PrintSettings
    {
        public int Paper = 9;
        public int Orient = 1;
        public int[] Margins = { 150, 150, 150, 150 };
        public double Scale = 1.0;
        public int HAlign;
        public int VAlign;
        public short Copies = 1;
        public string Printer;
        /// <summary>PrintPara: print the cell lines; print in one colour (greys); the other two are kept only.</summary>
        public bool Borders = true;
        public bool SingleColor;
        public int ExtendCell;
        public int PrintAll;

        public PrintSettings Clone()
        {
            PrintSettings copy = (PrintSettings)MemberwiseClone();
            copy.Margins = (int[])Margins.Clone();
            return copy;
        }

        /// <summary>Paper size in millimetres for the paper code (9 A4, 8 A3, 11 A5, 1 Letter, 5 Legal, 13 B5), oriented.</summary>
        public SizeF PaperMillimetres
        {
            get
            {
                SizeF size;
                switch (Paper)
                {
                    case 8: size = new SizeF(297, 420); break;
                    case 11: size = new SizeF(148, 210); break;
                    case 1: size = new SizeF(215.9f, 279.4f); break;
                    case 5: size = new SizeF(215.9f, 355.6f); break;
                    case 13: size = new SizeF(182, 257); break;
                    default: size = new SizeF(210, 297); break;
                }
                return Orient == 2 ? new SizeF(size.Height, size.Width) : size;
            }
        }
    }

    /// <summary>One sheet. Row 0 and column 0 are the label row and column; cells start at 1.</summary>
    internal sealed class Sheet
    {
        public const int DefaultColWidth = 72;
        public const int DefaultRowHeight = 22;
        public const int LabelColWidth = 40;
        public const int LabelRowHeight = 22;

        public string Label;
        /// <summary>Cells by row, then column; null where nothing is stored.</summary>
        public List<List<CellData>> Cells = new List<List<CellData>>();
        public List<int> ColWidths = new List<int>();
        public List<int> RowHeights = new List<int>();
        public List<Area> Merges = new List<Area>();
        public List<FloatImage> Floats = new List<FloatImage>();
        public bool ShowGrid = true;
        public bool ShowTopLabel = true;
        public bool ShowSideLabel = true;
        public double ScreenScale = 1.0;

        public Sheet(string label, int cols, int rows)
        {
            Label = label;
            ColWidths.Add(LabelColWidth);
            RowHeights.Add(LabelRowHeight);
            Cells.Add(new List<CellData>());
            Cells[0].Add(null);
            SetCols(cols);
            SetRows(rows);
        }

        private Sheet()
        {
        }

        public int Cols
        {
            get { return ColWidths.Count; }
        }

        public int Rows
        {
            get { return RowHeights.Count; }
        }

        public bool InRange(int col, int row)
        {
            return col >= 0 && row >= 0 && col < Cols && row < Rows;
        }

        public CellData Get(int col, int row)
        {
            return InRange(col, row) ? Cells[row][col] : null;
        }

        /// <summary>The cell, created when missing; null outside the sheet.</summary>
        public CellData Make(int col, int row)
        {
            if (!InRange(col, row))
            {
                return null;
            }
            CellData cell = Cells[row][col];
            if (cell == null)
            {
                cell = new CellData();
                Cells[row][col] = cell;
            }
            return cell;
        }

        public void Put(int col, int row, CellData cell)
        {
            if (InRange(col, row))
            {
                Cells[row][col] = cell;
            }
        }

        public void SetCols(int count)
        {
            count = Math.Max(2, count);
            if (count > Cols)
            {
                InsertCols(Cols, count - Cols);
            }
            else if (count < Cols)
            {
                DeleteCols(count, Cols - count);
            }
        }

        public void SetRows(int count)
        {
            count = Math.Max(2, count);
            if (count > Rows)
            {
                InsertRows(Rows, count - Rows);
            }
            else if (count < Rows)
            {
                DeleteRows(count, Rows - count);
            }
        }

        public void InsertCols(int start, int count)
        {
            start = Math.Max(1, Math.Min(start, Cols));
            if (count <= 0)
            {
                return;
            }
            for (int i = 0; i < count; i++)
            {
                ColWidths.Insert(start, DefaultColWidth);
            }
            foreach (List<CellData> row in Cells)
            {
                row.InsertRange(start, new CellData[count]);
            }
            ShiftMerges(true, start, count);
            ShiftFormulas(true, start, count);
        }

        public void InsertRows(int start, int count)
        {
            start = Math.Max(1, Math.Min(start, Rows));
            if (count <= 0)
            {
                return;
            }
            for (int i = 0; i < count; i++)
            {
                RowHeights.Insert(start, DefaultRowHeight);
                Cells.Insert(start, new List<CellData>(new CellData[Cols]));
            }
            ShiftMerges(false, start, count);
            ShiftFormulas(false, start, count);
        }

        public void DeleteCols(int start, int count)
        {
            start = Math.Max(1, start);
            count = Math.Min(count, Cols - start);
            if (count <= 0 || Cols - count < 2)
            {
                return;
            }
            ColWidths.RemoveRange(start, count);
            foreach (List<CellData> row in Cells)
            {
                row.RemoveRange(start, count);
            }
            ShiftMerges(true, start, -count);
            ShiftFormulas(true, start, -count);
        }

        public void DeleteRows(int start, int count)
        {
            start = Math.Max(1, start);
            count = Math.Min(count, Rows - start);
            if (count <= 0 || Rows - count < 2)
            {
                return;
            }
            RowHeights.RemoveRange(start, count);
            Cells.RemoveRange(start, count);
            ShiftMerges(false, start, -count);
            ShiftFormulas(false, start, -count);
        }

        /// <summary>Moves or resizes merges after inserting (count above 0) or deleting columns or rows.</summary>
        private void ShiftMerges(bool cols, int start, int count)
        {
            List<Area> moved = new List<Area>();
            foreach (Area merge in Merges)
            {
                int a = cols ? merge.C1 : merge.R1;
                int b = cols ? merge.C2 : merge.R2;
                if (!Shift.Range(ref a, ref b, start, count))
                {
                    continue;
                }
                Area result = cols ? new Area(a, merge.R1, b, merge.R2) : new Area(merge.C1, a, merge.C2, b);
                if (!result.IsSingle)
                {
                    moved.Add(result);
                }
            }
            Merges = moved;
        }

        private void ShiftFormulas(bool cols, int start, int count)
        {
            foreach (List<CellData> row in Cells)
            {
                foreach (CellData cell in row)
                {
                    if (cell != null && cell.Formula != null)
                    {
                        cell.Formula = Formula.ShiftReferences(cell.Formula, cols, start, count);
                    }
                }
            }
        }

        public Area? MergeAt(int col, int row)
        {
            foreach (Area merge in Merges)
            {
                if (merge.Contains(col, row))
                {
                    return merge;
                }
            }
            return null;
        }

        /// <summary>The merge holding the cell, or the cell alone.</summary>
        public Area CellArea(int col, int row)
        {
            Area? merge = MergeAt(col, row);
            return merge ?? new Area(col, row, col, row);
        }

        /// <summary>Grows an area until every merge it touches lies wholly inside it.</summary>
        public Area ExpandToMerges(Area area)
        {
            bool grown = true;
            while (grown)
            {
                grown = false;
                foreach (Area merge in Merges)
                {
                    if (merge.Intersects(area))
                    {
                        Area union = new Area(Math.Min(area.C1, merge.C1), Math.Min(area.R1, merge.R1),
                            Math.Max(area.C2, merge.C2), Math.Max(area.R2, merge.R2));
                        if (union.C1 != area.C1 || union.R1 != area.R1 || union.C2 != area.C2 || union.R2 != area.R2)
                        {
                            area = union;
                            grown = true;
                        }
                    }
                }
            }
            return area;
        }

        public FloatImage FindFloat(string name)
        {
            return Floats.Find(f => string.Equals(f.Name, name, StringComparison.Ordinal));
        }

        public Sheet Clone()
        {
            Sheet copy = new Sheet();
            copy.Label = Label;
            foreach (List<CellData> row in Cells)
            {
                List<CellData> rowCopy = new List<CellData>(row.Count);
                foreach (CellData cell in row)
                {
                    rowCopy.Add(cell == null ? null : cell.Clone());
                }
                copy.Cells.Add(rowCopy);
            }
            copy.ColWidths = new List<int>(ColWidths);
            copy.RowHeights = new List<int>(RowHeights);
            copy.Merges = new List<Area>(Merges);
            copy.Floats = Floats.ConvertAll(f => f.Clone());
            copy.ShowGrid = ShowGrid;
            copy.ShowTopLabel = ShowTopLabel;
            copy.ShowSideLabel = ShowSideLabel;
            copy.ScreenScale = ScreenScale;
            return copy;
        }
    }

    /// <summary>Index arithmetic for inserting (count above 0) and deleting (count below 0) columns or rows.</summary>
    internal static class Shift
    {
        /// <summary>Moves one index; false when it falls inside the deleted block.</summary>
        public static bool Index(ref int index, int start, int count)
        {
            if (count > 0)
            {
                if (index >= start)
                {
                    index += count;
                }
                return true;
            }
            int removed = -count;
            if (index >= start + removed)
            {
                index -= removed;
                return true;
            }
            return index < start;
        }

        /// <summary>Moves a span a..b; a deletion inside it shrinks it. False when the span disappears.</summary>
        public static bool Range(ref int a, ref int b, int start, int count)
        {
            if (count > 0)
            {
                if (a >= start)
                {
                    a += count;
                }
                if (b >= start)
                {
                    b += count;
                }
                return true;
            }
            int end = start - count - 1;
            int newA = a < start ? a : (a > end ? a + count : start);
            int newB = b < start ? b : (b > end ? b + count : start - 1);
            if (newB < newA)
            {
                return false;
            }
            a = newA;
            b = newB;
            return true;
        }
    }

    /// <summary>The whole workbook: what undo restores and what is saved.</summary>
    internal sealed class Workbook
    {
        public List<Sheet> Sheets = new List<Sheet>();
        public List<Picture> Pictures = new List<Picture>();
        public List<VarDef> Vars = new List<VarDef>();
        public List<string> Fonts = new List<string>();
        public List<int> Colors = new List<int>();
        public int DefaultFont;
        public int DefaultFontSize = 10;
        public PrintSettings Print = new PrintSettings();

        public static readonly int[] BasePalette =
        {
            0x000000, 0xFFFFFF, 0x0000FF, 0x00FF00, 0xFF0000, 0x00FFFF, 0xFF00FF, 0xFFFF00,
            0x000080, 0x008000, 0x800000, 0x008080, 0x800080, 0x808000, 0xC0C0C0, 0x808080,
        };

        public static Workbook CreateBlank()
        {
            Workbook book = new Workbook();
            book.Fonts.Add("宋体");
            book.Colors.AddRange(BasePalette);
            book.Sheets.Add(new Sheet(book.NewSheetLabel(0), 11, 21));
            return book;
        }

        /// <summary>"第N页" with the first N from the position that no sheet uses yet.</summary>
        public string NewSheetLabel(int index)
        {
            int number = index + 1;
            while (Sheets.Exists(s => s.Label == "第" + number + "页"))
            {
                number++;
            }
            return "第" + number + "页";
        }

        public VarDef FindVar(string name)
        {
            return Vars.Find(v => string.Equals(v.Name, name, StringComparison.Ordinal));
        }

        public Bitmap PictureBitmap(int index)
        {
            if (index < 0 || index >= Pictures.Count || Pictures[index] == null)
            {
                return null;
            }
            try
            {
                return Pictures[index].Bitmap;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Moves variables of one sheet after inserting or deleting columns or rows; drops those removed.</summary>
        public void ShiftVars(int sheet, bool cols, int start, int count)
        {
            List<VarDef> kept = new List<VarDef>();
            foreach (VarDef v in Vars)
            {
                if (v.Sheet != sheet)
                {
                    kept.Add(v);
                    continue;
                }
                int a = cols ? v.Area.C1 : v.Area.R1;
                int b = cols ? v.Area.C2 : v.Area.R2;
                if (!Shift.Range(ref a, ref b, start, count))
                {
                    continue;
                }
                VarDef moved = v.Clone();
                moved.Area = cols ? new Area(a, v.Area.R1, b, v.Area.R2) : new Area(v.Area.C1, a, v.Area.C2, b);
                kept.Add(moved);
            }
            Vars = kept;
        }

        /// <summary>Moves variables after inserting (count above 0) or deleting sheets; drops those of deleted sheets.</summary>
        public void ShiftVarSheets(int start, int count)
        {
            List<VarDef> kept = new List<VarDef>();
            foreach (VarDef v in Vars)
            {
                int sheet = v.Sheet;
                if (!Shift.Index(ref sheet, start, count))
                {
                    continue;
                }
                VarDef moved = v.Clone();
                moved.Sheet = sheet;
                kept.Add(moved);
            }
            Vars = kept;
        }
    }
}
