/*
 * Edits one title in a dialog. The constructor fills the text box from the given data and builds
 * the layout. Enter trims the text and passes it to the validator, which refuses by throwing; only
 * then are Data set and OK returned.
 */
using System;
using System.Windows.Forms;
using SyroRex.WinForm.Dialogs;
using GarroRa.Forms.Common;

namespace GarroRa.Forms.Self.Mb.MbManager
{
    /// <summary>The title of a 报验单 template node; OK runs the validator (it throws to refuse) and closes with Data set.</summary>
    public class NodeEditForm2 : DialogBase
    {
        public class DataModel
        {
            public string Title { get; set; }
        }

        private readonly Action<DataModel> _validator;
        private readonly TextBox TitleTextBox = new TextBox();

        public DataModel Data { get; private set; }

        /// <summary>
        /// A new DataModel has a null Title, so the box starts empty.
        /// </summary>
        public NodeEditForm2(Action<DataModel> validator) : this(new DataModel(), validator)
        {
        }

        public NodeEditForm2(DataModel data, Action<DataModel> validator)
        {
            _validator = validator;
            TitleTextBox.Text = data.Title;
            NodeEditLayout.Build(this, new[] { "标题" }, new Control[] { TitleTextBox }, EnterHandler);
        }

        protected override void EnterHandler()
        {
            // Trimming turns "  A1 " into "A1" before validation.
            var data = new DataModel { Title = TitleTextBox.Text.Trim() };
            // If the validator throws, the next two lines are skipped, so Data keeps its old value
            // and the result is not set to OK.
            _validator?.Invoke(data);
            Data = data;
            DialogResult = DialogResult.OK;
        }
    }
}
