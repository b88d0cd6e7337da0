using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroRex.WinForm.Dialogs
{
    partial class EditMultipleTextForm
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
            panel1 = new Panel();
            SubmitButton = new Button();
            panel2 = new Panel();
            ContentTextBox = new TextBox();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(SubmitButton);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 231);
            panel1.Name = "panel1";
            panel1.Size = new Size(484, 30);
            panel1.TabIndex = 0;
            // 
            // SubmitButton
            // 
            SubmitButton.Location = new Point(12, 2);
            SubmitButton.Name = "SubmitButton";
            SubmitButton.Size = new Size(75, 23);
            SubmitButton.TabIndex = 2;
            SubmitButton.Text = "确定";
            SubmitButton.UseVisualStyleBackColor = true;
            SubmitButton.Click += new System.EventHandler(SubmitButton_Click);
            // 
            // panel2
            // 
            panel2.Controls.Add(ContentTextBox);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(0, 0);
            panel2.Name = "panel2";
            panel2.Padding = new Padding(5);
            panel2.Size = new Size(484, 231);
            panel2.TabIndex = 1;
            // 
            // ContentTextBox
            // 
            ContentTextBox.Dock = DockStyle.Fill;
            ContentTextBox.Location = new Point(5, 5);
            ContentTextBox.Multiline = true;
            ContentTextBox.Name = "ContentTextBox";
            ContentTextBox.Size = new Size(474, 221);
            ContentTextBox.TabIndex = 1;
            // 
            // EditMultipleTextForm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(484, 261);
            Controls.Add(panel2);
            Controls.Add(panel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EditMultipleTextForm";
            ShowIcon = false;
            Text = "MultipleTextForm";
            Shown += new System.EventHandler(MultipleTextForm_Shown);
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);
        }

        private Panel panel1;
        private Panel panel2;
        private TextBox ContentTextBox;
        private Button SubmitButton;
    }
}
