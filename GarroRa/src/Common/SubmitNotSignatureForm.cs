/*
 * Lists the given infos in a grid, shows each one's submit state and whether its node may be
 * submitted, then submits every listed info through the command sender. When the form is first
 * shown, it ensures the sign setting for _infoId has an archive category, builds _submitDt from
 * _infos and binds it through bsSubmitTable. Submittability is fetched once per MbNodeId and
 * cached in _mbSubmittables. The grid's formatting handler turns the stored state values into
 * text. The save button runs Save inside a progress task, which builds optional XML for each row
 * before submitting, and then closes the form with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Extensions;
using SyroRex.Logging;
using SyroRex.Utils;
using SyroRex.WinForm.Forms;
using GarroRa.Commands.Apis;
using GarroRa.Commands.Apis.Signature;
using GarroRa.Commands.Mbs;
using GarroRa.Models;
using NYAppCell.Utils;
using NortaNia;

namespace GarroRa.Forms.Common
{
    public partial class SubmitNotSignatureForm : Form
    {
        private ICommandSender _commandSender;
        private ILogFactory _logFactory;
        private List<InfoModel> _infos;
        private long _projectId;
        private long _unitProjectId;
        /// <summary>
        /// Chooses the grid title: true shows only the info title, false shows "node title(info
        /// title)".
        /// </summary>
        private bool _isMbViewMode = true;
        private long _infoId;
        private XFunc<byte[], long, InfoCellFileType, long> _getCellContentFunc;
        private XFunc<string, long> _getXmlTemplateFunc;
        /// <summary>
        /// ArchiveCategory is created here so the model is never without one, but
        /// SubmitNotSignatureForm_Shown replaces the whole model with the server's result.
        /// </summary>
        private SignSettingModel _signSettingModel = new SignSettingModel
        {
            ArchiveCategory = new SignSettingModel.ArchiveCategoryModel()
        };
        /// <summary>
        /// Backs the grid through bsSubmitTable. Its columns are added in
        /// SubmitNotSignatureForm_Shown and must match the grid columns' DataPropertyName values
        /// (Title, InfoState, SettingState); Id is kept only to look rows up again.
        /// </summary>
        private DataTable _submitDt = new DataTable("submit");
        private List<ArchiveCategoryModel> _categories;
        /// <summary>
        /// Caches the submittable flag per MbNodeId, so infos that share a node cost a single
        /// command.
        /// </summary>
        private Dictionary<long, bool> _mbSubmittables = new Dictionary<long, bool>();

        public SubmitNotSignatureForm(ICommandSender commandSender, ILogFactory logFactory, long projectId, long unitProjectId, List<InfoModel> infos, bool isMbViewMode, long infoId, XFunc<byte[], long, InfoCellFileType, long> getCellContentFunc, XFunc<string, long> getXmlTemplateFunc)
        {
            _commandSender = commandSender;
            _logFactory = logFactory;
            _projectId = projectId;
            _unitProjectId = unitProjectId;
            _infos = infos;
            _isMbViewMode = isMbViewMode;
            _infoId = infoId;
            _getCellContentFunc = getCellContentFunc;
            _getXmlTemplateFunc = getXmlTemplateFunc;
            InitializeComponent();

            // Repeats the designer setting, so grid columns never come from the DataTable's
            // columns (for example, Id is never shown).
            SignatureGridView.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Returns the cached flag unless isRefresh is true. Otherwise it asks the server and
        /// stores the answer, adding a new key or overwriting an existing one.
        /// </summary>
        private bool GetSubmittable(InfoModel info,bool isRefresh=false)
        {
            if(!isRefresh && _mbSubmittables.ContainsKey(info.MbNodeId))
                return _mbSubmittables[info.MbNodeId];

            var submittable = _commandSender.SendAndGetResult(new GetSubmittableStatusCommand { UnitProjectId = _unitProjectId, MbNodeId = info.MbNodeId }, m => m.ReturnSubmittable);
            if (!_mbSubmittables.ContainsKey(info.MbNodeId))
                _mbSubmittables.Add(info.MbNodeId, submittable);
            else
                _mbSubmittables[info.MbNodeId] = submittable;

            return submittable;
        }

        private void SignatureGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0) return;

            var dataGridView = (DataGridView)sender;
            var row = dataGridView.Rows[e.RowIndex];

            if (e.ColumnIndex == row.Cells[SignatureGridView_SubmitStatus.Name].ColumnIndex)
            {
                // The InfoState column holds an int from item.State; it is cast to the enum so
                // GetDisplay can give its display text.
                e.Value = ((InfoState)e.Value).GetDisplay();
            }
            if (e.ColumnIndex == row.Cells[SignatureGridView_SettingStauts.Name].ColumnIndex)
            {
                // The value is null while a row is still new or unset; only stored booleans are
                // turned into text, with red marking false.
                if (e.Value != null)
                {
                    var value = Convert.ToBoolean(e.Value);
                    e.CellStyle.ForeColor = value ? SystemColors.WindowText : Color.Red;
                    e.Value = value ? "已设置" : "未设置";
                }
            }
        }

        private void SignatureGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            var dataGridView = (DataGridView)sender;
            var row = dataGridView.Rows[e.RowIndex];

            if (e.ColumnIndex == row.Cells[SignatureGridView_Setting.Name].ColumnIndex)
            {
                // Reads the Id from the binding source's current row. FullRowSelect makes that the
                // clicked row.
                if (bsSubmitTable.Current == null) return;

                var drv = bsSubmitTable.Current as DataRowView;
                var infoId = Convert.ToInt64(drv.Row["Id"]);
                SignatureSettingForm form = new SignatureSettingForm(_commandSender, _logFactory, _projectId, infoId);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    var infoM = _infos.Find(m => m.Id == infoId);
                    if (infoM != null)
                    {
                        // Refreshes the cache for the edited info's node only. The loop below then
                        // rewrites SettingState for every row from the cache, so other rows on the
                        // same MbNodeId pick up the new value too.
                        GetSubmittable(infoM, true);

                        foreach (DataRow dr in _submitDt.Rows)
                        {
                            infoId = Convert.ToInt64(dr["Id"]);
                            infoM = _infos.Find(m => m.Id == infoId);
                            if (infoM != null)
                            {
                                dr["SettingState"] = GetSubmittable(infoM);
                            }
                        }
                    }
                    // Marks the edited rows unchanged, so the table holds no pending row changes.
                    _submitDt.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Walks from id up through ParentId links and returns the names from root to leaf. For
        /// example, with A(1, no parent), B(2, parent 1) and C(3, parent 2), id 3 gathers [C,B,A],
        /// which reverses to "A/B/C". The walk stops at a missing id or at a root, and after at
        /// most 100 steps. It returns null for a null or empty list.
        /// </summary>
        private string GetPath(long id, List<ArchiveCategoryModel> categories,string splitString)
        {
            if (categories?.Count > 0)
            {
                var findId = id;
                var paths = new List<string>();
                for (int i = 0; i < 100; i++)
                {
                    var category = categories.Find(m => m.Id == findId);
                    if (category == null)
                        break;

                    paths.Add(category.Name);

                    if (category.ParentId.HasValue)
                    {
                        findId = category.ParentId.Value;
                    }
                    else
                    {
                        break;
                    }
                }
                paths.Reverse();
                return string.Join(splitString, paths.ToArray());
            }

            return null;
        }

        private void SubmitNotSignatureForm_Shown(object sender, EventArgs e)
        {
            // Columns are added here, not in the constructor. A second Shown event on the same
            // instance would add duplicate names, which DataTable rejects.
            _submitDt.Columns.Add("Id", typeof(long));
            _submitDt.Columns.Add("Title", typeof(string));
            _submitDt.Columns.Add("InfoState", typeof(int));
            _submitDt.Columns.Add("SettingState", typeof(bool));
            _submitDt.AcceptChanges();

            ProgressTaskForm.Start("正在加载数据", false, (progressReport, checkCancel, form) =>
            {
                progressReport(-1, "请稍后...");
                _signSettingModel = _commandSender.SendAndGetResult(new GetSignSettingCommand { InfoId = _infoId }, m => m.ReturnSignSetting);
                // An empty category code makes the form pick the first category from the server
                // and save it back. _categories[0] needs the server to return at least one
                // category.
                var isEmptyCode = string.IsNullOrEmpty(_signSettingModel.ArchiveCategory.Code);
                //如果没有档案分类，默认选择第一个
                if (isEmptyCode)
                {
                    _categories = _commandSender.SendAndGetResult(new GetArchiveCategoriesCommand(), m => m.ReturnArchiveCategories);
                    var firstCategory = _categories[0];
                    _signSettingModel.ArchiveCategory.Code = firstCategory.Code;
                    _signSettingModel.ArchiveCategory.Name = firstCategory.Name;
                    _signSettingModel.ArchiveCategory.Path = GetPath(firstCategory.Id, _categories, "/");
                    _commandSender.SendAndGetResult(new SetSignSettingCommand { InfoId = _infoId, SignSetting = _signSettingModel }, m => m.ReturnStatus);
                }

                foreach (var item in _infos)
                {
                    var submittable = GetSubmittable(item);
                    var dr = _submitDt.NewRow();
                    dr["Id"] = item.Id;
                    if (_isMbViewMode)
                        dr["Title"] = item.Title;
                    else
                    {
                        // With a null node, the concatenation uses an empty string, so the title
                        // becomes "(info title)".
                        var mbNodeM = _commandSender.SendAndGetResult(new GetMbNodeInfoCommand { MbNodeId = item.MbNodeId, OfficialMb = item.OfficialMb }, m => m.ReturnInfo);
                        dr["Title"] = mbNodeM?.Title + "(" + item.Title + ")";
                    }
                    dr["InfoState"] = item.State;
                    dr["SettingState"] = submittable;
                    _submitDt.Rows.Add(dr);
                }
                _submitDt.AcceptChanges();
                progressReport(100, "加载完成");

                // The rows are built inside the progress callback; binding goes through Invoke so
                // the controls are set from the form's thread.
                this.Invoke(() =>
                {
                    bsSubmitTable.DataSource = _submitDt;
                    // Mono binds the grid's columns to the source's fields only when the grid's DataSource is set.
                    SignatureGridView.DataSource = null;
                    SignatureGridView.DataSource = bsSubmitTable;
                });
            }, null);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Closes on Escape but still passes the key to the base handler.
            if (keyData == Keys.Escape)
            {
                Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Submits every row in _submitDt in order and counts the server results: Code 1 is a
        /// success, and any other code adds its message to the error list. It shows one summary box
        /// at the end and returns nothing to the caller.
        /// </summary>
        private void Save(bool isSubmitFlow = false)
        {
            int sucess = 0;
            int fail = 0;
            StringBuilder sbErrorMessage = new StringBuilder();
            foreach (DataRow dr in _submitDt.Rows)
            {
                var infoId = Convert.ToInt64(dr["Id"]);

                var info = _infos.Find(m => m.Id == infoId);
                var nodeM = _commandSender.SendAndGetResult(new GetMbNodeInfoCommand { MbNodeId = info.MbNodeId, OfficialMb = info.OfficialMb }, m => m.ReturnInfo);

                var tbXml = "";

                //组合生成的Xml文件
                if (nodeM != null && nodeM.XmlTemplateId != null)
                {
                    TemplateUtils.SetValue("BGID", info.Id.ToString().ToGuid());
                    TemplateUtils.SetValue("BGMC", info.Title);
                    // Pads the serial number to three digits, for example 7 gives "007". A null
                    // serial gives null.
                    TemplateUtils.SetValue("ZLSXH", info.SerialNumber?.ToString("000"));
                    AxCELL50LibU.AxCell cell = CellUtils.GetCell(null);
                    CellUtils.SetContent(cell, _getCellContentFunc(info.Id, InfoCellFileType.Table, info.TableCellFileId));
                    tbXml = TemplateUtils.Build(cell, _getXmlTemplateFunc(nodeM.XmlTemplateId.Value));
                    // Releases the cell after Build because a new cell is taken for each row.
                    CellUtils.Release(cell);
                }


                //提交表格
                var status = _commandSender.SendAndGetResult(new SubmitSignCommand { InfoId = infoId ,IsSubmitFlow=isSubmitFlow, TbXml = Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes(tbXml))}, m => m.ReturnStatus);
                if (status.Code == 1)
                    sucess++;
                else
                {
                    fail++;
                    sbErrorMessage.AppendFormat("{0}\r\n", status.Message);
                }
            }

            // The error header is added only when at least one submit failed, so a run with no
            // failures shows just the counts.
            if (sbErrorMessage.Length > 0)
            {
                sbErrorMessage.Insert(0, "\r\n错误信息：");
            }

            // Save runs inside the progress task, so the message box is shown through Invoke on
            // the form's thread.
            this.Invoke(() =>
            {
                MessageBox.Show($"成功：{sucess}份，失败：{fail}份！{sbErrorMessage.ToString()}", "提交完成");
            });
        }

        private void SaveNotButton_Click(object sender, EventArgs e)
        {
            ProgressTaskForm.Start("正在保存数据", false, (progressReport, checkCancel, form) =>
            {
                progressReport(-1, "请稍后...");
                // Passes isSubmitFlow false on every submit.
                Save(false);
                progressReport(100, "保存完成");
            }, form =>
            {
                this.Invoke(() =>
                {
                    this.DialogResult = DialogResult.OK;
                    Close();
                });
            });
        }
    }
}
