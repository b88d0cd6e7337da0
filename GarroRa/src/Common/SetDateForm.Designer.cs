namespace GarroRa.Forms.Common
{
    partial class SetDateForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCalendarColumn1 = new SyroRex.WinForm.UserControls.DataGridViewCalendarColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.BatchSetDateLabel = new System.Windows.Forms.LinkLabel();
            this.SubmitButton = new System.Windows.Forms.Button();
            this.YuanCheckBox = new System.Windows.Forms.CheckBox();
            this.PrimaryCheckBox = new System.Windows.Forms.CheckBox();
            this.BaoYanCheckBox = new System.Windows.Forms.CheckBox();
            this.GridPanel = new System.Windows.Forms.Panel();
            this.DateDataGridView = new System.Windows.Forms.DataGridView();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DateColumn = new SyroRex.WinForm.UserControls.DataGridViewCalendarColumn();
            this.ALLSelectLable = new System.Windows.Forms.LinkLabel();
            this.panel2.SuspendLayout();
            this.GridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DateDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Name";
            this.dataGridViewTextBoxColumn1.HeaderText = "资料";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewCalendarColumn1
            // 
            this.dataGridViewCalendarColumn1.DataPropertyName = "Date";
            dataGridViewCellStyle1.Format = "d";
            this.dataGridViewCalendarColumn1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewCalendarColumn1.HeaderText = "日期";
            this.dataGridViewCalendarColumn1.Name = "dataGridViewCalendarColumn1";
            this.dataGridViewCalendarColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCalendarColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ALLSelectLable);
            this.panel2.Controls.Add(this.BatchSetDateLabel);
            this.panel2.Controls.Add(this.SubmitButton);
            this.panel2.Controls.Add(this.YuanCheckBox);
            this.panel2.Controls.Add(this.PrimaryCheckBox);
            this.panel2.Controls.Add(this.BaoYanCheckBox);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 257);
            this.panel2.Margin = new System.Windows.Forms.Padding(2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(641, 32);
            this.panel2.TabIndex = 3;
            // 
            // BatchSetDateLabel
            // 
            this.BatchSetDateLabel.AutoSize = true;
            this.BatchSetDateLabel.Location = new System.Drawing.Point(288, 7);
            this.BatchSetDateLabel.Name = "BatchSetDateLabel";
            this.BatchSetDateLabel.Size = new System.Drawing.Size(77, 12);
            this.BatchSetDateLabel.TabIndex = 4;
            this.BatchSetDateLabel.TabStop = true;
            this.BatchSetDateLabel.Text = "批量设置时间";
            this.BatchSetDateLabel.VisitedLinkColor = System.Drawing.Color.Blue;
            this.BatchSetDateLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BatchSetDateLabel_LinkClicked);
            // 
            // SubmitButton
            // 
            this.SubmitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SubmitButton.Location = new System.Drawing.Point(581, 2);
            this.SubmitButton.Margin = new System.Windows.Forms.Padding(2);
            this.SubmitButton.Name = "SubmitButton";
            this.SubmitButton.Size = new System.Drawing.Size(56, 24);
            this.SubmitButton.TabIndex = 3;
            this.SubmitButton.Text = "确定";
            this.SubmitButton.UseVisualStyleBackColor = true;
            this.SubmitButton.Click += new System.EventHandler(this.SubmitButton_Click);
            // 
            // YuanCheckBox
            // 
            this.YuanCheckBox.AutoSize = true;
            this.YuanCheckBox.Checked = true;
            this.YuanCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.YuanCheckBox.Location = new System.Drawing.Point(127, 6);
            this.YuanCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.YuanCheckBox.Name = "YuanCheckBox";
            this.YuanCheckBox.Size = new System.Drawing.Size(72, 16);
            this.YuanCheckBox.TabIndex = 2;
            this.YuanCheckBox.Text = "原始记录";
            this.YuanCheckBox.UseVisualStyleBackColor = true;
            // 
            // PrimaryCheckBox
            // 
            this.PrimaryCheckBox.AutoSize = true;
            this.PrimaryCheckBox.Checked = true;
            this.PrimaryCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.PrimaryCheckBox.Location = new System.Drawing.Point(70, 6);
            this.PrimaryCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.PrimaryCheckBox.Name = "PrimaryCheckBox";
            this.PrimaryCheckBox.Size = new System.Drawing.Size(48, 16);
            this.PrimaryCheckBox.TabIndex = 1;
            this.PrimaryCheckBox.Text = "主表";
            this.PrimaryCheckBox.UseVisualStyleBackColor = true;
            // 
            // BaoYanCheckBox
            // 
            this.BaoYanCheckBox.AutoSize = true;
            this.BaoYanCheckBox.Checked = true;
            this.BaoYanCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.BaoYanCheckBox.Location = new System.Drawing.Point(10, 6);
            this.BaoYanCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.BaoYanCheckBox.Name = "BaoYanCheckBox";
            this.BaoYanCheckBox.Size = new System.Drawing.Size(60, 16);
            this.BaoYanCheckBox.TabIndex = 0;
            this.BaoYanCheckBox.Text = "报验单";
            this.BaoYanCheckBox.UseVisualStyleBackColor = true;
            // 
            // GridPanel
            // 
            this.GridPanel.Controls.Add(this.DateDataGridView);
            this.GridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridPanel.Location = new System.Drawing.Point(0, 0);
            this.GridPanel.Margin = new System.Windows.Forms.Padding(2);
            this.GridPanel.Name = "GridPanel";
            this.GridPanel.Padding = new System.Windows.Forms.Padding(4, 4, 4, 0);
            this.GridPanel.Size = new System.Drawing.Size(641, 257);
            this.GridPanel.TabIndex = 4;
            // 
            // DateDataGridView
            // 
            this.DateDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DateDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DateDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NameColumn,
            this.DateColumn});
            this.DateDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DateDataGridView.Location = new System.Drawing.Point(4, 4);
            this.DateDataGridView.Margin = new System.Windows.Forms.Padding(2);
            this.DateDataGridView.Name = "DateDataGridView";
            this.DateDataGridView.RowHeadersVisible = false;
            this.DateDataGridView.RowTemplate.Height = 27;
            this.DateDataGridView.Size = new System.Drawing.Size(633, 253);
            this.DateDataGridView.TabIndex = 0;
            // 
            // NameColumn
            // 
            this.NameColumn.DataPropertyName = "Name";
            this.NameColumn.HeaderText = "资料";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            // 
            // DateColumn
            // 
            this.DateColumn.CustomFormat = "yyyy年M月d日";
            this.DateColumn.DataPropertyName = "Date";
            this.DateColumn.HeaderText = "日期";
            this.DateColumn.Name = "DateColumn";
            // 
            // ALLSelectLable
            // 
            this.ALLSelectLable.AutoSize = true;
            this.ALLSelectLable.Location = new System.Drawing.Point(224, 8);
            this.ALLSelectLable.Name = "ALLSelectLable";
            this.ALLSelectLable.Size = new System.Drawing.Size(29, 12);
            this.ALLSelectLable.TabIndex = 5;
            this.ALLSelectLable.TabStop = true;
            this.ALLSelectLable.Text = "全选";
            this.ALLSelectLable.VisitedLinkColor = System.Drawing.Color.Blue;
            this.ALLSelectLable.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ALLSelectLable_LinkClicked);
            // 
            // SetDateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(641, 289);
            this.Controls.Add(this.GridPanel);
            this.Controls.Add(this.panel2);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(379, 328);
            this.Name = "SetDateForm";
            this.ShowIcon = false;
            this.Text = "调整报验日期";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.GridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DateDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private SyroRex.WinForm.UserControls.DataGridViewCalendarColumn dataGridViewCalendarColumn1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel GridPanel;
        private System.Windows.Forms.DataGridView DateDataGridView;
        private System.Windows.Forms.CheckBox YuanCheckBox;
        private System.Windows.Forms.CheckBox PrimaryCheckBox;
        private System.Windows.Forms.CheckBox BaoYanCheckBox;
        private System.Windows.Forms.Button SubmitButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameColumn;
        private SyroRex.WinForm.UserControls.DataGridViewCalendarColumn DateColumn;
        private System.Windows.Forms.LinkLabel BatchSetDateLabel;
        private System.Windows.Forms.LinkLabel ALLSelectLable;
    }
}
