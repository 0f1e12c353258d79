/*
 * Uploads ultrasound image and video files from this workstation to a remote file service, and
 * queues image metadata for saving. The parameterless constructor starts a background loop that
 * asks a query service for this machine's pending image rows, using the MAC address read from
 * clsImageFileManager. It splits those rows into DataTables and starts one thread per table. Each
 * thread zips each file, streams it in fixed-size blocks through FileServiceClient.UploadFiles,
 * compares MD5 strings with the service and writes a status through the workstation service. The
 * string constructor instead starts one thread that checks, saves, zips and uploads a single
 * video. Queued metadata is dequeued by thread-pool work items under the static objLock, and
 * m_lstGetWaitImageInfo drains whatever is left.
 */
namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    using jalmeBex.Base.Global.Info;
    using jalmeBex.Base.ObjectGenerator;
    using jalmeBex.Pub.FileProcessingLib;
    using jalmeBex.Pub.Utility;
    using jalmeBex.Ris.Base.Utility_AI.Gui;
    using jalmeBex.Ris.Opr.US_AI.Gui.FileManager;
    using jalmeBex.Ris.ValueObject;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// 图片队列类
    ///  功能：有图片上传时，将图片放入队列，多线程处理
    /// </summary>
    public class clsImageThreadPool
    {
        #region 公开自定义委托
        /// <summary>
        /// Signature of the progress event: it carries a short status text such as a done message
        /// or an "n / total" count.
        /// </summary>
        public delegate void SyyUploadProgressMessageHandler(string p_strUploadProgressMsg);
        public delegate void SyySavePCSerialIDHandler(string p_strSerialID);
        /// <summary>
        /// Raised from the upload threads, never from the UI thread, so a WinForms subscriber must
        /// marshal to its control (for example with Invoke) before touching it.
        /// </summary>
        public event SyyUploadProgressMessageHandler UserControlSyyUploadProgressMsg;
        public event SyySavePCSerialIDHandler UserControlSyySavePCSerialID;
        #endregion

        /// <summary>
        /// 图片处理管理类
        /// </summary>
        private clsImageFileManager m_objManager = null;

        /// <summary>
        /// 图片队列
        /// </summary>
        private Queue<clsRISImageInfo> m_objRisInfo = null;

        /// <summary>
        /// 上传线程
        /// </summary>
		private Thread m_objUploadThread = null;

        /// <summary>
        /// Used as the split separator that cuts a local zip path into the part before and the part
        /// after the archive folder. With hospital H01, "D:\Data\DcmImageArchive\sub\a.jpg.zip"
        /// splits into "D:\Data\" and "sub\a.jpg.zip", which becomes
        /// "Release\H01\DcmImageArchive\sub\a.jpg.zip" on the server.
        /// </summary>
        private string m_strDefaultArchiveFolder = "DcmImageArchive\\";

        /// <summary>
        /// 是否正在提交中
        /// </summary>
        private bool m_blnIsCommit = false;

        /// <summary>
        /// 是否处于上传状态
        /// </summary>
        private bool m_blnIsUpload = false;

        /// <summary>
        /// 文件上传线程是否终止
        /// </summary>
        private bool m_blnUploadClosed = true;

        /// <summary>
        /// 视频上传线程
        /// </summary>
        private Thread m_objVideoUploadThread = null;

        /// <summary>
        /// 多线程标志量
        /// </summary>
        private List<bool> blgFlags = new List<bool>();
        /// <summary>
        /// The coordinator adds one false per worker it starts, and each worker appends one true
        /// when it ends. Both sides lock on this list instance, not on objLock.
        /// </summary>
        private List<bool> FinishedFlags
        {
            get
            {
                return blgFlags;
            }

            set
            {
                blgFlags = value;
            }
        }

        private List<int> counter = new List<int>();
        /// <summary>
        /// One entry per finished worker, appended together with its true flag. It holds that
        /// worker's count of files whose server hash matched, and the coordinator sums it for the
        /// timing log.
        /// </summary>
        private List<int> ArchivedCounter
        {
            get
            {
                return counter;
            }

            set
            {
                counter = value;
            }
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        public clsImageThreadPool()
        {
            //图片处理管理类
            m_objManager = new clsImageFileManager();

            //图片队列
            m_objRisInfo = new Queue<clsRISImageInfo>();

            //最大线程数量限制
            ThreadPool.SetMaxThreads(10, 10);

            //开启上传线程
            m_blnIsUpload = true;

            // The image constructor runs the multi-threaded uploader. ThreadPool.SetMaxThreads
            // just above changes the pool for the whole process, not only for this instance, and
            // it has no effect if asked for fewer threads than there are processors.
            m_objUploadThread = new Thread(m_mthZipImageToUploadMultiThread);

            // As a background thread it does not keep the process alive when the forms close. The
            // loop is abandoned at exit with no cleanup.
            m_objUploadThread.IsBackground = true;

            // m_blnIsUpload is set before Start because the loop checks it on entry and would
            // return at once if it were false.
            m_objUploadThread.Start();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="p_strVideoFile">需要上传的视频文件</param>
        public clsImageThreadPool(string p_strVideoFile)
        {
            //最大线程数量限制
            ThreadPool.SetMaxThreads(10, 10);
            //开启上传线程
            this.m_blnIsUpload = true;
            // The video constructor creates neither the queue nor m_objManager. The video method
            // creates the manager itself, and m_mthAddToQueue creates the queue on first use.
            this.m_objVideoUploadThread = new Thread(m_mthZipVideoToUploadThread);
            this.m_objVideoUploadThread.IsBackground = true;
            // The path travels as the thread's start object and is turned back into a string
            // inside m_mthZipVideoToUploadThread.
            this.m_objVideoUploadThread.Start(p_strVideoFile);
        }

        /// <summary>
        /// 视频上传
        /// </summary>
        private void m_mthZipVideoToUploadThread(object p_strVideoFile)
        {
            string strPath = p_strVideoFile.ToString();
            // The length check applies to the whole path, not just the file name, and rejects the
            // video before any file or database is touched.
            if (strPath.Length < 80)
            {
                MessageBox.Show("保存的B超视频参数不合规, 请联系工程师处理", "温馨提示", MessageBoxButtons.OK);
                return;
            }

            // Takes the text after the last backslash. For
            // "D:\V\BUVideoArchive\P1.R12345.F12345.T1234.x.avi" the name is
            // "P1.R12345.F12345.T1234.x.avi", and after the extension is cut it splits into five
            // parts.
            string strFileName = strPath.Substring(strPath.LastIndexOf('\\') + 1);
            // The extension is removed first, then the name must hold at least five dot-separated
            // parts, as the recorder names the file: hospital, report, patient, card and time.
            strFileName = strFileName.Substring(0, strFileName.LastIndexOf('.'));
            string[] arr = strFileName.Split('.');
            // Parts past the fourth are split off but not read. Only the count of five or more is
            // checked.
            if (arr.Length < 5)
            {
                MessageBox.Show("保存的B超视频参数不合规, 请联系工程师处理", "温馨提示", MessageBoxButtons.OK);
                return;
            }

            // The first four parts are taken by position and passed in this order to the save and
            // status calls. Reordering them would change which database column each value lands
            // in.
            string strPatientInpNo = arr[0];
            string strExamOccNo = arr[1];
            string strFilmNo = arr[2];
            string strFileCreatedTm = arr[3];
            // Field 0 is the hospital ID, which may be short (e.g. "0001"): it has no least length.
            if (strExamOccNo.Length < 6 || strFilmNo.Length < 5 || strFileCreatedTm.Length < 5)
            {
                MessageBox.Show("保存的B超视频参数不合规, 请联系工程师处理", "温馨提示", MessageBoxButtons.OK);
                return;
            }

            clsLogText objLogText = new clsLogText();
            try
            {
                // Created lazily because the video constructor does not create the manager.
                // StrMacAddress on it identifies this PC to the save call.
                if (this.m_objManager == null)
                    this.m_objManager = new clsImageFileManager();
                //获取当前PC MAC地址信息
                string strPCSerialID = this.m_objManager.StrMacAddress;

                //保存视频到本地DB
                long lngRes = clsImageFileManager.m_lngSaveRptVideoToDB(strPatientInpNo, strExamOccNo, strFilmNo, strFileCreatedTm, strFileName, strPath, strPCSerialID);
                // The zip and upload happen only when the local save returns a positive result.
                // Otherwise the method ends silently, with no status written.
                if (lngRes > 0)
                {
                    //压缩文件（新文件命名要与原文件命名一致，区别为用zip代替avi）
                    string strZipFilePath = strPath.Replace("avi", "zip");
                    // The zip path is made by replacing each "avi" in the whole path with "zip",
                    // so "…\a.avi" becomes "…\a.zip". Level 9 and a 4096-byte buffer are passed to
                    // ZipHelper.
                    ZipHelper.ZipFile(strPath, strZipFilePath, 9, 4096);

                    // If zipping produced no file, the video row gets status -1 in the else branch
                    // below and nothing is sent.
                    if (File.Exists(strZipFilePath))
                    {
                        FileServiceClient objFileService = new FileServiceClient("BasicHttpBinding_IFileService");
                        FileStream objFileStream = null;
                        byte[] buffer = null;
                        // Chunk size for the upload. It shrinks to the file length when the zip is
                        // smaller than 10240 bytes, so that file goes in a single block.
                        int iSize = 10240;//-------文件块字节数初始值为10K，这里可以调整。

                        long l_max = 0;      // set 1 为长度
                        long l_min = 0;      // get 1 为当前
                        bool bln_isException = false;
                        string strFileHashValue = string.Empty;
                        string strRelativeFilePath = string.Empty;
                        string strServerRelativeFilePath = string.Empty;
                        string strServerFileHashValue = string.Empty;
                        long lngTotalLen = 0;
                        long lngTotalTime = 0;
                        long lngTotalBlock = 0;

                        //计算MD5
                        strServerFileHashValue = this.m_strGetHashValue(strZipFilePath);

                        //供PROXY端使用
                        strRelativeFilePath = strZipFilePath.Substring(strZipFilePath.IndexOf("BUVideoArchive"));
                        // The server path starts at the "BUVideoArchive" folder and is prefixed
                        // with "Release\", so "D:\V\BUVideoArchive\a.zip" becomes
                        // "Release\BUVideoArchive\a.zip". If the folder name is missing, IndexOf
                        // returns -1, Substring throws, and the outer catch logs it.
                        strRelativeFilePath = strRelativeFilePath.Insert(0, "Release\\");

                        bool isUploadSuccess = false;
                        do
                        {
                            // The health URL cuts the endpoint address at its first ".svc" and
                            // adds ".svc" back, so an address ending "File.svc/basic" is probed as
                            // "File.svc". On failure it logs, waits 500 ms and then still goes on
                            // to the attempts below.
                            if (!DownFileHelper.CheckWebStatus(string.Format("{0}.svc", objFileService.Endpoint.Address.Uri.ToString().Substring(0, objFileService.Endpoint.Address.Uri.ToString().IndexOf(".svc")))))
                            {
                                bln_isException = true;
                                objLogText.LogError("[ZipImageToUpload][连接文件上传服务器失败, 正在重连]");
                                Thread.Sleep(500);
                            }

                            // Up to three full uploads of the same zip. A matching hash breaks out
                            // early, and an exception in one attempt is logged before the next one
                            // starts.
                            for (int retryCount = 0; retryCount < 3; retryCount++)
                            {
                                try
                                {
                                    // A new stream is opened for each attempt and closed in
                                    // finally, so every attempt rereads the zip from byte zero.
                                    objFileStream = new FileStream(strZipFilePath, FileMode.Open, FileAccess.Read); //文件流对象
                                    lngTotalLen = objFileStream.Length;
                                    lngTotalBlock = 1;
                                    // Block count worked through: a 25000-byte zip with 10240-byte
                                    // chunks leaves a remainder of 4520, so it needs 3 blocks and
                                    // the last one holds 25000 - 2*10240 = 4520 bytes. A 0-byte
                                    // zip sends no blocks at all, because the while test fails at
                                    // once.
                                    if (lngTotalLen < iSize)
                                        iSize = Convert.ToInt32(lngTotalLen);
                                    else
                                    {
                                        long lngTemp = 0;
                                        lngTemp = lngTotalLen % iSize;
                                        if (lngTemp == 0)
                                            lngTotalBlock = lngTotalLen / iSize;
                                        else
                                            lngTotalBlock = lngTotalLen / iSize + 1;
                                    }
                                    //进度条设置
                                    l_max = lngTotalBlock;
                                    //文件长度
                                    int bytelen = 0;
                                    //己上传的文件长度
                                    int ifilelen = 0;
                                    bool bln_lastBlock = false;
                                    long lngLastBlock = iSize;
                                    long lngCurrentTotalLen = 0; //当前总长度
                                    double lngCurrentLengthByKb = Math.Round(Convert.ToDouble(lngTotalLen) / 1024.0, 2);

                                    while (ifilelen < lngTotalLen)
                                    {
                                        // The block index counts from 0, so the last block is the
                                        // one whose index equals lngTotalBlock - 1. Only that
                                        // block gets a buffer sized to the bytes that remain.
                                        if (bytelen == lngTotalBlock - 1) //到了最后一块，最后一块包需要做一下处理
                                        {
                                            lngLastBlock = lngTotalLen - bytelen * iSize; //获取最后一块数据长度
                                        }
                                        buffer = new byte[lngLastBlock]; //根据大小块大小动态调整（这里的1024就是1k,当大于1k或者被4096整除时就会出错乱）
                                        // The loop moves forward by the count that Read actually
                                        // returned, not by the requested size, so it ends once the
                                        // stream length has been read.
                                        ifilelen += objFileStream.Read(buffer, 0, bytelen == lngTotalBlock - 1 ? Convert.ToInt32(lngTotalLen - bytelen * iSize) : iSize);
                                        objFileStream.Flush();
                                        bytelen += 1;
                                        //修改当前块
                                        l_min = bytelen;

                                        // The second argument is true only for the first block of
                                        // a file. The last-block argument stays false for every
                                        // block.
                                        objFileService.UploadFiles(bln_lastBlock, bytelen == 1 ? true : false, strFileName, buffer, strRelativeFilePath);
                                        lngCurrentTotalLen = lngCurrentTotalLen + lngLastBlock;
                                    }

                                    //修改状态更新DB
                                    clsImageFileManager.m_lngUpdateRptVideoStatus(strPatientInpNo, strExamOccNo, strFilmNo, strFileName, 1);

                                    //提交成功后比较HASH值
                                    strFileHashValue = objFileService.CompareFileHashValue(strRelativeFilePath, strServerFileHashValue);

                                    //文件传输完成，传输没有异常
                                    if (!string.IsNullOrWhiteSpace(strFileHashValue) && strFileHashValue.Equals(strServerFileHashValue))
                                    {
                                        // Status 1 was written once every block was sent. Status 2
                                        // is written only when the hash returned by the service
                                        // equals the MD5 string computed locally before the
                                        // upload.
                                        clsImageFileManager.m_lngUpdateRptVideoStatus(strPatientInpNo, strExamOccNo, strFilmNo, strFileName, 2);
                                        if (UserControlSyyUploadProgressMsg != null)
                                        {
                                            UserControlSyyUploadProgressMsg("B超视频上传成功");
                                        }
                                        // Breaking here skips the remaining attempts and the 100
                                        // ms pause.
                                        isUploadSuccess = true;

                                        //跳出重试循环
                                        break;
                                    }
                                    else
                                    {
                                        // Status 0 marks a hash mismatch or an empty reply, and
                                        // the next attempt overwrites the same server file from
                                        // its first block.
                                        clsImageFileManager.m_lngUpdateRptVideoStatus(strPatientInpNo, strExamOccNo, strFilmNo, strFileName, 0);
                                    }
                                    // A short pause before the next attempt. It is reached only
                                    // when the hashes did not match.
                                    Thread.Sleep(100);
                                }
                                catch (System.Exception ex)
                                {
                                    objLogText.LogError(string.Format("[m_mthZipVideoToUploadThread][上传视频失败][Error:{0}]", ex.Message));
                                }
                                finally
                                {
                                    // Runs on success, on mismatch and on exception alike, so the
                                    // zip is never left open between attempts.
                                    if (objFileStream != null)
                                    {
                                        objFileStream.Close();
                                        objFileStream.Dispose();
                                        objFileStream = null;
                                    }
                                }
                            }
                            isUploadSuccess = true;
                        } while (!isUploadSuccess);
                    }

                    //压缩文件不存在，改变状态
                    else
                    {
                        // Status -1 records that no zip exists for this video.
                        clsImageFileManager.m_lngUpdateRptVideoStatus(strPatientInpNo, strExamOccNo, strFilmNo, strFileName, -1);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception outside the attempts, such as a failed path cut or hash read, ends
                // the video upload after logging. Nothing retries it later in this method.
                objLogText.LogError("[ZipImageToUpload][B超视频文件上传失败, 正在重连] " + ex.ToString());
            }
        }
        #region 处理队列里的图片

        /// <summary>
        /// 将图片加入队列
        /// </summary>
        /// <param name="p_objRisImage"></param>
        public void m_mthAddToQueue(clsRISImageInfo p_objRisImage)
        {
            //如果队列是空的，就新建一个
            if (m_objRisInfo == null)
            {
                // Needed because the video constructor leaves the queue null.
                m_objRisInfo = new Queue<clsRISImageInfo>();
            }

            // Null items are ignored and schedule no work. Each accepted item schedules exactly
            // one thread-pool work item.
            if (p_objRisImage != null)
            {
                // objLock is static, so enqueues and dequeues are serialised across every instance
                // of this class, not only this one.
                lock (objLock)
                {
                    m_objRisInfo.Enqueue(p_objRisImage);
                }

                //添加到队列
                ThreadPool.QueueUserWorkItem(new WaitCallback(m_mthFileThread));
            }
        }

        /// <summary>
        /// 将图片加入队列(解决首页登记保存DICOM基本信息和困难的问题）
        /// </summary>
        /// <param name="p_objRisImage"></param>
        public void m_mthAddToQueueEX(clsRISImageInfo p_objRisImage)
        {
            //如果队列是空的，就新建一个
            if (m_objRisInfo == null)
            {
                m_objRisInfo = new Queue<clsRISImageInfo>();
            }

            if (p_objRisImage != null)
            {
                lock (objLock)
                {
                    m_objRisInfo.Enqueue(p_objRisImage);
                }

                //添加到队列
                ThreadPool.QueueUserWorkItem(new WaitCallback(m_mthFileThreadEX));
            }
        }

        /// <summary>
        /// 压缩文件保存到数据库
        /// </summary>
        /// <param name="state"></param>
        private void m_mthFileThread(Object state)
        {
            // Each work item removes at most one entry, and it is whichever entry is at the head
            // then, not necessarily the one queued together with this work item.
            clsLogText objLogText = new clsLogText();
            try
            {
                // Count is read outside the lock. A work item that finds the queue empty, for
                // example after m_lstGetWaitImageInfo drained it, simply returns.
                if (m_objRisInfo != null && m_objRisInfo.Count > 0)
                {
                    clsRISImageInfo objRisInfo = null;

                    lock (objLock)
                    {
                        // While a drain is in progress, m_blnIsCommit is true and the work item
                        // leaves the queue alone. objRisInfo stays null and this work item does
                        // nothing.
                        if (!m_blnIsCommit)
                        {
                            // The queue's own monitor is taken inside objLock as well.
                            // m_lstGetWaitImageInfo takes both in the same order, objLock then the
                            // queue.
                            Monitor.Enter(this.m_objRisInfo);

                            objRisInfo = m_objRisInfo.Dequeue();

                            Monitor.Exit(this.m_objRisInfo);
                        }
                    }
                    if (objRisInfo != null)
                    {
                        // Created lazily, as the video constructor does not set m_objManager.
                        if (m_objManager == null)
                        {
                            m_objManager = new clsImageFileManager();
                        }

                        string strPath = objRisInfo.m_strFileName;
                        string strReportID = objRisInfo.m_strReportID;

                        //压缩文件上传到DB上；如果直接能按照文件路径获取文件名
                        m_objManager.m_lngSaveImageInfoWithMacToDB(objRisInfo);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions stop only this one entry. The dequeued entry is not put back, so an
                // entry whose save fails is not tried again.
                objLogText.LogError(string.Format("[ThreadPool][File][Message:{0}][{1}]", ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// 压缩文件保存到数据库(解决首页登记保存DICOM基本信息和困难的问题）
        /// </summary>
        /// <param name="state"></param>
        private void m_mthFileThreadEX(Object state)
        {
            // Same flow as m_mthFileThread. The only difference is that the dequeued entry is
            // saved through m_lngSaveImageInfoWithMacToDBEX.
            clsLogText objLogText = new clsLogText();
            try
            {
                if (m_objRisInfo != null && m_objRisInfo.Count > 0)
                {
                    clsRISImageInfo objRisInfo = null;

                    lock (objLock)
                    {
                        if (!m_blnIsCommit)
                        {
                            Monitor.Enter(this.m_objRisInfo);

                            objRisInfo = m_objRisInfo.Dequeue();

                            Monitor.Exit(this.m_objRisInfo);
                        }
                    }
                    if (objRisInfo != null)
                    {
                        if (m_objManager == null)
                        {
                            m_objManager = new clsImageFileManager();
                        }

                        string strPath = objRisInfo.m_strFileName;
                        string strReportID = objRisInfo.m_strReportID;

                        //压缩文件上传到DB上；如果直接能按照文件路径获取文件名
                        m_objManager.m_lngSaveImageInfoWithMacToDBEX(objRisInfo);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // As in m_mthFileThread, a failed save loses the dequeued entry after logging it.
                objLogText.LogError(string.Format("[ThreadPool][File][Message:{0}][{1}]", ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// 执行上传（单条记录调用）
        /// </summary>
        /// <param name="p_strReportID"></param>
        /// <param name="p_strPath"></param>
        public void m_mthZipImageToUpload(string p_strReportID, string p_strPath)
        {
            // Uploads one image row, picked by report ID and local path, on the calling thread.
            // The queue count is logged first, then the two arguments.
            clsLogText objLogText = new clsLogText();
            objLogText.LogError(this.QueueCount.ToString());
            objLogText.LogError(string.Format("[ReportID:{0}][Path:{1}]", p_strReportID, p_strPath));
            Inf_clsBultrasoundWorkStationQuerySvc objQuery = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            DataTable objDataTable = null;
            FileStream objFileStream = null;
            byte[] buffer = null;
            int iSize = 10240;//10K
            FileServiceClient objFileService = new FileServiceClient("BasicHttpBinding_IFileService");
            string strExceptionMsg = string.Empty;
            long l_max = 0;      // set 1 为长度
            long l_min = 0;      // get 1 为当前
            int successCount = 0;
            try
            {
                // Fetches the local file rows of this report for modality "US" and the current
                // hospital. No rows means nothing is uploaded and only the finally checks run.
                objQuery.m_lngGetLocalFilePath(p_strReportID, "US", ref objDataTable, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
                if (objDataTable != null && objDataTable.Rows.Count > 0)
                {
                    Inf_clsBultrasoundWorkStationSvc objClient = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
                    bool blnExceptionFlag = false;
                    // Single quotes are doubled so the path fits in a DataTable filter literal: a
                    // path containing O'B is matched as 'O''B'. A null path becomes an empty
                    // literal.
                    foreach (DataRow row in objDataTable.Select("FILENAME_VCHR = '" + (p_strPath ?? string.Empty).Replace("'", "''") + "'"))
                    {
                        string strUID = row["IMAGEUID_VCHR"].ToString();
                        string strPath = row["FILENAME_VCHR"].ToString();
                        string strRelativePath = row["FILESERVERRELATIVEPATH_VCHR"] != DBNull.Value ? row["FILESERVERRELATIVEPATH_VCHR"].ToString() : string.Empty;
                        // Select compares text according to the table's CaseSensitive setting,
                        // which is false by default, so this ordinal check keeps only rows whose
                        // path matches exactly.
                        if (strPath == p_strPath)
                        {
                            if (File.Exists(strPath))
                            {
                                //原始文件--压缩文件--客户端文件保存路径--客户端相对文件保存路径--压缩文件MD5-文件上传服务器文件MD5
                                string strZipFilePath = strPath + ".zip";
                                // An existing zip is reused as it is. A new one is built only when
                                // none exists yet.
                                if (!File.Exists(strZipFilePath))
                                {
                                    try
                                    {
                                        ZipHelper.ZipFile(strPath, strZipFilePath, 9, 4096);
                                    }
                                    catch (System.Exception)
                                    {
                                        // A failed zip is deleted so the next call does not reuse
                                        // a partial file, and the whole call ends here.
                                        File.Delete(strZipFilePath);
                                        objLogText.LogError(string.Format("压缩图片失败，请重试！[ReportID:{0}][Path:{1}]", p_strReportID, p_strPath));
                                        return;
                                    }
                                }
                                string strFileHashValue = this.m_strGetHashValue(strZipFilePath);
                                string strServerFileHashValue = string.Empty;
                                // Without a stored server path, the part before the first
                                // backslash is dropped: "D:\Img\a.jpg.zip" becomes
                                // "Img\a.jpg.zip".
                                string strServerRelativeFilePath = string.Empty;
                                //客户端传过来的存储路径为空，就使用本地文件路径，否则用传过来的文件存储路径，删除之前生成的文件并重新生成
                                if (!string.IsNullOrWhiteSpace(strRelativePath))
                                    strServerRelativeFilePath = strRelativePath;
                                else
                                    strServerRelativeFilePath = strZipFilePath.Substring(strZipFilePath.IndexOf('\\') + 1);
                                //comparing MD5
                                strServerFileHashValue = objFileService.CompareFileHashValue(strServerRelativeFilePath, strFileHashValue);
                                //相同文件删除重新生成，防止文件重复
                                if (!string.IsNullOrWhiteSpace(strServerFileHashValue) && !strServerFileHashValue.Equals(strFileHashValue))
                                {
                                    // When the service reports a different non-empty hash, the
                                    // server record is cleared first and the upload below then
                                    // replaces it. An equal hash skips both the clearing and the
                                    // upload.
                                    objClient.m_lngClearServerFileDataInfo(strUID, p_strReportID, "US", strPath, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
                                }
                                //删除和重新生成执行完毕后或者没有发生删除操作接下来需要上传文件
                                if (string.IsNullOrWhiteSpace(strServerFileHashValue) || !strServerFileHashValue.Equals(strFileHashValue))
                                {
                                    //文件流对象
                                    objFileStream = new FileStream(strZipFilePath, FileMode.Open, FileAccess.Read);
                                    // Reached when the server returned nothing or a different
                                    // hash. The block count is worked out as in the video upload,
                                    // with 10240-byte chunks.
                                    long lngTotalLen = objFileStream.Length;//总长
                                    long lngTotalBlock = 1;//总块
                                    if (lngTotalLen < iSize)
                                        iSize = Convert.ToInt32(lngTotalLen);
                                    else
                                    {
                                        long lngTemp = 0;
                                        lngTemp = lngTotalLen % iSize;
                                        if (lngTemp == 0)
                                            lngTotalBlock = lngTotalLen / iSize;
                                        else
                                            lngTotalBlock = lngTotalLen / iSize + 1;
                                    }
                                    l_max = lngTotalBlock;
                                    //文件长度
                                    int intByteIndex = 0;
                                    //已上传的文件长度
                                    int intFileIndex = 0;
                                    //上传主流程部分
                                    bool bln_lastBlock = false;
                                    long lngLastBlock = iSize;
                                    long lngCurrentLen = 0;//当前长度
                                    double lngCurrentLengthByKb = Math.Round(Convert.ToDouble(lngTotalLen) / 1024.0, 2);
                                    double dblCurrentLengthByKb = 0;
                                    while (intFileIndex < lngTotalLen)
                                    {
                                        //获取最后一块数据长度：如果未到达最后一块，可以按照默认大小进行传输；如果到了最后一块，最后一块包需要做一下处理
                                        if (intByteIndex == lngTotalBlock - 1)
                                        {
                                            lngLastBlock = lngTotalLen - intByteIndex * iSize;
                                        }
                                        //根据大小块大小动态调整；读取流不 Flush：Mono 的 Flush 丢弃读缓冲却不回退文件位置，之后的块会读成 0 字节
                                        buffer = new byte[lngLastBlock];
                                        intFileIndex += objFileStream.Read(buffer, 0, intByteIndex == lngTotalBlock - 1 ? Convert.ToInt32(lngTotalLen - intByteIndex * iSize) : iSize);
                                        intByteIndex += 1;
                                        //修改当前块
                                        l_min = intByteIndex;
                                        // The image UID, not the file name, identifies the file to
                                        // the service. The first-block flag is true only when
                                        // intByteIndex has just become 1.
                                        objFileService.UploadFiles(bln_lastBlock, intByteIndex == 1 ? true : false, strUID, buffer, strServerRelativeFilePath);
                                        lngCurrentLen = lngCurrentLen + lngLastBlock;
                                        //计算上传完成度：当前大小Kb/文件总大小
                                        dblCurrentLengthByKb = Math.Round(Convert.ToDouble(intFileIndex) / 1024.0, 2);
                                        // Percentage of bytes sent, padded to two decimals: a
                                        // 20480-byte zip gives 50 after the first block, shown as
                                        // "50.00", and 37.5 would become "37.50".
                                        double dblPer = Math.Round((lngCurrentLen * 100.0) / lngTotalLen, 2);
                                        string strPer = dblPer.ToString();
                                        if (strPer.Contains("."))
                                        {
                                            if (strPer.Split('.')[1].Length < 2)
                                                strPer = strPer + "0";
                                        }
                                        else
                                            strPer = strPer + ".00";
                                    }
                                    // Here the server path is recorded right after the last block,
                                    // with no hash check afterwards, unlike the loop methods that
                                    // write status 1 and then 2.
                                    objClient.m_lngUpdateServerFileDataInfo(strUID, p_strReportID, "US", strPath, strServerRelativeFilePath, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
                                    if (objFileStream != null)
                                    {
                                        objFileStream.Close();
                                        objFileStream.Dispose();
                                        objFileStream = null;
                                    }
                                }
                            }
                        }
                    }
                    if (blnExceptionFlag)
                    {
                        MessageBox.Show("与文件服务器的连接已断开，无法将本地图像上传到服务器，请在网络畅通后重新操作.2");
                        return;//直接发现与web先关的异常就退出本次调用，以防下次继续生效
                    }
                }
            }
            catch (System.Exception ex)
            {
                strExceptionMsg = ex.ToString();
                objLogText.LogError("[ZipToUpload][ERROR:" + ex.Message + "]" + ex.StackTrace);
            }
            finally
            {
                //保证该异常的存在，当web超时或断开的时候，设置当前线程为真即为false,需要重新调用开启线程.如果当次web没有问题，在本次与下次调用中间web
                //出现问题，该方法确实存在一次图片丢失的问题
                if ((!DownFileHelper.CheckWebStatus(string.Format("{0}.svc", objFileService.Endpoint.Address.Uri.ToString().Substring(0, objFileService.Endpoint.Address.Uri.ToString().IndexOf(".svc"))))) && ((objDataTable != null && successCount != objDataTable.Rows.Count) || l_min != l_max))
                {
                    // The dialog appears only when the health probe in finally fails and one of
                    // the counters disagrees. l_min differs from l_max when the last file stopped
                    // before its final block.
                    MessageBox.Show("与文件服务器的连接已断开，无法将本地图像上传到服务器，请在网络畅通后重新操作.3");
                }
                // The stream is closed here as well because an exception can leave it open in the
                // middle of an upload.
                objQuery = null;
                if (objDataTable != null)
                {
                    objDataTable.Dispose();
                    objDataTable = null;
                }
                if (objFileStream != null)
                {
                    objFileStream.Close();
                    objFileStream.Dispose();
                    objFileStream = null;
                }
            }
        }

        /// <summary>
        /// The single-threaded upload loop, started by m_mthStartUploadThread. It handles each
        /// pending row of this PC in turn, with 10240-byte chunks, and polls m_blnIsUpload between
        /// steps so that clearing IsUpload stops it.
        /// </summary>
        public void m_mthZipImageToUploadThread()
        {
            clsLogText objLogText = new clsLogText();
            FileServiceClient objFileService = new FileServiceClient("BasicHttpBinding_IFileService");
            Inf_clsBultrasoundWorkStationQuerySvc objQuery = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();
            Inf_clsBultrasoundWorkStationSvc objClient = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
            DataTable objDataTable = null;
            FileStream objFileStream = null;
            byte[] buffer = null;
            int iSize = 10240;//10K
            long l_max = 0;      // set 1 为长度
            long l_min = 0;      // get 1 为当前
            int successCount = 0;
            bool blnExceptionFlag = false;
            string strUID = string.Empty;
            string strReportID = string.Empty;
            string strPath = string.Empty;
            string strRelativePath = string.Empty;
            string strServerRelativeFilePath = string.Empty;
            string strFileHashValue = string.Empty;
            string strServerFileHashValue = string.Empty;
            string[] strPathArr = null;
            long lngTotalLen = 0;//总长
            long lngTotalBlock = 0;//总块
            long lngLastBlock = iSize;
            bool bln_lastBlock = false;
            // All working variables are declared once, outside the loop, so values such as iSize
            // and the paths carry over from one row to the next unless they are reset below.
            int iUploadedCount = 1;
            try
            {
                if (this.m_objManager == null)
                    this.m_objManager = new clsImageFileManager();
                //获取当前PC MAC地址信息
                string strPCSerialID = this.m_objManager.StrMacAddress;

                // Rows are handled back to back with no pause. The 10-second sleep happens only
                // when the query returns no rows.
                while (m_blnIsUpload)
                {
                    //记录当前循环时间，计算循环一次花费的时间
                    DateTime dtm_start = DateTime.Now;
                    int iUploadedCountEach = 0;
                    objDataTable = null;
                    // The flag is checked again before and after the remote query, so a stop
                    // request takes effect without first handling a whole batch.
                    if (!m_blnIsUpload)
                        break;
                    objQuery.m_lngGetLocalFilePathByMAC(strPCSerialID, "US", ref objDataTable, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
                    if (!m_blnIsUpload)
                        break;
                    if (objDataTable != null && objDataTable.Rows.Count > 0)
                    {
                        blnExceptionFlag = false;
                        foreach (DataRow row in objDataTable.Rows)
                        {
                            if (!m_blnIsUpload)
                                break;

                            // Rows without a report ID are skipped and keep their current status,
                            // so the query can return them again later.
                            strReportID = row["REPORTID_VCHR"].ToString();

                            //主要是解决图像打印后未保存问题
                            if (string.IsNullOrWhiteSpace(strReportID))
                            {
                                continue;
                            }

                            strUID = row["IMAGEUID_VCHR"].ToString();
                            strPath = row["FILENAME_VCHR"].ToString();
                            strRelativePath = row["FILESERVERRELATIVEPATH_VCHR"] != DBNull.Value ? row["FILESERVERRELATIVEPATH_VCHR"].ToString() : string.Empty;

                            //计算上传时间（单张图像）
                            long ticks_3 = DateTime.Now.Ticks;
                            System.Diagnostics.Stopwatch imgsw = new System.Diagnostics.Stopwatch();
                            imgsw.Restart();

                            //原始文件--压缩文件--客户端文件保存路径--客户端相对文件保存路径--压缩文件MD5-文件上传服务器文件MD5
                            if (!string.IsNullOrWhiteSpace(strPath) && File.Exists(strPath))
                            {
                                string strZipFilePath = strPath + ".zip";    //压缩文件
                                if (!File.Exists(strZipFilePath))
                                {
                                    try
                                    {
                                        // The zip sits next to the image as "<image path>.zip". It
                                        // is built only if it does not exist yet.
                                        ZipHelper.ZipFile(strPath, strZipFilePath, 9, 4096);
                                    }
                                    catch (System.Exception)
                                    {
                                        File.Delete(strZipFilePath);
                                        objLogText.LogError(string.Format("压缩图片失败，请重试！[ReportID:{0}][Path:{1}]", strReportID, strPath));
                                        // After a zip failure the partial file is deleted and the
                                        // loop moves on to the next row instead of ending.
                                        continue;
                                    }
                                }

                                // These are reset for each row so that a hash or server path from
                                // an earlier row never leaks into this one.
                                strServerFileHashValue = string.Empty;
                                strFileHashValue = string.Empty;
                                strServerRelativeFilePath = string.Empty;

                                //压缩文件MD5
                                strFileHashValue = this.m_strGetHashValue(strZipFilePath);

                                //客户端传过来的存储路径为空，使用本地文件路径，否则用传过来的文件存储路径，删除之前生成的文件并重新生成
                                if (!string.IsNullOrWhiteSpace(strRelativePath))
                                {
                                    strServerRelativeFilePath = strRelativePath;
                                }
                                else //与文件服务器那边规定使用记录数据库的格式：如：Release\DcmImageArchive\图像.jpg
                                {
                                    strPathArr = null;
                                    // RemoveEmptyEntries drops empty pieces. A path without the
                                    // archive folder yields a single piece, and the fallback below
                                    // is used.
                                    strPathArr = strZipFilePath.Split(new string[] { m_strDefaultArchiveFolder }, StringSplitOptions.RemoveEmptyEntries);
                                    if (strPathArr != null && strPathArr.Length > 1)
                                    {
                                        strServerRelativeFilePath = string.Format(@"{0}\{1}{2}", @"Release\" + clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, m_strDefaultArchiveFolder, strPathArr[1].ToString().Trim());
                                    }

                                    //兼容历史数据
                                    if (string.IsNullOrWhiteSpace(strServerRelativeFilePath))
                                    {
                                        // Used for paths outside the archive folder: only the
                                        // drive part before the first backslash is removed.
                                        strServerRelativeFilePath = strZipFilePath.Substring(strZipFilePath.IndexOf('\\') + 1);
                                    }
                                }

                                //上传并更新状态花费的时间
                                System.Diagnostics.Stopwatch swLocalFile = new System.Diagnostics.Stopwatch();
                                swLocalFile.Restart();

                                // Up to three attempts per image. Each one reopens the zip and
                                // sends every block again from the start.
                                for (int retryCount = 0; retryCount < 3; retryCount++)
                                {
                                    try
                                    {
                                        objFileStream = new FileStream(strZipFilePath, FileMode.Open, FileAccess.Read);
                                        lngTotalLen = objFileStream.Length;   //总长
                                        lngTotalBlock = 1;          //总块
                                        if (lngTotalLen < iSize)
                                            iSize = Convert.ToInt32(lngTotalLen);
                                        else
                                        {
                                            long lngTemp = 0;
                                            lngTemp = lngTotalLen % iSize;
                                            if (lngTemp == 0)
                                                lngTotalBlock = lngTotalLen / iSize;
                                            else
                                                lngTotalBlock = lngTotalLen / iSize + 1;
                                        }

                                        //进度条设置                                        
                                        l_max = lngTotalBlock;
                                        int intByteIndex = 0;               //文件块序号
                                        int intFileIndex = 0;               //已上传字节数目

                                        //上传主流程部分
                                        bln_lastBlock = false;
                                        lngLastBlock = iSize;               //最后一块数据大小（字节）
                                        // The loop stops once the bytes read reach the stream
                                        // length. The last block's buffer is sized to the
                                        // remainder computed above.
                                        while (intFileIndex < lngTotalLen)
                                        {
                                            //获取最后一块数据长度：如果未到达最后一块，可以按照默认大小进行传输；如果到了最后一块，最后一块包需要做一下处理                                            
                                            if (intByteIndex == lngTotalBlock - 1)
                                                lngLastBlock = lngTotalLen - intByteIndex * iSize;

                                            //根据大小块大小动态调整；读取流不 Flush：Mono 的 Flush 丢弃读缓冲却不回退文件位置，之后的块会读成 0 字节
                                            buffer = new byte[lngLastBlock];
                                            intFileIndex += objFileStream.Read(buffer, 0, intByteIndex == lngTotalBlock - 1 ? Convert.ToInt32(lngTotalLen - intByteIndex * iSize) : iSize);

                                            //修改当前块
                                            intByteIndex += 1;
                                            l_min = intByteIndex;

                                            // Block order matters: the first call carries true as
                                            // the second argument, and later calls carry false.
                                            objFileService.UploadFiles(bln_lastBlock, intByteIndex == 1 ? true : false, strUID, buffer, strServerRelativeFilePath);
                                        }

                                        //更新上传状态
                                        objClient.m_lngUpdateServerFileDataInfo(strUID, strReportID, "US", strPath, strServerRelativeFilePath, 1, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);

                                        //提交成功后比较HASH值
                                        strServerFileHashValue = objFileService.CompareFileHashValue(strServerRelativeFilePath, strFileHashValue);

                                        //文件传输完成，传输没有异常
                                        if (!string.IsNullOrWhiteSpace(strServerFileHashValue) && strServerFileHashValue.Equals(strFileHashValue))
                                        {
                                            // Status 2 is written only after the service returns
                                            // the same hash string as m_strGetHashValue produced
                                            // locally. An empty or different reply writes 0 and
                                            // leads to the next attempt.
                                            objClient.m_lngUpdateServerFileDataInfo(strUID, strReportID, "US", strPath, strServerRelativeFilePath, 2, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
                                            if (UserControlSyyUploadProgressMsg != null)
                                            {
                                                // The count shown in the progress text compares
                                                // verified uploads with all rows returned by the
                                                // query for this round.
                                                iUploadedCountEach++;
                                                if (iUploadedCountEach == objDataTable.Rows.Count)
                                                    UserControlSyyUploadProgressMsg("上传成功");
                                                else
                                                {
                                                    UserControlSyyUploadProgressMsg(string.Format("正在上传 : {0} / {1}", iUploadedCountEach.ToString(), objDataTable.Rows.Count.ToString()));
                                                }
                                            }

                                            //跳出retryCount for循环
                                            break;
                                        }
                                        else
                                            objClient.m_lngUpdateServerFileDataInfo(strUID, strReportID, "US", strPath, strServerRelativeFilePath, 0, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
                                    }
                                    catch (System.Exception ex)
                                    {
                                        objLogText.LogError(string.Format("[ZipImageToUpload][上传图像失败][Error:{0}]", ex.Message));
                                    }
                                    finally
                                    {
                                        if (objFileStream != null)
                                        {
                                            objFileStream.Close();
                                            objFileStream.Dispose();
                                            objFileStream = null;
                                        }
                                    }
                                }

                                //记录时间
                                swLocalFile.Stop();

                                // Only the last 50 characters of the zip path are logged. Math.Max
                                // keeps the start at 0, so a 30-character path is logged whole.
                                objLogText.LogError(string.Format("上传+更新状态耗时：{0} ms, {1} 字节\t{2}",
                                                                  swLocalFile.ElapsedMilliseconds,
                                                                  lngTotalLen,
                                                                  strZipFilePath.Substring(Math.Max(0, strZipFilePath.Length - 50))));

                            }
                            else //文件不存在，设置上传状态失败：-1
                            {

                                // Status -1 is written when the image path is blank or its file is
                                // missing. No zip is attempted for that row.
                                objClient.m_lngUpdateServerFileDataInfo(strUID, strReportID, "US", strPath, strServerRelativeFilePath, -1, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
                            }



                            //记录时间
                            imgsw.Stop();

                            objLogText.LogError(string.Format("上传一张图所有动作总耗时：{0} ms",
                                                                 imgsw.ElapsedMilliseconds));
                        }

                        if (blnExceptionFlag)
                        {
                            MessageBox.Show("与文件服务器的连接已断开，无法将本地图像上传到服务器，请在网络畅通后重新操作.2");
                            return;//直接发现与web先关的异常就退出本次调用，以防下次继续生效
                        }
                    }
                    else
                    {
                        // An empty result shows the waiting text and sleeps 10 seconds, so a stop
                        // request can take up to that long to be seen.
                        if (UserControlSyyUploadProgressMsg != null)
                        {
                            UserControlSyyUploadProgressMsg("等待上传");
                        }
                        if (!m_blnIsUpload)
                            break;
                        //暂停10秒
                        Thread.Sleep(10000);
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex1)
            {
                // The runtime rethrows ThreadAbortException at the end of this catch, but the flag
                // is cleared and the error logged first. A later call to m_mthStartUploadThread
                // can start a new loop.
                m_blnIsUpload = false;
                objLogText.LogError(ex1);
            }
            catch (System.Exception ex)
            {
                // Any other exception, including a failing hash read, ends the whole loop and
                // clears m_blnIsUpload.
                m_blnIsUpload = false;
                objLogText.LogError(ex);
            }
            finally
            {
                //保证该异常的存在，当web超时或断开的时候，设置当前线程为真即为false,需要重新调用开启线程.如果当次web没有问题，在本次与下次调用中间web
                //出现问题，该方法确实存在一次图片丢失的问题
                if ((!DownFileHelper.CheckWebStatus(string.Format("{0}.svc", objFileService.Endpoint.Address.Uri.ToString().Substring(0, objFileService.Endpoint.Address.Uri.ToString().IndexOf(".svc"))))) && ((objDataTable != null && successCount != objDataTable.Rows.Count) || l_min != l_max))
                {
                    // Shown only when the health probe fails and the counters disagree. l_min
                    // differs from l_max when a file stopped in the middle.
                    MessageBox.Show("与文件服务器的连接已断开，无法将本地图像上传到服务器，请在网络畅通后重新操作.3");
                }
                objQuery = null;
                objClient = null;
                if (objDataTable != null)
                {
                    objDataTable.Dispose();
                    objDataTable = null;
                }
                if (objFileStream != null)
                {
                    objFileStream.Close();
                    objFileStream.Dispose();
                    objFileStream = null;
                }
            }
        }
        /// <summary>
        /// 开启线程
        /// </summary>
        public void m_mthStartUploadThread()
        {
            try
            {
                // A new thread is started only when none exists or the previous one has ended, so
                // calling this while a loop is running does nothing. The new thread runs
                // m_mthZipImageToUploadThread, not the multi-threaded loop that the constructor
                // starts.
                if (m_objUploadThread == null || !m_objUploadThread.IsAlive)
                {
                    // The flag must be true before Start, or the new loop would exit on its first
                    // check.
                    m_blnIsUpload = true;
                    m_objUploadThread = new Thread(m_mthZipImageToUploadThread);
                    m_objUploadThread.IsBackground = true;
                    m_objUploadThread.Start();
                }
            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError(ex);
            }
        }
        #endregion

        #region 公开属性
        public Thread UploadThread
        {
            get
            {
                // The setter replaces only the stored reference. It neither starts nor stops a
                // thread, but it changes what m_mthStartUploadThread checks for IsAlive.
                return m_objUploadThread;
            }
            set
            {
                m_objUploadThread = value;
            }
        }

        public int QueueCount
        {
            get
            {
                // Reads Count without taking objLock, so the value can change while it is being
                // read. It throws if the queue was never created.
                return m_objRisInfo.Count;
            }
        }

        public bool IsCommit
        {
            get
            {
                // True only while m_lstGetWaitImageInfo is draining the queue. Setting it from
                // outside also makes work items skip their dequeue.
                return m_blnIsCommit;
            }
            set
            {
                m_blnIsCommit = value;
            }
        }

        public bool IsUpload
        {
            get
            {
                // Setting this to false makes each image upload loop stop at its next check. The
                // worker threads of a running batch still finish their own tables.
                return m_blnIsUpload;
            }
            set
            {
                m_blnIsUpload = value;
            }
        }

        public bool IsClosed
        {
            get
            {
                return m_blnUploadClosed;
            }
        }
        #endregion

        #region 新的上传方式
        //增加静态对象（提速使用）
        static readonly object objLock = new object();

        /// <summary>
        /// The loop started by the image constructor. For each batch of pending rows it splits the
        /// table, starts one thread per part, waits until all of them are done, logs the total
        /// time, and then queries again at once.
        /// </summary>
        public void m_mthZipImageToUploadMultiThread()
        {
            clsLogText objLogText = new clsLogText();
            FileServiceClient objFileService = new FileServiceClient("BasicHttpBinding_IFileService");
            Inf_clsBultrasoundWorkStationQuerySvc objQuery = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationQuerySvc>();

            DataTable objDataTable = null;
            try
            {
                if (this.m_objManager == null)
                    this.m_objManager = new clsImageFileManager();
                //获取当前PC MAC地址信息
                string strPCSerialID = this.m_objManager.StrMacAddress;

                while (m_blnIsUpload)
                {
                    objDataTable = null;
                    if (!m_blnIsUpload)
                        break;

                    //此查询结果为该pc机器下且没有上传状态为[已上传, 正在上传]的记录
                    string strHospitalCode = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                    // The query is keyed by this PC's MAC address, modality "US" and the current
                    // hospital code, read again on every pass.
                    objQuery.m_lngGetLocalFilePathByMAC(strPCSerialID, "US", ref objDataTable, strHospitalCode);
                    if (!m_blnIsUpload)
                        break;

                    if (objDataTable != null && objDataTable.Rows.Count > 0)
                    {
                        //总图片数
                        int totalImages = objDataTable.Rows.Count;

                        //线程总数
                        string strParams = clsGlobalParameterSettingTool.s_strGetSysParameterValue("AI34", strHospitalCode);
                        // When system parameter AI34 is blank, 5 threads are used. A value that is
                        // not a number makes int.Parse throw, and the catch below ends the loop.
                        strParams = string.IsNullOrWhiteSpace(strParams) ? "5" : strParams;
                        // Example of the split: 47 rows and 5 threads give an average of 9.4, so
                        // lowOf is 9 and upTo is 10. Since they differ, one more thread is added,
                        // making 6 tables of at most 9 rows: five tables of 9 and a last one of 2.
                        // With fewer rows than threads, lowOf is raised to 1.
                        int totalThreads = int.Parse(strParams);

                        //每个线程中拆分的表的数目
                        double dblaveImagesThread = totalImages * 1.0 / totalThreads;
                        //平均值下限
                        int lowOf = (int)Math.Floor(dblaveImagesThread);
                        //平均值上限
                        int upTo = (int)Math.Ceiling(dblaveImagesThread);
                        //至少分到一个
                        if (lowOf < 1) lowOf = 1;
                        //平均不分，有余数则最后一组多分一条数据
                        if (upTo != lowOf) totalThreads += 1;

                        //分成uploadThreads个表
                        DataSet ds1 = m_mthSplitDataTable(objDataTable, lowOf, totalThreads);
                        //修正值
                        totalThreads = ds1.Tables.Count;

                        //计算上传+更新状态时间（全部图像）
                        System.Diagnostics.Stopwatch tsw = new System.Diagnostics.Stopwatch();
                        // Timing covers the start of all workers through the end of the wait loop.
                        tsw.Restart();

                        //开启多个线程上传图片
                        this.FinishedFlags.Clear();
                        // Both lists are cleared before any worker starts, so only this batch's
                        // flags and counts are counted.
                        this.ArchivedCounter.Clear();
                        // totalThreads has just been reset to the table count, so an unsplit table
                        // starts exactly one worker.
                        for (int i = 0; i < totalThreads; i++)
                        {
                            DataTable packet = ds1.Tables[i];

                            //初始化标志值
                            lock (this.FinishedFlags)
                            {
                                // Every false flag is added by this loop before the wait loop
                                // begins, so the wait loop always sees one false for each worker
                                // started.
                                this.FinishedFlags.Add(false);
                            }

                            //多线程上传图像
                            Thread uploadMulti = new Thread(m_mthExecuteUpload);
                            uploadMulti.IsBackground = true;
                            // The part table is passed as the thread's start object. Each worker
                            // owns its own table, client proxies and stream.
                            uploadMulti.Start(packet);
                        }

                        //保证每次线程都全部执行完毕后，执行下次循环
                        while (true)
                        {
                            // Polls every 50 ms rather than joining the threads.
                            Thread.Sleep(50);

                            //统计已完成与未完成的标志数目
                            int checkAll = 0;
                            int fakeMoveNext = 0;
                            lock (this.FinishedFlags)
                            {
                                foreach (bool item in this.FinishedFlags)
                                {
                                    if (item)
                                        checkAll++;
                                    else
                                    {
                                        fakeMoveNext++;
                                    }
                                }
                            }
                            // The list holds one false per started worker plus one true per
                            // finished worker, so equal counts mean every worker has appended its
                            // flag. For example, 6 workers are done when the list holds 6 false
                            // and 6 true entries.
                            if (checkAll == fakeMoveNext)
                            {
                                // Cleared so that the next batch starts counting from an empty
                                // list.
                                this.FinishedFlags.Clear();
                                break;
                            }
                        } //while结束


                        //计算上传+更新状态时间（全部图片）
                        //汇总已上传图片数
                        long l_sum = 0;
                        // Each finished worker added one count, so this sum is the number of
                        // uploads verified by hash in this batch.
                        foreach (int item in this.ArchivedCounter)
                            l_sum += item;

                        tsw.Stop();
                        objLogText.LogError(string.Format(" {0} 张图上传总耗时：{1} ms", l_sum, tsw.ElapsedMilliseconds));                       

                        if (UserControlSyyUploadProgressMsg != null)
                        {
                            // Sent once per batch, after every worker has ended, whatever the
                            // individual results were.
                            UserControlSyyUploadProgressMsg("完成上传");
                        }
                    }
                    else
                    {
                        if (UserControlSyyUploadProgressMsg != null)
                        {
                            // Sent when the query returns no rows, before the 10-second idle
                            // sleep.
                            UserControlSyyUploadProgressMsg("已全部上传");
                        }
                        // Checked again so that a stop request skips the sleep.
                        if (!m_blnIsUpload)
                            break;

                        //暂停10秒
                        Thread.Sleep(10000);
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex1)
            {
                m_blnIsUpload = false;
                objLogText.LogError(ex1);
            }
            catch (System.Exception ex)
            {
                // Any exception, such as a bad AI34 value or a failed query, ends the loop and
                // clears m_blnIsUpload. Only m_mthStartUploadThread can start uploading again, and
                // it runs the single-threaded loop.
                m_blnIsUpload = false;

                objLogText.LogError(ex);
            }
            finally
            {
                objQuery = null;
                if (objDataTable != null)
                {
                    objDataTable.Dispose();
                    objDataTable = null;
                }
            }
        }

        /// <summary>
        /// Worker for one part table. It uploads each row's zip in 15360-byte chunks, records its
        /// status, and finally appends its flag and count so that the coordinator's wait loop can
        /// finish.
        /// </summary>
        private void m_mthExecuteUpload(object p_dt)
        {
            bool blnFinished = false;

            clsLogText objLogText = new clsLogText();
            FileServiceClient objFileService = new FileServiceClient("BasicHttpBinding_IFileService");
            Inf_clsBultrasoundWorkStationSvc objClient = clsServiceProxyFactory.Create<Inf_clsBultrasoundWorkStationSvc>();
            DataTable objDataTable = null;
            FileStream objFileStream = null;

            byte[] buffer = null;
            // The chunk size is per worker and shrinks to the file length for a zip smaller than
            // 15360 bytes. Block count and last-block size follow the same arithmetic as the other
            // uploads.
            int iSize = 15360;//15K
            bool blnExceptionFlag = false;
            string strReportID = string.Empty;
            string strUID = string.Empty;
            string strPath = string.Empty;
            string strRelativePath = string.Empty;
            string strServerRelativeFilePath = string.Empty;
            string strFileHashValue = string.Empty;
            string strServerFileHashValue = string.Empty;
            string[] strPathArr = null;

            long l_length = 0;
            long l_block = 0;
            long lngLastBlock = 0;

            int iUploadedCount = 0;


            // The start object is the DataTable that m_mthSplitDataTable built, or the query table
            // itself when no split was made.
            objDataTable = (DataTable)p_dt;
            try
            {
            // Rows are handled in table order. A blank report ID or a zip failure skips only that
            // row.
            foreach (DataRow drow in objDataTable.Rows)
            {
                strReportID = drow["REPORTID_VCHR"].ToString();

                //主要是解决图像打印后未保存问题
                if (string.IsNullOrWhiteSpace(strReportID))
                {
                    continue;
                }

                strUID = drow["IMAGEUID_VCHR"].ToString();
                strPath = drow["FILENAME_VCHR"].ToString();
                strRelativePath = drow["FILESERVERRELATIVEPATH_VCHR"] != DBNull.Value ? drow["FILESERVERRELATIVEPATH_VCHR"].ToString() : string.Empty;

                // The hospital code is read once per row and used both for the server path and for
                // every status update of that row.
                string strHospitalCode = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;

                //原始文件--压缩文件--客户端文件保存路径--客户端相对文件保存路径--压缩文件MD5-文件上传服务器文件MD5
                if (!string.IsNullOrWhiteSpace(strPath) && File.Exists(strPath))
                {
                    string strZipFilePath = strPath + ".zip";    //压缩文件
                    if (!File.Exists(strZipFilePath))
                    {
                        try
                        {
                            ZipHelper.ZipFile(strPath, strZipFilePath, 9, 4096);
                        }
                        catch (System.Exception)
                        {
                            // The partial zip is deleted so that a later pass builds it again
                            // rather than uploading a broken file.
                            File.Delete(strZipFilePath);
                            objLogText.LogError(string.Format("压缩图片失败，请重试！[ReportID:{0}][Path:{1}]", strReportID, strPath));
                            continue;
                        }
                    }

                    strFileHashValue = string.Empty;
                    strServerRelativeFilePath = string.Empty;
                    strServerFileHashValue = string.Empty;

                    //计算文件hash值
                    strFileHashValue = m_strGetHashValue(strZipFilePath);

                    //客户端传过来的存储路径为空，使用本地文件路径，否则用传过来的文件存储路径，删除之前生成的文件并重新生成
                    if (!string.IsNullOrWhiteSpace(strRelativePath))
                    {
                        strServerRelativeFilePath = strRelativePath;
                    }
                    else //与文件服务器那边规定使用记录数据库的格式：如：Release\DcmImageArchive\图像.jpg
                    {
                        strPathArr = null;
                        strPathArr = strZipFilePath.Split(new string[] { m_strDefaultArchiveFolder }, StringSplitOptions.RemoveEmptyEntries);
                        if (strPathArr != null && strPathArr.Length > 1)
                        {
                            // The server path is rebuilt as
                            // "Release\<hospital>\DcmImageArchive\<rest>". For example
                            // "D:\Data\DcmImageArchive\sub\a.jpg.zip" with hospital H01 gives
                            // "Release\H01\DcmImageArchive\sub\a.jpg.zip".
                            strServerRelativeFilePath = string.Format(@"{0}\{1}{2}", @"Release\" + strHospitalCode, m_strDefaultArchiveFolder, strPathArr[1].ToString().Trim());
                        }

                        //兼容历史数据
                        if (string.IsNullOrWhiteSpace(strServerRelativeFilePath))
                        {
                            strServerRelativeFilePath = strZipFilePath.Substring(strZipFilePath.IndexOf('\\') + 1);
                        }
                    }

                    // Three attempts at most. A hash match breaks out, and a mismatch or exception
                    // moves on to the next attempt.
                    for (int retryCount = 0; retryCount < 3; retryCount++)
                    {
                        try
                        {
                            objFileStream = new FileStream(strZipFilePath, FileMode.Open, FileAccess.Read); //文件流对象
                            l_length = objFileStream.Length;   //总长
                            l_block = 1;          //总块
                            if (l_length < iSize)
                                iSize = Convert.ToInt32(l_length);
                            else
                            {
                                long lngTemp = 0;
                                lngTemp = l_length % iSize;
                                if (lngTemp == 0)
                                    l_block = l_length / iSize;
                                else
                                    l_block = l_length / iSize + 1;
                            }

                            int intByteIndex = 0;               //文件块序号
                            int intFileIndex = 0;               //已上传字节数目

                            //上传主流程部分
                            bool bln_lastBlock = false;
                            lngLastBlock = iSize;
                            while (intFileIndex < l_length)
                            {
                                //获取最后一块数据长度：如果未到达最后一块，可以按照默认大小进行传输；如果到了最后一块，最后一块包需要做一下处理                                            
                                if (intByteIndex == l_block - 1)
                                    lngLastBlock = l_length - intByteIndex * iSize;

                                //根据大小块大小动态调整；读取流不 Flush：Mono 的 Flush 丢弃读缓冲却不回退文件位置，之后的块会读成 0 字节
                                buffer = new byte[lngLastBlock];
                                intFileIndex += objFileStream.Read(buffer, 0, intByteIndex == l_block - 1 ? Convert.ToInt32(l_length - intByteIndex * iSize) : iSize);

                                //修改当前块
                                intByteIndex += 1;

                                // The image UID names the file for the service. Only the first
                                // call of a file passes true as the second argument.
                                objFileService.UploadFiles(bln_lastBlock, intByteIndex == 1 ? true : false, strUID, buffer, strServerRelativeFilePath);
                            }

                            // Status 1 is written once every block has gone, before the hash
                            // check, so a row left at 1 had its blocks sent but was never
                            // verified.
                            objClient.m_lngUpdateServerFileDataInfo(strUID, strReportID, "US", strPath, strServerRelativeFilePath, 1, strHospitalCode);

                            //提交成功后比较HASH值
                            strServerFileHashValue = objFileService.CompareFileHashValue(strServerRelativeFilePath, strFileHashValue);

                            //文件传输完成，传输没有异常
                            if (!string.IsNullOrWhiteSpace(strServerFileHashValue) && strServerFileHashValue.Equals(strFileHashValue))
                            {
                                // Status 2 follows a matching hash. The progress text counts this
                                // worker's verified uploads against the rows of its own part
                                // table, not the whole batch.
                                objClient.m_lngUpdateServerFileDataInfo(strUID, strReportID, "US", strPath, strServerRelativeFilePath, 2, strHospitalCode);
                                if (UserControlSyyUploadProgressMsg != null)
                                {
                                    iUploadedCount++;
                                    if (iUploadedCount == objDataTable.Rows.Count)
                                        UserControlSyyUploadProgressMsg("上传成功");
                                    else
                                    {
                                        UserControlSyyUploadProgressMsg(string.Format("正在上传 : {0} / {1}", iUploadedCount.ToString(), objDataTable.Rows.Count.ToString()));
                                    }
                                }

                                //跳出retryCount for循环
                                break;
                            }
                            else
                                objClient.m_lngUpdateServerFileDataInfo(strUID, strReportID, "US", strPath, strServerRelativeFilePath, 0, strHospitalCode);
                        }
                        catch (System.Exception ex)
                        {
                            // Only the message is logged. The stream is closed in finally and the
                            // next attempt starts.
                            objLogText.LogError(string.Format("[ZipImageToUpload][上传图像失败][Error:{0}]", ex.Message));
                        }
                        finally
                        {
                            if (objFileStream != null)
                            {
                                objFileStream.Close();
                                objFileStream.Dispose();
                                objFileStream = null;
                            }
                        }
                    }
                }
                else //文件不存在，设置上传状态失败：-1
                {

                    // Status -1 is written when the image path is blank or its file is missing.
                    objClient.m_lngUpdateServerFileDataInfo(strUID, strReportID, "US", strPath, strServerRelativeFilePath, -1, strHospitalCode);
                }
            }
            }
            catch (System.Exception ex)
            {
                // Logged and swallowed so that the flag below is still appended. Without that
                // entry the coordinator's wait loop would never end.
                objLogText.LogError(ex);
            }

            if (blnExceptionFlag)
            {
                objLogText.LogError("与文件服务器的连接已断开，无法将本地图像上传到服务器，请在网络畅通后重新操作.2");
                blnFinished = true;
            }
            else
            {
                blnFinished = true;
            }

            //增加对应位置的标志量为真，保证所有线程都执行完毕后，跳出循环
            lock (FinishedFlags)
            {
                // The flag and the count are appended together under one lock, so the
                // coordinator's total is complete once the flags balance.
                FinishedFlags.Add(blnFinished);
                ArchivedCounter.Add(iUploadedCount);
            }
        }

        /// <summary>
        /// 将DataTable转换为由若干匿名DataTable构成的数据集
        /// </summary>
        /// <param name="originalTab">需要分割的DataTable</param>
        /// <param name="rowsNum">每个表分割的行数</param>
        /// <param name="tableNum">最多分割成的表的个数（必须大于等于1）</param>
        /// <returns>包含若干个匿名表的数据集</returns>
        public DataSet m_mthSplitDataTable(DataTable originalTab, int rowsNum, int tableNum)
        {
            // Splits originalTab into tableNum tables of rowsNum rows each, filled in order. Small
            // inputs are not split and come back as a single table.
            DataSet ds = new DataSet();

            // With fewer than 15 rows, or when rowsNum is below 2, the original table is returned
            // as the only table. 12 rows, or 3 rows spread over 5 threads, give a single table.
            int iTotalRows = originalTab.Rows.Count;//原始表行数

            //数据量较少的状况下不拆分
            if (rowsNum < 2 || iTotalRows < 15)
            {
                //理想状态下：iTotalRows <= rowsNum * tableNum                
                ds.Tables.Add(originalTab);
            }
            else
            {
                // Each new table gets the same column names and types as the original but no keys
                // or constraints. ImportRow then copies the values.
                DataTable[] arrTab = new DataTable[tableNum];  //生成tableNum个表

                //绑定列
                for (int i = 0; i < tableNum; i++)
                {
                    arrTab[i] = new DataTable();
                    foreach (DataColumn col in originalTab.Columns)
                    {
                        arrTab[i].Columns.Add(col.ColumnName, col.DataType);
                    }
                }

                //填充数据
                int tabIndex = 0;
                // tabIndex moves to the next table after every rowsNum rows. With rowsNum 9 it
                // moves after rows 8, 17, 26, 35 and 44, so rows 45 and 46 go into the sixth
                // table.
                for (int i = 0; i < iTotalRows; i++)
                {
                    // Once every table has been filled to rowsNum rows, any further rows are not
                    // copied.
                    if (tabIndex == tableNum)     //当tabIndex超过分割的表的间隔数时，结束处理。
                        break;
                    //将数据行导入当前表
                    arrTab[tabIndex].ImportRow(originalTab.Rows[i]);
                    if (i == (tabIndex + 1) * rowsNum - 1)//当i超过第tabIndex张表的间隔数时，使当前tabIndex指向下一张表
                        tabIndex++;
                }
                foreach (DataTable tab in arrTab)
                {
                    // The tables are added in index order, so a table at the end can hold fewer
                    // rows or none.
                    ds.Tables.Add(tab);
                }
            }

            return ds;
        }
        #endregion

        #region 生成MD5值（一次性读取文件流的数据到字节数组中）
        /// <summary>
        /// 根据文件路径计算文件HASH值---MD5
        /// </summary>
        /// <param name="p_strFilePath"></param>
        /// <returns></returns>
        private string m_strGetHashValue(string p_strFilePath)
        {
            // Returns null when the file does not exist. Otherwise it returns the MD5 of the whole
            // file as a digit string.
            string FileMD5 = null;
            if (System.IO.File.Exists(p_strFilePath))
            {
                byte[] buffer = null;
                byte[] retVal = null;
                FileStream stream = null;
                StringBuilder sbText = null;
                try
                {
                    // Opened read-only, so another reader of the zip does not block the hash.
                    stream = new FileStream(p_strFilePath, FileMode.Open, FileAccess.Read);//添加文件只读权限，有时会出现文件占用现象
                    // The whole file is read into one array. A length above int.MaxValue makes
                    // int.Parse throw an OverflowException, which is rethrown to the caller.
                    int len = int.Parse(stream.Length.ToString());
                    buffer = new byte[len];
                    int colen = stream.Read(buffer, 0, len);
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                    MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                    retVal = md5.ComputeHash(buffer);
                    sbText = new StringBuilder(retVal.Length * 3);
                    for (int i = 0; i < retVal.Length; i++)
                    {
                        // Each byte is appended as its decimal value with no padding or separator,
                        // so the string has 16 to 48 digits; bytes 10 and 255 give "10255". It is
                        // not the usual hex form.
                        sbText.Append(retVal[i]);
                    }
                }
                catch (System.Exception ex)
                {
                    // Rethrown to the caller. Each upload method catches it outside its retry
                    // loop, so that row, or the rest of that run, is abandoned.
                    throw ex;
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                        stream = null;
                    }
                    retVal = null;
                    if (sbText != null)
                    {
                        // The result is set in finally, from whatever the builder holds. If the
                        // read failed before the builder was made, the result stays null, but the
                        // exception still propagates.
                        FileMD5 = sbText.ToString().Trim();
                        sbText = null;
                    }
                    buffer = null;
                }
            }
            return FileMD5;
        }
        #endregion

        #region 获取队列头部对象
        /// <summary>
        /// 如果上传超时
        /// </summary>
        /// <returns></returns>
        public List<clsRISImageInfo> m_lstGetWaitImageInfo()
        {
            // Returns null when the queue is missing or empty. Otherwise it returns a new list,
            // owned by the caller, holding every entry in queue order.
            List<clsRISImageInfo> objImageInfo = null;
            try
            {
                if (m_objRisInfo != null && m_objRisInfo.Count > 0)
                {
                    // Set before taking the lock, so that work items that run meanwhile skip their
                    // dequeue and leave the entries to this drain.
                    m_blnIsCommit = true;
                    objImageInfo = new List<clsRISImageInfo>();
                    lock (objLock)
                    {
                        // The count is taken inside objLock, so no enqueue can add to it while the
                        // loop runs.
                        int intCount = m_objRisInfo.Count;
                        for (int i = 0; i < intCount; i++)
                        {
                            Monitor.Enter(this.m_objRisInfo);
                            clsRISImageInfo objTempInfo = m_objRisInfo.Dequeue();
                            objImageInfo.Add(objTempInfo);
                            // Work items already scheduled for the drained entries later find the
                            // queue empty and do nothing.
                            Monitor.Exit(this.m_objRisInfo);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError("[WaitImageInfo]" + ex.Message);
            }
            finally
            {
                // Reset in finally, so an exception during the drain cannot leave work items
                // skipping their dequeues forever.
                m_blnIsCommit = false;
            }
            return objImageInfo;
        }
        #endregion
    }
}
