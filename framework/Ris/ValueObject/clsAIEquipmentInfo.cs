using System;

namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// An AI capture device with its valid image region, pixels per millimetre and where it stands.
    /// </summary>
    [Serializable]
    public class clsAIEquipmentInfo
    {
        public int m_intDeviceID;
        public string m_strEqName;
        public string m_strDisplayName;
        public string m_strValidRect;
        public string m_strPhyLocation;
        public float m_flPixcel2mm;
    }
}
