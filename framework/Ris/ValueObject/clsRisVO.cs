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
}
