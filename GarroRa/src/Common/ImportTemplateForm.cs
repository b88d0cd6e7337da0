/*
 * Lets the user choose template nodes from a checkbox tree and import them under a target parent
 * id. When the form is shown, it asks the command sender for the node hierarchy and mirrors it
 * into the tree, keeping each NodeModel in its TreeNode's Tag. Checking a node pushes that state
 * down to its children. On submit, the checked nodes are collected. Any node whose parent was not
 * also selected is reattached under _importId, and the whole list goes out as one
 * ImportDataCommand inside a progress task.
 */
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.Forms;
using SyroRex.WinForm.UserControls;
using GarroRa.Commands.CustomProjects;
using GarroRa.Commands.Mains;
using GarroRa.Commands.UnitProjects;
using GarroRa.Commands;
using GarroRa.Models;
using GarroRa.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarroRa.DbContexts;
using GarroRa.Forms.Mains;
using GarroRa.Forms.CustomPages;
using GarroRa.Controls;
using SyroRex.Utils;
using Newtonsoft.Json;
using GarroRa.Forms.CustomProjects;
using GarroRa.Commands.UnitProfiles;
using GarroRa.Extension;

using System.Drawing.Imaging;
using System.Windows.Forms;
using NortaNia;
using GarroRa.Resources.Manager;

namespace GarroRa.Forms.Common
{
    public class ImportTemplateForm : DialogBase
    {
        /// <summary>
        /// This is the parent id given to selected nodes whose own parent was not selected. It can
        /// be null.
        /// </summary>
        long? _importId = null;
        List<NodeModel> _nodes = null;
        ICommandSender _commandSender = null;
        string _projectDataFilePath = PathUtils.GetProjectDataFilePath();

        private System.ComponentModel.IContainer components = null;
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
        /// One template node as returned by GetImportTemplateNodesCommand. It forms a tree through
        /// ChildNodes, and the byte-producing delegates are marked JsonIgnore so they are left out
        /// of JSON serialization.
        /// </summary>
        public class NodeModel
        {
            public MbNodeType NodeType { get; set; }
            public long Id { get; set; }
            public string Title { get; set; }
            public long ParentId { get; set; }
            public bool Checked { get; set; }
            public bool IsUser { get; set; }
            public long TableCellFileId { get; set; }
            public long? BaoYanCellFileId { get; set; }
            public long? YuanShiCellFileId { get; set; }

            [JsonIgnore]
            public XFunc<byte[]> GetPrimaryCellDataFunc { get; set; }

            [JsonIgnore]
            public XFunc<byte[]> GetBaoYanCellDataFunc { get; set; }

            [JsonIgnore]
            public XFunc<byte[]> GetYuanShiCellDataFunc { get; set; }

            public List<NodeModel> ChildNodes { get; set; }
        }


        /// <summary>
        /// The tree is not loaded here. Loading waits for the Shown event, so the form is already
        /// visible when the nodes are fetched and bound.
        /// </summary>
        public ImportTemplateForm(ICommandSender commandSender, long? importId)
        {
            _commandSender = commandSender;
            _importId = importId;
            InitializeComponent();
        }


        private void ImportData()
        {
            List<System.Windows.Forms.TreeNode> selectedNodes = new List<System.Windows.Forms.TreeNode>();
            foreach (System.Windows.Forms.TreeNode node in ProjectTreeListView.Nodes)
            {
                if (node.Checked)
                {
                    selectedNodes.Add(node);
                }
                // Checked children are gathered from whatever GetChilds returns when walking each
                // node's Nodes collection, and checked roots are added separately above.
                List<System.Windows.Forms.TreeNode> childList = node.GetChilds(m => m.Nodes.Mapping(m2 => (System.Windows.Forms.TreeNode)m2));
                if (childList != null)
                {
                    foreach (System.Windows.Forms.TreeNode item in childList)
                    {
                        if (item.Checked)
                        {
                            selectedNodes.Add(item);
                        }
                    }
                }
            }

            // With nothing checked, BizException stops the import before any command is sent, and
            // the click handler's completion notice is skipped as well.
            if (selectedNodes.Count == 0)
            {
                throw new BizException("请选择要导入的节点");
            }

            // These ids belong to parents outside the selection, which marks the boundary where
            // imported nodes must be re-rooted.
            List<long> topList = GetTopNodes(selectedNodes);

            ProgressTaskForm.Start("正在导入数据，请稍候...", true,
                delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, System.Windows.Forms.Form form)
                {
                    progressReport(-1, null);

                    var cell = CellUtils.GetCell(null);
                    CustomProjectModel model = new CustomProjectModel();

                    List<CustomProjectModel> customProjectModelList = new List<CustomProjectModel>();
                    
                    foreach (System.Windows.Forms.TreeNode selectedNode in selectedNodes)
                    {
                        var importNode = ((NodeModel)selectedNode.Tag);
                        // Example: if node 5 (parent 1) and node 7 (parent 5) are selected,
                        // topList is [1]. Node 5 then gets _importId as its parent and node 7
                        // keeps parent 5.
                        long? parentId = topList.Contains(importNode.ParentId) ? _importId : (long?)importNode.ParentId;
                        model = new CustomProjectModel
                        {
                            Id = importNode.Id,
                            ParentId = parentId,
                            Name = importNode.Title,
                            NodeType = importNode.NodeType,
                            TableCellFileId = importNode.TableCellFileId,
                            BaoYanCellFileId = importNode.BaoYanCellFileId,
                            YuanShiCellFileId = importNode.YuanShiCellFileId,
                        };
                        customProjectModelList.Add(model);
                    }

                    // All selected nodes go out in a single command rather than one send per node.
                    _commandSender.Send(new ImportDataCommand() { CustomProjectModelList = customProjectModelList });

                    CellUtils.Release(cell);
                    progressReport(100, null);
                });
        }

        /// <summary>
        /// Each root is added with its NodeModel in Tag, and its subtree is built recursively. If
        /// there are no roots, BizException is thrown after the tree has already been cleared.
        /// </summary>
        private void BindProjectTree()
        {
            this.ProjectTreeListView.Nodes.Clear();
            foreach (var importNode in this._nodes)
            {
                var treeNode = new TreeNode(importNode.Title);
                treeNode.Tag = importNode;

                // Non-user nodes always show the Folder image. User nodes use their NodeType name,
                // which is looked up among the keys registered on MBTreeViewNodeImageList.
                string imageKey = importNode.IsUser ? importNode.NodeType.ToString() : MbNodeType.Folder.ToString();
                treeNode.ImageKey = imageKey;
                treeNode.SelectedImageKey = imageKey;
                // Checked is set before the node is added to the tree view, so AfterCheck does not
                // fire here and each child keeps its own loaded state.
                treeNode.Checked = importNode.Checked;
                treeNode.EnsureVisible();
                this.ProjectTreeListView.Nodes.Add(treeNode);

                if (importNode.ChildNodes?.Count > 0)
                {
                    BindProjectChildTree(treeNode, importNode);
                }
            }

            if (this.ProjectTreeListView.Nodes.Count > 0)
            {
                this.ProjectTreeListView.ExpandAll();
                this.ProjectTreeListView.Nodes[0].EnsureVisible();
            }
            else
            {
                throw new BizException("您当前没有表格，请在模板模式中新建表格");
            }
        }

        /// <summary>
        /// Returns the distinct parent ids of the selected nodes, minus any id that is itself
        /// selected. The Contains check keeps the parent list free of duplicates, so the single
        /// Remove call clears an id completely.
        /// </summary>
        private List<long> GetTopNodes(List<TreeNode> selectNodes)
        {
            var allIdList = new List<long>();
            var allParentIdList = new List<long>();
            foreach (var item in selectNodes)
            {
                var importNode = (NodeModel)item.Tag;
                allIdList.Add(importNode.Id);
                if (!allParentIdList.Contains(importNode.ParentId))
                {
                    allParentIdList.Add(importNode.ParentId);
                }
            }

            foreach (var item in allIdList)
            {
                if (allParentIdList.Contains(item))
                {
                    allParentIdList.Remove(item);
                }
            }
            return allParentIdList;
        }

        /// <summary>
        /// This mirrors the root loop in BindProjectTree for one level of children, recursing while
        /// ChildNodes is non-empty, and expands each child after adding it.
        /// </summary>
        private void BindProjectChildTree(TreeNode treeItem, NodeModel parentImportNode)
        {
            foreach (var importNode in parentImportNode.ChildNodes)
            {
                var treeNode = new TreeNode(importNode.Title);
                treeNode.Tag = importNode;

                string imageKey = importNode.IsUser ? importNode.NodeType.ToString() : MbNodeType.Folder.ToString();
                treeNode.ImageKey = imageKey;
                treeNode.SelectedImageKey = imageKey;
                treeNode.Checked = importNode.Checked;
                treeNode.EnsureVisible();
                treeItem.Nodes.Add(treeNode);


                if (importNode.ChildNodes?.Count > 0)
                {
                    BindProjectChildTree(treeNode, importNode);
                }
                treeNode.Expand();
            }
        }

        /// <summary>
        /// This applies only to the MyTreeView current node and does nothing when there is none.
        /// The node's own check state is left unchanged.
        /// </summary>
        private void SelectChild(bool check)
        {
            var node = ProjectTreeListView.CurrentNode;
            if (node != null)
            {
                // Each Checked assignment can raise AfterCheck, which cascades the value further
                // down from that child.
                node.EachChildsDo(m => m.Nodes, m => m.Checked = check);
            }
        }

        private void SelectAll(bool check)
        {
            foreach (TreeNode node in ProjectTreeListView.Nodes)
            {
                node.EachChildsDo(m => m.Nodes, m => m.Checked = check);
                // The root is set after its children. Its own AfterCheck fires on a change and
                // pushes the same value down again.
                node.Checked = check;
            }
        }


        #region 事件

        private void ImportTemplateForm_Shown(object sender, EventArgs e)
        {
            // The result is pulled from the command's ReturnNodes after it is sent, and then bound
            // straight away.
            _nodes = this._commandSender.SendAndGetResult<List<NodeModel>, GetImportTemplateNodesCommand>(new GetImportTemplateNodesCommand(), m => m.ReturnNodes);
            BindProjectTree();
        }

        private void SubmitButton_Click(object sender, EventArgs e)
        {
            ImportData();
            // The notice is sent only if ImportData returns without throwing.
            _commandSender.Send(new ShowNotifyCommand("导入完成"));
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
        private void ProjectTreeListView_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // This keeps descendants in step with a node the user checks or unchecks. Every child
            // it changes raises AfterCheck in turn.
            e.Node.EachChildsDo(m => m.Nodes, m => m.Checked = e.Node.Checked);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, registers the image keys that node types are matched against, and
        /// wires the Shown, AfterCheck, button and context-menu handlers that drive the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportTemplateForm));
            this.SubmitButton = new Button();
            this.Panel23 = new Panel();
            this.SelectChildButton = new Button();
            this.UnSelectChildButton = new Button();
            this.UnSelectAllButton = new Button();
            this.SelectAllButton = new Button();
            this.panel2 = new Panel();
            this.ProjectTreeListView = new MyTreeView();
            this.Menu = new ContextMenuStrip(this.components);
            this.MenuItemSelectChild = new ToolStripMenuItem();
            this.MenuItemUnSelectChild = new ToolStripMenuItem();
            this.MenuItemSeparator = new ToolStripSeparator();
            this.MenuItemSelectAll = new ToolStripMenuItem();
            this.MenuItemUnSelectAll = new ToolStripMenuItem();
            this.MBTreeViewNodeImageList = new ImageList(this.components);
            this.Panel23.SuspendLayout();
            this.panel2.SuspendLayout();
            this.Menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // SubmitButton
            // 
            this.SubmitButton.Location = new Point(646, 2);
            this.SubmitButton.Name = "SubmitButton";
            this.SubmitButton.Size = new Size(94, 26);
            this.SubmitButton.TabIndex = 31;
            this.SubmitButton.Text = "确认";
            this.SubmitButton.UseVisualStyleBackColor = true;
            this.SubmitButton.Click += new EventHandler(this.SubmitButton_Click);
            // 
            // Panel23
            // 
            this.Panel23.Controls.Add(this.SubmitButton);
            this.Panel23.Controls.Add(this.SelectChildButton);
            this.Panel23.Controls.Add(this.UnSelectChildButton);
            this.Panel23.Controls.Add(this.UnSelectAllButton);
            this.Panel23.Controls.Add(this.SelectAllButton);
            this.Panel23.Dock = DockStyle.Bottom;
            this.Panel23.Location = new Point(0, 479);
            this.Panel23.Name = "Panel23";
            this.Panel23.Size = new Size(784, 32);
            this.Panel23.TabIndex = 62;
            // 
            // SelectChildButton
            // 
            this.SelectChildButton.Location = new Point(5, 4);
            this.SelectChildButton.Name = "SelectChildButton";
            this.SelectChildButton.Size = new Size(62, 22);
            this.SelectChildButton.TabIndex = 57;
            this.SelectChildButton.Text = "下级全选";
            this.SelectChildButton.UseVisualStyleBackColor = true;
            this.SelectChildButton.Click += new EventHandler(this.SelectChildButton_Click);
            // 
            // UnSelectChildButton
            // 
            this.UnSelectChildButton.AutoSize = true;
            this.UnSelectChildButton.Location = new Point(74, 4);
            this.UnSelectChildButton.Name = "UnSelectChildButton";
            this.UnSelectChildButton.Size = new Size(87, 22);
            this.UnSelectChildButton.TabIndex = 58;
            this.UnSelectChildButton.Text = "取消下级选择";
            this.UnSelectChildButton.UseVisualStyleBackColor = true;
            this.UnSelectChildButton.Click += new EventHandler(this.UnSelectChildButton_Click);
            // 
            // UnSelectAllButton
            // 
            this.UnSelectAllButton.AutoSize = true;
            this.UnSelectAllButton.Location = new Point(235, 4);
            this.UnSelectAllButton.Name = "UnSelectAllButton";
            this.UnSelectAllButton.Size = new Size(63, 22);
            this.UnSelectAllButton.TabIndex = 62;
            this.UnSelectAllButton.Text = "取消选择";
            this.UnSelectAllButton.UseVisualStyleBackColor = true;
            this.UnSelectAllButton.Click += new EventHandler(this.UnSelectAllButton_Click);
            // 
            // SelectAllButton
            // 
            this.SelectAllButton.Location = new Point(168, 4);
            this.SelectAllButton.Name = "SelectAllButton";
            this.SelectAllButton.Size = new Size(60, 22);
            this.SelectAllButton.TabIndex = 61;
            this.SelectAllButton.Text = "全选";
            this.SelectAllButton.UseVisualStyleBackColor = true;
            this.SelectAllButton.Click += new EventHandler(this.SelectAllButton_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ProjectTreeListView);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new Padding(5);
            this.panel2.Size = new Size(784, 479);
            this.panel2.TabIndex = 63;
            // 
            // ProjectTreeListView
            // 
            this.ProjectTreeListView.CheckBoxes = true;
            this.ProjectTreeListView.ContextMenuStrip = this.Menu;
            this.ProjectTreeListView.CurrentNodeBackColor = SystemColors.Highlight;
            this.ProjectTreeListView.CurrentNodeFontStyle = FontStyle.Regular;
            this.ProjectTreeListView.Dock = DockStyle.Fill;
            this.ProjectTreeListView.DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.ProjectTreeListView.ImageIndex = 0;
            this.ProjectTreeListView.ImageList = this.MBTreeViewNodeImageList;
            this.ProjectTreeListView.Location = new Point(5, 5);
            this.ProjectTreeListView.Name = "ProjectTreeListView";
            this.ProjectTreeListView.SelectedImageIndex = 0;
            this.ProjectTreeListView.Size = new Size(774, 469);
            this.ProjectTreeListView.TabIndex = 51;
            this.ProjectTreeListView.AfterCheck += new TreeViewEventHandler(this.ProjectTreeListView_AfterCheck);
            // 
            // Menu
            // 
            this.Menu.ImageScalingSize = new Size(20, 20);
            this.Menu.Items.AddRange(new ToolStripItem[] {
            this.MenuItemSelectChild,
            this.MenuItemUnSelectChild,
            this.MenuItemSeparator,
            this.MenuItemSelectAll,
            this.MenuItemUnSelectAll});
            this.Menu.Name = "Menu";
            this.Menu.Size = new Size(149, 98);
            // 
            // MenuItemSelectChild
            // 
            this.MenuItemSelectChild.Name = "MenuItemSelectChild";
            this.MenuItemSelectChild.Size = new Size(148, 22);
            this.MenuItemSelectChild.Text = "下级全选";
            this.MenuItemSelectChild.Click += new EventHandler(this.MenuItemSelectChild_Click);
            // 
            // MenuItemUnSelectChild
            // 
            this.MenuItemUnSelectChild.Name = "MenuItemUnSelectChild";
            this.MenuItemUnSelectChild.Size = new Size(148, 22);
            this.MenuItemUnSelectChild.Text = "取消下级选择";
            this.MenuItemUnSelectChild.Click += new EventHandler(this.MenuItemUnSelectChild_Click);
            // 
            // MenuItemSeparator
            // 
            this.MenuItemSeparator.Name = "MenuItemSeparator";
            this.MenuItemSeparator.Size = new Size(145, 6);
            // 
            // MenuItemSelectAll
            // 
            this.MenuItemSelectAll.Name = "MenuItemSelectAll";
            this.MenuItemSelectAll.Size = new Size(148, 22);
            this.MenuItemSelectAll.Text = "全选";
            this.MenuItemSelectAll.Click += new EventHandler(this.MenuItemSelectAll_Click);
            // 
            // MenuItemUnSelectAll
            // 
            this.MenuItemUnSelectAll.Name = "MenuItemUnSelectAll";
            this.MenuItemUnSelectAll.Size = new Size(148, 22);
            this.MenuItemUnSelectAll.Text = "取消选择";
            this.MenuItemUnSelectAll.Click += new EventHandler(this.MenuItemUnSelectAll_Click);
            // 
            // MBTreeViewNodeImageList
            // 
            this.MBTreeViewNodeImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("MBTreeViewNodeImageList.ImageStream")));
            this.MBTreeViewNodeImageList.TransparentColor = Color.Transparent;
            this.MBTreeViewNodeImageList.Images.SetKeyName(0, "Bu");
            this.MBTreeViewNodeImageList.Images.SetKeyName(1, "Zhi");
            this.MBTreeViewNodeImageList.Images.SetKeyName(2, "Xiang");
            this.MBTreeViewNodeImageList.Images.SetKeyName(3, "Jian");
            this.MBTreeViewNodeImageList.Images.SetKeyName(4, "Shi");
            this.MBTreeViewNodeImageList.Images.SetKeyName(5, "Folder");
            this.MBTreeViewNodeImageList.Images.SetKeyName(6, "Mb");
            // 
            // ImportTemplateForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 511);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.Panel23);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportTemplateForm";
            this.ShowIcon = false;
            this.Text = "导入模板";
            this.Shown += new EventHandler(this.ImportTemplateForm_Shown);
            this.Panel23.ResumeLayout(false);
            this.Panel23.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.Menu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
