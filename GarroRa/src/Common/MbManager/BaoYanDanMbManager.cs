/*
 * Lets the user edit a server-side tree of BaoYanDan templates, each either a folder or a table
 * whose cell content is shown in one embedded EditFormV3. When the form is shown, a background
 * progress task fetches the flat template list through the command sender and builds the tree from
 * ParentId links. Selecting a node first saves the cell shown before, if it was modified, and then
 * opens the new node's cell content. Context-menu and toolbar handlers add, rename, delete, copy,
 * paste, move and import templates; each sends a command to the server and then updates the tree
 * to match. CellPanel.Tag holds the template whose cell is open, and _copyDatas holds the last
 * copied subtrees until the next copy. The two settings windows are handed the current cell each
 * time it changes.
 */
using AxCELL50LibU;
using NortaNia.Forms;
using SyroRex;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.Extensions;
using SyroRex.Logging;
using SyroRex.Utils;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.Forms;
using NYAppCell.Links;
using NYAppCell.Models;
using NYAppCommon.Forms.CellSetting;
using NYAppCommon.Utils.XlsXlsxUtils;
using GarroRa.Commands.Links;
using GarroRa.Commands.MbCellCache.BaoYanDanMbCells;
using GarroRa.Forms.Self.Mb.MbManager;
using GarroRa.Models;
using GarroRa.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;
using GarroRa.Commands.Apis.Common;
using GarroRa.Commands.Apis.BaoYanDanMbs;
using GarroRa.Forms.Self.Bg.BgManager;
using NYAppCell.Commands.Links;
using NYAppCell;
using SyroRex.Securitys;
using NortaNia;

namespace GarroRa.Forms.Common.MbManager
{
    public partial class BaoYanDanMbManager : Form
    {
        #region 初始化

        /// <summary>
        /// Every server read and write in this form goes through this sender; SendAndGetResult
        /// sends a command and returns the member picked by its selector lambda.
        /// </summary>
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        /// <summary>
        /// Created for this form's type and also handed to every ProgressTaskForm.Start call below.
        /// </summary>
        private ILog _log;
        /// <summary>
        /// A single editor instance for the form's whole lifetime. ShowMB reuses it by calling
        /// OpenCell with new content rather than creating another editor.
        /// </summary>
        private EditFormV3 _cellForm;

        /// <summary>
        /// 粘贴自建模板
        /// </summary>
        class CopyModel
        {
            /// <summary>
            /// 节点类型
            /// </summary>
            public BaoYanDanType NodeType { get; set; }

            /// <summary>
            /// 节点标题
            /// </summary>
            public string Title { get; set; }

            /// <summary>
            /// 表格文件Id
            /// </summary>
            public long? CellCloudFileId { get; set; }

            /// <summary>
            /// 子节点
            /// </summary>
            public List<CopyModel> ChildNodeDatas { get; set; }


            /// <summary>
            /// The child list starts empty, so GetCopyData and PasteCopiedData can add to it or
            /// iterate it without a null check.
            /// </summary>
            public CopyModel()
            {
                ChildNodeDatas = new List<CopyModel>();
            }
        }

        /// <summary>
        /// 复制的数据
        /// </summary>
        private List<CopyModel> _copyDatas;


        /// <summary>
        /// 随机数设置窗口
        /// </summary>
        private RandomSettingForm _randomSettingForm;


        /// <summary>
        /// 检验批v4设置窗口
        /// </summary>
        private JianV42SettingForm _jianV4SettingForm;

        /// <summary>
        /// Only stores the services and builds the UI. No data is loaded until the Shown event runs
        /// BaoYanDanMbManager_Shown.
        /// </summary>
        public BaoYanDanMbManager(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<BaoYanDanMbManager>();

            // Must run before any designer control (Tool, CellPanel, MBTreeView and others) is
            // touched below, because those fields are created inside it.
            this.InitializeComponent();
            // Under Mono a Transparent tool strip draws black: it takes its panel's colour instead.
            this.Tool.BackColor = this.Tool.Parent.BackColor;

            // 创建并设置表格窗体
            _cellForm = new NortaNia.Forms.EditFormV3();
            // A Form can only be added to another control's Controls collection when TopLevel is
            // false; WinForms throws otherwise.
            _cellForm.TopLevel = false;
            _cellForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            _cellForm.Dock = DockStyle.Fill;
            // Lets the user add and delete sheets, which raises the OnCellSheetAdded and
            // OnCellSheetDeleted events handled further down.
            _cellForm.AllowEditSheet = true;

            // 绑定表格事件
            _cellForm.OnCellOpend += new EditFormV3.CellEventHandler(_cellForm_OnCellOpend);
            // Several of these handlers have empty bodies. The ones that do work keep the
            // link/variable text box and the sheet links in step with the cell.
            _cellForm.OnCellFormatChanged += new EditFormV3.CellEventHandler(_cellForm_OnCellFormatChanged);
            _cellForm.OnCellSheetDeleted += _cellForm_OnCellSheetDeleted;
            _cellForm.OnCellSheetAdded += _cellForm_OnCellSheetAdded;
            _cellForm.OnCellSheetChanged += _cellForm_OnCellSheetChangedEvent;
            _cellForm.OnCellSelectChanged += _cellForm_OnCellSelectChanged;
            _cellForm.OnCellCheckCellChanged += _cellForm_OnCellCheckCellChanged;
            _cellForm.OnCellEditFinish += _cellForm_OnCellEditFinish;
            _cellForm.OnCellMouseLClick += _cellForm_OnCellMouseLClick;
            _cellForm.OnCellMouseDClick += _cellForm_OnCellMouseDClick;
            _cellForm.OnCellCellMove += _cellForm_OnCellCellMove;

            // The editor lives inside CellPanel, so hiding CellPanel hides the editor as well.
            CellPanel.Controls.Add(_cellForm);
            _cellForm.Show();

            // Both panels stay hidden until ShowMB opens a non-folder template.
            CellPanel.Visible = false;
            ButtonPanel.Visible = false;

            // 一些固定设置
            MBTreeView.Dock = DockStyle.Fill;
            // Docking is set here, overriding the fixed location and size that InitializeComponent
            // gives these controls.
            CellPanel.Dock = DockStyle.Fill;
            MainSplitContainer1.Dock = DockStyle.Fill;
        }


        /// <summary>
        /// 界面手动释放资源时
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds only designer-created items such as the context menu and the image
            // list. _cellForm is a child of CellPanel and is released with the control tree by
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 界面展示时加载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BaoYanDanMbManager_Shown(object sender, EventArgs e)
        {
            // The delegate does its UI work through Invoke, so tree changes are marshalled to the
            // form's thread. The last argument is passed the same way at every call site in this
            // form.
            ProgressTaskForm.Start("加载模板", true,
                delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form f)
                {
                    // Assigned only on the path that reaches the break, so it is always set when
                    // the loop exits normally.
                    List<BaoYanDanModel> infos;

                    // Retry loop. A failed fetch asks the user whether to retry: Yes runs the
                    // fetch again, No closes this form and abandons the load.
                    while (true)
                    {
                        progressReport(-1, "");

                        // Cancel is checked before each attempt, including retries, so cancelling
                        // leaves the tree empty.
                        if (checkCancel())
                        {
                            return;
                        }

                        try
                        {
                            // A null list becomes empty, so BindMBTreeView still adds the root
                            // node and shows an empty tree.
                            infos = _commandSender.SendAndGetResult(new GetBaoYanDanListCommand(), (GetBaoYanDanListCommand m) => m.ReturnBaoYanDanList) ?? new List<BaoYanDanModel>();
                        }
                        catch (Exception ex)
                        {
                            _log.Error(ex);
                            progressReport(0, "");
                            // The message box is shown through the progress form f and owned by
                            // it, so it appears above the progress window.
                            var res = f.Invoke(() => MessageBox.Show(f, $"加载数据失败,是否重试？{Environment.NewLine}错误描述：{ex.Message}", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes);

                            if (res)
                            {
                                continue;
                            }
                            else
                            {
                                this.Invoke(() =>
                                {
                                    this.Close();
                                });
                                return;
                            }
                        }

                        break;
                    }

                    this.Invoke(() =>
                    {
                        // The tree stays hidden while nodes are added. It is made visible again
                        // after binding, even if the user cancelled partway.
                        MBTreeView.Visible = false;
                    });

                    // Converts the count of added nodes into a percentage and a "current/total"
                    // label. Returning false tells BindMBTreeView to stop adding nodes.
                    this.BindMBTreeView(infos, (current, total) =>
                    {
                        progressReport(current.GetPercentage(total), $"{current}/{total}");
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
                }, null, null, _log, 500);
        }

        /// <summary>
        /// Name holds the Id as text and Tag holds the model itself. Every other handler reads the
        /// model back from Tag.
        /// </summary>
        private TreeNode MappingBaoYanDanMBNode(BaoYanDanModel mb)
        {
            TreeNode node = new TreeNode();
            node.Text = mb.Title;
            node.Name = mb.Id.ToString();
            node.Tag = mb;

            //设置类型图标
            this.SetMBNodeImage(node);

            return node;
        }

        /// <summary>
        /// The root node is given no Tag. Handlers tell it apart from template nodes because "Tag
        /// as BaoYanDanModel" yields null for it.
        /// </summary>
        private TreeNode MappingRootNode()
        {
            TreeNode rootNode = new TreeNode();
            rootNode.Text = "报验单模板";
            rootNode.Name = string.Empty;
            rootNode.ImageKey = "Folder";
            rootNode.SelectedImageKey = "Folder";
            return rootNode;
        }

        /// <summary>
        /// The keys name images in MBTreeViewNodeImageList. Folder nodes get "Folder" and every
        /// other type gets "SelfShi".
        /// </summary>
        private void SetMBNodeImage(TreeNode node)
        {
            BaoYanDanModel baoYanDanModel = (BaoYanDanModel)node.Tag;

            if (baoYanDanModel.Type == BaoYanDanType.Folder)
            {
                node.ImageKey = "Folder";
                node.SelectedImageKey = "Folder";
                return;
            }

            node.ImageKey = "SelfShi";
            node.SelectedImageKey = "SelfShi";
        }

        /// <summary>
        /// Called after a rename; a null title is shown as an empty string.
        /// </summary>
        private void UpdateMBNode(TreeNode node)
        {
            BaoYanDanModel baoYanDanModel = node.Tag as BaoYanDanModel;
            if (baoYanDanModel == null) return;
            node.Text = baoYanDanModel.Title ?? "";
        }


        /// <summary>
        /// Depth-first recursion. Each child is added to the tree on the UI thread and counted, and
        /// then its own subtree is bound before the next sibling. The first false from the callback
        /// is returned straight up through every level.
        /// </summary>
        private bool BindMBChildTreeViewAndContinue(TreeNode parentNode, List<BaoYanDanModel> infos, XFunc<bool> addOneReportAndCheckContinume)
        {
            BaoYanDanModel parentNodeTag = (BaoYanDanModel)parentNode.Tag;

            // Scans the whole flat list for children of this node, sorted by SortNo with Id as the
            // second key. A model whose ParentId matches no node is never placed in the tree.
            var children = infos.FindAll(m => m.ParentId == parentNodeTag.Id).OrderBy(m => m.SortNo, true, m => m.Id, true);

            foreach (var child in children)
            {
                var childNode = MappingBaoYanDanMBNode(child);
                this.Invoke(() =>
                {
                    parentNode.Nodes.Add(childNode);
                });

                if (!addOneReportAndCheckContinume())
                {
                    return false;
                }

                if (!this.BindMBChildTreeViewAndContinue(childNode, infos, addOneReportAndCheckContinume))
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Adds the root node and then every template beneath it, calling
        /// progressReportAndCheckContinue only at about each 1% of the total.
        /// </summary>
        private void BindMBTreeView(List<BaoYanDanModel> infos, XFunc<bool, int, int> progressReportAndCheckContinue)
        {
            int addAmount = 0;
            int total = infos.Count;
            // Integer division. For example, total 250 gives 2, so progress is reported every 2
            // nodes. A total below 100 gives 0, so the check below passes and every node is
            // reported.
            int percentOneAmount = total / 100;
            int lastReportIndex = 0;

            //增加一个添加树一个节点并检查是否继续的方法
            XFunc<bool> addOneReportAndCheckContinume = () =>
            {
                addAmount++;

                // The addAmount >= total test makes sure the final node always reports, so the
                // progress bar reaches total/total.
                if (addAmount >= total || addAmount - lastReportIndex >= percentOneAmount)
                {
                    lastReportIndex = addAmount;

                    return progressReportAndCheckContinue(addAmount, total);
                }

                return true;
            };

            //挂载根节点机构子集节点
            var rootNode = this.MappingRootNode();
            this.Invoke(() =>
            {
                this.MBTreeView.Nodes.Add(rootNode);
            });
            // Top-level templates are those with no ParentId; they become children of the
            // synthetic root.
            var parentNodes = infos.FindAll(m => !m.ParentId.HasValue).OrderBy(m => m.SortNo, true, m => m.Id, true);
            foreach (var parentNode in parentNodes)
            {
                var node = MappingBaoYanDanMBNode(parentNode);
                this.Invoke(() =>
                {
                    rootNode.Nodes.Add(node);
                });

                if (!addOneReportAndCheckContinume())
                {
                    return;
                }

                if (!this.BindMBChildTreeViewAndContinue(node, infos, addOneReportAndCheckContinume))
                {
                    return;
                }

                // Each top-level node is expanded only after its whole subtree is bound. A cancel
                // returns before this, so neither that node nor the root is expanded.
                this.Invoke(() =>
                {
                    node.Expand();
                });
            }

            this.Invoke(() =>
            {
                rootNode.Expand();
            });
        }

        #endregion

        #region 节点切换 加载

        /// <summary>
        /// Every node change goes to ShowMB. For the root, whose Tag is null, mb is null, and
        /// ShowMB saves pending edits and then hides the editor.
        /// </summary>
        void MBTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            var mb = node.Tag as BaoYanDanModel;
            this.ShowMB(mb);
        }

        /// <summary>
        /// 展示模板
        /// </summary>
        private void ShowMB(BaoYanDanModel mb)
        {
            // 展示新模板前先保存旧模板的更改
            this.SaveMbCellIfChange();

            // Set before the folder check, so even a folder or null is recorded.
            // SaveMbCellIfChange reads this later and skips both cases, which keeps a folder
            // selection from saving the editor's stale cell.
            CellPanel.Tag = mb;

            if (mb == null || mb.Type == BaoYanDanType.Folder)
            {
                CellPanel.Visible = false;

                ButtonPanel.Visible = false;

                // The settings windows are detached from the cell so they stop acting on a
                // template that is no longer shown.
                _jianV4SettingForm?.SetCell(null);
                _randomSettingForm?.SetCell(null);

                return;
            }

            ProgressTaskForm.Start("加载表格内容", true, delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form form)
            {
                byte[] cellContent;
                // A template with no stored cell file opens as a blank cell; it gets a file id
                // only once SaveMbCellContent saves it.
                if (mb.CellCloudFileId != null)
                {
                    cellContent = GetMbCellContent((long)mb.CellCloudFileId);
                }
                else
                {
                    cellContent = CellUtils.GetBlankCellContent();
                }

                this.Invoke(() =>
                {
                    // Runs on the UI thread because the editor is a control, while the content
                    // itself was fetched on the progress task.
                    _cellForm.OpenCell(cellContent);
                    CellPanel.Visible = true;
                    ButtonPanel.Visible = true;

                    CurrentCellTagNameTextBox.Text = String.Empty;

                    // Fetched after OpenCell so the settings windows receive the newly opened
                    // cell.
                    var cell = _cellForm.GetCell();
                    _jianV4SettingForm?.SetCell(cell);
                    _randomSettingForm?.SetCell(cell);


                });
            }, null, null, null, _log, 500);
        }


        #endregion

        #region 保存

        /// <summary>
        /// 获取表格内容
        /// </summary>
        /// <returns></returns>
        private byte[] GetMbCellContent(long mbCellFileId)
        {
            // Looks first for stored cell data for this file id and decrypts it when found.
            var cellData = _commandSender.SendAndGetResult(new GetBaoYanDanMbCellCommand
            {
                CellFileId = mbCellFileId
            }, (GetBaoYanDanMbCellCommand m) => m.ReturnCellData);

            byte[] cellContent;

            if (cellData != null)
            {
                cellContent = cellData.DecryptCell();

            }
            else
            {
                // When nothing is stored, the server gives a download URL and the raw bytes are
                // downloaded from it.
                var downUrl = _commandSender.SendAndGetResult(new GetFileUrlCommand
                {
                    FileId = mbCellFileId
                }, (GetFileUrlCommand m) => m.ReturnFileUrl);
                using (WebClient client = new WebClient())
                {
                    cellData = client.DownloadData(downUrl);
                }

                // If the download produced bytes, an encrypted copy is stored under the same file
                // id, so the next call for this id takes the first branch. The downloaded bytes go
                // through DecryptCell just like stored data.
                if (cellData == null)
                {
                    cellContent = null;
                }
                else
                {
                    _commandSender.Send(new SaveBaoYanDanMbCellCommand
                    {
                        CellFileId = mbCellFileId,
                        CellData = cellData.EncryptCell(SecurityHelper.EncryptCellVersion.V1)
                    });

                    cellContent = cellData.DecryptCell();
                }
            }

            return cellContent;
        }

        /// <summary>
        /// 保存表格内容到服务器
        /// </summary>
        /// <returns></returns>
        private string UploadCellData(byte[] data)
        {
            // The server is asked for upload details sized to the data. The fixed name "cell.data"
            // is sent for every upload.
            var fileInfo = _commandSender.SendAndGetResult(new GetTempFileUploadInfoCommand
            {
                FileName = "cell.data",
                FileLength = data.Length
            }, (GetTempFileUploadInfoCommand m) => m.ReturnResult);

            // The bytes are sent by HTTP PUT to the given URL with the given authorization. The
            // returned FilePath is what AddBaoYanDanCommand and UpdateBaoYanDanCellCommand take to
            // attach the file to a template.
            QCloudUtils.Put(fileInfo.PutUrl, fileInfo.Authorization, data);
            return fileInfo.FilePath;
        }

        /// <summary>
        /// 保存表格内容到服务器
        /// </summary>
        /// <param name="content"></param>
        private void SaveMbCellContent(BaoYanDanModel mbNode, byte[] content)
        {
            // Order matters: upload, then point the template record at the uploaded path, which
            // returns the file id the server now uses, then store an encrypted copy under that id.
            // If the upload throws, the record is not changed.
            string filePath = UploadCellData(content);

            // 更新
            long fileId = _commandSender.SendAndGetResult(new UpdateBaoYanDanCellCommand
            {
                BaoYanDanId = mbNode.Id,
                CellCloudFilePath = filePath
            }, (UpdateBaoYanDanCellCommand m) => m.ReturnCellCloudFileId);

            _commandSender.Send(new SaveBaoYanDanMbCellCommand
            {
                CellFileId = fileId,
                CellData = content.EncryptCell(SecurityHelper.EncryptCellVersion.V1)
            });

            // Keeps the in-memory model on the new file id, so a later ShowMB or paste reads the
            // content just saved.
            mbNode.CellCloudFileId = fileId;
        }

        /// <summary>
        /// 如果模板表格更改过则保存到服务器
        /// </summary>
        private void SaveMbCellIfChange()
        {
            var mb = this.CellPanel.Tag as BaoYanDanModel;
            // Nothing is open, or the root was selected; there is nothing to save.
            if (mb == null) return;

            if (mb.Type == BaoYanDanType.Folder)
            {
                return;
            }

            var cell = _cellForm.GetCell();
            // Commits any edit still open in a cell before the modified flag is read.
            cell.SaveEdit();

            var isModified = cell.CheckModified();
            if (!isModified)
            {
                return;
            }

            // The content is captured and the flag cleared before the background save. The save
            // then uses this snapshot, even though ShowMB replaces CellPanel.Tag and opens another
            // cell right after this call returns.
            var cellContent = cell.GetContent();
            cell.SetModified(false);
            // On failure the user may retry. Answering No drops the change: the flag was already
            // cleared, so it is not saved again later.
            ProgressTaskForm.Start("保存表格内容", true, delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form form)
            {
                while (true)
                {
                    progressReport(-1, "");

                    try
                    {
                        this.SaveMbCellContent(mb, cellContent);
                    }
                    catch (Exception ex)
                    {
                        _log.Error(ex);
                        progressReport(0, "");
                        var res = form.Invoke(() => MessageBox.Show(form, $"保存数据失败,是否重试？{Environment.NewLine}错误描述：{ex.Message}", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes);

                        if (res)
                        {
                            continue;
                        }
                    }

                    break;
                }

            }, null, null, null, _log, 500);
        }

        #endregion

        #region 界面按钮事件

        /// <summary>
        /// 界面Closing事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelfMbManageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The settings windows are closed first, and the modified cell is then saved before
            // the form goes away.
            _randomSettingForm?.Close();
            _jianV4SettingForm?.Close();
            this.SaveMbCellIfChange();
        }

        private void BaoYanMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With no current node the method returns before touching any item, so items keep the
            // Enabled state of the previous opening.
            var currentNode = MBTreeView.CurrentNode;
            if (currentNode == null)
            {
                return;
            }

            var m = currentNode.Tag as BaoYanDanModel;

            // Adding is always allowed, including on the root. Items that need a template model
            // start disabled and are enabled below only when the node has one.
            MBMenu_AddFolder.Enabled = true;
            AddTableMenuItem.Enabled = true;

            MBMenu_ImportExcel.Enabled = false;
            MBMenu_Delete.Enabled = false;
            MBMenu_Rename.Enabled = false;
            CopyMenuItem.Enabled = false;
            PasteMenuItem.Enabled = false;

            if (m == null)
            {
                return;
            }

            MBMenu_Rename.Enabled = true;

            MBMenu_Delete.Enabled = true;

            // Excel import targets the cell editor, so it is offered only for table nodes and
            // never for folders.
            MBMenu_ImportExcel.Enabled = m.Type != BaoYanDanType.Folder;
            CopyMenuItem.Enabled = true;
            // Paste is offered only after a copy has collected at least one model.
            PasteMenuItem.Enabled = _copyDatas?.Count > 0;
        }

        #region 添加

        /// <summary>
        /// 添加节点
        /// </summary>
        /// <param name="parentNode">目录节点</param>
        /// <param name="cellData"></param>
        /// <param name="nodeType">节点类型</param>
        /// <param name="title">标题</param>
        /// <returns>菜单节点</returns>
        private TreeNode AddMbNode(TreeNode parentNode, byte[] cellData, BaoYanDanType nodeType, string title)
        {
            // The root has no model, so parentId stays null and the new template becomes
            // top-level.
            var parentBg = parentNode.Tag as BaoYanDanModel;
            long? parentId = parentBg?.Id;
            // Appends after the existing children; for example, a parent with 3 children gives
            // sortNo 4.
            var sortNo = parentNode.Nodes.Count + 1;

            string cellUploadFilePath;
            // Folders pass null cellData, so nothing is uploaded and the server is sent no cell
            // path.
            if (cellData != null)
            {
                cellUploadFilePath = UploadCellData(cellData);
            }
            else
            {
                cellUploadFilePath = null;
            }

            var addResult = _commandSender.SendAndGetResult(new AddBaoYanDanCommand
            {
                Type = nodeType,
                Title = title,
                ParentId = parentId,
                SortNo = sortNo,
                CellFilePath = cellUploadFilePath
            }, (AddBaoYanDanCommand m) => m.ReturnResult);

            // When the server attached a cell file, an encrypted copy of the same bytes is stored
            // under the returned id, so a later GetMbCellContent finds it without downloading.
            if (addResult.CellFileId != null)
            {
                _commandSender.Send(new SaveBaoYanDanMbCellCommand
                {
                    CellFileId = (long)addResult.CellFileId,
                    CellData = cellData.EncryptCell(SecurityHelper.EncryptCellVersion.V1)
                });
            }

            // 界面对象
            var newBaoYanNode = this.MappingBaoYanDanMBNode(new BaoYanDanModel
            {
                CellCloudFileId = addResult.CellFileId,
                Id = addResult.Id,
                ParentId = parentId,
                SortNo = sortNo,
                Title = title,
                Type = nodeType
            });

            // 添加到树
            this.Invoke(() =>
            {
                // Adding the node here makes the next call for the same parent see a larger
                // Nodes.Count, so titles added one after another get increasing sort numbers.
                parentNode.Nodes.Add(newBaoYanNode);

                // The new node is also made the current node; the second argument is passed as
                // true here.
                MBTreeView.SetCurrentNode(newBaoYanNode, true);
            });

            return newBaoYanNode;
        }

        /// <summary>
        /// 新建表格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddTableMenuItem_Click(object sender, EventArgs e)
        {
            var node = MBTreeView.CurrentNode;

            // The validation callback throws BizException for an empty title.
            using (var form = new NodeEditForm2(data =>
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

                    // A blank cell with the default image is built once on the UI thread. Only its
                    // bytes are kept, and the native cell is released before the upload starts.
                    var cell = CellUtils.GetCell(CellUtils.GetBlankCellContent());

                    // 设置图片
                    CellUtils.SetDefaultImage(cell);
                    var emptyCellContent = CellUtils.GetContent(cell);
                    CellUtils.Release(cell);

                    ProgressTaskForm.Start("新建表格", false, delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form progressTaskForm)
                    {
                        progressReport(-1, null);

                        // node is the node that was current when the menu was clicked. A later
                        // selection change does not redirect the new table.
                        this.AddMbNode(node, emptyCellContent, BaoYanDanType.BaoYanDan, data.Title);

                        progressReport(100, null);
                    }, null, null, null, _log, 500);
                }
            }
        }

        /// <summary>
        /// 添加多个目录菜单事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddMutipleTableMenuItem_Click(object sender, EventArgs e)
        {
            var node = MBTreeView.CurrentNode;

            using (var dialog = new EditMultipleTextForm(null, (form1, values) =>
            {
                // Validation passes when at least one line is non-empty; blank lines are then
                // filtered out below.
                if (!CollectionUtils.Any(values, m => !string.IsNullOrEmpty(m)))
                {
                    throw new BizException("请输入表格名称");
                }
            }))
            {
                dialog.Text = "新建表格";
                dialog.StartPosition = FormStartPosition.CenterParent;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    var cell = CellUtils.GetCell(CellUtils.GetBlankCellContent());

                    // 设置图片
                    CellUtils.SetDefaultImage(cell);
                    var emptyCellContent = CellUtils.GetContent(cell);
                    CellUtils.Release(cell);

                    // For example, lines "A", "", "B" under a parent with 3 children add A with
                    // sortNo 4 and B with sortNo 5, because each add grows the parent's Nodes
                    // first.
                    var titles = dialog.Content.XFindAll(m => !String.IsNullOrEmpty(m));

                    ProgressTaskForm.Start("新建表格", true, delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form progressTaskForm)
                    {
                        progressReport(-1, null);

                        foreach (var t in titles)
                        {
                            AddMbNode(node, emptyCellContent, BaoYanDanType.BaoYanDan, t);

                            // Cancel is checked only after each add, so the table being added when
                            // cancel is pressed is still completed.
                            if (checkCancel()) return;
                        }

                        progressReport(100, null);
                    }, null, null, null, _log, 500);
                }
            }
        }

        /// <summary>
        /// 添加目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddFolderMenuItem_Click(object sender, EventArgs e)
        {
            var node = MBTreeView.CurrentNode;

            using (var dialog = new EditMultipleTextForm(null, (form1, values) =>
            {
                if (!CollectionUtils.Any(values, m => !string.IsNullOrEmpty(m)))
                {
                    throw new BizException("请输入目录名称");
                }
            }))
            {
                dialog.Text = "新建目录";
                dialog.StartPosition = FormStartPosition.CenterParent;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    var titles = dialog.Content.XFindAll(m => !String.IsNullOrEmpty(m));

                    ProgressTaskForm.Start("新建目录", true, delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form progressTaskForm)
                    {
                        progressReport(-1, null);

                        foreach (var t in titles)
                        {
                            // Same flow as adding several tables, except that null cell data means
                            // no upload and no stored cell copy.
                            AddMbNode(node, null, BaoYanDanType.Folder, t);

                            if (checkCancel()) return;
                        }

                        progressReport(100, null);
                    }, null, null, null, _log, 500);
                }
            }
        }

        #endregion

        #region 修改

        /// <summary>
        /// 重命名模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RenameMenuItem_Click(object sender, EventArgs e)
        {
            var node = MBTreeView.CurrentNode;
            // The root has no model and cannot be renamed.
            var baoYanDanModel = node.Tag as BaoYanDanModel;
            if (baoYanDanModel == null)
            {
                return;
            }

            var nodeModel = new NodeEditForm2.DataModel();
            nodeModel.Title = baoYanDanModel.Title;

            using (var form = new NodeEditForm2(nodeModel, data =>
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

                    // The server is updated first. The local model and the node text change only
                    // if Send returns without throwing.
                    _commandSender.Send(new UpdateBaoYanDanInfoCommand
                    {
                        BaoYanDanId = baoYanDanModel.Id,
                        Title = data.Title
                    });

                    baoYanDanModel.Title = data.Title;

                    this.UpdateMBNode(node);
                }
            }
        }

        #endregion

        #region 删除

        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteMenuItem_Click(object sender, EventArgs e)
        {
            // Gathers every selected node that carries a model; the root and null entries are
            // skipped.
            List<TreeNode> nodes = new List<TreeNode>();

            foreach (TreeNode node in MBTreeView.SelectedNodes)
            {
                if (node == null)
                {
                    continue;
                }

                var baoYanDanModel = node.Tag as BaoYanDanModel;
                if (baoYanDanModel == null)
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

            //删除时清空界面上的数据
            this.ShowMB(null);

            ProgressTaskForm.Start("删除节点", true, delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form progressTaskForm)
            {
                // For each node: delete the template record, delete its cell file if it has one,
                // then remove the node from the tree. Only the selected nodes' ids are sent; child
                // nodes leave the tree with their parent.
                foreach (var node in nodes)
                {
                    BaoYanDanModel baoYanDanModel = (BaoYanDanModel)node.Tag;

                    _commandSender.Send(new DeleteBaoYanDanCommand
                    {
                        BaoYanDanId = baoYanDanModel.Id
                    });

                    if (baoYanDanModel.CellCloudFileId != null)
                    {
                        _commandSender.Send(new DeleteBaoYanDanMbCellCommand
                        {
                            CellFileId = (long)baoYanDanModel.CellCloudFileId
                        });
                    }

                    this.Invoke(() =>
                    {
                        node.Remove();
                    });
                }
            }, null, null, null, _log, 500);
        }

        #endregion

        #region 表格菜单

        /// <summary>
        /// 导入Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportExcelMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "所有表格文件 (*.xls/*.xlsx)|*.xls;*.xlsx|Excel 97-2003版本(*.xls)|*.xls|Excel 2007+版本(*.xlsx)|*.xlsx";
                dialog.Multiselect = false;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Only the path is taken from the dialog. The import itself runs after the
                    // confirmation below.
                    var path = dialog.FileName;

                    if (MessageBox.Show(this, "导入表格将覆盖当前表格，继续？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return;
                    }

                    var cell = _cellForm.GetCell();
                    // Variables are removed from the current cell on the UI thread as soon as the
                    // user confirms, before the import task starts.
                    cell.DeleteAllVar();

                    ProgressTaskForm.Start("导入Excel", false, delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form progressTaskForm)
                    {
                        // The extension comparison is case-sensitive, so only an exact ".xlsx"
                        // goes through CopyATableFile. Every other name, including ".xls", is
                        // imported directly from the chosen path.
                        if (Path.GetExtension(path) == ".xlsx")
                        {
                            // The workbook is copied to a working file, which is imported from
                            // CopyATableFile.ExcelName and then deleted from the chosen file's
                            // folder. Any status other than success becomes an exception.
                            var res = CopyATableFile.CopyWorkbook(path, false);
                            switch (res)
                            {
                                case CopyATableFile.ProcessStatus.CopyFileSuccess:
                                    this.Invoke(() => { cell.ImportExcelFile(CopyATableFile.ExcelName); });
                                    if (CopyATableFile.DeleteTempFile(Path.GetDirectoryName(path)) != CopyATableFile.ProcessStatus.DeleteSourceFileSuccess)
                                        throw new Exception("删除临时文件发生意外");
                                    break;
                                case CopyATableFile.ProcessStatus.BeUsed:
                                    throw new BizException("所选的excel文件被占用");
                                case CopyATableFile.ProcessStatus.NotFindeSourcePath:
                                    throw new BizException("所选的excel文件不存在");
                                default:
                                    throw new Exception("导入excel文件失败");
                            }
                        }
                        else
                        {
                            this.Invoke(() => { cell.ImportExcelFile(path); });
                        }

                        // Marks the cell modified so SaveMbCellIfChange uploads the imported
                        // content on the next node switch or when the form closes.
                        this.Invoke(() => { cell.SetModified(true); });
                    }, null, null, null, _log, 500);
                }
            }
        }

        /// <summary>
        /// 随机数设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetRandomButton_Click(object sender, EventArgs e)
        {
            // Closing the old window runs its FormClosing handler, which sets the field to null
            // before the new window is assigned here.
            _randomSettingForm?.Close();

            _randomSettingForm = new RandomSettingForm();
            // Clearing the field on close stops ShowMB and FormClosing from calling SetCell or
            // Close on a window the user already shut.
            _randomSettingForm.FormClosing += (a, b) => _randomSettingForm = null;
            // Owner keeps the window above this form, and the window is owned by it.
            _randomSettingForm.Owner = this;
            _randomSettingForm.Show();

            // The window gets the currently open cell; ShowMB passes later cells to it, or null
            // for folders.
            var cell = _cellForm.GetCell();
            _randomSettingForm.SetCell(cell);
        }


        /// <summary>
        /// 检验批设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JianSetButton_Click(object sender, EventArgs e)
        {
            _jianV4SettingForm?.Close();

            // Same lifecycle as the random-number window above, but it also gets the command
            // sender and log factory.
            _jianV4SettingForm = new JianV42SettingForm(_commandSender, _logFactory, false);
            _jianV4SettingForm.FormClosing += (a, b) => _jianV4SettingForm = null;
            _jianV4SettingForm.Owner = this;
            _jianV4SettingForm.Show();

            var cell = _cellForm.GetCell();
            _jianV4SettingForm.SetCell(cell);
        }

        #endregion

        #region 表格链接状态变更

        private void CellLinkSetReLinkButton_Click(object sender, EventArgs e)
        {
            var cell = _cellForm.GetCell();
            var currentPosition = cell.GetCurrentPosition();
            // The current cell's link code, read from the link model's Note, is passed to the
            // dialog as its starting selection; it is null when the cell has no link.
            var linkCode = cell.GetCellLinkModel(currentPosition)?.Note;

            var linkNodeModels = _commandSender.SendAndGetResult(new GetLinksCommand(), (GetLinksCommand m) => m.ReturnLinks);

            using (var dialog = new LinkSelectDialog(_commandSender, _eventPublisher, _logFactory, LinkSelectDialog.Mode.Select,
                linkNodeModels, linkCode))
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen link id is applied to the whole selected area, not only to the
                    // current cell.
                    _commandSender.Send(new SetLinkToCellAreaCommand
                    {
                        Cell = cell,
                        LinkNodeCode = dialog.ReturnSelectNodeSetting.Id,
                        Area = cell.GetSelectedArea()
                    });

                    // Refreshes the text box, because the current cell's link may have changed.
                    this.UpdateCurrentCellTagName();
                }
            }
        }

        private void CellLinkSetClearButton_Click(object sender, EventArgs e)
        {
            var cell = _cellForm.GetCell();

            // Clears links only inside the selected area.
            _commandSender.Send(new ClearLinkToCellCommand
            {
                Cell = cell,
                Area = cell.GetSelectedArea()
            });

            this.UpdateCurrentCellTagName();
        }

        private void ClearAllCellLinkButton_Click(object sender, EventArgs e)
        {
            var cell = _cellForm.GetCell();

            // Clears every link in the cell, regardless of selection.
            _commandSender.Send(new ClearAllLinkToCellCommand
            {
                Cell = cell,
            });

            this.UpdateCurrentCellTagName();
        }



        #endregion

        #region 表格事件

        /// <summary>
        /// 显示当前单元格的变量名或链接路径
        /// </summary>
        private void UpdateCurrentCellTagName()
        {
            // Called from the cell events and the link buttons, which keeps the read-only text box
            // in step with the current cell.
            var cell = _cellForm.GetCell();
            var currentPosition = cell.GetCurrentPosition();

            // 取得变量名 或 链接名
            string showName;

            // 优先取出变量名
            var varName = cell.GetCellVarName(currentPosition);
            // A variable name takes precedence. The link path is looked up only when the cell has
            // no variable name.
            if (!string.IsNullOrEmpty(varName))
            {
                showName = varName;
            }
            else
            {
                // 再取出链接的全路径名
                var linkModel = cell.GetCellLinkModel(currentPosition);
                if (linkModel != null)
                {
                    // The link's full path is built by the server, with the parts joined by "→".
                    showName = _commandSender.SendAndGetResult(new GetLinkPathStringCommand
                    {
                        LinkId = linkModel.Note,
                        SplitChar = "→"
                    }, (GetLinkPathStringCommand m) => m.ReturnPathString);
                }
                else
                {
                    // A cell with neither a variable name nor a link clears the text box.
                    showName = string.Empty;
                }
            }

            // 改变界面
            this.Invoke(() =>
            {
                // Marshalled through Invoke, so the text box is written on the form's thread
                // whichever thread called this method.
                this.CurrentCellTagNameTextBox.Text = showName;
            });
        }

        void _cellForm_OnCellOpend(EditFormV3 cellForm, AxCell cell)
        {
            this.UpdateCurrentCellTagName();
        }

        void _cellForm_OnCellClosed(object sender, AxCell e)
        {
        }

        /// <summary>
        /// 自建模板之删除sheet之后同步链接和变量中的信息
        /// </summary>
        /// <param name="form"></param>
        /// <param name="cell"></param>
        /// <param name="deletedIndex"></param>
        private void _cellForm_OnCellSheetDeleted(EditFormV3 form, AxCell cell, int deletedIndex)
        {
            // Links stored for the deleted sheet index are cleared first. The links and variables
            // of every later sheet are then shifted down by one index to close the gap.
            cell.ClearSheetLink(deletedIndex);

            var fromSheetIndex = deletedIndex + 1;

            // "- 1 + 1" leaves the value equal to GetTotalSheets(). For example, if it returns 4
            // and sheet 1 was deleted, sheets 2 up to 4 are moved forward.
            var sheetTotalEnd = cell.GetTotalSheets() - 1 + 1;
            cell.MoveSheetLinkVarForward(fromSheetIndex, sheetTotalEnd);
        }

        /// <summary>
        /// 自建模板之加入sheet之后同步链接和变量的信息
        /// </summary>
        /// <param name="form"></param>
        /// <param name="cell"></param>
        /// <param name="addedSheetIndex"></param>
        /// <param name="copyFromSheetIndex"></param>
        private void _cellForm_OnCellSheetAdded(EditFormV3 form, AxCell cell, int addedSheetIndex, int? copyFromSheetIndex)
        {
            // Only a sheet copied from another one carries variables to duplicate; a new blank
            // sheet needs nothing.
            if (copyFromSheetIndex != null)
            {
                cell.CopySheetVar(copyFromSheetIndex.Value, addedSheetIndex);
            }
        }

        private void _cellForm_OnCellSheetChangedEvent(EditFormV3 form, AxCell cell, _DCell2000Events_SheetChangedEvent e)
        {
            // Sheet events that do not change the sheet are ignored.
            if (e.newsheet == e.oldsheet) return;
            this.UpdateCurrentCellTagName();
        }

        private void _cellForm_OnCellSelectChanged(EditFormV3 form, AxCell cell, _DCell2000Events_SelChangedEvent e)
        {
            this.UpdateCurrentCellTagName();
        }



        private void _cellForm_OnCellMouseLClick(EditFormV3 form, AxCell cell, _DCell2000Events_MouseLClickEvent e)
        {
            this.UpdateCurrentCellTagName();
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


        #region 操作

        #region 移动节点

        /// <summary>
        /// 指定节点平级上移或下移指定位置 
        /// </summary>
        /// <param name="nodes">指定移动的节点的list</param>
        /// <param name="upOrDown">true为上移 false为下移</param>
        /// <returns>true是移动成功 false移动失败</returns>
        private bool MoveUpOrDown(List<TreeNode> nodes, bool upOrDown)
        {
            // A null or empty list moves nothing and returns false.
            if (!(nodes?.Count > 0))
            {
                return false;
            }

            var firstNode = nodes.FirstOrDefault();
            // All nodes must share the first node's parent. Only the root has no parent, so only
            // the root is refused here.
            var parent = firstNode.Parent;
            if (parent == null)
            {
                throw new BizException("顶级节点不能移动");
            }
            foreach (var t in nodes)
            {
                if (t.Parent != parent)
                {
                    throw new BizException("移动节点须为同一级");
                }
            }

            // actionNodes is rebuilt in tree order rather than selection order, so moves happen
            // from the top down.
            var childList = parent.Nodes.Mapping(node => (TreeNode)node);
            var actionNodes = new List<TreeNode>();
            foreach (var c in childList)
            {
                if (nodes.Contains(c))
                {
                    actionNodes.Add(c);
                }
            }
            if (!upOrDown)
            {
                // Moving down processes the lowest node first, so selected neighbours shift as a
                // block instead of swapping with each other.
                actionNodes.Reverse();
            }

            //上移时顶级的节点不能进行再向上移动  下移时，最下边的节点不能向下移动
            if (upOrDown == true)
            {
                // If the first node to move is already at the edge, nothing moves at all. For
                // example, with children [A,B,C] and selection A and C, moving up returns false.
                if (actionNodes.FirstOrDefault() == childList.FirstOrDefault())
                {
                    return false;
                }
            }
            else
            {
                if (actionNodes.FirstOrDefault() == childList.LastOrDefault())
                {
                    return false;
                }
            }

            // Each node moves one place locally, and one Up or Down command with its id is sent.
            // For example, [A,B,C,D] with B and C selected moves up to [B,C,A,D]; moving down
            // instead gives [A,D,B,C].
            foreach (var node in actionNodes)
            {
                if (upOrDown == true)
                {
                    TreeNodeUtils.MoveUp(node);

                    _commandSender.Send(new UpBaoYanDanCommand
                    {
                        BaoYanDanId = ((BaoYanDanModel)node.Tag).Id
                    });
                }
                else
                {
                    TreeNodeUtils.MoveDown(node);

                    _commandSender.Send(new DownBaoYanDanCommand
                    {
                        BaoYanDanId = ((BaoYanDanModel)node.Tag).Id
                    });
                }
            }

            return true;
        }

        /// <summary>
        /// 向左移动
        /// </summary> 
        private void ToolMoveLeft_Click(object sender, EventArgs e)
        {
            // Moves the current node one level up, to become the last child of its grandparent.
            var node = MBTreeView.CurrentNode;
            if (node == null)
            {
                throw new BizException("请选择要移动的节点");
            }
            var parent = node.Parent;
            if (parent == null)
            {
                throw new BizException("顶部节点不能移动");
            }
            // Top-level templates have the root as parent and no grandparent, so they cannot move
            // further left.
            var grandparent = parent.Parent;
            if (grandparent == null)
            {
                throw new BizException("已升至最高节点");
            }

            // The grandparent is expanded after the move so the moved node stays visible.
            if (MoveUpGradeOrDownGrade(node, grandparent, true))
            {
                if (grandparent.IsExpanded == false)
                {
                    grandparent.Expand();
                }
            }
        }

        /// <summary>
        /// 向右移动
        /// </summary> 
        private void ToolMoveRight_Click(object sender, EventArgs e)
        {
            var node = MBTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }
            var parent = node.Parent;
            if (parent == null)
            {
                throw new BizException("顶部节点不能移动");
            }

            // Moves the current node one level down, to become the last child of its previous
            // sibling. That sibling may be a folder or a table; no type check is made.
            var newParent = node.PrevNode;
            if (newParent == null)
            {
                throw new BizException("已降至最尾节点");
            }

            if (MoveUpGradeOrDownGrade(node, newParent, false))
            {
                if (newParent.IsExpanded == false)
                {
                    newParent.Expand();
                }
            }
        }

        /// <summary>
        /// 向上移动
        /// </summary>
        private void ToolMoveUp_Click(object sender, EventArgs e)
        {
            this.MoveUpOrDown(MBTreeView.SelectedNodes, true);
        }

        /// <summary>
        /// 向下移动
        /// </summary>
        private void ToolMoveDown_Click(object sender, EventArgs e)
        {
            this.MoveUpOrDown(MBTreeView.SelectedNodes, false);
        }

        /// <summary>
        /// 移动节点
        /// </summary>
        /// <param name="beMoveNode">被移动节点</param>
        /// <param name="newParentNode">新父节点</param> 
        /// <param name="upOrDown">上移或下移标记</param>
        private bool MoveUpGradeOrDownGrade(TreeNode beMoveNode, TreeNode newParentNode, bool upOrDown)
        {
            // A node without a parent (the root) is never moved.
            if (beMoveNode.Parent == null)
            {
                return false;
            }

            var beMoveModel = (BaoYanDanModel)beMoveNode.Tag;
            if (upOrDown == true)
            {
                // Only the template id is sent. The server is not told the new parent; the client
                // chooses the grandparent or previous sibling itself.
                _commandSender.Send(new UpGradeBaoYanDanCommand
                {
                    BaoYanDanId = beMoveModel.Id
                });
            }
            else
            {
                _commandSender.Send(new DownGradeBaoYanDanCommand
                {
                    BaoYanDanId = beMoveModel.Id
                });
            }

            // The node is detached from its current collection and appended at the end of the new
            // parent's children.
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

            return true;
        }


        #endregion

        #region 复制和粘贴

        /// <summary>
        /// 复制菜单事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopyMenuItem_Click(object sender, EventArgs e)
        {
            // MBTreeView.SelectedNodes may hold several nodes; each one is copied with its whole
            // subtree.
            var nodes = MBTreeView.SelectedNodes;
            if (!(nodes?.Count > 0))
            {
                throw new BizException("请选择模板节点");
            }

            // A new copy replaces the previous one entirely. Only titles, types and file ids are
            // kept; cell content is fetched later, at paste time.
            _copyDatas = new List<CopyModel>();
            foreach (var node in nodes)
            {
                var m = this.GetCopyData(node);
                if (m != null)
                {
                    _copyDatas.Add(m);
                }
            }
        }

        /// <summary>
        /// Recursively snapshots a node and all its descendants. The root yields null because it
        /// has no model.
        /// </summary>
        private CopyModel GetCopyData(TreeNode node)
        {
            var bean = node.Tag as BaoYanDanModel;
            if (bean == null)
            {
                return null;
            }

            CopyModel copyData = new CopyModel
            {
                NodeType = bean.Type,
                Title = bean.Title,
                CellCloudFileId = bean.CellCloudFileId
            };

            if (node.Nodes?.Count > 0)
            {
                foreach (TreeNode n in node.Nodes)
                {
                    var m = GetCopyData(n);
                    copyData.ChildNodeDatas.Add(m);
                }
            }

            return copyData;
        }

        private void PasteMenuItem_Click(object sender, EventArgs e)
        {
            // Pasted trees go under the current node; on the root they become top-level templates.
            var node = MBTreeView.CurrentNode;
            if (node == null)
            {
                throw new BizException("请选择模板节点");
            }
            if (!(_copyDatas?.Count > 0))
            {
                throw new BizException("请先复制自建模板");
            }

            ProgressTaskForm.Start("粘贴自建模板", true, delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form form)
            {
                progressReport(-1, string.Empty);
                // Cancel is not checked inside this loop, so every copied tree is pasted once the
                // task starts.
                foreach (var m in _copyDatas)
                {
                    this.PasteCopiedData(node, m);
                }
                progressReport(100, string.Empty);
            }, null, null, null, _log, 500);
        }

        /// <summary>
        /// Each pasted template gets its own copy of the content. The content is read from the
        /// source file id and uploaded again by AddMbNode, so the new template gets a new file id
        /// rather than sharing the source's file.
        /// </summary>
        private void PasteCopiedData(TreeNode node, CopyModel copyData)
        {
            byte[] cellData = null;

            if (copyData.CellCloudFileId != null)
            {
                cellData = GetMbCellContent((long)copyData.CellCloudFileId);
            }

            // Children are pasted under the newly created node, so the copied hierarchy is rebuilt
            // with fresh server ids.
            var addNode = this.AddMbNode(node, cellData, copyData.NodeType, copyData.Title);

            if (copyData.ChildNodeDatas?.Count > 0)
            {
                foreach (var childNodeData in copyData.ChildNodeDatas)
                {
                    this.PasteCopiedData(addNode, childNodeData);
                }
            }
        }

        #endregion

        #region 从其它项目导入模板

        private void ImportFromProjectMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode currentNode = MBTreeView.CurrentNode;
            // Stays null when the current node is the root or nothing is selected; the import
            // dialog then receives no parent id.
            long? parentNodeId = null;
            if(currentNode?.Tag is BaoYanDanModel)
            {
                BaoYanDanModel baoYanDanModel = (currentNode.Tag as BaoYanDanModel);
                parentNodeId = baoYanDanModel.Id;
            }

            Form projectDialog;
            // Enterprise-mode clients pick the source project from a different dialog; both
            // dialogs return the chosen project in Tag.
            if (ClientLoginType.IsEnterpriseMode)
            {
                projectDialog = new ImportFromProject4EnterpriseForm(_commandSender, _logFactory);
            }
            else
            {
                projectDialog = new ImportFromProjectForm(_commandSender, _logFactory);
            }

            using (projectDialog)
            {
                if (projectDialog.ShowDialog(this) == DialogResult.OK)
                {
                    var project = (projectDialog.Tag as ProjectModel);
                    // The chosen project and the target parent id are passed to the template
                    // selection dialog.
                    using (var baoYanDanDialog = new SelectBaoYanDanForm(_commandSender, _eventPublisher, _logFactory, project.Id, project.Name, parentNodeId))
                    {
                        baoYanDanDialog.ShowDialog();
                        if (baoYanDanDialog.Tag != null && ((int)baoYanDanDialog.Tag) > 0)
                        {
                            // After a successful import the whole tree is reloaded from the
                            // server. The reload runs only when baoYanDanDialog puts a positive int in
                            // Tag.
                            MBTreeView.Nodes.Clear();
                            // The tree is emptied and the Shown handler runs again to rebuild it.
                            BaoYanDanMbManager_Shown(sender, e);

                            // A null Tag here means the root or no node was selected before the
                            // import, so the new root is selected and expanded.
                            if (currentNode?.Tag == null)
                            {                         
                                var rootNode = MBTreeView.Nodes[0];
                                MBTreeView.SetCurrentNode(rootNode, false);
                                rootNode.Expand();
                            }
                            else
                            {
                                // Otherwise every node in the rebuilt tree is walked to find the
                                // node whose model Id equals the old parent id. currentNode is
                                // replaced with that node, and the last match found wins.
                                foreach (TreeNode node in MBTreeView.Nodes)
                                {
                                    CollectionUtils.EachChildsDo(node, m => m.Nodes, m => {
                                        if (m.Tag is BaoYanDanModel)
                                        {
                                            BaoYanDanModel model = (m.Tag as BaoYanDanModel);
                                            if(model.Id == parentNodeId.Value)
                                                currentNode = m;
                                        }
                                    });
                                }
                                MBTreeView.SetCurrentNode(currentNode, false);
                                currentNode.Expand();
                            }
                                
                        }
                    }
                }
            }
        }

        #endregion

        #endregion

        #region 窗体设计器

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Opens the random-number settings window for the current cell.
        /// </summary>
        private Button SetRandomButton;
        private Button CellLinkSetReLinkButton;
        private Button ClearAllCellLinkButton;
        /// <summary>
        /// Read-only. UpdateCurrentCellTagName fills it with the current cell's variable name or
        /// link path.
        /// </summary>
        private TextBox CurrentCellTagNameTextBox;
        private SplitContainer CellFormLinkToolSplitContainer2;
        private Button CellLinkSetClearButton;
        private System.Windows.Forms.Label CellLinkSetLabel;
        /// <summary>
        /// This container holds the "链接" label on its left, and the inner container with the text
        /// box and link buttons on its right.
        /// </summary>
        private System.Windows.Forms.SplitContainer CellFormLinkToolSplitContainer;
        /// <summary>
        /// Hidden together with CellPanel whenever no table template is shown.
        /// </summary>
        private System.Windows.Forms.Panel ButtonPanel;
        /// <summary>
        /// Besides holding the editor, its Tag records the template whose cell is open; ShowMB and
        /// SaveMbCellIfChange both depend on it.
        /// </summary>
        private System.Windows.Forms.Panel CellPanel;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// A custom tree that exposes CurrentNode, a multi-node SelectedNodes list and a
        /// TreeNodeChanged event; the handlers above rely on all three.
        /// </summary>
        private SyroRex.WinForm.UserControls.MyTreeView MBTreeView;
        /// <summary>
        /// Context menu of the tree; its Opening handler sets which items are enabled for the
        /// current node.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip MbNodeMenu;
        private System.Windows.Forms.ToolStripMenuItem AddTableMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MBMenu_AddFolder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem MBMenu_ImportExcel;
        private System.Windows.Forms.ToolStripMenuItem MBMenu_Delete;
        private System.Windows.Forms.ToolStripMenuItem MBMenu_Rename;
        /// <summary>
        /// SetMBNodeImage and MappingRootNode choose images by the keys assigned to this list in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.ImageList MBTreeViewNodeImageList;
        /// <summary>
        /// Left panel holds the toolbar and the tree; right panel holds the editor area and the
        /// link bar.
        /// </summary>
        private SyroRex.WinForm.UserControls.SplitContainer MainSplitContainer1;
        private Button JianSetButton;
        private ToolStripMenuItem AddMutipleTableMenuItem;
        /// <summary>
        /// Holds the move-left, move-up, move-down and move-right buttons. Its designer BackColor
        /// is Transparent and is replaced in the constructor.
        /// </summary>
        private ToolStrip Tool;
        private ToolStripButton ToolMoveLeft;
        private ToolStripButton ToolMoveUp;
        private ToolStripButton ToolMoveDown;
        private ToolStripButton ToolMoveRight;
        private ToolStripButton ToolExpand;
        private ToolStripButton ToolCollapse;
        private Panel panel1;
        private ToolStripMenuItem CopyMenuItem;
        private ToolStripMenuItem PasteMenuItem;
        /// <summary>
        /// Opens the project and template selection dialogs, then rebuilds the tree after a
        /// successful import.
        /// </summary>
        private ToolStripMenuItem ImportFromProjectMenuItem;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaoYanDanMbManager));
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
            this.CopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MBMenu_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.MBMenu_Rename = new System.Windows.Forms.ToolStripMenuItem();
            this.MBTreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.MainSplitContainer1 = new SyroRex.WinForm.UserControls.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.ToolMoveLeft = new System.Windows.Forms.ToolStripButton();
            this.ToolMoveUp = new System.Windows.Forms.ToolStripButton();
            this.ToolMoveDown = new System.Windows.Forms.ToolStripButton();
            this.ToolMoveRight = new System.Windows.Forms.ToolStripButton();
            this.ToolExpand = new System.Windows.Forms.ToolStripButton();
            this.ToolCollapse = new System.Windows.Forms.ToolStripButton();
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
            this.panel1.SuspendLayout();
            this.Tool.SuspendLayout();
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
            // 
            // CellFormLinkToolSplitContainer.Panel1
            // 
            this.CellFormLinkToolSplitContainer.Panel1.Controls.Add(this.CellLinkSetLabel);
            // 
            // CellFormLinkToolSplitContainer.Panel2
            // 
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
            this.MBTreeView.Size = new System.Drawing.Size(255, 579);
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
            this.CopyMenuItem,
            this.PasteMenuItem,
            this.MBMenu_Delete,
            this.MBMenu_Rename});
            this.MbNodeMenu.Name = "ProjectContextMenuStrip";
            this.MbNodeMenu.Size = new System.Drawing.Size(161, 208);
            this.MbNodeMenu.Opening += new System.ComponentModel.CancelEventHandler(this.BaoYanMenu_Opening);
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
            // CopyMenuItem
            // 
            this.CopyMenuItem.Name = "CopyMenuItem";
            this.CopyMenuItem.Size = new System.Drawing.Size(160, 22);
            this.CopyMenuItem.Text = "复制";
            this.CopyMenuItem.Click += new System.EventHandler(this.CopyMenuItem_Click);
            // 
            // PasteMenuItem
            // 
            this.PasteMenuItem.Name = "PasteMenuItem";
            this.PasteMenuItem.Size = new System.Drawing.Size(160, 22);
            this.PasteMenuItem.Text = "粘贴";
            this.PasteMenuItem.Click += new System.EventHandler(this.PasteMenuItem_Click);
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
            this.MBTreeViewNodeImageList.Images.SetKeyName(6, "SelfBu");
            this.MBTreeViewNodeImageList.Images.SetKeyName(7, "SelfZhi");
            this.MBTreeViewNodeImageList.Images.SetKeyName(8, "SelfXiang");
            this.MBTreeViewNodeImageList.Images.SetKeyName(9, "SelfJian");
            this.MBTreeViewNodeImageList.Images.SetKeyName(10, "SelfShi");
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
            this.MainSplitContainer1.Panel1.Controls.Add(this.panel1);
            this.MainSplitContainer1.Panel1.Controls.Add(this.Tool);
            this.MainSplitContainer1.Panel1MinSize = 0;
            // 
            // MainSplitContainer1.Panel2
            // 
            this.MainSplitContainer1.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.MainSplitContainer1.Panel2.Controls.Add(this.panel2);
            this.MainSplitContainer1.Panel2.Controls.Add(this.ButtonPanel);
            this.MainSplitContainer1.Size = new System.Drawing.Size(1168, 606);
            this.MainSplitContainer1.SplitterDistance = 255;
            this.MainSplitContainer1.SplitterType = SyroRex.WinForm.UserControls.SplitContainerType.ExplorerType;
            this.MainSplitContainer1.SplitterWidth = 10;
            this.MainSplitContainer1.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.MBTreeView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 27);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(255, 579);
            this.panel1.TabIndex = 8;
            // 
            // Tool
            // 
            this.Tool.BackColor = System.Drawing.Color.Transparent;
            this.Tool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.Tool.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolMoveLeft,
            this.ToolMoveUp,
            this.ToolMoveDown,
            this.ToolMoveRight,
            this.ToolExpand,
            this.ToolCollapse});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.Tool.Size = new System.Drawing.Size(255, 27);
            this.Tool.TabIndex = 7;
            this.Tool.Text = "toolStrip1";
            // 
            // ToolMoveLeft
            // 
            this.ToolMoveLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolMoveLeft.Image = global::GarroRa.Properties.Resources.arrow_left_blue;
            this.ToolMoveLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolMoveLeft.Name = "ToolMoveLeft";
            this.ToolMoveLeft.Size = new System.Drawing.Size(24, 24);
            this.ToolMoveLeft.Text = "移左";
            this.ToolMoveLeft.ToolTipText = "选中节点移至上级";
            this.ToolMoveLeft.Click += new System.EventHandler(this.ToolMoveLeft_Click);
            // 
            // ToolMoveUp
            // 
            this.ToolMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolMoveUp.Image = global::GarroRa.Properties.Resources.arrow_up_blue;
            this.ToolMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolMoveUp.Name = "ToolMoveUp";
            this.ToolMoveUp.Size = new System.Drawing.Size(24, 24);
            this.ToolMoveUp.Text = "移上";
            this.ToolMoveUp.ToolTipText = "选中节点向上移动一个位置";
            this.ToolMoveUp.Click += new System.EventHandler(this.ToolMoveUp_Click);
            // 
            // ToolMoveDown
            // 
            this.ToolMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolMoveDown.Image = global::GarroRa.Properties.Resources.arrow_down_blue;
            this.ToolMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolMoveDown.Name = "ToolMoveDown";
            this.ToolMoveDown.Size = new System.Drawing.Size(24, 24);
            this.ToolMoveDown.Text = "移下";
            this.ToolMoveDown.ToolTipText = "选中节点向下移动一个位置";
            this.ToolMoveDown.Click += new System.EventHandler(this.ToolMoveDown_Click);
            // 
            // ToolMoveRight
            // 
            this.ToolMoveRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolMoveRight.Image = global::GarroRa.Properties.Resources.arrow_right_blue;
            this.ToolMoveRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolMoveRight.Name = "ToolMoveRight";
            this.ToolMoveRight.Size = new System.Drawing.Size(24, 24);
            this.ToolMoveRight.Text = "移右";
            this.ToolMoveRight.ToolTipText = "选中节点移至下级";
            this.ToolMoveRight.Click += new System.EventHandler(this.ToolMoveRight_Click);
            // 
            // ToolExpand
            // 
            this.ToolExpand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolExpand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolExpand.Name = "ToolExpand";
            this.ToolExpand.Size = new System.Drawing.Size(23, 24);
            this.ToolExpand.Text = "toolStripButton7";
            this.ToolExpand.ToolTipText = "展开节点";
            this.ToolExpand.Visible = false;
            // 
            // ToolCollapse
            // 
            this.ToolCollapse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolCollapse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolCollapse.Name = "ToolCollapse";
            this.ToolCollapse.Size = new System.Drawing.Size(23, 24);
            this.ToolCollapse.Text = "toolStripButton6";
            this.ToolCollapse.ToolTipText = "折叠节点";
            this.ToolCollapse.Visible = false;
            // 
            // BaoYanDanMbManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1284, 661);
            this.Controls.Add(this.MainSplitContainer1);
            this.MinimizeBox = false;
            this.Name = "BaoYanDanMbManager";
            this.ShowIcon = false;
            this.Text = "模板管理:  报验单";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelfMbManageForm_FormClosing);
            this.Shown += new System.EventHandler(this.BaoYanDanMbManager_Shown);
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
            this.MainSplitContainer1.Panel1.PerformLayout();
            this.MainSplitContainer1.Panel2.ResumeLayout(false);
            this.MainSplitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
