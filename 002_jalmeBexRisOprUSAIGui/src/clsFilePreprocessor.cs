/*
 * Prepares a study's image records for display and AI processing, and fetches their image files
 * from a file service into local paths. A caller loads the record list through a constructor or
 * m_mthRefreshImageInfo, can reorder it with m_mthCleanupData, sorts it into type buckets with
 * m_mthClassifyData, and then turns a bucket or the whole list into AIclsRISImageInfo entries.
 * Each entry carries a local target path, a sequence index and, for the first few missing files,
 * the server hash. Those entries feed either the list download plus the polling unzip, which share
 * the give-up dictionary and the loaded counter, or the queue method that downloads and unzips
 * each item in turn. The record and download loops stop on the public _isCancel flag, and a call
 * to the list download or the unzip made while one is already active returns at once.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Pub.FileProcessingLib;
using jalmeBex.Pub.Utility;
using System.Runtime.ExceptionServices;
using System.Security;


namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// All working lists are instance fields that each build or refresh call clears and refills,
    /// and several public methods return those same list objects, so a result a caller got earlier
    /// can change after a later call.
    /// </summary>
    public class clsFilePreprocessor
    {
        /// <summary>
        /// Both download methods raise this as items finish and reset it to zero when they start.
        /// The list download counts an item when its file already exists, when it has no server
        /// hash, or when its .zip arrives; the queue download counts it only after a successful
        /// unzip.
        /// </summary>
        public int _intLoadedCounter { get; set; } //已下載檔案數 == _lstImageInfo.Count
        /// <summary>
        /// Each build call resets this to zero and raises it once for every AI entry it creates,
        /// and the build compares it with num to decide which entries get an early server-hash
        /// lookup.
        /// </summary>
        public int _intPreloadCounter { get; set; } //已有檔案數 == _lstImageInfo.Count
        /// <summary>
        /// Reports the NCCT plus PCCT bucket sizes from the last m_mthClassifyData; assigning to it
        /// has no effect.
        /// </summary>
        public int _intFileCounter //版面:總共需顯示圖片數 < _lstImageInfo.Count
        {
            set { }
            get
            {
                int it1 = _lstImageInfo_it1.Count;
                int it2 = _lstImageInfo_it2.Count;
                int it3 = _lstImageInfo_it3.Count;
                int ct = it1 + it2;
                return ct;
            }
        } 
        private clsCommon _common = null;
        /// <summary>
        /// Used for hash lookups, and its endpoint authority is the host of the plain HTTP download
        /// URLs.
        /// </summary>
        private FileManager.FileServiceClient _objfs = null;          
        /// <summary>
        /// Set while the list download runs; a second call made meanwhile returns at once.
        /// </summary>
        private bool _isDownloading = false;
        /// <summary>
        /// Set while the polling unzip runs; a second call made meanwhile returns at once.
        /// </summary>
        private bool _isUnzipping = false;
        //下載放棄的檔案(重試失敗或Server端無Hash)
        private ConcurrentDictionary<string, bool> _dicGiveUpFile = new ConcurrentDictionary<string, bool>();

        /// <summary>
        /// Checked by the record and download loops to stop early; after construction only
        /// m_mthRefreshImageInfo clears it, so a cancelled instance stays cancelled until
        /// refreshed.
        /// </summary>
        public bool _isCancel = false;
        /// <summary>
        /// Next sequence number given to AI entries; each build call restarts it at zero, so an
        /// index is a position in the latest build's output.
        /// </summary>
        public int _intIndex = 0;

        //studyuid_seriesuid_sopuid 下載時預設處理資料
        private List<clsRISImageInfo> _lstImageInfo = null;
        //影像類型分類
        private List<clsRISImageInfo> _lstImageInfo_it1 = null;     //NCCT
        private List<clsRISImageInfo> _lstImageInfo_it2 = null;     //PCCT
        private List<clsRISImageInfo> _lstImageInfo_it3 = null;     //AX,VRT,COR,DRR
        private List<clsRISImageInfo> _lstImageInfo_am = null;      //Others
        //AI Service 使用資料結構
        private List<AIclsRISImageInfo> _lstAIImageInfo = null;          //all
        /// <summary>
        /// AI-entry counterparts of the buckets, filled by m_mthBuildAIImageInfo for the matching
        /// buildType; _lstAIImageInfo holds the result of buildType -1 or 4.
        /// </summary>
        private List<AIclsRISImageInfo> _lstAIImageInfo_it1 = null;
        private List<AIclsRISImageInfo> _lstAIImageInfo_it2 = null;
        private List<AIclsRISImageInfo> _lstAIImageInfo_it3 = null;
        private List<AIclsRISImageInfo> _lstAIImageInfo_am = null;
        //AI 單次預估處理張數
        private List<AIclsRISImageInfo> _lstAIImageInfo_PreShow = null;
        //並存的佇列
        private ConcurrentQueue<clsRISImageInfo> _queueSelectedInfo = null;
        /// <summary>
        /// Latest queue made by m_mthConvert2ConcurrentQueue; it holds the same entry objects as
        /// the list passed in.
        /// </summary>
        private ConcurrentQueue<AIclsRISImageInfo> _queueAIImageInfo = null;

        /// <summary>
        /// Starts with an empty record list, so m_mthRefreshImageInfo must supply records before
        /// any sorting or build call has work to do.
        /// </summary>
        public clsFilePreprocessor()
        {
            _isCancel = false;
            _common = new clsCommon();
            _objfs = new FileManager.FileServiceClient();    
            _isDownloading = false;
            _isUnzipping = false;
            _intLoadedCounter = 0;
            _intPreloadCounter = 0;
            _lstImageInfo = new List<clsRISImageInfo>();
            _lstImageInfo_it1 = new List<clsRISImageInfo>();
            _lstImageInfo_it2 = new List<clsRISImageInfo>();
            _lstImageInfo_it3 = new List<clsRISImageInfo>();
            _lstImageInfo_am = new List<clsRISImageInfo>();
            _lstAIImageInfo = new List<AIclsRISImageInfo>();
            _lstAIImageInfo_it1 = new List<AIclsRISImageInfo>();
            _lstAIImageInfo_it2 = new List<AIclsRISImageInfo>();
            _lstAIImageInfo_it3 = new List<AIclsRISImageInfo>();
            _lstAIImageInfo_am = new List<AIclsRISImageInfo>();
            _lstAIImageInfo_PreShow = new List<AIclsRISImageInfo>();
        }
        /// <summary>
        /// Keeps the caller's list object rather than a copy, so m_mthCleanupData, which clears and
        /// refills _lstImageInfo, rewrites that caller's list in place.
        /// </summary>
        public clsFilePreprocessor(List<clsRISImageInfo> p_lstInfo)
        {
            _isCancel = false;
            _common = new clsCommon();
            _objfs = new FileManager.FileServiceClient();    
            _isDownloading = false;
            _isUnzipping = false;
            _intLoadedCounter = 0;
            _intPreloadCounter = 0;
            _lstImageInfo = p_lstInfo;
            _lstImageInfo_it1 = new List<clsRISImageInfo>();
            _lstImageInfo_it2 = new List<clsRISImageInfo>();
            _lstImageInfo_it3 = new List<clsRISImageInfo>();
            _lstImageInfo_am = new List<clsRISImageInfo>();
            _lstAIImageInfo = new List<AIclsRISImageInfo>();
            _lstAIImageInfo_it1 = new List<AIclsRISImageInfo>();
            _lstAIImageInfo_it2 = new List<AIclsRISImageInfo>();
            _lstAIImageInfo_it3 = new List<AIclsRISImageInfo>();
            _lstAIImageInfo_am = new List<AIclsRISImageInfo>();
            _lstAIImageInfo_PreShow = new List<AIclsRISImageInfo>();
        }
        /// <summary>
        /// Resets the counters and the cancel state and empties every bucket and AI list, so
        /// nothing from the previous study reaches the next build.
        /// </summary>
        public void m_mthRefreshImageInfo(List<clsRISImageInfo> p_lstInfo)
        {
            _intLoadedCounter = 0;
            _intPreloadCounter = 0;
            _isCancel = false;
            // The old list is emptied before the reference is swapped, which also empties the
            // object the caller handed in earlier; handing in that same object again leaves the
            // preprocessor with no records.
            _lstImageInfo.Clear();
            _lstImageInfo = p_lstInfo;
            _lstImageInfo_it1.Clear();
            _lstImageInfo_it2.Clear();
            _lstImageInfo_it3.Clear();
            _lstImageInfo_am.Clear();
            _lstAIImageInfo.Clear();
            _lstAIImageInfo_it1.Clear();
            _lstAIImageInfo_it2.Clear();
            _lstAIImageInfo_it3.Clear();
            _lstAIImageInfo_am.Clear();
            _lstAIImageInfo_PreShow.Clear();
        }
        /// <summary>
        /// Rebuilds _lstImageInfo in the order NCCT/PCCT pairs, then other types, then type 0
        /// records. A type 2 record appears only when an NCCT pairs with it, and can appear once
        /// per matching NCCT. An NCCT with no partner and any negative type are dropped.
        /// </summary>
        public void m_mthCleanupData()
        {
            //影像資訊分類
            List<clsRISImageInfo> lstItemType12_Pair = new List<clsRISImageInfo>();

            List<clsRISImageInfo> lstItemType_other = new List<clsRISImageInfo>();
            List<clsRISImageInfo> lstItemOST = new List<clsRISImageInfo>();

            string strImageUID = "";
            //List sort
            for (int idx = 0; idx < _lstImageInfo.Count; idx++)
            {
                clsRISImageInfo item = _lstImageInfo[idx];
                // A cancel mid-loop still runs the rebuild at the end, so the list is replaced by
                // only the records sorted so far.
                if (_isCancel) { break; }
                strImageUID = item.m_strImageUID;
                int itemtype = item.m_intImageType;
                #region //IT0
                // Type 0 is tested first, so a type 0 record goes to the last group even when its
                // UID contains one of the marker words.
                if (itemtype == 0) //正常情況下的肺CT
                {
                    lstItemOST.Add(item);
                }
                #endregion
                #region //IT3-IT12
                else if (itemtype > 2 || strImageUID.Contains("Healthy4Report") ||
                         strImageUID.Contains("Similar"))
                {  //AX,VRT,COR,DRR,SAG
                    // Types above 2 and any UID containing "Healthy4Report" or "Similar" land
                    // here, so a type 1 or 2 record with such a UID is kept as other and never
                    // paired.
                    lstItemType_other.Add(item);
                }
                else if (itemtype == 1) //NCCT  //反推IT12
                {
                    //Pair with output imageUID name 
                    string strFilter_imageUID = strImageUID.Substring(0, strImageUID.Length - 1);
                    // Pairs by dropping the last character of both UIDs: "1.2.3A" (type 1) and
                    // "1.2.3B" (type 2) both reduce to "1.2.3" and match. Only the first matching
                    // type 2 record is taken. Every UID trimmed here must be non-empty, because
                    // Substring(0, Length - 1) throws on an empty string.
                    for (int idx_IT12 = 0; idx_IT12 < _lstImageInfo.Count; idx_IT12++)
                    {
                        clsRISImageInfo item_IT12 = _lstImageInfo[idx_IT12];
                        if (_isCancel) { break; }
                        int itemtype_IT12 = item_IT12.m_intImageType;
                        if (itemtype_IT12 == 1)
                        {//IT1
                            continue;
                        }
                        else
                        {
                            string strImageUID_od = item_IT12.m_strImageUID;
                            string strFilter_imageUID_od = strImageUID_od.Substring(0, strImageUID_od.Length - 1);
                            if (itemtype_IT12 == 2 && strFilter_imageUID == strFilter_imageUID_od) //2:PCCT
                            {
                                lstItemType12_Pair.Add(item);
                                lstItemType12_Pair.Add(item_IT12);
                                break;
                            }
                        }
                    }
                }
                #endregion
            }
            // Index numbers assigned by a later buildType -1 build follow the order of these three
            // groups.
            _lstImageInfo.Clear();
            _lstImageInfo.AddRange(lstItemType12_Pair);
            _lstImageInfo.AddRange(lstItemType_other);
            _lstImageInfo.AddRange(lstItemOST);
        }
        /// <summary>
        /// Sorts records by type into the four buckets. A type 1 to 3 record whose UID holds a
        /// marker word goes to the other bucket. The cut-off for that bucket is above 3, where
        /// m_mthCleanupData uses above 2, so type 3 gets its own bucket here. Type 0 and negative
        /// types are left out of every bucket.
        /// </summary>
        public void m_mthClassifyData()
        {
            // A null or empty list skips the whole method, leaving the buckets from the previous
            // call in place.
            if (_lstImageInfo?.Count > 0)
            {
                //每次呼叫前初始化動作
                _lstImageInfo_it1.Clear();
                _lstImageInfo_it2.Clear();
                _lstImageInfo_it3.Clear();
                _lstImageInfo_am.Clear();

                #region // 影像資訊分類
                for (int idx = 0; idx < _lstImageInfo.Count; idx++)
                {
                    clsRISImageInfo item = _lstImageInfo[idx];
                    if (_isCancel) { break; }
                    int itemtype = item.m_intImageType;
                    string strImageUID = item.m_strImageUID;
                    if (itemtype > 3 || strImageUID.Contains("Healthy4Report") ||
                        strImageUID.Contains("Similar"))
                    {
                        _lstImageInfo_am.Add(item);                        
                    }
                    else if (itemtype == 1) //NCCT
                    {
                        _lstImageInfo_it1.Add(item);                        
                    }
                    else if (itemtype == 2) //PCCT
                    {
                        _lstImageInfo_it2.Add(item);                        
                    }
                    else if (itemtype == 3) //AX,VRT,COR,DRR
                    {
                        _lstImageInfo_it3.Add(item);                        
                    }
                    else
                    {
                        continue;
                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// Turns the records chosen by buildType into AI entries and stores them in the matching AI
        /// list, which is also the list returned. -1 reads the whole record list, 1 to 3 the type
        /// buckets, 4 the three buckets joined, 5 the other bucket; buckets are only as current as
        /// the last m_mthClassifyData. Any other value returns a new empty list, but all AI lists
        /// are still cleared.
        /// </summary>
        public List<AIclsRISImageInfo> m_mthBuildAIImageInfo( 
            int buildType = -1,
            int num = 5)
        {
            //影像資訊分類
            List<clsRISImageInfo> lst = new List<clsRISImageInfo>();
            //Config 限制本機端只存取5張影像/2Rows
            if (buildType == -1) lst = _lstImageInfo;
            if (buildType == 1) lst = _lstImageInfo_it1;                    
            if (buildType == 2) lst = _lstImageInfo_it2;
            if (buildType == 3) lst = _lstImageInfo_it3;
            // Only this case adds to the fresh local list; the other cases point lst at an
            // existing field list without copying it.
            if (buildType == 4)
            {                
                lst.AddRange(_lstImageInfo_it1);
                lst.AddRange(_lstImageInfo_it2);
                lst.AddRange(_lstImageInfo_it3);
            }
            if (buildType == 5) lst = _lstImageInfo_am;
            //路徑處理準備工作
            string strOutFilePath = "";
            string strOutLocalPath = "";
            string strFileExt = "";
            //暫存list
            List<AIclsRISImageInfo> lstInfo = new List<AIclsRISImageInfo>();
            //紀錄序計數器初化為0
            _intIndex = 0;
            _intPreloadCounter = 0;
            #region // 影像資訊分類
            for (int idx = 0; idx < lst.Count; idx++)
            {
                if (_isCancel) { break; }
                clsRISImageInfo item = lst[idx];
                string strFileName = item.m_strFileName;
                // Derives the local target path that both download methods check for and that the
                // unzip writes into.
                _common.m_mthRebuildPath(strFileName, out strOutFilePath, out strOutLocalPath, out strFileExt);
                string strMD5Server = "";
                //計算前2-5張是否要平行處理下載
                if (!File.Exists(strOutFilePath) && _intPreloadCounter < num)
                {
                    // Only missing files get an early server-hash lookup, and only while fewer
                    // than num entries have been made. Entries for files already on disk also
                    // count toward num, so with num 5 and the first two files present, only the
                    // next three records are looked up. Later entries carry an empty hash, and the
                    // download looks it up then.
                    strMD5Server = m_mthGetServerFileMD5(_objfs, item.m_strFileServerRelativePath);
                    // A record whose lookup comes back blank gets no entry and does not count
                    // toward num, so the early lookups move on to the next record.
                    if (string.IsNullOrWhiteSpace(strMD5Server)) continue;
                }
                //製作AI用的資料結構
                AIclsRISImageInfo info = new AIclsRISImageInfo(item);
                info.m_strFileName = strOutFilePath;
                info.m_strMD5Server = strMD5Server;
                info.m_intIndex = _intIndex++;
                lstInfo.Add(info);
                _intPreloadCounter++;
            }
            #endregion
            //先清空再給值
            _lstAIImageInfo.Clear();
            _lstAIImageInfo_it1.Clear();
            _lstAIImageInfo_it2.Clear();
            _lstAIImageInfo_it3.Clear();
            _lstAIImageInfo_am.Clear();
            // buildType 4 stores its result in _lstAIImageInfo, like -1, and that is the list
            // m_mthGetImage4PreShow reads.
            if (buildType == -1) { _lstAIImageInfo.AddRange(lstInfo); return _lstAIImageInfo; }
            else if (buildType == 1) { _lstAIImageInfo_it1.AddRange(lstInfo); return _lstAIImageInfo_it1; }
            else if (buildType == 2) { _lstAIImageInfo_it2.AddRange(lstInfo); return _lstAIImageInfo_it2; }
            else if (buildType == 3) { _lstAIImageInfo_it3.AddRange(lstInfo); return _lstAIImageInfo_it3; }
            else if (buildType == 4) { _lstAIImageInfo.AddRange(lstInfo); return _lstAIImageInfo; }
            else if (buildType == 5) { _lstAIImageInfo_am.AddRange(lstInfo); return _lstAIImageInfo_am; }
            else { return new List<AIclsRISImageInfo>(); }
        }
        /// <summary>
        /// Works like the buildType -1 build over the whole record list, but walks it through a
        /// concurrent queue and also returns a queue of the same entries for the queue download. It
        /// leaves the stored AI lists untouched.
        /// </summary>
        public List<AIclsRISImageInfo> m_mthBuildAIImageInfo(out ConcurrentQueue<AIclsRISImageInfo> queueAIInfo,
            int buildType = -1, int num = 5)
        {
            
            //路徑處理準備工作
            string strOutFilePath = "";
            string strOutLocalPath = "";
            string strFileExt = "";
            queueAIInfo = new ConcurrentQueue<AIclsRISImageInfo>();
            List<AIclsRISImageInfo> lstInfo = new List<AIclsRISImageInfo>();
            //紀錄序計數器初始化為0
            _intIndex = 0;
            _intPreloadCounter = 0;
            #region // 影像資訊分類
            //創建生產消費者佇列
            _queueSelectedInfo = new ConcurrentQueue<clsRISImageInfo>(_lstImageInfo);
            //生產消費者執行            
            while (!(_queueSelectedInfo.IsEmpty)) {
                // A cancel leaves the remaining records in _queueSelectedInfo and returns only the
                // entries built so far.
                if (_isCancel) { break; }
                clsRISImageInfo item;
                // TryDequeue fails only if another consumer empties the queue between the IsEmpty
                // test and this call; the loop then tests IsEmpty again.
                if (_queueSelectedInfo.TryDequeue(out item)) {
                    string strFileName = item.m_strFileName;
                    _common.m_mthRebuildPath(strFileName, out strOutFilePath, out strOutLocalPath, out strFileExt);
                    string strMD5Server = "";
                    //計算前5張是否要平行處理下載                
                    if (!File.Exists(strOutFilePath) && _intPreloadCounter < num)
                    {
                        strMD5Server = m_mthGetServerFileMD5(_objfs, item.m_strFileServerRelativePath);
                        // As in the list build, a blank hash drops the record from both outputs
                        // without counting toward num.
                        if (string.IsNullOrWhiteSpace(strMD5Server))
                        {
                            continue;
                        }
                    }
                    //製作AI用的資料結構
                    AIclsRISImageInfo info = new AIclsRISImageInfo(item);
                    info.m_strFileName = strOutFilePath;
                    info.m_strMD5Server = strMD5Server;
                    info.m_intIndex = _intIndex++;
                    queueAIInfo.Enqueue(info);
                    lstInfo.Add(info);
                    _intPreloadCounter++;
                }
            }
            #endregion
            
            // The list and the out queue hold the same entry objects, so hashes the download
            // writes back onto a dequeued entry are also seen through the list.
            return lstInfo;
        }
        /// <summary>
        /// Queues the given entries in list order. The entries are shared, not copied, and the new
        /// queue replaces any earlier one in _queueAIImageInfo.
        /// </summary>
        public ConcurrentQueue<AIclsRISImageInfo> m_mthConvert2ConcurrentQueue(List<AIclsRISImageInfo> p_lstImageInfo) { 
            _queueAIImageInfo = new ConcurrentQueue<AIclsRISImageInfo>();
            foreach (AIclsRISImageInfo item in p_lstImageInfo) {
                _queueAIImageInfo.Enqueue(item);
            }
            return _queueAIImageInfo;
        }
        /// <summary>
        /// Builds a new ordering of p_lstIn: NCCT/PCCT groups first, then types above 3, then type
        /// 0 records each followed by a matching type 3 record. The input list is not changed. Type
        /// 2 and 3 entries appear only through a match, so unmatched ones are left out and a
        /// matched one can appear more than once.
        /// </summary>
        public void m_mthReorderAIImageInfo(List<AIclsRISImageInfo> p_lstIn, out List<AIclsRISImageInfo> p_lstOut)
        {
            p_lstOut = new List<AIclsRISImageInfo>();
            List<AIclsRISImageInfo> lstItemType2_Pair = new List<AIclsRISImageInfo>();
            List<AIclsRISImageInfo> lstItemType_other = new List<AIclsRISImageInfo>();
            List<AIclsRISImageInfo> lstItemOST = new List<AIclsRISImageInfo>();

            #region //[需求]進而簡化模型判讀流程:先將原始CT跟Reconstruction Images做Match
            foreach (AIclsRISImageInfo item in p_lstIn)
            {
                int intType = item.m_intImageType;
                #region//IT0
                if (intType == 0)
                {
                    string item_imageUID = item.m_strImageUID;
                    lstItemOST.Add(item);
                    //反推: 只找IT3 --Orignal NCCT
                    foreach (AIclsRISImageInfo item_od in p_lstIn)
                    {
                        int od_intType = item_od.m_intImageType;
                        if (od_intType != 3)
                        { //IT3(Orignal NCCT)
                            continue;
                        }
                        else
                        {
                            string item_od_imageUID = item_od.m_strImageUID;
                            if (item_od_imageUID.StartsWith(item_imageUID))
                            {
                                lstItemOST.Add(item_od);
                                break;
                            }
                        }
                    }
                }
                #endregion
                #region//IT1-IT2-IT3
                if (intType == 1)
                {
                    //加速搜尋的目的                 
                    string item_imageUID = item.m_strImageUID;
                    // Type 1 matching compares UIDs without their last character, so "1.2.3A",
                    // "1.2.3B" and "1.2.3C", typed 1, 2 and 3, form one group; each UID compared
                    // this way must be non-empty.
                    string item_imageUID_Filter = item_imageUID.Substring(0, item_imageUID.Length - 1);
                    //反推: 只找IT2-IT3同Acc做配對結果 --NCCT-PCCT
                    foreach (AIclsRISImageInfo item_od in p_lstIn)
                    {
                        int od_intType = item_od.m_intImageType;
                        if (od_intType != 2)
                        { //IT2(PCCT)
                            continue;
                        }
                        else
                        {
                            string item_od_imageUID = item_od.m_strImageUID;
                            string item_od_imageUID_Filter = item_od_imageUID.Substring(0, item_od_imageUID.Length - 1);
                            if (item_imageUID_Filter == item_od_imageUID_Filter)
                            {
                                lstItemType2_Pair.Add(item);
                                lstItemType2_Pair.Add(item_od);
                                //反推: 只找IT3--Orignal NCCT
                                foreach (AIclsRISImageInfo item_recon in p_lstIn)
                                {
                                    int recon_intType = item_recon.m_intImageType;
                                    if (recon_intType != 3)
                                    { //IT3(Orignal NCCT)
                                        continue;
                                    }
                                    else
                                    {
                                        string item_recon_imageUID = item_recon.m_strImageUID;
                                        string item_recon_imageUID_Filter = item_recon_imageUID.Substring(0, item_recon_imageUID.Length - 1);
                                        // The type 3 record is found with the NCCT's trimmed UID,
                                        // so a group is NCCT, PCCT and at most one type 3 record;
                                        // with no type 3 match the group is just the pair.
                                        if (item_imageUID_Filter == item_recon_imageUID_Filter)
                                        {
                                            lstItemType2_Pair.Add(item_recon);
                                            break;
                                        }
                                    }
                                }
                                // Stops after the first PCCT match, so an NCCT joins at most one
                                // group; an NCCT with no PCCT match is left out entirely.
                                break;
                            }
                        }
                    }
                }
                #endregion
                #region//IT4 OP & OS & SCS
                // Types above 3 are kept as they are; UIDs are not checked for marker words here,
                // unlike in the record sorting methods.
                if (intType > 3)
                {
                    lstItemType_other.Add(item);
                }
                #endregion
            }
            p_lstOut.AddRange(lstItemType2_Pair);
            p_lstOut.AddRange(lstItemType_other);
            p_lstOut.AddRange(lstItemOST);
            #endregion            
        }
        /// <summary>
        /// Returns the first num entries of _lstAIImageInfo, the list filled by buildType -1 or 4.
        /// The result is the internal preview list, so the next call clears and refills the same
        /// object. A num of zero or less gives an empty list.
        /// </summary>
        public List<AIclsRISImageInfo> m_mthGetImage4PreShow(int num)
        {
            _lstAIImageInfo_PreShow.Clear();
            int cnt = _lstAIImageInfo.Count;
            if(num < cnt) _lstAIImageInfo_PreShow.AddRange(_lstAIImageInfo.Take(num).ToList());
            else _lstAIImageInfo_PreShow.AddRange(_lstAIImageInfo);//候選列表數量不足時,直接顯示所有候選清單
                        
            return _lstAIImageInfo_PreShow;
        }
        /// <summary>
        /// Cuts the list into consecutive chunks of perNum entries, keyed from 1. For 7 entries and
        /// perNum 3 the result is {1: entries 0–2, 2: entries 3–5, 3: entry 6}. An empty input
        /// gives an empty dictionary, and perNum must not be zero, since the modulo would throw
        /// DivideByZeroException.
        /// </summary>
        public Dictionary<int, List<AIclsRISImageInfo>> m_mthListSpliter(List<AIclsRISImageInfo> p_lstImageInfo, int perNum)
        {
            //將每一筆Report資料切分變成每N顆
            Dictionary<int, List<AIclsRISImageInfo>> dicItem = new Dictionary<int, List<AIclsRISImageInfo>>();

            List<AIclsRISImageInfo> lst = new List<AIclsRISImageInfo>();
            int pid = 0;
            int rowCount = p_lstImageInfo.Count;
            for (int i = 0; i < rowCount; i++)
            {
                AIclsRISImageInfo item = p_lstImageInfo[i];
                lst.Add(item);
                // A chunk closes when its size reaches perNum or at the last entry, which is how
                // the short tail chunk gets stored.
                if (((i + 1) % perNum == 0) || (i + 1) == rowCount)
                {
                    pid++;
                    dicItem.Add(pid, lst);
                    lst = new List<AIclsRISImageInfo>();
                }
            }
            return dicItem;
        }
        /// <summary>
        /// Asks the file service for the hash of a server file. Any exception is logged with the
        /// path and yields string.Empty, so callers treat a failed call the same as a blank reply.
        /// </summary>
        public string m_mthGetServerFileMD5(FileManager.FileServiceClient p_objfs, string p_strFileUrl)
        {
            string strRet = string.Empty;
            try
            {
                strRet = p_objfs.CompareFileHashValue(p_strFileUrl, "");
            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError(p_strFileUrl + "\t" + ex.Message);           
            }
            return strRet;
        }
        /// <summary>
        /// Downloads the .zip for each entry whose target file is missing, trying up to three
        /// times, while m_mthExecUnzipFile polls for those archives. An entry with no server hash,
        /// or with no archive after the attempts, goes into _dicGiveUpFile so the unzip poll stops
        /// waiting for it.
        /// </summary>
        public void m_mthExecDownLoad(List<AIclsRISImageInfo> p_lstImageInfo)
        {
            if (_isDownloading) return;
            _isDownloading = true;
            clsLogText objLogText = new clsLogText();
            try
            {
                _intLoadedCounter = 0;
                // Give-ups from an earlier run are forgotten here, and the unzip poll reads this
                // same dictionary.
                _dicGiveUpFile.Clear();
                // Downloads use plain HTTP to the host and port of the service endpoint; each
                // file's server-relative path is appended to this base.
                string strUri = "http://" + _objfs.Endpoint.Address.Uri.Authority + "/";
                for (int idx = 0; idx < p_lstImageInfo.Count; idx++)
                {
                    AIclsRISImageInfo item = p_lstImageInfo[idx];
                    if (_isCancel) { break; }
                    //本機已存在檔案
                    if (File.Exists(item.m_strFileName))
                    {
                        // A target file that already exists counts as loaded without any server
                        // call.
                        _intLoadedCounter++;
                        continue;
                    }
                    //File from PACS
                    string strOutFilePath = item.m_strFileName;
                    // The archive sits next to the target under the same name with .zip added,
                    // which is also where m_mthExecUnzipFile looks for it.
                    string strOutLocalPath = strOutFilePath + ".zip"; //fileMD5Check & rename to ".png"
                    string strMD5Server = item.m_strMD5Server;
                    string strMD5Local = item.m_strMD5Local;
                    //加速程式執行若遇Server端檔案有錯誤直接Skip
                    if (string.IsNullOrWhiteSpace(strMD5Server))
                    {
                        strMD5Server = m_mthGetServerFileMD5(_objfs, item.m_strFileServerRelativePath);
                        if (string.IsNullOrWhiteSpace(strMD5Server))
                        {
                            // Keyed by target path, the same key m_mthExecUnzipFile checks; the
                            // entry also counts toward _intLoadedCounter.
                            _dicGiveUpFile[item.m_strFileName] = true;
                            _intLoadedCounter++;
                            continue;
                        }
                        //更新從AIList來的m_strMD5Server值
                        item.m_strMD5Server = strMD5Server;
                    }
                    //從Server下載
                    for (int cnt = 0; cnt < 3; cnt++)
                    {//最多重複3次
                        bool isExec = false;
                        //如果本機已存在檔案,必須排除本機端影響
                        if (File.Exists(strOutLocalPath) && !strMD5Server.Equals(strMD5Local))
                        {
                            // An archive already present is downloaded again only when the server
                            // hash differs from the hash recorded after the last unzip. When the
                            // hashes match, no attempt downloads and the existing archive is kept.
                            if (clsCommon.IsFileCanUse(strOutLocalPath))
                            {
                                // A stale archive that is free to open is deleted so the download
                                // can write to the same path.
                                File.Delete(strOutLocalPath);
                                isExec = true;  //刪除舊檔「同路徑下僅有.zip檔」
                            }
                            else
                            { //確認檢查舊檔有無在執行中或被占用，若被占用則rename                                
                                // A locked archive is left alone and the download goes to a new
                                // name. Replace changes the path only where it contains ".png";
                                // for example "x.png.zip" becomes "x.1.png.zip".
                                strOutLocalPath = strOutLocalPath.Replace(".png", ".1.png");
                                isExec = true;
                            }                            
                        }
                        else if (!File.Exists(strOutLocalPath))
                        {
                            //1.本機端不存在等需要下載
                            //2.此2個地方應該是下載到相同目錄路徑，非同name
                            isExec = true;    //未存在舊檔「同路徑下僅有.zip檔」
                        }
                        //執行下載
                        if (isExec) {
                            // IsFileNameCanUse gates each attempt; when it refuses, that attempt
                            // passes without downloading.
                            if (clsCommon.IsFileNameCanUse(strOutLocalPath))
                            {
                                clsCommon.m_mthDownloadFile(
                                strUri + item.m_strFileServerRelativePath,
                                strOutLocalPath);
                                // Success is judged only by the archive existing afterwards; a
                                // failed attempt falls through to the next of the three.
                                if (File.Exists(strOutLocalPath))
                                {
                                    _intLoadedCounter++;
                                    break;
                                }
                            }
                        }                                           
                    }                    
                    // After three failed attempts the entry is given up, but unlike the
                    // missing-hash case it is not counted as loaded.
                    if (!File.Exists(strOutLocalPath)) _dicGiveUpFile[item.m_strFileName] = true;
                }
            }
            catch (Exception ex)
            {
                objLogText.LogError(ex);
                _isDownloading = false; //錯誤再啟用一次1/2
            }
            finally
            {
                // Any exception ends the whole run after logging; this clears the flag either way
                // so the next call can start.
                _isDownloading = false;
            }
        }
        /// <summary>
        /// Polls once a second until every target file exists or was given up by the download,
        /// unzipping any .zip that is free to open. It stops early only on cancel. The flag blocks
        /// a second concurrent run.
        /// </summary>
        public void m_mthExecUnzipFile(List<AIclsRISImageInfo> p_lstImageInfo)
        {
            if (_isUnzipping) return;
            _isUnzipping = true;
            clsLogText objLogText = new clsLogText();
            try
            {
                //20220913--do a bug fixed for unzip functional block
                //blocked on "If(_intLoadedCounter < p_lstImageInfo.Count)" while rows of images not equal to img_num which loaded.
                int cntFileMax = p_lstImageInfo.Count;
                // Counts, in each pass, how many entries are settled: target present, given up, or
                // unzipped during this pass. The loop ends once one pass settles them all.
                int cntFileWant = 0;
                while (cntFileWant < cntFileMax)
                {
                    if (_isCancel) { break; }
                    cntFileWant = 0;
                    for (int idx = 0; idx < p_lstImageInfo.Count; idx++)
                    {
                        AIclsRISImageInfo item = p_lstImageInfo[idx];
                        if (_isCancel) { break; }
                        //已存在，或下載已放棄
                        if (File.Exists(item.m_strFileName) || _dicGiveUpFile.ContainsKey(item.m_strFileName))
                        {
                            // Given-up entries count as settled, so a file that will never arrive
                            // does not keep the poll running.
                            cntFileWant++;
                            continue;
                        }
                        string strOutFilePath = item.m_strFileName;
                        string strOutLocalPath = strOutFilePath + ".zip";
                        // Unzips only when the archive is there but the target is not; an entry
                        // with neither stays unsettled and is checked again next pass.
                        if (File.Exists(strOutLocalPath) && !File.Exists(strOutFilePath))
                        {
                            //增加加壓檔案狀態判定－some time the file still in queue status
                            try
                            {
                                // An archive still in use, such as one the download is writing, is
                                // skipped and retried next pass.
                                if (clsCommon.IsFileCanUse(strOutLocalPath))
                                {
                                    // Extracts into the archive's own folder; the substring keeps
                                    // everything up to and including the last directory separator.
                                    string strOutFolderPathInZip = strOutLocalPath.Substring(0, strOutLocalPath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                                    ZipHelper.UnZip(strOutLocalPath, strOutFolderPathInZip, "", true);
                                    // Records the archive's hash, so a later download compares the
                                    // server hash with it and skips fetching an unchanged archive
                                    // again.
                                    item.m_strMD5Local = _common.m_strGetHashValue(strOutLocalPath);
                                    cntFileWant++;
                                }
                            }
                            catch (Exception ex)
                            {
                                // On failure the archive and any partial target are removed when
                                // free, so a later download fetches the archive again instead of
                                // unzipping a broken one.
                                string shortPaht = strOutFilePath.Substring(strOutFilePath.LastIndexOf("\\") + 1);
                                objLogText.LogError(
                                    string.Format("[UnZipError][Exception:{0}][ReportID:{1}][Path:{2}]", ex.Message, item.m_strReportID, shortPaht));
                                try
                                {
                                    if (clsCommon.IsFileCanUse(strOutLocalPath))
                                    {
                                        File.Delete(strOutLocalPath);
                                    }
                                    if (clsCommon.IsFileCanUse(strOutFilePath))
                                    {
                                        File.Delete(strOutFilePath);
                                    }
                                }
                                catch (Exception) { objLogText.LogError("[UnZipError][Delete file fail] " + shortPaht); }
                            }
                        }
                    }
                    // The pause follows every pass, including the one that settles the last entry,
                    // so the method returns about a second after the files are ready.
                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                objLogText.LogError(ex);
                _isUnzipping = false; //錯誤再啟用一次1/4
            }
            finally
            {
                _isUnzipping = false;
            }
        }
        /// <summary>
        /// Lets the catch below also receive corrupted-state exceptions, which .NET Framework
        /// otherwise does not deliver to managed catch blocks.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical]
        public void m_mthExecDownLoad(ConcurrentQueue<AIclsRISImageInfo> p_queueImageInfo)
        {
            // Drains the queue and, for each entry, downloads its archive the same way as the list
            // download, then unzips it at once. It has no in-progress flag and does not use
            // _dicGiveUpFile, so the polling unzip never learns of entries skipped here. Each
            // TryDequeue hands an entry to only one caller, even when several threads drain the
            // same queue.
            clsLogText objLogText = new clsLogText();
            try
            {
                // Counts entries already present, entries without a server hash and entries
                // unzipped here; a failed download or unzip adds nothing.
                _intLoadedCounter = 0;
                string strUri = "http://" + _objfs.Endpoint.Address.Uri.Authority + "/";
                // Dequeuing empties the caller's queue as it goes, and a cancel leaves the rest
                // queued.
                while (!(p_queueImageInfo.IsEmpty))
                {
                    if (_isCancel) { break; }
                    bool bRet;
                    AIclsRISImageInfo item;
                    // TryDequeue fails only when another consumer took the last entry after the
                    // IsEmpty test.
                    bRet = p_queueImageInfo.TryDequeue(out item);
                    if (bRet)
                    {
                        //本機已存在檔案
                        if (File.Exists(item.m_strFileName))
                        {
                            _intLoadedCounter++;
                            continue;
                        }
                        //File from PACS
                        string strOutFilePath = item.m_strFileName;
                        string strOutLocalPath = strOutFilePath + ".zip"; //fileMD5Check & rename to ".png"
                        string strMD5Server = item.m_strMD5Server;
                        string strMD5Local = item.m_strMD5Local;
                        //加速程式執行若遇Server端檔案有錯誤直接Skip
                        if (string.IsNullOrWhiteSpace(strMD5Server))
                        {
                            strMD5Server = m_mthGetServerFileMD5(_objfs, item.m_strFileServerRelativePath);
                            if (string.IsNullOrWhiteSpace(strMD5Server))
                            {
                                _intLoadedCounter++;
                                continue;
                            }
                            //更新從AIList來的m_strMD5Server值
                            item.m_strMD5Server = strMD5Server;
                        }
                        //從Server下載
                        for (int cnt = 0; cnt < 3; cnt++)
                        {//最多重複3次
                            bool isExec = false;
                            //如果本機已存在檔案,必須排除本機端影響
                            if (File.Exists(strOutLocalPath) && !strMD5Server.Equals(strMD5Local))
                            {
                                //簡單排除本機暫存衝突問題
                                if (clsCommon.IsFileCanUse(strOutLocalPath))
                                {
                                    File.Delete(strOutLocalPath); //刪除舊檔「同路徑下僅有.zip檔」
                                    isExec = true;
                                }
                                else
                                {   //確認檢查舊檔有無在執行中或被占用，若被占用則rename
                                    // Same renaming rule as the list download: only a path
                                    // containing ".png" changes.
                                    strOutLocalPath = strOutLocalPath.Replace(".png", ".1.png");
                                    isExec = true;
                                }
                            }
                            else if (!File.Exists(strOutLocalPath))
                            {
                                //1.本機端不存在等需要下載
                                //2.此2個地方應該是下載到相同目錄路徑，非同name
                                isExec = true;    //未存在舊檔「同路徑下僅有.zip檔」                                
                            }
                            //執行下載
                            if (isExec)
                            {
                                if (clsCommon.IsFileNameCanUse(strOutLocalPath)) //合規檔名.30s
                                {
                                    clsCommon.m_mthDownloadFile(
                                        strUri + item.m_strFileServerRelativePath,
                                        strOutLocalPath);
                                    // When nothing is downloaded, the loop simply uses up its
                                    // three attempts; the unzip step below still runs if an
                                    // archive exists.
                                    if (File.Exists(strOutLocalPath)) break;
                                    //直到.zip檔有被下載之後才跳出,失敗就超過中斷時間(自定義).
                                }
                            }
                        }
                        //執行解壓縮
                        if (File.Exists(strOutLocalPath) && !File.Exists(strOutFilePath))
                        {
                            //增加加壓檔案狀態判定－some time the file still in queue status
                            try
                            {
                                // A busy archive is not retried later in this method, so that
                                // entry is left unextracted and uncounted.
                                if (clsCommon.IsFileCanUse(strOutLocalPath))
                                {
                                    string strOutFolderPathInZip = strOutLocalPath.Substring(0, strOutLocalPath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                                    ZipHelper.UnZip(strOutLocalPath, strOutFolderPathInZip, "", true);
                                    // As in the polling unzip, the archive hash is stored for the
                                    // next hash comparison.
                                    item.m_strMD5Local = _common.m_strGetHashValue(strOutLocalPath);
                                    _intLoadedCounter++;
                                }
                            }
                            catch (Exception ex)
                            {
                                string shortPaht = strOutFilePath.Substring(strOutFilePath.LastIndexOf("\\") + 1);
                                objLogText.LogError(
                                    string.Format("[UnZipError][Exception:{0}][ReportID:{1}][Path:{2}]", ex.Message, item.m_strReportID, shortPaht));
                                try
                                {
                                    // Cleanup after a failed unzip matches m_mthExecUnzipFile,
                                    // leaving neither a broken archive nor a partial target
                                    // behind.
                                    if (clsCommon.IsFileCanUse(strOutLocalPath))
                                    {
                                        File.Delete(strOutLocalPath);
                                    }
                                    if (clsCommon.IsFileCanUse(strOutFilePath))
                                    {
                                        File.Delete(strOutFilePath);
                                    }
                                }
                                catch (Exception) { objLogText.LogError("[UnZipError][Delete file fail] " + shortPaht); }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors end the drain after logging, and entries not yet dequeued stay in the
                // queue.
                objLogText.LogError(ex);
            }
            finally
            {
            }
        }
    }
}
