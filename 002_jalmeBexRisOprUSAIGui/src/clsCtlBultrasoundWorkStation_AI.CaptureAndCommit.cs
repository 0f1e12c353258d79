/*
 * Handles ultrasound image capture and report commit for the doctor workstation controller, acting
 * on the viewer controls held in m_objViewer. The two capture methods take a frame as bytes from
 * the image view that matches the selected device model and is currently in the image panel. They
 * convert it to an Image, save it through a clsImageFileManager on the viewer that is created on
 * first use, queue the remote copy on the viewer's thread pool and register the saved image for
 * display. Helpers derive thumbnail and main-image names from paths, pick the next sequence file
 * name and manage temporary folders. Commit, delete and permission calls go through service
 * proxies made by clsServiceProxyFactory and pass the global hospital ID, and both commit methods
 * save silently and validate the form before calling the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalmeBex.Pub.FileProcessingLib;
using System.Windows.Forms;
using jalmeBex.Ris.ValueObject;
using System.Drawing;
using jalmeBex.Base.ObjectGenerator;
using jalmeBex.Base.Gui;
using System.Xml;
using System.IO;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Pub.Utility;
using System.Diagnostics;
using System.Management;

using jalmeBex.Base.Global.Data;
using jalmeBex.Base.Global.Info;
using System.ServiceModel;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// 医生工作站相关操作
    /// </summary>
    public partial class clsCtlBultrasoundWorkStation_AI : clsController_Base
    {
        #region 采集
        /// <summary>
        /// 获取采集卡类型
        /// </summary>
        private void m_mthGetCardType()
        {
            // Reads the capture card type from the XML file named by XMLFile; nothing happens when
            // the file is absent, and any load or parse error is shown in a message box rather
            // than thrown.
            try
            {
                if (File.Exists(XMLFile))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(XMLFile);
                    XmlNodeList nodeList = xmlDoc.DocumentElement.SelectNodes("BUltraSoundCaptureCardType");
                    // SelectNodes looks only at direct children of the root element, and indexing
                    // an empty XmlNodeList yields null, so a missing BUltraSoundCaptureCardType
                    // element skips the assignment and m_strCaptureCardType keeps its current
                    // value.
                    XmlNode node = nodeList[0];
                    XmlNode chiledNode = node == null ? null : node.SelectSingleNode("setting");
                    // Only the parent node is checked here; if the setting child or its type
                    // attribute is absent, dereferencing it throws and the inner catch shows that
                    // message, again leaving m_strCaptureCardType unchanged.
                    if (node != null)
                    {
                        try
                        {
                            m_strCaptureCardType = chiledNode.Attributes["type"].Value.ToString().Trim();
                        }
                        catch (Exception e1)
                        {
                            MessageBox.Show(e1.Message.ToString());
                        }
                    }
                }
            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message.ToString());
            }
        }

        /// <summary>
        /// 超声采集（打开双屏显示时触发）
        /// </summary>
        public void m_mthCapture()
        {
            // The capture button is disabled for the whole call and the finally block turns it
            // back on, so a failure in any step still restores it.
            m_objViewer.m_btnCaptrue_64.Enabled = false;
            // Becomes true only once the saved file is confirmed on disk; the finally block uses
            // it to decide whether to show the success tip.
            bool _BlnRet = false;
            try
            {
                // Capture runs only in 64-bit process mode, with a list item selected whose Tag
                // holds the report VO, and with a report ID present; otherwise the method saves
                // nothing.
                if (m_objViewer.m_blnIs64Process)
                {
                    if (m_objViewer.m_objCurrentItem != null && m_objViewer.m_objCurrentItem.Tag != null && !string.IsNullOrEmpty(m_objViewer.m_strReportID))
                    {
                        byte[] _ByteArr = null;
                        // SelectedItem must be set, because a null selection throws here and is
                        // only logged. USB or handheld probe models read from the probe view, or
                        // from the AI image box when AI analysis is on. The two card models read
                        // from the OK image view. Each source is used only if its control is
                        // currently inside m_pnlImgView; otherwise _ByteArr stays null and nothing
                        // is saved.
                        string strUSmofel = m_objViewer.m_cboBSModel.SelectedItem.ToString();
                        if (strUSmofel == "USB Convex Probe" || strUSmofel.Contains("手持探头"))
                        {
                            if (!m_objViewer._analysisMT && m_objViewer.m_pnlImgView.Controls.Contains(m_objViewer.m_objUSBConvexProbeView))
                                _ByteArr = m_objViewer.m_objUSBConvexProbeView.m_objSaveCaptrue();
                            else if (m_objViewer._analysisMT && m_objViewer.m_pnlImgView.Controls.Contains(m_objViewer.m_objAIImageBox))
                                _ByteArr = m_objViewer.m_objAIImageBox.m_objSaveCaptrue();
                        }
                        else if ((strUSmofel == "OK Image Card" || strUSmofel == "Capture Card") && m_objViewer.m_pnlImgView.Controls.Contains(m_objViewer.m_objOKImgView))
                        {
                            _ByteArr = m_objViewer.m_objOKImgView.m_objSaveCaptrue();
                        }
                        clsRISImageInfo _Vo = null;//存储在本地上的VO
                        clsRISImageInfo _theirVo = null;//通信时向IIS端发送的VO
                        string _strFilePath = string.Empty;
                        if (_ByteArr != null)
                        {
                            // A null result from the conversion also ends the capture without
                            // saving.
                            Image srcImage = m_mthByteToImage(_ByteArr);
                            if (srcImage != null)
                            {
                                // The UTC file time is a count of 100-nanosecond ticks, so
                                // captures taken in different ticks get different series numbers.
                                string _strSeriesNum = Convert.ToString(DateTime.Now.ToFileTimeUtc());
                                // The manager lives on the viewer and is created lazily, so both
                                // capture methods reuse one instance.
                                if (m_objViewer.m_objManager == null)
                                {
                                    m_objViewer.m_objManager = new clsImageFileManager();
                                }
                                // Saves the image with the patient and report data and returns the
                                // local VO. The file path and a second VO for the remote side come
                                // back through out parameters. This method passes 0 for both mark
                                // arguments, where m_mthCaptureEx passes its p_intMark.
                                _Vo = m_objViewer.m_objManager.m_objSaveImageInfoWithMac(m_objViewer.m_strReportID, (m_objViewer.m_objCurrentItem.Tag as clsUltraSoundReport).m_strPatientID,
                                "US", m_objViewer.m_dtpRecordDate.Value, srcImage,
                                out _strFilePath, out _theirVo, 0, _strSeriesNum, 0);
                                // The remote VO is handed to the background thread pool queue, so
                                // sending it does not block this thread; with no pool, the image
                                // exists only locally.
                                if (_theirVo != null && m_objViewer.m_objThreadPool != null)
                                {
                                    m_objViewer.m_objThreadPool.m_mthAddToQueue(_theirVo);
                                }
                                // Success requires a non-empty path, a local VO and an existing
                                // file; only then is the image registered, the track image saved
                                // and the thumbnails refreshed.
                                if (!string.IsNullOrEmpty(_strFilePath) && _Vo != null && System.IO.File.Exists(_strFilePath))
                                {
                                    _BlnRet = true;
                                    AIclsRISImageInfo imgVo = new AIclsRISImageInfo(_Vo);
                                    m_mthCreateImageVO(imgVo);
                                    //比如文件路径为：DICOM/201412-323.0.jpg，t、th文件为201412-323_t.jpg、201412-323_th.jpg
                                    string strFileName = Path.GetFileNameWithoutExtension(_strFilePath);
                                    // Drops the last two characters of the name without extension,
                                    // so 201412-323.0 becomes 201412-323, the base name passed for
                                    // the _t and _th files; this assumes the name ends in a dot
                                    // and one digit.
                                    string strThumbnail = strFileName.Substring(0, strFileName.Length - 2);
                                    //位置信息文件路径，也就是DICOM/201412-323.3.jpg
                                    string _strUSTrackImagePath = _strFilePath.Replace(".0.", ".3.");

                                    // The track image is saved by the first non-null view in the
                                    // fixed order probe view, OK image view, AI image box, decided
                                    // by these null checks alone and not by the model branch
                                    // above.
                                    if (m_objViewer.m_objUSBConvexProbeView != null)
                                    {
                                        m_objViewer.m_objUSBConvexProbeView.m_blnSaveTrackImage(m_objViewer.m_strReportID, _strSeriesNum, strThumbnail, _strUSTrackImagePath);
                                    }
                                    else if (m_objViewer.m_objOKImgView != null)
                                    {
                                        m_objViewer.m_objOKImgView.m_blnSaveTrackImage(m_objViewer.m_strReportID,
                                        _strSeriesNum, strThumbnail, _strUSTrackImagePath);
                                    }
                                    else if (m_objViewer.m_objAIImageBox != null)
                                    {
                                        m_objViewer.m_objAIImageBox.m_blnSaveTrackImage(m_objViewer.m_strReportID, _strSeriesNum, strThumbnail, _strUSTrackImagePath);
                                    }
                                    // Refreshes the viewer thumbnails so the new capture appears
                                    // in the list.
                                    m_objViewer.m_mthRefreshThumbnail();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with message and stack trace and not rethrown, so the caller
                // sees no exception; the only visible sign is the missing success tip.
                clsLogText _log = new jalmeBex.Pub.Utility.clsLogText();
                _log.LogError("[DoctorCapture]" + ex.Message + "[Line]" + ex.StackTrace);
            }
            finally
            {
                m_objViewer.m_btnCaptrue_64.Enabled = true;
                // The success tip goes to the capture button of the first view found in
                // full-screen mode, checking the OK image view, then the probe view, then the AI
                // image box; if no view is full screen, no tip appears.
                if (_BlnRet)
                {
                    if (m_objViewer.m_objOKImgView != null && m_objViewer.m_objOKImgView.objFullScreen != null && m_objViewer.m_objOKImgView.objFullScreen.FullScreen)
                    {
                        m_objViewer.m_mthSetTips(m_objViewer.m_objOKImgView.objFullScreen.m_btnFS_Captrue, "采集成功"); //提示信息
                    }
                    else if (m_objViewer.m_objUSBConvexProbeView != null && m_objViewer.m_objUSBConvexProbeView.objFullScreen != null && m_objViewer.m_objUSBConvexProbeView.objFullScreen.FullScreen)
                    {
                        m_objViewer.m_mthSetTips(m_objViewer.m_objUSBConvexProbeView.objFullScreen.m_btnFS_Captrue, "采集成功"); //提示信息
                    }
                    else if (m_objViewer.m_objAIImageBox != null && m_objViewer.m_objAIImageBox.objFullScreen != null && m_objViewer.m_objAIImageBox.objFullScreen.FullScreen)
                    {
                        m_objViewer.m_mthSetTips(m_objViewer.m_objAIImageBox.objFullScreen.m_btnFS_Captrue, "采集成功"); //提示信息
                    }
                }
            }
        }

        /// <summary>
        /// 超声采集（关闭双屏，调用工作站自带的截图时触发） 超声采集返回的值 和 图片的路径
        /// </summary>
        public bool m_mthCaptureEx(int p_intMark, out string p_strPath)
        {
            // Same capture flow as m_mthCapture, but it does not toggle the capture button, saves
            // no track image and does not refresh thumbnails. It reports the outcome to the
            // caller. p_strPath starts empty, so every failure path hands back an empty string.
            p_strPath = "";
            bool _BlnRet = false;
            try
            {
                if (m_objViewer.m_blnIs64Process)
                {
                    if (m_objViewer.m_objCurrentItem != null && m_objViewer.m_objCurrentItem.Tag != null && !string.IsNullOrEmpty(m_objViewer.m_strReportID))
                    {
                        byte[] _ByteArr = null;
                        string strUSmofel = m_objViewer.m_cboBSModel.SelectedItem.ToString();
                        if (strUSmofel == "USB Convex Probe" || strUSmofel.Contains("手持探头"))
                        {
                            if (!m_objViewer._analysisMT && m_objViewer.m_pnlImgView.Controls.Contains(m_objViewer.m_objUSBConvexProbeView))
                                _ByteArr = m_objViewer.m_objUSBConvexProbeView.m_objSaveCaptrue();
                            else if (m_objViewer._analysisMT && m_objViewer.m_pnlImgView.Controls.Contains(m_objViewer.m_objAIImageBox))
                                _ByteArr = m_objViewer.m_objAIImageBox.m_objSaveCaptrue();
                        }
                        else if ((strUSmofel == "OK Image Card" || strUSmofel == "Capture Card") && m_objViewer.m_pnlImgView.Controls.Contains(m_objViewer.m_objOKImgView))
                        {
                            _ByteArr = m_objViewer.m_objOKImgView.m_objSaveCaptrue();
                        }
                        clsRISImageInfo _Vo = null;//存储在本地上的VO
                        clsRISImageInfo _theirVo = null;//通信时向IIS端发送的VO
                        string _strFilePath = string.Empty;
                        if (_ByteArr != null)
                        {
                            Image srcImage = m_mthByteToImage(_ByteArr);
                            if (srcImage != null)
                            {
                                string _strSeriesNum = Convert.ToString(DateTime.Now.ToFileTimeUtc());
                                if (m_objViewer.m_objManager == null)
                                {
                                    m_objViewer.m_objManager = new clsImageFileManager();
                                }
                                // The report VO is read once here; a Tag of another type makes it
                                // null, the PatientID access then throws, and the catch logs it.
                                clsUltraSoundReport _reportVo = m_objViewer.m_objCurrentItem.Tag as clsUltraSoundReport;
                                // p_intMark goes both in the argument where m_mthCapture passes
                                // its first 0 and in the last argument.
                                _Vo = m_objViewer.m_objManager.m_objSaveImageInfoWithMac(m_objViewer.m_strReportID, _reportVo.m_strPatientID,
                                "US", m_objViewer.m_dtpRecordDate.Value, srcImage,
                                out _strFilePath, out _theirVo, p_intMark, _strSeriesNum, p_intMark);
                                if (_theirVo != null && m_objViewer.m_objThreadPool != null)
                                {
                                    m_objViewer.m_objThreadPool.m_mthAddToQueue(_theirVo);
                                }
                                // Only on this branch does p_strPath receive the saved file path
                                // and the method return true.
                                if (!string.IsNullOrEmpty(_strFilePath) && _Vo != null && File.Exists(_strFilePath))
                                {
                                    AIclsRISImageInfo imgVo = new AIclsRISImageInfo(_Vo);
                                    m_mthCreateImageVO(imgVo);
                                    _BlnRet = true;
                                    p_strPath = _strFilePath;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogText _log = new jalmeBex.Pub.Utility.clsLogText();
                _log.LogError("[DoctorCapture]" + ex.Message + "[Line]" + ex.StackTrace);
            }
            finally
            {
                if (_BlnRet)
                {
                    if (m_objViewer.m_objOKImgView != null && m_objViewer.m_objOKImgView.objFullScreen != null && m_objViewer.m_objOKImgView.objFullScreen.FullScreen)
                    {
                        m_objViewer.m_mthSetTips(m_objViewer.m_objOKImgView.objFullScreen.m_btnFS_Captrue, "采集成功"); //提示信息
                    }
                    else if (m_objViewer.m_objUSBConvexProbeView != null && m_objViewer.m_objUSBConvexProbeView.objFullScreen != null && m_objViewer.m_objUSBConvexProbeView.objFullScreen.FullScreen)
                    {
                        m_objViewer.m_mthSetTips(m_objViewer.m_objUSBConvexProbeView.objFullScreen.m_btnFS_Captrue, "采集成功"); //提示信息
                    }
                    else if (m_objViewer.m_objAIImageBox != null && m_objViewer.m_objAIImageBox.objFullScreen != null && m_objViewer.m_objAIImageBox.objFullScreen.FullScreen)
                    {
                        m_objViewer.m_mthSetTips(m_objViewer.m_objAIImageBox.objFullScreen.m_btnFS_Captrue, "采集成功"); //提示信息
                    }
                }
            }
            // Returned after the finally block has run, so any success tip is already shown when
            // the caller gets true.
            return _BlnRet;
        }

        /// <summary>
        /// 清空临时目录
        /// </summary>
        /// <param name="m_strDir"></param>
        public static void m_mthClearTempDir(string m_strDir)
        {
            //清除该目录下所有文件
            try
            {
                // Deletes the directory and everything under it; any failure, including a missing
                // directory or a locked file, is swallowed, so callers cannot tell whether it
                // worked.
                Directory.Delete(m_strDir, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 得到指定路径的下一个无重复的文件名
        /// </summary>
        /// <param name="p_strFilePath">文件夹目录</param>
        /// <param name="p_strSuffix">扩展名，不加点</param>
        /// <returns>string</returns>
        string m_strGetNextFileName(string p_strFilePath, string p_strSuffix)
        {
            // Names follow the pattern yyyyMMdd-N.suffix for today's date, and the search pattern
            // limits the scan to today's files with the given extension.
            string _strDate = DateTime.Now.ToString("yyyyMMdd");
            int _intSeq = 0;
            int _intFileSeq;
            string _strFileName;
            try
            {
                // Throws if the folder does not exist or cannot be read, and the outer catch turns
                // that into a null return.
                string[] strNameList = Directory.GetFiles(p_strFilePath, _strDate + "-*." + p_strSuffix);
                foreach (string _strPath in strNameList)
                {
                    FileInfo fi = new FileInfo(_strPath);
                    string _strTempName = fi.Name;
                    // Removing 9 characters drops the 8-digit date and the dash; the next Remove
                    // drops the dot and extension, leaving only the sequence text.
                    _strTempName = _strTempName.Remove(0, 9);
                    _strTempName = _strTempName.Remove(_strTempName.Length - p_strSuffix.Length - 1, p_strSuffix.Length + 1);
                    try
                    {
                        // Remainders that are not integers are skipped. For example, files for
                        // today numbered 3, 12 and x give a maximum of 12, so the next name uses
                        // 13; with no matching files the sequence starts at 1.
                        int _intVal = int.Parse(_strTempName);
                        if (_intVal > _intSeq) _intSeq = _intVal;
                    }
                    catch
                    { }
                }
                _intFileSeq = _intSeq + 1;
            }
            catch
            {
                return null;
            }
            // The folder path is joined without adding a separator, so callers must pass a path
            // that already ends in one.
            _strFileName = p_strFilePath + _strDate + "-" + _intFileSeq.ToString() + "." + p_strSuffix;
            return _strFileName;
        }

        /// <summary>
        /// Inserts _t before the last dot, so DICOM/a.jpg becomes DICOM/a_t.jpg; empty input, no
        /// dot, or a dot only at the first position returns an empty string.
        /// </summary>
        internal string m_strGetNameofThumbnail(string p_strFilePath)
        {
            if (string.IsNullOrEmpty(p_strFilePath))
            {
                return "";
            }
            else
            {
                int _index = p_strFilePath.LastIndexOf(".");
                if (_index <= 0)
                    return "";
                string _bakFileName = p_strFilePath.Substring(0, _index);
                string _strSuffix = p_strFilePath.Substring(_index);

                return _bakFileName + "_t" + _strSuffix;
            }
        }


        /// <summary>
        /// 得到主图文件路径 路径+"_ttttt."
        /// </summary>
        /// <param name="p_strFilePath"></param>
        /// <returns></returns>
        internal string m_strGetFileName(string p_strFilePath)
        {
            {
                // Uses the same split as m_strGetNameofThumbnail but inserts _ttttt, so a.jpg
                // becomes a_ttttt.jpg; the same cases return an empty string.
                if (string.IsNullOrEmpty(p_strFilePath))
                {
                    return "";
                }
                else
                {
                    int _index = p_strFilePath.LastIndexOf(".");
                    if (_index <= 0)
                        return "";
                    string _bakFileName = p_strFilePath.Substring(0, _index);
                    string _strSuffix = p_strFilePath.Substring(_index);

                    return _bakFileName + "_ttttt" + _strSuffix;
                }
            }
        }

        /// <summary>
        /// 由缩略图文件名得到主图文件名（去掉扩展名前的两个字符）
        /// </summary>
        /// <param name="p_strThumbName"></param>
        /// <returns></returns>
        internal string m_strGetImageFileName(string p_strThumbName)
        {
            {
                if (string.IsNullOrEmpty(p_strThumbName))
                {
                    return "";
                }
                else
                {
                    int _index = p_strThumbName.LastIndexOf(".");
                    if (_index <= 0)
                        return "";
                    // Removes the two characters just before the last dot, so a_t.jpg becomes
                    // a.jpg; the name needs at least two characters before that dot, otherwise the
                    // negative length makes Substring throw.
                    string _bakFileName = p_strThumbName.Substring(0, _index - 2);
                    string _strSuffix = p_strThumbName.Substring(_index);

                    return _bakFileName + _strSuffix;
                }
            }
        }

        /// <summary>
        /// 从缩略图列表中移除指定图像
        /// </summary>
        /// <param name="strPathName"></param>
        /// <returns></returns>
        public bool m_mthDeleteImage(string strPathName)
        {
            // Only controls in flowLayoutPanel1 are searched, matching linkLabel1.Tag text against
            // the given path, and only the first match is removed.
            if (string.IsNullOrEmpty(strPathName))
            {
                return false;
            }
            ctlImageSelect _imgSelect = null;
            for (int i = 0; i < m_objViewer.flowLayoutPanel1.Controls.Count; i++)
            {
                if (m_objViewer.flowLayoutPanel1.Controls[i] is ctlImageSelect)
                {
                    _imgSelect = (ctlImageSelect)m_objViewer.flowLayoutPanel1.Controls[i];
                    if (_imgSelect.linkLabel1.Tag != null && _imgSelect.linkLabel1.Tag.ToString() == strPathName)
                    {
                        // Removing the control detaches it from the panel; this method touches no
                        // file on disk and does not dispose the control.
                        m_objViewer.flowLayoutPanel1.Controls.Remove(_imgSelect);
                        return true;
                    }
                }
            }

            // False means no thumbnail in the panel carried this path.
            return false;
        }

        /// <summary>
        /// 在程序临时目录下创建症例号目录
        /// </summary>
        /// <param name="p_strPathologyID">症例号</param>
        /// <returns></returns>
        private string m_strCreateDirectory(string p_strPathologyID)
        {
            string _strPath = "";

            // A directory is made only when both the pathology ID and the patient name box are
            // non-empty; otherwise an empty string comes back. A null ID throws at Trim.
            if (p_strPathologyID.Trim() != "" && m_objViewer.m_txtName.Text.Trim() != "")
            {
                //创建症例病号目录   
                _strPath = Application.StartupPath + "\\PicTemp\\" + p_strPathologyID;


                // An existing directory is deleted with its contents and recreated so that it
                // starts empty. If that fails, the error is swallowed and the path is still
                // returned, even though the folder may still hold old files or be missing.
                if (!Directory.Exists(_strPath))
                {
                    Directory.CreateDirectory(_strPath);
                }
                else
                {
                    try
                    {
                        Directory.Delete(_strPath, true);
                        Directory.CreateDirectory(_strPath);
                    }
                    catch
                    {
                    }
                }
                return _strPath;
            }
            else
                return "";
        }
        #endregion 采集

        public void m_mthDelRecord()
        {
            // Needs a selected list item whose Tag is a report VO; a Tag of another type returns
            // silently, while having no selection shows a warning.
            if (m_objViewer.m_objCurrentItem != null)
            {
                clsUltraSoundReport _objUltraSoundReportVO = m_objViewer.m_objCurrentItem.Tag as clsUltraSoundReport;
                if (_objUltraSoundReportVO == null)
                {
                    return;
                }
                // Deletion happens only after the user confirms with Yes; the prompt shows the
                // report's m_strOtherID.
                if (MessageBox.Show("是否删除当前记录？\r\n\r\n超声号为: " + _objUltraSoundReportVO.m_strOtherID, "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                   == DialogResult.Yes)
                {
                    //把数据库记录删掉
                    if (m_lngDelRecord(_objUltraSoundReportVO.m_strReportID) > 0)
                    {
                        //刷新列表
                        if (m_objViewer.m_bgwRegAndFinishList != null)
                        {
                            // Reached only when the service reports more than zero rows; the list
                            // then reloads in the background and the form is cleared. A result of
                            // zero or less changes nothing and shows no message.
                            m_objViewer.m_bgwRegAndFinishList.RunWorkerAsync();
                        }
                        m_mthClearAllInfo();
                    }


                }
            }
            else
                MessageBox.Show("请选择需要删除的记录。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private long m_lngDelRecord(string m_strReportID)
        {
            // A new service proxy is created for each call, and the hospital ID scopes the delete
            // to the current hospital.
            Inf_clsBultrasoundWorkStationSvc _objBultrasoundWorkStationSvc = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
            return _objBultrasoundWorkStationSvc.m_lngDelete(m_strReportID, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
        }

        /// <summary>
        /// 读取系统配置信息
        /// </summary>
        public string m_mthGetSysSetting(string m_strSysSetID)
        {
            // Looks up the setting by its ID for the current hospital and returns the value
            // unchanged from the global tool.
            string _strValue = clsGlobalParameterSettingTool.s_strGetSysSettingValue(m_strSysSetID, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            return _strValue;
        }

        /// <summary>
        /// 判断指定的人员是否有修改已收费超声报告的权限
        /// </summary>
        /// <param name="m_strEmpid"></param>
        /// <param name="m_strRoleName"></param>
        /// <param name="m_blnHasRole"></param>
        public void m_mthJudgeModifyBultraReport(string m_strEmpid, string m_strRoleName, out bool m_blnHasRole)
        {
            // The out value is set to false first so it is defined, then the service call assigns
            // it; the call's long return value is ignored.
            m_blnHasRole = false;
            Inf_clsBultrasoundWorkStationQuerySvc m_Svc = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            m_Svc.m_lngJudgeModifyBultraReport(objPrincipal, m_strEmpid, m_strRoleName, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out m_blnHasRole);
        }

        public void CloseTipsForm(frmTipsForm v_frmTipsForm)
        {
            // Invoke runs the body on the viewer's UI thread and blocks the caller until it
            // finishes, so this can be called from a worker thread.
            m_objViewer.Invoke(new Action(() =>
            {
                //关闭已打开的frmTipsForm窗体
                int i = 0;
                // Application.OpenForms shrinks as forms close, so the index advances only when
                // slot i still holds the same form; otherwise the next form has moved into slot i
                // and is checked without incrementing.
                while (i < Application.OpenForms.Count)
                {
                    Form _frmOpen = Application.OpenForms[i];
                    if (_frmOpen is frmTipsForm)
                    {
                        (_frmOpen as frmTipsForm).m_blnCanCloseForm = true;
                        _frmOpen.Close();
                        _frmOpen.Dispose();
                        if (i < Application.OpenForms.Count && Application.OpenForms[i] != _frmOpen)
                            continue;
                    }
                    i++;
                }
                // The passed form is also closed, which covers a form that is no longer listed in
                // OpenForms; setting the parameter to null affects only this local copy.
                if (v_frmTipsForm != null)
                {
                    v_frmTipsForm.m_blnCanCloseForm = true;
                    v_frmTipsForm.Close();
                    v_frmTipsForm.Dispose();
                    v_frmTipsForm = null;
                }
            }));
        }

        /// <summary>
        /// 提交超声
        /// </summary>
        /// <param name="finishDate"></param>
        public void m_mthCommit(DateTime finishDate)
        {
            //保存无提示
            m_mthSave(false);
            //过虑审核空项目
            if (!m_blnCheckBaseInfo(false))
            {
                // A failed base-information check ends the commit, but the silent save above has
                // already run by this point.
                return;
            }
            // Findings and diagnosis text must be non-empty after trimming. Each failure shows a
            // warning, switches to the patient info tab, focuses the empty box and resets the
            // cursor.
            if (m_objViewer.m_txtPatholoySaw.Text.Trim() == String.Empty)
            {
                MessageBox.Show("超声所见不能为空。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_objViewer.m_ctcMain.SelectTab("m_tbpPatientInfo");
                m_objViewer.m_txtPatholoySaw.Focus();
                m_objViewer.Cursor = Cursors.Default;
            }
            else if (m_objViewer.m_txtPatholoyDiagnoses.Text.Trim() == String.Empty)
            {
                MessageBox.Show("超声提示不能为空。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_objViewer.m_ctcMain.SelectTab("m_tbpPatientInfo");
                m_objViewer.m_txtPatholoyDiagnoses.Focus();
                m_objViewer.Cursor = Cursors.Default;
            }
            else if (!string.IsNullOrEmpty(m_objViewer.m_strReportID))
            {
                // Only a saved report with a non-empty report ID is sent; a result above zero
                // means the commit took effect.
                Inf_clsBultrasoundWorkStationSvc m_Svc = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                if (m_Svc.m_lngCommit(m_objViewer.m_strReportID, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR) > 0)
                {
                    // After a commit, the outlook bar moves to band index 2 and the list reloads
                    // in the background. The patient is highlighted, and the ID box and commit
                    // button are locked. The audit button is enabled only when m_blnIsAudit is
                    // set.
                    m_objViewer.outlookBar.SetCurrentBand(2);
                    //刷新列表
                    if (m_objViewer.m_bgwRegAndFinishList != null)
                    {
                        m_objViewer.m_bgwRegAndFinishList.RunWorkerAsync();
                    }

                    m_mthHighShowPatient(m_strPathologyID);
                    m_objViewer.m_ctcMain.SelectedIndex = 0;
                    m_objViewer.m_txtBultraSoundID.Enabled = false;
                    m_objViewer.m_btnCommit.Enabled = false;
                    //审核超声可用
                    if (m_objViewer.m_blnIsAudit)
                    {
                        m_objViewer.m_btnAudit.Enabled = true;
                    }
                    else
                    {
                        m_objViewer.m_btnAudit.Enabled = false;
                    }
                }
                else
                {
                    MessageBox.Show("提交记录失败。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    m_objViewer.Cursor = Cursors.Default;
                }
            }
            else
            {
                MessageBox.Show("请选择需要提交的记录或先保存信息再提交。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_objViewer.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 提交超声
        /// </summary>
        public void m_mthCommit()
        {
            //保存无提示
            m_mthSave(false);
            //过虑审核空项目
            if (!m_blnCheckBaseInfo(false))
            {
                return;
            }
            // Same checks and service call as the overload that takes a date, except that it
            // leaves the cursor unchanged on each failure path.
            if (m_objViewer.m_txtPatholoySaw.Text.Trim() == String.Empty)
            {
                MessageBox.Show("超声所见不能为空。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_objViewer.m_ctcMain.SelectTab("m_tbpPatientInfo");
                m_objViewer.m_txtPatholoySaw.Focus();
            }
            else if (m_objViewer.m_txtPatholoyDiagnoses.Text.Trim() == String.Empty)
            {
                MessageBox.Show("超声提示不能为空。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_objViewer.m_ctcMain.SelectTab("m_tbpPatientInfo");
                m_objViewer.m_txtPatholoyDiagnoses.Focus();
            }
            else if (!string.IsNullOrEmpty(m_objViewer.m_strReportID))
            {
                Inf_clsBultrasoundWorkStationSvc m_Svc = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                // On success, the report VO on the current item is set to status 1 before the list
                // reloads, so the in-memory item reflects the commit at once.
                if (m_Svc.m_lngCommit(m_objViewer.m_strReportID, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR) > 0)
                {
                    (m_objViewer.m_objCurrentItem.Tag as clsUltraSoundReport).m_intStatus = 1;
                    m_objViewer.outlookBar.SetCurrentBand(2);
                    //刷新列表
                    if (m_objViewer.m_bgwRegAndFinishList != null)
                    {
                        m_objViewer.m_bgwRegAndFinishList.RunWorkerAsync();
                    }

                    m_mthHighShowPatient(m_strPathologyID);
                    m_objViewer.m_ctcMain.SelectedIndex = 0;
                    m_objViewer.m_txtBultraSoundID.Enabled = false;
                    m_objViewer.m_btnCommit.Enabled = false;
                    //审核超声可用
                    if (m_objViewer.m_blnIsAudit)
                    {
                        m_objViewer.m_btnAudit.Enabled = true;
                    }
                    else
                    {
                        m_objViewer.m_btnAudit.Enabled = false;
                    }
                    // The support tab control is also reset to its first tab, which the date
                    // overload does not do.
                    m_objViewer.m_ctcSupport.SelectedIndex = 0;
                }
                else
                    MessageBox.Show("提交记录失败。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
                MessageBox.Show("请选择需要提交的记录或先保存信息再提交。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 将图片文件的保存访问级别设为“公共的”
        /// </summary>
        private void m_mthFileImage()
        {
            // Files every image in the thumbnail panel through a new clsImageFileManager, using
            // the file name from the VO stored in pictureBox1.Tag.
            try
            {
                clsImageFileManager manager = new clsImageFileManager();
                ctlImageSelect imgSelect = null;
                for (int i = 0; i < m_objViewer.flowLayoutPanel1.Controls.Count; i++)
                {
                    if (m_objViewer.flowLayoutPanel1.Controls[i] is ctlImageSelect)
                    {
                        imgSelect = (ctlImageSelect)m_objViewer.flowLayoutPanel1.Controls[i];
                        // Thumbnails with a path in linkLabel1.Tag are reloaded from that path
                        // with GetImg; those without one are camera captures and file the image
                        // already shown in the picture box.
                        if (imgSelect.linkLabel1.Tag != null)
                        {
                            // A path-backed thumbnail without a VO ends the whole method, so later
                            // thumbnails are not filed; a Tag of another type throws on the cast
                            // and is logged below.
                            if ((clsRISImageInfo)imgSelect.pictureBox1.Tag == null)
                            {
                                return;
                            }

                            if (imgSelect.pictureBox1.Tag != null)
                                manager.m_mthFileImage(GetImg(imgSelect.linkLabel1.Tag.ToString()), (imgSelect.pictureBox1.Tag as clsRISImageInfo).m_strFileName);

                        }
                        else
                        {
                            //from camera
                            if (imgSelect.pictureBox1.Tag != null)
                                manager.m_mthFileImage(imgSelect.pictureBox1.Image, (imgSelect.pictureBox1.Tag as clsRISImageInfo).m_strFileName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so images after the failing one are not
                // filed.
                clsLogText _logEx = new jalmeBex.Pub.Utility.clsLogText();
                _logEx.LogError("图像归档 :" + ex.ToString());

            }

        }

    }


}
