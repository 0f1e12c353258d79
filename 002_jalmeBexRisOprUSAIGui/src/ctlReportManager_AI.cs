// 用于列表形式管理超声AI统计报告
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using jalmeBex;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;
using System.Threading;
using System.Drawing.Imaging;
using jalmeBex.Base.Global.Info;
using System.Collections;
using jalmeBex.Base.ObjectGenerator;
using System.Data;
using jalmeBex.Pub.Utility;

using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.Base.Utility_AI.Gui.Manager;


using jalmeBex.Pub.Utility;



namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// 超声AI统计报告列表控件，用于查询、筛选和导出报告。
    /// </summary>
    public partial class ctlReportManager_AI : UserControl
    {
        /// <summary>
        /// 临时变量，存储图片的有效区域，避免每张图片都重从配置文件重读
        /// </summary>
        private string m_strValidRect = string.Empty;
        /// <summary>
        /// Set on every m_mthFind from the "AI20" system parameter of the current hospital, and
        /// true only when that value is "1". While it is false, CalcBIRADSAndGenerateInfo drops
        /// each lesion entry containing "HP", and any image left empty. Such images then count
        /// toward neither the lesion count, the image count nor the BI-RADS sort.
        /// </summary>
        private bool m_blnShowHP = false;
        /// <summary>
        /// Joins the text conditions inside the single parenthesised group built by
        /// m_strGetQueryText. It is appended with no spaces around it. That works because each
        /// condition fragment ends with a space and the next one begins with one.
        /// </summary>
        private string m_strOrAnd = "and";
        /// <summary>
        /// Pixel-to-millimetre factor that is passed to CalcBIRADSAndGenerateInfo and written into
        /// the export sheet name. It holds 20.0 until the first query, then
        /// clsImageFileManager.SelectedEquivalent. The per-report overrides for known image sizes
        /// change only the method's parameter copy, never this field.
        /// </summary>
        private float m_fPix2mm = 20.0f;
        /// <summary>
        /// A single sorter is shared by all reports of a query. CalcBIRADSAndGenerateInfo feeds it,
        /// reads its left, right and fallback grades, then calls Refresh before the next report
        /// uses it. Any new reads of its values must stay between SortBIRADS and Refresh.
        /// </summary>
        private jalmeBex.Ris.Opr.US_AI.Gui.Controller.BIRADSController sorter = new Controller.BIRADSController();

        /// <summary>
        /// 当前类别查询到的结果集
        /// </summary>
        List<clsAIUltraSoundReport> m_lstReport = new List<clsAIUltraSoundReport>();

        /// <summary>
        /// 定义检查查询对象选定事件
        /// </summary>
        public event m_delegateSelectedReport m_eventSelectedReport;
        /// <summary>
        /// 定义检查查询对象选定事件的委托
        /// </summary>
        /// <param name="objReport">选中的报告</param>
        public delegate void m_delegateSelectedReport(clsAIUltraSoundReport objReport);

        public ctlReportManager_AI()
        {
            InitializeComponent();

            //日期防呆
            dtpBeginDate.Value = dtpBeginDateCheck.Value = DateTime.Now.AddDays(-1);
            // Both ranges get the same defaults, yesterday through now. The apply-date pickers
            // stay disabled from the designer until their checkbox is ticked. The check-date
            // checkbox starts ticked, so that range is active on a first query.
            dtpEndDate.Value = dtpEndDateCheck.Value = DateTime.Now;
        }

        /// <summary>
        /// Shared CheckedChanged handler for both date checkboxes. It picks which date pair to
        /// enable by the control's Name, so renaming either checkbox in the designer must be
        /// matched in the case labels.
        /// </summary>
        void ckb_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox ckb = (CheckBox)sender;
            switch (ckb.Name)
            {
                case "ckb_applayDate":
                    dtpBeginDate.Enabled = ckb.Checked;
                    dtpEndDate.Enabled = ckb.Checked;
                    break;
                case "ckb_ckeckDate":
                    dtpBeginDateCheck.Enabled = ckb.Checked;
                    dtpEndDateCheck.Enabled = ckb.Checked;
                    break;
            }
        }

        /// <summary>
        /// 获取查询Sql
        /// </summary>
        /// <returns></returns>
        private string m_strGetQueryText(out List<object> p_lstParam)
        {
            // Builds a WHERE fragment with positional "?" placeholders. Values go into p_lstParam
            // in the same order the placeholders appear: apply dates, check dates, name, phone,
            // ultrasound number, report ID. Reordering any block means moving its text and its
            // parameter together.
            p_lstParam = new List<object>();
            string strQueryText = string.Empty;
            List<int> lstAppStatus = new List<int>();
            // Status codes 0, 1 and 2 come from the saved, committed and audited checkboxes. With
            // all three ticked this yields "and t.status_int in (0,1,2) ". With none ticked no
            // status condition is added, so every status matches.
            if (m_cboSaved.Checked) { lstAppStatus.Add(0); }
            if (m_cboCommited.Checked) { lstAppStatus.Add(1); }
            if (m_cboAudited.Checked) { lstAppStatus.Add(2); }
            if (lstAppStatus.Count > 0)
            {
                strQueryText += "and t.status_int in (" + string.Join(",", lstAppStatus.ToArray()) + ") ";
            }

            if (ckb_applayDate.Checked)
            {
                // The time of day on the pickers is discarded. A begin day D1 and end day D2
                // become "D1 00:00:00" and "D2 23:59:59", so both whole days are included. Both
                // date ranges can be active at once and are then combined with "and".
                strQueryText += "and t.applydate_dat between to_date(?, 'yyyy-MM-dd hh24:mi:ss') and to_date(?, 'yyyy-MM-dd hh24:mi:ss') ";
                 p_lstParam.Add(dtpBeginDate.Value.ToString("yyyy-MM-dd 00:00:00"));
                 p_lstParam.Add(dtpEndDate.Value.ToString("yyyy-MM-dd 23:59:59"));
            }

            if (ckb_ckeckDate.Checked)
            {
                strQueryText += "and t.checkdate_dat between to_date(?, 'yyyy-MM-dd hh24:mi:ss') and to_date(?, 'yyyy-MM-dd hh24:mi:ss') ";
                 p_lstParam.Add(dtpBeginDateCheck.Value.ToString("yyyy-MM-dd 00:00:00"));
                 p_lstParam.Add(dtpEndDateCheck.Value.ToString("yyyy-MM-dd 23:59:59"));
            }

            // Each non-blank text box adds a substring match ("%text%"), and all of them go into
            // one parenthesised group. With name "A" and phone "138" the group is " and (
            // t.patientname_chr like ? and t.telephone_chr like ? )", with parameters "%A%" and
            // "%138%".
            StringBuilder strCondition = new StringBuilder();
            if (!string.IsNullOrEmpty(txtBox_patientname.Text.Trim()))
            {
                if (strCondition.Length <= 0)
                { 
                    strCondition.Append( " and (");
                }
              else
                {
                strCondition.Append( m_strOrAnd);
                }
                strCondition.Append(" t.patientname_chr like ? ");
                p_lstParam.Add("%" + txtBox_patientname.Text.Trim()  + "%");
            }
            if (!string.IsNullOrEmpty(txtBox_PhoneNumber.Text.Trim()))
            {
                if (strCondition.Length <= 0)
                {
                    strCondition.Append(" and (");
                }
                else
                {
                    strCondition.Append(m_strOrAnd);
                }
                p_lstParam.Add("%" + txtBox_PhoneNumber.Text.Trim() + "%");
                strCondition.Append(" t.telephone_chr like ? ");
            }
            if (!string.IsNullOrEmpty(txtBox_otherID.Text.Trim()))
            {
                if (strCondition.Length <= 0)
                {
                    strCondition.Append(" and (");
                }
                else
                {
                    strCondition.Append(m_strOrAnd);
                }
                strCondition.Append(" t.otherid_chr like ? ");
                p_lstParam.Add("%" + txtBox_otherID.Text.Trim() + "%");
            }
            if (!string.IsNullOrEmpty(txtBox_reportID.Text.Trim()))
            {
                if (strCondition.Length <= 0)
                {
                    strCondition.Append(" and (");
                }
                else
                {
                    strCondition.Append(m_strOrAnd);
                }
                   p_lstParam.Add("%" + txtBox_reportID.Text.Trim() + "%");
                strCondition.Append(" t.reportid_chr like ? ");
            }
            // The group is opened only when at least one text condition exists, so the closing
            // parenthesis is added under the same condition.
            if (strCondition.Length > 0 && strCondition.ToString().Contains("("))
            {
                strCondition.Append(")");
            }
            strQueryText += strCondition.ToString();
            // Every fragment starts with "and", so " 1=1 " is put in front to give a valid
            // condition. An empty result stays empty, and btn_Find_Click treats that as no
            // condition given.
            if(!string.IsNullOrWhiteSpace(strQueryText))
                strQueryText = " 1=1 " + strQueryText;
            return strQueryText;
        }

        /// <summary>
        /// 按条件统计查询报告
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Find_Click(object sender, EventArgs e)
        {
            List<object> p_lstParam = new List<object>();
            string strQueryText = m_strGetQueryText(out p_lstParam);
            // The result is empty only when no status box, date box or text box contributes. Since
            // the status boxes start ticked, this happens only after they are all cleared.
            if (string.IsNullOrEmpty(strQueryText))
            {
                MessageTip.ShowWarning("请至少填写一个条件进行查询");
                return;
            }

            // The service query, lesion analysis and list filling all run inside the
            // waiting-dialog callback. The parameter list built above is captured and passed
            // through unchanged.
            WaittingUI.WaittingForWork("正在查询, 请稍候……", (x) =>
            {
                 m_mthFind(strQueryText, p_lstParam);
            });
        
        }

        private void btn_GenerateReport_Click(object sender, EventArgs e)
        {

        }

        private void btn_Export_Click(object sender, EventArgs e)
        {
            // The note carries the factor from the last query. Before any query it reads "
            // 换算系数:20". The per-image-size overrides in CalcBIRADSAndGenerateInfo do not reach it.
            string strNote = string.Format(" 换算系数:{0}", m_fPix2mm);
            // Exports what the list view currently shows, so the filter checkboxes also limit the
            // exported rows.
            m_mthExcel(listView_AIRecord, strNote);
        }
        

        /// <summary>
        /// 按条件查找Report
        /// </summary>
        public void m_mthFind(string strSqlCase, List<object>lstParam)
        {
            // The cached results are cleared first. A failed or empty service call therefore
            // leaves nothing for the filter checkboxes to show again.
            m_lstReport.Clear();
            // Scale, equipment rectangle and HP flag are refreshed on every query, before any
            // report is analysed, because CalcBIRADSAndGenerateInfo reads all three.
            m_fPix2mm = (float)clsImageFileManager.SelectedEquivalent;

           
            m_strValidRect =  clsAIEquipmentManager.SelectedEquipment.m_strValidRect;


            string strParam = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI20", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            // A blank parameter counts as "0", so HP entries are hidden unless the parameter is
            // exactly "1".
            if (string.IsNullOrWhiteSpace(strParam)) strParam = "0";
            m_blnShowHP = strParam == "1" ? true : false;


            listView_AIRecord.Items.Clear();

            Inf_clsBultrasoundWorkStationQuerySvc proxy = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            List<jalmeBex.Ris.ValueObject.clsUltraSoundReport> p_lstReport = new List<jalmeBex.Ris.ValueObject.clsUltraSoundReport>();
            // Lesion analysis runs only when the service returns a positive value. Otherwise the
            // list view stays empty and no message is shown.
            if (proxy.m_lngGetReportList(strSqlCase, lstParam, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out p_lstReport) > 0)
            {
                m_mthGetLesionInfo(p_lstReport);
            }
        }
        /// <summary>
        /// 填充List控件
        /// </summary>
        /// <param name="p_lstReport"></param>
        private void m_mthFillControls(List<clsAIUltraSoundReport> p_lstReport)
        {
            // Rebuilds all rows from scratch. The subitem order below must match the designer's 20
            // columns. m_mthCreateExcelDataSet reads subitems by index, so inserting or moving one
            // also shifts the export.
            listView_AIRecord.Items.Clear();
            if (p_lstReport == null) return;
            ListViewItem lsvItem = null;
            int intNo = 1;
            listView_AIRecord.BeginUpdate();
            foreach (clsAIUltraSoundReport oblReport in p_lstReport)
            {
                // Row numbers run 1, 2, 3… over the filtered list, so they change whenever a
                // filter box is toggled.
                lsvItem = new ListViewItem(intNo.ToString(), 0);
                lsvItem.SubItems.Add(oblReport.m_strOtherID);
                // Report ID and patient ID fill zero-width columns. They are hidden but kept so
                // the column indexes stay aligned.
                lsvItem.SubItems.Add(oblReport.m_strReportID);
                lsvItem.SubItems.Add(oblReport.m_strPatientID);
                lsvItem.SubItems.Add(oblReport.m_strPatientName);
                lsvItem.SubItems.Add(oblReport.m_strTelephone);
                lsvItem.SubItems.Add(oblReport.m_strAge);
                lsvItem.SubItems.Add(oblReport.m_dtmCheckDate.ToString("yyyy/MM/dd HH:mm:ss"));
                lsvItem.SubItems.Add(string.Format("BI-RADS {0}", oblReport.m_intLeftBIRADS));
                lsvItem.SubItems.Add(string.Format("BI-RADS {0}", oblReport.m_intRightBIRADS));
                lsvItem.SubItems.Add(string.Format("BI-RADS {0}", oblReport.m_intLeftBIRADS_AI));
                lsvItem.SubItems.Add(string.Format("BI-RADS {0}", oblReport.m_intRightBIRADS_AI));

                // A value of -1 means no manual grade and is shown as "未选". The AI columns have no
                // such case because their grades default to 1.
                string strLeftM = oblReport.m_intLeftBIRADS_M == -1 ? "未选" :  string.Format("BI-RADS {0}", oblReport.m_intLeftBIRADS_M);

                lsvItem.SubItems.Add(strLeftM);

                string strRightM = oblReport.m_intRightBIRADS_M == -1 ? "未选" : string.Format("BI-RADS {0}", oblReport.m_intRightBIRADS_M);
                lsvItem.SubItems.Add(strRightM);

                // Image and lesion counts also fill zero-width columns and are not exported.
                lsvItem.SubItems.Add(string.Format("{0}", oblReport.m_intImageCount));
                lsvItem.SubItems.Add(string.Format("{0}", oblReport.m_intLesionCount));
                lsvItem.SubItems.Add(oblReport.m_strLesionType ?? "");
                lsvItem.SubItems.Add(oblReport.m_strAuditStatus ?? "");
                lsvItem.SubItems.Add(oblReport.m_strUltrasoundFindings ?? "");
                lsvItem.SubItems.Add(oblReport.m_strUltrasoundPrompts ?? "");


                // The report object stored in Tag is what listView_AIRecord_DoubleClick passes to
                // m_eventSelectedReport.
                lsvItem.Tag = oblReport;
                listView_AIRecord.Items.Add(lsvItem);
                intNo++;
            }
            listView_AIRecord.EndUpdate();
        }

        private void m_mthGetLesionInfo(List<jalmeBex.Ris.ValueObject.clsUltraSoundReport> p_lstReport)
        {
            
            // Turns each service row into a clsAIUltraSoundReport with AI and manual grades,
            // counts, lesion text and audit status, and stores it in m_lstReport. The filter
            // checkboxes are applied once, after the loop.
            if (p_lstReport == null || p_lstReport.Count == 0) return;
            int intskipCount = 0;
            foreach(var item in p_lstReport)
            {
                string strReportID = item.m_strReportID;
                
                int intLeftBIRADS_AI;
                int intRightBIRADS_AI;

                int intLeftBIRADS_M;
                int intRightBIRADS_M;

                int intLesionCount;
                int intImageCount;

                string strLesionType;
                bool blnHasFP;
                int intRes = CalcBIRADSAndGenerateInfo(strReportID, m_fPix2mm, out intLeftBIRADS_AI, out intRightBIRADS_AI, out intLeftBIRADS_M, out intRightBIRADS_M, out intLesionCount, out intImageCount, out strLesionType,
                    out blnHasFP);

                // A result of 2 skips the report and counts it in intskipCount. Results 0 and 1
                // both produce a row. With 0, the row keeps the defaults from
                // CalcBIRADSAndGenerateInfo: AI grade 1 on both sides, manual -1 and no lesions.
                if (intRes == 2)
                {
                    intskipCount++;
                    continue;
                }
                else
                {
                    clsAIUltraSoundReport oblReport = new clsAIUltraSoundReport(item);
                    oblReport.m_intLeftBIRADS_AI = intLeftBIRADS_AI; oblReport.m_intRightBIRADS_AI = intRightBIRADS_AI;
                    oblReport.m_intLeftBIRADS_M = intLeftBIRADS_M; oblReport.m_intRightBIRADS_M = intRightBIRADS_M;

                    // The combined grade prefers the manual grade for each side. Left AI 3 with
                    // manual -1 gives 3; with manual 4 it gives 4.
                    if(intLeftBIRADS_M != -1)
                        oblReport.m_intLeftBIRADS = intLeftBIRADS_M;
                    else
                        oblReport.m_intLeftBIRADS = intLeftBIRADS_AI;


                    if (intRightBIRADS_M != -1)
                        oblReport.m_intRightBIRADS = intRightBIRADS_M;
                    else
                        oblReport.m_intRightBIRADS = intRightBIRADS_AI;

                    // The report is marked audited when it already has findings text, when any
                    // kept image had a CLS_NO entry, or when the lesion text names one of the four
                    // listed lesion kinds. Otherwise a result of 1 marks it unaudited, and a
                    // result of 0 leaves the status as constructed.
                    if (!string.IsNullOrWhiteSpace(item.m_strUltrasoundFindings) || blnHasFP || strLesionType.Contains("结节") || strLesionType.Contains("增生") || strLesionType.Contains("导管扩张") || strLesionType.Contains("纤维腺瘤"))
                        oblReport.m_strAuditStatus = "已审核";
                    else
                    {
                        if (intRes == 1) oblReport.m_strAuditStatus = "未审核";
                    }


                    
                   string strAge = item.m_strAge;
                    // Keeps digits only, so an age text such as "45岁" becomes "45".
                    strAge = System.Text.RegularExpressions.Regex.Replace(strAge, @"[^0-9]+", ""); ;
                    oblReport.m_strAge = strAge;


                    oblReport.m_intLesionCount = intLesionCount; oblReport.m_intImageCount = intImageCount;

                    // The placeholder text is set after the audit check, so it cannot affect the
                    // audit status above.
                    if (string.IsNullOrWhiteSpace(strLesionType))
                        strLesionType = "AI未见明显异常";
                    oblReport.m_strLesionType = strLesionType;
                    m_lstReport.Add(oblReport);
                }




            }

            m_mthFilterList();
        }

        private void m_mthFilterList()
        {
            // With no cached reports it returns without touching the list view; m_mthFind has
            // already cleared it in that case.
            if (m_lstReport.Count == 0) return;
            List<clsAIUltraSoundReport> lstFilterResult = new List<clsAIUltraSoundReport>();
            // Starts from every cached report. The grade list comes from the six BI-RADS boxes,
            // and each branch below narrows the query by source (AI, manual or both) and by side.
            IEnumerable<clsAIUltraSoundReport> query = from m in m_lstReport where true select m;

            List<int> lstBIRADS = new List<int>();
            if (chkFilter_BIRADS1.Checked) lstBIRADS.Add(1);
            if (chkFilter_BIRADS2.Checked) lstBIRADS.Add(2);
            if (chkFilter_BIRADS3.Checked) lstBIRADS.Add(3);
            if (chkFilter_BIRADS4.Checked) lstBIRADS.Add(4);
            if (chkFilter_BIRADS5.Checked) lstBIRADS.Add(5);
            if (chkFilter_BIRADS6.Checked) lstBIRADS.Add(6);
            // A report passes if any selected grade matches any chosen source on any chosen side.
            // Example: left AI 2, left manual 4, only BI-RADS 4 ticked, both sources and left
            // only; it passes through the manual grade. A manual -1 never matches because the list
            // holds only 1 to 6.
            if (chkFilter_AI.Checked && chkFilter_M.Checked)
            {

                if (chkFilter_Left.Checked && chkFilter_Right.Checked)
                {
                    query = query.Where(m => lstBIRADS.Contains(m.m_intLeftBIRADS_AI) || lstBIRADS.Contains(m.m_intLeftBIRADS_M) ||
                        lstBIRADS.Contains(m.m_intRightBIRADS_AI) || lstBIRADS.Contains(m.m_intRightBIRADS_M));
                }
                else if (chkFilter_Left.Checked)
                {
                    query = query.Where(m => lstBIRADS.Contains(m.m_intLeftBIRADS_AI) || lstBIRADS.Contains(m.m_intLeftBIRADS_M));
                }
                else if (chkFilter_Right.Checked)
                {
                    query = query.Where(m => lstBIRADS.Contains(m.m_intRightBIRADS_AI) || lstBIRADS.Contains(m.m_intRightBIRADS_M));
                }
                else
                {
                    // With a source ticked but neither side ticked, nothing is shown.
                    query = query.Where(m => false);
                }
            }

            else if (chkFilter_AI.Checked)
            {
                if (chkFilter_Left.Checked && chkFilter_Right.Checked)
                {
                    query = query.Where(m => lstBIRADS.Contains(m.m_intLeftBIRADS_AI) || lstBIRADS.Contains(m.m_intRightBIRADS_AI));
                }
                else if (chkFilter_Left.Checked)
                {
                    query = query.Where(m => lstBIRADS.Contains(m.m_intLeftBIRADS_AI));
                }
                else if (chkFilter_Right.Checked)
                {
                    query = query.Where(m => lstBIRADS.Contains(m.m_intRightBIRADS_AI));
                }
                else
                {
                    query = query.Where(m => false);
                }
            }
            else if (chkFilter_M.Checked)
            {
                if (chkFilter_Left.Checked && chkFilter_Right.Checked)
                {
                    query = query.Where(m => lstBIRADS.Contains(m.m_intLeftBIRADS_M) || lstBIRADS.Contains(m.m_intRightBIRADS_M));
                }
                else if (chkFilter_Left.Checked)
                {
                    query = query.Where(m => lstBIRADS.Contains(m.m_intLeftBIRADS_M));
                }
                else if (chkFilter_Right.Checked)
                {
                    query = query.Where(m =>lstBIRADS.Contains(m.m_intRightBIRADS_M));
                }
                else
                {
                    query = query.Where(m => false);
                }
            }
           

            // When neither AI nor manual is ticked, no Where is added. Every cached report is then
            // shown, whatever the grade and side boxes say.
            this.m_mthFillControls(query.ToList());
        }



        /// <summary>
        /// Returns 1 when the lesion lookup returned exactly 1 and at least one image kept a lesion
        /// entry after HP filtering. In that case the out values hold the sorter's grades, the
        /// manual grades, the counts and the lesion text. Otherwise it returns 0 with the defaults
        /// set below.
        /// </summary>
        public int CalcBIRADSAndGenerateInfo(string strReportID, float fPix2mm, out int intLeftBIRADS_AI, out int intRightBIRADS_AI, out int intLeftBIRADS_M, out int intRightBIRADS_M, out int intLesionCount, out int intImageCount,
            out string strLesionType, out bool blnHasFP)
        {
            // Defaults used when no lesion data is found: AI grade 1 per side, manual -1, zero
            // counts and empty lesion text.
            intLeftBIRADS_AI = 1;
            intRightBIRADS_AI = 1;
            intLeftBIRADS_M = -1;
            intRightBIRADS_M = -1;


            intLesionCount = 0;
            intImageCount = 0;
            strLesionType = "";
            blnHasFP = false;
            long lngRes = clsImageFileManager.m_lngGetReportLesion(strReportID, out DataTable dtbResult);
            List<string> strLesionList = new List<string>();
            List<string> strFileNameList = new List<string>();
            List<string> strValidRectList = new List<string>();
            if (lngRes > 0 && dtbResult != null && dtbResult.Rows.Count > 0)// 有病灶记录
            {
                
                foreach (DataRow dr in dtbResult.Rows) // 遍历每张图片结果
                {
                    var strifHP = "";
                    // Each row is one image, and its lesion column holds ';'-separated entries.
                    // Kept entries stay in their original order and are rejoined, each followed by
                    // ';'.
                    string strRes = dr["lesionsrect_vchr"] == DBNull.Value ? "" : dr["lesionsrect_vchr"].ToString();
                    var strlist = strRes.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    // When HP is hidden, an image whose only entry contains "HP" is skipped
                    // outright. With several entries, each "HP" entry is dropped, and the image is
                    // skipped only if nothing remains.
                    if(strlist.Length == 1 && !m_blnShowHP &&  strlist[0].Contains("HP"))
                    {
                        continue;
                    }

                    foreach (var item in strlist)
                    {
                        if (!m_blnShowHP && item.Contains("HP"))
                        {
                            continue;
                        }

                        strifHP += item+";";
                    }

                    if (string.IsNullOrWhiteSpace(strifHP))
                    {
                        continue;
                    }
                    

                    // The three lists grow together for each kept image, so index i in each list
                    // refers to the same image.
                    strLesionList.Add(strifHP);

                    strFileNameList.Add(dr["filename_vchr"] == DBNull.Value ? "" : dr["filename_vchr"].ToString());
                    strValidRectList.Add(dr["validrect_vchr"] == DBNull.Value ? "" : dr["validrect_vchr"].ToString());
                }

                if (strLesionList == null || strFileNameList == null || strValidRectList == null)
                {
                    return 0;
                }

                else if (lngRes == 1 && strLesionList.Count > 0)
                {
                   
                    // Only the first kept image's valid rectangle is read. Its fields are space
                    // separated, and indexes 1 to 4 are taken as x, y, width and height; with fewer
                    // than five fields the cached equipment rectangle ("x y w h", no tag) is used,
                    // or zeros when that is missing too. For example, "0 240
                    // 20 800 600" gives the size key "240,20," and the far corner (1040, 620).
                    string strValidRectValue = strValidRectList[0];
                    string[] strValidRectAray = strValidRectValue.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (strValidRectAray.Length < 5)
                        strValidRectAray = ("r " + m_strValidRect).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (strValidRectAray.Length < 5)
                        strValidRectAray = new string[] { "r", "0", "0", "0", "0" };

                    string szSourceImageSize = string.Format("{0},{1},", int.Parse(strValidRectAray[1]), int.Parse(strValidRectAray[2]));

                 
                    int ledge_up_right_x = int.Parse(strValidRectAray[1]);
                    int ledge_up_right_y = int.Parse(strValidRectAray[2]);
                    int ledge_down_left_x = int.Parse(strValidRectAray[1]) + int.Parse(strValidRectAray[3]);
                    int ledge_down_left_y = int.Parse(strValidRectAray[2]) + int.Parse(strValidRectAray[4]);


                    // Counts every entry except CLS_NO and CLS_GLDZS ones; a CLS_NO entry only
                    // sets blnHasFP. The first space-separated token picks the lesion text, and
                    // unlisted tags still count without adding text. Text repeats for each
                    // occurrence, so two CLS_CT entries give "囊肿,囊肿,".
                    foreach (var item in strLesionList)
                    {
                        string[] resArray = item.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (var res in resArray)
                        {
                            if (res.Contains("CLS_NO"))
                            {
                                blnHasFP = true;
                            }
                            else if (res.Contains("CLS_GLDZS"))
                            {
                                continue;
                            }
                            else
                            {
                                intLesionCount = intLesionCount + 1;
                                string[] strlArray = res.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                switch (strlArray[0])
                                {
                                    case "CLS_MT":
                                        strLesionType = strLesionType + "恶性肿块,";
                                        break;
                                    case "CLS_LG":
                                        strLesionType = strLesionType + "淋巴结,";
                                        break;
                                    case "CLS_BT":
                                        strLesionType = strLesionType + "肿块,";
                                        break;
                                    case "CLS_CT":
                                        strLesionType = strLesionType + "囊肿,";
                                        break;
                                    // Reached only when HP entries are shown, since otherwise they
                                    // were removed above.
                                    case "CLS_HP":
                                        strLesionType = strLesionType + "增生,";
                                        break;
                                    case "CLS_TP":
                                        strLesionType = strLesionType + "其他真阳性,";
                                        break;
                                    case "CLS_JJ":
                                        strLesionType = strLesionType + "结节,";
                                        break;
                                    case "CLS_XWXL":
                                        strLesionType = strLesionType + "纤维腺瘤,";
                                        break;
                                    case "CLS_DGKZ":
                                        strLesionType = strLesionType + "导管扩张,";
                                        break;
                                    case "CLS_YX":
                                        strLesionType = strLesionType + "炎性,";
                                        break;

                                }
                            }

                        }
                    }

                    // Overrides the factor for this report only, when the size key contains one of
                    // two offsets. Contains matches substrings, so "1240,20," would also match the
                    // first offset. When both match, the second assignment wins.
                    if (szSourceImageSize.Contains("240,20")) fPix2mm = 20.48f;
                    if (szSourceImageSize.Contains("370,110")) fPix2mm = 22.10f;


                    // The sorter receives the kept images' entries and file names in matching
                    // order.
                    sorter.SortBIRADS(strLesionList, strFileNameList, fPix2mm);

                    intLeftBIRADS_AI = sorter.LeftBIRADS;
                    intRightBIRADS_AI = sorter.RightBIRADS;
                    // When both sides come out as 1 but the sorter holds entries in any of its old
                    // grade 2 to 5 lists, both sides take its single OldBIRADS value.
                    if (intLeftBIRADS_AI == 1 && intRightBIRADS_AI == 1 && (sorter.oldBIRADS2.Count > 0 || sorter.oldBIRADS3.Count > 0 || sorter.oldBIRADS4.Count > 0 || sorter.oldBIRADS5.Count > 0))
                    {
                        intLeftBIRADS_AI = sorter.OldBIRADS;
                        intRightBIRADS_AI = sorter.OldBIRADS;
                    }
                    sorter.Refresh();

                    // Counts kept images only, not every row returned by the lookup.
                    intImageCount = strFileNameList.Count;

                    // The manual grades are copied as the call returns them.
                    lngRes = clsImageFileManager.m_lngGetManualBIRADSFromDB(strReportID, out int intLeftValue, out int intRightValue);

                    intLeftBIRADS_M = intLeftValue;
                    intRightBIRADS_M = intRightValue;


                    // Adds 20 ms for each report that reaches this point, so 500 such reports
                    // spend at least 10 seconds here.
                    Thread.Sleep(20);

                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            else//若病灶数量为0，进行判断
            {
                return 0;
            }
        }

        #region Excel处理
        /// <summary>
        /// 将当前报告列表导出为Excel
        /// </summary>
        /// <param name="p_objLsv">当前报告列表</param>
        public void m_mthExcel(ListView p_objLsv, string strNote)
        {
            // When the list view is empty it shows a message and exports nothing. Otherwise the
            // result of clsExcelExporterNPOI.m_mthExport decides which message is shown.
            if (!(p_objLsv.Items.Count > 0))
            {
                MessageBox.Show("无导出数据！");
            }
            else
            {
                DataSet p_objDst = new DataSet();
                p_objDst = this.m_mthCreateExcelDataSet(p_objLsv, strNote);

                clsExcelExporterNPOI oblExcelExport = new clsExcelExporterNPOI();
                oblExcelExport.DataSource = p_objDst;
                bool blnExportRes = oblExcelExport.m_mthExport();

                if (blnExportRes)
                {
                    MessageBox.Show("导出成功！");
                }
                else
                {
                    MessageBox.Show("导出失败！");
                }
            }
        }

        /// <summary>
        /// 将当前报告列表中的数据转换为可导出为Excel的数据表
        /// </summary>
        /// <param name="p_objLsv">当前报告列表</param>
        /// <returns>可导出为Excel的数据表</returns>
        public DataSet m_mthCreateExcelDataSet(ListView p_objLsv, string strNote)
        {
            // Copies each list row into the export table by subitem index: 0, 1, 4 to 13 and 16 to
            // 19. Report ID, patient ID, image count and lesion count (indexes 2, 3, 14 and 15)
            // are left out. Columns are looked up by name, so the names must match
            // m_mthCreateExcelTable exactly.
            DataTable p_objTab = m_mthCreateExcelTable(strNote);
            DataRow p_objRow;
            for (int i = 0; i < p_objLsv.Items.Count; i++)
            {
                p_objRow = p_objTab.NewRow();

                p_objRow["序号"] = p_objLsv.Items[i].Text.Trim();
                p_objRow["超声号"] = p_objLsv.Items[i].SubItems[1].Text.Trim();
                p_objRow["姓名"] = p_objLsv.Items[i].SubItems[4].Text.Trim();
                p_objRow["手机号码"] = p_objLsv.Items[i].SubItems[5].Text.Trim();
                p_objRow["年龄"] = p_objLsv.Items[i].SubItems[6].Text.Trim();
                p_objRow["检查时间"] = p_objLsv.Items[i].SubItems[7].Text.Trim();
                p_objRow["左乳BI-RADS"] = p_objLsv.Items[i].SubItems[8].Text.Trim();
                p_objRow["右乳BI-RADS"] = p_objLsv.Items[i].SubItems[9].Text.Trim();
                p_objRow["AI左乳BI-RADS"] = p_objLsv.Items[i].SubItems[10].Text.Trim();
                p_objRow["AI右乳BI-RADS"] = p_objLsv.Items[i].SubItems[11].Text.Trim();
                p_objRow["专家左乳BI-RADS"] = p_objLsv.Items[i].SubItems[12].Text.Trim();
                p_objRow["专家右乳BI-RADS"] = p_objLsv.Items[i].SubItems[13].Text.Trim();
                p_objRow["病灶类型"] = p_objLsv.Items[i].SubItems[16].Text.Trim();
                p_objRow["审核状态"] = p_objLsv.Items[i].SubItems[17].Text.Trim();
                p_objRow["超声所见"] = p_objLsv.Items[i].SubItems[18].Text.Trim();
                p_objRow["超声提示"] = p_objLsv.Items[i].SubItems[19].Text.Trim();
               
                p_objTab.Rows.Add(p_objRow);
            }
            DataSet p_objDst = new DataSet();
            p_objDst.Tables.Add(p_objTab);

            return p_objDst;
        }

        /// <summary>
        /// 创建一个空的数据表，列结构与导出结构相同
        /// </summary>
        /// <returns>空的数据表</returns>
        private DataTable m_mthCreateExcelTable(string strNote)
        {
            // The table name carries the note, so " 换算系数:20" gives "AI统计报表- 换算系数:20". Its 16
            // columns follow the order used when filling export rows.
            DataTable p_objTab = new DataTable("AI统计报表-" + strNote);
            DataColumn p_objCol = new DataColumn("序号");
            p_objTab.Columns.Add(p_objCol);
            p_objCol = new DataColumn("超声号");
            p_objTab.Columns.Add(p_objCol);
            p_objCol = new DataColumn("姓名");
            p_objTab.Columns.Add(p_objCol);
            p_objCol = new DataColumn("手机号码");
            p_objTab.Columns.Add(p_objCol);
            p_objCol = new DataColumn("年龄");
            p_objTab.Columns.Add(p_objCol);
            p_objCol = new DataColumn("检查时间");
            p_objTab.Columns.Add(p_objCol);
            p_objCol = new DataColumn("左乳BI-RADS");
            p_objTab.Columns.Add(p_objCol);
            p_objCol = new DataColumn("右乳BI-RADS");
            p_objTab.Columns.Add(p_objCol);
            p_objCol = new DataColumn("AI左乳BI-RADS");
            p_objTab.Columns.Add(p_objCol);
            p_objCol = new DataColumn("AI右乳BI-RADS");
            p_objTab.Columns.Add(p_objCol);
            p_objCol = new DataColumn("专家左乳BI-RADS");
            p_objTab.Columns.Add(p_objCol);
            p_objCol = new DataColumn("专家右乳BI-RADS");
            p_objTab.Columns.Add(p_objCol);
            p_objCol = new DataColumn("病灶类型");
            p_objTab.Columns.Add(p_objCol);
            p_objCol = new DataColumn("审核状态");
            p_objTab.Columns.Add(p_objCol);
            p_objCol = new DataColumn("超声所见");
            p_objTab.Columns.Add(p_objCol);
            p_objCol = new DataColumn("超声提示");
            p_objTab.Columns.Add(p_objCol);

            return p_objTab;
        }
        #endregion

        /// <summary>
        /// All filter checkboxes share this handler. It re-filters the cached results without
        /// running a new query.
        /// </summary>
        private void chkFilter_Left_CheckedChanged(object sender, EventArgs e)
        {
            this.m_mthFilterList();
        }

        private void listView_AIRecord_DoubleClick(object sender, EventArgs e)
        {
            // MultiSelect is off, so the first selected item is the only one.
            if (listView_AIRecord.SelectedItems.Count == 0) return;

            clsAIUltraSoundReport oblReport = (clsAIUltraSoundReport)(listView_AIRecord.SelectedItems[0].Tag);

            // Nothing happens when the event has no subscribers.
            if (m_eventSelectedReport != null)
            {
                this.m_eventSelectedReport(oblReport);
            }
        }
    }
}
