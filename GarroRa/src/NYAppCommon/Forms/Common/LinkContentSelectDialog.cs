/*
 * A modal picker for one linked cell's text. getOptions is read once, when the dialog is built,
 * and every later change to the list is passed whole to the save action. The text that comes back
 * is always the text box's, whether it was typed or copied from an option. Setting DialogResult
 * closes the dialog when it is shown with ShowDialog, and the caller then reads ReturnContent.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SyroRex.Delegates;

namespace NYAppCommon.Forms.Common
{
    /// <summary>
    /// Choose a linked cell's text from the link's option list (the link's path as title). The text
    /// box starts with the cell's text; 添加 and 删除 change the list, which is handed to the save
    /// action at once; 确定 (or a double click on an option) gives the text in ReturnContent.
    /// </summary>
    public class LinkContentSelectDialog : Form
    {
        private readonly ListBox _options = new ListBox { Name = "OptionsListBox", Dock = DockStyle.Fill };
        private readonly TextBox _content = new TextBox { Name = "ContentTextBox", Dock = DockStyle.Top };
        private readonly Action<string[]> _save;

        public string ReturnContent { get; private set; }

        public LinkContentSelectDialog(string pathString, XFunc<string[]> getOptions, string cellContent, Action<string[]> saveOptions, bool canEditOptions)
        {
            Text = pathString;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            _save = saveOptions;
            _options.Items.AddRange(getOptions() ?? new string[0]);
            _content.Text = cellContent;
            // When the selection clears, for example after a delete, SelectedItem is null and the
            // text box keeps its text.
            _options.SelectedIndexChanged += (sender, e) => _content.Text = _options.SelectedItem as string ?? _content.Text;
            _options.DoubleClick += (sender, e) => Choose();
            var ok = new Button { Name = "OkButton", Text = "确定" };
            ok.Click += (sender, e) => Choose();
            var add = new Button { Name = "AddButton", Text = "添加", Enabled = canEditOptions };
            add.Click += (sender, e) =>
            {
                // Blank text, or text already in the list, adds nothing and saves nothing.
                if (!string.IsNullOrWhiteSpace(_content.Text) && !_options.Items.Contains(_content.Text))
                {
                    _options.Items.Add(_content.Text);
                    SaveOptions();
                }
            };
            var delete = new Button { Name = "DeleteButton", Text = "删除", Enabled = canEditOptions };
            delete.Click += (sender, e) =>
            {
                // With no option selected the index is -1, and nothing is removed or saved.
                if (_options.SelectedIndex >= 0)
                {
                    _options.Items.RemoveAt(_options.SelectedIndex);
                    SaveOptions();
                }
            };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            // The panel flows right to left, so 确定 sits rightmost, then 删除, then 添加.
            buttons.Controls.AddRange(new Control[] { ok, delete, add });
            // The list is added first, so the Top text box and Bottom panel dock before it and the
            // Fill list takes only the space left.
            Controls.Add(_options);
            Controls.Add(_content);
            Controls.Add(buttons);
            AcceptButton = ok;
            ClientSize = new System.Drawing.Size(360, 300);
        }

        private void SaveOptions()
        {
            // The full list goes to the save action each time, in the order shown.
            _save(_options.Items.Cast<string>().ToArray());
        }

        private void Choose()
        {
            ReturnContent = _content.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
