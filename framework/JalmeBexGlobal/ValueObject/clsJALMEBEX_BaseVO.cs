using System;

namespace jalmeBex.JalmeBexGlobal.ValueObject
{
    /// <summary>
    /// Base of the value objects: copies its public fields to or from another object.
    /// </summary>
    [Serializable]
    public class clsJALMEBEX_BaseVO
    {
        public virtual void m_mthClone(clsJALMEBEX_BaseVO p_objSource)
        {
            if (p_objSource != null) p_objSource.m_mthCopyTo(this);
        }

        public virtual void m_mthCopyTo(clsJALMEBEX_BaseVO p_objTarget)
        {
            if (p_objTarget == null) return;
            foreach (System.Reflection.FieldInfo objField in GetType().GetFields())
            {
                if (objField.DeclaringType.IsAssignableFrom(p_objTarget.GetType()))
                {
                    objField.SetValue(p_objTarget, objField.GetValue(this));
                }
            }
        }
    }
}
