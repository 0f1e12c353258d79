using System;
using System.Collections.Generic;
using jalmeBex.Base.Global.Info;
using jalmeBex.Base.ObjectGenerator;
using jalmeBex.Pub.Utility;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Base.Utility_AI.Gui.Manager
{
    /// <summary>
    /// The AI capture devices of the hospital and the one the doctor selected.
    /// </summary>
    public static class clsAIEquipmentManager
    {
        /// <summary>
        /// The selected device; an empty one until the doctor selects one.
        /// </summary>
        public static clsAIEquipmentInfo SelectedEquipment = new clsAIEquipmentInfo();

        /// <summary>
        /// All devices of the hospital.
        /// </summary>
        public static long m_lngGetAIEquipmentInfo(out List<clsAIEquipmentInfo> p_lstEquipmentInfo)
        {
            long lngRes = -1;
            p_lstEquipmentInfo = null;
            try
            {
                Inf_clsAIEquipmentManagerSvc objSvc = clsServiceProxyFactory.Create<Inf_clsAIEquipmentManagerSvc>();
                lngRes = objSvc.m_lngGetAIEquipmentInfo(clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out p_lstEquipmentInfo);
            }
            catch (Exception objEx)
            {
                new clsLogText().LogError(string.Format("m_lngGetAIEquipmentInfo 操作异常，{0}", objEx.Message));
            }
            return lngRes;
        }

        /// <summary>
        /// The devices the hospital has in use.
        /// </summary>
        public static long m_lngGetAIEquipmentUsed(out List<clsAIEquipmentInfo> p_lstEquipmentUsed)
        {
            long lngRes = -1;
            p_lstEquipmentUsed = null;
            try
            {
                Inf_clsAIEquipmentManagerSvc objSvc = clsServiceProxyFactory.Create<Inf_clsAIEquipmentManagerSvc>();
                lngRes = objSvc.m_lngGetAIEquipmentUsed(clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out p_lstEquipmentUsed);
            }
            catch (Exception objEx)
            {
                new clsLogText().LogError(string.Format("m_lngGetAIEquipmentUsed 操作异常，{0}", objEx.Message));
            }
            return lngRes;
        }
    }
}
