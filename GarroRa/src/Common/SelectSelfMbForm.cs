/*
 * Lets the user browse self-built templates from other projects, preview one in a read-only
 * embedded cell editor, and import the checked ones into the current project. When the form is
 * shown, a background progress task fetches every template node, and the tree is built from their
 * parent ids under one untagged root node. Selecting a node downloads or reads that template's
 * cell content into the editor and hands the same cell to any open setting window. The import
 * button copies the checked nodes into a command, re-parenting them under the target node, and
 * sends it in one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AxCELL50LibU;
using NortaNia;
using NortaNia.Forms;
using SyroRex;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Extensions;
using SyroRex.Logging;
using SyroRex.Models;
using SyroRex.Securitys;
using SyroRex.Securitys.Resources;
using SyroRex.Utils;
using SyroRex.WinForm.Forms;
using NYAppCell.Commands.Links;
using NYAppCell.Links;
using NYAppCell.Models;
using NYAppCommon.Forms.CellSetting;
using NYAppCommon.Models.Cell;
using GarroRa.Commands.Apis.Common;
using GarroRa.Commands.Apis.SelfMbs;
using GarroRa.Commands.Links;
using GarroRa.Commands.MbCellCache.SelfMbCells;
using GarroRa.Enums;
using GarroRa.Forms.NpOrStandards;
using GarroRa.Models;
using GarroRa.Utils;
using AxCell = AxCELL50LibU.AxCell;


namespace GarroRa.Forms.Common
{
    public partial class SelectSelfMbForm : Form
    {
        /// <summary>
        /// Sends every server request here: node list, cell data, file URLs, link lookups and the
        /// final import.
        /// </summary>
        private readonly ICommandSender _commandSender;
        private readonly IEventPublisher _eventPublisher;
        private readonly ILogFactory _logFactory;
        private readonly ILog _log;

        /// <summary>
        /// Project the import targets; also sent when asking for a file URL and when listing other
        /// projects' templates.
        /// </summary>
        private readonly long _projectId;
        /// <summary>
        /// Parent given to imported nodes whose own parent is not in the same import, so the copied
        /// subtree hangs under this node.
        /// </summary>
        private readonly long? _parentNodeId;

        /// <summary>
        /// Embedded editor that previews the selected template; it lives for the whole life of the
        /// form and is reused for each node.
        /// </summary>
        private readonly EditFormV3 _cellForm;

        /// <summary>
        /// These stay null unless the user opens the matching setting window; each window clears
        /// its own field when it closes, so every use is null-checked.
        /// </summary>
        private RandomSettingForm _randomSettingForm;
        private JianV42SettingForm _jianV4SettingForm;

        public SelectSelfMbForm(
            ICommandSender commandSender,
            IEventPublisher eventPublisher,
            ILogFactory logFactory,
            long projectId,
            string projectName,
            long? parentNodeId)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<SelfMbManageForm>();

            _projectId = projectId;
            _parentNodeId = parentNodeId;

            InitializeComponent();


            // The project name is appended to the title after InitializeComponent, which sets the
            // plain title.
            Text = "自建模板-" + projectName;

            // TopLevel must be false before a Form can be added to CellPanel's Controls; Fill
            // makes it track the panel size.
            _cellForm = new EditFormV3
            {
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None,
                Dock = DockStyle.Fill
            };
            _cellForm.SetTool1Visible(false);
            _cellForm.SetTool2Visible(false);

            // The editor is set up for viewing only: no sheet editing, no menu, and a read-only
            // workbook.
            _cellForm.AllowEditSheet = false;
            _cellForm.MenuEnabled = false;
            _cellForm.GetCell().WorkbookReadonly = true;
            CellFormLinkToolSplitContainer.Visible = false;

            CellPanel.Controls.Add(_cellForm);
            _cellForm.Show();

            // Nothing is shown on the right until a non-folder template is selected in the tree.
            CellPanel.Visible = false;
            ButtonPanel.Visible = false;

            MBTreeView.Dock = DockStyle.Fill;
            CellPanel.Dock = DockStyle.Fill;
            MainSplitContainer1.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Node Name holds the id as text and Tag holds the model; every later step reads the model
        /// back from Tag.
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
        /// The root has no Tag, so selecting it reaches ShowMB with null, and the import loop skips
        /// it.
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
        /// The enum name of NodeType is used as the image key, so it must match one of the keys set
        /// on MBTreeViewNodeImageList, otherwise no image is drawn.
        /// </summary>
        private void SetMBNodeImage(TreeNode node)
        {
            var mb = (SelfMbNodeModel)node.Tag;
            var imageKey = mb.NodeType.ToString();
            node.ImageKey = imageKey;
            node.SelectedImageKey = imageKey;
        }

        private void UpdateMBNode(TreeNode node)
        {
            // Title null is shown as an empty string; the image is refreshed whether or not the
            // Tag is a model.
            var mb = node.Tag as SelfMbNodeModel;
            if (mb != null)
            {
                node.Text = mb.Title ?? "";
            }

            SetMBNodeImage(node);
        }

        /// <summary>
        /// Depth-first: each child is added, counted through the callback, then its own children
        /// are bound before the next sibling. Children are found by ParentNodeId and ordered by
        /// SortNo then Id. A false from the callback or from a deeper level stops the whole walk.
        /// parentNode must carry a SelfMbNodeModel Tag, which is why the untagged root's children
        /// are bound by BindMBTreeView instead.
        /// </summary>
        private bool BindMBChildTreeViewAndContinue(TreeNode parentNode, List<SelfMbNodeModel> infos, XFunc<bool> addOneReportAndCheckContinume)
        {
            var parentNodeTag = (SelfMbNodeModel)parentNode.Tag;
            var nodes = infos.FindAll(m => m.ParentNodeId == parentNodeTag.Id).OrderBy(m => m.SortNo).ThenBy(m => m.Id);
            foreach (var mb in nodes)
            {
                var node = MappingMBNode(mb);
                // The node is built here and only the Add goes through Invoke, so control changes
                // happen on the form's thread.
                this.Invoke(() => { parentNode.Nodes.Add(node); });

                if (!addOneReportAndCheckContinume())
                {
                    return false;
                }

                if (!BindMBChildTreeViewAndContinue(node, infos, addOneReportAndCheckContinume))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Top-level templates are those with ParentNodeId null; a node whose parent id is not in
        /// the list never appears. Each top-level subtree is expanded once it is fully bound, and
        /// the root is expanded last, unless binding was cancelled first.
        /// </summary>
        private void BindMBTreeView(List<SelfMbNodeModel> infos, XFunc<bool, int, int> progressReportAndCheckContinue)
        {
            int addAmount = 0;
            int total = infos.Count;
            // Integer step of one percent. Example: 250 nodes gives 2, so progress is reported
            // every second node; 50 nodes gives 0, so every node reports.
            int percentOneAmount = total / 100;
            int lastReportIndex = 0;
            // 每进度1% 报告一次
            XFunc<bool> addOneReportAndCheckContinume = () =>
            {
                addAmount++;
                // The final node always reports, so the caller sees current equal to total even
                // when the count is not a multiple of the step.
                if (addAmount >= total || addAmount - lastReportIndex >= percentOneAmount)
                {
                    lastReportIndex = addAmount;
                    return progressReportAndCheckContinue(addAmount, total);
                }
                else
                {
                    return true;
                }
            };
            //先显示根目录

            var rootNode = MappingRootNode();
            this.Invoke(() =>
            {
                MBTreeView.Nodes.Add(rootNode);
            });
            // Same ordering as for child nodes: SortNo first, Id to break ties.
            var nodes = infos.FindAll(m => m.ParentNodeId == null).OrderBy(m => m.SortNo).ThenBy(m => m.Id);
            foreach (var mb in nodes)
            {
                var node = MappingMBNode(mb);
                this.Invoke(() => { rootNode.Nodes.Add(node); });
                if (!addOneReportAndCheckContinume())
                {
                    return;
                }

                if (!BindMBChildTreeViewAndContinue(node, infos, addOneReportAndCheckContinume))
                {
                    return;
                }

                this.Invoke(() => { node.Expand(); });
            }

            this.Invoke(() => { rootNode.Expand(); });
        }

        /// <summary>
        /// Only a non-folder model in CellPanel.Tag is saved; ShowMB writes that Tag, so this saves
        /// whatever template was last shown.
        /// </summary>
        private void SaveMbCellIfChange()
        {
            var mb = CellPanel.Tag as SelfMbNodeModel;
            if (mb != null)
            {
                if (mb.NodeType == MbNodeType.Folder) return;
                // 保存cell内容
                var cell = _cellForm.GetCell();
                cell.SaveEdit();
                //获取cell内容前需要进行 此动作并没有实际保存， 只是为了触发事儿
                // 1. 保存sheet数据
                var changed = cell.CheckModified();
                if (changed)
                {
                    // The content is captured and the modified flag reset on the calling thread,
                    // before the background save starts.
                    var cellContent = CellUtils.GetContent(cell);
                    CellUtils.SetModified(cell, false);

                    // Each attempt reports -1 first; on failure it reports 0, logs the error and
                    // asks whether to retry. Yes repeats the upload; No or success leaves the
                    // loop.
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
                                var continue_ = form.Invoke(() => MessageBox.Show(form, "保存数据失败,是否重试？" + Environment.NewLine + "错误描述：" + ex.Message, "提示", MessageBoxButtons.YesNo) == DialogResult.Yes);
                                if (continue_)
                                {
                                    continue;
                                }
                            }
                            break;
                        }
                    }, null, null, null, _log);
                }
            }
        }

        /// <summary>
        /// The Tag is set before anything else so that SaveMbCellIfChange sees the node now being
        /// shown.
        /// </summary>
        private void ShowMB(SelfMbNodeModel mb)
        {
            CellPanel.Tag = mb;
            // Null (the root) and folders hide both panels and detach any open setting window from
            // the cell.
            if (mb == null || mb.NodeType == MbNodeType.Folder)
            {
                CellPanel.Visible = false;
                ButtonPanel.Visible = false;

                _jianV4SettingForm?.SetCell(null);
                _randomSettingForm?.SetCell(null);
            }
            else
            {
                ProgressTaskForm.Start("加载表格内容", true, (progressReport, checkCancel, form) =>
                {

                    byte[] cellContent;
                    // A template with no cell file yet opens as a blank cell.
                    if (mb.CellFileId != null)
                    {
                        cellContent = GetMbCellContent(mb.CellFileId.Value);
                    }
                    else
                    {
                        cellContent = CellUtils.GetBlankCellContent();
                    }
                    // The editor, the name box and the setting windows are updated together, after
                    // the content has been fetched in the background.
                    this.Invoke(() =>
                    {
                        _cellForm.OpenCell(cellContent);
                        CellPanel.Visible = true;

                        CurrentCellTagNameTextBox.Text = string.Empty;

                        var cell = _cellForm.GetCell();
                        _jianV4SettingForm?.SetCell(cell);
                        _randomSettingForm?.SetCell(cell);
                    });

                }, null, null, null, _log);
            }
        }
        /// <summary>
        /// First asks for a stored copy through GetCellCommand. If none is returned, it gets a
        /// download URL for the file, downloads it, stores a V2-encrypted copy through
        /// SaveCellCommand so the next request finds it, and then decrypts the downloaded bytes for
        /// display.
        /// </summary>
        private byte[] GetMbCellContent(long mbCellFileId)
        {
            byte[] data = _commandSender.SendAndGetResult<byte[], GetCellCommand>(new GetCellCommand
            {
                CellFileId = mbCellFileId
            }, m => m.ReturnCellData);

            string url;
            byte[] cellBytes;
            if (data != null)
            {
                cellBytes = SecurityHelper.DecryptCell(data);
            }
            else
            {
                url = _commandSender.SendAndGetResult<string, GetFileUrl2Command>(new GetFileUrl2Command
                {
                    FileId = mbCellFileId,
                    ProjectId = _projectId
                }, m => m.ReturnFileUrl);

                using (var client = new System.Net.WebClient())
                {
                    data = client.DownloadData(url);
                }

                if (data == null)
                {
                    cellBytes = null;
                }
                else
                {
                    _commandSender.Send(new SaveCellCommand
                    {
                        CellFileId = mbCellFileId,
                        CellData = SecurityHelper.EncryptCell(data, SecurityHelper.EncryptCellVersion.V2)
                    });

                    cellBytes = SecurityHelper.DecryptCell(data);
                }
            }

            return cellBytes;
        }

        /// <summary>
        /// Requests a temporary upload slot sized to data.Length, PUTs the bytes with the returned
        /// authorization, and returns the server path to refer to the upload.
        /// </summary>
        private string UploadCellData(byte[] data)
        {
            var result = _commandSender.SendAndGetResult<GetTempFileUploadInfoCommand.ResultModel, GetTempFileUploadInfoCommand>(new GetTempFileUploadInfoCommand
            {
                FileName = "cell.data",
                FileLength = data.Length
            }, m => m.ReturnResult);

            QCloudUtils.Put(result.PutUrl, result.Authorization, data);

            return result.FilePath;
        }

        /// <summary>
        /// Upload, then attach the uploaded path to the node, which returns the cell file id. The
        /// encrypted content is stored under that id, and the model keeps the new id so a later
        /// ShowMB loads this content instead of the old file.
        /// </summary>
        private void SaveMbCellContent(SelfMbNodeModel mbNode, byte[] content)
        {
            var cellFilePath = UploadCellData(content);
            var cellFileId = _commandSender.SendAndGetResult<long, UpdateNodeCellCommand>(new UpdateNodeCellCommand
            {
                Id = mbNode.Id,
                CellFilePath = cellFilePath
            }, m => m.ReturnCellFileId);

            _commandSender.Send(new SaveCellCommand
            {
                CellFileId = cellFileId,
                CellData = SecurityHelper.EncryptCell(content, SecurityHelper.EncryptCellVersion.V2)
            });

            mbNode.CellFileId = cellFileId;
        }

        private void _cellForm_OnCellOpend(EditFormV3 cellForm, AxCell cell)
        {
            UpdateCurrentCellTagName();
        }

        private void _cellForm_OnCellClosed(object sender, AxCell e)
        {

        }

        /// <summary>
        /// Example: deleting sheet 1 when GetTotalSheets returns 3 clears sheet 1's links, then
        /// moves link variables for sheets 2 through 3 one position forward.
        /// </summary>
        private void _cellForm_OnCellSheetDeleted(EditFormV3 form, AxCell cell, int deletedIndex)
        {
            //删除的sheet索引对应的link清除
            LinkUtils.ClearSheetLink(cell, deletedIndex);
            //删除的sheet索引右向（不含删除的）的link变量移动
            var varNameMoveStartSheetIndex = deletedIndex + 1;
            var varNameMoveEndSheetIndex = cell.GetTotalSheets() - 1 + 1;
            LinkUtils.MoveSheetLinkVarForward(cell, varNameMoveStartSheetIndex, varNameMoveEndSheetIndex);
        }

        /// <summary>
        /// Only a copied sheet inherits link variables; a new empty sheet gets none.
        /// </summary>
        private void _cellForm_OnCellSheetAdded(EditFormV3 form, AxCell cell, int addedSheetIndex, int? copyFromSheetIndex)
        {
            if (copyFromSheetIndex != null)
            {
                LinkUtils.CopySheetVar(cell, copyFromSheetIndex.Value, addedSheetIndex);
            }
        }

        private void _cellForm_OnCellSheetChangedEvent(EditFormV3 form, AxCell cell, _DCell2000Events_SheetChangedEvent e)
        {
            // A sheet-changed event where old and new index match is ignored, so the name box is
            // not refreshed needlessly.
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

        /// <summary>
        /// A cell's variable name wins. Otherwise, if the cell has a link, its Note is sent as the
        /// link id and the returned path is shown with parts joined by the arrow. With neither, the
        /// box is emptied.
        /// </summary>
        private void UpdateCurrentCellTagName()
        {
            string showName;

            var cell = _cellForm.GetCell();
            var position = cell.GetCurrentPosition();
            var varName = cell.GetCellVarName(position);

            if (!string.IsNullOrEmpty(varName))
            {
                showName = varName;
            }
            else
            {
                var link = cell.GetCellLinkModel(position);
                if (link != null)
                {
                    showName = _commandSender.SendAndGetResult<string, GetLinkPathStringCommand>(new GetLinkPathStringCommand
                    {
                        LinkId = link.Note,
                        SplitChar = "→"
                    }, m => m.ReturnPathString);
                }
                else
                {
                    showName = string.Empty;
                }
            }

            // The text box is written through Invoke, like the other control updates.
            this.Invoke(() =>
            {
                CurrentCellTagNameTextBox.Text = showName;
            });
        }

        /// <summary>
        /// Sets the check state of every descendant of the current node but not of the node itself;
        /// with no current node it does nothing.
        /// </summary>
        private void SelectChild(bool check)
        {
            var node = MBTreeView.CurrentNode;
            node?.EachChildsDo(m => m.Nodes, m => m.Checked = check);
        }

        /// <summary>
        /// Walks each top-level node, which in practice is the single root, setting its descendants
        /// and then the node itself.
        /// </summary>
        private void SelectAll(bool check)
        {
            foreach (TreeNode node in MBTreeView.Nodes)
            {
                node.EachChildsDo(m => m.Nodes, m => m.Checked = check);
                node.Checked = check;
            }
        }

        /// <summary>
        /// Runs in a progress task: fetch with retry, then bind the tree. Cancel is checked before
        /// each fetch attempt and during binding. Declining a retry closes the form. A null node
        /// list is treated as empty, so an empty tree shows only the root.
        /// </summary>
        private void SelectSelfMbForm_Shown(object sender, EventArgs e)
        {
            ProgressTaskForm.Start("加载模板", true, (progressReport, checkCancel, f) =>
            {
                List<SelfMbNodeModel> nodes;

                while (true)
                {
                    progressReport(-1, "");
                    if (checkCancel())
                    {
                        return;
                    }
                    try
                    {
                        nodes = _commandSender.SendAndGetResult<List<SelfMbNodeModel>, GetOtherProjectSelfMbNodesCommand>(new GetOtherProjectSelfMbNodesCommand
                        {
                            ProjectId = _projectId
                        }, m => m.ReturnNodes) ?? new List<SelfMbNodeModel>();

                    }
                    catch (Exception ex)
                    {
                        _log.Error(ex);

                        progressReport(0, "");

                        var continue_ = f.Invoke(() => MessageBox.Show(f, "加载数据失败,是否重试？" + Environment.NewLine + "错误描述：" + ex.Message, "提示", MessageBoxButtons.YesNo) == DialogResult.Yes);
                        if (continue_)
                        {
                            continue;
                        }
                        else
                        {
                            this.Invoke(() =>
                            {
                                Close();
                            });
                            return;
                        }
                    }
                    break;
                }
                this.Invoke(() =>
                {
                    // The tree stays hidden while nodes are added one by one and is shown again
                    // after binding ends, including after a cancel.
                    MBTreeView.Visible = false;
                });
                BindMBTreeView(nodes, (current, total) =>
                {
                    // Current and total become a percentage and an "n/total" label; a cancel
                    // request turns into false, which stops binding.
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

        private void SelfMbManageForm_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Fired when the current tree node changes; the untagged root gives null, which hides the
        /// preview.
        /// </summary>
        private void MBTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            var mb = node.Tag as SelfMbNodeModel;
            ShowMB(mb);
        }

        #region 表格内容操作

        /// <summary>
        /// Only one random-setting window exists at a time: an open one is closed first. Its
        /// closing handler nulls the field, so later code treats it as gone. The new window is
        /// shown, then given the current cell, and ShowMB keeps giving it each newly loaded cell.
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
        /// Same one-instance rule as the random-setting window, for the inspection-batch setting
        /// window.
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
        /// The dialog opens with the current cell's link code preselected, if it has one. On OK,
        /// the chosen link is applied to the whole selected area, not just the current cell, and
        /// the name box is refreshed.
        /// </summary>
        private void CellLinkSetReLinkButton_Click(object sender, EventArgs e)
        {
            var cell = _cellForm.GetCell();
            var position = cell.GetCurrentPosition();
            var curCellLinkCode = cell.GetCellLinkModel(position)?.Note;

            var links = _commandSender.SendAndGetResult<List<LinkNodeModel>, GetLinksCommand>(new GetLinksCommand(), m => m.ReturnLinks);
            using (var dialog = new LinkSelectDialog(_commandSender, _eventPublisher, _logFactory, LinkSelectDialog.Mode.OneSetting, links, curCellLinkCode))
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    _commandSender.Send(new SetLinkToCellAreaCommand
                    {
                        Cell = cell,
                        LinkNodeCode = dialog.ReturnSelectNodeSetting.Id,
                        Area = cell.GetSelectedArea()
                    });

                    UpdateCurrentCellTagName();
                }
            }
        }

        /// <summary>
        /// Clears links on the whole selected area, then refreshes the name box.
        /// </summary>
        private void CellLinkSetClearButton_Click(object sender, EventArgs e)
        {
            var cell = _cellForm.GetCell();
            _commandSender.Send(new ClearLinkToCellCommand
            {
                Cell = cell,
                Area = cell.GetSelectedArea()
            });

            UpdateCurrentCellTagName();
        }

        /// <summary>
        /// Removes every link in the cell, then refreshes the name box.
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

        #region 选择模板并入库

        private void SelectChildToolStripButton_Click(object sender, EventArgs e)
        {
            SelectChild(true);
        }

        private void UnSelectChildToolStripButton_Click(object sender, EventArgs e)
        {
            SelectChild(false);
        }

        private void SelectAllToolStripButton_Click(object sender, EventArgs e)
        {
            SelectAll(true);
        }

        private void UnSelectAllToolStripButton_Click(object sender, EventArgs e)
        {
            SelectAll(false);
        }

        /// <summary>
        /// Copies a node's check state to all its descendants; setting a child's Checked can raise
        /// this event again for that child.
        /// </summary>
        private void MBTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            e.Node.EachChildsDo(m => m.Nodes, m => m.Checked = e.Node.Checked);
        }

        /// <summary>
        /// Open setting windows are closed before the import is built.
        /// </summary>
        private void InputToolStripButton_Click(object sender, EventArgs e)
        {
            if (_randomSettingForm != null)
            {
                _randomSettingForm.Close();
            }

            if (_jianV4SettingForm != null)
            {
                _jianV4SettingForm.Close();
            }
            var command = new CopySeletedSelfMbsCommand();
            command.ProjectId = _projectId;
            command.NodeModelList = new List<SelfMbNodeModel>();
            // Only tagged nodes are collected, so the root's own check state is ignored and its
            // checked descendants are gathered by the walk below. Each entry is a fresh copy with
            // the same id, file id, type, sort and table data.
            foreach (TreeNode node in MBTreeView.Nodes)
            {
                if (node.Checked && node.Tag is SelfMbNodeModel)
                {
                    var selfMbNodeModel = node.Tag as SelfMbNodeModel;
                    command.NodeModelList.Add(new SelfMbNodeModel()
                    {
                        Id = selfMbNodeModel.Id,
                        CellFileId = selfMbNodeModel.CellFileId,
                        NodeType = selfMbNodeModel.NodeType,
                        ParentNodeId = this._parentNodeId,
                        SortNo = selfMbNodeModel.SortNo,
                        TableName = selfMbNodeModel.TableName,
                        TableNumber = selfMbNodeModel.TableNumber,
                        Title = selfMbNodeModel.Title
                    });
                }
                node.EachChildsDo(m => m.Nodes, m =>
                {
                    if (m.Checked && m.Tag is SelfMbNodeModel)
                    {
                        var selfMbNodeModel = m.Tag as SelfMbNodeModel;
                        // The parent lookup only searches entries already in the list. A node
                        // keeps its original ParentNodeId when its parent was added earlier;
                        // otherwise it is moved under _parentNodeId. Example: checking a folder
                        // and one child keeps the child under that folder, while checking only the
                        // child puts it directly under the target node.
                        var isContainsParentNode = command.NodeModelList.XFindAll(model => model.Id == selfMbNodeModel.ParentNodeId).Count > 0;
                        command.NodeModelList.Add(new SelfMbNodeModel()
                        {
                            Id = selfMbNodeModel.Id,
                            CellFileId = selfMbNodeModel.CellFileId,
                            NodeType = selfMbNodeModel.NodeType,
                            ParentNodeId = isContainsParentNode ? selfMbNodeModel.ParentNodeId : this._parentNodeId,
                            SortNo = selfMbNodeModel.SortNo,
                            TableName = selfMbNodeModel.TableName,
                            TableNumber = selfMbNodeModel.TableNumber,
                            Title = selfMbNodeModel.Title
                        });
                    }
                });
            }

            // Nothing is sent when no template is checked. Otherwise the number of entries is
            // stored in the form's Tag and shown in the message after the import.
            if (command.NodeModelList.Count > 0)
            {
                this.Tag = command.NodeModelList.Count;
                var result = _commandSender.SendAndGetResult<int, CopySeletedSelfMbsCommand>(command, m => m.ReturnStatus);

                MessageBox.Show($"成功导入{command.NodeModelList.Count}张。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
           
        }
        #endregion
    }
}
