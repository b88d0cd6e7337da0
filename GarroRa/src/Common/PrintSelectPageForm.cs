/*
 * Shows three check lists side by side, one per group of sheet names passed in, each name ticked
 * or not from its dictionary value. 确定 copies the ticked names of each list into the three public
 * properties and closes with DialogResult.OK; 取消 or Esc closes with Cancel and leaves them unset.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarroRa.Forms.Common
{
    /// <summary>
    /// 筛选表页: the sheet names of the main tables, the 报验单 and the original records, each ticked or
    /// not; OK gives the ticked names of each kind.
    /// </summary>
    public class PrintSelectPageForm : Form
    {
        private readonly CheckedListBox MainTableListBox;
        private readonly CheckedListBox BydListBox;
        private readonly CheckedListBox OriginalRecordListBox;
        private readonly Button OkButton;

        /// <summary>
        /// The three result lists stay null until 确定 is clicked, so callers should read them only
        /// after an OK result.
        /// </summary>
        public List<string> MainTableSelectedPageNames { get; private set; }

        public List<string> BydSelectedPageNames { get; private set; }

        public List<string> OriginalRecordSelectedPageNames { get; private set; }

        public PrintSelectPageForm(Dictionary<string, bool> mainTable, Dictionary<string, bool> byd, Dictionary<string, bool> originalRecord)
        {
            Text = "筛选表页";
            Name = "PrintSelectPageForm";
            ClientSize = new Size(600, 400);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            // One row and three equal columns; each AddList call puts its group box into the next
            // free cell, so the call order below fixes the column order.
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 1 };
            for (int i = 0; i < 3; i++)
            {
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3f));
            }
            MainTableListBox = AddList(table, "主表", "MainTableListBox", mainTable);
            BydListBox = AddList(table, "报验单", "BydListBox", byd);
            OriginalRecordListBox = AddList(table, "原始记录", "OriginalRecordListBox", originalRecord);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var cancelButton = new Button { Text = "取消", Name = "CancelButton", DialogResult = DialogResult.Cancel };
            var okButton = OkButton = new Button { Text = "确定", Name = "OkButton" };
            okButton.Click += (sender, e) =>
            {
                // CheckedItems holds the keys that AddList added, so the cast to string always
                // matches.
                MainTableSelectedPageNames = MainTableListBox.CheckedItems.Cast<string>().ToList();
                BydSelectedPageNames = BydListBox.CheckedItems.Cast<string>().ToList();
                OriginalRecordSelectedPageNames = OriginalRecordListBox.CheckedItems.Cast<string>().ToList();
                DialogResult = DialogResult.OK;
            };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            // The fill table goes in before the bottom strip; WinForms docks later-added controls
            // first, so the button strip takes the bottom edge and the table fills the space above
            // it.
            Controls.Add(table);
            Controls.Add(buttons);
            // Enter runs the same click handler as 确定, so the lists are filled on Enter as well.
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        private static CheckedListBox AddList(TableLayoutPanel table, string title, string name, Dictionary<string, bool> names)
        {
            var box = new GroupBox { Text = title, Dock = DockStyle.Fill };
            // CheckOnClick lets a single click toggle a box instead of first selecting the row.
            var list = new CheckedListBox { Dock = DockStyle.Fill, Name = name, CheckOnClick = true };
            foreach (var item in names)
            {
                // The key is the sheet name shown and later returned; the value is its starting
                // ticked state.
                list.Items.Add(item.Key, item.Value);
            }
            box.Controls.Add(list);
            table.Controls.Add(box);
            return list;
        }
    }
}
