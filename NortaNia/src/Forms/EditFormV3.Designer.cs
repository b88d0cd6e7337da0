namespace NortaNia.Forms
{
    partial class EditFormV3
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditFormV3));
            this.CellMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CellMenuOfCut = new System.Windows.Forms.ToolStripMenuItem();
            this.CellMenuOfCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.CellMenuOfPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.CellMenuOfPasteWaht = new System.Windows.Forms.ToolStripMenuItem();
            this.CellMenuOfSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.CellMenuOfAddImage = new System.Windows.Forms.ToolStripMenuItem();
            this.CellMenuAddPictureCutScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.CellMenuOfAddImageOfFromFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.CellMenuOfAddImageOf3jx = new System.Windows.Forms.ToolStripMenuItem();
            this.CellMenuOfAddImageOfYx = new System.Windows.Forms.ToolStripMenuItem();
            this.CellMenuOfAddImageOfFx = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.CellMenuOfAddImageOfScx = new System.Windows.Forms.ToolStripMenuItem();
            this.CellMenuOfAddImageOfZxx = new System.Windows.Forms.ToolStripMenuItem();
            this.CellMenuOfAddImageOfFxx = new System.Windows.Forms.ToolStripMenuItem();
            this.CellMenuOfFormula = new System.Windows.Forms.ToolStripMenuItem();
            this.CellMenuOfSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.CellMenuOfFormatPainter = new System.Windows.Forms.ToolStripMenuItem();
            this.CellMenuOfLock = new System.Windows.Forms.ToolStripMenuItem();
            this.CellMenuOfSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.CellMenuOfDeleteImage = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearTextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearImageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearExcelFormulaMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearFormatMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CellMenuOfSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.CellMenuOfCellFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.CellMenuOfCellPage = new System.Windows.Forms.ToolStripMenuItem();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.HeightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.WidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.AssistantTool = new System.Windows.Forms.ToolStrip();
            this.AssistantToolOfInsertCol = new System.Windows.Forms.ToolStripButton();
            this.AssistantToolOfInsertRow = new System.Windows.Forms.ToolStripButton();
            this.AssistantToolOfSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AssistantToolOfAppendCol = new System.Windows.Forms.ToolStripButton();
            this.AssistantToolOfAppendRow = new System.Windows.Forms.ToolStripButton();
            this.AssistantToolOfSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.AssistantToolOfDeleteCol = new System.Windows.Forms.ToolStripButton();
            this.AssistantToolOfDeleteRow = new System.Windows.Forms.ToolStripButton();
            this.AssistantToolOfSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.AssistantToolOfMergeCell = new System.Windows.Forms.ToolStripButton();
            this.AssistantToolOfUnMergeCell = new System.Windows.Forms.ToolStripButton();
            this.AssistantToolOfMergeRows = new System.Windows.Forms.ToolStripButton();
            this.AssistantToolOfMergeCols = new System.Windows.Forms.ToolStripButton();
            this.AssistantToolOfSheetSize = new System.Windows.Forms.ToolStripButton();
            this.AssistantToolOfBorder = new System.Windows.Forms.ToolStripButton();
            this.AssistantToolOfBorder2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.AssistantToolOfBorderOfGirdLine = new System.Windows.Forms.ToolStripMenuItem();
            this.AssistantToolOfBorderOfBorderLine = new System.Windows.Forms.ToolStripMenuItem();
            this.AssistantToolOfBorderOfSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AssistantToolOfBorderOfLeftLine = new System.Windows.Forms.ToolStripMenuItem();
            this.AssistantToolOfBorderOfRightLine = new System.Windows.Forms.ToolStripMenuItem();
            this.AssistantToolOfBorderOfTopLine = new System.Windows.Forms.ToolStripMenuItem();
            this.AssistantToolOfBorderOfBottomLine = new System.Windows.Forms.ToolStripMenuItem();
            this.AssistantToolOfBorderSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.AssistantToolOfBorderOfZxx = new System.Windows.Forms.ToolStripMenuItem();
            this.AssistantToolOfBorderOfFxx = new System.Windows.Forms.ToolStripMenuItem();
            this.AssistantToolOfBorderErase = new System.Windows.Forms.ToolStripButton();
            this.AssistantToolOfBorderErase2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.AssistantToolOfBorderEraseOfGirdLine = new System.Windows.Forms.ToolStripMenuItem();
            this.AssistantToolOfBorderEraseOfBorderLine = new System.Windows.Forms.ToolStripMenuItem();
            this.AssistantToolOfBorderEraseOfSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AssistantToolOfBorderEraseOfLeftLine = new System.Windows.Forms.ToolStripMenuItem();
            this.AssistantToolOfBorderEraseOfRightLine = new System.Windows.Forms.ToolStripMenuItem();
            this.AssistantToolOfBorderEraseOfTopLine = new System.Windows.Forms.ToolStripMenuItem();
            this.AssistantToolOfBorderEraseOfBottomLine = new System.Windows.Forms.ToolStripMenuItem();
            this.AssistantToolOfBorderEraseOfSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.AssistantToolOfBorderEraseOfZxx = new System.Windows.Forms.ToolStripMenuItem();
            this.AssistantToolOfBorderEraseOfFxx = new System.Windows.Forms.ToolStripMenuItem();
            this.AssistantToolOfGridLine = new System.Windows.Forms.ToolStripButton();
            this.AssistantToolOfSumH = new System.Windows.Forms.ToolStripButton();
            this.AssistantToolOfSumV = new System.Windows.Forms.ToolStripButton();
            this.AssistantToolOfSum = new System.Windows.Forms.ToolStripButton();
            this.AssistantToolOfFormula = new System.Windows.Forms.ToolStripButton();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.FormatTool = new System.Windows.Forms.ToolStrip();
            this.FormatToolOfFontFamily = new System.Windows.Forms.ToolStripComboBox();
            this.FormatToolOfFontSize = new System.Windows.Forms.ToolStripComboBox();
            this.FormatToolOfScreen = new System.Windows.Forms.ToolStripButton();
            this.FormatToolOfBold = new System.Windows.Forms.ToolStripButton();
            this.FormatToolOfItalic = new System.Windows.Forms.ToolStripButton();
            this.FormatToolOfUnderLine = new System.Windows.Forms.ToolStripButton();
            this.FormatToolOfBackgroundColor = new System.Windows.Forms.ToolStripButton();
            this.FormatToolOfForeColor = new System.Windows.Forms.ToolStripButton();
            this.FormatToolOfSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.FormatToolOfLock = new System.Windows.Forms.ToolStripButton();
            this.FormatToolOfSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.FormatToolOfUnDo = new System.Windows.Forms.ToolStripButton();
            this.FormatToolOfReDo = new System.Windows.Forms.ToolStripButton();
            this.FormatToolOfSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.FormatToolOfAlignLeft = new System.Windows.Forms.ToolStripButton();
            this.FormatToolOfAlignCenter = new System.Windows.Forms.ToolStripButton();
            this.FormatToolOfAlignRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.FormatToolOfAlignTop = new System.Windows.Forms.ToolStripButton();
            this.FormatToolOfAlignMiddle = new System.Windows.Forms.ToolStripButton();
            this.FormatToolOfAlignBottom = new System.Windows.Forms.ToolStripButton();
            this.FormatToolOfWrap = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.FormatToolOfPicture = new System.Windows.Forms.ToolStripDropDownButton();
            this.FormatToolOfPictureOfTriangle = new System.Windows.Forms.ToolStripMenuItem();
            this.FormatToolOfPictureOfCircle = new System.Windows.Forms.ToolStripMenuItem();
            this.FormatToolOfPictureOfBox = new System.Windows.Forms.ToolStripMenuItem();
            this.FormatToolOfPictureOfForwardSlash = new System.Windows.Forms.ToolStripMenuItem();
            this.FormatToolOfPictureOfBackslash = new System.Windows.Forms.ToolStripMenuItem();
            this.FormatToolOfPictureOfClear = new System.Windows.Forms.ToolStripMenuItem();
            this.FormatToolOfWord = new System.Windows.Forms.ToolStripDropDownButton();
            this.FormatToolOfWordOf1 = new System.Windows.Forms.ToolStripMenuItem();
            this.FormatToolOfWordOf2 = new System.Windows.Forms.ToolStripMenuItem();
            this.FormatToolOfWordOf3 = new System.Windows.Forms.ToolStripMenuItem();
            this.FormatToolOfWordOf4 = new System.Windows.Forms.ToolStripMenuItem();
            this.FormatToolOfWordOf5 = new System.Windows.Forms.ToolStripMenuItem();
            this.FormatToolOfWordOf6 = new System.Windows.Forms.ToolStripMenuItem();
            this.FormatToolOfWordOfClear = new System.Windows.Forms.ToolStripMenuItem();
            this.FormatToolOfSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.FormatToolOfZoom = new System.Windows.Forms.ToolStripComboBox();
            this.BorderLineImageList = new System.Windows.Forms.ImageList(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.Cell1 = new AxCELL50LibU.AxCell();
            this.SupToolButton = new System.Windows.Forms.ToolStripButton();
            this.SubToolButton = new System.Windows.Forms.ToolStripButton();
            this.CellMenu.SuspendLayout();
            this.Panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeightNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WidthNumericUpDown)).BeginInit();
            this.AssistantTool.SuspendLayout();
            this.Panel1.SuspendLayout();
            this.FormatTool.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Cell1)).BeginInit();
            this.SuspendLayout();
            // 
            // CellMenu
            // 
            this.CellMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CellMenuOfCut,
            this.CellMenuOfCopy,
            this.CellMenuOfPaste,
            this.CellMenuOfPasteWaht,
            this.CellMenuOfSeparator1,
            this.CellMenuOfAddImage,
            this.CellMenuOfFormula,
            this.CellMenuOfSeparator2,
            this.CellMenuOfFormatPainter,
            this.CellMenuOfLock,
            this.CellMenuOfSeparator3,
            this.CellMenuOfDeleteImage,
            this.ClearMenuItem,
            this.CellMenuOfSeparator4,
            this.CellMenuOfCellFormat,
            this.CellMenuOfCellPage});
            this.CellMenu.Name = "CellMenu";
            this.CellMenu.Size = new System.Drawing.Size(184, 292);
            this.CellMenu.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.CellMenu_Closed);
            this.CellMenu.Opening += new System.ComponentModel.CancelEventHandler(this.CellMenu_Opening);
            // 
            // CellMenuOfCut
            // 
            this.CellMenuOfCut.Name = "CellMenuOfCut";
            this.CellMenuOfCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.CellMenuOfCut.Size = new System.Drawing.Size(183, 22);
            this.CellMenuOfCut.Text = "剪切(X)";
            this.CellMenuOfCut.Click += new System.EventHandler(this.CellMenuOfCut_Click);
            // 
            // CellMenuOfCopy
            // 
            this.CellMenuOfCopy.Name = "CellMenuOfCopy";
            this.CellMenuOfCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.CellMenuOfCopy.Size = new System.Drawing.Size(183, 22);
            this.CellMenuOfCopy.Text = "复制(C)";
            this.CellMenuOfCopy.Click += new System.EventHandler(this.CellMenuOfCopy_Click);
            // 
            // CellMenuOfPaste
            // 
            this.CellMenuOfPaste.Name = "CellMenuOfPaste";
            this.CellMenuOfPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.CellMenuOfPaste.Size = new System.Drawing.Size(183, 22);
            this.CellMenuOfPaste.Text = "粘贴(V)";
            this.CellMenuOfPaste.Click += new System.EventHandler(this.CellMenuOfPaste_Click);
            // 
            // CellMenuOfPasteWaht
            // 
            this.CellMenuOfPasteWaht.Name = "CellMenuOfPasteWaht";
            this.CellMenuOfPasteWaht.Size = new System.Drawing.Size(183, 22);
            this.CellMenuOfPasteWaht.Text = "选择性粘贴";
            this.CellMenuOfPasteWaht.Click += new System.EventHandler(this.CellMenuOfPasteWaht_Click);
            // 
            // CellMenuOfSeparator1
            // 
            this.CellMenuOfSeparator1.Name = "CellMenuOfSeparator1";
            this.CellMenuOfSeparator1.Size = new System.Drawing.Size(180, 6);
            // 
            // CellMenuOfAddImage
            // 
            this.CellMenuOfAddImage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CellMenuAddPictureCutScreen,
            this.CellMenuOfAddImageOfFromFile,
            this.toolStripSeparator7,
            this.CellMenuOfAddImageOf3jx,
            this.CellMenuOfAddImageOfYx,
            this.CellMenuOfAddImageOfFx,
            this.toolStripSeparator8,
            this.CellMenuOfAddImageOfScx,
            this.CellMenuOfAddImageOfZxx,
            this.CellMenuOfAddImageOfFxx});
            this.CellMenuOfAddImage.Name = "CellMenuOfAddImage";
            this.CellMenuOfAddImage.Size = new System.Drawing.Size(183, 22);
            this.CellMenuOfAddImage.Text = "插入图片";
            // 
            // CellMenuAddPictureCutScreen
            // 
            this.CellMenuAddPictureCutScreen.Name = "CellMenuAddPictureCutScreen";
            this.CellMenuAddPictureCutScreen.Size = new System.Drawing.Size(136, 22);
            this.CellMenuAddPictureCutScreen.Text = "截屏";
            this.CellMenuAddPictureCutScreen.Click += new System.EventHandler(this.CellMenuAddPictureCutScreen_Click);
            // 
            // CellMenuOfAddImageOfFromFile
            // 
            this.CellMenuOfAddImageOfFromFile.Name = "CellMenuOfAddImageOfFromFile";
            this.CellMenuOfAddImageOfFromFile.Size = new System.Drawing.Size(136, 22);
            this.CellMenuOfAddImageOfFromFile.Text = "选择图片";
            this.CellMenuOfAddImageOfFromFile.Click += new System.EventHandler(this.CellMenuOfAddImageOfFromFile_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(133, 6);
            // 
            // CellMenuOfAddImageOf3jx
            // 
            this.CellMenuOfAddImageOf3jx.Name = "CellMenuOfAddImageOf3jx";
            this.CellMenuOfAddImageOf3jx.Size = new System.Drawing.Size(136, 22);
            this.CellMenuOfAddImageOf3jx.Text = "插入三角形";
            this.CellMenuOfAddImageOf3jx.Click += new System.EventHandler(this.CellMenuOfAddImageOf3jx_Click);
            // 
            // CellMenuOfAddImageOfYx
            // 
            this.CellMenuOfAddImageOfYx.Name = "CellMenuOfAddImageOfYx";
            this.CellMenuOfAddImageOfYx.Size = new System.Drawing.Size(136, 22);
            this.CellMenuOfAddImageOfYx.Text = "插入圆形";
            this.CellMenuOfAddImageOfYx.Click += new System.EventHandler(this.CellMenuOfAddImageOfYx_Click);
            // 
            // CellMenuOfAddImageOfFx
            // 
            this.CellMenuOfAddImageOfFx.Name = "CellMenuOfAddImageOfFx";
            this.CellMenuOfAddImageOfFx.Size = new System.Drawing.Size(136, 22);
            this.CellMenuOfAddImageOfFx.Text = "插入方形";
            this.CellMenuOfAddImageOfFx.Click += new System.EventHandler(this.CellMenuOfAddImageOfFx_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(133, 6);
            // 
            // CellMenuOfAddImageOfScx
            // 
            this.CellMenuOfAddImageOfScx.Name = "CellMenuOfAddImageOfScx";
            this.CellMenuOfAddImageOfScx.Size = new System.Drawing.Size(136, 22);
            this.CellMenuOfAddImageOfScx.Text = "插入删除线";
            this.CellMenuOfAddImageOfScx.Click += new System.EventHandler(this.CellMenuOfAddImageOfScx_Click);
            // 
            // CellMenuOfAddImageOfZxx
            // 
            this.CellMenuOfAddImageOfZxx.Name = "CellMenuOfAddImageOfZxx";
            this.CellMenuOfAddImageOfZxx.Size = new System.Drawing.Size(136, 22);
            this.CellMenuOfAddImageOfZxx.Text = "插入正斜线";
            this.CellMenuOfAddImageOfZxx.Click += new System.EventHandler(this.CellMenuOfAddImageOfZxx_Click);
            // 
            // CellMenuOfAddImageOfFxx
            // 
            this.CellMenuOfAddImageOfFxx.Name = "CellMenuOfAddImageOfFxx";
            this.CellMenuOfAddImageOfFxx.Size = new System.Drawing.Size(136, 22);
            this.CellMenuOfAddImageOfFxx.Text = "插入反斜线";
            this.CellMenuOfAddImageOfFxx.Click += new System.EventHandler(this.CellMenuOfAddImageOfFxx_Click);
            // 
            // CellMenuOfFormula
            // 
            this.CellMenuOfFormula.Name = "CellMenuOfFormula";
            this.CellMenuOfFormula.Size = new System.Drawing.Size(183, 22);
            this.CellMenuOfFormula.Text = "输入公式";
            this.CellMenuOfFormula.Click += new System.EventHandler(this.CellMenuOfFormula_Click);
            // 
            // CellMenuOfSeparator2
            // 
            this.CellMenuOfSeparator2.Name = "CellMenuOfSeparator2";
            this.CellMenuOfSeparator2.Size = new System.Drawing.Size(180, 6);
            // 
            // CellMenuOfFormatPainter
            // 
            this.CellMenuOfFormatPainter.Name = "CellMenuOfFormatPainter";
            this.CellMenuOfFormatPainter.Size = new System.Drawing.Size(183, 22);
            this.CellMenuOfFormatPainter.Text = "格式刷";
            this.CellMenuOfFormatPainter.Click += new System.EventHandler(this.CellMenuOfFormatPainter_Click);
            // 
            // CellMenuOfLock
            // 
            this.CellMenuOfLock.Name = "CellMenuOfLock";
            this.CellMenuOfLock.Size = new System.Drawing.Size(183, 22);
            this.CellMenuOfLock.Text = "单元格式锁定/解锁";
            this.CellMenuOfLock.Click += new System.EventHandler(this.CellMenuOfLock_Click);
            // 
            // CellMenuOfSeparator3
            // 
            this.CellMenuOfSeparator3.Name = "CellMenuOfSeparator3";
            this.CellMenuOfSeparator3.Size = new System.Drawing.Size(180, 6);
            // 
            // CellMenuOfDeleteImage
            // 
            this.CellMenuOfDeleteImage.Name = "CellMenuOfDeleteImage";
            this.CellMenuOfDeleteImage.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.CellMenuOfDeleteImage.Size = new System.Drawing.Size(183, 22);
            this.CellMenuOfDeleteImage.Text = "删除图形(T)";
            this.CellMenuOfDeleteImage.Click += new System.EventHandler(this.CellMenuOfDeleteImage_Click);
            // 
            // ClearMenuItem
            // 
            this.ClearMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ClearTextMenuItem,
            this.ClearImageMenuItem,
            this.ClearExcelFormulaMenuItem,
            this.ClearFormatMenuItem,
            this.ClearAllMenuItem});
            this.ClearMenuItem.Name = "ClearMenuItem";
            this.ClearMenuItem.Size = new System.Drawing.Size(183, 22);
            this.ClearMenuItem.Text = "清除";
            // 
            // ClearTextMenuItem
            // 
            this.ClearTextMenuItem.Name = "ClearTextMenuItem";
            this.ClearTextMenuItem.Size = new System.Drawing.Size(124, 22);
            this.ClearTextMenuItem.Text = "清除文字";
            this.ClearTextMenuItem.Click += new System.EventHandler(this.ClearTextMenuItem_Click);
            // 
            // ClearImageMenuItem
            // 
            this.ClearImageMenuItem.Name = "ClearImageMenuItem";
            this.ClearImageMenuItem.Size = new System.Drawing.Size(124, 22);
            this.ClearImageMenuItem.Text = "清除图像";
            this.ClearImageMenuItem.Click += new System.EventHandler(this.ClearImageMenuItem_Click);
            // 
            // ClearExcelFormulaMenuItem
            // 
            this.ClearExcelFormulaMenuItem.Name = "ClearExcelFormulaMenuItem";
            this.ClearExcelFormulaMenuItem.Size = new System.Drawing.Size(124, 22);
            this.ClearExcelFormulaMenuItem.Text = "清除公式";
            this.ClearExcelFormulaMenuItem.Click += new System.EventHandler(this.ClearExcelFormulaMenuItem_Click);
            // 
            // ClearFormatMenuItem
            // 
            this.ClearFormatMenuItem.Name = "ClearFormatMenuItem";
            this.ClearFormatMenuItem.Size = new System.Drawing.Size(124, 22);
            this.ClearFormatMenuItem.Text = "清除格式";
            this.ClearFormatMenuItem.Click += new System.EventHandler(this.ClearFormatMenuItem_Click);
            // 
            // ClearAllMenuItem
            // 
            this.ClearAllMenuItem.Name = "ClearAllMenuItem";
            this.ClearAllMenuItem.Size = new System.Drawing.Size(124, 22);
            this.ClearAllMenuItem.Text = "清除全部";
            this.ClearAllMenuItem.Click += new System.EventHandler(this.ClearAllMenuItem_Click);
            // 
            // CellMenuOfSeparator4
            // 
            this.CellMenuOfSeparator4.Name = "CellMenuOfSeparator4";
            this.CellMenuOfSeparator4.Size = new System.Drawing.Size(180, 6);
            // 
            // CellMenuOfCellFormat
            // 
            this.CellMenuOfCellFormat.Name = "CellMenuOfCellFormat";
            this.CellMenuOfCellFormat.Size = new System.Drawing.Size(183, 22);
            this.CellMenuOfCellFormat.Text = "单元格式属性";
            this.CellMenuOfCellFormat.Click += new System.EventHandler(this.CellMenuOfCellFormat_Click);
            // 
            // CellMenuOfCellPage
            // 
            this.CellMenuOfCellPage.Name = "CellMenuOfCellPage";
            this.CellMenuOfCellPage.Size = new System.Drawing.Size(183, 22);
            this.CellMenuOfCellPage.Text = "页面设置";
            this.CellMenuOfCellPage.Click += new System.EventHandler(this.CellMenuOfCellPage_Click);
            // 
            // Panel2
            // 
            this.Panel2.BackColor = System.Drawing.Color.White;
            this.Panel2.Controls.Add(this.HeightNumericUpDown);
            this.Panel2.Controls.Add(this.WidthNumericUpDown);
            this.Panel2.Controls.Add(this.AssistantTool);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Panel2.Location = new System.Drawing.Point(0, 311);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(1101, 97);
            this.Panel2.TabIndex = 11;
            // 
            // HeightNumericUpDown
            // 
            this.HeightNumericUpDown.Location = new System.Drawing.Point(627, 47);
            this.HeightNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.HeightNumericUpDown.Name = "HeightNumericUpDown";
            this.HeightNumericUpDown.Size = new System.Drawing.Size(50, 21);
            this.HeightNumericUpDown.TabIndex = 11;
            // 
            // WidthNumericUpDown
            // 
            this.WidthNumericUpDown.Location = new System.Drawing.Point(574, 47);
            this.WidthNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.WidthNumericUpDown.Name = "WidthNumericUpDown";
            this.WidthNumericUpDown.Size = new System.Drawing.Size(50, 21);
            this.WidthNumericUpDown.TabIndex = 10;
            // 
            // AssistantTool
            // 
            this.AssistantTool.BackColor = System.Drawing.Color.Transparent;
            this.AssistantTool.Dock = System.Windows.Forms.DockStyle.None;
            this.AssistantTool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.AssistantTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AssistantToolOfInsertCol,
            this.AssistantToolOfInsertRow,
            this.AssistantToolOfSeparator1,
            this.AssistantToolOfAppendCol,
            this.AssistantToolOfAppendRow,
            this.AssistantToolOfSeparator2,
            this.AssistantToolOfDeleteCol,
            this.AssistantToolOfDeleteRow,
            this.AssistantToolOfSeparator3,
            this.AssistantToolOfMergeCell,
            this.AssistantToolOfUnMergeCell,
            this.AssistantToolOfMergeRows,
            this.AssistantToolOfMergeCols,
            this.AssistantToolOfSheetSize,
            this.AssistantToolOfBorder,
            this.AssistantToolOfBorder2,
            this.AssistantToolOfBorderErase,
            this.AssistantToolOfBorderErase2,
            this.AssistantToolOfGridLine,
            this.AssistantToolOfSumH,
            this.AssistantToolOfSumV,
            this.AssistantToolOfSum,
            this.AssistantToolOfFormula});
            this.AssistantTool.Location = new System.Drawing.Point(0, 0);
            this.AssistantTool.Name = "AssistantTool";
            this.AssistantTool.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.AssistantTool.Size = new System.Drawing.Size(461, 25);
            this.AssistantTool.TabIndex = 9;
            this.AssistantTool.Text = "toolStrip1";
            this.AssistantTool.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolStrip_Paint);
            // 
            // AssistantToolOfInsertCol
            // 
            this.AssistantToolOfInsertCol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AssistantToolOfInsertCol.Image = global::NortaNia.Properties.Resources.cell_assistant_InsertCol;
            this.AssistantToolOfInsertCol.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AssistantToolOfInsertCol.Name = "AssistantToolOfInsertCol";
            this.AssistantToolOfInsertCol.Size = new System.Drawing.Size(23, 22);
            this.AssistantToolOfInsertCol.Text = "插入列";
            this.AssistantToolOfInsertCol.Click += new System.EventHandler(this.AssistantToolOfInsertCol_Click);
            // 
            // AssistantToolOfInsertRow
            // 
            this.AssistantToolOfInsertRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AssistantToolOfInsertRow.Image = global::NortaNia.Properties.Resources.cell_assistant_InsertRow;
            this.AssistantToolOfInsertRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AssistantToolOfInsertRow.Name = "AssistantToolOfInsertRow";
            this.AssistantToolOfInsertRow.Size = new System.Drawing.Size(23, 22);
            this.AssistantToolOfInsertRow.Text = "插入行";
            this.AssistantToolOfInsertRow.Click += new System.EventHandler(this.AssistantToolOfInsertRow_Click);
            // 
            // AssistantToolOfSeparator1
            // 
            this.AssistantToolOfSeparator1.Name = "AssistantToolOfSeparator1";
            this.AssistantToolOfSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // AssistantToolOfAppendCol
            // 
            this.AssistantToolOfAppendCol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AssistantToolOfAppendCol.Image = global::NortaNia.Properties.Resources.cell_assistant_AppendCol;
            this.AssistantToolOfAppendCol.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AssistantToolOfAppendCol.Name = "AssistantToolOfAppendCol";
            this.AssistantToolOfAppendCol.Size = new System.Drawing.Size(23, 22);
            this.AssistantToolOfAppendCol.Text = "追加列";
            this.AssistantToolOfAppendCol.Click += new System.EventHandler(this.AssistantToolOfAppendCol_Click);
            // 
            // AssistantToolOfAppendRow
            // 
            this.AssistantToolOfAppendRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AssistantToolOfAppendRow.Image = global::NortaNia.Properties.Resources.cell_assistant_AppendRow;
            this.AssistantToolOfAppendRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AssistantToolOfAppendRow.Name = "AssistantToolOfAppendRow";
            this.AssistantToolOfAppendRow.Size = new System.Drawing.Size(23, 22);
            this.AssistantToolOfAppendRow.Text = "追加行";
            this.AssistantToolOfAppendRow.Click += new System.EventHandler(this.AssistantToolOfAppendRow_Click);
            // 
            // AssistantToolOfSeparator2
            // 
            this.AssistantToolOfSeparator2.Name = "AssistantToolOfSeparator2";
            this.AssistantToolOfSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // AssistantToolOfDeleteCol
            // 
            this.AssistantToolOfDeleteCol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AssistantToolOfDeleteCol.Image = global::NortaNia.Properties.Resources.cell_assistant_DeleteCol;
            this.AssistantToolOfDeleteCol.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AssistantToolOfDeleteCol.Name = "AssistantToolOfDeleteCol";
            this.AssistantToolOfDeleteCol.Size = new System.Drawing.Size(23, 22);
            this.AssistantToolOfDeleteCol.Text = "删除列";
            this.AssistantToolOfDeleteCol.Click += new System.EventHandler(this.AssistantToolOfDeleteCol_Click);
            // 
            // AssistantToolOfDeleteRow
            // 
            this.AssistantToolOfDeleteRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AssistantToolOfDeleteRow.Image = global::NortaNia.Properties.Resources.cell_assistant_DeleteRow;
            this.AssistantToolOfDeleteRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AssistantToolOfDeleteRow.Name = "AssistantToolOfDeleteRow";
            this.AssistantToolOfDeleteRow.Size = new System.Drawing.Size(23, 22);
            this.AssistantToolOfDeleteRow.Text = "删除行";
            this.AssistantToolOfDeleteRow.Click += new System.EventHandler(this.AssistantToolOfDeleteRow_Click);
            // 
            // AssistantToolOfSeparator3
            // 
            this.AssistantToolOfSeparator3.Name = "AssistantToolOfSeparator3";
            this.AssistantToolOfSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // AssistantToolOfMergeCell
            // 
            this.AssistantToolOfMergeCell.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AssistantToolOfMergeCell.Image = global::NortaNia.Properties.Resources.cell_assistant_MergeCell;
            this.AssistantToolOfMergeCell.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AssistantToolOfMergeCell.Name = "AssistantToolOfMergeCell";
            this.AssistantToolOfMergeCell.Size = new System.Drawing.Size(23, 22);
            this.AssistantToolOfMergeCell.Text = "单元格合并";
            this.AssistantToolOfMergeCell.Click += new System.EventHandler(this.AssistantToolOfMergeCell_Click);
            // 
            // AssistantToolOfUnMergeCell
            // 
            this.AssistantToolOfUnMergeCell.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AssistantToolOfUnMergeCell.Image = global::NortaNia.Properties.Resources.cell_assistant_UnmergeCell;
            this.AssistantToolOfUnMergeCell.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AssistantToolOfUnMergeCell.Name = "AssistantToolOfUnMergeCell";
            this.AssistantToolOfUnMergeCell.Size = new System.Drawing.Size(23, 22);
            this.AssistantToolOfUnMergeCell.Text = "取消单元格合并";
            this.AssistantToolOfUnMergeCell.Click += new System.EventHandler(this.AssistantToolOfUnMergeCell_Click);
            // 
            // AssistantToolOfMergeRows
            // 
            this.AssistantToolOfMergeRows.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AssistantToolOfMergeRows.Image = global::NortaNia.Properties.Resources.cell_assistant_MergeRows;
            this.AssistantToolOfMergeRows.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AssistantToolOfMergeRows.Name = "AssistantToolOfMergeRows";
            this.AssistantToolOfMergeRows.Size = new System.Drawing.Size(23, 22);
            this.AssistantToolOfMergeRows.Text = "多行合并";
            this.AssistantToolOfMergeRows.Click += new System.EventHandler(this.AssistantToolOfMergeRows_Click);
            // 
            // AssistantToolOfMergeCols
            // 
            this.AssistantToolOfMergeCols.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AssistantToolOfMergeCols.Image = global::NortaNia.Properties.Resources.cell_assistant_MergeCols;
            this.AssistantToolOfMergeCols.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AssistantToolOfMergeCols.Name = "AssistantToolOfMergeCols";
            this.AssistantToolOfMergeCols.Size = new System.Drawing.Size(23, 22);
            this.AssistantToolOfMergeCols.Text = "多列合并";
            this.AssistantToolOfMergeCols.Click += new System.EventHandler(this.AssistantToolOfMergeCols_Click);
            // 
            // AssistantToolOfSheetSize
            // 
            this.AssistantToolOfSheetSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AssistantToolOfSheetSize.Image = global::NortaNia.Properties.Resources.cell_assistant_SheetSize;
            this.AssistantToolOfSheetSize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AssistantToolOfSheetSize.Name = "AssistantToolOfSheetSize";
            this.AssistantToolOfSheetSize.Size = new System.Drawing.Size(23, 22);
            this.AssistantToolOfSheetSize.Text = "设置表页大小";
            this.AssistantToolOfSheetSize.Click += new System.EventHandler(this.AssistantToolOfSheetSize_Click);
            // 
            // AssistantToolOfBorder
            // 
            this.AssistantToolOfBorder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AssistantToolOfBorder.Image = global::NortaNia.Properties.Resources.cell_assistant_Border;
            this.AssistantToolOfBorder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AssistantToolOfBorder.Name = "AssistantToolOfBorder";
            this.AssistantToolOfBorder.Size = new System.Drawing.Size(23, 22);
            this.AssistantToolOfBorder.Text = "画线";
            this.AssistantToolOfBorder.Click += new System.EventHandler(this.AssistantToolOfBorder_Click);
            // 
            // AssistantToolOfBorder2
            // 
            this.AssistantToolOfBorder2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AssistantToolOfBorder2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AssistantToolOfBorderOfGirdLine,
            this.AssistantToolOfBorderOfBorderLine,
            this.AssistantToolOfBorderOfSeparator1,
            this.AssistantToolOfBorderOfLeftLine,
            this.AssistantToolOfBorderOfRightLine,
            this.AssistantToolOfBorderOfTopLine,
            this.AssistantToolOfBorderOfBottomLine,
            this.AssistantToolOfBorderSeparator2,
            this.AssistantToolOfBorderOfZxx,
            this.AssistantToolOfBorderOfFxx});
            this.AssistantToolOfBorder2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AssistantToolOfBorder2.Name = "AssistantToolOfBorder2";
            this.AssistantToolOfBorder2.Size = new System.Drawing.Size(13, 22);
            this.AssistantToolOfBorder2.Text = "toolStripDropDownButton2";
            // 
            // AssistantToolOfBorderOfGirdLine
            // 
            this.AssistantToolOfBorderOfGirdLine.Name = "AssistantToolOfBorderOfGirdLine";
            this.AssistantToolOfBorderOfGirdLine.Size = new System.Drawing.Size(148, 22);
            this.AssistantToolOfBorderOfGirdLine.Text = "画网格线";
            this.AssistantToolOfBorderOfGirdLine.Click += new System.EventHandler(this.AssistantToolOfBorderOfGirdLine_Click);
            // 
            // AssistantToolOfBorderOfBorderLine
            // 
            this.AssistantToolOfBorderOfBorderLine.Name = "AssistantToolOfBorderOfBorderLine";
            this.AssistantToolOfBorderOfBorderLine.Size = new System.Drawing.Size(148, 22);
            this.AssistantToolOfBorderOfBorderLine.Text = "画框线";
            this.AssistantToolOfBorderOfBorderLine.Click += new System.EventHandler(this.AssistantToolOfBorderOfBorderLine_Click);
            // 
            // AssistantToolOfBorderOfSeparator1
            // 
            this.AssistantToolOfBorderOfSeparator1.Name = "AssistantToolOfBorderOfSeparator1";
            this.AssistantToolOfBorderOfSeparator1.Size = new System.Drawing.Size(145, 6);
            // 
            // AssistantToolOfBorderOfLeftLine
            // 
            this.AssistantToolOfBorderOfLeftLine.Name = "AssistantToolOfBorderOfLeftLine";
            this.AssistantToolOfBorderOfLeftLine.Size = new System.Drawing.Size(148, 22);
            this.AssistantToolOfBorderOfLeftLine.Text = "画单元格左线";
            this.AssistantToolOfBorderOfLeftLine.Click += new System.EventHandler(this.AssistantToolOfBorderOfLeftLine_Click);
            // 
            // AssistantToolOfBorderOfRightLine
            // 
            this.AssistantToolOfBorderOfRightLine.Name = "AssistantToolOfBorderOfRightLine";
            this.AssistantToolOfBorderOfRightLine.Size = new System.Drawing.Size(148, 22);
            this.AssistantToolOfBorderOfRightLine.Text = "画单元格右线";
            this.AssistantToolOfBorderOfRightLine.Click += new System.EventHandler(this.AssistantToolOfBorderOfRightLine_Click);
            // 
            // AssistantToolOfBorderOfTopLine
            // 
            this.AssistantToolOfBorderOfTopLine.Name = "AssistantToolOfBorderOfTopLine";
            this.AssistantToolOfBorderOfTopLine.Size = new System.Drawing.Size(148, 22);
            this.AssistantToolOfBorderOfTopLine.Text = "画单元格上线";
            this.AssistantToolOfBorderOfTopLine.Click += new System.EventHandler(this.AssistantToolOfBorderOfTopLine_Click);
            // 
            // AssistantToolOfBorderOfBottomLine
            // 
            this.AssistantToolOfBorderOfBottomLine.Name = "AssistantToolOfBorderOfBottomLine";
            this.AssistantToolOfBorderOfBottomLine.Size = new System.Drawing.Size(148, 22);
            this.AssistantToolOfBorderOfBottomLine.Text = "画单元格下线";
            this.AssistantToolOfBorderOfBottomLine.Click += new System.EventHandler(this.AssistantToolOfBorderOfBottomLine_Click);
            // 
            // AssistantToolOfBorderSeparator2
            // 
            this.AssistantToolOfBorderSeparator2.Name = "AssistantToolOfBorderSeparator2";
            this.AssistantToolOfBorderSeparator2.Size = new System.Drawing.Size(145, 6);
            // 
            // AssistantToolOfBorderOfZxx
            // 
            this.AssistantToolOfBorderOfZxx.Name = "AssistantToolOfBorderOfZxx";
            this.AssistantToolOfBorderOfZxx.Size = new System.Drawing.Size(148, 22);
            this.AssistantToolOfBorderOfZxx.Text = "画正斜线";
            this.AssistantToolOfBorderOfZxx.Click += new System.EventHandler(this.AssistantToolOfBorderOfZxx_Click);
            // 
            // AssistantToolOfBorderOfFxx
            // 
            this.AssistantToolOfBorderOfFxx.Name = "AssistantToolOfBorderOfFxx";
            this.AssistantToolOfBorderOfFxx.Size = new System.Drawing.Size(148, 22);
            this.AssistantToolOfBorderOfFxx.Text = "画反斜线";
            this.AssistantToolOfBorderOfFxx.Click += new System.EventHandler(this.AssistantToolOfBorderOfFxx_Click);
            // 
            // AssistantToolOfBorderErase
            // 
            this.AssistantToolOfBorderErase.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AssistantToolOfBorderErase.Image = global::NortaNia.Properties.Resources.cell_assistant_Erase;
            this.AssistantToolOfBorderErase.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AssistantToolOfBorderErase.Name = "AssistantToolOfBorderErase";
            this.AssistantToolOfBorderErase.Size = new System.Drawing.Size(23, 22);
            this.AssistantToolOfBorderErase.Text = "抹线";
            this.AssistantToolOfBorderErase.Click += new System.EventHandler(this.AssistantToolOfBorderErase_Click);
            // 
            // AssistantToolOfBorderErase2
            // 
            this.AssistantToolOfBorderErase2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AssistantToolOfBorderErase2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AssistantToolOfBorderEraseOfGirdLine,
            this.AssistantToolOfBorderEraseOfBorderLine,
            this.AssistantToolOfBorderEraseOfSeparator1,
            this.AssistantToolOfBorderEraseOfLeftLine,
            this.AssistantToolOfBorderEraseOfRightLine,
            this.AssistantToolOfBorderEraseOfTopLine,
            this.AssistantToolOfBorderEraseOfBottomLine,
            this.AssistantToolOfBorderEraseOfSeparator2,
            this.AssistantToolOfBorderEraseOfZxx,
            this.AssistantToolOfBorderEraseOfFxx});
            this.AssistantToolOfBorderErase2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AssistantToolOfBorderErase2.Name = "AssistantToolOfBorderErase2";
            this.AssistantToolOfBorderErase2.Size = new System.Drawing.Size(13, 22);
            this.AssistantToolOfBorderErase2.Text = "toolStripDropDownButton1";
            // 
            // AssistantToolOfBorderEraseOfGirdLine
            // 
            this.AssistantToolOfBorderEraseOfGirdLine.Name = "AssistantToolOfBorderEraseOfGirdLine";
            this.AssistantToolOfBorderEraseOfGirdLine.Size = new System.Drawing.Size(148, 22);
            this.AssistantToolOfBorderEraseOfGirdLine.Text = "抹网格线";
            this.AssistantToolOfBorderEraseOfGirdLine.Click += new System.EventHandler(this.AssistantToolOfBorderEraseOfGirdLine_Click);
            // 
            // AssistantToolOfBorderEraseOfBorderLine
            // 
            this.AssistantToolOfBorderEraseOfBorderLine.Name = "AssistantToolOfBorderEraseOfBorderLine";
            this.AssistantToolOfBorderEraseOfBorderLine.Size = new System.Drawing.Size(148, 22);
            this.AssistantToolOfBorderEraseOfBorderLine.Text = "抹框线";
            this.AssistantToolOfBorderEraseOfBorderLine.Click += new System.EventHandler(this.AssistantToolOfBorderEraseOfBorderLine_Click);
            // 
            // AssistantToolOfBorderEraseOfSeparator1
            // 
            this.AssistantToolOfBorderEraseOfSeparator1.Name = "AssistantToolOfBorderEraseOfSeparator1";
            this.AssistantToolOfBorderEraseOfSeparator1.Size = new System.Drawing.Size(145, 6);
            // 
            // AssistantToolOfBorderEraseOfLeftLine
            // 
            this.AssistantToolOfBorderEraseOfLeftLine.Name = "AssistantToolOfBorderEraseOfLeftLine";
            this.AssistantToolOfBorderEraseOfLeftLine.Size = new System.Drawing.Size(148, 22);
            this.AssistantToolOfBorderEraseOfLeftLine.Text = "抹单元格左线";
            this.AssistantToolOfBorderEraseOfLeftLine.Click += new System.EventHandler(this.AssistantToolOfBorderEraseOfLeftLine_Click);
            // 
            // AssistantToolOfBorderEraseOfRightLine
            // 
            this.AssistantToolOfBorderEraseOfRightLine.Name = "AssistantToolOfBorderEraseOfRightLine";
            this.AssistantToolOfBorderEraseOfRightLine.Size = new System.Drawing.Size(148, 22);
            this.AssistantToolOfBorderEraseOfRightLine.Text = "抹单元格右线";
            this.AssistantToolOfBorderEraseOfRightLine.Click += new System.EventHandler(this.AssistantToolOfBorderEraseOfRightLine_Click);
            // 
            // AssistantToolOfBorderEraseOfTopLine
            // 
            this.AssistantToolOfBorderEraseOfTopLine.Name = "AssistantToolOfBorderEraseOfTopLine";
            this.AssistantToolOfBorderEraseOfTopLine.Size = new System.Drawing.Size(148, 22);
            this.AssistantToolOfBorderEraseOfTopLine.Text = "抹单元格上线";
            this.AssistantToolOfBorderEraseOfTopLine.Click += new System.EventHandler(this.AssistantToolOfBorderEraseOfTopLine_Click);
            // 
            // AssistantToolOfBorderEraseOfBottomLine
            // 
            this.AssistantToolOfBorderEraseOfBottomLine.Name = "AssistantToolOfBorderEraseOfBottomLine";
            this.AssistantToolOfBorderEraseOfBottomLine.Size = new System.Drawing.Size(148, 22);
            this.AssistantToolOfBorderEraseOfBottomLine.Text = "抹单元格下线";
            this.AssistantToolOfBorderEraseOfBottomLine.Click += new System.EventHandler(this.AssistantToolOfBorderEraseOfBottomLine_Click);
            // 
            // AssistantToolOfBorderEraseOfSeparator2
            // 
            this.AssistantToolOfBorderEraseOfSeparator2.Name = "AssistantToolOfBorderEraseOfSeparator2";
            this.AssistantToolOfBorderEraseOfSeparator2.Size = new System.Drawing.Size(145, 6);
            // 
            // AssistantToolOfBorderEraseOfZxx
            // 
            this.AssistantToolOfBorderEraseOfZxx.Name = "AssistantToolOfBorderEraseOfZxx";
            this.AssistantToolOfBorderEraseOfZxx.Size = new System.Drawing.Size(148, 22);
            this.AssistantToolOfBorderEraseOfZxx.Text = "抹正斜线";
            this.AssistantToolOfBorderEraseOfZxx.Click += new System.EventHandler(this.AssistantToolOfBorderEraseOfZxx_Click);
            // 
            // AssistantToolOfBorderEraseOfFxx
            // 
            this.AssistantToolOfBorderEraseOfFxx.Name = "AssistantToolOfBorderEraseOfFxx";
            this.AssistantToolOfBorderEraseOfFxx.Size = new System.Drawing.Size(148, 22);
            this.AssistantToolOfBorderEraseOfFxx.Text = "抹反斜线";
            this.AssistantToolOfBorderEraseOfFxx.Click += new System.EventHandler(this.AssistantToolOfBorderEraseOfFxx_Click);
            // 
            // AssistantToolOfGridLine
            // 
            this.AssistantToolOfGridLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AssistantToolOfGridLine.Image = global::NortaNia.Properties.Resources.cell_assistant_gridline;
            this.AssistantToolOfGridLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AssistantToolOfGridLine.Name = "AssistantToolOfGridLine";
            this.AssistantToolOfGridLine.Size = new System.Drawing.Size(23, 22);
            this.AssistantToolOfGridLine.Text = "背景网格线";
            this.AssistantToolOfGridLine.Click += new System.EventHandler(this.AssistantToolOfGridLine_Click);
            // 
            // AssistantToolOfSumH
            // 
            this.AssistantToolOfSumH.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AssistantToolOfSumH.Image = global::NortaNia.Properties.Resources.cell_assistant_SumH;
            this.AssistantToolOfSumH.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AssistantToolOfSumH.Name = "AssistantToolOfSumH";
            this.AssistantToolOfSumH.Size = new System.Drawing.Size(23, 22);
            this.AssistantToolOfSumH.Text = "横向求和";
            this.AssistantToolOfSumH.Click += new System.EventHandler(this.AssistantToolOfSumH_Click);
            // 
            // AssistantToolOfSumV
            // 
            this.AssistantToolOfSumV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AssistantToolOfSumV.Image = global::NortaNia.Properties.Resources.cell_assistant_SumV;
            this.AssistantToolOfSumV.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AssistantToolOfSumV.Name = "AssistantToolOfSumV";
            this.AssistantToolOfSumV.Size = new System.Drawing.Size(23, 22);
            this.AssistantToolOfSumV.Text = "纵向求和";
            this.AssistantToolOfSumV.Click += new System.EventHandler(this.AssistantToolOfSumV_Click);
            // 
            // AssistantToolOfSum
            // 
            this.AssistantToolOfSum.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AssistantToolOfSum.Image = global::NortaNia.Properties.Resources.cell_assistant_Sum;
            this.AssistantToolOfSum.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AssistantToolOfSum.Name = "AssistantToolOfSum";
            this.AssistantToolOfSum.Size = new System.Drawing.Size(23, 22);
            this.AssistantToolOfSum.Text = "双向求和";
            this.AssistantToolOfSum.Click += new System.EventHandler(this.AssistantToolOfSum_Click);
            // 
            // AssistantToolOfFormula
            // 
            this.AssistantToolOfFormula.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AssistantToolOfFormula.Image = global::NortaNia.Properties.Resources.cell_assistant_formula;
            this.AssistantToolOfFormula.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AssistantToolOfFormula.Name = "AssistantToolOfFormula";
            this.AssistantToolOfFormula.Size = new System.Drawing.Size(23, 22);
            this.AssistantToolOfFormula.Text = "公式";
            this.AssistantToolOfFormula.Click += new System.EventHandler(this.AssistantToolOfFormula_Click);
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.Color.White;
            this.Panel1.Controls.Add(this.FormatTool);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(1101, 30);
            this.Panel1.TabIndex = 10;
            // 
            // FormatTool
            // 
            this.FormatTool.BackColor = System.Drawing.Color.Transparent;
            this.FormatTool.Dock = System.Windows.Forms.DockStyle.None;
            this.FormatTool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.FormatTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FormatToolOfFontFamily,
            this.FormatToolOfFontSize,
            this.FormatToolOfScreen,
            this.FormatToolOfBold,
            this.FormatToolOfItalic,
            this.FormatToolOfUnderLine,
            this.FormatToolOfBackgroundColor,
            this.FormatToolOfForeColor,
            this.FormatToolOfSeparator1,
            this.FormatToolOfLock,
            this.FormatToolOfSeparator2,
            this.FormatToolOfUnDo,
            this.FormatToolOfReDo,
            this.FormatToolOfSeparator3,
            this.FormatToolOfAlignLeft,
            this.FormatToolOfAlignCenter,
            this.FormatToolOfAlignRight,
            this.toolStripSeparator1,
            this.FormatToolOfAlignTop,
            this.FormatToolOfAlignMiddle,
            this.FormatToolOfAlignBottom,
            this.FormatToolOfWrap,
            this.toolStripSeparator3,
            this.FormatToolOfPicture,
            this.FormatToolOfWord,
            this.SupToolButton,
            this.SubToolButton,
            this.FormatToolOfSeparator4,
            this.FormatToolOfZoom});
            this.FormatTool.Location = new System.Drawing.Point(0, 0);
            this.FormatTool.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.FormatTool.Name = "FormatTool";
            this.FormatTool.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.FormatTool.Size = new System.Drawing.Size(773, 25);
            this.FormatTool.TabIndex = 2;
            this.FormatTool.Text = "toolStrip1";
            this.FormatTool.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolStrip_Paint);
            // 
            // FormatToolOfFontFamily
            // 
            this.FormatToolOfFontFamily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FormatToolOfFontFamily.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.FormatToolOfFontFamily.Name = "FormatToolOfFontFamily";
            this.FormatToolOfFontFamily.Size = new System.Drawing.Size(75, 25);
            this.FormatToolOfFontFamily.SelectedIndexChanged += new System.EventHandler(this.FormatToolOfFontFamily_SelectedIndexChanged);
            // 
            // FormatToolOfFontSize
            // 
            this.FormatToolOfFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FormatToolOfFontSize.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.FormatToolOfFontSize.Name = "FormatToolOfFontSize";
            this.FormatToolOfFontSize.Size = new System.Drawing.Size(75, 25);
            this.FormatToolOfFontSize.SelectedIndexChanged += new System.EventHandler(this.FormatToolOfFontSize_SelectedIndexChanged);
            // 
            // FormatToolOfScreen
            // 
            this.FormatToolOfScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FormatToolOfScreen.Image = global::NortaNia.Properties.Resources.cell_format_screen;
            this.FormatToolOfScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FormatToolOfScreen.Name = "FormatToolOfScreen";
            this.FormatToolOfScreen.Size = new System.Drawing.Size(23, 22);
            this.FormatToolOfScreen.Text = "字体自适应";
            this.FormatToolOfScreen.Click += new System.EventHandler(this.FormatToolOfScreen_Click);
            // 
            // FormatToolOfBold
            // 
            this.FormatToolOfBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FormatToolOfBold.Image = global::NortaNia.Properties.Resources.cell_format_Bold;
            this.FormatToolOfBold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FormatToolOfBold.Name = "FormatToolOfBold";
            this.FormatToolOfBold.Size = new System.Drawing.Size(23, 22);
            this.FormatToolOfBold.Text = "粗体 Ctrl+B";
            this.FormatToolOfBold.Click += new System.EventHandler(this.FormatToolOfBold_Click);
            // 
            // FormatToolOfItalic
            // 
            this.FormatToolOfItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FormatToolOfItalic.Image = global::NortaNia.Properties.Resources.cell_format_Italic;
            this.FormatToolOfItalic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FormatToolOfItalic.Name = "FormatToolOfItalic";
            this.FormatToolOfItalic.Size = new System.Drawing.Size(23, 22);
            this.FormatToolOfItalic.Text = "斜体 Ctrl+I";
            this.FormatToolOfItalic.Click += new System.EventHandler(this.FormatToolOfItalic_Click);
            // 
            // FormatToolOfUnderLine
            // 
            this.FormatToolOfUnderLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FormatToolOfUnderLine.Image = global::NortaNia.Properties.Resources.cell_format_Underline;
            this.FormatToolOfUnderLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FormatToolOfUnderLine.Name = "FormatToolOfUnderLine";
            this.FormatToolOfUnderLine.Size = new System.Drawing.Size(23, 22);
            this.FormatToolOfUnderLine.Text = "下划线 Ctrl+U";
            this.FormatToolOfUnderLine.Click += new System.EventHandler(this.FormatToolOfUnderLine_Click);
            // 
            // FormatToolOfBackgroundColor
            // 
            this.FormatToolOfBackgroundColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FormatToolOfBackgroundColor.Image = global::NortaNia.Properties.Resources.cell_format_BackColor;
            this.FormatToolOfBackgroundColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FormatToolOfBackgroundColor.Name = "FormatToolOfBackgroundColor";
            this.FormatToolOfBackgroundColor.Size = new System.Drawing.Size(23, 22);
            this.FormatToolOfBackgroundColor.Text = "背景色";
            this.FormatToolOfBackgroundColor.Click += new System.EventHandler(this.FormatToolOfBackgroundColor_Click);
            // 
            // FormatToolOfForeColor
            // 
            this.FormatToolOfForeColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FormatToolOfForeColor.Image = global::NortaNia.Properties.Resources.cell_format_ForeColor;
            this.FormatToolOfForeColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FormatToolOfForeColor.Name = "FormatToolOfForeColor";
            this.FormatToolOfForeColor.Size = new System.Drawing.Size(23, 22);
            this.FormatToolOfForeColor.Text = "前景色";
            this.FormatToolOfForeColor.Click += new System.EventHandler(this.FormatToolOfForeColor_Click);
            // 
            // FormatToolOfSeparator1
            // 
            this.FormatToolOfSeparator1.Name = "FormatToolOfSeparator1";
            this.FormatToolOfSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // FormatToolOfLock
            // 
            this.FormatToolOfLock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FormatToolOfLock.Image = global::NortaNia.Properties.Resources.cell_format_lock;
            this.FormatToolOfLock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FormatToolOfLock.Name = "FormatToolOfLock";
            this.FormatToolOfLock.Size = new System.Drawing.Size(23, 22);
            this.FormatToolOfLock.Text = "锁定/解锁";
            this.FormatToolOfLock.Click += new System.EventHandler(this.FormatToolOfLock_Click);
            // 
            // FormatToolOfSeparator2
            // 
            this.FormatToolOfSeparator2.Name = "FormatToolOfSeparator2";
            this.FormatToolOfSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // FormatToolOfUnDo
            // 
            this.FormatToolOfUnDo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FormatToolOfUnDo.Image = global::NortaNia.Properties.Resources.cell_format_undo;
            this.FormatToolOfUnDo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FormatToolOfUnDo.Name = "FormatToolOfUnDo";
            this.FormatToolOfUnDo.Size = new System.Drawing.Size(23, 22);
            this.FormatToolOfUnDo.Text = "撤销 Ctrl+Z";
            this.FormatToolOfUnDo.Click += new System.EventHandler(this.FormatToolOfUnDo_Click);
            // 
            // FormatToolOfReDo
            // 
            this.FormatToolOfReDo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FormatToolOfReDo.Image = global::NortaNia.Properties.Resources.cell_format_redo;
            this.FormatToolOfReDo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FormatToolOfReDo.Name = "FormatToolOfReDo";
            this.FormatToolOfReDo.Size = new System.Drawing.Size(23, 22);
            this.FormatToolOfReDo.Text = "恢复 Ctrl+Y";
            this.FormatToolOfReDo.Click += new System.EventHandler(this.FormatToolOfReDo_Click);
            // 
            // FormatToolOfSeparator3
            // 
            this.FormatToolOfSeparator3.Name = "FormatToolOfSeparator3";
            this.FormatToolOfSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // FormatToolOfAlignLeft
            // 
            this.FormatToolOfAlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FormatToolOfAlignLeft.Image = global::NortaNia.Properties.Resources.cell_format_AlignLeft;
            this.FormatToolOfAlignLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FormatToolOfAlignLeft.Name = "FormatToolOfAlignLeft";
            this.FormatToolOfAlignLeft.Size = new System.Drawing.Size(23, 22);
            this.FormatToolOfAlignLeft.Text = "居左 Ctrl+L";
            this.FormatToolOfAlignLeft.Click += new System.EventHandler(this.FormatToolOfAlignLeft_Click);
            // 
            // FormatToolOfAlignCenter
            // 
            this.FormatToolOfAlignCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FormatToolOfAlignCenter.Image = global::NortaNia.Properties.Resources.cell_format_AlignCenter;
            this.FormatToolOfAlignCenter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FormatToolOfAlignCenter.Name = "FormatToolOfAlignCenter";
            this.FormatToolOfAlignCenter.Size = new System.Drawing.Size(23, 22);
            this.FormatToolOfAlignCenter.Text = "水平居中 Ctrl+E";
            this.FormatToolOfAlignCenter.Click += new System.EventHandler(this.FormatToolOfAlignCenter_Click);
            // 
            // FormatToolOfAlignRight
            // 
            this.FormatToolOfAlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FormatToolOfAlignRight.Image = global::NortaNia.Properties.Resources.cell_format_AlignRight;
            this.FormatToolOfAlignRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FormatToolOfAlignRight.Name = "FormatToolOfAlignRight";
            this.FormatToolOfAlignRight.Size = new System.Drawing.Size(23, 22);
            this.FormatToolOfAlignRight.Text = "居右 Ctrl+R";
            this.FormatToolOfAlignRight.Click += new System.EventHandler(this.FormatToolOfAlignRight_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // FormatToolOfAlignTop
            // 
            this.FormatToolOfAlignTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FormatToolOfAlignTop.Image = global::NortaNia.Properties.Resources.cell_format_AlignTop;
            this.FormatToolOfAlignTop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FormatToolOfAlignTop.Name = "FormatToolOfAlignTop";
            this.FormatToolOfAlignTop.Size = new System.Drawing.Size(23, 22);
            this.FormatToolOfAlignTop.Text = "居上";
            this.FormatToolOfAlignTop.Click += new System.EventHandler(this.FormatToolOfAlignTop_Click);
            // 
            // FormatToolOfAlignMiddle
            // 
            this.FormatToolOfAlignMiddle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FormatToolOfAlignMiddle.Image = global::NortaNia.Properties.Resources.cell_format_AlignMiddle;
            this.FormatToolOfAlignMiddle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FormatToolOfAlignMiddle.Name = "FormatToolOfAlignMiddle";
            this.FormatToolOfAlignMiddle.Size = new System.Drawing.Size(23, 22);
            this.FormatToolOfAlignMiddle.Text = "垂直居中";
            this.FormatToolOfAlignMiddle.Click += new System.EventHandler(this.FormatToolOfAlignMiddle_Click);
            // 
            // FormatToolOfAlignBottom
            // 
            this.FormatToolOfAlignBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FormatToolOfAlignBottom.Image = global::NortaNia.Properties.Resources.cell_format_AlignBottom;
            this.FormatToolOfAlignBottom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FormatToolOfAlignBottom.Name = "FormatToolOfAlignBottom";
            this.FormatToolOfAlignBottom.Size = new System.Drawing.Size(23, 22);
            this.FormatToolOfAlignBottom.Text = "居下";
            this.FormatToolOfAlignBottom.Click += new System.EventHandler(this.FormatToolOfAlignBottom_Click);
            // 
            // FormatToolOfWrap
            // 
            this.FormatToolOfWrap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FormatToolOfWrap.Image = global::NortaNia.Properties.Resources.cell_format_wrap;
            this.FormatToolOfWrap.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FormatToolOfWrap.Name = "FormatToolOfWrap";
            this.FormatToolOfWrap.Size = new System.Drawing.Size(23, 22);
            this.FormatToolOfWrap.Text = "折行显示";
            this.FormatToolOfWrap.Click += new System.EventHandler(this.FormatToolOfWrap_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // FormatToolOfPicture
            // 
            this.FormatToolOfPicture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FormatToolOfPicture.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FormatToolOfPictureOfTriangle,
            this.FormatToolOfPictureOfCircle,
            this.FormatToolOfPictureOfBox,
            this.FormatToolOfPictureOfForwardSlash,
            this.FormatToolOfPictureOfBackslash,
            this.FormatToolOfPictureOfClear});
            this.FormatToolOfPicture.Image = global::NortaNia.Properties.Resources.cell_format_picture;
            this.FormatToolOfPicture.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FormatToolOfPicture.Name = "FormatToolOfPicture";
            this.FormatToolOfPicture.Size = new System.Drawing.Size(29, 22);
            this.FormatToolOfPicture.Text = "插入";
            // 
            // FormatToolOfPictureOfTriangle
            // 
            this.FormatToolOfPictureOfTriangle.Name = "FormatToolOfPictureOfTriangle";
            this.FormatToolOfPictureOfTriangle.Size = new System.Drawing.Size(136, 22);
            this.FormatToolOfPictureOfTriangle.Text = "插入三角形";
            this.FormatToolOfPictureOfTriangle.Click += new System.EventHandler(this.FormatToolOfPictureOfTriangle_Click);
            // 
            // FormatToolOfPictureOfCircle
            // 
            this.FormatToolOfPictureOfCircle.Name = "FormatToolOfPictureOfCircle";
            this.FormatToolOfPictureOfCircle.Size = new System.Drawing.Size(136, 22);
            this.FormatToolOfPictureOfCircle.Text = "插入圆圈";
            this.FormatToolOfPictureOfCircle.Click += new System.EventHandler(this.FormatToolOfPictureOfCircle_Click);
            // 
            // FormatToolOfPictureOfBox
            // 
            this.FormatToolOfPictureOfBox.Name = "FormatToolOfPictureOfBox";
            this.FormatToolOfPictureOfBox.Size = new System.Drawing.Size(136, 22);
            this.FormatToolOfPictureOfBox.Text = "插入方框";
            this.FormatToolOfPictureOfBox.Click += new System.EventHandler(this.FormatToolOfPictureOfBox_Click);
            // 
            // FormatToolOfPictureOfForwardSlash
            // 
            this.FormatToolOfPictureOfForwardSlash.Name = "FormatToolOfPictureOfForwardSlash";
            this.FormatToolOfPictureOfForwardSlash.Size = new System.Drawing.Size(136, 22);
            this.FormatToolOfPictureOfForwardSlash.Text = "正斜线";
            this.FormatToolOfPictureOfForwardSlash.Click += new System.EventHandler(this.FormatToolOfPictureOfForwardSlash_Click);
            // 
            // FormatToolOfPictureOfBackslash
            // 
            this.FormatToolOfPictureOfBackslash.Name = "FormatToolOfPictureOfBackslash";
            this.FormatToolOfPictureOfBackslash.Size = new System.Drawing.Size(136, 22);
            this.FormatToolOfPictureOfBackslash.Text = "反斜线";
            this.FormatToolOfPictureOfBackslash.Click += new System.EventHandler(this.FormatToolOfPictureOfBackslash_Click);
            // 
            // FormatToolOfPictureOfClear
            // 
            this.FormatToolOfPictureOfClear.Name = "FormatToolOfPictureOfClear";
            this.FormatToolOfPictureOfClear.Size = new System.Drawing.Size(136, 22);
            this.FormatToolOfPictureOfClear.Text = "清除图形";
            this.FormatToolOfPictureOfClear.Click += new System.EventHandler(this.FormatToolOfPictureOfClear_Click);
            // 
            // FormatToolOfWord
            // 
            this.FormatToolOfWord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FormatToolOfWord.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FormatToolOfWordOf1,
            this.FormatToolOfWordOf2,
            this.FormatToolOfWordOf3,
            this.FormatToolOfWordOf4,
            this.FormatToolOfWordOf5,
            this.FormatToolOfWordOf6,
            this.FormatToolOfWordOfClear});
            this.FormatToolOfWord.Image = global::NortaNia.Properties.Resources.cell_format_word;
            this.FormatToolOfWord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FormatToolOfWord.Name = "FormatToolOfWord";
            this.FormatToolOfWord.Size = new System.Drawing.Size(29, 22);
            this.FormatToolOfWord.Text = "插入文字";
            // 
            // FormatToolOfWordOf1
            // 
            this.FormatToolOfWordOf1.Name = "FormatToolOfWordOf1";
            this.FormatToolOfWordOf1.Size = new System.Drawing.Size(180, 22);
            this.FormatToolOfWordOf1.Text = "√";
            this.FormatToolOfWordOf1.Click += new System.EventHandler(this.FormatToolOfWordOf1_Click);
            // 
            // FormatToolOfWordOf2
            // 
            this.FormatToolOfWordOf2.Name = "FormatToolOfWordOf2";
            this.FormatToolOfWordOf2.Size = new System.Drawing.Size(180, 22);
            this.FormatToolOfWordOf2.Text = "×";
            this.FormatToolOfWordOf2.Click += new System.EventHandler(this.FormatToolOfWordOf2_Click);
            // 
            // FormatToolOfWordOf3
            // 
            this.FormatToolOfWordOf3.Name = "FormatToolOfWordOf3";
            this.FormatToolOfWordOf3.Size = new System.Drawing.Size(180, 22);
            this.FormatToolOfWordOf3.Text = "/";
            this.FormatToolOfWordOf3.Click += new System.EventHandler(this.FormatToolOfWordOf3_Click);
            // 
            // FormatToolOfWordOf4
            // 
            this.FormatToolOfWordOf4.Name = "FormatToolOfWordOf4";
            this.FormatToolOfWordOf4.Size = new System.Drawing.Size(180, 22);
            this.FormatToolOfWordOf4.Text = "合格";
            this.FormatToolOfWordOf4.Click += new System.EventHandler(this.FormatToolOfWordOf4_Click);
            // 
            // FormatToolOfWordOf5
            // 
            this.FormatToolOfWordOf5.Name = "FormatToolOfWordOf5";
            this.FormatToolOfWordOf5.Size = new System.Drawing.Size(180, 22);
            this.FormatToolOfWordOf5.Text = "不合格";
            this.FormatToolOfWordOf5.Click += new System.EventHandler(this.FormatToolOfWordOf5_Click);
            // 
            // FormatToolOfWordOf6
            // 
            this.FormatToolOfWordOf6.Name = "FormatToolOfWordOf6";
            this.FormatToolOfWordOf6.Size = new System.Drawing.Size(180, 22);
            this.FormatToolOfWordOf6.Text = "符合要求";
            this.FormatToolOfWordOf6.Click += new System.EventHandler(this.FormatToolOfWordOf6_Click);
            // 
            // FormatToolOfWordOfClear
            // 
            this.FormatToolOfWordOfClear.Name = "FormatToolOfWordOfClear";
            this.FormatToolOfWordOfClear.Size = new System.Drawing.Size(180, 22);
            this.FormatToolOfWordOfClear.Text = "清空";
            this.FormatToolOfWordOfClear.Click += new System.EventHandler(this.FormatToolOfWordOfClear_Click);
            // 
            // FormatToolOfSeparator4
            // 
            this.FormatToolOfSeparator4.Name = "FormatToolOfSeparator4";
            this.FormatToolOfSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // FormatToolOfZoom
            // 
            this.FormatToolOfZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FormatToolOfZoom.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.FormatToolOfZoom.Name = "FormatToolOfZoom";
            this.FormatToolOfZoom.Size = new System.Drawing.Size(75, 25);
            this.FormatToolOfZoom.SelectedIndexChanged += new System.EventHandler(this.FormatToolOfZoom_SelectedIndexChanged);
            // 
            // BorderLineImageList
            // 
            this.BorderLineImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("BorderLineImageList.ImageStream")));
            this.BorderLineImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.BorderLineImageList.Images.SetKeyName(0, "");
            this.BorderLineImageList.Images.SetKeyName(1, "");
            this.BorderLineImageList.Images.SetKeyName(2, "");
            this.BorderLineImageList.Images.SetKeyName(3, "");
            this.BorderLineImageList.Images.SetKeyName(4, "");
            this.BorderLineImageList.Images.SetKeyName(5, "");
            this.BorderLineImageList.Images.SetKeyName(6, "");
            this.BorderLineImageList.Images.SetKeyName(7, "");
            this.BorderLineImageList.Images.SetKeyName(8, "");
            this.BorderLineImageList.Images.SetKeyName(9, "");
            this.BorderLineImageList.Images.SetKeyName(10, "");
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.Cell1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 30);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1101, 281);
            this.panel3.TabIndex = 13;
            // 
            // Cell1
            // 
            this.Cell1.ContextMenuStrip = this.CellMenu;
            this.Cell1.Enabled = true;
            this.Cell1.Location = new System.Drawing.Point(145, 62);
            this.Cell1.Name = "Cell1";
            this.Cell1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("Cell1.OcxState")));
            this.Cell1.Size = new System.Drawing.Size(202, 118);
            this.Cell1.TabIndex = 2;
            this.Cell1.ChangeCell += new AxCELL50LibU._DCell2000Events_ChangeCellEventHandler(this.Cell1_ChangeCell);
            this.Cell1.OnDelFloatImage += new AxCELL50LibU._DCell2000Events_OnDelFloatImageEventHandler(this.Cell1_OnDelFloatImage);
            this.Cell1.OnCopy += new AxCELL50LibU._DCell2000Events_OnCopyEventHandler(this.Cell1_OnCopy);
            this.Cell1.OnCut += new AxCELL50LibU._DCell2000Events_OnCutEventHandler(this.Cell1_OnCut);
            this.Cell1.OnPaste += new AxCELL50LibU._DCell2000Events_OnPasteEventHandler(this.Cell1_OnPaste);
            this.Cell1.KeyDownEvent += new AxCELL50LibU._DCell2000Events_KeyDownEventHandler(this.Cell1_KeyDownEvent);
            this.Cell1.CheckCellChanged += new AxCELL50LibU._DCell2000Events_CheckCellChangedEventHandler(this.Cell1_CheckCellChanged);
            this.Cell1.AllowMove += new AxCELL50LibU._DCell2000Events_AllowMoveEventHandler(this.Cell1_AllowMove);
            this.Cell1.AllowDelCell += new AxCELL50LibU._DCell2000Events_AllowDelCellEventHandler(this.Cell1_AllowDelCell);
            this.Cell1.MouseLClick += new AxCELL50LibU._DCell2000Events_MouseLClickEventHandler(this.Cell1_MouseLClick);
            this.Cell1.MouseDClick += new AxCELL50LibU._DCell2000Events_MouseDClickEventHandler(this.Cell1_MouseDClick);
            this.Cell1.EditFinish += new AxCELL50LibU._DCell2000Events_EditFinishEventHandler(this.Cell1_EditFinish);
            this.Cell1.SheetChanged += new AxCELL50LibU._DCell2000Events_SheetChangedEventHandler(this.Cell1_SheetChanged);
            this.Cell1.SelChanged += new AxCELL50LibU._DCell2000Events_SelChangedEventHandler(this.Cell1_SelChanged);
            this.Cell1.MenuStart += new AxCELL50LibU._DCell2000Events_MenuStartEventHandler(this.Cell1_MenuStart);
            this.Cell1.MenuCommand += new AxCELL50LibU._DCell2000Events_MenuCommandEventHandler(this.Cell1_MenuCommand);
            // 
            // SupToolButton
            // 
            this.SupToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SupToolButton.Image = global::NortaNia.Properties.Resources.cell_format_sup;
            this.SupToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SupToolButton.Name = "SupToolButton";
            this.SupToolButton.Size = new System.Drawing.Size(23, 26);
            this.SupToolButton.Text = "上标";
            this.SupToolButton.Click += new System.EventHandler(this.SupToolButton_Click);
            // 
            // SubToolButton
            // 
            this.SubToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SubToolButton.Image = global::NortaNia.Properties.Resources.cell_format_sub;
            this.SubToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SubToolButton.Name = "SubToolButton";
            this.SubToolButton.Size = new System.Drawing.Size(23, 26);
            this.SubToolButton.Text = "下标";
            this.SubToolButton.Click += new System.EventHandler(this.SubToolButton_Click);
            // 
            // EditFormV3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1101, 408);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.Panel1);
            this.Controls.Add(this.Panel2);
            this.Name = "EditFormV3";
            this.Text = "EditForm";
            this.Shown += new System.EventHandler(this.EditForm_Shown);
            this.CellMenu.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeightNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WidthNumericUpDown)).EndInit();
            this.AssistantTool.ResumeLayout(false);
            this.AssistantTool.PerformLayout();
            this.Panel1.ResumeLayout(false);
            this.Panel1.PerformLayout();
            this.FormatTool.ResumeLayout(false);
            this.FormatTool.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Cell1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip FormatTool;
        private System.Windows.Forms.ToolStripComboBox FormatToolOfFontFamily;
        private System.Windows.Forms.ToolStripComboBox FormatToolOfFontSize;
        private System.Windows.Forms.ToolStripButton FormatToolOfBold;
        private System.Windows.Forms.ToolStripButton FormatToolOfItalic;
        private System.Windows.Forms.ToolStripButton FormatToolOfUnderLine;
        private System.Windows.Forms.ToolStripButton FormatToolOfBackgroundColor;
        private System.Windows.Forms.ToolStripButton FormatToolOfForeColor;
        private System.Windows.Forms.ToolStripSeparator FormatToolOfSeparator1;
        private System.Windows.Forms.ToolStripButton FormatToolOfLock;
        private System.Windows.Forms.ToolStripSeparator FormatToolOfSeparator2;
        private System.Windows.Forms.ToolStripButton FormatToolOfUnDo;
        private System.Windows.Forms.ToolStripButton FormatToolOfReDo;
        private System.Windows.Forms.ToolStripSeparator FormatToolOfSeparator3;
        private System.Windows.Forms.ToolStripButton FormatToolOfAlignLeft;
        private System.Windows.Forms.ToolStripButton FormatToolOfAlignCenter;
        private System.Windows.Forms.ToolStripButton FormatToolOfAlignRight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton FormatToolOfAlignTop;
        private System.Windows.Forms.ToolStripButton FormatToolOfAlignMiddle;
        private System.Windows.Forms.ToolStripButton FormatToolOfAlignBottom;
        private System.Windows.Forms.ToolStripButton FormatToolOfWrap;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripDropDownButton FormatToolOfPicture;
        private System.Windows.Forms.ToolStripMenuItem FormatToolOfPictureOfTriangle;
        private System.Windows.Forms.ToolStripMenuItem FormatToolOfPictureOfCircle;
        private System.Windows.Forms.ToolStripMenuItem FormatToolOfPictureOfBox;
        private System.Windows.Forms.ToolStripMenuItem FormatToolOfPictureOfForwardSlash;
        private System.Windows.Forms.ToolStripMenuItem FormatToolOfPictureOfBackslash;
        private System.Windows.Forms.ToolStripMenuItem FormatToolOfPictureOfClear;
        private System.Windows.Forms.ToolStripDropDownButton FormatToolOfWord;
        private System.Windows.Forms.ToolStripMenuItem FormatToolOfWordOf1;
        private System.Windows.Forms.ToolStripMenuItem FormatToolOfWordOf2;
        private System.Windows.Forms.ToolStripMenuItem FormatToolOfWordOf3;
        private System.Windows.Forms.ToolStripMenuItem FormatToolOfWordOf4;
        private System.Windows.Forms.ToolStripMenuItem FormatToolOfWordOf5;
        private System.Windows.Forms.ToolStripMenuItem FormatToolOfWordOf6;
        private System.Windows.Forms.ToolStripMenuItem FormatToolOfWordOfClear;
        private System.Windows.Forms.ToolStripSeparator FormatToolOfSeparator4;
        private System.Windows.Forms.ToolStripComboBox FormatToolOfZoom;
        private System.Windows.Forms.ContextMenuStrip CellMenu;
        private System.Windows.Forms.ToolStripMenuItem CellMenuOfCut;
        private System.Windows.Forms.ToolStripMenuItem CellMenuOfCopy;
        private System.Windows.Forms.ToolStripMenuItem CellMenuOfPaste;
        private System.Windows.Forms.ToolStripMenuItem CellMenuOfPasteWaht;
        private System.Windows.Forms.ToolStripMenuItem CellMenuOfFormatPainter;
        private System.Windows.Forms.ToolStripSeparator CellMenuOfSeparator1;
        private System.Windows.Forms.ToolStripMenuItem CellMenuOfLock;
        private System.Windows.Forms.ToolStripSeparator CellMenuOfSeparator2;
        private System.Windows.Forms.ToolStripMenuItem CellMenuOfAddImage;
        private System.Windows.Forms.ToolStripMenuItem CellMenuOfAddImageOfFromFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem CellMenuOfAddImageOf3jx;
        private System.Windows.Forms.ToolStripMenuItem CellMenuOfAddImageOfYx;
        private System.Windows.Forms.ToolStripMenuItem CellMenuOfAddImageOfFx;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem CellMenuOfAddImageOfScx;
        private System.Windows.Forms.ToolStripMenuItem CellMenuOfAddImageOfZxx;
        private System.Windows.Forms.ToolStripMenuItem CellMenuOfAddImageOfFxx;
        private System.Windows.Forms.ToolStripMenuItem CellMenuOfDeleteImage;
        private System.Windows.Forms.ToolStripSeparator CellMenuOfSeparator3;
        private System.Windows.Forms.ToolStripMenuItem CellMenuOfFormula;
        private System.Windows.Forms.ToolStripSeparator CellMenuOfSeparator4;
        private System.Windows.Forms.ToolStripMenuItem CellMenuOfCellFormat;
        private System.Windows.Forms.ToolStrip AssistantTool;
        private System.Windows.Forms.ToolStripButton AssistantToolOfInsertCol;
        private System.Windows.Forms.ToolStripButton AssistantToolOfInsertRow;
        private System.Windows.Forms.ToolStripSeparator AssistantToolOfSeparator1;
        private System.Windows.Forms.ToolStripButton AssistantToolOfAppendCol;
        private System.Windows.Forms.ToolStripButton AssistantToolOfAppendRow;
        private System.Windows.Forms.ToolStripSeparator AssistantToolOfSeparator2;
        private System.Windows.Forms.ToolStripButton AssistantToolOfDeleteCol;
        private System.Windows.Forms.ToolStripButton AssistantToolOfDeleteRow;
        private System.Windows.Forms.ToolStripSeparator AssistantToolOfSeparator3;
        private System.Windows.Forms.ToolStripButton AssistantToolOfMergeCell;
        private System.Windows.Forms.ToolStripButton AssistantToolOfUnMergeCell;
        private System.Windows.Forms.ToolStripButton AssistantToolOfMergeRows;
        private System.Windows.Forms.ToolStripButton AssistantToolOfMergeCols;
        private System.Windows.Forms.ToolStripButton AssistantToolOfSheetSize;
        private System.Windows.Forms.ToolStripButton AssistantToolOfGridLine;
        private System.Windows.Forms.ToolStripButton AssistantToolOfSumH;
        private System.Windows.Forms.ToolStripButton AssistantToolOfSumV;
        private System.Windows.Forms.ToolStripButton AssistantToolOfSum;
        private System.Windows.Forms.ToolStripButton AssistantToolOfFormula;
        private AxCELL50LibU.AxCell Cell1;
        private System.Windows.Forms.ToolStripButton FormatToolOfScreen;
        private System.Windows.Forms.ToolStripDropDownButton AssistantToolOfBorder2;
        private System.Windows.Forms.ToolStripDropDownButton AssistantToolOfBorderErase2;
        private System.Windows.Forms.ToolStripMenuItem AssistantToolOfBorderOfGirdLine;
        private System.Windows.Forms.ToolStripMenuItem AssistantToolOfBorderOfBorderLine;
        private System.Windows.Forms.ToolStripSeparator AssistantToolOfBorderOfSeparator1;
        private System.Windows.Forms.ToolStripMenuItem AssistantToolOfBorderEraseOfGirdLine;
        private System.Windows.Forms.ToolStripMenuItem AssistantToolOfBorderEraseOfBorderLine;
        private System.Windows.Forms.ToolStripSeparator AssistantToolOfBorderEraseOfSeparator1;
        private System.Windows.Forms.ToolStripMenuItem AssistantToolOfBorderEraseOfLeftLine;
        private System.Windows.Forms.ToolStripMenuItem AssistantToolOfBorderEraseOfRightLine;
        private System.Windows.Forms.ToolStripMenuItem AssistantToolOfBorderEraseOfTopLine;
        private System.Windows.Forms.ToolStripMenuItem AssistantToolOfBorderEraseOfBottomLine;
        private System.Windows.Forms.ToolStripSeparator AssistantToolOfBorderEraseOfSeparator2;
        private System.Windows.Forms.ToolStripMenuItem AssistantToolOfBorderEraseOfZxx;
        private System.Windows.Forms.ToolStripMenuItem AssistantToolOfBorderEraseOfFxx;
        private System.Windows.Forms.ToolStripMenuItem AssistantToolOfBorderOfLeftLine;
        private System.Windows.Forms.ToolStripMenuItem AssistantToolOfBorderOfRightLine;
        private System.Windows.Forms.ToolStripMenuItem AssistantToolOfBorderOfTopLine;
        private System.Windows.Forms.ToolStripMenuItem AssistantToolOfBorderOfBottomLine;
        private System.Windows.Forms.ToolStripSeparator AssistantToolOfBorderSeparator2;
        private System.Windows.Forms.ToolStripMenuItem AssistantToolOfBorderOfZxx;
        private System.Windows.Forms.ToolStripMenuItem AssistantToolOfBorderOfFxx;
        private System.Windows.Forms.ImageList BorderLineImageList;
        private System.Windows.Forms.ToolStripButton AssistantToolOfBorder;
        private System.Windows.Forms.ToolStripButton AssistantToolOfBorderErase;
        private System.Windows.Forms.NumericUpDown WidthNumericUpDown;
        private System.Windows.Forms.NumericUpDown HeightNumericUpDown;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ToolStripMenuItem CellMenuOfCellPage;
        private System.Windows.Forms.Panel Panel2;
        private System.Windows.Forms.Panel Panel1;
        private System.Windows.Forms.ToolStripMenuItem CellMenuAddPictureCutScreen;
        private System.Windows.Forms.ToolStripMenuItem ClearMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ClearTextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ClearImageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ClearExcelFormulaMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ClearFormatMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ClearAllMenuItem;
        private System.Windows.Forms.ToolStripButton SupToolButton;
        private System.Windows.Forms.ToolStripButton SubToolButton;
    }
}
