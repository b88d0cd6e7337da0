/*
 * A format editor with one extra button that replaces the text with the record format passed in,
 * or with empty text when that is null. 确定 still decides whether the result is kept.
 */
using System.Windows.Forms;

namespace NYAppCommon.Forms.Common
{
    /// <summary>检验批检查记录全数格式; "同检查记录格式" takes the record format the dialog was given.</summary>
    public class JianCheckRecordAllCapacityFormatSetForm : FormatSetForm
    {
        public JianCheckRecordAllCapacityFormatSetForm(string format, string recordFormat) : base("检验批检查记录全数格式", format)
        {
            var sameButton = new Button { Name = "SameAsRecordButton", Text = "同检查记录格式", AutoSize = true };
            sameButton.Click += (sender, e) => FormatTextBox.Text = recordFormat ?? "";
            ButtonPanel.Controls.Add(sameButton);
        }
    }
}
