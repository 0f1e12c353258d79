/*
 * Loads, saves and applies a doctor's per-employee workstation defaults (department, check part,
 * patient sex, capture source), and loads images from bytes or disk. It also builds and caches
 * thumbnails, keeps the ordered image list, filters and de-duplicates image records, redraws
 * lesion highlights and switches the enlarged view between image variants.
 * m_mthSetDoctorDefaultConfig reads stored defaults through m_mthGetDefaultInfo, which also pushes
 * them into the viewer's controls. The m_mthReset* methods write single changes back through
 * m_objMainDomain and patch the cached m_objViewer.m_objDefaultVO only when the write reports
 * success.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using jalmeBex;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Pub.Utility;
using System.Data;
using jalmeBex.Base.Global.Info;
using jalmeBex.Pub;
using UtilityLibrary;
using System.Drawing;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using System.IO;
using System.Linq;


namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class clsCtlBultrasoundWorkStation_AI : jalmeBex.Base.Gui.clsController_Base
    {
        #region Operation

        /// <summary>
        /// Leaves m_objViewer.m_objDefaultVO holding the employee's defaults, creating and saving a
        /// fresh record on first use; any exception is logged and the cached VO is left as it was.
        /// </summary>
        public void m_mthSetDoctorDefaultConfig()
        {
            try
            {
                clsRis_DefaultItemVO tmpVO = null;
                // Returns null when the employee has no stored row, which selects the first-time
                // branch below.
                tmpVO = m_mthGetDefaultInfo();
                // m_mthGetDefaultInfo copies the login department name into m_strDeptName, so a
                // blank login department falls back to the stored default department name.
                if (tmpVO != null && string.IsNullOrWhiteSpace(tmpVO.m_strDeptName)) tmpVO.m_strDeptName = tmpVO.m_strDefaultDeptName;
                // The login info is also patched so later uses of the login department name are
                // not blank.
                if (tmpVO != null && string.IsNullOrWhiteSpace(m_objViewer.LoginInfo.m_strdepartmentName)) m_objViewer.LoginInfo.m_strdepartmentName = tmpVO.m_strDefaultDeptName;
                if (tmpVO == null)
                {
                    // With no stored row, defaults come from hospital-scoped system parameters
                    // looked up by their codes.
                    string strDefaultPart = clsGlobalParameterSettingTool.s_strGetSysParameterValue(
                        "4201", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
                    string strDefaultDeptID = clsGlobalParameterSettingTool.s_strGetSysParameterValue(
                        "4202", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
                    int intIndex = 0;
                    try
                    {
                        // A missing or non-numeric value falls back to capture index 0.
                        intIndex = int.Parse(
                            clsGlobalParameterSettingTool.s_strGetSysParameterValue(
                            "4203", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR));
                    }
                    catch
                    {
                        intIndex = 0;
                    }

                    int intSelPatSex = 1;
                    try
                    {
                        // A missing or non-numeric value falls back to sex index 1, the same
                        // fallback m_mthGetDefaultInfo uses.
                        intSelPatSex = int.Parse(
                            clsGlobalParameterSettingTool.s_strGetSysParameterValue(
                            "4204", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR));
                    }
                    catch
                    {
                        intSelPatSex = 1;
                    }

                    tmpVO = new clsRis_DefaultItemVO();
                    tmpVO.m_strEmpID = m_objViewer.LoginInfo.m_strEmpID;
                    tmpVO.m_strEmpNO = m_objViewer.LoginInfo.m_strEmpNo;
                    tmpVO.m_strEmpName = m_objViewer.LoginInfo.m_strEmpName;
                    tmpVO.m_strDeptID = m_objViewer.LoginInfo.m_strDepartmentID;
                    tmpVO.m_strDefaultDeptID = strDefaultDeptID;
                    tmpVO.m_strCheckPartID = strDefaultPart;
                    tmpVO.m_intDefaultPatSex = intSelPatSex;
                    tmpVO.m_intDefaultVideoCardIndex = intIndex;
                    // An index past the combo's item count throws here, so nothing is saved and
                    // the outer catch only logs the error.
                    tmpVO.m_strDefaultVideoCardName = m_objViewer.m_cboBSModel.Items[intIndex].ToString();
                    // After a successful save the record is read back, so the cached VO gets the
                    // stored department name and the controls are filled the same way as on a
                    // later start.
                    long lngRes = m_objMainDomain.m_lngSaveBultraSoundWorkStationDefaultInfo(tmpVO);
                    if (lngRes > 0)
                    {
                        m_objViewer.m_objDefaultVO = m_mthGetDefaultInfo();
                    }
                }
                else
                {
                    m_objViewer.m_objDefaultVO = tmpVO;
                }
            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError("[SetDefault][Error]" + ex.Message);
            }
        }

        /// <summary>
        /// Reads the employee's first stored row into a new VO and, as a side effect, sets the sex
        /// combo, capture combo, apply-doctor box and department box; returns null when no row
        /// exists.
        /// </summary>
        private clsRis_DefaultItemVO m_mthGetDefaultInfo()
        {
            DataTable dtbDefaultInfo = null;
            m_objMainDomain.m_lngGetBultraSoundWorkStationDefaultInfo(
                this.m_objViewer.LoginInfo.m_strEmpID, out dtbDefaultInfo);
            if (dtbDefaultInfo != null && dtbDefaultInfo.Rows.Count > 0)
            {
                clsRis_DefaultItemVO tmpVO = new clsRis_DefaultItemVO();
                tmpVO.m_strEmpID = m_objViewer.LoginInfo.m_strEmpID;
                tmpVO.m_strEmpNO = m_objViewer.LoginInfo.m_strEmpNo;
                tmpVO.m_strEmpName = m_objViewer.LoginInfo.m_strEmpName;
                tmpVO.m_strDeptID = m_objViewer.LoginInfo.m_strDepartmentID;
                tmpVO.m_strDeptName = m_objViewer.LoginInfo.m_strdepartmentName;
                // Only row 0 is read; any further rows are ignored.
                tmpVO.m_strDefaultDeptID = dtbDefaultInfo.Rows[0]["deptid_vchr"].ToString();
                tmpVO.m_strDefaultDeptName = dtbDefaultInfo.Rows[0]["deptname_vchr"].ToString();
                tmpVO.m_strCheckPartID = dtbDefaultInfo.Rows[0]["defaultpart_vchr"].ToString().Trim();
                try
                {
                    // An empty or non-numeric stored sex becomes 1.
                    tmpVO.m_intDefaultPatSex = int.Parse(dtbDefaultInfo.Rows[0]["defaultsex_vchr"].ToString().Trim());
                }
                catch
                {
                    tmpVO.m_intDefaultPatSex = 1;
                }
                try
                {
                    // An empty or non-numeric stored capture index becomes 0.
                    tmpVO.m_intDefaultVideoCardIndex = int.Parse(dtbDefaultInfo.Rows[0]["videocardindex_int"].ToString().Trim());
                }
                catch
                {
                    tmpVO.m_intDefaultVideoCardIndex = 0;
                }
                // The capture combo is set only when the viewer flags a 64-bit process; otherwise
                // the video card name stays unset on the VO.
                if (m_objViewer.m_blnIs64Process)
                {
                    m_objViewer.m_cboBSModel.SelectedIndex = tmpVO.m_intDefaultVideoCardIndex;
                    tmpVO.m_strDefaultVideoCardName = m_objViewer.m_cboBSModel.SelectedText;
                }
                // The stored sex value is used directly as the combo index.
                m_objViewer.m_cboSex.SelectedIndex = tmpVO.m_intDefaultPatSex;

                // 申请医生默认显示为当前医生
                m_objViewer.m_txtApplyDoctor.Text = m_objViewer.LoginInfo.m_strEmpName;

                // 科室为空时,默认为登录科室
                if (string.IsNullOrEmpty(tmpVO.m_strDefaultDeptName))
                {
                    m_objViewer.m_txtDept.Text = m_objViewer.LoginInfo.m_strdepartmentName;
                }
                else
                {
                    m_objViewer.m_txtDept.Text = tmpVO.m_strDefaultDeptName;
                }
                // Covers a stored department name that is only whitespace, which passes the empty
                // check above but leaves the box blank after trimming.
                if (String.IsNullOrEmpty(m_objViewer.m_txtDept.Text.Trim()))
                {
                    m_objViewer.m_txtDept.Text = m_objViewer.LoginInfo.m_strdepartmentName;
                }

                return tmpVO;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Persists m_objViewer.m_strDefault as the employee's default check part; a blank value
        /// skips the update entirely.
        /// </summary>
        public void m_mthResetDefaultPart()
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(m_objViewer.m_strDefault))
                {
                    long lngRes = m_objMainDomain.m_lngUpdateBultraSoundWorkStationDefaultPart(
                        this.m_objViewer.LoginInfo.m_strEmpID, this.m_objViewer.m_strDefault);
                    // The cache is patched only when the update succeeded and a cached VO exists;
                    // a successful update with no cached VO is still logged as a failure.
                    if (lngRes > 0 && this.m_objViewer.m_objDefaultVO != null)
                    {
                        this.m_objViewer.m_objDefaultVO.m_strCheckPartID = m_objViewer.m_strDefault;
                    }
                    else
                    {
                        clsLogText objLogText = new clsLogText();
                        objLogText.LogError("[ResetDefault][更新默认部位失败]");
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError("[ResetDefault][更新默认部位失败]" + ex.Message);
            }
        }

        /// <summary>
        /// Stores the sex combo's current SelectedIndex, which is -1 when nothing is selected, and
        /// mirrors it into the cached VO on success.
        /// </summary>
        public void m_mthResetDefaultSex()
        {
            try
            {
                long lngRes = m_objMainDomain.m_lngUpdateDefaultSex(
                    this.m_objViewer.LoginInfo.m_strEmpID, m_objViewer.m_cboSex.SelectedIndex);
                if (lngRes > 0 && this.m_objViewer.m_objDefaultVO != null)
                {
                    this.m_objViewer.m_objDefaultVO.m_intDefaultPatSex = m_objViewer.m_cboSex.SelectedIndex;
                }
            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError("[ResetDefault][更新默认性别失败]" + ex.Message);
            }
        }

        /// <summary>
        /// Stores both the capture combo index and its displayed text so the default name and index
        /// stay paired in the database and the cache.
        /// </summary>
        public void m_mthResetDefaultCaptureType()
        {
            try
            {
                long lngRes = m_objMainDomain.m_lngUpdateDefaultCaptureType(
                    this.m_objViewer.LoginInfo.m_strEmpID, this.m_objViewer.m_cboBSModel.SelectedIndex, this.m_objViewer.m_cboBSModel.Text);
                if (lngRes > 0 && this.m_objViewer.m_objDefaultVO != null)
                {
                    this.m_objViewer.m_objDefaultVO.m_intDefaultVideoCardIndex = m_objViewer.m_cboBSModel.SelectedIndex;
                    this.m_objViewer.m_objDefaultVO.m_strDefaultVideoCardName = m_objViewer.m_cboBSModel.Text;
                }
            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError("[ResetDefault][更新默认性别失败]" + ex.Message);
            }
        }
        /// <summary>
        /// Decodes the bytes and writes them to p_strFileName in p_imgFormat; null bytes or an
        /// empty name write nothing, and decode or save errors propagate to the caller.
        /// </summary>
        public static void m_mthByteToImage(byte[] p_bytImage, string p_strFileName, System.Drawing.Imaging.ImageFormat p_imgFormat)
        {
            if (p_bytImage != null)
            {
                using (System.IO.MemoryStream objStream = new System.IO.MemoryStream(p_bytImage))
                {
                    using (System.Drawing.Image objPicture = new System.Drawing.Bitmap(objStream))
                    {
                        if (!string.IsNullOrEmpty(p_strFileName))
                        {
                            objPicture.Save(p_strFileName, p_imgFormat);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns a decoded image or null, logging rather than throwing on bad data.
        /// </summary>
        public static System.Drawing.Image m_mthByteToImage(byte[] p_bytImage)
        {
            System.Drawing.Image objPicture = null;
            try
            {
                if (p_bytImage != null)
                {
                    using (System.IO.MemoryStream objStream = new System.IO.MemoryStream(p_bytImage))
                    using (System.Drawing.Image objTmp = new System.Drawing.Bitmap(objStream))
                    {
                        // The copy is made because a GDI+ bitmap built from a stream needs that
                        // stream kept open; copying lets the MemoryStream and temporary bitmap be
                        // disposed while the returned image stays usable.
                        objPicture = new System.Drawing.Bitmap(objTmp);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError("[ByteToImage]" + ex.Message);
            }
            return objPicture;
        }
        /// <summary>
        /// Reads an image file into a detached bitmap, retrying after a failure; p_intCount is the
        /// number of attempts already made, so a call with 0 tries up to four times in all.
        /// </summary>
        public System.Drawing.Image m_mthGetImageObjRead(string p_strPath, int p_intCount)
        {
            if (string.IsNullOrEmpty(p_strPath))
            {
                return null;
            }
            else
            {
                System.IO.FileStream objFileStream = null;
                try
                {
                    // FileShare.Read lets other readers open the file while it is being loaded.
                    objFileStream = new System.IO.FileStream(p_strPath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                    System.Drawing.Image objPicture = null;
                    if (objFileStream != null)
                    {
                        using (System.Drawing.Image objTmp = System.Drawing.Image.FromStream(objFileStream))
                        {
                            // Copying into a new Bitmap detaches the result from the file stream,
                            // so the finally block can close the file without invalidating the
                            // image.
                            objPicture = new System.Drawing.Bitmap(objTmp);
                        }
                    }
                    return objPicture;
                }
                catch (Exception ex)
                {
                    clsLogText objLogText = new clsLogText();
                    objLogText.LogError("[m_mthGetImageObjRead]" + ex.Message);
                    // Each retry waits 100 ms and recurses with the count raised by one; counts 0,
                    // 1 and 2 retry, so a start of 0 stops after the call made with 3.
                    if (p_intCount >= 0 && p_intCount < 3)
                    {
                        Thread.Sleep(100);
                        System.Drawing.Image objRetImage = null;
                        p_intCount += 1;
                        objRetImage = m_mthGetImageObjRead(p_strPath, p_intCount);
                        if (objRetImage != null)
                        {
                            return objRetImage;
                        }
                    }
                }
                finally
                {
                    if (objFileStream != null)
                    {
                        objFileStream.Close();
                        objFileStream = null;
                    }
                }
                // Reached only after a failed read whose retries also gave null, or when the count
                // is outside the retry range.
                return null;
            }
        }
        /// <summary>
        /// Adds an image record to m_lstImage, creating the list and resetting the current page and
        /// m_intDocImgIndex on first use.
        /// </summary>
        public void m_mthCreateImageVO(AIclsRISImageInfo p_objImageInfo)
        {
            try
            {
                if (m_lstImage == null)
                {
                    m_objViewer.m_intCurrentPage = 0;
                    m_intDocImgIndex = 0;
                    this.m_lstImage = new List<AIclsRISImageInfo>();
                }
                if (p_objImageInfo != null)
                {
                    // For capture type 0, m_intDocImgIndex marks where the next record of nonzero
                    // image type goes and is advanced for every type-0 capture.
                    if (p_objImageInfo.m_intCaptureType == 0)
                    {
                        if (p_objImageInfo.m_intImageType == 0)
                        {
                            m_lstImage.Add(p_objImageInfo);
                        }
                        else
                        {
                            // Example: list [a, b, c] with m_intDocImgIndex 1 inserts the record
                            // at position 1, giving [a, x, b, c], and the index becomes 2.
                            if (m_intDocImgIndex < m_lstImage.Count)
                            {
                                m_lstImage.Insert(m_intDocImgIndex, p_objImageInfo);
                            }
                            else
                            {
                                m_lstImage.Add(p_objImageInfo);
                            }
                        }
                        m_intDocImgIndex++;
                    }
                    else
                    {
                        // Other capture types are appended, and m_intIndex is set to the record's
                        // new position, equal to the count before adding.
                        int index = m_lstImage.Count - 1;
                        p_objImageInfo.m_intIndex = index + 1;
                        m_lstImage.Add(p_objImageInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError(ex.ToString());
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns true when the file name holds no "Type" text, or when it holds a letter whose
        /// class checkbox is ticked.
        /// </summary>
        private bool m_mthFilterImage(clsRISImageInfo p_objImageInfo)
        {
            bool aChked = m_objViewer.checkBox_cls1.Checked;
            bool bChked = m_objViewer.checkBox_cls2.Checked;
            bool cChked = m_objViewer.checkBox_cls3.Checked;
            bool dChked = m_objViewer.checkBox_cls4.Checked;
            bool jChked = m_objViewer.checkBox_cls5.Checked;
            bool eChked = m_objViewer.checkBox_cls6.Checked;
            // 过滤待选图片类型
            String strFile = p_objImageInfo.m_strFileName;
            // Keeps only the part from the last backslash onward, backslash included.
            strFile = strFile.Substring(strFile.LastIndexOf('\\'));
            string typeStr = "Type";
            bool bIsContainsType = strFile.ToUpper().Contains(typeStr.ToUpper());
            if (bIsContainsType)
            {
                // The letter tests run over the whole remaining name, including the extension; for
                // example "\TypeA.png" becomes "\A.png" and passes when the first class box is
                // ticked.
                strFile = strFile.Replace("Type", "");
                if (aChked)
                {
                    bool tmpContainA = strFile.ToUpper().Contains('A');
                    if (tmpContainA) return true;
                }
                if (bChked)
                {
                    bool tmpContainB = strFile.ToUpper().Contains('B');
                    if (tmpContainB) return true;
                }
                if (cChked)
                {
                    bool tmpContainC = strFile.ToUpper().Contains('C');
                    if (tmpContainC) return true;
                }
                if (dChked)
                {
                    bool tmpContainD = strFile.ToUpper().Contains('D');
                    if (tmpContainD) return true;
                }
                if (jChked)
                {
                    bool tmpContainJ = strFile.ToUpper().Contains('J');
                    if (tmpContainJ) return true;
                }
                if (eChked)
                {
                    bool tmpContainE = strFile.ToUpper().Contains('E');
                    if (tmpContainE) return true;
                }

                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 获取预览图片
        /// </summary>
        /// <param name="p_strPath"></param>
        /// <returns></returns>
        public System.Drawing.Image m_objGetThumbnailImage(string p_strPath)
        {
            Image thumbnailImg = null;
            try
            {
                // Returns null for an empty or nonexistent path, and logs and returns whatever was
                // built before any exception.
                if (!string.IsNullOrEmpty(p_strPath) && System.IO.File.Exists(p_strPath))
                {
                    string strOriFile = p_strPath;

                    //根据文档图片的名称格式生成
                    if (p_strPath.ToLower().EndsWith(".dcm"))
                    {
                        // Document images get their thumbnail name from the original name with
                        // ".bmp" appended, so "a.dcm" is handled as "a.dcm.bmp".
                        p_strPath += ".bmp";
                    }

                    //加入对影像标记图的支持,在预览图上去掉标记
                    if (p_strPath.Contains("_t."))
                    {
                        // For example "x_t.png" becomes "x.png", so a marked image shares the
                        // thumbnail of its unmarked image.
                        p_strPath = p_strPath.Replace("_t.", ".");
                    }

                    String strThumbnailFile = this.m_strGetNameofThumbnail(p_strPath);

                    //如果缩略图不存在,生成缩略图
                    if (!System.IO.File.Exists(strThumbnailFile))
                    {
                        // The thumbnail is made from the adjusted path, not the original, at 100
                        // by 100 with the "Cut" mode.
                        clsThumbnailImage objThumImage = new clsThumbnailImage();
                        if (strOriFile.EndsWith(".dcm"))
                        {
                            thumbnailImg = objThumImage.MakeThumbnail(p_strPath, 100, 100, "Cut");
                        }
                        else
                        {
                            thumbnailImg = objThumImage.MakeThumbnail(p_strPath, 100, 100, "Cut");
                        }
                        int tryAgainCnt = 0;
                        // Makes three passes, but the file-exists check means at most one
                        // successful save; each failed save is logged and retried.
                        while (tryAgainCnt < 3)
                        {
                            try
                            {
                                if (thumbnailImg != null && !File.Exists(strThumbnailFile))
                                {
                                    thumbnailImg.Save(strThumbnailFile, System.Drawing.Imaging.ImageFormat.Jpeg);
                                }
                            }
                            catch (Exception ex)
                            {
                                clsLogText tmpObjLog = new clsLogText();
                                tmpObjLog.LogError(ex);
                            }
                            tryAgainCnt++;
                        }

                    }
                    else
                    {
                        // A cached thumbnail is read from disk with the retrying reader.
                        thumbnailImg = m_mthGetImageObjRead(strThumbnailFile, 0);
                    }

                    // 如果是影像标记缩略图,重新刷新影像标记情况
                    if (strThumbnailFile.ToLower().Contains(".3_t"))
                    {
                        // Marked thumbnails are re-marked with the current track display setting,
                        // then reloaded so the returned image shows the change.
                        TrackRecord_SDK.RemarkTrackImage(strThumbnailFile, m_objViewer.m_intShowTrack, 0, 0, 0);
                        thumbnailImg = m_mthGetImageObjRead(strThumbnailFile, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError("[GetThumbnailImage][Error]" + ex.Message);
            }
            return thumbnailImg;
        }
        #endregion

        #region StationPreImage

        /// <summary>
        /// Keeps the first record seen for each distinct m_strDateUTC; the output order follows the
        /// HashSet's enumeration of timestamps, and null or empty input leaves p_lstOut null.
        /// </summary>
        public void m_mthRemoveDuplication(List<jalmeBex.Ris.ValueObject.clsRISImageInfo> p_lstIn, out List<clsRISImageInfo> p_lstOut)
        {
            p_lstOut = null;
            if (p_lstIn != null && p_lstIn.Count > 0)
            {
                p_lstOut = new List<clsRISImageInfo>();
                
                List<string> dateList = new List<string>();
                foreach (jalmeBex.Ris.ValueObject.clsRISImageInfo item in p_lstIn)
                    dateList.Add(item.m_strDateUTC);
                HashSet<string> timestamp = new HashSet<string>(dateList);
                foreach (var time in timestamp)
                {
                    foreach (jalmeBex.Ris.ValueObject.clsRISImageInfo item in p_lstIn)
                    {
                        if (item.m_strDateUTC == time)
                        {
                            p_lstOut.Add(item);
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region LesionHighlight
        
        // 画临时文件的标记
        private void RedrawTagImage(String strFile)
        {
            // Does nothing unless the given file exists; a ".1.png" name is switched to its
            // ".2.png" counterpart before reading.
            if (File.Exists(strFile))
            {
                // 如果是含有原始图片的，则切换至标记图片
                string file = strFile;
                if (file.Contains(".1.png")) file = file.Replace(".1.png", ".2.png");

                // A width under 101 matches the 100-pixel placeholder described below, which is
                // the case that needs a redraw.
                Image theTagImage = m_mthGetImageObjRead(file);
                // 重画病变高亮
                if (file.Contains(".2.") && theTagImage != null && theTagImage.Width < 101)
                {
                    // 因为病变高亮控件重绘需要读 线减 临时图片，
                    // 而为了减少卡顿刷新预览缩略图的话临时图片会被改成白色小块图片，
                    // 故在重画高亮的时候这些图片会缺少“线”， 所以在这里先把缩略图刷新一次，
                    // ，再把坐标传给高亮model重画highlight
                    file = file.Replace(".2.png", ".1.png");
                    string reportID = m_objViewer.m_strReportID;
                    int ltIndex = 0;
                    string ltPositionX = string.Empty;
                    string ltPositionY = string.Empty;
                    // The lesion lookup is keyed by the current report ID and the ".1.png" file
                    // name.
                    long ret = clsImageFileManager.m_lngGetLesionsInfoFromDB(reportID, file, out ltIndex,
                        out ltPositionX, out ltPositionY);
                    // The highlight views read this list by position: file, lesion index, X
                    // positions, then Y positions, so the order must be kept.
                    this.m_lstLesionsInfo.Clear();
                    this.m_lstLesionsInfo.Add(file);
                    this.m_lstLesionsInfo.Add(ltIndex.ToString());
                    this.m_lstLesionsInfo.Add(ltPositionX);
                    this.m_lstLesionsInfo.Add(ltPositionY);
                    // Only the first non-null of the three image views is redrawn, and all of them
                    // get the same size of 100 and the "zh-cn" culture string.
                    if (m_objViewer.m_objUSBConvexProbeView!=null) m_objViewer.m_objUSBConvexProbeView.m_mthDrawSelectedLesionHighlight(m_lstLesionsInfo, 100, m_objViewer.m_blnShowFalsePositive,"zh-cn");
                    else if (m_objViewer.m_objOKImgView != null) m_objViewer.m_objOKImgView.m_mthDrawSelectedLesionHighlight(m_lstLesionsInfo, 100, m_objViewer.m_blnShowFalsePositive, "zh-cn");
                    else if (m_objViewer.m_objAIImageBox != null) m_objViewer.m_objAIImageBox.m_mthDrawSelectedLesionHighlight(m_lstLesionsInfo, 100, m_objViewer.m_blnShowFalsePositive, "zh-cn");

                }
            }
        }
        #endregion

        #region BigImageControl

        /// <summary>
        /// Shows the ".1.png" variant of strFile4ShowBig enlarged; the field keeps the rewritten
        /// name, so later clicks start from it.
        /// </summary>
        private void oriImage_onClick(object sender, EventArgs e)
        {
            if (strFile4ShowBig.Contains(".2.png"))strFile4ShowBig = strFile4ShowBig.Replace(".2.png", ".1.png");
            if (strFile4ShowBig.Contains(".3.png")) strFile4ShowBig = strFile4ShowBig.Replace(".3.png", ".1.png");
            if (File.Exists(strFile4ShowBig)) m_objViewer.ctlViewBox1.m_mthShowBigImageEx(strFile4ShowBig);
        }
        private void tagImage_onClick(object sender, EventArgs e)
        {

            // For example "a.3.png" becomes "a.2.png"; the lesion redraw then returns the file to
            // show.
            if (strFile4ShowBig.Contains(".1.png"))  strFile4ShowBig = strFile4ShowBig.Replace(".1.png", ".2.png");
            if (strFile4ShowBig.Contains(".3.png")) strFile4ShowBig = strFile4ShowBig.Replace(".3.png", ".2.png");
            if (File.Exists(strFile4ShowBig))
            {
                string strFile = m_mthRedrawLesionImage4ShowBig(strFile4ShowBig);

                m_objViewer.ctlViewBox1.m_mthShowBigImageEx(strFile);
            }

        }
        private void traImage_onClick(object sender, EventArgs e)
        {
            // Switches to the ".3.png" variant and shows it only if that file exists.
            if (strFile4ShowBig.Contains(".1.png")) strFile4ShowBig = strFile4ShowBig.Replace(".1.png", ".3.png");
            if (strFile4ShowBig.Contains(".2.png")) strFile4ShowBig = strFile4ShowBig.Replace(".2.png", ".3.png");
            if (File.Exists(strFile4ShowBig)) m_objViewer.ctlViewBox1.m_mthShowBigImageEx(strFile4ShowBig);
        }
        #endregion

        #region AI UPDATE

        // 转换病变名称
        private string GetLesionTypeStr(LessionType lt)
        {
            // Any value without a case keeps the default label, the same one KeyImage1_1 maps to.
            string str = "健康";
            switch (lt)
            {
                case LessionType.Cancer: // 恶性结节
                    str = "恶性肿块";
                    break;
                // Several enum values share one label, so callers cannot tell them apart from the
                // returned text.
                case LessionType.normalNode: // 结节
                case LessionType.KeyImage2:
                case LessionType.KeyImage3_1:
                    str = "肿块";
                    break;
                case LessionType.Cyst: // 囊肿
                case LessionType.KeyImage3_2:
                    str = "囊肿";
                    break;
                case LessionType.normalLymph: // 淋巴
                    str = "淋巴结";
                    break;
                case LessionType.normalHy: // 增生
                case LessionType.KeyImage5:
                    str = "增生";
                    break;
                case LessionType.KeyImage4:
                    str = "炎性";
                    break;
                case LessionType.KeyImage1_1:
                    str = "健康";
                    break;
            }
            return str;
        }

        #endregion
    }
}
