/*
 * Lists the examples attached to a selected template node and shows the chosen example's workbook
 * read-only in a cell control that is created on first use. LoadDataCommand sets the node and an
 * optional receiver callback, then LoadData fills the tree with official examples, space-self
 * examples or both. Changing the selection loads that example's cell data on a progress-task
 * worker and shows it on the UI thread. A double-click hands a lazy data getter to
 * ShowAddTableCommand, and managers can delete space-self examples. Adding, deleting or reloading
 * examples publishes a LoadLiEvent with the current tree node count.
 */
using SyroRex.Bus;
using SyroRex.Logging;
using SyroRex.WinForm.Forms;
using GarroRa.Commands.Apis.MbExample;
using GarroRa.Commands.Apis.SpaceSelfExample;
using GarroRa.Commands.InfoCells;
using GarroRa.Commands.InfoChangedCells;
using GarroRa.Commands.Lis;
using GarroRa.Commands.Mbs;
using GarroRa.Commands.UnitProjects;
using GarroRa.Events.Lis;
using GarroRa.Frames;
using GarroRa.Models;
using GarroRa.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SyroRex.Utils;
using SyroRex.Securitys;
using System.Net;
using AxCELL50LibU;
using NortaNia;
using SyroRex.Extensions;
using System.Threading;

namespace GarroRa.Forms
{
    public partial class LiForm : Form, ICommandHandler<LoadDataCommand>,ICommandHandler<GarroRa.Commands.Lis.AddSpaceSelfExampleCommand>
    {
        /// <summary>
        /// Command bus for every fetch and side effect. It is called on the UI thread and from
        /// progress-task worker lambdas alike.
        /// </summary>
        private ICommandSender _commandSender;

        private IEventPublisher _eventPublisher;

        private ILogFactory _logFactory;

        private ILog _log;

        /// <summary>
        /// The node whose examples are listed. Handle(LoadDataCommand) compares against it to skip
        /// reloads, and Handle(AddSpaceSelfExampleCommand) uses it to decide whether new examples
        /// go into the visible tree.
        /// </summary>
        private UniteMbNodeModel _mbNode;

        /// <summary>
        /// Supplied by each LoadDataCommand. While it is null the load button is disabled and
        /// LoadLiToolButton_Click does nothing.
        /// </summary>
        private Action<byte[]> _receiveCellAction;

        /// <summary>
        /// Stays null until InitCellIfNot first runs, which happens when an example is first shown,
        /// so the load button click checks for null.
        /// </summary>
        private AxCell Cell;

        private bool _cellInited;

        /// <summary>
        /// The logger is created before InitializeComponent, so it exists before any designer-wired
        /// handler can fire.
        /// </summary>
        public LiForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory) 
        {
            this._commandSender = commandSender;
            this._eventPublisher = eventPublisher;
            this._logFactory= logFactory;
            _log = logFactory.Create<LiForm>();
            InitializeComponent();
        }

        #region 私有方法

        /// <summary>
        /// Sets the "li" image key, a key the designer gives to an image list entry. Tag holds the
        /// model so that handlers can tell the two example kinds apart by type.
        /// </summary>
        private TreeNode MappingExampleNode(MbExampleModel info)
        {
            TreeNode modelNode = new TreeNode();
            modelNode.Text = info.Title;
            modelNode.Name = info.Id.ToString();
            modelNode.Tag = info;
            modelNode.ImageKey = "li";
            modelNode.SelectedImageKey = "li";
            return modelNode;
        }
         /// <summary>
         /// Same mapping for space-self examples, using the "kongli" image key so they look
         /// different from official ones in the tree.
         /// </summary>
         private TreeNode MappingSpaceSelfExampleNode(SpaceSelfExampleModel info)
        {
            TreeNode modelNode = new TreeNode();
            modelNode.Text = info.Title;
            modelNode.Name = info.Id.ToString();
            modelNode.Tag = info;
            modelNode.ImageKey = "kongli";
            modelNode.SelectedImageKey = "kongli";
            return modelNode;
        }

        /// <summary>
        /// Clears the tree and hides the cell panel first, so the previous node's workbook does not
        /// stay visible. Official examples load only when OfficialMb is set, and space-self ones
        /// load for any node type except MbName, so both kinds can be listed with official examples
        /// first. A null node leaves the tree empty.
        /// </summary>
        private void LoadData(UniteMbNodeModel mbNode)
        {
            LiTreeView.Nodes.Clear();
            CellPanel.Visible = false;
            if (mbNode != null)
            {
                if (mbNode.OfficialMb)
                {
                    MbNodeModel node = _commandSender.SendAndGetResult<MbNodeModel, GetOfficialMbNodeCommand>(new GetOfficialMbNodeCommand() { MbNodeId = mbNode.Id }, m => m.ReturnNode);
                    // The null-conditional comparison is false when node or Examples is null, so
                    // either case adds nothing.
                    if (node?.Examples?.Count > 0)
                    {
                        foreach (var item in node.Examples)
                        {
                            TreeNode exampleNode = MappingExampleNode(item);
                            LiTreeView.Nodes.Add(exampleNode);
                        }
                    }
                }
                if (mbNode.NodeType != MbNodeType.MbName)
                {
                    var spaceSelfExamples =  _commandSender.SendAndGetResult<List<SpaceSelfExampleModel>, GetSpaceSelfExampleListCommand>(new GetSpaceSelfExampleListCommand() { MbNodeId = mbNode.Id }, m => m.ReturnExamples);
                    if (spaceSelfExamples?.Count > 0)
                    {
                        foreach (var item in spaceSelfExamples)
                        {
                            TreeNode exampleNode = MappingSpaceSelfExampleNode(item);
                            LiTreeView.Nodes.Add(exampleNode);
                        }
                    }
                }
            }
            // The count is published even when it is zero, including for a null node.
            var amount = LiTreeView.Nodes.Count;
            _eventPublisher.Publish(new LoadLiEvent() { LiAmount = amount, DateTime=DateTime.Now});
        }

        /// <summary>
        /// Checks the local file cache by fileId first and decrypts a hit. On a miss it downloads
        /// from fileUrl, stores a V2-encrypted copy through SaveFileDataCommand so later calls hit
        /// the cache, and returns DecryptCell of the downloaded bytes.
        /// </summary>
        private byte[] GetFileData(long fileId, string fileUrl) 
        {
            byte[] fileData = _commandSender.SendAndGetResult<byte[], GetFileDataCommand>(new GetFileDataCommand() { FileId = fileId }, m => m.ReturnFileData);
            if(fileData!=null)
                return SecurityHelper.DecryptCell(fileData);
            else
            {
                using (WebClient client = new WebClient())
                {
                    // DownloadData throws on network failure and nothing here catches it, so the
                    // exception reaches the caller, such as the progress task given _log.
                    fileData = client.DownloadData(fileUrl);
                }
                if (fileData == null)
                    return null;
                else
                {
                    _commandSender.Send(new SaveFileDataCommand() { FileId = fileId, FileData = SecurityHelper.EncryptCell(fileData, SecurityHelper.EncryptCellVersion.V2) });
                    return SecurityHelper.DecryptCell(fileData);
                }
            }
        }
        
        #endregion



        #region 事件处理

        /// <summary>
        /// The callback is replaced on every command, even when the node is unchanged. A reload
        /// happens only if Id or OfficialMb differs. For example, the same Id 5 switching
        /// OfficialMb from true to false reloads, while repeating Id 5 with the same flag does not.
        /// </summary>
        public void Handle(LoadDataCommand command)
        {
            this._receiveCellAction = command.ReceiveLiCellAction;
            if (this._mbNode?.Id != command.MbNode?.Id || this._mbNode?.OfficialMb != command.MbNode?.OfficialMb)
            {
                this._mbNode = command.MbNode;
                this.Invoke(() =>
                {
                    LoadData(this._mbNode);
                });
            }
            // Invoke runs this on the UI thread, so button state follows the latest callback
            // wherever the command was handled.
            this.Invoke(() => {
                this.LoadLiToolButton.Enabled = this._receiveCellAction != null;
            });
        }
        /// <summary>
        /// Runs inside a progress form. It polls GetFileCountCommand once a second until the count
        /// is zero or less, then creates each space-self example in turn. The completion callback
        /// publishes the updated node count.
        /// </summary>
        public void Handle(GarroRa.Commands.Lis.AddSpaceSelfExampleCommand command)
        {
            ProgressTaskForm.Start("正在上传空间示例...", false, (progressReport, checkCancel, form) =>
            {
                progressReport(0, "");
                var amount = 0;
                // Because this is a do-while, there is always at least one one-second wait, even
                // when the count is already zero.
                do
                {
                    Thread.Sleep(1000);
                    amount = _commandSender.SendAndGetResult<int, GetFileCountCommand>(new GetFileCountCommand(), m => m.ReturnAmount);
                } while (amount > 0);
                var j = 0;
                var infos = command.Infos;
                var count = infos.Count;
                foreach (var info in infos)
                {
                    var example = _commandSender.SendAndGetResult<SpaceSelfExampleModel, GarroRa.Commands.Apis.SpaceSelfExample.AddSpaceSelfExampleCommand>(new GarroRa.Commands.Apis.SpaceSelfExample.AddSpaceSelfExampleCommand() { InfoId = info.Id }, m=>m.ReturnExample);
                    // Examples for other nodes are still created on the server but are not added
                    // to this tree.
                    if (_mbNode != null && info.MbNodeId == _mbNode.Id)
                    {
                        TreeNode node = MappingSpaceSelfExampleNode(example);
                        this.Invoke(() => {
                            LiTreeView.Nodes.Add(node);
                        });
                    }
                    j++;
                    // Progress reports item j of count, for example 2 of 4 after the second
                    // example, and the loop ends by forcing 100.
                    progressReport(NumberUtils.GetPercentage(j, count), "");
                }
                progressReport(100, "");
            }, form => {
                var amount = this.LiTreeView.Nodes.Count;
                _eventPublisher.Publish(new LoadLiEvent() { LiAmount = amount, DateTime = DateTime.Now });
            }, null, null, _log);

        }

        /// <summary>
        /// BeginInit and EndInit bracket adding the ActiveX control and docking it, and
        /// registration happens after EndInit. The flag makes repeat calls do nothing. Both callers
        /// run this inside Invoke, on the UI thread.
        /// </summary>
        private void InitCellIfNot()
        {
            if (!_cellInited)
            {
                this.Cell = new AxCell();
                ((System.ComponentModel.ISupportInitialize)(this.Cell)).BeginInit();
                this.CellPanel2.Controls.Add(this.Cell);
                this.Cell.Dock = System.Windows.Forms.DockStyle.Fill;
                ((System.ComponentModel.ISupportInitialize)(this.Cell)).EndInit();
                NortaNia.CellUtils.Register(Cell);
                this._cellInited = true;
            }
        }
        /// <summary>
        /// The cell data is fetched on the worker. Showing the panel, creating the control, loading
        /// content and locking the workbook then happen together on the UI thread.
        /// </summary>
        private void ShowExampleCell(MbExampleModel example)
        {
            ProgressTaskForm.Start("加载示例表格", false, (progressReport, checkCancel, form) =>
            {
                 byte[] cellData = _commandSender.SendAndGetResult<byte[], GetMbCellDataCommand>(
                     new GetMbCellDataCommand() { CellInfoId = example.CellInfoId }, m => m.ReturnCellData);
                this.Invoke(() =>
                {
                    CellPanel.Visible = true;
                    this.InitCellIfNot();
                    NortaNia.CellUtils.SetContent(this.Cell, cellData);
                    Cell.WorkbookReadonly = true;
                });
            }, null, null, null, _log);
        }

        /// <summary>
        /// Same display path as ShowExampleCell, but the data comes from GetFileData, so it may be
        /// read from the cache or downloaded.
        /// </summary>
        private void ShowSpaceSelfExampleCell(SpaceSelfExampleModel example)
        {
            ProgressTaskForm.Start("加载示例表格", false, (progressReport, checkCancel, form) =>
            {

                byte[] cellData = GetFileData(example.CellInfoId, example.CellInfoUrl);
                this.Invoke(() =>
                {
                    CellPanel.Visible = true;
                    this.InitCellIfNot();
                    NortaNia.CellUtils.SetContent(this.Cell, cellData);
                    Cell.WorkbookReadonly = true;
                });
            }, null, null, null, _log);
        }

        
        #endregion

        /// <summary>
        /// The cell panel stays hidden until an example is selected. The delete item starts visible
        /// only for managers, and the context menu's Opening handler then refines that per node.
        /// </summary>
        private void LiForm_Shown(object sender, EventArgs e)
        {
            CellPanel.Visible = false;
            this.DelSpaceSelfExampleMenuItem.Visible = ClientLoginType.IsManager;
        }

        /// <summary>
        /// Dispatches on the Tag type. Nodes with a null or other Tag change nothing, so the
        /// previous workbook stays shown.
        /// </summary>
        private void LiTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            if (node.Tag != null)
            {
                if (node.Tag is MbExampleModel)
                {
                    MbExampleModel example = (MbExampleModel)node.Tag;
                    ShowExampleCell(example);
                }
                else if (node.Tag is SpaceSelfExampleModel)
                {
                    SpaceSelfExampleModel example = (SpaceSelfExampleModel)node.Tag;
                    ShowSpaceSelfExampleCell(example);
                }
            }
        }

        /// <summary>
        /// Read-only logins are blocked here as well as on double-click.
        /// </summary>
        private void LoadLiToolButton_Click(object sender, EventArgs e)
        {
            if (ClientLoginType.ReadOnly)
            {
                return;
            }
            if (this._receiveCellAction != null && this.Cell != null)
            {
                // The workbook is made writable only while its content is read, then set back to
                // read-only before the bytes go to the callback.
                Cell.WorkbookReadonly = false;
                byte[] inputdata = CellUtils.GetContent(Cell);
                Cell.WorkbookReadonly = true;
                this._receiveCellAction(inputdata);
            }
        }

        /// <summary>
        /// GetCellDataFunc is a lambda, so cell data is fetched only when the ShowAddTableCommand
        /// handler calls it, not on the double-click itself.
        /// </summary>
        private void LiTreeView_TreeNodeDoubleClick(TreeNode node, EventArgs args)
        {
            if (ClientLoginType.ReadOnly)
            {
                return;
            }
            if (node.Tag != null)
            {
                if (node.Tag is MbExampleModel)
                {
                    MbExampleModel example = (MbExampleModel)node.Tag;
                    _commandSender.Send(new ShowAddTableCommand()
                    {
                        GetCellDataFunc = () =>
                        {
                            return _commandSender.SendAndGetResult<byte[], GetMbCellDataCommand>(
                               new GetMbCellDataCommand() { CellInfoId = example.CellInfoId },
                               m => m.ReturnCellData);
                        },
                        FillAllProjectInfo = true
                    });
                }
                else if (node.Tag is SpaceSelfExampleModel)
                {
                    SpaceSelfExampleModel example = (SpaceSelfExampleModel)node.Tag;
                    _commandSender.Send(new ShowAddTableCommand()
                    {
                        GetCellDataFunc = () =>
                        {
                          return GetFileData(example.CellInfoId, example.CellInfoUrl);
                        },
                        FillAllProjectInfo = true
                    });
                }
            }
        }



        /// <summary>
        /// Uses the tree's multi-selection. After confirmation, each space-self example is deleted
        /// on the worker and its node is removed on the UI thread.
        /// </summary>
        private void DelSpaceSelfExampleMenuItem_Click(object sender, EventArgs e)
        {
            List<TreeNode> nodes = this.LiTreeView.SelectedNodes;
            if (!(nodes?.Count > 0))
                return;
            if (MessageBox.Show(this, "确定要删除选中的节点?", "提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            ProgressTaskForm.Start("正在删除空间示例...", false, (progressReport, checkCancel, form) =>
            {
                progressReport(0, "");
                var j = 0;
                var amount = nodes.Count;
                foreach (TreeNode node in nodes)
                {
                    // Nodes that are not space-self examples are skipped but still counted in
                    // progress, so the bar still reaches the total.
                    if (node.Tag == null) { continue; }
                    if (node.Tag is SpaceSelfExampleModel)
                    {
                        SpaceSelfExampleModel example = (SpaceSelfExampleModel)node.Tag;
                        bool result = _commandSender.SendAndGetResult<bool, DeleteSpaceSelfExampleCommand>(new DeleteSpaceSelfExampleCommand() { ExampleId = example.Id }, m => true);
                        this.Invoke(() => {
                            node.Remove();
                        });
                    }
                    j++;
                    progressReport(NumberUtils.GetPercentage(j, amount), "");
                }
                progressReport(100, "");
            }, form =>
            {
                var amount = this.LiTreeView.Nodes.Count;
                _eventPublisher.Publish(new LoadLiEvent() { LiAmount = amount, DateTime = DateTime.Now });
            }, null, null, _log);
        }

        /// <summary>
        /// An empty click position cancels the menu. For managers the delete item shows only on
        /// space-self nodes. For other users it keeps the hidden state set in LiForm_Shown.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var node = this.LiTreeView.CurrentNode;
            if (node == null)
            {
                e.Cancel = true;
            }
            else if (ClientLoginType.IsManager)
            {
                if (node.Tag is SpaceSelfExampleModel)
                {
                    this.DelSpaceSelfExampleMenuItem.Visible = true;
                }
                else
                {
                    this.DelSpaceSelfExampleMenuItem.Visible = false;
                }
            }
        }
    }
}
