/*
 * Shows the table packages as a tree with each package's planned completion date, and lets the
 * user set or clear that date on the selected package and, optionally, on every package below it.
 * The constructor stores the services and the package list and builds a recursive walker over tree
 * items. When the form is shown, a progress task builds the tree, adding items through Invoke.
 * Root packages come first, then their children recursively, each with template nodes fetched one
 * by one through GetMbNodeInfoCommand. Save and Clear change the models and the date column in
 * place, collect the ids that really changed and send them in one
 * SetBatchPlannedCompletionDateCommand.
 */
using SyroRex;
using SyroRex.Bus;
using Delegates = SyroRex.Delegates;
using SyroRex.Extensions;
using SyroRex.Logging;
using SyroRex.WinForm;
using GarroRa.Commands.Mbs;
using GarroRa.Commands.TablePackage;
using GarroRa.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GarroRa.Forms.Default
{
    public partial class PlannedManagerForm : Form
    {
        #region SetUp

        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;

        private List<TablePackageModel> _packages;

        /// <summary>
        /// Set to null first so the lambda assigned in the constructor can call itself through this
        /// field. It walks depth-first and calls the action on a package item before its children.
        /// Items whose Tag is not a TablePackageModel, such as template nodes, are skipped together
        /// with everything under them.
        /// </summary>
        SyroRex.Delegates.XAction<TreeListViewItemCollection, Action<TreeListViewItem>> _getSubTreeListViewItemAction = null;

        public PlannedManagerForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, List<TablePackageModel> packages)
        {
            this.InitializeComponent();

            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<PackageForm>();

            _packages = packages;

            _getSubTreeListViewItemAction = (items, subAction) =>
            {
                foreach (TreeListViewItem item in items)
                {
                    if (item.Tag != null && item.Tag is TablePackageModel)
                    {
                        subAction(item);
                        _getSubTreeListViewItemAction(item.Items, subAction);
                    }
                }
            };
        }

        /// <summary>
        /// Always adds a second sub-item, empty when there is no date, so that SubItems[1] exists
        /// when Save and Clear write the date column. The Tag holds the model itself, so edits made
        /// through the tree change the objects in _packages.
        /// </summary>
        TreeListViewItem MappingTreeListViewItem(TablePackageModel package)
        {
            var item = new TreeListViewItem();
            item.Name = package.Id.ToString();
            item.Text = package.Name;
            item.ImageKey = "Folder2";
            item.Tag = package;
            if (package.PlannedCompletionDate.HasValue)
            {
                item.SubItems.Add(package.PlannedCompletionDate.Value.ToString("yyyy年MM月dd日"));
            }
            else
            {
                item.SubItems.Add("");
            }
            return item;
        }

        /// <summary>
        /// The "mbnode_" prefix keeps these names apart from package rows, whose names are bare
        /// ids. ImageKey is the node type's text, matched against the keys set on the image list.
        /// No date column is added, and the Tag is not a package, so the walker, Save and Clear
        /// ignore these rows.
        /// </summary>
        TreeListViewItem MappingMbNodeTreeListViewItem(UniteMbNodeModel mbNode)
        {
            var item = new TreeListViewItem();
            item.Name = $"mbnode_{mbNode.Id}";
            item.Text = mbNode.Title;
            item.ImageKey = mbNode.NodeType.ToString();
            item.Tag = mbNode;
            return item;
        }

        /// <summary>
        /// Returns early as soon as the progress callback returns false. Rows that were already
        /// added stay in the tree.
        /// </summary>
        void BindTreeListView(List<TablePackageModel> infos, Delegates.XFunc<bool, int, int> progressReportAndCheckContinue)
        {
            int addAmount = 0;
            int total = infos.Count;
            #region 计算重试
            // Integer division. With 250 packages this is 2, so progress is reported on every
            // second package. With 50 it is 0, so every package triggers a report.
            var percentOneAmount = total / 100; //以 100 分为进度单位
            var lastReportIndex = 0;

            Delegates.XFunc<bool> addOneReportAndCheckContinume = () =>
            {
                addAmount++;
                // Counts package rows only, not template nodes. The first test makes sure the last
                // package is always reported, even when it falls between steps.
                if (addAmount >= total || (addAmount - lastReportIndex >= percentOneAmount))
                {
                    lastReportIndex = addAmount;
                    return progressReportAndCheckContinue(addAmount, total);
                }

                return true;
            };
            #endregion 计算重试 

            // Only packages with no parent are roots. A package whose ParentId matches no package
            // in the list is never shown.
            foreach (var one in infos.FindAll(m => m.ParentId == null).OrderBy(m => m.SortNo, true, m => m.Id, true))
            {
                var node = this.MappingTreeListViewItem(one);
                this.Invoke(() =>
                {
                    this.PackageListView.Items.Add(node);
                }); 
                if (!addOneReportAndCheckContinume())
                {
                    return;
                }
                if (!this.BindChildTreeListViewItemAndContinue(node, infos, addOneReportAndCheckContinume))
                {
                    return;
                }

                // For roots, template nodes are appended after the child packages are bound. In
                // BindChildTreeListViewItemAndContinue they are added before the sub-packages.
                if (one.Items?.Count > 0)
                {
                    //节点 下级 无下级目录, 有模板节点
                    foreach (var item in one.Items)
                    {
                        // One command per template item, sent for each row. A null result leaves
                        // that item out of the tree.
                        var mbnode = _commandSender.SendAndGetResult<UniteMbNodeModel, GetMbNodeInfoCommand>(new GetMbNodeInfoCommand()
                        {
                            MbNodeId = item.MbNodeId,
                            OfficialMb = item.OfficialMb
                        }, m => m.ReturnInfo);
                        if (mbnode != null)
                        {
                            var nodeItem = MappingMbNodeTreeListViewItem(mbnode);
                            this.Invoke(() =>
                            {
                                node.Items.Add(nodeItem);
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Binds the packages whose ParentId equals the parent's id, recursing to any depth. A
        /// false result from the callback or from a deeper call returns false at once, so the whole
        /// recursion unwinds.
        /// </summary>
        bool BindChildTreeListViewItemAndContinue(TreeListViewItem parent, List<TablePackageModel> infos, Delegates.XFunc<bool> addOneReportAndCheckContinume)
        {
            var parentTag = (TablePackageModel)parent.Tag;
            foreach (var one in infos.FindAll(m => m.ParentId == parentTag.Id).OrderBy(m => m.SortNo, true, m => m.Id, true))
            {
                var node = this.MappingTreeListViewItem(one);
                this.Invoke(() =>
                {
                    parent.Items.Add(node);
                });
                //节点 下级 无下级目录, 有模板节点
                foreach (var item in one.Items ?? new List<TablePackageItemModel>())
                {
                    var mbnode = _commandSender.SendAndGetResult<UniteMbNodeModel, GetMbNodeInfoCommand>(new GetMbNodeInfoCommand()
                    {
                        MbNodeId = item.MbNodeId,
                        OfficialMb = item.OfficialMb
                    }, m => m.ReturnInfo);
                    if (mbnode != null)
                    {
                        var nodeItem = MappingMbNodeTreeListViewItem(mbnode);
                        this.Invoke(() =>
                        {
                            node.Items.Add(nodeItem);
                        });
                    }
                }
                if (!addOneReportAndCheckContinume())
                {
                    return false;
                }
                if (!this.BindChildTreeListViewItemAndContinue(node, infos, addOneReportAndCheckContinume))
                {
                    return false;
                }
            }
            return true;
        }

        private void PlannedManagerForm_Shown(object sender, EventArgs e)
        {
            SyroRex.WinForm.Forms.ProgressTaskForm.Start("正在加载列表,请稍候...", false, (Delegates.XAction<int, string> progressReport, Delegates.XFunc<bool> checkCancel, Form f) =>
            {
                progressReport(-1, "");
                // The callback ignores the counts and only turns a cancel request into false,
                // which stops the binding.
                BindTreeListView(_packages, (current, total) =>
                {
                    if (checkCancel())
                    {
                        return false;
                    }
                    return true;
                });
                progressReport(100, "");
            }, (form) =>
            {
            }, null, null, this._log, 500);
        }

        /// <summary>
        /// Throws BizException when nothing is selected or when the selected row is a template node
        /// rather than a package.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            if (this.PackageListView.SelectedItems.Count <= 0)
            {
                throw new SyroRex.Exceptions.BizException("请选择一个节点");
            }

            var targetNode = this.PackageListView.SelectedItems[0];

            var package = targetNode.Tag as TablePackageModel;
            if (package == null)
            {
                throw new SyroRex.Exceptions.BizException("请选择工序节点");
            }

            var ids = new List<long>();
            // The date alone, as shown; Value also carries the time of day.
            var time = PlannedDateTimePicker.Value.Date;
            // Only packages whose date differs are changed and added to ids. If nothing changes,
            // no command is sent.
            if (!package.PlannedCompletionDate.HasValue || package.PlannedCompletionDate.Value != time)
            {
                package.PlannedCompletionDate = time;
                targetNode.SubItems[1].Text = package.PlannedCompletionDate.Value.ToString("yyyy年MM月dd日");

                if (!ids.Contains(package.Id))
                {
                    ids.Add(package.Id);
                }
            }

            if (this.IncludeSubCheckBox.Checked)
            {
                // Descendants under template nodes are not reached, because the walker stops at
                // non-package rows.
                _getSubTreeListViewItemAction(targetNode.Items, (subItem) =>
                {
                    var subPackage = subItem.Tag as TablePackageModel;
                    // subPackage cannot be null here, because the walker calls this only for items
                    // tagged with a TablePackageModel.
                    if (!subPackage.PlannedCompletionDate.HasValue || subPackage.PlannedCompletionDate.Value != time)
                    {
                        subPackage.PlannedCompletionDate = time;
                        subItem.SubItems[1].Text = subPackage.PlannedCompletionDate.Value.ToString("yyyy年MM月dd日");

                        if (!ids.Contains(subPackage.Id))
                        {
                            ids.Add(subPackage.Id);
                        }
                    }
                });
            }

            if(ids.Count > 0)
            {
                // Every collected id gets the same date in one command.
                this._commandSender.Send(new SetBatchPlannedCompletionDateCommand()
                {
                    Ids = ids,
                    PlannedCompletionDate = time
                });
            }
        }

        /// <summary>
        /// Checks the selection the same way Save does, then asks for confirmation before removing
        /// the dates.
        /// </summary>
        private void ClearlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.PackageListView.SelectedItems.Count <= 0)
            {
                throw new SyroRex.Exceptions.BizException("请选择一个节点");
            }

            var targetNode = this.PackageListView.SelectedItems[0];

            var package = targetNode.Tag as TablePackageModel;
            if (package == null)
            {
                throw new SyroRex.Exceptions.BizException("请选择工序节点");
            }

            var result = MessageBox.Show("确定要清除已设定的计划时间吗?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            // Choosing Cancel leaves everything unchanged.
            if(result != DialogResult.OK)
            {

            }
            else
            {
                var ids = new List<long>();
                // Packages that already have no date are skipped, so ids holds only rows that
                // really change.
                if (package.PlannedCompletionDate.HasValue)
                {
                    package.PlannedCompletionDate = null;
                    targetNode.SubItems[1].Text = "";

                    if (!ids.Contains(package.Id))
                    {
                        ids.Add(package.Id);
                    }
                }

                if (this.IncludeSubCheckBox.Checked)
                {
                    _getSubTreeListViewItemAction(targetNode.Items, (subItem) =>
                    {
                        var subPackage = subItem.Tag as TablePackageModel;
                        if (subPackage.PlannedCompletionDate.HasValue)
                        {
                            subPackage.PlannedCompletionDate = null;
                            subItem.SubItems[1].Text = "";

                            if (!ids.Contains(subPackage.Id))
                            {
                                ids.Add(subPackage.Id);
                            }
                        }
                    });
                }

                if (ids.Count > 0)
                {
                    // A null date in the batch command is how the clearing is sent.
                    this._commandSender.Send(new SetBatchPlannedCompletionDateCommand()
                    {
                        Ids = ids,
                        PlannedCompletionDate = null
                    });
                }
            }

        }
        #endregion SetUp
    }
}
