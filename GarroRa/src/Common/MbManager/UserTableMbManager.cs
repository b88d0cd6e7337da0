/*
 * Keeps the user's own table templates as a tree and edits the selected one in an embedded cell
 * editor. When the form is shown, all nodes are fetched through the command sender inside a
 * progress task and built into MBTreeView. Each node's Tag holds its SelfMbNodeModel. Selecting a
 * node first saves the previously shown cell if it was modified, then loads the new cell from the
 * local cache or by download. Menu and toolbar handlers add, rename, delete, copy, paste and move
 * nodes, sending a command for each change so the server's order and parentage match the tree.
 * CellPanel.Tag, _copyDatas and the two settings windows are the state these handlers share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;
using AxCELL50LibU;
using NortaNia;
using NortaNia.Forms;
using NYAppCell.Models;
using NYAppCommon.Forms.CellSetting;
using SyroRex;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.Extensions;
using SyroRex.Logging;
using SyroRex.Securitys;
using SyroRex.Utils;
using SyroRex.WinForm.Forms;
using GarroRa.Commands.Apis.Common;
using GarroRa.Commands.Apis.SelfMbs;
using GarroRa.Commands.MbCellCache.SelfMbCells;
using GarroRa.Models;
using GarroRa.Properties;
using GarroRa.Utils;
using NYAppCell.Commands.Links;
using GarroRa.Commands.Links;
using NYAppCell.Links;
using NYAppCommon.Utils;
using XlsXlsxUtils = NYAppCommon.Utils.XlsXlsxUtils;
using SyroRex.WinForm.Dialogs;
using System.Web;
using GarroRa.Commands.Apis.Users;
using NYAppCommon.BizDesigner;
using NYAppCell;

namespace GarroRa.Forms.Common.MbManager
{
    public partial class UserTableMbManager : Form
    {
        /// <summary>
        /// Every server call and every local cell-cache read or write in this form goes through
        /// this sender.
        /// </summary>
        private readonly ICommandSender _commandSender;
        private readonly IEventPublisher _eventPublisher;
        private readonly ILogFactory _logFactory;
        private readonly ILog _log;
        /// <summary>
        /// The single embedded editor, created in the constructor and reused for every template;
        /// OpenCell swaps its content rather than creating a new editor.
        /// </summary>
        private EditFormV3 _cellForm;
        /// <summary>
        /// Null while the window is closed: its FormClosing handler clears the field. ShowMB hands
        /// it the newly opened cell, or null for a folder.
        /// </summary>
        private RandomSettingForm _randomSettingForm;
        /// <summary>
        /// Same life cycle as _randomSettingForm: cleared on close, and given the current cell by
        /// ShowMB.
        /// </summary>
        private JianV42SettingForm _jianV4SettingForm;

        /// <summary>
        /// Name holds the id as text and Tag holds the model itself. Every handler reads the model
        /// back from Tag, so a node built here is how a template is recognised.
        /// </summary>
        private TreeNode MappingMBNode(SelfMbNodeModel mb)
        {
            var node = new TreeNode();
            node.Text = mb.Title;
            node.Name = mb.Id.ToString();
            node.Tag = mb;
            SetMBNodeImage(node);
            return node;
        }
        /// <summary>
        /// The root is the only node without a model in Tag. Code that reads it with "as
        /// SelfMbNodeModel" gets null and treats it as the top level. AddMbNode then sends a null
        /// parent id, ShowMB hides the editor, and rename or copy skip it.
        /// </summary>
        private TreeNode MappingRootNode()
        {
            var node = new TreeNode();
            node.Text = "自建模板";
            node.Name = string.Empty;
            node.ImageKey = "Folder";
            node.SelectedImageKey = "Folder";
            return node;
        }
        /// <summary>
        /// Folders use their type name as the key, and other types get a "Self" prefix, so type Shi
        /// maps to "SelfShi". Each key must match one of the ImageList key names. The Tag is cast
        /// directly, so the node must carry a model.
        /// </summary>
        private void SetMBNodeImage(TreeNode node)
        {
            var tag = (SelfMbNodeModel)node.Tag;
            var imageKey = tag.NodeType == MbNodeType.Folder ? tag.NodeType.ToString() : "Self" + tag.NodeType.ToString();
            node.ImageKey = imageKey;
            node.SelectedImageKey = imageKey;
        }
        /// <summary>
        /// Refreshes a node's text and icon after its model was edited in place; a null title is
        /// shown as an empty label.
        /// </summary>
        private void UpdateMBNode(TreeNode node)
        {
            var tag = node.Tag as SelfMbNodeModel;
            if (tag != null)
            {
                node.Text = tag.Title ?? "";
            }
            SetMBNodeImage(node);
        }
        /// <summary>
        /// Depth-first: each child is added and counted, then its own subtree is built before the
        /// next sibling. A false result from the callback stops the whole build, and every level
        /// returns false at once.
        /// </summary>
        private bool BindMBChildTreeViewAndContinue(TreeNode parentNode, List<SelfMbNodeModel> infos, XFunc<bool> addOneReportAndCheckContinume)
        {
            var parentNodeTag = (SelfMbNodeModel)parentNode.Tag;

            // Every call scans the whole flat list for this parent's children. The children are
            // ordered by SortNo, with ties broken by Id.
            var subDatas = infos.FindAll(m => m.ParentNodeId == parentNodeTag.Id).OrderBy(m => m.SortNo, true, m => m.Id, true);
            foreach (var subData in subDatas)
            {
                var subNode = MappingMBNode(subData);
                // Tree nodes are added through Invoke on the form because this code runs inside a
                // progress task body, not a UI event.
                this.Invoke(() =>
                {
                    parentNode.Nodes.Add(subNode);
                });
                // Counting happens after the node is attached and before its subtree, so a cancel
                // stops before descending further.
                if (!addOneReportAndCheckContinume())
                {
                    return false;
                }
                if (!BindMBChildTreeViewAndContinue(subNode, infos, addOneReportAndCheckContinume))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Builds the root and all template nodes from one flat list. It wraps the caller's
        /// progress callback in a counter that reports only about once per one percent of nodes.
        /// </summary>
        private void BindMBTreeView(List<SelfMbNodeModel> infos, XFunc<bool, int, int> progressReportAndCheckContinue)
        {
            XFunc<bool> addOneReportAndCheckContinume;
            {
                var addAmount = 0;
                var total = infos.Count;
                // Integer division: 250 nodes give 2, so reports fire at 2, 4, 6 and so on. Under
                // 100 nodes it is 0, and the test below is true for every node.
                var percentOneAmount = total / 100;
                var lastReportIndex = 0;
                addOneReportAndCheckContinume = () =>
                {
                    addAmount++;
                    // The addAmount >= total test makes sure the last node is always reported,
                    // even when it falls between steps. With total 250, node 250 reports because
                    // it reaches the total.
                    if (addAmount >= total || addAmount - lastReportIndex >= percentOneAmount)
                    {
                        lastReportIndex = addAmount;
                        return progressReportAndCheckContinue(total, addAmount);
                    }
                    return true;
                };
            }

            var rootNode = MappingRootNode();
            this.Invoke(() =>
            {
                MBTreeView.Nodes.Add(rootNode);
            });

            // Nodes with a null parent id sit directly under the root. A node is reached only
            // through its parent, so one whose parent id is missing from the list is never shown.
            var firstLevelData = infos.FindAll(m => m.ParentNodeId == null).OrderBy(m => m.SortNo, true, m => m.Id, true);
            foreach (var level1Node in firstLevelData)
            {
                var node1 = MappingMBNode(level1Node);

                this.Invoke(() =>
                {
                    rootNode.Nodes.Add(node1);
                });
                if (!addOneReportAndCheckContinume())
                {
                    return;
                }
                if (!BindMBChildTreeViewAndContinue(node1, infos, addOneReportAndCheckContinume))
                {
                    return;
                }
                // Each first-level node is expanded only after its subtree is complete. On an
                // early return, the root is neither expanded nor made current.
                this.Invoke(() =>
                {
                    node1.Expand();
                });
            }
            this.Invoke(() =>
            {
                rootNode.Expand();
                MBTreeView.SetCurrentNode(rootNode, false);
            });
        }
        /// <summary>
        /// Uploads the cell of the template in CellPanel.Tag if it changed since it was opened. It
        /// must run before CellPanel.Tag is replaced, because it reads the model from there.
        /// Folders and the empty state are skipped.
        /// </summary>
        private void SaveMbCellIfChange()
        {
            //save
            var mb = CellPanel.Tag as SelfMbNodeModel;
            if (mb != null && mb.NodeType != MbNodeType.Folder)
            {
                var cell = _cellForm.GetCell();
                // Commits any cell still being edited, so the modified check and the content
                // snapshot both include that last keystroke.
                cell.SaveEdit();
                var modified = CellUtils.CheckModified(cell);
                if (!modified)
                {
                    return;
                }
                var cellContent = CellUtils.GetContent(cell);
                // The flag is cleared and the bytes are captured before the upload starts. Once
                // this task ends, a later call sees the cell as unmodified, whatever the upload's
                // outcome.
                CellUtils.SetModified(cell, false);
                ProgressTaskForm.Start("保存表格内容", true, (progressReport, checkCancel, form) =>
                {
                    while (true)
                    {
                        progressReport(-1, "");
                        try
                        {
                            SaveMbCellContent(mb, cellContent);
                        }
                        catch (Exception ex)
                        {
                            _log.Error(ex);
                            progressReport(0, "");

                            // The question is asked on the progress form's thread with that form
                            // as owner. Yes loops back and uploads the same captured bytes again,
                            // and No falls through to break.
                            var retry = form.Invoke(() => MessageBox.Show(form, "保存数据失败,是否重试？" + Environment.NewLine + "错误描述：" + ex.Message, "提示", MessageBoxButtons.YesNo) == DialogResult.Yes);
                            if (retry)
                            {
                                continue;
                            }
                        }
                        break;
                    }
                }, null, null, null, _log);
            }
        }

        /// <summary>
        /// Switches the editor to another template, or hides it for null and folders. Saving comes
        /// first so the outgoing template is still identified by CellPanel.Tag. Loading then runs
        /// in a progress task, and the UI part is marshalled back through Invoke.
        /// </summary>
        private void ShowMB(SelfMbNodeModel mb)
        {
            SaveMbCellIfChange();

            //show
            CellPanel.Tag = mb;
            if (mb == null || mb.NodeType == MbNodeType.Folder)
            {
                CellPanel.Visible = false;
                ButtonPanel.Visible = false;
                _jianV4SettingForm?.SetCell(null);
                _randomSettingForm?.SetCell(null);
                return;
            }
            ProgressTaskForm.Start("加载表格内容", true, (progressReport, checkCancel, form) =>
            {
                byte[] cellContent;
                // A table with no cell file id opens as a blank cell. It is saved as a new file
                // only if it is then modified.
                if (mb.CellFileId.HasValue)
                {
                    cellContent = GetMbCellContent(mb.CellFileId.Value);
                }
                else
                {
                    cellContent = CellUtils.GetBlankCellContent();
                }
                this.Invoke(() =>
                {
                    // OpenCell raises OnCellOpend, which refreshes the variable or link name box.
                    // The box is then cleared just after, and the settings windows are pointed at
                    // the new cell.
                    _cellForm.OpenCell(cellContent);
                    CellPanel.Visible = true;
                    ButtonPanel.Visible = true;
                    CurrentCellTagNameTextBox.Text = string.Empty;
                    var cell = _cellForm.GetCell();
                    _jianV4SettingForm?.SetCell(cell);
                    _randomSettingForm?.SetCell(cell);
                });
            }, null, null, null, _log);
        }

        /// <summary>
        /// 获取模板单元内容
        /// </summary>
        private byte[] GetMbCellContent(long mbCellFileId)
        {
            //获取模板内容
            var localCellData = _commandSender.SendAndGetResult<byte[], GetCellCommand>(new GetCellCommand { CellFileId = mbCellFileId }, m => m.ReturnCellData);

            // Tries the local cache first through GetCellCommand. On a miss it gets the file URL,
            // downloads the bytes, stores EncryptCell of them in the cache under the same id, and
            // returns their DecryptCell result.
            byte[] cellContent;
            if (localCellData != null)
            {
                cellContent = localCellData.DecryptCell();
            }
            else
            {
                //本地缓存无数据，从文件服务器下载
                var url = _commandSender.SendAndGetResult<string, GetFileUrlCommand>(new GetFileUrlCommand { FileId = mbCellFileId }, m => m.ReturnFileUrl);
                // WebClient.DownloadData throws on a failed request. The exception leaves this
                // method and reaches the progress task that called it.
                using (var webClient = new WebClient())
                {
                    localCellData = webClient.DownloadData(url);
                }
                if (localCellData == null)
                {
                    cellContent = null;
                }
                else
                {
                    // Filling the cache here means the next open of this template takes the local
                    // path above.
                    _commandSender.Send(new SaveCellCommand { CellFileId = mbCellFileId, CellData = localCellData.EncryptCell() });
                    cellContent = localCellData.DecryptCell();
                }
            }

            return cellContent;
        }

        private string UploadCellData(byte[] data)
        {
            // Asks for a temporary upload slot sized to the data under the fixed name "cell.data".
            // The bytes are then PUT with the returned URL and authorization. The returned file
            // path is what AddNodeCommand and UpdateNodeCellCommand attach to a node. Null data
            // fails on data.Length, so callers pass null only by skipping the call.
            var uploadInfo = _commandSender.SendAndGetResult<GetTempFileUploadInfoCommand.ResultModel, GetTempFileUploadInfoCommand>(new GetTempFileUploadInfoCommand { FileName = "cell.data", FileLength = data.Length }, m => m.ReturnResult);
            QCloudUtils.Put(uploadInfo.PutUrl, uploadInfo.Authorization, data);
            return uploadInfo.FilePath;
        }

        /// <summary>
        /// 保存模板单元内容
        /// </summary>
        private void SaveMbCellContent(SelfMbNodeModel mbNode, byte[] content)
        {
            // Order matters: upload first, then let the server bind the new file to the node and
            // hand back a fresh cell file id. That id is cached locally and stored on the model,
            // so the next GetMbCellContent reads the new version. If the upload throws, the model
            // keeps its old id.
            var cellFilePath = UploadCellData(content);
            var newCellFileId = _commandSender.SendAndGetResult<long, UpdateNodeCellCommand>(new UpdateNodeCellCommand { Id = mbNode.Id, CellFilePath = cellFilePath }, m => m.ReturnCellFileId);

            _commandSender.Send(new SaveCellCommand { CellFileId = newCellFileId, CellData = content.EncryptCell() });
            mbNode.CellFileId = newCellFileId;
        }

        /// <summary>
        /// A variable name at the current cell takes priority. Otherwise the cell's link is shown
        /// as a path joined with "→", and if there is neither, the box is cleared. Only the text
        /// box write goes through Invoke.
        /// </summary>
        private void UpdateCurrentCellTagName()
        {
            string showName;
            var cell = _cellForm.GetCell();
            var currentPosition = CellUtils.GetCurrentPosition(cell);
            var tagName = CellUtils.GetCellVarName(cell, currentPosition);
            if (!string.IsNullOrEmpty(tagName))
            {
                showName = tagName;
            }
            else
            {
                var linkModel = LinkUtils.GetCellLinkModel(cell, currentPosition);
                if (linkModel != null)
                {
                    showName = _commandSender.SendAndGetResult<string, GetLinkPathStringCommand>(new GetLinkPathStringCommand { LinkId = linkModel.Note, SplitChar = "→" }, m => m.ReturnPathString);
                }
                else
                {
                    showName = string.Empty;
                }
            }
            this.Invoke(() =>
            {
                CurrentCellTagNameTextBox.Text = showName;
            });
        }
        #region event
        /// <summary>
        /// Keeps the name box in step whenever a cell is opened.
        /// </summary>
        private void _cellForm_OnCellOpend(EditFormV3 cellForm, AxCell cell)
        {
            UpdateCurrentCellTagName();
        }
        private void _cellForm_OnCellClosed(object sender, AxCell e)
        {
        }
        /// <summary>
        /// Clears the deleted sheet's links, then moves the links of every later sheet forward by
        /// one index. For example, deleting sheet 1 when GetTotalSheets returns 4 moves sheets 2 up
        /// to 4 forward.
        /// </summary>
        private void _cellForm_OnCellSheetDeleted(EditFormV3 form, AxCell cell, int deletedIndex)
        {
            LinkUtils.ClearSheetLink(cell, deletedIndex);
            var fromSheetIndex = deletedIndex + 1;
            var sheetEndIndex = cell.GetTotalSheets() - 1;
            var toSheetIndex = sheetEndIndex + 1;
            LinkUtils.MoveSheetLinkVarForward(cell, fromSheetIndex, toSheetIndex);
        }

        /// <summary>
        /// A sheet copied from another gets that sheet's variables. A blank new sheet gets none.
        /// </summary>
        private void _cellForm_OnCellSheetAdded(EditFormV3 form, AxCell cell, int addedSheetIndex, int? copyFromSheetIndex)
        {
            if (copyFromSheetIndex.HasValue)
            {
                LinkUtils.CopySheetVar(cell, copyFromSheetIndex.Value, addedSheetIndex);
            }
        }
        /// <summary>
        /// The name box depends on the sheet, so it is refreshed only on a real sheet change.
        /// </summary>
        private void _cellForm_OnCellSheetChangedEvent(EditFormV3 form, AxCell cell, _DCell2000Events_SheetChangedEvent e)
        {
            if (e.newsheet == e.oldsheet)
            {
                return;
            }
            UpdateCurrentCellTagName();
        }
        private void _cellForm_OnCellSelectChanged(EditFormV3 form, AxCell cell, _DCell2000Events_SelChangedEvent e)
        {
            UpdateCurrentCellTagName();
        }

        private void _cellForm_OnCellMouseLClick(EditFormV3 form, AxCell cell, _DCell2000Events_MouseLClickEvent e)
        {
            UpdateCurrentCellTagName();
        }
        private void _cellForm_OnCellFormatChanged(EditFormV3 cellForm, AxCell e)
        {
        }

        private void _cellForm_OnCellCheckCellChanged(EditFormV3 form, AxCell cell, _DCell2000Events_CheckCellChangedEvent e)
        {
        }

        private void _cellForm_OnCellEditFinish(EditFormV3 form, AxCell cell, _DCell2000Events_EditFinishEvent e)
        {
        }

        private void _cellForm_OnCellMouseDClick(EditFormV3 form, AxCell cell, _DCell2000Events_MouseDClickEvent e)
        {
        }

        private void _cellForm_OnCellCellMove(EditFormV3 form, AxCell cell, _DCell2000Events_AllowMoveEvent e)
        {
        }

        #endregion event
        /// <summary>
        /// InitializeComponent must run first: it creates Tool and sets its parent, which the
        /// colour fix reads. The editor is then embedded as a child form.
        /// </summary>
        public UserTableMbManager(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<UserTableMbManager>();
            InitializeComponent();
            // Under Mono a Transparent tool strip draws black: it takes its panel's colour instead.
            Tool.BackColor = Tool.Parent.BackColor;
            _cellForm = new EditFormV3();
            // A Form can only be added to another control's Controls collection when it is not
            // top-level, so this must precede CellPanel.Controls.Add.
            _cellForm.TopLevel = false;
            _cellForm.FormBorderStyle = FormBorderStyle.None;
            _cellForm.Dock = DockStyle.Fill;
            _cellForm.AllowEditSheet = true;
            _cellForm.OnCellOpend += _cellForm_OnCellOpend;
            _cellForm.OnCellFormatChanged += _cellForm_OnCellFormatChanged;
            _cellForm.OnCellSheetDeleted += _cellForm_OnCellSheetDeleted;
            _cellForm.OnCellSheetAdded += _cellForm_OnCellSheetAdded;
            _cellForm.OnCellSheetChanged += _cellForm_OnCellSheetChangedEvent;
            _cellForm.OnCellSelectChanged += _cellForm_OnCellSelectChanged;
            _cellForm.OnCellCheckCellChanged += _cellForm_OnCellCheckCellChanged;
            _cellForm.OnCellEditFinish += _cellForm_OnCellEditFinish;

            _cellForm.OnCellMouseLClick += _cellForm_OnCellMouseLClick;
            _cellForm.OnCellMouseDClick += _cellForm_OnCellMouseDClick;
            _cellForm.OnCellCellMove += _cellForm_OnCellCellMove;
            CellPanel.Controls.Add(_cellForm);
            // A child form stays hidden until Show is called, even after it is added to the panel.
            // The panels are then hidden until a table is selected.
            _cellForm.Show();
            CellPanel.Visible = false;
            ButtonPanel.Visible = false;
            // The layout positions are fixed sizes, so docking is set here to make the tree,
            // editor and splitter fill the window.
            MBTreeView.Dock = DockStyle.Fill;
            CellPanel.Dock = DockStyle.Fill;
            MainSplitContainer1.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Loads every template node with a retry loop. Declining a retry closes the form. A null
        /// result becomes an empty list, leaving just the root. The tree is hidden while it is
        /// bound and shown again afterwards. ImportFromProjectMenuItem_Click calls this again after
        /// clearing the nodes, to reload.
        /// </summary>
        private void SelfMbManageForm_Shown(object sender, EventArgs e)
        {
            ProgressTaskForm.Start("加载模板", true, (progressReport, checkCancel, f) =>
            {
                List<SelfMbNodeModel> datas;
                while (true)
                {
                    progressReport(-1, "");
                    if (checkCancel())
                    {
                        return;
                    }
                    try
                    {
                        datas = _commandSender.SendAndGetResult<List<SelfMbNodeModel>, GetNodesCommand>(new GetNodesCommand { }, m => m.ReturnNodes) ?? new List<SelfMbNodeModel>();
                    }
                    catch (Exception ex)
                    {
                        _log.Error(ex);
                        progressReport(0, "");

                        var retry = f.Invoke(() => MessageBox.Show(f, "加载数据失败,是否重试？" + Environment.NewLine + "错误描述：" + ex.Message, "提示", MessageBoxButtons.YesNo) == DialogResult.Yes);
                        if (retry)
                        {
                            continue;
                        }
                        this.Invoke(() =>
                        {
                            Close();
                        });
                        return;
                    }
                    break;
                }

                this.Invoke(() =>
                {
                    MBTreeView.Visible = false;

                });
                BindMBTreeView(datas, (total, current) =>
                {
                    // Progress shows as a percentage plus "current/total", such as "120/250".
                    // Cancelling returns false, which stops the build with a partial tree.
                    progressReport(NumberUtils.GetPercentage(current, total), string.Format("{0}/{1}", current, total));
                    if (checkCancel())
                    {
                        return false;
                    }
                    return true;
                });
                progressReport(100, "");
                this.Invoke(() =>
                {
                    MBTreeView.Visible = true;
                });
            }, f =>
            {
            }, null, null, _log);
        }

        /// <summary>
        /// The settings windows close first, and their FormClosing handlers clear the fields. The
        /// open table is then uploaded if it changed.
        /// </summary>
        private void SelfMbManageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            _randomSettingForm?.Close();
            _jianV4SettingForm?.Close();
            SaveMbCellIfChange();
        }

        private void MBTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            // The root has no model, so selecting it passes null and hides the editor.
            var mb = node.Tag as SelfMbNodeModel;

            ShowMB(mb);
        }
        /// <summary>
        /// 显示右键菜单
        /// </summary>
        private void MBMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var node = MBTreeView.CurrentNode;
            if (node == null)
            {
                e.Cancel = true;
                return;
            }
            var mb = node.Tag as SelfMbNodeModel;

            MBMenu_AddFolder.Enabled = true;
            AddTableMenuItem.Enabled = true;
            MBMenu_ImportExcel.Enabled = false;
            MBMenu_Delete.Enabled = false;
            MBMenu_Rename.Enabled = false;
            CopyMenuItem.Enabled = false;
            PasteMenuItem.Enabled = false;
            if (mb != null)
            {
                MBMenu_Rename.Enabled = true;
                MBMenu_Delete.Enabled = true;
                MBMenu_ImportExcel.Enabled = mb.NodeType != MbNodeType.Folder;
                CopyMenuItem.Enabled = true;
                PasteMenuItem.Enabled = _copyDatas?.Count > 0;
            }

        }
        /// <summary>
        /// 添加表格或目录
        /// </summary>
        private TreeNode AddMbNode(TreeNode parentNode, byte[] cellData, MbNodeType nodeType, string title, string tableName, string tableNumber)
        {
            var parentNodeId = (parentNode.Tag as SelfMbNodeModel)?.Id;
            //添加到模板树
            var mbNodeMaxSortNo = 0;
            foreach (TreeNode node in parentNode.Nodes)
            {
                var tag = node.Tag as SelfMbNodeModel;
                mbNodeMaxSortNo = mbNodeMaxSortNo < tag.SortNo ? tag.SortNo : mbNodeMaxSortNo;
            }
            var sortNo = mbNodeMaxSortNo + 1;
            string cellFilePath;
            // Folders pass null data and get no file. Tables upload their content first, so the
            // server can bind the file when it creates the node.
            if (cellData != null)
            {
                cellFilePath = UploadCellData(cellData);
            }
            else
            {
                cellFilePath = null;
            }
            var result = _commandSender.SendAndGetResult<AddNodeCommand.ResultModel, AddNodeCommand>(new AddNodeCommand { NodeType = nodeType, Title = title, TableName = tableName, TableNumber = tableNumber, ParentNodeId = parentNodeId, SortNo = sortNo, CellFilePath = cellFilePath }, m => m.ReturnResult);

            // When the server returns a cell file id, the same bytes are cached under it, so
            // opening the new table needs no download.
            if (result.CellFileId != null)
            {
                _commandSender.Send(new SaveCellCommand { CellFileId = result.CellFileId.Value, CellData = cellData.EncryptCell() });
            }
            // The model is built locally from the values sent and the returned ids, so the tree is
            // not reloaded.
            var newNode = MappingMBNode(new SelfMbNodeModel { Id = result.Id, CellFileId = result.CellFileId, NodeType = nodeType, TableName = tableName, TableNumber = tableNumber, SortNo = sortNo, Title = title, ParentNodeId = parentNodeId });
            this.Invoke(() =>
            {
                parentNode.Nodes.Add(newNode);
                // Runs through Invoke because menu handlers call this from inside a progress task.
                // The new node is also made current.
                MBTreeView.SetCurrentNode(newNode, true);
            });
            return newNode;
        }

        /// <summary>
        /// 模板树中节点上下移动
        /// </summary>
        private bool MoveUpOrDown(List<TreeNode> nodes, bool upOrDown)
        {
            if (nodes?.Count > 0)
            {
                var firstNode = nodes.FirstOrDefault();
                var parentNode = firstNode.Parent;
                if (parentNode == null)
                {
                    throw new BizException("顶级节点不能移动");
                }
                //检查是否在同一级
                foreach (var node in nodes)
                {
                    if (node.Parent != parentNode)
                    {
                        throw new BizException("移动节点须为同一级");
                    }
                }
                // The siblings are copied to a list so the order below stays fixed while nodes are
                // moved.
                var allNodes = parentNode.Nodes.Mapping(node => (TreeNode)node); //所有树上节点
                var needMoveNodes = new List<TreeNode>(); //需要移动的节点,按序
                foreach (var node in allNodes)
                {
                    if (nodes.Contains(node))
                    {
                        needMoveNodes.Add(node);
                    }
                }
                // Moving down starts from the lowest selected node, so each node steps into a free
                // slot. With A,B,C,D and B,C selected, up gives B,C,A,D and down gives A,D,B,C.
                if (!upOrDown)
                {
                    needMoveNodes.Reverse();
                }
                // Only the leading node is compared with the edge. If it is already first (up) or
                // last (down), nothing moves, even when other selected nodes could.
                if (upOrDown)
                {
                    if (needMoveNodes.FirstOrDefault() == allNodes.FirstOrDefault())
                    {
                        return false;
                    }
                }
                else
                {
                    if (needMoveNodes.FirstOrDefault() == allNodes.LastOrDefault())
                    {
                        return false;
                    }
                }
                foreach (var node in needMoveNodes)
                {
                    if (upOrDown)
                    {
                        // Each local step is paired with one Up or Down command for that node, so
                        // the server's order follows the same sequence of swaps.
                        TreeNodeUtils.MoveUp(node);
                        //修改排序序号(后台)
                        _commandSender.Send(new UpSelfMbCommand { SelfMbId = ((SelfMbNodeModel)node.Tag).Id });
                    }
                    else
                    {
                        TreeNodeUtils.MoveDown(node);
                        //修改排序序号(后台)
                        _commandSender.Send(new DownSelfMbCommand { SelfMbId = ((SelfMbNodeModel)node.Tag).Id });

                    }
                }
                return true;

            }
            return false;
        }

        /// <summary>
        /// 模板树中节点升级或降级移动
        /// </summary>
        private bool MoveUpGradeOrDownGrade(TreeNode beMoveNode, TreeNode newParentNode, bool upOrDown)
        {
            if (beMoveNode.Parent == null)
            {
                return false;
            }
            //修改移动节点 及新父节点到后台
            var beMoveSelfNodeTag = (SelfMbNodeModel)beMoveNode.Tag;
            var newParentSelfNodeTag = (SelfMbNodeModel)newParentNode.Tag;
            if (upOrDown)
            {
                _commandSender.Send(new UpGradeSelfMbCommand { SelfMbId = beMoveSelfNodeTag.Id });

            }
            else
            {
                _commandSender.Send(new DownGradeSelfMbCommand { SelfMbId = beMoveSelfNodeTag.Id });
            }
            this.Invoke(() =>
            {
                // The node is detached before being added to the new parent, since a TreeNode can
                // belong to only one collection.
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
            return true;
        }

        #region 用来存储MB的数据模型，用在复制与粘贴功能里
        /// <summary>
        /// Holds what a pasted copy needs: type, titles, the source cell file id and child
        /// snapshots. Ids, parent and sort numbers are left out because paste creates fresh nodes.
        /// Cell bytes are fetched at paste time, not at copy time.
        /// </summary>
        class CopyModel
        {
            public MbNodeType NodeType { set; get; }
            public string Title { set; get; }
            public string TableName { set; get; }
            public string TableNumber { set; get; }
            public long? CellFileId { set; get; }
            public List<CopyModel> ChildNodeDatas { set; get; }
            public CopyModel() { this.ChildNodeDatas = new List<CopyModel>(); }
        }
        #endregion

        #region 暂存用于复制的MB数据
        /// <summary>
        /// 暂存用于复制的MB数据
        /// </summary>
        /// <param name="node"></param>
        private CopyModel GetCopyData(TreeNode node)
        {
            var nodeTag = (SelfMbNodeModel)node.Tag;
            if (nodeTag == null)
            {
                return null;
            }
            var data = new CopyModel
            {
                NodeType = nodeTag.NodeType,
                Title = nodeTag.Title,
                TableName = nodeTag.TableName,
                TableNumber = nodeTag.TableNumber,
                CellFileId = nodeTag.CellFileId
            };
            if (node.Nodes?.Count > 0)
            {
                foreach (TreeNode childNode in node.Nodes)
                {
                    var childCopyData = GetCopyData(childNode);
                    data.ChildNodeDatas.Add(childCopyData);
                }
            }
            return data;
        }
        #endregion


        #region 粘贴CopyModel数据进Tree里
        /// <summary>
        /// 粘贴CopyModel数据进Tree里
        /// </summary>
        /// <param name="node"></param>
        /// <param name="copyData"></param>
        private void PasteCopiedData(TreeNode node, CopyModel copyData)
        {
            // Cell content is fetched by the source id when pasting, from the cache or by
            // download. AddMbNode then re-uploads it as a new file, so the copy does not share the
            // source's file. Folders skip both steps.
            byte[] cellContent = null;
            if (copyData.CellFileId != null)
            {
                cellContent = GetMbCellContent(copyData.CellFileId.Value);
            }
            // The parent is created before its children, so each child is attached under the new
            // node rather than the original.
            var currentNode = AddMbNode(node, cellContent, copyData.NodeType, copyData.Title, copyData.TableName, copyData.TableNumber);
            if (copyData.ChildNodeDatas?.Count > 0)
            {
                foreach (var dataItem in copyData.ChildNodeDatas)
                {
                    PasteCopiedData(currentNode, dataItem);
                }
            }
        }
        #endregion

        #region 选中的节点

        /// <summary>
        /// 添加表格
        /// </summary>
        private void AddTableMenuItem_Click(object sender, EventArgs e)
        {
            var node = MBTreeView.CurrentNode;

            var model = new NodeEditForm.DataModel();
            model.NodeType = MbNodeType.Shi;
            using (var form = new NodeEditForm(model, data =>
            {
                if (string.IsNullOrEmpty(data.Title))
                {
                    throw new BizException("请输入标题");
                }
            }))
            {
                form.Text = "新建表格";
                form.StartPosition = FormStartPosition.CenterParent;
                if (form.ShowDialog(this) == DialogResult.OK)
                {

                    var data = form.Data;
                    var cell = CellUtils.GetCell(CellUtils.GetBlankCellContent());
                    CellUtils.SetDefaultImage(cell);
                    //设置打印边距
                    var left = 200;
                    var right = 200;
                    var top = 250;
                    var bottom = 200;
                    cell.PrintSetMargin(top, left, bottom, right);
                    cell.PrintSetAlign(1, 1); //打印水平居中垂直居中
                    var emptyCellContent = CellUtils.GetContent(cell);
                    CellUtils.Release(cell);

                    ProgressTaskForm.Start("新建表格", false, (progressReport, checkCancel, progressTaskForm) =>
                    {
                        progressReport(-1, null);
                        AddMbNode(node, emptyCellContent, data.NodeType, data.Title, data.TableName, data.TableNumber);
                        progressReport(100, null);
                    }, null, null, null, _log);
                }
            }
        }
        /// <summary>
        /// 添加多个表格
        /// </summary>
        private void AddMutipleTableMenuItem_Click(object sender, EventArgs e)
        {
            var node = MBTreeView.CurrentNode;

            using (var form = new EditMultipleTextForm(null, (form1, values) =>
            {
                if (!CollectionUtils.Any(values, m => !string.IsNullOrEmpty(m)))
                {
                    throw new BizException("请输入表格名称");
                }
            }))
            {
                form.Text = "新建表格";
                form.StartPosition = FormStartPosition.CenterParent;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    var cell = CellUtils.GetCell(CellUtils.GetBlankCellContent());
                    CellUtils.SetDefaultImage(cell);
                    var left = 200;
                    var right = 200;
                    var top = 250;
                    var bottom = 200;
                    cell.PrintSetMargin(top, left, bottom, right);
                    cell.PrintSetAlign(1, 1); //打印水平居中垂直居中
                    var emptyCellContent = CellUtils.GetContent(cell);
                    CellUtils.Release(cell);

                    //忽略空行
                    var titles = form.Content.XFindAll(m => !string.IsNullOrEmpty(m));

                    ProgressTaskForm.Start("新建表格", true, (progressReport, checkCancel, progressTaskForm) =>
                    {
                        progressReport(-1, null);
                        foreach (var title in titles)
                        {
                            AddMbNode(node, emptyCellContent, MbNodeType.Shi, title, null, null);
                            if (checkCancel())
                            {
                                return;
                            }
                        }
                        progressReport(100, null);
                    }, null, null, null, _log);
                }
            }
        }

        /// <summary>
        /// 添加表格目录
        /// </summary>
        private void AddFolderMenuItem_Click(object sender, EventArgs e)
        {
            var node = MBTreeView.CurrentNode;

            using (var form = new EditMultipleTextForm(null, (form1, values) =>
            {
                if (!CollectionUtils.Any(values, m => !string.IsNullOrEmpty(m)))
                {
                    throw new BizException("请输入目录名称");
                }
            }))
            {
                form.Text = "新建目录";
                form.StartPosition = FormStartPosition.CenterParent;
                if (form.ShowDialog(this) == DialogResult.OK)
                {

                    //忽略空行
                    var titles = form.Content.XFindAll(m => !string.IsNullOrEmpty(m));

                    ProgressTaskForm.Start("新建目录", true, (progressReport, checkCancel, progressTaskForm) =>
                    {
                        progressReport(-1, null);
                        foreach (var title in titles)
                        {
                            AddMbNode(node, null, MbNodeType.Folder, title, null, null);
                            if (checkCancel())
                            {
                                return;
                            }
                        }
                        progressReport(100, null);
                    }, null, null, null, _log);
                }
            }
        }

        /// <summary>
        /// Picks a source project, in enterprise or normal mode. SelectSelfMbForm then chooses its
        /// templates and imports them under the current node's id, or at the top level for the
        /// root. A positive int in that form's Tag triggers a full reload, after which the previous
        /// selection is restored.
        /// </summary>
        private void ImportFromProjectMenuItem_Click(object sender, EventArgs e)
        {
            var currentNode = MBTreeView.CurrentNode;
            if (currentNode == null)
            {
                throw new BizException("请先选择一个要导入的节点");
            }
            Nullable<long> parentNodeId = null;
            if (currentNode.Tag is SelfMbNodeModel)
            {
                var tag = currentNode.Tag as SelfMbNodeModel;
                parentNodeId = tag.Id;
            }
            Form projectForm = null;
            if (ClientLoginType.IsEnterpriseMode)
            {
                projectForm = new ImportFromProject4EnterpriseForm(_commandSender, _logFactory);

            }
            else
            {
                projectForm = new ImportFromProjectForm(_commandSender, _logFactory);
            }
            // The chosen project comes back through the picker's Tag as a ProjectModel.
            if (projectForm.ShowDialog(this) == DialogResult.OK)
            {
                var project = projectForm.Tag as ProjectModel;
                var selectMbForm = new SelectSelfMbForm(_commandSender, _eventPublisher, _logFactory, project.Id, project.Name, parentNodeId);
                selectMbForm.ShowDialog();
                if (selectMbForm.Tag != null && ((int)selectMbForm.Tag) > 0)
                {
                    this.MBTreeView.Nodes.Clear();
                    SelfMbManageForm_Shown(sender, e);
                    // The root has no model, so after the reload the new first node, the root, is
                    // made current and expanded.
                    if (currentNode.Tag == null)
                    {
                        var rootNode = this.MBTreeView.Nodes[0];
                        MBTreeView.SetCurrentNode(rootNode, false);
                        rootNode.Expand();
                    }
                    else
                    {
                        foreach (TreeNode node in MBTreeView.Nodes)
                        {
                            // 查找Id为parentNodeId的节点
                            // The reload built new TreeNode objects, so the previous selection is
                            // found again by id among all descendants.
                            CollectionUtils.EachChildsDo(node, m => m.Nodes, (m) =>
                            {
                                if (m.Tag is SelfMbNodeModel)
                                {
                                    if ((m.Tag as SelfMbNodeModel).Id == parentNodeId.Value)
                                        currentNode = m;
                                }
                            });
                        }
                        // 此时currentNode为parentNodeId对应的节点
                        MBTreeView.SetCurrentNode(currentNode, false);
                        currentNode.Expand();
                    }


                }
            }
        }

        /// <summary>
        /// 重命名
        /// </summary>
        private void RenameMenuItem_Click(object sender, EventArgs e)
        {
            var treeNode = MBTreeView.CurrentNode;
            var mbNode = treeNode.Tag as SelfMbNodeModel;
            if (mbNode == null)
            {
                return;
            }
            var model = new NodeEditForm.DataModel();
            model.NodeType = mbNode.NodeType;
            model.Title = mbNode.Title;
            model.TableName = mbNode.TableName;
            model.TableNumber = mbNode.TableNumber;
            using (var form = new NodeEditForm(model, data =>
            {
                if (string.IsNullOrEmpty(data.Title))
                {
                    throw new BizException("请输入标题");
                }
            }))
            {
                form.Text = "属性";
                form.StartPosition = FormStartPosition.CenterParent;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    var data = form.Data;
                    _commandSender.Send(new UpdateNodeInfoCommand { Id = mbNode.Id, NodeType = data.NodeType, TableName = data.TableName, TableNumber = data.TableNumber, Title = data.Title });
                    mbNode.Title = data.Title;
                    mbNode.NodeType = data.NodeType;
                    mbNode.TableName = data.TableName;
                    mbNode.TableNumber = data.TableNumber;
                    UpdateMBNode(treeNode);
                }
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void DeleteMenuItem_Click(object sender, EventArgs e)
        {
            var nodes = new List<TreeNode>();
            foreach (TreeNode node in MBTreeView.SelectedNodes)
            {
                if (node == null)
                {
                    continue;
                }
                var mb = node.Tag as SelfMbNodeModel;
                if (mb == null)
                {
                    continue;
                }

                nodes.Add(node);
            }
            if (nodes.Count == 0)
            {
                throw new BizException("请选择节点");
            }
            if (MessageBox.Show(this, "确定要删除选中项？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            // Saves and hides the open table before anything is deleted, so the editor never keeps
            // a removed template's cell.
            ShowMB(null);
            ProgressTaskForm.Start("删除节点", true, (a, b, c) =>
            {
                foreach (var node in nodes)
                {
                    var mbNode = (SelfMbNodeModel)node.Tag;
                    _commandSender.Send(new DeleteNodeCommand { NodeId = mbNode.Id });
                    if (mbNode.CellFileId != null)
                    {
                        _commandSender.Send(new DeleteCellCommand { CellFileId = mbNode.CellFileId.Value });
                    }
                    this.Invoke(() =>
                    {
                        node.Remove();
                    });
                }
            }, null, null, null, _log);
        }

        /// <summary>
        /// Replaces the open cell's content with a workbook after confirmation, first deleting all
        /// of its variables. The cell is marked modified at the end, so SaveMbCellIfChange uploads
        /// it on the next switch or on close.
        /// </summary>
        private void ImportExcelMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                fileDialog.Filter = "所有表格文件 (*.xls/*.xlsx)|*.xls;*.xlsx|Excel 97-2003版本(*.xls)|*.xls|Excel 2007+版本(*.xlsx)|*.xlsx";
                fileDialog.Multiselect = false;
                if (fileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    var excelPath = fileDialog.FileName;
                    if (MessageBox.Show(this, "导入表格将覆盖当前表格，继续？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        var cell = _cellForm.GetCell();

                        //删除全部变量
                        CellUtils.DeleteAllVar(cell);

                        ProgressTaskForm.Start("导入Excel", false, (progressReport, checkCancel, progressTaskForm) =>
                        {
                            // The comparison is case-sensitive, so only a lower-case ".xlsx" goes
                            // through the temporary copy. Every other name is imported directly.
                            if (Path.GetExtension(excelPath) == ".xlsx")
                            {
                                var copyResult = XlsXlsxUtils.CopyATableFile.CopyWorkbook(excelPath, false); //复制一份 作为临时文件 防止修改源表格
                                if (copyResult == XlsXlsxUtils.CopyATableFile.ProcessStatus.OperationSucceed)
                                {
                                    // The import runs on the UI thread through Invoke, since it
                                    // acts on the cell hosted in the form.
                                    this.Invoke(() => { cell.ImportExcelFile(XlsXlsxUtils.CopyATableFile.ExcelName); });
                                    //删除临时文件
                                    if (XlsXlsxUtils.CopyATableFile.DeleteTempFile(Path.GetDirectoryName(excelPath)) != XlsXlsxUtils.CopyATableFile.ProcessStatus.OperationSucceedDel)
                                        throw new Exception("删除临时文件发生意外");
                                }
                                else if (copyResult == XlsXlsxUtils.CopyATableFile.ProcessStatus.ThereAreNoTHeFilePathParameters)
                                    throw new Exception("导入excel文件失败");
                                else if (copyResult == XlsXlsxUtils.CopyATableFile.ProcessStatus.DocumentOccupation)
                                    throw new BizException("所选的excel文件被占用");
                                else if (copyResult == XlsXlsxUtils.CopyATableFile.ProcessStatus.FileDoesNotExist)
                                    throw new BizException("所选的excel文件不存在");
                                else
                                    throw new Exception("导入excel文件失败");
                            }
                            else
                            {
                                this.Invoke(() => { cell.ImportExcelFile(excelPath); });
                            }
                            this.Invoke(() => { CellUtils.SetModified(cell, true); }); //导入表格设置cell改变状态

                        }, null, null, null, _log);
                    }
                }
            }
        }

        /// <summary>
        /// Closing the old window runs its FormClosing handler, which sets the field to null,
        /// before the new window is assigned. The reverse order would clear the new window instead.
        /// Owner keeps it above this form, and ShowMB keeps its cell current afterwards.
        /// </summary>
        private void SetRandomButton_Click(object sender, EventArgs e)
        {
            _randomSettingForm?.Close();
            _randomSettingForm = new RandomSettingForm();
            _randomSettingForm.FormClosing += (a, b) =>
            {
                _randomSettingForm = null;
            };
            _randomSettingForm.Owner = this;
            _randomSettingForm.Show();
            var cell = _cellForm.GetCell();
            _randomSettingForm.SetCell(cell);
        }

        /// <summary>
        /// Same open, replace and clear pattern as the random settings window, with a
        /// JianV42SettingForm built from the sender and log factory.
        /// </summary>
        private void JianSetButton_Click(object sender, EventArgs e)
        {
            _jianV4SettingForm?.Close();
            _jianV4SettingForm = new JianV42SettingForm(_commandSender, _logFactory, false);
            _jianV4SettingForm.FormClosing += (a, b) =>
            {
                _jianV4SettingForm = null;
            };
            _jianV4SettingForm.Owner = this;
            _jianV4SettingForm.Show();
            var cell = _cellForm.GetCell();
            _jianV4SettingForm.SetCell(cell);
        }

        /// <summary>
        /// The current cell's link id (Note) preselects the dialog. The chosen link is then applied
        /// to the whole selected area, not just the current cell, and the name box is refreshed.
        /// </summary>
        private void CellLinkSetReLinkButton_Click(object sender, EventArgs e)
        {
            var cell = _cellForm.GetCell();
            var preVarLink = LinkUtils.GetCellLinkModel(cell, CellUtils.GetCurrentPosition(cell));
            var existLinks = _commandSender.SendAndGetResult<List<NYAppCell.Models.LinkNodeModel>, GetLinksCommand>(new GetLinksCommand { }, m => m.ReturnLinks);
            using (var dialog = new NYAppCommon.Forms.CellSetting.LinkSelectDialog(_commandSender, _eventPublisher, _logFactory, LinkSelectDialog.Mode.SetLink, existLinks, preVarLink?.Note))
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    //设置选中区域链接
                    _commandSender.Send(new SetLinkToCellAreaCommand() { Cell = cell, LinkNodeCode = dialog.ReturnSelectNodeSetting.Id, Area = CellUtils.GetSelectedArea(cell) });
                    UpdateCurrentCellTagName();
                }
            }
        }

        /// <summary>
        /// Clears links only within the selected area, then refreshes the name box.
        /// </summary>
        private void CellLinkSetClearButton_Click(object sender, EventArgs e)
        {
            //清除选中区域链接
            var cell = _cellForm.GetCell();
            _commandSender.Send(new ClearLinkToCellCommand { Cell = cell, Area = CellUtils.GetSelectedArea(cell) });
            UpdateCurrentCellTagName();
        }

        /// <summary>
        /// Clears every link in the open cell, then refreshes the name box.
        /// </summary>
        private void ClearAllCellLinkButton_Click(object sender, EventArgs e)
        {
            //清除所有
            var cell = _cellForm.GetCell();
            _commandSender.Send(new ClearAllLinkToCellCommand { Cell = cell });
            UpdateCurrentCellTagName();
        }

        /// <summary>
        /// The move result is ignored; an edge or a non-sibling selection simply leaves the tree
        /// unchanged or raises BizException.
        /// </summary>
        private void ToolMoveUp_Click(object sender, EventArgs e)
        {
            MoveUpOrDown(MBTreeView.SelectedNodes, true);
        }

        private void ToolMoveDown_Click(object sender, EventArgs e)
        {
            MoveUpOrDown(MBTreeView.SelectedNodes, false);
        }

        /// <summary>
        /// The node moves up a level: its grandparent becomes the parent. Direct children of the
        /// root have no grandparent and are refused, so nothing is moved to the root's level.
        /// </summary>
        private void ToolMoveLeft_Click(object sender, EventArgs e)
        {
            var node = MBTreeView.CurrentNode;
            if (node == null)
            {
                throw new BizException("请选择要移动的节点");
            }
            var parentNode = node.Parent;
            if (parentNode == null)
            {
                throw new BizException("顶部节点不能移动");
            }
            var parentParentNode = parentNode.Parent; //新父节点
            if (parentParentNode == null)
            {
                throw new BizException("已升至最高节点");
            }
            if (MoveUpGradeOrDownGrade(node, parentParentNode, true))
            {
                //展开父节点
                if (parentParentNode.IsExpanded == false)
                {
                    parentParentNode.Expand();
                }
            }
        }

        /// <summary>
        /// The node moves down a level: its previous sibling becomes its parent, and the node goes
        /// last among that sibling's children. The first child has no previous sibling and is
        /// refused. With no current node, this returns without a message.
        /// </summary>
        private void ToolMoveRight_Click(object sender, EventArgs e)
        {
            var node = MBTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }
            var parentNode = node.Parent;
            if (parentNode == null)
            {
                throw new BizException("顶部节点不能移动");
            }
            var parentPrevNode = node.PrevNode; //新父节点
            if (parentPrevNode == null)
            {
                throw new BizException("已降至最尾节点");
            }
            if (MoveUpGradeOrDownGrade(node, parentPrevNode, false))
            {
                //展开父节点
                if (parentPrevNode.IsExpanded == false)
                {
                    parentPrevNode.Expand();
                }
            }
        }
        /// <summary>
        /// Replaced by each copy and kept afterwards, so one copy can be pasted any number of
        /// times. It holds file ids rather than bytes.
        /// </summary>
        private List<CopyModel> _copyDatas;
        /// <summary>
        /// Each selected node is snapshotted with all its descendants. A selected node that is also
        /// inside another selected subtree is copied twice.
        /// </summary>
        private void CopyMenuItem_Click(object sender, EventArgs e)
        {
            var nodes = MBTreeView.SelectedNodes;
            if (nodes?.Count > 0)
            {
                _copyDatas = new List<CopyModel>();
                foreach (var node in nodes)
                {
                    var copyData = GetCopyData(node);
                    if (copyData != null)
                    {
                        _copyDatas.Add(copyData);
                    }
                }
            }
            else
            {
                throw new BizException("请选择模板节点");
            }


        }

        /// <summary>
        /// Each copied subtree is pasted under the current node, or at the top level when the root
        /// is current, in the order they were copied.
        /// </summary>
        private void PasteMenuItem_Click(object sender, EventArgs e)
        {
            var node = MBTreeView.CurrentNode;
            if (node == null)
            {
                throw new BizException("请选择模板节点");
            }
            if (!(_copyDatas?.Count > 0))
            {
                throw new BizException("请先复制自建模板");
            }
            ProgressTaskForm.Start("粘贴自建模板", true, (progressReport, checkCancel, progressTaskForm) =>
            {
                progressReport(-1, string.Empty);
                foreach (var copyData in _copyDatas)
                {
                    PasteCopiedData(node, copyData);
                }
                progressReport(100, string.Empty);
            }, null, null, null, _log);

        }
        #endregion

        /// <summary>
        /// Imports every .xls and .xlsx file directly inside the chosen folder, not in subfolders,
        /// as Shi tables named after the file. One cell with margins set once is used for all
        /// files. Its content after each import is uploaded as a new node.
        /// </summary>
        private void BatchImportMenuItem_Click(object sender, EventArgs e)
        {
            var node = MBTreeView.CurrentNode;
            var dlg = new FolderBrowserDialog();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                var folder = dlg.SelectedPath;
                var files = new List<string>();
                foreach (var p in Directory.GetFiles(folder))
                {
                    // The extension is lower-cased here, so ".XLSX" files are picked up. The same
                    // check below then sends them through the temporary copy.
                    var ex = Path.GetExtension(p).ToLower();
                    if (ex == ".xls" || ex == ".xlsx")
                        files.Add(p);
                }

                if (files.Count > 0)
                {
                    ProgressTaskForm.Start("正在导入Excel...", false, (progressReport, checkCancel, progressTaskForm) =>
                {
                    progressReport(-1, string.Empty);
                    using (var cell = CellUtils.CreateCell(null))
                    {
                        //设置打印边距
                        var left = 200;
                        var right = 200;
                        var top = 250;
                        var bottom = 200;
                        cell.PrintSetMargin(top, left, bottom, right);
                        cell.PrintSetAlign(1, 1); //打印水平居中垂直居中
                        foreach (var p in files)
                        {
                            var ex = Path.GetExtension(p).ToLower();
                            var name = Path.GetFileNameWithoutExtension(p);
                            if (ex == ".xlsx")
                            {
                                var copyResult = XlsXlsxUtils.CopyATableFile.CopyWorkbook(p, false); //复制一份 作为临时文件 防止修改源表格
                                if (copyResult == XlsXlsxUtils.CopyATableFile.ProcessStatus.OperationSucceed)
                                {
                                    cell.ImportExcelFile(XlsXlsxUtils.CopyATableFile.ExcelName);
                                    XlsXlsxUtils.CopyATableFile.DeleteTempFile(Path.GetDirectoryName(p));
                                }
                                else
                                {
                                    // A workbook that cannot be copied is skipped without a
                                    // message, and the rest continue.
                                    continue;
                                }
                            }
                            else
                            {
                                cell.ImportExcelFile(p);
                            }
                            var bytes = CellUtils.GetContent(cell);
                            AddMbNode(node, bytes, MbNodeType.Shi, name, null, null);

                        }
                    }
                    progressReport(100, string.Empty);
                }, null, null, null, _log);
                }
            }
        }

        /// <summary>
        /// Previews printing of the open cell, using the margins and centring set when the table
        /// was created.
        /// </summary>
        private void ToolPrintView_Click(object sender, EventArgs e)
        {
            var cell = _cellForm.GetCell();
            CellUtils.PrintView(cell, false, true);
        }
    }
}
