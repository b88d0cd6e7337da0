/*
 * Shows a checkable tree of import nodes and sends the ticked ones back as one import command.
 * When the form is shown, GetImportWbsMbNodesCommand returns the NodeModel tree. BindProjectTree
 * turns that tree into TreeNodes and stores each NodeModel in its TreeNode's Tag. The buttons, the
 * context menu and the AfterCheck handler only change check states. The submit button runs
 * ImportData, which gathers the ticked nodes and uses GetTopNodes to find the ones whose parent
 * was not ticked. It attaches those under the import target and sends ImportDataCommand inside a
 * progress form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.Json;
using SyroRex.Utils;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.Extensions;
using SyroRex.WinForm.Forms;

using System.Collections;
using System.Linq;

using GarroRa.Commands.UnitProjects;
using GarroRa.Commands.Project;
using GarroRa.Commands.Wbs;
using GarroRa.Models;
using GarroRa.Utils;
using Newtonsoft.Json;

namespace GarroRa.Forms.Common
{
    /// <summary>
    /// 导入树节点（工作表/模板）
    /// </summary>
    public class ImportWbsMbForm : DialogBase
    {
        private string _projectDataFilePath = PathUtils.GetProjectDataFilePath();

        /// <summary>
        /// One node of the import tree as returned by GetImportWbsMbNodesCommand; BindProjectTree
        /// puts each instance in a TreeNode's Tag and ImportData casts it back from there, so Tag
        /// must always hold a NodeModel.
        /// </summary>
        public class NodeModel
        {
            public MbNodeType NodeType { get; set; }
            public long Id { get; set; }

            public long InfoId { get; set; }
            public string Title { get; set; }

            /// <summary>
            /// GetTopNodes compares this against the Ids of the other ticked nodes; a ParentId that
            /// matches none of them marks a node that starts a selected branch.
            /// </summary>
            public long ParentId { get; set; }

            /// <summary>
            /// Only the initial check state of the TreeNode; later clicks change the TreeNode, not
            /// this property.
            /// </summary>
            public bool Checked { get; set; }

            /// <summary>
            /// When true the node's icon key is its NodeType name; otherwise it is drawn with the
            /// Folder icon.
            /// </summary>
            public bool IsUser { get; set; }

            /// <summary>
            /// 文件ID
            /// </summary>
            public long TableCellFileId { get; set; }

            public long? BaoYanCellFileId { get; set; }

            public long? YuanShiCellFileId { get; set; }

            /// <summary>
            /// 表格文件数据
            /// </summary>
            [JsonIgnore]
            public XFunc<byte[]> GetPrimaryCellDataFunc { get; set; }

            /// <summary>
            /// Like the other XFunc properties, this is excluded from Newtonsoft serialization by
            /// JsonIgnore, so a model written to JSON and read back has it null.
            /// </summary>
            [JsonIgnore]
            public XFunc<byte[]> GetBaoYanCellDataFunc { get; set; }

            [JsonIgnore]
            public XFunc<byte[]> GetYuanShiCellDataFunc { get; set; }

            /// <summary>
            /// 子级
            /// </summary>
            public List<NodeModel> ChildNodes { get; set; }
        }

        /// <summary>
        /// Becomes the ParentId of each ticked node whose parent was not ticked; when null, those
        /// nodes are sent with a null ParentId.
        /// </summary>
        private long? _importId;
        /// <summary>
        /// Filled by the Shown handler and read by BindProjectTree.
        /// </summary>
        private List<NodeModel> _nodes;
        private ICommandSender _commandSender;

        private Button SubmitButton;
        private Panel Panel23;
        private Panel panel2;
        private SyroRex.WinForm.UserControls.MyTreeView ProjectTreeListView;
        private Button SelectChildButton;
        private Button UnSelectChildButton;
        private Button UnSelectAllButton;
        private Button SelectAllButton;
        private ImageList MBTreeViewNodeImageList;
        private ContextMenuStrip Menu;
        private ToolStripMenuItem MenuItemSelectChild;
        private ToolStripMenuItem MenuItemUnSelectChild;
        private ToolStripSeparator MenuItemSeparator;
        private ToolStripMenuItem MenuItemSelectAll;
        private ToolStripMenuItem MenuItemUnSelectAll;

        /// <summary>
        /// 导入WBS或模板
        /// </summary>
        /// <param name="commandSender"></param>
        /// <param name="importId">导入Id。NULL则为项目</param>
        public ImportWbsMbForm(ICommandSender commandSender, long? importId)
        {
            _commandSender = commandSender;
            _importId = importId;
            InitializeComponent();
        }

        /// <summary>
        /// 导入数据
        /// </summary>
        private void ImportData()
        {
          
            // Walks each root and then the nodes that CollectionUtils.GetChilds returns for it,
            // using a selector that casts each Nodes entry to TreeNode, and keeps the ticked ones
            // in visiting order.
            List<TreeNode> selectedNodes = new List<TreeNode>();
            foreach (TreeNode root in this.ProjectTreeListView.Nodes)
            {
               //选中当前节点
                if (root.Checked)
                {
                    selectedNodes.Add(root);   
                }

                //获取下级节点
                var childs = CollectionUtils.GetChilds(root, wbs => CollectionUtils.Mapping((IEnumerable)wbs.Nodes, child => (TreeNode)child));

                //判断子节点是否存在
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
            // With nothing ticked, the BizException stops the import before the progress form
            // starts, so no command is sent.
            if (selectedNodes.Count == 0)
            {
                throw new BizException("请选择要导入的节点");
            }
            
            // Computed before the progress work starts; GetTopNodes explains how a node is picked
            // for attaching to the import target.
            var topList = GetTopNodes(selectedNodes);
            ProgressTaskForm.Start("正在导入数据，请稍候...", true,
               (progressReport, checkCancel, form) =>
               {
                   // Reports -1 before the work and 100 after the send; ProgressTaskForm decides
                   // what those values show.
                   progressReport(-1, null);
                   var projPath = string.Empty;
                   var tempPath = string.Empty;
                   WbsModel addWbsModel = new WbsModel();
                   List<WbsModel> wbsList = new List<WbsModel>();
                   foreach (TreeNode node in selectedNodes)
                   {
                       var importNode = (NodeModel)node.Tag;
                       // Example: ticked A (Id 1, ParentId 0), B (Id 2, ParentId 1) and C (Id 3,
                       // ParentId 1) give topList [0]. A gets _importId as its parent while B and
                       // C keep 1, so the branch keeps its shape under the import target.
                       long? parentId = topList.Contains(importNode.ParentId) ? _importId : importNode.ParentId;
                       addWbsModel = new WbsModel
                       {
                           Id = importNode.Id,
                           ParentId = parentId,
                           Name = importNode.Title,
                           InfoId = importNode.InfoId,
                           IsFolder = importNode.NodeType.Equals(MbNodeType.Folder)
                       };
                       wbsList.Add(addWbsModel);
                   }
                   // All ticked nodes go in one ImportDataCommand, in the order they were
                   // collected.
                   _commandSender.Send(new ImportDataCommand { WbsNodes = wbsList});

                   progressReport(100, null);
               }, null, null, null, null, 500);
        }

        /// <summary>
        /// 获取顶级节点
        /// </summary>
        /// <param name="selectNodes"></param>
        /// <returns></returns>
        private List<long> GetTopNodes(List<TreeNode> selectNodes)
        {
            // Collects every Id and the distinct ParentIds, then drops each ParentId that is
            // itself a ticked Id, leaving only parents outside the selection. With Ids 1, 2, 3 and
            // ParentIds 0, 1, 1 the list goes from [0, 1] to [0]. An empty input yields an empty
            // list.
            List<long> ids = new List<long>();
            List<long> parentIds = new List<long>();
            foreach (var item in selectNodes)
            {
                
                NodeModel nodeModel = (NodeModel)item.Tag;
                ids.Add(nodeModel.Id);
                // Keeping ParentIds distinct lets the single Remove below clear a ticked Id
                // completely.
                if (!parentIds.Contains(nodeModel.ParentId))
                {
                    parentIds.Add(nodeModel.ParentId);
                }
            }
            foreach (var item in ids)
            {
                if (parentIds.Contains(item))
                {
                    parentIds.Remove(item);
                }
            }
            return parentIds;
        }

        /// <summary>
        /// 绑定工作表节点
        /// </summary>
        private void BindProjectTree()
        {
            // Clearing first means a repeat call rebuilds the tree from _nodes instead of
            // appending to it.
            ProjectTreeListView.Nodes.Clear();
            foreach (NodeModel treeModel in _nodes)
            {
                TreeNode treeItem = new TreeNode(treeModel.Title);
                treeItem.Tag = treeModel;
                // The key is an enum name looked up in MBTreeViewNodeImageList, whose keys are set
                // in InitializeComponent, so the enum names and those keys must agree.
                var imageKey = treeModel.IsUser ? treeModel.NodeType.ToString() : MbNodeType.Folder.ToString();
                treeItem.ImageKey = imageKey;
                treeItem.SelectedImageKey = imageKey;
                // Set from the model's stored state; AfterCheck later passes any user change down
                // to the children.
                treeItem.Checked = treeModel.Checked;
                treeItem.EnsureVisible();                
                ProjectTreeListView.Nodes.Add(treeItem);
                // A null or empty ChildNodes list ends the branch here.
                if (treeModel.ChildNodes?.Count > 0)
                {
                    BindProjectChildTree(treeItem, treeModel);
                }
            }
            if (ProjectTreeListView.Nodes.Count > 0)
            {
                ProjectTreeListView.ExpandAll();
                ProjectTreeListView.Nodes[0].EnsureVisible();
            }
            else
            {
                // An empty result leaves the tree cleared and throws, and the exception propagates
                // out of the Shown handler.
                throw new BizException("您当前没有表格，请在模板模式中新建表格");
            }
        }

        /// <summary>
        /// 绑定工作表子节点
        /// </summary>
        /// <param name="treeItem"></param>
        /// <param name="parentImportNode"></param>
        private void BindProjectChildTree(TreeNode treeItem, NodeModel parentImportNode)
        {
           
            // Recurses depth-first so the TreeNode hierarchy matches ChildNodes, and expands each
            // child after its own subtree is attached.
            foreach (NodeModel treeModel in parentImportNode.ChildNodes)
            {
                TreeNode childTreeItem = new TreeNode(treeModel.Title);
                childTreeItem.Tag = treeModel;
                var imageKey = treeModel.IsUser ? treeModel.NodeType.ToString() : MbNodeType.Folder.ToString();
                childTreeItem.ImageKey = imageKey;
                childTreeItem.SelectedImageKey = imageKey;
                childTreeItem.Checked = treeModel.Checked;
                childTreeItem.EnsureVisible();
                treeItem.Nodes.Add(childTreeItem);
                if (treeModel.ChildNodes?.Count > 0)
                {
                    
                    BindProjectChildTree(childTreeItem, treeModel);
                }
                childTreeItem.Expand();
            }
            }

        /// <summary>
        /// 选择子节点
        /// </summary>
        private void SelectChild(bool check)
        {
            // CurrentNode comes from MyTreeView; when there is none the call does nothing.
            TreeNode currentNode = ProjectTreeListView.CurrentNode;
            if (currentNode != null)
            {
                // Sets the check state on the nodes that EachChildsDo reaches from the current
                // node through Nodes; each change can raise AfterCheck, which passes the state
                // further down.
                CollectionUtils.EachChildsDo(currentNode, wbs => wbs.Nodes, treeItem => treeItem.Checked = check);
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        private void SelectAll(bool check)
        {
            foreach (TreeNode root in ProjectTreeListView.Nodes)
            {
                CollectionUtils.EachChildsDo(root, wbs => wbs.Nodes, treeItem => treeItem.Checked = check);
                // The root is set after its descendants; this raises AfterCheck, which pushes the
                // same state down again.
                root.Checked = check;
            }
        }

        #region Event

        private void ImportWbsMbForm_Shown(object sender, EventArgs e)
        {
            // Runs on Shown instead of in the constructor, so the form is already visible while
            // the command runs.
            _nodes = _commandSender.SendAndGetResult<List<NodeModel>, GetImportWbsMbNodesCommand>(new GetImportWbsMbNodesCommand(), m => m.ReturnNodes);
            BindProjectTree();
        }

        private void SubmitButton_Click(object sender, EventArgs e)
        {
            // ImportData throws when nothing is ticked, so the message box appears only after it
            // returns normally.
            ImportData();
            MessageBox.Show("导入完成");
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

        /// <summary>
        /// The context menu items repeat the bottom buttons and call the same methods.
        /// </summary>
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
        /// 当前节点选择发生变化时，联动操作下属节点的选择状态
        /// </summary>
        private void ProjectTreeListView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            //操作节点所有子节点
            CollectionUtils.EachChildsDo(e.Node, wbs => wbs.Nodes, treeItem => treeItem.Checked = e.Node.Checked);
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// Holds the context menu and the image list, which are created with it as their container,
        /// so Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportWbsMbForm));
            this.SubmitButton = new System.Windows.Forms.Button();
            this.Panel23 = new System.Windows.Forms.Panel();
            this.SelectChildButton = new System.Windows.Forms.Button();
            this.UnSelectChildButton = new System.Windows.Forms.Button();
            this.UnSelectAllButton = new System.Windows.Forms.Button();
            this.SelectAllButton = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ProjectTreeListView = new SyroRex.WinForm.UserControls.MyTreeView();
            this.Menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemSelectChild = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemUnSelectChild = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemUnSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.MBTreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.Panel23.SuspendLayout();
            this.panel2.SuspendLayout();
            this.Menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // SubmitButton
            // 
            this.SubmitButton.Location = new System.Drawing.Point(646, 2);
            this.SubmitButton.Name = "SubmitButton";
            this.SubmitButton.Size = new System.Drawing.Size(94, 26);
            this.SubmitButton.TabIndex = 31;
            this.SubmitButton.Text = "确认";
            this.SubmitButton.UseVisualStyleBackColor = true;
            this.SubmitButton.Click += new System.EventHandler(this.SubmitButton_Click);
            // 
            // Panel23
            // 
            this.Panel23.Controls.Add(this.SubmitButton);
            this.Panel23.Controls.Add(this.SelectChildButton);
            this.Panel23.Controls.Add(this.UnSelectChildButton);
            this.Panel23.Controls.Add(this.UnSelectAllButton);
            this.Panel23.Controls.Add(this.SelectAllButton);
            this.Panel23.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Panel23.Location = new System.Drawing.Point(0, 479);
            this.Panel23.Name = "Panel23";
            this.Panel23.Size = new System.Drawing.Size(784, 32);
            this.Panel23.TabIndex = 62;
            // 
            // SelectChildButton
            // 
            this.SelectChildButton.Location = new System.Drawing.Point(5, 4);
            this.SelectChildButton.Name = "SelectChildButton";
            this.SelectChildButton.Size = new System.Drawing.Size(62, 22);
            this.SelectChildButton.TabIndex = 57;
            this.SelectChildButton.Text = "下级全选";
            this.SelectChildButton.UseVisualStyleBackColor = true;
            this.SelectChildButton.Click += new System.EventHandler(this.SelectChildButton_Click);
            // 
            // UnSelectChildButton
            // 
            this.UnSelectChildButton.AutoSize = true;
            this.UnSelectChildButton.Location = new System.Drawing.Point(74, 4);
            this.UnSelectChildButton.Name = "UnSelectChildButton";
            this.UnSelectChildButton.Size = new System.Drawing.Size(87, 22);
            this.UnSelectChildButton.TabIndex = 58;
            this.UnSelectChildButton.Text = "取消下级选择";
            this.UnSelectChildButton.UseVisualStyleBackColor = true;
            this.UnSelectChildButton.Click += new System.EventHandler(this.UnSelectChildButton_Click);
            // 
            // UnSelectAllButton
            // 
            this.UnSelectAllButton.AutoSize = true;
            this.UnSelectAllButton.Location = new System.Drawing.Point(235, 4);
            this.UnSelectAllButton.Name = "UnSelectAllButton";
            this.UnSelectAllButton.Size = new System.Drawing.Size(63, 22);
            this.UnSelectAllButton.TabIndex = 62;
            this.UnSelectAllButton.Text = "取消选择";
            this.UnSelectAllButton.UseVisualStyleBackColor = true;
            this.UnSelectAllButton.Click += new System.EventHandler(this.UnSelectAllButton_Click);
            // 
            // SelectAllButton
            // 
            this.SelectAllButton.Location = new System.Drawing.Point(168, 4);
            this.SelectAllButton.Name = "SelectAllButton";
            this.SelectAllButton.Size = new System.Drawing.Size(60, 22);
            this.SelectAllButton.TabIndex = 61;
            this.SelectAllButton.Text = "全选";
            this.SelectAllButton.UseVisualStyleBackColor = true;
            this.SelectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ProjectTreeListView);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(784, 479);
            this.panel2.TabIndex = 63;
            // 
            // ProjectTreeListView
            // 
            this.ProjectTreeListView.CheckBoxes = true;
            this.ProjectTreeListView.ContextMenuStrip = this.Menu;
            this.ProjectTreeListView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.ProjectTreeListView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.ProjectTreeListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectTreeListView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.ProjectTreeListView.ImageIndex = 0;
            this.ProjectTreeListView.ImageList = this.MBTreeViewNodeImageList;
            this.ProjectTreeListView.Location = new System.Drawing.Point(5, 5);
            this.ProjectTreeListView.Name = "ProjectTreeListView";
            this.ProjectTreeListView.SelectedImageIndex = 0;
            this.ProjectTreeListView.Size = new System.Drawing.Size(774, 469);
            this.ProjectTreeListView.TabIndex = 51;
            this.ProjectTreeListView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.ProjectTreeListView_AfterCheck);
            // 
            // Menu
            // 
            this.Menu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemSelectChild,
            this.MenuItemUnSelectChild,
            this.MenuItemSeparator,
            this.MenuItemSelectAll,
            this.MenuItemUnSelectAll});
            this.Menu.Name = "Menu";
            this.Menu.Size = new System.Drawing.Size(149, 98);
            // 
            // MenuItemSelectChild
            // 
            this.MenuItemSelectChild.Name = "MenuItemSelectChild";
            this.MenuItemSelectChild.Size = new System.Drawing.Size(148, 22);
            this.MenuItemSelectChild.Text = "下级全选";
            this.MenuItemSelectChild.Click += new System.EventHandler(this.MenuItemSelectChild_Click);
            // 
            // MenuItemUnSelectChild
            // 
            this.MenuItemUnSelectChild.Name = "MenuItemUnSelectChild";
            this.MenuItemUnSelectChild.Size = new System.Drawing.Size(148, 22);
            this.MenuItemUnSelectChild.Text = "取消下级选择";
            this.MenuItemUnSelectChild.Click += new System.EventHandler(this.MenuItemUnSelectChild_Click);
            // 
            // MenuItemSeparator
            // 
            this.MenuItemSeparator.Name = "MenuItemSeparator";
            this.MenuItemSeparator.Size = new System.Drawing.Size(145, 6);
            // 
            // MenuItemSelectAll
            // 
            this.MenuItemSelectAll.Name = "MenuItemSelectAll";
            this.MenuItemSelectAll.Size = new System.Drawing.Size(148, 22);
            this.MenuItemSelectAll.Text = "全选";
            this.MenuItemSelectAll.Click += new System.EventHandler(this.MenuItemSelectAll_Click);
            // 
            // MenuItemUnSelectAll
            // 
            this.MenuItemUnSelectAll.Name = "MenuItemUnSelectAll";
            this.MenuItemUnSelectAll.Size = new System.Drawing.Size(148, 22);
            this.MenuItemUnSelectAll.Text = "取消选择";
            this.MenuItemUnSelectAll.Click += new System.EventHandler(this.MenuItemUnSelectAll_Click);
            // 
            // MBTreeViewNodeImageList
            // 
            this.MBTreeViewNodeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MBTreeViewNodeImageList.ImageStream")));
            this.MBTreeViewNodeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.MBTreeViewNodeImageList.Images.SetKeyName(0, "Bu");
            this.MBTreeViewNodeImageList.Images.SetKeyName(1, "Zhi");
            this.MBTreeViewNodeImageList.Images.SetKeyName(2, "Xiang");
            this.MBTreeViewNodeImageList.Images.SetKeyName(3, "Jian");
            this.MBTreeViewNodeImageList.Images.SetKeyName(4, "Shi");
            this.MBTreeViewNodeImageList.Images.SetKeyName(5, "Folder");
            this.MBTreeViewNodeImageList.Images.SetKeyName(6, "Mb");
            // 
            // ImportWbsMbForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 511);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.Panel23);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportTemplateForm";
            this.ShowIcon = false;
            this.Text = "导入模板";
            this.Shown += new System.EventHandler(this.ImportWbsMbForm_Shown);
            this.Panel23.ResumeLayout(false);
            this.Panel23.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.Menu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
