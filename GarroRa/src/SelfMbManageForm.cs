/*
 * Manages a tree of template nodes loaded from the command service and lets the user edit the
 * spreadsheet content of the selected non-folder node in an embedded cell editor. When the form is
 * shown, the flat node list is fetched in a background progress task and built into the tree,
 * ordered by SortNo then Id. Selecting a node first saves the previously open node's changed
 * content, then loads and opens the new node's content. CellPanel.Tag holds the model whose
 * content the editor shows, and the save path reads it from there, so it may only be replaced
 * after that save has run. Context-menu handlers add, edit, delete and import nodes through
 * commands and mirror the results into the tree, while toolbar buttons open side forms bound to
 * the current cell and set or clear cell links.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SyroRex;
using SyroRex.Utils;
using SyroRex.Bus;
using GarroRa.Models;
using GarroRa.Forms.Common;
using DataModel = GarroRa.Forms.Common.NodeEditForm.DataModel;
using System.Collections;
using System.Collections.Generic;
using GarroRa.Commands.Apis.SelfMbs;
using SyroRex.Extensions;
using SyroRex.Logging;
using SyroRex.Delegates;
using GarroRa.Commands.MbCellCache.SelfMbCells;
using AxCELL50LibU;
using AxCell = AxCELL50LibU.AxCell;
using NortaNia;
using SyroRex.Exceptions;
using SyroRex.Securitys;
using GarroRa.Utils;
using System.IO;
using GarroRa.Commands.Apis.Common;
using System.Net;
using NortaNia.Models;
using GarroRa.Commands.Links;
using NYAppCell.Links;
using NYAppCommon.Forms.CellSetting;
using NYAppCommon.Utils.XlsXlsxUtils;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.Forms;
using NYAppCell.Commands.Links;
using NYAppCommon.Statistics.Random;
using NY.Pdf;
using NortaNiaV2;
using NortaNia.Forms;

namespace GarroRa.Forms
{
    public partial class SelfMbManageForm : Form
    {
        /// <summary>
        /// Channel for every server call made here: nodes, cell content, upload info and links. It
        /// is also handed to the dialogs and side forms this form opens.
        /// </summary>
        private ICommandSender _commandSender;
        /// <summary>
        /// Used here only to pass on to SelectSelfMbForm and LinkSelectDialog.
        /// </summary>
        private IEventPublisher _eventPublisher;
        /// <summary>
        /// Kept so the dialogs and side forms opened from here can create their own loggers.
        /// </summary>
        private ILogFactory _logFactory;
        /// <summary>
        /// Logger for this form, also passed to every ProgressTaskForm.Start call so failures
        /// inside background tasks are logged.
        /// </summary>
        private ILog _log;

        /// <summary>
        /// A single editor instance is created in the constructor and reused for every node;
        /// switching nodes replaces its content through OpenCell instead of creating a new editor.
        /// </summary>
        private NortaNia.Forms.EditFormV3 _cellForm;
        /// <summary>
        /// At most one window is open at a time: the field is set when the button opens the window
        /// and reset to null by that window's FormClosing handler, so null means none is open. That
        /// is why ShowMB and FormClosing reach it through null checks.
        /// </summary>
        private RandomSettingForm _randomSettingForm;

        /// <summary>
        /// Follows the same open/null lifecycle as _randomSettingForm.
        /// </summary>
        private JianV42SettingForm _jianV4SettingForm;

        public SelfMbManageForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<SelfMbManageForm>();

            // Must run before the editor setup below, because CellPanel and the other controls
            // only exist after it.
            InitializeComponent();

            // A Form can only be added to another control's Controls collection once TopLevel is
            // false (WinForms throws otherwise). Border removal and Fill docking then make it fill
            // CellPanel.
            _cellForm = new EditFormV3();
            _cellForm.TopLevel = false;
            _cellForm.FormBorderStyle = FormBorderStyle.None;
            _cellForm.Dock = DockStyle.Fill;
            _cellForm.AllowEditSheet = true;
            // Open, sheet and selection events keep the tag-name text box and the sheet-bound link
            // data in step with the editor.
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

            // A non-top-level form still has to be shown to become visible inside its parent
            // panel.
            _cellForm.Show();


            // Both panels stay hidden until a table node is opened; ShowMB is the only place that
            // toggles them afterwards.
            CellPanel.Visible = false;
            ButtonPanel.Visible = false;

            // Docking is set in code, so the fixed designer locations and sizes of these controls
            // do not decide the runtime layout.
            MBTreeView.Dock = DockStyle.Fill;

            CellPanel.Dock = DockStyle.Fill;
            MainSplitContainer1.Dock = DockStyle.Fill;
        }

        #region 树结构代码

        /// <summary>
        /// Every handler reads the model back from Tag, so a Tag holding a SelfMbNodeModel is what
        /// marks a real template node as opposed to the synthetic root. Name holds the Id as a
        /// string.
        /// </summary>
        private TreeNode MappingMBNode(SelfMbNodeModel mb)
        {

            TreeNode newNode = new TreeNode();
            newNode.Text = mb.Title;
            newNode.Name = mb.Id.ToString();
            newNode.Tag = mb;

            SetMBNodeImage(newNode);

            return newNode;
        }

        /// <summary>
        /// The root has no Tag and an empty Name. Code that reads Tag as SelfMbNodeModel therefore
        /// gets null for it: the menu keeps delete and rename disabled, ShowMB hides the editor,
        /// and AddMbNode sends a null parent id, which makes a top-level node.
        /// </summary>
        private TreeNode MappingRootNode()
        {
            TreeNode rootNode = new TreeNode();
            rootNode.Text = "自建模板";
            rootNode.Name = string.Empty;

            rootNode.ImageKey = MbNodeType.Folder.ToString();
            rootNode.SelectedImageKey = MbNodeType.Folder.ToString();

            return rootNode;
        }

        /// <summary>
        /// The image key is the enum name of NodeType, so each MbNodeType value used must match one
        /// of the keys registered on MBTreeViewNodeImageList.
        /// </summary>
        private void SetMBNodeImage(TreeNode node)
        {
            // Precondition: node.Tag must be a SelfMbNodeModel. The direct cast and the
            // dereference fail for the root node, so the root must never be passed here.
            SelfMbNodeModel model = (SelfMbNodeModel)node.Tag;
            string imageKey = model.NodeType.ToString();

            node.ImageKey = imageKey;
            node.SelectedImageKey = imageKey;
        }

        /// <summary>
        /// Refreshes the display after the model was edited in place. The null check only guards
        /// the text; the image step still requires a model node.
        /// </summary>
        private void UpdateMBNode(TreeNode node)
        {
            SelfMbNodeModel model = node.Tag as SelfMbNodeModel;

            if (model != null)
            {
                node.Text = model.Title ?? "";
            }

            SetMBNodeImage(node);
        }

        /// <summary>
        /// 为节点绑定子节点，返回false表示不继续递归
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="infos"></param>
        /// <param name="addOneReportAndCheckContinume"></param>
        /// <returns></returns>
        private bool BindMBChildTreeViewAndContinue(TreeNode parentNode, List<SelfMbNodeModel> infos, XFunc<bool> addOneReportAndCheckContinume)
        {
            // Depth-first build. Children are found in the flat list by ParentNodeId and attached
            // one by one, and each child's subtree is built before its next sibling. A false
            // result from the callback or from any deeper call is returned straight up, so
            // cancelling unwinds the whole recursion without adding further nodes. Each call scans
            // the whole infos list, so the work grows with the node count times the list size.
            SelfMbNodeModel parentNodeTag = (SelfMbNodeModel)parentNode.Tag;

            // Siblings are sorted by SortNo, with Id as the second key, so siblings sharing a
            // SortNo keep a stable order.
            List<SelfMbNodeModel> childModels = infos.FindAll(m => m.ParentNodeId == parentNodeTag.Id).OrderBy(m => m.SortNo, true, m => m.Id, true);
            foreach (SelfMbNodeModel childModel in childModels)
            {
                TreeNode newNode = MappingMBNode(childModel);
                // Nodes are built on the progress task's worker thread, and only the Add is
                // marshalled to the UI thread. The child is attached before recursing, so its own
                // children go onto a node that is already in the tree.
                this.Invoke(() => {
                    parentNode.Nodes.Add(newNode);
                });

                // Progress is counted once per attached node, before descending into its children.
                if (!addOneReportAndCheckContinume())
                {
                    return false;
                }
                if (!BindMBChildTreeViewAndContinue(newNode, infos, addOneReportAndCheckContinume))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds the whole tree from the flat list: first the synthetic root, then each top-level
        /// node (null ParentNodeId) with its subtree. The callback receives (total, added) and
        /// returns false to stop. An early return leaves the partly built tree in place.
        /// </summary>
        private void BindMBTreeView(List<SelfMbNodeModel> infos, XFunc<bool, int, int> progressReportAndCheckContinue)
        {
            // addAmount and lastReportIndex are captured by the closure below, so every level of
            // the recursion updates the same counters.
            int addAmount = 0;
            int total = infos.Count;

            //用于限制频率
            int percentOneAmount = total / 100;
            // Reports are throttled to roughly one per 1% of the nodes. Example: with total 2500,
            // percentOneAmount is 25, so reports happen at 25, 50, … and at 2500. With fewer than
            // 100 nodes, integer division gives 0, the difference is always at least 0, and every
            // node reports.
            int lastReportIndex = 0;

            XFunc<bool> addOneReportAndCheckContinume = () =>
            {
                addAmount++;

                // The addAmount >= total clause forces a report at the last node even when total
                // is not a multiple of the step, e.g. at 2510 after the report at 2500.
                if (addAmount >= total || (addAmount - lastReportIndex) >= percentOneAmount)
                {
                    lastReportIndex = addAmount;

                    return progressReportAndCheckContinue(total, addAmount);
                }

                return true;
            };


            //根节点
            TreeNode rootNode = MappingRootNode();
            this.Invoke(() =>
            {
                MBTreeView.Nodes.Add(rootNode);
            });

            //顶级目录
            List<SelfMbNodeModel> topCatalogList = infos.FindAll(m => m.ParentNodeId.HasValue == false);
            // Traversal starts only from nodes with a null ParentNodeId, so a node whose
            // ParentNodeId matches no node in the list is never attached.
            foreach (SelfMbNodeModel topCatalogItem in topCatalogList.OrderBy(m => m.SortNo, true, m => m.Id, true))
            {
                TreeNode topNode = MappingMBNode(topCatalogItem);
                this.Invoke(() =>
                {
                    rootNode.Nodes.Add(topNode);
                });
                
                if (!addOneReportAndCheckContinume())
                {
                    return;
                }

                if (!BindMBChildTreeViewAndContinue(topNode, infos, addOneReportAndCheckContinume))
                {
                    return;
                }
                
                // A top-level node is expanded only after its whole subtree is attached. A
                // cancelled build returns before this point and leaves it collapsed.
                this.Invoke(() =>
                {
                    topNode.Expand();
                });
            }

            this.Invoke(() =>
            {
                rootNode.Expand();
            });
        }


        /// <summary>
        /// Saves the editor content for the model in CellPanel.Tag, and only when that model is a
        /// table and the editor reports a modification. It has to run before CellPanel.Tag changes,
        /// because that is the only way it knows which node the content belongs to.
        /// </summary>
        private void SaveMbCellIfChange()
        {
            SelfMbNodeModel mb = CellPanel.Tag as SelfMbNodeModel;

            if (mb == null || mb.NodeType == MbNodeType.Folder)
            {
                return;
            }

            var cell = _cellForm.GetCell();

            // Called before the modified check and the content read, so both see the editor's
            // current state.
            cell.SaveEdit();

            bool changed = CellUtils.CheckModified(cell);
            if (!changed)
            {
                return;
            }

            // The bytes are captured and the modified flag is cleared on the UI thread, before the
            // background task starts. The upload then works on this fixed snapshot, and further
            // edits mark the cell modified again.
            byte[] cellContent = CellUtils.GetContent(cell);

            CellUtils.SetModified(cell, false);

            // Retry loop. On failure the error is logged, progress is reset to 0 and the user is
            // asked through the progress form: Yes repeats the save with the same bytes, No falls
            // through to break. Success also breaks.
            ProgressTaskForm.Start("保存表格内容", true, (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form form) =>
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

                        // The task body runs off the UI thread, so the prompt goes through
                        // form.Invoke and is parented to the progress form.
                        if (form.Invoke(() =>
                        {
                            return MessageBox.Show(form, "保存数据失败,是否重试？" + Environment.NewLine + "错误描述：" + ex.Message, "提示", MessageBoxButtons.YesNo) == DialogResult.Yes;
                        }))
                        {
                            continue;
                        }
                    }

                    break;
                }
            }, null, null, null, _log);
        }

        /// <summary>
        /// Switches the editor to mb. The open node's changes are saved first, then mb is recorded
        /// as current. A null model or a folder hides the editor and unbinds the side forms; a
        /// table node has its content loaded in a progress task and opened on the UI thread.
        /// </summary>
        private void ShowMB(SelfMbNodeModel mb)
        {
            SaveMbCellIfChange();

            // Set before any loading starts, so the next SaveMbCellIfChange attributes the editor
            // content to this node.
            CellPanel.Tag = mb;

            if (mb == null || mb.NodeType == MbNodeType.Folder)
            {
                CellPanel.Visible = false;
                ButtonPanel.Visible = false;

                _jianV4SettingForm?.SetCell(null);
                _randomSettingForm?.SetCell(null);
            }
            else
            {
                ProgressTaskForm.Start("加载表格内容", true, (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form form) =>
                {
                    byte[] cellContent;
                    // A node that has no stored file yet opens as a blank cell.
                    if (mb.CellFileId.HasValue)
                    {
                        cellContent = GetMbCellContent(mb.CellFileId.Value);
                    }
                    else
                    {
                        cellContent = CellUtils.GetBlankCellContent();
                    }

                    // Opening, showing the panels and clearing the tag-name box are marshalled to
                    // the UI thread, which owns the editor and controls.
                    this.Invoke(() =>
                    {
                        _cellForm.OpenCell(cellContent);

                        CellPanel.Visible = true;
                        ButtonPanel.Visible = true;
                        CurrentCellTagNameTextBox.Text = string.Empty;

                        var cell = _cellForm.GetCell();
                        // Open side forms are rebound to the cell object that is current after the
                        // open.
                        _jianV4SettingForm?.SetCell(cell);
                        _randomSettingForm?.SetCell(cell);
                    });
                }, null, null, null, _log);
            }
        }

        /// <summary>
        /// First asks GetCellCommand for stored data and decrypts it if present. Otherwise it gets
        /// a download URL, downloads the bytes, stores them encrypted under the same id through
        /// SaveCellCommand so the next call takes the first path, and returns the decrypted
        /// download.
        /// </summary>
        private byte[] GetMbCellContent(long mbCellFileId)
        {
            byte[] objData = _commandSender.SendAndGetResult(new GetCellCommand { CellFileId = mbCellFileId }, m => m.ReturnCellData);
            if (objData != null)
            {
                return objData.DecryptCell();
            }

            string fileUrl = _commandSender.SendAndGetResult(new GetFileUrlCommand
            {
                FileId = mbCellFileId
            }, m => m.ReturnFileUrl);

            byte[] buffer;
            // WebClient is disposed after the download. DownloadData throws on network errors, and
            // the exception propagates into the calling progress task.
            using (var webClient = new WebClient())
            {
                buffer = webClient.DownloadData(fileUrl);
            }

            _commandSender.Send(new SaveCellCommand { CellFileId = mbCellFileId, CellData = buffer.EncryptCell() });

            return buffer.DecryptCell();
        }

        /// <summary>
        /// Requests upload info sized to data.Length, PUTs the bytes to the returned URL with the
        /// returned authorization, and returns the server-side path. Callers pass that path as
        /// CellFilePath to AddNodeCommand or UpdateNodeCellCommand, so the upload must finish
        /// before those commands are sent.
        /// </summary>
        private string UploadCellData(byte[] data)
        {
            var result = _commandSender.SendAndGetResult(new GetTempFileUploadInfoCommand
            {
                FileName = "cell.data",
                FileLength = data.Length,
            }, m => m.ReturnResult);

            QCloudUtils.Put(result.PutUrl, result.Authorization, data);
            return result.FilePath;
        }

        /// <summary>
        /// Four steps in a fixed order: upload the bytes, point the node at the uploaded path and
        /// get the new file id, store an encrypted copy under that id, then update the model.
        /// CellFileId changes only if all earlier calls succeed, so a later ShowMB of this model
        /// loads the new id.
        /// </summary>
        private void SaveMbCellContent(SelfMbNodeModel mbNode, byte[] content)
        {
            string contentFileUrl = UploadCellData(content);

            long contentFileId = _commandSender.SendAndGetResult(new UpdateNodeCellCommand { Id = mbNode.Id, CellFilePath = contentFileUrl }, m => m.ReturnCellFileId);

            _commandSender.Send(new SaveCellCommand { CellFileId = contentFileId, CellData = content.EncryptCell() });

            mbNode.CellFileId = contentFileId;
        }

        /// <summary>
        /// 更新当前单元格名称文本框
        /// </summary>
        private void UpdateCurrentCellTagName()
        {
            // Shows the current cell's variable name if it has one. Otherwise, when the cell
            // carries a link, its id (linkModel.Note) is turned by a server call into a path
            // string joined with "→". Otherwise the box is empty. This runs on every selection
            // change and click, so a linked cell costs one round trip each time.
            string showName;

            AxCell cell = _cellForm.GetCell();
            CellPosition cellPosition = cell.GetCurrentPosition();

            string varName = cell.GetCellVarName(cellPosition); //获取指标
            if (!string.IsNullOrEmpty(varName))
            {
                showName = varName;
            }
            else
            {
                var linkModel = cell.GetCellLinkModel(cellPosition);
                if (linkModel != null)
                {
                    showName = _commandSender.SendAndGetResult(new GetLinkPathStringCommand { LinkId = linkModel.Note, SplitChar = "→" }, m => m.ReturnPathString);
                }
                else
                {
                    showName = string.Empty;
                }
            }

            // Marshalled so the update also works when this is reached off the UI thread. Invoke
            // runs directly when already on the UI thread.
            this.Invoke(() =>
            {
                CurrentCellTagNameTextBox.Text = showName;
            });
        }

        #endregion

        #region 编辑表格的事件

        //打开Cell
        private void _cellForm_OnCellOpend(EditFormV3 cellForm, AxCell cell)
        {
            // Fills the tag-name box for the initial position of a freshly opened cell.
            UpdateCurrentCellTagName();
        }

        private void _cellForm_OnCellClosed(object sender, AxCell e)
        {

        }

        //表格页删除了
        private void _cellForm_OnCellSheetDeleted(EditFormV3 form, AxCell cell, int deletedIndex)
        {
            // Keeps sheet-indexed link and variable data aligned after a sheet is removed: the
            // deleted sheet's links are cleared, then the entries of the later sheets move one
            // index forward. Example: deleting sheet 2 clears index 2 and shifts the range
            // starting at 3, up to the count GetTotalSheets reports at this point.
            cell.ClearSheetLink(deletedIndex);
            int startSheetIndex = deletedIndex + 1;
            int endSheetIndex = cell.GetTotalSheets();
            cell.MoveSheetLinkVarForward(startSheetIndex, endSheetIndex);
        }

        //表格页添加了
        private void _cellForm_OnCellSheetAdded(EditFormV3 form, AxCell cell, int addedSheetIndex, int? copyFromSheetIndex)
        {
            // Only a sheet created as a copy inherits the source sheet's variables; a new blank
            // sheet (null source) gets none.
            if (copyFromSheetIndex != null)
            {
                cell.CopySheetVar(copyFromSheetIndex.Value, addedSheetIndex);
            }
        }

        //表格页变化了
        private void _cellForm_OnCellSheetChangedEvent(EditFormV3 form, AxCell cell, _DCell2000Events_SheetChangedEvent e)
        {
            if (e.newsheet == e.oldsheet) //主动调用SetActiveSheet触发的，先禁止掉
            {
                return;
            }

            UpdateCurrentCellTagName();
        }

        //表格选择切换了
        private void _cellForm_OnCellSelectChanged(EditFormV3 form, AxCell cell, _DCell2000Events_SelChangedEvent e)
        {
            // Selection moves and clicks both refresh the tag-name box so it follows the current
            // cell.
            UpdateCurrentCellTagName();
        }

        //单击了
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
        { }

        private void _cellForm_OnCellMouseDClick(EditFormV3 form, AxCell cell, _DCell2000Events_MouseDClickEvent e)
        {
        }

        private void _cellForm_OnCellCellMove(EditFormV3 form, AxCell cell, _DCell2000Events_AllowMoveEvent e)
        {
        }

        #endregion

        /// <summary>
        /// Loads the node list in a cancellable progress task. Cancel is checked before each
        /// attempt, and a null result becomes an empty list. On failure Yes retries and No closes
        /// this form without building the tree. ImportFromProjectMenuItem_Click calls this handler
        /// again after clearing the tree to rebuild it.
        /// </summary>
        private void SelfMbManageForm_Shown(object sender, EventArgs e)
        {
            ProgressTaskForm.Start("加载模板", true, (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form f) =>
            {
                List<SelfMbNodeModel> infos;

                while (true)
                {
                    progressReport(-1, "");

                    // Cancelling before an attempt exits without touching the tree or closing the
                    // form.
                    if (checkCancel())
                    {
                        return;
                    }

                    try
                    {
                        infos = _commandSender.SendAndGetResult(new GetNodesCommand(), m => m.ReturnNodes) ?? new List<SelfMbNodeModel>();
                    }
                    catch (Exception ex)
                    {
                        _log.Error(ex);

                        progressReport(0, "");

                        if (f.Invoke(() =>
                        {
                            return MessageBox.Show(f, "加载数据失败,是否重试？" + Environment.NewLine + "错误描述：" + ex.Message, "提示", MessageBoxButtons.YesNo) == DialogResult.Yes;
                        }))
                        {
                            continue;
                        }
                        else
                        {
                            // Close must run on the UI thread. The return skips the tree build,
                            // which would otherwise run with infos unassigned.
                            this.Invoke(() =>
                            {
                                Close();
                            });

                            return;
                        }
                    }

                    break;
                }
                
                // The tree is hidden while nodes are added one by one and made visible again at
                // the end. This also happens after a cancelled build, because BindMBTreeView just
                // returns and execution continues below.
                this.Invoke(() =>
                {
                    MBTreeView.Visible = false;
                });

                BindMBTreeView(infos, (total, current) =>
                {
                    // Converts the counts to a percentage through NumberUtils.GetPercentage and
                    // shows text such as "250/2500". Returning false from here is what stops the
                    // build.
                    progressReport(NumberUtils.GetPercentage(current, total), $"{current}/{total}");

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
        /// Side forms are closed first (their FormClosing handlers reset the fields), then any
        /// unsaved edits of the open node are uploaded before the form goes away.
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

        private void MBTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            // The root has no model, so selecting it passes null, which saves the open node and
            // hides the editor.
            SelfMbNodeModel mbNode = node.Tag as SelfMbNodeModel;

            ShowMB(mbNode);
        }

        private void MBMenu_Opening(object sender, CancelEventArgs e)
        {
            // Defaults suit the root: the add items stay enabled, and import, delete and edit are
            // disabled. A model node enables delete and edit, and Excel import only when it is not
            // a folder. The add items are never disabled, so new nodes can also be placed under
            // table nodes. AddMutipleTableMenuItem and ImportFromProjectMenuItem are not changed
            // here and stay enabled.
            TreeNode currentNode = MBTreeView.CurrentNode;

            MBMenu_AddFolder.Enabled = true;
            AddTableMenuItem.Enabled = true;
            MBMenu_ImportExcel.Enabled = false;
            MBMenu_Delete.Enabled = false;
            MBMenu_Rename.Enabled = false;

            SelfMbNodeModel nodeModel = currentNode.Tag as SelfMbNodeModel;
            if (nodeModel == null)
            {
                return;
            }

            MBMenu_Rename.Enabled = true;
            MBMenu_Delete.Enabled = true;
            MBMenu_ImportExcel.Enabled = nodeModel.NodeType != MbNodeType.Folder;
        }

        private void AddMbNode(TreeNode parentNode, byte[] cellData, MbNodeType nodeType, string title, string tableName, string tableNumber)
        {
            // Called from progress-task worker threads. A root parent gives a null id, which makes
            // a top-level node.
            long? parentId = (parentNode.Tag as SelfMbNodeModel)?.Id;

            // The sort number is taken from the current tree, not from the server. Example: a
            // parent with 3 children gives 4. In the multi-add loops each Invoke below attaches
            // the node synchronously before the next call counts, so successive items get 4, 5, 6.
            int sortNo = parentNode.Nodes.Count + 1;

            string cellFileUrl = null;
            // Folders pass null content and skip the upload, so no CellFilePath is sent.
            if (cellData != null)
            {
                cellFileUrl = UploadCellData(cellData);
            }

            var addResult = _commandSender.SendAndGetResult(new AddNodeCommand { NodeType = nodeType, Title = title, TableName = tableName, TableNumber = tableNumber, ParentNodeId = parentId, SortNo = sortNo, CellFilePath = cellFileUrl }, m => m.ReturnResult);

            // When the server returns a file id, the encrypted content is stored under it so that
            // GetMbCellContent later finds it without downloading.
            if (addResult.CellFileId != null)
            {
                _commandSender.Send(new SaveCellCommand { CellFileId = addResult.CellFileId.Value, CellData = cellData.EncryptCell() });
            }
            //------------------------------------------------- 发起请求 end ---------------------------------------------------

            this.Invoke(() =>
            {
                //添加节点
                var newNode = MappingMBNode(new SelfMbNodeModel { Id = addResult.Id, CellFileId = addResult.CellFileId, NodeType = nodeType, TableName = tableName, TableNumber = tableNumber, SortNo = sortNo, Title = title, ParentNodeId = parentId });

                // The local model is built from the values that were sent plus the returned Id and
                // CellFileId, without reloading from the server.
                parentNode.Nodes.Add(newNode);

                MBTreeView.SetCurrentNode(newNode, true);
            });
        }

        private void AddTableMenuItem_Click(object sender, EventArgs e)
        {
            // The current node, root included, becomes the parent of the new table.
            TreeNode currentNode = MBTreeView.CurrentNode;

            DataModel nodeData = new DataModel
            {
                NodeType = MbNodeType.Shi,
            };
            // The validator rejects an empty title by throwing BizException.
            using (NodeEditForm form = new NodeEditForm(nodeData, data =>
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
                    DataModel editData = form.Data;

                    // The blank cell with its default image is prepared on the UI thread,
                    // serialized to bytes and released at once; only the byte array goes into the
                    // background task.
                    var cell = CellUtils.GetCell(CellUtils.GetBlankCellContent());
                    CellUtils.SetDefaultImage(cell);
                    byte[] emptyCellContent = CellUtils.GetContent(cell);
                    CellUtils.Release(cell);

                    // The task is started with cancel disabled, since it adds a single node.
                    ProgressTaskForm.Start("新建表格", false, (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form progressTaskForm) =>
                    {
                        progressReport(-1, null);

                        AddMbNode(currentNode, emptyCellContent, editData.NodeType, editData.Title, editData.TableName, editData.TableNumber);

                        progressReport(100, null);
                    }, null, null, null, _log);
                }
            }
        }

        private void AddMutipleTableMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode currentNode = MBTreeView.CurrentNode;

            // The validator requires at least one non-empty line.
            using (EditMultipleTextForm form = new EditMultipleTextForm(null, (form1, values) =>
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
                    byte[] emptyCellContent = CellUtils.GetContent(cell);
                    CellUtils.Release(cell);

                    // Empty lines are dropped. Example: ["A", "", "B"] creates tables A and B as
                    // Shi nodes with no table name or number, all sharing the same blank content
                    // bytes.
                    var listValues = form.Content.XFindAll(m => !string.IsNullOrEmpty(m));

                    ProgressTaskForm.Start("新建表格", true, (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form progressTaskForm) =>
                    {
                        progressReport(-1, null);

                        foreach (var item in listValues)
                        {
                            AddMbNode(currentNode, emptyCellContent, MbNodeType.Shi, item, null, null);
                            // Cancel is checked after each add, so the first item is always
                            // created and the items already added stay.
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

        private void AddFolderMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode currentNode = MBTreeView.CurrentNode;

            // Same flow as adding several tables, but with Folder nodes and no cell content.
            using (EditMultipleTextForm form = new EditMultipleTextForm(null, (form1, values) =>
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
                    var listValues = form.Content.XFindAll(m => !string.IsNullOrEmpty(m));

                    ProgressTaskForm.Start("新建目录", true, (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form progressTaskForm) =>
                    {
                        progressReport(-1, null);

                        foreach (var item in listValues)
                        {
                            AddMbNode(currentNode, null, MbNodeType.Folder, item, null, null);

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

        private void ImportFromProjectMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode currentNode = MBTreeView.CurrentNode;

            // Stays null when the current node is the root, which means imported nodes have no
            // parent.
            long? parentNodeId = null;
            if(currentNode.Tag is SelfMbNodeModel)
            {
                SelfMbNodeModel parentNodeModel = currentNode.Tag as SelfMbNodeModel;
                parentNodeId = parentNodeModel.Id;
            }

            Form selectProjectForm = null;

            //增加兼容性：2.7里新增的导入自建模板
            if (ClientLoginType.IsEnterpriseMode)
            {
                selectProjectForm = new GarroRa.Forms.Common.ImportFromProject4EnterpriseForm(_commandSender, _logFactory);
            }
            else
            {
                selectProjectForm = new GarroRa.Forms.Common.ImportFromProjectForm(_commandSender, _logFactory);
            }
            if(selectProjectForm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            ProjectModel project = selectProjectForm.Tag as ProjectModel;
            // The chosen project and the target parent id are passed on; this dialog reports back
            // through its Tag.
            SelectSelfMbForm selectSelfMbForm = new GarroRa.Forms.Common.SelectSelfMbForm(_commandSender, _eventPublisher, _logFactory, project.Id, project.Name, parentNodeId);
            selectSelfMbForm.ShowDialog();

            // A missing Tag or a count of 0 or less means nothing was imported, so the tree is
            // left as it is.
            if(selectSelfMbForm.Tag == null || ((int)selectSelfMbForm.Tag) <= 0)
            {
                return;
            }

            // Clearing discards every TreeNode object, so currentNode no longer belongs to the
            // tree. The rebuild happens by running the Shown handler again.
            MBTreeView.Nodes.Clear();
            SelfMbManageForm_Shown(sender, e);

            //设置选中节点
            if(currentNode.Tag == null)
            {
                // Relies on the rebuilt root being present in MBTreeView.Nodes at this point.
                TreeNode rootNode = MBTreeView.Nodes[0];
                MBTreeView.SetCurrentNode(rootNode, false);
                rootNode.Expand();
            }
            else
            {
                // Looks up the former selection in the rebuilt tree by Id. If several nodes
                // matched, the last one visited would win. If none matches, selectedNode keeps the
                // old, discarded node object.
                TreeNode selectedNode = currentNode;
                foreach(TreeNode rootNode in MBTreeView.Nodes)
                {
                    XFunc<IEnumerable, TreeNode> childrenGetter = m => m.Nodes;
                    CollectionUtils.EachChildsDo(rootNode, childrenGetter, m =>
                    {
                        if (!(m.Tag is SelfMbNodeModel))
                        {
                            return;
                        }
                        // parentNodeId has a value here: every node with a non-null Tag in this
                        // tree carries a SelfMbNodeModel, as MappingMBNode sets it.
                        if((m.Tag as SelfMbNodeModel).Id == parentNodeId.Value)
                            selectedNode = m;
                    });
                }
                
                MBTreeView.SetCurrentNode(selectedNode, false);
                selectedNode.Expand();
            }
            
        }

        

        private void RenameMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = MBTreeView.CurrentNode;

            // The root has no model and cannot be edited.
            SelfMbNodeModel nodeModel = node.Tag as SelfMbNodeModel;
            if (nodeModel == null)
            {
                return;
            }

            // The dialog edits title, node type, table name and table number together, not just
            // the name.
            DataModel nodeData = new DataModel
            {
                NodeType = nodeModel.NodeType,
                Title = nodeModel.Title,
                TableName = nodeModel.TableName,
                TableNumber = nodeModel.TableNumber,
            };
            using (NodeEditForm form = new NodeEditForm(nodeData, data =>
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
                    DataModel editData = form.Data;

                    // The server update comes first; the local model and node change only after
                    // Send returns, so a failing command leaves the tree unchanged. Changing the
                    // type of the open node does not reload the editor, because ShowMB runs only
                    // on a selection change.
                    _commandSender.Send(new UpdateNodeInfoCommand { Id = nodeModel.Id, NodeType = editData.NodeType, TableName = editData.TableName, TableNumber = editData.TableNumber, Title = editData.Title });

                    //更新节点
                    nodeModel.Title = editData.Title;
                    nodeModel.NodeType = editData.NodeType;
                    nodeModel.TableName = editData.TableName;
                    nodeModel.TableNumber = editData.TableNumber;
                    UpdateMBNode(node);
                }
            }
        }

        private void DeleteMenuItem_Click(object sender, EventArgs e)
        {
            List<TreeNode> nodes = new List<TreeNode>();
            // Collects the selected nodes that carry a model, skipping nulls and the root. An
            // empty result is reported through BizException.
            foreach (TreeNode node in MBTreeView.SelectedNodes)
            {
                if (node == null)
                {
                    continue;
                }

                SelfMbNodeModel mbNode = node.Tag as SelfMbNodeModel;
                if (mbNode == null)
                {
                    continue;
                }

                nodes.Add(node);
            }

            if (nodes.Count == 0)
            {
                throw new BizException("请选择节点");
            }

            DialogResult dr = MessageBox.Show(this, "确定要删除选中项？", "提示", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.Cancel)
            {
                return;
            }

            // Saves and closes the open table before anything is deleted, so no later save targets
            // a node that was removed.
            ShowMB(null);

            ProgressTaskForm.Start("删除节点", true, (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form form) =>
            {
                foreach (TreeNode node in nodes)
                {
                    // The server removes child nodes with their parent, and removing the TreeNode
                    // drops its children from the tree as well. Only this node's own cell file is
                    // deleted explicitly. If a parent and its child are both selected, the child's
                    // commands are still sent after the parent's.
                    SelfMbNodeModel mb = (SelfMbNodeModel)node.Tag;

                    //模板删除会把子节点删除
                    _commandSender.Send(new DeleteNodeCommand { NodeId = mb.Id });

                    if (mb.CellFileId != null)
                    {
                        _commandSender.Send(new DeleteCellCommand { CellFileId = mb.CellFileId.Value });
                    }

                    this.Invoke(() =>
                    {
                        node.Remove();
                    });
                }
            }, null, null, null, _log);
        }

        private void ImportExcelMenuItem_Click(object sender, EventArgs e)
        {
            // Replaces the content of the open table with an Excel file after a confirmation. The
            // menu enables this only for non-folder nodes.
            using (OpenFileDialog open = new OpenFileDialog())
            {
                open.Filter = "所有表格文件 (*.xls/*.xlsx)|*.xls;*.xlsx|Excel 97-2003版本(*.xls)|*.xls|Excel 2007+版本(*.xlsx)|*.xlsx";
                open.Multiselect = false;
                if (open.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                string filePath = open.FileName;

                DialogResult answer = MessageBox.Show(this, "导入表格将覆盖当前表格，继续？", "提示", MessageBoxButtons.YesNo);
                if (answer == DialogResult.No)
                {
                    return;
                }

                var cell = _cellForm.GetCell();

                // Variables are removed from the current cell on the UI thread before the
                // background import starts.
                CellUtils.DeleteAllVar(cell);

                ProgressTaskForm.Start("导入Excel", false, (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form progressTaskForm) =>
                {
                    // An .xlsx is first copied through CopyWorkbook, the copy at
                    // CopyATableFile.ExcelName is imported, and the temporary file in the source
                    // file's directory is deleted. A failed delete raises an error. Any other
                    // extension is imported directly.
                    if (Path.GetExtension(filePath) == ".xlsx")
                    {
                        //这个 .xlsx 在我们软件生成的EXCEL中，样式无法表现
                        var status = CopyATableFile.CopyWorkbook(filePath, false);              

                        if(status == CopyATableFile.ProcessStatus.fileCopied)
                        {
                            //要替换成我们软件生成的EXCEL文件
                            this.Invoke(() => { cell.ImportExcelFile(CopyATableFile.ExcelName); });
                            if (!(CopyATableFile.DeleteTempFile(Path.GetDirectoryName(filePath)) == CopyATableFile.ProcessStatus.tempFileDeleted))
                            {
                                throw new Exception("删除临时文件发生意外");
                            }
                        }
                        else
                        {
                            string message;
                            // fileNotExists and fileInUse become BizException with a specific
                            // message; every other status becomes a generic Exception.
                            switch (status)
                            {
                                case CopyATableFile.ProcessStatus.fileNotExists:
                                    message = "所选的excel文件不存在";
                                    throw new BizException(message);
                                case CopyATableFile.ProcessStatus.fileInUse:
                                    message = "所选的excel文件被占用";
                                    throw new BizException(message);
                                default:
                                    message = "导入excel文件失败";
                                    throw new Exception(message);
                            }
                        }
                    }
                    else
                    {
                        //导入除过 .xlsx (office 2007)格式的EXCEL文件
                        this.Invoke(() => { cell.ImportExcelFile(filePath); });
                    }                                              

                    // Marks the cell modified so the next SaveMbCellIfChange uploads the imported
                    // content.
                    this.Invoke(() => { CellUtils.SetModified(cell, true); });
                }, null, null, null, _log);
            }
        }

        #region 自定义的工具栏

        private void SetRandomButton_Click(object sender, EventArgs e)
        {
            // The old window must be closed before the field is reassigned: its FormClosing
            // handler sets _randomSettingForm to null, and running it after the assignment would
            // null the new window's reference.
            if (_randomSettingForm != null)
            {
                _randomSettingForm.Close();
            }
            _randomSettingForm = new RandomSettingForm();
            _randomSettingForm.FormClosing += (a, b) =>
            {
                _randomSettingForm = null;
            };
            // Owner = this keeps the window above this form. The cell is bound after Show, using
            // the editor's current cell.
            _randomSettingForm.Owner = this;
            _randomSettingForm.Show();

            var cell = _cellForm.GetCell();
            _randomSettingForm.SetCell(cell);
        }

        private void JianSetButton_Click(object sender, EventArgs e)
        {
            // Same replace-and-rebind order as SetRandomButton_Click, for the other side form.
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

        #endregion

        #region 链接设置相关

        private void CellLinkSetReLinkButton_Click(object sender, EventArgs e)
        {
            AxCell cell = _cellForm.GetCell();

            // The current cell's existing link id, if any, preselects the entry in the dialog.
            string oldLinkId = cell.GetCellLinkModel(cell.GetCurrentPosition())?.Note;

            var nodeList = _commandSender.SendAndGetResult(new GetLinksCommand(), m => m.ReturnLinks);
            // The dialog offers the fetched link tree and allows only leaf nodes to be chosen.
            using (LinkSelectDialog linkSelectDialog = new LinkSelectDialog(_commandSender, _eventPublisher, _logFactory, 
                    LinkSelectDialog.Mode.SelectLeafOnly, nodeList, oldLinkId))
            {
                linkSelectDialog.StartPosition = FormStartPosition.CenterScreen;
                if (linkSelectDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen link is applied to the whole selected area, while the
                    // preselection came from the current cell only. The text box is refreshed
                    // afterwards.
                    _commandSender.Send(new SetLinkToCellAreaCommand {
                        Cell = cell,
                        LinkNodeCode = linkSelectDialog.ReturnSelectNodeSetting.Id,
                        Area = cell.GetSelectedArea()
                    });

                    UpdateCurrentCellTagName();
                }
            }

        }

        private void CellLinkSetClearButton_Click(object sender, EventArgs e)
        {
            AxCell cell = _cellForm.GetCell();

            // Removes the links in the selected area and refreshes the text box so it no longer
            // shows a cleared link.
            _commandSender.Send(new ClearLinkToCellCommand {
                Cell= cell,
                Area = cell.GetSelectedArea()
            });

            UpdateCurrentCellTagName();
        }

        private void ClearAllCellLinkButton_Click(object sender, EventArgs e)
        {
            AxCell cell = _cellForm.GetCell();

            // Removes every link in the open cell, not just the selected area.
            _commandSender.Send(new ClearAllLinkToCellCommand { Cell = cell });

            UpdateCurrentCellTagName();
        }

        #endregion
    }
}
