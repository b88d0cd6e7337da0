/*
 * Shows a borderless modal dialog with a title, a status line, two progress bars and an optional
 * cancel button while a caller-supplied work delegate runs on a BackgroundWorker. Start builds the
 * form and blocks in ShowDialog, and the Shown event then starts the worker, so work never begins
 * before the window is on screen. The work delegate receives two callbacks: a progress callback
 * that marshals bar and text updates onto the UI thread, and a cancel check that marks the run as
 * cancelled. When the worker ends, at most one of the error, cancel or completion callbacks runs
 * on the UI thread and the form closes, while FormClosing refuses to close as long as the worker
 * is busy. Mouse-down on the form and most of its panels and labels lets the user drag the window.
 */
using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.Logging;
using SyroRex.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroRex.WinForm.Forms
{
    /// <summary>
    /// 自动漂移的阻塞式任务处理窗口
    /// <para>功能：显示任务执行的进度，任务完成状态</para>
    /// <para>请注意：此窗口以阻塞的方式打开，并且可以选择是否执行多线程（后台线程）来处理数据(如果是非UI线程则可能出现线程冲突问题)</para>
    /// </summary>
    public class DoubleProgressTaskForm : Form
    {
        /// <summary>
        /// 启动窗口（用于计算执行之前的回调,带返回值）
        /// </summary>
        public static void Start(string title, bool cancelable, WorkWithResultHandler workHandler, WithResultCompleteHandler completeHanlder
            , ErrorHandler errorHandler = null, CancelHandler cancelHandler = null, ILog log = null, int formWidth = 500)
        {
            // The with-result constructor stores the delegates, and CenterScreen is set before
            // ShowDialog, which blocks the caller until one of the completion paths calls Close.
            var f = new DoubleProgressTaskForm(title, cancelable, formWidth, workHandler, completeHanlder, errorHandler, cancelHandler, log);
            f.StartPosition = FormStartPosition.CenterScreen;
            f.ShowDialog();
        }

        /// <summary>
        /// 启动窗口（用于不需要计算执行之前的回调,不带返回值）
        /// </summary>
        public static void Start(string title, bool cancelable, WorkWithoutResultHandler workHandler, WithoutResultCompleteHandler completeHanlder
            , ErrorHandler errorHandler = null, CancelHandler cancelHandler = null, ILog log = null, int formWidth = 500)
        {
            // Same flow as the overload above, but the work delegate returns nothing and the
            // completion callback receives only the form.
            var f = new DoubleProgressTaskForm(title, cancelable, formWidth, workHandler, completeHanlder, errorHandler, cancelHandler, log);
            f.StartPosition = FormStartPosition.CenterScreen;
            f.ShowDialog();
        }

        /// <summary>
        /// The setter mirrors the caption into TitleLabel, because the borderless layout shows the
        /// title only through that label. The constructor assigns Text after InitializeComponent,
        /// when TitleLabel already exists.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                this.TitleLabel.Text = value;
            }
        }

        /// <summary>
        /// Created in the Shown handler, so it is null until the form is first shown, which is why
        /// FormClosing checks it for null.
        /// </summary>
        private BackgroundWorker _backgroundWorker;

        //这两个用于internal线程处理

        /// <summary>
        /// 在工作线程上传递，独立于窗口进度的数据线程方法
        /// </summary>
        public delegate void WorkWithoutResultHandler(XAction<int, int, string> progressReport, XFunc<bool> checkCancel, Form form);

        /// <summary>
        /// Which of the two work delegates gets set depends on which constructor ran, and DoWork
        /// tries the with-result one first.
        /// </summary>
        private WorkWithoutResultHandler _workWithoutResultHandler;

        /// <summary>
        /// 线程执行完成后的，在窗口线程上传递，而不是数据线程上传递，否则出现错误
        /// </summary>
        public delegate void WithoutResultCompleteHandler(Form form);
        /// <summary>
        /// Called on the UI thread from RunWorkerCompleted, and only when the run neither failed
        /// nor was marked cancelled.
        /// </summary>
        private WithoutResultCompleteHandler _withoutResultCompleteHanlder;

        //这两个用于结果线程处理
        /// <summary>
        /// 在工作线程上传递，独立于窗口进度的数据线程方法(可选)
        /// <para>delegate bool XFunc(); 检查是否取消的delegate,如果是true则结束</para>
        /// </summary>
        public delegate object WorkWithResultHandler(XAction<int, int, string> progressReport, XFunc<bool> checkCancel, Form form);
        private WorkWithResultHandler _workWithResultHandler;

        /// <summary>
        /// 线程执行完成后的，在窗口线程上传递，而不是数据线程上传递，否则出现错误
        /// </summary>
        public delegate void WithResultCompleteHandler(object result, Form form);
        /// <summary>
        /// Receives the work delegate's return value, which DoWork stores in the worker's Result.
        /// </summary>
        private WithResultCompleteHandler _withResultCompleteHanlder;

        /// <summary>
        /// 线程过程中出现的异常
        /// <para> 如果不自定义，则当出现 BizException 时自动弹出Message消息，当其它异常时弹出Message消息并记录日志</para>
        /// </summary>
        public delegate void ErrorHandler(Exception excption, Form form);
        /// <summary>
        /// When null, RunWorkerCompleted falls back to a message box and, for exceptions other than
        /// BizException, to logging through _log.
        /// </summary>
        private ErrorHandler _errorHandler;

        /// <summary>
        /// 线程被取消的回调
        /// </summary>
        public delegate void CancelHandler(Form form);
        /// <summary>
        /// Runs only if the work delegate saw a pending cancel through checkCancel. Clicking cancel
        /// alone does not make the run count as cancelled.
        /// </summary>
        private CancelHandler _cancelHandler;

        /// <summary>
        /// May be null, and it is used only by the default error path.
        /// </summary>
        private ILog _log;
        /// <summary>
        /// 构建此窗口
        /// </summary>
        /// <param name="title"></param>
        /// <param name="cancelable"></param>
        /// <param name="width">控件宽度</param>
        /// <param name="workHandler"></param>
        private DoubleProgressTaskForm(string title, bool cancelable, int width, WorkWithResultHandler workHandler
            , WithResultCompleteHandler completeHanlder, ErrorHandler errorHandler, CancelHandler cancelHandler, ILog log)
            : this(title, cancelable, width, errorHandler, cancelHandler, log)
        {
            // The shared constructor has already run, so the layout and the common handlers are in
            // place before the work delegates are stored.
            _workWithResultHandler = workHandler;
            _withResultCompleteHanlder = completeHanlder;
        }

        private DoubleProgressTaskForm(string title, bool cancelable, int width, WorkWithoutResultHandler workHandler
                , WithoutResultCompleteHandler completeHanlder, ErrorHandler errorHandler, CancelHandler cancelHandler, ILog log)
            : this(title, cancelable, width, errorHandler, cancelHandler, log)
        {
            _workWithoutResultHandler = workHandler;
            _withoutResultCompleteHanlder = completeHanlder;
        }

        private DoubleProgressTaskForm(string title, bool cancelable, int width
            , ErrorHandler errorHandler, CancelHandler cancelHandler, ILog log)
        {
            InitializeComponent();

            // This goes through the Text override, so TitleLabel shows the title, and the status
            // line starts empty instead of showing the designer's placeholder text.
            Text = title;
            StatusLabel.Text = string.Empty;

            CancelButtonPanel.Visible = false;
            // The height is fixed at 160 without the cancel row. When cancelable is true, it grows
            // by the panel's height, e.g. 160 + 28 = 188 with the designer size.
            Height = 160;
            Width = width;
            if (cancelable)
            {
                CancelButtonPanel.Visible = true;
                Height += CancelButtonPanel.Height;
            }

            _errorHandler = errorHandler;
            _cancelHandler = cancelHandler;
            _log = log;
        }

        /// <summary>
        /// 当窗口显示后，开始执行工作线程
        /// </summary>
        private void TaskWaitingForm_Shown(object sender, EventArgs e)
        {
            // A fresh worker is built on each Shown event. WorkerSupportsCancellation must be
            // true, or the CancelAsync calls below would throw.
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.WorkerSupportsCancellation = true;
            _backgroundWorker.DoWork += (s1, e1) =>
                {
                    BackgroundWorker worker = s1 as BackgroundWorker;

                    // This progress callback is handed to the work delegate, and Invoke runs each
                    // update on the UI thread and blocks the worker until the update is applied. A
                    // value of -1 switches a bar to marquee, and any other value switches it back
                    // to blocks and sets the value. percent1 drives ProgressBar1, which sits in
                    // the lower panel, and percent2 drives the upper ProgressBar2.
                    XAction<int, int, string> progressReport = (percent1, percent2, text) =>
                        {
                            this.Invoke(new XAction(() =>
                                    {
                                        //不确定的进度
                                        if (percent1 == -1)
                                        {
                                            if (this.ProgressBar1.Style != ProgressBarStyle.Marquee)
                                                this.ProgressBar1.Style = ProgressBarStyle.Marquee;
                                        }
                                        else
                                        {
                                            if (this.ProgressBar1.Style != ProgressBarStyle.Blocks)
                                                this.ProgressBar1.Style = ProgressBarStyle.Blocks;
                                            // The value passes through IfGtBecome with 100 and 100
                                            // before it reaches the bar, whose range is the
                                            // default 0 to 100.
                                            this.ProgressBar1.Value = percent1.IfGtBecome<int>(100, 100);
                                        }

                                        if (percent2 == -1)
                                        {
                                            if (this.ProgressBar2.Style != ProgressBarStyle.Marquee)
                                                this.ProgressBar2.Style = ProgressBarStyle.Marquee;
                                        }
                                        else
                                        {
                                            if (this.ProgressBar2.Style != ProgressBarStyle.Blocks)
                                                this.ProgressBar2.Style = ProgressBarStyle.Blocks;
                                            this.ProgressBar2.Value = percent2.IfGtBecome<int>(100, 100);
                                        }
                                        // The label is reassigned only when the text changed, so
                                        // repeated reports with the same message don't relabel it.
                                        if (this.StatusLabel.Text != text)
                                            this.StatusLabel.Text = text;
                                    }));
                        };

                    // Setting e1.Cancel here is what makes RunWorkerCompleted see Cancelled. A
                    // work delegate that never calls this check runs to its end and takes the
                    // completion path, even after cancel was requested.
                    XFunc<bool> checkCancel = () =>
                        {
                            if (worker.CancellationPending == true)
                            {
                                e1.Cancel = true;
                                return true;
                            }
                            else
                                return false;
                        };

                    // With-result work wins if both delegates are set. If neither is set, the
                    // exception comes back as e1.Error in RunWorkerCompleted.
                    if (_workWithResultHandler != null)
                        e1.Result = _workWithResultHandler(progressReport, checkCancel, this);
                    else if (_workWithoutResultHandler != null)
                        _workWithoutResultHandler(progressReport, checkCancel, this);
                    else
                        throw new InvalidOperationException();
                };

            _backgroundWorker.WorkerReportsProgress = true;
            // Raised on the UI thread after DoWork ends. Errors are checked first, then
            // cancellation, then normal completion, and each custom callback runs inside
            // try/finally, so the form closes even if the callback throws.
            _backgroundWorker.RunWorkerCompleted += (s1, e1) =>
                {
                    if (e1.Error != null)
                    {
                        if (_errorHandler != null)
                        {
                            try
                            {
                                _errorHandler(e1.Error, this);
                            }
                            finally
                            {
                                Close();
                            }
                        }
                        else
                        {
                            // Default error path: BizException messages are shown as they are,
                            // while other exceptions get a prefix and are logged when a log was
                            // supplied.
                            if (e1.Error is BizException)
                                MessageBox.Show(this, e1.Error.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            else
                            {
                                MessageBox.Show(this, "应用程序异常：" + e1.Error.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                if (_log != null)
                                {
                                    _log.Error(e1.Error);
                                }
                            }
                            Close();
                        }
                    }
                    else
                    {
                        if (e1.Cancelled)
                        {
                            if (_cancelHandler != null)
                            {
                                try
                                {
                                    _cancelHandler(this);
                                }
                                finally
                                {
                                    Close();
                                }
                            }
                            else
                                Close();
                        }
                        else
                        {
                            // Result is read only on this path, after errors and cancellation have
                            // been ruled out.
                            if (_withResultCompleteHanlder != null)
                            {
                                try
                                {
                                    _withResultCompleteHanlder(e1.Result, this);
                                }
                                finally { Close(); }
                            }
                            else if (_withoutResultCompleteHanlder != null)
                            {
                                try
                                {
                                    _withoutResultCompleteHanlder(this);
                                }
                                finally { Close(); }
                            }
                            else
                                Close();
                        }
                    }
                };
            // Starts DoWork on a thread-pool thread and returns at once, so the Shown handler does
            // not block the UI thread.
            _backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// 当窗口即将关闭时，将工作线程请求终止
        /// </summary>
        private void TaskWaitingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // By the time RunWorkerCompleted runs, the worker is no longer busy, so the Close
            // calls there get through. Any earlier close attempt becomes a cancel request and is
            // refused.
            if (_backgroundWorker != null && _backgroundWorker.IsBusy)
            {
                // The guard keeps repeated close attempts from issuing the cancel request again.
                if (_backgroundWorker.CancellationPending == false)
                    _backgroundWorker.CancelAsync();
                // While the job is running the form stays open; the completion handler closes it.
                e.Cancel = true;
            }
        }

        private void CancelButton2_MouseUp(object sender, MouseEventArgs e)
        {
            // This only requests cancellation, and the form stays open until DoWork returns and
            // RunWorkerCompleted closes it.
            _backgroundWorker.CancelAsync();
        }

        #region move the form

        /// <summary>
        /// 释放鼠标
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        //附加一个消息，用作移动无边框窗体时使用
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        //重写一些系统的事件，使无边框的窗体能移动位置
        private void DoubleProgressTaskForm_MouseDown(object sender, MouseEventArgs e)
        {
            // Releasing the capture first lets Windows take over the move started by SendMessage.
            // Each MouseDown handler below repeats the same two calls, so most parts of the dialog
            // can be used to drag it.
            ReleaseCapture();
            SendMessage(this.Handle, 0x112, 0xF009 + 0x0002, 0);
        }

        /// <summary>
        /// panel2 covers almost the whole window inside the one-pixel frame left by panel1's
        /// padding.
        /// </summary>
        private void panel2_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(this.Handle, 0x112, 0xF009 + 0x0002, 0);
        }

        private void ContentPanel_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(this.Handle, 0x112, 0xF009 + 0x0002, 0);
        }

        /// <summary>
        /// The progress bars inside these panels have no MouseDown handler, so a drag starts only
        /// from the panel strip below each bar.
        /// </summary>
        private void ProgressPanel1_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(this.Handle, 0x112, 0xF009 + 0x0002, 0);
        }

        private void ProgressPanel2_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(this.Handle, 0x112, 0xF009 + 0x0002, 0);
        }

        /// <summary>
        /// CancelButton2 itself has only a MouseUp handler, so pressing the button does not start a
        /// drag.
        /// </summary>
        private void CancelButtonPanel_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(this.Handle, 0x112, 0xF009 + 0x0002, 0);
        }

        private void TitleLabel_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(this.Handle, 0x112, 0xF009 + 0x0002, 0);
        }

        private void StatusLabel_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(this.Handle, 0x112, 0xF009 + 0x0002, 0);
        }

        #endregion 

        //
        //override
        //
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // base.OnMouseDown raises the MouseDown event, which InitializeComponent also wires to
            // DoubleProgressTaskForm_MouseDown, and the drag routine is then called directly as
            // well.
            base.OnMouseDown(e);
            this.DoubleProgressTaskForm_MouseDown(this, e);
        }

        #region constructor

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// panel1 fills the form with a colored background, and its one-pixel padding shows as a
        /// frame around the white panel2.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel CancelButtonPanel;
        private System.Windows.Forms.Button CancelButton2;
        private System.Windows.Forms.Panel ProgressPanel2;
        private System.Windows.Forms.Panel ProgressPanel1;
        /// <summary>
        /// ProgressBar2 lives in ProgressPanel1 and ProgressBar1 in ProgressPanel2, and the bottom
        /// docking places ProgressPanel1 above ProgressPanel2.
        /// </summary>
        private System.Windows.Forms.ProgressBar ProgressBar2;
        private System.Windows.Forms.ProgressBar ProgressBar1;
        private System.Windows.Forms.Panel ContentPanel;
        private System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.Label TitleLabel;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ContentPanel = new System.Windows.Forms.Panel();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.ProgressPanel1 = new System.Windows.Forms.Panel();
            this.ProgressBar2 = new System.Windows.Forms.ProgressBar();
            this.ProgressPanel2 = new System.Windows.Forms.Panel();
            this.ProgressBar1 = new System.Windows.Forms.ProgressBar();
            this.CancelButtonPanel = new System.Windows.Forms.Panel();
            this.CancelButton2 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.ProgressPanel1.SuspendLayout();
            this.ProgressPanel2.SuspendLayout();
            this.CancelButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(151)))), ((int)(((byte)(211)))));
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(1);
            this.panel1.Size = new System.Drawing.Size(417, 191);
            this.panel1.TabIndex = 11;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.ContentPanel);
            this.panel2.Controls.Add(this.ProgressPanel1);
            this.panel2.Controls.Add(this.ProgressPanel2);
            this.panel2.Controls.Add(this.CancelButtonPanel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(1, 1);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(10);
            this.panel2.Size = new System.Drawing.Size(415, 189);
            this.panel2.TabIndex = 12;
            this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDown);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.StatusLabel);
            this.ContentPanel.Controls.Add(this.TitleLabel);
            this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel.Location = new System.Drawing.Point(10, 10);
            this.ContentPanel.Name = "ContentPanel";
            this.ContentPanel.Padding = new System.Windows.Forms.Padding(0, 25, 0, 0);
            this.ContentPanel.Size = new System.Drawing.Size(395, 83);
            this.ContentPanel.TabIndex = 17;
            this.ContentPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ContentPanel_MouseDown);
            // 
            // StatusLabel
            // 
            this.StatusLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.StatusLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.StatusLabel.Location = new System.Drawing.Point(0, 47);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(395, 17);
            this.StatusLabel.TabIndex = 16;
            this.StatusLabel.Text = "label1";
            this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.StatusLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StatusLabel_MouseDown);
            // 
            // TitleLabel
            // 
            this.TitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TitleLabel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TitleLabel.Location = new System.Drawing.Point(0, 25);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(395, 22);
            this.TitleLabel.TabIndex = 15;
            this.TitleLabel.Text = "请稍候...";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TitleLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TitleLabel_MouseDown);
            // 
            // ProgressPanel1
            // 
            this.ProgressPanel1.Controls.Add(this.ProgressBar2);
            this.ProgressPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ProgressPanel1.Location = new System.Drawing.Point(10, 93);
            this.ProgressPanel1.Name = "ProgressPanel1";
            this.ProgressPanel1.Size = new System.Drawing.Size(395, 28);
            this.ProgressPanel1.TabIndex = 16;
            this.ProgressPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProgressPanel1_MouseDown);
            // 
            // ProgressBar2
            // 
            this.ProgressBar2.Dock = System.Windows.Forms.DockStyle.Top;
            this.ProgressBar2.Location = new System.Drawing.Point(0, 0);
            this.ProgressBar2.Name = "ProgressBar2";
            this.ProgressBar2.Size = new System.Drawing.Size(395, 23);
            this.ProgressBar2.TabIndex = 14;
            //
            // ProgressPanel2
            // 
            this.ProgressPanel2.Controls.Add(this.ProgressBar1);
            this.ProgressPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ProgressPanel2.Location = new System.Drawing.Point(10, 121);
            this.ProgressPanel2.Name = "ProgressPanel2";
            this.ProgressPanel2.Size = new System.Drawing.Size(395, 30);
            this.ProgressPanel2.TabIndex = 15;
            this.ProgressPanel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProgressPanel2_MouseDown);
            // 
            // ProgressBar1
            // 
            this.ProgressBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ProgressBar1.Location = new System.Drawing.Point(0, 0);
            this.ProgressBar1.Name = "ProgressBar1";
            this.ProgressBar1.Size = new System.Drawing.Size(395, 23);
            this.ProgressBar1.TabIndex = 15;
            // 
            // CancelButtonPanel
            // 
            this.CancelButtonPanel.Controls.Add(this.CancelButton2);
            this.CancelButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.CancelButtonPanel.Location = new System.Drawing.Point(10, 151);
            this.CancelButtonPanel.Name = "CancelButtonPanel";
            this.CancelButtonPanel.Size = new System.Drawing.Size(395, 28);
            this.CancelButtonPanel.TabIndex = 14;
            this.CancelButtonPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CancelButtonPanel_MouseDown);
            // 
            // CancelButton2
            // 
            this.CancelButton2.Dock = System.Windows.Forms.DockStyle.Top;
            this.CancelButton2.Location = new System.Drawing.Point(0, 0);
            this.CancelButton2.Name = "CancelButton2";
            this.CancelButton2.Size = new System.Drawing.Size(395, 23);
            this.CancelButton2.TabIndex = 12;
            this.CancelButton2.Text = "取消";
            this.CancelButton2.UseVisualStyleBackColor = true;
            this.CancelButton2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CancelButton2_MouseUp);
            // 
            // DoubleProgressTaskForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(417, 191);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Cursor = System.Windows.Forms.Cursors.AppStarting;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DoubleProgressTaskForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TaskWaitingForm_FormClosing);
            this.Shown += new System.EventHandler(this.TaskWaitingForm_Shown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DoubleProgressTaskForm_MouseDown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.ProgressPanel1.ResumeLayout(false);
            this.ProgressPanel2.ResumeLayout(false);
            this.CancelButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
