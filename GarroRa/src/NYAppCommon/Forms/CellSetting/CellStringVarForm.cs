using System.Drawing;
using System.Windows.Forms;
using AxCELL50LibU;

namespace NYAppCommon.Forms.CellSetting
{
    /// <summary>
    /// The base of the table-setting windows: whole numbers kept in the open table as one string
    /// variable ("a,b,…"). SetCell points the window at the table shown (null: none, the fields
    /// are disabled); 设置 writes the fields into it.
    /// </summary>
    public class CellStringVarForm : Form
    {
        private readonly string _varName;
        private readonly NumericUpDown[] _fields;
        private readonly Button SetButton = new Button { Text = "设置" };
        private AxCell _cell;

        protected CellStringVarForm(string title, string varName, string[] labels, bool readOnly)
        {
            _varName = varName;
            Text = title;
            ShowIcon = false;
            MinimizeBox = false;
            MaximizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            _fields = new NumericUpDown[labels.Length];
            for (var i = 0; i < labels.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(12, 17 + i * 32), AutoSize = true });
                _fields[i] = new NumericUpDown { Location = new Point(110, 14 + i * 32), Width = 100, Maximum = 100000, ReadOnly = readOnly };
                Controls.Add(_fields[i]);
            }
            SetButton.Location = new Point(135, 14 + labels.Length * 32);
            SetButton.Visible = !readOnly;
            SetButton.Click += (sender, e) => Save();
            Controls.Add(SetButton);
            ClientSize = new Size(230, 50 + labels.Length * 32);
            SetCell(null);
        }

        /// <summary>The values kept in the table, 0 where none.</summary>
        public static int[] Read(AxCell cell, string varName, int count)
        {
            var values = new int[count];
            string text = null;
            if (cell != null && cell.GetStringVar(varName, ref text) && text != null)
            {
                var parts = text.Split(',');
                for (var i = 0; i < count && i < parts.Length; i++)
                {
                    int.TryParse(parts[i], out values[i]);
                }
            }
            return values;
        }

        public void SetCell(AxCell cell)
        {
            _cell = cell;
            var values = Read(cell, _varName, _fields.Length);
            for (var i = 0; i < _fields.Length; i++)
            {
                _fields[i].Value = values[i];
                _fields[i].Enabled = cell != null;
            }
            SetButton.Enabled = cell != null;
        }

        private void Save()
        {
            var values = new string[_fields.Length];
            for (var i = 0; i < _fields.Length; i++)
            {
                values[i] = ((int)_fields[i].Value).ToString();
            }
            _cell.DefineStringVar(_varName, string.Join(",", values));
        }
    }

    /// <summary>示例数设置: how many sample values the table's measured points take.</summary>
    public class RandomSettingForm : CellStringVarForm
    {
        public RandomSettingForm() : base("示例数设置", "RandomSetting", new[] { "示例数" }, false)
        {
        }
    }

    /// <summary>检验批设置: the inspection lot's capacity and its least sample amount.</summary>
    public class JianV42SettingForm : CellStringVarForm
    {
        public JianV42SettingForm(SyroRex.Bus.ICommandSender commandSender, SyroRex.Logging.ILogFactory logFactory, bool readOnly)
            : base("检验批设置", "JianV42Setting", new[] { "检验批容量", "最小抽样数量" }, readOnly)
        {
        }
    }
}
