/*
 * Drives the printing of application reports through a print tool that clsGetPrintToolFactory
 * chooses from a form class name prefixed with "jalmeBex.". The single-record constructors hand
 * the record ID to that tool. The array constructor builds a PrintDocument and at once shows a
 * full-screen preview or prints. The document's BeginPrint, PrintPage and EndPrint events go
 * through the pdc_ handlers, which forward to the tool. m_intFormNO is the shared page counter: it
 * is reset at BeginPrint and advanced once per page until the last record.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using jalmeBex;
using jalmeBex.Opd.Register;
using jalmeBex.Pub.Utility;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public class clsApplyReportPrintServ
    {
        private string m_strFormFullName;
        private string m_strRecordID;
        private int m_intFormCount;
        private int m_intFormNO;
        private List<string> m_LstPrintImageID;
        public clsApplyReportPrintBase m_objPrintTool;
        private string[] m_strRID;

        /// <summary>
        /// Wraps an existing tool; m_strRID stays null, so pdc_PrintPage stops after one page.
        /// </summary>
        public clsApplyReportPrintServ(clsApplyReportPrintBase p_objPrintTool)
        {
            m_objPrintTool = p_objPrintTool;
        }

        /// <summary>
        /// Prefixes "jalmeBex." for the factory. For the three workstation forms the record ID is
        /// used as the patient ID, and the table is set to null, which still runs
        /// m_objGetDataStream.
        /// </summary>
        public clsApplyReportPrintServ(string p_strFormCLSName, string p_strRecordID)
        {
            m_strFormFullName = "jalmeBex." + p_strFormCLSName;
            m_objPrintTool = new clsGetPrintToolFactory().m_objGetARPrintTool(m_strFormFullName);
            m_strRecordID = p_strRecordID;
            if (p_strFormCLSName == "frmBultrasoundWorkStation" || p_strFormCLSName == "frmESWorkStation" || p_strFormCLSName == "frmPathologyWorkStation")
            {
                m_objPrintTool.m_StrPatientID = m_strRecordID;
                m_objPrintTool.m_DtbRecord = null;
            }
            else
            {
                m_mthSetPrintContent();
            }
        }

        /// <summary>
        /// As the two-argument constructor, and the image ID list reaches the tool only for the
        /// three workstation forms.
        /// </summary>
        public clsApplyReportPrintServ(string p_strFormCLSName, string p_strRecordID, List<string> p_lstPrintImageID)
        {
            m_strFormFullName = "jalmeBex." + p_strFormCLSName;
            m_objPrintTool = new clsGetPrintToolFactory().m_objGetARPrintTool(m_strFormFullName);
            m_strRecordID = p_strRecordID;
            m_LstPrintImageID = p_lstPrintImageID;
            if (p_strFormCLSName == "frmBultrasoundWorkStation" || p_strFormCLSName == "frmESWorkStation" || p_strFormCLSName == "frmPathologyWorkStation")
            {
                m_objPrintTool.m_StrPatientID = m_strRecordID;
                m_objPrintTool.m_LstPrintImageID = m_LstPrintImageID;
                m_objPrintTool.m_DtbRecord = null;
            }
            else
            {
                m_mthSetPrintContent();
            }
        }


        /// <summary>
        /// 操作工作站 预览打印和直接打印
        /// </summary>
        /// <param name="p_strFormCLSName"></param>
        /// <param name="p_strRecordIDArr"></param>
        /// <param name="blnIsDirectPrint"></param>
        public clsApplyReportPrintServ(string p_strFormCLSName, string[] p_strRecordIDArr, bool blnIsDirectPrint)
        {
            // An empty name returns before a tool is made, so m_objPrintTool stays null and the
            // handlers below do nothing.
            if (p_strFormCLSName == "") return;
            m_intFormNO = 0;
            m_intFormCount = p_strRecordIDArr.Length;
            m_strFormFullName = "jalmeBex." + p_strFormCLSName;
            m_strRID = p_strRecordIDArr;

            m_objPrintTool = new clsGetPrintToolFactory().m_objGetARPrintTool(m_strFormFullName);
            // The three handlers are hooked before printing starts, because Print and the preview
            // raise BeginPrint, PrintPage and EndPrint.
            PrintDocument document = new PrintDocument();
            document.BeginPrint += new PrintEventHandler(pdc_BeginPrint);
            document.EndPrint += new PrintEventHandler(pdc_EndPrint);
            document.PrintPage += new PrintPageEventHandler(pdc_PrintPage);
            if (!blnIsDirectPrint)
            {
                Screen Monitor = Screen.PrimaryScreen;
                PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
                printPreviewDialog.Document = document;
                printPreviewDialog.Bounds = Monitor.Bounds;

                // ShowDialog blocks, so the constructor returns only after the preview window is
                // closed.
                printPreviewDialog.ShowDialog();
            }
            else
            {
                document.Print();
            }

        }
        public void m_mthShowPreview()
        { }

        /// <summary>
        /// 单击打印按钮直接打印
        /// </summary>
        public void m_mthDirectPrint()
        {
            // Each call builds and prints a new document to the default printer.
            PrintDocument document = new PrintDocument();
            document.BeginPrint += new PrintEventHandler(pdc_BeginPrint);
            document.EndPrint += new PrintEventHandler(pdc_EndPrint);
            document.PrintPage += new PrintPageEventHandler(pdc_PrintPage);
            document.Print();
        }

        private void m_mthSetPrintContent()
        {

        }

        private void m_ppdPrintPreview_m_evtBeginPrint(object sender, PrintEventArgs e)
        {
            if (m_objPrintTool != null) m_objPrintTool.m_mthBeginprint(sender, e);
        }
        private void m_ppdPrintPreview_m_evtEndPrint(object sender, PrintEventArgs e)
        {
            if (m_objPrintTool != null) m_objPrintTool.m_mthEndPrint(sender, e);
        }
        private void m_ppdPrintPreview_m_evtPrintContent(object sender, PrintPageEventArgs e)
        {
            if (m_objPrintTool != null) m_objPrintTool.m_mthPrintContent(sender, e);
        }
        private void m_ppdPrintPreview_m_evtPrintFrame(object sender, PrintPageEventArgs e)
        {
            if (m_objPrintTool != null) m_objPrintTool.m_mthPrintFrame(sender, e);
        }

        internal void pdc_BeginPrint(object sender, PrintEventArgs e)
        {
            // Resetting here lets a second run of the same document, for example printing from the
            // preview, start again at the first record.
            m_intFormNO = 0;
            if (m_objPrintTool != null)
            {
                m_objPrintTool.m_mthBeginprint(sender, e);
            }
        }
        private void pdc_EndPrint(object sender, PrintEventArgs e)
        {
            if (m_objPrintTool != null) m_objPrintTool.m_mthEndPrint(sender, e);
        }

        internal void pdc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Scaling comes first so all of the tool's drawing on this page uses the adjusted
            // units.
            clsApplyReportPrintBase.m_mthScalePrintPage(e);
            try
            {
                if (m_strRID != null)
                {
                    // One page per record: m_intFormNO picks the record this page belongs to.
                    m_strRecordID = m_strRID[m_intFormNO];
                    m_mthSetPrintContent();
                }
                if (m_objPrintTool != null)
                {
                    m_objPrintTool.m_mthPrintContent(sender, e);
                    m_objPrintTool.m_mthPrintFrame(sender, e);
                    // With three records, pages for index 0 and 1 leave HasMorePages true and
                    // advance the counter; index 2 equals the count minus 1, so it ends the job.
                    e.HasMorePages = true;
                    if (m_intFormNO == m_intFormCount - 1 || m_strRID == null)
                    {
                        e.HasMorePages = false;
                        return;
                    }
                }
                // Reached only when more records remain, or when there is no tool, in which case
                // HasMorePages keeps its default of false.
                m_intFormNO++;
            }
            catch (Exception ex)
            {
                // Errors are written to the log instead of being thrown out of the print event.
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
        }
        /// <summary>
        /// Public wrappers let outside callers drive the handlers with a null sender.
        /// </summary>
        public void pdc_BeginPrint(PrintEventArgs e)
        {
            pdc_BeginPrint(null, e);
        }
        public void pdc_PrintPage(PrintPageEventArgs e)
        {
            pdc_PrintPage(null, e);
        }
        public void pdc_EndPrint(PrintEventArgs e)
        {
            pdc_EndPrint(null, e);
        }
    }
}
