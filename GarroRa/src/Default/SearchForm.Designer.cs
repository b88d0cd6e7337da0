namespace GarroRa.Forms.Default
{
    partial class SearchForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.KeywordsComboBox = new System.Windows.Forms.ComboBox();
            this.SubmitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "关键词：";
            // 
            // KeywordsComboBox
            // 
            this.KeywordsComboBox.FormattingEnabled = true;
            this.KeywordsComboBox.Location = new System.Drawing.Point(74, 20);
            this.KeywordsComboBox.Name = "KeywordsComboBox";
            this.KeywordsComboBox.Size = new System.Drawing.Size(184, 20);
            this.KeywordsComboBox.TabIndex = 1;
            // 
            // SubmitButton
            // 
            this.SubmitButton.Location = new System.Drawing.Point(264, 18);
            this.SubmitButton.Name = "SubmitButton";
            this.SubmitButton.Size = new System.Drawing.Size(66, 23);
            this.SubmitButton.TabIndex = 2;
            this.SubmitButton.Text = "查找";
            this.SubmitButton.UseVisualStyleBackColor = true;
            this.SubmitButton.Click += new System.EventHandler(this.SubmitButton_Click);
            // 
            // SearchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 66);
            this.Controls.Add(this.SubmitButton);
            this.Controls.Add(this.KeywordsComboBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MBSearchForm";
            this.ShowIcon = false;
            this.Text = "查找";
            this.Shown += new System.EventHandler(this.MBSearchForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox KeywordsComboBox;
        private System.Windows.Forms.Button SubmitButton;
    }
}
