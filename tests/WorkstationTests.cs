using System;
using System.Linq;
using System.Windows.Forms;
using jalmeBex.Ris.Opr.US_AI.Gui;
using Xunit;

namespace jalmeBex.Ris.Tests
{
    public class WorkstationTests
    {
        /// <summary>
        /// Waits, pumping the UI, until the condition holds (the lists fill on background workers).
        /// </summary>
        private static bool m_blnWait(Func<bool> p_fnCondition)
        {
            DateTime dtmEnd = DateTime.Now.AddSeconds(20);
            while (!p_fnCondition() && DateTime.Now < dtmEnd)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return p_fnCondition();
        }

        [Fact]
        public void Open_LoadRunsToItsEnd_WithListsTemplatesAndLeftPanel()
        {
            frmBultrasoundWorkStation_sz frm = clsTestSession.Open<frmBultrasoundWorkStation_sz>();
            try
            {
                // The last steps of Load: the retrial timer and the report parameters.
                Assert.True(frm.m_timCheck.Enabled);
                Assert.Equal(8, frm.m_dicAIReportorParams.Count);
                Assert.Equal("01", frm.m_strBSTypeID);
                // The seeded request fills the request list, the seeded template set the tree.
                Assert.True(m_blnWait(() => frm.lsvApplyList.Items.Cast<ListViewItem>().Any(i => i.SubItems[3].Text == "王女士")));
                Assert.True(m_blnWait(() => frm.m_trvTemplate.Nodes.Count > 0));
                // The left panel's tabs and the quadrant buttons that Part5 lays out.
                Assert.Equal(frm.m_ctcSupport, frm.m_tbpLesion.Parent);
                Assert.Equal(frm.panel_track, frm.btn_L1.Parent);
                Assert.Equal(frm.m_tlpBtnG_64, frm.m_btnAnalysis.Parent);
            }
            finally
            {
                frm.Close();
            }
        }
    }
}
