/*
 * Loads data into the form and acts on it. FillMb and LoadPackages rebuild the template and
 * package trees inside ProgressTaskForm tasks using the Bind helpers. OpenMbNodeContent shows a
 * selected template's cell file read-only in MbCell, taking the bytes from the local cache through
 * _commandSender first and downloading and caching them on a miss. JoinPackage passes a template
 * node to the edit page's script and mirrors it in the package model. The creation, paste and
 * import methods send add commands and append matching nodes, and the two import pages reload
 * _packages and close the form.
 */
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.Extensions;
using SyroRex.Securitys;
using SyroRex.Utils;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.Forms;
using GarroRa.Commands.Apis.Mb;
using GarroRa.Commands.Apis.TablePackages;
using GarroRa.Commands.AppDatas;
using SelfMbCells = GarroRa.Commands.MbCellCache.SelfMbCells;
using GarroRa.Commands.MbCells;
using GarroRa.Commands.PageUrls;
using GarroRa.Models;
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using NortaNia;
using SyroRex.WinForm.UserControls;
using GarroRa.Commands.Apis.Common;
using GarroRa.Utils;

namespace GarroRa.Forms.Default
{
    partial class PackageManageForm
    {
        /// <summary>
        /// Selects how FillMb picks template nodes: Keywords keeps title matches plus their
        /// ancestors, and All takes every node.
        /// </summary>
        enum FillType
        {
            /// <summary>
            /// 按关键字
            /// </summary>
            Keywords,

            /// <summary>
            /// 所有
            /// </summary>
            All
        }

        /// <summary>
        /// 填充模板树
        /// </summary>
        /// <param name="fillType"></param>
        /// <param name="keywords"></param>
        private void FillMb(FillType fillType,string keywords=null)
        {
            // A keyword fill needs a non-empty keyword. A null or empty keyword throws
            // ArgumentNullException before anything is cleared.
            if (fillType == FillType.Keywords)
            {
                if (string.IsNullOrEmpty(keywords))
                {
                    throw new ArgumentNullException(nameof(keywords));
                }
            }

            List<MbNodeModel> nodes;
            List<MbModel> mbs;
            switch (fillType)
            {
                case FillType.Keywords:
                    nodes = new List<MbNodeModel>();
                    // string.IndexOf(string) compares with the current culture and is
                    // case-sensitive, so this is a case-sensitive substring test.
                    var filterNodes = _mbNodes.FindAll(m => m.Title.IndexOf(keywords) >= 0);
                    foreach (var filterNode in filterNodes)
                    {
                        // Contains stops a shared ancestor from being added twice when several
                        // matches sit under it. It is a linear scan, so this step grows with the
                        // square of the result size.
                        if (!nodes.Contains(filterNode))
                        {
                            nodes.Add(filterNode);
                        }
                        // Ancestors are added so each match can still be reached from a root,
                        // since BindMBTreeView starts only from nodes with ParentNodeId null. For
                        // a match C under B under A, nodes receives C, then A and B.
                        var parentNodes = GetParentNodes(filterNode);
                        if (parentNodes?.Count > 0)
                        {
                            foreach (var parentNode in parentNodes)
                            {
                                if (!nodes.Contains(parentNode))
                                {
                                    nodes.Add(parentNode);
                                }
                            }
                        }
                    }

                    mbs = new List<MbModel>();
                    // Only templates that own at least one kept node are shown, so a template with
                    // no matching titles is dropped entirely.
                    var mbIds = nodes.Mapping(m => m.MbId).Distinct();
                    foreach (var mb in _mbs)
                    {
                        if (mbIds.Contains(mb.MbId))
                        {
                            mbs.Add(mb);
                        }
                    }
                    break;
                case FillType.All:
                    // All binds the form's own list instances directly.
                    nodes = _mbNodes;
                    mbs = _mbs;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(fillType));
            }

            // Runs the rebuild inside a ProgressTaskForm task, and every tree change goes through
            // this.Invoke.
            ProgressTaskForm.Start("加载模板", false, (progressReport, checkCancel, f) =>
            {
                progressReport.Invoke(-1,"");
                this.Invoke(() =>
                {
                    // Clearing first means a keyword search replaces the whole tree, including the
                    // personal section, which is rebuilt at the end.
                    MbTreeView.Nodes.Clear();
                });

                // Groups by province, then by profession. Each pair becomes one untagged group
                // node holding its templates.
                foreach (var provinceGroup in mbs.Grouping(m=>m.Province))
                {
                    var provinceId = provinceGroup.Key;

                    foreach (var professionGroup in provinceGroup.Value.Grouping(m => m.Profession))
                    {
                        var professionId = professionGroup.Key;
                        //排序。1-2022至2020，2-2023至2020等
                        var sortedMbs = professionGroup.Value.OrderByDesc(m => m.SortNo);
                        var mbTypeTreeNode = this.Invoke(() =>
                        {
                            // Group keys are cast back to the Province and Profession enums that
                            // CreateMbTypeNode takes.
                            var node = CreateMbTypeNode((Province)provinceId, (Profession)professionId);
                            MbTreeView.Nodes.Add(node);
                            return node;
                        });
                        foreach (var mb in sortedMbs)
                        {
                            // Each template's whole subtree is bound inside one Invoke call, so
                            // BindMBTreeView's direct adds happen on the UI thread.
                            this.Invoke(() =>
                            {
                                var mbTreeNode = MappingMbTreeNode(mb);
                                mbTypeTreeNode.Nodes.Add(mbTreeNode);
                                var mbnodes = nodes.FindAll(m => m.MbId == mb.MbId);
                                // This callback only checks for cancellation and reports no
                                // progress. Returning false ends the current template's binding,
                                // while the loops here move on to the next template.
                                BindMBTreeView(mbTreeNode, mbnodes, (current, total) =>
                                {
                                    if (checkCancel.Invoke())
                                    {
                                        return false;
                                    }
                                    return true;
                                });
                            });
                        }

                        this.Invoke(() =>
                        {
                            // A group is expanded only once all its templates are in.
                            mbTypeTreeNode.Expand();
                        });
                    }
                }

                // The personal root is added after every official group and is always filled from
                // the full _selfNodes list, so keywords never filter personal nodes.
                var selfRootTreeNode = this.CreateSelfRootNode();
                this.Invoke(() =>
                {
                    MbTreeView.Nodes.Add(selfRootTreeNode);
                    BindSelfMbTreeView(selfRootTreeNode, _selfNodes, (current, total) =>
                    {
                        // Only the personal section drives the shown percentage and count text.
                        progressReport.Invoke(NumberUtils.GetPercentage(current, total), $"{current}/{total}");
                        if (checkCancel.Invoke())
                        {
                            return false;
                        }
                        return true;
                    });
                });

                progressReport.Invoke(100, "");
                
            },null,null,null,_log,500);
        }
         


        /// <summary>
        /// 得到模板节点的单元格数据
        /// </summary>
        /// <param name="cellInfoId"></param>
        /// <returns></returns>
        private byte[] GetMbNodeCellData(long cellInfoId)
        {
            
            // Returns decrypted bytes for an official template cell. The cache is tried first. On
            // a miss, the file URL is requested and downloaded, and the downloaded bytes go
            // through EncryptCell before being saved. Both paths end in DecryptCell, which
            // produces the returned bytes.
            var cellData = _commandSender.SendAndGetResult<byte[], GetCellCommand>(
               new GetCellCommand { CellInfoId = cellInfoId }, m => m.ReturnCellData);
            if (cellData == null)
            {
                //缓存中不存在
                //获取远程文件地址
                var url = _commandSender.SendAndGetResult<string, GetMbCellFileUrlCommand>(
                   new GetMbCellFileUrlCommand { CellInfoId = cellInfoId }, m => m.ReturnCellFileUrl);
                // WebClient.DownloadData throws a WebException when the download fails, so a
                // failure leaves this method as an exception and nothing is cached.
                using (var w = new WebClient())
                {
                    cellData = w.DownloadData(url);
                }
                if (cellData == null)
                {
                    return null;
                }
                //保存到缓存
                _commandSender.Send<SaveCellCommand>(
                     new SaveCellCommand { CellInfoId = cellInfoId, CellData = SecurityHelper.EncryptCell(cellData) });
            }
            //返回解密后数据
            return SecurityHelper.DecryptCell(cellData);
        }

        /// <summary>
        /// 得到个人模板节点的模板单元格数据
        /// </summary>
        /// <param name="mbCellFileId">节点的是业务文件id</param>
        /// <returns></returns>
        private byte[] GetSelfMbNodeCellData(long mbCellFileId)
        {

            // Personal cells use no encryption: cached and downloaded bytes are returned and saved
            // as they are, keyed by the cell file id.
            var cellData = _commandSender.SendAndGetResult<byte[], SelfMbCells.GetCellCommand>(
              new SelfMbCells.GetCellCommand { CellFileId = mbCellFileId }, m => m.ReturnCellData);
            if (cellData != null)
            {
                return cellData;
            }
            else
            {
                //缓存中不存在
                //获取远程文件地址
                var url = _commandSender.SendAndGetResult<string, GetFileUrlCommand>(
                  new GetFileUrlCommand { FileId = mbCellFileId }, m => m.ReturnFileUrl);
                using (var w = new WebClient())
                {
                    cellData = w.DownloadData(url);
                } 
                //保存到缓存
                _commandSender.Send<SelfMbCells.SaveCellCommand>(
                     new SelfMbCells.SaveCellCommand { CellFileId = mbCellFileId, CellData = cellData });

                return cellData;
            }
        }
        /// <summary>
        /// Shows the selected node's cell read-only in MbCell. For folders, nodes without a cell id
        /// and untagged nodes, it hides MbCell and labels the tab as empty. It is called from a
        /// ProgressTaskForm task, so the fetch runs there and only the display steps go through
        /// Invoke.
        /// </summary>
        private void OpenMbNodeContent(TreeNode node)
        {
            //判断是模板还是个人模板
            if (node.Tag is MbNodeModel)
            {
                //打开的是模板
                var mbInfo = node.Tag as MbNodeModel;
                // Folders and nodes whose CellInfoId is null have no cell to show and fall to the
                // empty branch.
                if (mbInfo?.NodeType != MbNodeType.Folder && mbInfo.CellInfoId != null)
                {
                    var cellData = GetMbNodeCellData(mbInfo.CellInfoId.Value);
                    this.Invoke(() =>
                    {
                        CellUtils.SetContent(MbCell, cellData);
                        MbCell.WorkbookReadonly = true;
                        MbCell.Visible = true;
                        MbCell.Dock = DockStyle.Fill;
                        MbCellTabPage2.Text = "模板表格(" + mbInfo.Title + ")";
                    });
                }
                else
                {
                    this.Invoke(() =>
                    {
                        MbCell.Visible = false;
                        MbCell.Dock = DockStyle.None;
                        MbCellTabPage2.Text = "模板表格(空)";
                    });
                }
            }
            else if (node.Tag is SelfMbNodeModel)
            {
                //个人模板
                var selfMbInfo = node.Tag as SelfMbNodeModel;
                // Same rule for personal nodes, using CellFileId instead of CellInfoId.
                if (selfMbInfo?.NodeType != MbNodeType.Folder && selfMbInfo.CellFileId != null)
                {
                    //打开该模板
                    var cellData = GetSelfMbNodeCellData(selfMbInfo.CellFileId.Value);
                    this.Invoke(() =>
                    {
                        CellUtils.SetContent(MbCell, cellData);
                        MbCell.WorkbookReadonly = true;
                        MbCell.Visible = true;
                        MbCell.Dock = DockStyle.Fill;
                        MbCellTabPage2.Text = "模板表格(" + selfMbInfo.Title + ")";
                    });
                }
                else
                {
                    this.Invoke(() =>
                    {
                        MbCell.Visible = false;
                        MbCell.Dock = DockStyle.None;
                        MbCellTabPage2.Text = "模板表格(空)";
                    });
                }
            }
            else
            {
                // Group nodes and the personal root have no Tag and land here.
                this.Invoke(() =>
                {
                    MbCell.Visible = false;
                    MbCell.Dock = DockStyle.None;
                    MbCellTabPage2.Text = "模板表格(空)";
                });
            }
        }
         
        /// <summary>
        /// 加载工序
        /// </summary>
        private void LoadPackages()
        {
            // The tree stays hidden and empty while nodes are bound in the task, and is shown
            // again in the later delegate.
            PackageTreeView.Visible = false;
            PackageTreeView.Nodes.Clear();
            ProgressTaskForm.Start("加载工序", false, (progressReport, checkCancel, f) =>
            {
                progressReport(-1, null);
                // The callback only checks for cancellation, so no percentage is shown for
                // packages.
                BindPackageTreeView(_packages, (current, total) =>
                {
                    if (checkCancel())
                    {
                        return false;
                    }

                    return true;
                });

                progressReport(100, null);
            }, f =>
            {
                this.Invoke(() =>
                {
                    PackageTreeView.Visible = true;
                    // Finds the default package by Name, the Id string set in MappingPackageNode,
                    // searching all levels. Its ancestors are then expanded and it becomes the
                    // current node.
                    if (_defaultOpenPackageId != null)
                    {
                        var nodes = PackageTreeView.Nodes.Find(_defaultOpenPackageId.Value.ToString(), true);
                        if (nodes?.Length > 0)
                        {
                            var targetNode = nodes[0];
                            if (targetNode.Parent != null)
                            {
                                ExpandForNode(targetNode.Parent);
                            }
                            PackageTreeView.SetCurrentNode(targetNode, false);
                        }
                    }
                });
            },null,null,_log,500);
        }

        /// <summary>
        /// Expands the node and every ancestor up to its root, so a deep node becomes visible.
        /// </summary>
        private void ExpandForNode(TreeNode node)
        {
            node.Expand();
            if (node.Parent != null)
            {
                ExpandForNode(node.Parent);
            }
        }

 

        /// <summary>
        /// Adds a template node to the current package. The edit page's joinNode script receives
        /// the id as a string, the title, and whether the node is personal. The package model's
        /// Items gets a matching entry, so later copies include it.
        /// </summary>
        private void JoinPackage(TreeNode mbNode)
        {
            long mbNodeId = 0;
            bool isMbNodeOfficial = false;
            string title = string.Empty;
            //是否个人节点
            bool isMbNodeSelf = false;
            var mbNodeType = MbNodeType.Folder;
            if (mbNode.Tag is MbNodeModel)
            {
                var node = (MbNodeModel)mbNode.Tag;
                mbNodeId = node.Id;
                title = node.Title;
                mbNodeType = node.NodeType;
                isMbNodeOfficial = true;
            }

            else if (mbNode.Tag is SelfMbNodeModel)
            {
                var node = (SelfMbNodeModel)mbNode.Tag;
                mbNodeId = node.Id;
                title = node.Title;
                mbNodeType = node.NodeType;
                isMbNodeSelf = true;
                isMbNodeOfficial = false;
            }

            // Folders are never added. A Tag of neither model type also stops here, because
            // mbNodeType keeps its Folder default.
            if (mbNodeType == MbNodeType.Folder)
            {
                return;
            }
            // The first two checks show a message, while a page with no loaded document returns
            // silently.
            if (PackageTreeView.Nodes.Count == 0)
            {
                MessageBox.Show("请先新建工序！");
                return;
            }
            if (PackageTreeView.CurrentNode == null)
            {
                MessageBox.Show("请先选择一个工序！");
                return;
            }
            if (PackageEditWebBrowser.Document == null)
            {
                return;
            }
            // Nothing is sent through _commandSender here; only the page script and the in-memory
            // Items list are updated.
            PackageEditWebBrowser.Document.InvokeScript("joinNode", new object[] { mbNodeId.ToString(), title, isMbNodeSelf });
            _isEdit = true;

            var tag = PackageTreeView.CurrentNode.Tag as TablePackageModel;
            if (tag.Items == null)
            {
                tag.Items = new List<TablePackageItemModel>();
            }
            // OfficialMb is true only for official template nodes; a personal node is stored with
            // false.
            tag.Items.Add(new TablePackageItemModel
            {
                OfficialMb = isMbNodeOfficial,
                MbNodeId = mbNodeId
            });
        }


        /// <summary>
        /// Adds one template as a separate root node with its whole node tree, reporting percentage
        /// progress while binding inside Invoke.
        /// </summary>
        private void AddMb(MbModel mbInfo)
        {
            ProgressTaskForm.Start("获取数据", false, (progressReport, checkCancel, f) =>
            {
                progressReport.Invoke(-1, null);
                var nodes = _mbNodes.FindAll(m => m.MbId == mbInfo.MbId);
                this.Invoke(() =>
                {
                    var treeNode = CreateMbRootNode(mbInfo);
                    MbTreeView.Nodes.Add(treeNode);
                    BindMBTreeView(treeNode, nodes, (current, total) =>
                    {
                        progressReport.Invoke(NumberUtils.GetPercentage(current, total), $"{current}/{total}");
                        if (checkCancel.Invoke())
                        {
                            return false;
                        }
                        return true;
                    });
                    treeNode.Expand();
                });
                progressReport.Invoke(100, null);
            }, f =>
            {

            },null,null,_log,500);
        }

        /// <summary>
        /// Removes the node from the tree only. No command is sent, so the template's data stays in
        /// _mbs and _mbNodes and comes back on the next FillMb.
        /// </summary>
        private void RemoveMb(TreeNode node)
        {
            var mbInfo = (MbModel)node.Tag;
            node.Remove();
        }

        /// <summary>
        /// 显示新建工序
        /// </summary>
        /// <param name="node"></param>
        private void ShowAddPackage(TreeNode node)
        {
            // A null node means the new packages go at root level with a null ParentId.
            long? parentId;
            string parentNodeName;
            if (node != null)
            {
                var parentInfo = (TablePackageModel)node.Tag;
                parentId = parentInfo.Id;
                parentNodeName = parentInfo.Name ?? "";
            }
            else
            {
                parentId = null;
                parentNodeName = "根目录";
            }
            // The dialog's validator throws BizException when no names were entered. Each entered
            // value becomes its own package.
            using (var editForm = new EditMultipleTextForm(null, (form1, values) =>
               {
                   if (!(values?.Length > 0))
                   {
                       throw new BizException("请输入工序名称");
                   }
               }))
            {
                editForm.Text = $"新建工序（'{parentNodeName}'下新建）";
                editForm.StartPosition = FormStartPosition.CenterParent;

                if (editForm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                var values = editForm.Content;
                ProgressTaskForm.Start("提交数据中", true, (progressReport, checkCancel, taskForm) =>
                {
                    progressReport.Invoke(-1, "");
                    int total = values.Length;
                    int current = 0;
                    
                    // Cancellation is checked only once, before any value is sent.
                    if (checkCancel.Invoke())
                    {
                        return;
                    }

                    // Each value is created on the server first and then appended to the tree.
                    // Because the Invoke add is synchronous, the next value reads the new last
                    // child for its SortNo. Under a parent whose last child has SortNo 4, names x
                    // and y get 5 and 6; with no children, the first gets 1.
                    foreach (var value in values)
                    {
                        current++;
                        int sortNo;
                        if (node == null)
                        {
                            sortNo = (PackageTreeView.Nodes.LastOrDefault<TreeNode>()?.Tag as TablePackageModel)?.SortNo ?? 0;
                            sortNo += 1;
                        }
                        else
                        {
                            sortNo = (node.Nodes.LastOrDefault<TreeNode>()?.Tag as TablePackageModel)?.SortNo ?? 0;
                            sortNo += 1;
                        }

                        var newId = _commandSender.SendAndGetResult<long, AddTablePackageCommand>(new AddTablePackageCommand
                        {
                            Name = value,
                            SortNo = sortNo,
                            ParentId = parentId
                        }, m => m.ReturnId);

                        var info = new TablePackageModel
                        {
                            Id = newId,
                            Name = value,
                            SortNo = sortNo,
                            ParentId = parentId
                        };

                        this.Invoke(() =>
                        {
                            var treeNode = MappingPackageNode(info);
                            if (node == null)
                            {
                                PackageTreeView.Nodes.Add(treeNode);
                            }
                            else
                            {
                                node.Nodes.Add(treeNode);
                                if (!node.IsExpanded)
                                {
                                    node.Expand();
                                }
                            }
                            _isEdit = true;
                        });
                        progressReport.Invoke(NumberUtils.GetPercentage(current, total), $"{current}/{total}");
                    }
                },null,null,null,_log,500);

            }
        }
        /// <summary>
        /// 显示公开工序标准
        /// </summary>
        private void ShowOfficialPackage()
        {
            // Opens the official package picker page. When the page calls CopyPackages, the chosen
            // package is added on the server, _packages is reloaded, and both the picker and this
            // form close.
            var url = this._commandSender.SendAndGetResult<string, GetOfficialPackagePageCommand>(
                new GetOfficialPackagePageCommand(), m => m.ReturnUrl);
            using (var form = new WebBrowserForm(url))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                form.Size = new System.Drawing.Size(800, 500);
                form.CloseFormWhenEsc = true;
                form.SetObjectForScripting(new SelectPackagePageWebBrowserScriptExecuter(form,
                    package =>
                    {
                        //显示加载效果，同步执行加载远程工序数据，复制工序。
                        ProgressTaskForm.Start("复制工序", false, (progressReport, checkCancel, f) =>
                        {
                            progressReport.Invoke(-1, null);
                            this._commandSender.Send<BatchAddTablePackageCommand>(
                                new BatchAddTablePackageCommand { Packages = new List<BatchAddTablePackageCommand.PackageModel> { package } });
                            _isEdit = true;
                            //重新加载工序
                            progressReport.Invoke(-1, "重新加载工序");
                            var packages = _commandSender.SendAndGetResult<List<GetAllTablePackageCommand.TablePackageModel>, GetAllTablePackageCommand>(
                                new GetAllTablePackageCommand(), m => m.ReturnList);
                            // Server models are mapped into new TablePackageModel and item
                            // instances, and a null list becomes an empty one.
                            _packages = packages?.Mapping(m => new TablePackageModel
                            {
                                Id = m.Id,
                                DBTablePackageId = m.DBTablePackageId,
                                Name = m.Name,
                                Descript = m.Descript,
                                ParentId = m.ParentId,
                                SortNo = m.SortNo,
                                IsHidden = m.IsHidden,
                                Items = m.Items?.Mapping(item => new TablePackageItemModel
                                {
                                    OfficialMb = item.OfficialMb,
                                    MbNodeId = item.MbNodeId,
                                    MbFolderName = item.MbFolderName
                                })
                            });
                            if (_packages == null)
                            {
                                _packages = new List<TablePackageModel>();
                            }
                            this.Invoke(() =>
                            {
                                form.Close();
                                // Closing this form runs FormClosing with _isEdit set, so the
                                // caller gets DialogResult.Yes. The tree here is not rebuilt.
                                this.Close();
                            });

                            progressReport.Invoke(100, null);
                        }, null, null, null, _log, 500);
                    }));
                form.Text = "获取工序";
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// 粘贴工序
        /// </summary>
        private void PasteCopiedData(TreeNode node,CopyModel copyData)
        { 
                    // Pastes one copied package as the last child of node, then pastes its copied
                    // children under the new node, recursing depth first. Its SortNo is one more
                    // than the current last child's, or 1 when node has no children.
                    var sortNo = (node.Nodes.LastOrDefault<TreeNode>()?.Tag as TablePackageModel)?.SortNo ?? 0;
                    sortNo += 1;
                    var parentInfo = (TablePackageModel)node.Tag;

                    // The server gets item lists built from the copied items, and so does the
                    // local model below, so the pasted package shares no Items list with the
                    // source.
                    var newId = _commandSender.SendAndGetResult<long, AddTablePackageCommand>(new AddTablePackageCommand
                    {
                        TBTablePackageId=copyData.TBTablePackageId,
                        Name = copyData.Name,
                        SortNo = sortNo,
                        ParentId = parentInfo.Id,
                        Descript = copyData.Descript,
                        Items = copyData.Items.Mapping(m => new AddTablePackageCommand.ItemModel
                        {
                            OfficialMb = m.OfficialMb,
                            MbNodeId = m.MbNodeId,
                            MbFolderName = m.MbFolderName
                        })
                    }, m => m.ReturnId);

                    var info = new TablePackageModel
                    {
                        DBTablePackageId = copyData.TBTablePackageId,
                        Id = newId,
                        Name = copyData.Name,
                        SortNo = sortNo,
                        ParentId = parentInfo.Id,
                        Descript = copyData.Descript,
                        Items = copyData.Items.Mapping(m => new TablePackageItemModel
                        {
                            OfficialMb = m.OfficialMb,
                            MbNodeId = m.MbNodeId,
                            MbFolderName = m.MbFolderName
                        })
                    };
                    TreeNode newNode = null;
                    // newNode is assigned inside the synchronous Invoke and read afterwards to
                    // place the children.
                    this.Invoke(() =>
                    {
                        newNode = MappingPackageNode(info);
                        node.Nodes.Add(newNode);
                        if (!node.IsExpanded)
                        {
                            node.Expand();
                        }
                    });
            // Children are pasted in their copied order, and each reads the previous one as the
            // last child, so their SortNo values rise by one.
            if (copyData.ChildNodeDatas?.Count > 0)
            {
                foreach (var child in copyData.ChildNodeDatas)
                {
                    PasteCopiedData(newNode, child);
                }
            }
            _isEdit = true;
        }
        /// <summary>
        /// Snapshots a package subtree into CopyModel: name, description and DBTablePackageId, with
        /// children in tree order. Leaves keep ChildNodeDatas null.
        /// </summary>
        private CopyModel GetCopyData(TreeNode node)
        { 
            var nodeData = (TablePackageModel)node.Tag;
            // Items is the source model's own list, so items joined to or removed from the source
            // before pasting also change what gets pasted.
            var copyData = new CopyModel
            {
                TBTablePackageId = nodeData.DBTablePackageId,
                Name = nodeData.Name,
                Descript=nodeData.Descript,
                Items = nodeData.Items
            };
            if (node.Nodes?.Count > 0)
            {
                copyData.ChildNodeDatas = new List<CopyModel>();
                foreach (TreeNode child in node.Nodes)
                {
                    var childCopyData = GetCopyData(child);
                    copyData.ChildNodeDatas.Add(childCopyData);
                }
            }
            return copyData;
        }
        /// <summary>
        /// Opens the copy page, which performs the copy and reports a bool. On true, _packages is
        /// reloaded and both forms close.
        /// </summary>
        private void ShowCopyPackage()
        {
            var url = this._commandSender.SendAndGetResult<string, GetCopyPackagePageCommand>(
                new GetCopyPackagePageCommand(), m => m.ReturnUrl);
            using (var form = new WebBrowserForm(url))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                form.Size = new System.Drawing.Size(800, 500);
                form.CloseFormWhenEsc = true;
                form.SetObjectForScripting(new CopyPackagePageWebBrowserScriptExecuter(form,
                    succeeded =>
                    {
                        //显示加载效果，同步执行加载远程工序数据，复制工序。
                        ProgressTaskForm.Start("复制工序", false, (progressReport, checkCancel, f) =>
                        {
                            // A false result throws inside the task before anything is reloaded or
                            // closed.
                            if (!succeeded)
                            {
                                throw new Exception("复制出错");
                            }

                            _isEdit = true;
                            //重新加载工序
                            progressReport.Invoke(-1, "重新加载工序");
                            var packages = _commandSender.SendAndGetResult<List<GetAllTablePackageCommand.TablePackageModel>, GetAllTablePackageCommand>(
                                new GetAllTablePackageCommand(), m => m.ReturnList);
                            _packages = packages?.Mapping(m => new TablePackageModel
                            {
                                Id = m.Id,
                                DBTablePackageId = m.DBTablePackageId,
                                Name = m.Name,
                                Descript = m.Descript,
                                ParentId = m.ParentId,
                                SortNo = m.SortNo,
                                IsHidden = m.IsHidden,
                                Items = m.Items?.Mapping(item => new TablePackageItemModel
                                {
                                    OfficialMb = item.OfficialMb,
                                    MbNodeId = item.MbNodeId,
                                    MbFolderName = item.MbFolderName
                                })
                            });
                            if (_packages == null)
                            {
                                _packages = new List<TablePackageModel>();
                            }
                            this.Invoke(() =>
                            {
                                form.Close();
                                this.Close();
                            });

                            progressReport.Invoke(100, null);
                        }, null, null, null, _log, 500);
                    }));
                form.Text = "复制工序";
                form.ShowDialog(this);
            }
        }
    }
}
