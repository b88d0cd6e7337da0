/*
 * A find dialog that takes a keyword from an editable combo box, records it as search history, and
 * runs the search inside a progress window that adds each match to a tree view as it is reported.
 * History is bound when the dialog is first shown. A search starts from the search button, or from
 * Enter while the search tab is selected. Match callbacks update the shared counter findAmount and
 * then change controls only through Invoke. Clicking a result sends a command to show that node,
 * flagged by which model type it carries.
 */
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.Extensions;
using SyroRex.Logging;
using SyroRex.Utils;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.Forms;
using SyroRex.WinForm.UserControls;
using GarroRa.Commands.AppDatas;
using GarroRa.Commands.Mbs;
using GarroRa.Models;
using GarroRa.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarroRa.Forms.Common
{
    public class SearchMbDialog : DialogBase
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;

        private TabControl TabControl;
        private TabPage SearchTabPage;
        private Label label1;
        private Button SearchButton;
        private ComboBox SearchKeyComboBox;
        private Panel panel2;
        private Button CloseSearchButton;
        private Panel OptionPanel;
        private Panel ResultPanel;
        private Panel ResultListPanel;
        private Panel ResultTopPanel;
        private MyTreeView InfoTreeView;
        private Label ResultTitle;
        private ImageList TreeViewNodeImageList;
        private IContainer components = null;

        public SearchMbDialog(
            ICommandSender commandSender,
            IEventPublisher eventPublisher,
            ILogFactory logFactory
        )
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            InitializeComponent();

            // Narrows the window so only the left-docked option panel (380 wide plus padding) is
            // visible; Search widens it to 600 to reveal the result panel.
            this.Width = 405;
        }

        /// <summary>
        /// The model is stored in Tag so the click handler can read it back; the image keys are
        /// NodeType names, which must match the keys registered on TreeViewNodeImageList.
        /// </summary>
        private TreeNode MappingNode(MbNodeModel mbNode)
        {
            var treeNode = new TreeNode();
            treeNode.Text = mbNode.Title;
            treeNode.Name = MbNodeUtils.GetMbNodeTreeNodeName(mbNode.Id);
            treeNode.Tag = mbNode;
            treeNode.ImageKey = mbNode.NodeType.ToString();
            treeNode.SelectedImageKey = mbNode.NodeType.ToString();
            return treeNode;
        }

        /// <summary>
        /// Same mapping as MappingNode for self nodes; only the helper that builds Name differs.
        /// </summary>
        private TreeNode MappingSelfNode(SelfMbNodeModel mbNode)
        {
            var treeNode = new TreeNode();
            treeNode.Text = mbNode.Title;
            treeNode.Name = MbNodeUtils.GetSelfMbNodeTreeNodeName(mbNode.Id);
            treeNode.Tag = mbNode;
            treeNode.ImageKey = mbNode.NodeType.ToString();
            treeNode.SelectedImageKey = mbNode.NodeType.ToString();
            return treeNode;
        }

        private void BindHistoryWords()
        {
            var keywordList = _commandSender.SendAndGetResult(new GetSearchKeywordsCommand(), m => m.ReturnKeywordList);
            // An empty history leaves the combo box untouched. Clearing Text after binding stops
            // the first history entry, which binding selects, from showing as a preset keyword.
            if (CollectionUtils.HasLength(keywordList))
            {
                SearchKeyComboBox.DataSource = keywordList;
                SearchKeyComboBox.Text = string.Empty;
            }
        }

        private void Search()
        {
            var keywords = SearchKeyComboBox.Text;
            // Blank or whitespace-only input focuses the box and throws, so nothing is recorded or
            // cleared.
            if (StringUtils.IsNullOrWhiteSpace(keywords))
            {
                SearchKeyComboBox.Focus();
                throw new BizException("请输入查找内容");
            }

            // The keyword is stored before the search runs, so it enters history even when nothing
            // matches.
            _commandSender.Send(new AppendSearchKeywordCommand()
            {
                Keywords = keywords
            });

            InfoTreeView.Nodes.Clear();

            this.Width = 600;
            ResultTitle.Text = string.Empty;

            // Shared by both match callbacks and the completion handler. After three matches, the
            // title and the final message both read 3.
            var findAmount = 0;
            ProgressTaskForm.Start(
                "查找中",
                true,
                (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form form) =>
                {
                    progressReport.Invoke(-1, null);

                    // Inverts the cancel check: the search keeps going until the progress window
                    // reports a cancel.
                    XFunc<bool> checkContinueFunc = () =>
                    {
                        if (checkCancel.Invoke())
                        {
                            return false;
                        }
                        return true;
                    };

                    Action<MbNodeModel> receiveSearchedNodeAction = mbNode =>
                    {
                        findAmount++;
                        // Controls are changed only through Invoke because these callbacks are
                        // raised from inside the progress task.
                        this.Invoke(() =>
                        {
                            ResultTitle.Text = string.Format("查找到{0}个结果", findAmount);
                            MappingNode(mbNode).AddTo(InfoTreeView);
                        });
                    };

                    Action<SelfMbNodeModel> receiveSearchedSelNodeAction = mbNode =>
                    {
                        findAmount++;
                        this.Invoke(() =>
                        {
                            ResultTitle.Text = string.Format("查找到{0}个结果", findAmount);
                            MappingSelfNode(mbNode).AddTo(InfoTreeView);
                        });
                    };

                    var searchMbCommand = new SearchMbCommand()
                    {
                        CheckContinueFunc = checkContinueFunc,
                        Keywords = keywords,
                        ReceiveSearchedMbCallback = receiveSearchedNodeAction,
                        ReceiveSearchedSelMbCallback = receiveSearchedSelNodeAction
                    };
                    // Send returns once the search has finished or stopped, and only then is 100
                    // reported.
                    _commandSender.Send(searchMbCommand);

                    progressReport.Invoke(100, null);
                },
                (form) =>
                {
                    // Runs after the task and rewrites the title as well, so a search with no
                    // matches still shows a count of 0 instead of the empty title set before
                    // starting.
                    MessageBox.Show(form, string.Format("查找到{0}个结果", findAmount));
                    this.Invoke(() =>
                    {
                        ResultTitle.Text = string.Format("查找到{0}个结果", findAmount);
                    });
                },
                null,
                null,
                _logFactory.Create<SaveFileDialog>(),
                500
            );
        }

        private void SearchDialog_Shown(object sender, EventArgs e)
        {
            BindHistoryWords();
        }

        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchKeyComboBox.Text = string.Empty;
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void CloseSearchButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CloseReplaceButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void EnterHandler()
        {
            // Enter triggers a search only while the search tab is the selected tab.
            if (TabControl.SelectedTab == SearchTabPage)
            {
                Search();
            }
        }

        protected override void EscHandler()
        {
            this.Close();
        }

        private void InfoTreeView_TreeNodeSigleClick(TreeNode node, EventArgs args)
        {
            // The Tag type decides IsSel: false for MbNodeModel, true for SelfMbNodeModel. Nodes
            // carrying neither type are ignored.
            if (node.Tag != null && node.Tag is MbNodeModel)
            {
                var nodeData = node.Tag as MbNodeModel;
                _commandSender.Send(new ShowMbNodeByIdCommand()
                {
                     IsSel = false,
                     NodeId = nodeData.Id
                });
            }
            else if (node.Tag != null && node.Tag is SelfMbNodeModel)
            {
                var nodeData = node.Tag as SelfMbNodeModel;
                _commandSender.Send(new ShowMbNodeByIdCommand()
                {
                     IsSel = true,
                     NodeId = nodeData.Id
                });
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns TreeViewNodeImageList before the base form is
            // disposed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The key names given to TreeViewNodeImageList here are the ones the mapping methods look
        /// up through NodeType.ToString().
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(SearchMbDialog));
            this.TabControl = new TabControl();
            this.SearchTabPage = new TabPage();
            this.panel2 = new Panel();
            this.CloseSearchButton = new Button();
            this.SearchButton = new Button();
            this.SearchKeyComboBox = new ComboBox();
            this.label1 = new Label();
            this.OptionPanel = new Panel();
            this.ResultPanel = new Panel();
            this.ResultListPanel = new Panel();
            this.InfoTreeView = new MyTreeView();
            this.TreeViewNodeImageList = new ImageList(this.components);
            this.ResultTopPanel = new Panel();
            this.ResultTitle = new Label();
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
            this.TabControl.Dock = DockStyle.Fill;
            this.TabControl.Location = new Point(0, 0);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new Size(380, 300);
            this.TabControl.TabIndex = 1;
            this.TabControl.SelectedIndexChanged += new EventHandler(this.TabControl_SelectedIndexChanged);
            // 
            // SearchTabPage
            // 
            this.SearchTabPage.Controls.Add(this.panel2);
            this.SearchTabPage.Controls.Add(this.SearchKeyComboBox);
            this.SearchTabPage.Controls.Add(this.label1);
            this.SearchTabPage.Location = new Point(4, 22);
            this.SearchTabPage.Name = "SearchTabPage";
            this.SearchTabPage.Padding = new Padding(3);
            this.SearchTabPage.Size = new Size(372, 274);
            this.SearchTabPage.TabIndex = 0;
            this.SearchTabPage.Text = "查找";
            this.SearchTabPage.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.CloseSearchButton);
            this.panel2.Controls.Add(this.SearchButton);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(3, 241);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(366, 30);
            this.panel2.TabIndex = 15;
            // 
            // CloseSearchButton
            // 
            this.CloseSearchButton.DialogResult = DialogResult.Cancel;
            this.CloseSearchButton.Location = new Point(195, 3);
            this.CloseSearchButton.Name = "CloseSearchButton";
            this.CloseSearchButton.Size = new Size(75, 26);
            this.CloseSearchButton.TabIndex = 11;
            this.CloseSearchButton.Text = "关闭";
            this.CloseSearchButton.UseVisualStyleBackColor = true;
            this.CloseSearchButton.Click += new EventHandler(this.CloseSearchButton_Click);
            // 
            // SearchButton
            // 
            this.SearchButton.Location = new Point(108, 3);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Size = new Size(75, 25);
            this.SearchButton.TabIndex = 5;
            this.SearchButton.Text = "查找";
            this.SearchButton.UseVisualStyleBackColor = true;
            this.SearchButton.Click += new EventHandler(this.SearchButton_Click);
            // 
            // SearchKeyComboBox
            // 
            this.SearchKeyComboBox.FormattingEnabled = true;
            this.SearchKeyComboBox.Location = new Point(77, 6);
            this.SearchKeyComboBox.Name = "SearchKeyComboBox";
            this.SearchKeyComboBox.Size = new Size(260, 20);
            this.SearchKeyComboBox.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(11, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "查找内容：";
            // 
            // OptionPanel
            // 
            this.OptionPanel.Controls.Add(this.TabControl);
            this.OptionPanel.Dock = DockStyle.Left;
            this.OptionPanel.Location = new Point(5, 5);
            this.OptionPanel.Name = "OptionPanel";
            this.OptionPanel.Size = new Size(380, 300);
            this.OptionPanel.TabIndex = 2;
            // 
            // ResultPanel
            // 
            this.ResultPanel.Controls.Add(this.ResultListPanel);
            this.ResultPanel.Controls.Add(this.ResultTopPanel);
            this.ResultPanel.Dock = DockStyle.Fill;
            this.ResultPanel.Location = new Point(385, 5);
            this.ResultPanel.Name = "ResultPanel";
            this.ResultPanel.Size = new Size(195, 300);
            this.ResultPanel.TabIndex = 3;
            // 
            // ResultListPanel
            // 
            this.ResultListPanel.Controls.Add(this.InfoTreeView);
            this.ResultListPanel.Dock = DockStyle.Fill;
            this.ResultListPanel.Location = new Point(0, 20);
            this.ResultListPanel.Name = "ResultListPanel";
            this.ResultListPanel.Padding = new Padding(5);
            this.ResultListPanel.Size = new Size(195, 280);
            this.ResultListPanel.TabIndex = 1;
            // 
            // InfoTreeView
            // 
            this.InfoTreeView.AllowDrop = true;
            this.InfoTreeView.CurrentNodeBackColor = SystemColors.Highlight;
            this.InfoTreeView.CurrentNodeFontStyle = FontStyle.Regular;
            this.InfoTreeView.Dock = DockStyle.Fill;
            this.InfoTreeView.DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.InfoTreeView.HideSelection = false;
            this.InfoTreeView.ImageIndex = 0;
            this.InfoTreeView.ImageList = this.TreeViewNodeImageList;
            this.InfoTreeView.Location = new Point(5, 5);
            this.InfoTreeView.Name = "InfoTreeView";
            this.InfoTreeView.SelectedImageIndex = 0;
            this.InfoTreeView.Size = new Size(185, 270);
            this.InfoTreeView.TabIndex = 4;
            this.InfoTreeView.TreeNodeSigleClick += new MyTreeView.TreeNodeSigleClickHandle(this.InfoTreeView_TreeNodeSigleClick);
            // 
            // TreeViewNodeImageList
            // 
            this.TreeViewNodeImageList.ImageStream = (ImageListStreamer)resources.GetObject("TreeViewNodeImageList.ImageStream");
            this.TreeViewNodeImageList.TransparentColor = Color.Transparent;
            this.TreeViewNodeImageList.Images.SetKeyName(0, "Bu");
            this.TreeViewNodeImageList.Images.SetKeyName(1, "Zhi");
            this.TreeViewNodeImageList.Images.SetKeyName(2, "Xiang");
            this.TreeViewNodeImageList.Images.SetKeyName(3, "Jian");
            this.TreeViewNodeImageList.Images.SetKeyName(4, "Shi");
            this.TreeViewNodeImageList.Images.SetKeyName(5, "Folder1");
            this.TreeViewNodeImageList.Images.SetKeyName(6, "Mb1");
            this.TreeViewNodeImageList.Images.SetKeyName(7, "Mb");
            this.TreeViewNodeImageList.Images.SetKeyName(8, "Folder");
            // 
            // ResultTopPanel
            // 
            this.ResultTopPanel.Controls.Add(this.ResultTitle);
            this.ResultTopPanel.Dock = DockStyle.Top;
            this.ResultTopPanel.Location = new Point(0, 0);
            this.ResultTopPanel.Name = "ResultTopPanel";
            this.ResultTopPanel.Size = new Size(195, 20);
            this.ResultTopPanel.TabIndex = 0;
            // 
            // ResultTitle
            // 
            this.ResultTitle.AutoSize = true;
            this.ResultTitle.Location = new Point(8, 6);
            this.ResultTitle.Name = "ResultTitle";
            this.ResultTitle.Size = new Size(41, 12);
            this.ResultTitle.TabIndex = 0;
            this.ResultTitle.Text = "查找到";
            // 
            // SearchMbDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(585, 310);
            this.Controls.Add(this.ResultPanel);
            this.Controls.Add(this.OptionPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchMbDialog";
            this.Padding = new Padding(5);
            this.ShowIcon = false;
            this.Text = "查找";
            this.Shown += new EventHandler(this.SearchDialog_Shown);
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
    }
}
