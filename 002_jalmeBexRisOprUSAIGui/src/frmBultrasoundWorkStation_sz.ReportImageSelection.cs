/*
 * Picks the ultrasound images that go into a report and handles the report-image buttons on the
 * workstation form. Getting report images loads the lesion rows for a report ID and parses them.
 * The parsed list is split with mthSpitImageInfoListByNum, and the second list is split again by
 * lesion label and breast side. For each label and side, only the images with the largest lesion
 * areas are kept. The result is sent to the report only when every file exists locally. That
 * result is stored in m_lstReportImageInfo, which the save handler later reads to write the
 * checked images and the BI-RADS values, and m_blnReportImageSaved records the outcome.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using jalmeBex.Base.Control;
using jalmeBex.Base.Global.Info;
using jalmeBex.Pub.Utility;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class frmBultrasoundWorkStation_sz : jalmeBex.Base.Gui.frmMDI_Child_Base
    {
        /// <summary>
        /// 按病灶类型和左右侧拆分图像
        /// </summary>
        private void mthSpitImageInfoListByType(List<clsRISImageInfo> lstImageInfo, out List<KeyValuePair<string, clsRISImageInfo>> lstDicImageInfo_Left, out List<KeyValuePair<string, clsRISImageInfo>> lstDicImageInfo_Right)
        {
            // Both out lists are created before the empty check, so callers always get non-null
            // lists, even for null or empty input.
            lstDicImageInfo_Left = new List<KeyValuePair<string, clsRISImageInfo>>();
            lstDicImageInfo_Right = new List<KeyValuePair<string, clsRISImageInfo>>();
            if (lstImageInfo == null || lstImageInfo.Count == 0) return;

            foreach (clsRISImageInfo objImageInfo in lstImageInfo)
            {
                // Only the first lesion type decides an image's label, so every image passed in
                // needs at least one entry in LessionTypes.
                LessionType lessionType = objImageInfo.m_AIAnalysisResult.LessionTypes[0];
                // A type the switch does not match, such as Normal, keeps the empty label, and
                // mthGetBiggestLesions4Report then files it in its catch-all group.
                string strType = "";
                switch (lessionType)
                {
                    case LessionType.Malignant:
                        strType = "恶性肿块";
                        break;
                    // These three mass subtypes share one label, so they compete for the same
                    // per-label image slots.
                    case LessionType.Mass:
                    case LessionType.SolidMass:
                    case LessionType.ComplexMass:
                        strType = "肿块";
                        break;
                    case LessionType.Cyst:
                    case LessionType.ComplexCyst:
                        strType = "囊肿";
                        break;
                    case LessionType.LymphNode:
                        strType = "淋巴结";
                        break;
                    case LessionType.Other:
                        strType = "其他异常";
                        break;
                    case LessionType.Inflammation:
                        strType = "炎性";
                        break;
                }
                // Side is decided only by the ".L." substring in the file name. For example,
                // "x.L.1.png" goes left, while a name with any other or no side marker goes right.
                if (objImageInfo.m_strFileName.Contains(".L."))
                    lstDicImageInfo_Left.Add(new KeyValuePair<string, clsRISImageInfo>(strType, objImageInfo));
                else
                    lstDicImageInfo_Right.Add(new KeyValuePair<string, clsRISImageInfo>(strType, objImageInfo));
            }
        }

        /// <summary>
        /// Sorts by key, largest first, into a new dictionary. GetBiggestItems takes entries in
        /// enumeration order, so this ordering is what puts the largest entries first.
        /// </summary>
        private Dictionary<int, clsRISImageInfo> LesionAreaSort(Dictionary<int, clsRISImageInfo> dic)
        {
            dic = dic.OrderByDescending(i => i.Key).ToDictionary(i => i.Key, i => i.Value);
            return dic;
        }

        /// <summary>
        /// Overload used by mthGetBiggestLesions4Report, where the key is the image and the value
        /// is its lesion area, so sorting is by value.
        /// </summary>
        private Dictionary<clsRISImageInfo, int> LesionAreaSort(Dictionary<clsRISImageInfo, int> dic)
        {
            dic = dic.OrderByDescending(i => i.Value).ToDictionary(i => i.Key, i => i.Value);
            return dic;
        }

        /// <summary>
        /// Returns the first intCnt values in enumeration order. An intCnt of 0 returns an empty
        /// list, and a negative intCnt never reaches 0, so every entry is returned.
        /// </summary>
        private List<clsRISImageInfo> GetBiggestItems(Dictionary<int, clsRISImageInfo> dic, int intCnt = 2)
        {
            List<clsRISImageInfo> lstResult = new List<clsRISImageInfo>();
            if (dic.Count > 0)
            {
                foreach (KeyValuePair<int, clsRISImageInfo> item in dic)
                {
                    if (intCnt == 0)
                    {
                        break;
                    }
                    lstResult.Add(item.Value);
                    intCnt--;
                }
            }
            return lstResult;
        }

        /// <summary>
        /// Same selection as the other overload, but returns the keys, which here are the images.
        /// </summary>
        private List<clsRISImageInfo> GetBiggestItems(Dictionary<clsRISImageInfo, int> dic, int intCnt = 2)
        {
            List<clsRISImageInfo> lstResult = new List<clsRISImageInfo>();
            if (dic.Count > 0)
            {
                foreach (KeyValuePair<clsRISImageInfo, int> item in dic)
                {
                    if (intCnt == 0)
                    {
                        break;
                    }
                    lstResult.Add(item.Key);
                    intCnt--;
                }
            }
            return lstResult;
        }

        /// <summary>
        /// 每种病灶类型取面积最大的若干张图像用于报告
        /// </summary>
        private void mthGetBiggestLesions4Report(List<KeyValuePair<string, clsRISImageInfo>> lstDicImageInfo, out List<clsRISImageInfo> lstImageInfo, int intCnt = 2)
        {
            // The out list is always assigned, so an empty or null input yields an empty list
            // rather than null.
            lstImageInfo = new List<clsRISImageInfo>();
            if (lstDicImageInfo == null || lstDicImageInfo.Count == 0) return;

            // There is one area table per label, keyed by the image object, so passing the same
            // image object twice would make Add throw.
            Dictionary<clsRISImageInfo, int> dicMalignant = new Dictionary<clsRISImageInfo, int>();
            Dictionary<clsRISImageInfo, int> dicMass = new Dictionary<clsRISImageInfo, int>();
            Dictionary<clsRISImageInfo, int> dicCyst = new Dictionary<clsRISImageInfo, int>();
            Dictionary<clsRISImageInfo, int> dicLymphNode = new Dictionary<clsRISImageInfo, int>();
            Dictionary<clsRISImageInfo, int> dicHyperplasia = new Dictionary<clsRISImageInfo, int>();
            Dictionary<clsRISImageInfo, int> dicOther = new Dictionary<clsRISImageInfo, int>();

            foreach (KeyValuePair<string, clsRISImageInfo> item in lstDicImageInfo)
            {
                string strType = item.Key;
                clsRISImageInfo objImageInfo = item.Value;
                // Area is width times height of the first lesion rectangle, which pairs with the
                // first lesion type used for the label. For example, w=40 and h=25 give 1000.
                Rect rect = objImageInfo.m_AIAnalysisResult.LessionRects[0];
                int intArea = rect.w * rect.h;
                // Labels are matched as exact strings. "其他异常", "炎性" and the empty label all fall
                // through to the catch-all table.
                if (strType == "恶性肿块")
                {
                    dicMalignant.Add(objImageInfo, intArea);
                }
                else if (strType == "肿块")
                {
                    dicMass.Add(objImageInfo, intArea);
                }
                else if (strType == "囊肿")
                {
                    dicCyst.Add(objImageInfo, intArea);
                }
                else if (strType == "淋巴结")
                {
                    dicLymphNode.Add(objImageInfo, intArea);
                }
                else if (strType == "增生")
                {
                    dicHyperplasia.Add(objImageInfo, intArea);
                }
                else
                {
                    dicOther.Add(objImageInfo, intArea);
                }
            }

            // Each table is sorted by area, largest first, before GetBiggestItems takes its
            // leading entries.
            dicMalignant = LesionAreaSort(dicMalignant);
            dicMass = LesionAreaSort(dicMass);
            dicCyst = LesionAreaSort(dicCyst);
            dicLymphNode = LesionAreaSort(dicLymphNode);
            dicHyperplasia = LesionAreaSort(dicHyperplasia);
            dicOther = LesionAreaSort(dicOther);

            // intCnt applies per label, so one side can yield up to six times intCnt images. With
            // intCnt 2 and malignant areas 900, 400 and 1600, the picks are 1600 and then 900.
            List<clsRISImageInfo> lstMalignant = GetBiggestItems(dicMalignant, intCnt);
            List<clsRISImageInfo> lstMass = GetBiggestItems(dicMass, intCnt);
            List<clsRISImageInfo> lstCyst = GetBiggestItems(dicCyst, intCnt);
            List<clsRISImageInfo> lstLymphNode = GetBiggestItems(dicLymphNode, intCnt);
            List<clsRISImageInfo> lstHyperplasia = GetBiggestItems(dicHyperplasia, intCnt);
            List<clsRISImageInfo> lstOther = GetBiggestItems(dicOther, intCnt);

            // Output order is malignant, mass, cyst, lymph node, hyperplasia, then the rest, and
            // the report receives the images in this order.
            lstImageInfo.AddRange(lstMalignant);
            lstImageInfo.AddRange(lstMass);
            lstImageInfo.AddRange(lstCyst);
            lstImageInfo.AddRange(lstLymphNode);
            lstImageInfo.AddRange(lstHyperplasia);
            lstImageInfo.AddRange(lstOther);
        }

        /// <summary>
        /// A null sender marks a call from code, which exits silently instead of prompting when no
        /// patient is selected.
        /// </summary>
        private void btn_GetReportImage_Click(object sender, EventArgs e)
        {
            if (m_objCurrentItem == null)
            {
                if (sender == null) return;
                UCMessageBoxEx.Show("请先选择患者，再重新获取报告图", "温馨提示", MessageBoxButtons.OK);
                return;
            }

            // BI-RADS is computed and the combo box is refreshed before the new-push check, so
            // this step runs even when m_blnNewPushType is false.
            WaittingUI.WaittingForWork("正在计算 BI-RADS 分级, 请稍候……", o =>
            {
                CalculateBIRADS(out LeftBIRADSImagePathStack, out RightBIRADSImagePathStack, out OldBIRADSImagePathStack);
                SetBIRADSComboBox();
            }, null);

            // Clearing the lists and the saved flag here means a later save cannot reuse images
            // from a previous patient or an earlier fetch.
            m_blnReportImageSaved = false;
            m_lstReportImageInfo.Clear();
            m_lstImageInfo.Clear();

            if (!m_blnNewPushType) return;

            DataTable dtImageInfo;
            string strReportID;
            // The report object's ID is preferred, and the text box is used only when that ID is
            // blank.
            clsUltraSoundReport objReport = m_objCurrentItem.Tag as clsUltraSoundReport;
            if (!string.IsNullOrWhiteSpace(objReport.m_strReportID))
                strReportID = objReport.m_strReportID;
            else
                strReportID = m_txtReportID.Text.Trim();

            if (string.IsNullOrWhiteSpace(strReportID))
            {
                UCMessageBoxEx.Show("报告ID为空，是否已经选择了病人？\n请从列表中重新打开 " + objReport.m_strPatientName + " 后再尝试保存象限图", "温馨提示", MessageBoxButtons.OK);
                return;
            }

            // Selection runs only for a positive result with at least one row. Otherwise the
            // method ends with both lists left empty.
            long lngRes = clsImageFileManager.m_lngGetLesionInfo4Report(strReportID, out dtImageInfo);
            if (lngRes > 0L && dtImageInfo != null && dtImageInfo.Rows.Count > 0)
            {
                List<clsRISImageInfo> lst_ImageInfoAll = new List<clsRISImageInfo>();
                List<clsRISImageInfo> lst_ImageInfoDiverse = new List<clsRISImageInfo>();
                List<clsRISImageInfo> lst_ImageInfoSingle = new List<clsRISImageInfo>();
                List<KeyValuePair<string, clsRISImageInfo>> lst_TypeImageInfo_Left = new List<KeyValuePair<string, clsRISImageInfo>>();
                List<KeyValuePair<string, clsRISImageInfo>> lst_TypeImageInfo_Right = new List<KeyValuePair<string, clsRISImageInfo>>();
                List<clsRISImageInfo> lst_ImageInfoBiggest_Left = new List<clsRISImageInfo>();
                List<clsRISImageInfo> lst_ImageInfoBiggest_Right = new List<clsRISImageInfo>();
                List<clsRISImageInfo> lst_ImageInfoReport = new List<clsRISImageInfo>();
                // This flag is captured by the lambda and read after the wait call to decide
                // whether to send.
                bool blnAllDownLoaded = true;

                WaittingUI.WaittingForWork("正在推送报告图片, 请稍候……", o =>
                {
                    // m_lstImageInfo is replaced with every parsed image, not only the ones chosen
                    // for the report.
                    mthParsingImageInfo(dtImageInfo, out lst_ImageInfoAll);
                    m_lstImageInfo = lst_ImageInfoAll;
                    // The first list from this split goes into the report whole, and only the
                    // second list goes through per-label, per-side selection.
                    mthSpitImageInfoListByNum(lst_ImageInfoAll, out lst_ImageInfoDiverse, out lst_ImageInfoSingle);
                    mthSpitImageInfoListByType(lst_ImageInfoSingle, out lst_TypeImageInfo_Left, out lst_TypeImageInfo_Right);

                    // Images per label per side come from the per-hospital parameter AI21. A blank
                    // value means 2, and a non-numeric value makes int.Parse throw.
                    string strCount = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI21", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
                    if (string.IsNullOrWhiteSpace(strCount)) strCount = "2";
                    int intCount = int.Parse(strCount);

                    mthGetBiggestLesions4Report(lst_TypeImageInfo_Left, out lst_ImageInfoBiggest_Left, intCount);
                    mthGetBiggestLesions4Report(lst_TypeImageInfo_Right, out lst_ImageInfoBiggest_Right, intCount);

                    // Report order is the first split list, then the left picks, then the right
                    // picks.
                    lst_ImageInfoReport.AddRange(lst_ImageInfoDiverse);
                    lst_ImageInfoReport.AddRange(lst_ImageInfoBiggest_Left);
                    lst_ImageInfoReport.AddRange(lst_ImageInfoBiggest_Right);

                    // Relative names are rewritten under the startup folder. The loop stops at the
                    // first missing file, shows the warning and clears the flag, so later items
                    // keep their original names.
                    foreach (clsRISImageInfo objImageInfo in lst_ImageInfoReport)
                    {
                        string strFileName = objImageInfo.m_strFileName;
                        if (!strFileName.Contains(Application.StartupPath))
                            objImageInfo.m_strFileName = Application.StartupPath + "\\" + objImageInfo.m_strFileName;
                        if (!File.Exists(objImageInfo.m_strFileName))
                        {
                            MessageTip.ShowWarning(objImageInfo.m_strFileName + "\r\n正在下载，请稍候通过【刷新报告图】按钮获取报告图", 500, default(System.Drawing.Point?), false);
                            blnAllDownLoaded = false;
                            break;
                        }
                    }
                }, null);

                // Only a complete set is stored and sent. Otherwise m_lstReportImageInfo stays
                // empty, and the save handler returns early until images are fetched again.
                if (blnAllDownLoaded)
                {
                    m_lstReportImageInfo = lst_ImageInfoReport;
                    // The cast assumes objController is the AI workstation controller and throws
                    // if it is any other type.
                    clsCtlBultrasoundWorkStation_AI objCtl = (clsCtlBultrasoundWorkStation_AI)objController;
                    objCtl.m_mthSendImageToReportNew(m_lstReportImageInfo, true);
                }
            }
        }

        /// <summary>
        /// Unlike the fetch handler, the new-push check comes before the patient check, so nothing
        /// is shown when the new push type is off.
        /// </summary>
        private void btn_SaveReportImage_Click(object sender, EventArgs e)
        {
            if (!m_blnNewPushType) return;

            if (m_objCurrentItem == null)
            {
                UCMessageBoxEx.Show("请先选择患者，再重新获取报告图", "温馨提示", MessageBoxButtons.OK);
                return;
            }

            string strReportID;
            clsUltraSoundReport objReport = m_objCurrentItem.Tag as clsUltraSoundReport;
            if (!string.IsNullOrWhiteSpace(objReport.m_strReportID))
                strReportID = objReport.m_strReportID;
            else
                strReportID = m_txtReportID.Text.Trim();

            if (string.IsNullOrWhiteSpace(strReportID))
            {
                UCMessageBoxEx.Show("报告ID为空，是否已经选择了病人？\n请从列表中重新打开 " + objReport.m_strPatientName + " 后再尝试保存象限图", "温馨提示", MessageBoxButtons.OK);
                return;
            }

            // An empty list means no complete fetch has succeeded since the last reset, so there
            // is nothing to save.
            if (m_lstReportImageInfo == null || m_lstReportImageInfo.Count == 0) return;

            List<clsRISImageInfo> lstChecked = new List<clsRISImageInfo>();
            List<int> lstIndex = new List<int>();
            int intIndex = 0;
            // When m_blnShowHP is false, images whose only lesion is Normal are skipped. intIndex
            // counts only the kept checked images, so checked, unchecked, checked gives indices 1
            // and 2.
            foreach (clsRISImageInfo objImageInfo in m_lstReportImageInfo)
            {
                if (!m_blnShowHP)
                {
                    if (objImageInfo.m_AIAnalysisResult.nLessionsCount == 1 && objImageInfo.m_AIAnalysisResult.LessionTypes[0] == LessionType.Normal)
                    {
                        continue;
                    }
                }
                if (objImageInfo.m_blnIsChecked)
                {
                    intIndex++;
                    lstIndex.Add(intIndex);
                    lstChecked.Add(objImageInfo);
                }
            }

            int intCheckedCount = lstChecked.Count;
            // With nothing checked, the report counts as saved, and neither the stored images nor
            // BI-RADS are touched.
            if (intCheckedCount == 0)
            {
                m_blnReportImageSaved = true;
                return;
            }
            m_blnReportImageSaved = false;

            // The viewer gets the checked images and m_flEquivalent. The first non-null view among
            // the three, in this priority order, is passed as its task executer.
            frmImageInfoViewer frmViewer = new frmImageInfoViewer();
            frmViewer.SetReportImageList(lstChecked, (double)m_flEquivalent);
            if (m_objUSBConvexProbeView != null)
                frmViewer.SetTaskExecuter(m_objUSBConvexProbeView, "m_objUSBConvexProbeView");
            else if (m_objOKImgView != null)
                frmViewer.SetTaskExecuter(m_objOKImgView, "m_objOKImgView");
            else if (m_objAIImageBox != null)
                frmViewer.SetTaskExecuter(m_objAIImageBox, "m_objAIImageBox");
            // ConfirmStatus is read only after the modal dialog has closed.
            frmViewer.ShowDialog();

            // ShowDialog returns once the user has closed the window with 确认 or 取消.
            bool blnConfirmed = frmViewer.ConfirmStatus;
            if (blnConfirmed)
            {
                // On confirm, the report's stored images are deleted and then the checked list is
                // inserted with its indices, so the stored set is replaced rather than merged.
                clsImageFileManager.m_lngDeleteReportImage(strReportID);
                Thread.Sleep(30);
                clsImageFileManager.m_lngAddReportImageBatch(lstChecked, lstIndex);
            }

            // BI-RADS is written whether or not the dialog was confirmed. The saved flag follows
            // only whether this update returns exactly 1.
            DateTime dtmBirads = default(DateTime);
            enumBIRADS leftBirads = (enumBIRADS)AutoLeftBreastBIRADS;
            enumBIRADS rightBirads = (enumBIRADS)AutoRightBreastBIRADS;
            string strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
            string strEmpID = clsGlobalValueTool.m_ObjGlobalEmployee.m_strEMPID_CHR;
            string strAge = objReport.m_strAge;
            string strCheckDate = objReport.m_dtmCheckDate.ToShortDateString();
            clsBIRADSInfo objBiradsInfo = new clsBIRADSInfo(0L, strHospitalID, strReportID, leftBirads, rightBirads, dtmBirads, strEmpID, strAge, strCheckDate);
            long lngRes = clsImageFileManager.m_mthUpdateBiradsAndInsertHistory(strEmpID, objBiradsInfo);
            m_blnReportImageSaved = lngRes == 1L;
            if (m_blnReportImageSaved)
                MessageTip.Show(string.Format("{0} 张报告图片保存成功，\nBI-RADS({1},{2})保存成功", lstChecked.Count, AutoLeftBreastBIRADS, AutoRightBreastBIRADS), TipIcon.Ok, 2000, default(System.Drawing.Point?), false);
        }

        /// <summary>
        /// Each checked tile in either panel adds its file plus the companion named by swapping
        /// ".1.png" and ".2.png". For example, "a.1.png" also adds "a.2.png", and a name with
        /// neither suffix is added twice unchanged.
        /// </summary>
        private void btn_ImageSaveAs_Click(object sender, EventArgs e)
        {
            List<string> lstFiles = new List<string>();
            foreach (object objControl in flowLayoutPanel1.Controls)
            {
                clsUcl_ImageSelect objImageSelect = objControl as clsUcl_ImageSelect;
                if (objImageSelect.m_cboPrint.Checked)
                {
                    clsRISImageInfo objImageInfo = objImageSelect.CurrentVO as clsRISImageInfo;
                    string strFileName = objImageInfo.m_strFileName;
                    lstFiles.Add(strFileName);
                    if (strFileName.Contains(".1.png"))
                        strFileName = strFileName.Replace(".1.png", ".2.png");
                    else
                        strFileName = strFileName.Replace(".2.png", ".1.png");
                    lstFiles.Add(strFileName);
                }
            }
            foreach (object objControl in flowLayoutPanel2.Controls)
            {
                clsUcl_ImageSelect objImageSelect = objControl as clsUcl_ImageSelect;
                if (objImageSelect.m_cboPrint.Checked)
                {
                    clsRISImageInfo objImageInfo = objImageSelect.CurrentVO as clsRISImageInfo;
                    string strFileName = objImageInfo.m_strFileName;
                    lstFiles.Add(strFileName);
                    if (strFileName.Contains(".1.png"))
                        strFileName = strFileName.Replace(".1.png", ".2.png");
                    else
                        strFileName = strFileName.Replace(".2.png", ".1.png");
                    lstFiles.Add(strFileName);
                }
            }

            // Quadrant images are included once, and the flag is cleared, so a later save-as omits
            // them until the flag is set again.
            if (m_blnGetQuadrantImage)
            {
                m_blnGetQuadrantImage = false;
                if (m_lstQuadrantImage.Count > 0)
                {
                    for (int i = 0; i < m_lstQuadrantImage.Count; i++)
                    {
                        lstFiles.Add(m_lstQuadrantImage[i]);
                    }
                }
            }

            // Healthy images follow the same one-shot rule through their own flag.
            if (m_blnGetHealthyImage)
            {
                m_blnGetHealthyImage = false;
                if (m_lstHealthyImage.Count > 0)
                {
                    for (int i = 0; i < m_lstHealthyImage.Count; i++)
                    {
                        lstFiles.Add(m_lstHealthyImage[i]);
                    }
                }
            }

            if (lstFiles.Count > 0)
            {
                FolderBrowserDialog dlgFolder = new FolderBrowserDialog();
                dlgFolder.Description = "请选择保存报告图路径";
                if (dlgFolder.ShowDialog() == DialogResult.OK)
                {
                    string strDstFolder = dlgFolder.SelectedPath;
                    foreach (string strSrcFile in lstFiles)
                    {
                        // The name keeps its leading backslash, so joining it to the folder yields
                        // folder\name. Existing files are overwritten, and the count shown
                        // includes the companion files.
                        string strName = strSrcFile.Substring(strSrcFile.LastIndexOf('\\'));
                        string strDstFile = strDstFolder + strName;
                        File.Copy(strSrcFile, strDstFile, true);
                    }
                    MessageTip.Show(string.Format("{0} 张报告图片另存成功", lstFiles.Count), TipIcon.Ok, 2000, default(System.Drawing.Point?), false);
                }
            }
        }

        /// <summary>
        /// The new phone must be non-blank, at least 11 characters, and different from the stored
        /// one. Every failing case shows the same warning.
        /// </summary>
        private void btn_AlterPhone_Click(object sender, EventArgs e)
        {
            if (!m_blnIsAllowTag)
            {
                MessageTip.ShowWarning("您没有修改患者手机号码的权限", 500, default(System.Drawing.Point?), false);
                return;
            }

            if (m_objCurrentItem == null)
            {
                MessageTip.ShowWarning("请先选择患者", 500, default(System.Drawing.Point?), false);
                return;
            }

            clsUltraSoundReport objReport = m_objCurrentItem.Tag as clsUltraSoundReport;
            string strPatientID = objReport.m_strPatientID;
            string strPatientName = objReport.m_strPatientName;
            string strOldPhone = objReport.m_strTelephone;
            string strNewPhone = m_txtTel.Text.Trim();

            if (string.IsNullOrWhiteSpace(strNewPhone))
            {
                MessageTip.ShowWarning("请填写新的、正确的手机号", 500, default(System.Drawing.Point?), false);
            }
            else if (strNewPhone.Length < 11)
            {
                MessageTip.ShowWarning("请填写新的、正确的手机号", 500, default(System.Drawing.Point?), false);
            }
            else if (strNewPhone == strOldPhone)
            {
                MessageTip.ShowWarning("请填写新的、正确的手机号", 500, default(System.Drawing.Point?), false);
            }
            else
            {
                DialogResult result = MessageBoxEx.Show("确定将 " + strPatientName + " 的手机号由 " + strOldPhone + " 更改为 " + strNewPhone, "", "", MessageBoxButtons.OKCancel);
                if (result != DialogResult.OK)
                {
                    // On cancel, the box is reset to the stored number so the edit is discarded.
                    m_txtTel.Text = strOldPhone;
                }
                else
                {
                    try
                    {
                        string strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                        clsDomain_BultrasoundWorkStation objDomain = new clsDomain_BultrasoundWorkStation();
                        // On success, the card ID box and the report's card ID are also set to the
                        // new phone, and the updated report is stored back in the item's Tag.
                        // Exceptions are only logged, leaving the box holding the new value.
                        long lngRes = objDomain.m_lngUpdatePatientPhone(strHospitalID, strPatientID, strNewPhone);
                        if (lngRes > 0L)
                        {
                            m_txtCardID.Text = strNewPhone;
                            objReport.m_strTelephone = strNewPhone;
                            objReport.m_strPatientCardID = strNewPhone;
                            m_objCurrentItem.Tag = objReport;
                        }
                    }
                    catch (Exception ex)
                    {
                        clsLogText objLog = new clsLogText();
                        objLog.LogError(ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// 从文件服务器下载图像压缩包并解压
        /// </summary>
        private bool DownLoadImageFromFileServer(string p_strHospitalID, string p_strSrcFilePath, string p_strDstRoot, string p_dstFilePath)
        {
            FileManager.FileServiceClient objClient = new FileManager.FileServiceClient();
            string strServerRoot = "http://" + objClient.Endpoint.Address.Uri.Authority + "/";
            string strHospitalRoot = strServerRoot + "Release\\" + p_strHospitalID + "\\";
            p_strSrcFilePath += ".zip";
            string strSrcFilePath = strHospitalRoot + p_strSrcFilePath;
            string strDstFilePath = p_dstFilePath + ".zip";
            bool bRet = true;

            // Both the destination root and the zip's own folder are created before downloading,
            // so the download can write the zip there.
            if (!Directory.Exists(p_strDstRoot)) Directory.CreateDirectory(p_strDstRoot);
            string strDstFolder = strDstFilePath.Substring(0, strDstFilePath.LastIndexOf('\\'));
            if (!Directory.Exists(strDstFolder)) Directory.CreateDirectory(strDstFolder);

            string strMessage = "正下载图像文件, 请稍候...\r\nDownloading image, please wait...";
            // The download result is captured in bRet through the lambda and becomes the return
            // value.
            WaittingUI.WaittingForWork(strMessage, o =>
            {
                bRet = ExecuteDownLoad(strSrcFilePath, strDstFilePath);
            }, null);

            // Unzipping into the zip's folder depends only on the file being usable, not on bRet.
            // The return value reflects the download, not the unzip.
            if (!string.IsNullOrWhiteSpace(strDstFilePath) && clsCtlBultrasoundWorkStation_AI.IsFileCanUse(strDstFilePath))
            {
                string strUnZipFolder = strDstFilePath.Substring(0, strDstFilePath.LastIndexOf("\\") + 1);
                jalmeBex.Pub.FileProcessingLib.ZipHelper.UnZip(strDstFilePath, strUnZipFolder, "", true);
            }
            return bRet;
        }
    }
}
