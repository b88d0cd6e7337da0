/*
 * Shows templates in two trees side by side inside a split container: a main tree on the left and
 * a has-table tree on the right. Other parts of the program reach the form through bus commands
 * and events, handled by explicit interface implementations. The handlers here search the main
 * tree for matching text, open a node by Id, and enable or disable both trees together. Both trees
 * share one context menu, one image list and one double-click handler. The form-wide flag
 * _stopHasTableNodeCollapseOrExpandOnce links whatever sets it to the has-table tree's expand and
 * collapse handlers.
 */
using SyroRex;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Extensions;
using SyroRexV2;
using SyroRexV2.Utils;
using NY.Shield.Utils;
using GarroRa.Assets;
using GarroRa.Business;
using GarroRa.Commands.Mbs;
using GarroRa.Events.Mains;
using GarroRa.Events.UnitProjects;
using GarroRa.Forms.OfficeDocument.Template;
using GarroRa.Models;
using GarroRa.Utils;
using GarroRa.Utils.Extensions;
using GarroRa.Utils.Mbs;
using GarroRa.Utils.NYFile;
using GarroRa.Utils.Projects;
using GarroRa.Utils.Projects.ExportCommands;
using GarroRa.Utils.Reports;
using GarroRa.Utils.Reports.BYD;
using GarroRa.Utils.SgzlMbs;
using GarroRa.Utils.Tables;
using GarroRa.Utils.TaskPane.CustomerModels;
using GarroRa.Utils.TaskPane.EventArgs;
using GarroRa.Utils.TaskPane.Global;
using GarroRa.Utils.TaskPane.TaskPaneDoing;
using GarroRa.Utils.WaiYongSheBei;
using GarroRa.Utils.Yanhuangs;
using GarroRa.Views.WaiYongSheBei;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Web;
using System.Windows.Forms;

namespace GarroRa.Forms
{
    /// <summary>
    /// 模板界面
    /// </summary>
    public partial class MbForm : Form,
        ICommandHandler<GetMbNodeCellDataCommand>,
        ICommandHandler<ShowMbSelectCommand>,
        ICommandHandler<ShowSelectMbManagerTypeFormCommand>,
        ICommandHandler<GetMbNodeInfoCommand>,
        ICommandHandler<GetOfficialMbNodeCommand>,
        ICommandHandler<GetFbfxNameCommand>,
        ICommandHandler<GetFbfxPathCommand>,
        ICommandHandler<GetChildMbsCommand>,
        ICommandHandler<GetMbCellDataCommand>,
        ICommandHandler<GetOpendMbsCommand>,
        ICommandHandler<GetOpenedMbNodesCommand>,
        ICommandHandler<GetOpenedSelfMbNodesCommand>,
        ICommandHandler<GetMbIdsCommand>,
        ICommandHandler<ClearMbNodeInfoBufferCommand>,
        ICommandHandler<RefreshDataCommand>,
        ICommandHandler<ReloadSelfMbCommand>,
        ICommandHandler<GetMbHasTableCommand>,
        ICommandHandler<GetMbInfoCommand>,
        ICommandHandler<GetUserProvinceInfoForBYDCommand>,
        ICommandHandler<ShowMbNodeByIdCommand>,
        ICommandHandler<SearchMbCommand>,
        ICommandHandler<StartAddingMbCommand>,
        IEventHandler<ChangeMbUsedCountEvent>,
        IEventHandler<RefreshDataEvent>,
        IEventHandler<OpenUnitProjectEvent>,
        IEventHandler<OpenSearchFormEvent>
    {
        /// <summary>
        /// Walks every node of the main tree and reports those whose text contains the keywords, as
        /// a case-sensitive ordinal match. Nodes tagged with neither model type, such as folders,
        /// are never reported even when their text matches.
        /// </summary>
        void ICommandHandler<SearchMbCommand>.Handle(SearchMbCommand command)
        {
            // An empty keyword string throws as well, because every text would contain it.
            if (string.IsNullOrEmpty(command.Keywords))
            {
                throw new ArgumentNullException("Keywords");
            }

            // The callbacks are checked before the walk starts, so a command missing one fails
            // before any node is visited or any callback has run.
            if (command.ReceiveSearchedMbCallback == null)
            {
                throw new ArgumentNullException("ReceiveSearchedMbCallback");
            }

            if (command.ReceiveSearchedSelMbCallback == null)
            {
                throw new ArgumentNullException("ReceiveSearchedSelMbCallback");
            }
            // A null here would otherwise throw only after the first node, when some results may
            // already have been delivered.
            if (command.CheckContinueFunc == null)
            {
                throw new ArgumentNullException("CheckContinueFunc");
            }

            // Only MbTreeView is passed in, so nodes in MBForHasTableTreeView are never searched;
            // results arrive in the order GetAllNodes returns.
            var allNode = GarroRa.Utils.TreeNodeUtils.GetAllNodes(MbTreeView);

            foreach (TreeNode item in allNode)
            {
                // Contains with a string argument is ordinal, so the keyword "ab" matches a node
                // text "xabx" but not "xABx".
                if (item.Text.Contains(command.Keywords))
                {
                    // The checks are exclusive, so each matching node goes to exactly one of the
                    // two callbacks.
                    if (item.Tag != null && item.Tag is MbNodeModel)
                    {
                        // Callbacks run synchronously inside the loop, so a slow callback delays
                        // both the rest of the walk and the next continue check.
                        command.ReceiveSearchedMbCallback((MbNodeModel)item.Tag);
                    }
                    else if (item.Tag != null && item.Tag is SelfMbNodeModel)
                    {
                        command.ReceiveSearchedSelMbCallback((SelfMbNodeModel)item.Tag);
                    }
                }

                // Checked after every visited node, matched or not, so the caller can stop a long
                // walk early; the node that was just visited has already been reported.
                if (!command.CheckContinueFunc())
                {
                    // The method then returns normally. The caller gets no signal that the walk
                    // was cut short and must track that itself.
                    break;
                }
            }
        }

        /// <summary>
        /// IsSel picks which model type may match, so an official template and a self-built one
        /// with the same Id cannot be confused. Only the first match is opened; with no match,
        /// nothing happens.
        /// </summary>
        void ICommandHandler<ShowMbNodeByIdCommand>.Handle(ShowMbNodeByIdCommand command)
        {
            // Only MbTreeView is walked; nodes in MBForHasTableTreeView are not considered.
            var allNode = GarroRa.Utils.TreeNodeUtils.GetAllNodes(MbTreeView);

            foreach (TreeNode item in allNode)
            {
                // Example: NodeId 5 with IsSel false opens the first node whose MbNodeModel has Id
                // 5 and skips a SelfMbNodeModel with Id 5; with IsSel true the reverse holds.
                if (item.Tag != null && item.Tag is MbNodeModel && ((MbNodeModel)item.Tag).Id == command.NodeId && !command.IsSel)
                {
                    OpenNodeContent(item);
                    MbTreeView.SetCurrentNode(item, true);

                    // Expands the ancestors and scrolls, so a match deep in a collapsed branch
                    // becomes visible.
                    item.EnsureVisible();
                    break;
                }
                else if (item.Tag != null && item.Tag is SelfMbNodeModel && ((SelfMbNodeModel)item.Tag).Id == command.NodeId && command.IsSel)
                {
                    OpenNodeContent(item);
                    MbTreeView.SetCurrentNode(item, true);

                    item.EnsureVisible();
                    break;
                }
            }
        }

        /// <summary>
        /// The command may arrive off the UI thread, so the change is marshalled through Invoke.
        /// Disabling the split container locks both trees while templates are added.
        /// </summary>
        void ICommandHandler<StartAddingMbCommand>.Handle(StartAddingMbCommand command)
        {
            this.Invoke(() =>
            {
                // Disabling the container also disables both trees inside it, but the toolbar in
                // TopPanel stays enabled because it sits outside the container.
                MBSplitContainer.Enabled = command.Enabled;
            });
        }

        /// <summary>
        /// One-shot guard: the first expand or collapse after the flag is set is cancelled and
        /// clears the flag, so the next one goes through.
        /// </summary>
        private void MBForHasTableTreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // The flag belongs to the form, not to a node, so whichever has-table node expands or
            // collapses next is the one cancelled.
            if (_stopHasTableNodeCollapseOrExpandOnce)
            {
                e.Cancel = true;
                // Resetting inside the branch is what limits this to one swallowed event; without
                // it, every later toggle would be blocked.
                _stopHasTableNodeCollapseOrExpandOnce = false;
            }
        }

        /// <summary>
        /// Shares the flag with BeforeCollapse, so a set flag cancels one event in total, not one
        /// of each kind.
        /// </summary>
        private void MBForHasTableTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (_stopHasTableNodeCollapseOrExpandOnce)
            {
                e.Cancel = true;
                _stopHasTableNodeCollapseOrExpandOnce = false;
            }
        }

        /// <summary>
        /// Follows the first child at every level down to a leaf. A node with no children returns
        /// itself, and recursion depth equals the branch depth.
        /// </summary>
        private TreeNode GetFirstMbTable(TreeNode treeNode)
        {
            TreeNode rv;
            // Example: for root A with children B and C, where B has a child D, the result is D
            // and C is never visited.
            if (treeNode.Nodes.Count > 0)
            {
                rv = GetFirstMbTable(treeNode.Nodes[0]);
            }
            else
            {
                rv = treeNode;
            }

            return rv;
        }

        #region generated code

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu and the image list built with it, so disposing it
            // releases them too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs in every case, including when disposing is false.
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MbForm));
            this.MbMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AddTableMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.CollectionMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.AddOfficialMbMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ManageSelfMbMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ManageSelfBYDMbMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ManageSelfOriginalRecordMbMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddToTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddToTemplateTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddToTemplateBydToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MBTreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.TopTool = new System.Windows.Forms.ToolStrip();
            this.AddToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ExpandTreeNodeButton = new System.Windows.Forms.ToolStripButton();
            this.CollapseTreeNodeButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.SearchToolButton = new System.Windows.Forms.ToolStripButton();
            this.HadTableToolButton = new System.Windows.Forms.ToolStripButton();
            this.ShowAllToolButton = new System.Windows.Forms.ToolStripButton();
            this.ReloadToolButton = new System.Windows.Forms.ToolStripButton();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.MbTreeView = new SyroRex.WinForm.UserControls.MyTreeView();
            this.MBSplitContainer = new System.Windows.Forms.SplitContainer();
            this.MBForHasTableTreeView = new SyroRex.WinForm.UserControls.MyTreeView();
            var AddToTemplateOriginalRecordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MbMenu.SuspendLayout();
            this.TopTool.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.MBSplitContainer.Panel1.SuspendLayout();
            this.MBSplitContainer.Panel2.SuspendLayout();
            this.MBSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // AddToTemplateOriginalRecordToolStripMenuItem
            // 
            AddToTemplateOriginalRecordToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("AddToTemplateOriginalRecordToolStripMenuItem.Image")));
            AddToTemplateOriginalRecordToolStripMenuItem.Name = "AddToTemplateOriginalRecordToolStripMenuItem";
            AddToTemplateOriginalRecordToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            AddToTemplateOriginalRecordToolStripMenuItem.Text = "添加至自建模板原始记录中";
            AddToTemplateOriginalRecordToolStripMenuItem.Visible = false;
            // 
            // MbMenu
            // 
            this.MbMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddTableMenu,
            this.CollectionMenu,
            this.AddOfficialMbMenuItem,
            this.ManageSelfMbMenuItem,
            this.ManageSelfBYDMbMenuItem,
            this.ManageSelfOriginalRecordMbMenuItem,
            this.AddToTemplateToolStripMenuItem});
            this.MbMenu.Name = "ProjectContextMenuStrip";
            this.MbMenu.Size = new System.Drawing.Size(197, 158);
            this.MbMenu.Opening += new System.ComponentModel.CancelEventHandler(this.MBMenu_Opening);
            // 
            // AddTableMenu
            // 
            this.AddTableMenu.Image = ((System.Drawing.Image)(resources.GetObject("AddTableMenu.Image")));
            this.AddTableMenu.Name = "AddTableMenu";
            this.AddTableMenu.Size = new System.Drawing.Size(196, 22);
            this.AddTableMenu.Text = "新建表格";
            this.AddTableMenu.Click += new System.EventHandler(this.AddTableMenu_Click);
            // 
            // CollectionMenu
            // 
            this.CollectionMenu.Image = ((System.Drawing.Image)(resources.GetObject("CollectionMenu.Image")));
            this.CollectionMenu.Name = "CollectionMenu";
            this.CollectionMenu.Size = new System.Drawing.Size(196, 22);
            this.CollectionMenu.Text = "生成汇总";
            this.CollectionMenu.Click += new System.EventHandler(this.CollectionMenu_Click);
            // 
            // AddOfficialMbMenuItem
            // 
            this.AddOfficialMbMenuItem.Name = "AddOfficialMbMenuItem";
            this.AddOfficialMbMenuItem.Size = new System.Drawing.Size(196, 22);
            this.AddOfficialMbMenuItem.Text = "选择模板";
            this.AddOfficialMbMenuItem.Click += new System.EventHandler(this.AddOfficialMbMenuItem_Click);
            // 
            // ManageSelfMbMenuItem
            // 
            this.ManageSelfMbMenuItem.Name = "ManageSelfMbMenuItem";
            this.ManageSelfMbMenuItem.Size = new System.Drawing.Size(196, 22);
            this.ManageSelfMbMenuItem.Text = "管理自建模板表格";
            this.ManageSelfMbMenuItem.Click += new System.EventHandler(this.ManageSelfMbMenuItem_Click);
            // 
            // ManageSelfBYDMbMenuItem
            // 
            this.ManageSelfBYDMbMenuItem.Name = "ManageSelfBYDMbMenuItem";
            this.ManageSelfBYDMbMenuItem.Size = new System.Drawing.Size(196, 22);
            this.ManageSelfBYDMbMenuItem.Text = "管理自建模板报验单";
            this.ManageSelfBYDMbMenuItem.Click += new System.EventHandler(this.ManageSelfBYDMbMenuItem_Click);
            // 
            // ManageSelfOriginalRecordMbMenuItem
            // 
            this.ManageSelfOriginalRecordMbMenuItem.Name = "ManageSelfOriginalRecordMbMenuItem";
            this.ManageSelfOriginalRecordMbMenuItem.Size = new System.Drawing.Size(196, 22);
            this.ManageSelfOriginalRecordMbMenuItem.Text = "管理自建模板原始记录";
            this.ManageSelfOriginalRecordMbMenuItem.Visible = false;
            this.ManageSelfOriginalRecordMbMenuItem.Click += new System.EventHandler(this.ManageSelfOriginalRecordMbMenuItem_Click);
            // 
            // AddToTemplateToolStripMenuItem
            // 
            this.AddToTemplateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddToTemplateTableToolStripMenuItem,
            this.AddToTemplateBydToolStripMenuItem,
            AddToTemplateOriginalRecordToolStripMenuItem});
            this.AddToTemplateToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("AddToTemplateToolStripMenuItem.Image")));
            this.AddToTemplateToolStripMenuItem.Name = "AddToTemplateToolStripMenuItem";
            this.AddToTemplateToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.AddToTemplateToolStripMenuItem.Text = "添加到自建模板中";
            // 
            // AddToTemplateTableToolStripMenuItem
            // 
            this.AddToTemplateTableToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("AddToTemplateTableToolStripMenuItem.Image")));
            this.AddToTemplateTableToolStripMenuItem.Name = "AddToTemplateTableToolStripMenuItem";
            this.AddToTemplateTableToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.AddToTemplateTableToolStripMenuItem.Text = "添加至自建模板表格中";
            this.AddToTemplateTableToolStripMenuItem.Click += new System.EventHandler(this.AddToTemplateTableToolStripMenuItem_Click);
            // 
            // AddToTemplateBydToolStripMenuItem
            // 
            this.AddToTemplateBydToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("AddToTemplateBydToolStripMenuItem.Image")));
            this.AddToTemplateBydToolStripMenuItem.Name = "AddToTemplateBydToolStripMenuItem";
            this.AddToTemplateBydToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.AddToTemplateBydToolStripMenuItem.Text = "添加至自建模板报验单中";
            this.AddToTemplateBydToolStripMenuItem.Click += new System.EventHandler(this.AddToTemplateBydToolStripMenuItem_Click);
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
            this.MBTreeViewNodeImageList.Images.SetKeyName(5, "Folder1");
            this.MBTreeViewNodeImageList.Images.SetKeyName(6, "Mb1");
            this.MBTreeViewNodeImageList.Images.SetKeyName(7, "Mb");
            this.MBTreeViewNodeImageList.Images.SetKeyName(8, "Folder");
            this.MBTreeViewNodeImageList.Images.SetKeyName(9, "SelfBu");
            this.MBTreeViewNodeImageList.Images.SetKeyName(10, "SelfZhi");
            this.MBTreeViewNodeImageList.Images.SetKeyName(11, "SelfXiang");
            this.MBTreeViewNodeImageList.Images.SetKeyName(12, "SelfShi");
            this.MBTreeViewNodeImageList.Images.SetKeyName(13, "SelfJian");
            // 
            // TopTool
            // 
            this.TopTool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TopTool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.TopTool.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.TopTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddToolButton,
            this.toolStripSeparator2,
            this.ExpandTreeNodeButton,
            this.CollapseTreeNodeButton,
            this.toolStripSeparator1,
            this.SearchToolButton,
            this.HadTableToolButton,
            this.ShowAllToolButton,
            this.ReloadToolButton});
            this.TopTool.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.TopTool.Location = new System.Drawing.Point(0, 0);
            this.TopTool.Name = "TopTool";
            this.TopTool.Size = new System.Drawing.Size(800, 30);
            this.TopTool.TabIndex = 6;
            this.TopTool.Text = "toolStrip1";
            // 
            // AddToolButton
            // 
            this.AddToolButton.Image = ((System.Drawing.Image)(resources.GetObject("AddToolButton.Image")));
            this.AddToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddToolButton.Name = "AddToolButton";
            this.AddToolButton.Size = new System.Drawing.Size(80, 27);
            this.AddToolButton.Text = "选择模板";
            this.AddToolButton.Click += new System.EventHandler(this.AddToolButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 30);
            // 
            // ExpandTreeNodeButton
            // 
            this.ExpandTreeNodeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ExpandTreeNodeButton.Image = ((System.Drawing.Image)(resources.GetObject("ExpandTreeNodeButton.Image")));
            this.ExpandTreeNodeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ExpandTreeNodeButton.Name = "ExpandTreeNodeButton";
            this.ExpandTreeNodeButton.Size = new System.Drawing.Size(24, 27);
            this.ExpandTreeNodeButton.Text = "展开节点";
            this.ExpandTreeNodeButton.Click += new System.EventHandler(this.ExpandTreeNodeButton_Click);
            // 
            // CollapseTreeNodeButton
            // 
            this.CollapseTreeNodeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CollapseTreeNodeButton.Image = ((System.Drawing.Image)(resources.GetObject("CollapseTreeNodeButton.Image")));
            this.CollapseTreeNodeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CollapseTreeNodeButton.Name = "CollapseTreeNodeButton";
            this.CollapseTreeNodeButton.Size = new System.Drawing.Size(24, 27);
            this.CollapseTreeNodeButton.Text = "折叠节点";
            this.CollapseTreeNodeButton.Click += new System.EventHandler(this.CollapseTreeNodeButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 30);
            // 
            // SearchToolButton
            // 
            this.SearchToolButton.Image = ((System.Drawing.Image)(resources.GetObject("SearchToolButton.Image")));
            this.SearchToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SearchToolButton.Name = "SearchToolButton";
            this.SearchToolButton.Size = new System.Drawing.Size(56, 27);
            this.SearchToolButton.Text = "查找";
            this.SearchToolButton.ToolTipText = "查找 Ctrl+F";
            this.SearchToolButton.Click += new System.EventHandler(this.SearchToolButton_Click);
            // 
            // HadTableToolButton
            // 
            this.HadTableToolButton.Image = ((System.Drawing.Image)(resources.GetObject("HadTableToolButton.Image")));
            this.HadTableToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HadTableToolButton.Name = "HadTableToolButton";
            this.HadTableToolButton.Size = new System.Drawing.Size(56, 27);
            this.HadTableToolButton.Text = "已做";
            this.HadTableToolButton.Click += new System.EventHandler(this.HadTableToolButton_Click);
            // 
            // ShowAllToolButton
            // 
            this.ShowAllToolButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowAllToolButton.Image")));
            this.ShowAllToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ShowAllToolButton.Name = "ShowAllToolButton";
            this.ShowAllToolButton.Size = new System.Drawing.Size(104, 27);
            this.ShowAllToolButton.Text = "显示所有模板";
            this.ShowAllToolButton.Visible = false;
            this.ShowAllToolButton.Click += new System.EventHandler(this.ShowAllToolButton_Click);
            // 
            // ReloadToolButton
            // 
            this.ReloadToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ReloadToolButton.Image = ((System.Drawing.Image)(resources.GetObject("ReloadToolButton.Image")));
            this.ReloadToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ReloadToolButton.Name = "ReloadToolButton";
            this.ReloadToolButton.Size = new System.Drawing.Size(24, 27);
            this.ReloadToolButton.Text = "刷新模板";
            this.ReloadToolButton.Click += new System.EventHandler(this.ReloadToolButton_Click);
            // 
            // TopPanel
            // 
            this.TopPanel.Controls.Add(this.TopTool);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(800, 30);
            this.TopPanel.TabIndex = 7;
            // 
            // MbTreeView
            // 
            this.MbTreeView.ContextMenuStrip = this.MbMenu;
            this.MbTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.MbTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.MbTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MbTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.MbTreeView.HideSelection = false;
            this.MbTreeView.ImageIndex = 0;
            this.MbTreeView.ImageList = this.MBTreeViewNodeImageList;
            this.MbTreeView.Location = new System.Drawing.Point(0, 0);
            this.MbTreeView.Name = "MbTreeView";
            this.MbTreeView.SelectedImageIndex = 0;
            this.MbTreeView.Size = new System.Drawing.Size(390, 420);
            this.MbTreeView.TabIndex = 5;
            this.MbTreeView.TreeNodeDoubleClick += new SyroRex.WinForm.UserControls.MyTreeView.TreeNodeDoubleClickHandle(this.MBTreeView_TreeNodeDoubleClick);
            this.MbTreeView.TreeNodeChanged += new SyroRex.WinForm.UserControls.MyTreeView.TreeNodeChangedHandle(this.MBTreeView_TreeNodeChanged);
            this.MbTreeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.MBTreeView_BeforeCollapse);
            this.MbTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.MBTreeView_BeforeExpand);
            this.MbTreeView.Enter += new System.EventHandler(this.MBTreeView_Enter);
            // 
            // MBSplitContainer
            // 
            this.MBSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MBSplitContainer.Location = new System.Drawing.Point(0, 30);
            this.MBSplitContainer.Name = "MBSplitContainer";
            // 
            // MBSplitContainer.Panel1
            // 
            this.MBSplitContainer.Panel1.Controls.Add(this.MbTreeView);
            // 
            // MBSplitContainer.Panel2
            // 
            this.MBSplitContainer.Panel2.Controls.Add(this.MBForHasTableTreeView);
            this.MBSplitContainer.Size = new System.Drawing.Size(800, 420);
            this.MBSplitContainer.SplitterDistance = 390;
            this.MBSplitContainer.TabIndex = 8;
            // 
            // MBForHasTableTreeView
            // 
            this.MBForHasTableTreeView.ContextMenuStrip = this.MbMenu;
            this.MBForHasTableTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.MBForHasTableTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.MBForHasTableTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MBForHasTableTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.MBForHasTableTreeView.HideSelection = false;
            this.MBForHasTableTreeView.ImageIndex = 0;
            this.MBForHasTableTreeView.ImageList = this.MBTreeViewNodeImageList;
            this.MBForHasTableTreeView.Location = new System.Drawing.Point(0, 0);
            this.MBForHasTableTreeView.Name = "MBForHasTableTreeView";
            this.MBForHasTableTreeView.SelectedImageIndex = 0;
            this.MBForHasTableTreeView.Size = new System.Drawing.Size(406, 420);
            this.MBForHasTableTreeView.TabIndex = 6;
            this.MBForHasTableTreeView.TreeNodeDoubleClick += new SyroRex.WinForm.UserControls.MyTreeView.TreeNodeDoubleClickHandle(this.MBTreeView_TreeNodeDoubleClick);
            this.MBForHasTableTreeView.TreeNodeChanged += new SyroRex.WinForm.UserControls.MyTreeView.TreeNodeChangedHandle(this.MBForHasTableTreeView_TreeNodeChanged);
            this.MBForHasTableTreeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.MBForHasTableTreeView_BeforeCollapse);
            this.MBForHasTableTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.MBForHasTableTreeView_BeforeExpand);
            // 
            // MbForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.MBSplitContainer);
            this.Controls.Add(this.TopPanel);
            this.Name = "MbForm";
            this.Text = "MbForm";
            this.Shown += new System.EventHandler(this.MbForm_Shown);
            this.MbMenu.ResumeLayout(false);
            this.TopTool.ResumeLayout(false);
            this.TopTool.PerformLayout();
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.MBSplitContainer.Panel1.ResumeLayout(false);
            this.MBSplitContainer.Panel2.ResumeLayout(false);
            this.MBSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Private holder for a list of MbNodeModel; Nodes is not initialised, so it stays null
        /// until assigned.
        /// </summary>
        private class MbNodesModel
        {
            public List<MbNodeModel> Nodes { get; set; }
        }

        /// <summary>
        /// Pairs an Id with a Specification string; until set, these are 0 and null.
        /// </summary>
        private class OutputModel
        {
            public long Id { get; set; }

            public string Specification { get; set; }
        }

        /// <summary>
        /// ComVisible so that script in a hosted browser page can call the public ReloadMbs.
        /// </summary>
        [ComVisible(true)]
        public class MbSelectPageBrowserScriptExecuter : SyroRex.Utils.WebBrowserScriptExecuter
        {
            /// <summary>
            /// Set once in the constructor and never replaced, so every ReloadMbs call invokes the
            /// same callback.
            /// </summary>
            private XAction _reloadMbsCallback;
            public MbSelectPageBrowserScriptExecuter(Form form, XAction reloadMbsCallback)
                : base(form)
            {
                // A null callback is accepted here and only throws NullReferenceException when
                // ReloadMbs is called.
                _reloadMbsCallback = reloadMbsCallback;
            }

            public void ReloadMbs()
            {
                // Runs the supplied callback on whatever thread the script call arrives on.
                _reloadMbsCallback();
            }
        }

        /// <summary>
        /// Set elsewhere and consumed by the has-table tree's BeforeExpand or BeforeCollapse,
        /// whichever fires first.
        /// </summary>
        private bool _stopHasTableNodeCollapseOrExpandOnce = false;
        /// <summary>
        /// The main tree, walked by the search and show-by-id handlers. Its double-click goes to
        /// the same handler as the has-table tree's.
        /// </summary>
        private SyroRex.WinForm.UserControls.MyTreeView MbTreeView;
        /// <summary>
        /// Attached to both trees, so its Opening handler runs for a right-click in either one.
        /// </summary>
        private ContextMenuStrip MbMenu;
        private ToolStripMenuItem AddTableMenu;
        /// <summary>
        /// Shared by both trees; its image keys run from "Bu" at index 0 to "SelfJian" at index 13.
        /// </summary>
        private ImageList MBTreeViewNodeImageList;
        private ToolStripMenuItem CollectionMenu;
        private ToolStrip TopTool;
        private ToolStripButton AddToolButton;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton ExpandTreeNodeButton;
        private ToolStripButton CollapseTreeNodeButton;
        private ToolStripButton SearchToolButton;
        private Panel TopPanel;
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Starts hidden, so it only appears if it is later made visible.
        /// </summary>
        private ToolStripButton ShowAllToolButton;
        private ToolStripButton HadTableToolButton;
        private ToolStripButton ReloadToolButton;
        private ToolStripMenuItem AddOfficialMbMenuItem;
        private ToolStripMenuItem ManageSelfMbMenuItem;
        /// <summary>
        /// Starts hidden, as does the original-record entry in the add-to submenu.
        /// </summary>
        private ToolStripMenuItem ManageSelfOriginalRecordMbMenuItem;
        private ToolStripMenuItem ManageSelfBYDMbMenuItem;
        private ToolStripMenuItem AddToTemplateToolStripMenuItem;
        private ToolStripMenuItem AddToTemplateTableToolStripMenuItem;
        private ToolStripMenuItem AddToTemplateBydToolStripMenuItem;
        /// <summary>
        /// Holds the main tree in Panel1 and the has-table tree in Panel2, and StartAddingMbCommand
        /// toggles its Enabled.
        /// </summary>
        private SplitContainer MBSplitContainer;
        /// <summary>
        /// The has-table tree: its expand and collapse go through the one-shot guard, and its node
        /// changes have their own handler.
        /// </summary>
        private SyroRex.WinForm.UserControls.MyTreeView MBForHasTableTreeView;
        #endregion
    }
}
