namespace GarroRa.Forms.Default
{
    partial class PackageManageForm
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackageManageForm));
            this.PackageImageList = new System.Windows.Forms.ImageList(this.components);
            this.PackageMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MakePublic2Others = new System.Windows.Forms.ToolStripMenuItem();
            this.HidePackage2Others = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.SameLevelAddPackageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddPackageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.CopyPackageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CutPackageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PastePackageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.UpPackageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DownPackageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LeftPackageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RightPackageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.DeletePackageMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditPackageNameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MbMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.NodeJoinPackageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RemoveMbMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MainSplitContainer1 = new SyroRex.WinForm.UserControls.SplitContainer();
            this.PackageTab = new System.Windows.Forms.TabControl();
            this.PackageTabPage = new System.Windows.Forms.TabPage();
            this.PackageTreeView = new SyroRex.WinForm.UserControls.MyTreeView();
            this.PackageTopPanel = new System.Windows.Forms.Panel();
            this.PackageTool = new System.Windows.Forms.ToolStrip();
            this.AddPackageToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ExpandPackageTreeNodeButton = new System.Windows.Forms.ToolStripButton();
            this.CollapsePackageTreeNodeButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.GetOfficialPackageToolButton = new System.Windows.Forms.ToolStripButton();
            this.CopyPackagesToolButton = new System.Windows.Forms.ToolStripButton();
            this.MainSplitContainer2 = new SyroRex.WinForm.UserControls.SplitContainer();
            this.CenterSplitContainer = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.PackageEditTabPage2 = new System.Windows.Forms.TabPage();
            this.PackageEditWebBrowser = new System.Windows.Forms.WebBrowser();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.MbCellTabPage2 = new System.Windows.Forms.TabPage();
            this.MbCell = new AxCELL50LibU.AxCell();
            this.MbTab = new System.Windows.Forms.TabControl();
            this.MbTabPage = new System.Windows.Forms.TabPage();
            this.MbTreeView = new SyroRex.WinForm.UserControls.MyTreeView();
            this.MBTreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.MbTopPanel = new System.Windows.Forms.Panel();
            this.MbTool = new System.Windows.Forms.ToolStrip();
            this.ExpandMbTreeNodeButton = new System.Windows.Forms.ToolStripButton();
            this.CollapseMbTreeNodeButton = new System.Windows.Forms.ToolStripButton();
            this.SearchButton = new System.Windows.Forms.ToolStripButton();
            this.ShowAllButton = new System.Windows.Forms.ToolStripButton();
            this.MbImageList = new System.Windows.Forms.ImageList(this.components);
            this.PackageMenu.SuspendLayout();
            this.MbMenu.SuspendLayout();
            this.MainSplitContainer1.Panel1.SuspendLayout();
            this.MainSplitContainer1.Panel2.SuspendLayout();
            this.MainSplitContainer1.SuspendLayout();
            this.PackageTab.SuspendLayout();
            this.PackageTabPage.SuspendLayout();
            this.PackageTopPanel.SuspendLayout();
            this.PackageTool.SuspendLayout();
            this.MainSplitContainer2.Panel1.SuspendLayout();
            this.MainSplitContainer2.Panel2.SuspendLayout();
            this.MainSplitContainer2.SuspendLayout();
            this.CenterSplitContainer.Panel1.SuspendLayout();
            this.CenterSplitContainer.Panel2.SuspendLayout();
            this.CenterSplitContainer.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.PackageEditTabPage2.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.MbCellTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MbCell)).BeginInit();
            this.MbTab.SuspendLayout();
            this.MbTabPage.SuspendLayout();
            this.MbTopPanel.SuspendLayout();
            this.MbTool.SuspendLayout();
            this.SuspendLayout();
            // 
            // PackageImageList
            // 
            this.PackageImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PackageImageList.ImageStream")));
            this.PackageImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.PackageImageList.Images.SetKeyName(0, "Bu");
            this.PackageImageList.Images.SetKeyName(1, "Zhi");
            this.PackageImageList.Images.SetKeyName(2, "Xiang");
            this.PackageImageList.Images.SetKeyName(3, "Jian");
            this.PackageImageList.Images.SetKeyName(4, "Shi");
            this.PackageImageList.Images.SetKeyName(5, "Folder");
            this.PackageImageList.Images.SetKeyName(6, "SelfBu");
            this.PackageImageList.Images.SetKeyName(7, "SelfZhi");
            this.PackageImageList.Images.SetKeyName(8, "SelfXiang");
            this.PackageImageList.Images.SetKeyName(9, "SelfJian");
            this.PackageImageList.Images.SetKeyName(10, "SelfShi");
            // 
            // PackageMenu
            // 
            this.PackageMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MakePublic2Others,
            this.HidePackage2Others,
            this.toolStripSeparator6,
            this.SameLevelAddPackageMenuItem,
            this.AddPackageMenuItem,
            this.toolStripSeparator4,
            this.CopyPackageMenuItem,
            this.CutPackageMenuItem,
            this.PastePackageMenuItem,
            this.toolStripSeparator3,
            this.UpPackageMenuItem,
            this.DownPackageMenuItem,
            this.LeftPackageMenuItem,
            this.RightPackageMenuItem,
            this.toolStripSeparator5,
            this.DeletePackageMenu,
            this.EditPackageNameMenuItem});
            this.PackageMenu.Name = "ProjectContextMenuStrip";
            this.PackageMenu.Size = new System.Drawing.Size(149, 314);
            this.PackageMenu.Opening += new System.ComponentModel.CancelEventHandler(this.PackageMenu_Opening);
            // 
            // MakePublic2Others
            // 
            this.MakePublic2Others.Name = "MakePublic2Others";
            this.MakePublic2Others.Size = new System.Drawing.Size(148, 22);
            this.MakePublic2Others.Text = "公开工序";
            this.MakePublic2Others.Click += new System.EventHandler(this.TurnRootHiddenOrNot_Click);
            // 
            // HidePackage2Others
            // 
            this.HidePackage2Others.Name = "HidePackage2Others";
            this.HidePackage2Others.Size = new System.Drawing.Size(148, 22);
            this.HidePackage2Others.Text = "隐藏工序";
            this.HidePackage2Others.Click += new System.EventHandler(this.TurnRootHiddenOrNot_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(145, 6);
            // 
            // SameLevelAddPackageMenuItem
            // 
            this.SameLevelAddPackageMenuItem.Name = "SameLevelAddPackageMenuItem";
            this.SameLevelAddPackageMenuItem.Size = new System.Drawing.Size(148, 22);
            this.SameLevelAddPackageMenuItem.Text = "同级新建工序";
            this.SameLevelAddPackageMenuItem.Click += new System.EventHandler(this.SameLevelAddPackageMenuItem_Click);
            // 
            // AddPackageMenuItem
            // 
            this.AddPackageMenuItem.Name = "AddPackageMenuItem";
            this.AddPackageMenuItem.Size = new System.Drawing.Size(148, 22);
            this.AddPackageMenuItem.Text = "下级新建工序";
            this.AddPackageMenuItem.Click += new System.EventHandler(this.AddPackageMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(145, 6);
            // 
            // CopyPackageMenuItem
            // 
            this.CopyPackageMenuItem.Name = "CopyPackageMenuItem";
            this.CopyPackageMenuItem.Size = new System.Drawing.Size(148, 22);
            this.CopyPackageMenuItem.Text = "复制工序";
            this.CopyPackageMenuItem.Click += new System.EventHandler(this.CopyPackageMenuItem_Click);
            // 
            // CutPackageMenuItem
            // 
            this.CutPackageMenuItem.Name = "CutPackageMenuItem";
            this.CutPackageMenuItem.Size = new System.Drawing.Size(148, 22);
            this.CutPackageMenuItem.Text = "剪切工序";
            this.CutPackageMenuItem.Click += new System.EventHandler(this.CutPackageMenuItem_Click);
            // 
            // PastePackageMenuItem
            // 
            this.PastePackageMenuItem.Name = "PastePackageMenuItem";
            this.PastePackageMenuItem.Size = new System.Drawing.Size(148, 22);
            this.PastePackageMenuItem.Text = "粘贴工序";
            this.PastePackageMenuItem.Click += new System.EventHandler(this.PastePackageMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(145, 6);
            // 
            // UpPackageMenuItem
            // 
            this.UpPackageMenuItem.Name = "UpPackageMenuItem";
            this.UpPackageMenuItem.Size = new System.Drawing.Size(148, 22);
            this.UpPackageMenuItem.Text = "上移工序";
            this.UpPackageMenuItem.Click += new System.EventHandler(this.UpPackageMenuItem_Click);
            // 
            // DownPackageMenuItem
            // 
            this.DownPackageMenuItem.Name = "DownPackageMenuItem";
            this.DownPackageMenuItem.Size = new System.Drawing.Size(148, 22);
            this.DownPackageMenuItem.Text = "下移工序";
            this.DownPackageMenuItem.Click += new System.EventHandler(this.DownPackageMenuItem_Click);
            // 
            // LeftPackageMenuItem
            // 
            this.LeftPackageMenuItem.Name = "LeftPackageMenuItem";
            this.LeftPackageMenuItem.Size = new System.Drawing.Size(148, 22);
            this.LeftPackageMenuItem.Text = "移至上级";
            this.LeftPackageMenuItem.Click += new System.EventHandler(this.LeftPackageMenuItem_Click);
            // 
            // RightPackageMenuItem
            // 
            this.RightPackageMenuItem.Name = "RightPackageMenuItem";
            this.RightPackageMenuItem.Size = new System.Drawing.Size(148, 22);
            this.RightPackageMenuItem.Text = "移至下级";
            this.RightPackageMenuItem.Click += new System.EventHandler(this.RightPackageMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(145, 6);
            // 
            // DeletePackageMenu
            // 
            this.DeletePackageMenu.Name = "DeletePackageMenu";
            this.DeletePackageMenu.Size = new System.Drawing.Size(148, 22);
            this.DeletePackageMenu.Text = "删除";
            this.DeletePackageMenu.Click += new System.EventHandler(this.DeletePackageMenu_Click);
            // 
            // EditPackageNameMenuItem
            // 
            this.EditPackageNameMenuItem.Name = "EditPackageNameMenuItem";
            this.EditPackageNameMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.EditPackageNameMenuItem.Size = new System.Drawing.Size(148, 22);
            this.EditPackageNameMenuItem.Text = "重命名";
            this.EditPackageNameMenuItem.Click += new System.EventHandler(this.EditPackageNameMenuItem_Click);
            // 
            // MbMenu
            // 
            this.MbMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NodeJoinPackageMenuItem,
            this.RemoveMbMenuItem});
            this.MbMenu.Name = "ProjectContextMenuStrip";
            this.MbMenu.Size = new System.Drawing.Size(125, 48);
            this.MbMenu.Opening += new System.ComponentModel.CancelEventHandler(this.MbMenu_Opening);
            // 
            // NodeJoinPackageMenuItem
            // 
            this.NodeJoinPackageMenuItem.Name = "NodeJoinPackageMenuItem";
            this.NodeJoinPackageMenuItem.Size = new System.Drawing.Size(124, 22);
            this.NodeJoinPackageMenuItem.Text = "加入工序";
            this.NodeJoinPackageMenuItem.Click += new System.EventHandler(this.NodeJoinPackageMenuItem_Click);
            // 
            // RemoveMbMenuItem
            // 
            this.RemoveMbMenuItem.Name = "RemoveMbMenuItem";
            this.RemoveMbMenuItem.Size = new System.Drawing.Size(124, 22);
            this.RemoveMbMenuItem.Text = "移除模板";
            this.RemoveMbMenuItem.Visible = false;
            this.RemoveMbMenuItem.Click += new System.EventHandler(this.RemoveMbMenuItem_Click);
            // 
            // MainSplitContainer1
            // 
            this.MainSplitContainer1.ButtonBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(168)))), ((int)(((byte)(236)))));
            this.MainSplitContainer1.ButtonHoverBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(189)))), ((int)(((byte)(251)))));
            this.MainSplitContainer1.ButtonHoverTextColor = System.Drawing.SystemColors.Desktop;
            this.MainSplitContainer1.ButtonSize = 100;
            this.MainSplitContainer1.ButtonTextColor = System.Drawing.SystemColors.Desktop;
            this.MainSplitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.MainSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.MainSplitContainer1.IsCollapse = false;
            this.MainSplitContainer1.Location = new System.Drawing.Point(3, 3);
            this.MainSplitContainer1.Name = "MainSplitContainer1";
            // 
            // MainSplitContainer1.Panel1
            // 
            this.MainSplitContainer1.Panel1.Controls.Add(this.PackageTab);
            // 
            // MainSplitContainer1.Panel2
            // 
            this.MainSplitContainer1.Panel2.Controls.Add(this.MainSplitContainer2);
            this.MainSplitContainer1.Panel2MinSize = 0;
            this.MainSplitContainer1.Size = new System.Drawing.Size(1647, 955);
            this.MainSplitContainer1.SplitterDistance = 332;
            this.MainSplitContainer1.SplitterType = SyroRex.WinForm.UserControls.SplitContainerType.Left;
            this.MainSplitContainer1.SplitterWidth = 10;
            this.MainSplitContainer1.TabIndex = 6;
            // 
            // PackageTab
            // 
            this.PackageTab.Controls.Add(this.PackageTabPage);
            this.PackageTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PackageTab.Location = new System.Drawing.Point(0, 0);
            this.PackageTab.Name = "PackageTab";
            this.PackageTab.SelectedIndex = 0;
            this.PackageTab.Size = new System.Drawing.Size(332, 955);
            this.PackageTab.TabIndex = 6;
            // 
            // PackageTabPage
            // 
            this.PackageTabPage.Controls.Add(this.PackageTreeView);
            this.PackageTabPage.Controls.Add(this.PackageTopPanel);
            this.PackageTabPage.Location = new System.Drawing.Point(4, 22);
            this.PackageTabPage.Name = "PackageTabPage";
            this.PackageTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.PackageTabPage.Size = new System.Drawing.Size(324, 929);
            this.PackageTabPage.TabIndex = 0;
            this.PackageTabPage.Text = "工序";
            this.PackageTabPage.UseVisualStyleBackColor = true;
            // 
            // PackageTreeView
            // 
            this.PackageTreeView.AllowDrop = true;
            this.PackageTreeView.ContextMenuStrip = this.PackageMenu;
            this.PackageTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.PackageTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.PackageTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PackageTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.PackageTreeView.HideSelection = false;
            this.PackageTreeView.ImageIndex = 0;
            this.PackageTreeView.ImageList = this.PackageImageList;
            this.PackageTreeView.Location = new System.Drawing.Point(3, 33);
            this.PackageTreeView.Name = "PackageTreeView";
            this.PackageTreeView.SelectedImageIndex = 0;
            this.PackageTreeView.Size = new System.Drawing.Size(318, 893);
            this.PackageTreeView.TabIndex = 5;
            this.PackageTreeView.TreeNodeChanged += new SyroRex.WinForm.UserControls.MyTreeView.TreeNodeChangedHandle(this.PackageTreeView_TreeNodeChanged);
            // 
            // PackageTopPanel
            // 
            this.PackageTopPanel.Controls.Add(this.PackageTool);
            this.PackageTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.PackageTopPanel.Location = new System.Drawing.Point(3, 3);
            this.PackageTopPanel.Name = "PackageTopPanel";
            this.PackageTopPanel.Size = new System.Drawing.Size(318, 30);
            this.PackageTopPanel.TabIndex = 10;
            // 
            // PackageTool
            // 
            this.PackageTool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PackageTool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.PackageTool.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.PackageTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddPackageToolButton,
            this.toolStripSeparator2,
            this.ExpandPackageTreeNodeButton,
            this.CollapsePackageTreeNodeButton,
            this.toolStripSeparator1,
            this.GetOfficialPackageToolButton,
            this.CopyPackagesToolButton});
            this.PackageTool.Location = new System.Drawing.Point(0, 0);
            this.PackageTool.Name = "PackageTool";
            this.PackageTool.Size = new System.Drawing.Size(318, 30);
            this.PackageTool.TabIndex = 0;
            this.PackageTool.Text = "toolStrip1";
            // 
            // AddPackageToolButton
            // 
            this.AddPackageToolButton.Image = ((System.Drawing.Image)(resources.GetObject("AddPackageToolButton.Image")));
            this.AddPackageToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddPackageToolButton.Name = "AddPackageToolButton";
            this.AddPackageToolButton.Size = new System.Drawing.Size(80, 27);
            this.AddPackageToolButton.Text = "新建工序";
            this.AddPackageToolButton.Click += new System.EventHandler(this.AddPackageToolButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 30);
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
            this.toolStripSeparator1.Visible = false;
            // 
            // GetOfficialPackageToolButton
            // 
            this.GetOfficialPackageToolButton.Image = ((System.Drawing.Image)(resources.GetObject("GetOfficialPackageToolButton.Image")));
            this.GetOfficialPackageToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.GetOfficialPackageToolButton.Name = "GetOfficialPackageToolButton";
            this.GetOfficialPackageToolButton.Size = new System.Drawing.Size(80, 27);
            this.GetOfficialPackageToolButton.Text = "获取工序";
            this.GetOfficialPackageToolButton.Visible = false;
            this.GetOfficialPackageToolButton.Click += new System.EventHandler(this.GetOfficialPackageToolButton_Click);
            // 
            // CopyPackagesToolButton
            // 
            this.CopyPackagesToolButton.Image = ((System.Drawing.Image)(resources.GetObject("CopyPackagesToolButton.Image")));
            this.CopyPackagesToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CopyPackagesToolButton.Name = "CopyPackagesToolButton";
            this.CopyPackagesToolButton.Size = new System.Drawing.Size(80, 27);
            this.CopyPackagesToolButton.Text = "复制工序";
            this.CopyPackagesToolButton.ToolTipText = "复制工序";
            this.CopyPackagesToolButton.Visible = false;
            this.CopyPackagesToolButton.Click += new System.EventHandler(this.CopyPackagesToolButton_Click);
            // 
            // MainSplitContainer2
            // 
            this.MainSplitContainer2.ButtonBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(168)))), ((int)(((byte)(236)))));
            this.MainSplitContainer2.ButtonHoverBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(189)))), ((int)(((byte)(251)))));
            this.MainSplitContainer2.ButtonHoverTextColor = System.Drawing.SystemColors.Desktop;
            this.MainSplitContainer2.ButtonSize = 100;
            this.MainSplitContainer2.ButtonTextColor = System.Drawing.SystemColors.Desktop;
            this.MainSplitContainer2.Cursor = System.Windows.Forms.Cursors.Default;
            this.MainSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.MainSplitContainer2.IsCollapse = false;
            this.MainSplitContainer2.Location = new System.Drawing.Point(0, 0);
            this.MainSplitContainer2.Name = "MainSplitContainer2";
            // 
            // MainSplitContainer2.Panel1
            // 
            this.MainSplitContainer2.Panel1.Controls.Add(this.CenterSplitContainer);
            this.MainSplitContainer2.Panel1MinSize = 0;
            // 
            // MainSplitContainer2.Panel2
            // 
            this.MainSplitContainer2.Panel2.Controls.Add(this.MbTab);
            this.MainSplitContainer2.Size = new System.Drawing.Size(1305, 955);
            this.MainSplitContainer2.SplitterDistance = 766;
            this.MainSplitContainer2.SplitterType = SyroRex.WinForm.UserControls.SplitContainerType.Right;
            this.MainSplitContainer2.SplitterWidth = 10;
            this.MainSplitContainer2.TabIndex = 0;
            // 
            // CenterSplitContainer
            // 
            this.CenterSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CenterSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.CenterSplitContainer.Name = "CenterSplitContainer";
            this.CenterSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // CenterSplitContainer.Panel1
            // 
            this.CenterSplitContainer.Panel1.Controls.Add(this.tabControl1);
            // 
            // CenterSplitContainer.Panel2
            // 
            this.CenterSplitContainer.Panel2.Controls.Add(this.tabControl2);
            this.CenterSplitContainer.Size = new System.Drawing.Size(766, 955);
            this.CenterSplitContainer.SplitterDistance = 474;
            this.CenterSplitContainer.SplitterWidth = 10;
            this.CenterSplitContainer.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.PackageEditTabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(766, 474);
            this.tabControl1.TabIndex = 1;
            // 
            // PackageEditTabPage2
            // 
            this.PackageEditTabPage2.Controls.Add(this.PackageEditWebBrowser);
            this.PackageEditTabPage2.Location = new System.Drawing.Point(4, 22);
            this.PackageEditTabPage2.Name = "PackageEditTabPage2";
            this.PackageEditTabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.PackageEditTabPage2.Size = new System.Drawing.Size(758, 448);
            this.PackageEditTabPage2.TabIndex = 0;
            this.PackageEditTabPage2.Text = "工序页";
            this.PackageEditTabPage2.UseVisualStyleBackColor = true;
            // 
            // PackageEditWebBrowser
            // 
            this.PackageEditWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PackageEditWebBrowser.Location = new System.Drawing.Point(3, 3);
            this.PackageEditWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.PackageEditWebBrowser.Name = "PackageEditWebBrowser";
            this.PackageEditWebBrowser.ScriptErrorsSuppressed = true;
            this.PackageEditWebBrowser.Size = new System.Drawing.Size(752, 442);
            this.PackageEditWebBrowser.TabIndex = 0;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.MbCellTabPage2);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(0, 0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(766, 471);
            this.tabControl2.TabIndex = 1;
            // 
            // MbCellTabPage2
            // 
            this.MbCellTabPage2.Controls.Add(this.MbCell);
            this.MbCellTabPage2.Location = new System.Drawing.Point(4, 22);
            this.MbCellTabPage2.Name = "MbCellTabPage2";
            this.MbCellTabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.MbCellTabPage2.Size = new System.Drawing.Size(758, 445);
            this.MbCellTabPage2.TabIndex = 1;
            this.MbCellTabPage2.Text = "模板表格";
            this.MbCellTabPage2.UseVisualStyleBackColor = true;
            // 
            // MbCell
            // 
            this.MbCell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MbCell.Enabled = true;
            this.MbCell.Location = new System.Drawing.Point(3, 3);
            this.MbCell.Name = "MbCell";
            this.MbCell.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("MbCell.OcxState")));
            this.MbCell.Size = new System.Drawing.Size(752, 439);
            this.MbCell.TabIndex = 0;
            // 
            // MbTab
            // 
            this.MbTab.Controls.Add(this.MbTabPage);
            this.MbTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MbTab.Location = new System.Drawing.Point(0, 0);
            this.MbTab.Name = "MbTab";
            this.MbTab.SelectedIndex = 0;
            this.MbTab.Size = new System.Drawing.Size(529, 955);
            this.MbTab.TabIndex = 7;
            // 
            // MbTabPage
            // 
            this.MbTabPage.Controls.Add(this.MbTreeView);
            this.MbTabPage.Controls.Add(this.MbTopPanel);
            this.MbTabPage.Location = new System.Drawing.Point(4, 22);
            this.MbTabPage.Name = "MbTabPage";
            this.MbTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.MbTabPage.Size = new System.Drawing.Size(521, 929);
            this.MbTabPage.TabIndex = 0;
            this.MbTabPage.Text = "模板";
            this.MbTabPage.UseVisualStyleBackColor = true;
            // 
            // MbTreeView
            // 
            this.MbTreeView.AllowDrop = true;
            this.MbTreeView.ContextMenuStrip = this.MbMenu;
            this.MbTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.MbTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.MbTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MbTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.MbTreeView.HideSelection = false;
            this.MbTreeView.ImageIndex = 0;
            this.MbTreeView.ImageList = this.MBTreeViewNodeImageList;
            this.MbTreeView.Location = new System.Drawing.Point(3, 33);
            this.MbTreeView.Name = "MbTreeView";
            this.MbTreeView.SelectedImageIndex = 0;
            this.MbTreeView.Size = new System.Drawing.Size(515, 893);
            this.MbTreeView.TabIndex = 5;
            this.MbTreeView.TreeNodeDoubleClick += new SyroRex.WinForm.UserControls.MyTreeView.TreeNodeDoubleClickHandle(this.MbTreeView_TreeNodeDoubleClick);
            this.MbTreeView.TreeNodeChanged += new SyroRex.WinForm.UserControls.MyTreeView.TreeNodeChangedHandle(this.MbTreeView_TreeNodeChanged);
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
            this.MBTreeViewNodeImageList.Images.SetKeyName(12, "SelfJian");
            this.MBTreeViewNodeImageList.Images.SetKeyName(13, "SelfShi");
            // 
            // MbTopPanel
            // 
            this.MbTopPanel.Controls.Add(this.MbTool);
            this.MbTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MbTopPanel.Location = new System.Drawing.Point(3, 3);
            this.MbTopPanel.Name = "MbTopPanel";
            this.MbTopPanel.Size = new System.Drawing.Size(515, 30);
            this.MbTopPanel.TabIndex = 9;
            // 
            // MbTool
            // 
            this.MbTool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MbTool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.MbTool.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.MbTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExpandMbTreeNodeButton,
            this.CollapseMbTreeNodeButton,
            this.SearchButton,
            this.ShowAllButton});
            this.MbTool.Location = new System.Drawing.Point(0, 0);
            this.MbTool.Name = "MbTool";
            this.MbTool.Size = new System.Drawing.Size(515, 30);
            this.MbTool.TabIndex = 0;
            this.MbTool.Text = "toolStrip1";
            // 
            // ExpandMbTreeNodeButton
            // 
            this.ExpandMbTreeNodeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ExpandMbTreeNodeButton.Image = ((System.Drawing.Image)(resources.GetObject("ExpandMbTreeNodeButton.Image")));
            this.ExpandMbTreeNodeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ExpandMbTreeNodeButton.Name = "ExpandMbTreeNodeButton";
            this.ExpandMbTreeNodeButton.Size = new System.Drawing.Size(24, 27);
            this.ExpandMbTreeNodeButton.Text = "展开节点";
            this.ExpandMbTreeNodeButton.Click += new System.EventHandler(this.ExpandMbTreeNodeButton_Click);
            // 
            // CollapseMbTreeNodeButton
            // 
            this.CollapseMbTreeNodeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CollapseMbTreeNodeButton.Image = ((System.Drawing.Image)(resources.GetObject("CollapseMbTreeNodeButton.Image")));
            this.CollapseMbTreeNodeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CollapseMbTreeNodeButton.Name = "CollapseMbTreeNodeButton";
            this.CollapseMbTreeNodeButton.Size = new System.Drawing.Size(24, 27);
            this.CollapseMbTreeNodeButton.Text = "折叠节点";
            this.CollapseMbTreeNodeButton.Click += new System.EventHandler(this.CollapseMbTreeNodeButton_Click);
            // 
            // SearchButton
            // 
            this.SearchButton.Image = ((System.Drawing.Image)(resources.GetObject("SearchButton.Image")));
            this.SearchButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Size = new System.Drawing.Size(56, 27);
            this.SearchButton.Text = "查找";
            this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // ShowAllButton
            // 
            this.ShowAllButton.Image = ((System.Drawing.Image)(resources.GetObject("ShowAllButton.Image")));
            this.ShowAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ShowAllButton.Name = "ShowAllButton";
            this.ShowAllButton.Size = new System.Drawing.Size(104, 27);
            this.ShowAllButton.Text = "显示所有模板";
            this.ShowAllButton.Click += new System.EventHandler(this.ShowAllButton_Click);
            // 
            // MbImageList
            // 
            this.MbImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MbImageList.ImageStream")));
            this.MbImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.MbImageList.Images.SetKeyName(0, "Bu");
            this.MbImageList.Images.SetKeyName(1, "Zhi");
            this.MbImageList.Images.SetKeyName(2, "Xiang");
            this.MbImageList.Images.SetKeyName(3, "Jian");
            this.MbImageList.Images.SetKeyName(4, "Shi");
            this.MbImageList.Images.SetKeyName(5, "Folder");
            // 
            // PackageManageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1653, 961);
            this.Controls.Add(this.MainSplitContainer1);
            this.MinimizeBox = false;
            this.Name = "PackageManageForm";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.Text = "工序管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PackageManageForm_FormClosing);
            this.Shown += new System.EventHandler(this.PackageManageForm_Shown);
            this.PackageMenu.ResumeLayout(false);
            this.MbMenu.ResumeLayout(false);
            this.MainSplitContainer1.Panel1.ResumeLayout(false);
            this.MainSplitContainer1.Panel2.ResumeLayout(false);
            this.MainSplitContainer1.ResumeLayout(false);
            this.PackageTab.ResumeLayout(false);
            this.PackageTabPage.ResumeLayout(false);
            this.PackageTopPanel.ResumeLayout(false);
            this.PackageTopPanel.PerformLayout();
            this.PackageTool.ResumeLayout(false);
            this.PackageTool.PerformLayout();
            this.MainSplitContainer2.Panel1.ResumeLayout(false);
            this.MainSplitContainer2.Panel2.ResumeLayout(false);
            this.MainSplitContainer2.ResumeLayout(false);
            this.CenterSplitContainer.Panel1.ResumeLayout(false);
            this.CenterSplitContainer.Panel2.ResumeLayout(false);
            this.CenterSplitContainer.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.PackageEditTabPage2.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.MbCellTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MbCell)).EndInit();
            this.MbTab.ResumeLayout(false);
            this.MbTabPage.ResumeLayout(false);
            this.MbTopPanel.ResumeLayout(false);
            this.MbTopPanel.PerformLayout();
            this.MbTool.ResumeLayout(false);
            this.MbTool.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private SyroRex.WinForm.UserControls.SplitContainer MainSplitContainer1;
        private SyroRex.WinForm.UserControls.SplitContainer MainSplitContainer2;
        private SyroRex.WinForm.UserControls.MyTreeView PackageTreeView;
        private SyroRex.WinForm.UserControls.MyTreeView MbTreeView;
        private System.Windows.Forms.ImageList PackageImageList;
        private System.Windows.Forms.ContextMenuStrip PackageMenu;
        private System.Windows.Forms.ToolStripMenuItem AddPackageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SameLevelAddPackageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeletePackageMenu;
        private System.Windows.Forms.ToolStripMenuItem MakePublic2Others;
        private System.Windows.Forms.ToolStripMenuItem HidePackage2Others;
        private System.Windows.Forms.ToolStripMenuItem EditPackageNameMenuItem;
        private System.Windows.Forms.ContextMenuStrip MbMenu;
        private System.Windows.Forms.ToolStripMenuItem NodeJoinPackageMenuItem;
        private System.Windows.Forms.TabControl PackageTab;
        private System.Windows.Forms.TabPage PackageTabPage;
        private System.Windows.Forms.TabControl MbTab;
        private System.Windows.Forms.TabPage MbTabPage;
        private System.Windows.Forms.Panel MbTopPanel;
        private System.Windows.Forms.ToolStrip MbTool;
        private System.Windows.Forms.ToolStripButton ExpandMbTreeNodeButton;
        private System.Windows.Forms.ToolStripButton CollapseMbTreeNodeButton;
        private System.Windows.Forms.Panel PackageTopPanel;
        private System.Windows.Forms.ToolStrip PackageTool;
        private System.Windows.Forms.ToolStripButton AddPackageToolButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton ExpandPackageTreeNodeButton;
        private System.Windows.Forms.ToolStripButton CollapsePackageTreeNodeButton;
        private System.Windows.Forms.WebBrowser PackageEditWebBrowser;
        private AxCELL50LibU.AxCell MbCell;
        private System.Windows.Forms.ToolStripMenuItem RemoveMbMenuItem;
        private System.Windows.Forms.SplitContainer CenterSplitContainer;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage PackageEditTabPage2;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage MbCellTabPage2;
        private System.Windows.Forms.ToolStripButton GetOfficialPackageToolButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem CopyPackageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PastePackageMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ImageList MbImageList;
        private System.Windows.Forms.ToolStripButton SearchButton;
        private System.Windows.Forms.ToolStripButton ShowAllButton;
        private System.Windows.Forms.ImageList MBTreeViewNodeImageList;
        private System.Windows.Forms.ToolStripButton CopyPackagesToolButton;
        private System.Windows.Forms.ToolStripMenuItem CutPackageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UpPackageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DownPackageMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem LeftPackageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RightPackageMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
    }
}
