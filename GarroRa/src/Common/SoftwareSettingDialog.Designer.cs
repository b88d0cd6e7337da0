namespace GarroRa.Forms.Common
{
    partial class SoftwareSettingDialog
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
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.CenterPrintCheckBox = new System.Windows.Forms.CheckBox();
            this.SigleColorPrintCheckBox = new System.Windows.Forms.CheckBox();
            this.ＧroupBox1 = new System.Windows.Forms.GroupBox();
            this.AutoAddQrCodeToPdfCheckBox = new System.Windows.Forms.CheckBox();
            this.YuanCheckSituationLinkLabel = new System.Windows.Forms.LinkLabel();
            this.JianCheckResultLinkLabel = new System.Windows.Forms.LinkLabel();
            this.JianCheckRecordAllCapacityLinkLabel = new System.Windows.Forms.LinkLabel();
            this.YuanCheckSituationLabel = new System.Windows.Forms.Label();
            this.JianCheckResultLabel = new System.Windows.Forms.Label();
            this.JianCheckRecordAllCapacityLabel = new System.Windows.Forms.Label();
            this.JianTFCheckRecordSetLinkLabel = new System.Windows.Forms.LinkLabel();
            this.JianTFCheckRecordLabel = new System.Windows.Forms.Label();
            this.JianCheckRecordSetLinkLabel = new System.Windows.Forms.LinkLabel();
            this.JianCheckRecordLabel = new System.Windows.Forms.Label();
            this.AutoFillNumberCheckBox = new System.Windows.Forms.CheckBox();
            this.AutoFillDateCheckBox = new System.Windows.Forms.CheckBox();
            this.AutoFillRandomCheckBox = new System.Windows.Forms.CheckBox();
            this.ReturnButton = new System.Windows.Forms.Button();
            this.SaveCommonSettingButton = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.UserFontComboBox = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.TableFontComboBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.AutoAddQrCodeToPrintCheckBox = new System.Windows.Forms.CheckBox();
            this.GroupBox2.SuspendLayout();
            this.ＧroupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.AutoAddQrCodeToPrintCheckBox);
            this.GroupBox2.Controls.Add(this.CenterPrintCheckBox);
            this.GroupBox2.Controls.Add(this.SigleColorPrintCheckBox);
            this.GroupBox2.Location = new System.Drawing.Point(10, 264);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(308, 101);
            this.GroupBox2.TabIndex = 22;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "打印相关";
            // 
            // CenterPrintCheckBox
            // 
            this.CenterPrintCheckBox.AutoSize = true;
            this.CenterPrintCheckBox.Location = new System.Drawing.Point(13, 25);
            this.CenterPrintCheckBox.Name = "CenterPrintCheckBox";
            this.CenterPrintCheckBox.Size = new System.Drawing.Size(288, 16);
            this.CenterPrintCheckBox.TabIndex = 8;
            this.CenterPrintCheckBox.Text = "表格居中打印（不选时，表格将以默认形式打印）";
            this.CenterPrintCheckBox.UseVisualStyleBackColor = true;
            // 
            // SigleColorPrintCheckBox
            // 
            this.SigleColorPrintCheckBox.AutoSize = true;
            this.SigleColorPrintCheckBox.Location = new System.Drawing.Point(13, 50);
            this.SigleColorPrintCheckBox.Name = "SigleColorPrintCheckBox";
            this.SigleColorPrintCheckBox.Size = new System.Drawing.Size(264, 16);
            this.SigleColorPrintCheckBox.TabIndex = 16;
            this.SigleColorPrintCheckBox.Text = "表格单色打印（不选时，表格将以彩色打印）";
            this.SigleColorPrintCheckBox.UseVisualStyleBackColor = true;
            // 
            // ＧroupBox1
            // 
            this.ＧroupBox1.Controls.Add(this.AutoAddQrCodeToPdfCheckBox);
            this.ＧroupBox1.Controls.Add(this.YuanCheckSituationLinkLabel);
            this.ＧroupBox1.Controls.Add(this.JianCheckResultLinkLabel);
            this.ＧroupBox1.Controls.Add(this.JianCheckRecordAllCapacityLinkLabel);
            this.ＧroupBox1.Controls.Add(this.YuanCheckSituationLabel);
            this.ＧroupBox1.Controls.Add(this.JianCheckResultLabel);
            this.ＧroupBox1.Controls.Add(this.JianCheckRecordAllCapacityLabel);
            this.ＧroupBox1.Controls.Add(this.JianTFCheckRecordSetLinkLabel);
            this.ＧroupBox1.Controls.Add(this.JianTFCheckRecordLabel);
            this.ＧroupBox1.Controls.Add(this.JianCheckRecordSetLinkLabel);
            this.ＧroupBox1.Controls.Add(this.JianCheckRecordLabel);
            this.ＧroupBox1.Controls.Add(this.AutoFillNumberCheckBox);
            this.ＧroupBox1.Controls.Add(this.AutoFillDateCheckBox);
            this.ＧroupBox1.Controls.Add(this.AutoFillRandomCheckBox);
            this.ＧroupBox1.Location = new System.Drawing.Point(10, 6);
            this.ＧroupBox1.Name = "ＧroupBox1";
            this.ＧroupBox1.Size = new System.Drawing.Size(308, 252);
            this.ＧroupBox1.TabIndex = 21;
            this.ＧroupBox1.TabStop = false;
            this.ＧroupBox1.Text = "表格相关";
            // 
            // AutoAddQrCodeToPdfCheckBox
            // 
            this.AutoAddQrCodeToPdfCheckBox.AutoSize = true;
            this.AutoAddQrCodeToPdfCheckBox.Location = new System.Drawing.Point(16, 99);
            this.AutoAddQrCodeToPdfCheckBox.Name = "AutoAddQrCodeToPdfCheckBox";
            this.AutoAddQrCodeToPdfCheckBox.Size = new System.Drawing.Size(162, 16);
            this.AutoAddQrCodeToPdfCheckBox.TabIndex = 24;
            this.AutoAddQrCodeToPdfCheckBox.Text = "导出PDF时自动添加二维码";
            this.AutoAddQrCodeToPdfCheckBox.UseVisualStyleBackColor = true;
            // 
            // YuanCheckSituationLinkLabel
            // 
            this.YuanCheckSituationLinkLabel.AutoSize = true;
            this.YuanCheckSituationLinkLabel.Location = new System.Drawing.Point(147, 226);
            this.YuanCheckSituationLinkLabel.Name = "YuanCheckSituationLinkLabel";
            this.YuanCheckSituationLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.YuanCheckSituationLinkLabel.TabIndex = 23;
            this.YuanCheckSituationLinkLabel.TabStop = true;
            this.YuanCheckSituationLinkLabel.Text = "设置";
            this.YuanCheckSituationLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.YuanCheckResultLinkLabel_LinkClicked);
            // 
            // JianCheckResultLinkLabel
            // 
            this.JianCheckResultLinkLabel.AutoSize = true;
            this.JianCheckResultLinkLabel.Location = new System.Drawing.Point(111, 201);
            this.JianCheckResultLinkLabel.Name = "JianCheckResultLinkLabel";
            this.JianCheckResultLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.JianCheckResultLinkLabel.TabIndex = 23;
            this.JianCheckResultLinkLabel.TabStop = true;
            this.JianCheckResultLinkLabel.Text = "设置";
            this.JianCheckResultLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.JianCheckResultLinkLabel_LinkClicked);
            // 
            // JianCheckRecordAllCapacityLinkLabel
            // 
            this.JianCheckRecordAllCapacityLinkLabel.AutoSize = true;
            this.JianCheckRecordAllCapacityLinkLabel.Location = new System.Drawing.Point(159, 176);
            this.JianCheckRecordAllCapacityLinkLabel.Name = "JianCheckRecordAllCapacityLinkLabel";
            this.JianCheckRecordAllCapacityLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.JianCheckRecordAllCapacityLinkLabel.TabIndex = 23;
            this.JianCheckRecordAllCapacityLinkLabel.TabStop = true;
            this.JianCheckRecordAllCapacityLinkLabel.Text = "设置";
            this.JianCheckRecordAllCapacityLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.JianCheckRecordAllCapacityLinkLabel_LinkClicked);
            // 
            // YuanCheckSituationLabel
            // 
            this.YuanCheckSituationLabel.AutoSize = true;
            this.YuanCheckSituationLabel.Location = new System.Drawing.Point(16, 226);
            this.YuanCheckSituationLabel.Name = "YuanCheckSituationLabel";
            this.YuanCheckSituationLabel.Size = new System.Drawing.Size(125, 12);
            this.YuanCheckSituationLabel.TabIndex = 22;
            this.YuanCheckSituationLabel.Text = "原始记录验收情况记录";
            // 
            // JianCheckResultLabel
            // 
            this.JianCheckResultLabel.AutoSize = true;
            this.JianCheckResultLabel.Location = new System.Drawing.Point(16, 201);
            this.JianCheckResultLabel.Name = "JianCheckResultLabel";
            this.JianCheckResultLabel.Size = new System.Drawing.Size(89, 12);
            this.JianCheckResultLabel.TabIndex = 22;
            this.JianCheckResultLabel.Text = "检验批检查结果";
            // 
            // JianCheckRecordAllCapacityLabel
            // 
            this.JianCheckRecordAllCapacityLabel.AutoSize = true;
            this.JianCheckRecordAllCapacityLabel.Location = new System.Drawing.Point(16, 176);
            this.JianCheckRecordAllCapacityLabel.Name = "JianCheckRecordAllCapacityLabel";
            this.JianCheckRecordAllCapacityLabel.Size = new System.Drawing.Size(137, 12);
            this.JianCheckRecordAllCapacityLabel.TabIndex = 22;
            this.JianCheckRecordAllCapacityLabel.Text = "检验批检查记录全数格式";
            // 
            // JianTFCheckRecordSetLinkLabel
            // 
            this.JianTFCheckRecordSetLinkLabel.AutoSize = true;
            this.JianTFCheckRecordSetLinkLabel.Location = new System.Drawing.Point(198, 151);
            this.JianTFCheckRecordSetLinkLabel.Name = "JianTFCheckRecordSetLinkLabel";
            this.JianTFCheckRecordSetLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.JianTFCheckRecordSetLinkLabel.TabIndex = 21;
            this.JianTFCheckRecordSetLinkLabel.TabStop = true;
            this.JianTFCheckRecordSetLinkLabel.Text = "设置";
            this.JianTFCheckRecordSetLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.JianTFCheckRecordSetLinkLabel_LinkClicked);
            // 
            // JianTFCheckRecordLabel
            // 
            this.JianTFCheckRecordLabel.AutoSize = true;
            this.JianTFCheckRecordLabel.Location = new System.Drawing.Point(16, 151);
            this.JianTFCheckRecordLabel.Name = "JianTFCheckRecordLabel";
            this.JianTFCheckRecordLabel.Size = new System.Drawing.Size(173, 12);
            this.JianTFCheckRecordLabel.TabIndex = 20;
            this.JianTFCheckRecordLabel.Text = "通风与空调检验批检查记录格式";
            // 
            // JianCheckRecordSetLinkLabel
            // 
            this.JianCheckRecordSetLinkLabel.AutoSize = true;
            this.JianCheckRecordSetLinkLabel.Location = new System.Drawing.Point(134, 126);
            this.JianCheckRecordSetLinkLabel.Name = "JianCheckRecordSetLinkLabel";
            this.JianCheckRecordSetLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.JianCheckRecordSetLinkLabel.TabIndex = 19;
            this.JianCheckRecordSetLinkLabel.TabStop = true;
            this.JianCheckRecordSetLinkLabel.Text = "设置";
            this.JianCheckRecordSetLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.JianCheckRecordSetLinkLabel_LinkClicked);
            // 
            // JianCheckRecordLabel
            // 
            this.JianCheckRecordLabel.AutoSize = true;
            this.JianCheckRecordLabel.Location = new System.Drawing.Point(16, 126);
            this.JianCheckRecordLabel.Name = "JianCheckRecordLabel";
            this.JianCheckRecordLabel.Size = new System.Drawing.Size(113, 12);
            this.JianCheckRecordLabel.TabIndex = 18;
            this.JianCheckRecordLabel.Text = "检验批检查记录格式";
            // 
            // AutoFillNumberCheckBox
            // 
            this.AutoFillNumberCheckBox.AutoSize = true;
            this.AutoFillNumberCheckBox.Location = new System.Drawing.Point(16, 25);
            this.AutoFillNumberCheckBox.Name = "AutoFillNumberCheckBox";
            this.AutoFillNumberCheckBox.Size = new System.Drawing.Size(168, 16);
            this.AutoFillNumberCheckBox.TabIndex = 11;
            this.AutoFillNumberCheckBox.Text = "建立表格自动填写表格编号";
            this.AutoFillNumberCheckBox.UseVisualStyleBackColor = true;
            // 
            // AutoFillDateCheckBox
            // 
            this.AutoFillDateCheckBox.AutoSize = true;
            this.AutoFillDateCheckBox.Location = new System.Drawing.Point(16, 50);
            this.AutoFillDateCheckBox.Name = "AutoFillDateCheckBox";
            this.AutoFillDateCheckBox.Size = new System.Drawing.Size(168, 16);
            this.AutoFillDateCheckBox.TabIndex = 10;
            this.AutoFillDateCheckBox.Text = "建立表格自动填写当前日期";
            this.AutoFillDateCheckBox.UseVisualStyleBackColor = true;
            // 
            // AutoFillRandomCheckBox
            // 
            this.AutoFillRandomCheckBox.AutoSize = true;
            this.AutoFillRandomCheckBox.Location = new System.Drawing.Point(16, 75);
            this.AutoFillRandomCheckBox.Name = "AutoFillRandomCheckBox";
            this.AutoFillRandomCheckBox.Size = new System.Drawing.Size(156, 16);
            this.AutoFillRandomCheckBox.TabIndex = 17;
            this.AutoFillRandomCheckBox.Text = "建立表格自动填写示例数";
            this.AutoFillRandomCheckBox.UseVisualStyleBackColor = true;
            // 
            // ReturnButton
            // 
            this.ReturnButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ReturnButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ReturnButton.Location = new System.Drawing.Point(162, 454);
            this.ReturnButton.Name = "ReturnButton";
            this.ReturnButton.Size = new System.Drawing.Size(75, 25);
            this.ReturnButton.TabIndex = 20;
            this.ReturnButton.Text = "取消";
            this.ReturnButton.UseVisualStyleBackColor = true;
            // 
            // SaveCommonSettingButton
            // 
            this.SaveCommonSettingButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SaveCommonSettingButton.BackColor = System.Drawing.Color.FromArgb(37, 146, 224);
            this.SaveCommonSettingButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.SaveCommonSettingButton.ForeColor = System.Drawing.Color.White;
            this.SaveCommonSettingButton.Location = new System.Drawing.Point(81, 454);
            this.SaveCommonSettingButton.Name = "SaveCommonSettingButton";
            this.SaveCommonSettingButton.Size = new System.Drawing.Size(75, 25);
            this.SaveCommonSettingButton.TabIndex = 19;
            this.SaveCommonSettingButton.Text = "确认";
            this.SaveCommonSettingButton.UseVisualStyleBackColor = false;
            this.SaveCommonSettingButton.Click += new System.EventHandler(this.SaveCommonSettingButton_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.UserFontComboBox);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.TableFontComboBox);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Location = new System.Drawing.Point(10, 371);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(308, 65);
            this.groupBox4.TabIndex = 25;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "表格字体";
            // 
            // UserFontComboBox
            // 
            this.UserFontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.UserFontComboBox.FormattingEnabled = true;
            this.UserFontComboBox.Items.AddRange(new object[] {
            "整数",
            "1位小数",
            "2位小数",
            "3位小数"});
            this.UserFontComboBox.Location = new System.Drawing.Point(155, 39);
            this.UserFontComboBox.Name = "UserFontComboBox";
            this.UserFontComboBox.Size = new System.Drawing.Size(128, 20);
            this.UserFontComboBox.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 43);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "用户输入字体：";
            // 
            // TableFontComboBox
            // 
            this.TableFontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TableFontComboBox.FormattingEnabled = true;
            this.TableFontComboBox.Items.AddRange(new object[] {
            "整数",
            "1位小数",
            "2位小数",
            "3位小数"});
            this.TableFontComboBox.Location = new System.Drawing.Point(155, 15);
            this.TableFontComboBox.Name = "TableFontComboBox";
            this.TableFontComboBox.Size = new System.Drawing.Size(128, 20);
            this.TableFontComboBox.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "表格本身字体：";
            // 
            // AutoAddQrCodeToPrintCheckBox
            // 
            this.AutoAddQrCodeToPrintCheckBox.AutoSize = true;
            this.AutoAddQrCodeToPrintCheckBox.Location = new System.Drawing.Point(13, 74);
            this.AutoAddQrCodeToPrintCheckBox.Name = "AutoAddQrCodeToPrintCheckBox";
            this.AutoAddQrCodeToPrintCheckBox.Size = new System.Drawing.Size(144, 16);
            this.AutoAddQrCodeToPrintCheckBox.TabIndex = 25;
            this.AutoAddQrCodeToPrintCheckBox.Text = "打印时自动添加二维码";
            this.AutoAddQrCodeToPrintCheckBox.UseVisualStyleBackColor = true;
            // 
            // SoftwareSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(327, 494);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.ＧroupBox1);
            this.Controls.Add(this.SaveCommonSettingButton);
            this.Controls.Add(this.ReturnButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SoftwareSettingDialog";
            this.ShowIcon = false;
            this.Text = "软件设置";
            this.Shown += new System.EventHandler(this.SoftwareSettingDialog_Shown);
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            this.ＧroupBox1.ResumeLayout(false);
            this.ＧroupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox AutoFillRandomCheckBox;
        private System.Windows.Forms.CheckBox SigleColorPrintCheckBox;
        private System.Windows.Forms.CheckBox CenterPrintCheckBox;
        private System.Windows.Forms.CheckBox AutoFillDateCheckBox;
        private System.Windows.Forms.CheckBox AutoFillNumberCheckBox;
        private System.Windows.Forms.Button ReturnButton;
        private System.Windows.Forms.Button SaveCommonSettingButton;
        private System.Windows.Forms.GroupBox ＧroupBox1;
        private System.Windows.Forms.GroupBox GroupBox2;
        private System.Windows.Forms.Label JianCheckRecordLabel;
        private System.Windows.Forms.LinkLabel JianCheckRecordSetLinkLabel;
        private System.Windows.Forms.Label JianTFCheckRecordLabel;
        private System.Windows.Forms.LinkLabel JianTFCheckRecordSetLinkLabel;
        private System.Windows.Forms.LinkLabel JianCheckRecordAllCapacityLinkLabel;
        private System.Windows.Forms.Label JianCheckRecordAllCapacityLabel;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox UserFontComboBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox TableFontComboBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.LinkLabel JianCheckResultLinkLabel;
        private System.Windows.Forms.Label JianCheckResultLabel;
        private System.Windows.Forms.LinkLabel YuanCheckSituationLinkLabel;
        private System.Windows.Forms.Label YuanCheckSituationLabel;
        private System.Windows.Forms.CheckBox AutoAddQrCodeToPdfCheckBox;
        private System.Windows.Forms.CheckBox AutoAddQrCodeToPrintCheckBox;
    }
}
