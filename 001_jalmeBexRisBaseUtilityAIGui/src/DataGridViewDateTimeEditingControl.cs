/*
 * DataGridViewDateTimeEditingControl lets a DateTimePicker serve as the in-place editor of a
 * DataGridView cell. The grid reads and writes the value through the formatted-value members, and
 * every value change marks the current cell dirty so that the grid commits it.
 */
using System;
using System.Windows.Forms;

namespace jalmeBex.Ris.Base.Utility.Gui
{
    /// <summary>
    /// The date-time picker that edits a DataGridViewDateTimeCell.
    /// </summary>
    public class DataGridViewDateTimeEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }

        public object EditingControlFormattedValue
        {
            // The text uses the picker's CustomFormat when one is set, otherwise the general "G"
            // pattern.
            get { return Value.ToString(CustomFormat ?? "G"); }
            set
            {
                DateTime dtm;
                // A non-string value, or a string DateTime.TryParse rejects, leaves Value
                // unchanged and throws nothing.
                if (value is string && DateTime.TryParse((string)value, out dtm)) Value = dtm;
            }
        }

        public Cursor EditingPanelCursor { get { return base.Cursor; } }
        /// <summary>
        /// Returning false tells the grid not to move or resize the editor after each change.
        /// </summary>
        public bool RepositionEditingControlOnValueChange { get { return false; } }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            CalendarForeColor = dataGridViewCellStyle.ForeColor;
            CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Modifier bits are masked off first, so Shift+Left still counts as Left.
            switch (keyData & Keys.KeyCode)
            {
                // The picker keeps these navigation keys, so they step through the date fields and
                // do not move the grid's current cell.
                case Keys.Left: case Keys.Up: case Keys.Down: case Keys.Right: case Keys.Home: case Keys.End: case Keys.PageDown: case Keys.PageUp:
                    return true;
                default:
                    // Any other key goes to the picker only when the grid does not want it.
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            // Tell the grid that the cell changed, so it commits the picked value.
            EditingControlValueChanged = true;
            // Until the control is hosted by a grid, a value change only sets the flag.
            if (EditingControlDataGridView != null) EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
