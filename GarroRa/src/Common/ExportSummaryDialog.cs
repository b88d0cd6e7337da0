/*
 * Shows a checkable tree of form records, builds a paged ledger from the ticked ones in a
 * spreadsheet control, and saves that ledger as an Excel file. When the dialog is shown, the
 * control is registered, the tree is bound from the supplied node list, and the empty ledger
 * template is loaded. The selection helpers and the AfterCheck handler only change the tick state
 * of tree nodes. A build reads each ticked user form through the command sender and the cell
 * content callback. It then reloads the template, fills the header tags, copies page sheets and
 * writes one row per form. The control's content is the state that the build, cancel and export
 * buttons share.
 */
using i2p = iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Collections;
using SyroRex;
using NC = SyroRex;
using SyroRex.Unities;
using SyroRex.Models;
using SyroRex.Logging;
using SyroRex.Bus;
using SyroRex.Exceptions;
using SyroRex.Extensions;
using SyroRex.Services;
using SyroRex.Utils;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.UserControls;
using SyroRex.WinForm.Extensions;
using NYApp = NYAppCommonV2;
using GarroRa.Services;
using GarroRa.Models;
using GarroRa.Commands.UnitProjects;
using GarroRa.Commands.CodeSchemes;
using GarroRa.Commands.Import;
using GarroRa.Events.WebReadEvents;
using GarroRa.Forms.Builder;
using GarroRa.Plugins;
using GarroRa.Repositories.D;
using GarroRa.Repositories.F;
using GarroRa.Utils;
using AxCELL50LibU;
using NortaNia.Models;
using SyroRex.Delegates;
using NortaNia;
using C2 = NYAppCell;
using NYAppCell.Links;
using NYAppCell.CellVars;
using SyroRex.WinForm.Forms;
using System.Xml.Linq;
using System.IO;
using System.Diagnostics;
using SyroRex.Messages.UnitProjects;
using GarroRa.Commands.Mbs;
using GarroRa.Events.CommonEvents;

namespace GarroRa.Forms.Common
{
    /// <summary>
    /// 导出台账对话框
    /// </summary>
    public class ExportSummaryDialog : DialogBase
    {
        /// <summary>
        /// 台账数据
        /// </summary>
        public class NodeModel
        {
            /// <summary>
            /// 节点类型
            /// </summary>
            public MbNodeType NodeType { get; set; }

            /// <summary>
            /// 信息ID
            /// </summary>
            public long Id { get; set; }

            /// <summary>
            /// 节点标题
            /// </summary>
            public string Title { get; set; }

            /// <summary>
            /// 表格单元文件ID
            /// </summary>
            public long TableCellFileId { get; set; }

            /// <summary>
            /// 报验单单元文件ID
            /// </summary>
            public long? BaoYanCellFileId { get; set; }

            /// <summary>
            /// 原始记录单元文件ID
            /// </summary>
            public long? YuanShiCellFileId { get; set; }

            /// <summary>
            /// 结构化数据ID
            /// </summary>
            public long? XmlTemplateId { get; set; }

            /// <summary>
            /// 是否选中
            /// </summary>
            public bool Checked { get; set; }

            /// <summary>
            /// 是否用户节点
            /// </summary>
            public bool IsUser { get; set; }

            /// <summary>
            /// 子节点
            /// </summary>
            public List<NodeModel> ChildNodes { get; set; }

            /// <summary>
            /// ChildNodes starts as an empty list, so a new node has no children rather than null
            /// ones.
            /// </summary>
            public NodeModel()
            {
                // A node whose IsUser stays false is drawn with the folder image and is never
                // collected as a ledger row, whatever its NodeType is.
                this.Id = 0;
                this.Checked = false;
                this.IsUser = false;
                this.ChildNodes = new List<NodeModel>();
            }
        }

        /// <summary>
        /// Used only during a build, first to fetch each form's record and then to fetch the
        /// template node named by that record.
        /// </summary>
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        /// <summary>
        /// Supplies the logger that the build hands to the progress form.
        /// </summary>
        private ILogFactory _logFactory;
        /// <summary>
        /// These are the root nodes bound into the tree when the dialog is shown. Each node's
        /// Checked value sets its first tick state, and its ChildNodes become nested tree nodes.
        /// </summary>
        private List<NodeModel> _infos;
        /// <summary>
        /// Called once per ticked form with the record Id, InfoCellFileType.Table and the table
        /// cell file Id. Its result is loaded into the scratch cell so the report date can be read.
        /// </summary>
        private XFunc<byte[], long, InfoCellFileType, long> _getCellContentFunc;
        /// <summary>
        /// Called with each template link's Note during a build. The returned text replaces that
        /// cell, and null leaves the cell as it is.
        /// </summary>
        private XFunc<string, string> _getTagValue;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="commandSender">命令发送器</param>
        /// <param name="eventPublisher">事件发布器</param>
        /// <param name="logFactory">日志工厂</param>
        /// <param name="infos"></param>
        public ExportSummaryDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory,
            List<NodeModel> infos, XFunc<byte[], long, InfoCellFileType, long> getCellContentFunc, XFunc<string, string> getTagValue)
        {
            this._commandSender = commandSender;
            this._eventPublisher = eventPublisher;
            this._logFactory = logFactory;
            this._infos = infos;
            this._getCellContentFunc = getCellContentFunc;
            this._getTagValue = getTagValue;
            // Controls are created here, but the tree and the template stay empty until the Shown
            // event.
            InitializeComponent();
            // Help is turned on for the dialog, while OnHelpButtonClicked cancels the help
            // button's default action.
            this.helpProvider1.SetShowHelp(this, true);
        }

        /// <summary>
        /// 绑定项目树
        /// </summary>
        private void BindProjectTree()
        {
            // Clearing first makes a second bind replace the tree instead of adding a second copy
            // of every root.
            this.ProjectTreeListView.Nodes.Clear();

            foreach (NodeModel printNode in _infos)
            {
                TreeNode item = new TreeNode(printNode.Title);
                // The tag carries the NodeModel itself. The selection and build code cast it back,
                // so every node in this tree must hold one.
                item.Tag = printNode;
                // The node name is "pdf_" plus the record Id, for example "pdf_42".
                item.Name = "pdf_" + printNode.Id.ToString();

                // Non-user nodes always get the folder image. User nodes use their node type name
                // as the key, so the image list must hold a key with that exact name.
                string imageKey = printNode.IsUser ? printNode.NodeType.ToString() : MbNodeType.Folder.ToString();
                item.ImageKey = imageKey;
                item.SelectedImageKey = imageKey;
                // The tick state comes from the model, so nodes the caller marked Checked start
                // ticked and are built unless the user clears them.
                item.Checked = printNode.Checked;

                this.ProjectTreeListView.Nodes.Add(item);

                // A null ChildNodes list compares as not greater than 0, so leaves and null lists
                // both skip the recursion.
                if (printNode.ChildNodes?.Count > 0)
                {
                    // Children are added only after their parent is in the tree, and the recursion
                    // reaches any depth.
                    BindProjectTree2(item, printNode);
                }

                // Expanding after the children are added leaves the whole tree open when it first
                // appears.
                item.Expand();
            }
        }

        /// <summary>
        /// 绑定项目树
        /// </summary>
        /// <param name="treeItem"></param>
        /// <param name="parentPrintNode"></param>
        private void BindProjectTree2(TreeNode treeItem, NodeModel parentPrintNode)
        {
            // Repeats the root loop for one parent's children, adding them to that parent's node
            // instead of to the view. A change to how nodes are built must therefore be made in
            // both places.
            foreach (NodeModel printNode in parentPrintNode.ChildNodes)
            {
                TreeNode item = new TreeNode(printNode.Title);
                item.Tag = printNode;
                item.Name = "pdf_" + printNode.Id.ToString();

                string imageKey = printNode.IsUser ? printNode.NodeType.ToString() : MbNodeType.Folder.ToString();
                item.ImageKey = imageKey;
                item.SelectedImageKey = imageKey;
                item.Checked = printNode.Checked;

                treeItem.Nodes.Add(item);

                if (printNode.ChildNodes?.Count > 0)
                {
                    BindProjectTree2(item, printNode);
                }

                item.Expand();
            }
        }
        /// <summary>
        /// 更新选择按钮状态
        /// </summary>
        private void UpdateSelectButtonStatus()
        {
            //默认
            MenuItemSelectLevel.Enabled = false;
            MenuItemSelectChild.Enabled = false;
            MenuItemSelectAll.Enabled = true;
            MenuItemUnSelectLevel.Enabled = false;
            MenuItemUnSelectChild.Enabled = false;
            MenuItemUnSelectAll.Enabled = true;

            // Each menu item has a matching toolbar button, and both sets get the same enabled
            // state.
            SelectLevelButton.Enabled = false;
            SelectChildButton.Enabled = false;
            SelectAllButton.Enabled = true;
            UnSelectLevelButton.Enabled = false;
            UnSelectChildButton.Enabled = false;
            UnSelectAllButton.Enabled = true;

            // Level actions need a current node, and child actions also need that node to have
            // children. Select all and unselect all are always enabled.
            TreeNode item = ProjectTreeListView.CurrentNode;
            if(item != null)
            {
                MenuItemSelectLevel.Enabled = true;
                MenuItemUnSelectLevel.Enabled = true;

                SelectLevelButton.Enabled = true;
                UnSelectLevelButton.Enabled = true;

                if (item.Nodes.Count > 0)
                {
                    MenuItemSelectChild.Enabled = true;
                    MenuItemUnSelectChild.Enabled = true;

                    SelectChildButton.Enabled = true;
                    UnSelectChildButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 选中下级节点
        /// </summary>
        /// <param name="check"></param>
        private void SelectChild(bool check)
        {
            // Acts on the highlighted current node, not on the ticked nodes.
            TreeNode current = ProjectTreeListView.CurrentNode;
            if(current != null)
            {
                // Every descendant is set, but the current node keeps its own state.
                current.EachChildsDo(n => n.Nodes, n => n.Checked = check);
            }
        }

        /// <summary>
        /// 选中同级节点
        /// </summary>
        /// <param name="check"></param>
        private void SelectLevel(bool check)
        {
            TreeNode current = ProjectTreeListView.CurrentNode;
            // Only nodes with a parent are handled. A root node changes nothing here, and neither
            // do its sibling roots.
            if (current != null && current.Parent != null)
            {
                TreeNode parent = current.Parent;
                // Every child of the parent is set, including the current node.
                parent.Nodes.Mapping(m => (TreeNode)m).EachDo(n => n.Checked = check);
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="check"></param>
        private void SelectAll(bool check)
        {
            // Each root is set along with all of its descendants.
            foreach(TreeNode item in ProjectTreeListView.Nodes)
            {
                item.EachChildsDo(n => n.Nodes, n => n.Checked = check);
                // The root is set after its descendants. That assignment raises AfterCheck, which
                // sets the descendants to the same state once more.
                item.Checked = check;
            }
        }

        /// <summary>
        /// 获取选中的表格节点
        /// </summary>
        /// <returns></returns>
        private IList<TreeNode> GetSelectedTableNodes()
        {
            // Only ticked nodes that are user nodes and not folders are collected. Ticked folders
            // and non-user nodes never become ledger rows.
            List<TreeNode> nodes = new List<TreeNode>();
            // Roots are visited in tree order, and each root's hits are added before the next root
            // is visited.
            foreach(TreeNode rootNode in ProjectTreeListView.Nodes)
            {
                // Roots are tested on their own because the descendant search below does not
                // include the root itself.
                if(rootNode.Checked)
                {
                    // The cast holds because every tree node gets a NodeModel tag when the tree is
                    // bound.
                    NodeModel rootNodeModel = (NodeModel)rootNode.Tag;
                    if(rootNodeModel.NodeType != MbNodeType.Folder && rootNodeModel.IsUser)
                    {
                        nodes.Add(rootNode);
                    }
                }

                // GetChilds walks the root's descendants through Nodes. FindAll then keeps only
                // ticked user nodes that are not folders, which is the same test used for the
                // root.
                var children = rootNode.GetChilds(m => m.Nodes.Mapping(m2 => (TreeNode)m2)).FindAll(m =>
                {
                    var nodeModel = (NodeModel)m.Tag;
                    return m.Checked && nodeModel.NodeType != MbNodeType.Folder && nodeModel.IsUser;
                });
                if(children.HasLength())
                {
                    nodes.AddRange(children);
                }                
            }

            return nodes;
        }

        /// <summary>
        /// 显示事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportSummaryDialog_Shown(object sender, EventArgs e)
        {
            // The control is registered before the tree is bound and the empty ledger template is
            // loaded.
            this.BuildCell.Register();

            this.BindProjectTree();

            // The gctz resource is the ledger template, and both the build and the cancel button
            // load the same resource again.
            this.BuildCell.SetContent(Properties.Resources.gctz);
        }

        /// <summary>
        /// 下级全选菜单点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemSelectChild_Click(object sender, EventArgs e)
        {
            this.SelectChild(true);
        }

        /// <summary>
        /// 同级全选菜单点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemSelectLevel_Click(object sender, EventArgs e)
        {
            this.SelectLevel(true);
        }

        /// <summary>
        /// 全选菜单点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemSelectAll_Click(object sender, EventArgs e)
        {
            this.SelectAll(true);
        }

        /// <summary>
        /// 取消下级选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemUnSelectChild_Click(object sender, EventArgs e)
        {
            this.SelectChild(false);
        }

        /// <summary>
        /// 取消同级选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemUnSelectLevel_Click(object sender, EventArgs e)
        {
            this.SelectLevel(false);
        }

        /// <summary>
        /// 取消全部选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemUnSelectAll_Click(object sender, EventArgs e)
        {
            this.SelectAll(false);
        }

        /// <summary>
        /// Runs when the current node changes, so the level and child actions are enabled to fit
        /// the new node.
        /// </summary>
        private void ProjectTreeListView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            this.UpdateSelectButtonStatus();
        }

        /// <summary>
        /// The designer wires SelectChildButton to this handler, so the handler's name does not
        /// follow the button's name.
        /// </summary>
        private void SelectAllChildButton_Click(object sender, EventArgs e)
        {
            this.SelectChild(true);
        }

        private void UnSelectChildButton_Click(object sender, EventArgs e)
        {
            this.SelectChild(false);
        }
        private void SelectLevelButton_Click(object sender, EventArgs e)
        {
            this.SelectLevel(true);
        }

        private void UnSelectLevelButton_Click(object sender, EventArgs e)
        {
            this.SelectLevel(false);
        }
        private void SelectAllButton_Click(object sender, EventArgs e)
        {
            this.SelectAll(true);
        }

        private void UnSelectAllButton_Click(object sender, EventArgs e)
        {
            this.SelectAll(false);
        }

        protected override void OnHelpButtonClicked(CancelEventArgs e)
        {
            // The default help-button handling is cancelled.
            e.Cancel = true;
        }

        protected override bool HandleEnterKey
        {
            get
            {
                return false;
            }
        }



        /// <summary>
        /// Setting Checked in code also raises AfterCheck. This cascade therefore also runs for
        /// each node the selection helpers change, and again for each descendant it changes itself.
        /// </summary>
        private void ProjectTreeListView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Ticking or unticking a node gives every descendant the same state.
            e.Node.EachChildsDo(n => n.Nodes, n => n.Checked = e.Node.Checked);
        }
        /// <summary>
        /// 复制一个Sheet，并绑定区域和链接
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="fromSheet"></param>
        /// <param name="toSheet"></param>
        private void CopySheet(AxCell cell, int fromSheet, int toSheet)
        {
            //1.使用局部变量和遍历，暂存变量和链接
            Dictionary<string, CellPosition> varCellDic = new Dictionary<string, CellPosition>();
            // Vars are split by type because cell vars are saved as a single position and area
            // vars as a range, and each kind is defined again with its own call.
            Dictionary<string, CellArea> varAreaDic = new Dictionary<string, CellArea>();
            List<VarInfo> varInfos = cell.GetAllVars();
            foreach (var item in varInfos)
            {
                if (item.Type == VarType.Cell)
                {
                    //取得单元格对应的sheet 如果和被覆盖的相同。 则记住变量和单元格位置
                    CellPosition position = cell.GetCellPositionByCellVar(item.Name);                    
                    // A var with no position gives a null Sheet, which never equals fromSheet, so
                    // that var is skipped.
                    if (position?.Sheet == fromSheet)
                    {
                        // Only vars on the source sheet are saved. Vars on other sheets keep the
                        // positions they already have.
                        varCellDic.Add(item.Name, position);
                    }
                }
                else if (item.Type == VarType.Area)
                {
                    //取得区域对应的sheet 如果和被覆盖的相同。 则记住变量和区域位置
                    CellArea area = cell.GetAreaVarArea(item.Name);                    
                    if (area?.Sheet == fromSheet)
                    {
                        varAreaDic.Add(item.Name, area);
                    }
                }
            }

            //2.复制sheet
            cell.InsertSheet(toSheet, 1);
            // The only caller passes fromSheet 0 and toSheet 1, 2 and so on, so the target index
            // always lies after the source.
            cell.CopySheet(toSheet, fromSheet);

            //4.由于变量在复制中维护， 因此在复制后设置变量位置
            foreach (string item in varCellDic.Keys)
            {
                // Each saved var is defined again at its saved position, which is on the source
                // sheet. After a copy, the vars therefore still name cells on page 1.
                cell.DefineCellVar(item, varCellDic[item]);
            }
            foreach (string item in varAreaDic.Keys)
            {
                cell.DefineAreaVar(item, varAreaDic[item]);
            }

            //5.复制链接
            var links = cell.GetCellLinkModels();
            foreach (var item in links)
            {
                // Every link on the source sheet is set again at the same column and row on the
                // new sheet, so the copy keeps the links of the original.
                if (item.Sheet == fromSheet)
                {
                    cell.SetLinkModel(new CellPosition() { Col = item.Col, Row = item.Row, Sheet = toSheet }, item);
                }
            }
        }

        /// <summary>
        /// 生成台账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BuildSummaryButton_Click(object sender, EventArgs e)
        {
            // Ledger rows follow the order returned here, which is each root followed by its
            // checked descendants.
            var nodes = this.GetSelectedTableNodes();
            if(!nodes.HasLength())
            {
                // Nothing is built when no form is ticked. The BizException ends the click before
                // the progress form starts.
                throw new BizException("请选择表格");
            }
            // The work runs as the progress form's action. Progress and cancel are checked only
            // while forms are read, and once the ledger is being written the action runs to the
            // end.
            ProgressTaskForm.Start("正在生成表格台账，请稍候...", true, (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form form) =>
            {
                int count = 0;
                int total = nodes.Count;
                var data = new List<BuildModel>();
                // Forms are read through this cell, and BuildCell is not written until every form
                // has been read.
                AxCell cell = CellUtils.GetCell(null);
                foreach (var item in nodes)
                {
                    // count is 1-based, so with 12 forms the label reads "1/12" for the first form
                    // and "12/12" for the last.
                    count = count + 1;
                    //报告进度
                    progressReport(NumberUtils.GetPercentage(count, total), $"{count}/{total}");

                    //检查是否取消, 如果取消则退出
                    if (checkCancel())
                    {
                        // Leaving here skips every step below, so BuildCell keeps whatever it
                        // showed before the build started.
                        return;
                    }

                    var nodeModel = (NodeModel)item.Tag;

                    //获取模板信息
                    var tplInfo = this._commandSender.SendAndGetResult<InfoModel, GetInfoModelCommand>(
                        new GetInfoModelCommand { InfoId = nodeModel.Id}, m => m.ReturnInfo);

                    // A null mbNode leaves the row's form name null rather than stopping the
                    // build.
                    var mbNode = this._commandSender.SendAndGetResult<UniteMbNodeModel, GetMbNodeInfoCommand>(
                    new GetMbNodeInfoCommand { MbNodeId = tplInfo.MbNodeId, OfficialMb = tplInfo.OfficialMb }, m => m.ReturnInfo);

                    BuildModel buildItem = new BuildModel();

                    //第一步，填报的信息
                    buildItem.TableName = mbNode?.Title;

                    //第二步，根据填写内容设置主表名
                    buildItem.PartName = tplInfo.Title;

                    buildItem.SerialNumber= tplInfo.SerialNumber ?? 0;

                    // One scratch cell is reused for every form. Its content is replaced for each
                    // one, and it is only read for the date.
                    cell.SetContent(this._getCellContentFunc(nodeModel.Id, InfoCellFileType.Table, nodeModel.TableCellFileId));
                    // The report date is looked up by link code "e13", then "edw001001001001",
                    // then "e1". The first non-empty value is used.
                    string tempDate = cell.GetFirstContentByLinkCode("e13");
                    if (string.IsNullOrEmpty(tempDate))
                    {
                        tempDate = cell.GetFirstContentByLinkCode("edw001001001001");
                    }
                    if (string.IsNullOrEmpty(tempDate))
                    {
                        tempDate = cell.GetFirstContentByLinkCode("e1");
                    }
                    if (!string.IsNullOrEmpty(tempDate))
                    {
                        // Only text in exactly this pattern is accepted. Any other text leaves
                        // BaoYanDate null, and the date cell is then written empty.
                        string[] formats = { "yyyy年MM月dd日" };
                        // MM and dd each need exactly two digits here. A month or day written with
                        // one digit fails to parse, and the row's date cell stays empty.
                        if (DateTime.TryParseExact(tempDate, formats, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime tempResultDate))
                        {
                            buildItem.BaoYanDate = tempResultDate;
                        }
                    }

                    // data keeps the order of nodes, so ledger rows follow tree order.
                    data.Add(buildItem);
                }
                // The scratch cell is released once all forms are read. The ledger itself is
                // written into BuildCell.
                cell.Release();

                //获取台账
                BuildCell.SetContent(Properties.Resources.gctz);
                // Links are read from the freshly loaded template, so only the template's own
                // links are filled with tag values.
                var summaryLinks = BuildCell.GetCellLinkModels();
                foreach(var linkModel in summaryLinks)
                {
                    var tagValue = this._getTagValue(linkModel.Note);
                    // A null tag value leaves the template's own text in that cell.
                    if(tagValue != null)
                    {
                        BuildCell.SetCellString(linkModel.Col, linkModel.Row, linkModel.Sheet, tagValue);
                    }
                }

                // Area positions are read after the reload and before pages are copied, so they
                // all refer to the first sheet.
                var tzxhCellPositions = BuildCell.GetCellPositions(BuildCell.GetAreaVarArea(SummaryVars.AREAVAR_TZXH));  // 顺序号
                var tzzllbCellPositions = BuildCell.GetCellPositions(BuildCell.GetAreaVarArea(SummaryVars.AREAVAR_TZZLLB));  // 资料类别
                var tzbwmcCellPositions = BuildCell.GetCellPositions(BuildCell.GetAreaVarArea(SummaryVars.AREAVAR_TZBWMC));  // 表单部位
                var tzrqCellPositions = BuildCell.GetCellPositions(BuildCell.GetAreaVarArea(SummaryVars.AREAVAR_TZRQ));  // 日期
                var tzbhCellPositions = BuildCell.GetCellPositions(BuildCell.GetAreaVarArea(SummaryVars.AREAVAR_TZBH));  // 编号

                // Rows per page come from the cell count of the sequence-number area. The other
                // four areas are indexed with the same row, so each must hold at least this many
                // cells.
                int rowCount = tzxhCellPositions.Count;
                if (rowCount == 0)
                {
                    throw new BizException("台账模板没有顺序号区域");
                }

                // Sheet 0 is page 1, and every page index below is counted from it.
                int fromSheet = 0;

                // Page count is rounded up so a partly filled last page still gets a sheet: 45
                // forms with 20 rows per page gives (45 + 19) / 20 = 3 pages.
                int toPage = (data.Count + rowCount - 1) / rowCount;

                // Extra pages are copied from page 1 after the tag values are filled and before
                // any row is written. Each copy therefore carries the header values but no ledger
                // rows.
                BuildCell.SetSheetLabel(fromSheet, $"第1页");
                // With 20 rows per page, 20 forms give toPage 1 and no copy, while 21 forms give
                // toPage 2 and one copy.
                if (toPage > 1)
                {
                    for (int insertIdx = 1; insertIdx < toPage; insertIdx++)
                    {
                        this.CopySheet(BuildCell, fromSheet, fromSheet + insertIdx);
                        // Sheet insertIdx is labelled page insertIdx + 1 because page 1 is sheet
                        // 0.
                        BuildCell.SetSheetLabel(fromSheet + insertIdx, $"第{insertIdx + 1}页");
                    }
                }
                

                for (int i = 0; i < data.Count; i++)
                {
                    var dataLine = data[i];
                    // Item index maps to page and row: i = 44 with 20 rows per page goes to sheet
                    // 2, row 4, which is the fifth row of the third page.
                    var insertIdx = i / rowCount;
                    var newLine = i % rowCount;
                    var newIdx = fromSheet + insertIdx; //要写入的sheet
                    // This test always passes because rowCount is this count and was checked to be
                    // non-zero. The other four tests skip a column whose area yields no cells.
                    if (tzxhCellPositions.Count > 0)
                    {
                        // The position objects were read once from the first sheet and are reused
                        // for every page. Sheet is reassigned in place before each write, so it
                        // must always be set before the call.
                        var itemCell = tzxhCellPositions[newLine];
                        itemCell.Sheet = newIdx;
                        // The sequence number is 1-based and runs on across pages, so the first
                        // row of page 2 reads 21 when a page has 20 rows.
                        BuildCell.SetCellString(itemCell, (i + 1).ToString());
                    }

                    if (tzzllbCellPositions.Count > 0)
                    {
                        var itemCell = tzzllbCellPositions[newLine];
                        itemCell.Sheet = newIdx;
                        // TableName comes from the template node's title, while PartName below
                        // comes from the form record's title.
                        BuildCell.SetCellString(itemCell, dataLine.TableName);
                    }

                    if (tzbwmcCellPositions.Count > 0)
                    {
                        var itemCell = tzbwmcCellPositions[newLine];
                        itemCell.Sheet = newIdx;
                        BuildCell.SetCellString(itemCell, dataLine.PartName);
                    }

                    if (tzrqCellPositions.Count > 0)
                    {
                        var itemCell = tzrqCellPositions[newLine];
                        itemCell.Sheet = newIdx;
                        // A missing date is written as an empty string, and a parsed date is
                        // written back in the same pattern it was read in.
                        BuildCell.SetCellString(itemCell, dataLine.BaoYanDate != null ? dataLine.BaoYanDate.Value.ToString("yyyy年MM月dd日") : string.Empty);
                    }

                    if (tzbhCellPositions.Count > 0)
                    {
                        var itemCell = tzbhCellPositions[newLine];
                        itemCell.Sheet = newIdx;
                        // SerialNumber is an int, so an unset serial number appears as "0".
                        BuildCell.SetCellString(itemCell, dataLine.SerialNumber.ToString());
                    }
                }
                // The view returns to the first page once all rows are written.
                BuildCell.SetCurSheet(fromSheet);
            },
            form =>
            {

            }, null, null, this._logFactory.Create<ExportDialog>(), 500);
        }

        /// <summary>
        /// 取消生成台账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelBuildButton_Click(object sender, EventArgs e)
        {
            // Reloading the template discards generated pages and filled values, leaving a single
            // empty ledger.
            BuildCell.SetContent(Properties.Resources.gctz);
        }

        /// <summary>
        /// 导出台账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OutputSummaryButton_Click(object sender, EventArgs e)
        {
            // Closing the save dialog without OK writes nothing, and the filter offers only the
            // .xls type.
            if(this.SaveSummaryFileDialog.ShowDialog() == DialogResult.OK)
            {
                string file = this.SaveSummaryFileDialog.FileName;
                // The file is written from whatever BuildCell currently shows, whether that is a
                // built ledger or the empty template.
                BuildCell.ExportExcel(file);

                // After saving, the folder holding the file is opened rather than the file itself.
                IOUtils.OpenFolder(Path.GetDirectoryName(file));
            }
        }

        /// <summary>
        /// 释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only when disposing is true, and base.Dispose runs
            // in both cases.
            if(disposing && components != null)
            {
                components.Dispose();
            }
                
            base.Dispose(disposing);
        }

        #region 自动生成的代码
        private SyroRex.WinForm.UserControls.MyTreeView ProjectTreeListView;
        private ContextMenuStrip Menu;
        private ToolStripMenuItem MenuItemSelectChild;
        private ToolStripMenuItem MenuItemUnSelectChild;
        private ToolStripSeparator MenuItemSeparator;
        private ToolStripMenuItem MenuItemSelectLevel;
        private ToolStripMenuItem MenuItemUnSelectLevel;
        private ToolStripSeparator MenuItemSeparator2;
        private ToolStripMenuItem MenuItemSelectAll;
        private ToolStripMenuItem MenuItemUnSelectAll;
        private ImageList TreeViewNodeImageList;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private SyroRex.WinForm.UserControls.SplitContainer MainSplitContainer1;
        private Panel panel4;
        private Panel panel3;
        private Button UnSelectAllButton;
        private Button SelectAllButton;
        private Button UnSelectLevelButton;
        private Button SelectLevelButton;
        private Button UnSelectChildButton;
        private Button SelectChildButton;
        /// <summary>
        /// The ledger lives in this control between clicks. Because the field is public, code that
        /// holds the dialog can reach the built ledger.
        /// </summary>
        public AxCell BuildCell;
        private Panel panel2;
        private Button OutputSummaryButton;
        private Button CancelBuildButton;
        private Button BuildSummaryButton;
        private SaveFileDialog SaveSummaryFileDialog;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer layout: the left pane stacks the selection buttons, the tree and the build,
        /// cancel and export buttons, and the right pane holds BuildCell. ImageList key lookups
        /// ignore case, so the "Folder" key used for non-user nodes finds the "folder" image.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportSummaryDialog));
            this.ProjectTreeListView = new SyroRex.WinForm.UserControls.MyTreeView();
            this.Menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemSelectChild = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemUnSelectChild = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemSelectLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemUnSelectLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemUnSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.TreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.MainSplitContainer1 = new SyroRex.WinForm.UserControls.SplitContainer();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.OutputSummaryButton = new System.Windows.Forms.Button();
            this.CancelBuildButton = new System.Windows.Forms.Button();
            this.BuildSummaryButton = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.UnSelectAllButton = new System.Windows.Forms.Button();
            this.SelectAllButton = new System.Windows.Forms.Button();
            this.UnSelectLevelButton = new System.Windows.Forms.Button();
            this.SelectLevelButton = new System.Windows.Forms.Button();
            this.UnSelectChildButton = new System.Windows.Forms.Button();
            this.SelectChildButton = new System.Windows.Forms.Button();
            this.BuildCell = new AxCELL50LibU.AxCell();
            this.SaveSummaryFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.Menu.SuspendLayout();
            this.MainSplitContainer1.Panel1.SuspendLayout();
            this.MainSplitContainer1.Panel2.SuspendLayout();
            this.MainSplitContainer1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BuildCell)).BeginInit();
            this.SuspendLayout();
            // 
            // ProjectTreeListView
            // 
            this.ProjectTreeListView.CheckBoxes = true;
            this.ProjectTreeListView.ContextMenuStrip = this.Menu;
            this.ProjectTreeListView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.ProjectTreeListView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.ProjectTreeListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectTreeListView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.ProjectTreeListView.ImageIndex = 0;
            this.ProjectTreeListView.ImageList = this.TreeViewNodeImageList;
            this.ProjectTreeListView.Location = new System.Drawing.Point(0, 29);
            this.ProjectTreeListView.Name = "ProjectTreeListView";
            this.ProjectTreeListView.SelectedImageIndex = 0;
            this.ProjectTreeListView.Size = new System.Drawing.Size(484, 660);
            this.ProjectTreeListView.TabIndex = 51;
            this.ProjectTreeListView.TreeNodeChanged += new SyroRex.WinForm.UserControls.MyTreeView.TreeNodeChangedHandle(this.ProjectTreeListView_TreeNodeChanged);
            this.ProjectTreeListView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.ProjectTreeListView_AfterCheck);
            // 
            // Menu
            // 
            this.Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemSelectChild,
            this.MenuItemUnSelectChild,
            this.MenuItemSeparator,
            this.MenuItemSelectLevel,
            this.MenuItemUnSelectLevel,
            this.MenuItemSeparator2,
            this.MenuItemSelectAll,
            this.MenuItemUnSelectAll});
            this.Menu.Name = "Menu";
            this.Menu.Size = new System.Drawing.Size(149, 148);
            // 
            // MenuItemSelectChild
            // 
            this.MenuItemSelectChild.Name = "MenuItemSelectChild";
            this.MenuItemSelectChild.Size = new System.Drawing.Size(148, 22);
            this.MenuItemSelectChild.Text = "下级全选";
            this.MenuItemSelectChild.Click += new System.EventHandler(this.MenuItemSelectChild_Click);
            // 
            // MenuItemUnSelectChild
            // 
            this.MenuItemUnSelectChild.Name = "MenuItemUnSelectChild";
            this.MenuItemUnSelectChild.Size = new System.Drawing.Size(148, 22);
            this.MenuItemUnSelectChild.Text = "取消下级选择";
            this.MenuItemUnSelectChild.Click += new System.EventHandler(this.MenuItemUnSelectChild_Click);
            // 
            // MenuItemSeparator
            // 
            this.MenuItemSeparator.Name = "MenuItemSeparator";
            this.MenuItemSeparator.Size = new System.Drawing.Size(145, 6);
            // 
            // MenuItemSelectLevel
            // 
            this.MenuItemSelectLevel.Name = "MenuItemSelectLevel";
            this.MenuItemSelectLevel.Size = new System.Drawing.Size(148, 22);
            this.MenuItemSelectLevel.Text = "同级全选";
            this.MenuItemSelectLevel.Click += new System.EventHandler(this.MenuItemSelectLevel_Click);
            // 
            // MenuItemUnSelectLevel
            // 
            this.MenuItemUnSelectLevel.Name = "MenuItemUnSelectLevel";
            this.MenuItemUnSelectLevel.Size = new System.Drawing.Size(148, 22);
            this.MenuItemUnSelectLevel.Text = "取消同级选择";
            this.MenuItemUnSelectLevel.Click += new System.EventHandler(this.MenuItemUnSelectLevel_Click);
            // 
            // MenuItemSeparator2
            // 
            this.MenuItemSeparator2.Name = "MenuItemSeparator2";
            this.MenuItemSeparator2.Size = new System.Drawing.Size(145, 6);
            // 
            // MenuItemSelectAll
            // 
            this.MenuItemSelectAll.Name = "MenuItemSelectAll";
            this.MenuItemSelectAll.Size = new System.Drawing.Size(148, 22);
            this.MenuItemSelectAll.Text = "全选";
            this.MenuItemSelectAll.Click += new System.EventHandler(this.MenuItemSelectAll_Click);
            // 
            // MenuItemUnSelectAll
            // 
            this.MenuItemUnSelectAll.Name = "MenuItemUnSelectAll";
            this.MenuItemUnSelectAll.Size = new System.Drawing.Size(148, 22);
            this.MenuItemUnSelectAll.Text = "取消选择";
            this.MenuItemUnSelectAll.Click += new System.EventHandler(this.MenuItemUnSelectAll_Click);
            // 
            // TreeViewNodeImageList
            // 
            this.TreeViewNodeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TreeViewNodeImageList.ImageStream")));
            this.TreeViewNodeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.TreeViewNodeImageList.Images.SetKeyName(0, "other1");
            this.TreeViewNodeImageList.Images.SetKeyName(1, "bu");
            this.TreeViewNodeImageList.Images.SetKeyName(2, "zhi");
            this.TreeViewNodeImageList.Images.SetKeyName(3, "xiang");
            this.TreeViewNodeImageList.Images.SetKeyName(4, "jian");
            this.TreeViewNodeImageList.Images.SetKeyName(5, "li");
            this.TreeViewNodeImageList.Images.SetKeyName(6, "aqgn");
            this.TreeViewNodeImageList.Images.SetKeyName(7, "shi");
            this.TreeViewNodeImageList.Images.SetKeyName(8, "ggys");
            this.TreeViewNodeImageList.Images.SetKeyName(9, "other");
            this.TreeViewNodeImageList.Images.SetKeyName(10, "zlkz");
            this.TreeViewNodeImageList.Images.SetKeyName(11, "yuan");
            this.TreeViewNodeImageList.Images.SetKeyName(12, "otherFile_pdf");
            this.TreeViewNodeImageList.Images.SetKeyName(13, "otherFile_bmp");
            this.TreeViewNodeImageList.Images.SetKeyName(14, "otherFile_gif");
            this.TreeViewNodeImageList.Images.SetKeyName(15, "otherFile_xls");
            this.TreeViewNodeImageList.Images.SetKeyName(16, "otherFile_txt");
            this.TreeViewNodeImageList.Images.SetKeyName(17, "otherFile_doc");
            this.TreeViewNodeImageList.Images.SetKeyName(18, "otherFile_jpg");
            this.TreeViewNodeImageList.Images.SetKeyName(19, "otherFile_png");
            this.TreeViewNodeImageList.Images.SetKeyName(20, "otherFile_xlsx");
            this.TreeViewNodeImageList.Images.SetKeyName(21, "otherFile_docx");
            this.TreeViewNodeImageList.Images.SetKeyName(22, "otherFile_wps");
            this.TreeViewNodeImageList.Images.SetKeyName(23, "otherFile_et");
            this.TreeViewNodeImageList.Images.SetKeyName(24, "otherFile_rar");
            this.TreeViewNodeImageList.Images.SetKeyName(25, "otherFile_zip");
            this.TreeViewNodeImageList.Images.SetKeyName(26, "otherFile_dwg");
            this.TreeViewNodeImageList.Images.SetKeyName(27, "home");
            this.TreeViewNodeImageList.Images.SetKeyName(28, "folder");
            this.TreeViewNodeImageList.Images.SetKeyName(29, "szpd");
            this.TreeViewNodeImageList.Images.SetKeyName(30, "wu");
            this.TreeViewNodeImageList.Images.SetKeyName(31, "shi1");
            // 
            // MainSplitContainer1
            // 
            this.MainSplitContainer1.ButtonBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(168)))), ((int)(((byte)(236)))));
            this.MainSplitContainer1.ButtonHoverBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(189)))), ((int)(((byte)(251)))));
            this.MainSplitContainer1.ButtonHoverTextColor = System.Drawing.SystemColors.Desktop;
            this.MainSplitContainer1.ButtonSize = 100;
            this.MainSplitContainer1.ButtonTextColor = System.Drawing.SystemColors.Desktop;
            this.MainSplitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.MainSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.MainSplitContainer1.IsCollapse = false;
            this.MainSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.MainSplitContainer1.Name = "MainSplitContainer1";
            // 
            // MainSplitContainer1.Panel1
            // 
            this.MainSplitContainer1.Panel1.Controls.Add(this.panel4);
            this.MainSplitContainer1.Panel1MinSize = 0;
            // 
            // MainSplitContainer1.Panel2
            // 
            this.MainSplitContainer1.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.MainSplitContainer1.Panel2.Controls.Add(this.BuildCell);
            this.MainSplitContainer1.Size = new System.Drawing.Size(1250, 722);
            this.MainSplitContainer1.SplitterDistance = 484;
            this.MainSplitContainer1.SplitterType = SyroRex.WinForm.UserControls.SplitContainerType.Simple;
            this.MainSplitContainer1.SplitterWidth = 10;
            this.MainSplitContainer1.TabIndex = 56;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.ProjectTreeListView);
            this.panel4.Controls.Add(this.panel2);
            this.panel4.Controls.Add(this.panel3);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(484, 722);
            this.panel4.TabIndex = 7;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.OutputSummaryButton);
            this.panel2.Controls.Add(this.CancelBuildButton);
            this.panel2.Controls.Add(this.BuildSummaryButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 689);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(484, 33);
            this.panel2.TabIndex = 55;
            // 
            // OutputSummaryButton
            // 
            this.OutputSummaryButton.AutoSize = true;
            this.OutputSummaryButton.Location = new System.Drawing.Point(286, 3);
            this.OutputSummaryButton.Name = "OutputSummaryButton";
            this.OutputSummaryButton.Size = new System.Drawing.Size(75, 23);
            this.OutputSummaryButton.TabIndex = 60;
            this.OutputSummaryButton.Text = "导出台账";
            this.OutputSummaryButton.UseVisualStyleBackColor = true;
            this.OutputSummaryButton.Click += new System.EventHandler(this.OutputSummaryButton_Click);
            // 
            // CancelBuildButton
            // 
            this.CancelBuildButton.AutoSize = true;
            this.CancelBuildButton.Location = new System.Drawing.Point(199, 3);
            this.CancelBuildButton.Name = "CancelBuildButton";
            this.CancelBuildButton.Size = new System.Drawing.Size(87, 23);
            this.CancelBuildButton.TabIndex = 59;
            this.CancelBuildButton.Text = "取消生成台账";
            this.CancelBuildButton.UseVisualStyleBackColor = true;
            this.CancelBuildButton.Click += new System.EventHandler(this.CancelBuildButton_Click);
            // 
            // BuildSummaryButton
            // 
            this.BuildSummaryButton.AutoSize = true;
            this.BuildSummaryButton.Location = new System.Drawing.Point(124, 3);
            this.BuildSummaryButton.Name = "BuildSummaryButton";
            this.BuildSummaryButton.Size = new System.Drawing.Size(75, 23);
            this.BuildSummaryButton.TabIndex = 58;
            this.BuildSummaryButton.Text = "生成台账";
            this.BuildSummaryButton.UseVisualStyleBackColor = true;
            this.BuildSummaryButton.Click += new System.EventHandler(this.BuildSummaryButton_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.UnSelectAllButton);
            this.panel3.Controls.Add(this.SelectAllButton);
            this.panel3.Controls.Add(this.UnSelectLevelButton);
            this.panel3.Controls.Add(this.SelectLevelButton);
            this.panel3.Controls.Add(this.UnSelectChildButton);
            this.panel3.Controls.Add(this.SelectChildButton);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(484, 29);
            this.panel3.TabIndex = 54;
            // 
            // UnSelectAllButton
            // 
            this.UnSelectAllButton.AutoSize = true;
            this.UnSelectAllButton.Location = new System.Drawing.Point(404, 3);
            this.UnSelectAllButton.Name = "UnSelectAllButton";
            this.UnSelectAllButton.Size = new System.Drawing.Size(75, 23);
            this.UnSelectAllButton.TabIndex = 62;
            this.UnSelectAllButton.Text = "取消选择";
            this.UnSelectAllButton.UseVisualStyleBackColor = true;
            this.UnSelectAllButton.Click += new System.EventHandler(this.UnSelectAllButton_Click);
            // 
            // SelectAllButton
            // 
            this.SelectAllButton.AutoSize = true;
            this.SelectAllButton.Location = new System.Drawing.Point(329, 3);
            this.SelectAllButton.Name = "SelectAllButton";
            this.SelectAllButton.Size = new System.Drawing.Size(75, 23);
            this.SelectAllButton.TabIndex = 61;
            this.SelectAllButton.Text = "全选";
            this.SelectAllButton.UseVisualStyleBackColor = true;
            this.SelectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
            // 
            // UnSelectLevelButton
            // 
            this.UnSelectLevelButton.AutoSize = true;
            this.UnSelectLevelButton.Location = new System.Drawing.Point(242, 3);
            this.UnSelectLevelButton.Name = "UnSelectLevelButton";
            this.UnSelectLevelButton.Size = new System.Drawing.Size(87, 23);
            this.UnSelectLevelButton.TabIndex = 60;
            this.UnSelectLevelButton.Text = "取消同级选择";
            this.UnSelectLevelButton.UseVisualStyleBackColor = true;
            this.UnSelectLevelButton.Click += new System.EventHandler(this.UnSelectLevelButton_Click);
            // 
            // SelectLevelButton
            // 
            this.SelectLevelButton.AutoSize = true;
            this.SelectLevelButton.Location = new System.Drawing.Point(167, 3);
            this.SelectLevelButton.Name = "SelectLevelButton";
            this.SelectLevelButton.Size = new System.Drawing.Size(75, 23);
            this.SelectLevelButton.TabIndex = 59;
            this.SelectLevelButton.Text = "同级全选";
            this.SelectLevelButton.UseVisualStyleBackColor = true;
            this.SelectLevelButton.Click += new System.EventHandler(this.SelectLevelButton_Click);
            // 
            // UnSelectChildButton
            // 
            this.UnSelectChildButton.AutoSize = true;
            this.UnSelectChildButton.Location = new System.Drawing.Point(80, 3);
            this.UnSelectChildButton.Name = "UnSelectChildButton";
            this.UnSelectChildButton.Size = new System.Drawing.Size(87, 23);
            this.UnSelectChildButton.TabIndex = 58;
            this.UnSelectChildButton.Text = "取消下级选择";
            this.UnSelectChildButton.UseVisualStyleBackColor = true;
            this.UnSelectChildButton.Click += new System.EventHandler(this.UnSelectChildButton_Click);
            // 
            // SelectChildButton
            // 
            this.SelectChildButton.AutoSize = true;
            this.SelectChildButton.Location = new System.Drawing.Point(5, 3);
            this.SelectChildButton.Name = "SelectChildButton";
            this.SelectChildButton.Size = new System.Drawing.Size(75, 23);
            this.SelectChildButton.TabIndex = 57;
            this.SelectChildButton.Text = "下级全选";
            this.SelectChildButton.UseVisualStyleBackColor = true;
            this.SelectChildButton.Click += new System.EventHandler(this.SelectAllChildButton_Click);
            // 
            // BuildCell
            // 
            this.BuildCell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BuildCell.Enabled = true;
            this.BuildCell.Location = new System.Drawing.Point(0, 0);
            this.BuildCell.Name = "BuildCell";
            this.BuildCell.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("BuildCell.OcxState")));
            this.BuildCell.Size = new System.Drawing.Size(756, 722);
            this.BuildCell.TabIndex = 24;
            // 
            // SaveSummaryFileDialog
            // 
            this.SaveSummaryFileDialog.Filter = "Excel文件|*.xls";
            // 
            // ExportSummaryDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1250, 722);
            this.Controls.Add(this.MainSplitContainer1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportSummaryDialog";
            this.ShowIcon = false;
            this.Text = "表格台账";
            this.Shown += new System.EventHandler(this.ExportSummaryDialog_Shown);
            this.Menu.ResumeLayout(false);
            this.MainSplitContainer1.Panel1.ResumeLayout(false);
            this.MainSplitContainer1.Panel2.ResumeLayout(false);
            this.MainSplitContainer1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BuildCell)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Holds one ledger row, filled for each selected form before any page is written.
        /// </summary>
        private class BuildModel
        {
            /// <summary>
            /// 报验单名称
            /// </summary>
            public string TableName { get; set; }

            /// <summary>
            /// 部分工程名称
            /// </summary>
            public string PartName { get; set; }

            /// <summary>
            /// 报验日期
            /// </summary>
            public DateTime? BaoYanDate { get; set; }

            /// <summary>
            /// 编号
            /// </summary>
            public int SerialNumber { get; set; }

            /// <summary>
            /// 备注
            /// </summary>
            public string Remark { get; set; }
        }
    }
}
