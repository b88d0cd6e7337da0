/*
 * Manages a tree of SelfMbNodeModel nodes, folders and tables, with an embedded cell editor for
 * the table chosen in the tree. When the form is shown, the node list is fetched through the
 * command sender and built into MBTreeView inside a ProgressTaskForm task, and each change to the
 * tree is marshalled through Invoke. Choosing a node calls ShowMB, which first saves the open
 * table if it was modified and then loads the new table's content from the cell cache or by
 * download. CellPanel.Tag holds the node whose table is open, and save, import and delete all read
 * it. Context-menu and button handlers add, rename, delete and import nodes and edit cell links by
 * sending commands, then copy the results into the tree.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using NortaNia.Forms;
using NortaNia.Models;
using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.Extensions;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.Forms;
using SyroRex.Bus;
using SyroRex.Logging;
using NYAppCell.Commands.Links;
using NYAppCell.Links;
using NYAppCommon.Forms.CellSetting;
using SyroRex.Utils;
using SyroRex.Securitys;
using AxCELL50LibU;
using GarroRa.Models;
using GarroRa.Commands.Apis.Common;
using GarroRa.Commands.Apis.SelfMbs;
using GarroRa.Commands.Links;
using GarroRa.Utils;
using GarroRa.Commands.MbCellCache.SelfMbCells;
using NYAppCommon.Utils.XlsXlsxUtils;
using CopyATableFile = NYAppCommon.Utils.XlsXlsxUtils.CopyATableFile;
using System.IO;
using Application = System.Windows.Forms.Application;
using Cell = NortaNia.CellUtils;
using NYAppCommon;
using NYAppCell.Models;

namespace GarroRa.Forms.Common.MbManager
{
    public class OriginalRecordMbManager : Form
    {
        /// <summary>
        /// Takes the command sender, event publisher and log factory and keeps them for every
        /// server call and child dialog. It then hosts an EditFormV3 inside CellPanel, wires its
        /// events and hides the editor until a table node is chosen.
        /// </summary>
        public  OriginalRecordMbManager(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;

            _log = logFactory.Create<SelfMbManageForm>();

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();


            //
            // 添加CellForm
            //
            _cellForm = new EditFormV3();
            // A Form can only be added to another control's Controls collection when TopLevel is
            // false; otherwise CellPanel.Controls.Add below throws.
            _cellForm.TopLevel = false;
            _cellForm.FormBorderStyle = FormBorderStyle.None;
            _cellForm.Dock = DockStyle.Fill;
            _cellForm.AllowEditSheet = true;
            // Only the opened, sheet-deleted, sheet-added, sheet-changed, selection-changed and
            // left-click handlers do any work. The other handlers wired here have empty bodies.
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
            _cellForm.Show();

            //
            // 默认关闭Cell
            //
            CellPanel.Visible = false;
            // The editor panel and the link toolbar stay hidden until ShowMB opens a non-folder
            // node. The two panels are always shown and hidden together.
            ButtonPanel.Visible = false;

            //
            // 设置界面
            //
            MBTreeView.Dock = DockStyle.Fill;
            CellPanel.Dock = DockStyle.Fill;
            MainSplitContainer1.Dock = DockStyle.Fill;
        }

        #region 属性

        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;

        /// <summary>
        /// The one embedded editor, reused for every table. ShowMB replaces its content rather than
        /// creating a new editor.
        /// </summary>
        private EditFormV3 _cellForm;

        /// <summary>
        /// At most one of each setting window exists at a time. Each window's FormClosing handler
        /// sets its field back to null, so a non-null value means the window is open and must be
        /// re-pointed at the current cell whenever the table changes.
        /// </summary>
        private RandomSettingForm _randomSettingForm;
        private JianV42SettingForm _jianV4SettingForm;

        #endregion

        #region 绑定MB树

        /// <summary>
        /// Builds a tree node for a model. Name carries the id as text, Tag keeps the model itself,
        /// and the icon key comes from the node type.
        /// </summary>
        TreeNode MappingMBNode(SelfMbNodeModel mb)
        {
            var node = new TreeNode();
            node.Text = mb.Title;
            node.Name = mb.Id.ToString();
            node.Tag = mb;
            SetMBNodeImage(node);
            return node;
        }

        /// <summary>
        /// The root node has no Tag, and the menu and delete handlers rely on that to treat it as
        /// the non-editable top. Its empty Name keeps it apart from real nodes, whose Name holds
        /// their id.
        /// </summary>
        TreeNode MappingRootNode()
        {
            var node = new TreeNode();
            node.Text = "自建模板";
            node.Name = string.Empty;
            node.ImageKey = "Folder";
            node.SelectedImageKey = "Folder";
            return node;
        }

        /// <summary>
        /// Uses the NodeType enum name as the image key. It only finds an icon when the name
        /// matches a key set on MBTreeViewNodeImageList (Bu, Zhi, Xiang, Jian, Shi, Folder).
        /// </summary>
        private void SetMBNodeImage(TreeNode node)
        {
            var mb = (SelfMbNodeModel)node.Tag;
            string imageKey = mb.NodeType.ToString();
            node.ImageKey = imageKey;
            node.SelectedImageKey = imageKey;
        }

        /// <summary>
        /// Refreshes the text and icon after a model is edited in place. A null Title is shown as
        /// empty text.
        /// </summary>
        private void UpdateMBNode(TreeNode node)
        {
            var info = node.Tag as SelfMbNodeModel;
            if (info != null)
            {
                node.Text = info.Title ?? "";
            }
            SetMBNodeImage(node);
        }

        /// <summary>
        /// Depth-first recursion that adds each child of parentNode, ordered by SortNo and then Id,
        /// followed by that child's own subtree. A false return from the progress callback ends the
        /// whole walk at once and is passed up through every level, so the tree is left partly
        /// built. Nodes whose ParentNodeId matches no loaded id are never reached.
        /// </summary>
        private bool BindMBChildTreeViewAndContinue(TreeNode parentNode, List<SelfMbNodeModel> infos, XFunc<bool> addOneReportAndCheckContinume)
        {
            var parentNodeTag = (SelfMbNodeModel)parentNode.Tag;
            // Scans the full list for every parent. With n nodes, building the tree takes about n²
            // comparisons.
            var childs = infos.FindAll(m => m.ParentNodeId ==parentNodeTag.Id).OrderBy(m => m.SortNo, true, m => m.Id, true);
            foreach (var child in childs)
            {
                var childNode = MappingMBNode(child);
                // Runs inside a ProgressTaskForm task, so the tree is only changed through Invoke.
                this.Invoke(() => { parentNode.Nodes.Add(childNode); });
                if (!addOneReportAndCheckContinume()) return false;
                if (!BindMBChildTreeViewAndContinue(childNode, infos, addOneReportAndCheckContinume)) return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the whole tree under a new root from a flat list. Top-level nodes are those with
        /// a null ParentNodeId, and each is expanded once its subtree is complete.
        /// progressReportAndCheckContinue receives (done, total) and returns false to cancel.
        /// </summary>
        private void BindMBTreeView(List<SelfMbNodeModel> infos, XFunc<bool, int, int> progressReportAndCheckContinue)
        {
            #region 进度回调
            // Throttles progress reports to about one per percent. percentOneAmount is total / 100
            // with integer division, so with 250 nodes it is 2 and every second node reports. With
            // fewer than 100 nodes it is 0, so every node reports. The last node always reports
            // because addAmount then reaches total.
            XFunc<bool> addReportAndCheckContinue;
            {
                var addAmount = 0;
                var total = infos.Count;
                var percentOneAmount = total / 100;
                var lastReportIndex = 0;
                addReportAndCheckContinue = () =>
                {
                    addAmount++;
                    if (addAmount >= total || addAmount - lastReportIndex >= percentOneAmount)
                    {
                        lastReportIndex = addAmount;
                        return progressReportAndCheckContinue(addAmount, total);
                    }
                    return true;
                };
            }
            #endregion

            var rootNode = MappingRootNode();
            this.Invoke(() => { MBTreeView.Nodes.Add(rootNode); });

            var topChilds = infos.FindAll(m => m.ParentNodeId == null).OrderBy(m => m.SortNo, true, m => m.Id, true);
            foreach (var mb in topChilds)
            {
                var childNode = MappingMBNode(mb);
                this.Invoke(() => { rootNode.Nodes.Add(childNode); });
                if (!addReportAndCheckContinue()) return;
                if (!BindMBChildTreeViewAndContinue(childNode, infos, addReportAndCheckContinue)) return;
                this.Invoke(() => { childNode.Expand(); });
            }

            this.Invoke(() => { rootNode.Expand(); });
        }

        #endregion

        #region 事件

        /// <summary>
        /// Saves the open table only when it is a non-folder node and the editor flags it as
        /// modified. SaveEdit commits any in-progress cell edit first, so the last typed value is
        /// included in the check and the content.
        /// </summary>
        private void SaveMbCellIfChange()
        {
            /*
             *  保存
             */
            var mb = CellPanel.Tag as SelfMbNodeModel;
            if (mb == null || mb.NodeType == MbNodeType.Folder) return;
            var cell = _cellForm.GetCell();
            cell.SaveEdit();
            var modifyed = Cell.CheckModified(cell);
            if (!modifyed) return;
            // The content is read and the modified flag cleared on the calling thread, before the
            // task starts. The task then only uploads this snapshot.
            var cellContent = Cell.GetContent(cell);
            Cell.SetModified(cell, false);

            ProgressTaskForm.Start("保存表格内容", true, (progressReport, checkCancel, form) =>
            {
                // Retries until the save succeeds or the user answers No. On No the loop breaks
                // and the snapshot is dropped.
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
                        var isReLoad = form.Invoke(() =>
                        {
                            return MessageBox.Show(form, "保存数据失败,是否重试？" + Environment.NewLine + "错误描述：" + ex.Message, "提示",
                                MessageBoxButtons.YesNo) == DialogResult.Yes;
                        });
                        if (isReLoad) continue;
                    }
                    break;
                }
            }, null, null, null, _log);
        }

        /// <summary>
        /// Switches the editor to another node. The previous node is saved first because
        /// CellPanel.Tag still points at it until the next line. Passing null, as the delete
        /// handler does, saves and closes the editor.
        /// </summary>
        private void ShowMB(SelfMbNodeModel mb)
        {
            SaveMbCellIfChange();

            CellPanel.Tag = mb;
            if (mb == null || mb.NodeType == MbNodeType.Folder)
            {
                CellPanel.Visible = false;
                ButtonPanel.Visible = false;

                // Open setting windows are detached so they no longer act on a table that is no
                // longer shown.
                _jianV4SettingForm?.SetCell(null);
                _randomSettingForm?.SetCell(null);
            }
            else
            {
                ProgressTaskForm.Start("加载表格内容", true, (progressReport, checkCancel, form) =>
                {
                    byte[] cellContent;
                    // A node without a CellFileId has never stored a table, so it opens as a blank
                    // cell.
                    if (mb.CellFileId.HasValue)
                    {
                        cellContent = GetMbCellContent(mb.CellFileId.Value);
                    }
                    else
                    {
                        cellContent = Cell.GetBlankCellContent();
                    }

                    // Opening the cell and attaching it to the setting windows happen together on
                    // the UI thread. The windows therefore always receive the cell that was just
                    // loaded.
                    this.Invoke(() =>
                    {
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
        }

        /// <summary>
        /// Returns decrypted cell bytes. It first asks the cell cache by file id. On a miss it
        /// resolves a download URL, downloads the file, stores an encrypted copy in the cache under
        /// the same id and returns the decrypted bytes. The cache holds only encrypted data, and
        /// callers only ever see decrypted data.
        /// </summary>
        byte[] GetMbCellContent(long mbCellFileId)
        {
            var data = _commandSender.SendAndGetResult(new GetCellCommand() { CellFileId = mbCellFileId }, m => m.ReturnCellData);
            if (data != null) return data.DecryptCell();

            var fileUrl = _commandSender.SendAndGetResult(new GetFileUrlCommand() { FileId = mbCellFileId }, m => m.ReturnFileUrl);

            using (var webClient = new WebClient())
            {
                data = webClient.DownloadData(fileUrl);
            }
            _commandSender.Send(new SaveCellCommand() { CellFileId = mbCellFileId, CellData = data.EncryptCell() });
            return data.DecryptCell();
        }

        #region 上传表格数据

        /// <summary>
        /// Uploads raw bytes in two steps. The server issues a temporary upload slot sized to the
        /// data, then QCloudUtils.Put writes to it with the returned authorization. The server-side
        /// file path is returned for a later node command to reference.
        /// </summary>
        string UploadCellData(byte[] data)
        {
            var result = _commandSender.SendAndGetResult(new GetTempFileUploadInfoCommand
            {
                FileName = "cell.data",
                FileLength = data.Length
            }, m => m.ReturnResult);
            QCloudUtils.Put(result.PutUrl, result.Authorization, data);
            return result.FilePath;
        }

        #endregion

        /// <summary>
        /// Uploads the content, points the node at it and gets back a new cell file id. The content
        /// is cached under that id, and the model is updated so the next ShowMB loads the new
        /// version instead of the old id.
        /// </summary>
        private void SaveMbCellContent(SelfMbNodeModel mbNode, byte[] content)
        {
            var cellFilePath = UploadCellData(content);
            var cellFileId = _commandSender.SendAndGetResult(new UpdateNodeCellCommand { Id = mbNode.Id, CellFilePath = cellFilePath }, m => m.ReturnCellFileId);
            _commandSender.Send(new SaveCellCommand() { CellFileId = cellFileId, CellData = content.EncryptCell() });

            mbNode.CellFileId = cellFileId;
        }

        /// <summary>
        /// Shows what is attached to the current cell position in the read-only text box. A cell
        /// variable name takes precedence. Otherwise the link path is fetched from the server with
        /// segments joined by "→". Empty text means neither is present.
        /// </summary>
        private void UpdateCurrentCellTagName()
        {
            //
            // 更新链接
            //
            var showName = string.Empty;
            var cell = _cellForm.GetCell();
            var pos = Cell.GetCurrentPosition(cell);
            var cellVarName = Cell.GetCellVarName(cell, pos);
            if (!string.IsNullOrEmpty(cellVarName))
            {
                showName = cellVarName;
            }
            else
            {
                var link = LinkUtils.GetCellLinkModel(cell, pos);
                showName = link == null ? string.Empty : _commandSender.SendAndGetResult(new GetLinkPathStringCommand { LinkId = link.Note, SplitChar = "→" }, m => m.ReturnPathString);
            }

            // Goes through Invoke because this method is also reached from handlers other than the
            // editor's events.
            this.Invoke(() =>
            {
                CurrentCellTagNameTextBox.Text = showName;
            });
        }

        #region Cell事件响应

        private void _cellForm_OnCellOpend(EditFormV3 cellForm, AxCell cell)
        {
            UpdateCurrentCellTagName();
        }

        private void _cellForm_OnCellClosed(object sender, AxCell e)
        {
        }

        /// <summary>
        /// Clears the links of the deleted sheet, then shifts link variables on the later sheets
        /// forward one place. With deletedIndex 1 and GetTotalSheets returning 3, the range passed
        /// is from 2 to 3.
        /// </summary>
        private void _cellForm_OnCellSheetDeleted(EditFormV3 form, AxCell cell, int deletedIndex)
        {
            LinkUtils.ClearSheetLink(cell, deletedIndex);

            var fromSheetIndex = deletedIndex + 1;


            var totalSheet = cell.GetTotalSheets();
            var toSheetIndex = totalSheet - 1 + 1;
            LinkUtils.MoveSheetLinkVarForward(cell, fromSheetIndex, toSheetIndex);
        }

        /// <summary>
        /// A blank new sheet needs no link data. A copied sheet gets the variables of its source
        /// sheet.
        /// </summary>
        private void _cellForm_OnCellSheetAdded(EditFormV3 form, AxCell cell, int addedSheetIndex, int? copyFromSheetIndex)
        {
            if (copyFromSheetIndex.HasValue)
            {
                LinkUtils.CopySheetVar(cell, copyFromSheetIndex.Value, addedSheetIndex);
            }
        }

        private void _cellForm_OnCellSheetChangedEvent(EditFormV3 form, AxCell cell, _DCell2000Events_SheetChangedEvent e)
        {
            // Sheet-changed events where the sheet index stays the same are ignored, which avoids
            // a server round trip for the link path.
            if (e.newsheet == e.oldsheet) return;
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
        #endregion

        #endregion

        #region 界面事件

        /// <summary>
        /// Loads every node and builds the tree inside a cancellable progress task. A null result
        /// becomes an empty list, leaving just the root. On a load error the user can retry.
        /// Declining closes the whole form, since there is no tree to show.
        /// </summary>
        private void SelfMbManageForm_Shown(object sender, EventArgs e)
        {
            ProgressTaskForm.Start("加载模板", true, (progressReport, checkCancel, f) =>
            {
                List<SelfMbNodeModel> mbList;

                while (true)
                {
                    progressReport(-1, "");
                    // Cancellation is checked before each attempt, including retries, so
                    // cancelling leaves before any tree is built.
                    if (checkCancel()) return;

                    try
                    {
                        mbList = _commandSender.SendAndGetResult(new GetNodesCommand(), m => m.ReturnNodes) ?? new List<SelfMbNodeModel>();
                    }
                    catch (Exception ex)
                    {
                        _log.Error(ex);

                        progressReport(0, "");
                        var isReLoad = f.Invoke(() =>
                        {
                            return MessageBox.Show(f, "加载数据失败,是否重试？" + Environment.NewLine + "错误描述：" + ex.Message, "提示",
                                MessageBoxButtons.YesNo) == DialogResult.Yes;
                        });
                        if (isReLoad) continue;

                        this.Invoke(() =>
                        {
                            this.Close();
                        });

                        return;
                    }
                    break;
                }

                // The tree is hidden while nodes are added one by one and shown again after
                // binding, whether binding completed or was cancelled.
                this.Invoke(() =>
                {
                    MBTreeView.Visible = false;
                });

                BindMBTreeView(mbList,
                    (current, total) =>
                    {
                        progressReport(NumberUtils.GetPercentage(current, total), $"{current}/{total}");
                        if (checkCancel()) return false;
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
        /// Closes the setting windows first so they drop the cell, then saves the open table if it
        /// was modified.
        /// </summary>
        private void SelfMbManageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_randomSettingForm != null)
            {
                _randomSettingForm.Close();
            }
            if (_jianV4SettingForm != null)
            {
                _jianV4SettingForm.Close();
            }

            SaveMbCellIfChange();
        }

        #endregion

        #region MBTreeView事件

        /// <summary>
        /// Every current-node change in the tree goes through ShowMB. The root's null Tag hides the
        /// editor.
        /// </summary>
        private void MBTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            var mb = node.Tag as SelfMbNodeModel;
            ShowMB(mb);
        }

        #endregion

        #region 节点菜单事件

        /// <summary>
        /// Only the add items are enabled for the root (null Tag). Rename and delete need a real
        /// node, and Excel import also needs a non-folder node. Import writes into the table that
        /// is open in the editor.
        /// </summary>
        private void MBMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var node = this.MBTreeView.CurrentNode;
            var model = node.Tag as SelfMbNodeModel;

            MBMenu_AddFolder.Enabled = true;
            AddTableMenuItem.Enabled = true;
            MBMenu_ImportExcel.Enabled = false;
            MBMenu_Delete.Enabled = false;
            MBMenu_Rename.Enabled = false;
            if (model == null) return;
            MBMenu_Rename.Enabled = true;
            MBMenu_Delete.Enabled = true;

            MBMenu_ImportExcel.Enabled = model.NodeType != MbNodeType.Folder;
        }

        /// <summary>
        /// Adds a child under parentNode on the server and then in the tree. It runs inside a
        /// progress task, so UI work goes through Invoke. The root parent gives a null
        /// ParentNodeId. sortNo is the current child count plus one, so a parent with 3 children
        /// gets 4. The tree add runs synchronously, so repeated calls number 4, 5, and so on.
        /// </summary>
        void AddMbNode(TreeNode parentNode, byte[] cellData, MbNodeType nodeType, string title, string tableName, string tableNumber)
        {
            var parentId = (parentNode.Tag as SelfMbNodeModel)?.Id;
            var sortNo = parentNode.Nodes.Count + 1;
            string cellFilePath;

            // Folders pass null data, so nothing is uploaded and the node starts with no cell
            // file.
            if (cellData != null)
            {
                cellFilePath = UploadCellData(cellData);
            }
            else
            {
                cellFilePath = null;
            }

            var addResult = _commandSender.SendAndGetResult(new AddNodeCommand
            {
                NodeType = nodeType,
                Title = title,
                TableName = tableName,
                TableNumber = tableNumber,
                ParentNodeId = parentId,
                SortNo = sortNo,
                CellFilePath = cellFilePath
            }, m => m.ReturnResult);
            // When the server assigns a cell file id, the same bytes are cached under it. Opening
            // the new table then hits the cache instead of downloading.
            if (addResult.CellFileId.HasValue)
            {
                _commandSender.Send(new SaveCellCommand()
                {
                    CellFileId = addResult.CellFileId.Value,
                    CellData = cellData.EncryptCell()
                });
            }
            this.Invoke(() =>
            {
                var node = MappingMBNode(new SelfMbNodeModel
                {
                    Id = addResult.Id,
                    CellFileId = addResult.CellFileId,
                    NodeType = nodeType,
                    TableName = tableName,
                    TableNumber = tableNumber,
                    SortNo = sortNo,
                    Title = title,
                    ParentNodeId = parentId
                });
                parentNode.Nodes.Add(node);
                this.MBTreeView.SetCurrentNode(node, true);
            });
        }

        /// <summary>
        /// Asks for title, table name and number, with type Shi preselected. The validation
        /// callback refuses an empty title by throwing BizException.
        /// </summary>
        private void AddTableMenuItem_Click(object sender, EventArgs e)
        {
            var node = this.MBTreeView.CurrentNode;
            using (var dialog = new NodeEditForm(new NodeEditForm.DataModel { NodeType = MbNodeType.Shi }, data =>
                   {
                       if (string.IsNullOrEmpty(data.Title)) throw new BizException("请输入标题");
                   }))
            {
                dialog.Text = "新建表格";
                dialog.StartPosition = FormStartPosition.CenterParent;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    var data = dialog.Data;

                    //
                    // 创建空白表格数据，并保存到数据库
                    //
                    var blankCell = Cell.GetCell(Cell.GetBlankCellContent());
                    Cell.SetDefaultImage(blankCell);
                    var emptyCellContent = Cell.GetContent(blankCell);
                    Cell.Release(blankCell);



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
        /// Creates one Shi table per non-empty line, all sharing the same blank content. After each
        /// add, cancellation is checked, and tables already created stay on the server and in the
        /// tree.
        /// </summary>
        private void AddMutipleTableMenuItem_Click(object sender, EventArgs e)
        {
            var node = this.MBTreeView.CurrentNode;
            using (var dialog = new EditMultipleTextForm(null, (form1, values) =>
                   {
                       if (!values.Any(m => !string.IsNullOrEmpty(m))) throw new BizException("请输入表格名称");
                   }))
            {
                dialog.Text = "新建表格";
                dialog.StartPosition = FormStartPosition.CenterParent;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    //
                    // 创建空白表格数据，并保存到数据库
                    //
                    var blankCell = Cell.GetCell(Cell.GetBlankCellContent());
                    Cell.SetDefaultImage(blankCell);
                    var emptyCellContent = Cell.GetContent(blankCell);
                    Cell.Release(blankCell);

                    var titles = dialog.Content.XFindAll(m => !string.IsNullOrEmpty(m));

                    ProgressTaskForm.Start("新建表格", true, (progressReport, checkCancel, progressTaskForm) =>
                    {
                        progressReport(-1, null);

                        foreach (var title in titles)
                        {
                            AddMbNode(node, emptyCellContent, MbNodeType.Shi, title, null, null);

                            if (checkCancel()) return;
                        }

                        progressReport(100, null);
                    }, null, null, null, _log);
                }
            }
        }

        /// <summary>
        /// Creates one folder per non-empty line. Folders carry no cell data. Cancelling keeps the
        /// folders already added.
        /// </summary>
        private void AddFolderMenuItem_Click(object sender, EventArgs e)
        {
            var node = MBTreeView.CurrentNode;

            using (var dialog = new EditMultipleTextForm(null, (form1, values) =>
                   {
                       if (!values.Any(m => !string.IsNullOrEmpty(m))) throw new BizException("请输入目录名称");
                   }))
            {
                dialog.Text = "新建目录";
                dialog.StartPosition = FormStartPosition.CenterParent;

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    var titles = dialog.Content.XFindAll(m => !string.IsNullOrEmpty(m));

                    ProgressTaskForm.Start("新建目录", true, (progressReport, checkCancel, progressTaskForm) =>
                    {
                        progressReport(-1, null);

                        foreach (var title in titles)
                        {
                            AddMbNode(node, null, MbNodeType.Folder, title, null, null);

                            if (checkCancel()) return;
                        }

                        progressReport(100, null);
                    }, null, null, null, _log);
                }
            }

        }

        /// <summary>
        /// Imports templates from another project under the current node. The root gives a null
        /// parent id. Enterprise mode uses a different project picker, and both pickers return the
        /// chosen ProjectModel through Tag.
        /// </summary>
        private void ImportFromProjectMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode currentNode = this.MBTreeView.CurrentNode;
            long? parentNodeId = null;
            if(currentNode.Tag is SelfMbNodeModel)
            {
                SelfMbNodeModel model = currentNode.Tag as SelfMbNodeModel;
                parentNodeId = model.Id;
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
            if(projectForm.ShowDialog(this) == DialogResult.OK)
            {
                ProjectModel pm = projectForm.Tag as ProjectModel;
                SelectSelfMbForm form = new SelectSelfMbForm(_commandSender, _eventPublisher, _logFactory,
                    pm.Id, pm.Name, parentNodeId);
                form.ShowDialog();
                // SelectSelfMbForm puts an int count in Tag. Only a positive count reloads the
                // tree by clearing it and running the Shown handler again.
                if (form.Tag != null && (int)form.Tag > 0)
                {
                    this.MBTreeView.Nodes.Clear();
                    SelfMbManageForm_Shown(sender, e);
                    // After the reload, the previous selection is restored by id. The root is
                    // restored directly. Any other node is found by walking every tree node for a
                    // matching Id, since the old TreeNode objects were cleared.
                    if(currentNode.Tag == null)
                    {
                        TreeNode node = this.MBTreeView.Nodes[0];
                        this.MBTreeView.SetCurrentNode(node, false);
                        node.Expand();
                    }
                    else
                    {
                        foreach (TreeNode node in this.MBTreeView.Nodes)
                        {
                            XFunc<System.Collections.IEnumerable, TreeNode> childFunc = m => m.Nodes;
                            Action<TreeNode> doFunc = m =>
                            {
                                if (m.Tag is SelfMbNodeModel && (m.Tag as SelfMbNodeModel).Id == parentNodeId.Value) currentNode = m;
                            };
                            CollectionUtils.EachChildsDo(node, childFunc, doFunc);
                        }
                        this.MBTreeView.SetCurrentNode(currentNode, false);
                        currentNode.Expand();
                    }
                }
            }
        }

        /// <summary>
        /// Edits title, type, table name and number of a real node. The server is updated first,
        /// then the local model, then the node's text and icon, since the icon depends on NodeType.
        /// </summary>
        private void RenameMenuItem_Click(object sender, EventArgs e)
        {
            var node = this.MBTreeView.CurrentNode;
            var model = node.Tag as SelfMbNodeModel;
            if (model == null) return;

            using (var dialog = new NodeEditForm(new NodeEditForm.DataModel
            {
                NodeType = model.NodeType,
                Title = model.Title,
                TableName = model.TableName,
                TableNumber = model.TableNumber
            }, data =>
                   {
                       if (string.IsNullOrEmpty(data.Title)) throw new BizException("请输入标题");

                   }))
            {
                dialog.Text = "属性";
                dialog.StartPosition = FormStartPosition.CenterParent;

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    var data = dialog.Data;

                    _commandSender.Send(new UpdateNodeInfoCommand
                    {
                        Id = model.Id,
                        NodeType = data.NodeType,
                        TableName = data.TableName,
                        TableNumber = data.TableNumber,
                        Title = data.Title
                    });
                    model.Title = data.Title;
                    model.NodeType = data.NodeType;
                    model.TableName = data.TableName;
                    model.TableNumber = data.TableNumber;

                    UpdateMBNode(node);
                }
            }
        }

        /// <summary>
        /// Deletes every selected node that carries a model, so the root is skipped. Selecting only
        /// the root throws BizException.
        /// </summary>
        private void DeleteMenuItem_Click(object sender, EventArgs e)
        {
            var nodes = new List<TreeNode>();

            foreach (TreeNode node in this.MBTreeView.SelectedNodes)
            {
                if (node == null) continue;
                var model = node.Tag as SelfMbNodeModel;
                if (model == null) continue;
                nodes.Add(node);
            }

            if (nodes.Count == 0)
            {
                throw new BizException("请选择节点");
            }

            if (MessageBox.Show(this, "确定要删除选中项？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                return;

            // Saves and closes the open table before any node is removed, so the editor never
            // holds a table whose node is being deleted.
            ShowMB(null);

            ProgressTaskForm.Start("删除节点", true, (progressReport, checkCancel, f) =>
            {
                foreach (var node in nodes)
                {
                    var model = (SelfMbNodeModel)node.Tag;
                    _commandSender.Send(new DeleteNodeCommand()
                    {
                        NodeId = model.Id
                    });
                    // Folders and unsaved tables have no CellFileId, so only the node delete is
                    // sent for them.
                    if (model.CellFileId.HasValue)
                    {
                        _commandSender.Send(new DeleteCellCommand() { CellFileId = model.CellFileId.Value });
                    }
                    this.Invoke(() =>
                    {
                        node.Remove();
                    });
                }
            }, null, null, null, _log);
        }

        /// <summary>
        /// Replaces the content of the table open in the editor with an Excel file after a
        /// confirmation. All cell variables are deleted first because the imported sheets would not
        /// match them.
        /// </summary>
        private void ImportExcelMenuItem_Click(object sender, EventArgs e)
        {
            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "所有表格文件 (*.xls/*.xlsx)|*.xls;*.xlsx|Excel 97-2003版本(*.xls)|*.xls|Excel 2007+版本(*.xlsx)|*.xlsx";
                openFileDialog.Multiselect = false;
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    var excelPath = openFileDialog.FileName;
                    if (MessageBox.Show(this, "导入表格将覆盖当前表格，继续？", "提示",
                            MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        var cell = _cellForm.GetCell();
                        Cell.DeleteAllVar(cell);
                        ProgressTaskForm.Start("导入Excel", false, (progressReport, checkCancel, progressTaskForm) =>
                        {
                            // .xlsx files are first copied by CopyATableFile.CopyWorkbook, and its
                            // output at CopyATableFile.ExcelName is what gets imported. The
                            // temporary copy must then be removed, and a removal status other than
                            // MoveSuccess is raised as an error. The other accepted types are
                            // imported directly from the chosen path.
                            if (Path.GetExtension(excelPath) == ".xlsx")
                            {
                                var copyResult = CopyATableFile.CopyWorkbook(excelPath, false);

                                if (copyResult == CopyATableFile.ProcessStatus.Success)
                                {
                                    this.Invoke(() => { cell.ImportExcelFile(CopyATableFile.ExcelName); });

                                    if (CopyATableFile.DeleteTempFile(Path.GetDirectoryName(excelPath)) !=
                                        CopyATableFile.ProcessStatus.MoveSuccess)
                                    {
                                        throw new Exception("删除临时文件发生意外");
                                    }
                                }
                                else
                                {
                                    // Missing and busy files become BizException with a specific
                                    // message. Every other copy status becomes a plain Exception.
                                    switch (copyResult)
                                    {
                                        case CopyATableFile.ProcessStatus.FileNotExit:
                                            throw new BizException("所选的excel文件不存在");
                                        case CopyATableFile.ProcessStatus.FileBusy:
                                            throw new BizException("所选的excel文件被占用");
                                        default:
                                            throw new Exception("导入excel文件失败");
                                    }
                                }
                            }
                            else
                            {
                                this.Invoke(() => { cell.ImportExcelFile(excelPath); });
                            }

                            // Marks the cell as modified so the imported content is uploaded by
                            // the next SaveMbCellIfChange.
                            this.Invoke(() => { Cell.SetModified(cell, true); });
                        }, null, null, null, _log);
                    }
                }
            }
        }

        /// <summary>
        /// Re-opens the setting window on the current cell. The old window is closed before the new
        /// one is stored, because the old FormClosing handler sets the field to null. In the other
        /// order it would clear the new window's reference.
        /// </summary>
        private void SetRandomButton_Click(object sender, EventArgs e)
        {
            if (_randomSettingForm != null)
            {
                _randomSettingForm.Close();
            }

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
        /// Same close-then-replace order as the random setting window, and for the same reason.
        /// </summary>
        private void JianSetButton_Click(object sender, EventArgs e)
        {
            if (_jianV4SettingForm != null)
            {
                _jianV4SettingForm.Close();
            }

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
        /// Opens the link picker with the current cell's link preselected by its Note, then applies
        /// the chosen link to the whole selected area and refreshes the shown link path.
        /// </summary>
        private void CellLinkSetReLinkButton_Click(object sender, EventArgs e)
        {
            var cell = _cellForm.GetCell();
            var link = LinkUtils.GetCellLinkModel(cell, Cell.GetCurrentPosition(cell));

            var links = _commandSender.SendAndGetResult(new GetLinksCommand(), m => m.ReturnLinks);
            using (var dialog = new LinkSelectDialog(_commandSender, _eventPublisher, _logFactory, LinkSelectDialog.Mode.Replace, links, link?.Note))
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    _commandSender.Send(new SetLinkToCellAreaCommand
                    {
                        Cell = cell,
                        LinkNodeCode = dialog.ReturnSelectNodeSetting.Id,
                        Area = Cell.GetSelectedArea(cell)
                    });

                    UpdateCurrentCellTagName();
                }
            }
        }

        /// <summary>
        /// Clears links only inside the selected area, then refreshes the text box for the current
        /// cell.
        /// </summary>
        private void CellLinkSetClearButton_Click(object sender, EventArgs e)
        {
            var cell = _cellForm.GetCell();
            _commandSender.Send(new ClearLinkToCellCommand()
            {
                Cell = cell,
                Area = Cell.GetSelectedArea(cell)
            });
            UpdateCurrentCellTagName();
        }

        /// <summary>
        /// Clears every link in the cell, across the whole table, not just the selection.
        /// </summary>
        private void ClearAllCellLinkButton_Click(object sender, EventArgs e)
        {
            var cell = _cellForm.GetCell();
            _commandSender.Send(new ClearAllLinkToCellCommand
            {
                Cell = cell
            });
            UpdateCurrentCellTagName();
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container. The embedded editor is a child of CellPanel, so it is
        /// disposed with the form's controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires Shown and FormClosing to the load and save handlers,
        /// TreeNodeChanged to ShowMB and the menu Opening event to the enable rules. The image list
        /// keys must match MbNodeType names for SetMBNodeImage to find icons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OriginalRecordMbManager));
            this.SetRandomButton = new System.Windows.Forms.Button();
            this.CellLinkSetReLinkButton = new System.Windows.Forms.Button();
            this.ClearAllCellLinkButton = new System.Windows.Forms.Button();
            this.CurrentCellTagNameTextBox = new System.Windows.Forms.TextBox();
            this.CellFormLinkToolSplitContainer2 = new System.Windows.Forms.SplitContainer();
            this.JianSetButton = new System.Windows.Forms.Button();
            this.CellLinkSetClearButton = new System.Windows.Forms.Button();
            this.CellLinkSetLabel = new System.Windows.Forms.Label();
            this.CellFormLinkToolSplitContainer = new System.Windows.Forms.SplitContainer();
            this.ButtonPanel = new System.Windows.Forms.Panel();
            this.CellPanel = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.MBTreeView = new SyroRex.WinForm.UserControls.MyTreeView();
            this.MbNodeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AddTableMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddMutipleTableMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MBMenu_AddFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.ImportFromProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MBMenu_ImportExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.MBMenu_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.MBMenu_Rename = new System.Windows.Forms.ToolStripMenuItem();
            this.MBTreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.MainSplitContainer1 = new SyroRex.WinForm.UserControls.SplitContainer();
            this.CellFormLinkToolSplitContainer2.Panel1.SuspendLayout();
            this.CellFormLinkToolSplitContainer2.Panel2.SuspendLayout();
            this.CellFormLinkToolSplitContainer2.SuspendLayout();
            this.CellFormLinkToolSplitContainer.Panel1.SuspendLayout();
            this.CellFormLinkToolSplitContainer.Panel2.SuspendLayout();
            this.CellFormLinkToolSplitContainer.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.MbNodeMenu.SuspendLayout();
            this.MainSplitContainer1.Panel1.SuspendLayout();
            this.MainSplitContainer1.Panel2.SuspendLayout();
            this.MainSplitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // SetRandomButton
            // 
            this.SetRandomButton.Location = new System.Drawing.Point(219, 0);
            this.SetRandomButton.Name = "SetRandomButton";
            this.SetRandomButton.Size = new System.Drawing.Size(75, 23);
            this.SetRandomButton.TabIndex = 28;
            this.SetRandomButton.Text = "示例数设置";
            this.SetRandomButton.UseVisualStyleBackColor = true;
            this.SetRandomButton.Click += new System.EventHandler(this.SetRandomButton_Click);
            // 
            // CellLinkSetReLinkButton
            // 
            this.CellLinkSetReLinkButton.AutoSize = true;
            this.CellLinkSetReLinkButton.Location = new System.Drawing.Point(2, 0);
            this.CellLinkSetReLinkButton.Name = "CellLinkSetReLinkButton";
            this.CellLinkSetReLinkButton.Size = new System.Drawing.Size(63, 23);
            this.CellLinkSetReLinkButton.TabIndex = 25;
            this.CellLinkSetReLinkButton.Text = "设置链接";
            this.CellLinkSetReLinkButton.UseVisualStyleBackColor = true;
            this.CellLinkSetReLinkButton.Click += new System.EventHandler(this.CellLinkSetReLinkButton_Click);
            // 
            // ClearAllCellLinkButton
            // 
            this.ClearAllCellLinkButton.AutoSize = true;
            this.ClearAllCellLinkButton.Location = new System.Drawing.Point(130, 0);
            this.ClearAllCellLinkButton.Name = "ClearAllCellLinkButton";
            this.ClearAllCellLinkButton.Size = new System.Drawing.Size(87, 23);
            this.ClearAllCellLinkButton.TabIndex = 27;
            this.ClearAllCellLinkButton.Text = "清除所有链接";
            this.ClearAllCellLinkButton.UseVisualStyleBackColor = true;
            this.ClearAllCellLinkButton.Click += new System.EventHandler(this.ClearAllCellLinkButton_Click);
            // 
            // CurrentCellTagNameTextBox
            // 
            this.CurrentCellTagNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CurrentCellTagNameTextBox.Location = new System.Drawing.Point(0, 0);
            this.CurrentCellTagNameTextBox.Name = "CurrentCellTagNameTextBox";
            this.CurrentCellTagNameTextBox.ReadOnly = true;
            this.CurrentCellTagNameTextBox.Size = new System.Drawing.Size(487, 21);
            this.CurrentCellTagNameTextBox.TabIndex = 22;
            // 
            // CellFormLinkToolSplitContainer2
            // 
            this.CellFormLinkToolSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CellFormLinkToolSplitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.CellFormLinkToolSplitContainer2.Location = new System.Drawing.Point(0, 0);
            this.CellFormLinkToolSplitContainer2.Name = "CellFormLinkToolSplitContainer2";
            this.CellFormLinkToolSplitContainer2.Panel1.Controls.Add(this.CurrentCellTagNameTextBox);
            this.CellFormLinkToolSplitContainer2.Panel2.Controls.Add(this.JianSetButton);
            this.CellFormLinkToolSplitContainer2.Panel2.Controls.Add(this.SetRandomButton);
            this.CellFormLinkToolSplitContainer2.Panel2.Controls.Add(this.CellLinkSetReLinkButton);
            this.CellFormLinkToolSplitContainer2.Panel2.Controls.Add(this.CellLinkSetClearButton);
            this.CellFormLinkToolSplitContainer2.Panel2.Controls.Add(this.ClearAllCellLinkButton);
            this.CellFormLinkToolSplitContainer2.Size = new System.Drawing.Size(864, 24);
            this.CellFormLinkToolSplitContainer2.SplitterDistance = 487;
            this.CellFormLinkToolSplitContainer2.TabIndex = 0;
            // 
            // JianSetButton
            // 
            this.JianSetButton.Location = new System.Drawing.Point(293, 0);
            this.JianSetButton.Name = "JianSetButton";
            this.JianSetButton.Size = new System.Drawing.Size(75, 23);
            this.JianSetButton.TabIndex = 29;
            this.JianSetButton.Text = "检验批设置";
            this.JianSetButton.UseVisualStyleBackColor = true;
            this.JianSetButton.Click += new System.EventHandler(this.JianSetButton_Click);
            // 
            // CellLinkSetClearButton
            // 
            this.CellLinkSetClearButton.AutoSize = true;
            this.CellLinkSetClearButton.Location = new System.Drawing.Point(65, 0);
            this.CellLinkSetClearButton.Name = "CellLinkSetClearButton";
            this.CellLinkSetClearButton.Size = new System.Drawing.Size(65, 23);
            this.CellLinkSetClearButton.TabIndex = 26;
            this.CellLinkSetClearButton.Text = "清除链接";
            this.CellLinkSetClearButton.UseVisualStyleBackColor = true;
            this.CellLinkSetClearButton.Click += new System.EventHandler(this.CellLinkSetClearButton_Click);
            // 
            // CellLinkSetLabel
            // 
            this.CellLinkSetLabel.AutoSize = true;
            this.CellLinkSetLabel.Location = new System.Drawing.Point(5, 3);
            this.CellLinkSetLabel.Name = "CellLinkSetLabel";
            this.CellLinkSetLabel.Size = new System.Drawing.Size(29, 12);
            this.CellLinkSetLabel.TabIndex = 24;
            this.CellLinkSetLabel.Text = "链接";
            // 
            // CellFormLinkToolSplitContainer
            // 
            this.CellFormLinkToolSplitContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.CellFormLinkToolSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.CellFormLinkToolSplitContainer.IsSplitterFixed = true;
            this.CellFormLinkToolSplitContainer.Location = new System.Drawing.Point(0, 4);
            this.CellFormLinkToolSplitContainer.Name = "CellFormLinkToolSplitContainer";
            this.CellFormLinkToolSplitContainer.Panel1.Controls.Add(this.CellLinkSetLabel);
            this.CellFormLinkToolSplitContainer.Panel2.Controls.Add(this.CellFormLinkToolSplitContainer2);
            this.CellFormLinkToolSplitContainer.Size = new System.Drawing.Size(903, 24);
            this.CellFormLinkToolSplitContainer.SplitterDistance = 35;
            this.CellFormLinkToolSplitContainer.TabIndex = 16;
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.CellFormLinkToolSplitContainer);
            this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonPanel.Location = new System.Drawing.Point(0, 578);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(903, 28);
            this.ButtonPanel.TabIndex = 1;
            // 
            // CellPanel
            // 
            this.CellPanel.Location = new System.Drawing.Point(70, 47);
            this.CellPanel.Name = "CellPanel";
            this.CellPanel.Size = new System.Drawing.Size(661, 344);
            this.CellPanel.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Window;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel2.Controls.Add(this.CellPanel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(903, 578);
            this.panel2.TabIndex = 2;
            // 
            // MBTreeView
            // 
            this.MBTreeView.AllowDrop = true;
            this.MBTreeView.ContextMenuStrip = this.MbNodeMenu;
            this.MBTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.MBTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.MBTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MBTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.MBTreeView.HideSelection = false;
            this.MBTreeView.ImageIndex = 0;
            this.MBTreeView.ImageList = this.MBTreeViewNodeImageList;
            this.MBTreeView.Location = new System.Drawing.Point(0, 0);
            this.MBTreeView.Name = "MBTreeView";
            this.MBTreeView.SelectedImageIndex = 0;
            this.MBTreeView.Size = new System.Drawing.Size(255, 606);
            this.MBTreeView.TabIndex = 5;
            this.MBTreeView.TreeNodeChanged += new SyroRex.WinForm.UserControls.MyTreeView.TreeNodeChangedHandle(this.MBTreeView_TreeNodeChanged);
            // 
            // MbNodeMenu
            // 
            this.MbNodeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddTableMenuItem,
            this.AddMutipleTableMenuItem,
            this.MBMenu_AddFolder,
            this.ImportFromProjectMenuItem,
            this.toolStripSeparator2,
            this.MBMenu_ImportExcel,
            this.MBMenu_Delete,
            this.MBMenu_Rename});
            this.MbNodeMenu.Name = "ProjectContextMenuStrip";
            this.MbNodeMenu.Size = new System.Drawing.Size(161, 164);
            this.MbNodeMenu.Opening += new System.ComponentModel.CancelEventHandler(this.MBMenu_Opening);
            // 
            // AddTableMenuItem
            // 
            this.AddTableMenuItem.Name = "AddTableMenuItem";
            this.AddTableMenuItem.Size = new System.Drawing.Size(160, 22);
            this.AddTableMenuItem.Text = "新建表格";
            this.AddTableMenuItem.Click += new System.EventHandler(this.AddTableMenuItem_Click);
            // 
            // AddMutipleTableMenuItem
            // 
            this.AddMutipleTableMenuItem.Name = "AddMutipleTableMenuItem";
            this.AddMutipleTableMenuItem.Size = new System.Drawing.Size(160, 22);
            this.AddMutipleTableMenuItem.Text = "新建多张表格";
            this.AddMutipleTableMenuItem.Click += new System.EventHandler(this.AddMutipleTableMenuItem_Click);
            // 
            // MBMenu_AddFolder
            // 
            this.MBMenu_AddFolder.Name = "MBMenu_AddFolder";
            this.MBMenu_AddFolder.Size = new System.Drawing.Size(160, 22);
            this.MBMenu_AddFolder.Text = "新建目录";
            this.MBMenu_AddFolder.Click += new System.EventHandler(this.AddFolderMenuItem_Click);
            // 
            // ImportFromProjectMenuItem
            // 
            this.ImportFromProjectMenuItem.Name = "ImportFromProjectMenuItem";
            this.ImportFromProjectMenuItem.Size = new System.Drawing.Size(160, 22);
            this.ImportFromProjectMenuItem.Text = "从其它项目导入";
            this.ImportFromProjectMenuItem.Click += new System.EventHandler(this.ImportFromProjectMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(157, 6);
            // 
            // MBMenu_ImportExcel
            // 
            this.MBMenu_ImportExcel.Name = "MBMenu_ImportExcel";
            this.MBMenu_ImportExcel.Size = new System.Drawing.Size(160, 22);
            this.MBMenu_ImportExcel.Text = "导入Excel";
            this.MBMenu_ImportExcel.Click += new System.EventHandler(this.ImportExcelMenuItem_Click);
            // 
            // MBMenu_Delete
            // 
            this.MBMenu_Delete.Name = "MBMenu_Delete";
            this.MBMenu_Delete.Size = new System.Drawing.Size(160, 22);
            this.MBMenu_Delete.Text = "删除";
            this.MBMenu_Delete.Click += new System.EventHandler(this.DeleteMenuItem_Click);
            // 
            // MBMenu_Rename
            // 
            this.MBMenu_Rename.Name = "MBMenu_Rename";
            this.MBMenu_Rename.Size = new System.Drawing.Size(160, 22);
            this.MBMenu_Rename.Text = "属性";
            this.MBMenu_Rename.Click += new System.EventHandler(this.RenameMenuItem_Click);
            // 
            // MBTreeViewNodeImageList
            // 
            this.MBTreeViewNodeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MBTreeViewNodeImageList.ImageStream")));
            this.MBTreeViewNodeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.MBTreeViewNodeImageList.Images.SetKeyName(0, "Bu");
            this.MBTreeViewNodeImageList.Images.SetKeyName(1, "Zhi");
            this.MBTreeViewNodeImageList.Images.SetKeyName(2, "Xiang");
            this.MBTreeViewNodeImageList.Images.SetKeyName(3, "Jian");
            this.MBTreeViewNodeImageList.Images.SetKeyName(4, "Shi");
            this.MBTreeViewNodeImageList.Images.SetKeyName(5, "Folder");
            // 
            // MainSplitContainer1
            // 
            this.MainSplitContainer1.ButtonBackgroundColor = System.Drawing.Color.FromArgb(0, 168, 236);
            this.MainSplitContainer1.ButtonHoverBackgroundColor = System.Drawing.Color.FromArgb(37, 189, 251);
            this.MainSplitContainer1.ButtonHoverTextColor = System.Drawing.SystemColors.Desktop;
            this.MainSplitContainer1.ButtonSize = 100;
            this.MainSplitContainer1.ButtonTextColor = System.Drawing.SystemColors.Desktop;
            this.MainSplitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.MainSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.MainSplitContainer1.IsCollapse = false;
            this.MainSplitContainer1.Location = new System.Drawing.Point(26, 12);
            this.MainSplitContainer1.Name = "MainSplitContainer1";
            this.MainSplitContainer1.Panel1.Controls.Add(this.MBTreeView);
            this.MainSplitContainer1.Panel1MinSize = 0;
            this.MainSplitContainer1.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.MainSplitContainer1.Panel2.Controls.Add(this.panel2);
            this.MainSplitContainer1.Panel2.Controls.Add(this.ButtonPanel);
            this.MainSplitContainer1.Size = new System.Drawing.Size(1168, 606);
            this.MainSplitContainer1.SplitterDistance = 255;
            this.MainSplitContainer1.SplitterType = SyroRex.WinForm.UserControls.SplitContainerType.Vertical;
            this.MainSplitContainer1.SplitterWidth = 10;
            this.MainSplitContainer1.TabIndex = 3;
            // 
            // OriginalRecordMbManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1284, 661);
            this.Controls.Add(this.MainSplitContainer1);
            this.MinimizeBox = false;
            this.Name = "OriginalRecordMbManager";
            this.ShowIcon = false;
            this.Text = "模板管理:  原始记录";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelfMbManageForm_FormClosing);
            this.Shown += new System.EventHandler(this.SelfMbManageForm_Shown);
            this.CellFormLinkToolSplitContainer2.Panel1.ResumeLayout(false);
            this.CellFormLinkToolSplitContainer2.Panel1.PerformLayout();
            this.CellFormLinkToolSplitContainer2.Panel2.ResumeLayout(false);
            this.CellFormLinkToolSplitContainer2.Panel2.PerformLayout();
            this.CellFormLinkToolSplitContainer2.ResumeLayout(false);
            this.CellFormLinkToolSplitContainer.Panel1.ResumeLayout(false);
            this.CellFormLinkToolSplitContainer.Panel1.PerformLayout();
            this.CellFormLinkToolSplitContainer.Panel2.ResumeLayout(false);
            this.CellFormLinkToolSplitContainer.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.MbNodeMenu.ResumeLayout(false);
            this.MainSplitContainer1.Panel1.ResumeLayout(false);
            this.MainSplitContainer1.Panel2.ResumeLayout(false);
            this.MainSplitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button SetRandomButton;
        private System.Windows.Forms.Button CellLinkSetReLinkButton;
        private System.Windows.Forms.Button ClearAllCellLinkButton;
        private System.Windows.Forms.TextBox CurrentCellTagNameTextBox;
        private System.Windows.Forms.SplitContainer CellFormLinkToolSplitContainer2;
        private System.Windows.Forms.Button CellLinkSetClearButton;
        private System.Windows.Forms.Label CellLinkSetLabel;
        private System.Windows.Forms.SplitContainer CellFormLinkToolSplitContainer;
        private System.Windows.Forms.Panel ButtonPanel;
        /// <summary>
        /// Besides hosting the editor, its Tag records the node whose table is open. It is set only
        /// in ShowMB.
        /// </summary>
        private System.Windows.Forms.Panel CellPanel;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Uses a custom tree that supports multi-select through SelectedNodes, which the delete
        /// handler relies on.
        /// </summary>
        private SyroRex.WinForm.UserControls.MyTreeView MBTreeView;
        private System.Windows.Forms.ContextMenuStrip MbNodeMenu;
        private System.Windows.Forms.ToolStripMenuItem AddTableMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MBMenu_AddFolder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem MBMenu_ImportExcel;
        private System.Windows.Forms.ToolStripMenuItem MBMenu_Delete;
        private System.Windows.Forms.ToolStripMenuItem MBMenu_Rename;
        private System.Windows.Forms.ImageList MBTreeViewNodeImageList;
        private SyroRex.WinForm.UserControls.SplitContainer MainSplitContainer1;
        private System.Windows.Forms.Button JianSetButton;
        private System.Windows.Forms.ToolStripMenuItem AddMutipleTableMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ImportFromProjectMenuItem;

        #endregion
    }
}
