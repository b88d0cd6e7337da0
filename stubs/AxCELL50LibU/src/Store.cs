// Stand-in for the Cell ActiveX spreadsheet control (a Windows-only component), written for this program.
// The content format of this stand-in (its own; not the vendor's): the 4 bytes "GRCW", a format version
// byte (2; 1 is read too: cells without notes), then the workbook GZip-compressed, written field by field with BinaryWriter (UTF-8 strings).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace AxCELL50LibU
{
    internal static class Store
    {
        private static readonly byte[] Magic = { (byte)'G', (byte)'R', (byte)'C', (byte)'W' };
        private const byte Version = 2;

        public static byte[] Save(Workbook book, int currentSheet)
        {
            using (MemoryStream output = new MemoryStream())
            {
                output.Write(Magic, 0, Magic.Length);
                output.WriteByte(Version);
                using (GZipStream zip = new GZipStream(output, CompressionMode.Compress, true))
                using (BinaryWriter writer = new BinaryWriter(zip, Encoding.UTF8))
                {
                    Write(writer, book, currentSheet);
                }
                return output.ToArray();
            }
        }

        /// <summary>The workbook in the bytes, or null when they are not in this format (or damaged).</summary>
        public static Workbook Load(byte[] bytes, out int currentSheet)
        {
            currentSheet = 0;
            if (bytes == null || bytes.Length < Magic.Length + 1)
            {
                return null;
            }
            for (int i = 0; i < Magic.Length; i++)
            {
                if (bytes[i] != Magic[i])
                {
                    return null;
                }
            }
            int version = bytes[Magic.Length];
            if (version != Version && version != 1)
            {
                return null;
            }
            try
            {
                using (MemoryStream input = new MemoryStream(bytes, Magic.Length + 1, bytes.Length - Magic.Length - 1))
                using (GZipStream zip = new GZipStream(input, CompressionMode.Decompress))
                using (BinaryReader reader = new BinaryReader(zip, Encoding.UTF8))
                {
                    return Read(reader, version, out currentSheet);
                }
            }
            catch (Exception error) when (error is IOException || error is InvalidDataException || error is ArgumentException
                || error is IndexOutOfRangeException || error is OverflowException || error is FormatException)
            {
                return null;
            }
        }

        private static void Write(BinaryWriter w, Workbook book, int currentSheet)
        {
            w.Write(currentSheet);
            w.Write(book.Fonts.Count);
            book.Fonts.ForEach(w.Write);
            w.Write(book.Colors.Count);
            book.Colors.ForEach(w.Write);
            w.Write(book.DefaultFont);
            w.Write(book.DefaultFontSize);

            PrintSettings print = book.Print;
            w.Write(print.Paper);
            w.Write(print.Orient);
            foreach (int margin in print.Margins)
            {
                w.Write(margin);
            }
            w.Write(print.Scale);
            w.Write(print.HAlign);
            w.Write(print.VAlign);
            w.Write(print.Borders);
            w.Write(print.SingleColor);
            w.Write(print.ExtendCell);
            w.Write(print.PrintAll);

            w.Write(book.Pictures.Count);
            foreach (Picture picture in book.Pictures)
            {
                w.Write(picture != null);
                if (picture != null)
                {
                    w.Write(picture.Png.Length);
                    w.Write(picture.Png);
                }
            }

            w.Write(book.Vars.Count);
            foreach (VarDef v in book.Vars)
            {
                w.Write(v.Name);
                w.Write(v.Type);
                w.Write(v.Sheet);
                WriteArea(w, v.Area);
            }

            w.Write(book.Sheets.Count);
            foreach (Sheet sheet in book.Sheets)
            {
                WriteSheet(w, sheet);
            }
        }

        private static void WriteSheet(BinaryWriter w, Sheet sheet)
        {
            w.Write(sheet.Label ?? "");
            w.Write(sheet.Cols);
            w.Write(sheet.Rows);
            sheet.ColWidths.ForEach(w.Write);
            sheet.RowHeights.ForEach(w.Write);
            w.Write(sheet.ShowGrid);
            w.Write(sheet.ShowTopLabel);
            w.Write(sheet.ShowSideLabel);
            w.Write(sheet.ScreenScale);
            w.Write(sheet.Merges.Count);
            sheet.Merges.ForEach(m => WriteArea(w, m));
            w.Write(sheet.Floats.Count);
            foreach (FloatImage image in sheet.Floats)
            {
                w.Write(image.Name);
                w.Write(image.Image);
                w.Write(image.X);
                w.Write(image.Y);
                w.Write(image.Width);
                w.Write(image.Height);
            }
            List<KeyValuePair<int, int>> stored = new List<KeyValuePair<int, int>>();
            for (int row = 0; row < sheet.Rows; row++)
            {
                for (int col = 0; col < sheet.Cols; col++)
                {
                    CellData cell = sheet.Cells[row][col];
                    if (cell != null && !cell.IsEmpty)
                    {
                        stored.Add(new KeyValuePair<int, int>(col, row));
                    }
                }
            }
            w.Write(stored.Count);
            foreach (KeyValuePair<int, int> position in stored)
            {
                w.Write(position.Key);
                w.Write(position.Value);
                WriteCell(w, sheet.Cells[position.Value][position.Key]);
            }
        }

        private static void WriteCell(BinaryWriter w, CellData c)
        {
            WriteString(w, c.Text);
            w.Write(c.Number.HasValue);
            if (c.Number.HasValue)
            {
                w.Write(c.Number.Value);
            }
            WriteString(w, c.Formula);
            w.Write(c.Align);
            w.Write(c.Font);
            w.Write(c.FontSize);
            w.Write(c.FontStyle);
            w.Write(c.TextStyle);
            w.Write(c.Input);
            w.Write(c.TextColor);
            w.Write(c.BackColor);
            w.Write(c.DateStyle);
            w.Write(c.NumType);
            w.Write(c.Digits);
            w.Write(c.CellType);
            WriteString(w, c.CheckText);
            w.Write(c.Image);
            w.Write(c.Shape);
            w.Write(c.ImageStyle);
            w.Write(c.ImageHAlign);
            w.Write(c.ImageVAlign);
            w.Write(c.AutoZoom);
            w.Write(c.SubSup);
            for (int i = 0; i < c.Border.Length; i++)
            {
                w.Write(c.Border[i]);
                w.Write(c.BorderColor[i]);
            }
            WriteString(w, c.Note);
        }

        private static void WriteString(BinaryWriter w, string text)
        {
            w.Write(text != null);
            if (text != null)
            {
                w.Write(text);
            }
        }

        private static void WriteArea(BinaryWriter w, Area area)
        {
            w.Write(area.C1);
            w.Write(area.R1);
            w.Write(area.C2);
            w.Write(area.R2);
        }

        private static Workbook Read(BinaryReader r, int version, out int currentSheet)
        {
            Workbook book = new Workbook();
            currentSheet = r.ReadInt32();
            int fonts = Count(r);
            for (int i = 0; i < fonts; i++)
            {
                book.Fonts.Add(r.ReadString());
            }
            int colors = Count(r);
            for (int i = 0; i < colors; i++)
            {
                book.Colors.Add(r.ReadInt32());
            }
            book.DefaultFont = r.ReadInt32();
            book.DefaultFontSize = r.ReadInt32();

            PrintSettings print = book.Print;
            print.Paper = r.ReadInt32();
            print.Orient = r.ReadInt32();
            for (int i = 0; i < print.Margins.Length; i++)
            {
                print.Margins[i] = r.ReadInt32();
            }
            print.Scale = r.ReadDouble();
            print.HAlign = r.ReadInt32();
            print.VAlign = r.ReadInt32();
            print.Borders = r.ReadBoolean();
            print.SingleColor = r.ReadBoolean();
            print.ExtendCell = r.ReadInt32();
            print.PrintAll = r.ReadInt32();

            int pictures = Count(r);
            for (int i = 0; i < pictures; i++)
            {
                book.Pictures.Add(r.ReadBoolean() ? new Picture(r.ReadBytes(Count(r))) : null);
            }

            int vars = Count(r);
            for (int i = 0; i < vars; i++)
            {
                book.Vars.Add(new VarDef { Name = r.ReadString(), Type = r.ReadInt32(), Sheet = r.ReadInt32(), Area = ReadArea(r) });
            }

            int sheets = Count(r);
            for (int i = 0; i < sheets; i++)
            {
                book.Sheets.Add(ReadSheet(r, version));
            }
            if (book.Sheets.Count == 0)
            {
                throw new InvalidDataException("no sheet");
            }
            if (book.Fonts.Count == 0)
            {
                book.Fonts.Add("宋体");
            }
            return book;
        }

        private static Sheet ReadSheet(BinaryReader r, int version)
        {
            string label = r.ReadString();
            int cols = Count(r);
            int rows = Count(r);
            if (cols < 2 || rows < 2)
            {
                throw new InvalidDataException("sheet size");
            }
            Sheet sheet = new Sheet(label, cols, rows);
            for (int c = 0; c < cols; c++)
            {
                sheet.ColWidths[c] = r.ReadInt32();
            }
            for (int row = 0; row < rows; row++)
            {
                sheet.RowHeights[row] = r.ReadInt32();
            }
            sheet.ShowGrid = r.ReadBoolean();
            sheet.ShowTopLabel = r.ReadBoolean();
            sheet.ShowSideLabel = r.ReadBoolean();
            sheet.ScreenScale = r.ReadDouble();
            int merges = Count(r);
            for (int i = 0; i < merges; i++)
            {
                sheet.Merges.Add(ReadArea(r));
            }
            int floats = Count(r);
            for (int i = 0; i < floats; i++)
            {
                sheet.Floats.Add(new FloatImage
                {
                    Name = r.ReadString(),
                    Image = r.ReadInt32(),
                    X = r.ReadInt32(),
                    Y = r.ReadInt32(),
                    Width = r.ReadInt32(),
                    Height = r.ReadInt32(),
                });
            }
            int cells = Count(r);
            for (int i = 0; i < cells; i++)
            {
                int col = r.ReadInt32();
                int row = r.ReadInt32();
                CellData cell = ReadCell(r, version);
                if (!sheet.InRange(col, row))
                {
                    throw new InvalidDataException("cell position");
                }
                sheet.Put(col, row, cell);
            }
            return sheet;
        }

        private static CellData ReadCell(BinaryReader r, int version)
        {
            CellData c = new CellData();
            c.Text = ReadString(r);
            if (r.ReadBoolean())
            {
                c.Number = r.ReadDouble();
            }
            c.Formula = ReadString(r);
            c.Align = r.ReadInt32();
            c.Font = r.ReadInt32();
            c.FontSize = r.ReadSingle();
            c.FontStyle = r.ReadInt32();
            c.TextStyle = r.ReadInt32();
            c.Input = r.ReadInt32();
            c.TextColor = r.ReadInt32();
            c.BackColor = r.ReadInt32();
            c.DateStyle = r.ReadInt32();
            c.NumType = r.ReadInt32();
            c.Digits = r.ReadInt32();
            c.CellType = r.ReadInt32();
            c.CheckText = ReadString(r);
            c.Image = r.ReadInt32();
            c.Shape = r.ReadInt32();
            c.ImageStyle = r.ReadInt32();
            c.ImageHAlign = r.ReadInt32();
            c.ImageVAlign = r.ReadInt32();
            c.AutoZoom = r.ReadInt32();
            c.SubSup = r.ReadBoolean();
            for (int i = 0; i < c.Border.Length; i++)
            {
                c.Border[i] = r.ReadInt32();
                c.BorderColor[i] = r.ReadInt32();
            }
            c.Note = version > 1 ? ReadString(r) : null;
            return c;
        }

        private static string ReadString(BinaryReader r)
        {
            return r.ReadBoolean() ? r.ReadString() : null;
        }

        private static Area ReadArea(BinaryReader r)
        {
            return new Area(r.ReadInt32(), r.ReadInt32(), r.ReadInt32(), r.ReadInt32());
        }

        /// <summary>A count, refused when it cannot be one (damaged data would otherwise allocate huge lists).</summary>
        private static int Count(BinaryReader r)
        {
            int count = r.ReadInt32();
            if (count < 0 || count > 50000000)
            {
                throw new InvalidDataException("count");
            }
            return count;
        }
    }
}
