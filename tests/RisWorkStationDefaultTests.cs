/*
 * Drives the workstation-defaults form the way a user would and checks what it saves and reloads.
 * The static helpers find the part-picker grid inside clsUclCheckPart and send it clicks or Enter
 * keys through clsUi.Raise. The first test picks a doctor, department, check parts, sex and
 * capture model, and saves them. It then reopens the form and reads the same row through the
 * ultrasound workstation's domain class. The second test covers the picker's Enter key when every
 * part has been unticked.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using jalmeBex.Ris.Opr.US_AI.Gui;
using Xunit;

namespace jalmeBex.Ris.Tests
{
    public class RisWorkStationDefaultTests
    {
        /// <summary>
        /// Single throws unless the picker control holds exactly one DataGridView, so a second grid
        /// added to it would break every part-picker step.
        /// </summary>
        private static DataGridView PartGrid(frmRisWorkStationDefault p_frm)
        {
            return p_frm.clsUclCheckPart.Controls.OfType<DataGridView>().Single();
        }

        private static void ClickPartCell(frmRisWorkStationDefault p_frm, string p_strColumn, string p_strPart, bool p_blnDouble)
        {
            DataGridView dgv = PartGrid(p_frm);
            // First throws if no row carries the given part name, and the cast expects the
            // partname cell to hold a string.
            int intRow = dgv.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["partname"].Value == p_strPart).Index;
            int intColumn = dgv.Columns[p_strColumn].Index;
            // The event arguments point at the cell found above, so the form handles it as a click
            // on that part's row and column. A single click is sent as a left-button mouse click,
            // a double click as a cell double-click.
            if (p_blnDouble) clsUi.Raise(dgv, "OnCellDoubleClick", new DataGridViewCellEventArgs(intColumn, intRow));
            else clsUi.Raise(dgv, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(intColumn, intRow, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
        }

        private static void PressEnter(Control p_ctl)
        {
            clsUi.Raise(p_ctl, "OnKeyDown", new KeyEventArgs(Keys.Enter));
        }

        [Fact]
        public void PickDoctorAndSaveDefaults_ShowInListAndSurviveReopen()
        {
            // The final read with "1301" expects this employee's saved row. Deleting it first
            // makes the first save a new row, which is why the button must still read 新增 before
            // saving.
            jalmeBex.Base.Global.Data.clsDbHelper.Execute("delete from t_ris_workstationdefault where empid_chr = '1301'");
            frmRisWorkStationDefault frm = clsTestSession.Open<frmRisWorkStationDefault>();
            frm.m_txtSelect.Text = "李";
            clsUi.Click(frm.m_btnSelect);
            clsUi.ClickRow(frm.m_dgvSelect, "empno_s", "0301");
            Assert.Equal("李医生", frm.m_txtDocName.Text);
            Assert.Equal("乳腺科", frm.m_txtDept.Text);
            Assert.Equal("新增", frm.m_btnEdit.Text);

            frm.m_txtDept.Text = "超声";
            PressEnter(frm.m_txtDept);
            // Enter in the department box opens a match list. Enter on the one visible ListView
            // takes its current entry, which the asserts expect to be the department with value
            // "2001".
            PressEnter(frm.Controls.OfType<ListView>().Single(l => l.Visible));
            Assert.Equal("超声科", frm.m_txtDept.SelectedText);
            Assert.Equal("2001", frm.m_txtDept.SelectedValue);

            PressEnter(frm.m_txtCheckPart);
            Assert.True(frm.clsUclCheckPart.Visible);
            // A click in the checked_bln column ticks the first part. A double-click on the second
            // part's name is then expected to add it, close the picker and write both names joined
            // with '+'.
            ClickPartCell(frm, "checked_bln", "甲状腺", false);
            ClickPartCell(frm, "partname", "腹部", true);
            Assert.False(frm.clsUclCheckPart.Visible);
            Assert.Equal("甲状腺+腹部", frm.m_txtCheckPart.Text);
            frm.m_cboSex.SelectedIndex = 1;
            frm.m_cboCaptureModel.SelectedIndex = 3;
            clsUi.Click(frm.m_btnEdit);
            // After the save the button caption switches to 修改, so a second save of this employee
            // is expected to update the row rather than add one.
            Assert.Equal("修改", frm.m_btnEdit.Text);
            Assert.Contains("0301", clsUi.Column(frm.m_dgvData, "empno"));
            frm.Close();

            frm = clsTestSession.Open<frmRisWorkStationDefault>();
            clsUi.ClickRow(frm.m_dgvData, "empno", "0301");
            Assert.Equal("超声科", frm.m_txtDept.Text);
            Assert.Equal("2001", frm.m_txtDept.SelectedValue);
            Assert.Equal("甲状腺+腹部", frm.m_txtCheckPart.Text);
            // CheckPart holds the part ids joined with '*', in the same order as the '+'-joined
            // names in the text box.
            Assert.Equal("0102*0103", frm.CheckPart);
            Assert.Equal("女", frm.m_cboSex.Text);
            Assert.Equal("USB Convex Probe", frm.m_cboCaptureModel.Text);
            Assert.Equal("修改", frm.m_btnEdit.Text);
            frm.Close();

            // The workstation reads the same row at its start.
            DataTable dtb;
            new clsDomain_BultrasoundWorkStation().m_lngGetBultraSoundWorkStationDefaultInfo("1301", out dtb);
            Assert.Equal("0102*0103", dtb.Rows[0]["defaultpart_vchr"]);
            // Sex is stored as the selected index, so SelectedIndex 1 (shown as 女) comes back as
            // "1".
            Assert.Equal("1", dtb.Rows[0]["defaultsex_vchr"]);
        }

        [Fact]
        public void CheckPartPicker_EnterWithNothingTicked_ClearsPartIDsKeepsText()
        {
            frmRisWorkStationDefault frm = clsTestSession.Open<frmRisWorkStationDefault>();
            // The expected ids below start with the typed part, so the picker is expected to
            // pre-tick the parts already named in the box.
            frm.m_txtCheckPart.Text = "乳腺";
            PressEnter(frm.m_txtCheckPart);
            ClickPartCell(frm, "checked_bln", "心脏", false);
            // The picker's single button confirms the ticks: the typed part plus the one clicked
            // give "0101*0104".
            clsUi.Click(frm.clsUclCheckPart.Controls.OfType<Button>().Single());
            Assert.Equal("0101*0104", frm.CheckPart);
            Assert.Equal("乳腺+心脏", frm.m_txtCheckPart.Text);

            PressEnter(frm.m_txtCheckPart);
            ClickPartCell(frm, "checked_bln", "乳腺", false);
            // Clicking both tick cells again unticks them, so nothing is ticked when Enter is
            // pressed on the grid.
            ClickPartCell(frm, "checked_bln", "心脏", false);
            PressEnter(PartGrid(frm));
            Assert.Equal("", frm.CheckPart);
            // With nothing ticked, Enter empties the part ids but leaves the old text, so
            // CheckPart and the text box no longer agree.
            Assert.Equal("乳腺+心脏", frm.m_txtCheckPart.Text);
            Assert.False(frm.clsUclCheckPart.Visible);
            frm.Close();
        }
    }
}
