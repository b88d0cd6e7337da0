/*
 * Shows a keyword search over packages and UniteMbNodeModel nodes and lists the matches in a tree.
 * When the dialog is shown, it loads stored keywords into the combo box. Search checks the
 * keyword, stores it, and clears the earlier results. It then sends SearchPackageCommand inside a
 * ProgressTaskForm, passing a cancel check and two callbacks. Each callback raises a shared
 * counter and adds one tree node on the UI thread. Clicking a result sends
 * ShowPackageNodeByIdCommand with the Id taken from the node's Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SyroRex;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.Logging;
using SyroRex.Utils;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.Forms;
using SyroRex.WinForm.UserControls;
using GarroRa.Commands.AppDatas;
using YCCPApp.Commands.TablePackage;
using GarroRa.Commands.TablePackage;
using GarroRa.Models;
using SyroRex.Extensions;

namespace GarroRa.Forms.Common
{
    public partial class SearchPackageDialog : DialogBase
    {
        /// <summary>
        /// Opens at width 405, so only the 380-wide option panel shows; Search widens the dialog to
        /// 600 to reveal the result panel.
        /// </summary>
        public SearchPackageDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            // The three collaborators are kept for the dialog's lifetime: commands go through
            // _commandSender, and _logFactory supplies the logger handed to the progress form.
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            this.InitializeComponent();
            // Set after InitializeComponent, which sized the client area 585 wide, so this
            // narrower width replaces the designer size.
            this.Width = 405;
        }

        /// <summary>
        /// Package nodes are named by bare Id, while template nodes get the "mbnode_" prefix, so a
        /// package 12 ("12") and a node 12 ("mbnode_12") never share a Name.
        /// </summary>
        private TreeNode MappingNodeTreeNode(TablePackageModel package)
        {
            var node = new TreeNode();
            node.Text = package.Name;
            node.Name = package.Id.ToString();
            // Tag keeps the model itself, so the click handler can dispatch on its type and read
            // its Id.
            node.Tag = package;
            // Folder2 is the key of image 5 in TreeViewNodeImageList and is used for every package
            // node.
            node.ImageKey = "Folder2";
            node.SelectedImageKey = "Folder2";
            return node;
        }
        /// <summary>
        /// Builds the result node for a UniteMbNodeModel, named with the prefixed Id and tagged
        /// with the model for the click handler.
        /// </summary>
        private TreeNode MappingMbNodeTreeNode(UniteMbNodeModel mbNode)
        {
            var node = new TreeNode();
            node.Text = mbNode.Title;
            node.Name = string.Format("mbnode_{0}", mbNode.Id);
            node.Tag = mbNode;
            // NodeType.ToString() has to match one of the keys set on TreeViewNodeImageList ("Bu",
            // "Zhi", "Xiang", "Jian", "Shi") to pick an icon.
            node.ImageKey = mbNode.NodeType.ToString();
            node.SelectedImageKey = mbNode.NodeType.ToString();
            return node;
        }

        /// <summary>
        /// Reads the keyword history through GetSearchKeywordsCommand and offers it as the combo
        /// box's drop-down items; called from the Shown handler.
        /// </summary>
        private void BindHistoryWords()
        {
            // An empty or missing keyword list leaves the combo box unbound.
            var list = _commandSender.SendAndGetResult<List<string>, GetSearchKeywordsCommand>(new GetSearchKeywordsCommand(), m => m.ReturnKeywordList);
            if (CollectionUtils.HasLength(list))
            {
                this.SearchKeyComboBox.DataSource = list;

                // Binding a DataSource selects its first item, so the text is cleared to open with
                // an empty keyword.
                this.SearchKeyComboBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Runs one search. Because the blank-keyword BizException is thrown here, it reaches
        /// whichever caller started the search, the button click or EnterHandler.
        /// </summary>
        private void Search()
        {
            string keywords = this.SearchKeyComboBox.Text;
            // A blank keyword moves focus back to the box and aborts with a BizException before
            // anything is sent or cleared.
            if (StringUtils.IsNullOrWhiteSpace(keywords))
            {
                this.SearchKeyComboBox.Focus();
                throw new BizException("请输入查找内容");
            }
            // The keyword is stored before searching, so it is remembered even when the search is
            // cancelled or finds nothing.
            _commandSender.Send(new AppendSearchKeywordCommand { Keywords = keywords });
            this.InfoTreeView.Nodes.Clear();
            // Widening from 405 gives the Fill-docked ResultPanel room beside the 380-wide
            // OptionPanel, so results become visible.
            this.Width = 600;
            this.ResultTitle.Text = string.Empty;
            // Captured by both callbacks and the completion handler, so the final message shows
            // the same running total.
            int findAmount = 0;
            // The work lambda receives a progress reporter, a cancel check and the form; the
            // second lambda shows the final count, using the form as the message box owner.
            ProgressTaskForm.Start("查找中", true, (progressReport, checkCancel, form) =>
            {
                progressReport(-1, null);
                // Returns false once cancel is requested, telling the search to stop.
                XFunc<bool> checkContinueFunc = () =>
                {
                    if (checkCancel())
                    {
                        return false;
                    }
                    return true;
                };
                // Each match adds one to findAmount and one node; for example, three packages then
                // two nodes leave the title at "5" results.
                Action<TablePackageModel> packageCb = package =>
                {
                    findAmount++;
                    // Control changes go through Invoke so they run on the UI thread whatever
                    // thread the search calls back on.
                    this.Invoke(() =>
                    {
                        this.ResultTitle.Text = string.Format("查找到{0}个结果", findAmount);
                        this.MappingNodeTreeNode(package).AddTo(this.InfoTreeView);
                    });
                };
                Action<UniteMbNodeModel> nodeCb = mbNode =>
                {
                    findAmount++;
                    this.Invoke(() =>
                    {
                        this.ResultTitle.Text = string.Format("查找到{0}个结果", findAmount);
                        this.MappingMbNodeTreeNode(mbNode).AddTo(this.InfoTreeView);
                    });
                };
                // The command carries the keyword, the cancel check and both callbacks, so matches
                // reach the tree one at a time rather than as a returned list.
                var cmd = new SearchPackageCommand
                {
                    CheckContinueFunc = checkContinueFunc,
                    Keywords = keywords,
                    ReceiveSearchedPackageCallback = packageCb,
                    ReceiveSearchedNodeCallback = nodeCb
                };
                _commandSender.Send(cmd);
                // Reported only after Send returns.
                progressReport(100, null);
            }, form =>
            {
                // Also sets the title, so a search with zero matches still shows a count after the
                // earlier clear.
                MessageBox.Show(form, string.Format("查找到{0}个结果", findAmount));
                this.Invoke(() =>
                {
                    this.ResultTitle.Text = string.Format("查找到{0}个结果", findAmount);
                });
            }
            , null,
            null, _logFactory.Create<SaveFileDialog>(), 500);
        }


        /// <summary>
        /// History is loaded once the dialog is displayed, after InitializeComponent has created
        /// the combo box.
        /// </summary>
        private void SearchDialog_Shown(object sender, System.EventArgs e)
        {
            this.BindHistoryWords();
        }

        private void TabControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Switching tabs discards the typed keyword.
            this.SearchKeyComboBox.Text = string.Empty;
        }

        /// <summary>
        /// Any BizException thrown by Search, such as for a blank keyword, leaves this handler
        /// unhandled here.
        /// </summary>
        private void SearchButton_Click(object sender, System.EventArgs e)
        {
            this.Search();
        }

        private void CloseSearchButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void CloseReplaceButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Overrides the DialogBase Enter-key hook; on any other tab the key does nothing.
        /// </summary>
        protected override void EnterHandler()
        {
            // Enter only searches while the search tab is selected.
            if (this.TabControl.SelectedTab == this.SearchTabPage)
            {
                this.Search();
                return;
            }
        }

        protected override void EscHandler()
        {
            this.Close();
        }

        private void InfoTreeView_TreeNodeSigleClick(TreeNode node, EventArgs args)
        {
            // Dispatch on the Tag type, since the tree mixes packages and template nodes;
            // IsPackage tells the receiver which kind NodeId is. Nodes with any other Tag are
            // ignored.
            if (node.Tag != null && node.Tag is TablePackageModel)
            {
                var packageModel = node.Tag as TablePackageModel;
                // NodeId is the model's own Id, not the node's Name, so the "mbnode_" prefix never
                // reaches the receiver.
                _commandSender.Send(new ShowPackageNodeByIdCommand { IsPackage = true, NodeId = packageModel.Id });
            }
            else if (node.Tag != null && node.Tag is UniteMbNodeModel)
            {
                var mbNode = node.Tag as UniteMbNodeModel;
                _commandSender.Send(new ShowPackageNodeByIdCommand { IsPackage = false, NodeId = mbNode.Id });
            }
        }



        /// <summary>
        /// Disposes the designer container, which owns TreeViewNodeImageList because it was created
        /// with it, and then lets DialogBase dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the layout. A left-docked OptionPanel holds the tab control with the keyword box
        /// and buttons, and ResultPanel fills the rest with a title strip above the result tree;
        /// SuspendLayout and ResumeLayout bracket the setup so layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchPackageDialog));
            this.TabControl = new System.Windows.Forms.TabControl();
            this.SearchTabPage = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.CloseSearchButton = new System.Windows.Forms.Button();
            this.SearchButton = new System.Windows.Forms.Button();
            this.SearchKeyComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.OptionPanel = new System.Windows.Forms.Panel();
            this.ResultPanel = new System.Windows.Forms.Panel();
            this.ResultListPanel = new System.Windows.Forms.Panel();
            this.InfoTreeView = new SyroRex.WinForm.UserControls.MyTreeView();
            this.TreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.ResultTopPanel = new System.Windows.Forms.Panel();
            this.ResultTitle = new System.Windows.Forms.Label();
            this.TabControl.SuspendLayout();
            this.SearchTabPage.SuspendLayout();
            this.panel2.SuspendLayout();
            this.OptionPanel.SuspendLayout();
            this.ResultPanel.SuspendLayout();
            this.ResultListPanel.SuspendLayout();
            this.ResultTopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabControl
            // 
            this.TabControl.Controls.Add(this.SearchTabPage);
            this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl.Location = new System.Drawing.Point(0, 0);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(380, 300);
            this.TabControl.TabIndex = 1;
            this.TabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            // 
            // SearchTabPage
            // 
            this.SearchTabPage.Controls.Add(this.panel2);
            this.SearchTabPage.Controls.Add(this.SearchKeyComboBox);
            this.SearchTabPage.Controls.Add(this.label1);
            this.SearchTabPage.Location = new System.Drawing.Point(4, 22);
            this.SearchTabPage.Name = "SearchTabPage";
            this.SearchTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.SearchTabPage.Size = new System.Drawing.Size(372, 274);
            this.SearchTabPage.TabIndex = 0;
            this.SearchTabPage.Text = "查找";
            this.SearchTabPage.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.CloseSearchButton);
            this.panel2.Controls.Add(this.SearchButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(3, 241);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(366, 30);
            this.panel2.TabIndex = 15;
            // 
            // CloseSearchButton
            // 
            this.CloseSearchButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseSearchButton.Location = new System.Drawing.Point(195, 3);
            this.CloseSearchButton.Name = "CloseSearchButton";
            this.CloseSearchButton.Size = new System.Drawing.Size(75, 26);
            this.CloseSearchButton.TabIndex = 11;
            this.CloseSearchButton.Text = "关闭";
            this.CloseSearchButton.UseVisualStyleBackColor = true;
            this.CloseSearchButton.Click += new System.EventHandler(this.CloseSearchButton_Click);
            // 
            // SearchButton
            // 
            this.SearchButton.Location = new System.Drawing.Point(108, 3);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Size = new System.Drawing.Size(75, 25);
            this.SearchButton.TabIndex = 5;
            this.SearchButton.Text = "查找";
            this.SearchButton.UseVisualStyleBackColor = true;
            this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // SearchKeyComboBox
            // 
            this.SearchKeyComboBox.FormattingEnabled = true;
            this.SearchKeyComboBox.Location = new System.Drawing.Point(77, 6);
            this.SearchKeyComboBox.Name = "SearchKeyComboBox";
            this.SearchKeyComboBox.Size = new System.Drawing.Size(260, 20);
            this.SearchKeyComboBox.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "查找内容：";
            // 
            // OptionPanel
            // 
            this.OptionPanel.Controls.Add(this.TabControl);
            this.OptionPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.OptionPanel.Location = new System.Drawing.Point(5, 5);
            this.OptionPanel.Name = "OptionPanel";
            this.OptionPanel.Size = new System.Drawing.Size(380, 300);
            this.OptionPanel.TabIndex = 2;
            // 
            // ResultPanel
            // 
            this.ResultPanel.Controls.Add(this.ResultListPanel);
            this.ResultPanel.Controls.Add(this.ResultTopPanel);
            this.ResultPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResultPanel.Location = new System.Drawing.Point(385, 5);
            this.ResultPanel.Name = "ResultPanel";
            this.ResultPanel.Size = new System.Drawing.Size(195, 300);
            this.ResultPanel.TabIndex = 3;
            // 
            // ResultListPanel
            // 
            this.ResultListPanel.Controls.Add(this.InfoTreeView);
            this.ResultListPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResultListPanel.Location = new System.Drawing.Point(0, 20);
            this.ResultListPanel.Name = "ResultListPanel";
            this.ResultListPanel.Padding = new System.Windows.Forms.Padding(5);
            this.ResultListPanel.Size = new System.Drawing.Size(195, 280);
            this.ResultListPanel.TabIndex = 1;
            // 
            // InfoTreeView
            // 
            this.InfoTreeView.AllowDrop = true;
            this.InfoTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.InfoTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.InfoTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InfoTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.InfoTreeView.HideSelection = false;
            this.InfoTreeView.ImageIndex = 0;
            this.InfoTreeView.ImageList = this.TreeViewNodeImageList;
            this.InfoTreeView.Location = new System.Drawing.Point(5, 5);
            this.InfoTreeView.Name = "InfoTreeView";
            this.InfoTreeView.SelectedImageIndex = 0;
            this.InfoTreeView.Size = new System.Drawing.Size(185, 270);
            this.InfoTreeView.TabIndex = 4;
            this.InfoTreeView.TreeNodeSigleClick += new SyroRex.WinForm.UserControls.MyTreeView.TreeNodeSigleClickHandle(this.InfoTreeView_TreeNodeSigleClick);
            // 
            // TreeViewNodeImageList
            // 
            this.TreeViewNodeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TreeViewNodeImageList.ImageStream")));
            this.TreeViewNodeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.TreeViewNodeImageList.Images.SetKeyName(0, "Bu");
            this.TreeViewNodeImageList.Images.SetKeyName(1, "Zhi");
            this.TreeViewNodeImageList.Images.SetKeyName(2, "Xiang");
            this.TreeViewNodeImageList.Images.SetKeyName(3, "Jian");
            this.TreeViewNodeImageList.Images.SetKeyName(4, "Shi");
            this.TreeViewNodeImageList.Images.SetKeyName(5, "Folder2");
            // 
            // ResultTopPanel
            // 
            this.ResultTopPanel.Controls.Add(this.ResultTitle);
            this.ResultTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ResultTopPanel.Location = new System.Drawing.Point(0, 0);
            this.ResultTopPanel.Name = "ResultTopPanel";
            this.ResultTopPanel.Size = new System.Drawing.Size(195, 20);
            this.ResultTopPanel.TabIndex = 0;
            // 
            // ResultTitle
            // 
            this.ResultTitle.AutoSize = true;
            this.ResultTitle.Location = new System.Drawing.Point(8, 6);
            this.ResultTitle.Name = "ResultTitle";
            this.ResultTitle.Size = new System.Drawing.Size(41, 12);
            this.ResultTitle.TabIndex = 0;
            this.ResultTitle.Text = "查找到";
            // 
            // SearchPackageDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(585, 310);
            this.Controls.Add(this.ResultPanel);
            this.Controls.Add(this.OptionPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchPackageDialog";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowIcon = false;
            this.Text = "查找";
            this.Shown += new System.EventHandler(this.SearchDialog_Shown);
            this.TabControl.ResumeLayout(false);
            this.SearchTabPage.ResumeLayout(false);
            this.SearchTabPage.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.OptionPanel.ResumeLayout(false);
            this.ResultPanel.ResumeLayout(false);
            this.ResultListPanel.ResumeLayout(false);
            this.ResultTopPanel.ResumeLayout(false);
            this.ResultTopPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Injected through the constructor and never reassigned.
        /// </summary>
        private readonly ICommandSender _commandSender;
        private readonly IEventPublisher _eventPublisher;
        private readonly ILogFactory _logFactory;

        private System.Windows.Forms.TabControl TabControl;
        private System.Windows.Forms.TabPage SearchTabPage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button SearchButton;
        private System.Windows.Forms.ComboBox SearchKeyComboBox;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button CloseSearchButton;
        private System.Windows.Forms.Panel OptionPanel;
        private System.Windows.Forms.Panel ResultPanel;
        private System.Windows.Forms.Panel ResultListPanel;
        private System.Windows.Forms.Panel ResultTopPanel;
        /// <summary>
        /// Raises TreeNodeSigleClick, which is wired to InfoTreeView_TreeNodeSigleClick, and uses
        /// TreeViewNodeImageList for its icons.
        /// </summary>
        private MyTreeView InfoTreeView;
        private System.Windows.Forms.Label ResultTitle;
        /// <summary>
        /// Images 0 to 4 carry the node-type keys and image 5 is Folder2; the images themselves
        /// come from the form's resource stream.
        /// </summary>
        private ImageList TreeViewNodeImageList;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
