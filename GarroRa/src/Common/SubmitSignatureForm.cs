/*
 * Lists the given infos in a grid and submits each one for signature archiving. When the form is
 * shown, a background progress task builds `_submitDt`, one row per info holding its id, title,
 * state and setting flag, and binds it to the grid through `bsSubmitTable`. `GetSubmittable` fills
 * the setting flag from a per-node cache, and the setting button refreshes that cache after its
 * dialog returns OK. Either save button runs `Save` in a progress task; `Save` sends one submit
 * command per row, shows success and failure counts, and the form then closes with OK.
 */
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Extensions;
using SyroRex.Logging;
using SyroRex.Utils;
using SyroRex.WinForm.Forms;
using SyroRex.Xml;
using SyroRex.Xml.Serializers;
using SyroRex;
using NYAppCell.Utils;
using GarroRa.Commands.Apis;
using GarroRa.Commands.Apis.Signature;
using GarroRa.Commands.Mbs;
using GarroRa.Forms.Files;
using GarroRa.Forms.Mbs;
using GarroRa.Models;
using GarroRa.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using NortaNia;

namespace GarroRa.Forms.Common
{
    public partial class SubmitSignatureForm : Form
    {
        /// <summary>
        /// `infos` must not be null, since the Shown handler and `Save` iterate it and look rows up
        /// in it by `Id`.
        /// </summary>
        public SubmitSignatureForm(ICommandSender commandSender, ILogFactory logFactory, long projectId, long unitProjectId, List<InfoModel> infos, bool isMbViewMode, XFunc<byte[], long, InfoCellFileType, long> getCellContentFunc, XFunc<string, long> getXmlTemplateFunc)
        {
            _commandSender = commandSender;
            _logFactory = logFactory;
            _projectId = projectId;
            _unitProjectId = unitProjectId;
            _infos = infos;

            _isMbViewMode = isMbViewMode;
            _getCellContentFunc = getCellContentFunc;
            _getXmlTemplateFunc = getXmlTemplateFunc;

            InitializeComponent();
            // Only the four designed columns appear, so the table's `Id` column, which has no grid
            // column, stays hidden.
            SignatureGridView.AutoGenerateColumns = false;
        }

        /// <summary>
        /// When true, the Title column shows the info title alone; when false, it is prefixed with
        /// the node title fetched per info.
        /// </summary>
        private bool _isMbViewMode = true;
        private SyroRex.Bus.ICommandSender _commandSender;
        private SyroRex.Logging.ILogFactory _logFactory;
        private List<InfoModel> _infos;
        private long _projectId = 0;
        private long _unitProjectId = 0;

        private XFunc<byte[], long, InfoCellFileType, long> _getCellContentFunc;
        private XFunc<string, long> _getXmlTemplateFunc;

        /// <summary>
        /// Columns are added in the Shown handler. The `Id` of each row links it back to an entry
        /// in `_infos`.
        /// </summary>
        private DataTable _submitDt = new DataTable("submit");
        /// <summary>
        /// Cache of the setting flag keyed by `MbNodeId`, so infos sharing a node share one lookup.
        /// </summary>
        private System.Collections.Generic.Dictionary<long, bool> _mbSubmittables = new System.Collections.Generic.Dictionary<long, bool>();

        /// <summary>
        /// Returns the cached flag for the info's node unless `isRefresh` is set. Otherwise it
        /// sends the command and stores the result. For example, two infos on node 7 cost one
        /// command, and a refresh for either re-queries node 7 and overwrites the cached entry.
        /// </summary>
        private bool GetSubmittable(InfoModel info, bool isRefresh = false)
        {
            if (!isRefresh && _mbSubmittables.ContainsKey(info.MbNodeId))
            {
                return _mbSubmittables[info.MbNodeId];
            }

            var submittable = _commandSender.SendAndGetResult(new GetSubmittableStatusCommand
            {
                UnitProjectId = _unitProjectId,
                MbNodeId = info.MbNodeId
            }, m => m.ReturnSubmittable);

            // A refresh of a node already cached must overwrite its entry, because `Add` would
            // throw on the existing key.
            if (!_mbSubmittables.ContainsKey(info.MbNodeId))
            {
                _mbSubmittables.Add(info.MbNodeId, submittable);
            }
            else
            {
                _mbSubmittables[info.MbNodeId] = submittable;
            }

            return submittable;
        }

        /// <summary>
        /// Changes only the displayed text and colour; the bound table keeps its raw int and bool
        /// values.
        /// </summary>
        private void SignatureGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0) return;
            var senderGrid = (DataGridView)sender;
            var row = senderGrid.Rows[e.RowIndex];

            if (e.ColumnIndex == row.Cells[SignatureGridView_SubmitStatus.Name].ColumnIndex)
            {
                // The `InfoState` column holds the state as an int, which is cast back to the enum
                // here for its display text.
                e.Value = EnumUtils.GetDisplay((InfoState)e.Value);
            }
            else if (e.ColumnIndex == row.Cells[SignatureGridView_SettingStauts.Name].ColumnIndex)
            {
                if (e.Value != null)
                {
                    var submittable = Convert.ToBoolean(e.Value);
                    // An unset row shows red text, so rows needing setup stand out.
                    e.CellStyle.ForeColor = submittable ? System.Drawing.SystemColors.WindowText : System.Drawing.Color.Red;
                    e.Value = submittable ? "已设置" : "未设置";
                }
            }
        }

        /// <summary>
        /// Only clicks on the button column act; the row used is the binding source's current item,
        /// not `e.RowIndex`.
        /// </summary>
        private void SignatureGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            var senderGrid = (DataGridView)sender;
            var row = senderGrid.Rows[e.RowIndex];

            if (e.ColumnIndex == row.Cells[SignatureGridView_Setting.Name].ColumnIndex)
            {
                if (bsSubmitTable.Current == null)
                {
                    return;
                }
                var drv = (DataRowView)bsSubmitTable.Current;
                var infoId = Convert.ToInt64(drv.Row["Id"]);
                var updateForm = new SignatureSettingForm(_commandSender, _logFactory, _projectId, infoId);
                if (updateForm.ShowDialog() == DialogResult.OK)
                {
                    var info = _infos.Find(m => m.Id == infoId);
                    if (info != null)
                    {
                        // Forces a fresh status for the edited info's node. The loop below then
                        // reads every row from the cache, so other rows on the same node update
                        // too, without sending more commands.
                        GetSubmittable(info, true);
                        foreach (DataRow dr in _submitDt.Rows)
                        {
                            infoId = Convert.ToInt64(dr["Id"]);
                            info = _infos.Find(m => m.Id == infoId);
                            if (info != null)
                            {
                                dr["SettingState"] = GetSubmittable(info);
                            }
                        }
                    }

                    // Marks the edited flags as unchanged so the table holds no pending changes.
                    _submitDt.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Builds the table schema, then loads all rows inside a progress task and binds them once
        /// at the end.
        /// </summary>
        private void SubmitSignatureForm_Shown(object sender, EventArgs e)
        {
            _submitDt.Columns.Add("Id", typeof(long));
            _submitDt.Columns.Add("Title", typeof(string));
            _submitDt.Columns.Add("InfoState", typeof(int));
            _submitDt.Columns.Add("SettingState", typeof(bool));

            _submitDt.AcceptChanges();

            ProgressTaskForm.Start("正在加载数据", false, (progressReport, checkCancel, form) =>
            {
                progressReport(-1, "请稍后...");

                foreach (var info in _infos)
                {
                    var submittable = GetSubmittable(info);
                    var row = _submitDt.NewRow();
                    row["Id"] = info.Id;
                    if (_isMbViewMode)
                    {
                        row["Title"] = info.Title;
                    }
                    else
                    {
                        // Example: node title "A" and info title "B" give "A(B)". If no node is
                        // returned, `mb?.Title` is null and the title becomes "(B)".
                        var mb = _commandSender.SendAndGetResult(new GetMbNodeInfoCommand
                        {
                            MbNodeId = info.MbNodeId,
                            OfficialMb = info.OfficialMb
                        }, m => m.ReturnInfo);
                        row["Title"] = mb?.Title + "(" + info.Title + ")";
                    }
                    row["InfoState"] = info.State;
                    row["SettingState"] = submittable;
                    _submitDt.Rows.Add(row);
                }

                _submitDt.AcceptChanges();

                progressReport(100, "加载完成");

                // Binding goes through `Invoke` so the controls are touched on the form's thread,
                // after every row exists.
                this.Invoke(() =>
                {
                    bsSubmitTable.DataSource = _submitDt;
                    // Mono binds the grid's columns to the source's fields only when the grid's DataSource is set.
                    SignatureGridView.DataSource = null;
                    SignatureGridView.DataSource = bsSubmitTable;
                });
            });
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// For each row, fetches the node and, if it has an XML template, builds the table XML. It
        /// then sends a submit command whose `IsSubmitFlow` is the given flag and tallies the
        /// results.
        /// </summary>
        private void Save(bool isSubmitFlow = false)
        {
            var sucess = 0;
            var fail = 0;
            var sbErrorMessage = new StringBuilder();

            foreach (DataRow dr in _submitDt.Rows)
            {
                var infoId = Convert.ToInt64(dr["Id"]);
                var info = _infos.Find(m => m.Id == infoId);

                var uniteMbNode = _commandSender.SendAndGetResult(new GetMbNodeInfoCommand
                {
                    MbNodeId = info.MbNodeId,
                    OfficialMb = info.OfficialMb
                }, m => m.ReturnInfo);

                var tbXml = "";
                // Without a template id, `tbXml` stays empty, so an empty Base64 string is sent.
                if (uniteMbNode != null && uniteMbNode.XmlTemplateId.HasValue)
                {
                    // These values are set before `Build` below, which is called after them in
                    // this block.
                    TemplateUtils.SetValue("BGID", info.Id.ToString().ToGuid());
                    TemplateUtils.SetValue("BGMC", info.Title);
                    // Pads the serial number to three digits, e.g. 5 becomes "005"; a null serial
                    // gives null.
                    TemplateUtils.SetValue("ZLSXH", info.SerialNumber?.ToString("000"));

                    //表的签章数据
                    var tableCell = CellUtils.GetCell(null);
                    // The cell is created, filled with the table content, used by `Build`, and
                    // released only after the XML is built.
                    var cellContent = _getCellContentFunc(info.Id, InfoCellFileType.Table, info.TableCellFileId);
                    CellUtils.SetContent(tableCell, cellContent);
                    tbXml = TemplateUtils.Build(tableCell, _getXmlTemplateFunc(uniteMbNode.XmlTemplateId.Value));
                    CellUtils.Release(tableCell);
                }

                var result = _commandSender.SendAndGetResult(new SubmitSignCommand
                {
                    InfoId = infoId,
                    IsSubmitFlow = isSubmitFlow,
                    TbXml = Convert.ToBase64String(Encoding.UTF8.GetBytes(tbXml))
                }, m => m.ReturnStatus);

                // A result code of 1 counts as success; any other code adds its message as one
                // line of the error text.
                if (result.Code == 1) sucess++;
                else
                {
                    fail++;
                    sbErrorMessage.AppendFormat("{0}\r\n", result.Message);
                }
            }


            if (sbErrorMessage.Length > 0)
            {
                // The error header is added only when at least one message was collected.
                sbErrorMessage.Insert(0, "\r\n错误信息：");
            }

            // `Save` runs inside a progress task callback, so the message box is shown through
            // `Invoke`.
            this.Invoke(() =>
            {
                MessageBox.Show(string.Format("成功：{0}份，失败：{1}份！{2}", sucess, fail, sbErrorMessage.ToString()), "提交完成");
            });
        }

        /// <summary>
        /// Submits every row with `IsSubmitFlow` false. The complete handler closes the form with
        /// OK whatever the success and failure counts were.
        /// </summary>
        private void SaveNotButton_Click(object sender, EventArgs e)
        {
            ProgressTaskForm.Start("正在保存数据", false, (progressReport, checkCancel, form) =>
            {
                progressReport(-1, "请稍后...");

                Save();

                progressReport(100, "保存完成");

            }, completeHandler: form =>
            {
                this.Invoke(() =>
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                });
            });
        }

        /// <summary>
        /// Same as `SaveNotButton_Click` but with `IsSubmitFlow` true.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            ProgressTaskForm.Start("正在保存数据", false, (progressReport, checkCancel, form) =>
            {
                progressReport(-1, "请稍后...");

                Save(true);

                progressReport(100, "保存完成");

            }, completeHandler: form =>
            {
                this.Invoke(() =>
                {
                    DialogResult = DialogResult.OK;
                    Close();
                });
            });
        }

        /// <summary>
        /// Escape closes the form without setting `DialogResult`, so a caller of `ShowDialog` sees
        /// Cancel. The key is still passed on to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
