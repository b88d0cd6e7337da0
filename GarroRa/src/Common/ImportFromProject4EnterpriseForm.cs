/*
 * Lets the user pick a project from a web page inside a modal dialog. The constructor asks the
 * command sender for the page URL and loads it in a hidden browser, with a loading picture showing
 * until the page finishes. Script on the page calls SelectProject with serialized data. That data
 * becomes a ProjectModel, which is stored in Tag before the form closes with DialogResult.OK, so
 * the caller reads the chosen project from Tag.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SyroRex.Utils;
using SyroRex.Logging;
using SyroRex.Bus;
using GarroRa.Commands.PageUrls;
using GarroRa.Utils;
using GarroRa.Models;


namespace GarroRa.Forms.Common
{
    public class ImportFromProject4EnterpriseForm : System.Windows.Forms.Form
    {
        //命令发送对象
        private ICommandSender _commandSender;
        private WebBrowser _getProjectsWb;
        //日志记录对象
        private ILogFactory _logFactory;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private PictureBox NavigateProgressBarPictureBox;
        private System.ComponentModel.IContainer components = null;

        public ImportFromProject4EnterpriseForm(ICommandSender commandSender,
            ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _logFactory = logFactory;
            // This must run before navigation, because the DocumentCompleted handler hides
            // NavigateProgressBarPictureBox, which is created here.
            InitializeComponent();

            // The appended "&t=" plus ticks makes the URL differ on each open. It assumes the
            // returned URL already has a query string.
            var uri = _commandSender.SendAndGetResult<string, GetProjects4EnterprisePageCommand>(
                new GetProjects4EnterprisePageCommand(),
                m => m.ReturnUrl) + "&t=" + DateTime.Now.Ticks;
            _getProjectsWb = new System.Windows.Forms.WebBrowser();
            _getProjectsWb.Visible = false;
            // The handler is attached before Navigate so the first completed load is not missed.
            _getProjectsWb.DocumentCompleted += GetProjectsWb_DocumentCompleted;
            this.Controls.Add(_getProjectsWb);
            _getProjectsWb.Dock = System.Windows.Forms.DockStyle.Fill;
            // Page script reaches this object through window.external. The callback is the only
            // way a selection leaves the page.
            _getProjectsWb.ObjectForScripting = new WebBrowserScriptExecuter4Enterprise(this,
                project =>
                {
                    this.Tag = project;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                });
            _getProjectsWb.Navigate(uri);
        }

        private void GetProjectsWb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The handler may run more than once, but setting visibility again changes nothing.
            _getProjectsWb.Visible = true;
            NavigateProgressBarPictureBox.Visible = false;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportFromProject4EnterpriseForm));
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NavigateProgressBarPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.NavigateProgressBarPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Name";
            this.dataGridViewTextBoxColumn1.HeaderText = "名称";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Name";
            this.dataGridViewTextBoxColumn2.HeaderText = "名称";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Name";
            this.dataGridViewTextBoxColumn3.HeaderText = "名称";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // NavigateProgressBarPictureBox
            // 
            this.NavigateProgressBarPictureBox.BackColor = System.Drawing.SystemColors.Window;
            this.NavigateProgressBarPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("NavigateProgressBarPictureBox.Image")));
            this.NavigateProgressBarPictureBox.Location = new System.Drawing.Point(259, 148);
            this.NavigateProgressBarPictureBox.Name = "NavigateProgressBarPictureBox";
            this.NavigateProgressBarPictureBox.Size = new System.Drawing.Size(190, 179);
            this.NavigateProgressBarPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.NavigateProgressBarPictureBox.TabIndex = 3;
            this.NavigateProgressBarPictureBox.TabStop = false;
            // 
            // ImportFromProject4EnterpriseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(708, 475);
            this.Controls.Add(this.NavigateProgressBarPictureBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportFromProject4EnterpriseForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "引用企业库表格";
            ((System.ComponentModel.ISupportInitialize)(this.NavigateProgressBarPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// WebBrowser only accepts a COM-visible ObjectForScripting, so this attribute is required.
        /// </summary>
        [ComVisible(true)]
        public class WebBrowserScriptExecuter4Enterprise : WebBrowserScriptExecuter
        {
            private Action<ProjectModel> _callback;

            internal WebBrowserScriptExecuter4Enterprise(Form form, Action<ProjectModel> callback)
                : base(form)
            {
                _callback = callback;
            }

            /// <summary>
            /// This is public so page script can call it.
            /// </summary>
            public void SelectProject(string data)
            {
                var model = ServerJsDataUtils.DeserializeObject<ProjectModel>(data);

                _callback(model);
            }
        }
    }
}
