/*
 * Manages named axes, each a list of items kept one per line: the tree holds the axes, and the
 * text box holds the chosen axis's items. Storage and node building are virtual members that throw
 * NotSupportedException here, so every button and event depends on a subclass overriding them.
 * Selection drives saving: BeforeSelect and FormClosing write the text box back to the axis still
 * selected, and AfterSelect shows the newly chosen one. InitializeComponent creates the controls
 * and wires all events, so it must run before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NYAppCommon.Models;
using SyroRex.Exceptions;
using SyroRex.WinForm.Dialogs;

namespace NYAppCommon.Forms.Common
{
    /// <summary>
    /// 轴线管理: the axes in a tree, the chosen axis's items one a line beside it. An edition
    /// subclass keeps the axes (Get/Add/Update/Delete…); this form drives them: 新增 (a name), 重命名,
    /// 删除, editing the items (saved when another axis is chosen or the form closes) and 调入, which
    /// hands the chosen axis's items to the caller of _returnContentAction and closes.
    /// </summary>
    public class AxesManageForm : Form
    {
        protected TreeView AxesTreeView;
        protected TextBox AxesListContentTextBox;
        /// <summary>
        /// While this stays null, the Load handler hides the 调入 button.
        /// </summary>
        protected Action<string> _returnContentAction;
        private FlowLayoutPanel ButtonPanel;

        public AxesManageForm()
        {
        }

        /// <summary>Sets _returnContentAction and shows 调入.</summary>
        public AxesManageForm(Action<string> returnContentAction) : this()
        {
            _returnContentAction = returnContentAction;
        }

        public virtual AxisModel AddAxis(AddAxisModel model) { throw new NotSupportedException(); }

        public virtual AddAxisModel GetAddAxisModel(InputAxisData data) { throw new NotSupportedException(); }

        public virtual void DeleteAxis(DeleteAxisModel model) { throw new NotSupportedException(); }

        public virtual void UpdateAxis(UpdateAxisModel model) { throw new NotSupportedException(); }

        public virtual List<AxisModel> GetAxes() { throw new NotSupportedException(); }

        public virtual void DeleteSelectedAxisNode(TreeNode node) { throw new NotSupportedException(); }

        public virtual void LoadAxesTreeNodes() { throw new NotSupportedException(); }

        public virtual TreeNode ReturnSingleAxisNodeTree(AxisModel model) { throw new NotSupportedException(); }

        public virtual void UpdateAxesItemsListContent() { throw new NotSupportedException(); }

        public virtual void ChangeSingleNodeInfoWhenChanged(TreeNode node) { throw new NotSupportedException(); }

        public virtual void AddSelectedNodeInText(TreeNode node) { throw new NotSupportedException(); }

        public virtual void AddAndSaveAxisContent(string axisName, string axisContent) { throw new NotSupportedException(); }

        protected TreeNode MappingAxisNode<T>(T model) where T : AxisModel
        {
            // The model rides in Tag, so handlers that hold only a node can reach its axis.
            return new TreeNode(model.AxisName) { Tag = model };
        }

        /// <summary>
        /// The strip flows right to left, so the first button added sits rightmost and the strip
        /// reads 新增 重命名 删除 调入 关闭 from the left. Docking starts from the last control added: the
        /// strip spans the bottom, the tree takes 200 pixels on the left, and the text box fills
        /// the rest. BeforeSelect runs while the old node is still selected, so its save goes to
        /// the axis being left.
        /// </summary>
        protected void InitializeComponent()
        {
            Text = "轴线管理";
            Name = "AxesManageForm";
            ClientSize = new Size(560, 420);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AxesTreeView = new TreeView { Name = "AxesTreeView", Dock = DockStyle.Left, Width = 200, HideSelection = false };
            AxesListContentTextBox = new TextBox { Name = "AxesListContentTextBox", Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };
            ButtonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            AddButton("CloseButton", "关闭", (sender, e) => Close());
            var insertButton = AddButton("InsertButton", "调入", InsertButton_Click);
            AddButton("DeleteButton", "删除", DeleteButton_Click);
            AddButton("RenameButton", "重命名", RenameButton_Click);
            AddButton("AddButton", "新增", AddButton_Click);
            Controls.Add(AxesListContentTextBox);
            Controls.Add(AxesTreeView);
            Controls.Add(ButtonPanel);
            AxesTreeView.BeforeSelect += (sender, e) =>
            {
                if (AxesTreeView.SelectedNode != null)
                    UpdateAxesItemsListContent();
            };
            AxesTreeView.AfterSelect += (sender, e) => ChangeSingleNodeInfoWhenChanged(e.Node);
            Load += (sender, e) =>
            {
                insertButton.Visible = _returnContentAction != null;
                LoadAxesTreeNodes();
                if (AxesTreeView.Nodes.Count > 0)
                    AxesTreeView.SelectedNode = AxesTreeView.Nodes[0];
            };
            FormClosing += (sender, e) =>
            {
                if (AxesTreeView.SelectedNode != null)
                    UpdateAxesItemsListContent();
            };
        }

        private Button AddButton(string name, string text, EventHandler click)
        {
            var button = new Button { Name = name, Text = text };
            button.Click += click;
            ButtonPanel.Controls.Add(button);
            return button;
        }

        private TreeNode SelectedAxisNode
        {
            get
            {
                if (AxesTreeView.SelectedNode == null)
                    throw new BizException("请选择轴线");
                return AxesTreeView.SelectedNode;
            }
        }

        /// <summary>
        /// The check handed to the dialog throws on an empty or whitespace name. OK returns the
        /// text trimmed, so "  B2 " comes back as "B2"; any other result gives null.
        /// </summary>
        private static string AskName(IWin32Window owner, string title, string name)
        {
            using (var dialog = new EditTextDialog(title, "轴线名称", name, text =>
            {
                if (string.IsNullOrWhiteSpace(text))
                    throw new BizException("轴线名称不能为空");
            }))
            {
                return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.Content.Trim() : null;
            }
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            var name = AskName(this, "新增轴线", "");
            if (name == null)
                return;
            var node = ReturnSingleAxisNodeTree(AddAxis(GetAddAxisModel(new InputAxisData { AxisName = name })));
            AxesTreeView.Nodes.Add(node);
            // Selecting the new node first saves the previous axis through BeforeSelect.
            AxesTreeView.SelectedNode = node;
        }

        /// <summary>The axis is saved under the new name with its items, then the old one is deleted.</summary>
        private void RenameButton_Click(object sender, EventArgs e)
        {
            var node = SelectedAxisNode;
            // The items are saved before asking, so the edits survive even if the rename is
            // cancelled.
            UpdateAxesItemsListContent();
            var name = AskName(this, "重命名轴线", node.Text);
            if (name == null || name == node.Text)
                return;
            AddAndSaveAxisContent(name, AxesListContentTextBox.Text);
            AxesListContentTextBox.Tag = null;
            DeleteSelectedAxisNode(node);
            // The rebuilt tree holds new nodes, so the renamed axis is found by its text. With
            // several axes of that name the last one wins, as the loop never breaks.
            LoadAxesTreeNodes();
            foreach (TreeNode axisNode in AxesTreeView.Nodes)
            {
                if (axisNode.Text == name)
                    AxesTreeView.SelectedNode = axisNode;
            }
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            var node = SelectedAxisNode;
            if (MessageBox.Show(this, "确定删除轴线“" + node.Text + "”？", "删除轴线", MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            AxesListContentTextBox.Tag = null;
            AxesListContentTextBox.Text = "";
            DeleteSelectedAxisNode(node);
        }

        private void InsertButton_Click(object sender, EventArgs e)
        {
            var node = SelectedAxisNode;
            // The items are saved first so the ones handed on are current. Setting DialogResult
            // closes the form when it is shown as a dialog, and its FormClosing handler then saves
            // once more.
            UpdateAxesItemsListContent();
            AddSelectedNodeInText(node);
            DialogResult = DialogResult.OK;
        }
    }
}
