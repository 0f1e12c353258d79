/*
 * Handles the ultrasound work station's report side: auditing a report, choosing which examined
 * images go into the printed report, showing those images, printing the page, flagging returned
 * reports, setting role-based permission flags and drawing probe tracking marks on images. The
 * image-picking methods check a candidate against the loaded images in m_lstImage and write a
 * print record through the viewer's image file manager. They then reload the report's images into
 * reportImageList and call m_mthSetPrintImages to redraw the thumbnail panels. reportImageList and
 * m_lstRptPath are shared by every method here and are created or emptied by InitializeReportList.
 * The NeedRefreshReportImageList flag tells the next caller to reload reportImageList from the
 * database, and each reload clears it.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Management;
using System.ServiceModel;
using System.Windows.Forms;
using jalmeBex;
using jalmeBex.Base.Gui;
using jalmeBex.Base.Global.Data;
using jalmeBex.Base.Global.Info;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Pub.Utility;
using jalmeBex.Pub.FileProcessingLib;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class clsCtlBultrasoundWorkStation_AI : clsController_Base
    {
        /// <summary>
        /// Value -1 that _lopen hands back on failure; the file checks below compare only the low
        /// 32 bits of the returned handle against it.
        /// </summary>
        public static readonly IntPtr HFILE_ERROR = new IntPtr(-1);

        /// <summary>
        /// 审核报告
        /// </summary>
        public void m_mthAuditReportByID()
        {
            try
            {
                // Audit goes ahead only when the selected list item carries a report whose status
                // is Edit or Retrial. If Tag holds some other type, the as-cast gives null and the
                // member access throws, which the catch below logs.
                if (m_objViewer.m_objCurrentItem != null
                    && m_objViewer.m_objCurrentItem.Tag != null
                    //编辑中的可审核
                    && ((m_objViewer.m_objCurrentItem.Tag as clsUltraSoundReport).m_intStatus == (int)enmUltraSoundReportStatus.Edit
                    //被回退的报告也可以审核
                    || (m_objViewer.m_objCurrentItem.Tag as clsUltraSoundReport).m_intStatus == (int)enmUltraSoundReportStatus.Retrial))
                {
                    if (!String.IsNullOrWhiteSpace(m_objViewer.m_strReportID))
                    {
                        // Only a positive result from the domain call counts as success; zero or a
                        // negative value shows the failure message and leaves the buttons as they
                        // were.
                        if (m_objMainDomain.m_lngAuditBSReport(m_objViewer.m_strReportID) > 0)
                        {
                            // After a successful audit the save, commit and audit buttons are
                            // disabled so the audited report cannot be edited or audited again
                            // from this screen.
                            m_objViewer.m_btnSave.Enabled = false;
                            m_objViewer.m_btnCommit.Enabled = false;
                            m_objViewer.m_btnAudit.Enabled = false;
                            m_objViewer.outlookBar.SetCurrentBand(2);
                        }
                        else
                        {
                            MessageBox.Show("审核失败");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
            finally
            {
                // Runs on every path, including failure and exceptions, so both background lists
                // always reload after an audit attempt; a worker that is still busy is left alone,
                // because RunWorkerAsync on a busy BackgroundWorker throws.
                if (m_objViewer.m_bgwApplyList != null && !m_objViewer.m_bgwApplyList.IsBusy)
                {
                    m_objViewer.m_bgwApplyList.RunWorkerAsync();
                }
                if (m_objViewer.m_bgwRegAndFinishList != null && !m_objViewer.m_bgwRegAndFinishList.IsBusy)
                {
                    m_objViewer.m_bgwRegAndFinishList.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// 将图像信息记录至数据库
        /// </summary>
        /// <param name="p_objInfo">图像信息</param>
        public void m_mthSendImageToReport(clsRISImageInfo p_objInfo)
        {
            // Set to false on every early exit inside the try, so the finally block redraws the
            // report images only when no rejection happened; an exception leaves it true and the
            // redraw still runs.
            bool isSuccessed = true;
            string strTransID;
            // False-positive and undiagnosed images are refused before anything is written; this
            // return sits outside the try, so the finally redraw does not run.
            if (p_objInfo.m_intIsPositive == (int)enmRISImageInfoImageAnotation.FalsePositive
                || p_objInfo.m_intIsPositive == (int)enmRISImageInfoImageAnotation.UnDiagnose)
            {
                isSuccessed = false;
                String str = (p_objInfo.m_intIsPositive == (int)enmRISImageInfoImageAnotation.FalsePositive) ? "假阳性图" : "无效图";
                MessageBox.Show("您不能将[" + str + "]放到报告中");
                return;
            }
          
            strTransID = string.Empty;
            int printEqIndex = 0;

            #region 设置要打印的图像路径
            
            try
            {
                if (p_objInfo != null && p_objInfo.m_intIsPositive != (int)enmRISImageInfoImageAnotation.UnDiagnose)
                {
                    List<clsRISImageInfo> lstValidImages = null;
                    if (m_lstImage != null && m_lstImage.Count > 0)
                    {
                        if (m_objViewer.m_objManager == null)
                        {
                            m_objViewer.m_objManager = new clsImageFileManager();
                        }
                        // An image counts as valid only if a loaded image shares its report ID,
                        // date and image type and that report ID is the one open in the viewer;
                        // the same four-part key is used below as the duplicate check.
                        lstValidImages = m_lstImage.Where(p => p.m_strReportID == p_objInfo.m_strReportID
                                                       && p.m_strReportID == m_objViewer.m_strReportID
                                                       && p.m_strDateUTC == p_objInfo.m_strDateUTC
                                                       && p.m_intImageType == p_objInfo.m_intImageType).ToList<clsRISImageInfo>();
                        if (lstValidImages != null && lstValidImages.Count > 0)
                        {
                            if (reportImageList != null && reportImageList.Count > 0)
                            {
                                // The single-image path allows at most four report images; with
                                // four already present it stops before any record is written.
                                if (reportImageList.Count >= 4)
                                {
                                    MessageBox.Show("抱歉，打印报告最多只能记录4张报告图像");
                                    isSuccessed = false;
                                    return;
                                }
                            }
                            if (reportImageList != null && reportImageList.Count > 0)
                            {
                                // The new image's print sequence is one past the current count:
                                // with two report images already chosen, the record is written
                                // with sequence 3.
                                printEqIndex = reportImageList.Count;
                                // Reuses the four-part key against the images already in the
                                // report, so the same image cannot be added twice.
                                lstValidImages = reportImageList.Where(p => p.m_strReportID == p_objInfo.m_strReportID
                                                                     && p.m_strReportID == m_objViewer.m_strReportID
                                                                     && p.m_strDateUTC == p_objInfo.m_strDateUTC
                                                                     && p.m_intImageType == p_objInfo.m_intImageType).ToList<clsRISImageInfo>();
                                if (lstValidImages != null)
                                {
                                    if (lstValidImages.Count > 0)
                                    {
                                        MessageBox.Show("该图像已被选中！");
                                        isSuccessed = false;
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                printEqIndex = 0;
                            }

                            // Writes the print record with a 1-based sequence; the transaction ID
                            // returned through strTransID is not read afterwards.
                            m_objViewer.m_objManager.m_lngAddPrintImageRecord(p_objInfo, printEqIndex + 1, out strTransID);
                            // The list is reloaded from the database only when another caller
                            // flagged it stale; otherwise the in-memory list is redrawn as it
                            // stands by m_mthSetPrintImages in the finally block.
                            if (NeedRefreshReportImageList)
                            {
                                List<clsRISImageInfo> lstPrintImages = null;
                                List<clsRISImageInfo> lstPicturesAuthenicated = null;
                                // Fetches every recorded print image for the report under the "US"
                                // category, then strips duplicates before the list is rebuilt.
                                m_objViewer.m_objManager.m_lngRecordImage(p_objInfo.m_strReportID, "US",out lstPrintImages);

                                m_mthRemoveDuplication(lstPrintImages, out lstPicturesAuthenicated);

                                // Rebuilds reportImageList from the database rows, skipping
                                // undiagnosed and false-positive images and keeping only the first
                                // four that remain, each wrapped in a new AIclsRISImageInfo.
                                if (lstPicturesAuthenicated != null && !reportImageList.Equals(lstPicturesAuthenicated))
                                {
                                    int iMaxPositive = 0;
                                    reportImageList.Clear();
                                    foreach (clsRISImageInfo item in lstPicturesAuthenicated)
                                    {
                                        if (item.m_intIsPositive == (int)enmRISImageInfoImageAnotation.UnDiagnose)
                                        {
                                            continue;
                                        }
                                        if (item.m_intIsPositive == (int)enmRISImageInfoImageAnotation.FalsePositive)
                                        {
                                            continue;
                                        }
                                        // The counter goes up only for kept images, so with rows
                                        // [positive, false positive, positive, positive, positive,
                                        // positive] the first, third, fourth and fifth are added
                                        // and the sixth is dropped.
                                        iMaxPositive++;
                                        if (iMaxPositive > 4)
                                        {
                                            continue;
                                        }
                                        reportImageList.Add(new AIclsRISImageInfo(item));
                                    }
                                }
                                // A null deduplicated result empties the report list.
                                if (lstPicturesAuthenicated == null) reportImageList.Clear();
                                NeedRefreshReportImageList = false;
                            }
                            
                        }
                        else
                        {
                            MessageBox.Show("无法获取报告图像与报告间的关联信息，请确认！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            isSuccessed = false;
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("请先加载有效的报告图像！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        isSuccessed = false;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
            finally
            {
                // Redraws the thumbnail panels without the original-download option once the image
                // has been recorded.
                if (isSuccessed) m_mthSetPrintImages(m_objViewer.m_strReportID, false);
            }
            
            #endregion
        }

        /// <summary>
        /// Batch form: validity is checked against the loaded images using only the first element's
        /// report ID, date and image type, while duplicates are checked per element. The cap here
        /// is eight images, not four.
        /// </summary>
        public void m_mthSendImageToReport(params clsRISImageInfo[] p_objInfos)
        {
            string strTransID = string.Empty;
            int printEqIndex = 0;
            #region 设置要打印的图像路径

            try
            {
                // A null or empty argument skips all work, but the finally block still redraws the
                // panels.
                if (p_objInfos != null && p_objInfos.Length != 0)
                {
                    clsRISImageInfo obj = p_objInfos[0];
                    string reportID = obj.m_strReportID;
                    string dateUTC = obj.m_strDateUTC;
                    int imageType = obj.m_intImageType;

                    List<clsRISImageInfo> lstValidImages = null;
                    if (m_lstImage != null && m_lstImage.Count > 0)
                    {
                        if (m_objViewer.m_objManager == null)
                        {
                            m_objViewer.m_objManager = new clsImageFileManager();
                        }
                        lstValidImages = m_lstImage.Where(p => p.m_strReportID == reportID
                                                       && p.m_strReportID == m_objViewer.m_strReportID
                                                       && p.m_strDateUTC == dateUTC
                                                       && p.m_intImageType == imageType).ToList<clsRISImageInfo>();
                        if (lstValidImages != null && lstValidImages.Count > 0)
                        {
                            if (reportImageList != null && reportImageList.Count > 0)
                            {
                                // With eight or more report images already present the method
                                // returns silently; the finally block still redraws.
                                if (reportImageList.Count >= 8)
                                {
                                    return;
                                }
                            }
                            long lngRes = -1;
                            // Sequence numbering continues from the current count.
                            printEqIndex = reportImageList.Count;
                            List<clsRISImageInfo> needToAdd = new List<clsRISImageInfo>();

                            if (reportImageList != null && reportImageList.Count > 0)
                            {
                                List<int> sequences = new List<int>();
                                // Each candidate is skipped if it is undiagnosed, false positive
                                // or already in the report by the four-part key. The rest get
                                // consecutive sequences: with three images present and inputs [new
                                // positive, false positive, already present, new positive], the
                                // two new ones get sequences 4 and 5.
                                foreach (clsRISImageInfo p_objInfo in p_objInfos)
                                {
                                    if (p_objInfo.m_intIsPositive == (int)enmRISImageInfoImageAnotation.UnDiagnose)
                                    {
                                        continue;
                                    }
                                    if (p_objInfo.m_intIsPositive == (int)enmRISImageInfoImageAnotation.FalsePositive)
                                    {
                                        continue;
                                    }

                                    lstValidImages = reportImageList.Where(p => p.m_strReportID == p_objInfo.m_strReportID
                                                                         && p.m_strReportID == m_objViewer.m_strReportID
                                                                         && p.m_strDateUTC == p_objInfo.m_strDateUTC
                                                                         && p.m_intImageType == p_objInfo.m_intImageType).ToList<clsRISImageInfo>();
                                    if (lstValidImages != null)
                                    {
                                        if (lstValidImages.Count > 0)
                                        {
                                            continue;
                                        }
                                        printEqIndex = printEqIndex + 1;
                                        sequences.Add(printEqIndex);

                                        needToAdd.Add(p_objInfo);
                                    }
                                }
                                // needToAdd and sequences are filled in step, so the batch call
                                // receives matching pairs; it runs even when both lists are empty.
                                lngRes = m_objViewer.m_objManager.m_lngAddPrintImageRecordBatch(needToAdd, sequences);

                            }
                            else
                            {
                                // With an empty report list no duplicate check is needed and
                                // numbering starts at 1 for the first image kept.
                                printEqIndex = 0;
                                List<int> sequences = new List<int>();
                                foreach (clsRISImageInfo p_objInfo in p_objInfos)
                                {
                                    if (p_objInfo.m_intIsPositive == (int)enmRISImageInfoImageAnotation.UnDiagnose)
                                    {
                                        continue;
                                    }
                                    if (p_objInfo.m_intIsPositive == (int)enmRISImageInfoImageAnotation.FalsePositive)
                                    {
                                        continue;
                                    }
                                    printEqIndex = printEqIndex + 1;
                                    sequences.Add(printEqIndex);

                                    needToAdd.Add(p_objInfo);
                                }
                                lngRes = m_objViewer.m_objManager.m_lngAddPrintImageRecordBatch(needToAdd, sequences);
                            }


                            // Reloads the report images from the database after the batch write;
                            // the same filtering as the single-image path applies, but up to eight
                            // images are kept.
                            if (lngRes != -1 || needToAdd.Count > 0)
                            {
                                List<clsRISImageInfo> lstPrintImages = null;
                                List<clsRISImageInfo> lstPicturesAuthenicated = null;
                                m_objViewer.m_objManager.m_lngRecordImage(reportID, "US",out lstPrintImages);

                                m_mthRemoveDuplication(lstPrintImages, out lstPicturesAuthenicated);

                                if (lstPicturesAuthenicated != null && !reportImageList.Equals(lstPicturesAuthenicated))
                                {
                                    int iMaxPositive = 0;
                                    reportImageList.Clear();
                                    foreach (clsRISImageInfo item in lstPicturesAuthenicated)
                                    {
                                        if (item.m_intIsPositive == (int)enmRISImageInfoImageAnotation.UnDiagnose)
                                        {
                                            continue;
                                        }
                                        if (item.m_intIsPositive == (int)enmRISImageInfoImageAnotation.FalsePositive)
                                        {
                                            continue;
                                        }
                                        iMaxPositive++;
                                        if (iMaxPositive > 8)
                                        {
                                            continue;
                                        }
                                        reportImageList.Add(new AIclsRISImageInfo(item));
                                    }
                                }

                                if (lstPicturesAuthenicated == null) reportImageList.Clear();
                            }

                            // Cleared here so that the m_mthSetPrintImages call in the finally
                            // block only redraws from the freshly rebuilt list and does not read
                            // the database again.
                            NeedRefreshReportImageList = false;
                        }
                        else
                        {
                            MessageBox.Show("无法获取报告图像与报告间的关联信息，请确认！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("请先加载有效的报告图像！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
            finally
            {
                // A new patient's images are redrawn with the original-download option on;
                // otherwise it is off.
                if (m_objViewer.NewPatient)
                {
                    m_mthSetPrintImages(m_objViewer.m_strReportID, true);
                }
                else
                {
                    m_mthSetPrintImages(m_objViewer.m_strReportID, false);
                }
            }

            #endregion

        }


        /// <summary>
        /// 设置报告图像下载
        /// </summary>
        public void m_mthSetPrintImages(String p_strReportID, bool originalDownload = false)
        {
            try
            {
                // A blank report ID leaves the list and panels untouched.
                if (String.IsNullOrWhiteSpace(p_strReportID))
                {
                    return;
                }
                
                if (m_objViewer.m_objManager == null)
                {
                    m_objViewer.m_objManager = new clsImageFileManager();               
                }
                // When the list is flagged stale it is rebuilt from the database with the same
                // filtering as the single-image path, keeping at most four undiagnosed-free,
                // non-false-positive images.
                if (NeedRefreshReportImageList)
                {
                    List<clsRISImageInfo> lstPrintImages = null;
                    List<clsRISImageInfo> lstPicturesAuthenicated = null;
                    m_objViewer.m_objManager.m_lngRecordImage(p_strReportID, "US", out lstPrintImages);

                    m_mthRemoveDuplication(lstPrintImages, out lstPicturesAuthenicated);

                    if (lstPicturesAuthenicated != null && !reportImageList.Equals(lstPicturesAuthenicated))
                    {
                        int iMaxPositive = 0;
                        reportImageList.Clear();
                        foreach (clsRISImageInfo item in lstPicturesAuthenicated)
                        {
                            if (item.m_intIsPositive == (int)enmRISImageInfoImageAnotation.UnDiagnose)
                            {
                                continue;
                            }
                            if (item.m_intIsPositive == (int)enmRISImageInfoImageAnotation.FalsePositive)
                            {
                                continue;
                            }
                            iMaxPositive++;
                            if (iMaxPositive > 4)
                            {
                                continue;
                            }
                            reportImageList.Add(new AIclsRISImageInfo(item));
                        }
                    }
                    if (lstPicturesAuthenicated == null) reportImageList.Clear();
                    NeedRefreshReportImageList = false;
                }
                // The panels and the path list are cleared only when there is something to show,
                // so an empty report list leaves the existing thumbnails in place.
                if (reportImageList != null && reportImageList.Count > 0)
                {
                    m_objViewer.flowLayoutPanel1.Controls.Clear();
                    m_objViewer.flowLayoutPanel1.Refresh();
                    m_objViewer.flowLayoutPanel2.Controls.Clear();
                    m_objViewer.flowLayoutPanel2.Refresh();

                    m_lstRptPath.Clear();
                    for (int i = 0; i < reportImageList.Count; i++)
                    {
                        AIclsRISImageInfo obj = reportImageList[i];
                        String _strRebuildPath = "";
                        String _strRawDownloadPath = "";
                        String _strCopyDownloadPath = "";

                        // Each image's stored file name is replaced by the rebuilt path when one
                        // comes back; a blank result keeps the stored name.
                        m_mthRebuildPath(obj.m_strFileName, out _strRebuildPath, out _strRawDownloadPath, out _strCopyDownloadPath);
                        if (!string.IsNullOrWhiteSpace(_strRebuildPath))
                        {
                            obj.m_strFileName = _strRebuildPath;
                        }

                        // Adds the thumbnail with its stored checked state, which later decides
                        // whether the image is printed.
                        m_mthAddImageToBox(obj, obj.m_blnIsChecked);
                    }
                    
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// 初始化区域列表信息
        /// </summary>
        public void InitializeReportList()
        {
            // Creates both shared lists or empties them in place. Other methods here call Clear
            // and Count on them without null checks, so this must run before they are used.
            if (m_lstRptPath == null)
            {
                m_lstRptPath = new List<string>();
            }
            else
            {
                m_lstRptPath.Clear();
            }
            if (reportImageList == null)
            {
                reportImageList = new List<AIclsRISImageInfo>();
            }
            else
            {
                reportImageList.Clear();
            }
        }
        /// <summary>
        /// 打印报告
        /// </summary>
        public void m_mthBUltraSoundReportPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
        {
            try
            {
                // Nothing is printed unless a report is open in the viewer.
                if (!String.IsNullOrWhiteSpace(m_objViewer.m_strReportID))
                {
                    //打印图片列表
                    List<String> lstImageSelected = new List<string>();
                    int printImages = 0;
                    string separatePath = "";

                    if (reportImageList != null && reportImageList.Count > 0)
                    {
                        // First choice: checked report images whose files exist, up to four.
                        // separatePath ends up as the folder, with trailing backslash, of the last
                        // file taken.
                        for (int i = 0; i < reportImageList.Count; i++)
                        {
                            AIclsRISImageInfo obj = reportImageList[i];
                            if (obj == null || !obj.m_blnIsChecked)
                            {
                                continue;
                            }
                            if (!String.IsNullOrEmpty(obj.m_strFileName) && System.IO.File.Exists(obj.m_strFileName))
                            {
                                // LastIndexOf returns -1 when the name has no backslash, so the
                                // substring is then empty and no lesion images are rebuilt later.
                                separatePath = obj.m_strFileName.Substring(0, obj.m_strFileName.LastIndexOf("\\") + 1);
                                printImages++;
                                lstImageSelected.Add(obj.m_strImageUID);
                                if (printImages == 4)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    var _HealthPrintFiles = new Dictionary<string, string>();
                    // Fallback when no checked report image has a file on disk: checked loaded
                    // images are taken first, then checked report images, then the healthy remark
                    // images.
                    if (lstImageSelected.Count == 0)
                    {
                        Dictionary<string, string> lstPrintImagesInfo = new Dictionary<string, string>();
                        var _Remarktimage = new Dictionary<string, string>();

                        // Undiagnosed and false-positive loaded images are skipped for both the
                        // checked-image set and the healthy remark set.
                        for (int i = 0; i < m_lstImage.Count; i++)
                        {
                            AIclsRISImageInfo obj = m_lstImage[i];
                            if (obj.m_intIsPositive == (int)enmRISImageInfoImageAnotation.UnDiagnose)
                            {
                                continue;
                            }
                            if (obj.m_intIsPositive == (int)enmRISImageInfoImageAnotation.FalsePositive)
                            {
                                continue;
                            }
                            if (obj.m_blnIsChecked && !String.IsNullOrEmpty(obj.m_strFileName) && System.IO.File.Exists(obj.m_strFileName))
                            {
                                separatePath = obj.m_strFileName.Substring(0, obj.m_strFileName.LastIndexOf("\\") + 1);
                                // The dictionary is keyed by image UID, so two loaded images
                                // sharing a UID make Add throw; the catch then logs it and the
                                // page is not printed.
                                lstPrintImagesInfo.Add(obj.m_strImageUID, obj.m_strFileName);
                            }

                            #region 健康阅片调整到Remark图片
                            if (!String.IsNullOrEmpty(obj.m_strFileName) && System.IO.File.Exists(obj.m_strFileName)
                                && obj.m_strFileName.Contains("Healthy4Report"))
                            {
                                separatePath = obj.m_strFileName.Substring(0, obj.m_strFileName.LastIndexOf("\\") + 1);
                                // Only images whose path contains "Healthy4Report" and whose UID
                                // ends in ".1" are kept as remark images.
                                if (obj.m_strImageUID.EndsWith(".1")) _Remarktimage.Add(obj.m_strImageUID, obj.m_strFileName);
                            }
                            #endregion
                        }
                        // _HealthPrintFiles and lstPrintImagesInfo are the same dictionary, so the
                        // match test below also sees images added earlier in the loop, which
                        // prevents a duplicate key.
                        _HealthPrintFiles = lstPrintImagesInfo;
                        // The count is checked once, before adding, so report images can push the
                        // total past four here.
                        if (_HealthPrintFiles.Count < 4)
                        {
                            if (reportImageList.Count > 0)
                            {
                                for (int i = 0; i < reportImageList.Count; i++)
                                {
                                    AIclsRISImageInfo _SaveInfo = reportImageList[i];
                                    if (!_SaveInfo.m_blnIsChecked) continue;

                                    bool _isMatched = true;
                                    string _strImageUID = _SaveInfo.m_strImageUID;
                                    // A checked report image is added only if its UID is not
                                    // already a key; its file is not checked for existence at this
                                    // point.
                                    foreach (KeyValuePair<string, string> _Lesion in _HealthPrintFiles)
                                    {
                                        string _sKey = _Lesion.Key;
                                        if (_strImageUID == _sKey)
                                        {
                                            _isMatched = false;
                                            break;
                                        }
                                    }

                                    if (_isMatched) lstPrintImagesInfo.Add(_strImageUID, _SaveInfo.m_strFileName);
                                }
                            }

                            // Remark images are used only when nothing else was found;
                            // m_blnIsHealthy is set so the rest of the controller can tell this
                            // print is the healthy form.
                            if (lstPrintImagesInfo.Count == 0 && _Remarktimage.Count > 0)
                            {
                                m_blnIsHealthy = true;
                                lstPrintImagesInfo = _Remarktimage;
                            }
                        }
                        foreach (KeyValuePair<String, String> kvp in lstPrintImagesInfo) lstImageSelected.Add(kvp.Key);
                    }
                    // Each selected UID becomes "<folder>\<UID>.png" under the last folder seen,
                    // and that lesion image is rebuilt before printing; with no folder found the
                    // rebuild is skipped.
                    foreach (string _LA in lstImageSelected)
                    {
                        if (separatePath != "")
                        {
                            string path = separatePath + _LA + ".png";
                            m_mthReBuildLesionImage4Print(path);
                        }
                    }

                    // The print service receives the report ID and the selected UIDs; BeginPrint
                    // is run by hand with null arguments before the page is drawn onto this
                    // event's graphics.
                    clsApplyReportPrintServ objPrint = new clsApplyReportPrintServ("frmBultrasoundWorkStation", m_objViewer.m_strReportID, lstImageSelected);
                    objPrint.pdc_BeginPrint(null, null);
                    objPrint.pdc_PrintPage(null, e);
                }


            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// 检查是否被重检
        /// </summary>
        public void m_mthCheckRetrial()
        {
            try
            {
                //重检单个工作站中，被另一工作站回退的报告
                ListViewItem[] arrList;
                // Collects the list items whose status is Retrial, meaning reports sent back by
                // another work station.
                m_mthGetListByStatus((int)enmUltraSoundReportStatus.Retrial, out arrList);
                if (arrList != null && arrList.Length > 0)
                {
                    // The tip label shows when at least one such report exists and hides
                    // otherwise, including when the lookup returns null.
                    m_objViewer.m_lblRetrialTips.Visible = true;
                }
                else
                {
                    m_objViewer.m_lblRetrialTips.Visible = false;
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// 获取重检回退原因
        /// </summary>
        /// <param name="p_strRetrialReportID">回退报告号</param>
        /// <returns></returns>
        public string m_mthGetRetrialReason(string p_strRetrialReportID)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(p_strRetrialReportID))
                {
                    DataTable dt = null;
                    long lngRes = m_objMainDomain.m_lngGetRetrialReasonByReportID(p_strRetrialReportID, out dt);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Takes the reason from the first row only; a database null gives "". A
                        // blank ID, no rows or an exception also give "".
                        return dt.Rows[0]["retrialreason_vchr"] == DBNull.Value ? "" : dt.Rows[0]["retrialreason_vchr"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
            return "";
        }


        /// <summary>
        /// 检查权限
        /// </summary>
        public void m_mthCheckUserRoleForAI()
        {
            // With no roles the null flag is set and a message is shown; the other permission
            // flags keep whatever values they had.
            if (clsGlobalValueTool.m_ObjGlobalEmployee.m_objRole == null || clsGlobalValueTool.m_ObjGlobalEmployee.m_objRole.Length < 1)
            {
                m_objViewer.m_blnIsNull = true;
                MessageBox.Show("当前用户角色为空, 请配置");
            }
            else
            {
                m_objViewer.m_blnIsNull = false;
                // Each flag is true when any role name contains the given text; matching is by
                // substring, so a longer role name holding that text also counts.
                if (clsGlobalValueTool.m_ObjGlobalEmployee.m_objRole.ToList().Where(p=>p.m_strNAME_VCHR.Contains("乳腺AI标注") == true).ToList().Count > 0)
                {
                    m_objViewer.m_blnIsAllowTag = true;
                }
                else
                {
                    m_objViewer.m_blnIsAllowTag = false;
                }

                // One role grants both the AI review and the audit flags together.
                if (clsGlobalValueTool.m_ObjGlobalEmployee.m_objRole.ToList().Where(p => p.m_strNAME_VCHR.Contains("乳腺AI审核") == true).ToList().Count > 0)
                {
                    m_objViewer.m_blnIsAIReview = true;
                    m_objViewer.m_blnIsAudit = true;
                }
                else
                {
                    m_objViewer.m_blnIsAIReview = false;
                    m_objViewer.m_blnIsAudit = false;
                }

                if (clsGlobalValueTool.m_ObjGlobalEmployee.m_objRole.ToList().Where(p => p.m_strNAME_VCHR.Contains("AI超级浏览权限") == true).ToList().Count > 0)
                {
                    m_objViewer.m_blnIsAISuper = true;
                }
                else
                {
                    m_objViewer.m_blnIsAISuper = false;
                }

                if (clsGlobalValueTool.m_ObjGlobalEmployee.m_objRole.ToList().Where(p => p.m_strNAME_VCHR.Contains("乳腺AI演示") == true).ToList().Count > 0)
                {
                    m_objViewer.m_blnIsShowRole = true;
                }
                else
                {
                    m_objViewer.m_blnIsShowRole = false;
                }
    
                // A missing parameter is treated as "0". A value that is not a whole number after
                // trimming makes Int32.Parse throw, and this method has no catch.
                string temp = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI05", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
                if (temp == null)
                {
                    temp = "0";
                }
                temp = temp.Trim();
                m_objViewer.m_intShowTrack = Int32.Parse(temp);
            }
        }

        /// <summary>
        /// 记录打开报告的超声机
        /// </summary>
        /// <param name="p_strReportID"></param>
        /// <returns></returns>
        public long m_lngRecordOperator(string p_strReportID)
        {
            long lngRes = -1;
            try
            {
                // A blank report ID skips the record; domain errors are logged and not rethrown.
                if (!String.IsNullOrWhiteSpace(p_strReportID))
                {
                    m_objMainDomain.m_lngRecordOperator(p_strReportID);
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
            return lngRes;
        }

       
        /// <summary>
        /// 记录追踪信息
        /// </summary>
        public long m_lngRecordTrackingInfo(string p_strReportID, string strMotherBoardID, string strPCName, clsAIEquipmentInfo equipment)
        {
            long lngRes = -1;
            try
            {
                // Forwards the board ID, PC name and equipment details to the domain only for a
                // non-blank report ID; errors are logged.
                if (!String.IsNullOrWhiteSpace(p_strReportID))
                {
                    m_objMainDomain.m_lngRecordTrackingInfo(p_strReportID, strMotherBoardID, strPCName, equipment);
                }
            }
            catch (Exception ex)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError(ex.ToString());
            }
            return lngRes;
        }
        /// <summary>
        /// 判断图片是否可用
        /// </summary>
        /// <param name="filePath">图片绝对路径</param>
        /// <returns>可用-True，不可用-False</returns>
        public static Boolean IsFileCanUse(string filePath)
        {
            // A blank path, a missing file or a file that cannot be opened all give false.
            if (String.IsNullOrWhiteSpace(filePath))
            {
                return false;
            }

            if (!System.IO.File.Exists(filePath))
            {
                return false;
            }

            // Opens for read and write without denying sharing; a busy or locked file makes _lopen
            // fail with HFILE_ERROR, so a false result here means the file is present but cannot be
            // opened right now.
            IntPtr intPtr = _lopen(filePath, OF_READWRITE | OF_SHARE_DENY_NONE);
            // The handle is cut to its low 32 bits before comparing with -1, so the check works
            // the same in 32-bit and 64-bit processes.
            if (unchecked((int)intPtr.ToInt64()) == HFILE_ERROR.ToInt32())
            {
                return false;
            }

            // The handle is closed at once, so the check does not keep the file open.
            CloseHandle(intPtr);

            return true;
        }

        /// <summary>
        /// 判断图像名是否可用
        /// </summary>
        /// <param name="filePath">图像绝对路径</param>
        /// <returns>可用-True，不可用-False</returns>
        public static Boolean IsFileNameCanUse(string filePath)
        {
            // The opposite rule to IsFileCanUse: a path with no file is free to use and gives
            // true. File.Exists returns false for null, so a null path also gives true.
            if (!System.IO.File.Exists(filePath))
            {
                //未被使用时可用
                return true;
            }

            // An existing file counts as usable only if it can be opened for read and write right
            // now.
            IntPtr intPtr = _lopen(filePath, OF_READWRITE | OF_SHARE_DENY_NONE);
            if (unchecked((int)intPtr.ToInt64()) == HFILE_ERROR.ToInt32())
            {
                //被使用时不可用
                return false;
            }

            CloseHandle(intPtr);

            return true;
        }


        /// <summary>
        /// 标注时根据探头信息在图像上绘制追踪位置
        /// </summary>
        /// <param name="p_imgObj">标注的图像信息</param>
        /// <returns>是否存在探头追踪信息</returns>
        public bool m_mthGenerateTrackPositionImage(AIclsRISImageInfo p_imgObj)
        {
            string _strImageFile = p_imgObj.m_strFileName;

            // Missing or blank files give false before the name is parsed.
            if (string.IsNullOrWhiteSpace(_strImageFile)) return false;
            if (!File.Exists(_strImageFile)) return false;

            // Takes the part after the last backslash; a name with no backslash is used whole.
            string _imageName = _strImageFile.Substring(_strImageFile.LastIndexOf("\\") + 1);
            
            string _serialNumber = _imageName;
            string[] _imgs = _imageName.Split('.');
            // The name must have at least five dot-separated parts and the fifth must be at least
            // 18 characters long; otherwise indexing or Substring throws to the caller. For
            // "a.b.c.d.123456789012345678XY.png" the serial is "123456789012345678".
            _serialNumber = _imgs[4];
            _serialNumber = _serialNumber.Substring(0, 18);

            int _iRotation = 0;
            int _iFlip = 0;
            int _iArch = 0;
            int _iProbeNum = 0;
            // Reads the probe's rotation, flip, arch and count recorded for this report and
            // serial.
            clsImageFileManager.m_lngGetProbeSituationFromDB(m_objViewer.m_strReportID, _serialNumber, out _iRotation, out _iFlip, out _iArch, out _iProbeNum);

            // A probe count above zero means tracking data exists; that alone decides the return
            // value.
            if (_iProbeNum > 0)
            {
                Image imgTemp = m_mthGetImageObjRead(_strImageFile);
                // Marks are drawn only on 360×360 images, using the track display setting read
                // from parameter AI05; other sizes still return true without drawing.
                if (imgTemp != null && imgTemp.Width == 360 && imgTemp.Height == 360)
                    TrackRecord_SDK.RemarkTrackImage(_strImageFile, m_objViewer.m_intShowTrack, _iRotation, _iFlip, _iArch);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// imageType: 1 = left crannial caudal
        /// imageType: 2 = right crannial caudal
        /// imageType: 3 = left medial lateral
        /// </summary>
        /// <param name="strFilename"></param>
        /// <returns></returns>
        public int m_mthGetImageTypeFromFilename(string strFilename)
        {
            int imageType = 0;
            // Only the last six characters are searched, and names shorter than six make Substring
            // throw. For "img.2.png" the tail is ".2.png", which contains ".2.", giving 2.
            string filter = strFilename.Substring(strFilename.Length - 6);
            
            // Later checks overwrite earlier ones, so if the tail matched more than one pattern
            // the highest number would win; no match leaves 0.
            if (filter.Contains(".1.")) imageType = 1;
            if (filter.Contains(".2.")) imageType = 2;
            if (filter.Contains(".3.")) imageType = 3;
            return imageType;
        }

        private static readonly object objCleanLock = new object();
    }
}
