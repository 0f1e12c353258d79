/*
 * Query contract tagged with clsRisUtilityQuerySvc in the Svc assembly, covering patient lookups,
 * database time, USB image paths and recharge counters. Most calls return a long and deliver data
 * through out parameters, while the time query returns a DateTime directly. The card lookup takes
 * the hospital as enmHospital, but the other calls take it as a string ID.
 */
using jalmeBex.Base.Global.Data;
using jalmeBex.Base.ObjectGenerator;
using jalmeBex.Base.ValueObject;
using System;
using System.Collections.Generic;
using System.Data;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// 主要是处理一部分通用类的查询方法
    /// </summary>
    [ComImport("Ris.Base.Utility_AI.Svc.dll", "jalmeBex.Ris.Base.Utility_AI.Svc.clsRisUtilityQuerySvc")]
    public interface Inf_clsRisUtilityQuerySvc
    {
        /// <summary>
        /// 根据就诊卡号查询体检者信息
        /// </summary>
        long m_lngGetPatientByCardID(string p_strCardID, enmHospital p_enmHospital, out clsPatientInfo_Value p_objPatient);

        /// <summary>
        /// 从数据库获取当前日期时间，而不是系统日期时间
        /// </summary>
        /// <returns></returns>
        DateTime m_lngGetCurrentDateTimeByDB();

        //获取USB存储设备盘符路径
        long m_lngGetImagePathUSB(string p_strSerialID, out string p_strImagePath, string p_strHospitalID);

        /// <summary>
        /// Fills both a DataTable and a string-keyed dictionary of clsPatientInfo_Value, with the
        /// hospital ID last.
        /// </summary>
        long m_lngGetPatientInfo(string p_strPatientCardID, string p_strPatientName, string p_strPatientMobile, string p_strInPatientID, string p_strIDCard, out DataTable p_dtbResult, out Dictionary<string, clsPatientInfo_Value> p_dicResult, string p_strHospitalID);

        long m_lngGetPatientBaseInfo(string p_strHospitalID, string p_strPhoneNum, out string p_strPatientID, out string p_strPatientName, out string p_strIDCardID, out string p_strPatientAge, out string p_strPatientCardID, out string p_strRegisterDate);

        /// <summary>
        /// Mirrors the method above: the ID card goes in and the phone number comes out, and the
        /// other outputs are the same.
        /// </summary>
        long m_lngGetPatientBaseInfoByIDCard(string p_strHospitalID, string p_strIDCardID, out string p_strPatientID, out string p_strPatientName, out string p_strPhoneNum, out string p_strPatientAge, out string p_strPatientCardID, out string p_strRegisterDate);

        /// <summary>
        /// 预充值服务接口
        /// </summary>
        long m_lngAddPreRechargeRecords(string p_strHospitalID, int p_intTimes, string p_strRemindTips = "");
        /// <summary>
        /// The query returns a total and a list of record strings, and the minus call returns the
        /// remaining count.
        /// </summary>
        long m_lngQueryPreRechargeRecords(string p_strHospitalID, out int p_intTatal, out List<string> p_lstRecord);
        long m_lngMinusPreRechargeTimes(string p_strHospitalID, out int p_intLeft);
    }
}
