/*
 * A generic dialog for editing a 报验单 name setting part by part, plus four forms that choose which
 * parts appear. The base works on a JSON deep copy of the given model, so typing never changes the
 * caller's object. Each field writes its text into the copy on every change, and the preview shows
 * the text the copy produces. On 确定, the copy's values are written back into the original, which
 * becomes Result. 取消 leaves both unchanged, and Result stays null. Subclasses call AddField in
 * display order after the base constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;
using NYAppCell.BaoYan.Models;

namespace GarroRa.Forms.Common.BaoYanDataSettings
{
    /// <summary>
    /// A 报验单 setting's form: one text box a part of the name, in order, the name it makes below;
    /// 确定 writes the edits into the given setting and gives it in Result.
    /// </summary>
    public class BydSettingsForm<T> : Form where T : class
    {
        /// <summary>
        /// Pairs each text box with the setter that stores its text into the copy. Changed replays
        /// all of them.
        /// </summary>
        private readonly List<Tuple<TextBox, Action<T, string>>> _fields = new List<Tuple<TextBox, Action<T, string>>>();
        private readonly Label _preview = new Label { Name = "PreviewLabel", AutoSize = true };
        private readonly T _model;
        private readonly Func<T, string> _text;

        public T Result { get; private set; }

        protected BydSettingsForm(string title, T model, Func<T, string> text)
        {
            Text = title;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            // The round trip through JSON gives an independent copy, but only members Json.NET
            // serializes survive into it.
            _model = JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(model));
            _text = text;
            var ok = new Button { Name = "OkButton", Text = "确定", DialogResult = DialogResult.OK };
            ok.Click += (sender, e) =>
            {
                // Copies the edited values onto the caller's instance, so a caller keeping its
                // reference sees them even without reading Result. The OK DialogResult closes the
                // form after this runs.
                JsonConvert.PopulateObject(JsonConvert.SerializeObject(_model), model);
                Result = model;
            };
            var cancel = new Button { Name = "CancelButton", Text = "取消", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(_preview);
            // The preview is added before the buttons, and both dock to the bottom, so the preview
            // sits just above the button row.
            _preview.Dock = DockStyle.Bottom;
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(420, 200);
        }

        protected void AddField(string name, string label, string value, Action<T, string> set)
        {
            // Fields stack 30 pixels apart from 12, so the third field's box sits at 72 and its
            // label at 75.
            int top = 12 + _fields.Count * 30;
            var box = new TextBox { Name = name, Text = value, Left = 90, Top = top, Width = 310 };
            box.TextChanged += (sender, e) => Changed();
            Controls.Add(new Label { Text = label, AutoSize = true, Left = 10, Top = top + 3 });
            Controls.Add(box);
            _fields.Add(Tuple.Create(box, set));
            // Runs once per added field, so the preview is right from the start.
            Changed();
        }

        private void Changed()
        {
            // Every box is reapplied on any change, so the copy always matches all boxes, not only
            // the one edited.
            _fields.ForEach(f => f.Item2(_model, f.Item1.Text));
            _preview.Text = "填写为：" + _text(_model);
        }
    }

    public class TableNameSettingsWithTableNameAndAdditionalContentForm : BydSettingsForm<BydTableNameDataSettings>
    {
        public TableNameSettingsWithTableNameAndAdditionalContentForm(BydTableNameDataSettings model)
            : base("表格名称设置", model, m => m.GetText())
        {
            AddField("TableNameTextBox", "表格名称", model.TableName, (m, v) => m.TableName = v);
            AddField("AdditionalContentTextBox", "附加内容", model.AdditionalContent, (m, v) => m.AdditionalContent = v);
        }
    }

    public class WorkNameSettingsWithAllForm : BydSettingsForm<BydWorkNameDataSettings>
    {
        public WorkNameSettingsWithAllForm(BydWorkNameDataSettings model)
            : base("工程名称设置", model, m => m.GetText())
        {
            AddField("WorkNameTextBox", "工程名称", model.WorkName, (m, v) => m.WorkName = v);
            AddField("AdditionalContentTextBox", "附加内容", model.AdditionalContent, (m, v) => m.AdditionalContent = v);
        }
    }

    /// <summary>
    /// The initial texts come from the original model, which equals the copy at this point because
    /// the base constructor just made it.
    /// </summary>
    public class WorkNameSettingsWithPartNameAndAdditionalContentForm : BydSettingsForm<BydWorkNameDataSettings>
    {
        public WorkNameSettingsWithPartNameAndAdditionalContentForm(BydWorkNameDataSettings model)
            : base("工程名称设置", model, m => m.GetText())
        {
            AddField("WorkNameTextBox", "工程名称", model.WorkName, (m, v) => m.WorkName = v);
            AddField("PartNameTextBox", "部位", model.PartName, (m, v) => m.PartName = v);
            AddField("AdditionalContentTextBox", "附加内容", model.AdditionalContent, (m, v) => m.AdditionalContent = v);
        }
    }

    public class WorkNameSettingsWithTableNameAndAdditionalContentForm : BydSettingsForm<BydWorkNameDataSettings>
    {
        public WorkNameSettingsWithTableNameAndAdditionalContentForm(BydWorkNameDataSettings model)
            : base("工程名称设置", model, m => m.GetText())
        {
            AddField("WorkNameTextBox", "工程名称", model.WorkName, (m, v) => m.WorkName = v);
            AddField("TableNameTextBox", "表格名称", model.TableName, (m, v) => m.TableName = v);
            AddField("AdditionalContentTextBox", "附加内容", model.AdditionalContent, (m, v) => m.AdditionalContent = v);
        }
    }
}
