using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroRex.WinForm.Dialogs
{
    partial class MessageDialog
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
            ButtonPanel = new Panel();
            panel2 = new Panel();
            TextLabel = new Label();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // ButtonPanel
            // 
            ButtonPanel.Dock = DockStyle.Bottom;
            ButtonPanel.Location = new Point(0, 61);
            ButtonPanel.Name = "ButtonPanel";
            ButtonPanel.Size = new Size(491, 50);
            ButtonPanel.TabIndex = 0;
            // 
            // panel2
            // 
            panel2.BackColor = Color.White;
            panel2.Controls.Add(TextLabel);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(491, 61);
            panel2.TabIndex = 1;
            // 
            // TextLabel
            // 
            TextLabel.AutoSize = true;
            TextLabel.Font = new Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            TextLabel.Location = new Point(147, 19);
            TextLabel.Name = "TextLabel";
            TextLabel.Size = new Size(49, 14);
            TextLabel.TabIndex = 0;
            TextLabel.Text = "label1";
            // 
            // MessageDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(491, 111);
            ControlBox = false;
            Controls.Add(panel2);
            Controls.Add(ButtonPanel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MessageDialog";
            ShowIcon = false;
            Text = "提示";
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);
        }

        private Panel ButtonPanel;
        private Panel panel2;
        private Label TextLabel;
    }
}
