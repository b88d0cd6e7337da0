/*
 * Hosts the package manager window. The constructor takes packages, official templates, template
 * nodes and personal nodes as lists, and Shown builds both trees from them. The handlers wire
 * toolbar and menu actions to the helpers in the other parts, send rename, delete and hide
 * commands directly, and keep a package clipboard that copy and cut fill and paste consumes. Every
 * change sets _isEdit, which FormClosing turns into DialogResult.Yes, otherwise No.
 */
using SyroRex.Bus;
using SyroRex.WinForm;
using SyroRex.WinForm.Forms;
using SyroRex.WinForm.Dialogs;
using GarroRa.Commands.Apis.Mb;
using GarroRa.Commands.Apis.TablePackages;
using GarroRa.Models;
using GarroRa.Regions.Forms;
using GarroRa.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SyroRex;
using GarroRa.Commands.AppDatas;
using GarroRa.Regions.ChildIntfs;
using GarroRa.Regions.ChildDomains.TablePackages;
using GarroRa.Regions.ChildDomains.Mb;
using GarroRa.Regions.ChildDomains.Apps;
using GarroRa.Regions.ChildDomains.AppDatas;
using GarroRa.Regions.ChildDomains.PageUrls;
using SyroRex.Logging;
using GarroRa.Commands;
using GarroRa.Regions.ChildDomains.Maps;
using SyroRex.WinForm.UserControls;
using GarroRa.Enums;
using GarroRa.Models.Webs.Apis.TablePackages;
using SyroRex.Extensions;
using GarroRa.Enums.RecordDetails;
using SyroRex.Delegates;
using SyroRex.Exceptions;
using System.Drawing;
using System.Linq;
using SyroRex.Utils;
using NortaNia;

namespace GarroRa.Forms.Default
{
    /// <summary>
    /// 工序管理窗体
    /// </summary>
    public partial class PackageManageForm : Form
    {
        /// <summary>
        /// Image key for folder nodes, matching the Folder entry in the image lists.
        /// </summary>
        private const string FolderImageKey = "Folder";
        /// <summary>
        /// Name shared by every province and profession group node that CreateMbTypeNode builds.
        /// </summary>
        private const string OfficialTreeNodeId = "official_root";

        /// <summary>
        /// Every command the form sends to the server or the local cache goes through this sender.
        /// </summary>
        private ICommandSender _commandSender; 
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        /// <summary>
        /// Passed to every ProgressTaskForm.Start call in the form.
        /// </summary>
        private ILog _log;


        /// <summary>
        /// 默认打开的工序ID
        /// </summary>
        private long? _defaultOpenPackageId;

        /// <summary>
        /// 是否模板管理
        /// </summary>
        private bool _isTemplate;

        /// <summary>
        /// 工序
        /// </summary>
        private List<TablePackageModel> _packages;

        /// <summary>
        /// 官方模板
        /// </summary>
        private List<MbModel> _mbs;

        /// <summary>
        /// 官方模板节点
        /// </summary>
        private List<MbNodeModel> _mbNodes;

        /// <summary>
        /// 自建模板节点
        /// </summary>
        private List<SelfMbNodeModel> _selfNodes;
        /// <summary>
        /// Stores the lists as given, so FillMb with All and LoadPackages bind the caller's own
        /// lists. isTemplate enables the publish and hide actions on root packages.
        /// </summary>
        public PackageManageForm( 
             ICommandSender commandSender,
            IEventPublisher eventPublisher,
            ILogFactory logFactory,
            List<TablePackageModel> packages, List<MbModel> mbs, List<MbNodeModel> mbNodes,
            List<SelfMbNodeModel> selfNodes,
            bool isTemplate,long? defaultOpenPackageId = null)
        {
            _commandSender = commandSender; 
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<PackageManageForm>();
            _packages = packages;
            _mbs = mbs;
            _mbNodes = mbNodes;
            _selfNodes = selfNodes;
            _defaultOpenPackageId = defaultOpenPackageId;
            _isTemplate = isTemplate;

            // InitializeComponent creates MbCell, so it must run before CellUtils.Register. The
            // cell and the browser stay hidden until something is selected.
            InitializeComponent();

            CellUtils.Register(MbCell);
            MbCell.Visible = false;
            PackageEditWebBrowser.Visible = false;
        }


        private void PackageManageForm_Shown(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;
            // Packages load before templates, and both builds run in ProgressTaskForm tasks. The
            // search button starts visible with show-all hidden.
            LoadPackages();
            FillMb(FillType.All);
            ShowAllButton.Visible = false;
            SearchButton.Visible = true;
        }

        private void PackageManageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Yes when any change was made or reported during the session, No otherwise.
            DialogResult = _isEdit == true ? DialogResult.Yes : DialogResult.No;
        }


        /// <summary>
        /// Offers the stored search history and saves the chosen keyword back to it. Then it
        /// rebuilds the template tree filtered by that keyword and swaps the search button for
        /// show-all.
        /// </summary>
        private void SearchButton_Click(object sender, EventArgs e)
        {
            //获取搜索记录
            var keywords = this._commandSender.SendAndGetResult<List<string>, GetSearchKeywordsCommand>(
                new GetSearchKeywordsCommand(), m => m.ReturnKeywordList);
            string seledtedkeyword = null;
            using (var form = new SearchForm(keywords))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    seledtedkeyword = form.Keywords;//选择的关键字
                    _commandSender.Send<AppendSearchKeywordCommand>(new AppendSearchKeywordCommand
                    {
                        Keywords = seledtedkeyword
                    });
                    FillMb(FillType.Keywords, seledtedkeyword);
                    MbTreeView.ExpandAll();
                    MbTreeView.AutoScrollOffset = new Point(0, 0);
                    ShowAllButton.Visible = true;
                    SearchButton.Visible = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds the full template tree and restores the search button.
        /// </summary>
        private void ShowAllButton_Click(object sender, EventArgs e)
        {
            FillMb(FillType.All);
            MbTreeView.AutoScrollOffset = new Point(0, 0);
            ShowAllButton.Visible = false;
            SearchButton.Visible = true;
        }

        private void RemoveMbMenuItem_Click(object sender, EventArgs e)
        {
            // MbMenu shows this item only for MbModel nodes, which RemoveMb's cast requires.
            this.RemoveMb(MbTreeView.CurrentNode);
        }

        private void ExpandMbTreeNodeButton_Click(object sender, EventArgs e)
        {
            // With no current node nothing happens.
            MbTreeView?.CurrentNode?.ExpandAll();
        }

        private void CollapseMbTreeNodeButton_Click(object sender, EventArgs e)
        {
            MbTreeView?.CurrentNode?.Collapse();
        }

        private void GetOfficialPackageToolButton_Click(object sender, EventArgs e)
        {
            this.ShowOfficialPackage();
        }
        private void CopyPackagesToolButton_Click(object sender, EventArgs e)
        {
            // Only managers may open the copy page; others get a BizException with the permission
            // message.
            if (ClientLoginType.IsManager)
            {
                this.ShowCopyPackage();
            }
            else {
                throw new BizException("您不是项目管理员，没有权限复制工序");
            }
        }
        private void NodeJoinPackageMenuItem_Click(object sender, EventArgs e)
        {
            JoinPackage(MbTreeView.CurrentNode);
        }

        private void MbTreeView_TreeNodeDoubleClick(TreeNode node, EventArgs args)
        {
            // Uses the tree's current node rather than the node argument.
            JoinPackage(MbTreeView.CurrentNode);
        }

        private void AddPackageToolButton_Click(object sender, EventArgs e)
        {
            // Adds under the current package, or at root level when none is selected.
            ShowAddPackage(PackageTreeView.CurrentNode);
        }

        private void SameLevelAddPackageMenuItem_Click(object sender, EventArgs e)
        {
            // Adds beside the current package, under its parent. A root package and no selection
            // both give null, which means root level.
            ShowAddPackage(PackageTreeView.CurrentNode?.Parent);
        }

        private void AddPackageMenuItem_Click(object sender, EventArgs e)
        {
            ShowAddPackage(PackageTreeView.CurrentNode);
        }

        /// <summary>
        /// Pastes every clipboard entry under the current package; root-level pastes are not
        /// possible because a node is required. After a cut, the clipboard is emptied and the
        /// originals are deleted on the server and removed from the tree, so a cut pastes only
        /// once.
        /// </summary>
        private void PastePackageMenuItem_Click(object sender, EventArgs e)
        {
            var node = PackageTreeView.CurrentNode;
            if (node == null)
            {
                throw new BizException("请选择工序节点");
            }
            if (!(_copyDatas?.Count > 0))
            {
                throw new BizException("请先复制工序");
            }
            ProgressTaskForm.Start("粘贴工序", true, (progressReport, checkCancel, c) =>
              {
                  progressReport.Invoke(-1, string.Empty);
                  foreach (var copyData in _copyDatas)
                  {
                      PasteCopiedData(node, copyData);
                  }
                  progressReport.Invoke(100, string.Empty);
              },null,null,null,_log, 500);

            if (_isCut)
            {
                _isCut = false;
                _copyDatas.Clear();
                ProgressTaskForm.Start("删除原工序", true, (progressReport, checkCancel, c) =>
                  {
                      progressReport.Invoke(-1, string.Empty);
                      foreach (var cutNode in _cutTreeNodes)
                      {
                          var data = (TablePackageModel)cutNode.Tag;
                          _commandSender.Send<DeleteTablePackageCommand>(
                              new DeleteTablePackageCommand { Id = data.Id, UserId = ClientLoginType.UserId });
                          this.Invoke(() =>
                          {
                              cutNode.Remove();
                          });
                      }
                      _isEdit = true;
                      progressReport.Invoke(100, string.Empty);
                  },null,null,null,_log, 500);
            }
        }
        #region 复制粘贴
        /// <summary>
        /// Tree-shaped clipboard entry built by GetCopyData. TBTablePackageId holds the source's
        /// DBTablePackageId and is passed to AddTablePackageCommand on paste.
        /// </summary>
        class CopyModel
        {
            public long? TBTablePackageId { get; set; }
            public string Name { get; set; }
            public string Descript { get; set; }
            public List<TablePackageItemModel> Items { get; set; }
            public List<CopyModel> ChildNodeDatas { get; set; }
        }

        /// <summary>
        /// Replaced, not appended to, by every copy or cut, and null until the first one.
        /// </summary>
        private List<CopyModel> _copyDatas;
        /// <summary>
        /// Nodes to delete after the next paste. Only read while _isCut is true.
        /// </summary>
        private List<TreeNode> _cutTreeNodes;
         

        #endregion
        private void UpPackageMenuItem_Click(object sender, EventArgs e)
        { 
            // Passes every selected node; MovePackagesUpOrDown rejects roots and mixed parents.
            MovePackagesUpOrDown(PackageTreeView.SelectedNodes,true);
        }
 
        private void DownPackageMenuItem_Click(object sender, EventArgs e)
        {
            MovePackagesUpOrDown(PackageTreeView.SelectedNodes, false);
        }

        private void LeftPackageMenuItem_Click(object sender, EventArgs e)
        {
            // Promotes the current package into its grandparent's child list. Root packages and
            // their direct children raise BizException, since neither has a grandparent.
            var node = PackageTreeView.CurrentNode;
            if (node == null)
            {
                throw new BizException("请选择要移动的节点");
            }
            var parentNode = node.Parent;
            if (parentNode == null)
            {
                throw new BizException("顶部节点不能移动");
            }
            var newParentNode = parentNode.Parent;
            if (newParentNode == null)
            {
                throw new BizException("已升至最高节点");
            }
            if (MovePackagesUpGradeOrDownGrade(node, newParentNode, true))
            {
                if (!newParentNode.IsExpanded)
                {
                    newParentNode.Expand();
                }
            }
        }

        private void RightPackageMenuItem_Click(object sender, EventArgs e)
        {
            // Demotes the current package under its previous sibling as its last child. Unlike
            // promotion, no selection returns silently, while a root package or a first child
            // raises BizException.
            var node = PackageTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }
            var parentNode = node.Parent;
            if (parentNode == null)
            {
                throw new BizException("顶部节点不能移动");
            }
            var newParentNode = node.PrevNode;
            if (newParentNode == null)
            {
                throw new BizException("已降至最尾节点");
            }
            if (MovePackagesUpGradeOrDownGrade(node, newParentNode, false))
            {
                if (!newParentNode.IsExpanded)
                {
                    newParentNode.Expand();
                }
            }
        }


        private void EditPackageNameMenuItem_Click(object sender, EventArgs e)
        {
            // Renames the current package. The validator rejects an empty name, and the server is
            // updated before the model and the node text.
            var node = PackageTreeView.CurrentNode;
            if (node == null)
            {
                throw new BizException("请选择工序节点");
            }
            var info = (TablePackageModel)node.Tag;
            using (var form = new EditTextDialog("修改工序名称", "名称", info.Name, newName =>
            {
                if (string.IsNullOrEmpty(newName))
                {
                    throw new BizException("请输入名称");
                }

            }))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    var newText = form.Content;
                    _commandSender.Send<UpdateTablePackageNameCommand>(
                        new UpdateTablePackageNameCommand { Id = info.Id, Name = newText });
                    info.Name = newText;
                    ChangePackageNodeText(node, newText);
                    _isEdit = true;
                }
            }
        }


 
        /// <summary>
        /// 公开\隐藏工序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TurnRootHiddenOrNot_Click(object sender,EventArgs e)
        {
            // Shared by the publish and hide items. It flips the root package's IsHidden on the
            // server and then locally, so the next PackageMenu_Opening shows the opposite item.
            if (!_isTemplate)
            {
                return;
            }
            var node = PackageTreeView.CurrentNode;
            if (node.Parent != null||(!(node.Tag is TablePackageModel)))
            {
                return;
            }
            //找到根级工序
            var onePackage = node.Tag as TablePackageModel; 
            // The message is built before the flip, so it names the action about to happen.
            var description = $"正在{(onePackage.IsHidden ? "公开" : "隐藏")}工序...";
            ProgressTaskForm.Start(description, false, (progressReport, checkCancel, form) =>
            {
                progressReport(-1, null);
                _commandSender.Send(new TurnRootHiddenCommand { Id = onePackage.Id });
                onePackage.IsHidden= !onePackage.IsHidden;
                progressReport(100, null);
            }, f =>
            {

            }, null, null, _log, 500);
        }
        private void DeletePackageMenu_Click(object sender, EventArgs e)
        {
            // Deletes every selected package after confirmation, each on the server and then in
            // the tree; each delete carries the logged-in user's id.
            var nodes = PackageTreeView.SelectedNodes;
            if (!(nodes?.Count > 0))
            {
                throw new BizException("请选择工序节点");
            }

            if (MessageBox.Show(this, "确定要删除选中的工序？", "提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            ProgressTaskForm.Start("删除工序", true, (progressReport, checkCancel, c) =>
              {
                  progressReport.Invoke(-1, string.Empty);
                  foreach (var node in nodes)
                  {
                      var data = (TablePackageModel)node.Tag;
                      _commandSender.Send<DeleteTablePackageCommand>(
                          new DeleteTablePackageCommand { Id = data.Id, UserId = ClientLoginType.UserId });
                      this.Invoke(() =>
                      {
                          node.Remove();
                      });
                  }
                  _isEdit = true;
                  progressReport.Invoke(100, string.Empty);
              },null,null,null,_log, 500);
        }

        private void CutPackageMenuItem_Click(object sender, EventArgs e)
        {
            // Snapshots the selected packages into a new clipboard and remembers their nodes for
            // deletion on the next paste.
            var nodes = PackageTreeView.SelectedNodes;
            if (!(nodes?.Count > 0))
            {
                throw new BizException("请选择工序节点");
            }
            _copyDatas = new List<CopyModel>();
            _cutTreeNodes = new List<TreeNode>();
            foreach (var node in nodes)
            {
                var copyData = GetCopyData(node);
                _copyDatas.Add(copyData);
                _cutTreeNodes.Add(node);
            }
            _isCut = true;
        }

        private void CopyPackageMenuItem_Click(object sender, EventArgs e)
        {
            // Copying replaces the clipboard and clears the cut flag, so a later paste keeps the
            // originals.
            var nodes = PackageTreeView.SelectedNodes;
            if (nodes == null||nodes.Count == 0)
            {
                throw new BizException("请选择工序节点");
            }
            _copyDatas = new List<CopyModel>();
            _isCut = false;
            foreach (var node in nodes)
            {
                var copyData = GetCopyData(node); 
                _copyDatas.Add(copyData); 
            }
        }

        private void ExpandPackageTreeNodeButton_Click(object sender, EventArgs e)
        {
            PackageTreeView?.CurrentNode?.ExpandAll();
        }

        private void CollapsePackageTreeNodeButton_Click(object sender, EventArgs e)
        {
            PackageTreeView?.CurrentNode?.Collapse();
        }
    }
}
