/*
 * Shows the packages passed to the constructor as a checkbox tree, and saves the Ids of unchecked
 * entries to a file so they come back unchecked the next time the form opens. When the form is
 * shown, LoadPackages clears the tree and runs BindPackageTreeView inside a progress task. That
 * method reads the saved Ids, adds the root entries and then their children depth-first, makes
 * each tree change through Invoke, and stops early when the task is cancelled. AfterCheck keeps
 * check marks consistent down and up the tree. The save button collects unchecked nodes, writes
 * their Ids or deletes the file, and then closes the form with OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Extensions;
using SyroRex.Logging;
using SyroRex.Utils;
using SyroRex.WinForm.Forms;
using SyroRex.WinForm.UserControls;
using GarroRa.Models;
using GarroRa.Utils;

namespace GarroRa.Forms.Default
{
    public partial class PackageSetting : Form
    {
        public PackageSetting(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory,List<TablePackageModel> packages)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<PackageManageForm>();
            _packages = packages;
            InitializeComponent();
        }

        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;
        private long? _defaultOpenPackageId;
        private List<TablePackageModel> _packages;
        private const string FolderImageKey = "Folder";


        /// <summary>
        /// Name holds the Id as text, which is the key that Nodes.Find searches for in
        /// LoadPackages. Tag keeps the model so that RepeatPackageTreeView can read the Id back.
        /// </summary>
        private TreeNode MappingPackageNode(TablePackageModel info)
        {
            TreeNode node = new TreeNode
            {
                Text = info.Name,
                Name = info.Id.ToString(),
                Tag = info,
                ImageKey = FolderImageKey,
                SelectedImageKey = FolderImageKey
            };
            return node;
        }

        /// <summary>
        /// Adds, depth-first, every entry whose ParentId equals the parent node's Id. Returns false
        /// as soon as the progress callback asks to stop, and each level of the recursion passes
        /// that false upward, so the whole bind ends.
        /// </summary>
        private bool BindPackageChildTreeViewAndContinue(TreeNode parentNode, List<TablePackageModel> infos, XFunc<bool> addOneReportAndCheckContinume,List<string> listTablePackageIds)
        {
            var parentNodeTag = (TablePackageModel) parentNode.Tag;
            var curInfos = infos.FindAll(m => m.ParentId == parentNodeTag.Id).OrderBy(m => m.SortNo, true, m => m.Id, true);
            foreach (var info in curInfos)
            {
                var node = MappingPackageNode(info);
                this.Invoke(() =>
                {
                    // A child starts checked unless its Id is in the saved list. The state is set
                    // before the node joins the tree.
                    if (!(listTablePackageIds != null && listTablePackageIds.Count != 0 && listTablePackageIds.Contains(info.Id.ToString())))
                    {
                        node.Checked = true;
                    }
                    parentNode.Nodes.Add(node);
                });
                if (!addOneReportAndCheckContinume())
                {
                    return false;
                }
                if (!BindPackageChildTreeViewAndContinue(node, infos, addOneReportAndCheckContinume, listTablePackageIds))
                {
                    return false;
                }
            }

            return true;
        }

        private void BindPackageTreeView(List<TablePackageModel> infos, XFunc<bool, int, int> progressReportAndCheckContinue)
        {
            var addAmount = 0;
            var total = infos.Count;
            // This is integer division: 250 entries give 2, so progress is reported every second
            // node. Under 100 entries the value is 0, so every node reports. The addAmount >=
            // total test forces a report on the last node.
            var percentOneAmount = total / 100;
            var lastReportIndex = 0;
            XFunc<bool> addOneReportAndCheckContinume = () =>
            {
                addAmount++;
                if (addAmount >= total || addAmount - lastReportIndex >= percentOneAmount)
                {
                    lastReportIndex = addAmount;
                    return progressReportAndCheckContinue(addAmount, total);
                }
                return true;
            };
            string filepath = PathUtils.GetTablePackageIdsFilePath();
            string tablePackageIdsString = File.Exists(filepath) ? File.ReadAllText(filepath):"";
            // The file holds the Ids written by SaveToolButton_Click. The null-conditional test
            // below treats a null list like an empty one, and in that case the node is checked.
            List<string> listTablePackageIds = JsonUtils.DeserializeObject<List<string>>(tablePackageIdsString);
            // Only entries without a ParentId start a branch. An entry whose ParentId matches no
            // loaded entry is never reached, and the counter then stays below total.
            var rootInfos = infos.FindAll(m => !m.ParentId.HasValue).OrderBy(m => m.SortNo, true, m => m.Id, true);
            foreach (var info in rootInfos)
            {
                var node = this.Invoke(() =>
                {
                    var n = (MappingPackageNode(info));
                    if ((listTablePackageIds?.Count > 0) && listTablePackageIds.Contains(info.Id.ToString()))
                    {
                        n.Checked = false;
                    }
                    else
                    {
                        n.Checked = true;
                    }
                    PackageTreeView.Nodes.Add(n);
                    return n;
                });
                if (!addOneReportAndCheckContinume())
                {
                    return;
                }
                if (!BindPackageChildTreeViewAndContinue(node, infos, addOneReportAndCheckContinume,listTablePackageIds))
                {
                    return;
                }
                // A root is expanded only after its whole subtree has been added. An early return
                // leaves that root collapsed.
                this.Invoke(() =>
                {
                    node.Expand();
                });
            }
        }

        private void LoadPackages()
        {
            // The tree stays hidden while nodes are added and is shown again in the completion
            // callback.
            PackageTreeView.Visible = false;
            PackageTreeView.Nodes.Clear();
            ProgressTaskForm.Start("加载工序", false, (progressReport, checkCancel, form) =>
            {
                progressReport(-1, null);
                BindPackageTreeView(_packages, (current, total) =>
                {
                    progressReport(current.GetPercentage(total), $"{current}/{total}");
                    // Returning false here makes BindPackageTreeView stop adding nodes.
                    if (checkCancel())
                    {
                        return false;
                    }
                    return true;
                });
                progressReport(100, null);
            }, f =>
            {
                this.Invoke(() =>
                {
                    PackageTreeView.Visible = true;
                    if (_defaultOpenPackageId != null)
                    {
                        // Searches every level for the node whose Name is the Id text set by
                        // MappingPackageNode.
                        var nodes = PackageTreeView.Nodes.Find(_defaultOpenPackageId.Value.ToString(), true);
                        if (nodes != null && nodes.Length > 0)
                        {
                            TreeNode node = nodes[0];
                            PackageTreeView.SetCurrentNode(node);
                        }
                    }
                });
            }, log: _log);
        }

        private void PackageManageForm_Shown(object sender, EventArgs e)
        {
            LoadPackages();
        }

        /// <summary>
        /// setchild leaves this flag true. An AfterCheck that setparent then raises on an ancestor
        /// therefore skips setchild and only climbs further, so the ancestor's other children are
        /// not overwritten.
        /// </summary>
        bool check = false;
        private enum FillType
        {
            Keywords,
            All
        }

        /// <summary>
        /// A change pushes the node's state down to all its descendants. Each child's own
        /// AfterCheck recurses further, and the flag is reset after every call.
        /// </summary>
        private void PackageTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!check)
                setchild(e.Node);
            setparent(e.Node);
            check = false;
        }
        private void setchild(TreeNode node)
        {
            foreach (TreeNode tn in node.Nodes)
            {
                tn.Checked = node.Checked;
            }
            check = true;
        }
        /// <summary>
        /// Only a check climbs: checking a node checks its parent, whose own AfterCheck continues
        /// upward. Unchecking never changes the parent.
        /// </summary>
        private void setparent(TreeNode node)
        {
            if (node.Parent != null)
            {
                if (node.Checked)
                {
                    node.Parent.Checked = node.Checked;
                }
            }
        }
        List<string> tablePackageIdList;
        /// <summary>
        /// tablePackageIdList must be created first, as SaveToolButton_Click does. Children of an
        /// unchecked node are still visited, so each unchecked descendant is listed on its own.
        /// </summary>
        public void RepeatPackageTreeView(TreeNodeCollection node)
        {

            foreach (TreeNode treenode in node)
            {
                if (!treenode.Checked)
                {
                    TablePackageModel tag = (TablePackageModel)treenode.Tag;
                    tablePackageIdList.Add(tag.Id.ToString());
                }
                RepeatPackageTreeView(treenode.Nodes);
            }
        }

        private void SaveToolButton_Click(object sender, EventArgs e)
        {
            tablePackageIdList = new List<string>();
            RepeatPackageTreeView(PackageTreeView.Nodes);
            string filepath = PathUtils.GetTablePackageIdsFilePath();
            if (tablePackageIdList.Count > 0)
            {
                // Ids are joined without quotes; for example, 12 and 40 give [12,40].
                File.WriteAllText(filepath, "[" + string.Join(",", tablePackageIdList.ToArray()) + "]");
            }
            else
            {
                // When nothing is unchecked, the file is removed instead of being written as an
                // empty list.
                File.Delete(filepath);
            }
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
