/*
 * Edits a template node in a fixed label-and-field dialog built by NodeEditLayout. The constructor
 * fills the type list from the node's type: a folder gets one fixed, disabled entry with its table
 * fields disabled, while any other node picks among five table types. EnterHandler, run by 确定,
 * builds a new DataModel from the trimmed fields and lets the validator veto it by throwing. Only
 * after that does it store the model in Data and close with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SyroRex.WinForm.Dialogs;
using GarroRa.Models;

namespace GarroRa.Forms.Common
{
    /// <summary>
    /// The title, type, table name and table number of a self-built template node. OK runs the
    /// validator on the edited data (it throws to refuse) and then closes with Data set. A folder
    /// keeps its type.
    /// </summary>
    public class NodeEditForm : DialogBase
    {
        public class DataModel
        {
            public MbNodeType NodeType { get; set; }

            public string Title { get; set; }

            public string TableName { get; set; }

            public string TableNumber { get; set; }
        }

        /// <summary>
        /// Parallel arrays: a name's index in the combo box is its type's index here, so both must
        /// keep the same length and order.
        /// </summary>
        private static readonly MbNodeType[] TableTypes = { MbNodeType.Bu, MbNodeType.Zhi, MbNodeType.Xiang, MbNodeType.Jian, MbNodeType.Shi };
        private static readonly string[] TableTypeNames = { "分部", "子分部", "分项", "检验批", "表格" };

        private readonly Action<DataModel> _validator;
        private readonly MbNodeType _originalNodeType;
        private readonly TextBox TitleTextBox = new TextBox();
        private readonly ComboBox NodeTypeComboBox = new ComboBox();
        private readonly TextBox TableNameTextBox = new TextBox();
        private readonly TextBox TableNumberTextBox = new TextBox();

        public DataModel Data { get; private set; }

        public NodeEditForm(DataModel data, Action<DataModel> validator)
        {
            _validator = validator;
            // Kept so that EnterHandler can tell a folder from a table node, because a folder's
            // combo box holds no table type.
            _originalNodeType = data.NodeType;
            NodeTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            if (data.NodeType == MbNodeType.Folder)
            {
                NodeTypeComboBox.Items.Add("目录");
                NodeTypeComboBox.Enabled = false;
                TableNameTextBox.Enabled = false;
                TableNumberTextBox.Enabled = false;
            }
            else
            {
                NodeTypeComboBox.Items.AddRange(TableTypeNames);
            }
            var typeIndex = Array.IndexOf(TableTypes, data.NodeType);
            // A type found in TableTypes selects its own name, and anything else selects the last
            // entry. For a folder, IndexOf gives -1 and the only item, 目录, is at index 0. A
            // non-folder type missing from the array falls back to index 4, 表格.
            NodeTypeComboBox.SelectedIndex = typeIndex < 0 ? NodeTypeComboBox.Items.Count - 1 : typeIndex;
            TitleTextBox.Text = data.Title;
            TableNameTextBox.Text = data.TableName;
            TableNumberTextBox.Text = data.TableNumber;
            // EnterHandler becomes the submit action of the layout's 确定 button.
            NodeEditLayout.Build(this, new[] { "标题", "类型", "表名", "表号" }, new Control[] { TitleTextBox, NodeTypeComboBox, TableNameTextBox, TableNumberTextBox }, EnterHandler);
        }

        protected override void EnterHandler()
        {
            // A folder keeps Folder, and other nodes map the combo index back through TableTypes.
            // Text is trimmed, so whitespace-only input arrives as an empty string.
            var data = new DataModel
            {
                Title = TitleTextBox.Text.Trim(),
                NodeType = _originalNodeType == MbNodeType.Folder ? MbNodeType.Folder : TableTypes[NodeTypeComboBox.SelectedIndex],
                TableName = TableNameTextBox.Text.Trim(),
                TableNumber = TableNumberTextBox.Text.Trim()
            };
            // If the validator throws, Data and DialogResult stay unset and the dialog remains
            // open; a null validator accepts any data.
            _validator?.Invoke(data);
            Data = data;
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>The layout of the node edit dialogs: a label and a field a row, OK and cancel below.</summary>
    internal static class NodeEditLayout
    {
        public static void Build(Form form, string[] labels, Control[] fields, Action submit)
        {
            form.SuspendLayout();
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowIcon = false;
            form.ShowInTaskbar = false;
            for (var i = 0; i < fields.Length; i++)
            {
                form.Controls.Add(new Label { Text = labels[i], Location = new Point(12, 17 + i * 32), AutoSize = true });
                // Rows are 32 pixels apart, with each label 3 pixels lower than its field; labels
                // needs at least as many entries as fields.
                fields[i].Location = new Point(60, 14 + i * 32);
                fields[i].Width = 260;
                form.Controls.Add(fields[i]);
            }
            // With four fields, top = 14 + 4*32 + 6 = 148 and the client height becomes 185. The
            // fields' right edge at 60 + 260 = 320 matches the cancel button's right edge at 245 +
            // 75.
            var top = 14 + fields.Length * 32 + 6;
            var okButton = new Button { Text = "确定", Location = new Point(164, top), Size = new Size(75, 25) };
            okButton.Click += (sender, e) => submit();
            var cancelButton = new Button { Text = "取消", Location = new Point(245, top), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            form.Controls.Add(okButton);
            form.Controls.Add(cancelButton);
            form.CancelButton = cancelButton;
            form.ClientSize = new Size(334, top + 37);
            // Layout was suspended while the controls were placed; PerformLayout applies it once
            // here.
            form.ResumeLayout(false);
            form.PerformLayout();
        }
    }
}
