/*
 * Signs an employee in by employee number and hospital ID. It reads the hospital and the active
 * employee from the database and fails with a message if either is missing. Otherwise it loads the
 * employee's roles and departments, then publishes everything into the static clsGlobalValueTool
 * fields and the shared login info. Nothing global is written until both lookups succeed, so a
 * failed call leaves the previous session state untouched.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jalmeBex.Base.Global.Data;
using jalmeBex.Base.Global.Info;
using jalmeBex.Base.Gui;
using jalmeBex.Base.ValueObject;

namespace jalmeBex.Ris.Start
{
    /// <summary>
    /// Stand-in for the hospital's sign-in service: signs in the employee named in App.config,
    /// with no password, and loads them into the session globals.
    /// </summary>
    public static class clsSignIn
    {
        /// <summary>
        /// Returns true with p_strError null on success. It returns false with the message set when
        /// the hospital is unknown or no employee row has status_int = 1.
        /// </summary>
        public static bool m_blnSignIn(string p_strEmpNo, string p_strHospitalID, out string p_strError)
        {
            p_strError = null;
            DataTable dtbHospital = clsDbHelper.Query("select hospital_name_chr, hospital_enm_int, derive_version_vchr from t_bse_hospital where hospitalid_chr = ?", p_strHospitalID);
            DataTable dtbEmp = clsDbHelper.Query("select empid_chr, lastname_vchr, admin_int from t_bse_employee where empno_chr = ? and hospitalid_chr = ? and status_int = 1", p_strEmpNo, p_strHospitalID);
            if (dtbHospital.Rows.Count == 0 || dtbEmp.Rows.Count == 0)
            {
                p_strError = "工号 " + p_strEmpNo + " 或医院 " + p_strHospitalID + " 不存在";
                return false;
            }
            clsGlobalHospitalVO objHospital = new clsGlobalHospitalVO();
            objHospital.m_strHOSPITALID_CHR = p_strHospitalID;
            objHospital.m_strHOSPITAL_NAME_CHR = dtbHospital.Rows[0]["hospital_name_chr"].ToString();
            // Convert.ToInt32 throws on a null hospital_enm_int, and an integer with no named
            // member is still cast.
            objHospital.m_enmHospital = (enmHospital)Convert.ToInt32(dtbHospital.Rows[0]["hospital_enm_int"]);
            List<enmDeriveVersion> lstVersion = new List<enmDeriveVersion>();
            // A null column reads as "" and gives no versions. Text such as "a, b,," becomes the
            // trimmed entries a and b, and each entry Enum.TryParse rejects is dropped without
            // error; TryParse also accepts numeric text.
            foreach (string strVersion in dtbHospital.Rows[0]["derive_version_vchr"].ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                enmDeriveVersion enmVersion;
                if (Enum.TryParse(strVersion.Trim(), out enmVersion)) lstVersion.Add(enmVersion);
            }

            string strEmpID = dtbEmp.Rows[0]["empid_chr"].ToString();
            clsGlobalEmployeeVO objEmp = new clsGlobalEmployeeVO();
            objEmp.m_strEMPID_CHR = strEmpID;
            objEmp.m_strEMPNO_CHR = p_strEmpNo;
            objEmp.m_strLASTNAME_VCHR = dtbEmp.Rows[0]["lastname_vchr"].ToString();
            objEmp.m_objRole = clsDbHelper.Query("select r.roleid_chr, r.name_vchr from t_sys_role r join t_sys_emprole e on e.roleid_chr = r.roleid_chr where e.empid_chr = ? order by r.roleid_chr", strEmpID)
                .AsEnumerable().Select(r => new clsGlobalRoleVO { m_strROLEID_CHR = r["roleid_chr"].ToString(), m_strNAME_VCHR = r["name_vchr"].ToString() }).ToArray();
            // Sorted with the default department first, so row 0 is the department copied into the
            // login info below.
            DataTable dtbDept = clsDbHelper.Query(@"select d.deptid_chr, d.deptname_vchr, d.attributeid_int, e.default_int from t_bse_deptdesc d
                join t_bse_deptemp e on e.deptid_chr = d.deptid_chr where e.empid_chr = ? order by e.default_int desc, d.deptid_chr", strEmpID);
            // Values 1, 2 and 3 of attributeid_int fill m_objOutDept, m_objInDept and
            // m_objLabDept. A department with any other value lands in none of them, and a null
            // value throws.
            Func<int, clsGlobalDeptVO[]> fnDept = intAttr => dtbDept.AsEnumerable().Where(r => Convert.ToInt32(r["attributeid_int"]) == intAttr)
                .Select(r => new clsGlobalDeptVO { m_strDEPTID_CHR = r["deptid_chr"].ToString(), m_strDEPTNAME_VCHR = r["deptname_vchr"].ToString() }).ToArray();
            objEmp.m_objOutDept = fnDept(1);
            objEmp.m_objInDept = fnDept(2);
            objEmp.m_objLabDept = fnDept(3);

            clsGlobalValueTool.m_OblGlobalHospital = objHospital;
            clsGlobalValueTool.m_ObjGlobalEmployee = objEmp;
            clsGlobalValueTool.m_enmDeriveVersions = lstVersion.ToArray();

            // s_objLoginInfo is one shared object changed in place. When the employee has no
            // departments, its department fields keep whatever the previous sign-in left there.
            clsLoginInfo objLogin = frmMDI_Child_Base.s_objLoginInfo;
            objLogin.m_strHospitalId = p_strHospitalID;
            objLogin.m_strEmpID = strEmpID;
            objLogin.m_strEmpNo = p_strEmpNo;
            objLogin.m_strEmpName = objEmp.m_strLASTNAME_VCHR;
            objLogin.blAdministrator = Convert.ToInt32(dtbEmp.Rows[0]["admin_int"]) == 1;
            if (dtbDept.Rows.Count > 0)
            {
                objLogin.m_strDepartmentID = dtbDept.Rows[0]["deptid_chr"].ToString();
                objLogin.m_strdepartmentName = dtbDept.Rows[0]["deptname_vchr"].ToString();
            }
            return true;
        }
    }
}
