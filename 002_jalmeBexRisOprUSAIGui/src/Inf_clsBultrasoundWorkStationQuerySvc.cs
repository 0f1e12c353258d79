/*
 * Declares ultrasound workstation service calls for reports, patients, templates, pictures,
 * departments, doctors, machines, rooms, stored file paths and BI-RADS settings. Most methods
 * return a long and hand data back through out or ref parameters. Nearly every method takes a
 * hospital ID string. The ComImport attribute names a service assembly file and a class inside it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Principal;
using jalmeBex.Ris.ValueObject;
using jalmeBex.Base.ValueObject;
using jalmeBex.Base.Global.Data;


namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    [jalmeBex.Base.ObjectGenerator.ComImportAttribute("Ris.Opr.US_AI.Svc.dll", "jalmeBex.Ris.Opr.US_AI.Svc.clsBultrasoundWorkStationQuerySvc")]
    public interface Inf_clsBultrasoundWorkStationQuerySvc
    {
        /// <summary>
        /// The next overload inserts the bool m_bolInterFace before the hospital ID, so the
        /// argument list decides which one binds.
        /// </summary>
        long m_lngGetReportTitleList(string p_strSqlCase,List<object> p_lstParam,string p_strHospitalID,out List<clsUltraSoundReport> p_lstReport);
        
        long m_lngGetReportTitleList(string p_strSqlCase, List<object> p_lstParam, bool m_bolInterFace, string p_strHospitalID, out List<clsUltraSoundReport> p_lstReport);
        
        /// <summary>
        /// The hospital ID is second here but last in the four-parameter m_lngGetPatientInfo below.
        /// With several string parameters, a swapped argument still compiles.
        /// </summary>
        long m_lngGetPatientInfo(string p_strPatientCard,string p_strHospitalID,out clsPatientInfo_Value p_objPatient);
        
        long m_lngGetPatientByCardID(string p_strCardID, enmHospital p_objHospital,string p_strHospitalID ,out clsPatientInfo_Value p_objPatient);

        long m_lngGetPatientByInPatID(string p_strInPatientID, enmHospital p_enmHospital, string p_strHospitalID, out clsPatientInfo_Value p_objPatient);

        /// <summary>
        /// SQL text is paired with a separate object array for its values. The DataTable is passed
        /// by ref, so the callee can replace the caller's instance.
        /// </summary>
        long m_lngGetDataByParmArr(string strSQL, ref DataTable m_dtRecords, object[] m_objArr,bool m_blnSetOtherDSN);

        /// <summary>
        /// Returns the ID directly as a string rather than a long status code.
        /// </summary>
        string m_strRecordIDByBultraNo(string m_strBultraID,string p_strHospitalID);
        
        string m_strRecordID(string p_strPathologyID,string p_strHospitalID);
        
        long m_lngGetTemplateArr(string strTemplateSetID,string p_strHospitalID ,out clsTemplate[] arrTemplate);
        
        long m_mthGetCommonTemplateInfo(string m_strEmpID,string m_strDeptID,out DataTable m_objTableA,out DataTable m_objTableB,string p_strHospitalID);
        
        long m_mthGetCommonTemplateInfo_SZ(string m_strEmpID, string m_strDeptID, out DataTable m_objTableA, string p_strHospitalID);
        
        /// <summary>
        /// Returns void, so results reach the caller only through the DataTable passed by ref.
        /// </summary>
        void m_mthGetApplyDetail(ref DataTable dtRecords, string p_strApplyID, string p_strHospitalID);

        long m_lngGetReportList(string p_strSqlCase, List<object> p_lstParam, string p_strHospitalID, out List<clsUltraSoundReport> p_lstReport);

        /// <summary>
        /// The overloads differ by the hpCode string: a call with four strings binds here, and one
        /// with three binds to the next.
        /// </summary>
        long m_lngGetAR_PicValue(string p_strRecordID, int p_intType, string p_strPrintPic, string hpCode, string p_strHospitalID, out clsPictureBoxValue[] p_objPicArr);
        
        long m_lngGetAR_PicValue(string p_strRecordID, int p_intType, string p_strPrintPic, string p_strHospitalID, out clsPictureBoxValue[] p_objPicArr);

        /// <summary>
        /// The two overloads have identical inputs and differ only in the out type, so the variable
        /// passed selects clsUltraSoundReport or DataTable.
        /// </summary>
        long m_lngGetReport(string p_strReportID, string p_strHospitalID, out clsUltraSoundReport p_objReport);

        long m_lngGetReport(string p_strReportID, string p_strHospitalID, out DataTable p_dtbResult);

        /// <summary>
        /// The permission answer comes through the out bool, separate from the long return value.
        /// </summary>
        long m_lngJudgeModifyBultraReport(IPrincipal m_objPrincipal, string m_strEmp, string m_strRoleName, string p_strHospitalID, out bool m_blnHasRole);

        string m_strGetColValue(long p_lngRecordID, string p_strColName, string p_strHospitalID);

        long m_lngGetCheckPartListByLike(string m_strLike,string p_strType, string p_strHospitalID,out DataTable m_objDataTable);

        long m_lngGetBSTypeID(string p_strAttach,string p_strHospitalID,out string p_strTypeID);

        long m_lngGetdeptdescData(IPrincipal p_objPrincipal, string p_strHospitalID, out DataTable PartName);

        long m_lngGetDoctorBYdeptData(IPrincipal p_objPrincipal, out DataTable PartName, string p_strDeptID, bool p_blnHasPrescriptionRight, string p_strHospitalID);

        long m_lngGetBultraSoundID(string p_strHospitalID, out string m_strBultraSoundID);

        long m_mthGetBultraSoundApplyList(IPrincipal p_objPrincipal, string m_strTypeID, out string m_strUnPay, out string m_strReturn, string m_strDate, string p_strHospitalID, out List<clsBultraSoundApplyVO> p_objValues);

        long m_mthGetBultraSoundApplyList(IPrincipal p_objPrincipal, string m_strTypeID, string m_strFilter, string m_strBeginDate, string m_strEndDate, string p_strHospitalID, out List<clsBultraSoundApplyVO> p_objValues);

        /// <summary>
        /// Matches come back in a two-dimensional string array whose column layout is not declared
        /// here.
        /// </summary>
        long m_lngGetDeptAreaByLike(string p_strLike, out string[,] p_strDeptArr, string p_strDeptID, string p_strHospitalID);

        long m_lngGetEmployeeNameByLike(string p_strLike, string p_strHospitalID, out string[,] p_strNameArr);

        long m_lngGetEmployeeNameByLike(string p_strLike, string m_strDeptLike, string p_strHospitalID, out string[,] p_strNameArr);

        long m_lngGetReportID(string p_strPateinID, string p_strReortDate, string p_strHospitalID, out string strReportID);

        long m_lngDeleteTempLat(string p_strSetId, string p_strHospitalId);

        /// <summary>
        /// Overloaded with m_lngGetMechineData(out DataTable, string) below; the first parameter's
        /// type picks the overload.
        /// </summary>
        long m_lngGetMechineData(IPrincipal p_objPrincipal, out DataTable PartName);

        long m_lngGetCheckRoomlistData(IPrincipal p_objPrincipal, out DataTable PartName);

        /// <summary>
        /// These path lookups fill a DataTable passed by ref, so C# requires the caller's variable
        /// to be assigned before the call.
        /// </summary>
        long m_lngGetLocalFilePathWhileNotInServer(string p_strReportID, string p_strModality, ref DataTable m_dtbResult, string p_strHospitalID);

        long m_lngGetLocalFilePath(string p_strReportID, string p_strModality, ref DataTable m_dtbResult, string p_strHospitalID);

        /// <summary>
        /// Both ref parameters carry caller values in and may come back changed. The image UID and
        /// server relative path match the parameters of IFileService.UploadFiles.
        /// </summary>
        long m_lngJudgeHasUploadedSomePackage(string p_strImageUid, string p_strReportID, string p_strModality, string p_strFileName, ref string p_strFileServerRelativePath, ref bool p_blnHasUploadedSomePackage, string p_strHospitalID);

        long m_lngGetPatientInfo(string p_strPatientID, string p_strPatientCardID, out clsPatientInfo_Value p_objPatient, string p_strHospitalID);

        long m_lngGetBultraSoundWorkStationDefaultInfo(string p_strEmpID, out DataTable p_dtbResult, string p_strHospitalID);

        long m_lngGetLocalFilePathBySerialID(string p_strSerialID, string p_strModality, ref DataTable p_dtbResult, string p_strHospitalID);

        long m_lngGetLocalFilePathByMAC(string p_strMacAddress, string p_strModality, ref DataTable p_dtbResult, string p_strHospitalID);

        /// <summary>
        /// Gives an int index through out, of the same type as the index taken by the workstation
        /// service's classification add, update and delete calls.
        /// </summary>
        long m_lngGetNewBI_RADSIndex(out int p_intIndex, string p_strHospitalID);

        long m_lngGetBI_RADSLevel(out DataTable p_dtbResult, string p_strHospitalID);

        long m_lngGetCheckPartBI_RADS(string p_strType, int p_intStatus, out DataTable p_dtbResult, string p_strHospitalID);

        long m_lngGetReportBI_RADS(string p_strReportID, out DataTable p_dtbResult, string p_strHospitalID);

        long m_lngGetReportList(int p_intStatus, int p_intDays, out List<clsUltraSoundReport> p_lstReport, string p_strHospitalID);

        /// <summary>
        /// Takes a DateTime begin and end alongside the patient filters, instead of the day count
        /// above.
        /// </summary>
        long m_lngGetReportList(int p_intStatus, string p_strPatientCard, string p_strPatientName, string p_strInPatientID, DateTime p_datBegin, DateTime p_datEnd, out List<clsUltraSoundReport> p_lstReport, string p_strHospitalID);
        
        long m_lngGetDeptData(out DataTable p_dtbResult, string p_strHospitalID);

        long m_lngGetMechineData(out DataTable p_dtbResult, string p_strHospitalID);

        long m_lngGetCheckRoomData(out DataTable p_dtbResult, string p_strHospitalID);
        
        long m_lngGetDoctorDataByDeptID(string p_strDeptID, bool p_blnHasPrescriptionRight, out DataTable p_dtbResult, string p_strHospitalID);

        long m_lngGetDefaultEmpData(string p_strCriteria, out DataTable p_dtbResult, string p_strHospitalID);

        long m_lngGetDefaultEmpData(out DataTable p_dtbResult, string p_strHospitalID);

        /// <summary>
        /// One of the few members with no hospital ID parameter.
        /// </summary>
        long m_lngGetVideoCardData(out DataTable p_dtbResult);

        long m_lngGetRetrialReasonByReportID(string p_strReportID, out DataTable p_dtbResult, string p_strHospitalID);

        long m_lngGetAIParams4Wechat(string p_strHospitalID, out List<string> p_lstAIParams);

        long m_lngGetParentHospitalName(out string p_strParentHospitalName, string p_strHospitalID);

    }
}
