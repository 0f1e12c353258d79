/*
 * Runs the ultrasound workstation form's video and probe-position features. Check boxes toggle
 * thumbnail filtering and the positive bit. Videos are recorded into a per-hospital, per-day
 * archive and handed to an upload pool. A report's video is played from its stored path, then from
 * the same relative path under the application folder, and otherwise is downloaded as a zip on a
 * background thread, unzipped and played. GetLesionsInformationFromDB builds a per-file bit mask
 * in the controller's downloadImageLesionsDetailDict, copies it into each image's ImageType and
 * refills ctlViewBox1. InitCanvas must run before the canvas is clicked, and btn_SaveTrack_Click
 * relies on the m_ptPos and m_blnSaveTrack values that the click sets.
 */
namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    using jalmeBex.Ris.Base.Utility_AI.Gui;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class frmBultrasoundWorkStation_sz : jalmeBex.Base.Gui.frmMDI_Child_Base
    {
        //阴性阳性勾选状态改变
        private void InvalidCheckedBox_CheckedChanged(object sender, EventArgs e)
        {
            //新患者初始化不触发勾选状态改变事件，判读是否为新患者
            if (NewPatient == false)
            {
                // XOR with 4 flips only the bit with value 4 and leaves the other bits alone, so 3
                // becomes 7 and 7 returns to 3. Value 4 is the same bit that
                // GetLesionsInformationFromDB ORs in for positive images.
                PositiveStatus ^= 4;
                // The page index is set before the refresh so the rebuild uses the new page.
                _pageIdx = 1; //  反有效的时候，强制切到阳性图
                m_mthRefreshThumbnail();
            }
        }

        /// <summary>
        /// The filter flag follows the box's new Checked state, and the thumbnails are rebuilt at
        /// once under that setting.
        /// </summary>
        private void FilterDisableCheckedbox_CheckedChanged(object sender, EventArgs e)
        {
            // The cast assumes the event is only wired to a CheckBox.
            IsEnabledFilter = ((CheckBox)sender).Checked;
            m_mthRefreshThumbnail();
        }

        /// <summary>
        /// Each of these MouseUp handlers forces IsEnabledFilter to true whatever the box's state
        /// is, and none of them refreshes the thumbnails.
        /// </summary>
        private void TruePositiveCheckedBox_MouseUp(object sender, MouseEventArgs e)
        {
            IsEnabledFilter = true;
        }

        private void FalsePositiveCheckedBox_MouseUp(object sender, MouseEventArgs e)
        {
            IsEnabledFilter = true;
        }

        private void InvalidCheckedBox_MouseUp(object sender, MouseEventArgs e)
        {
            IsEnabledFilter = true;
        }

        /// <summary>
        /// This handler and FilterDisableCheckedbox_CheckedChanged both write IsEnabledFilter, so
        /// the value left behind depends on which event is raised last.
        /// </summary>
        private void FilterDisableCheckedbox_MouseUp(object sender, MouseEventArgs e)
        {
            IsEnabledFilter = true;
        }

        /// <summary>
        /// Runs on a background thread started by btn_PlayVideo_Click. The parameter is a single
        /// "source|target" string. The zip is fetched over HTTP from the file service host and
        /// written to the target. It is then unzipped beside the target, and if a matching .avi
        /// appears it is played on the UI thread.
        /// </summary>
        private void DownLoadVideoFromFileServer(object p_threadParam)
        {
            string strThreadParamSourcePath = p_threadParam.ToString();

            // Example: "Release\BUVideoArchive\H1\d\f.zip|C:\App\BUVideoArchive\H1\d\f.zip" gives
            // the server-relative source and the local target. Neither path may contain '|'.
            string[] arrPathUrl = strThreadParamSourcePath.Split('|');
            string sourcePath = arrPathUrl[0];
            string strTargetPath = arrPathUrl[1];

            jalmeBex.Pub.Utility.clsLogText objLog = new jalmeBex.Pub.Utility.clsLogText();
            jalmeBex.Ris.Opr.US_AI.Gui.FileManager.FileServiceClient objFile = new jalmeBex.Ris.Opr.US_AI.Gui.FileManager.FileServiceClient();
            string strHttp = "http://" + objFile.Endpoint.Address.Uri.Authority + "/";

            // The target folder is everything before the last backslash. A target without a
            // backslash makes LastIndexOf return -1, and Substring then throws outside the try
            // block.
            string strdir = strTargetPath.Substring(0, strTargetPath.LastIndexOf('\\'));

            if (!System.IO.Directory.Exists(strdir))
            {
                System.IO.Directory.CreateDirectory(strdir);
            }
            try
            {
                // The source path is appended with its backslashes unchanged, so the server must
                // accept that form in the URL.
                System.Net.HttpWebRequest objwebrequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(strHttp + sourcePath);
                System.Net.HttpWebResponse objResponse = (System.Net.HttpWebResponse)objwebrequest.GetResponse();

                // ContentLength is -1 when the server sends no length. It is used only for the
                // percentage below.
                long lngTotalDownLoad = objResponse.ContentLength;
                System.IO.Stream objSt = objResponse.GetResponseStream();
                System.IO.Stream objSo = new System.IO.FileStream(strTargetPath, System.IO.FileMode.Create);

                long totalDownloadedByte = 0;
                byte[] by = new byte[1024];
                float per = 0f;
                // The stream is copied in 1024-byte chunks until Read returns 0, which marks the
                // end of the response.
                int osize = objSt.Read(by, 0, (int)by.Length);

                while (osize > 0)
                {
                    // The byte count is updated before the write so that it always matches what
                    // has been written.
                    totalDownloadedByte = osize + totalDownloadedByte;
                    objSo.Write(by, 0, osize);
                    osize = objSt.Read(by, 0, (int)by.Length);

                    // Percentage example: after 512000 of 1024000 bytes, per is 50.
                    per = (float)totalDownloadedByte / (float)lngTotalDownLoad * 100;
                }
                // Both streams are closed before the zip is checked and unzipped, so the archive
                // on disk is complete when it is extracted.
                objSo.Close();
                objSt.Close();

                if (System.IO.File.Exists(strTargetPath))
                {
                    #region 解 压
                    string strDirTemp = strTargetPath.Substring(0, strTargetPath.LastIndexOf('\\'));

                    // Extracts into the archive's own folder, so the .avi lands next to the .zip.
                    jalmeBex.Pub.FileProcessingLib.ZipHelper.UnZip(strTargetPath, strDirTemp, "",true);
                    // Replace swaps every "zip" in the path, not only the extension. For example,
                    // ...\f.zip becomes ...\f.avi, which assumes the archive holds a video with
                    // the same base name.
                    string strVideo = strTargetPath.Replace("zip", "avi");

                    if (System.IO.File.Exists(strVideo))
                    {
                        // Invoke runs the player on the UI thread and waits, so the worker thread
                        // stays blocked until the modal player closes.
                        this.Invoke((MethodInvoker)delegate
                        {
                            risVideo = jalmeBex.Ris.VideoTool.RisVideoTool.CreateInstance(strVideo, "play");
                            if (risVideo.PlayVideo(strVideo))
                                risVideo.ShowDialog();
                        });
                    }
                    #endregion
                }

            }
            catch (Exception ex)
            {
                // Any failure in the request, write, unzip or playback lands here. Only the source
                // path is logged, not the exception.
                objLog.LogError(sourcePath + " 下载失败");
            }
        }
        /// <summary>
        /// Records a short video for the selected report. It freezes any live preview first and
        /// reads size and frame rate from the AI08 setting. When the recorded file exists, it hands
        /// the file to clsImageThreadPool.
        /// </summary>
        private void btn_RecordVideo_Click(object sender, EventArgs e)
        {
            // A true result from JudgingAnalysisStatus ends the click before any patient check.
            if (JudgingAnalysisStatus("btn_RecordVideo_Click"))
            {
                return;
            }
            else if ((m_strReportID == null) || (m_strReportID == "") || (m_strPatientID == null) || (m_strPatientID == ""))
            {
                MessageBox.Show("您尚未选择病人！请选择一个病人为其录制动态B超。", "温馨提示", MessageBoxButtons.OK);
                return;
            }
            else
            {
                // Only an empty card ID is replaced from the text box. A null one stays null and
                // adds nothing between the dots of the file name.
                if (m_strPatientCardID == "")
                {
                    m_strPatientCardID = m_txtCardID.Text;
                }

                string strBSModelItem = m_cboBSModel.SelectedItem.ToString();

                // Exactly one live view is expected. The USB convex view applies when _analysisMT
                // is false, the AI image box when it is true, and the OK image view for card
                // models. Each also requires that control to be currently hosted in m_pnlImgView.
                bool blnUSBConvexView = (_analysisMT == false) && (strBSModelItem == "USB Convex Probe" || strBSModelItem.Contains("手持探头"))
                                        && m_pnlImgView.Controls.Contains(m_objUSBConvexProbeView);
                bool blnAIImageBoxView = (_analysisMT == true) && (strBSModelItem == "USB Convex Probe" || strBSModelItem.Contains("手持探头"))
                                      && m_pnlImgView.Controls.Contains(m_objAIImageBox);
                bool blnOKImgView = (strBSModelItem == "OK Image Card" || strBSModelItem == "Capture Card")
                                     && m_pnlImgView.Controls.Contains(m_objOKImgView);

                // If more than one flag were true, the last assignment wins, so the AI image box
                // has the final say.
                bool blnCaptureStatus = false;
                if (blnUSBConvexView) blnCaptureStatus = m_objUSBConvexProbeView.CaptureStatus;
                if (blnOKImgView) blnCaptureStatus = m_objOKImgView.CaptureStatus;
                if (blnAIImageBoxView) blnCaptureStatus = m_objAIImageBox.CaptureStatus;

                if (blnCaptureStatus) //如果正在捕获实时预览影像，则先暂停
                {
                    if (MessageBox.Show("确定暂停当前实时画面，并转到录制短视频界面？", "温馨提示", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                    // The connect handler is reused with null arguments, so it must work without a
                    // sender or event args.
                    m_btnConnect_Click(null, null); //冰冻实时预览影像

                    // This sleep blocks the UI thread for 300 ms before the recorder opens.
                    System.Threading.Thread.Sleep(300);//准备切换的时候，稍微等会，避免过热
                }


                // The archive folder is StartupPath\BUVideoArchive\<hospital>\<yyyyMMdd>.
                // btn_PlayVideo_Click later cuts stored paths at "BUVideoArchive", so that folder
                // name must stay the same.
                m_strVideoRoot = Application.StartupPath + "\\BUVideoArchive\\" + m_strHospitalID + "\\" + System.DateTime.Now.ToString("yyyyMMdd");
                if (!System.IO.Directory.Exists(m_strVideoRoot))
                {
                    System.IO.Directory.CreateDirectory(m_strVideoRoot);
                }
                //开始录制
                string strRecordTime = System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");
                // The name joins hospital, report, patient, card and a time to the second with
                // dots. Two recordings for the same report in the same second would get the same
                // name.
                string strVideoPath = m_strVideoRoot + "\\" + m_strHospitalID + "." + m_strReportID +
                                      "." + m_strPatientID + "." + m_strPatientCardID +
                                      "." + strRecordTime + ".avi";

                try
                {
                    try
                    {
                        // These defaults apply when AI08 is empty or does not split into exactly
                        // four parts.
                        int width = 640, height = 480, downRate = 3,fps=20;
                        //解析视频参数
                        string strVideoSizeAndFPS = "";

                        // AI08 is read as "width-height-downRate-fps". For example, "800-600-2-25"
                        // gives 800, 600, 2 and 25. A non-numeric part or a null value throws, the
                        // empty catch swallows it, and nothing is recorded.
                        strVideoSizeAndFPS = jalmeBex.Base.Global.Info.clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI08", jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
                        if (strVideoSizeAndFPS.Length>0)
                        {
                            strVideoSizeAndFPS = strVideoSizeAndFPS.Trim();
                            string[] arrSizeAndFps = strVideoSizeAndFPS.Split('-');
                            if (arrSizeAndFps.Length == 4)
                            {
                                width = int.Parse(arrSizeAndFps[0]);
                                height = int.Parse(arrSizeAndFps[1]);
                                downRate = int.Parse(arrSizeAndFps[2]);
                                fps = int.Parse(arrSizeAndFps[3]);
                            }
                        }
                        risVideo = jalmeBex.Ris.VideoTool.RisVideoTool.CreateInstance(strVideoPath, "record");

                        // The dialog opens only when RecordVideo reports success. The file check
                        // runs after the user closes the recorder.
                        if (risVideo.RecordVideo(strVideoPath, width, height, downRate, fps))
                        { 
                            risVideo.ShowDialog();

                            if (System.IO.File.Exists(strVideoPath))
                            {
                                //上送视频 
                                clsImageThreadPool thPool = new clsImageThreadPool(strVideoPath);
                                // The pool is built from the recorded file's path and its progress
                                // is routed to m_mthThreadSyyUploadProgressMsg. No reference to
                                // the pool is kept here.
                                thPool.UserControlSyyUploadProgressMsg += m_mthThreadSyyUploadProgressMsg;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Looks up the report's video paths in the database and lets the user choose one when
        /// there are several. It then tries the stored path, then the same relative path under
        /// StartupPath. If neither exists, it starts a background download of the zipped copy.
        /// </summary>
        private void btn_PlayVideo_Click(object sender, EventArgs e)
        {
            if (JudgingAnalysisStatus("btn_PlayVideo_Click"))
            {
                return;
            }

            if ((m_strReportID == null) || (m_strReportID == "") || (m_strPatientID == null) || (m_strPatientID == ""))
            {
                MessageBox.Show("您尚未选择病人！请选择一个病人以播放其动态B超。", "温馨提示", MessageBoxButtons.OK);
                return;
            }

            if (m_strPatientCardID == "")
            {
                m_strPatientCardID = m_txtCardID.Text;
            }

            long lngRes = 0;

            List<string> lstVideoPaths = new List<string>();

            #region 从数据库中获取
            // Both a positive result and a non-empty list are needed, otherwise the "no video"
            // message is shown.
            lngRes = jalmeBex.Ris.Base.Utility_AI.Gui.clsImageFileManager.m_lngGetRptVideoFromDB(m_strHospitalID, m_strReportID, m_strPatientID, m_strPatientCardID, out lstVideoPaths);

            if (lngRes > 0 && lstVideoPaths.Count > 0)
            {
                string strPath = lstVideoPaths[0];
                if (lstVideoPaths.Count > 1)
                {
                    // The path used is whatever frmVideoSelect leaves in strSelectedFile after its
                    // modal dialog closes.
                    frmVideoSelect dlg = new frmVideoSelect(lstVideoPaths);
                    dlg.ShowDialog();

                    strPath = dlg.strSelectedFile;
                }

                if (System.IO.File.Exists(strPath))
                {
                    risVideo = jalmeBex.Ris.VideoTool.RisVideoTool.CreateInstance(strPath, "play");
                    if (risVideo.PlayVideo(strPath))
                        risVideo.ShowDialog();
                }
                else
                {
                    // Rebases the stored path onto this installation. For example,
                    // "D:\Old\BUVideoArchive\H1\d\f.avi" becomes
                    // "<StartupPath>\BUVideoArchive\H1\d\f.avi". A path without "BUVideoArchive"
                    // makes IndexOf return -1, and Substring then throws.
                    string strTemp = strPath.Substring(strPath.IndexOf("BUVideoArchive"));
                    strTemp = strTemp.Insert(0, Application.StartupPath + "\\");
                    if (System.IO.File.Exists(strTemp))
                    {
                        risVideo = jalmeBex.Ris.VideoTool.RisVideoTool.CreateInstance(strTemp, "play");
                        if (risVideo.PlayVideo(strTemp))
                            risVideo.ShowDialog();
                    }
                    else
                    {
                        // Replace changes every "avi" in the path, so the local target becomes the
                        // .zip the download will write.
                        if (strTemp.Contains("avi"))
                        {
                            strTemp = strTemp.Replace("avi", "zip");
                        }

                        string strTargetTemp = strTemp;

                        // Server source example: "Release\BUVideoArchive\H1\d\f.zip", paired with
                        // the local target "<StartupPath>\BUVideoArchive\H1\d\f.zip". The worker
                        // unzips next to the target and then plays f.avi.
                        string strSourceTemp = strPath.Substring(strPath.IndexOf("BUVideoArchive"));
                        strSourceTemp = strSourceTemp.Insert(0, "Release\\");

                        if (strSourceTemp.Contains("avi"))
                        {
                            strSourceTemp = strSourceTemp.Replace("avi", "zip");
                        }
                        //从文件服务器下载视频
                        System.Threading.Thread thLoadMainImage = new System.Threading.Thread(DownLoadVideoFromFileServer);
                        // As a background thread it does not keep the process alive, and this
                        // handler returns at once while the download runs.
                        thLoadMainImage.IsBackground = true;

                        // The two paths are joined with '|' because DownLoadVideoFromFileServer
                        // splits its argument on that character.
                        thLoadMainImage.Start(strSourceTemp + "|" + strTargetTemp);
                    }

                }


            }
            else
            {
                MessageBox.Show("您选择的病人没有动态B超视频记录！请确认或请录制视频后再试。", "温馨提示", MessageBoxButtons.OK);
                return;
            }
            #endregion

        }

        /// <summary>
        /// 点击“解冻”按钮时调用
        /// </summary>
        /// <param name="sender">object类型</param>
        /// <param name="e">EventArgs类型</param>
        private void btn_Freeze_Click(object sender, EventArgs e)
        {
            // Toggles capture through the controller for whichever view exists, with the USB
            // convex view taking precedence. It reads CaptureStatus after the call to relabel the
            // button. When neither view exists, blnRes stays false.
            bool blnRes = false;
            if (m_objUSBConvexProbeView != null)
            {
                ((clsCtlBultrasoundWorkStation_AI)objController).m_mthUSBConvexProbeCaptrueConnect();
                blnRes = m_objUSBConvexProbeView.CaptureStatus;
            }
            else if (m_objAIImageBox != null)
            {
                ((clsCtlBultrasoundWorkStation_AI)objController).m_mthAIImageBoxConnect();
                blnRes = m_objAIImageBox.CaptureStatus;
            }

            // While capturing, the button turns red and offers to freeze; otherwise it turns blue
            // and offers to unfreeze.
            if (blnRes)
            {
                btn_Freeze.ForeColor = Color.FromArgb(255, 0, 0);
                btn_Freeze.Text = "冻结探头";
            }
            else
            {
                btn_Freeze.ForeColor = Color.FromArgb(0, 0, 255);
                btn_Freeze.Text = "解冻探头";
            }
        }

        /// <summary>
        /// Rebuilds each loaded image's type mask. Value 1 marks CLS_NO lesion entries, 2 marks
        /// other CLS_ entries, and 4 marks images the database flags positive with value 2. Each
        /// image's ImageType is then set from its mask, and the view box is refilled from the
        /// checked filters. Nothing runs if the controller has no image list.
        /// </summary>
        public void GetLesionsInformationFromDB()
        {
            if (((clsCtlBultrasoundWorkStation_AI)objController).m_lstImage == null)
                return;

            Dictionary<string, string> dicLesionsInformation = null;
            // The whole rebuild is gated by this flag. A successful read sets it to true again, so
            // once on it stays on here.
            if (CanGetLesionsInformationsFromDB)
            {
                long lngRes = clsImageFileManager.m_lngGetLesionsInfoFromDB(m_strReportID, out dicLesionsInformation);
                if (dicLesionsInformation != null)
                {
                    LesionsInformationDictionary = dicLesionsInformation;
                    CanGetLesionsInformationsFromDB = true;
                }
                else
                {
                    // With no database result, the previous dictionary is emptied so no lesion
                    // bits are added below. This requires LesionsInformationDictionary to be
                    // non-null at this point.
                    LesionsInformationDictionary.Clear();
                }

                //图像状态清零
                for (int i = 0; i < ((clsCtlBultrasoundWorkStation_AI)objController).m_lstImage.Count; i++)
                {
                    // Resetting every loaded file to 0 also guarantees a key for each
                    // m_strFileName, which the lookup at the final loop depends on.
                    AIclsRISImageInfo objImageInfo = ((clsCtlBultrasoundWorkStation_AI)objController).m_lstImage[i];
                    //图像类型初始化
                    ((clsCtlBultrasoundWorkStation_AI)objController).downloadImageLesionsDetailDict[objImageInfo.m_strFileName] = 0;  //批导回来的图像类型全部清零
                }

                #region 根据CLS字段 设置图像状态

                //获取病灶信息
                foreach (KeyValuePair<string, string> keyValuePair in LesionsInformationDictionary)
                {
                    string key = keyValuePair.Key;

                    //value格式形如 类别 概率;类别 概率;类别 概率

                    string strImgFilePath = "";
                    string strIfWholeImgFilePath = "";
                    string strAttName = "";
                    // m_mthRebuildPath maps the database key to a local image path. Only
                    // strImgFilePath is used below.
                    m_mthRebuildPath(key, true, out strImgFilePath, out strIfWholeImgFilePath, out strAttName);

                    // Only the first space-separated token of each entry is read. For example,
                    // "CLS_NO 0.9;CLS_2 0.7" ORs in 1 and then 2, leaving a mask of 3.
                    string[] vals = keyValuePair.Value.Split(';');

                    foreach (string item in vals)
                    {
                        string str = item.Split(' ')[0];
                        // Paths that are not among the loaded images are skipped, so no new keys
                        // are ever added to the mask dictionary.
                        if (!((clsCtlBultrasoundWorkStation_AI)objController).downloadImageLesionsDetailDict.ContainsKey(strImgFilePath))
                        {
                            continue;
                        }

                        // StartsWith already covers equality. Because this test comes before the
                        // generic CLS_ test, CLS_NO entries never receive bit 2.
                        if (str == "CLS_NO" || str.StartsWith("CLS_NO"))
                        {
                            if (!string.IsNullOrEmpty(strImgFilePath))
                            {
                                ((clsCtlBultrasoundWorkStation_AI)objController).downloadImageLesionsDetailDict[strImgFilePath] |= 1;

                                //超声报告下, 下载路径为 .jpg 或 .2.jpg 匹配上后 通常后续下载的图像为 .1.jpg(当前彩色图)、.jpg(当前原图) 均隐射为当前原图一个图像类型
                                //故下载时匹配判断此处特殊处理
                                if (strImgFilePath.Contains(".1."))
                                {
                                    // A ".1." path also marks its ".2." sibling when that sibling
                                    // is loaded. For example, "a.1.png" also marks "a.2.png".
                                    string strNewImgFilePath = strImgFilePath.Replace(".1.", ".2.");
                                    if (((clsCtlBultrasoundWorkStation_AI)objController).downloadImageLesionsDetailDict.ContainsKey(strNewImgFilePath))
                                    {
                                        ((clsCtlBultrasoundWorkStation_AI)objController).downloadImageLesionsDetailDict[strNewImgFilePath] |= 1;
                                    }
                                }
                            }
                        }
                        else if (str.StartsWith("CLS_"))//检测结果中包含 CLS_的严重程度，且不符合排除因素时的 判定条件
                        {
                            if (!string.IsNullOrEmpty(strImgFilePath))
                            {
                                ((clsCtlBultrasoundWorkStation_AI)objController).downloadImageLesionsDetailDict[strImgFilePath] |= 2;

                                //超声报告下, 下载路径为 .jpg 或 .2.jpg 匹配上后 通常后续下载的图像为 .1.jpg(当前彩色图)、.jpg(当前原图) 均隐射为当前原图一个图像类型
                                //故下载时匹配判断此处特殊处理
                                if (strImgFilePath.Contains(".1."))
                                {
                                    string strNewImgFilePath = strImgFilePath.Replace(".1.", ".2.");
                                    if (((clsCtlBultrasoundWorkStation_AI)objController).downloadImageLesionsDetailDict.ContainsKey(strNewImgFilePath))
                                    {
                                        ((clsCtlBultrasoundWorkStation_AI)objController).downloadImageLesionsDetailDict[strNewImgFilePath] |= 2;
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                //获取阴阳性状态
                Dictionary<string, int> dicPositiveSatatus = null;
                // Positive flags are keyed by stored path. Only the value 2 adds bit 4 below.
                lngRes = clsImageFileManager.m_lngGetPositiveStatus(m_strReportID, out dicPositiveSatatus);

                // 从数据库中获取的【阳性图像】状态叠加到图像类型上
                if (dicPositiveSatatus != null)
                {
                    string curDirectory = System.IO.Directory.GetCurrentDirectory();

                    foreach (KeyValuePair<string,int> temp in dicPositiveSatatus)
                    {
                        string strAbsoluteImgFilePath = string.Empty;

                        strAbsoluteImgFilePath = temp.Key;
                        // Rebases onto the process's current directory at "DcmImageArchive". For
                        // example, "X:\srv\DcmImageArchive\r\a.2.png" becomes
                        // "<cwd>\DcmImageArchive\r\a.2.png". A key without that folder makes
                        // Substring throw.
                        strAbsoluteImgFilePath = strAbsoluteImgFilePath.Substring(strAbsoluteImgFilePath.IndexOf(@"DcmImageArchive"));
                        strAbsoluteImgFilePath = curDirectory + @"\" + strAbsoluteImgFilePath;

                        int intFlag = temp.Value;

                        if (intFlag == 2)
                        {
                            if (((clsCtlBultrasoundWorkStation_AI)objController).downloadImageLesionsDetailDict.ContainsKey(strAbsoluteImgFilePath))
                                ((clsCtlBultrasoundWorkStation_AI)objController).downloadImageLesionsDetailDict[strAbsoluteImgFilePath] |= 4;

                            //将它的彩图也设置为 阳性图像
                            string strImgFileColorPath = strAbsoluteImgFilePath.Replace(".2.", ".1.");
                            if (((clsCtlBultrasoundWorkStation_AI)objController).downloadImageLesionsDetailDict.ContainsKey(strImgFileColorPath))
                            {
                                ((clsCtlBultrasoundWorkStation_AI)objController).downloadImageLesionsDetailDict[strImgFileColorPath] |= 4;
                            }
                        }
                    }
                }

                // The view box is emptied before the first matching image is added back.
                if (ctlViewBox1 != null) ctlViewBox1.m_mthClearCurrentData();

                #region 关联 窗口及界面原有的显示"排除勾选"的条件
                // The three conditions below cover disjoint ranges (exactly 2, below 2, above 2),
                // so itemIndex counts each image at most once. Only the first matching file that
                // exists on disk is added to the box.
                int itemIndex = 0;
                bool blnAddImage2VBoxFlag = false;

                for (int i = 0; i < ((clsCtlBultrasoundWorkStation_AI)objController).m_lstImage.Count; i++)
                {
                    AIclsRISImageInfo objImageInfo = ((clsCtlBultrasoundWorkStation_AI)objController).m_lstImage[i];

                    // This indexer would throw on a missing key, which the reset loop rules out
                    // for every loaded file.
                    objImageInfo.ImageType = ((clsCtlBultrasoundWorkStation_AI)objController).downloadImageLesionsDetailDict[objImageInfo.m_strFileName];

                    string strFileName = objImageInfo.m_strFileName;

                    // The whole mask is compared, not single bits. For example, mask 6 (CLS plus
                    // positive) is above 2, so it is shown under InvalidCheckedBox, not
                    // TruePositiveCheckedBox.
                    if (TruePositiveCheckedBox.Checked && objImageInfo.ImageType == 2)
                    {
                        itemIndex++;
                        if (!blnAddImage2VBoxFlag && System.IO.File.Exists(strFileName))
                        {
                            ((clsCtlBultrasoundWorkStation_AI)objController).m_mthAddImageToVBoxControlInvoke(ctlViewBox1, strFileName);
                            blnAddImage2VBoxFlag = true;
                        }
                    }

                    if (FalsePositiveCheckedBox.Checked && objImageInfo.ImageType < 2)
                    {
                        itemIndex++;
                        if (!blnAddImage2VBoxFlag && System.IO.File.Exists(strFileName))
                        {
                            ((clsCtlBultrasoundWorkStation_AI)objController).m_mthAddImageToVBoxControlInvoke(ctlViewBox1, strFileName);
                            blnAddImage2VBoxFlag = true;
                        }
                    }

                    if (InvalidCheckedBox.Checked && objImageInfo.ImageType > 2)
                    {
                        itemIndex++;
                        if (!blnAddImage2VBoxFlag && System.IO.File.Exists(strFileName))
                        {
                            ((clsCtlBultrasoundWorkStation_AI)objController).m_mthAddImageToVBoxControlInvoke(ctlViewBox1, strFileName);
                            blnAddImage2VBoxFlag = true;
                        }
                    }
                }

                #endregion

            }
        }

        /// <summary>
        /// Requires m_blnIsAllowTag and a selected item. A _DialogResult of OK writes audit status
        /// 1 and Cancel writes status 2 for the report in the item's Tag. Any other result changes
        /// nothing.
        /// </summary>
        private void btn_RefreshReport_Click(object sender, EventArgs e)
        {
            if (m_blnIsAllowTag) //管理员允许录入手工报告
            {
                if (m_objCurrentItem != null)
                {
                    jalmeBex.Ris.Base.Utility_AI.Gui.common.commonChooseDialog choosedlg = new jalmeBex.Ris.Base.Utility_AI.Gui.common.commonChooseDialog();
                    choosedlg.label_title.Text = "审核/修改 操作选择";
                    choosedlg.btn_left.Text = "新审核的报告";
                    choosedlg.btn_right.Text = "修改已审核的报告";
                    choosedlg.ShowDialog();

                    // The result is read from the dialog's own _DialogResult after the modal
                    // dialog returns.
                    DialogResult dlgRes = choosedlg._DialogResult;

                    // The as-cast yields null when Tag is not a clsUltraSoundReport, and the
                    // property reads below would then throw.
                    jalmeBex.Ris.ValueObject.clsUltraSoundReport objReport = m_objCurrentItem.Tag as jalmeBex.Ris.ValueObject.clsUltraSoundReport;

                    if (dlgRes == System.Windows.Forms.DialogResult.OK)
                    {
                        //新审核确认报告
                        clsAIReportManager.m_lngUpdateReportAuditStatus(
                            objReport.m_strHospitalID,
                            objReport.m_strReportID,
                            objReport.m_strPatientID,
                            1);
                        jalmeBex.Pub.Utility.MessageTip.ShowOk(objReport.m_strReportID + " 新审核报告成功", 1000);
                    }
                    else if (dlgRes == System.Windows.Forms.DialogResult.Cancel)
                    {
                        //修改确认报告
                        clsAIReportManager.m_lngUpdateReportAuditStatus(
                            objReport.m_strHospitalID,
                            objReport.m_strReportID,
                            objReport.m_strPatientID,
                            2);

                        jalmeBex.Pub.Utility.MessageTip.ShowOk(objReport.m_strReportID + " 重新修改报告成功", 1000);
                    }
                }
            }
        }

        /// <summary>
        /// Hover highlight for buttons. The cast requires the event to be wired only to Button
        /// controls.
        /// </summary>
        private void btn_MouseEnter(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            btn.BackColor = System.Drawing.Color.FromArgb(58, 151, 238);
        }

        private void btn_MouseLeave(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            // Leaving the button restores a transparent background, undoing the hover colour.
            btn.BackColor = System.Drawing.Color.FromName("Transparent");
        }



        // 初始化画布
        private void InitCanvas()
        {
            // Clearing the flag here means any previously clicked point no longer counts as set.
            // Every caller that redraws the canvas therefore also discards the old position.
            m_blnSaveTrack = false;

            // 获取宽、高
            int w = picBox_Track.Width;
            int h = picBox_Track.Height;

            int wh;
            if (w > h)
                wh = h;
            else
                wh = w;

            if (wh > 250)
                wh = 250;

            // 新建
            m_imgTrack = new Bitmap(w, h);
            // 从Image新建Graphics
            m_gCanvas = System.Drawing.Graphics.FromImage(m_imgTrack);

            //画布
            Point cPoint;

            // 绿色钢笔，钢笔宽2px
            System.Drawing.Pen p_Green_2px = new System.Drawing.Pen(System.Drawing.Color.FromArgb(0, 1, 253), 2);
            System.Drawing.Pen p_Green_1px = new System.Drawing.Pen(System.Drawing.Color.FromArgb(0, 255, 0), 1);

            cPoint = new Point(w / 2, h / 2);

            // Worked example with w=360 and h=260: left is 50, diameter is 252 and diameter2 is
            // 230. The outer circle sits at (54,4), and the inner circle and square at (65,15),
            // with right 295 and bottom 245. Width is assumed not smaller than height, otherwise
            // left becomes negative.
            int space = 4;
            int rampart = 15;
            int left = (w - h) / 2;
            int top = 0;
            int diameter = h - 2 * space;
            int diameter2 = h - 2 * rampart;
            int right = left + rampart + diameter2;
            int bottom = top + rampart + diameter2;

            m_gCanvas.Clear(System.Drawing.Color.FromArgb(1, 16, 45));
            m_gCanvas.DrawEllipse(p_Green_2px, left + space, top + space, diameter, diameter);
            m_gCanvas.DrawEllipse(p_Green_1px, left + rampart, top + rampart, diameter2, diameter2);
            m_gCanvas.DrawRectangle(p_Green_1px, left + rampart, top + rampart, diameter2, diameter2);

            //设置一个以恰当的圆心画的圆
            m_gCanvas.DrawEllipse(p_Green_1px, cPoint.X - rampart, cPoint.Y - rampart, 2 * rampart, 2 * rampart);
            // A 6-pixel dot in m_pColor marks the centre.
            m_gCanvas.FillEllipse(new SolidBrush(m_pColor), cPoint.X - 3, cPoint.Y - 3, 6, 6);

            // 画两条直线. //水平线和竖直线
            m_gCanvas.DrawLine(new System.Drawing.Pen(m_pColor), new System.Drawing.Point(0, h / 2), new System.Drawing.Point(w, h / 2));
            m_gCanvas.DrawLine(new System.Drawing.Pen(m_pColor), new System.Drawing.Point(w / 2, 0), new System.Drawing.Point(w / 2, h));
            // 画45度和135的直线
            m_gCanvas.DrawLine(new System.Drawing.Pen(m_pColor), new System.Drawing.Point(left + rampart, top + rampart), new System.Drawing.Point(right, bottom));
            m_gCanvas.DrawLine(new System.Drawing.Pen(m_pColor), new System.Drawing.Point(right, top + rampart), new System.Drawing.Point(left + rampart, bottom));

            // With w=360 and h=260, left_Q is 25 and right_Q is 320. Q1 and Q2 are drawn at y 5,
            // and Q3 and Q4 at y 240.
            int left_Q = w / 2 - h / 2 - 25;
            int right_Q = w / 2 + h / 2 + 10;
            m_gCanvas.DrawString("Q1", new Font("宋体", 11), new SolidBrush(m_pColor), right_Q, 5);//第一象限
            m_gCanvas.DrawString("Q2", new Font("宋体", 11), new SolidBrush(m_pColor), left_Q, 5);//第二象限
            m_gCanvas.DrawString("Q3", new Font("宋体", 11), new SolidBrush(m_pColor), left_Q, h - 20);
            m_gCanvas.DrawString("Q4", new Font("宋体", 11), new SolidBrush(m_pColor), right_Q, h - 20);

            // 绘制到PictureBox中去
            picBox_Track.Image = m_imgTrack;
        }

        /// <summary>
        /// Only the third tab (index 2) resets the image selection, the status label and the
        /// canvas.
        /// </summary>
        private void m_ctcSupport_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_ctcSupport.SelectedIndex == 2)
            {
                textBox_ImageUID.Text = "";
                label_Track.Text = "";
                InitCanvas();
            }
        }
        /// <summary>
        /// The order matters. InitCanvas clears m_blnSaveTrack, so the flag is set true only after
        /// the point is stored in m_ptPos and drawn as a 10-pixel dot.
        /// </summary>
        private void picBox_Track_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                label_Track.Text = "正在设置";
                InitCanvas();//设置前，先初始化画板，清除画布上的点

                Point cPoint = e.Location;
                m_ptPos = cPoint;
                m_gCanvas.FillEllipse(new SolidBrush(m_pColor), cPoint.X - 5, cPoint.Y - 5, 10, 10);

                // The image is reassigned so the PictureBox shows the updated bitmap.
                picBox_Track.Image = m_imgTrack;

                m_blnSaveTrack = true;
            }
        }

        /// <summary>
        /// Saves the clicked probe position for the selected image. It needs a selected patient,
        /// image text, a clicked point and an active image. One existing check can reset the canvas
        /// instead of saving.
        /// </summary>
        private void btn_SaveTrack_Click(object sender, EventArgs e)
        {
            #region 检查是否符合保存的条件
            if (m_objCurrentItem == null)
            {
                jalmeBex.Base.Control.UCMessageBoxEx.Show("请先选择患者，再重新尝试保存位置图", "温馨提示", MessageBoxButtons.OK);
                return;
            }
            if (string.IsNullOrWhiteSpace(textBox_ImageUID.Text.Trim()))
            {
                jalmeBex.Base.Control.UCMessageBoxEx.Show("请选择一张图，以便一一匹配对应", "温馨提示", MessageBoxButtons.OK);
                return;
            }
            if (!m_blnSaveTrack)
            {
                jalmeBex.Base.Control.UCMessageBoxEx.Show("请在绿色圆圈范围内，使用左键点击设置一个点再保存", "温馨提示", MessageBoxButtons.OK);
                return;
            }

            if (_activatedImageInfo == null)
            {
                jalmeBex.Base.Control.UCMessageBoxEx.Show("请选择一张图，以便一一匹配对应", "温馨提示", MessageBoxButtons.OK);
                return;
            }

            string strAutoImgFileName = _activatedImageInfo.m_strFileName;

            // The ".3." name is derived from the active image. For example, "x.1.png" or "x.2.png"
            // becomes "x.3.png", which is the path checked here and added to the view box at the
            // end.
            if (strAutoImgFileName.Contains(".1.png"))
                strAutoImgFileName = strAutoImgFileName.Replace(".1.", ".3.");
            if (strAutoImgFileName.Contains(".2.png"))
                strAutoImgFileName = strAutoImgFileName.Replace(".2.", ".3.");

            //已保存过
            if (System.IO.File.Exists(strAutoImgFileName))
            {
                System.Drawing.Image imgTemp = ((clsCtlBultrasoundWorkStation_AI)objController).m_mthGetImageObjRead(strAutoImgFileName);
                // An existing ".3." file whose height is not 360 stops the save and resets the
                // canvas. A file that is 360 high lets the save go ahead.
                if (imgTemp != null && imgTemp.Height != 360)
                {
                    //重新设置状态，更新界面
                    m_blnSaveTrack = false;
                    InitCanvas();
                    textBox_ImageUID.Text = "";
                    label_Track.Text = "已存在";
                    return;
                }
            }

            #endregion

            #region 2016-05-26 保存时钟的计算方式 与 访问数据库的方式均已确认
            try
            {
                System.Drawing.Image imgProbeLoc = picBox_Track.Image;

                if (imgProbeLoc != null)
                {
                    string strReportID = ""; //报告ID

                    jalmeBex.Ris.ValueObject.clsUltraSoundReport objReport = m_objCurrentItem.Tag as jalmeBex.Ris.ValueObject.clsUltraSoundReport;

                    // The report's own ID is preferred, and the report ID text box is used only
                    // when it is blank.
                    if (!string.IsNullOrWhiteSpace(objReport.m_strReportID))
                        strReportID = objReport.m_strReportID;
                    else strReportID = m_txtReportID.Text.Trim();

                    if (System.String.IsNullOrWhiteSpace(strReportID))
                    {
                        jalmeBex.Base.Control.UCMessageBoxEx.Show("报告ID为空，是否已经选择了病人？\n请从列表中重新打开 " + objReport.m_strPatientName + " 后再尝试", "温馨提示", MessageBoxButtons.OK);
                        return;
                    }

                    string strSingleLabelZone = textBox_ImageUID.Text.Trim();
                    // Entries are separated by '#'. Each entry loses its last two characters and
                    // is split on '.'. For example, "h.r.p.c.m1.m2.pngAB" becomes
                    // h,r,p,c,m1,m2,png, giving "m1.m2". An entry shorter than two characters
                    // throws and is logged by the outer catch.
                    string[] strArrSingleLabelZone = strSingleLabelZone.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string strRow in strArrSingleLabelZone)
                    {
                        strSingleLabelZone = strRow.Substring(0, strRow.Length - 2);
                        string[] arrFileNames = strSingleLabelZone.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                        string strSubFileName = "";
                        if (arrFileNames.Length < 6)
                            strSubFileName = strSingleLabelZone; //测试数据
                        else strSubFileName = arrFileNames[4] + "." + arrFileNames[5];

                        // When true, only the database position is updated. Otherwise the canvas
                        // is saved as an image and queued with its location.
                        if (blnAdd2VBoxDirectly)
                        {
                            string strStudyUID_CHR = jalmeBex.Base.Global.Info.clsGlobalValueTool.m_ObjGlobalEmployee.m_strEMPNO_CHR;
                            string strStudyDesc_VCHR = jalmeBex.Base.Global.Info.clsGlobalValueTool.m_ObjGlobalEmployee.m_strLASTNAME_VCHR;
                            // Scales canvas coordinates by 360/260, multiplying first in integer
                            // arithmetic. For example, X=130 gives 46800/260 = 180.
                            int m_ptPos_X = ((int)(this.m_ptPos.X * 360 / 260));
                            int m_ptPos_Y = ((int)(this.m_ptPos.Y * 360 / 260));

                            try
                            {
                                // A failure is logged and the loop goes on to the next entry.
                                long lngRes = jalmeBex.Ris.Base.Utility_AI.Gui.clsImageFileManager.m_lngUpdateProbeSituation(strReportID, strSubFileName, m_ptPos_X, m_ptPos_Y, strStudyUID_CHR, strStudyDesc_VCHR);
                            }
                            catch (Exception ex)
                            {
                                jalmeBex.Pub.Utility.clsLogText objLog = new jalmeBex.Pub.Utility.clsLogText();
                                objLog.LogError(ex.ToString());
                            }
                        }
                        else
                        {
                            //***************以下回写图像到图像切换区域********************//

                            //增加图像上传的超声图像
                            if (!timer_GetImageInfo.Enabled)
                                timer_GetImageInfo.Start();

                            if (m_objManager == null)
                                m_objManager = new clsImageFileManager();

                            jalmeBex.Ris.ValueObject.clsRISImageInfo objRISImageInfo;
                            string strPngFilePath;
                            jalmeBex.Ris.ValueObject.clsRISImageInfo objSrcImageInfo;
                            // Saves the canvas bitmap through the manager under strSubFileName and
                            // returns the stored image info and the PNG path.
                            objRISImageInfo = m_objManager.m_objSaveImageInfoWithMac(
                                objReport.m_strReportID,
                                objReport.m_strPatientID,
                                "US",
                                objReport.m_dtmReportDate,
                                imgProbeLoc,
                                out strPngFilePath,
                                out objSrcImageInfo,
                                1, strSubFileName, 3);

                            //生成探头位置信息
                            jalmeBex.Ris.ValueObject.clsProbeLocation objProbeLocation = new jalmeBex.Ris.ValueObject.clsProbeLocation(objReport.m_strReportID, //报告ID

                                strSubFileName,  //mac

                                this.m_ptPos.X,         //ptX
                                this.m_ptPos.Y,         //ptY

                                0                       //枚举方向NEU
                                );

                            if (objRISImageInfo != null && objProbeLocation != null)
                            {
                                //保存位置信息
                                if (m_objUSBConvexProbeView != null)
                                {
                                    m_objUSBConvexProbeView._DataStorage.m_mthImageInfoEnqueue(objRISImageInfo);
                                    m_objUSBConvexProbeView._DataStorage.m_mthSerializeImageInfo(objRISImageInfo);
                                    m_objUSBConvexProbeView._DataStorage.m_mthSerializeLocationInfo(objProbeLocation);
                                }
                                else if (m_objOKImgView != null)
                                {
                                    m_objOKImgView._DataStorage.m_mthImageInfoEnqueue(objRISImageInfo);
                                    m_objOKImgView._DataStorage.m_mthSerializeImageInfo(objRISImageInfo);
                                    m_objOKImgView._DataStorage.m_mthSerializeLocationInfo(objProbeLocation);
                                }
                                else if (m_objAIImageBox != null)
                                {
                                    m_objAIImageBox._DataStorage.m_mthImageInfoEnqueue(objRISImageInfo);
                                    m_objAIImageBox._DataStorage.m_mthSerializeImageInfo(objRISImageInfo);
                                    m_objAIImageBox._DataStorage.m_mthSerializeLocationInfo(objProbeLocation);
                                }

                            }
                        }

                    }

                    //重新设置状态，更新界面
                    m_blnSaveTrack = false;
                    InitCanvas();
                    //成功保存位置索引并专门回写了图像后，当前图像的标注已经被清空
                    textBox_ImageUID.Text = "";
                    label_Track.Text = "已保存";
                    //添加到切换区域
                    ((clsCtlBultrasoundWorkStation_AI)objController).m_mthAddImageToVBoxControlInvoke(ctlViewBox1, strAutoImgFileName);
                }
            }
            catch (Exception eR)
            {
                // Any failure in the save block is logged with its message only.
                jalmeBex.Pub.Utility.clsLogText objTmpLog = new jalmeBex.Pub.Utility.clsLogText();
                objTmpLog.LogError("保存手工时钟图出错：" + eR.Message);
            }
            #endregion
        }

        private void btn_RefreshImgLst_Click(object sender, EventArgs e)
        {
            // Clearing the text makes btn_SaveTrack_Click refuse to save until an image is chosen
            // again.
            textBox_ImageUID.Text = "";
        }
    }
}
