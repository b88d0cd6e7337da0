namespace GarroRa.Forms.Common.MbManager
{
    partial class UserTableMbManager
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserTableMbManager));
            this.SetRandomButton = new System.Windows.Forms.Button();
            this.CellLinkSetReLinkButton = new System.Windows.Forms.Button();
            this.ClearAllCellLinkButton = new System.Windows.Forms.Button();
            this.CurrentCellTagNameTextBox = new System.Windows.Forms.TextBox();
            this.CellFormLinkToolSplitContainer2 = new System.Windows.Forms.SplitContainer();
            this.JianSetButton = new System.Windows.Forms.Button();
            this.CellLinkSetClearButton = new System.Windows.Forms.Button();
            this.CellLinkSetLabel = new System.Windows.Forms.Label();
            this.CellFormLinkToolSplitContainer = new System.Windows.Forms.SplitContainer();
            this.ButtonPanel = new System.Windows.Forms.Panel();
            this.CellPanel = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.MBTreeView = new SyroRex.WinForm.UserControls.MyTreeView();
            this.MbNodeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AddTableMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddMutipleTableMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MBMenu_AddFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.BatchImportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImportFromProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MBMenu_ImportExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MBMenu_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.MBMenu_Rename = new System.Windows.Forms.ToolStripMenuItem();
            this.MBTreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.MainSplitContainer1 = new SyroRex.WinForm.UserControls.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.ToolMoveLeft = new System.Windows.Forms.ToolStripButton();
            this.ToolMoveUp = new System.Windows.Forms.ToolStripButton();
            this.ToolMoveDown = new System.Windows.Forms.ToolStripButton();
            this.ToolMoveRight = new System.Windows.Forms.ToolStripButton();
            this.ToolImportFromProject = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolPrintView = new System.Windows.Forms.ToolStripButton();
            this.CellFormLinkToolSplitContainer2.Panel1.SuspendLayout();
            this.CellFormLinkToolSplitContainer2.Panel2.SuspendLayout();
            this.CellFormLinkToolSplitContainer2.SuspendLayout();
            this.CellFormLinkToolSplitContainer.Panel1.SuspendLayout();
            this.CellFormLinkToolSplitContainer.Panel2.SuspendLayout();
            this.CellFormLinkToolSplitContainer.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.MbNodeMenu.SuspendLayout();
            this.MainSplitContainer1.Panel1.SuspendLayout();
            this.MainSplitContainer1.Panel2.SuspendLayout();
            this.MainSplitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.Tool.SuspendLayout();
            this.SuspendLayout();
            // 
            // SetRandomButton
            // 
            this.SetRandomButton.Location = new System.Drawing.Point(219, 0);
            this.SetRandomButton.Name = "SetRandomButton";
            this.SetRandomButton.Size = new System.Drawing.Size(75, 23);
            this.SetRandomButton.TabIndex = 28;
            this.SetRandomButton.Text = "示例数设置";
            this.SetRandomButton.UseVisualStyleBackColor = true;
            this.SetRandomButton.Click += new System.EventHandler(this.SetRandomButton_Click);
            // 
            // CellLinkSetReLinkButton
            // 
            this.CellLinkSetReLinkButton.AutoSize = true;
            this.CellLinkSetReLinkButton.Location = new System.Drawing.Point(2, 0);
            this.CellLinkSetReLinkButton.Name = "CellLinkSetReLinkButton";
            this.CellLinkSetReLinkButton.Size = new System.Drawing.Size(63, 23);
            this.CellLinkSetReLinkButton.TabIndex = 25;
            this.CellLinkSetReLinkButton.Text = "设置链接";
            this.CellLinkSetReLinkButton.UseVisualStyleBackColor = true;
            this.CellLinkSetReLinkButton.Click += new System.EventHandler(this.CellLinkSetReLinkButton_Click);
            // 
            // ClearAllCellLinkButton
            // 
            this.ClearAllCellLinkButton.AutoSize = true;
            this.ClearAllCellLinkButton.Location = new System.Drawing.Point(130, 0);
            this.ClearAllCellLinkButton.Name = "ClearAllCellLinkButton";
            this.ClearAllCellLinkButton.Size = new System.Drawing.Size(87, 23);
            this.ClearAllCellLinkButton.TabIndex = 27;
            this.ClearAllCellLinkButton.Text = "清除所有链接";
            this.ClearAllCellLinkButton.UseVisualStyleBackColor = true;
            this.ClearAllCellLinkButton.Click += new System.EventHandler(this.ClearAllCellLinkButton_Click);
            // 
            // CurrentCellTagNameTextBox
            // 
            this.CurrentCellTagNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CurrentCellTagNameTextBox.Location = new System.Drawing.Point(0, 0);
            this.CurrentCellTagNameTextBox.Name = "CurrentCellTagNameTextBox";
            this.CurrentCellTagNameTextBox.ReadOnly = true;
            this.CurrentCellTagNameTextBox.Size = new System.Drawing.Size(442, 21);
            this.CurrentCellTagNameTextBox.TabIndex = 22;
            // 
            // CellFormLinkToolSplitContainer2
            // 
            this.CellFormLinkToolSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CellFormLinkToolSplitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.CellFormLinkToolSplitContainer2.Location = new System.Drawing.Point(0, 0);
            this.CellFormLinkToolSplitContainer2.Name = "CellFormLinkToolSplitContainer2";
            this.CellFormLinkToolSplitContainer2.Panel1.Controls.Add(this.CurrentCellTagNameTextBox);
            this.CellFormLinkToolSplitContainer2.Panel2.Controls.Add(this.JianSetButton);
            this.CellFormLinkToolSplitContainer2.Panel2.Controls.Add(this.SetRandomButton);
            this.CellFormLinkToolSplitContainer2.Panel2.Controls.Add(this.CellLinkSetReLinkButton);
            this.CellFormLinkToolSplitContainer2.Panel2.Controls.Add(this.CellLinkSetClearButton);
            this.CellFormLinkToolSplitContainer2.Panel2.Controls.Add(this.ClearAllCellLinkButton);
            this.CellFormLinkToolSplitContainer2.Size = new System.Drawing.Size(819, 24);
            this.CellFormLinkToolSplitContainer2.SplitterDistance = 442;
            this.CellFormLinkToolSplitContainer2.TabIndex = 0;
            // 
            // JianSetButton
            // 
            this.JianSetButton.Location = new System.Drawing.Point(293, 0);
            this.JianSetButton.Name = "JianSetButton";
            this.JianSetButton.Size = new System.Drawing.Size(75, 23);
            this.JianSetButton.TabIndex = 29;
            this.JianSetButton.Text = "检验批设置";
            this.JianSetButton.UseVisualStyleBackColor = true;
            this.JianSetButton.Click += new System.EventHandler(this.JianSetButton_Click);
            // 
            // CellLinkSetClearButton
            // 
            this.CellLinkSetClearButton.AutoSize = true;
            this.CellLinkSetClearButton.Location = new System.Drawing.Point(65, 0);
            this.CellLinkSetClearButton.Name = "CellLinkSetClearButton";
            this.CellLinkSetClearButton.Size = new System.Drawing.Size(65, 23);
            this.CellLinkSetClearButton.TabIndex = 26;
            this.CellLinkSetClearButton.Text = "清除链接";
            this.CellLinkSetClearButton.UseVisualStyleBackColor = true;
            this.CellLinkSetClearButton.Click += new System.EventHandler(this.CellLinkSetClearButton_Click);
            // 
            // CellLinkSetLabel
            // 
            this.CellLinkSetLabel.AutoSize = true;
            this.CellLinkSetLabel.Location = new System.Drawing.Point(5, 3);
            this.CellLinkSetLabel.Name = "CellLinkSetLabel";
            this.CellLinkSetLabel.Size = new System.Drawing.Size(29, 12);
            this.CellLinkSetLabel.TabIndex = 24;
            this.CellLinkSetLabel.Text = "链接";
            // 
            // CellFormLinkToolSplitContainer
            // 
            this.CellFormLinkToolSplitContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.CellFormLinkToolSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.CellFormLinkToolSplitContainer.IsSplitterFixed = true;
            this.CellFormLinkToolSplitContainer.Location = new System.Drawing.Point(0, 4);
            this.CellFormLinkToolSplitContainer.Name = "CellFormLinkToolSplitContainer";
            this.CellFormLinkToolSplitContainer.Panel1.Controls.Add(this.CellLinkSetLabel);
            this.CellFormLinkToolSplitContainer.Panel2.Controls.Add(this.CellFormLinkToolSplitContainer2);
            this.CellFormLinkToolSplitContainer.Size = new System.Drawing.Size(858, 24);
            this.CellFormLinkToolSplitContainer.SplitterDistance = 35;
            this.CellFormLinkToolSplitContainer.TabIndex = 16;
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.CellFormLinkToolSplitContainer);
            this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonPanel.Location = new System.Drawing.Point(0, 578);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(858, 28);
            this.ButtonPanel.TabIndex = 1;
            // 
            // CellPanel
            // 
            this.CellPanel.Location = new System.Drawing.Point(70, 47);
            this.CellPanel.Name = "CellPanel";
            this.CellPanel.Size = new System.Drawing.Size(661, 344);
            this.CellPanel.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Window;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel2.Controls.Add(this.CellPanel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(858, 578);
            this.panel2.TabIndex = 2;
            // 
            // MBTreeView
            // 
            this.MBTreeView.AllowDrop = true;
            this.MBTreeView.ContextMenuStrip = this.MbNodeMenu;
            this.MBTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.MBTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.MBTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MBTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.MBTreeView.HideSelection = false;
            this.MBTreeView.ImageIndex = 0;
            this.MBTreeView.ImageList = this.MBTreeViewNodeImageList;
            this.MBTreeView.Location = new System.Drawing.Point(0, 0);
            this.MBTreeView.Name = "MBTreeView";
            this.MBTreeView.SelectedImageIndex = 0;
            this.MBTreeView.Size = new System.Drawing.Size(300, 579);
            this.MBTreeView.TabIndex = 5;
            this.MBTreeView.TreeNodeChanged += new SyroRex.WinForm.UserControls.MyTreeView.TreeNodeChangedHandle(this.MBTreeView_TreeNodeChanged);
            // 
            // MbNodeMenu
            // 
            this.MbNodeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddTableMenuItem,
            this.AddMutipleTableMenuItem,
            this.MBMenu_AddFolder,
            this.BatchImportMenuItem,
            this.ImportFromProjectMenuItem,
            this.toolStripSeparator2,
            this.MBMenu_ImportExcel,
            this.CopyMenuItem,
            this.PasteMenuItem,
            this.MBMenu_Delete,
            this.MBMenu_Rename});
            this.MbNodeMenu.Name = "ProjectContextMenuStrip";
            this.MbNodeMenu.Size = new System.Drawing.Size(161, 230);
            this.MbNodeMenu.Opening += new System.ComponentModel.CancelEventHandler(this.MBMenu_Opening);
            // 
            // AddTableMenuItem
            // 
            this.AddTableMenuItem.Name = "AddTableMenuItem";
            this.AddTableMenuItem.Size = new System.Drawing.Size(160, 22);
            this.AddTableMenuItem.Text = "新建表格";
            this.AddTableMenuItem.Click += new System.EventHandler(this.AddTableMenuItem_Click);
            // 
            // AddMutipleTableMenuItem
            // 
            this.AddMutipleTableMenuItem.Name = "AddMutipleTableMenuItem";
            this.AddMutipleTableMenuItem.Size = new System.Drawing.Size(160, 22);
            this.AddMutipleTableMenuItem.Text = "新建多张表格";
            this.AddMutipleTableMenuItem.Click += new System.EventHandler(this.AddMutipleTableMenuItem_Click);
            // 
            // MBMenu_AddFolder
            // 
            this.MBMenu_AddFolder.Name = "MBMenu_AddFolder";
            this.MBMenu_AddFolder.Size = new System.Drawing.Size(160, 22);
            this.MBMenu_AddFolder.Text = "新建目录";
            this.MBMenu_AddFolder.Click += new System.EventHandler(this.AddFolderMenuItem_Click);
            // 
            // BatchImportMenuItem
            // 
            this.BatchImportMenuItem.Name = "BatchImportMenuItem";
            this.BatchImportMenuItem.Size = new System.Drawing.Size(160, 22);
            this.BatchImportMenuItem.Text = "批量导入Excel";
            this.BatchImportMenuItem.Click += new System.EventHandler(this.BatchImportMenuItem_Click);
            // 
            // ImportFromProjectMenuItem
            // 
            this.ImportFromProjectMenuItem.Name = "ImportFromProjectMenuItem";
            this.ImportFromProjectMenuItem.Size = new System.Drawing.Size(160, 22);
            this.ImportFromProjectMenuItem.Text = "从其它项目导入";
            this.ImportFromProjectMenuItem.Visible = false;
            this.ImportFromProjectMenuItem.Click += new System.EventHandler(this.ImportFromProjectMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(157, 6);
            // 
            // MBMenu_ImportExcel
            // 
            this.MBMenu_ImportExcel.Name = "MBMenu_ImportExcel";
            this.MBMenu_ImportExcel.Size = new System.Drawing.Size(160, 22);
            this.MBMenu_ImportExcel.Text = "导入Excel";
            this.MBMenu_ImportExcel.Click += new System.EventHandler(this.ImportExcelMenuItem_Click);
            // 
            // CopyMenuItem
            // 
            this.CopyMenuItem.Name = "CopyMenuItem";
            this.CopyMenuItem.Size = new System.Drawing.Size(160, 22);
            this.CopyMenuItem.Text = "复制";
            this.CopyMenuItem.Click += new System.EventHandler(this.CopyMenuItem_Click);
            // 
            // PasteMenuItem
            // 
            this.PasteMenuItem.Name = "PasteMenuItem";
            this.PasteMenuItem.Size = new System.Drawing.Size(160, 22);
            this.PasteMenuItem.Text = "粘贴";
            this.PasteMenuItem.Click += new System.EventHandler(this.PasteMenuItem_Click);
            // 
            // MBMenu_Delete
            // 
            this.MBMenu_Delete.Name = "MBMenu_Delete";
            this.MBMenu_Delete.Size = new System.Drawing.Size(160, 22);
            this.MBMenu_Delete.Text = "删除";
            this.MBMenu_Delete.Click += new System.EventHandler(this.DeleteMenuItem_Click);
            // 
            // MBMenu_Rename
            // 
            this.MBMenu_Rename.Name = "MBMenu_Rename";
            this.MBMenu_Rename.Size = new System.Drawing.Size(160, 22);
            this.MBMenu_Rename.Text = "属性";
            this.MBMenu_Rename.Click += new System.EventHandler(this.RenameMenuItem_Click);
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
            this.MBTreeViewNodeImageList.Images.SetKeyName(6, "SelfBu");
            this.MBTreeViewNodeImageList.Images.SetKeyName(7, "SelfZhi");
            this.MBTreeViewNodeImageList.Images.SetKeyName(8, "SelfXiang");
            this.MBTreeViewNodeImageList.Images.SetKeyName(9, "SelfJian");
            this.MBTreeViewNodeImageList.Images.SetKeyName(10, "SelfShi");
            // 
            // MainSplitContainer1
            // 
            this.MainSplitContainer1.ButtonBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(168)))), ((int)(((byte)(236)))));
            this.MainSplitContainer1.ButtonHoverBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(189)))), ((int)(((byte)(251)))));
            this.MainSplitContainer1.ButtonHoverTextColor = System.Drawing.SystemColors.Desktop;
            this.MainSplitContainer1.ButtonSize = 100;
            this.MainSplitContainer1.ButtonTextColor = System.Drawing.SystemColors.Desktop;
            this.MainSplitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.MainSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.MainSplitContainer1.IsCollapse = false;
            this.MainSplitContainer1.Location = new System.Drawing.Point(26, 12);
            this.MainSplitContainer1.Name = "MainSplitContainer1";
            this.MainSplitContainer1.Panel1.Controls.Add(this.panel1);
            this.MainSplitContainer1.Panel1.Controls.Add(this.Tool);
            this.MainSplitContainer1.Panel1MinSize = 0;
            this.MainSplitContainer1.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.MainSplitContainer1.Panel2.Controls.Add(this.panel2);
            this.MainSplitContainer1.Panel2.Controls.Add(this.ButtonPanel);
            this.MainSplitContainer1.Size = new System.Drawing.Size(1168, 606);
            this.MainSplitContainer1.SplitterDistance = 300;
            this.MainSplitContainer1.SplitterType = SyroRex.WinForm.UserControls.SplitContainerType.Left;
            this.MainSplitContainer1.SplitterWidth = 10;
            this.MainSplitContainer1.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.MBTreeView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 27);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(300, 579);
            this.panel1.TabIndex = 7;
            // 
            // Tool
            // 
            this.Tool.BackColor = System.Drawing.Color.Transparent;
            this.Tool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.Tool.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolMoveLeft,
            this.ToolMoveUp,
            this.ToolMoveDown,
            this.ToolMoveRight,
            this.ToolImportFromProject,
            this.toolStripSeparator1,
            this.ToolPrintView});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.Tool.Size = new System.Drawing.Size(300, 27);
            this.Tool.TabIndex = 6;
            this.Tool.Text = "toolStrip1";
            // 
            // ToolMoveLeft
            // 
            this.ToolMoveLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolMoveLeft.Image = global::GarroRa.Properties.Resources.arrow_left_blue;
            this.ToolMoveLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolMoveLeft.Name = "ToolMoveLeft";
            this.ToolMoveLeft.Size = new System.Drawing.Size(24, 24);
            this.ToolMoveLeft.Text = "移左";
            this.ToolMoveLeft.ToolTipText = "选中节点移至上级";
            this.ToolMoveLeft.Click += new System.EventHandler(this.ToolMoveLeft_Click);
            // 
            // ToolMoveUp
            // 
            this.ToolMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolMoveUp.Image = global::GarroRa.Properties.Resources.arrow_up_blue;
            this.ToolMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolMoveUp.Name = "ToolMoveUp";
            this.ToolMoveUp.Size = new System.Drawing.Size(24, 24);
            this.ToolMoveUp.Text = "移上";
            this.ToolMoveUp.ToolTipText = "选中节点向上移动一个位置";
            this.ToolMoveUp.Click += new System.EventHandler(this.ToolMoveUp_Click);
            // 
            // ToolMoveDown
            // 
            this.ToolMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolMoveDown.Image = global::GarroRa.Properties.Resources.arrow_down_blue;
            this.ToolMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolMoveDown.Name = "ToolMoveDown";
            this.ToolMoveDown.Size = new System.Drawing.Size(24, 24);
            this.ToolMoveDown.Text = "移下";
            this.ToolMoveDown.ToolTipText = "选中节点向下移动一个位置";
            this.ToolMoveDown.Click += new System.EventHandler(this.ToolMoveDown_Click);
            // 
            // ToolMoveRight
            // 
            this.ToolMoveRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolMoveRight.Image = global::GarroRa.Properties.Resources.arrow_right_blue;
            this.ToolMoveRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolMoveRight.Name = "ToolMoveRight";
            this.ToolMoveRight.Size = new System.Drawing.Size(24, 24);
            this.ToolMoveRight.Text = "移右";
            this.ToolMoveRight.ToolTipText = "选中节点移至下级";
            this.ToolMoveRight.Click += new System.EventHandler(this.ToolMoveRight_Click);
            // 
            // ToolImportFromProject
            // 
            this.ToolImportFromProject.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ToolImportFromProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolImportFromProject.Image = ((System.Drawing.Image)(resources.GetObject("ToolImportFromProject.Image")));
            this.ToolImportFromProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolImportFromProject.Name = "ToolImportFromProject";
            this.ToolImportFromProject.Size = new System.Drawing.Size(96, 24);
            this.ToolImportFromProject.Text = "引用企业库表格";
            this.ToolImportFromProject.Click += new System.EventHandler(this.ImportFromProjectMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // ToolPrintView
            // 
            this.ToolPrintView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolPrintView.Image = ((System.Drawing.Image)(resources.GetObject("ToolPrintView.Image")));
            this.ToolPrintView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolPrintView.Name = "ToolPrintView";
            this.ToolPrintView.Size = new System.Drawing.Size(60, 24);
            this.ToolPrintView.Text = "打印预览";
            this.ToolPrintView.Click += new System.EventHandler(this.ToolPrintView_Click);
            // 
            // UserTableMbManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1284, 661);
            this.Controls.Add(this.MainSplitContainer1);
            this.MinimizeBox = false;
            this.Name = "UserTableMbManager";
            this.ShowIcon = false;
            this.Text = "模板管理:  个人表格";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelfMbManageForm_FormClosing);
            this.Shown += new System.EventHandler(this.SelfMbManageForm_Shown);
            this.CellFormLinkToolSplitContainer2.Panel1.ResumeLayout(false);
            this.CellFormLinkToolSplitContainer2.Panel1.PerformLayout();
            this.CellFormLinkToolSplitContainer2.Panel2.ResumeLayout(false);
            this.CellFormLinkToolSplitContainer2.Panel2.PerformLayout();
            this.CellFormLinkToolSplitContainer2.ResumeLayout(false);
            this.CellFormLinkToolSplitContainer.Panel1.ResumeLayout(false);
            this.CellFormLinkToolSplitContainer.Panel1.PerformLayout();
            this.CellFormLinkToolSplitContainer.Panel2.ResumeLayout(false);
            this.CellFormLinkToolSplitContainer.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.MbNodeMenu.ResumeLayout(false);
            this.MainSplitContainer1.Panel1.ResumeLayout(false);
            this.MainSplitContainer1.Panel1.PerformLayout();
            this.MainSplitContainer1.Panel2.ResumeLayout(false);
            this.MainSplitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button SetRandomButton;
        private System.Windows.Forms.Button CellLinkSetReLinkButton;
        private System.Windows.Forms.Button ClearAllCellLinkButton;
        private System.Windows.Forms.TextBox CurrentCellTagNameTextBox;
        private System.Windows.Forms.SplitContainer CellFormLinkToolSplitContainer2;
        private System.Windows.Forms.Button CellLinkSetClearButton;
        private System.Windows.Forms.Label CellLinkSetLabel;
        private System.Windows.Forms.SplitContainer CellFormLinkToolSplitContainer;
        private System.Windows.Forms.Panel ButtonPanel;
        private System.Windows.Forms.Panel CellPanel;
        private System.Windows.Forms.Panel panel2;
        private SyroRex.WinForm.UserControls.MyTreeView MBTreeView;
        private System.Windows.Forms.ContextMenuStrip MbNodeMenu;
        private System.Windows.Forms.ToolStripMenuItem AddTableMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MBMenu_AddFolder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem MBMenu_ImportExcel;
        private System.Windows.Forms.ToolStripMenuItem MBMenu_Delete;
        private System.Windows.Forms.ToolStripMenuItem MBMenu_Rename;
        private System.Windows.Forms.ImageList MBTreeViewNodeImageList;
        private SyroRex.WinForm.UserControls.SplitContainer MainSplitContainer1;
        private System.Windows.Forms.Button JianSetButton;
        private System.Windows.Forms.ToolStripMenuItem AddMutipleTableMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ImportFromProjectMenuItem;
        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton ToolMoveLeft;
        private System.Windows.Forms.ToolStripButton ToolMoveUp;
        private System.Windows.Forms.ToolStripButton ToolMoveDown;
        private System.Windows.Forms.ToolStripButton ToolMoveRight;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripMenuItem CopyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PasteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BatchImportMenuItem;
        private System.Windows.Forms.ToolStripButton ToolImportFromProject;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton ToolPrintView;
    }
}
