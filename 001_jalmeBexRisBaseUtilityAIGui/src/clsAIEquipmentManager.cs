using System.Collections.Generic;
using jalmeBex.Base.Global.Info;
using jalmeBex.Base.ObjectGenerator;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Base.Utility_AI.Gui.Manager
{
    /// <summary>
    /// The AI capture devices of the hospital (through Inf_clsAIEquipmentManagerSvc) and the
    /// one chosen for this session.
    /// </summary>
    public static class clsAIEquipmentManager
    {
        /// <summary>The device chosen on the workstation; an empty one until a choice.</summary>
        public static clsAIEquipmentInfo SelectedEquipment { get; set; } = new clsAIEquipmentInfo();

        /// <summary>Every AI device of the hospital.</summary>
        public static long m_lngGetAIEquipmentInfo(out List<clsAIEquipmentInfo> p_lstEquipment)
        {
            Inf_clsAIEquipmentManagerSvc objSvc = clsServiceProxyFactory.Create<Inf_clsAIEquipmentManagerSvc>();
            return objSvc.m_lngGetAIEquipmentInfo(clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out p_lstEquipment);
        }

        /// <summary>The AI devices the hospital has in use.</summary>
        public static long m_lngGetAIEquipmentUsed(out List<clsAIEquipmentInfo> p_lstEquipment)
        {
            Inf_clsAIEquipmentManagerSvc objSvc = clsServiceProxyFactory.Create<Inf_clsAIEquipmentManagerSvc>();
            return objSvc.m_lngGetAIEquipmentUsed(clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITALID_CHR, out p_lstEquipment);
        }
    }
}
