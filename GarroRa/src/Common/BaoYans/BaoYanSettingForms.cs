/*
 * An older name-setting dialog for 报验单. It has a check box for filling the name automatically from
 * a name the caller gives, a suffix box, and a box for typing the name. On 确定, the three current
 * values become Result; closing any other way leaves Result null. The subclasses only set the
 * title and the automatic name.
 */
using System.Windows.Forms;

namespace GarroRa.Forms.Common.BaoYans
{
    /// <summary>
    /// The older 报验单 name settings: filled by the program (the given name and a suffix) or typed;
    /// 确定 gives the choice in Result.
    /// </summary>
    public class NameSettingForm : Form
    {
        public class ResultModel
        {
            /// <summary>
            /// All three values are returned whatever the check box says, so the caller decides
            /// which of them applies.
            /// </summary>
            public bool AutoFill { get; set; }

            public string AutoFillSubFixx { get; set; }

            public string Text { get; set; }
        }

        public ResultModel Result { get; private set; }

        protected NameSettingForm(string title, string autoName, bool autoFill, string subffix, string text)
        {
            Text = title;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            // The automatic name appears only in the check box's caption and is not part of
            // Result.
            var auto = new CheckBox { Name = "AutoFillCheckBox", Text = "自动填写：" + autoName, Checked = autoFill, AutoSize = true, Top = 10, Left = 10 };
            var suffix = new TextBox { Name = "SubffixTextBox", Text = subffix, Top = 40, Left = 10, Width = 380 };
            var manual = new TextBox { Name = "TextTextBox", Text = text, Top = 70, Left = 10, Width = 380 };
            var ok = new Button { Name = "OkButton", Text = "确定", DialogResult = DialogResult.OK, Top = 105, Left = 230 };
            // Result is built in the click handler, before the OK DialogResult closes the form.
            ok.Click += (sender, e) => Result = new ResultModel { AutoFill = auto.Checked, AutoFillSubFixx = suffix.Text, Text = manual.Text };
            var cancel = new Button { Name = "CancelButton", Text = "取消", DialogResult = DialogResult.Cancel, Top = 105, Left = 315 };
            Controls.AddRange(new Control[] { auto, suffix, manual, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(400, 140);
        }
    }

    public class TableNameSettingForm : NameSettingForm
    {
        public TableNameSettingForm(string fbfxName, bool autoFill, string subffix, string text)
            : base("表格名称设置", fbfxName, autoFill, subffix, text) { }
    }

    public class WorkNameSettingForm : NameSettingForm
    {
        public WorkNameSettingForm(string fbfxName, bool autoFill, string subffix, string text)
            : base("工程名称设置", fbfxName, autoFill, subffix, text) { }
    }

    public class WorkNameWithPartSettingForm : NameSettingForm
    {
        /// <summary>
        /// The part name and the name are joined with no separator. For example, K1 and 路基 are
        /// shown as K1路基.
        /// </summary>
        public WorkNameWithPartSettingForm(string partName, string fbfxName, bool autoFill, string subffix, string text)
            : base("工程名称设置", partName + fbfxName, autoFill, subffix, text) { }
    }

    public class WorkNameWithPartWithoutTableNameSettingForm : NameSettingForm
    {
        public WorkNameWithPartWithoutTableNameSettingForm(string partName, bool autoFill, string subffix, string text)
            : base("工程名称设置", partName, autoFill, subffix, text) { }
    }
}
