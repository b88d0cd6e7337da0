/*
 * Shows a dialog that lists print nodes in a checkable tree and prints the cell content each node
 * supplies, up to three kinds per node (primary, BaoYan and YuanShi data). When the form is shown
 * it may first send a refresh command, then fetches the node list through the command sender and
 * fills the printer list and the tree, so nothing is loaded before Shown. Checked nodes are
 * collected from the tree, and for each one the ticked kinds of content are loaded in turn into a
 * single shared cell, which CellPrinter prints or CellPrintChecker tests against the margin
 * settings. The sheet-name filters chosen through PrintSetLimitedPageButton are kept in three
 * fields and passed to every later print. After printing, nodes are flagged through commands and
 * their tree text gets a printed mark.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SyroRex.WinForm.Dialogs;
using SyroRex.Logging;
using SyroRex;
using SyroRex.Bus;
using Newtonsoft.Json;
using NY.Core.Common;
using GarroRa.Models;
using System.IO;
using GarroRa.Commands.UnitProjects;
using GarroRa.Commands.Apis.Info;
using NYAppCommon.Utils;
using SyroRex.WinForm.Forms;
using SyroRex.Diagnostics;
using SyroRex.Delegates;
using SyroRex.Config;
using AxCELL50LibU;
using SyroRex.Exceptions;
using SyroRex.Extensions;
using SyroRex.Utils;
using SyroRex.IO;
using SyroRex.ServiceLocation;
using NortaNia;
using PrintDocument = System.Drawing.Printing.PrintDocument;
using PrinterSettings = System.Drawing.Printing.PrinterSettings;
using Timer = System.Windows.Forms.Timer;
using NYAppCell.Commands.Yuans;
using GarroRa.Commands.Mbs;

namespace GarroRa.Forms.Common
{
    public partial class PrintForm2 : DialogBase
    {
        /// <summary>
        /// Source for the tree. Whatever a constructor supplied is replaced in the Shown handler by
        /// the result of GetPrintNodesCommand.
        /// </summary>
        private List<NodeModel> _nodes;
        /// <summary>
        /// All data access of the form goes through this sender: the refresh, the node list, QR
        /// content, print-state updates and the final reload.
        /// </summary>
        private ICommandSender _commandSender;
        /// <summary>
        /// Sheet-label filters, one per content kind. Null means no filter, so every sheet prints
        /// and every sheet starts ticked in the filter dialog. An empty list, which the dialog
        /// result can produce, makes CellPrinter.Print print nothing of that kind.
        /// </summary>
        private List<string> _primaryTableLimitedSheetNames;
        private List<string> _baoTableLimitedSheetNames;
        private List<string> _yuanTableLimitedSheetNames;
        /// <summary>
        /// Set only by the second constructor.
        /// </summary>
        private IEventPublisher _eventPublisher;
        /// <summary>
        /// Chooses the branch of the refresh prompt in the Shown handler; stays true when the first
        /// constructor is used.
        /// </summary>
        private bool _isMbViewMode = true;

        /// <summary>
        /// Keeps the given nodes, but the Shown handler overwrites them before the tree is built.
        /// </summary>
        public PrintForm2(List<NodeModel> nodes, ICommandSender commandSender)
        {
            _nodes = nodes;
            _commandSender = commandSender;
            InitializeComponent();
        }

        /// <summary>
        /// Starts with an empty node list and records the view mode; the real nodes arrive when the
        /// form is shown.
        /// </summary>
        public PrintForm2(
            ICommandSender commandSender,
            IEventPublisher eventPublisher,
            bool isMbViewMode)
        {
            _nodes = new List<NodeModel>();
            _commandSender = commandSender;
            _isMbViewMode = isMbViewMode;
            _eventPublisher = eventPublisher;
            InitializeComponent();
        }

        #region 打印边距设置

        /// <summary>
        /// Enables or disables every control in the margin group box to match
        /// PageMarginSetCheckBox, including the margin check button. The check box itself stays
        /// enabled so it can be turned back on. PrintAutoScaleCheckBox sits in panel1, not in the
        /// group, so it is switched separately. Auto-scale only has an effect in CellPrinter when
        /// margins are in use.
        /// </summary>
        private void UpdatePringMarginStatus()
        {
            bool enable = PageMarginSetCheckBox.Checked;
            foreach (Control item in PringMarginSetGroupBox2.Controls)
            {
                if (item != PageMarginSetCheckBox)
                {
                    item.Enabled = enable;
                }
            }
            PrintAutoScaleCheckBox.Enabled = enable;
        }

        /// <summary>
        /// Keeps the margin controls in step with the check box on every toggle.
        /// </summary>
        private void PageMarginSetCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePringMarginStatus();
        }

        #endregion

        #region 打印绑定以及操作

        /// <summary>
        /// 绑定打印机
        /// </summary>
        private void BindPrinter()
        {
            // Lists installed printers by name, the same string that Print later hands to
            // CellPrinter as PrinterName. Items are appended without clearing first.
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                PrinterComboBox.Items.Add(printer);
            }
            // A new PrintDocument carries the system default printer in its settings, and that
            // name picks the initial entry. If the name is not among the items, nothing is
            // selected and Print asks for a printer.
            PrintDocument defaultPrint = new PrintDocument();
            if (defaultPrint != null && defaultPrint.PrinterSettings != null)
            {
                PrinterComboBox.SelectedItem = defaultPrint.PrinterSettings.PrinterName;
            }
        }

        /// <summary>
        /// Builds the per-kind sheet filter. It collects the checked nodes and reads all three
        /// kinds of content for each, whatever the content check boxes say. It then gathers the
        /// distinct sheet labels of each kind, shows PrintSelectPageForm with those labels and
        /// stores the user's choice in the three filter fields.
        /// </summary>
        private void PrintSetLimitedPageButton_Click(object sender, EventArgs e)
        {
            List<string> baoTableSheetNames = new List<string>();
            List<string> primaryTableSheetNames = new List<string>();
            List<string> yuanTableSheetNames = new List<string>();
            List<TreeNode> selectedNodes = new List<TreeNode>();
            // A node counts as selected when it is checked: first each top node, then every node
            // GetChilds returns for it from the Nodes collections. Folders are not excluded here.
            foreach (TreeNode topNode in this.ProjectTreeListView.Nodes)
            {
                if (topNode.Checked)
                {
                    selectedNodes.Add(topNode);
                }
                // GetChilds may return null, which the check below treats as a top node with
                // nothing beneath it.
                List<TreeNode> nodes = topNode.GetChilds(m => m.Nodes.Mapping(m2 => (TreeNode)m2));
                if (nodes != null)
                {
                    foreach (TreeNode node in nodes)
                    {
                        if (node.Checked)
                        {
                            selectedNodes.Add(node);
                        }
                    }
                }
            }
            // With nothing checked, the click stops with a BizException before any content is
            // loaded.
            if (selectedNodes.Count == 0)
            {
                throw new BizException("请选择要打印的节点");
            }

            ProgressTaskForm.Start(
                "获取表页名称",
                true,
                (progressReport, checkCancel, form) =>
                {
                    progressReport.Invoke(-1, null);
                    if (checkCancel())
                    {
                        return;
                    }
                    // One cell instance is reused for every node and every kind. Each SetContent
                    // replaces what the previous step loaded, and the cell is released once after
                    // the loop.
                    var cell = CellUtils.GetCell(null);
                    foreach (TreeNode node in selectedNodes)
                    {
                        var nodeModel = (NodeModel)node.Tag;
                        // A missing delegate yields null through ?.Invoke, and that null is still
                        // handed to SetContent.
                        var baoYanCell = nodeModel.GetBaoYanCellDataFunc
                            ?.Invoke();
                        CellUtils.SetContent(cell, baoYanCell);
                        // Labels are kept in first-seen order without duplicates. For example,
                        // nodes whose sheets are [A, B] and [B, C] give [A, B, C].
                        for (int i = 0; i < cell.GetTotalSheets(); i++)
                        {
                            var name = cell.GetSheetLabel(i);
                            if (!baoTableSheetNames.Contains(name))
                            {
                                baoTableSheetNames.Add(name);
                            }
                        }
                        // Cancellation is polled after each kind, so a cancel takes effect within
                        // one content load.
                        if (checkCancel())
                        {
                            return;
                        }
                        var primaryCell = nodeModel.GetPrimaryCellDataFunc
                            ?.Invoke();
                        CellUtils.SetContent(cell, primaryCell);
                        for (int i = 0; i < cell.GetTotalSheets(); i++)
                        {
                            var name = cell.GetSheetLabel(i);
                            if (!primaryTableSheetNames.Contains(name))
                            {
                                primaryTableSheetNames.Add(name);
                            }
                        }
                        if (checkCancel())
                        {
                            return;
                        }
                        var yuanCell = nodeModel.GetYuanShiCellDataFunc?.Invoke();
                        CellUtils.SetContent(cell, yuanCell);
                        for (int i = 0; i < cell.GetTotalSheets(); i++)
                        {
                            var name = cell.GetSheetLabel(i);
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

                    // Released only when the loop finishes without a cancel return.
                    CellUtils.Release(cell);

                    progressReport.Invoke(100, null);
                },
                (form) =>
                {
                    // Each label maps to its initial ticked state: true when no filter exists yet
                    // or when the label is in the current filter. With labels [A, B] and a filter
                    // of [A], the dialog opens with A ticked and B not.
                    using (PrintSelectPageForm dialog = new PrintSelectPageForm(
                    primaryTableSheetNames.MappingDictionary(m => m,
                    m => (_primaryTableLimitedSheetNames == null || _primaryTableLimitedSheetNames.Contains(m))),
                baoTableSheetNames.MappingDictionary(m => m,
                    m => (_baoTableLimitedSheetNames == null || _baoTableLimitedSheetNames.Contains(m))),
                yuanTableSheetNames.MappingDictionary(m => m,
                    m => (_yuanTableLimitedSheetNames == null || _yuanTableLimitedSheetNames.Contains(m)))))
                    {
                        dialog.StartPosition = FormStartPosition.CenterParent;
                        // Only OK replaces the filters. A null selection becomes an empty list,
                        // which suppresses that kind entirely in later prints. Cancelling keeps
                        // the previous filters, null included.
                        if (dialog.ShowDialog(this) == DialogResult.OK)
                        {
                            _primaryTableLimitedSheetNames = dialog.MainTableSelectedPageNames ?? new List<string>();
                            _baoTableLimitedSheetNames = dialog.BydSelectedPageNames ?? new List<string>();
                            _yuanTableLimitedSheetNames = dialog.OriginalRecordSelectedPageNames ?? new List<string>();
                        }
                    }
                });
        }
        #endregion

        #region 首次加载绑定信息

        /// <summary>
        /// The buttons and the context-menu items share SelectChild and SelectAll, so both routes
        /// behave the same way.
        /// </summary>
        private void SelectChildButton_Click(object sender, EventArgs e)
        {
            this.SelectChild(true);
        }

        private void UnSelectChildButton_Click(object sender, EventArgs e)
        {
            this.SelectChild(false);
        }

        private void SelectAllButton_Click(object sender, EventArgs e)
        {
            this.SelectAll(true);
        }

        private void UnSelectAllButton_Click(object sender, EventArgs e)
        {
            this.SelectAll(false);
        }

        private void MenuItemSelectChild_Click(object sender, EventArgs e)
        {
            this.SelectChild(true);
        }

        private void MenuItemUnSelectChild_Click(object sender, EventArgs e)
        {
            this.SelectChild(false);
        }

        private void MenuItemSelectAll_Click(object sender, EventArgs e)
        {
            this.SelectAll(true);
        }

        private void MenuItemUnSelectAll_Click(object sender, EventArgs e)
        {
            this.SelectAll(false);
        }

        /// <summary>
        /// Sets the check state of the nodes under the tree's CurrentNode through EachChildsDo, but
        /// not the state of CurrentNode itself. Nothing happens when there is no current node.
        /// </summary>
        private void SelectChild(bool check)
        {
            TreeNode currentNode = this.ProjectTreeListView.CurrentNode;
            if (currentNode != null)
            {
                currentNode.EachChildsDo(m => m.Nodes, item => item.Checked = check);
            }
        }

        /// <summary>
        /// Sets every descendant of each top node, then the top node itself. Setting the top node
        /// also raises AfterCheck, which pushes the same state down again.
        /// </summary>
        private void SelectAll(bool check)
        {
            foreach (TreeNode node in this.ProjectTreeListView.Nodes)
            {
                node
                    .EachChildsDo(
                        m => m.Nodes,
                        item =>
                            item.Checked = check);
                node.Checked = check;
            }
        }

        /// <summary>
        /// Cascades a check change to the nodes below. In WinForms, setting a child's Checked
        /// raises AfterCheck for that child, so the state also flows to deeper levels. Unchecking a
        /// child never changes its parent.
        /// </summary>
        private void ProjectTreeListView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            e.Node.EachChildsDo(
                        m => m.Nodes,
                            item =>
                                item.Checked = e.Node.Checked);
        }
        /// <summary>
        /// Rebuilds the tree from _nodes. It clears the tree, adds one TreeNode per top-level model
        /// with the model stored in Tag, recurses through BindProjectTree2 for children and expands
        /// each node. Tag must stay the NodeModel, because every print path casts it back.
        /// </summary>
        private void BindProjectTree()
        {
            this.ProjectTreeListView.Nodes.Clear();

            foreach (NodeModel item in _nodes)
            {
                TreeNode printNode = new TreeNode()
                {
                    Text = item.Title,
                    Tag = item
                };
                // User nodes show the image whose key equals their NodeType name; all other nodes
                // show the Folder image. The keys come from MBTreeViewNodeImageList, so NodeType
                // names have to match those keys.
                string displayIcon = item.IsUser
                    ? item.NodeType.ToString()
                    : MbNodeType.Folder.ToString();
                printNode.ImageKey = displayIcon;
                printNode.SelectedImageKey = displayIcon;
                // The check state comes straight from each node's model, so a parent and its
                // children may start out differing.
                printNode.Checked = item.Checked;
                printNode.EnsureVisible();
                this.ProjectTreeListView.Nodes.Add(printNode);
                if (item.ChildNodes?.Count > 0)
                {
                    BindProjectTree2(printNode, item);
                }

                printNode.Expand();
            }

            // Scrolls back to the first top node after the expansions above may have moved the
            // view.
            if (this.ProjectTreeListView.Nodes.Count > 0)
            {
                this.ProjectTreeListView.Nodes[0].EnsureVisible();
            }
        }

        /// <summary>
        /// Applies the same per-node setup as BindProjectTree recursively. Each model's ChildNodes
        /// become TreeNodes under treeItem, and the recursion descends only while ChildNodes is
        /// non-null and non-empty.
        /// </summary>
        private void BindProjectTree2(TreeNode treeItem,
            NodeModel parentPrintNode)
        {
            foreach (NodeModel item in parentPrintNode.ChildNodes)
            {
                TreeNode printNode = new TreeNode()
                {
                    Text = item.Title,
                    Tag = item
                };
                string displayIcon = item.IsUser
                    ? item.NodeType.ToString()
                    : MbNodeType.Folder.ToString();
                printNode.ImageKey = displayIcon;
                printNode.SelectedImageKey = displayIcon;
                printNode.Checked = item.Checked;
                printNode.EnsureVisible();
                treeItem.Nodes.Add(printNode);
                if (item.ChildNodes?.Count > 0)
                {
                    BindProjectTree2(printNode, item);
                }

                printNode.Expand();
            }
        }

        protected override bool HandleEnterKey => false;

        /// <summary>
        /// Loading happens here rather than in a constructor. The optional refresh runs first, so
        /// the node list fetched afterwards reflects it. Shown fires only the first time the form
        /// is displayed, so printers are added once.
        /// </summary>
        private void PackagePrintForm_Shown(object sender, EventArgs e)
        {
            // Either answer goes on to load the nodes; only Yes sends the refresh.
            if (MessageBox.Show("是否需要再刷新一下数据？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                if (_isMbViewMode)
                {
                    this._commandSender.Send(new RefreshDataCommand
                    {
                    });
                }
                else
                {
                    this._commandSender.Send(new RefreshDataCommand
                    {
                    });
                }
            }

            // Replaces _nodes with the list in GetPrintNodesCommand's ReturnNodes.
            this._nodes = this._commandSender.SendAndGetResult<List<NodeModel>>(new GetPrintNodesCommand(), m => m.ReturnNodes);
            // Applies the initial unchecked margin state, which disables the margin fields, the
            // check button and auto-scale.
            UpdatePringMarginStatus();
            BindPrinter();
            BindProjectTree();
        }

        private void PrintMarginCheckButton_Click(object sender, EventArgs e)
        {
            this.CheckPrint();
        }

        private void SubmitButton_Click(object sender, EventArgs e)
        {
            this.Print();
        }


        /// <summary>
        /// Dry run for the margins. For each checked node and each ticked content kind that has
        /// data, it loads the content and lets CellPrintChecker compare page counts with and
        /// without the margins. The first sheet that gains pages stops the check with a
        /// BizException naming the node and sheet.
        /// </summary>
        private void CheckPrint()
        {
            List<TreeNode> selectedNodes = new List<TreeNode>();
            foreach (TreeNode topNode in this.ProjectTreeListView.Nodes)
            {
                if (topNode.Checked)
                {
                    selectedNodes.Add(topNode);
                }
                List<TreeNode> nodes = topNode.GetChilds(m => m.Nodes.Mapping(m2 => (TreeNode)m2));
                if (nodes != null)
                {
                    foreach (TreeNode node in nodes)
                    {
                        if (node.Checked)
                        {
                            selectedNodes.Add(node);
                        }
                    }
                }
            }
            if (selectedNodes.Count == 0)
            {
                throw new BizException("请选择要打印的节点");
            }
            // Margins are whole numbers taken with Math.Floor from up-downs that run from 0 to 99.
            // The button that starts this check is enabled only while PageMarginSetCheckBox is
            // checked.
            var cellChecker = new CellPrintChecker {
                MarginTop = Convert.ToInt32(Math.Floor(this.PrintMarginTopNumericUpDown.Value)),
                MarginBottom = Convert.ToInt32(Math.Floor(this.PrintMarginBottomNumericUpDown.Value)),
                MarginLeft = Convert.ToInt32(Math.Floor(this.PrintMarginLeftNumericUpDown.Value)),
                MarginRight = Convert.ToInt32(Math.Floor(this.PrintMarginRightNumericUpDown.Value)),
            };

            ProgressTaskForm.Start(
                "页数检查",
                true,
                (progressReport, checkCancel, form) =>
                {
                    progressReport.Invoke(-1, null);

                    var cell = CellUtils.GetCell(null);
                    foreach (TreeNode node in selectedNodes)
                    {
                        var nodeModel = (NodeModel)node.Tag;
                        if (BaoTableCheckBox.Checked)
                        {
                            var baoYanCell = nodeModel.GetBaoYanCellDataFunc
                                ?.Invoke();
                            if (baoYanCell != null)
                            {
                                CellUtils.SetContent(cell, baoYanCell);
                                // The suffix on the title tells which kind of table overflowed in
                                // the exception message.
                                cellChecker.Check(cell, nodeModel.Title + "报验单");
                            }
                        }

                        if (PrimaryTableCheckBox.Checked)
                        {
                            var primaryCell = nodeModel.GetPrimaryCellDataFunc
                                ?.Invoke();
                            if (primaryCell != null)
                            {
                                CellUtils.SetContent(cell, primaryCell);
                                cellChecker.Check(cell, nodeModel.Title);
                            }
                        }
                        if (YuanTableCheckBox.Checked)
                        {
                            var yuanCell = nodeModel.GetYuanShiCellDataFunc?.Invoke();
                            if (yuanCell != null)
                            {
                                CellUtils.SetContent(cell, yuanCell);
                                cellChecker.Check(cell, nodeModel.Title + "原始记录");
                            }
                        }
                    }
                    CellUtils.Release(cell);

                    progressReport.Invoke(100, null);
                });
        }


        /// <summary>
        /// Validates the copy count and printer and collects the printable nodes. For each node it
        /// prints every ticked content kind with its QR code and sheet filter, then flags the nodes
        /// as printed.
        /// </summary>
        private void Print()
        {
            // Copies come from an up-down limited to 1 to 99, floored to an int.
            int printAmount = Convert.ToInt32(Math.Floor(this.PrintNumUpDown.Value));
            if (printAmount <= 0)
            {
                throw new BizException("打印份数错误！");
            }
            // Empty when no printer is selected, for example when the default printer was not
            // among the installed ones.
            string printName = this.PrinterComboBox.SelectedItem?.ToString();
            if (string.IsNullOrEmpty(printName))
            {
                throw new BizException("请选择打印机！");
            }
            List<TreeNode> selectedNodes = new List<TreeNode>();
            foreach (TreeNode topNode in this.ProjectTreeListView.Nodes)
            {
                if (topNode.Checked)
                {
                    NodeModel nodeModel = (NodeModel)topNode.Tag;
                    // Only non-folder nodes with IsUser set are printed. Checked folders and other
                    // nodes are skipped here, unlike in CheckPrint and the filter dialog.
                    if ((nodeModel.NodeType != MbNodeType.Folder) && nodeModel.IsUser)
                    {
                        selectedNodes.Add(topNode);
                    }
                }
                List<TreeNode> nodes = topNode.GetChilds(m => m.Nodes.Mapping(m2 => (TreeNode)m2));
                if (nodes != null)
                {
                    foreach (TreeNode node in nodes)
                    {
                        if (node.Checked)
                        {
                            if ((node.Tag as NodeModel).NodeType != MbNodeType.Folder)
                            {
                                NodeModel nodeModel = (NodeModel)node.Tag;
                                if ((nodeModel.NodeType != MbNodeType.Folder) && nodeModel.IsUser)
                                {
                                    selectedNodes.Add(node);
                                }
                            }
                        }
                    }
                }
            }
            if (selectedNodes.Count == 0)
            {
                throw new BizException("请选择要打印的节点");
            }
            // Margins reach CellPrinter as whole numbers; UseMargin decides whether they, and
            // AutoScale, are applied at all.
            var cellPrinter = new CellPrinter {
                UseMargin = PageMarginSetCheckBox.Checked,
                MarginTop = Convert.ToInt32(Math.Floor(this.PrintMarginTopNumericUpDown.Value)),
                MarginBottom = Convert.ToInt32(Math.Floor(this.PrintMarginBottomNumericUpDown.Value)),
                MarginLeft = Convert.ToInt32(Math.Floor(this.PrintMarginLeftNumericUpDown.Value)),
                MarginRight = Convert.ToInt32(Math.Floor(this.PrintMarginRightNumericUpDown.Value)),
                PrinterName = printName,
                AutoScale = PrintAutoScaleCheckBox.Checked
            };
            // Collated output. With 2 copies and nodes X and Y, one-by-one prints X, Y, X, Y, and
            // each print call produces one copy. Otherwise it prints X twice, then Y twice,
            // passing the copy count to each call.
            var oneByOne = OneByOneCheckBox.Checked;

            bool isAnyCheck = false;
            ProgressTaskForm.Start(
                "打印",
                true,
                (progressReport, checkCancel, form) =>
                {
                    progressReport.Invoke(-1, null);

                    // A single cell is shared by every node, kind and copy; each SetContent
                    // replaces the previous content before printing.
                    var cell = CellUtils.GetCell(null);
                    if (oneByOne)
                    {
                        for (int i = 0; i < printAmount; i++)
                        {
                            foreach (TreeNode node in selectedNodes)
                            {
                                var nodeModel = (NodeModel)node.Tag;
                                if (BaoTableCheckBox.Checked)
                                {
                                    // QR content is fetched for each kind before the cell data is
                                    // loaded, even if that data turns out null, and in this mode
                                    // it is fetched again for every copy.
                                    var qrCodeContent = _commandSender
                                        .SendAndGetResult<string>(new GetQrCodeContentCommand {
                                            InfoId = nodeModel.Id,
                                            CellFileType = InfoCellFileType.BaoYan
                                        }, m => m.ReturnContent);
                                    var baoYanCell = nodeModel.GetBaoYanCellDataFunc
                                        ?.Invoke();
                                    if (baoYanCell != null)
                                    {
                                        CellUtils.SetContent(cell, baoYanCell);
                                        // Each call in this mode prints one copy of this kind for
                                        // this node, filtered by the BaoYan sheet names.
                                        cellPrinter.Print(cell, 1, _baoTableLimitedSheetNames, qrCodeContent);
                                    }
                                }

                                if (PrimaryTableCheckBox.Checked)
                                {
                                    var qrCodeContent = _commandSender
                                        .SendAndGetResult<string>(new GetQrCodeContentCommand {
                                            InfoId = nodeModel.Id,
                                            CellFileType = InfoCellFileType.Table
                                        }, m => m.ReturnContent);
                                    var primaryCell = nodeModel.GetPrimaryCellDataFunc
                                        ?.Invoke();
                                    if (primaryCell != null)
                                    {
                                        CellUtils.SetContent(cell, primaryCell);
                                        cellPrinter.Print(cell, 1, _primaryTableLimitedSheetNames, qrCodeContent);
                                    }
                                }
                                if (YuanTableCheckBox.Checked)
                                {
                                    var qrCodeContent = _commandSender
                                        .SendAndGetResult<string>(new GetQrCodeContentCommand {
                                            InfoId = nodeModel.Id,
                                            CellFileType = InfoCellFileType.YuanShi
                                        }, m => m.ReturnContent);
                                    var yuanCell = nodeModel.GetYuanShiCellDataFunc?.Invoke();
                                    if (yuanCell != null)
                                    {
                                        CellUtils.SetContent(cell, yuanCell);
                                        // When acceptance is excluded,
                                        // ClearYuanCheckSituationCommand receives the loaded cell
                                        // and runs before it is printed.
                                        if (!IncludeAcceptanceCheckBox.Checked)
                                        {
                                            _commandSender.Send(new ClearYuanCheckSituationCommand {
                                                Cell = cell
                                            });
                                        }
                                        cellPrinter.Print(cell, 1, _yuanTableLimitedSheetNames, qrCodeContent);
                                    }
                                }

                                // The printed flag follows the check boxes, not whether any
                                // content existed, so a node whose delegates return null is still
                                // flagged. In one-by-one mode the command is sent once per copy.
                                if (BaoTableCheckBox.Checked ||
                                    PrimaryTableCheckBox.Checked
                                    ||
                                    YuanTableCheckBox.Checked)
                                {
                                    isAnyCheck = true;
                                    _commandSender.Send(new UpdatePrintStateCommand
                                    {
                                        Id = nodeModel.Id,
                                        Printed = true
                                    });
                                }
                            }
                        }
                    }
                    else
                    {
                        // Same sequence as above, but once per node, with printAmount copies
                        // handed to each print call.
                        foreach (TreeNode node in selectedNodes)
                        {
                            var nodeModel = (NodeModel)node.Tag;
                            if (BaoTableCheckBox.Checked)
                            {
                                var qrCodeContent = _commandSender
                                    .SendAndGetResult<string>(new GetQrCodeContentCommand {
                                        InfoId = nodeModel.Id,
                                        CellFileType = InfoCellFileType.BaoYan
                                    }, m => m.ReturnContent);
                                var baoYanCell = nodeModel.GetBaoYanCellDataFunc
                                    ?.Invoke();
                                if (baoYanCell != null)
                                {
                                    CellUtils.SetContent(cell, baoYanCell);
                                    cellPrinter.Print(cell, printAmount, _baoTableLimitedSheetNames, qrCodeContent);
                                }
                            }

                            if (PrimaryTableCheckBox.Checked)
                            {
                                var qrCodeContent = _commandSender
                                    .SendAndGetResult<string>(new GetQrCodeContentCommand {
                                        InfoId = nodeModel.Id,
                                        CellFileType = InfoCellFileType.Table
                                    }, m => m.ReturnContent);
                                var primaryCell = nodeModel.GetPrimaryCellDataFunc
                                    ?.Invoke();
                                if (primaryCell != null)
                                {
                                    CellUtils.SetContent(cell, primaryCell);
                                    cellPrinter.Print(cell, printAmount, _primaryTableLimitedSheetNames, qrCodeContent);
                                }
                            }
                            if (YuanTableCheckBox.Checked)
                            {
                                var qrCodeContent = _commandSender
                                    .SendAndGetResult<string>(new GetQrCodeContentCommand {
                                        InfoId = nodeModel.Id,
                                        CellFileType = InfoCellFileType.YuanShi
                                    }, m => m.ReturnContent);
                                var yuanCell = nodeModel.GetYuanShiCellDataFunc?.Invoke();
                                if (yuanCell != null)
                                {
                                    CellUtils.SetContent(cell, yuanCell);
                                    if (!IncludeAcceptanceCheckBox.Checked)
                                    {
                                        _commandSender.Send(new ClearYuanCheckSituationCommand {
                                            Cell = cell
                                        });
                                    }
                                    cellPrinter.Print(cell, printAmount, _yuanTableLimitedSheetNames, qrCodeContent);
                                }
                            }

                            if (BaoTableCheckBox.Checked ||
                                PrimaryTableCheckBox.Checked
                                ||
                                YuanTableCheckBox.Checked)
                            {
                                isAnyCheck = true;
                                _commandSender.Send(new UpdatePrintStateCommand
                                {
                                    Id = nodeModel.Id,
                                    Printed = true
                                });
                            }
                        }
                    }

                    // Released once, after all nodes and copies.
                    CellUtils.Release(cell);

                    progressReport.Invoke(100, null);
                });

            if (isAnyCheck)
            {
                // Every checked node gets the printed mark. The Contains test keeps the mark from
                // being added twice on repeated prints.
                foreach (TreeNode topNode in this.ProjectTreeListView.Nodes)
                {
                    if (topNode.Checked && (topNode.Tag as NodeModel)
                        .NodeType != MbNodeType.Folder && !topNode.Text.Contains("（已打印）"))
                    {
                        topNode.Text = topNode.Text + "（已打印）";
                    }
                    if (null != topNode.Nodes && topNode.Nodes.Count > 0)
                    {
                        foreach (TreeNode node in topNode.GetChilds(m => m.Nodes.Mapping(m2 => (TreeNode)m2)))
                        {

                            if (node.Checked && (node.Tag as NodeModel)
                      .NodeType != MbNodeType.Folder && !node.Text.Contains("（已打印）"))
                            {
                                node.Text = node.Text + "（已打印）";
                            }
                        }
                    }
                }

                // Sent once, after the print states were updated and the tree text marked.
                _commandSender.Send(new ReloadDataCommand());
            }
        }

        /// <summary>
        /// Tree entry supplied by GetPrintNodesCommand. Each delegate returns the bytes of one kind
        /// of cell content; a null delegate or a null result means that kind is skipped when
        /// checking and printing. Id keys the QR and print-state commands.
        /// </summary>
        public class NodeModel
        {
            public MbNodeType NodeType { get; set; }
            public long Id { get; set; }
            public string Title { get; set; }
            public XFunc<byte[]> GetPrimaryCellDataFunc { get; set; }
            public XFunc<byte[]> GetBaoYanCellDataFunc { get; set; }
            public XFunc<byte[]> GetYuanShiCellDataFunc { get; set; }
            public bool Checked { get; set; }
            public bool IsUser { get; set; }
            public List<NodeModel> ChildNodes { get; set; }
        }

        /// <summary>
        /// Prints one loaded cell. It optionally stamps a QR image on every sheet, then prints
        /// either all sheets or only those whose labels are in the filter, with or without margins.
        /// </summary>
        private class CellPrinter
        {
            public int MarginTop { get; set; }
            public int MarginBottom { get; set; }
            public int MarginLeft { get; set; }
            public int MarginRight { get; set; }
            public bool UseMargin { get; set; }

            public string PrinterName { get; set; }

            public bool AutoScale { get; set; }

            /// <summary>
            /// 打印处理自动缩放
            /// </summary>
            private void PrintAutoScale(AxCell cell, int marginTop, int marginLeft, int marginBottom, int marginRight)
            {
                // Runs only when AutoScale is set. For each sheet it records the page count before
                // margins and applies the margins, each value times 10 (15 becomes 150). It then
                // lowers the print scale in 0.05 steps while the page count exceeds that baseline,
                // stopping once the scale is at or below 0.1.
                if (AutoScale)
                {
                    // Declared once for all sheets, so a later sheet starts from whatever scale
                    // the previous sheet reached rather than from 1.0.
                    var scale = 1.0;

                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        var normalPages = cell.PrintGetPages(i);
                        cell.PrintSetMargin(marginTop * 10,
                           marginLeft * 10,
                           marginBottom * 10,
                           marginRight * 10);

                        while (true)
                        {
                            if (scale <= 0.1)
                            {
                                break;
                            }
                            // Example: a sheet on 2 pages before margins and 3 after gets scale
                            // 0.95, then 0.90, and so on until it fits on 2 pages again or the 0.1
                            // floor is hit.
                            var curPages = cell.PrintGetPages(i);
                            if (curPages > normalPages)
                            {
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

            public void Print(
                AxCell cell,
                int printAmount,
                List<string> limitedSheetNames = null, string qrCodeContent = null)
            {
                // A QR image is added only when the content is non-empty.
                if (!string.IsNullOrEmpty(qrCodeContent))
                {
                    int qrCodeWidth = 80;
                    int qrCodeHeight = 80;
                    var bytes = QrCodeUtils.GenerateQrCode(qrCodeContent,
                        qrCodeWidth,
                        qrCodeHeight);
                    // The bitmap is written to a file with a fresh Guid name under the template
                    // path, because AddImage takes a path.
                    var path = Path.Combine(ComputerUtils.GetTemplatePath(), $"{Guid.NewGuid()}.bmp");
                    File.WriteAllBytes(path, bytes);
                    var curPosition = CellUtils.GetCurrentPosition(cell);
                    var imageHandler = cell.AddImage(path);
                    // A negative handle means AddImage did not return an image, and the cell is
                    // then printed without a QR code.
                    if (imageHandler >= 0)
                    {
                        var totalSheets = cell.GetTotalSheets();
                        // Every sheet gets its own float image with a unique name, placed at the
                        // top-left and then moved right. The x position is the sum of the column
                        // widths minus 80 minus 30, so a total width of 600 puts it at 490.
                        for (var i = 0; i < totalSheets; i++)
                        {
                            float width = 0;
                            var totalCols = cell.GetCols(i);
                            for (int j = 0; j < totalCols; j++)
                            {
                                width += cell.GetColWidth(1, j, i);
                            }
                            var name = Guid.NewGuid().ToString();
                            cell.SetCellFloatImage(0,
                                0, i, name, imageHandler);
                            cell.MoveFloatImage(i, name, (int)(width - qrCodeWidth - 30),
                                0, -1, -1);
                        }
                    }
                }

                // A null filter prints every sheet in one call. Without UseMargin, neither margins
                // nor auto-scale are applied.
                if (limitedSheetNames == null)
                {
                    if (UseMargin)
                    {
                        PrintAutoScale(cell, MarginTop, MarginLeft, MarginBottom, MarginRight);

                        CellUtils.PrintAllSheet(cell,
                            false,
                            printAmount,
                            PrinterName,
                            false,
                            MarginTop,
                            MarginBottom,
                            MarginLeft,
                            MarginRight);
                    }
                    else
                    {
                        CellUtils.PrintAllSheet(cell,
                            false,
                            printAmount,
                            PrinterName);
                    }
                }
                else
                {
                    // An empty filter means the user ticked no sheet of this kind, so nothing
                    // prints.
                    if (limitedSheetNames.Count == 0)
                    {
                        return;
                    }
                    // Sheets whose label is in the filter print one at a time in sheet order, each
                    // with printAmount copies. Before each one, PrintAutoScale runs over all
                    // sheets when margins are in use.
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        if (limitedSheetNames.Contains(cell.GetSheetLabel(i)))
                        {
                            if (UseMargin)
                            {
                                PrintAutoScale(cell, MarginTop, MarginLeft, MarginBottom, MarginRight);

                                CellUtils.PrintSheet(cell,
                                    i,
                                    false,
                                    printAmount,
                                    PrinterName,
                                    false,
                                    MarginTop,
                                    MarginBottom,
                                    MarginLeft,
                                    MarginRight);
                            }
                            else
                            {
                                CellUtils.PrintSheet(cell,
                                    i,
                                    false,
                                    printAmount,
                                    PrinterName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tests whether the margins push any sheet onto more pages. It applies the margins to the
        /// passed cell itself, so they stay set after the check.
        /// </summary>
        private class CellPrintChecker
        {
            public int MarginTop { get; set; }
            public int MarginBottom { get; set; }
            public int MarginLeft { get; set; }
            public int MarginRight { get; set; }

            public void Check(AxCell cell, string tableName)
            {
                // Example: a sheet that fits on 1 page but needs 2 once the margins (times 10) are
                // set throws, naming the table and sheet. Sheets are tested in order, and the
                // first overflow ends the check.
                for (int i = 0; i < cell.GetTotalSheets(); i++)
                {
                    var normalPages = cell.PrintGetPages(i);
                    cell.PrintSetMargin(MarginTop * 10,
                       MarginLeft * 10,
                       MarginBottom * 10,
                       MarginRight * 10);
                    var curPages = cell.PrintGetPages(i);
                    if (curPages > normalPages)
                    {
                        throw new BizException($"检查到表格“{tableName}”的表页“{cell.GetSheetLabel(i)}”页数超出");
                    }
                }
            }
        }
        #endregion

    }
}
