/*
 * Gets an image from a screen capture or a picture file, shows a preview, and passes the image and
 * the layout options the user picked to a callback. On Load the form sets defaults, fills the
 * alignment combo boxes, and can start the first action straight away. StartCapture hides this
 * form, and the parent too when that option is checked, then runs the nested CaptureForm.
 * CaptureForm takes a snapshot of the primary screen, lets the user draw, resize or move a
 * selection, and places the crop on the clipboard, where CapturePicture reads it back. SelectFile
 * loads a file and scales it down to 1500 pixels on each side. ShowImage stores the image and its
 * file path in the PictureBox, and ReturnImage later builds the ResultModel from them.
 */
using NortaNia.Models;
using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.Models;
using SyroRex.Utils;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace NortaNia.Forms
{
    /// <summary>
    /// 图片输入窗口
    /// </summary>
    public partial class SelectImageForm : Form
    {
        /// <summary>
        /// StartCapture sets this form's Opacity to 0 while capturing whenever HidenFormCheckBox is
        /// checked, and Load checks that box, so a capture needs this to be a real form.
        /// </summary>
        Form _parentForm;

        /// <summary>
        /// Chosen by the caller and read once in CaptureScreen_Load; None opens an empty preview
        /// and waits for the buttons.
        /// </summary>
        public enum FirstAction
        {
            /// <summary>
            /// 无
            /// </summary>
            None = 0,

            /// <summary>
            /// 截屏
            /// </summary>
            CutScreen = 1,

            /// <summary>
            /// 选择图片
            /// </summary>
            SelectFile = 2

        }

        FirstAction _firstAction;
        /// <summary>
        /// Receives the result and this form. ReturnImage does not close the form after the call,
        /// so closing it, if wanted, is up to the callback.
        /// </summary>
        XAction<ResultModel, Form> _receiveImageAction;

        /// <summary>
        /// These limits apply only to images loaded through SelectFile; captured bitmaps keep the
        /// size of the selection.
        /// </summary>
        const int _imageMaxWidth = 1500;
        const int _imageMaxHeight = 1500;

        /// <summary>
        /// Only stores its arguments; the first capture or file dialog starts later in
        /// CaptureScreen_Load.
        /// </summary>
        public SelectImageForm(Form parentForm, FirstAction firstAction, XAction<ResultModel, Form> receiveImageAction)
        {
            InitializeComponent();

            _parentForm = parentForm;
            _firstAction = firstAction;
            _receiveImageAction = receiveImageAction;
        }

        /// <summary>
        /// 截屏图片
        /// </summary>
        /// <returns></returns>
        private Bitmap CapturePicture()
        {
            // The CaptureForm constructor takes the screen snapshot at once, so this form and the
            // parent must already be invisible when this runs; StartCapture does that before
            // calling here.
            CaptureForm CF = new CaptureForm();
            if (CF.ShowDialog() == DialogResult.OK)
            {
                // The capture form passes the crop through the clipboard, so this replaces what
                // the clipboard held. A null return means the dialog was cancelled or held no
                // bitmap.
                IDataObject obj = Clipboard.GetDataObject();
                if (obj.GetDataPresent(DataFormats.Bitmap))
                {
                    return (Bitmap)obj.GetData(DataFormats.Bitmap);
                }
            }
            return null;
        }

        /// <summary>
        /// 开始截图
        /// </summary>
        private void StartCapture(bool cancelExit = false)
        {
            // 隐藏当前窗口
            this.Hide();
            // Opacity 0 as well as Hide keeps this window out of the snapshot CaptureForm takes.
            Opacity = 0;

            // 隐藏父窗口
            if (HidenFormCheckBox.Checked)
            {
                _parentForm.Opacity = 0;
                // The pause gives the desktop time to repaint the area behind the now-transparent
                // parent before the snapshot is taken.
                System.Threading.Thread.Sleep(100);
            }

            Image img = CapturePicture();
            if (img != null)
            {
                // Passing a null path means ReturnImage will not try to read a vector file for a
                // capture.
                ShowImage(img, null);
                InsertImageButton.Focus();
            }

            // 显示当前窗口
            Show();
            // Restores the visibility changed above, whether or not a capture was made.
            Opacity = 1;

            if (HidenFormCheckBox.Checked)
            {
                _parentForm.Opacity = 1;
            }

            // cancelExit is true only when Load starts the capture, so cancelling the first
            // capture closes the form instead of leaving an empty preview.
            if (cancelExit && img == null)
            {
                Close();
            }
        }      
        /// <summary>
        /// 开始选择图片
        /// </summary>
        /// <param name="cancelExit"></param>
        private void SelectFile(bool cancelExit = false)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = "桌面";
            ofd.Filter = "图片文件(*.jpg;*.gif;*.bmp;*.wmf;*.emf;*.jpeg;*.png)|*.jpg;*.jpeg;*.gif;*.bmp;*.wmf;*.emf;*.jpeg;*.png|所有文件(*.*)|*.*";
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                // Exceptions from an unreadable or non-image file are not caught here and pass out
                // to the caller.
                Image img = Image.FromFile(ofd.FileName, true);
                //限制尺寸最大1500
                if(img.Width > _imageMaxWidth || img.Height > _imageMaxHeight)
                {
                    // Width is limited first and then height, each time keeping the original
                    // aspect ratio. For 3000x1000: width becomes 1500 and height
                    // floor(1000/3000*1500)=500, giving 1500x500. For 2000x4000: width 1500 and
                    // height 3000, then height 1500 and width floor(2000/4000*1500)=750, giving
                    // 750x1500.
                    int imageWidth = img.Width;
                    int imageHeight = img.Height;

                    if (imageWidth > _imageMaxWidth)
                    {
                        imageWidth = _imageMaxWidth;
                        imageHeight = (int)Math.Floor((float)img.Height / (float)img.Width * imageWidth);
                    }

                    if (imageHeight > _imageMaxHeight)
                    {
                        imageHeight = _imageMaxHeight;
                        imageWidth = (int)Math.Floor((float)img.Width / (float)img.Height * imageHeight);
                    }

                    // The new bitmap is cleared to transparent before the draw, so transparent
                    // areas of a PNG or GIF stay transparent after the resize.
                    Bitmap imgBitmap = new Bitmap(imageWidth, imageHeight);
                    using (var g = Graphics.FromImage(imgBitmap))
                    {
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;

                        g.Clear(Color.Transparent);
                        g.DrawImage(img, new Rectangle(0, 0, imageWidth, imageHeight), new Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);
                    }
                    // Once the original is disposed, the resized bitmap takes its place. The path
                    // is still kept, so ReturnImage can reopen the original file.
                    img.Dispose();
                    img = imgBitmap;
                }

                // The path is kept even when the image was resized, because ReturnImage reopens
                // that file to find out whether it is EMF or WMF.
                this.ShowImage(img, ofd.FileName);
                InsertImageButton.Focus();
            }
            else
            {
                // Same rule as in StartCapture: cancelling the first dialog closes the form only
                // when Load opened it.
                if (cancelExit)
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// 显示图片
        /// </summary>
        /// <param name="img"></param>
        /// <param name="imageFilePath"></param>
        private void ShowImage(Image img, string imageFilePath)
        {
            //显示图片
            PictureBox1.Image = img;
            // Tag is the only place the source path is stored. It is null for captures, and
            // ReturnImage reads it.
            PictureBox1.Tag = imageFilePath;// 记录文件路径

            //根据图片大小调整窗体大小
            int imageWidth;
            // Sizes the form to the image: width is capped at 1200, and height becomes image
            // height plus the bottom panel, capped at 800. A 640x480 image asks for 640x540, and a
            // 1600x900 image for 1200x800. Small requests such as 300x260 are raised to the
            // designer's MinimumSize of 650x400.
            if (img.Width < 1200)
                imageWidth = img.Width;
            else
                imageWidth = 1200;

            int imageHeight;
            if (img.Height < 800)
                imageHeight = img.Height + Panel2.Height;
            else
                imageHeight = 800;


            // Keeps the form at least 10 pixels smaller than the primary screen's working area in
            // each direction.
            if (imageWidth > Screen.PrimaryScreen.WorkingArea.Width - 10)
            {
                imageWidth = Screen.PrimaryScreen.WorkingArea.Width - 10;
            }

            if (imageHeight > Screen.PrimaryScreen.WorkingArea.Height - 10)
            {
                imageHeight = Screen.PrimaryScreen.WorkingArea.Height - 10;
            }

            this.Width = imageWidth;
            this.Height = imageHeight;

            // Centres the form using the working-area size of the primary screen.
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
        }

        /// <summary>
        /// 返回图片
        /// </summary>
        private void ReturnImage()
        {
            var img = PictureBox1.Image;
            if (img != null)
            {
                //返回
                var vAlign = (VAlignComboBox.SelectedItem as ComboBoxItem<VAlign>)?.Tag ?? VAlign.Top;
                // If a combo box has no selection, the values fall back to Top and Left. These
                // differ from the Middle and Center that Load selects.
                var hAlign = (HAlignComboBox.SelectedItem as ComboBoxItem<HAlign>)?.Tag ?? HAlign.Left;
                // Picture is the same Image object the preview shows; it is not a copy.
                var ret = new ResultModel
                {
                    Picture = img,
                    IsFloatImage = FloatCheckbox.Checked,
                    VAlign = vAlign,
                    HAlign = hAlign,
                    AutoZoom = AutoZoomCheckBox.Checked,
                };

                //判断是否矢量图
                var filePath = PictureBox1.Tag as string;
                // Only images that came from a file have a path; captures skip the vector check.
                if (!string.IsNullOrEmpty(filePath))
                {
                    // Reopens the file because the preview may be a resized Bitmap, whose
                    // RawFormat no longer reflects the file format.
                    var tempImg = Image.FromFile(filePath, true);
                    if (tempImg.RawFormat.Guid == ImageFormat.Emf.Guid || tempImg.RawFormat.Guid == ImageFormat.Wmf.Guid)
                    {
                        // PictureFilePath is set only for EMF or WMF files; for every other source
                        // it stays null.
                        ret.PictureFilePath = filePath;
                    }
                }

                // Runs the callback synchronously on the UI thread, passing this form as the
                // second argument.
                _receiveImageAction(ret, this);
            }
            else
            {
                // Runs when neither a capture nor a file has been shown yet; the exception leaves
                // through the button's Click handler.
                throw new BizException("请先截屏或选择图片文件！");
            }
        }

        /// <summary>
        /// 更新界面
        /// </summary>
        private void UpdateCheckboxStatus()
        {
            // A floating image disables the auto-zoom and both alignment choices. Both checkbox
            // handlers call this method, but only FloatCheckbox affects the result.
            if (FloatCheckbox.Checked)
            {
                AutoZoomCheckBox.Enabled = false; 
                VAlignComboBox.Enabled = false;
                HAlignComboBox.Enabled = false;
            }
            else
            {
                AutoZoomCheckBox.Enabled = true; 
                VAlignComboBox.Enabled = true;
                HAlignComboBox.Enabled = true;

            }
        }

        private void CaptureScreen_Load(object sender, EventArgs e)
        {
            // This 500x300 request is raised to the designer's MinimumSize of 650x400.
            this.Width = 500;
            this.Height = 300;

            // Checked by default, so the parent form is hidden during captures unless the user
            // unchecks the box.
            HidenFormCheckBox.Checked = true;
            AutoZoomCheckBox.Checked = true;
            //绑定
            ComboBoxUtils.BindList(VAlignComboBox, ComboBoxItem<VAlign>.CreateList(EnumUtils.GetEnumList<VAlign>(), m => EnumUtils.GetDisplay(m)), null);
            // Both combo boxes list every value of their enum, with the display text taken from
            // EnumUtils.GetDisplay.
            ComboBoxUtils.BindList(HAlignComboBox, ComboBoxItem<HAlign>.CreateList(EnumUtils.GetEnumList<HAlign>(), m => EnumUtils.GetDisplay(m)), null);
            // The defaults are Middle and Center, selected after binding so that ReturnImage sees
            // a selection.
            ComboBoxUtils.SetSelect(VAlignComboBox, (ComboBoxItem<VAlign> m) => m.Tag == VAlign.Middle);
            ComboBoxUtils.SetSelect(HAlignComboBox, (ComboBoxItem<HAlign> m) => m.Tag == HAlign.Center);

            // The first action runs only after binding and defaults, so a picture chosen here uses
            // the alignment defaults above.
            if (_firstAction == FirstAction.CutScreen)
            {
                StartCapture(true);
            }
            else if (_firstAction == FirstAction.SelectFile)
            {
                SelectFile(true);
            }
        }

        /// <summary>
        /// Wired to CaptureButton in the designer; closing is not automatic here because cancelExit
        /// stays false.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            StartCapture();
        }

        private void SelectFileButton_Click(object sender, EventArgs e)
        {
            SelectFile();
        }

        /// <summary>
        /// Wired to InsertImageButton in the designer.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            ReturnImage();
        }

        private void CaptureScreenForm_Shown(object sender, EventArgs e)
        {

        }

        private void CaptureScreenForm_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Reacts to BackgroundImage only: Zoom when the picture box is smaller than that image in
        /// either dimension, Center otherwise.
        /// </summary>
        private void SelectImageForm_SizeChanged(object sender, EventArgs e)
        {
            if (PictureBox1.BackgroundImage != null)
            {
                var img = PictureBox1.BackgroundImage;

                if (PictureBox1.Height < img.Height || PictureBox1.Width < img.Width)
                {
                    PictureBox1.BackgroundImageLayout = ImageLayout.Zoom;
                }
                else
                {
                    PictureBox1.BackgroundImageLayout = ImageLayout.Center;
                }
            }
        }

        private void FloatCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCheckboxStatus();
        }

        private void AutoZoomCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCheckboxStatus();
        }

        /// <summary>
        /// Escape closes the form, and the key is still passed on to the base handler afterwards.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
                Close();

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 截图窗口
        /// </summary>
        internal class CaptureForm : Form
        {
            /// <summary>
            /// Full-screen selection overlay: borderless, maximized and topmost, so it covers the
            /// desktop while the user selects a region.
            /// </summary>
            public CaptureForm()
            {
                //初始化事件处理程序
                FormBorderStyle = FormBorderStyle.None;
                WindowState = FormWindowState.Maximized;

                this.TopMost = true;

                this.Load += CaptureForm_Load;
                this.MouseDown += CaptureForm_MouseDown;
                this.MouseMove += CaptureForm_MouseMove;
                this.MouseUp += CaptureForm_MouseUp;
                this.MouseClick += CaptureForm_MouseClick;
                this.MouseDoubleClick += CaptureForm_MouseDoubleClick;
                this.KeyDown += CaptureForm_KeyDown;

                //截取当前屏幕图片,并生成带有蒙版与不带有蒙版的备份
                currScrMask = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
                Graphics g1 = Graphics.FromImage(currScrMask);
                g1.CopyFromScreen(0, 0, 0, 0, new Size(currScrMask.Width, currScrMask.Height));
                // The clean copy is made before the mask is painted, so currScr keeps the real
                // pixels and only currScrMask is dimmed.
                currScr = new Bitmap(currScrMask);
                g1.FillRectangle(mask, 0, 0, currScr.Width, currScr.Height);
                g1.Dispose();
                // The dimmed snapshot is the resting background; RefreshScr paints the clean
                // pixels back inside the selection.
                this.BackgroundImage = currScrMask;
            }
            #region 事件处理程序

            private void CaptureForm_KeyDown(object sender, KeyEventArgs e)
            {
                // Arrow keys move the selection by one pixel, Enter confirms only when a selection
                // exists, and Escape cancels the dialog.
                switch (e.KeyCode)
                {
                    case Keys.Left:
                        currRect.X--;
                        break;

                    case Keys.Up:
                        currRect.Y--;
                        break;

                    case Keys.Right:
                        currRect.X++;
                        break;

                    case Keys.Down:
                        currRect.Y++;
                        break;

                    case Keys.Escape:
                        DialogResult = DialogResult.Cancel;
                        Close();
                        break;

                    case Keys.Enter:
                        if (isRectExist) { CaptureReturn(); }
                        break;
                }
                // Repaints after every key so a moved selection and its info panel show at once.
                RefreshScr();
            }

            private void CaptureForm_Load(object sender, EventArgs e)
            {
                //防断屏
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
                UpdateStyles();
            }

            private void CaptureForm_MouseClick(object sender, MouseEventArgs e)
            {
                // A right click outside an existing selection clears it, while one inside does
                // nothing. With no selection, a right click cancels the dialog.
                if (e.Button == MouseButtons.Right)
                {
                    if (isRectExist)
                    {
                        if (!IsPointInRectangle(e.Location, currRect))
                        {
                            isRectExist = false;
                            currRect = Rectangle.Empty;
                            RefreshScr();
                        }
                    }
                    else
                    {
                        DialogResult = DialogResult.Cancel;
                        Close();
                    }
                }
            }

            private void CaptureForm_MouseDoubleClick(object sender, MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // CaptureReturn swallows exceptions. A zero-width or zero-height selection
                    // makes the Bitmap constructor throw, so in that case the dialog just stays
                    // open.
                    CaptureReturn();
                }
            }

            private void CaptureForm_MouseDown(object sender, MouseEventArgs e)
            {
                // The first press with no selection starts drawing a new one. Otherwise the checks
                // run in order: corner handles, then edge handles, then the inside of the
                // selection. A press that matches none of them changes nothing.
                if (e.Button == MouseButtons.Left)
                {
                    #region   鼠标移下时的行为

                    // The indices follow the order in GetDraggableAnchorPostion: 0 NW, 1 N, 2 NE,
                    // 3 W, 4 E, 5 SW, 6 S, 7 SE.
                    int[,] anchorPosition = GetDraggableAnchorPostion();

                    if (!isRectExist)           //没有矩形时, 画矩形
                    {
                        // rectPos becomes the fixed corner, and GetCurrentRect stretches the
                        // rectangle from it to the mouse.
                        isDrawingRect = true;
                        isRectExist = true;
                        rectPos = e.Location;
                    }
                    else if (IsPointInRectangle(e.Location, anchorPosition[0, 0] - 2, anchorPosition[0, 1] - 2, 4, 5))       //西北
                    {
                        changingType = ChangingType.Both;
                        isChangingRect = true;
                        // When a corner is dragged, rectPos is set to the opposite corner, which
                        // stays fixed while GetCurrentRect follows the mouse. For NW that is the
                        // bottom-right corner.
                        rectPos = new Point(currRect.X + currRect.Width, currRect.Y + currRect.Height);
                    }
                    else if (IsPointInRectangle(e.Location, anchorPosition[2, 0] - 2, anchorPosition[2, 1] - 2, 4, 5))  //东北
                    {
                        changingType = ChangingType.Both;
                        isChangingRect = true;
                        rectPos = new Point(currRect.X, currRect.Y + currRect.Height);
                    }
                    else if (IsPointInRectangle(e.Location, anchorPosition[5, 0] - 2, anchorPosition[5, 1] - 2, 4, 5))       //西南
                    {
                        changingType = ChangingType.Both;
                        isChangingRect = true;
                        rectPos = new Point(currRect.X + currRect.Width, currRect.Y);
                    }
                    else if (IsPointInRectangle(e.Location, anchorPosition[7, 0] - 2, anchorPosition[7, 1] - 2, 4, 5))       //东南
                    {
                        changingType = ChangingType.Both;
                        isChangingRect = true;
                        rectPos = new Point(currRect.X, currRect.Y);
                    }
                    else if (IsPointInRectangle(e.Location, anchorPosition[1, 0] - 2, anchorPosition[1, 1] - 2, 4, 5))       //正北
                    {
                        changingType = ChangingType.Height;
                        isChangingRect = true;
                        // An edge handle changes one dimension only. rectPos holds the opposite
                        // edge, here the bottom, and MouseMove uses only its Y for Height.
                        rectPos = new Point(currRect.X, currRect.Y + currRect.Height);
                    }
                    else if (IsPointInRectangle(e.Location, anchorPosition[3, 0] - 2, anchorPosition[3, 1] - 2, 4, 5))      //正西
                    {
                        changingType = ChangingType.Width;
                        isChangingRect = true;
                        rectPos = new Point(currRect.X + currRect.Width, currRect.Y);
                    }
                    else if (IsPointInRectangle(e.Location, anchorPosition[4, 0] - 2, anchorPosition[4, 1] - 2, 4, 5))       //正东
                    {
                        changingType = ChangingType.Width;
                        isChangingRect = true;
                        rectPos = new Point(currRect.X, currRect.Y);
                    }
                    else if (IsPointInRectangle(e.Location, anchorPosition[6, 0] - 2, anchorPosition[6, 1] - 2, 4, 5))      //正南
                    {
                        changingType = ChangingType.Height;
                        isChangingRect = true;
                        rectPos = new Point(currRect.X, currRect.Y);
                    }
                    else if (IsPointInRectangle(e.Location, currRect))  //矩形内
                    {
                        isMovingRect = true;
                        // Stores the offset from the selection's top-left to the press point, so
                        // the selection does not jump to the cursor when dragging starts.
                        distance = (Size)(e.Location - (Size)currRect.Location);
                    }
                    #endregion  
                }   
            }

            private void CaptureForm_MouseMove(object sender, MouseEventArgs e)
            {
                // The RGB readout comes from the clean snapshot, not the dimmed one, and is
                // skipped for points outside the bitmap.
                if (e.X >= 0 && e.Y >= 0 && e.X < currScr.Width && e.Y < currScr.Height)
                {
                    Color color = currScr.GetPixel(e.X, e.Y);
                    currPixel = string.Format("({0},{1},{2})", color.R, color.G, color.B);
                }

                #region 更改鼠标式样
                // The cursor is not changed during a resize, so it keeps the shape it had when the
                // drag started.
                if (isRectExist && (!isChangingRect))
                {
                    int[,] anchorPosition = GetDraggableAnchorPostion();

                    if (IsPointInRectangle(e.Location, new Rectangle(anchorPosition[0, 0] - 2, anchorPosition[0, 1] - 2, 4, 5)) ||  //西北
                        IsPointInRectangle(e.Location, new Rectangle(anchorPosition[7, 0] - 2, anchorPosition[7, 1] - 2, 4, 5)))     //东南
                    {
                        Cursor = Cursors.SizeNWSE;
                    }
                    else if (IsPointInRectangle(e.Location, new Rectangle(anchorPosition[1, 0] - 2, anchorPosition[1, 1] - 2, 4, 5)) ||//正北
                             IsPointInRectangle(e.Location, new Rectangle(anchorPosition[6, 0] - 2, anchorPosition[6, 1] - 2, 4, 5)))   //正南
                    {
                        Cursor = Cursors.SizeNS;
                    }
                    else if (IsPointInRectangle(e.Location, new Rectangle(anchorPosition[2, 0] - 2, anchorPosition[2, 1] - 2, 4, 5)) ||//东北
                            IsPointInRectangle(e.Location, new Rectangle(anchorPosition[5, 0] - 2, anchorPosition[5, 1] - 2, 4, 5)))     //西南 
                    {
                        Cursor = Cursors.SizeNESW;
                    }
                    else if (IsPointInRectangle(e.Location, new Rectangle(anchorPosition[3, 0] - 2, anchorPosition[3, 1] - 2, 4, 5)) ||//正西
                             IsPointInRectangle(e.Location, new Rectangle(anchorPosition[4, 0] - 2, anchorPosition[4, 1] - 2, 4, 5)))   //正东
                    {
                        Cursor = Cursors.SizeWE;
                    }
                    else if (IsPointInRectangle(e.Location, currRect))
                    {
                        Cursor = Cursors.SizeAll;
                    }
                    else
                    {
                        Cursor = Cursors.Arrow;
                    }
                }
                #endregion

                #region 根据鼠标行为操作矩形
                if (e.Button == MouseButtons.Left)
                {
                    if (isDrawingRect)      //画矩形
                    {
                        currRect = GetCurrentRect(e);
                        RefreshScr();
                    }
                    else if (isChangingRect)//改变矩形大小
                    {
                        if (changingType == ChangingType.Both)
                        {
                            currRect = GetCurrentRect(e);
                            RefreshScr();
                        }
                        else if (changingType == ChangingType.Height)
                        {
                            // Only the vertical span is recomputed from the fixed edge. With
                            // rectPos.Y 300 and the mouse at 100, y is 100 and height 200. Moving
                            // past it to 350 flips the result to y 300 and height 50.
                            int height = Math.Abs(e.Y - rectPos.Y);
                            int y = e.Y < rectPos.Y ? e.Y : rectPos.Y;
                            currRect = new Rectangle(currRect.X, y, currRect.Width, height);
                            RefreshScr();
                        }
                        else if (changingType == ChangingType.Width)
                        {
                            int width = Math.Abs(e.X - rectPos.X);
                            int x = e.X < rectPos.X ? e.X : rectPos.X;
                            currRect = new Rectangle(x, currRect.Y, width, currRect.Height);
                            RefreshScr();
                        }
                    }
                    else if (isMovingRect)  //移动矩形
                    {
                        // Keeps the selection inside the snapshot. With a 1920-wide screen and a
                        // 400-wide selection, a target X of 1700 is clamped to 1520.
                        var pos = e.Location - distance;

                        if (pos.X < 0) pos.X = 0;
                        if (pos.Y < 0) pos.Y = 0;
                        if (pos.X > currScr.Width - currRect.Width) pos.X = currScr.Width - currRect.Width;
                        if (pos.Y > currScr.Height - currRect.Height) pos.Y = currScr.Height - currRect.Height;
                        
                        currRect = new Rectangle(pos, currRect.Size);

                        RefreshScr();
                    }
                }
                else
                {
                    // Repaints even without a button held, so the RGB readout follows the cursor.
                    RefreshScr();
                }
                #endregion
            }

            private void CaptureForm_MouseUp(object sender, MouseEventArgs e)
            {
                // Only one of the three drag flags can be set by MouseDown, so clearing the first
                // one found ends the drag.
                if (e.Button == MouseButtons.Left)
                {
                    if (isDrawingRect)      //画完矩形
                    {
                        isDrawingRect = false;
                    }
                    else if (isChangingRect)//改变大小完毕
                    {
                        isChangingRect = false;
                    }
                    else if (isMovingRect)  //移动矩形完毕
                    {
                        isMovingRect = false;
                    }
                }
            }
            #endregion

            #region 公开成员
            /// <summary>
            /// Crops currRect from the clean snapshot, puts the crop on the clipboard and closes
            /// with OK; CapturePicture then reads the crop from the clipboard.
            /// </summary>
            protected void CaptureReturn()
            {
                try
                {
                    Bitmap SelectedRectBmp = new Bitmap(currRect.Width, currRect.Height);
                    Graphics G = Graphics.FromImage(SelectedRectBmp);
                    G.DrawImage(currScr, new Rectangle(0, 0, currRect.Width, currRect.Height), currRect, GraphicsUnit.Pixel);
                    G.Dispose();

                    Clipboard.SetImage(SelectedRectBmp);
                    SelectedRectBmp.Dispose();

                    DialogResult = DialogResult.OK;
                    Close();
                }
                catch (Exception)
                {
                }
            }
            #endregion

            #region 保护成员
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // Releases the snapshots, the mask brush and the cached info-panel background,
                    // all created and owned by this form.
                    currScr.Dispose();
                    currScrMask.Dispose();
                    mask.Dispose();
                    infoPanelPic.Dispose();
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// The static part of the panel, with its background and labels, is drawn once into
            /// infoPanelPic. Each call copies it, writes the size and RGB values at fixed offsets,
            /// and draws the copy at (x, y).
            /// </summary>
            protected void DrawInfoPanel(Graphics g, int x, int y, string zone, string rgb)
            {
                if (infoPanelPic == null)
                {
                    infoPanelPic = new Bitmap(160, 70);
                    Graphics G = Graphics.FromImage(infoPanelPic);
                    G.FillRectangle(mask, 0, 0, infoPanelPic.Width, infoPanelPic.Height);
                    Font drawFont = new Font("宋体", 9);
                    G.DrawString("区域大小:", drawFont, Brushes.White, new PointF(3, 8));
                    G.DrawString("当前RGB:", drawFont, Brushes.White, new PointF(3, 26));
                    G.DrawString("双击确认,右击取消。", drawFont, Brushes.White, new PointF(3, 52));
                    drawFont.Dispose();
                    G.Dispose();
                }
                Bitmap pic = new Bitmap(infoPanelPic);
                Graphics gr = Graphics.FromImage(pic);
                Font font = new Font("宋体", 9);
                gr.DrawString(zone, font, Brushes.White, new PointF(60, 8));
                gr.DrawString(rgb, font, Brushes.White, new PointF(55, 26));
                g.DrawImageUnscaled(pic, x, y);

                font.Dispose();
                pic.Dispose();
                gr.Dispose();
            }

            /// <summary>
            /// 带四面与四角锚点的矩形
            /// </summary>
            /// <param name="g"></param>
            /// <param name="color"></param>
            /// <param name="rect"></param>
            protected void DrawRectangleWithAnchor(Graphics g, Color color, Rectangle rect)
            {
                DrawRectangleWithAnchor(g, color, rect.X, rect.Y, rect.Width, rect.Height);
            }

            /// <summary>
            /// 带四面与四角锚点的矩形
            /// </summary>
            /// <param name="g"></param>
            /// <param name="color"></param>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <param name="width"></param>
            /// <param name="height"></param>
            protected void DrawRectangleWithAnchor(Graphics g, Color color, int x, int y, int width, int height)
            {
                // Draws the outline, then eight 4x5 handle squares offset by -2. These must stay
                // the same as the hit boxes tested in MouseDown and MouseMove.
                Pen pen = new Pen(color, 1);
                g.DrawRectangle(pen, x, y, width, height);
                pen.Dispose();

                // The index order here must match GetDraggableAnchorPostion, because the mouse
                // handlers read handles by index.
                int[,] anchorPosition = new int[8, 2] {  {x, y},             //西北   0
                                                  {x + width/2, y},     //正北   1
                                                  {x + width , y},      //东北   2
                                                  {x, y + height/2},    //正西   3
                                                  {x + width, y + height/2}, //正东   4
                                                  { x, y + height},     //西南   5
                                                  { x + width/2, y + height},//正南   6  
                                                  { x + width, y + height}  };//东南   7

                SolidBrush brush = new SolidBrush(color);
                for (int i = 0; i < 8; i++)
                {
                    g.FillRectangle(brush, anchorPosition[i, 0] - 2, anchorPosition[i, 1] - 2, 4, 5);
                }
                brush.Dispose();
            }

            protected Rectangle GetCurrentRect(MouseEventArgs e)
            {
                // Builds a rectangle from the fixed point and the mouse in either direction.
                // rectPos (200,150) with the mouse at (120,300) gives x 120, y 150, width 80,
                // height 150.
                int width = Math.Abs(e.X - rectPos.X);
                int height = Math.Abs(e.Y - rectPos.Y);
                int x = e.X < rectPos.X ? e.X : rectPos.X;
                int y = e.Y < rectPos.Y ? e.Y : rectPos.Y;
                return new Rectangle(x, y, width, height);
            }
            protected int[,] GetDraggableAnchorPostion()
            {
                int x = currRect.X;
                int y = currRect.Y;
                int width = currRect.Width;
                int height = currRect.Height;

                // Same eight points and order as in DrawRectangleWithAnchor, computed from
                // currRect for hit testing.
                return new int[8, 2]{ {x, y},             //西北   0
                                                  {x + width/2, y},     //正北   1
                                                  {x + width , y},      //东北   2
                                                  {x, y + height/2},    //正西   3
                                                  {x + width, y + height/2},//正东   4
                                                  { x, y + height},     //西南   5
                                                  { x + width/2, y + height},//正南   6  
                                                  { x + width, y + height}};//东南   7
            }
            protected bool IsPointInRectangle(Point p, Rectangle r)
            {
                return IsPointInRectangle(p, r.X, r.Y, r.Width, r.Height);
            }
            protected bool IsPointInRectangle(Point p, int x, int y, int width, int height)
            {
                // Strict comparisons exclude the border. For the rectangle (10,10,4,5), only x 11
                // to 13 and y 11 to 14 count as inside.
                return (p.X > x && p.Y > y && p.X < x + width && p.Y < y + height);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                // Draws the overlay again through RefreshScr, which draws straight to the window
                // with its own Graphics rather than the one in the paint arguments.
                RefreshScr();
            }

            protected void RefreshScr()
            {
                Bitmap tempPic = new Bitmap(currScrMask);
                Graphics G = Graphics.FromImage(tempPic);
                // Starts from the dimmed snapshot and copies the clean pixels of currRect over it,
                // so the selection looks undimmed.
                G.DrawImage(currScr, currRect, currRect, GraphicsUnit.Pixel);
                DrawRectangleWithAnchor(G, Color.Red, currRect);
                if (isRectExist)
                {
                    // The panel moves left by its width if it would pass the right edge, and goes
                    // below the top of the selection when there is no room above. For X 1850 on a
                    // 1920 screen the panel X is 1690; for Y 50, 50-76 is not above 0, so the
                    // panel Y is 56.
                    DrawInfoPanel(G, currRect.X + 160 > currScr.Width ? currRect.X - 160 : currRect.X, currRect.Y - 76 > 0 ? currRect.Y - 76 : currRect.Y + 6, 
                        currRect.Width.ToString() + "*" + currRect.Height.ToString(), currPixel);
                }
                G.Dispose();

                // The finished frame is drawn onto the window in a single call.
                Graphics gr = CreateGraphics();
                gr.DrawImageUnscaled(tempPic, 0, 0);
                gr.Dispose();
                tempPic.Dispose();
            }

            #endregion

            #region 内部成员定义
            /// <summary>
            /// Used both to dim the snapshot copy and as the background of the info panel.
            /// </summary>
            private SolidBrush mask = new SolidBrush(Color.FromArgb(0x4d000000));

            #endregion

            #region 内部成员
            /// <summary>
            /// Created on the first DrawInfoPanel call and reused for every later repaint.
            /// </summary>
            private Bitmap infoPanelPic;

            /// <summary>
            /// currScr is the unaltered snapshot, used for the crop and the RGB readout.
            /// currScrMask is the dimmed copy used as the background.
            /// </summary>
            private Bitmap currScr;
            private Bitmap currScrMask;
            /// <summary>
            /// Read only while isChangingRect is set; it is chosen by the handle pressed in
            /// MouseDown.
            /// </summary>
            private ChangingType changingType;
            private string currPixel;
            private Size distance;
            /// <summary>
            /// MouseDown sets at most one of these three flags per press, and MouseUp clears it.
            /// </summary>
            private bool isChangingRect;
            private bool isDrawingRect;
            private bool isMovingRect;
            /// <summary>
            /// True from the first drawing press until a right click clears the selection; it
            /// decides whether Enter confirms and whether the info panel is drawn.
            /// </summary>
            private bool isRectExist;
            /// <summary>
            /// The fixed point of the current draw or resize, set in MouseDown and read by
            /// GetCurrentRect and the edge-resize branches.
            /// </summary>
            private Point rectPos;
            /// <summary>
            /// Mouse coordinates are used directly as snapshot coordinates, both for drawing and
            /// for the crop.
            /// </summary>
            private Rectangle currRect;
            #endregion
        }

        /// <summary>
        /// Which dimensions a handle drag changes: corners change Both, the north and south edges
        /// change Height, and the west and east edges change Width.
        /// </summary>
        internal enum ChangingType { Width, Height, Both }

        //返回数据
        public class ResultModel
        {
            /// <summary>
            /// 图片
            /// </summary>
            public Image Picture { get; set; }

            /// <summary>
            /// 矢量图片文件路径
            /// </summary>
            public string PictureFilePath { get; set; }

            /// <summary>
            /// 浮动的
            /// </summary>
            public bool IsFloatImage { get; set; }

            /// <summary>
            /// 自动缩放
            /// </summary>
            public bool AutoZoom { get; set; }

            /// <summary>
            /// 水平对齐
            /// </summary>
            public HAlign HAlign { get; set; }

            /// <summary>
            /// 垂直对齐
            /// </summary>
            public VAlign VAlign { get; set; }
        }
    }
}
