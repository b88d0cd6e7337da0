/*
 * Tests the table editor form around the Cell control (AxCell) and the CellUtils helpers.
 * WithEditor places a non-top-level EditFormV3 in a shown host form, opens blank content and
 * passes the editor and its control to the steps. The toolbar tests click named tool items, and
 * the round-trip test builds content with CellUtils, edits it in an editor and reads it back in a
 * new control. The control's own calls take column, row, sheet in that order, while the CellUtils
 * style getters take sheet, column, row, with sheets counted from 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AxCELL50LibU;
using NortaNia;
using NortaNia.Forms;
using NortaNia.Forms.Dialogs;
using NortaNia.Model;
using NortaNia.Models;
using SyroRex.Exceptions;
using SyroRex.WinForm.Dialogs;
using Xunit;
using FontStyle = NortaNia.Model.FontStyle;

namespace GarroRa.Tests
{
    /// <summary>The table editor as a host form holds it, on content made by CellUtils.</summary>
    public class EditorTests
    {
        /// <summary>Runs the steps on an editor hosted in a shown form, with a blank table opened.</summary>
        private static void WithEditor(Action<EditFormV3, AxCell> steps)
        {
            Ui.Run(() =>
            {
                // With TopLevel false the editor form can be added as a child control, filling the
                // host.
                using (var host = new Form { Width = 1000, Height = 700 })
                using (var editor = new EditFormV3 { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill, AllowEditSheet = true })
                {
                    host.Controls.Add(editor);
                    editor.Show();
                    host.Show();
                    // Both forms are shown before OpenCell loads the blank content.
                    editor.OpenCell(CellUtils.GetBlankCellContent());
                    steps(editor, editor.GetCell());
                }
            });
        }

        /// <summary>The user types into the current cell: a key press opens the in-place editor.</summary>
        private static void Type(AxCell cell, string text)
        {
            // Only the first character goes through the key press. If an in-place text box
            // appears, it takes the whole text, and SaveEdit then commits the edit to the cell.
            Ui.Call(cell, "OnKeyPress", new KeyPressEventArgs(text[0]));
            var box = cell.Controls.OfType<TextBox>().SingleOrDefault(b => b.Visible);
            if (box != null) box.Text = text;
            cell.SaveEdit();
        }

        /// <summary>
        /// Prepared content that CellUtils.CreateCell opens in the check-box test.
        /// </summary>
        private const string CheckBoxRowContent =
            "R1JDVwEfiwgAAAAAAAADY2BgYGAEYran67qf7J0swAAB////Z/gPZkAIIJcBLAJkNICEoERDA5hkADEOHDgApMASDFxAzAk1ehoahoAP9jAWIwM6AImwP1+zxvDlwq3cQLYoEGsAsQeRWIwGmJGREd3hzFCnMiH5Air7HxSAWACyOIjNAtb5Hwqw6YBrIYdmQnMdFlcMoOuYB7XrAJAcTboaAwAA";

        private static void Click(EditFormV3 editor, string item)
        {
            Ui.Field<ToolStripItem>(editor, item).PerformClick();
            // Each click is its own window message, and so its own undo step.
            Application.DoEvents();
        }

        [Fact]
        public void OpenedContentComesBackWithTextsFormatsMergesVariablesAndSheets()
        {
            // Cells are controls: made on the UI thread, as the program makes them.
            Ui.Run(() =>
            {
                byte[] content;
                using (var source = CellUtils.CreateCell())
                {
                    // Cell (1,1) is given text, bold and centred alignment on both axes, all of
                    // which must survive the round trip.
                    source.SetCellString(1, 1, 0, "检验批");
                    source.SetCellFontStyle(1, 1, 0, (int)FontStyle.Bold);
                    source.SetCellAlign(1, 1, 0, (int)(Align.Center | Align.Middle));
                    // MergeCells(1, 2, 3, 2) merges columns 1 to 3 of row 2, which GetMergeRange
                    // must later report for (2,2).
                    source.MergeCells(1, 2, 3, 2);
                    // A cell variable and an area variable, which must come back by name after the
                    // round trip.
                    CellUtils.DefineCellVar(source, "编号", new CellPosition { Col = 2, Row = 3, Sheet = 0 });
                    CellUtils.DefineAreaVar(source, "明细", new CellArea { StartCol = 1, StartRow = 4, EndCol = 3, EndRow = 6, Sheet = 0 });
                    // A second sheet at index 1, given a label and text so that sheet data is
                    // checked too.
                    source.InsertSheet(1, 1);
                    source.SetSheetLabel(1, "第2页");
                    source.SetCellString(2, 2, 1, "第二页");
                    // The content is serialized before the using block disposes the source
                    // control.
                    content = CellUtils.GetContent(source);
                }
                using (var editor = new EditFormV3())
                {
                    AxCell opened = null;
                    // OnCellOpend must hand the host the same control that GetCell returns.
                    editor.OnCellOpend += (f, c) => opened = c;
                    editor.Show();
                    editor.OpenCell(content);
                    var cell = editor.GetCell();
                    Assert.Same(cell, opened);
                    // Typing 合格 replaces 检验批 in the current cell (1,1), and the content is taken
                    // again after the edit.
                    Type(cell, "合格");
                    content = CellUtils.GetContent(cell);
                }
                using (var copy = CellUtils.GetCell(content))
                {
                    Assert.Equal("合格", copy.GetCellString(1, 1, 0));
                    Assert.Equal(FontStyle.Bold, CellUtils.GetFontStyle(copy, 0, 1, 1));
                    Assert.Equal(Align.Center | Align.Middle, CellUtils.GetAlign(copy, 0, 1, 1));
                    int sc = 0, sr = 0, ec = 0, er = 0;
                    // GetMergeRange returns 1 for a merged cell and fills the range's corners
                    // through its ref arguments.
                    Assert.Equal(1, copy.GetMergeRange(2, 2, ref sc, ref sr, ref ec, ref er));
                    Assert.Equal(new[] { 1, 2, 3, 2 }, new[] { sc, sr, ec, er });
                    Assert.Equal(3, CellUtils.GetCellPositionByCellVar(copy, "编号").Row);
                    Assert.Equal(6, CellUtils.GetAreaVarArea(copy, "明细").EndRow);
                    // Both variables come back, 编号 before 明细.
                    Assert.Equal(new[] { "编号", "明细" }, CellUtils.GetAllVars(copy).Select(v => v.Name));
                    Assert.Equal(2, copy.GetTotalSheets());
                    Assert.Equal("第2页", copy.GetSheetLabel(1));
                    Assert.Equal("第二页", copy.GetCellString(2, 2, 1));
                }
                // Three arbitrary bytes are not valid content, and GetCell reports them with a
                // BizException.
                Assert.Throws<BizException>(() => CellUtils.GetCell(new byte[] { 1, 2, 3 }));
            });
        }

        [Fact]
        public void FormatToolbarChangesTheSelectedCellsAndUndoesThem()
        {
            WithEditor((editor, cell) =>
            {
                // A 2 by 2 block is selected, so each tool click applies to all four cells.
                cell.SelectRange(1, 1, 2, 2);
                Click(editor, "FormatToolOfBold");
                Click(editor, "FormatToolOfAlignCenter");
                Click(editor, "FormatToolOfWrap");
                Click(editor, "FormatToolOfLock");
                Assert.All(CellUtils.GetCellPositions(cell, CellUtils.GetSelectedArea(cell)), p =>
                {
                    Assert.Equal(FontStyle.Bold, CellUtils.GetFontStyle(cell, 0, p.Col, p.Row));
                    // Only the horizontal flags are compared, because the alignment value can also
                    // hold vertical ones.
                    Assert.Equal(Align.Center, CellUtils.GetAlign(cell, 0, p.Col, p.Row) & (Align.Left | Align.Center | Align.Right));
                    Assert.Equal(TextStyle.Ellipsis, CellUtils.GetTextStyle(cell, 0, p.Col, p.Row));
                    Assert.Equal(InputType.ReadOnly, CellUtils.GetInputType(cell, 0, p.Col, p.Row));
                });
                Assert.True(Ui.Field<ToolStripButton>(editor, "FormatToolOfBold").Checked);
                // Bold clicked on an all-bold selection turns it off; undo and redo then each step
                // one click back and forth.
                Click(editor, "FormatToolOfBold");
                Assert.Equal((FontStyle)0, CellUtils.GetFontStyle(cell, 0, 2, 2));
                Click(editor, "FormatToolOfUnDo");
                Assert.Equal(FontStyle.Bold, CellUtils.GetFontStyle(cell, 0, 2, 2));
                Click(editor, "FormatToolOfReDo");
                Assert.Equal((FontStyle)0, CellUtils.GetFontStyle(cell, 0, 2, 2));

                Click(editor, "FormatToolOfWordOf4");
                // The inserted text is the tool item's own Text, placed at column 2, row 1.
                Assert.Equal(Ui.Field<ToolStripItem>(editor, "FormatToolOfWordOf4").Text, cell.GetCellString(2, 1, 0));
                Click(editor, "FormatToolOfPictureOfCircle");
                int image = -1, style = 0, halign = 0, valign = 0;
                cell.GetCellImage(1, 1, 0, ref image, ref style, ref halign, ref valign);
                // The circle picture becomes image 1 of cell (1,1).
                Assert.Equal(1, image);
                Click(editor, "FormatToolOfPictureOfForwardSlash");
                // The forward slash shows as a nonzero border 6 on (1,1).
                Assert.NotEqual(0, cell.GetCellBorder(1, 1, 0, 6));

                cell.MoveToCell(3, 3);
                Ui.After(200, () =>
                {
                    var dialog = Ui.Open<EditTextDialog>();
                    Ui.Field<TextBox>(dialog, "TextBox").Text = "2";
                    Ui.PressKey(dialog, Keys.Enter);
                });
                // The superscript tool asks for its text, here 2, and writes it to (3,3) wrapped
                // in the &Sup…&End markup.
                Click(editor, "SupToolButton");
                Assert.Equal("&Sup2&End", cell.GetCellString(3, 3, 0));
            });
        }

        [Fact]
        public void AssistantToolbarEditsRowsColumnsMergesBordersAndSums()
        {
            WithEditor((editor, cell) =>
            {
                // The starting row and column counts are read first, so later counts are checked
                // against them.
                int rows = cell.GetRows(0), cols = cell.GetCols(0);
                cell.SetCellString(1, 2, 0, "第二行");
                cell.SelectRange(1, 2, 1, 3);
                // Rows 2 and 3 are selected, so two rows are inserted and 第二行 moves from row 2
                // down to row 4.
                Click(editor, "AssistantToolOfInsertRow");
                Assert.Equal(rows + 2, cell.GetRows(0));
                Assert.Equal("第二行", cell.GetCellString(1, 4, 0));
                // Deleting the two selected rows brings the count back to its start.
                Click(editor, "AssistantToolOfDeleteRow");
                Assert.Equal(rows, cell.GetRows(0));
                Click(editor, "AssistantToolOfAppendCol");
                Assert.Equal(cols + 1, cell.GetCols(0));

                cell.SelectRange(1, 5, 3, 6);
                // Merging rows within columns 1 to 3, rows 5 to 6, makes row 6 its own range,
                // (1,6) to (3,6).
                Click(editor, "AssistantToolOfMergeRows");
                int sc = 0, sr = 0, ec = 0, er = 0;
                Assert.Equal(1, cell.GetMergeRange(2, 6, ref sc, ref sr, ref ec, ref er));
                Assert.Equal(new[] { 1, 6, 3, 6 }, new[] { sc, sr, ec, er });
                Click(editor, "AssistantToolOfUnMergeCell");
                Assert.NotEqual(1, cell.GetMergeRange(2, 6, ref sc, ref sr, ref ec, ref er));

                cell.SelectRange(2, 2, 3, 3);
                Click(editor, "AssistantToolOfBorderOfBorderLine");
                // Border side 2 of (2,2) is set by the line tool and cleared by the eraser.
                Assert.NotEqual(0, cell.GetCellBorder(2, 2, 0, 2));
                Click(editor, "AssistantToolOfBorderEraseOfBorderLine");
                Assert.Equal(0, cell.GetCellBorder(2, 2, 0, 2));

                Click(editor, "AssistantToolOfGridLine");
                // One click leaves the grid lines of sheet 0 off.
                Assert.False(CellUtils.GetGridLineState(cell, 0));

                // Fills columns 1–2 and rows 1–2 with r*10+c, giving 11 and 12 in row 1 and 21 and
                // 22 in row 2.
                for (int r = 1; r <= 2; r++)
                    for (int c = 1; c <= 2; c++)
                        cell.SetCellDouble(c, r, 0, r * 10 + c);
                cell.SelectRange(1, 1, 3, 3);
                // With the selection reaching column 3 and row 3, the totals go there: row 1 gives
                // 11+12=23 at (3,1), column 1 gives 11+21=32 at (1,3), and the corner holds 66.
                Click(editor, "AssistantToolOfSum");
                Assert.Equal("66", cell.GetCellString(3, 3, 0));
                Assert.Equal("23", cell.GetCellString(3, 1, 0));
                Assert.Equal("32", cell.GetCellString(1, 3, 0));
                // A one-row selection is refused: the handler, called directly, throws a
                // BizException.
                cell.SelectRange(1, 1, 3, 1);
                Assert.Throws<BizException>(() => Ui.Call(editor, "AssistantToolOfSum_Click", editor, EventArgs.Empty));

                cell.MoveToCell(4, 4);
                // With the cursor at (4,4), the sheet-size tool leaves 5 columns and 5 rows.
                Click(editor, "AssistantToolOfSheetSize");
                Assert.Equal(5, cell.GetCols(0));
                Assert.Equal(5, cell.GetRows(0));

                cell.MoveToCell(2, 2);
                var width = Ui.Field<NumericUpDown>(editor, "WidthNumericUpDown");
                width.Focus();
                // The handler runs once with the box focused, and again after the value is set to
                // 120, which becomes the width of column 2.
                Ui.Call(editor, "AssistantToolOfCellWidthEditor_ValueChanged", width, EventArgs.Empty);
                width.Value = 120;
                Ui.Call(editor, "AssistantToolOfCellWidthEditor_ValueChanged", width, EventArgs.Empty);
                Assert.Equal(120, cell.GetColWidth(0, 2, 0));
            });
        }

        [Fact]
        public void EachBorderLineSampleShowsTheLineItDraws()
        {
            WithEditor((editor, cell) =>
            {
                var box = Ui.Field<ComboBox>(editor, "BorderLineComboBox");
                var images = Ui.Field<ImageList>(editor, "BorderLineImageList");
                cell.SelectRange(2, 2, 2, 2);
                for (int i = 0; i < box.Items.Count; i++)
                {
                    // Each sample in the combo box is drawn as side 2 of the border on (2,2), and
                    // the resulting style is read back.
                    box.SelectedIndex = i;
                    Click(editor, "AssistantToolOfBorderOfBorderLine");
                    // The Cell control's line styles: 3, 10 and 11 are 2 pixels, 4 and 12 are 3, 9 is double; 5 to 12 but 9 are broken.
                    int style = cell.GetCellBorder(2, 2, 0, 2);
                    // Maps the style to its expected look using the table above; for example,
                    // style 10 gives "2 broken" and style 9 gives "double".
                    string drawn = (style == 9 ? "double" : style == 3 || style == 10 || style == 11 ? "2" : style == 4 || style == 12 ? "3" : "1") + (style >= 5 && style != 9 ? " broken" : "");
                    Assert.Equal(drawn, Look((System.Drawing.Bitmap)images.Images[((ControlLibrary.ImageComboBoxItem)box.Items[i]).ImageIndex]));
                }
            });
        }

        /// <summary>A line sample's look: its thickness in pixel rows ("double" for two rows apart), and " broken" if dashed.</summary>
        private static string Look(System.Drawing.Bitmap sample)
        {
            // For each pixel column, lists the rows whose pixels are mostly opaque and darker than
            // half brightness.
            var columns = Enumerable.Range(0, sample.Width)
                .Select(x => Enumerable.Range(0, sample.Height).Where(y => sample.GetPixel(x, y).A > 128 && sample.GetPixel(x, y).GetBrightness() < 0.5f).ToList()).ToList();
            // The column with the most dark pixels gives the line's thickness.
            var rows = columns.OrderByDescending(c => c.Count).First();
            int first = columns.FindIndex(c => c.Count > 0), last = columns.FindLastIndex(c => c.Count > 0);
            // Any empty column between the first and the last inked columns means the line is
            // broken.
            bool broken = columns.Skip(first).Take(last - first).Any(c => c.Count == 0);
            // A span from the first to the last dark row at least as large as the row count means
            // a gap, so rows 3 and 5 give span 2, count 2, "double", while rows 3 and 4 give span
            // 1, "2".
            return (rows.Last() - rows.First() >= rows.Count ? "double" : rows.Count.ToString()) + (broken ? " broken" : "");
        }

        [Fact]
        public void CellMenuCopiesPastesSpecialAndClears()
        {
            WithEditor((editor, cell) =>
            {
                cell.SetCellString(1, 1, 0, "甲");
                cell.SetCellFontStyle(1, 1, 0, (int)FontStyle.Italic);
                cell.SelectRange(1, 1, 1, 1);
                // Copy and paste carry both the text and the italic style to (2,2).
                editor.Copy();
                cell.SelectRange(2, 2, 2, 2);
                editor.Paste();
                Assert.Equal("甲", cell.GetCellString(2, 2, 0));
                Assert.Equal(FontStyle.Italic, CellUtils.GetFontStyle(cell, 0, 2, 2));

                cell.SelectRange(3, 3, 3, 3);
                Ui.After(200, () =>
                {
                    var dialog = Ui.Open<PasteWhatDialog>();
                    // Pasting only the format leaves (3,3) empty but italic.
                    dialog.PasteType = PasteType.Format;
                    Ui.PressKey(dialog, Keys.Enter);
                });
                editor.PasteWhat();
                Assert.Equal("", cell.GetCellString(3, 3, 0));
                Assert.Equal(FontStyle.Italic, CellUtils.GetFontStyle(cell, 0, 3, 3));

                cell.SelectRange(2, 2, 2, 2);
                // Clearing the format keeps the text; clearing the text then empties the cell.
                editor.ClearCellFormat();
                Assert.Equal("甲", cell.GetCellString(2, 2, 0));
                Assert.Equal((FontStyle)0, CellUtils.GetFontStyle(cell, 0, 2, 2));
                editor.ClearCellText();
                Assert.Equal("", cell.GetCellString(2, 2, 0));

                cell.SelectRange(1, 1, 1, 1);
                // After the cut and paste, (1,1) is empty and the text sits at (4,4).
                editor.Cut();
                cell.SelectRange(4, 4, 4, 4);
                editor.Paste();
                Assert.Equal("", cell.GetCellString(1, 1, 0));
                Assert.Equal("甲", cell.GetCellString(4, 4, 0));
            });
        }

        [Fact]
        public void CutAndPasteKeysMoveTheTextOnce()
        {
            WithEditor((editor, cell) =>
            {
                cell.SetCellString(1, 1, 0, "甲");
                cell.SelectRange(1, 1, 1, 1);
                // The editor marks the control's cut processed: its menu item, with that shortcut, does the work.
                Ui.Call(cell, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.X));
                // A raw OnKeyDown alone does not cut, so the text is still in (1,1).
                Assert.Equal("甲", cell.GetCellString(1, 1, 0));
                // The full key press cuts once; pasting at (2,2) then moves the text and leaves
                // (1,1) empty.
                Ui.PressKey(cell, Keys.Control | Keys.X);
                cell.SelectRange(2, 2, 2, 2);
                Ui.PressKey(cell, Keys.Control | Keys.V);
                Assert.Equal("", cell.GetCellString(1, 1, 0));
                Assert.Equal("甲", cell.GetCellString(2, 2, 0));
            });
        }

        [Fact]
        public void SheetTabsAddRenameAndDeleteSheetsAndTellTheHost()
        {
            WithEditor((editor, cell) =>
            {
                var added = new List<string>();
                var deleted = new List<int>();
                // Each sheet event records the new sheet's index and the sheet it was copied from.
                editor.OnCellSheetAdded += (f, c, sheet, copyFrom) => added.Add(sheet + ":" + copyFrom);
                editor.OnCellSheetDeleted += (f, c, sheet) => deleted.Add(sheet);
                cell.SetCellString(1, 1, 0, "模板页");
                CellUtils.DefineCellVar(cell, "日期", new CellPosition { Col = 2, Row = 2, Sheet = 0 });

                Ui.After(200, () =>
                {
                    var dialog = Ui.Open<SheetAddDialog>();
                    // Two copies of the current sheet 0 are placed after it as sheets 1 and 2,
                    // each reported as copied from 0.
                    dialog.Amount = 2;
                    dialog.CopyCurrentPage = true;
                    dialog.Position = SheetAddDialog.InsertPosition.CurrentAfter;
                    Ui.PressKey(dialog, Keys.Enter);
                });
                Ui.Call(editor, "ShowSheetAdd");
                Assert.Equal(new[] { "1:0", "2:0" }, added);
                Assert.Equal(3, cell.GetTotalSheets());
                // Sheet 2 carries sheet 0's text, while the variable 日期 still points at sheet 0,
                // so copying a sheet does not move its variables.
                Assert.Equal("模板页", cell.GetCellString(1, 1, 2));
                Assert.Equal(0, CellUtils.GetCellPositionByCellVar(cell, "日期").Sheet);

                // Sheet 1 becomes current, so the rename and the delete both act on it.
                cell.SetCurSheet(1);
                Ui.After(200, () =>
                {
                    var dialog = Ui.Open<EditTextDialog>();
                    dialog.Content = "附页";
                    Ui.PressKey(dialog, Keys.Enter);
                });
                Ui.Call(editor, "ShowSheetNameEdit");
                Assert.Equal("附页", cell.GetSheetLabel(1));

                // Answering No keeps all three sheets; Yes then deletes sheet 1, and the host is
                // told exactly once.
                Ui.After(200, () => Ui.AnswerMessageBox(DialogResult.No));
                Ui.Call(editor, "ShowSheetDelete");
                Assert.Equal(3, cell.GetTotalSheets());
                Ui.After(200, () => Ui.AnswerMessageBox(DialogResult.Yes));
                Ui.Call(editor, "ShowSheetDelete");
                Assert.Equal(2, cell.GetTotalSheets());
                Assert.Equal(new[] { 1 }, deleted);
            });
        }

        [Fact]
        public void CellUtilsRulesMissingVariablesAndOneCheckPerRow()
        {
            Ui.Run(() =>
            {
                // Content whose row 2 holds three check boxes, the first checked, as a template brings them.
                using (var cell = CellUtils.CreateCell(Convert.FromBase64String(CheckBoxRowContent)))
                {
                    // Unknown variable names give null instead of throwing, and a null area gives
                    // no positions.
                    Assert.Null(CellUtils.GetCellPositionByCellVar(cell, "无"));
                    Assert.Null(CellUtils.GetAreaVarArea(cell, "无"));
                    Assert.Empty(CellUtils.GetCellPositions(cell, null));
                    // Positions run along each row before moving to the next: (1,1), (2,1), (1,2),
                    // (2,2).
                    Assert.Equal(new[] { "1,1", "2,1", "1,2", "2,2" }, CellUtils.GetCellPositions(cell, new CellArea { StartCol = 1, StartRow = 1, EndCol = 2, EndRow = 2 }).Select(p => p.Col + "," + p.Row));

                    // Checking column 3 of row 2 and calling the one-per-row handler clears the
                    // first check, so only the new one stays set.
                    cell.SetCellDouble(3, 2, 0, 1);
                    new CellHandlers(cell).Cell_CheckCellChanged_CheckOneInRow(cell, new _DCell2000Events_CheckCellChangedEvent(3, 2));
                    Assert.Equal(new[] { 0.0, 0.0, 1.0 }, new[] { 1, 2, 3 }.Select(col => cell.GetCellDouble(col, 2, 0)));
                }
            });
        }
    }
}
