/*
 * SplitContainer with a button drawn in the middle of the splitter that collapses one panel to
 * nothing and restores it. SplitterType chooses the panel to collapse and sets Orientation to
 * match. Collapsing saves the splitter distance and that panel's minimum size and spreading
 * restores them, so the two must run in turn. The button rectangle is recomputed when the splitter
 * moves or the control resizes. _buttonMouseHover, set by mouse movement, drives the cursor, the
 * paint colours, and whether a press starts a splitter drag.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace SyroRex.WinForm.UserControls {
  /// <summary>
  /// 分隔容器
  /// </summary>
  public class SplitContainer : System.Windows.Forms.SplitContainer {
    #region 初始化

    /// <summary>
    /// 分隔容器
    /// </summary>
    public SplitContainer() {
      InitializeComponent();
      // Turning off Selectable stops the container from taking focus when it is clicked.
      this.SetStyle(ControlStyles.Selectable, false);
      UpdateButtonRectangle();
      // Seeds the saved distance, which SpreadPanel writes back.
      _splitterDistanceCache = this.SplitterDistance;
    }

    private IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.SplitterMoved += SplitContainer_SplitterMoved;
      this.SizeChanged += SplitContainer_SizeChanged;
      this.ResumeLayout(false);
    }

    #endregion

    #region 字段

    /// <summary>
    /// The splitter distance from just before the last collapse.
    /// </summary>
    private int _splitterDistanceCache;

    /// <summary>
    /// Minimum size of the collapsed panel before it was set to 0, put back by SpreadPanel.
    /// </summary>
    private int _panelMinSizeCache;

    private Color _buttonBackgroundColor = ColorTranslator.FromHtml("#00a8ec");
    private Color _buttonHoverBackgroundColor = ColorTranslator.FromHtml("#25bdfb");
    private Color _buttonTextColor = ColorTranslator.FromHtml("#000000");
    private Color _buttonHoverTextColor = ColorTranslator.FromHtml("#000000");
    /// <summary>
    /// Area of the splitter taken by the button, in client coordinates. It is recomputed by
    /// UpdateButtonRectangle and used for both hit-testing and painting.
    /// </summary>
    private Rectangle _buttonRectangle = new Rectangle(0, 0, 10, 10);

    private bool _buttonMouseHover = false;

    private bool _isCollapse = false;

    /// <summary>
    /// Length of the button along the splitter, in pixels.
    /// </summary>
    private int _buttonSize = 100;

    private SplitContainerType _type = SplitContainerType.Right;
    #endregion

    #region 属性

    /// <summary>
    /// 获取或设置分隔器的类型
    /// </summary>
    [Description("获取或设置分隔器类型")]
    [Category("扩展")]
    public SplitContainerType SplitterType {
      get => _type;
      set {
        // Left and Right split side by side, and Up and Down split top and bottom. The setter does
        // not move the splitter, and the button is repositioned on the next resize or splitter
        // move.
        switch (value) {
        case SplitContainerType.Right:
          this.Orientation = Orientation.Vertical;
          break;
        case SplitContainerType.Left:
          this.Orientation = Orientation.Vertical;
          break;
        case SplitContainerType.Up:
          this.Orientation = Orientation.Horizontal;
          break;
        case SplitContainerType.Down:
          this.Orientation = Orientation.Horizontal;
          break;
        }
        _type = value;
      }
    }

    /// <summary>
    /// 获取或设置是否收起
    /// </summary>
    [Description("获取或设置边栏是否收起")]
    [Category("扩展")]
    public bool IsCollapse {
      get => _isCollapse;
      set {
        // Setting the current value again does nothing, so a repeated assignment does not
        // overwrite the saved distance with the collapsed one.
        if (_isCollapse != value) {
          _isCollapse = value;
          if (_isCollapse) {
            this.CollapsePanel();
          } else {
            this.SpreadPanel();
          }
        }
      }
    }

    /// <summary>
    /// 获取或设置分隔条按钮的大小
    /// </summary>
    [Description("获取或设置边栏是否收起")]
    [Category("扩展")]
    public int ButtonSize {
      get => _buttonSize;
      set {
        // Zero and negative lengths are rejected before the rectangle is rebuilt.
        if (!(value > 0)) {
          throw new ArgumentException("按钮长度不能小于0");
        }
        if (_buttonSize != value) {
          _buttonSize = value;
          UpdateButtonRectangle();
        }
      }
    }

    /// <summary>
    /// 获取或设置分隔条按钮的背景颜色
    /// </summary>
    [Description("获取或设置分隔器按钮背景颜色")]
    [Category("扩展")]
    public Color ButtonBackgroundColor {
      get => _buttonBackgroundColor;
      set => _buttonBackgroundColor = value;
    }

    /// <summary>
    /// 获取或设置分隔条按钮鼠标悬浮的背景颜色
    /// </summary>
    [Description("获取或设置分隔器激活按钮背景颜色")]
    [Category("扩展")]
    public Color ButtonHoverBackgroundColor {
      get => _buttonHoverBackgroundColor;
      set => _buttonHoverBackgroundColor = value;
    }

    /// <summary>
    /// 获取或设置分隔器按钮文本颜色
    /// </summary>
    [Description("获取或设置分隔器按钮颜色")]
    [Category("扩展")]
    public Color ButtonTextColor {
      get => _buttonTextColor;
      set => _buttonTextColor = value;
    }

    /// <summary>
    /// 获取或设置分隔器按钮文本悬浮颜色
    /// </summary>
    [Description("获取或设置分隔器激活按钮颜色")]
    [Category("扩展")]
    public Color ButtonHoverTextColor {
      get => _buttonHoverTextColor;
      set => _buttonHoverTextColor = value;
    }
    #endregion

    #region 事件处理程序

    #region 覆盖

    /// <summary>
    /// 鼠标位置事件处理程序
    /// </summary>
    /// <param name="e"></param>
    protected override void OnMouseMove(MouseEventArgs e) {
      // The edges are excluded. For a rectangle at X = 200 with Width = 4, only X from 201 to 203
      // counts as over the button.
      if (e.X > _buttonRectangle.X && e.X < _buttonRectangle.Width + _buttonRectangle.X && e.Y > _buttonRectangle.Y && e.Y < _buttonRectangle.Y + _buttonRectangle.Height) {
        this.ButtonEnter();
      } else {
        this.ButtonLeave();
      }
      base.OnMouseMove(e);
    }

    /// <summary>
    /// 鼠标离开事件处理程序
    /// </summary>
    /// <param name="e"></param>
    protected override void OnMouseLeave(EventArgs e) {
      // Clears the hover state when the pointer leaves, so the button does not stay highlighted.
      this.ButtonLeave();
      base.OnMouseLeave(e);
    }

    /// <summary>
    /// 鼠标按下事件处理程序
    /// </summary>
    /// <param name="e"></param>
    protected override void OnMouseDown(MouseEventArgs e) {
      // Skipping the base call while over the button keeps a click on it from starting a splitter
      // drag.
      if (!_buttonMouseHover) {
        base.OnMouseDown(e);
      }
    }

    /// <summary>
    /// 绘制事件处理程序
    /// </summary>
    /// <param name="e"></param>
    protected override void OnPaint(PaintEventArgs e) {
      Brush brush;
      Color textColor;
      if (_buttonMouseHover) {
        brush = new SolidBrush(_buttonHoverBackgroundColor);
        textColor = _buttonHoverTextColor;
      } else {
        brush = new SolidBrush(_buttonBackgroundColor);
        textColor = _buttonTextColor;
      }
      string text = "-";
      Font font = new Font("宋体", 12, FontStyle.Bold);
      // The arrow points the way the splitter moves on the next click. For Right, an open panel
      // shows ">" and a collapsed one "<"; Left is the mirror image. For Up and Down the glyph
      // likewise depends on the type and state.
      if (_isCollapse && _type == SplitContainerType.Right || (!_isCollapse && _type == SplitContainerType.Left)) {
        text = "<";
        font = new Font("宋体", 12, FontStyle.Bold);
      } else if (!_isCollapse && _type == SplitContainerType.Right || (_isCollapse && _type == SplitContainerType.Left)) {
        text = ">";
        font = new Font("宋体", 12, FontStyle.Bold);
      } else if (_isCollapse && _type == SplitContainerType.Up || (!_isCollapse && _type == SplitContainerType.Down)) {
        text = "∨";
        font = new Font("宋体", 10);
      } else {
        text = "∧";
        font = new Font("宋体", 10);
      }
      // Only the button rectangle is filled, and the rest of the splitter is left to the base
      // painting.
      e.Graphics.FillRectangle(brush, _buttonRectangle);
      //文字颜色
      using (Brush buttonForeground = new LinearGradientBrush(_buttonRectangle, textColor, textColor, LinearGradientMode.BackwardDiagonal)) {
        //文字样式
        using (StringFormat sf = new StringFormat()) {
          sf.Alignment = StringAlignment.Center;
          sf.LineAlignment = StringAlignment.Center;
          e.Graphics.DrawString(text, font, buttonForeground, _buttonRectangle, sf);
        }
      }
      base.OnPaint(e);
    }

    /// <summary>
    /// 鼠标点击事件处理程序
    /// </summary>
    /// <param name="e"></param>
    protected override void OnMouseClick(MouseEventArgs e) {
      // Calls CollapsePanel or SpreadPanel directly. Both set _isCollapse themselves, so
      // IsCollapse stays in step.
      if (_buttonMouseHover) {
        if (_isCollapse) {
          this.SpreadPanel();
        } else {
          this.CollapsePanel();
        }
      }
    }
    #endregion
    #region 自定义

    /// <summary>
    /// 分隔器移动事件处理程序
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SplitContainer_SplitterMoved(object sender, SplitterEventArgs e) {
      // The splitter rectangle has moved, so the button is placed again and that strip is
      // repainted.
      this.UpdateButtonRectangle();
      this.Invalidate(this.SplitterRectangle);
    }

    /// <summary>
    /// SplitContainer大小改变事件处理程序
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SplitContainer_SizeChanged(object sender, EventArgs e) {
      UpdateButtonRectangle();
      this.Invalidate(this.SplitterRectangle);
    }
    #endregion 
    #endregion

    #region 方法

    #region 自定义
    /// <summary>
    /// 按钮接收鼠标焦点事件处理程序
    /// </summary>
    private void ButtonEnter() {
      this._buttonMouseHover = true;
      this.Cursor = Cursors.Hand;
      // Only the button area is invalidated, so the hover colour changes without repainting the
      // whole control.
      this.Invalidate(_buttonRectangle);
    }

    /// <summary>
    /// 按钮失去鼠标焦点事件处理程序
    /// </summary>
    private void ButtonLeave() {
      this._buttonMouseHover = false;
      this.Cursor = Cursors.Default;
      this.Invalidate(_buttonRectangle);
    }

    /// <summary>
    /// 收起边栏
    /// </summary>
    private void CollapsePanel() {
      _isCollapse = true;
      // Fixing the splitter stops it from being dragged out of the collapsed position.
      this.IsSplitterFixed = true;
      switch (_type) {
      case SplitContainerType.Left:
        this._panelMinSizeCache = Panel1MinSize;
        // The minimum size is cleared before the distance is set, because the new distance leaves
        // this panel with no room.
        this.Panel1MinSize = 0;
        break;
      case SplitContainerType.Right:
        this._panelMinSizeCache = Panel2MinSize;
        this.Panel2MinSize = 0;
        break;
      case SplitContainerType.Up:
        this._panelMinSizeCache = Panel1MinSize;
        this.Panel1MinSize = 0;
        break;
      case SplitContainerType.Down:
        this._panelMinSizeCache = Panel2MinSize;
        this.Panel2MinSize = 0;
        break;
      }

      // Saved before the move so SpreadPanel can put the splitter back where it was.
      this._splitterDistanceCache = this.SplitterDistance;
      switch (_type) {
      case SplitContainerType.Right:
        // Pushes the splitter to the far edge. For example, Width 800 and SplitterWidth 4 give a
        // distance of 796, so Panel2 gets no width.
        this.SplitterDistance = this.Width - SplitterWidth;
        break;
      case SplitContainerType.Down:
        this.SplitterDistance = this.Height - SplitterWidth;
        break;
      case SplitContainerType.Left:
        this.SplitterDistance = 0;
        break;
      case SplitContainerType.Up:
        this.SplitterDistance = 0;
        break;
      }
    }

    /// <summary>
    /// 展开边栏
    /// </summary>
    private void SpreadPanel() {
      _isCollapse = false;
      this.IsSplitterFixed = false;
      // The distance is restored before the minimum size, while the panel's minimum is still 0.
      this.SplitterDistance = this._splitterDistanceCache;
      switch (_type) {
      case SplitContainerType.Left:
        this.Panel1MinSize = _panelMinSizeCache;
        break;
      case SplitContainerType.Right:
        this.Panel2MinSize = _panelMinSizeCache;
        break;
      case SplitContainerType.Up:
        this.Panel1MinSize = _panelMinSizeCache;
        break;
      case SplitContainerType.Down:
        this.Panel2MinSize = _panelMinSizeCache;
        break;
      }
    }


    #endregion
    #region 辅助

    /// <summary>
    /// 更新按钮的位置
    /// </summary>
    private void UpdateButtonRectangle() {
      if (this.Orientation == Orientation.Vertical) {
        // The button is centred along a vertical splitter. For example, a splitter at X = 200 with
        // width 4 and height 600, and a ButtonSize of 100, give the rectangle (200, 250, 4, 100).
        _buttonRectangle = new Rectangle(this.SplitterRectangle.X, this.SplitterRectangle.Height / 2 - (_buttonSize / 2), this.SplitterRectangle.Width, _buttonSize);
      } else {
        // For a horizontal splitter the button is centred across the width. For example, width 800
        // at Y = 300 with SplitterWidth 4 gives (350, 300, 100, 4).
        _buttonRectangle = new Rectangle(this.SplitterRectangle.Width / 2 - (_buttonSize / 2), this.SplitterRectangle.Y, _buttonSize, this.SplitterWidth);
      }
    }
    #endregion

    #endregion
  }
}
