/*
 * A dialog for editing one format string: the text box starts with the given format. 确定 copies the
 * box's text into FormatContent and closes with OK; 取消 or Esc closes with Cancel and leaves
 * FormatContent as it was given.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NYAppCommon.Forms.Common
{
    /// <summary>
    /// The format editors of the software settings: the format in a text box; 确定 gives it in
    /// FormatContent, 取消 leaves it as it was.
    /// </summary>
    public class FormatSetForm : Form
    {
        protected readonly TextBox FormatTextBox;
        /// <summary>
        /// Protected so derived editors can add their own buttons to the strip, as the 全数 format
        /// editor does.
        /// </summary>
        protected readonly FlowLayoutPanel ButtonPanel;

        public FormatSetForm(string title, string format)
        {
            Text = title;
            ClientSize = new Size(420, 200);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            // Set before any edit, so a cancelled dialog still reports the format it was given. A
            // null format stays null here, while the box shows it as empty.
            FormatContent = format;
            FormatTextBox = new TextBox { Name = "FormatTextBox", Multiline = true, Dock = DockStyle.Fill, Text = format ?? "" };
            ButtonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            var okButton = new Button { Name = "OkButton", Text = "确定" };
            var cancelButton = new Button { Name = "CancelButton", Text = "取消", DialogResult = DialogResult.Cancel };
            okButton.Click += OkButton_Click;
            ButtonPanel.Controls.Add(cancelButton);
            ButtonPanel.Controls.Add(okButton);
            Controls.Add(FormatTextBox);
            Controls.Add(ButtonPanel);
            CancelButton = cancelButton;
        }

        public string FormatContent { get; private set; }

        private void OkButton_Click(object sender, EventArgs e)
        {
            FormatContent = FormatTextBox.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
