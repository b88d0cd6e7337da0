/*
 * Adds a nullable date column to a WinForms DataGridView. The column gives every cell a
 * DataGridViewCalendarCell. When editing starts, the grid creates a CalendarEditingControl, and
 * the cell's InitializeEditingControl sets that control's format and starting date. When the
 * picked date changes, the control flags itself changed and marks the grid's current cell dirty,
 * and the grid takes the edited text through GetEditingControlFormattedValue. The display format
 * lives in the column's DefaultCellStyle, and that is how the style passed to the editor carries
 * it.
 */
using System;
using System.Windows.Forms;

namespace SyroRex.WinForm.UserControls
{
    /// <summary>A date column: shown in CustomFormat, edited with a date picker; an empty cell is no date.</summary>
    public class DataGridViewCalendarColumn : DataGridViewColumn
    {
        /// <summary>
        /// Passing a calendar cell as the cell template makes every new row's cell in this column a
        /// DataGridViewCalendarCell.
        /// </summary>
        public DataGridViewCalendarColumn() : base(new DataGridViewCalendarCell())
        {
        }

        /// <summary>The display format of the dates, e.g. "yyyy年M月d日".</summary>
        public string CustomFormat
        {
            get { return DefaultCellStyle.Format; }
            set { DefaultCellStyle.Format = value; }
        }

        public override object Clone()
        {
            // base.Clone creates an instance of this same type, so the cast holds; the format is
            // then set on the copy explicitly.
            var column = (DataGridViewCalendarColumn)base.Clone();
            column.CustomFormat = CustomFormat;
            return column;
        }
    }

    public class DataGridViewCalendarCell : DataGridViewTextBoxCell
    {
        public override Type EditType
        {
            // The grid creates an instance of this type as the editor when a cell of this column
            // enters edit mode.
            get { return typeof(CalendarEditingControl); }
        }

        public override Type ValueType
        {
            // Null stands for an empty cell.
            get { return typeof(DateTime?); }
        }

        public override object DefaultNewRowValue
        {
            // New rows start with no date rather than a default DateTime.
            get { return null; }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            var picker = (CalendarEditingControl)DataGridView.EditingControl;
            picker.Format = DateTimePickerFormat.Custom;
            // Without a cell format, the picker falls back to year-month-day.
            picker.CustomFormat = string.IsNullOrEmpty(dataGridViewCellStyle.Format) ? "yyyy-MM-dd" : dataGridViewCellStyle.Format;
            var value = GetValue(rowIndex);
            // A cell without a DateTime value, such as a null cell, opens the picker at today's
            // date.
            picker.Value = value is DateTime ? (DateTime)value : DateTime.Today;
        }
    }

    /// <summary>The date picker a calendar cell is edited in.</summary>
    public class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        public DataGridView EditingControlDataGridView { get; set; }

        public object EditingControlFormattedValue
        {
            // This is the picker's date as text in the CustomFormat that InitializeEditingControl
            // set, so it matches the cell's display format.
            get { return Value.ToString(CustomFormat); }
            set { }
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged { get; set; }

        public Cursor EditingPanelCursor
        {
            get { return Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Only the font is taken over; the cell style's colors and alignment are not applied
            // to the picker.
            Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Masking with KeyCode ignores modifiers, so Shift+Left counts as Left. Arrows, Home
            // and End always stay with the picker, even when the grid wants them for moving
            // between cells. Any other key reaches the picker only when the grid does not want it.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            // Setting the flag and notifying the grid marks the current cell dirty, so the grid
            // treats the cell as edited. The null check skips the notification while no grid is
            // assigned.
            EditingControlValueChanged = true;
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
