using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Principal;
using jalmeBex.Base.Global.Data;
using jalmeBex.Base.ValueObject;
using jalmeBex.Pub.Utility;
using jalmeBex.Ris.Opr.US_AI.Gui;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Opr.US_AI.Svc
{
    /// <summary>
    /// Reads of the ultrasound workstation. Each member a caller uses returns 1 (or the rows it found) on success and -1 on error.
    /// </summary>
    public class clsBultrasoundWorkStationQuerySvc : Inf_clsBultrasoundWorkStationQuerySvc
    {
        public long m_lngGetReportTitleList(string p_strSqlCase,List<object> p_lstParam,string p_strHospitalID,out List<clsUltraSoundReport> p_lstReport)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetReportTitleList(string p_strSqlCase, List<object> p_lstParam, bool m_bolInterFace, string p_strHospitalID, out List<clsUltraSoundReport> p_lstReport)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetPatientInfo(string p_strPatientCard,string p_strHospitalID,out clsPatientInfo_Value p_objPatient)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetPatientByCardID(string p_strCardID, enmHospital p_objHospital,string p_strHospitalID ,out clsPatientInfo_Value p_objPatient)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetPatientByInPatID(string p_strInPatientID, enmHospital p_enmHospital, string p_strHospitalID, out clsPatientInfo_Value p_objPatient)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetDataByParmArr(string strSQL, ref DataTable m_dtRecords, object[] m_objArr,bool m_blnSetOtherDSN)
        {
            throw new NotImplementedException();
        }

        public string m_strRecordIDByBultraNo(string m_strBultraID,string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public string m_strRecordID(string p_strPathologyID,string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetTemplateArr(string strTemplateSetID,string p_strHospitalID ,out clsTemplate[] arrTemplate)
        {
            throw new NotImplementedException();
        }

        public long m_mthGetCommonTemplateInfo(string m_strEmpID,string m_strDeptID,out DataTable m_objTableA,out DataTable m_objTableB,string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_mthGetCommonTemplateInfo_SZ(string m_strEmpID, string m_strDeptID, out DataTable m_objTableA, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public void m_mthGetApplyDetail(ref DataTable dtRecords, string p_strApplyID, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetReportList(string p_strSqlCase, List<object> p_lstParam, string p_strHospitalID, out List<clsUltraSoundReport> p_lstReport)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetAR_PicValue(string p_strRecordID, int p_intType, string p_strPrintPic, string hpCode, string p_strHospitalID, out clsPictureBoxValue[] p_objPicArr)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetAR_PicValue(string p_strRecordID, int p_intType, string p_strPrintPic, string p_strHospitalID, out clsPictureBoxValue[] p_objPicArr)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetReport(string p_strReportID, string p_strHospitalID, out clsUltraSoundReport p_objReport)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetReport(string p_strReportID, string p_strHospitalID, out DataTable p_dtbResult)
        {
            throw new NotImplementedException();
        }

        public long m_lngJudgeModifyBultraReport(IPrincipal m_objPrincipal, string m_strEmp, string m_strRoleName, string p_strHospitalID, out bool m_blnHasRole)
        {
            throw new NotImplementedException();
        }

        public string m_strGetColValue(long p_lngRecordID, string p_strColName, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetCheckPartListByLike(string m_strLike,string p_strType, string p_strHospitalID,out DataTable m_objDataTable)
        {
            m_objDataTable = null;
            try
            {
                m_objDataTable = clsDbHelper.Query(@"select partid_chr as partid, assistcode_chr, partname_vchr as partname, typeid_chr as typeid, pycode_vchr, wbcode_vchr, 0 as default_int
                    from t_bse_ris_checkpart where hospitalid_chr = ? and typeid_chr = any(?) and (partname_vchr like ? or upper(pycode_vchr) like upper(?) or upper(assistcode_chr) like upper(?)) order by partid_chr",
                    p_strHospitalID, Array.ConvertAll((p_strType ?? "").Split(','), strType => strType.Trim()), "%" + m_strLike + "%", "%" + m_strLike + "%", "%" + m_strLike + "%");
                return m_objDataTable.Rows.Count;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngGetBSTypeID(string p_strAttach,string p_strHospitalID,out string p_strTypeID)
        {
            p_strTypeID = "";
            try
            {
                object obj = clsDbHelper.Scalar("select typeid_chr from t_bse_ris_checktype where attach_vchr = ? and hospitalid_chr = ?", p_strAttach, p_strHospitalID);
                p_strTypeID = obj == null ? "" : obj.ToString();
                return obj == null ? 0 : 1;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngGetdeptdescData(IPrincipal p_objPrincipal, string p_strHospitalID, out DataTable PartName)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetDoctorBYdeptData(IPrincipal p_objPrincipal, out DataTable PartName, string p_strDeptID, bool p_blnHasPrescriptionRight, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetBultraSoundID(string p_strHospitalID, out string m_strBultraSoundID)
        {
            throw new NotImplementedException();
        }

        public long m_mthGetBultraSoundApplyList(IPrincipal p_objPrincipal, string m_strTypeID, out string m_strUnPay, out string m_strReturn, string m_strDate, string p_strHospitalID, out List<clsBultraSoundApplyVO> p_objValues)
        {
            throw new NotImplementedException();
        }

        public long m_mthGetBultraSoundApplyList(IPrincipal p_objPrincipal, string m_strTypeID, string m_strFilter, string m_strBeginDate, string m_strEndDate, string p_strHospitalID, out List<clsBultraSoundApplyVO> p_objValues)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetDeptAreaByLike(string p_strLike, out string[,] p_strDeptArr, string p_strDeptID, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetEmployeeNameByLike(string p_strLike, string p_strHospitalID, out string[,] p_strNameArr)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetEmployeeNameByLike(string p_strLike, string m_strDeptLike, string p_strHospitalID, out string[,] p_strNameArr)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetReportID(string p_strPateinID, string p_strReortDate, string p_strHospitalID, out string strReportID)
        {
            throw new NotImplementedException();
        }

        public long m_lngDeleteTempLat(string p_strSetId, string p_strHospitalId)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetMechineData(IPrincipal p_objPrincipal, out DataTable PartName)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetCheckRoomlistData(IPrincipal p_objPrincipal, out DataTable PartName)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetLocalFilePathWhileNotInServer(string p_strReportID, string p_strModality, ref DataTable m_dtbResult, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetLocalFilePath(string p_strReportID, string p_strModality, ref DataTable m_dtbResult, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngJudgeHasUploadedSomePackage(string p_strImageUid, string p_strReportID, string p_strModality, string p_strFileName, ref string p_strFileServerRelativePath, ref bool p_blnHasUploadedSomePackage, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetPatientInfo(string p_strPatientID, string p_strPatientCardID, out clsPatientInfo_Value p_objPatient, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetBultraSoundWorkStationDefaultInfo(string p_strEmpID, out DataTable p_dtbResult, string p_strHospitalID)
        {
            p_dtbResult = null;
            try
            {
                p_dtbResult = clsDbHelper.Query(@"select empid_chr, deptid_vchr, deptname_vchr, defaultpart_vchr, defaultsex_vchr, videocardindex_int, videocardname_vchr, modifydate_dat
                    from t_ris_workstationdefault where empid_chr = ? and hospitalid_chr = ?", p_strEmpID, p_strHospitalID);
                return 1;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngGetLocalFilePathBySerialID(string p_strSerialID, string p_strModality, ref DataTable p_dtbResult, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetLocalFilePathByMAC(string p_strMacAddress, string p_strModality, ref DataTable p_dtbResult, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetNewBI_RADSIndex(out int p_intIndex, string p_strHospitalID)
        {
            p_intIndex = -1;
            try
            {
                p_intIndex = Convert.ToInt32(clsDbHelper.Scalar("select coalesce(max(index_int), 0) + 1 from t_bse_bi_rads where hospitalid_chr = ?", p_strHospitalID));
                return 1;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngGetBI_RADSLevel(out DataTable p_dtbResult, string p_strHospitalID)
        {
            p_dtbResult = null;
            try
            {
                p_dtbResult = clsDbHelper.Query("select index_int, level_vchr from t_bse_bi_rads where hospitalid_chr = ? order by index_int", p_strHospitalID);
                return p_dtbResult.Rows.Count;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngGetCheckPartBI_RADS(string p_strType, int p_intStatus, out DataTable p_dtbResult, string p_strHospitalID)
        {
            p_dtbResult = null;
            try
            {
                p_dtbResult = clsDbHelper.Query(@"select partid_chr as partid, assistcode_chr, partname_vchr as partname, typeid_chr as typeid, pycode_vchr, wbcode_vchr, biradsstatus_int
                    from t_bse_ris_checkpart where typeid_chr = ? and biradsstatus_int = ? and hospitalid_chr = ? order by partid_chr", p_strType, p_intStatus, p_strHospitalID);
                return p_dtbResult.Rows.Count;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngGetReportBI_RADS(string p_strReportID, out DataTable p_dtbResult, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetReportList(int p_intStatus, int p_intDays, out List<clsUltraSoundReport> p_lstReport, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetReportList(int p_intStatus, string p_strPatientCard, string p_strPatientName, string p_strInPatientID, DateTime p_datBegin, DateTime p_datEnd, out List<clsUltraSoundReport> p_lstReport, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetDeptData(out DataTable p_dtbResult, string p_strHospitalID)
        {
            p_dtbResult = null;
            try
            {
                p_dtbResult = clsDbHelper.Query("select deptid_chr, deptname_vchr, code_vchr from t_bse_deptdesc where hospitalid_chr = ? order by deptid_chr", p_strHospitalID);
                return p_dtbResult.Rows.Count;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngGetMechineData(out DataTable p_dtbResult, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetCheckRoomData(out DataTable p_dtbResult, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetDoctorDataByDeptID(string p_strDeptID, bool p_blnHasPrescriptionRight, out DataTable p_dtbResult, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetDefaultEmpData(string p_strCriteria, out DataTable p_dtbResult, string p_strHospitalID)
        {
            p_dtbResult = null;
            try
            {
                p_dtbResult = clsDbHelper.Query(string.Format(c_strDefaultEmpSql, "left join", "and (e.empno_chr like ? or e.lastname_vchr like ?)"), p_strHospitalID, "%" + p_strCriteria + "%", "%" + p_strCriteria + "%");
                return p_dtbResult.Rows.Count;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngGetDefaultEmpData(out DataTable p_dtbResult, string p_strHospitalID)
        {
            p_dtbResult = null;
            try
            {
                p_dtbResult = clsDbHelper.Query(string.Format(c_strDefaultEmpSql, "join", ""), p_strHospitalID);
                return p_dtbResult.Rows.Count;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngGetVideoCardData(out DataTable p_dtbResult)
        {
            p_dtbResult = null;
            try
            {
                p_dtbResult = clsDbHelper.Query("select index_int as videocardindex, name_vchr as videocardname from t_bse_ris_videocard order by index_int");
                return p_dtbResult.Rows.Count;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngGetRetrialReasonByReportID(string p_strReportID, out DataTable p_dtbResult, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetAIParams4Wechat(string p_strHospitalID, out List<string> p_lstAIParams)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetParentHospitalName(out string p_strParentHospitalName, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The employees of a hospital with their sign-in default department and their workstation
        /// defaults: {0} is the join on the defaults ("join": only doctors who have them), {1} more conditions.
        /// </summary>
        private const string c_strDefaultEmpSql = @"select e.empid_chr as empid, e.empno_chr as empno, e.lastname_vchr as empname,
            dd.deptid_chr as default_deptid, dd.deptname_vchr as default_deptname, w.deptid_vchr as deptid, w.deptname_vchr as deptname,
            w.defaultpart_vchr as defaultpart, w.defaultsex_vchr as defaultsex, w.videocardindex_int as videocardindex, w.videocardname_vchr as videocardname,
            to_char(w.modifydate_dat, 'yyyy-mm-dd hh24:mi:ss') as modifydate
            from t_bse_employee e
            left join t_bse_deptemp de on de.empid_chr = e.empid_chr and de.default_int = 1
            left join t_bse_deptdesc dd on dd.deptid_chr = de.deptid_chr
            {0} t_ris_workstationdefault w on w.empid_chr = e.empid_chr and w.hospitalid_chr = e.hospitalid_chr
            where e.hospitalid_chr = ? and e.status_int = 1 {1} order by e.empno_chr";

        private static long m_lngLogError(Exception p_objEx)
        {
            new clsLogText().LogError(p_objEx);
            return -1;
        }
    }
}
