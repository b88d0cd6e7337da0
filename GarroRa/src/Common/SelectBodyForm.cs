/*
 * Lets the user choose one company from a copy of the caller's company table, filtered by a
 * company type picked in a second drop-down. Both BindingSources start empty and are bound only in
 * the Shown handler. That handler builds the type list from the CompanyType enum and, in edit
 * mode, selects the edited company's type before the company. Each change of the current type
 * rewrites bsCompany.Filter. A mouse press on the form or its panel starts a window drag, and
 * Escape closes the dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SyroRex.Bus;
using SyroRex.Logging;
using SyroRex.Utils;

namespace GarroRa.Forms.Common
{
    /// <summary>
    /// Picks a company of one company type. In add mode each OK press hands the chosen Id to the
    /// callback and the dialog stays open. In edit mode the Id comes back through Tag with
    /// DialogResult.OK.
    /// </summary>
    public class SelectBodyForm : Form
    {
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        //这个api的功能是向一个窗体或者是一个空间发送消息
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        DataTable _companyDt;
        /// <summary>
        /// Starts with no columns and is filled in the Shown handler with one row per CompanyType
        /// value.
        /// </summary>
        DataTable _companyTypeDt = new DataTable("companyType");
        private ICommandSender _commandSender;
        private ILogFactory _logFactory;
        private ILog _log;
        private Action<long> _okAction;
        private bool _isAddMode = false;
        /// <summary>
        /// Read only in edit mode, where the Shown handler selects this company and its type.
        /// </summary>
        private long _editCompanyId = 0;
        public SelectBodyForm(ICommandSender commandSender, ILogFactory logFactory, DataTable companyDt, Action<long> okAction, bool isAddMode = true,long editCompanyId = 0)
        {
            _commandSender = commandSender;
            _logFactory = logFactory;
            // logFactory is dereferenced here, so a null factory throws a NullReferenceException.
            _log = logFactory.Create<SelectBodyForm>();
            // The copy keeps the company-type filter set on bsCompany off the caller's table view.
            _companyDt = companyDt.Copy();
            _okAction = okAction;
            _isAddMode = isAddMode;
            _editCompanyId = editCompanyId;
            // The controls are created here, but neither combo box gets data until the form is
            // first shown.
            InitializeComponent();
        }

        /// <summary>
        /// 实现panel5拖到窗口移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel5_MouseDown(object sender, MouseEventArgs e)
        {
            // Capture is released so the window can take over a drag that starts on the panel and
            // move the form.
            ReleaseCapture();
            SendMessage(Handle, 0x112, 0xF012, 0);
        }

        private void SelectBodyForm_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(Handle, 0x112, 0xF012, 0);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            SelectBodyForm_MouseDown(this, e);
        }


        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Close on a modal dialog leaves DialogResult as Cancel, so in edit mode the caller
            // gets no Id in Tag.
            if (keyData ==  Keys.Escape)
            {
                this.Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        //添加签章主体
        private void OkButton_Click(object sender, EventArgs e)
        {
            // This is null when the filtered company list is empty, for example when the chosen
            // type has no companies.
            var selectbody = bsCompany.Current as DataRowView;
            if (_isAddMode)
            {

                // With no current company the press does nothing, and the dialog stays open for
                // another choice.
                if (bsCompany.Current != null && _okAction != null)
                {
                    // The Id column must hold long values, because unboxing any other type throws.
                    _okAction((long)selectbody.Row["Id"]);
                }
            }
            else
            {
                // Tag receives the Id object exactly as the row stores it, and the caller must
                // cast it.
                this.Tag = selectbody.Row["Id"];
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
           
        }

        /// <summary>
        /// With a current type row whose Id is 2, the filter becomes "CompanyType=2", and cbCompany
        /// lists only companies of that type.
        /// </summary>
        private void bsCompanyType_CurrentChanged(object sender, EventArgs e)
        {
            // Current is null when the type table has no rows, and the previous filter then stays
            // in place.
            if (bsCompanyType.Current != null)
            {
                var companyTypeRow = bsCompanyType.Current as DataRowView;
                // The Id column was added as "ID". DataTable column lookup ignores case, so "Id"
                // still finds it.
                bsCompany.Filter = string.Format("CompanyType={0}", companyTypeRow.Row["Id"]);
            }
        }

        private void SelectBodyForm_Shown(object sender, EventArgs e)
        {
            _companyTypeDt.Columns.Add("ID", typeof(int));
            _companyTypeDt.Columns.Add("Name", typeof(string));
            // Each value is unboxed to int, so the enum's values must fit the int column added
            // above.
            foreach (int value in Enum.GetValues(typeof(Models.CompanyType)))
            {
                var dr = _companyTypeDt.NewRow();
                dr["Id"] = value;
                dr["Name"] = ((Models.CompanyType)value).GetDisplay();
                _companyTypeDt.Rows.Add(dr);
            }
            _companyTypeDt.AcceptChanges();

            // Binding the type list raises CurrentChanged, which sets the company filter before
            // bsCompany has a table. The BindingSource keeps the filter and applies it once bound.
            this.bsCompanyType.DataSource = _companyTypeDt;
            cbCompanyType.DisplayMember = "Name";
            cbCompanyType.ValueMember = "Id";
            this.bsCompany.DataSource = _companyDt;
            cbCompany.DisplayMember = "CompanyName";
            cbCompany.ValueMember = "Id";

            // The type combo stays enabled in add mode, so the user can switch types between
            // successive additions.
            if (_isAddMode)
            {
                this.Text = "添加签章主体";
                this.OkButton.Text = "添加";
                this.cbCompanyType.Enabled = true;
            }
            else
            {
                this.Text = "编辑签章主体";
                // Locking the type keeps the choice among companies of the edited company's type.
                this.cbCompanyType.Enabled = false;
                this.OkButton.Text = "确定";
                // The type is selected before the company, so the filtered list already holds the
                // edited company. Only the first matching row is used. With no match, the first
                // type stays selected.
                DataRow[] rows = _companyDt.Select(string.Format("Id={0}", _editCompanyId));
                foreach (DataRow item in rows)
                {
                    // Cast to int so the value matches the int Id column of the type table.
                    cbCompanyType.SelectedValue = (int)item["CompanyType"];
                    break;
                }
                // Setting SelectedValue moves bsCompany's position, and OkButton_Click then reads
                // the selected row from Current.
                cbCompany.SelectedValue = _editCompanyId;

            }
        }

        /// <summary>
        /// Owns both BindingSources, which are created with this container and are released in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Panel panel5;
        private ComboBox cbCompanyType;
        private Button OkButton;
        private ComboBox cbCompany;
        private BindingSource bsCompanyType;
        private BindingSource bsCompany;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The handlers for Shown, CurrentChanged, OK click and both MouseDown events are attached
        /// here. Both combo boxes are bound to BindingSources that have no data yet.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel5 = new System.Windows.Forms.Panel();
            this.cbCompany = new System.Windows.Forms.ComboBox();
            this.bsCompany = new System.Windows.Forms.BindingSource(this.components);
            this.OkButton = new System.Windows.Forms.Button();
            this.cbCompanyType = new System.Windows.Forms.ComboBox();
            this.bsCompanyType = new System.Windows.Forms.BindingSource(this.components);
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCompanyType)).BeginInit();
            this.SuspendLayout();
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel5.Controls.Add(this.cbCompany);
            this.panel5.Controls.Add(this.OkButton);
            this.panel5.Controls.Add(this.cbCompanyType);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(272, 125);
            this.panel5.TabIndex = 10;
            this.panel5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel5_MouseDown);
            // 
            // cbCompany
            // 
            this.cbCompany.DataSource = this.bsCompany;
            this.cbCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCompany.FormattingEnabled = true;
            this.cbCompany.Location = new System.Drawing.Point(23, 47);
            this.cbCompany.Name = "cbCompany";
            this.cbCompany.Size = new System.Drawing.Size(224, 20);
            this.cbCompany.TabIndex = 12;
            // 
            // OkButton
            // 
            this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkButton.BackColor = System.Drawing.Color.FromArgb(37, 146, 224);
            this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.OkButton.ForeColor = System.Drawing.Color.White;
            this.OkButton.Location = new System.Drawing.Point(190, 84);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(63, 26);
            this.OkButton.TabIndex = 11;
            this.OkButton.Text = "添加";
            this.OkButton.UseVisualStyleBackColor = false;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cbCompanyType
            // 
            this.cbCompanyType.DataSource = this.bsCompanyType;
            this.cbCompanyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCompanyType.FormattingEnabled = true;
            this.cbCompanyType.Location = new System.Drawing.Point(23, 21);
            this.cbCompanyType.Name = "cbCompanyType";
            this.cbCompanyType.Size = new System.Drawing.Size(224, 20);
            this.cbCompanyType.TabIndex = 9;
            // 
            // bsCompanyType
            // 
            this.bsCompanyType.CurrentChanged += new System.EventHandler(this.bsCompanyType_CurrentChanged);
            // 
            // SelectBodyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(272, 125);
            this.Controls.Add(this.panel5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectBodyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加签章主体";
            this.Shown += new System.EventHandler(this.SelectBodyForm_Shown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectBodyForm_MouseDown);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCompanyType)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
