/*
 * A dialog that lists template nodes with checkboxes and imports the checked ones. When first
 * shown, it sends a refresh, fetches the node tree through the command bus and binds it with icons
 * chosen per node type. The user checks nodes one by one, by subtree or all at once, and
 * AfterCheck cascades each change to descendants. Submit collects the checked nodes, and
 * GetTopNodes finds which of their parents lie outside that set. Inside a progress task, one
 * ImportDataCommand is then sent: each WbsModel keeps its own parent when that parent was checked,
 * and otherwise takes the form's import id. Failures surface as BizException thrown from the Shown
 * and click handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SyroRex.Utils;
using SyroRex.Exceptions;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.UserControls;
using SyroRex.WinForm.Forms;
using GarroRa.Utils;
using GarroRa.Models;
using Newtonsoft.Json;
using GarroRa.Commands.Wbs;
using GarroRa.Commands.TablePackage;
using GarroRa.Commands.UnitProjects;
using GarroRa.Commands.Mbs;


namespace GarroRa.Forms.Common
{
    /// <summary>
    /// Dialog that shows the template node tree with checkboxes and imports the checked nodes under
    /// the parent id passed in.
    /// </summary>
    public class ImportWbsPackageForm : DialogBase
    {
        private string _projectDataFilePath = PathUtils.GetProjectDataFilePath();


        /// <summary>
        /// The context menu and image list are created with this container, so Dispose releases
        /// them along with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        //command
        private ICommandSender _commandSender;

        private Button SubmitButton;
        private Panel Panel23;
        private Panel panel2;
        private MyTreeView ProjectTreeListView;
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
        /// Root models from GetImportWbsPackageNodesCommand. The list is empty until Shown replaces
        /// it, and BindProjectTree reads it.
        /// </summary>
        private List<NodeModel> _nodes;
        /// <summary>
        /// Parent given to each imported node whose own parent is not among the checked nodes; may
        /// be null.
        /// </summary>
        private Nullable<long> _importId;

        /// <summary>
        /// 导入工序包
        /// </summary>
        private void ImportData()
        {
            List<TreeNode> selectedNodes = new List<TreeNode>();
            //查找选中节点
            foreach (TreeNode node in ProjectTreeListView.Nodes)
            {
                if (node.Checked)
                {
                    selectedNodes.Add(node);
                }
                // Checked roots are added first, then the checked nodes among those GetChilds
                // returns for that root.
                var childs = CollectionUtils.GetChilds(node,
                    m => CollectionUtils.Mapping(m.Nodes, m2 => (TreeNode)m2));
                if (childs != null)
                {
                    foreach (TreeNode child in childs)
                    {
                        if (child.Checked)
                        {
                            selectedNodes.Add(child);
                        }
                    }
                }
            }

            //未选择检查
            if (selectedNodes.Count == 0)
            {
                // Thrown before any work when nothing is checked; it propagates out of
                // SubmitButton_Click, so "导入完成" is not shown.
                throw new BizException("请选择要导入的节点");
            }

            //获取顶层的父级
            var topList = GetTopNodes(selectedNodes);


            //运行导入
            ProgressTaskForm.Start("正在导入数据，请稍候...", true,
                (progressReport, checkCancel, form) =>
                {
                    progressReport(-1, null);


                    //保存数据
                    WbsModel data = new WbsModel();
                    List<WbsModel> modelList = new List<WbsModel>();
                    foreach (var selectedNode in selectedNodes)
                    {
                        // Tag holds the NodeModel set when the tree was bound.
                        var importNode = (NodeModel)selectedNode.Tag;
                        Nullable<long> parentId;
                        // A node keeps its own parent only if that parent was checked too, so each
                        // imported subtree stays connected.
                        if (!topList.Contains(importNode.ParentId))
                        {
                            parentId = importNode.ParentId;
                        }
                        else
                        {
                            parentId = this._importId;
                        }

                        // Id, InfoId and the title are carried over unchanged, and IsFolder is
                        // true only for nodes of the Folder type.
                        data = new WbsModel()
                        {
                            Id = importNode.Id,
                            ParentId = parentId,
                            Name = importNode.Title,
                            InfoId = importNode.InfoId,
                            IsFolder = importNode.NodeType.Equals(MbNodeType.Folder),
                        };
                        modelList.Add(data);
                    }
                    // One command carries every node and is sent only after the whole list is
                    // built.
                    _commandSender.Send<ImportDataCommand>(new ImportDataCommand()
                    {
                        WbsNodes = modelList
                    });

                    progressReport(100, null);
                });

        }
        /// <summary>
        /// 绑定工序包树形结构
        /// </summary>
        private void BindProjectTree()
        {
            // Cleared first so that binding again does not duplicate nodes.
            ProjectTreeListView.Nodes.Clear();
            // Only roots are added here, and BindProjectChildTree recurses for deeper levels.
            foreach (var importNode in _nodes)
            {
                var node = new TreeNode(importNode.Title);
                node.Tag = importNode;
                // Non-IsUser nodes always use the Folder icon; NodeType names must match the keys
                // set in MBTreeViewNodeImageList (Bu, Zhi, Xiang, Jian, Shi, Folder, Mb).
                var icon = importNode.IsUser ? importNode.NodeType.ToString() : MbNodeType.Folder.ToString();
                node.ImageKey = icon;
                node.SelectedImageKey = icon;
                // Checked is set while the node is not yet in the tree, so AfterCheck does not
                // fire and each node keeps its own model flag instead of taking its parent's.
                node.Checked = importNode.Checked;
                node.EnsureVisible();
                ProjectTreeListView.Nodes.Add(node);
                // A null or empty ChildNodes list marks a leaf.
                if (importNode.ChildNodes?.Count > 0)
                {
                    BindProjectChildTree(node, importNode);
                }
            }
            //展开所有节点
            if (ProjectTreeListView.Nodes.Count > 0)
            {
                // Expands every level, then scrolls back so the first root is in view.
                ProjectTreeListView.ExpandAll();
                ProjectTreeListView.Nodes[0].EnsureVisible();
            }
            else
            {
                // An empty template list ends in an exception raised from the Shown handler.
                throw new BizException("您当前没有表格，请在工序模式中新建表格");
            }
        }
        /// <summary>
        /// 获取顶层的父级
        /// </summary>
        private List<long> GetTopNodes(List<TreeNode> selectNodes)
        {

            // Collects the checked ids and the distinct parent ids, then drops every parent that
            // is itself checked. For example, checked nodes 2 (parent 1), 3 (parent 2) and 5
            // (parent 4) give parents {1, 2, 4}, leaving {1, 4}. Nodes 2 and 5 then take the
            // import id, while node 3 keeps parent 2.
            List<long> ids = new List<long>();
            List<long> parentIds = new List<long>();
            foreach (TreeNode treeNode in selectNodes)
            {
                // Tag must hold a NodeModel, which every node bound by this form does.
                var nodeModel = (NodeModel)treeNode.Tag;
                ids.Add(nodeModel.Id);
                // Deduplicated so each parent id appears once, which lets a single Remove below
                // clear it fully.
                if (!parentIds.Contains(nodeModel.ParentId))
                {
                    parentIds.Add(nodeModel.ParentId);
                }
            }

            foreach (long id in ids)
            {
                // What remains are parents outside the checked set, which ImportData uses to
                // decide where each node is attached.
                if (parentIds.Contains(id))
                {
                    parentIds.Remove(id);
                }
            }
            return parentIds;
        }
        /// <summary>
        /// 绑定工序包子级树形结构
        /// </summary>
        /// <param name="treeItem">树结点</param>
        /// <param name="parentImportNode">父节点</param>
        private void BindProjectChildTree(TreeNode treeItem, NodeModel parentImportNode)
        {
            foreach (var importNode in parentImportNode.ChildNodes)
            {
                var node = new TreeNode(importNode.Title);
                node.Tag = importNode;
                // Same icon rule as for roots. The Checked flag below is also set before the node
                // joins the tree, so each child keeps its own model flag.
                var icon = importNode.IsUser ? importNode.NodeType.ToString() : MbNodeType.Folder.ToString();
                node.ImageKey = icon;
                node.SelectedImageKey = icon;
                node.Checked = importNode.Checked;
                node.EnsureVisible();
                treeItem.Nodes.Add(node);
                if (importNode.ChildNodes?.Count > 0)
                {
                    BindProjectChildTree(node, importNode);
                }
                node.Expand();
            }
        }
        /// <summary>
        /// 下级选择开关
        /// </summary>
        private void SelectChild(bool check)
        {
            // Has no effect when no node is current.
            var node = ProjectTreeListView.CurrentNode;
            if (node != null)
            {
                CollectionUtils.EachChildsDo(node, m => m.Nodes, m => m.Checked = check);
            }
        }
        /// <summary>
        /// 全选开关
        /// </summary>
        private void SelectAll(bool check)
        {
            foreach (TreeNode node in ProjectTreeListView.Nodes)
            {
                CollectionUtils.EachChildsDo(node, m => m.Nodes, m => m.Checked = check);
                // Roots are set as well, so every node ends in the same state. A root whose state
                // changes also raises AfterCheck, which pushes the state down once more.
                node.Checked = check;
            }
        }
        /// <summary>
        /// 窗体刷新
        /// </summary>
        private void ImportWbsPackageForm_Shown(object sender, EventArgs e)
        {
            // The refresh is sent before the node query, so the list is fetched after it.
            _commandSender.Send<RefreshDataCommand>(new RefreshDataCommand());
            // _nodes is replaced by the command's ReturnNodes and then bound.
            _nodes = _commandSender.SendAndGetResult<List<NodeModel>, GetImportWbsPackageNodesCommand>(new GetImportWbsPackageNodesCommand(),
                m => m.ReturnNodes);
            // BindProjectTree clears the tree first and throws when the list is empty.
            BindProjectTree();
        }
        /// <summary>
        /// 提交按钮
        /// </summary>
        private void SubmitButton_Click(object sender, EventArgs e)
        {
            ImportData();
            MessageBox.Show("导入完成");
        }
        /// <summary>
        /// 全选下级按钮
        /// </summary>
        private void SelectChildButton_Click(object sender, EventArgs e)
        {
            SelectChild(true);
        }
        /// <summary>
        /// 取消下级选择按钮
        /// </summary>
        private void UnSelectChildButton_Click(object sender, EventArgs e)
        {
            SelectChild(false);
        }
        /// <summary>
        /// 全选按钮
        /// </summary>
        private void SelectAllButton_Click(object sender, EventArgs e)
        {
            SelectAll(true);
        }
        /// <summary>
        /// 取消选择按钮
        /// </summary>
        private void UnSelectAllButton_Click(object sender, EventArgs e)
        {
            SelectAll(false);
        }
        /// <summary>
        /// 下级全选菜单
        /// </summary>
        private void MenuItemSelectChild_Click(object sender, EventArgs e)
        {
            // The context menu items call the same methods as the buttons below the tree, so both
            // act alike.
            SelectChild(true);
        }
        /// <summary>
        /// 取消下级选择菜单
        /// </summary>
        private void MenuItemUnSelectChild_Click(object sender, EventArgs e)
        {
            SelectChild(false);
        }
        /// <summary>
        /// 全选菜单
        /// </summary>
        private void MenuItemSelectAll_Click(object sender, EventArgs e)
        {
            SelectAll(true);
        }
        /// <summary>
        /// 取消选择菜单
        /// </summary>
        private void MenuItemUnSelectAll_Click(object sender, EventArgs e)
        {
            SelectAll(false);
        }
        /// <summary>
        /// 选中节点
        /// </summary>
        private void ProjectTreeListView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Pushes the node's new state down through EachChildsDo; each child whose state
            // changes raises AfterCheck again.
            CollectionUtils.EachChildsDo(e.Node, m => m.Nodes, m => m.Checked = e.Node.Checked);
        }

        /// <summary>
        /// Nodes are not loaded here; they are fetched when the form is first shown.
        /// </summary>
        public ImportWbsPackageForm(ICommandSender commandSender, Nullable<long> importId)
        {
            // _nodes starts as an empty list, so it is never null before Shown fills it.
            _nodes = new List<NodeModel>();
            _commandSender = commandSender;
            _importId = importId;

            InitializeComponent();
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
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
            // ImportProcessForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 511);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.Panel23);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportProcessForm";
            this.ShowIcon = false;
            this.Text = "导入工序";
            this.Shown += new System.EventHandler(this.ImportWbsPackageForm_Shown);
            this.Panel23.ResumeLayout(false);
            this.Panel23.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.Menu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Tree node as returned by GetImportWbsPackageNodesCommand; ParentId points at the
        /// parent's Id, which GetTopNodes and ImportData compare.
        /// </summary>
        public class NodeModel
        {
            /// <summary>
            /// 节点类型
            /// </summary>
            public MbNodeType NodeType { get; set; }
            /// <summary>
            /// 节点Id
            /// </summary>
            public Int64 Id { get; set; }
            /// <summary>
            /// 关联表格Id
            /// </summary>
            public Int64 InfoId { get; set; }
            /// <summary>
            /// 名称
            /// </summary>
            public string Title { get; set; }
            /// <summary>
            /// 父级Id
            /// </summary>
            public Int64 ParentId { get; set; }
            /// <summary>
            /// 选择
            /// </summary>
            public bool Checked { get; set; }
            /// <summary>
            /// 是否专业
            /// </summary>
            public bool IsUser { get; set; }
            /// <summary>
            /// 主表数据ID
            /// </summary>
            public long TableCellFileId { get; set; }
            /// <summary>
            /// 报验表数据ID
            /// </summary>
            public long? BaoYanCellFileId { get; set; }
            /// <summary>
            /// 原始表数据ID
            /// </summary>
            public long? YuanShiCellFileId { get; set; }

            /// <summary>
            /// These delegates are left out of JSON serialization.
            /// </summary>
            [JsonIgnore]
            public XFunc<byte[]> GetPrimaryCellDataFunc { get; set; }
            [JsonIgnore]
            public XFunc<byte[]> GetBaoYanCellDataFunc { get; set; }
            [JsonIgnore]
            public XFunc<byte[]> GetYuanShiCellDataFunc { get; set; }
            /// <summary>
            /// 子节点
            /// </summary>
            public List<NodeModel> ChildNodes { get; set; }
        }
    }
}
