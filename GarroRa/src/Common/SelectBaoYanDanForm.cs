/*
 * Shows another project's 报验单 templates in a checkbox tree, previews the selected template in an
 * embedded read-only cell editor, and copies the checked templates into one target folder. When
 * the form is shown, a progress task fetches a flat node list, and BindMBTreeView rebuilds the
 * hierarchy from ParentId on the worker thread, passing each tree change to the UI thread through
 * Invoke. Selecting a node runs ShowMB, which gets the content through GetMbCellContent, from the
 * local cache or else by download, and opens it in _cellForm. The link buttons and the two setting
 * windows all act on that one cell.
 */
using AxCELL50LibU;
using NortaNia;
using NortaNia.Forms;
using NortaNia.Models;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Extensions;
using SyroRex.Logging;
using SyroRex.Securitys;
using SyroRex.Utils;
using SyroRex.WinForm.Forms;
using NYAppCell.Commands.Links;
using NYAppCell.Links;
using NYAppCell.Models;
using NYAppCommon.Forms.CellSetting;
using GarroRa.Commands.Apis.BaoYanDanMbs;
using GarroRa.Commands.MbCellCache.BaoYanDanMbCells;
using GarroRa.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using GarroRa.Commands.Links;
using GarroRa.Commands.Apis.Common;
using GarroRa.Utils;

namespace GarroRa.Forms.Common
{
    /// <summary>
    /// Keeps the per-form state: the source project, the target folder for copies, the embedded
    /// editor, and at most one instance of each setting window.
    /// </summary>
    public class SelectBaoYanDanForm : Form
    {
        private const string RootNodeName = "";
        /// <summary>
        /// Carries every command this form sends: node and link lookups, cached cell reads and
        /// writes, download addresses, link edits and the copy request.
        /// </summary>
        private ICommandSender _commandSender;
        /// <summary>
        /// Used only to pass on to the link selection dialog.
        /// </summary>
        private IEventPublisher _eventPublisher;
        /// <summary>
        /// Kept after construction so the Jian settings window and the link dialog can be given the
        /// same factory.
        /// </summary>
        private ILogFactory _logFactory;
        private ILog _log;
        /// <summary>
        /// The project whose templates are listed. It also goes with file address requests and with
        /// the copy command.
        /// </summary>
        private long _projectId;
        /// <summary>
        /// Set once from the constructor and written into ParentId of every copied model.
        /// </summary>
        private long? _parentNodeId;
        /// <summary>
        /// Created in the constructor and never replaced, so every GetCell call in this form
        /// returns the cell of the template that was opened last.
        /// </summary>
        private EditFormV3 _cellForm;
        /// <summary>
        /// Null whenever no random settings window is open. Its FormClosing handler resets the
        /// field.
        /// </summary>
        private RandomSettingForm _randomSettingForm;
        /// <summary>
        /// Null whenever no Jian settings window is open, under the same close-and-reset rule as
        /// _randomSettingForm.
        /// </summary>
        private JianV42SettingForm _jianV4SettingForm;

        #region  mb树处理函数

        /// <summary>
        /// 映射树节点
        /// </summary>
        /// <param name="mb"></param>
        /// <returns></returns>
        private TreeNode MappingBaoYanDanMBNode(BaoYanDanModel mb)
        {
            // Builds one node per model and adds no children. The callers attach the node and
            // recurse.
            TreeNode treeNode = new TreeNode();
            treeNode.Text = mb.Title;
            // The node Name holds the model id as text, and Tag holds the model itself, which
            // later handlers read back.
            treeNode.Name = mb.Id.ToString();
            treeNode.Tag = mb;
            // SetMBNodeImage reads Tag, so this call must come after Tag is assigned. Called
            // earlier, it would cast a null Tag and fail on mb.Type.
            SetMBNodeImage(treeNode);
            return treeNode;
        }

        /// <summary>
        /// 映射根节点
        /// </summary>
        /// <returns></returns>
        private TreeNode MappingRootNode()
        {
            // The root is the only node with no model in Tag. MBTreeView_TreeNodeChanged therefore
            // passes null to ShowMB for it, which hides the preview as it does for a folder.
            TreeNode rootNode = new TreeNode();
            rootNode.Text = "报验单模板";
            rootNode.Name = RootNodeName;
            // The key has to match a name set on MBTreeViewNodeImageList. An unknown key leaves
            // the node without an image.
            rootNode.ImageKey = "Folder";
            rootNode.SelectedImageKey = "Folder";
            return rootNode;
        }

        /// <summary>
        /// 设置节点图片
        /// </summary>
        /// <param name="node"></param>
        private static void SetMBNodeImage(TreeNode node)
        {
            // The direct cast needs Tag to hold a BaoYanDanModel. The only caller,
            // MappingBaoYanDanMBNode, sets Tag just before it.
            BaoYanDanModel mb = (BaoYanDanModel)node.Tag;
            // Any type other than Folder gets the "Shi" image. Both keys must match names set on
            // MBTreeViewNodeImageList.
            if (mb.Type == BaoYanDanType.Folder)
            {
                node.ImageKey = "Folder";
                node.SelectedImageKey = "Folder";
            }
            else
            {
                node.ImageKey = "Shi";
                node.SelectedImageKey = "Shi";
            }
        }

        /// <summary>
        /// 更新mb树节点
        /// </summary>
        /// <param name="node"></param>
        private void UpdateMBNode(TreeNode node)
        {
            var treeNodeTag = node.Tag as BaoYanDanModel;
            if (treeNodeTag != null)
            {
                // A null title is shown as empty text.
                node.Text = treeNodeTag.Title ?? "";
            }
        }

        /// <summary>
        /// 绑定子节点
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="infos"></param>
        /// <param name="addOneReportAndCheckContinume"></param>
        /// <returns></returns>
        private bool BindMBChildTreeViewAndContinue(TreeNode parentNode, List<BaoYanDanModel> infos, XFunc<bool> addOneReportAndCheckContinume)
        {
            // Callers pass only nodes built by MappingBaoYanDanMBNode and never the root, so the
            // cast always finds a model. Each call scans the whole list, so N nodes cost N full
            // scans. For example, 500 templates make about 250,000 ParentId checks.
            var parentNodeTag = (BaoYanDanModel)parentNode.Tag;
            // Children are matched by ParentId and ordered by SortNo, with Id breaking ties. A
            // model whose ParentId matches no loaded node is never reached from a root and so
            // never appears in the tree.
            var currentChildInfos = infos.FindAll(m => m.ParentId == parentNodeTag.Id).OrderBy(m => m.SortNo, true, m => m.Id, true);
            foreach (var mb in currentChildInfos)
            {
                var node = MappingBaoYanDanMBNode(mb);

                //根据添加数量进度条
                this.Invoke(delegate
                {
                    // This method runs on the progress task's worker thread, so every change to
                    // the tree is marshalled to the UI thread. The node is added before its own
                    // children are built, so a cancel still leaves it visible.
                    parentNode.Nodes.Add(node);
                });
                // A false result from the progress callback means the user cancelled. It is passed
                // up through every recursion level so the whole build stops, leaving the tree with
                // the nodes added so far.
                if (!addOneReportAndCheckContinume())
                {
                    return false;
                }

                // The recursion goes as deep as the folder nesting. A child's subtree is built
                // only after the child itself is added and reported.
                if (!BindMBChildTreeViewAndContinue(node, infos, addOneReportAndCheckContinume))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 绑定树列表
        /// </summary>
        /// <param name="infos"></param>
        /// <param name="progressReportAndCheckContinue"></param>
        private void BindMBTreeView(List<BaoYanDanModel> infos, XFunc<bool, int, int> progressReportAndCheckContinue)
        {
            // The closure's counters are shared by every recursion level, so throttling counts
            // nodes across the whole tree, not per folder.
            XFunc<bool> addOneReportAndCheckContinume;
            {
                //根据添加数量进度条
                var addAmount = 0;
                var total = infos.Count;
                // Integer division sets how many added nodes pass between progress reports. For
                // example, 250 templates give 2, so a report fires every second node, and under
                // 100 templates give 0, so every node reports. The final node always reports
                // because addAmount then reaches total.
                var percentOneAmount = total / 100;
                // Holds the count at the last report. With 250 templates and a step of 2, reports
                // fire at 2, 4, 6 and so on, up to 250.
                int lastReportIndex = 0;
                addOneReportAndCheckContinume = () =>
                {
                    addAmount++;
                    // For example, 150 templates give a step of 1, so every node still reports.
                    // Thinning begins at 200 templates, where the step is 2.
                    if (addAmount >= total || addAmount - lastReportIndex >= percentOneAmount)
                    {
                        lastReportIndex = addAmount;
                        // Cancellation is seen only on reporting steps. With 250 templates, a
                        // cancel is noticed after at most two more nodes.
                        return progressReportAndCheckContinue(addAmount, total);
                    }
                    return true;
                };
            }
            //映射根节点
            var rootNode = MappingRootNode();
            // The root goes into the tree before any child exists, so later Invoke calls can
            // attach nodes to it.
            this.Invoke(delegate
            {
                MBTreeView.Nodes.Add(rootNode);
            });

            //找出根节点文件夹
            var parentNodeInfos = infos.FindAll(m => !m.ParentId.HasValue).OrderBy(m => m.SortNo, true, m => m.Id, true);
            foreach (var mb in parentNodeInfos)
            {
                //映射节点
                var node = MappingBaoYanDanMBNode(mb);

                //根据添加数量进度条
                this.Invoke(delegate
                {
                    rootNode.Nodes.Add(node);
                });
                if (!addOneReportAndCheckContinume())
                {
                    // Both early returns skip the Expand calls below. On cancel, the top-level
                    // nodes finished earlier stay expanded, while the current one and the root do
                    // not.
                    return;
                }

                if (!BindMBChildTreeViewAndContinue(node, infos, addOneReportAndCheckContinume))
                {
                    return;
                }
                // Only top-level entries are expanded, once their whole subtree has been added.
                this.Invoke(delegate
                {
                    node.Expand();
                });
            }
            this.Invoke(delegate
            {
                // The root is expanded last, once every top-level subtree has been built.
                rootNode.Expand();
            });
        }
        #endregion

        #region  mb表格处理函数

        /// <summary>
        /// 检查保存当前mb文件
        /// </summary>
        private void SaveMbCellIfChange()
        {
            var mb = CellPanel.Tag as BaoYanDanModel;
            if (mb != null && mb.Type != BaoYanDanType.Folder)
            {
                AxCell cell = _cellForm.GetCell();
                cell.SaveEdit();
                if (!CellUtils.CheckModified(cell))
                {
                    return;
                }
                //为了确保线程安全，先获取再修改。
                var data = CellUtils.GetContent(cell);
                CellUtils.SetModified(cell, false);
                ProgressTaskForm.Start(
                    "保存表格内容",
                    true,
                    (progressReport, checkCancel, form) =>
                    {
                        // Each failed save asks the user whether to retry. Yes loops back, and No,
                        // or a successful save, leaves the loop.
                        while (true)
                        {
                            progressReport(-1, "");
                            try
                            {
                                SaveMbCellContent(mb, data);
                            }
                            catch (Exception ex)
                            {
                                _log.Error(ex);
                                progressReport(0, "");
                                if (form.Invoke(() =>
                                    System.Windows.Forms.MessageBox.Show(
                                        form,
                                        "保存数据失败,是否重试？" + System.Environment.NewLine + "错误描述：" + ex.Message,
                                        "提示",
                                        MessageBoxButtons.YesNo
                                        ) == DialogResult.Yes
                                    ))
                                {
                                    continue;
                                }
                            }
                            break;
                        }
                    },
                    null,
                    null,
                    null,
                    _log,
                    500);
            }
        }

        /// <summary>
        /// 显示mb
        /// </summary>
        /// <param name="mb"></param>
        private void ShowMB(BaoYanDanModel mb)
        {
            // The Tag is set first, even for null or a folder, so SaveMbCellIfChange always sees
            // the current selection and skips non-templates.
            CellPanel.Tag = mb;
            if (mb == null || mb.Type == BaoYanDanType.Folder)
            {
                CellPanel.Visible = false;
                ButtonPanel.Visible = false;
                // The setting windows are detached from the cell so they stop acting on the
                // previous template while no sheet is shown.
                _jianV4SettingForm?.SetCell(null);
                _randomSettingForm?.SetCell(null);
            }
            else
            {
                // Loading runs inside a progress task because GetMbCellContent may download the
                // file. Any exception it throws is not caught in this lambda.
                ProgressTaskForm.Start(
                    "加载表格内容",
                    true,
                    (progressReport, checkCancel, form) =>
                    {
                        byte[] cellContent;
                        // A template with no cloud file opens as a blank sheet instead of failing.
                        if (mb.CellCloudFileId.HasValue)
                        {
                            cellContent = GetMbCellContent(mb.CellCloudFileId.Value);
                        }
                        else
                        {
                            cellContent = CellUtils.GetBlankCellContent();
                        }

                        // The cell control and both setting windows must be touched on the UI
                        // thread. The settings windows are re-pointed at the newly opened cell.
                        this.Invoke(delegate
                        {
                            _cellForm.OpenCell(cellContent);
                            CellPanel.Visible = true;
                            // The name box is cleared because it still describes a cell of the
                            // previous template. It is refilled only by UpdateCurrentCellTagName.
                            CurrentCellTagNameTextBox.Text = string.Empty;
                            var cell = _cellForm.GetCell();
                            _jianV4SettingForm?.SetCell(cell);
                            _randomSettingForm?.SetCell(cell);
                        });
                    },
                    null,
                    null,
                    null,
                    _log,
                    500);
            }
        }

        /// <summary>
        /// 获取mb表格内容
        /// </summary>
        /// <param name="mbCellFileId"></param>
        /// <returns></returns>
        private byte[] GetMbCellContent(long mbCellFileId)
        {
            // A null ReturnCellData is treated as a cache miss.
            byte[] cellData = _commandSender.SendAndGetResult<byte[], GetBaoYanDanMbCellCommand>(
             new GetBaoYanDanMbCellCommand
             {
                 CellFileId = mbCellFileId,
             },
             m => m.ReturnCellData);
            // The local cache is checked first, and its copy is decrypted before it is returned.
            if (cellData != null)
            {
                return SecurityHelper.DecryptCell(cellData);
            }
            else
            {
                // On a cache miss the download address is requested for this project, the file is
                // downloaded, and an encrypted copy is cached under the same file id so the next
                // open skips the download.
                var url = _commandSender.SendAndGetResult<string, GetFileUrl2Command>(
                    new GetFileUrl2Command { FileId = mbCellFileId,ProjectId = _projectId},
                    m => m.ReturnFileUrl);
                //从云端下载数据
                using (var webClient = new WebClient())
                {
                    // DownloadData throws on a failed request, and the exception leaves this
                    // method before anything is cached.
                    cellData = webClient.DownloadData(url);
                }
                if (cellData == null)
                {
                    return null;
                }
                else
                {
                    //保存到本地  
                    _commandSender.Send(new SaveBaoYanDanMbCellCommand()
                    {
                        CellFileId = mbCellFileId,
                        CellData = SecurityHelper.EncryptCell(cellData, SecurityHelper.EncryptCellVersion.Template),
                    });
                    return SecurityHelper.DecryptCell(cellData);
                }
            }
        }

        /// <summary>
        /// 上传cell文件内容
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string UploadCellData(byte[] data)
        {
            // Asks for a temporary upload slot sized to the data. The returned path is what the
            // record update stores, not a file id.
            var result = _commandSender.SendAndGetResult<GetTempFileUploadInfoCommand.ResultModel, GetTempFileUploadInfoCommand>(
                new GetTempFileUploadInfoCommand
                {
                    FileName = "cell.data",
                    FileLength = data.Length
                },
                m => m.ReturnResult);
            QCloudUtils.Put(result.PutUrl, result.Authorization, data);
            // Returns the storage path, which UpdateBaoYanDanCellCommand records, rather than a
            // file id.
            return result.FilePath;
        }

        /// <summary>
        /// 保存mb表格内容
        /// 
        /// </summary>
        /// <param name="mbNode"></param>
        /// <param name="content"></param>
        private void SaveMbCellContent(BaoYanDanModel mbNode, byte[] content)
        {
            // The order matters. The upload comes first because the record update needs its file
            // path. The update returns the new file id, the local cache is stored under that id,
            // and only then does the model take the id. If the upload throws, the record, cache
            // and model are all left unchanged.
            var cellCloudFilePath = UploadCellData(content);
            var id = _commandSender.SendAndGetResult<long, UpdateBaoYanDanCellCommand>(
                new UpdateBaoYanDanCellCommand
                {
                    BaoYanDanId = mbNode.Id,
                    CellCloudFilePath = cellCloudFilePath,
                },
                m => m.ReturnCellCloudFileId);
            _commandSender.Send(new SaveBaoYanDanMbCellCommand()
            {
                CellFileId = id,
                CellData = SecurityHelper.EncryptCell(content, SecurityHelper.EncryptCellVersion.Template)
            });
            // Later loads of this node through ShowMB read this id, so they get the saved content
            // rather than the earlier file.
            mbNode.CellCloudFileId = id;
        }

        /// <summary>
        /// 更新mb表格中当前光标位置的定义名称
        /// </summary>
        private void UpdateCurrentCellTagName()
        {
            string showName;
            AxCell cell = _cellForm.GetCell();
            // Both lookups use the cursor position, not the whole selection that the link buttons
            // change.
            CellPosition position = CellUtils.GetCurrentPosition(cell);
            string cellName = CellUtils.GetCellVarName(cell, position);
            // A defined variable name on the cell takes precedence over a link. With neither, the
            // box is cleared.
            if (!string.IsNullOrEmpty(cellName))
            {
                showName = cellName;
            }
            else
            {
                LinkModel linkModel = LinkUtils.GetCellLinkModel(cell, position);
                if (linkModel != null)
                {
                    // The link's stored code is turned into a readable path joined with "→".
                    showName = _commandSender.SendAndGetResult<string, GetLinkPathStringCommand>(
                       new GetLinkPathStringCommand { LinkId = linkModel.Note, SplitChar = "→" },
                       m => m.ReturnPathString);
                }
                else
                {
                    showName = string.Empty;
                }
            }
            // When the caller is already on the UI thread, as the link button handlers are, Invoke
            // runs the delegate at once and in line.
            this.Invoke(delegate
            {
                CurrentCellTagNameTextBox.Text = showName;
            });
        }

        #endregion

        #region 选择节点

        /// <summary>
        /// 下级全选或全不选
        /// </summary>
        /// <param name="check"></param>
        private void SelectChild(bool check)
        {
            // The tree's current node is used, not its checked nodes. With no current node,
            // nothing changes.
            var currentNode = this.MBTreeView.CurrentNode;
            if (currentNode != null)
            {
                // Only the descendants change. The current node's own check state is left as it
                // is.
                currentNode.EachChildsDo(m => m.Nodes, m => m.Checked = check);
            }
        }


        /// <summary>
        /// 全选或全不选
        /// </summary>
        /// <param name="check"></param>
        private void SelectAll(bool check)
        {
            // After loading, the top level holds only the synthetic root, so this loop reaches the
            // whole tree through that one node.
            foreach (TreeNode tn in this.MBTreeView.Nodes)
            {
                // Each Checked assignment also raises MBTreeView_AfterCheck, which applies the
                // same state again to that node's subtree, so nodes can be set more than once but
                // all end in the same state.
                tn.EachChildsDo(m => m.Nodes, m => m.Checked = check);
                // The top-level nodes are set as well as their descendants.
                tn.Checked = check;
            }
        }
        #endregion


        /// <summary>
        /// projectId selects the templates to list, projectName only feeds the window title, and
        /// parentNodeId is where imported copies go.
        /// </summary>
        public SelectBaoYanDanForm(
            ICommandSender commandSender,
            IEventPublisher eventPublisher,
            ILogFactory logFactory,
            long projectId,
            string projectName,
            long? parentNodeId)
        {
            this._commandSender = commandSender;
            this._eventPublisher = eventPublisher;
            this._logFactory = logFactory;
            this._log = logFactory.Create<SelfMbManageForm>();
            this._projectId = projectId;
            this._parentNodeId = parentNodeId;
            // The fields are stored first and the designer controls built next. Every control
            // access below depends on InitializeComponent having run.
            InitializeComponent();
            this.Text = "报验单模板-" + projectName;

            // The editor is embedded as a child control. TopLevel must be false before a Form can
            // be added to a panel's Controls.
            _cellForm = new EditFormV3();
            _cellForm.TopLevel = false;
            _cellForm.FormBorderStyle = FormBorderStyle.None;
            _cellForm.Dock = DockStyle.Fill;
            // Both editor toolbars, the menu and sheet editing are turned off, so the embedded
            // editor acts as a preview.
            _cellForm.SetTool1Visible(false);
            _cellForm.SetTool2Visible(false);
            _cellForm.AllowEditSheet = false;
            _cellForm.MenuEnabled = false;
            // The workbook is read-only here because the preview only allows link and sample
            // settings, not sheet edits.
            _cellForm.GetCell().WorkbookReadonly = true;

            CellFormLinkToolSplitContainer.Visible = false;
            this.CellPanel.Controls.Add(_cellForm);
            // A form with TopLevel set to false still has to be shown before it appears inside its
            // parent panel.
            _cellForm.Show();
            // CellPanel stays hidden until ShowMB opens a template.
            CellPanel.Visible = false;
            ButtonPanel.Visible = false;


            // Docking is set after InitializeComponent so it overrides the designer's fixed
            // locations and sizes.
            this.MBTreeView.Dock = DockStyle.Fill;
            this.CellPanel.Dock = DockStyle.Fill;
            this.MainSplitContainer1.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Shown is raised once, after the form is first displayed, so the empty window appears
        /// before the fetch starts.
        /// </summary>
        private void SelectSelfMbForm_Shown(object sender, EventArgs e)
        {
            ProgressTaskForm.Start(
                "加载模板",
                true,
                (progressReport, checkCancel, f) =>
                {
                    // Loading runs on the progress task's worker thread. A null result becomes an
                    // empty list, so the tree then shows only the root.
                    List<BaoYanDanModel> infos = null;
                    // Each pass makes one fetch attempt. Only Yes in the error prompt starts
                    // another pass.
                    while (true)
                    {
                        progressReport(-1, "");
                        // Cancelling before or between retries returns without building the tree.
                        if (checkCancel())
                        {
                            return;
                        }
                        try
                        {
                            //加载数据
                            infos = _commandSender.SendAndGetResult<List<BaoYanDanModel>, GetOtherProjectBaoYanDanNodesCommand>(
                                new GetOtherProjectBaoYanDanNodesCommand
                                {
                                    ProjectId = _projectId,
                                },
                                m => m.ReturnNodes) ?? new List<BaoYanDanModel>();
                        }
                        catch (Exception ex)
                        {
                            // The error is logged before the prompt, so a failure is recorded even
                            // if the user closes the form.
                            _log.Error(ex);
                            progressReport(0, "");
                            if (f.Invoke(() =>
                               System.Windows.Forms.MessageBox.Show(
                                   f,
                                   "加载数据失败,是否重试？" + Environment.NewLine + "错误描述：" + ex.Message,
                                   "提示",
                                   MessageBoxButtons.YesNo
                                   ) == DialogResult.Yes
                               ))
                            {
                                continue;
                            }
                            // Declining to retry closes the whole form, because there is nothing
                            // to show.
                            this.Invoke(() => { this.Close(); });
                            return;
                        }
                        break;
                    }
                    //加载数据到树控件
                    this.Invoke(delegate
                    {
                        // The tree stays hidden during the bulk add so it does not repaint after
                        // every node, and it is shown again once building ends or is cancelled.
                        MBTreeView.Visible = false;
                    });
                    // The callback turns counts into a percentage and a "current/total" text, and
                    // returns false once the user has cancelled. BindMBTreeView and its recursion
                    // then stop adding nodes.
                    BindMBTreeView(infos, (int current, int total) =>
                    {
                        progressReport(
                            NumberUtils.GetPercentage(current, total),
                             "" + current + "/" + total);

                        if (checkCancel())
                        {
                            return false;
                        }
                        return true;
                    });
                    // When some models are never reached from a root, the counter stops short of
                    // total. This report is then the last one the bar receives.
                    progressReport(100, "");
                    this.Invoke(delegate
                    {
                        // The tree becomes visible again on both the finished and the cancelled
                        // path, showing whatever nodes were added.
                        MBTreeView.Visible = true;
                    });
                },
                (Form f) =>
                {
                },
                null,
                null,
                _log,
                500);
        }

        private void SelfMbManageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Every change of the tree's current node reloads the preview, even when the same template
        /// is chosen again.
        /// </summary>
        private void MBTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            var mb = node.Tag as BaoYanDanModel;
            ShowMB(mb);
        }

        private void SetRandomButton_Click(object sender, EventArgs e)
        {
            // Any open instance is closed before the new one is assigned. Its FormClosing handler
            // nulls the field, so reversing these steps would null out the new window instead.
            if (_randomSettingForm != null)
            {
                _randomSettingForm.Close();
            }
            _randomSettingForm = new RandomSettingForm();
            // The field is cleared when the window closes, so ShowMB and the import never call
            // into a closed window.
            _randomSettingForm.FormClosing += (a, b) => { _randomSettingForm = null; };
            // As an owned window it stays in front of this form and is closed along with it.
            _randomSettingForm.Owner = this;
            _randomSettingForm.Show();
            var cell = _cellForm.GetCell();
            // SetCell is called after Show, so the window is bound to whatever cell the editor
            // holds at that moment.
            _randomSettingForm.SetCell(cell);
        }

        private void JianSetButton_Click(object sender, EventArgs e)
        {
            // The same close-then-replace order as the random settings window applies here, with
            // only one instance at a time.
            if (_jianV4SettingForm != null)
            {
                _jianV4SettingForm.Close();
            }
            // Built with the shared sender and log factory. The flag is passed as it stands.
            _jianV4SettingForm = new JianV42SettingForm(_commandSender, _logFactory, false);
            _jianV4SettingForm.FormClosing += (a, b) => { _jianV4SettingForm = null; };
            _jianV4SettingForm.Owner = this;
            _jianV4SettingForm.Show();
            var cell = _cellForm.GetCell();
            _jianV4SettingForm.SetCell(cell);
        }

        private void CellLinkSetReLinkButton_Click(object sender, EventArgs e)
        {
            // The cursor cell's current link code, or null when it has none, is passed to the
            // dialog as the old value.
            AxCell cell = _cellForm.GetCell();
            // The cell's current link code, if any, is passed so the dialog can preselect it.
            var oldLinkCode = LinkUtils.GetCellLinkModel(cell, CellUtils.GetCurrentPosition(cell))?.Note;
            //选择当前的Link节点
            List<LinkNodeModel> links = _commandSender.SendAndGetResult<List<LinkNodeModel>, GetLinksCommand>(
                new GetLinksCommand(), m => m.ReturnLinks);
            using (LinkSelectDialog linkSelectDialog = new LinkSelectDialog(_commandSender,
                _eventPublisher, _logFactory, LinkSelectDialog.Mode.SelectLink, links, oldLinkCode))
            {
                linkSelectDialog.StartPosition = FormStartPosition.CenterScreen;
                // Only OK applies a change. Cancel or closing the dialog leaves the cell as it
                // was.
                if (linkSelectDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen link is applied to the whole selected area, not only the cursor
                    // cell.
                    _commandSender.Send(new SetLinkToCellAreaCommand()
                    {
                        Cell = cell,
                        LinkNodeCode = linkSelectDialog.ReturnSelectNodeSetting.Id,
                        Area = CellUtils.GetSelectedArea(cell),
                    });
                    // Refreshes the name box so it shows the new link path.
                    UpdateCurrentCellTagName();
                }
            }
        }

        /// <summary>
        /// Clears links only in the selected area, then refreshes the name box for the cursor cell.
        /// </summary>
        private void CellLinkSetClearButton_Click(object sender, EventArgs e)
        {
            AxCell cell = _cellForm.GetCell();
            _commandSender.Send(new ClearLinkToCellCommand()
            {
                Cell = cell,
                Area = CellUtils.GetSelectedArea(cell),
            });
            UpdateCurrentCellTagName();
        }

        /// <summary>
        /// Unlike the clear button, no area is sent, so the command gets only the cell itself.
        /// </summary>
        private void ClearAllCellLinkButton_Click(object sender, EventArgs e)
        {
            AxCell cell = _cellForm.GetCell();
            _commandSender.Send(new ClearAllLinkToCellCommand() { Cell = cell });
            UpdateCurrentCellTagName();
        }

        /// <summary>
        /// The four toolbar handlers pass true to select and false to clear, to SelectChild or to
        /// SelectAll.
        /// </summary>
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
        /// This handler is what makes the per-node and toolbar check changes spread downward
        /// through the tree.
        /// </summary>
        private void MBTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting Checked in code raises AfterCheck again for each child, so the cascade
            // repeats down every subtree. Checking a node always forces all of its descendants to
            // the same state.
            e.Node.EachChildsDo(m => m.Nodes, m => m.Checked = e.Node.Checked);
        }

        private void InputToolStripButton_Click(object sender, EventArgs e)
        {
            // The setting windows are closed before copying so they do not stay attached to this
            // form's cell while the import runs.
            if (_randomSettingForm != null)
            {
                _randomSettingForm.Close();
            }
            if (_jianV4SettingForm != null)
            {
                _jianV4SettingForm.Close();
            }

            // A fresh command is built on every click, so a second click sends the checked
            // templates again.
            var command = new CopySeletedBanYanDansCommand();
            command.ProjectId = _projectId;
            command.NodeModelList = new List<BaoYanDanModel>();
            // Only the root sits at this level after loading, so the nested walk below does the
            // real collecting.
            foreach (TreeNode node in this.MBTreeView.Nodes)
            {
                // The top-level node is the synthetic root with no model in its Tag, so this type
                // test skips it and only real templates are copied. Checked folders are skipped
                // too.
                if (node.Checked && node.Tag is BaoYanDanModel)
                {
                    BaoYanDanModel model = node.Tag as BaoYanDanModel;
                    if(model.Type!= BaoYanDanType.Folder)
                    {
                        // The copy leaves out the source Id and keeps five fields, with ParentId
                        // replaced by the target folder.
                        command.NodeModelList.Add(
                            new BaoYanDanModel()
                            {
                                //公共模板和自建模板单元格文件id一致
                                CellCloudFileId = model.CellCloudFileId,
                                Type = model.Type,
                                ParentId = _parentNodeId,
                                SortNo = model.SortNo,
                                Title = model.Title
                            });
                    }
                    
                }
                // Every descendant of each top-level node is visited, so checked templates at any
                // depth are collected. The folder structure is flattened, and all copies land
                // directly under the target folder in _parentNodeId.
                node.EachChildsDo(m => m.Nodes, m =>
                {
                    if (m.Checked && m.Tag is BaoYanDanModel)
                    {
                        BaoYanDanModel model = m.Tag as BaoYanDanModel;
                        if(model.Type != BaoYanDanType.Folder)
                        {
                            command.NodeModelList.Add(new BaoYanDanModel()
                            {
                                //公共模板和自建模板单元格文件id一致
                                CellCloudFileId = model.CellCloudFileId,
                                Type = model.Type,
                                ParentId = _parentNodeId,
                                SortNo = model.SortNo,
                                Title = model.Title
                            });
                        }
                        
                    }
                });
            }
            // Nothing is sent and no message appears when no template is checked. The count in Tag
            // is left for the caller that opened this form.
            if (command.NodeModelList.Count > 0)
            {
                // Tag is set before the send, so it holds the count even if the send throws.
                this.Tag = command.NodeModelList.Count;
                _commandSender.SendAndGetResult<int, CopySeletedBanYanDansCommand>(
                    command, m => m.ReturnStatus);

                // The message reports the number of models sent, not a figure taken from the
                // command's result.
                System.Windows.Forms.MessageBox.Show(string.Format("成功导入{0}张。", command.NodeModelList.Count), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Holds the designer components that need disposal, here the image list, and is released
        /// in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// When disposing is true the designer components are released first, and the base form
        /// then disposes its controls, including the embedded editor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out a split container with the toolbar and the checkbox tree on the left. On the
        /// right, panel2 holds CellPanel and a bottom ButtonPanel, whose nested split containers
        /// carry the link label, the name box and the five cell buttons. Events are wired here for
        /// the buttons, check changes, node changes, Shown and FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectBaoYanDanForm));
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
            this.MBTreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.MainSplitContainer1 = new SyroRex.WinForm.UserControls.SplitContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.SelectChildToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.UnSelectChildToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SelectAllToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.UnSelectAllToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.InputToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CellFormLinkToolSplitContainer2.Panel1.SuspendLayout();
            this.CellFormLinkToolSplitContainer2.Panel2.SuspendLayout();
            this.CellFormLinkToolSplitContainer2.SuspendLayout();
            this.CellFormLinkToolSplitContainer.Panel1.SuspendLayout();
            this.CellFormLinkToolSplitContainer.Panel2.SuspendLayout();
            this.CellFormLinkToolSplitContainer.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.MainSplitContainer1.Panel1.SuspendLayout();
            this.MainSplitContainer1.Panel2.SuspendLayout();
            this.MainSplitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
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
            this.CurrentCellTagNameTextBox.Size = new System.Drawing.Size(422, 21);
            this.CurrentCellTagNameTextBox.TabIndex = 22;
            // 
            // CellFormLinkToolSplitContainer2
            // 
            this.CellFormLinkToolSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CellFormLinkToolSplitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.CellFormLinkToolSplitContainer2.Location = new System.Drawing.Point(0, 0);
            this.CellFormLinkToolSplitContainer2.Name = "CellFormLinkToolSplitContainer2";
            // 
            // CellFormLinkToolSplitContainer2.Panel1
            // 
            this.CellFormLinkToolSplitContainer2.Panel1.Controls.Add(this.CurrentCellTagNameTextBox);
            // 
            // CellFormLinkToolSplitContainer2.Panel2
            // 
            this.CellFormLinkToolSplitContainer2.Panel2.Controls.Add(this.JianSetButton);
            this.CellFormLinkToolSplitContainer2.Panel2.Controls.Add(this.SetRandomButton);
            this.CellFormLinkToolSplitContainer2.Panel2.Controls.Add(this.CellLinkSetReLinkButton);
            this.CellFormLinkToolSplitContainer2.Panel2.Controls.Add(this.CellLinkSetClearButton);
            this.CellFormLinkToolSplitContainer2.Panel2.Controls.Add(this.ClearAllCellLinkButton);
            this.CellFormLinkToolSplitContainer2.Size = new System.Drawing.Size(799, 24);
            this.CellFormLinkToolSplitContainer2.SplitterDistance = 422;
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
            // 
            // CellFormLinkToolSplitContainer.Panel1
            // 
            this.CellFormLinkToolSplitContainer.Panel1.Controls.Add(this.CellLinkSetLabel);
            // 
            // CellFormLinkToolSplitContainer.Panel2
            // 
            this.CellFormLinkToolSplitContainer.Panel2.Controls.Add(this.CellFormLinkToolSplitContainer2);
            this.CellFormLinkToolSplitContainer.Size = new System.Drawing.Size(838, 24);
            this.CellFormLinkToolSplitContainer.SplitterDistance = 35;
            this.CellFormLinkToolSplitContainer.TabIndex = 16;
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.CellFormLinkToolSplitContainer);
            this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonPanel.Location = new System.Drawing.Point(0, 578);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(838, 28);
            this.ButtonPanel.TabIndex = 1;
            this.ButtonPanel.Visible = false;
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
            this.panel2.Size = new System.Drawing.Size(838, 578);
            this.panel2.TabIndex = 2;
            // 
            // MBTreeView
            // 
            this.MBTreeView.AllowDrop = true;
            this.MBTreeView.CheckBoxes = true;
            this.MBTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.MBTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.MBTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MBTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.MBTreeView.HideSelection = false;
            this.MBTreeView.ImageIndex = 0;
            this.MBTreeView.ImageList = this.MBTreeViewNodeImageList;
            this.MBTreeView.Location = new System.Drawing.Point(0, 25);
            this.MBTreeView.Name = "MBTreeView";
            this.MBTreeView.SelectedImageIndex = 0;
            this.MBTreeView.Size = new System.Drawing.Size(320, 581);
            this.MBTreeView.TabIndex = 5;
            this.MBTreeView.TreeNodeChanged += new SyroRex.WinForm.UserControls.MyTreeView.TreeNodeChangedHandle(this.MBTreeView_TreeNodeChanged);
            this.MBTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.MBTreeView_AfterCheck);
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
            this.MainSplitContainer1.ButtonBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(168)))), ((int)(((byte)(236)))));
            this.MainSplitContainer1.ButtonHoverBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(189)))), ((int)(((byte)(251)))));
            this.MainSplitContainer1.ButtonHoverTextColor = System.Drawing.SystemColors.Desktop;
            this.MainSplitContainer1.ButtonSize = 100;
            this.MainSplitContainer1.ButtonTextColor = System.Drawing.SystemColors.Desktop;
            this.MainSplitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.MainSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.MainSplitContainer1.IsCollapse = false;
            this.MainSplitContainer1.Location = new System.Drawing.Point(26, 12);
            this.MainSplitContainer1.Name = "MainSplitContainer1";
            // 
            // MainSplitContainer1.Panel1
            // 
            this.MainSplitContainer1.Panel1.Controls.Add(this.MBTreeView);
            this.MainSplitContainer1.Panel1.Controls.Add(this.toolStrip1);
            this.MainSplitContainer1.Panel1MinSize = 0;
            // 
            // MainSplitContainer1.Panel2
            // 
            this.MainSplitContainer1.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.MainSplitContainer1.Panel2.Controls.Add(this.panel2);
            this.MainSplitContainer1.Panel2.Controls.Add(this.ButtonPanel);
            this.MainSplitContainer1.Size = new System.Drawing.Size(1168, 606);
            this.MainSplitContainer1.SplitterDistance = 320;
            this.MainSplitContainer1.SplitterType = SyroRex.WinForm.UserControls.SplitContainerType.Left;
            this.MainSplitContainer1.SplitterWidth = 10;
            this.MainSplitContainer1.TabIndex = 3;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SelectChildToolStripButton,
            this.UnSelectChildToolStripButton,
            this.SelectAllToolStripButton,
            this.UnSelectAllToolStripButton,
            this.toolStripSeparator1,
            this.InputToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(320, 25);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // SelectChildToolStripButton
            // 
            this.SelectChildToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.SelectChildToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("SelectChildToolStripButton.Image")));
            this.SelectChildToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SelectChildToolStripButton.Name = "SelectChildToolStripButton";
            this.SelectChildToolStripButton.Size = new System.Drawing.Size(60, 22);
            this.SelectChildToolStripButton.Text = "下级全选";
            this.SelectChildToolStripButton.Click += new System.EventHandler(this.SelectChildToolStripButton_Click);
            // 
            // UnSelectChildToolStripButton
            // 
            this.UnSelectChildToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.UnSelectChildToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("UnSelectChildToolStripButton.Image")));
            this.UnSelectChildToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.UnSelectChildToolStripButton.Name = "UnSelectChildToolStripButton";
            this.UnSelectChildToolStripButton.Size = new System.Drawing.Size(84, 22);
            this.UnSelectChildToolStripButton.Text = "取消下级选择";
            this.UnSelectChildToolStripButton.Click += new System.EventHandler(this.UnSelectChildToolStripButton_Click);
            // 
            // SelectAllToolStripButton
            // 
            this.SelectAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.SelectAllToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("SelectAllToolStripButton.Image")));
            this.SelectAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SelectAllToolStripButton.Name = "SelectAllToolStripButton";
            this.SelectAllToolStripButton.Size = new System.Drawing.Size(36, 22);
            this.SelectAllToolStripButton.Text = "全选";
            this.SelectAllToolStripButton.Click += new System.EventHandler(this.SelectAllToolStripButton_Click);
            // 
            // UnSelectAllToolStripButton
            // 
            this.UnSelectAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.UnSelectAllToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("UnSelectAllToolStripButton.Image")));
            this.UnSelectAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.UnSelectAllToolStripButton.Name = "UnSelectAllToolStripButton";
            this.UnSelectAllToolStripButton.Size = new System.Drawing.Size(60, 22);
            this.UnSelectAllToolStripButton.Text = "取消全选";
            this.UnSelectAllToolStripButton.Click += new System.EventHandler(this.UnSelectAllToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // InputToolStripButton
            // 
            this.InputToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.InputToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("InputToolStripButton.Image")));
            this.InputToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.InputToolStripButton.Name = "InputToolStripButton";
            this.InputToolStripButton.Size = new System.Drawing.Size(36, 22);
            this.InputToolStripButton.Text = "导入";
            this.InputToolStripButton.Click += new System.EventHandler(this.InputToolStripButton_Click);
            // 
            // SelectBaoYanDanForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1284, 661);
            this.Controls.Add(this.MainSplitContainer1);
            this.MinimizeBox = false;
            this.Name = "SelectBaoYanDanForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "报验单模板";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelfMbManageForm_FormClosing);
            this.Shown += new System.EventHandler(this.SelectSelfMbForm_Shown);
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
            this.MainSplitContainer1.Panel1.ResumeLayout(false);
            this.MainSplitContainer1.Panel1.PerformLayout();
            this.MainSplitContainer1.Panel2.ResumeLayout(false);
            this.MainSplitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The five buttons and the read-only name box that make up the link toolbar under the
        /// preview.
        /// </summary>
        private System.Windows.Forms.Button SetRandomButton;
        private System.Windows.Forms.Button CellLinkSetReLinkButton;
        private System.Windows.Forms.Button ClearAllCellLinkButton;
        private System.Windows.Forms.TextBox CurrentCellTagNameTextBox;
        private System.Windows.Forms.SplitContainer CellFormLinkToolSplitContainer2;
        private System.Windows.Forms.Button CellLinkSetClearButton;
        private System.Windows.Forms.Label CellLinkSetLabel;
        private System.Windows.Forms.SplitContainer CellFormLinkToolSplitContainer;
        /// <summary>
        /// ButtonPanel is docked at the bottom of the preview side. CellPanel receives the embedded
        /// editor in the constructor.
        /// </summary>
        private System.Windows.Forms.Panel ButtonPanel;
        private System.Windows.Forms.Panel CellPanel;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// A checkbox tree whose TreeNodeChanged event drives ShowMB and whose AfterCheck event
        /// handles the downward check cascade.
        /// </summary>
        private SyroRex.WinForm.UserControls.MyTreeView MBTreeView;
        /// <summary>
        /// Holds six keyed images. The code in this form uses only "Shi" and "Folder".
        /// </summary>
        private System.Windows.Forms.ImageList MBTreeViewNodeImageList;
        /// <summary>
        /// Splits the form into the tree on the left and the preview on the right. The constructor
        /// docks it to fill the window.
        /// </summary>
        private SyroRex.WinForm.UserControls.SplitContainer MainSplitContainer1;
        private System.Windows.Forms.Button JianSetButton;
        /// <summary>
        /// Toolbar above the tree with the four check buttons and the import button.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton SelectChildToolStripButton;
        private System.Windows.Forms.ToolStripButton UnSelectChildToolStripButton;
        private System.Windows.Forms.ToolStripButton SelectAllToolStripButton;
        private System.Windows.Forms.ToolStripButton UnSelectAllToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton InputToolStripButton;
    }
}
