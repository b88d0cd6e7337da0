/*
 * Collects a list of part names and a set of associated tables, and returns them through
 * ReturnResult when the dialog closes with OK. Part lines come from three generators (floors,
 * chainage ranges and numbered segments) that all append to one multiline text box, from direct
 * typing, or from a special-character picker. On Shown, the trees are filled from the associated
 * tables, the selected package and, in Copy and Check, the existing package info. The mode given
 * to the constructor decides which tree receives which nodes and what tag type they carry. Submit
 * cleans the text, collects the checked children of the root, and BuildReturnResultData turns
 * their tags into a ResultModel whose filled fields depend on that mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyroRex.Delegates;
using SyroRex.Extensions;
using SyroRex.Utils;
using GarroRa.Models;
using SyroRex.Exceptions;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.UserControls;
using NYAppCommon.Forms.Common;

namespace GarroRa.Forms.Common.Package
{
    /// <summary>
    /// 生成部位工具
    /// </summary>
    public class PartBuilderDialog4Package : DialogBase
    {
        /// <summary>
        /// 资料包维护类型
        /// </summary>
        public enum PackageHandleMode
        {
            /// <summary>
            /// 创建资料包
            /// </summary>
            Create,
            /// <summary>
            /// 复制添加资料包
            /// </summary>
            Copy,
            /// <summary>
            /// 修改资料包
            /// </summary>
            Check,
        }

        /// <summary>
        /// Set once in the constructor and read by the tree loader, the paint handler and the
        /// result builder, each of which switches on it.
        /// </summary>
        private PackageHandleMode _packageHandleMode;

        /// <summary>
        /// Candidate tables; they are matched to existing records and package items by Id.
        /// </summary>
        private List<UniteMbNodeModel> _associatedTables;
        /// <summary>
        /// Supplies the root node's name, id and tag, and its Items are searched when a checked
        /// table is converted into a package item.
        /// </summary>
        private TablePackageModel _selectedPackage;
        /// <summary>
        /// Null in Create; in Copy and Check it is added in brackets to the root node's text.
        /// </summary>
        private string _partName;
        /// <summary>
        /// Set only in Copy and Check; its Items are matched to associated tables by MbNodeId to
        /// fill the trees in those modes.
        /// </summary>
        private InfoPackageModel _infoPackageModel;

        private TabControl TypeTab;
        private TabPage BuildFloorPart;
        private NumericUpDown BuildNameForMoreFloorEnd;
        private Label label3;
        private NumericUpDown BuildNameForFloorEnd;
        private Label label4;
        private Label label6;
        private NumericUpDown BuildNameForFloorStart;
        private Label label7;
        private Button BuildNameButton;
        private TextBox BuildNameForSectionName;
        private CheckBox BuildNameMore;
        private TextBox BuildNameForPart;
        private Label BuildNameForMoreLabel;
        private TextBox BuildNameForMorePart;
        private TabPage BuildRoadPart;
        private TextBox KRoadSplitCharTextBox;
        private Label label8;
        private Label label10;
        private Label RoadPartSubfixNameLabel;
        private TextBox RoadPartSubfixNameTextBox;
        private TextBox RoadKStartNameTextBox;
        private TextBox RoadKEndNameTextBox;
        private Label label14;
        private Label label13;
        private Label label12;
        private Label RoadPartPrefixNameLabel;
        private Label label2;
        private TextBox RoadPartPrefixNameTextBox;
        private Button BuildRoadPartButton;
        private Label label5;
        private GroupBox PartGroupBox;
        private Button SubmitButton;
        private TabPage BuildWellPart;
        private TextBox WellSplitCharTextBox;
        private Label label1;
        private Label label15;
        private TextBox WellPartSubfixNameTextBox;
        private Button BuildWellPartButton;
        private Label label17;
        private Label label18;
        private TextBox WellPartPrefixNameTextBox;
        private Label label19;
        private NumericUpDown BuildNameForMoreFloorStart;
        private CheckBox ChineseNumberCheckBox;
        private NumericUpDown WellStartNumericUpDown;
        private NumericUpDown WellEndNumericUpDown;
        private NumericUpDown WellOnePartLongNumericUpDown;
        private NumericUpDown RoadOnePartLongNumericUpDown;
        private NumericUpDown RoadKStartNumericUpDown;
        private NumericUpDown RoadBStartNumericUpDown;
        private NumericUpDown RoadKEndNumericUpDown;
        private NumericUpDown RoadBEndNumericUpDown;
        private TextBox WellStartPrefixTextBox;
        private TextBox WellEndPrefixTextBox;
        /// <summary>
        /// Every generator appends to this box and Submit reads it, so it holds the only copy of
        /// the part list.
        /// </summary>
        private TextBox PartTextBox;
        private Button AddSpecialCharButton;
        private CheckBox chkCopyYs;
        private CheckBox chkCopyBy;
        private GroupBox AssociatedTableGroupBox;
        private ImageList AssociatedTableTreeViewNodeImageList;
        /// <summary>
        /// The only tree with check boxes and an AfterCheck handler; Submit reads just the direct
        /// children of its root.
        /// </summary>
        private MyTreeView AssociatedTableTreeView;
        private ImageList AssociatedAndFinishedTableTreeViewNodeImageList;
        /// <summary>
        /// Filled only in Check mode, with existing records that are displayed but not submitted.
        /// </summary>
        private MyTreeView AssociatedAndFinishedTableTreeView;
        private GroupBox finishedTablesGroupBox;
        private GroupBox unFinishedTablesGroupBox;
        private IContainer components = null;

        /// <summary>
        /// Filled by BuildReturnResultData; fields a mode does not set stay at their defaults, so
        /// list properties can be null.
        /// </summary>
        public class ResultModel
        {
            /// <summary>
            /// Cleaned, non-empty part lines in text-box order; not set in Check mode.
            /// </summary>
            public List<string> Parts { get; set; }

            /// <summary>
            /// 是否复制报验单
            /// </summary>
            public bool IsCopyBy { get; set; }

            /// <summary>
            /// 是否复制原始记录
            /// </summary>
            public bool IsCopyYs { get; set; }

            /// <summary>
            /// 选中的关联表格
            /// </summary>
            public List<TablePackageItemModel> PackageCheckedItemTables { get; set; }

            /// <summary>
            /// 已完成的表格
            /// </summary>
            public List<InfoPackageModel.ItemModel> PackageCheckedItemFinishedTables { get; set; }
        }

        /// <summary>
        /// The mode decides the layout and which tree holds what; Copy and Check also keep the
        /// existing package record and part name, and Create leaves both null.
        /// </summary>
        public PartBuilderDialog4Package(PackageHandleMode mode, TablePackageModel selectedPackage,
             List<UniteMbNodeModel> associatedTables, InfoPackageModel infoPackageModel = null, string partName = null)
        {
            // Must run first, because every branch below changes controls that it creates.
            InitializeComponent();

            _packageHandleMode = mode;

            _selectedPackage = selectedPackage;
            _associatedTables = associatedTables;

            switch (mode)
            {
                case PackageHandleMode.Create:
                    this.Text = "新建工序表格";
                    unFinishedTablesGroupBox.Visible = true;
                    finishedTablesGroupBox.Visible = false;
                    unFinishedTablesGroupBox.Text = string.Empty;
                    // With the finished box hidden, the unfinished box is moved and enlarged to
                    // cover the space the two boxes share in Check mode.
                    unFinishedTablesGroupBox.Location = new Point(7,20);
                    unFinishedTablesGroupBox.Size = new Size(457,320);

                    // The form is not visible yet at this point, and the Shown handler focuses the
                    // box again.
                    this.PartTextBox.Focus();
                    this.chkCopyYs.Visible = false;
                    this.chkCopyBy.Visible = false;
                    break;
                case PackageHandleMode.Copy:
                    this.Text = "复制工序表格";
                    unFinishedTablesGroupBox.Visible = true;
                    finishedTablesGroupBox.Visible = false;
                    unFinishedTablesGroupBox.Text = string.Empty;
                    unFinishedTablesGroupBox.Location = new Point(7,20);
                    unFinishedTablesGroupBox.Size = new Size(457,320);

                    this.PartTextBox.Focus();
                    this.chkCopyYs.Visible = true;
                    this.chkCopyBy.Visible = true;
                    // The designer caption describes adding tables, so Copy replaces it.
                    AssociatedTableGroupBox.Text = "关联表格复制勾选";
                    this._infoPackageModel = infoPackageModel;
                    this._partName = partName;
                    break;
                case PackageHandleMode.Check:
                    this.Text = "检查工序新增并更新";
                    unFinishedTablesGroupBox.Visible = true;
                    finishedTablesGroupBox.Visible = true;
                    // The group box is moved up and the unfinished box is shrunk and pushed down
                    // to 126, which leaves room above it for the finished box placed at 5,20 with
                    // a height of 100.
                    AssociatedTableGroupBox.Location = new Point(6, 399);
                    AssociatedTableGroupBox.Size = new Size(468, 346);
                    unFinishedTablesGroupBox.Location = new Point(7,126);
                    unFinishedTablesGroupBox.Size = new Size(457,214);
                    AssociatedTableGroupBox.Text = "关联表格新增勾选";
                    // In Check mode the parts come from the given part name, so the text is fixed
                    // and every generator is disabled.
                    this.PartTextBox.ReadOnly = true;
                    // Submit still requires at least one non-empty line, so in this mode a null or
                    // blank partName leaves nothing that can be submitted.
                    this.PartTextBox.Text = partName;
                    this.BuildNameButton.Enabled = false;
                    this.BuildRoadPartButton.Enabled = false;
                    this.BuildWellPartButton.Enabled = false;
                    this.AddSpecialCharButton.Enabled = false;
                    this.chkCopyYs.Visible = false;
                    this.chkCopyBy.Visible = false;
                    this._infoPackageModel = infoPackageModel;

                    this._partName = partName;
                    break;
                default:
                    // Only the three listed modes are handled; any other value fails here and
                    // again when loading and submitting.
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Turns a chainage in metres into "km+mmm" text with the metres padded to three digits,
        /// e.g. 12345 with "K" gives "K12+345" and 45 gives "K0+045".
        /// </summary>
        private string GetRoadPositionName(int number, string kName)
        {
            // Numbers below 1000 take the first branch with a kilometre of 0; the other branch
            // splits the value, e.g. 1050 gives k 1 and j 50, "K1+050".
            string where;
            if (number < 1000)
            {
                where = kName + "0+" + number.ToString("D3");
            }
            else
            {
                int k = number / 1000;
                int j = number % 1000;
                where = string.Format("{0}{1}+{2}", kName, k, j.ToString("D3"));
            }
            return where;
        }

        /// <summary>
        /// Produces one line per floor from start to end inclusive, e.g. section "A", floors 1 to 3
        /// and part "B" give A1层B, A2层B and A3层B.
        /// </summary>
        private void BuildNameButton_Click(object sender, EventArgs e)
        {
            string oneFloorName = this.BuildNameForSectionName.Text.Trim();
            string onePartName = this.BuildNameForPart.Text.Trim();
            string onePartMoreName = this.BuildNameForMorePart.Text.Trim();
            bool isChiness = this.ChineseNumberCheckBox.Checked;
            int startFloor = Convert.ToInt32(this.BuildNameForFloorStart.Value);
            int endFloor = Convert.ToInt32(this.BuildNameForFloorEnd.Value);
            int startMoreFloor = Convert.ToInt32(this.BuildNameForMoreFloorStart.Value);
            // Equal start and end floors are allowed and give a single line.
            if (endFloor < startFloor)
            {
                MessageBox.Show("结束楼层不能小于开始楼层");
                this.BuildNameForFloorEnd.Focus();
            }
            else
            {
                List<string> resultList = new List<string>();
                //开始循环打印出楼层信息
                for (int floor = startFloor; floor <= endFloor; floor++)
                {
                    //另建楼层与当前楼层的差值
                    int j = startMoreFloor - startFloor;
                    //需要是中文
                    string currentFloor;//当前层
                    // When the box is ticked, both the floor and the paired floor go through
                    // StringUtils.GetChineseNumber; otherwise plain digits are used.
                    if (isChiness)
                    {
                        currentFloor = StringUtils.GetChineseNumber(floor);
                    }
                    else
                    {
                        currentFloor = floor.ToString();
                    }
                    string result;
                    //另建一处信息
                    if (this.BuildNameMore.Checked)
                    {
                        int QishiLayer = floor + j;
                        string QishiLayerText;
                        if (isChiness)
                        {
                            QishiLayerText = StringUtils.GetChineseNumber(QishiLayer);
                        }
                        else
                        {
                            QishiLayerText = QishiLayer.ToString();
                        }
                        // With the extra range ticked a line reads section + floor + "层" + part +
                        // second floor + "层" + second part; otherwise it stops after the first
                        // part.
                        result = oneFloorName + currentFloor + "层" + onePartName + QishiLayerText + "层" + onePartMoreName;
                    }
                    else
                    {
                        result = oneFloorName + currentFloor + "层" + onePartName;
                    }
                    resultList.Add(result);
                }

                // The separator is added only when the box already has text, so the first batch
                // does not start with a blank line.
                var partStr = string.Join(Environment.NewLine, resultList.ToArray());
                if (!string.IsNullOrEmpty(this.PartTextBox.Text))
                {
                    this.PartTextBox.Text += Environment.NewLine;
                }
                this.PartTextBox.Text += partStr;
            }
        }

        /// <summary>
        /// 生成里程部位(名字)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BuildRoadPartButton_Click(object sender, EventArgs e)
        {
            // Kilometre and metre boxes are combined into one metre count below; the metre boxes
            // allow 0 to 999, so each pair maps to a unique value.
            int onePartLong = Convert.ToInt32(Math.Floor(this.RoadOnePartLongNumericUpDown.Value));
            int startKm = Convert.ToInt32(Math.Floor(this.RoadKStartNumericUpDown.Value));
            int startMetres = Convert.ToInt32(Math.Floor(this.RoadBStartNumericUpDown.Value));
            int endKm = Convert.ToInt32(Math.Floor(this.RoadKEndNumericUpDown.Value));
            int endMetres = Convert.ToInt32(Math.Floor(this.RoadBEndNumericUpDown.Value));
            // A step below one would leave the loop counter unchanged and never finish, so
            // generation stops here.
            if (onePartLong < 1)
            {
                MessageBox.Show(this, "每项米数必须大于零");
                this.RoadOnePartLongNumericUpDown.Focus();
                return;
            }
            // Kilometres are compared first; the metre values are checked only when the kilometres
            // are equal.
            if (startKm > endKm)
            {
                MessageBox.Show(this, "结束值不能小于起始值");
                this.RoadKEndNumericUpDown.Focus();
            }
            else
            {
                // Equal kilometres need the metre part to grow; with different kilometres, any
                // metre values pass, e.g. K1+900 to K2+100.
                if (startKm == endKm)
                {
                    if (startMetres > endMetres)
                    {
                        MessageBox.Show(this, "结束值不能小于起始值");
                        this.RoadBEndNumericUpDown.Focus();
                        return;
                    }
                    else if (startMetres == endMetres)
                    {
                        MessageBox.Show(this, "结束值不能等于起始值");
                        this.RoadBEndNumericUpDown.Focus();
                        return;
                    }
                }
                // Example: K0+000 to K1+100 with a 100 m step gives 0 and 1100, producing eleven
                // lines from "K0+000～K0+100" to "K1+000～K1+100".
                var startChainage = (startKm * 1000) + startMetres;
                var endChainage = (endKm * 1000) + endMetres;
                int total = endChainage - startChainage;
                // The separator text is used exactly as typed, without trimming, so spaces in it
                // appear in every line.
                string partSplit = this.KRoadSplitCharTextBox.Text;//公里 ~ 之间连接
                List<string> resultList = new List<string>();
                for (int i = startChainage; i < endChainage; i += onePartLong)
                {
                    // Here thisStart holds the lower chainage of the segment and thisEnd the upper
                    // one.
                    int thisStart = i;
                    int thisEnd = thisStart + onePartLong;
                    // The last segment is cut at the end chainage, e.g. 0 to 250 with step 100
                    // ends with "K0+200～K0+250".
                    if (thisEnd > endChainage)
                    {
                        thisEnd = endChainage;
                    }
                    // Line layout is prefix, start position, separator, end position, suffix; the
                    // start and end positions each take their own kilometre-prefix box.
                    resultList.Add(this.RoadPartPrefixNameTextBox.Text + GetRoadPositionName(thisStart, this.RoadKStartNameTextBox.Text) + partSplit + GetRoadPositionName(thisEnd, this.RoadKEndNameTextBox.Text) + this.RoadPartSubfixNameTextBox.Text);
                }
                // New lines are appended after any existing text, so several generated ranges can
                // be combined before submitting.
                var partStr = string.Join(Environment.NewLine, resultList.ToArray());
                if (!string.IsNullOrEmpty(this.PartTextBox.Text))
                {
                    this.PartTextBox.Text += Environment.NewLine;
                }
                this.PartTextBox.Text += partStr;
            }
        }

        /// <summary>
        /// 生成井段部位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BuildWellPartButton_Click(object sender, EventArgs e)
        {
            // Prefix, suffix, separator and the two number prefixes are inserted as typed, and
            // empty boxes add nothing.
            string prefix = this.WellPartPrefixNameTextBox.Text;
            string suffix = this.WellPartSubfixNameTextBox.Text;
            int onePartLong = Convert.ToInt32(Math.Floor(this.WellOnePartLongNumericUpDown.Value));
            int startNumber = Convert.ToInt32(Math.Floor(this.WellStartNumericUpDown.Value));
            int endNumber = Convert.ToInt32(Math.Floor(this.WellEndNumericUpDown.Value));
            string partSplit = this.WellSplitCharTextBox.Text;
            string preStart = this.WellStartPrefixTextBox.Text;
            string preEnd = this.WellEndPrefixTextBox.Text;

            // The step box has a minimum of 1, so only the range needs checking here.
            if (!(endNumber > startNumber))
            {
                // Equal start and end numbers are rejected as well, so a range always covers at
                // least two numbers.
                MessageBox.Show(this, "结束数字必须大于开始数字");
            }
            else
            {
                List<string> resultList = new List<string>();
                for (int i = startNumber; i <= endNumber; i += onePartLong)
                {
                    int thisStart = i;
                    // Each segment is inclusive: 1 to 10 with step 2 gives W1～W2, W3～W4, up to
                    // W9～W10, and a step of 1 gives W1～W1.
                    int thisEnd = thisStart + onePartLong - 1;
                    // The last segment never reaches past the end number, e.g. 1 to 10 with step 4
                    // ends with W9～W10.
                    if (thisEnd > endNumber)
                    {
                        thisEnd = endNumber;
                    }
                    // With the designer defaults (W, ～ and empty prefix and suffix), the first
                    // line for 1 to 10 with step 2 is "W1～W2".
                    resultList.Add(string.Format("{0}{1}{2}{3}{4}{5}{6}", prefix, preStart, thisStart, partSplit, preEnd, thisEnd, suffix));
                }
                var partStr = string.Join(Environment.NewLine, resultList.ToArray());
                if (!string.IsNullOrEmpty(this.PartTextBox.Text))
                {
                    this.PartTextBox.Text += Environment.NewLine;
                }
                this.PartTextBox.Text += partStr;
            }
        }

        /// <summary>
        /// Opens the special-character picker, whose callback inserts each chosen text into the
        /// part box.
        /// </summary>
        private void AddSpecialCharButton_Click(object sender, EventArgs e)
        {
            // The picker is modeless and may insert several times, so focus returns to the part
            // box before each insertion.
            SpecialCharDialog dialog = new SpecialCharDialog(content =>
            {
                this.PartTextBox.Focus();
                StringUtils.CurosorInsertText(content);
            }, null, null, null);
            // Show with an owner keeps the picker above this dialog while both stay usable.
            dialog.StartPosition = FormStartPosition.CenterScreen;
            dialog.Show(this);
        }

        /// <summary>
        /// Wired only to BuildNameMore, so the cast of sender is to that box.
        /// </summary>
        private void BuildNameMore_CheckedChanged(object sender, EventArgs e)
        {
            int start = Convert.ToInt32(this.BuildNameForFloorStart.Value);
            int end = Convert.ToInt32(this.BuildNameForFloorEnd.Value);
            CheckBox moreCheckBox = (CheckBox)sender;
            // Each toggle resets the second range to start one floor higher with the same length,
            // e.g. floors 1 to 10 give 2 to 11, discarding values the user had typed.
            this.BuildNameForMoreFloorStart.Value = this.BuildNameForFloorStart.Value + 1;
            this.BuildNameForMoreFloorEnd.Value = this.BuildNameForFloorStart.Value + 1 + (end - start);
            // The second floor range, its part box and its label are shown only while the box is
            // ticked; the values are reset on every toggle either way.
            this.BuildNameForMoreFloorStart.Visible = moreCheckBox.Checked;
            this.BuildNameForMoreFloorEnd.Visible = moreCheckBox.Checked;
            this.BuildNameForMorePart.Visible = moreCheckBox.Checked;
            this.BuildNameForMoreLabel.Visible = moreCheckBox.Checked;
        }

        /// <summary>
        /// The trees are filled on Shown, so a data error raised while loading appears after the
        /// dialog is already visible.
        /// </summary>
        private void PartBuilderDialog4Package_Shown(object sender, EventArgs e)
        {
            // Focus is set here because the constructor's call runs before the form is visible.
            PartTextBox.Focus();

            // An exception from the load propagates out of this Shown handler.
            LoadAssociatedTables();
        }

        private void LoadAssociatedTables()
        {
            // An empty table list or a missing package stops loading with an exception.
            if (_associatedTables?.Count < 1 || _selectedPackage == null)
            {
                throw new Exception("数据缺失");
            }

            // The root nodes must exist before this point, because Nodes[0] of each tree is read
            // right after.
            BuildTreeViewRootNode(_packageHandleMode);

            // Index 0 is the root that BuildTreeViewRootNode has just added.
            var rootNode = AssociatedTableTreeView.Nodes[0];
            // Only Check mode builds a root in the finished tree, so in the other modes this stays
            // null and is never used.
            TreeNode finishedRootNode = _packageHandleMode == PackageHandleMode.Check
                ? AssociatedAndFinishedTableTreeView.Nodes[0]
                : null;
            switch (_packageHandleMode)
            {
                case PackageHandleMode.Create:

                    // Create lists every associated table checked, tagged with UniteMbNodeModel so
                    // submit can map it to a package item.
                    foreach (var item in _associatedTables)
                    {
                        // Name holds the table id and Tag holds the model itself; ImageKey is the
                        // NodeType name, which is looked up among the keys Bu, Zhi, Xiang, Jian
                        // and Shi set in the image list.
                        var childNode = new TreeNode();
                        childNode.Tag = item;
                        childNode.Text = item.Title;
                        childNode.ImageKey = item.NodeType.ToString();
                        childNode.SelectedImageKey = item.NodeType.ToString();
                        childNode.Name = item.Id.ToString();
                        childNode.Checked = true;
                        rootNode.Nodes.Add(childNode);
                    }
                    AssociatedTableTreeView.ExpandAll();
                    break;
                case PackageHandleMode.Copy:
                    // Copy lists only the existing records whose node id matches an associated
                    // table, tagged with InfoPackageModel.ItemModel, which is the tag submit reads
                    // in this mode.
                    foreach (var item in _infoPackageModel.Items)
                    {
                        // Every record is compared with every associated table, so a record with
                        // no matching table is left out, and a table id listed twice yields two
                        // nodes for the same record.
                        _associatedTables.ForEach(x =>
                        {
                            if (item.MbNodeId == x.Id)
                            {
                                var childNode = new TreeNode();
                                childNode.Tag = item;
                                childNode.Text = item.NodeTitle;
                                childNode.ImageKey = x.NodeType.ToString();
                                childNode.SelectedImageKey = x.NodeType.ToString();
                                // Text comes from the record, while the image and Name come from
                                // the matching associated table.
                                childNode.Name = x.Id.ToString();
                                childNode.Checked = true;
                                rootNode.Nodes.Add(childNode);
                            }
                        });
                    }

                    AssociatedTableTreeView.ExpandAll();
                    break;
                case PackageHandleMode.Check:
                    // Check puts existing records in the finished tree; that tree has no check
                    // boxes, so those nodes are shown only.
                    foreach (var item in _infoPackageModel.Items)
                    {
                        // Matching here works as in Copy, but without setting Checked, since this
                        // tree has no check boxes.
                        _associatedTables.ForEach(x =>
                        {
                            if (item.MbNodeId == x.Id)
                            {
                                var childNode = new TreeNode();
                                childNode.Tag = item;
                                childNode.Text = item.NodeTitle;
                                childNode.ImageKey = x.NodeType.ToString();
                                childNode.SelectedImageKey = x.NodeType.ToString();
                                childNode.Name = x.Id.ToString();
                                finishedRootNode.Nodes.Add(childNode);
                            }
                        });
                    }
                    AssociatedAndFinishedTableTreeView.ExpandAll();
                    // Associated tables not yet recorded go into the checkable tree, checked by
                    // default and tagged like Create so submit handles them the same way.
                    foreach (var item in _associatedTables)
                    {
                        // A table counts as already recorded when any record has its id as
                        // MbNodeId; the flag stays true once it is set.
                        bool isContain = false;
                        //查找已完成中的表格
                        _infoPackageModel.Items.ForEach(x =>
                        {
                            if (x.MbNodeId == item.Id)
                            {
                                isContain = true;
                            }
                        });
                        if (!isContain)
                        {
                            var childNode = new TreeNode();
                            childNode.Tag = item;
                            childNode.Text = item.Title;
                            childNode.ImageKey = item.NodeType.ToString();
                            childNode.SelectedImageKey = item.NodeType.ToString();
                            childNode.Name = item.Id.ToString();
                            childNode.Checked = true;
                            rootNode.Nodes.Add(childNode);
                        }
                    }
                    AssociatedTableTreeView.ExpandAll();
                    break;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Builds the root from the selected package and adds it to the checkable tree, plus a copy
        /// to the finished tree in Check mode.
        /// </summary>
        private void BuildTreeViewRootNode(PackageHandleMode mode)
        {
            var node = new TreeNode();
            node.Tag = _selectedPackage;
            // The part name is appended to the root text only when one was passed in, which Create
            // never does.
            node.Text = _partName != null
                ? _selectedPackage.Name + "(" + _partName + ")"
                : _selectedPackage.Name;
            // Index 5 is the image keyed "Folder" in both image lists.
            node.ImageIndex = 5;
            node.SelectedImageIndex = 5;
            // Name is the package id, as child node Names are table ids.
            node.Name = _selectedPackage.Id.ToString();
            // The root is checked before it joins a tree, so no AfterCheck event fires for it.
            node.Checked = true;
            AssociatedTableTreeView.Nodes.Add(node);

            if (mode == PackageHandleMode.Check)
            {
                // A TreeNode can belong to only one tree, so the finished tree gets a clone of the
                // root.
                AssociatedAndFinishedTableTreeView.Nodes.Add((TreeNode)node.Clone());
            }
        }

        /// <summary>
        /// Only user clicks or key presses start the parent and child adjustment.
        /// </summary>
        private void AssociatedTableTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Check changes made in code arrive with Action Unknown, so the cascade below does not
            // trigger itself again.
            if (e.Action != TreeViewAction.Unknown)
            {
                DynamicAdjustChecked4ParentChildern(e.Node);
            }
        }

        /// <summary>
        /// Children follow the changed node; the parent mirrors a single child, becomes checked
        /// when all siblings are checked, and is unchecked when siblings differ.
        /// </summary>
        private void DynamicAdjustChecked4ParentChildern(TreeNode node)
        {
            node.EachChildsDo(m => m.Nodes, m => m.Checked = node.Checked);

            // The root has no parent, so toggling it only pushes its state down to the children.
            if (node.Parent != null)
            {
                if (node.Parent.Nodes.Count == 1)
                {
                    node.Parent.Checked = node.Parent.Nodes[0].Checked;
                }
                else
                {
                    // All siblings are compared with the first, e.g. A checked and B unchecked
                    // give sameCount 1 of 2, so a checked parent is unchecked; when every sibling
                    // is unchecked, neither branch runs and the parent keeps its state.
                    bool selfCheck = node.Parent.Nodes[0].Checked;
                    int sameCount = 0;
                    for (int i = 0; i < node.Parent.Nodes.Count; i++)
                    {
                        TreeNode tnl = node.Parent.Nodes[i];
                        if (selfCheck == tnl.Checked)
                        {
                            sameCount++;
                        }
                    }
                    if (sameCount == node.Parent.Nodes.Count && selfCheck)
                    {
                        node.Parent.Checked = selfCheck;
                    }
                    if (node.Parent.Checked && sameCount != node.Parent.Nodes.Count)
                    {
                        node.Parent.Checked = false;
                    }
                }
            }
        }

        private void SubmitButton_Click(object sender, EventArgs e)
        {
            // The raw text is read here, so read-only text in Check mode is validated in the same
            // way.
            string partText = this.PartTextBox.Text;

            // Splitting on both CR and LF with empty entries removed keeps CRLF pairs from
            // producing blank lines.
            List<string> partsStr = new List<string>(partText.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries));//分行

            // Lines that end up empty after cleaning are dropped, so a box holding only spaces
            // counts as empty.
            var parts = partsStr?.Mapping(m => StringUtils.ClearSpaceAndMore(m))?.FindAll(m => !string.IsNullOrEmpty(m));

            // The null checks treat a failed or empty mapping as zero lines.
            if ((parts?.Count ?? 0) == 0)//部位行数
            {
                MessageBox.Show(this, "部分不能为空");
            }
            else
            {
                //获取被选中的节点(新增的表格，非已完成的)
                var checkedNode = new List<TreeNode>();
                // Only direct children of the root are read; the root's own check state is
                // ignored.
                foreach (TreeNode node in AssociatedTableTreeView.Nodes[0].Nodes)
                {
                    if (node.Checked)
                    {
                        checkedNode.Add(node);
                    }
                }

                if (checkedNode.Count == 0)
                {
                    // Submitting with nothing ticked raises a business exception instead of
                    // closing the dialog.
                    throw new BizException("未选中任何新建的表格");
                }
                else
                {
                    // The result is built before DialogResult is set, because setting DialogResult
                    // on a modal form closes it and the caller then reads ReturnResult.
                    BuildReturnResultData(parts, checkedNode);
                    DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// 构建返回结果
        /// </summary>
        /// <param name="parts"></param>
        /// <param name="checkedNodes"></param>
        private void BuildReturnResultData(List<string> parts, List<TreeNode> checkedNodes)
        {
            // The result shape depends on the mode: Create returns parts and new tables, Copy
            // returns parts, existing records and the two copy flags, and Check returns only new
            // tables with Parts left null.
            switch (_packageHandleMode)
            {
                case PackageHandleMode.Create:
                    // Create and Check convert the checked tables in the same way and differ only
                    // in which fields of the result they fill.
                    var tables = new List<TablePackageItemModel>();
                    checkedNodes.ForEach(node =>
                    {
                        // Nodes whose tag is not a UniteMbNodeModel are skipped here.
                        if (node.Tag is UniteMbNodeModel)
                        {
                            var item = node.Tag as UniteMbNodeModel;
                            TablePackageItemModel newItem = null;
                            // Associated tables with no matching item in the selected package give
                            // null and are left out of the result.
                            if ((newItem = ConvertUniteMbNodeModelIntoTablePackageItemModel(item)) != null)
                            {
                                tables.Add(newItem);
                            }
                        }
                    });
                    ReturnResult = new ResultModel
                    {
                        Parts = parts,
                        PackageCheckedItemTables = tables
                    };
                    break;
                case PackageHandleMode.Copy:
                    // Copy passes on the checked existing records themselves, with no conversion
                    // through the selected package.
                    var finishTables=new List<InfoPackageModel.ItemModel>();
                    checkedNodes.ForEach(x =>
                    {
                        if (x.Tag is InfoPackageModel.ItemModel)
                        {
                            var item = x.Tag as InfoPackageModel.ItemModel;
                            finishTables.Add(item);
                        }
                    });
                    ReturnResult = new ResultModel
                    {
                        Parts = parts,
                        IsCopyBy = chkCopyBy.Checked,
                        IsCopyYs = chkCopyYs.Checked,
                        PackageCheckedItemFinishedTables = finishTables
                    };
                    break;
                // Check carries only the newly checked tables, even though Submit still needs a
                // non-empty part text to get here.
                case PackageHandleMode.Check:
                    var tables2 = new List<TablePackageItemModel>();
                    checkedNodes.ForEach(node =>
                    {
                        if (node.Tag is UniteMbNodeModel)
                        {
                            var item = node.Tag as UniteMbNodeModel;
                            TablePackageItemModel newItem = null;
                            if ((newItem = ConvertUniteMbNodeModelIntoTablePackageItemModel(item)) != null)
                            {
                                tables2.Add(newItem);
                            }
                        }
                    });
                    ReturnResult = new ResultModel
                    {
                        PackageCheckedItemTables = tables2
                    };
                    break;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Convert <see cref="UniteMbNodeModel"/> into <see cref="TablePackageItemModel"/>
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private TablePackageItemModel ConvertUniteMbNodeModelIntoTablePackageItemModel(UniteMbNodeModel model)
        {
            // The first package item with the same node id wins, and only its official template,
            // node id and folder name are carried over.
            foreach (var item in _selectedPackage.Items)
            {
                // Matching is by node id alone, against the selected package's Items in their
                // stored order.
                if (item.MbNodeId == model.Id)
                {
                    return new TablePackageItemModel
                    {
                        OfficialMb = item.OfficialMb,
                        MbNodeId = item.MbNodeId,
                        MbFolderName = item.MbFolderName
                    };
                }
            }

            // Null tells the caller to leave this table out of the result.
            return null;
        }

        /// <summary>
        /// The check requires Control alone, so Ctrl+Shift+A or Ctrl+Alt+A do not select all.
        /// </summary>
        private void PartTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // A multiline TextBox does not select all text on Ctrl+A by itself, so it is handled
            // here.
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
            {
                ((TextBox)sender).SelectAll();
            }
        }

        protected override bool HandleEnterKey => false;

        /// <summary>
        /// Null until a submit succeeds; only BuildReturnResultData assigns it.
        /// </summary>
        public ResultModel ReturnResult { get; private set; }

        /// <summary>
        /// Clearing is done in the Paint handler, so it is repeated each time the box is painted.
        /// </summary>
        private void unFinishedTablesGroupBox_Paint(object sender, PaintEventArgs e)
        {
            // Outside Check mode the box is cleared to the form colour, hiding its frame and
            // caption so the tree appears as a single list.
            if (_packageHandleMode != PackageHandleMode.Check)
            {
                e.Graphics.Clear(BackColor);
            }
        }

        /// <summary>
        /// The components container owns both image lists, which are created with it in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; its defaults are floors 1 to 10, chainage K0+000 to K1+100 in 100 m
        /// steps, and numbers 1 to 10 in steps of 2. Both image lists load from resources with keys
        /// Bu, Zhi, Xiang, Jian, Shi and Folder at indexes 0 to 5, and only the unfinished tree
        /// gets check boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PartBuilderDialog4Package));
            this.TypeTab = new TabControl();
            this.BuildFloorPart = new TabPage();
            this.BuildNameForMoreFloorStart = new NumericUpDown();
            this.ChineseNumberCheckBox = new CheckBox();
            this.BuildNameForMoreFloorEnd = new NumericUpDown();
            this.label3 = new Label();
            this.BuildNameForFloorEnd = new NumericUpDown();
            this.label4 = new Label();
            this.label6 = new Label();
            this.BuildNameForFloorStart = new NumericUpDown();
            this.label7 = new Label();
            this.BuildNameButton = new Button();
            this.BuildNameForSectionName = new TextBox();
            this.BuildNameMore = new CheckBox();
            this.BuildNameForPart = new TextBox();
            this.BuildNameForMoreLabel = new Label();
            this.BuildNameForMorePart = new TextBox();
            this.BuildRoadPart = new TabPage();
            this.RoadBEndNumericUpDown = new NumericUpDown();
            this.RoadKEndNumericUpDown = new NumericUpDown();
            this.RoadBStartNumericUpDown = new NumericUpDown();
            this.RoadKStartNumericUpDown = new NumericUpDown();
            this.RoadOnePartLongNumericUpDown = new NumericUpDown();
            this.KRoadSplitCharTextBox = new TextBox();
            this.label8 = new Label();
            this.label13 = new Label();
            this.label10 = new Label();
            this.RoadPartSubfixNameLabel = new Label();
            this.label5 = new Label();
            this.RoadPartSubfixNameTextBox = new TextBox();
            this.RoadKStartNameTextBox = new TextBox();
            this.BuildRoadPartButton = new Button();
            this.RoadKEndNameTextBox = new TextBox();
            this.label14 = new Label();
            this.label12 = new Label();
            this.RoadPartPrefixNameTextBox = new TextBox();
            this.RoadPartPrefixNameLabel = new Label();
            this.label2 = new Label();
            this.BuildWellPart = new TabPage();
            this.WellEndPrefixTextBox = new TextBox();
            this.WellStartPrefixTextBox = new TextBox();
            this.WellOnePartLongNumericUpDown = new NumericUpDown();
            this.WellEndNumericUpDown = new NumericUpDown();
            this.WellStartNumericUpDown = new NumericUpDown();
            this.WellSplitCharTextBox = new TextBox();
            this.label1 = new Label();
            this.label15 = new Label();
            this.WellPartSubfixNameTextBox = new TextBox();
            this.BuildWellPartButton = new Button();
            this.label17 = new Label();
            this.label18 = new Label();
            this.WellPartPrefixNameTextBox = new TextBox();
            this.label19 = new Label();
            this.AssociatedTableTreeViewNodeImageList = new ImageList(this.components);
            this.AssociatedTableTreeView = new MyTreeView();
            this.AssociatedAndFinishedTableTreeViewNodeImageList = new ImageList(this.components);
            this.AssociatedAndFinishedTableTreeView = new MyTreeView();
            this.PartGroupBox = new GroupBox();
            this.PartTextBox = new TextBox();
            this.AddSpecialCharButton = new Button();
            this.chkCopyYs = new CheckBox();
            this.chkCopyBy = new CheckBox();
            this.SubmitButton = new Button();
            this.AssociatedTableGroupBox = new GroupBox();
            this.unFinishedTablesGroupBox = new GroupBox();
            this.finishedTablesGroupBox = new GroupBox();
            this.TypeTab.SuspendLayout();
            this.BuildFloorPart.SuspendLayout();
            ((ISupportInitialize)(this.BuildNameForMoreFloorStart)).BeginInit();
            ((ISupportInitialize)(this.BuildNameForMoreFloorEnd)).BeginInit();
            ((ISupportInitialize)(this.BuildNameForFloorEnd)).BeginInit();
            ((ISupportInitialize)(this.BuildNameForFloorStart)).BeginInit();
            this.BuildRoadPart.SuspendLayout();
            ((ISupportInitialize)(this.RoadBEndNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.RoadKEndNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.RoadBStartNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.RoadKStartNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.RoadOnePartLongNumericUpDown)).BeginInit();
            this.BuildWellPart.SuspendLayout();
            ((ISupportInitialize)(this.WellOnePartLongNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.WellEndNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.WellStartNumericUpDown)).BeginInit();
            this.PartGroupBox.SuspendLayout();
            this.AssociatedTableGroupBox.SuspendLayout();
            this.unFinishedTablesGroupBox.SuspendLayout();
            this.finishedTablesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // TypeTab
            // 
            this.TypeTab.Controls.Add(this.BuildFloorPart);
            this.TypeTab.Controls.Add(this.BuildRoadPart);
            this.TypeTab.Controls.Add(this.BuildWellPart);
            this.TypeTab.Dock = DockStyle.Top;
            this.TypeTab.Location = new Point(3, 3);
            this.TypeTab.Name = "TypeTab";
            this.TypeTab.SelectedIndex = 0;
            this.TypeTab.Size = new Size(475, 100);
            this.TypeTab.TabIndex = 105;
            // 
            // BuildFloorPart
            // 
            this.BuildFloorPart.Controls.Add(this.BuildNameForMoreFloorStart);
            this.BuildFloorPart.Controls.Add(this.ChineseNumberCheckBox);
            this.BuildFloorPart.Controls.Add(this.BuildNameForMoreFloorEnd);
            this.BuildFloorPart.Controls.Add(this.label3);
            this.BuildFloorPart.Controls.Add(this.BuildNameForFloorEnd);
            this.BuildFloorPart.Controls.Add(this.label4);
            this.BuildFloorPart.Controls.Add(this.label6);
            this.BuildFloorPart.Controls.Add(this.BuildNameForFloorStart);
            this.BuildFloorPart.Controls.Add(this.label7);
            this.BuildFloorPart.Controls.Add(this.BuildNameButton);
            this.BuildFloorPart.Controls.Add(this.BuildNameForSectionName);
            this.BuildFloorPart.Controls.Add(this.BuildNameMore);
            this.BuildFloorPart.Controls.Add(this.BuildNameForPart);
            this.BuildFloorPart.Controls.Add(this.BuildNameForMoreLabel);
            this.BuildFloorPart.Controls.Add(this.BuildNameForMorePart);
            this.BuildFloorPart.Location = new Point(4, 22);
            this.BuildFloorPart.Name = "BuildFloorPart";
            this.BuildFloorPart.Padding = new Padding(3);
            this.BuildFloorPart.Size = new Size(467, 74);
            this.BuildFloorPart.TabIndex = 0;
            this.BuildFloorPart.Text = "楼层生成";
            this.BuildFloorPart.UseVisualStyleBackColor = true;
            // 
            // BuildNameForMoreFloorStart
            // 
            this.BuildNameForMoreFloorStart.Location = new Point(82, 48);
            this.BuildNameForMoreFloorStart.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.BuildNameForMoreFloorStart.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.BuildNameForMoreFloorStart.Name = "BuildNameForMoreFloorStart";
            this.BuildNameForMoreFloorStart.Size = new Size(60, 21);
            this.BuildNameForMoreFloorStart.TabIndex = 102;
            this.BuildNameForMoreFloorStart.Value = new decimal(new int[] { 11, 0, 0, 0 });
            this.BuildNameForMoreFloorStart.Visible = false;
            // 
            // ChineseNumberCheckBox
            // 
            this.ChineseNumberCheckBox.AutoSize = true;
            this.ChineseNumberCheckBox.Location = new Point(13, 50);
            this.ChineseNumberCheckBox.Name = "ChineseNumberCheckBox";
            this.ChineseNumberCheckBox.Size = new Size(72, 16);
            this.ChineseNumberCheckBox.TabIndex = 101;
            this.ChineseNumberCheckBox.Text = "中文数字";
            this.ChineseNumberCheckBox.UseVisualStyleBackColor = true;
            // 
            // BuildNameForMoreFloorEnd
            // 
            this.BuildNameForMoreFloorEnd.Location = new Point(176, 47);
            this.BuildNameForMoreFloorEnd.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.BuildNameForMoreFloorEnd.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.BuildNameForMoreFloorEnd.Name = "BuildNameForMoreFloorEnd";
            this.BuildNameForMoreFloorEnd.Size = new Size(60, 21);
            this.BuildNameForMoreFloorEnd.TabIndex = 15;
            this.BuildNameForMoreFloorEnd.Value = new decimal(new int[] { 21, 0, 0, 0 });
            this.BuildNameForMoreFloorEnd.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(11, 5);
            this.label3.Name = "label3";
            this.label3.Size = new Size(41, 12);
            this.label3.TabIndex = 100;
            this.label3.Text = "施工段";
            // 
            // BuildNameForFloorEnd
            // 
            this.BuildNameForFloorEnd.Location = new Point(176, 22);
            this.BuildNameForFloorEnd.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.BuildNameForFloorEnd.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.BuildNameForFloorEnd.Name = "BuildNameForFloorEnd";
            this.BuildNameForFloorEnd.Size = new Size(60, 21);
            this.BuildNameForFloorEnd.TabIndex = 12;
            this.BuildNameForFloorEnd.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(80, 5);
            this.label4.Name = "label4";
            this.label4.Size = new Size(35, 12);
            this.label4.TabIndex = 18;
            this.label4.Text = "*层数";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(241, 5);
            this.label6.Name = "label6";
            this.label6.Size = new Size(29, 12);
            this.label6.TabIndex = 100;
            this.label6.Text = "部位";
            // 
            // BuildNameForFloorStart
            // 
            this.BuildNameForFloorStart.Location = new Point(82, 22);
            this.BuildNameForFloorStart.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.BuildNameForFloorStart.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.BuildNameForFloorStart.Name = "BuildNameForFloorStart";
            this.BuildNameForFloorStart.Size = new Size(60, 21);
            this.BuildNameForFloorStart.TabIndex = 11;
            this.BuildNameForFloorStart.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(156, 25);
            this.label7.Name = "label7";
            this.label7.Size = new Size(17, 12);
            this.label7.TabIndex = 100;
            this.label7.Text = "至";
            // 
            // BuildNameButton
            // 
            this.BuildNameButton.Location = new Point(307, 21);
            this.BuildNameButton.Name = "BuildNameButton";
            this.BuildNameButton.Size = new Size(68, 25);
            this.BuildNameButton.TabIndex = 17;
            this.BuildNameButton.Text = "生成部位";
            this.BuildNameButton.UseVisualStyleBackColor = true;
            this.BuildNameButton.Click += new EventHandler(this.BuildNameButton_Click);
            // 
            // BuildNameForSectionName
            // 
            this.BuildNameForSectionName.Location = new Point(13, 22);
            this.BuildNameForSectionName.Name = "BuildNameForSectionName";
            this.BuildNameForSectionName.Size = new Size(64, 21);
            this.BuildNameForSectionName.TabIndex = 10;
            // 
            // BuildNameMore
            // 
            this.BuildNameMore.AutoSize = true;
            this.BuildNameMore.Location = new Point(143, 37);
            this.BuildNameMore.Name = "BuildNameMore";
            this.BuildNameMore.Size = new Size(30, 16);
            this.BuildNameMore.TabIndex = 24;
            this.BuildNameMore.Text = "&&";
            this.BuildNameMore.UseVisualStyleBackColor = true;
            this.BuildNameMore.CheckedChanged += new EventHandler(this.BuildNameMore_CheckedChanged);
            // 
            // BuildNameForPart
            // 
            this.BuildNameForPart.Location = new Point(243, 22);
            this.BuildNameForPart.Name = "BuildNameForPart";
            this.BuildNameForPart.Size = new Size(60, 21);
            this.BuildNameForPart.TabIndex = 13;
            // 
            // BuildNameForMoreLabel
            // 
            this.BuildNameForMoreLabel.AutoSize = true;
            this.BuildNameForMoreLabel.Location = new Point(156, 52);
            this.BuildNameForMoreLabel.Name = "BuildNameForMoreLabel";
            this.BuildNameForMoreLabel.Size = new Size(17, 12);
            this.BuildNameForMoreLabel.TabIndex = 100;
            this.BuildNameForMoreLabel.Text = "至";
            this.BuildNameForMoreLabel.Visible = false;
            // 
            // BuildNameForMorePart
            // 
            this.BuildNameForMorePart.Location = new Point(243, 47);
            this.BuildNameForMorePart.Name = "BuildNameForMorePart";
            this.BuildNameForMorePart.Size = new Size(60, 21);
            this.BuildNameForMorePart.TabIndex = 16;
            this.BuildNameForMorePart.Visible = false;
            // 
            // BuildRoadPart
            // 
            this.BuildRoadPart.Controls.Add(this.RoadBEndNumericUpDown);
            this.BuildRoadPart.Controls.Add(this.RoadKEndNumericUpDown);
            this.BuildRoadPart.Controls.Add(this.RoadBStartNumericUpDown);
            this.BuildRoadPart.Controls.Add(this.RoadKStartNumericUpDown);
            this.BuildRoadPart.Controls.Add(this.RoadOnePartLongNumericUpDown);
            this.BuildRoadPart.Controls.Add(this.KRoadSplitCharTextBox);
            this.BuildRoadPart.Controls.Add(this.label8);
            this.BuildRoadPart.Controls.Add(this.label13);
            this.BuildRoadPart.Controls.Add(this.label10);
            this.BuildRoadPart.Controls.Add(this.RoadPartSubfixNameLabel);
            this.BuildRoadPart.Controls.Add(this.label5);
            this.BuildRoadPart.Controls.Add(this.RoadPartSubfixNameTextBox);
            this.BuildRoadPart.Controls.Add(this.RoadKStartNameTextBox);
            this.BuildRoadPart.Controls.Add(this.BuildRoadPartButton);
            this.BuildRoadPart.Controls.Add(this.RoadKEndNameTextBox);
            this.BuildRoadPart.Controls.Add(this.label14);
            this.BuildRoadPart.Controls.Add(this.label12);
            this.BuildRoadPart.Controls.Add(this.RoadPartPrefixNameTextBox);
            this.BuildRoadPart.Controls.Add(this.RoadPartPrefixNameLabel);
            this.BuildRoadPart.Controls.Add(this.label2);
            this.BuildRoadPart.Location = new Point(4, 22);
            this.BuildRoadPart.Name = "BuildRoadPart";
            this.BuildRoadPart.Padding = new Padding(3);
            this.BuildRoadPart.Size = new Size(467, 74);
            this.BuildRoadPart.TabIndex = 1;
            this.BuildRoadPart.Text = "里程生成";
            this.BuildRoadPart.UseVisualStyleBackColor = true;
            // 
            // RoadBEndNumericUpDown
            // 
            this.RoadBEndNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.RoadBEndNumericUpDown.Location = new Point(214, 22);
            this.RoadBEndNumericUpDown.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.RoadBEndNumericUpDown.Name = "RoadBEndNumericUpDown";
            this.RoadBEndNumericUpDown.Size = new Size(38, 21);
            this.RoadBEndNumericUpDown.TabIndex = 110;
            this.RoadBEndNumericUpDown.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // RoadKEndNumericUpDown
            // 
            this.RoadKEndNumericUpDown.Location = new Point(163, 22);
            this.RoadKEndNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.RoadKEndNumericUpDown.Name = "RoadKEndNumericUpDown";
            this.RoadKEndNumericUpDown.Size = new Size(40, 21);
            this.RoadKEndNumericUpDown.TabIndex = 109;
            this.RoadKEndNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // RoadBStartNumericUpDown
            // 
            this.RoadBStartNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.RoadBStartNumericUpDown.Location = new Point(83, 22);
            this.RoadBStartNumericUpDown.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.RoadBStartNumericUpDown.Name = "RoadBStartNumericUpDown";
            this.RoadBStartNumericUpDown.Size = new Size(38, 21);
            this.RoadBStartNumericUpDown.TabIndex = 108;
            // 
            // RoadKStartNumericUpDown
            // 
            this.RoadKStartNumericUpDown.Location = new Point(33, 22);
            this.RoadKStartNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.RoadKStartNumericUpDown.Name = "RoadKStartNumericUpDown";
            this.RoadKStartNumericUpDown.Size = new Size(40, 21);
            this.RoadKStartNumericUpDown.TabIndex = 107;
            // 
            // RoadOnePartLongNumericUpDown
            // 
            this.RoadOnePartLongNumericUpDown.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.RoadOnePartLongNumericUpDown.Location = new Point(256, 22);
            this.RoadOnePartLongNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.RoadOnePartLongNumericUpDown.Name = "RoadOnePartLongNumericUpDown";
            this.RoadOnePartLongNumericUpDown.Size = new Size(50, 21);
            this.RoadOnePartLongNumericUpDown.TabIndex = 106;
            this.RoadOnePartLongNumericUpDown.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // KRoadSplitCharTextBox
            // 
            this.KRoadSplitCharTextBox.Location = new Point(123, 22);
            this.KRoadSplitCharTextBox.Name = "KRoadSplitCharTextBox";
            this.KRoadSplitCharTextBox.Size = new Size(18, 21);
            this.KRoadSplitCharTextBox.TabIndex = 50;
            this.KRoadSplitCharTextBox.Text = "～";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(213, 5);
            this.label8.Name = "label8";
            this.label8.Size = new Size(29, 12);
            this.label8.TabIndex = 49;
            this.label8.Text = "米数";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(15, 6);
            this.label13.Name = "label13";
            this.label13.Size = new Size(41, 12);
            this.label13.TabIndex = 42;
            this.label13.Text = "公里数";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(146, 5);
            this.label10.Name = "label10";
            this.label10.Size = new Size(41, 12);
            this.label10.TabIndex = 48;
            this.label10.Text = "公里数";
            // 
            // RoadPartSubfixNameLabel
            // 
            this.RoadPartSubfixNameLabel.AutoSize = true;
            this.RoadPartSubfixNameLabel.Location = new Point(142, 51);
            this.RoadPartSubfixNameLabel.Name = "RoadPartSubfixNameLabel";
            this.RoadPartSubfixNameLabel.Size = new Size(29, 12);
            this.RoadPartSubfixNameLabel.TabIndex = 47;
            this.RoadPartSubfixNameLabel.Text = "后缀";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(202, 27);
            this.label5.Name = "label5";
            this.label5.Size = new Size(11, 12);
            this.label5.TabIndex = 32;
            this.label5.Text = "+";
            // 
            // RoadPartSubfixNameTextBox
            // 
            this.RoadPartSubfixNameTextBox.Location = new Point(173, 47);
            this.RoadPartSubfixNameTextBox.Name = "RoadPartSubfixNameTextBox";
            this.RoadPartSubfixNameTextBox.Size = new Size(79, 21);
            this.RoadPartSubfixNameTextBox.TabIndex = 26;
            // 
            // RoadKStartNameTextBox
            // 
            this.RoadKStartNameTextBox.Location = new Point(13, 22);
            this.RoadKStartNameTextBox.Name = "RoadKStartNameTextBox";
            this.RoadKStartNameTextBox.Size = new Size(20, 21);
            this.RoadKStartNameTextBox.TabIndex = 28;
            this.RoadKStartNameTextBox.Text = "K";
            // 
            // BuildRoadPartButton
            // 
            this.BuildRoadPartButton.Location = new Point(307, 21);
            this.BuildRoadPartButton.Name = "BuildRoadPartButton";
            this.BuildRoadPartButton.Size = new Size(68, 25);
            this.BuildRoadPartButton.TabIndex = 27;
            this.BuildRoadPartButton.Text = "生成部位";
            this.BuildRoadPartButton.UseVisualStyleBackColor = true;
            this.BuildRoadPartButton.Click += new EventHandler(this.BuildRoadPartButton_Click);
            // 
            // RoadKEndNameTextBox
            // 
            this.RoadKEndNameTextBox.Location = new Point(143, 22);
            this.RoadKEndNameTextBox.Name = "RoadKEndNameTextBox";
            this.RoadKEndNameTextBox.Size = new Size(20, 21);
            this.RoadKEndNameTextBox.TabIndex = 29;
            this.RoadKEndNameTextBox.Text = "K";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(84, 6);
            this.label14.Name = "label14";
            this.label14.Size = new Size(29, 12);
            this.label14.TabIndex = 43;
            this.label14.Text = "米数";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(252, 5);
            this.label12.Name = "label12";
            this.label12.Size = new Size(89, 12);
            this.label12.TabIndex = 41;
            this.label12.Text = "每几米生成一项";
            // 
            // RoadPartPrefixNameTextBox
            // 
            this.RoadPartPrefixNameTextBox.Location = new Point(43, 47);
            this.RoadPartPrefixNameTextBox.Name = "RoadPartPrefixNameTextBox";
            this.RoadPartPrefixNameTextBox.Size = new Size(78, 21);
            this.RoadPartPrefixNameTextBox.TabIndex = 25;
            // 
            // RoadPartPrefixNameLabel
            // 
            this.RoadPartPrefixNameLabel.AutoSize = true;
            this.RoadPartPrefixNameLabel.Location = new Point(12, 51);
            this.RoadPartPrefixNameLabel.Name = "RoadPartPrefixNameLabel";
            this.RoadPartPrefixNameLabel.Size = new Size(29, 12);
            this.RoadPartPrefixNameLabel.TabIndex = 39;
            this.RoadPartPrefixNameLabel.Text = "前缀";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(72, 27);
            this.label2.Name = "label2";
            this.label2.Size = new Size(11, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "+";
            // 
            // BuildWellPart
            // 
            this.BuildWellPart.Controls.Add(this.WellEndPrefixTextBox);
            this.BuildWellPart.Controls.Add(this.WellStartPrefixTextBox);
            this.BuildWellPart.Controls.Add(this.WellOnePartLongNumericUpDown);
            this.BuildWellPart.Controls.Add(this.WellEndNumericUpDown);
            this.BuildWellPart.Controls.Add(this.WellStartNumericUpDown);
            this.BuildWellPart.Controls.Add(this.WellSplitCharTextBox);
            this.BuildWellPart.Controls.Add(this.label1);
            this.BuildWellPart.Controls.Add(this.label15);
            this.BuildWellPart.Controls.Add(this.WellPartSubfixNameTextBox);
            this.BuildWellPart.Controls.Add(this.BuildWellPartButton);
            this.BuildWellPart.Controls.Add(this.label17);
            this.BuildWellPart.Controls.Add(this.label18);
            this.BuildWellPart.Controls.Add(this.WellPartPrefixNameTextBox);
            this.BuildWellPart.Controls.Add(this.label19);
            this.BuildWellPart.Location = new Point(4, 22);
            this.BuildWellPart.Name = "BuildWellPart";
            this.BuildWellPart.Padding = new Padding(3);
            this.BuildWellPart.Size = new Size(467, 74);
            this.BuildWellPart.TabIndex = 2;
            this.BuildWellPart.Text = "井段生成";
            this.BuildWellPart.UseVisualStyleBackColor = true;
            // 
            // WellEndPrefixTextBox
            // 
            this.WellEndPrefixTextBox.Location = new Point(143, 22);
            this.WellEndPrefixTextBox.Name = "WellEndPrefixTextBox";
            this.WellEndPrefixTextBox.Size = new Size(30, 21);
            this.WellEndPrefixTextBox.TabIndex = 107;
            this.WellEndPrefixTextBox.Text = "W";
            // 
            // WellStartPrefixTextBox
            // 
            this.WellStartPrefixTextBox.Location = new Point(13, 22);
            this.WellStartPrefixTextBox.Name = "WellStartPrefixTextBox";
            this.WellStartPrefixTextBox.Size = new Size(30, 21);
            this.WellStartPrefixTextBox.TabIndex = 106;
            this.WellStartPrefixTextBox.Text = "W";
            // 
            // WellOnePartLongNumericUpDown
            // 
            this.WellOnePartLongNumericUpDown.Location = new Point(247, 22);
            this.WellOnePartLongNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.WellOnePartLongNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.WellOnePartLongNumericUpDown.Name = "WellOnePartLongNumericUpDown";
            this.WellOnePartLongNumericUpDown.Size = new Size(50, 21);
            this.WellOnePartLongNumericUpDown.TabIndex = 105;
            this.WellOnePartLongNumericUpDown.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // WellEndNumericUpDown
            // 
            this.WellEndNumericUpDown.Location = new Point(175, 22);
            this.WellEndNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.WellEndNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.WellEndNumericUpDown.Name = "WellEndNumericUpDown";
            this.WellEndNumericUpDown.Size = new Size(60, 21);
            this.WellEndNumericUpDown.TabIndex = 104;
            this.WellEndNumericUpDown.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // WellStartNumericUpDown
            // 
            this.WellStartNumericUpDown.Location = new Point(46, 22);
            this.WellStartNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.WellStartNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.WellStartNumericUpDown.Name = "WellStartNumericUpDown";
            this.WellStartNumericUpDown.Size = new Size(60, 21);
            this.WellStartNumericUpDown.TabIndex = 103;
            this.WellStartNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // WellSplitCharTextBox
            // 
            this.WellSplitCharTextBox.Location = new Point(114, 21);
            this.WellSplitCharTextBox.Name = "WellSplitCharTextBox";
            this.WellSplitCharTextBox.Size = new Size(20, 21);
            this.WellSplitCharTextBox.TabIndex = 70;
            this.WellSplitCharTextBox.Text = "～";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(141, 3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 69;
            this.label1.Text = "结束数字";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(144, 51);
            this.label15.Name = "label15";
            this.label15.Size = new Size(29, 12);
            this.label15.TabIndex = 67;
            this.label15.Text = "后缀";
            // 
            // WellPartSubfixNameTextBox
            // 
            this.WellPartSubfixNameTextBox.Location = new Point(175, 48);
            this.WellPartSubfixNameTextBox.Name = "WellPartSubfixNameTextBox";
            this.WellPartSubfixNameTextBox.Size = new Size(60, 21);
            this.WellPartSubfixNameTextBox.TabIndex = 58;
            // 
            // BuildWellPartButton
            // 
            this.BuildWellPartButton.Location = new Point(307, 21);
            this.BuildWellPartButton.Name = "BuildWellPartButton";
            this.BuildWellPartButton.Size = new Size(68, 25);
            this.BuildWellPartButton.TabIndex = 59;
            this.BuildWellPartButton.Text = "生成部位";
            this.BuildWellPartButton.UseVisualStyleBackColor = true;
            this.BuildWellPartButton.Click += new EventHandler(this.BuildWellPartButton_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(12, 5);
            this.label17.Name = "label17";
            this.label17.Size = new Size(53, 12);
            this.label17.TabIndex = 66;
            this.label17.Text = "开始数字";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new Point(246, 5);
            this.label18.Name = "label18";
            this.label18.Size = new Size(89, 12);
            this.label18.TabIndex = 64;
            this.label18.Text = "每几个生成一项";
            // 
            // WellPartPrefixNameTextBox
            // 
            this.WellPartPrefixNameTextBox.Location = new Point(46, 47);
            this.WellPartPrefixNameTextBox.Name = "WellPartPrefixNameTextBox";
            this.WellPartPrefixNameTextBox.Size = new Size(60, 21);
            this.WellPartPrefixNameTextBox.TabIndex = 57;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new Point(12, 51);
            this.label19.Name = "label19";
            this.label19.Size = new Size(29, 12);
            this.label19.TabIndex = 63;
            this.label19.Text = "前缀";
            // 
            // AssociatedTableTreeViewNodeImageList
            // 
            this.AssociatedTableTreeViewNodeImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("AssociatedTableTreeViewNodeImageList.ImageStream")));
            this.AssociatedTableTreeViewNodeImageList.TransparentColor = Color.Transparent;
            this.AssociatedTableTreeViewNodeImageList.Images.SetKeyName(0, "Bu");
            this.AssociatedTableTreeViewNodeImageList.Images.SetKeyName(1, "Zhi");
            this.AssociatedTableTreeViewNodeImageList.Images.SetKeyName(2, "Xiang");
            this.AssociatedTableTreeViewNodeImageList.Images.SetKeyName(3, "Jian");
            this.AssociatedTableTreeViewNodeImageList.Images.SetKeyName(4, "Shi");
            this.AssociatedTableTreeViewNodeImageList.Images.SetKeyName(5, "Folder");
            // 
            // AssociatedTableTreeView
            // 
            this.AssociatedTableTreeView.AllowDrop = true;
            this.AssociatedTableTreeView.CheckBoxes = true;
            this.AssociatedTableTreeView.CurrentNodeBackColor = SystemColors.Highlight;
            this.AssociatedTableTreeView.CurrentNodeFontStyle = FontStyle.Regular;
            this.AssociatedTableTreeView.Dock = DockStyle.Fill;
            this.AssociatedTableTreeView.DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.AssociatedTableTreeView.HideSelection = false;
            this.AssociatedTableTreeView.ImageIndex = 0;
            this.AssociatedTableTreeView.ImageList = this.AssociatedTableTreeViewNodeImageList;
            this.AssociatedTableTreeView.Location = new Point(3, 17);
            this.AssociatedTableTreeView.Name = "AssociatedTableTreeView";
            this.AssociatedTableTreeView.SelectedImageIndex = 0;
            this.AssociatedTableTreeView.Size = new Size(458, 139);
            this.AssociatedTableTreeView.TabIndex = 6;
            this.AssociatedTableTreeView.AfterCheck += new TreeViewEventHandler(this.AssociatedTableTreeView_AfterCheck);
            // 
            // AssociatedAndFinishedTableTreeViewNodeImageList
            // 
            this.AssociatedAndFinishedTableTreeViewNodeImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("AssociatedAndFinishedTableTreeViewNodeImageList.ImageStream")));
            this.AssociatedAndFinishedTableTreeViewNodeImageList.TransparentColor = Color.Transparent;
            this.AssociatedAndFinishedTableTreeViewNodeImageList.Images.SetKeyName(0, "Bu");
            this.AssociatedAndFinishedTableTreeViewNodeImageList.Images.SetKeyName(1, "Zhi");
            this.AssociatedAndFinishedTableTreeViewNodeImageList.Images.SetKeyName(2, "Xiang");
            this.AssociatedAndFinishedTableTreeViewNodeImageList.Images.SetKeyName(3, "Jian");
            this.AssociatedAndFinishedTableTreeViewNodeImageList.Images.SetKeyName(4, "Shi");
            this.AssociatedAndFinishedTableTreeViewNodeImageList.Images.SetKeyName(5, "Folder");
            // 
            // AssociatedAndFinishedTableTreeView
            // 
            this.AssociatedAndFinishedTableTreeView.AllowDrop = true;
            this.AssociatedAndFinishedTableTreeView.CurrentNodeBackColor = SystemColors.Highlight;
            this.AssociatedAndFinishedTableTreeView.CurrentNodeFontStyle = FontStyle.Regular;
            this.AssociatedAndFinishedTableTreeView.Dock = DockStyle.Fill;
            this.AssociatedAndFinishedTableTreeView.DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.AssociatedAndFinishedTableTreeView.HideSelection = false;
            this.AssociatedAndFinishedTableTreeView.ImageIndex = 0;
            this.AssociatedAndFinishedTableTreeView.ImageList = this.AssociatedAndFinishedTableTreeViewNodeImageList;
            this.AssociatedAndFinishedTableTreeView.Location = new Point(3, 17);
            this.AssociatedAndFinishedTableTreeView.Name = "AssociatedAndFinishedTableTreeView";
            this.AssociatedAndFinishedTableTreeView.SelectedImageIndex = 0;
            this.AssociatedAndFinishedTableTreeView.Size = new Size(451, 80);
            this.AssociatedAndFinishedTableTreeView.TabIndex = 6;
            // 
            // PartGroupBox
            // 
            this.PartGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.PartGroupBox.Controls.Add(this.PartTextBox);
            this.PartGroupBox.Location = new Point(3, 103);
            this.PartGroupBox.Name = "PartGroupBox";
            this.PartGroupBox.Size = new Size(475, 264);
            this.PartGroupBox.TabIndex = 108;
            this.PartGroupBox.TabStop = false;
            this.PartGroupBox.Text = "部位";
            // 
            // PartTextBox
            // 
            this.PartTextBox.Dock = DockStyle.Fill;
            this.PartTextBox.Font = new Font("宋体", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.PartTextBox.Location = new Point(3, 17);
            this.PartTextBox.Multiline = true;
            this.PartTextBox.Name = "PartTextBox";
            this.PartTextBox.ScrollBars = ScrollBars.Both;
            this.PartTextBox.Size = new Size(469, 244);
            this.PartTextBox.TabIndex = 30;
            this.PartTextBox.KeyDown += new KeyEventHandler(this.PartTextBox_KeyDown);
            // 
            // AddSpecialCharButton
            // 
            this.AddSpecialCharButton.AutoSize = true;
            this.AddSpecialCharButton.Location = new Point(5, 370);
            this.AddSpecialCharButton.Name = "AddSpecialCharButton";
            this.AddSpecialCharButton.Size = new Size(87, 23);
            this.AddSpecialCharButton.TabIndex = 4;
            this.AddSpecialCharButton.Text = "插入特殊字符";
            this.AddSpecialCharButton.UseVisualStyleBackColor = true;
            this.AddSpecialCharButton.Click += new EventHandler(this.AddSpecialCharButton_Click);
            // 
            // chkCopyYs
            // 
            this.chkCopyYs.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkCopyYs.AutoSize = true;
            this.chkCopyYs.Location = new Point(101, 588);
            this.chkCopyYs.Name = "chkCopyYs";
            this.chkCopyYs.Size = new Size(96, 16);
            this.chkCopyYs.TabIndex = 6;
            this.chkCopyYs.Text = "复制原始记录";
            this.chkCopyYs.UseVisualStyleBackColor = true;
            // 
            // chkCopyBy
            // 
            this.chkCopyBy.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkCopyBy.AutoSize = true;
            this.chkCopyBy.Location = new Point(11, 588);
            this.chkCopyBy.Name = "chkCopyBy";
            this.chkCopyBy.Size = new Size(84, 16);
            this.chkCopyBy.TabIndex = 5;
            this.chkCopyBy.Text = "复制报验单";
            this.chkCopyBy.UseVisualStyleBackColor = true;
            // 
            // SubmitButton
            // 
            this.SubmitButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.SubmitButton.AutoSize = true;
            this.SubmitButton.BackColor = Color.FromArgb(37, 146, 224);
            this.SubmitButton.FlatStyle = FlatStyle.Popup;
            this.SubmitButton.ForeColor = SystemColors.ButtonHighlight;
            this.SubmitButton.Location = new Point(378, 370);
            this.SubmitButton.Name = "SubmitButton";
            this.SubmitButton.Size = new Size(87, 30);
            this.SubmitButton.TabIndex = 3;
            this.SubmitButton.Text = "新建表格";
            this.SubmitButton.UseVisualStyleBackColor = false;
            this.SubmitButton.Click += new EventHandler(this.SubmitButton_Click);
            // 
            // AssociatedTableGroupBox
            // 
            this.AssociatedTableGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.AssociatedTableGroupBox.Controls.Add(this.unFinishedTablesGroupBox);
            this.AssociatedTableGroupBox.Controls.Add(this.finishedTablesGroupBox);
            this.AssociatedTableGroupBox.Location = new Point(6, 403);
            this.AssociatedTableGroupBox.Name = "AssociatedTableGroupBox";
            this.AssociatedTableGroupBox.Size = new Size(470, 179);
            this.AssociatedTableGroupBox.TabIndex = 109;
            this.AssociatedTableGroupBox.TabStop = false;
            this.AssociatedTableGroupBox.Text = "关联表格新增勾选";
            // 
            // unFinishedTablesGroupBox
            // 
            this.unFinishedTablesGroupBox.Controls.Add(this.AssociatedTableTreeView);
            this.unFinishedTablesGroupBox.Dock = DockStyle.Fill;
            this.unFinishedTablesGroupBox.Location = new Point(3, 17);
            this.unFinishedTablesGroupBox.Name = "unFinishedTablesGroupBox";
            this.unFinishedTablesGroupBox.Size = new Size(464, 159);
            this.unFinishedTablesGroupBox.TabIndex = 8;
            this.unFinishedTablesGroupBox.TabStop = false;
            this.unFinishedTablesGroupBox.Text = "尚未新增的表格(待勾选以新增)";
            this.unFinishedTablesGroupBox.Paint += new PaintEventHandler(this.unFinishedTablesGroupBox_Paint);
            // 
            // finishedTablesGroupBox
            // 
            this.finishedTablesGroupBox.Controls.Add(this.AssociatedAndFinishedTableTreeView);
            this.finishedTablesGroupBox.Location = new Point(5, 20);
            this.finishedTablesGroupBox.Name = "finishedTablesGroupBox";
            this.finishedTablesGroupBox.Size = new Size(457, 100);
            this.finishedTablesGroupBox.TabIndex = 7;
            this.finishedTablesGroupBox.TabStop = false;
            this.finishedTablesGroupBox.Text = "已新增的表格";
            // 
            // PartBuilderDialog4Package
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(481, 613);
            this.Controls.Add(this.chkCopyYs);
            this.Controls.Add(this.AddSpecialCharButton);
            this.Controls.Add(this.AssociatedTableGroupBox);
            this.Controls.Add(this.chkCopyBy);
            this.Controls.Add(this.PartGroupBox);
            this.Controls.Add(this.TypeTab);
            this.Controls.Add(this.SubmitButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PartBuilderDialog4Package";
            this.Padding = new Padding(3);
            this.ShowIcon = false;
            this.Text = "新建工序表格";
            this.Shown += new EventHandler(this.PartBuilderDialog4Package_Shown);
            this.TypeTab.ResumeLayout(false);
            this.BuildFloorPart.ResumeLayout(false);
            this.BuildFloorPart.PerformLayout();
            ((ISupportInitialize)(this.BuildNameForMoreFloorStart)).EndInit();
            ((ISupportInitialize)(this.BuildNameForMoreFloorEnd)).EndInit();
            ((ISupportInitialize)(this.BuildNameForFloorEnd)).EndInit();
            ((ISupportInitialize)(this.BuildNameForFloorStart)).EndInit();
            this.BuildRoadPart.ResumeLayout(false);
            this.BuildRoadPart.PerformLayout();
            ((ISupportInitialize)(this.RoadBEndNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.RoadKEndNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.RoadBStartNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.RoadKStartNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.RoadOnePartLongNumericUpDown)).EndInit();
            this.BuildWellPart.ResumeLayout(false);
            this.BuildWellPart.PerformLayout();
            ((ISupportInitialize)(this.WellOnePartLongNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.WellEndNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.WellStartNumericUpDown)).EndInit();
            this.PartGroupBox.ResumeLayout(false);
            this.PartGroupBox.PerformLayout();
            this.AssociatedTableGroupBox.ResumeLayout(false);
            this.unFinishedTablesGroupBox.ResumeLayout(false);
            this.finishedTablesGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
