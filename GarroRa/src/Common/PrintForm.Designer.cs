namespace GarroRa.Forms.Common
{
    partial class PrintForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.PringMarginSetGroupBox2 = new System.Windows.Forms.GroupBox();
            this.PrintMarginCheckButton = new System.Windows.Forms.Button();
            this.PrintMarginTopNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.PrintMarginBottomNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.PrintMarginRightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.PrintMarginLeftNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.PageMarginSetCheckBox = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.PrintSetLimitedPageButton = new System.Windows.Forms.Button();
            this.PrimaryTableCheckBox = new System.Windows.Forms.CheckBox();
            this.BaoTableCheckBox = new System.Windows.Forms.CheckBox();
            this.IncludeAcceptanceCheckBox = new System.Windows.Forms.CheckBox();
            this.YuanTableCheckBox = new System.Windows.Forms.CheckBox();
            this.PrinterComboBox = new System.Windows.Forms.ComboBox();
            this.PrintNumUpDown = new System.Windows.Forms.NumericUpDown();
            this.OneByOneCheckBox = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SubmitButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.Panel23 = new System.Windows.Forms.Panel();
            this.UnSelectPrintedButton = new System.Windows.Forms.Button();
            this.SelectChildButton = new System.Windows.Forms.Button();
            this.UnSelectChildButton = new System.Windows.Forms.Button();
            this.UnSelectAllButton = new System.Windows.Forms.Button();
            this.SelectAllButton = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ProjectTreeListView = new SyroRex.WinForm.UserControls.MyTreeView();
            this.Menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemSelectChild = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemUnSelectChild = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemUnSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.MBTreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.PrintAutoScaleCheckBox = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.PringMarginSetGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PrintMarginTopNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrintMarginBottomNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrintMarginRightNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrintMarginLeftNumericUpDown)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PrintNumUpDown)).BeginInit();
            this.Panel23.SuspendLayout();
            this.panel2.SuspendLayout();
            this.Menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.PrintAutoScaleCheckBox);
            this.panel1.Controls.Add(this.PringMarginSetGroupBox2);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.PrinterComboBox);
            this.panel1.Controls.Add(this.PrintNumUpDown);
            this.panel1.Controls.Add(this.OneByOneCheckBox);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.SubmitButton);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(784, 90);
            this.panel1.TabIndex = 51;
            // 
            // PringMarginSetGroupBox2
            // 
            this.PringMarginSetGroupBox2.Controls.Add(this.PrintMarginCheckButton);
            this.PringMarginSetGroupBox2.Controls.Add(this.PrintMarginTopNumericUpDown);
            this.PringMarginSetGroupBox2.Controls.Add(this.PrintMarginBottomNumericUpDown);
            this.PringMarginSetGroupBox2.Controls.Add(this.PrintMarginRightNumericUpDown);
            this.PringMarginSetGroupBox2.Controls.Add(this.PrintMarginLeftNumericUpDown);
            this.PringMarginSetGroupBox2.Controls.Add(this.PageMarginSetCheckBox);
            this.PringMarginSetGroupBox2.Controls.Add(this.label10);
            this.PringMarginSetGroupBox2.Controls.Add(this.label11);
            this.PringMarginSetGroupBox2.Controls.Add(this.label12);
            this.PringMarginSetGroupBox2.Controls.Add(this.label13);
            this.PringMarginSetGroupBox2.Location = new System.Drawing.Point(383, 38);
            this.PringMarginSetGroupBox2.Name = "PringMarginSetGroupBox2";
            this.PringMarginSetGroupBox2.Size = new System.Drawing.Size(388, 45);
            this.PringMarginSetGroupBox2.TabIndex = 59;
            this.PringMarginSetGroupBox2.TabStop = false;
            this.PringMarginSetGroupBox2.Text = "页面设置";
            // 
            // PrintMarginCheckButton
            // 
            this.PrintMarginCheckButton.AutoSize = true;
            this.PrintMarginCheckButton.Location = new System.Drawing.Point(331, 15);
            this.PrintMarginCheckButton.Name = "PrintMarginCheckButton";
            this.PrintMarginCheckButton.Size = new System.Drawing.Size(47, 25);
            this.PrintMarginCheckButton.TabIndex = 48;
            this.PrintMarginCheckButton.Text = "检查";
            this.PrintMarginCheckButton.UseVisualStyleBackColor = true;
            this.PrintMarginCheckButton.Click += new System.EventHandler(this.PrintMarginCheckButton_Click);
            // 
            // PrintMarginTopNumericUpDown
            // 
            this.PrintMarginTopNumericUpDown.Location = new System.Drawing.Point(76, 16);
            this.PrintMarginTopNumericUpDown.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.PrintMarginTopNumericUpDown.Name = "PrintMarginTopNumericUpDown";
            this.PrintMarginTopNumericUpDown.Size = new System.Drawing.Size(38, 21);
            this.PrintMarginTopNumericUpDown.TabIndex = 47;
            this.PrintMarginTopNumericUpDown.Value = new decimal(new int[] { 15, 0, 0, 0 });
            // 
            // PrintMarginBottomNumericUpDown
            // 
            this.PrintMarginBottomNumericUpDown.Location = new System.Drawing.Point(140, 16);
            this.PrintMarginBottomNumericUpDown.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.PrintMarginBottomNumericUpDown.Name = "PrintMarginBottomNumericUpDown";
            this.PrintMarginBottomNumericUpDown.Size = new System.Drawing.Size(38, 21);
            this.PrintMarginBottomNumericUpDown.TabIndex = 46;
            // 
            // PrintMarginRightNumericUpDown
            // 
            this.PrintMarginRightNumericUpDown.Location = new System.Drawing.Point(275, 15);
            this.PrintMarginRightNumericUpDown.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.PrintMarginRightNumericUpDown.Name = "PrintMarginRightNumericUpDown";
            this.PrintMarginRightNumericUpDown.Size = new System.Drawing.Size(38, 21);
            this.PrintMarginRightNumericUpDown.TabIndex = 45;
            // 
            // PrintMarginLeftNumericUpDown
            // 
            this.PrintMarginLeftNumericUpDown.Location = new System.Drawing.Point(209, 15);
            this.PrintMarginLeftNumericUpDown.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.PrintMarginLeftNumericUpDown.Name = "PrintMarginLeftNumericUpDown";
            this.PrintMarginLeftNumericUpDown.Size = new System.Drawing.Size(38, 21);
            this.PrintMarginLeftNumericUpDown.TabIndex = 44;
            this.PrintMarginLeftNumericUpDown.Value = new decimal(new int[] { 25, 0, 0, 0 });
            // 
            // PageMarginSetCheckBox
            // 
            this.PageMarginSetCheckBox.AutoSize = true;
            this.PageMarginSetCheckBox.Location = new System.Drawing.Point(8, 20);
            this.PageMarginSetCheckBox.Name = "PageMarginSetCheckBox";
            this.PageMarginSetCheckBox.Size = new System.Drawing.Size(48, 16);
            this.PageMarginSetCheckBox.TabIndex = 43;
            this.PageMarginSetCheckBox.Text = "设置";
            this.PageMarginSetCheckBox.UseVisualStyleBackColor = true;
            this.PageMarginSetCheckBox.CheckedChanged += new System.EventHandler(this.PageMarginSetCheckBox_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(121, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 12);
            this.label10.TabIndex = 42;
            this.label10.Text = "下";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(257, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(17, 12);
            this.label11.TabIndex = 41;
            this.label11.Text = "右";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(58, 20);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 12);
            this.label12.TabIndex = 40;
            this.label12.Text = "上";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(191, 20);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(17, 12);
            this.label13.TabIndex = 39;
            this.label13.Text = "左";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.PrintSetLimitedPageButton);
            this.groupBox2.Controls.Add(this.PrimaryTableCheckBox);
            this.groupBox2.Controls.Add(this.BaoTableCheckBox);
            this.groupBox2.Controls.Add(this.IncludeAcceptanceCheckBox);
            this.groupBox2.Controls.Add(this.YuanTableCheckBox);
            this.groupBox2.Location = new System.Drawing.Point(12, 38);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(361, 45);
            this.groupBox2.TabIndex = 49;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "打印内容";
            // 
            // PrintSetLimitedPageButton
            // 
            this.PrintSetLimitedPageButton.AutoSize = true;
            this.PrintSetLimitedPageButton.Location = new System.Drawing.Point(292, 13);
            this.PrintSetLimitedPageButton.Name = "PrintSetLimitedPageButton";
            this.PrintSetLimitedPageButton.Size = new System.Drawing.Size(63, 25);
            this.PrintSetLimitedPageButton.TabIndex = 49;
            this.PrintSetLimitedPageButton.Text = "筛选表页";
            this.PrintSetLimitedPageButton.UseVisualStyleBackColor = true;
            this.PrintSetLimitedPageButton.Click += new System.EventHandler(this.PrintSetLimitedPageButton_Click);
            // 
            // PrimaryTableCheckBox
            // 
            this.PrimaryTableCheckBox.AutoSize = true;
            this.PrimaryTableCheckBox.Checked = true;
            this.PrimaryTableCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.PrimaryTableCheckBox.Location = new System.Drawing.Point(11, 19);
            this.PrimaryTableCheckBox.Name = "PrimaryTableCheckBox";
            this.PrimaryTableCheckBox.Size = new System.Drawing.Size(48, 16);
            this.PrimaryTableCheckBox.TabIndex = 38;
            this.PrimaryTableCheckBox.Text = "主表";
            this.PrimaryTableCheckBox.UseVisualStyleBackColor = true;
            // 
            // BaoTableCheckBox
            // 
            this.BaoTableCheckBox.AutoSize = true;
            this.BaoTableCheckBox.Checked = true;
            this.BaoTableCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.BaoTableCheckBox.Location = new System.Drawing.Point(68, 17);
            this.BaoTableCheckBox.Name = "BaoTableCheckBox";
            this.BaoTableCheckBox.Size = new System.Drawing.Size(60, 16);
            this.BaoTableCheckBox.TabIndex = 29;
            this.BaoTableCheckBox.Text = "报验单";
            this.BaoTableCheckBox.UseVisualStyleBackColor = true;
            // 
            // IncludeAcceptanceCheckBox
            // 
            this.IncludeAcceptanceCheckBox.AutoSize = true;
            this.IncludeAcceptanceCheckBox.Checked = true;
            this.IncludeAcceptanceCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IncludeAcceptanceCheckBox.Location = new System.Drawing.Point(206, 17);
            this.IncludeAcceptanceCheckBox.Name = "IncludeAcceptanceCheckBox";
            this.IncludeAcceptanceCheckBox.Size = new System.Drawing.Size(72, 16);
            this.IncludeAcceptanceCheckBox.TabIndex = 33;
            this.IncludeAcceptanceCheckBox.Text = "验收情况";
            this.IncludeAcceptanceCheckBox.UseVisualStyleBackColor = true;
            // 
            // YuanTableCheckBox
            // 
            this.YuanTableCheckBox.AutoSize = true;
            this.YuanTableCheckBox.Checked = true;
            this.YuanTableCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.YuanTableCheckBox.Location = new System.Drawing.Point(132, 17);
            this.YuanTableCheckBox.Name = "YuanTableCheckBox";
            this.YuanTableCheckBox.Size = new System.Drawing.Size(72, 16);
            this.YuanTableCheckBox.TabIndex = 21;
            this.YuanTableCheckBox.Text = "原始记录";
            this.YuanTableCheckBox.UseVisualStyleBackColor = true;
            // 
            // PrinterComboBox
            // 
            this.PrinterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PrinterComboBox.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PrinterComboBox.FormattingEnabled = true;
            this.PrinterComboBox.Location = new System.Drawing.Point(58, 7);
            this.PrinterComboBox.Name = "PrinterComboBox";
            this.PrinterComboBox.Size = new System.Drawing.Size(315, 22);
            this.PrinterComboBox.TabIndex = 25;
            // 
            // PrintNumUpDown
            // 
            this.PrintNumUpDown.Location = new System.Drawing.Point(420, 8);
            this.PrintNumUpDown.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.PrintNumUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.PrintNumUpDown.Name = "PrintNumUpDown";
            this.PrintNumUpDown.Size = new System.Drawing.Size(62, 21);
            this.PrintNumUpDown.TabIndex = 28;
            this.PrintNumUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // OneByOneCheckBox
            // 
            this.OneByOneCheckBox.AutoSize = true;
            this.OneByOneCheckBox.Location = new System.Drawing.Point(494, 11);
            this.OneByOneCheckBox.Name = "OneByOneCheckBox";
            this.OneByOneCheckBox.Size = new System.Drawing.Size(72, 16);
            this.OneByOneCheckBox.TabIndex = 48;
            this.OneByOneCheckBox.Text = "逐份打印";
            this.OneByOneCheckBox.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(389, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 29;
            this.label3.Text = "份数";
            // 
            // SubmitButton
            // 
            this.SubmitButton.Location = new System.Drawing.Point(679, 5);
            this.SubmitButton.Name = "SubmitButton";
            this.SubmitButton.Size = new System.Drawing.Size(94, 26);
            this.SubmitButton.TabIndex = 31;
            this.SubmitButton.Text = "打印";
            this.SubmitButton.UseVisualStyleBackColor = true;
            this.SubmitButton.Click += new System.EventHandler(this.SubmitButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "打印机";
            // 
            // Panel23
            // 
            this.Panel23.Controls.Add(this.UnSelectPrintedButton);
            this.Panel23.Controls.Add(this.SelectChildButton);
            this.Panel23.Controls.Add(this.UnSelectChildButton);
            this.Panel23.Controls.Add(this.UnSelectAllButton);
            this.Panel23.Controls.Add(this.SelectAllButton);
            this.Panel23.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Panel23.Location = new System.Drawing.Point(0, 479);
            this.Panel23.Name = "Panel23";
            this.Panel23.Size = new System.Drawing.Size(784, 32);
            this.Panel23.TabIndex = 62;
            // 
            // UnSelectPrintedButton
            // 
            this.UnSelectPrintedButton.AutoSize = true;
            this.UnSelectPrintedButton.Location = new System.Drawing.Point(305, 6);
            this.UnSelectPrintedButton.Name = "UnSelectPrintedButton";
            this.UnSelectPrintedButton.Size = new System.Drawing.Size(87, 22);
            this.UnSelectPrintedButton.TabIndex = 63;
            this.UnSelectPrintedButton.Text = "取消已打印";
            this.UnSelectPrintedButton.UseVisualStyleBackColor = true;
            this.UnSelectPrintedButton.Click += new System.EventHandler(this.UnSelectPrintedButton_Click);
            // 
            // SelectChildButton
            // 
            this.SelectChildButton.Location = new System.Drawing.Point(5, 4);
            this.SelectChildButton.Name = "SelectChildButton";
            this.SelectChildButton.Size = new System.Drawing.Size(62, 20);
            this.SelectChildButton.TabIndex = 57;
            this.SelectChildButton.Text = "下级全选";
            this.SelectChildButton.UseVisualStyleBackColor = true;
            this.SelectChildButton.Click += new System.EventHandler(this.SelectChildButton_Click);
            // 
            // UnSelectChildButton
            // 
            this.UnSelectChildButton.AutoSize = true;
            this.UnSelectChildButton.Location = new System.Drawing.Point(73, 4);
            this.UnSelectChildButton.Name = "UnSelectChildButton";
            this.UnSelectChildButton.Size = new System.Drawing.Size(87, 22);
            this.UnSelectChildButton.TabIndex = 58;
            this.UnSelectChildButton.Text = "取消下级选择";
            this.UnSelectChildButton.UseVisualStyleBackColor = true;
            this.UnSelectChildButton.Click += new System.EventHandler(this.UnSelectChildButton_Click);
            // 
            // UnSelectAllButton
            // 
            this.UnSelectAllButton.AutoSize = true;
            this.UnSelectAllButton.Location = new System.Drawing.Point(236, 5);
            this.UnSelectAllButton.Name = "UnSelectAllButton";
            this.UnSelectAllButton.Size = new System.Drawing.Size(63, 22);
            this.UnSelectAllButton.TabIndex = 62;
            this.UnSelectAllButton.Text = "取消选择";
            this.UnSelectAllButton.UseVisualStyleBackColor = true;
            this.UnSelectAllButton.Click += new System.EventHandler(this.UnSelectAllButton_Click);
            // 
            // SelectAllButton
            // 
            this.SelectAllButton.Location = new System.Drawing.Point(171, 5);
            this.SelectAllButton.Name = "SelectAllButton";
            this.SelectAllButton.Size = new System.Drawing.Size(60, 20);
            this.SelectAllButton.TabIndex = 61;
            this.SelectAllButton.Text = "全选";
            this.SelectAllButton.UseVisualStyleBackColor = true;
            this.SelectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ProjectTreeListView);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 90);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(784, 389);
            this.panel2.TabIndex = 63;
            // 
            // ProjectTreeListView
            // 
            this.ProjectTreeListView.CheckBoxes = true;
            this.ProjectTreeListView.ContextMenuStrip = this.Menu;
            this.ProjectTreeListView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.ProjectTreeListView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.ProjectTreeListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectTreeListView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.ProjectTreeListView.ImageIndex = 0;
            this.ProjectTreeListView.ImageList = this.MBTreeViewNodeImageList;
            this.ProjectTreeListView.Location = new System.Drawing.Point(5, 5);
            this.ProjectTreeListView.Name = "ProjectTreeListView";
            this.ProjectTreeListView.SelectedImageIndex = 0;
            this.ProjectTreeListView.Size = new System.Drawing.Size(774, 379);
            this.ProjectTreeListView.TabIndex = 51;
            this.ProjectTreeListView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.ProjectTreeListView_AfterCheck);
            // 
            // Menu
            // 
            this.Menu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemSelectChild,
            this.MenuItemUnSelectChild,
            this.MenuItemSeparator,
            this.MenuItemSelectAll,
            this.MenuItemUnSelectAll});
            this.Menu.Name = "Menu";
            this.Menu.Size = new System.Drawing.Size(149, 98);
            // 
            // MenuItemSelectChild
            // 
            this.MenuItemSelectChild.Name = "MenuItemSelectChild";
            this.MenuItemSelectChild.Size = new System.Drawing.Size(148, 22);
            this.MenuItemSelectChild.Text = "下级全选";
            this.MenuItemSelectChild.Click += new System.EventHandler(this.MenuItemSelectChild_Click);
            // 
            // MenuItemUnSelectChild
            // 
            this.MenuItemUnSelectChild.Name = "MenuItemUnSelectChild";
            this.MenuItemUnSelectChild.Size = new System.Drawing.Size(148, 22);
            this.MenuItemUnSelectChild.Text = "取消下级选择";
            this.MenuItemUnSelectChild.Click += new System.EventHandler(this.MenuItemUnSelectChild_Click);
            // 
            // MenuItemSeparator
            // 
            this.MenuItemSeparator.Name = "MenuItemSeparator";
            this.MenuItemSeparator.Size = new System.Drawing.Size(145, 6);
            // 
            // MenuItemSelectAll
            // 
            this.MenuItemSelectAll.Name = "MenuItemSelectAll";
            this.MenuItemSelectAll.Size = new System.Drawing.Size(148, 22);
            this.MenuItemSelectAll.Text = "全选";
            this.MenuItemSelectAll.Click += new System.EventHandler(this.MenuItemSelectAll_Click);
            // 
            // MenuItemUnSelectAll
            // 
            this.MenuItemUnSelectAll.Name = "MenuItemUnSelectAll";
            this.MenuItemUnSelectAll.Size = new System.Drawing.Size(148, 22);
            this.MenuItemUnSelectAll.Text = "取消选择";
            this.MenuItemUnSelectAll.Click += new System.EventHandler(this.MenuItemUnSelectAll_Click);
            // 
            // MBTreeViewNodeImageList
            // 
            this.MBTreeViewNodeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MBTreeViewNodeImageList.ImageStream")));
            this.MBTreeViewNodeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.MBTreeViewNodeImageList.Images.SetKeyName(0, "Bu");
            this.MBTreeViewNodeImageList.Images.SetKeyName(1, "Zhi");
            this.MBTreeViewNodeImageList.Images.SetKeyName(2, "Xiang");
            this.MBTreeViewNodeImageList.Images.SetKeyName(3, "Jian");
            this.MBTreeViewNodeImageList.Images.SetKeyName(4, "Shi");
            this.MBTreeViewNodeImageList.Images.SetKeyName(5, "Folder");
            this.MBTreeViewNodeImageList.Images.SetKeyName(6, "Mb");
            // 
            // PrintAutoScaleCheckBox
            // 
            this.PrintAutoScaleCheckBox.AutoSize = true;
            this.PrintAutoScaleCheckBox.Location = new System.Drawing.Point(572, 11);
            this.PrintAutoScaleCheckBox.Name = "PrintAutoScaleCheckBox";
            this.PrintAutoScaleCheckBox.Size = new System.Drawing.Size(72, 16);
            this.PrintAutoScaleCheckBox.TabIndex = 60;
            this.PrintAutoScaleCheckBox.Text = "自动缩放";
            this.PrintAutoScaleCheckBox.UseVisualStyleBackColor = true;
            // 
            // PrintForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 511);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.Panel23);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintForm";
            this.ShowIcon = false;
            this.Text = "打印表格";
            this.Shown += new System.EventHandler(this.PackagePrintForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.PringMarginSetGroupBox2.ResumeLayout(false);
            this.PringMarginSetGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PrintMarginTopNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrintMarginBottomNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrintMarginRightNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrintMarginLeftNumericUpDown)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PrintNumUpDown)).EndInit();
            this.Panel23.ResumeLayout(false);
            this.Panel23.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.Menu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox PrinterComboBox;
        private System.Windows.Forms.NumericUpDown PrintNumUpDown;
        private System.Windows.Forms.CheckBox OneByOneCheckBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button SubmitButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel Panel23;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button PrintSetLimitedPageButton;
        private System.Windows.Forms.CheckBox PrimaryTableCheckBox;
        private System.Windows.Forms.CheckBox BaoTableCheckBox;
        private System.Windows.Forms.CheckBox IncludeAcceptanceCheckBox;
        private System.Windows.Forms.CheckBox YuanTableCheckBox;
        private System.Windows.Forms.GroupBox PringMarginSetGroupBox2;
        private System.Windows.Forms.Button PrintMarginCheckButton;
        private System.Windows.Forms.NumericUpDown PrintMarginTopNumericUpDown;
        private System.Windows.Forms.NumericUpDown PrintMarginBottomNumericUpDown;
        private System.Windows.Forms.NumericUpDown PrintMarginRightNumericUpDown;
        private System.Windows.Forms.NumericUpDown PrintMarginLeftNumericUpDown;
        private System.Windows.Forms.CheckBox PageMarginSetCheckBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private SyroRex.WinForm.UserControls.MyTreeView ProjectTreeListView;
        private System.Windows.Forms.Button SelectChildButton;
        private System.Windows.Forms.Button UnSelectChildButton;
        private System.Windows.Forms.Button UnSelectAllButton;
        private System.Windows.Forms.Button SelectAllButton;
        private System.Windows.Forms.ImageList MBTreeViewNodeImageList;
        private System.Windows.Forms.ContextMenuStrip Menu;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSelectChild;
        private System.Windows.Forms.ToolStripMenuItem MenuItemUnSelectChild;
        private System.Windows.Forms.ToolStripSeparator MenuItemSeparator;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSelectAll;
        private System.Windows.Forms.ToolStripMenuItem MenuItemUnSelectAll;
        private System.Windows.Forms.Button UnSelectPrintedButton;
        private System.Windows.Forms.CheckBox PrintAutoScaleCheckBox;
    }
}
