/*
 * Drives the ultrasound workstation as a user would: most tests open it through
 * clsTestSession.Open, press its controls through clsUi, and then check control state or read rows
 * back with clsDbHelper. Tests that seed rows first delete them by a fixed report ID or patient
 * name, so a rerun starts from the same state. Tests whose steps show message boxes start
 * clsUi.m_timCloseMessageBoxes before acting and stop it in finally, before the window closes. Two
 * private helpers fill in a new report and tell whether any image box is capturing or analysing.
 * The last test calls the report-list query service directly, without the window.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using jalmeBex.Ris.Opr.US_AI.Gui;
using Xunit;

namespace jalmeBex.Ris.Tests
{
    public class WorkstationTests
    {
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
                Assert.True(clsUi.Wait(() => frm.lsvApplyList.Items.Cast<ListViewItem>().Any(i => i.SubItems[3].Text == "王女士")));
                // Both lists fill on background workers, so these checks poll with clsUi.Wait,
                // which defaults to 20 seconds, instead of asserting at once.
                Assert.True(clsUi.Wait(() => frm.m_trvTemplate.Nodes.Count > 0));
                // The left panel's tabs and the quadrant buttons that InitializeLeftPanelTabs lays out.
                Assert.Equal(frm.m_ctcSupport, frm.m_tbpLesion.Parent);
                Assert.Equal(frm.panel_track, frm.btn_L1.Parent);
                Assert.Equal(frm.m_tlpBtnG_64, frm.m_btnAnalysis.Parent);
            }
            finally
            {
                frm.Close();
            }
        }

        [Fact]
        public void FindAndAudit_CommittedReportIsFoundByCardThenAudited()
        {
            // The row is seeded with status 1 and a card number unique to this test, so the search
            // below finds exactly this report.
            jalmeBex.Base.Global.Data.clsDbHelper.Execute("delete from t_ris_usreport where reportid_chr = 'TAUDIT01'");
            jalmeBex.Base.Global.Data.clsDbHelper.Execute("insert into t_ris_usreport (reportid_chr, hospitalid_chr, otherid_vchr, status_int, patientcardid_chr, patientname_vchr, sex_vchr, applydate_dat, checkdate_dat, reportdate_dat) values ('TAUDIT01', '0001', 'USTAUDIT01', 1, 'CARD-AUDIT', '审核甲', '女', now(), now(), now())");
            frmBultrasoundWorkStation_sz frm = clsTestSession.Open<frmBultrasoundWorkStation_sz>();
            try
            {
                clsUi.Click(frm.m_btnFind);
                frm.frmFind.m_txtCardID.Text = "CARD-AUDIT";
                clsUi.Click(frm.frmFind.m_btnFind);
                // Single also asserts that exactly one finished report matches the card.
                ListViewItem objItem = frm.lsvFinishList.Items.Cast<ListViewItem>().Single();
                Assert.Equal("TAUDIT01", ((jalmeBex.Ris.ValueObject.clsUltraSoundReport)objItem.Tag).m_strReportID);
                // Reading Handle creates the list's native window if it has none yet, so the
                // handle exists before the item is selected.
                Assert.NotEqual(IntPtr.Zero, frm.lsvFinishList.Handle);
                objItem.Selected = true;
                // The click handler is called directly, with a null sender and empty arguments,
                // after the item has been selected.
                frm.lsvFinishList_Click(null, EventArgs.Empty);
                clsUi.Click(frm.m_btnAudit);
                // Auditing moves the seeded report from status 1 to status 2.
                Assert.Equal(2, Convert.ToInt32(jalmeBex.Base.Global.Data.clsDbHelper.Scalar("select status_int from t_ris_usreport where reportid_chr = 'TAUDIT01'")));
            }
            finally
            {
                frm.Close();
            }
        }

        [Fact]
        public void NewReportSave_AtZeroCredits_LeavesConnectAnalysisAndProbeModelsOff()
        {
            // Removing earlier rows for this name lets the count below see only the save made in
            // this run.
            jalmeBex.Base.Global.Data.clsDbHelper.Execute("delete from t_ris_usreport where patientname_vchr = '扣次甲'");
            frmBultrasoundWorkStation_sz frm = clsTestSession.Open<frmBultrasoundWorkStation_sz>();
            Timer timOK = clsUi.m_timCloseMessageBoxes();
            try
            {
                // 开始分析 on the unsaved new report saves it first; the equipment was queried
                // (a hover on the region box), so only the lockout keeps it from analysing.
                m_mthNewReport(frm, "扣次甲");
                clsUi.Raise(frm.m_cboImageRegion, "OnMouseEnter", EventArgs.Empty);
                clsUi.Click(frm.m_btnAnalysis);
                // Scalar returns a boxed object, so the expected value must be the long 1L; a
                // boxed int 1 would not equal a boxed long.
                Assert.Equal(1L, jalmeBex.Base.Global.Data.clsDbHelper.Scalar("select count(*) from t_ris_usreport where patientname_vchr = '扣次甲'"));
                Assert.False(frm.m_btnConnect.Enabled);
                Assert.False(frm.m_btnAnalysis.Enabled);
                Assert.True(frm.m_btnSave.Enabled);
                Assert.False(m_blnLive(frm));
                // No probe model goes live either (each chosen once, the saved default last, as other tests start from it).
                int intDefault = frm.m_cboBSModel.SelectedIndex, intCount = frm.m_cboBSModel.Items.Count;
                for (int i = 1; i <= intCount; i++)
                {
                    // Stepping the index by the modulus visits each model once and ends on the
                    // default, e.g. with 3 models and default 1 it selects 2, 0, then 1.
                    frm.m_cboBSModel.SelectedIndex = (intDefault + i) % intCount;
                    Application.DoEvents();
                    // The model's text is the failure message, so a failing run names the model
                    // that went live.
                    Assert.False(m_blnLive(frm), frm.m_cboBSModel.Text);
                }
            }
            finally
            {
                timOK.Stop();
                frm.Close();
            }
        }

        [Fact]
        public void Credits_NewReportsSaveTakesOne_ItsResaveNone()
        {
            jalmeBex.Base.Global.Data.clsDbHelper.Execute("delete from t_ris_usreport where patientname_vchr = '扣次乙'");
            // Ten pre-recharge records give hospital 0001 credits for this test, and finally
            // deletes them so other tests keep their zero-credit state.
            jalmeBex.Base.ObjectGenerator.clsServiceProxyFactory.Create<jalmeBex.Ris.Base.Utility_AI.Gui.Inf_clsRisUtilityQuerySvc>().m_lngAddPreRechargeRecords("0001", 10);
            // Each save that spends a credit adds a row to t_ris_prerecharge_used, so the credits
            // spent are counted as rows there.
            Func<long> fnUsed = () => Convert.ToInt64(jalmeBex.Base.Global.Data.clsDbHelper.Scalar("select count(*) from t_ris_prerecharge_used where hospitalid_chr = '0001'"));
            frmBultrasoundWorkStation_sz frm = clsTestSession.Open<frmBultrasoundWorkStation_sz>();
            Timer timOK = clsUi.m_timCloseMessageBoxes();
            try
            {
                // The baseline is read after the window has opened, so only the two saves below
                // count.
                long lngUsed = fnUsed();
                m_mthNewReport(frm, "扣次乙");
                clsUi.Click(frm.m_btnSave);
                Assert.Equal(lngUsed + 1, fnUsed());
                clsUi.Click(frm.m_btnSave);
                // Saving the same report again must not take a second credit.
                Assert.Equal(lngUsed + 1, fnUsed());
            }
            finally
            {
                timOK.Stop();
                frm.Close();
                jalmeBex.Base.Global.Data.clsDbHelper.Execute("delete from t_ris_prerecharge where hospitalid_chr = '0001'");
            }
        }

        [Fact]
        public void CommonValue_InsertsAtTheCaretOfTheFindingsBoxThatHadTheFocus()
        {
            frmBultrasoundWorkStation_sz frm = clsTestSession.Open<frmBultrasoundWorkStation_sz>();
            // Deleting before inserting leaves exactly one common value with this text for the
            // signed-in employee, so FindStringExact finds a single row.
            jalmeBex.Base.Global.Data.clsDbHelper.Execute("delete from t_ris_commonvalue where content_vchr = '未见异常回声'");
            jalmeBex.Base.Global.Data.clsDbHelper.Execute("insert into t_ris_commonvalue (empid_chr, content_vchr, hospitalid_chr) values (?, '未见异常回声', '0001')",
                jalmeBex.Base.Global.Info.clsGlobalValueTool.m_ObjGlobalEmployee.m_strEMPID_CHR);
            jalmeBex.Ris.Base.Utility_AI.Gui.frmCommonTemplate_AI frmTem = null;
            Timer timOK = clsUi.m_timCloseMessageBoxes();
            try
            {
                // The findings box is clicked, then 常用值模板 opened from its menu.
                frm.m_ctcMain.SelectTab("m_tbpPatientInfo");
                frm.m_txtPatholoySaw.Text = "左乳：。";
                frm.m_txtPatholoySaw.Focus();
                // The caret at 3 sits between "：" and "。" in "左乳：。", so the inserted value lands
                // before the full stop.
                frm.m_txtPatholoySaw.SelectionStart = 3;
                frm.menuItem5.PerformClick();
                // Single asserts that opening the menu item left exactly one common-template
                // window open.
                frmTem = Application.OpenForms.OfType<jalmeBex.Ris.Base.Utility_AI.Gui.frmCommonTemplate_AI>().Single();
                ListBox lstValue = frmTem.Controls.OfType<ListBox>().Single();
                lstValue.SelectedIndex = lstValue.FindStringExact("未见异常回声");
                // The insert button is found by its text among the buttons of the template
                // window's single panel.
                clsUi.Click(frmTem.Controls.OfType<Panel>().Single().Controls.OfType<Button>().Single(b => b.Text == "插入"));
                Assert.Equal("左乳：未见异常回声。", frm.m_txtPatholoySaw.Text);
            }
            finally
            {
                timOK.Stop();
                if (frmTem != null) frmTem.Close();
                frm.Close();
            }
        }

        [Fact]
        public void NewReport_CardAndApplyIDStopAtTheirLength_ButBackspacePasses()
        {
            frmBultrasoundWorkStation_sz frm = clsTestSession.Open<frmBultrasoundWorkStation_sz>();
            Timer timOK = clsUi.m_timCloseMessageBoxes();
            try
            {
                clsUi.Click(frm.m_btnNew);
                foreach (TextBox txt in new[] { frm.m_txtCardID, frm.m_txtApplyID })
                {
                    // Each box is filled to its limit: 18 characters for the card and 20 for the
                    // apply ID.
                    txt.Text = new string('1', txt == frm.m_txtCardID ? 18 : 20);
                    KeyPressEventArgs objDigit = new KeyPressEventArgs('2'), objBack = new KeyPressEventArgs('\b');
                    clsUi.Raise(txt, "OnKeyPress", objDigit);
                    clsUi.Raise(txt, "OnKeyPress", objBack);
                    // At the limit another digit is marked Handled, which drops the key, while
                    // backspace passes so the user can still delete.
                    Assert.True(objDigit.Handled, txt.Name);
                    Assert.False(objBack.Handled, txt.Name);
                }
            }
            finally
            {
                timOK.Stop();
                frm.Close();
            }
        }

        [Fact]
        public void AutoSave_SwitchedOffThenOn_SavesAgain()
        {
            frmBultrasoundWorkStation_sz frm = clsTestSession.Open<frmBultrasoundWorkStation_sz>();
            try
            {
                // While off, the save timer only counts what waits; once on again, its next tick saves.
                frm._AutoSave = false;
                // The label text is polled because the save timer updates it on its own ticks.
                Assert.True(clsUi.Wait(() => frm.label_Save.Text.EndsWith("个数据待保存"), 10));
                frm._AutoSave = true;
                Assert.True(clsUi.Wait(() => frm.label_Save.Text == "数据已全部保存", 10));
            }
            finally
            {
                frm.Close();
            }
        }

        /// <summary>
        /// Clicks New and fills in the patient fields; it does not save, and callers choose the
        /// button that saves.
        /// </summary>
        private static void m_mthNewReport(frmBultrasoundWorkStation_sz frm, string p_strName)
        {
            clsUi.Click(frm.m_btnNew);
            frm.m_txtName.Text = p_strName;
            frm.m_txtAge.Text = "40岁";
            frm.m_txtCardID.Text = "0000900001";
            frm.m_txtCheckPart.Text = "乳腺";
            frm.m_txtDept.Text = "超声科";
            frm.m_txtApplyDoctor.Text = "张医生";
        }

        /// <summary>
        /// True when any of the three image boxes is capturing or analysing; null boxes are
        /// skipped.
        /// </summary>
        private static bool m_blnLive(frmBultrasoundWorkStation_sz frm)
        {
            return new jalmeBex.Ris.Base.Utility_AI.Gui.clsUcl_ImageBoxBase[] { frm.m_objOKImgView, frm.m_objUSBConvexProbeView, frm.m_objAIImageBox }
                .Any(v => v != null && (v.CaptureStatus || v.AnalysisStatus));
        }

        [Fact]
        public void Statistics_ReportListTakesTheTabsConditionOnItsColumnNames()
        {
            jalmeBex.Base.Global.Data.clsDbHelper.Execute("delete from t_ris_usreport where reportid_chr = 'TSTAT01'");
            // The row stores its name and telephone in the _vchr columns, with status 2.
            jalmeBex.Base.Global.Data.clsDbHelper.Execute("insert into t_ris_usreport (reportid_chr, hospitalid_chr, otherid_vchr, status_int, patientname_vchr, telephone_vchr, reportdate_dat) values ('TSTAT01', '0001', 'USTSTAT01', 2, '统计甲', '13512340009', now())");
            Inf_clsBultrasoundWorkStationQuerySvc objSvc = jalmeBex.Base.ObjectGenerator.clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            System.Collections.Generic.List<jalmeBex.Ris.ValueObject.clsUltraSoundReport> lstReport;
            // The condition names the _chr columns and uses the parameters in order; "%1234000%"
            // matches the stored 13512340009, and the call returns the count of reports it found.
            Assert.Equal(1, objSvc.m_lngGetReportList(" 1=1 and t.status_int in (1,2) and ( t.patientname_chr like ? and t.telephone_chr like ? )", new System.Collections.Generic.List<object> { "%统计甲%", "%1234000%" }, "0001", out lstReport));
            Assert.Equal("TSTAT01", lstReport.Single().m_strReportID);
            // The seeded report has status 2, so a condition limited to status 0 returns no
            // report.
            Assert.Equal(0, objSvc.m_lngGetReportList(" 1=1 and t.status_int in (0) and ( t.otherid_chr like ? )", new System.Collections.Generic.List<object> { "%USTSTAT01%" }, "0001", out lstReport));
        }
    }
}
