/*
 * Lets the user set dates for a list of items in a grid, one by one or in batch for the selected
 * rows, and returns them with three table-type flags. The grid is bound to the caller's list, so
 * every edit writes into those ItemModel objects, and Result hands the same list back.
 */
using SyroRex.Exceptions;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GarroRa.Forms.Common
{
    /// <summary>
    /// 设置资料时间窗口
    /// </summary>
    public partial class SetDateForm : Form
    {
        /// <summary>
        /// 资料项
        /// </summary>
        public class ItemModel
        {
            public string Id { get; set; }
            public string Name { get; set; }
            public DateTime? Date { get; set; }
        }

        /// <summary>
        /// 确认后返回的结果
        /// </summary>
        public class ResultModel
        {
            /// <summary>
            /// 报验单
            /// </summary>
            public bool BaoYan { get; set; }
            /// <summary>
            /// 原始记录
            /// </summary>
            public bool YuanShi { get; set; }
            /// <summary>
            /// 主表
            /// </summary>
            public bool Primary { get; set; }
            /// <summary>
            /// 调整的日期
            /// </summary>
            public List<ItemModel> Dates { get; set; }
        }

        private List<ItemModel> _list = null;
        /// <summary>
        /// Stays null until a successful submit.
        /// </summary>
        private ResultModel _result = null;

        public SetDateForm(List<ItemModel> list)
        {
            // Both a null list and an empty list fail this test and throw.
            if (!(list?.Count > 0))
            {
                throw new ArgumentNullException(nameof(list));
            }
            InitializeComponent();
            _list = list;
            // With generation off, only the designer's Name and Date columns appear, matched by
            // DataPropertyName, so Id is not shown.
            this.DateDataGridView.AutoGenerateColumns = false;
            this.DateDataGridView.DataSource = _list;
        }

        private void SubmitButton_Click(object sender, EventArgs e)
        {
            // When all three boxes are unchecked, a BizException is thrown and no result is set.
            if (false == BaoYanCheckBox.Checked && false == YuanCheckBox.Checked && false == PrimaryCheckBox.Checked)
            {
                throw new BizException("请选择设置的表格");
            }
            _result = new ResultModel
            {
                BaoYan = BaoYanCheckBox.Checked,
                YuanShi = YuanCheckBox.Checked,
                Primary = PrimaryCheckBox.Checked,
                Dates = _list
            };
            this.DialogResult = DialogResult.OK;
        }

        public ResultModel Result { get => _result; }

        private void BatchSetDateLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Nothing happens without a selection. The date from SelectDateForm's Tag is set on
            // the item behind each row that has a selected cell. List<T> raises no change
            // notifications, so Refresh repaints the grid.
            if (DateDataGridView.SelectedCells.Count == 0)
            {
                return;
            }
            var form = new SelectDateForm();
            if (form.ShowDialog() == DialogResult.OK)
            {
                var date = Convert.ToDateTime(form.Tag);
                foreach (DataGridViewCell item in DateDataGridView.SelectedCells)
                {
                    var model = item.OwningRow.DataBoundItem as ItemModel;
                    model.Date = date;
                }
                DateDataGridView.Refresh();
            }
        }

        private void ALLSelectLable_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Commits any date still being edited before the selection changes; selecting every
            // row lets a following batch set reach all items.
            DateDataGridView.EndEdit();
            for (var i = 0; i < DateDataGridView.Rows.Count; i++)
            {
                DateDataGridView.Rows[i].Selected = true;
            }
        }
    }
}
