using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using NortaNia.Models;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.Extensions;
using SyroRex.Logging;
using SyroRex.Securitys;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.Forms;
using NYAppCommon.Commands.CenterForms;
using GarroRa.Commands.Apis.Common;
using GarroRa.Commands.Apis.Mb;
using GarroRa.Commands.Mains;
using GarroRa.Commands.MbCells;
using GarroRa.Commands.Mbs;
using GarroRa.Commands.PageUrls;
using GarroRa.Commands.UnitProjects;
using GarroRa.Events.Mains;
using GarroRa.Events.UnitProjects;
using GarroRa.Forms.Common;
using GarroRa.Models;
using GarroRa.Utils;
using SelfMbCells = GarroRa.Commands.MbCellCache.SelfMbCells;

namespace GarroRa.Forms
{
    /// <summary>
    /// The template pane's tree and data: loading the template libraries into a lazy tree,
    /// opening a template table read-only in the centre, the "已做" tree, and the template data the
    /// other panes ask for.
    /// <para>The fetched data (libraries, the nodes of every library loaded so far, the self-built
    /// nodes) is kept in caches guarded by _cacheLock, because the command handlers are called
    /// from worker threads as well. The lock is never held while a command is sent or a control is
    /// touched.</para>
    /// </summary>
    public partial class MbForm
    {
        private const string LoadingTag = "loading";
        private const string SelfRootName = "self_root";
        private const string FolderImageKey = "Folder";
        private const string MbImageKey = "Mb";

        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;

        private ILog _log;
        private long _projectId;
        private bool _isManager;
        private bool _isTemplate;

        private readonly object _cacheLock = new object();
        /// <summary>The project's libraries, by SortNo; null until fetched.</summary>
        private List<MbModel> _mbs;
        /// <summary>The nodes of each library fetched so far, by library id.</summary>
        private readonly Dictionary<long, List<MbNodeModel>> _mbNodes = new Dictionary<long, List<MbNodeModel>>();
        /// <summary>The same nodes by their own id.</summary>
        private readonly Dictionary<long, MbNodeModel> _mbNodeIndex = new Dictionary<long, MbNodeModel>();
        /// <summary>The self-built nodes; null until fetched.</summary>
        private List<SelfMbNodeModel> _selfNodes;
        /// <summary>What GetMbNodeInfoCommand answered, by tree node name ("mbnode_1", "selfmbnode_1").</summary>
        private readonly Dictionary<string, UniteMbNodeModel> _mbNodeInfoBuffer = new Dictionary<string, UniteMbNodeModel>();

        private long? _unitProjectId;
        private TreeNode _centerFormOpenNode;
        private bool _stopCurrentMBNodeCollapseOrExpandOnce = false;
        /// <summary>Every library of the main tree has its nodes (no placeholder left).</summary>
        private volatile bool _isAllLoaded = false;
        private SearchMbDialog _searchForm;
        /// <summary>The tree whose context menu opened last; MbMenu serves both trees.</summary>
        private SyroRex.WinForm.UserControls.MyTreeView _menuTreeView;

        /// <summary>
        /// isManager and isTemplate are only stored; the gating reads ClientLoginType, as
        /// PackageForm does. Nothing is loaded before Shown. The has-table panel starts collapsed.
        /// </summary>
        public MbForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, long projectId, bool isManager, bool isTemplate)
        {
            InitializeComponent();
            MBSplitContainer.Panel2Collapsed = true;
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<MbForm>();
            _projectId = projectId;
            _isManager = isManager;
            _isTemplate = isTemplate;

            // Choosing the project's libraries changes the project, so it is for managers.
            AddToolButton.Enabled = ClientLoginType.IsManager;

            if (ClientLoginType.ReadOnly)
            {
                MbMenu.Enabled = false;
            }
            AddSelfMbManageMenuItem();
        }

        #region 树节点

        /// <summary>
        /// A library node. Name "mb_{Id}"; Tag the MbModel.
        /// </summary>
        private TreeNode MappingMbTreeNode(MbModel mb)
        {
            var node = new TreeNode();
            node.Text = mb.Name;
            node.Name = string.Format("mb_{0}", mb.Id);
            node.Tag = mb;
            node.ImageKey = MbImageKey;
            node.SelectedImageKey = MbImageKey;
            return node;
        }

        /// <summary>
        /// An official folder or table. Name "mbnode_{Id}"; Tag the MbNodeModel; the image key is
        /// the NodeType name. A used count above 0 (has-table tree) is appended as "(n)".
        /// </summary>
        private TreeNode MappingMbNodeTreeNode(MbNodeModel mbNode, int usedCount)
        {
            var node = new TreeNode();
            node.Text = usedCount > 0 ? mbNode.Title + string.Format("({0})", usedCount) : mbNode.Title;
            node.Name = MbNodeUtils.GetMbNodeTreeNodeName(mbNode.Id);
            node.Tag = mbNode;
            node.ImageKey = mbNode.NodeType.ToString();
            node.SelectedImageKey = mbNode.NodeType.ToString();
            return node;
        }

        /// <summary>
        /// A self-built folder or table. Name "selfmbnode_{Id}"; Tag the SelfMbNodeModel. Tables use
        /// "Self" + NodeType; folders share the official folder image (the list has no SelfFolder).
        /// </summary>
        private TreeNode MappingSelfMbNodeTreeNode(SelfMbNodeModel mbNode, int usedCount)
        {
            var node = new TreeNode();
            node.Text = usedCount > 0 ? mbNode.Title + string.Format("({0})", usedCount) : mbNode.Title;
            node.Name = MbNodeUtils.GetSelfMbNodeTreeNodeName(mbNode.Id);
            node.Tag = mbNode;
            var key = mbNode.NodeType == MbNodeType.Folder ? FolderImageKey : "Self" + mbNode.NodeType.ToString();
            node.ImageKey = key;
            node.SelectedImageKey = key;
            return node;
        }

        /// <summary>
        /// The top node of the self-built templates. It has no Tag, so the search never reports it.
        /// </summary>
        private TreeNode CreateSelfRootNode()
        {
            var node = new TreeNode();
            node.Text = "自建模板";
            node.Name = SelfRootName;
            node.ImageKey = MbImageKey;
            node.SelectedImageKey = MbImageKey;
            return node;
        }

        private TreeNode MappingLoadingNodeTreeNode()
        {
            var node = new TreeNode();
            node.Text = "加载中...";
            node.Name = string.Format("load_{0}", DateTime.Now.Ticks);
            // The string tag "loading" is what MBTreeView_BeforeExpand looks for.
            node.Tag = LoadingTag;
            node.ImageKey = FolderImageKey;
            node.SelectedImageKey = FolderImageKey;
            return node;
        }

        private static bool HasLoadingPlaceholder(TreeNode node)
        {
            return node.Nodes.Count == 1 && LoadingTag.Equals(node.Nodes[0].Tag);
        }

        /// <summary>
        /// Builds the tree of the given nodes from ParentId, siblings by SortNo then Id. A node
        /// whose parent is not among them is a root. Nodes caught in a parent cycle are left out.
        /// The tree nodes are not attached to a view, so this may run on any thread.
        /// </summary>
        private static List<TreeNode> BuildTreeNodes<T>(List<T> nodes, XFunc<long, T> getId, XFunc<long?, T> getParentId, XFunc<int, T> getSortNo, XFunc<TreeNode, T> mapping)
        {
            var ids = new HashSet<long>();
            foreach (var node in nodes)
            {
                ids.Add(getId(node));
            }

            var roots = new List<T>();
            var children = new Dictionary<long, List<T>>();
            foreach (var node in nodes)
            {
                var parentId = getParentId(node);
                if (parentId.HasValue && parentId.Value != getId(node) && ids.Contains(parentId.Value))
                {
                    List<T> list;
                    if (!children.TryGetValue(parentId.Value, out list))
                    {
                        list = new List<T>();
                        children.Add(parentId.Value, list);
                    }
                    list.Add(node);
                }
                else
                {
                    roots.Add(node);
                }
            }

            return BuildChildTreeNodes(roots, children, new HashSet<long>(), getId, getSortNo, mapping);
        }

        private static List<TreeNode> BuildChildTreeNodes<T>(List<T> nodes, Dictionary<long, List<T>> children, HashSet<long> visited, XFunc<long, T> getId, XFunc<int, T> getSortNo, XFunc<TreeNode, T> mapping)
        {
            var result = new List<TreeNode>();
            foreach (var node in nodes.OrderBy(getSortNo, true, getId, true))
            {
                if (!visited.Add(getId(node)))
                {
                    continue;
                }
                var treeNode = mapping(node);
                List<T> list;
                if (children.TryGetValue(getId(node), out list))
                {
                    treeNode.Nodes.AddRange(BuildChildTreeNodes(list, children, visited, getId, getSortNo, mapping).ToArray());
                }
                result.Add(treeNode);
            }
            return result;
        }

        /// <summary>
        /// The matched nodes together with all their ancestors, so that a tree built from them
        /// reaches every match.
        /// </summary>
        private static List<T> WithAncestors<T>(List<T> all, List<T> matched, XFunc<long, T> getId, XFunc<long?, T> getParentId)
        {
            var byId = new Dictionary<long, T>();
            foreach (var node in all)
            {
                byId[getId(node)] = node;
            }

            var added = new HashSet<long>();
            var result = new List<T>();
            foreach (var node in matched)
            {
                var current = node;
                while (added.Add(getId(current)))
                {
                    result.Add(current);
                    var parentId = getParentId(current);
                    if (!parentId.HasValue || !byId.TryGetValue(parentId.Value, out current))
                    {
                        break;
                    }
                }
            }
            return result;
        }

        private List<TreeNode> BuildMbNodeTreeNodes(List<MbNodeModel> nodes, Dictionary<long, int> usedCounts)
        {
            return BuildTreeNodes(nodes, m => m.Id, m => m.ParentId, m => m.SortNo, m =>
            {
                int count = 0;
                if (usedCounts != null)
                {
                    usedCounts.TryGetValue(m.Id, out count);
                }
                return MappingMbNodeTreeNode(m, count);
            });
        }

        private List<TreeNode> BuildSelfMbNodeTreeNodes(List<SelfMbNodeModel> nodes, Dictionary<long, int> usedCounts)
        {
            return BuildTreeNodes(nodes, m => m.Id, m => m.ParentNodeId, m => m.SortNo, m =>
            {
                int count = 0;
                if (usedCounts != null)
                {
                    usedCounts.TryGetValue(m.Id, out count);
                }
                return MappingSelfMbNodeTreeNode(m, count);
            });
        }

        /// <summary>
        /// A table is a node with a cell: an official node with a CellInfoId or a self-built one
        /// with a CellFileId, not a folder. Libraries, folders, the self-built root and the
        /// placeholder are not tables.
        /// </summary>
        private static bool IsTable(object tag)
        {
            var mbNode = tag as MbNodeModel;
            if (mbNode != null)
            {
                return mbNode.NodeType != MbNodeType.Folder && mbNode.CellInfoId.HasValue;
            }
            var selfMbNode = tag as SelfMbNodeModel;
            if (selfMbNode != null)
            {
                return selfMbNode.NodeType != MbNodeType.Folder && selfMbNode.CellFileId.HasValue;
            }
            return false;
        }

        private static bool IsTableNode(TreeNode node)
        {
            return node != null && IsTable(node.Tag);
        }

        private static UniteMbNodeModel ToUniteMbNode(MbNodeModel mbNode)
        {
            return new UniteMbNodeModel
            {
                Id = mbNode.Id,
                Title = mbNode.Title,
                TableName = mbNode.Title,
                OfficialMb = true,
                NodeType = mbNode.NodeType,
                CellInfoId = mbNode.CellInfoId,
                XmlTemplateId = mbNode.XmlTemplateId
            };
        }

        /// <summary>
        /// CellInfoId stays null: it names official cells only.
        /// </summary>
        private static UniteMbNodeModel ToUniteMbNode(SelfMbNodeModel mbNode)
        {
            return new UniteMbNodeModel
            {
                Id = mbNode.Id,
                Title = mbNode.Title,
                TableName = mbNode.TableName,
                OfficialMb = false,
                NodeType = mbNode.NodeType
            };
        }

        private static UniteMbNodeModel ToUniteMbNode(object tag)
        {
            if (tag is MbNodeModel)
            {
                return ToUniteMbNode((MbNodeModel)tag);
            }
            if (tag is SelfMbNodeModel)
            {
                return ToUniteMbNode((SelfMbNodeModel)tag);
            }
            return null;
        }

        #endregion

        #region 模板数据

        private List<MbModel> FetchMbs()
        {
            var mbs = _commandSender.SendAndGetResult<List<MbModel>, GetProjectMbsCommand>(new GetProjectMbsCommand(), m => m.ReturnMbs);
            return mbs.OrderBy(m => m.SortNo, true, m => m.Id, true);
        }

        private List<SelfMbNodeModel> FetchSelfNodes()
        {
            var nodes = _commandSender.SendAndGetResult<List<SelfMbNodeModel>, GarroRa.Commands.Apis.SelfMbs.GetNodesCommand>(new GarroRa.Commands.Apis.SelfMbs.GetNodesCommand(), m => m.ReturnNodes);
            return nodes ?? new List<SelfMbNodeModel>();
        }

        /// <summary>
        /// The project's libraries, fetched once. The returned list is shared: read it, don't
        /// change it.
        /// </summary>
        private List<MbModel> GetMbs()
        {
            lock (_cacheLock)
            {
                if (_mbs != null)
                {
                    return _mbs;
                }
            }

            var mbs = FetchMbs();
            lock (_cacheLock)
            {
                if (_mbs == null)
                {
                    _mbs = mbs;
                }
                return _mbs;
            }
        }

        /// <summary>
        /// Every node of the library, fetched once (with the examples of its tables). Two threads
        /// may fetch the same library at once; the first answer stored wins.
        /// </summary>
        private List<MbNodeModel> GetLibraryNodes(long mbId)
        {
            List<MbNodeModel> nodes;
            lock (_cacheLock)
            {
                if (_mbNodes.TryGetValue(mbId, out nodes))
                {
                    return nodes;
                }
            }

            nodes = _commandSender.SendAndGetResult<List<MbNodeModel>, GetMbNodesCommand>(new GetMbNodesCommand { MbId = mbId }, m => m.ReturnNodes) ?? new List<MbNodeModel>();
            lock (_cacheLock)
            {
                List<MbNodeModel> cached;
                if (_mbNodes.TryGetValue(mbId, out cached))
                {
                    return cached;
                }
                _mbNodes.Add(mbId, nodes);
                foreach (var node in nodes)
                {
                    _mbNodeIndex[node.Id] = node;
                }
                return nodes;
            }
        }

        /// <summary>
        /// Fetches the libraries whose nodes are not cached yet. Data only: the tree is not touched.
        /// </summary>
        private void LoadAllLibraries()
        {
            foreach (var mb in GetMbs())
            {
                GetLibraryNodes(mb.Id);
            }
        }

        /// <summary>
        /// The official node with this id from any library, fetching the libraries not loaded yet
        /// on a miss; null if no library has it.
        /// </summary>
        private MbNodeModel FindMbNode(long mbNodeId)
        {
            MbNodeModel node;
            lock (_cacheLock)
            {
                if (_mbNodeIndex.TryGetValue(mbNodeId, out node))
                {
                    return node;
                }
            }

            LoadAllLibraries();
            lock (_cacheLock)
            {
                return _mbNodeIndex.TryGetValue(mbNodeId, out node) ? node : null;
            }
        }

        private MbModel FindMb(long mbId)
        {
            return GetMbs().Find(m => m.Id == mbId);
        }

        private List<SelfMbNodeModel> GetSelfNodes()
        {
            lock (_cacheLock)
            {
                if (_selfNodes != null)
                {
                    return _selfNodes;
                }
            }

            var nodes = FetchSelfNodes();
            lock (_cacheLock)
            {
                if (_selfNodes == null)
                {
                    _selfNodes = nodes;
                }
                return _selfNodes;
            }
        }

        private SelfMbNodeModel FindSelfMbNode(long id)
        {
            return GetSelfNodes().Find(m => m.Id == id);
        }

        /// <summary>
        /// The ancestors of an official node inside its library, from the top down; the node itself
        /// is not included.
        /// </summary>
        private List<MbNodeModel> GetParentMbNodes(MbNodeModel node)
        {
            var nodes = GetLibraryNodes(node.MbId);
            var parents = new List<MbNodeModel>();
            var visited = new HashSet<long> { node.Id };
            var current = node;
            while (current.ParentId.HasValue)
            {
                var parentId = current.ParentId.Value;
                current = nodes.Find(m => m.Id == parentId);
                if (current == null || !visited.Add(current.Id))
                {
                    break;
                }
                parents.Insert(0, current);
            }
            return parents;
        }

        /// <summary>
        /// Forgets what was fetched about the official libraries and what GetMbNodeInfoCommand
        /// answered, so the next question fetches afresh. The tree is not touched.
        /// </summary>
        private void ClearMbNodeInfoBuffer()
        {
            lock (_cacheLock)
            {
                _mbNodeInfoBuffer.Clear();
                _mbs = null;
                _mbNodes.Clear();
                _mbNodeIndex.Clear();
            }
        }

        /// <summary>
        /// 得到模板节点的单元格数据: the same as PackageManageForm.GetMbNodeCellData. The local
        /// cache holds encrypted data; on a miss the file is downloaded and an encrypted copy saved
        /// (not in read-only mode).
        /// </summary>
        private byte[] GetMbCellData(long cellInfoId)
        {
            var cellData = _commandSender.SendAndGetResult<byte[], GetCellCommand>(
                new GetCellCommand { CellInfoId = cellInfoId }, m => m.ReturnCellData);
            if (cellData == null)
            {
                //缓存中不存在
                //获取远程文件地址
                var url = _commandSender.SendAndGetResult<string, GetMbCellFileUrlCommand>(
                    new GetMbCellFileUrlCommand { CellInfoId = cellInfoId }, m => m.ReturnCellFileUrl);
                if (string.IsNullOrEmpty(url))
                {
                    throw new BizException("模板表格文件不存在！");
                }
                using (var w = new WebClient())
                {
                    cellData = w.DownloadData(url);
                }
                if (cellData == null)
                {
                    return null;
                }
                //保存到缓存
                if (!ClientLoginType.ReadOnly)
                {
                    _commandSender.Send(new SaveCellCommand { CellInfoId = cellInfoId, CellData = SecurityHelper.EncryptCell(cellData) });
                }
            }
            //返回解密后数据
            return SecurityHelper.DecryptCell(cellData);
        }

        /// <summary>
        /// 得到个人模板节点的模板单元格数据: from the self-built templates' local cache the managers
        /// keep, else downloaded from the file's address and cached (encrypted, as the managers store
        /// it). Plain data passes DecryptCell unchanged.
        /// </summary>
        private byte[] GetSelfMbNodeCellData(long cellFileId)
        {
            var cellData = _commandSender.SendAndGetResult<byte[], SelfMbCells.GetCellCommand>(
                new SelfMbCells.GetCellCommand { CellFileId = cellFileId }, m => m.ReturnCellData);
            if (cellData == null)
            {
                var url = _commandSender.SendAndGetResult<string, GetFileUrlCommand>(
                    new GetFileUrlCommand { FileId = cellFileId }, m => m.ReturnFileUrl);
                if (string.IsNullOrEmpty(url))
                {
                    throw new BizException("模板表格文件不存在！");
                }
                using (var w = new WebClient())
                {
                    cellData = w.DownloadData(url);
                }
                _commandSender.Send(new SelfMbCells.SaveCellCommand { CellFileId = cellFileId, CellData = SecurityHelper.EncryptCell(cellData) });
            }
            return SecurityHelper.DecryptCell(cellData);
        }

        /// <summary>
        /// The cell of a table node's model; null for anything that is not a table.
        /// </summary>
        private byte[] GetNodeCellData(object tag)
        {
            if (!IsTable(tag))
            {
                return null;
            }
            if (tag is MbNodeModel)
            {
                return GetMbCellData(((MbNodeModel)tag).CellInfoId.Value);
            }
            return GetSelfMbNodeCellData(((SelfMbNodeModel)tag).CellFileId.Value);
        }

        private byte[] GetMbNodeCellData(bool officialMb, long mbNodeId)
        {
            object tag;
            if (officialMb)
            {
                tag = FindMbNode(mbNodeId);
            }
            else
            {
                tag = FindSelfMbNode(mbNodeId);
            }
            return GetNodeCellData(tag);
        }

        /// <summary>
        /// How many tables of the open unit project were made from each template, official and
        /// self-built apart (their ids may collide). Both stay empty when no unit project is open.
        /// </summary>
        private void CountUsedMbNodes(Dictionary<long, int> officialCounts, Dictionary<long, int> selfCounts)
        {
            var unitProjectId = _unitProjectId;
            if (!unitProjectId.HasValue)
            {
                return;
            }

            var infos = _commandSender.SendAndGetResult<List<InfoModel>, GarroRa.Commands.Apis.Info.GetInfosCommand>(
                new GarroRa.Commands.Apis.Info.GetInfosCommand { UnitProjectId = unitProjectId.Value }, m => m.ReturnInfos);
            if (infos == null)
            {
                return;
            }
            foreach (var info in infos)
            {
                var counts = info.OfficialMb ? officialCounts : selfCounts;
                int count;
                counts.TryGetValue(info.MbNodeId, out count);
                counts[info.MbNodeId] = count + 1;
            }
        }

        #endregion

        #region 加载

        /// <summary>
        /// Fetches the libraries and the self-built templates afresh and rebuilds the main tree:
        /// each library with a "加载中..." placeholder (MBTreeView_BeforeExpand loads it), then
        /// "自建模板" with all its nodes. If the search dialog or the has-table tree is open, every
        /// library is loaded again afterwards, because both rely on the nodes being in the tree.
        /// May be called from any thread.
        /// </summary>
        private void GetAndFillData(string title = "加载模板")
        {
            ProgressTaskForm.Start(title,
                false,
                delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form f)
                {
                    progressReport(-1, "");
                    var mbs = FetchMbs();
                    var selfNodes = FetchSelfNodes();
                    lock (_cacheLock)
                    {
                        _mbs = mbs;
                        _mbNodes.Clear();
                        _mbNodeIndex.Clear();
                        _selfNodes = selfNodes;
                        _mbNodeInfoBuffer.Clear();
                    }

                    var treeNodes = new List<TreeNode>();
                    foreach (var mb in mbs)
                    {
                        var node = MappingMbTreeNode(mb);
                        node.Nodes.Add(MappingLoadingNodeTreeNode());
                        treeNodes.Add(node);
                    }
                    var selfRootNode = CreateSelfRootNode();
                    selfRootNode.Nodes.AddRange(BuildSelfMbNodeTreeNodes(selfNodes, null).ToArray());
                    treeNodes.Add(selfRootNode);

                    this.Invoke(() =>
                    {
                        this.MbTreeView.BeginUpdate();
                        this.MbTreeView.Nodes.Clear();
                        this.MbTreeView.Nodes.AddRange(treeNodes.ToArray());
                        this.MbTreeView.EndUpdate();
                        this._isAllLoaded = false;
                    });

                    progressReport(100, "");
                },
                delegate (Form form)
                {
                    this.MbTreeView.AutoScrollOffset = new Point(0, 0);
                    var searchOpen = _searchForm != null && !_searchForm.IsDisposed && _searchForm.Visible;
                    if (searchOpen || !MBSplitContainer.Panel2Collapsed)
                    {
                        this.LoadAllMbTreeNodes();
                    }
                    if (!MBSplitContainer.Panel2Collapsed)
                    {
                        this.FillHasTableData();
                    }
                },
                null,
                null,
                this._log);
        }

        /// <summary>
        /// Replaces a library node's placeholder by the library's whole folder/table tree. The
        /// nodes are fetched on the calling thread; the tree is changed through Invoke, and only
        /// if the placeholder is still there.
        /// </summary>
        private void LoadMbTreeNode(TreeNode libraryNode)
        {
            var mb = libraryNode.Tag as MbModel;
            if (mb == null)
            {
                return;
            }

            var nodes = GetLibraryNodes(mb.Id);
            var children = BuildMbNodeTreeNodes(nodes, null);
            this.Invoke(() =>
            {
                if (!HasLoadingPlaceholder(libraryNode))
                {
                    return;
                }
                libraryNode.Nodes.Clear();
                libraryNode.Nodes.AddRange(children.ToArray());
            });
        }

        /// <summary>
        /// Loads every library still showing its placeholder, leaving the nodes collapsed. The search
        /// walks only the nodes in the tree, and the has-table tree selects nodes of the main tree,
        /// so both need this first. _isAllLoaded stops it from repeating until the next reload.
        /// </summary>
        private void LoadAllMbTreeNodes()
        {
            if (_isAllLoaded)
            {
                return;
            }

            ProgressTaskForm.Start("正在加载模板所有节点,请稍候...",
                false,
                delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form f)
                {
                    progressReport(-1, "");
                    var libraryNodes = this.Invoke(() =>
                    {
                        var list = new List<TreeNode>();
                        foreach (TreeNode node in this.MbTreeView.Nodes)
                        {
                            if (node.Tag is MbModel && HasLoadingPlaceholder(node))
                            {
                                list.Add(node);
                            }
                        }
                        return list;
                    });

                    for (var i = 0; i < libraryNodes.Count; i++)
                    {
                        progressReport(i * 100 / libraryNodes.Count, ((MbModel)libraryNodes[i].Tag).Name);
                        this.LoadMbTreeNode(libraryNodes[i]);
                    }

                    this._isAllLoaded = true;
                    progressReport(100, "");
                },
                null,
                null,
                null,
                this._log);
        }

        /// <summary>
        /// Reloads everything: the has-table panel is closed, the caches are dropped and the tree
        /// is rebuilt. May be called from any thread.
        /// </summary>
        private void ReloadData(string title = "加载模板")
        {
            this.Invoke(() =>
            {
                if (!MBSplitContainer.Panel2Collapsed)
                {
                    this.CloseHasTablePanel();
                }
            });
            this.ClearMbNodeInfoBuffer();
            this.GetAndFillData(title);
        }

        /// <summary>
        /// The callback of the "选择模板" page, after the project's libraries changed.
        /// </summary>
        private void ReloadMbs()
        {
            this.Invoke(() =>
            {
                this.ReloadData("重新加载模板");
            });
        }

        /// <summary>
        /// Fills the has-table tree with the templates the open unit project has tables of, each
        /// table labelled "title(n)", with their folders and libraries; the self-built ones under
        /// "自建模板". The tree is fully expanded. May be called from any thread.
        /// </summary>
        private void FillHasTableData()
        {
            var officialCounts = new Dictionary<long, int>();
            var selfCounts = new Dictionary<long, int>();
            this.CountUsedMbNodes(officialCounts, selfCounts);

            var treeNodes = new List<TreeNode>();
            if (officialCounts.Count > 0)
            {
                foreach (var mb in GetMbs())
                {
                    var nodes = GetLibraryNodes(mb.Id);
                    var usedNodes = nodes.FindAll(m => officialCounts.ContainsKey(m.Id));
                    if (usedNodes.Count == 0)
                    {
                        continue;
                    }
                    var libraryNode = MappingMbTreeNode(mb);
                    var fillNodes = WithAncestors(nodes, usedNodes, m => m.Id, m => m.ParentId);
                    libraryNode.Nodes.AddRange(BuildMbNodeTreeNodes(fillNodes, officialCounts).ToArray());
                    treeNodes.Add(libraryNode);
                }
            }

            if (selfCounts.Count > 0)
            {
                var selfNodes = GetSelfNodes();
                var usedSelfNodes = selfNodes.FindAll(m => selfCounts.ContainsKey(m.Id));
                if (usedSelfNodes.Count > 0)
                {
                    var selfRootNode = CreateSelfRootNode();
                    var fillNodes = WithAncestors(selfNodes, usedSelfNodes, m => m.Id, m => m.ParentNodeId);
                    selfRootNode.Nodes.AddRange(BuildSelfMbNodeTreeNodes(fillNodes, selfCounts).ToArray());
                    treeNodes.Add(selfRootNode);
                }
            }

            this.Invoke(() =>
            {
                // ExpandAll must not be cancelled by a double click's leftover guard.
                this._stopHasTableNodeCollapseOrExpandOnce = false;
                this.MBForHasTableTreeView.BeginUpdate();
                this.MBForHasTableTreeView.Nodes.Clear();
                this.MBForHasTableTreeView.Nodes.AddRange(treeNodes.ToArray());
                this.MBForHasTableTreeView.ExpandAll();
                this.MBForHasTableTreeView.EndUpdate();
            });
        }

        /// <summary>
        /// Refills the has-table tree and selects again the node that was selected, by name.
        /// </summary>
        private void RefillHasTableData()
        {
            var selectedName = this.Invoke(() => this.MBForHasTableTreeView.CurrentNode != null ? this.MBForHasTableTreeView.CurrentNode.Name : null);
            this.FillHasTableData();
            if (selectedName == null)
            {
                return;
            }

            this.Invoke(() =>
            {
                foreach (TreeNode node in TreeNodeUtils.GetAllNodes(this.MBForHasTableTreeView))
                {
                    if (node.Name == selectedName)
                    {
                        this.MBForHasTableTreeView.SetCurrentNode(node, true);
                        node.EnsureVisible();
                        break;
                    }
                }
            });
        }

        /// <summary>
        /// Closes the has-table panel. UI thread only.
        /// </summary>
        private void CloseHasTablePanel()
        {
            this._commandSender.Send(new ShowHasTableCommand()
            {
                HasTable = false,
                IsMbMode = true
            });

            this.MBSplitContainer.Panel2Collapsed = true;
            this.HadTableToolButton.Text = "已做";
            this.ShowAllToolButton.Visible = false;
        }

        #endregion

        #region 打开和新建

        /// <summary>
        /// Opens a template table read-only in the centre and lists its examples. Any double click
        /// or key press in the cell offers to make a new table from it instead. A library, folder
        /// or the self-built root has nothing to show: a template table this pane opened is closed.
        /// Runs on a progress task's worker or on the UI thread.
        /// </summary>
        private void OpenNodeContent(TreeNode node)
        {
            if (!IsTableNode(node))
            {
                if (this._centerFormOpenNode != null)
                {
                    this._commandSender.Send(new CloseInfoCommand());
                    this._centerFormOpenNode = null;
                    this._commandSender.Send(new GarroRa.Commands.Lis.LoadDataCommand
                    {
                        MbNode = null
                    });
                }
                return;
            }

            XAction readonlyAction = () =>
            {
                // PackageForm defers this through ThreadUtils.Execute (not in SyroRex yet).
                // BeginInvoke likewise lets the cell's own event finish first, and asks on the UI
                // thread; an exception goes to the program's handler.
                XAction ask = () =>
                {
                    var result = MessageDialog.ShowMessageAndGetResultCode(this, "当前是模板表格，请新建后才编辑！",
                        new MessageDialog.ButtonItem
                        {
                            Code = "1",
                            Text = "新建表格"
                        },
                        new MessageDialog.ButtonItem
                        {
                            Code = "2",
                            Text = "取消",
                            Key = Keys.Escape
                        });
                    if (result == "1")
                    {
                        this.AddTable(node);
                    }
                };
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(ask);
                }
                else
                {
                    ask();
                }
            };

            var unitMbNode = ToUniteMbNode(node.Tag);
            var cellContent = this.GetNodeCellData(node.Tag);
            var openCommand = new OpenInfoCommand
            {
                AfterOpenAction = () =>
                {
                    // Tracking the open node lets MBTreeView_TreeNodeChanged skip reopening what
                    // is already shown.
                    this._centerFormOpenNode = node;
                },
                BeforeCloseAction = () =>
                {
                    this._centerFormOpenNode = null;
                },
                IsCellDesign = false,
                IsCellReadonly = true,
                Infos = new List<OpenInfoCommand.InfoModel> {
                    new OpenInfoCommand.CellInfoModel
                    {
                        Id = "table",
                        Title = "模板表格：" + unitMbNode.Title,
                        CellContent = cellContent,
                        CellDoubleClickAction = delegate(AxCELL50LibU.AxCell cell, CellPosition position)
                        {
                            readonlyAction();
                        },
                        CellKeyDownAction = delegate(AxCELL50LibU.AxCell cell, KeyDownEventModel key)
                        {
                            readonlyAction();
                        }
                    }
                }
            };
            //加载
            this._commandSender.Send(openCommand);

            // The 规范 and 备注 panes PackageForm also feeds are not part of this program.
            this._commandSender.Send(new GarroRa.Commands.Lis.LoadDataCommand
            {
                MbNode = unitMbNode
            });
        }

        /// <summary>
        /// 新建表格: asks the main window to make a table of the open unit project from the
        /// template's cell, which is fetched only when the function is called. Nothing happens in
        /// read-only mode.
        /// </summary>
        private void AddTable(TreeNode node)
        {
            if (ClientLoginType.ReadOnly)
            {
                return;
            }
            if (!IsTableNode(node))
            {
                throw new BizException("请选择模板表格");
            }

            var tag = node.Tag;
            this._commandSender.Send(new ShowAddTableCommand
            {
                GetCellDataFunc = () => this.GetNodeCellData(tag),
                FillAllProjectInfo = true,
                MbNode = ToUniteMbNode(tag)
            });
        }

        private void OpenSearchForm()
        {
            // A single search dialog is reused. Hiding and showing it again brings it back to the
            // front.
            if (_searchForm == null || _searchForm.IsDisposed)
            {
                _searchForm = new SearchMbDialog(this._commandSender, this._eventPublisher, this._logFactory);
                _searchForm.StartPosition = FormStartPosition.CenterScreen;
                _searchForm.Show(this);
            }
            else
            {
                _searchForm.Hide();
                _searchForm.Show(this);
            }
        }

        #endregion

        #region 事件

        private void MbForm_Shown(object sender, EventArgs e)
        {
            ShowAllToolButton.Visible = false;
            this.GetAndFillData("加载模板");
        }

        private void MBTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            // Selecting the node that is already open does not reopen it.
            if (node == null || node == this._centerFormOpenNode)
            {
                return;
            }

            if (!IsTableNode(node))
            {
                this.OpenNodeContent(node);
                return;
            }

            ProgressTaskForm.Start("打开模板",
                false,
                delegate (XAction<int, string> p, XFunc<bool> c, Form f)
                {
                    p(-1, "");
                    OpenNodeContent(node);

                    this.Invoke(new XAction(() =>
                    {
                        if (!this.MbTreeView.Focused)
                        {
                            this.MbTreeView.Focus();
                        }
                    }));
                    p(100, "");
                },
                null,
                null,
                null,
                this._log);
        }

        /// <summary>
        /// Shared by both trees. A double click on a table makes a new table from it; on a folder
        /// it only opens or closes the folder. A table with children would toggle as well, so the
        /// guard of the clicked tree cancels that once.
        /// </summary>
        private void MBTreeView_TreeNodeDoubleClick(TreeNode node, EventArgs args)
        {
            // Read-only sessions never add tables.
            if (ClientLoginType.ReadOnly)
            {
                return;
            }
            if (!IsTableNode(node))
            {
                return;
            }

            AddTable(node);
            if (node.Nodes.Count > 0)
            {
                if (node.TreeView == this.MBForHasTableTreeView)
                {
                    _stopHasTableNodeCollapseOrExpandOnce = true;
                }
                else
                {
                    _stopCurrentMBNodeCollapseOrExpandOnce = true;
                }
            }
        }

        private void MBTreeView_Enter(object sender, EventArgs e)
        {
        }

        private void MBTreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            if (_stopCurrentMBNodeCollapseOrExpandOnce)
            {
                e.Cancel = true;
                _stopCurrentMBNodeCollapseOrExpandOnce = false;
            }
        }

        /// <summary>
        /// A library showing its placeholder has never been expanded: its nodes are loaded now,
        /// once, under a progress window. On an error the placeholder stays and the next expand
        /// tries again.
        /// </summary>
        private void MBTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            var node = e.Node;
            if (node.Tag is MbModel && HasLoadingPlaceholder(node))
            {
                ProgressTaskForm.Start("加载模板节点，请稍候...",
                    false,
                    delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form f)
                    {
                        progressReport(-1, null);
                        this.LoadMbTreeNode(node);
                        progressReport(100, null);
                    },
                    null,
                    null,
                    null,
                    this._log);
            }

            // Cancels the toggle that comes with a double click that started adding a table. The
            // flag clears after one use.
            if (this._stopCurrentMBNodeCollapseOrExpandOnce)
            {
                e.Cancel = true;
                this._stopCurrentMBNodeCollapseOrExpandOnce = false;
            }
        }

        /// <summary>
        /// Mirrors a selection in the has-table tree onto the main tree, where it opens. Both trees
        /// name their nodes alike ("mb_1", "mbnode_1", "selfmbnode_1", "self_root").
        /// </summary>
        private void MBForHasTableTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            if (node == null)
            {
                return;
            }

            foreach (TreeNode mainTreeNode in TreeNodeUtils.GetAllNodes(MbTreeView))
            {
                if (mainTreeNode.Name == node.Name)
                {
                    MbTreeView.SetCurrentNode(mainTreeNode, true);
                    mainTreeNode.EnsureVisible();
                    break;
                }
            }
        }

        private void ReloadToolButton_Click(object sender, EventArgs e)
        {
            // Reloads this pane only; RefreshDataCommand would reload the package pane as well.
            this.ReloadData("刷新模板");
        }

        private void ExpandTreeNodeButton_Click(object sender, EventArgs e)
        {
            var currentNode = this.MbTreeView?.CurrentNode;
            if (currentNode != null)
            {
                ProgressTaskForm.Start("加载模板节点，请稍候...",
                    false,
                    delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form f)
                    {
                        progressReport(-1, null);

                        // Only a library can still hold its placeholder: every other node is part
                        // of a loaded library or of the self-built tree.
                        if (currentNode.Tag is MbModel)
                        {
                            this.LoadMbTreeNode(currentNode);
                        }

                        this.Invoke(new XAction(() =>
                        {
                            // The expand handler is detached so that a leftover double-click guard
                            // cannot cancel part of ExpandAll.
                            this.MbTreeView.BeforeExpand -= this.MBTreeView_BeforeExpand;
                            currentNode.ExpandAll();
                            currentNode.EnsureVisible();
                            this.MbTreeView.BeforeExpand += this.MBTreeView_BeforeExpand;
                        }));

                        progressReport(100, null);
                    },
                    null,
                    null,
                    null,
                    this._log);
            }
        }

        private void CollapseTreeNodeButton_Click(object sender, EventArgs e)
        {
            this._stopCurrentMBNodeCollapseOrExpandOnce = false;
            this.MbTreeView.CollapseAll();
        }

        private void SearchToolButton_Click(object sender, EventArgs e)
        {
            this.LoadAllMbTreeNodes();
            this.OpenSearchForm();
        }

        private void HadTableToolButton_Click(object sender, EventArgs e)
        {
            // The button text holds the toggle state: "已做" means the has-table panel is closed.
            if (this.HadTableToolButton.Text == "已做")
            {
                // The main tree is fully built first, so that a selection in the has-table tree
                // can find its node in MbTreeView.
                this.LoadAllMbTreeNodes();
                this._commandSender.Send(new ShowHasTableCommand()
                {
                    HasTable = true,
                    IsMbMode = true
                });
                this.MBSplitContainer.Panel2Collapsed = false;
                this.HadTableToolButton.Text = "关闭已做";
                this.ShowAllToolButton.Visible = true;
                this.FillHasTableData();
            }
            else
            {
                this.CloseHasTablePanel();
            }
        }

        /// <summary>
        /// Visible while the has-table tree is open: closes it, leaving the whole main tree.
        /// </summary>
        private void ShowAllToolButton_Click(object sender, EventArgs e)
        {
            this.CloseHasTablePanel();
            this.MbTreeView.AutoScrollOffset = new Point(0, 0);
        }

        private void AddToolButton_Click(object sender, EventArgs e)
        {
            this._commandSender.Send(new ShowMbSelectCommand());
        }

        private void AddOfficialMbMenuItem_Click(object sender, EventArgs e)
        {
            this._commandSender.Send(new ShowMbSelectCommand());
        }

        private void AddTableMenu_Click(object sender, EventArgs e)
        {
            AddTable((_menuTreeView ?? MbTreeView).CurrentNode);
        }

        /// <summary>生成汇总: the ledger of the unit project's tables made from the menu's template.</summary>
        private void CollectionMenu_Click(object sender, EventArgs e)
        {
            var node = (_menuTreeView ?? MbTreeView).CurrentNode;
            var mb = node.Tag as MbNodeModel;
            this._commandSender.Send(new ShowExportSummaryCommand { MbNodeId = mb?.Id ?? ((SelfMbNodeModel)node.Tag).Id, OfficialMb = mb != null });
        }

        private void ManageSelfMbMenuItem_Click(object sender, EventArgs e)
        {
            this._commandSender.Send(new ShowSelectMbManagerTypeFormCommand());
        }

        private void ManageSelfBYDMbMenuItem_Click(object sender, EventArgs e)
        {
            this._commandSender.Send(new ShowSelectMbManagerTypeFormCommand());
        }

        private void ManageSelfOriginalRecordMbMenuItem_Click(object sender, EventArgs e)
        {
            this._commandSender.Send(new ShowSelectMbManagerTypeFormCommand());
        }

        /// <summary>The official table of the menu's node goes into the self-built tables (表格), at their top level, last.</summary>
        private void AddToTemplateTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var mb = (MbNodeModel)(_menuTreeView ?? MbTreeView).CurrentNode.Tag;
            ProgressTaskForm.Start("添加到自建模板", false, (p, c, f) =>
            {
                p(-1, "");
                var cellData = GetMbNodeCellData(true, mb.Id);
                var sortNo = FetchSelfNodes().Where(m => m.ParentNodeId == null).Select(m => m.SortNo).DefaultIfEmpty(0).Max() + 1;
                var result = _commandSender.SendAndGetResult<GarroRa.Commands.Apis.SelfMbs.AddNodeCommand.ResultModel, GarroRa.Commands.Apis.SelfMbs.AddNodeCommand>(new GarroRa.Commands.Apis.SelfMbs.AddNodeCommand
                {
                    NodeType = MbNodeType.Shi,
                    Title = mb.Title,
                    SortNo = sortNo,
                    CellFilePath = UploadCellData(cellData)
                }, m => m.ReturnResult);
                if (result.CellFileId != null)
                {
                    _commandSender.Send(new SelfMbCells.SaveCellCommand { CellFileId = result.CellFileId.Value, CellData = cellData.EncryptCell() });
                }
                p(100, "");
            }, f =>
            {
                _commandSender.Send(new ReloadSelfMbCommand());
                _commandSender.Send(new ShowNotifyCommand("已添加到自建模板"));
            }, null, null, _log);
        }

        /// <summary>The official table of the menu's node becomes a self-built 报验单, at the top level, last.</summary>
        private void AddToTemplateBydToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var mb = (MbNodeModel)(_menuTreeView ?? MbTreeView).CurrentNode.Tag;
            ProgressTaskForm.Start("添加到自建报验单", false, (p, c, f) =>
            {
                p(-1, "");
                var cellData = GetMbNodeCellData(true, mb.Id);
                var list = _commandSender.SendAndGetResult<List<BaoYanDanModel>, GarroRa.Commands.Apis.BaoYanDanMbs.GetBaoYanDanListCommand>(new GarroRa.Commands.Apis.BaoYanDanMbs.GetBaoYanDanListCommand(), m => m.ReturnBaoYanDanList);
                var sortNo = (list ?? new List<BaoYanDanModel>()).Where(m => m.ParentId == null).Select(m => m.SortNo).DefaultIfEmpty(0).Max() + 1;
                _commandSender.SendAndGetResult<GarroRa.Commands.Apis.BaoYanDanMbs.AddBaoYanDanCommand.ResultModel, GarroRa.Commands.Apis.BaoYanDanMbs.AddBaoYanDanCommand>(new GarroRa.Commands.Apis.BaoYanDanMbs.AddBaoYanDanCommand
                {
                    Type = BaoYanDanType.BaoYanDan,
                    Title = mb.Title,
                    SortNo = sortNo,
                    CellFilePath = UploadCellData(cellData)
                }, m => m.ReturnResult);
                p(100, "");
            }, f => _commandSender.Send(new ShowNotifyCommand("已添加到自建报验单")), null, null, _log);
        }

        /// <summary>The upload target is asked for the exact length; its FilePath is what the add commands take.</summary>
        private string UploadCellData(byte[] data)
        {
            var uploadInfo = _commandSender.SendAndGetResult<GetTempFileUploadInfoCommand.ResultModel, GetTempFileUploadInfoCommand>(new GetTempFileUploadInfoCommand { FileName = "cell.data", FileLength = data.Length }, m => m.ReturnResult);
            QCloudUtils.Put(uploadInfo.PutUrl, uploadInfo.Authorization, data);
            return uploadInfo.FilePath;
        }

        /// <summary>
        /// In read-only mode the menu never opens. Table items show on tables; choosing libraries
        /// and managing self-built templates show to managers, also with no node.
        /// </summary>
        private void MBMenu_Opening(object sender, CancelEventArgs e)
        {
            //如果是只读模式
            if (ClientLoginType.ReadOnly)
            {
                if (e != null)
                {
                    e.Cancel = true;
                }
                return;
            }

            _menuTreeView = (MbMenu.SourceControl as SyroRex.WinForm.UserControls.MyTreeView) ?? MbTreeView;
            var currentNode = _menuTreeView.CurrentNode;
            var isTable = IsTableNode(currentNode);
            var isOfficialTable = isTable && currentNode.Tag is MbNodeModel;

            AddTableMenu.Visible = isTable;
            CollectionMenu.Visible = isTable;
            AddOfficialMbMenuItem.Visible = ClientLoginType.IsManager;
            ManageSelfMbMenuItem.Visible = ClientLoginType.IsManager;
            ManageSelfBYDMbMenuItem.Visible = ClientLoginType.IsManager;
            AddToTemplateToolStripMenuItem.Visible = isOfficialTable && ClientLoginType.IsManager;

            if (!isTable && !ClientLoginType.IsManager)
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region 命令方法

        void ICommandHandler<GetMbNodeInfoCommand>.Handle(GetMbNodeInfoCommand command)
        {
            var key = command.OfficialMb ? MbNodeUtils.GetMbNodeTreeNodeName(command.MbNodeId) : MbNodeUtils.GetSelfMbNodeTreeNodeName(command.MbNodeId);
            UniteMbNodeModel info;
            lock (_cacheLock)
            {
                if (_mbNodeInfoBuffer.TryGetValue(key, out info))
                {
                    command.ReturnInfo = info;
                    return;
                }
            }

            info = null;
            if (command.OfficialMb)
            {
                var mbNode = FindMbNode(command.MbNodeId);
                if (mbNode != null)
                {
                    info = ToUniteMbNode(mbNode);
                }
            }
            else
            {
                var selfMbNode = FindSelfMbNode(command.MbNodeId);
                if (selfMbNode != null)
                {
                    info = ToUniteMbNode(selfMbNode);
                }
            }

            // Unknown nodes are not buffered: a later reload may bring them.
            if (info != null)
            {
                lock (_cacheLock)
                {
                    _mbNodeInfoBuffer[key] = info;
                }
            }
            command.ReturnInfo = info;
        }

        void ICommandHandler<GetMbNodeCellDataCommand>.Handle(GetMbNodeCellDataCommand command)
        {
            command.ReturnCellData = this.GetMbNodeCellData(command.OfficialMb, command.MbNodeId);
        }

        void ICommandHandler<GetMbCellDataCommand>.Handle(GetMbCellDataCommand command)
        {
            command.ReturnCellData = this.GetMbCellData(command.CellInfoId);
        }

        void ICommandHandler<GetOfficialMbNodeCommand>.Handle(GetOfficialMbNodeCommand command)
        {
            command.ReturnNode = this.FindMbNode(command.MbNodeId);
        }

        void ICommandHandler<GetMbInfoCommand>.Handle(GetMbInfoCommand command)
        {
            var mbNode = this.FindMbNode(command.MbNodeId);
            if (mbNode == null)
            {
                command.ReturnMbInfo = null;
                return;
            }

            command.ReturnMbInfo = new GetMbInfoCommand.MbInfoModel
            {
                Mb = this.FindMb(mbNode.MbId),
                MbNode = mbNode
            };
        }

        void ICommandHandler<GetOpendMbsCommand>.Handle(GetOpendMbsCommand command)
        {
            command.ReturnMbs = new List<MbModel>(this.GetMbs());
        }

        /// <summary>
        /// Every node of every library, fetching the libraries not loaded yet (data only).
        /// </summary>
        void ICommandHandler<GetOpenedMbNodesCommand>.Handle(GetOpenedMbNodesCommand command)
        {
            var result = new List<MbNodeModel>();
            foreach (var mb in this.GetMbs())
            {
                result.AddRange(this.GetLibraryNodes(mb.Id));
            }
            command.ReturnNodes = result;
        }

        void ICommandHandler<GetOpenedSelfMbNodesCommand>.Handle(GetOpenedSelfMbNodesCommand command)
        {
            command.ReturnNodes = new List<SelfMbNodeModel>(this.GetSelfNodes());
        }

        /// <summary>
        /// The direct children of an official node, by SortNo; empty for an unknown node.
        /// </summary>
        void ICommandHandler<GetChildMbsCommand>.Handle(GetChildMbsCommand command)
        {
            var mbNode = this.FindMbNode(command.MbNodeId);
            if (mbNode == null)
            {
                command.ReturnNodes = new List<MbNodeModel>();
                return;
            }
            command.ReturnNodes = this.GetLibraryNodes(mbNode.MbId)
                .FindAll(m => m.ParentId == command.MbNodeId)
                .OrderBy(m => m.SortNo, true, m => m.Id, true);
        }

        void ICommandHandler<GetMbIdsCommand>.Handle(GetMbIdsCommand command)
        {
            var ids = new List<long>();
            foreach (var mb in this.GetMbs())
            {
                ids.Add(mb.Id);
            }
            command.ReturnIds = ids;
        }

        /// <summary>
        /// The titles of the node's ancestors inside its library (分部→子分部→分项), joined with
        /// "→"; null for an unknown node, "" for a node at the top of its library.
        /// </summary>
        void ICommandHandler<GetFbfxNameCommand>.Handle(GetFbfxNameCommand command)
        {
            var mbNode = this.FindMbNode(command.MbNodeId);
            if (mbNode == null)
            {
                command.ReturnName = null;
                return;
            }

            var names = new List<string>();
            foreach (var parent in this.GetParentMbNodes(mbNode))
            {
                names.Add(parent.Title);
            }
            command.ReturnName = string.Join("→", names);
        }

        /// <summary>
        /// The library's name and the titles of the node's ancestors, joined with SplitChar
        /// ("→" when none is given); null for an unknown node.
        /// </summary>
        void ICommandHandler<GetFbfxPathCommand>.Handle(GetFbfxPathCommand command)
        {
            var mbNode = this.FindMbNode(command.MbNodeId);
            if (mbNode == null)
            {
                command.ReturnPath = null;
                return;
            }

            var names = new List<string>();
            var mb = this.FindMb(mbNode.MbId);
            if (mb != null)
            {
                names.Add(mb.Name);
            }
            foreach (var parent in this.GetParentMbNodes(mbNode))
            {
                names.Add(parent.Title);
            }
            var splitChar = string.IsNullOrEmpty(command.SplitChar) ? "→" : command.SplitChar;
            command.ReturnPath = string.Join(splitChar, names);
        }

        void ICommandHandler<ClearMbNodeInfoBufferCommand>.Handle(ClearMbNodeInfoBufferCommand command)
        {
            this.ClearMbNodeInfoBuffer();
        }

        /// <summary>
        /// Fetches the self-built templates afresh and rebuilds "自建模板" if the tree has it
        /// (before Shown it has not, and the first load builds it).
        /// </summary>
        void ICommandHandler<ReloadSelfMbCommand>.Handle(ReloadSelfMbCommand command)
        {
            var selfNodes = this.FetchSelfNodes();
            lock (_cacheLock)
            {
                _selfNodes = selfNodes;
                // The buffer is cheap to fill again; the official entries go with the self-built ones.
                _mbNodeInfoBuffer.Clear();
            }

            var children = this.BuildSelfMbNodeTreeNodes(selfNodes, null);
            this.Invoke(() =>
            {
                foreach (TreeNode node in this.MbTreeView.Nodes)
                {
                    if (node.Name == SelfRootName)
                    {
                        var expanded = node.IsExpanded;
                        node.Nodes.Clear();
                        node.Nodes.AddRange(children.ToArray());
                        if (expanded)
                        {
                            node.Expand();
                        }
                        break;
                    }
                }
            });
        }

        void ICommandHandler<RefreshDataCommand>.Handle(RefreshDataCommand command)
        {
            this.ReloadData("加载模板");
        }

        void ICommandHandler<GetUserProvinceInfoForBYDCommand>.Handle(GetUserProvinceInfoForBYDCommand command)
        {
            var userInfo = this._commandSender.SendAndGetResult<GarroRa.Commands.Apis.Users.GetUserInfoCommand.UserInfoModel, GarroRa.Commands.Apis.Users.GetUserInfoCommand>(
                new GarroRa.Commands.Apis.Users.GetUserInfoCommand(), m => m.ReturnUserInfo);
            command.ReturnProvinceStandard = userInfo?.ProvinceStandard;
        }

        /// <summary>
        /// Official templates only, by node id (self-built ids may collide with them); empty when
        /// no unit project is open.
        /// </summary>
        void ICommandHandler<GetMbHasTableCommand>.Handle(GetMbHasTableCommand command)
        {
            var officialCounts = new Dictionary<long, int>();
            this.CountUsedMbNodes(officialCounts, new Dictionary<long, int>());
            command.ReturnUsedCounts = officialCounts;
        }

        /// <summary>
        /// Opens the project's "选择模板" page; the page calls ReloadMbs after the libraries
        /// changed.
        /// </summary>
        void ICommandHandler<ShowMbSelectCommand>.Handle(ShowMbSelectCommand command)
        {
            var url = this._commandSender.SendAndGetResult<string, GetMbSelectPageCommand>(new GetMbSelectPageCommand(), m => m.ReturnUrl);
            this.Invoke(() =>
            {
                using (var form = new WebBrowserForm(url))
                {
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.Size = new Size(800, 500);
                    form.CloseFormWhenEsc = true;
                    form.SetObjectForScripting(new MbSelectPageBrowserScriptExecuter(form, this.ReloadMbs));
                    form.Text = "选择模板";
                    form.ShowDialog(this);
                }
            });
        }

        /// <summary>
        /// Opens SelectMbManagerTypeDialog, registered on the bus while it is open: its buttons
        /// send the commands that open the managers, and it handles them itself. Afterwards the
        /// self-built templates are fetched again, as the managers may have changed them.
        /// </summary>
        void ICommandHandler<ShowSelectMbManagerTypeFormCommand>.Handle(ShowSelectMbManagerTypeFormCommand command)
        {
            this.Invoke(() =>
            {
                using (var dialog = new SelectMbManagerTypeDialog(_commandSender, _eventPublisher, _logFactory))
                {
                    ShowRegistered(dialog);
                }
            });
            this._commandSender.Send(new ReloadSelfMbCommand());
        }

        void IEventHandler<RefreshDataEvent>.Handle(RefreshDataEvent @event)
        {
            if (@event.Mode == RefreshDataEvent.ViewMode.Mb)
            {
                this.ClearMbNodeInfoBuffer();
                this.GetAndFillData("加载模板");
            }
        }

        void IEventHandler<OpenUnitProjectEvent>.Handle(OpenUnitProjectEvent @event)
        {
            this._unitProjectId = @event.UnitProjectId;
            if (!MBSplitContainer.Panel2Collapsed)
            {
                this.RefillHasTableData();
            }

            this.Invoke(() =>
            {
                MbMenu.Enabled = !ClientLoginType.ReadOnly;
            });
        }

        void IEventHandler<OpenSearchFormEvent>.Handle(OpenSearchFormEvent @event)
        {
            if (@event.Mode == OpenSearchFormEvent.ViewMode.Mb)
            {
                this.LoadAllMbTreeNodes();
                this.Invoke(() =>
                {
                    this.OpenSearchForm();
                });
            }
        }

        /// <summary>
        /// Ignored while the has-table panel is closed.
        /// </summary>
        void IEventHandler<ChangeMbUsedCountEvent>.Handle(ChangeMbUsedCountEvent @event)
        {
            if (MBSplitContainer.Panel2Collapsed)
            {
                return;
            }
            this.RefillHasTableData();
        }

        #endregion
    }
}
