/*
 * Declares the image, lesion, BIRADS, probe, video and report-query contract for the
 * clsFileService class named in the ComImport attribute. Every method returns a long, and data
 * comes back through out parameters, so callers read results from those parameters rather than
 * from the return value. Most calls take a hospital ID, but its position varies: some methods take
 * it last, after the out parameters, and others take it first, so arguments must be matched to
 * each signature. Several names are overloaded and are told apart only by their parameter lists,
 * including the lesion, positive-status, valid-status, delete and biggest-by-type methods.
 */
using System;
using jalmeBex.Ris.ValueObject;
using System.Collections.Generic;
using System.Data;
using jalmeBex.Base.ObjectGenerator;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// 影像文件管理
    /// </summary>
    [ComImport("Ris.Base.Utility_AI.Svc.dll", "jalmeBex.Ris.Base.Utility_AI.Svc.clsFileService")]
    public interface Inf_clsFileService
    {
        /// <summary>
        /// The hospital ID comes last here, after the out list, unlike most methods further down.
        /// </summary>
        long m_lngGetReportImage(string p_strReportID, string p_strModality, out List<clsRISImageInfo> p_lstImageInfo, string p_strHospitalID);
        /// <summary>
        /// These save methods differ only by name; each takes one clsRISImageInfo and a hospital
        /// ID, except the list variant.
        /// </summary>
        long m_lngSaveReportImage(clsRISImageInfo p_objImageInfo, string p_strHospitalID);
        long m_lngSaveReportImageToDB(clsRISImageInfo p_objImageInfo, string p_strHospitalID);
        /// <summary>
        /// Saves a whole list in one call instead of repeating the single-item save.
        /// </summary>
        long m_lngSaveReportImageList(List<clsRISImageInfo> p_lstImageInfo, string p_strHospitalID);
        long m_lngSaveReportImageWithMacToDB(clsRISImageInfo p_objImageInfo, string p_strHospitalID);
        long m_lngSaveReportImageWithMacToDBEX(clsRISImageInfo p_objImageInfo, string p_strHospitalID);
        long m_lngDeleteImage(string p_strImageUID, string p_strHospitalID);
        /// <summary>
        /// This count and the image list below are bounded by a start and an end DateTime and take
        /// no hospital ID.
        /// </summary>
        long m_lngGetImageCount(DateTime p_dtmStart, DateTime p_dtmEnd, out int p_intCount);
        long m_lngGetPACSImageList(DateTime p_dtmStart, DateTime p_dtmEnd, out List<string> p_lstData);
        /// <summary>
        /// Writes an integer positive value for one image, and the getter below reads it back by
        /// the same image UID and hospital ID. A second getter with the same name is keyed by
        /// report ID instead and returns a string-keyed dictionary.
        /// </summary>
        long m_lngUpdatePositive(string p_strImageUID, string p_strHospitalID, int p_intPositive);
        long m_lngGetPositiveStatus(string p_strImageUID, string p_strHospitalID, out int p_intPositive);
        //判断在报告中是否有阳性路径图
        long m_lngGetPositiveStatus(string p_strReportID, string p_strHospitalID, out Dictionary<string, int> p_dicFile_Type);

        /// <summary>
        /// Stores play and analysis intervals against a creator ID; the next method reads them back
        /// as a DataTable for the same creator ID.
        /// </summary>
        long m_lngUpdateIntervalInfo(string p_strCreatorId, int p_intPlayInterval, int p_intAnalysisInterval, string p_strHospitalID);
        long m_lngGetIntervalInfoByEmpId(string p_strCreatorId, string p_strHospitalID, out DataTable p_dtbResult);

        long m_lngGetIntervalComboBoxInfo(string p_strHospitalID, out DataTable p_dtbResult);

        long m_lngDeleteImageByImageGroupId(string p_strImageGroupID, string p_strHospitalID);
        /// <summary>
        /// Same name as above, with an extra report ID; the overload is chosen by argument count.
        /// </summary>
        long m_lngDeleteImageByImageGroupId(string p_strImageGroupID, string p_strHospitalID,string p_strReportID);
        /// <summary>
        /// Uses the same parameter order as m_lngGetReportImage, with the hospital ID last.
        /// </summary>
        long m_lngGetPrintReportImage(string p_strReportID, string p_strModality, out List<clsRISImageInfo> p_lstImageInfo, string p_strHospitalID);
        /// <summary>
        /// Takes a count and returns a sequence ID through the out string.
        /// </summary>
        long m_lngAddPrintImageRecord(clsRISImageInfo p_objInfo, int p_intNum, out string p_strSeqID, string p_strHospitalID);
        long m_lngEditPrintImageRecord(clsRISImageInfo p_objInfo, string p_strHospitalID);
        //查询该报告所有图片，包含1开头的图片
        long m_lngGetReportImageGroup(string p_strReportID, string p_strModality, out List<clsRISImageInfo> p_lstImageInfo, string p_strHospitalID);
        //保存图像分析仪图像中的病灶信息
        long m_lngSaveLesionInfoToDB(int p_intRectCount, string p_strReportID, string p_strFileName, string p_strValidRect, string p_strLesionsRect, string p_strHospitalID);

        /// <summary>
        /// Three overloads share this name. This one puts the hospital ID last, the next puts it
        /// before the outs and adds a file ID, and a third returns two lists for a whole report.
        /// </summary>
        long m_lngGetLesionsInfoFromDB(string p_strReportID, string p_strFileName, out int p_intRectCount, out string p_strValidRect, out string p_strLesionsRect, string p_strHospitalID);

        long m_lngGetLesionsInfoFromDB(string p_strReportID, string p_strFileName, string p_strHospitalID, out int p_intRectCount, out string p_strValidRect, out string p_strLesionsRect, out long p_lngFileID);

        long m_lngGetLesionCategoryFromDB(string p_strHospitalID, out List<string> p_lstData);

        /// <summary>
        /// Updates by file name and report ID; the overload below instead takes an employee ID with
        /// new and backup copies of the lesion data.
        /// </summary>
        long m_lngUpdateLesionInfo(string p_strLesionsRect, string p_strFileName, string p_strReportID, string p_strHospitalID);

        long m_lngUpdateLesionInfo(string p_strEmpID, string p_strLesionsRect_New, clsImageLesionInfo p_clsLesionInfo_Bak, List<clsLesionDetail> p_lstLesionDetail_New, List<clsLesionDetail> p_lstLesionDetail_Bak);

        //获取图像分析仪有效区域参数，是否开启参数
        long m_lngGetAIParamFromDB(string p_strHospitalID, out int p_intEnable, out string p_strValidRect);

        //保存复选框组的状态
        long m_lngSaveCheckboxStatusToDB(string p_strCOI, string p_strFilter, string p_strHospitalID);

        //获取复选框组的状态
        long m_lngGetCheckboxStatusFromDB(string p_strHospitalID, out string p_strCOI, out string p_strFilter);

        //保存ai图像分析的信息
        long m_lngSaveAIInfoToDB(string p_strAIInfo, string p_strFileName, string p_strReportID, string p_strHospitalID);
        long m_lngSaveAnalysisStatusIntoDB(string p_strReportID, string p_strHospitalID, string p_strRemark, int type);

        long m_lngGetLesionsInfoFromDB(string p_strReportID, string p_strHospitalID, out List<string> p_lstFileName, out List<string> p_lstLesionsRect);

        //从数据库中读取超声数据识别区域
        long m_lngGetBUImageValidRegion(string p_strHospitalID, out List<int> p_lstDeviceID, out List<int> p_lstImageLevel, out List<string> p_lstValidRect, out List<string> p_lstDeviceName);

        //查询局部放大和病灶集合
        long m_lngGetSelectedFlags(string p_strHospitalID, out int p_intDeviceID);

        //更新局部放大和病灶集合
        long m_lngUpdateSelectedFlags(string p_strHospitalID, int p_intDeviceID);

        /// <summary>
        /// Returns the equivalent as a float, while BUDrawStructure stores its equivalents as
        /// doubles.
        /// </summary>
        long m_lngGetEquivalentFromDB(string p_strHospitalID, out float p_flEquivalent);

        //批量入库
        long m_lngAddPrintImageRecordBatch(List<clsRISImageInfo> p_lstObjInfo, List<int> p_lstIntNum, string p_strHospitalID);
        //获取在规定时间内的报告
        long m_lngGetReportID(out DataTable dtValue);

        //获取2020-01-01以后的数据
        long m_lngGetReportIDAfter2020_01_01(out DataTable dtValue, string dateTime);

        /// <summary>
        /// The end date and hospital ID are optional, so a call may pass only the output table and
        /// a start string. The next method takes DateTime values and a required hospital ID
        /// instead.
        /// </summary>
        long m_lngGetReportOfAIUS(out DataTable dtValue, string startDateTime, string endDateTime = "", string hospitalID = "");
        long m_lngGetReportOfAIUSForSpecialHospital(out DataTable dtValue, DateTime startDateTime, DateTime endDateTime, string hospitalID);
        //以下是乳腺功能的接口

        long m_lngGetReportLesion(string strHospitalID, string p_strReportID, out DataTable dataTable);

        /// <summary>
        /// Returns a dictionary keyed by long file ID, with one string per file.
        /// </summary>
        long m_lngGetFileIDsNotExistsDetail(string p_strHospitalID, string p_strReportID, out Dictionary<long, string> p_dicFileID_LesionRect);

        /// <summary>
        /// This update, the detail update and the BIRADS update below all take an employee ID
        /// first, then the new value object or list.
        /// </summary>
        long m_lngUpdateImageLesionAndInstertHistory(string p_strEmpID, clsImageLesionInfo p_newInfo);

        /// <summary>
        /// Looks up a lesion ID from a file ID and an x, y point, returning it through the out
        /// long.
        /// </summary>
        long m_lngGetLesionIDWithLesionInfo(long p_lngFileID, int x, int y, out long p_lesionID);

        long m_lngUpdateLesionDetailAndInsertHistory(string p_strEmpID, List<clsLesionDetail> p_lstNewDetail);

        long m_mthUpdateBiradsAndInsertHistory(string p_strEmpID, clsBIRADSInfo p_newBirads);

        //查询病灶信息
        long m_lngGetImageLesionInfo(string p_strHospitalID, string p_strReportID, out List<clsImageLesionInfo> p_lstImageLesionInfo);

        /// <summary>
        /// Probe position is saved with x, y and a mirror type. The getter returns those three plus
        /// a count, and the update writes x and y with an employee number and name but no mirror
        /// type.
        /// </summary>
        long m_lngSaveProbeSituationToDB(string p_strHospitalID, string p_strReportID, string p_strImageUID, int p_intX, int p_intY, int p_intMirrorType);

        long m_lngGetProbeSituationFromDB(string p_strHospitalID, string p_strReportID, string p_strImageUID, out int p_intX, out int p_intY, out int p_intMirrorType, out int p_intCnt);

        long m_lngUpdateProbeSituation(string p_strHospitalID, string p_strReportID, string p_strImageUID, int p_intX, int p_intY, string p_strEmpNo, string p_strEmpName);

        /// <summary>
        /// Video records are keyed by hospital, report and patient IDs. The save takes a video UID,
        /// file name and PC MAC address, the status update takes the UID and an int, and the getter
        /// returns file names by patient card ID.
        /// </summary>
        long m_lngSaveRptVideoToDB(string p_strHospitalID, string p_strReportID, string p_strPatientID, string p_strPatientCardID, string p_strVideoUID, string p_strFileName, string p_strPCMACAddress);

        long m_lngUpdateRptVideoStatus(string p_strHospitalID, string p_strReportID, string p_strPatientID, string p_strVideoUID, int p_intStatus);
        long m_lngGetRptVideoFromDB(string p_strHospitalID, string p_strReportID, string p_strPatientID, string p_strPatientCardID, out List<string> p_lstFileName);
        /// <summary>
        /// Two overloads return results for five lesion types, either as dictionaries or as lists;
        /// the out parameter types pick the overload.
        /// </summary>
        long m_lngGetBiggestByLesionType(string p_strHospitalID, string p_strReportID, out Dictionary<string, string> dic_file_MT, out Dictionary<string, string> dic_file_BT, out Dictionary<string, string> dic_file_CT, out Dictionary<string, string> dic_file_LG, out Dictionary<string, string> dic_file_HP);
        long m_lngGetBiggestByLesionType(string p_strHospitalID, string p_strReportID, out List<string> lst_file_MT, out List<string> lst_file_BT, out List<string> lst_file_CT, out List<string> lst_file_LG, out List<string> lst_file_HP);
        long m_lngGetLesionDetailByReportID(string p_strHospitalID, string p_strReportID, out DataTable dtResult);

        //查询是否有象限图
        long m_lngQueryQuadrantImage(string p_strHospitalID, string p_strReportID, out DataTable dtResult);

        /// <summary>
        /// Takes the same hospital and report keys as the quadrant query above and also returns a
        /// DataTable.
        /// </summary>
        long m_lngQueryHealthyImage(string p_strHospitalID, string p_strReportID, out DataTable dtResult);
        //保存手动BIRADS
        long m_lngSaveManualBIRADSToDB(string p_strHospitalID, string p_strReportID, string p_strEmpno, int p_intLeft, int p_intRight);

        /// <summary>
        /// Updates one side, given as a string, while the save above takes the left and right
        /// integers together.
        /// </summary>
        long m_lngUpdateManualBIRADS(string p_strHospitalID, string p_strReportID, string p_strLorR, int p_intBIRADS);

        /// <summary>
        /// Writes a history row for one side, with patient and operator details.
        /// </summary>
        long m_lngSaveManualBIRADSHis(string p_strHospitalID, string p_strReportID, string p_strOtherid, string p_strPatientid, string p_strPatientname, string p_strLorR, int p_intBIRADS, string p_strOpempname, string p_strOpempno);
        //获取手动指定BIRADS
        long m_lngGetManualBIRADSFromDB(string p_strHospitalID, string p_strReportID, out int p_intLeft, out int p_intRight);

        /// <summary>
        /// Filters the history by report, other ID, patient and operator names, and a DateTime
        /// range.
        /// </summary>
        long m_lngGetManualBIRADSHis(string p_strHospitalID, string p_strReportID, string p_strOtherid, string p_strPatientname, string p_strOpempname, DateTime p_datOpdateFrom, DateTime p_datOpdateTo, out DataTable p_dtResult);

        /// <summary>
        /// Valid status is read and written per image UID; the overload further down returns the
        /// statuses for a report as a string-keyed dictionary.
        /// </summary>
        long m_lngGetValidStatus(string p_strImageUID, out int p_intValidStatus);

        long m_lngUpdateValidStatus(string p_strImageUID, int p_intValidStatus);

        long m_lngGetValidStatus(string p_strHospitalID, string p_strReportID, out Dictionary<string, int> p_dicImageValidStatus);

        /// <summary>
        /// Takes no hospital ID or report ID, only the employee, status, file name, PC name and
        /// motherboard ID.
        /// </summary>
        long m_lngSaveManualReportImageToDB(string p_strEmpno, int p_intValidStatus, string p_strFileName, string p_strPCName, string p_strMotherBoardID);

        long m_lngGetManualReportImageFromDB(string p_strHospitalID, string p_strReportID, out List<string> p_lstFileName);

        /// <summary>
        /// Returns the image lesion data for one report as a DataTable.
        /// </summary>
        long m_lngGetLesionInfo4Report(string p_strHospitalID, string p_strReportID, out DataTable p_dtImageInfo);
        //批量入库
        long m_lngAddReportImageBatch(List<clsRISImageInfo> p_lstObjInfo, List<int> p_lstIntNum, string p_strHospitalID, string p_strEmpno);
        //根据报告ID删除分析的图片库数据
        long m_lngDeleteReportImage(string p_strHospitalID, string p_strReportID);
        //保存BIRADS
        long m_lngSaveBIRADSInfo(List<clsBIRADSInfo> p_lstBIRADSInfo);
        //获取图像统计数量
        long m_lngGetImageStatistics(string p_strHospitalID, string p_strReportID, out int p_intTotalCnt, out int p_intSimilarCnt, out int p_intAuditedCnt, out int p_intHealthyCnt);
        //保存系统自动判断的BIRADS 分级
        long m_lngSaveAutomaticBIRADS(int p_int_leftBIRADS, int p_int_rightBIRADS, string p_str_reportID, string p_str_hospitalID);
    }
}
