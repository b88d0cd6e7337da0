/*
 * A modal dialog that collects a search text, a replacement text and a match mode, and hands them
 * back through ReturnResult once the user confirms. The two combo boxes take their suggestion
 * lists from the constructor and are cleared when the dialog first appears, so input starts blank.
 * The caller should read ReturnResult only after an OK result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SyroRex.WinForm.Dialogs;

namespace GarroRa.Forms.Common
{
    public class TextReplaceForm : DialogBase
    {
        /// <summary>
        /// Either list may be null, which leaves that combo box with no suggestions.
        /// </summary>
        public TextReplaceForm(List<string> sourceWords = null, List<string> replaceWords = null)
        {
            InitializeComponent();

            ReplaceKeywordsComboBox.DataSource = sourceWords;
            ReplaceToWrodsComboBox.DataSource = replaceWords;
        }

        protected override bool HandleEnterKey => false;

        /// <summary>
        /// 返回替换结果
        /// </summary>
        public ResultModel ReturnResult { get; private set; }

        /// <summary>
        /// 开始替换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKButton_Click(object sender, EventArgs e)
        {
            //获取控件上的值
            var keyWrod = ReplaceKeywordsComboBox.Text?.Trim();
            // Unlike the search text, the replacement is kept untrimmed, so leading or trailing
            // spaces survive and an empty replacement is allowed.
            var replaceWrod = ReplaceToWrodsComboBox.Text;

            if (string.IsNullOrEmpty(keyWrod))
            {
                // Returning without setting DialogResult keeps the dialog open for another try.
                MessageBox.Show(this,"请输入原内容","提示");
                return;
            }

            ReturnResult = new ResultModel
            {
                Keywords = keyWrod,
                ReplaceText = replaceWrod,
                IsExactMatch = this.ReplaceMatchFullRadioButton.Checked
            };

            // Setting DialogResult on a modal dialog closes it.
            DialogResult = DialogResult.OK;
            return;
        }

        /// <summary>
        /// 窗口显示完毕后执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextReplaceForm_Shown(object sender, EventArgs e)
        {
            // Binding a DataSource selects its first item, so without this both boxes would open
            // prefilled.
            ReplaceKeywordsComboBox.Text = string.Empty;
            ReplaceToWrodsComboBox.Text = string.Empty;
        }

        private System.ComponentModel.IContainer components = null;
        private RadioButton ReplaceMatchFullRadioButton;
        private RadioButton ReplaceMatchFuzzyRadioButton;
        private ComboBox ReplaceToWrodsComboBox;
        private Label label4;
        private ComboBox ReplaceKeywordsComboBox;
        private Label label3;
        private Label label1;
        private Button OKButton;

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
            this.ReplaceMatchFullRadioButton = new System.Windows.Forms.RadioButton();
            this.ReplaceMatchFuzzyRadioButton = new System.Windows.Forms.RadioButton();
            this.ReplaceToWrodsComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ReplaceKeywordsComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ReplaceMatchFullRadioButton
            // 
            this.ReplaceMatchFullRadioButton.AutoSize = true;
            this.ReplaceMatchFullRadioButton.Location = new System.Drawing.Point(279, 96);
            this.ReplaceMatchFullRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.ReplaceMatchFullRadioButton.Name = "ReplaceMatchFullRadioButton";
            this.ReplaceMatchFullRadioButton.Size = new System.Drawing.Size(133, 19);
            this.ReplaceMatchFullRadioButton.TabIndex = 24;
            this.ReplaceMatchFullRadioButton.Text = "完全匹配时替换";
            this.ReplaceMatchFullRadioButton.UseVisualStyleBackColor = true;
            // 
            // ReplaceMatchFuzzyRadioButton
            // 
            this.ReplaceMatchFuzzyRadioButton.AutoSize = true;
            this.ReplaceMatchFuzzyRadioButton.Checked = true;
            this.ReplaceMatchFuzzyRadioButton.Location = new System.Drawing.Point(126, 94);
            this.ReplaceMatchFuzzyRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.ReplaceMatchFuzzyRadioButton.Name = "ReplaceMatchFuzzyRadioButton";
            this.ReplaceMatchFuzzyRadioButton.Size = new System.Drawing.Size(133, 19);
            this.ReplaceMatchFuzzyRadioButton.TabIndex = 25;
            this.ReplaceMatchFuzzyRadioButton.TabStop = true;
            this.ReplaceMatchFuzzyRadioButton.Text = "部分匹配时替换";
            this.ReplaceMatchFuzzyRadioButton.UseVisualStyleBackColor = true;
            // 
            // ReplaceToWrodsComboBox
            // 
            this.ReplaceToWrodsComboBox.FormattingEnabled = true;
            this.ReplaceToWrodsComboBox.Location = new System.Drawing.Point(121, 50);
            this.ReplaceToWrodsComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.ReplaceToWrodsComboBox.Name = "ReplaceToWrodsComboBox";
            this.ReplaceToWrodsComboBox.Size = new System.Drawing.Size(345, 23);
            this.ReplaceToWrodsComboBox.TabIndex = 32;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(33, 54);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 15);
            this.label4.TabIndex = 31;
            this.label4.Text = "替换为：";
            // 
            // ReplaceKeywordsComboBox
            // 
            this.ReplaceKeywordsComboBox.FormattingEnabled = true;
            this.ReplaceKeywordsComboBox.Location = new System.Drawing.Point(121, 15);
            this.ReplaceKeywordsComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.ReplaceKeywordsComboBox.Name = "ReplaceKeywordsComboBox";
            this.ReplaceKeywordsComboBox.Size = new System.Drawing.Size(345, 23);
            this.ReplaceKeywordsComboBox.TabIndex = 30;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(33, 19);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 15);
            this.label3.TabIndex = 29;
            this.label3.Text = "原内容：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 96);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 15);
            this.label1.TabIndex = 34;
            this.label1.Text = "替换条件：";
            this.label1.Visible = false;
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(128, 138);
            this.OKButton.Margin = new System.Windows.Forms.Padding(4);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(100, 32);
            this.OKButton.TabIndex = 35;
            this.OKButton.Text = "开始替换";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // TextReplaceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 193);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.ReplaceMatchFuzzyRadioButton);
            this.Controls.Add(this.ReplaceMatchFullRadioButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ReplaceToWrodsComboBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ReplaceKeywordsComboBox);
            this.Controls.Add(this.label3);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TextReplaceForm";
            this.ShowIcon = false;
            this.Text = "替换表格内容";
            this.Shown += new System.EventHandler(this.TextReplaceForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public class ResultModel
        {
            public string Keywords { get; set; }

            public string ReplaceText { get; set; }

            public bool IsExactMatch { get; set; }
        }
    }
}
