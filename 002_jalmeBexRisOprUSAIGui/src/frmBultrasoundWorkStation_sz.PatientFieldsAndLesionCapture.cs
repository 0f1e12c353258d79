/*
 * Looks up, checks and fills in patient identity fields on the ultrasound workstation form, and
 * saves captured lesion images for the current report. Pressing Enter or typing a complete phone
 * or ID-card number searches clsUclPatientInfo; a confirmed match fills the form and can save the
 * apply form straight away through the controller. ID-card input is filtered key by key, checked
 * when focus leaves the box, and then used to work out birth date, age and sex against server
 * time. The image-saving methods need a selected report (m_objCurrentItem with a Tag, plus
 * m_strReportID), save through a lazily created m_objManager, and hand each file that was saved to
 * the controller for AI processing. The phone and ID-card handlers share the m_blnAdded flag so
 * that one confirmed match does not run a second lookup.
 */
#region using


using System;
using System.IO;
using System.Drawing;
using System.Timers;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Drawing.Imaging;
using System.Security.Cryptography.X509Certificates;

using jalmeBex.Base.Global.Info;
using jalmeBex.Base.ObjectGenerator;
using jalmeBex.Base.Control;
using jalmeBex.Base.ValueObject;
using Ris.Base.Common;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Pacs.Control.Dicom.Gui;
using jalmeBex.Pub.FileProcessingLib;
using jalmeBex.Pub.Utility;
using jalmeBex.Opd.Register.Gui;
using jalmeBex.Opd.Base.Gui;
using jalmeBex.Ris.Opr.US_AI.Gui;
using jalmeBex.Base.Gui;
using System.Text.RegularExpressions;
using OfficeOpenXml;
using System.Runtime.InteropServices.ComTypes;

#endregion

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    #region 病历
    /// <summary>
    /// 超声工作站主界面
    /// </summary>
    public partial class frmBultrasoundWorkStation_sz : jalmeBex.Base.Gui.frmMDI_Child_Base
    {
        /// <summary>
        /// Enter in the inpatient-ID box. In edit mode it only sends a Tab keystroke to move focus.
        /// Otherwise a non-blank ID is searched, and a match with rows fills the patient fields
        /// through obj_e_evtDoSomething. The applying doctor and the department then come from the
        /// logged-in user.
        /// </summary>
        private void m_txtInPatientID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (((clsCtlBultrasoundWorkStation_AI)objController).m_StrAddOrEdit == "Edit")
                {
                    SendKeys.Send("{tab}");
                }
                else
                {
                    if (!string.IsNullOrEmpty(m_txtInPatientID.Text.Trim()))
                    {
                        // The result list is placed directly under the text box: same X, and Y
                        // plus the box height.
                        clsPatientInfo_Value objPatientInfo = clsUclPatientInfo.m_mthSetInPatientID(m_txtInPatientID.Location.X, m_txtInPatientID.Location.Y + m_txtInPatientID.Height, m_txtInPatientID.Text.Trim());
                        if (objPatientInfo != null)
                        {
                            if (clsUclPatientInfo.RowsCount > 0)
                            {
                                obj_e_evtDoSomething(objPatientInfo);//选定病人， 填充病人基础数据
                                clsUclPatientInfo.Visible = false;
                                m_txtApplyDoctor.Text = LoginInfo.m_strEmpName;
                                m_txtDept.Text = LoginInfo.m_strdepartmentName;
                            }
                        }
                        else
                        {
                            // With no single patient returned, an empty result grid shows a
                            // not-found message. A grid with rows gets focus with its first row
                            // selected, so the user can pick a patient by keyboard.
                            if (clsUclPatientInfo.m_dgvData != null && clsUclPatientInfo.RowsCount <= 0)
                            {
                                MessageBox.Show("查无病人数据");
                            }
                            else if (clsUclPatientInfo.m_dgvData != null && clsUclPatientInfo.m_dgvData.Rows.Count > 0)
                            {
                                clsUclPatientInfo.m_dgvData.Focus();
                                clsUclPatientInfo.m_dgvData.Rows[0].Selected = true;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the inpatient-ID handler, but the search is by mobile number.
        /// </summary>
        private void m_txtTel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (((clsCtlBultrasoundWorkStation_AI)objController).m_StrAddOrEdit == "Edit")
                {
                    SendKeys.Send("{tab}");
                }
                else
                {
                    if (!string.IsNullOrEmpty(m_txtTel.Text.Trim()))
                    {
                        clsPatientInfo_Value objPatientInfo = clsUclPatientInfo.m_mthSetPatientMobile(m_txtTel.Location.X, m_txtTel.Location.Y + m_txtTel.Height, m_txtTel.Text.Trim());
                        if (objPatientInfo != null)
                        {
                            if (clsUclPatientInfo.RowsCount > 0)
                            {
                                obj_e_evtDoSomething(objPatientInfo);//选定病人， 填充病人基础数据
                                clsUclPatientInfo.Visible = false;
                                m_txtApplyDoctor.Text = LoginInfo.m_strEmpName;
                                // The department prefers the doctor's default department and falls
                                // back to the login department when that default is blank or
                                // whitespace.
                                m_txtDept.Text = m_objDefaultVO.m_strDefaultDeptName;
                                if (String.IsNullOrWhiteSpace(m_txtDept.Text)) m_txtDept.Text = LoginInfo.m_strdepartmentName;
                            }
                        }
                        else
                        {
                            if (clsUclPatientInfo.m_dgvData != null && clsUclPatientInfo.RowsCount <= 0)
                            {
                                MessageBox.Show("查无病人数据");
                            }
                            else if (clsUclPatientInfo.m_dgvData != null && clsUclPatientInfo.m_dgvData.Rows.Count > 0)
                            {
                                clsUclPatientInfo.m_dgvData.Focus();
                                clsUclPatientInfo.m_dgvData.Rows[0].Selected = true;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 增加 - 按手机号id查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_txtTel_TextChanged(object sender, EventArgs e)
        {
            // The lookup runs only when the trimmed text is exactly 11 characters long, so it
            // fires once as the last digit is typed, not on every keystroke.
            if (m_txtTel.Text.Trim().Length == 11)
            {
                // This breaks the loop between the two TextChanged handlers. When
                // m_txtIDCard_TextChanged confirms a match, it sets m_blnAdded and then writes
                // this box. That write reaches 11 characters while the ID card already holds 18,
                // so this branch only clears the flag and skips a second lookup and save.
                if (m_txtIDCard.Text.Length==18 && m_blnAdded)
                {
                    m_blnAdded = false;
                }
                else
                {
                    var _tel = m_txtTel.Text.Trim();
                    string _patientID = "";
                    string _patientName = "";
                    string _idCard = "";
                    string _patientAge = "";
                    string _cardID = "";
                    string _createTime = "";
                    var rt = clsUclPatientInfo.m_lngGetPatientBaseInfo(_tel, out _patientID, out _patientName, out _idCard, out _patientAge, out _cardID, out _createTime);
                    // The confirmation prompt appears only for a positive return with both a
                    // patient ID and a card ID filled in; any other result does nothing.
                    if (rt > 0 && _patientID != "" && _cardID != "")
                    {
                        var res = MessageBox.Show("手机号 " + _tel + " 关联病人：" +
                            "\n\t姓名: " + _patientName +
                            "\n\t身份证号: " + _idCard +
                            "\n\t年龄: " + _patientAge +
                            "\n\t申请时间: " + _createTime + "\n确定为其登记B超检查？", "温馨提醒", MessageBoxButtons.OKCancel);
                        if (res == System.Windows.Forms.DialogResult.OK)
                        {
                            // The flag is set before m_txtIDCard is written below, so the ID-card
                            // handler triggered by that write skips its own lookup.
                            m_blnAdded = true;
                            m_strPatientID = _patientID;
                            m_txtCardID.Text = _cardID;
                            m_txtName.Text = _patientName;
                            m_txtIDCard.Text = _idCard;
                            if (_createTime != null && _createTime != "")
                            {
                                // Only the date part of the registration time is kept, in the
                                // short date format of the current culture.
                                m_txtDeliverDate.Text = Convert.ToDateTime(_createTime).ToShortDateString();//送检日期保持登记系统一致
                            }
                            if (_patientAge != null && _patientAge != "")
                            {
                                clsGetCurrentTime objSrv = new clsGetCurrentTime();
                                DateTime dtmCurrentTime = objSrv.m_dtmDateTimeNow();//获取服务器时间                                
                                // The out value named _patientAge is parsed as a date and used as
                                // the birth date. The age text is computed from it against the
                                // server clock, and the birth picker is set to the same date.
                                DateTime dt_birth = Convert.ToDateTime(_patientAge);
                                string str_age = clsCalculateAge.m_strCalAge(dt_birth.ToString("yyyy-MM-dd HH:mm:ss"), dtmCurrentTime, clsGlobalValueTool.m_OblGlobalHospital.m_enmHospital);
                                m_txtAge.Text = str_age;
                                m_dtpBirth.Value = dt_birth;
                            }
                            //保存申请单
                            bool result = ((clsCtlBultrasoundWorkStation_AI)objController).m_mthSaveApply(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 增加 - 按身份证id查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_txtIDCard_TextChanged(object sender, EventArgs e)
        {
            // Mirror of the phone handler. The search fires at exactly 18 trimmed characters, and
            // a confirmed match fills name, card ID and phone, then saves the apply form.
            if (m_txtIDCard.Text.Trim().Length == 18)
            {
                // This skip branch is taken when the phone handler has just confirmed a match, set
                // m_blnAdded and written this box.
                if (m_txtTel.Text.Length == 11 && m_blnAdded)
                {
                    m_blnAdded = false;
                }
                else
                {
                    var _idcard = m_txtIDCard.Text.Trim();
                    string _patientID = "";
                    string _patientName = "";
                    string _tel = "";
                    string _patientAge = "";
                    string _cardID = "";
                    string _createTime = "";
                    var rt = clsUclPatientInfo.m_lngGetPatientBaseInfoByIDCard(_idcard, out _patientID, out _patientName, out _tel, out _patientAge, out _cardID, out _createTime);
                    if (rt > 0 && _patientID != "" && _cardID != "")
                    {
                        var res = MessageBox.Show("身份证号 " + _idcard + " 关联病人：" +
                            "\n\t姓名: " + _patientName +
                            "\n\t手机号: " + _tel +
                            "\n\t年龄: " + _patientAge +
                            "\n\t申请时间: " + _createTime + "\n确定为其登记B超检查？", "温馨提醒", MessageBoxButtons.OKCancel);
                        if (res == System.Windows.Forms.DialogResult.OK)
                        {
                            // Setting m_blnAdded before writing m_txtTel keeps
                            // m_txtTel_TextChanged from looking the patient up again when that
                            // write reaches 11 characters.
                            m_blnAdded = true;
                            m_strPatientID = _patientID;
                            m_txtCardID.Text = _cardID;
                            m_txtName.Text = _patientName;
                            m_txtTel.Text = _tel;
                            if (_createTime != null && _createTime != "")
                            {
                                m_txtDeliverDate.Text = Convert.ToDateTime(_createTime).ToShortDateString();//送检日期保持登记系统一致
                            }

                            // The birth date is parsed and the age worked out the same way as in
                            // the phone handler.
                            if (_patientAge != null && _patientAge != "")
                            {
                                clsGetCurrentTime objSrv = new clsGetCurrentTime();
                                DateTime dtmCurrentTime = objSrv.m_dtmDateTimeNow();//获取服务器时间                                
                                DateTime dt_birth = Convert.ToDateTime(_patientAge);
                                string str_age = clsCalculateAge.m_strCalAge(dt_birth.ToString("yyyy-MM-dd HH:mm:ss"), dtmCurrentTime, clsGlobalValueTool.m_OblGlobalHospital.m_enmHospital);
                                m_txtAge.Text = str_age;
                                m_dtpBirth.Value = dt_birth;
                            }
                            //保存申请单
                            bool result = ((clsCtlBultrasoundWorkStation_AI)objController).m_mthSaveApply(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 工具栏上的[新建报告按钮]
        /// </summary>
        private void 新建报告单ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With unsaved changes, OK saves the report first and then resets the form. Cancel
            // returns before anything is cleared, so the unsaved content stays on screen.
            if (m_blnIsChanged)
            {
                if (MessageBox.Show("还有新内容未保存，是否先保存报告？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // The save handler is called directly with null sender and arguments, so it
                    // must not rely on them.
                    m_btnSave_Click(null, null);
                    m_blnIsChanged = false;
                }
                else
                {
                    return;
                }
            }
            ((clsCtlBultrasoundWorkStation_AI)objController).m_mthClearAllInfo();
            // After the controller clears the form, the current patient and report IDs are
            // emptied. The report then counts as new, and the ultrasound ID box becomes editable
            // again.
            this.m_strPatientID = string.Empty;
            this.m_btnSave.Enabled = true;
            this.m_strReportID = string.Empty;
            this.m_txtBultraSoundID.Enabled = true;
            // The birth picker goes back to m_datCurrentDate, since it cannot be left empty.
            this.m_dtpBirth.Value = m_datCurrentDate;
            //接诊医生
            this.m_txtReportDoctor.SelectedText = LoginInfo.m_strEmpName;
            // The reporting doctor defaults to the logged-in employee, both as the displayed text
            // and as the selected value.
            this.m_txtReportDoctor.SelectedValue = LoginInfo.m_strEmpID;
            // The thumbnail panels and both lesion list views are emptied before the thumbnails
            // are refreshed, so no images from the previous report remain.
            this.flowLayoutPanel1.Controls.Clear();
            this.flowLayoutPanel2.Controls.Clear();
            this.listView_Quadrant.Items.Clear();
            this.listView_Healthy.Items.Clear();
            this.RefreshThumbnailControls();
            //清空后返回编辑页面
            this.m_ctcMain.SelectedIndex = 2;
            // m_mthSetDoctorDefaultConfig is called when m_objDefaultVO is null, before the lines
            // below read its default sex and department.
            if (m_objDefaultVO == null)
            {
                ((clsCtlBultrasoundWorkStation_AI)objController).m_mthSetDoctorDefaultConfig();
            }
            // The stored default sex is used directly as the combo index, so it has to match the
            // order of the items in m_cboSex.
            this.m_cboSex.SelectedIndex = m_objDefaultVO.m_intDefaultPatSex;
            this.m_txtApplyDoctor.Text = LoginInfo.m_strEmpName;
            if (string.IsNullOrEmpty(m_objDefaultVO.m_strDefaultDeptName))
            {
                this.m_txtDept.Text = LoginInfo.m_strdepartmentName;
            }
            else
            {
                this.m_txtDept.Text = m_objDefaultVO.m_strDefaultDeptName;
            }
            //检查部位
            ((clsCtlBultrasoundWorkStation_AI)objController).m_mthSetCheckPart(m_strBSTypeID);

            //获取分析按钮
            if (m_blnIs64Process)
            {
                // Analysis is restarted only in the 64-bit process and only when a capture mode is
                // chosen. The view checked depends on the mode string and on _analysisMT, and it
                // must currently be hosted in m_pnlImgView.
                if (m_cboBSModel.SelectedItem != null)
                {
                    string _type = m_cboBSModel.SelectedItem.ToString();
                    if (_type == "USB Convex Probe" || _type.Contains("手持探头"))//超声图像获取方式为直接采图
                    {
                        // For direct-capture probes, m_objUSBConvexProbeView is used when
                        // _analysisMT is false and m_objAIImageBox when it is true. In each case
                        // m_btnAnalysis_Click runs only when BoxStatus is 2 or 3.
                        if (!_analysisMT && m_pnlImgView.Controls.Contains(m_objUSBConvexProbeView))
                        {
                            if (m_objUSBConvexProbeView.BoxStatus == 2 || m_objUSBConvexProbeView.BoxStatus == 3)
                            {
                                m_btnAnalysis_Click(null, null);//获取分析单元
                            }
                        }
                        else if (_analysisMT && m_pnlImgView.Controls.Contains(m_objAIImageBox))
                        {
                            if (m_objAIImageBox.BoxStatus == 2 || m_objAIImageBox.BoxStatus == 3)
                            {
                                m_btnAnalysis_Click(null, null);//获取分析单元
                            }
                        }
                    }                        
                    else if (_type == "OK Image Card" || _type == "Capture Card")
                    {
                        // Capture-card modes use m_objOKImgView, under the same BoxStatus 2 or 3
                        // condition.
                        if (m_pnlImgView.Controls.Contains(m_objOKImgView))
                        {
                            if (m_objOKImgView.BoxStatus == 2 || m_objOKImgView.BoxStatus == 3)
                            {
                                m_btnAnalysis_Click(null, null);//获取分析单元
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 工具栏上的[添加诊疗卡信息] 按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void AddPatientCardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DateTime st = System.DateTime.Now;
            #region 登记前再确认一下身份证和手机号是否已绑定其他病人
            // Before a new card is created, any phone, card number or ID card already bound to a
            // patient stops the process. Each check sets a filter on clsUclPatientInfo and queries
            // again. An exception in these checks is only logged, and card creation still goes
            // ahead.
            try
            {
                // A name is required. Without one, a tip appears next to the name box and no card
                // is created.
                if (string.IsNullOrWhiteSpace(m_txtName.Text.Trim()))
                {
                    m_mthSetTips(m_txtName, "新建诊疗卡前请填好姓名信息");
                    return;
                }
                if (!string.IsNullOrWhiteSpace(m_txtTel.Text.Trim()))
                {
                    // A phone already registered shows the first matching row's patientname in a
                    // dialog that describes the reuse options, then stops.
                    clsUclPatientInfo.PatMobile = m_txtTel.Text.Trim();
                    clsUclPatientInfo.m_mthGetPatientInfo();
                    if (clsUclPatientInfo.RowsCount > 0)
                    {
                        var tb = clsUclPatientInfo.m_dgvData.DataSource as DataTable;
                        var pName = tb.Rows[0]["patientname"].ToString();
                        var msg = m_txtTel.Text + " 手机号已经登记绑定：" + pName + "，\r\n可通过以下任意方式为其创建新检查单：" +
                            "\r\n    1) 查找记录并打开，再点【复用】按钮生成新单；\r\n    2) 在手机号输入框按回车，关联信息生成新单。";
                        AIMessageBox objMessageBox = new AIMessageBox();
                        objMessageBox.m_mthSetMessage(msg);
                        objMessageBox.ShowDialog();
                        return;
                    }
                }
                if (!string.IsNullOrWhiteSpace(m_txtCardID.Text.Trim()))
                {
                    // A card number already registered is reported with a tip next to the box
                    // rather than a dialog.
                    clsUclPatientInfo.PatCardID = m_txtCardID.Text.Trim();
                    clsUclPatientInfo.m_mthGetPatientInfo();
                    if (clsUclPatientInfo.RowsCount > 0)
                    {
                        m_mthSetTips(m_txtCardID, "该诊疗卡号码已被注册，请确认输入是否正确！");
                        return;
                    }
                }
                if (!string.IsNullOrWhiteSpace(m_txtIDCard.Text.Trim()))
                {
                    // An ID card already registered is handled like the phone check, naming the
                    // patient it is bound to.
                    clsUclPatientInfo.IDCard = m_txtIDCard.Text.Trim();
                    clsUclPatientInfo.m_mthGetPatientInfo();
                    if (clsUclPatientInfo.RowsCount > 0)
                    {
                        var tb = clsUclPatientInfo.m_dgvData.DataSource as DataTable;
                        var pName = tb.Rows[0]["patientname"].ToString();
                        var msg = m_txtIDCard.Text + " 身份证号已经登记绑定：" + pName + "，\r\n可通过以下任意方式为其创建新检查单：" +
                            "\r\n    1) 查找并打开记录，再点【复用】按钮生成新单；\r\n    2) 在身份证输入框按回车，关联信息生成新单。";
                        AIMessageBox objMessageBox = new AIMessageBox();
                        objMessageBox.m_mthSetMessage(msg);
                        objMessageBox.ShowDialog();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError(ex.ToString());
            }
            #endregion

            string newCardID = "";
            try
            {
                clsController_Patient objICardController = new clsController_Patient();


                // The new card number comes back through the ref argument. Sex is passed as the
                // combo's display text, and the birth date as the picker value.
                objICardController.m_lngQuickAddNewPatient(LoginInfo.m_strEmpID, m_txtTel.Text.Trim(), m_txtIDCard.Text.Trim(), m_txtName.Text.Trim(), m_cboSex.Text.Trim(), m_dtpBirth.Value, ref newCardID);
                objICardController = null;
            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError("[建卡失败]" + ex.Message);
                // On failure the error is logged and newCardID is reset, so the finally block
                // leaves the card box unchanged.
                newCardID = "";
            }
            finally
            { 
                // The card box is written only when a non-blank number was returned, whether
                // creation succeeded or failed.
                if (!string.IsNullOrWhiteSpace(newCardID))
                {
                    //数据库更新成功之后 本地同时写入新单号
                    m_txtCardID.Text = newCardID;
                }
            }
        }

        private void m_txtIDCard_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // A space (char 32) is dropped by replacing the key with '\0'.
                if (e.KeyChar == (char)32)
                {
                    e.KeyChar = '\0';
                }
                else if (e.KeyChar == (char)1)
                {
                    // Char 1 is Ctrl+A, which selects all the text in the box.
                    m_txtIDCard.SelectAll();
                }
                else if (e.KeyChar == (char)8 || e.KeyChar == (char)3 || e.KeyChar == (char)22 || e.KeyChar == '\r')
                {
                    //back:8, ctrl+c: 3, ctrl+v:22
                }
                else if (m_txtIDCard.Text.Trim().Length >= 18)
                {
                    // Once the trimmed text has 18 characters, any further key other than the
                    // editing and control keys above is rejected with a tip.
                    e.Handled = true;
                    m_mthSetTips(m_txtIDCard, "身份证号最长18位,请确认.");
                }
                else
                {
                    // Each key is upper-cased, full-width parentheses become ASCII ones, and ToDBC
                    // narrows other full-width characters, so the regex below sees plain
                    // characters.
                    string s = e.KeyChar.ToString().Trim().ToUpper();
                    s = s.Replace('（', '(').Replace('）', ')');
                    s = ToDBC(s);

                    #region 过滤字母和数字以外的字符
                    // After that normalisation only digits, letters, parentheses and '*' are
                    // accepted; anything else is dropped with a tip.
                    if (!string.IsNullOrEmpty(s) && s != "" && Regex.IsMatch(s, @"[^0-9a-z\(\)\*]", RegexOptions.IgnoreCase))
                    {
                        m_mthSetTips(m_txtIDCard, "输入字符非法，只能输入字符【0-9 A-Z * ()】。");
                        e.KeyChar = '\0';
                        return;
                    }
                    #endregion
                    // Convert.ToChar needs exactly one character. A key that trims to nothing
                    // makes it throw; the catch logs this, and the key goes through as typed.
                    e.KeyChar = Convert.ToChar(s);
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Converts each character independently, and the string keeps its length.
        /// </summary>
        private string ToDBC(String input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // Char 12288 becomes a plain space (32).
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                // Characters strictly between 65280 and 65375 move down by 65248. For example,
                // 65297 becomes 49, the digit '1'.
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        /// <summary>
        /// 身份证验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_txtIDCard_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(m_txtIDCard.Text.Trim()))
            {
                // The accepted forms are 15 digits, 18 digits, or 17 digits followed by X in
                // either case. On failure a warning appears and the box is cleared; otherwise
                // birth date, age and sex are filled from the number.
                if (!Regex.IsMatch(m_txtIDCard.Text.Trim(), @"^(^\d{15}$|^\d{18}$|^\d{17}(\d|X|x))$", RegexOptions.IgnoreCase))
                {
                    MessageBox.Show("请输入正确的身份证号码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    m_txtIDCard.Clear();
                    return;
                }
                else
                {
                    string strBirth = "";
                    m_blnIDCardToAge(out strBirth);
                }
            }
        }

        /// <summary>
        /// 根据身份证号码 计算生日 性别 年龄
        /// </summary>
        public bool m_blnIDCardToAge(out string strBirth)
        {
            // Reads the ID-card box, not a parameter. It returns false if the number fails the
            // check or an exception occurs, and true otherwise, including when the length is
            // neither 15 nor 18 and nothing is changed.
            string _txtICard = m_txtIDCard.Text.Trim();
            strBirth = "";
            int intGender = 0;
            try
            {
                clsGetCurrentTime objSrv = new clsGetCurrentTime();
                // The current time comes from the database server, so the age does not depend on
                // the workstation clock.
                DateTime dtmCurrentTime = objSrv.m_dtmDateTimeNowFromDB();//获取服务器时间
                #region 根据身份证计算年龄
                if (_txtICard.Length == 15 || _txtICard.Length == 18)
                {
                    if (!string.IsNullOrEmpty(_txtICard))
                    {
                        // m_blnIdentityCardChecking fills strBirth and intGender by reference. A
                        // failed check shows a tip, clears the box and returns false.
                        bool Idcard = jalmeBex.Pub.Utility.clsCommon.m_blnIdentityCardChecking(_txtICard, ref  strBirth, ref intGender);
                        if (Idcard == false)
                        {
                            m_mthSetTips(m_txtIDCard, "身份证号输入不正确，请重新输入。");
                            m_txtIDCard.Clear();
                            return false;
                        }
                    }
                    if (!string.IsNullOrEmpty(strBirth))
                    {
                        // The birth picker, age text and sex are set only when a birth date string
                        // came back.
                        m_dtpBirth.Value = Convert.ToDateTime(strBirth);
                        //年龄
                        m_txtAge.Text = clsCalculateAge.m_strCalAge(strBirth, dtmCurrentTime, clsGlobalValueTool.m_OblGlobalHospital.m_enmHospital);
                        //性别
                        m_cboSex.SelectedIndex = intGender;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception, such as a birth string that cannot be parsed, is logged and
                // reported as false.
                clsLogText objLogText = new clsLogText();
                objLogText.LogError(ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 出生年月
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_dtpBirth_Leave(object sender, EventArgs e)
        {
            // When the birth picker loses focus, the age is recomputed from its date part against
            // the database server time, and m_blnAgeCal is set.
            clsGetCurrentTime objSrv = new clsGetCurrentTime();
            DateTime dtmCurrentTime = objSrv.m_dtmDateTimeNowFromDB();//获取服务器时间
            this.m_blnAgeCal = true;
            m_txtAge.Text = clsCalculateAge.m_strCalAge(this.m_dtpBirth.Value.ToString("yyyy-MM-dd"), dtmCurrentTime, clsGlobalValueTool.m_OblGlobalHospital.m_enmHospital);
        }

        private void m_lblIDCard_Click(object sender, EventArgs e)
        {
            // Reading an ID card is allowed only while m_lblNewInfo is visible; otherwise a dialog
            // asks the user to start a new record first.
            if (!m_lblNewInfo.Visible)
            {
                UCMessageBoxEx.Show("请先点击左上角的 [新建]，再通过身份证读卡器获取[填写]信息", "温馨提示", MessageBoxButtons.OK);
            }
            else if (!m_blnIs64Process)
            {
                // In a non-64-bit process the card is read synchronously. The list must have more
                // than one entry, and then entries 0, 4 and 5 are used as name, ID number and
                // address.
                clsIDCardReader_JL objIDCardReader = new clsIDCardReader_JL();
                List<string> lstCardInfo = objIDCardReader.ReadIDCard();
                if (lstCardInfo.Count > 1)
                {
                    m_txtName.Text = lstCardInfo[0].Trim();
                    m_txtIDCard.Text = lstCardInfo[4].Trim();
                    string strBirth = "";
                    // Filling the ID box and then calling m_blnIDCardToAge also sets birth date,
                    // age and sex. With auto-save checked, the record is saved at once.
                    m_blnIDCardToAge(out strBirth);
                    m_txtAddress.Text = lstCardInfo[5].Trim();
                    if (ckb_AutoSave.Checked) m_btnSave_Click(null, null);
                }
            }
            else
            {
                // In the 64-bit process the read runs on a background task through the controller,
                // so this click returns immediately and the controller fills the fields.
                Task.Factory.StartNew(() =>
                {
                    if (objController != null)
                    {
                        ((clsCtlBultrasoundWorkStation_AI)objController).m_mthReadIDCard64();
                    }
                });
            }
        }

        /// <summary>
        /// 在文本框旁显示提示信息
        /// </summary>
        public void m_mthSetTips(TextBox p_objControl, string p_strMessage)
        {
            try
            {
                // The TextBox overload loads Opd.Base.Gui.dll from the application base directory
                // and calls frmShowMessage_plus late-bound through dynamic. Any load or call
                // failure is logged with the message text and is not shown to the user.
                System.Reflection.Assembly objAssembly = System.Reflection.Assembly.LoadFile(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Opd.Base.Gui.dll");
                dynamic objShowMessage = objAssembly.CreateInstance("jalmeBex.Opd.Base.Gui.frmShowMessage_plus");
                objShowMessage.m_mthShowByTextBox(p_objControl, p_strMessage);
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError("[SetTips][" + p_strMessage + "]" + ex.Message);
            }
        }

        /// <summary>
        /// 在控件旁显示提示信息
        /// </summary>
        public void m_mthSetTips(Control p_objControl, string p_strMessage)
        {
            try
            {
                // The Control overload uses frmShowMessage_plus directly. A TextBox argument
                // selects the other, more specific overload at compile time.
                frmShowMessage_plus objShowMessage = new frmShowMessage_plus();
                objShowMessage.m_mthShowByControl(p_objControl, p_strMessage);
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError("[SetTips][" + p_strMessage + "]" + ex.Message);
            }
        }

        private void m_btnAudit_Click(object sender, EventArgs e)
        {
            // When JudgingAnalysisStatus returns true, the audit is skipped.
            if (JudgingAnalysisStatus("m_btnAudit_Click")) return;
            ((clsCtlBultrasoundWorkStation_AI)objController).m_mthAuditReportByID();//审核报告单
        }


        /// <summary>
        /// 获取结构化影像信息
        /// </summary>
        /// <param name="p_strDateUTC"></param>
        /// <param name="p_intType"></param>
        /// <param name="p_objData"></param>
        private void m_mthSaveProblemImage(string p_strDateUTC, int p_intType, byte[] p_objData)
        {
            // The objPicWithMacInfo, objPicWithMacAyncInfo and strSavedPath values are declared
            // outside the try because the finally block uses them to decide whether to forward the
            // image.
            clsRISImageInfo objPicWithMacInfo = null;
            clsRISImageInfo objPicWithMacAyncInfo = null;
            string strSavedPath = string.Empty;
            try
            {
                // The image manager is created on first use and kept on the form for later saves.
                if (m_objManager == null)
                {
                    m_objManager = new clsImageFileManager();
                }

                // Nothing is saved unless a report item with a Tag is selected and m_strReportID
                // is set.
                if (m_objCurrentItem != null && m_objCurrentItem.Tag != null && !String.IsNullOrEmpty(m_strReportID))
                {
                    if (p_objData != null)
                    {
                        System.Drawing.Image image = clsCtlBultrasoundWorkStation_AI.m_mthByteToImage(p_objData);
                        if (image != null)
                        {
                            // The side is added to the UTC key, so "K" becomes "K.L" for the left
                            // breast and "K.R" otherwise.
                            if (IsLeftBreast)
                            {
                                p_strDateUTC = p_strDateUTC + ".L";
                            }
                            else
                            {
                                p_strDateUTC = p_strDateUTC + ".R";
                            }

                            // strSavedPath receives the saved file path and the async info is the record
                            // still to be written. Both are used after this call.
                            objPicWithMacInfo = m_objManager.m_objSaveImageInfoWithMac(this.m_strReportID, (m_objCurrentItem.Tag as clsUltraSoundReport).m_strPatientID,
                                "US", m_dtpRecordDate.Value, image, out strSavedPath, out objPicWithMacAyncInfo, 1, p_strDateUTC, p_intType);
                            // With a thread pool, the record still to be written is queued;
                            // without one, it is written to the database on this thread.
                            if (objPicWithMacAyncInfo != null && m_objThreadPool != null)
                            {
                                m_objThreadPool.m_mthAddToQueue(objPicWithMacAyncInfo);
                            }
                            else
                            {
                                m_objManager.m_lngSaveImageInfoWithMacToDB(objPicWithMacAyncInfo);
                            }
                        }

                    }
                    else  // 当保存图像类型为不识别类型时，需要将DCM进行删除
                    {
                        // With no image data, only the report and patient IDs are passed on to
                        // m_mthPassIDsToAIForSaveAnalysisInfo.
                        clsImageFileManager.m_mthPassIDsToAIForSaveAnalysisInfo(m_strReportID, (m_objCurrentItem.Tag as clsUltraSoundReport).m_strPatientID);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError("[ERROR]" + ex.StackTrace);
            }
            finally
            {
                // The image goes to the controller for AI only when a path was returned, save info
                // exists and the file is on disk. This check runs in finally, so it happens even
                // after a later step in the try has thrown.
                if (!String.IsNullOrEmpty(strSavedPath) && objPicWithMacInfo != null && System.IO.File.Exists(strSavedPath))
                {
                    //调用用AI方法，发送数据
                    ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthCreateImageVO(new AIclsRISImageInfo(objPicWithMacInfo));
                }
            }
        }

        /// <summary>
        /// 获取结构化影像信息
        /// </summary>
        /// <param name="p_strDateUTC"></param>
        /// <param name="p_intType"></param>
        /// <param name="p_objData"></param>
        private void m_mthSaveProblemImageEX(string p_strDateUTC, int p_intType, byte[] p_objData, BUAnalysisResult p_BUAnalysisResult)
        {
            clsRISImageInfo objPicWithMacInfo = null;
            clsRISImageInfo objPicWithMacAyncInfo = null;
            string strSavedPath = string.Empty;

            // This runs before the try, so an exception from it leaves the method without being
            // logged here.
            InitializeBiradsAndPrintImageSetting();
            try
            {
                if (m_objManager == null)
                {
                    m_objManager = new clsImageFileManager();
                }

                if (m_objCurrentItem != null && m_objCurrentItem.Tag != null && !String.IsNullOrEmpty(m_strReportID))
                {
                    if (p_objData != null)
                    {
                        System.Drawing.Image image = clsCtlBultrasoundWorkStation_AI.m_mthByteToImage(p_objData);
                        if (image != null)
                        {
                            if (IsLeftBreast)
                            {
                                p_strDateUTC = p_strDateUTC + ".L";
                            }
                            else
                            {
                                p_strDateUTC = p_strDateUTC + ".R";
                            }

                            // Same save path as m_mthSaveProblemImage, except that the analysis
                            // result is stored with the image and the EX queue and database
                            // methods are used.
                            objPicWithMacInfo = m_objManager.m_objSaveImageInfoWithMacEX(this.m_strReportID, (m_objCurrentItem.Tag as clsUltraSoundReport).m_strPatientID,
                                "US", m_dtpRecordDate.Value, image, out strSavedPath, out objPicWithMacAyncInfo, 1, p_strDateUTC, p_intType, p_BUAnalysisResult);
                            if (objPicWithMacAyncInfo != null && m_objThreadPool != null)
                            {
                                m_objThreadPool.m_mthAddToQueueEX(objPicWithMacAyncInfo);
                            }
                            else
                            {
                                m_objManager.m_lngSaveImageInfoWithMacToDBEX(objPicWithMacAyncInfo);
                            }
                            // Each saved key is appended to textBox_ImageUID, separated by '#'.
                            // From empty, saving "A.L" and then "B.R" gives "A.L#B.R".
                            if (!string.IsNullOrWhiteSpace(textBox_ImageUID.Text.Trim()))
                                textBox_ImageUID.Text += "#" + p_strDateUTC;
                            else
                                textBox_ImageUID.Text = p_strDateUTC;
                        }

                    }
                    else  // 当保存图像类型为不识别类型时，需要将DCM进行删除
                    {
                        clsImageFileManager.m_mthPassIDsToAIForSaveAnalysisInfo(m_strReportID, (m_objCurrentItem.Tag as clsUltraSoundReport).m_strPatientID);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError("[ERROR]" + ex.StackTrace);
            }
            finally
            {
                if (!String.IsNullOrEmpty(strSavedPath) && objPicWithMacInfo != null && System.IO.File.Exists(strSavedPath))
                {
                    //调用用AI方法，发送数据
                    ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthCreateImageVO(new AIclsRISImageInfo(objPicWithMacInfo));
                }
            }
        }
        /// <summary>
        /// Track回放保存
        /// </summary>
        /// <param name="p_strDateUTC"></param>
        /// <param name="p_intType"></param>
        private void m_mthSaveTrackRecordImageSave(string p_strDateUTC, int p_intType)
        {
            // Saves the track image only while the track-record form exists and has not been
            // disposed; otherwise the call does nothing.
            if (m_objFrmTR != null && !m_objFrmTR.IsDisposed) m_objFrmTR.m_mthSaveTrackImage(p_strDateUTC);
        }
        /// <summary>
        /// Saves a lesion frame that is already a Bitmap, so it skips the byte conversion.
        /// Otherwise it follows m_mthSaveProblemImageEX, including the side suffix, the image UID
        /// list and the AI hand-off.
        /// </summary>
        private void m_mthRecordVideoAfterCatchLesion(string p_strDateUTC, int p_intType, Bitmap p_image, BUAnalysisResult p_BUAnalysisResult)
        {
            clsRISImageInfo objPicWithMacInfo = null;
            clsRISImageInfo objPicWithMacAyncInfo = null;
            string strSavedPath = string.Empty;

            try
            {
                if (m_objManager == null)
                {
                    m_objManager = new clsImageFileManager();
                }

                // The same report-selection guard applies, and with no image only the report and
                // patient IDs are passed on.
                if (m_objCurrentItem != null && m_objCurrentItem.Tag != null && !String.IsNullOrEmpty(m_strReportID))
                {
                    if (p_image != null)
                    {
                        if (IsLeftBreast)
                        {
                            p_strDateUTC = p_strDateUTC + ".L";
                        }
                        else
                        {
                            p_strDateUTC = p_strDateUTC + ".R";
                        }
                        objPicWithMacInfo = m_objManager.m_objSaveImageInfoWithMacEX(this.m_strReportID, (m_objCurrentItem.Tag as clsUltraSoundReport).m_strPatientID,
                                "US", m_dtpRecordDate.Value, p_image, out strSavedPath, out objPicWithMacAyncInfo, 1, p_strDateUTC, p_intType, p_BUAnalysisResult);
                        if (objPicWithMacAyncInfo != null && m_objThreadPool != null)
                        {
                            m_objThreadPool.m_mthAddToQueueEX(objPicWithMacAyncInfo);
                        }
                        else
                        {
                            m_objManager.m_lngSaveImageInfoWithMacToDBEX(objPicWithMacAyncInfo);
                        }
                        // Keys are appended with '#' to the same textBox_ImageUID list used by
                        // m_mthSaveProblemImageEX.
                        if (!string.IsNullOrWhiteSpace(textBox_ImageUID.Text.Trim()))
                            textBox_ImageUID.Text += "#" + p_strDateUTC;
                        else
                            textBox_ImageUID.Text = p_strDateUTC;
                    }
                    else  // 当保存图像类型为不识别类型时，需要将DCM进行删除
                    {
                        clsImageFileManager.m_mthPassIDsToAIForSaveAnalysisInfo(m_strReportID, (m_objCurrentItem.Tag as clsUltraSoundReport).m_strPatientID);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError("[ERROR]" + ex.StackTrace);
            }
            finally
            {
                // The image is forwarded to the AI controller only when the file was actually
                // written to disk.
                if (!String.IsNullOrEmpty(strSavedPath) && objPicWithMacInfo != null && System.IO.File.Exists(strSavedPath))
                {
                    //调用用AI方法，发送数据
                    ((clsCtlBultrasoundWorkStation_AI)this.objController).m_mthCreateImageVO(new AIclsRISImageInfo(objPicWithMacInfo));
                }
            }
        }
    }
    #endregion
}
