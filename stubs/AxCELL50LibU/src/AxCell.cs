// Stand-in for the Cell ActiveX spreadsheet control (a Windows-only component), written for this program.
// The control's state: the workbook, the current sheet, cell and selection, the modified flag and undo.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace AxCELL50LibU
{
    /// <summary>
    /// A spreadsheet control on an in-memory workbook. Sheets are numbered from 0; in a sheet, row 0 and
    /// column 0 are the label row and column and cells start at column 1, row 1.
    /// </summary>
    public partial class AxCell
    {
        private const int UndoLimit = 100;

        private Workbook _book = Workbook.CreateBlank();
        private int _curSheet;
        private int _curCol = 1;
        private int _curRow = 1;
        private Area _selection = new Area(1, 1, 1, 1);
        private bool _modified;
        private bool _eventProcessed;

        private bool _undoEnabled;
        private readonly List<UndoState> _undo = new List<UndoState>();
        private readonly List<UndoState> _redo = new List<UndoState>();
        /// <summary>True while changes go into the last undo step.</summary>
        private bool _groupOpen;
        /// <summary>Set while a message posted to close the open undo step is pending.</summary>
        private bool _closePosted;
        /// <summary>Above 0 while the control carries out a user action as one undo step.</summary>
        private int _userAction;
        /// <summary>Sheets made during the open step, not shared with any undo state, so changed in place.</summary>
        private readonly HashSet<Sheet> _owned = new HashSet<Sheet>();
        private readonly Dictionary<int, SheetView> _views = new Dictionary<int, SheetView>();

        /// <summary>The workbook as undo keeps it. Sheets are shared between states and never changed once shared.</summary>
        private sealed class UndoState
        {
            public List<Sheet> Sheets;
            public List<Picture> Pictures;
            public List<VarDef> Vars;
            public int CurSheet;
        }

        public AxCell()
        {
            InitializeView();
        }

        private Sheet CurrentSheet
        {
            get { return _book.Sheets[_curSheet]; }
        }

        /// <summary>The sheet for reading; null when the index is out of range.</summary>
        private Sheet SheetAt(int sheet)
        {
            return sheet >= 0 && sheet < _book.Sheets.Count ? _book.Sheets[sheet] : null;
        }

        #region changes and undo

        /// <summary>
        /// Starts a public call that may change the workbook. Changes made by one call form one undo step,
        /// except that all changes made while one window message is handled (a toolbar click that formats
        /// twenty cells) form one step when the control runs in a message loop.
        /// </summary>
        private void Step()
        {
            if (!_closePosted && _userAction == 0)
            {
                _groupOpen = false;
            }
        }

        private void BeginUserAction()
        {
            if (_userAction == 0)
            {
                _groupOpen = false;
            }
            _userAction++;
        }

        private void EndUserAction()
        {
            _userAction--;
        }

        /// <summary>Records an undo step if none is open and marks the workbook modified.</summary>
        private void Touch()
        {
            _modified = true;
            if (!_undoEnabled || _groupOpen)
            {
                return;
            }
            _undo.Add(Snapshot());
            if (_undo.Count > UndoLimit)
            {
                _undo.RemoveAt(0);
            }
            _redo.Clear();
            _owned.Clear();
            _groupOpen = true;
            if (IsHandleCreated && Application.MessageLoop && !_closePosted)
            {
                _closePosted = true;
                BeginInvoke(new MethodInvoker(() =>
                {
                    _closePosted = false;
                    if (_userAction == 0)
                    {
                        _groupOpen = false;
                    }
                }));
            }
        }

        /// <summary>The sheet, made safe to change; the change is recorded for undo and marks the workbook modified.</summary>
        private Sheet Edit(int sheet)
        {
            if (SheetAt(sheet) == null)
            {
                return null;
            }
            Touch();
            Invalidate();
            return Own(sheet);
        }

        /// <summary>The sheet, safe to change, without an undo step or the modified mark (label texts, view settings).</summary>
        private Sheet EditQuiet(int sheet)
        {
            if (SheetAt(sheet) == null)
            {
                return null;
            }
            Invalidate();
            return Own(sheet);
        }

        private Sheet Own(int sheet)
        {
            Sheet current = _book.Sheets[sheet];
            if (_undoEnabled && !_owned.Contains(current))
            {
                current = current.Clone();
                _book.Sheets[sheet] = current;
                _owned.Add(current);
            }
            return current;
        }

        /// <summary>Before changing the sheet list, pictures or variables.</summary>
        private void EditBook()
        {
            Touch();
            Invalidate();
        }

        private UndoState Snapshot()
        {
            return new UndoState
            {
                Sheets = new List<Sheet>(_book.Sheets),
                Pictures = new List<Picture>(_book.Pictures),
                Vars = new List<VarDef>(_book.Vars),
                CurSheet = _curSheet,
            };
        }

        private void Restore(UndoState state)
        {
            _book.Sheets = state.Sheets;
            _book.Pictures = state.Pictures;
            _book.Vars = state.Vars;
            _owned.Clear();
            int sheet = Math.Max(0, Math.Min(state.CurSheet, _book.Sheets.Count - 1));
            if (sheet == _curSheet)
            {
                _views.Clear();
                ClampPosition();
            }
            else
            {
                SetCurrentSheetIndex(sheet, false);
            }
            _modified = true;
            UpdateScrollBars();
            Invalidate();
        }

        private void ClearUndo()
        {
            _undo.Clear();
            _redo.Clear();
            _owned.Clear();
            _groupOpen = false;
        }

        private void DoUndo()
        {
            CommitEdit();
            _groupOpen = false;
            if (_undo.Count == 0)
            {
                return;
            }
            UndoState state = _undo[_undo.Count - 1];
            _undo.RemoveAt(_undo.Count - 1);
            _redo.Add(Snapshot());
            Restore(state);
        }

        private void DoRedo()
        {
            CommitEdit();
            _groupOpen = false;
            if (_redo.Count == 0)
            {
                return;
            }
            UndoState state = _redo[_redo.Count - 1];
            _redo.RemoveAt(_redo.Count - 1);
            _undo.Add(Snapshot());
            Restore(state);
        }

        #endregion

        #region current sheet, cell and selection

        /// <summary>Where the user was on a sheet, restored when the sheet is shown again.</summary>
        private sealed class SheetView
        {
            public int Col = 1;
            public int Row = 1;
            public Area Selection = new Area(1, 1, 1, 1);
            public int FirstCol = 1;
            public int FirstRow = 1;
        }

        /// <summary>
        /// Shows another sheet. With remember, the current cell, selection and scroll of the sheet left are kept
        /// and those of the sheet shown come back; without (the sheet list changed), they are forgotten.
        /// </summary>
        private void SetCurrentSheetIndex(int sheet, bool remember = true)
        {
            if (remember)
            {
                _views[_curSheet] = new SheetView { Col = _curCol, Row = _curRow, Selection = _selection, FirstCol = _firstCol, FirstRow = _firstRow };
            }
            else
            {
                _views.Clear();
            }
            _curSheet = sheet;
            SheetView view;
            if (!_views.TryGetValue(sheet, out view))
            {
                view = new SheetView();
            }
            _curCol = view.Col;
            _curRow = view.Row;
            _selection = view.Selection;
            _firstCol = view.FirstCol;
            _firstRow = view.FirstRow;
            _selectedFloat = null;
            ClampPosition();
            Invalidate();
        }

        /// <summary>Keeps the current cell and selection inside the current sheet after its size changed.</summary>
        private void ClampPosition()
        {
            Sheet current = CurrentSheet;
            _curCol = Math.Max(0, Math.Min(_curCol, current.Cols - 1));
            _curRow = Math.Max(0, Math.Min(_curRow, current.Rows - 1));
            int c1 = Math.Min(_selection.C1, current.Cols - 1);
            int r1 = Math.Min(_selection.R1, current.Rows - 1);
            int c2 = Math.Min(_selection.C2, current.Cols - 1);
            int r2 = Math.Min(_selection.R2, current.Rows - 1);
            _selection = current.ExpandToMerges(new Area(c1, r1, c2, r2));
            if (!_selection.Contains(_curCol, _curRow))
            {
                _curCol = _selection.C1;
                _curRow = _selection.R1;
            }
            _firstCol = Math.Max(1, Math.Min(_firstCol, current.Cols - 1));
            _firstRow = Math.Max(1, Math.Min(_firstRow, current.Rows - 1));
            UpdateScrollBars();
        }

        /// <summary>Makes a cell current and the selection that cell (or its merge).</summary>
        private void SetCurrentCell(int col, int row)
        {
            Sheet current = CurrentSheet;
            col = Math.Max(0, Math.Min(col, current.Cols - 1));
            row = Math.Max(0, Math.Min(row, current.Rows - 1));
            Area area = current.CellArea(col, row);
            _curCol = area.C1;
            _curRow = area.R1;
            _selection = area;
            EnsureVisible(_curCol, _curRow);
            Invalidate();
        }

        #endregion

        #region values

        /// <summary>The value of a cell for formulas: null, a double, a string or a FormulaError.</summary>
        private object CellValue(Sheet sheet, int col, int row, HashSet<long> visiting)
        {
            CellData cell = sheet.Get(col, row);
            if (cell == null)
            {
                return null;
            }
            if (cell.Formula != null)
            {
                long key = ((long)row << 20) | (uint)col;
                if (visiting.Contains(key))
                {
                    return new FormulaError("#REF!");
                }
                visiting.Add(key);
                object result = Formula.Evaluate(cell.Formula, (c, r) => CellValue(sheet, c, r, visiting));
                visiting.Remove(key);
                return result;
            }
            if (cell.Number.HasValue)
            {
                return cell.Number.Value;
            }
            return cell.Text;
        }

        private object CellValue(Sheet sheet, int col, int row)
        {
            return CellValue(sheet, col, row, new HashSet<long>());
        }

        /// <summary>The text a cell shows: its string, its number, or its formula's result, with its number style.</summary>
        private string DisplayText(Sheet sheet, int col, int row)
        {
            CellData cell = sheet.Get(col, row);
            if (cell == null)
            {
                return "";
            }
            object value = cell.Formula != null || cell.Number.HasValue ? CellValue(sheet, col, row) : cell.Text;
            if (value is double)
            {
                return FormatNumber(cell, (double)value);
            }
            return value == null ? "" : value.ToString();
        }

        private static string FormatNumber(CellData cell, double number)
        {
            if (cell.DateStyle != 0 && number > 0 && number < 2958466)
            {
                DateTime date = DateTime.FromOADate(number);
                return date.TimeOfDay.Ticks == 0 ? date.ToString("yyyy-MM-dd") : date.ToString("yyyy-MM-dd HH:mm");
            }
            if (cell.Digits >= 0 && cell.Digits <= 15)
            {
                return number.ToString("F" + cell.Digits, CultureInfo.InvariantCulture);
            }
            return Formula.Format(number);
        }

        private double NumberOf(Sheet sheet, int col, int row)
        {
            object value = CellValue(sheet, col, row);
            if (value is double)
            {
                return (double)value;
            }
            double number;
            return value != null && Formula.TryNumber(value.ToString(), out number) ? number : 0;
        }

        #endregion

        #region fonts and colours

        private string FontName(int index)
        {
            if (index < 0 || index >= _book.Fonts.Count)
            {
                index = _book.DefaultFont;
            }
            return index >= 0 && index < _book.Fonts.Count ? _book.Fonts[index] : "宋体";
        }

        private float FontSizeOf(CellData cell)
        {
            return cell != null && cell.FontSize > 0 ? cell.FontSize : _book.DefaultFontSize;
        }

        private int FontIndexOf(CellData cell)
        {
            return cell != null && cell.Font >= 0 && cell.Font < _book.Fonts.Count ? cell.Font : _book.DefaultFont;
        }

        /// <summary>COLORREF (0x00BBGGRR) of a colour index; white for -1 or an unknown index.</summary>
        private int ColorRef(int index)
        {
            return index >= 0 && index < _book.Colors.Count ? _book.Colors[index] : 0xFFFFFF;
        }

        private static Color ToColor(int colorRef)
        {
            return Color.FromArgb(colorRef & 0xFF, (colorRef >> 8) & 0xFF, (colorRef >> 16) & 0xFF);
        }

        private static int ToColorRef(Color color)
        {
            return color.R | (color.G << 8) | (color.B << 16);
        }

        private int ColorIndex(int colorRef, bool add)
        {
            colorRef &= 0xFFFFFF;
            int index = _book.Colors.IndexOf(colorRef);
            if (index < 0 && add)
            {
                _book.Colors.Add(colorRef);
                index = _book.Colors.Count - 1;
            }
            return index;
        }

        private int FontIndex(string name, bool add)
        {
            int index = _book.Fonts.FindIndex(f => string.Equals(f, name, StringComparison.OrdinalIgnoreCase));
            if (index < 0 && add && !string.IsNullOrEmpty(name))
            {
                _book.Fonts.Add(name);
                index = _book.Fonts.Count - 1;
            }
            return index;
        }

        #endregion
    }
}
