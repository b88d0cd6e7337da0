namespace GarroRa.Forms.Common
{
    partial class SelectSelfMbForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectSelfMbForm));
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
            this.MBTreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.MainSplitContainer1 = new SyroRex.WinForm.UserControls.SplitContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.SelectChildToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.UnSelectChildToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SelectAllToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.UnSelectAllToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.InputToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CellFormLinkToolSplitContainer2.Panel1.SuspendLayout();
            this.CellFormLinkToolSplitContainer2.Panel2.SuspendLayout();
            this.CellFormLinkToolSplitContainer2.SuspendLayout();
            this.CellFormLinkToolSplitContainer.Panel1.SuspendLayout();
            this.CellFormLinkToolSplitContainer.Panel2.SuspendLayout();
            this.CellFormLinkToolSplitContainer.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.MainSplitContainer1.Panel1.SuspendLayout();
            this.MainSplitContainer1.Panel2.SuspendLayout();
            this.MainSplitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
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
            this.CurrentCellTagNameTextBox.Size = new System.Drawing.Size(422, 21);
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
            this.CellFormLinkToolSplitContainer2.Size = new System.Drawing.Size(799, 24);
            this.CellFormLinkToolSplitContainer2.SplitterDistance = 422;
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
            this.CellFormLinkToolSplitContainer.Size = new System.Drawing.Size(838, 24);
            this.CellFormLinkToolSplitContainer.SplitterDistance = 35;
            this.CellFormLinkToolSplitContainer.TabIndex = 16;
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.CellFormLinkToolSplitContainer);
            this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonPanel.Location = new System.Drawing.Point(0, 578);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(838, 28);
            this.ButtonPanel.TabIndex = 1;
            this.ButtonPanel.Visible = false;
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
            this.panel2.Size = new System.Drawing.Size(838, 578);
            this.panel2.TabIndex = 2;
            // 
            // MBTreeView
            // 
            this.MBTreeView.AllowDrop = true;
            this.MBTreeView.CheckBoxes = true;
            this.MBTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.MBTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.MBTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MBTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.MBTreeView.HideSelection = false;
            this.MBTreeView.ImageIndex = 0;
            this.MBTreeView.ImageList = this.MBTreeViewNodeImageList;
            this.MBTreeView.Location = new System.Drawing.Point(0, 25);
            this.MBTreeView.Name = "MBTreeView";
            this.MBTreeView.SelectedImageIndex = 0;
            this.MBTreeView.Size = new System.Drawing.Size(320, 581);
            this.MBTreeView.TabIndex = 5;
            this.MBTreeView.TreeNodeChanged += new SyroRex.WinForm.UserControls.MyTreeView.TreeNodeChangedHandle(this.MBTreeView_TreeNodeChanged);
            this.MBTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.MBTreeView_AfterCheck);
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
            // 
            // MainSplitContainer1
            // 
            this.MainSplitContainer1.ButtonBackgroundColor = System.Drawing.Color.FromArgb(0, 168, 236);
            this.MainSplitContainer1.ButtonHoverBackgroundColor = System.Drawing.Color.FromArgb(37, 189, 251);
            this.MainSplitContainer1.ButtonHoverTextColor = System.Drawing.SystemColors.Desktop;
            this.MainSplitContainer1.ButtonSize = 100;
            this.MainSplitContainer1.ButtonTextColor = System.Drawing.SystemColors.Desktop;
            this.MainSplitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.MainSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.MainSplitContainer1.IsCollapse = false;
            this.MainSplitContainer1.Location = new System.Drawing.Point(26, 12);
            this.MainSplitContainer1.Name = "MainSplitContainer1";
            this.MainSplitContainer1.Panel1.Controls.Add(this.MBTreeView);
            this.MainSplitContainer1.Panel1.Controls.Add(this.toolStrip1);
            this.MainSplitContainer1.Panel1MinSize = 0;
            this.MainSplitContainer1.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.MainSplitContainer1.Panel2.Controls.Add(this.panel2);
            this.MainSplitContainer1.Panel2.Controls.Add(this.ButtonPanel);
            this.MainSplitContainer1.Size = new System.Drawing.Size(1168, 606);
            this.MainSplitContainer1.SplitterDistance = 320;
            this.MainSplitContainer1.SplitterType = SyroRex.WinForm.UserControls.SplitContainerType.Left;
            this.MainSplitContainer1.SplitterWidth = 10;
            this.MainSplitContainer1.TabIndex = 3;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SelectChildToolStripButton,
            this.UnSelectChildToolStripButton,
            this.SelectAllToolStripButton,
            this.UnSelectAllToolStripButton,
            this.toolStripSeparator1,
            this.InputToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(320, 25);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // SelectChildToolStripButton
            // 
            this.SelectChildToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.SelectChildToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("SelectChildToolStripButton.Image")));
            this.SelectChildToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SelectChildToolStripButton.Name = "SelectChildToolStripButton";
            this.SelectChildToolStripButton.Size = new System.Drawing.Size(60, 22);
            this.SelectChildToolStripButton.Text = "下级全选";
            this.SelectChildToolStripButton.Click += new System.EventHandler(this.SelectChildToolStripButton_Click);
            // 
            // UnSelectChildToolStripButton
            // 
            this.UnSelectChildToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.UnSelectChildToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("UnSelectChildToolStripButton.Image")));
            this.UnSelectChildToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.UnSelectChildToolStripButton.Name = "UnSelectChildToolStripButton";
            this.UnSelectChildToolStripButton.Size = new System.Drawing.Size(84, 22);
            this.UnSelectChildToolStripButton.Text = "取消下级选择";
            this.UnSelectChildToolStripButton.Click += new System.EventHandler(this.UnSelectChildToolStripButton_Click);
            // 
            // SelectAllToolStripButton
            // 
            this.SelectAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.SelectAllToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("SelectAllToolStripButton.Image")));
            this.SelectAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SelectAllToolStripButton.Name = "SelectAllToolStripButton";
            this.SelectAllToolStripButton.Size = new System.Drawing.Size(36, 22);
            this.SelectAllToolStripButton.Text = "全选";
            this.SelectAllToolStripButton.Click += new System.EventHandler(this.SelectAllToolStripButton_Click);
            // 
            // UnSelectAllToolStripButton
            // 
            this.UnSelectAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.UnSelectAllToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("UnSelectAllToolStripButton.Image")));
            this.UnSelectAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.UnSelectAllToolStripButton.Name = "UnSelectAllToolStripButton";
            this.UnSelectAllToolStripButton.Size = new System.Drawing.Size(60, 22);
            this.UnSelectAllToolStripButton.Text = "取消全选";
            this.UnSelectAllToolStripButton.Click += new System.EventHandler(this.UnSelectAllToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // InputToolStripButton
            // 
            this.InputToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.InputToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("InputToolStripButton.Image")));
            this.InputToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.InputToolStripButton.Name = "InputToolStripButton";
            this.InputToolStripButton.Size = new System.Drawing.Size(36, 22);
            this.InputToolStripButton.Text = "导入";
            this.InputToolStripButton.Click += new System.EventHandler(this.InputToolStripButton_Click);
            // 
            // SelectSelfMbForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1284, 661);
            this.Controls.Add(this.MainSplitContainer1);
            this.MinimizeBox = false;
            this.Name = "SelectSelfMbForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自建模板";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelfMbManageForm_FormClosing);
            this.Shown += new System.EventHandler(this.SelectSelfMbForm_Shown);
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
            this.MainSplitContainer1.Panel1.ResumeLayout(false);
            this.MainSplitContainer1.Panel1.PerformLayout();
            this.MainSplitContainer1.Panel2.ResumeLayout(false);
            this.MainSplitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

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
        private System.Windows.Forms.ImageList MBTreeViewNodeImageList;
        private SyroRex.WinForm.UserControls.SplitContainer MainSplitContainer1;
        private System.Windows.Forms.Button JianSetButton;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton SelectChildToolStripButton;
        private System.Windows.Forms.ToolStripButton UnSelectChildToolStripButton;
        private System.Windows.Forms.ToolStripButton SelectAllToolStripButton;
        private System.Windows.Forms.ToolStripButton UnSelectAllToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton InputToolStripButton;
    }
}
