using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using jalmeBex.Base.Global.Data;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.Opr.US_AI.Gui;
using jalmeBex.Ris.ValueObject;
using Xunit;

namespace jalmeBex.Ris.Tests
{
    /// <summary>
    /// Report images to the file service and back, and a lesion's region adjusted in the image manager.
    /// </summary>
    public class ReportImageTests
    {
        /// <summary>
        /// The file-service stand-in of stubs/ on 127.0.0.1:8733, started when none answers there.
        /// </summary>
        private static Process m_procFileService()
        {
            // If a connection opens, a service already answers there, and null tells the caller it
            // has no process to kill; a SocketException means nothing listens, so one is started.
            try { using (new TcpClient("127.0.0.1", 8733)) return null; } catch (SocketException) { }
            string strExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileServiceHost.exe");
            // The host gets the address to serve and a temp folder for its files, and is started
            // directly under mono rather than through the shell.
            Process proc = Process.Start(new ProcessStartInfo("mono", "\"" + strExe + "\" http://127.0.0.1:8733/ \"" + Path.Combine(Path.GetTempPath(), "ris-fileservice") + "\"") { UseShellExecute = false });
            // Polls until the port accepts connections, with a limit of 60, so nothing is sent
            // before the service listens; the wait's result is not checked.
            clsUi.Wait(() => { try { using (new TcpClient("127.0.0.1", 8733)) return true; } catch (SocketException) { return false; } }, 60);
            // The caller kills only a process returned from here.
            return proc;
        }

        [Fact]
        public void AnalysedImages_UploadWhole_AndComeBackWhenRemoved()
        {
            Assert.NotNull(clsTestSession.Main);
            Process procHost = m_procFileService();
            // The tick-based id keeps this run's rows apart from rows that earlier runs left in
            // the same tables.
            string strReportID = "T" + DateTime.Now.Ticks;
            clsImageFileManager objManager = new clsImageFileManager();
            Dictionary<string, byte[]> dicSaved = new Dictionary<string, byte[]>();
            // Seed 11 gives the same noisy pixels, and so the same file sizes, on every run.
            Random rnd = new Random(11);
            // Two analysed frames as the image boxes save them: a noisy original (.1.) and its small
            // marked copy (.2.) under one UID, so a small zip is read just before a large one.
            for (int i = 0; i < 2; i++)
            {
                // ToFileTimeUtc() + i is a numeric sum before it becomes text, so the two frames
                // get signs one apart; both types of a frame share the sign.
                string strSign = DateTime.Now.ToFileTimeUtc() + i + "_Type_";
                for (int intType = 1; intType <= 2; intType++)
                {
                    // Each 120 x 120 bitmap takes 14400 SetPixel calls; type 1 gets random
                    // colours, type 2 plain grey.
                    Bitmap bmp = new Bitmap(120, 120);
                    for (int x = 0; x < bmp.Width; x++)
                        for (int y = 0; y < bmp.Height; y++)
                            bmp.SetPixel(x, y, intType == 1 ? Color.FromArgb(rnd.Next(256), rnd.Next(256), rnd.Next(256)) : Color.Gray);
                    string strPath;
                    clsRISImageInfo objCopy;
                    clsRISImageInfo objInfo = objManager.m_objSaveImageInfoWithMacEX(strReportID, "P001", "US", DateTime.Now, bmp, out strPath, out objCopy, 1, strSign, intType, new BUAnalysisResult());
                    // Each saved image must insert exactly one row.
                    Assert.Equal(1, objManager.m_lngSaveImageInfoWithMacToDBEX(objInfo));
                    // The bytes are kept per path so the restored files can be compared with them;
                    // two frames of two types give four entries.
                    dicSaved[strPath] = File.ReadAllBytes(strPath);
                }
            }
            try
            {
                // The workstation's upload loop: after its first pass every row is uploaded and checked.
                string strFirstPass = null;
                clsImageThreadPool objPool = new clsImageThreadPool();
                // Only the first 完成上传 message is recorded: string_agg joins the rows' upload
                // states in imageid order, so four uploaded rows read "2,2,2,2".
                objPool.UserControlSyyUploadProgressMsg += p => { if (p == "完成上传" && strFirstPass == null) strFirstPass = Convert.ToString(clsDbHelper.Scalar("select string_agg(uploadstatus_int::text, ',' order by imageid_int) from t_ris_reportimage where reportid_vchr = ?", strReportID)); };
                clsUi.Wait(() => strFirstPass != null, 60);
                // IsUpload is cleared once the first pass has been seen.
                objPool.IsUpload = false;
                // All four rows, two frames of two types, must read 2 after that pass.
                Assert.Equal("2,2,2,2", strFirstPass);

                // The local files are removed; opening the report downloads and unzips them again.
                foreach (string strPath in dicSaved.Keys)
                {
                    // Both the image and its .zip go, so only the download can bring the file
                    // back.
                    File.Delete(strPath);
                    File.Delete(strPath + ".zip");
                }
                List<clsRISImageInfo> lstInfo;
                // m_lngGetImage must return 1 and list the report's rows for the preprocessor.
                Assert.Equal(1, objManager.m_lngGetImage(strReportID, "US", out lstInfo));
                clsFilePreprocessor objPreprocessor = new clsFilePreprocessor(lstInfo);
                objPreprocessor.m_mthCleanupData();
                ConcurrentQueue<AIclsRISImageInfo> queInfo;
                // One AI image entry per row is expected, four in all.
                Assert.Equal(4, objPreprocessor.m_mthBuildAIImageInfo(out queInfo, -1, 10).Count);
                objPreprocessor.m_mthExecDownLoad(queInfo);
                // Byte-for-byte equality shows that download and unzip restore each saved file
                // unchanged.
                foreach (KeyValuePair<string, byte[]> kv in dicSaved)
                    Assert.Equal(kv.Value, File.ReadAllBytes(kv.Key));
            }
            finally
            {
                // A service that was already running is left alone.
                if (procHost != null) procHost.Kill();
            }
        }

        [Fact]
        public void Download_CutShort_LeavesNoFile()
        {
            // A server that announces 100000 bytes and closes after 5000.
            TcpListener objListener = new TcpListener(System.Net.IPAddress.Loopback, 0);
            objListener.Start();
            System.Threading.Tasks.Task.Run(() =>
            {
                using (TcpClient objClient = objListener.AcceptTcpClient())
                {
                    NetworkStream s = objClient.GetStream();
                    // One read takes in the request, which is not parsed; the reply follows
                    // regardless.
                    s.Read(new byte[4096], 0, 4096);
                    byte[] arrHead = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 100000\r\n\r\n");
                    s.Write(arrHead, 0, arrHead.Length);
                    // Only 5000 of the announced 100000 bytes are sent before disposing the client
                    // closes the connection.
                    s.Write(new byte[5000], 0, 5000);
                }
            });
            // A new folder per run means no file can be at this path beforehand.
            string strFile = Path.Combine(Path.GetTempPath(), "ris-cut-" + DateTime.Now.Ticks, "a.png.zip");
            try
            {
                clsCommon.m_mthDownloadFile("http://127.0.0.1:" + ((System.Net.IPEndPoint)objListener.LocalEndpoint).Port + "/a.png.zip", strFile);
                // A short read must leave no file at the target path.
                Assert.False(File.Exists(strFile));
            }
            finally
            {
                objListener.Stop();
            }
        }

        [Fact]
        public void LesionRegionAdjusted_ReachesTheDatabaseWithHistory()
        {
            Assert.NotNull(clsTestSession.Main);
            string strReportID = "T" + DateTime.Now.Ticks;
            frmImageManager frm = new frmImageManager();
            // This timer closes the message box that 保存 shows, so the click can return.
            Timer timClose = clsUi.m_timCloseMessageBoxes();
            try
            {
                frm.Show();
                // DoEvents lets the shown form lay out, so the picture box has its final size
                // before it is read.
                Application.DoEvents();
                PictureBox pbo = frm.Controls.OfType<PictureBox>().Single();
                // An analysed frame of the picture box's size (shown 1:1), with two lesions, and its marked copy.
                string strOriginal;
                clsRISImageInfo objCopy;
                // The frame has the picture box's size, so mouse points equal image points.
                new clsImageFileManager().m_objSaveImageInfoWithMacEX(strReportID, "P001", "US", DateTime.Now, new Bitmap(pbo.Width, pbo.Height), out strOriginal, out objCopy, 1,
                    DateTime.Now.ToFileTimeUtc() + "_Type_", 1, new BUAnalysisResult());
                string strMarked = strOriginal.Replace(".1.", ".2.");
                File.Copy(strOriginal, strMarked);
                // Each lesion reads as type x y width height; the second, CLS_CT, is 50 x 40 at
                // 300,200.
                Assert.Equal(1, clsImageFileManager.m_lngSaveLesionInfoToDB(3, strReportID, strOriginal, "r 0 0 400 300", "CLS_BT 40 40 60 40;CLS_CT 300 200 50 40;"));
                frm.SetImagePath(strMarked);

                // A box dragged over the second lesion, then 保存 (its message box is closed).
                clsUi.Raise(pbo, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 280, 180, 0));
                clsUi.Raise(pbo, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 370, 260, 0));
                clsUi.Raise(pbo, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 370, 260, 0));
                clsUi.Click(frm.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "保存"));

                // Only the dragged lesion changes; CLS_BT keeps its rect.
                Assert.Equal("CLS_BT 40 40 60 40;CLS_CT 280 180 90 80;", clsDbHelper.Scalar("select lesionsrect_vchr from t_ris_imagelesion where reportid_vchr = ?", strReportID));
                // The history row keeps the lesion string as it was before the save.
                Assert.Equal("CLS_BT 40 40 60 40;CLS_CT 300 200 50 40;", clsDbHelper.Scalar("select h.lesionsrect_vchr from t_ris_imagelesion_his h join t_ris_imagelesion l on l.fileid_int = h.fileid_int where l.reportid_vchr = ?", strReportID));
            }
            finally
            {
                timClose.Stop();
                frm.Close();
            }
        }

        [Fact]
        public void LesionRetypedAsHealthy_LeavesTheReportImageList()
        {
            frmBultrasoundWorkStation_sz frm = clsTestSession.Open<frmBultrasoundWorkStation_sz>();
            Timer timClose = clsUi.m_timCloseMessageBoxes();
            try
            {
                // An analysed frame with one mass, in the report, shown with its lesion list (as the thumbnail's click shows it).
                frm.m_strReportID = "T" + DateTime.Now.Ticks;
                string strOriginal;
                clsRISImageInfo objCopy;
                clsImageFileManager objManager = new clsImageFileManager();
                clsRISImageInfo objSaved = objManager.m_objSaveImageInfoWithMacEX(frm.m_strReportID, "P001", "US", DateTime.Now, new Bitmap(400, 300), out strOriginal, out objCopy, 1,
                    DateTime.Now.ToFileTimeUtc() + "_Type_", 1, new BUAnalysisResult());
                Assert.Equal(1, objManager.m_lngSaveImageInfoWithMacToDBEX(objSaved));
                // One mass, CLS_BT at 40,40 of 60 x 40.
                Assert.Equal(1, clsImageFileManager.m_lngSaveLesionInfoToDB(2, frm.m_strReportID, strOriginal, "r 0 0 400 300", "CLS_BT 40 40 60 40;"));
                int intCount;
                string strRegion, strLesions;
                // strLesions, read back from the database, becomes the form's current lesions
                // below.
                clsImageFileManager.m_lngGetLesionsInfoFromDB(frm.m_strReportID, strOriginal, out intCount, out strRegion, out strLesions);
                AIclsRISImageInfo objImage = new AIclsRISImageInfo(objSaved) { m_intIsPositive = 1 };
                clsCtlBultrasoundWorkStation_AI objCtl = (clsCtlBultrasoundWorkStation_AI)frm.objController;
                objCtl.m_lstImage = new List<AIclsRISImageInfo> { objImage };
                objCtl.m_lstImageTemp = new List<AIclsRISImageInfo> { objImage };
                // The report list holds its own copy of the image, which the retyping must remove.
                objCtl.reportImageList = new List<AIclsRISImageInfo> { new AIclsRISImageInfo(objImage) };
                frm._activatedImageInfo = objImage;
                System.Reflection.BindingFlags enmPrivate = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                // The private GetLesionInfoFromDB is called by reflection with the marked copy's
                // path, as the thumbnail's click calls it.
                typeof(frmBultrasoundWorkStation_sz).GetMethod("GetLesionInfoFromDB", enmPrivate).Invoke(frm, new object[] { strOriginal.Replace(".1.", ".2.") });
                typeof(frmBultrasoundWorkStation_sz).GetField("m_strCurrentLesionsInfo", enmPrivate).SetValue(frm, strLesions);
                // The selected list row names lesion 1, type 肿块, rect 40,40,60,40.
                typeof(frmBultrasoundWorkStation_sz).GetField("m_lvi", enmPrivate).SetValue(frm, new ListViewItem(new[] { "1", "肿块", "40,40,60,40" }));

                // The mass is retyped as 健康: the lesion is saved, and the image leaves the report.
                frm.comboBox_alter.SelectedIndex = frm.comboBox_alter.Items.IndexOf("健康");
                // Only the type changes to CLS_NO; the rect stays 40 40 60 40.
                Assert.Equal("CLS_NO 40 40 60 40;", clsDbHelper.Scalar("select lesionsrect_vchr from t_ris_imagelesion where reportid_vchr = ?", frm.m_strReportID));
                Assert.Empty(objCtl.reportImageList);
            }
            finally
            {
                timClose.Stop();
                frm.Close();
            }
        }

        [Fact]
        public void SaveReportImages_ConfirmStoresTheTickedImages_CancelNothing()
        {
            // The fixed report id is cleared first, so every run starts without its report and
            // print rows.
            clsDbHelper.Execute("delete from t_ris_usreport where reportid_chr = 'TRPTIMG01'");
            clsDbHelper.Execute("delete from t_ris_printimage where reportid_vchr = 'TRPTIMG01'");
            clsDbHelper.Execute("insert into t_ris_usreport (reportid_chr, hospitalid_chr, otherid_vchr, status_int, patientcardid_chr, patientname_vchr, sex_vchr, applydate_dat, checkdate_dat, reportdate_dat) values ('TRPTIMG01', '0001', 'USTRPTIMG01', 1, 'CARD-RPTIMG', '报告图甲', '女', now(), now(), now())");
            frmBultrasoundWorkStation_sz frm = clsTestSession.Open<frmBultrasoundWorkStation_sz>();
            string strButton = null;
            // Each 200 ms tick presses, in any open frmImageInfoViewer, the control named by
            // strButton; strButton is set before each save click, so the first answers cancel and
            // the second confirm.
            Timer timDialog = new Timer { Interval = 200 };
            timDialog.Tick += (s, e) =>
            {
                Form frmViewer = Application.OpenForms.OfType<frmImageInfoViewer>().FirstOrDefault();
                if (frmViewer != null) clsUi.Click(frmViewer.Controls.Find(strButton, true).Single());
            };
            try
            {
                clsTestSession.OpenReport(frm, "CARD-RPTIMG");
                // One ticked image in the report panel.
                string strPath;
                clsRISImageInfo objCopy;
                clsRISImageInfo objInfo = new clsImageFileManager().m_objSaveImageInfoWithMacEX("TRPTIMG01", "P001", "US", DateTime.Now, new Bitmap(200, 150), out strPath, out objCopy, 1,
                    DateTime.Now.ToFileTimeUtc() + "_Type_", 1, new BUAnalysisResult());
                // Only ticked images are expected to be stored on confirm.
                objInfo.m_blnIsChecked = true;
                frm.m_lstReportImageInfo = new List<clsRISImageInfo> { objInfo };
                // string_agg gives null when no print rows exist, and one file name when one was
                // stored.
                Func<object> fnStored = () => clsDbHelper.Scalar("select string_agg(filename_vchr, ',') from t_ris_printimage where reportid_vchr = 'TRPTIMG01'");
                timDialog.Start();
                strButton = "btn_Cancel";
                clsUi.Click(frm.btn_SaveReportImage);
                // Cancel must store nothing.
                Assert.Null(fnStored());
                strButton = "btn_Confirm";
                clsUi.Click(frm.btn_SaveReportImage);
                // Confirm must store exactly the ticked image's file name.
                Assert.Equal(strPath, fnStored());
            }
            finally
            {
                // The timer is stopped before the form closes, so no tick clicks into a closing
                // form.
                timDialog.Stop();
                frm.Close();
            }
        }
    }
}
