using System;
using System.Drawing;
using System.Windows.Forms;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.Opr.US_AI.Gui;
using Xunit;

namespace jalmeBex.Ris.Tests
{
    public class TrackRecordTests
    {
        [Fact]
        public void TrackButton_OpensTrackingWindow_WithRangesAndCameraFrames()
        {
            // The camera shows the frame of its folder: blocks of colour on a skin tone.
            string strDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ris-track-" + System.Diagnostics.Process.GetCurrentProcess().Id);
            System.IO.Directory.CreateDirectory(strDir);
            string strFrame = System.IO.Path.Combine(strDir, "frame.png");
            using (Bitmap bmp = new Bitmap(640, 480))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.FromArgb(200, 170, 150));
                g.FillEllipse(Brushes.Lime, 220, 140, 200, 200);
                g.FillRectangle(Brushes.Blue, 480, 0, 160, 120);
                bmp.Save(strFrame, System.Drawing.Imaging.ImageFormat.Png);
            }
            Environment.SetEnvironmentVariable("RIS_TRACK_FOLDER", strDir);
            frmBultrasoundWorkStation_sz frm = clsTestSession.Open<frmBultrasoundWorkStation_sz>();
            frmTrackRecord frmTR = null;
            try
            {
                clsUi.Click(frm.m_btnTrackRecord);
                frmTR = frm.m_objFrmTR;
                Assert.NotNull(frmTR);
                Assert.True(frmTR.Visible);
                Assert.Equal(frm.MdiParent, frmTR.MdiParent);
                // The HSV defaults held by the two range sliders.
                Assert.Equal(new[] { 141, 255, 46, 255 }, new[] { frmTR.SaturationLower, frmTR.SaturationUpper, frmTR.ValueLower, frmTR.ValueUpper });
                // A lower bound above the upper one is pulled back to it.
                frmTR.SaturationUpper = 200;
                frmTR.SaturationLower = 230;
                Assert.Equal(200, frmTR.SaturationLower);

                clsUi.Click(frmTR.Controls.Find("m_btnCameraSwitch", true)[0]);
                Assert.True(frmTR.CameraOpen);
                DateTime dtmEnd = DateTime.Now.AddSeconds(10);
                while (frmTR.CurrentImage == null && DateTime.Now < dtmEnd)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Assert.NotNull(frmTR.CurrentImage);
                using (Bitmap bmpFrame = new Bitmap(strFrame))
                    foreach (Point pt in new[] { new Point(5, 5), new Point(320, 240), new Point(600, 60), new Point(500, 300), new Point(639, 479) })
                        Assert.Equal(bmpFrame.GetPixel(pt.X, pt.Y).ToArgb(), ((Bitmap)frmTR.CurrentImage).GetPixel(pt.X, pt.Y).ToArgb());
                // A frame that the next one replaces on screen is released.
                Image objShown = frmTR.CurrentImage;
                Assert.True(clsUi.Wait(() => frmTR.CurrentImage != objShown, 5));
                Assert.ThrowsAny<ArgumentException>(() => objShown.Width);

                // A capture then saves the probe-position picture through the linked image box.
                clsUcl_ImageBoxBase objBox = (clsUcl_ImageBoxBase)frm.m_objUSBConvexProbeView ?? frm.m_objOKImgView ?? (clsUcl_ImageBoxBase)frm.m_objAIImageBox;
                Assert.Same(frmTR, objBox._FrmTracker);
                string strPath = System.IO.Path.GetTempFileName();
                Assert.True(objBox.m_blnSaveTrackImage("0", "1", null, strPath));
                // The saved picture is the clock picture as the camera library itself writes it.
                string strOwn = strPath + ".own.png";
                TrackRecord_SDK.SaveImage(strOwn, 0);
                using (Bitmap bmpSaved = new Bitmap(strPath))
                using (Bitmap bmpOwn = new Bitmap(strOwn))
                {
                    Assert.Equal(bmpOwn.Size, bmpSaved.Size);
                    for (int x = 0; x < bmpOwn.Width; x += 7)
                        Assert.Equal(bmpOwn.GetPixel(x, bmpOwn.Height / 2).ToArgb(), bmpSaved.GetPixel(x, bmpOwn.Height / 2).ToArgb());
                }
                System.IO.File.Delete(strPath);
                System.IO.File.Delete(strOwn);

                // Closing hides the window, out of the MDI parent, with the camera off.
                frmTR.Close();
                Assert.False(frmTR.Visible);
                Assert.Null(frmTR.MdiParent);
                Assert.False(frmTR.CameraOpen);
            }
            finally
            {
                if (frmTR != null) frmTR.CameraOpen = false;
                // The workstation refuses to close while the probe position waits for its save
                // timer; left open, its upload loop would go on into later tests.
                clsUi.Wait(() => { frm.Close(); return frm.IsDisposed; });
            }
        }

        [Fact]
        public void TrackImageWithoutProbePosition_CancelShowsItUnmarked()
        {
            frmBultrasoundWorkStation_sz frm = clsTestSession.Open<frmBultrasoundWorkStation_sz>();
            Timer timCancel = clsUi.m_timCloseMessageBoxes();
            try
            {
                // A tracking picture whose position record has no X: its prompt is answered Cancel.
                frm.m_strReportID = "T" + DateTime.Now.Ticks;
                string strKey = DateTime.Now.ToFileTimeUtc().ToString();
                string strFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "US.P001.3.0." + strKey + "_Type_3.png");
                using (Bitmap bmp = new Bitmap(360, 360))
                    bmp.Save(strFile, System.Drawing.Imaging.ImageFormat.Png);
                Assert.Equal(1, clsImageFileManager.m_lngSaveProbeSituationToDB(frm.m_strReportID, strKey.Substring(0, 18), 0, 120, 0));
                AIclsRISImageInfo objInfo = new AIclsRISImageInfo { m_strFileName = strFile, m_intImageType = 3, m_strImageUID = strKey };
                typeof(frmBultrasoundWorkStation_sz).GetMethod("Picture_MouseClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(frm, new object[] { new PictureBox { Tag = objInfo }, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                Assert.False(System.IO.File.Exists(strFile.Insert(strFile.Length - 4, "-bak")));
                Assert.NotEqual("m_tbpTrack", frm.m_ctcSupport.SelectedTab.Name);
            }
            finally
            {
                timCancel.Stop();
                frm.Close();
            }
        }
    }
}
