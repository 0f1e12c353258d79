using System.Linq;
using System.Net.NetworkInformation;

namespace Ris.Base.Common
{
    /// <summary>
    /// This machine's identity.
    /// </summary>
    public static class clsBseCommon
    {
        /// <summary>
        /// The MAC address of the first network card that is up and no loopback, or "".
        /// </summary>
        public static string m_mthGetMacAddress()
        {
            NetworkInterface objNic = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            return objNic == null ? "" : objNic.GetPhysicalAddress().ToString();
        }
    }
}
