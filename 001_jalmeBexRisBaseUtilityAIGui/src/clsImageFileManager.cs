/*
 * Handles captured images and their lesion, BI-RADS, probe and video records on the client side.
 * Images are written into a folder tree under a local archive root and read back from local files
 * or, failing that, from the TCP file servers listed in SpecialSetting.xml. Almost all database
 * work goes through an Inf_clsFileService proxy that is created fresh for each call and passed the
 * global hospital ID. Static fields carry the current report, patient, last saved image path and
 * last loaded lesion record from one call to the next, so the order of calls matters:
 * m_lngGetLesionsInfoFromDB must load an image before m_lngUpateLesionInfo, and a WithMac save
 * supplies the file name that m_lngSaveAIInfoToDB uses. Most wrappers log failures and return
 * their starting code, which is -1 in the earlier methods and 0 in the later ones.
 */
namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Xml;
    using jalmeBex.Base.Gui;
    using jalmeBex.Base.Global.Data;
    using jalmeBex.Base.Global.Info;
    using jalmeBex.Base.ObjectGenerator;
    using jalmeBex.Pub.Utility;
    using jalmeBex.Ris.ValueObject;
    using StoreLib;

#pragma warning disable 618 
    /// <summary>
    /// Constructing an instance needs the XML config file. Most members are static and share the
    /// process-wide fields below, so every instance sees the same report, patient, image path and
    /// lesion state. Only the archive root, the server list, the cached MAC and serial values and
    /// the video frame count belong to one instance.
    /// </summary>
    public class clsImageFileManager
    {
        private List<string> m_lstFileServer = new List<string>();
        public Dictionary<string, int> m_dicLesionAfterPics = new Dictionary<string, int>();
        private int m_nPicsRecordVideo;
        /// <summary>
        /// Starting value only: the constructor overwrites it on both its success path and its
        /// failure path. Every root set there ends with a separator, so m_strGetDirPath and
        /// m_mthDeleteImage can append month folders straight onto it.
        /// </summary>
        private string m_strFilePath = @":\DcmImageArchive\";
        /// <summary>
        /// Lesion record of the image most recently matched by the five-argument
        /// m_lngGetLesionsInfoFromDB. m_lngUpateLesionInfo compares edits against its rectangle
        /// string and sends the record to the service. It stays null until some load finds a
        /// matching file name, and a load with no match leaves the previous record in place.
        /// </summary>
        private static clsImageLesionInfo m_clsLesionInfo = null;
        /// <summary>
        /// Fraction of the drive's total size used by m_mthClearDisc: when free space falls below
        /// 10% of the total, the whole archive folder is deleted.
        /// </summary>
        private const double m_fltMinPercent = 0.1;
        /// <summary>
        /// Minimum free space in bytes, 0x100000 = 1,048,576. m_mthClearDisc repeats this limit as
        /// a literal rather than reading the constant, so change both places together.
        /// </summary>
        private const int m_intMinFreeSpace = 0x100000;
        private string m_strMacAddress = string.Empty;
        private string m_strSerialID = string.Empty;
        /// <summary>
        /// Backing field of CurrentImageValidRegion. It starts empty, and only that property's
        /// setter writes it.
        /// </summary>
        private static string m_strImageValidRegion = "";
        /// <summary>
        /// Prefix for study UIDs; m_strGetStudyUID appends the acquisition time to it. The prefix
        /// is 20 characters and the time suffix is 15, so study UIDs are 35 characters long.
        /// </summary>
        private const string s_strStudyRoot = "1.2.276.0.7230010.3.";

        /// <summary>
        /// Builds "hospitalID*MAC*CPUID" on first read and caches it. A missing MAC or CPU ID
        /// becomes an empty segment: hospital H01 with no MAC and CPU ID X gives "H01**X". The two
        /// '*' separators keep the result from being blank, so it is built only once. If a lookup
        /// throws, the field stays empty, the error is logged and the next read tries again.
        /// </summary>
        public string StrSerialID
        {
            get
            {
                if (string.IsNullOrWhiteSpace(m_strSerialID))
                {
                    try
                    {
                        string strMac = BSCommonTool.GetMacAddress();
                        if (string.IsNullOrEmpty(strMac))
                        {
                            strMac = "";
                        }
                        string strCPUID = BSCommonTool.GetCPUID();
                        if (string.IsNullOrEmpty(strCPUID))
                        {
                            strCPUID = "";
                        }
                        // The hospital ID is read from global state at the moment of the first
                        // read; a hospital change later does not refresh the cached value.
                        m_strSerialID = string.Format("{0}*{1}*{2}", clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, strMac, strCPUID);
                    }
                    catch (Exception ex)
                    {
                        new clsLogText().LogError(string.Format("[GetMacAddressAndCPUID][Error]{0}", ex.Message));
                    }
                }
                return m_strSerialID;
            }
        }

        /// <summary>
        /// Caches the MAC address. An empty lookup result is stored as "" and, because it is blank,
        /// is looked up again on the next read; the same happens after a logged exception. Callers
        /// get "" rather than null in both cases.
        /// </summary>
        public string StrMacAddress
        {
            get
            {
                if (string.IsNullOrWhiteSpace(m_strMacAddress))
                {
                    try
                    {
                        string strMac = BSCommonTool.GetMacAddress();
                        if (string.IsNullOrEmpty(strMac))
                        {
                            m_strMacAddress = "";
                        }
                        else
                        {
                            m_strMacAddress = strMac;
                        }
                    }
                    catch (Exception ex)
                    {
                        clsLogText log = new clsLogText();
                        log.LogError(string.Format("[GetMacAddressAndCPUID][Error]{0}", ex.Message));
                        log.LogError(ex);
                    }
                }
                return m_strMacAddress;
            }
        }

        /// <summary>
        /// Queries WMI Win32_baseboard and returns the SerialNumber of the first object only, with
        /// leading and trailing dots trimmed; it returns "" when no object comes back. The value is
        /// not cached, so each read runs the query again. A null SerialNumber makes ToString throw
        /// to the caller, since there is no try here.
        /// </summary>
        public static string StrMotherBoardID
        {
            get
            {
                string strBoardID = "";
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_baseboard"))
                {
                    foreach (ManagementObject obj in searcher.Get())
                    {
                        strBoardID = obj["SerialNumber"].ToString();
                        strBoardID = strBoardID.Trim(new char[] { '.' });
                        break;
                    }
                }
                return strBoardID;
            }
        }

        /// <summary>
        /// Reads the ComputerName environment variable each time; returns null where that variable
        /// is not set.
        /// </summary>
        public static string StrPCName
        {
            get
            {
                return Environment.GetEnvironmentVariable("ComputerName");
            }
        }

        /// <summary>
        /// Loads the file server list, then sets the local archive root. The XML load is outside
        /// any try, so a missing or malformed XmlConfig\SpecialSetting.xml beside the executing
        /// assembly makes construction throw before the archive root is set.
        /// </summary>
        public clsImageFileManager()
        {
            new StringBuilder();
            string strXmlPath = Path.Combine(this.m_strGetStartupPath(), "XmlConfig", "SpecialSetting.xml");
            
            XmlDocument doc = new XmlDocument();
            // A null resolver keeps the load from fetching external DTDs or entities referenced by
            // the config file.
            doc.XmlResolver = null;
            doc.Load(strXmlPath);
            // Every ArchiveServers element counts, and the InnerText of each of its child nodes is
            // added whatever the child's tag is. Duplicates are kept, so a host listed twice is
            // tried twice in the server loops.
            XmlNodeList elemList = doc.GetElementsByTagName("ArchiveServers");
            for (int i = 0; i < elemList.Count; i++)
            {
                for (int j = 0; j < elemList[i].ChildNodes.Count; j++)
                {
                    this.m_lstFileServer.Add(elemList[i].ChildNodes[j].InnerText);
                }
            }
                    
            try
            {
                // The archive root is DcmImageArchive under the process's current directory, not
                // under the assembly folder used for the XML. It is created when missing and given
                // a trailing separator so folder names can be appended directly.
                string currPath = Path.Combine(System.IO.Directory.GetCurrentDirectory(), "DcmImageArchive");
                if (!System.IO.Directory.Exists(currPath))
                {
                    System.IO.Directory.CreateDirectory(currPath);
                }
                this.m_strFilePath = currPath + Path.DirectorySeparatorChar;
                if (string.IsNullOrEmpty(this.m_strFilePath)) 
                {
                    this.m_strFilePath = @"d:\DcmImageArchive\";
                }
            }
            catch
            {
                // Any failure while checking or creating the folder falls back to a fixed d: path.
                // That folder is not created here; Directory.CreateDirectory in m_strCreateDir
                // builds the whole chain when an image is first saved.
                this.m_strFilePath = @"d:\DcmImageArchive\";
            }
        }

        /// <summary>
        /// Asks the service for a report's image records of one modality. p_lstImage is set to null
        /// and not filled here; only the info list comes back. The report ID is also written to the
        /// static m_strReportID, which the AI save and patient-info methods read. Returns the
        /// service code, or -1 if the proxy or the call throws.
        /// </summary>
        public long m_lngGetImage(string p_strRecordID, string p_strModality, out List<Image> p_lstImage, out List<clsRISImageInfo> p_lstImageInfo)
        {
            m_strReportID = p_strRecordID;
            // -1 remains the result when creating the proxy or calling it throws; the exception is
            // logged and not rethrown, so callers must check the code.
            long num = -1L;
            p_lstImage = null;
            p_lstImageInfo = null;
            Inf_clsFileService service = null;
            try
            {
                service = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = service.m_lngGetReportImage(p_strRecordID, p_strModality, out p_lstImageInfo,
                   jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                // Setting the local to null only drops this method's reference; the proxy is not
                // closed or disposed here. The wrappers below repeat this pattern.
                if (service != null)
                {
                    service = null;
                }
            }
            return num;
        }

        /// <summary>
        /// Same request as the overload above without the image list. It likewise overwrites the
        /// shared m_strReportID before calling, even if the call then fails.
        /// </summary>
        public long m_lngGetImage(string p_strRecordID, string p_strModality, out List<clsRISImageInfo> p_lstImageInfo)
        {
            m_strReportID = p_strRecordID;
            long num = -1L;
            p_lstImageInfo = null;
            Inf_clsFileService service = null;
            try
            {
                service = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = service.m_lngGetReportImage(p_strRecordID, p_strModality, out p_lstImageInfo,
                   jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (service != null)
                {
                    service = null;
                }
            }
            return num;
        }
        /// <summary>
        /// Requests the report's image group instead of the plain image list. It sets m_strReportID
        /// first and returns -1 on failure, like the getters above.
        /// </summary>
        public long m_lngGetImageGroup(string p_strReportID, string p_strModality, out List<clsRISImageInfo> p_lstImageInfo)
        {
            m_strReportID = p_strReportID;
            long num = -1L;
            p_lstImageInfo = null;
            Inf_clsFileService service = null;
            try
            {
                service = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = service.m_lngGetReportImageGroup(p_strReportID, p_strModality, out p_lstImageInfo,
                   jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (service != null)
                {
                    service = null;
                }
            }
            return num;
        }
        /// <summary>
        /// Requests the print image list for a record. Unlike the other getters, it leaves
        /// m_strReportID unchanged.
        /// </summary>
        public long m_lngRecordImage(string p_strRecordID, string p_strModality, out List<clsRISImageInfo> p_lstImageInfo)
        {            
            long num = -1L;
            p_lstImageInfo = null;
            Inf_clsFileService service = null;
            try
            {
                service = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = service.m_lngGetPrintReportImage(p_strRecordID, p_strModality, out p_lstImageInfo,
                   jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (service != null)
                {
                    service = null;
                }
            }
            return num;
        }

        /// <summary>
        /// Adds one print record with count p_intNum. p_strSeqID is set by the service call; if the
        /// proxy or the call throws, it stays null and -1 is returned.
        /// </summary>
        public long m_lngAddPrintImageRecord(clsRISImageInfo p_objInfo, int p_intNum, out string p_strSeqID)
        {
            long num = -1L;
            p_strSeqID = null;
            Inf_clsFileService service = null;
            try
            {
                service = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = service.m_lngAddPrintImageRecord(p_objInfo, p_intNum, out p_strSeqID,
                   jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (service != null)
                {
                    service = null;
                }
            }
            return num;
        }

        /// <summary>
        /// Batch form of the print record insert. Both lists go to the service unchanged, and no
        /// length or pairing check is made here.
        /// </summary>
        public long m_lngAddPrintImageRecordBatch(List<clsRISImageInfo> p_lstObjInfo, List<int> p_lstIntNum)
        {
            long num = -1L;
            Inf_clsFileService service = null;
            try
            {
                service = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = service.m_lngAddPrintImageRecordBatch(p_lstObjInfo, p_lstIntNum,
                   jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (service != null)
                {
                    service = null;
                }
            }
            return num;
        }

        /// <summary>
        /// Sends an edited print record; returns the service code, or -1 when the call throws.
        /// </summary>
        public long m_lngEditPrintImageRecord(clsRISImageInfo p_objInfo)
        {
            long num = -1L;
            Inf_clsFileService service = null;
            try
            {
                service = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = service.m_lngEditPrintImageRecord(p_objInfo,
                   jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (service != null)
                {
                    service = null;
                }
            }
            return num;
        }

        /// <summary>
        /// Stores the lesion rectangles of one image. The file name is first cut so that it starts
        /// at DcmImageArchive: C:\app\DcmImageArchive\m\x.png becomes DcmImageArchive\m\x.png. This
        /// way a full local path and the stored key match on any client.
        /// </summary>
        public static long m_lngSaveLesionInfoToDB(int p_intRectCount, string p_strReportID, string p_strFileName
            , string p_strValidRect, string p_strLesionsRect)
        {
            long num = -1L;
            #region 图像的文件名截取成从DcmImageArchive开始的相对路径，否则在客户端没法加载
            string strBaseDir = "DcmImageArchive";

            // A null name, or one shorter than the marker, returns -1 before any service call. A
            // longer name without the marker gives IndexOf -1, and Substring(-1) then throws
            // outside the try, so that exception reaches the caller.
            if (p_strFileName == null || p_strFileName.Length < strBaseDir.Length)
            {
                return -1;
            }

            int nIndexof = p_strFileName.IndexOf(strBaseDir);
            p_strFileName = p_strFileName.Substring(nIndexof);
            #endregion

            Inf_clsFileService proxy = null;
            try
            {
                // Hospital ID, rectangle count and both rectangle strings go to the service as
                // given; their format is not checked here.
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                string strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                num = proxy.m_lngSaveLesionInfoToDB(p_intRectCount, p_strReportID, p_strFileName, p_strValidRect, p_strLesionsRect, strHospitalID);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngSaveLesionInfoToDB: 连接中间件 Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        /// <summary>
        /// Loads every lesion record of the report and keeps the one whose stored file name equals
        /// the trimmed name; if several match, the last one wins. The match is copied into the
        /// static m_clsLesionInfo that m_lngUpateLesionInfo compares against. With no match the
        /// outputs keep their defaults of 0 and empty strings, and the static keeps whatever it
        /// held before.
        /// </summary>
        public static long m_lngGetLesionsInfoFromDB(string p_strReportID, string p_strFileName, out int p_intRectCount, out string p_strValidRect, out string p_strLesionsRect)
        {
            long num = -1L;
            p_intRectCount = 0;
            p_strValidRect = string.Empty;
            p_strLesionsRect = string.Empty;
            #region
            // Trimmed the same way as in m_lngSaveLesionInfoToDB but without the length check: a
            // null name, or one lacking the marker, throws here outside the try.
            p_strFileName = p_strFileName.Substring(p_strFileName.IndexOf("DcmImageArchive"));
            #endregion
            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                string strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                List<clsImageLesionInfo> lstImageLesionInfo = new List<clsImageLesionInfo>();
                num = proxy.m_lngGetImageLesionInfo(strHospitalID, p_strReportID, out lstImageLesionInfo);
                // Only a return code of 1 reads the list. Any other code leaves the outputs at
                // their defaults but is still returned to the caller.
                if (num == 1)
                {
                    foreach (clsImageLesionInfo info in lstImageLesionInfo)
                    {
                        if (info.m_strFileName == p_strFileName)
                        {
                            p_intRectCount = info.m_intRectCount;
                            p_strValidRect = info.m_strValidRect;
                            p_strLesionsRect = info.m_strLesionsRect;
                            long fileID = info.m_lngFileID;
                            string currAge = info.m_strAge;
                            string currCheckDate = info.m_strCheckDate;
                            // A new record object is built from the matched row and the trimmed
                            // name, so the static never shares an instance with the list returned
                            // by the service.
                            m_clsLesionInfo = new clsImageLesionInfo(fileID, p_intRectCount, p_strLesionsRect, p_strFileName, strHospitalID,
                                p_strReportID, currAge, currCheckDate, p_strValidRect);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("1: m_lngGetLesionsInfoFromDB: 连接中间件Inf_clsFileService 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        /// <summary>
        /// Fetches the lesion category strings for the hospital. p_lstData stays null if the proxy
        /// or the call throws.
        /// </summary>
        public static long m_lngGetLesionCategoryFromDB(out List<string> p_lstData)
        {
            long num = -1L;
            p_lstData = null;
            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                string strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                num = proxy.m_lngGetLesionCategoryFromDB(strHospitalID, out p_lstData);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngGetLesionCategoryFromDB: 连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        /// <summary>
        /// Maps a class code to enumLesionType by CompareTo equality. An unknown code gives
        /// NoCategory, and so do CLS_NO and CLS_FP. Every test runs, but the codes are distinct, so
        /// at most one assignment happens: "CLS_LG" gives LymphNode and "CLS_XYZ" gives NoCategory.
        /// A null code throws at the first CompareTo.
        /// </summary>
        public static enumLesionType MappingLesionType(string p_strCls)
        {
            enumLesionType noCategory = enumLesionType.NoCategory;
            if (p_strCls.CompareTo("CLS_NO") == 0)
            {
                noCategory = enumLesionType.NoCategory;
            }
            if (p_strCls.CompareTo("CLS_MT") == 0)
            {
                noCategory = enumLesionType.Haematoma;
            }
            if (p_strCls.CompareTo("CLS_LG") == 0)
            {
                noCategory = enumLesionType.LymphNode;
            }
            if (p_strCls.CompareTo("CLS_BT") == 0)
            {
                noCategory = enumLesionType.Benign;
            }
            if (p_strCls.CompareTo("CLS_CT") == 0)
            {
                noCategory = enumLesionType.Cancerous;
            }
            if (p_strCls.CompareTo("CLS_HP") == 0)
            {
                noCategory = enumLesionType.HeiPoint;
            }
            if (p_strCls.CompareTo("CLS_DGKZ") == 0)
            {
                noCategory = enumLesionType.HLK;
            }
            if (p_strCls.CompareTo("CLS_XWXL") == 0)
            {
                noCategory = enumLesionType.RGT;
            }
            if (p_strCls.CompareTo("CLS_JJ") == 0)
            {
                noCategory = enumLesionType.GSR;
            }
            if (p_strCls.CompareTo("CLS_TP") == 0)
            {
                noCategory = enumLesionType.WhiteSpot;
            }
            if (p_strCls.CompareTo("CLS_FP") == 0)
            {
                noCategory = enumLesionType.NoCategory;
            }

            // Codes with a NO_ prefix have their own values; CLS_NO_FP gives NOFP, unlike CLS_FP
            // above, which gives NoCategory.
            if (p_strCls.CompareTo("CLS_NO_RIB") == 0) { noCategory = enumLesionType.NORIB; }
            if (p_strCls.CompareTo("CLS_NO_FAT") == 0) { noCategory = enumLesionType.NOFAT; }
            if (p_strCls.CompareTo("CLS_NO_GLD") == 0) { noCategory = enumLesionType.NOGLD; }
            if (p_strCls.CompareTo("CLS_NO_MCL") == 0) { noCategory = enumLesionType.NOMCL; }
            if (p_strCls.CompareTo("CLS_NO_SPM") == 0) { noCategory = enumLesionType.NOSPM; }
            if (p_strCls.CompareTo("CLS_NO_ATN") == 0) { noCategory = enumLesionType.NOATN; }
            if (p_strCls.CompareTo("CLS_NO_FP") == 0) { noCategory = enumLesionType.NOFP; }
            if (p_strCls.CompareTo("CLS_BV") == 0) { noCategory = enumLesionType.BV; }
            if (p_strCls.CompareTo("CLS_GLDZS") == 0) { noCategory = enumLesionType.GLDZS; }
            if (p_strCls.CompareTo("CLS_NO_ZSGLD") == 0) { noCategory = enumLesionType.NOZSGLD; }

            if (p_strCls.CompareTo("CLS_NO_APGLD") == 0) { noCategory = enumLesionType.NOAPGLD; }
            if (p_strCls.CompareTo("CLS_NO_THYROID") == 0) { noCategory = enumLesionType.NOTHYROID; }
            if (p_strCls.CompareTo("CLS_NO_TESTIS") == 0) { noCategory = enumLesionType.NOTESTIS; }
            if (p_strCls.CompareTo("CLS_NO_FETUS") == 0) { noCategory = enumLesionType.NOFETUS; }
            if (p_strCls.CompareTo("CLS_YX") == 0) { noCategory = enumLesionType.YX; }
            if (p_strCls.CompareTo("CLS_NO_BH") == 0) { noCategory = enumLesionType.NOBH; }
            return noCategory;
        }

        /// <summary>
        /// Sends one edited lesion to the service. It compares the new rectangle string with the
        /// one in m_clsLesionInfo, so the five-argument m_lngGetLesionsInfoFromDB must have loaded
        /// this image first. If the static is still null, the dereference throws inside the try and
        /// the method logs the error and returns -1. It returns 0 when nothing changed or the
        /// number of entries differs, otherwise the service code.
        /// </summary>
        public static long m_lngUpateLesionInfo(string p_strLesionsRect, string p_strFileName, string p_strReportID)
        {
            long num = -1L;
            #region
            // Same trim as the lesion loader. A name without the marker throws here, outside the
            // try.
            p_strFileName = p_strFileName.Substring(p_strFileName.IndexOf("DcmImageArchive"));
            #endregion
            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                String strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                List<clsLesionDetail> lstLesionDetail = new List<clsLesionDetail>();
                List<clsLesionDetail> lstLesionDetailU = new List<clsLesionDetail>();

                string new_lesion = p_strLesionsRect;
                string old_lesion = m_clsLesionInfo.m_strLesionsRect;

                // Identical strings mean no edit: 0 is returned with no service call, which
                // callers can tell apart from the -1 failure code.
                if (new_lesion == old_lesion) { return 0; }
                // Entries are separated by ';'. Each entry holds space-separated fields that the
                // parsing below reads as class code, left, top, right, bottom.
                string[] arrnew = new_lesion.Split(new char[] { ';' });
                string[] arrold = old_lesion.Split(new char[] { ';' });

                int lenNew = arrnew.Length;
                int lenOld = arrold.Length;
                // Only edits that keep the same number of entries are compared; adding or removing
                // a lesion returns 0 without a service call.
                if (lenNew != lenOld || lenNew == 0)
                {
                    return 0;
                }

                int index = 0;
                Dictionary<string, string> dic = new Dictionary<string, string>(lenNew);
                // Walks both arrays together and stops at the first index that differs, so one
                // call records at most one changed lesion. Equal counts with unequal strings
                // guarantee that one such index exists. Example: old "CLS_BT 10 20 30 40;CLS_CT 5
                // 5 9 9" and new "CLS_BT 10 20 30 40;CLS_MT 6 5 9 9" differ first at index 1.
                for (; index < lenNew; index++)
                {
                    string strNew = arrnew[index];
                    string strOld = arrold[index];
                    if (strNew != strOld)
                    {
                        // The new text is the key, so it maps to the old text; the lesion is found
                        // by its stored (old) coordinates, the new ones are written.
                        dic.Add(strNew, strOld);
                        break;
                    }
                }
                foreach (var item in dic)
                {
                    string reportid = m_clsLesionInfo.m_strReportID;
                    string checkdate = m_clsLesionInfo.m_strCheckDate;
                    long fileid = m_clsLesionInfo.m_lngFileID;
                    long lesionid = 0L;    //根据文件ID和病灶坐标可以确定唯一病灶ID
                    int left = 0, top = 0, right = 0, bottom = 0;
                    string strKey = item.Key;
                    string strValue = item.Value;

                    string[] arrNew = strKey.Split(new char[] { ' ' });
                    string[] arrOld = strValue.Split(new char[] { ' ' });
                    // The rectangle comes from the new entry. A non-numeric field, or an entry
                    // with fewer than five fields, throws here; the catch logs it and the method
                    // returns -1.
                    left = int.Parse(arrNew[1]);
                    top = int.Parse(arrNew[2]);
                    right = int.Parse(arrNew[3]);
                    bottom = int.Parse(arrNew[4]);

                    //根据文件ID和病灶坐标: 查找病灶ID
                    proxy.m_lngGetLesionIDWithLesionInfo(fileid, int.Parse(arrOld[1]), int.Parse(arrOld[2]), out lesionid);

                    // Both detail rows carry the same lesion ID and the new coordinates; only
                    // their class differs. In the example, the first row is Haematoma at 6 5 9 9
                    // and the second is Cancerous at that same 6 5 9 9.
                    enumLesionType enmNewType = MappingLesionType(arrNew[0]);
                    clsLesionDetail objNewDetail = new clsLesionDetail(fileid, lesionid, enmNewType, left, top, right, bottom, strHospitalID, reportid, checkdate);
                    lstLesionDetail.Add(objNewDetail);

                    enumLesionType enmOldType = MappingLesionType(arrOld[0]);
                    clsLesionDetail objOldDetail = new clsLesionDetail(fileid, lesionid, enmOldType, left, top, right, bottom, strHospitalID, reportid, checkdate);
                    lstLesionDetailU.Add(objOldDetail);
                }

                // The employee ID (EMPID), not the employee number, identifies the editor for the
                // service.
                string strEmpID = clsGlobalValueTool.m_ObjGlobalEmployee.m_strEMPID_CHR;

                // The full new string is sent with the static record, and the static is not
                // updated here. A second edit in the same session is therefore compared against
                // the originally loaded string, not against this one.
                num = proxy.m_lngUpdateLesionInfo(strEmpID, p_strLesionsRect, m_clsLesionInfo, lstLesionDetail, lstLesionDetailU);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngUpdateLesionInfo: 连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        /// <summary>
        /// Reads the AI enable flag and valid-rectangle string for the hospital. Both outputs
        /// default to 0 and empty and stay that way if the call throws.
        /// </summary>
        public static long m_lngGetAIParamFromDB(out int p_intEnable, out string p_strValidRect)
        {
            long num = -1L;
            p_intEnable = 0;
            p_strValidRect = string.Empty;
            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                string strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                num = proxy.m_lngGetAIParamFromDB(strHospitalID, out p_intEnable, out p_strValidRect);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngGetAIParamFromDB: 连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        /// <summary>
        /// Stores the two checkbox strings for the hospital exactly as given; returns -1 on
        /// failure.
        /// </summary>
        public static long m_lngSaveCheckboxStatusToDB(string p_strCOI, string p_strFilter)
        {
            long num = -1L;
            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                string strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                num = proxy.m_lngSaveCheckboxStatusToDB(p_strCOI, p_strFilter, strHospitalID);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngSaveCheckboxStatusToDB: 连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        /// <summary>
        /// Counterpart of the save above. Both outputs default to empty strings, so a failed read
        /// looks the same as blank settings unless the code is checked.
        /// </summary>
        public static long m_lngGetCheckboxStatusFromDB(out string p_strCOI, out string p_strFilter)
        {
            long num = -1L;
            p_strCOI = string.Empty;
            p_strFilter = string.Empty;
            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                string strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                num = proxy.m_lngGetCheckboxStatusFromDB(strHospitalID, out p_strCOI, out p_strFilter);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngGetCheckboxStatusFromDB: 连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        /// <summary>
        /// Stores AI result text for the current image. The image name comes from the static set by
        /// the last m_objSaveImageInfoWithMac or EX write, and m_mthPassIDsToAIForSaveAnalysisInfo
        /// clears it. A blank hospital ID returns -1 before anything else runs.
        /// </summary>
        public static long m_lngSaveAIInfoToDB(string p_strFileSign, string p_strAIInfo)
        {
            long num = -1L;
            string hoispitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
            if (string.IsNullOrWhiteSpace(hoispitalID))
            {
                return num;
            }

            #region
            string strNothing = string.Empty;
            string p_strFileName = m_mthGetImageNamesakeTxt(ref strNothing);
            // With no saved image, a key is built from hospital, report, patient and sign: H1, R9,
            // P3 and S give 1.H1.R9.P3.S_Type_NONE. Report and patient come from the shared
            // statics, so they are whatever was set last.
            if (string.IsNullOrWhiteSpace(p_strFileName))
            {
                p_strFileName = string.Format(@"1.{0}.{1}.{2}.{3}_Type_NONE", hoispitalID, m_strReportID, m_strPatientID, p_strFileSign);
            }
            else
            {
                // A stored name without the DcmImageArchive marker makes this Substring throw, and
                // this line is outside the try.
                p_strFileName = p_strFileName.Substring(p_strFileName.IndexOf("DcmImageArchive"));
                // Names containing .2.png are the 100×100 copies that the WithMac saves write for
                // paths with .2.; no AI record is stored for them, and -1 is returned.
                if (p_strFileName.Contains(".2.png"))
                {
                    return num;
                }
            }
            #endregion
            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = proxy.m_lngSaveAIInfoToDB(p_strAIInfo, p_strFileName, m_strReportID, hoispitalID);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngSaveAIInfoToDB: 连接中间件 Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        /// <summary>
        /// Folder of the executing assembly; the constructor uses it only to find the XmlConfig
        /// folder.
        /// </summary>
        private string m_strGetStartupPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Returns file-name-to-rectangle pairs for a report. IDs that are null or shorter than six
        /// characters return -1 with a null dictionary. The dictionary is built only when the
        /// service returns 1 and both lists are non-null and equal in length; otherwise it stays
        /// null while the code is still returned.
        /// </summary>
        public static long m_lngGetLesionsInfoFromDB(string p_strReportID, out Dictionary<string, string> p_dicFileName_LesionsRect)
        {
            long num = -1L;
            p_dicFileName_LesionsRect = null;
            if (p_strReportID == null) { return num; }
            if (p_strReportID.Length < 6) { return num; }

            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                string strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                List<string> lstFileName = new List<string>();
                List<string> lstLesionRect = new List<string>();
                num = proxy.m_lngGetLesionsInfoFromDB(p_strReportID, strHospitalID, out lstFileName, out lstLesionRect);
                if (num == 1 && lstFileName != null && lstLesionRect != null && lstFileName.Count == lstLesionRect.Count)
                {
                    p_dicFileName_LesionsRect = new Dictionary<string, string>(lstFileName.Count);
                    for (int index = 0; index < lstFileName.Count; index++)
                    {
                        // A repeated file name makes Add throw. The catch logs it and the method
                        // returns 1 with the dictionary filled up to that entry.
                        p_dicFileName_LesionsRect.Add(lstFileName[index], lstLesionRect[index]);
                    }
                }
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("2: m_lngGetLesionsInfoFromDB: 连接中间件Inf_clsFileService 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        /// <summary>
        /// Fetches the raw lesion table for a report, with the same null and six-character checks
        /// as above; the table stays null on failure.
        /// </summary>
        public static long m_lngGetReportLesion(string p_strReportID, out System.Data.DataTable dataTable)
        {
            long num = -1L;
            dataTable = null;

            if (p_strReportID == null) { return num; }
            if (p_strReportID.Length < 6) { return num; }

            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                string strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                List<string> lstFileName = new List<string>();
                List<string> lstLesionRect = new List<string>();
                num = proxy.m_lngGetReportLesion(strHospitalID, p_strReportID, out dataTable);

            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("2: m_lngGetLesionsInfoFromDB: 连接中间件Inf_clsFileService 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        /// <summary>
        /// Same query, flattened into two parallel lists in which index i of lesions and of
        /// filenames comes from the same row. The lists are created only when the code is positive.
        /// Failures are logged under the m_lngGetLesionsInfoFromDB tag.
        /// </summary>
        public static long m_lngGetReportLesion(string p_strReportID, out List<String> lesions , out List<String> filenames)
        {
            long num = -1L;
            lesions = null;
            filenames = null;

            if (p_strReportID == null) { return num; }
            if (p_strReportID.Length < 6) { return num; }

            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                string strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                List<string> lstFileName = new List<string>();
                List<string> lstLesionRect = new List<string>();
                System.Data.DataTable dataTable = null;
                num = proxy.m_lngGetReportLesion(strHospitalID, p_strReportID, out dataTable);
                if (num > 0)
                {
                    lesions = new List<String>();
                    filenames = new List<String>();

                    foreach (System.Data.DataRow row in dataTable.Rows)
                    {    
                        // A DBNull cell becomes "", so both lists keep one entry per row even when
                        // a column is empty.
                        lesions.Add((row["lesionsrect_vchr"] == DBNull.Value ? "" : row["lesionsrect_vchr"].ToString()));
                        filenames.Add((row["filename_vchr"] == DBNull.Value ? "" : row["filename_vchr"].ToString()));
                    }
                }
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("2: m_lngGetLesionsInfoFromDB: 连接中间件Inf_clsFileService 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;

        }
        /// <summary>
        /// Fetches a per-file type map for the report. A null report ID returns -1 with a null map,
        /// and an empty ID is passed on to the service.
        /// </summary>
        public static long m_lngGetPositiveStatus(string p_strReportID, out Dictionary<string, int> p_dicFile_Type)
        {
            long num = -1L;
            p_dicFile_Type = null;
            if (p_strReportID == null) { return num; }

            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                string strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                num = proxy.m_lngGetPositiveStatus(p_strReportID, strHospitalID, out p_dicFile_Type);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngGetPositiveStatus: 连接中间件 Inf_clsFileService 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        /// <summary>
        /// Four output lists come straight from the service for the hospital. They stay null when
        /// the proxy or the call throws.
        /// </summary>
        public static long m_lngGetBUImageValidRegion(out List<int> p_lstDeviceID, out List<int> p_lstImageLevel,
            out List<string> p_lstValidRect, out List<string> p_lstDeviceName)
        {
            long num = -1L;
            p_lstDeviceID = null;
            p_lstImageLevel = null;
            p_lstValidRect = null;
            p_lstDeviceName = null;
            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                String strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                num = proxy.m_lngGetBUImageValidRegion(strHospitalID, out p_lstDeviceID, out p_lstImageLevel, out p_lstValidRect, out p_lstDeviceName);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngGetBUImageValidRegion: 连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        /// <summary>
        /// Process-wide valid region string that callers set and read. m_lngGetBUImageValidRegion
        /// does not write it.
        /// </summary>
        public static string CurrentImageValidRegion
        {
            get
            {
                return m_strImageValidRegion;
            }
            set
            {
                m_strImageValidRegion = value;
            }
        }
        /// <summary>
        /// Reads the stored device ID for the hospital; it defaults to 0 and stays 0 on failure.
        /// </summary>
        public static long m_lngGetSelectedFlags(out int p_intDeviceID)
        {
            long num = -1L;
            p_intDeviceID = 0;
            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                String strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                num = proxy.m_lngGetSelectedFlags(strHospitalID, out p_intDeviceID);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngGetSelectedFlags: 连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }
        /// <summary>
        /// Stores the selected device ID for the hospital; returns -1 when the call throws.
        /// </summary>
        public static long m_lngUpdateSelectedFlags(int p_intDeviceID)
        {
            long num = -1L;
            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                String strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                num = proxy.m_lngUpdateSelectedFlags(strHospitalID, p_intDeviceID);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngUpdateSelectedFlags: 连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }
        /// <summary>
        /// Sets the output to 20 before the call, so callers get 20 if the proxy or the call
        /// throws. This default is separate from SelectedEquivalent, which also starts at 20 but is
        /// not changed here.
        /// </summary>
        public static long m_lngGetEquivalentFromDB(out float p_flEquivalent)
        {
            long num = -1L;
            p_flEquivalent = 20f;
            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                String strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                num = proxy.m_lngGetEquivalentFromDB(strHospitalID, out p_flEquivalent);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngGetEquivalentFromDB: 连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        /// <summary>
        /// Process-wide value behind SelectedEquivalent; nothing in this class assigns it apart
        /// from that property.
        /// </summary>
        private static double m_dynamicEquivalent = 20.0;
        public static double SelectedEquivalent
        {
            get
            {
                return m_dynamicEquivalent;
            }
            set
            {
                m_dynamicEquivalent = value;
            }
        }

        #region public properties
        /// <summary>
        /// Full path of the last image written by m_objSaveImageInfoWithMac or its EX variant.
        /// m_mthPassIDsToAIForSaveAnalysisInfo resets it to empty.
        /// </summary>
        private static string m_strImageFileName = string.Empty;
        /// <summary>
        /// Returns the stored image path and hands back the same path with every .png replaced by
        /// .txt, so a\b.png gives a\b.txt. An empty stored path gives empty strings for both.
        /// </summary>
        public static string m_mthGetImageNamesakeTxt(ref string p_strTxtFileName)
        {
            string strTxtFileName = m_strImageFileName;
            p_strTxtFileName = strTxtFileName.Replace(".png", ".txt");
            return m_strImageFileName;
        }
        /// <summary>
        /// Process-wide left/right flag for the current image, stored as given with no range check.
        /// </summary>
        private static int m_intFlagLOrR = 0;
        public static int CurrentImageLRFlags
        {
            get
            {
                return m_intFlagLOrR;
            }
            set
            {
                m_intFlagLOrR = value;
            }
        }

        /// <summary>
        /// Report ID shared by the instance getters and the image saves, which overwrite it.
        /// m_lngSaveAIInfoToDB and m_mthGetPatientInfo4Image read whichever value was written last.
        /// </summary>
        private static string m_strReportID = string.Empty;
        public static string m_mthGetReportID()
        {
            return m_strReportID;
        }

        private static string m_strPatientID = string.Empty;
        /// <summary>
        /// Sets report and patient for the next AI save and clears the image name. Until a new
        /// WithMac write, m_lngSaveAIInfoToDB therefore builds its synthetic key.
        /// </summary>
        public static void m_mthPassIDsToAIForSaveAnalysisInfo(string p_strReportID, string p_strPatientID)
        {
            m_strReportID = p_strReportID;
            m_strPatientID = p_strPatientID;
            m_strImageFileName = string.Empty;
        }

        /// <summary>
        /// Passes the file path and hospital ID to MedAnalysis_SDK.FilterImage and returns its
        /// result unchanged. There is no exception handling, so SDK errors reach the caller.
        /// </summary>
        public static int FilterImage(string strFile)
        {
            String strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
            return MedAnalysis_SDK.FilterImage(strFile, strHospitalID);

        }

        /// <summary>
        /// A null or empty report ID returns -1 without a call; otherwise remark and type are sent
        /// with the hospital ID.
        /// </summary>
        public static long m_mthSaveAnalysisStatusIntoDB(string p_strReportID, string p_strRemark, int type)
        {
            long num = -1;
            if (string.IsNullOrEmpty(p_strReportID))
            {
                return num;
            }
            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                String strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                num = proxy.m_lngSaveAnalysisStatusIntoDB(p_strReportID, strHospitalID, p_strRemark, type);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngSaveAnalysisStatusIntoDB: 连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

#endregion
        // AI识别报告单标记医生是否有权限的标识
        public static bool m_blnIsAllowTag = true;
        /// <summary>
        /// Both role flags start true and change only in m_mthCheckUserRoleForAI, so they stay true
        /// until that method has run against an employee with roles.
        /// </summary>
        public static bool m_blnIsAIReview = true;

        /// <summary>
        /// Sets the two flags from the current employee's roles by matching a substring in each
        /// role name; one matching role is enough for true. If the employee has no roles, it logs
        /// and returns early, leaving both flags as they were.
        /// </summary>
        public static void m_mthCheckUserRoleForAI()
        {
            #region 判断当前用户是否含有乳腺AI标注角色
            if (clsGlobalValueTool.m_ObjGlobalEmployee.m_objRole == null || clsGlobalValueTool.m_ObjGlobalEmployee.m_objRole.Length < 1)
            {
                new clsLogText().LogError(string.Format("当前用户角色为空, 请配置"));
                return;
            }
            List<clsGlobalRoleVO> lstRoleVO = clsGlobalValueTool.m_ObjGlobalEmployee.m_objRole.AsEnumerable().Where(p => p.m_strNAME_VCHR.Contains("乳腺AI标注")).ToList();
            if (lstRoleVO.Count <= 0)
            {
                m_blnIsAllowTag = false;
            }
            else
            {
                m_blnIsAllowTag = true;
            }
            #endregion

            #region 判断当前用户是否含有乳腺AI审核角色
            // Checked independently of the first flag, so a user can have tagging without review,
            // or review without tagging.
            List<clsGlobalRoleVO> lstAIReviewVO = clsGlobalValueTool.m_ObjGlobalEmployee.m_objRole.AsEnumerable().Where(p => p.m_strNAME_VCHR.Contains("乳腺AI审核")).ToList();
            if (lstAIReviewVO.Count <= 0)
            {
                m_blnIsAIReview = false;
            }
            else
            {
                m_blnIsAIReview = true;
            }
            #endregion
        }


        #region 给AI窗口传递检查信息
        /// <summary>
        /// Patient name shared with the AI window through the two methods below.
        /// </summary>
        private static string m_strPatientName = string.Empty;
        /// <summary>
        /// Copies the shared report, patient and name into the caller's variables. The hospital ID
        /// is read from global state at each call, not stored.
        /// </summary>
        public static void m_mthGetPatientInfo4Image(ref string strPatientName, ref string strReportID, ref string strPatientID, ref string strHospitalID)
        {
            strPatientName = m_strPatientName;
            strReportID = m_strReportID;
            strPatientID = m_strPatientID;
            strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
        }

       /// <summary>
       /// Sets the values read by m_mthGetPatientInfo4Image. Unlike
       /// m_mthPassIDsToAIForSaveAnalysisInfo, it keeps the last image file name.
       /// </summary>
       public static void m_mthSetPatientInfo4Image(String strPatientName, String strReportID, String strPatientID)
        {
            m_strPatientName = strPatientName;
            m_strReportID = strReportID;
            m_strPatientID = strPatientID;
        }

        /// <summary>
        /// Saves an image into the dated archive tree and registers it with the service. It first
        /// runs m_mthClearDisc, which may delete the whole archive. With no old path, the image is
        /// copied into a new Bitmap, the original is disposed and the copy is written as PNG.
        /// Otherwise the old file is copied with its own extension and p_objImage is left
        /// untouched. Only IOException is caught, so other errors, including service errors, reach
        /// the caller.
        /// </summary>
        public jalmeBex.Ris.ValueObject.clsRISImageInfo m_objSaveImage(string strOldPathName, string p_strReportID, string p_strPatientID, string p_strModality, DateTime p_dtmAcquisition, Image p_objImage, out string p_strThumbImgFileName, int p_intCaptureType)
        {
            string path = string.Empty;
            string p_strUID = string.Empty;
            p_strThumbImgFileName = null;
            jalmeBex.Ris.ValueObject.clsRISImageInfo info = null;
            try
            {
                // Runs before the folders are created, so a wipe triggered here cannot remove the
                // file about to be written.
                this.m_mthClearDisc();
                path = this.m_strCreateDir(p_strPatientID, p_strModality, p_dtmAcquisition);
                p_strUID = this.m_strGetImageUID(path);
                path = path + p_strUID;
                if (string.IsNullOrEmpty(strOldPathName))
                {
                    // The image is copied before the caller's object is disposed; the caller's
                    // Image cannot be used after this call returns.
                    Bitmap image = new Bitmap(p_objImage);
                    p_objImage.Dispose();
                    path = path + ".png";
                    image.Save(path,ImageFormat.Png);
                }
                else 
                {
                    
                    // The extension is taken from the last '.', so old.jpg gives .jpg. A name with
                    // no dot gives -1, and Substring then throws ArgumentOutOfRangeException,
                    // which the IOException catch does not handle.
                    int i = strOldPathName.LastIndexOf('.');
                    string suffix = strOldPathName.Substring(i);

                    path = path + suffix;

                    File.Copy(strOldPathName, path, true);
                }

                // The output name is the full-size file path in both branches.
                p_strThumbImgFileName = path;
                info = new jalmeBex.Ris.ValueObject.clsRISImageInfo();
                info.m_strReportID = p_strReportID;
                info.m_strImageUID = p_strUID;
                info.m_strModality = p_strModality;
                info.m_strFileName = path;
                info.m_intCaptureType = p_intCaptureType;
                // The service result is ignored, so a returned info object does not show whether
                // the record was stored.
                Inf_clsFileService service = clsServiceProxyFactory.Create<Inf_clsFileService>();
                service.m_lngSaveReportImage(info,
                   jalmeBex.Base.Global.Info.clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (IOException ex)
            {
                new clsLogText().LogError("磁盘IO错误" + Environment.NewLine + ex.Message);
            }
            return info;
        }

        /// <summary>
        /// Writes the image as PNG under the archive tree but does not register it; callers pass
        /// the result to m_lngSaveImageInfoToDB. It returns two separate objects with the same
        /// fields, both stamped with StrSerialID. No disk cleanup runs first. Any exception is
        /// logged, and the objects built up to that point are returned.
        /// </summary>
        public jalmeBex.Ris.ValueObject.clsRISImageInfo m_objSaveImageInfo(string p_strReportID, string p_strPatientID, string p_strModality,
        DateTime p_dtmAcquisition, Image p_objImage, out string p_strFileName, out jalmeBex.Ris.ValueObject.clsRISImageInfo p_objInfo, int p_intCaptureType)
        {
            string path = string.Empty;
            string p_strUID = string.Empty;
            p_strFileName = null;
            jalmeBex.Ris.ValueObject.clsRISImageInfo info = null;
            p_objInfo = null;
            try
            {
                path = this.m_strCreateDir(p_strPatientID, p_strModality, p_dtmAcquisition);
                p_strUID = this.m_strGetImageUID(path);
                path = path + p_strUID;
                path = path + ".png";
                // The caller's image is disposed once copied, as in m_objSaveImage.
                Bitmap image = new Bitmap(p_objImage);
                p_objImage.Dispose();
                image.Save(path,ImageFormat.Png);
                p_strFileName = path;
                info = new jalmeBex.Ris.ValueObject.clsRISImageInfo();
                info.m_strReportID = p_strReportID;
                info.m_strImageUID = p_strUID;
                info.m_strModality = p_strModality;
                info.m_strFileName = path;
                info.m_intCaptureType = p_intCaptureType;
                info.m_strPCSerialID = StrSerialID;

                p_objInfo = new clsRISImageInfo();
                p_objInfo.m_strReportID = p_strReportID;
                p_objInfo.m_strImageUID = p_strUID;
                p_objInfo.m_strModality = p_strModality;
                p_objInfo.m_strFileName = path;
                p_objInfo.m_intCaptureType = p_intCaptureType;
                p_objInfo.m_strPCSerialID = StrSerialID;
            }
            catch (Exception exception)
            {
                new clsLogText().LogError("[SaveImageInfo]" + Environment.NewLine + exception.Message);
            }
            return info;
        }

        /// <summary>
        /// Registers one info object with the service; returns -1 when the proxy or the call
        /// throws.
        /// </summary>
        public long m_lngSaveImageInfoToDB(jalmeBex.Ris.ValueObject.clsRISImageInfo p_objInfo)
        {
            long num = -1L;
            try
            {
                Inf_clsFileService service = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = service.m_lngSaveReportImageToDB(p_objInfo, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError("[SaveImageInfoToDB]" + exception.Message);
            }
            return num;
        }

        /// <summary>
        /// List form of the registration above; the list goes to the service unchanged.
        /// </summary>
        public long m_lngSaveImageInfoListToDB(List<clsRISImageInfo> p_lstInfo)
        {
            long num = -1L;
            try
            {
                Inf_clsFileService service = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = service.m_lngSaveReportImageList(p_lstInfo, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError("[SaveImageInfoListToDB]" + exception.Message);
            }
            return num;
        }


        // 保存 AI 识别类型编号、图像类型编号和 所在钼靶机器的编号
        public jalmeBex.Ris.ValueObject.clsRISImageInfo m_objSaveImageInfoWithMac(string p_strReportID, string p_strPatientID, string p_strModality,
DateTime p_dtmAcquisition, Image p_objImage, out string p_strFileName, out jalmeBex.Ris.ValueObject.clsRISImageInfo p_objInfo, int p_intCaptureType,
string p_strSign, int p_intType)
        {
            // Path and UID come from FileSystem.m_mthCreateImagePath, built from report, patient,
            // modality, time, sign and type. If the file already exists and no image is given, it
            // is reused and nothing is written. If no file exists and the image is null, new
            // Bitmap(null) throws; the error is logged and null is returned.
            string strImageFullPath = string.Empty;
            string p_strUID = string.Empty;
            p_strFileName = null;
            jalmeBex.Ris.ValueObject.clsRISImageInfo info = null;
            p_objInfo = null;
            try
            {
                strImageFullPath = FileSystem.m_mthCreateImagePath(p_strReportID, p_strPatientID, p_strModality, p_dtmAcquisition, p_strSign, p_intType, out p_strUID);

                // In the reuse branch the static image name and report ID are not updated, so a
                // later m_lngSaveAIInfoToDB still refers to the previously written file.
                if (File.Exists(strImageFullPath) && p_objImage == null)
                {
                    p_strFileName = strImageFullPath;
                }
                else
                {
                    Bitmap image = new Bitmap(p_objImage);
                    p_objImage.Dispose();
                    // Paths containing .2. get a 100×100 copy drawn from the whole source without
                    // keeping the aspect ratio: an 800×600 image shrinks 8 times horizontally and
                    // 6 times vertically. m_lngSaveAIInfoToDB skips these files.
                    if (strImageFullPath.Contains(".2."))
                    {
                        Bitmap bmp = new Bitmap(100, 100);
                        using (Graphics graphics = Graphics.FromImage(bmp))
                        {
                            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            graphics.SmoothingMode = SmoothingMode.HighQuality;
                            graphics.DrawImage(image, new Rectangle(0, 0, bmp.Width, bmp.Height), new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                        }
                        bmp.Save(strImageFullPath, ImageFormat.Png);
                    }
                    else
                    {
                        image.Save(strImageFullPath, ImageFormat.Png);
                    }

                    p_strFileName = strImageFullPath;

                    // Records this file and report for m_lngSaveAIInfoToDB, which builds its key
                    // from them.
                    m_strImageFileName = strImageFullPath;
                    m_strReportID = p_strReportID;
                }
                
                info = new clsRISImageInfo();
                info.m_strReportID = p_strReportID;
                info.m_strImageUID = p_strUID;
                info.m_strModality = p_strModality;
                info.m_strFileName = strImageFullPath;
                info.m_intCaptureType = p_intCaptureType;
                // Here the PC serial field gets the MAC address rather than StrSerialID as in
                // m_objSaveImageInfo, and the date field gets the sign string.
                info.m_strPCSerialID = StrMacAddress;
                info.m_strDateUTC = p_strSign;
                info.m_intImageType = p_intType;

                p_objInfo = new clsRISImageInfo();
                p_objInfo.m_strReportID = p_strReportID;
                p_objInfo.m_strImageUID = p_strUID;
                p_objInfo.m_strModality = p_strModality;
                p_objInfo.m_strFileName = strImageFullPath;
                p_objInfo.m_intCaptureType = p_intCaptureType;
                p_objInfo.m_strPCSerialID = StrMacAddress;
                p_objInfo.m_strDateUTC = p_strSign;
                p_objInfo.m_intImageType = p_intType;
            }
            catch (Exception exception)
            {
                new clsLogText().LogError("[SaveImageInfo]" + Environment.NewLine + exception.Message);
            }
            return info;
        }


        // 保存所有图片，不过滤不予分析的类型
        public jalmeBex.Ris.ValueObject.clsRISImageInfo m_objSaveImageInfoWithMacEX(string p_strReportID, string p_strPatientID, string p_strModality,
DateTime p_dtmAcquisition, Image p_objImage, out string p_strFileName, out jalmeBex.Ris.ValueObject.clsRISImageInfo p_objInfo, int p_intCaptureType,
string p_strSign, int p_intType, BUAnalysisResult p_BUAnalysisResult)
        {
            // Same save as m_objSaveImageInfoWithMac, with two additions: the analysis result is
            // set on both info objects, and the folder of the saved path goes into the static
            // m_strFileRoot.
            string strImageFullPath = string.Empty;
            string p_strUID = string.Empty;
            p_strFileName = null;
            jalmeBex.Ris.ValueObject.clsRISImageInfo info = null;
            p_objInfo = null;
            
            
            try
            {
                strImageFullPath = FileSystem.m_mthCreateImagePath(p_strReportID, p_strPatientID, p_strModality, p_dtmAcquisition, p_strSign, p_intType, out p_strUID);

                if (File.Exists(strImageFullPath) && p_objImage == null)
                {
                    p_strFileName = strImageFullPath;
                }
                else 
                {
                    Bitmap image = new Bitmap(p_objImage);
                    p_objImage.Dispose();
                    if (strImageFullPath.Contains(".2."))
                    {
                        Bitmap bmp = new Bitmap(100, 100);
                        using (Graphics graphics = Graphics.FromImage(bmp))
                        {
                            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            graphics.SmoothingMode = SmoothingMode.HighQuality;
                            graphics.DrawImage(image, new Rectangle(0, 0, bmp.Width, bmp.Height), new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                        }
                        bmp.Save(strImageFullPath, ImageFormat.Png);
                    }
                    else
                    {
                        image.Save(strImageFullPath, ImageFormat.Png);
                    }

                    p_strFileName = strImageFullPath;

                    m_strImageFileName = strImageFullPath;
                    m_strReportID = p_strReportID;
                }
                info = new clsRISImageInfo();
                info.m_strReportID = p_strReportID;
                info.m_strImageUID = p_strUID;
                info.m_strModality = p_strModality;
                info.m_strFileName = strImageFullPath;
                info.m_intCaptureType = p_intCaptureType;
                info.m_strPCSerialID = StrMacAddress;
                info.m_strDateUTC = p_strSign;
                info.m_intImageType = p_intType;
                info.m_AIAnalysisResult = p_BUAnalysisResult;

                p_objInfo = new clsRISImageInfo();
                p_objInfo.m_strReportID = p_strReportID;
                p_objInfo.m_strImageUID = p_strUID;
                p_objInfo.m_strModality = p_strModality;
                p_objInfo.m_strFileName = strImageFullPath;
                p_objInfo.m_intCaptureType = p_intCaptureType;
                p_objInfo.m_strPCSerialID = StrMacAddress;
                p_objInfo.m_strDateUTC = p_strSign;
                p_objInfo.m_intImageType = p_intType;
                p_objInfo.m_AIAnalysisResult = p_BUAnalysisResult;

                // Runs in both the reuse and the write branch. The folder is the text before the
                // last separator, so C:\a\b\x.png gives C:\a\b.
                m_strFileRoot = strImageFullPath.Substring(0, strImageFullPath.LastIndexOf(Path.DirectorySeparatorChar));
            }
            catch (Exception exception)
            {
                new clsLogText().LogError("[SaveImageInfo]" + Environment.NewLine + exception.Message);
            }
            return info;
        }

        public jalmeBex.Ris.ValueObject.clsRISImageInfo m_objSaveTrackRecordImageInfoWithMac(string p_strReportID, string p_strPatientID, string p_strModality,
DateTime p_dtmAcquisition, out string p_strFileName, out jalmeBex.Ris.ValueObject.clsRISImageInfo p_objInfo, int p_intCaptureType,
string p_strDateUTC, int p_intType)
        {
            // Builds the target path like the WithMac saves, but TrackRecord_SDK writes the image
            // itself with argument 0. A blank p_strDateUTC is replaced by the current time as
            // FileTimeUtc, a count of 100-nanosecond intervals since 1601 UTC. That same string
            // goes into the path and into m_strDateUTC.
            string p_strPath = string.Empty;
            string p_strUID = string.Empty;
            string p_strStudyDate = string.Empty;
            p_strFileName = null;
            jalmeBex.Ris.ValueObject.clsRISImageInfo info = null;
            p_objInfo = null;
            try
            {
                if (String.IsNullOrWhiteSpace(p_strDateUTC))
                {
                    p_strStudyDate = Convert.ToString(DateTime.Now.ToFileTimeUtc());
                }
                else
                {
                    p_strStudyDate = p_strDateUTC;
                }

                p_strPath = FileSystem.m_mthCreateImagePath(p_strReportID, p_strPatientID, p_strModality, p_dtmAcquisition, p_strStudyDate, p_intType, out p_strUID);

                // The SDK call is skipped for a blank path, but the info objects are still built
                // with that path.
                if (!string.IsNullOrWhiteSpace(p_strPath))
                {
                    TrackRecord_SDK.SaveImage(p_strPath, 0);
                    
                }
                p_strFileName = p_strPath;

                info = new clsRISImageInfo();
                info.m_strReportID = p_strReportID;
                info.m_strImageUID = p_strUID;
                info.m_strModality = p_strModality;
                info.m_strFileName = p_strPath;
                info.m_intCaptureType = p_intCaptureType;
                info.m_strPCSerialID = StrMacAddress;
                info.m_strDateUTC = p_strStudyDate;
                info.m_intImageType = p_intType;

                p_objInfo = new clsRISImageInfo();
                p_objInfo.m_strReportID = p_strReportID;
                p_objInfo.m_strImageUID = p_strUID;
                p_objInfo.m_strModality = p_strModality;
                p_objInfo.m_strFileName = p_strPath;
                p_objInfo.m_intCaptureType = p_intCaptureType;
                p_objInfo.m_strPCSerialID = StrMacAddress;
                p_objInfo.m_strDateUTC = p_strStudyDate;
                p_objInfo.m_intImageType = p_intType;
            }
            catch (Exception exception)
            {
                new clsLogText().LogError("[SaveImageInfo]" + Environment.NewLine + exception.Message);
            }
            return info;
        }

        /// <summary>
        /// Registers an info object built by the WithMac saves; returns -1 on failure.
        /// </summary>
        public long m_lngSaveImageInfoWithMacToDB(jalmeBex.Ris.ValueObject.clsRISImageInfo p_objInfo)
        {
            long num = -1L;
            try
            {
                Inf_clsFileService service = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = service.m_lngSaveReportImageWithMacToDB(p_objInfo, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError("[SaveImageInfoToDB]" + exception.Message);
            }
            return num;
        }

        // m_lngSaveImageInfoWithMacToDBEX 与 m_lngSaveImageInfoWithMacToDB 一样，仅仅是调用的底层接口不一样
        public long m_lngSaveImageInfoWithMacToDBEX(jalmeBex.Ris.ValueObject.clsRISImageInfo p_objInfo)
        {
            // Returns -1 when the proxy or the call throws, and logs under its own method tag.
            long num = -1L;
            try
            {
                Inf_clsFileService service = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = service.m_lngSaveReportImageWithMacToDBEX(p_objInfo, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError("[m_lngSaveImageInfoWithMacToDBEX]" + exception.Message);
            }
            return num;
        }


        /// <summary>
        /// /为实现象限检测的保存结果，方便以后增加类别还不影响原来的调用
        /// </summary>
        public static long m_lngQueryQuadrantImage(string p_strReportID, out System.Data.DataTable dtResult)
        {
            // The result table comes from the service unchanged; it stays null on failure, with -1
            // returned.
            dtResult = null;
            long num = -1L;
            try
            {
                Inf_clsFileService service = clsServiceProxyFactory.Create<Inf_clsFileService>();
                string p_strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;

                num = service.m_lngQueryQuadrantImage(p_strHospitalID, p_strReportID, out dtResult);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError("[m_lngQueryQuadrantImage]" + exception.Message);
            }
            return num;
        }

        /// <summary>
        /// /为实现象限检测的保存结果，方便以后增加类别还不影响原来的调用
        /// </summary>
        public static long m_lngQueryHealthyImage(string p_strReportID, out System.Data.DataTable dtResult)
        {
            // Same shape as the quadrant query; a null table together with -1 means the call
            // failed.
            dtResult = null;
            long num = -1L;
            try
            {
                Inf_clsFileService service = clsServiceProxyFactory.Create<Inf_clsFileService>();
                string p_strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                num = service.m_lngQueryHealthyImage(p_strHospitalID, p_strReportID, out dtResult);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError("[m_lngQueryHealthyImage]" + exception.Message);
            }
            return num;
        }

        /// <summary>
        /// Stores the left and right manual BI-RADS values with the employee number for the report,
        /// as given.
        /// </summary>
        public static long m_lngSaveManualBIRADSToDB(string p_strReportID, string p_strEmpno, int p_intLeft, int p_intRight)
        {
            long num = -1L;
            try
            {
                Inf_clsFileService service = clsServiceProxyFactory.Create<Inf_clsFileService>();
                string p_strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                num = service.m_lngSaveManualBIRADSToDB(p_strHospitalID, p_strReportID, p_strEmpno, p_intLeft, p_intRight);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError("[m_lngSaveManualBIRADSToDB]" + exception.Message);
            }
            return num;
        }

        /// <summary>
        /// Updates one side, named by p_strLorR, with the given value; returns -1 on failure.
        /// </summary>
        public static long m_lngUpdateManualBIRADS(string p_strReportID, string p_strLorR, int p_intBIRADS)
        {
            long num = -1L;
            try
            {
                Inf_clsFileService service = clsServiceProxyFactory.Create<Inf_clsFileService>();
                string p_strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                num = service.m_lngUpdateManualBIRADS(p_strHospitalID, p_strReportID, p_strLorR, p_intBIRADS);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError("[m_lngUpdateManualBIRADS]" + exception.Message);
            }
            return num;
        }

        /// <summary>
        /// Adds a manual BI-RADS history row with patient and operator details; every argument is
        /// passed through unchecked.
        /// </summary>
        public static long m_lngSaveManualBIRADSHis(string p_strReportID
            , string p_strOtherid
            , string p_strPatientid
            , string p_strPatientname
            , string p_strLorR
            , int p_intBIRADS
            , string p_strOpempname
            , string p_strOpempno)
        {
            long num = -1L;
            try
            {
                Inf_clsFileService service = clsServiceProxyFactory.Create<Inf_clsFileService>();
                string p_strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                num = service.m_lngSaveManualBIRADSHis(p_strHospitalID, p_strReportID, p_strOtherid, p_strPatientid, p_strPatientname,
                    p_strLorR, p_intBIRADS, p_strOpempname, p_strOpempno);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError("[m_lngSaveManualBIRADSHis]" + exception.Message);
            }
            return num;
        }

        /// <summary>
        /// Both outputs default to 0 and stay 0 if the call throws, so check the code before
        /// trusting a 0.
        /// </summary>
        public static long m_lngGetManualBIRADSFromDB(string p_strReportID, out int p_intLeft, out int p_intRight)
        {
            long num = -1L;
            p_intLeft = 0;
            p_intRight = 0;
            try
            {
                Inf_clsFileService service = clsServiceProxyFactory.Create<Inf_clsFileService>();
                string p_strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                num = service.m_lngGetManualBIRADSFromDB(p_strHospitalID, p_strReportID, out p_intLeft, out p_intRight);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError("[m_lngGetManualBIRADSFromDB]" + exception.Message);
            }
            return num;
        }

        /// <summary>
        /// Queries the history by the given filters and date range; the table stays null on
        /// failure.
        /// </summary>
        public static long m_lngGetManualBIRADSHis(string p_strReportID, string p_strOtherid, string p_strPatientname, string p_strOpempname, DateTime p_datOpdateFrom, DateTime p_datOpdateTo, out System.Data.DataTable p_dtResult)
        {
            long num = -1L;
            p_dtResult = null;
            try
            {
                Inf_clsFileService service = clsServiceProxyFactory.Create<Inf_clsFileService>();
                string p_strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                num = service.m_lngGetManualBIRADSHis(p_strHospitalID, p_strReportID, p_strOtherid, p_strPatientname, p_strOpempname, p_datOpdateFrom, p_datOpdateTo, out p_dtResult);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError("[m_lngGetManualBIRADSHis]" + exception.Message);
            }
            return num;
        }

        /// <summary>
        /// Sends the image to every configured server, not only the first. It is encoded once as
        /// BMP, whatever the file name's extension, and the same bytes go to each server. A server
        /// whose GetScp returns null is skipped.
        /// </summary>
        public void m_mthFileImage(Image p_objImage, string strFileName)
        {
            MemoryStream stream = new MemoryStream();
            p_objImage.Save(stream, ImageFormat.Bmp);
            bool blnSaved = false;
            foreach (string strServer in this.m_lstFileServer)
            {
                ScuFileService service = new ScuFileService();
                string strScpLocation = "tcp://" + strServer + @":5203/hi";
                service.ScpLocation = strScpLocation;
                StoreLib.FileReceiver scp = service.GetScp();
                if (scp != null)
                {
                    blnSaved = scp.SaveFile(strFileName, stream.ToArray());
                }
                // A false result is not recorded; the loop simply continues with the next server.
                if (!blnSaved)
                {
                    new clsLogText();
                }
            }
        }

        /// <summary>
        /// Sends the bytes as given to each server in turn; each SaveFile result is discarded.
        /// </summary>
        public void m_mthFileImage(byte[] p_bytImage, string strFileName)
        {
            foreach (string strServer in this.m_lstFileServer)
            {
                ScuFileService service = new ScuFileService();
                string strScpLocation = "tcp://" + strServer + @":5203/hi";
                service.ScpLocation = strScpLocation;
                StoreLib.FileReceiver scp = service.GetScp();
                if (scp != null)
                {
                    bool bResult = scp.SaveFile(strFileName, p_bytImage);
                }
            }
        }

        /// <summary>
        /// Builds the image UID from the fixed base plus the current FileTimeUtc, so it depends
        /// only on the clock and not on p_strPath. The base is 29 characters and FileTimeUtc
        /// currently has 18 digits, giving 47. Two calls that read the same clock value get the
        /// same UID.
        /// </summary>
        public string m_strGetImageUID(string p_strPath)
        {
            string uid_base = @"1.2.840.42157.3.152.235.2.12.";

            //uid最大长度是64, 保证唯一性用 FileTimeUtc
            string p_strStudyTime = System.Convert.ToString(System.DateTime.Now.ToFileTimeUtc());
            return uid_base + p_strStudyTime;
        }

        /// <summary>
        /// Deletes local files named by the UID with any extension, anywhere under the acquisition
        /// month folder, then asks the service to delete the record. A missing month folder raises
        /// DirectoryNotFoundException, an IOException; it is logged, and the service delete is
        /// skipped as well.
        /// </summary>
        public void m_mthDeleteImage(string p_strPatientID, string p_strModality, DateTime p_dtmAcquisition, string p_strImageUID)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(this.m_strFilePath).Append(p_dtmAcquisition.ToString("yyyyMM")).Append(Path.DirectorySeparatorChar);
                // The files with this UID in the month folder, whatever their extension, are removed
                // before the server record is deleted.
                string searchPattern = p_strImageUID + ".*";
                foreach (string strFile in Directory.GetFiles(builder.ToString(), searchPattern, SearchOption.AllDirectories))
                {
                    if (File.Exists(strFile))
                    {
                        File.Delete(strFile);
                    }
                }
                Inf_clsFileService service = clsServiceProxyFactory.Create<Inf_clsFileService>();
                service.m_lngDeleteImage(p_strImageUID, clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR);
            }
            catch (IOException ex)
            {
                new clsLogText().LogError("磁盘IO错误" + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Looks for the image locally first, then on the file servers, and decodes what it finds.
        /// A local hit returns the BMP bytes that m_lngGetImageFromLocal produces through
        /// MakeThumbnail, not the file's own bytes. A server hit returns the full file. Returns 1
        /// when found; otherwise 0 with a null image.
        /// </summary>
        public long m_lngGetImage(string p_strImageFileName, out Image p_objImage)
        {
            p_objImage = null;
            byte[] p_objByte = null;

            //1. 本地
            long num = m_lngGetImageFromLocal(p_strImageFileName, out p_objByte);
            
            //2. 远程
            if (num == 0) 
            { 
                num = m_lngGetImageFromFileService(p_strImageFileName, out p_objByte); 
            }
            
            if (p_objByte != null)
            {
                // The stream stays open because an Image created by FromStream needs its stream
                // for as long as the image is used.
                MemoryStream strem = new MemoryStream(p_objByte);
                p_objImage = Image.FromStream(strem);

                #region
                try
                {
                    // The image is written only when no file exists at the path, for example when
                    // the server step could not store it. Errors here are logged and do not change
                    // the result.
                    if (!File.Exists(p_strImageFileName))
                    {
                        p_objImage.Save(p_strImageFileName);
                    }
                }
                catch (Exception ex)
                {
                    new clsLogText().LogError(ex);
                }
                #endregion
            }

            return num;

        }



        /// <summary>
        /// Same lookup order without decoding. The file name is written to the error log on every
        /// call.
        /// </summary>
        public long m_lngGetImage(string p_strImageFileName, out byte[] p_objImage)
        {
            new clsLogText().LogError(p_strImageFileName);
            p_objImage = null;
            long num = this.m_lngGetImageFromLocal(p_strImageFileName, out p_objImage);
            if (num == 0L)
            {
                num = this.m_lngGetImageFromFileService(p_strImageFileName, out p_objImage);
            }
            return num;
        }

        /// <summary>
        /// Encodes the image as BMP through a new Bitmap and returns the bytes. The buffer is sized
        /// to the stream length, so a single Read after rewinding fills it.
        /// </summary>
        public byte[] GetByteImage(Image img)
        {
            byte[] buffer = null;
            if (!img.Equals(null))
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    Bitmap image = new Bitmap(img);
                    image.Save(stream, ImageFormat.Bmp);
                    buffer = new byte[stream.Length];
                    stream.Position = 0L;
                    stream.Read(buffer, 0, Convert.ToInt32(buffer.Length));
                }
            }
            return buffer;
        }

        /// <summary>
        /// Returns 0 when the file itself is absent, even if a derived image exists. Otherwise it
        /// returns BMP bytes of a second image: the existing file named by
        /// clsPublic.m_strGetNameofThumbnail, or a new one from MakeThumbnail(…, 100, 100, "Cut")
        /// saved under that name for later calls.
        /// </summary>
        private long m_lngGetImageFromLocal(string p_strImageFileName, out byte[] p_objImage)
        {
            long num = 0L;
            p_objImage = null;
            if (!File.Exists(p_strImageFileName))
            {
                return num;
            }
            FileStream stream = null;
            try
            {
                clsPublic @public = new clsPublic();
                string inputFileName = @public.m_strGetNameofThumbnail(p_strImageFileName);
                if (File.Exists(inputFileName))
                {
                    p_objImage = this.GetByteImage(@public.GetImageCopy(inputFileName));
                }
                else
                {
                    clsThumbnailImage image = new clsThumbnailImage();
                    Image image2 = image.MakeThumbnail(p_strImageFileName, 100, 100, "Cut");
                    if (image2 != null)
                    {
                        image2.Save(inputFileName);
                        p_objImage = this.GetByteImage(image2);
                    }
                }
                // The result is 1 only when bytes were produced. A null from MakeThumbnail leaves
                // 0, and the caller then goes on to the file servers.
                if (p_objImage != null)
                {
                    num = 1L;
                }
            }
            catch (IOException ex)
            {
                new clsLogText().LogError("磁盘IO错误 222" + Environment.NewLine + ex.Message);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return num;
        }

        // 从图像文件服务器上获取图像，取回后保存到本地
        private long m_lngGetImageFromFileService(string p_strImageFileName, out byte[] p_objImage)
        {
            // Tries the servers in list order and stops at the first one that returns bytes. The
            // file is written at the requested path after its folder is created, replacing any
            // file already there. A write IOException is logged, but the bytes are still returned
            // with status 1.
            long stauts = 0;
            p_objImage = null;
            StoreLib.FileReceiver scp = null;
            if (m_lstFileServer.Count == 0)
            {
                return stauts;
            }
            string strLocalFileName = string.Empty;
            foreach (string strSCP in m_lstFileServer)
            {
                var proxy = new ScuFileService();

                string strLocation = "tcp://" + strSCP + @":5203/hi";
                proxy.ScpLocation = strLocation;

                scp = proxy.GetScp();
                if (scp != null)
                {
                    p_objImage = scp.ReadFile(p_strImageFileName);
                    new clsLogText().LogError(p_strImageFileName);
                    // A server that returns nothing moves on to the next. If every server fails,
                    // the status stays 0 and the output is null.
                    if (p_objImage == null) { continue; }
                }

                if (p_objImage != null)
                {
                    FileStream objFileStream = null;
                    try
                    {
                        System.IO.Directory.CreateDirectory(p_strImageFileName.Substring(0, p_strImageFileName.LastIndexOf(Path.DirectorySeparatorChar)));
                        objFileStream = new FileStream(p_strImageFileName, FileMode.Create);
                        objFileStream.Write(p_objImage, 0, p_objImage.Length);
                        objFileStream.Flush();
                    }
                    catch (IOException ex)
                    {
                        new clsLogText().LogError("磁盘IO错误" + Environment.NewLine + ex.Message);
                    }
                    finally
                    {
                        if (objFileStream != null) { objFileStream.Close(); }
                    }
                    stauts = 1L;
                    break;
                }
            }
            return stauts;
        }

        /// <summary>
        /// Checks the drive named by the first character of the archive path. With 500 GB total and
        /// 40 GB free the ratio is 0.08, below 0.1, so the archive folder is deleted with
        /// everything in it. With 60 GB free the ratio is 0.12, and nothing happens unless less
        /// than 1,048,576 bytes remain. Only IOException is caught.
        /// </summary>
        public void m_mthClearDisc()
        {
            try
            {
                DriveInfo driveInfo = new DriveInfo(this.m_strFilePath.Substring(0, 1));
                if (((((double)driveInfo.AvailableFreeSpace) / ((double)driveInfo.TotalSize)) < m_fltMinPercent) || (driveInfo.AvailableFreeSpace < 0x100000L))
                {
                    Directory.Delete(this.m_strFilePath, true);
                }
            }
            catch (IOException ex)
            {
                new clsLogText().LogError("磁盘IO错误" + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Creates the whole folder chain for the image if it is missing and returns its full path;
        /// an existing chain is left as it is.
        /// </summary>
        private string m_strCreateDir(string p_strPatientID, string p_strModility, DateTime p_dtmAcquisition)
        {
            return Directory.CreateDirectory(this.m_strGetDirPath(p_strPatientID, p_strModility, p_dtmAcquisition)).FullName;
        }

        /// <summary>
        /// Builds root\yyyyMM\yyyyMMdd\patient\studyUID\modality\seriesUID\ with a trailing
        /// separator, so a file name can be appended directly. Both UIDs come from the acquisition
        /// time to the second, so images of one patient and modality acquired within the same
        /// second share a folder.
        /// </summary>
        public string m_strGetDirPath(string p_strPatientID, string p_strModility, DateTime p_dtmAcquisition)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(this.m_strFilePath).Append(p_dtmAcquisition.ToString("yyyyMM")).Append(Path.DirectorySeparatorChar);
            builder.Append(p_dtmAcquisition.ToString("yyyyMMdd")).Append(Path.DirectorySeparatorChar);
            builder.Append(p_strPatientID).Append(Path.DirectorySeparatorChar);
            builder.Append(this.m_strGetStudyUID(p_dtmAcquisition)).Append(Path.DirectorySeparatorChar).Append(p_strModility).Append(Path.DirectorySeparatorChar).Append(this.m_strGetSeriesUID(p_dtmAcquisition)).Append(Path.DirectorySeparatorChar); 
            return builder.ToString();
        }

        /// <summary>
        /// Appends the acquisition time as yyyyMMdd.HHmmss (15 characters, 24-hour clock) to the
        /// study root. With the 20-character root the result is 35 characters, so the cut at 64
        /// does not apply to this root.
        /// </summary>
        public string m_strGetStudyUID(DateTime p_dtmAcquisition)
        {
            string strTime = p_dtmAcquisition.ToString("yyyyMMdd.HHmmss");
            string strStudyUID = s_strStudyRoot + strTime;        //StudyRoot 所有研究所在的创建机构的UID. 64位以内
            if (strStudyUID.Length > 64)
            {
                strStudyUID = strStudyUID.Substring(0, 64);
            }
            return strStudyUID;
        }

        //概述: Series 是由多个图像组成的序列,比如表示一个器官的由多个切面组成的序列
        public string m_strGetSeriesUID(DateTime p_dtmAcquisition)
        {
            // Uses the same base as image UIDs. A series UID and an image UID differ only in their
            // suffix: the acquisition time here, clock ticks in m_strGetImageUID.
            string p_strUIDBase = @"1.2.840.42157.3.152.235.2.12.";

            //SeriesUID使用年月日作为排序
            string p_strStudyTime = p_dtmAcquisition.ToString("yyyyMMdd.HHmmss");

            return p_strUIDBase + p_strStudyTime;
        }
        #endregion

        private string _strKeyFileSign = string.Empty;
        public string m_strKeyFileSign
        {
            get { return _strKeyFileSign; }
            set { _strKeyFileSign = value; }
        }

        public string m_strReadXML(string parentnode, string childnode, string key, string XMLFile)
        {
            string sResult = "";
            try
            {
                if (File.Exists(XMLFile))
                {
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.XmlResolver = null;
                    xDoc.Load(XMLFile);
                    XmlNode nNode = xDoc.DocumentElement.SelectNodes("//" + parentnode)[0];
                    XmlNode cNode = nNode.SelectSingleNode(@"//" + childnode + @"[@key='" + key + @"']");
                    if (nNode != null)
                    {
                        sResult = cNode.Attributes["value"].Value.ToString().Trim();
                    }
                }
            }
            catch
            {
                sResult = "";
            }
            return sResult;
        }

        #region repor id
        /// <summary>
        /// Returns 0 in every case and discards the service result. Callers can only inspect
        /// dtValue, which stays null on failure.
        /// </summary>
        public long m_lngGetReportID(out System.Data.DataTable dtValue)
        {
            dtValue = null;
            //阻塞方式等待调用的Web服务器返回
            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                proxy.m_lngGetReportID(out dtValue);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return 0L;
        }


        #endregion



        #region
        /// <summary>
        /// 获取大于2020-01-01 的有图像的报告ID，
        /// </summary>
        public long m_lngGetReportIDAfter2020_01_01(out System.Data.DataTable dtValue,string dateTime)
        {
            // A blank date is replaced by the default literal before the call. As in
            // m_lngGetReportID, the return value is 0 in every case.
            dtValue = null;
            //阻塞方式等待调用的Web服务器返回
            Inf_clsFileService proxy = null;
            if (string.IsNullOrWhiteSpace(dateTime))
            {
                dateTime="2020-01-01";
            }

            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>(); 
                proxy.m_lngGetReportIDAfter2020_01_01(out dtValue,dateTime);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }

            return 0L;
        }
        #endregion


        #region
        /// <summary>
        /// 获取大于2020-01-01 的有图像并且已经做过了手工标记的报告ID，
        /// </summary>
        public long m_lngGetReportOfAIUS(out System.Data.DataTable dtValue, string startDateTime, string endDateTime="",string hospitalid="")
        {
            // Only the start date gets a default; an empty end date and hospital are passed
            // through unchanged. Returns 0 in every case.
            dtValue = null;
            //阻塞方式等待调用的Web服务器返回
            Inf_clsFileService proxy = null;
            if (string.IsNullOrWhiteSpace(startDateTime))
            {
                startDateTime = "2020-01-01";
            }
            

            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                proxy.m_lngGetReportOfAIUS(out dtValue, startDateTime, endDateTime, hospitalid);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }

            return 0L;
        }
        #endregion

        /// <summary>
        /// 将医生设置的探头位置（P图）保存到数据库，但是实际上是把删除原来的记录，再重新插入来模拟更新操作
        /// </summary>
        public static long m_lngSaveProbeSituationToDB(string p_strReportID, string p_strImageUID, Int32 p_intX, Int32 p_intY, Int32 p_intMirrorType)
        {
            // Unlike the earlier wrappers, this one returns 0 both for null IDs and when the call
            // throws, so 0 does not mean success.
            long num = 0;

            if (p_strReportID == null || p_strImageUID == null)
            {
                return num;
            }

            Inf_clsFileService proxy = null;
            try
            {
                String strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = proxy.m_lngSaveProbeSituationToDB(strHospitalID, p_strReportID, p_strImageUID, p_intX, p_intY, p_intMirrorType);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }

            return num;
        }

        /// <summary>
        /// All four outputs default to 0 and stay 0 for null IDs or a failed call.
        /// </summary>
        public static long m_lngGetProbeSituationFromDB(string p_strReportID, string p_strImageUID, out Int32 p_intX, out Int32 p_intY, out Int32 p_intMirrorType, out Int32 p_intCnt)
        {
            long num = 0;
            p_intX = 0;
            p_intY = 0;
            p_intMirrorType = 0;
            p_intCnt = 0;

            if (p_strReportID == null || p_strImageUID == null)
            {
                return num;
            }

            Inf_clsFileService proxy = null;
            try
            {
                String strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = proxy.m_lngGetProbeSituationFromDB(strHospitalID, p_strReportID, p_strImageUID, out p_intX, out p_intY, out p_intMirrorType, out p_intCnt);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("连接中间件Inf_clsFileService)操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }

            return num;
        }

        /// <summary>
        /// /为实现象限检测的保存结果，方便以后增加类别还不影响原来的调用
        /// </summary>
        public static long m_lngUpdateProbeSituation(
            string p_strReportID, string p_strImageUID, Int32 p_intX
            , Int32 p_intY, string p_strEmpNo, string p_strEmpName
           )
        {
            // Null report or image IDs return 0 without a call. The editor's number and name are
            // sent with the new position.
            long num = 0;

            if (p_strReportID == null || p_strImageUID == null)
            {
                return num;
            }

            Inf_clsFileService proxy = null;
            try
            {
                String strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = proxy.m_lngUpdateProbeSituation(strHospitalID, p_strReportID, p_strImageUID, p_intX, p_intY, p_strEmpNo, p_strEmpName);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngUpdateProbeSituation 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }

            return num;
        }


		#region 保存录像相关信息到数据库表
        public static long m_lngSaveRptVideoToDB(
            string p_strHospitalID, string p_strReportID, string p_strPatientID, string p_strPatientCardID
            , string p_strVideoUID, string p_strFileName, string p_strPCMACAddress
           )
        {
            // A null report, patient, card, video UID or file name returns 0 without a call.
            // Hospital ID and MAC address are not checked and are passed as given.
            long num = 0;

            if (p_strReportID == null || p_strReportID == null || p_strPatientID == null
                || p_strPatientCardID == null || p_strVideoUID == null || p_strFileName == null)
            {
               return num;
            }

            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = proxy.m_lngSaveRptVideoToDB(p_strHospitalID, p_strReportID, p_strPatientID, p_strPatientCardID
                    , p_strVideoUID, p_strFileName, p_strPCMACAddress);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngSaveRptVideoToDB 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }

            return num;
        }


        public static long m_lngUpdateRptVideoStatus(
            string p_strHospitalID, string p_strReportID, string p_strPatientID
            , string p_strVideoUID, int p_intStatus
           )
        {
            // Null report, patient or video UID returns 0 without a call; the status value is
            // passed through unchecked.
            long num = 0;

            if (p_strReportID == null || p_strReportID == null || p_strPatientID == null
                || p_strVideoUID == null)
            {
                return num;
            }

            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = proxy.m_lngUpdateRptVideoStatus(p_strHospitalID, p_strReportID,
                     p_strPatientID, p_strVideoUID, p_intStatus);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngUpdateRptVideoStatus 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }

            return num;
        }


        public static long m_lngGetRptVideoFromDB(
            string p_strHospitalID, string p_strReportID, string p_strPatientID
            , string p_strPatientCardID, out List<string> p_lstFileName
            )
        {
            // The file list stays null for null IDs or a failed call, and 0 is returned in both
            // cases.
            long num = 0;
            p_lstFileName = null;
            if (p_strReportID == null || p_strPatientID == null || p_strPatientCardID == null)
            {
                return num;
            }

            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = proxy.m_lngGetRptVideoFromDB(p_strHospitalID, p_strReportID,
                    p_strPatientID, p_strPatientCardID, out p_lstFileName);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngGetRptVideoFromDB 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }

            return num;
        }
		#endregion

        /// <summary>
        /// Folder of the last image written or reused by m_objSaveImageInfoWithMacEX.
        /// </summary>
        private static string _strFileRoot = string.Empty;
        public static string m_strFileRoot
        {
            get { return _strFileRoot; }
            set { _strFileRoot = value; }
        }

        /// <summary>
        /// Per-instance video frame count backed by m_nPicsRecordVideo; not used elsewhere in this
        /// class.
        /// </summary>
        public int m_nVideoFrames
        {
            get { return m_nPicsRecordVideo; }
            set { m_nPicsRecordVideo = value;}
        }

        public static long m_lngGetBiggestByLesionType(string p_strReportID,
            out Dictionary<string, string> dic_file_MT, out Dictionary<string, string> dic_file_BT
            , out Dictionary<string, string> dic_file_CT, out Dictionary<string, string> dic_file_LG,
            out Dictionary<string, string> dic_file_HP)
        {

            // Five maps come from the service for the report; IDs that are null or shorter than
            // six characters return 0 with all maps null.
            long num = 0;
            dic_file_MT = null;
            dic_file_BT = null;
            dic_file_CT = null;
            dic_file_LG = null;
            dic_file_HP = null;

            if (p_strReportID == null) { return num; }
            if (p_strReportID.Length < 6) { return num; }

            Inf_clsFileService proxy = null;
            try
            {
                String strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = proxy.m_lngGetBiggestByLesionType(strHospitalID, p_strReportID,
                    out dic_file_MT, out dic_file_BT, out dic_file_CT, out dic_file_LG, out dic_file_HP);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngGetBiggestByLesionType 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        public static long m_lngGetBiggestByLesionType(string p_strReportID
            ,out List<string> lst_file_MT, out List<string> lst_file_BT
            ,out List<string> lst_file_CT, out List<string> lst_file_LG,
            out List<string> lst_file_HP)
        {
            // List form of the query above, with the same six-character minimum and the same null
            // outputs on failure.
            long num = 0;
            lst_file_MT = null;
            lst_file_BT = null;
            lst_file_CT = null;
            lst_file_LG = null;
            lst_file_HP = null;

            if (p_strReportID == null) { return num; }
            if (p_strReportID.Length < 6) { return num; }

            Inf_clsFileService proxy = null;
            try
            {
                String strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = proxy.m_lngGetBiggestByLesionType(strHospitalID, p_strReportID,
                    out lst_file_MT, out lst_file_BT, out lst_file_CT, out lst_file_LG, out lst_file_HP);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngGetBiggestByLesionType 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }

            return num;
        }

        /// <summary>
        /// 获取病灶的详细信息，主要是取(左右乳，分类，BI-RADS,置信度)
        /// </summary>
        public static long m_lngGetLesionDetailByReportID(string p_strReportID, out System.Data.DataTable dtResult)
        {
            // Null IDs or IDs shorter than six characters return 0 with a null table; otherwise
            // the service table is returned unchanged.
            long num = 0;
            dtResult = null;
            if (p_strReportID == null || p_strReportID.Length < 6) { return num; }
            Inf_clsFileService proxy = null;
            try
            {
                String strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = proxy.m_lngGetLesionDetailByReportID(strHospitalID, p_strReportID, out dtResult);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngGetLesionDetailByReportID 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        public static long m_lngGetValidStatus(string p_strImageUID,out int p_intValidStatus)
        {
            long num = 0;
            // The output defaults to 1 before the call, so a failed call reports status 1 together
            // with code 0.
            p_intValidStatus = 1;
            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = proxy.m_lngGetValidStatus(p_strImageUID, out p_intValidStatus);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngGetValidStatus 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        public static long m_lngUpdateValidStatus(string p_strImageUID, int p_intValidStatus)
        {
            // Stores the status for one image UID; no hospital ID is sent with this call.
            long num = 0;
            Inf_clsFileService proxy = null;
            try
            {
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = proxy.m_lngUpdateValidStatus(p_strImageUID, p_intValidStatus);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngUpdateValidStatus 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        public static long m_lngGetValidStatus(string p_strReportID, out Dictionary<string, int> p_dicImageValidStatus)
        {
            // Map of image to status for the whole report; it stays null on failure.
            long num = 0;
            p_dicImageValidStatus = null;
            Inf_clsFileService proxy = null;
            try
            {
                String strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = proxy.m_lngGetValidStatus(strHospitalID, p_strReportID, out p_dicImageValidStatus);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngGetValidStatus 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        public static long m_lngGetLesionInfo4Report(string p_strReportID, out System.Data.DataTable p_dtImageInfo)
        {
            // Report-level lesion table from the service; it stays null when the call throws.
            long num = 0;
            p_dtImageInfo = null;
            Inf_clsFileService proxy = null;
            try
            {
                String strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = proxy.m_lngGetLesionInfo4Report(strHospitalID, p_strReportID, out p_dtImageInfo);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngGetLesionInfo4Report 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        // 保存所有类型的图像，只关心病灶处理的问题
        public static long m_lngAddReportImageBatch(List<clsRISImageInfo> p_lstObjInfo, List<int> p_lstIntNum)
        {
            // Passes the current user's employee number (EMPNO), whereas m_lngUpateLesionInfo
            // passes the employee ID.
            long num = 0;
            Inf_clsFileService proxy = null;
            try
            {
                String strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                String empid = clsGlobalValueTool.m_ObjGlobalEmployee.m_strEMPNO_CHR;
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = proxy.m_lngAddReportImageBatch(p_lstObjInfo, p_lstIntNum, strHospitalID, empid);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngAddReportImageBatch 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        // AI识别之前先从影像数据库中 删除当前检测报告单下面的所有图片
        public static long m_lngDeleteReportImage(string p_strReportID)
        {
            // Removes the report's image records on the service side only; local files stay on
            // disk.
            long num = 0;
            Inf_clsFileService proxy = null;
            try
            {
                String strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = proxy.m_lngDeleteReportImage(strHospitalID, p_strReportID);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngDeleteReportImage 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }



        #region 2019-6-20 修改AI自动给出的BIRADS结果后保存审核记录

        public static long m_mthUpdateBiradsAndInsertHistory(string p_strEmpID, clsBIRADSInfo p_newBirads)
        {
            // The employee ID and new BI-RADS object go to the service; returns 0 when the call
            // throws.
            long num = 0;
            Inf_clsFileService proxy = null;
            try
            {
                String strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = proxy.m_mthUpdateBiradsAndInsertHistory(p_strEmpID, p_newBirads);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_mthUpdateBiradsAndInsertHistory 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        #endregion
        public static long m_lngGetImageStatistics(string p_strReportID,out int p_intTotalCnt,out int p_intSimilarCnt,out int p_intAuditedCnt,out int p_intHealthyCnt)
        {
            // All four counts default to 0 and stay 0 on failure.
            long num = 0;
            p_intTotalCnt = 0;
            p_intSimilarCnt = 0;
            p_intAuditedCnt = 0;
            p_intHealthyCnt = 0;
            Inf_clsFileService proxy = null;
            try
            {
                String strHospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = proxy.m_lngGetImageStatistics(strHospitalID, p_strReportID, out p_intTotalCnt, out p_intSimilarCnt, out p_intAuditedCnt, out p_intHealthyCnt);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngGetImageStatistics 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }
        public static long m_lngSaveAutomaticBIRADS(int p_int_leftBIRADS, int p_int_rightBIRADS, string p_str_reportID, string p_str_hospitalID = "")
        {
            // A blank hospital ID falls back to the global one. Failures are logged under the
            // m_lngGetValidStatus tag.
            long num = 0;
            Inf_clsFileService proxy = null;
            try
            {
                if (String.IsNullOrWhiteSpace(p_str_hospitalID))
                {
                    p_str_hospitalID = clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR;
                }
                proxy = clsServiceProxyFactory.Create<Inf_clsFileService>();
                num = proxy.m_lngSaveAutomaticBIRADS(p_int_leftBIRADS, p_int_rightBIRADS, p_str_reportID, p_str_hospitalID);
            }
            catch (Exception exception)
            {
                new clsLogText().LogError(string.Format("m_lngGetValidStatus 操作异常，{0}", exception.Message));
            }
            finally
            {
                if (proxy != null)
                {
                    proxy = null;
                }
            }
            return num;
        }

        // 有的时候文件的大小达到1.2G以上，上传到文件服务器的时候会报错，所以，上传前，先分解
        // 分解成小文件，以 part + number的方式命名
        public static long m_lngSplitFile(string p_strSrcFile, out List<string> p_lstSubFile, out long p_spt)
        {
            long num = 1;
            p_lstSubFile = new List<string>();
            p_spt = 0;
            if (!File.Exists(p_strSrcFile)) { return -1; }

            Stopwatch watch = new Stopwatch();
            watch.Start();

            FileStream fsSourceFile = new FileStream(p_strSrcFile, FileMode.Open);
            long len = fsSourceFile.Length;
            long llReaded = 0;
            const int c_intPartSize = 50 * 1024 * 1024;   // 读写进度，目前的分割方案是50M
            int n = 0;
            byte[] arrByte = new byte[c_intPartSize];
            
            string runtimedir = Path.GetDirectoryName(p_strSrcFile);
            string filname = Path.GetFileName(p_strSrcFile);
            string extname = Path.GetExtension(p_strSrcFile);

            int idx = 0;
            // Each pass writes exactly the bytes it read, so the last part is shorter rather than
            // padded.
            while (llReaded < len)
            {
                string subfile = Path.Combine(runtimedir, string.Format("{0}.part{1}", filname, idx++));
                p_lstSubFile.Add(subfile);
                FileStream fsSubFile = new FileStream(subfile, FileMode.Create);
                n = fsSourceFile.Read(arrByte, 0, arrByte.Length);
                fsSubFile.Write(arrByte, 0, n);
                fsSubFile.Flush();
                fsSubFile.Close();

                llReaded += n;
            }
            fsSourceFile.Close();

            watch.Stop();
            p_spt = watch.ElapsedMilliseconds;

            return num;
        }

        // 关键点: 检查文件是否存在 + 合并文件; 
        public static long m_lngMergeFile(string p_strSrcFile,out long p_spt)
        {
            // Rebuilds p_strSrcFile from its .part* files and then moves the parts into a part
            // subfolder. If the file exists and no parts remain, it returns at once, so a repeat
            // call after a merge does no work. There is no try, so I/O errors reach the caller;
            // otherwise 1 is returned with the elapsed milliseconds.
            long lngResult = 1L;
            p_spt = 0;
            string oriFileName = p_strSrcFile;
            string runtimedir = Path.GetDirectoryName(oriFileName);
            string filname = Path.GetFileName(oriFileName);

            DirectoryInfo directoryInfo1 = new DirectoryInfo(runtimedir);
            // Parts are found by pattern and then ordered by name length, then ordinally, so
            // x.part2 comes before x.part10, matching the split numbering.
            FileInfo[] fileinfos = directoryInfo1.GetFiles(filname + ".part*");
            bool existOriginFile = System.IO.File.Exists(oriFileName);
            if (existOriginFile && fileinfos.Length == 0)
            {
                return lngResult;
            }

            // 按分片序号排序: part2 排在 part10 之前
            Array.Sort(fileinfos, (x, y) => x.Name.Length != y.Name.Length ? x.Name.Length.CompareTo(y.Name.Length) : string.CompareOrdinal(x.Name, y.Name));

            Stopwatch watch = new Stopwatch();
            watch.Start();

            // 文件碎片大于0 才进行合并
            if (fileinfos.Length != 0)
            {
                // FileMode.Create replaces any existing file. Each part is read with one Read call
                // of up to 50 MiB, the split size, so parts made by m_lngSplitFile are copied
                // whole.
                FileStream fsDestFile = new FileStream(oriFileName, FileMode.Create);

                foreach (FileInfo fileinfo in fileinfos)
                {
                    FileStream fs = new FileStream(fileinfo.FullName, FileMode.Open);
                    byte[] arrByte = new byte[50 * 1024 * 1024];
                    int n = fs.Read(arrByte, 0, arrByte.Length);
                    fsDestFile.Write(arrByte, 0, n);
                    fsDestFile.Flush();
                    fs.Close();
                }

                fsDestFile.Close();
            }

            // Parts are moved into a part subfolder rather than deleted, replacing same-named
            // files there. The folder is created even when no parts were found.
            string destdir = Path.Combine(runtimedir, "part");
            if (!System.IO.Directory.Exists(destdir))
            {
                DirectoryInfo dir = System.IO.Directory.CreateDirectory(destdir);
            }

            foreach (FileInfo file in fileinfos)
            {
                string subFileName = file.Name;
                string newfilename = Path.Combine(destdir, subFileName);
                if (System.IO.File.Exists(newfilename))
                {
                    File.Delete(newfilename);
                }

                file.MoveTo(newfilename);
            }

            watch.Stop();
            p_spt = watch.ElapsedMilliseconds;
            return lngResult;
        }

    }
#pragma warning restore 618
}
