/*
 * Owner-drawn TreeView with its own multi-selection and "current node", kept apart from the base
 * SelectedNode. OnMouseDown records each clicked node in a history list, then handles
 * double-clicks directly and sends single clicks to HandlerNodeClick. There, Ctrl toggles a node
 * in the selection, Shift adds a range within one parent, and a plain click resets the selection
 * to that node. ChangeCurrentNode raises TreeNodeChanged when the current node differs, and
 * _mouseClicks records whether the change came from a double-click, a single click, or code and
 * the keyboard. DrawNode paints from _currentNode and _selectedNodes alone, and RefreshNode makes
 * a node repaint after either changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyroRex.Delegates;
using SyroRex.Extensions;
using SyroRex.Utils;
using System.Drawing.Drawing2D;

namespace SyroRex.WinForm.UserControls {
  public class MyTreeView : TreeView {
    #region 初始化

    public MyTreeView() {
      InitializeComponent();
      // Only the text area is owner-drawn, so the control still draws lines, expanders and check
      // boxes itself.
      DrawMode = TreeViewDrawMode.OwnerDrawText;
      DrawNode += MyTreeView_DrawNode;
      BeforeCheck += MyTreeView_OnBeforeCheck;
    }

    private IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      components = new Container();
    }

    #endregion

    #region 事件

    public event TreeNodeDoubleClickHandle TreeNodeDoubleClick;
    public event TreeNodeSigleClickHandle TreeNodeSigleClick;
    public event TreeNodeChangedHandle TreeNodeChanged;

    public delegate void TreeNodeDoubleClickHandle(TreeNode node, EventArgs args);
    public delegate void TreeNodeSigleClickHandle(TreeNode node, EventArgs args);
    public delegate void TreeNodeChangedHandle(TreeNode node, EventArgs args);

    #endregion

    #region 字段

    private Color _currentNodeBackColor = SystemColors.Highlight;
    private FontStyle _currentNodeFontStyle;
    /// <summary>
    /// Nodes in the custom multi-selection. A node may stay in it after it is removed from the
    /// tree, so SelectedNodes filters those out.
    /// </summary>
    private List<TreeNode> _selectedNodes = new List<TreeNode>();
    private TreeNode _currentNode = null;
    /// <summary>
    /// Set to 2 by a double-click, 1 by a single click, and 0 by SetCurrentNode or keyboard
    /// selection.
    /// </summary>
    private int _mouseClicks;
    /// <summary>
    /// Gets an entry on every mouse press over a node and on every keyboard selection. The
    /// second-to-last entry is the anchor for a Shift range.
    /// </summary>
    private List<TreeNode> _activeNodeHistorys = new List<TreeNode>();

    enum KeyType { Control, Shift }

    #endregion

    #region 属性

    public TreeNode CurrentNode {
      get {
        // A node that has left the tree has a null TreeView, so a removed current node reads as
        // null.
        if (_currentNode == null || _currentNode.TreeView == null) {
          return null;
        }
        return _currentNode;
      }
    }
    public List<TreeNode> SelectedNodes {
      get {
        // Builds a new list on each call, so changing the returned list does not change the
        // selection.
        return _selectedNodes?.FindAll(m => m != null && m.TreeView != null);
      }
    }
    public Color CurrentNodeBackColor {
      get {
        return _currentNodeBackColor;
      }
      set {
        _currentNodeBackColor = value;
        if (CurrentNode != null) {
          RefreshNode(CurrentNode);
        }
      }
    }
    public FontStyle CurrentNodeFontStyle {
      get {
        return _currentNodeFontStyle;
      }
      set {
        _currentNodeFontStyle = value;
        if (CurrentNode != null) {
          RefreshNode(CurrentNode);
        }
      }
    }
    public int NodeChangeMouseClicks {
      get {
        return _mouseClicks;
      }
    }
    #endregion

    #region 方法

    private void RefreshNode(TreeNode node) {
      // Flips ForeColor only so that the node's properties change and the control repaints it.
      // DrawNode chooses its text colour itself and ignores ForeColor.
      node.ForeColor = node.ForeColor == Color.Red ? Color.Blue : Color.Red;
    }

    private void AddSelectNode(TreeNode node) {
      if (!_selectedNodes.Contains(node)) {
        this._selectedNodes.Add(node);
        RefreshNode(node);
      }
    }

    private void RemoveSelectNode(TreeNode node) {
      if (this._selectedNodes.Contains(node)) {
        _selectedNodes.Remove(node);
        RefreshNode(node);
      }
    }

    /// <summary>
    /// Only the top-level nodes are visited, not their children.
    /// </summary>
    public void ForEach(System.Action<TreeNode> action) {
      foreach (TreeNode node in this.Nodes) {
        action(node);
      }
    }

    public List<TreeNode> FindAll(System.Predicate<TreeNode> match) {
      var list = new List<TreeNode>();
      foreach (TreeNode node in this.Nodes) {
        if (match(node)) {
          list.Add(node);
        }
      }
      return list;
    }

    /// <summary>
    /// The former members are refreshed after the list is emptied, so they repaint as unselected.
    /// </summary>
    private void ClearSelectNodes() {
      var copy = _selectedNodes.Copy();
      this._selectedNodes.Clear();
      foreach (var node in copy) {
        RefreshNode(node);
      }
    }

    /// <summary>
    /// Both the old and the new current node are refreshed, so the highlight moves. TreeNodeChanged
    /// fires only on a real change, and the node may be null.
    /// </summary>
    private void ChangeCurrentNode(TreeNode node) {
      var previousNode = _currentNode;
      _currentNode = node;
      if (previousNode != null) {
        RefreshNode(previousNode);
      }
      if (node != null) {
        RefreshNode(node);
      }
      if (previousNode != node) {
        TreeNodeChanged?.Invoke(node, EventArgs.Empty);
      }
    }

    public void SetCurrentNode(TreeNode node, bool clearOtherSelect = false) {
      if (clearOtherSelect) {
        ClearSelectNodes();
      }
      if (node != null) {
        AddSelectNode(node);
      }
      // Zero marks a change made in code for handlers that read NodeChangeMouseClicks.
      _mouseClicks = 0;
      ChangeCurrentNode(node);
      // SelectedNode is assigned on the control's thread; before the handle exists, straight away.
      FormExtensions.Invoke(this, () =>
      {
        this.SelectedNode = node;
      });
    }

    private TreeNode GetPrevActiveNodeFromHistory() {
      // OnMouseDown appends the clicked node before handling it, so the last entry is the click
      // itself and Count - 2 is the previous node.
      if (_activeNodeHistorys.Count > 1) {
        return _activeNodeHistorys[_activeNodeHistorys.Count - 2];
      }
      return null;
    }
    private void AppendActiveNodeToHistory(TreeNode node) {
      _activeNodeHistorys.Add(node);
    }
    #endregion

    #region 事件处理程序
    /// <summary>
    /// 只做部分节点多选，父节点操作不影响子节点
    /// </summary>
    /// <param name="clickNode"></param>
    /// <param name="keyType"></param>
    /// <param name="mouseButtons"></param>
    private void HandlerNodeClick(TreeNode clickNode, KeyType? keyType, MouseButtons mouseButtons) {

      //点击Ctrl时统计多选节点
      if (keyType == KeyType.Control) {
        // Clearing the base selection keeps the built-in highlight from showing over the custom
        // drawing.
        this.SelectedNode = null;
        if (this.SelectedNodes.Contains(clickNode)) {
          // A Ctrl-click on a selected node removes it, except with the right button or when it is
          // the only node selected.
          if (mouseButtons != MouseButtons.Right && SelectedNodes.Count > 1) {
            RemoveSelectNode(clickNode);
          }
        } else {
          AddSelectNode(clickNode);
        }

      }
      //Shift用于多选，暂时先在同一个父级的节点数中多选
      else if (keyType == KeyType.Shift) {
        this.SelectedNode = null;
        var prevActiveNode = this.GetPrevActiveNodeFromHistory();
        if (prevActiveNode == null) { return; }
        TreeNodeCollection collection;
        if (clickNode.Parent == null) {
          collection = clickNode.TreeView.Nodes;
        } else {
          collection = clickNode.Parent.Nodes;
        }
        // Ranges stay within one parent. If the anchor is under a different parent, nothing is
        // added. For example, anchor at index 2 and click at 5 selects 2, 3, 4 and 5. The current
        // node does not change.
        if (!collection.Contains(prevActiveNode)) { return; }
        var index1 = collection.IndexOf(prevActiveNode);
        var index2 = collection.IndexOf(clickNode);
        for (var j = Math.Min(index1, index2); j <= Math.Max(index1, index2); j++) {
          AddSelectNode(collection[j]);
        }
      } else {
        // A right-click on a node that is already selected keeps the whole selection, so a context
        // action can act on all of it.
        if (mouseButtons != MouseButtons.Right || !SelectedNodes.Contains(clickNode)) {
          ClearSelectNodes();
          AddSelectNode(clickNode);
          this.ChangeCurrentNode(clickNode);
        }
      }
    }

    //画节点
    private void MyTreeView_DrawNode(object sender, DrawTreeNodeEventArgs e) {
      var bgColor = BackColor;
      var foreColor = SystemColors.ControlText;
      var font = e.Node.NodeFont ?? e.Node.TreeView.Font;

      if (_currentNode == e.Node) {
        bgColor = _currentNodeBackColor;
        foreColor = SystemColors.HighlightText;
        // Only the current node uses CurrentNodeFontStyle. Its family and size come from the node
        // font, or from the tree font when the node has none.
        font = new Font(font.FontFamily, font.Size, _currentNodeFontStyle);
      } else {
        if (this._selectedNodes.Contains(e.Node)) {
          bgColor = SystemColors.Highlight;
          foreColor = SystemColors.HighlightText;
        }
      }
      using (SolidBrush brush = new SolidBrush(bgColor)) {
        e.Graphics.FillRectangle(brush, e.Bounds);
      }
      TextRenderer.DrawText(e.Graphics, e.Node.Text, font, e.Bounds, foreColor, TextFormatFlags.Default);
      if (e.Node == this._currentNode) {
        using (var pen = new Pen(foreColor)) {
          //定义并实例化Pen对象；
          pen.DashStyle = DashStyle.Dot; //把Pen对象的DashStyle属性赋值为点线样式；
          var rec = e.Bounds;
          // DrawRectangle covers width + 1 pixels, so shrinking by one keeps the dotted border
          // inside the bounds. For example, a 100×20 node is outlined as 99×19.
          rec.Width -= 1;
          rec.Height -= 1;
          e.Graphics.DrawRectangle(pen, rec);//绘制矩形区；
        }
      }
    }

    //checkbox确认CheckBox事件
    private void MyTreeView_OnBeforeCheck(object sender, TreeViewCancelEventArgs e) {
    }

    protected override void OnMouseDown(MouseEventArgs e) {
      // Under Mono the base class opens and closes a node, and ticks its check box, in its MouseDown
      // handling. Only those presses go to it: on a node's text it would start a drag selection
      // that a modal window opened by TreeNodeChanged leaves unfinished.
      var location = HitTest(e.Location).Location;
      if (location == TreeViewHitTestLocations.PlusMinus || location == TreeViewHitTestLocations.StateImage) {
        base.OnMouseDown(e);
      }
      // A press on empty space returns after any base handling, and the selection is left
      // unchanged.
      var clickNode = this.GetNodeAt(e.X, e.Y);
      if (clickNode == null) { return; }
      this.AppendActiveNodeToHistory(clickNode);
      if (e.Clicks == 2) {
        _mouseClicks = 2;
        ClearSelectNodes();
        AddSelectNode(clickNode);
        this.ChangeCurrentNode(clickNode);
        //双击，清空节点缓存 

        TreeNodeDoubleClick?.Invoke(clickNode, EventArgs.Empty);
      } else {
        _mouseClicks = 1;
        KeyType? keyType = null;
        // Ctrl is checked first, so a click with both Ctrl and Shift is treated as a Ctrl-click.
        if ((ModifierKeys & Keys.Control) != 0) {
          keyType = KeyType.Control;
        } else if ((ModifierKeys & Keys.Shift) != 0) {
          keyType = KeyType.Shift;
        }
        this.HandlerNodeClick(clickNode, keyType, Control.MouseButtons);
        TreeNodeSigleClick?.Invoke(clickNode, EventArgs.Empty);
      }
    }

    protected override void OnAfterSelect(TreeViewEventArgs e) {
      // Mouse selection is handled in OnMouseDown. Only arrow-key moves reset the selection to the
      // new node here and record it in the history.
      if (e.Action == TreeViewAction.ByKeyboard) {
        ClearSelectNodes();
        AddSelectNode(e.Node);
        _mouseClicks = 0;
        this.ChangeCurrentNode(e.Node);
        AppendActiveNodeToHistory(e.Node);
      }
      base.OnAfterSelect(e);
    }
    #endregion

  }
}
