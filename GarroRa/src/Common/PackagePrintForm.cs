/*
 * A dialog where the user ticks nodes, chooses which of three document kinds to print for each,
 * and sends them to a printer, optionally limited to chosen sheet labels and with custom margins.
 * When the form is shown, it sets the margin controls' enabled state, lists the installed printers
 * and adds every node as checked. The sheet-filter button reads all listed nodes' documents and
 * collects their sheet labels. The dialog's choices go into three fields that Print later hands to
 * CellPrinter. The check button loads the same documents and throws a BizException at the first
 * sheet whose page count grows under the entered margins. Checking and printing each run inside
 * ProgressTaskForm, loading every document into one cell that is acquired before the loop and
 * released after it.
 */
#region

using SyroRex;
using SyroRex.Exceptions;
using SyroRex.Extensions;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using NortaNia;
using NYAppCell.Commands.Yuans;
using SyroRex.Bus;
using SyroRex.Delegates;

#endregion

namespace GarroRa.Forms.Common
{
    public class PackagePrintForm : DialogBase
    {

        /// <summary>
        /// Nodes given by the caller. BindNodes copies them into the checked list, and the check
        /// and print paths read nodes back from the list items, not from this field.
        /// </summary>
        private readonly List<NodeModel> _nodes;
        /// <summary>
        /// Used only to send ClearYuanCheckSituationCommand to a loaded 原始记录 cell when 验收情况 is
        /// unchecked.
        /// </summary>
        private readonly ICommandSender _commandSender;
        /// <summary>
        /// Sheet labels chosen for the main table in the filter dialog. It stays null until that
        /// dialog is confirmed with OK, and CellPrinter treats null as "print every sheet". After
        /// OK it is never null, and an empty list makes CellPrinter print nothing for that kind.
        /// The next two fields follow the same rules for 报验单 and 原始记录.
        /// </summary>
        private List<string> _primaryTableLimitedSheetNames;
        private List<string> _baoTableLimitedSheetNames;
        private List<string> _yuanTableLimitedSheetNames;
        /// <summary>
        /// Only stores the inputs and builds the controls. Nothing is bound until the Shown event.
        /// </summary>
        public PackagePrintForm(List<NodeModel> nodes, ICommandSender commandSender)
        {
            _nodes = nodes;
            _commandSender = commandSender;
            InitializeComponent();
        }



        #region 页边距
        /// <summary>
        /// Enables or disables every child of the margin group box except the checkbox itself,
        /// which keeps it clickable so the user can turn the group back on. The 检查 button sits in
        /// this group too, so checking is reachable only while margins are enabled.
        /// </summary>
        private void UpdatePringMarginStatus()
        {
            var enabled = PageMarginSetCheckBox.Checked;
            foreach (Control control in PringMarginSetGroupBox2.Controls)
            {
                if (control == PageMarginSetCheckBox)
                {
                    continue;
                }
                control.Enabled = enabled;
            }
        }
        /// <summary>
        /// Keeps the margin inputs in step with the checkbox. The designer leaves it unchecked, so
        /// the inputs start disabled.
        /// </summary>
        private void PageMarginSetCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePringMarginStatus();
        }

        #endregion

        #region 打印设置
        /// <summary>
        /// 打印检查
        /// </summary>
        private void CheckPrint()
        {
            // Only the checked items count. With none checked, the BizException stops the check
            // before any cell is created.
            var nodes = new List<NodeModel>();
            foreach (NodeCheckItem item in NodeCheckedListBox.CheckedItems)
            {
                nodes.Add(item.Node);
            }
            if (nodes.Count == 0)
            {
                throw new BizException("请选择要打印的节点");
            }
            // Margins are floored to whole numbers. The designer caps each box at 99, so each
            // value is 0–99.
            var cellChecker = new CellPrintChecker()
            {
                MarginTop = Convert.ToInt32(Math.Floor(PrintMarginTopNumericUpDown.Value)),
                MarginBottom = Convert.ToInt32(Math.Floor(PrintMarginBottomNumericUpDown.Value)),
                MarginLeft = Convert.ToInt32(Math.Floor(PrintMarginLeftNumericUpDown.Value)),
                MarginRight = Convert.ToInt32(Math.Floor(PrintMarginRightNumericUpDown.Value))
            };

            // The report is -1 at the start and 100 when every node is done.
            ProgressTaskForm.Start("页数检查", true, (progressReport, checkCancel, form) =>
            {
                progressReport.Invoke(-1, null);

                // A single cell is reused; each SetContent replaces the previous document before
                // it is checked.
                var cell = CellUtils.GetCell(null);
                foreach (var node in nodes)
                {
                    // Per node the order is 报验单, main table, 原始记录. A kind is skipped when its
                    // checkbox is off or the node has no factory for it. The name passed in is
                    // only used in the error message.
                    if (BaoTableCheckBox.Checked && node.GetBaoCellFunc != null)
                    {
                        CellUtils.SetContent(cell, node.GetBaoCellFunc());
                        cellChecker.Check(cell, node.Title + "报验单");
                    }
                    if (PrimaryTableCheckBox.Checked && node.GetTableCellFunc != null)
                    {
                        CellUtils.SetContent(cell, node.GetTableCellFunc());
                        cellChecker.Check(cell, node.Title);
                    }
                    if (YuanTableCheckBox.Checked && node.GetYuanCellFunc != null)
                    {
                        CellUtils.SetContent(cell, node.GetYuanCellFunc());
                        cellChecker.Check(cell, node.Title + "原始记录");
                    }
                }
                CellUtils.Release(cell);

                progressReport.Invoke(100, null);
            });
        }

        private void Print()
        {
            // The designer sets the copy count to 1–99, and the <= 0 guard rejects anything below
            // 1 regardless.
            int printAmount = Convert.ToInt32(Math.Floor(PrintNumUpDown.Value));
            // With no selected item, printerName is null and the next check rejects it.
            var printerName = PrinterComboBox.SelectedItem?.ToString();
            var oneByOne = OneByOneCheckBox.Checked;
            if (printAmount <= 0)
            {
                throw new BizException("打印份数错误！");
            }
            if (string.IsNullOrEmpty(printerName)) { throw new BizException("请选择打印机！"); }

            var nodes = new List<NodeModel>();
            foreach (NodeCheckItem item in NodeCheckedListBox.CheckedItems)
            {
                nodes.Add(item.Node);
            }
            if (nodes.Count == 0)
            {
                throw new BizException("请选择要打印的节点");
            }

            // UseMargin decides whether CellPrinter passes the margins on at all. Without it the
            // cell prints with its own settings.
            var cellPrinter = new CellPrinter()
            {
                UseMargin = PageMarginSetCheckBox.Checked,
                MarginTop = Convert.ToInt32(Math.Floor(PrintMarginTopNumericUpDown.Value)),
                MarginBottom = Convert.ToInt32(Math.Floor(PrintMarginBottomNumericUpDown.Value)),
                MarginLeft = Convert.ToInt32(Math.Floor(PrintMarginLeftNumericUpDown.Value)),
                MarginRight = Convert.ToInt32(Math.Floor(PrintMarginRightNumericUpDown.Value)),
                PrinterName = printerName
            };

            //开始打印
            ProgressTaskForm.Start("打印", true, (progressReport, checkCancel, form) =>
            {
                progressReport.Invoke(-1, null);
                var cell = CellUtils.GetCell(null);
                // Collated mode reloads and prints every document once per copy. With 2 copies and
                // nodes A and B the order is A-bao, A-main, A-yuan, B-bao, B-main, B-yuan, then
                // that whole run again. Otherwise each document is loaded once and printed with
                // printAmount copies: A-bao ×2, A-main ×2, and so on.
                if (oneByOne)
                {
                    for (var i = 0; i < printAmount; i++)
                    {
                        foreach (var node in nodes)
                        {
                            if (BaoTableCheckBox.Checked && node.GetBaoCellFunc != null)
                            {
                                CellUtils.SetContent(cell, node.GetBaoCellFunc());
                                cellPrinter.Print(cell, 1, _baoTableLimitedSheetNames);
                            }
                            if (PrimaryTableCheckBox.Checked && node.GetTableCellFunc != null)
                            {
                                CellUtils.SetContent(cell, node.GetTableCellFunc());
                                cellPrinter.Print(cell, 1, _primaryTableLimitedSheetNames);
                            }
                            if (YuanTableCheckBox.Checked && node.GetYuanCellFunc != null)
                            {
                                CellUtils.SetContent(cell, node.GetYuanCellFunc());
                                // The clearing command goes to the freshly loaded cell before
                                // printing. Because the content is reloaded from the factory on
                                // every pass, each copy gets its own clearing.
                                if (!IncludeAcceptanceCheckBox.Checked)
                                {
                                    _commandSender.Send(new ClearYuanCheckSituationCommand() { Cell = cell });
                                }
                                cellPrinter.Print(cell, 1, _yuanTableLimitedSheetNames);
                            }
                        }
                    }
                   
                    
                }
                else
                {
                    foreach (var node in nodes)
                    {
                        if (BaoTableCheckBox.Checked && node.GetBaoCellFunc != null)
                        {
                            CellUtils.SetContent(cell, node.GetBaoCellFunc());
                            cellPrinter.Print(cell, printAmount, _baoTableLimitedSheetNames);
                        }
                        if (PrimaryTableCheckBox.Checked && node.GetTableCellFunc != null)
                        {
                            CellUtils.SetContent(cell, node.GetTableCellFunc());
                            cellPrinter.Print(cell, printAmount, _primaryTableLimitedSheetNames);
                        }
                        if (YuanTableCheckBox.Checked && node.GetYuanCellFunc != null)
                        {
                            CellUtils.SetContent(cell, node.GetYuanCellFunc());
                            if (!IncludeAcceptanceCheckBox.Checked)
                            {
                                _commandSender.Send(new ClearYuanCheckSituationCommand() { Cell = cell });
                            }
                            cellPrinter.Print(cell, printAmount, _yuanTableLimitedSheetNames);
                        }
                    }
                }
                CellUtils.Release(cell);
                progressReport.Invoke(100, null);
            });
        }
        /// <summary>
        /// Prints one loaded cell, either all of its sheets or only those whose label is in a
        /// filter list, with or without the stored margins.
        /// </summary>
        private class CellPrinter
        {
            public int MarginTop { get; set; }
            public int MarginBottom { get; set; }
            public int MarginLeft { get; set; }
            public int MarginRight { get; set; }
            public bool UseMargin { get; set; }
            public string PrinterName { get; set; }
            /// <summary>
            /// A null list prints every sheet. An empty list prints nothing. Otherwise each
            /// matching sheet is printed separately with printAmount copies. Example: sheets
            /// labelled A, B, C with list [B] print only index 1.
            /// </summary>
            public void Print(AxCELL50LibU.AxCell cell, int printAmount, List<string> limitedSheetNames = null)
            {
                if (limitedSheetNames == null)
                {
                    if (UseMargin)
                    {
                        CellUtils.PrintAllSheet(cell, false, printAmount, PrinterName, false, MarginTop, MarginBottom, MarginLeft, MarginRight);
                    }
                    else
                    {
                        CellUtils.PrintAllSheet(cell, false, printAmount, PrinterName);
                    }
                }
                else
                {
                    if (limitedSheetNames.Count == 0)
                    {
                        return;
                    }
                    // Sheets are walked by index and matched by label. The labels were gathered
                    // across all nodes, so a listed label missing from this document simply prints
                    // nothing.
                    var totalSheet = cell.GetTotalSheets();
                    for (var i = 0; i < totalSheet; i++)
                    {
                        var label = cell.GetSheetLabel(i);
                        if (limitedSheetNames.Contains(label))
                        {
                            if (UseMargin)
                            {
                                CellUtils.PrintSheet(cell, i, false, printAmount, PrinterName, false, MarginTop, MarginBottom, MarginLeft, MarginRight);
                            }
                            else
                            {
                                CellUtils.PrintSheet(cell, i, false, printAmount, PrinterName);
                            }
                           
                        }
                    }
                }
               
            }
        }
        /// <summary>
        /// Reports, by exception, the first sheet whose page count rises once the entered margins
        /// are applied.
        /// </summary>
        private class CellPrintChecker
        {
            public int MarginTop { get; set; }
            public int MarginBottom { get; set; }
            public int MarginLeft { get; set; }
            public int MarginRight { get; set; }

            public void Check(AxCELL50LibU.AxCell cell, string tableName)
            {
                var totalSheet = cell.GetTotalSheets();
                for (var i = 0; i < totalSheet; i++)
                {
                    // The count is taken before and after PrintSetMargin. Each value is multiplied
                    // by 10, and the argument order is top, left, bottom, right. Example: top 15
                    // and left 25 are passed as 150 and 250. If a 3-page sheet becomes 4 pages,
                    // the BizException names the table and the sheet label.
                    var defaultPages = cell.PrintGetPages(i);
                    cell.PrintSetMargin(MarginTop * 10, MarginLeft * 10, MarginBottom * 10, MarginRight * 10);
                    var newPages = cell.PrintGetPages(i);
                    if (newPages > defaultPages)
                    {
                        throw new BizException("检查到表格“" + tableName + "”的表页“" + cell.GetSheetLabel(i) + "”页数超出");
                    }

                }
            }
        }
        /// <summary>
        /// Adds every installed printer, then preselects the name in a new PrintDocument's
        /// PrinterSettings, which is the default printer. If that name isn't among the items,
        /// nothing ends up selected and Print asks the user to choose a printer.
        /// </summary>
        private void BindPrinter()
        {
            foreach (string printerName in PrinterSettings.InstalledPrinters)
            {
                PrinterComboBox.Items.Add(printerName);
            }

            var printDocument = new PrintDocument();
            if (printDocument != null && printDocument.PrinterSettings != null)
            {
                PrinterComboBox.SelectedItem = printDocument.PrinterSettings.PrinterName;
            }
        }
        /// <summary>
        /// Sets the margin state first so the disabled inputs show correctly, then fills the
        /// printers and the node list.
        /// </summary>
        private void PackagePrintForm_Shown(object sender, EventArgs e)
        {
            UpdatePringMarginStatus();
            BindPrinter();
            BindNodes();
        }
        private void PrintMarginCheckButton_Click(object sender, EventArgs e)
        {
            CheckPrint();
        }
        private void SubmitButton_Click(object sender, EventArgs e)
        {
            Print();
        }
        #endregion


        #region 节点选择
        /// <summary>
        /// Clears first so binding again cannot duplicate items. Every node is added already
        /// checked.
        /// </summary>
        private void BindNodes()
        {
            this.Invoke(() =>
            {
                NodeCheckedListBox.Items.Clear();
                foreach (var item in _nodes)
                {
                    NodeCheckedListBox.Items.Add(new NodeCheckItem() { Node = item }, true);
                }
            });
        }
        /// <summary>
        /// Wraps a node for the checked list; ToString supplies the displayed text, the node's
        /// Title.
        /// </summary>
        private class NodeCheckItem
        {
            public NodeModel Node { get; set; }
            public override string ToString()
            {
                return Node.Title;
            }
        }
        private void NodeGroupBoxPanelSelectAllButton_Click(object sender, EventArgs e)
        {
            for (var i = 0; i < NodeCheckedListBox.Items.Count; i++)
            {
                NodeCheckedListBox.SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// Flips each item's check state individually, so checked items become unchecked and the
        /// reverse.
        /// </summary>
        private void NodeGroupBoxPanelSelectInvertButton_Click(object sender, EventArgs e)
        {
            for (var i = 0; i < NodeCheckedListBox.Items.Count; i++)
            {
                NodeCheckedListBox.SetItemChecked(i, !NodeCheckedListBox.GetItemChecked(i));
            }
        }

        private void NodeGroupBoxPanelUnSelectAllButton_Click(object sender, EventArgs e)
        {
            for (var i = 0; i < NodeCheckedListBox.Items.Count; i++)
            {
                NodeCheckedListBox.SetItemChecked(i, false);
            }
        }
        #endregion
        /// <summary>
        /// Holds a title and up to three factories that return a document's bytes. A null factory
        /// means that kind is skipped for the node when checking, printing and collecting sheet
        /// labels.
        /// </summary>
        public class NodeModel
        {
            public string Title { get; set; }
            public XFunc<byte[]> GetTableCellFunc { get; set; }
            public XFunc<byte[]> GetYuanCellFunc { get; set; }
            public XFunc<byte[]> GetBaoCellFunc { get; set; }
        }
        /// <summary>
        /// Collects labels from every listed node, checked or not, keeping one copy of each label
        /// per kind in first-seen order. checkCancel is polled between documents and returns early
        /// when it is true.
        /// </summary>
        private void PrintSetLimitedPageButton_Click(object sender, EventArgs e)
        {
            List<string> baoTableSheetNames = new List<string>();
            List<string> primaryTableSheetNames = new List<string>();
            List<string> yuanTableSheetNames = new List<string>();
            //开始更新
            ProgressTaskForm.Start("获取表页名称", true, (progressReport, checkCancel, form) =>
            {
                progressReport.Invoke(-1, null);

                var nodes = new List<NodeModel>();
                foreach (NodeCheckItem item in NodeCheckedListBox.Items)
                {
                    nodes.Add(item.Node);
                }
                if (checkCancel())
                {
                    return;
                }
                var cell = CellUtils.GetCell(null);
                foreach (var node in nodes)
                {
                    if (node.GetBaoCellFunc != null)
                    {
                        CellUtils.SetContent(cell, node.GetBaoCellFunc());
                        //填充标题
                        var totalSheet = cell.GetTotalSheets();
                        for (var i = 0; i < totalSheet; i++)
                        {
                            var sheetName = cell.GetSheetLabel(i);
                            if (!baoTableSheetNames.Contains(sheetName))
                            {
                                baoTableSheetNames.Add(sheetName);
                            }
                        }
                    }
                    if (checkCancel())
                    {
                        return;
                    }
                    if (node.GetTableCellFunc != null)
                    {
                        CellUtils.SetContent(cell, node.GetTableCellFunc());
                        //填充标题
                        var totalSheet = cell.GetTotalSheets();
                        for (var i = 0; i < totalSheet; i++)
                        {
                            var sheetName = cell.GetSheetLabel(i);
                            if (!primaryTableSheetNames.Contains(sheetName))
                            {
                                primaryTableSheetNames.Add(sheetName);
                            }
                        }
                    }
                    if (checkCancel())
                    {
                        return;
                    }
                    if (node.GetYuanCellFunc != null)
                    {
                        CellUtils.SetContent(cell, node.GetYuanCellFunc());
                        //填充标题
                        var totalSheet = cell.GetTotalSheets();
                        for (var i = 0; i < totalSheet; i++)
                        {
                            var sheetName = cell.GetSheetLabel(i);
                            if (!yuanTableSheetNames.Contains(sheetName))
                            {
                                yuanTableSheetNames.Add(sheetName);
                            }
                        }
                    }
                    if (checkCancel())
                    {
                        return;
                    }
                }
                CellUtils.Release(cell);
                progressReport.Invoke(100, null);
            },
            form =>
            {
                // Each collected label is paired with a flag. It is true when no filter has been
                // saved yet or the label is in the saved one, so the dialog reopens with the
                // previous choice.
                using (var dialog = new PrintSelectPageForm(primaryTableSheetNames.MappingDictionary(m => m, m => _primaryTableLimitedSheetNames == null || _primaryTableLimitedSheetNames.Contains(m)), baoTableSheetNames.MappingDictionary(m => m, m => _baoTableLimitedSheetNames == null || _baoTableLimitedSheetNames.Contains(m)), yuanTableSheetNames.MappingDictionary(m => m, m => _yuanTableLimitedSheetNames == null || _yuanTableLimitedSheetNames.Contains(m))))
                {
                    dialog.StartPosition = FormStartPosition.CenterParent;
                    if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        // A null selection is stored as an empty list, which makes CellPrinter
                        // skip that kind entirely rather than print all sheets.
                        this._primaryTableLimitedSheetNames = dialog.MainTableSelectedPageNames ?? new List<string>();
                        this._baoTableLimitedSheetNames = dialog.BydSelectedPageNames ?? new List<string>();
                        this._yuanTableLimitedSheetNames = dialog.OriginalRecordSelectedPageNames ?? new List<string>();
                    }
                }
            });
        }
        protected override bool HandleEnterKey => false;

        #region 界面布局
        private IContainer components = null;
        private Panel panel1;
        private ComboBox PrinterComboBox;
        private NumericUpDown PrintNumUpDown;
        private CheckBox OneByOneCheckBox;
        private Label label3;
        private Button SubmitButton;
        private Label label1;
        private Panel Panel23;
        private Panel panel2;
        private GroupBox groupBox2;
        private Button PrintSetLimitedPageButton;
        private CheckBox PrimaryTableCheckBox;
        private CheckBox BaoTableCheckBox;
        private CheckBox IncludeAcceptanceCheckBox;
        private CheckBox YuanTableCheckBox;
        private GroupBox PringMarginSetGroupBox2;
        private Button PrintMarginCheckButton;
        private NumericUpDown PrintMarginTopNumericUpDown;
        private NumericUpDown PrintMarginBottomNumericUpDown;
        private NumericUpDown PrintMarginRightNumericUpDown;
        private NumericUpDown PrintMarginLeftNumericUpDown;
        private CheckBox PageMarginSetCheckBox;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private CheckedListBox NodeCheckedListBox;
        private Button NodeGroupBoxPanelUnSelectAllButton;
        private Button NodeGroupBoxPanelSelectInvertButton;
        private Button NodeGroupBoxPanelSelectAllButton;

        /// <summary>
        /// components is only ever assigned null here, so in practice only base.Dispose does work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the layout. Top margin defaults to 15, left to 25 and the rest to 0,
        /// each capped at 99. Copies run 1–99. The four content checkboxes start checked and the
        /// margin checkbox starts unchecked. The click handlers and the Shown handler are attached
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.PringMarginSetGroupBox2 = new GroupBox();
            this.PrintMarginCheckButton = new Button();
            this.PrintMarginTopNumericUpDown = new NumericUpDown();
            this.PrintMarginBottomNumericUpDown = new NumericUpDown();
            this.PrintMarginRightNumericUpDown = new NumericUpDown();
            this.PrintMarginLeftNumericUpDown = new NumericUpDown();
            this.PageMarginSetCheckBox = new CheckBox();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.label13 = new Label();
            this.groupBox2 = new GroupBox();
            this.PrintSetLimitedPageButton = new Button();
            this.PrimaryTableCheckBox = new CheckBox();
            this.BaoTableCheckBox = new CheckBox();
            this.IncludeAcceptanceCheckBox = new CheckBox();
            this.YuanTableCheckBox = new CheckBox();
            this.PrinterComboBox = new ComboBox();
            this.PrintNumUpDown = new NumericUpDown();
            this.OneByOneCheckBox = new CheckBox();
            this.label3 = new Label();
            this.SubmitButton = new Button();
            this.label1 = new Label();
            this.Panel23 = new Panel();
            this.NodeGroupBoxPanelUnSelectAllButton = new Button();
            this.NodeGroupBoxPanelSelectInvertButton = new Button();
            this.NodeGroupBoxPanelSelectAllButton = new Button();
            this.panel2 = new Panel();
            this.NodeCheckedListBox = new CheckedListBox();
            this.panel1.SuspendLayout();
            this.PringMarginSetGroupBox2.SuspendLayout();
            ((ISupportInitialize)(this.PrintMarginTopNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.PrintMarginBottomNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.PrintMarginRightNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.PrintMarginLeftNumericUpDown)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.PrintNumUpDown)).BeginInit();
            this.Panel23.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.PringMarginSetGroupBox2);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.PrinterComboBox);
            this.panel1.Controls.Add(this.PrintNumUpDown);
            this.panel1.Controls.Add(this.OneByOneCheckBox);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.SubmitButton);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1045, 112);
            this.panel1.TabIndex = 51;
            // 
            // PringMarginSetGroupBox2
            // 
            this.PringMarginSetGroupBox2.Controls.Add(this.PrintMarginCheckButton);
            this.PringMarginSetGroupBox2.Controls.Add(this.PrintMarginTopNumericUpDown);
            this.PringMarginSetGroupBox2.Controls.Add(this.PrintMarginBottomNumericUpDown);
            this.PringMarginSetGroupBox2.Controls.Add(this.PrintMarginRightNumericUpDown);
            this.PringMarginSetGroupBox2.Controls.Add(this.PrintMarginLeftNumericUpDown);
            this.PringMarginSetGroupBox2.Controls.Add(this.PageMarginSetCheckBox);
            this.PringMarginSetGroupBox2.Controls.Add(this.label10);
            this.PringMarginSetGroupBox2.Controls.Add(this.label11);
            this.PringMarginSetGroupBox2.Controls.Add(this.label12);
            this.PringMarginSetGroupBox2.Controls.Add(this.label13);
            this.PringMarginSetGroupBox2.Location = new Point(511, 48);
            this.PringMarginSetGroupBox2.Margin = new Padding(4);
            this.PringMarginSetGroupBox2.Name = "PringMarginSetGroupBox2";
            this.PringMarginSetGroupBox2.Padding = new Padding(4);
            this.PringMarginSetGroupBox2.Size = new Size(517, 56);
            this.PringMarginSetGroupBox2.TabIndex = 59;
            this.PringMarginSetGroupBox2.TabStop = false;
            this.PringMarginSetGroupBox2.Text = "页面设置";
            // 
            // PrintMarginCheckButton
            // 
            this.PrintMarginCheckButton.AutoSize = true;
            this.PrintMarginCheckButton.Location = new Point(441, 19);
            this.PrintMarginCheckButton.Margin = new Padding(4);
            this.PrintMarginCheckButton.Name = "PrintMarginCheckButton";
            this.PrintMarginCheckButton.Size = new Size(63, 31);
            this.PrintMarginCheckButton.TabIndex = 48;
            this.PrintMarginCheckButton.Text = "检查";
            this.PrintMarginCheckButton.UseVisualStyleBackColor = true;
            this.PrintMarginCheckButton.Click += new EventHandler(this.PrintMarginCheckButton_Click);
            // 
            // PrintMarginTopNumericUpDown
            // 
            this.PrintMarginTopNumericUpDown.Location = new Point(101, 20);
            this.PrintMarginTopNumericUpDown.Margin = new Padding(4);
            this.PrintMarginTopNumericUpDown.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.PrintMarginTopNumericUpDown.Name = "PrintMarginTopNumericUpDown";
            this.PrintMarginTopNumericUpDown.Size = new Size(51, 25);
            this.PrintMarginTopNumericUpDown.TabIndex = 47;
            this.PrintMarginTopNumericUpDown.Value = new decimal(new int[] { 15, 0, 0, 0 });
            // 
            // PrintMarginBottomNumericUpDown
            // 
            this.PrintMarginBottomNumericUpDown.Location = new Point(187, 20);
            this.PrintMarginBottomNumericUpDown.Margin = new Padding(4);
            this.PrintMarginBottomNumericUpDown.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.PrintMarginBottomNumericUpDown.Name = "PrintMarginBottomNumericUpDown";
            this.PrintMarginBottomNumericUpDown.Size = new Size(51, 25);
            this.PrintMarginBottomNumericUpDown.TabIndex = 46;
            // 
            // PrintMarginRightNumericUpDown
            // 
            this.PrintMarginRightNumericUpDown.Location = new Point(367, 19);
            this.PrintMarginRightNumericUpDown.Margin = new Padding(4);
            this.PrintMarginRightNumericUpDown.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.PrintMarginRightNumericUpDown.Name = "PrintMarginRightNumericUpDown";
            this.PrintMarginRightNumericUpDown.Size = new Size(51, 25);
            this.PrintMarginRightNumericUpDown.TabIndex = 45;
            // 
            // PrintMarginLeftNumericUpDown
            // 
            this.PrintMarginLeftNumericUpDown.Location = new Point(279, 19);
            this.PrintMarginLeftNumericUpDown.Margin = new Padding(4);
            this.PrintMarginLeftNumericUpDown.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.PrintMarginLeftNumericUpDown.Name = "PrintMarginLeftNumericUpDown";
            this.PrintMarginLeftNumericUpDown.Size = new Size(51, 25);
            this.PrintMarginLeftNumericUpDown.TabIndex = 44;
            this.PrintMarginLeftNumericUpDown.Value = new decimal(new int[] { 25, 0, 0, 0 });
            // 
            // PageMarginSetCheckBox
            // 
            this.PageMarginSetCheckBox.AutoSize = true;
            this.PageMarginSetCheckBox.Location = new Point(11, 25);
            this.PageMarginSetCheckBox.Margin = new Padding(4);
            this.PageMarginSetCheckBox.Name = "PageMarginSetCheckBox";
            this.PageMarginSetCheckBox.Size = new Size(59, 19);
            this.PageMarginSetCheckBox.TabIndex = 43;
            this.PageMarginSetCheckBox.Text = "设置";
            this.PageMarginSetCheckBox.UseVisualStyleBackColor = true;
            this.PageMarginSetCheckBox.CheckedChanged += new EventHandler(this.PageMarginSetCheckBox_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(161, 25);
            this.label10.Margin = new Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new Size(22, 15);
            this.label10.TabIndex = 42;
            this.label10.Text = "下";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(343, 25);
            this.label11.Margin = new Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new Size(22, 15);
            this.label11.TabIndex = 41;
            this.label11.Text = "右";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(77, 25);
            this.label12.Margin = new Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new Size(22, 15);
            this.label12.TabIndex = 40;
            this.label12.Text = "上";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(255, 25);
            this.label13.Margin = new Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new Size(22, 15);
            this.label13.TabIndex = 39;
            this.label13.Text = "左";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.PrintSetLimitedPageButton);
            this.groupBox2.Controls.Add(this.PrimaryTableCheckBox);
            this.groupBox2.Controls.Add(this.BaoTableCheckBox);
            this.groupBox2.Controls.Add(this.IncludeAcceptanceCheckBox);
            this.groupBox2.Controls.Add(this.YuanTableCheckBox);
            this.groupBox2.Location = new Point(16, 48);
            this.groupBox2.Margin = new Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new Padding(4);
            this.groupBox2.Size = new Size(481, 56);
            this.groupBox2.TabIndex = 49;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "打印内容";
            // 
            // PrintSetLimitedPageButton
            // 
            this.PrintSetLimitedPageButton.AutoSize = true;
            this.PrintSetLimitedPageButton.Location = new Point(389, 16);
            this.PrintSetLimitedPageButton.Margin = new Padding(4);
            this.PrintSetLimitedPageButton.Name = "PrintSetLimitedPageButton";
            this.PrintSetLimitedPageButton.Size = new Size(84, 31);
            this.PrintSetLimitedPageButton.TabIndex = 49;
            this.PrintSetLimitedPageButton.Text = "筛选表页";
            this.PrintSetLimitedPageButton.UseVisualStyleBackColor = true;
            this.PrintSetLimitedPageButton.Click += new EventHandler(this.PrintSetLimitedPageButton_Click);
            // 
            // PrimaryTableCheckBox
            // 
            this.PrimaryTableCheckBox.AutoSize = true;
            this.PrimaryTableCheckBox.Checked = true;
            this.PrimaryTableCheckBox.CheckState = CheckState.Checked;
            this.PrimaryTableCheckBox.Location = new Point(15, 24);
            this.PrimaryTableCheckBox.Margin = new Padding(4);
            this.PrimaryTableCheckBox.Name = "PrimaryTableCheckBox";
            this.PrimaryTableCheckBox.Size = new Size(59, 19);
            this.PrimaryTableCheckBox.TabIndex = 38;
            this.PrimaryTableCheckBox.Text = "主表";
            this.PrimaryTableCheckBox.UseVisualStyleBackColor = true;
            // 
            // BaoTableCheckBox
            // 
            this.BaoTableCheckBox.AutoSize = true;
            this.BaoTableCheckBox.Checked = true;
            this.BaoTableCheckBox.CheckState = CheckState.Checked;
            this.BaoTableCheckBox.Location = new Point(91, 21);
            this.BaoTableCheckBox.Margin = new Padding(4);
            this.BaoTableCheckBox.Name = "BaoTableCheckBox";
            this.BaoTableCheckBox.Size = new Size(74, 19);
            this.BaoTableCheckBox.TabIndex = 29;
            this.BaoTableCheckBox.Text = "报验单";
            this.BaoTableCheckBox.UseVisualStyleBackColor = true;
            // 
            // IncludeAcceptanceCheckBox
            // 
            this.IncludeAcceptanceCheckBox.AutoSize = true;
            this.IncludeAcceptanceCheckBox.Checked = true;
            this.IncludeAcceptanceCheckBox.CheckState = CheckState.Checked;
            this.IncludeAcceptanceCheckBox.Location = new Point(275, 21);
            this.IncludeAcceptanceCheckBox.Margin = new Padding(4);
            this.IncludeAcceptanceCheckBox.Name = "IncludeAcceptanceCheckBox";
            this.IncludeAcceptanceCheckBox.Size = new Size(89, 19);
            this.IncludeAcceptanceCheckBox.TabIndex = 33;
            this.IncludeAcceptanceCheckBox.Text = "验收情况";
            this.IncludeAcceptanceCheckBox.UseVisualStyleBackColor = true;
            // 
            // YuanTableCheckBox
            // 
            this.YuanTableCheckBox.AutoSize = true;
            this.YuanTableCheckBox.Checked = true;
            this.YuanTableCheckBox.CheckState = CheckState.Checked;
            this.YuanTableCheckBox.Location = new Point(176, 21);
            this.YuanTableCheckBox.Margin = new Padding(4);
            this.YuanTableCheckBox.Name = "YuanTableCheckBox";
            this.YuanTableCheckBox.Size = new Size(89, 19);
            this.YuanTableCheckBox.TabIndex = 21;
            this.YuanTableCheckBox.Text = "原始记录";
            this.YuanTableCheckBox.UseVisualStyleBackColor = true;
            // 
            // PrinterComboBox
            // 
            this.PrinterComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.PrinterComboBox.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.PrinterComboBox.FormattingEnabled = true;
            this.PrinterComboBox.Location = new Point(77, 9);
            this.PrinterComboBox.Margin = new Padding(4);
            this.PrinterComboBox.Name = "PrinterComboBox";
            this.PrinterComboBox.Size = new Size(568, 25);
            this.PrinterComboBox.TabIndex = 25;
            // 
            // PrintNumUpDown
            // 
            this.PrintNumUpDown.Location = new Point(700, 10);
            this.PrintNumUpDown.Margin = new Padding(4);
            this.PrintNumUpDown.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.PrintNumUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.PrintNumUpDown.Name = "PrintNumUpDown";
            this.PrintNumUpDown.Size = new Size(83, 25);
            this.PrintNumUpDown.TabIndex = 28;
            this.PrintNumUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // OneByOneCheckBox
            // 
            this.OneByOneCheckBox.AutoSize = true;
            this.OneByOneCheckBox.Location = new Point(799, 14);
            this.OneByOneCheckBox.Margin = new Padding(4);
            this.OneByOneCheckBox.Name = "OneByOneCheckBox";
            this.OneByOneCheckBox.Size = new Size(89, 19);
            this.OneByOneCheckBox.TabIndex = 48;
            this.OneByOneCheckBox.Text = "逐份打印";
            this.OneByOneCheckBox.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(659, 15);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(37, 15);
            this.label3.TabIndex = 29;
            this.label3.Text = "份数";
            // 
            // SubmitButton
            // 
            this.SubmitButton.Location = new Point(905, 6);
            this.SubmitButton.Margin = new Padding(4);
            this.SubmitButton.Name = "SubmitButton";
            this.SubmitButton.Size = new Size(125, 32);
            this.SubmitButton.TabIndex = 31;
            this.SubmitButton.Text = "打印";
            this.SubmitButton.UseVisualStyleBackColor = true;
            this.SubmitButton.Click += new EventHandler(this.SubmitButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(16, 14);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(52, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "打印机";
            // 
            // Panel23
            // 
            this.Panel23.Controls.Add(this.NodeGroupBoxPanelUnSelectAllButton);
            this.Panel23.Controls.Add(this.NodeGroupBoxPanelSelectInvertButton);
            this.Panel23.Controls.Add(this.NodeGroupBoxPanelSelectAllButton);
            this.Panel23.Dock = DockStyle.Bottom;
            this.Panel23.Location = new Point(0, 601);
            this.Panel23.Margin = new Padding(4);
            this.Panel23.Name = "Panel23";
            this.Panel23.Size = new Size(1045, 38);
            this.Panel23.TabIndex = 62;
            // 
            // NodeGroupBoxPanelUnSelectAllButton
            // 
            this.NodeGroupBoxPanelUnSelectAllButton.Location = new Point(223, 4);
            this.NodeGroupBoxPanelUnSelectAllButton.Margin = new Padding(4);
            this.NodeGroupBoxPanelUnSelectAllButton.Name = "NodeGroupBoxPanelUnSelectAllButton";
            this.NodeGroupBoxPanelUnSelectAllButton.Size = new Size(100, 29);
            this.NodeGroupBoxPanelUnSelectAllButton.TabIndex = 5;
            this.NodeGroupBoxPanelUnSelectAllButton.Text = "全不选";
            this.NodeGroupBoxPanelUnSelectAllButton.UseVisualStyleBackColor = true;
            this.NodeGroupBoxPanelUnSelectAllButton.Click += new EventHandler(this.NodeGroupBoxPanelUnSelectAllButton_Click);
            // 
            // NodeGroupBoxPanelSelectInvertButton
            // 
            this.NodeGroupBoxPanelSelectInvertButton.Location = new Point(113, 4);
            this.NodeGroupBoxPanelSelectInvertButton.Margin = new Padding(4);
            this.NodeGroupBoxPanelSelectInvertButton.Name = "NodeGroupBoxPanelSelectInvertButton";
            this.NodeGroupBoxPanelSelectInvertButton.Size = new Size(100, 29);
            this.NodeGroupBoxPanelSelectInvertButton.TabIndex = 4;
            this.NodeGroupBoxPanelSelectInvertButton.Text = "反选";
            this.NodeGroupBoxPanelSelectInvertButton.UseVisualStyleBackColor = true;
            this.NodeGroupBoxPanelSelectInvertButton.Click += new EventHandler(this.NodeGroupBoxPanelSelectInvertButton_Click);
            // 
            // NodeGroupBoxPanelSelectAllButton
            // 
            this.NodeGroupBoxPanelSelectAllButton.Location = new Point(4, 4);
            this.NodeGroupBoxPanelSelectAllButton.Margin = new Padding(4);
            this.NodeGroupBoxPanelSelectAllButton.Name = "NodeGroupBoxPanelSelectAllButton";
            this.NodeGroupBoxPanelSelectAllButton.Size = new Size(100, 29);
            this.NodeGroupBoxPanelSelectAllButton.TabIndex = 3;
            this.NodeGroupBoxPanelSelectAllButton.Text = "全选";
            this.NodeGroupBoxPanelSelectAllButton.UseVisualStyleBackColor = true;
            this.NodeGroupBoxPanelSelectAllButton.Click += new EventHandler(this.NodeGroupBoxPanelSelectAllButton_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.NodeCheckedListBox);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 112);
            this.panel2.Margin = new Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new Padding(7, 6, 7, 6);
            this.panel2.Size = new Size(1045, 489);
            this.panel2.TabIndex = 63;
            // 
            // NodeCheckedListBox
            // 
            this.NodeCheckedListBox.BorderStyle = BorderStyle.None;
            this.NodeCheckedListBox.CheckOnClick = true;
            this.NodeCheckedListBox.ColumnWidth = 500;
            this.NodeCheckedListBox.Dock = DockStyle.Fill;
            this.NodeCheckedListBox.FormattingEnabled = true;
            this.NodeCheckedListBox.Location = new Point(7, 6);
            this.NodeCheckedListBox.Margin = new Padding(4);
            this.NodeCheckedListBox.MultiColumn = true;
            this.NodeCheckedListBox.Name = "NodeCheckedListBox";
            this.NodeCheckedListBox.Size = new Size(1031, 477);
            this.NodeCheckedListBox.TabIndex = 52;
            // 
            // PackagePrintForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1045, 639);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.Panel23);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PackagePrintForm";
            this.ShowIcon = false;
            this.Text = "工序表格打印";
            this.Shown += new EventHandler(this.PackagePrintForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.PringMarginSetGroupBox2.ResumeLayout(false);
            this.PringMarginSetGroupBox2.PerformLayout();
            ((ISupportInitialize)(this.PrintMarginTopNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.PrintMarginBottomNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.PrintMarginRightNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.PrintMarginLeftNumericUpDown)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)(this.PrintNumUpDown)).EndInit();
            this.Panel23.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
