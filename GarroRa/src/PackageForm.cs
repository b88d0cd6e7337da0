/*
 * Shows a project's table packages as a tree. Packages nest by ParentId, and each package lists
 * template nodes (UniteMbNodeModel) that are fetched one at a time through the command sender.
 * GetAndFillData loads the package list, either from an encrypted cache file kept per data version
 * or from the server. FillData then chooses which packages to show, and BindTreeView builds the
 * nodes: either one level with loading placeholders that BeforeExpand fills in on demand, or the
 * whole tree at once. A second tree, in the collapsible right panel, holds only packages that have
 * tables plus their ancestors. Selecting a node opens a detail page or a read-only cell through
 * commands, and the form also answers bus commands and events that reload, search or query the
 * current selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using NortaNia.Models;
using SyroRex;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Events;
using SyroRex.Exceptions;
using SyroRex.Extensions;
using SyroRex.Logging;
using SyroRex.Securitys;
using SyroRex.Services;
using SyroRex.Utils;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.Forms;
using SyroRex.WinForm.UserControls;
using NYAppCommon.Commands.CenterForms;
using GarroRa.Commands;
using GarroRa.Commands.Apis.TablePackages;
using GarroRa.Commands.GuiFans;
using GarroRa.Commands.Lis;
using GarroRa.Commands.Mains;
using GarroRa.Commands.Mbs;
using GarroRa.Commands.PageUrls;
using GarroRa.Commands.Remark;
using GarroRa.Commands.TablePackage;
using GarroRa.Commands.UnitProjects;
using GarroRa.Events.Mains;
using GarroRa.Events.Packages;
using GarroRa.Events.UnitProjects;
using GarroRa.Forms.Common;
using GarroRa.Forms.Default;
using GarroRa.Models;
using GarroRa.Services;
using GarroRa.Utils;
using YCCPApp.Commands.TablePackage;

namespace GarroRa.Forms
{
    public partial class PackageForm : Form,
        ICommandHandler<GetTablePackageHasTableCommand>,
        ICommandHandler<RefreshDataCommand>,
        ICommandHandler<LoadDataIfNotCommand>,
        ICommandHandler<GetCurrentPackageItemsCommand>,
        ICommandHandler<SearchPackageCommand>,
        ICommandHandler<ShowPackageNodeByIdCommand>,
        ICommandHandler<StartAddingPackageCommand>,
        ICommandHandler<GetCurrentTablePackageCommand>,
        IEventHandler<ChangeTablePackageUsedCountEvent>,
        IEventHandler<RefreshDataEvent>,
        IEventHandler<OpenUnitProjectEvent>,
        IEventHandler<OpenSearchFormEvent>
    {
        /// <summary>
        /// ImageList key that every package node and every loading placeholder uses for both the
        /// normal and the selected image. Template nodes take keys built from their node type
        /// instead.
        /// </summary>
        private const string FolderImageKey = "Folder2";
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;

        private ILog _log;
        /// <summary>
        /// Together with the server's data version, this selects the cache file that GetAndFillData
        /// reads or writes.
        /// </summary>
        private long _projectId;
        private bool _isManager;
        private bool _isTemplate;

        /// <summary>
        /// The full package list from the last load. Parent lookups, the has-table gathering and
        /// the dialogs all read it. It stays null until a load has finished, and FillHasTableData
        /// returns early while it is null.
        /// </summary>
        private List<TablePackageModel> _packages;
        /// <summary>
        /// The subset that the last FillData chose to show. BeforeExpand and the expand button take
        /// children only from this list, so a package that is not in it never appears under its
        /// parent. In All mode it is the very same list object as _packages.
        /// </summary>
        private List<TablePackageModel> _fillPackages;
        /// <summary>
        /// The node whose content is open in the center area. The open command's AfterOpenAction
        /// sets it and its BeforeCloseAction clears it, so PackageTreeView_TreeNodeChanged can skip
        /// reopening a node that is already shown.
        /// </summary>
        private TreeNode _centerFormOpenNode;
        /// <summary>
        /// Reset to false by whichever of the main tree's BeforeCollapse or BeforeExpand handlers
        /// fires first after being set.
        /// </summary>
        private bool _stopCurrentMBNodeCollapseOrExpandOnce = false;
        private bool _stopHasTableNodeCollapseOrExpandOnce = false;
        /// <summary>
        /// Callers set this to true around a GetAndFillData or FillData call and back to false
        /// afterwards. BindTreeView reads it to add one loading placeholder under each root instead
        /// of building the root's whole subtree.
        /// </summary>
        private bool _isFirst = false;
        /// <summary>
        /// True once the main tree has been rebuilt in full for search or for the has-table view.
        /// Every full reload sets it back to false, so the next search or has-table request
        /// rebuilds the tree again.
        /// </summary>
        private bool _isAllLoaded = false;
        /// <summary>
        /// Id of the package or template node that was last opened. Package ids and template ids
        /// share this one field, so the used-count handler matches it against nodes of either kind.
        /// </summary>
        private long _currentSelectedNodeId = 0;
        /// <summary>
        /// The mode of the last fill. The two node-mapping methods read it and add used counts to
        /// node texts only in HadTable mode.
        /// </summary>
        private FillType _fillType;
        /// <summary>
        /// One search dialog is kept and reused until it is disposed; see OpenSearchForm.
        /// </summary>
        private SearchPackageDialog _searchForm;

        /// <summary>
        /// Sets up the initial layout and the permission-dependent controls. Loading the data waits
        /// for the Shown event.
        /// </summary>
        public PackageForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, long projectId, bool isManager, bool isTemplate)
        {
            InitializeComponent();
            // Panel2 holds the has-table tree. It stays collapsed until the has-table button opens
            // it.
            PackageSplitContainer.Panel2Collapsed = true;
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            // The logger is passed to every ProgressTaskForm.Start call in this form.
            _log = logFactory.Create<PackageForm>();
            _projectId = projectId;
            _isManager = isManager;
            _isTemplate = isTemplate;
            // The tree and the get-packages link both fill panel1 and both start hidden. The load
            // paths then show one or the other, depending on whether any packages exist.
            PackageTreeView.Dock = DockStyle.Fill;
            PackageTreeView.Visible = false;
            GetOfficialPackageToolLabel.Dock = DockStyle.Fill;
            GetOfficialPackageToolLabel.Visible = false;

            // These buttons are enabled from the login state and not from the isManager argument.
            // The click handlers check the same flag again before acting.
            ManageToolButton.Enabled = ClientLoginType.IsManager;
            GetOfficialPackageToolButton.Enabled = ClientLoginType.IsManager;
            PlannedDateToolButton.Enabled = ClientLoginType.IsManager;
            GetOfficialPackageToolLabel.Enabled = ClientLoginType.IsManager;

            // In read-only mode the context menu is disabled for both trees, because they share
            // it. OpenUnitProjectEvent later sets this again from the same flag.
            if (ClientLoginType.ReadOnly)
            {
                PackageMenu.Enabled = false;
            }
            AddPrintMenuItem();
        }

        /// <summary>
        /// Builds the tree node for a package. Name is the id as text, and Tag holds the model that
        /// every handler casts back. In HadTable mode the text gets a used count: a package named
        /// "Base" with count 3 shows "Base(3)", and with count 0 it shows just "Base".
        /// </summary>
        private TreeNode MappingNodeTreeNode(TablePackageModel package)
        {
            var node = new TreeNode();
            if (_fillType == FillType.HadTable)
            {
                // One GetTablePackageUsedCountCommand is sent per package node, so a has-table
                // fill costs one round trip per package it shows.
                var count = _commandSender.SendAndGetResult<int, GetTablePackageUsedCountCommand>(new GetTablePackageUsedCountCommand { TablePackeageId = package.Id }, m => m.ReturnCount);
                if (count > 0)
                {
                    node.Text = package.Name + string.Format("({0})", count);
                }
                else
                {
                    node.Text = package.Name;
                }
            }
            else
            {
                node.Text = package.Name;
            }


            node.Name = package.Id.ToString();
            node.Tag = package;
            node.ImageKey = FolderImageKey;
            node.SelectedImageKey = FolderImageKey;
            return node;
        }

        /// <summary>
        /// Builds the tree node for a template item under the package with id tablePackageId. In
        /// HadTable mode the count is asked for the package and node pair together, so the same
        /// template under two packages can show a different count in each.
        /// </summary>
        private TreeNode MappingMbNodeTreeNode(UniteMbNodeModel mbNode, long tablePackageId)
        {
            var node = new TreeNode();
            if (_fillType == FillType.HadTable)
            {
                var count = _commandSender.SendAndGetResult<int, GetTablePackageUsedCountCommand>(new GetTablePackageUsedCountCommand { TablePackeageId = tablePackageId, MbNodeId = mbNode.Id }, m => m.ReturnCount);
                if (count > 0)
                {
                    node.Text = mbNode.Title + string.Format("({0})", count);
                }
                else
                {
                    node.Text = mbNode.Title;
                }
            }
            else
            {
                node.Text = mbNode.Title;
            }

            // The "mbnode_" prefix keeps template node names apart from package node names, which
            // are bare ids.
            node.Name = string.Format("mbnode_{0}", mbNode.Id);
            node.Tag = mbNode;
            // The image key must match an entry in PackageTreeViewNodeImageList. Official
            // templates use the NodeType name as their key, and other templates use the same name
            // prefixed with "Self". For example, a non-official node whose type prints as "Jian"
            // gets the key "SelfJian".
            if (mbNode.OfficialMb)
            {
                node.ImageKey = mbNode.NodeType.ToString();
                node.SelectedImageKey = mbNode.NodeType.ToString();
            }
            else
            {
                node.ImageKey = "Self" + mbNode.NodeType.ToString();
                node.SelectedImageKey = "Self" + mbNode.NodeType.ToString();
            }
            return node;
        }

        /// <summary>
        /// Creates the placeholder child that gives an unexpanded package its expand glyph.
        /// BeforeExpand recognises it by the Tag string "loading". The tick-based Name gives each
        /// placeholder its own key.
        /// </summary>
        private TreeNode MappingLoadingNodeTreeNode()
        {
            var node = new TreeNode();
            node.Text = "加载中...";
            node.Name = string.Format("load_{0}", DateTime.Now.Ticks);
            node.Tag = "loading";
            node.ImageKey = FolderImageKey;
            node.SelectedImageKey = FolderImageKey;
            return node;
        }

        /// <summary>
        /// Adds the sub-packages of parentNode, found in infos, depth first. Each sub-package is
        /// followed by its template nodes and then, by recursion, its own sub-packages. Packages
        /// whose id is in listTablePackageIds are left out together with their whole subtree. The
        /// method returns false as soon as the progress callback says to stop, and every level of
        /// the recursion then returns false too, so a partial tree remains.
        /// </summary>
        private bool BindChildTreeViewAndContinue(TreeNode parentNode, List<TablePackageModel> infos, XFunc<bool> addOneReportAndCheckContinume, List<string> listTablePackageIds)
        {
            var parentNodeTag = (TablePackageModel)parentNode.Tag;
            // Only packages in infos are searched, so under a filtered fill a child that is not in
            // the subset is never shown. Children are ordered by SortNo and then by Id through the
            // OrderBy overload used here.
            var children = infos.FindAll(m => m.ParentId == parentNodeTag.Id).OrderBy(m => m.SortNo, true, m => m.Id, true);
            foreach (var child in children)
            {
                var node = MappingNodeTreeNode(child);
                // A null or empty id list means nothing is hidden and every child is added.
                if (listTablePackageIds?.Count>0)
                {
                    if (listTablePackageIds.Contains(child.Id.ToString()) == false)
                    {
                        this.Invoke(() =>
                        {
                            parentNode.Nodes.Add(node);
                        });
                    }
                    else
                    {
                        // Skipping here also skips the hidden package's templates, its descendants
                        // and its progress tick.
                        continue;
                    }
                }
                else
                {
                    this.Invoke(() =>
                    {
                        parentNode.Nodes.Add(node);
                    });

                }


                // One GetMbNodeInfoCommand is sent per item. Items whose info comes back null get
                // no node.
                foreach (var item in child.Items)
                {
                    var mbNodeInfo = _commandSender.SendAndGetResult<UniteMbNodeModel, GetMbNodeInfoCommand>(new GetMbNodeInfoCommand
                    {
                        MbNodeId = item.MbNodeId,
                        OfficialMb = item.OfficialMb
                    }, m => m.ReturnInfo);
                    if (mbNodeInfo != null)
                    {
                        var mbNode = MappingMbNodeTreeNode(mbNodeInfo, child.Id);
                        this.Invoke(new XAction(() =>
                        {
                            node.Nodes.Add(mbNode);
                        }));
                    }
                }

                // Progress counts packages only, once each, after the package's templates are
                // added. Template nodes never count.
                if (!addOneReportAndCheckContinume())
                {
                    return false;
                }

                if (!this.BindChildTreeViewAndContinue(node, infos, addOneReportAndCheckContinume, listTablePackageIds))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the roots of the main tree from infos. In lazy mode (_isFirst) each root gets
        /// only a placeholder; otherwise each root gets its full subtree and its templates. The
        /// progress closure reports in steps of about one percent. With 250 packages
        /// percentOneAmount is 2, so reports go out at 2, 4, 6 and so on. With fewer than 100 it is
        /// 0, so every package reports. A report also goes out once addAmount reaches total.
        /// </summary>
        private void BindTreeView(List<TablePackageModel> infos, XFunc<bool, int, int> progressReportAndCheckContinue)
        {
            var addAmount = 0;
            var total = infos.Count;
            var percentOneAmount = total / 100;
            var lastReportIndex = 0;
            XFunc<bool> addOneReportAndCheckContinume = () =>
            {
                addAmount++;
                if (addAmount >= total || (addAmount - lastReportIndex) >= percentOneAmount)
                {
                    lastReportIndex = addAmount;
                    return progressReportAndCheckContinue(addAmount, total);
                }

                return true;
            };

            // The hidden-id list is read once for this bind, the same way ReadHiddenPackageIds
            // reads it.
            string filePath= PathUtils.GetTablePackageIdsFilePath();
            string filestr = File.Exists(filePath) ? File.ReadAllText(filePath) : "";
            var listTablePackageIds= JsonUtils.DeserializeObject<List<string>>(filestr);

            var roots = infos.FindAll(m => !m.ParentId.HasValue).OrderBy(m => m.SortNo, true, m => m.Id, true);
            // The get-packages link is shown when the filled set has no roots, for example when a
            // keyword or has-table filter matched nothing at top level.
            if (roots?.Count >0)
            {
                this.Invoke(() =>
                {
                    GetOfficialPackageToolLabel.Visible = false;
                });
               
            }
            else
            {
                this.Invoke(() =>
                {
                    GetOfficialPackageToolLabel.Visible = true;
                });
            }

            // Hidden roots are skipped in the same way as hidden children in
            // BindChildTreeViewAndContinue.
            foreach (var root in roots)
            {
                var node = MappingNodeTreeNode(root);
                if (listTablePackageIds?.Count >0)
                {
                    if (listTablePackageIds.Contains(root.Id.ToString()) == false)
                    {
                        this.Invoke(() =>
                        {
                            PackageTreeView.Nodes.Add(node);
                        });
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    this.Invoke(() =>
                    {
                        PackageTreeView.Nodes.Add(node);
                    });

                }


                // The root is counted as soon as it is added. If cancelled, the remaining roots
                // are never added.
                if (!addOneReportAndCheckContinume())
                {
                    return;
                }

                // In lazy mode the root gets neither children nor templates here. BeforeExpand
                // replaces the placeholder with both when the root is first expanded.
                if (this._isFirst)
                {
                    var loadingNode = MappingLoadingNodeTreeNode();
                    this.Invoke(new XAction(() => node.Nodes.Add(loadingNode)));
                }
                else
                {
                    // Here the subtree is added before the root's own templates, so under a root
                    // the sub-packages come first, while deeper packages list their templates
                    // before their sub-packages.
                    if (!BindChildTreeViewAndContinue(node, infos, addOneReportAndCheckContinume, listTablePackageIds))
                    {
                        return;
                    }

                    if (root.Items?.Count > 0)
                    {

                        foreach (var item in root.Items)
                        {
                            var mbNodeInfo = _commandSender.SendAndGetResult<UniteMbNodeModel, GetMbNodeInfoCommand>(new GetMbNodeInfoCommand
                            {
                                MbNodeId = item.MbNodeId,
                                OfficialMb = item.OfficialMb
                            }, m => m.ReturnInfo);
                            if (mbNodeInfo != null)
                            {
                                var mbNode = MappingMbNodeTreeNode(mbNodeInfo, root.Id);
                                this.Invoke(new XAction(() =>
                                {
                                    node.Nodes.Add(mbNode);
                                }));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills one existing package node with its templates and then its full subtree, leaving
        /// out hidden packages. The expand button calls it after clearing the node. If parentNode's
        /// Tag is not a package, nothing is added.
        /// </summary>
        private void BindChildTreeView(TreeNode parentNode, List<TablePackageModel> infos, XFunc<bool, int, int> progressReportAndCheckContinue)
        {
            var addAmount = 0;
            var total = infos.Count;
            var percentOneAmount = total / 100;
            var lastReportIndex = 0;
            XFunc<bool> addOneReportAndCheckContinume = () =>
            {
                addAmount++;
                if (addAmount >= total || (addAmount - lastReportIndex) >= percentOneAmount)
                {
                    lastReportIndex = addAmount;
                    return progressReportAndCheckContinue(addAmount, total);
                }

                return true;
            };

            // A template node or a placeholder fails this cast and leaves the method without
            // adding anything.
            var nodeTag = parentNode.Tag as TablePackageModel;
            if (nodeTag != null)
            {
                if (nodeTag.Items?.Count > 0)
                {
                    foreach (var item in nodeTag.Items)
                    {
                        var mbNodeInfo = _commandSender.SendAndGetResult<UniteMbNodeModel, GetMbNodeInfoCommand>(new GetMbNodeInfoCommand
                        {
                            MbNodeId = item.MbNodeId,
                            OfficialMb = item.OfficialMb
                        }, m => m.ReturnInfo);
                        if (mbNodeInfo != null)
                        {
                            var mbNode = MappingMbNodeTreeNode(mbNodeInfo, nodeTag.Id);
                            this.Invoke(new XAction(() =>
                            {
                                parentNode.Nodes.Add(mbNode);
                            }));
                        }
                    }
                }

                if (!BindChildTreeViewAndContinue(parentNode, infos, addOneReportAndCheckContinume, ReadHiddenPackageIds()))
                {
                    return;
                }
            }


        }

        /// <summary>The ids of the packages the hidden-id file lists (PackageSetting writes it); null without the file.</summary>
        private static List<string> ReadHiddenPackageIds()
        {
            var filePath = PathUtils.GetTablePackageIdsFilePath();
            return JsonUtils.DeserializeObject<List<string>>(File.Exists(filePath) ? File.ReadAllText(filePath) : "");
        }

        /// <summary>
        /// Builds the right-hand tree from the has-table subset in the same way as the full
        /// BindTreeView, with three differences: it never uses placeholders, it passes no hidden-id
        /// list so hidden packages still appear, and it never touches the get-packages link. Its
        /// progress closure follows the same one-percent rule.
        /// </summary>
        private void BindHasTableTreeView(List<TablePackageModel> infos, XFunc<bool, int, int> progressReportAndCheckContinue)
        {
            var addAmount = 0;
            var total = infos.Count;
            var percentOneAmount = total / 100;
            var lastReportIndex = 0;
            XFunc<bool> addOneReportAndCheckContinume = () =>
            {
                addAmount++;
                if (addAmount >= total || (addAmount - lastReportIndex) >= percentOneAmount)
                {
                    lastReportIndex = addAmount;
                    return progressReportAndCheckContinue(addAmount, total);
                }

                return true;
            };
            var roots = infos.FindAll(m => !m.ParentId.HasValue).OrderBy(m => m.SortNo, true, m => m.Id, true);
            foreach (var root in roots)
            {
                var node = MappingNodeTreeNode(root);

                // Root nodes are added through Invoke, just like the child nodes further down.
                this.Invoke(new XAction(() =>
                {
                    PackageForHasTableTreeView.Nodes.Add(node);
                }));

                if (!addOneReportAndCheckContinume())
                {
                    return;
                }

                if (!BindChildTreeViewAndContinue(node, infos, addOneReportAndCheckContinume, null))
                {
                    return;
                }

                if (root.Items?.Count > 0)
                {

                    foreach (var item in root.Items)
                    {
                        var mbNodeInfo = _commandSender.SendAndGetResult<UniteMbNodeModel, GetMbNodeInfoCommand>(new GetMbNodeInfoCommand
                        {
                            MbNodeId = item.MbNodeId,
                            OfficialMb = item.OfficialMb
                        }, m => m.ReturnInfo);
                        if (mbNodeInfo != null)
                        {
                            var mbNode = MappingMbNodeTreeNode(mbNodeInfo, root.Id);
                            this.Invoke(new XAction(() =>
                            {
                                node.Nodes.Add(mbNode);
                            }));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the ParentId links through _packages and returns the ancestors with the root
        /// first. For C under B under A, it returns [A, B]. A root returns null. If a parent id has
        /// no match, the walk stops there: when B's parent is missing, C gets just [B].
        /// </summary>
        private List<TablePackageModel> GetParentNodes(TablePackageModel node)
        {
            if (node.ParentId.HasValue)
            {
                var pNode = _packages.Find(m => m.Id == node.ParentId);
                if (pNode != null)
                {
                    // The recursive call returns null for a top-level parent, so a new list is
                    // started before the parent is appended.
                    var parents = this.GetParentNodes(pNode) ?? new List<TablePackageModel>();
                    parents.Add(pNode);
                    return parents;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets _fillType first, because node mapping reads it during the bind. It then clears the
        /// main tree, picks _fillPackages for the mode and rebuilds inside a progress task. The
        /// Keywords mode needs non-empty keywords. An unknown mode throws before anything is bound,
        /// but after the tree has been cleared.
        /// </summary>
        private void FillData(FillType fillType, string keywords = null)
        {
            this._fillType = fillType;
            if (fillType == FillType.Keywords)
            {
                if (string.IsNullOrEmpty(keywords))
                {
                    throw new ArgumentNullException("keywords");
                }
            }

            this.Invoke(new XAction(() =>
            {
                PackageTreeView.Nodes.Clear();
            }));
            switch (fillType)
            {
                // Gathers the packages whose ids the server reports, plus each one's ancestors,
                // and keeps each package once. A match C with ancestors A and B yields [C, A, B],
                // so ancestors follow the packages that pulled them in, and later matches reuse
                // ancestors that are already present.
                case FillType.HadTable:

                    this._fillPackages = new List<TablePackageModel>();
                    var tablePackageIds = this._commandSender.SendAndGetResult<List<long>, GetInfoTablePackageIdsCommand>(new GetInfoTablePackageIdsCommand(), m => m.ReturnTablePackageIds);

                    // A null id list matches nothing, which leaves the fill empty.
                    var nodes = this._packages.FindAll(m => tablePackageIds?.Contains(m.Id) ?? false);
                    foreach (var node in nodes)
                    {
                        if (!this._fillPackages.Contains(node))
                        {
                            this._fillPackages.Add(node);
                        }

                        var parents = this.GetParentNodes(node);
                        if (parents?.Count > 0)
                        {
                            foreach (var parent in parents)
                            {
                                if (!this._fillPackages.Contains(parent))
                                {
                                    this._fillPackages.Add(parent);
                                }
                            }
                        }
                    }
                    break;
                case FillType.Keywords:
                    this._fillPackages = new List<TablePackageModel>();
                    // This is a case-sensitive, current-culture substring match on the package
                    // name only, not on template titles.
                    var matchedPackages = this._packages.FindAll(m => m.Name.IndexOf(keywords) >= 0);
                    foreach (var node in matchedPackages)
                    {
                        if (!this._fillPackages.Contains(node))
                        {
                            this._fillPackages.Add(node);
                        }

                        var parents = this.GetParentNodes(node);
                        if (parents?.Count > 0)
                        {
                            foreach (var parent in parents)
                            {
                                if (!this._fillPackages.Contains(parent))
                                {
                                    this._fillPackages.Add(parent);
                                }
                            }
                        }
                    }
                    break;
                case FillType.All:
                    // The full list is shared by reference, not copied, so later changes to
                    // _packages show up here too.
                    this._fillPackages = this._packages;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("fillType");
            }

            // With an empty fill no progress task runs, so the main tree stays cleared and the
            // get-packages link is not updated.
            if ((this._fillPackages?.Count) > 0)
            {
                ProgressTaskForm.Start("正在加载工序所有节点,请稍候...",
                    false,
                    delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form f)
                    {
                        progressReport(-1, "");
                        // Published with Package set to null, so listeners learn that no package
                        // is selected before the tree is rebuilt.
                        this._eventPublisher.Publish(new ChangePackageNodeEvent()
                        {
                            DateTime = DateTime.Now,
                            Package = null
                        });

                        // The tree is hidden while nodes are added and shown again once the bind
                        // returns, whether it finished or was cancelled.
                        this.Invoke(new XAction(() =>
                        {
                            this.PackageTreeView.Visible = false;
                        }));
                        // The callback ignores the counts and only turns a cancel request into a
                        // stop.
                        this.BindTreeView(this._fillPackages, delegate (int current, int total)
                        {
                            if (checkCancel())
                            {
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        });
                        this.Invoke(new XAction(() =>
                        {
                            this.PackageTreeView.Visible = true;
                        }));
                        progressReport(100, "");
                    },
                    null,
                    null,
                    null,
                    this._log);
            }
        }

        /// <summary>
        /// Rebuilds the right-hand tree from the packages that have tables, plus their ancestors,
        /// gathered the same way as FillData's HadTable case. It does not set _fillType.
        /// HadTableToolButton_Click and the used-count handler set it to HadTable first, so node
        /// texts carry counts. The bind runs without a progress dialog, always continues, and
        /// finishes by expanding every node.
        /// </summary>
        private void FillHasTableData()
        {
            if (_packages == null)
            {
                return;
            }

            this.Invoke(new XAction(() =>
            {
                PackageForHasTableTreeView.Nodes.Clear();
            }));

            var nodes = new List<TablePackageModel>();
            // The same server query as the HadTable fill. A null result matches nothing.
            var tablePackageIds = this._commandSender.SendAndGetResult<List<long>, GetInfoTablePackageIdsCommand>(new GetInfoTablePackageIdsCommand(), m => m.ReturnTablePackageIds);
            var packagesWithTables = this._packages.FindAll(m => tablePackageIds?.Contains(m.Id) ?? false);
            foreach (var node in packagesWithTables)
            {
                if (!nodes.Contains(node))
                {
                    nodes.Add(node);
                }

                var parents = this.GetParentNodes(node);
                if (parents?.Count > 0)
                {
                    foreach (var parent in parents)
                    {
                        if (!nodes.Contains(parent))
                        {
                            nodes.Add(parent);
                        }
                    }
                }
            }

            // When no package has tables, the right tree stays empty after the clear above.
            if (!(nodes?.Count>0))
            {
                return;
            }
            
            this.BindHasTableTreeView(nodes, delegate (int current, int total)
            {
                return true;
            });
            this.Invoke(new XAction(() =>
            {
                PackageForHasTableTreeView.ExpandAll();
            }));


        }

        /// <summary>
        /// Reloads the package list and then rebuilds the main tree. The data version from the
        /// server picks the cache path, so a new version reads a new file and an unchanged version
        /// reuses the file written earlier. On a cache miss the list is fetched, mapped to the
        /// local model, encrypted and saved. The tree or the get-packages link is then shown
        /// depending on the count, and the delegate passed after the work delegate refills the tree
        /// with FillType.All.
        /// </summary>
        private void GetAndFillData(string title="加载工序")
        {
            // Sent before the package list is reloaded.
            this._commandSender.Send(new ReloadSelfMbCommand());
            this.Invoke(new XAction(() =>
            {
                PackageTreeView.Visible = false;
                GetOfficialPackageToolLabel.Visible = false;
            }));
            ProgressTaskForm.Start(title,
                false,
                delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form f)
                {
                    progressReport(-1, "");
                    var dataVersion = 0;
                    dataVersion = this._commandSender.SendAndGetResult<int, GetTablePackageVersionCommand>(new GetTablePackageVersionCommand(), m => m.ReturnTablePackageVersion);
                    var path = PathUtils.GetTablePackageDataFilePath(this._projectId, dataVersion);
                    if (File.Exists(path))
                    {
                        // The cache file is encrypted JSON of the local package model and is read
                        // as UTF-8, matching the way it is written below.
                        var text = SecurityHelper.Decrypt(File.ReadAllText(path, Encoding.UTF8));
                        _packages = JsonUtils.DeserializeObject<List<TablePackageModel>>(text);
                    }
                    else
                    {
                        var packages = _commandSender.SendAndGetResult<List<GetAllTablePackageCommand.TablePackageModel>, GetAllTablePackageCommand>(new GetAllTablePackageCommand(), m => m.ReturnList);
                        // A null server response becomes an empty list. That empty list is then
                        // cached for this version as well, so the same version keeps reading it
                        // from the file.
                        _packages = packages?.Mapping(m => new TablePackageModel
                        {
                            Id = m.Id,
                            Name = m.Name,
                            DBTablePackageId =m.DBTablePackageId,
                            Descript=m.Descript,
                            ParentId = m.ParentId,
                            SortNo = m.SortNo,
                            IsHidden = m.IsHidden,
                            Items = m.Items?.Mapping(m2 => new TablePackageItemModel
                            {
                                OfficialMb = m2.OfficialMb,
                                MbNodeId = m2.MbNodeId,
                                MbFolderName = m2.MbFolderName
                            }),
                            PlannedCompletionDate=m.PlannedCompletionDate
                        }) ?? new List<TablePackageModel>();

                        // The directory is created first, because the cache path may point into a
                        // folder that does not exist yet.
                        var text = SecurityHelper.Encrypt(JsonUtils.SerializeObject(this._packages));
                        IOUtils.CreateDirectoryForFileIfNot(path);
                        File.WriteAllText(path, text, Encoding.UTF8);
                    }

                    // Visibility depends only on whether any packages were loaded, not on the
                    // hidden-id list.
                    this.Invoke(new XAction(() =>
                    {
                        if (_packages?.Count > 0)
                        {
                            PackageTreeView.Visible = true;
                            GetOfficialPackageToolLabel.Visible = false;
                        }
                        else
                        {
                            PackageTreeView.Visible = false;
                            GetOfficialPackageToolLabel.Visible = true;
                        }
                    }));

                    progressReport(100, "");
                },
                delegate (Form form)
                {
                    // Refills with the full list and resets the toolbar to its normal state:
                    // search and has-table buttons shown, show-all hidden, scroll offset at the
                    // top.
                    this.FillData(FillType.All);
                    this.Invoke(new XAction(() =>
                    {
                        this.PackageTreeView.AutoScrollOffset = new Point(0, 0);
                        this.ShowAllToolButton.Visible = false;
                        this.SearchToolButton.Visible = true;
                        this.HadTableToolButton.Visible = true;
                    }));


                },
                null,
                null,
                this._log);
        }

        /// <summary>
        /// Opens whatever a node holds in the center area and tells the other views about it. A
        /// package node opens its details page. A template node opens its cell data read-only, and
        /// editing it offers to create a table. Both record _centerFormOpenNode through the open
        /// and close actions and set _currentSelectedNodeId. Any other Tag, such as the loading
        /// placeholder, throws before anything is sent.
        /// </summary>
        private void OpenNodeContent(TreeNode node)
        {
            NYAppCommon.Commands.CenterForms.OpenInfoCommand openCommand;

            UniteMbNodeModel unitMbNode;

            TablePackageModel package;

            //打开工序信息
            if (node.Tag is TablePackageModel)
            {
                package = (TablePackageModel)node.Tag;
                // The page URL comes from the bus per package, so every open costs one query.
                var url = this._commandSender.SendAndGetResult<string, GetTablePackageDetailsPageCommand>(new GetTablePackageDetailsPageCommand { TablePackageId = package.Id }, m => m.ReturnUrl);
                openCommand = new OpenInfoCommand
                {
                    AfterOpenAction = () =>
                    {
                        this._centerFormOpenNode = node;
                    },
                    BeforeCloseAction = () =>
                    {
                        this._centerFormOpenNode = null;
                    },
                    Infos = new List<OpenInfoCommand.InfoModel>() {
                        new OpenInfoCommand.PageInfoModel
                        {
                            Title = "工序:" +package.Name,
                            Url = url,
                            WebBrowserScriptObject = new WebBrowserScriptExecuter()
                        }
                    }
                };
                // A package open sends the load commands below with no template node.
                unitMbNode = null;
                _currentSelectedNodeId = package.Id;
            }
            //打开工序表格
            else if (node.Tag is UniteMbNodeModel)
            {
                // Runs on double-click or on a key press in the read-only cell. It asks the user
                // whether to create a table, and choosing "1" runs the double-click handler, which
                // returns early in read-only mode and otherwise calls AddTable on the main tree's
                // current node and sets both stop-once flags. Escape maps to the cancel button,
                // "2".
                XAction readonlyAction = () =>
                {
                    ThreadUtils.Execute(this, this._log, this._commandSender, () =>
                    {
                        var result = this.Invoke(() => MessageDialog.ShowMessageAndGetResultCode(this, "当前是模板表格，请新建后才编辑！",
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
                                }));
                        if (result == "1")
                        {
                            this.PackageTreeView_TreeNodeDoubleClick(this.PackageTreeView.CurrentNode, new EventArgs());
                        }
                    });
                };

                // The text is read here so the cell title keeps the label as it was at open time,
                // with any used-count suffix.
                var nodeText = node.Text;
                unitMbNode = (UniteMbNodeModel)node.Tag;
                // The cell bytes are fetched by node id and the official flag, the same pair that
                // GetMbNodeInfoCommand uses.
                var cellContent = this._commandSender.SendAndGetResult<byte[], GetMbNodeCellDataCommand>(new GetMbNodeCellDataCommand { OfficialMb = unitMbNode.OfficialMb, MbNodeId = unitMbNode.Id }, m => m.ReturnCellData);
                package = (TablePackageModel)node.Parent.Tag;
                openCommand = new OpenInfoCommand
                {
                    AfterOpenAction = () =>
                    {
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
                            Title = "工序表格：" + nodeText,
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

                // Template ids go into the same field as package ids; see the field's comment.
                this._currentSelectedNodeId = unitMbNode.Id;
            }
            else
            {
                throw new ArgumentOutOfRangeException("node.Tag");
            }
            //加载
            this._commandSender.Send(openCommand);

            // The load commands for the other modules go out after the open command, with the
            // template node, or null for a package. The remark module is loaded only in enterprise
            // mode.
            this._commandSender.Send(new GarroRa.Commands.GuiFans.LoadDataCommand
            {
                MbNode = unitMbNode
            });

            this._commandSender.Send(new GarroRa.Commands.Lis.LoadDataCommand
            {
                MbNode = unitMbNode
            });
            if (ClientLoginType.IsEnterpriseMode)
            {
                this._commandSender.Send(new GarroRa.Commands.Remark.LoadDataCommand
                {
                    MbNode = unitMbNode
                });
            }



            // Published last, carrying both the package and the template node. For a package node
            // MbNode is null.
            this._eventPublisher.Publish(new ChangePackageNodeEvent
            {
                DateTime = DateTime.Now,
                Package = package,
                MbNode = unitMbNode
            });
        }

        /// <summary>
        /// Starts adding a table for a package. A package node uses itself, with MbNodeType.Folder
        /// as the type. A template node uses its parent package and its own node type. A package
        /// without items raises a BizException shown to the user. Any other Tag throws.
        /// </summary>
        private void AddTable(TreeNode node)
        {
            TablePackageModel package;
            MbNodeType mbType = MbNodeType.Folder;
            if (node.Tag is TablePackageModel)
            {
                package = (TablePackageModel)node.Tag;
            }
            else if (node.Tag is UniteMbNodeModel)
            {
                package = (TablePackageModel)node.Parent.Tag;
                mbType = ((UniteMbNodeModel)node.Tag).NodeType;
            }
            else
            {
                throw new ArgumentOutOfRangeException("node.Tag");
            }

            if (!(package.Items?.Count > 0))
            {
                throw new BizException("该工序未包含表格");
            }

            // The actual adding happens in whichever handler takes ShowAddPackageCommand. This
            // form only supplies the package and the type.
            this._commandSender.Send(new ShowAddPackageCommand
            {
                TablePackage = package,
                MbType = mbType
            });
        }

        /// <summary>
        /// Opens the shared center page. The URL gets "?mode=enterprise" or "?mode=personal"
        /// appended according to the login mode.
        /// </summary>
        private void ShowCenterPage()
        {
            var url = this._commandSender.SendAndGetResult<string, GetCenterPageCommand>(new GetCenterPageCommand(), m => m.ReturnUrl);
            if (ClientLoginType.IsEnterpriseMode)
            {
                url += "?mode=enterprise";
            }
            else
            {
                url += "?mode=personal";
            }
            this._commandSender.Send(new OpenInfoCommand
            {
                Infos = new List<OpenInfoCommand.InfoModel> {
                    new OpenInfoCommand.PageInfoModel
                    {
                        Title = "云上资料",
                        Url = url,
                        WebBrowserScriptObject = new CommonWebBrowserScriptObject(this._commandSender, this._eventPublisher, this, null)
                    }
                }
            });
        }

        /// <summary>
        /// Opens the package management dialog, optionally on one package. When no packages are
        /// loaded it opens the get-packages dialog instead. If the dialog returns Yes, the
        /// has-table panel is closed, telling the other views through ShowHasTableCommand, and the
        /// list is reloaded lazily, which clears _isAllLoaded.
        /// </summary>
        private void OpenPackageManageForm(long? defaultOpenPackageId = null)
        {
            if (!(_packages?.Count > 0))
            {
                this.OpenGetPackageWith3TabsForm();
                return;
            }


            // The currently open templates, official nodes and own nodes are gathered so the
            // management dialog can take them into account.
            var externalMbs = this._commandSender.SendAndGetResult<List<MbModel>, GetOpendMbsCommand>(new GetOpendMbsCommand(), m => m.ReturnMbs);
            var extrenalOpenedMbNodes = this._commandSender.SendAndGetResult<List<MbNodeModel>, GetOpenedMbNodesCommand>(new GetOpenedMbNodesCommand(), m => m.ReturnNodes);
            var extrenalOpenedSelfMbNodes = this._commandSender.SendAndGetResult<List<SelfMbNodeModel>, GetOpenedSelfMbNodesCommand>(new GetOpenedSelfMbNodesCommand(), m => m.ReturnNodes);

            using (var form = new PackageManageForm(this._commandSender, this._eventPublisher, this._logFactory, this._packages, externalMbs, extrenalOpenedMbNodes, extrenalOpenedSelfMbNodes, _isTemplate, defaultOpenPackageId))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                if (form.ShowDialog(this) == DialogResult.Yes)
                {
                    if (!PackageSplitContainer.Panel2Collapsed)
                    {

                        this._commandSender.Send(new ShowHasTableCommand()
                        {
                            HasTable = false,
                            IsMbMode = false,
                        });

                        this.PackageSplitContainer.Panel2Collapsed = true;
                        this.HadTableToolButton.Text = "已做";
                    }

                    // _isFirst is true only for the duration of the GetAndFillData call.
                    this._isFirst = true;
                    this.GetAndFillData("加载工序");
                    this._isFirst = false;

                    this._isAllLoaded = false;
                }
            }
        }

        /// <summary>
        /// 显示官方工序包
        /// </summary>
        private void ShowOfficialPackage()
        {
            // Shows a web page of official packages. When the page calls CopyPackages, the package
            // is saved with BatchAddTablePackageCommand and the list is reloaded straight from the
            // server without rewriting the cache file. The browser is then closed and the main
            // tree is refilled in full.
            var url = this._commandSender.SendAndGetResult<string, GetOfficialPackagePageCommand>(new GetOfficialPackagePageCommand(), m => m.ReturnUrl);
            using (var form = new WebBrowserForm(url))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                form.Size = new Size(800, 500);
                form.CloseFormWhenEsc = true;
                form.SetObjectForScripting(new SelectPackagePageWebBrowserScriptExecuter(form, package =>
                {
                    ProgressTaskForm.Start("复制工序",
                        false,
                        delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form f)
                        {
                            progressReport(-1, null);
                            //保存Package
                            this._commandSender.Send(new BatchAddTablePackageCommand
                            {
                                Packages = new List<BatchAddTablePackageCommand.PackageModel> { package }
                            });
                            //更新Packages
                            progressReport(-1, "重新加载工序");
                            // A null server response becomes an empty list, so _packages is never
                            // left null here.
                            this._packages = this._commandSender.SendAndGetResult<List<GetAllTablePackageCommand.TablePackageModel>, GetAllTablePackageCommand>(new GetAllTablePackageCommand(), m => m.ReturnList)
                                ?.Mapping(m => new TablePackageModel
                                {
                                    Id = m.Id,
                                    DBTablePackageId =m.DBTablePackageId,
                                    Name = m.Name,
                                    Descript= m.Descript,
                                    ParentId = m.ParentId,
                                    SortNo = m.SortNo,
                                    IsHidden = m.IsHidden,
                                    Items = m.Items?.Mapping(m2 => new TablePackageItemModel
                                    {
                                        OfficialMb = m2.OfficialMb,
                                        MbNodeId = m2.MbNodeId,
                                        MbFolderName = m2.MbFolderName
                                    }),
                                    PlannedCompletionDate = m.PlannedCompletionDate
                                }) ?? new List<TablePackageModel>();
                            //重新加载
                            this.Invoke(new XAction(() =>
                            {
                                form.Close();
                                // The tree is hidden around the refill and then shown again.
                                this.PackageTreeView.Visible = false;
                                this.FillData(FillType.All);
                                this.PackageTreeView.Visible = true;
                            }));

                            progressReport(100, null);
                        },
                        null,
                        null,
                        null,
                        this._log);
                }));
                form.Text = "获取工序";
                form.ShowDialog(this);
            }
        }

        //选择已有工序
        private void OpenGetPackageWith3TabsForm()
        {
            // Picks the enterprise or the personal version of the get-packages dialog. Both
            // versions handle a Yes result the same way: close the has-table panel if it is open,
            // reload lazily, and clear _isAllLoaded.
            if (ClientLoginType.IsEnterpriseMode)
            {
                using (var form = new GetPackages4EnterpriseForm(_commandSender, _eventPublisher, _logFactory))
                {
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.Size = new Size(800, 500);
                    if (form.ShowDialog(this) == DialogResult.Yes)
                    {
                        if (!PackageSplitContainer.Panel2Collapsed)
                        {

                            this._commandSender.Send(new ShowHasTableCommand()
                            {
                                HasTable = false,
                                IsMbMode = false,
                            });

                            this.PackageSplitContainer.Panel2Collapsed = true;
                            this.HadTableToolButton.Text = "已做";
                        }
                        this._isFirst = true;
                        this.GetAndFillData("重新加载工序");
                        this._isFirst = false;
                        this._isAllLoaded = false;
                    }
                }
            }
            else
            {
                using (var form = new GetPackagesWith3TabsForm(_commandSender, _eventPublisher, _logFactory))
                {
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.Size = new Size(800, 500);
                    if (form.ShowDialog(this) == DialogResult.Yes)
                    {
                        if (!PackageSplitContainer.Panel2Collapsed)
                        {

                            this._commandSender.Send(new ShowHasTableCommand()
                            {
                                HasTable = false,
                                IsMbMode = false,
                            });

                            this.PackageSplitContainer.Panel2Collapsed = true;
                            this.HadTableToolButton.Text = "已做";
                        }
                        this._isFirst = true;
                        this.GetAndFillData("重新加载工序");
                        this._isFirst = false;
                        this._isAllLoaded = false;
                    }
                }
            }
        }

        /// <summary>
        /// 打开设置工序表格是否显示处理过滤的表格页面
        /// </summary>
        private void OpenPackageSettingForm(long? defaultOpenPackageId = null)
        {
            var externalMbs = this._commandSender.SendAndGetResult<List<MbModel>, GetOpendMbsCommand>(new GetOpendMbsCommand(), m => m.ReturnMbs);
            var extrenalOpenedMbNodes = this._commandSender.SendAndGetResult<List<MbNodeModel>, GetOpenedMbNodesCommand>(new GetOpenedMbNodesCommand(), m => m.ReturnNodes);
            // The settings dialog works on the current package list. Its result is ignored and the
            // list is always reloaded afterwards, so any change to the hidden-id file applies to
            // the new tree.
            using (var form = new PackageSetting(this._commandSender, this._eventPublisher, this._logFactory, this._packages))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog(this);

                this.GetAndFillData("加载工序");
            }
        }

        #region 事件

        /// <summary>
        /// The first load runs lazily once the form is visible, with the show-all button hidden.
        /// </summary>
        private void PackageForm_Shown(object sender, EventArgs e)
        {
            ShowAllToolButton.Visible = false;
            this._isFirst = true;
            this.GetAndFillData("加载工序");
            this._isFirst = false;
        }

        /// <summary>
        /// Opens the selected node inside a progress task and then returns focus to the tree.
        /// Selecting the node that is already open in the center area does nothing, so its content
        /// is not opened twice.
        /// </summary>
        private void PackageTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            if (node == this._centerFormOpenNode)
            {
                return;
            }
            ProgressTaskForm.Start("打开工序",
                false,
                delegate (XAction<int, string> p, XFunc<bool> c, Form f)
                {
                    p(-1, "");
                    OpenNodeContent(node);


                    this.Invoke(new XAction(() =>
                    {
                        if (!this.PackageTreeView.Focused)
                        {
                            this.PackageTreeView.Focus();
                        }
                    }));
                    p(100, "");
                },
                null,
                null,
                null,
                this._log);


        }

        private void PackageTreeView_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This handler is attached to both trees, but it always acts on the main tree's current
        /// node. Selecting in the has-table tree moves that current node to the matching node
        /// through PackageForHasTableTreeView_TreeNodeChanged.
        /// </summary>
        private void PackageTreeView_TreeNodeDoubleClick(TreeNode node, EventArgs args)
        {
            if (ClientLoginType.ReadOnly)
            {
                return;
            }
            AddTable(PackageTreeView.CurrentNode);
            // A double click also toggles the node. These flags cancel the next collapse or expand
            // once, so the node keeps its state. The second is used up by the has-table tree.
            _stopCurrentMBNodeCollapseOrExpandOnce = true;
            _stopHasTableNodeCollapseOrExpandOnce = true;
        }

        /// <summary>
        /// The context menu is shared by both trees and likewise acts on the main tree's current
        /// node.
        /// </summary>
        private void AddTableMenu_Click(object sender, EventArgs e)
        {
            AddTable(PackageTreeView.CurrentNode);
        }

        /// <summary>
        /// The button is already disabled for non-managers. This check raises a BizException if the
        /// handler runs anyway.
        /// </summary>
        private void ManageToolButton_Click(object sender, EventArgs e)
        {
            if (!ClientLoginType.IsManager)
            {
                throw new BizException("您不是项目管理员，没有权限修改工序");
            }
            this.OpenPackageManageForm();
        }

        /// <summary>
        /// Only managers may open the settings dialog. The button starts hidden in the designer.
        /// </summary>
        private void FilterToolButton_Click(object sender, EventArgs e)
        {
            if (!ClientLoginType.IsManager)
            {
                throw new BizException("您不是项目管理员，没有权限过滤工序");
            }

            this.OpenPackageSettingForm();
        }

        private void GetOfficialPackageToolButton_Click(object sender, EventArgs e)
        {
            this.OpenGetPackageWith3TabsForm();
        }

        /// <summary>
        /// Rebuilds the current node's whole subtree and expands all of it. BeforeExpand is
        /// detached during the rebuild so ExpandAll neither runs the placeholder check nor uses up
        /// the stop-once flag for each node, and it is attached again at the end.
        /// </summary>
        private void ExpandPackageTreeNodeButton_Click(object sender, EventArgs e)
        {
            var currentNode = this.PackageTreeView?.CurrentNode;
            if (currentNode != null)
            {
                ProgressTaskForm.Start("加载工序节点，请稍候...",
                    false,
                    delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form f)
                    {
                        progressReport(-1, null);

                        this.Invoke(new XAction(() =>
                        {
                            this.PackageTreeView.BeforeExpand -= this.PackageTreeView_BeforeExpand;
                            this.PackageTreeView.Visible = false;
                            // Clearing removes the placeholder or any earlier children, so the
                            // rebuild does not add duplicates.
                            currentNode.Nodes.Clear();
                        }));

                        // Rebuilds the current node's full subtree, less the hidden packages.
                        // The progress total is the whole _fillPackages count, not the size of the
                        // subtree.
                        this.BindChildTreeView(currentNode, this._fillPackages, delegate (int current, int total)
                        {
                            if (checkCancel())
                            {
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        });

                        this.Invoke(new XAction(() =>
                        {
                            // EnsureVisible runs after the tree is shown again, so the scroll
                            // position fits the expanded subtree.
                            currentNode.ExpandAll();
                            this.PackageTreeView.Visible = true;
                            currentNode.EnsureVisible();

                            this.PackageTreeView.AutoScrollOffset = new Point(0, 0);
                            this.PackageTreeView.BeforeExpand += this.PackageTreeView_BeforeExpand;
                        }));

                        progressReport(100, null);
                    },
                    null,
                    null,
                    null,
                    this._log);
            }
        }

        /// <summary>
        /// Only the current node is collapsed. The collapse still passes through
        /// PackageTreeView_BeforeCollapse, which cancels it if the stop-once flag is set.
        /// </summary>
        private void CollapsePackageTreeNodeButton_Click(object sender, EventArgs e)
        {
            var currentNode = this.PackageTreeView?.CurrentNode;
            if (currentNode != null)
            {
                currentNode.Collapse();
            }
        }

        /// <summary>
        /// Goes through the bus. This form handles RefreshDataCommand itself, along with any other
        /// handlers of it.
        /// </summary>
        private void ReladToolButton_Click(object sender, EventArgs e)
        {
            this._commandSender.Send(new RefreshDataCommand());
        }

        /// <summary>
        /// Search works only on nodes that already exist, so a lazy tree is first rebuilt in full,
        /// once until the next reload, with BeforeExpand detached during the rebuild. The search
        /// dialog then opens or comes back.
        /// </summary>
        private void SearchToolButton_Click(object sender, EventArgs e)
        {
            if (!_isAllLoaded)
            {
                this.PackageTreeView.BeforeExpand -= this.PackageTreeView_BeforeExpand;
                this.PackageTreeView.Visible = false;
                this._isFirst = false;
                this.FillData(FillType.All);
                this.PackageTreeView.Visible = true;

                this.PackageTreeView.AutoScrollOffset = new Point(0, 0);
                this.PackageTreeView.BeforeExpand += this.PackageTreeView_BeforeExpand;
                _isAllLoaded = true;
            }
            this.OpenSearchForm();
        }

        /// <summary>
        /// The button text is the toggle state. Opening builds the full main tree if needed, so
        /// selections in the right tree can find their match, tells the other views to show
        /// has-table data, expands the right panel and fills it with used counts. Closing reverses
        /// the panel state only. _fillType remains HadTable until the next FillData.
        /// </summary>
        private void HadTableToolButton_Click(object sender, EventArgs e)
        {
            if (this.HadTableToolButton.Text == "已做")
            {
                if (!_isAllLoaded)
                {
                    this.PackageTreeView.BeforeExpand -= this.PackageTreeView_BeforeExpand;
                    this.PackageTreeView.Visible = false;
                    this._isFirst = false;
                    this.FillData(FillType.All);
                    this.PackageTreeView.Visible = true;

                    this.PackageTreeView.AutoScrollOffset = new Point(0, 0);
                    this.PackageTreeView.BeforeExpand += this.PackageTreeView_BeforeExpand;
                    _isAllLoaded = true;
                }
                this._commandSender.Send(new ShowHasTableCommand()
                {
                    HasTable = true,
                    IsMbMode = false
                });
                this.PackageSplitContainer.Panel2Collapsed = false;

                this.HadTableToolButton.Text = "关闭已做";
                this._fillType = FillType.HadTable;
                this.FillHasTableData();

            }
            else
            {
                this._commandSender.Send(new ShowHasTableCommand()
                {
                    HasTable = false,
                    IsMbMode = false
                });

                this.PackageSplitContainer.Panel2Collapsed = true;
                this.HadTableToolButton.Text = "已做";
            }
        }

        /// <summary>
        /// Closes the open info view and refills the main tree lazily with the full list, then
        /// resets the toolbar in the same way as the end of GetAndFillData.
        /// </summary>
        private void ShowAllToolButton_Click(object sender, EventArgs e)
        {
            this._commandSender.Send(new CloseInfoCommand());

            this._isFirst = true;
            this.FillData(FillType.All);
            this._isFirst = false;
            this.PackageTreeView.AutoScrollOffset = new Point(0, 0);
            ShowAllToolButton.Visible = false;
            SearchToolButton.Visible = true;
            HadTableToolButton.Visible = true;
        }



        #endregion

        /// <summary>
        /// Only managers may use this link. It starts hidden in the designer.
        /// </summary>
        private void EditPackageLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!ClientLoginType.IsManager)
            {
                throw new BizException("您不是项目管理员，没有权限添加工序");
            }
            this.OpenPackageManageForm();
        }

        private void GetOfficialPackageToolLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.OpenGetPackageWith3TabsForm();
        }

        /// <summary>
        /// Opens the management dialog on the selected package. Every exception is caught and
        /// dropped, including the permission BizException, so nothing is shown when the action
        /// fails. The menu item is visible only on package nodes for managers; see
        /// PackageMenu_Opening.
        /// </summary>
        private void EditPackageMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ClientLoginType.IsManager)
                {
                    throw new BizException("您不是项目管理员，没有权限修改工序");
                }
                var node = PackageTreeView.CurrentNode;
                var tablePackage = (TablePackageModel)node.Tag;
                this.OpenPackageManageForm(tablePackage.Id);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Mirrors a selection in the has-table tree onto the main tree. A package matches a
        /// main-tree package with the same id. A template matches only a template with the same id
        /// whose parent package has the same id, so template 12 under package 5 is told apart from
        /// template 12 under package 9. The first match in traversal order is selected and scrolled
        /// into view.
        /// </summary>
        private void PackageForHasTableTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            if (node == null || node.Tag == null)
            {
                return;
            }

            long id = 0;
            long parentId = 0;
            if (node.Tag is TablePackageModel)
            {
                id = ((TablePackageModel)node.Tag).Id;
            }
            else if (node.Tag is UniteMbNodeModel)
            {
                id = ((UniteMbNodeModel)node.Tag).Id;
                parentId = ((TablePackageModel)node.Parent.Tag).Id;
            }
            else if (node.Tag is SelfMbNodeModel)
            {
                id = ((SelfMbNodeModel)node.Tag).Id;
            }

            // Only nodes that already exist in the main tree can match, which is why opening the
            // has-table view builds the main tree in full first.
            foreach (TreeNode maintTreeNode in TreeNodeUtils.GetAllNodes(PackageTreeView))
            {
                if (maintTreeNode.Tag != null && maintTreeNode.Tag is TablePackageModel && ((TablePackageModel)maintTreeNode.Tag).Id == id)
                {
                    PackageTreeView.SetCurrentNode(maintTreeNode, true);
                    maintTreeNode.EnsureVisible();
                    break;
                }
                else if (maintTreeNode.Tag != null && maintTreeNode.Tag is UniteMbNodeModel && maintTreeNode.Parent != null && maintTreeNode.Parent.Tag is TablePackageModel &&
                    ((TablePackageModel)maintTreeNode.Parent.Tag).Id == parentId && ((UniteMbNodeModel)maintTreeNode.Tag).Id == id)
                {
                    PackageTreeView.SetCurrentNode(maintTreeNode, true);
                    maintTreeNode.EnsureVisible();
                    break;
                }
            }
        }

        /// <summary>
        /// Cancels exactly one collapse after a double-click and then clears the flag.
        /// </summary>
        private void PackageTreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            if (_stopCurrentMBNodeCollapseOrExpandOnce)
            {
                e.Cancel = true;
                _stopCurrentMBNodeCollapseOrExpandOnce = false;
            }
        }

        /// <summary>
        /// Expands lazily when the first child is the loading placeholder, and then applies the
        /// stop-once check.
        /// </summary>
        private void PackageTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // A node whose only child is the loading placeholder has never been expanded. Children
            // come from _fillPackages, so only packages of the current fill appear, less those
            // the hidden-id file lists. Each sub-package gets its own placeholder, so
            // expansion stays lazy one level at a time.
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag.ToString() == "loading")
            {
                var nodeTag = e.Node.Tag as TablePackageModel;
                if (nodeTag != null)
                {
                    var list = new List<TreeNode>();
                    // Template nodes are collected first, so under a lazily expanded package they
                    // appear before its sub-packages.
                    if (nodeTag.Items?.Count > 0)
                    {
                        foreach (var item in nodeTag.Items)
                        {
                            var mbNodeInfo = _commandSender.SendAndGetResult<UniteMbNodeModel, GetMbNodeInfoCommand>(new GetMbNodeInfoCommand
                            {
                                MbNodeId = item.MbNodeId,
                                OfficialMb = item.OfficialMb
                            }, m => m.ReturnInfo);
                            if (mbNodeInfo != null)
                            {
                                var mbNode = MappingMbNodeTreeNode(mbNodeInfo, nodeTag.Id);
                                list.Add(mbNode);
                            }
                        }
                    }

                    // The hidden-id file is read again on every lazy expand, so changes made since
                    // the last load apply to nodes expanded afterwards.
                    var hiddenIds = ReadHiddenPackageIds();
                    var children = _fillPackages.FindAll(m => m.ParentId == nodeTag.Id && !(hiddenIds?.Contains(m.Id.ToString()) ?? false)).OrderBy(m => m.SortNo, true, m => m.Id, true);
                    foreach (var child in children)
                    {
                        var node = MappingNodeTreeNode(child);
                        node.Nodes.Add(MappingLoadingNodeTreeNode());
                        list.Add(node);
                    }

                    // The placeholder is removed only after every node has been built, just before
                    // the new children are added.
                    e.Node.Nodes.Clear();
                    foreach (var item in list)
                    {
                        e.Node.Nodes.Add(item);
                    }
                }
            }


            // The cancel check comes after the fill, so a cancelled expand still has its
            // placeholder replaced by real children.
            if (this._stopCurrentMBNodeCollapseOrExpandOnce)
            {
                e.Cancel = true;
                this._stopCurrentMBNodeCollapseOrExpandOnce = false;
            }
        }
        /// <summary>
        /// Decides whether the shared context menu opens and what it shows. Read-only mode and
        /// having no current node both cancel it. The edit item and its separator are shown only on
        /// a package node for managers. The add-table item always stays visible.
        /// </summary>
        private void PackageMenu_Opening(object sender, CancelEventArgs e)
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

            var currentNode = PackageTreeView.CurrentNode;
            if (currentNode == null)
            {
                e.Cancel = true;
                return;
            }

            //什么时候显示"编辑工序菜单"
            EditPackageMenuItem.Visible = false;
            toolStripSeparator3.Visible = false;

            if (currentNode.Tag is TablePackageModel)
            {
                EditPackageMenuItem.Visible = ClientLoginType.IsManager;
                toolStripSeparator3.Visible = ClientLoginType.IsManager;
            }
        }

        #region 命令方法

        /// <summary>
        /// Returns the packages that have tables, plus their ancestors, in the same order as the
        /// HadTable fill, without touching either tree. A null id list from the server gives an
        /// empty result.
        /// </summary>
        void ICommandHandler<GetTablePackageHasTableCommand>.Handle(GetTablePackageHasTableCommand command)
        {
            var nodes = new List<TablePackageModel>();
            var tablePackageIds = this._commandSender.SendAndGetResult<List<long>, GetInfoTablePackageIdsCommand>(new GetInfoTablePackageIdsCommand(), m => m.ReturnTablePackageIds);
            var packagesWithTables = this._packages.FindAll(m => tablePackageIds?.Contains(m.Id) ?? false);
            foreach (var node in packagesWithTables)
            {
                if (!nodes.Contains(node))
                {
                    nodes.Add(node);
                }

                var parents = this.GetParentNodes(node);
                if (parents?.Count > 0)
                {
                    foreach (var parent in parents)
                    {
                        if (!nodes.Contains(parent))
                        {
                            nodes.Add(parent);
                        }
                    }
                }
            }
            command.ReturnTablePackages = nodes;
        }

        /// <summary>
        /// Refreshes the has-table tree when used counts change, but only while the panel is open.
        /// Afterwards it reselects the node whose id equals _currentSelectedNodeId. Since that one
        /// id can belong to either kind, the first package or template with that id in traversal
        /// order wins.
        /// </summary>
        void IEventHandler<ChangeTablePackageUsedCountEvent>.Handle(ChangeTablePackageUsedCountEvent @event)
        {
            if (PackageSplitContainer.Panel2Collapsed)
            {
                return;
            }
            this._fillType = FillType.HadTable;
            this.FillHasTableData();
            var selectedNodeId = this._currentSelectedNodeId;
            var children = TreeNodeUtils.GetAllNodes(this.PackageForHasTableTreeView);
            foreach (TreeNode selectedNode in children)
            {
                if (selectedNode.Tag != null && selectedNode.Tag is TablePackageModel && ((TablePackageModel)selectedNode.Tag).Id == selectedNodeId)
                {
                    this.Invoke(new XAction(() =>
                    {
                        PackageForHasTableTreeView.SetCurrentNode(selectedNode, true);
                        selectedNode.EnsureVisible();
                    }));
                    break;
                }
                else if (selectedNode.Tag != null && selectedNode.Tag is UniteMbNodeModel && ((UniteMbNodeModel)selectedNode.Tag).Id == selectedNodeId)
                {
                    this.Invoke(new XAction(() =>
                    {
                        PackageForHasTableTreeView.SetCurrentNode(selectedNode, true);
                        selectedNode.EnsureVisible();
                    }));
                    break;
                }
            }
        }

        /// <summary>
        /// Package-mode refresh clears the buffered template info first, so the lazy reload fetches
        /// fresh template details, and then clears _isAllLoaded.
        /// </summary>
        void IEventHandler<RefreshDataEvent>.Handle(RefreshDataEvent @event)
        {
            if (@event.Mode == RefreshDataEvent.ViewMode.Package)
            {
                this._commandSender.Send(new ClearMbNodeInfoBufferCommand());
                this._isFirst = true;
                this.GetAndFillData("加载工序");
                this._isFirst = false;
                this._isAllLoaded = false;
            }
        }

        /// <summary>
        /// When the has-table panel is open, the right tree is refilled and the previous selection
        /// restored, using the same package-or-template-with-parent matching as
        /// PackageForHasTableTreeView_TreeNodeChanged. The fill keeps the current _fillType. The
        /// context menu's enabled state is then reset from the read-only flag, whether or not the
        /// panel is open.
        /// </summary>
        void IEventHandler<OpenUnitProjectEvent>.Handle(OpenUnitProjectEvent @event)
        {
            if (!PackageSplitContainer.Panel2Collapsed)
            {
                // Ids are captured before the refill, because the refill replaces every node in
                // the right tree.
                var selectedNode = this.PackageForHasTableTreeView.CurrentNode;
                long id = 0;
                long parentId = 0;
                if (selectedNode != null)
                {
                    if (selectedNode.Tag is TablePackageModel)
                    {
                        id = ((TablePackageModel)selectedNode.Tag).Id;
                    }
                    else if (selectedNode.Tag is UniteMbNodeModel)
                    {
                        id = ((UniteMbNodeModel)selectedNode.Tag).Id;
                        parentId = ((TablePackageModel)selectedNode.Parent.Tag).Id;
                    }
                    else if (selectedNode.Tag is SelfMbNodeModel)
                    {
                        id = ((SelfMbNodeModel)selectedNode.Tag).Id;
                    }
                }


                this.FillHasTableData();
                var children = TreeNodeUtils.GetAllNodes(this.PackageForHasTableTreeView);
                foreach (TreeNode hasTableTreeNode in children)
                {
                    if (hasTableTreeNode.Tag != null && hasTableTreeNode.Tag is TablePackageModel && ((TablePackageModel)hasTableTreeNode.Tag).Id == id)
                    {
                        this.Invoke(new XAction(() =>
                        {
                            PackageForHasTableTreeView.SetCurrentNode(hasTableTreeNode, true);
                        }));
                        break;
                    }
                    else if (hasTableTreeNode.Tag != null && hasTableTreeNode.Tag is UniteMbNodeModel && hasTableTreeNode.Parent != null && hasTableTreeNode.Parent.Tag is TablePackageModel &&
                        ((TablePackageModel)hasTableTreeNode.Parent.Tag).Id == parentId && ((UniteMbNodeModel)hasTableTreeNode.Tag).Id == id)
                    {
                        this.Invoke(new XAction(() =>
                        {
                            PackageForHasTableTreeView.SetCurrentNode(hasTableTreeNode, true);
                        }));
                        break;
                    }
                }
            }


            if (ClientLoginType.ReadOnly)
            {
                PackageMenu.Enabled = false;
            }
            else
            {
                PackageMenu.Enabled = true;
            }
        }

        /// <summary>
        /// The bus version of the search button. It builds the full tree once, with the control
        /// changes marshalled through Invoke, and then opens the search dialog.
        /// </summary>
        void IEventHandler<OpenSearchFormEvent>.Handle(OpenSearchFormEvent @event)
        {
            if (@event.Mode == OpenSearchFormEvent.ViewMode.Package)
            {
                if (!_isAllLoaded)
                {
                    this.Invoke(new XAction(() =>
                    {
                        this.PackageTreeView.BeforeExpand -= this.PackageTreeView_BeforeExpand;
                        this.PackageTreeView.Visible = false;
                    }));
                    this._isFirst = false;
                    this.FillData(FillType.All);
                    this.Invoke(new XAction(() =>
                    {
                        this.PackageTreeView.Visible = true;
                        this.PackageTreeView.AutoScrollOffset = new Point(0, 0);
                        this.PackageTreeView.BeforeExpand += this.PackageTreeView_BeforeExpand;
                    }));
                    _isAllLoaded = true;
                }
                this.Invoke(new XAction(() =>
                {
                    this.OpenSearchForm();
                }));
            }
        }

        /// <summary>
        /// Full refresh: reopens the center page, clears buffered template info, closes the
        /// has-table panel and tells the other views, then reloads lazily and clears _isAllLoaded.
        /// </summary>
        void ICommandHandler<RefreshDataCommand>.Handle(RefreshDataCommand command)
        {
            this.ShowCenterPage();
            this._commandSender.Send(new ClearMbNodeInfoBufferCommand());
            if (!PackageSplitContainer.Panel2Collapsed)
            {
                this._commandSender.Send(new ShowHasTableCommand()
                {
                    HasTable = false,
                    IsMbMode = false,
                });

                this.PackageSplitContainer.Panel2Collapsed = true;
                this.HadTableToolButton.Text = "已做";
            }

            this._isFirst = true;
            this.GetAndFillData("加载工序");
            this._isFirst = false;
            this._isAllLoaded = false;
        }

        /// <summary>
        /// Loads only when no packages are held, so repeated calls after a successful load do
        /// nothing.
        /// </summary>
        void ICommandHandler<LoadDataIfNotCommand>.Handle(LoadDataIfNotCommand command)
        {
            if (this._packages?.Count > 0)
            {
                return;
            }

            this._isFirst = true;
            this.GetAndFillData("加载工序");
            this._isFirst = false;
        }

        /// <summary>
        /// Returns the template info for every item of the current package. A template node
        /// resolves to its parent package first. Items whose info comes back null are left out. Any
        /// other Tag throws.
        /// </summary>
        void ICommandHandler<GetCurrentPackageItemsCommand>.Handle(GetCurrentPackageItemsCommand command)
        {
            TablePackageModel package = null;
            if (PackageTreeView.CurrentNode.Tag is TablePackageModel)
            {
                package = PackageTreeView.CurrentNode.Tag as TablePackageModel;
            }
            else if (PackageTreeView.CurrentNode.Tag is UniteMbNodeModel)
            {
                package = PackageTreeView.CurrentNode.Parent.Tag as TablePackageModel;
            }
            else
            {
                throw new ArgumentOutOfRangeException("node.Tag");
            }

            var result = new List<UniteMbNodeModel>();
            package.Items?.ForEach(x =>
            {
                var mbNodeInfo = _commandSender.SendAndGetResult<UniteMbNodeModel, GetMbNodeInfoCommand>(new GetMbNodeInfoCommand
                {
                    MbNodeId = x.MbNodeId,
                    OfficialMb = x.OfficialMb
                }, m => m.ReturnInfo);
                if (mbNodeInfo != null)
                {
                    result.Add(mbNodeInfo);
                }
            });
            command.ReturnCurrentPackageItems = result;
        }

        /// <summary>
        /// Checks all four command members, then visits every existing main-tree node in order. A
        /// node whose text contains the keywords is reported as a package or as a template. After
        /// every node, matched or not, CheckContinueFunc can end the walk. Node texts may carry a
        /// used-count suffix, so in HadTable mode the count digits can match too.
        /// </summary>
        void ICommandHandler<SearchPackageCommand>.Handle(SearchPackageCommand command)
        {
            if (string.IsNullOrEmpty(command.Keywords))
            {
                throw new ArgumentNullException("Keywords");
            }
            if (command.ReceiveSearchedPackageCallback == null)
            {
                throw new ArgumentNullException("ReceiveSearchedPackageCallback");
            }
            if (command.ReceiveSearchedNodeCallback == null)
            {
                throw new ArgumentNullException("ReceiveSearchedNodeCallback");
            }
            if (command.CheckContinueFunc == null)
            {
                throw new ArgumentNullException("CheckContinueFunc");
            }

            foreach (TreeNode node in TreeNodeUtils.GetAllNodes(this.PackageTreeView))
            {
                if (node.Text.Contains(command.Keywords))
                {
                    if (node.Tag != null && node.Tag is TablePackageModel)
                    {
                        command.ReceiveSearchedPackageCallback((TablePackageModel)node.Tag);
                    }
                    else if (node.Tag != null && node.Tag is UniteMbNodeModel)
                    {
                        command.ReceiveSearchedNodeCallback((UniteMbNodeModel)node.Tag);
                    }
                }

                if (!command.CheckContinueFunc())
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Finds the first package or template node with the given id, choosing the kind by
        /// IsPackage. It opens that node's content directly, then selects it and scrolls it into
        /// view.
        /// </summary>
        void ICommandHandler<ShowPackageNodeByIdCommand>.Handle(ShowPackageNodeByIdCommand command)
        {
            foreach (TreeNode node in TreeNodeUtils.GetAllNodes(this.PackageTreeView))
            {
                if (node.Tag != null && node.Tag is TablePackageModel && ((TablePackageModel)node.Tag).Id == command.NodeId && command.IsPackage)
                {
                    OpenNodeContent(node);
                    this.PackageTreeView.SetCurrentNode(node, true);
                    node.EnsureVisible();
                    break;
                }
                else if (node.Tag != null && node.Tag is UniteMbNodeModel && ((UniteMbNodeModel)node.Tag).Id == command.NodeId && !command.IsPackage)
                {
                    OpenNodeContent(node);
                    this.PackageTreeView.SetCurrentNode(node, true);
                    node.EnsureVisible();
                    break;
                }
            }
        }

        /// <summary>
        /// Enables or disables both trees together, since they sit inside the split container,
        /// marshalled through Invoke.
        /// </summary>
        void ICommandHandler<StartAddingPackageCommand>.Handle(StartAddingPackageCommand command)
        {
            this.Invoke(new XAction(() =>
            {
                PackageSplitContainer.Enabled = command.Enabled;
            }));
        }

        /// <summary>
        /// Returns the current package, or the parent package of a current template node. With no
        /// current node, or any other Tag, ReturnValue is left unset.
        /// </summary>
        void ICommandHandler<GetCurrentTablePackageCommand>.Handle(GetCurrentTablePackageCommand command)
        {
            var currentNode = this.PackageTreeView.CurrentNode;
            if (currentNode?.Tag is TablePackageModel)
            {
                command.ReturnValue = (TablePackageModel)currentNode.Tag;
            }
            else if (currentNode?.Tag is UniteMbNodeModel)
            {
                if (currentNode.Parent != null && currentNode.Parent.Tag is TablePackageModel)
                {
                    command.ReturnValue = (TablePackageModel)currentNode.Parent.Tag;
                }
            }
        }
        #endregion

        /// <summary>
        /// Keeps a single search dialog owned by this form. A disposed or missing dialog is created
        /// anew. An existing one is hidden and shown again rather than recreated, so it keeps its
        /// state.
        /// </summary>
        private void OpenSearchForm()
        {
            if (_searchForm == null || _searchForm.IsDisposed)
            {
                _searchForm = new SearchPackageDialog(this._commandSender, this._eventPublisher, this._logFactory);
                _searchForm.StartPosition = FormStartPosition.CenterScreen;
                _searchForm.Show(this);
            }
            else
            {
                _searchForm.Hide();
                _searchForm.Show(this);
            }
        }

        /// <summary>
        /// Opens the planned-date dialog over the current package list.
        /// </summary>
        private void PlannedDateToolButton_Click(object sender, EventArgs e)
        {
            PlannedManagerForm form = new PlannedManagerForm(this._commandSender, this._eventPublisher, this._logFactory,this._packages);
            form.ShowDialog();
        }

        /// <summary>
        /// Cancels one collapse in the has-table tree after a double-click.
        /// </summary>
        private void PackageForHasTableTreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            if (_stopHasTableNodeCollapseOrExpandOnce)
            {
                e.Cancel = true;
                _stopHasTableNodeCollapseOrExpandOnce = false;
            }
        }
        /// <summary>
        /// Cancels one expand in the has-table tree after a double-click.
        /// </summary>
        private void PackageForHasTableTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (_stopHasTableNodeCollapseOrExpandOnce)
            {
                e.Cancel = true;
                _stopHasTableNodeCollapseOrExpandOnce = false;
            }

           
        }

        /// <summary>
        /// COM-visible, as an object exposed to a web page's script must be. The package selection
        /// page calls CopyPackages on it.
        /// </summary>
        [ComVisible(true)]
        public class SelectPackagePageWebBrowserScriptExecuter : WebBrowserScriptExecuter
        {
            /// <summary>
            /// The callback receives each package that the page selects.
            /// </summary>
            private Action<BatchAddTablePackageCommand.PackageModel> _getPackageAction;

            internal SelectPackagePageWebBrowserScriptExecuter(Form form, Action<BatchAddTablePackageCommand.PackageModel> getPackageAction) : base(form)
            {
                this._getPackageAction = getPackageAction;
            }

            /// <summary>
            /// The page passes the package as text in its own format. ServerJsDataUtils turns it
            /// into the batch-add model, which then goes to the callback.
            /// </summary>
            public void CopyPackages(string data)
            {
                var package = ServerJsDataUtils.DeserializeObject<BatchAddTablePackageCommand.PackageModel>(data);
                this._getPackageAction(package);
            }
        }

        /// <summary>
        /// 填充类型
        /// </summary>
        private enum FillType
        {
            /// <summary>
            /// 关键字
            /// </summary>
            Keywords,
            /// <summary>
            /// 已有表格的
            /// </summary>
            HadTable,
            /// <summary>
            /// 全部
            /// </summary>
            All,
        }
    }


}
