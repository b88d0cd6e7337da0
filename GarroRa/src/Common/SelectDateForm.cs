/*
 * Shows a single-date calendar; 确定 stores the chosen day in Tag as a DateTime and closes with
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace GarroRa.Forms.Common
{
    /// <summary>选择日期: a calendar; 确定 gives the chosen date in Tag.</summary>
    public class SelectDateForm : Form
    {
        private readonly MonthCalendar Calendar;

        public SelectDateForm()
        {
            Text = "选择日期";
            Name = "SelectDateForm";
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Calendar = new MonthCalendar { Name = "Calendar", MaxSelectionCount = 1, Dock = DockStyle.Top };
            var okButton = new Button { Name = "OkButton", Text = "确定", Dock = DockStyle.Bottom };
            okButton.Click += (sender, e) =>
            {
                // .Date drops any time part, so Tag holds midnight of the chosen day; closing from
                // the title bar leaves Tag unset.
                Tag = Calendar.SelectionStart.Date;
                DialogResult = DialogResult.OK;
            };
            Controls.Add(Calendar);
            Controls.Add(okButton);
            // Sized after both controls exist, so the window fits the calendar's own size plus the
            // button, with an 8-pixel margin.
            ClientSize = new System.Drawing.Size(Calendar.Width + 8, Calendar.Height + okButton.Height + 8);
        }
    }
}
