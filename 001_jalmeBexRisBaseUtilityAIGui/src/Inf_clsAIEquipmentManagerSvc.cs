/*
 * Service contract tagged with a Svc assembly and class name; both calls take a hospital ID,
 * return a long and fill a list of clsAIEquipmentInfo through an out parameter.
 */
using jalmeBex.Ris.ValueObject;
using System.Collections.Generic;
using jalmeBex.Base.ObjectGenerator;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    [ComImport("Ris.Base.Utility_AI.Svc.dll", "jalmeBex.Ris.Base.Utility_AI.Svc.clsAIEquipmentManagerSvc")]
    public interface Inf_clsAIEquipmentManagerSvc
    {
        long m_lngGetAIEquipmentInfo(string p_strHospitalID, out List<clsAIEquipmentInfo> p_lstEquipmentInfo);
        long m_lngGetAIEquipmentUsed(string p_strHospitalID, out List<clsAIEquipmentInfo> p_lstEquipmentUsed);
    }
}
