/*
 * Shows a single-line text prompt with a caption label, an optional description, and OK and Cancel
 * buttons. Every constructor goes through Init, which builds and fills the controls. The Shown
 * handler then lays them out again from the label's measured width. The OK click and EnterHandler
 * both call Submit, which runs at most one validator and closes with OK only when it passes.
 * Cancel closes through the DialogResult set in the designer, without validation.
 */
using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.Extensions;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SyroRex.WinForm.Dialogs
{
    public partial class EditTextDialog : DialogBase
    {

        /// <summary>
        /// No constructor sets both of these. Submit checks the function first.
        /// </summary>
        private XFunc<bool, string> _validateFunc;
        private Action<string> _validateAction;

        /// <summary>
        /// InitializeComponent must run before the controls are touched, because they are created
        /// there. A null or empty description hides the description label, and the Shown layout
        /// then leaves that row out.
        /// </summary>
        private void Init(string title, string label, string value, string description = null)
        {
            InitializeComponent();
            Text = title;
            Label.Text = label;
            TextBox.Text = value;
            if (!string.IsNullOrEmpty(description)) DescriptionLabel.Text = description;
            else DescriptionLabel.Visible = false;

        }

        public EditTextDialog(string title, string label)
        {
            Init(title, label, null, null);
        }

        public EditTextDialog(string title, string label, string value)
        {
            Init(title, label, value, null);
        }

        public EditTextDialog(string title, string label, string value, string description)
        {
            Init(title, label, value, description);
        }

        public EditTextDialog(string title, string label, string value, XFunc<bool, string> validateFunc)
        {
            Init(title, label, value);
            _validateFunc = validateFunc;
        }

        public EditTextDialog(string title, string label, string value, Action<string> validateAction)
        {
            Init(title, label, value);
            _validateAction = validateAction;
        }
        
        public EditTextDialog(string title, string label, string value, string description, Action<string> validateAction)
        {
            Init(title, label, value, description);
            _validateAction = validateAction;
        }

        void Submit()
        {
            // A false result leaves the dialog open and puts focus back on the box. Only
            // BizException is caught and shown; other exceptions from the action propagate.
            if (_validateFunc != null)
            {
                if (_validateFunc(Content))
                {
                    DialogResult = DialogResult.OK;
                }
                else TextBox.Focus();
            }
            else if (_validateAction != null)
            {
                try
                {
                    _validateAction(Content);
                    DialogResult = DialogResult.OK;
                }
                catch (BizException ex)
                {
                    MessageBox.Show(this, ex.Message);
                    TextBox.Focus();
                }
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

		private void EditTextDialog_Shown(object sender, EventArgs e)
		{
            // Uses the label's measured width: a label at X 10 with width 29 puts the box at X 44.
            // Each row below follows with a 10-pixel gap.
            TextBox.Location = new Point(Label.Location.X + Label.Width + 5, TextBox.Location.Y);
            if (DescriptionLabel.Visible)
            {
                DescriptionLabel.Location = new Point(TextBox.Location.X, TextBox.Location.Y + TextBox.Height+10);
                SubmitButton.Location = new Point(DescriptionLabel.Location.X, DescriptionLabel.Location.Y+ DescriptionLabel.Height+10);
            }
            else
            {
                SubmitButton.Location = new Point(TextBox.Location.X, TextBox.Location.Y + TextBox.Height + 10);
            }
            CancelButton.Location = new Point(SubmitButton.Location.X + SubmitButton.Width + 10, SubmitButton.Location.Y);
            // The form is sized to the box's right edge plus its margins and 20 pixels, and to the
            // button row's bottom plus its margins and 40 pixels.
            Width = TextBox.Location.X + TextBox.Width + TextBox.Margin.Left + TextBox.Margin.Right + 20;
            Height = SubmitButton.Location.Y + SubmitButton.Height + SubmitButton.Margin.Top + SubmitButton.Margin.Bottom + 40;
            TextBox.Focus();
		}

		private void SubmitButton_Click(object sender, EventArgs e)
        {
            Submit();
        }

        protected override void EnterHandler()
        {
            Submit();
        }

        /// <summary>
        /// Reads and writes the box directly, so validators receive the current text.
        /// </summary>
        public string Content
        {
            get { return TextBox.Text; }
            set { TextBox.Text = value; }
        }
    }
}
