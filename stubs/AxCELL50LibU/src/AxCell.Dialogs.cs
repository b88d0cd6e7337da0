// Stand-in for the Cell ActiveX spreadsheet control (a Windows-only component), written for this program.
// The control's own dialogs: cell properties (font, size, style, alignment, colours, text style), the
// formula input, page setup and print preview.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace AxCELL50LibU
{
    public partial class AxCell
    {
        /// <summary>Shows the current cell's font, size, style, alignment, colours and text style; OK applies them to the selection (one undo step).</summary>
        public void CellPropertyDlg()
        {
            CommitEdit();
            CellData cell = CurrentSheet.Get(_curCol, _curRow) ?? Blank;
            using (CellPropertyForm form = new CellPropertyForm())
            {
                form.FontName = FontName(FontIndexOf(cell));
                form.FontSizePoints = FontSizeOf(cell);
                form.FontStyleFlags = cell.FontStyle;
                form.Align = cell.Align;
                form.TextStyle = cell.TextStyle == 0 ? 1 : cell.TextStyle;
                form.TextColor = ToColor(ColorRef(cell.TextColor));
                form.BackColorValue = cell.BackColor >= 0 ? ToColor(ColorRef(cell.BackColor)) : (Color?)null;
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                Area area = _selection;
                int sheet = _curSheet;
                int font = FontIndex(form.FontName, true);
                int textColor = ColorIndex(ToColorRef(form.TextColor), true);
                int backColor = form.BackColorValue.HasValue ? ColorIndex(ToColorRef(form.BackColorValue.Value), true) : -1;
                UserChange(() =>
                {
                    for (int row = area.R1; row <= area.R2; row++)
                    {
                        for (int col = area.C1; col <= area.C2; col++)
                        {
                            SetCellFont(col, row, sheet, font);
                            SetCellFontSize(col, row, sheet, form.FontSizePoints);
                            SetCellFontStyle(col, row, sheet, form.FontStyleFlags);
                            SetCellAlign(col, row, sheet, form.Align);
                            SetCellTextStyle(col, row, sheet, form.TextStyle);
                            SetCellTextColor(col, row, sheet, textColor);
                            SetCellBackColor(col, row, sheet, backColor);
                        }
                    }
                });
            }
        }

        /// <summary>Asks for a formula for a cell of the current sheet (showing the one it has) and sets it with SetFormula.</summary>
        public void FormulaWizard(int Col, int Row)
        {
            CommitEdit();
            int sheet = _curSheet;
            using (FormulaForm form = new FormulaForm(CellToLabel(Col, Row), GetFormula(Col, Row, sheet)))
            {
                while (form.ShowDialog(this) == DialogResult.OK)
                {
                    string text = form.FormulaText;
                    int result = 0;
                    UserChange(() => result = SetFormula(Col, Row, sheet, text));
                    if (result == 1)
                    {
                        return;
                    }
                    MessageBox.Show(this, "公式有误：" + text, "公式", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>The cell property dialog.</summary>
        private sealed class CellPropertyForm : Form
        {
            private readonly ComboBox _font = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, Width = 180 };
            private readonly NumericUpDown _size = new NumericUpDown { Minimum = 1, Maximum = 500, DecimalPlaces = 1, Increment = 0.5m, Width = 70 };
            private readonly CheckBox _bold = new CheckBox { Text = "粗体", AutoSize = true };
            private readonly CheckBox _italic = new CheckBox { Text = "斜体", AutoSize = true };
            private readonly CheckBox _underline = new CheckBox { Text = "下划线", AutoSize = true };
            private readonly CheckBox _strike = new CheckBox { Text = "删除线", AutoSize = true };
            private readonly ComboBox _hAlign = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
            private readonly ComboBox _vAlign = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
            private readonly ComboBox _textStyle = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
            private readonly Button _textColor = new Button { Text = "文字颜色", Width = 90 };
            private readonly Button _backColor = new Button { Text = "背景颜色", Width = 90 };
            private readonly CheckBox _noBack = new CheckBox { Text = "无背景", AutoSize = true };
            private Color _text = Color.Black;
            private Color _back = Color.White;

            public CellPropertyForm()
            {
                Text = "单元格属性";
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = false;
                MinimizeBox = false;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.CenterParent;
                ClientSize = new Size(380, 250);
                try
                {
                    using (InstalledFontCollection fonts = new InstalledFontCollection())
                    {
                        foreach (FontFamily family in fonts.Families)
                        {
                            _font.Items.Add(family.Name);
                        }
                    }
                }
                catch (Exception)
                {
                }
                _hAlign.Items.AddRange(new object[] { "默认", "居左", "居中", "居右" });
                _vAlign.Items.AddRange(new object[] { "默认", "居上", "居中", "居下" });
                _textStyle.Items.AddRange(new object[] { "默认", "自动换行", "超出省略", "超出显示###" });
                _textColor.Click += (s, e) => PickColor(ref _text);
                _backColor.Click += (s, e) =>
                {
                    PickColor(ref _back);
                    _noBack.Checked = false;
                };

                TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Top, Height = 200, ColumnCount = 2, RowCount = 6, Padding = new Padding(8) };
                for (int row = 0; row < 5; row++)
                {
                    table.RowStyles.Add(new RowStyle(SizeType.Absolute, 34));
                }
                table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                table.Controls.Add(new Label { Text = "字体", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
                table.Controls.Add(_font, 1, 0);
                table.Controls.Add(new Label { Text = "字号", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
                table.Controls.Add(_size, 1, 1);
                FlowLayoutPanel styles = new FlowLayoutPanel { AutoSize = true };
                styles.Controls.AddRange(new Control[] { _bold, _italic, _underline, _strike });
                table.Controls.Add(new Label { Text = "字形", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
                table.Controls.Add(styles, 1, 2);
                FlowLayoutPanel aligns = new FlowLayoutPanel { AutoSize = true };
                aligns.Controls.AddRange(new Control[] { _hAlign, _vAlign, _textStyle });
                table.Controls.Add(new Label { Text = "对齐", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 3);
                table.Controls.Add(aligns, 1, 3);
                FlowLayoutPanel colors = new FlowLayoutPanel { AutoSize = true };
                colors.Controls.AddRange(new Control[] { _textColor, _backColor, _noBack });
                table.Controls.Add(new Label { Text = "颜色", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 4);
                table.Controls.Add(colors, 1, 4);
                Controls.Add(table);

                Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(200, 215), Width = 75 };
                Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(290, 215), Width = 75 };
                Controls.Add(ok);
                Controls.Add(cancel);
                AcceptButton = ok;
                CancelButton = cancel;
            }

            private void PickColor(ref Color color)
            {
                using (ColorDialog dialog = new ColorDialog { Color = color, FullOpen = true })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        color = dialog.Color;
                    }
                }
            }

            public string FontName
            {
                get { return _font.Text; }
                set { _font.Text = value; }
            }

            public float FontSizePoints
            {
                get { return (float)_size.Value; }
                set { _size.Value = Math.Max(_size.Minimum, Math.Min(_size.Maximum, (decimal)value)); }
            }

            public int FontStyleFlags
            {
                get
                {
                    return (_bold.Checked ? 2 : 0) | (_italic.Checked ? 4 : 0) | (_underline.Checked ? 8 : 0) | (_strike.Checked ? 16 : 0);
                }
                set
                {
                    _bold.Checked = (value & 2) != 0;
                    _italic.Checked = (value & 4) != 0;
                    _underline.Checked = (value & 8) != 0;
                    _strike.Checked = (value & 16) != 0;
                }
            }

            /// <summary>Align flags: 1 left, 4 centre, 2 right; 8 top, 32 middle, 16 bottom.</summary>
            public int Align
            {
                get
                {
                    int[] h = { 0, 1, 4, 2 };
                    int[] v = { 0, 8, 32, 16 };
                    return h[Math.Max(0, _hAlign.SelectedIndex)] | v[Math.Max(0, _vAlign.SelectedIndex)];
                }
                set
                {
                    _hAlign.SelectedIndex = (value & 1) != 0 ? 1 : (value & 4) != 0 ? 2 : (value & 2) != 0 ? 3 : 0;
                    _vAlign.SelectedIndex = (value & 8) != 0 ? 1 : (value & 32) != 0 ? 2 : (value & 16) != 0 ? 3 : 0;
                }
            }

            public int TextStyle
            {
                get { return Math.Max(0, _textStyle.SelectedIndex) + 1; }
                set { _textStyle.SelectedIndex = Math.Max(0, Math.Min(3, value - 1)); }
            }

            public Color TextColor
            {
                get { return _text; }
                set { _text = value; }
            }

            public Color? BackColorValue
            {
                get { return _noBack.Checked ? (Color?)null : _back; }
                set
                {
                    _noBack.Checked = !value.HasValue;
                    _back = value ?? Color.White;
                }
            }
        }

        /// <summary>The formula input: a text box and a list of the functions formulas know.</summary>
        private sealed class FormulaForm : Form
        {
            private readonly TextBox _formula = new TextBox { Width = 340, Location = new Point(12, 32) };

            public FormulaForm(string cellLabel, string formula)
            {
                Text = "公式 - " + cellLabel;
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = false;
                MinimizeBox = false;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.CenterParent;
                ClientSize = new Size(364, 190);
                Controls.Add(new Label { Text = "公式（例如 sum(A1:B3)）：", AutoSize = true, Location = new Point(12, 10) });
                _formula.Text = formula ?? "";
                Controls.Add(_formula);
                ListBox functions = new ListBox { Location = new Point(12, 62), Size = new Size(180, 110) };
                functions.Items.AddRange(new object[] { "sum()", "average()", "max()", "min()", "count()", "abs()", "round( , )", "int()", "sqrt()", "if( , , )" });
                functions.DoubleClick += (s, e) =>
                {
                    if (functions.SelectedItem != null)
                    {
                        _formula.SelectedText = functions.SelectedItem.ToString();
                        _formula.Focus();
                    }
                };
                Controls.Add(functions);
                Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(200, 150), Width = 70 };
                Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(282, 150), Width = 70 };
                Controls.Add(ok);
                Controls.Add(cancel);
                AcceptButton = ok;
                CancelButton = cancel;
            }

            public string FormulaText
            {
                get { return _formula.Text; }
            }
        }

        /// <summary>Paper, orientation, margins (mm), print scale (%) and centring.</summary>
        private sealed class PageSetupForm : Form
        {
            private static readonly int[] PaperCodes = { 9, 8, 11, 13, 1, 5 };
            private readonly ComboBox _paper = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
            private readonly RadioButton _portrait = new RadioButton { Text = "纵向", AutoSize = true };
            private readonly RadioButton _landscape = new RadioButton { Text = "横向", AutoSize = true };
            private readonly NumericUpDown[] _margins = new NumericUpDown[4];
            private readonly NumericUpDown _scale = new NumericUpDown { Minimum = 10, Maximum = 400, Width = 70 };
            private readonly CheckBox _hCenter = new CheckBox { Text = "水平居中", AutoSize = true };
            private readonly CheckBox _vCenter = new CheckBox { Text = "垂直居中", AutoSize = true };

            public PageSetupForm(PrintSettings print)
            {
                Text = "页面设置";
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = false;
                MinimizeBox = false;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.CenterParent;
                ClientSize = new Size(360, 260);
                _paper.Items.AddRange(new object[] { "A4", "A3", "A5", "B5", "Letter", "Legal" });
                _paper.SelectedIndex = Math.Max(0, Array.IndexOf(PaperCodes, print.Paper));
                _portrait.Checked = print.Orient != 2;
                _landscape.Checked = print.Orient == 2;
                string[] names = { "上边距", "左边距", "下边距", "右边距" };
                TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Top, Height = 215, ColumnCount = 4, RowCount = 5, Padding = new Padding(8) };
                for (int row = 0; row < 4; row++)
                {
                    table.RowStyles.Add(new RowStyle(SizeType.Absolute, 34));
                }
                table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                table.Controls.Add(new Label { Text = "纸张", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
                table.Controls.Add(_paper, 1, 0);
                table.Controls.Add(_portrait, 2, 0);
                table.Controls.Add(_landscape, 3, 0);
                for (int i = 0; i < 4; i++)
                {
                    _margins[i] = new NumericUpDown { Minimum = 0, Maximum = 200, DecimalPlaces = 1, Width = 70, Value = Math.Min(200, print.Margins[i] / 10m) };
                    table.Controls.Add(new Label { Text = names[i] + "(毫米)", AutoSize = true, Anchor = AnchorStyles.Left }, (i % 2) * 2, 1 + i / 2);
                    table.Controls.Add(_margins[i], (i % 2) * 2 + 1, 1 + i / 2);
                }
                _scale.Value = Math.Max(10, Math.Min(400, (decimal)Math.Round(print.Scale * 100)));
                table.Controls.Add(new Label { Text = "缩放(%)", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 3);
                table.Controls.Add(_scale, 1, 3);
                _hCenter.Checked = print.HAlign != 0;
                _vCenter.Checked = print.VAlign != 0;
                table.Controls.Add(_hCenter, 2, 3);
                table.Controls.Add(_vCenter, 3, 3);
                Controls.Add(table);
                Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(190, 225), Width = 75 };
                Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(275, 225), Width = 75 };
                Controls.Add(ok);
                Controls.Add(cancel);
                AcceptButton = ok;
                CancelButton = cancel;
            }

            public void Apply(PrintSettings print)
            {
                print.Paper = PaperCodes[Math.Max(0, _paper.SelectedIndex)];
                print.Orient = _landscape.Checked ? 2 : 1;
                for (int i = 0; i < 4; i++)
                {
                    print.Margins[i] = (int)Math.Round(_margins[i].Value * 10);
                }
                print.Scale = (double)_scale.Value / 100;
                print.HAlign = _hCenter.Checked ? 1 : 0;
                print.VAlign = _vCenter.Checked ? 1 : 0;
            }
        }

        /// <summary>The print preview: one page at a time, fitted to the window, with page buttons and Print.</summary>
        private sealed class PreviewForm : Form
        {
            private readonly List<PrintPage> _pages;
            private readonly Action<Graphics, PrintPage> _render;
            private readonly Panel _view = new DoubleBufferedPanel { Dock = DockStyle.Fill, BackColor = Color.DimGray };
            private readonly Label _pageLabel = new Label { AutoSize = true, Padding = new Padding(8, 6, 8, 0) };
            private int _index;

            private sealed class DoubleBufferedPanel : Panel
            {
                public DoubleBufferedPanel()
                {
                    DoubleBuffered = true;
                    ResizeRedraw = true;
                }
            }

            public PreviewForm(List<PrintPage> pages, Action<Graphics, PrintPage> render, Action print)
            {
                _pages = pages;
                _render = render;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.CenterScreen;
                Rectangle screen = Screen.PrimaryScreen.WorkingArea;
                Size = new Size(Math.Min(820, screen.Width * 9 / 10), Math.Min(900, screen.Height * 9 / 10));
                FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, Padding = new Padding(4) };
                Button previous = new Button { Text = "上一页", Width = 70 };
                Button next = new Button { Text = "下一页", Width = 70 };
                Button printButton = new Button { Text = "打印", Width = 70 };
                Button close = new Button { Text = "关闭", Width = 70, DialogResult = DialogResult.Cancel };
                previous.Click += (s, e) => ShowPage(_index - 1);
                next.Click += (s, e) => ShowPage(_index + 1);
                printButton.Click += (s, e) => print();
                bar.Controls.AddRange(new Control[] { previous, next, _pageLabel, printButton, close });
                CancelButton = close;
                _view.Paint += View_Paint;
                Controls.Add(_view);
                Controls.Add(bar);
                KeyPreview = true;
                KeyDown += (s, e) =>
                {
                    if (e.KeyCode == Keys.PageDown || e.KeyCode == Keys.Right)
                    {
                        ShowPage(_index + 1);
                    }
                    else if (e.KeyCode == Keys.PageUp || e.KeyCode == Keys.Left)
                    {
                        ShowPage(_index - 1);
                    }
                };
                ShowPage(0);
            }

            private void ShowPage(int index)
            {
                _index = Math.Max(0, Math.Min(index, _pages.Count - 1));
                _pageLabel.Text = "第 " + (_index + 1) + " / " + _pages.Count + " 页";
                _view.Invalidate();
            }

            private void View_Paint(object sender, PaintEventArgs e)
            {
                if (_pages.Count == 0)
                {
                    return;
                }
                PrintPage page = _pages[_index];
                Rectangle area = Rectangle.Inflate(_view.ClientRectangle, -16, -16);
                float fit = Math.Min(area.Width / page.Paper.Width, area.Height / page.Paper.Height);
                if (fit <= 0)
                {
                    return;
                }
                RectangleF paper = new RectangleF(area.Left + (area.Width - page.Paper.Width * fit) / 2, area.Top + (area.Height - page.Paper.Height * fit) / 2,
                    page.Paper.Width * fit, page.Paper.Height * fit);
                Graphics g = e.Graphics;
                g.FillRectangle(Brushes.Black, paper.X + 4, paper.Y + 4, paper.Width, paper.Height);
                g.FillRectangle(Brushes.White, paper);
                GraphicsState state = g.Save();
                g.SetClip(paper);
                g.TranslateTransform(paper.X, paper.Y);
                g.ScaleTransform(fit, fit);
                _render(g, page);
                g.Restore(state);
            }
        }
    }
}
