// Stand-in for the Cell ActiveX spreadsheet control (a Windows-only component), written for this program.
// Layout and drawing: the grid with labels, cells, pictures, lines, selection, the sheet tabs and the
// scroll bars. The same cell painter serves the screen, printing and PDF export.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AxCELL50LibU
{
    public partial class AxCell
    {
        private const int TabStripHeight = 22;
        private const int TabArrowWidth = 18;

        private static readonly Color GridColor = Color.FromArgb(208, 215, 229);
        private static readonly Color LabelBackColor = Color.FromArgb(240, 240, 240);
        private static readonly Color LabelSelectedColor = Color.FromArgb(210, 222, 240);
        private static readonly Color SelectionColor = Color.FromArgb(60, 51, 153, 255);
        private static readonly Color CurrentFrameColor = Color.FromArgb(33, 115, 70);
        private static readonly Regex SubSupPattern = new Regex("&(Sub|Sup)(.*?)&End", RegexOptions.Singleline);

        private static HashSet<string> _installedFonts;

        private int _firstCol = 1;
        private int _firstRow = 1;
        private int _firstTab;
        private HScrollBar _hScroll;
        private VScrollBar _vScroll;
        private bool _updatingScrollBars;
        /// <summary>Set while a page is drawn in one colour (PrintPara singlecolor).</summary>
        private bool _paintGray;
        /// <summary>
        /// Set while a page is drawn for a printer: Mono's printer graphics lose text drawn into a layout
        /// rectangle that clips, so the text is drawn unclipped inside a clip of the cell.
        /// </summary>
        private bool _paintForPrinter;
        private readonly Dictionary<string, Font> _fonts = new Dictionary<string, Font>();

        private void InitializeView()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = Color.White;
            TabStop = true;
            Size = new Size(400, 300);
            _hScroll = new HScrollBar { Minimum = 1, Value = 1, SmallChange = 1 };
            _vScroll = new VScrollBar { Minimum = 1, Value = 1, SmallChange = 1 };
            _hScroll.ValueChanged += (s, e) => OnScrolled();
            _vScroll.ValueChanged += (s, e) => OnScrolled();
            Controls.Add(_hScroll);
            Controls.Add(_vScroll);
            InitializeInput();
            LayoutScrollBars();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutScrollBars();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Font font in _fonts.Values)
                {
                    font.Dispose();
                }
                _fonts.Clear();
            }
            base.Dispose(disposing);
        }

        #region layout

        /// <summary>Positions of the column and row edges for one drawing of a sheet.</summary>
        private sealed class GridLayout
        {
            /// <summary>X[c] is the left edge of column c (c from 1), X[Cols] the right edge of the last.</summary>
            public float[] X;
            public float[] Y;
            public float Scale;
            /// <summary>Top-left of the label row and column (only on screen).</summary>
            public float OriginX;
            public float OriginY;
            public float LabelWidth;
            public float LabelHeight;

            public GridLayout(Sheet sheet, float originX, float originY, double scale, int firstCol, int firstRow, bool labels)
            {
                Scale = (float)scale;
                OriginX = originX;
                OriginY = originY;
                LabelWidth = labels && sheet.ShowSideLabel ? sheet.ColWidths[0] * Scale : 0;
                LabelHeight = labels && sheet.ShowTopLabel ? sheet.RowHeights[0] * Scale : 0;
                X = Edges(sheet.ColWidths, originX + LabelWidth, firstCol, Scale);
                Y = Edges(sheet.RowHeights, originY + LabelHeight, firstRow, Scale);
            }

            private static float[] Edges(List<int> sizes, float start, int first, float scale)
            {
                float[] edges = new float[sizes.Count + 1];
                float position = start;
                for (int i = first - 1; i >= 1; i--)
                {
                    position -= sizes[i] * scale;
                }
                edges[0] = position;
                for (int i = 1; i <= sizes.Count; i++)
                {
                    edges[i] = position;
                    if (i < sizes.Count)
                    {
                        position += sizes[i] * scale;
                    }
                }
                return edges;
            }

            public RectangleF Rect(Area area)
            {
                return RectangleF.FromLTRB(X[area.C1], Y[area.R1], X[area.C2 + 1], Y[area.R2 + 1]);
            }
        }

        private Rectangle GridBounds
        {
            get
            {
                int width = Math.Max(0, ClientSize.Width - (_vScroll == null ? 0 : _vScroll.Width));
                int height = Math.Max(0, ClientSize.Height - TabStripHeight);
                return new Rectangle(0, 0, width, height);
            }
        }

        private Rectangle TabStripBounds
        {
            get
            {
                int width = Math.Max(0, ClientSize.Width - (_hScroll == null ? 0 : _hScroll.Width));
                return new Rectangle(0, ClientSize.Height - TabStripHeight, width, TabStripHeight);
            }
        }

        private GridLayout ScreenLayout()
        {
            return new GridLayout(CurrentSheet, 0, 0, CurrentSheet.ScreenScale, _firstCol, _firstRow, true);
        }

        /// <summary>Pixels (unscaled) from the top-left of cell A1 to the top-left of a cell.</summary>
        private static Point ContentOffset(Sheet sheet, int col, int row)
        {
            int x = 0;
            int y = 0;
            for (int c = 1; c < Math.Min(col, sheet.Cols); c++)
            {
                x += sheet.ColWidths[c];
            }
            for (int r = 1; r < Math.Min(row, sheet.Rows); r++)
            {
                y += sheet.RowHeights[r];
            }
            return new Point(x, y);
        }

        private Size FloatSize(FloatImage image)
        {
            Bitmap bitmap = _book.PictureBitmap(image.Image);
            int width = image.Width >= 0 ? image.Width : (bitmap == null ? 32 : bitmap.Width);
            int height = image.Height >= 0 ? image.Height : (bitmap == null ? 32 : bitmap.Height);
            return new Size(width, height);
        }

        private RectangleF FloatRect(GridLayout layout, FloatImage image)
        {
            Size size = FloatSize(image);
            return new RectangleF(layout.X[1] + image.X * layout.Scale, layout.Y[1] + image.Y * layout.Scale,
                size.Width * layout.Scale, size.Height * layout.Scale);
        }

        #endregion

        #region scrolling

        private void LayoutScrollBars()
        {
            if (_hScroll == null)
            {
                return;
            }
            int barWidth = SystemInformation.VerticalScrollBarWidth;
            int barHeight = Math.Min(SystemInformation.HorizontalScrollBarHeight, TabStripHeight);
            _vScroll.Bounds = new Rectangle(ClientSize.Width - barWidth, 0, barWidth, Math.Max(0, ClientSize.Height - TabStripHeight));
            int hWidth = Math.Max(60, (ClientSize.Width - barWidth) / 2);
            _hScroll.Bounds = new Rectangle(ClientSize.Width - barWidth - hWidth, ClientSize.Height - TabStripHeight + (TabStripHeight - barHeight) / 2, hWidth, barHeight);
            UpdateScrollBars();
        }

        private void UpdateScrollBars()
        {
            if (_hScroll == null || _book == null)
            {
                return;
            }
            Sheet sheet = CurrentSheet;
            _updatingScrollBars = true;
            try
            {
                _firstCol = Math.Max(1, Math.Min(_firstCol, sheet.Cols - 1));
                _firstRow = Math.Max(1, Math.Min(_firstRow, sheet.Rows - 1));
                int visibleCols = Math.Max(1, VisibleCount(sheet.ColWidths, GridBounds.Width, sheet.ScreenScale));
                int visibleRows = Math.Max(1, VisibleCount(sheet.RowHeights, GridBounds.Height, sheet.ScreenScale));
                _hScroll.Minimum = 1;
                _hScroll.LargeChange = visibleCols;
                _hScroll.Maximum = Math.Max(1, sheet.Cols - 1 + visibleCols - 1);
                _hScroll.Value = Math.Min(_firstCol, _hScroll.Maximum);
                _vScroll.Minimum = 1;
                _vScroll.LargeChange = visibleRows;
                _vScroll.Maximum = Math.Max(1, sheet.Rows - 1 + visibleRows - 1);
                _vScroll.Value = Math.Min(_firstRow, _vScroll.Maximum);
            }
            finally
            {
                _updatingScrollBars = false;
            }
        }

        /// <summary>How many of the last cells fit in a length (used as the scroll page).</summary>
        private static int VisibleCount(List<int> sizes, int length, double scale)
        {
            double used = sizes[0] * scale;
            int count = 0;
            for (int i = sizes.Count - 1; i >= 1; i--)
            {
                used += sizes[i] * scale;
                if (used > length)
                {
                    break;
                }
                count++;
            }
            return count;
        }

        private void OnScrolled()
        {
            if (_updatingScrollBars)
            {
                return;
            }
            CommitEdit();
            _firstCol = _hScroll.Value;
            _firstRow = _vScroll.Value;
            Invalidate();
        }

        /// <summary>Scrolls so that a cell is wholly in view (as far as it fits).</summary>
        private void EnsureVisible(int col, int row)
        {
            Sheet sheet = CurrentSheet;
            Rectangle grid = GridBounds;
            double scale = sheet.ScreenScale;
            float labelWidth = sheet.ShowSideLabel ? (float)(sheet.ColWidths[0] * scale) : 0;
            float labelHeight = sheet.ShowTopLabel ? (float)(sheet.RowHeights[0] * scale) : 0;
            if (col >= 1 && col < sheet.Cols)
            {
                _firstCol = FirstToShow(sheet.ColWidths, col, _firstCol, grid.Width - labelWidth, scale);
            }
            if (row >= 1 && row < sheet.Rows)
            {
                _firstRow = FirstToShow(sheet.RowHeights, row, _firstRow, grid.Height - labelHeight, scale);
            }
            UpdateScrollBars();
        }

        /// <summary>The first column (or row) to show so that index is in view, moving the current first as little as possible.</summary>
        private static int FirstToShow(List<int> sizes, int index, int first, float length, double scale)
        {
            if (index < first)
            {
                return index;
            }
            float used = 0;
            int lowest = index;
            for (int i = index; i >= 1; i--)
            {
                used += (float)(sizes[i] * scale);
                if (used > length)
                {
                    break;
                }
                lowest = i;
            }
            return Math.Max(first, lowest);
        }

        #endregion

        #region screen painting

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.White);
            Sheet sheet = CurrentSheet;
            GridLayout layout = ScreenLayout();
            Rectangle grid = GridBounds;
            Area visible = VisibleArea(sheet, layout, grid);

            RectangleF cellsRect = RectangleF.FromLTRB(layout.LabelWidth, layout.LabelHeight, grid.Right, grid.Bottom);
            GraphicsState state = g.Save();
            g.SetClip(cellsRect);
            PaintCells(g, sheet, layout, visible, true);
            PaintSelection(g, sheet, layout);
            g.Restore(state);

            PaintLabels(g, sheet, layout, visible, grid);
            PaintTabs(g);
            if (_hScroll != null)
            {
                Rectangle corner = new Rectangle(_vScroll.Left, _vScroll.Bottom, _vScroll.Width, ClientSize.Height - _vScroll.Bottom);
                g.FillRectangle(SystemBrushes.Control, corner);
            }
        }

        /// <summary>The cells that show inside the bounds (from the first one at least partly in view).</summary>
        private static Area VisibleArea(Sheet sheet, GridLayout layout, Rectangle bounds)
        {
            int c1 = 1;
            while (c1 < sheet.Cols - 1 && layout.X[c1 + 1] <= bounds.Left + layout.LabelWidth)
            {
                c1++;
            }
            int r1 = 1;
            while (r1 < sheet.Rows - 1 && layout.Y[r1 + 1] <= bounds.Top + layout.LabelHeight)
            {
                r1++;
            }
            int c2 = c1;
            while (c2 < sheet.Cols - 1 && layout.X[c2 + 1] < bounds.Right)
            {
                c2++;
            }
            int r2 = r1;
            while (r2 < sheet.Rows - 1 && layout.Y[r2 + 1] < bounds.Bottom)
            {
                r2++;
            }
            return new Area(c1, r1, c2, r2);
        }

        private void PaintLabels(Graphics g, Sheet sheet, GridLayout layout, Area visible, Rectangle grid)
        {
            Font font = GetFont(FontName(_book.DefaultFont), 9f * layout.Scale, 0);
            using (Pen pen = new Pen(Color.FromArgb(190, 190, 190)))
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.NoWrap })
            using (SolidBrush back = new SolidBrush(LabelBackColor))
            using (SolidBrush selected = new SolidBrush(LabelSelectedColor))
            {
                if (layout.LabelHeight > 0)
                {
                    g.SetClip(RectangleF.FromLTRB(layout.LabelWidth, 0, grid.Right, layout.LabelHeight));
                    for (int col = visible.C1; col <= visible.C2; col++)
                    {
                        RectangleF rect = RectangleF.FromLTRB(layout.X[col], 0, layout.X[col + 1], layout.LabelHeight);
                        bool isSelected = col >= _selection.C1 && col <= _selection.C2;
                        g.FillRectangle(isSelected ? selected : back, rect);
                        g.DrawLine(pen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom);
                        g.DrawLine(pen, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
                        string text = sheet.Get(col, 0) != null ? DisplayText(sheet, col, 0) : "";
                        g.DrawString(text.Length > 0 ? text : Formula.ColumnName(col), font, Brushes.Black, rect, format);
                    }
                }
                if (layout.LabelWidth > 0)
                {
                    g.SetClip(RectangleF.FromLTRB(0, layout.LabelHeight, layout.LabelWidth, grid.Bottom));
                    for (int row = visible.R1; row <= visible.R2; row++)
                    {
                        RectangleF rect = RectangleF.FromLTRB(0, layout.Y[row], layout.LabelWidth, layout.Y[row + 1]);
                        bool isSelected = row >= _selection.R1 && row <= _selection.R2;
                        g.FillRectangle(isSelected ? selected : back, rect);
                        g.DrawLine(pen, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
                        g.DrawLine(pen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom);
                        string text = sheet.Get(0, row) != null ? DisplayText(sheet, 0, row) : "";
                        g.DrawString(text.Length > 0 ? text : row.ToString(), font, Brushes.Black, rect, format);
                    }
                }
                g.ResetClip();
                if (layout.LabelWidth > 0 && layout.LabelHeight > 0)
                {
                    RectangleF corner = new RectangleF(0, 0, layout.LabelWidth, layout.LabelHeight);
                    g.FillRectangle(back, corner);
                    g.DrawRectangle(pen, 0, 0, layout.LabelWidth - 1, layout.LabelHeight - 1);
                }
            }
        }

        private void PaintSelection(Graphics g, Sheet sheet, GridLayout layout)
        {
            RectangleF selection = layout.Rect(_selection);
            RectangleF current = layout.Rect(sheet.CellArea(_curCol, _curRow));
            if (!_selection.IsSingle && !(_selection.Equals(sheet.CellArea(_curCol, _curRow))))
            {
                using (SolidBrush brush = new SolidBrush(SelectionColor))
                {
                    Region region = new Region(selection);
                    region.Exclude(current);
                    g.FillRegion(brush, region);
                    region.Dispose();
                }
            }
            using (Pen pen = new Pen(CurrentFrameColor, 2))
            {
                g.DrawRectangle(pen, selection.X + 1, selection.Y + 1, selection.Width - 2, selection.Height - 2);
            }
            if (_painterFormat != null)
            {
                using (Pen dashed = new Pen(Color.DarkOrange, 1) { DashStyle = DashStyle.Dash })
                {
                    g.DrawRectangle(dashed, selection.X + 3, selection.Y + 3, selection.Width - 6, selection.Height - 6);
                }
            }
            if (_selectedFloat != null)
            {
                FloatImage image = sheet.FindFloat(_selectedFloat);
                if (image != null)
                {
                    RectangleF rect = FloatRect(layout, image);
                    rect.Offset(_floatDrag.X, _floatDrag.Y);
                    using (Pen pen = new Pen(Color.RoyalBlue, 1) { DashStyle = DashStyle.Dash })
                    {
                        g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                    }
                }
            }
        }

        private void PaintTabs(Graphics g)
        {
            Rectangle strip = TabStripBounds;
            g.FillRectangle(SystemBrushes.Control, new Rectangle(0, strip.Top, ClientSize.Width, strip.Height));
            g.DrawLine(SystemPens.ControlDark, 0, strip.Top, ClientSize.Width, strip.Top);
            DrawArrow(g, new Rectangle(0, strip.Top, TabArrowWidth, strip.Height), true);
            DrawArrow(g, new Rectangle(TabArrowWidth, strip.Top, TabArrowWidth, strip.Height), false);
            GraphicsState state = g.Save();
            g.SetClip(Rectangle.FromLTRB(TabArrowWidth * 2, strip.Top, strip.Right, strip.Bottom));
            foreach (KeyValuePair<int, Rectangle> tab in TabRects())
            {
                bool current = tab.Key == _curSheet;
                Rectangle rect = tab.Value;
                Point[] outline =
                {
                    new Point(rect.Left, rect.Top), new Point(rect.Left + 4, rect.Bottom - 1),
                    new Point(rect.Right - 4, rect.Bottom - 1), new Point(rect.Right, rect.Top),
                };
                g.FillPolygon(current ? Brushes.White : SystemBrushes.ControlLight, outline);
                g.DrawLines(SystemPens.ControlDarkDark, outline);
                Font font = GetFont(FontName(_book.DefaultFont), 9f, current ? 1 : 0);
                using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.NoWrap })
                {
                    g.DrawString(_book.Sheets[tab.Key].Label, font, Brushes.Black, rect, format);
                }
            }
            g.Restore(state);
        }

        private static void DrawArrow(Graphics g, Rectangle rect, bool left)
        {
            int cx = rect.Left + rect.Width / 2;
            int cy = rect.Top + rect.Height / 2;
            Point[] points = left
                ? new[] { new Point(cx - 3, cy), new Point(cx + 2, cy - 5), new Point(cx + 2, cy + 5) }
                : new[] { new Point(cx + 3, cy), new Point(cx - 2, cy - 5), new Point(cx - 2, cy + 5) };
            g.FillPolygon(Brushes.DimGray, points);
        }

        /// <summary>Screen rectangles of the sheet tabs shown, by sheet index.</summary>
        private List<KeyValuePair<int, Rectangle>> TabRects()
        {
            List<KeyValuePair<int, Rectangle>> tabs = new List<KeyValuePair<int, Rectangle>>();
            Rectangle strip = TabStripBounds;
            int x = TabArrowWidth * 2 + 2;
            Font font = GetFont(FontName(_book.DefaultFont), 9f, 1);
            using (Graphics g = CreateGraphicsSafe())
            {
                for (int i = Math.Max(0, Math.Min(_firstTab, _book.Sheets.Count - 1)); i < _book.Sheets.Count; i++)
                {
                    int width = 24 + (int)(g == null ? _book.Sheets[i].Label.Length * 12 : g.MeasureString(_book.Sheets[i].Label, font).Width);
                    tabs.Add(new KeyValuePair<int, Rectangle>(i, new Rectangle(x, strip.Top, width, strip.Height - 2)));
                    x += width - 4;
                    if (x > strip.Right)
                    {
                        break;
                    }
                }
            }
            return tabs;
        }

        private Graphics CreateGraphicsSafe()
        {
            try
            {
                return IsHandleCreated ? CreateGraphics() : Graphics.FromImage(new Bitmap(1, 1));
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #region cell painting

        /// <summary>
        /// Paints the cells of an area with everything on them: back colours, the light grid (screen only),
        /// texts, check boxes, pictures and shapes, lines and slashes, and the float images.
        /// </summary>
        private void PaintCells(Graphics g, Sheet sheet, GridLayout layout, Area area, bool screen)
        {
            g.SmoothingMode = SmoothingMode.None;
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            List<Area> units = Units(sheet, area);

            foreach (Area unit in units)
            {
                CellData cell = sheet.Get(unit.C1, unit.R1);
                if (cell != null && cell.BackColor >= 0)
                {
                    using (SolidBrush brush = new SolidBrush(PaintColor(cell.BackColor)))
                    {
                        g.FillRectangle(brush, layout.Rect(unit));
                    }
                }
            }
            if (screen && sheet.ShowGrid)
            {
                using (Pen pen = new Pen(GridColor))
                {
                    foreach (Area unit in units)
                    {
                        RectangleF rect = layout.Rect(unit);
                        g.DrawLine(pen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
                        g.DrawLine(pen, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
                    }
                }
            }
            foreach (Area unit in units)
            {
                CellData cell = sheet.Get(unit.C1, unit.R1);
                if (cell == null)
                {
                    continue;
                }
                RectangleF rect = layout.Rect(unit);
                if (cell.HasPicture)
                {
                    PaintPicture(g, cell, rect);
                }
                if (cell.CellType == 4)
                {
                    PaintCheckBox(g, sheet, cell, unit, rect, layout.Scale);
                }
                else
                {
                    PaintText(g, cell, DisplayText(sheet, unit.C1, unit.R1), rect, layout.Scale);
                }
            }
            if (screen || _book.Print.Borders)
            {
                foreach (Area unit in units)
                {
                    PaintBorders(g, sheet, unit, layout.Rect(unit));
                }
            }
            g.SmoothingMode = SmoothingMode.None;
            foreach (FloatImage image in sheet.Floats)
            {
                Bitmap bitmap = _book.PictureBitmap(image.Image);
                RectangleF rect = FloatRect(layout, image);
                if (screen && image.Name == _selectedFloat)
                {
                    rect.Offset(_floatDrag.X, _floatDrag.Y);
                }
                if (bitmap != null)
                {
                    DrawPicture(g, bitmap, rect);
                }
                else if (screen)
                {
                    g.DrawRectangle(Pens.Gray, rect.X, rect.Y, rect.Width, rect.Height);
                }
            }
        }

        /// <summary>A colour of the colour table as drawn: in grey when printing in one colour.</summary>
        private Color PaintColor(int index)
        {
            Color color = ToColor(ColorRef(index));
            if (!_paintGray)
            {
                return color;
            }
            int grey = (int)Math.Round(color.R * 0.299 + color.G * 0.587 + color.B * 0.114);
            return Color.FromArgb(grey, grey, grey);
        }

        private void DrawPicture(Graphics g, Bitmap bitmap, RectangleF rect)
        {
            if (!_paintGray)
            {
                g.DrawImage(bitmap, rect);
                return;
            }
            float[][] matrix =
            {
                new[] { 0.299f, 0.299f, 0.299f, 0, 0 },
                new[] { 0.587f, 0.587f, 0.587f, 0, 0 },
                new[] { 0.114f, 0.114f, 0.114f, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 0, 0, 0, 0, 1 },
            };
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(new ColorMatrix(matrix));
                PointF[] corners = { rect.Location, new PointF(rect.Right, rect.Top), new PointF(rect.Left, rect.Bottom) };
                g.DrawImage(bitmap, corners, new RectangleF(0, 0, bitmap.Width, bitmap.Height), GraphicsUnit.Pixel, attributes);
            }
        }

        /// <summary>The cells and merges to draw for an area, each merge once (also when it starts outside the area).</summary>
        private static List<Area> Units(Sheet sheet, Area area)
        {
            List<Area> units = new List<Area>();
            HashSet<Area> merges = new HashSet<Area>();
            for (int row = area.R1; row <= area.R2; row++)
            {
                for (int col = area.C1; col <= area.C2; col++)
                {
                    Area? merge = sheet.MergeAt(col, row);
                    if (merge == null)
                    {
                        units.Add(new Area(col, row, col, row));
                    }
                    else if (merges.Add(merge.Value))
                    {
                        units.Add(merge.Value);
                    }
                }
            }
            return units;
        }

        private void PaintText(Graphics g, CellData cell, string text, RectangleF rect, float scale)
        {
            if (string.IsNullOrEmpty(text) || rect.Width <= 2 || rect.Height <= 2)
            {
                return;
            }
            RectangleF inner = RectangleF.FromLTRB(rect.Left + 2 * scale, rect.Top + 1, rect.Right - 2 * scale, rect.Bottom - 1);
            float size = FontSizeOf(cell);
            bool isNumber = cell.Formula != null || cell.Number.HasValue;
            int style = cell.TextStyle == 0 ? 1 : cell.TextStyle;
            using (StringFormat format = CellFormat(cell, isNumber, style))
            using (SolidBrush brush = new SolidBrush(PaintColor(cell.TextColor)))
            {
                GraphicsState state = g.Save();
                if (_paintForPrinter)
                {
                    format.FormatFlags |= StringFormatFlags.NoClip;
                    g.IntersectClip(inner);
                }
                Font font = GetFont(FontName(FontIndexOf(cell)), size * scale, cell.FontStyle);
                if (cell.AutoZoom != 0)
                {
                    SizeF needed = g.MeasureString(text, font, new SizeF(inner.Width, 10000), format);
                    float fit = Math.Min(inner.Width / Math.Max(1, needed.Width), inner.Height / Math.Max(1, needed.Height));
                    if (fit < 1)
                    {
                        font = GetFont(FontName(FontIndexOf(cell)), Math.Max(1f, size * scale * fit * 0.98f), cell.FontStyle);
                    }
                }
                if (style == 4 && g.MeasureString(text, font).Width > inner.Width)
                {
                    text = new string('#', Math.Max(1, (int)(inner.Width / Math.Max(1, g.MeasureString("#", font).Width))));
                }
                if (cell.SubSup && SubSupPattern.IsMatch(text))
                {
                    PaintSubSup(g, text, font, brush, inner, format);
                }
                else if (_paintForPrinter)
                {
                    // The outlines of the text, in the page's 96-dpi units.
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        path.AddString(text, font.FontFamily, (int)font.Style, font.SizeInPoints * 96f / 72f, inner, format);
                        g.FillPath(brush, path);
                    }
                }
                else
                {
                    g.DrawString(text, font, brush, inner, format);
                }
                g.Restore(state);
            }
        }

        private static StringFormat CellFormat(CellData cell, bool isNumber, int style)
        {
            StringFormat format = new StringFormat();
            if (isNumber)
            {
                format.FormatFlags |= StringFormatFlags.NoWrap;
            }
            int align = cell.Align;
            format.Alignment = (align & 4) != 0 ? StringAlignment.Center
                : (align & 2) != 0 ? StringAlignment.Far
                : (align & 1) != 0 ? StringAlignment.Near
                : isNumber ? StringAlignment.Far : StringAlignment.Near;
            format.LineAlignment = (align & 8) != 0 ? StringAlignment.Near
                : (align & 16) != 0 ? StringAlignment.Far : StringAlignment.Center;
            if (style == 3)
            {
                format.FormatFlags |= StringFormatFlags.NoWrap;
                format.Trimming = StringTrimming.EllipsisCharacter;
            }
            else if (style == 4)
            {
                format.FormatFlags |= StringFormatFlags.NoWrap;
                format.Trimming = StringTrimming.None;
            }
            else
            {
                format.Trimming = StringTrimming.Character;
            }
            return format;
        }

        /// <summary>Draws text with "&amp;Sub…&amp;End" and "&amp;Sup…&amp;End" runs smaller, lowered or raised, on one line.</summary>
        private void PaintSubSup(Graphics g, string text, Font font, Brush brush, RectangleF rect, StringFormat cellFormat)
        {
            List<KeyValuePair<string, int>> runs = new List<KeyValuePair<string, int>>();
            int position = 0;
            foreach (Match match in SubSupPattern.Matches(text))
            {
                if (match.Index > position)
                {
                    runs.Add(new KeyValuePair<string, int>(text.Substring(position, match.Index - position), 0));
                }
                runs.Add(new KeyValuePair<string, int>(match.Groups[2].Value, match.Groups[1].Value == "Sub" ? 1 : -1));
                position = match.Index + match.Length;
            }
            if (position < text.Length)
            {
                runs.Add(new KeyValuePair<string, int>(text.Substring(position), 0));
            }
            Font small = GetFont(font.FontFamily.Name, Math.Max(1f, font.Size * 0.6f), FontStyleFlags(font.Style));
            using (StringFormat measure = new StringFormat(StringFormat.GenericTypographic) { FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.MeasureTrailingSpaces })
            {
                float width = 0;
                foreach (KeyValuePair<string, int> run in runs)
                {
                    width += g.MeasureString(run.Key, run.Value == 0 ? font : small, PointF.Empty, measure).Width;
                }
                float height = font.GetHeight(g);
                float x = cellFormat.Alignment == StringAlignment.Center ? rect.Left + (rect.Width - width) / 2
                    : cellFormat.Alignment == StringAlignment.Far ? rect.Right - width : rect.Left;
                float y = cellFormat.LineAlignment == StringAlignment.Near ? rect.Top
                    : cellFormat.LineAlignment == StringAlignment.Far ? rect.Bottom - height : rect.Top + (rect.Height - height) / 2;
                foreach (KeyValuePair<string, int> run in runs)
                {
                    Font runFont = run.Value == 0 ? font : small;
                    float runY = run.Value == 0 ? y : run.Value > 0 ? y + height - small.GetHeight(g) * 0.8f : y - small.GetHeight(g) * 0.15f;
                    g.DrawString(run.Key, runFont, brush, x, runY, measure);
                    x += g.MeasureString(run.Key, runFont, PointF.Empty, measure).Width;
                }
            }
        }

        private void PaintCheckBox(Graphics g, Sheet sheet, CellData cell, Area unit, RectangleF rect, float scale)
        {
            float box = Math.Min(13 * scale, Math.Min(rect.Width, rect.Height) - 2);
            if (box < 3)
            {
                return;
            }
            string caption = cell.CheckText ?? "";
            Font font = GetFont(FontName(FontIndexOf(cell)), FontSizeOf(cell) * scale, cell.FontStyle);
            float captionWidth = caption.Length == 0 ? 0 : g.MeasureString(caption, font).Width;
            float total = box + (caption.Length == 0 ? 0 : 3 * scale + captionWidth);
            int align = cell.Align;
            float x = (align & 4) != 0 ? rect.Left + (rect.Width - total) / 2
                : (align & 2) != 0 ? rect.Right - total - 2 * scale : rect.Left + 2 * scale;
            float y = rect.Top + (rect.Height - box) / 2;
            RectangleF boxRect = new RectangleF(x, y, box, box);
            g.FillRectangle(Brushes.White, boxRect);
            g.DrawRectangle(Pens.Black, boxRect.X, boxRect.Y, boxRect.Width, boxRect.Height);
            if (NumberOf(sheet, unit.C1, unit.R1) != 0)
            {
                using (Pen pen = new Pen(Color.Black, Math.Max(1.5f, 2 * scale)))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.DrawLines(pen, new[]
                    {
                        new PointF(x + box * 0.2f, y + box * 0.5f), new PointF(x + box * 0.42f, y + box * 0.75f),
                        new PointF(x + box * 0.8f, y + box * 0.25f),
                    });
                    g.SmoothingMode = SmoothingMode.None;
                }
            }
            if (caption.Length > 0)
            {
                using (SolidBrush brush = new SolidBrush(PaintColor(cell.TextColor)))
                using (StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.NoWrap })
                {
                    g.DrawString(caption, font, brush, RectangleF.FromLTRB(x + box + 3 * scale, rect.Top, rect.Right, rect.Bottom), format);
                }
            }
        }

        private void PaintPicture(Graphics g, CellData cell, RectangleF rect)
        {
            RectangleF inner = RectangleF.Inflate(rect, -2, -2);
            if (inner.Width <= 1 || inner.Height <= 1)
            {
                return;
            }
            Bitmap bitmap = cell.Image >= 0 ? _book.PictureBitmap(cell.Image) : null;
            SizeF natural = bitmap != null ? new SizeF(bitmap.Width, bitmap.Height) : new SizeF(inner.Height, inner.Height);
            SizeF size;
            switch (cell.ImageStyle)
            {
                case 1:
                    size = inner.Size;
                    break;
                case 2:
                    float fit = Math.Min(inner.Width / natural.Width, inner.Height / natural.Height);
                    size = new SizeF(natural.Width * fit, natural.Height * fit);
                    break;
                case 3:
                    if (bitmap != null)
                    {
                        using (TextureBrush brush = new TextureBrush(bitmap, WrapMode.Tile))
                        {
                            brush.TranslateTransform(inner.X, inner.Y);
                            g.FillRectangle(brush, inner);
                        }
                        return;
                    }
                    size = natural;
                    break;
                default:
                    size = bitmap != null ? natural : new SizeF(Math.Min(inner.Width, inner.Height), Math.Min(inner.Width, inner.Height));
                    break;
            }
            float x = cell.ImageHAlign == 1 ? inner.Left : cell.ImageHAlign == 3 ? inner.Right - size.Width : inner.Left + (inner.Width - size.Width) / 2;
            float y = cell.ImageVAlign == 1 ? inner.Top : cell.ImageVAlign == 3 ? inner.Bottom - size.Height : inner.Top + (inner.Height - size.Height) / 2;
            RectangleF target = new RectangleF(x, y, size.Width, size.Height);
            GraphicsState state = g.Save();
            g.IntersectClip(rect);
            if (bitmap != null)
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                DrawPicture(g, bitmap, target);
            }
            else if (cell.Shape >= 0)
            {
                PaintShape(g, cell.Shape, RectangleF.Inflate(target, -target.Width * 0.08f, -target.Height * 0.08f));
            }
            g.Restore(state);
        }

        /// <summary>The built-in shapes: 0 triangle, 1 circle, 2 box, drawn as black outlines.</summary>
        private static void PaintShape(Graphics g, int shape, RectangleF rect)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(Color.Black, Math.Max(1.2f, rect.Width / 16)))
            {
                switch (shape)
                {
                    case 0:
                        g.DrawPolygon(pen, new[]
                        {
                            new PointF(rect.Left + rect.Width / 2, rect.Top), new PointF(rect.Right, rect.Bottom),
                            new PointF(rect.Left, rect.Bottom),
                        });
                        break;
                    case 1:
                        g.DrawEllipse(pen, rect);
                        break;
                    default:
                        g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                        break;
                }
            }
            g.SmoothingMode = SmoothingMode.None;
        }

        /// <summary>The lines a cell (or merge) holds: its four sides and the two slashes.</summary>
        private void PaintBorders(Graphics g, Sheet sheet, Area unit, RectangleF rect)
        {
            for (int row = unit.R1; row <= unit.R2; row++)
            {
                float top = Between(sheet.RowHeights, unit.R1, unit.R2, row, rect.Top, rect.Bottom);
                float bottom = Between(sheet.RowHeights, unit.R1, unit.R2, row + 1, rect.Top, rect.Bottom);
                CellData left = sheet.Get(unit.C1, row);
                CellData right = sheet.Get(unit.C2, row);
                if (left != null && left.Border[Side.Left] != 0)
                {
                    DrawLine(g, left.Border[Side.Left], left.BorderColor[Side.Left], rect.Left, top, rect.Left, bottom);
                }
                if (right != null && right.Border[Side.Right] != 0)
                {
                    DrawLine(g, right.Border[Side.Right], right.BorderColor[Side.Right], rect.Right, top, rect.Right, bottom);
                }
            }
            for (int col = unit.C1; col <= unit.C2; col++)
            {
                float left = Between(sheet.ColWidths, unit.C1, unit.C2, col, rect.Left, rect.Right);
                float right = Between(sheet.ColWidths, unit.C1, unit.C2, col + 1, rect.Left, rect.Right);
                CellData top = sheet.Get(col, unit.R1);
                CellData bottom = sheet.Get(col, unit.R2);
                if (top != null && top.Border[Side.Top] != 0)
                {
                    DrawLine(g, top.Border[Side.Top], top.BorderColor[Side.Top], left, rect.Top, right, rect.Top);
                }
                if (bottom != null && bottom.Border[Side.Bottom] != 0)
                {
                    DrawLine(g, bottom.Border[Side.Bottom], bottom.BorderColor[Side.Bottom], left, rect.Bottom, right, rect.Bottom);
                }
            }
            CellData topLeft = sheet.Get(unit.C1, unit.R1);
            if (topLeft != null && topLeft.Border[Side.Slash] != 0)
            {
                DrawLine(g, topLeft.Border[Side.Slash], topLeft.BorderColor[Side.Slash], rect.Left, rect.Bottom, rect.Right, rect.Top);
            }
            if (topLeft != null && topLeft.Border[Side.Backslash] != 0)
            {
                DrawLine(g, topLeft.Border[Side.Backslash], topLeft.BorderColor[Side.Backslash], rect.Left, rect.Top, rect.Right, rect.Bottom);
            }
        }

        /// <summary>Where the edge before column (or row) index lies inside a unit spanning first..last drawn from start to end.</summary>
        private static float Between(List<int> sizes, int first, int last, int index, float start, float end)
        {
            float total = 0;
            float before = 0;
            for (int i = first; i <= last; i++)
            {
                if (i < index)
                {
                    before += sizes[i];
                }
                total += sizes[i];
            }
            return total <= 0 ? start : start + (end - start) * before / total;
        }

        /// <summary>
        /// Line styles: 2 thin, 3 medium, 4 thick, 5 dash, 6 dot, 7 dash-dot, 8 dash-dot-dot, 9 double,
        /// 10 medium dash, 11 medium dash-dot, 12 thick dash.
        /// </summary>
        private void DrawLine(Graphics g, int style, int color, float x1, float y1, float x2, float y2)
        {
            Color lineColor = color >= 0 ? PaintColor(color) : Color.Black;
            float width = style == 3 || style == 10 || style == 11 ? 2f : style == 4 || style == 12 ? 3f : 1f;
            // Only slashes are smoothed: smoothing greys a thin dotted or double side into a flat line.
            g.SmoothingMode = x1 == x2 || y1 == y2 ? SmoothingMode.None : SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(lineColor, width))
            {
                switch (style)
                {
                    case 5:
                    case 10:
                    case 12:
                        pen.DashStyle = DashStyle.Dash;
                        break;
                    case 6:
                        pen.DashStyle = DashStyle.Dot;
                        break;
                    case 7:
                    case 11:
                        pen.DashStyle = DashStyle.DashDot;
                        break;
                    case 8:
                        pen.DashStyle = DashStyle.DashDotDot;
                        break;
                }
                if (style == 9)
                {
                    bool horizontal = Math.Abs(y2 - y1) < 0.01f;
                    bool vertical = Math.Abs(x2 - x1) < 0.01f;
                    float dx = vertical ? 1.5f : 0;
                    float dy = horizontal ? 1.5f : 0;
                    if (!horizontal && !vertical)
                    {
                        dx = 1;
                        dy = -1;
                    }
                    g.DrawLine(pen, x1 - dx, y1 - dy, x2 - dx, y2 - dy);
                    g.DrawLine(pen, x1 + dx, y1 + dy, x2 + dx, y2 + dy);
                    return;
                }
                g.DrawLine(pen, x1, y1, x2, y2);
            }
        }

        #endregion

        #region fonts

        private static int FontStyleFlags(FontStyle style)
        {
            return ((style & FontStyle.Bold) != 0 ? 2 : 0) | ((style & FontStyle.Italic) != 0 ? 4 : 0)
                | ((style & FontStyle.Underline) != 0 ? 8 : 0) | ((style & FontStyle.Strikeout) != 0 ? 16 : 0);
        }

        /// <summary>
        /// A cached font for a cell: the name (or an installed replacement), the size in points already
        /// multiplied by the zoom, and the style flags (2 bold, 4 italic, 8 underline, 16 strikethrough; 1 also bold).
        /// </summary>
        private Font GetFont(string name, float points, int flags)
        {
            points = Math.Max(1f, Math.Min(points, 2000f));
            FontStyle style = FontStyle.Regular;
            if ((flags & 3) != 0)
            {
                style |= FontStyle.Bold;
            }
            if ((flags & 4) != 0)
            {
                style |= FontStyle.Italic;
            }
            if ((flags & 8) != 0)
            {
                style |= FontStyle.Underline;
            }
            if ((flags & 16) != 0)
            {
                style |= FontStyle.Strikeout;
            }
            string family = InstalledFamily(name);
            string key = family + "|" + points.ToString("0.##") + "|" + (int)style;
            Font font;
            if (!_fonts.TryGetValue(key, out font))
            {
                if (_fonts.Count > 200)
                {
                    // Fonts handed out may still be in use; the collector releases them.
                    _fonts.Clear();
                }
                try
                {
                    font = new Font(family, points, style, GraphicsUnit.Point);
                }
                catch (ArgumentException)
                {
                    font = new Font(FontFamily.GenericSansSerif, points, style, GraphicsUnit.Point);
                }
                _fonts[key] = font;
            }
            return font;
        }

        /// <summary>The font family to draw with: the name itself when installed, otherwise an installed font with Chinese glyphs.</summary>
        private static string InstalledFamily(string name)
        {
            if (_installedFonts == null)
            {
                HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                try
                {
                    using (InstalledFontCollection fonts = new InstalledFontCollection())
                    {
                        foreach (FontFamily family in fonts.Families)
                        {
                            names.Add(family.Name);
                        }
                    }
                }
                catch (Exception)
                {
                }
                _installedFonts = names;
            }
            if (!string.IsNullOrEmpty(name) && _installedFonts.Contains(name))
            {
                return name;
            }
            foreach (string candidate in new[] { "SimSun", "宋体", "Microsoft YaHei", "WenQuanYi Zen Hei", "Noto Sans CJK SC", "Droid Sans Fallback", "AR PL UMing CN" })
            {
                if (_installedFonts.Contains(candidate))
                {
                    return candidate;
                }
            }
            return FontFamily.GenericSansSerif.Name;
        }

        #endregion
    }
}
