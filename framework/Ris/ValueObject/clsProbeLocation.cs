using System;

namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// Where the tracking camera saw the probe when an image was taken, with the camera's mirror mode.
    /// </summary>
    [Serializable]
    public class clsProbeLocation
    {
        public string m_strReportID;
        public string m_strImageUID;
        public int m_intX;
        public int m_intY;
        public int m_intMirrorType;

        public clsProbeLocation(string p_strReportID, string p_strImageUID, int p_intX, int p_intY, int p_intMirrorType)
        {
            m_strReportID = p_strReportID;
            m_strImageUID = p_strImageUID;
            m_intX = p_intX;
            m_intY = p_intY;
            m_intMirrorType = p_intMirrorType;
        }
    }
}
