/*
 * Handles the save, delete, preview, print, commit, capture, find, template and refresh buttons
 * and the three worklist clicks of the ultrasound workstation form, passing most of the work to
 * the controller cast as clsCtlBultrasoundWorkStation_AI. m_objGetReport copies the form fields
 * into a new clsUltraSoundReport, and m_mthSetReport does the reverse and ends by clearing
 * m_blnIsChanged. Saving runs a phone-number check and edit-permission checks, calls the
 * controller's m_mthSave, and then resets image, counter and BI-RADS state. m_blnSaveSucceeded
 * carries the save result back to preview and print, which call the save handler first when
 * m_blnIsChanged is set. The request, registered and finished list clicks set m_intCurrentList to
 * 0, 1 or 2, pass that same number to m_mthGetInfo, and select the matching outlook band.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using jalmeBex.Base.Control;
using jalmeBex.Base.Gui;
using jalmeBex.Base.ObjectGenerator;
using jalmeBex.Base.Global.Info;
using jalmeBex.Pacs.Control.Dicom.Gui;
using jalmeBex.Pub.Utility;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.ValueObject;
using System.Management;
using System.Diagnostics;
using System.IO;
using jalmeBex.Pub.FileProcessingLib;
namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class frmBultrasoundWorkStation_sz : frmMDI_Child_Base
    {
        /// <summary>
        /// Cleared as the first step of every save click and set to true only after the
        /// controller's m_mthSave returns true. Preview and print read it right after calling the
        /// save handler to decide whether to go on.
        /// </summary>
        private bool m_blnSaveSucceeded = false;

        /// <summary>
        /// 保存按钮函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void m_btnSave_Click(object sender, EventArgs e)
        {
            m_blnSaveSucceeded = false;
            // When JudgingAnalysisStatus returns true the click is dropped before anything
            // changes. Delete, preview, find, commit and print use the same guard, each passing
            // its own handler name.
            if (JudgingAnalysisStatus("m_btnSave_Click")) return;
            // 先与界面参数配置关联判断是否需要输入手机号
            string s_strNeedInputTel = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI13", jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            // The phone rule applies only when system parameter AI13 for the current hospital is
            // exactly "1". A blank, null or any other value skips the whole block.
            if (!String.IsNullOrWhiteSpace(s_strNeedInputTel) && s_strNeedInputTel == "1")
            {
                string strTelephone = m_txtTel.Text.Trim();
                if (!String.IsNullOrWhiteSpace(strTelephone))
                {
                    string strFirstChar = strTelephone[0].ToString();
                    // Only the length and the first character are checked. An 11-character string
                    // starting with "1" passes. The same string with one digit removed fails the
                    // length test, and one starting with "2" fails the first-character test. Both
                    // failures return before any control is disabled.
                    if ((strTelephone.Length < 11) || strFirstChar != "1")
                    {
                        MessageBox.Show("您输入的手机号不符合规则，请确认后重试");
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("您已设置要求输入手机号, 请确认后重试");
                    return;
                }
            }
            // From here on every exit path re-enables the controls: each permission refusal does
            // it directly, and the finally block covers the try section.
            SetControlsEnabled(false);

            DateTime _dtmStrat = DateTime.Now;
            ctlViewBox1.m_mthClearCurrentData();
            // Administrators get the modify-report role here. The form field stays true for later
            // clicks, because nothing in this method sets it back.
            if (this.LoginInfo.blAdministrator) m_blnHasModifyReportRole = true;

            // A disabled ultrasound ID box marks a submitted report, since m_mthSetReport disables
            // it for status 1. Without the modify role, only the report's own doctor may edit it,
            // and only within the hour limit from parameter 9997, counted from the report date.
            if (!this.m_txtBultraSoundID.Enabled && !m_blnHasModifyReportRole)
            {
                clsUltraSoundReport _objReport = m_objCurrentItem.Tag as clsUltraSoundReport;
                // If the current item's Tag is not a report, the save stops quietly and the
                // controls are restored.
                if (_objReport == null)
                {
                    this.Cursor = Cursors.Default;
                    SetControlsEnabled(true);
                    return;
                }
               
                if (this.LoginInfo.m_strEmpID != _objReport.m_strReportDoctorID)
                {
                    MessageBox.Show(this, "～对不起～,您没有权限修改已提交的B超报告！", "iCare提示信息:", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    this.Cursor = Cursors.Default;
                    SetControlsEnabled(true);
                    return;
                }
                DateTime dtmReportDate = _objReport.m_dtmReportDate;
                string s_strValue = "";
                s_strValue = clsGlobalParameterSettingTool.s_strGetSysParameterValue("9997", jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
                int intModifyReport = 72;
                // When the text does not parse, the 72-hour default is kept. Example:
                // with "48" and a report dated 09:00 on day 1, edits are refused from just after
                // 09:00 on day 3.
                if (!int.TryParse(s_strValue, out intModifyReport)) intModifyReport = 72;
                if (dtmReportDate.AddHours(intModifyReport) < System.DateTime.Now)
                {
                    MessageBox.Show(this, "～对不起～,该B超报告提交已经超过" + intModifyReport.ToString() + "小时，您不能进行修改！", "iCare提示信息:", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    this.Cursor = Cursors.Default;
                    SetControlsEnabled(true);
                    return;
                }
            }
            else if (!this.m_txtBultraSoundID.Enabled && this.m_blnHasModifyReportRole)
            {
                //超级修改B超报告权限
                DateTime dtmSubmitDate = (this.objController as clsCtlBultrasoundWorkStation_AI).m_mthGetSubmitDateByRecordid();
                // The modify-role path does not check the doctor. It counts from the submit date
                // the controller returns and uses the m_intModifyReport field as the hour limit,
                // not parameter 9997.
                if (dtmSubmitDate.AddHours(m_intModifyReport) < System.DateTime.Now)
                {
                    MessageBox.Show(this, "～对不起～,该B超报告提交已经超过" + m_intModifyReport + "小时，您不能进行修改！", "iCare提示信息:", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    this.Cursor = Cursors.Default;
                    SetControlsEnabled(true);
                    return;
                }
            }
            // The patient info tab is selected before the wait cursor appears and the save runs.
            m_ctcMain.SelectTab("m_tbpPatientInfo");
            this.Cursor = Cursors.WaitCursor;
            
            try
            {
                // When m_mthSave returns false, the method leaves with m_blnSaveSucceeded still
                // false. The finally block still runs and resets the image counters and storages.
                if (!(this.objController as clsCtlBultrasoundWorkStation_AI).m_mthSave(false)) return;
                m_blnSaveSucceeded = true;
                // For a newly added report, one prepaid use is deducted on the server, and
                // iLastNum receives the remaining count.
                if (m_blnNewAdd)
                {
                    Inf_clsRisUtilityQuerySvc proxyUtil = clsServiceProxyFactory.Create<Inf_clsRisUtilityQuerySvc>();
                    string strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                    int iLastNum;                                               // 扣减次数后剩余次数
                    long ilngRes = proxyUtil.m_lngMinusPreRechargeTimes(strHospitalID, out iLastNum);
                    // The warning and the lock both need a positive server result and
                    // m_intTipsTimes above zero. Otherwise the failure is logged, which also
                    // happens when m_intTipsTimes alone is zero. Example: with m_intTipsTimes 10
                    // and 3 left, only the warning appears. With 0 left, the warning appears,
                    // m_blnNoPrepaidTimes is set, and the connect and analysis buttons are
                    // disabled.
                    if (ilngRes > 0 && m_intTipsTimes > 0)
                    {
                        if (iLastNum < m_intTipsTimes)
                            UCMessageBoxEx.Show(string.Format("您的充值次数剩余 {0} 次，请及时续费", iLastNum), "温馨提示", MessageBoxButtons.OK);
                        if (iLastNum <= 0)
                        {
                            this.m_blnNoPrepaidTimes = true;
                            this.m_btnConnect.Enabled = false;
                            this.m_btnAnalysis.Enabled = false;
                        }
                    }
                    else
                    {
                        var LogText = new clsLogText();
                        LogText.LogError("m_lngMinusPreRechargeTimes 扣减充值次数失败");
                    }
                }
                (this.objController as clsCtlBultrasoundWorkStation_AI).localImageHashDict.Clear();
                (this.objController as clsCtlBultrasoundWorkStation_AI).serverImageHashDict.Clear();
                this.InitializeBiradsAndPrintImageSetting();
                // The saved report stays open: its AI grades are worked out again from its lesions
                // for the combos (and stored), instead of showing the reset 1/1.
                this.CalculateBIRADS(out LeftBIRADSImagePathStack, out RightBIRADSImagePathStack, out OldBIRADSImagePathStack);
                this.SetBIRADSComboBox();
                // After the BI-RADS combos are refilled, the thumbnail panel is emptied, the
                // controller rebuilds its image dictionary, and NewPatient is set to true.
                this.flowLayoutPanel1.Controls.Clear();
                (this.objController as clsCtlBultrasoundWorkStation_AI).InitializeImageDict();
                this.NewPatient = true;
            }
            catch (Exception ex)
            {
                clsLogText LogText=new clsLogText();
                // A failed save is logged and shown to the user.
                LogText.LogError(ex.Message);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                SetControlsEnabled(true);
                // Runs after success, after an exception and after a false save result alike. It
                // zeroes _numFile, gives the preprocessor an empty image list and sets its file,
                // loaded and preload counters to 0.
                this._numFile = 0;
                clsCtlBultrasoundWorkStation_AI objCtlBultrasoundWorkStation_AI = objController as clsCtlBultrasoundWorkStation_AI;
                objCtlBultrasoundWorkStation_AI._filePreprocessor.m_mthRefreshImageInfo(new List<clsRISImageInfo>());
                objCtlBultrasoundWorkStation_AI._filePreprocessor._intFileCounter = 0;
                objCtlBultrasoundWorkStation_AI._filePreprocessor._intLoadedCounter = 0;
                objCtlBultrasoundWorkStation_AI._filePreprocessor._intPreloadCounter = 0;
                // Only the first image view found is updated, checked in this order: USB convex
                // probe view, OK image view, AI image box. Each update also needs a current item.
                // The AI image box also updates the two entries of _DataStorages at indexes 0 and
                // 1.
                if (m_objUSBConvexProbeView != null && this.m_objCurrentItem != null)
                {
                    m_objUSBConvexProbeView._DataStorage._currentReport = this.m_objCurrentItem.Tag as clsUltraSoundReport;
                    m_objUSBConvexProbeView._DataStorage.m_mthClearImageInfoQueue();
                }
                else if (m_objOKImgView != null && this.m_objCurrentItem != null)
                {
                    m_objOKImgView._DataStorage._currentReport = this.m_objCurrentItem.Tag as clsUltraSoundReport;
                    m_objOKImgView._DataStorage.m_mthClearImageInfoQueue();
                }
                else if (m_objAIImageBox != null && this.m_objCurrentItem != null)
                {
                    m_objAIImageBox._DataStorage._currentReport = this.m_objCurrentItem.Tag as clsUltraSoundReport;
                    m_objAIImageBox._DataStorage.m_mthClearImageInfoQueue();
                    m_objAIImageBox._DataStorages[0]._currentReport = this.m_objCurrentItem.Tag as clsUltraSoundReport;
                    m_objAIImageBox._DataStorages[0].m_mthClearImageInfoQueue();
                    m_objAIImageBox._DataStorages[1]._currentReport = this.m_objCurrentItem.Tag as clsUltraSoundReport;
                    m_objAIImageBox._DataStorages[1].m_mthClearImageInfoQueue();
                }
            }
        }

        /// <summary>
        /// Builds a new report from the form fields alone. Status comes from the current item's
        /// report when an item is selected. It is 0 when no item is selected, and keeps the type's
        /// default when the item's Tag is not a report. Heart setting becomes 1 when m_chkSet is
        /// checked, otherwise 0.
        /// </summary>
        internal clsUltraSoundReport m_objGetReport()
        {
            clsUltraSoundReport ret = new clsUltraSoundReport();
            ret.m_dtmApplyDate = this.m_dtpDeliverDate.Value;
            ret.m_dtmReportDate = this.m_dtpReportDate.Value;
            ret.m_dtmCheckDate = this.m_dtpRecordDate.Value;
            ret.m_intHeartNumber = Convert.ToInt32(this.m_objNumHeart.Value);
            if (m_chkSet.Checked)
            {
                ret.m_intHeartSetting = 1;
            }
            else ret.m_intHeartSetting = 0;
            ret.m_intPositiveNumber = Convert.ToInt32(this.m_objNumPositive.Value);
            clsUltraSoundReport objCurrentReport = null;
            if (this.m_objCurrentItem != null)
            {
                objCurrentReport = this.m_objCurrentItem.Tag as clsUltraSoundReport;
                if (objCurrentReport != null)
                {
                    ret.m_intStatus = objCurrentReport.m_intStatus;
                }
            }
            else ret.m_intStatus = 0; 
            ret.m_strAddress = this.m_txtAddress.Text;
            ret.m_strAge = this.m_txtAge.Text;
            ret.m_strApplyDoctor = this.m_txtApplyDoctor.SelectedText;
            ret.m_strApplyDoctorID = this.m_txtApplyDoctor.SelectedValue;
            ret.m_strApplyID = this.m_txtApplyID.Text;
            ret.m_strApplyPurpose = this.m_txtDiagnoseAim.Text;
            ret.m_strBedNo = this.m_txtBedNO.Text;
            ret.m_strChargeDetail = this.m_txtChargeDetail.Text;
            ret.m_strCheckPart = this.m_txtCheckPart.Text;
            ret.m_strCheckRoom = this.m_cboCheckRoomList.Text;
            ret.m_strClinicalDiano = this.m_txtDeliverOrganism.Text;
            ret.m_strDepName = this.m_txtDept.SelectedText;
            ret.m_strDeptID = this.m_txtDept.SelectedValue;
            ret.m_strInhospitalNumber = this.m_txtBinTime.Text;
            ret.m_strInPatientID = this.m_txtInPatientID.Text;
            ret.m_strOperationFindings = this.m_txtEyesSaw.Text;
            ret.m_strOtherID = this.m_txtBultraSoundID.Text;
            ret.m_strPatientCardID = this.m_txtCardID.Text;
            ret.m_strPatientID = this.m_strPatientID;
            ret.m_strPatientName = this.m_txtName.Text;
            ret.m_strPreviousHistory = this.m_txtMedicalRecord.Text;
            ret.m_strRemark = this.m_txtRemark.Text;
            // When the report doctor box has a Tag, the box's selected text and value are used.
            // Otherwise the logged-in employee becomes the report doctor. m_mthSetReport sets that
            // Tag from the loaded report's doctor ID.
            if (this.m_txtReportDoctor.Tag != null)
            {
                ret.m_strReportDoctor = this.m_txtReportDoctor.SelectedText;
                ret.m_strReportDoctorID = this.m_txtReportDoctor.SelectedValue;
            }
            else
            {
                ret.m_strReportDoctor = this.LoginInfo.m_strEmpName;
                ret.m_strReportDoctorID = this.LoginInfo.m_strEmpID;
            }
            ret.m_strSex = this.m_cboSex.Text;
            ret.m_strSourceType = this.m_cboInType.Text;
            ret.m_strTelephone = this.m_txtTel.Text;
            ret.m_strUltrasoundFindings = this.m_txtPatholoySaw.Text;
            ret.m_strUltrasoundPrompts = this.m_txtPatholoyDiagnoses.Text;
            // The report ID comes from the m_strReportID field rather than a control.
            // lsvApplyList_Click sets it to empty and m_mthSetReport fills it.
            ret.m_strReportID = this.m_strReportID;
            ret.m_strArea = this.m_txtArea.Text;
            ret.m_dtmBirth = this.m_dtpBirth.Value;
            // The ID card number is the only text field trimmed here. The telephone is saved
            // untrimmed, although the save check trims it.
            ret.m_strIDCard = this.m_txtIDCard.Text.Trim();
            return ret;
        }

        /// <summary>
        /// Loads a report into the form, and does nothing for null. It first clears the
        /// controller's manual image list and the left and right manual lists. It ends with
        /// m_blnIsChanged false, so preview and print see no unsaved changes right after a load.
        /// </summary>
        internal void m_mthSetReport(clsUltraSoundReport objReport)
        {
            if (objReport == null) return;
            (this.objController as clsCtlBultrasoundWorkStation_AI).m_lstManualImgeInfo.Clear();
            this.m_lstImageInfo_ManualLeft.Clear();
            this.m_lstImageInfo_ManualRight.Clear();
            // Joins patient name, patient ID and report ID with "#". For example "A", "P1" and
            // "R1" give "A#P1#R1".
            this.textBox_PatientInfo.Text = objReport.m_strPatientName + "#" + objReport.m_strPatientID + "#" + objReport.m_strReportID;
            DateTime dtmRecordDate = objReport.m_dtmCheckDate;
            // DateTime.MinValue means no check date was recorded. The picker switches to the short
            // format and the record date text is cleared, and the picker keeps its current value.
            if (dtmRecordDate == DateTime.MinValue)
            {
                this.m_dtpRecordDate.Format = DateTimePickerFormat.Short;
                this.m_dtpRecordDate.CustomFormat = null;
                this.m_txtRecordDate.ResetText();
            }
            else this.m_dtpRecordDate.Value = objReport.m_dtmCheckDate;
            this.m_dtpDeliverDate.Value = objReport.m_dtmApplyDate;
            this.m_dtpReportDate.Value = objReport.m_dtmReportDate;
            this.m_objNumHeart.Value = objReport.m_intHeartNumber;
            if (objReport.m_intHeartSetting == 1)
            {
                m_chkSet.Checked = true;
            }
            else m_chkSet.Checked = false;

            this.m_objNumPositive.Value = objReport.m_intPositiveNumber;
            // Any positive count shows 阳性 (positive); zero or below shows 阴性 (negative).
            if (objReport.m_intPositiveNumber > 0)
            {
                this.m_cboNegative.Text = "阳性";
            }
            else
            {
                this.m_cboNegative.Text = "阴性";
            }
            this.m_txtAddress.Text = objReport.m_strAddress;
            ((objController as clsCtlBultrasoundWorkStation_AI)).m_mthSetAgeInfo(objReport.m_strPatientCardID);
            // The report's stored age is used only when the age box is still blank after the
            // controller's m_mthSetAgeInfo call with the card ID.
            if (string.IsNullOrWhiteSpace(m_txtAge.Text.Trim()))
            {
                this.m_txtAge.Text = objReport.m_strAge;
            }
            if (m_blnIsAllowTag)
                this.label_Age.Text = objReport.m_strAge;
            // Only m_blnIsAISuper users see the card ID, telephone and ID card boxes. The hidden
            // boxes still receive the report's values below, so m_objGetReport and the save-time
            // phone check read real data.
            if (m_blnIsAISuper)
            {
                m_txtCardID.Visible = true;
                m_txtTel.Visible = true;
                m_txtIDCard.Visible = true;
            }
            else
            {
                // Other users get blank boxes of the same size placed over the hidden ones. Boxes
                // left by an earlier call are disposed first.
                m_txtCardID.Visible = false;
                m_txtTel.Visible = false;
                m_txtIDCard.Visible = false;
                m_mthRemovePatInfoMask("txtCardIDNew");
                m_mthRemovePatInfoMask("txtTelNew");
                m_mthRemovePatInfoMask("txtIDCardNew");
                // Each mask copies the location, size and back colour of the box it covers and
                // gets a fixed name. That name is how m_mthRemovePatInfoMask finds it on the next
                // call.
                TextBox txtCardIDNew = new TextBox();
                txtCardIDNew.Name = "txtCardIDNew";
                txtCardIDNew.Location = m_txtCardID.Location;
                txtCardIDNew.Size = m_txtCardID.Size;
                txtCardIDNew.BackColor = m_txtCardID.BackColor;
                txtCardIDNew.BorderStyle = BorderStyle.FixedSingle;
                m_pnlPatInfo.Controls.Add(txtCardIDNew);
                TextBox txtTelNew = new TextBox();
                txtTelNew.Name = "txtTelNew";
                txtTelNew.Location = m_txtTel.Location;
                txtTelNew.Size = m_txtTel.Size;
                txtTelNew.BackColor = m_txtTel.BackColor;
                txtTelNew.BorderStyle = BorderStyle.FixedSingle;
                m_pnlPatInfo.Controls.Add(txtTelNew);
                TextBox txtIDCardNew = new TextBox();
                txtIDCardNew.Name = "txtIDCardNew";
                txtIDCardNew.Location = m_txtIDCard.Location;
                txtIDCardNew.Size = m_txtIDCard.Size;
                txtIDCardNew.BackColor = m_txtIDCard.BackColor;
                txtIDCardNew.BorderStyle = BorderStyle.FixedSingle;
                m_pnlPatInfo.Controls.Add(txtIDCardNew);
            }

            // Department and both doctor boxes get the ID in both Tag and SelectedValue.
            // m_objGetReport tests the report doctor's Tag to choose between the box and the login
            // user.
            this.m_txtDept.SelectedText = objReport.m_strDepName;
            this.m_txtDept.Tag = objReport.m_strDeptID;
            this.m_txtDept.SelectedValue = objReport.m_strDeptID;
            this.m_txtApplyDoctor.SelectedText = objReport.m_strApplyDoctor;
            this.m_txtApplyDoctor.Tag = objReport.m_strApplyDoctorID;
            this.m_txtApplyDoctor.SelectedValue = objReport.m_strApplyDoctorID;
            this.m_txtApplyID.Text = objReport.m_strApplyID;
            this.m_txtDiagnoseAim.Text = objReport.m_strApplyPurpose;
            this.m_txtBedNO.Text = objReport.m_strBedNo;
            this.m_txtChargeDetail.Text = objReport.m_strChargeDetail;
            this.m_txtCheckPart.Text = objReport.m_strCheckPart;
            this.m_cboCheckRoomList.Text = objReport.m_strCheckRoom;
            this.m_txtDeliverOrganism.Text = objReport.m_strClinicalDiano;
            this.m_txtBinTime.Text = objReport.m_strInhospitalNumber;
            this.m_txtInPatientID.Text = objReport.m_strInPatientID;
            this.m_txtEyesSaw.Text = objReport.m_strOperationFindings;
            this.m_txtBultraSoundID.Text = objReport.m_strOtherID;
           
            this.m_txtCardID.Text = objReport.m_strPatientCardID;
            // Like the age, the ID card number is taken from the report only when the box is
            // empty, so a value already there is kept.
            if (string.IsNullOrWhiteSpace(m_txtIDCard.Text.Trim())) this.m_txtIDCard.Text = objReport.m_strIDCard;
            this.m_txtName.Text = objReport.m_strPatientName;
            this.m_txtMedicalRecord.Text = objReport.m_strPreviousHistory;
            this.m_txtRemark.Text = objReport.m_strRemark;

            this.m_txtReportDoctor.SelectedText = objReport.m_strReportDoctor;
            this.m_txtReportDoctor.Tag = objReport.m_strReportDoctorID;
            this.m_txtReportDoctor.SelectedValue = objReport.m_strReportDoctorID;

            this.m_cboSex.Text = objReport.m_strSex;
            this.m_cboInType.Text = objReport.m_strSourceType;
            this.m_txtTel.Text = objReport.m_strTelephone;
            this.m_txtPatholoySaw.Text = objReport.m_strUltrasoundFindings;
            this.m_txtPatholoyDiagnoses.Text = objReport.m_strUltrasoundPrompts;
            this.m_txtArea.Text = objReport.m_strArea;
            this.m_strPatientID = objReport.m_strPatientID;
            this.m_strReportID = objReport.m_strReportID;
            this.m_txtReportID.Text = objReport.m_strReportID;
            this.m_strPatientCardID = objReport.m_strPatientCardID;
            // Status 1 locks the ultrasound ID box, which the save handler treats as a submitted
            // report. Other statuses leave the box's enabled state as it was.
            if (objReport.m_intStatus == 1)
            {
                this.m_txtBultraSoundID.Enabled = false;
            }
            m_blnIsChanged = false;
        }
        /// <summary>
        /// Disposes every control with the given name directly inside m_pnlPatInfo; nested panels
        /// are not searched, because searchAllChildren is false. Disposing a child control also
        /// takes it out of its parent's collection, and Find returns a separate array, so the loop
        /// is not disturbed.
        /// </summary>
        private void m_mthRemovePatInfoMask(string p_strName)
        {
            foreach (Control ctlOld in m_pnlPatInfo.Controls.Find(p_strName, false))
                ctlOld.Dispose();
        }
        /// <summary>
        /// 删除按钮函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnDel_Click(object sender, EventArgs e)
        {
            if (JudgingAnalysisStatus("m_btnDel_Click")) return;
            // Deletion runs only when the current band is not 0, the band that the request-list
            // click selects.
            if (outlookBar.GetCurrentBand() != 0)
                (this.objController as clsCtlBultrasoundWorkStation_AI).m_mthDelRecord();
        }
        /// <summary>
        /// 打印预览函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void m_btnPreview_Click(object sender, EventArgs e)
        {
            if (JudgingAnalysisStatus("m_btnPreview_Click")) return;
            // Two WMI queries run: one for printers and one for printer configurations. If either
            // returns no rows, the user is asked to set a default printer and nothing else
            // happens.
            ManagementObjectSearcher printers = new ManagementObjectSearcher("Select * From Win32_Printer");
            ManagementObjectSearcher defaultPrinter = new ManagementObjectSearcher("Select * From Win32_PrinterConfiguration");
            if (printers.Get().Count == 0 || defaultPrinter.Get().Count == 0)
            {
                MessageBox.Show("请设置默认打印机");
            }
            else
            {
                //判断报告单信息是否改变
                if (m_blnIsChanged)
                {
                    if (MessageBox.Show("还有新内容未保存，是否先保存报告？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        // The report is saved first. The change flag is cleared only when the
                        // save succeeded.
                        this.m_btnSave_Click(null, null);
                        if (!m_blnSaveSucceeded) return;
                        m_blnIsChanged = false;
                    }
                    else
                    {
                        return;
                    }
                }
                // The preview opens only when an ultrasound ID is present. Checked images in the
                // controller's m_lstImage are counted and null entries skipped. Four are allowed,
                // and a fifth stops the preview with a message.
                if (this.m_txtBultraSoundID.Text.Trim() != String.Empty)
                {
                    int num = 0;
                    if ((this.objController as clsCtlBultrasoundWorkStation_AI).m_lstImage != null)
                    {
                        for (var k = 0; k < (this.objController as clsCtlBultrasoundWorkStation_AI).m_lstImage.Count; k++)
                        {
                            AIclsRISImageInfo item = (this.objController as clsCtlBultrasoundWorkStation_AI).m_lstImage[k];
                            if (item != null)
                            {
                                if (item.m_blnIsChecked)
                                    num++;
                            }
                        }
                    }
                    if (num > 4)
                    {
                        MessageBox.Show("打印预览的图片超过了4张，请重新选择需要打印预览的图片");
                        return;
                    }
                    // printDocument1 is shown maximized at 100% zoom. The form is refreshed
                    // afterwards whether or not the dialog opened.
                    this.printPreviewDialog1.Document = this.printDocument1;
                    this.printPreviewDialog1.ShowIcon = false;
                    this.printPreviewDialog1.PrintPreviewControl.Zoom = 1.0;
                    this.printPreviewDialog1.WindowState = FormWindowState.Maximized;
                    this.printPreviewDialog1.ShowDialog();
                }
                this.Refresh();
            }


        }
        /// <summary>
        /// 申请单列表单击函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void lsvApplyList_Click(object sender, EventArgs e)
        {
            // m_intCurrentList records which list was used: 0 for requests, 1 for registered, 2 for finished.
            // The report ID is cleared because a request has no report yet.
            m_intCurrentList = 0;
            m_strReportID = String.Empty;
            try
            {
                // Unlike the other two lists, this click does not set m_objCurrentItem. The
                // finally block runs even with no selection, so the quadrant and healthy lists are
                // cleared and the tabs switched on every click.
                if (this.lsvApplyList.SelectedItems != null && this.lsvApplyList.SelectedItems.Count > 0)
                {
                    (this.objController as clsCtlBultrasoundWorkStation_AI).m_mthGetInfo(0);
                }
            }
            catch (Exception ex)
            {
                clsLogText LogText=new clsLogText();
                LogText.LogError(ex.ToString());
            }
            finally
            {
                listView_Quadrant.Items.Clear();
                listView_Healthy.Items.Clear();
                this.Cursor = Cursors.Default;
                // The band index matches m_intCurrentList. It is set only when all three bands exist.
                if (outlookBar.Bands.Count >= 3)
                {
                    outlookBar.SetCurrentBand(0);
                }

                m_ctcMain.SelectTab("m_tbpPatientInfo");
                m_ctcSupport.SelectTab("m_tbpImageBtnGroup");
                
            }
        }
        /// <summary>
        /// 已登记---点击一行工作列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void lsvRegisterList_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            // The try block, including the finally that restores the cursor, runs only when a row
            // is selected.
            if (this.lsvRegisterList.SelectedItems != null && this.lsvRegisterList.SelectedItems.Count > 0)
            {
                try
                {
                    m_intCurrentList = 1;
                    if (this.lsvRegisterList.SelectedItems != null && this.lsvRegisterList.SelectedItems.Count > 0)
                    {
                        // The first selected row becomes m_objCurrentItem, whose Tag the save
                        // handler reads. Commit, save and delete are enabled and audit disabled
                        // before the controller loads the data for list 1. It then sets enabled
                        // states and stores the row's Tag, in that order.
                        m_objCurrentItem = this.lsvRegisterList.SelectedItems[0];
                        m_btnCommit.Enabled = true;
                        m_btnSave.Enabled = true;
                        m_btnDel.Enabled = true;
                        m_btnAudit.Enabled = false;
                        this.IsEnabledFilter = false;
                        (this.objController as clsCtlBultrasoundWorkStation_AI).m_mthGetInfo(1);
                        (this.objController as clsCtlBultrasoundWorkStation_AI).m_mthSetEnabled();
                        (this.objController as clsCtlBultrasoundWorkStation_AI).m_mthSaveObjectFormTag(this.lsvRegisterList.SelectedItems[0].Tag);
                    }
                }
                catch (Exception ex)
                {
                    clsLogText LogText=new clsLogText();
                    LogText.LogError(ex.Message+ex.StackTrace);
                }
                finally
                {
                    listView_Quadrant.Items.Clear();
                    listView_Healthy.Items.Clear();
                    this.Cursor = Cursors.Default;
                    if (outlookBar.Bands.Count >= 3)
                    {
                        outlookBar.SetCurrentBand(1);
                    }
                    // Registered and finished clicks open the image-processing tab, while the
                    // request click opens the patient info tab.
                    m_ctcMain.SelectTab("m_tbpImageProcess");
                    m_ctcSupport.SelectTab("m_tbpImageBtnGroup");
                }
            } 
        }
        /// <summary>
        /// 已完成---点击一行工作列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void lsvFinishList_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            if (this.lsvFinishList.SelectedItems != null && this.lsvFinishList.SelectedItems.Count > 0)
            {
                try
                {
                    m_intCurrentList = 2;
                    if (this.lsvFinishList != null && this.lsvFinishList.SelectedItems.Count > 0)
                    {
                        // Unlike the registered list, this click changes no button states. It only
                        // loads the data for list 2 and stores the row's Tag.
                        m_objCurrentItem = this.lsvFinishList.SelectedItems[0];
                        (this.objController as clsCtlBultrasoundWorkStation_AI).m_mthGetInfo(2);

                        (this.objController as clsCtlBultrasoundWorkStation_AI).m_mthSaveObjectFormTag(this.lsvFinishList.SelectedItems[0].Tag);
                    }
                }
                catch (Exception ex)
                {
                    clsLogText LogText=new clsLogText();
                    LogText.LogError(ex.Message+ex.StackTrace);
                }
                finally
                {
                    listView_Quadrant.Items.Clear();
                    listView_Healthy.Items.Clear();
                    this.Cursor = Cursors.Default;
                    if (outlookBar.Bands.Count >= 3)
                    {
                        outlookBar.SetCurrentBand(2);
                    }
                    m_ctcMain.SelectTab("m_tbpImageProcess");
                    m_ctcSupport.SelectTab("m_tbpImageBtnGroup");
                }
            }
        }
        /// <summary>
        /// 查找按钮函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnFind_Click(object sender, EventArgs e)
        {
            if (JudgingAnalysisStatus("m_btnFind_Click")) return;
            (this.objController as clsCtlBultrasoundWorkStation_AI).m_mthFind();
        }

        /// <summary>
        /// 提交按钮函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnCommit_Click(object sender, EventArgs e)
        {
            if (JudgingAnalysisStatus("m_btnCommit_Click")) return;
            try
            {
                // When m_blnIs64Process is set, an analysis runs before the commit if the active
                // view's BoxStatus is 2 or 3. For "USB Convex Probe" or 手持探头, _analysisMT picks
                // the probe view (false) or the AI image box (true). For "OK Image Card" or
                // "Capture Card", the OK image view is used. Each view counts only while it sits
                // in m_pnlImgView.
                if (m_blnIs64Process)
                {
                    string selectedItem = m_cboBSModel.SelectedItem.ToString();
                    if (selectedItem == "USB Convex Probe" || selectedItem.Contains("手持探头"))
                    {
                        if (!_analysisMT && m_pnlImgView.Controls.Contains(m_objUSBConvexProbeView))
                        {
                            if (m_objUSBConvexProbeView.BoxStatus == 2 || m_objUSBConvexProbeView.BoxStatus == 3)
                            {
                                this.m_btnAnalysis_Click(null, null);
                            }
                        }
                        else if (_analysisMT && m_pnlImgView.Controls.Contains(m_objAIImageBox))
                        {
                            if (m_objAIImageBox.BoxStatus == 2 || m_objAIImageBox.BoxStatus == 3)
                            {
                                this.m_btnAnalysis_Click(null, null);
                            }
                        }
                    }
                    else if ((selectedItem == "OK Image Card" || selectedItem == "Capture Card")
                        && this.m_pnlImgView.Controls.Contains(m_objOKImgView))
                    {
                        if (m_objOKImgView.BoxStatus == 2 || m_objOKImgView.BoxStatus == 3)
                        {
                            this.m_btnAnalysis_Click(null, null);
                        }
                    }
                }
                if (ctlViewBox1 != null )
                {
                    ctlViewBox1.m_mthClearCurrentData();
                }              
                m_ctcMain.SelectTab("m_tbpPatientInfo");
                this.Cursor = Cursors.WaitCursor;
            }
            catch (Exception ex)
            {
                // Errors in these pre-commit steps are only logged. The commit in the next try
                // block still runs.
                clsLogText LogText=new clsLogText();
                LogText.LogError(ex.ToString());
            }
            // The commit is in its own try block, so its errors are both logged and shown, and the
            // cursor is reset and the main tab control focused in every case.
            try
            {
                ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthCommit();
            }
            catch (Exception ex)
            {
                clsLogText LogText=new clsLogText();
                LogText.LogError(ex.ToString());
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                m_ctcMain.Focus();
            }
        }
        /// <summary>
        /// 截图按钮函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnCapture_Click(object sender, EventArgs e)
        {
            // Capture resets the BI-RADS and print-image settings and starts timer_GetImageInfo if
            // it is not already running. Only then does it ask the controller to capture.
            InitializeBiradsAndPrintImageSetting(); 
            if (!this.timer_GetImageInfo.Enabled)
                this.timer_GetImageInfo.Start();
            ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthCapture();
        }
        /// <summary>
        /// 病理诊断自定义窗体函数
        /// </summary>
        /// <param name="p_ctlSource"></param>
        private void m_mthCustomForm(Control p_ctlSource)
        {
            try
            {

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// 病理诊断小医生输入窗体函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_txtReportDoc_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter. The helper's position is the sender's top-left moved up 200
            // pixels. It is read in m_tbpImageProcess coordinates, taken to screen coordinates and
            // then to this form's client coordinates. The helper then gets 5 through
            // m_mthSetDetail.
            if (e.KeyValue == 13)
            {
                clsCtlPathologyAssistentInput objCtlPathologyAssistentInput = new clsCtlPathologyAssistentInput((Control)sender, this.PointToClient(m_tbpImageProcess.PointToScreen(new Point(((Control)sender).Left, ((Control)sender).Top - 200))));
                objCtlPathologyAssistentInput.m_mthSetDetail(5);
            }
        }

        /// <summary>
        /// The three template menu items pass straight to m_objTemplate: use (with true), create
        /// and manage.
        /// </summary>
        private void m_mniUsedTemp_Click(object sender, EventArgs e)
        {
            m_objTemplate.m_mthUseTemplate(true);
        }
        private void m_mniCreatedTemp_Click(object sender, EventArgs e)
        {
            m_objTemplate.m_mthCreateTemplate();
        }
        private void m_mniMaintentemp_Click(object sender, EventArgs e)
        {
            m_objTemplate.m_mthManageTemplate();
        }
        /// <summary>
        /// 模板按钮函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnTemplet_Click(object sender, EventArgs e)
        {
            // Without the modify role, the template menu is disabled. With the role nothing
            // happens here, and a menu disabled earlier is not re-enabled.
            if (!this.m_blnHasModifyReportRole)
            {
                this.menu_Template.Enabled = false;
                return;
            }
        }
        /// <summary>
        /// 打印按钮函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void m_btnPrint_Click(object sender, EventArgs e)
        {
            // Runs the same printer check, save prompt, ultrasound ID check and four-image limit
            // as the preview, then sends printDocument1 straight to the printer.
            if (JudgingAnalysisStatus("m_btnPrint_Click")) return;
            ManagementObjectSearcher printers = new ManagementObjectSearcher("Select * From Win32_Printer");
            ManagementObjectSearcher defaultPrinter = new ManagementObjectSearcher("Select * From Win32_PrinterConfiguration");
            if (printers.Get().Count == 0 || defaultPrinter.Get().Count == 0)
            {
                MessageBox.Show("请设置默认打印机");
            }
            else
            {
                //判断报告单信息是否改变
                if (m_blnIsChanged)
                {
                    if (MessageBox.Show("还有新内容未保存，是否先保存报告？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        this.m_btnSave_Click(null, null);
                        // As in the preview, a failed save ends the print here and leaves
                        // m_blnIsChanged set.
                        if (!m_blnSaveSucceeded) return;
                        m_blnIsChanged = false;
                    }
                    else
                    {
                        return;
                    }
                }

                if (this.m_txtBultraSoundID.Text.Trim() != String.Empty)
                {
                    int num = 0;
                    if ((this.objController as clsCtlBultrasoundWorkStation_AI).m_lstImage != null)
                    {
                        for (var k = 0; k < (this.objController as clsCtlBultrasoundWorkStation_AI).m_lstImage.Count; k++)
                        {
                            AIclsRISImageInfo item = (this.objController as clsCtlBultrasoundWorkStation_AI).m_lstImage[k];
                            if (item != null)
                            {
                                if (item.m_blnIsChecked)
                                    num++;
                            }
                        }
                    }
                    if (num > 4)
                    {
                        MessageBox.Show("打印图片超过了4张，请重新选择需要打印的图片");
                        return;
                    }
                    printDocument1.Print();
                }
                this.Refresh();
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Selects band 0, then starts m_bgwApplyList only when it exists and is not busy.
                // A click during a running load therefore does not call RunWorkerAsync again,
                // which BackgroundWorker rejects while busy.
                outlookBar.SetCurrentBand(0);
                if (m_bgwApplyList != null)
                {
                    if (!m_bgwApplyList.IsBusy)
                    {
                        m_bgwApplyList.RunWorkerAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText LogText=new clsLogText();
                LogText.LogError(ex.ToString());
            }
            finally
            {
                // The finally block restores the refresh button's look through m_btnMouseLeave,
                // even when starting the load threw.
                m_btnMouseLeave(this.m_btnRefresh, null); //刷新按钮复位
            }
        }
    }
}
