// Stand-in for the Cell ActiveX spreadsheet control (a Windows-only component), written for this program.
// Mouse and keyboard: selecting, the in-place editor, check boxes, the sheet tabs, pop-up menus, float
// images, the format painter and the control's own clipboard.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace AxCELL50LibU
{
    public partial class AxCell
    {
        /// <summary>
        /// Handles the mouse, the keyboard and the clipboard for the control. A hit test maps a
        /// point to a sheet tab, a tab arrow, a label, the corner, a float image or a cell, and the
        /// mouse, key and menu handlers act on that by moving the current cell, growing the
        /// selection, switching sheets or dragging a float. The in-place text box opens on F2, a
        /// double click or a typed character; Enter, Tab, a click, the wheel or losing focus
        /// commits it, and Esc cancels it, with _editing making sure each edit ends only once. User
        /// changes run between BeginUserAction and EndUserAction, and AllowEditCell or AllowDelCell
        /// is raised first, where an approve of zero stops the change. A copy goes into a static
        /// block that every instance shares and also onto the system clipboard as tab-separated
        /// text, and a plain paste takes text from another program ahead of that block.
        /// </summary>
        private const int WmContextMenu = 0x007B;

        private EditBox _editor;
        private bool _editing;
        private int _editCol;
        private int _editRow;
        private int _editSheet;

        private bool _dragSelecting;
        private bool _dragMoved;
        private string _selectedFloat;
        private bool _draggingFloat;
        private Point _floatDragStart;
        private PointF _floatDrag;
        private CellData _painterFormat;

        private readonly List<PopItem> _popItems = new List<PopItem>();

        private static ClipData _clip;
        private static string _clipText;

        private sealed class PopItem
        {
            public int Id;
            public string Text;
            public int Flags;
        }

        /// <summary>A block of cells copied with CopyRange or CutRange, shared by every control in the program.</summary>
        private sealed class ClipData
        {
            public int Cols;
            public int Rows;
            public int SourceCol;
            public int SourceRow;
            public CellData[,] Cells;
            public string[,] Values;
            public List<Area> Merges = new List<Area>();
            public int[] ColWidths;
            public int[] RowHeights;
        }

        /// <summary>The in-place editor: a text box that gives Enter, Tab and Esc to the control.</summary>
        private sealed class EditBox : TextBox
        {
            protected override bool IsInputKey(Keys keyData)
            {
                Keys key = keyData & Keys.KeyCode;
                if (key == Keys.Enter || key == Keys.Tab || key == Keys.Escape)
                {
                    return true;
                }
                return base.IsInputKey(keyData);
            }
        }

        private void InitializeInput()
        {
            _editor = new EditBox
            {
                Visible = false,
                Multiline = true,
                BorderStyle = BorderStyle.FixedSingle,
                AcceptsTab = false,
                AcceptsReturn = false,
                TabStop = false,
            };
            _editor.KeyDown += Editor_KeyDown;
            _editor.Leave += (s, e) => CommitEdit();
            Controls.Add(_editor);
        }

        /// <summary>The control shows ContextMenuStrip only when a MenuStart handler asks for it.</summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WmContextMenu)
            {
                return;
            }
            base.WndProc(ref m);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Tab:
                case Keys.Enter:
                case Keys.Escape:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Home:
                case Keys.End:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Enter is the control's own, as the real control takes it: it never reaches the form (a dialog's OK). Outside the
        /// in-place editor the shortcut keys of the control's ContextMenuStrip work, as Windows Forms gives them to the
        /// focused control (Mono only once the menu has been shown).
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Enter)
            {
                return false;
            }
            ToolStripMenuItem shortcut = _editing || ContextMenuStrip == null ? null
                : ContextMenuStrip.Items.OfType<ToolStripMenuItem>().FirstOrDefault(item => item.Enabled && item.ShortcutKeys == keyData);
            if (shortcut == null)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
            shortcut.PerformClick();
            return true;
        }

        #region in-place editing

        /// <summary>
        /// Opens the editor on the current cell. With askPermission (the user's request) nothing opens when
        /// the workbook is read-only, the cell is read-only or a check box, or an AllowEditCell handler refuses.
        /// </summary>
        private void BeginEdit(string typed, bool askPermission)
        {
            if (_editing)
            {
                return;
            }
            Sheet sheet = CurrentSheet;
            int col = _curCol;
            int row = _curRow;
            if (col < 1 || row < 1 || !sheet.InRange(col, row))
            {
                return;
            }
            CellData cell = sheet.Get(col, row) ?? Blank;
            if (askPermission)
            {
                if (WorkbookReadonly || cell.Input == 5 || cell.CellType == 4)
                {
                    return;
                }
                _DCell2000Events_AllowEditCellEvent allow = new _DCell2000Events_AllowEditCellEvent(col, row, 1);
                AllowEditCell?.Invoke(this, allow);
                if (allow.approve == 0)
                {
                    return;
                }
            }
            EnsureVisible(col, row);
            GridLayout layout = ScreenLayout();
            RectangleF rect = layout.Rect(sheet.CellArea(col, row));
            Rectangle grid = GridBounds;
            Rectangle bounds = Rectangle.Round(rect);
            bounds.Width = Math.Max(bounds.Width, 40);
            bounds.Height = Math.Max(bounds.Height, 20);
            bounds.Intersect(grid);
            _editCol = col;
            _editRow = row;
            _editSheet = _curSheet;
            _editing = true;
            Font oldFont = _editor.Font;
            _editor.Font = (Font)GetFont(FontName(FontIndexOf(cell)), FontSizeOf(cell) * layout.Scale, cell.FontStyle).Clone();
            if (oldFont != null && oldFont != Font)
            {
                oldFont.Dispose();
            }
            _editor.Bounds = bounds;
            _editor.Text = typed ?? (cell.Formula != null ? "=" + cell.Formula : GetCellString(col, row, _curSheet));
            _editor.Enabled = true;
            _editor.Visible = true;
            _editor.Focus();
            if (typed != null)
            {
                _editor.SelectionStart = _editor.Text.Length;
            }
            else
            {
                _editor.SelectAll();
            }
        }

        /// <summary>Ends the edit, leaving the cell as it was.</summary>
        private void CancelEdit()
        {
            if (!_editing)
            {
                return;
            }
            _editing = false;
            HideEditor();
        }

        /// <summary>Hides the editor and gives the focus back to the control itself (not to a child).</summary>
        private void HideEditor()
        {
            bool hadFocus = ContainsFocus;
            _editor.Visible = false;
            _editor.Enabled = false;
            if (hadFocus)
            {
                ActiveControl = null;
                Focus();
            }
        }

        /// <summary>Writes the edited text into the cell (a leading '=' makes a formula), then raises EditFinish and ChangeCell.</summary>
        private void CommitEdit()
        {
            if (!_editing)
            {
                return;
            }
            _editing = false;
            string text = _editor.Text;
            HideEditor();
            int col = _editCol;
            int row = _editRow;
            int sheet = _editSheet;
            if (SheetAt(sheet) == null || !SheetAt(sheet).InRange(col, row))
            {
                return;
            }
            CellData cell = Read(col, row, sheet);
            string before = cell.Formula != null ? "=" + cell.Formula : GetCellString(col, row, sheet);
            if (!InputAllowed(cell.Input, text))
            {
                System.Media.SystemSounds.Beep.Play();
                return;
            }
            BeginUserAction();
            try
            {
                bool changed = text != before;
                if (changed)
                {
                    if (text.StartsWith("=") && text.Length > 1 && SetFormula(col, row, sheet, text) == 1)
                    {
                        // a formula
                    }
                    else
                    {
                        SetCellString(col, row, sheet, text);
                    }
                }
                EditFinish?.Invoke(this, new _DCell2000Events_EditFinishEvent());
                if (changed)
                {
                    ChangeCell?.Invoke(this, new _DCell2000Events_ChangeCellEvent());
                }
            }
            finally
            {
                EndUserAction();
            }
            Invalidate();
        }

        /// <summary>Checks typed text against the input type: 2 number, 3 integer, 4 phone digits; empty text always passes.</summary>
        private static bool InputAllowed(int input, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return true;
            }
            switch (input)
            {
                case 2:
                    double number;
                    return Formula.TryNumber(text, out number) || double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number);
                case 3:
                    long integer;
                    return long.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out integer);
                case 4:
                    foreach (char c in text)
                    {
                        if (!char.IsDigit(c) && "+-() ".IndexOf(c) < 0)
                        {
                            return false;
                        }
                    }
                    return true;
            }
            return true;
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            RaiseKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    if (e.Alt)
                    {
                        int start = _editor.SelectionStart;
                        _editor.SelectedText = Environment.NewLine;
                        _editor.SelectionStart = start + Environment.NewLine.Length;
                        return;
                    }
                    CommitEdit();
                    MoveBy(0, e.Shift ? -1 : 1, false);
                    break;
                case Keys.Tab:
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    CommitEdit();
                    MoveBy(e.Shift ? -1 : 1, 0, false);
                    break;
                case Keys.Escape:
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    CancelEdit();
                    break;
            }
        }

        #endregion

        #region moving and selecting

        /// <summary>Moves the current cell as the user does: AllowMove first, then SelChanged.</summary>
        private void UserMoveTo(int col, int row)
        {
            Sheet sheet = CurrentSheet;
            col = Math.Max(1, Math.Min(col, sheet.Cols - 1));
            row = Math.Max(1, Math.Min(row, sheet.Rows - 1));
            Area target = sheet.CellArea(col, row);
            if (target.C1 != _curCol || target.R1 != _curRow)
            {
                AllowMove?.Invoke(this, new _DCell2000Events_AllowMoveEvent(target.C1, target.R1));
            }
            SetCurrentCell(target.C1, target.R1);
            RaiseSelChanged();
        }

        private void RaiseSelChanged()
        {
            SelChanged?.Invoke(this, new _DCell2000Events_SelChangedEvent());
        }

        /// <summary>Moves by a step, or with extend grows the selection from the current cell.</summary>
        private void MoveBy(int dCol, int dRow, bool extend)
        {
            Sheet sheet = CurrentSheet;
            if (extend)
            {
                int endCol = _selection.C1 == _curCol ? _selection.C2 : _selection.C1;
                int endRow = _selection.R1 == _curRow ? _selection.R2 : _selection.R1;
                endCol = Math.Max(1, Math.Min(endCol + dCol, sheet.Cols - 1));
                endRow = Math.Max(1, Math.Min(endRow + dRow, sheet.Rows - 1));
                ExtendSelection(endCol, endRow);
                EnsureVisible(endCol, endRow);
                RaiseSelChanged();
                return;
            }
            Area here = sheet.CellArea(_curCol, _curRow);
            int col = dCol > 0 ? here.C2 + dCol : dCol < 0 ? here.C1 + dCol : _curCol;
            int row = dRow > 0 ? here.R2 + dRow : dRow < 0 ? here.R1 + dRow : _curRow;
            UserMoveTo(col, row);
        }

        private void ExtendSelection(int col, int row)
        {
            Sheet sheet = CurrentSheet;
            Area area = new Area(_curCol, _curRow, col, row);
            _selection = sheet.ExpandToMerges(new Area(Math.Max(1, area.C1), Math.Max(1, area.R1), area.C2, area.R2));
            Invalidate();
        }

        #endregion

        #region mouse

        private enum HitKind
        {
            None,
            Cell,
            TopLabel,
            SideLabel,
            Corner,
            Tab,
            TabArrowLeft,
            TabArrowRight,
            Float,
        }

        private struct Hit
        {
            public HitKind Kind;
            public int Col;
            public int Row;
            public int Sheet;
            public string Float;
        }

        private Hit HitTest(Point point)
        {
            Hit hit = new Hit { Kind = HitKind.None };
            Rectangle strip = TabStripBounds;
            if (strip.Contains(point))
            {
                if (point.X < TabArrowWidth)
                {
                    hit.Kind = HitKind.TabArrowLeft;
                }
                else if (point.X < TabArrowWidth * 2)
                {
                    hit.Kind = HitKind.TabArrowRight;
                }
                else
                {
                    foreach (KeyValuePair<int, Rectangle> tab in TabRects())
                    {
                        if (tab.Value.Contains(point))
                        {
                            hit.Kind = HitKind.Tab;
                            hit.Sheet = tab.Key;
                        }
                    }
                }
                return hit;
            }
            Rectangle grid = GridBounds;
            if (!grid.Contains(point))
            {
                return hit;
            }
            Sheet sheet = CurrentSheet;
            GridLayout layout = ScreenLayout();
            bool inTop = point.Y < layout.LabelHeight;
            bool inSide = point.X < layout.LabelWidth;
            if (inTop && inSide)
            {
                hit.Kind = HitKind.Corner;
                return hit;
            }
            if (!inTop && !inSide)
            {
                for (int i = sheet.Floats.Count - 1; i >= 0; i--)
                {
                    if (FloatRect(layout, sheet.Floats[i]).Contains(point))
                    {
                        hit.Kind = HitKind.Float;
                        hit.Float = sheet.Floats[i].Name;
                        return hit;
                    }
                }
            }
            hit.Col = IndexAt(layout.X, point.X, sheet.Cols);
            hit.Row = IndexAt(layout.Y, point.Y, sheet.Rows);
            hit.Kind = inTop ? HitKind.TopLabel : inSide ? HitKind.SideLabel : HitKind.Cell;
            return hit;
        }

        private static int IndexAt(float[] edges, float position, int count)
        {
            for (int i = 1; i < count; i++)
            {
                if (position < edges[i + 1])
                {
                    return i;
                }
            }
            return count - 1;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Focused)
            {
                Focus();
            }
            CommitEdit();
            Hit hit = HitTest(e.Location);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (hit.Kind != HitKind.Float && _selectedFloat != null)
            {
                _selectedFloat = null;
                Invalidate();
            }
            Sheet sheet = CurrentSheet;
            switch (hit.Kind)
            {
                case HitKind.TabArrowLeft:
                    _firstTab = Math.Max(0, _firstTab - 1);
                    Invalidate();
                    break;
                case HitKind.TabArrowRight:
                    _firstTab = Math.Min(_book.Sheets.Count - 1, _firstTab + 1);
                    Invalidate();
                    break;
                case HitKind.Tab:
                    UserSwitchSheet(hit.Sheet);
                    break;
                case HitKind.Corner:
                    SelectRange(1, 1, sheet.Cols - 1, sheet.Rows - 1);
                    RaiseSelChanged();
                    break;
                case HitKind.TopLabel:
                    if ((ModifierKeys & Keys.Shift) != 0)
                    {
                        _selection = sheet.ExpandToMerges(new Area(_curCol, 1, hit.Col, sheet.Rows - 1));
                        Invalidate();
                    }
                    else
                    {
                        SelectRange(hit.Col, 1, hit.Col, sheet.Rows - 1);
                    }
                    RaiseSelChanged();
                    break;
                case HitKind.SideLabel:
                    if ((ModifierKeys & Keys.Shift) != 0)
                    {
                        _selection = sheet.ExpandToMerges(new Area(1, _curRow, sheet.Cols - 1, hit.Row));
                        Invalidate();
                    }
                    else
                    {
                        SelectRange(1, hit.Row, sheet.Cols - 1, hit.Row);
                    }
                    RaiseSelChanged();
                    break;
                case HitKind.Float:
                    _selectedFloat = hit.Float;
                    _draggingFloat = !WorkbookReadonly;
                    _floatDragStart = e.Location;
                    _floatDrag = PointF.Empty;
                    Invalidate();
                    break;
                case HitKind.Cell:
                    ClickCell(hit.Col, hit.Row, e.Clicks);
                    break;
            }
        }

        private void ClickCell(int col, int row, int clicks)
        {
            Sheet sheet = CurrentSheet;
            if ((ModifierKeys & Keys.Shift) != 0)
            {
                ExtendSelection(col, row);
                RaiseSelChanged();
                return;
            }
            UserMoveTo(col, row);
            MouseLClick?.Invoke(this, new _DCell2000Events_MouseLClickEvent());
            _dragSelecting = true;
            _dragMoved = false;
            CellData cell = sheet.Get(_curCol, _curRow);
            if (clicks == 1 && cell != null && cell.CellType == 4)
            {
                ToggleCheck(_curCol, _curRow);
            }
        }

        /// <summary>Flips a check box cell as a user change (asking AllowEditCell), then raises CheckCellChanged.</summary>
        private void ToggleCheck(int col, int row)
        {
            CellData cell = Read(col, row, _curSheet);
            if (WorkbookReadonly || cell.Input == 5)
            {
                return;
            }
            _DCell2000Events_AllowEditCellEvent allow = new _DCell2000Events_AllowEditCellEvent(col, row, 1);
            AllowEditCell?.Invoke(this, allow);
            if (allow.approve == 0)
            {
                return;
            }
            BeginUserAction();
            try
            {
                SetCellDouble(col, row, _curSheet, NumberOf(CurrentSheet, col, row) != 0 ? 0 : 1);
                CheckCellChanged?.Invoke(this, new _DCell2000Events_CheckCellChangedEvent(col, row));
                ChangeCell?.Invoke(this, new _DCell2000Events_ChangeCellEvent());
            }
            finally
            {
                EndUserAction();
            }
        }

        private void UserSwitchSheet(int sheet)
        {
            if (sheet == _curSheet || SheetAt(sheet) == null)
            {
                return;
            }
            int old = _curSheet;
            CommitEdit();
            SetCurrentSheetIndex(sheet);
            SheetChanged?.Invoke(this, new _DCell2000Events_SheetChangedEvent(old, sheet));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (_draggingFloat && _selectedFloat != null)
            {
                _floatDrag = new PointF(e.X - _floatDragStart.X, e.Y - _floatDragStart.Y);
                Invalidate();
                return;
            }
            if (!_dragSelecting)
            {
                return;
            }
            Hit hit = HitTest(e.Location);
            if (hit.Kind == HitKind.Cell)
            {
                Area before = _selection;
                ExtendSelection(hit.Col, hit.Row);
                if (!before.Equals(_selection))
                {
                    _dragMoved = true;
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right)
            {
                ShowMenu(e.Location);
                return;
            }
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (_draggingFloat && _selectedFloat != null)
            {
                _draggingFloat = false;
                if (_floatDrag.X != 0 || _floatDrag.Y != 0)
                {
                    MoveSelectedFloat();
                }
                _floatDrag = PointF.Empty;
                Invalidate();
                return;
            }
            if (_dragSelecting)
            {
                _dragSelecting = false;
                if (_dragMoved)
                {
                    RaiseSelChanged();
                }
                if (_painterFormat != null)
                {
                    ApplyFormatPainter();
                }
            }
        }

        private void MoveSelectedFloat()
        {
            Sheet sheet = CurrentSheet;
            FloatImage image = sheet.FindFloat(_selectedFloat);
            if (image == null)
            {
                return;
            }
            float scale = (float)sheet.ScreenScale;
            Size size = FloatSize(image);
            BeginUserAction();
            try
            {
                MoveFloatImage(_curSheet, image.Name, image.X + (int)Math.Round(_floatDrag.X / scale),
                    image.Y + (int)Math.Round(_floatDrag.Y / scale), image.Width < 0 ? -1 : size.Width, image.Height < 0 ? -1 : size.Height);
            }
            finally
            {
                EndUserAction();
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            Hit hit = HitTest(e.Location);
            if (hit.Kind != HitKind.Cell)
            {
                return;
            }
            _dragSelecting = false;
            MouseDClick?.Invoke(this, new _DCell2000Events_MouseDClickEvent(_curCol, _curRow));
            BeginEdit(null, true);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            CommitEdit();
            int step = e.Delta > 0 ? -3 : 3;
            _firstRow = Math.Max(1, Math.Min(_firstRow + step, CurrentSheet.Rows - 1));
            UpdateScrollBars();
            Invalidate();
        }

        #endregion

        #region menus

        /// <summary>Adds an item to the menu that shows after the current MenuStart. flags: 1 greyed, 8 checked; text "-" a separator.</summary>
        public void AddPopMenu(int id, string Text, int flags)
        {
            _popItems.Add(new PopItem { Id = id, Text = Text, Flags = flags });
        }

        /// <summary>
        /// Right click: raises MenuStart (section 1 cell, 2 column label, 3 row label, 4 corner, 5 sheet tab);
        /// items added with AddPopMenu during it show in a menu whose choice raises MenuCommand.
        /// </summary>
        private void ShowMenu(Point location)
        {
            CommitEdit();
            Hit hit = HitTest(location);
            int section;
            switch (hit.Kind)
            {
                case HitKind.Cell:
                    section = 1;
                    if (!_selection.Contains(hit.Col, hit.Row))
                    {
                        UserMoveTo(hit.Col, hit.Row);
                    }
                    break;
                case HitKind.TopLabel:
                    section = 2;
                    break;
                case HitKind.SideLabel:
                    section = 3;
                    break;
                case HitKind.Corner:
                    section = 4;
                    break;
                case HitKind.Tab:
                    section = 5;
                    UserSwitchSheet(hit.Sheet);
                    break;
                default:
                    return;
            }
            _popItems.Clear();
            MenuStart?.Invoke(this, new _DCell2000Events_MenuStartEvent(section));
            if (_popItems.Count == 0)
            {
                return;
            }
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (PopItem item in _popItems)
            {
                if (item.Text == "-" || string.IsNullOrEmpty(item.Text))
                {
                    menu.Items.Add(new ToolStripSeparator());
                    continue;
                }
                int id = item.Id;
                ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Text)
                {
                    Enabled = (item.Flags & 1) == 0,
                    Checked = (item.Flags & 8) != 0,
                };
                menuItem.Click += (s, e) => BeginInvoke(new MethodInvoker(() => MenuCommand?.Invoke(this, new _DCell2000Events_MenuCommandEvent(id))));
                menu.Items.Add(menuItem);
            }
            _popItems.Clear();
            menu.Closed += (s, e) => BeginInvoke(new MethodInvoker(menu.Dispose));
            menu.Show(this, location);
        }

        #endregion

        #region keyboard

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            RaiseKeyDown(e);
            if (_editing)
            {
                return;
            }
            Sheet sheet = CurrentSheet;
            bool handled = true;
            switch (e.KeyCode)
            {
                case Keys.Left:
                    MoveBy(-1, 0, e.Shift);
                    break;
                case Keys.Right:
                    MoveBy(1, 0, e.Shift);
                    break;
                case Keys.Up:
                    MoveBy(0, -1, e.Shift);
                    break;
                case Keys.Down:
                    MoveBy(0, 1, e.Shift);
                    break;
                case Keys.Tab:
                    MoveBy(e.Shift ? -1 : 1, 0, false);
                    break;
                case Keys.PageDown:
                    MoveBy(0, Math.Max(1, _vScroll.LargeChange), e.Shift);
                    break;
                case Keys.PageUp:
                    MoveBy(0, -Math.Max(1, _vScroll.LargeChange), e.Shift);
                    break;
                case Keys.Home:
                    UserMoveTo(1, e.Control ? 1 : _curRow);
                    break;
                case Keys.End:
                    UserMoveTo(sheet.Cols - 1, e.Control ? sheet.Rows - 1 : _curRow);
                    break;
                case Keys.Enter:
                    MoveBy(0, e.Shift ? -1 : 1, false);
                    break;
                case Keys.F2:
                    BeginEdit(null, true);
                    break;
                case Keys.Escape:
                    _painterFormat = null;
                    _selectedFloat = null;
                    Invalidate();
                    break;
                case Keys.Delete:
                    DeleteByUser();
                    break;
                case Keys.A:
                    handled = e.Control;
                    if (e.Control)
                    {
                        SelectRange(1, 1, sheet.Cols - 1, sheet.Rows - 1);
                        RaiseSelChanged();
                    }
                    break;
                case Keys.C:
                    handled = e.Control;
                    if (e.Control && !Processed(() => OnCopy?.Invoke(this, new _DCell2000Events_OnCopyEvent())))
                    {
                        CopyRange(_selection.C1, _selection.R1, _selection.C2, _selection.R2);
                    }
                    break;
                case Keys.X:
                    handled = e.Control;
                    if (e.Control && !Processed(() => OnCut?.Invoke(this, new _DCell2000Events_OnCutEvent())))
                    {
                        if (WorkbookReadonly)
                        {
                            CopyRange(_selection.C1, _selection.R1, _selection.C2, _selection.R2);
                        }
                        else
                        {
                            UserChange(() => CutRange(_selection.C1, _selection.R1, _selection.C2, _selection.R2));
                        }
                    }
                    break;
                case Keys.V:
                    handled = e.Control;
                    if (e.Control && !Processed(() => OnPaste?.Invoke(this, new _DCell2000Events_OnPasteEvent())))
                    {
                        if (!WorkbookReadonly)
                        {
                            UserChange(() => Paste(_curCol, _curRow, 0, 0, 0));
                        }
                    }
                    break;
                case Keys.Z:
                    handled = e.Control;
                    if (e.Control && !WorkbookReadonly)
                    {
                        Undo();
                    }
                    break;
                case Keys.Y:
                    handled = e.Control;
                    if (e.Control && !WorkbookReadonly)
                    {
                        Redo();
                    }
                    break;
                default:
                    handled = false;
                    break;
            }
            if (handled)
            {
                e.Handled = true;
            }
        }

        /// <summary>Raises an event and tells whether a handler marked it processed (SetEventProcessed), so that the control's own action is skipped.</summary>
        private bool Processed(Action raise)
        {
            _eventProcessed = false;
            raise();
            return _eventProcessed;
        }

        /// <summary>KeyDownEvent for every key, also those typed into the in-place editor. shift: 1 Shift, 2 Ctrl, 4 Alt.</summary>
        private void RaiseKeyDown(KeyEventArgs e)
        {
            int shift = (e.Shift ? 1 : 0) | (e.Control ? 2 : 0) | (e.Alt ? 4 : 0);
            KeyDownEvent?.Invoke(this, new _DCell2000Events_KeyDownEvent((int)e.KeyCode, shift));
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (_editing || char.IsControl(e.KeyChar) || (ModifierKeys & (Keys.Control | Keys.Alt)) != 0)
            {
                return;
            }
            e.Handled = true;
            BeginEdit(e.KeyChar.ToString(), true);
        }

        private void UserChange(Action change)
        {
            BeginUserAction();
            try
            {
                change();
            }
            finally
            {
                EndUserAction();
            }
        }

        /// <summary>Delete: removes the selected float image (raising OnDelFloatImage), or clears the selected cells' texts after AllowDelCell.</summary>
        private void DeleteByUser()
        {
            if (WorkbookReadonly)
            {
                return;
            }
            if (_selectedFloat != null)
            {
                FloatImage image = CurrentSheet.FindFloat(_selectedFloat);
                string name = _selectedFloat;
                _selectedFloat = null;
                if (image != null)
                {
                    UserChange(() =>
                    {
                        OnDelFloatImage?.Invoke(this, new _DCell2000Events_OnDelFloatImageEvent(image.Image, name, _curSheet));
                        DeleteFloatImage(_curSheet, name);
                    });
                }
                return;
            }
            _DCell2000Events_AllowDelCellEvent allow = new _DCell2000Events_AllowDelCellEvent(_curCol, _curRow, 1);
            AllowDelCell?.Invoke(this, allow);
            if (allow.approve == 0)
            {
                return;
            }
            Area area = _selection;
            UserChange(() =>
            {
                Sheet sheet = CurrentSheet;
                for (int row = area.R1; row <= area.R2; row++)
                {
                    for (int col = area.C1; col <= area.C2; col++)
                    {
                        CellData cell = sheet.Get(col, row);
                        if (cell != null && cell.Input != 5 && cell.CellType != 4 && cell.HasValue)
                        {
                            ClearArea(col, row, col, row, _curSheet, 1 | 2);
                        }
                    }
                }
                ChangeCell?.Invoke(this, new _DCell2000Events_ChangeCellEvent());
            });
        }

        #endregion

        #region format painter

        /// <summary>Takes the current cell's format; the next selection made with the mouse gets it.</summary>
        public void FormatPainter()
        {
            CommitEdit();
            _painterFormat = (CurrentSheet.Get(_curCol, _curRow) ?? new CellData()).Clone();
            Invalidate();
        }

        private void ApplyFormatPainter()
        {
            CellData format = _painterFormat;
            _painterFormat = null;
            if (WorkbookReadonly)
            {
                Invalidate();
                return;
            }
            Area area = _selection;
            UserChange(() =>
            {
                Step();
                Sheet sheet = Edit(_curSheet);
                for (int row = area.R1; row <= area.R2; row++)
                {
                    for (int col = area.C1; col <= area.C2; col++)
                    {
                        sheet.Make(col, row).CopyFormatFrom(format);
                    }
                }
            });
        }

        #endregion

        #region clipboard

        private void CopyToClipboard(Area area)
        {
            Sheet sheet = CurrentSheet;
            area = new Area(Math.Max(1, area.C1), Math.Max(1, area.R1), Math.Min(area.C2, sheet.Cols - 1), Math.Min(area.R2, sheet.Rows - 1));
            ClipData clip = new ClipData
            {
                Cols = area.C2 - area.C1 + 1,
                Rows = area.R2 - area.R1 + 1,
                SourceCol = area.C1,
                SourceRow = area.R1,
            };
            clip.Cells = new CellData[clip.Cols, clip.Rows];
            clip.Values = new string[clip.Cols, clip.Rows];
            clip.ColWidths = new int[clip.Cols];
            clip.RowHeights = new int[clip.Rows];
            StringBuilder text = new StringBuilder();
            for (int j = 0; j < clip.Rows; j++)
            {
                clip.RowHeights[j] = sheet.RowHeights[area.R1 + j];
                for (int i = 0; i < clip.Cols; i++)
                {
                    CellData cell = sheet.Get(area.C1 + i, area.R1 + j);
                    clip.Cells[i, j] = cell == null ? null : cell.Clone();
                    clip.Values[i, j] = GetCellString(area.C1 + i, area.R1 + j, _curSheet);
                    text.Append(i > 0 ? "\t" : "").Append(DisplayText(sheet, area.C1 + i, area.R1 + j));
                }
                text.Append("\r\n");
            }
            for (int i = 0; i < clip.Cols; i++)
            {
                clip.ColWidths[i] = sheet.ColWidths[area.C1 + i];
            }
            foreach (Area merge in sheet.Merges)
            {
                if (area.Contains(merge.C1, merge.R1) && area.Contains(merge.C2, merge.R2))
                {
                    clip.Merges.Add(new Area(merge.C1 - area.C1, merge.R1 - area.R1, merge.C2 - area.C1, merge.R2 - area.R1));
                }
            }
            _clip = clip;
            _clipText = text.ToString();
            try
            {
                Clipboard.SetText(_clipText);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Text another program put on the system clipboard; null when there is none or it is our own.</summary>
        private static string ForeignClipboardText()
        {
            try
            {
                if (!Clipboard.ContainsText())
                {
                    return null;
                }
                string text = Clipboard.GetText();
                if (string.IsNullOrEmpty(text) || text == _clipText)
                {
                    return null;
                }
                return text;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void PasteClipboard(int col, int row, int type, bool sameSize, bool skipBlank)
        {
            string foreign = _clip == null || type == 0 ? ForeignClipboardText() : null;
            if (foreign != null)
            {
                PasteText(col, row, foreign);
                return;
            }
            ClipData clip = _clip;
            if (clip == null)
            {
                return;
            }
            Sheet target = SheetAt(_curSheet);
            col = Math.Max(1, col);
            row = Math.Max(1, row);
            Area area = new Area(col, row, Math.Min(col + clip.Cols - 1, target.Cols - 1), Math.Min(row + clip.Rows - 1, target.Rows - 1));
            Sheet sheet = Edit(_curSheet);
            for (int j = 0; j <= area.R2 - area.R1; j++)
            {
                for (int i = 0; i <= area.C2 - area.C1; i++)
                {
                    CellData source = clip.Cells[i, j];
                    bool blank = source == null || (!source.HasValue && !source.HasPicture);
                    if (skipBlank && blank && type != 3)
                    {
                        continue;
                    }
                    int destCol = area.C1 + i;
                    int destRow = area.R1 + j;
                    int dCol = destCol - (clip.SourceCol + i);
                    int dRow = destRow - (clip.SourceRow + j);
                    switch (type)
                    {
                        case 1:
                            CellData formulaTarget = sheet.Make(destCol, destRow);
                            formulaTarget.ClearValue();
                            if (source != null)
                            {
                                formulaTarget.Text = source.Text;
                                formulaTarget.Number = source.Number;
                                formulaTarget.Formula = source.Formula == null ? null : Formula.Offset(source.Formula, dCol, dRow);
                            }
                            break;
                        case 2:
                            CellData valueTarget = sheet.Make(destCol, destRow);
                            valueTarget.ClearValue();
                            string value = clip.Values[i, j];
                            double number;
                            if (source != null && (source.Number.HasValue || source.Formula != null) && Formula.TryNumber(value, out number))
                            {
                                valueTarget.Number = number;
                            }
                            else
                            {
                                valueTarget.Text = string.IsNullOrEmpty(value) ? null : value;
                            }
                            break;
                        case 3:
                            sheet.Make(destCol, destRow).CopyFormatFrom(source);
                            break;
                        default:
                            CellData copy = source == null ? null : source.Clone();
                            if (copy != null && copy.Formula != null)
                            {
                                copy.Formula = Formula.Offset(copy.Formula, dCol, dRow);
                            }
                            sheet.Put(destCol, destRow, copy);
                            break;
                    }
                }
            }
            if (type == 0 || type == 3)
            {
                sheet.Merges.RemoveAll(m => m.Intersects(area));
                foreach (Area merge in clip.Merges)
                {
                    Area moved = new Area(merge.C1 + area.C1, merge.R1 + area.R1, merge.C2 + area.C1, merge.R2 + area.R1);
                    if (area.Contains(moved.C2, moved.R2))
                    {
                        sheet.Merges.Add(moved);
                    }
                }
            }
            if (sameSize)
            {
                for (int i = 0; i <= area.C2 - area.C1; i++)
                {
                    sheet.ColWidths[area.C1 + i] = clip.ColWidths[i];
                }
                for (int j = 0; j <= area.R2 - area.R1; j++)
                {
                    sheet.RowHeights[area.R1 + j] = clip.RowHeights[j];
                }
                UpdateScrollBars();
            }
            _selection = sheet.ExpandToMerges(area);
            _curCol = _selection.C1;
            _curRow = _selection.R1;
        }

        /// <summary>Pastes tab- and line-separated text as cell texts.</summary>
        private void PasteText(int col, int row, string text)
        {
            string[] lines = text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            Sheet sheet = Edit(_curSheet);
            int lastCol = col;
            for (int j = 0; j < lines.Length && row + j < sheet.Rows; j++)
            {
                string[] values = lines[j].Split('\t');
                for (int i = 0; i < values.Length && col + i < sheet.Cols; i++)
                {
                    CellData cell = sheet.Make(col + i, row + j);
                    cell.ClearValue();
                    cell.Text = values[i].Length == 0 ? null : values[i];
                    lastCol = Math.Max(lastCol, col + i);
                }
            }
            _selection = sheet.ExpandToMerges(new Area(col, row, lastCol, Math.Min(row + lines.Length - 1, sheet.Rows - 1)));
        }

        #endregion
    }
}
