/*
 * Shows a checkbox tree of InfoSelectorNodeModel items that is filled asynchronously and hands the
 * checked subset to a callback. The constructor only stores its inputs and shows a loading
 * picture. The Shown handler fetches nodes on a thread-pool thread, then switches to the UI thread
 * to build TreeNodes with BuildNode, which also records the nodes to pre-check and the node to
 * scroll to. AfterCheck keeps _checkedNodes and a counter in step with each check change, and in
 * single mode it unchecks the previous choice. On submit, FindCheckedNodes walks the tree and
 * returns a pruned copy that holds only checked nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SyroRex;
using SyroRex.Extensions;
using SyroRex.Utils;
using SyroRex.Delegates;
using SyroRex.WinForm;
using SyroRex.WinForm.UserControls;
using GarroRa.Models;
using GarroRa.Models.UnitProjects;
using System.Threading;

namespace GarroRa.Forms.Common.UnitProjects
{
    /// <summary>
    /// 信息节点选择对话框-模板模式
    /// </summary>
    public partial class InfoSelectorMbModeForm : Form
    {
        /// <summary>
        /// May be null; the hosting dialog passes null to whichever tab is not opened first, and
        /// BuildNode tolerates that.
        /// </summary>
        private List<long> _checkedInfoIds;
        private long? _ensureVisibleInfoId;
        private XFunc<List<InfoSelectorNodeModel>> _getNodesFunc;
        private Action<List<InfoSelectorNodeModel>> _nodesSubmitAction;
        private List<InfoSelectorNodeModel> _data;
        /// <summary>
        /// Set by BuildNode; if several nodes carry the matching Info.Id, the last one built wins.
        /// </summary>
        private TreeNode _ensureVisibleNode;
        private bool _singleMode;

        public InfoSelectorMbModeForm(bool singleMode, List<long> checkedInfoIds, long? ensureVisibleInfoId, XFunc<List<InfoSelectorNodeModel>> getNodesFunc, Action<List<InfoSelectorNodeModel>> nodesSubmitAction)
        {
            _checkedInfoIds = checkedInfoIds;
            _ensureVisibleInfoId = ensureVisibleInfoId;
            _getNodesFunc = getNodesFunc;
            _nodesSubmitAction = nodesSubmitAction;

            _singleMode = singleMode;

            InitializeComponent();

            //设置树控件
            InfoTreeListView.Dock = DockStyle.Fill;
            LoadingPictureBox.Dock = DockStyle.Fill;

            InfoTreeListView.Visible = false;
            LoadingPictureBox.Visible = true;
            ToolPanel.Enabled = false;

            //如果是单选模式,隐藏某些工具按钮及菜单
            if (singleMode)
            {
                SelectButtonPanel.Visible = false;
                InfoTreeListView.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// Filled during BuildNode and checked only after the whole tree is in the control, so each
        /// check goes through AfterCheck.
        /// </summary>
        private List<TreeNode> _initCheckedNodes = new List<TreeNode>();
        private List<TreeNode> _checkedNodes = new List<TreeNode>();
        /// <summary>
        /// Net count of checks minus unchecks seen by AfterCheck; the submit button shows it.
        /// </summary>
        private int _checkedAmount = 0;

        /// <summary>
        /// 构建一个树节点
        /// </summary>
        /// <returns></returns>
        private TreeNode BuildNode(InfoSelectorNodeModel item)
        {
            // A null NodeType becomes the type's default value, and its ToString text is used as
            // the image key, so it has to match one of the key names in the node image list.
            var type = item.NodeType.GetValueOrDefault();
            var imageKey = type.ToString();
            var node = new TreeNode(item.Title) { Tag = item, ImageKey = imageKey, SelectedImageKey = imageKey };
            if (item.Info != null)
            {
                // Comparing with true treats a null id list as "not checked".
                if (_checkedInfoIds?.Contains(item.Info.Id) == true)
                {
                    _initCheckedNodes.Add(node);
                }
                if (item.Info.Id == _ensureVisibleInfoId)
                {
                    _ensureVisibleNode = node;
                }
            }
            // A null or empty Childs list makes the node a leaf.
            if (item.Childs?.Count > 0)
            {
                foreach (var c_item in item.Childs)
                {
                    var c_node = BuildNode(c_item);
                    node.Nodes.Add(c_node);
                }
            }
            return node;
        }

        /// <summary>
        /// 查找选中节点
        /// </summary>
        /// <param name="treeNode"></param>
        private List<InfoSelectorNodeModel> FindCheckedNodes(TreeNode treeNode)
        {
            var nodeList = new List<InfoSelectorNodeModel>();
            // Unchecked nodes are dropped and their checked descendants move up to the nearest
            // checked ancestor or to the top level. Example: A(unchecked) → B(checked) →
            // C(checked), plus A → D(unchecked) → E(checked), gives [B{C}, E].
            if (treeNode.Checked)
            {
                var node = (InfoSelectorNodeModel)treeNode.Tag;
                //这里只保留节点基本属性,主动丢弃Child属性,选中的下级节点重新作为其子节点
                var datanode = new InfoSelectorNodeModel()
                {
                    NodeId = node.NodeId,
                    MbNode = node.MbNode,
                    Info = node.Info,
                    NodeType = node.NodeType,
                    SelfMbNode = node.SelfMbNode,
                    Title = node.Title,
                    Childs = new List<InfoSelectorNodeModel>()
                };
                //如果当前被选中,返回当前节点,其选中的下级节点挂在其下
                foreach (TreeNode c_treeNode in treeNode.Nodes)
                {
                    var c_datanodeList = FindCheckedNodes(c_treeNode);
                    if (c_datanodeList?.Count > 0)
                    {
                        datanode.Childs.AddRange(c_datanodeList);
                    }
                }
                nodeList.Add(datanode);
            }
            else
            {
                //如果未被选中,返回其下级节点
                foreach (TreeNode c_treeNode in treeNode.Nodes)
                {
                    var c_datanodeList = FindCheckedNodes(c_treeNode);
                    nodeList.AddRange(c_datanodeList);
                }
            }
            return nodeList;
        }

        /// <summary>
        /// 向下级选择
        /// </summary>
        /// <param name="check"></param>
        private void SelectChild(bool check)
        {
            var currentNode = InfoTreeListView.CurrentNode;
            if (currentNode != null)
            {
                // The guard below means only nodes whose state really changes get their Checked
                // setter called, so the counter in AfterCheck moves only for real changes.
                CollectionUtils.EachChildsDo<TreeNode>(currentNode, node => node.Nodes, node =>
                {
                    if (node.Checked != check) node.Checked = check;
                });
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="check"></param>
        private void SelectAll(bool check)
        {
            // The top node is set separately after its descendants are walked.
            foreach (TreeNode topNode in InfoTreeListView.Nodes)
            {
                CollectionUtils.EachChildsDo<TreeNode>(topNode, node => node.Nodes, node =>
                {
                    if (node.Checked != check) node.Checked = check;
                });
                if (topNode.Checked != check) topNode.Checked = check;
            }
        }

        /// <summary>
        /// 窗体显示事件
        /// </summary>
        private void InfoSelectorMbModeForm_Shown(object sender, EventArgs e)
        {
            // The node fetch runs off the UI thread so the loading picture stays on screen; every
            // control access happens inside the marshalled callback below.
            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                _data = _getNodesFunc.Invoke();
                FormExtensions.Invoke(this, () =>
                {
                    foreach (var item in _data)
                    {
                        var treeNode = BuildNode(item);
                        InfoTreeListView.Nodes.Add(treeNode);
                        treeNode.ExpandAll();
                    }
                    InfoTreeListView.Visible = true;
                    LoadingPictureBox.Visible = false;
                    ToolPanel.Enabled = true;
                    if (_ensureVisibleNode != null)
                    {
                        _ensureVisibleNode.EnsureVisible();
                    }
                    else if (InfoTreeListView.Nodes.Count > 0)
                    {
                        InfoTreeListView.Nodes[0].EnsureVisible();
                    }
                    // Pre-checks are applied only after the nodes are in the tree, so AfterCheck
                    // updates the counter and the button text for each one. In single mode each
                    // new check clears the previous one, so only the last pre-checked node stays
                    // checked.
                    if (_initCheckedNodes.Count > 0)
                    {
                        for (int i = 0; i < _initCheckedNodes.Count; i++)
                        {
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
        }

        #region 工具栏区事件

        private void SubmitButton_Click(object sender, EventArgs e)
        {
            var dataList = new List<InfoSelectorNodeModel>();
            foreach (TreeNode topNode in InfoTreeListView.Nodes)
            {
                var c_dataList = FindCheckedNodes(topNode);
                if (c_dataList?.Count > 0)
                {
                    dataList.AddRange(c_dataList);
                }
            }
            // The list can be empty; this form takes no further action after the callback.
            _nodesSubmitAction.Invoke(dataList);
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
        #endregion

        #region 右键菜单事件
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

        /// <summary>
        /// Trace in single mode: with node1 checked, checking node2 sets node1 unchecked, which
        /// re-enters this handler, clears _checkedNodes and drops the count to 0. Back in the outer
        /// call the loop ends because the list is now empty; node2 is then added and the count
        /// returns to 1.
        /// </summary>
        private void InfoTreeListView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            //单选模式先取消已选中项,再将已选中项清空
            if (_singleMode)
            {
                if (_checkedNodes.Count > 0)
                {
                    for (int i = 0; i < _checkedNodes.Count; i++)
                    {
                        var item = _checkedNodes[i];
                        if (item != e.Node) //如果待取消的节点与当前选择的是同一节点,则只取消其余的
                        {
                            if (item.Checked)
                            {
                                item.Checked = false;
                            }
                        }
                    }
                    _checkedNodes.Clear();

                }
            }

            if (e.Node.Checked)
            {
                _checkedNodes.Add(e.Node); //选中则添加
            }
            else
            {
                _checkedNodes.Remove(e.Node);  //取消选中则删除
            }
            lock (this)
            {
                if (e.Node.Checked)
                {
                    ++_checkedAmount;
                }
                else
                {
                    --_checkedAmount;
                }
            }
            // Example: three checks followed by one uncheck leave the count at 2, so the button
            // reads "确定(2)"; at 0 it shows just "确定".
            SubmitButton.Text = _checkedAmount > 0 ? $"确定({_checkedAmount})" : "确定";

        }


        #endregion
    }
}
