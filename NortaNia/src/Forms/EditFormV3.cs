/*
 * Hosts an AxCell spreadsheet control in a form that has a formatting strip on top, an assistant
 * strip at the bottom and a right-click menu. Each button or menu click becomes calls on Cell1 or
 * CellUtils against the current cell or the selected range. Most handlers end by invoking
 * OnCellFormatChanged, whose built-in subscriber redraws the sheet, rewrites the row-0 and
 * column-0 labels and calls UpdateFormatTool, so the pressed states and size boxes follow the
 * cell. The host loads and saves the sheet as bytes and listens to cell activity through public
 * delegate fields. Sheet add, rename and delete run only while AllowEditSheet is true.
 */
using AxCELL50LibU;
using NortaNia.Forms.Dialogs;
using NortaNia.Models;
using NortaNia.Properties;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using NortaNia;
using NortaNia.Model;
using SyroRex.Delegates;
using SyroRex.Models;
using SyroRex.Utils;
using FontStyle = NortaNia.Model.FontStyle;

namespace NortaNia.Forms
{
    public partial class EditFormV3 : Form
    {
        /// <summary>
        /// Label shown before the width box in the assistant strip. It is created in the
        /// constructor rather than by the designer, and is hosted through a ToolStripControlHost.
        /// </summary>
        private Label AssistantToolOfCellWidthEditorLabel;
        private Label AssistantToolOfCellHeightEditorLabel;
        /// <summary>
        /// Picks the line style for PaintBorder: the selected index plus 2 becomes the style passed
        /// to DrawGridLine. The constructor fills it with one blank-titled item per image in
        /// BorderLineImageList.
        /// </summary>
        private ControlLibrary.ImageComboBox BorderLineComboBox;

        /// <summary>
        /// Owns the extra CheckCellChanged handler that the constructor subscribes after the
        /// designer's handler. Keeping it in a field keeps its target alive as long as the form.
        /// </summary>
        private CellHandlers _cellHandlers;
        /// <summary>
        /// Gates the sheet-tab menu. While false, Cell1_MenuStart adds no tab entries and
        /// Cell1_MenuCommand ignores every item id, so no sheet can be added, renamed or deleted
        /// from the tabs.
        /// </summary>
        private bool _allowEditSheet = false;
        /// <summary>
        /// Backing value for MenuEnabled. CellMenu_Opening applies it again to every item,
        /// including host-added ones, each time the menu opens.
        /// </summary>
        private bool _menuEnabled = true;

        /// <summary>
        /// Finishes the layout the designer cannot express and wires up the cell control.
        /// InitializeComponent must run first because every later line uses the controls it
        /// creates.
        /// </summary>
        public EditFormV3()
        {
            InitializeComponent();
            // Under Mono a Transparent tool strip draws black: the strips take their panels' colour instead.
            this.FormatTool.BackColor = this.Panel1.BackColor;
            this.AssistantTool.BackColor = this.Panel2.BackColor;
            AssistantToolOfCellWidthEditorLabel = new System.Windows.Forms.Label();
            // ValueChanged also fires when UpdateFormatTool writes the box. The handler acts only
            // while the box has focus, so those programmatic writes do not resize columns.
            WidthNumericUpDown.ValueChanged += AssistantToolOfCellWidthEditor_ValueChanged;

            AssistantToolOfCellHeightEditorLabel = new System.Windows.Forms.Label();
            HeightNumericUpDown.ValueChanged += AssistantToolOfCellHeightEditor_ValueChanged;
            this.AssistantToolOfCellWidthEditorLabel.Text = "宽：";
            this.AssistantToolOfCellHeightEditorLabel.Text = "高：";
            // A control can have only one parent, so hosting the two NumericUpDown boxes here
            // moves them out of Panel2's fixed positions. They land in the strip after its last
            // designer item, each preceded by its label.
            this.AssistantTool.Items.Add(new System.Windows.Forms.ToolStripControlHost(this.AssistantToolOfCellWidthEditorLabel));
            this.AssistantTool.Items.Add(new System.Windows.Forms.ToolStripControlHost(this.WidthNumericUpDown));
            this.AssistantTool.Items.Add(new System.Windows.Forms.ToolStripControlHost(this.AssistantToolOfCellHeightEditorLabel));
            this.AssistantTool.Items.Add(new System.Windows.Forms.ToolStripControlHost(this.HeightNumericUpDown));

            //将边线选择助手显示出来
            this.BorderLineComboBox = new ControlLibrary.ImageComboBox();
            // BorderLineComboBox
            this.BorderLineComboBox.DisplayMember = "ItemData";
            this.BorderLineComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BorderLineComboBox.Name = "BorderLineComboBox";
            this.BorderLineComboBox.Size = new System.Drawing.Size(78, 22);
            this.BorderLineComboBox.ImageList = this.BorderLineImageList;
            // One item per stored image, so the combo box index matches the image index.
            // PaintBorder relies on that index, not on the item text, which is empty for every
            // item.
            for (int i = 0; i < this.BorderLineImageList.Images.Count; i++)
            {
                this.BorderLineComboBox.Items.Add(new ControlLibrary.ImageComboBoxItem("", i));
            }
            // Starts on the first style, so a border drawn before the user picks anything uses
            // style 2 (index 0 plus 2).
            this.BorderLineComboBox.SelectedIndex = 0;
            // Index 14 is the Border button in the designer's item order (InsertCol at 0 through
            // SheetSize at 13), so the style picker sits just before the draw and erase buttons.
            // The four items appended above sit past the end and do not shift this index.
            this.AssistantTool.Items.Insert(14, new System.Windows.Forms.ToolStripControlHost(this.BorderLineComboBox));

            // Register and EnableUndo are called once per form, before OpenCell can load any
            // content into the control.
            CellUtils.Register(this.Cell1);
            this.Cell1.EnableUndo(1);
            // OnCellFormatChanged is a public delegate field. Subscribing with += keeps this
            // handler alongside any the host adds. A host that assigns with = replaces it, and
            // then the redraw, header repair and toolbar refresh stop.
            this.OnCellFormatChanged += EditForm_OnCellFormatChanged;
            this._cellHandlers = new CellHandlers(Cell1);
            //set CheckCellChanged handler
            this.Cell1.CheckCellChanged += this._cellHandlers.Cell_CheckCellChanged_CheckOneInRow;
            //init panel
            this.Cell1.Dock = DockStyle.Fill;
            // Overrides the designer's 97-pixel bottom panel and gives both panels a height of 30.
            // Docking keeps them at the edges and overrides the width of 100. Cell1, now docked
            // Fill inside panel3, takes the remaining space.
            this.Panel2.Size = new Size(100, 30);
            this.Panel2.Dock = DockStyle.Bottom;

            this.Panel1.Size = new Size(100, 30);
            this.Panel1.Dock = DockStyle.Top;
        }

        #region init bind
        /// <summary>
        /// Lists every font family installed on the machine, each shown by its Name.
        /// UpdateFormatTool later selects an item by comparing that Name with the cell's font
        /// family string.
        /// </summary>
        private void BindFontFamily()
        {
            var dataSource = ComboBoxItem<System.Drawing.FontFamily>.CreateList(new System.Drawing.Text.InstalledFontCollection().Families, item => item.Name);
            ComboBoxUtils.BindList(FormatToolOfFontFamily.ComboBox, dataSource);
        }

        /// <summary>
        /// Offers a fixed list of sizes instead of free entry, so UpdateFormatTool can only show a
        /// size that appears here; a cell at 31, for example, matches no item. Each entry is
        /// labelled with the number followed by 号, so 10.5 becomes "10.5号".
        /// </summary>
        private void BindFontSize()
        {
            float[] fontSizes = new[]
            {
                #region data
                1.0f,
                2.0f,
                3.0f,
                4.0f,
                5.0f,
                5.5f,
                6.0f,
                6.5f,
                7.0f,
                7.5f,
                8.0f,
                8.5f,
                9.0f,
                9.5f,
                10.0f,
                10.5f,
                11.0f,
                11.5f,
                12.0f,
                12.5f,
                13.0f,
                13.5f,
                14.0f,
                14.5f,
                15.0f,
                15.5f,
                16.0f,
                16.5f,
                17.0f,
                17.5f,
                18.0f,
                18.5f,
                19.0f,
                19.5f,
                20.0f,
                20.5f,
                21.0f,
                21.5f,
                22.0f,
                22.5f,
                23.0f,
                23.5f,
                24.0f,
                24.5f,
                25.0f,
                25.5f,
                26.0f,
                26.5f,
                27.0f,
                27.5f,
                28.0f,
                28.5f,
                29.0f,
                29.5f,
                30.0f,
                36.0f,
                42.0f,
                48.0f,
                72.0f,
                100.0f,
                150.0f,
                300.0f,
                500.0f,
                1200.0f,
                2000.0f
                #endregion
            };
            var dataSource = ComboBoxItem<float>.CreateList(fontSizes, item => string.Format("{0}号", item));
            ComboBoxUtils.BindList(FormatToolOfFontSize.ComboBox, dataSource);
        }

        /// <summary>
        /// Zoom factors run from 3.0 down to 0.1 and are labelled as whole percentages: 1.5 gives
        /// "150%" and 0.5 gives "50%". UpdateFormatTool selects the item whose factor equals the
        /// sheet's screen scale exactly, so a scale of 0.75 selects nothing.
        /// </summary>
        private void BindZoom()
        {
            double[] zooms = new[]
            {
                3.0,
                2.0,
                1.5,
                1.2,
                1.0,
                0.9,
                0.8,
                0.7,
                0.6,
                0.5,
                0.2,
                0.1
            };
            var dataSource = ComboBoxItem<double>.CreateList(zooms, item => string.Format("{0}%", Math.Floor(item * 100)));
            ComboBoxUtils.BindList(FormatToolOfZoom.ComboBox, dataSource);
        }
        #endregion

        /// <summary>
        /// Refreshes the toolbars from the control's current sheet, column and row. Used after
        /// format changes and sheet switches, where no event supplies a target cell.
        /// </summary>
        private void UpdateFormatTool()
        {
            int sheet = this.Cell1.GetCurSheet();
            int col = this.Cell1.GetCurrentCol();
            int row = this.Cell1.GetCurrentRow();
            UpdateFormatTool(sheet, col, row);
        }

        /// <summary>
        /// Reads the given cell's font, alignment, text style, input type, sheet zoom and size, and
        /// mirrors them into the toolbar. The designer does not set CheckOnClick on these buttons,
        /// so the Checked values set here are what the click handlers later read to decide whether
        /// to add or remove a style.
        /// </summary>
        private void UpdateFormatTool(int sheet, int col, int row)
        {
            //read selected area settings
            FontStyle fontStyle = CellUtils.GetFontStyle(Cell1, sheet, col, row);
            Align align = CellUtils.GetAlign(Cell1, sheet, col, row);
            TextStyle textStyle = CellUtils.GetTextStyle(Cell1, sheet, col, row);
            InputType inputType = CellUtils.GetInputType(Cell1, sheet, col, row);
            double scale = Cell1.GetScreenScale(sheet);

            string fontFamily = CellUtils.GetFontFamily(Cell1, sheet, col, row);
            float fontSize = CellUtils.GetFontSize(Cell1, sheet, col, row);
            FormatToolOfScreen.Checked = Cell1.IsCellFontAutoZoom(col, row, sheet);
            FormatToolOfBold.Checked = fontStyle.FlagContains(FontStyle.Bold);
            FormatToolOfItalic.Checked = fontStyle.FlagContains(FontStyle.Italic);
            FormatToolOfUnderLine.Checked = fontStyle.FlagContains(FontStyle.UnderLine);
            FormatToolOfAlignLeft.Checked = align.FlagContains(Align.Left);
            FormatToolOfAlignRight.Checked = align.FlagContains(Align.Right);
            FormatToolOfAlignCenter.Checked = align.FlagContains(Align.Center);
            FormatToolOfAlignTop.Checked = align.FlagContains(Align.Top);
            FormatToolOfAlignMiddle.Checked = align.FlagContains(Align.Middle);
            FormatToolOfAlignBottom.Checked = align.FlagContains(Align.Bottom);
            // The lock button shows as pressed only for ReadOnly. Every other input type counts as
            // unlocked, which matches the test in SetLockOrUnlock.
            FormatToolOfLock.Checked = inputType == InputType.ReadOnly;
            // Wrap counts as on for any text style other than Ellipsis. FormatToolOfWrap_Click
            // only ever switches between Ellipsis and Wrap.
            FormatToolOfWrap.Checked = textStyle != TextStyle.Ellipsis;
            // Undo and redo are not toggles. Their pressed look only reports whether CellUtils
            // says a step is available.
            FormatToolOfReDo.Checked = CellUtils.CanRedo(Cell1);
            FormatToolOfUnDo.Checked = CellUtils.CanUndo(Cell1);
            // The combo boxes stay empty until EditForm_Shown binds them, so calls made before
            // then select nothing. The comparisons are exact: double for zoom, float for size and
            // string for the family name.
            ComboBoxUtils.SetSelect<ComboBoxItem<double>>(FormatToolOfZoom.ComboBox, item => item.Tag == scale);
            ComboBoxUtils.SetSelect<ComboBoxItem<float>>(FormatToolOfFontSize.ComboBox, item => item.Tag == fontSize);
            ComboBoxUtils.SetSelect<ComboBoxItem<System.Drawing.FontFamily>>(FormatToolOfFontFamily.ComboBox, item => item.Tag.Name == fontFamily);

            AssistantToolOfGridLine.Checked = CellUtils.GetGridLineState(Cell1, sheet);
            int width = 0;
            int height = 0;
            int start_col = 0;
            int start_row = 0;
            int end_col = 0;
            int end_row = 0;
            // For a merged block the boxes show the block's total size. Example: a cell in a block
            // over columns 2 to 4 with widths 30, 40 and 50 shows a width of 120. An unmerged cell
            // shows its own column width and row height.
            if (Cell1.GetMergeRange(col, row, ref start_col, ref start_row, ref end_col, ref end_row) == 1)
            {
                for (int i = start_row; i <= end_row; i++)
                {
                    height += Cell1.GetRowHeight(0, i, sheet);
                }
                for (int j = start_col; j <= end_col; j++)
                {
                    width += Cell1.GetColWidth(0, j, sheet);
                }
            }
            else
            {
                height = Cell1.GetRowHeight(0, row, sheet);
                width = Cell1.GetColWidth(0, col, sheet);
            }
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum and Maximum,
            // here the default 0 and the designer's 100000.
            this.WidthNumericUpDown.Value = width;
            this.HeightNumericUpDown.Value = height;
        }

        #region internal
        /// <summary>
        /// Prompts for a new label for the current sheet, prefilled with the existing label, and
        /// writes it back only on OK. Cancel leaves the label untouched. Reached only through tab
        /// menu id 1002.
        /// </summary>
        private void ShowSheetNameEdit()
        {
            using (SyroRex.WinForm.Dialogs.EditTextDialog dialog = new SyroRex.WinForm.Dialogs.EditTextDialog("设置页签", "名称"))
            {
                dialog.Content = Cell1.GetSheetLabel(Cell1.GetCurSheet());
                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Cell1.SetSheetLabel(Cell1.GetCurSheet(), dialog.Content);
                }
            }
        }

        /// <summary>
        /// Deletes the current sheet after a Yes confirmation and then tells the host which index
        /// was removed. The index is captured before DeleteSheet so the event reports the removed
        /// index.
        /// </summary>
        private void ShowSheetDelete()
        {
            if (MessageBox.Show("是否确定要删除该表页", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                int curSheet = Cell1.GetCurSheet();
                Cell1.DeleteSheet(curSheet, 1);
                OnCellSheetDeleted?.Invoke(this, Cell1, curSheet);
            }
        }

        /// <summary>
        /// Inserts Amount new sheets at the position chosen in SheetAddDialog. It can copy the
        /// current sheet into each new one, and it re-defines the cell and area variables that
        /// point at the current sheet. Cancel, or an Amount of zero or less, does nothing.
        /// </summary>
        private void ShowSheetAdd()
        {
            using (SheetAddDialog dialog = new SheetAddDialog())
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (dialog.ShowDialog() == DialogResult.OK && dialog.Amount > 0)
                {
                    int anchor = Cell1.GetCurSheet();
                    // Inserting before sheet 0 is refused with an error box before any sheet or
                    // variable is touched.
                    if (anchor == 0 && dialog.Position == SheetAddDialog.InsertPosition.CurrentBefore)
                    {
                        MessageBox.Show("不能在第一页之前再新建表页！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    //read cell var of anchor sheet
                    Dictionary<String, CellPosition> copyCellVars = new Dictionary<string, CellPosition>();
                    Dictionary<String, CellArea> copyAreaVars = new Dictionary<string, CellArea>();
                    // Collects only the variables whose stored sheet equals the current one. A
                    // null position or area fails the ?. comparison and is skipped. Dictionary.Add
                    // throws if GetAllVars reports the same name twice.
                    foreach (VarInfo varInfo in CellUtils.GetAllVars(Cell1))
                    {
                        if (varInfo.Type == VarType.Cell)
                        {
                            CellPosition position = CellUtils.GetCellPositionByCellVar(Cell1, varInfo.Name);
                            if (position?.Sheet == anchor)
                            {
                                copyCellVars.Add(varInfo.Name, position);
                            }
                        }
                        else if (varInfo.Type == VarType.Area)
                        {
                            CellArea area = CellUtils.GetAreaVarArea(Cell1, varInfo.Name);
                            if (area?.Sheet == anchor)
                            {
                                copyAreaVars.Add(varInfo.Name, area);
                            }
                        }
                    }
                    // The sheet count is read once, before any insert, so the Last case adds i to
                    // it instead of reading it again.
                    int sheets = Cell1.GetTotalSheets();
                    int insertIndex = 0;
                    for (int i = 0; i < dialog.Amount; i++)
                    {
                        // anchor tracks where the original sheet sits as new sheets push it right.
                        // Example with current sheet 2 and Amount 2: First inserts at 0 and 1, and
                        // anchor becomes 4. CurrentBefore inserts at 2 and then 3, anchor goes to
                        // 3 and then 4, and the new sheets end up before the original.
                        // CurrentAfter inserts at 3 and 4, and anchor stays 2. Last with 5 sheets
                        // inserts at 5 and 6.
                        switch (dialog.Position)
                        {
                            case SheetAddDialog.InsertPosition.First:
                                insertIndex = 0 + i;
                                anchor++;
                                break;
                            case SheetAddDialog.InsertPosition.CurrentBefore:
                                insertIndex = anchor;
                                anchor++;
                                break;
                            case SheetAddDialog.InsertPosition.CurrentAfter:
                                insertIndex = anchor + 1 + i;
                                break;
                            case SheetAddDialog.InsertPosition.Last:
                            default:
                                insertIndex = sheets + i;
                                break;
                        }
                        // InsertSheet runs before CopySheet, and anchor has already been moved by
                        // then, so the copy reads from the original sheet at its new index.
                        Cell1.InsertSheet(insertIndex, 1);
                        //copy format
                        if (dialog.CopyCurrentPage)
                        {
                            Cell1.CopySheet(insertIndex, anchor);
                        }
                        //copy celllvar
                        foreach (string name in copyCellVars.Keys)
                        {
                            // Each stored name is defined again on every pass, once per inserted
                            // sheet. The CellPosition and CellArea objects read before the loop
                            // are reused unchanged.
                            CellUtils.DefineCellVar(Cell1, name, copyCellVars[name]);
                        }
                        foreach (string name in copyAreaVars.Keys)
                        {
                            CellUtils.DefineAreaVar(Cell1, name, copyAreaVars[name]);
                        }
                        // Raised once per inserted sheet with that sheet's index. The copy source
                        // is anchor when CopyCurrentPage is set, and null otherwise.
                        this.OnCellSheetAdded?.Invoke(this, Cell1, insertIndex, dialog.CopyCurrentPage ? (int?)anchor : null);
                    }
                }
            }
        }
        #endregion

        #region 控件事件
        private void EditForm_Shown(object sender, EventArgs e)
        {
            //自定义控件的事件在锚定到realform后才注册上
            BindFontFamily();
            // The font, size and zoom lists are bound only when the form is shown, not in the
            // constructor. Until then the combo boxes are empty and UpdateFormatTool can select
            // nothing in them.
            BindFontSize();
            BindZoom();
        }

        private void ToolStrip_Paint(object sender, PaintEventArgs e)
        {
            //这里强制给toolstrip画个2px的边框
            ToolStrip toolStrip = (ToolStrip)sender;
            // Both strips share this handler. Only under System render mode, which the designer
            // sets for both, does it narrow the Graphics clip to all but the strip's bottom 2
            // pixels.
            if (toolStrip.RenderMode == ToolStripRenderMode.System)
            {
                e.Graphics.SetClip(new Rectangle(0, 0, toolStrip.Width, toolStrip.Height - 2));
            }
        }

        /// <summary>
        /// Applies font auto-zoom to every position in the selected area, not only the current
        /// cell. The pressed state, which UpdateFormatTool set from the current cell, decides the
        /// value: pressed passes 0 to each cell and unpressed passes 2.
        /// </summary>
        private void FormatToolOfScreen_Click(object sender, EventArgs e)
        {
            ToolStripButton button = (ToolStripButton)sender;
            var positions = CellUtils.GetCellPositions(Cell1, CellUtils.GetSelectedArea(Cell1));
            if (button.Checked)
            {
                foreach (CellPosition position in positions)
                {
                    this.Cell1.SetCellFontAutoZoom(position.Col, position.Row, position.Sheet, 0);
                }
            }
            else
            {
                foreach (CellPosition position in positions)
                {
                    this.Cell1.SetCellFontAutoZoom(position.Col, position.Row, position.Sheet, 2);
                }
            }
            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// Toggles bold on the whole selection. Checked still holds the current cell's state:
        /// pressed removes bold, unpressed adds it. In a mixed selection the current cell decides
        /// for every cell. OnCellFormatChanged then refreshes the button.
        /// </summary>
        private void FormatToolOfBold_Click(object sender, EventArgs e)
        {
            ToolStripButton button = (ToolStripButton)sender;
            if (button.Checked)
            {
                CellUtils.SelectedCellsRemoveFontStyle(Cell1, FontStyle.Bold);
            }
            else
            {
                CellUtils.SelectedCellsAppendFontStyle(Cell1, FontStyle.Bold);
            }
            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// Same pattern as bold, applied to italic.
        /// </summary>
        private void FormatToolOfItalic_Click(object sender, EventArgs e)
        {
            ToolStripButton button = (ToolStripButton)sender;
            if (button.Checked)
            {
                CellUtils.SelectedCellsRemoveFontStyle(Cell1, FontStyle.Italic);
            }
            else
            {
                CellUtils.SelectedCellsAppendFontStyle(Cell1, FontStyle.Italic);
            }
            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// Same pattern as bold, applied to underline.
        /// </summary>
        private void FormatToolOfUnderLine_Click(object sender, EventArgs e)
        {
            ToolStripButton button = (ToolStripButton)sender;
            if (button.Checked)
            {
                CellUtils.SelectedCellsRemoveFontStyle(Cell1, FontStyle.UnderLine);
            }
            else
            {
                CellUtils.SelectedCellsAppendFontStyle(Cell1, FontStyle.UnderLine);
            }
            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// Left, Center and Right exclude each other. Choosing Left first strips Right and Center
        /// and then adds Left, leaving any vertical flag alone. Clicking it while pressed removes
        /// Left and leaves no horizontal flag.
        /// </summary>
        private void FormatToolOfAlignLeft_Click(object sender, EventArgs e)
        {
            ToolStripButton button = (ToolStripButton)sender;
            if (button.Checked)
            {
                CellUtils.SelectedCellsRemoveAlign(Cell1, Align.Left);
            }
            else
            {
                CellUtils.SelectedCellsRemoveAlign(Cell1, Align.Right | Align.Center);
                CellUtils.SelectedCellsAppendAlign(Cell1, Align.Left);
            }
            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// Follows the same rule as left alignment: the other two horizontal flags are removed
        /// before Center is added.
        /// </summary>
        private void FormatToolOfAlignCenter_Click(object sender, EventArgs e)
        {
            ToolStripButton button = (ToolStripButton)sender;
            if (button.Checked)
            {
                CellUtils.SelectedCellsRemoveAlign(Cell1, Align.Center);
            }
            else
            {
                CellUtils.SelectedCellsRemoveAlign(Cell1, Align.Left | Align.Right);
                CellUtils.SelectedCellsAppendAlign(Cell1, Align.Center);
            }
            this.OnCellFormatChanged(this, Cell1);
        }

        private void FormatToolOfAlignRight_Click(object sender, EventArgs e)
        {
            ToolStripButton button = (ToolStripButton)sender;
            if (button.Checked)
            {
                CellUtils.SelectedCellsRemoveAlign(Cell1, Align.Right);
            }
            else
            {
                CellUtils.SelectedCellsRemoveAlign(Cell1, Align.Left | Align.Center);
                CellUtils.SelectedCellsAppendAlign(Cell1, Align.Right);
            }
            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// Top, Middle and Bottom form their own exclusive group and are handled like the
        /// horizontal one. Horizontal flags are never touched here.
        /// </summary>
        private void FormatToolOfAlignTop_Click(object sender, EventArgs e)
        {
            ToolStripButton button = (ToolStripButton)sender;
            if (button.Checked)
            {
                CellUtils.SelectedCellsRemoveAlign(Cell1, Align.Top);
            }
            else
            {
                CellUtils.SelectedCellsRemoveAlign(Cell1, Align.Bottom | Align.Middle);
                CellUtils.SelectedCellsAppendAlign(Cell1, Align.Top);
            }
            this.OnCellFormatChanged(this, Cell1);
        }

        private void FormatToolOfAlignMiddle_Click(object sender, EventArgs e)
        {
            ToolStripButton button = (ToolStripButton)sender;
            if (button.Checked)
            {
                CellUtils.SelectedCellsRemoveAlign(Cell1, Align.Middle);
            }
            else
            {
                CellUtils.SelectedCellsRemoveAlign(Cell1, Align.Top | Align.Bottom);
                CellUtils.SelectedCellsAppendAlign(Cell1, Align.Middle);
            }
            this.OnCellFormatChanged(this, Cell1);
        }

        private void FormatToolOfAlignBottom_Click(object sender, EventArgs e)
        {
            ToolStripButton button = (ToolStripButton)sender;
            if (button.Checked)
            {
                CellUtils.SelectedCellsRemoveAlign(Cell1, Align.Bottom);
            }
            else
            {
                CellUtils.SelectedCellsRemoveAlign(Cell1, Align.Top | Align.Middle);
                CellUtils.SelectedCellsAppendAlign(Cell1, Align.Bottom);
            }
            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// Switches the selection between exactly two text styles. Pressed, meaning any style but
        /// Ellipsis, sets Ellipsis; unpressed sets Wrap.
        /// </summary>
        private void FormatToolOfWrap_Click(object sender, EventArgs e)
        {
            ToolStripButton button = (ToolStripButton)sender;
            if (button.Checked)
            {
                CellUtils.SelectedCellsSetTextStyle(Cell1, TextStyle.Ellipsis);
            }
            else
            {
                CellUtils.SelectedCellsSetTextStyle(Cell1, TextStyle.Wrap);
            }
            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// Applies the chosen colour to the selection only on OK. Cancel changes nothing and raises
        /// no format event.
        /// </summary>
        private void FormatToolOfBackgroundColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.AllowFullOpen = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    CellUtils.SelectedCellsSetBackgroundColor(Cell1, dialog.Color);
                    this.OnCellFormatChanged(this, Cell1);
                }
            }
        }

        /// <summary>
        /// Same flow as the background colour, but it sets the text colour.
        /// </summary>
        private void FormatToolOfForeColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.AllowFullOpen = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    CellUtils.SelectedCellsSetTextColor(Cell1, dialog.Color);
                    this.OnCellFormatChanged(this, Cell1);
                }
            }
        }

        private void FormatToolOfLock_Click(object sender, EventArgs e)
        {
            SetLockOrUnlock();
        }

        private void FormatToolOfUnDo_Click(object sender, EventArgs e)
        {
            UnDo();
        }

        private void FormatToolOfReDo_Click(object sender, EventArgs e)
        {
            ReDo();
        }

        /// <summary>
        /// Acts only while the combo box has focus. UpdateFormatTool also sets these boxes through
        /// ComboBoxUtils.SetSelect while they lack focus, and this test keeps those selections from
        /// being written back to the sheet. Zoom applies to the whole current sheet, not to the
        /// selection.
        /// </summary>
        private void FormatToolOfZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox comboBox = (ToolStripComboBox)sender;
            if (comboBox.Focused)
            {
                if (comboBox.SelectedItem != null)
                {
                    ComboBoxItem<double> item = (ComboBoxItem<double>)comboBox.SelectedItem;
                    double scale = item.Tag;
                    CellUtils.SetCurrentSheetScreenScale(Cell1, scale);
                    this.OnCellFormatChanged(this, Cell1);
                }
            }
        }

        /// <summary>
        /// Same focus guard as zoom. The chosen float is applied to every selected cell.
        /// </summary>
        private void FormatToolOfFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox comboBox = (ToolStripComboBox)sender;
            if (comboBox.Focused)
            {
                if (comboBox.SelectedItem != null)
                {
                    ComboBoxItem<float> item = (ComboBoxItem<float>)comboBox.SelectedItem;
                    float fontSize = item.Tag;
                    CellUtils.SelectedCellsSetFontSize(Cell1, fontSize);
                    this.OnCellFormatChanged(this, Cell1);
                }
            }
        }

        /// <summary>
        /// Same focus guard. Only the family's Name string is stored in the cells, and
        /// UpdateFormatTool matches on that same name.
        /// </summary>
        private void FormatToolOfFontFamily_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox comboBox = (ToolStripComboBox)sender;
            if (comboBox.Focused)
            {
                if (comboBox.SelectedItem != null)
                {
                    ComboBoxItem<System.Drawing.FontFamily> item = (ComboBoxItem<System.Drawing.FontFamily>)comboBox.SelectedItem;
                    System.Drawing.FontFamily family = item.Tag;
                    CellUtils.SelectedCellsSetFontFamily(Cell1, family.Name);
                    this.OnCellFormatChanged(this, Cell1);
                }
            }
        }

        /// <summary>
        /// The text written is the menu item's own Text, so changing an item's text in the designer
        /// changes what goes into the cells.
        /// </summary>
        private void FormatToolOfWordOf1_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            SetCellWord(menuItem.Text);
        }

        private void FormatToolOfWordOf2_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            SetCellWord(menuItem.Text);
        }

        private void FormatToolOfWordOf3_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            SetCellWord(menuItem.Text);
        }

        private void FormatToolOfWordOf4_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            SetCellWord(menuItem.Text);
        }

        private void FormatToolOfWordOf5_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            SetCellWord(menuItem.Text);
        }

        private void FormatToolOfWordOf6_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            SetCellWord(menuItem.Text);
        }

        /// <summary>
        /// Writing an empty string into each selected cell clears their text.
        /// </summary>
        private void FormatToolOfWordOfClear_Click(object sender, EventArgs e)
        {
            SetCellWord(string.Empty);
        }

        /// <summary>
        /// The picture drop-down reuses the same methods as the right-click shape items, so both
        /// entry points behave the same.
        /// </summary>
        private void FormatToolOfPictureOfTriangle_Click(object sender, EventArgs e)
        {
            CellAddSjx();
        }

        private void FormatToolOfPictureOfCircle_Click(object sender, EventArgs e)
        {
            CellAddYx();
        }

        private void FormatToolOfPictureOfBox_Click(object sender, EventArgs e)
        {
            CellAddFx();
        }

        private void FormatToolOfPictureOfForwardSlash_Click(object sender, EventArgs e)
        {
            CellAddZxx();
        }

        private void FormatToolOfPictureOfBackslash_Click(object sender, EventArgs e)
        {
            CellAddFxx();
        }

        /// <summary>
        /// Runs the full ClearCellImage, which also removes the diagonal lines and the
        /// strike-through style, not only pictures.
        /// </summary>
        private void FormatToolOfPictureOfClear_Click(object sender, EventArgs e)
        {
            ClearCellImage();
        }

        #endregion

        /// <summary>
        /// AllowEditSheet表示是否允许对表页的编辑，包括新建，命名，删除的操作（暂时包括）
        /// 设计成属性，便于以后扩展
        /// </summary>
        public bool AllowEditSheet
        {
            get 
            { 
                return this._allowEditSheet;
            }
            set
            {
                this._allowEditSheet = value;
            }
        }

        public bool MenuEnabled
        {
            get
            {
                return this._menuEnabled;
            }
            set
            {
                // Work is done only on a real change, and only top-level items are set. Drop-down
                // children keep their state but cannot be reached through a disabled parent.
                if (this._menuEnabled != value)
                {
                    this._menuEnabled = value;
                    foreach (ToolStripItem item in CellMenu.Items)
                    {
                        item.Enabled = this._menuEnabled;
                    }
                }
            }
        }

        #region OnCell events
        /// <summary>
        /// Handlers receive both the form and its cell control, so one handler shared by several
        /// forms can tell them apart.
        /// </summary>
        public delegate void CellEventHandler(EditFormV3 form, AxCell cell);
        public delegate void CellEventHandler<TArg>(EditFormV3 form, AxCell cell, TArg arg);
        /// <summary>
        /// copyFromSheetIndex is null when the new sheet was created blank.
        /// </summary>
        public delegate void CellSheetAddHandler(EditFormV3 form, AxCell cell, int addedSheetIndex, int? copyFromSheetIndex);

        /// <summary>
        /// These are public delegate fields rather than events, so the host subscribes with += and
        /// can replace a subscriber list with =.
        /// </summary>
        public CellEventHandler<int> OnCellSheetDeleted;
        public CellSheetAddHandler OnCellSheetAdded;
        /// <summary>
        /// Raised by most toolbar and menu edits. The constructor subscribes
        /// EditForm_OnCellFormatChanged here.
        /// </summary>
        public CellEventHandler OnCellFormatChanged;
        public CellEventHandler OnCellOpend;

        /// <summary>
        /// Each of these forwards the raw AxCell event args unchanged from the matching Cell1_
        /// handler below.
        /// </summary>
        public CellEventHandler<_DCell2000Events_SheetChangedEvent> OnCellSheetChanged;
        public CellEventHandler<_DCell2000Events_CheckCellChangedEvent> OnCellCheckCellChanged;
        public CellEventHandler<_DCell2000Events_SelChangedEvent> OnCellSelectChanged;
        public CellEventHandler<_DCell2000Events_EditFinishEvent> OnCellEditFinish;
        public CellEventHandler<_DCell2000Events_MouseLClickEvent> OnCellMouseLClick;
        public CellEventHandler<_DCell2000Events_MouseDClickEvent> OnCellMouseDClick;
        public CellEventHandler<_DCell2000Events_AllowMoveEvent> OnCellCellMove;
        public CellEventHandler<_DCell2000Events_KeyDownEvent> OnCellKeyDown;
        #endregion

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="content">文件二进制流数组</param>
        public void OpenCell(byte[] content)
        {
            // Undo history is cleared before the new content goes in, so undo cannot step back
            // into the previous document. The redraw and Goto happen before OnCellOpend, so its
            // subscribers see the loaded sheet with the cursor already moved.
            CellUtils.ClearUnDo(Cell1);
            CellUtils.SetContent(Cell1, content);
            Cell1.ReDraw();
            CellUtils.Goto(Cell1, 0, 1, 1);
            this.OnCellOpend?.Invoke(this, Cell1);
        }

        /// <summary>
        /// 获取当前文档的二进制流
        /// </summary>
        /// <returns></returns>
        public byte[] GetCellContent()
        {
            // SaveEdit runs first so text still being typed in a cell is part of the saved buffer.
            // SaveToBuffer fills an object that is cast to a byte array, the same form OpenCell
            // accepts.
            Cell1.SaveEdit();
            object buf = null;
            Cell1.SaveToBuffer(ref buf);
            return (byte[])buf;
        }

        [Obsolete("请用GetCell")]
        /// <summary>
        /// 访问Cell控件
        /// </summary>
        /// <param name="editFunc"></param>
        public void AccessCell(Action<AxCell> editFunc)
        {
            editFunc(this.Cell1);
        }

        /// <summary>
        /// Returns the live control, not a copy. Changes made through it do not raise
        /// OnCellFormatChanged or refresh the toolbar.
        /// </summary>
        public AxCell GetCell()
        {
            return this.Cell1;
        }

        /// <summary>
        /// 设置页签行列号显示
        /// </summary>
        /// <param name="status"></param>
        public void SetColRowNumberVisible(bool status)
        {
            // Applies the setting to every sheet, from 0 to GetTotalSheets() minus 1.
            for (int i = 0; i < Cell1.GetTotalSheets(); i++)
            {
                Cell1.ShowSideLabel(status ? 1 : 0, i);// 显示行号
                Cell1.ShowTopLabel(status ? 1 : 0, i);// 显示列号
            }
        }

        /// <summary>
        /// 设置工具栏1的可见性
        /// </summary>
        /// <param name="status"></param>
        public void SetTool1Visible(bool status)
        {
            // Panel1 holds the format strip. Panel2, used by the tool-2 methods, holds the
            // assistant strip and the size boxes.
            this.Panel1.Visible = status;
        }

        /// <summary>
        /// 设置工具栏2的可见性
        /// </summary>
        /// <param name="status"></param>
        public void SetTool2Visible(bool status)
        {
            this.Panel2.Visible = status;
        }

        /// <summary>
        /// 设置工具栏1的可用性
        /// </summary>
        /// <param name="status"></param>
        public void SetTool1Enabled(bool status)
        {
            Panel1.Enabled = status;
        }

        /// <summary>
        /// 设置工具栏2的可用性
        /// </summary>
        /// <param name="status"></param>
        public void SetTool2Enabled(bool status)
        {
            Panel2.Enabled = status;
        }

        /// <summary>
        /// 导出Excel(必须先安装Office)
        /// </summary>
        /// <param name="fileName"></param>
        public void ExportExcel(string fileName)
        {
            CellUtils.ExportExcel(Cell1, fileName);
        }

        /// <summary>
        /// 导出为PDF
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="color"></param>
        public void ExportPdf(string fileName, bool color = true)
        {
            CellUtils.ExportPdf(Cell1, fileName, color);
        }

        /// <summary>
        /// 剪切
        /// </summary>
        public void Cut()
        {
            // Cut and Copy raise no format event; Paste does.
            CellUtils.SelectedCellsCut(Cell1);
        }

        /// <summary>
        /// 复制
        /// </summary>
        public void Copy()
        {
            CellUtils.SelectedCellsCopy(Cell1);
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        public void Paste()
        {
            // Pastes everything, with both flags true. These are the values the PasteWhat dialog
            // exposes as SameSize and SkipBlank.
            CellUtils.SelectedCellsPaste(Cell1, PasteType.All, true, true);
            this.OnCellFormatChanged?.Invoke(this, Cell1);
        }

        /// <summary>
        /// 选择性粘贴
        /// </summary>
        public void PasteWhat()
        {
            // On Cancel nothing is pasted and no format event is raised.
            using (PasteWhatDialog dialog = new PasteWhatDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    CellUtils.SelectedCellsPaste(Cell1, dialog.PasteType, dialog.SameSize, dialog.SkipBlank);
                    this.OnCellFormatChanged?.Invoke(this, Cell1);
                }
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        public void SelectAllCell()
        {
            // Starts at column 1 and row 1 because row 0 and column 0 hold the header labels that
            // EditForm_OnCellFormatChanged writes. Example: a sheet with 10 columns and 20 rows
            // selects columns 1 to 9 and rows 1 to 19.
            int cols;
            int rows;
            int sheet = Cell1.GetCurSheet();
            cols = Cell1.GetCols(sheet);
            rows = Cell1.GetRows(sheet);
            Cell1.SelectRange(1, 1, cols - 1, rows - 1); // 获取页签col, row
        }

        /// <summary>
        /// 清除文字
        /// </summary>
        public void ClearCellText()
        {
            // The clear methods share one shape: read the selection, then call ClearArea over it
            // on the current sheet. Only the last code differs: 1 here, 2 for formulas, 8 for
            // formats and 32 for all. Only ClearCellFormat raises OnCellFormatChanged afterwards.
            int sheet = Cell1.GetCurSheet();
            int start_row = 0;
            int start_col = 0;
            int end_row = 0;
            int end_col = 0;
            Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);
            Cell1.ClearArea(start_col, start_row, end_col, end_row, sheet, 1);
        }

        /// <summary>
        /// 清除图像
        /// </summary>
        public void ClearCellImage()
        {
            // Removes pictures from each selected cell one at a time through CellUtils. It then
            // clears grid-line types 6 and 7 over the range, the same types CellAddZxx and
            // CellAddFxx draw, and finally strips the DeleteLine style that the Scx menu item
            // adds. Cell1_AllowDelCell also calls this method.
            int sheet = Cell1.GetCurSheet();
            int start_row = 0;
            int start_col = 0;
            int end_row = 0;
            int end_col = 0;
            Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);
            for (int i = start_row; i <= end_row; i++)
            {
                for (int j = start_col; j <= end_col; j++)
                {
                    //需要用Cell的清理内存方法
                    CellUtils.DeleteImage(Cell1, new CellPosition() { Col = j, Row = i, Sheet = sheet });
                }
            }
            Cell1.ClearGridLine(start_col, start_row, end_col, end_row, 6);
            Cell1.ClearGridLine(start_col, start_row, end_col, end_row, 7);
            CellUtils.SelectedCellsRemoveFontStyle(Cell1, FontStyle.DeleteLine);
        }

        /// <summary>
        /// 选择图片文件方式插入图片
        /// </summary>
        public void AddImageFromFile()
        {
            // Climbs the ParentForm links to the outermost form, which becomes the owner passed to
            // SelectImageForm. A form with no parent is its own top.
            Form form = this;
            while (true)
            {
                if (form.ParentForm == null)
                {
                    break;
                }
                form = form.ParentForm;
            }
            // The callback runs when the user confirms in the non-modal picker, and it reads the
            // current position at that moment, so moving the cursor while the picker is open
            // changes the target cell. A file path is used when one is given, otherwise the
            // Picture object. Cell images also pass alignment and auto-zoom. The callback closes
            // the picker itself.
            SelectImageForm dialog = new SelectImageForm(form, SelectImageForm.FirstAction.SelectFile, (data, f) =>
            {
                CellPosition position = CellUtils.GetCurrentPosition(Cell1);
                if (data.IsFloatImage)
                {
                    if (!string.IsNullOrEmpty(data.PictureFilePath))
                    {
                        CellUtils.InsertFloatImage(Cell1, position, data.PictureFilePath);
                    }
                    else
                    {
                        CellUtils.InsertFloatImage(Cell1, position, data.Picture);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(data.PictureFilePath))
                    {
                        CellUtils.InsertImage(Cell1, position, data.PictureFilePath, data.VAlign, data.HAlign, data.AutoZoom);
                    }
                    else
                    {
                        CellUtils.InsertImage(Cell1, position, data.Picture, data.VAlign, data.HAlign, data.AutoZoom);
                    }
                }
                f.Close();
            });
            dialog.StartPosition = FormStartPosition.CenterScreen;
            // Show rather than ShowDialog, so the editor stays usable while the picker is open.
            dialog.Show(this);
        }

        /// <summary>
        /// 使用截图方式插入图片
        /// 相同方式不会重复弹出截图窗体
        /// </summary>
        public void AddImageFromCutScreen()
        {
            // Same flow as AddImageFromFile; only the picker's first action differs.
            Form form = this;
            while (true)
            {
                if (form.ParentForm == null)
                {
                    break;
                }
                form = form.ParentForm;
            }
            SelectImageForm dialog = new SelectImageForm(form, SelectImageForm.FirstAction.CutScreen, (data, f) =>
            {
                CellPosition position = CellUtils.GetCurrentPosition(Cell1);
                if (data.IsFloatImage)
                {
                    if (!string.IsNullOrEmpty(data.PictureFilePath))
                    {
                        CellUtils.InsertFloatImage(Cell1, position, data.PictureFilePath);
                    }
                    else
                    {
                        CellUtils.InsertFloatImage(Cell1, position, data.Picture);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(data.PictureFilePath))
                    {
                        CellUtils.InsertImage(Cell1, position, data.PictureFilePath, data.VAlign, data.HAlign, data.AutoZoom);
                    }
                    else
                    {
                        CellUtils.InsertImage(Cell1, position, data.Picture, data.VAlign, data.HAlign, data.AutoZoom);
                    }
                }
                f.Close();
            });
            dialog.StartPosition = FormStartPosition.CenterScreen;
            dialog.Show(this);
        }

        /// <summary>
        /// 清除公式
        /// </summary>
        public void ClearCellFormula()
        {
            int sheet = Cell1.GetCurSheet();
            int start_row = 0;
            int start_col = 0;
            int end_row = 0;
            int end_col = 0;
            Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);
            Cell1.ClearArea(start_col, start_row, end_col, end_row, sheet, 2);
        }

        /// <summary>
        /// 清除格式
        /// </summary>
        public void ClearCellFormat()
        {
            int sheet = Cell1.GetCurSheet();
            int start_row = 0;
            int start_col = 0;
            int end_row = 0;
            int end_col = 0;
            Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);
            Cell1.ClearArea(start_col, start_row, end_col, end_row, sheet, 8);
            this.OnCellFormatChanged?.Invoke(this, Cell1);
        }

        /// <summary>
        /// 清除全部
        /// </summary>
        public void ClearCellAll()
        {
            int sheet = Cell1.GetCurSheet();
            int start_row = 0;
            int start_col = 0;
            int end_row = 0;
            int end_col = 0;
            Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);

            Cell1.ClearArea(start_col, start_row, end_col, end_row, sheet, 32);
        }

        /// <summary>
        /// 格式刷
        /// </summary>
        public void FormatPainter()
        {
            // Runs the control's own format painter, then raises the format event so the toolbar
            // catches up.
            this.Cell1.FormatPainter();
            this.OnCellFormatChanged?.Invoke(this, Cell1);
        }

        /// <summary>
        /// 锁定或者解锁
        /// </summary>
        public void SetLockOrUnlock()
        {
            // Only the current cell's input type decides the direction, and the result is applied
            // to the whole selection. Example: if the current cell is ReadOnly and two other
            // selected cells are not, all three become NoControl.
            InputType inputType = CellUtils.GetCurrentCellInputType(Cell1);
            if (inputType == InputType.ReadOnly)
            {
                //如果已经锁定了，那么解锁
                CellUtils.SelectedCellsSetInputType(Cell1, InputType.NoControl);
            }
            else
            {
                //如果没有锁定，那么锁定
                CellUtils.SelectedCellsSetInputType(Cell1, InputType.ReadOnly);
            }
            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// 撤销
        /// </summary>
        public void UnDo()
        {
            // Raises the format event afterwards because an undo can change formatting, and the
            // refresh also updates the undo and redo pressed states.
            CellUtils.UnDo(Cell1);
            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// 重做
        /// </summary>
        public void ReDo()
        {
            CellUtils.ReDo(Cell1);
            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// 设置单元格文字
        /// </summary>
        /// <param name="word"></param>
        public void SetCellWord(string word)
        {
            // Writes the same string into every cell of the selection, column by column. No format
            // event is raised, so the toolbar is not refreshed.
            int start_col = 0;
            int start_row = 0;
            int end_col = 0;
            int end_row = 0;
            Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);
            int sheet = Cell1.GetCurSheet();
            for (int i = start_col; i <= end_col; i++)
            {
                for (int j = start_row; j <= end_row; j++)
                {
                    Cell1.SetCellString(i, j, sheet, word);
                }
            }
        }

        /// <summary>
        /// 在单元格内添加下标(已经存在单元格内的文字 前后用&Sub &End包裹包裹)
        /// </summary>
        /// <param name="word">要添加的文字</param>
        public void AddSubWord(string word)
        {
            // Null or empty text does nothing. The subscript and superscript buttons also reject
            // empty input in their dialog.
            if (string.IsNullOrEmpty(word))
            {
                return;
            }
            CellPosition position = CellUtils.GetCurrentPosition(Cell1);
            //开启下标显示
            CellUtils.SetCellEnableSubSup(Cell1, position, true);
            //在文字前后包裹格式，并显示
            string value = "&Sub" + word + "&End";
            // First tries to insert the tagged text at the cursor, for example word "2" becomes
            // "&Sub2&End". If CurosorInsertText returns false, the current cell's whole string is
            // replaced by the tagged text, and any earlier text in that cell is lost.
            if (!StringUtils.CurosorInsertText(value))
            {
                CellUtils.SetCellString(Cell1, position, value);
            }
        }

        /// <summary>
        /// 在单元格内添加上标(已经存在单元格内的文字 前后用&Sup &End包裹包裹)
        /// </summary>
        /// <param name="word">要添加的文字</param>
        public void AddSupWord(string word)
        {
            if (string.IsNullOrEmpty(word))
            {
                return;
            }
            CellPosition position = CellUtils.GetCurrentPosition(Cell1);
            //开启上标显示
            CellUtils.SetCellEnableSubSup(Cell1, position, true);
            //在文字前后包裹格式，并显示
            string value = "&Sup" + word + "&End";
            // Same fallback as AddSubWord, using the &Sup tag.
            if (!StringUtils.CurosorInsertText(value))
            {
                CellUtils.SetCellString(Cell1, position, value);
            }
        }

        /// <summary>
        /// Cell1增加三角形
        /// </summary>
        public void CellAddSjx()
        {
            // Acts on the current cell only, not the selection. The three shape methods differ
            // only in the fourth argument to SetCellImage: 0, 1 or 2. Each places its shape zoomed
            // and centred both ways.
            int sheet = Cell1.GetCurSheet();
            int curcol = Cell1.GetCurrentCol();
            int currow = Cell1.GetCurrentRow();
            Cell1.SetCellImage(curcol, currow, sheet, 0, (int)CellImageStyle.Zoom, (int)CellImageHalign.Center, (int)CellImageValign.Center);
        }

        /// <summary>
        /// Cell1增加圆形
        /// </summary>
        public void CellAddYx()
        {
            int sheet = Cell1.GetCurSheet();
            int curcol = Cell1.GetCurrentCol();
            int currow = Cell1.GetCurrentRow();
            Cell1.SetCellImage(curcol, currow, sheet, 1, (int)CellImageStyle.Zoom, (int)CellImageHalign.Center, (int)CellImageValign.Center);
        }

        /// <summary>
        /// Cell1增加方形
        /// </summary>
        public void CellAddFx()
        {
            int sheet = Cell1.GetCurSheet();
            int curcol = Cell1.GetCurrentCol();
            int currow = Cell1.GetCurrentRow();
            Cell1.SetCellImage(curcol, currow, sheet, 2, (int)CellImageStyle.Zoom, (int)CellImageHalign.Center, (int)CellImageValign.Center);
        }

        /// <summary>
        /// Cell1增加正斜线
        /// </summary>
        public void CellAddZxx()
        {
            // Draws line type 6 in SmallLine style over the whole selection; CellAddFxx does the
            // same with type 7. ClearCellImage clears both types.
            int start_col = 0;
            int start_row = 0;
            int end_col = 0;
            int end_row = 0;
            Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);
            Cell1.DrawGridLine(start_col, start_row, end_col, end_row, 6, (int)GridLineType.SmallLine, -1);
        }

        /// <summary>
        /// Cell1增加反斜线
        /// </summary>
        public void CellAddFxx()
        {
            int start_col = 0;
            int start_row = 0;
            int end_col = 0;
            int end_row = 0;
            Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);
            Cell1.DrawGridLine(start_col, start_row, end_col, end_row, 7, (int)GridLineType.SmallLine, -1);
        }

        /// <summary>
        /// 获取右键菜单方法
        /// 用于自定义应用场景下附加的右键菜单项
        /// </summary>
        public XFunc<List<CellAddMenuItemModel>> GetCellAddMenuFunc { get; set; }

        public enum CellAddMenuItemType
        {
            Button,
            Split
        }
        public enum CellAddMenuPosition
        {
            Top,
            Bottom
        }
        /// <summary>
        /// Describes one entry supplied by the host. Split ignores Title and Action. Button shows
        /// Title and, when clicked, runs Action on Cell1; a null Action makes the entry do nothing.
        /// </summary>
        public class CellAddMenuItemModel
        {
            public CellAddMenuItemType Type { get; set; }
            public CellAddMenuPosition AddPosition { get; set; }
            public String Title { get; set; }
            public Action<AxCell> Action { get; set; }
        }

        /// <summary>
        /// Rebuilds the host's extra entries from GetCellAddMenuFunc on every opening; a null
        /// function or null list adds none. Each entry gets a name of _add_ plus a fresh Guid,
        /// which CellMenu_Closed uses to remove it again.
        /// </summary>
        private void CellMenu_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip menu = (ContextMenuStrip)sender;
            //添加自定义的菜单项
            List<CellAddMenuItemModel> items = this.GetCellAddMenuFunc?.Invoke();
            if (items != null)
            {
                foreach (CellAddMenuItemModel item in items)
                {
                    ToolStripItem dest;
                    if (item.Type == CellAddMenuItemType.Split)
                    {
                        dest = new ToolStripSeparator();
                    }
                    else
                    {
                        dest = new ToolStripMenuItem(item.Title, null, (a, b) =>
                        {
                            item.Action?.Invoke(Cell1);
                        });
                    }
                    dest.Name = string.Format("_add_{0}", Guid.NewGuid());
                    // Top entries are each inserted at index 0, so they appear in reverse list
                    // order: entries A then B, both Top, show B above A. Bottom entries keep list
                    // order. Any other value, possible only through a cast, throws.
                    if (item.AddPosition == CellAddMenuPosition.Top)
                    {
                        menu.Items.Insert(0, dest);
                    }
                    else if (item.AddPosition == CellAddMenuPosition.Bottom)
                    {
                        menu.Items.Add(dest);
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("AddPosition");
                    }
                }
            }
            //设置菜单是否禁用
            foreach (ToolStripItem item in menu.Items)
            {
                // Includes the entries just added, so a disabled menu disables the host's entries
                // too.
                item.Enabled = this._menuEnabled;
            }
        }

        private void CellMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Removes every item whose name starts with _add_ when the menu closes, so host
            // entries never pile up across openings. Matches are collected first because Items
            // cannot be changed while it is being enumerated. Items without a name are skipped.
            ContextMenuStrip menu = (ContextMenuStrip)sender;
            //移除掉自定义的菜单项
            List<ToolStripItem> delItems = new List<ToolStripItem>();
            foreach (ToolStripItem item in menu.Items)
            {
                if (item.Name?.StartsWith("_add_") ?? false)
                {
                    delItems.Add(item);
                }
            }
            if (delItems.Count > 0)
            {
                foreach (ToolStripItem item in delItems)
                {
                    menu.Items.Remove(item);
                }
            }
        }

        private void CellMenuAddPictureCutScreen_Click(object sender, EventArgs e)
        {
            AddImageFromCutScreen();
        }

        private void CellMenuOfAddImageOfFromFile_Click(object sender, EventArgs e)
        {
            AddImageFromFile();
        }

        private void CellMenuOfAddImageOf3jx_Click(object sender, EventArgs e)
        {
            CellAddSjx();
        }

        private void CellMenuOfAddImageOfYx_Click(object sender, EventArgs e)
        {
            CellAddYx();
        }

        private void CellMenuOfAddImageOfFx_Click(object sender, EventArgs e)
        {
            CellAddFx();
        }

        private void CellMenuOfAddImageOfScx_Click(object sender, EventArgs e)
        {
            // Applies strike-through as a font style on the whole selection and redraws directly.
            // No format event is raised here.
            CellUtils.SelectedCellsAppendFontStyle(Cell1, FontStyle.DeleteLine);
            Cell1.ReDraw();
        }

        private void CellMenuOfAddImageOfZxx_Click(object sender, EventArgs e)
        {
            CellAddZxx();
        }

        private void CellMenuOfAddImageOfFxx_Click(object sender, EventArgs e)
        {
            CellAddFxx();
        }

        #region button event handler
        private void CellMenuOfCut_Click(object sender, EventArgs e)
        {
            Cut();
        }

        private void CellMenuOfCopy_Click(object sender, EventArgs e)
        {
            Copy();
        }

        private void CellMenuOfPaste_Click(object sender, EventArgs e)
        {
            Paste();
        }

        private void CellMenuOfPasteWaht_Click(object sender, EventArgs e)
        {
            PasteWhat();
        }

        private void CellMenuOfFormatPainter_Click(object sender, EventArgs e)
        {
            FormatPainter();
        }

        private void CellMenuOfLock_Click(object sender, EventArgs e)
        {
            SetLockOrUnlock();
        }

        private void CellMenuOfDeleteImage_Click(object sender, EventArgs e)
        {
            ClearCellImage();
        }

        private void CellMenuOfLinkOfSystemInfo_Click(object sender, EventArgs e)
        {
        }

        private void CellMenuOfLinkOfClear_Click(object sender, EventArgs e)
        {
        }

        private void CellMenuOfFormula_Click(object sender, EventArgs e)
        {
            // Opens the control's formula wizard on the current cell. The assistant strip's
            // formula button does the same.
            Cell1.FormulaWizard(Cell1.GetCurrentCol(), Cell1.GetCurrentRow());
        }

        private void CellMenuOfCellFormat_Click(object sender, EventArgs e)
        {
            Cell1.CellPropertyDlg();
        }

        private void CellMenuOfCellPage_Click(object sender, EventArgs e)
        {
            this.Cell1.PrintPageSetup();
        }
        #endregion
        /// <summary>
        /// 助手栏的单元格高度输入框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssistantToolOfCellHeightEditor_ValueChanged(object sender, EventArgs e)
        {
            // Acts only while the box has focus, so values written by UpdateFormatTool are
            // ignored. Every row in the selection gets the full height. Unlike the width editor,
            // there is no merged-block handling.
            if (this.HeightNumericUpDown.Focused)
            {
                int height = Convert.ToInt32(this.HeightNumericUpDown.Value);
                int start_col = 0;
                int start_row = 0;
                int end_col = 0;
                int end_row = 0;
                this.Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);
                int sheet = Cell1.GetCurSheet();
                for (int i = start_row; i <= end_row; i++)
                {
                    this.Cell1.SetRowHeight(0, height, i, sheet);
                }
            }
        }

        /// <summary>
        /// 助手栏的单元格宽度输入框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssistantToolOfCellWidthEditor_ValueChanged(object sender, EventArgs e)
        {
            if (this.WidthNumericUpDown.Focused)
            {
                int width = Convert.ToInt32(this.WidthNumericUpDown.Value);
                int col = this.Cell1.GetCurrentCol();
                int row = this.Cell1.GetCurrentRow();
                int sheet = Cell1.GetCurSheet();
                //当前单元格所在的合并区域
                int start_col = 0;
                int start_row = 0;
                int end_col = 0;
                int end_row = 0;
                // For a merged block the typed value is the whole block's width, and only the last
                // column absorbs the change. Example: columns of 30, 40 and 50 (total 120) with
                // 150 typed give the last column 150 − 120 + 50 = 80. A value below the other
                // columns' sum, here 70, gives that column zero or less.
                if (Cell1.GetMergeRange(col, row, ref start_col, ref start_row, ref end_col, ref end_row) == 1)
                {
                    //自动修改合并区域的宽度
                    int oldWidth = 0;
                    for (int j = start_col; j <= end_col; j++)
                    {
                        oldWidth += Cell1.GetColWidth(0, j, sheet);
                    }
                    //setcolwidth处理比例缩放存在问题,
                    Cell1.SetColWidth(0, width - oldWidth + Cell1.GetColWidth(0, end_col, sheet), end_col, sheet);
                }
                else
                {
                    // An unmerged cell changes only the current column, not every selected column.
                    Cell1.SetColWidth(0, width, col, sheet);
                }
            }
        }

        /// <summary>
        /// 插入列按钮
        /// 在现有(横向)矩形当前(横向)区域插入(指选中区域为列时)列(从表左侧开始计数，此列后的列依次后移)
        /// 在现有(横向)矩形当前(纵向)区域插入(指选中区域为行时)列(从表左侧开始计数，此列后的列依次后移)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssistantToolOfInsertCol_Click(object sender, EventArgs e)
        {
            int sheet = Cell1.GetCurSheet();
            int start_col = 0;
            int start_row = 0;
            int end_col = 0;
            int end_row = 0;
            this.Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);
            // Inserts as many columns as the selection is wide, at its first column. Example: with
            // columns 3 to 5 selected, 3 columns are inserted at 3.
            this.Cell1.InsertCol(start_col, (end_col - start_col) + 1, sheet);

            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// 插入行按钮
        /// 在现有(横向)矩形当前(横向)区域插入(指选中区域为列时)行(从表上侧开始计数，此行后的行依次下移)
        /// 在现有(横向)矩形当前(纵向)区域插入(指选中区域为行时)行(从表上侧开始计数，此行后的行依次下移)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssistantToolOfInsertRow_Click(object sender, EventArgs e)
        {
            int sheet = Cell1.GetCurSheet();
            int start_col = 0;
            int start_row = 0;
            int end_col = 0;
            int end_row = 0;
            this.Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);
            // Row counterpart: inserts as many rows as the selection is tall, at its first row.
            this.Cell1.InsertRow(start_row, (end_row - start_row) + 1, sheet);

            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// 追加列按钮
        /// 在现有表当前(横向)区域右侧追加(指选中区域为列时)列
        /// 在现有表当前(纵向)区域右侧追加(指选中区域为行时)列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssistantToolOfAppendCol_Click(object sender, EventArgs e)
        {
            int sheet = Cell1.GetCurSheet();
            int start_col = 0;
            int start_row = 0;
            int end_col = 0;
            int end_row = 0;
            this.Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);

            // Appends after the last column, at index GetCols, as many columns as the selection is
            // wide. Example: a 10-column sheet with columns 2 to 4 selected gets 3 new columns
            // starting at 10.
            int colCount = this.Cell1.GetCols(sheet);
            this.Cell1.InsertCol(colCount, (end_col - start_col) + 1, sheet);

            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// 追加行按钮
        /// 在现有表当前(横向)区域下侧追加(指选中区域为列时)行
        /// 在现有表当前(纵向)区域下侧追加(指选中区域为行时)行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssistantToolOfAppendRow_Click(object sender, EventArgs e)
        {
            int sheet = Cell1.GetCurSheet();
            int start_col = 0;
            int start_row = 0;
            int end_col = 0;
            int end_row = 0;
            this.Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);

            // Row counterpart: appends as many rows as the selection is tall, starting at index
            // GetRows.
            int rowCount = this.Cell1.GetRows(sheet);
            this.Cell1.InsertRow(rowCount, (end_row - start_row) + 1, sheet);

            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// 删除列按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssistantToolOfDeleteCol_Click(object sender, EventArgs e)
        {
            int sheet = Cell1.GetCurSheet();
            int start_col = 0;
            int start_row = 0;
            int end_col = 0;
            int end_row = 0;
            this.Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);
            // Deletes the selected columns: the count is end minus start plus one, starting at the
            // first selected column.
            this.Cell1.DeleteCol(start_col, (end_col - start_col) + 1, sheet);

            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// 删除行按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssistantToolOfDeleteRow_Click(object sender, EventArgs e)
        {
            int sheet = Cell1.GetCurSheet();
            int start_col = 0;
            int start_row = 0;
            int end_col = 0;
            int end_row = 0;
            this.Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);
            this.Cell1.DeleteRow(start_row, (end_row - start_row) + 1, sheet);

            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// 合并单元格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssistantToolOfMergeCell_Click(object sender, EventArgs e)
        {
            int sheet = Cell1.GetCurSheet();
            int start_col = 0;
            int start_row = 0;
            int end_col = 0;
            int end_row = 0;
            this.Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);
            // Merges the whole selection into one block.
            this.Cell1.MergeCells(start_col, start_row, end_col, end_row);
            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// 拆分合并单元格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssistantToolOfUnMergeCell_Click(object sender, EventArgs e)
        {
            int sheet = Cell1.GetCurSheet();
            int start_col = 0;
            int start_row = 0;
            int end_col = 0;
            int end_row = 0;
            this.Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);
            int cell_start_col = 0;
            int cell_start_row = 0;
            int cell_end_col = 0;
            int cell_end_row = 0;
            // Looks up the block around each selected cell and unmerges it. A block that covers
            // several selected cells is passed to UnmergeCells once for each of them.
            for (int i = start_col; i <= end_col; i++)
            {
                for (int j = start_row; j <= end_row; j++)
                {
                    Cell1.GetMergeRange(i, j, ref cell_start_col, ref cell_start_row, ref cell_end_col, ref cell_end_row);
                    Cell1.UnmergeCells(cell_start_col, cell_start_row, cell_end_col, cell_end_row);
                }
            }
            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// 多行合并
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssistantToolOfMergeRows_Click(object sender, EventArgs e)
        {
            int sheet = Cell1.GetCurSheet();
            int start_col = 0;
            int start_row = 0;
            int end_col = 0;
            int end_row = 0;
            this.Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);
            // Merges each selected row on its own across the selected columns. Example: a
            // selection 3 columns wide and 4 rows tall becomes 4 one-row blocks, each 3 columns
            // wide.
            for (int i = start_row; i <= end_row; i++)
            {
                this.Cell1.MergeCells(start_col, i, end_col, i);
            }
            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// 多列合并
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssistantToolOfMergeCols_Click(object sender, EventArgs e)
        {
            int sheet = Cell1.GetCurSheet();
            int start_col = 0;
            int start_row = 0;
            int end_col = 0;
            int end_row = 0;
            this.Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);
            // Column counterpart: each selected column becomes its own block spanning the selected
            // rows.
            for (int i = start_col; i <= end_col; i++)
            {
                this.Cell1.MergeCells(i, start_row, i, end_row);
            }
            this.OnCellFormatChanged(this, Cell1);
        }


        /// <summary>
        /// 设置表页大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssistantToolOfSheetSize_Click(object sender, EventArgs e)
        {
            int sheet = Cell1.GetCurSheet();
            int col = this.Cell1.GetCurrentCol();
            int row = this.Cell1.GetCurrentRow();
            // Trims or extends the sheet so the current cell becomes the last one. Example:
            // current column 5 and row 8 leave 9 rows and 6 columns, and anything beyond is cut
            // off.
            this.Cell1.SetRows(row + 1, sheet);
            this.Cell1.SetCols(col + 1, sheet);
            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// 画线类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssistantToolOfGridLine_Click(object sender, EventArgs e)
        {
            // Flips the current sheet's background grid, using the pressed state that
            // UpdateFormatTool read from GetGridLineState.
            if (AssistantToolOfGridLine.Checked)
            {
                int sheet = Cell1.GetCurSheet();
                CellUtils.SetGridLineState(Cell1, sheet, false);
            }
            else
            {
                int sheet = Cell1.GetCurSheet();
                CellUtils.SetGridLineState(Cell1, sheet, true);
            }
            this.OnCellFormatChanged(this, Cell1);
        }

        /// <summary>
        /// 横向求和
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssistantToolOfSumH_Click(object sender, EventArgs e)
        {
            int sheet = Cell1.GetCurSheet();
            int start_col = 0;
            int start_row = 0;
            int end_col = 0;
            int end_row = 0;
            Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);

            // Needs at least two columns, because the last selected column receives the totals and
            // the rest are summed. Otherwise BizException is thrown before any formula is set.
            if (start_col == end_col)
            {
                throw new SyroRex.Exceptions.BizException("请选择一个矩形区域！");
            }

            for (int i = start_row; i <= end_row; i++)
            {
                // Each selected row gets a sum over its cells from start_col to end_col − 1,
                // placed in end_col. Example: columns 1 to 4 on row 2 put
                // sum(label(1,2):label(3,2)) into column 4, row 2, with the labels built by
                // CellToLabel.
                string formula = "sum(" + this.Cell1.CellToLabel(start_col, i) + ":" + this.Cell1.CellToLabel(end_col - 1, i) + ")";
                this.Cell1.SetFormula(end_col, i, sheet, formula);
            }
        }

        /// <summary>
        /// 纵向求和
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssistantToolOfSumV_Click(object sender, EventArgs e)
        {
            int sheet = Cell1.GetCurSheet();
            int start_col = 0;
            int start_row = 0;
            int end_col = 0;
            int end_row = 0;
            Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);

            if (start_row == end_row)
            {
                throw new SyroRex.Exceptions.BizException("请选择一个矩形区域！");
            }
            for (int i = start_col; i <= end_col; i++)
            {
                // Column counterpart: each selected column sums start_row to end_row − 1 into
                // end_row.
                string formula = "sum(" + this.Cell1.CellToLabel(i, start_row) + ":" + this.Cell1.CellToLabel(i, end_row - 1) + ")";
                this.Cell1.SetFormula(i, end_row, sheet, formula);
            }
        }

        /// <summary>
        /// 纵横双向求和
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssistantToolOfSum_Click(object sender, EventArgs e)
        {
            int sheet = Cell1.GetCurSheet();
            int start_col = 0;
            int start_row = 0;
            int end_col = 0;
            int end_row = 0;
            Cell1.GetSelectRange(ref start_col, ref start_row, ref end_col, ref end_row);

            // A one-row or one-column selection has no block to total both ways.
            if (start_row == end_row || start_col == end_col)
            {
                throw new SyroRex.Exceptions.BizException("请选择一个矩形区域！");
            }

            string formula;
            // Three passes: row totals into end_col, column totals into end_row, then the corner.
            // Cell (end_col, end_row) is written by both loops and then overwritten with the sum
            // of the whole block above and to its left. Example: columns 1 to 3 and rows 1 to 3
            // put the sum of the block (1,1) to (2,2) into (3,3).
            for (int i = start_row; i <= end_row; i++)
            {
                formula = "sum(" + this.Cell1.CellToLabel(start_col, i) + ":" + this.Cell1.CellToLabel(end_col - 1, i) + ")";
                this.Cell1.SetFormula(end_col, i, sheet, formula);
            }
            for (int i = start_col; i <= end_col; i++)
            {
                formula = "sum(" + this.Cell1.CellToLabel(i, start_row) + ":" + this.Cell1.CellToLabel(i, end_row - 1) + ")";
                this.Cell1.SetFormula(i, end_row, sheet, formula);
            }
            formula = "sum(" + this.Cell1.CellToLabel(start_col, start_row) + ":" + this.Cell1.CellToLabel(end_col - 1, end_row - 1) + ")";
            this.Cell1.SetFormula(end_col, end_row, sheet, formula);
        }

        /// <summary>
        /// 公式按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssistantToolOfFormula_Click(object sender, EventArgs e)
        {
            Cell1.FormulaWizard(Cell1.GetCurrentCol(), Cell1.GetCurrentRow());
        }

        #region cell handler
        /// <summary>
        /// 当移动时改变工具栏字体区域的状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cell1_AllowMove(object sender, _DCell2000Events_AllowMoveEvent e)
        {
            int sheet = Cell1.GetCurSheet();

            // Uses the event's new column and row instead of asking the control for its current
            // cell, so the toolbar reflects the cell being moved to.
            UpdateFormatTool(sheet, e.newcol, e.newrow);
            this.OnCellCellMove?.Invoke(this, Cell1, e);
        }

        /// <summary>
        /// 选择的单元格区域改变时，激活事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cell1_SelChanged(object sender, _DCell2000Events_SelChangedEvent e)
        {
            this.OnCellSelectChanged?.Invoke(this, Cell1, e);
        }

        /// <summary>
        /// 切换页签
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cell1_SheetChanged(object sender, _DCell2000Events_SheetChangedEvent e)
        {
            this.UpdateFormatTool();
            this.OnCellSheetChanged?.Invoke(this, Cell1, e);
        }

        private void Cell1_ChangeCell(object sender, _DCell2000Events_ChangeCellEvent e)
        {
        }

        /// <summary>
        /// 指定右击区域,强制弹出菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cell1_MenuStart(object sender, _DCell2000Events_MenuStartEvent e)
        {
            // Without AllowEditSheet this handler does nothing, so neither the form's menu nor the
            // tab entries are handled here.
            if (this._allowEditSheet)
            {
                //并非后添加的优先级就一定高
                if (e.section == 1) //右键点击单元格
                {
                    //branch menu
                    ((AxCell)sender).ContextMenuStrip?.Show(Cursor.Position);
                }
                else if (e.section == 5)    //右键页签标签
                {
                    // The ids 1001, 1002 and 1003 must match the cases in Cell1_MenuCommand, which
                    // map them to add, rename and delete.
                    this.Cell1.AddPopMenu(1001, "新建表页", 0);
                    this.Cell1.AddPopMenu(1002, "重命名表页", 0);
                    this.Cell1.AddPopMenu(1003, "删除表页", 0);
                }
            }
        }

        /// <summary>
        /// 菜单单击，主要用于页签管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cell1_MenuCommand(object sender, _DCell2000Events_MenuCommandEvent e)
        {
            // Same gate as MenuStart, so an id arriving while AllowEditSheet is false is dropped.
            // Other ids are ignored.
            if (this._allowEditSheet)
            {
                switch (e.itemid)
                {
                    case 1001:
                        this.ShowSheetAdd();
                        break;
                    case 1002:
                        this.ShowSheetNameEdit();
                        break;
                    case 1003:
                        this.ShowSheetDelete();
                        break;
                }
            }
        }

        //无法通过CheckCellChanged来判断switch,因为switch的赋值还没有改

        /// <summary>
        /// 单击单元格的时候，触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cell1_CheckCellChanged(object sender, _DCell2000Events_CheckCellChangedEvent e)
        {
            // Passes the sender cast to AxCell. This handler was subscribed by InitializeComponent
            // before the CellHandlers one, so the host hears the change first.
            this.OnCellCheckCellChanged?.Invoke(this, (AxCell)sender, e);
        }

        /// <summary>
        /// 当单元格编辑以后，会触发此事件，具体可查询帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cell1_EditFinish(object sender, _DCell2000Events_EditFinishEvent e)
        {
            this.OnCellEditFinish?.Invoke(this, (AxCell)sender, e);
        }

        private void Cell1_MouseLClick(object sender, _DCell2000Events_MouseLClickEvent e)
        {
            this.OnCellMouseLClick?.Invoke(this, (AxCell)sender, e);
        }

        private void Cell1_KeyDownEvent(object sender, _DCell2000Events_KeyDownEvent e)
        {
            this.OnCellKeyDown?.Invoke(this, (AxCell)sender, e);
        }

        /// <summary>
        /// 双击单元格的时候，触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cell1_MouseDClick(object sender, _DCell2000Events_MouseDClickEvent e)
        {
            this.OnCellMouseDClick?.Invoke(this, Cell1, e);
        }

        /// <summary>
        /// 删除单元格前激发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cell1_AllowDelCell(object sender, _DCell2000Events_AllowDelCellEvent e)
        {
            // Before a delete, runs ClearCellImage on the current selection, which clears
            // pictures, grid-line types 6 and 7 and strike-through. The event args are not
            // consulted.
            ClearCellImage();
        }

        private void Cell1_OnCut(object sender, _DCell2000Events_OnCutEvent e)
        {
            // Marks the control's own cut event as processed through SetEventProcessed. The form's
            // cut path is Cut through CellUtils, reached from the menu item bound to Ctrl+X.
            Cell1.SetEventProcessed(true);
        }

        private void Cell1_OnCopy(object sender, _DCell2000Events_OnCopyEvent e)
        {
            Cell1.SetEventProcessed(true);
        }

        private void Cell1_OnPaste(object sender, _DCell2000Events_OnPasteEvent e)
        {
            Cell1.SetEventProcessed(true);
        }

        private void Cell1_OnDelFloatImage(object sender, _DCell2000Events_OnDelFloatImageEvent e)
        {
            // Deletes the float image by sheet and name, then empties the image slot at imgIndex
            // through CellUtils.
            Cell1.DeleteFloatImage(e.sheet, e.name);
            //清理悬挂的内存对象
            CellUtils.SetImageToEmpty(Cell1, e.imgIndex);
        }
        #endregion

        /// <summary>
        /// Redraws the sheet, then restores the header labels on the current sheet. Each column in
        /// row 0 gets CellUtils.GetExcelColumnName of its index, and each row in column 0 gets its
        /// index as text. A cell is rewritten only when its text differs. Cell (0,0) is covered by
        /// both loops and ends with "0" from the second. The toolbar is refreshed last so it reads
        /// the final state.
        /// </summary>
        private void EditForm_OnCellFormatChanged(object sender, AxCell e)
        {
            Cell1.ReDraw();
            int col = 0;
            int row = 0;
            int sheet = this.Cell1.GetCurSheet();
            int rows = this.Cell1.GetRows(sheet);
            int cols = this.Cell1.GetCols(sheet);
            //处理存表时，行列号消失问题
            row = 0;
            for (col = 0; col < cols; col++)
            {
                String value = this.Cell1.GetCellString(col, row, sheet);
                string name = CellUtils.GetExcelColumnName(col);
                if (name != value)
                {
                    this.Cell1.S(col, row, sheet, name);
                }
            }
            col = 0;
            for (row = 0; row < rows; row++)
            {
                String value = this.Cell1.GetCellString(col, row, sheet);
                if (row.ToString() != value)
                {
                    this.Cell1.S(col, row, sheet, row.ToString());
                }
            }
            this.UpdateFormatTool();
        }

        /// <summary>
        /// 覆盖cell控件的菜单功能
        /// </summary>
        /// <param name="menu"></param>
        public void SetMenu(ContextMenuStrip menu)
        {
            ((Control)this.Cell1).ContextMenuStrip = menu;
        }

        /// <summary>
        /// 设置为默认菜单
        /// </summary>
        public void SetDefaultMenu()
        {
            ((Control)this.Cell1).ContextMenuStrip = CellMenu;
        }

        private void ClearTextMenuItem_Click(object sender, EventArgs e)
        {
            ClearCellText();
        }

        private void ClearImageMenuItem_Click(object sender, EventArgs e)
        {
            ClearCellImage();
        }

        private void ClearExcelFormulaMenuItem_Click(object sender, EventArgs e)
        {
            ClearCellFormula();
        }

        private void ClearFormatMenuItem_Click(object sender, EventArgs e)
        {
            ClearCellFormat();
        }

        private void ClearAllMenuItem_Click(object sender, EventArgs e)
        {
            ClearCellAll();
        }

        private void SubToolButton_Click(object sender, EventArgs e)
        {
            // Asks for the subscript text in a dialog whose validator rejects empty input, and
            // passes it to AddSubWord only on OK.
            using (SyroRex.WinForm.Dialogs.EditTextDialog dialog = new SyroRex.WinForm.Dialogs.EditTextDialog("请输入下标文字", "文字", null, content => !string.IsNullOrEmpty(content)))
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    AddSubWord(dialog.Content);
                }
            }
        }

        private void SupToolButton_Click(object sender, EventArgs e)
        {
            // Superscript counterpart: the text goes to AddSupWord only on OK.
            using (SyroRex.WinForm.Dialogs.EditTextDialog dialog = new SyroRex.WinForm.Dialogs.EditTextDialog("请输入上标文字", "文字", null, content => !string.IsNullOrEmpty(content)))
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    AddSupWord(dialog.Content);
                }
            }
        }

        private void PaintBorder(int type)
        {
            // The line style is the picked index plus 2: the first entry gives 2 and the eleventh,
            // index 10, gives 12. The selection's corners go to DrawGridLine with the given type
            // and the constant −1.
            int LineStyle = this.BorderLineComboBox.Items.IndexOf(this.BorderLineComboBox.SelectedItem) + 2;
            int startX = 0;
            int startY = 0;
            int endX = 0;
            int endY = 0;
            this.Cell1.GetSelectRange(ref startX, ref startY, ref endX, ref endY);
            this.Cell1.DrawGridLine(startX, startY, endX, endY, type, LineStyle, -1);
        }

        private void EraseBorder(int type)
        {
            // Erasing is drawing with style 0 over the selection, using the same type and −1 as
            // PaintBorder.
            int startX = 0;
            int startY = 0;
            int endX = 0;
            int endY = 0;
            this.Cell1.GetSelectRange(ref startX, ref startY, ref endX, ref endY);
            this.Cell1.DrawGridLine(startX, startY, endX, endY, type, 0, -1);
        }

        private void AssistantToolOfBorder_Click(object sender, EventArgs e)
        {
            // The main Border button and the drop-down's grid-line item both draw All; the erase
            // buttons mirror this. Types 6 and 7 below reuse the codes CellAddZxx and CellAddFxx
            // pass, but with the picker's style instead of SmallLine.
            PaintBorder((int)GridLineBorderType.All);
        }

        private void AssistantToolOfBorderOfGirdLine_Click(object sender, EventArgs e)
        {
            PaintBorder((int)GridLineBorderType.All);
        }

        private void AssistantToolOfBorderOfBorderLine_Click(object sender, EventArgs e)
        {
            PaintBorder((int)GridLineBorderType.AreaBorder);
        }

        private void AssistantToolOfBorderOfLeftLine_Click(object sender, EventArgs e)
        {
            PaintBorder((int)GridLineBorderType.CellLeftBorder);
        }

        private void AssistantToolOfBorderOfRightLine_Click(object sender, EventArgs e)
        {
            PaintBorder((int)GridLineBorderType.CellRightBorder);
        }

        private void AssistantToolOfBorderOfTopLine_Click(object sender, EventArgs e)
        {
            PaintBorder((int)GridLineBorderType.CellTopBorder);
        }

        private void AssistantToolOfBorderOfBottomLine_Click(object sender, EventArgs e)
        {
            PaintBorder((int)GridLineBorderType.CellBottomBorder);
        }

        private void AssistantToolOfBorderOfZxx_Click(object sender, EventArgs e)
        {
            PaintBorder(6);
        }

        private void AssistantToolOfBorderOfFxx_Click(object sender, EventArgs e)
        {
            PaintBorder(7);
        }

        private void AssistantToolOfBorderErase_Click(object sender, EventArgs e)
        {
            EraseBorder((int)GridLineBorderType.All);
        }

        private void AssistantToolOfBorderEraseOfGirdLine_Click(object sender, EventArgs e)
        {
            EraseBorder((int)GridLineBorderType.All);
        }

        private void AssistantToolOfBorderEraseOfBorderLine_Click(object sender, EventArgs e)
        {
            EraseBorder((int)GridLineBorderType.AreaBorder);
        }

        private void AssistantToolOfBorderEraseOfLeftLine_Click(object sender, EventArgs e)
        {
            EraseBorder((int)GridLineBorderType.CellLeftBorder);
        }

        private void AssistantToolOfBorderEraseOfRightLine_Click(object sender, EventArgs e)
        {
            EraseBorder((int)GridLineBorderType.CellRightBorder);
        }

        private void AssistantToolOfBorderEraseOfTopLine_Click(object sender, EventArgs e)
        {
            EraseBorder((int)GridLineBorderType.CellTopBorder);
        }

        private void AssistantToolOfBorderEraseOfBottomLine_Click(object sender, EventArgs e)
        {
            EraseBorder((int)GridLineBorderType.CellBottomBorder);
        }

        private void AssistantToolOfBorderEraseOfZxx_Click(object sender, EventArgs e)
        {
            EraseBorder(6);
        }

        private void AssistantToolOfBorderEraseOfFxx_Click(object sender, EventArgs e)
        {
            EraseBorder(7);
        }
    }
}
