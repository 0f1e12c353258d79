using System;

namespace jalmeBex.Base.ObjectGenerator
{
    /// <summary>
    /// Names the assembly and class that implement a service interface.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface, AllowMultiple = false)]
    public class ComImportAttribute : Attribute
    {
        public string DllName { get; private set; }
        public string ClassName { get; private set; }

        public ComImportAttribute(string p_strDllName, string p_strClassName)
        {
            DllName = p_strDllName;
            ClassName = p_strClassName;
        }
    }
}
