/*
 * Shows a checkable tree built from NodeModel entries and prints up to three cell documents for
 * each checked non-root node: the primary table, the BaoYan table and the YuanShi record, each
 * read through one of the node's delegates. When the form is shown, it fills the printer list and
 * builds the tree from _nodes. The buttons and context menu only change check states.
 * PrintSetLimitedPageButton gathers sheet labels and saves a sheet filter per table in three
 * fields that later Print calls read. The check button runs CellPrintChecker. Print loads each
 * table into one shared AxCell, hands it to CellPrinter, marks the node printed through the
 * command sender and relabels the tree.
 */
using AxCELL50LibU;
using NortaNia;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.Extensions;
using SyroRex.Logging;
using SyroRex.Utils;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.Forms;
using SyroRex.WinForm.UserControls;
using NYAppCell.Commands.Yuans;
using NYAppCommon.Utils;
using GarroRa.Commands.Apis.Info;
using GarroRa.Commands.UnitProjects;
using GarroRa.Models;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace GarroRa.Forms.Common
{
    public partial class PrintForm : DialogBase
    {
        /// <summary>
        /// 打印表格
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="commandSender"></param>
        public PrintForm(List<NodeModel> nodes, ICommandSender commandSender)
        {
            // The list is kept as given and only read when the form is shown; Print later sets
            // Printed on these same models.
            _nodes = nodes;
            _commandSender = commandSender;
            InitializeComponent();
        }

        /// <summary>
        /// Starts with no nodes, so the tree stays empty unless _nodes is filled some other way
        /// before Shown fires.
        /// </summary>
        public PrintForm(ICommandSender commandSender)
        {
            _nodes = new List<NodeModel>();
            _commandSender = commandSender;
            InitializeComponent();
        }
        protected override bool HandleEnterKey => false;


        /// <summary>
        /// Each model is stored as the Tag of its TreeNode, and Print, CheckPrint and the filter
        /// code cast the Tag back to NodeModel.
        /// </summary>
        private List<NodeModel> _nodes;
        private ICommandSender _commandSender;
        /// <summary>
        /// Per-table sheet filters, shared by PrintSetLimitedPageButton_Click (which writes them)
        /// and Print (which passes them to CellPrinter.Print). Null means every sheet is printed,
        /// an empty list means no sheet of that table is printed, and otherwise only sheets whose
        /// label is listed are printed. They last for the life of the form and are not cleared when
        /// the tree selection changes.
        /// </summary>
        private List<string> _primaryTableLimitedSheetNames;
        private List<string> _baoTableLimitedSheetNames;
        private List<string> _yuanTableLimitedSheetNames;

        /// <summary>
        /// One entry of the tree. The three delegates supply cell content on demand, and ChildNodes
        /// gives the nested entries that BindProjectTree2 turns into child tree nodes.
        /// </summary>
        public class NodeModel
        {
            /// <summary>
            /// 节点类型
            /// </summary>
            public MbNodeType NodeType { get; set; }

            /// <summary>
            /// 表格Id
            /// </summary>
            public long Id { get; set; }

            /// <summary>
            /// 标题
            /// </summary>
            public string Title { get; set; }

            /// <summary>
            /// Invoked only when checking, printing or gathering sheet names. Print and CheckPrint
            /// skip this table for the node when the delegate or its result is null.
            /// </summary>
            public XFunc<byte[]> GetPrimaryCellDataFunc { get; set; }

            public XFunc<byte[]> GetBaoYanCellDataFunc { get; set; }

            public XFunc<byte[]> GetYuanShiCellDataFunc { get; set; }

            /// <summary>
            /// 是否选中
            /// </summary>
            public bool Checked { get; set; }

            /// <summary>
            /// 子节点
            /// </summary>
            public List<NodeModel> ChildNodes { get; set; }

            /// <summary>
            /// 已打印
            /// </summary>
            public bool Printed { get; set; }
        }

        /// <summary>
        /// Holds the print settings that Print copies from the controls once, and prints whatever
        /// content is currently loaded into the AxCell passed to it.
        /// </summary>
        private class CellPrinter
        {
            /// <summary>
            /// Whole-number margins taken from the spinners (0 to 99). They are multiplied by 10
            /// when passed to PrintSetMargin in PrintAutoScale, and passed unscaled to CellUtils as
            /// iTop/iBottom/iLeft/iRight.
            /// </summary>
            public int MarginTop { get; set; }
            public int MarginBottom { get; set; }
            public int MarginLeft { get; set; }
            public int MarginRight { get; set; }
            /// <summary>
            /// 使用页边距
            /// </summary>
            public bool UseMargin { get; set; }

            public string PrinterName { get; set; }

            /// <summary>
            /// 自动缩放
            /// </summary>
            public bool AutoScale { get; set; }

            /// <summary>
            /// Does nothing unless AutoScale is set. For each sheet, it counts pages, applies the
            /// margins, and then lowers the print scale while the page count is higher than it was
            /// before the margins were applied.
            /// </summary>
            private void PrintAutoScale(AxCell cell, int marginTop, int marginLeft, int marginBottom, int marginRight)
            {
                if (AutoScale)
                {
                    // The scale is set once, before the sheet loop, and is never reset. A later
                    // sheet therefore starts from the scale reached on earlier sheets.
                    double scale = 1;
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        // The page count is taken before the margins are set, so it is the
                        // baseline that the loop below compares against.
                        int pages = cell.PrintGetPages(i);

                        // With MarginTop 15, this passes 150 for the top margin and 250 for the
                        // left margin when MarginLeft is 25.
                        cell.PrintSetMargin(marginTop * 10, marginLeft * 10, marginBottom * 10, marginRight * 10);

                        while (true)
                        {
                            // Lower bound that ends the loop even if the sheet never gets back to
                            // its baseline page count.
                            if (scale <= 0.1)
                            {
                                break;
                            }
                            var afterPages = cell.PrintGetPages(i);
                            if (afterPages > pages)
                            {
                                // Worked example: a sheet that was 2 pages and becomes 3 after the
                                // margins gets scale 0.95 and is counted again. The loop keeps
                                // stepping down by 0.05 until the count is 2 or less, or the scale
                                // reaches 0.1.
                                scale -= 0.05;
                                cell.PrintSetScale(scale);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// 打印所有表页
            /// </summary>
            /// <param name="cell"></param>
            /// <param name="printAmount">打印份数</param>
            public void Print(AxCell cell, int printAmount, List<string> limitedSheetNames = null, string qrCodeContent = null)
            {
                #region 二维码
                // Runs only when the caller supplied QR content. Print fetches that content for
                // every table through GetQrCodeContentCommand.
                if (!string.IsNullOrEmpty(qrCodeContent))
                {
                    // The QR bitmap is generated at 80 by 80. It is then written under a new GUID
                    // file name in the template path, because AddImage takes a file path.
                    int width = 80;
                    int height = 80;
                    var qrCodeData = QrCodeUtils.GenerateQrCode(qrCodeContent, width, height);
                    string qrCodeBmpPath = System.IO.Path.Combine(ComputerUtils.GetTemplatePath(), $"{Guid.NewGuid()}.bmp");
                    System.IO.File.WriteAllBytes(qrCodeBmpPath, qrCodeData);

                    var currPosition = CellUtils.GetCurrentPosition(cell);

                    var qrCodeImageId = cell.AddImage(qrCodeBmpPath);

                    // A negative image id means AddImage failed, and in that case no sheet gets
                    // the image.
                    if (qrCodeImageId >= 0)
                    {
                        int sheets = cell.GetTotalSheets();
                        for (int i = 0; i < sheets; i++)
                        {
                            // The loop adds up the widths of all columns of sheet i. For example,
                            // three columns of width 100 give 300, and the image is then moved to
                            // x = 300 - 110 = 190, y = 0, near the right edge.
                            float colPosition = 0;
                            int cols = cell.GetCols(i);
                            for (int j = 0; j < cols; j++)
                            {
                                colPosition += cell.GetColWidth(1, j, i);
                            }
                            string floatImageKey = Guid.NewGuid().ToString();
                            // Each sheet gets its own float image under a fresh GUID key, anchored
                            // at cell 0,0 and then moved by that key. All of them share the one
                            // added image id.
                            cell.SetCellFloatImage(0, 0, i, floatImageKey, qrCodeImageId);
                            cell.MoveFloatImage(i, floatImageKey, (int)(colPosition - 110), 0, -1, -1);
                        }
                    }
                }
                #endregion

                // No filter: every sheet is printed in one call. Margins and auto-scaling are
                // applied only when UseMargin is set, and fit is turned off in that case.
                if (limitedSheetNames == null)
                {
                    if (UseMargin)
                    {
                        PrintAutoScale(cell, MarginTop, MarginLeft, MarginBottom, MarginRight);

                        CellUtils.PrintAllSheet(cell, updateData: false, printAmount: printAmount, printerName: PrinterName, fit: false, iTop: MarginTop, iBottom: MarginBottom, iLeft: MarginLeft, iRight: MarginRight);
                    }
                    else
                    {
                        CellUtils.PrintAllSheet(cell, updateData: false, printAmount: printAmount, printerName: PrinterName);
                    }
                }
                else
                {
                    // An empty filter prints nothing for this table. This is what a filter dialog
                    // that returns an empty selection leads to.
                    if (limitedSheetNames.Count == 0)
                    {
                        return;
                    }

                    // Sheets are matched by their label. Each matching sheet is printed on its own
                    // with the same copy count and margin settings.
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        if (limitedSheetNames.Contains(cell.GetSheetLabel(i)))
                        {
                            if (UseMargin)
                            {
                                // PrintAutoScale walks every sheet, not just sheet i, so it is
                                // repeated for each matching sheet.
                                PrintAutoScale(cell, MarginTop, MarginLeft, MarginBottom, MarginRight);

                                CellUtils.PrintSheet(cell, i, updateData: false, printAmount: printAmount, printerName: PrinterName, fit: false, iTop: MarginTop, iBottom: MarginBottom, iLeft: MarginLeft, iRight: MarginRight);
                            }
                            else
                            {
                                CellUtils.PrintSheet(cell, i, updateData: false, printAmount: printAmount, printerName: PrinterName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks pages only and prints nothing. It reports the first sheet whose page count goes
        /// up once the margins are applied.
        /// </summary>
        private class CellPrintChecker
        {
            public int MarginTop { get; set; }
            public int MarginBottom { get; set; }
            public int MarginLeft { get; set; }
            public int MarginRight { get; set; }

            public void Check(AxCell cell, string tableName)
            {
                for (int i = 0; i < cell.GetTotalSheets(); i++)
                {
                    // The baseline page count is taken before PrintSetMargin, the same order
                    // PrintAutoScale uses.
                    int pages = cell.PrintGetPages(i);

                    // The margins are applied to the shared cell and left there. The next table
                    // loaded into the same cell is then checked as well.
                    cell.PrintSetMargin(MarginTop * 10, MarginLeft * 10, MarginBottom * 10, MarginRight * 10);

                    var afterPages = cell.PrintGetPages(i);
                    // Any growth stops the whole check with a BizException that names the table
                    // and sheet label, so later sheets and nodes are not checked.
                    if (afterPages > pages)
                    {
                        throw new BizException($"检查到表格“{tableName}”的表页“{cell.GetSheetLabel(i)}”页数超出");
                    }
                }
            }
        }

        /// <summary>
        /// 绑定打印机
        /// </summary>
        private void BindPrinter()
        {
            // Lists every installed printer by name, then preselects the name reported by a new
            // PrintDocument's default settings.
            foreach (string item in PrinterSettings.InstalledPrinters)
            {
                this.PrinterComboBox.Items.Add(item);
            }
            var pd = new PrintDocument();
            if (pd != null && pd.PrinterSettings != null)
            {
                this.PrinterComboBox.SelectedItem = pd.PrinterSettings.PrinterName;
            }
        }

        private void CheckPrint()
        {
            // Collects each checked top-level node and each checked node that GetChilds returns
            // for it. Unlike Print, roots are not excluded here.
            var selectedNodes = new List<TreeNode>();
            foreach (TreeNode node in this.ProjectTreeListView.Nodes)
            {
                if (node.Checked)
                {
                    selectedNodes.Add(node);
                }
                var childs = node.GetChilds(m => m.Nodes.Mapping(m2 => (TreeNode)m2));
                if (childs != null)
                {
                    foreach (var item in childs)
                    {
                        if (item.Checked)
                        {
                            selectedNodes.Add(item);
                        }
                    }
                }
            }
            if (selectedNodes.Count == 0)
            {
                throw new BizException("请选择要打印的节点");
            }

            // The margins are read whatever PageMarginSetCheckBox says. The check button itself is
            // disabled by UpdatePringMarginStatus while that box is unchecked.
            var cellChecker = new CellPrintChecker
            {
                MarginTop = Convert.ToInt32(Math.Floor(this.PrintMarginTopNumericUpDown.Value)),
                MarginBottom = Convert.ToInt32(Math.Floor(this.PrintMarginBottomNumericUpDown.Value)),
                MarginLeft = Convert.ToInt32(Math.Floor(this.PrintMarginLeftNumericUpDown.Value)),
                MarginRight = Convert.ToInt32(Math.Floor(this.PrintMarginRightNumericUpDown.Value))
            };
            ProgressTaskForm.Start("页数检查", true,
                        (progressReport, checkCancel, form) =>
                        {
                            progressReport(-1, null);

                            // A single AxCell is reused for every table. SetContent replaces its
                            // content before each Check, and the cell is released once all nodes
                            // are done.
                            var cell = CellUtils.GetCell();
                            foreach (var item in selectedNodes)
                            {
                                var node = (NodeModel)item.Tag;
                                // The order is the BaoYan table, then the primary table, then the
                                // YuanShi record. Each is checked only if its content box is
                                // ticked and the delegate returns data.
                                if (this.BaoTableCheckBox.Checked)
                                {
                                    var cellData = node.GetBaoYanCellDataFunc?.Invoke();
                                    if (cellData != null)
                                    {
                                        CellUtils.SetContent(cell, cellData);
                                        cellChecker.Check(cell, node.Title + "报验单");
                                    }
                                }
                                if (this.PrimaryTableCheckBox.Checked)
                                {
                                    var cellData = node.GetPrimaryCellDataFunc?.Invoke();
                                    if (cellData != null)
                                    {
                                        CellUtils.SetContent(cell, cellData);
                                        cellChecker.Check(cell, node.Title);
                                    }
                                }
                                if (this.YuanTableCheckBox.Checked)
                                {
                                    var cellData = node.GetYuanShiCellDataFunc?.Invoke();
                                    if (cellData != null)
                                    {
                                        CellUtils.SetContent(cell, cellData);
                                        cellChecker.Check(cell, node.Title + "原始记录");
                                    }
                                }

                            }
                            CellUtils.Release(cell);
                            progressReport(100, null);
                        }
                    );
        }

        private void Print()
        {
            // The spinner's Minimum of 1 normally keeps this at 1 or more; the check still guards
            // against zero or negative values.
            int printAmount = Convert.ToInt32(Math.Floor(PrintNumUpDown.Value));
            if (printAmount <= 0)
            {
                throw new BizException("打印份数错误！");
            }
            // SelectedItem is null when the printer list is empty or nothing is chosen, and that
            // case is rejected before anything is printed.
            string printerName = PrinterComboBox.SelectedItem?.ToString();
            if (string.IsNullOrEmpty(printerName))
            {
                throw new BizException("请选择打印机！");
            }
            var selectedNodes = new List<TreeNode>();
            foreach (TreeNode node in this.ProjectTreeListView.Nodes)
            {
                // Nodes whose model NodeType is Root are never printed, even when checked.
                if (node.Checked && (node.Tag as NodeModel).NodeType != MbNodeType.Root)
                {
                    selectedNodes.Add(node);
                }
                var childs = node.GetChilds(m => m.Nodes.Mapping(m2 => (TreeNode)m2));
                if (childs != null)
                {
                    foreach (var item in childs)
                    {
                        if (item.Checked && (item.Tag as NodeModel).NodeType != MbNodeType.Root)
                        {
                            selectedNodes.Add(item);
                        }
                    }
                }
            }
            if (selectedNodes.Count == 0)
            {
                throw new BizException("请选择要打印的节点");
            }

            // The settings are copied from the controls once, before the task starts. The content
            // check boxes, however, are still read inside the task.
            var cellPrinter = new CellPrinter()
            {
                UseMargin = this.PageMarginSetCheckBox.Checked,
                MarginTop = Convert.ToInt32(Math.Floor(PrintMarginTopNumericUpDown.Value)),
                MarginBottom = Convert.ToInt32(Math.Floor(PrintMarginBottomNumericUpDown.Value)),
                MarginLeft = Convert.ToInt32(Math.Floor(PrintMarginLeftNumericUpDown.Value)),
                MarginRight = Convert.ToInt32(Math.Floor(PrintMarginRightNumericUpDown.Value)),
                PrinterName = printerName,
                AutoScale = PrintAutoScaleCheckBox.Checked,
            };
            // With oneByOne, the outer loop runs once per copy and prints each table with amount
            // 1. For 2 copies of nodes A and B the order is A, B, A, B. Without it, each table
            // goes out once with printAmount, giving A, A, B, B.
            bool oneByOne = OneByOneCheckBox.Checked;
            bool isAnyCheck = false;
            //打印
            ProgressTaskForm.Start("打印", true,
                        (progressReport, checkCancel, form) =>
                        {
                            progressReport(-1, null);

                            var cell = CellUtils.GetCell();
                            if (oneByOne)
                            {
                                for (int i = 0; i < printAmount; i++)
                                {
                                    foreach (var item in selectedNodes)
                                    {
                                        var node = (NodeModel)item.Tag;
                                        if (this.BaoTableCheckBox.Checked)
                                        {
                                            // The QR content is fetched through the command sender
                                            // before the node's data is loaded, so it is requested
                                            // even when the delegate later returns null.
                                            string qrCodeContent = this._commandSender.SendAndGetResult(new GetQrCodeContentCommand()
                                            {
                                                InfoId = node.Id,
                                                CellFileType = InfoCellFileType.BaoYan,
                                                IsPrintModal = true
                                            }, m => m.ReturnContent);

                                            var cellData = node.GetBaoYanCellDataFunc?.Invoke();
                                            if (cellData != null)
                                            {
                                                CellUtils.SetContent(cell, cellData);
                                                cellPrinter.Print(cell, 1, this._baoTableLimitedSheetNames, qrCodeContent);
                                            }
                                        }
                                        if (this.PrimaryTableCheckBox.Checked)
                                        {
                                            string qrCodeContent = this._commandSender.SendAndGetResult(new GetQrCodeContentCommand()
                                            {
                                                InfoId = node.Id,
                                                CellFileType = InfoCellFileType.Table,
                                                IsPrintModal = true
                                            }, m => m.ReturnContent); ;
                                            var cellData = node.GetPrimaryCellDataFunc?.Invoke();
                                            if (cellData != null)
                                            {
                                                CellUtils.SetContent(cell, cellData);
                                                cellPrinter.Print(cell, 1, this._primaryTableLimitedSheetNames, qrCodeContent);
                                            }
                                        }
                                        if (this.YuanTableCheckBox.Checked)
                                        {
                                            string qrCodeContent = this._commandSender.SendAndGetResult(new GetQrCodeContentCommand()
                                            {
                                                InfoId = node.Id,
                                                CellFileType = InfoCellFileType.YuanShi,
                                                IsPrintModal = true
                                            }, m => m.ReturnContent); ;
                                            var cellData = node.GetYuanShiCellDataFunc?.Invoke();
                                            if (cellData != null)
                                            {
                                                CellUtils.SetContent(cell, cellData);
                                                // When IncludeAcceptanceCheckBox is unchecked,
                                                // ClearYuanCheckSituationCommand is sent for the
                                                // loaded cell. It runs after SetContent and before
                                                // Print, so it acts on the YuanShi content about to
                                                // be printed.
                                                if (!this.IncludeAcceptanceCheckBox.Checked)
                                                {
                                                    _commandSender.Send(new ClearYuanCheckSituationCommand()
                                                    {
                                                        Cell = cell
                                                    });
                                                }
                                                cellPrinter.Print(cell, 1, this._yuanTableLimitedSheetNames, qrCodeContent);

                                            }
                                        }

                                        // The node is marked printed whenever any content box is
                                        // ticked, even if all its delegates returned null. In the
                                        // one-by-one branch, this happens once per copy.
                                        if (this.BaoTableCheckBox.Checked || this.PrimaryTableCheckBox.Checked || this.YuanTableCheckBox.Checked)
                                        {
                                            // This sets the model's Printed flag, which is later
                                            // used by UnSelectPrintedButton and BindProjectTree.
                                            // It also raises isAnyCheck, which is read once
                                            // ProgressTaskForm.Start returns.
                                            isAnyCheck = node.Printed = true;
                                            _commandSender.Send(new UpdatePrintStateCommand()
                                            {
                                                Id = node.Id,
                                                Printed = true
                                            });
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The same sequence as above, but each table is printed once with
                                // the full printAmount.
                                foreach (var item in selectedNodes)
                                {
                                    var node = (NodeModel)item.Tag;
                                    if (this.BaoTableCheckBox.Checked)
                                    {
                                        string qrCodeContent = this._commandSender.SendAndGetResult(new GetQrCodeContentCommand()
                                        {
                                            InfoId = node.Id,
                                            CellFileType = InfoCellFileType.BaoYan,
                                            IsPrintModal = true
                                        }, m => m.ReturnContent);

                                        var cellData = node.GetBaoYanCellDataFunc?.Invoke();
                                        if (cellData != null)
                                        {
                                            CellUtils.SetContent(cell, cellData);
                                            cellPrinter.Print(cell, printAmount, this._baoTableLimitedSheetNames, qrCodeContent);
                                        }
                                    }
                                    if (this.PrimaryTableCheckBox.Checked)
                                    {
                                        string qrCodeContent = this._commandSender.SendAndGetResult(new GetQrCodeContentCommand()
                                        {
                                            InfoId = node.Id,
                                            CellFileType = InfoCellFileType.Table,
                                            IsPrintModal = true
                                        }, m => m.ReturnContent); ;

                                        var cellData = node.GetPrimaryCellDataFunc?.Invoke();
                                        if (cellData != null)
                                        {
                                            CellUtils.SetContent(cell, cellData);
                                            cellPrinter.Print(cell, printAmount, this._primaryTableLimitedSheetNames, qrCodeContent);
                                        }
                                    }
                                    if (this.YuanTableCheckBox.Checked)
                                    {
                                        string qrCodeContent = this._commandSender.SendAndGetResult(new GetQrCodeContentCommand()
                                        {
                                            InfoId = node.Id,
                                            CellFileType = InfoCellFileType.YuanShi,
                                            IsPrintModal = true
                                        }, m => m.ReturnContent); ;
                                        var cellData = node.GetYuanShiCellDataFunc?.Invoke();
                                        if (cellData != null)
                                        {
                                            CellUtils.SetContent(cell, cellData);
                                            if (!this.IncludeAcceptanceCheckBox.Checked)
                                            {
                                                _commandSender.Send(new ClearYuanCheckSituationCommand()
                                                {
                                                    Cell = cell
                                                });
                                            }
                                            cellPrinter.Print(cell, printAmount, this._yuanTableLimitedSheetNames, qrCodeContent);
                                        }
                                    }

                                    if (this.BaoTableCheckBox.Checked || this.PrimaryTableCheckBox.Checked || this.YuanTableCheckBox.Checked)
                                    {
                                        isAnyCheck = node.Printed = true;
                                        _commandSender.Send(new UpdatePrintStateCommand()
                                        {
                                            Id = node.Id,
                                            Printed = true
                                        });
                                    }
                                }
                            }

                            // The shared cell is released only after every node and copy has been
                            // handled.
                            CellUtils.Release(cell);
                            progressReport(100, null);
                        }
                    );

            // Every checked node but the roots gets the label suffix.
            if (isAnyCheck)
            {
                // Relabelling uses the tree's current check states rather than the selectedNodes
                // list. The Contains test keeps the suffix from being added twice when a node is
                // printed again.
                foreach (TreeNode node in this.ProjectTreeListView.Nodes)
                {
                    if (node.Checked && (node.Tag as NodeModel).NodeType != MbNodeType.Root && !node.Text.Contains("（已打印）"))
                    {
                        node.Text += "（已打印）";
                    }
                    if (node.Nodes != null && node.Nodes.Count > 0)
                    {
                        foreach (TreeNode cnode in node.GetChilds(m => m.Nodes.Mapping(m2 => (TreeNode)m2)))
                        {
                            if (cnode.Checked && (cnode.Tag as NodeModel).NodeType != MbNodeType.Root && !cnode.Text.Contains("（已打印）"))
                            {
                                cnode.Text += "（已打印）";
                            }
                        }
                    }

                }
                // Sent only when something was marked printed in this run.
                this._commandSender.Send(new ReloadDataCommand());
            }

        }

        /// <summary>
        /// Applies check to the descendants of the tree's CurrentNode, but not to the node itself.
        /// Nothing happens when no node is current.
        /// </summary>
        private void SelectChild(bool check)
        {
            var node = this.ProjectTreeListView.CurrentNode;
            if (node != null)
            {
                node.EachChildsDo(m => m.Nodes, m => m.Checked = check);
            }
        }

        /// <summary>
        /// Every checked-state change also raises AfterCheck, which pushes the same state down to
        /// the node's children again.
        /// </summary>
        private void SelectAll(bool check)
        {
            foreach (TreeNode item in this.ProjectTreeListView.Nodes)
            {
                item.EachChildsDo(m => m.Nodes, m => m.Checked = check);
                // The top-level node is set after its descendants. Its own AfterCheck then
                // cascades the same value down once more.
                item.Checked = check;
            }
        }


        private void BindProjectTree()
        {
            this.ProjectTreeListView.Nodes.Clear();
            foreach (var item in this._nodes)
            {
                // The "（已打印）" suffix is added here when the model is already Printed. Print adds
                // the same suffix after a run, and its Contains test relies on that exact text.
                var treeItem = new TreeNode(item.Printed ? item.Title + "（已打印）" : item.Title) { Tag = item };
                // The image key is the NodeType enum name. It must match one of the keys set on
                // MBTreeViewNodeImageList for the node to show an icon.
                string imgKey = item.NodeType.ToString();
                treeItem.ImageKey = imgKey;
                treeItem.SelectedImageKey = imgKey;
                treeItem.Checked = item.Checked;

                treeItem.EnsureVisible();
                //插入到树中
                this.ProjectTreeListView.Nodes.Add(treeItem);
                // Nested entries are added by BindProjectTree2, which calls itself for each level
                // of ChildNodes.
                if (item.ChildNodes?.Count > 0)
                {
                    this.BindProjectTree2(treeItem, item);
                }
                treeItem.Expand();
            }
            //解决节点加载问题
            if (this.ProjectTreeListView.Scrollable)
            {
                this.ProjectTreeListView.Scrollable = false;
                this.ProjectTreeListView.Scrollable = true;
            }
            this.ProjectTreeListView.ExpandAll();
        }

        /// <summary>
        /// Builds the child tree nodes of treeItem from parentPrintNode.ChildNodes, using the same
        /// label, image and check rules as the top level, and recurses for any level that has
        /// children.
        /// </summary>
        private void BindProjectTree2(TreeNode treeItem, NodeModel parentPrintNode)
        {
            foreach (var item in parentPrintNode.ChildNodes)
            {
                var childTreeItem = new TreeNode(item.Printed ? item.Title + "（已打印）" : item.Title) { Tag = item };
                string imgKey = item.NodeType.ToString();
                childTreeItem.ImageKey = imgKey;
                childTreeItem.SelectedImageKey = imgKey;
                childTreeItem.Checked = item.Checked;

                childTreeItem.EnsureVisible();
                //插入到树中
                treeItem.Nodes.Add(childTreeItem);
                if (item.ChildNodes?.Count > 0)
                {
                    this.BindProjectTree2(childTreeItem, item);
                }
                childTreeItem.Expand();
            }
        }

        /// <summary>
        /// Sets the margin controls' enabled state, then fills the printer list, then builds the
        /// tree, in that order. Nothing is built in the constructor.
        /// </summary>
        private void PackagePrintForm_Shown(object sender, EventArgs e)
        {
            UpdatePringMarginStatus();
            BindPrinter();

            this.BindProjectTree();
        }

        private void PrintMarginCheckButton_Click(object sender, EventArgs e)
        {
            this.CheckPrint();
        }

        private void SubmitButton_Click(object sender, EventArgs e)
        {
            Print();
        }

        /// <summary>
        /// Enables every control in the margin group except PageMarginSetCheckBox itself, so the
        /// margin spinners and the check button follow that box. PrintAutoScaleCheckBox lies
        /// outside the group and is toggled here too.
        /// </summary>
        private void UpdatePringMarginStatus()
        {
            bool enabled = this.PageMarginSetCheckBox.Checked;
            foreach (Control item in this.PringMarginSetGroupBox2.Controls)
            {
                if (item != this.PageMarginSetCheckBox)
                {
                    item.Enabled = enabled;
                }
            }
            // Auto-scaling only has an effect under UseMargin in CellPrinter, so its box is tied
            // to the same state.
            this.PrintAutoScaleCheckBox.Enabled = enabled;
        }

        private void PageMarginSetCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePringMarginStatus();
        }

        /// <summary>
        /// Gathers the distinct sheet labels of all three tables across every checked node,
        /// whichever content boxes are ticked. It then lets the user pick which sheets to keep and
        /// stores the choice in the three filter fields.
        /// </summary>
        private void PrintSetLimitedPageButton_Click(object sender, EventArgs e)
        {
            var baoTableSheetNames = new List<string>();
            var primaryTableSheetNames = new List<string>();
            var yuanTableSheetNames = new List<string>();

            // Checked nodes are collected as in CheckPrint, with roots included.
            var selectedNodes = new List<TreeNode>();
            foreach (TreeNode node in this.ProjectTreeListView.Nodes)
            {
                if (node.Checked)
                {
                    selectedNodes.Add(node);
                }
                var childs = node.GetChilds(m => m.Nodes.Mapping(m2 => (TreeNode)m2));
                if (childs != null)
                {
                    foreach (var item in childs)
                    {
                        if (item.Checked)
                        {
                            selectedNodes.Add(item);
                        }
                    }
                }
            }
            if (selectedNodes.Count == 0)
            {
                throw new BizException("请选择要打印的节点");
            }

            ProgressTaskForm.Start("获取表页名称", true,
                        (progressReport, checkCancel, form) =>
                        {
                            progressReport(-1, null);
                            // Cancellation is checked before starting and after each table.
                            // Returning early leaves the name lists as far as they got.
                            if (checkCancel())
                            {
                                return;
                            }

                            var cell = CellUtils.GetCell();
                            foreach (var item in selectedNodes)
                            {
                                var node = (NodeModel)item.Tag;
                                // Each delegate's result is passed to SetContent without a null
                                // check, unlike in Print.
                                var baoYanCellData = node.GetBaoYanCellDataFunc?.Invoke();
                                CellUtils.SetContent(cell, baoYanCellData);
                                for (int i = 0; i < cell.GetTotalSheets(); i++)
                                {
                                    string name = cell.GetSheetLabel(i);
                                    // A label is kept only at its first occurrence, so each list
                                    // holds unique names in the order they were first met.
                                    if (!baoTableSheetNames.Contains(name))
                                    {
                                        baoTableSheetNames.Add(name);
                                    }
                                }
                                if (checkCancel())
                                {
                                    return;
                                }

                                var primaryCellData = node.GetPrimaryCellDataFunc?.Invoke();
                                CellUtils.SetContent(cell, primaryCellData);
                                for (int i = 0; i < cell.GetTotalSheets(); i++)
                                {
                                    string name = cell.GetSheetLabel(i);
                                    if (!primaryTableSheetNames.Contains(name))
                                    {
                                        primaryTableSheetNames.Add(name);
                                    }
                                }
                                if (checkCancel())
                                {
                                    return;
                                }

                                var yuanShiCellData = node.GetYuanShiCellDataFunc?.Invoke();
                                CellUtils.SetContent(cell, yuanShiCellData);
                                for (int i = 0; i < cell.GetTotalSheets(); i++)
                                {
                                    string name = cell.GetSheetLabel(i);
                                    if (!yuanTableSheetNames.Contains(name))
                                    {
                                        yuanTableSheetNames.Add(name);
                                    }
                                }
                                if (checkCancel())
                                {
                                    return;
                                }

                            }
                            CellUtils.Release(cell);
                            progressReport(100, null);
                        }
                    , form =>
                    {
                        // Runs after the gathering task. Each name maps to true when no filter
                        // exists yet or the name is already in the current filter. For example,
                        // with filter [A] and names [A, B], the result is A true and B false.
                        var primaryTableSheetNamesDict = primaryTableSheetNames.MappingDictionary(m => m, m => _primaryTableLimitedSheetNames == null || _primaryTableLimitedSheetNames.Contains(m));
                        var baoTableSheetNamesDict = baoTableSheetNames.MappingDictionary(m => m, m => _baoTableLimitedSheetNames == null || _baoTableLimitedSheetNames.Contains(m));
                        var yuanTableSheetNamesDict = yuanTableSheetNames.MappingDictionary(m => m, m => _yuanTableLimitedSheetNames == null || _yuanTableLimitedSheetNames.Contains(m));
                        var printSelectPageForm = new PrintSelectPageForm(primaryTableSheetNamesDict, baoTableSheetNamesDict, yuanTableSheetNamesDict);
                        using (printSelectPageForm)
                        {
                            printSelectPageForm.StartPosition = FormStartPosition.CenterParent;
                            if (printSelectPageForm.ShowDialog(this) == DialogResult.OK)
                            {
                                // Null results from the dialog are stored as empty lists, which
                                // means that table will print no sheets until the filter is
                                // changed.
                                _primaryTableLimitedSheetNames = printSelectPageForm.MainTableSelectedPageNames ?? new List<string>();
                                _baoTableLimitedSheetNames = printSelectPageForm.BydSelectedPageNames ?? new List<string>();
                                _yuanTableLimitedSheetNames = printSelectPageForm.OriginalRecordSelectedPageNames ?? new List<string>();
                            }
                        }
                    }
                    );
        }

        private void SelectChildButton_Click(object sender, EventArgs e)
        {
            SelectChild(true);
        }

        private void UnSelectChildButton_Click(object sender, EventArgs e)
        {
            SelectChild(false);
        }

        private void SelectAllButton_Click(object sender, EventArgs e)
        {
            SelectAll(true);
        }

        private void UnSelectAllButton_Click(object sender, EventArgs e)
        {
            SelectAll(false);
        }

        private void MenuItemSelectChild_Click(object sender, EventArgs e)
        {
            SelectChild(true);
        }

        private void MenuItemUnSelectChild_Click(object sender, EventArgs e)
        {
            SelectChild(false);
        }

        private void MenuItemSelectAll_Click(object sender, EventArgs e)
        {
            SelectAll(true);
        }

        private void MenuItemUnSelectAll_Click(object sender, EventArgs e)
        {
            SelectAll(false);
        }

        /// <summary>
        /// Pushes the toggled node's state down to its children. Each child whose state changes
        /// raises AfterCheck again, so the state spreads down level by level.
        /// </summary>
        private void ProjectTreeListView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            e.Node.EachChildsDo(m => m.Nodes, m => m.Checked = e.Node.Checked);
        }

        /// <summary>
        /// Unchecks every top-level node and descendant whose model is Printed.
        /// </summary>
        private void UnSelectPrintedButton_Click(object sender, EventArgs e)
        {
            foreach (TreeNode node in this.ProjectTreeListView.Nodes)
            {
                var item = (NodeModel)node.Tag;
                // Unchecking a printed parent also raises AfterCheck, which unchecks its children
                // whether or not they were printed.
                if (item.Printed) node.Checked = false;
                node.EachChildsDo(m => m.Nodes, m => { var childItem = (NodeModel)m.Tag; if (childItem.Printed) m.Checked = false; });
            }
        }
    }
}
