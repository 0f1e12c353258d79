/*
 * Exercises the image box controls against a frame folder named by RIS_FRAME_FOLDER. A helper
 * writes one synthetic PNG per folder; the capture test compares it pixel by pixel with what the
 * card box returns, and the analysis test switches from a blank frame to one with a dark block and
 * follows the result through the queue, the saved files and the lesion rows. Other tests cover
 * drawing shown lesion classes, full-screen exit, frame order in the viewer and the image UID.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.ValueObject;
using Xunit;

namespace jalmeBex.Ris.Tests
{
    /// <summary>
    /// The image source controls on the device and analysis stand-ins: frames come from the
    /// folder named by RIS_FRAME_FOLDER.
    /// </summary>
    public class ImageBoxTests
    {
        /// <summary>
        /// A 1024 x 768 frame: a grey gradient, black outside a border, and an optional dark block.
        /// </summary>
        private static string m_strFrameFolder(string p_strName, Rectangle? p_rectDark)
        {
            // The process ID in the folder name keeps separate runs apart; within one run the same
            // name reuses its folder and overwrites the frame.
            string strDir = Path.Combine(Path.GetTempPath(), "ris-frames-" + p_strName + "-" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(strDir);
            using (Bitmap bmp = new Bitmap(1024, 768, PixelFormat.Format24bppRgb))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
                // Column x gets red 100 + x mod 100, so x = 40 gives 140, x = 99 gives 199 and x =
                // 100 wraps to 100; lines run from y 30 to 737 and the rest stays black.
                for (int x = 40; x < 984; x++)
                    using (Pen pen = new Pen(Color.FromArgb(100 + x % 100, 120, 140)))
                        g.DrawLine(pen, x, 30, x, 737);
                // The block is painted after the gradient, so it stands out black against grey.
                if (p_rectDark.HasValue) g.FillRectangle(Brushes.Black, p_rectDark.Value);
                bmp.Save(Path.Combine(strDir, "frame.png"), ImageFormat.Png);
            }
            return strDir;
        }

        [Fact]
        public void CaptureFromTheCard_ReturnsTheFolderFrame()
        {
            string strDir = m_strFrameFolder("capture", new Rectangle(300, 200, 80, 60));
            Environment.SetEnvironmentVariable("RIS_FRAME_FOLDER", strDir);
            clsUcl_OKCardImageBox box = new clsUcl_OKCardImageBox(false, true);
            try
            {
                box.m_mthCaptrueSwitch();
                Assert.True(box.CaptureStatus);
                Assert.Equal(1, box.BoxStatus);
                // Wait's result is ignored; the NotNull check below is what fails if no frame
                // arrived within 5 seconds.
                clsUi.Wait(() => box.m_objSaveCaptrue() != null, 5);
                byte[] arrData = box.m_objSaveCaptrue();
                Assert.NotNull(arrData);
                using (Bitmap bmpSource = new Bitmap(Path.Combine(strDir, "frame.png")))
                using (Bitmap bmpCaptured = new Bitmap(new MemoryStream(arrData)))
                {
                    Assert.Equal(bmpSource.Size, bmpCaptured.Size);
                    // The points cover the black margin, the inside of the dark block at 300,200
                    // sized 80x60, the gradient, and its last and first pixels, so a shifted or
                    // scaled capture would differ.
                    foreach (Point pt in new[] { new Point(10, 10), new Point(340, 230), new Point(500, 400), new Point(983, 737), new Point(41, 31) })
                        Assert.Equal(bmpSource.GetPixel(pt.X, pt.Y).ToArgb(), bmpCaptured.GetPixel(pt.X, pt.Y).ToArgb());
                }
            }
            finally
            {
                box.m_mthCaptureClose();
                box.Dispose();
            }
        }

        [Fact]
        public void LiveAnalysis_ReportsTheDarkRegionAndNothingOnABlankFrame()
        {
            // Reading Main runs whatever setup its getter does before the box is built; ToString's
            // result is discarded.
            clsTestSession.Main.ToString();
            string strBlank = m_strFrameFolder("blank", null);
            string strDark = m_strFrameFolder("dark", new Rectangle(400, 300, 120, 90));
            Environment.SetEnvironmentVariable("RIS_FRAME_FOLDER", strBlank);
            clsUcl_USBConvexProbeImageBox box = new clsUcl_USBConvexProbeImageBox(false);
            string strSaved = null;
            try
            {
                // The saved images and the lesion row read at the end are keyed by this report ID;
                // clearing the queue drops entries left by earlier tests.
                box._DataStorage._currentReport = new clsUltraSoundReport { m_strReportID = "T0000000001", m_strPatientID = "P0000000001" };
                box._DataStorage.m_mthClearImageInfoQueue();
                box.m_mthCaptrueSwitch("OEM");
                box.m_mthAnalysisSwitchAll();
                Assert.True(box.AnalysisStatus);
                // BoxStatus is 1 while only capturing, as in the capture test, and 2 once analysis
                // is on.
                Assert.Equal(2, box.BoxStatus);
                // About fifteen blank frames are analysed.
                Stopwatch sw = Stopwatch.StartNew();
                while (sw.ElapsedMilliseconds < 600) Application.DoEvents();
                // Pumping messages for 600 ms lets the box work on frames; blank frames must leave
                // the queue empty.
                Assert.Empty(box._DataStorage.m_mthImageInfoDequeueBatch(10));

                Environment.SetEnvironmentVariable("RIS_FRAME_FOLDER", strDark);
                System.Collections.Generic.List<clsRISImageInfo> lstInfo = null;
                // The assignment inside the lambda keeps the last batch read, so the checks below
                // see the batch that ended the wait.
                clsUi.Wait(() => (lstInfo = box._DataStorage.m_mthImageInfoDequeueBatch(10)).Count > 0, 5);
                Assert.Single(lstInfo);
                BUAnalysisResult result = lstInfo[0].m_AIAnalysisResult;
                Assert.Equal(1, result.nLessionsCount);
                // The reported rectangle equals the painted block exactly: x 400, y 300, width
                // 120, height 90.
                Assert.Equal(new[] { 400, 300, 120, 90 }, new[] { result.LessionRects[0].x, result.LessionRects[0].y, result.LessionRects[0].w, result.LessionRects[0].h });
                Assert.Contains(".2.png", lstInfo[0].m_strFileName);
                strSaved = lstInfo[0].m_strFileName;
                // The same lesion in the following frames is not saved again.
                sw.Restart();
                while (sw.ElapsedMilliseconds < 400) Application.DoEvents();
                Assert.Empty(box._DataStorage.m_mthImageInfoDequeueBatch(10));

                // The workstation's save thread writes the pending image records and their lesions.
                box.m_mthCaptureClose();
                Assert.True(box._DataStorage._UnsavedDataNum >= 2);
                box._DataStorage.m_mthDeserializeData2DB();
                Assert.Equal(0, box._DataStorage._UnsavedDataNum);
                int intCount;
                string strValid, strLesions;
                // The lesion row is found by the original's name, .2.png turned into .1.png; it
                // returns 1 and fills the count and the lesion string.
                Assert.Equal(1, clsImageFileManager.m_lngGetLesionsInfoFromDB("T0000000001", strSaved.Replace(".2.png", ".1.png"), out intCount, out strValid, out strLesions));
                Assert.Equal(2, intCount);
                Assert.Equal("CLS_BT 400 300 120 90;", strLesions);
            }
            finally
            {
                box.m_mthCaptureClose();
                box.Dispose();
                // Three GetDirectoryName steps climb from the saved file to the folder three
                // levels up, which is deleted with all the box wrote.
                if (strSaved != null) Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(strSaved))), true);
            }
        }
        [Fact]
        public void LesionHighlight_DrawsTheShownClassesOnTheMarkedCopy()
        {
            string strDir = Path.Combine(Path.GetTempPath(), "ris-lesions-" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(strDir);
            // The name ends in 1 for the source; drawing writes the marked copy under the same
            // name ending in .2.png.
            string strSource = Path.Combine(strDir, "1.0001.R1.P1.5.L.1.png");
            using (Bitmap bmp = new Bitmap(200, 150, PixelFormat.Format24bppRgb))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Gray);
                bmp.Save(strSource, ImageFormat.Png);
            }
            System.Collections.Generic.List<string> lstInfo = new System.Collections.Generic.List<string>
                { strSource, "3", "r 0 0 200 150", "CLS_BT 20 20 40 30;CLS_CT 100 60 50 40;" };
            clsUcl_OKCardImageBox box = new clsUcl_OKCardImageBox(false, true);
            try
            {
                // Only masses (class 3) are shown; the second lesion, a cyst, is highlighted but hidden.
                box.m_mthSetCheckState4Show(0, "3");
                Assert.True(box.m_mthDrawSelectedLesionHighlight(lstInfo, 1, false, "zh-cn"));
                string strMarked = Path.Combine(strDir, "1.0001.R1.P1.5.L.2.png");
                using (Bitmap bmpSource = new Bitmap(strSource))
                using (Bitmap bmpMarked = new Bitmap(strMarked))
                {
                    // Pixel 20,35 lies on the first box's left edge (x 20, y 20 to 50) and is pure
                    // green; 100,80 is on the hidden cyst's left edge (x 100, y 60 to 100) and
                    // must keep the source grey.
                    Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), bmpMarked.GetPixel(20, 35).ToArgb());
                    Assert.Equal(bmpSource.GetPixel(100, 80).ToArgb(), bmpMarked.GetPixel(100, 80).ToArgb());
                }
                // With cysts shown too, the highlighted cyst is drawn in red.
                box.m_mthSetCheckState4Show(0, "3,4");
                Assert.True(box.m_mthDrawSelectedLesionHighlight(lstInfo, 1, false, "zh-cn"));
                using (Bitmap bmpMarked = new Bitmap(strMarked))
                    Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), bmpMarked.GetPixel(100, 80).ToArgb());
            }
            finally
            {
                box.Dispose();
            }
        }
        [Fact]
        public void FullScreen_OpensOnDoubleClick_AndEscapeLeavesIt()
        {
            clsUcl_OKCardImageBox box = new clsUcl_OKCardImageBox(false, true);
            try
            {
                box.m_pboImgBox_DoubleClick(null, EventArgs.Empty);
                Assert.True(box.objFullScreen.FullScreen);
                // The tip a capture shows there (采集成功) leaves it the keyboard.
                new jalmeBex.Opd.Base.Gui.frmShowMessage_plus().m_mthShowByControl(box.objFullScreen.m_btnFS_Captrue, "采集成功");
                Application.DoEvents();
                Assert.True(box.objFullScreen.ContainsFocus);
                // Mono raises KeyDown for Escape, and no KeyPress.
                clsUi.Raise(box.objFullScreen, "OnKeyDown", new KeyEventArgs(Keys.Escape));
                Assert.False(box.objFullScreen.FullScreen);
                Assert.False(box.objFullScreen.Visible);
            }
            finally
            {
                box.Dispose();
            }
        }
        [Fact]
        public void BeforeAfterFrames_PlayInTimeOrder()
        {
            // A lesion image and its frames (<frame time>@<lesion time>), written out of time order.
            string strDir = Path.Combine(Path.GetTempPath(), "ris-lesion-frames-" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(strDir);
            string strLesion = Path.Combine(strDir, "1.0001.R1.P1.500_Type_A.L.2.png");
            new Bitmap(8, 8).Save(strLesion, ImageFormat.Png);
            // Times 507, 501, 509, 503, 505 after lesion time 500 are written unsorted; OrderBy on
            // the paths gives time order here because all times share three digits.
            string[] arrFrames = new[] { 507, 501, 509, 503, 505 }.Select(t => Path.Combine(strDir, "1.0001.R1.P1." + t + "@500.L.9.png")).ToArray();
            foreach (string strFrame in arrFrames) new Bitmap(8, 8).Save(strFrame, ImageFormat.Png);
            frmImageViewer frm = new frmImageViewer();
            try
            {
                frm.Show();
                frm.m_mthSetImagePath(strLesion);
                // Each thumbnail in panel_up keeps its frame path in Tag, so the tag sequence is
                // the play order.
                Assert.Equal(arrFrames.OrderBy(f => f), frm.Controls.Find("panel_up", true).Single().Controls.Cast<Control>().Select(c => (string)c.Tag));
            }
            finally
            {
                frm.Close();
                Directory.Delete(strDir, true);
            }
        }
        [Fact]
        public void ImageUID_NamesLesionTypesSimilarityAndSide()
        {
            // With the count left at 0 the UID is only the two parts joined by a dot, S.L.
            BUAnalysisResult result = new BUAnalysisResult { LessionRects = new Rect[BUAnalysisResult.MaxLessions], LessionTypes = new LessionType[BUAnalysisResult.MaxLessions] };
            Assert.Equal("S.L", clsAnalysisCommon.GenerateImageUID("S", "L", result));
            result.nLessionsCount = 2;
            result.LessionTypes[0] = LessionType.LESION_TYPE_A_SINGLE;
            result.LessionTypes[1] = LessionType.LESION_TYPE_C_CLUSTERED;
            result.nSimilarity = ImageSimilarity.FOCUS_SIMILAR;
            // Types A and C add _Type_AC after S, the focus-similar flag adds ._Similar, and the
            // side R ends it.
            Assert.Equal("S_Type_AC._Similar.R", clsAnalysisCommon.GenerateImageUID("S", "R", result));
        }
    }
}
