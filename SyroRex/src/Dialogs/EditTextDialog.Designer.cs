using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroRex.WinForm.Dialogs
{
    partial class EditTextDialog
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            CancelButton = new Button();
            SubmitButton = new Button();
            Label = new Label();
            TextBox = new TextBox();
            DescriptionLabel = new Label();
            SuspendLayout();
            // 
            // CancelButton
            // 
            CancelButton.BackColor = SystemColors.Control;
            CancelButton.DialogResult = DialogResult.Cancel;
            CancelButton.FlatStyle = FlatStyle.Popup;
            CancelButton.Location = new Point(134, 78);
            CancelButton.Name = "CancelButton";
            CancelButton.Size = new Size(75, 23);
            CancelButton.TabIndex = 3;
            CancelButton.Text = "取消";
            CancelButton.UseVisualStyleBackColor = false;
            // 
            // SubmitButton
            // 
            SubmitButton.BackColor = SystemColors.Control;
            SubmitButton.FlatStyle = FlatStyle.Popup;
            SubmitButton.Location = new Point(51, 78);
            SubmitButton.Name = "SubmitButton";
            SubmitButton.Size = new Size(75, 23);
            SubmitButton.TabIndex = 2;
            SubmitButton.Text = "确定";
            SubmitButton.UseVisualStyleBackColor = false;
            SubmitButton.Click += new System.EventHandler(SubmitButton_Click);
            // 
            // Label
            // 
            Label.AutoSize = true;
            Label.Location = new Point(10, 14);
            Label.Name = "Label";
            Label.Size = new Size(29, 12);
            Label.TabIndex = 10;
            Label.Text = "内容";
            // 
            // TextBox
            // 
            TextBox.Location = new Point(49, 11);
            TextBox.Name = "TextBox";
            TextBox.Size = new Size(200, 21);
            TextBox.TabIndex = 1;
            // 
            // DescriptionLabel
            // 
            DescriptionLabel.AutoSize = true;
            DescriptionLabel.Location = new Point(50, 43);
            DescriptionLabel.Name = "DescriptionLabel";
            DescriptionLabel.Size = new Size(101, 12);
            DescriptionLabel.TabIndex = 11;
            DescriptionLabel.Text = "DescriptionLabel";
            // 
            // EditTextDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ControlLightLight;
            ClientSize = new Size(298, 147);
            Controls.Add(DescriptionLabel);
            Controls.Add(TextBox);
            Controls.Add(Label);
            Controls.Add(SubmitButton);
            Controls.Add(CancelButton);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EditTextDialog";
            ShowIcon = false;
            Text = "EditTextDialog";
            Shown += new System.EventHandler(EditTextDialog_Shown);
            ResumeLayout(false);
            PerformLayout();
        }

        private new Button CancelButton;
        private Button SubmitButton;
        private Label Label;
        private TextBox TextBox;
        private Label DescriptionLabel;
    }

}
