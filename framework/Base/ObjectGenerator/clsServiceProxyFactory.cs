using System;
using System.IO;
using System.Reflection;

namespace jalmeBex.Base.ObjectGenerator
{
    /// <summary>
    /// Creates the service class named by the ComImportAttribute of a service interface, from its
    /// assembly in the application's base folder.
    /// </summary>
    public static class clsServiceProxyFactory
    {
        public static T Create<T>() where T : class
        {
            ComImportAttribute objAttr = (ComImportAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(ComImportAttribute));
            if (objAttr == null)
            {
                return null;
            }
            Assembly objAssembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, objAttr.DllName));
            return Activator.CreateInstance(objAssembly.GetType(objAttr.ClassName, true)) as T;
        }
    }
}
