/*
 * Stores and reads, through clsDbHelper on PostgreSQL, the captured report images, print
 * selections, lesion records with one detail row per lesion plus their edit history, BI-RADS
 * grades, probe positions, videos and per-hospital AI settings. Rows of t_ris_reportimage and
 * t_ris_printimage both pass through m_lngGetImages, which maps either table onto clsRISImageInfo.
 * An AI analysis result travels as text written by m_strResultText and read back by
 * m_objParseResult. Lesion text is a ';'-separated list of entries, each a CLS_ code and four
 * numbers, parsed when saving details and when ranking lesions by area. Changes spanning several
 * statements share one connection and transaction and commit only at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Npgsql;
using jalmeBex.Base.Global.Data;
using jalmeBex.Base.ValueObject;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Base.Utility_AI.Svc
{
    /// <summary>
    /// Report images, their lesions, BI-RADS grades, probe positions, videos and AI settings, on PostgreSQL.
    /// Members that change data return the rows changed (or 1), readers 1 or the rows found; an error throws to the caller.
    /// </summary>
    public class clsFileService : Inf_clsFileService
    {
        // A lesion record whose rectangles hold no lesion: only the valid region, or only the CLS_NO classes.
        private const string s_strHealthy = "l.fileid_int is not null and coalesce(l.lesionsrect_vchr, '') !~ 'CLS_(?!NO)'";

        /// <summary>
        /// Null and DBNull both become an empty string, so optional text columns never hand null to
        /// callers.
        /// </summary>
        private static string Str(object p_obj)
        {
            return p_obj == null || p_obj == DBNull.Value ? "" : p_obj.ToString();
        }

        /// <summary>
        /// Image records from rows of t_ris_reportimage or t_ris_printimage.
        /// </summary>
        private static long m_lngGetImages(string p_strSql, out List<clsRISImageInfo> p_lstImageInfo, params object[] p_objArgs)
        {
            // p_objArgs fill the ? marks in order, and every caller passes the hospital first to
            // match its SQL.
            DataTable dt = clsDbHelper.Query(p_strSql, p_objArgs);
            p_lstImageInfo = new List<clsRISImageInfo>();
            foreach (DataRow dr in dt.Rows)
            {
                clsRISImageInfo objInfo = new clsRISImageInfo();
                objInfo.m_strReportID = Str(dr["reportid_vchr"]);
                objInfo.m_strImageUID = Str(dr["imageuid_vchr"]);
                objInfo.m_strModality = Str(dr["modality_chr"]);
                objInfo.m_strFileName = Str(dr["filename_vchr"]);
                objInfo.m_intCaptureType = Convert.ToInt32(dr["capturetype_int"]);
                objInfo.m_intImageType = Convert.ToInt32(dr["imagetype_int"]);
                objInfo.m_strDateUTC = Str(dr["imagegroup_vchr"]);
                // A null positive_int reads as 0.
                objInfo.m_intIsPositive = dr["positive_int"] == DBNull.Value ? 0 : Convert.ToInt32(dr["positive_int"]);
                // Only t_ris_printimage has seqid_int, so this column tells the two tables apart.
                // Print rows fill the sequence, number and checked flag, while report rows fill
                // the source PC, path, validity and AI result.
                if (dt.Columns.Contains("seqid_int"))
                {
                    objInfo.m_strPrintImageSeqID = dr["seqid_int"].ToString();
                    objInfo.m_intPrintImageNum = Convert.ToInt32(dr["num_int"]);
                    // The checked flag is true only for status_int 1. num_int and status_int must
                    // be non-null, since Convert throws on DBNull.
                    objInfo.m_blnIsChecked = Convert.ToInt32(dr["status_int"]) == 1;
                }
                else
                {
                    objInfo.m_strPCSerialID = Str(dr["pcserialid_vchr"]);
                    objInfo.m_strFileServerRelativePath = Str(dr["fileserverrelativepath_vchr"]);
                    objInfo.m_intIsValid = Convert.ToInt32(dr["validinvalid_int"]);
                    // similar_int and validinvalid_int must be non-null. A null airesult_vchr
                    // becomes empty text, which parses to a result with no crop and no lesions.
                    objInfo.m_AIAnalysisResult = m_objParseResult(Str(dr["airesult_vchr"]), Convert.ToInt32(dr["similar_int"]));
                }
                p_lstImageInfo.Add(objInfo);
            }
            // Returns 1 when any row came back and 0 otherwise, not the row count.
            return dt.Rows.Count > 0 ? 1 : 0;
        }

        /// <summary>
        /// Returns the insert's row count. The AI result is stored twice over, as text from
        /// m_strResultText and as its similarity cast to int. positive_int and validinvalid_int are
        /// not set here.
        /// </summary>
        private static long m_lngInsertImage(clsRISImageInfo p_objInfo, string p_strHospitalID)
        {
            return clsDbHelper.Execute("insert into t_ris_reportimage (hospitalid_chr, reportid_vchr, imageuid_vchr, modality_chr, filename_vchr, capturetype_int, imagetype_int, pcserialid_vchr, imagegroup_vchr, airesult_vchr, similar_int) " +
                "values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", p_strHospitalID, p_objInfo.m_strReportID, p_objInfo.m_strImageUID, p_objInfo.m_strModality, p_objInfo.m_strFileName,
                p_objInfo.m_intCaptureType, p_objInfo.m_intImageType, p_objInfo.m_strPCSerialID, p_objInfo.m_strDateUTC, m_strResultText(p_objInfo.m_AIAnalysisResult), (int)p_objInfo.m_AIAnalysisResult.nSimilarity);
        }

        /// <summary>
        /// Returns the new row's seqid_int through 'returning'. A null modality is stored as "US",
        /// and a null p_strEmpno leaves empno_chr null.
        /// </summary>
        private static long m_lngInsertPrintImage(clsRISImageInfo p_objInfo, int p_intNum, string p_strHospitalID, string p_strEmpno)
        {
            return Convert.ToInt64(clsDbHelper.Scalar("insert into t_ris_printimage (hospitalid_chr, reportid_vchr, imageuid_vchr, modality_chr, filename_vchr, capturetype_int, imagetype_int, imagegroup_vchr, positive_int, num_int, empno_chr) " +
                "values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?) returning seqid_int", p_strHospitalID, p_objInfo.m_strReportID, p_objInfo.m_strImageUID, p_objInfo.m_strModality ?? "US", p_objInfo.m_strFileName,
                p_objInfo.m_intCaptureType, p_objInfo.m_intImageType, p_objInfo.m_strDateUTC, p_objInfo.m_intIsPositive, p_intNum, p_strEmpno));
        }

        /// <summary>
        /// An analysis result as "x y w h" of the crop, then ";type x y w h" for each lesion; null without one.
        /// </summary>
        private static string m_strResultText(BUAnalysisResult p_objResult)
        {
            // Without a lesion array the result is stored as null, which m_objParseResult later
            // reads back as empty text through Str.
            if (p_objResult.LessionRects == null) return null;
            // For example, crop (10, 20, 300, 200) with one lesion of type 2 at (5, 6, 7, 8) gives
            // "10 20 300 200;2 5 6 7 8".
            StringBuilder sb = new StringBuilder(string.Format("{0} {1} {2} {3}", p_objResult.rCropRect.x, p_objResult.rCropRect.y, p_objResult.rCropRect.w, p_objResult.rCropRect.h));
            // The loop stops at nLessionsCount or at the rectangle array's length, whichever is
            // smaller. LessionTypes must be at least that long.
            for (int i = 0; i < p_objResult.nLessionsCount && i < p_objResult.LessionRects.Length; i++)
            {
                Rect r = p_objResult.LessionRects[i];
                sb.AppendFormat(";{0} {1} {2} {3} {4}", (int)p_objResult.LessionTypes[i], r.x, r.y, r.w, r.h);
            }
            return sb.ToString();
        }

        private static BUAnalysisResult m_objParseResult(string p_strText, int p_intSimilar)
        {
            // Both arrays are always MaxLessions long, so the slots past the parsed lesions keep
            // their default values.
            BUAnalysisResult objResult = new BUAnalysisResult { LessionRects = new Rect[BUAnalysisResult.MaxLessions], LessionTypes = new LessionType[BUAnalysisResult.MaxLessions], nSimilarity = (ImageSimilarity)p_intSimilar };
            // Empty text gives no parts, leaving the crop at its default and nLessionsCount at 0.
            string[] arrParts = p_strText.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < arrParts.Length; i++)
            {
                // Each part must be integers separated by single spaces, or int.Parse throws. The
                // crop part needs four numbers and a lesion part five.
                int[] arr = arrParts[i].Split(' ').Select(int.Parse).ToArray();
                if (i == 0)
                {
                    objResult.rCropRect = new Rect { x = arr[0], y = arr[1], w = arr[2], h = arr[3] };
                }
                else if (i <= BUAnalysisResult.MaxLessions)
                {
                    objResult.LessionTypes[i - 1] = (LessionType)arr[0];
                    objResult.LessionRects[i - 1] = new Rect { x = arr[1], y = arr[2], w = arr[3], h = arr[4] };
                    // The count follows the last stored lesion. "10 20 300 200;2 5 6 7 8" ends
                    // with nLessionsCount 1 and the lesion in slot 0.
                    objResult.nLessionsCount = i;
                }
            }
            return objResult;
        }

        /// <summary>
        /// For CLS_MT, CLS_BT, CLS_CT, CLS_LG and CLS_HP: the report's files with a lesion of that class and
        /// that lesion's text, biggest lesion (w x h) first.
        /// </summary>
        private static List<KeyValuePair<string, string>>[] m_arrBiggestByLesionType(string p_strHospitalID, string p_strReportID)
        {
            // The code order is fixed: both public overloads read result index 0 to 4 as MT, BT,
            // CT, LG and HP.
            string[] arrCodes = { "CLS_MT", "CLS_BT", "CLS_CT", "CLS_LG", "CLS_HP" };
            List<Tuple<string, string, long>>[] arrFound = arrCodes.Select(c => new List<Tuple<string, string, long>>()).ToArray();
            foreach (DataRow dr in clsDbHelper.Query("select filename_vchr, lesionsrect_vchr from t_ris_imagelesion where hospitalid_chr = ? and reportid_vchr = ?", p_strHospitalID, p_strReportID).Rows)
            {
                foreach (string strLesion in Str(dr[1]).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Entries are "code x y w h". Entries with unknown codes or fewer than five
                    // fields are skipped.
                    string[] arr = strLesion.Trim().Split(' ');
                    int intIndex = Array.IndexOf(arrCodes, arr[0]);
                    if (intIndex < 0 || arr.Length < 5) continue;
                    // The area w times h is computed in long, so large boxes cannot overflow int.
                    // A non-numeric width or height makes int.Parse throw.
                    arrFound[intIndex].Add(Tuple.Create(Str(dr[0]), strLesion.Trim(), (long)int.Parse(arr[3]) * int.Parse(arr[4])));
                }
            }
            // Each list is sorted by area, largest first, and OrderByDescending keeps row order
            // for equal areas. A file with several lesions of one class appears once per lesion.
            // For example, file b with 20x10 (200) comes before file a with 10x10 (100).
            return arrFound.Select(l => l.OrderByDescending(t => t.Item3).Select(t => new KeyValuePair<string, string>(t.Item1, t.Item2)).ToList()).ToArray();
        }

        public long m_lngGetReportImage(string p_strReportID, string p_strModality, out List<clsRISImageInfo> p_lstImageInfo, string p_strHospitalID)
        {
            // Images of one modality, in imageid_int order. The return is 1 or 0, from
            // m_lngGetImages.
            return m_lngGetImages("select * from t_ris_reportimage where hospitalid_chr = ? and reportid_vchr = ? and modality_chr = ? order by imageid_int",
                out p_lstImageInfo, p_strHospitalID, p_strReportID, p_strModality);
        }

        /// <summary>
        /// The four single-image savers run the same insert and return its row count.
        /// </summary>
        public long m_lngSaveReportImage(clsRISImageInfo p_objImageInfo, string p_strHospitalID)
        {
            return m_lngInsertImage(p_objImageInfo, p_strHospitalID);
        }

        public long m_lngSaveReportImageToDB(clsRISImageInfo p_objImageInfo, string p_strHospitalID)
        {
            return m_lngInsertImage(p_objImageInfo, p_strHospitalID);
        }

        public long m_lngSaveReportImageList(List<clsRISImageInfo> p_lstImageInfo, string p_strHospitalID)
        {
            // Each image is a separate insert outside any transaction, so rows written before an
            // exception stay saved. The result is 1 unless an insert reports a negative count.
            long lngRes = 1;
            foreach (clsRISImageInfo objInfo in p_lstImageInfo)
            {
                if (m_lngInsertImage(objInfo, p_strHospitalID) < 0) lngRes = -1;
            }
            return lngRes;
        }

        public long m_lngSaveReportImageWithMacToDB(clsRISImageInfo p_objImageInfo, string p_strHospitalID)
        {
            return m_lngInsertImage(p_objImageInfo, p_strHospitalID);
        }

        public long m_lngSaveReportImageWithMacToDBEX(clsRISImageInfo p_objImageInfo, string p_strHospitalID)
        {
            return m_lngInsertImage(p_objImageInfo, p_strHospitalID);
        }

        public long m_lngDeleteImage(string p_strImageUID, string p_strHospitalID)
        {
            // Removes the rows of every report in the hospital that carry this image UID.
            return clsDbHelper.Execute("delete from t_ris_reportimage where imageuid_vchr = ? and hospitalid_chr = ?", p_strImageUID, p_strHospitalID);
        }

        public long m_lngGetImageCount(DateTime p_dtmStart, DateTime p_dtmEnd, out int p_intCount)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetPACSImageList(DateTime p_dtmStart, DateTime p_dtmEnd, out List<string> p_lstData)
        {
            throw new NotImplementedException();
        }

        public long m_lngUpdatePositive(string p_strImageUID, string p_strHospitalID, int p_intPositive)
        {
            // Updates every row of the hospital with this UID. The return is the number of rows
            // changed, 0 when none match.
            return clsDbHelper.Execute("update t_ris_reportimage set positive_int = ? where imageuid_vchr = ? and hospitalid_chr = ?", p_intPositive, p_strImageUID, p_strHospitalID);
        }

        public long m_lngGetPositiveStatus(string p_strImageUID, string p_strHospitalID, out int p_intPositive)
        {
            // max over the matching rows, with coalesce, turns no row or a null value into 0.
            p_intPositive = Convert.ToInt32(clsDbHelper.Scalar("select coalesce(max(positive_int), 0) from t_ris_reportimage where imageuid_vchr = ? and hospitalid_chr = ?", p_strImageUID, p_strHospitalID));
            return 1;
        }

        public long m_lngGetPositiveStatus(string p_strReportID, string p_strHospitalID, out Dictionary<string, int> p_dicFile_Type)
        {
            p_dicFile_Type = new Dictionary<string, int>();
            foreach (DataRow dr in clsDbHelper.Query("select filename_vchr, coalesce(positive_int, 0) positive_int from t_ris_reportimage where reportid_vchr = ? and hospitalid_chr = ? and filename_vchr is not null",
                p_strReportID, p_strHospitalID).Rows)
            {
                // Keyed by file name. When two rows share a name, whichever row is read last wins.
                p_dicFile_Type[dr["filename_vchr"].ToString()] = Convert.ToInt32(dr["positive_int"]);
            }
            return 1;
        }

        public long m_lngUpdateIntervalInfo(string p_strCreatorId, int p_intPlayInterval, int p_intAnalysisInterval, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetIntervalInfoByEmpId(string p_strCreatorId, string p_strHospitalID, out DataTable p_dtbResult)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetIntervalComboBoxInfo(string p_strHospitalID, out DataTable p_dtbResult)
        {
            throw new NotImplementedException();
        }

        public long m_lngDeleteImageByImageGroupId(string p_strImageGroupID, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngDeleteImageByImageGroupId(string p_strImageGroupID, string p_strHospitalID,string p_strReportID)
        {
            // Removes one capture group from one report only, and returns the rows deleted.
            return clsDbHelper.Execute("delete from t_ris_reportimage where imagegroup_vchr = ? and hospitalid_chr = ? and reportid_vchr = ?", p_strImageGroupID, p_strHospitalID, p_strReportID);
        }

        public long m_lngGetPrintReportImage(string p_strReportID, string p_strModality, out List<clsRISImageInfo> p_lstImageInfo, string p_strHospitalID)
        {
            // Only checked records (status_int 1) are returned, ordered by print number and then
            // by insertion sequence.
            return m_lngGetImages("select * from t_ris_printimage where hospitalid_chr = ? and reportid_vchr = ? and modality_chr = ? and status_int = 1 order by num_int, seqid_int",
                out p_lstImageInfo, p_strHospitalID, p_strReportID, p_strModality);
        }

        public long m_lngAddPrintImageRecord(clsRISImageInfo p_objInfo, int p_intNum, out string p_strSeqID, string p_strHospitalID)
        {
            // The long seqid_int becomes the caller's text sequence ID. The method returns 1
            // whatever that ID is.
            p_strSeqID = m_lngInsertPrintImage(p_objInfo, p_intNum, p_strHospitalID, null).ToString();
            return 1;
        }

        public long m_lngEditPrintImageRecord(clsRISImageInfo p_objInfo, string p_strHospitalID)
        {
            // A record is taken off the report when its image is no longer checked.
            if (!string.IsNullOrEmpty(p_objInfo.m_strPrintImageSeqID))
            {
                // With a sequence ID, exactly that record is updated, number included. int.Parse
                // throws when the ID is not an integer.
                return clsDbHelper.Execute("update t_ris_printimage set status_int = ?, num_int = ? where seqid_int = ? and hospitalid_chr = ?",
                    p_objInfo.m_blnIsChecked ? 1 : 0, p_objInfo.m_intPrintImageNum, int.Parse(p_objInfo.m_strPrintImageSeqID), p_strHospitalID);
            }
            // Without an ID, every record of the report with the same image group and image type
            // takes the checked state, and their numbers are left alone.
            return clsDbHelper.Execute("update t_ris_printimage set status_int = ? where reportid_vchr = ? and hospitalid_chr = ? and imagegroup_vchr = ? and imagetype_int = ?",
                p_objInfo.m_blnIsChecked ? 1 : 0, p_objInfo.m_strReportID, p_strHospitalID, p_objInfo.m_strDateUTC, p_objInfo.m_intImageType);
        }

        public long m_lngGetReportImageGroup(string p_strReportID, string p_strModality, out List<clsRISImageInfo> p_lstImageInfo, string p_strHospitalID)
        {
            // Every image of the report in capture order, whatever its modality.
            return m_lngGetImages("select * from t_ris_reportimage where hospitalid_chr = ? and reportid_vchr = ? order by imageid_int",
                out p_lstImageInfo, p_strHospitalID, p_strReportID);
        }

        public long m_lngSaveLesionInfoToDB(int p_intRectCount, string p_strReportID, string p_strFileName, string p_strValidRect, string p_strLesionsRect, string p_strHospitalID)
        {
            // The record and its details share one connection and transaction. Leaving the using
            // blocks without Commit rolls everything back, so one bad lesion entry saves nothing.
            using (NpgsqlConnection objConn = clsDbHelper.Open())
            using (NpgsqlTransaction objTrans = objConn.BeginTransaction())
            {
                // 'returning fileid_int' gives the new record's key, which each detail row below
                // references.
                long lngFileID = Convert.ToInt64(clsDbHelper.Command(objConn, "insert into t_ris_imagelesion (hospitalid_chr, reportid_vchr, filename_vchr, rectcount_int, validrect_vchr, lesionsrect_vchr) values (?, ?, ?, ?, ?, ?) returning fileid_int",
                    new object[] { p_strHospitalID, p_strReportID, p_strFileName, p_intRectCount, p_strValidRect, p_strLesionsRect }).ExecuteScalar());
                // Each lesion "CLS_xx a b c d" becomes a detail row, found again by its file and first two numbers.
                foreach (string strLesion in (p_strLesionsRect ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] arr = strLesion.Trim().Split(' ');
                    // Entries with fewer than five fields are skipped. The code text goes through
                    // clsImageFileManager.MappingLesionType and is stored as an int. A non-numeric
                    // field throws, undoing the whole save.
                    if (arr.Length < 5) continue;
                    clsDbHelper.Command(objConn, "insert into t_ris_lesiondetail (fileid_int, hospitalid_chr, reportid_vchr, lesiontype_int, left_int, top_int, right_int, bottom_int) values (?, ?, ?, ?, ?, ?, ?, ?)",
                        new object[] { lngFileID, p_strHospitalID, p_strReportID, (int)clsImageFileManager.MappingLesionType(arr[0]), int.Parse(arr[1]), int.Parse(arr[2]), int.Parse(arr[3]), int.Parse(arr[4]) }).ExecuteNonQuery();
                }
                objTrans.Commit();
                // Returns 1 once committed. p_intRectCount is stored as given and not compared
                // with the entries.
                return 1;
            }
        }

        public long m_lngGetLesionsInfoFromDB(string p_strReportID, string p_strFileName, out int p_intRectCount, out string p_strValidRect, out string p_strLesionsRect, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetLesionsInfoFromDB(string p_strReportID, string p_strFileName, string p_strHospitalID, out int p_intRectCount, out string p_strValidRect, out string p_strLesionsRect, out long p_lngFileID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetLesionCategoryFromDB(string p_strHospitalID, out List<string> p_lstData)
        {
            p_lstData = new List<string>();
            // Category names in index_int order. An empty list means the hospital has none.
            foreach (DataRow dr in clsDbHelper.Query("select name_vchr from t_bse_lesioncategory where hospitalid_chr = ? order by index_int", p_strHospitalID).Rows)
            {
                p_lstData.Add(dr[0].ToString());
            }
            return 1;
        }

        public long m_lngUpdateLesionInfo(string p_strLesionsRect, string p_strFileName, string p_strReportID, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngUpdateLesionInfo(string p_strEmpID, string p_strLesionsRect_New, clsImageLesionInfo p_clsLesionInfo_Bak, List<clsLesionDetail> p_lstLesionDetail_New, List<clsLesionDetail> p_lstLesionDetail_Bak)
        {
            using (NpgsqlConnection objConn = clsDbHelper.Open())
            using (NpgsqlTransaction objTrans = objConn.BeginTransaction())
            {
                // The text before the edit goes into the history, each changed lesion's old class likewise;
                // the lesion takes its new class and region.
                clsDbHelper.Command(objConn, "insert into t_ris_imagelesion_his (fileid_int, lesionsrect_vchr, empid_chr) values (?, ?, ?)",
                    new object[] { p_clsLesionInfo_Bak.m_lngFileID, p_clsLesionInfo_Bak.m_strLesionsRect, p_strEmpID }).ExecuteNonQuery();
                clsDbHelper.Command(objConn, "update t_ris_imagelesion set lesionsrect_vchr = ? where fileid_int = ?",
                    new object[] { p_strLesionsRect_New, p_clsLesionInfo_Bak.m_lngFileID }).ExecuteNonQuery();
                // New and old detail lists are paired by position, so the old list needs an entry
                // for the same lesion at every index of the new list. Extra old entries are
                // ignored.
                for (int i = 0; i < p_lstLesionDetail_New.Count; i++)
                {
                    clsLesionDetail objNew = p_lstLesionDetail_New[i];
                    clsDbHelper.Command(objConn, "insert into t_ris_lesiondetail_his (lesionid_int, lesiontype_int, empid_chr) values (?, ?, ?)",
                        new object[] { objNew.m_lngLesionID, (int)p_lstLesionDetail_Bak[i].m_enumLesionType, p_strEmpID }).ExecuteNonQuery();
                    clsDbHelper.Command(objConn, "update t_ris_lesiondetail set lesiontype_int = ?, left_int = ?, top_int = ?, right_int = ?, bottom_int = ? where lesionid_int = ?",
                        new object[] { (int)objNew.m_enumLesionType, objNew.m_intLeft, objNew.m_intTop, objNew.m_intRight, objNew.m_intBottom, objNew.m_lngLesionID }).ExecuteNonQuery();
                }
                // Any failure before this point rolls back the history rows and the updates
                // together.
                objTrans.Commit();
                return 1;
            }
        }

        public long m_lngGetAIParamFromDB(string p_strHospitalID, out int p_intEnable, out string p_strValidRect)
        {
            DataTable dt = clsDbHelper.Query("select enable_int, validrect_vchr from t_ris_aiparam where hospitalid_chr = ?", p_strHospitalID);
            // With no settings row the method gives enable 0, empty text and a return of 0.
            // Otherwise only the first row is read, and a null validrect_vchr gives empty text.
            p_intEnable = dt.Rows.Count == 0 ? 0 : Convert.ToInt32(dt.Rows[0][0]);
            p_strValidRect = dt.Rows.Count == 0 ? "" : dt.Rows[0][1].ToString();
            return dt.Rows.Count;
        }

        public long m_lngSaveCheckboxStatusToDB(string p_strCOI, string p_strFilter, string p_strHospitalID)
        {
            // The upsert is keyed on hospitalid_chr. It creates the settings row or changes only
            // these two columns, leaving enable, valid region and selected device as they were.
            return clsDbHelper.Execute("insert into t_ris_aiparam (hospitalid_chr, coi_vchr, filter_vchr) values (?, ?, ?) on conflict (hospitalid_chr) do update set coi_vchr = excluded.coi_vchr, filter_vchr = excluded.filter_vchr",
                p_strHospitalID, p_strCOI, p_strFilter);
        }

        public long m_lngGetCheckboxStatusFromDB(string p_strHospitalID, out string p_strCOI, out string p_strFilter)
        {
            DataTable dt = clsDbHelper.Query("select coi_vchr, filter_vchr from t_ris_aiparam where hospitalid_chr = ?", p_strHospitalID);
            // Both outputs are empty text when the hospital has no settings row. The return is the
            // row count.
            p_strCOI = dt.Rows.Count == 0 ? "" : dt.Rows[0][0].ToString();
            p_strFilter = dt.Rows.Count == 0 ? "" : dt.Rows[0][1].ToString();
            return dt.Rows.Count;
        }

        public long m_lngSaveAIInfoToDB(string p_strAIInfo, string p_strFileName, string p_strReportID, string p_strHospitalID)
        {
            // Each call adds a new row, even for a file already saved.
            return clsDbHelper.Execute("insert into t_ris_imageaiinfo (hospitalid_chr, reportid_vchr, filename_vchr, aiinfo_vchr) values (?, ?, ?, ?)", p_strHospitalID, p_strReportID, p_strFileName, p_strAIInfo);
        }

        public long m_lngSaveAnalysisStatusIntoDB(string p_strReportID, string p_strHospitalID, string p_strRemark, int type)
        {
            // Appends a status row each time, with no upsert.
            return clsDbHelper.Execute("insert into t_ris_analysisstatus (hospitalid_chr, reportid_vchr, remark_vchr, type_int) values (?, ?, ?, ?)", p_strHospitalID, p_strReportID, p_strRemark, type);
        }

        public long m_lngGetLesionsInfoFromDB(string p_strReportID, string p_strHospitalID, out List<string> p_lstFileName, out List<string> p_lstLesionsRect)
        {
            p_lstFileName = new List<string>();
            p_lstLesionsRect = new List<string>();
            // The two output lists are parallel: index i of each comes from the same record, in
            // fileid_int order.
            foreach (DataRow dr in clsDbHelper.Query("select filename_vchr, lesionsrect_vchr from t_ris_imagelesion where reportid_vchr = ? and hospitalid_chr = ? order by fileid_int", p_strReportID, p_strHospitalID).Rows)
            {
                p_lstFileName.Add(Str(dr["filename_vchr"]));
                p_lstLesionsRect.Add(Str(dr["lesionsrect_vchr"]));
            }
            return 1;
        }

        public long m_lngGetBUImageValidRegion(string p_strHospitalID, out List<int> p_lstDeviceID, out List<int> p_lstImageLevel, out List<string> p_lstValidRect, out List<string> p_lstDeviceName)
        {
            p_lstDeviceID = new List<int>();
            p_lstImageLevel = new List<int>();
            p_lstValidRect = new List<string>();
            p_lstDeviceName = new List<string>();
            // Four parallel lists, one entry per device in device ID order. deviceid_int and
            // imagelevel_int must be non-null.
            foreach (DataRow dr in clsDbHelper.Query("select * from t_ris_aiequipment where hospitalid_chr = ? order by deviceid_int", p_strHospitalID).Rows)
            {
                p_lstDeviceID.Add(Convert.ToInt32(dr["deviceid_int"]));
                p_lstImageLevel.Add(Convert.ToInt32(dr["imagelevel_int"]));
                p_lstValidRect.Add(Str(dr["validrect_vchr"]));
                p_lstDeviceName.Add(Str(dr["eqname_vchr"]));
            }
            return p_lstDeviceID.Count;
        }

        public long m_lngGetSelectedFlags(string p_strHospitalID, out int p_intDeviceID)
        {
            // A hospital with no settings row or no selected device reads as device 0.
            p_intDeviceID = Convert.ToInt32(clsDbHelper.Scalar("select coalesce(max(selecteddevice_int), 0) from t_ris_aiparam where hospitalid_chr = ?", p_strHospitalID));
            return 1;
        }

        public long m_lngUpdateSelectedFlags(string p_strHospitalID, int p_intDeviceID)
        {
            // The same upsert pattern as the checkbox settings: only selecteddevice_int changes on
            // an existing row.
            return clsDbHelper.Execute("insert into t_ris_aiparam (hospitalid_chr, selecteddevice_int) values (?, ?) on conflict (hospitalid_chr) do update set selecteddevice_int = excluded.selecteddevice_int",
                p_strHospitalID, p_intDeviceID);
        }

        public long m_lngGetEquivalentFromDB(string p_strHospitalID, out float p_flEquivalent)
        {
            // The pixels per millimetre of the selected device, else of the hospital's first device; 20 without any.
            object obj = clsDbHelper.Scalar("select e.pixcel2mm_flt from t_ris_aiequipment e left join t_ris_aiparam p on p.hospitalid_chr = e.hospitalid_chr and p.selecteddevice_int = e.deviceid_int " +
                "where e.hospitalid_chr = ? order by p.hospitalid_chr is null, e.deviceid_int limit 1", p_strHospitalID);
            // The order by puts the row that joined the selected device first, since 'is null' is
            // false for it and false sorts before true, then the lowest device ID. obj is null
            // only when the hospital has no device rows, and then 20 and a return of 0 are given.
            p_flEquivalent = obj == null ? 20f : Convert.ToSingle(obj);
            return obj == null ? 0 : 1;
        }

        public long m_lngAddPrintImageRecordBatch(List<clsRISImageInfo> p_lstObjInfo, List<int> p_lstIntNum, string p_strHospitalID)
        {
            // The lists are paired by index, so p_lstIntNum needs at least as many entries. Each
            // insert stands alone, so earlier rows stay if a later one throws, and the new
            // sequence IDs are not returned.
            for (int i = 0; i < p_lstObjInfo.Count; i++)
            {
                m_lngInsertPrintImage(p_lstObjInfo[i], p_lstIntNum[i], p_strHospitalID, null);
            }
            return 1;
        }

        public long m_lngGetReportID(out DataTable dtValue)
        {
            // Every hospital and report pair that has any report image. Distinct keeps one row per
            // pair.
            dtValue = clsDbHelper.Query("select distinct hospitalid_chr, reportid_vchr from t_ris_reportimage order by reportid_vchr");
            return dtValue.Rows.Count;
        }

        public long m_lngGetReportIDAfter2020_01_01(out DataTable dtValue, string dateTime)
        {
            // PostgreSQL casts dateTime, so it must be text that the timestamp type accepts. Only
            // images created at or after that moment count.
            dtValue = clsDbHelper.Query("select distinct hospitalid_chr, reportid_vchr from t_ris_reportimage where createdate_dat >= ?::timestamp order by reportid_vchr", dateTime);
            return dtValue.Rows.Count;
        }

        public long m_lngGetReportOfAIUS(out DataTable dtValue, string startDateTime, string endDateTime = "", string hospitalID = "")
        {
            // Reports with images whose lesions a doctor has edited.
            dtValue = clsDbHelper.Query("select distinct l.hospitalid_chr, l.reportid_vchr from t_ris_imagelesion l join t_ris_imagelesion_his h on h.fileid_int = l.fileid_int " +
                "where l.createdate_dat >= ?::timestamp and (? = '' or l.createdate_dat < ?::timestamp + interval '1 day') and (? = '' or l.hospitalid_chr = ?) order by l.reportid_vchr",
                startDateTime, endDateTime ?? "", string.IsNullOrEmpty(endDateTime) ? startDateTime : endDateTime, hospitalID ?? "", hospitalID ?? "");
            // A blank end date drops the upper bound. Otherwise records before midnight after the
            // end day count, so the end day is included. When the end is blank the start text is
            // passed as the third parameter, so its cast always gets valid text. A blank hospital
            // matches all hospitals. Distinct collapses the many history rows of one record.
            return dtValue.Rows.Count;
        }

        public long m_lngGetReportOfAIUSForSpecialHospital(out DataTable dtValue, DateTime startDateTime, DateTime endDateTime, string hospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetReportLesion(string strHospitalID, string p_strReportID, out DataTable dataTable)
        {
            dataTable = clsDbHelper.Query("select filename_vchr, lesionsrect_vchr, rectcount_int, validrect_vchr from t_ris_imagelesion where hospitalid_chr = ? and reportid_vchr = ? order by fileid_int", strHospitalID, p_strReportID);
            // 1 when the report has any lesion record and 0 otherwise. The rows come in the table.
            return dataTable.Rows.Count > 0 ? 1 : 0;
        }

        public long m_lngGetFileIDsNotExistsDetail(string p_strHospitalID, string p_strReportID, out Dictionary<long, string> p_dicFileID_LesionRect)
        {
            throw new NotImplementedException();
        }

        public long m_lngUpdateImageLesionAndInstertHistory(string p_strEmpID, clsImageLesionInfo p_newInfo)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetLesionIDWithLesionInfo(long p_lngFileID, int x, int y, out long p_lesionID)
        {
            // Matches the lesion's first two numbers, as stored by m_lngSaveLesionInfoToDB. min
            // picks the lowest lesion ID when several details of the file share that corner.
            object obj = clsDbHelper.Scalar("select min(lesionid_int) from t_ris_lesiondetail where fileid_int = ? and left_int = ? and top_int = ?", p_lngFileID, x, y);
            p_lesionID = obj == null ? 0 : Convert.ToInt64(obj);
            return obj == null ? 0 : 1;
        }

        public long m_lngUpdateLesionDetailAndInsertHistory(string p_strEmpID, List<clsLesionDetail> p_lstNewDetail)
        {
            throw new NotImplementedException();
        }

        public long m_mthUpdateBiradsAndInsertHistory(string p_strEmpID, clsBIRADSInfo p_newBirads)
        {
            // The grades the AI gave the report, kept with a history row a side.
            using (NpgsqlConnection objConn = clsDbHelper.Open())
            using (NpgsqlTransaction objTrans = objConn.BeginTransaction())
            {
                // The upsert is keyed on hospital and report. It sets the automatic grades and
                // creator fields and leaves the manual grades untouched. modifydate_dat is stamped
                // only when the row already existed.
                clsDbHelper.Command(objConn, "insert into t_ris_reportbirads (hospitalid_chr, reportid_vchr, autoleft_int, autoright_int, empid_chr, age_vchr, checkdate_vchr) values (?, ?, ?, ?, ?, ?, ?) " +
                    "on conflict (hospitalid_chr, reportid_vchr) do update set autoleft_int = excluded.autoleft_int, autoright_int = excluded.autoright_int, empid_chr = excluded.empid_chr, " +
                    "age_vchr = excluded.age_vchr, checkdate_vchr = excluded.checkdate_vchr, modifydate_dat = localtimestamp",
                    new object[] { p_newBirads.m_strHospitalID, p_newBirads.m_strReportID, (int)p_newBirads.m_enumLeftBIRADS, (int)p_newBirads.m_enumRightBIRADS, p_strEmpID, p_newBirads.m_strAge, p_newBirads.m_strCheckDate }).ExecuteNonQuery();
                // One history row per side, L then R, with type_int 1. This keeps them apart from
                // the manual history rows of type 0.
                foreach (KeyValuePair<string, enumBIRADS> objSide in new[] { new KeyValuePair<string, enumBIRADS>("L", p_newBirads.m_enumLeftBIRADS), new KeyValuePair<string, enumBIRADS>("R", p_newBirads.m_enumRightBIRADS) })
                {
                    clsDbHelper.Command(objConn, "insert into t_ris_biradshis (hospitalid_chr, reportid_vchr, lorr_chr, birads_int, opempno_chr, type_int) values (?, ?, ?, ?, ?, 1)",
                        new object[] { p_newBirads.m_strHospitalID, p_newBirads.m_strReportID, objSide.Key, (int)objSide.Value, p_strEmpID }).ExecuteNonQuery();
                }
                objTrans.Commit();
                return 1;
            }
        }

        public long m_lngGetImageLesionInfo(string p_strHospitalID, string p_strReportID, out List<clsImageLesionInfo> p_lstImageLesionInfo)
        {
            p_lstImageLesionInfo = new List<clsImageLesionInfo>();
            foreach (DataRow dr in clsDbHelper.Query("select * from t_ris_imagelesion where hospitalid_chr = ? and reportid_vchr = ? order by fileid_int", p_strHospitalID, p_strReportID).Rows)
            {
                // fileid_int and rectcount_int must be non-null. Age and check date come from the
                // lesion record itself.
                p_lstImageLesionInfo.Add(new clsImageLesionInfo(Convert.ToInt64(dr["fileid_int"]), Convert.ToInt32(dr["rectcount_int"]), Str(dr["lesionsrect_vchr"]), Str(dr["filename_vchr"]),
                    Str(dr["hospitalid_chr"]), Str(dr["reportid_vchr"]), Str(dr["age_vchr"]), Str(dr["checkdate_vchr"]), Str(dr["validrect_vchr"])));
            }
            return 1;
        }

        public long m_lngSaveProbeSituationToDB(string p_strHospitalID, string p_strReportID, string p_strImageUID, int p_intX, int p_intY, int p_intMirrorType)
        {
            using (NpgsqlConnection objConn = clsDbHelper.Open())
            using (NpgsqlTransaction objTrans = objConn.BeginTransaction())
            {
                // Deleting and then inserting in one transaction replaces the image's position.
                // The inserted count, 1, is returned, and the employee columns are left null.
                clsDbHelper.Command(objConn, "delete from t_ris_probesituation where hospitalid_chr = ? and reportid_vchr = ? and imageuid_vchr = ?",
                    new object[] { p_strHospitalID, p_strReportID, p_strImageUID }).ExecuteNonQuery();
                int intRows = clsDbHelper.Command(objConn, "insert into t_ris_probesituation (hospitalid_chr, reportid_vchr, imageuid_vchr, x_int, y_int, mirror_int) values (?, ?, ?, ?, ?, ?)",
                    new object[] { p_strHospitalID, p_strReportID, p_strImageUID, p_intX, p_intY, p_intMirrorType }).ExecuteNonQuery();
                objTrans.Commit();
                return intRows;
            }
        }

        public long m_lngGetProbeSituationFromDB(string p_strHospitalID, string p_strReportID, string p_strImageUID, out int p_intX, out int p_intY, out int p_intMirrorType, out int p_intCnt)
        {
            // Only the first row is read. All outputs are 0 when there is none, and the return
            // equals p_intCnt.
            DataTable dt = clsDbHelper.Query("select x_int, y_int, mirror_int from t_ris_probesituation where hospitalid_chr = ? and reportid_vchr = ? and imageuid_vchr = ?", p_strHospitalID, p_strReportID, p_strImageUID);
            p_intCnt = dt.Rows.Count;
            p_intX = p_intCnt == 0 ? 0 : Convert.ToInt32(dt.Rows[0][0]);
            p_intY = p_intCnt == 0 ? 0 : Convert.ToInt32(dt.Rows[0][1]);
            p_intMirrorType = p_intCnt == 0 ? 0 : Convert.ToInt32(dt.Rows[0][2]);
            return p_intCnt;
        }

        public long m_lngUpdateProbeSituation(string p_strHospitalID, string p_strReportID, string p_strImageUID, int p_intX, int p_intY, string p_strEmpNo, string p_strEmpName)
        {
            // Unlike m_lngSaveProbeSituationToDB, this upserts and records the employee. An
            // existing row keeps its mirror_int, and a new row gets none.
            return clsDbHelper.Execute("insert into t_ris_probesituation (hospitalid_chr, reportid_vchr, imageuid_vchr, x_int, y_int, empno_chr, empname_vchr) values (?, ?, ?, ?, ?, ?, ?) " +
                "on conflict (hospitalid_chr, reportid_vchr, imageuid_vchr) do update set x_int = excluded.x_int, y_int = excluded.y_int, empno_chr = excluded.empno_chr, empname_vchr = excluded.empname_vchr",
                p_strHospitalID, p_strReportID, p_strImageUID, p_intX, p_intY, p_strEmpNo, p_strEmpName);
        }

        public long m_lngSaveRptVideoToDB(string p_strHospitalID, string p_strReportID, string p_strPatientID, string p_strPatientCardID, string p_strVideoUID, string p_strFileName, string p_strPCMACAddress)
        {
            return clsDbHelper.Execute("insert into t_ris_reportvideo (hospitalid_chr, reportid_vchr, patientid_vchr, patientcardid_vchr, videouid_vchr, filename_vchr, pcmac_vchr) values (?, ?, ?, ?, ?, ?, ?)",
                p_strHospitalID, p_strReportID, p_strPatientID, p_strPatientCardID, p_strVideoUID, p_strFileName, p_strPCMACAddress);
        }

        public long m_lngUpdateRptVideoStatus(string p_strHospitalID, string p_strReportID, string p_strPatientID, string p_strVideoUID, int p_intStatus)
        {
            // Only the row matching all four keys changes. A status_int below 0 hides the video
            // from m_lngGetRptVideoFromDB.
            return clsDbHelper.Execute("update t_ris_reportvideo set status_int = ? where hospitalid_chr = ? and reportid_vchr = ? and patientid_vchr = ? and videouid_vchr = ?",
                p_intStatus, p_strHospitalID, p_strReportID, p_strPatientID, p_strVideoUID);
        }

        public long m_lngGetRptVideoFromDB(string p_strHospitalID, string p_strReportID, string p_strPatientID, string p_strPatientCardID, out List<string> p_lstFileName)
        {
            p_lstFileName = new List<string>();
            // Videos with status_int 0 or more, oldest first. A null status_int is left out too,
            // because the comparison then yields null.
            foreach (DataRow dr in clsDbHelper.Query("select filename_vchr from t_ris_reportvideo where hospitalid_chr = ? and reportid_vchr = ? and patientid_vchr = ? and patientcardid_vchr = ? and status_int >= 0 order by createdate_dat",
                p_strHospitalID, p_strReportID, p_strPatientID, p_strPatientCardID).Rows)
            {
                p_lstFileName.Add(Str(dr[0]));
            }
            return p_lstFileName.Count;
        }

        public long m_lngGetBiggestByLesionType(string p_strHospitalID, string p_strReportID, out Dictionary<string, string> dic_file_MT, out Dictionary<string, string> dic_file_BT, out Dictionary<string, string> dic_file_CT, out Dictionary<string, string> dic_file_LG, out Dictionary<string, string> dic_file_HP)
        {
            List<KeyValuePair<string, string>>[] arrFound = m_arrBiggestByLesionType(p_strHospitalID, p_strReportID);
            // GroupBy keeps the largest-first order within each group, so First gives each file
            // its biggest lesion text of that class. For example, a file with CLS_MT areas 100 and
            // 400 maps to the 400 entry.
            Func<int, Dictionary<string, string>> objDic = i => arrFound[i].GroupBy(p => p.Key).ToDictionary(g => g.Key, g => g.First().Value);
            dic_file_MT = objDic(0);
            dic_file_BT = objDic(1);
            dic_file_CT = objDic(2);
            dic_file_LG = objDic(3);
            dic_file_HP = objDic(4);
            return 1;
        }

        public long m_lngGetBiggestByLesionType(string p_strHospitalID, string p_strReportID, out List<string> lst_file_MT, out List<string> lst_file_BT, out List<string> lst_file_CT, out List<string> lst_file_LG, out List<string> lst_file_HP)
        {
            List<KeyValuePair<string, string>>[] arrFound = m_arrBiggestByLesionType(p_strHospitalID, p_strReportID);
            // Distinct keeps first occurrences, so files are listed by their biggest lesion of the
            // class, largest first.
            Func<int, List<string>> objList = i => arrFound[i].Select(p => p.Key).Distinct().ToList();
            lst_file_MT = objList(0);
            lst_file_BT = objList(1);
            lst_file_CT = objList(2);
            lst_file_LG = objList(3);
            lst_file_HP = objList(4);
            return 1;
        }

        public long m_lngGetLesionDetailByReportID(string p_strHospitalID, string p_strReportID, out DataTable dtResult)
        {
            // All detail rows of the report, each with its record's file name, in lesion ID order.
            dtResult = clsDbHelper.Query("select d.*, l.filename_vchr from t_ris_lesiondetail d join t_ris_imagelesion l on l.fileid_int = d.fileid_int where d.hospitalid_chr = ? and d.reportid_vchr = ? order by d.lesionid_int",
                p_strHospitalID, p_strReportID);
            return dtResult.Rows.Count;
        }

        public long m_lngQueryQuadrantImage(string p_strHospitalID, string p_strReportID, out DataTable dtResult)
        {
            // Quadrant images are captured with the quadrant's code (11-14 left, 21-24 right) as capture and image type.
            dtResult = clsDbHelper.Query("select * from t_ris_reportimage where hospitalid_chr = ? and reportid_vchr = ? and capturetype_int = imagetype_int and capturetype_int between 11 and 24 order by imageid_int",
                p_strHospitalID, p_strReportID);
            return dtResult.Rows.Count;
        }

        public long m_lngQueryHealthyImage(string p_strHospitalID, string p_strReportID, out DataTable dtResult)
        {
            // An image is paired with a record when the image's filename_vchr ends with the
            // record's file name: record "a.jpg" matches image "x/a.jpg". Each matching record
            // gives its own row. s_strHealthy keeps records whose text has no CLS_ code other than
            // CLS_NO. "CLS_NO 1 2 3 4" passes, "CLS_MT 1 2 3 4" does not, and empty or null text
            // passes.
            dtResult = clsDbHelper.Query("select i.* from t_ris_reportimage i join t_ris_imagelesion l on l.hospitalid_chr = i.hospitalid_chr and l.reportid_vchr = i.reportid_vchr and right(i.filename_vchr, length(l.filename_vchr)) = l.filename_vchr " +
                "where i.hospitalid_chr = ? and i.reportid_vchr = ? and " + s_strHealthy + " order by i.imageid_int", p_strHospitalID, p_strReportID);
            return dtResult.Rows.Count;
        }

        public long m_lngSaveManualBIRADSToDB(string p_strHospitalID, string p_strReportID, string p_strEmpno, int p_intLeft, int p_intRight)
        {
            // 1 when the report gets its first manual grades; 2, changing nothing, when it has them already.
            int intRows = clsDbHelper.Execute("insert into t_ris_reportbirads (hospitalid_chr, reportid_vchr, manualempno_chr, manualleft_int, manualright_int) values (?, ?, ?, ?, ?) " +
                "on conflict (hospitalid_chr, reportid_vchr) do update set manualempno_chr = excluded.manualempno_chr, manualleft_int = excluded.manualleft_int, manualright_int = excluded.manualright_int, modifydate_dat = localtimestamp " +
                "where t_ris_reportbirads.manualleft_int is null", p_strHospitalID, p_strReportID, p_strEmpno, p_intLeft, p_intRight);
            // A row made earlier by the automatic grades, with manualleft_int still null, counts
            // as first: the update runs on one row. The test looks at the left grade alone, so a
            // stored -1 counts as already graded.
            return intRows == 1 ? 1 : 2;
        }

        public long m_lngUpdateManualBIRADS(string p_strHospitalID, string p_strReportID, string p_strLorR, int p_intBIRADS)
        {
            // Any side code other than "L" writes the right column. The return is 0 when the
            // report has no row yet.
            string strColumn = p_strLorR == "L" ? "manualleft_int" : "manualright_int";
            return clsDbHelper.Execute("update t_ris_reportbirads set " + strColumn + " = ?, modifydate_dat = localtimestamp where hospitalid_chr = ? and reportid_vchr = ?", p_intBIRADS, p_strHospitalID, p_strReportID);
        }

        public long m_lngSaveManualBIRADSHis(string p_strHospitalID, string p_strReportID, string p_strOtherid, string p_strPatientid, string p_strPatientname, string p_strLorR, int p_intBIRADS, string p_strOpempname, string p_strOpempno)
        {
            // type_int 0 marks manual history, and these are the rows m_lngGetManualBIRADSHis
            // reads.
            return clsDbHelper.Execute("insert into t_ris_biradshis (hospitalid_chr, reportid_vchr, otherid_vchr, patientid_vchr, patientname_vchr, lorr_chr, birads_int, opempname_vchr, opempno_chr, type_int) values (?, ?, ?, ?, ?, ?, ?, ?, ?, 0)",
                p_strHospitalID, p_strReportID, p_strOtherid, p_strPatientid, p_strPatientname, p_strLorR, p_intBIRADS, p_strOpempname, p_strOpempno);
        }

        public long m_lngGetManualBIRADSFromDB(string p_strHospitalID, string p_strReportID, out int p_intLeft, out int p_intRight)
        {
            // -1 is a side with no manual grade ("无"): 2 when both sides have none, 0 without a record.
            DataTable dt = clsDbHelper.Query("select manualleft_int, manualright_int from t_ris_reportbirads where hospitalid_chr = ? and reportid_vchr = ? and manualleft_int is not null", p_strHospitalID, p_strReportID);
            // Rows with a null manualleft_int are filtered out, so a report with only automatic
            // grades reads as having no record. For example, left -1 and right 3 return 1, and
            // both -1 return 2.
            p_intLeft = dt.Rows.Count == 0 ? -1 : Convert.ToInt32(dt.Rows[0][0]);
            p_intRight = dt.Rows.Count == 0 ? -1 : Convert.ToInt32(dt.Rows[0][1]);
            return dt.Rows.Count == 0 ? 0 : p_intLeft == -1 && p_intRight == -1 ? 2 : 1;
        }

        public long m_lngGetManualBIRADSHis(string p_strHospitalID, string p_strReportID, string p_strOtherid, string p_strPatientname, string p_strOpempname, DateTime p_datOpdateFrom, DateTime p_datOpdateTo, out DataTable p_dtResult)
        {
            // Blank names and IDs match every row.
            p_dtResult = clsDbHelper.Query("select * from t_ris_biradshis where hospitalid_chr = ? and type_int = 0 and (? = '' or reportid_vchr = ?) and (? = '' or otherid_vchr = ?) " +
                "and (? = '' or patientname_vchr like '%' || ? || '%') and (? = '' or opempname_vchr like '%' || ? || '%') and opdate_dat between ? and ? order by opdate_dat",
                p_strHospitalID, p_strReportID ?? "", p_strReportID, p_strOtherid ?? "", p_strOtherid, p_strPatientname ?? "", p_strPatientname, p_strOpempname ?? "", p_strOpempname, p_datOpdateFrom, p_datOpdateTo);
            // Each optional filter is sent twice, once for the blank test and once to compare. A
            // null filter sends '' to the test and so matches everything. Names match as
            // substrings through like, so % or _ in them act as wildcards. between includes both
            // end dates.
            return p_dtResult.Rows.Count;
        }

        public long m_lngGetValidStatus(string p_strImageUID, out int p_intValidStatus)
        {
            object obj = clsDbHelper.Scalar("select max(validinvalid_int) from t_ris_reportimage where imageuid_vchr = ?", p_strImageUID);
            // A null result gives status 1, while a missing positive status defaults to 0. The
            // lookup spans all hospitals.
            p_intValidStatus = obj == null ? 1 : Convert.ToInt32(obj);
            return 1;
        }

        public long m_lngUpdateValidStatus(string p_strImageUID, int p_intValidStatus)
        {
            // Changes the rows of every hospital that carry this UID.
            return clsDbHelper.Execute("update t_ris_reportimage set validinvalid_int = ? where imageuid_vchr = ?", p_intValidStatus, p_strImageUID);
        }

        public long m_lngGetValidStatus(string p_strHospitalID, string p_strReportID, out Dictionary<string, int> p_dicImageValidStatus)
        {
            p_dicImageValidStatus = new Dictionary<string, int>();
            foreach (DataRow dr in clsDbHelper.Query("select imageuid_vchr, validinvalid_int from t_ris_reportimage where hospitalid_chr = ? and reportid_vchr = ?", p_strHospitalID, p_strReportID).Rows)
            {
                // Keyed by image UID, and validinvalid_int must be non-null. When a UID repeats,
                // the last row read wins.
                p_dicImageValidStatus[dr[0].ToString()] = Convert.ToInt32(dr[1]);
            }
            return 1;
        }

        public long m_lngSaveManualReportImageToDB(string p_strEmpno, int p_intValidStatus, string p_strFileName, string p_strPCName, string p_strMotherBoardID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetManualReportImageFromDB(string p_strHospitalID, string p_strReportID, out List<string> p_lstFileName)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetLesionInfo4Report(string p_strHospitalID, string p_strReportID, out DataTable p_dtImageInfo)
        {
            // The left join keeps images without a lesion record, whose lesion columns then come
            // back null. The suffix pairing is the same as in m_lngQueryHealthyImage.
            p_dtImageInfo = clsDbHelper.Query("select i.reportid_vchr, i.filename_vchr, i.imagegroup_vchr, i.imagetype_int, i.capturetype_int, i.positive_int, i.validinvalid_int, l.rectcount_int, l.validrect_vchr, l.lesionsrect_vchr " +
                "from t_ris_reportimage i left join t_ris_imagelesion l on l.hospitalid_chr = i.hospitalid_chr and l.reportid_vchr = i.reportid_vchr and right(i.filename_vchr, length(l.filename_vchr)) = l.filename_vchr " +
                "where i.hospitalid_chr = ? and i.reportid_vchr = ? order by i.imageid_int", p_strHospitalID, p_strReportID);
            return p_dtImageInfo.Rows.Count;
        }

        public long m_lngAddReportImageBatch(List<clsRISImageInfo> p_lstObjInfo, List<int> p_lstIntNum, string p_strHospitalID, string p_strEmpno)
        {
            for (int i = 0; i < p_lstObjInfo.Count; i++)
            {
                // Writes to t_ris_printimage, like m_lngAddPrintImageRecordBatch, but records
                // p_strEmpno. The lists are paired by index.
                m_lngInsertPrintImage(p_lstObjInfo[i], p_lstIntNum[i], p_strHospitalID, p_strEmpno);
            }
            return 1;
        }

        public long m_lngDeleteReportImage(string p_strHospitalID, string p_strReportID)
        {
            // Removes every print record of the report. Any non-negative count, 0 included, gives
            // 1.
            return clsDbHelper.Execute("delete from t_ris_printimage where hospitalid_chr = ? and reportid_vchr = ?", p_strHospitalID, p_strReportID) >= 0 ? 1 : -1;
        }

        public long m_lngSaveBIRADSInfo(List<clsBIRADSInfo> p_lstBIRADSInfo)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetImageStatistics(string p_strHospitalID, string p_strReportID, out int p_intTotalCnt, out int p_intSimilarCnt, out int p_intAuditedCnt, out int p_intHealthyCnt)
        {
            // One pass over the report's images, left-joined to their lesion records, counts all
            // images, those with similar_int 1, those with positive_int 1 or 2, and the healthy
            // ones per s_strHealthy. An image matching two records counts twice in each. An
            // aggregate without group by always returns one row, so Rows[0] exists.
            DataRow dr = clsDbHelper.Query("select count(*), count(*) filter (where i.similar_int = 1), count(*) filter (where i.positive_int in (1, 2)), count(*) filter (where " + s_strHealthy + ") " +
                "from t_ris_reportimage i left join t_ris_imagelesion l on l.hospitalid_chr = i.hospitalid_chr and l.reportid_vchr = i.reportid_vchr and right(i.filename_vchr, length(l.filename_vchr)) = l.filename_vchr " +
                "where i.hospitalid_chr = ? and i.reportid_vchr = ?", p_strHospitalID, p_strReportID).Rows[0];
            p_intTotalCnt = Convert.ToInt32(dr[0]);
            p_intSimilarCnt = Convert.ToInt32(dr[1]);
            p_intAuditedCnt = Convert.ToInt32(dr[2]);
            p_intHealthyCnt = Convert.ToInt32(dr[3]);
            return 1;
        }

        public long m_lngSaveAutomaticBIRADS(int p_int_leftBIRADS, int p_int_rightBIRADS, string p_str_reportID, string p_str_hospitalID)
        {
            // Sets only the automatic grades, with no creator, history or manual grades.
            // modifydate_dat changes only when the row already existed.
            return clsDbHelper.Execute("insert into t_ris_reportbirads (hospitalid_chr, reportid_vchr, autoleft_int, autoright_int) values (?, ?, ?, ?) " +
                "on conflict (hospitalid_chr, reportid_vchr) do update set autoleft_int = excluded.autoleft_int, autoright_int = excluded.autoright_int, modifydate_dat = localtimestamp",
                p_str_hospitalID, p_str_reportID, p_int_leftBIRADS, p_int_rightBIRADS);
        }
    }
}
