/*
 * Shows a checkable tree of selector nodes that is loaded in the background, and passes the
 * checked part of that tree to a callback. The constructor stores the inputs and shows a loading
 * image. Shown fetches the models on a pool thread, then on the UI thread BuildNode turns them
 * into TreeNodes, noting which nodes to pre-check and which to scroll to. Those nodes are checked
 * only after the tree is complete, and each check runs AfterCheck, which keeps _checkedNodes and
 * _checkedAmount current. Submit walks the tree with FindCheckedNodes and hands pruned copies of
 * the models to _nodesSubmitAction.
 */
using GarroRa.Models;
using GarroRa.Models.UnitProjects;
using SyroRex.Delegates;
using SyroRex.Extensions;
using SyroRex.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace GarroRa.Forms.Common.UnitProjects
{
    public partial class InfoSelectorPackageModeForm : Form
    {
        /// <summary>
        /// A null list leaves every node unchecked at start, because BuildNode tests it with a
        /// null-conditional.
        /// </summary>
        private List<long> _checkedInfoIds;//已选择的项
        private long? _ensureVisibleInfoId;//显示到该项
        private XFunc<List<InfoSelectorNodeModel>> _getNodesFunc;//获取树数据节点
        private Action<List<InfoSelectorNodeModel>> _nodesSubmitAction;//数据节点提交

        /// <summary>
        /// Holds the list returned by _getNodesFunc; Shown writes it and then iterates it.
        /// </summary>
        private List<InfoSelectorNodeModel> _data;
        /// <summary>
        /// Filled by BuildNode and checked only after the whole tree is built, so each AfterCheck
        /// sees a complete tree.
        /// </summary>
        private List<TreeNode> _initCheckedNodes = new List<TreeNode>();

        private TreeNode _ensureVisibleNode = null;//要显示的节点

        /// <summary>
        /// When set, AfterCheck keeps at most one node checked, and the constructor removes the
        /// bulk-selection controls.
        /// </summary>
        private bool _singleMode = false;

        /// <summary>
        /// The fields are set before InitializeComponent, but the dock and visibility changes must
        /// come after it because the controls exist only from then on. ToolPanel stays disabled
        /// until Shown finishes loading.
        /// </summary>
        public InfoSelectorPackageModeForm(bool singleMode,List<long> checkedInfoIds, long? ensureVisibleInfoId, XFunc<List<InfoSelectorNodeModel>> getNodesFunc, Action<List<InfoSelectorNodeModel>> nodesSubmitAction)
        {
            this._checkedInfoIds = checkedInfoIds;
            this._ensureVisibleInfoId = ensureVisibleInfoId;
            this._getNodesFunc = getNodesFunc;
            this._nodesSubmitAction = nodesSubmitAction;
            this._singleMode = singleMode;
            InitializeComponent();
            this.InfoTreeListView.Dock = DockStyle.Fill;
            this.LoadingPictureBox.Dock = DockStyle.Fill;
            this.InfoTreeListView.Visible = false;
            this.LoadingPictureBox.Visible = true;
            this.ToolPanel.Enabled = false;
            if (_singleMode)
            {
                // Hiding the buttons and dropping the context menu leaves SelectChild and
                // SelectAll with no way to be reached from the UI.
                this.SelectButtonPanel.Visible = false;
                this.InfoTreeListView.ContextMenuStrip = null;
            }
        }
        private TreeNode BuildNode(InfoSelectorNodeModel item)
        {
            // A missing NodeType maps to enum value 0. The enum member's name becomes the key into
            // InfoTreeViewNodeImageList.
            var nodeType = (MbNodeType)(item.NodeType.HasValue ? (int)item.NodeType.Value : 0);
            var imageKey = nodeType.ToString();
            TreeNode treeNode = new TreeNode(item.Title) { Tag = item, ImageKey = imageKey, SelectedImageKey = imageKey };
            //单位工程，直接包含指标
            if (item.Info != null)
            {
                // Only nodes that carry an Info can be pre-checked or scrolled to.
                if (_checkedInfoIds?.Contains(item.Info.Id) ?? false)
                {
                    _initCheckedNodes.Add(treeNode);
                }
                if (item.Info.Id == _ensureVisibleInfoId)
                {
                    // If several nodes share the id, the last one built in depth-first order is
                    // kept.
                    _ensureVisibleNode = treeNode;
                }
            }
            //分词或指标，有下级节点
            if (item.Childs?.Count > 0)
            {
                foreach (var child in item.Childs)
                {
                    // Building is recursive and depth-first, and the Tag of each TreeNode is its
                    // source model.
                    var childNode = BuildNode(child);
                    treeNode.Nodes.Add(childNode);
                }
            }
            return treeNode;
        }

        //根据选择节点信息构造带标题的新节点
        private List<InfoSelectorNodeModel> FindCheckedNodes(TreeNode treeNode)
        {
            // Returns copies of the checked models, each with only checked descendants as Childs.
            // For example, if unchecked A has checked child B, B's child C is unchecked and C's
            // child D is checked, the call on A returns [B'] and B'.Childs is [D'].
            List<InfoSelectorNodeModel> result = new List<InfoSelectorNodeModel>();

            if (treeNode.Checked)
            {
                var s = (InfoSelectorNodeModel)treeNode.Tag;
                var newModel = new InfoSelectorNodeModel()
                {
                    NodeId = s.NodeId,
                    MbNode = s.MbNode,
                    Info = s.Info,
                    NodeType = s.NodeType,
                    SelfMbNode = s.SelfMbNode,
                    Title = s.Title,
                    Childs = new List<InfoSelectorNodeModel>()
                };
                // Unchecked children give back only their checked descendants, so intermediate
                // unchecked levels are skipped.
                foreach (TreeNode childNode in treeNode.Nodes)
                {
                    var r = FindCheckedNodes(childNode);
                    if (r?.Count > 0)
                    {
                        newModel.Childs.AddRange(r);
                    }
                }
                result.Add(newModel);
            }
            else
            {
                // An unchecked node adds nothing itself, and its checked descendants are lifted to
                // the caller's level.
                foreach (TreeNode childNode in treeNode.Nodes)
                {
                    var r = FindCheckedNodes(childNode);
                    result.AddRange(r);
                }
            }
            return result;
        }

        private void SelectChild(bool check)
        {
            // With no current node nothing is changed.
            var currentNode = this.InfoTreeListView.CurrentNode;
            if (currentNode != null)
            {
                currentNode.EachChildsDo(m => m.Nodes, m =>
                {
                    // Only nodes whose state really changes are assigned, so each AfterCheck
                    // matches one real change and _checkedAmount stays in step.
                    if (m.Checked != check)
                    {
                        m.Checked = check;
                    }
                });
            }
        }

        private void SelectAll(bool check)
        {
            foreach (TreeNode node in this.InfoTreeListView.Nodes)
            {
                node.EachChildsDo(m => m.Nodes, m =>
                {
                    if (m.Checked != check)
                    {
                        m.Checked = check;
                    }
                });
                // Each root is handled after its descendants.
                if (node.Checked != check)
                {
                    node.Checked = check;
                }
            }
        }
        /// <summary>
        /// The nodes that are checked as AfterCheck has seen them; single mode uses this list to
        /// find the node to uncheck.
        /// </summary>
        private List<TreeNode> _checkedNodes = new List<TreeNode>();
        private void InfoSelectorPackageModeForm_Shown(object sender, EventArgs e)
        {
            #region （加载过程在线程中完成）
            // The fetch runs off the UI thread so the loading image can paint. Every control
            // change goes through Invoke onto the UI thread.
            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                this._data = this._getNodesFunc.Invoke();
                this.Invoke(() =>
                {
                    foreach (var item in _data)
                    {
                        var node = BuildNode(item);
                        this.InfoTreeListView.Nodes.Add(node);
                        // Everything is expanded before EnsureVisible, so the target node can be
                        // scrolled into view.
                        node.ExpandAll();
                    }

                    this.InfoTreeListView.Visible = true;
                    this.LoadingPictureBox.Visible = false;
                    this.ToolPanel.Enabled = true;
                    if(_ensureVisibleNode != null)
					{
                        _ensureVisibleNode.EnsureVisible();
                        InfoTreeListView.SetCurrentNode(_ensureVisibleNode, false);
					}
                    else if (this.InfoTreeListView.Nodes.Count > 0)
					{
                        this.InfoTreeListView.Nodes[0].EnsureVisible();
                    }
                    //选中初始节点
                    if (_initCheckedNodes.Count > 0)
                    {
                        for (var i = 0; i < _initCheckedNodes.Count; i++)
                        {
                            // Each assignment runs AfterCheck, which raises the count. In single
                            // mode it also unchecks the previous node, so only the last one stays
                            // checked.
                            _initCheckedNodes[i].Checked = true;
                        }
                    }
                });
                }
                catch (Exception ex)
                {
                    // FormExtensions.Invoke skips a dialog that is already closed; one that closes
                    // meanwhile makes Invoke throw, and then there is nothing left to report to.
                    try
                    {
                        this.Invoke(() => { MessageBox.Show(this, ex.Message); });
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
            });
            #endregion
        }

        /// <summary>
        /// Walks each root node and collects only pruned copies of the models. The callback runs
        /// even when the result is empty, and this handler does not close the form.
        /// </summary>
        private void SubmitButton_Click(object sender, EventArgs e)
        {
            List<InfoSelectorNodeModel> result = new List<InfoSelectorNodeModel>();
            foreach (TreeNode node in this.InfoTreeListView.Nodes)
            {
                var newNodes = FindCheckedNodes(node);
                if (newNodes?.Count > 0)
                {
                    result.AddRange(newNodes);
                }
            }
            this._nodesSubmitAction.Invoke(result);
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

        private void SelectChildMenuItem_Click(object sender, EventArgs e)
        {
            SelectChild(true);
        }

        private void UnSelectChildMenuItem_Click(object sender, EventArgs e)
        {
            SelectChild(false);
        }

        private void SelectAllMenuItem_Click(object sender, EventArgs e)
        {
            SelectAll(true);
        }

        private void UnSelectAllMenuItem_Click(object sender, EventArgs e)
        {
            SelectAll(false);
        }

        private int _checkedAmount = 0;
        private void InfoTreeListView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (_singleMode)
            {
                // Unchecking another node runs this handler again for that node, which decrements
                // the count. For example, with A checked (count 1), checking B unchecks A (count
                // 0), then B is added (count 1).
                if (_checkedNodes.Count > 0)
                {
                    for (var i = 0; i < _checkedNodes.Count; i++)
                    {
                        var node = _checkedNodes[i];
                        if (node != e.Node)
                        {
                            if (node.Checked)
                                node.Checked = false;
                        }
                    }
                    // The list is cleared after the loop because the nested calls have already
                    // removed the unchecked nodes.
                    _checkedNodes.Clear();
                }
            }
            if (e.Node.Checked)
            {
                _checkedNodes.Add(e.Node);
            }
            else
            {
                _checkedNodes.Remove(e.Node);
            }
            // The count rises on each check and falls on each uncheck, so it matches the number of
            // checked nodes only while each assignment is a real state change.
            lock (this)
            {
                if (e.Node.Checked)
                {
                    _checkedAmount++;
                }
                else
                {
                    _checkedAmount--;
                }
            }
            // The count is shown in the button text only when it is above zero.
            this.SubmitButton.Text = (_checkedAmount > 0) ? string.Format("确定({0})", _checkedAmount) : "确定";
        }
    }
}
