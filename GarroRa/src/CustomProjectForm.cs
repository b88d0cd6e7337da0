/*
 * Keeps a tree of custom projects in a local JSON file, shows it in a tree view and opens each
 * node's content through commands. When the form is shown, GetAndFillData reads the file into
 * _projects. FillData and BindTreeView then build tree nodes ordered by SortNo, then Id, inside
 * progress dialogs. Adding, renaming, deleting and importing through ImportDataCommand change
 * _projects and the tree together, then WriteLocalDatas rewrites the whole file. Opening a node
 * sends OpenInfoCommand: a web page for folders, or cell sheets fetched by GetFileData and filled
 * by RefreshBeforeOpenNode. _centerFormOpenNode tracks the node on show, and _importId records the
 * node last changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using AxCELL50LibU;
using Newtonsoft.Json;
using NortaNia;
using SyroRex;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.Extensions;
using SyroRex.Logging;
using SyroRex.Securitys;
using SyroRex.Utils;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.Forms;
using SyroRex.WinForm.MessageMvc;
using SyroRex.WinForm.UserControls;
using NYAppCell.Commands.Common;
using NYAppCommon.Commands.CenterForms;
using GarroRa.Commands.AppSettings;
using GarroRa.Commands.Apis.Common;
using GarroRa.Commands.AuthorizationCodes;
using GarroRa.Commands.BackUp;
using GarroRa.Commands.ConstructionFiles;
using GarroRa.Commands.CustomProjects;
using GarroRa.Commands.InfoCells;
using GarroRa.Commands.PageUrls;
using GarroRa.Commands.UnitProjects;
using GarroRa.Events;
using GarroRa.Forms.ConstructionFiles;
using GarroRa.Forms.FilesViewerForms;
using GarroRa.Forms.InfoViewer;
using GarroRa.Forms.ProjectEdits;
using GarroRa.Forms.Settings;
using GarroRa.Models;
using GarroRa.Utils;
using static SyroRex.WinForm.UserControls.MyTreeView;
using static SyroRex.WinForm.MessageMvc.MvcMessageBox;
using GarroRa.Views;
using GarroRa.Commands.CustomerProject;

namespace GarroRa.Forms{
    public partial class CustomProjectForm : Form, ICommandHandler<ImportDataCommand>{
        /// <summary>
        /// Ids of the sheets opened for a form node.
        /// </summary>
        private static class CenterInfoIds{
            public const String Table = "table";
            public const String YuanShi = "yuanShi";
            public const String BaoYan = "baoYan";
        }

        /// <summary>
        /// Resolved once when the form is created. Every read and write of the project list goes to
        /// this one file.
        /// </summary>
        private readonly string _projectDataFilePath = PathUtils.GetProjectDataFilePath();
        /// <summary>
        /// Returns the text written by WriteLocalDatas, or an empty string when the file does not
        /// exist.
        /// </summary>
        private string GetLocalDatas(){
            // Starts empty, so a missing file gives an empty string. GetAndFillData then turns a
            // null result from deserializing it into an empty list.
            var zipJsonString = String.Empty;
            if (File.Exists(_projectDataFilePath)){
                // Decoded as UTF-8 to match the encoding WriteLocalDatas writes with.
                zipJsonString = Encoding.UTF8.GetString(File.ReadAllBytes(_projectDataFilePath));
            }

            return zipJsonString;
        }

        /// <summary>
        /// Serializes the entire _projects list, so callers must change _projects before calling
        /// it. No partial update is ever written.
        /// </summary>
        private void WriteLocalDatas(){
            if (!File.Exists(_projectDataFilePath)){
                //如果文件不存在：创建文件时目录不存在，因此要先创建目录
                IOUtils.CreateDirectoryForFileIfNot(_projectDataFilePath);
            }

            // The whole list overwrites the file each time. Every add, delete, rename and import
            // calls this so the file mirrors _projects.
            File.WriteAllBytes(_projectDataFilePath, Encoding.UTF8.GetBytes(JsonUtils.SerializeObject(_projects)));
        }


        private bool _isTemplate;
        /// <summary>
        /// Id of the node last passed to ProjectTreeView_TreeNodeChanged. It is sent in
        /// ImportCommand and compared with ParentId in BuildImportTree, and it stays 0 until a node
        /// has been changed.
        /// </summary>
        private long _importId;
        private readonly bool _isManager;
        /// <summary>
        /// Set together with _importId to the node that id belongs to.
        /// </summary>
        private TreeNode _importNode = null;
        /// <summary>
        /// Set by the AfterOpenAction and cleared by the BeforeCloseAction of the OpenInfoCommand
        /// that OpenNodeContent sends. Click and Enter compare the current node with it.
        /// </summary>
        private TreeNode _centerFormOpenNode = null;

        private ILog _log;
        private ILogFactory _logFactory;
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;

        /// <summary>
        /// Only stores services and sets control state. The tree is filled later by the Shown
        /// handler, not here.
        /// </summary>
        public CustomProjectForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory,
            bool isManager, bool isTemplate){
            // Must run first, because every following line uses controls it creates.
            InitializeComponent();
            AddPrintMenuItems();
            AddSubmitMenuItems();
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            // The logger is passed to each ProgressTaskForm.Start call in this form.
            _log = logFactory.Create<CustomProjectForm>();
            _isManager = isManager;
            _isTemplate = isTemplate;
            // Only managers can create roots. Read-only logins cannot create roots or use the
            // context menu.
            CreateRootButton.Visible = isManager;
            ProjectTreeView.Dock = DockStyle.Fill;
            // The tree stays hidden until data has been loaded.
            ProjectTreeView.Visible = false;
            if (ClientLoginType.ReadOnly){
                CreateRootButton.Enabled = false;
                ProjectMenu.Enabled = false;
            }
        }

        /// <summary>
        /// Runs inside a ProgressTaskForm task and sends one OpenInfoCommand for the node. A folder
        /// opens the center web page. Any other node type opens its table sheet, plus the
        /// inspection and original record sheets when their file ids are set. The node's Tag must
        /// hold a CustomProjectModel.
        /// </summary>
        private void OpenNodeContent(TreeNode node){
            var customProjectModel = (CustomProjectModel) node.Tag;
            if (node.Tag is CustomProjectModel){
                var model = (CustomProjectModel) node.Tag;
                if (model.NodeType == MbNodeType.Folder){
                    // The page URL comes from GetCenterPageCommand each time a folder is opened,
                    // and the mode query string is appended to it.
                    var Url = _commandSender.SendAndGetResult<string>(new GetCenterPageCommand(),
                        m => m.ReturnUrl);
                    // The same mode query string is built in ShowCenterPage. Both must stay in
                    // step.
                    if (ClientLoginType.IsEnterpriseMode){
                        Url = Url + "?mode=enterprise";
                    }
                    else{
                        Url = Url + "?mode=personal";
                    }

                    // These actions keep _centerFormOpenNode equal to the node currently shown, so
                    // clicking or entering that node again does not reopen it.
                    var cmd = new OpenInfoCommand{
                        AfterOpenAction = () => { _centerFormOpenNode = node; },
                        BeforeCloseAction = () => { _centerFormOpenNode = null; },
                        Infos = new List<OpenInfoCommand.InfoModel>{
                            new OpenInfoCommand.PageInfoModel{
                                Title = "云上资料",
                                Url = Url
                                , WebBrowserScriptObject = new CommonWebBrowserScriptObject(_commandSender,
                                    this._eventPublisher, this)
                            }
                        }
                    };
                    _commandSender.Send(cmd);
                }
                else{
                    // TableCellFileId is cast to long, so a form node must have a table file id.
                    // The other two sheets are optional.
                    var info = new InfoModel{
                        Id = customProjectModel.Id, Title = customProjectModel.Name,
                        OfficialMb = true, TableCellFileId = (long) customProjectModel.TableCellFileId,
                        BaoYanCellFileId = customProjectModel.BaoYanCellFileId,
                        YuanShiCellFileId = customProjectModel.YuanShiCellFileId
                        , SerialNumber = customProjectModel.SortNo
                    };

                    // The node's shown text goes into the table sheet's title.
                    var infoName = node.Text;

                    var parentProjectModel = (CustomProjectModel) node.Parent.Tag;

                    var cmd = new OpenInfoCommand{
                        AfterOpenAction = () => { _centerFormOpenNode = node; },
                        BeforeCloseAction = () => { _centerFormOpenNode = null; },
                        IsCellDesign = false,
                        IsCellReadonly = true,
                        Infos = new List<OpenInfoCommand.InfoModel>{
                            new OpenInfoCommand.CellInfoModel{
                                // The CenterInfoIds values identify the table, inspection and
                                // original record sheets inside the opened view.
                                Id = CenterInfoIds.Table, Title = $"工程表格：{infoName}",
                                CellContent = RefreshBeforeOpenNode(info, InfoCellFileType.Table)
                            }
                        }
                    };

                    // Each extra sheet has its content built by RefreshBeforeOpenNode before the
                    // command is sent. All file loads and downloads therefore finish before the
                    // view opens.
                    if (info.BaoYanCellFileId.HasValue){
                        cmd.Infos.Add(new OpenInfoCommand.CellInfoModel{
                            Id = CenterInfoIds.BaoYan, Title = "报验单",
                            CellContent = RefreshBeforeOpenNode(info, InfoCellFileType.BaoYan)
                        });
                    }

                    if (info.YuanShiCellFileId.HasValue){
                        cmd.Infos.Add(new OpenInfoCommand.CellInfoModel{
                            Id = CenterInfoIds.YuanShi, Title = "原始记录",
                            CellContent = RefreshBeforeOpenNode(info, InfoCellFileType.YuanShi)
                        });
                    }

                    // Sent only after every sheet's content has been built, so the view receives
                    // all sheets at once.
                    _commandSender.Send(cmd);
                }
            }
            else{
                throw new System.ArgumentOutOfRangeException("node.Tag");
            }
        }

        /// <summary>
        /// 递归获取该节点下所有的子节点
        /// </summary>
        /// <param name="treeNodeCollection"></param>
        /// <returns></returns>
        private List<TreeNode> GetAllTreeNode(TreeNodeCollection treeNodeCollection){
            List<TreeNode> nodeList = new List<TreeNode>();
            foreach (TreeNode node in treeNodeCollection){
                // Pre-order: each node is listed before its descendants. A with children B (which
                // has child C) and D gives A, B, C, D.
                nodeList.Add(node);
                if (node.Nodes != null){
                    nodeList.AddRange(GetAllTreeNode(node.Nodes));
                }
            }

            return nodeList;
        }

        /// <summary>
        /// Flat list of every project, linked through ParentId. The tree view is built from it and
        /// WriteLocalDatas saves it. It is null until GetAndFillData has run.
        /// </summary>
        private List<CustomProjectModel> _projects;

        //查找当前Node父节点
        private List<CustomProjectModel> GetParentNodes(CustomProjectModel node){
            // Follows ParentId links upward through _projects. It returns null for a root, and it
            // also returns null when the parent id is not found in the list.
            if (node.ParentId != null){
                var foundModelNode = _projects.Find(m => m.Id == node.ParentId);
                if (foundModelNode != null){
                    // The recursion returns the ancestors above the parent first, so the list runs
                    // from the root down. For C under B under A, the call for B yields [A], and
                    // adding B gives [A, B].
                    var parentProjects = GetParentNodes(foundModelNode) ?? new List<CustomProjectModel>();
                    parentProjects.Add(foundModelNode);
                    return parentProjects;
                }
            }

            return null;
        }

        /// <summary>
        /// 获取子节点 返回List集合
        /// </summary>
        /// <param name="customProjectId"></param>
        /// <returns></returns>
        private List<CustomProjectModel> GetChildNodes(long customProjectId){
            // Collects every descendant, not just direct children, by scanning the whole list
            // again at each level.
            List<CustomProjectModel> childNodes = new List<CustomProjectModel>();
            foreach (var p in _projects){
                if (p.ParentId == customProjectId){
                    // A child's own descendants are added before the child itself. For X with
                    // child Y, which has child Z, the result is [Z, Y].
                    var customProjectList = GetChildNodes(p.Id);
                    if (customProjectList != null){
                        foreach (var customProject in customProjectList){
                            childNodes.Add(customProject);

                        }
                    }

                    childNodes.Add(p);
                }
            }

            return childNodes;
        }


        /// <summary>
        /// Collects imported models in the order BuildImportTree attaches them. It is filled by
        /// BuildImportTree and must be emptied after each import.
        /// </summary>
        private List<CustomProjectModel> _reSortImportList = new List<CustomProjectModel>();

        /// <summary>
        /// 递归绑定目标树形控件，查询并遍历子节点，直到子节点为null为止
        /// </summary>
        /// <param name="parentNode">父节点</param>
        /// <param name="importNodeList"></param>
        private bool BuildImportTree(TreeNode parentNode, List<CustomProjectModel> importNodeList){
            // Attaches importNodeList entries under parentNode depth first, recursing into each
            // added node so a whole imported subtree is built. Entries whose parent is never
            // reached are not attached.
            var parentNodeTag = (CustomProjectModel) parentNode.Tag;
            // Siblings are ordered by SortNo with Id as the second key, so nodes with equal SortNo
            // keep a fixed order.
            var childInfos = importNodeList.FindAll(m => m.ParentId == parentNodeTag.Id).OrderBy(m => m.SortNo, true,
                m => m.Id);

            #region 重新计算导入节点的SortNo

            if (childInfos != null){
                var index = 1;

                foreach (var infoModel in childInfos){
                    //将节点粘贴给父节点
                    if (infoModel.ParentId == _importId){
                        // Direct children of the import target go after the target's existing
                        // children. Each node is added to the tree before the next SortNo is read,
                        // so a target with 3 children that receives 2 imports numbers them 4 and
                        // 5. Deeper levels are numbered 1, 2, 3 within their own parent.
                        infoModel.SortNo = (ProjectTreeView.CurrentNode.Nodes.Count + 1);
                    }
                    else{
                        infoModel.SortNo = index;
                        index++;
                    }

                    var importTreeNode = MappingNodeTreeNode(infoModel);
                    // The SortNo above reads the current node's child count, so it has to be taken
                    // before this add. Otherwise two imports would share a number.
                    this.Invoke(() => { parentNode.Nodes.Add(importTreeNode); });

                    // Recorded before recursing, so _reSortImportList lists each parent before its
                    // children. The import handler appends it to _projects in that order.
                    _reSortImportList.Add(infoModel);
                    BuildImportTree(importTreeNode, importNodeList);
                }
            }
            else{
                return false;
            }

            #endregion

            return true;
        }

        /// <summary>
        /// ImageKey comes from the NodeType name, so it must match a key in
        /// ProjectTreeViewNodeImageList. Name holds the Id as text.
        /// </summary>
        private TreeNode MappingNodeTreeNode(CustomProjectModel project){
            var node = new TreeNode();
            node.Text = project.Name;
            node.Name = project.Id.ToString();
            node.Tag = project;
            node.ImageKey = project.NodeType.ToString();
            node.SelectedImageKey = project.NodeType.ToString();

            return node;
        }

        /// <summary>
        /// 递归绑定目标树形控件，查询并遍历子节点，直到子节点为null为止
        /// </summary>
        /// <param name="parentNode">父节点</param>
        /// <param name="infos"></param>
        /// <param name="addOneReportAndCheckContinume"></param>
        private bool BindChildTreeViewAndContinue(TreeNode parentNode, List<CustomProjectModel> infos,
            XFunc<bool> addOneReportAndCheckContinume){
            // Adds parentNode's children depth first. The callback runs once per added node, and a
            // false return stops every level of the recursion, leaving the tree partly built.
            var parentNodeTag = (CustomProjectModel) parentNode.Tag;
            var childInfos = infos.FindAll(m => m.ParentId == parentNodeTag.Id).OrderBy(m => m.SortNo, true,
                m => m.Id);
            foreach (var infoModel in childInfos){
                var node = MappingNodeTreeNode(infoModel);
                this.Invoke(() => { parentNode.Nodes.Add(node); });
                // Checked after the node is added but before its children, so a cancel keeps the
                // node just added without its subtree.
                if (!addOneReportAndCheckContinume()){
                    return false;
                }

                // Propagates a stop from deeper levels up to the caller.
                if (!BindChildTreeViewAndContinue(node, infos, addOneReportAndCheckContinume)){
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 把Infos绑定到treeView
        /// </summary>
        private void BindTreeView(List<CustomProjectModel> infos,
            XFunc<Boolean, Int32, Int32> progressReportAndCheckContinue){
            var addAmount = 0;
            var total = infos.Count;
            // With fewer than 100 items this is 0, so every added node reports. With 250 items it
            // is 2, so progress is reported on every second node. The last node always reports
            // because of the addAmount >= total check.
            var percentOneAmount = total / 100;
            var lastReportIndex = 0;
            // Captures the counters above, so each call moves the shared count forward by one.
            XFunc<bool> addOneReportAndCheckContinume = () => {
                addAmount++;
                if (addAmount >= total || addAmount - lastReportIndex >= percentOneAmount){
                    lastReportIndex = addAmount;
                    return progressReportAndCheckContinue(addAmount, total);
                }
                else{
                    return true;
                }
            };
            // Roots are the items with no ParentId, in the same SortNo-then-Id order as children.
            var rootInfos = infos.FindAll(m => m.ParentId == null).OrderBy(m => m.SortNo, true, m => m.Id);
            foreach (var infoModel in rootInfos){
                var node = MappingNodeTreeNode(infoModel);
                this.Invoke(() => { ProjectTreeView.Nodes.Add(node); });
                // Only root nodes pass through this counter. Children report through the per-root
                // progress task below.
                if (!addOneReportAndCheckContinume()){
                    return;
                }

                if (node != null){
                    // Each root runs its own progress task that clears and rebuilds the root's
                    // children from the whole _projects list. A repeated load therefore does not
                    // duplicate children. The progress total here counts all projects, not just
                    // this root's descendants.
                    ProgressTaskForm.Start("加载工程节点，请稍候...", false, (progressReport, checkCancel, f) => {
                        progressReport(-1, null);
                        this.Invoke(() => {
                            ProjectTreeView.Visible = false;
                            node.Nodes.Clear();
                        });
                        BindChildTreeView(node, _projects, (current, all) => {
                            progressReport(NumberUtils.GetPercentage(current, all), $"{current}/{all}");
                            if (checkCancel()){
                                return false;
                            }else{
                                return true;
                            }
                        });
                        this.Invoke(() => {
                            ProjectTreeView.Visible = true;
                            // Scrolls the tree so the root just filled is in view.
                            node.EnsureVisible();
                            ProjectTreeView.AutoScrollOffset = new Point(0, 0);
                        });
                        progressReport(100, null);
                    }, null, null, null, this._log, 500);
                }
            }
        }

        /// <summary>
        /// 绑定子节点
        /// </summary>
        /// <param name="parentNode">父节点</param>
        /// <param name="infos"></param>
        /// <param name="progressReportAndCheckContinue"></param>
        private void BindChildTreeView(TreeNode parentNode, List<CustomProjectModel> infos,
            XFunc<Boolean, Int32, Int32> progressReportAndCheckContinue){
            // Same progress scheme as BindTreeView, counted against the full list passed in.
            var addAmount = 0;
            var total = infos.Count;
            var percentOneAmount = total / 100;
            var lastReportIndex = 0;
            XFunc<bool> addOneReportAndCheckContinume = () => {
                addAmount++;
                if (addAmount >= total || addAmount - lastReportIndex >= percentOneAmount){
                    lastReportIndex = addAmount;
                    return progressReportAndCheckContinue(addAmount, total);
                }
                else{
                    return true;
                }
            };
            // Nothing is bound when the parent's Tag is not a CustomProjectModel.
            var model = parentNode.Tag as CustomProjectModel;
            if (model != null){
                if (!BindChildTreeViewAndContinue(parentNode, infos, addOneReportAndCheckContinume)){
                    return;
                }
            }
        }


        /// <summary>
        /// 填充数据
        /// </summary>
        private void FillData(){
            // With no projects the tree is left as is. GetAndFillData has already hidden it.
            if (!(_projects?.Count > 0)){
                return;
            }

            // Cleared first so a reload replaces the roots instead of adding a second copy.
            this.Invoke(() => { ProjectTreeView.Nodes.Clear(); });
            ProgressTaskForm.Start("加载工程节点,请稍候...", false, (progressReport, checkCancel, f) => {
                progressReport(-1, "");
                this.Invoke(() => { ProjectTreeView.Visible = false; });
                // Cancelling the progress dialog makes the callback return false, which stops the
                // binding at the next counted node.
                BindTreeView(_projects, (current, total) => {
                    progressReport(NumberUtils.GetPercentage(current, total), $"{current}/{total}");
                    if (checkCancel()){
                        return false;
                    }else{
                        return true;
                    }
                });
                this.Invoke(() => { ProjectTreeView.Visible = true; });
                progressReport(100, "");
            }, null, null, null, this._log, 500);
        }

        /// <summary>
        /// 获取数据，并读取、显示
        /// </summary>
        private void GetAndFillData(){
            // Hidden before loading so the old tree is not shown while _projects is replaced.
            this.Invoke(() => { ProjectTreeView.Visible = false; });
            // The first callback fills _projects. The second builds the tree from it with FillData
            // and hides the search button.
            ProgressTaskForm.Start("加载工程", false, (progressReport, checkCancel, f) => {
                progressReport(-1, "获取数据");
                var zipJsonString = GetLocalDatas();
                // When nothing is deserialized, _projects becomes an empty list so later adds and
                // imports have a list to work on.
                _projects = JsonConvert.DeserializeObject<List<CustomProjectModel>>(zipJsonString);
                if (_projects == null){
                    _projects = new List<CustomProjectModel>();
                }

                this.Invoke(() => {
                    if (_projects?.Count > 0){
                        ProjectTreeView.Visible = true;
                    }
                    else{
                        ProjectTreeView.Visible = false;
                    }
                });
                progressReport(100, "");
            }, form => {
                FillData();
                this.Invoke(() => {
                    ProjectTreeView.AutoScrollOffset = new Point(0, 0);
                    SearchToolButton.Visible = false;
                });
            }, null, null, this._log, 500);
        }

        /// <summary>
        /// A null node means the new projects are created as roots. Otherwise they become children
        /// of node.
        /// </summary>
        private void ShowAddProject(TreeNode node){
            //顶级节点
            long? parentId;
            string nodeName;
            if (node != null){
                //选择的某一节点下创建该节点
                var parentModel = (CustomProjectModel) node.Tag;
                parentId = parentModel.Id;
                // Used only in the dialog title. A null name shows as empty.
                nodeName = parentModel.Name ?? "";
            }
            else{
                parentId = null;
                nodeName = "根目录";
            }

            // The validation callback runs before the dialog accepts. The BizException keeps an
            // empty entry from reaching the code below.
            using (var nameForm = new EditMultipleTextForm(null, (form1, values) => {
                       // An empty list of names is rejected before the dialog closes.
                       if (values == null || values.Length == 0){
                           throw new BizException("请输入工程名称");
                       }
                   })){
                nameForm.Text = "新建工程（'" + nodeName + "'下新建）";
                nameForm.StartPosition = FormStartPosition.CenterParent;
                // Nothing is created unless the dialog closes with OK.
                if (nameForm.ShowDialog(this) == DialogResult.OK){
                    var values = nameForm.Content;
                    ProgressTaskForm.Start("提交数据中", true, (progressReport, checkCancel, taskForm) => {
                        progressReport(-1, "");
                        var total = values.Length;
                        var index = 0;

                        // Cancellation is only checked once, before any node is created.
                        if (checkCancel()){
                            return;
                        }

                        foreach (var value in values){
                            index++;
                            int sortNo;
                            // The new SortNo is the last sibling's SortNo plus one, or 1 when
                            // there are no siblings. If the last sibling is 4, the new node gets
                            // 5. Each node is added to the tree before the next name is handled,
                            // so several names get consecutive numbers.
                            if (node == null){
                                // 顶级下新建节点计数
                                sortNo = ProjectTreeView.Nodes.LastOrDefault<TreeNode>()?.Tag is CustomProjectModel entity
                                    ? entity.SortNo + 1
                                    : 1;
                            }
                            else{
                                // 选中节点下新建节点 重置节点顺序
                                sortNo = node.Nodes.LastOrDefault<TreeNode>()?.Tag is CustomProjectModel entity
                                    ? entity.SortNo + 1
                                    : 1;
                            }

                            // The id is the first 8 bytes of a new GUID. It is a random 64-bit
                            // value that may be negative, and it serves only as an identifier and
                            // a sort tie-breaker.
                            var guid = Guid.NewGuid().ToByteArray();
                            var id = BitConverter.ToInt64(guid, 0);
                            var customProject = new CustomProjectModel(){
                                Id = id,
                                ParentId = parentId,
                                Name = value,
                                NodeType = MbNodeType.Folder,
                                SortNo = sortNo
                            };
                            // Added to _projects before the tree node, so the list and the tree
                            // stay in step for the save below.
                            _projects.Add(customProject);
                            this.Invoke(() => {
                                var subNode = MappingNodeTreeNode(customProject);
                                if (node == null){
                                    this.ProjectTreeView.Nodes.Add(subNode);
                                }
                                else{
                                    node.Nodes.Add(subNode);
                                    if (!node.IsExpanded){
                                        node.Expand();
                                    }
                                }
                            });
                            progressReport(NumberUtils.GetPercentage(index, total), $"{index}/{total}");
                        }
                    }, null, null, null, this._log, 500);
                    // Written once after the task, so every name entered in the dialog is saved
                    // together.
                    WriteLocalDatas();
                }
            }
        }

        /// <summary>
        /// 获取压缩后的文件数据
        /// </summary>
        /// <param name="fileId"></param>
        /// <returns></returns>
        private byte[] GetFileData(long infoId, InfoCellFileType cellFileType, long fileId){
            // Asks for a locally stored copy of the file first through GetFileDataCommand.
            var fileData = _commandSender.SendAndGetResult<byte[]>(new GetFileDataCommand(){
                FileId = fileId
            }, (m) => m.ReturnFileData);
            // The locally stored copy is used first. The download below only happens when there is
            // none.
            if (fileData != null){
                return SecurityHelper.DecryptCell(fileData);
            }

            //本地没有单元格数据时 去下载
            var url = _commandSender.SendAndGetResult(new GetFileUrlCommand(){
                FileId = fileId
            }, m => m.ReturnFileUrl);
            // DownloadData throws on a failed request, so a failed download leaves this method
            // through an exception rather than a null.
            using (var downLoader = new WebClient()){
                fileData = downLoader.DownloadData(url);
            }

            if (fileData != null){
                // In read-only mode the download is not stored, so the next open downloads it
                // again. Otherwise it is saved with V2 encryption for later opens.
                if (!ClientLoginType.ReadOnly){
                    // Stored encrypted and decrypted again below, so the cached copy and the
                    // returned bytes come from the same data.
                    _commandSender.Send(new SaveFileDataCommand(){FileId = fileId, FileData = SecurityHelper.EncryptCell(fileData, SecurityHelper.EncryptCellVersion.V2)});
                }

                return SecurityHelper.DecryptCell(fileData);
            }

            return null;
        }

        /// <summary>
        /// Loads one sheet's file, lets FillSerialNumberCommand write the serial number into it,
        /// and returns the cell content as bytes for OpenInfoCommand.
        /// </summary>
        private byte[] RefreshBeforeOpenNode(InfoModel currentNode, InfoCellFileType cellType){
            byte[] pakContent = null;

            // The casts throw when the id is null. OpenNodeContent only asks for BaoYan and
            // YuanShi when their ids have a value.
            if (cellType == InfoCellFileType.BaoYan){
                pakContent = GetFileData(currentNode.Id, InfoCellFileType.BaoYan,
                    (long) currentNode.BaoYanCellFileId);
            }
            else if (cellType == InfoCellFileType.Table){
                pakContent = GetFileData(currentNode.Id, InfoCellFileType.Table,
                    currentNode.TableCellFileId);
            }
            else if (cellType == InfoCellFileType.YuanShi){
                pakContent = GetFileData(currentNode.Id, InfoCellFileType.YuanShi,
                    (long) currentNode.YuanShiCellFileId);
            }

            // Builds a cell object from the decrypted bytes. It must be released below once its
            // content has been read.
            var cell = CellUtils.GetCell(pakContent);
            // The settings are fetched on every sheet load, so a changed setting applies the next
            // time a node is opened.
            var setting =
                _commandSender.SendAndGetResult(new GetSettingsCommand(), m => m.ReturnSetting);
            // FillSerialNumberCommand is sent either way. With the setting off it gets null
            // instead of the node's SortNo.
            if (setting.AutoFillTableNumber){
                _commandSender.Send(new FillSerialNumberCommand(){
                    Cell = cell,
                    SerialNumber = currentNode.SerialNumber
                });
            }
            else{
                _commandSender.Send(new FillSerialNumberCommand(){
                    Cell = cell,
                    SerialNumber = null
                });
            }
            // The content is taken before the cell is released, and the cell must not be used
            // after Release.
            var content = CellUtils.GetContent(cell);
            CellUtils.Release(cell);
            return content;
        }

        /// <summary>
        /// Opens the same center page as a folder node, but without open or close actions, so
        /// _centerFormOpenNode is left unchanged.
        /// </summary>
        private void ShowCenterPage(){
            var Url =
                _commandSender.SendAndGetResult(new GetCenterPageCommand(), m => m.ReturnUrl);
            if (ClientLoginType.IsEnterpriseMode){
                Url = Url + "?mode=enterprise";
            }
            else{
                Url = Url + "?mode=personal";
            }

            _commandSender.Send(new OpenInfoCommand{
                Infos = new List<OpenInfoCommand.InfoModel>{
                    new OpenInfoCommand.PageInfoModel{
                        Title = "云上资料",
                        Url = Url,
                        WebBrowserScriptObject = new CommonWebBrowserScriptObject(_commandSender,
                            this._eventPublisher, this)
                    }
                }
            });
        }

        /// <summary>
        /// The data is loaded only once the form is shown, so the progress dialogs have a visible
        /// owner.
        /// </summary>
        private void CustomProjectForm_Shown(object sender, EventArgs e){
            GetAndFillData();
        }

        #region 主要事件

        private void ProjectTreeView_Enter(object sender, EventArgs e){
            var node = ProjectTreeView.CurrentNode;
            if (node == null){
                return;
            }
            // Entering the tree would otherwise reopen the node that is already displayed.
            if (node == _centerFormOpenNode){
                return;
            }
            // Opens the content in a progress task, then puts focus back on the tree on the form's
            // thread.
            ProgressTaskForm.Start("打开工程", false, (p, c, f) => {
                p(-1, "");
                OpenNodeContent(node);
                this.Invoke(() => {
                    if (!ProjectTreeView.Focused){
                        ProjectTreeView.Focus();
                    }
                });
                p(100, "");
            }, null, null, null, _log, 500);
        }

        /// <summary>
        /// Does the same as the Enter handler, and skips the node that is already on show.
        /// </summary>
        private void ProjectTreeView_Click(object sender, EventArgs e){
            var node = ProjectTreeView.CurrentNode;
            if (node == null){
                return;
            }
            if (node == _centerFormOpenNode){
                return;
            }
            
            ProgressTaskForm.Start("打开工程", false, (p, c, f) => {
                p(-1, "");
                OpenNodeContent(node);
                this.Invoke(() => {
                    if (!ProjectTreeView.Focused){
                        ProjectTreeView.Focus();
                    }
                });
                p(100, "");
            }, null, null, null, _log, 500);
        }

        private void ProjectMenu_Opening(object sender, CancelEventArgs e){
            var customProjectModel = (CustomProjectModel) ProjectTreeView.CurrentNode?.Tag;
            // With no current node the cast yields null, and the menu is not shown.
            if (customProjectModel == null){
                e.Cancel = true;
                return;
            }

            // Only folders can hold children, so import and child creation are hidden for form
            // nodes.
            var isFodder = customProjectModel.NodeType.Equals(MbNodeType.Folder);
            ImportMenuItem.Visible = isFodder;
            AddProjectMenuItem.Visible = isFodder;
            toolStripSeparator4.Visible = isFodder;
        }

        private void CreateRootButton_Click(object sender, EventArgs e){
            ShowAddProject(null);
            // The tree is hidden when the list was empty, so it is shown once the first root may
            // exist.
            if (!ProjectTreeView.Visible){
                ProjectTreeView.Visible = true;
            }
        }

        private void SameLevelAddProjectMenuItem_Click(object sender, EventArgs e){
            // For a root node the parent is null, so this creates another root.
            ShowAddProject(this.ProjectTreeView.CurrentNode?.Parent);
        }

        private void AddProjectMenuItem_Click(object sender, EventArgs e){
            ShowAddProject(this.ProjectTreeView.CurrentNode);
        }

        private void ImportMenuItem_Click(object sender, EventArgs e){
            // Sends the node last changed as the import target. The imported data comes back
            // through this form's ImportDataCommand handler.
            this._commandSender.Send(new ImportCommand(){ImportID = this._importId});
            ShowCenterPage();
        }

        private void DeleteProjectMenuItem_Click(object sender, EventArgs e){
            var selectNodes = ProjectTreeView.SelectedNodes;
            // Throws when nothing is selected, before the confirmation box is shown.
            if (!(selectNodes?.Count > 0)){
                throw new BizException("请选择工程节点");
            }

            if (MessageBox.Show(this, "确定要删除选中的工程？", "提示", MessageBoxButtons.OKCancel) != DialogResult.OK){
                return;
            }

            // All removals from _projects and from the tree run inside one progress task.
            ProgressTaskForm.Start("删除工程节点", true, (progressReport, checkCancel, c) => {
                progressReport(-1, string.Empty);

                List<long> removeArrray = new List<long>();

                foreach (TreeNode selectNode in selectNodes){
                    if (selectNode.Tag is CustomProjectModel){
                        var project = (CustomProjectModel) selectNode.Tag; //根节点下创建的工程
                        // Every descendant of the selected project, found by walking ParentId
                        // links in _projects.
                        var childProject = GetChildNodes(project.Id); //根节点下创建的工程的子级
                        // A node is matched on both Id and ParentId. The first branch removes the
                        // selected node itself, and the second removes its descendants.
                        foreach (var customProject in _projects){
                            //删除链接到数据的记录 当前根节点的下一级
                            if (customProject.Id == project.Id && customProject.ParentId == project.ParentId){
                                removeArrray.Add(_projects.IndexOf(customProject));
                                continue;
                            }
                            else if (childProject != null){
                                foreach (var item in childProject){
                                    //删除链接到数据的记录 当前根节点的子级
                                    if (item.Id == customProject.Id && item.ParentId == customProject.ParentId){
                                        removeArrray.Add(_projects.IndexOf(customProject));
                                        continue;
                                    }
                                    else{
                                        continue;
                                    }
                                }
                            }
                        }
                    }

                    var number = 0;
                    foreach (var item in removeArrray){
                        // The indices in removeArrray are collected while walking _projects front
                        // to back, so they ascend. Each RemoveAt shifts every later item down by
                        // one, and subtracting the count already removed makes up for that. For
                        // example, indices 2, 5 and 7 are removed as 2, then 4, then 5. This only
                        // holds while the indices are ascending and distinct.
                        var removeIndex = (int) item - number;
                        _projects.RemoveAt(removeIndex);
                        ++number;
                    }

                    // The indices are relative to _projects as it was before this selected node's
                    // removals, so they must not carry over to the next selected node.
                    removeArrray.Clear();
                    // Removing the tree node also removes its child tree nodes.
                    this.Invoke(() => { selectNode.Remove(); });
                }

                // Saved once after every selected node has been removed.
                WriteLocalDatas();
                progressReport(100, string.Empty);
            }, null, null, null, this._log, 500);
        }

        private void EditProjectNameMenuItem_Click(object sender, EventArgs e){
            var node = ProjectTreeView.CurrentNode;
            var infoModel = (CustomProjectModel) node.Tag;
            using (var editForm = new EditTextDialog("修改工程名称", "名称", infoModel.Name,
                newName => {
                    if (String.IsNullOrEmpty(newName)){
                        throw new BizException("请输入名称");
                    }
                })){
                editForm.StartPosition = FormStartPosition.CenterParent;
                if (editForm.ShowDialog(this) == DialogResult.OK){
                    var newName = editForm.Content;
                    // Every project with this Id is renamed, and the tree node's text follows.
                    foreach (var project in _projects){
                        if (project.Id == infoModel.Id){
                            project.Name = newName;
                            continue;
                        }
                    }

                    node.Text = newName;
                    // The name is saved at once, like every other change.
                    WriteLocalDatas();
                }
            }
        }

        private void ProjectTreeView_TreeNodeChanged(TreeNode node, EventArgs args){
            // The changed node is made current without raising the change again. Its id is kept as
            // the target for ImportCommand and for the SortNo rule in BuildImportTree.
            if (ProjectTreeView.CurrentNode != node){
                ProjectTreeView.SetCurrentNode(node, false);
            }

            if (ProjectTreeView.CurrentNode.Tag is CustomProjectModel){
                var projectModel = (CustomProjectModel) node.Tag;
                this._importId = projectModel.Id;
                this._importNode = node;
            }

            // Unlike Click and Enter, a change always opens the node, even when it is the one
            // already on show.
            ProgressTaskForm.Start("打开工程", false, (p, c, f) => {
                p(-1, "");
                OpenNodeContent(node);
                this.Invoke(() => {
                    if (!ProjectTreeView.Focused){
                        ProjectTreeView.Focus();
                    }
                });
                p(100, "");
            }, null, null, null, _log, 500);
        }

        #endregion

        #region 工具栏

        private void ExpandProjectTreeNodeButton_Click(object sender, EventArgs e){
            // Does nothing when no node is current.
            var treeNode = ProjectTreeView?.CurrentNode;
            if (treeNode != null){
                ProgressTaskForm.Start("加载工程节点，请稍候...", false, (progressReport, checkCancel, f) => {
                    progressReport(-1, null);
                    this.Invoke(() => {
                        ProjectTreeView.Visible = false;
                        // ExpandAll runs inside one Invoke, between hiding the tree and showing it
                        // again.
                        treeNode.ExpandAll();
                        ProjectTreeView.Visible = true;
                        treeNode.EnsureVisible();
                        ProjectTreeView.AutoScrollOffset = new Point(0, 0);
                    });
                    progressReport(100, null);
                }, null, null, null, this._log, 500);
            }
        }

        private void CollapseProjectTreeNodeButton_Click(object sender, EventArgs e){
            // Collapses only the current node's own branch. Nothing happens without a current
            // node.
            ProjectTreeView?.CurrentNode?.Collapse();
        }

        /// <summary>
        /// The page is reopened and _projects is reloaded from the file. Every change is saved when
        /// it is made, so nothing is lost here.
        /// </summary>
        private void ReladToolButton_Click(object sender, EventArgs e){
            ShowCenterPage();

            // Cleared before GetAndFillData assigns a fresh list read from the file.
            if (_projects != null){
                _projects.Clear();
            }

            GetAndFillData();
        }

        #endregion

        /// <summary>
        /// Imported items whose Id and ParentId both match an existing project are dropped. index
        /// only advances for kept items, so the kept ones get gapless SortNo values.
        /// BuildImportTree then renumbers them in any case.
        /// </summary>
        void ICommandHandler<ImportDataCommand>.Handle(ImportDataCommand command){
            var isExist = false;
            // The imported models are changed in place: their SortNo is set here and again in
            // BuildImportTree.
            var projectList = command.CustomProjectModelList;
            List<CustomProjectModel> reopenTreeNodeList = new List<CustomProjectModel>();

            int index = 0;
            foreach (var importProject in projectList){
                // Each item takes the count of items kept so far. For kept, dropped, kept, the
                // SortNo values are 0, 1, 1, and the dropped item is left out.
                importProject.SortNo = index;
                foreach (var project in _projects){
                    // A match needs both Id and ParentId. The same Id under another parent counts
                    // as new.
                    if (importProject.Id == project.Id && importProject.ParentId == project.ParentId){
                        isExist = true;
                        continue;
                    }
                }

                if (!isExist){
                    reopenTreeNodeList.Add(importProject);
                    index++;
                }

                // Reset for each imported item so one match does not drop the items after it.
                isExist = false;
            }

            // The import target is the current node, which must be set. Only items reachable from
            // it through ParentId links reach _reSortImportList, and only those are added to
            // _projects.
            BuildImportTree(this.ProjectTreeView.CurrentNode, reopenTreeNodeList);
            // Only the models BuildImportTree attached are added, in parent-before-child order.
            _projects.AddRange(_reSortImportList);
            // Emptied so the next import does not add this import's models a second time.
            _reSortImportList.Clear();
            WriteLocalDatas();
            this.Invoke(() => {
                // Expanded so the imported children are visible under the target.
                this.ProjectTreeView.CurrentNode.Expand();
            });
        }

        #region 窗体设计

        /// <summary>
        /// Holds the context menu and image list so Dispose releases them with the form.
        /// </summary>
        private IContainer components = null;
        private Panel TopPanel;
        private ContextMenuStrip ProjectMenu;
        private ToolStripMenuItem AddTableMenu;
        /// <summary>
        /// Its keys are set in InitializeComponent and must match the NodeType names used as image
        /// keys.
        /// </summary>
        private ImageList ProjectTreeViewNodeImageList;
        private ToolStripMenuItem EditProjectMenuItem;
        private ToolStrip ProjectTool;
        private ToolStripButton CreateRootButton;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton ExpandPackageTreeNodeButton;
        private ToolStripButton CollapsePackageTreeNodeButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton HadTableToolButton;
        private ToolStripButton SearchToolButton;
        private ToolStripButton ReladToolButton;
        private ToolStripMenuItem SameLevelAddProjectMenuItem;
        private ToolStripMenuItem AddProjectMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem ImportMenuItem;
        private ToolStripMenuItem DeleteProjectMenuItem;
        private ToolStripMenuItem EditProjectNameMenuItem;
        /// <summary>
        /// Tree control that provides CurrentNode, SelectedNodes and the TreeNodeChanged event used
        /// by the handlers above.
        /// </summary>
        private MyTreeView ProjectTreeView;
        private Panel panel2;

        /// <summary>
        /// Disposes the components container when disposing, then lets the base form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing){
            if (disposing && components != null){
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, context menu, image list and tree, and wires their events to the
        /// handlers above. Suspending layout until the end applies all sizes in one pass.
        /// </summary>
        private void InitializeComponent(){
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(CustomProjectForm));
            this.TopPanel = new Panel();
            this.ProjectTool = new ToolStrip();
            this.CreateRootButton = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.ExpandPackageTreeNodeButton = new ToolStripButton();
            this.CollapsePackageTreeNodeButton = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.HadTableToolButton = new ToolStripButton();
            this.SearchToolButton = new ToolStripButton();
            this.ReladToolButton = new ToolStripButton();
            this.ProjectMenu = new ContextMenuStrip(this.components);
            this.AddTableMenu = new ToolStripMenuItem();
            this.EditProjectMenuItem = new ToolStripMenuItem();
            this.SameLevelAddProjectMenuItem = new ToolStripMenuItem();
            this.AddProjectMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.ImportMenuItem = new ToolStripMenuItem();
            this.DeleteProjectMenuItem = new ToolStripMenuItem();
            this.EditProjectNameMenuItem = new ToolStripMenuItem();
            this.ProjectTreeViewNodeImageList = new ImageList(this.components);
            this.ProjectTreeView = new MyTreeView();
            this.panel2 = new Panel();
            this.TopPanel.SuspendLayout();
            this.ProjectTool.SuspendLayout();
            this.ProjectMenu.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopPanel
            // 
            this.TopPanel.Controls.Add(this.ProjectTool);
            this.TopPanel.Dock = DockStyle.Top;
            this.TopPanel.Location = new Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new Size(800, 30);
            this.TopPanel.TabIndex = 0;
            // 
            // ProjectTool
            // 
            this.ProjectTool.Dock = DockStyle.Fill;
            this.ProjectTool.GripStyle = ToolStripGripStyle.Hidden;
            this.ProjectTool.ImageScalingSize = new Size(20, 20);
            this.ProjectTool.Items.AddRange(new ToolStripItem[]{
                this.CreateRootButton,
                this.toolStripSeparator2,
                this.ExpandPackageTreeNodeButton,
                this.CollapsePackageTreeNodeButton,
                this.toolStripSeparator1,
                this.HadTableToolButton,
                this.SearchToolButton,
                this.ReladToolButton
            });
            this.ProjectTool.Location = new Point(0, 0);
            this.ProjectTool.Name = "ProjectTool";
            this.ProjectTool.Size = new Size(800, 30);
            this.ProjectTool.TabIndex = 1;
            this.ProjectTool.Text = "toolStrip1";
            // 
            // CreateRootButton
            // 
            this.CreateRootButton.Image = (Image) resources.GetObject("CreateRootButton.Image");
            this.CreateRootButton.ImageTransparentColor = Color.Magenta;
            this.CreateRootButton.Name = "CreateRootButton";
            this.CreateRootButton.Size = new Size(92, 27);
            this.CreateRootButton.Text = "新建根节点";
            this.CreateRootButton.ToolTipText = "新建根节点";
            this.CreateRootButton.Click += new EventHandler(this.CreateRootButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 30);
            // 
            // ExpandPackageTreeNodeButton
            // 
            this.ExpandPackageTreeNodeButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ExpandPackageTreeNodeButton.Image = (Image) resources.GetObject("ExpandPackageTreeNodeButton.Image");
            this.ExpandPackageTreeNodeButton.ImageTransparentColor = Color.Magenta;
            this.ExpandPackageTreeNodeButton.Name = "ExpandPackageTreeNodeButton";
            this.ExpandPackageTreeNodeButton.Size = new Size(24, 27);
            this.ExpandPackageTreeNodeButton.Text = "展开节点";
            this.ExpandPackageTreeNodeButton.Click += new EventHandler(this.ExpandProjectTreeNodeButton_Click);
            // 
            // CollapsePackageTreeNodeButton
            // 
            this.CollapsePackageTreeNodeButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.CollapsePackageTreeNodeButton.Image = (Image) resources.GetObject("CollapsePackageTreeNodeButton.Image");
            this.CollapsePackageTreeNodeButton.ImageTransparentColor = Color.Magenta;
            this.CollapsePackageTreeNodeButton.Name = "CollapsePackageTreeNodeButton";
            this.CollapsePackageTreeNodeButton.Size = new Size(24, 27);
            this.CollapsePackageTreeNodeButton.Text = "折叠节点";
            this.CollapsePackageTreeNodeButton.Click += new EventHandler(this.CollapseProjectTreeNodeButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 30);
            // 
            // HadTableToolButton
            // 
            this.HadTableToolButton.Image = (Image) resources.GetObject("HadTableToolButton.Image");
            this.HadTableToolButton.ImageTransparentColor = Color.Magenta;
            this.HadTableToolButton.Name = "HadTableToolButton";
            this.HadTableToolButton.Size = new Size(56, 27);
            this.HadTableToolButton.Text = "已做";
            this.HadTableToolButton.Visible = false;
            // 
            // SearchToolButton
            // 
            this.SearchToolButton.Image = (Image) resources.GetObject("SearchToolButton.Image");
            this.SearchToolButton.ImageTransparentColor = Color.Magenta;
            this.SearchToolButton.Name = "SearchToolButton";
            this.SearchToolButton.Size = new Size(56, 27);
            this.SearchToolButton.Text = "查找";
            this.SearchToolButton.Visible = false;
            // 
            // ReladToolButton
            // 
            this.ReladToolButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ReladToolButton.Image = (Image) resources.GetObject("ReladToolButton.Image");
            this.ReladToolButton.ImageTransparentColor = Color.Magenta;
            this.ReladToolButton.Name = "ReladToolButton";
            this.ReladToolButton.Size = new Size(24, 27);
            this.ReladToolButton.Text = "刷新工序";
            this.ReladToolButton.Click += new EventHandler(this.ReladToolButton_Click);
            // 
            // ProjectMenu
            // 
            this.ProjectMenu.Items.AddRange(new ToolStripItem[]{
                this.AddTableMenu,
                this.EditProjectMenuItem,
                this.SameLevelAddProjectMenuItem,
                this.AddProjectMenuItem,
                this.toolStripSeparator4,
                this.ImportMenuItem,
                this.DeleteProjectMenuItem,
                this.EditProjectNameMenuItem
            });
            this.ProjectMenu.Name = "ProjectContextMenuStrip";
            this.ProjectMenu.Size = new Size(181, 186);
            this.ProjectMenu.Opening += new CancelEventHandler(this.ProjectMenu_Opening);
            // 
            // AddTableMenu
            // 
            this.AddTableMenu.Image = (Image) resources.GetObject("AddTableMenu.Image");
            this.AddTableMenu.Name = "AddTableMenu";
            this.AddTableMenu.Size = new Size(180, 22);
            this.AddTableMenu.Text = "新建工程表格";
            this.AddTableMenu.Visible = false;
            // 
            // EditProjectMenuItem
            // 
            this.EditProjectMenuItem.Image = (Image) resources.GetObject("EditProjectMenuItem.Image");
            this.EditProjectMenuItem.Name = "EditProjectMenuItem";
            this.EditProjectMenuItem.Size = new Size(180, 22);
            this.EditProjectMenuItem.Text = "修改工程";
            this.EditProjectMenuItem.Visible = false;
            // 
            // SameLevelAddProjectMenuItem
            // 
            this.SameLevelAddProjectMenuItem.Name = "SameLevelAddProjectMenuItem";
            this.SameLevelAddProjectMenuItem.Size = new Size(180, 22);
            this.SameLevelAddProjectMenuItem.Text = "同级新建";
            this.SameLevelAddProjectMenuItem.Click += new EventHandler(this.SameLevelAddProjectMenuItem_Click);
            // 
            // AddProjectMenuItem
            // 
            this.AddProjectMenuItem.Name = "AddProjectMenuItem";
            this.AddProjectMenuItem.Size = new Size(180, 22);
            this.AddProjectMenuItem.Text = "下级新建";
            this.AddProjectMenuItem.Click += new EventHandler(this.AddProjectMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(177, 6);
            // 
            // ImportMenuItem
            // 
            this.ImportMenuItem.Name = "ImportMenuItem";
            this.ImportMenuItem.Size = new Size(180, 22);
            this.ImportMenuItem.Text = "导入";
            this.ImportMenuItem.Click += new EventHandler(this.ImportMenuItem_Click);
            // 
            // DeleteProjectMenuItem
            // 
            this.DeleteProjectMenuItem.Name = "DeleteProjectMenuItem";
            this.DeleteProjectMenuItem.Size = new Size(180, 22);
            this.DeleteProjectMenuItem.Text = "删除";
            this.DeleteProjectMenuItem.Click += new EventHandler(this.DeleteProjectMenuItem_Click);
            // 
            // EditProjectNameMenuItem
            // 
            this.EditProjectNameMenuItem.Name = "EditProjectNameMenuItem";
            this.EditProjectNameMenuItem.Size = new Size(180, 22);
            this.EditProjectNameMenuItem.Text = "重命名";
            this.EditProjectNameMenuItem.Click += new EventHandler(this.EditProjectNameMenuItem_Click);
            // 
            // ProjectTreeViewNodeImageList
            // 
            this.ProjectTreeViewNodeImageList.ImageStream =
                (ImageListStreamer) resources.GetObject("ProjectTreeViewNodeImageList.ImageStream");
            this.ProjectTreeViewNodeImageList.TransparentColor = Color.Transparent;
            this.ProjectTreeViewNodeImageList.Images.SetKeyName(0, "Bu");
            this.ProjectTreeViewNodeImageList.Images.SetKeyName(1, "Zhi");
            this.ProjectTreeViewNodeImageList.Images.SetKeyName(2, "Xiang");
            this.ProjectTreeViewNodeImageList.Images.SetKeyName(3, "Jian");
            this.ProjectTreeViewNodeImageList.Images.SetKeyName(4, "Shi");
            this.ProjectTreeViewNodeImageList.Images.SetKeyName(5, "Folder");
            // 
            // ProjectTreeView
            // 
            this.ProjectTreeView.ContextMenuStrip = this.ProjectMenu;
            this.ProjectTreeView.CurrentNodeBackColor = SystemColors.Highlight;
            this.ProjectTreeView.CurrentNodeFontStyle = FontStyle.Regular;
            this.ProjectTreeView.DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.ProjectTreeView.HideSelection = false;
            this.ProjectTreeView.ImageIndex = 0;
            this.ProjectTreeView.ImageList = this.ProjectTreeViewNodeImageList;
            this.ProjectTreeView.Location = new Point(25, 14);
            this.ProjectTreeView.Name = "ProjectTreeView";
            this.ProjectTreeView.SelectedImageIndex = 0;
            this.ProjectTreeView.Size = new Size(225, 244);
            this.ProjectTreeView.TabIndex = 6;
            this.ProjectTreeView.TreeNodeChanged += new TreeNodeChangedHandle(this.ProjectTreeView_TreeNodeChanged);
            this.ProjectTreeView.Click += new EventHandler(this.ProjectTreeView_Click);
            this.ProjectTreeView.Enter += new EventHandler(this.ProjectTreeView_Enter);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ProjectTreeView);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 30);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(800, 420);
            this.panel2.TabIndex = 9;
            // 
            // CustomProjectForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.TopPanel);
            this.Name = "CustomProjectForm";
            this.Text = "InfoProjectForm";
            this.Shown += new EventHandler(this.CustomProjectForm_Shown);
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.ProjectTool.ResumeLayout(false);
            this.ProjectTool.PerformLayout();
            this.ProjectMenu.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
