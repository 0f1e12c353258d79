/*
 * Exercises the utility library's data operations against the database. These cover captured
 * images with their AI results, lesion rectangles and their history, manual BI-RADS grades, report
 * audit and rebuild flags, and prepaid credits. Each test makes a fresh report or hospital id from
 * the clock, so runs do not see each other's rows and no cleanup is done. Most calls return 1 on
 * success. Several return a row count or a special value that the tests pin down.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using jalmeBex.Base.ObjectGenerator;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.ValueObject;
using Xunit;

namespace jalmeBex.Ris.Tests
{
    /// <summary>
    /// The utility library's data jobs, through clsImageFileManager, clsAIReportManager and the services they create.
    /// </summary>
    public class UtilityDataTests
    {
        /// <summary>
        /// The assert makes sure the shared test session was started before any service is used.
        /// The id is "T" followed by the current tick count, so each call gives a new report id.
        /// </summary>
        private static string NewReportID()
        {
            Assert.NotNull(clsTestSession.Main);
            return "T" + DateTime.Now.Ticks;
        }

        [Fact]
        public void CapturedImage_IsSavedWithItsRecord_AndReadBack()
        {
            string strReportID = NewReportID();
            clsImageFileManager objManager = new clsImageFileManager();
            Bitmap bmp = new Bitmap(320, 240);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Gray);
            }
            // The arrays are sized to MaxLessions even though only one lesion is filled, since the
            // result object is expected to carry full-length arrays.
            BUAnalysisResult objResult = new BUAnalysisResult
            {
                rCropRect = new Rect { x = 1, y = 2, w = 300, h = 200 },
                nLessionsCount = 1,
                LessionRects = new Rect[BUAnalysisResult.MaxLessions],
                LessionTypes = new LessionType[BUAnalysisResult.MaxLessions],
                nSimilarity = ImageSimilarity.FOCUS_SIMILAR
            };
            objResult.LessionRects[0] = new Rect { x = 40, y = 50, w = 60, h = 70 };
            objResult.LessionTypes[0] = LessionType.AILT_Cystic;
            string strSign = DateTime.Now.ToFileTimeUtc().ToString();
            string strPath;
            clsRISImageInfo objCopy;
            // This call writes the image file and builds its record. The record is stored only by
            // the DB call below, so the read-back must come after both.
            clsRISImageInfo objInfo = objManager.m_objSaveImageInfoWithMacEX(strReportID, "P001", "US", DateTime.Now, bmp, out strPath, out objCopy, 1, strSign, 1, objResult);

            // The path is passed as the assert message so a failure shows where the file was
            // expected.
            Assert.True(File.Exists(strPath), strPath);
            Assert.Contains("DcmImageArchive", strPath);
            Assert.Equal(1, objManager.m_lngSaveImageInfoWithMacToDBEX(objInfo));

            List<clsRISImageInfo> lstImages;
            Assert.Equal(1, objManager.m_lngGetImage(strReportID, "US", out lstImages));
            clsRISImageInfo objBack = Assert.Single(lstImages);
            Assert.Equal(strPath, objBack.m_strFileName);
            // The sign written at save time comes back as m_strDateUTC, which ties the read-back
            // row to this save.
            Assert.Equal(strSign, objBack.m_strDateUTC);
            Assert.Equal(objInfo.m_strImageUID, objBack.m_strImageUID);
            Assert.False(string.IsNullOrEmpty(objBack.m_strPCSerialID));
            Assert.Equal(1, objBack.m_AIAnalysisResult.nLessionsCount);
            // The lesion's width of 60 survives the round trip, so the AI result is stored with
            // the image record and not rebuilt.
            Assert.Equal(60, objBack.m_AIAnalysisResult.LessionRects[0].w);
            Assert.Equal(LessionType.AILT_Cystic, objBack.m_AIAnalysisResult.LessionTypes[0]);
            Assert.Equal(ImageSimilarity.FOCUS_SIMILAR, objBack.m_AIAnalysisResult.nSimilarity);

            // Marked 无效, it comes back invalid to the workstation's list (its thumbnail filter).
            clsImageFileManager.m_lngUpdateValidStatus(objInfo.m_strImageUID, 2);
            objManager.m_lngGetImage(strReportID, "US", out lstImages);
            Assert.Equal(2, new jalmeBex.Ris.Opr.US_AI.Gui.AIclsRISImageInfo(Assert.Single(lstImages)).m_intIsValid);

            // Read back locally, an image comes as its 100x100 thumbnail.
            Image img;
            // Read by path rather than by report, the 320x240 picture comes back resized to
            // 100x100.
            Assert.Equal(1, objManager.m_lngGetImage(strPath, out img));
            Assert.Equal(new Size(100, 100), img.Size);
        }

        [Fact]
        public void LesionInfo_IsSavedUpdatedWithHistoryAndRead()
        {
            string strReportID = NewReportID();
            string strFile = Path.Combine(Directory.GetCurrentDirectory(), "DcmImageArchive", "202601", strReportID + ".1.png");
            // The count of 3 is stored as given, not derived from the rectangle text, which holds
            // two entries. Each entry is a class name and four numbers, and entries are separated
            // by ';'.
            Assert.Equal(1, clsImageFileManager.m_lngSaveLesionInfoToDB(3, strReportID, strFile, "r 0 0 320 240", "CLS_MT 10 20 30 40;CLS_BT 50 60 70 80"));

            int intCount;
            string strValid, strRects;
            Assert.Equal(1, clsImageFileManager.m_lngGetLesionsInfoFromDB(strReportID, strFile, out intCount, out strValid, out strRects));
            Assert.Equal(3, intCount);
            Assert.Equal("r 0 0 320 240", strValid);
            Assert.Equal("CLS_MT 10 20 30 40;CLS_BT 50 60 70 80", strRects);

            // The doctor changes the second lesion's class.
            Assert.Equal(1, clsImageFileManager.m_lngUpateLesionInfo("CLS_MT 10 20 30 40;CLS_CT 50 60 70 80", strFile, strReportID));
            Assert.Equal(1, clsImageFileManager.m_lngGetLesionsInfoFromDB(strReportID, strFile, out intCount, out strValid, out strRects));
            Assert.Equal("CLS_MT 10 20 30 40;CLS_CT 50 60 70 80", strRects);

            DataTable dt;
            clsImageFileManager.m_lngGetLesionDetailByReportID(strReportID, out dt);
            // The detail table has one row per lesion, found here by its left coordinate (50 and
            // 10). Each row carries the class mapped through MappingLesionType.
            Assert.Equal((int)clsImageFileManager.MappingLesionType("CLS_CT"), dt.Select("left_int = 50")[0]["lesiontype_int"]);
            Assert.Equal((int)clsImageFileManager.MappingLesionType("CLS_MT"), dt.Select("left_int = 10")[0]["lesiontype_int"]);

            // Unchanged text sends nothing.
            Assert.Equal(0, clsImageFileManager.m_lngUpateLesionInfo(strRects, strFile, strReportID));
        }

        [Fact]
        public void ManualBIRADS_FirstSaveThenSideUpdate_AndHistory()
        {
            string strReportID = NewReportID();
            int intLeft, intRight;
            // A report with no grades returns 0 and sets the left grade to -1.
            Assert.Equal(0, clsImageFileManager.m_lngGetManualBIRADSFromDB(strReportID, out intLeft, out intRight));
            Assert.Equal(-1, intLeft);

            Assert.Equal(1, clsImageFileManager.m_lngSaveManualBIRADSToDB(strReportID, "0001", 3, 4));
            // A report that has manual grades keeps them: the caller then changes one side.
            Assert.Equal(2, clsImageFileManager.m_lngSaveManualBIRADSToDB(strReportID, "0001", 5, 5));
            Assert.Equal(1, clsImageFileManager.m_lngUpdateManualBIRADS(strReportID, "L", 5));
            Assert.Equal(1, clsImageFileManager.m_lngGetManualBIRADSFromDB(strReportID, out intLeft, out intRight));
            Assert.Equal(5, intLeft);
            Assert.Equal(4, intRight);

            Assert.Equal(1, clsImageFileManager.m_lngSaveManualBIRADSHis(strReportID, "O1", "P001", "李四", "L", 3, "张医生", "0001"));
            Assert.Equal(1, clsImageFileManager.m_lngSaveManualBIRADSHis(strReportID, "O1", "P001", "李四", "L", 5, "张医生", "0001"));
            DataTable dt;
            // The patient-name filter with one character matches both history rows, which come
            // back in save order as 3 then 5. The other character matches none, and the count is
            // returned.
            Assert.Equal(2, clsImageFileManager.m_lngGetManualBIRADSHis(strReportID, "", "李", "", DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1), out dt));
            Assert.Equal(new[] { 3, 5 }, dt.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["birads_int"])));
            Assert.Equal(0, clsImageFileManager.m_lngGetManualBIRADSHis(strReportID, "", "王", "", DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1), out dt));
        }

        [Fact]
        public void ReportAuditStatus_AndRebuildAfterAudit()
        {
            string strReportID = NewReportID();
            int intStatus;
            // An unknown report still returns 1, with audit status 0.
            Assert.Equal(1, clsAIReportManager.m_lngGetReportAuditStatus("", strReportID, out intStatus));
            Assert.Equal(0, intStatus);

            Assert.Equal(1, clsAIReportManager.m_lngUpdateReportAuditStatus("", strReportID, "P001", 1));
            Assert.Equal(1, clsAIReportManager.m_lngGetReportAuditStatus("", strReportID, out intStatus));
            Assert.Equal(1, intStatus);
            bool blnRebuild;
            clsAIReportManager.m_lngQueryRebuildFlag("", strReportID, out blnRebuild);
            // An audit sets the rebuild flag. Updating the build date clears it, and a second
            // audit to status 2 sets it again.
            Assert.True(blnRebuild);

            clsAIReportManager.m_lngUpdateReportBuildDate("", strReportID);
            clsAIReportManager.m_lngQueryRebuildFlag("", strReportID, out blnRebuild);
            Assert.False(blnRebuild);

            clsAIReportManager.m_lngUpdateReportAuditStatus("", strReportID, "P001", 2);
            int intAudit, intPrint;
            clsAIReportManager.m_lngGetReportStatus("", strReportID, out intAudit, out intPrint);
            Assert.Equal(2, intAudit);
            // The print status stays 0 because only audit calls were made.
            Assert.Equal(0, intPrint);
            clsAIReportManager.m_lngQueryRebuildFlag("", strReportID, out blnRebuild);
            Assert.True(blnRebuild);
        }

        [Fact]
        public void PrepaidCredits_StartAtZero_AndDeductionNeverPassesZero()
        {
            // The hospital id is "T" plus the last five digits of the tick count, so it is new on
            // almost every run.
            string strHospitalID = "T" + (DateTime.Now.Ticks % 100000);
            Inf_clsRisUtilityQuerySvc objSvc = clsServiceProxyFactory.Create<Inf_clsRisUtilityQuerySvc>();
            int intLeft;
            // Deducting with no credits still returns 1 and leaves 0, so the return value alone
            // cannot show that a credit was taken.
            Assert.Equal(1, objSvc.m_lngMinusPreRechargeTimes(strHospitalID, out intLeft));
            Assert.Equal(0, intLeft);

            Assert.Equal(1, objSvc.m_lngAddPreRechargeRecords(strHospitalID, 2));
            Assert.Equal(1, objSvc.m_lngMinusPreRechargeTimes(strHospitalID, out intLeft));
            Assert.Equal(1, intLeft);
            Assert.Equal(1, objSvc.m_lngMinusPreRechargeTimes(strHospitalID, out intLeft));
            Assert.Equal(0, intLeft);
            // After 2 credits and two deductions the count is 0. A third deduction keeps it at 0
            // instead of going below zero.
            Assert.Equal(1, objSvc.m_lngMinusPreRechargeTimes(strHospitalID, out intLeft));
            Assert.Equal(0, intLeft);

            int intTotal;
            List<string> lstRecords;
            objSvc.m_lngQueryPreRechargeRecords(strHospitalID, out intTotal, out lstRecords);
            Assert.Equal(0, intTotal);
            // The single record is the add of 2, and the total reflects what is left after the
            // deductions.
            Assert.Single(lstRecords);
        }
    }
}
