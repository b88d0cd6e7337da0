/*
 * A dialog asks for a keyword and offers the given options in an editable combo box. Submit trims
 * the text and, only when the result is not empty, stores it in Keywords and sets DialogResult to
 * OK. Both the button and EnterHandler call Submit.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SyroRex.WinForm.Dialogs;

namespace GarroRa.Forms.Default
{
    public partial class SearchForm : DialogBase
    {
        public SearchForm(List<string> options = null)
        {
            InitializeComponent();
            KeywordsComboBox.DataSource = options;
        }

        string _keywords;

        private void Submit()
        {
            string keywords = KeywordsComboBox.Text?.Trim();
            if (string.IsNullOrEmpty(keywords))
            {
                KeywordsComboBox.Focus();
                return;
            }
            _keywords = keywords;
            DialogResult = DialogResult.OK;
        }

        private void MBSearchForm_Shown(object sender, System.EventArgs e)
        {
            // Clearing the text here keeps the box empty even when options preselect an item.
            KeywordsComboBox.Text = string.Empty;
        }

        private void SubmitButton_Click(object sender, System.EventArgs e)
        {
            Submit();
        }

        protected override void EnterHandler()
        {
            Submit();
        }

        public string Keywords
        {
            get { return _keywords; }
        }
    }
}
