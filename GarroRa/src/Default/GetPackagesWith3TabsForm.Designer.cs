namespace GarroRa.Forms.Default
{
    partial class GetPackagesWith3TabsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetPackagesWith3TabsForm));
            this.GetPackageTabControl = new System.Windows.Forms.TabControl();
            this.GetPackageViaOfficialWebsiteTabPage = new System.Windows.Forms.TabPage();
            this.GetPackageViaSpaceTabPage = new System.Windows.Forms.TabPage();
            this.GetPackageViaProjectTabPage = new System.Windows.Forms.TabPage();
            this.NavigateProgressBarPictureBox = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.GetPackageTabControl.SuspendLayout();
            this.GetPackageViaOfficialWebsiteTabPage.SuspendLayout();
            this.GetPackageViaSpaceTabPage.SuspendLayout();
            this.GetPackageViaProjectTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NavigateProgressBarPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // GetPackageTabControl
            // 
            this.GetPackageTabControl.Controls.Add(this.GetPackageViaOfficialWebsiteTabPage);
            this.GetPackageTabControl.Controls.Add(this.GetPackageViaSpaceTabPage);
            this.GetPackageTabControl.Controls.Add(this.GetPackageViaProjectTabPage);
            this.GetPackageTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GetPackageTabControl.ItemSize = new System.Drawing.Size(260, 32);
            this.GetPackageTabControl.Location = new System.Drawing.Point(0, 0);
            this.GetPackageTabControl.Name = "GetPackageTabControl";
            this.GetPackageTabControl.SelectedIndex = 0;
            this.GetPackageTabControl.ShowToolTips = true;
            this.GetPackageTabControl.Size = new System.Drawing.Size(834, 561);
            this.GetPackageTabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.GetPackageTabControl.TabIndex = 0;
            // 
            // GetPackageViaOfficialWebsiteTabPage
            // 
            this.GetPackageViaOfficialWebsiteTabPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(168)))), ((int)(((byte)(236)))));
            this.GetPackageViaOfficialWebsiteTabPage.Controls.Add(this.NavigateProgressBarPictureBox);
            this.GetPackageViaOfficialWebsiteTabPage.Location = new System.Drawing.Point(4, 36);
            this.GetPackageViaOfficialWebsiteTabPage.Name = "GetPackageViaOfficialWebsiteTabPage";
            this.GetPackageViaOfficialWebsiteTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.GetPackageViaOfficialWebsiteTabPage.Size = new System.Drawing.Size(826, 521);
            this.GetPackageViaOfficialWebsiteTabPage.TabIndex = 0;
            this.GetPackageViaOfficialWebsiteTabPage.Text = "官网工序";
            this.GetPackageViaOfficialWebsiteTabPage.ToolTipText = "获取官网工序";
            this.GetPackageViaOfficialWebsiteTabPage.UseVisualStyleBackColor = true;
            // 
            // GetPackageViaSpaceTabPage
            // 
            this.GetPackageViaSpaceTabPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(168)))), ((int)(((byte)(236)))));
            this.GetPackageViaSpaceTabPage.Controls.Add(this.pictureBox1);
            this.GetPackageViaSpaceTabPage.Location = new System.Drawing.Point(4, 36);
            this.GetPackageViaSpaceTabPage.Name = "GetPackageViaSpaceTabPage";
            this.GetPackageViaSpaceTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.GetPackageViaSpaceTabPage.Size = new System.Drawing.Size(826, 521);
            this.GetPackageViaSpaceTabPage.TabIndex = 1;
            this.GetPackageViaSpaceTabPage.Text = "企业工序";
            this.GetPackageViaSpaceTabPage.ToolTipText = "获取企业工序";
            this.GetPackageViaSpaceTabPage.UseVisualStyleBackColor = true;
            // 
            // GetPackageViaProjectTabPage
            // 
            this.GetPackageViaProjectTabPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(168)))), ((int)(((byte)(236)))));
            this.GetPackageViaProjectTabPage.Controls.Add(this.pictureBox2);
            this.GetPackageViaProjectTabPage.Location = new System.Drawing.Point(4, 36);
            this.GetPackageViaProjectTabPage.Name = "GetPackageViaProjectTabPage";
            this.GetPackageViaProjectTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.GetPackageViaProjectTabPage.Size = new System.Drawing.Size(826, 521);
            this.GetPackageViaProjectTabPage.TabIndex = 2;
            this.GetPackageViaProjectTabPage.Text = "项目工序";
            this.GetPackageViaProjectTabPage.ToolTipText = "获取项目工序";
            this.GetPackageViaProjectTabPage.UseVisualStyleBackColor = true;
            // 
            // NavigateProgressBarPictureBox
            // 
            this.NavigateProgressBarPictureBox.BackColor = System.Drawing.SystemColors.Window;
            this.NavigateProgressBarPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("NavigateProgressBarPictureBox.Image")));
            this.NavigateProgressBarPictureBox.Location = new System.Drawing.Point(300, 146);
            this.NavigateProgressBarPictureBox.Name = "NavigateProgressBarPictureBox";
            this.NavigateProgressBarPictureBox.Size = new System.Drawing.Size(190, 179);
            this.NavigateProgressBarPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.NavigateProgressBarPictureBox.TabIndex = 2;
            this.NavigateProgressBarPictureBox.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(300, 146);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(190, 179);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(300, 146);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(190, 179);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // GetPackagesWith3TabsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 561);
            this.Controls.Add(this.GetPackageTabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "GetPackagesWith3TabsForm";
            this.ShowIcon = false;
            this.Text = "获取工序";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GetPackagesWith3TabsForm_FormClosing);
            this.GetPackageTabControl.ResumeLayout(false);
            this.GetPackageViaOfficialWebsiteTabPage.ResumeLayout(false);
            this.GetPackageViaSpaceTabPage.ResumeLayout(false);
            this.GetPackageViaProjectTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NavigateProgressBarPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl GetPackageTabControl;
        private System.Windows.Forms.TabPage GetPackageViaOfficialWebsiteTabPage;
        private System.Windows.Forms.TabPage GetPackageViaSpaceTabPage;
        private System.Windows.Forms.TabPage GetPackageViaProjectTabPage;
        private System.Windows.Forms.PictureBox NavigateProgressBarPictureBox;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
    }
}
