// Stand-in for System.Management.ManagementBaseObject, ManagementObject, PropertyData and
// PropertyDataCollection (WMI): one instance with its named property values.
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementBaseObject : IDisposable
    {
        internal readonly Dictionary<string, object> m_dicValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName]
        {
            get { return GetPropertyValue(propertyName); }
        }

        public PropertyDataCollection Properties
        {
            get { return new PropertyDataCollection(this); }
        }

        public object GetPropertyValue(string propertyName)
        {
            object obj;
            if (!m_dicValues.TryGetValue(propertyName, out obj))
            {
                throw new ManagementException("Not found");
            }
            return obj;
        }

        /// <summary>
        /// Does nothing here, unlike System.Management, where Dispose releases the underlying WMI
        /// object.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
    }

    public class PropertyData
    {
        public string Name { get; internal set; }
        public object Value { get; internal set; }
    }

    public class PropertyDataCollection
    {
        private readonly ManagementBaseObject m_objOwner;

        internal PropertyDataCollection(ManagementBaseObject p_objOwner)
        {
            m_objOwner = p_objOwner;
        }

        /// <summary>
        /// Only lookup by name exists here; the real collection can also be enumerated and counted.
        /// </summary>
        public PropertyData this[string propertyName]
        {
            get { return new PropertyData { Name = propertyName, Value = m_objOwner.GetPropertyValue(propertyName) }; }
        }
    }
}
