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
    /// Writes of the ultrasound workstation. Each member a caller uses returns 1 (or the rows it found) on success and -1 on error.
    /// </summary>
    public class clsBultrasoundWorkStationSvc : Inf_clsBultrasoundWorkStationSvc
    {
        public long m_lngSaveImage(string p_strPathologyID,string p_strImageID, byte[] p_bteImageArr, int p_intWidth, int p_intHeight, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_mthUpdateRemark_vchrbyID(string p_strRemark_vchr, string p_strRecordid, string p_strControlid, string p_strImageid, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngAddNew(clsUltraSoundReport p_objReport, out string p_strReportID)
        {
            throw new NotImplementedException();
        }

        public long m_lngAddNew(clsUltraSoundReport p_objReport, out string p_strReportID, bool blnRegister)
        {
            throw new NotImplementedException();
        }

        public long m_lngCommit(string p_strReportID, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngDelete(string p_strReportID, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngModify(clsUltraSoundReport p_objReport)
        {
            throw new NotImplementedException();
        }

        public long m_mthUpdateOrderNo(string m_strEmployeeID, string m_strFormName,List<string> m_objList,string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngClearServerFileDataInfo(string p_strClientImageUid, string p_strReportID, string p_strModality, string p_strClientFileName, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngUpdateServerFileDataInfo(string p_strImageUid, string p_strReportID, string p_strModality, string p_strClientFileName, string p_strServerFilePath, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngUpdateServerFileDataInfo(string p_strImageUid, string p_strReportID, string p_strModality, string p_strClientFilePath, string p_strServerFilePath, int p_intUploadStatus, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngAuditBSReport(string p_strReportID, string p_strEmpNo, string p_strEmpName, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngSaveBultraSoundWorkStationDefaultInfo(clsRis_DefaultItemVO p_objDefaultVO, string p_strHospitalID)
        {
            return m_lngExecute(@"insert into t_ris_workstationdefault (hospitalid_chr, empid_chr, deptid_vchr, deptname_vchr, defaultpart_vchr, defaultsex_vchr, videocardindex_int, videocardname_vchr, modifydate_dat)
                values (?, ?, ?, ?, ?, ?, ?, ?, localtimestamp(0)) on conflict (hospitalid_chr, empid_chr) do update set deptid_vchr = excluded.deptid_vchr, deptname_vchr = excluded.deptname_vchr,
                defaultpart_vchr = excluded.defaultpart_vchr, defaultsex_vchr = excluded.defaultsex_vchr, videocardindex_int = excluded.videocardindex_int, videocardname_vchr = excluded.videocardname_vchr, modifydate_dat = excluded.modifydate_dat",
                p_strHospitalID, p_objDefaultVO.m_strEmpID, p_objDefaultVO.m_strDefaultDeptID, p_objDefaultVO.m_strDefaultDeptName, p_objDefaultVO.m_strCheckPartID,
                p_objDefaultVO.m_intDefaultPatSex.ToString(), p_objDefaultVO.m_intDefaultVideoCardIndex, p_objDefaultVO.m_strDefaultVideoCardName);
        }

        public long m_lngUpdateDefaultPart(string p_strEmpID, string p_strPartID, string p_strHospitalID)
        {
            return m_lngExecute("update t_ris_workstationdefault set defaultpart_vchr = ?, modifydate_dat = localtimestamp(0) where empid_chr = ? and hospitalid_chr = ?", p_strPartID, p_strEmpID, p_strHospitalID);
        }

        public long m_lngUpdateDefaultCaptureType(string p_strEmpID, int p_intVideoTypeIndex, string p_strVideoType, string p_strHospitalID)
        {
            return m_lngExecute("update t_ris_workstationdefault set videocardindex_int = ?, videocardname_vchr = ?, modifydate_dat = localtimestamp(0) where empid_chr = ? and hospitalid_chr = ?", p_intVideoTypeIndex, p_strVideoType, p_strEmpID, p_strHospitalID);
        }

        public long m_lngUpdateDefaultSex(string p_strEmpID, int p_intSex, string p_strHospitalID)
        {
            return m_lngExecute("update t_ris_workstationdefault set defaultsex_vchr = ?, modifydate_dat = localtimestamp(0) where empid_chr = ? and hospitalid_chr = ?", p_intSex.ToString(), p_strEmpID, p_strHospitalID);
        }

        public long m_lngUpdateBI_RADSClassification(int p_intIndex, string p_strLevel, string p_strHospitalID)
        {
            return m_lngExecute("update t_bse_bi_rads set level_vchr = ? where index_int = ? and hospitalid_chr = ?", p_strLevel, p_intIndex, p_strHospitalID);
        }

        public long m_lngAddBI_RADSClassification(int p_intIndex, string p_strLevel, string p_strHospitalID)
        {
            return m_lngExecute("insert into t_bse_bi_rads (hospitalid_chr, index_int, level_vchr) values (?, ?, ?)", p_strHospitalID, p_intIndex, p_strLevel);
        }

        public long m_lngDeleteBI_RADSClassification(int p_intIndex, string p_strHospitalID)
        {
            return m_lngExecute("delete from t_bse_bi_rads where index_int = ? and hospitalid_chr = ?", p_intIndex, p_strHospitalID);
        }

        public long m_lngEditPartWithBI_RADS(int p_intStatus, string p_strPartID, string p_strHospitalID)
        {
            return m_lngExecute("update t_bse_ris_checkpart set biradsstatus_int = ? where partid_chr = ? and hospitalid_chr = ?", p_intStatus, p_strPartID, p_strHospitalID);
        }

        public long m_lngAddReportBI_RADS(string p_strReportID, string p_strPatientID, string p_strLeftBI_RADS, string p_strRightBI_RADS, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngEditReportBI_RADS(string p_strReportID, string p_strLeftBI_RADS, string p_strRightBI_RADS, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngDeleteReportBI_RADS(string p_strReportID, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngAddRisDefaultConfig(clsRis_DefaultItemVO p_objData, string p_strHospitalID)
        {
            return m_lngExecute(@"insert into t_ris_workstationdefault (hospitalid_chr, empid_chr, deptid_vchr, deptname_vchr, defaultpart_vchr, defaultsex_vchr, videocardindex_int, videocardname_vchr, modifydate_dat)
                values (?, ?, ?, ?, ?, ?, ?, ?, localtimestamp(0))", p_strHospitalID, p_objData.m_strEmpID, p_objData.m_strDefaultDeptID, p_objData.m_strDefaultDeptName,
                p_objData.m_strCheckPartID, p_objData.m_intDefaultPatSex.ToString(), p_objData.m_intDefaultVideoCardIndex, p_objData.m_strDefaultVideoCardName);
        }

        public long m_lngEditRisDefaultConfig(clsRis_DefaultItemVO p_objData, string p_strHospitalID)
        {
            return m_lngExecute(@"update t_ris_workstationdefault set deptid_vchr = ?, deptname_vchr = ?, defaultpart_vchr = ?, defaultsex_vchr = ?, videocardindex_int = ?, videocardname_vchr = ?,
                modifydate_dat = localtimestamp(0) where empid_chr = ? and hospitalid_chr = ?", p_objData.m_strDefaultDeptID, p_objData.m_strDefaultDeptName, p_objData.m_strCheckPartID,
                p_objData.m_intDefaultPatSex.ToString(), p_objData.m_intDefaultVideoCardIndex, p_objData.m_strDefaultVideoCardName, p_objData.m_strEmpID, p_strHospitalID);
        }

        public long m_lngReBindingPic(string p_strReportId, List<clsRISImageInfo> p_lstImages, string p_strHospitalID)
        {
            throw new NotImplementedException();
        }

        public long m_lngRecordOperator(string p_strHospitalID, string p_strReportID, string p_strEmpNo, string p_strEmpName)
        {
            throw new NotImplementedException();
        }

        public long m_lngRecordTrackingInfo(string p_strHospitalID, string p_strReportID, string p_strEmpNo, string p_strEmpName, string strMotherBoardID, string strPCName, clsAIEquipmentInfo equipment)
        {
            throw new NotImplementedException();
        }

        public long m_lngUpdatePatientPhone(string p_strHospitalID, string p_strPatientID, string p_strNewPhone)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Runs one statement: 1 when it changed a row, 0 when none, -1 on error.
        /// </summary>
        private static long m_lngExecute(string p_strSql, params object[] p_objArgs)
        {
            try
            {
                return clsDbHelper.Execute(p_strSql, p_objArgs) > 0 ? 1 : 0;
            }
            catch (Exception objEx)
            {
                return m_lngLogError(objEx);
            }
        }

        private static long m_lngLogError(Exception p_objEx)
        {
            new clsLogText().LogError(p_objEx);
            return -1;
        }
    }
}
