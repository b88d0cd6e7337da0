namespace GarroRa.Forms.Common
{
    partial class ProjectSettingDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectSettingDialog));
            this.CancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.Panel = new System.Windows.Forms.Panel();
            this.TitlePanel = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.ContentPanel = new System.Windows.Forms.Panel();
            this.Cell = new AxCELL50LibU.AxCell();
            this.ProjectInformationTypeTabControl = new System.Windows.Forms.TabControl();
            this.TongYongTabPage = new System.Windows.Forms.TabPage();
            this.ShiYouHuaGongTabPage = new System.Windows.Forms.TabPage();
            this.Panel.SuspendLayout();
            this.TitlePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Cell)).BeginInit();
            this.ProjectInformationTypeTabControl.SuspendLayout();
            this.TongYongTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CancelButton.Location = new System.Drawing.Point(498, 3);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 26);
            this.CancelButton.TabIndex = 11;
            this.CancelButton.Text = "取消";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.BackColor = System.Drawing.Color.FromArgb(37, 146, 224);
            this.OKButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.OKButton.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.OKButton.Location = new System.Drawing.Point(419, 3);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 26);
            this.OKButton.TabIndex = 10;
            this.OKButton.Text = "确定";
            this.OKButton.UseVisualStyleBackColor = false;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.CancelButton);
            this.Panel.Controls.Add(this.OKButton);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Panel.Location = new System.Drawing.Point(0, 626);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(597, 35);
            this.Panel.TabIndex = 21;
            // 
            // TitlePanel
            // 
            this.TitlePanel.Controls.Add(this.label3);
            this.TitlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TitlePanel.Location = new System.Drawing.Point(0, 0);
            this.TitlePanel.Name = "TitlePanel";
            this.TitlePanel.Size = new System.Drawing.Size(597, 30);
            this.TitlePanel.TabIndex = 22;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(597, 30);
            this.label3.TabIndex = 0;
            this.label3.Text = "切换工程概况";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.Cell);
            this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel.Location = new System.Drawing.Point(3, 3);
            this.ContentPanel.Name = "ContentPanel";
            this.ContentPanel.Size = new System.Drawing.Size(583, 554);
            this.ContentPanel.TabIndex = 26;
            // 
            // Cell
            // 
            this.Cell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Cell.Enabled = true;
            this.Cell.Location = new System.Drawing.Point(0, 0);
            this.Cell.Name = "Cell";
            this.Cell.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("Cell.OcxState")));
            this.Cell.Size = new System.Drawing.Size(583, 554);
            this.Cell.TabIndex = 23;
            // 
            // ProjectInformationTypeTabControl
            // 
            this.ProjectInformationTypeTabControl.Controls.Add(this.TongYongTabPage);
            this.ProjectInformationTypeTabControl.Controls.Add(this.ShiYouHuaGongTabPage);
            this.ProjectInformationTypeTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectInformationTypeTabControl.ItemSize = new System.Drawing.Size(72, 28);
            this.ProjectInformationTypeTabControl.Location = new System.Drawing.Point(0, 30);
            this.ProjectInformationTypeTabControl.Name = "ProjectInformationTypeTabControl";
            this.ProjectInformationTypeTabControl.SelectedIndex = 0;
            this.ProjectInformationTypeTabControl.Size = new System.Drawing.Size(597, 596);
            this.ProjectInformationTypeTabControl.TabIndex = 27;
            this.ProjectInformationTypeTabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl1_SelectedIndexChanged);
            // 
            // TongYongTabPage
            // 
            this.TongYongTabPage.Controls.Add(this.ContentPanel);
            this.TongYongTabPage.Location = new System.Drawing.Point(4, 32);
            this.TongYongTabPage.Name = "TongYongTabPage";
            this.TongYongTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.TongYongTabPage.Size = new System.Drawing.Size(589, 560);
            this.TongYongTabPage.TabIndex = 0;
            this.TongYongTabPage.Text = "   通用   ";
            this.TongYongTabPage.UseVisualStyleBackColor = true;
            // 
            // ShiYouHuaGongTabPage
            // 
            this.ShiYouHuaGongTabPage.Location = new System.Drawing.Point(4, 34);
            this.ShiYouHuaGongTabPage.Name = "ShiYouHuaGongTabPage";
            this.ShiYouHuaGongTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ShiYouHuaGongTabPage.Size = new System.Drawing.Size(589, 558);
            this.ShiYouHuaGongTabPage.TabIndex = 1;
            this.ShiYouHuaGongTabPage.Text = " 石油化工 ";
            this.ShiYouHuaGongTabPage.UseVisualStyleBackColor = true;
            // 
            // ProjectSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(597, 661);
            this.Controls.Add(this.ProjectInformationTypeTabControl);
            this.Controls.Add(this.Panel);
            this.Controls.Add(this.TitlePanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectSettingDialog";
            this.ShowIcon = false;
            this.Text = "修改工程概况";
            this.Shown += new System.EventHandler(this.EditProjectSettingDialog_Shown);
            this.Panel.ResumeLayout(false);
            this.TitlePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Cell)).EndInit();
            this.ProjectInformationTypeTabControl.ResumeLayout(false);
            this.TongYongTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Panel Panel;
        private System.Windows.Forms.Panel TitlePanel;
        public AxCELL50LibU.AxCell Cell;
        private System.Windows.Forms.Panel ContentPanel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabControl ProjectInformationTypeTabControl;
        private System.Windows.Forms.TabPage TongYongTabPage;
        private System.Windows.Forms.TabPage ShiYouHuaGongTabPage;
    }
}
