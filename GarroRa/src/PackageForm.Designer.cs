namespace GarroRa.Forms
{
    partial class PackageForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackageForm));
            this.TopPanel = new System.Windows.Forms.Panel();
            this.PackageTool = new System.Windows.Forms.ToolStrip();
            this.ManageToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.GetOfficialPackageToolButton = new System.Windows.Forms.ToolStripButton();
            this.filterToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ExpandPackageTreeNodeButton = new System.Windows.Forms.ToolStripButton();
            this.CollapsePackageTreeNodeButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.HadTableToolButton = new System.Windows.Forms.ToolStripButton();
            this.ShowAllToolButton = new System.Windows.Forms.ToolStripButton();
            this.SearchToolButton = new System.Windows.Forms.ToolStripButton();
            this.ReladToolButton = new System.Windows.Forms.ToolStripButton();
            this.PlannedDateToolButton = new System.Windows.Forms.ToolStripButton();
            this.PackageMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AddTableMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.EditPackageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PackageTreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.EditPackageLinkLabel = new System.Windows.Forms.LinkLabel();
            this.GetOfficialPackageToolLabel = new System.Windows.Forms.LinkLabel();
            this.PackageTreeView = new SyroRex.WinForm.UserControls.MyTreeView();
            this.PackageSplitContainer = new System.Windows.Forms.SplitContainer();
            this.PackageForHasTableTreeView = new SyroRex.WinForm.UserControls.MyTreeView();
            this.TopPanel.SuspendLayout();
            this.PackageTool.SuspendLayout();
            this.PackageMenu.SuspendLayout();
            this.panel1.SuspendLayout();
            this.PackageSplitContainer.Panel1.SuspendLayout();
            this.PackageSplitContainer.Panel2.SuspendLayout();
            this.PackageSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopPanel
            // 
            this.TopPanel.Controls.Add(this.PackageTool);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(800, 30);
            this.TopPanel.TabIndex = 0;
            // 
            // PackageTool
            // 
            this.PackageTool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PackageTool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.PackageTool.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.PackageTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ManageToolButton,
            this.toolStripSeparator2,
            this.GetOfficialPackageToolButton,
            this.filterToolButton,
            this.toolStripSeparator4,
            this.ExpandPackageTreeNodeButton,
            this.CollapsePackageTreeNodeButton,
            this.toolStripSeparator1,
            this.HadTableToolButton,
            this.ShowAllToolButton,
            this.SearchToolButton,
            this.ReladToolButton,
            this.PlannedDateToolButton});
            this.PackageTool.Location = new System.Drawing.Point(0, 0);
            this.PackageTool.Name = "PackageTool";
            this.PackageTool.Size = new System.Drawing.Size(800, 30);
            this.PackageTool.TabIndex = 1;
            this.PackageTool.Text = "toolStrip1";
            // 
            // ManageToolButton
            // 
            this.ManageToolButton.Image = ((System.Drawing.Image)(resources.GetObject("ManageToolButton.Image")));
            this.ManageToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ManageToolButton.Name = "ManageToolButton";
            this.ManageToolButton.Size = new System.Drawing.Size(80, 27);
            this.ManageToolButton.Text = "修改工序";
            this.ManageToolButton.Click += new System.EventHandler(this.ManageToolButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 30);
            this.toolStripSeparator2.Visible = false;
            // 
            // GetOfficialPackageToolButton
            // 
            this.GetOfficialPackageToolButton.Image = ((System.Drawing.Image)(resources.GetObject("GetOfficialPackageToolButton.Image")));
            this.GetOfficialPackageToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.GetOfficialPackageToolButton.Name = "GetOfficialPackageToolButton";
            this.GetOfficialPackageToolButton.Size = new System.Drawing.Size(80, 27);
            this.GetOfficialPackageToolButton.Text = "获取工序";
            this.GetOfficialPackageToolButton.Click += new System.EventHandler(this.GetOfficialPackageToolButton_Click);
            // 
            // filterToolButton
            // 
            this.filterToolButton.Image = ((System.Drawing.Image)(resources.GetObject("filterToolButton.Image")));
            this.filterToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.filterToolButton.Name = "filterToolButton";
            this.filterToolButton.Size = new System.Drawing.Size(80, 27);
            this.filterToolButton.Text = "过滤工序";
            this.filterToolButton.Visible = false;
            this.filterToolButton.Click += new System.EventHandler(this.FilterToolButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 30);
            // 
            // ExpandPackageTreeNodeButton
            // 
            this.ExpandPackageTreeNodeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ExpandPackageTreeNodeButton.Image = ((System.Drawing.Image)(resources.GetObject("ExpandPackageTreeNodeButton.Image")));
            this.ExpandPackageTreeNodeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ExpandPackageTreeNodeButton.Name = "ExpandPackageTreeNodeButton";
            this.ExpandPackageTreeNodeButton.Size = new System.Drawing.Size(24, 27);
            this.ExpandPackageTreeNodeButton.Text = "展开节点";
            this.ExpandPackageTreeNodeButton.Click += new System.EventHandler(this.ExpandPackageTreeNodeButton_Click);
            // 
            // CollapsePackageTreeNodeButton
            // 
            this.CollapsePackageTreeNodeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CollapsePackageTreeNodeButton.Image = ((System.Drawing.Image)(resources.GetObject("CollapsePackageTreeNodeButton.Image")));
            this.CollapsePackageTreeNodeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CollapsePackageTreeNodeButton.Name = "CollapsePackageTreeNodeButton";
            this.CollapsePackageTreeNodeButton.Size = new System.Drawing.Size(24, 27);
            this.CollapsePackageTreeNodeButton.Text = "折叠节点";
            this.CollapsePackageTreeNodeButton.Click += new System.EventHandler(this.CollapsePackageTreeNodeButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 30);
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
            // ReladToolButton
            // 
            this.ReladToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ReladToolButton.Image = ((System.Drawing.Image)(resources.GetObject("ReladToolButton.Image")));
            this.ReladToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ReladToolButton.Name = "ReladToolButton";
            this.ReladToolButton.Size = new System.Drawing.Size(24, 27);
            this.ReladToolButton.Text = "刷新工序";
            this.ReladToolButton.Click += new System.EventHandler(this.ReladToolButton_Click);
            // 
            // PlannedDateToolButton
            // 
            this.PlannedDateToolButton.Image = ((System.Drawing.Image)(resources.GetObject("PlannedDateToolButton.Image")));
            this.PlannedDateToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PlannedDateToolButton.Name = "PlannedDateToolButton";
            this.PlannedDateToolButton.Size = new System.Drawing.Size(80, 27);
            this.PlannedDateToolButton.Text = "计划时间";
            this.PlannedDateToolButton.Click += new System.EventHandler(this.PlannedDateToolButton_Click);
            // 
            // PackageMenu
            // 
            this.PackageMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddTableMenu,
            this.toolStripSeparator3,
            this.EditPackageMenuItem});
            this.PackageMenu.Name = "ProjectContextMenuStrip";
            this.PackageMenu.Size = new System.Drawing.Size(149, 54);
            this.PackageMenu.Opening += new System.ComponentModel.CancelEventHandler(this.PackageMenu_Opening);
            // 
            // AddTableMenu
            // 
            this.AddTableMenu.Image = ((System.Drawing.Image)(resources.GetObject("AddTableMenu.Image")));
            this.AddTableMenu.Name = "AddTableMenu";
            this.AddTableMenu.Size = new System.Drawing.Size(148, 22);
            this.AddTableMenu.Text = "新建工序表格";
            this.AddTableMenu.Click += new System.EventHandler(this.AddTableMenu_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(145, 6);
            // 
            // EditPackageMenuItem
            // 
            this.EditPackageMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("EditPackageMenuItem.Image")));
            this.EditPackageMenuItem.Name = "EditPackageMenuItem";
            this.EditPackageMenuItem.Size = new System.Drawing.Size(148, 22);
            this.EditPackageMenuItem.Text = "修改该工序";
            this.EditPackageMenuItem.Click += new System.EventHandler(this.EditPackageMenuItem_Click);
            // 
            // PackageTreeViewNodeImageList
            // 
            this.PackageTreeViewNodeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PackageTreeViewNodeImageList.ImageStream")));
            this.PackageTreeViewNodeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.PackageTreeViewNodeImageList.Images.SetKeyName(0, "Bu");
            this.PackageTreeViewNodeImageList.Images.SetKeyName(1, "Zhi");
            this.PackageTreeViewNodeImageList.Images.SetKeyName(2, "Xiang");
            this.PackageTreeViewNodeImageList.Images.SetKeyName(3, "Jian");
            this.PackageTreeViewNodeImageList.Images.SetKeyName(4, "Shi");
            this.PackageTreeViewNodeImageList.Images.SetKeyName(5, "Folder2");
            this.PackageTreeViewNodeImageList.Images.SetKeyName(6, "SelfBu");
            this.PackageTreeViewNodeImageList.Images.SetKeyName(7, "SelfZhi");
            this.PackageTreeViewNodeImageList.Images.SetKeyName(8, "SelfXiang");
            this.PackageTreeViewNodeImageList.Images.SetKeyName(9, "SelfJian");
            this.PackageTreeViewNodeImageList.Images.SetKeyName(10, "SelfShi");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.EditPackageLinkLabel);
            this.panel1.Controls.Add(this.GetOfficialPackageToolLabel);
            this.panel1.Controls.Add(this.PackageTreeView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(390, 420);
            this.panel1.TabIndex = 7;
            // 
            // EditPackageLinkLabel
            // 
            this.EditPackageLinkLabel.Location = new System.Drawing.Point(296, 148);
            this.EditPackageLinkLabel.Name = "EditPackageLinkLabel";
            this.EditPackageLinkLabel.Size = new System.Drawing.Size(53, 12);
            this.EditPackageLinkLabel.TabIndex = 7;
            this.EditPackageLinkLabel.TabStop = true;
            this.EditPackageLinkLabel.Text = "添加工序";
            this.EditPackageLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.EditPackageLinkLabel.Visible = false;
            this.EditPackageLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditPackageLinkLabel_LinkClicked);
            // 
            // GetOfficialPackageToolLabel
            // 
            this.GetOfficialPackageToolLabel.Location = new System.Drawing.Point(0, 0);
            this.GetOfficialPackageToolLabel.Name = "GetOfficialPackageToolLabel";
            this.GetOfficialPackageToolLabel.Size = new System.Drawing.Size(53, 12);
            this.GetOfficialPackageToolLabel.TabIndex = 7;
            this.GetOfficialPackageToolLabel.TabStop = true;
            this.GetOfficialPackageToolLabel.Text = "获取工序";
            this.GetOfficialPackageToolLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.GetOfficialPackageToolLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.GetOfficialPackageToolLabel_LinkClicked);
            // 
            // PackageTreeView
            // 
            this.PackageTreeView.ContextMenuStrip = this.PackageMenu;
            this.PackageTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.PackageTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.PackageTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.PackageTreeView.HideSelection = false;
            this.PackageTreeView.ImageIndex = 0;
            this.PackageTreeView.ImageList = this.PackageTreeViewNodeImageList;
            this.PackageTreeView.Location = new System.Drawing.Point(42, 32);
            this.PackageTreeView.Name = "PackageTreeView";
            this.PackageTreeView.SelectedImageIndex = 0;
            this.PackageTreeView.Size = new System.Drawing.Size(225, 244);
            this.PackageTreeView.TabIndex = 6;
            this.PackageTreeView.TreeNodeDoubleClick += new SyroRex.WinForm.UserControls.MyTreeView.TreeNodeDoubleClickHandle(this.PackageTreeView_TreeNodeDoubleClick);
            this.PackageTreeView.TreeNodeChanged += new SyroRex.WinForm.UserControls.MyTreeView.TreeNodeChangedHandle(this.PackageTreeView_TreeNodeChanged);
            this.PackageTreeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.PackageTreeView_BeforeCollapse);
            this.PackageTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.PackageTreeView_BeforeExpand);
            this.PackageTreeView.Enter += new System.EventHandler(this.PackageTreeView_Enter);
            // 
            // PackageSplitContainer
            // 
            this.PackageSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PackageSplitContainer.Location = new System.Drawing.Point(0, 30);
            this.PackageSplitContainer.Name = "PackageSplitContainer";
            // 
            // PackageSplitContainer.Panel1
            // 
            this.PackageSplitContainer.Panel1.Controls.Add(this.panel1);
            // 
            // PackageSplitContainer.Panel2
            // 
            this.PackageSplitContainer.Panel2.Controls.Add(this.PackageForHasTableTreeView);
            this.PackageSplitContainer.Size = new System.Drawing.Size(800, 420);
            this.PackageSplitContainer.SplitterDistance = 390;
            this.PackageSplitContainer.TabIndex = 8;
            // 
            // PackageForHasTableTreeView
            // 
            this.PackageForHasTableTreeView.ContextMenuStrip = this.PackageMenu;
            this.PackageForHasTableTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.PackageForHasTableTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.PackageForHasTableTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PackageForHasTableTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.PackageForHasTableTreeView.HideSelection = false;
            this.PackageForHasTableTreeView.ImageIndex = 0;
            this.PackageForHasTableTreeView.ImageList = this.PackageTreeViewNodeImageList;
            this.PackageForHasTableTreeView.Location = new System.Drawing.Point(0, 0);
            this.PackageForHasTableTreeView.Name = "PackageForHasTableTreeView";
            this.PackageForHasTableTreeView.SelectedImageIndex = 0;
            this.PackageForHasTableTreeView.Size = new System.Drawing.Size(406, 420);
            this.PackageForHasTableTreeView.TabIndex = 7;
            this.PackageForHasTableTreeView.TreeNodeDoubleClick += new SyroRex.WinForm.UserControls.MyTreeView.TreeNodeDoubleClickHandle(this.PackageTreeView_TreeNodeDoubleClick);
            this.PackageForHasTableTreeView.TreeNodeChanged += new SyroRex.WinForm.UserControls.MyTreeView.TreeNodeChangedHandle(this.PackageForHasTableTreeView_TreeNodeChanged);
            this.PackageForHasTableTreeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.PackageForHasTableTreeView_BeforeCollapse);
            this.PackageForHasTableTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.PackageForHasTableTreeView_BeforeExpand);
            // 
            // PackageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.PackageSplitContainer);
            this.Controls.Add(this.TopPanel);
            this.Name = "PackageForm";
            this.Text = "InfoPackageForm";
            this.Shown += new System.EventHandler(this.PackageForm_Shown);
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.PackageTool.ResumeLayout(false);
            this.PackageTool.PerformLayout();
            this.PackageMenu.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.PackageSplitContainer.Panel1.ResumeLayout(false);
            this.PackageSplitContainer.Panel2.ResumeLayout(false);
            this.PackageSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel TopPanel;
        private SyroRex.WinForm.UserControls.MyTreeView PackageTreeView;
        private System.Windows.Forms.ContextMenuStrip PackageMenu;
        private System.Windows.Forms.ToolStripMenuItem AddTableMenu;
        private System.Windows.Forms.ImageList PackageTreeViewNodeImageList;
        private System.Windows.Forms.ToolStrip PackageTool;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton ExpandPackageTreeNodeButton;
        private System.Windows.Forms.ToolStripButton CollapsePackageTreeNodeButton;
        private System.Windows.Forms.ToolStripButton ManageToolButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton ReladToolButton;
        private System.Windows.Forms.ToolStripButton ShowAllToolButton;
        private System.Windows.Forms.ToolStripButton SearchToolButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel EditPackageLinkLabel;
        private System.Windows.Forms.LinkLabel GetOfficialPackageToolLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem EditPackageMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton HadTableToolButton;
        private System.Windows.Forms.ToolStripButton GetOfficialPackageToolButton;
        private System.Windows.Forms.ToolStripButton filterToolButton;
        private System.Windows.Forms.SplitContainer PackageSplitContainer;
        private SyroRex.WinForm.UserControls.MyTreeView PackageForHasTableTreeView;
        private System.Windows.Forms.ToolStripButton PlannedDateToolButton;
    }
}
