// Stand-in for the Cell ActiveX spreadsheet control (a Windows-only component), written for this program.
// Printing: the page model (paper, margins, scale, alignment), printing and preview through
// System.Drawing.Printing, page setup, and PDF export (each page drawn as a JPEG picture).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace AxCELL50LibU
{
    public partial class AxCell
    {
        private const float PixelsPerMillimetre = 96f / 25.4f;
        private const int PdfDpi = 150;

        /// <summary>One printed page: the columns and rows of a sheet it shows and where they go on the paper.</summary>
        private sealed class PrintPage
        {
            public int Sheet;
            public Area Cells;
            /// <summary>Top-left of the cells on the paper, in 96-dpi pixels.</summary>
            public PointF Origin;
            public SizeF Paper;
            public RectangleF Printable;
        }

        #region page model

        /// <summary>
        /// Lays out a sheet's cells (label row and column excluded) on pages: columns and rows are split
        /// where the next one would cross the printable area (paper less margins) at the print scale; pages go
        /// down first, then across.
        /// </summary>
        private List<PrintPage> LayoutPages(int sheetIndex)
        {
            List<PrintPage> pages = new List<PrintPage>();
            Sheet sheet = SheetAt(sheetIndex);
            if (sheet == null)
            {
                return pages;
            }
            PrintSettings print = _book.Print;
            SizeF paperMm = print.PaperMillimetres;
            SizeF paper = new SizeF(paperMm.Width * PixelsPerMillimetre, paperMm.Height * PixelsPerMillimetre);
            float top = print.Margins[0] / 10f * PixelsPerMillimetre;
            float left = print.Margins[1] / 10f * PixelsPerMillimetre;
            float bottom = print.Margins[2] / 10f * PixelsPerMillimetre;
            float right = print.Margins[3] / 10f * PixelsPerMillimetre;
            RectangleF printable = RectangleF.FromLTRB(left, top, Math.Max(left + 10, paper.Width - right), Math.Max(top + 10, paper.Height - bottom));
            double scale = print.Scale > 0 ? print.Scale : 1.0;
            List<KeyValuePair<int, int>> colBands = Bands(sheet.ColWidths, printable.Width, scale);
            List<KeyValuePair<int, int>> rowBands = Bands(sheet.RowHeights, printable.Height, scale);
            foreach (KeyValuePair<int, int> cols in colBands)
            {
                foreach (KeyValuePair<int, int> rows in rowBands)
                {
                    float width = Extent(sheet.ColWidths, cols.Key, cols.Value, scale);
                    float height = Extent(sheet.RowHeights, rows.Key, rows.Value, scale);
                    float x = printable.Left + (print.HAlign != 0 ? Math.Max(0, (printable.Width - width) / 2) : 0);
                    float y = printable.Top + (print.VAlign != 0 ? Math.Max(0, (printable.Height - height) / 2) : 0);
                    pages.Add(new PrintPage
                    {
                        Sheet = sheetIndex,
                        Cells = new Area(cols.Key, rows.Key, cols.Value, rows.Value),
                        Origin = new PointF(x, y),
                        Paper = paper,
                        Printable = printable,
                    });
                }
            }
            return pages;
        }

        /// <summary>Runs of columns (or rows) from 1 that fit one after another in a length; at least one each.</summary>
        private static List<KeyValuePair<int, int>> Bands(List<int> sizes, float length, double scale)
        {
            List<KeyValuePair<int, int>> bands = new List<KeyValuePair<int, int>>();
            int start = 1;
            float used = 0;
            for (int i = 1; i < sizes.Count; i++)
            {
                float size = (float)(sizes[i] * scale);
                if (i > start && used + size > length + 0.5f)
                {
                    bands.Add(new KeyValuePair<int, int>(start, i - 1));
                    start = i;
                    used = 0;
                }
                used += size;
            }
            bands.Add(new KeyValuePair<int, int>(start, Math.Max(start, sizes.Count - 1)));
            return bands;
        }

        private static float Extent(List<int> sizes, int first, int last, double scale)
        {
            float total = 0;
            for (int i = first; i <= last && i < sizes.Count; i++)
            {
                total += (float)(sizes[i] * scale);
            }
            return total;
        }

        /// <summary>Draws a page on a graphics whose units are 96-dpi pixels from the paper's top-left.</summary>
        private void RenderPage(Graphics g, PrintPage page)
        {
            Sheet sheet = SheetAt(page.Sheet);
            double scale = _book.Print.Scale > 0 ? _book.Print.Scale : 1.0;
            GridLayout layout = new GridLayout(sheet, page.Origin.X, page.Origin.Y, scale, page.Cells.C1, page.Cells.R1, false);
            RectangleF clip = RectangleF.FromLTRB(layout.X[page.Cells.C1], layout.Y[page.Cells.R1],
                layout.X[page.Cells.C2 + 1] + 2, layout.Y[page.Cells.R2 + 1] + 2);
            GraphicsState state = g.Save();
            g.IntersectClip(clip);
            _paintGray = _book.Print.SingleColor;
            try
            {
                PaintCells(g, sheet, layout, page.Cells, false);
            }
            finally
            {
                _paintGray = false;
                g.Restore(state);
            }
        }

        /// <summary>The pages of a sheet at the current print settings.</summary>
        public int PrintGetPages(int Sheet)
        {
            return LayoutPages(Sheet).Count;
        }

        #endregion

        #region settings

        /// <summary>Margins in 0.1 mm, in the order top, left, bottom, right.</summary>
        public void PrintSetMargin(int top, int left, int bottom, int right)
        {
            _book.Print.Margins = new[] { Math.Max(0, top), Math.Max(0, left), Math.Max(0, bottom), Math.Max(0, right) };
        }

        /// <summary>
        /// Print options: Border non-zero prints the cell lines (the default), 0 leaves them out; singlecolor
        /// non-zero prints (and exports to PDF) in greys. extendcell and printall are kept only.
        /// </summary>
        public void PrintPara(int Border, int singlecolor, int extendcell, int printall)
        {
            _book.Print.Borders = Border != 0;
            _book.Print.SingleColor = singlecolor != 0;
            _book.Print.ExtendCell = extendcell;
            _book.Print.PrintAll = printall;
        }

        /// <summary>1.0 prints at 100%.</summary>
        public void PrintSetScale(double Scale)
        {
            if (Scale > 0)
            {
                _book.Print.Scale = Scale;
            }
        }

        /// <summary>Non-zero centres the cells on the page horizontally (horiz) or vertically (vert).</summary>
        public void PrintSetAlign(int horiz, int vert)
        {
            _book.Print.HAlign = horiz;
            _book.Print.VAlign = vert;
        }

        public void PrintSetPrintCopies(short Copies)
        {
            _book.Print.Copies = Math.Max((short)1, Copies);
        }

        /// <summary>The printer to use; null or "" for the default printer.</summary>
        public void SetPrinter(string printername)
        {
            _book.Print.Printer = string.IsNullOrEmpty(printername) ? null : printername;
        }

        #endregion

        #region printing

        /// <summary>
        /// When set, every print goes through this controller instead of the printer's own (a printer must
        /// still be installed: the print settings are checked against it): tests that check the printed
        /// pages set it.
        /// </summary>
        public static PrintController PrintController { get; set; }

        private PrintDocument CreateDocument(IEnumerable<int> sheets)
        {
            List<PrintPage> pages = new List<PrintPage>();
            foreach (int sheet in sheets)
            {
                pages.AddRange(LayoutPages(sheet));
            }
            PrintDocument document = new PrintDocument();
            document.DocumentName = GetSheetLabel(pages.Count > 0 ? pages[0].Sheet : _curSheet);
            if (_book.Print.Printer != null)
            {
                document.PrinterSettings.PrinterName = _book.Print.Printer;
            }
            if (PrintController != null)
            {
                document.PrintController = PrintController;
            }
            document.PrinterSettings.Copies = _book.Print.Copies;
            SizeF paperMm = _book.Print.PaperMillimetres;
            document.DefaultPageSettings.PaperSize = new PaperSize("Cell", (int)Math.Round(paperMm.Width / 25.4 * 100), (int)Math.Round(paperMm.Height / 25.4 * 100));
            document.DefaultPageSettings.Landscape = false;
            document.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            int next = 0;
            document.BeginPrint += (s, e) => next = 0;
            document.PrintPage += (s, e) =>
            {
                if (next >= pages.Count)
                {
                    e.HasMorePages = false;
                    return;
                }
                Graphics g = e.Graphics;
                g.PageUnit = GraphicsUnit.Display;
                if (!(document.PrintController is PreviewPrintController))
                {
                    g.TranslateTransform(-e.PageSettings.HardMarginX, -e.PageSettings.HardMarginY);
                }
                g.ScaleTransform(100f / 96f, 100f / 96f);
                _paintForPrinter = !(document.PrintController is PreviewPrintController);
                try
                {
                    RenderPage(g, pages[next]);
                }
                finally
                {
                    _paintForPrinter = false;
                }
                next++;
                e.HasMorePages = next < pages.Count;
            };
            return document;
        }

        private static bool HasPrinter()
        {
            try
            {
                return PrinterSettings.InstalledPrinters.Count > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private int SheetArgument(int valuesheet)
        {
            return valuesheet >= 0 && valuesheet < _book.Sheets.Count ? valuesheet : _curSheet;
        }

        /// <summary>Prints a sheet (valuesheet, or the current sheet when it is -1) on the printer set (or the default); withdlg non-zero asks with a print dialog first.</summary>
        public void PrintSheet(int withdlg, int valuesheet)
        {
            CommitEdit();
            PrintPages(new[] { SheetArgument(valuesheet) }, withdlg != 0);
        }

        /// <summary>Prints the pages of sheets; without a printer nothing prints (a message tells the user when asked with a dialog).</summary>
        private void PrintPages(IEnumerable<int> sheets, bool withDialog)
        {
            if (!HasPrinter())
            {
                Trace.WriteLine("AxCell.PrintSheet: no printer is installed");
                if (withDialog)
                {
                    MessageBox.Show(this, "没有安装打印机。", "打印", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return;
            }
            try
            {
                using (PrintDocument document = CreateDocument(sheets))
                {
                    if (withDialog)
                    {
                        using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
                        {
                            if (dialog.ShowDialog(this) != DialogResult.OK)
                            {
                                return;
                            }
                        }
                    }
                    document.Print();
                }
            }
            catch (Exception error) when (error is InvalidPrinterException || error is System.ComponentModel.Win32Exception
                || error is InvalidOperationException || error is ArgumentException)
            {
                Trace.WriteLine("AxCell.PrintSheet: " + error.Message);
            }
        }

        /// <summary>
        /// Shows a print preview of a sheet (valuesheet; -1 every sheet); pageset non-zero shows page
        /// setup first. With a printer installed this is the PrintPreviewDialog; without one (which that dialog
        /// refuses under Mono) the control's own preview window shows the same pages.
        /// </summary>
        public void PrintPreview(int pageset, int valuesheet)
        {
            CommitEdit();
            if (pageset != 0)
            {
                PrintPageSetup();
            }
            List<int> sheets = new List<int>();
            if (valuesheet >= 0 && valuesheet < _book.Sheets.Count)
            {
                sheets.Add(valuesheet);
            }
            else
            {
                for (int i = 0; i < _book.Sheets.Count; i++)
                {
                    sheets.Add(i);
                }
            }
            if (HasPrinter())
            {
                try
                {
                    using (PrintDocument document = CreateDocument(sheets))
                    using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = document, Width = 900, Height = 700 })
                    {
                        dialog.ShowDialog(this);
                        return;
                    }
                }
                catch (Exception error) when (error is InvalidPrinterException || error is System.ComponentModel.Win32Exception
                    || error is InvalidOperationException || error is ArgumentException)
                {
                    Trace.WriteLine("AxCell.PrintPreview: " + error.Message);
                }
            }
            List<PrintPage> pages = new List<PrintPage>();
            sheets.ForEach(sheet => pages.AddRange(LayoutPages(sheet)));
            using (PreviewForm form = new PreviewForm(pages, RenderPage, () => PrintPages(sheets, true)))
            {
                form.Text = "打印预览 - " + (sheets.Count == 1 ? GetSheetLabel(sheets[0]) : "全部表页");
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Asks for paper, orientation and margins of the workbook: the PageSetupDialog when a printer is
        /// installed, otherwise (that dialog needs one under Mono) the control's own form, which also sets the
        /// print scale and centring.
        /// </summary>
        public void PrintPageSetup()
        {
            CommitEdit();
            PrintSettings print = _book.Print;
            if (HasPrinter())
            {
                try
                {
                    using (PageSetupDialog dialog = new PageSetupDialog { EnableMetric = true })
                    {
                        SizeF paperMm = print.PaperMillimetres;
                        bool landscape = print.Orient == 2;
                        SizeF portrait = landscape ? new SizeF(paperMm.Height, paperMm.Width) : paperMm;
                        PageSettings settings = new PageSettings();
                        settings.PaperSize = new PaperSize("Cell", Hundredths(portrait.Width * 10), Hundredths(portrait.Height * 10));
                        settings.Landscape = landscape;
                        settings.Margins = new Margins(Hundredths(print.Margins[1]), Hundredths(print.Margins[3]), Hundredths(print.Margins[0]), Hundredths(print.Margins[2]));
                        dialog.PageSettings = settings;
                        if (dialog.ShowDialog(this) == DialogResult.OK)
                        {
                            PageSettings result = dialog.PageSettings;
                            print.Orient = result.Landscape ? 2 : 1;
                            print.Paper = PaperCode(result.PaperSize);
                            print.Margins = new[]
                            {
                                TenthMillimetres(result.Margins.Top), TenthMillimetres(result.Margins.Left),
                                TenthMillimetres(result.Margins.Bottom), TenthMillimetres(result.Margins.Right),
                            };
                        }
                        return;
                    }
                }
                catch (Exception error) when (error is InvalidPrinterException || error is System.ComponentModel.Win32Exception
                    || error is InvalidOperationException || error is ArgumentException)
                {
                    Trace.WriteLine("AxCell.PrintPageSetup: " + error.Message);
                }
            }
            using (PageSetupForm form = new PageSetupForm(print))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    form.Apply(print);
                }
            }
        }

        private static int Hundredths(double tenthMillimetres)
        {
            return (int)Math.Round(tenthMillimetres / 254.0 * 100);
        }

        private static int TenthMillimetres(int hundredths)
        {
            return (int)Math.Round(hundredths * 254.0 / 100);
        }

        /// <summary>The paper code for a paper size, by its kind or (for custom sizes) the nearest known size.</summary>
        private static int PaperCode(PaperSize size)
        {
            switch (size.Kind)
            {
                case PaperKind.A3: return 8;
                case PaperKind.A4: return 9;
                case PaperKind.A5: return 11;
                case PaperKind.Letter: return 1;
                case PaperKind.Legal: return 5;
                case PaperKind.B5: return 13;
            }
            int shortSide = Math.Min(size.Width, size.Height);
            int longSide = Math.Max(size.Width, size.Height);
            int best = 9;
            double bestDistance = double.MaxValue;
            foreach (int code in new[] { 9, 8, 11, 1, 5, 13 })
            {
                SizeF mm = new PrintSettings { Paper = code }.PaperMillimetres;
                double distance = Math.Abs(mm.Width / 25.4 * 100 - shortSide) + Math.Abs(mm.Height / 25.4 * 100 - longSide);
                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    best = code;
                }
            }
            return best;
        }

        #endregion

        #region pdf

        /// <summary>
        /// Writes a PDF. With Sheet 0 or more: that sheet's pages from Start (0-based) on, Count of them (Count 0
        /// or less: all). With Sheet -1: Count sheets from Start on (Count 0 or less: all sheets), every page.
        /// Each page is drawn at 150 dpi and embedded as a JPEG picture. True when the file was written.
        /// </summary>
        public bool ExportPdfFile(string FileName, int Sheet, int Start, int Count)
        {
            CommitEdit();
            List<PrintPage> pages = new List<PrintPage>();
            if (Sheet >= 0)
            {
                List<PrintPage> all = LayoutPages(Sheet);
                int first = Math.Max(0, Start);
                int count = Count > 0 ? Count : all.Count;
                for (int i = first; i < all.Count && i < first + count; i++)
                {
                    pages.Add(all[i]);
                }
            }
            else
            {
                int first = Math.Max(0, Start);
                int count = Count > 0 ? Count : _book.Sheets.Count;
                for (int s = first; s < _book.Sheets.Count && s < first + count; s++)
                {
                    pages.AddRange(LayoutPages(s));
                }
            }
            if (pages.Count == 0 || string.IsNullOrEmpty(FileName))
            {
                return false;
            }
            try
            {
                List<byte[]> images = new List<byte[]>();
                List<Size> sizes = new List<Size>();
                foreach (PrintPage page in pages)
                {
                    int width = (int)Math.Round(page.Paper.Width / 96f * PdfDpi);
                    int height = (int)Math.Round(page.Paper.Height / 96f * PdfDpi);
                    using (Bitmap bitmap = new Bitmap(width, height))
                    {
                        bitmap.SetResolution(PdfDpi, PdfDpi);
                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            g.Clear(Color.White);
                            g.PageUnit = GraphicsUnit.Pixel;
                            g.ScaleTransform(PdfDpi / 96f, PdfDpi / 96f);
                            RenderPage(g, page);
                        }
                        images.Add(Jpeg(bitmap));
                        sizes.Add(new Size(width, height));
                    }
                }
                File.WriteAllBytes(FileName, Pdf(images, sizes, pages));
                return true;
            }
            catch (Exception error) when (error is IOException || error is UnauthorizedAccessException || error is ExternalException
                || error is ArgumentException || error is NotSupportedException)
            {
                Trace.WriteLine("AxCell.ExportPdfFile: " + error.Message);
                return false;
            }
        }

        private static byte[] Jpeg(Bitmap bitmap)
        {
            using (MemoryStream output = new MemoryStream())
            {
                ImageCodecInfo codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
                using (EncoderParameters parameters = new EncoderParameters(1))
                {
                    parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 90L);
                    bitmap.Save(output, codec, parameters);
                }
                return output.ToArray();
            }
        }

        /// <summary>A PDF 1.4 file with one page per picture, each picture filling its page.</summary>
        private static byte[] Pdf(List<byte[]> images, List<Size> sizes, List<PrintPage> pages)
        {
            MemoryStream output = new MemoryStream();
            List<long> offsets = new List<long>();
            Action<string> write = text =>
            {
                byte[] bytes = Encoding.ASCII.GetBytes(text);
                output.Write(bytes, 0, bytes.Length);
            };
            Action<int> beginObject = number =>
            {
                while (offsets.Count < number)
                {
                    offsets.Add(0);
                }
                offsets[number - 1] = output.Position;
                write(number + " 0 obj\n");
            };
            write("%PDF-1.4\n");
            output.Write(new byte[] { (byte)'%', 0xE2, 0xE3, 0xCF, 0xD3, (byte)'\n' }, 0, 6);

            int pageCount = images.Count;
            beginObject(1);
            write("<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
            StringBuilder kids = new StringBuilder();
            for (int i = 0; i < pageCount; i++)
            {
                kids.Append(3 + i * 3).Append(" 0 R ");
            }
            beginObject(2);
            write("<< /Type /Pages /Kids [" + kids.ToString().Trim() + "] /Count " + pageCount + " >>\nendobj\n");
            for (int i = 0; i < pageCount; i++)
            {
                int pageObject = 3 + i * 3;
                float width = pages[i].Paper.Width * 72f / 96f;
                float height = pages[i].Paper.Height * 72f / 96f;
                string w = width.ToString("0.##", CultureInfo.InvariantCulture);
                string h = height.ToString("0.##", CultureInfo.InvariantCulture);
                beginObject(pageObject);
                write("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + w + " " + h + "] /Resources << /XObject << /Im0 "
                    + (pageObject + 1) + " 0 R >> /ProcSet [/PDF /ImageC] >> /Contents " + (pageObject + 2) + " 0 R >>\nendobj\n");
                beginObject(pageObject + 1);
                write("<< /Type /XObject /Subtype /Image /Width " + sizes[i].Width + " /Height " + sizes[i].Height
                    + " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length " + images[i].Length + " >>\nstream\n");
                output.Write(images[i], 0, images[i].Length);
                write("\nendstream\nendobj\n");
                string content = "q " + w + " 0 0 " + h + " 0 0 cm /Im0 Do Q\n";
                beginObject(pageObject + 2);
                write("<< /Length " + content.Length + " >>\nstream\n" + content + "endstream\nendobj\n");
            }
            long xref = output.Position;
            write("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long offset in offsets)
            {
                write(offset.ToString("D10", CultureInfo.InvariantCulture) + " 00000 n \n");
            }
            write("trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return output.ToArray();
        }

        #endregion
    }
}
