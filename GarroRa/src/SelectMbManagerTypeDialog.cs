/*
 * A small fixed tool window offers buttons that each send a command through the command sender and
 * then close the window. The same class also handles those three commands: each handler builds the
 * matching manager form with the shared sender, publisher and log factory, centers it on screen
 * and shows it modally. Only two buttons can be used, because the third starts hidden.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyroRex.Bus;
using SyroRex.Logging;
using GarroRa.Commands.Mbs.BaoYanDanMbs;
using GarroRa.Commands.Mbs.OriginalRecordMbs;
using GarroRa.Commands.Mbs.UserTableMbs;
using GarroRa.Forms.Common.MbManager;

namespace GarroRa.Forms
{
    public class SelectMbManagerTypeDialog : Form,
        ICommandHandler<ShowUserTableMbManagerFormCommand>,
        ICommandHandler<ShowBaoYanDanMbManagerFormCommand>,
        ICommandHandler<ShowOriginalRecordMbManagerFormCommand>
    {
        /// <summary>
        /// Handed on unchanged, together with _eventPublisher and _logFactory, to every manager
        /// form the handlers create.
        /// </summary>
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;
        private Button UserTableMbManagerOption;
        private Button BaoYanDanMbManagerOption;
        private Button OriginalRecordMbManagerOption;
        private IContainer components = null;

        public SelectMbManagerTypeDialog(
            ICommandSender commandSender,
            IEventPublisher eventPublisher,
            ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<SelectMbManagerTypeDialog>();
            // Runs after the fields are set; it creates the buttons and wires their Click events
            // to the handlers below.
            InitializeComponent();
        }

        private void UserTableMbManagerOption_Click(object sender, EventArgs e)
        {
            _commandSender.Send(new ShowUserTableMbManagerFormCommand());
            this.Close();
        }

        private void BaoYanDanMbManagerOption_Click(object sender, EventArgs e)
        {
            _commandSender.Send(new ShowBaoYanDanMbManagerFormCommand());
            this.Close();
        }

        private void OriginalRecordMbManagerOption_Click(object sender, EventArgs e)
        {
            _commandSender.Send(new ShowOriginalRecordMbManagerFormCommand());
            this.Close();
        }

        /// <summary>
        /// The using block disposes the manager form once ShowDialog returns, and passing this as
        /// owner keeps the manager above this dialog while it is open.
        /// </summary>
        void ICommandHandler<ShowUserTableMbManagerFormCommand>.Handle(ShowUserTableMbManagerFormCommand command)
        {
            using (var form = new UserTableMbManager(_commandSender, _eventPublisher, _logFactory))
            {
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ShowDialog(this);
            }
        }

        void ICommandHandler<ShowBaoYanDanMbManagerFormCommand>.Handle(ShowBaoYanDanMbManagerFormCommand command)
        {
            using (var form = new BaoYanDanMbManager(_commandSender, _eventPublisher, _logFactory))
            {
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ShowDialog(this);
            }
        }

        void ICommandHandler<ShowOriginalRecordMbManagerFormCommand>.Handle(ShowOriginalRecordMbManagerFormCommand command)
        {
            using (var form = new OriginalRecordMbManager(_commandSender, _eventPublisher, _logFactory))
            {
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ShowDialog(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each button is 122 by 177. They sit at x 30, 182 and 336, so the second ends at 304
        /// inside the 328-wide client area, while the third starts past it.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SelectMbManagerTypeDialog));
            this.UserTableMbManagerOption = new Button();
            this.BaoYanDanMbManagerOption = new Button();
            this.OriginalRecordMbManagerOption = new Button();
            this.SuspendLayout();
            // 
            // UserTableMbManagerOption
            // 
            this.UserTableMbManagerOption.BackColor = SystemColors.ButtonFace;
            this.UserTableMbManagerOption.BackgroundImage = (Image)resources.GetObject("UserTableMbManagerOption.BackgroundImage");
            this.UserTableMbManagerOption.BackgroundImageLayout = ImageLayout.Zoom;
            this.UserTableMbManagerOption.Cursor = Cursors.Hand;
            this.UserTableMbManagerOption.Font = new Font("宋体", 10F);
            this.UserTableMbManagerOption.ImageAlign = ContentAlignment.TopRight;
            this.UserTableMbManagerOption.Location = new Point(30, 39);
            this.UserTableMbManagerOption.Name = "UserTableMbManagerOption";
            this.UserTableMbManagerOption.Size = new Size(122, 177);
            this.UserTableMbManagerOption.TabIndex = 0;
            this.UserTableMbManagerOption.Text = "自建模板\n表格";
            this.UserTableMbManagerOption.TextAlign = ContentAlignment.BottomCenter;
            this.UserTableMbManagerOption.TextImageRelation = TextImageRelation.ImageAboveText;
            this.UserTableMbManagerOption.UseVisualStyleBackColor = false;
            this.UserTableMbManagerOption.Click += new EventHandler(this.UserTableMbManagerOption_Click);
            // 
            // BaoYanDanMbManagerOption
            // 
            this.BaoYanDanMbManagerOption.BackColor = SystemColors.ButtonFace;
            this.BaoYanDanMbManagerOption.BackgroundImage = (Image)resources.GetObject("BaoYanDanMbManagerOption.BackgroundImage");
            this.BaoYanDanMbManagerOption.BackgroundImageLayout = ImageLayout.Zoom;
            this.BaoYanDanMbManagerOption.Cursor = Cursors.Hand;
            this.BaoYanDanMbManagerOption.Font = new Font("宋体", 10F);
            this.BaoYanDanMbManagerOption.Location = new Point(182, 39);
            this.BaoYanDanMbManagerOption.Name = "BaoYanDanMbManagerOption";
            this.BaoYanDanMbManagerOption.Size = new Size(122, 177);
            this.BaoYanDanMbManagerOption.TabIndex = 1;
            this.BaoYanDanMbManagerOption.Text = "自建模板\n报验单";
            this.BaoYanDanMbManagerOption.TextAlign = ContentAlignment.BottomCenter;
            this.BaoYanDanMbManagerOption.UseVisualStyleBackColor = false;
            this.BaoYanDanMbManagerOption.Click += new EventHandler(this.BaoYanDanMbManagerOption_Click);
            // 
            // OriginalRecordMbManagerOption
            // 
            this.OriginalRecordMbManagerOption.BackColor = SystemColors.ButtonFace;
            this.OriginalRecordMbManagerOption.BackgroundImage = (Image)resources.GetObject("OriginalRecordMbManagerOption.BackgroundImage");
            this.OriginalRecordMbManagerOption.BackgroundImageLayout = ImageLayout.Zoom;
            this.OriginalRecordMbManagerOption.Cursor = Cursors.WaitCursor;
            this.OriginalRecordMbManagerOption.Font = new Font("宋体", 10F);
            this.OriginalRecordMbManagerOption.Location = new Point(336, 39);
            this.OriginalRecordMbManagerOption.Name = "OriginalRecordMbManagerOption";
            this.OriginalRecordMbManagerOption.Size = new Size(122, 177);
            this.OriginalRecordMbManagerOption.TabIndex = 2;
            this.OriginalRecordMbManagerOption.Text = "自建模板\n原始记录";
            this.OriginalRecordMbManagerOption.TextAlign = ContentAlignment.BottomCenter;
            this.OriginalRecordMbManagerOption.UseVisualStyleBackColor = false;
            this.OriginalRecordMbManagerOption.UseWaitCursor = true;
            this.OriginalRecordMbManagerOption.Visible = false;
            this.OriginalRecordMbManagerOption.Click += new EventHandler(this.OriginalRecordMbManagerOption_Click);
            // 
            // SelectMbManagerTypeDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(328, 259);
            this.Controls.Add(this.OriginalRecordMbManagerOption);
            this.Controls.Add(this.BaoYanDanMbManagerOption);
            this.Controls.Add(this.UserTableMbManagerOption);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectMbManagerTypeDialog";
            this.ShowIcon = false;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Text = "选择模板管理的类型";
            this.TransparencyKey = Color.Blue;
            this.ResumeLayout(false);
        }
    }
}
