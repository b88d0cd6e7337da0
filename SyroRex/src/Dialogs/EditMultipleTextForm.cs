/*
 * Lets the user edit a list of strings as lines in a multiline box. The constructor joins the
 * given array into the box. The submit click splits the text back into lines, passes them to the
 * optional validation action, then stores them in Content and closes with OK.
 */
using SyroRex.Data.Validations;
using SyroRex.Delegates;
using SyroRex.Extensions;
using System;
using System.Linq;
using System.Windows.Forms;

namespace SyroRex.WinForm.Dialogs
{
    public partial class EditMultipleTextForm : DialogBase
    {

        public string[] Content { get; private set; }

        protected override bool HandleEnterKey
        {
            get { return false; }
        }

        protected override bool HandleEscKey { get { return true; } }

        private XAction<Form, string[]> _validationAction;

        public EditMultipleTextForm(string[] values=null,XAction<Form,string[]> validationAction=null)
        {
            _validationAction = validationAction;
            InitializeComponent();
            if (values != null && values.Length> 0) ContentTextBox.Text = string.Join(Environment.NewLine, values);
        }

        private void SubmitButton_Click(object sender, EventArgs e)
        {
            // Splits on CR and on LF separately and drops empty pieces, so "a\r\n\r\nb" gives
            // ["a","b"], but lines holding only spaces stay.
            var lines = ContentTextBox.Text.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (_validationAction != null) _validationAction(this, lines);
            Content = lines;
            DialogResult = DialogResult.OK;
        }

        private void MultipleTextForm_Shown(object sender, EventArgs e)
        {
            ContentTextBox.Focus();
        }
    }
}
