/*
 * A dialog for picking one archive category. The constructor builds the controls, nests the flat
 * category list by ParentId starting from entries with a null parent, expands everything and
 * preselects the node whose Code equals the given code. The OK button and a double-click both go
 * through OkButton_Click. It requires a selected node and copies that category's code, name and
 * slash-joined tree path into SelectInfo before closing with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SyroRex.Bus;
using SyroRex.Logging;
using GarroRa.Models;

namespace GarroRa.Forms.Common
{
    /// <summary>
    /// 选择档案分类: the archive catalogue as a tree, the given code selected. OK with a category chosen
    /// gives its code, name and path ("top/…/name") in SelectInfo.
    /// </summary>
    public class ArchiveCategorySelectorForm : Form
    {
        private readonly TreeView CategoryTreeView;

        public ArchiveCategorySelectorForm(ICommandSender commandSender, ILogFactory logFactory, List<ArchiveCategoryModel> categories, string code)
        {
            Text = "选择目录";
            Name = "ArchiveCategorySelectorForm";
            ClientSize = new System.Drawing.Size(360, 420);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            // With HideSelection off, the chosen node stays highlighted while focus is on the OK
            // button.
            CategoryTreeView = new TreeView { Dock = DockStyle.Fill, HideSelection = false, Name = "CategoryTreeView" };
            var okButton = new Button { Text = "确定", Name = "OkButton", Dock = DockStyle.Right };
            var buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 32, Padding = new Padding(4) };
            buttonPanel.Controls.Add(okButton);
            Controls.Add(CategoryTreeView);
            Controls.Add(buttonPanel);
            okButton.Click += OkButton_Click;
            // A double-click confirms whatever is selected, with the same checks as the button.
            CategoryTreeView.NodeMouseDoubleClick += (sender, e) => OkButton_Click(sender, e);

            // A null list gives an empty tree, and OK then only shows the prompt.
            categories = categories ?? new List<ArchiveCategoryModel>();
            AddNodes(CategoryTreeView.Nodes, null, categories);
            CategoryTreeView.ExpandAll();
            CategoryTreeView.SelectedNode = Find(CategoryTreeView.Nodes, code);
        }

        public SignSettingModel.ArchiveCategoryModel SelectInfo { get; private set; }

        /// <summary>
        /// Each call rescans the whole list for children of parentId and recurses into each one. A
        /// node's Tag holds its model, which Find and OkButton_Click cast back. A category whose
        /// ParentId matches no Id and is not null never appears.
        /// </summary>
        private static void AddNodes(TreeNodeCollection nodes, long? parentId, List<ArchiveCategoryModel> categories)
        {
            foreach (var category in categories.Where(m => m.ParentId == parentId))
            {
                var node = nodes.Add(category.Name);
                node.Tag = category;
                AddNodes(node.Nodes, category.Id, categories);
            }
        }

        private static TreeNode Find(TreeNodeCollection nodes, string code)
        {
            foreach (TreeNode node in nodes)
            {
                // A null or empty code matches nothing, so nothing is preselected. Otherwise the
                // first match in depth-first order wins.
                if (((ArchiveCategoryModel)node.Tag).Code == code && !string.IsNullOrEmpty(code))
                    return node;
                var found = Find(node.Nodes, code);
                if (found != null)
                    return found;
            }
            return null;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            var node = CategoryTreeView.SelectedNode;
            if (node == null)
            {
                MessageBox.Show(this, "请选择档案分类");
                return;
            }
            var category = (ArchiveCategoryModel)node.Tag;
            // FullPath joins node texts with the view's separator, which is replaced by "/". For
            // example, A\B\C becomes A/B/C.
            SelectInfo = new SignSettingModel.ArchiveCategoryModel { Code = category.Code, Name = category.Name, Path = node.FullPath.Replace(CategoryTreeView.PathSeparator, "/") };
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
