/*
 * Uploads the current report's local image files to a remote file service and builds the database
 * statements that store a form's control contents, along with a few patient and registration
 * checks. Both upload overloads follow the same path. They get the report's file rows from the
 * query service and check once that the file service can be reached. For each row they compress
 * the local file to a ".zip" next to it and compare its MD5 string with the server's. When the
 * server copy is missing or different, they send the archive in 10240-byte chunks and then record
 * the server file info. The m_mthSaveRecordDetil overloads walk a control tree and queue one
 * AR_CONTENT insert per marked control, as raw SQL or as parameterised statements. The caller runs
 * the queued list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Data;
using jalmeBex.Base.Gui;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Base.ValueObject;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Pub.Utility;
using jalmeBex.Base.Global.Info;
using jalmeBex.Base.ObjectGenerator;
using jalmeBex.Pub.FileProcessingLib;
using jalmeBex.Base.Control;
using System.Drawing;
using System.Collections;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public partial class clsCtlBultrasoundWorkStation_AI : jalmeBex.Base.Gui.clsController_Base
    {
        #region 图片上传及提交项目(方法重载)
        /// <summary>
        /// 上传文件(修改过的) 压缩单个文件方法;
        /// </summary>
        public void m_mthZipToUpload()
        {
            // The query-service proxy is used only to fetch the rows of local files linked to the
            // current report. It is cleared in the finally block.
            Inf_clsBultrasoundWorkStationQuerySvc m_host = jalmeBex.Base.ObjectGenerator.clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            DataTable dt = null;
            FileStream fs = null;
            Byte[] FileByteArr = null;
            // This is the chunk size in bytes for each UploadFiles call. When a file is shorter
            // than the chunk size, the variable is lowered to that file's length so the file goes
            // out as a single chunk.
            int intReadFileBufferLength = 10240;

            // The client is built from the endpoint configuration named
            // "BasicHttpBinding_IFileService". Its endpoint address also gives the URL for the
            // reachability check below.
            FileManager.FileServiceClient v_FileServiceClient = new FileManager.FileServiceClient("BasicHttpBinding_IFileService");
            string v_theError = string.Empty;

            try
            {
                // All overlay and message calls in this method go through m_objViewer.Invoke, so
                // they run on the viewer's thread. Invoke waits until the delegate has finished.
                m_objViewer.Invoke((Action)delegate
                {
                    OpaqueCommand.DisposeOpaqueLayer();
                    OpaqueCommand.ShowOpaqueLayer(m_objViewer, "正在检索是否有图像需要上传...");
                    OpaqueCommand.ChangeShowText("正在检索是否有新图像需要上传...");
                });

                //from 本地数据库中来判断是否有和主数据相关联的本地文件没有上传
                m_host.m_lngGetLocalFilePath(m_objViewer.m_strReportID, "US", ref dt, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
                // An empty or null result skips the whole upload block, and only the finally
                // cleanup runs. Each row supplies IMAGEUID_VCHR, FILENAME_VCHR and the optional
                // FILESERVERRELATIVEPATH_VCHR.
                if (dt != null && dt.Rows.Count > 0)
                {
                        // This second proxy writes to the server. It clears stale file records
                        // when the hashes differ and updates the record after a file has been
                        // sent.
                        Inf_clsBultrasoundWorkStationSvc v_host = jalmeBex.Base.ObjectGenerator.clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                        
                        int v_intUploadImageIndex = 1;

                        //检查WCF连接是否为有效链接
                        bool v_WebStatusError = false;
                        // The URL is cut at the first ".svc" and ".svc" is added back, so anything
                        // after it in the endpoint address is dropped. The check runs once, before
                        // the loop. If it fails, the loop condition stops before the first row and
                        // the message below is shown. An address without ".svc" makes IndexOf
                        // return -1, so Substring throws and the outer catch handles it.
                        if (!DownFileHelper.CheckWebStatus(string.Format("{0}.svc", v_FileServiceClient.Endpoint.Address.Uri.ToString().Substring(0, v_FileServiceClient.Endpoint.Address.Uri.ToString().IndexOf(".svc")))))
                        {
                            v_WebStatusError = true;
                        }

                        //循环上传图片
                        for (int i = 0; i < dt.Rows.Count && ! v_WebStatusError; i++)
                        {
                            //图像 uid
                            string v_strImageUID = dt.Rows[i]["IMAGEUID_VCHR"].ToString();

                            //图像 本地文件路径
                            string v_strLocalFilePath = dt.Rows[i]["FILENAME_VCHR"].ToString();
                            //图像 服务器相对路径
                            string v_strRelativeFilePath = dt.Rows[i]["FILESERVERRELATIVEPATH_VCHR"] != DBNull.Value ? dt.Rows[i]["FILESERVERRELATIVEPATH_VCHR"].ToString() : string.Empty;

                            // A row whose local file no longer exists is skipped without any
                            // message.
                            if (File.Exists(v_strLocalFilePath))
                            {
                                // The archive sits beside the source as "<local path>.zip". An
                                // archive that already exists is reused without recompressing.
                                // Either way, the archive is the file that gets hashed and
                                // uploaded.
                                string v_strUploadFilePath = v_strLocalFilePath + ".zip";

                                if (!File.Exists(v_strUploadFilePath))
                                {
                                    m_objViewer.Invoke((Action)delegate
                                    {
                                        OpaqueCommand.ChangeShowText(string.Format("正在压缩第{0}张图片...", v_intUploadImageIndex));
                                        // i is read inside the delegate, but Invoke is
                                        // synchronous, so the value is the current row. The
                                        // counter goes up inside the delegate, and only when an
                                        // archive had to be created. The upload text below shows
                                        // v_intUploadImageIndex - 1, which is the number just
                                        // displayed.
                                        if (i == 0)
                                            OpaqueCommand.RefreshOpaqueLayer();

                                        v_intUploadImageIndex++;
                                    });
                                    try
                                    {
                                        ZipHelper.ZipFile(v_strLocalFilePath, v_strUploadFilePath, 9, 4096);
                                    }
                                    catch (Exception)
                                    {
                                        // If compression fails, the partial archive is deleted
                                        // before the user is told, so the next call does not reuse
                                        // a broken archive as an existing one.
                                        File.Delete(v_strUploadFilePath);

                                        m_objViewer.Invoke((Action)delegate
                                        {
                                            MessageBox.Show("压缩第" + v_intUploadImageIndex + "张图片失败，请重试。");
                                        });
                                    }
                                }

                                // The hash string comes from the path overload of
                                // m_strGetHashValue below, which gives MD5 bytes written as
                                // concatenated decimal numbers.
                                string v_strUploadImgMD5HashValue = this.m_strGetHashValue(v_strUploadFilePath);
                                string v_strResult = string.Empty;

                                //文件路径
                                string v_Destination_FilePath = string.Empty;
                                // Without a stored relative path, the destination is everything
                                // after the first backslash of the archive path. For example,
                                // "D:\img\a.jpg.zip" becomes "img\a.jpg.zip". A path with no
                                // backslash gives IndexOf -1, so the whole path is used.
                                if (!string.IsNullOrWhiteSpace(v_strRelativeFilePath))
                                    v_Destination_FilePath = v_strRelativeFilePath;
                                else
                                    v_Destination_FilePath = v_strUploadFilePath.Substring(v_strUploadFilePath.IndexOf('\\') + 1);

                                // The service returns a hash for the destination path, and the
                                // result picks one of three outcomes. An empty result means
                                // upload. A different hash means the server's old file records are
                                // cleared first and then the file is uploaded. An equal hash means
                                // the file is skipped.
                                v_strResult = v_FileServiceClient.CompareFileHashValue(v_Destination_FilePath, v_strUploadImgMD5HashValue);

                                //刪除服务器上原來不完整图像的DB數據;
                                if (!string.IsNullOrWhiteSpace(v_strResult) && !v_strResult.Equals(v_strUploadImgMD5HashValue))
                                {
                                    //刪除服务器上原來不完整图像的主檔次檔;
                                    v_host.m_lngClearServerFileDataInfo(v_strImageUID, m_objViewer.m_strReportID, "US", v_strLocalFilePath, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);   
                                }

                                //以下情况需要重新上传;
                                if (string.IsNullOrWhiteSpace(v_strResult) || !v_strResult.Equals(v_strUploadImgMD5HashValue))
                                {
                                    // fs is kept in the outer variable, not a using block, so the
                                    // finally block can still close it if a chunk upload throws
                                    // partway through.
                                    fs = new FileStream(v_strUploadFilePath, FileMode.Open, FileAccess.Read);
                                    long fslen = fs.Length;
                                    //如果fs.Length大于intReadFileBufferLength 则表示文件多大进行分批发送，记录需要发送的批数。
                                    long v_lngFileNumber = 1;

                                    // Example: fslen = 25000 with a 10240-byte chunk size gives a
                                    // remainder of 4520, so the file needs 25000 / 10240 + 1 = 3
                                    // chunks. A 3000-byte file lowers the chunk size to 3000 and
                                    // keeps v_lngFileNumber at 1.
                                    if (fslen < intReadFileBufferLength)
                                        intReadFileBufferLength = Convert.ToInt32(fslen);
                                    else
                                    {
                                        long v_lngMod = fslen % intReadFileBufferLength;
                                        if (v_lngMod == 0)
                                            v_lngFileNumber = fslen / intReadFileBufferLength;
                                        else
                                            v_lngFileNumber = fslen / intReadFileBufferLength + 1;
                                    }

                                    int numByte = 0; //发送了多少
                                    int m_int = 0; //指第几批 ,从0批开始 
                                    bool v_blnCancel = false;

                                    long v_lngCurrentFileLength = intReadFileBufferLength;
                                    long v_lngCurrentUploadLength = 0;

                                    // numByte adds up the bytes Read actually returned, so the
                                    // loop ends when that total reaches the stream length. A
                                    // zero-length file never enters the loop, so no bytes are sent
                                    // before the server info is updated.
                                    while (numByte < fslen)
                                    {
                                        //计算最后一批的大小                                       
                                        if (m_int == v_lngFileNumber - 1)
                                            v_lngCurrentFileLength = fslen - m_int*intReadFileBufferLength;

                                        // A new array is made for each chunk and sized to that
                                        // chunk, so the last array is not padded. In the
                                        // 25000-byte example the chunks are 10240, 10240 and 25000
                                        // - 2*10240 = 4520 bytes.
                                        FileByteArr = new byte[v_lngCurrentFileLength];
                                        //发送字传buffer
                                        numByte += fs.Read(FileByteArr, 0, ((m_int == v_lngFileNumber - 1)) ? Convert.ToInt32(fslen - m_int*intReadFileBufferLength) : intReadFileBufferLength);
                                        //清空IO中的数据到文件中
                                        fs.Flush();
                                        m_int++;

                                        // m_int has already been incremented, so the second
                                        // argument is true only for the first chunk of each file.
                                        // v_blnCancel stays false for every call. Every chunk
                                        // carries the image UID and the same destination path.
                                        v_FileServiceClient.UploadFiles(v_blnCancel, m_int == 1, v_strImageUID, FileByteArr, v_Destination_FilePath);

                                        // Progress counts the planned chunk size, not numByte. So
                                        // the percentage reaches exactly 100 on the last chunk.
                                        v_lngCurrentUploadLength += v_lngCurrentFileLength;

                                        //计算当前的上传进度;
                                        double v_dblTemp = Math.Round((v_lngCurrentUploadLength * 100.0) / fslen, 2);
                                        // The percentage is padded to two decimals. For example,
                                        // 41.5 becomes "41.50", 100 becomes "100.00", and 40.96
                                        // stays as it is.
                                        string v_strPercent = v_dblTemp.ToString();
                                        if (v_strPercent.Contains("."))
                                        {
                                            if (v_strPercent.Split('.')[1].Length < 2)
                                                v_strPercent = v_strPercent + "0";
                                        }
                                        else
                                        {
                                            v_strPercent = v_strPercent + ".00";
                                        }

                                        //当前第几次上传
                                        m_objViewer.Invoke((Action)delegate
                                        {
                                            OpaqueCommand.ChangeShowText(string.Format("正在上传第{0}张图片({1}%)...", v_intUploadImageIndex - 1 , v_strPercent));
                                        });
                                    }

                                    // The server record is updated only for files that were
                                    // actually sent. Files whose hashes matched skip this step.
                                    v_host.m_lngUpdateServerFileDataInfo(v_strImageUID, m_objViewer.m_strReportID, "US", v_strLocalFilePath, v_Destination_FilePath, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);

                                    // The stream is closed after each file, so the next row can
                                    // open its own archive. The finally block closes a stream left
                                    // open by an exception.
                                    if (fs != null)
                                    {
                                        fs.Close();
                                        fs.Dispose();
                                        fs = null;
                                    }

                                }
                            }
                        }

                        // This message is shown directly and not through m_objViewer.Invoke,
                        // unlike the other dialogs in this method.
                        if (v_WebStatusError)
                            MessageBox.Show("与文件服务器的连接已断开，无法将本地图像上传到服务器，请在网络畅通后重新点击“保存”进行上传,(4)");
                }

            }
            catch (Exception ex)
            {
                v_theError = ex.ToString();
                m_objViewer.Invoke((Action)delegate
                {
                    MessageBox.Show("上传图片时出错：" + ex.Message);
                });
            }
            finally
            {
                 // This cleanup runs whether the loop finished, was stopped by the reachability
                 // check, or threw. A thrown exception is caught, kept in v_theError and
                 // shown to the user.
                 m_host = null;
                // The rows are no longer needed once the loop has ended or been stopped by an
                // exception.
                if (dt != null)
                {
                    dt.Dispose();
                    dt = null;
                }

                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }
        }

        /// <summary>
        /// 上传文件(修改过的) 压缩单个文件方法;
        /// </summary>
        public void m_mthZipToUpload(frmTipsForm p_frmTipsForm)
        {
            // This overload follows the same pipeline as the one above. It reports progress in a
            // frmQueryProgressBar window instead of the viewer overlay and writes a thumbnail
            // after each upload. It also closes and disposes the caller's tips form on every exit
            // path.
            Inf_clsBultrasoundWorkStationQuerySvc m_host = jalmeBex.Base.ObjectGenerator.clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            DataTable dt = null;
            FileStream fs = null;
            Byte[] FileByteArr = null;
            int intReadFileBufferLength = 10240;

            FileManager.FileServiceClient v_FileServiceClient = new FileManager.FileServiceClient("BasicHttpBinding_IFileService");
            string v_theError = string.Empty;

            //存档的图片总数量
            long v_tlngMx = 0;
            //已经上传的图片
            long v_lngValue = 0;

            //已经处理完成的图片数量
            int v_paraI = 0;

            // The progress window is created inside the try block, so a failure while opening it
            // reaches the catch. It is hidden and disposed in the finally block.
            frmQueryProgressBar v_frmQueryProgressBar = null;

            try
            {
                v_frmQueryProgressBar = new frmQueryProgressBar();
                v_frmQueryProgressBar.m_mthShowWindow("上传图片", string.Format("正在检索是否有新图像需要上传..."));

                //from 本地数据库中来判断是否有和主数据相关联的本地文件没有上传
                m_host.m_lngGetLocalFilePath(m_objViewer.m_strReportID, "US", ref dt, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
                if (dt != null && dt.Rows.Count > 0)
                {
                    Inf_clsBultrasoundWorkStationSvc v_host = jalmeBex.Base.ObjectGenerator.clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();

                    int v_intUploadImageIndex = 1;

                    //检查WCF连接是否为有效链接
                    bool v_WebStatusError = false;
                    // This is the same one-time reachability check as in the first overload. A
                    // failure stops the loop before its first row and leads to the early return
                    // below.
                    if (!DownFileHelper.CheckWebStatus(string.Format("{0}.svc", v_FileServiceClient.Endpoint.Address.Uri.ToString().Substring(0, v_FileServiceClient.Endpoint.Address.Uri.ToString().IndexOf(".svc")))))
                    {
                        v_WebStatusError = true;
                    }

                    //循环上传图片
                    for (int i = 0; i < dt.Rows.Count && !v_WebStatusError; i++)
                    {
                        //图像 uid
                        string v_strImageUID = dt.Rows[i]["IMAGEUID_VCHR"].ToString();

                        //图像 本地文件路径
                        string v_strLocalFilePath = dt.Rows[i]["FILENAME_VCHR"].ToString();
                        //图像 服务器相对路径
                        string v_strRelativeFilePath = dt.Rows[i]["FILESERVERRELATIVEPATH_VCHR"] != DBNull.Value ? dt.Rows[i]["FILESERVERRELATIVEPATH_VCHR"].ToString() : string.Empty;

                        if (File.Exists(v_strLocalFilePath))
                        {
                            string v_strUploadFilePath = v_strLocalFilePath + ".zip";

                            if (!File.Exists(v_strUploadFilePath))
                            {
                                // The window is created at the start of the try block, so this
                                // check only matters if that creation threw. In that case control
                                // would already be in the catch.
                                if (v_frmQueryProgressBar != null)
                                {
                                    v_frmQueryProgressBar.m_mthSetContent("上传图片", "正在压缩", string.Format("第{0}张图片...", v_intUploadImageIndex));
                                }

                                try
                                {
                                    // If compression fails, the partial archive is deleted and the
                                    // message is marshalled through the viewer's Invoke, even
                                    // though the progress window is updated directly.
                                    ZipHelper.ZipFile(v_strLocalFilePath, v_strUploadFilePath, 9, 4096);
                                }
                                catch (Exception)
                                {
                                    File.Delete(v_strUploadFilePath);

                                    m_objViewer.Invoke((Action)delegate
                                    {
                                        MessageBox.Show("压缩第" + v_intUploadImageIndex + "张图片失败，请重试。");
                                    });
                                }
                            }

                            // Here the counter goes up for every row whose local file exists,
                            // whether or not an archive had to be created. In the first overload
                            // it goes up only when compressing.
                            v_intUploadImageIndex++;

                            // Hashing, destination path selection and the three-way hash
                            // comparison work exactly as in the first overload.
                            string v_strUploadImgMD5HashValue = this.m_strGetHashValue(v_strUploadFilePath);
                            string v_strResult = string.Empty;

                            //文件路径
                            string v_Destination_FilePath = string.Empty;
                            if (!string.IsNullOrWhiteSpace(v_strRelativeFilePath))
                                v_Destination_FilePath = v_strRelativeFilePath;
                            else
                                v_Destination_FilePath = v_strUploadFilePath.Substring(v_strUploadFilePath.IndexOf('\\') + 1);

                            v_strResult = v_FileServiceClient.CompareFileHashValue(v_Destination_FilePath, v_strUploadImgMD5HashValue);

                            //刪除服务器上原來不完整图像的DB數據;
                            if (!string.IsNullOrWhiteSpace(v_strResult) && !v_strResult.Equals(v_strUploadImgMD5HashValue))
                            {
                                //刪除服务器上原來不完整图像的主檔次檔;
                                v_host.m_lngClearServerFileDataInfo(v_strImageUID, m_objViewer.m_strReportID, "US", v_strLocalFilePath, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
                            }

                            //以下情况需要重新上传;
                            if (string.IsNullOrWhiteSpace(v_strResult) || !v_strResult.Equals(v_strUploadImgMD5HashValue))
                            {
                                fs = new FileStream(v_strUploadFilePath, FileMode.Open, FileAccess.Read);
                                long fslen = fs.Length;
                                //如果fs.Length大于intReadFileBufferLength 则表示文件多大进行分批发送，记录需要发送的批数。
                                long v_lngFileNumber = 1;

                                if (fslen < intReadFileBufferLength)
                                    intReadFileBufferLength = Convert.ToInt32(fslen);
                                else
                                {
                                    long v_lngMod = fslen % intReadFileBufferLength;
                                    if (v_lngMod == 0)
                                        v_lngFileNumber = fslen / intReadFileBufferLength;
                                    else
                                        v_lngFileNumber = fslen / intReadFileBufferLength + 1;
                                }

                                // v_tlngMx and v_lngValue are overwritten for each uploaded file.
                                // After the loop they describe only the most recently uploaded
                                // file, and the finally block compares them.
                                v_tlngMx = v_lngFileNumber;

                                int numByte = 0; //发送了多少
                                int m_int = 0; //指第几批 ,从0批开始 
                                bool v_blnCancel = false;

                                long v_lngCurrentFileLength = intReadFileBufferLength;
                                long v_lngCurrentUploadLength = 0;

                                //当前文件大小;KB
                                double v_dblCurrentFileLength = Math.Round(Convert.ToDouble(fslen) / 1024, 2);
                                double v_dblCurrentUploadLength = 0;

                                while (numByte < fslen)
                                {
                                    //计算最后一批的大小                                       
                                    if (m_int == v_lngFileNumber - 1)
                                        v_lngCurrentFileLength = fslen - m_int * intReadFileBufferLength;

                                    FileByteArr = new byte[v_lngCurrentFileLength];
                                    //发送字传buffer
                                    numByte += fs.Read(FileByteArr, 0, ((m_int == v_lngFileNumber - 1)) ? Convert.ToInt32(fslen - m_int * intReadFileBufferLength) : intReadFileBufferLength);
                                    //清空IO中的数据到文件中
                                    fs.Flush();

                                    m_int++;
                                    // This records how many chunks of the current file have been
                                    // sent, for the finally block's comparison with v_tlngMx.
                                    v_lngValue = m_int;

                                    // As in the first overload, the second argument is true only
                                    // on the first chunk, because m_int has just been incremented
                                    // to 1.
                                    v_FileServiceClient.UploadFiles(v_blnCancel, 1 == m_int, v_strImageUID, FileByteArr, v_Destination_FilePath);

                                    v_lngCurrentUploadLength += v_lngCurrentFileLength;

                                    //计算当前的上传进度;
                                    double v_dblTemp = Math.Round((v_lngCurrentUploadLength * 100.0) / fslen, 2);
                                    string v_strPercent = v_dblTemp.ToString();
                                    if (v_strPercent.Contains("."))
                                    {
                                        if (v_strPercent.Split('.')[1].Length < 2)
                                            v_strPercent = v_strPercent + "0";
                                    }
                                    else
                                    {
                                        v_strPercent = v_strPercent + ".00";
                                    }

                                    //当前第几次上传
                                    v_dblCurrentUploadLength = Math.Round(Convert.ToDouble(numByte) / 1024, 2);

                                    // The KB figure uses numByte, the bytes actually read. The
                                    // percentage uses the summed chunk sizes. Example: after the
                                    // second of three chunks of a 25000-byte file, it shows
                                    // "20480/24.41KB" as 20.0 of 24.41 KB and 81.92%.
                                    if (v_frmQueryProgressBar != null)
                                    {
                                        v_frmQueryProgressBar.m_mthSetContent("上传图片", "正在上传", string.Format("第{0}张图片({1}/{2}KB [{3}%])...", v_intUploadImageIndex - 1, v_dblCurrentUploadLength, v_dblCurrentFileLength, v_strPercent));
                                    }
                                }

                                Image v_objImgThumbnail = null;
                                // The thumbnail is made from the original local file, not the
                                // archive, and only after all chunks were sent. It is saved to the
                                // path from m_strGetNameofThumbnail. When MakeThumbnail returns
                                // null, nothing is written.
                                string v_strThumbnailFilePath = this.m_strGetNameofThumbnail(v_strLocalFilePath);

                                clsThumbnailImage v_objThumbnailImage = new clsThumbnailImage();

                                v_objImgThumbnail = v_objThumbnailImage.MakeThumbnail(v_strLocalFilePath, 100, 100, "Cut");
                                if (v_objImgThumbnail != null)
                                {
                                    v_objImgThumbnail.Save(v_strThumbnailFilePath);
                                }

                                // The server record is written after the thumbnail step, so an
                                // exception while saving the thumbnail leaves this file's server
                                // record unchanged.
                                v_host.m_lngUpdateServerFileDataInfo(v_strImageUID, m_objViewer.m_strReportID, "US", v_strLocalFilePath, v_Destination_FilePath, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);

                                if (fs != null)
                                {
                                    fs.Close();
                                    fs.Dispose();
                                    fs = null;
                                }
                            }

                        }
                    }

                    if (v_WebStatusError)
                    {
                        MessageBox.Show("与文件服务器的连接已断开，无法将本地图像上传到服务器，请在网络畅通后重新操作.2");

                        // Disposing the form and setting the parameter to null before the return
                        // matters. The return still runs the finally block, which then skips
                        // CloseTipsForm for this already disposed form.
                        if (p_frmTipsForm != null)
                        {
                            p_frmTipsForm.Dispose();
                            p_frmTipsForm = null;
                        }

                        return;
                    }
                }

            }
            catch (Exception ex)
            {
                v_theError = ex.ToString();
                m_objViewer.Invoke((Action)delegate
                {
                    MessageBox.Show("上传图片时出错：" + ex.Message);
                });
            }
            finally
            {
                // The finally block checks reachability again on every exit path, including a
                // normal finish. The warning appears only when the service is now unreachable and
                // the row count or chunk counters do not match, which means an upload was cut
                // short.
                if (!DownFileHelper.CheckWebStatus(string.Format("{0}.svc", v_FileServiceClient.Endpoint.Address.Uri.ToString().Substring(0, v_FileServiceClient.Endpoint.Address.Uri.ToString().IndexOf(".svc")))))
                {
                    //已经上传的图片数量不等于需要上传的图片总数 表明与文件服务器的连接已经断开
                    if (dt != null && (v_paraI != dt.Rows.Count || v_lngValue != v_tlngMx))
                    {
                        MessageBox.Show("与文件服务器的连接已断开，无法将本地图像上传到服务器，请在网络畅通后重新操作.3");
                    }
                }


                if (p_frmTipsForm != null)
                {
                    // CloseTipsForm runs before Dispose, on the paths that did not already dispose
                    // the form in the early-return branch.
                    CloseTipsForm(p_frmTipsForm);

                    p_frmTipsForm.Dispose();
                    p_frmTipsForm = null;
                }

                m_host = null;
                if (dt != null)
                {
                    dt.Dispose();
                    dt = null;
                }

                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }

                if (v_frmQueryProgressBar != null)
                {
                    // The progress window is hidden before it is disposed, so it disappears
                    // whether the upload finished, was stopped early or threw.
                    v_frmQueryProgressBar.Hide();
                    v_frmQueryProgressBar.Dispose();
                    v_frmQueryProgressBar = null;
                }
            }
        }
        #endregion

         

        #region 获取文件的hash值(方法)
        /// <summary>
        /// 获取文件的hash值 byte集合参数;
        /// </summary>
        /// <param name="p_byteBufferArr"></param>
        /// <returns></returns>
        private string m_strGetHashValue(byte[] p_byteBufferArr)
        {
            // The MD5 digest is turned into text by appending each byte as a plain decimal number
            // with no separator or padding. For example, bytes 1, 255 and 16 give "125516". A
            // 16-byte digest therefore gives 16 to 48 characters, which is why the capacity is
            // Length*3.
            string result = null;

            byte[] buffer = new System.Security.Cryptography.MD5CryptoServiceProvider().ComputeHash(p_byteBufferArr);
            System.Text.StringBuilder builder = new System.Text.StringBuilder(buffer.Length * 3);
            for (int i = 0; i < buffer.Length; i++)
            {
                builder.Append(buffer[i]);
            }
            buffer = null;
            result = builder.ToString().Trim();
            builder = null;

            return result;
        }

        /// <summary>
        /// 获取文件的hash值 文件路径参数;
        /// </summary>
        /// <param name="p_strSource_File_Path"></param>
        /// <returns></returns>
        private string m_strGetHashValue(string p_strSource_File_Path)
        {
            string result = null;

            // The method returns null when IsFileCanUse rejects the path. It also returns null
            // when the file does not exist, because result stays null.
            if (!IsFileCanUse(p_strSource_File_Path))
            {
                return null;
            }

            if (File.Exists(p_strSource_File_Path))
            {
                Byte[] Buffer = null;
                Byte[] m_Md5Buffer = null;
                System.IO.FileStream fs = null;
                System.Text.StringBuilder objStringBuilder = null;

                try
                {
                    fs = new System.IO.FileStream(p_strSource_File_Path, FileMode.Open, FileAccess.Read);
                    // The length is converted to int through its string form, so a file longer
                    // than int.MaxValue bytes throws here. The whole file is then read into memory
                    // in one Read call.
                    int intFileLength = int.Parse(fs.Length.ToString());
                    Buffer = new Byte[intFileLength];
                    int intBufferLength = fs.Read(Buffer, 0, intFileLength);
                    fs.Close();
                    fs.Dispose();
                    fs = null;

                    // The digest bytes are written with the same unpadded decimal format as the
                    // byte-array overload above, so both overloads give the same string for the
                    // same content.
                    m_Md5Buffer = new System.Security.Cryptography.MD5CryptoServiceProvider().ComputeHash(Buffer);
                    objStringBuilder = new System.Text.StringBuilder(m_Md5Buffer.Length * 3);
                    for (int i = 0; i < m_Md5Buffer.Length; i++)
                    {
                        objStringBuilder.Append(m_Md5Buffer[i]);
                    }
                }
                catch (Exception ex)
                {
                    // Any read or hash exception is rethrown to the caller after the finally block
                    // closes the stream. In the upload methods, that caller's catch shows the
                    // error.
                    throw ex;
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                        fs = null;
                    }

                    m_Md5Buffer = null;

                    if (objStringBuilder != null)
                    {
                        // result is set in the finally block, but only when the StringBuilder was
                        // created. That happens only after hashing succeeded, so a failure leaves
                        // it null while the exception propagates.
                        result = objStringBuilder.ToString().Trim();
                        objStringBuilder = null;
                    }

                    Buffer = null;                    
                }
            }

            return result;
        }
        #endregion
        /// <summary>
        /// 获取检查申请记录的提交时间
        /// </summary>
        /// <returns></returns>
        public DateTime m_mthGetSubmitDateByRecordid()
        {
            // 获取检查申请记录的登记时间，详细描述ar_content表中不存在createdate字段
            DataTable dt = new DataTable();
            // This assigns the field m_strEditRecodid as a side effect. The "Edit" branch of the
            // List overload of m_mthSaveRecordDetil reads that field for its record ID.
            m_strEditRecodid = m_strGetRecordID(m_strPathologyID);
            string v_strSql = @"select a.recordid, a.submitdate
            from ar_apply_report a
            where a.recordid = ?";
            object[] v_tmpArr = new object[1];
            v_tmpArr[0] = m_strEditRecodid;
            // The single ? placeholder is bound to the record ID from v_tmpArr.
            m_objMainDomain.m_lngGetDataByParmArr(v_strSql, ref dt, v_tmpArr, true);
            // When the record has no row or a null submitdate, the method falls through and
            // returns the current time instead of failing.
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["submitdate"] != System.DBNull.Value)
                    return Convert.ToDateTime(dt.Rows[0]["submitdate"]);
            }

            return System.DateTime.Now;
        }



        /// <summary>
        /// 获取当前报告的报告ID
        /// </summary>
        /// <returns>报告ID</returns>
        public string m_strGetCreatotID()
        {
            // The method returns the report ID only when the current list item exists and its Tag
            // is a clsUltraSoundReport. Otherwise it returns an empty string.
            if (m_objViewer.m_objCurrentItem != null)
            {
                clsUltraSoundReport v_objReport = m_objViewer.m_objCurrentItem.Tag as clsUltraSoundReport;
                if (v_objReport != null)
                {
                    return v_objReport.m_strReportID;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The method recursively collects raw SQL strings into p_arry for each control under p_ctl
        /// whose AccessibleName, after trimming, starts with "0". Only "Add" and "Edit" build
        /// statements. Single quotes in each concatenated value are doubled before being placed
        /// into the SQL text.
        /// </summary>
        protected void m_mthSaveRecordDetil(Control p_ctl, string p_strSaveDate, ref ArrayList p_arry, string p_strAddOrEdit)
        {
            string m_strValue;
            string m_strValueXml;
            string strSql = "";//构造sql语句

            foreach (Control ctl in p_ctl.Controls)
            {
                m_strValue = "";
                m_strValueXml = "";
                // Controls with a null AccessibleName or one not starting with "0" add nothing
                // themselves. Their children are still visited by the recursive call at the end of
                // the loop.
                if (ctl.AccessibleName != null)
                {
                    if (ctl.AccessibleName.Trim().StartsWith("0"))
                    {
                        
                        // The switch matches the exact runtime type name, so a subclass of TextBox
                        // or any other listed type falls through with empty values.
                        // ctlPaintContainer does the same on purpose. A statement is still queued
                        // for these controls, storing an empty string.
                        switch (ctl.GetType().FullName)
                        {
                            case "System.Windows.Forms.NumericUpDown":
                                m_strValue = ((NumericUpDown)ctl).Value.ToString();
                                break;
                            case "System.Windows.Forms.TextBox":
                                m_strValue = ((TextBox)ctl).Text.Trim();
                                break;
                            case "System.Windows.Forms.ComboBox":
                                m_strValue = ((ComboBox)ctl).Text;
                                break;
                            case "System.Windows.Forms.CheckBox":
                                m_strValue = ((CheckBox)ctl).Checked.ToString();
                                break;
                            case "System.Windows.Forms.RadioButton":
                                m_strValue = ((RadioButton)ctl).Checked.ToString();
                                break;
                            case "System.Windows.Forms.DateTimePicker":
                                // The value is written in the same pattern as the 'yyyy-mm-dd
                                // hh24:mi:ss' mask used in the SQL, so it stays readable as a
                                // date.
                                m_strValue = ((DateTimePicker)ctl).Value.ToString("yyyy-MM-dd HH:mm:ss");
                                break;
                            case "jalmeBex.Base.Control.ctlRichTextBox":
                                m_strValue = ((jalmeBex.Base.Control.ctlRichTextBox)ctl).Text;
                                m_strValueXml = ((jalmeBex.Base.Control.ctlRichTextBox)ctl).m_strGetXmlText();
                                break;
                            case "jalmeBex.Base.Control.ctlComboBox":
                                m_strValue = ((jalmeBex.Base.Control.ctlComboBox)ctl).Text;
                                break;
                            case "jalmeBex.Base.Control.ctlPaintContainer":
                                break;
                        }

                        // "Add" finds the record ID with a subquery on form class name, patient ID
                        // and creation date. p_strSaveDate must use the 'yyyy-mm-dd hh24:mi:ss'
                        // layout, and exactly one AR_APPLY_REPORT row must match for the insert to
                        // get a single RECORDID.
                        if (p_strAddOrEdit == "Add")
                        {
                            strSql = @"insert into AR_CONTENT (RECORDID,CONTROLID,CTL_CONTENT,CTL_CONTENT_XML) values "
                                + "((select RECORDID from AR_APPLY_REPORT where FORMCLSNAME='"
                                + this.m_objViewer.Name.Replace("'", "''") + "'  and PATIENTID='" + m_objViewer.m_strPatientID.Replace("'", "''")
                                + "' and CEATEDDATE=to_date('" + (p_strSaveDate ?? string.Empty).Replace("'", "''") + "','yyyy-mm-dd hh24:mi:ss')),'"
                                + ctl.Name.Replace("'", "''") + "','"
                                + m_strValue.Replace("'", "''") + "','"
                                + m_strValueXml.Replace("'", "''") + "')";
                        }
                        else if (p_strAddOrEdit == "Edit")
                        {
                            // m_strGetRecordID is called again for each marked control. A null
                            // result becomes an empty string.
                            string m_strRecordID = (m_strGetRecordID(m_strPathologyID) ?? string.Empty).Replace("'", "''");
                            //［重传问题2011-05-24］
                            //保存详细描述之前，先删除。避免重复
                            string v_str_DelDetil = @"delete Ar_Content where RECORDID='" + m_strRecordID + "' and CONTROLID='" + ctl.Name.Replace("'", "''") + "'";
                            // The delete is added before its insert, so running the list in order
                            // replaces the control's existing row instead of adding a second one.
                            p_arry.Add(v_str_DelDetil);
                            strSql = @"insert into AR_CONTENT (RECORDID,CONTROLID,CTL_CONTENT,CTL_CONTENT_XML) values ('" + m_strRecordID + "','"
                                + ctl.Name.Replace("'", "''") + "','"
                                + m_strValue.Replace("'", "''") + "','"
                                + m_strValueXml.Replace("'", "''") + "')";
                        }

                        p_arry.Add(strSql);
                    }
                }
                // The recursion runs for every child, whether or not the parent was marked. So
                // p_arry ends up in depth-first order of the control tree.
                m_mthSaveRecordDetil(ctl, p_strSaveDate, ref p_arry, p_strAddOrEdit);
                
            }
        }

        /// <summary>
        /// This is the parameterised twin of the ArrayList overload. It walks the tree with the
        /// same "0" rule and the same type switch, but queues clsSQLAndParams entries with ?
        /// placeholders and no quote escaping. The "Edit" branch queues no delete.
        /// </summary>
        protected void m_mthSaveRecordDetil(Control p_ctl, string p_strSaveDate, ref List<clsSQLAndParams> m_objList, string p_strAddOrEdit)
        {
            string m_strValue;
            string m_strValueXml;
            // The six ? values in the "Add" statement are, in order: form class name, patient ID,
            // save date, control name, text content and XML content.
            string v_strSql = @"insert into ar_content
            (recordid,
             controlid, ctl_content, ctl_content_xml
            )
            values ((select recordid
                from ar_apply_report
               where formclsname = ?
                 and patientid = ?
                 and ceateddate = to_date (?, 'yyyy-mm-dd hh24:mi:ss')),
             ?, ?, ?
            )";
            clsSQLAndParams v_objSQLParam = null;
            object[] v_objArry = null;
            foreach (Control ctl in p_ctl.Controls)
            {
                m_strValue = "";
                m_strValueXml = "";
                if (ctl.AccessibleName != null)
                {
                    if (ctl.AccessibleName.Trim().StartsWith("0"))
                    {
                        switch (ctl.GetType().FullName)
                        {
                            case "System.Windows.Forms.NumericUpDown":
                                m_strValue = ((NumericUpDown)ctl).Value.ToString();
                                break;
                            case "System.Windows.Forms.TextBox":
                                m_strValue = ((TextBox)ctl).Text.Trim();
                                break;
                            case "System.Windows.Forms.ComboBox":
                                m_strValue = ((ComboBox)ctl).Text;
                                break;
                            case "System.Windows.Forms.CheckBox":
                                m_strValue = ((CheckBox)ctl).Checked.ToString();
                                break;
                            case "System.Windows.Forms.RadioButton":
                                m_strValue = ((RadioButton)ctl).Checked.ToString();
                                break;
                            case "System.Windows.Forms.DateTimePicker":
                                m_strValue = ((DateTimePicker)ctl).Value.ToString("yyyy-MM-dd HH:mm:ss");
                                break;
                            case "jalmeBex.Base.Control.ctlRichTextBox":
                                m_strValue = ((jalmeBex.Base.Control.ctlRichTextBox)ctl).Text;
                                m_strValueXml = ((jalmeBex.Base.Control.ctlRichTextBox)ctl).m_strGetXmlText();
                                break;
                            case "jalmeBex.Base.Control.ctlComboBox":
                                m_strValue = ((jalmeBex.Base.Control.ctlComboBox)ctl).Text;
                                break;
                            case "jalmeBex.Base.Control.ctlPaintContainer":
                                break;
                        }

                        if (p_strAddOrEdit == "Add")
                        {
                            // p_strSaveDate must match the subquery's 'yyyy-mm-dd hh24:mi:ss' mask
                            // and, with form name and patient ID, find a single AR_APPLY_REPORT
                            // row.
                            v_objArry = new object[6];
                            v_objArry[0] = this.m_objViewer.Name;
                            v_objArry[1] = m_objViewer.m_strPatientID;
                            v_objArry[2] = p_strSaveDate;
                            v_objArry[3] = ctl.Name;
                            v_objArry[4] = m_strValue;
                            v_objArry[5] = m_strValueXml;
                            v_objSQLParam = new clsSQLAndParams();
                            v_objSQLParam.m_strSQL = v_strSql;
                            v_objSQLParam.m_objArr = v_objArry;
                            m_objList.Add(v_objSQLParam);
                        }
                        else if (p_strAddOrEdit == "Edit")
                        {
                            // v_strSql is reassigned to the four-placeholder insert. It is local
                            // to each recursive call, and p_strAddOrEdit is the same throughout,
                            // so every entry of one call uses one form.
                            v_strSql = @"insert into ar_content
            (recordid, controlid, ctl_content, ctl_content_xml
            )
     values (?, ?, ?, ?
            )";
                            v_objArry = new object[4];
                            // The record ID comes from the m_strEditRecodid field, for example as
                            // set by m_mthGetSubmitDateByRecordid, and not from a fresh lookup.
                            v_objArry[0] = m_strEditRecodid;
                            v_objArry[1] = ctl.Name;
                            v_objArry[2] = m_strValue;
                            v_objArry[3] = m_strValueXml;
                            v_objSQLParam = new clsSQLAndParams();
                            v_objSQLParam.m_strSQL = v_strSql;
                            v_objSQLParam.m_objArr = v_objArry;
                            m_objList.Add(v_objSQLParam);
                        }
                    }
                }
                m_mthSaveRecordDetil(ctl, p_strSaveDate, ref m_objList, p_strAddOrEdit);
            }
        }

        /// <summary>
        /// 检查病人的资料是否已经存在于登记的系统中、如果是修改，则将资料加到病人检查对象中。
        /// 只有病人的申请单才会查询；添加操作
        /// </summary>
        /// <returns></returns>
        private bool m_blnCheckPatientRegister_new()
        {
            // An empty name shows a warning, focuses the name box and returns false before any
            // lookup is made.
            if (m_objViewer.m_txtName.Text.Trim() != string.Empty)
            {
                clsPatient_VO patientinfo = new clsPatient_VO();
                clsPatientCardVO patientcardinfo = new clsPatientCardVO();
                clsclsPatientIdxVO indexinfo = new clsclsPatientIdxVO();
                DateTime v_datNow = DateTime.Now;
                patientinfo.strSex = m_objViewer.m_cboSex.Text;
                patientinfo.strName = m_objViewer.m_txtName.Text;
                // The birth date is estimated from the age text. For example, an age of "35" gives
                // the current date and time moved back 35 years. Text with no leading digits
                // counts as 100 years, as m_intGetYear returns.
                patientinfo.strBirthDate = v_datNow.AddYears(-1 * m_intGetYear(m_objViewer.m_txtAge.Text.Trim())).ToString("yyyy-MM-dd HH:mm:ss");
                patientinfo.strPatientCardID = m_objViewer.m_txtCardID.Text;
                patientinfo.m_strFIRSTDATE_DAT = v_datNow.ToString("yyyy-MM-dd HH:mm:ss");
                patientinfo.m_strMODIFY_DAT = v_datNow.ToString("yyyy-MM-dd HH:mm:ss");
                patientinfo.m_strSEX_CHR = m_objViewer.m_cboSex.Text;
                patientinfo.m_strNAME_VCHR = m_objViewer.m_txtName.Text;
                patientinfo.m_strBIRTH_DAT = patientinfo.strBirthDate;
                patientinfo.m_intERNALFLAG_INT = 0;
                patientinfo.m_strPAYTYPEID_CHR = "职工";

                indexinfo.m_strNAME_VCHR = m_objViewer.m_txtName.Text;
                indexinfo.m_strSEX_CHR = m_objViewer.m_cboSex.Text;
                indexinfo.m_strBIRTH_DAT = v_datNow.AddYears(-1 * m_intGetYear(m_objViewer.m_txtAge.Text.Trim())).ToString("yyyy-MM-dd HH:mm:ss");

                patientcardinfo.m_intSTATUS_INT = 3;
                patientcardinfo.m_strISSUE_DATE = v_datNow.ToString("yyyy-MM-dd HH:mm:ss");
                //添加病人登记操作
                clsPatientInfo_Value v_objPatientInfo = null;

                // The patient is looked up by card ID only. No result returns false. A match
                // writes the stored card ID and patient ID back onto the viewer.
                m_objMainDomain.m_lngGetPatientInfo(m_objViewer.m_txtCardID.Text.Trim(), out v_objPatientInfo);
                if (v_objPatientInfo == null)
                {
                    return false;
                }
                m_objViewer.m_txtCardID.Text = v_objPatientInfo.m_StrPatientCardID;
                m_objViewer.m_strPatientID = v_objPatientInfo.m_StrPatientID;
                return true;
            }
            else
            {
                MessageBox.Show("病人姓名不能为空！。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_objViewer.m_txtName.Focus();
            }
            return false;
        }

        /// <summary>
        /// 从年龄字符串中取出数字。
        /// </summary>
        /// <param name="p_strAge"></param>
        /// <returns></returns>
        private int m_intGetYear(string p_strAge)
        {
            string v_strTemp = "";
            try
            {
                // Digits are collected from the start of the string until the first character that
                // int.Parse rejects. For example, "35岁" gives "35", which becomes 35.
                for (int i = 0; i < p_strAge.Length; i++)
                {
                    try
                    {
                        int v_intTemp = int.Parse(p_strAge.Substring(i, 1));
                        v_strTemp = v_strTemp + v_intTemp.ToString();
                    }
                    catch
                    {
                        break;
                    }
                }
                // An empty digit string, such as from "" or "abc", or a value too large for int
                // makes this Parse throw, and the outer catch returns 100.
                return int.Parse(v_strTemp);
            }
            catch
            {
                return 100;
            }
        }

        /// <summary>
        /// 检查基本资料是否填写完整
        /// </summary>
        /// <returns>是:资料完整；否:资料不完整</returns>
        private bool m_blnCheckBaseInfo(bool blnReuse)
        {
            // When m_blnApply is set, an empty apply ID fails first. It shows an error but, unlike
            // the checks below, does not move focus.
            if (m_blnApply == true)
            {
                string v_strTemp2 = m_objViewer.m_txtApplyID.Text.Trim();
                if (v_strTemp2 == string.Empty)
                {
                    MessageBox.Show("申请单转为正式登记资料时，申请单号不能为空。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error); 
                    return false;
                }
            }

            //姓名
            string v_strTemp = m_objViewer.m_txtName.Text.Trim();
            // The checks run in a fixed order: name, age, department, doctor, then check part. The
            // first empty field shows its message, gets focus, and stops validation with false.
            if (v_strTemp == string.Empty)
            {
                MessageBox.Show("姓名不能为空。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error); 
                m_objViewer.m_txtName.Focus();
                return false;
            }
            //年龄
            string v_strTemp3 = m_objViewer.m_txtAge.Text.Trim();
            if (v_strTemp3 == string.Empty)
            {
                MessageBox.Show("年龄不能为空。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error); 
                m_objViewer.m_txtAge.Focus();
                return false;
            }
            //申请科室
            string v_strTemp4 = m_objViewer.m_txtDept.SelectedText.Trim();
            // Department and doctor are read from SelectedText, not Text, unlike the other fields.
            if (v_strTemp4 == string.Empty)
            {
                MessageBox.Show("申请科室不能为空。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error); 
                m_objViewer.m_txtDept.Focus();
                return false;
            }
            //申请医生
            string v_strTemp5 = m_objViewer.m_txtApplyDoctor.SelectedText.Trim();
            if (v_strTemp5 == string.Empty)
            {
                MessageBox.Show("申请医师不能为空。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error); 
                m_objViewer.m_txtApplyDoctor.Focus();
                return false;
            }
            //检查部位
            string v_strTemp6 = m_objViewer.m_txtCheckPart.Text.Trim();
            if (v_strTemp6 == string.Empty)
            {
                MessageBox.Show("检查部位不能为空。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error); 
                m_objViewer.m_txtCheckPart.Focus();
                return false;
            }

            // Only in "Add" mode must m_blnCheckPatientInfo succeed. After it does, the two
            // numeric controls are reset to 0 and a new value from m_mthGetBultraSoundID is
            // written to m_txtBultraSoundID.
            if (m_strAddOrEdit == "Add")//添加病人检查对象 病人属性不允许修改
            {
                if (!this.m_blnCheckPatientInfo()) //添加 病人基本信息
                {
                    return false;
                }

                m_objViewer.m_objNumHeart.Value = 0;
                m_objViewer.m_objNumPositive.Value  = 0;
                m_objViewer.m_txtBultraSoundID.Text = this.m_mthGetBultraSoundID();
            }

            return true;
        }
    }
}
