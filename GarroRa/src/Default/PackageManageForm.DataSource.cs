/*
 * Builds and rearranges the package tree and the template tree. The mapping helpers turn package,
 * template and personal template models into TreeNodes whose Tag holds the model and whose Name
 * encodes its id, so later code can cast the Tag and find nodes by Name. Each Bind pair rebuilds a
 * hierarchy from a flat list: the outer method binds the roots and creates a throttled progress
 * callback, and the recursive helper attaches children depth first until that callback returns
 * false. The move helpers send one server command per step, mirror it in the tree and set _isEdit.
 * Three COM-visible bridges let the embedded web pages call back into this form.
 */
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.Extensions;
using SyroRex.FileHandlers;
using SyroRex.Securitys;
using SyroRex.Utils;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.Forms;
using GarroRa.Commands.Apis;
using GarroRa.Commands.Apis.Common;
using GarroRa.Commands.Apis.Mb;
using GarroRa.Commands.Apis.TablePackages;
using GarroRa.Commands.AppDatas;
using GarroRa.Commands.PageUrls;
using GarroRa.Models;
using GarroRa.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NortaNia;
using SyroRex.Logging;
using SyroRex.WinForm.UserControls;

namespace GarroRa.Forms.Default
{
    partial class PackageManageForm
    { 
        /// <summary>
        /// Wraps an official template node: Name is the bare Id, and the NodeType enum name is used
        /// directly as the image key, so it is expected to match a key in the tree's image list.
        /// </summary>
        private TreeNode MappingMbNode(MbNodeModel info)
        {
            var treeNode = new TreeNode();
            treeNode.Text = info.Title;
            treeNode.Name = info.Id.ToString();
            treeNode.Tag = info;
            var key = info.NodeType.ToString();
            treeNode.ImageKey = key;
            treeNode.SelectedImageKey = key;
            return treeNode;
        }

        /// <summary>
        /// 个人文件的节点反射
        /// </summary>
        /// <param name="mbNode"></param>
        /// <returns></returns>
        private TreeNode MappingSelfNodeTreeNode(SelfMbNodeModel mbNode)
        {
            // The selfmbnode_ prefix keeps personal node names apart from official nodes, whose
            // Name is the bare Id.
            var treeNode=new TreeNode();
            treeNode.Text = mbNode.Title;
            treeNode.Name = GetSelfMbNodeTreeNodeName(mbNode.Id);
            treeNode.Tag = mbNode;
            // Non-folder personal nodes take the image key "Self" plus the type name, which
            // matches the Self-prefixed keys in the image lists. Folders share the plain key with
            // official folders.
            if (mbNode.NodeType != MbNodeType.Folder)
            {
                treeNode.ImageKey = "Self" + mbNode.NodeType.ToString();
                treeNode.SelectedImageKey = "Self" + mbNode.NodeType.ToString();
            }
            else
            {
                treeNode.ImageKey = mbNode.NodeType.ToString();
                treeNode.SelectedImageKey = mbNode.NodeType.ToString();
            }



            return treeNode;

        }

        /// <summary>
        /// Root node for a single template added by AddMb. It has no Name, and its MbModel Tag is
        /// what makes MbMenu_Opening offer the remove item.
        /// </summary>
        private TreeNode CreateMbRootNode(MbModel mb)
        {
            var treeNode = new TreeNode();
            treeNode.Text = mb.Name;
            treeNode.Tag = mb;
            treeNode.ImageKey = "Folder";
            treeNode.SelectedImageKey = "Folder";
            return treeNode;
        }


        /// <summary>
        /// Name is the package Id as a string. LoadPackages relies on this to find the default
        /// package with Nodes.Find.
        /// </summary>
        private TreeNode MappingPackageNode(TablePackageModel info) 
        {
            var treeNode = new TreeNode(); 

            treeNode.Text = info.Name;  
            treeNode.Name = info.Id.ToString();
            treeNode.Tag = info;
            treeNode.ImageKey = "Folder";
            treeNode.SelectedImageKey = "Folder";
            return treeNode;
        }

        /// <summary>
        /// Only the visible text changes here. The caller updates the model and sends the rename
        /// command.
        /// </summary>
        private void ChangePackageNodeText(TreeNode node, string newText)
        {
            node.Text = newText; 
        }

        /// <summary>
        /// Moves the selected sibling packages one step up (true) or down (false). Returns false
        /// when nothing is selected or the block already touches that end, and throws BizException
        /// for root nodes or mixed parents.
        /// </summary>
        private bool MovePackagesUpOrDown(List<TreeNode> nodes,bool upOrDown)
        {
            if (nodes?.Count > 0)
            {
                var topNode = nodes.FirstOrDefault();
                var parentNode = topNode.Parent;
                // The first selected node's parent is the reference for the same-level check
                // below. A root package has no parent and is refused.
                if (parentNode == null)
                {
                    throw new BizException("顶级节点不能移动");
                }
                foreach (TreeNode node in nodes)
                {
                    if (node.Parent != parentNode)
                    {
                        throw new BizException("移动节点须为同一级");
                    }
                }

                // Rebuilding the list from the parent's child order makes the result independent
                // of the order in which nodes were selected.
                var allNodes = parentNode.Nodes.Mapping(node => (TreeNode)node);
                var moveNodes = new List<TreeNode>();
                //找出需要按原先顺序排序的节点数组
                foreach (TreeNode node in allNodes)
                {
                    if (nodes.Contains(node))
                    {
                        moveNodes.Add(node);
                    }
                }

                // When moving down, the lowest node must move first. With children A, B, C, D and
                // B, C selected, C goes below D and then B goes below D, giving A, D, B, C. Moving
                // B first would just swap it with C.
                if (!upOrDown)
                {
                    moveNodes.Reverse();
                }

                // Only the leading node is checked against the end. With A and C selected in A, B,
                // C, D, moving up moves nothing at all, even though C has room.
                if (upOrDown)
                {
                    if (moveNodes.FirstOrDefault() == allNodes.FirstOrDefault())
                    {
                        //已到顶部
                        return false;
                    }
                }
                else
                {
                    if (moveNodes.FirstOrDefault() == allNodes.LastOrDefault())
                    {
                        //已到最底部，不能移动
                        return false;
                    }
                }

                // Each single-step tree move is paired with one command for that node, so the
                // server replays the same sequence of swaps.
                foreach (TreeNode node in moveNodes)
                {
                    if (upOrDown)
                    {
                        node.MoveUp();
                        _commandSender.Send<UpTablePackageCommand>(new UpTablePackageCommand { InfoPackageId = ((TablePackageModel)node.Tag).Id });
                    }
                    else
                    {

                        node.MoveDown();
                        _commandSender.Send<DownTablePackageCommand>(new DownTablePackageCommand { InfoPackageId = ((TablePackageModel)node.Tag).Id }); 
                    }
                    
                }
                // Marks the session as changed so FormClosing reports DialogResult.Yes.
                _isEdit = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Promotes (true) or demotes (false) one package under newParentNode, which the caller
        /// picks: the grandparent when promoting, the previous sibling when demoting. The node is
        /// appended as the last child. A root node returns false and nothing is sent.
        /// </summary>
        private bool MovePackagesUpGradeOrDownGrade(TreeNode beMoveNode,TreeNode newParentNode,bool upOrDown)
        {
            if (beMoveNode.Parent == null)
            {
                return false;
            }
            var beMoveInfo = (TablePackageModel)beMoveNode.Tag;
            if (upOrDown)
            {
                // The server command goes out before the tree is touched, so if Send throws, the
                // tree stays as it was.
                _commandSender.Send<UpGradeTablePackageCommand>(new UpGradeTablePackageCommand { InfoPackageId = beMoveInfo.Id });
            }
            else
            {
                _commandSender.Send<DownGradeTablePackageCommand>(new DownGradeTablePackageCommand { InfoPackageId = beMoveInfo.Id });
            }
            // The node must leave its current collection, either the parent's or the TreeView's
            // for a root, before it is added elsewhere, because a TreeNode can belong to only one
            // collection.
            this.Invoke(() =>
            {
                if (beMoveNode.Parent != null)
                {
                    beMoveNode.Parent.Nodes.Remove(beMoveNode);
                }
                else
                {
                    beMoveNode.TreeView.Nodes.Remove(beMoveNode);
                }
                newParentNode.Nodes.Add(beMoveNode);
            });

            _isEdit = true;
            return true;
        }

        /// <summary>
        /// Depth-first recursion over the flat list. Each call scans the whole list for children of
        /// parentNode's package, so n packages cost about n squared comparisons, and packages whose
        /// ParentId matches no package are never bound. Returns false as soon as the callback does,
        /// which unwinds every level.
        /// </summary>
        private bool BindPackageChildTreeViewAndContinue(TreeNode parentNode, List<TablePackageModel> infos, XFunc<bool> addOneReportAndCheckContinume)
        {
            var parentNodeTag = (TablePackageModel)parentNode.Tag;
            // Children are ordered by SortNo, with Id breaking ties.
            var childInfos = infos.FindAll(m => m.ParentId == parentNodeTag.Id).OrderBy(m => m.SortNo, true, m => m.Id, true);
            foreach (var childInfo in childInfos)
            {
                var treeNode = MappingPackageNode(childInfo);

                // Adds go through Invoke because LoadPackages calls this from inside a
                // ProgressTaskForm task.
                this.Invoke(() =>
                {
                    parentNode.Nodes.Add(treeNode);
                });
                //如果是子节点数量较多，进度会很久才变化一次，应该每添加一个就反射一次
                if (!addOneReportAndCheckContinume.Invoke())
                {
                    return false;
                } 
                // Recursing right after each add builds a whole subtree before its next sibling is
                // added.
                if (!BindPackageChildTreeViewAndContinue(treeNode, infos, addOneReportAndCheckContinume))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Binds the root packages (ParentId null) and their subtrees into PackageTreeView. Calls
        /// progressReportAndCheckContinue with (added, total) at roughly every percent and stops
        /// when it returns false.
        /// </summary>
        private void BindPackageTreeView(List<TablePackageModel> infos, XFunc<bool, int, int> progressReportAndCheckContinue)
        {
            var addAmount = 0;
            var total = infos.Count;
            // Uses integer division. With 250 packages the step is 2, so a report goes out every
            // second node. With fewer than 100 packages it is 0, so every node reports. The last
            // node always reports because addAmount reaches total.
            var percentOneAmount = total / 100;
            var lastReportIndex = 0;
            // The closure shares addAmount and lastReportIndex across all recursion levels, so the
            // count covers the whole tree rather than one branch.
            XFunc<bool> addOneReportAndCheckContinume = () =>
            {
                addAmount++;
                if (addAmount >= total || addAmount - lastReportIndex >= percentOneAmount)
                {
                    lastReportIndex = addAmount;
                    return progressReportAndCheckContinue.Invoke(addAmount, total);
                }

                return true;
            };

             var rootInfos = infos.FindAll(m => m.ParentId == null).OrderBy(m => m.SortNo, true, m => m.Id, true);
            foreach (var info in rootInfos)
            {
                // Invoke returns the created node so the recursion below can attach children to
                // it.
                var treeNode = this.Invoke(() =>
                {
                    var node = MappingPackageNode(info); 
                    PackageTreeView.Nodes.Add(node);
                    return node; 
                });

                //如果是子节点数量较多，进度会很久才变化一次，应该每添加一个就反射一次
                if (!addOneReportAndCheckContinume.Invoke())
                {
                    // On cancel, every node bound so far stays in the tree, and the current root
                    // is not expanded.
                    return;
                } 
                if (!BindPackageChildTreeViewAndContinue(treeNode, infos, addOneReportAndCheckContinume))
                {
                    return;
                }

                //展开顶级节点
                this.Invoke(() =>
                {
                    // Each root is expanded only after its full subtree is bound.
                    treeNode.Expand();
                });
            }

        }

 
        /// <summary>
        /// Same recursion as the package version, but nodes are added directly without Invoke, so
        /// callers must already be on the UI thread. FillMb and AddMb call it from inside
        /// this.Invoke.
        /// </summary>
        private bool BindMBChildTreeViewAndContinue(TreeNode parentNode, List<MbNodeModel> infos, XFunc<bool> addOneReportAndCheckContinume)
        {
            var parentNodeTag = (MbNodeModel)parentNode.Tag;
            var childInfos = infos.FindAll(m=>m.ParentNodeId== parentNodeTag.Id).OrderBy(m => m.SortNo, true, m => m.Id, true);
            foreach (var childInfo in childInfos)
            {
                var treeNode = MappingMbNode(childInfo);
                parentNode.Nodes.Add(treeNode);
                //如果是子节点数量较多，进度会很久才变化一次，应该每添加一个就反射一次
                if (!addOneReportAndCheckContinume.Invoke())
                {
                    return false;
                }
                if (!BindMBChildTreeViewAndContinue(treeNode, infos, addOneReportAndCheckContinume))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Binds one template's nodes under mbTreeNode. Nodes with ParentNodeId null become its
        /// children, and the rest hang below them. Progress throttling matches BindPackageTreeView,
        /// but unlike packages the roots are not expanded.
        /// </summary>
        private void BindMBTreeView(TreeNode mbTreeNode,List<MbNodeModel> infos, XFunc<bool, int, int> progressReportAndCheckContinue)
        {         
            var addAmount = 0;
            var total = infos.Count;
            var percentOneAmount = total / 100;
            var lastReportIndex = 0;
            XFunc<bool> addOneReportAndCheckContinume = () =>
            {
                addAmount++;
                if (addAmount >= total || addAmount - lastReportIndex >= percentOneAmount)
                {
                    lastReportIndex = addAmount;
                    return progressReportAndCheckContinue.Invoke(addAmount, total);
                }

                return true;
            };

            var rootInfos = infos.FindAll(m => m.ParentNodeId == null).OrderBy(m => m.SortNo, true, m => m.Id, true);
            foreach (var info in rootInfos)
            {
                var treeNode = MappingMbNode(info);
                mbTreeNode.Nodes.Add(treeNode);
                //如果是子节点数量较多，进度会很久才变化一次，应该每添加一个就反射一次
                if (!addOneReportAndCheckContinume.Invoke())
                {
                    return;
                }
                if (!BindMBChildTreeViewAndContinue(treeNode, infos, addOneReportAndCheckContinume))
                {
                    return;
                }
            }
        }


        /// <summary>
        /// 私人的模板内容
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="infos"></param>
        /// <param name="addOneReportAndCheckContinume"></param>
        /// <returns></returns>
        private bool BindSelfMbChildTreeViewAndContinue(TreeNode parentNode, List<SelfMbNodeModel> infos, XFunc<bool> addOneReportAndCheckContinume)
        {
            // Adds go through Invoke although FillMb already calls this inside Invoke. On the UI
            // thread, Control.Invoke runs the delegate at once.
            var parentNodeTag = (SelfMbNodeModel)parentNode.Tag;
            var childInfos = infos.FindAll(m => m.ParentNodeId == parentNodeTag.Id).OrderBy(m => m.SortNo, true, m => m.Id, true);
            foreach (var childInfo in childInfos)
            {
                var treeNode = MappingSelfNodeTreeNode(childInfo);

                this.Invoke(() =>
                {
                    parentNode.Nodes.Add(treeNode);
                });

                //如果是子节点数量较多，进度会很久才变化一次，应该每添加一个就反射一次
                if (!addOneReportAndCheckContinume.Invoke())
                {
                    return false;
                } 
                if (!BindSelfMbChildTreeViewAndContinue(treeNode, infos, addOneReportAndCheckContinume))
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Binds the personal nodes under selfRootTreeNode. The root adds here are direct, so like
        /// BindMBTreeView this must run on the UI thread.
        /// </summary>
        private void BindSelfMbTreeView(TreeNode selfRootTreeNode, List<SelfMbNodeModel> infos, XFunc<bool, int, int> progressReportAndCheckContinue)
        {
            var addAmount = 0;
            var total = infos.Count;
            var percentOneAmount = total / 100;
            var lastReportIndex = 0;
            XFunc<bool> addOneReportAndCheckContinume = () =>
            {
                addAmount++;
                if (addAmount >= total || addAmount - lastReportIndex >= percentOneAmount)
                {
                    lastReportIndex = addAmount;
                    return progressReportAndCheckContinue.Invoke(addAmount, total);
                }

                return true;
            };

            var rootInfos = infos.FindAll(m => m.ParentNodeId == null).OrderBy(m => m.SortNo, true, m => m.Id, true);
            foreach (var info in rootInfos)
            {
                var treeNode = MappingSelfNodeTreeNode(info);
                selfRootTreeNode.Nodes.Add(treeNode);
                //如果是子节点数量较多，进度会很久才变化一次，应该每添加一个就反射一次
                if (!addOneReportAndCheckContinume.Invoke())
                {
                    return;
                }
                if (!BindSelfMbChildTreeViewAndContinue(treeNode, infos, addOneReportAndCheckContinume))
                {
                    return;
                }
            }
        }


        /// <summary>
        /// 得到所有父节点
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private List<MbNodeModel> GetParentNodes(MbNodeModel node)
        {
            // Returns the ancestors ordered from the top down. Returns null, not an empty list,
            // when the node has no parent or its parent is missing from _mbNodes. For C under B
            // under A, the calls return null for A, [A] for B and [A, B] for C.
            if (node.ParentNodeId != null)
            {
                var parent = _mbNodes.Find(m => m.Id == node.ParentNodeId);
                if (parent != null)
                {
                    var parents = GetParentNodes(parent) ?? new List<MbNodeModel>();
                    parents.Add(parent);
                    return parents;
                }
            }
            return null;
        }

        /// <summary>
        /// Group node for one province and profession. Its text joins both display names, and every
        /// such node shares the Name OfficialTreeNodeId. It has no Tag, so MbMenu_Opening cancels
        /// the menu on it.
        /// </summary>
        private TreeNode CreateMbTypeNode(Province province, Profession profession)
        {
            var treeNode = new TreeNode();
            treeNode.Text = province.GetDisplay() + profession.GetDisplay();
            treeNode.Name = OfficialTreeNodeId;
            treeNode.ImageKey = "Mb";
            treeNode.SelectedImageKey = "Mb";
            return treeNode;
        }

        /// <summary>
        /// Top node of the personal section. Like the group nodes it has no Tag, so MbMenu_Opening
        /// cancels the menu on it.
        /// </summary>
        private TreeNode CreateSelfRootNode()
        {
            var treeNode = new TreeNode();
            treeNode.Text = "个人表格";
            treeNode.Name = "self_root";
            treeNode.ImageKey = "Mb";
            treeNode.SelectedImageKey = "Mb";
            return treeNode;
        }


        /// <summary>
        /// The mb_ prefix keeps template node names apart from the bare ids used by official
        /// template nodes.
        /// </summary>
        private string GetMbTreeNodeName(long mbId)
        {
            return $"mb_{mbId}";
        }

        private string GetSelfMbNodeTreeNodeName(long nodeId)
        {
            return $"selfmbnode_{nodeId}";
        }



        /// <summary>
        /// Template node that FillMb places under its province and profession group. The MbModel
        /// Tag enables the remove item in MbMenu.
        /// </summary>
        private TreeNode MappingMbTreeNode(MbModel mb)
        {
            var treeNode = new TreeNode();
            treeNode.Text = mb.Name;
            treeNode.Name = GetMbTreeNodeName(mb.MbId);
            treeNode.Tag = mb;
            treeNode.ImageKey = "Mb";
            treeNode.SelectedImageKey = "Mb";
            return treeNode;
        }

        #region Events

        /// <summary>
        /// Set by a cut, and cleared by a copy or by the paste that consumes the cut. While true,
        /// pasting also deletes the nodes in _cutTreeNodes.
        /// </summary>
        private bool _isCut = false;
        /// <summary>
        /// Set after any change sent to the server or reported by the edit page. FormClosing turns
        /// it into DialogResult.Yes or No.
        /// </summary>
        private bool _isEdit = false;

        /// <summary>
        /// On template selection, loads the cell content inside a ProgressTaskForm task via
        /// OpenMbNodeContent, which fetches off the UI thread and marshals the display itself.
        /// Afterwards it returns focus to the tree if the tree lost it.
        /// </summary>
        private void MbTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            if (node == null)
            {
                return;
            }
            if (MbTreeView.CurrentNode != node)
            {
                MbTreeView.SetCurrentNode(node, false);
            }
            ProgressTaskForm.Start("打开表格", false, (p,c,f) =>
               {
                   p(-1, "");
                   OpenMbNodeContent(node);
                   this.Invoke(() => {
                       if (!MbTreeView.Focused)
                       {
                           MbTreeView.Focus();
                       }
                   });
                   p(100, "");
               },null,null,null,_log,500);
        }

        /// <summary>
        /// Shows at most one action: remove for a template node, or add-to-package for a non-folder
        /// official or personal node. Multi-selection, no current node, or any other Tag cancels
        /// the menu; this includes the untagged group nodes and the personal root.
        /// </summary>
        private void MbMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (MbTreeView.SelectedNodes?.Count > 1)
            {
                e.Cancel = true;
                return;
            }
            var node = MbTreeView.CurrentNode;
            if (node == null)
            {
                e.Cancel = true;
                return;
            }
            // Both items are hidden first so the previous opening's state does not carry over.
            NodeJoinPackageMenuItem.Visible = false;
            RemoveMbMenuItem.Visible = false;
            if (node.Tag is MbModel)
            {
                RemoveMbMenuItem.Visible = true;
            }
            else if (node.Tag is MbNodeModel)
            {
                var mbNode = (MbNodeModel)node.Tag;
                if (mbNode.NodeType != MbNodeType.Folder)
                {
                    NodeJoinPackageMenuItem.Visible = true;
                }
            }
            else if (node.Tag is SelfMbNodeModel)
            {
                var mbNode = (SelfMbNodeModel)node.Tag;
                if (mbNode.NodeType != MbNodeType.Folder)
                {
                    NodeJoinPackageMenuItem.Visible = true;
                }
            }
            else
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Opens the package's edit page in the embedded browser and installs a fresh script bridge
        /// whose callbacks write into this form's state.
        /// </summary>
        private void PackageTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            if (node == null)
            {
                return;
            }
            if (PackageTreeView.CurrentNode != node)
            {
                PackageTreeView.SetCurrentNode(node, false);
            }
            var packageInfo = (TablePackageModel)node.Tag;
            var url = _commandSender.SendAndGetResult<string, GetTablePackageEditPageCommand>(
                new GetTablePackageEditPageCommand { TablePackageId = packageInfo.Id }, m => m.ReturnUrl);
            if (!PackageEditWebBrowser.Visible)
            {
                PackageEditWebBrowser.Visible = true;
            }

            // Appends the current ticks as t so each navigation gets a distinct URL. Uses & when
            // the URL already has a query, so a URL ending in ?id=5 becomes ?id=5&t= followed by
            // the ticks.
            if (url.IndexOf("?") >= 0)
            {
                url = $"{url}&t={DateTime.Now.Ticks.ToString()}";
            }
            else
            {
                url = $"{url}?t={DateTime.Now.Ticks.ToString()}";
            }
            PackageEditWebBrowser.Navigate(url);
            // A new bridge is created on every selection so its removal callback closes over this
            // package's model. The page reaches it through window.external.
            PackageEditWebBrowser.ObjectForScripting = new PackageEditPageWebBrowserScriptExecuter(this,
                packageIsEdit =>
                {
                    // NotifyPackageIsEdit always passes true, so the page can set the flag but
                    // never clear it.
                    _isEdit = packageIsEdit;
                },
                tablePackageItemId =>
                {
                    // Removes the entry whose MbNodeId equals the id sent by the page, keeping the
                    // model's Items in step with the page for later copies.
                    if (packageInfo.Items != null)
                    {
                        var info = packageInfo.Items.XFind(model => model.MbNodeId == tablePackageItemId);
                        if (info != null)
                        {
                            packageInfo.Items.Remove(info);
                        }
                    }
                });
            PackageEditTabPage2.Text = $"工序页({packageInfo.Name})";
        }
        private void PackageMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Paste is enabled only when the clipboard holds data. The publish and hide items
            // appear only in template mode on a root package, and only the one that flips its
            // current IsHidden.
            PastePackageMenuItem.Enabled = _copyDatas?.Count > 0;
            toolStripSeparator6.Visible = false;
            MakePublic2Others.Visible=false;
            HidePackage2Others.Visible = false;
            if (!_isTemplate)
            {
                return;
            }
            var node = PackageTreeView.CurrentNode;
            if (node == null || node.Parent != null||(!(node.Tag is TablePackageModel)))
            {
                return;
            }
            var package =node.Tag as TablePackageModel;
            toolStripSeparator6.Visible = true;
            MakePublic2Others.Visible = package.IsHidden;
            HidePackage2Others.Visible = !package.IsHidden; 
        }


        /// <summary>
        /// An object used as WebBrowser.ObjectForScripting must be ComVisible. Page script calls
        /// its public methods through window.external.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public class PackageEditPageWebBrowserScriptExecuter : WebBrowserScriptExecuter
        {
            public PackageEditPageWebBrowserScriptExecuter(Form form, Action<bool> packageIsEdit, Action<long> removeItemAction) : base(form)
            {
                _packageIsEdit = packageIsEdit;
                _removeItemAction = removeItemAction;
            }

            private Action<bool> _packageIsEdit;
            private Action<long> _removeItemAction;
            public void NotifyPackageIsEdit()
            {
                _packageIsEdit(true);
            }

            public void RemoveTablePackageItem(long id)
            {
                _removeItemAction(id);
            }
        }

        /// <summary>
        /// Bridge for the official package picker. CopyPackages deserializes the page's string into
        /// one PackageModel with ServerJsDataUtils and hands it to the callback from
        /// ShowOfficialPackage.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public class SelectPackagePageWebBrowserScriptExecuter : WebBrowserScriptExecuter
        {

            private Action<BatchAddTablePackageCommand.PackageModel> _getPackageAction;
            internal SelectPackagePageWebBrowserScriptExecuter(Form form, Action<BatchAddTablePackageCommand.PackageModel> getPackageAction) : base(form)
            {
                _getPackageAction = getPackageAction;
            }

            public void CopyPackages(string data)
            {
                var package = ServerJsDataUtils.DeserializeObject<BatchAddTablePackageCommand.PackageModel>(data);
                _getPackageAction(package);
            }
        }

        /// <summary>
        /// Bridge for the copy page. The page reports success as a bool, which ShowCopyPackage
        /// turns into a reload or an exception.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public class CopyPackagePageWebBrowserScriptExecuter : WebBrowserScriptExecuter
        {

            private Action<bool> _actionResult;
            internal CopyPackagePageWebBrowserScriptExecuter(Form form, Action<bool> actionResult) : base(form)
            {
                _actionResult = actionResult;
            }

            public void CopyPackage(bool data)
            {
                _actionResult(data);
            }
        }

        #endregion
    }
}
