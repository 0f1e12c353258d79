using System;

namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// One video controller of this machine.
    /// </summary>
    [Serializable]
    public class clsVideoCardInfo
    {
        public string m_strVideoCardName;
        public string m_strDeviceID;
        public string m_strDriverVersion;
        public string m_strVideoProcessor;
        public string m_strVideoCardStatus;
    }
}
