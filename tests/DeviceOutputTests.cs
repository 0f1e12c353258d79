/*
 * Drives the ultrasound workstation through two device round trips. The first points
 * RIS_IDCARD_FILE at a written reader output file and checks the fields F1 fills. The second seeds
 * a report row, lets a timer close the recorder and then answer the file dialog, and checks the
 * saved video row and the playback. Each test clears what it set and closes the form in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using jalmeBex.Base.Global.Data;
using jalmeBex.Ris.Opr.US_AI.Gui;
using Xunit;

namespace jalmeBex.Ris.Tests
{
    /// <summary>
    /// The workstation's handling of what the outside programs return: the ID-card reader's output
    /// and the video recorder's file.
    /// </summary>
    public class DeviceOutputTests
    {
        [Fact]
        public void IDCard_F1_ReaderOutputFillsNameSexBirthAndIDNumber()
        {
            string strCard = Path.GetTempFileName();
            // Eight lines of reader output; the test checks only the name, sex, birth date (given
            // as yyyyMMdd) and ID number the form takes from them.
            File.WriteAllLines(strCard, new[] { "赵读卡", "男", "汉", "19850314", "110101198503142857", "北京市东城区1号", "东城分局", "2015.01.01-2035.01.01" });
            Environment.SetEnvironmentVariable("RIS_IDCARD_FILE", strCard);
            // The workstation starts the reader from the program's folder, here the test host's.
            string strReader = Path.Combine(Application.StartupPath, "Pub.Utility.IDCardReader64.exe");
            // The reader is copied only when the startup folder differs from the test's base
            // folder; overwrite true lets reruns replace an earlier copy.
            if (Path.GetDirectoryName(strReader) != Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory).TrimEnd('/', '\\'))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(strReader)), strReader, true);
            frmBultrasoundWorkStation_sz frm = clsTestSession.Open<frmBultrasoundWorkStation_sz>();
            try
            {
                // A device is chosen, then 新建, then the card is read with F1.
                clsUi.Raise(frm.m_cboImageRegion, "OnMouseEnter", EventArgs.Empty);
                frm.m_cboImageRegion.SelectedIndex = 0;
                clsUi.Click(frm.m_btnNew);
                clsUi.Raise(frm, "OnKeyDown", new KeyEventArgs(Keys.F1));
                // The name is polled because the card is read by an outside program; once it
                // appears the other fields are checked directly.
                Assert.True(clsUi.Wait(() => frm.m_txtName.Text == "赵读卡"));
                Assert.Equal("110101198503142857", frm.m_txtIDCard.Text);
                Assert.Equal("男", frm.m_cboSex.Text);
                Assert.Equal(new DateTime(1985, 3, 14), frm.m_dtpBirth.Value.Date);
            }
            finally
            {
                // Clearing the variable keeps the card file from reaching later tests in the same
                // process.
                Environment.SetEnvironmentVariable("RIS_IDCARD_FILE", null);
                File.Delete(strCard);
                frm.Close();
            }
        }

        [Fact]
        public void RecordVideo_ClosingTheRecorderSavesTheReportsVideoRow_AndOpenVideoPlaysIt()
        {
            // Deleting old rows for the fixed report ID makes the later count of 1 hold on reruns.
            clsDbHelper.Execute("delete from t_ris_usreport where reportid_chr = 'TVIDEO01'");
            clsDbHelper.Execute("delete from t_ris_reportvideo where reportid_vchr = 'TVIDEO01'");
            clsDbHelper.Execute("insert into t_ris_usreport (reportid_chr, hospitalid_chr, otherid_vchr, status_int, patientid_chr, patientcardid_chr, patientname_vchr, sex_vchr, applydate_dat, checkdate_dat, reportdate_dat) values ('TVIDEO01', '0001', 'USTVIDEO01', 1, 'PVIDEO01', 'CARD-VIDEO', '录像甲', '女', now(), now(), now())");
            frmBultrasoundWorkStation_sz frm = clsTestSession.Open<frmBultrasoundWorkStation_sz>();
            // One 300 ms timer serves both windows: each handler stops it once its window is
            // found, and after the restart the first handler still runs but finds no recorder.
            Timer timClose = new Timer { Interval = 300 };
            try
            {
                clsTestSession.OpenReport(frm, "CARD-VIDEO");
                // The user stops the recording after a moment by closing the recorder's window.
                timClose.Tick += (s, e) =>
                {
                    Form frmRecorder = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "录制视频");
                    if (frmRecorder != null) { timClose.Stop(); frmRecorder.Close(); }
                };
                timClose.Start();
                clsUi.Click(frm.btn_RecordVideo);
                // The video row must carry the opened report's hospital, report, patient and card
                // IDs.
                Assert.True(clsUi.Wait(() => Convert.ToInt32(clsDbHelper.Scalar("select count(*) from t_ris_reportvideo where hospitalid_chr = '0001' and reportid_vchr = 'TVIDEO01' and patientid_vchr = 'PVIDEO01' and patientcardid_vchr = 'CARD-VIDEO'")) == 1));
                string strVideo = Convert.ToString(clsDbHelper.Scalar("select filename_vchr from t_ris_reportvideo where reportid_vchr = 'TVIDEO01'"));
                Assert.True(File.Exists(strVideo));

                // 打开视频, the recording picked in its file dialog: the image box plays its frames.
                timClose.Tick += (s, e) =>
                {
                    Form frmDialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.AcceptButton != null);
                    if (frmDialog == null) return;
                    timClose.Stop();
                    // The dialog's file name box is its only editable drop-down combo.
                    frmDialog.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = strVideo.Replace('\\', '/');
                    frmDialog.AcceptButton.PerformClick();
                };
                timClose.Start();
                clsUi.Click(frm.m_btnOpenVideo);
                // Single asserts that exactly one of the three image box fields is set; that box
                // receives the playback.
                jalmeBex.Ris.Base.Utility_AI.Gui.clsUcl_ImageBoxBase box = new jalmeBex.Ris.Base.Utility_AI.Gui.clsUcl_ImageBoxBase[] { frm.m_objOKImgView, frm.m_objUSBConvexProbeView, frm.m_objAIImageBox }.Single(v => v != null);
                Assert.True(clsUi.Wait(() => box.Controls.OfType<PictureBox>().Single().Image != null, 10));
                Assert.NotEqual("无法打开视频", box.Controls.OfType<Label>().Single().Text);
            }
            finally
            {
                timClose.Dispose();
                frm.Close();
            }
        }
    }
}
