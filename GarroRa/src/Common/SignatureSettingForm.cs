/*
 * Edits the signing flow and archive folder of one record. When the dialog is first shown, it
 * fills two DataTables from three commands sent through _commandSender: the companies of the
 * project, the current sign setting, and the archive categories. It then binds the flow table,
 * sorted by SignOrder, to the grid through bsFlow. Grid clicks move, remove or re-pick companies
 * by changing SignOrder and CompanyId in _flowDt, and CellFormatting turns those raw values into
 * text by looking them up in _companyDt. Save copies the flow rows back into _signSettingModel and
 * sends it, so the load on Shown must have filled that model first.
 */
using SyroRex;
using SyroRex.Bus;
using SyroRex.Extensions;
using SyroRex.Logging;
using SyroRex.Utils;
using SyroRex.WinForm.Forms;
using GarroRa.Commands.Apis.Signature;
using GarroRa.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace GarroRa.Forms.Common
{
    /// <summary>
    /// 签章设置
    /// </summary>
    public partial class SignatureSettingForm : Form
    {
        /// <summary>
        /// Used for every load and save command, and handed on to the two selector dialogs.
        /// </summary>
        private ICommandSender _commandSender;
        private long _projectId;
        private ILogFactory _logFactory;
        private long _infoId;
        /// <summary>
        /// Filled on Shown; each entry becomes one row of _companyDt.
        /// </summary>
        private List<CompanyModel> _companys;
        /// <summary>
        /// Loaded on Shown and edited in place: Save rebuilds its SignList and the category button
        /// overwrites its ArchiveCategory fields.
        /// </summary>
        private SignSettingModel _signSettingModel;
        /// <summary>
        /// Archive category list shared by GetPath, GetId and the category selector dialog; stays
        /// null until the Shown load finishes.
        /// </summary>
        private List<ArchiveCategoryModel> _categories;
        /// <summary>
        /// Columns Id, CompanyId (long) and SignOrder (int) are added on Shown; bsFlow views this
        /// table sorted by SignOrder.
        /// </summary>
        private DataTable _flowDt = new DataTable("flow");//流程数据
        /// <summary>
        /// Columns Id (long), CompanyType (int) and CompanyName; used as a lookup table by
        /// CellFormatting and passed to SelectBodyForm.
        /// </summary>
        private DataTable _companyDt = new DataTable("company");//公司数据
        /// <summary>
        /// 签章设置
        /// </summary>
        /// <param name="commandSender"></param>
        /// <param name="logFactory"></param>
        /// <param name="projectId"></param>
        /// <param name="infoId"></param>
        public SignatureSettingForm(ICommandSender commandSender, ILogFactory logFactory, long projectId, long infoId)
        {
            _commandSender = commandSender;
            _projectId = projectId;
            _logFactory = logFactory;
            _infoId = infoId;
            InitializeComponent();
            // Keeps the grid to the six designer columns when its DataSource is set again on load.
            SignatureGridView.AutoGenerateColumns = false;
        }

        private void SignatureGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells have RowIndex -1 and no bound row to format.
            if (e.RowIndex < 0)
                return;
            var dataGridView = sender as DataGridView;
            var row = dataGridView.Rows[e.RowIndex];
            if (e.ColumnIndex == row.Cells[SignatureGridView_RowNumber.Name].ColumnIndex)
            {
                // The step column shows SignOrder as text, so a SignOrder of 3 is displayed as
                // 第3步.
                e.Value = string.Format("第{0}步", e.Value);
            }
            else if (e.ColumnIndex == row.Cells[SignatureGridView_CompanyType.Name].ColumnIndex)
            {
                // Both company columns are bound to CompanyId, and each looks that id up in
                // _companyDt; the first match wins and no match shows 未知.
                var rows = _companyDt.Select(string.Format("Id={0}", e.Value));
                foreach (var r in rows)
                {
                    e.Value = EnumUtils.GetDisplay<CompanyType>((CompanyType)r["CompanyType"]);
                    return;
                }
                e.Value = "未知";
            }
            else if (e.ColumnIndex == row.Cells[SignatureGridView_CompanyName.Name].ColumnIndex)
            {
                var rows = _companyDt.Select(string.Format("Id={0}", e.Value));
                foreach (var r in rows)
                {
                    e.Value = r["CompanyName"].ToString();
                    return;
                }
                e.Value = "未知";
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Commits any cell still being edited before the rows are read.
            SignatureGridView.EndEdit();
            _flowDt.AcceptChanges();
            // SignList is rebuilt from the table, so rows removed in the grid drop out of the
            // saved model.
            _signSettingModel.SignList.Clear();
            // Rows are read in table order, not grid order; each item carries its own SignOrder,
            // so the step sequence survives.
            foreach (DataRow flowRow in _flowDt.Rows)
            {
                var sf = new SignSettingModel.SignFlowItemModel();
                sf.CompanyId = (long)flowRow["CompanyId"];//公司ID
                sf.SignOrder = (int)flowRow["SignOrder"];//步骤
                _signSettingModel.SignList.Add(sf);
            }
            // Written by the work callback and read by the completion callback, which runs after
            // the work.
            SetSignSettingCommand.StatusModel status = null;
            ProgressTaskForm.Start("正在保存数据", false
                , (progressReport, checkCancel, form) =>
                {
                    progressReport(-1, "请稍后...");
                    status = _commandSender.SendAndGetResult(new SetSignSettingCommand()
                    {
                        InfoId=_infoId,
                        SignSetting = _signSettingModel
                    }, m => m.ReturnStatus);
                    progressReport(100, "保存完成");
                }
                , (form) =>
                {
                    // The completion callback goes through Invoke before it shows boxes or closes
                    // the form.
                    this.Invoke(() =>
                    {
                        // Tag holds the model whether or not the save succeeded.
                        this.Tag = _signSettingModel;//保存后更新数据
                        // Code 1 means the save succeeded and closes the dialog with OK. Any other
                        // status shows the returned message (null when none came back) and stays open.
                        if (status?.Code == 1)
                        {
                            MessageBox.Show(this, "保存成功");
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                        else
                        {
                            MessageBox.Show(this, status?.Message);
                        }
                    });
                }
                );
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the dialog without setting a DialogResult; the key is still passed on
            // to the base handler.
            if (keyData == Keys.Escape)
            {
                this.Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void SignatureGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            var dataGridView = sender as DataGridView;
            var row = dataGridView.Rows[e.RowIndex];
            // Move actions act on bsFlow.Position, not on e.RowIndex, so they assume the clicked
            // row has become current.
            if (e.ColumnIndex == row.Cells[SignatureGridView_Up.Name].ColumnIndex)
            {
                // The first row cannot move up.
                if (bsFlow.Position <= 0)
                {
                    return;
                }
                var index = bsFlow.Position;
                // Swapping SignOrder with the previous row lets the SignOrder sort reorder the
                // view. With orders 1,2,3 and position 2, the rows become 1,3,2 and the sort shows
                // the moved row second.
                var downDataRow = bsFlow.List[index - 1] as DataRowView;
                var currDataRow = bsFlow.Current as DataRowView;
                var temp = currDataRow.Row["SignOrder"];
                currDataRow.Row["SignOrder"] = downDataRow.Row["SignOrder"];
                downDataRow.Row["SignOrder"] = temp;
            }
            else if (e.ColumnIndex == row.Cells[SignatureGridView_Down.Name].ColumnIndex)
            {
                // The last row cannot move down; the swap below mirrors Up with the next row.
                if (bsFlow.Position >= bsFlow.Count - 1)
                {
                    return;
                }
                var index = bsFlow.Position;
                var upDataRow = bsFlow.List[index + 1] as DataRowView;
                var currDataRow = bsFlow.Current as DataRowView;
                var temp = currDataRow.Row["SignOrder"];
                currDataRow.Row["SignOrder"] = upDataRow.Row["SignOrder"];
                upDataRow.Row["SignOrder"] = temp;
            }
            else if (e.ColumnIndex == row.Cells[SignatureGridView_Remove.Name].ColumnIndex)
            {
                var index = bsFlow.Position;
                var currDataRow = bsFlow.Current as DataRowView;
                // Renumbers the rows after the removed one before it goes. With orders 1,2,3,4 and
                // index 1 removed, list indexes 2 and 3 get 2 and 3, which leaves 1,2,3. This
                // assumes SignOrder runs from 1 in sorted position.
                for (int i = index + 1; i < bsFlow.List.Count; i++)
                {
                    var dataRow = bsFlow.List[i] as DataRowView;
                    dataRow.Row["SignOrder"] = i;//自动调序号
                }
                bsFlow.Remove(currDataRow);
                _flowDt.AcceptChanges();
            }
            else if (e.ColumnIndex == row.Cells[SignatureGridView_CompanyName.Name].ColumnIndex)
            {
                // Opens the company picker on the row's current company; on OK the picker's Tag
                // becomes the new CompanyId.
                var currDataRow = bsFlow.Current as DataRowView;
                var dlg = new SelectBodyForm(_commandSender, _logFactory, _companyDt, null, false, (long)currDataRow.Row["CompanyId"]);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    currDataRow.Row["CompanyId"] = dlg.Tag;
                    _flowDt.AcceptChanges();
                    // Rebinding makes CellFormatting look up the new company type and name.
                    bsFlow.ResetBindings(false);
                }
            }
        }

        /// <summary>
        /// Builds a category path from the root down by following ParentId upward. If C's parent is
        /// B and B's parent is A, GetPath(C, "/") gives A/B/C. The walk stops at a null ParentId or
        /// a parent that is not in the list, and it caps at 100 levels.
        /// </summary>
        private string GetPath(long id, string splitString)
        {
            if (_categories == null)
            {
                // A null or empty category list gives null, while an id that is not found gives an
                // empty string.
                return null;
            }
            if (_categories?.Count <= 0)
            {
                return null;
            }
            long findId = id;
            var paths = new List<string>();
            for (int i = 0; i < 100; i++)
            {
                var category = _categories.Find(m => m.Id == findId);
                if (category == null)
                {
                    break;
                }
                paths.Add(category.Name);
                if (category.ParentId != null)
                {
                    findId = (long)category.ParentId;
                    continue;
                }
                break;
            }
            paths.Reverse();
            return string.Join(splitString, paths.ToArray());
        }
        /// <summary>
        /// Returns the Id of the first category whose Code matches. 0 means no list or no match,
        /// and the caller treats 0 as "not found".
        /// </summary>
        private long GetId(string code)
        {
            if (_categories == null)
                return 0;
            if (_categories?.Count <= 0)
            {
                return 0;
            }
            foreach (var info in _categories)
            {
                if (info.Code == code)
                {
                    return info.Id;
                }
            }
            return 0;
        }
        private void SignatureSettingForm_Shown(object sender, EventArgs e)
        {
            // The schemas are built here, on Shown, before the load fills rows.
            _companyDt.Columns.Add("Id", typeof(long));
            _companyDt.Columns.Add("CompanyType", typeof(int));
            _companyDt.Columns.Add("CompanyName", typeof(string));
            _companyDt.AcceptChanges();
            _flowDt.Columns.Add("Id", typeof(int));//从0开始的序号
            _flowDt.Columns.Add("CompanyId", typeof(long));//公司ID
            _flowDt.Columns.Add("SignOrder", typeof(int));//签章步骤
            _flowDt.AcceptChanges();
            // Everything below runs in the progress task's work callback; the bindings and the
            // text box are changed only inside the Invoke at its end.
            ProgressTaskForm.Start("正在加载数据", false
                , (progressReport, checkCancel, form) =>
                {
                    progressReport(-1, "请稍后...");
                    _companys = _commandSender.SendAndGetResult(new GetCompanysCommand()
                    {
                        ProjectId = _projectId
                    }, m => m.ReturnCompanys);
                    _signSettingModel = _commandSender.SendAndGetResult(new GetSignSettingCommand()
                    {
                        InfoId=_infoId
                    }, m => m.ReturnSignSetting);
                    _categories = _commandSender.SendAndGetResult(new GetArchiveCategoriesCommand()
                    {
                    }, m => m.ReturnArchiveCategories);
                    // When the saved setting has a code but no path, the path is rebuilt from the
                    // category tree with "/" between the names.
                    if (string.IsNullOrEmpty(_signSettingModel.ArchiveCategory.Path))
                    {
                        var id = GetId(_signSettingModel.ArchiveCategory.Code);
                        if (id != 0)
                        {
                            _signSettingModel.ArchiveCategory.Path = GetPath(id, "/");
                        }
                    }
                    foreach(CompanyModel company in _companys)
                    { 
                        DataRow dr = _companyDt.NewRow();
                        dr["Id"] = company.Id;
                        dr["CompanyType"] = company.CompanyType;//公司类型
                        dr["CompanyName"] = company.CompanyName;//公司名称
                        _companyDt.Rows.Add(dr);
                    }
                    _companyDt.AcceptChanges();
                    // Flow Id is the 0-based load position, while SignOrder keeps the stored step.
                    int flowIndex = 0;
                    foreach (var item in _signSettingModel.SignList)
                    {
                        DataRow dr = _flowDt.NewRow();
                        dr["Id"] = flowIndex;
                        dr["CompanyId"] = item.CompanyId;//公司ID
                        dr["SignOrder"] = item.SignOrder;//签章步骤
                        _flowDt.Rows.Add(dr);
                        flowIndex++;
                    }
                    _flowDt.AcceptChanges();
                    progressReport(100, "加载完成");
                    this.Invoke(() =>
                    {
                        bsFlow.DataSource = _flowDt;
                        // The sort makes grid order follow SignOrder, which the Up, Down and
                        // Remove handlers rely on.
                        bsFlow.Sort = "SignOrder asc";
                        // Mono binds the grid's columns to the source's fields only when the grid's DataSource is set.
                        SignatureGridView.DataSource = null;
                        SignatureGridView.DataSource = bsFlow;
                        tbPath.Text = _signSettingModel.ArchiveCategory.Path;
                    });
                }
                );
        }

        /// <summary>
        /// Handling DataError stops the grid from showing its default error dialog for bad cell
        /// values.
        /// </summary>
        private void SignatureGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves _signSettingModel unsent.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void SelectArchiveCategoryButton_Click(object sender, EventArgs e)
        {
            // The current category code is passed in using null-conditional access, so it may be
            // null.
            using (var dlg = new ArchiveCategorySelectorForm(_commandSender, _logFactory, _categories, _signSettingModel?.ArchiveCategory?.Code))
            {
                dlg.StartPosition = FormStartPosition.CenterParent;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    var info = dlg.SelectInfo;
                    // Code, Name and Path go into the model and the box, but they are sent only
                    // when Save is pressed.
                    this._signSettingModel.ArchiveCategory.Code = info.Code;
                    this._signSettingModel.ArchiveCategory.Name = info.Name;
                    this._signSettingModel.ArchiveCategory.Path = info.Path;
                    tbPath.Text = info.Path;
                }
            }
        }

        private void AddBodyButton_Click(object sender, EventArgs e)
        {
            // The callback appends one row per chosen company id. With 3 rows already present, the
            // new row gets Id 3 and SignOrder 4, putting it at the end of the sorted view.
            var dlg = new SelectBodyForm(_commandSender, _logFactory, _companyDt, (long selected) =>
            {
                DataRow newDR = _flowDt.NewRow();
                newDR["Id"] = _flowDt.Rows.Count;
                newDR["CompanyId"] = selected;//公司ID
                newDR["SignOrder"] = _flowDt.Rows.Count + 1;//签章步骤
                _flowDt.Rows.Add(newDR);
                _flowDt.AcceptChanges();
                bsFlow.ResetBindings(false);
            }, true, 0L);
            dlg.ShowDialog();
        }
    }
}
