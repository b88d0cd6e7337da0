/*
 * A modal dialog that shows a flat list of link items as a tree built from their ParentId values.
 * The tree node key is the item Id, so the current link code passed in can be found and selected.
 * The OK button and a double-click both go through EnterHandler, which accepts only a selected
 * item with no children.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SyroRex.Bus;
using SyroRex.Exceptions;
using SyroRex.Logging;
using SyroRex.WinForm.Dialogs;
using NYAppCell.Models;

namespace NYAppCommon.Forms.CellSetting
{
    /// <summary>
    /// Picks the item a cell area is linked to from the link tree; the current link is selected
    /// first. Only an item without children can be picked (ReturnSelectNodeSetting).
    /// </summary>
    public class LinkSelectDialog : DialogBase
    {
        /// <summary>How the pick is used; every caller picks one item. The names after the first are the other names callers use.</summary>
        public enum Mode
        {
            /// <summary>
            /// All the names share the value 0, so any two of them compare equal.
            /// </summary>
            SelectLeafOnly = 0,
            Select = 0,
            Replace = 0,
            SetLink = 0,
            SelectLink = 0,
            OneSetting = 0
        }

        private readonly List<LinkNodeModel> _links;
        private readonly TreeView LinkTreeView = new TreeView();

        public LinkNodeModel ReturnSelectNodeSetting { get; private set; }

        public LinkSelectDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, Mode mode, List<LinkNodeModel> links, string selectedCode)
        {
            // A null list gives an empty tree, and then every confirmation attempt throws.
            _links = links ?? new List<LinkNodeModel>();
            Text = "选择链接";
            ShowIcon = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 420);
            LinkTreeView.Dock = DockStyle.Fill;
            LinkTreeView.HideSelection = false;
            LinkTreeView.NodeMouseDoubleClick += (sender, e) => EnterHandler();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var cancelButton = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            var okButton = new Button { Text = "确定" };
            okButton.Click += (sender, e) => EnterHandler();
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            // The tree is added before the button row, so the row docks to the bottom first and
            // the tree fills what remains.
            Controls.Add(LinkTreeView);
            Controls.Add(buttons);
            CancelButton = cancelButton;
            AddNodes(LinkTreeView.Nodes, null);
            // Searches every level for a node whose key equals the code, and selects the first one
            // found. An empty code or an unknown code leaves nothing selected.
            TreeNode[] found = string.IsNullOrEmpty(selectedCode) ? new TreeNode[0] : LinkTreeView.Nodes.Find(selectedCode, true);
            if (found.Length > 0)
            {
                LinkTreeView.SelectedNode = found[0];
                found[0].EnsureVisible();
            }
        }

        private void AddNodes(TreeNodeCollection nodes, string parentId)
        {
            // The roots are items with a null or empty ParentId, and each item's children are the
            // items whose ParentId equals its Id. An item whose ParentId matches no Id is never
            // shown.
            foreach (var link in _links.FindAll(m => string.IsNullOrEmpty(parentId) ? string.IsNullOrEmpty(m.ParentId) : m.ParentId == parentId))
            {
                var node = nodes.Add(link.Id, link.Name);
                node.Tag = link;
                AddNodes(node.Nodes, link.Id);
            }
        }

        protected override void EnterHandler()
        {
            var node = LinkTreeView.SelectedNode;
            if (node == null || node.Nodes.Count > 0)
            {
                // Throwing keeps the dialog open with nothing returned when no node is selected or
                // the selected node has children.
                throw new BizException("请选择一个末级链接");
            }
            ReturnSelectNodeSetting = (LinkNodeModel)node.Tag;
            // Setting DialogResult closes the modal dialog, and the caller then reads
            // ReturnSelectNodeSetting.
            DialogResult = DialogResult.OK;
        }
    }
}
