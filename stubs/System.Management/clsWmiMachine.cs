// Stand-in for the WMI provider: answers the Win32_* classes the code queries from this machine
// (/proc/cpuinfo, /sys/class/dmi, /sys/class/drm, /sys/class/video4linux, /sys/bus/usb, lpstat).
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    internal static class clsWmiMachine
    {
        // CPUID leaf 1 EDX bits by their /proc/cpuinfo flag names.
        private static readonly string[] s_arrEdxFlags = { "fpu", "vme", "de", "pse", "tsc", "msr", "pae", "mce", "cx8", "apic", "", "sep", "mtrr", "pge", "mca", "cmov",
            "pat", "pse36", "pn", "clflush", "", "dts", "acpi", "mmx", "fxsr", "sse", "sse2", "ss", "ht", "tm", "ia64", "pbe" };

        public static IEnumerable<ManagementObject> Instances(string p_strClass)
        {
            switch (p_strClass.ToLowerInvariant())
            {
                case "win32_processor": return Processors();
                case "win32_baseboard": return new[] { Create("SerialNumber", BoardSerial(), "Product", ReadSys("/sys/class/dmi/id/board_name"), "Manufacturer", ReadSys("/sys/class/dmi/id/board_vendor")) };
                case "win32_videocontroller": return VideoControllers();
                // Only video4linux devices are listed, all with PNPClass Camera, whereas WMI's
                // Win32_PnPEntity lists every Plug and Play device.
                case "win32_pnpentity": return Cameras();
                case "win32_usbhub": return UsbDevices();
                case "win32_printer": return Printers().Select(p => Create("Name", p.Key, "DeviceID", p.Key, "Default", p.Value));
                // Only Name is set here, while WMI's Win32_PrinterConfiguration also carries
                // settings such as PaperSize and Orientation. Asking for those throws "Not found"
                // in this stub.
                case "win32_printerconfiguration": return Printers().Select(p => Create("Name", p.Key));
                default: throw new ManagementException("Invalid class");
            }
        }

        private static ManagementObject Create(params object[] p_objNameValues)
        {
            ManagementObject obj = new ManagementObject();
            for (int i = 0; i + 1 < p_objNameValues.Length; i += 2)
            {
                obj.m_dicValues[(string)p_objNameValues[i]] = p_objNameValues[i + 1];
            }
            return obj;
        }

        private static string ReadSys(string p_strPath)
        {
            try
            {
                return File.Exists(p_strPath) ? File.ReadAllText(p_strPath).Trim() : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// One processor per physical package; ProcessorId is EDX and EAX of CPUID leaf 1 in hex, as Windows shows it.
        /// </summary>
        private static IEnumerable<ManagementObject> Processors()
        {
            List<ManagementObject> lst = new List<ManagementObject>();
            HashSet<string> setPackages = new HashSet<string>();
            foreach (string strBlock in (ReadSys("/proc/cpuinfo") ?? "").Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                foreach (string strLine in strBlock.Split('\n'))
                {
                    int intColon = strLine.IndexOf(':');
                    if (intColon > 0) dic[strLine.Substring(0, intColon).Trim()] = strLine.Substring(intColon + 1).Trim();
                }
                string strPackage;
                dic.TryGetValue("physical id", out strPackage);
                if (!setPackages.Add(strPackage ?? "0")) continue;
                string strId = dic.ContainsKey("Serial") ? dic["Serial"] : null;
                if (dic.ContainsKey("cpu family") && dic.ContainsKey("model") && dic.ContainsKey("stepping"))
                {
                    int intFamily = int.Parse(dic["cpu family"]), intModel = int.Parse(dic["model"]), intStepping = int.Parse(dic["stepping"]);
                    int intEax = intStepping | (intModel & 0xF) << 4 | Math.Min(intFamily, 0xF) << 8 | (intModel >> 4) << 16 | Math.Max(intFamily - 0xF, 0) << 20;
                    string[] arrFlags = dic.ContainsKey("flags") ? dic["flags"].Split(' ') : new string[0];
                    uint uintEdx = 0;
                    for (int i = 0; i < s_arrEdxFlags.Length; i++)
                    {
                        if (s_arrEdxFlags[i] != "" && arrFlags.Contains(s_arrEdxFlags[i])) uintEdx |= 1u << i;
                    }
                    strId = string.Format("{0:X8}{1:X8}", uintEdx, intEax);
                }
                string strName;
                dic.TryGetValue("model name", out strName);
                lst.Add(Create("ProcessorId", strId, "Name", strName));
            }
            return lst;
        }

        /// <summary>
        /// The board serial from DMI; where DMI can't be read, this machine's ID stands for it.
        /// </summary>
        private static string BoardSerial()
        {
            string str = ReadSys("/sys/class/dmi/id/board_serial");
            if (string.IsNullOrWhiteSpace(str)) str = ReadSys("/sys/class/dmi/id/product_uuid");
            if (string.IsNullOrWhiteSpace(str)) str = ReadSys("/etc/machine-id");
            return str ?? "";
        }

        /// <summary>
        /// A device's uevent file as KEY=value pairs.
        /// </summary>
        private static Dictionary<string, string> Uevent(string p_strDevice)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (string strLine in (ReadSys(Path.Combine(p_strDevice, "uevent")) ?? "").Split('\n'))
            {
                int intEq = strLine.IndexOf('=');
                if (intEq > 0) dic[strLine.Substring(0, intEq)] = strLine.Substring(intEq + 1);
            }
            return dic;
        }

        private static string Value(Dictionary<string, string> p_dic, string p_strKey)
        {
            string str;
            return p_dic.TryGetValue(p_strKey, out str) ? str : "";
        }

        private static IEnumerable<ManagementObject> VideoControllers()
        {
            List<ManagementObject> lst = new List<ManagementObject>();
            if (!Directory.Exists("/sys/class/drm")) return lst;
            foreach (string strCard in Directory.GetDirectories("/sys/class/drm").Where(d => Regex.IsMatch(Path.GetFileName(d), @"^card\d+$")).OrderBy(d => d))
            {
                Dictionary<string, string> dic = Uevent(Path.Combine(strCard, "device"));
                string strDriver = Value(dic, "DRIVER");
                lst.Add(Create("Name", (strDriver + " " + Value(dic, "PCI_ID")).Trim(), "DeviceID", "VideoController" + (lst.Count + 1),
                    "DriverVersion", ReadSys("/sys/module/" + strDriver + "/version") ?? "", "VideoProcessor", Value(dic, "PCI_ID"), "Status", "OK"));
            }
            return lst;
        }

        /// <summary>
        /// A USB device's PNP ID as Windows writes it: USB\VID_xxxx&amp;PID_xxxx\serial-or-port, from the
        /// PRODUCT=vid/pid/rev of its uevent.
        /// </summary>
        private static string UsbId(string p_strProduct, string p_strInstance)
        {
            string[] arr = (p_strProduct + "//").Split('/');
            return string.Format("USB\\VID_{0}&PID_{1}\\{2}", arr[0].PadLeft(4, '0').ToUpper(), arr[1].PadLeft(4, '0').ToUpper(), p_strInstance);
        }

        private static IEnumerable<ManagementObject> Cameras()
        {
            List<ManagementObject> lst = new List<ManagementObject>();
            if (!Directory.Exists("/sys/class/video4linux")) return lst;
            foreach (string strVideo in Directory.GetDirectories("/sys/class/video4linux").OrderBy(d => d))
            {
                string strName = ReadSys(Path.Combine(strVideo, "name")) ?? Path.GetFileName(strVideo);
                string strProduct = Value(Uevent(Path.Combine(strVideo, "device")), "PRODUCT");
                string strId = strProduct != "" ? UsbId(strProduct, Path.GetFileName(strVideo)) : "ROOT\\IMAGE\\" + Path.GetFileName(strVideo);
                lst.Add(Create("PNPClass", "Camera", "Caption", strName, "Name", strName, "DeviceID", strId, "PNPDeviceID", strId));
            }
            return lst;
        }

        /// <summary>
        /// The machine's USB devices, and the hand-held probe that the probe stand-in
        /// (stubs/native/healsonprobe.c) stands for: a hub whose description holds "HS2".
        /// </summary>
        private static IEnumerable<ManagementObject> UsbDevices()
        {
            string strProbeId = UsbId("0/0", "HS2PROBE");
            // This entry is always listed, even with no probe attached, whereas WMI lists only
            // devices that are present.
            List<ManagementObject> lst = new List<ManagementObject> { Create("DeviceID", strProbeId, "PNPDeviceID", strProbeId, "Description", "HS2 USB probe (stand-in)") };
            if (!Directory.Exists("/sys/bus/usb/devices")) return lst;
            foreach (string strDir in Directory.GetDirectories("/sys/bus/usb/devices").Where(d => File.Exists(Path.Combine(d, "idVendor"))).OrderBy(d => d))
            {
                string strId = UsbId(Value(Uevent(strDir), "PRODUCT"), ReadSys(Path.Combine(strDir, "serial")) ?? Path.GetFileName(strDir));
                lst.Add(Create("DeviceID", strId, "PNPDeviceID", strId, "Description", ReadSys(Path.Combine(strDir, "product")) ?? "USB Device"));
            }
            return lst;
        }

        /// <summary>
        /// The CUPS printers (lpstat -p) by name, each with whether it is the default (lpstat -d).
        /// </summary>
        private static Dictionary<string, bool> Printers()
        {
            Dictionary<string, bool> dic = new Dictionary<string, bool>();
            string strDefault = Regex.Match(Run("-d"), @"destination:\s*(\S+)").Groups[1].Value;
            foreach (Match m in Regex.Matches(Run("-p"), @"^printer\s+(\S+)", RegexOptions.Multiline))
            {
                dic[m.Groups[1].Value] = m.Groups[1].Value == strDefault;
            }
            return dic;
        }

        private static string Run(string p_strArgs)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo("lpstat", p_strArgs) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
                info.EnvironmentVariables["LANG"] = "C";
                using (Process p = Process.Start(info))
                {
                    string str = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    return str;
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
