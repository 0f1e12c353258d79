/*
 * clsImageBoxDataStorage holds two kinds of data for an image control. One is an in-memory queue
 * of image records waiting to be shown as thumbnails. The other is a folder of serialized records
 * waiting for the database. Writers serialize each record to its own file, and
 * m_mthDeserializeData2DB later replays the files oldest first and deletes each one only after its
 * database write reports success. Records therefore survive a restart until they are saved. A
 * static lock guards all folder access across instances, because several instances can share one
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using jalmeBex.Pub.Utility;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// 图像控件的数据存储：
    /// 1.显示队列：控件新存的图像，工作站定时取出显示为缩略图；
    /// 2.待存数据：图像信息和探头位置先序列化到本地文件(程序目录\DataStorage\名称)，
    ///   工作站的保存线程再逐条写入数据库，成功后删除文件，程序中断时数据不丢失。
    /// </summary>
    public class clsImageBoxDataStorage
    {
        /// <summary>
        /// 当前报告（工作站开始分析时设置）
        /// </summary>
        public clsUltraSoundReport _currentReport;

        /// <summary>
        /// The queue locks on itself, so a thread that fills it and a thread that drains it can run
        /// at the same time.
        /// </summary>
        private readonly Queue<clsRISImageInfo> m_queImageInfo = new Queue<clsRISImageInfo>();
        private readonly string m_strFolder;
        /// <summary>
        /// Both fields are static: every instance uses the same lock and counter. This matters
        /// because instances created with the same name write into the same folder.
        /// </summary>
        private static readonly object m_objFileLock = new object();
        private static long m_lngFileNo;

        public clsImageBoxDataStorage(string p_strName)
        {
            // The path is resolved against the application base directory, so it does not depend
            // on the current working directory.
            m_strFolder = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataStorage"), p_strName);
        }

        /// <summary>
        /// 尚未写入数据库的数据条数
        /// </summary>
        public int _UnsavedDataNum
        {
            get
            {
                lock (m_objFileLock)
                {
                    // Only finished .dat files are counted; a .tmp still being written is not.
                    return Directory.Exists(m_strFolder) ? Directory.GetFiles(m_strFolder, "*.dat").Length : 0;
                }
            }
        }

        public void m_mthImageInfoEnqueue(clsRISImageInfo p_objInfo)
        {
            lock (m_queImageInfo) m_queImageInfo.Enqueue(p_objInfo);
        }

        /// <summary>
        /// 取出最多p_intCount条待显示的图像信息
        /// </summary>
        public List<clsRISImageInfo> m_mthImageInfoDequeueBatch(int p_intCount)
        {
            List<clsRISImageInfo> lstInfo = new List<clsRISImageInfo>();
            lock (m_queImageInfo)
            {
                while (m_queImageInfo.Count > 0 && lstInfo.Count < p_intCount) lstInfo.Add(m_queImageInfo.Dequeue());
            }
            return lstInfo;
        }

        public void m_mthClearImageInfoQueue()
        {
            lock (m_queImageInfo) m_queImageInfo.Clear();
        }

        public void m_mthSerializeImageInfo(clsRISImageInfo p_objInfo)
        {
            m_mthSerialize(p_objInfo);
        }

        public void m_mthSerializeLocationInfo(clsProbeLocation p_objLocation)
        {
            m_mthSerialize(p_objLocation);
        }

        private void m_mthSerialize(object p_objData)
        {
            try
            {
                lock (m_objFileLock)
                {
                    Directory.CreateDirectory(m_strFolder);
                    // The name is the current ticks padded to 19 digits, then a counter reduced to
                    // six digits (the 1000001st write gives 000001). Names made within one tick
                    // still differ, and names sort by creation time.
                    string strFile = Path.Combine(m_strFolder, string.Format("{0:D19}.{1:D6}", DateTime.Now.Ticks, ++m_lngFileNo % 1000000));
                    // The record is written under a .tmp name and renamed only when complete. The
                    // replay lists only *.dat, so it never reads a half-written file.
                    using (FileStream fs = new FileStream(strFile + ".tmp", FileMode.Create))
                    {
                        new BinaryFormatter().Serialize(fs, p_objData);
                    }
                    File.Move(strFile + ".tmp", strFile + ".dat");
                }
            }
            catch (Exception ex)
            {
                // A failed write is logged and not rethrown, and that record is not stored.
                new clsLogText().LogError("[DataStorage]" + ex.Message);
            }
        }

        /// <summary>
        /// 把待存数据依次写入数据库：图像信息（带分析结果的同时写病灶信息）、探头位置。写入失败的留待下次
        /// </summary>
        public void m_mthDeserializeData2DB()
        {
            string[] arrFiles;
            // The lock is held only while the files are listed. The slow database writes run
            // outside it, so serializing is not blocked meanwhile.
            lock (m_objFileLock)
            {
                if (!Directory.Exists(m_strFolder)) return;
                arrFiles = Directory.GetFiles(m_strFolder, "*.dat");
            }
            // Ordinal order of the tick-based names is creation order, so records reach the
            // database in the order they were stored.
            Array.Sort(arrFiles, StringComparer.Ordinal);
            // The manager is created only when the first image record turns up.
            clsImageFileManager objManager = null;
            foreach (string strFile in arrFiles)
            {
                try
                {
                    object objData;
                    using (FileStream fs = new FileStream(strFile, FileMode.Open, FileAccess.Read))
                    {
                        objData = new BinaryFormatter().Deserialize(fs);
                    }
                    // The value stays -1 for an object of any other type, so such a file is never
                    // deleted.
                    long lngRes = -1;
                    clsRISImageInfo objInfo = objData as clsRISImageInfo;
                    clsProbeLocation objLocation = objData as clsProbeLocation;
                    if (objInfo != null)
                    {
                        if (objManager == null) objManager = new clsImageFileManager();
                        lngRes = objManager.m_lngSaveImageInfoWithMacToDBEX(objInfo);
                        BUAnalysisResult result = objInfo.m_AIAnalysisResult;
                        // Lesions are written only for image type 1 with at least one lesion. The
                        // lesion result then replaces lngRes, so the file is deleted only if that
                        // second write succeeds as well.
                        if (lngRes > 0 && objInfo.m_intImageType == 1 && result.nLessionsCount > 0)
                        {
                            // 病灶信息: 有效区域 "r x y w h"，病灶 "CLS x y w h;"，数目为病灶数加有效区域
                            string strLesions = "";
                            for (int i = 0; i < result.nLessionsCount; i++)
                            {
                                Rect r = result.LessionRects[i];
                                strLesions += string.Format("{0} {1} {2} {3} {4};", clsUcl_ImageBoxBase.m_strLesionCode(result.LessionTypes[i]), r.x, r.y, r.w, r.h);
                            }
                            Rect c = result.rCropRect;
                            // The count includes the valid region. For example, two lesions give
                            // count 3, region "r x y w h" and lesions "CLS_MT x y w h;CLS_CT x y w
                            // h;".
                            lngRes = clsImageFileManager.m_lngSaveLesionInfoToDB(result.nLessionsCount + 1, objInfo.m_strReportID, objInfo.m_strFileName,
                                string.Format("r {0} {1} {2} {3}", c.x, c.y, c.w, c.h), strLesions);
                        }
                    }
                    else if (objLocation != null)
                    {
                        lngRes = clsImageFileManager.m_lngSaveProbeSituationToDB(objLocation.m_strReportID, objLocation.m_strImageUID,
                            objLocation.m_intX, objLocation.m_intY, objLocation.m_intMirrorType);
                    }
                    if (lngRes > 0)
                    {
                        // The delete takes the lock so it cannot race a concurrent listing or
                        // count.
                        lock (m_objFileLock) File.Delete(strFile);
                    }
                }
                catch (Exception ex)
                {
                    // A file that fails to read or save is logged and left in place, so the next
                    // call retries it.
                    new clsLogText().LogError("[DataStorage]" + strFile + " " + ex.Message);
                }
            }
        }
    }
}
