// Stand-in for System.Management.ManagementObjectCollection and ManagementException (WMI).
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementObjectCollection : ICollection, IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> m_lstItems;

        internal ManagementObjectCollection(List<ManagementObject> p_lstItems)
        {
            m_lstItems = p_lstItems;
        }

        public int Count { get { return m_lstItems.Count; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return this; } }

        public void CopyTo(Array array, int index)
        {
            ((ICollection)m_lstItems).CopyTo(array, index);
        }

        public IEnumerator<ManagementBaseObject> GetEnumerator()
        {
            return m_lstItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_lstItems.GetEnumerator();
        }

        /// <summary>
        /// Does nothing here; the real collection's Dispose releases its WMI enumerator.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message)
        {
        }
    }
}
