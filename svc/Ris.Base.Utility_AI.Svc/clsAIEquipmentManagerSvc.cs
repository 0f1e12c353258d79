/*
 * Reads a hospital's AI capture devices from t_ris_aiequipment into clsAIEquipmentInfo records.
 * Both public readers hand their SQL to one shared mapper, which fills the out list from the rows
 * and returns how many records it built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using jalmeBex.Base.Global.Data;
using jalmeBex.Base.ValueObject;
using jalmeBex.Ris.Base.Utility_AI.Gui;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Base.Utility_AI.Svc
{
    /// <summary>
    /// The AI capture devices of a hospital (t_ris_aiequipment).
    /// </summary>
    public class clsAIEquipmentManagerSvc : Inf_clsAIEquipmentManagerSvc
    {
        /// <summary>
        /// deviceid_int and pixcel2mm_flt must be non-null, because Convert throws on DBNull; a
        /// null text column becomes an empty string through DBNull's ToString.
        /// </summary>
        private static long m_lngQuery(string p_strSql, string p_strHospitalID, out List<clsAIEquipmentInfo> p_lstEquipment)
        {
            p_lstEquipment = new List<clsAIEquipmentInfo>();
            foreach (DataRow dr in clsDbHelper.Query(p_strSql, p_strHospitalID).Rows)
            {
                p_lstEquipment.Add(new clsAIEquipmentInfo
                {
                    m_intDeviceID = Convert.ToInt32(dr["deviceid_int"]),
                    m_strEqName = dr["eqname_vchr"].ToString(),
                    m_strDisplayName = dr["displayname_vchr"].ToString(),
                    m_strValidRect = dr["validrect_vchr"].ToString(),
                    m_strPhyLocation = dr["phylocation_vchr"].ToString(),
                    m_flPixcel2mm = Convert.ToSingle(dr["pixcel2mm_flt"])
                });
            }
            // The count is 0 when nothing matches, and the list is then empty, not null.
            return p_lstEquipment.Count;
        }

        public long m_lngGetAIEquipmentInfo(string p_strHospitalID, out List<clsAIEquipmentInfo> p_lstEquipmentInfo)
        {
            return m_lngQuery("select * from t_ris_aiequipment where hospitalid_chr = ? order by deviceid_int", p_strHospitalID, out p_lstEquipmentInfo);
        }

        public long m_lngGetAIEquipmentUsed(string p_strHospitalID, out List<clsAIEquipmentInfo> p_lstEquipmentUsed)
        {
            // Only the rows with used_int = 1 are read, in the same device order as the full list.
            return m_lngQuery("select * from t_ris_aiequipment where hospitalid_chr = ? and used_int = 1 order by deviceid_int", p_strHospitalID, out p_lstEquipmentUsed);
        }
    }
}
