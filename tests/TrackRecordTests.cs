using System;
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

                // A capture then saves the probe-position picture through the linked image box.
                clsUcl_ImageBoxBase objBox = (clsUcl_ImageBoxBase)frm.m_objUSBConvexProbeView ?? frm.m_objOKImgView ?? (clsUcl_ImageBoxBase)frm.m_objAIImageBox;
                Assert.Same(frmTR, objBox._FrmTracker);
                string strPath = System.IO.Path.GetTempFileName();
                Assert.True(objBox.m_blnSaveTrackImage("0", "1", null, strPath));
                using (System.Drawing.Image img = System.Drawing.Image.FromFile(strPath))
                    Assert.True(img.Width > 0);
                System.IO.File.Delete(strPath);
            }
            finally
            {
                if (frmTR != null) frmTR.CameraOpen = false;
                frm.Close();
            }
        }
    }
}
