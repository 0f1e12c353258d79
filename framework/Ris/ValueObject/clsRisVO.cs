using System;

namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// A report template.
    /// </summary>
    [Serializable]
    public class clsTemplate
    {
    }

    /// <summary>
    /// An ultrasound apply form.
    /// </summary>
    [Serializable]
    public class clsBultraSoundApplyVO
    {
    }

    /// <summary>
    /// An AI capture device with its valid image region.
    /// </summary>
    [Serializable]
    public class clsAIEquipmentInfo
    {
        public string m_strValidRect;
    }
}
