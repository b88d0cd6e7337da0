using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.Logging;
using SyroRex.Utils;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace SyroRex.WinForm.Forms
{
    /// <summary>
    /// A modal window with one progress bar that runs a piece of work on a worker thread.
    /// <para>The work reports progress with progressReport(percent, text), -1 meaning a running bar
    /// with no known end, and polls checkCancel(). Complete, error and cancel run on the UI thread
    /// before Start returns. Start may be called again from inside a running work: the new window
    /// then opens on the UI thread, and the calling work waits for it.</para>
    /// </summary>
    public class ProgressTaskForm : Form
    {
        public delegate void WorkHandler(XAction<int, string> progressReport, XFunc<bool> checkCancel, Form form);

        public delegate void CompleteHandler(Form form);

        /// <summary>
        /// Without one, a BizException shows its message; any other exception shows its message
        /// and goes to the log.
        /// </summary>
        public delegate void ErrorHandler(Exception exception, Form form);

        public delegate void CancelHandler(Form form);

        public static void Start(string title, bool cancelable, WorkHandler workHandler, CompleteHandler completeHandler = null
            , ErrorHandler errorHandler = null, CancelHandler cancelHandler = null, ILog log = null, int formWidth = 500)
        {
            // From a running work, the new window opens over that work's window, which stays open
            // while the work runs; from elsewhere, over the newest open window.
            Form uiForm = _workerForm;
            if (uiForm == null)
            {
                var openForms = Application.OpenForms;
                uiForm = openForms.Count > 0 ? openForms[openForms.Count - 1] : null;
            }
            if (uiForm != null && uiForm.InvokeRequired)
            {
                uiForm.Invoke(new XAction(() => Start(title, cancelable, workHandler, completeHandler, errorHandler, cancelHandler, log, formWidth)));
                return;
            }
            using (var f = new ProgressTaskForm(title, cancelable, formWidth, workHandler, completeHandler, errorHandler, cancelHandler, log))
            {
                f.StartPosition = FormStartPosition.CenterScreen;
                f.ShowDialog();
            }
        }

        private readonly WorkHandler _workHandler;
        private readonly CompleteHandler _completeHandler;
        private readonly ErrorHandler _errorHandler;
        private readonly CancelHandler _cancelHandler;
        private readonly ILog _log;

        /// <summary>The window whose work runs on this thread.</summary>
        [ThreadStatic]
        private static ProgressTaskForm _workerForm;

        private volatile bool _cancelRequested;
        /// <summary>Set once the work has seen a cancel request through checkCancel.</summary>
        private volatile bool _cancelled;
        private bool _finished;

        private readonly Label TitleLabel;
        private readonly Label StatusLabel;
        private readonly ProgressBar ProgressBar;
        private readonly Button CancelTaskButton;

        private ProgressTaskForm(string title, bool cancelable, int width, WorkHandler workHandler, CompleteHandler completeHandler
            , ErrorHandler errorHandler, CancelHandler cancelHandler, ILog log)
        {
            _workHandler = workHandler;
            _completeHandler = completeHandler;
            _errorHandler = errorHandler;
            _cancelHandler = cancelHandler;
            _log = log;

            TitleLabel = new Label { Dock = DockStyle.Top, Height = 30, TextAlign = ContentAlignment.MiddleCenter, Text = title, Font = new Font(Font.FontFamily, 12F, FontStyle.Bold) };
            StatusLabel = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleCenter };
            ProgressBar = new ProgressBar { Dock = DockStyle.Top, Height = 23, Minimum = 0, Maximum = 100 };
            CancelTaskButton = new Button { Dock = DockStyle.Top, Height = 28, Text = "取消", Visible = cancelable };
            CancelTaskButton.Click += CancelTaskButton_Click;

            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            BackColor = Color.White;
            Padding = new Padding(10);
            Controls.Add(CancelTaskButton);
            Controls.Add(ProgressBar);
            Controls.Add(StatusLabel);
            Controls.Add(TitleLabel);
            ClientSize = new Size(width, 20 + TitleLabel.Height + StatusLabel.Height + ProgressBar.Height + (cancelable ? CancelTaskButton.Height + 10 : 0));
            Shown += ProgressTaskForm_Shown;
            FormClosing += ProgressTaskForm_FormClosing;
        }

        private void ProgressTaskForm_Shown(object sender, EventArgs e)
        {
            // The worker starts once the window exists, so its first report can Invoke on it.
            var worker = new Thread(RunWork) { IsBackground = true, Name = "ProgressTaskForm " + Text };
            worker.SetApartmentState(ApartmentState.STA);
            worker.Start();
        }

        private void RunWork()
        {
            Exception error = null;
            _workerForm = this;
            try
            {
                _workHandler(ReportProgress, CheckCancel, this);
            }
            catch (Exception ex)
            {
                error = ex;
            }
            finally
            {
                _workerForm = null;
            }
            BeginInvoke(new XAction(() => Finish(error)));
        }

        private void ReportProgress(int percent, string text)
        {
            this.Invoke(new XAction(() =>
            {
                if (percent == -1)
                {
                    if (ProgressBar.Style != ProgressBarStyle.Marquee)
                        ProgressBar.Style = ProgressBarStyle.Marquee;
                }
                else
                {
                    if (ProgressBar.Style != ProgressBarStyle.Blocks)
                        ProgressBar.Style = ProgressBarStyle.Blocks;
                    ProgressBar.Value = Math.Max(0, percent.IfGtBecome(100, 100));
                }
                if (StatusLabel.Text != (text ?? string.Empty))
                    StatusLabel.Text = text;
            }));
        }

        private bool CheckCancel()
        {
            if (_cancelRequested)
                _cancelled = true;
            return _cancelRequested;
        }

        private void Finish(Exception error)
        {
            _finished = true;
            try
            {
                if (error != null)
                {
                    if (_errorHandler != null)
                        _errorHandler(error, this);
                    else if (error is BizException)
                        MessageBox.Show(this, error.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                    {
                        MessageBox.Show(this, "应用程序异常：" + error.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        if (_log != null)
                            _log.Error(error);
                    }
                }
                else if (_cancelled)
                {
                    if (_cancelHandler != null)
                        _cancelHandler(this);
                }
                else if (_completeHandler != null)
                {
                    _completeHandler(this);
                }
            }
            finally
            {
                // Ending the modal loop through DialogResult: under Mono, Close() does nothing while
                // another modal window is still the active one (a nested window that has just shut).
                DialogResult = DialogResult.OK;
            }
        }

        private void CancelTaskButton_Click(object sender, EventArgs e)
        {
            // Only a request: the window stays until the work polls checkCancel and returns.
            _cancelRequested = true;
            CancelTaskButton.Enabled = false;
            CancelTaskButton.Text = "正在取消...";
        }

        private void ProgressTaskForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window closes only when the work is over.
            if (!_finished)
                e.Cancel = true;
        }
    }
}
