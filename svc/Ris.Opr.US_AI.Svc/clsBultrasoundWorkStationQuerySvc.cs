/*
 * Serves the ultrasound workstation's reads: patients, reports, templates, check parts, requests,
 * image files, staff defaults and BI-RADS levels, each filtered to one hospital. Rows are turned
 * into value objects through clsRowMapper.m_objToVO, or handed back as DataTables. Every catch
 * goes to m_lngLogError, which logs and returns -1, and m_lngQuery wraps the plain table reads so
 * they return the row count. Several methods extend s_strPatientSql and s_strLocalFileSql with
 * their own where clauses. c_strDefaultEmpSql is filled by string.Format with a join kind and
 * extra conditions.
 */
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
        /// <summary>A patient with a card of theirs, as clsPatientInfo_Value reads it (see clsRowMapper).</summary>
        private const string s_strPatientSql = "select a.patientid_chr, b.patientcardid_chr, a.name_vchr, a.sex_chr, a.birth_dat, a.idcard_chr, a.mobile_vchr from t_bse_patient a left join t_bse_patientcard b on b.patientid_chr = a.patientid_chr";

        /// <summary>The report images' local files and their place on the file server.</summary>
        private const string s_strLocalFileSql = "select reportid_vchr, imageuid_vchr, filename_vchr, fileserverrelativepath_vchr from t_ris_reportimage";

        public long m_lngGetReportTitleList(string p_strSqlCase,List<object> p_lstParam,string p_strHospitalID,out List<clsUltraSoundReport> p_lstReport)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetReportTitleList(string p_strSqlCase, List<object> p_lstParam, bool m_bolInterFace, string p_strHospitalID, out List<clsUltraSoundReport> p_lstReport)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Card-only lookup: it passes a null patient ID, so the four-argument m_lngGetPatientInfo
        /// takes its card branch whenever the card is not blank.
        /// </summary>
        public long m_lngGetPatientInfo(string p_strPatientCard,string p_strHospitalID,out clsPatientInfo_Value p_objPatient)
        {
            return m_lngGetPatientInfo(null, p_strPatientCard, out p_objPatient, p_strHospitalID);
        }

        /// <summary>
        /// Resolves to the same card lookup as the card-only m_lngGetPatientInfo, scoped by
        /// p_strHospitalID.
        /// </summary>
        public long m_lngGetPatientByCardID(string p_strCardID, enmHospital p_objHospital,string p_strHospitalID ,out clsPatientInfo_Value p_objPatient)
        {
            return m_lngGetPatientInfo(null, p_strCardID, out p_objPatient, p_strHospitalID);
        }

        public long m_lngGetPatientByInPatID(string p_strInPatientID, enmHospital p_enmHospital, string p_strHospitalID, out clsPatientInfo_Value p_objPatient)
        {
            p_objPatient = null;
            try
            {
                // The in-patient number is kept on ultrasound reports, not on patients, so the
                // patient is found through any t_ris_usreport row that carries it. limit 1 makes
                // the result 0 or 1 rows.
                DataTable dtb = clsDbHelper.Query(s_strPatientSql + " where a.hospitalid_chr = ? and a.patientid_chr in (select patientid_chr from t_ris_usreport where inpatientid_chr = ?) limit 1", p_strHospitalID, p_strInPatientID);
                if (dtb.Rows.Count > 0) p_objPatient = clsRowMapper.m_objToVO<clsPatientInfo_Value>(dtb.Rows[0]);
                return dtb.Rows.Count;
            }
            catch (Exception objEx)
            {
                // An error returns -1 and leaves p_objPatient null.
                return m_lngLogError(objEx);
            }
        }

        public long m_lngGetDataByParmArr(string strSQL, ref DataTable m_dtRecords, object[] m_objArr,bool m_blnSetOtherDSN)
        {
            try
            {
                // The caller's SQL runs with m_objArr filling its ? marks in order; 1 comes back
                // on success.
                m_dtRecords = clsDbHelper.Query(strSQL, m_objArr);
                return 1;
            }
            catch (Exception objEx)
            {
                // On failure the caller still gets an empty, non-null table along with the -1.
                m_dtRecords = new DataTable();
                return m_lngLogError(objEx);
            }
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
            arrTemplate = null;
            try
            {
                // The join to t_ris_templateset limits items to a set owned by this hospital, so
                // another hospital's set ID yields no rows.
                DataTable dtb = clsDbHelper.Query("select t.controlid_vchr, t.content_vchr from t_ris_templatesetitem t join t_ris_templateset s on s.set_id = t.set_id where t.set_id = ? and s.hospitalid_chr = ? order by t.controlid_vchr", strTemplateSetID, p_strHospitalID);
                // The array length equals the row count, so an unknown set gives an empty array
                // and 1. Only an error leaves arrTemplate null.
                arrTemplate = new clsTemplate[dtb.Rows.Count];
                for (int i = 0; i < dtb.Rows.Count; i++) arrTemplate[i] = clsRowMapper.m_objToVO<clsTemplate>(dtb.Rows[i]);
                return 1;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_mthGetCommonTemplateInfo(string m_strEmpID,string m_strDeptID,out DataTable m_objTableA,out DataTable m_objTableB,string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_mthGetCommonTemplateInfo_SZ(string m_strEmpID, string m_strDeptID, out DataTable m_objTableA, string p_strHospitalID)
        {
            m_objTableA = null;
            try
            {
                // Lists the sets this employee can see: their own, their department's, or shared
                // sets with neither employee nor department (coalesce counts null and empty
                // alike). The quoted aliases keep the column names upper case, because unquoted
                // names are folded to lower case.
                m_objTableA = clsDbHelper.Query("select set_id as \"SET_ID\", set_name as \"SET_NAME\", keyword as \"KEYWORD\" from t_ris_templateset where hospitalid_chr = ? and (empid_chr = ? or deptid_chr = ? or (coalesce(empid_chr, '') = '' and coalesce(deptid_chr, '') = '')) order by set_id", p_strHospitalID, m_strEmpID, m_strDeptID);
                return 1;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public void m_mthGetApplyDetail(ref DataTable dtRecords, string p_strApplyID, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetReportList(string p_strSqlCase, List<object> p_lstParam, string p_strHospitalID, out List<clsUltraSoundReport> p_lstReport)
        {
            // The statistics tab's condition (" 1=1 and t.… ?", its values in p_lstParam) names
            // the text columns patientname_chr, telephone_chr and otherid_chr.
            p_lstReport = new List<clsUltraSoundReport>();
            try
            {
                // The hospital ID goes first because its ? in the inner select comes before any ?
                // in p_strSqlCase; the caller's values follow in their own order.
                List<object> lstArgs = new List<object> { p_strHospitalID };
                if (p_lstParam != null) lstArgs.AddRange(p_lstParam);
                // The inner select adds _chr aliases of the _vchr columns so the condition can
                // name them on t. A blank condition becomes 1=1, which returns every report of the
                // hospital, in report-date order.
                DataTable dtb = clsDbHelper.Query("select * from (select u.*, u.patientname_vchr as patientname_chr, u.telephone_vchr as telephone_chr, u.otherid_vchr as otherid_chr from t_ris_usreport u where u.hospitalid_chr = ?) t where "
                    + (string.IsNullOrWhiteSpace(p_strSqlCase) ? "1=1" : p_strSqlCase) + " order by t.reportdate_dat", lstArgs.ToArray());
                // Each row maps into one clsUltraSoundReport in query order, and the row count is
                // returned.
                foreach (DataRow drow in dtb.Rows) p_lstReport.Add(clsRowMapper.m_objToVO<clsUltraSoundReport>(drow));
                return dtb.Rows.Count;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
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
            p_objReport = null;
            try
            {
                DataTable dtb = clsDbHelper.Query("select * from t_ris_usreport where reportid_chr = ? and hospitalid_chr = ?", p_strReportID, p_strHospitalID);
                // Only the first matching row is mapped; p_objReport stays null when none match,
                // and the count of matches is returned.
                if (dtb.Rows.Count > 0) p_objReport = clsRowMapper.m_objToVO<clsUltraSoundReport>(dtb.Rows[0]);
                return dtb.Rows.Count;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngGetReport(string p_strReportID, string p_strHospitalID, out DataTable p_dtbResult)
        {
            // Same row as a DataTable, with reportdoctor_vchr repeated as operate_empname; returns
            // the row count or -1.
            return m_lngQuery(out p_dtbResult, "select r.*, r.reportdoctor_vchr as operate_empname from t_ris_usreport r where r.reportid_chr = ? and r.hospitalid_chr = ?", p_strReportID, p_strHospitalID);
        }

        public long m_lngJudgeModifyBultraReport(IPrincipal m_objPrincipal, string m_strEmp, string m_strRoleName, string p_strHospitalID, out bool m_blnHasRole)
        {
            m_blnHasRole = false;
            try
            {
                // Counts the employee's assignments to a role of that name, and only when the
                // employee belongs to this hospital. Any count above zero grants the role. On
                // error m_blnHasRole stays false and -1 comes back.
                object obj = clsDbHelper.Scalar("select count(*) from t_sys_emprole er join t_sys_role r on r.roleid_chr = er.roleid_chr join t_bse_employee e on e.empid_chr = er.empid_chr where er.empid_chr = ? and r.name_vchr = ? and e.hospitalid_chr = ?", m_strEmp, m_strRoleName, p_strHospitalID);
                m_blnHasRole = Convert.ToInt32(obj) > 0;
                return 1;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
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
                // p_strType is a comma list, e.g. "01, 02" becomes ["01","02"] and is matched
                // through any(?); a null type becomes a single empty code. m_strLike matches
                // anywhere in the text: partname_vchr case-sensitively, and pycode_vchr and
                // assistcode_chr through upper on both sides. default_int is a constant 0 column.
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
                // Returns 1 with the type ID when an attach value matches in this hospital, or 0
                // with "" when none does.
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
            m_strBultraSoundID = "";
            try
            {
                // US + the day + a four-digit number counted per day, e.g. US202612140001.
                string strPrefix = "US" + DateTime.Now.ToString("yyyyMMdd");
                // Every suffix is four zero-padded digits, so the text maximum of today's IDs is
                // also the highest number used.
                object obj = clsDbHelper.Scalar("select max(otherid_vchr) from t_ris_usreport where hospitalid_chr = ? and otherid_vchr like ?", p_strHospitalID, strPrefix + "%");
                int intLast = 0;
                // Only the part after the prefix is parsed: a maximum ending 0007 gives 7, and the
                // new ID ends 0008. If the suffix does not parse, TryParse leaves 0 and numbering
                // restarts at 0001.
                if (obj != null) int.TryParse(obj.ToString().Substring(strPrefix.Length), out intLast);
                m_strBultraSoundID = strPrefix + (intLast + 1).ToString("0000");
                return 1;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_mthGetBultraSoundApplyList(IPrincipal p_objPrincipal, string m_strTypeID, out string m_strUnPay, out string m_strReturn, string m_strDate, string p_strHospitalID, out List<clsBultraSoundApplyVO> p_objValues)
        {
            // Waiting and returned requests of the given check types made up to the given day.
            m_strUnPay = "";
            // m_strUnPay and m_strReturn always come back empty.
            m_strReturn = "";
            p_objValues = new List<clsBultraSoundApplyVO>();
            try
            {
                DateTime dtmDate;
                // An unparsable day falls back to now.
                if (!DateTime.TryParse(m_strDate, out dtmDate)) dtmDate = DateTime.Now;
                string[] strTypes = (m_strTypeID ?? "").Split(',');
                // The type list is split on commas and trimmed so each code matches through
                // any(?).
                for (int i = 0; i < strTypes.Length; i++) strTypes[i] = strTypes[i].Trim();
                // Status 0 and 2 are the waiting and returned requests. applydate_dat < next
                // midnight keeps all of the given day: a request at 23:59 that day is included,
                // one at 00:00 the next day is not. There is no lower bound.
                DataTable dtb = clsDbHelper.Query("select * from ar_common_apply where hospitalid_chr = ? and typeid_chr = any(?) and status_int in (0, 2) and applydate_dat < ? order by applydate_dat", p_strHospitalID, strTypes, dtmDate.Date.AddDays(1));
                foreach (DataRow drow in dtb.Rows) p_objValues.Add(clsRowMapper.m_objToVO<clsBultraSoundApplyVO>(drow));
                return 1;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_mthGetBultraSoundApplyList(IPrincipal p_objPrincipal, string m_strTypeID, string m_strFilter, string m_strBeginDate, string m_strEndDate, string p_strHospitalID, out List<clsBultraSoundApplyVO> p_objValues)
        {
            // Requests of the given check types made between the two days, whose name, card or
            // request number contains the filter.
            p_objValues = new List<clsBultraSoundApplyVO>();
            try
            {
                DateTime dtmBegin, dtmEnd;
                // Unparsable bounds fall back to today, so two bad strings list only today's
                // requests.
                if (!DateTime.TryParse(m_strBeginDate, out dtmBegin)) dtmBegin = DateTime.Today;
                if (!DateTime.TryParse(m_strEndDate, out dtmEnd)) dtmEnd = DateTime.Today;
                string[] strTypes = (m_strTypeID ?? "").Split(',');
                for (int i = 0; i < strTypes.Length; i++) strTypes[i] = strTypes[i].Trim();
                // A null filter becomes %%, which matches any non-null text.
                string strLike = "%" + (m_strFilter ?? "") + "%";
                // Begin counts from its midnight and end runs up to the following midnight, so
                // both days are whole. The one pattern is tried on name, card and request number.
                DataTable dtb = clsDbHelper.Query("select * from ar_common_apply where hospitalid_chr = ? and typeid_chr = any(?) and applydate_dat >= ? and applydate_dat < ? and (name_vchr like ? or cardno like ? or applyid like ?) order by applydate_dat",
                    p_strHospitalID, strTypes, dtmBegin.Date, dtmEnd.Date.AddDays(1), strLike, strLike, strLike);
                foreach (DataRow drow in dtb.Rows) p_objValues.Add(clsRowMapper.m_objToVO<clsBultraSoundApplyVO>(drow));
                return 1;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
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
            // The report's images with where they stand on the file server.
            try
            {
                // Returns the number of image rows for the report and modality, in imageid_int
                // order. If the query throws, m_dtbResult keeps the value passed in.
                m_dtbResult = clsDbHelper.Query(s_strLocalFileSql + " where hospitalid_chr = ? and reportid_vchr = ? and modality_chr = ? order by imageid_int", p_strHospitalID, p_strReportID, p_strModality);
                return m_dtbResult.Rows.Count;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngJudgeHasUploadedSomePackage(string p_strImageUid, string p_strReportID, string p_strModality, string p_strFileName, ref string p_strFileServerRelativePath, ref bool p_blnHasUploadedSomePackage, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetPatientInfo(string p_strPatientID, string p_strPatientCardID, out clsPatientInfo_Value p_objPatient, string p_strHospitalID)
        {
            // By card, or by patient ID when no card is given.
            p_objPatient = null;
            try
            {
                // With a card, the card is trimmed and there is no limit: a card on several rows
                // returns that count while only the first row is mapped. Without a card, the
                // patient ID is matched, giving at most one row.
                DataTable dtb = string.IsNullOrWhiteSpace(p_strPatientCardID)
                    ? clsDbHelper.Query(s_strPatientSql + " where a.hospitalid_chr = ? and a.patientid_chr = ? limit 1", p_strHospitalID, p_strPatientID)
                    : clsDbHelper.Query(s_strPatientSql + " where a.hospitalid_chr = ? and b.patientcardid_chr = ?", p_strHospitalID, p_strPatientCardID.Trim());
                if (dtb.Rows.Count > 0) p_objPatient = clsRowMapper.m_objToVO<clsPatientInfo_Value>(dtb.Rows[0]);
                return dtb.Rows.Count;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngGetBultraSoundWorkStationDefaultInfo(string p_strEmpID, out DataTable p_dtbResult, string p_strHospitalID)
        {
            p_dtbResult = null;
            try
            {
                // Returns 1 even when the employee has no saved defaults, so read p_dtbResult's
                // rows to tell.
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
            // This machine's images not yet on the file server (upload status 0 waiting or
            // again, 1 sent but not yet checked).
            try
            {
                // The MAC address is matched against pcserialid_vchr. Returns the row count, and
                // p_dtbResult keeps its old value on error.
                p_dtbResult = clsDbHelper.Query(s_strLocalFileSql + " where hospitalid_chr = ? and pcserialid_vchr = ? and modality_chr = ? and uploadstatus_int in (0, 1) order by imageid_int", p_strHospitalID, p_strMacAddress, p_strModality);
                return p_dtbResult.Rows.Count;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngGetNewBI_RADSIndex(out int p_intIndex, string p_strHospitalID)
        {
            p_intIndex = -1;
            try
            {
                // The next index is the maximum + 1, so an empty table starts at 1. p_intIndex
                // stays -1 on error.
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
            // Levels in index order; returns the row count or -1 through m_lngQuery.
            return m_lngQuery(out p_dtbResult, "select index_int, level_vchr from t_bse_bi_rads where hospitalid_chr = ? order by index_int", p_strHospitalID);
        }

        public long m_lngGetCheckPartBI_RADS(string p_strType, int p_intStatus, out DataTable p_dtbResult, string p_strHospitalID)
        {
            // Parts of one check type whose biradsstatus_int equals p_intStatus, in part ID order.
            return m_lngQuery(out p_dtbResult, @"select partid_chr as partid, assistcode_chr, partname_vchr as partname, typeid_chr as typeid, pycode_vchr, wbcode_vchr, biradsstatus_int
                    from t_bse_ris_checkpart where typeid_chr = ? and biradsstatus_int = ? and hospitalid_chr = ? order by partid_chr", p_strType, p_intStatus, p_strHospitalID);
        }

        public long m_lngGetReportBI_RADS(string p_strReportID, out DataTable p_dtbResult, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetReportList(int p_intStatus, int p_intDays, out List<clsUltraSoundReport> p_lstReport, string p_strHospitalID)
        {
            // Status 1: the committed and audited reports; any other: the reports of that status
            // (0 registered, 3 sent back); all of the last p_intDays days.
            p_lstReport = new List<clsUltraSoundReport>();
            try
            {
                // The case expression lets one statement serve both modes: status 1 keeps both the
                // 1 and 2 rows. The cutoff is midnight today less p_intDays, e.g. 7 means from
                // midnight seven days back. A report with no report date counts by its apply date.
                // Returns 1, not the row count.
                DataTable dtb = clsDbHelper.Query("select * from t_ris_usreport where hospitalid_chr = ? and (case when ? = 1 then status_int in (1, 2) else status_int = ? end) and coalesce(reportdate_dat, applydate_dat) >= ? order by reportdate_dat", p_strHospitalID, p_intStatus, p_intStatus, DateTime.Now.Date.AddDays(-p_intDays));
                foreach (DataRow drow in dtb.Rows) p_lstReport.Add(clsRowMapper.m_objToVO<clsUltraSoundReport>(drow));
                return 1;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngGetReportList(int p_intStatus, string p_strPatientCard, string p_strPatientName, string p_strInPatientID, DateTime p_datBegin, DateTime p_datEnd, out List<clsUltraSoundReport> p_lstReport, string p_strHospitalID)
        {
            // As above, between two days, narrowed by whichever of card, name and in-patient ID are given.
            p_lstReport = new List<clsUltraSoundReport>();
            try
            {
                // between includes both ends, so p_datEnd must carry the time of day wanted;
                // reports with no report date are left out because reportdate_dat is not coalesced
                // here. Each optional filter is passed twice, the first for its '' test. The name
                // matches anywhere in patientname_vchr.
                DataTable dtb = clsDbHelper.Query("select * from t_ris_usreport where hospitalid_chr = ? and (case when ? = 1 then status_int in (1, 2) else status_int = ? end) and reportdate_dat between ? and ? and (? = '' or patientcardid_chr = ?) and (? = '' or patientname_vchr like ?) and (? = '' or inpatientid_chr = ?) order by reportdate_dat",
                    p_strHospitalID, p_intStatus, p_intStatus, p_datBegin, p_datEnd, p_strPatientCard ?? "", p_strPatientCard ?? "", p_strPatientName ?? "", "%" + p_strPatientName + "%", p_strInPatientID ?? "", p_strInPatientID ?? "");
                foreach (DataRow drow in dtb.Rows) p_lstReport.Add(clsRowMapper.m_objToVO<clsUltraSoundReport>(drow));
                return 1;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngGetDeptData(out DataTable p_dtbResult, string p_strHospitalID)
        {
            return m_lngQuery(out p_dtbResult, "select deptid_chr, deptname_vchr, code_vchr from t_bse_deptdesc where hospitalid_chr = ? order by deptid_chr", p_strHospitalID);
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
            p_dtbResult = null;
            try
            {
                // An empty department (the apply-doctor picker) lists the doctors of every department.
                p_dtbResult = clsDbHelper.Query("select distinct e.empid_chr, e.lastname_vchr, e.empno_chr from t_bse_employee e join t_bse_deptemp d on d.empid_chr = e.empid_chr where (? = '' or d.deptid_chr = ?) and e.hospitalid_chr = ? and e.status_int = 1 order by e.empno_chr", p_strDeptID ?? "", p_strDeptID ?? "", p_strHospitalID);
                return p_dtbResult.Rows.Count;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        public long m_lngGetDefaultEmpData(string p_strCriteria, out DataTable p_dtbResult, string p_strHospitalID)
        {
            // The left join lists every active employee, with or without defaults, whose number or
            // name contains p_strCriteria. The hospital ID leads the arguments because its ? comes
            // before the added condition.
            return m_lngQuery(out p_dtbResult, string.Format(c_strDefaultEmpSql, "left join", "and (e.empno_chr like ? or e.lastname_vchr like ?)"), p_strHospitalID, "%" + p_strCriteria + "%", "%" + p_strCriteria + "%");
        }

        public long m_lngGetDefaultEmpData(out DataTable p_dtbResult, string p_strHospitalID)
        {
            // Plain join: only active employees with saved workstation defaults in this hospital,
            // and no extra condition.
            return m_lngQuery(out p_dtbResult, string.Format(c_strDefaultEmpSql, "join", ""), p_strHospitalID);
        }

        public long m_lngGetVideoCardData(out DataTable p_dtbResult)
        {
            // Video cards are not filtered by hospital; returns the row count or -1.
            return m_lngQuery(out p_dtbResult, "select index_int as videocardindex, name_vchr as videocardname from t_bse_ris_videocard order by index_int");
        }

        public long m_lngGetRetrialReasonByReportID(string p_strReportID, out DataTable p_dtbResult, string p_strHospitalID)
        {
            // One row holding the reason when the report exists, otherwise 0 rows.
            return m_lngQuery(out p_dtbResult, "select retrialreason_vchr from t_ris_usreport where reportid_chr = ? and hospitalid_chr = ?", p_strReportID, p_strHospitalID);
        }

        public long m_lngGetAIParams4Wechat(string p_strHospitalID, out List<string> p_lstAIParams)
        {
            throw new NotImplementedException();
        }

        public long m_lngGetParentHospitalName(out string p_strParentHospitalName, string p_strHospitalID)
        {
            // No hospital here has a parent: the name is the hospital's own.
            p_strParentHospitalName = "";
            try
            {
                // Returns 1 with the name when the hospital row exists, or 0 with "" otherwise.
                object obj = clsDbHelper.Scalar("select hospital_name_chr from t_bse_hospital where hospitalid_chr = ?", p_strHospitalID);
                p_strParentHospitalName = obj == null ? "" : obj.ToString();
                return obj == null ? 0 : 1;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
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

        /// <summary>
        /// Runs a query into p_dtbResult: the number of rows, or -1 (logged) with p_dtbResult null.
        /// </summary>
        private static long m_lngQuery(out DataTable p_dtbResult, string p_strSql, params object[] p_objArgs)
        {
            // p_dtbResult is null unless the query succeeds, so check for -1 before reading it.
            p_dtbResult = null;
            try
            {
                p_dtbResult = clsDbHelper.Query(p_strSql, p_objArgs);
                return p_dtbResult.Rows.Count;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        private static long m_lngLogError(Exception p_objEx)
        {
            // Logs through clsLogText and returns -1, so every catch block can end with return
            // m_lngLogError(objEx).
            new clsLogText().LogError(p_objEx);
            return -1;
        }
    }
}
