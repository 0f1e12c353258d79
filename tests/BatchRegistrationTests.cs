/*
 * Checks batch registration from a spreadsheet roster: it writes four rows of name, phone, ID card
 * number and age to a temporary workbook, loads it into frmBatchRegistration, registers, and reads
 * back which rows got a patient, a card and a report. The form's parsing method, button and grid
 * are non-public, so the test reaches them by reflection by name and breaks if they are renamed.
 * The roster's patients are removed before and after the run.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using jalmeBex.Base.Global.Data;
using jalmeBex.Ris.Opr.US_AI.Gui;
using OfficeOpenXml;
using Xunit;

namespace jalmeBex.Ris.Tests
{
    public class BatchRegistrationTests
    {
        [Fact]
        public void RosterFromExcel_RegistersEachCompleteRowWithCardAndReport()
        {
            Assert.NotNull(clsTestSession.Main);
            m_mthRemovePatients();
            string strFile = Path.Combine(Path.GetTempPath(), "ris_roster_test.XLSX");
            // Deleting first makes ExcelPackage start a new workbook instead of opening one left
            // by an earlier run.
            File.Delete(strFile);
            using (ExcelPackage objPackage = new ExcelPackage(new FileInfo(strFile)))
            {
                ExcelWorksheet objSheet = objPackage.Workbook.Worksheets.Add("名单");
                // The second row's phone has only three digits and the third shares the second's
                // ID number; the expected statuses below show only rows one and three registered.
                object[,] objRows = { { "批量甲", "13612340001", "320102198506120034", "39" }, { "批量乙", "137", "320102199208080040", "32" }, { "批量丙", "13612340003", "320102199208080040", "32" }, { "批量丁", "13612340004", "320102199208080041", "32" } };
                for (int r = 0; r < 4; r++)
                {
                    // Worksheet cells are 1-based, hence r + 1 and c + 1.
                    for (int c = 0; c < 4; c++) objSheet.Cells[r + 1, c + 1].Value = objRows[r, c];
                }
                objPackage.Save();
            }

            frmBatchRegistration frm = new frmBatchRegistration();
            frm.Show();
            BindingFlags enmFlags = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(frmBatchRegistration).GetMethod("ParsingInfo", enmFlags).Invoke(frm, new object[] { strFile });
            // The last row's ID fails the checksum: its prompt is closed and the row stays unregistered.
            Timer timOK = clsUi.m_timCloseMessageBoxes();
            clsUi.Click((Button)typeof(frmBatchRegistration).GetField("btn_BatchReg", enmFlags).GetValue(frm));
            timOK.Stop();
            DataGridView dgv = (DataGridView)typeof(frmBatchRegistration).GetField("dgv_roster", enmFlags).GetValue(frm);
            Assert.Equal(new[] { "已登记", "登记", "已登记", "登记" }, clsUi.Column(dgv, "colm_Registion"));
            frm.Close();

            // Joins each report to its patient and card, filtered by the three full phone numbers
            // and ordered by mobile, so the row for 13612340001 comes before the one for
            // 13612340003.
            var dtb = clsDbHelper.Query("select r.patientname_vchr, r.sex_vchr, r.patientcardid_chr, c.patientcardid_chr as card from t_ris_usreport r join t_bse_patient p on p.patientid_chr = r.patientid_chr join t_bse_patientcard c on c.patientid_chr = p.patientid_chr where p.mobile_vchr in ('13612340001', '13612340003', '13612340004') order by p.mobile_vchr");
            // Two rows, because the fourth roster row was never registered.
            Assert.Equal(2, dtb.Rows.Count);
            Assert.Equal(new object[] { "批量甲", "男" }, new[] { dtb.Rows[0][0], dtb.Rows[0][1] });
            Assert.Equal(new object[] { "批量丙", "女" }, new[] { dtb.Rows[1][0], dtb.Rows[1][1] });
            // The report's card number must equal the card created for the patient.
            Assert.Equal(dtb.Rows[1]["card"], dtb.Rows[1]["patientcardid_chr"]);
            File.Delete(strFile);
            m_mthRemovePatients();
        }

        /// <summary>
        /// Removes the roster's patients, so that the duplicate check (a modal message) never
        /// meets them on a second run.
        /// </summary>
        private static void m_mthRemovePatients()
        {
            // Reports and cards are deleted before patients because the subquery finds the IDs
            // through t_bse_patient; matching by ID number too catches a patient stored under
            // another phone.
            const string strWhere = "select patientid_chr from t_bse_patient where mobile_vchr in ('13612340001', '13612340003', '13612340004') or idcard_chr in ('320102198506120034', '320102199208080040', '320102199208080041')";
            clsDbHelper.Execute("delete from t_ris_usreport where patientid_chr in (" + strWhere + ")");
            clsDbHelper.Execute("delete from t_bse_patientcard where patientid_chr in (" + strWhere + ")");
            clsDbHelper.Execute("delete from t_bse_patient where patientid_chr in (" + strWhere + ")");
        }
    }
}
