/*
 * Checks that a grid column of the library's date-time type opens a picker editor on BeginEdit,
 * shows the cell's value with seconds in its custom format, and writes a new picked value back to
 * the cell on EndEdit.
 */
using System;
using System.Windows.Forms;
using jalmeBex.Ris.Base.Utility.Gui;
using Xunit;

namespace jalmeBex.Ris.Tests
{
    /// <summary>
    /// The library's date-time grid column, as the README's example uses it.
    /// </summary>
    public class DateTimeColumnTests
    {
        [Fact]
        public void DateCell_EditsWithItsPicker_AndKeepsThePickedTime()
        {
            using (Form frm = new Form())
            {
                DataGridView dgv = new DataGridView { Dock = DockStyle.Fill };
                dgv.Columns.Add(new DataGridViewDateTimeColumn());
                frm.Controls.Add(dgv);
                DateTime dtm = new DateTime(2024, 5, 6, 7, 8, 9);
                dgv.Rows.Add(dtm);
                // The form is shown before editing so the grid has a window when BeginEdit runs.
                frm.Show();
                dgv.CurrentCell = dgv.Rows[0].Cells[0];
                Assert.True(dgv.BeginEdit(false));
                DataGridViewDateTimeEditingControl ctl = Assert.IsType<DataGridViewDateTimeEditingControl>(dgv.EditingControl);
                Assert.Equal("yyyy-MM-dd HH:mm:ss", ctl.CustomFormat);
                Assert.Equal(dtm, ctl.Value);
                // One day later keeps the same time of day, so the last check proves both date and
                // time are committed.
                ctl.Value = dtm.AddDays(1);
                Assert.True(dgv.EndEdit());
                Assert.Equal(dtm.AddDays(1), dgv.Rows[0].Cells[0].Value);
            }
        }
    }
}
