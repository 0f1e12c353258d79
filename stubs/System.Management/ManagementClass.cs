// Stand-in for System.Management.ManagementClass (WMI): the instances of one class of clsWmiMachine.
namespace System.Management
{
    public class ManagementClass : ManagementObject, IDisposable
    {
        private readonly string m_strPath;

        public ManagementClass(string path)
        {
            m_strPath = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectSearcher("select * from " + m_strPath).Get();
        }
    }
}
