/*
 * Reads hardware identifiers and display adapter details through WMI queries from
 * System.Management. Each of the three static methods runs its own query, catches every exception,
 * logs the message through clsLogText, and returns whatever it gathered before the failure.
 * Callers therefore get an empty string, or an empty, partial or null list, instead of an
 * exception. The methods share no state and need no call order.
 */
using System;
using System.Collections.Generic;
using System.Management;
using jalmeBex.Pub.Utility;
using jalmeBex.Ris.ValueObject;
namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    public class BSCommonTool
    {
        /// <summary>
        /// Enumerates every Win32_Processor instance and keeps the ProcessorId of the last one. On
        /// a machine with two processors the second one's value is returned, and an empty string
        /// comes back if the query fails before any value is read.
        /// </summary>
        public static string GetCPUID()
        {
            string strCPUID = "";
            try
            {
                using (ManagementClass objMc = new ManagementClass("Win32_Processor"))
                {
                    using (ManagementObjectCollection objMoc = objMc.GetInstances())
                    {
                        foreach (ManagementObject objMo in objMoc)
                        {
                            // A null ProcessorId makes ToString throw, and the catch then leaves
                            // the value from an earlier processor or the empty string.
                            strCPUID = objMo.Properties["ProcessorId"].Value.ToString();
                        }
                    }
                }

            }
            catch (Exception exp)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError("[GetCPUID]" + exp.Message);
            }





            return strCPUID;
        }
        /// <summary>
        /// Returns the SerialNumber of the first Win32_BaseBoard instance with leading and trailing
        /// periods trimmed. The break stops after one board, and an empty string comes back when
        /// there is none or the query fails.
        /// </summary>
        public static string GetMacAddress()
        {
            string mac = "";
            try
            {
                using (ManagementObjectSearcher objSearch = new ManagementObjectSearcher("select * from Win32_baseboard"))
                {
                    foreach (ManagementObject objMgt in objSearch.Get())
                    {
                        mac = objMgt["SerialNumber"].ToString();
                        mac = mac.Trim(new char[] { '.' });
                        break;
                    }
                }

            }
            catch (Exception exp)
            {
                clsLogText objLog = new clsLogText();
                objLog.LogError("[select * from Win32_baseboard]" + exp.Message);

            }

            return mac;
        }


        /// <summary>
        /// 查看电脑中显卡的配置情况(适用于XP、Windows7)
        /// </summary>
        public static List<clsVideoCardInfo> GetCurrentVideoCard()
        {
            // Declared outside the try so the finally block can dispose the searcher whether or
            // not the query throws.
            ManagementObjectSearcher objSearcher = null;
            List<clsVideoCardInfo> objListVideoCardInfo = null;
            try
            {
                objSearcher = new ManagementObjectSearcher("select * from Win32_VideoController");

                // The list is created before enumeration. A failure on a later controller, such as
                // a null DriverVersion making ToString throw, returns the controllers already
                // added, and only a failure before this line returns null.
                objListVideoCardInfo = new List<clsVideoCardInfo>();
                foreach (ManagementObject objMenager in objSearcher.Get())
                {
                    clsVideoCardInfo objVideoCardInfo = new clsVideoCardInfo();
                    objVideoCardInfo.m_strVideoCardName = objMenager["Name"].ToString();
                    objVideoCardInfo.m_strDeviceID = objMenager["DeviceID"].ToString();
                    objVideoCardInfo.m_strDriverVersion = objMenager["DriverVersion"].ToString();
                    objVideoCardInfo.m_strVideoProcessor = objMenager["VideoProcessor"].ToString();
                    objVideoCardInfo.m_strVideoCardStatus = objMenager["Status"].ToString();
                    objListVideoCardInfo.Add(objVideoCardInfo);
                }

            }
            catch (Exception exp)
            {

                clsLogText objLog = new clsLogText();
                objLog.LogError(exp.ToString());
            }
            finally
            {
                if (objSearcher != null)
                {
                    objSearcher.Dispose();
                    objSearcher = null;
                }
            }
            return objListVideoCardInfo;
        }
    }
}
