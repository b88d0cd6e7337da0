namespace GarroRa.Forms.Common
{
    partial class SignatureSettingForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.SignatureGridView = new System.Windows.Forms.DataGridView();
            this.bsFlow = new System.Windows.Forms.BindingSource(this.components);
            this.bsCompany = new System.Windows.Forms.BindingSource(this.components);
            this.TopPanel = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SelectArchiveCategoryButton = new System.Windows.Forms.Button();
            this.tbPath = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.AddBodyButton = new System.Windows.Forms.Button();
            this.SignatureGridView_RowNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SignatureGridView_CompanyType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SignatureGridView_CompanyName = new System.Windows.Forms.DataGridViewButtonColumn();
            this.SignatureGridView_Up = new System.Windows.Forms.DataGridViewButtonColumn();
            this.SignatureGridView_Down = new System.Windows.Forms.DataGridViewButtonColumn();
            this.SignatureGridView_Remove = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.SignatureGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCompany)).BeginInit();
            this.TopPanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // SignatureGridView
            // 
            this.SignatureGridView.AllowUserToAddRows = false;
            this.SignatureGridView.AllowUserToDeleteRows = false;
            this.SignatureGridView.AutoGenerateColumns = false;
            this.SignatureGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.SignatureGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SignatureGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.SignatureGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.SignatureGridView.ColumnHeadersHeight = 24;
            this.SignatureGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.SignatureGridView.ColumnHeadersVisible = false;
            this.SignatureGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SignatureGridView_RowNumber,
            this.SignatureGridView_CompanyType,
            this.SignatureGridView_CompanyName,
            this.SignatureGridView_Up,
            this.SignatureGridView_Down,
            this.SignatureGridView_Remove});
            this.SignatureGridView.DataSource = this.bsFlow;
            this.SignatureGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SignatureGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.SignatureGridView.EnableHeadersVisualStyles = false;
            this.SignatureGridView.Location = new System.Drawing.Point(3, 47);
            this.SignatureGridView.Name = "SignatureGridView";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.SignatureGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.SignatureGridView.RowHeadersWidth = 21;
            this.SignatureGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.SignatureGridView.RowTemplate.Height = 24;
            this.SignatureGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SignatureGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.SignatureGridView.Size = new System.Drawing.Size(708, 294);
            this.SignatureGridView.TabIndex = 0;
            this.SignatureGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.SignatureGridView_CellClick);
            this.SignatureGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.SignatureGridView_CellFormatting);
            this.SignatureGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.SignatureGridView_DataError);
            // 
            // bsFlow
            // 
            // Sort "SignOrder asc" is set once bsFlow has its table: Mono's BindingSource refuses a sort before.
            // 
            // TopPanel
            // 
            this.TopPanel.Controls.Add(this.btnCancel);
            this.TopPanel.Controls.Add(this.SaveButton);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.TopPanel.Location = new System.Drawing.Point(0, 420);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(714, 41);
            this.TopPanel.TabIndex = 13;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(534, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.TabIndex = 89;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveButton.BackColor = System.Drawing.Color.FromArgb(37, 146, 224);
            this.SaveButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.SaveButton.ForeColor = System.Drawing.Color.White;
            this.SaveButton.Location = new System.Drawing.Point(620, 6);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(80, 26);
            this.SaveButton.TabIndex = 10;
            this.SaveButton.Text = "保存设置";
            this.SaveButton.UseVisualStyleBackColor = false;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.SelectArchiveCategoryButton);
            this.groupBox1.Controls.Add(this.tbPath);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 344);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 33, 3, 3);
            this.groupBox1.Size = new System.Drawing.Size(714, 76);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "归档目录";
            // 
            // SelectArchiveCategoryButton
            // 
            this.SelectArchiveCategoryButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SelectArchiveCategoryButton.Location = new System.Drawing.Point(3, 16);
            this.SelectArchiveCategoryButton.Name = "SelectArchiveCategoryButton";
            this.SelectArchiveCategoryButton.Size = new System.Drawing.Size(87, 23);
            this.SelectArchiveCategoryButton.TabIndex = 90;
            this.SelectArchiveCategoryButton.Text = "选择目录";
            this.SelectArchiveCategoryButton.UseVisualStyleBackColor = true;
            this.SelectArchiveCategoryButton.Click += new System.EventHandler(this.SelectArchiveCategoryButton_Click);
            // 
            // tbPath
            // 
            this.tbPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbPath.Location = new System.Drawing.Point(3, 47);
            this.tbPath.Name = "tbPath";
            this.tbPath.ReadOnly = true;
            this.tbPath.Size = new System.Drawing.Size(708, 21);
            this.tbPath.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.AddBodyButton);
            this.groupBox2.Controls.Add(this.SignatureGridView);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 33, 3, 3);
            this.groupBox2.Size = new System.Drawing.Size(714, 344);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "签章流程";
            // 
            // AddBodyButton
            // 
            this.AddBodyButton.AutoSize = true;
            this.AddBodyButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.AddBodyButton.Location = new System.Drawing.Point(3, 16);
            this.AddBodyButton.Name = "AddBodyButton";
            this.AddBodyButton.Size = new System.Drawing.Size(87, 23);
            this.AddBodyButton.TabIndex = 91;
            this.AddBodyButton.Text = "添加签章主体";
            this.AddBodyButton.UseVisualStyleBackColor = true;
            this.AddBodyButton.Click += new System.EventHandler(this.AddBodyButton_Click);
            // 
            // SignatureGridView_RowNumber
            // 
            this.SignatureGridView_RowNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SignatureGridView_RowNumber.DataPropertyName = "SignOrder";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.SignatureGridView_RowNumber.DefaultCellStyle = dataGridViewCellStyle3;
            this.SignatureGridView_RowNumber.FillWeight = 77.15737F;
            this.SignatureGridView_RowNumber.HeaderText = "步骤";
            this.SignatureGridView_RowNumber.Name = "SignatureGridView_RowNumber";
            this.SignatureGridView_RowNumber.ReadOnly = true;
            this.SignatureGridView_RowNumber.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SignatureGridView_RowNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SignatureGridView_RowNumber.Width = 80;
            // 
            // SignatureGridView_CompanyType
            // 
            this.SignatureGridView_CompanyType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SignatureGridView_CompanyType.DataPropertyName = "CompanyId";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.SignatureGridView_CompanyType.DefaultCellStyle = dataGridViewCellStyle4;
            this.SignatureGridView_CompanyType.FillWeight = 249.7373F;
            this.SignatureGridView_CompanyType.HeaderText = "签章角色";
            this.SignatureGridView_CompanyType.Name = "SignatureGridView_CompanyType";
            this.SignatureGridView_CompanyType.ReadOnly = true;
            this.SignatureGridView_CompanyType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SignatureGridView_CompanyType.Width = 160;
            // 
            // SignatureGridView_CompanyName
            // 
            this.SignatureGridView_CompanyName.DataPropertyName = "CompanyId";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.SignatureGridView_CompanyName.DefaultCellStyle = dataGridViewCellStyle5;
            this.SignatureGridView_CompanyName.FillWeight = 9.372657F;
            this.SignatureGridView_CompanyName.HeaderText = "公司";
            this.SignatureGridView_CompanyName.Name = "SignatureGridView_CompanyName";
            this.SignatureGridView_CompanyName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // SignatureGridView_Up
            // 
            this.SignatureGridView_Up.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.NullValue = "上移";
            this.SignatureGridView_Up.DefaultCellStyle = dataGridViewCellStyle6;
            this.SignatureGridView_Up.FillWeight = 82.72894F;
            this.SignatureGridView_Up.HeaderText = "上移";
            this.SignatureGridView_Up.Name = "SignatureGridView_Up";
            this.SignatureGridView_Up.ReadOnly = true;
            this.SignatureGridView_Up.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SignatureGridView_Up.Width = 60;
            // 
            // SignatureGridView_Down
            // 
            this.SignatureGridView_Down.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.NullValue = "下移";
            this.SignatureGridView_Down.DefaultCellStyle = dataGridViewCellStyle7;
            this.SignatureGridView_Down.FillWeight = 298.4682F;
            this.SignatureGridView_Down.HeaderText = "下移";
            this.SignatureGridView_Down.Name = "SignatureGridView_Down";
            this.SignatureGridView_Down.ReadOnly = true;
            this.SignatureGridView_Down.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SignatureGridView_Down.Width = 60;
            // 
            // SignatureGridView_Remove
            // 
            this.SignatureGridView_Remove.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.NullValue = "移除";
            this.SignatureGridView_Remove.DefaultCellStyle = dataGridViewCellStyle8;
            this.SignatureGridView_Remove.FillWeight = 9.377591F;
            this.SignatureGridView_Remove.HeaderText = "移除";
            this.SignatureGridView_Remove.Name = "SignatureGridView_Remove";
            this.SignatureGridView_Remove.ReadOnly = true;
            this.SignatureGridView_Remove.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SignatureGridView_Remove.Width = 60;
            // 
            // SignatureSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(714, 461);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.TopPanel);
            this.MinimizeBox = false;
            this.Name = "SignatureSettingForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "签章设置";
            this.Shown += new System.EventHandler(this.SignatureSettingForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.SignatureGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCompany)).EndInit();
            this.TopPanel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView SignatureGridView;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.BindingSource bsCompany;
        private System.Windows.Forms.BindingSource bsFlow;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tbPath;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button SelectArchiveCategoryButton;
        private System.Windows.Forms.Button AddBodyButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn SignatureGridView_RowNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn SignatureGridView_CompanyType;
        private System.Windows.Forms.DataGridViewButtonColumn SignatureGridView_CompanyName;
        private System.Windows.Forms.DataGridViewButtonColumn SignatureGridView_Up;
        private System.Windows.Forms.DataGridViewButtonColumn SignatureGridView_Down;
        private System.Windows.Forms.DataGridViewButtonColumn SignatureGridView_Remove;
    }
}
