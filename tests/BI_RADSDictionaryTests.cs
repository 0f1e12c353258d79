/*
 * Drives the BI-RADS dictionary form against the database: adds a grade, renames it, moves check
 * part 0102 into the BI-RADS list, then reopens the form to prove the changes were stored. The
 * last block deletes the grade and moves the part back, so a later run starts from the same data.
 */
using jalmeBex.Ris.Opr.US_AI.Gui;
using Xunit;

namespace jalmeBex.Ris.Tests
{
    public class BI_RADSDictionaryTests
    {
        [Fact]
        public void AddEditDeleteGradeAndMovePart_ShowAndSurviveReopen()
        {
            frmDictBI_RADS frm = clsTestSession.Open<frmDictBI_RADS>();
            // Relies on grade 4a already being in the table.
            Assert.Contains("4a", clsUi.Column(frm.m_dgvBI_RADS, "level_vchr"));

            clsUi.Click(frm.m_btnAdd);
            // While adding, the add button carries its save caption and editing is disabled; the
            // second click saves and restores the add caption.
            Assert.Equal("保存", frm.m_btnAdd.Text);
            Assert.False(frm.m_btnEdit.Enabled);
            frm.m_txtEdit.Text = "待病理证实";
            clsUi.Click(frm.m_btnAdd);
            Assert.Equal("新增", frm.m_btnAdd.Text);
            Assert.Contains("待病理证实", clsUi.Column(frm.m_dgvBI_RADS, "level_vchr"));

            clsUi.ClickRow(frm.m_dgvBI_RADS, "level_vchr", "待病理证实");
            Assert.Equal("待病理证实", frm.m_txtEdit.Text);
            frm.m_txtEdit.Text = "待病理";
            clsUi.Click(frm.m_btnEdit);
            Assert.Contains("待病理", clsUi.Column(frm.m_dgvBI_RADS, "level_vchr"));
            Assert.DoesNotContain("待病理证实", clsUi.Column(frm.m_dgvBI_RADS, "level_vchr"));

            // Selecting the part among those without BI-RADS and clicking the add link moves it
            // into the BI-RADS list.
            clsUi.ClickRow(frm.m_dgvDataFalse, "partid", "0102");
            clsUi.Click(frm.m_lblAddRecord);
            Assert.Contains("0102", clsUi.Column(frm.m_dgvDataTure, "partid_bi_rads"));
            Assert.DoesNotContain("0102", clsUi.Column(frm.m_dgvDataFalse, "partid"));

            frm.Close();
            // A fresh form reads from the database, so these checks fail if the edits only reached
            // the grids.
            frm = clsTestSession.Open<frmDictBI_RADS>();
            Assert.Contains("待病理", clsUi.Column(frm.m_dgvBI_RADS, "level_vchr"));
            Assert.Contains("0102", clsUi.Column(frm.m_dgvDataTure, "partid_bi_rads"));

            clsUi.ClickRow(frm.m_dgvBI_RADS, "level_vchr", "待病理");
            clsUi.Click(frm.m_btnDel);
            clsUi.ClickRow(frm.m_dgvDataTure, "partid_bi_rads", "0102");
            clsUi.Click(frm.m_lblRemoveRecord);
            frm.Close();
            frm = clsTestSession.Open<frmDictBI_RADS>();
            Assert.DoesNotContain("待病理", clsUi.Column(frm.m_dgvBI_RADS, "level_vchr"));
            Assert.Contains("0102", clsUi.Column(frm.m_dgvDataFalse, "partid"));
            frm.Close();
        }
    }
}
