namespace GarroRa.Forms.Common
{
    partial class ExportXmlDialog
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button ExportPdfsButton;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private SyroRex.WinForm.UserControls.MyTreeView ProjectTreeListView;
        private System.Windows.Forms.Button UnSelectAllButton;
        private System.Windows.Forms.Button SelectAllButton;
        private System.Windows.Forms.Button UnSelectLevelButton;
        private System.Windows.Forms.Button SelectLevelButton;
        private System.Windows.Forms.Button UnSelectChildButton;
        private System.Windows.Forms.Button SelectChildButton;
        private System.Windows.Forms.ContextMenuStrip Menu;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSelectChild;
        private System.Windows.Forms.ToolStripMenuItem MenuItemUnSelectChild;
        private System.Windows.Forms.ToolStripSeparator MenuItemSeparator;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSelectLevel;
        private System.Windows.Forms.ToolStripMenuItem MenuItemUnSelectLevel;
        private System.Windows.Forms.ToolStripSeparator MenuItemSeparator2;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSelectAll;
        private System.Windows.Forms.ToolStripMenuItem MenuItemUnSelectAll;
        private System.Windows.Forms.ImageList TreeViewNodeImageList;
        private System.Windows.Forms.HelpProvider helpProvider1;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportXmlDialog));
            this.panel1 = new System.Windows.Forms.Panel();
            this.ExportPdfsButton = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.UnSelectAllButton = new System.Windows.Forms.Button();
            this.SelectAllButton = new System.Windows.Forms.Button();
            this.UnSelectLevelButton = new System.Windows.Forms.Button();
            this.SelectLevelButton = new System.Windows.Forms.Button();
            this.UnSelectChildButton = new System.Windows.Forms.Button();
            this.SelectChildButton = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ProjectTreeListView = new SyroRex.WinForm.UserControls.MyTreeView();
            this.Menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemSelectChild = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemUnSelectChild = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemSelectLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemUnSelectLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemUnSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.TreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.Menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ExportPdfsButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(784, 35);
            this.panel1.TabIndex = 52;
            // 
            // ExportPdfsButton
            // 
            this.ExportPdfsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExportPdfsButton.BackColor = System.Drawing.Color.FromArgb(37, 146, 224);
            this.ExportPdfsButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ExportPdfsButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ExportPdfsButton.ForeColor = System.Drawing.Color.White;
            this.ExportPdfsButton.Location = new System.Drawing.Point(693, 3);
            this.ExportPdfsButton.Name = "ExportPdfsButton";
            this.ExportPdfsButton.Size = new System.Drawing.Size(80, 28);
            this.ExportPdfsButton.TabIndex = 21;
            this.ExportPdfsButton.Text = "导出XML";
            this.ExportPdfsButton.UseVisualStyleBackColor = false;
            this.ExportPdfsButton.Click += new System.EventHandler(this.ExportXmlsButton_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.UnSelectAllButton);
            this.panel3.Controls.Add(this.SelectAllButton);
            this.panel3.Controls.Add(this.UnSelectLevelButton);
            this.panel3.Controls.Add(this.SelectLevelButton);
            this.panel3.Controls.Add(this.UnSelectChildButton);
            this.panel3.Controls.Add(this.SelectChildButton);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 431);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(784, 30);
            this.panel3.TabIndex = 54;
            // 
            // UnSelectAllButton
            // 
            this.UnSelectAllButton.AutoSize = true;
            this.UnSelectAllButton.Location = new System.Drawing.Point(428, 3);
            this.UnSelectAllButton.Name = "UnSelectAllButton";
            this.UnSelectAllButton.Size = new System.Drawing.Size(75, 23);
            this.UnSelectAllButton.TabIndex = 62;
            this.UnSelectAllButton.Text = "取消选择";
            this.UnSelectAllButton.UseVisualStyleBackColor = true;
            this.UnSelectAllButton.Click += new System.EventHandler(this.UnSelectAllButton_Click);
            // 
            // SelectAllButton
            // 
            this.SelectAllButton.Location = new System.Drawing.Point(350, 3);
            this.SelectAllButton.Name = "SelectAllButton";
            this.SelectAllButton.Size = new System.Drawing.Size(75, 23);
            this.SelectAllButton.TabIndex = 61;
            this.SelectAllButton.Text = "全选";
            this.SelectAllButton.UseVisualStyleBackColor = true;
            this.SelectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
            // 
            // UnSelectLevelButton
            // 
            this.UnSelectLevelButton.AutoSize = true;
            this.UnSelectLevelButton.Location = new System.Drawing.Point(255, 3);
            this.UnSelectLevelButton.Name = "UnSelectLevelButton";
            this.UnSelectLevelButton.Size = new System.Drawing.Size(87, 23);
            this.UnSelectLevelButton.TabIndex = 60;
            this.UnSelectLevelButton.Text = "取消同级选择";
            this.UnSelectLevelButton.UseVisualStyleBackColor = true;
            this.UnSelectLevelButton.Click += new System.EventHandler(this.UnSelectLevelButton_Click);
            // 
            // SelectLevelButton
            // 
            this.SelectLevelButton.Location = new System.Drawing.Point(177, 3);
            this.SelectLevelButton.Name = "SelectLevelButton";
            this.SelectLevelButton.Size = new System.Drawing.Size(75, 23);
            this.SelectLevelButton.TabIndex = 59;
            this.SelectLevelButton.Text = "同级全选";
            this.SelectLevelButton.UseVisualStyleBackColor = true;
            this.SelectLevelButton.Click += new System.EventHandler(this.SelectLevelButton_Click);
            // 
            // UnSelectChildButton
            // 
            this.UnSelectChildButton.AutoSize = true;
            this.UnSelectChildButton.Location = new System.Drawing.Point(83, 3);
            this.UnSelectChildButton.Name = "UnSelectChildButton";
            this.UnSelectChildButton.Size = new System.Drawing.Size(87, 23);
            this.UnSelectChildButton.TabIndex = 58;
            this.UnSelectChildButton.Text = "取消下级选择";
            this.UnSelectChildButton.UseVisualStyleBackColor = true;
            this.UnSelectChildButton.Click += new System.EventHandler(this.UnSelectChildButton_Click);
            // 
            // SelectChildButton
            // 
            this.SelectChildButton.Location = new System.Drawing.Point(5, 3);
            this.SelectChildButton.Name = "SelectChildButton";
            this.SelectChildButton.Size = new System.Drawing.Size(75, 23);
            this.SelectChildButton.TabIndex = 57;
            this.SelectChildButton.Text = "下级全选";
            this.SelectChildButton.UseVisualStyleBackColor = true;
            this.SelectChildButton.Click += new System.EventHandler(this.SelectAllChildButton_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ProjectTreeListView);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 35);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.panel2.Size = new System.Drawing.Size(784, 396);
            this.panel2.TabIndex = 55;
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
            this.ProjectTreeListView.ImageList = this.TreeViewNodeImageList;
            this.ProjectTreeListView.Location = new System.Drawing.Point(5, 0);
            this.ProjectTreeListView.Name = "ProjectTreeListView";
            this.ProjectTreeListView.SelectedImageIndex = 0;
            this.ProjectTreeListView.Size = new System.Drawing.Size(774, 396);
            this.ProjectTreeListView.TabIndex = 51;
            this.ProjectTreeListView.TreeNodeChanged += new SyroRex.WinForm.UserControls.MyTreeView.TreeNodeChangedHandle(this.ProjectTreeListView_TreeNodeChanged);
            this.ProjectTreeListView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.ProjectTreeListView_AfterCheck);
            // 
            // Menu
            // 
            this.Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemSelectChild,
            this.MenuItemUnSelectChild,
            this.MenuItemSeparator,
            this.MenuItemSelectLevel,
            this.MenuItemUnSelectLevel,
            this.MenuItemSeparator2,
            this.MenuItemSelectAll,
            this.MenuItemUnSelectAll});
            this.Menu.Name = "Menu";
            this.Menu.Size = new System.Drawing.Size(149, 148);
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
            // MenuItemSelectLevel
            // 
            this.MenuItemSelectLevel.Name = "MenuItemSelectLevel";
            this.MenuItemSelectLevel.Size = new System.Drawing.Size(148, 22);
            this.MenuItemSelectLevel.Text = "同级全选";
            this.MenuItemSelectLevel.Click += new System.EventHandler(this.MenuItemSelectLevel_Click);
            // 
            // MenuItemUnSelectLevel
            // 
            this.MenuItemUnSelectLevel.Name = "MenuItemUnSelectLevel";
            this.MenuItemUnSelectLevel.Size = new System.Drawing.Size(148, 22);
            this.MenuItemUnSelectLevel.Text = "取消同级选择";
            this.MenuItemUnSelectLevel.Click += new System.EventHandler(this.MenuItemUnSelectLevel_Click);
            // 
            // MenuItemSeparator2
            // 
            this.MenuItemSeparator2.Name = "MenuItemSeparator2";
            this.MenuItemSeparator2.Size = new System.Drawing.Size(145, 6);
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
            // TreeViewNodeImageList
            // 
            this.TreeViewNodeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TreeViewNodeImageList.ImageStream")));
            this.TreeViewNodeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.TreeViewNodeImageList.Images.SetKeyName(0, "other1");
            this.TreeViewNodeImageList.Images.SetKeyName(1, "bu");
            this.TreeViewNodeImageList.Images.SetKeyName(2, "zhi");
            this.TreeViewNodeImageList.Images.SetKeyName(3, "xiang");
            this.TreeViewNodeImageList.Images.SetKeyName(4, "jian");
            this.TreeViewNodeImageList.Images.SetKeyName(5, "li");
            this.TreeViewNodeImageList.Images.SetKeyName(6, "aqgn");
            this.TreeViewNodeImageList.Images.SetKeyName(7, "shi");
            this.TreeViewNodeImageList.Images.SetKeyName(8, "ggys");
            this.TreeViewNodeImageList.Images.SetKeyName(9, "other");
            this.TreeViewNodeImageList.Images.SetKeyName(10, "zlkz");
            this.TreeViewNodeImageList.Images.SetKeyName(11, "yuan");
            this.TreeViewNodeImageList.Images.SetKeyName(12, "otherFile_pdf");
            this.TreeViewNodeImageList.Images.SetKeyName(13, "otherFile_bmp");
            this.TreeViewNodeImageList.Images.SetKeyName(14, "otherFile_gif");
            this.TreeViewNodeImageList.Images.SetKeyName(15, "otherFile_xls");
            this.TreeViewNodeImageList.Images.SetKeyName(16, "otherFile_txt");
            this.TreeViewNodeImageList.Images.SetKeyName(17, "otherFile_doc");
            this.TreeViewNodeImageList.Images.SetKeyName(18, "otherFile_jpg");
            this.TreeViewNodeImageList.Images.SetKeyName(19, "otherFile_png");
            this.TreeViewNodeImageList.Images.SetKeyName(20, "otherFile_xlsx");
            this.TreeViewNodeImageList.Images.SetKeyName(21, "otherFile_docx");
            this.TreeViewNodeImageList.Images.SetKeyName(22, "otherFile_wps");
            this.TreeViewNodeImageList.Images.SetKeyName(23, "otherFile_et");
            this.TreeViewNodeImageList.Images.SetKeyName(24, "otherFile_rar");
            this.TreeViewNodeImageList.Images.SetKeyName(25, "otherFile_zip");
            this.TreeViewNodeImageList.Images.SetKeyName(26, "otherFile_dwg");
            this.TreeViewNodeImageList.Images.SetKeyName(27, "home");
            this.TreeViewNodeImageList.Images.SetKeyName(28, "folder");
            this.TreeViewNodeImageList.Images.SetKeyName(29, "szpd");
            this.TreeViewNodeImageList.Images.SetKeyName(30, "wu");
            this.TreeViewNodeImageList.Images.SetKeyName(31, "shi1");
            // 
            // ExportXmlDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportXmlDialog";
            this.ShowIcon = false;
            this.Text = "导出XML";
            this.Shown += new System.EventHandler(this.ExportXmlDialog_Shown);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.Menu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
