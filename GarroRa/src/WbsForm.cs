/*
 * Shows one unit project's WBS tree in a WinForms panel, keeps a flat list of node models (_wbs)
 * in step with the server and a local JSON cache file, and opens a node's web page or cell tables
 * in the center window. Loading goes from ReloadWbs to GetAndFillData, which gets the JSON from
 * the cache or the server and renames table nodes from _infos, and then to FillData/BindTreeView,
 * which build TreeNodes inside progress dialogs. Each editing handler changes _wbs and the tree,
 * sends a command to the server and then rewrites the cache through WriteLocalDatas. _infos must
 * be loaded before the JSON is mapped, because names and node types are looked up there. _importId
 * and _centerFormOpenNode carry selection state between the click, menu and import handlers.
 */
using AxCELL50LibU;
using Newtonsoft.Json;
using NortaNia;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.Extensions;
using SyroRex.Logging;
using SyroRex.Securitys;
using SyroRex.Utils;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.Forms;
using SyroRex.WinForm.UserControls;
using NYAppCell.Commands.Common;
using NYAppCommon.Commands.CenterForms;
using GarroRa.Commands.Apis.Common;
using GarroRa.Commands.Apis.Info;
using GarroRa.Commands.Apis.Wbs;
using GarroRa.Commands.AppSettings;
using GarroRa.Commands.InfoCells;
using GarroRa.Commands.Mains;
using GarroRa.Commands.Mbs;
using GarroRa.Commands.PageUrls;
using GarroRa.Commands.UnitProjects;
using GarroRa.Commands.Wbs;
using GarroRa.Events.UnitProjects;
using GarroRa.Models;
using GarroRa.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace GarroRa.Forms
{
    public partial class WbsForm :
        Form,
        ICommandHandler<ImportDataCommand>,
        IEventHandler<OpenUnitProjectEvent>
    {
        /// <summary>
        /// Ids given to the cell tabs that OpenNodeContent adds to an OpenInfoCommand: the main
        /// table, the original record and the inspection form.
        /// </summary>
        private class CenterInfoIds
        {
            /// <summary>
            /// 表格
            /// </summary>
            public const string Table = "table";

            /// <summary>
            /// 原始记录
            /// </summary>
            public const string YuanShi = "yuanShi";

            /// <summary>
            /// 报验单
            /// </summary>
            public const string BaoYan = "baoYan";
        }

        /// <summary>
        /// Project whose tree is shown. The constructor sets it, OpenUnitProjectEvent replaces it,
        /// and every server command sent from this form carries it.
        /// </summary>
        private long _unitProjectId;

        /// <summary>
        /// Becomes the text of the root tree node in CreateRootNode.
        /// </summary>
        private string _unitProjectName;

        /// <summary>
        /// Name of the root tree node. The root has no WbsModel Tag, so code compares Name with
        /// this value to tell it apart from real nodes.
        /// </summary>
        private const string WBS_ROOT = "wbs_root";

        // 复制的目录名称
        private string _pasteName = null;

        // 需要导入时的节点
        private long? _importId;

        /// <summary>
        /// Fixed at construction. It enables the move buttons and makes WbsMenu_Opening show the
        /// folder management items.
        /// </summary>
        private bool _isManager;

        /// <summary>
        /// Cache file path. The constructor builds it from the version it is given, GetWbsDatas
        /// rebuilds it from the server's version, and WriteLocalDatas always writes to whatever
        /// value it holds then.
        /// </summary>
        private string _wbsDataFilePath;

        // 根节点
        private TreeNode _rootTreeNode;

        // 需要导入时的节点
        private TreeNode _importNode;

        // 中间窗口打开的节点
        private TreeNode _centerFormOpenNode;

        /// <summary>
        /// Flat list of every node of the project, linked by ParentId. Editing methods add, change
        /// or remove entries here before the whole list is written to the cache.
        /// </summary>
        private List<WbsModel> _wbs;

        /// <summary>
        /// Tables of the project, looked up by a node's InfoId to get cell file ids, titles and
        /// template node ids. It is reloaded before each load and each import.
        /// </summary>
        private List<InfoModel> _infos;

        /// <summary>
        /// 日志
        /// </summary>
        private ILog _log;

        /// <summary>
        /// 日志工厂
        /// </summary>
        private ILogFactory _logFactory;

        /// <summary>
        /// Every server request goes through this sender. SendAndGetResult blocks for a result,
        /// while Send only dispatches the command.
        /// </summary>
        private ICommandSender _commandSender;

        private IEventPublisher _eventPublisher;

        /// <summary>
        /// Designer container for the context menu and image list, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Panel TopPanel;

        private ContextMenuStrip WbsMenu;

        /// <summary>
        /// Its key names match the MbNodeType names that become each node's ImageKey, such as
        /// Folder and Shi.
        /// </summary>
        private ImageList WbsTreeViewNodeImageList;

        private ToolStrip WbsTool;

        private ToolStripMenuItem SameLevelAddFolderMenuItem;

        private ToolStripMenuItem AddFolderMenuItem;

        private ToolStripSeparator MenuStripSeparator;

        private ToolStripMenuItem ImportMenuItem;

        private ToolStripMenuItem EditNodeNameMenuItem;

        /// <summary>
        /// Supplies CurrentNode, multi-select SelectedNodes and the TreeNodeChanged event used
        /// throughout this form.
        /// </summary>
        private MyTreeView WbsTreeView;

        private Panel panel2;

        private ToolStripMenuItem CopyFolderMenuItem;

        private ToolStripMenuItem PasteFolderMenuItem;

        private ToolStripMenuItem DeleteNodesMenuItem;

        private ToolStripButton ExpandWbsTreeNodeButton;

        private ToolStripButton CollapseWbsTreeNodeButton;

        private ToolStripSeparator ToolStripSeparator;

        private ToolStripButton ReloadToolButton;

        private ToolStripButton UpNodeToolStripButton;

        private ToolStripButton DownNodeToolStripButton;

        private ToolStripButton LeftNodeToolStripButton;

        private ToolStripButton RightNodeToolStripButton;

        #region 获取备份数据

        /// <summary>
        /// 获取wbs数据
        /// </summary>
        private string GetWbsDatas()
        {
            // Asks the server for the current WBS version first, because the cache path depends on
            // it. A cached file for that version is read as it is. Otherwise the nodes are
            // downloaded and cached.
            var content = string.Empty;
            // 云上wbs版本
            var versionId = _commandSender.SendAndGetResult(new GetWbsVersionCommand
            {
                UnitProjectId = _unitProjectId
            }, m => m.ReturnVersion);

            // Each version gets its own file, so a new server version is never served from an
            // older cache.
            _wbsDataFilePath = PathUtils.GetWbsDataFilePath(_unitProjectId, versionId);
            if (System.IO.File.Exists(_wbsDataFilePath))
            {
                // 获取本地数据
                content = System.Text.Encoding.UTF8.GetString(System.IO.File.ReadAllBytes(_wbsDataFilePath));
            }
            else
            {
                // 获取服务器上的数据
                var wbsData = _commandSender.SendAndGetResult(
                    new GetWbsNodesCommand { UnitProjectId = _unitProjectId },
                    m => m.ReturnWbsDatas);

                var wbsList = wbsData?.List;

                // An empty or missing server list leaves _wbs as it was and writes no cache file.
                if (wbsList?.Count > 0)
                {
                    _wbs = wbsList;
                    // 写入文件  
                    WriteLocalDatas();
                }

                // After ReloadWbs has cleared _wbs, an empty server answer serializes that empty
                // list, and GetAndFillData then shows no nodes.
                content = _wbs.SerializeObject();
            }

            return content;
        }

        /// <summary>
        /// 写入本地数据
        /// </summary>
        private void WriteLocalDatas()
        {
            // The directory is only made when the file does not exist yet, since an existing file
            // means its folder already exists.
            if (!System.IO.File.Exists(_wbsDataFilePath))
            {
                IOUtils.CreateDirectoryForFileIfNot(_wbsDataFilePath);
            }

            // Rewrites the whole file from _wbs as UTF-8 JSON. The cache only reflects an edit if
            // this runs after _wbs has been changed.
            System.IO.File.WriteAllBytes(_wbsDataFilePath, System.Text.Encoding.UTF8.GetBytes(_wbs.SerializeObject()));
        }

        #endregion

        #region 打开wbs树节点

        /// <summary>
        /// 打开树节点
        /// </summary>
        private void OpenNodeContent(TreeNode node)
        {
            // The root has no WbsModel, so it opens the general center page instead of node
            // content.
            if (node.Name == WBS_ROOT)
            {
                ShowCenterPage();
                return;
            }

            var currentNode = (WbsModel)node.Tag;

            // Folder nodes open the cloud web page, and table nodes open up to three cell tabs
            // built from their table's files.
            if (node.Tag is WbsModel selectNode)
            {
                OpenInfoCommand command;

                if (selectNode.IsFolder)
                {
                    // 云上资料
                    var itemUrl = _commandSender.SendAndGetResult(new GetCenterPageCommand(), m => m.ReturnUrl);

                    // Appends the login mode to the URL exactly as the server returned it.
                    if (ClientLoginType.IsEnterpriseMode)
                    {
                        itemUrl += "?mode=enterprise";
                    }
                    else
                    {
                        itemUrl += "?mode=personal";
                    }

                    // The open and close actions record which tree node the center window shows,
                    // so WbsTreeView_Click can skip reopening that node.
                    command = new OpenInfoCommand
                    {
                        AfterOpenAction = () =>
                        {
                            _centerFormOpenNode = node;
                        },

                        BeforeCloseAction = new XAction(() =>
                        {
                            _centerFormOpenNode = null;
                        }),

                        Infos = new List<OpenInfoCommand.InfoModel>
                        {
                            new OpenInfoCommand.PageInfoModel
                            {
                                Title = "云上资料",
                                Url=itemUrl,
                                WebBrowserScriptObject=new CommonWebBrowserScriptObject(
                                    _commandSender,
                                    _eventPublisher,
                                    this,
                                    null)
                            }
                        }
                    };
                }
                else
                {
                    // A table node must carry an InfoId; .Value throws if it is null. A missing
                    // table is shown to the user as a BizException.
                    var info = _infos.Find(m => m.Id == currentNode.InfoId.Value);
                    if (info == null)
                    {
                        throw new BizException("表格不存在或已被删除！");
                    }

                    // Uses the WBS node's Id, Name and SortNo together with the table's cell file
                    // ids. SortNo becomes the serial number that RefreshBeforeOpenNode may write
                    // into the cell.
                    var currnetInfo = new InfoModel()
                    {
                        Id = currentNode.Id,
                        Title = currentNode.Name,
                        OfficialMb = true,
                        TableCellFileId = info.TableCellFileId,
                        BaoYanCellFileId = info.BaoYanCellFileId,
                        YuanShiCellFileId = info.YuanShiCellFileId,
                        SerialNumber = currentNode.SortNo
                    };

                    var name = node.Text;
                    selectNode = (WbsModel)node.Parent.Tag;
                    // 表格
                    command = new OpenInfoCommand
                    {
                        AfterOpenAction = () =>
                        {
                            _centerFormOpenNode = node;
                        },

                        BeforeCloseAction = new XAction(() =>
                        {
                            _centerFormOpenNode = null;
                        }),

                        IsCellDesign = false,

                        IsCellReadonly = true,

                        Infos = new List<OpenInfoCommand.InfoModel>
                        {
                            new OpenInfoCommand.CellInfoModel
                            {
                                // The main table tab is always present, and its content is
                                // downloaded and numbered here before the command is sent.
                                Id=CenterInfoIds.Table,
                                Title=$"wbs表格：{name}",
                                CellContent=RefreshBeforeOpenNode(currnetInfo,InfoCellFileType.Table),
                            },
                        }
                    };

                    // The inspection form and original record tabs are added only when the table
                    // has those files, so RefreshBeforeOpenNode can call .Value on their ids
                    // safely.
                    if (currnetInfo.BaoYanCellFileId.HasValue)
                    {
                        command.Infos.Add(
                            new OpenInfoCommand.CellInfoModel
                            {
                                Id = CenterInfoIds.BaoYan,
                                Title = "报验单",
                                CellContent = RefreshBeforeOpenNode(currnetInfo, InfoCellFileType.BaoYan)
                            });
                    }

                    if (currnetInfo.YuanShiCellFileId.HasValue)
                    {
                        command.Infos.Add(
                            new OpenInfoCommand.CellInfoModel
                            {
                                Id = CenterInfoIds.YuanShi,
                                Title = "原始记录",
                                CellContent = RefreshBeforeOpenNode(currnetInfo, InfoCellFileType.YuanShi)
                            });
                    }
                }

                // Both branches send one OpenInfoCommand. The cell contents are already fetched at
                // this point, so the slow part runs inside the caller's progress task.
                _commandSender.Send(command);
            }
            else
            {
                throw new ArgumentOutOfRangeException("node.Tag");
            }
        }

        #endregion

        #region 常用方法-导入wbs相关方法

        /// <summary>
        /// 得到treeview所有的节点
        /// </summary>
        private List<TreeNode> GetAllTreeNode(TreeNodeCollection treeNodeCollection)
        {
            var list = new List<TreeNode>();

            foreach (TreeNode node in treeNodeCollection)
            {
                list.Add(node);
                if (node.Nodes != null)
                    GetAllTreeNode(node.Nodes);
            }

            return list;
        }

        /// <summary>
        /// Walks _wbs depth first and returns every descendant of the given id, each child's own
        /// descendants placed before the child. For A(1) &gt; B(2) &gt; C(3), GetChildNodes(1)
        /// gives [C, B]. Each level scans the whole list.
        /// </summary>
        private List<WbsModel> GetChildNodes(long wbsNodeId)
        {
            var nodesList = new List<WbsModel>();

            foreach (var item in _wbs)
            {
                if (item.ParentId == wbsNodeId)
                {
                    var nodeChild = GetChildNodes(item.Id);
                    if (nodeChild != null)
                    {
                        foreach (var i in nodeChild)
                        {
                            nodesList.Add(i);
                        }
                    }
                    // The child goes in after its subtree, so the result lists the deepest nodes
                    // first.
                    nodesList.Add(item);
                }
            }

            return nodesList;
        }

        /// <summary>
        /// 绑定树子节点
        /// </summary>
        private bool BuildImportTree(TreeNode parentNode, List<WbsModel> importNodeList)
        {
            // When parentNode is the root tree node it has no Tag, so the import entries whose
            // ParentId is null are the ones placed under it.
            var parentNodeTag = parentNode.Tag as WbsModel;

            // Siblings are created on the server in the order of SortNo and then Id. Handle sets
            // SortNo to follow the import list's order.
            var nodeList = importNodeList.FindAll(m => m.ParentId == (parentNodeTag?.Id))
                 .OrderBy(m => m.SortNo, true, m => m.Id, true);

            if (nodeList != null)
            {
                foreach (var importNode in nodeList)
                {
                    var wbsNode = new WbsModel();
                    // Shi is the fallback icon type when a table's template node info can't be
                    // found.
                    var nodeType = MbNodeType.Shi;

                    // Each folder is created on the server one at a time, and the first returned
                    // node supplies the server id that its children get repointed to.
                    if (importNode.IsFolder)
                    {
                        // 文件夹节点
                        wbsNode = _commandSender.SendAndGetResult(new AddFolderNodesCommand
                        {
                            ParentId = parentNodeTag?.Id,
                            UnitProjectId = _unitProjectId,
                            Names = new List<string> { importNode.Name }
                        }, m => m.ReturnNodes)
                        .FirstOrDefault();

                        nodeType = MbNodeType.Folder;

                        // 获取孩子节点将wbs节点id对应
                        var childNodeList = importNodeList.FindAll(m => m.ParentId == importNode.Id);
                        foreach (var item in childNodeList)
                        {
                            // Children in the import list must be repointed to the new server id
                            // before the recursive call below. BuildImportTree looks up children
                            // by the new node's Id, so without this they would never be found.
                            // This changes the caller's WbsModel objects in place.
                            item.ParentId = wbsNode.Id;
                        }
                    }
                    else
                    {
                        // A non-folder import entry must have an InfoId; .Value throws otherwise.
                        var infoId = importNode.InfoId.Value;

                        // 表格节点
                        wbsNode = _commandSender.SendAndGetResult(new AddInfoNodesCommand
                        {
                            ParentId = parentNodeTag?.Id,
                            UnitProjectId = _unitProjectId,
                            InfoIds = new List<long> { infoId }
                        }, m => m.ReturnNodes)
                        .FirstOrDefault();

                        // The display name is "template title(table title)", or just the table
                        // title when there is no template info, or empty when the table is not in
                        // _infos. For example template "A" and table "B" give "A(B)".
                        var info = _infos.Find(i => infoId.Equals(i.Id));
                        var name = string.Empty;

                        if (info != null)
                        {
                            var mbNodeInfo = _commandSender.SendAndGetResult(new GetMbNodeInfoCommand
                            {
                                MbNodeId = info.MbNodeId,
                                OfficialMb = info.OfficialMb
                            }, mb => mb.ReturnInfo);

                            // The same naming rule is used in GetAndFillData, so imported nodes
                            // look the same as loaded ones.
                            name = mbNodeInfo == null ? info.Title : $"{mbNodeInfo.Title}({info.Title})";

                            if (mbNodeInfo != null)
                            {
                                nodeType = mbNodeInfo.NodeType;
                            }
                        }

                        // A new model keeps the server's id, InfoId, SortNo, IsFolder and ParentId
                        // but takes the display name built above.
                        wbsNode = new WbsModel
                        {
                            Id = wbsNode.Id,
                            Name = name,
                            InfoId = wbsNode.InfoId,
                            SortNo = wbsNode.SortNo,
                            IsFolder = wbsNode.IsFolder,
                            ParentId = wbsNode.ParentId
                        };
                    }

                    // Added to _wbs so that the WriteLocalDatas call made by Handle after the
                    // import includes it.
                    _wbs.Add(wbsNode);
                    var importTreeNode = MappingNodeTreeNode(wbsNode, nodeType);

                    // Tree changes go through FormExtensions.Invoke on this form, as every tree
                    // edit made inside a progress task in this form does.
                    FormExtensions.Invoke(this, () => { parentNode.Nodes.Add(importTreeNode); });
                    // Recurses with the new tree node, whose Tag holds the server id that the
                    // children were repointed to. The recursive return value is ignored.
                    BuildImportTree(importTreeNode, importNodeList);
                }
            }
            else
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// 创建根节点
        /// </summary>
        private TreeNode CreateRootNode()
        {
            // The root carries no Tag. Its Name (WBS_ROOT) is how it is recognised, and it always
            // shows the folder icon.
            var rootTreeNode = new TreeNode
            {
                Text = _unitProjectName,
                Name = WBS_ROOT,
                ImageKey = MbNodeType.Folder.ToString(),
                SelectedImageKey = MbNodeType.Folder.ToString()
            };

            return rootTreeNode;
        }

        /// <summary>
        /// 映射树节点
        /// </summary>
        private TreeNode MappingNodeTreeNode(WbsModel wbsNode, MbNodeType nodeType = MbNodeType.Folder)
        {
            // Tag holds the given model, and ImageKey picks the icon from the node type. The
            // default Folder type is what new folders from AddWbsNode and PasteFolder get.
            var treeNode = new TreeNode
            {
                Text = wbsNode.Name
            };

            // Folders are named by their node Id and table nodes by their InfoId, so two table
            // nodes of the same table share a Name.
            if (wbsNode.IsFolder)
            {
                treeNode.Name = wbsNode.Id.ToString();
            }
            else
            {
                treeNode.Name = wbsNode.InfoId?.ToString();
            }

            treeNode.Tag = wbsNode;
            treeNode.ImageKey = nodeType.ToString();
            treeNode.SelectedImageKey = nodeType.ToString();
            return treeNode;
        }

        /// <summary>
        /// 获取节点所属类型(类别(文件夹)，值，项，检，施)
        /// </summary>
        /// <param name="wbsNode">wbs树节点数据</param>
        /// <returns>节点类型对象</returns>
        private MbNodeType GetWbsNodeType(WbsModel wbsNode)
        {
            // Folders are Folder. A table node takes the type of its template node, or Shi when
            // the table or template info is missing.
            var nodeType = MbNodeType.Shi;

            if (wbsNode.IsFolder)
            {
                nodeType = MbNodeType.Folder;
            }
            else
            {
                // This sends one GetMbNodeInfoCommand per table node. Binding calls it for every
                // node, so loading time grows with the number of table nodes.
                var infoId = wbsNode.InfoId.Value;
                var info = _infos.Find(i => infoId.Equals(i.Id));

                if (info != null)
                {
                    var infoMbNodeModel = _commandSender.SendAndGetResult(
                        new GetMbNodeInfoCommand
                        {
                            MbNodeId = info.MbNodeId,
                            OfficialMb = info.OfficialMb
                        },
                        mb => mb.ReturnInfo);

                    if (infoMbNodeModel != null)
                    {
                        nodeType = infoMbNodeModel.NodeType;
                    }
                }
            }

            return nodeType;
        }

        /// <summary>
        /// 绑定子节点
        /// </summary>
        private bool BindChildTreeViewAndContinue(TreeNode parentNode, List<WbsModel> wbsNodes, XFunc<bool> addOneReportAndCheckContinume)
        {
            // Expects a parent with a WbsModel Tag, since .Id is read without a null check.
            // Callers guard this for the root.
            var parentNodeTag = parentNode.Tag as WbsModel;

            // 找到一级节点
            var nodeList = wbsNodes.FindAll(m => m.ParentId == parentNodeTag.Id)
                .OrderBy(m => m.SortNo, true, m => m.Id, true);

            MbNodeType nodeType;
            // Depth first: each node is added, counted and then given its own children before its
            // next sibling is handled.
            foreach (var wbsNode in nodeList)
            {
                // 获取节点类型
                nodeType = GetWbsNodeType(wbsNode);

                // 映射树节点
                var node = MappingNodeTreeNode(wbsNode, nodeType);
                FormExtensions.Invoke(this, () => { parentNode.Nodes.Add(node); });

                // 添加节点之后是否继续加子节点
                if (!addOneReportAndCheckContinume())
                {
                    // A false from the counter means the user cancelled. Returning false here and
                    // below unwinds every level of the recursion, and the nodes already added stay
                    // in the tree.
                    return false;
                }

                // 绑定孩子节点
                if (!BindChildTreeViewAndContinue(node, wbsNodes, addOneReportAndCheckContinume))
                {
                    return false;
                }
            }

            // True means the whole subtree was bound without a cancel.
            return true;
        }

        /// <summary>
        /// 绑定树视图
        /// </summary>
        private void BindTreeView(List<WbsModel> wbsNodes, XFunc<bool, int, int> progressReportAndCheckContinue)
        {
            // 当前已加数量器
            var addAmount = 0;

            // The report step is 1% of all nodes: 250 nodes give a step of 2, and fewer than 100
            // give 0, so every addition reports.
            var total = wbsNodes.Count;
            // 多少数量上报一次进度
            var percentOneAmount = total / 100;

            // The count at the last report, so a report fires once the step is reached again or
            // when the count reaches the total.
            var lastReportIndex = 0;

            // 返回是否继续加
            XFunc<bool> addOneReportAndCheckContinume = () =>
            {
                addAmount++;
                // With total 250 and step 2, reports fire at counts 2, 4, 6 and so on. The check
                // on total makes sure the last node reports.
                if (addAmount >= total || addAmount - lastReportIndex >= percentOneAmount)
                {
                    // 上报进度，判断是否继续
                    lastReportIndex = addAmount;
                    return progressReportAndCheckContinue(addAmount, total);
                }

                return true;
            };

            // 从根级别开始
            var nodeList = wbsNodes.FindAll(m => m.ParentId == null)
                .OrderBy(m => m.SortNo, true, m => m.Id, true);

            // Only top-level nodes (ParentId null) are counted in this loop, while total is the
            // size of the whole list, so this counter seldom reaches its total.
            MbNodeType nodeType;
            foreach (var wbsNode in nodeList)
            {
                // 获取节点类型
                nodeType = GetWbsNodeType(wbsNode);

                // 映射树节点
                var node = MappingNodeTreeNode(wbsNode, nodeType);

                // Top-level nodes hang under the synthetic root node, not directly under the
                // TreeView.
                FormExtensions.Invoke(this, () => { _rootTreeNode.Nodes.Add(node); });

                // 添加节点之后是否继续加子节点
                if (!addOneReportAndCheckContinume())
                {
                    return;
                }

                // 绑定孩子节点
                if (node != null)
                {
                    // Each top-level node's subtree is bound in its own progress dialog,
                    // cancellable through the c() check below.
                    ProgressTaskForm.Start("加载wbs节点，请稍候...", false, (p, c, f) =>
                    {
                        p(-1, null);
                        FormExtensions.Invoke(this, () =>
                        {
                            // The tree is hidden while nodes are added and shown again below.
                            // Clearing first keeps a rebind from leaving duplicate children.
                            WbsTreeView.Visible = false;
                            node.Nodes.Clear();
                        });

                        // BindChildTreeView counts against all of _wbs, so the shown figure is out
                        // of the whole list: a 10-node subtree of 500 ends at 10/500.
                        BindChildTreeView(node, _wbs, (current, totalCount) =>
                        {
                            // The callback returns false once the dialog reports a cancel, which
                            // stops the binding.
                            p(current.GetPercentage(totalCount), $"{current}/{totalCount}");

                            if (c())
                            {
                                return false;
                            }
                            return true;
                        });

                        FormExtensions.Invoke(this, () =>
                        {
                            WbsTreeView.Visible = true;
                            node.EnsureVisible();
                            WbsTreeView.AutoScrollOffset = new Point(0, 0);
                        }); ;
                        p(100, null);
                    },
                    null,
                    null,
                    null,
                    _log);
                }
            }
        }

        /// <summary>
        /// 绑定子节点
        /// </summary>
        private void BindChildTreeView(TreeNode parentNode, List<WbsModel> wbsNodes, XFunc<bool, int, int> progressReportAndCheckContinue)
        {
            // 当前已加数量器
            var addAmount = 0;

            // Same counting rule as BindTreeView, with its own counter, so each subtree's progress
            // starts from zero.
            var total = wbsNodes.Count;
            // 多少数量上报一次进度
            var percentOneAmount = total / 100;

            var lastReportIndex = 0;

            // 返回是否继续加
            XFunc<bool> addOneReportAndCheckContinume = () =>
            {
                addAmount++;
                if (addAmount >= total || addAmount - lastReportIndex >= percentOneAmount)
                {
                    // 上报进度，判断是否继续
                    lastReportIndex = addAmount;
                    return progressReportAndCheckContinue(addAmount, total);
                }

                return true;
            };

            var parentNodeTag = parentNode.Tag as WbsModel;

            // The root or another node without a WbsModel gets no children bound.
            if (parentNodeTag != null)
            {
                if (!BindChildTreeViewAndContinue(parentNode, wbsNodes, addOneReportAndCheckContinume))
                {
                    return;
                }
            }
        }

        #endregion

        /// <summary>
        /// 填充数据
        /// </summary>
        private void FillData()
        {
            // 创建根节点，放置树的起始节点
            FormExtensions.Invoke(this, () =>
            {
                // Clearing the tree and making a new root means every load starts from an empty
                // tree. The root is expanded so the top-level nodes show.
                WbsTreeView.Nodes.Clear();
                _rootTreeNode = CreateRootNode();
                WbsTreeView.Nodes.Add(_rootTreeNode);
                WbsTreeView.Nodes[0].Expand();
            });

            // The whole bind runs in one progress dialog. Cancelling from it stops BindTreeView
            // and leaves a partial tree.
            ProgressTaskForm.Start("加载wbs节点,请稍候...", false, (p, c, f) =>
            {
                p(-1, "");
                FormExtensions.Invoke(this, () => { WbsTreeView.Visible = false; });

                // Reads _wbs, so _wbs must already be set. GetAndFillData hands FillData to
                // ProgressTaskForm.Start as the delegate after its loading action.
                BindTreeView(_wbs, (current, total) =>
                {
                    p(current.GetPercentage(total), $"{current}/{total}");

                    if (c())
                    {
                        return false;
                    }
                    return true;
                });

                // The tree is shown again even after a cancel.
                FormExtensions.Invoke(this, () => { WbsTreeView.Visible = true; });
                p(100, "");
            }, null, null, null, _log);
        }

        /// <summary>
        /// 获取并填充数据
        /// </summary>
        private void GetAndFillData()
        {
            // The tree stays hidden until data has arrived. Below it is shown only when there are
            // nodes.
            FormExtensions.Invoke(this, () => { WbsTreeView.Visible = false; });

            // The loading action fetches and maps the data. The delegate after it builds the tree
            // with FillData and resets the scroll offset.
            ProgressTaskForm.Start("加载数据", false, (p, c, f) =>
            {
                p(-1, "获取数据");
                // 获取数据
                var data = GetWbsDatas();

                // A null result (for example JSON "null") becomes an empty list, so later code can
                // always add to _wbs.
                _wbs = JsonConvert.DeserializeObject<List<WbsModel>>(data);
                if (_wbs == null)
                {
                    _wbs = new List<WbsModel>();
                }
                else
                {
                    // Every entry is rebuilt with its display name. Table nodes send one
                    // GetMbNodeInfoCommand each here, and GetWbsNodeType sends another while
                    // binding.
                    _wbs = _wbs.Mapping(m =>
                       {

                           // A folder's InfoId is null, and Equals against a table id is false, so
                           // no table is found for it and its own name is kept below.
                           var info = _infos.Find(i => m.InfoId.Equals(i.Id));
                           var name = string.Empty;

                           if (info != null)
                           {
                               var mbNodeInfo = _commandSender.SendAndGetResult(new GetMbNodeInfoCommand
                               {
                                   MbNodeId = info.MbNodeId,
                                   OfficialMb = info.OfficialMb
                               }, mb => mb.ReturnInfo);

                               // Template "A" with table "B" gives "A(B)". A table node whose
                               // table is missing from _infos ends up with an empty name.
                               name = mbNodeInfo == null ? info.Title : $"{mbNodeInfo.Title}({info.Title})";
                           }
                           // Only these six fields are copied to the new models, so any other
                           // field of the deserialized entries is dropped.
                           return new WbsModel
                           {
                               Id = m.Id,
                               InfoId = m.InfoId,
                               Name = m.IsFolder ? m.Name : name,
                               ParentId = m.ParentId,
                               SortNo = m.SortNo,
                               IsFolder = m.IsFolder
                           };
                       });
                }
                // A project with no nodes keeps the tree hidden.
                FormExtensions.Invoke(this, () =>
                {
                    if (_wbs?.Count > 0)
                    {
                        WbsTreeView.Visible = true;
                    }
                    else
                    {
                        WbsTreeView.Visible = false;
                    }
                });

                p(100, "");
            }, form =>
            {
                // The tree is built only after the data action has filled _wbs.
                FillData();
                FormExtensions.Invoke(this, () =>
                {
                    WbsTreeView.AutoScrollOffset = new Point(0, 0);
                });
            },
            null,
            null,
            _log);
        }

        #region 菜单栏按钮事件

        /// <summary>
        /// 添加wbs树节点
        /// </summary>
        private void AddWbsNode(TreeNode node)
        {
            // The parent is the model of the given node. A null node or one without a WbsModel
            // (the root) means the folders are made at top level with ParentId null.
            long? parentId;
            string message;
            var parentNodeInfo = node?.Tag as WbsModel;

            // The dialog title names the parent so the user sees where the folders go, for example
            // "'Foundation'下新建", or 根目录 for the top level.
            if (parentNodeInfo != null)
            {
                parentId = parentNodeInfo.Id;
                message = parentNodeInfo.Name ?? "";
            }
            else
            {
                parentId = null;
                message = "根目录";
            }

            // 请求并弹窗提示输入文件夹名称
            using (var form = new EditMultipleTextForm(null, (form1, values) =>
            {
                // The dialog's validator throws when no names were entered, which keeps the dialog
                // from closing with an empty result.
                if (!(values?.Length > 0))
                {
                    throw new BizException("请输入名称");
                }
            }))
            {
                form.Text = $"新建节点（'{message}'下新建）";
                form.StartPosition = FormStartPosition.CenterParent;

                // The dialog can return several names, and all of them are created with a single
                // server request.
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    var values = form.Content;
                    ProgressTaskForm.Start("提交数据中", true, (progressReport, checkCancel, taskForm) =>
                    {
                        progressReport(-1, "");

                        var total = values.Length;
                        var index = 0;

                        // A cancel before sending skips the request, so nothing is created.
                        if (checkCancel())
                        {

                        }
                        else
                        {
                            // The server returns the created folders with their ids, and those
                            // models are the ones added to _wbs and used as Tags.
                            var folders = _commandSender.SendAndGetResult(new AddFolderNodesCommand
                            {
                                ParentId = parentId,
                                UnitProjectId = _unitProjectId,
                                Names = values.Mapping(m => m)
                            }, m => m.ReturnNodes);

                            // Progress is counted per returned folder against the number of names
                            // entered.
                            foreach (var folder in folders)
                            {
                                index++;
                                _wbs.Add(folder);
                                FormExtensions.Invoke(this, () =>
                                {
                                    // 映射树节点并添加到该树
                                    var treeNode = MappingNodeTreeNode(folder);
                                    // Assigns the captured node variable, so after the first
                                    // folder every later one also goes under _rootTreeNode.
                                    if (node == null)
                                    {
                                        node = _rootTreeNode;
                                    }
                                    node.Nodes.Add(treeNode);
                                    if (!node.IsExpanded)
                                    {
                                        node.Expand();
                                    }
                                });
                                progressReport(index.GetPercentage(total), $"{index}/{total}");
                            }
                        }
                    },

                    null,
                    null,
                    null,
                    _log);

                    // Saves _wbs with the new folders in the cache file.
                    WriteLocalDatas();
                }
            }
        }

        /// <summary>
        ///  粘贴目录
        /// </summary>
        /// <param name="parentNode">在哪个节点粘贴</param>
        private void PasteFolder(TreeNode parentNode, bool isClearPasteName = false)
        {
            // Paste needs a name stored by CopyFolderMenuItem_Click first.
            if (_pasteName == null)
            {
                throw new BizException("请先复制目录！");
            }

            int sortNo;
            if (parentNode != null)
            {
                sortNo = ((parentNode.Nodes.LastOrDefault<TreeNode>()?.Tag as WbsModel)?.SortNo ?? 0) + 1;
            }
            else
            {
                sortNo = ((_rootTreeNode.Nodes.LastOrDefault<TreeNode>()?.Tag as WbsModel)?.SortNo ?? 0) + 1;
            }

            // Creates one empty folder with the copied name. Only the name is copied, not children
            // or tables. The server parent is _importId, and the tree parent is the parentNode
            // argument.
            var wbsDatas = _commandSender.SendAndGetResult(new AddFolderNodesCommand
            {
                ParentId = _importId,
                UnitProjectId = _unitProjectId,
                Names = new List<string> { _pasteName }
            }, m => m.ReturnNodes);

            // The server returns a list, and only its first entry is used.
            var folderNode = wbsDatas.FirstOrDefault();

            _wbs.Add(folderNode);

            FormExtensions.Invoke(this, () =>
            {
                // 映射树节点并添加到该树
                var treeNode = MappingNodeTreeNode(folderNode);
                // A null parentNode puts the new tree node under the root.
                if (parentNode == null)
                {
                    parentNode = _rootTreeNode;
                }

                parentNode.Nodes.Add(treeNode);
                if (!parentNode.IsExpanded)
                {
                    parentNode.Expand();
                }
            });

            WriteLocalDatas();

            // The menu handler leaves the name in place, so the same name can be pasted again and
            // again.
            if (isClearPasteName)
            {
                _pasteName = null;
            }
        }

        /// <summary>
        /// 提升或降低节点
        /// </summary>
        /// <param name="upOrDown">是否上移，false为下移</param>
        private bool MoveWbsNodesUpOrDown(List<TreeNode> nodes, bool upOrDown)
        {
            // Null or empty selection is rejected before anything changes.
            if (!(nodes?.Count > 0))
            {
                throw new BizException("请选择要移动的节点");
            }

            var firstNode = nodes.FirstOrDefault();
            var parentNode = firstNode.Parent;

            // Top-level nodes have _rootTreeNode as parent, so a null parent only happens for the
            // root itself.
            if (parentNode == null)
            {
                throw new BizException("根节点不能移动");
            }

            // All selected nodes must be siblings, because sort numbers are only swapped within
            // one parent.
            foreach (var node in nodes)
            {
                if (node.Parent != parentNode)
                {
                    throw new BizException("移动节点须为同一级");
                }
            }

            // 排序
            var childrenNodes = parentNode.Nodes.Mapping(node => (TreeNode)node);
            // The selection is put into display order so the moves go one step at a time from the
            // end they move towards.
            var sortSelectNodes = new List<TreeNode>();

            foreach (var node in childrenNodes)
            {
                if (nodes.Contains(node))
                {
                    sortSelectNodes.Add(node);
                }
            }

            // When moving down, the lowest selected node has to move first, or it would swap with
            // a selected neighbour. Reversing the list does that.
            if (!upOrDown)
            {
                sortSelectNodes.Reverse();
            }

            // 若移动至顶端
            if (upOrDown)
            {
                // Only the leading selected node is checked against the edge. Each later one sits
                // further in, so it always has a neighbour in the moving direction.
                if (sortSelectNodes.FirstOrDefault() == childrenNodes.FirstOrDefault())
                {
                    throw new BizException("已移动至顶端");
                }
            }
            else
            {
                if (sortSelectNodes.FirstOrDefault() == childrenNodes.LastOrDefault())
                {
                    throw new BizException("已移动至末尾");
                }
            }

            // Collects the final SortNo of every node touched, so that one server request can
            // update them all.
            var idAndSortNos = new Dictionary<long, int>();

            // 逐个移动节点
            foreach (var node in sortSelectNodes)
            {
                // Each step swaps SortNo with the neighbour. With A=1, B=2, C=3 and B, C moved up:
                // B and A swap (B=1, A=2), then C and A swap (C=2, A=3), giving B, C, A.
                var currentNodeInfo = (WbsModel)node.Tag;
                var currentNo = currentNodeInfo.SortNo;

                if (upOrDown)
                {
                    var preNodeInfo = (WbsModel)node.PrevNode.Tag;
                    var preNo = preNodeInfo.SortNo;
                    Console.WriteLine($"currNo：{currentNo},preNo：{preNo}");

                    // The two SortNo values are swapped on the Tag objects, and those are the _wbs
                    // entries, so WriteLocalDatas below picks them up.
                    currentNodeInfo.SortNo = preNo;
                    preNodeInfo.SortNo = currentNo;

                    // A node may be swapped twice, as A is in that example, so an existing entry
                    // is overwritten and only its last value is sent.
                    if (!idAndSortNos.ContainsKey(preNodeInfo.Id))
                    {
                        idAndSortNos.Add(preNodeInfo.Id, preNodeInfo.SortNo);
                    }
                    else
                    {
                        idAndSortNos[preNodeInfo.Id] = preNodeInfo.SortNo;
                    }

                    // TreeNodeUtils moves the tree node itself. The models already have their new
                    // sort numbers.
                    TreeNodeUtils.MoveUp(node);
                }
                else
                {
                    var nextNodeInfo = (WbsModel)node.NextNode.Tag;
                    var nextNo = nextNodeInfo.SortNo;
                    Console.WriteLine($"currNo：{currentNo},nextNo：{nextNo}");

                    currentNodeInfo.SortNo = nextNo;
                    nextNodeInfo.SortNo = currentNo;

                    if (!idAndSortNos.ContainsKey(nextNodeInfo.Id))
                    {
                        idAndSortNos.Add(nextNodeInfo.Id, nextNodeInfo.SortNo);
                    }
                    else
                    {
                        idAndSortNos[nextNodeInfo.Id] = nextNodeInfo.SortNo;
                    }

                    TreeNodeUtils.MoveDown(node);
                }

                // The moved node's own new number is recorded after each swap too.
                if (!idAndSortNos.ContainsKey(currentNodeInfo.Id))
                {
                    idAndSortNos.Add(currentNodeInfo.Id, currentNodeInfo.SortNo);
                }
                else
                {
                    idAndSortNos[currentNodeInfo.Id] = currentNodeInfo.SortNo;
                }
            }

            // The cache is written before the server update.
            WriteLocalDatas();

            // Sends only the changed ids, which in the A, B, C example is all three. The method
            // always returns true once it gets this far.
            _commandSender.Send(new UpdateSortNosCommand
            {
                IdAndSortNos = idAndSortNos,
                UnitProjectId = _unitProjectId
            });

            return true;
        }

        /// <summary>
        /// 升级降级,以要转移节点为转移参照
        /// </summary>
        /// <param name="beMoveNode">被移动节点</param>
        /// <param name="newParentNode">新的父节点</param>
        /// <param name="upOrDown">是否升级，true为升级</param>
        private bool MoveWbsNodesUpGradeOrDownGrade(TreeNode beMoveNode, TreeNode newParentNode, bool upOrDown)
        {
            // 校验
            if (beMoveNode.Parent == null)
            {
                // 根节点不能移动
                return false;
            }

            // Both Tags are cast directly. A new parent without a WbsModel, which only the root
            // is, gives null and means the top level.
            var currNodeInfo = (WbsModel)beMoveNode.Tag;

            // The new parent's model is null when the node goes up to the top level under the
            // root.
            var newParentNodeInfo = (WbsModel)newParentNode.Tag;

            var sortNo = 0;

            // The node goes last under its new parent: the last child's SortNo plus 1, or 1 when
            // there are no children. A last child at 7 gives 8.
            if (newParentNodeInfo == null)
            {
                sortNo = ((_rootTreeNode.Nodes.LastOrDefault<TreeNode>()?.Tag as WbsModel)?.SortNo ?? 0) + 1;
            }
            else
            {
                sortNo = ((newParentNode.Nodes.LastOrDefault<TreeNode>()?.Tag as WbsModel)?.SortNo ?? 0) + 1;
            }

            // The tree move, the model change, the cache write and the server request all run
            // inside one FormExtensions.Invoke.
            FormExtensions.Invoke(this, () =>
            {
                // 界面移动
                if (beMoveNode.Parent != null)
                {
                    beMoveNode.Parent.Nodes.Remove(beMoveNode);
                }
                else
                {
                    beMoveNode.TreeView.Nodes.Remove(beMoveNode);
                }

                // Adding to the new parent's Nodes places the node last, matching the SortNo
                // worked out above.
                newParentNode.Nodes.Add(beMoveNode);

                // 排序移动至新父级后末尾
                currNodeInfo.SortNo = sortNo;
                currNodeInfo.ParentId = newParentNodeInfo?.Id;

                WriteLocalDatas();

                // The server request carries the id and the new parent. The new SortNo stays in
                // the local model and cache.
                _commandSender.Send(new UpdateNodesGradeCommand
                {
                    Ids = new List<long> { currNodeInfo.Id },
                    ParentId = newParentNodeInfo?.Id,
                    UnitProjectId = _unitProjectId
                });
            });

            return true;
        }

        #endregion

        #region 打开节点

        /// <summary>
        /// 获取单元格文件数据
        /// </summary>
        /// <returns>返回的二进制文件</returns>
        private byte[] GetFileData(long infoId, InfoCellFileType pageCellType, long fileId)
        {
            // 获取文件数据
            var dataEncrypted = _commandSender.SendAndGetResult(
                new GetFileDataCommand() { FileId = fileId },
                m => m.ReturnFileData);

            byte[] data;

            // Cell data stored on this machine through GetFileDataCommand is used first, and the
            // server is only asked when there is none.
            if (dataEncrypted != null)
            {
                data = SecurityHelper.DecryptCell(dataEncrypted);
            }
            else
            {
                // 不存在单元格数据，从服务端取。 加密后存储至本地
                // 获取服务端文件并保存到本地
                var downloadFileUrl = _commandSender.SendAndGetResult(
                    new GetFileUrlCommand { FileId = fileId },
                    m => m.ReturnFileUrl);

                // The file is downloaded from the URL the server gives for this file id, and the
                // download is passed to DecryptCell as it is.
                using (var wc = new WebClient())
                {
                    dataEncrypted = wc.DownloadData(downloadFileUrl);
                }
                if (dataEncrypted == null)
                {
                    data = null;
                }
                else
                {
                    // Read-only logins do not keep a local copy, so each open downloads the file
                    // again.
                    if (!ClientLoginType.ReadOnly)
                    {
                        _commandSender.Send(new SaveFileDataCommand
                        {
                            FileId = fileId,
                            FileData = SecurityHelper.EncryptCell(dataEncrypted, SecurityHelper.EncryptCellVersion.OfficialVersion2)
                        });
                    }

                    // The data returned is the result of DecryptCell in both branches.
                    data = SecurityHelper.DecryptCell(dataEncrypted);
                }
            }

            return data;
        }

        /// <summary>
        /// 刷新文件
        /// </summary>
        /// <param name="currentNode">当前节点</param>
        /// <returns>刷新后的单元格 2进制流字节</returns>
        private byte[] RefreshBeforeOpenNode(InfoModel currentNode, InfoCellFileType cellType)
        {
            byte[] data = null;

            // Picks the file id for the cell type. The .Value calls rely on OpenNodeContent only
            // asking for types whose file id exists.
            switch (cellType)
            {
                case InfoCellFileType.BaoYan:
                    data = GetFileData(currentNode.Id, InfoCellFileType.BaoYan, currentNode.BaoYanCellFileId.Value);
                    break;
                case InfoCellFileType.Table:
                    data = GetFileData(currentNode.Id, InfoCellFileType.Table, currentNode.TableCellFileId);
                    break;
                case InfoCellFileType.YuanShi:
                    data = GetFileData(currentNode.Id, InfoCellFileType.YuanShi, currentNode.YuanShiCellFileId.Value);
                    break;
            }

            // The bytes are loaded into a cell object so the serial number can be written into it.
            AxCell cell = CellUtils.GetCell(data);

            var settingModel = _commandSender.SendAndGetResult(new GetSettingsCommand(), m => m.ReturnSetting);

            // Settings are fetched again on every call, so a change to AutoFillTableNumber applies
            // to the next open. When it is off, the command is sent with a null number.
            if (settingModel.AutoFillTableNumber)
            {
                _commandSender.Send(new FillSerialNumberCommand
                {
                    Cell = cell,
                    SerialNumber = currentNode.SerialNumber,
                });
            }
            else
            {
                _commandSender.Send(new FillSerialNumberCommand
                {
                    Cell = cell,
                    SerialNumber = null
                });
            }

            // Content is read back before Release, because the cell object is freed after that.
            byte[] newData = CellUtils.GetContent(cell);
            CellUtils.Release(cell);

            return newData;
        }

        /// <summary>
        /// 显示中心页面
        /// </summary>
        private void ShowCenterPage()
        {
            // Builds the same cloud page as a folder node does, but without tracking an open node,
            // so _centerFormOpenNode is left as it was.
            var itemUrl = _commandSender.SendAndGetResult(new GetCenterPageCommand(), m => m.ReturnUrl);

            if (ClientLoginType.IsEnterpriseMode)
            {
                itemUrl += "?mode=enterprise";
            }
            else
            {
                itemUrl += "?mode=personal";
            }

            // 云上资料
            _commandSender.Send(new OpenInfoCommand
            {
                Infos = new List<OpenInfoCommand.InfoModel>
                {
                    new OpenInfoCommand.PageInfoModel
                    {
                        Title = "云上资料",
                        Url=itemUrl,
                        WebBrowserScriptObject=new CommonWebBrowserScriptObject(_commandSender, _eventPublisher, this, null)
                    },
                }
            });
        }

        #endregion

        /// <summary>
        /// Sets up the controls and state but does not load the tree. WbsTreeView stays hidden
        /// until ReloadWbs runs, from OpenUnitProjectEvent or the reload button.
        /// </summary>
        public WbsForm(
            ICommandSender commandSender,
            IEventPublisher eventPublisher,
            ILogFactory logFactory,
            long unitProjectId,
            string unitProjectName,
            long wbsVersion,
            bool isManager)
        {
            InitializeComponent();
            AddPrintMenuItems();
            AddSubmitMenuItems();
            AddGongLuMenuItems();
            AddPackageMenuItems();
            AddBydMenuItems();

            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<WbsForm>();
            _unitProjectId = unitProjectId;
            _unitProjectName = unitProjectName;
            _isManager = isManager;
            // This path comes from the version passed in. GetWbsDatas replaces it with the
            // server's version on the first load.
            _wbsDataFilePath = PathUtils.GetWbsDataFilePath(unitProjectId, wbsVersion);
            WbsTreeView.Dock = DockStyle.Fill;
            WbsTreeView.Visible = false;
            // Tables are fetched here so that _infos is set before any node is opened or imported.
            _infos = _commandSender.SendAndGetResult(new GetInfosCommand { UnitProjectId = unitProjectId }, m => m.ReturnInfos);
            // Moving nodes needs manager rights.
            UpNodeToolStripButton.Enabled = DownNodeToolStripButton.Enabled = LeftNodeToolStripButton.Enabled = RightNodeToolStripButton.Enabled = isManager;
            // A read-only login turns off the whole context menu and all move buttons, whatever
            // _isManager is.
            if (ClientLoginType.ReadOnly)
            {
                WbsMenu.Enabled = false;
                UpNodeToolStripButton.Enabled = DownNodeToolStripButton.Enabled = LeftNodeToolStripButton.Enabled = RightNodeToolStripButton.Enabled = false;
            }
        }

        #region 导入文件

        /// <summary>
        /// 导入文件
        /// </summary>
        void ICommandHandler<ImportDataCommand>.Handle(ImportDataCommand command)
        {
            // 获取所有表格
            _infos = _commandSender.SendAndGetResult(new GetInfosCommand { UnitProjectId = _unitProjectId }, m => m.ReturnInfos);

            // An import entry is a repeat when _wbs already has a node with the same ParentId and
            // the same non-null InfoId. Folder entries never count as repeats.
            bool hasRepeat = false;

            var allSelectNodes = command.WbsNodes;

            var selectNodes = new List<WbsModel>();

            var sortNo = 0;
            // The kept entries get SortNo 0, 1, 2 in list order. A repeat gets the next number but
            // is dropped, and the counter is not advanced, so with the second of three repeated
            // the kept ones get 0 and 1.
            foreach (var selectNode in allSelectNodes)
            {
                selectNode.SortNo = sortNo;

                hasRepeat = _wbs.XAny(m => m.ParentId == selectNode.ParentId && (selectNode.InfoId != null && m.InfoId == selectNode.InfoId));

                if (!hasRepeat)
                {
                    selectNodes.Add(selectNode);
                    sortNo++;
                }

                hasRepeat = false;
            }

            // The import goes under the current tree node, so a node must be current:
            // BuildImportTree reads parentNode.Tag.
            var currentNode = WbsTreeView.CurrentNode;

            // Creates the kept entries on the server one by one, adds them to _wbs and builds
            // their tree nodes.
            BuildImportTree(currentNode, selectNodes);

            WriteLocalDatas();

            // The target is expanded so the imported nodes can be seen.
            FormExtensions.Invoke(this, () =>
            {
                WbsTreeView.CurrentNode.Expand();
            });
        }

        #endregion

        #region 消息

        /// <summary>
        /// 打开项目处理事件
        /// </summary>
        /// <param name="event">打开项目事件</param>
        void IEventHandler<OpenUnitProjectEvent>.Handle(OpenUnitProjectEvent @event)
        {
            // Only the project id and name change. _isManager and the button states stay as set in
            // the constructor.
            _unitProjectId = @event.UnitProjectId;
            _unitProjectName = @event.UnitProjectName;
            // Reloads everything for the new project, and the cache path is rebuilt for it inside
            // GetWbsDatas.
            ReloadWbs();
        }

        #endregion

        /// <summary>
        /// Shows the center page, empties _wbs in place, refreshes the tables and then loads the
        /// tree again.
        /// </summary>
        private void ReloadWbs()
        {
            ShowCenterPage();

            // Clearing the existing list matters when the server returns no nodes, because
            // GetWbsDatas then serializes this empty list.
            if (_wbs != null)
            {
                _wbs.Clear();
            }

            // Tables must be fresh before GetAndFillData, which takes display names from them.
            _infos = _commandSender.SendAndGetResult(new GetInfosCommand { UnitProjectId = _unitProjectId }, m => m.ReturnInfos);
            GetAndFillData();
        }

        #region 事件

        /// <summary>
        /// 树视图点击事件
        /// </summary>
        private void WbsTreeView_Click(object sender, EventArgs e)
        {
            // Clicking empty space or the root resets the import target to the root.
            var node = WbsTreeView.CurrentNode;
            if (node == null || node.Name == WBS_ROOT)
            {
                _importId = null;
                _importNode = _rootTreeNode;
            }
            else
            {
                // 若中间窗口有打开该节点，不再处理
                if (node == _centerFormOpenNode)
                {
                    // A node already shown in the center window is not opened again.
                    return;
                }

                // Opening downloads cell files, so it runs inside a progress dialog, and focus
                // goes back to the tree afterwards.
                ProgressTaskForm.Start("打开节点", false, (p, c, f) =>
                {
                    p(-1, "");
                    OpenNodeContent(node);
                    FormExtensions.Invoke(this, () =>
                    {
                        if (!WbsTreeView.Focused)
                        {
                            WbsTreeView.Focus();
                        }
                    });
                    p(100, "");
                }, null, null, null, _log);
            }
        }

        /// <summary>
        /// 菜单显现事件
        /// </summary>
        private void WbsMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The root's Tag is null, so this is null for the root too. The root is handled first
            // by its name.
            var selectNode = (WbsModel)WbsTreeView.CurrentNode?.Tag;

            if (WbsTreeView.CurrentNode?.Name == WBS_ROOT)
            {
                // For non-managers the management items are never set here, so they keep the
                // hidden state from InitializeComponent. Delete, shown to everyone on other nodes,
                // is hidden on the root for all.
                DeleteNodesMenuItem.Visible = false;
                if (_isManager)
                {
                    AddFolderMenuItem.Visible = true;
                    CopyFolderMenuItem.Visible = true;
                    PasteFolderMenuItem.Visible = true;
                    MenuStripSeparator.Visible = false;
                    EditNodeNameMenuItem.Visible = false;
                    SameLevelAddFolderMenuItem.Visible = false;
                }

                ImportMenuItem.Visible = true;
            }
            else
            {
                // A non-root node without a WbsModel gets no menu at all.
                if (selectNode == null)
                {
                    e.Cancel = true;
                }
                else
                {
                    bool isFolder = selectNode.IsFolder;

                    // Folder management items show only on folders and only for managers.
                    // Non-managers keep the hidden state set in InitializeComponent.
                    if (_isManager)
                    {
                        AddFolderMenuItem.Visible = isFolder;
                        MenuStripSeparator.Visible = isFolder;
                        CopyFolderMenuItem.Visible = isFolder;
                        PasteFolderMenuItem.Visible = isFolder;
                        EditNodeNameMenuItem.Visible = isFolder;
                        SameLevelAddFolderMenuItem.Visible = isFolder;
                    }

                    // Delete shows on every non-root node. Import shows on folders only.
                    DeleteNodesMenuItem.Visible = true;
                    ImportMenuItem.Visible = isFolder;
                }

            }
        }

        /// <summary>
        /// 菜单中同级新建
        /// </summary>
        private void SameLevelAddFolderMenuItem_Click(object sender, EventArgs e)
        {
            // For a top-level node the parent is the root tree node, which has no Tag, so
            // AddWbsNode creates the new folder at top level.
            AddWbsNode(WbsTreeView.CurrentNode?.Parent);
        }

        /// <summary>
        /// 菜单中添加文件夹事件
        /// </summary>
        private void AddFolderMenuItem_Click(object sender, EventArgs e)
        {
            // Passing null rather than the root node tells AddWbsNode to create at top level,
            // though both give ParentId null.
            var isRootNode = WbsTreeView.CurrentNode?.Name.Equals(WBS_ROOT) ?? false;
            if (isRootNode)
            {
                AddWbsNode(null);
            }
            else
            {
                AddWbsNode(WbsTreeView.CurrentNode);
            }
        }

        /// <summary>
        /// 菜单中导入文件事件
        /// </summary>
        private void ImportMenuItem_Click(object sender, EventArgs e)
        {
            // The request carries _importId, the value last set by a tree selection or a root
            // click.
            _commandSender.Send(new ImportWbsCommand
            {
                ImportId = _importId
            });

            ShowCenterPage();
        }

        /// <summary>
        /// 菜单中重命名事件
        /// </summary>
        private void EditNodeNameMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = WbsTreeView.CurrentNode;
            var wbsNode = (WbsModel)node.Tag;

            // The dialog's validator rejects an empty name before the dialog closes.
            using (var editForm = new EditTextDialog("修改节点名称", "名称", wbsNode.Name, newName =>
            {
                if (string.IsNullOrEmpty(newName))
                {
                    throw new BizException("请输入名称");
                }
            }))
            {
                editForm.StartPosition = FormStartPosition.CenterParent;

                if (editForm.ShowDialog(this) == DialogResult.OK)
                {
                    // 修改名称
                    var newName = editForm.Content;

                    // The name is changed on the _wbs entry found by Id, the server is told, and
                    // the tree text and cache follow.
                    var oldNode = _wbs.Find(m => m.Id == wbsNode.Id);

                    oldNode.Name = newName;

                    // 向服务端请求
                    _commandSender.Send(new UpdateNodeNameCommand
                    {
                        Id = wbsNode.Id,
                        Name = newName,
                        UnitProjectId = _unitProjectId
                    });

                    // Only the node's text changes. Its Name, used as a key, stays the same.
                    node.Text = newName;

                    // 保存到本地
                    WriteLocalDatas();
                }
            }
        }

        /// <summary>
        /// 菜单中复制节点事件
        /// </summary>
        private void CopyFolderMenuItem_Click(object sender, EventArgs e)
        {
            var node = WbsTreeView.CurrentNode;

            // Only the display text is stored. PasteFolder later creates a single empty folder
            // with this name.
            _pasteName = node.Text;

            _commandSender.Send(new ShowNotifyCommand("复制成功"));
        }

        /// <summary>
        /// 菜单中粘贴节点事件
        /// </summary>
        private void PasteFolderMenuItem_Click(object sender, EventArgs e)
        {
            var node = WbsTreeView.CurrentNode;

            // Pasting keeps the stored name, so it can be pasted more than once.
            PasteFolder(node);
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        private void DeleteNodesMenuItem_Click(object sender, EventArgs e)
        {
            // Works on the whole multi-selection, not only the current node.
            var selectNodes = WbsTreeView.SelectedNodes;

            if (!(selectNodes?.Count > 0))
            {
                throw new BizException("请选择wbs节点");
            }

            // Nothing is deleted unless the user confirms with OK.
            var dialogRes = MessageBox.Show(this, "确定要删除选中的节点？", "提示", MessageBoxButtons.OKCancel);

            if (dialogRes == DialogResult.OK)
            {
                // The task removes the tree nodes, collects the models to delete, sends one server
                // request and then cleans up _wbs and the cache.
                ProgressTaskForm.Start("删除wbs节点", true, (progressReport, checkCancel, c) =>
                {
                    progressReport(-1, string.Empty);

                    var ids = new List<long>();

                    var deleteNodes = new List<WbsModel>();

                    // 从UI和本地删除
                    foreach (var selectNode in selectNodes)
                    {
                        // Only nodes with a WbsModel Tag give models to delete. Each selected tree
                        // node is removed from the tree either way.
                        if (selectNode.Tag is WbsModel)
                        {
                            var currentNode = (WbsModel)selectNode.Tag;

                            // Descendants come from _wbs, not from the tree, so children that were
                            // never bound into the tree are deleted as well.
                            var childNodes = GetChildNodes(currentNode.Id);

                            // Matching on both Id and ParentId finds the exact entry, and the
                            // RemoveAll below removes entries by the same pair.
                            var wbsNode = _wbs.Find(m => m.Id == currentNode.Id && m.ParentId == currentNode.ParentId);

                            deleteNodes.Add(wbsNode);

                            // 孩子节点
                            if (currentNode.IsFolder && childNodes?.Count > 0)
                            {
                                deleteNodes.AddRange(childNodes);
                            }
                        }

                        // Removing a tree node also removes its child tree nodes from the view.
                        FormExtensions.Invoke(this, () =>
                        {
                            selectNode.Remove();
                        });
                    }

                    // One id for each collected model, covering the selected nodes and all
                    // descendants of selected folders.
                    ids = deleteNodes.Mapping(m => m.Id);

                    // 向服务端删除
                    _commandSender.Send(new DeleteNodesCommand
                    {
                        Ids = ids,
                        UnitProjectId = _unitProjectId
                    });

                    // Entries are removed by the same Id and ParentId pair that was used to find
                    // them.
                    _wbs.RemoveAll(m => deleteNodes.XAny(d => m.Id == d.Id && m.ParentId == d.ParentId));

                    // 保存到本地
                    WriteLocalDatas();

                    progressReport(100, string.Empty);
                },
                null,
                null,
                null,
                _log);
            }
        }

        /// <summary>
        /// wbs移动上移下移中心菜单
        /// </summary>
        private void UpNodeToolStripButton_Click(object sender, EventArgs e)
        {
            // Every selected node moves up one place.
            var upNodes = WbsTreeView.SelectedNodes;

            // 提升
            MoveWbsNodesUpOrDown(upNodes, true);
        }

        /// <summary>
        /// Every selected node moves down one place.
        /// </summary>
        private void DownNodeToolStripButton_Click(object sender, EventArgs e)
        {
            var downNodes = WbsTreeView.SelectedNodes;

            // 下移
            MoveWbsNodesUpOrDown(downNodes, false);
        }

        /// <summary>
        /// wbs节点升级降级
        /// </summary>
        private void LeftNodeToolStripButton_Click(object sender, EventArgs e)
        {
            // Promotes the current node to be the last child of its grandparent.
            var upSelectNode = WbsTreeView.CurrentNode;
            if (upSelectNode == null)
            {
                throw new BizException("请选择要移动的节点");
            }

            var parentNode = upSelectNode.Parent;
            if (parentNode == null)
            {
                throw new BizException("根节点不能移动");
            }

            // A top-level node's parent is the root tree node, which has no parent, so a node can
            // only be promoted from the second level down.
            var parentOfUpNode = parentNode.Parent;
            if (parentOfUpNode == null)
            {
                throw new BizException("已升至最高节点");
            }

            // 节点升级
            if (MoveWbsNodesUpGradeOrDownGrade(upSelectNode, parentOfUpNode, true))
            {
                // 若未展开，则展开
                if (!parentOfUpNode.IsExpanded)
                {
                    parentOfUpNode.Expand();
                }
            }
        }

        /// <summary>
        /// Demotes the current node to be the last child of the sibling just above it.
        /// </summary>
        private void RightNodeToolStripButton_Click(object sender, EventArgs e)
        {
            var downSelectNode = WbsTreeView.CurrentNode;
            if (downSelectNode == null)
            {
                throw new BizException("请选择要移动的节点");
            }

            var parentOfDownNode = downSelectNode.Parent;
            if (parentOfDownNode == null)
            {
                throw new BizException("根节点不能移动");
            }

            // The first child has no sibling above it, so it can't be demoted.
            var prevNode = downSelectNode.PrevNode;
            if (prevNode == null)
            {
                throw new BizException("已降至最尾节点");
            }

            // The previous sibling becomes the new parent and is expanded so the moved node stays
            // visible.
            if (MoveWbsNodesUpGradeOrDownGrade(downSelectNode, prevNode, false))
            {
                if (!prevNode.IsExpanded)
                {
                    prevNode.Expand();
                }
            }

        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void ReloadToolButton_Click(object sender, EventArgs e)
        {
            // Same full reload as opening a project, for the project already shown.
            ReloadWbs();
        }

        /// <summary>
        ///wbs树节点改变事件
        /// </summary>
        private void WbsTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            // 选中该节点
            if (WbsTreeView.CurrentNode != node)
            {
                // A changed node is made current first so that menus and import act on it.
                WbsTreeView.SetCurrentNode(node);
            }

            // The root has no WbsModel, so selecting it leaves _importId and _importNode as they
            // were.
            if (WbsTreeView.CurrentNode.Tag is WbsModel wbsNodeInfo)
            {
                // A table node gives its InfoId and a folder its node Id.
                _importId = wbsNodeInfo.InfoId ?? wbsNodeInfo.Id;
                _importNode = node;
            }

            // Opens the node the same way as WbsTreeView_Click but without the already-open check.
            ProgressTaskForm.Start("打开节点", false, (p, c, f) =>
            {
                p(-1, "");
                OpenNodeContent(node);
                FormExtensions.Invoke(this, () =>
                {
                    if (!WbsTreeView.Focused)
                    {
                        WbsTreeView.Focus();
                    }
                });
                p(100, "");
            }, null, null, null, _log);
        }

        //展开
        private void ExpandWbsTreeNodeButton_Click(object sender, EventArgs e)
        {
            // Expands every level under the current node. Nothing happens when no node is current.
            var treeNode = WbsTreeView?.CurrentNode;
            if (treeNode != null)
            {
                ProgressTaskForm.Start("加载wbs节点，请稍候...", false, (p, c, f) =>
                {
                    p(-1, null);
                    FormExtensions.Invoke(this, () =>
                    {
                        // The tree is hidden while ExpandAll runs and shown again after, then
                        // scrolled so the node is visible.
                        WbsTreeView.Visible = false;
                        treeNode.ExpandAll();
                        WbsTreeView.Visible = true;
                        treeNode.EnsureVisible();
                        WbsTreeView.AutoScrollOffset = new Point(0, 0);
                    });

                    p(100, null);
                },
                null,
                null,
                null,
                _log);
            }
        }

        //折叠
        private void CollapseWbsTreeNodeButton_Click(object sender, EventArgs e)
        {
            // Only the current node is collapsed. Its children keep their own expanded state.
            WbsTreeView?.CurrentNode?.Collapse();
        }

        #endregion

        /// <summary>
        /// Disposes the designer container, which owns the context menu and image list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, the context menu (all items start hidden, and WbsMenu_Opening
        /// decides what shows), the image list and the tree, and wires every event handler used
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(WbsForm));
            this.TopPanel = new Panel();
            this.WbsTool = new ToolStrip();
            this.ExpandWbsTreeNodeButton = new ToolStripButton();
            this.CollapseWbsTreeNodeButton = new ToolStripButton();
            this.UpNodeToolStripButton = new ToolStripButton();
            this.DownNodeToolStripButton = new ToolStripButton();
            this.LeftNodeToolStripButton = new ToolStripButton();
            this.RightNodeToolStripButton = new ToolStripButton();
            this.ToolStripSeparator = new ToolStripSeparator();
            this.ReloadToolButton = new ToolStripButton();
            this.WbsMenu = new ContextMenuStrip(this.components);
            this.SameLevelAddFolderMenuItem = new ToolStripMenuItem();
            this.AddFolderMenuItem = new ToolStripMenuItem();
            this.MenuStripSeparator = new ToolStripSeparator();
            this.ImportMenuItem = new ToolStripMenuItem();
            this.CopyFolderMenuItem = new ToolStripMenuItem();
            this.PasteFolderMenuItem = new ToolStripMenuItem();
            this.DeleteNodesMenuItem = new ToolStripMenuItem();
            this.EditNodeNameMenuItem = new ToolStripMenuItem();
            this.WbsTreeViewNodeImageList = new ImageList(this.components);
            this.WbsTreeView = new MyTreeView();
            this.panel2 = new Panel();
            this.TopPanel.SuspendLayout();
            this.WbsTool.SuspendLayout();
            this.WbsMenu.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopPanel
            // 
            this.TopPanel.Controls.Add(this.WbsTool);
            this.TopPanel.Dock = DockStyle.Top;
            this.TopPanel.Location = new Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new Size(800, 30);
            this.TopPanel.TabIndex = 0;
            // 
            // WbsTool
            // 
            this.WbsTool.Dock = DockStyle.Fill;
            this.WbsTool.GripStyle = ToolStripGripStyle.Hidden;
            this.WbsTool.ImageScalingSize = new Size(20, 20);
            this.WbsTool.Items.AddRange(new ToolStripItem[] {
                this.ExpandWbsTreeNodeButton,
                this.CollapseWbsTreeNodeButton,
                this.UpNodeToolStripButton,
                this.DownNodeToolStripButton,
                this.LeftNodeToolStripButton,
                this.RightNodeToolStripButton,
                this.ToolStripSeparator,
                this.ReloadToolButton});
            this.WbsTool.Location = new Point(0, 0);
            this.WbsTool.Name = "WbsTool";
            this.WbsTool.Size = new Size(800, 30);
            this.WbsTool.TabIndex = 1;
            this.WbsTool.Text = "toolStrip1";
            // 
            // ExpandWbsTreeNodeButton
            // 
            this.ExpandWbsTreeNodeButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ExpandWbsTreeNodeButton.Image = (Image)resources.GetObject("ExpandWbsTreeNodeButton.Image");
            this.ExpandWbsTreeNodeButton.ImageTransparentColor = Color.Magenta;
            this.ExpandWbsTreeNodeButton.Name = "ExpandWbsTreeNodeButton";
            this.ExpandWbsTreeNodeButton.Size = new Size(24, 27);
            this.ExpandWbsTreeNodeButton.Text = "展开节点";
            this.ExpandWbsTreeNodeButton.Click += new EventHandler(this.ExpandWbsTreeNodeButton_Click);
            // 
            // CollapseWbsTreeNodeButton
            // 
            this.CollapseWbsTreeNodeButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.CollapseWbsTreeNodeButton.Image = (Image)resources.GetObject("CollapseWbsTreeNodeButton.Image");
            this.CollapseWbsTreeNodeButton.ImageTransparentColor = Color.Magenta;
            this.CollapseWbsTreeNodeButton.Name = "CollapseWbsTreeNodeButton";
            this.CollapseWbsTreeNodeButton.Size = new Size(24, 27);
            this.CollapseWbsTreeNodeButton.Text = "折叠节点";
            this.CollapseWbsTreeNodeButton.Click += new EventHandler(this.CollapseWbsTreeNodeButton_Click);
            // 
            // UpNodeToolStripButton
            // 
            this.UpNodeToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.UpNodeToolStripButton.Image = Properties.Resources.arrow_up_blue;
            this.UpNodeToolStripButton.ImageTransparentColor = Color.Magenta;
            this.UpNodeToolStripButton.Name = "UpNodeToolStripButton";
            this.UpNodeToolStripButton.Size = new Size(24, 27);
            this.UpNodeToolStripButton.Text = "上移节点";
            this.UpNodeToolStripButton.Click += new EventHandler(this.UpNodeToolStripButton_Click);
            // 
            // DownNodeToolStripButton
            // 
            this.DownNodeToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.DownNodeToolStripButton.Image = Properties.Resources.arrow_down_blue;
            this.DownNodeToolStripButton.ImageTransparentColor = Color.Magenta;
            this.DownNodeToolStripButton.Name = "DownNodeToolStripButton";
            this.DownNodeToolStripButton.Size = new Size(24, 27);
            this.DownNodeToolStripButton.Text = "下移节点";
            this.DownNodeToolStripButton.Click += new EventHandler(this.DownNodeToolStripButton_Click);
            // 
            // LeftNodeToolStripButton
            // 
            this.LeftNodeToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.LeftNodeToolStripButton.Image = Properties.Resources.arrow_left_blue;
            this.LeftNodeToolStripButton.ImageTransparentColor = Color.Magenta;
            this.LeftNodeToolStripButton.Name = "LeftNodeToolStripButton";
            this.LeftNodeToolStripButton.Size = new Size(24, 27);
            this.LeftNodeToolStripButton.Text = "左移节点";
            this.LeftNodeToolStripButton.Click += new EventHandler(this.LeftNodeToolStripButton_Click);
            // 
            // RightNodeToolStripButton
            // 
            this.RightNodeToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.RightNodeToolStripButton.Image = Properties.Resources.arrow_right_blue;
            this.RightNodeToolStripButton.ImageTransparentColor = Color.Magenta;
            this.RightNodeToolStripButton.Name = "RightNodeToolStripButton";
            this.RightNodeToolStripButton.Size = new Size(24, 27);
            this.RightNodeToolStripButton.Text = "右移节点";
            this.RightNodeToolStripButton.Click += new EventHandler(this.RightNodeToolStripButton_Click);
            // 
            // ToolStripSeparator
            // 
            this.ToolStripSeparator.Name = "ToolStripSeparator";
            this.ToolStripSeparator.Size = new Size(6, 30);
            // 
            // ReloadToolButton
            // 
            this.ReloadToolButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ReloadToolButton.Image = (Image)resources.GetObject("ReloadToolButton.Image");
            this.ReloadToolButton.ImageTransparentColor = Color.Magenta;
            this.ReloadToolButton.Name = "ReloadToolButton";
            this.ReloadToolButton.Size = new Size(24, 27);
            this.ReloadToolButton.Text = "刷新数据";
            this.ReloadToolButton.Click += new EventHandler(this.ReloadToolButton_Click);
            // 
            // WbsMenu
            // 
            this.WbsMenu.Items.AddRange(new ToolStripItem[] {
                this.SameLevelAddFolderMenuItem,
                this.AddFolderMenuItem,
                this.MenuStripSeparator,
                this.ImportMenuItem,
                this.CopyFolderMenuItem,
                this.PasteFolderMenuItem,
                this.DeleteNodesMenuItem,
                this.EditNodeNameMenuItem});
            this.WbsMenu.Name = "ProjectContextMenuStrip";
            this.WbsMenu.Size = new Size(125, 164);
            this.WbsMenu.Opening += new System.ComponentModel.CancelEventHandler(this.WbsMenu_Opening);
            // 
            // SameLevelAddFolderMenuItem
            // 
            this.SameLevelAddFolderMenuItem.Name = "SameLevelAddFolderMenuItem";
            this.SameLevelAddFolderMenuItem.Size = new Size(180, 22);
            this.SameLevelAddFolderMenuItem.Text = "同级新建";
            this.SameLevelAddFolderMenuItem.Visible = false;
            this.SameLevelAddFolderMenuItem.Click += new EventHandler(this.SameLevelAddFolderMenuItem_Click);
            // 
            // AddFolderMenuItem
            // 
            this.AddFolderMenuItem.Name = "AddFolderMenuItem";
            this.AddFolderMenuItem.Size = new Size(180, 22);
            this.AddFolderMenuItem.Text = "下级新建";
            this.AddFolderMenuItem.Visible = false;
            this.AddFolderMenuItem.Click += new EventHandler(this.AddFolderMenuItem_Click);
            // 
            // MenuStripSeparator
            // 
            this.MenuStripSeparator.Name = "MenuStripSeparator";
            this.MenuStripSeparator.Size = new Size(177, 6);
            this.MenuStripSeparator.Visible = false;
            // 
            // ImportMenuItem
            // 
            this.ImportMenuItem.Name = "ImportMenuItem";
            this.ImportMenuItem.Size = new Size(180, 22);
            this.ImportMenuItem.Text = "导入表格";
            this.ImportMenuItem.Visible = false;
            this.ImportMenuItem.Click += new EventHandler(this.ImportMenuItem_Click);
            // 
            // CopyFolderMenuItem
            // 
            this.CopyFolderMenuItem.Name = "CopyFolderMenuItem";
            this.CopyFolderMenuItem.Size = new Size(180, 22);
            this.CopyFolderMenuItem.Text = "复制";
            this.CopyFolderMenuItem.Visible = false;
            this.CopyFolderMenuItem.Click += new EventHandler(this.CopyFolderMenuItem_Click);
            // 
            // PasteFolderMenuItem
            // 
            this.PasteFolderMenuItem.Name = "PasteFolderMenuItem";
            this.PasteFolderMenuItem.Size = new Size(180, 22);
            this.PasteFolderMenuItem.Text = "粘贴";
            this.PasteFolderMenuItem.Visible = false;
            this.PasteFolderMenuItem.Click += new EventHandler(this.PasteFolderMenuItem_Click);
            // 
            // DeleteNodesMenuItem
            // 
            this.DeleteNodesMenuItem.Name = "DeleteNodesMenuItem";
            this.DeleteNodesMenuItem.Size = new Size(180, 22);
            this.DeleteNodesMenuItem.Text = "删除";
            this.DeleteNodesMenuItem.Visible = false;
            this.DeleteNodesMenuItem.Click += new EventHandler(this.DeleteNodesMenuItem_Click);
            // 
            // EditNodeNameMenuItem
            // 
            this.EditNodeNameMenuItem.Name = "EditNodeNameMenuItem";
            this.EditNodeNameMenuItem.Size = new Size(180, 22);
            this.EditNodeNameMenuItem.Text = "重命名";
            this.EditNodeNameMenuItem.Visible = false;
            this.EditNodeNameMenuItem.Click += new EventHandler(this.EditNodeNameMenuItem_Click);
            // 
            // WbsTreeViewNodeImageList
            // 
            this.WbsTreeViewNodeImageList.ImageStream = (ImageListStreamer)resources.GetObject("WbsTreeViewNodeImageList.ImageStream");
            this.WbsTreeViewNodeImageList.TransparentColor = Color.Transparent;
            this.WbsTreeViewNodeImageList.Images.SetKeyName(0, "Bu");
            this.WbsTreeViewNodeImageList.Images.SetKeyName(1, "Zhi");
            this.WbsTreeViewNodeImageList.Images.SetKeyName(2, "Xiang");
            this.WbsTreeViewNodeImageList.Images.SetKeyName(3, "Jian");
            this.WbsTreeViewNodeImageList.Images.SetKeyName(4, "Shi");
            this.WbsTreeViewNodeImageList.Images.SetKeyName(5, "Folder");
            // 
            // WbsTreeView
            // 
            this.WbsTreeView.ContextMenuStrip = this.WbsMenu;
            this.WbsTreeView.CurrentNodeBackColor = SystemColors.Highlight;
            this.WbsTreeView.CurrentNodeFontStyle = FontStyle.Regular;
            this.WbsTreeView.DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.WbsTreeView.HideSelection = false;
            this.WbsTreeView.ImageIndex = 0;
            this.WbsTreeView.ImageList = this.WbsTreeViewNodeImageList;
            this.WbsTreeView.Location = new Point(25, 14);
            this.WbsTreeView.Name = "WbsTreeView";
            this.WbsTreeView.SelectedImageIndex = 0;
            this.WbsTreeView.Size = new Size(225, 244);
            this.WbsTreeView.TabIndex = 6;
            this.WbsTreeView.TreeNodeChanged += new MyTreeView.TreeNodeChangedHandle(this.WbsTreeView_TreeNodeChanged);
            this.WbsTreeView.Click += new EventHandler(this.WbsTreeView_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.WbsTreeView);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 30);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(800, 420);
            this.panel2.TabIndex = 9;
            // 
            // WbsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.TopPanel);
            this.Name = "WbsForm";
            this.Text = "WbsForm";
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.WbsTool.ResumeLayout(false);
            this.WbsTool.PerformLayout();
            this.WbsMenu.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
