/*
 * A tabbed editor for text stored per link node: each tab shows the nodes whose Id starts with
 * that tab's letter as a tree, and the selected node's text is loaded through the getter delegate.
 * A tab's tree and text box are built the first time it is shown. One shared field,
 * _richTextBoxCache, tracks the box last loaded; it is saved through the save delegate before
 * another node is selected, on a tab change and on close. Only text that differs from what was
 * loaded is sent back.
 */
using SyroRex.Delegates;
using SyroRex.Extensions;
using SyroRex.WinForm.Dialogs;
using NYAppCell.Models;
using GarroRa.Forms.Common;
using GarroRa.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GarroRa.Forms.Common
{
    /// <summary>
    /// 工程信息对话框
    /// </summary>
    internal class UnitProjectLinksSettingDialog : DialogBase
    {
        private XAction<string, string> _saveLinkContentAction;
        private XFunc<string, string> _getLinkContentFunc;
        private string _initNote;
        private List<LinkNodeModel> _links;
        /// <summary>
        /// The box whose edits are saved at the next node selection, tab change or close; null when
        /// no loaded box is pending.
        /// </summary>
        private TextBox _richTextBoxCache;
        /// <summary>
        /// Only stores its inputs; no tree is built until the dialog is shown.
        /// </summary>
        public UnitProjectLinksSettingDialog(List<LinkNodeModel> links, XFunc<string, string> getLinkContentFunc, XAction<string, string> saveLinkContentAction, string note = null)
        {
            InitializeComponent();
            _links = links;
            _getLinkContentFunc = getLinkContentFunc;
            _saveLinkContentAction = saveLinkContentAction;
            _initNote = note;
        }

        private void ShowPage(TabPage tabPage, string selectedNote = null)
        {
            string tag;
            // Each page maps to the Id prefix of the links it lists; any other page throws.
            if (tabPage == TabPageA)
            {
                tag = "a";
            }
            else if (tabPage == TabPageB)
            {
                tag = "b";
            }
            else if (tabPage == TabPageD)
            {
                tag = "d";
            }
            else
            {
                throw new ArgumentOutOfRangeException();
            }

            // A page that already has controls is left as it is, so the tree is built once and a
            // later call with a note does not reselect.
            if (tabPage.Controls.Count == 0)
            {
                var treeView = new TreeView {Dock = DockStyle.Fill, HideSelection = false};
                treeView.AfterSelect += treeView_AfterSelect;
                treeView.NodeMouseDoubleClick += treeView_NodeMouseDoubleClick;

                var richTextBox = new TextBox();
                richTextBox.Multiline = true;
                richTextBox.Dock = DockStyle.Fill;
                richTextBox.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));

                var splitContainer = new SplitContainer
                {
                    Dock = DockStyle.Fill,
                    FixedPanel = FixedPanel.Panel1,
                    Size = new System.Drawing.Size(600, 400),
                    SplitterDistance = 200
                };
                splitContainer.Panel1.Controls.Add(treeView);
                splitContainer.Panel2.Controls.Add(richTextBox);
                tabPage.Controls.Add(splitContainer);

                // Only links whose Id starts with the page's letter go into this tree.
                BindTreeViewData(treeView, _links?.FindAll(m => m.Id.StartsWith(tag)));

                if (!string.IsNullOrEmpty(selectedNote))
                {
                    // Nodes are named by link Id, so the note is looked up among all descendants.
                    // Selecting the node fires AfterSelect, which loads its text.
                    var selectNode = treeView.Nodes.Find(selectedNote, true).GetFirstOrDefault();
                    if (selectNode != null)
                    {
                        selectNode.TreeView.SelectedNode = selectNode;
                        selectNode.TreeView.Select();
                        selectNode.TreeView.Focus();
                    }
                }
                else
                {
                    // With no note to select, only the first root is expanded and no text is
                    // loaded yet.
                    if (treeView.Nodes.Count > 0)
                    {
                        treeView.Nodes[0].Expand();
                    }
                }
            }
        }

        /// <summary>
        /// Roots are the links with an empty ParentId. A link whose parent is missing from the list
        /// is never shown.
        /// </summary>
        private void BindTreeViewData(TreeView treeView, List<LinkNodeModel> list)
        {
            var rootList = list.FindAll(m => string.IsNullOrEmpty(m.ParentId));
            foreach (var rootLink in rootList)
            {
                var name = rootLink.Name;
                var root = new TreeNode(name);
                root.Tag = rootLink;
                root.Name = rootLink.Id;
                treeView.Nodes.Add(root);

                ReBindTreeView(root, list);
            }
        }

        /// <summary>
        /// Adds each link whose ParentId equals the parent node's Id, then recurses into it. For
        /// example, "a1" under root "a", then "a1x" under "a1".
        /// </summary>
        private void ReBindTreeView(TreeNode parentNode, List<LinkNodeModel> list)
        {
            LinkNodeModel parentSetting = (LinkNodeModel) parentNode.Tag;
            var children = list.FindAll(m => m.ParentId == parentSetting.Id);
            foreach (var item in children)
            {
                var name = item.Name;
                var tn = new TreeNode(name);
                tn.Tag = item;
                tn.Name = item.Id;
                parentNode.Nodes.Add(tn);
                ReBindTreeView(tn, list);
            }
        }

        private void SaveRichTextBox(TextBox richTextBox)
        {
            // The Tag holds the node Id and the text as loaded; a box without a Tag cannot be
            // passed here.
            var oldContent = (RichTextBoxContentModel)richTextBox.Tag;
            if (oldContent.Content != richTextBox.Text)
            {
                var note = oldContent.Note;
                var newContent = richTextBox.Text;
                _saveLinkContentAction(note, newContent);
                // What is saved is the box's new starting point, so the same edit is not saved again.
                oldContent.Content = newContent;
            }
        }

        private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The previous node's edits are saved before this box's text and Tag are replaced.
            if (_richTextBoxCache != null)
            {
                SaveRichTextBox(_richTextBoxCache);
            }

            var treeView = (TreeView)sender;
            var setting = (LinkNodeModel) e.Node.Tag;


            var content = _getLinkContentFunc(setting.Id);
            // The text box is reached through the layout ShowPage builds: tree, split panel, then
            // the second panel's only control.
            var richTextBox = (TextBox)((SplitContainer)treeView.Parent.Parent).Panel2.Controls[0];
            

            //转换换行符
            richTextBox.Text = content?.Replace("\r", String.Empty).Replace("\n", Environment.NewLine);
           
            // The baseline is the normalized text, so merely viewing a node never counts as an
            // edit.
            richTextBox.Tag = new RichTextBoxContentModel()
            {
                Note = setting.Id,
                Content = richTextBox.Text
            };

            if (ClientLoginType.ReadOnly)
            {
                richTextBox.ReadOnly = true;
            }
            else
            {
                // Outside read-only login, the box is locked by the XAny test on links whose
                // ParentId is this node's Id.
                richTextBox.ReadOnly = _links.XAny(m => m.ParentId == setting.Id);
            }

            _richTextBoxCache = richTextBox;
        }

        private void Tab_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_richTextBoxCache != null)
            {
                SaveRichTextBox(_richTextBoxCache);
            }
            // Building the page may select the initial note's node, which fires AfterSelect. Every
            // tab receives the same note, and a tab without that node ends up with nothing
            // selected.
            ShowPage(Tab.SelectedTab, _initNote);
            var pageTextBox = (TextBox)((SplitContainer)Tab.SelectedTab.Controls[0]).Panel2.Controls[0];
            // A box that has never loaded a node has no Tag, and SaveRichTextBox would fail on it,
            // so it is not cached.
            _richTextBoxCache = pageTextBox.Tag != null ? pageTextBox : null;
        }

        private void SystemLinkSelectDialog_Shown(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_initNote))
            {
                // The note's first letter, ignoring case, picks the tab. Changing SelectedTab
                // raises SelectedIndexChanged, which builds the page.
                if (_initNote.StartsWith("a",StringComparison.OrdinalIgnoreCase))
                {
                    Tab.SelectedTab = TabPageA;
                }
                else if (_initNote.StartsWith("b", StringComparison.OrdinalIgnoreCase))
                {
                    Tab.SelectedTab = TabPageB;
                }
                else if (_initNote.StartsWith("d", StringComparison.OrdinalIgnoreCase))
                {
                    Tab.SelectedTab = TabPageD;
                }
                // Needed when the chosen tab is already the selected one, because then no change
                // event fires to build it.
                ShowPage(Tab.SelectedTab, _initNote);
            }
            else
            {
                ShowPage(Tab.SelectedTab, null);
            }
        }

        private void SystemLinkSelectDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the last box so edits made just before closing are kept.
            if (_richTextBoxCache != null)
            {
                SaveRichTextBox(_richTextBoxCache);
            }
        }

        protected override bool HandleEnterKey => false;

        private System.ComponentModel.IContainer components = null;
        private TabControl Tab;
        private TabPage TabPageB;
        private TabPage TabPageD;
        private Panel panel1;
        private Button ReturnButton;
        private Panel panel2;
        private TabPage TabPageA;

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
            this.Tab = new System.Windows.Forms.TabControl();
            this.TabPageA = new System.Windows.Forms.TabPage();
            this.TabPageB = new System.Windows.Forms.TabPage();
            this.TabPageD = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ReturnButton = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.Tab.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tab
            // 
            this.Tab.Controls.Add(this.TabPageA);
            this.Tab.Controls.Add(this.TabPageB);
            this.Tab.Controls.Add(this.TabPageD);
            this.Tab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tab.Location = new System.Drawing.Point(0, 0);
            this.Tab.Name = "Tab";
            this.Tab.SelectedIndex = 0;
            this.Tab.Size = new System.Drawing.Size(684, 426);
            this.Tab.TabIndex = 0;
            this.Tab.SelectedIndexChanged += new System.EventHandler(this.Tab_SelectedIndexChanged);
            // 
            // TabPageA
            // 
            this.TabPageA.Location = new System.Drawing.Point(4, 22);
            this.TabPageA.Name = "TabPageA";
            this.TabPageA.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageA.Size = new System.Drawing.Size(676, 400);
            this.TabPageA.TabIndex = 0;
            this.TabPageA.Text = "工程概况";
            this.TabPageA.UseVisualStyleBackColor = true;
            // 
            // TabPageB
            // 
            this.TabPageB.Location = new System.Drawing.Point(4, 22);
            this.TabPageB.Name = "TabPageB";
            this.TabPageB.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageB.Size = new System.Drawing.Size(676, 400);
            this.TabPageB.TabIndex = 1;
            this.TabPageB.Text = "验收结论";
            this.TabPageB.UseVisualStyleBackColor = true;
            // 
            // TabPageD
            // 
            this.TabPageD.Location = new System.Drawing.Point(4, 22);
            this.TabPageD.Name = "TabPageD";
            this.TabPageD.Size = new System.Drawing.Size(676, 400);
            this.TabPageD.TabIndex = 2;
            this.TabPageD.Text = "分部信息";
            this.TabPageD.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ReturnButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 426);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(684, 35);
            this.panel1.TabIndex = 6;
            // 
            // ReturnButton
            // 
            this.ReturnButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ReturnButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ReturnButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ReturnButton.Location = new System.Drawing.Point(603, 4);
            this.ReturnButton.Name = "ReturnButton";
            this.ReturnButton.Size = new System.Drawing.Size(75, 26);
            this.ReturnButton.TabIndex = 4;
            this.ReturnButton.Text = "关闭";
            this.ReturnButton.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.Tab);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(684, 426);
            this.panel2.TabIndex = 7;
            // 
            // UnitProjectLinksSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 461);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UnitProjectLinksSettingDialog";
            this.ShowIcon = false;
            this.Text = "工程信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SystemLinkSelectDialog_FormClosing);
            this.Shown += new System.EventHandler(this.SystemLinkSelectDialog_Shown);
            this.Tab.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Per-box record of which node the text belongs to and the text it had when loaded or last
        /// saved.
        /// </summary>
        private class RichTextBoxContentModel
        {
            public string Note { get; set; }

            public string Content { get; set; }
        }
    }
}
