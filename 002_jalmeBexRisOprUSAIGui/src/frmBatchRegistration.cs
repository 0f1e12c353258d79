/*
 * Loads a roster from an Excel workbook into a grid and registers each valid row as an outpatient
 * breast ultrasound exam, either one row from its button cell or all rows from the batch button.
 * The open button runs ParsingInfo, which hands the first worksheet to WorksheetToTable to fill
 * the grid. Clicks then go to m_mthRegistion, which calls m_blnCheckNewRegistion and
 * mthIDCardToAge before calling the services. m_blnHasFile gates the grid click handlers.
 * m_lstReport keeps each created report so a later row click can show its numbers. The borderless
 * form is dragged by its title panel through Win32 messages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using jalmeBex;
using OfficeOpenXml;

using Ris.Base.Common;
using jalmeBex.Base.Global.Info;
using jalmeBex.Base.ObjectGenerator;
using jalmeBex.Base.ValueObject;
using jalmeBex.Pub.Template.Gui;
using jalmeBex.Pub.Utility;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class frmBatchRegistration : Form
    {
        /// <summary>
        /// Releases the mouse capture so the following caption message can start a window drag.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// Posts a window message; panel_title_MouseDown uses it to fake a caption click.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Win32 non-client left-button-down message.
        /// </summary>
        const int WM_NCLBUTTONDOWN = 0XA1;
        /// <summary>
        /// Win32 hit-test code for the caption area, so Windows moves the window as if its title
        /// bar were pressed.
        /// </summary>
        const int HTCAPTION = 2;

        /// <summary>
        /// True only while the grid holds rows from a successfully read file. It is set before
        /// parsing and cleared on a read failure or an empty sheet. An early return for a wrong
        /// extension leaves it true over an empty grid.
        /// </summary>
        bool m_blnHasFile = false;

        /// <summary>
        /// The workstation that opened this window, when one is handed in. No hidden workstation is
        /// made for it: an unloaded one has no controller, and its thumbnail timer then fails.
        /// </summary>
        private frmBultrasoundWorkStation_sz m_frmParent = null;

        /// <summary>
        /// Reports created in this window's lifetime, matched later by ID card number in
        /// dgv_roster_Click.
        /// </summary>
        List<clsUltraSoundReport> m_lstReport = new List<clsUltraSoundReport>();
        /// <summary>
        /// One search control is reused for every duplicate lookup. Its phone or ID property is set
        /// just before each search.
        /// </summary>
        jalmeBex.Ris.Base.Utility_AI.Gui.clsUcl_PatientInfoSearch clsUclPatientInfo = new jalmeBex.Ris.Base.Utility_AI.Gui.clsUcl_PatientInfoSearch(); //绑定身份证和手机号

        /// <summary>
        /// Leaves m_frmParent null.
        /// </summary>
        public frmBatchRegistration()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Keeps the workstation that opened the window.
        /// </summary>
        public frmBatchRegistration(frmBultrasoundWorkStation_sz frmParent)
        {
            this.InitializeComponent();
            this.m_blnHasFile = false;
            this.m_frmParent = frmParent;
        }

        /// <summary>
        /// Picks an Excel file and fills the grid from it. A cancelled dialog leaves the grid and
        /// the file flag as they were, apart from the flag being cleared first.
        /// </summary>
        private void btn_OpenExcel_Click(object sender, EventArgs e)
        {
            this.m_blnHasFile = false;
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            ofd.Title = "选择[.xlxs]或[.xls]文件";
            ofd.Filter = "Excel文件|*.xlsx;*.xls";
            if (DialogResult.OK == ofd.ShowDialog())
            {
                // The grid must be empty before WorksheetToTable runs, because it writes cells by
                // absolute index starting at row 0.
                this.dgv_roster.Rows.Clear();

                string filePath = ofd.FileName;
                this.m_blnHasFile = true;

                try
                {
                    this.ParsingInfo(filePath);
                }
                catch (Exception ex)
                {
                    // A partly filled grid is cleared so no half-read roster can be registered.
                    this.dgv_roster.Rows.Clear();
                    this.m_blnHasFile = false;
                    m_mthShowMsg("无法读取该文件：" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Reads the workbook with EPPlus. Only the worksheet at index 1 reaches the grid.
        /// </summary>
        private void ParsingInfo(string p_strFilePath)
        {
            // The extension test ignores case.
            if (!p_strFilePath.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) && !p_strFilePath.EndsWith(".xls", StringComparison.OrdinalIgnoreCase))
                return;

            FileInfo newFile = new FileInfo(p_strFilePath);
            using (ExcelPackage package = new ExcelPackage(newFile))
            {
                ExcelWorkbook workBook = package.Workbook;
                // A workbook with no worksheets adds no rows.
                if (workBook != null && workBook.Worksheets != null && workBook.Worksheets.Count > 0)
                {
                    int worksheetCount = workBook.Worksheets.Count - 1;
                    for (int iCounter = 0; iCounter < worksheetCount; iCounter++)
                    {
                        TabPage page = new TabPage(workBook.Worksheets[iCounter + 1].Name);
                    }

                    ExcelWorksheet worksheet = workBook.Worksheets[1];
                    this.WorksheetToTable(worksheet);
                }
            }
        }

        /// <summary>
        /// Copies the sheet cell by cell into the grid. The grid gets one row per sheet row from
        /// row 1, so a heading row in the sheet also becomes a grid row.
        /// </summary>
        private void WorksheetToTable(ExcelWorksheet worksheet)
        {
            // An empty sheet has no dimension. The flag is cleared so clicks do nothing.
            if (worksheet.Dimension == null)
            {
                this.m_blnHasFile = false;
                return;
            }
            int numberOfRows = worksheet.Dimension.End.Row;
            // Columns are capped at the grid's six columns. For example, a sheet ending at row 30
            // and column H gives 30 rows with columns A to F copied.
            int numberOfColums = Math.Min(worksheet.Dimension.End.Column, this.dgv_roster.Columns.Count);

            this.dgv_roster.Rows.Add(numberOfRows);
            for (int i = 1; i <= numberOfRows; i++)
            {
                for (int j = 1; j <= numberOfColums; j++)
                {
                    // Empty cells become "" rather than null, so the later Value.ToString() calls
                    // always get a string.
                    string str = "";
                    object cellValue = worksheet.Cells[i, j].Value;
                    if (cellValue != null)
                        str = cellValue.ToString();
                    this.dgv_roster[j - 1, i - 1].Value = str;
                }

                // Column 4 is the button column. Whatever sheet column E held is overwritten with
                // the button caption, which m_mthRegistion checks against "已登记".
                this.dgv_roster[4, i - 1].Value = "登记";
            }
        }

        /// <summary>
        /// Numbers each row header from 1. For example, row index 0 gives "1", because the "###"
        /// format prints nothing for 0.
        /// </summary>
        private void dgv_roster_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            e.Row.HeaderCell.Value = string.Format(string.Format("{0:###}{1}", 0, e.Row.Index + 1));
        }

        private void dgv_roster_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column index -1 is the row header and row index -1 is the column header.
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
                return;

            if (!this.m_blnHasFile)
                return;

            DataGridView dgv = sender as DataGridView;

            // Only the button column registers. Clicks elsewhere only go to dgv_roster_Click.
            if (dgv.Columns[e.ColumnIndex].Name == "colm_Registion")
            {
                // Registers the grid's current row rather than e.RowIndex.
                m_mthRegistion(dgv_roster.CurrentRow.Index);
            }

        }

        /// <summary>
        /// Returns true only when the name is not blank and neither the phone nor the ID card
        /// number is already bound to a patient. The phone is searched first, so a row matching on
        /// both reports only the phone. Blank phone or ID values skip their search.
        /// </summary>
        private bool m_blnCheckNewRegistion(string p_strName, string p_strTel, string p_strIDCard)
        {

            if (string.IsNullOrEmpty(p_strName.Trim()))
            {
                m_mthShowMsg("新建诊疗卡前请填好姓名信息");
                return false;
            }

            if (!string.IsNullOrEmpty(p_strTel.Trim()))
            {
                this.clsUclPatientInfo.PatMobile = p_strTel;
                this.clsUclPatientInfo.m_mthGetPatientInfo();
                if (this.clsUclPatientInfo.RowsCount > 0)
                {
                    // Only the first match's name is shown, even when the search returns several
                    // rows.
                    DataTable p_dtResult = this.clsUclPatientInfo.m_dgvData.DataSource as DataTable;
                    string PatientName = p_dtResult.Rows[0]["patientname"].ToString();
                    string message = p_strTel + " 手机号已经登记绑定：" + PatientName + "，" +
                                         "\r\n可通过以下任意方式为其创建新检查单：" +
                                         "\r\n    1) 查找记录并打开，再点【复用】按钮生成新单；" +
                                         "\r\n    2) 在手机号输入框按回车，关联信息生成新单。";
                    m_mthShowMsg(message);
                    return false;
                }
            }

            if (!string.IsNullOrEmpty(p_strIDCard.Trim()))
            {
                this.clsUclPatientInfo.IDCard = p_strIDCard.Trim();
                this.clsUclPatientInfo.m_mthGetPatientInfo();
                if (this.clsUclPatientInfo.RowsCount > 0)
                {
                    DataTable p_dtResult = this.clsUclPatientInfo.m_dgvData.DataSource as DataTable;
                    string PatientName = p_dtResult.Rows[0]["patientname"].ToString();
                    string message = p_strIDCard + " 身份证号已经登记绑定：" + PatientName + "，" +
                                         "\r\n可通过以下任意方式为其创建新检查单：" +
                                         "\r\n    1) 查找并打开记录，再点【复用】按钮生成新单；" +
                                         "\r\n    2) 在身份证输入框按回车，关联信息生成新单。";
                    m_mthShowMsg(message);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Shows the message modally. During a batch run the loop waits until each message is
        /// closed.
        /// </summary>
        private void m_mthShowMsg(string msg)
        {
            AIMessageBox aimsgbox = new AIMessageBox();
            aimsgbox.m_mthSetMessage(msg);
            aimsgbox.ShowDialog();
        }

        /// <summary>
        /// Registers one grid row as an outpatient breast ultrasound exam. The steps run in this
        /// order: length checks, the "已登记" check, the phone/ID duplicate check, the ultrasound
        /// number, a new patient card, patient info, then the report. Any early return leaves the
        /// row showing "登记", with no message except from the duplicate check, ID validation or a missing service.
        /// </summary>
        private void m_mthRegistion(int p_intRowIndex)
        {
            // Every cell read below is a string set by WorksheetToTable, so ToString does not meet
            // null for copied columns.
            int rowIndex = p_intRowIndex;

            string strName = this.dgv_roster.Rows[rowIndex].Cells["colm_Name"].Value.ToString();
            string strPhone = this.dgv_roster.Rows[rowIndex].Cells["colm_Phone"].Value.ToString();
            // Rows with a phone shorter than 11 characters or an ID shorter than 18 are skipped
            // silently. A 15-digit ID, though accepted by mthIDCardToAge, never gets that far.
            if (strPhone.Length < 11)
                return;
            string strIDCard = this.dgv_roster.Rows[rowIndex].Cells["colm_ID"].Value.ToString();
            if (strIDCard.Length < 18)
                return;
            string strAge = this.dgv_roster.Rows[rowIndex].Cells["colm_age"].Value.ToString();

            // Fills the hidden info box with the row's values, one per line.
            this.richTxtBox_Info.ResetText();
            this.richTxtBox_Info.AppendText(strName + "\n");
            this.richTxtBox_Info.AppendText(strPhone + "\n");
            this.richTxtBox_Info.AppendText(strIDCard + "\n");
            this.richTxtBox_Info.AppendText(strAge + "\n");

            string strRstCol = this.dgv_roster.Rows[rowIndex].Cells["colm_Registion"].Value.ToString();
            // A row marked by an earlier success is skipped, so a second batch run does not
            // register it again.
            if (strRstCol == "已登记")
                return;


            if (!m_blnCheckNewRegistion(strName, strPhone, strIDCard))
                return;


            //增加号
            Inf_clsBultrasoundWorkStationSvc m_svcBultraSoundStationSvc = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
            if (m_svcBultraSoundStationSvc == null)
            {
                MessageTip.ShowWarning("获取中间件失败，请联系管理员重新注册中间件", 800);
                return;
            }
            long m_lngOutAffectedRows = -1;
            string p_strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
            string p_strMaxID = string.Empty;
            //增加号
            Inf_clsBultrasoundWorkStationQuerySvc m_svcBultraSoundStationQuerySvc = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            if (m_svcBultraSoundStationQuerySvc == null)
            {
                MessageTip.ShowWarning("获取中间件失败，请联系管理员重新注册中间件", 800);
                return;
            }
            // Gets the next ultrasound number. A zero count or a blank number ends the method with
            // no message.
            m_lngOutAffectedRows = m_svcBultraSoundStationQuerySvc.m_lngGetBultraSoundID(p_strHospitalID, out p_strMaxID);
            if (m_lngOutAffectedRows > 0 && !string.IsNullOrWhiteSpace(p_strMaxID))
            {

                Ris.ValueObject.clsUltraSoundReport p_objPatient = new Ris.ValueObject.clsUltraSoundReport();//门诊超声
                p_objPatient.m_strHospitalID = p_strHospitalID;
                p_objPatient.m_strOtherID = p_strMaxID;
                p_objPatient.m_dtmApplyDate = DateTime.Now;
                // The check date is left at its minimum value, while the apply and report dates
                // are now.
                p_objPatient.m_dtmCheckDate = DateTime.MinValue;
                p_objPatient.m_dtmReportDate = DateTime.Now;
                p_objPatient.m_strDepName = "乳腺科";
                p_objPatient.m_strCheckPart = "乳腺";
                p_objPatient.m_strSourceType = "门诊";

                //新窗口
                p_objPatient.m_strPatientName = strName; //姓名
                p_objPatient.m_strTelephone = strPhone; //电话号码
                p_objPatient.m_strIDCard = strIDCard; //身份证号
                string p_strAge = string.Empty;
                string p_strSex = string.Empty;
                DateTime p_dtBirth;
                // For an ID that fails validation, the row is not registered.
                if (!mthIDCardToAge(strIDCard, out p_strAge, out p_strSex, out p_dtBirth))
                    return;
                // The second out value of mthIDCardToAge holds the computed age text, not a birth
                // date.
                p_objPatient.m_strAge = p_strAge;
                p_objPatient.m_strSex = p_strSex;

                //申请医生和报告医生同为当前用户，创建新患者时医生帐号已固化
                string strEmpID = clsGlobalValueTool.m_ObjGlobalEmployee.m_strEMPID_CHR;//工号 2010-04-20
                string strApplyDr = clsGlobalValueTool.m_ObjGlobalEmployee.m_strLASTNAME_VCHR; //申请医生
                p_objPatient.m_strApplyDoctor = strApplyDr;
                p_objPatient.m_strApplyDoctorID = strEmpID;
                p_objPatient.m_strReportDoctor = strApplyDr;
                p_objPatient.m_strReportDoctorID = strEmpID;

                //预新建诊疗卡（各医院目前保存与否的条件已固定）
                Opd.Register.Gui.clsController_Patient svc_clsCtl_PatientReg = new Opd.Register.Gui.clsController_Patient();
                string p_out_strNewPatientID = null;
                // Creates a patient card from the row. An empty returned ID stops registration
                // here, after the ultrasound number was already fetched.
                svc_clsCtl_PatientReg.m_lngQuickAddNewPatient(strEmpID,
                                                          strPhone, strIDCard, strName, p_strSex, p_dtBirth,
                                                          ref p_out_strNewPatientID);
                svc_clsCtl_PatientReg = null;
                if (string.IsNullOrEmpty(p_out_strNewPatientID))
                    return;


                //新建诊疗卡后，加载患者信息
                clsPatientInfo_Value floPatientValue;
                // Reloads the new patient to get the patient ID that is separate from the card ID.
                // A null result stops registration.
                m_lngOutAffectedRows = m_svcBultraSoundStationQuerySvc.m_lngGetPatientInfo("", p_out_strNewPatientID, out floPatientValue, p_strHospitalID);
                if (floPatientValue == null)
                    return;
                p_objPatient.m_strPatientCardID = p_out_strNewPatientID;
                p_objPatient.m_strPatientID = floPatientValue.m_StrPatientID;


                string p_strUolID = string.Empty;

                
                bool m_blnCheckReportInfo = true;
                // The YanCheng derived version passes false for the report-info check.
                if (clsGlobalValueTool.m_blnDeriveVersionChecking(jalmeBex.Base.Global.Data.enmDeriveVersion.YanCheng))
                {
                    m_blnCheckReportInfo = false;
                }

                m_lngOutAffectedRows = m_svcBultraSoundStationSvc.m_lngAddNew(p_objPatient, out p_strUolID, m_blnCheckReportInfo);
                // Only a positive count marks success. On any other count the row keeps "登记" and
                // nothing is recorded.
                if (m_lngOutAffectedRows > 0)
                {
                    p_objPatient.m_strReportID = p_strUolID;

                    m_lstReport.Add(p_objPatient);

                    this.label_BUID.Text = p_strMaxID;  //超声号
                    this.label_ReportID.Text = p_strUolID;

                    // The red "已登记" caption is what the earlier check reads to skip this row next
                    // time.
                    dgv_roster.Rows[rowIndex].Cells["colm_Registion"].Value = "已登记";
                    dgv_roster.Rows[rowIndex].Cells["colm_Registion"].Style.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Shows the current row in the info box and, if it was registered here, its ultrasound and
        /// report numbers in the hidden labels. It uses the same length gates as m_mthRegistion.
        /// </summary>
        private void dgv_roster_Click(object sender, EventArgs e)
        {
            if (!this.m_blnHasFile)
                return;

            int rowIndex = dgv_roster.CurrentRow.Index;

            string strName  = this.dgv_roster.Rows[rowIndex].Cells["colm_Name"].Value.ToString();
            string strPhone = this.dgv_roster.Rows[rowIndex].Cells["colm_Phone"].Value.ToString();
            if (strPhone.Length < 11)
                return;
            string strIDCard = this.dgv_roster.Rows[rowIndex].Cells["colm_ID"].Value.ToString();
            if (strIDCard.Length < 18)
                return;
            string strAge = this.dgv_roster.Rows[rowIndex].Cells["colm_age"].Value.ToString();
           
            this.richTxtBox_Info.ResetText();
            this.richTxtBox_Info.AppendText(strName + "\n");
            this.richTxtBox_Info.AppendText(strPhone + "\n");
            this.richTxtBox_Info.AppendText(strIDCard + "\n");
            this.richTxtBox_Info.AppendText(strAge + "\n");

            //增加号
            if (this.m_lstReport != null && this.m_lstReport.Count > 0)
            {
                // The loop does not stop at a match, so the last report with this ID card number
                // wins.
                foreach (var item in this.m_lstReport) //遍历已登记过的报告单
                {
                    if (item.m_strIDCard == strIDCard && !string.IsNullOrWhiteSpace(item.m_strReportID))
                    {
                        label_BUID.Text = item.m_strOtherID; //超声号
                        label_ReportID.Text = item.m_strReportID;
                    }
                }
            }
        }

        /// <summary>
        /// 获得出生年月（2010-7-28工号添加）
        /// </summary>
        /// <param name="strIDCard">身份证号</param>
        /// <param name="strBirth">获得的生日</param>
        public bool mthIDCardToAge(string strIDCard, out string strBirth, out string strSex, out DateTime dtBirth)
        {
            // Defaults returned on a failure: empty age and sex, and the birth date set to now.
            strBirth = "";
            strSex = "";
            dtBirth = DateTime.Now;
            // Accepts 15 digits, 18 digits, or 17 digits followed by X or x. This limits the
            // length to 15 or 18, so the length test below always passes.
            if (!Regex.IsMatch(strIDCard, @"^(^\d{15}$|^\d{18}$|^\d{17}(\d|X|x))$", RegexOptions.IgnoreCase))
            {
                // Uses a plain message box, unlike the AIMessageBox used elsewhere.
                MessageBox.Show("请输入正确的身份证号码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            int firstNumber = 0;
            try
            {

                clsGetCurrentTime currenttime = new clsGetCurrentTime();
                // Age is measured against the database clock rather than the local one.
                DateTime systemTime = currenttime.m_dtmDateTimeNowFromDB();

                if (strIDCard.Length == 15 || strIDCard.Length == 18)
                {
                    // Fills strBirth with a birth date string and firstNumber with a sex flag.
                    bool blnIdenNum = jalmeBex.Pub.Utility.clsCommon.m_blnIdentityCardChecking(strIDCard, ref strBirth, ref firstNumber);//添加返回验证值

                    if (!blnIdenNum)
                    {
                        MessageBox.Show("请输入正确的身份证号码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        return false;
                    }
                    // If no birth date comes back, the method still returns true, with empty age
                    // and sex and the birth date left at now.
                    if (!string.IsNullOrEmpty(strBirth))
                    {
                        dtBirth = Convert.ToDateTime(strBirth);
                        // The birth date string is replaced by the age text computed under the
                        // hospital's age rule.
                        strBirth = jalmeBex.Pub.Utility.clsCalculateAge.m_strCalAge(strBirth, systemTime, jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_enmHospital);  //修改年龄计算上线
                        // 0 gives male and 1 gives female. Any other value leaves sex empty.
                        switch (firstNumber)
                        {
                            case 0:
                                strSex = "男";
                                break;
                            case 1:
                                strSex = "女";
                                break;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Errors such as an unparsable birth date are only logged. The caller gets false
                // without any message.
                jalmeBex.Pub.Utility.clsLogText objLog = new jalmeBex.Pub.Utility.clsLogText();
                objLog.LogError(ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Registers every grid row in order. An empty grid first opens the file dialog, and if
        /// that is cancelled the loop runs zero times.
        /// </summary>
        private void btn_BatchReg_Click(object sender, EventArgs e)
        {
            if (this.dgv_roster.Rows.Count == 0)
            {
                this.btn_OpenExcel_Click(sender, e);
            }

            try
            {
                this.progressBar1.Visible = true;
                // One step per row, so the bar is full after the last row.
                this.progressBar1.Maximum = this.dgv_roster.Rows.Count;
                this.progressBar1.Step = 1;
                //批量登记
                for (int i = 0; i < this.dgv_roster.Rows.Count; i++)
                {
                    this.progressBar1.Value = i+1;
                    // The loop runs on the UI thread without pumping messages, so the bar is
                    // repainted by hand each step.
                    this.progressBar1.Refresh();//刷新进度条
                    m_mthRegistion(i);
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                // Hides the bar whether the run finished or stopped.
                this.progressBar1.Visible = false;
            }
        }

        /// <summary>
        /// Hover highlight; the Designer wires it only to the minimize and maximize buttons.
        /// </summary>
        private void m_btn_MouseEnter(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            btn.BackColor = Color.FromArgb(133, 215, 227);
            btn.ForeColor = Color.Black;
        }

        private void m_btn_MouseLeave(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            // Restores the idle look with a transparent background.
            btn.BackColor = Color.Transparent;
            btn.ForeColor = Color.FromArgb(133, 215, 227);
        }

        private void panel_title_MouseDown(object sender, MouseEventArgs e)
        {
            // Hands the press to Windows as a caption click, which lets the borderless form be
            // dragged by its title panel.
            ReleaseCapture();
            SendMessage(this.Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
        }

        private void button_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button_min_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Toggles between normal and maximized. A minimized form is left unchanged.
        /// </summary>
        private void button_max_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;

            if (this.WindowState == FormWindowState.Normal)
            {
                this.WindowState = FormWindowState.Maximized;
                // After maximizing the form shows zoommax, and after restoring it shows zoommin.
                btn.Image = jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.zoommax;
            }
            else if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
                btn.Image = jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources.zoommin;
            }

        }
    }
}
