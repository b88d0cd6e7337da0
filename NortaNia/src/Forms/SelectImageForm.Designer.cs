namespace NortaNia.Forms
{
    partial class SelectImageForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
            this.HidenFormCheckBox = new System.Windows.Forms.CheckBox();
            this.CaptureButton = new System.Windows.Forms.Button();
            this.InsertImageButton = new System.Windows.Forms.Button();
            this.FloatCheckbox = new System.Windows.Forms.CheckBox();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.SelectFileButton = new System.Windows.Forms.Button();
            this.ReturnPictureGroupBox = new System.Windows.Forms.GroupBox();
            this.VAlignComboBox = new System.Windows.Forms.ComboBox();
            this.HAlignComboBox = new System.Windows.Forms.ComboBox();
            this.AutoZoomCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
            this.Panel2.SuspendLayout();
            this.ReturnPictureGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-30, -16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "截屏图像:";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.PictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(634, 301);
            this.panel1.TabIndex = 8;
            // 
            // PictureBox1
            // 
            this.PictureBox1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.PictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.PictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PictureBox1.Location = new System.Drawing.Point(0, 0);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new System.Drawing.Size(632, 299);
            this.PictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBox1.TabIndex = 3;
            this.PictureBox1.TabStop = false;
            // 
            // HidenFormCheckBox
            // 
            this.HidenFormCheckBox.AutoSize = true;
            this.HidenFormCheckBox.Location = new System.Drawing.Point(75, 21);
            this.HidenFormCheckBox.Name = "HidenFormCheckBox";
            this.HidenFormCheckBox.Size = new System.Drawing.Size(72, 16);
            this.HidenFormCheckBox.TabIndex = 7;
            this.HidenFormCheckBox.Text = "隐藏窗口";
            this.HidenFormCheckBox.UseVisualStyleBackColor = true;
            // 
            // CaptureButton
            // 
            this.CaptureButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CaptureButton.Location = new System.Drawing.Point(6, 17);
            this.CaptureButton.Name = "CaptureButton";
            this.CaptureButton.Size = new System.Drawing.Size(65, 23);
            this.CaptureButton.TabIndex = 6;
            this.CaptureButton.Text = "截屏";
            this.CaptureButton.UseVisualStyleBackColor = false;
            this.CaptureButton.Click += new System.EventHandler(this.button2_Click);
            // 
            // InsertImageButton
            // 
            this.InsertImageButton.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.InsertImageButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.InsertImageButton.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.InsertImageButton.Location = new System.Drawing.Point(293, 16);
            this.InsertImageButton.Name = "InsertImageButton";
            this.InsertImageButton.Size = new System.Drawing.Size(65, 25);
            this.InsertImageButton.TabIndex = 1;
            this.InsertImageButton.Text = "插入图片";
            this.InsertImageButton.UseVisualStyleBackColor = false;
            this.InsertImageButton.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FloatCheckbox
            // 
            this.FloatCheckbox.AutoSize = true;
            this.FloatCheckbox.Location = new System.Drawing.Point(243, 21);
            this.FloatCheckbox.Name = "FloatCheckbox";
            this.FloatCheckbox.Size = new System.Drawing.Size(48, 16);
            this.FloatCheckbox.TabIndex = 2;
            this.FloatCheckbox.Text = "浮动";
            this.FloatCheckbox.UseVisualStyleBackColor = true;
            this.FloatCheckbox.CheckedChanged += new System.EventHandler(this.FloatCheckbox_CheckedChanged);
            // 
            // Panel2
            // 
            this.Panel2.Controls.Add(this.groupBox1);
            this.Panel2.Controls.Add(this.ReturnPictureGroupBox);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Panel2.Location = new System.Drawing.Point(0, 301);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(634, 60);
            this.Panel2.TabIndex = 101;
            // 
            // SelectFileButton
            // 
            this.SelectFileButton.AutoSize = true;
            this.SelectFileButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.SelectFileButton.Location = new System.Drawing.Point(164, 17);
            this.SelectFileButton.Name = "SelectFileButton";
            this.SelectFileButton.Size = new System.Drawing.Size(74, 23);
            this.SelectFileButton.TabIndex = 6;
            this.SelectFileButton.Text = "选择文件";
            this.SelectFileButton.UseVisualStyleBackColor = false;
            this.SelectFileButton.Click += new System.EventHandler(this.SelectFileButton_Click);
            // 
            // ReturnPictureGroupBox
            // 
            this.ReturnPictureGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ReturnPictureGroupBox.Controls.Add(this.VAlignComboBox);
            this.ReturnPictureGroupBox.Controls.Add(this.HAlignComboBox);
            this.ReturnPictureGroupBox.Controls.Add(this.FloatCheckbox);
            this.ReturnPictureGroupBox.Controls.Add(this.InsertImageButton);
            this.ReturnPictureGroupBox.Controls.Add(this.AutoZoomCheckBox);
            this.ReturnPictureGroupBox.Location = new System.Drawing.Point(263, 6);
            this.ReturnPictureGroupBox.Name = "ReturnPictureGroupBox";
            this.ReturnPictureGroupBox.Size = new System.Drawing.Size(365, 48);
            this.ReturnPictureGroupBox.TabIndex = 15;
            this.ReturnPictureGroupBox.TabStop = false;
            this.ReturnPictureGroupBox.Text = "插入图片";
            // 
            // VAlignComboBox
            // 
            this.VAlignComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.VAlignComboBox.FormattingEnabled = true;
            this.VAlignComboBox.Location = new System.Drawing.Point(91, 19);
            this.VAlignComboBox.Name = "VAlignComboBox";
            this.VAlignComboBox.Size = new System.Drawing.Size(80, 20);
            this.VAlignComboBox.TabIndex = 4;
            // 
            // HAlignComboBox
            // 
            this.HAlignComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HAlignComboBox.FormattingEnabled = true;
            this.HAlignComboBox.Location = new System.Drawing.Point(6, 19);
            this.HAlignComboBox.Name = "HAlignComboBox";
            this.HAlignComboBox.Size = new System.Drawing.Size(80, 20);
            this.HAlignComboBox.TabIndex = 5;
            // 
            // AutoZoomCheckBox
            // 
            this.AutoZoomCheckBox.AutoSize = true;
            this.AutoZoomCheckBox.Location = new System.Drawing.Point(182, 22);
            this.AutoZoomCheckBox.Name = "AutoZoomCheckBox";
            this.AutoZoomCheckBox.Size = new System.Drawing.Size(60, 16);
            this.AutoZoomCheckBox.TabIndex = 3;
            this.AutoZoomCheckBox.Text = "自适应";
            this.AutoZoomCheckBox.UseVisualStyleBackColor = true;
            this.AutoZoomCheckBox.CheckedChanged += new System.EventHandler(this.AutoZoomCheckBox_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.CaptureButton);
            this.groupBox1.Controls.Add(this.SelectFileButton);
            this.groupBox1.Controls.Add(this.HidenFormCheckBox);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(250, 48);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "选择图片";
            // 
            // SelectImageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 361);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(650, 400);
            this.Name = "SelectImageForm";
            this.ShowIcon = false;
            this.Text = "插入图片";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CaptureScreenForm_FormClosing);
            this.Load += new System.EventHandler(this.CaptureScreen_Load);
            this.Shown += new System.EventHandler(this.CaptureScreenForm_Shown);
            this.SizeChanged += new System.EventHandler(this.SelectImageForm_SizeChanged);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
            this.Panel2.ResumeLayout(false);
            this.ReturnPictureGroupBox.ResumeLayout(false);
            this.ReturnPictureGroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox PictureBox1;
        private System.Windows.Forms.CheckBox HidenFormCheckBox;
        private System.Windows.Forms.Button CaptureButton;
        private System.Windows.Forms.Button InsertImageButton;
        private System.Windows.Forms.CheckBox FloatCheckbox;
        private System.Windows.Forms.Panel Panel2;
        private System.Windows.Forms.CheckBox AutoZoomCheckBox;
        private System.Windows.Forms.GroupBox ReturnPictureGroupBox;
        private System.Windows.Forms.ComboBox VAlignComboBox;
        private System.Windows.Forms.ComboBox HAlignComboBox;
        private System.Windows.Forms.Button SelectFileButton;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
