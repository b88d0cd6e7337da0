namespace GarroRa.Forms.Default
{
    partial class PackageSetting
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackageSetting));
            this.PackageImageList = new System.Windows.Forms.ImageList(this.components);
            this.SameLevelAddPackageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddPackageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.CopyPackageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PastePackageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.DeletePackageMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditPackageNameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NodeJoinPackageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RemoveMbMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PackageTab = new System.Windows.Forms.TabControl();
            this.PackageTabPage = new System.Windows.Forms.TabPage();
            this.PackageTopPanel = new System.Windows.Forms.Panel();
            this.PackageTool = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.SaveToolButton = new System.Windows.Forms.ToolStripButton();
            this.PackageTreeView = new SyroRex.WinForm.UserControls.MyTreeView();
            this.PackageTab.SuspendLayout();
            this.PackageTabPage.SuspendLayout();
            this.PackageTopPanel.SuspendLayout();
            this.PackageTool.SuspendLayout();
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
            // 
            // SameLevelAddPackageMenuItem
            // 
            this.SameLevelAddPackageMenuItem.Name = "SameLevelAddPackageMenuItem";
            this.SameLevelAddPackageMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // AddPackageMenuItem
            // 
            this.AddPackageMenuItem.Name = "AddPackageMenuItem";
            this.AddPackageMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 6);
            // 
            // CopyPackageMenuItem
            // 
            this.CopyPackageMenuItem.Name = "CopyPackageMenuItem";
            this.CopyPackageMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // PastePackageMenuItem
            // 
            this.PastePackageMenuItem.Name = "PastePackageMenuItem";
            this.PastePackageMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(145, 6);
            // 
            // DeletePackageMenu
            // 
            this.DeletePackageMenu.Name = "DeletePackageMenu";
            this.DeletePackageMenu.Size = new System.Drawing.Size(32, 19);
            // 
            // EditPackageNameMenuItem
            // 
            this.EditPackageNameMenuItem.Name = "EditPackageNameMenuItem";
            this.EditPackageNameMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // NodeJoinPackageMenuItem
            // 
            this.NodeJoinPackageMenuItem.Name = "NodeJoinPackageMenuItem";
            this.NodeJoinPackageMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // RemoveMbMenuItem
            // 
            this.RemoveMbMenuItem.Name = "RemoveMbMenuItem";
            this.RemoveMbMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // PackageTab
            // 
            this.PackageTab.Controls.Add(this.PackageTabPage);
            this.PackageTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PackageTab.Location = new System.Drawing.Point(3, 3);
            this.PackageTab.Name = "PackageTab";
            this.PackageTab.SelectedIndex = 0;
            this.PackageTab.Size = new System.Drawing.Size(790, 659);
            this.PackageTab.TabIndex = 7;
            // 
            // PackageTabPage
            // 
            this.PackageTabPage.Controls.Add(this.PackageTreeView);
            this.PackageTabPage.Controls.Add(this.PackageTopPanel);
            this.PackageTabPage.Location = new System.Drawing.Point(4, 22);
            this.PackageTabPage.Name = "PackageTabPage";
            this.PackageTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.PackageTabPage.Size = new System.Drawing.Size(782, 633);
            this.PackageTabPage.TabIndex = 0;
            this.PackageTabPage.UseVisualStyleBackColor = true;
            // 
            // PackageTopPanel
            // 
            this.PackageTopPanel.Controls.Add(this.PackageTool);
            this.PackageTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.PackageTopPanel.Location = new System.Drawing.Point(3, 3);
            this.PackageTopPanel.Name = "PackageTopPanel";
            this.PackageTopPanel.Size = new System.Drawing.Size(776, 30);
            this.PackageTopPanel.TabIndex = 10;
            // 
            // PackageTool
            // 
            this.PackageTool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PackageTool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.PackageTool.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.PackageTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.SaveToolButton});
            this.PackageTool.Location = new System.Drawing.Point(0, 0);
            this.PackageTool.Name = "PackageTool";
            this.PackageTool.Size = new System.Drawing.Size(776, 30);
            this.PackageTool.TabIndex = 0;
            this.PackageTool.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 30);
            // 
            // SaveToolButton
            // 
            this.SaveToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveToolButton.Name = "SaveToolButton";
            this.SaveToolButton.Size = new System.Drawing.Size(60, 27);
            this.SaveToolButton.Text = "保存设置";
            this.SaveToolButton.Click += new System.EventHandler(this.SaveToolButton_Click);
            // 
            // PackageTreeView
            // 
            this.PackageTreeView.AllowDrop = true;
            this.PackageTreeView.CheckBoxes = true;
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
            this.PackageTreeView.Size = new System.Drawing.Size(776, 597);
            this.PackageTreeView.TabIndex = 5;
            this.PackageTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.PackageTreeView_AfterCheck);
            // 
            // PackageSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(796, 665);
            this.Controls.Add(this.PackageTab);
            this.MinimizeBox = false;
            this.Name = "PackageSetting";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.Text = "过滤工序";
            this.Shown += new System.EventHandler(this.PackageManageForm_Shown);
            this.PackageTab.ResumeLayout(false);
            this.PackageTabPage.ResumeLayout(false);
            this.PackageTopPanel.ResumeLayout(false);
            this.PackageTopPanel.PerformLayout();
            this.PackageTool.ResumeLayout(false);
            this.PackageTool.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ImageList PackageImageList;
        private System.Windows.Forms.ToolStripMenuItem AddPackageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SameLevelAddPackageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeletePackageMenu;
        private System.Windows.Forms.ToolStripMenuItem EditPackageNameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NodeJoinPackageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RemoveMbMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem CopyPackageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PastePackageMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.TabControl PackageTab;
        private System.Windows.Forms.TabPage PackageTabPage;
        private System.Windows.Forms.Panel PackageTopPanel;
        private System.Windows.Forms.ToolStrip PackageTool;
        private System.Windows.Forms.ToolStripButton SaveToolButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private SyroRex.WinForm.UserControls.MyTreeView PackageTreeView;
    }
}
