/*
 * Lets a combo box column in a DataGridView take values that are not in its item list. While a
 * cell is edited, its combo box is switched to a typeable drop-down, and on Validating any new
 * non-blank text is added to the editor's and the column's items and written to the cell. When a
 * cell is formatted, a value missing from the lists is added to both first, so values loaded from
 * data still display.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SyroRex.WinForm.UserControls {
  public class DataGridViewComboEditBoxCell : DataGridViewComboBoxCell {
    public DataGridViewComboEditBoxCell() : base() {

    }
    /// <summary>
    /// The grid supplies its shared editing control here, so the style and handler are set up anew
    /// for each edit.
    /// </summary>
    public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) {
      base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
      var comboBox = this.DataGridView.EditingControl as ComboBox;
      if (comboBox != null) {
        comboBox.DropDownStyle = ComboBoxStyle.DropDown;
        comboBox.AutoCompleteMode = AutoCompleteMode.Suggest;
        comboBox.Validating += comboBox_Validating;
      }
    }

    public override void DetachEditingControl() {
      // The control is captured before the base call so the handler is removed from the same
      // control that got it. The grid reuses its editing control, so without this each edit would
      // add another handler.
      var comboBox = this.DataGridView == null ? null : this.DataGridView.EditingControl as ComboBox;
      base.DetachEditingControl();
      if (comboBox != null) {
        comboBox.Validating -= comboBox_Validating;
      }
    }

    protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context) {
      if (value != null) {
        var s = value.ToString().Trim();
        if (s != string.Empty) {
          // A value absent from Items is added to both the cell and the column before base
          // formatting, so the lookup in the base finds it. Null and whitespace-only values are
          // left alone.
          if (this.Items.IndexOf(value) == -1) {
            this.Items.Add(value);
            var col = (DataGridViewComboBoxColumn)this.OwningColumn;
            col.Items.Add(value);
          }
        }
      }
      return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
    }

    private void comboBox_Validating(object sender, CancelEventArgs e) {
      var comboBox = (DataGridViewComboBoxEditingControl)sender;
      if (comboBox.Text.Trim() == string.Empty) {
        return;
      }

      var dgv = comboBox.EditingControlDataGridView;
      object val = comboBox.Text;
      // Typed text that is not yet an item is added to the editor, the column of the current cell,
      // and the cell's value, so the new entry is kept after editing ends.
      if (comboBox.Items.IndexOf(val) == -1) {
        var col = (DataGridViewComboBoxColumn)dgv.Columns[dgv.CurrentCell.ColumnIndex];
        comboBox.Items.Add(val);
        col.Items.Add(val);
        dgv.CurrentCell.Value = val;
      }
    }
  }

  public class DataGridViewComboEditBoxColumn : DataGridViewComboBoxColumn {
    public DataGridViewComboEditBoxColumn() {
      this.CellTemplate = new DataGridViewComboEditBoxCell();
    }
  }
}
