// Stand-in for the Cell ActiveX spreadsheet control (a Windows-only component), written for this program.
// The control's methods, named and typed as the program calls them. Sheets are numbered from 0; columns
// and rows from 1, 0 being the label column and row.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxCELL50LibU
{
    public partial class AxCell : UserControl, ISupportInitialize
    {
        private static readonly CellData Blank = new CellData();

        public event _DCell2000Events_AllowMoveEventHandler AllowMove;
        public event _DCell2000Events_SelChangedEventHandler SelChanged;
        public event _DCell2000Events_SheetChangedEventHandler SheetChanged;
        public event _DCell2000Events_ChangeCellEventHandler ChangeCell;
        public event _DCell2000Events_MenuStartEventHandler MenuStart;
        public event _DCell2000Events_MenuCommandEventHandler MenuCommand;
        public event _DCell2000Events_CheckCellChangedEventHandler CheckCellChanged;
        public event _DCell2000Events_EditFinishEventHandler EditFinish;
        public event _DCell2000Events_MouseLClickEventHandler MouseLClick;
        public event _DCell2000Events_MouseDClickEventHandler MouseDClick;
        public event _DCell2000Events_KeyDownEventHandler KeyDownEvent;
        public event _DCell2000Events_AllowDelCellEventHandler AllowDelCell;
        public event _DCell2000Events_AllowEditCellEventHandler AllowEditCell;
        public event _DCell2000Events_OnCutEventHandler OnCut;
        public event _DCell2000Events_OnCopyEventHandler OnCopy;
        public event _DCell2000Events_OnPasteEventHandler OnPaste;
        public event _DCell2000Events_OnDelFloatImageEventHandler OnDelFloatImage;

        /// <summary>Kept for the designer, which assigns it (possibly null); not used otherwise.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState { get; set; }

        /// <summary>True: the user cannot change anything with mouse or keyboard. Calls still change the workbook.</summary>
        [DefaultValue(false)]
        public bool WorkbookReadonly { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        #region helpers

        private static bool IsLabelCell(int col, int row)
        {
            return col == 0 || row == 0;
        }

        /// <summary>The stored cell, or a blank one for reading; never change the result.</summary>
        private CellData Read(int col, int row, int sheet)
        {
            Sheet target = SheetAt(sheet);
            return (target == null ? null : target.Get(col, row)) ?? Blank;
        }

        /// <summary>
        /// Changes one cell unless it already looks so: the change is one undo step and marks the
        /// workbook modified, except in the label row and column.
        /// </summary>
        private void Change(int col, int row, int sheet, Func<CellData, bool> unchanged, Action<CellData> apply)
        {
            Step();
            Sheet target = SheetAt(sheet);
            if (target == null || !target.InRange(col, row))
            {
                return;
            }
            if (unchanged(target.Get(col, row) ?? Blank))
            {
                return;
            }
            Sheet editable = IsLabelCell(col, row) ? EditQuiet(sheet) : Edit(sheet);
            apply(editable.Make(col, row));
        }

        private void ReplaceSheet(int index, Sheet sheet)
        {
            _book.Sheets[index] = sheet;
            if (_undoEnabled)
            {
                _owned.Add(sheet);
            }
        }

        #endregion

        #region values

        public void SetCellString(int Col, int Row, int Sheet, string StrValue)
        {
            string text = string.IsNullOrEmpty(StrValue) ? null : StrValue;
            Change(Col, Row, Sheet,
                c => c.Formula == null && !c.Number.HasValue && c.Text == text,
                c =>
                {
                    c.ClearValue();
                    c.Text = text;
                });
        }

        public void S(int Col, int Row, int Sheet, string StrValue)
        {
            SetCellString(Col, Row, Sheet, StrValue);
        }

        public string GetCellString(int Col, int Row, int Sheet)
        {
            Sheet target = SheetAt(Sheet);
            if (target == null)
            {
                return "";
            }
            object value = CellValue(target, Col, Row);
            return value is double ? Formula.Format((double)value) : (value == null ? "" : value.ToString());
        }

        /// <summary>The text as shown, with the cell's number or date style.</summary>
        public string GetCellString2(int Col, int Row, int Sheet)
        {
            Sheet target = SheetAt(Sheet);
            return target == null ? "" : DisplayText(target, Col, Row);
        }

        public double GetCellDouble(int Col, int Row, int Sheet)
        {
            Sheet target = SheetAt(Sheet);
            return target == null ? 0 : NumberOf(target, Col, Row);
        }

        public void SetCellDouble(int Col, int Row, int Sheet, double dblValue)
        {
            Change(Col, Row, Sheet,
                c => c.Formula == null && c.Number == dblValue,
                c =>
                {
                    c.ClearValue();
                    c.Number = dblValue;
                });
        }

        /// <summary>Sets a formula such as "sum(A1:B3)" (a leading '=' is allowed). 1 on success, 0 when it does not parse.</summary>
        public int SetFormula(int Col, int Row, int Sheet, string Text)
        {
            string formula = Formula.Normalize(Text);
            Sheet target = SheetAt(Sheet);
            if (target == null || !target.InRange(Col, Row))
            {
                return 0;
            }
            if (formula.Length == 0)
            {
                Change(Col, Row, Sheet, c => c.Formula == null, c => c.Formula = null);
                return 1;
            }
            if (!Formula.IsValid(formula))
            {
                return 0;
            }
            Change(Col, Row, Sheet,
                c => c.Formula == formula,
                c =>
                {
                    c.ClearValue();
                    c.Formula = formula;
                });
            return 1;
        }

        /// <summary>The formula text as set (without '='); "" for a cell without formula.</summary>
        private string GetFormula(int Col, int Row, int Sheet)
        {
            return Read(Col, Row, Sheet).Formula ?? "";
        }

        /// <summary>Formulas are computed whenever they are read, so this only repaints.</summary>
        public void CalculateAll()
        {
            Invalidate();
        }

        #endregion

        #region cell types

        /// <summary>0 normal, 4 check box.</summary>
        public int GetCellType(int Col, int Row, int Sheet)
        {
            return Read(Col, Row, Sheet).CellType;
        }

        #endregion

        #region formats

        /// <summary>Flags: 1 left, 2 right, 4 centre, 8 top, 16 bottom, 32 middle; 0 is the default (left, middle).</summary>
        public int GetCellAlign(int Col, int Row, int Sheet)
        {
            return Read(Col, Row, Sheet).Align;
        }

        public void SetCellAlign(int Col, int Row, int Sheet, int para)
        {
            Change(Col, Row, Sheet, c => c.Align == para, c => c.Align = para);
        }

        /// <summary>Flags: 2 bold, 4 italic, 8 underline, 16 strikethrough.</summary>
        public int GetCellFontStyle(int Col, int Row, int Sheet)
        {
            return Read(Col, Row, Sheet).FontStyle;
        }

        public void SetCellFontStyle(int Col, int Row, int Sheet, int para)
        {
            Change(Col, Row, Sheet, c => c.FontStyle == para, c => c.FontStyle = para);
        }

        /// <summary>1 default, 2 wrap, 3 ellipsis, 4 "###" when the text does not fit.</summary>
        public int GetCellTextStyle(int Col, int Row, int Sheet)
        {
            int style = Read(Col, Row, Sheet).TextStyle;
            return style == 0 ? 1 : style;
        }

        public void SetCellTextStyle(int Col, int Row, int Sheet, int para)
        {
            Change(Col, Row, Sheet, c => (c.TextStyle == 0 ? 1 : c.TextStyle) == para, c => c.TextStyle = para);
        }

        /// <summary>0 default, 1 no control, 2 number, 3 integer, 4 phone, 5 read-only (the user cannot edit the cell).</summary>
        public int GetCellInput(int Col, int Row, int Sheet)
        {
            return Read(Col, Row, Sheet).Input;
        }

        public void SetCellInput(int Col, int Row, int Sheet, int para)
        {
            Change(Col, Row, Sheet, c => c.Input == para, c => c.Input = para);
        }

        /// <summary>The cell's index in the font table.</summary>
        public int GetCellFont(int Col, int Row, int Sheet)
        {
            return FontIndexOf(Read(Col, Row, Sheet));
        }

        public void SetCellFont(int Col, int Row, int Sheet, int para)
        {
            Change(Col, Row, Sheet, c => FontIndexOf(c) == para && c.Font >= 0, c => c.Font = para);
        }

        public string GetFontName(int fontindex)
        {
            return fontindex >= 0 && fontindex < _book.Fonts.Count ? _book.Fonts[fontindex] : "";
        }

        /// <summary>The index of a font name in the font table; with Add non-zero a missing name is added. -1 when absent.</summary>
        public int FindFontIndex(string Name, int Add)
        {
            return FontIndex(Name, Add != 0);
        }

        /// <summary>The size in points.</summary>
        public float GetCellFontSize(int Col, int Row, int Sheet)
        {
            return FontSizeOf(Read(Col, Row, Sheet));
        }

        public void SetCellFontSize(int Col, int Row, int Sheet, float para)
        {
            Change(Col, Row, Sheet, c => c.FontSize == para, c => c.FontSize = para);
        }

        /// <summary>Text colour as an index into the colour table (0 is black).</summary>
        public void SetCellTextColor(int Col, int Row, int Sheet, int para)
        {
            Change(Col, Row, Sheet, c => c.TextColor == para, c => c.TextColor = para);
        }

        /// <summary>Back colour as an index into the colour table; -1 for none.</summary>
        public void SetCellBackColor(int Col, int Row, int Sheet, int para)
        {
            Change(Col, Row, Sheet, c => c.BackColor == para, c => c.BackColor = para);
        }

        /// <summary>The index of a COLORREF in the colour table; with Add non-zero a missing colour is added. -1 when absent.</summary>
        public int FindColorIndex(int color, int Add)
        {
            return ColorIndex(color, Add != 0);
        }

        /// <summary>Non-zero shows a numeric value (an OLE date) as a date.</summary>
        public int GetCellDateStyle(int Col, int Row, int Sheet)
        {
            return Read(Col, Row, Sheet).DateStyle;
        }

        public bool IsCellFontAutoZoom(int Col, int Row, int Sheet)
        {
            return Read(Col, Row, Sheet).AutoZoom != 0;
        }

        /// <summary>Non-zero shrinks the font so that the text fits the cell.</summary>
        public int SetCellFontAutoZoom(int Col, int Row, int Sheet, int autozoom)
        {
            Change(Col, Row, Sheet, c => c.AutoZoom == autozoom, c => c.AutoZoom = autozoom);
            return 1;
        }

        /// <summary>With it on, "&amp;Sub…&amp;End" and "&amp;Sup…&amp;End" in the text show as subscript and superscript.</summary>
        public void SetCellEnableSubSup(int Col, int Row, int Sheet, bool bSet)
        {
            Change(Col, Row, Sheet, c => c.SubSup == bSet, c => c.SubSup = bSet);
        }

        #endregion

        #region borders

        /// <summary>
        /// Draws lines over an area of the current sheet. type: 0 every cell edge, 1 the outer frame,
        /// 2 left, 3 right, 4 top, 5 bottom edge of every cell, 6 slash, 7 backslash in every cell,
        /// 8 the inner edges only. Size is the line style (2 thin … 12, see the painting code); 0 or 1 erases.
        /// colorindex -1 is black.
        /// </summary>
        public void DrawGridLine(int startcol, int startrow, int endCol, int endRow, int type, int Size, int colorindex)
        {
            Step();
            Sheet target = Edit(_curSheet);
            Area area = new Area(startcol, startrow, endCol, endRow);
            int style = Size <= 1 ? 0 : Size;
            for (int row = area.R1; row <= area.R2; row++)
            {
                for (int col = area.C1; col <= area.C2; col++)
                {
                    if (!target.InRange(col, row))
                    {
                        continue;
                    }
                    switch (type)
                    {
                        case 0:
                            SetEdge(target, col, row, Side.Left, style, colorindex);
                            SetEdge(target, col, row, Side.Right, style, colorindex);
                            SetEdge(target, col, row, Side.Top, style, colorindex);
                            SetEdge(target, col, row, Side.Bottom, style, colorindex);
                            break;
                        case 1:
                            if (col == area.C1)
                            {
                                SetEdge(target, col, row, Side.Left, style, colorindex);
                            }
                            if (col == area.C2)
                            {
                                SetEdge(target, col, row, Side.Right, style, colorindex);
                            }
                            if (row == area.R1)
                            {
                                SetEdge(target, col, row, Side.Top, style, colorindex);
                            }
                            if (row == area.R2)
                            {
                                SetEdge(target, col, row, Side.Bottom, style, colorindex);
                            }
                            break;
                        case Side.Left:
                        case Side.Right:
                        case Side.Top:
                        case Side.Bottom:
                            SetEdge(target, col, row, type, style, colorindex);
                            break;
                        case Side.Slash:
                        case Side.Backslash:
                            Area? merge = target.MergeAt(col, row);
                            if (merge == null || (merge.Value.C1 == col && merge.Value.R1 == row))
                            {
                                SetEdge(target, col, row, type, style, colorindex);
                            }
                            break;
                        case 8:
                            if (col > area.C1)
                            {
                                SetEdge(target, col, row, Side.Left, style, colorindex);
                            }
                            if (row > area.R1)
                            {
                                SetEdge(target, col, row, Side.Top, style, colorindex);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>Erases lines of a type (as DrawGridLine) over an area of the current sheet.</summary>
        public void ClearGridLine(int startcol, int startrow, int endCol, int endRow, int type)
        {
            DrawGridLine(startcol, startrow, endCol, endRow, type, 0, -1);
        }

        /// <summary>
        /// Sets one side of a cell. An edge belongs to one cell: setting the left side of a cell clears the
        /// right side of its left neighbour, so that the edge has one style.
        /// </summary>
        private static void SetEdge(Sheet sheet, int col, int row, int side, int style, int color)
        {
            CellData cell = style == 0 ? sheet.Get(col, row) : sheet.Make(col, row);
            if (cell != null)
            {
                cell.Border[side] = style;
                cell.BorderColor[side] = color;
            }
            int neighbourCol = col;
            int neighbourRow = row;
            int opposite;
            switch (side)
            {
                case Side.Left: neighbourCol--; opposite = Side.Right; break;
                case Side.Right: neighbourCol++; opposite = Side.Left; break;
                case Side.Top: neighbourRow--; opposite = Side.Bottom; break;
                case Side.Bottom: neighbourRow++; opposite = Side.Top; break;
                default: return;
            }
            CellData neighbour = sheet.Get(neighbourCol, neighbourRow);
            if (neighbour != null)
            {
                neighbour.Border[opposite] = 0;
                neighbour.BorderColor[opposite] = -1;
            }
        }

        /// <summary>The line style of a side as drawn (also when the neighbour holds the edge); 0 none.</summary>
        public int GetCellBorder(int Col, int Row, int Sheet, int Pos)
        {
            Sheet target = SheetAt(Sheet);
            if (target == null || Pos < Side.Left || Pos > Side.Backslash)
            {
                return 0;
            }
            int own = Read(Col, Row, Sheet).Border[Pos];
            if (own != 0)
            {
                return own;
            }
            switch (Pos)
            {
                case Side.Left: return Read(Col - 1, Row, Sheet).Border[Side.Right];
                case Side.Right: return Read(Col + 1, Row, Sheet).Border[Side.Left];
                case Side.Top: return Read(Col, Row - 1, Sheet).Border[Side.Bottom];
                case Side.Bottom: return Read(Col, Row + 1, Sheet).Border[Side.Top];
            }
            return 0;
        }

        public int GetGridLineState(int Sheet)
        {
            Sheet target = SheetAt(Sheet);
            return target != null && target.ShowGrid ? 1 : 0;
        }

        /// <summary>Shows (1) or hides (0) the light grid of a sheet; a change of the document, undoable.</summary>
        public void ShowGridLine(int show, int Sheet)
        {
            Step();
            Sheet target = SheetAt(Sheet);
            if (target == null || target.ShowGrid == (show != 0))
            {
                return;
            }
            Edit(Sheet).ShowGrid = show != 0;
        }

        #endregion

        #region clearing

        /// <summary>Option bits: 1 texts and numbers, 2 formulas, 4 pictures, 8 formats (and lines), 32 everything (also check boxes and merges).</summary>
        public void ClearArea(int startcol, int startrow, int endCol, int endRow, int Sheet, int Option)
        {
            Step();
            Sheet target = SheetAt(Sheet);
            if (target == null)
            {
                return;
            }
            target = Edit(Sheet);
            ClearCells(target, new Area(Math.Max(1, startcol), Math.Max(1, startrow), endCol, endRow), Option);
        }

        private static void ClearCells(Sheet target, Area area, int option)
        {
            bool all = (option & 32) != 0;
            for (int row = area.R1; row <= area.R2; row++)
            {
                for (int col = area.C1; col <= area.C2; col++)
                {
                    CellData cell = target.Get(col, row);
                    if (cell == null)
                    {
                        continue;
                    }
                    if (all)
                    {
                        target.Put(col, row, null);
                        continue;
                    }
                    if ((option & 1) != 0 && cell.Formula == null)
                    {
                        cell.Text = null;
                        cell.Number = cell.CellType == 4 ? 0 : (double?)null;
                    }
                    if ((option & 2) != 0 && cell.Formula != null)
                    {
                        cell.Formula = null;
                    }
                    if ((option & 4) != 0)
                    {
                        cell.ClearPicture();
                    }
                    if ((option & 8) != 0)
                    {
                        cell.ClearFormat();
                    }
                }
            }
            if (all)
            {
                target.Merges.RemoveAll(m => area.Contains(m.C1, m.R1) && area.Contains(m.C2, m.R2));
            }
        }

        #endregion

        #region merges

        /// <summary>Merges an area of the current sheet into one cell; merges it overlaps are replaced.</summary>
        public void MergeCells(int Col1, int Row1, int Col2, int Row2)
        {
            Step();
            Area area = new Area(Col1, Row1, Col2, Row2);
            if (area.IsSingle || !CurrentSheet.InRange(area.C1, area.R1) || !CurrentSheet.InRange(area.C2, area.R2))
            {
                return;
            }
            Sheet target = Edit(_curSheet);
            area = target.ExpandToMerges(area);
            target.Merges.RemoveAll(m => m.Intersects(area));
            target.Merges.Add(area);
            if (_selection.Intersects(area))
            {
                _selection = target.ExpandToMerges(_selection);
                SetCurrentCellKeepSelection();
            }
        }

        /// <summary>Splits every merge that overlaps an area of the current sheet.</summary>
        public void UnmergeCells(int Col1, int Row1, int Col2, int Row2)
        {
            Step();
            Area area = new Area(Col1, Row1, Col2, Row2);
            if (!CurrentSheet.Merges.Exists(m => m.Intersects(area)))
            {
                return;
            }
            Edit(_curSheet).Merges.RemoveAll(m => m.Intersects(area));
        }

        /// <summary>1 and the merge's corners when the cell of the current sheet is merged; 0 and the cell itself otherwise.</summary>
        public int GetMergeRange(int Col, int Row, ref int startcol, ref int startrow, ref int endCol, ref int endRow)
        {
            Area? merge = CurrentSheet.MergeAt(Col, Row);
            Area area = merge ?? new Area(Col, Row, Col, Row);
            startcol = area.C1;
            startrow = area.R1;
            endCol = area.C2;
            endRow = area.R2;
            return merge.HasValue ? 1 : 0;
        }

        private void SetCurrentCellKeepSelection()
        {
            Area cellArea = CurrentSheet.CellArea(_curCol, _curRow);
            _curCol = cellArea.C1;
            _curRow = cellArea.R1;
        }

        #endregion

        #region sizes

        /// <summary>Counts the label column: a sheet with columns A..J has 11.</summary>
        public int GetCols(int SheetIndex)
        {
            Sheet target = SheetAt(SheetIndex);
            return target == null ? 0 : target.Cols;
        }

        public int GetRows(int SheetIndex)
        {
            Sheet target = SheetAt(SheetIndex);
            return target == null ? 0 : target.Rows;
        }

        /// <summary>Sets the column count, the label column included (at least 2).</summary>
        public void SetCols(int cols, int SheetIndex)
        {
            Sheet target = SheetAt(SheetIndex);
            if (target == null)
            {
                return;
            }
            cols = Math.Max(2, cols);
            if (cols > target.Cols)
            {
                InsertCol(target.Cols, cols - target.Cols, SheetIndex);
            }
            else if (cols < target.Cols)
            {
                DeleteCol(cols, target.Cols - cols, SheetIndex);
            }
        }

        public void SetRows(int rows, int SheetIndex)
        {
            Sheet target = SheetAt(SheetIndex);
            if (target == null)
            {
                return;
            }
            rows = Math.Max(2, rows);
            if (rows > target.Rows)
            {
                InsertRow(target.Rows, rows - target.Rows, SheetIndex);
            }
            else if (rows < target.Rows)
            {
                DeleteRow(rows, target.Rows - rows, SheetIndex);
            }
        }

        /// <summary>Inserts Count columns before startcol; startcol equal to GetCols appends.</summary>
        public void InsertCol(int startcol, int Count, int SheetIndex)
        {
            Step();
            Sheet target = SheetAt(SheetIndex);
            if (target == null || Count <= 0)
            {
                return;
            }
            startcol = Math.Max(1, Math.Min(startcol, target.Cols));
            Edit(SheetIndex).InsertCols(startcol, Count);
            EditBook();
            _book.ShiftVars(SheetIndex, true, startcol, Count);
            if (SheetIndex == _curSheet)
            {
                ClampPosition();
            }
        }

        public void InsertRow(int startrow, int Count, int SheetIndex)
        {
            Step();
            Sheet target = SheetAt(SheetIndex);
            if (target == null || Count <= 0)
            {
                return;
            }
            startrow = Math.Max(1, Math.Min(startrow, target.Rows));
            Edit(SheetIndex).InsertRows(startrow, Count);
            EditBook();
            _book.ShiftVars(SheetIndex, false, startrow, Count);
            if (SheetIndex == _curSheet)
            {
                ClampPosition();
            }
        }

        /// <summary>Deletes Count columns from startcol on; at least one column stays.</summary>
        public void DeleteCol(int startcol, int Count, int SheetIndex)
        {
            Step();
            Sheet target = SheetAt(SheetIndex);
            if (target == null)
            {
                return;
            }
            startcol = Math.Max(1, startcol);
            Count = Math.Min(Count, target.Cols - startcol);
            if (Count <= 0 || target.Cols - Count < 2)
            {
                return;
            }
            Edit(SheetIndex).DeleteCols(startcol, Count);
            EditBook();
            _book.ShiftVars(SheetIndex, true, startcol, -Count);
            if (SheetIndex == _curSheet)
            {
                ClampPosition();
            }
        }

        public void DeleteRow(int startrow, int Count, int SheetIndex)
        {
            Step();
            Sheet target = SheetAt(SheetIndex);
            if (target == null)
            {
                return;
            }
            startrow = Math.Max(1, startrow);
            Count = Math.Min(Count, target.Rows - startrow);
            if (Count <= 0 || target.Rows - Count < 2)
            {
                return;
            }
            Edit(SheetIndex).DeleteRows(startrow, Count);
            EditBook();
            _book.ShiftVars(SheetIndex, false, startrow, -Count);
            if (SheetIndex == _curSheet)
            {
                ClampPosition();
            }
        }

        /// <summary>type 0 screen pixels; type 1 the printed width, the same except that the label column does not print (0).</summary>
        public int GetColWidth(int type, int Col, int Sheet)
        {
            Sheet target = SheetAt(Sheet);
            if (target == null || Col < 0 || Col >= target.Cols || (type == 1 && Col == 0))
            {
                return 0;
            }
            return target.ColWidths[Col];
        }

        public void SetColWidth(int type, int w, int Col, int Sheet)
        {
            Step();
            Sheet target = SheetAt(Sheet);
            if (target == null || Col < 0 || Col >= target.Cols || w < 0 || target.ColWidths[Col] == w)
            {
                return;
            }
            Edit(Sheet).ColWidths[Col] = w;
            UpdateScrollBars();
        }

        public int GetRowHeight(int type, int Row, int Sheet)
        {
            Sheet target = SheetAt(Sheet);
            if (target == null || Row < 0 || Row >= target.Rows || (type == 1 && Row == 0))
            {
                return 0;
            }
            return target.RowHeights[Row];
        }

        public void SetRowHeight(int type, int h, int Row, int Sheet)
        {
            Step();
            Sheet target = SheetAt(Sheet);
            if (target == null || Row < 0 || Row >= target.Rows || h < 0 || target.RowHeights[Row] == h)
            {
                return;
            }
            Edit(Sheet).RowHeights[Row] = h;
            UpdateScrollBars();
        }

        #endregion

        #region sheets

        public int GetTotalSheets()
        {
            return _book.Sheets.Count;
        }

        public int GetCurSheet()
        {
            return _curSheet;
        }

        /// <summary>Shows another sheet. Raises no event (the user's click on a tab raises SheetChanged).</summary>
        public void SetCurSheet(int Sheet)
        {
            if (SheetAt(Sheet) == null || Sheet == _curSheet)
            {
                return;
            }
            CommitEdit();
            SetCurrentSheetIndex(Sheet);
        }

        public string GetSheetLabel(int Sheet)
        {
            Sheet target = SheetAt(Sheet);
            return target == null ? "" : target.Label;
        }

        public void SetSheetLabel(int Sheet, string label)
        {
            Step();
            Sheet target = SheetAt(Sheet);
            if (target == null || target.Label == label)
            {
                return;
            }
            Edit(Sheet).Label = label ?? "";
        }

        /// <summary>Inserts counts blank sheets at Start (Start equal to GetTotalSheets appends). The current sheet stays the same sheet.</summary>
        public void InsertSheet(int Start, int counts)
        {
            Step();
            if (counts <= 0)
            {
                return;
            }
            CommitEdit();
            Start = Math.Max(0, Math.Min(Start, _book.Sheets.Count));
            EditBook();
            for (int i = 0; i < counts; i++)
            {
                Sheet sheet = new Sheet(_book.NewSheetLabel(Start + i), 11, 21);
                _book.Sheets.Insert(Start + i, sheet);
                if (_undoEnabled)
                {
                    _owned.Add(sheet);
                }
            }
            _book.ShiftVarSheets(Start, counts);
            _views.Clear();
            if (_curSheet >= Start)
            {
                _curSheet += counts;
            }
            Invalidate();
        }

        /// <summary>Deletes Count sheets from Start on; at least one sheet stays. Variables of deleted sheets go too.</summary>
        public void DeleteSheet(int Start, int Count)
        {
            Step();
            if (Start < 0 || Start >= _book.Sheets.Count)
            {
                return;
            }
            Count = Math.Min(Count, _book.Sheets.Count - Start);
            if (Count <= 0 || _book.Sheets.Count - Count < 1)
            {
                return;
            }
            CommitEdit();
            EditBook();
            _book.Sheets.RemoveRange(Start, Count);
            _book.ShiftVarSheets(Start, -Count);
            int current = _curSheet;
            if (current >= Start + Count)
            {
                current -= Count;
            }
            else if (current >= Start)
            {
                current = Math.Min(Start, _book.Sheets.Count - 1);
            }
            SetCurrentSheetIndex(current, false);
        }

        /// <summary>Makes sheet dest a copy of sheet src (content, formats, sizes, merges, float images); dest keeps its label.</summary>
        public void CopySheet(int dest, int src)
        {
            Step();
            Sheet source = SheetAt(src);
            Sheet target = SheetAt(dest);
            if (source == null || target == null || dest == src)
            {
                return;
            }
            EditBook();
            Sheet copy = source.Clone();
            copy.Label = target.Label;
            ReplaceSheet(dest, copy);
            if (dest == _curSheet)
            {
                ClampPosition();
            }
        }

        /// <summary>Shows (1) or hides (0) the row of column letters.</summary>
        public void ShowTopLabel(int show, int Sheet)
        {
            Sheet target = SheetAt(Sheet);
            if (target != null && target.ShowTopLabel != (show != 0))
            {
                EditQuiet(Sheet).ShowTopLabel = show != 0;
            }
        }

        public void ShowSideLabel(int show, int Sheet)
        {
            Sheet target = SheetAt(Sheet);
            if (target != null && target.ShowSideLabel != (show != 0))
            {
                EditQuiet(Sheet).ShowSideLabel = show != 0;
            }
        }

        public double GetScreenScale(int SheetIndex)
        {
            Sheet target = SheetAt(SheetIndex);
            return target == null ? 1.0 : target.ScreenScale;
        }

        /// <summary>Zoom of a sheet on screen, 0.1 to 4.</summary>
        public void SetScreenScale(int SheetIndex, double Scale)
        {
            Sheet target = SheetAt(SheetIndex);
            if (target == null || Scale <= 0)
            {
                return;
            }
            CommitEdit();
            EditQuiet(SheetIndex).ScreenScale = Math.Max(0.1, Math.Min(4.0, Scale));
            UpdateScrollBars();
        }

        #endregion

        #region position and selection

        public int GetCurrentCol()
        {
            return _curCol;
        }

        public int GetCurrentRow()
        {
            return _curRow;
        }

        /// <summary>Makes a cell of the current sheet current (and the selection). Raises no event.</summary>
        public void MoveToCell(int Col, int Row)
        {
            CommitEdit();
            SetCurrentCell(Col, Row);
        }

        /// <summary>Selects an area of the current sheet (grown to whole merges); its first cell becomes current.</summary>
        public void SelectRange(int Col1, int Row1, int Col2, int Row2)
        {
            CommitEdit();
            Sheet current = CurrentSheet;
            Area area = new Area(Col1, Row1, Col2, Row2);
            area = new Area(Math.Max(0, area.C1), Math.Max(0, area.R1), Math.Min(area.C2, current.Cols - 1), Math.Min(area.R2, current.Rows - 1));
            _selection = current.ExpandToMerges(area);
            _curCol = _selection.C1;
            _curRow = _selection.R1;
            Invalidate();
        }

        public void GetSelectRange(ref int startcol, ref int startrow, ref int endCol, ref int endRow)
        {
            startcol = _selection.C1;
            startrow = _selection.R1;
            endCol = _selection.C2;
            endRow = _selection.R2;
        }

        /// <summary>"B3" for column 2, row 3.</summary>
        public string CellToLabel(int Col, int Row)
        {
            return Formula.ColumnName(Col) + (Row > 0 ? Row.ToString() : "");
        }

        /// <summary>Opens the in-place editor on a cell of the current sheet (no AllowEditCell is asked).</summary>
        public void StartEdit(int Col, int Row)
        {
            CommitEdit();
            SetCurrentCell(Col, Row);
            BeginEdit(null, false);
        }

        /// <summary>Commits an open in-place edit.</summary>
        public void SaveEdit()
        {
            CommitEdit();
        }

        public void ReDraw()
        {
            UpdateScrollBars();
            Invalidate();
        }

        /// <summary>Called by event handlers to say the event was handled: the control then skips its own cut, copy or paste.</summary>
        public void SetEventProcessed(bool bProcessed)
        {
            _eventProcessed = bProcessed;
        }

        #endregion

        #region modified and undo

        public int IsModified()
        {
            return _modified ? 1 : 0;
        }

        public void SetModified(int flag)
        {
            _modified = flag != 0;
        }

        /// <summary>1 keeps undo steps of every change from now on; 0 stops and forgets them.</summary>
        public void EnableUndo(int EnableUndo)
        {
            _undoEnabled = EnableUndo != 0;
            if (!_undoEnabled)
            {
                ClearUndo();
            }
        }

        public void DiscardUndo()
        {
            ClearUndo();
        }

        public void Undo()
        {
            DoUndo();
        }

        public void Redo()
        {
            DoRedo();
        }

        public int GetUndoState()
        {
            return _undo.Count > 0 ? 1 : 0;
        }

        public int GetRedoState()
        {
            return _redo.Count > 0 ? 1 : 0;
        }

        #endregion

        #region variables

        public int GetVarCount()
        {
            return _book.Vars.Count;
        }

        /// <summary>Index from 0. type 2 cell variable, 3 area variable.</summary>
        public bool EnumVar(int Index, ref string Name, ref int type)
        {
            if (Index < 0 || Index >= _book.Vars.Count)
            {
                return false;
            }
            Name = _book.Vars[Index].Name;
            type = _book.Vars[Index].Type;
            return true;
        }

        public bool GetCellVar(string Name, ref int Col, ref int Row, ref int Sheet)
        {
            VarDef v = _book.FindVar(Name);
            if (v == null || v.Type != VarDef.CellVar)
            {
                return false;
            }
            Col = v.Area.C1;
            Row = v.Area.R1;
            Sheet = v.Sheet;
            return true;
        }

        /// <summary>An area variable's corners (a cell variable gives its one cell).</summary>
        public bool GetAreaVar(string Name, ref int Col1, ref int Row1, ref int Col2, ref int Row2, ref int Sheet)
        {
            VarDef v = _book.FindVar(Name);
            if (v == null)
            {
                return false;
            }
            Col1 = v.Area.C1;
            Row1 = v.Area.R1;
            Col2 = v.Area.C2;
            Row2 = v.Area.R2;
            Sheet = v.Sheet;
            return true;
        }

        /// <summary>Names a cell; a name is one variable, so an existing one of that name is replaced.</summary>
        public bool DefineCellVar(string Name, int Col, int Row, int Sheet)
        {
            return DefineVar(Name, VarDef.CellVar, new Area(Col, Row, Col, Row), Sheet);
        }

        public bool DefineAreaVar(string Name, int Col1, int Row1, int Col2, int Row2, int Sheet)
        {
            return DefineVar(Name, VarDef.AreaVar, new Area(Col1, Row1, Col2, Row2), Sheet);
        }

        /// <summary>A named string of the workbook, on no sheet.</summary>
        public bool DefineStringVar(string Name, string @string)
        {
            return DefineVar(Name, VarDef.StringVar, new Area(0, 0, 0, 0), -1, @string ?? "");
        }

        public bool GetStringVar(string Name, ref string @string)
        {
            VarDef v = _book.FindVar(Name);
            if (v == null || v.Type != VarDef.StringVar)
            {
                return false;
            }
            @string = v.Value;
            return true;
        }

        private bool DefineVar(string name, int type, Area area, int sheet, string value = null)
        {
            Step();
            if (string.IsNullOrEmpty(name) || (value == null && SheetAt(sheet) == null))
            {
                return false;
            }
            VarDef existing = _book.FindVar(name);
            if (existing != null && existing.Type == type && existing.Sheet == sheet && existing.Area.Equals(area) && existing.Value == value)
            {
                return true;
            }
            EditBook();
            VarDef v = new VarDef { Name = name, Type = type, Sheet = sheet, Area = area, Value = value };
            int index = _book.Vars.IndexOf(existing);
            if (index >= 0)
            {
                _book.Vars[index] = v;
            }
            else
            {
                _book.Vars.Add(v);
            }
            return true;
        }

        public void DeleteVar(int Index)
        {
            Step();
            if (Index < 0 || Index >= _book.Vars.Count)
            {
                return;
            }
            EditBook();
            _book.Vars.RemoveAt(Index);
        }

        /// <summary>The name of the cell variable on the cell; "" when there is none.</summary>
        public string FindCellVar(int Col, int Row, int Sheet)
        {
            VarDef v = _book.Vars.Find(d => d.Type == VarDef.CellVar && d.Sheet == Sheet && d.Area.C1 == Col && d.Area.R1 == Row);
            return v == null ? "" : v.Name;
        }

        #endregion

        #region pictures

        /// <summary>Loads a picture file into the workbook's picture list; its index, or -1 when the file is no picture.</summary>
        public int AddImage(string ImageFile)
        {
            Step();
            Picture picture = Picture.FromFile(ImageFile);
            if (picture == null)
            {
                return -1;
            }
            EditBook();
            _book.Pictures.Add(picture);
            return _book.Pictures.Count - 1;
        }

        /// <summary>Replaces the picture at an index; an empty file name empties the entry.</summary>
        public bool UpdateImage(int imageindex, string ImageFile)
        {
            Step();
            if (imageindex < 0 || imageindex >= _book.Pictures.Count)
            {
                return false;
            }
            Picture picture = null;
            if (!string.IsNullOrEmpty(ImageFile))
            {
                picture = Picture.FromFile(ImageFile);
                if (picture == null)
                {
                    return false;
                }
            }
            EditBook();
            _book.Pictures[imageindex] = picture;
            return true;
        }

        /// <summary>
        /// Shows a picture of the list in a cell; imageindex -1 removes it. An index 0, 1 or 2 with no picture
        /// in the list shows a built-in shape: triangle, circle, box. style 0 natural size, 1 stretch,
        /// 2 fit keeping proportions, 3 tile; halign 1 left, 2 centre, 3 right; valign 1 top, 2 centre, 3 bottom.
        /// </summary>
        public void SetCellImage(int Col, int Row, int Sheet, int imageindex, int style, int halign, int valign)
        {
            bool isPicture = imageindex >= 0 && _book.PictureBitmap(imageindex) != null;
            int image = imageindex < 0 ? -1 : (isPicture || imageindex > 2 ? imageindex : -1);
            int shape = imageindex >= 0 && !isPicture && imageindex <= 2 ? imageindex : -1;
            Change(Col, Row, Sheet,
                c => c.Image == image && c.Shape == shape && c.ImageStyle == style && c.ImageHAlign == halign && c.ImageVAlign == valign,
                c =>
                {
                    c.Image = image;
                    c.Shape = shape;
                    c.ImageStyle = style;
                    c.ImageHAlign = halign;
                    c.ImageVAlign = valign;
                });
        }

        /// <summary>1 when the cell shows a picture or shape, with its index (the shape number for shapes) and placement.</summary>
        public int GetCellImage(int Col, int Row, int Sheet, ref int imageindex, ref int style, ref int halign, ref int valign)
        {
            CellData cell = Read(Col, Row, Sheet);
            if (!cell.HasPicture)
            {
                imageindex = -1;
                return 0;
            }
            imageindex = cell.Image >= 0 ? cell.Image : cell.Shape;
            style = cell.ImageStyle;
            halign = cell.ImageHAlign;
            valign = cell.ImageVAlign;
            return 1;
        }

        /// <summary>Places a picture of the list freely on a sheet, at the top-left corner of a cell, under a name (replacing one of that name).</summary>
        public int SetCellFloatImage(int Col, int Row, int Sheet, string Name, int imageindex)
        {
            Step();
            Sheet target = SheetAt(Sheet);
            if (target == null || string.IsNullOrEmpty(Name))
            {
                return 0;
            }
            Point origin = ContentOffset(target, Col, Row);
            target = Edit(Sheet);
            target.Floats.RemoveAll(f => f.Name == Name);
            target.Floats.Add(new FloatImage { Name = Name, Image = imageindex, X = origin.X, Y = origin.Y });
            return 1;
        }

        /// <summary>Moves a float image; X, Y are pixels from the top-left of cell A1; Width or Height -1 keeps the picture's own size.</summary>
        public int MoveFloatImage(int Sheet, string Name, int XPos, int YPos, int Width, int Height)
        {
            Step();
            Sheet target = SheetAt(Sheet);
            FloatImage image = target == null ? null : target.FindFloat(Name);
            if (image == null)
            {
                return 0;
            }
            image = Edit(Sheet).FindFloat(Name);
            image.X = XPos;
            image.Y = YPos;
            image.Width = Width;
            image.Height = Height;
            return 1;
        }

        public void DeleteFloatImage(int Sheet, string Name)
        {
            Step();
            Sheet target = SheetAt(Sheet);
            if (target == null || target.FindFloat(Name) == null)
            {
                return;
            }
            Edit(Sheet).Floats.RemoveAll(f => f.Name == Name);
            if (_selectedFloat == Name)
            {
                _selectedFloat = null;
            }
        }

        #endregion

        #region clipboard

        /// <summary>Copies an area of the current sheet to the control's clipboard (and its text to the system clipboard).</summary>
        public void CopyRange(int Col1, int Row1, int Col2, int Row2)
        {
            CommitEdit();
            CopyToClipboard(new Area(Col1, Row1, Col2, Row2));
        }

        /// <summary>Copies an area, then clears it.</summary>
        public void CutRange(int Col1, int Row1, int Col2, int Row2)
        {
            Step();
            CommitEdit();
            Area area = new Area(Col1, Row1, Col2, Row2);
            CopyToClipboard(area);
            ClearCells(Edit(_curSheet), new Area(Math.Max(1, area.C1), Math.Max(1, area.R1), area.C2, area.R2), 1 | 2 | 4 | 8 | 32);
        }

        /// <summary>
        /// Pastes the clipboard at a cell of the current sheet. type 0 everything, 1 formulas (and values),
        /// 2 texts and numbers (formula results as values), 3 formats only. samesize non-zero also copies the
        /// column widths and row heights; skipblank non-zero leaves cells alone where the copy is empty.
        /// </summary>
        public void Paste(int Col, int Row, int type, int samesize, int skipblank)
        {
            Step();
            CommitEdit();
            PasteClipboard(Col, Row, type, samesize != 0, skipblank != 0);
        }

        #endregion

        #region content

        /// <summary>Puts the whole workbook as a byte[] in data; returns its length.</summary>
        public int SaveToBuffer(ref object data)
        {
            byte[] bytes = Store.Save(_book, _curSheet);
            data = bytes;
            return bytes.Length;
        }

        /// <summary>Loads a byte[] written by SaveToBuffer: 1 on success; 0 (workbook unchanged) for anything else.</summary>
        public int ReadFromBuffer(object data)
        {
            byte[] bytes = data as byte[];
            if (bytes == null)
            {
                return 0;
            }
            int sheet;
            Workbook book = Store.Load(bytes, out sheet);
            if (book == null)
            {
                return 0;
            }
            LoadWorkbook(book, sheet);
            return 1;
        }

        /// <summary>Replaces the workbook; undo history and the modified flag start afresh.</summary>
        private void LoadWorkbook(Workbook book, int sheet)
        {
            CancelEdit();
            _book = book;
            ClearUndo();
            _modified = false;
            _curCol = 1;
            _curRow = 1;
            SetCurrentSheetIndex(Math.Max(0, Math.Min(sheet, book.Sheets.Count - 1)), false);
            SetCurrentCell(1, 1);
        }

        #endregion
    }
}
