/*
 * Builds a modal picker in which the user chooses an inspection-form template, previews it in an
 * editable AxCell grid with default content filled in, and gets the edited grid back. The
 * constructor filters the official tables through a province query. The Shown event then builds a
 * tree of one national folder, at most one province folder and a root for self-built templates,
 * and selects the stored default. AfterSelect loads the chosen template: official content comes
 * through a progress task, and self-built content comes from a local cache or a download.
 * OpenOfficialCell or OpenSelfCell then runs a fixed series of fill commands against it. Grid
 * event guards block edits on specially linked cells and open settings dialogs instead, while
 * Submit packs the grid into ReturnResult and closes with OK.
 */
using SyroRex;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.Extensions;
using SyroRex.Logging;
using SyroRex.Utils;
using SyroRex.Securitys;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.Forms;
using NortaNia;
using NortaNia.Model;
using NortaNia.Models;
using NYAppCell;
using NYAppCell.BaoYan;
using NYAppCell.BaoYan.Models;
using NYAppCell.Commands.Common;
using NYAppCell.Commands.Links;
using NYAppCell.Forms.Common.SelectTables;
using NYAppCell.Links;
using NYAppCommon.Commands.Cells;
using NYAppCommon.Common;
using NYAppCommon.Forms.Common;
using NYAppCommon.Models;
using GarroRa.Commands.AppDatas;
using GarroRa.Commands.AppSettings;
using GarroRa.Commands.Apis.Common;
using GarroRa.Commands.Links;
using GarroRa.Commands.MbCellCache.BaoYanDanMbCells;
using GarroRa.Commands.Mbs;
using GarroRa.Forms.Common.BaoYanDataSettings;
using GarroRa.Forms.Common.BaoYans;
using GarroRa.Models;
using GarroRa.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GarroRa.Forms.Common
{
    /// <summary>
    ///【选择表格弹窗】
    /// </summary>
    public class SelectTableForBYDDialog : DialogBase
    {
        /// <summary>
        /// 国标文件夹的标题
        /// </summary>
        private const string NationFolderTitle = "国标报验单模板";

        /// <summary>
        /// 文件夹图标
        /// </summary>
        private const string FolderImageKey = "folder";
        /// <summary>
        /// 事项图标
        /// </summary>
        private const string ShiImageKey = "shi";

        /// <summary>
        /// 自建报验单-根节点Id
        /// </summary>
        private const string BaoYanDanMbRootTreeNodeId = "baoYanDan_root";

        // 指令发送者
        private ICommandSender _commandSender = null;
        /// <summary>
        /// Created from the factory in the constructor and handed to every ThreadUtils.Execute and
        /// ProgressTaskForm.Start call in this dialog.
        /// </summary>
        private ILog _log = null;
        /// <summary>
        /// Both settings models start null and are first filled by OpenOfficialCell. After that the
        /// same instances are resaved into every later preview, official or self-built, until the
        /// dialog closes.
        /// </summary>
        private BydWorkNameDataSettings _bydWorkNameDataSettings = null;
        private BydTableNameDataSettings _bydTableNameDataSettings = null;

        // 信息里面的分部分项名称, 报验记录日志的时候用
        private string _infoFbfxName = null;
        /// <summary>
        /// Passed to FillPartNameCommand on every preview and to the e902 settings dialogs. In
        /// GetCellAllowChangeFunc a null or empty value selects the WorkNameSettingForm branch
        /// instead of the two part-name dialogs.
        /// </summary>
        private string _infoPartName = null;
        /// <summary>
        /// Written as TableTitle, with FillTableTitle set to true, on every preview. It stays the
        /// same whichever table is selected in the tree.
        /// </summary>
        private string _originalTableName = null;

        /// <summary>
        /// 官方表格
        /// </summary>
        private List<SelectTableModel> _officialTables = null;
        /// <summary>
        /// 自建模板报验单
        /// </summary>
        private List<BaoYanDanModel> _selfBYDMbsTables = null;

        // 获取得到表格的指定指标的内容
        private XFunc<string, string> _getLinkContentFunc = null; // 获取得到表格的指定指标的内容
        // 保存内容
        private XAction<string, string> _saveLinkContentAction = null; // 保存内容

        /// <summary>
        /// The default id is matched against node Names, so a self-built default must include the
        /// "baoyandanmbnode_" prefix.
        /// </summary>
        private string _defaultId = null;

        // 自建模板的根节点
        private TreeNode _selfBYDRootNode = null;
        // 默认选择的节点
        private TreeNode _defaultNode = null;

        /// <summary>
        /// Nothing visible is built here, because the tree is filled later from the Shown handler.
        /// The constructor only stores its inputs, filters the official list, trims the height and
        /// creates the controls.
        /// </summary>
        public SelectTableForBYDDialog(
            ICommandSender commandSender, ILogFactory logFactory,
            string infoFbfxName, string infoPartName, string originalTableName,
            List<SelectTableModel> tables, List<BaoYanDanModel> selfTables,
            XFunc<string, string> getLinkContentFunc,
            XAction<string, string> saveLinkContentAction,
            string defaultId = null
        )
        {
            // This must be set first, because FillRealTableName below sends the province query
            // through it.
            this._commandSender = commandSender;
            // logFactory is dereferenced at once, so a null factory throws before any other field
            // is set.
            this._log = logFactory.Create<SelectTableForBYDDialog>();

            this._infoFbfxName = infoFbfxName;
            this._infoPartName = infoPartName;
            this._originalTableName = originalTableName;

            // 先过滤省标

            this._officialTables = this.FillRealTableName(tables);
            // The self-built list is kept as given, without filtering. Null is accepted and only
            // makes BindSelfTreeView skip both the self-built nodes and the default lookup.
            this._selfBYDMbsTables = selfTables;

            // Both delegates are called without null checks when a preview loads and when a linked
            // cell is double-clicked. They must be supplied whenever a table can be selected.
            this._getLinkContentFunc = getLinkContentFunc;
            this._saveLinkContentAction = saveLinkContentAction;
            // Matched later against node Names by Nodes.Find, so it has to be an official table
            // Id, a province name, the national folder title or a prefixed self-built node name.
            this._defaultId = defaultId;

            // This runs before InitializeComponent, which later sets ClientSize. The comparison
            // sees the height at this point.
            if (this.Height > Screen.PrimaryScreen.WorkingArea.Height)
            {
                this.Height = Screen.PrimaryScreen.WorkingArea.Height;
            }

            // Besides building the controls, this wires AfterSelect, DoubleClick, the context-menu
            // Opening handler and the Shown handler that fills the tree.
            InitializeComponent();

            // Cell only exists after InitializeComponent.
            CellUtils.Register(this.Cell);
        }

        #region 值类型

        /// <summary>
        /// AllowChange false makes the cell guard reject the change. NextAction, when present, runs
        /// afterwards in every case.
        /// </summary>
        public class AllowChangeResult
        {
            /// <summary>
            /// The guard handlers set approve to 0 only when this is false on a non-null result.
            /// </summary>
            public bool AllowChange { get; set; }

            /// <summary>
            /// Called synchronously at the end of the guard handler, after approve has been set.
            /// The shown actions defer their dialogs through ThreadUtils.Execute and Invoke.
            /// </summary>
            public XAction NextAction { get; set; }
        }

        /// <summary>
        /// Read by the caller from ReturnResult after ShowDialog returns OK. It is set only by
        /// SubmitOfficial or SubmitSelf, just before they close the dialog.
        /// </summary>
        public class ResultModel
        {
            /// <summary>
            /// TableKey holds an official table's Id, or a self-built table's Title.
            /// </summary>
            public string TableKey { get; set; }

            /// <summary>
            /// Always the model's Title and never RealTableName. A provincial table therefore
            /// returns its full bracketed title, not the shortened name shown in the tree.
            /// </summary>
            public string TableName { get; set; }

            /// <summary>
            /// Taken from the grid after SaveEdit, so it includes every fill and every user edit
            /// made during the preview.
            /// </summary>
            public byte[] CellContent { get; set; }
        }

        #endregion

        #region 映射表格树菜单节点

        /// <summary>
        /// 映射表格树菜单节点
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        private TreeNode MappingTableTreeNode(SelectTableModel table)
        {
            // Name is the table Id, which is what Nodes.Find compares against _defaultId.
            TreeNode node = new TreeNode();
            // RealTableName is set by FillRealTableName. Provincial tables show the text after the
            // first closing bracket, and national tables show their Title unchanged.
            node.Text = table.RealTableName;
            node.Name = table.Id;
            node.Tag = table;
            // The two image keys must exist in TreeViewNodeImageList, and the IsFolder flag alone
            // decides which one is used.
            if (table.IsFolder)
            {
                node.ImageKey = FolderImageKey;
                node.SelectedImageKey = FolderImageKey;
            }
            else
            {
                node.ImageKey = ShiImageKey;
                node.SelectedImageKey = ShiImageKey;
            }

            return node;
        }

        /// <summary>
        /// Builds a province folder whose Text adds the 省标 suffix and whose Name is the bare
        /// province name. Unlike the other mapping helpers, it leaves Tag unset.
        /// </summary>
        private TreeNode MappingFolderTreeNode(string provinceName)
        {
            TreeNode node = new TreeNode();
            node.Text = $"{provinceName}省标";
            node.Name = provinceName;
            node.ImageKey = FolderImageKey;
            node.SelectedImageKey = FolderImageKey;
            return node;
        }
        /// <summary>
        /// Every type other than BaoYanDanType.Folder gets the item icon, so anything that is not a
        /// folder is treated as a selectable table.
        /// </summary>
        private TreeNode MappingBaoYanDanNodeTreeNode(BaoYanDanModel mbNode)
        {
            TreeNode node = new TreeNode();
            node.Text = mbNode.Title;
            // The prefix keeps self-built numeric ids apart from official ids and province names.
            // All of them share one Nodes.Find search over the whole tree.
            node.Name = GetBaoYanDanMbNodeTreeNodeName(mbNode.Id);
            node.Tag = mbNode;
            if (mbNode.Type == BaoYanDanType.Folder)
            {
                node.ImageKey = FolderImageKey;
                node.SelectedImageKey = FolderImageKey;
            }
            else
            {
                node.ImageKey = ShiImageKey;
                node.SelectedImageKey = ShiImageKey;
            }

            return node;
        }

        private TreeNode CreateSelfBYDMbRootNode()
        {
            TreeNode node = new TreeNode();
            node.Text = "自建模板报验单";
            // This fixed Name has no node prefix. A default id equal to it would select the root,
            // which only hides the grid.
            node.Name = BaoYanDanMbRootTreeNodeId;
            // The Tag is a folder model so AfterSelect, Submit and SetDefault can cast it. Being a
            // folder hides the preview and rejects Submit. Top-level self-built nodes are attached
            // by BindSelfTreeView, not by matching this Id.
            node.Tag = new BaoYanDanModel() { Type = BaoYanDanType.Folder };
            node.ImageKey = FolderImageKey;
            node.SelectedImageKey = FolderImageKey;
            return node;
        }
        /// <summary>
        /// SetDefaultMenuItem stores exactly this string as the default id for self-built tables. A
        /// change to the format would stop earlier stored defaults from matching in
        /// BindSelfTreeView.
        /// </summary>
        private string GetBaoYanDanMbNodeTreeNodeName(long nodeId)
        {
            return $"baoyandanmbnode_{nodeId}";
        }

        #endregion

        #region 加载树菜单

        /// <summary>
        /// 绑定表格树
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="infos"></param>
        private void BindMBChildTreeViewAndContinue(TreeNode parentNode, List<SelectTableModel> infos)
        {
            // The parent's Tag must be a SelectTableModel, or the cast throws. Children are found
            // by ParentId equal to the parent's Id and are added depth-first in list order.
            SelectTableModel parentNodeTag = (SelectTableModel)parentNode.Tag;
            List<SelectTableModel> childs = infos.FindAll(m => m.ParentId == parentNodeTag.Id);
            foreach (SelectTableModel t in childs)
            {
                TreeNode node = MappingTableTreeNode(t);
                parentNode.Nodes.Add(node);
                BindMBChildTreeViewAndContinue(node, infos);
            }
        }

        /// <summary>
        /// The ParentId links must form a tree, because a cycle would recurse without end. Each
        /// call scans the whole list. Children keep list order, and only the top level is sorted.
        /// </summary>
        private void BindBYDMBChildTreeViewAndContinue(TreeNode parentNode, List<BaoYanDanModel> infos)
        {
            // The parent's Tag must be a BaoYanDanModel. Each child is fully expanded,
            // grandchildren included, before its next sibling is added.
            BaoYanDanModel parentNodeTag = (BaoYanDanModel)parentNode.Tag;
            List<BaoYanDanModel> childs = infos.FindAll(m => m.ParentId == parentNodeTag.Id);
            foreach (BaoYanDanModel t in childs)
            {
                TreeNode node = MappingBaoYanDanNodeTreeNode(t);
                parentNode.Nodes.Add(node);
                BindBYDMBChildTreeViewAndContinue(node, infos);
            }
        }


        /// <summary>
        /// Official nodes must be added before BindSelfTreeView runs its default lookup. This is
        /// called from Shown, after construction.
        /// </summary>
        private void LoadTreeNode()
        {
            // The national and province folders are added first, so they sit above the self-built
            // root in the tree.
            this.BindOfficialView();

            // The self-built root is always added, even when the self-built list is null. In that
            // case it stays an empty folder.
            this._selfBYDRootNode = this.CreateSelfBYDMbRootNode();
            this.TableTreeView.Nodes.Add(this._selfBYDRootNode);

            this.BindSelfTreeView();
        }

        /// <summary>
        /// Fills the self-built root from the stored list and then resolves the default node across
        /// the whole tree. It must run after the root is created and after the official nodes are
        /// added.
        /// </summary>
        private void BindSelfTreeView()
        {
            // With no self-built list this returns before the default lookup. In that case no node
            // is selected or marked red, even when the default is an official table.
            if (this._selfBYDMbsTables == null)
            {
                return;
            }

            // Top-level nodes are sorted by SortNo and then by Id.
            List<BaoYanDanModel> topTables = this._selfBYDMbsTables
                .FindAll(m => !m.ParentId.HasValue)
                .OrderBy(m => m.SortNo, true, m => m.Id, true);

            // Each top-level template receives its whole subtree before the next top-level
            // template is appended under the root.
            foreach (BaoYanDanModel topTable in topTables)
            {
                TreeNode topNode = this.MappingBaoYanDanNodeTreeNode(topTable);
                this._selfBYDRootNode.Nodes.Add(topNode);
                this.BindBYDMBChildTreeViewAndContinue(topNode, this._selfBYDMbsTables);
            }

            // A null or empty default id leaves _defaultNode null, so no node is selected and no
            // preview is loaded at start.
            if (!string.IsNullOrEmpty(this._defaultId))
            {
                // Find searches every level by Name, and the first match wins. It runs after the
                // official nodes are added, so the default can be either an official or a
                // self-built table.
                this._defaultNode = this.TableTreeView.Nodes.Find(this._defaultId, true)?.FirstOrDefault();
            }
            // An id that matches no node Name also leaves _defaultNode null, and the tree opens
            // with nothing selected.
            if (this._defaultNode != null)
            {
                // Setting SelectedNode raises AfterSelect, which loads the preview of the default
                // table.
                this.TableTreeView.SelectedNode = this._defaultNode;
                // Red marks the stored default. SetDefaultMenuItem_Click resets it when another
                // node becomes the default.
                this._defaultNode.ForeColor = Color.Red;
                this._defaultNode.EnsureVisible();
            }
        }

        private void BindOfficialView()
        {
            if (this._officialTables == null)
            {
                return;
            }

            // After FillRealTableName, only the user's province is left marked provincial.
            // GetAllProvinces therefore yields at most one province folder.
            List<SelectTableModel> provinceStandard = this._officialTables.FindAll(m => m.isProvinceStandard == true);

            // The national folder's Id, and so its node Name, is its title text. Its children are
            // added flat, and their ParentId is ignored.
            TreeNode nationNode = MappingTableTreeNode(
                new SelectTableModel()
                {
                    Id = NationFolderTitle,
                    ParentId = null,
                    Title = NationFolderTitle,
                    RealTableName = NationFolderTitle,
                    isProvinceStandard = false,
                    ProvinceStandard = null,
                    IsFolder = true
                });

            // The national folder is always added, even when it gets no children, and it becomes
            // the first top-level node.
            this.TableTreeView.Nodes.Add(nationNode);
            // Every non-provincial table goes directly under the national folder in list order,
            // including entries whose IsFolder is true.
            foreach (SelectTableModel m in this._officialTables)
            {
                if (!m.isProvinceStandard)
                {
                    nationNode.Nodes.Add(MappingTableTreeNode(m));
                }
            }

            // Province folders follow the national folder in the order their names first appear in
            // the filtered list.
            foreach (string p in GetAllProvinces())
            {
                TreeNode currentNode = MappingTableTreeNode(new SelectTableModel()
                {
                    Id = p,
                    ParentId = null,
                    Title = p,
                    RealTableName = $"{p}省标",
                    isProvinceStandard = false,
                    ProvinceStandard = null,
                    IsFolder = true
                });

                // The whole provincial list is scanned once per province, and only tables whose
                // ProvinceStandard equals the folder Name are attached.
                foreach (SelectTableModel proTable in provinceStandard)
                {
                    // The folder's Name equals p, because MappingTableTreeNode copies Id into
                    // Name.
                    if (proTable.ProvinceStandard != currentNode.Name)
                    {
                        continue;
                    }
                    // This changes ParentId on the caller's model objects.
                    proTable.ParentId = p;
                    currentNode.Nodes.Add(MappingTableTreeNode(proTable));
                }
                // The province folder is appended to the tree only after its tables are attached.
                this.TableTreeView.Nodes.Add(currentNode);
            }
            this.TableTreeView.Focus();
        }

        /// <summary>
        /// Names are returned in order of first appearance, without duplicates.
        /// </summary>
        private List<string> GetAllProvinces()
        {
            // Reads _officialTables, so it relies on FillRealTableName having already run in the
            // constructor.
            List<string> names = new List<string>();
            foreach (SelectTableModel m in this._officialTables)
            {
                // ProvinceStandard here is the display text that isProvinceStandard stored during
                // filtering.
                if (m.isProvinceStandard)
                {
                    if (!names.Contains(m.ProvinceStandard))
                    {
                        names.Add(m.ProvinceStandard);
                    }
                }
            }
            return names;
        }

        #endregion

        #region 表格内容

        /// <summary>
        /// Both the double-click action and the edit guards look up notes in this list, so it is
        /// the single list that decides which links count as auto-filled.
        /// </summary>
        private List<string> _autoFillTagIds = LinkCodes.AutoFillTagIds;

        /// <summary>
        /// Builds a new delegate on each double-click. The cell passes through ordered checks: date
        /// style, checkbox, missing link or note, auto-filled notes, e901/e902, date notes and
        /// other e-notes. Only a cell that passes all of them opens the option-list dialog.
        /// </summary>
        private XAction<AxCELL50LibU.AxCell, CellPosition> GetCellDoubleClickAction()
        {
            return (cell, position) =>
            {
                int col = position.Col;
                int row = position.Row;
                int sheet = position.Sheet;

                // 日期格式的单元格
                if (cell.GetCellDateStyle(col, row, sheet) == 12)
                {
                    // This check comes before any link lookup, so a cell with this date style
                    // opens the date setter even when it has no link.
                    CommonUtils.ShowDateSet(cell, position);
                    return;
                }

                // Checkbox cells get no double-click action, whatever link they carry.
                if (cell.GetCellType(col, row, sheet) == (int)CellType.CheckBox)
                {
                    return;
                }

                // The link is read with the explicit column, row and sheet taken from the event
                // position.
                LinkModel link = LinkUtils.GetCellLinkModel(cell, col, row, sheet);
                if (link == null)
                {
                    return;
                }
                // A link with an empty Note has no option list to show, so the double-click is
                // ignored.
                if (string.IsNullOrEmpty(link.Note))
                {
                    return;
                }

                // 自动填写的指标
                if (this._autoFillTagIds.Contains(link.Note))
                {
                    return;
                }
                // Double-clicking e901 and e902 does nothing here. Their settings dialogs open
                // from the edit guard instead.
                if (link.Note == "e901" || link.Note == "e902")
                {
                    return;
                }

                // 日期指标
                if ("e1".Equals(link.Note, StringComparison.OrdinalIgnoreCase))
                {
                    CommonUtils.ShowDateSet(cell, position);
                    return;
                }
                if ("e13".Equals(link.Note, StringComparison.OrdinalIgnoreCase))
                {
                    CommonUtils.ShowDateSet(cell, position);
                    return;
                }
                // Structured-date notes share the date setter with e1 and e13.
                if (LinkCodes.SpecialSNotes.IsStructuredDate(link.Note))
                {
                    CommonUtils.ShowDateSet(cell, position);
                    return;
                }

                // This must stay below the e1, e13 and structured-date checks, because those notes
                // also start with "e". Any other "e" note has no double-click action. StartsWith
                // is case-sensitive, while the e1/e13 checks ignore case.
                if (link.Note.StartsWith("e"))
                {
                    return;
                }

                // Only notes that pass every earlier check reach here. The path string for the
                // note is fetched from the command sender and shown in the option dialog together
                // with the current cell text.
                string pathString = this._commandSender.SendAndGetResult(
                    new GetLinkPathStringCommand()
                    {
                        LinkId = link.Note
                    },
                    m => m.ReturnPathString);
                string cellContent = CellUtils.GetCellString(cell, position);

                // The option list is loaded through the delegate only when the dialog asks for it.
                // Stored text is split on each newline character with empty entries removed, so
                // "A\r\n\r\nB" gives the options A and B.
                using (var form = new LinkContentSelectDialog(
                    pathString,
                    () => this._getLinkContentFunc(link.Note)?.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries),
                    cellContent,
                    newSettingValues =>
                    {
                        // The callback saves the option list as soon as the list dialog reports
                        // it. This is separate from OK, which only decides whether the chosen text
                        // is written into the cell. A null list is saved as an empty string.
                        string value = newSettingValues == null ? string.Empty : string.Join(Environment.NewLine, newSettingValues);
                        this._saveLinkContentAction(link.Note, value);
                    },
                    true))
                {
                    // CenterScreen is used here, while the settings dialogs opened from the guards
                    // use CenterParent.
                    form.StartPosition = FormStartPosition.CenterScreen;
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        // The chosen text is written and committed only on OK. Options saved
                        // through the callback stay saved even if the user cancels.
                        cell.SetCellString(col, row, sheet, form.ReturnContent);
                        cell.SaveEdit();
                    }
                }
            };
        }

        /// <summary>
        /// Builds the same kind of guard as GetCellAllowChangeFunc2, but it reads and writes the
        /// BaoYanModel settings stored in the cell and fills through FillBaoYanInfoCommand. The
        /// guard handlers below call GetCellAllowChangeFunc2.
        /// </summary>
        private XFunc<AllowChangeResult, AxCELL50LibU.AxCell, CellPosition> GetCellAllowChangeFunc()
        {
            return (cell, position) =>
            {
                // 特殊指标
                LinkModel link = LinkUtils.GetCellLinkModel(cell, position);
                if (link != null)
                {
                    if (link.Note == "e901")
                    {
                        // 自动填写的表格名称
                        return new AllowChangeResult()
                        {
                            AllowChange = false,
                            NextAction = () =>
                            {
                                // The dialog is not opened inside the guard event. It goes through
                                // ThreadUtils.Execute and then back through Invoke onto the
                                // dialog's thread.
                                ThreadUtils.Execute(this, this._log, this._commandSender, () =>
                                {
                                    this.Invoke(() =>
                                    {
                                        // A cell without stored settings is treated as having both
                                        // auto-fill flags off, so the dialog starts from the
                                        // current cell text.
                                        BaoYanModel baoYanDataSetting = BaoYanModel.GetBaoYanSetting(cell) ?? new BaoYanModel()
                                        {
                                            TableNameAutoFill = false,
                                            WorkNameAutoFill = false
                                        };
                                        // When table-name auto-fill is on, the dialog gets no
                                        // current text (null). Otherwise it gets the cell's
                                        // present string.
                                        using (var form = new TableNameSettingForm(
                                            this._infoFbfxName,
                                            baoYanDataSetting.TableNameAutoFill, baoYanDataSetting.TableNameAutoFillSubffix,
                                            baoYanDataSetting.TableNameAutoFill ? null : CellUtils.GetCellString(cell, position)))
                                        {
                                            form.StartPosition = FormStartPosition.CenterParent;
                                            if (form.ShowDialog(this) == DialogResult.OK)
                                            {
                                                // Manual text is written only when auto-fill is off.
                                                // The auto-fill choice and suffix are saved either
                                                // way, and the info fill then runs.
                                                if (!form.Result.AutoFill)
                                                {
                                                    CellUtils.SetCellString(cell, position, form.Result.Text);
                                                }

                                                BaoYanModel.SaveTableNameSetting(cell, form.Result.AutoFill, form.Result.AutoFillSubFixx);

                                                // The table-name supplier returns _infoFbfxName, and
                                                // the part supplier returns _infoPartName.
                                                this._commandSender.Send(new FillBaoYanInfoCommand()
                                                {
                                                    Cell = cell,
                                                    GetPartFunc = () => this._infoPartName,
                                                    GetTableNameFunc = () => this._infoFbfxName
                                                });
                                            }
                                        }
                                    });
                                });
                            }
                        };
                    }

                    if (link.Note == "e902")
                    {
                        // 自动填写的单位工程名称
                        return new AllowChangeResult()
                        {
                            AllowChange = false,
                            NextAction = () =>
                            {
                                ThreadUtils.Execute(this, this._log, this._commandSender, () =>
                                {
                                    this.Invoke(() =>
                                    {
                                        BaoYanModel baoYanDataSetting = BaoYanModel.GetBaoYanSetting(cell) ?? new BaoYanModel()
                                        {
                                            TableNameAutoFill = false,
                                            WorkNameAutoFill = false
                                        };

                                        // autoFill stays null unless one of the dialogs closes
                                        // with OK. A null value skips every write and the info
                                        // fill below.
                                        bool? autoFill = null;
                                        string autoFillSubFixx = null;
                                        string result = null;
                                        // The part and fbfx names choose the dialog. With both
                                        // set, WorkNameWithPartSettingForm opens. With only a part
                                        // name, the form without a table name opens. With no part
                                        // name, WorkNameSettingForm opens with the fbfx name.
                                        if (!string.IsNullOrEmpty(this._infoPartName))
                                        {
                                            // 有分部分项名称, 带分部分项名称的设置
                                            if (!string.IsNullOrEmpty(this._infoFbfxName))
                                            {
                                                // 表格名称也设置了
                                                using (var form = new WorkNameWithPartSettingForm(
                                                     this._infoPartName, this._infoFbfxName,
                                                    baoYanDataSetting.WorkNameAutoFill, baoYanDataSetting.WorkNameAutoFillSubffix,
                                                    baoYanDataSetting.WorkNameAutoFill ? null : CellUtils.GetCellString(cell, position)))
                                                {
                                                    form.StartPosition = FormStartPosition.CenterParent;
                                                    if (form.ShowDialog(this) == DialogResult.OK)
                                                    {
                                                        autoFill = form.Result.AutoFill;
                                                        autoFillSubFixx = form.Result.AutoFillSubFixx;
                                                        result = form.Result.Text;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                using (var form = new WorkNameWithPartWithoutTableNameSettingForm(
                                                        this._infoPartName,
                                                        baoYanDataSetting.WorkNameAutoFill, baoYanDataSetting.WorkNameAutoFillSubffix,
                                                        baoYanDataSetting.WorkNameAutoFill ? null : CellUtils.GetCellString(cell, position)))
                                                {
                                                    form.StartPosition = FormStartPosition.CenterParent;
                                                    if (form.ShowDialog(this) == DialogResult.OK)
                                                    {
                                                        autoFill = form.Result.AutoFill;
                                                        autoFillSubFixx = form.Result.AutoFillSubFixx;
                                                        result = form.Result.Text;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            using (var form = new WorkNameSettingForm(
                                                this._infoFbfxName,
                                               baoYanDataSetting.WorkNameAutoFill, baoYanDataSetting.WorkNameAutoFillSubffix,
                                               baoYanDataSetting.WorkNameAutoFill ? null : CellUtils.GetCellString(cell, position)))
                                            {
                                                form.StartPosition = FormStartPosition.CenterParent;
                                                if (form.ShowDialog(this) == DialogResult.OK)
                                                {
                                                    autoFill = form.Result.AutoFill;
                                                    autoFillSubFixx = form.Result.AutoFillSubFixx;
                                                    result = form.Result.Text;
                                                }
                                            }
                                        }


                                        // Only an OK from whichever dialog opened gets here.
                                        if (autoFill.HasValue)
                                        {
                                            if (!autoFill.Value)
                                            {
                                                CellUtils.SetCellString(cell, position, result);
                                            }

                                            BaoYanModel.SaveWorkNameSetting(cell, autoFill.Value, autoFillSubFixx);

                                            this._commandSender.Send(new FillBaoYanInfoCommand()
                                            {
                                                Cell = cell,
                                                GetPartFunc = () => this._infoPartName,
                                                GetTableNameFunc = () => this._infoFbfxName
                                            });
                                        }
                                    });
                                });
                            }
                        };
                    }

                    // The auto-fill list is checked only after e901 and e902, so those two notes
                    // never reach the generic message even if the list contains them.
                    if (this._autoFillTagIds.Contains(link.Note))
                    {
                        //自动填写指标
                        return new AllowChangeResult()
                        {
                            AllowChange = false,
                            NextAction = () =>
                            {
                                ThreadUtils.Execute(this, this._log, this._commandSender, () =>
                                {
                                    this.Invoke(() =>
                                    {
                                        // Code "2" is returned by the first button and by Escape.
                                        // Only "1" leads to the link being cleared.
                                        string result = MessageDialog.ShowMessageAndGetResultCode(this, "该区域为软件自动填写！",
                                            new MessageDialog.ButtonItem()
                                            {
                                                Code = "2",
                                                Text = "知道了",
                                                Key = Keys.Escape
                                            },
                                            new MessageDialog.ButtonItem()
                                            {
                                                Code = "1",
                                                Text = "取消自动填写"
                                            });

                                        // Clearing the link first lets StartEdit open an editor on
                                        // a cell the guard no longer blocks.
                                        if (result == "1")
                                        {
                                            // 清除连接
                                            this._commandSender.Send(new ClearLinkToCellCommand()
                                            {
                                                Cell = cell,
                                                Area = CellUtils.GetAreaOnPostion(cell, position)
                                            });
                                            cell.StartEdit(position.Col, position.Row);
                                        }
                                    });
                                });
                            }
                        };
                    }
                }

                // Null means the cell has no link or an ordinary note, and the guard handlers then
                // approve the change.
                return null;
            };
        }

        /// <summary>
        /// Returns null for cells without a special link. The handlers treat null as allowed. e901
        /// and e902 are tested before the auto-fill list, so their own dialogs take precedence.
        /// </summary>
        private XFunc<AllowChangeResult, AxCELL50LibU.AxCell, CellPosition> GetCellAllowChangeFunc2()
        {
            // Same e901, e902 and auto-fill order as GetCellAllowChangeFunc, but the settings come
            // from BydTableNameDataSettings and BydWorkNameDataSettings stored in the cell, and
            // the fill goes through FillBydInfoCommand.
            return (cell, position) =>
            {
                // 特殊指标
                LinkModel link = LinkUtils.GetCellLinkModel(cell, position);
                if (link != null)
                {
                    if (link.Note == "e901")
                    {
                        // 自动填写的表格名称
                        return new AllowChangeResult()
                        {
                            AllowChange = false,
                            NextAction = () =>
                            {
                                ThreadUtils.Execute(this, this._log, this._commandSender, () =>
                                {
                                    this.Invoke(() =>
                                    {
                                        // Reads the table-name settings that OpenOfficialCell or
                                        // OpenSelfCell resaved into the loaded content.
                                        BydTableNameDataSettings baoYanDataSetting = BydTableNameDataSettings.GetBaoYanSettingFromCell(cell);
                                        // If the cell carries no table-name settings, no dialog
                                        // opens and nothing is filled.
                                        if (baoYanDataSetting != null)
                                        {
                                            BydTableNameDataSettings result = null;
                                            // The dialog receives the model read from the cell and
                                            // returns a separate Result on OK.
                                            using (var form = new TableNameSettingsWithTableNameAndAdditionalContentForm(
                                                baoYanDataSetting))
                                            {
                                                form.StartPosition = FormStartPosition.CenterParent;
                                                if (form.ShowDialog(this) == DialogResult.OK)
                                                {
                                                    result = form.Result;
                                                }
                                            }
                                            // On cancel, result stays null and the stored settings
                                            // are not rewritten. The info fill below still runs
                                            // either way.
                                            if (result != null)
                                            {
                                                result.ResaveThisBaoYanSettings2Cell(cell);
                                            }

                                            // FillTableTitle false leaves the title untouched. The
                                            // model passed here is the one read from the cell
                                            // before the dialog opened.
                                            this._commandSender.Send(new FillBydInfoCommand()
                                            {
                                                Cell = cell,
                                                BydTableNameDataSettingsModel = baoYanDataSetting,
                                                FillTableTitle = false
                                            });
                                        }
                                    });
                                });
                            }
                        };
                    }

                    if (link.Note == "e902")
                    {
                        // 自动填写的单位工程名称
                        return new AllowChangeResult()
                        {
                            AllowChange = false,
                            NextAction = () =>
                            {
                                ThreadUtils.Execute(this, this._log, this._commandSender, () =>
                                {
                                    this.Invoke(() =>
                                    {
                                        // A null model means the cell carries no work-name
                                        // settings. No dialog opens and nothing is filled.
                                        BydWorkNameDataSettings baoYanDataSetting = BydWorkNameDataSettings.GetBaoYanSettingFromCell(cell);
                                        if (baoYanDataSetting != null)
                                        {
                                            BydWorkNameDataSettings result = null;
                                            // formType selects the settings dialog. Any other
                                            // value leaves result null.
                                            switch (baoYanDataSetting.formType)
                                            {
                                                // Each of the three form types opens its own dialog,
                                                // and every branch sets result only when the user
                                                // confirms with OK.
                                                case WorkNameSettingFormType.WorkName:
                                                    using (var form = new WorkNameSettingsWithAllForm(
                                                        baoYanDataSetting))
                                                    {
                                                        form.StartPosition = FormStartPosition.CenterParent;
                                                        if (form.ShowDialog(this) == DialogResult.OK)
                                                        {
                                                            result = form.Result;
                                                        }
                                                    }

                                                    break;
                                                case WorkNameSettingFormType.WorkNameWithPartName:
                                                    using (var form = new WorkNameSettingsWithPartNameAndAdditionalContentForm(
                                                        baoYanDataSetting))
                                                    {
                                                        form.StartPosition = FormStartPosition.CenterParent;
                                                        if (form.ShowDialog(this) == DialogResult.OK)
                                                        {
                                                            result = form.Result;
                                                        }
                                                    }
                                                    break;
                                                case WorkNameSettingFormType.WorkNameWithTableName:
                                                    using (var form = new WorkNameSettingsWithTableNameAndAdditionalContentForm(
                                                        baoYanDataSetting))
                                                    {
                                                        form.StartPosition = FormStartPosition.CenterParent;
                                                        if (form.ShowDialog(this) == DialogResult.OK)
                                                        {
                                                            result = form.Result;
                                                        }
                                                    }
                                                    break;
                                            }

                                            // As in the e901 branch, a cancelled dialog leaves the
                                            // stored settings as they were.
                                            if (result != null)
                                            {
                                                result.ResaveThisBaoYanSettings2Cell(cell);
                                            }

                                            // Here the dialog's result is passed, so after a
                                            // cancel the work-name model given to the fill is
                                            // null.
                                            this._commandSender.Send(new FillBydInfoCommand()
                                            {
                                                Cell = cell,
                                                BydWorkNameDataSettingsModel = result,
                                                FillTableTitle = false
                                            });
                                        }
                                    });
                                });
                            }
                        };
                    }

                    // Reached only for notes other than e901 and e902 that appear in the auto-fill
                    // list.
                    if (this._autoFillTagIds.Contains(link.Note))
                    {
                        //自动填写指标
                        return new AllowChangeResult()
                        {
                            AllowChange = false,
                            NextAction = () =>
                            {
                                // Like the other branches, the message is shown only after the
                                // guard handler has returned its approve value.
                                ThreadUtils.Execute(this, this._log, this._commandSender, () =>
                                {
                                    this.Invoke(() =>
                                    {
                                        // Escape maps to code "2", which keeps the auto-fill. Only
                                        // code "1" removes the link.
                                        string result = MessageDialog.ShowMessageAndGetResultCode(this, "该区域为软件自动填写！",
                                            new MessageDialog.ButtonItem()
                                            {
                                                Code = "2",
                                                Text = "知道了",
                                                Key = Keys.Escape
                                            },
                                            new MessageDialog.ButtonItem()
                                            {
                                                Code = "1",
                                                Text = "取消自动填写"
                                            });

                                        if (result == "1")
                                        {
                                            // 清除连接
                                            this._commandSender.Send(new ClearLinkToCellCommand()
                                            {
                                                Cell = cell,
                                                Area = CellUtils.GetAreaOnPostion(cell, position)
                                            });
                                            // The link is cleared first, so the edit started here
                                            // passes the next AllowEditCell check.
                                            cell.StartEdit(position.Col, position.Row);
                                        }
                                    });
                                });
                            }
                        };
                    }
                }

                return null;
            };
        }

        /// <summary>
        /// Loads official content inside ProgressTaskForm.Start. The bytes come from the table's
        /// GetCellFunc, and the grid is filled through Invoke. The error callback and the last
        /// callback both open null content instead.
        /// </summary>
        private void ShowOfficialCell(SelectTableModel table)
        {
            ProgressTaskForm.Start("打开表格", false,
              (p, c, f) =>
              {
                  // 获取文件数据
                  byte[] data = table.GetCellFunc();
                  // The grid is loaded through this.Invoke, as every other grid change made from a
                  // callback in this dialog is.
                  this.Invoke(() => this.OpenOfficialCell(data));
              },
              null,
              (ex, f) =>
              {
                  // An exception from GetCellFunc still opens the grid, but with null content.
                  this.OpenOfficialCell(null);
              },
              f =>
              {
                  this.OpenOfficialCell(null);
              }, this._log, 500);
        }
        /// <summary>
        /// Loads official content and then runs a fixed order of steps: event binding, content,
        /// hidden headers, link defaults, optional date fill, settings models, resave, info and
        /// part fills, and view reset. Every fill writes into the freshly loaded content, so all of
        /// them must follow SetContent.
        /// </summary>
        private void OpenOfficialCell(byte[] content)
        {
            // Settings are fetched on every load, so a change to AutoFillCurrentDataTime takes
            // effect at the next preview.
            GetSettingsCommand.Setting setting = this._commandSender.SendAndGetResult<GetSettingsCommand.Setting, GetSettingsCommand>(
                new GetSettingsCommand(),
                m => m.ReturnSetting);

            // One flag covers both OpenOfficialCell and OpenSelfCell, so the handlers are attached
            // once per dialog. Without it, every preview would add another handler and each guard
            // would run repeatedly.
            if (!this._cellEventHadBind)
            {
                Cell.MouseDClick += new AxCELL50LibU._DCell2000Events_MouseDClickEventHandler(Cell_MouseDClick);
                Cell.AllowEditCell += new AxCELL50LibU._DCell2000Events_AllowEditCellEventHandler(Cell_AllowEditCell);
                Cell.AllowDelCell += new AxCELL50LibU._DCell2000Events_AllowDelCellEventHandler(Cell_AllowDelCell);
                this._cellEventHadBind = true;
            }

            // content can be null when ShowOfficialCell's loading failed.
            CellUtils.SetContent(Cell, content);

            // Row and column headers are hidden on every sheet.
            for (int i = 0; i < Cell.GetTotalSheets(); i++)
            {
                Cell.ShowSideLabel(0, i);
                Cell.ShowTopLabel(0, i);
            }

            // 默认填充
            this._commandSender.Send(new FillLinkDefaultContentCommand()
            {
                Cell = Cell,
                AllFill = true,
                GetLinkFirstValueFunc = (linkCode) =>
                {
                    string linkContent = this._getLinkContentFunc(linkCode);
                    // Only the first non-empty line of a link's stored content becomes its
                    // default. For example, "\r\nA\r\nB" gives "A". A null content gives null.
                    return linkContent?.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries)?.FirstOrDefault();
                }
            });

            // The current date and time are filled only when the application setting asks for it,
            // after the link defaults.
            if (setting.AutoFillCurrentDataTime)
            {
                this._commandSender.Send(new FillDateTimeCommand()
                {
                    Cell = this.Cell
                });
            }

            // The default settings are derived from the loaded grid and the part and fbfx names
            // from the info. Because of the `??` below, only the first official preview uses them.
            var settingModels = this._commandSender.SendAndGetResult(new CreateBydDefaultDataSettingsViaDataCommand()
            {
                ParamModel = new CreateBydDefaultDataSettingsViaDataCommand.DefaultDataFromParm()
                {
                    Cell = Cell,
                    PartNameFromInfo = this._infoPartName,
                    FbfxNameFromInfo = this._infoFbfxName
                }
            }, m => m.ReturnResult);
            // The `??` keeps whatever settings were set when the first table was opened. Settings
            // computed for later tables are dropped while a value already exists, so these two
            // models last for the whole life of the dialog.
            this._bydTableNameDataSettings = this._bydTableNameDataSettings ?? settingModels.BydTableNameDataSettings;
            this._bydWorkNameDataSettings = this._bydWorkNameDataSettings ?? settingModels.BydWorkNameDataSettings;

            // 表格名称和工程项目名称传进来的就是文件名称，其中的数据应该重新保存进表格
            this._bydWorkNameDataSettings?.ResaveThisBaoYanSettings2Cell(Cell);
            // Both models are written into the new content before FillBydInfoCommand runs. The
            // e901/e902 guards later read settings back from the cell.
            this._bydTableNameDataSettings?.ResaveThisBaoYanSettings2Cell(Cell);

            // TableTitle writes the original table name into the title, together with both
            // settings models.
            this._commandSender.Send(new FillBydInfoCommand()
            {
                Cell = Cell,
                BydWorkNameDataSettingsModel = this._bydWorkNameDataSettings,
                BydTableNameDataSettingsModel = this._bydTableNameDataSettings,
                FillTableTitle = true,
                TableTitle = this._originalTableName
            });
            // The part name from the info is filled on every preview, after the info fill.
            this._commandSender.Send(new FillPartNameCommand()
            {
                Cell = Cell,
                PartName = this._infoPartName
            });

            // Every load ends at scale 1, editable, at sheet 0 row 1 column 1.
            CellUtils.SetCurrentSheetScreenScale(Cell, 1);
            // Every load leaves the workbook editable, so the user can change the preview before
            // submitting.
            Cell.WorkbookReadonly = false;
            CellUtils.Goto(this.Cell, new CellPosition()
            {
                Sheet = 0,
                Row = 1,
                Col = 1
            });
        }

        /// <summary>
        /// This matches OpenOfficialCell except that it builds no default settings. It reuses the
        /// two settings models left by an earlier official preview. If none was opened yet, both
        /// are null and the resave calls are skipped.
        /// </summary>
        private void OpenSelfCell(byte[] cellContent)
        {
            // Same setting lookup as in OpenOfficialCell, repeated for each self-built preview.
            GetSettingsCommand.Setting setting = this._commandSender.SendAndGetResult<GetSettingsCommand.Setting, GetSettingsCommand>(
                new GetSettingsCommand(),
                m => m.ReturnSetting);

            // This shares the _cellEventHadBind flag with OpenOfficialCell, so whichever preview
            // loads first attaches the three handlers.
            if (!this._cellEventHadBind)
            {
                Cell.MouseDClick += new AxCELL50LibU._DCell2000Events_MouseDClickEventHandler(Cell_MouseDClick);
                Cell.AllowEditCell += new AxCELL50LibU._DCell2000Events_AllowEditCellEventHandler(Cell_AllowEditCell);
                Cell.AllowDelCell += new AxCELL50LibU._DCell2000Events_AllowDelCellEventHandler(Cell_AllowDelCell);
                this._cellEventHadBind = true;
            }

            // The content is either the decrypted template bytes or a blank sheet from
            // ShowSelfCell.
            CellUtils.SetContent(Cell, cellContent);

            for (int i = 0; i < Cell.GetTotalSheets(); i++)
            {
                Cell.ShowSideLabel(0, i);
                Cell.ShowTopLabel(0, i);
            }

            // 默认填充
            this._commandSender.Send(new FillLinkDefaultContentCommand()
            {
                Cell = Cell,
                AllFill = true,
                GetLinkFirstValueFunc = (linkCode) =>
                {
                    string content = this._getLinkContentFunc(linkCode);
                    return content?.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries)?.FirstOrDefault();
                }
            });

            if (setting.AutoFillCurrentDataTime)
            {
                this._commandSender.Send(new FillDateTimeCommand()
                {
                    Cell = this.Cell
                });
            }
            // 表格名称和工程项目名称传进来的就是文件名称，其中的数据应该重新保存进表格
            this._bydTableNameDataSettings?.ResaveThisBaoYanSettings2Cell(Cell);
            // Unlike OpenOfficialCell, this writes the table-name model before the work-name
            // model.
            this._bydWorkNameDataSettings?.ResaveThisBaoYanSettings2Cell(Cell);

            // Self-built previews get the same title, settings and part fills as official ones.
            this._commandSender.Send(new FillBydInfoCommand()
            {
                Cell = Cell,
                BydWorkNameDataSettingsModel = this._bydWorkNameDataSettings,
                BydTableNameDataSettingsModel = this._bydTableNameDataSettings,
                FillTableTitle = true,
                TableTitle = this._originalTableName
            });
            this._commandSender.Send(new FillPartNameCommand()
            {
                Cell = Cell,
                PartName = this._infoPartName
            });

            CellUtils.SetCurrentSheetScreenScale(Cell, 1);
            Cell.WorkbookReadonly = false;
            CellUtils.Goto(this.Cell, new CellPosition()
            {
                Sheet = 0,
                Row = 1,
                Col = 1
            });
        }

        /// <summary>
        /// Runs synchronously from AfterSelect, unlike official tables, which load inside a
        /// progress task.
        /// </summary>
        private void ShowSelfCell(BaoYanDanModel selfTable)
        {
            // 将缓存的文件取出来   
            byte[] content;
            // Without a cloud file id, a blank sheet is shown. This runs directly in AfterSelect,
            // so a download here happens before the preview appears.
            if (selfTable.CellCloudFileId.HasValue)
            {
                // 额外请求接口
                content = this.GetMbCellContent(selfTable.CellCloudFileId.Value);
            }
            else
            {
                // 创建空白表格传入
                content = CellUtils.GetBlankCellContent();
            }

            this.OpenSelfCell(content);
        }

        /// <summary>
        /// 获取报验单模板Cell内容，并保存到本地缓存
        /// </summary>
        /// <param name="mbCellFileId"></param>
        /// <returns></returns>
        private byte[] GetMbCellContent(long mbCellFileId)
        {
            // The local cache is tried first, and a null result counts as a miss. A downloaded
            // file is saved back to the cache under the same file id. Download errors are not
            // caught here.
            byte[] data = this._commandSender.SendAndGetResult(
                new GetBaoYanDanMbCellCommand()
                {
                    CellFileId = mbCellFileId
                },
                m => m.ReturnCellData);

            // Cached bytes are passed through DecryptCell before they are returned.
            if (data != null)
            {
                return data.DecryptCell();
            }

            // The download URL is looked up by the same file id that keys the cache.
            string fileUrl = this._commandSender.SendAndGetResult(
                new GetFileUrlCommand()
                {
                    FileId = mbCellFileId
                },
                m => m.ReturnFileUrl);

            using (System.Net.WebClient wc = new System.Net.WebClient())
            {
                data = wc.DownloadData(fileUrl);
            }

            // The downloaded bytes are saved after EncryptCell with version V1, so the next
            // selection of this template takes the cache path above.
            this._commandSender.Send(new SaveBaoYanDanMbCellCommand()
            {
                CellFileId = mbCellFileId,
                CellData = data.EncryptCell(SecurityHelper.EncryptCellVersion.V1)
            });

            // The downloaded bytes go through DecryptCell just as cached bytes do.
            return data.DecryptCell();
        }

        #endregion

        /// <summary>
        /// 是否为此首次绑定了表格事件
        /// </summary>
        private bool _cellEventHadBind = false;



        #region 保存

        /// <summary>
        /// 提交保存
        /// </summary>
        private void Submit()
        {
            // Submit reads whatever node is selected now, which is also the node whose preview is
            // in the grid.
            TreeNode node = TableTreeView.SelectedNode;
            if (node == null)
            {
                return;
            }

            // Every node has a tag, including the self root and its folder model. Anything that is
            // not a SelectTableModel is therefore a BaoYanDanModel.
            if (node.Tag is SelectTableModel)
            {
                // 官方表格
                this.SubmitOfficial(node);
            }
            else
            {
                // 自建表格
                this.SubmitSelf(node);
            }
        }

        /// <summary>
        /// Returns the official table's Id as the key and its original Title as the name.
        /// </summary>
        private void SubmitOfficial(TreeNode node)
        {
            if (node == null)
            {
                return;
            }

            SelectTableModel currentTable = (SelectTableModel)node.Tag;

            // A folder raises BizException, so neither ReturnResult nor DialogResult changes.
            if (currentTable.IsFolder)
            {
                throw new BizException("当前节点为目录, 请选择表格节点！");
            }

            // Any open cell edit is committed before the content is read.
            Cell.SaveEdit();

            // The grid content is captured after SaveEdit, so it holds every default fill and
            // every user edit.
            this.ReturnResult = new ResultModel()
            {
                TableKey = currentTable.Id,
                TableName = currentTable.Title,
                CellContent = CellUtils.GetContent(Cell)
            };
            // Setting DialogResult closes the modal dialog. A folder instead throws before any
            // result is set.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Builds the result for a self-built template. The self-built root also reaches here, and
        /// its folder model is rejected.
        /// </summary>
        private void SubmitSelf(TreeNode node)
        {
            if (node == null)
            {
                return;
            }

            BaoYanDanModel currentTable = (BaoYanDanModel)node.Tag;
            // Folder templates and the self-built root are rejected before any result is set.
            if (currentTable.Type == BaoYanDanType.Folder)
            {
                throw new BizException("当前节点为目录, 请选择表格节点！");
            }

            // Commits any open edit before the grid content is read.
            Cell.SaveEdit();

            // For self-built templates the key is the Title, not the Id. Two templates with the
            // same title therefore return the same key.
            this.ReturnResult = new ResultModel()
            {
                TableKey = currentTable.Title,
                TableName = currentTable.Title,
                CellContent = CellUtils.GetContent(Cell)
            };
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Each double-click builds a fresh action delegate and calls it at once. The sheet is the
        /// current sheet, and the row and column come from the event.
        /// </summary>
        private void Cell_MouseDClick(object sender, AxCELL50LibU._DCell2000Events_MouseDClickEvent e)
        {
            AxCELL50LibU.AxCell cell = (AxCELL50LibU.AxCell)sender;

            this.GetCellDoubleClickAction()(cell, new CellPosition()
            {
                Sheet = cell.GetCurSheet(),
                Row = e.row,
                Col = e.col
            });
        }

        /// <summary>
        /// 禁止修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cell_AllowEditCell(object sender, AxCELL50LibU._DCell2000Events_AllowEditCellEvent e)
        {
            // Each edit attempt builds a fresh guard. GetCellAllowChangeFunc2 is the one in use
            // here.
            AxCELL50LibU.AxCell cell = (AxCELL50LibU.AxCell)sender;

            AllowChangeResult result = this.GetCellAllowChangeFunc2()(cell, new CellPosition()
            {
                Sheet = cell.GetCurSheet(),
                Row = e.row,
                Col = e.col
            });

            // This is true only for a non-null result whose AllowChange is false. Null means the
            // change is allowed.
            if (result?.AllowChange == false)
            {
                // The edit is rejected, and the cursor is then moved to (0, 0) off the guarded
                // cell.
                e.approve = 0;
                // The cursor move goes through ThreadUtils.Execute and Invoke, so it happens after
                // this handler has returned.
                ThreadUtils.Execute(this, this._log, this._commandSender, () =>
                {
                    this.Invoke(() =>
                    {
                        cell.MoveToCell(0, 0);
                    });
                });
            }
            else
            {
                // Approved for unlinked cells and ordinary notes, since the guard returns null for
                // them.
                e.approve = 1;
            }
            // NextAction runs after approve is set, whether the change was allowed or not. This is
            // where the e901/e902 and auto-fill dialogs open.
            result?.NextAction?.Invoke();
        }

        /// <summary>
        /// 禁止删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cell_AllowDelCell(object sender, AxCELL50LibU._DCell2000Events_AllowDelCellEvent e)
        {
            // Same guard as for edits, so deleting from an e901, e902 or auto-filled cell opens
            // the same dialogs.
            AxCELL50LibU.AxCell cell = (AxCELL50LibU.AxCell)sender;

            AllowChangeResult result = this.GetCellAllowChangeFunc2()(cell, new CellPosition()
            {
                Sheet = cell.GetCurSheet(),
                Row = e.row,
                Col = e.col
            });

            if (result?.AllowChange == false)
            {
                // Same rule as the edit guard: deletion is rejected and the cursor leaves the
                // cell.
                e.approve = 0;
                ThreadUtils.Execute(this, this._log, this._commandSender, () =>
                {
                    this.Invoke(() =>
                    {
                        cell.MoveToCell(0, 0);
                    });
                });
            }
            else
            {
                e.approve = 1;
            }
            // As in the edit guard, NextAction runs after approve is set.
            result?.NextAction?.Invoke();
        }


        #endregion

        #region 代码界面中的窗体                


        /// <summary>
        /// 值结果
        /// </summary>
        public ResultModel ReturnResult { get; private set; }

        #endregion

        #region 处理界面的各种事件

        #region 准备数据

        /// <summary>
        /// 表格，单位工程
        /// </summary>
        /// <param name="tables"></param>
        /// <returns></returns>
        private List<SelectTableModel> FillRealTableName(List<SelectTableModel> tables)
        {
            // A new list is returned, so dropped provincial tables never reach the tree. The input
            // list itself is not changed, although the kept models are modified.
            List<SelectTableModel> newTables = new List<SelectTableModel>();
            if (tables == null || tables.Count == 0)
            {
                // Null or empty input returns an empty list without sending the province query.
                return newTables;
            }

            // The user's province is queried once per dialog, and every provincial table is
            // compared with it.
            string proName = this._commandSender.SendAndGetResult(
                   new GetUserProvinceInfoForBYDCommand(),
                   m => m.ReturnProvinceStandard);

            foreach (SelectTableModel item in tables)
            {
                // Full-width brackets are turned into ASCII so one pair of IndexOf calls finds
                // both forms. National tables still keep the unchanged Title as their display
                // name.
                string tableName = item.Title.Replace("（", "(");
                // Full-width closing brackets are converted too, so both IndexOf searches work on
                // one normalized string.
                tableName = tableName.Replace("）", ")");

                if (isProvinceStandard(item, tableName))
                {
                    // Only tables of the user's province are kept, compared ignoring case.
                    // Provincial tables of other provinces are dropped, and so are all provincial
                    // tables when proName is empty or null.
                    if (proName != string.Empty && item.ProvinceStandard.Equals(proName, StringComparison.OrdinalIgnoreCase))
                    {
                        // The display name is everything after the first ")". Example: "(浙江)报验单A"
                        // has ")" at 3 and length 8, so receiveLength = 7 - 3 = 4 and Substring(4,
                        // 4) gives "报验单A".
                        int startContent = tableName.IndexOf(")");
                        // The length runs to the end of the string, so everything after the first
                        // ")" becomes the display name.
                        int occurLength = tableName.Length - 1;
                        int receiveLength = occurLength - startContent;

                        item.RealTableName = tableName.Substring(startContent + 1, receiveLength);
                        item.isProvinceStandard = true;
                        newTables.Add(item);
                    }
                    // Provincial tables, kept or not, skip the national handling below.
                    continue;
                }
                // National tables keep the original Title, full-width brackets included, as their
                // display name.
                item.RealTableName = item.Title;
                item.isProvinceStandard = false;
                // Clearing ProvinceStandard removes any value the model came in with, so national
                // tables never match a province folder.
                item.ProvinceStandard = null;
                newTables.Add(item);
            }

            return newTables;
        }

        /// <summary>
        /// The first "(" and first ")" are used. If the ")" comes before the "(", the length is
        /// negative and Substring throws. As a side effect, a match stores the province display
        /// text on the table.
        /// </summary>
        private bool isProvinceStandard(SelectTableModel table, string tableTitle)
        {
            // The input is the bracket-normalized title. For "(江苏)表一", "(" is at 0 and ")" at 3,
            // so occurLength = 3 - 0 - 1 = 2 and the bracket text is "江苏".
            int startContent = tableTitle.IndexOf("(");
            int endContent = tableTitle.IndexOf(")");
            // A title missing either bracket is treated as national.
            if (startContent == -1 || endContent == -1)
            {
                return false;
            }
            int occurLength = endContent - startContent - 1;

            // The bracket text is then matched against every Province display text.
            string content = tableTitle.Substring(startContent + 1, occurLength);

            // The first enum value whose display text is contained in the bracket text wins. The
            // match is by substring, so enum declaration order decides between overlapping names.
            foreach (Province value in Enum.GetValues(typeof(Province)))
            {
                // Matching uses the bracket text as given, with Contains being case-sensitive.
                if (content.Contains(EnumUtils.GetDisplay(value)))
                {
                    table.ProvinceStandard = EnumUtils.GetDisplay(value);
                    return true;
                }
            }

            return false;
        }
        #endregion


        #endregion

        #region 按钮事件

        /// <summary>
        /// The button and a tree double-click share the same Submit path.
        /// </summary>
        private void SubmitButton_Click(object sender, EventArgs e)
        {
            this.Submit();
        }

        #endregion

        /// <summary>
        /// The tree is built only when the dialog first appears, so selecting the default runs
        /// AfterSelect while the dialog is already visible.
        /// </summary>
        private void SelectBaoForm_Shown(object sender, EventArgs e)
        {
            this.LoadTreeNode();
        }
        /// <summary>
        /// Dispatches on the Tag type. Folders hide the grid, and tables load a preview and show
        /// it.
        /// </summary>
        private void TableTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is SelectTableModel)
            {
                SelectTableModel table = (SelectTableModel)e.Node.Tag;
                if (table.IsFolder)
                {
                    Cell.Visible = false;
                    return;
                }
                // Visible is set right after the load is started.
                this.ShowOfficialCell(table);
                Cell.Visible = true;
                return;
            }

            // Any Tag that is not a SelectTableModel is cast here, including the root's folder
            // model.
            BaoYanDanModel selfTable = (BaoYanDanModel)e.Node.Tag;
            if (selfTable.Type == BaoYanDanType.Folder)
            {
                Cell.Visible = false;
                return;
            }
            this.ShowSelfCell(selfTable);
            Cell.Visible = true;
        }
        /// <summary>
        /// Double-clicking a folder goes through Submit and raises the same BizException as the
        /// button.
        /// </summary>
        private void TableTreeView_DoubleClick(object sender, EventArgs e)
        {
            this.Submit();
        }

        protected override bool HandleEnterKey
        {
            get => false;
        }

        #region 右键菜单

        /// <summary>
        /// The menu is cancelled when nothing is selected or the node has no Tag.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            TreeNode node = this.TableTreeView.SelectedNode;
            if (node == null || node.Tag == null)
            {
                e.Cancel = true;
            }
            else
            {
                // Only official folders are blocked. Self-built folders and the self root can
                // still be set as default.
                if (node.Tag is SelectTableModel && ((SelectTableModel)node.Tag).IsFolder)
                {
                    // 目录不让
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Sends the selected node's id to SetDefaultBydCommand and moves the red marker to that
        /// node. Official tables store their Id, and self-built nodes store their prefixed Name.
        /// </summary>
        private void SetDefaultMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = this.TableTreeView.SelectedNode;
            if ((node != null && node.Tag != null) && ((node.Tag is SelectTableModel) || (node.Tag is BaoYanDanModel)))
            {
                string tableId = string.Empty;
                if (node.Tag is SelectTableModel)
                {
                    tableId = ((SelectTableModel)node.Tag).Id;
                }
                else if (node.Tag is BaoYanDanModel)
                {
                    // A self-built table is stored by its node Name, e.g. Id 42 gives
                    // "baoyandanmbnode_42". This is the same form that BindSelfTreeView searches
                    // for with Nodes.Find.
                    tableId = node.Name;
                }

                // The command is sent before the marker moves, so the marker changes only if Send
                // returns without throwing.
                this._commandSender.Send(new SetDefaultBydCommand()
                {
                    TableId = tableId
                });

                // Only one node is red at a time. The previous default gets the color (0, 0, 0, 0)
                // before the new one is marked.
                if (this._defaultNode != null)
                {
                    this._defaultNode.ForeColor = Color.FromArgb(0, 0, 0, 0);
                }
                // The new default is kept in _defaultNode so the next change can reset its color.
                this._defaultNode = node;
                this._defaultNode.ForeColor = Color.Red;
            }
        }

        #endregion

        #region 设计器

        /// <summary>
        /// Holds the image list and the context menu, which are created with it in
        /// InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView TableTreeView;
        private System.Windows.Forms.ImageList TreeViewNodeImageList;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// The grid control used for every preview. Its initial state comes from the form
        /// resources, and its three event guards are attached by the first preview load.
        /// </summary>
        private AxCELL50LibU.AxCell Cell;
        private System.Windows.Forms.Button SubmitButton;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem SetDefaultMenuItem;

        /// <summary>
        /// Only the components container is disposed here. Controls added to the form are left to
        /// the base Dispose.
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
        /// The keys "folder" (28) and "shi" (7) must match FolderImageKey and ShiImageKey, or the
        /// tree nodes lose their icons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTableForBYDDialog));
            this.TableTreeView = new System.Windows.Forms.TreeView();
            this.TreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.SubmitButton = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SetDefaultMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Cell = new AxCELL50LibU.AxCell();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Cell)).BeginInit();
            this.SuspendLayout();
            // 
            // TableTreeView
            // 
            this.TableTreeView.ContextMenuStrip = this.contextMenuStrip1;
            this.TableTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableTreeView.HideSelection = false;
            this.TableTreeView.ImageIndex = 0;
            this.TableTreeView.ImageList = this.TreeViewNodeImageList;
            this.TableTreeView.Location = new System.Drawing.Point(0, 0);
            this.TableTreeView.Name = "TableTreeView";
            this.TableTreeView.SelectedImageIndex = 0;
            this.TableTreeView.Size = new System.Drawing.Size(230, 530);
            this.TableTreeView.TabIndex = 29;
            this.TableTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TableTreeView_AfterSelect);
            this.TableTreeView.DoubleClick += new System.EventHandler(this.TableTreeView_DoubleClick);
            // 
            // TreeViewNodeImageList
            // 
            this.TreeViewNodeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TreeViewNodeImageList.ImageStream")));
            this.TreeViewNodeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.TreeViewNodeImageList.Images.SetKeyName(0, "other1");
            this.TreeViewNodeImageList.Images.SetKeyName(1, "bu");
            this.TreeViewNodeImageList.Images.SetKeyName(2, "zi");
            this.TreeViewNodeImageList.Images.SetKeyName(3, "xiang");
            this.TreeViewNodeImageList.Images.SetKeyName(4, "jian");
            this.TreeViewNodeImageList.Images.SetKeyName(5, "li");
            this.TreeViewNodeImageList.Images.SetKeyName(6, "aqgn");
            this.TreeViewNodeImageList.Images.SetKeyName(7, "shi");
            this.TreeViewNodeImageList.Images.SetKeyName(8, "ggys");
            this.TreeViewNodeImageList.Images.SetKeyName(9, "other");
            this.TreeViewNodeImageList.Images.SetKeyName(10, "zlkz");
            this.TreeViewNodeImageList.Images.SetKeyName(11, "yuan");
            this.TreeViewNodeImageList.Images.SetKeyName(12, "ohterFile_pdf");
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
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.TableTreeView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel3);
            this.splitContainer1.Size = new System.Drawing.Size(1034, 530);
            this.splitContainer1.SplitterDistance = 230;
            this.splitContainer1.SplitterWidth = 6;
            this.splitContainer1.TabIndex = 32;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.Cell);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(798, 530);
            this.panel3.TabIndex = 27;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.SubmitButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 530);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1034, 31);
            this.panel2.TabIndex = 25;
            // 
            // SubmitButton
            // 
            this.SubmitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SubmitButton.AutoSize = true;
            this.SubmitButton.BackColor = System.Drawing.Color.FromArgb(37, 146, 224);
            this.SubmitButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.SubmitButton.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.SubmitButton.Location = new System.Drawing.Point(943, 1);
            this.SubmitButton.Name = "SubmitButton";
            this.SubmitButton.Size = new System.Drawing.Size(87, 28);
            this.SubmitButton.TabIndex = 0;
            this.SubmitButton.Text = "选择该表格";
            this.SubmitButton.UseVisualStyleBackColor = false;
            this.SubmitButton.Click += new System.EventHandler(this.SubmitButton_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SetDefaultMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(181, 48);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // SetDefaultMenuItem
            // 
            this.SetDefaultMenuItem.Name = "SetDefaultMenuItem";
            this.SetDefaultMenuItem.Size = new System.Drawing.Size(180, 22);
            this.SetDefaultMenuItem.Text = "设为默认报验单";
            this.SetDefaultMenuItem.Click += new System.EventHandler(this.SetDefaultMenuItem_Click);
            // 
            // Cell
            // 
            this.Cell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Cell.Enabled = true;
            this.Cell.Location = new System.Drawing.Point(0, 0);
            this.Cell.Name = "Cell";
            this.Cell.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("Cell.OcxState")));
            this.Cell.Size = new System.Drawing.Size(798, 530);
            this.Cell.TabIndex = 25;
            // 
            // SelectTableForBYDDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1034, 561);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel2);
            this.MinimizeBox = false;
            this.Name = "SelectTableForBYDDialog";
            this.ShowIcon = false;
            this.Text = "选择表格";
            this.Shown += new System.EventHandler(this.SelectBaoForm_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Cell)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
