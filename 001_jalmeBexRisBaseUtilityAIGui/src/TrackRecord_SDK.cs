/*
 * Binds a camera tracking library and adds two managed helpers. The native calls open and close a
 * camera by port and set the region of interest, track and mirror modes, HSV thresholds and
 * offsets. They return frames as raw pointers together with their width, height and row step, and
 * they save or mark images on disk. m_strGetEnumDescription turns an enum value into its
 * Description text. GetCameraDeviceEx builds a device list through a WMI query instead of the
 * native GetCameraDevice.
 */
using jalmeBex.Ris.ValueObject;
using jalmeBex.Pub.Utility;
using System;
using System.Collections.Generic;
using System.Management;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    public class TrackRecord_SDK
    {
        private const string Dll_Name = @"TrackingDll.dll";

        /// <summary>
        /// This returns an int status rather than ErrorCode, as do CloseCamera, GetCameraStatus and
        /// IsDeviceBeUsed.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "OpenCamera", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int OpenCamera(int port);

        [DllImport(Dll_Name, EntryPoint = "CloseCamera", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CloseCamera();

        /// <summary>
        /// LBPress and LBRelease take no arguments, so they act on the library's current camera
        /// state rather than on a handle.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "LBPress", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void LBPress();

        [DllImport(Dll_Name, EntryPoint = "LBRelease", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void LBRelease();

        /// <summary>
        /// Every coordinate defaults to 0, so calling SetROIRect() with no arguments passes four
        /// zeros.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "SetROIRect", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetROIRect(int tlx = 0, int tly = 0, int brx = 0, int bry = 0);

        [DllImport(Dll_Name, EntryPoint = "SetTrackModel", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetTrackModel(uint type);

        [DllImport(Dll_Name, EntryPoint = "SetMirrorModel", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetMirrorModel(uint type);

        /// <summary>
        /// Omitted arguments default to 0, so a call such as SetDeltaValue(5) sends 5, 0, 0.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "SetDeltaValue", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetDeltaValue(int dRs = 0, int dLR = 0, int dTB = 0);

        /// <summary>
        /// The result is an IntPtr to native pixel data, not a managed copy. width, height and step
        /// (the bytes per row) describe how to read it, and nothing in this class frees it.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "GetRealTimeFrame", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetRealTimeFrame(out int width, out int height, out int step);

        [DllImport(Dll_Name, EntryPoint = "ResetAll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ResetAll();

        [DllImport(Dll_Name, EntryPoint = "CalcCovered", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CalcCovered(int updown = 0);

        [DllImport(Dll_Name, EntryPoint = "SetLabelHSV", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetLabelHSV(int smin, int smax, int vmin, int vmax);

        /// <summary>
        /// This adds hue bounds to the saturation and value bounds taken by SetLabelHSV.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "SetLabelHSV_New", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetLabelHSV_New(int hmin, int hmax, int smin, int smax, int vmin, int vmax);

        [DllImport(Dll_Name, EntryPoint = "SetHSVFinished", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetHSVFinished();

        [DllImport(Dll_Name, EntryPoint = "SaveImage", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SaveImage(string p_strPath, int p_intType);

        [DllImport(Dll_Name, EntryPoint = "GetCameraStatus", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetCameraStatus();

        /// <summary>
        /// This has the same raw-pointer shape as GetRealTimeFrame, with type choosing which frame
        /// is returned.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "GetFrameToSave", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetFrameToSave(out int width, out int height, out int step, int type);

        [DllImport(Dll_Name, EntryPoint = "GetCameraDevice", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void GetCameraDeviceNative(StringBuilder device_name_id);

        /// <summary>
        /// The native side writes into the caller's buffer, so the builder needs enough capacity
        /// beforehand; the ref is never used to replace it.
        /// </summary>
        public static void GetCameraDevice(ref StringBuilder device_name_id)
        {
            GetCameraDeviceNative(device_name_id);
        }

        [DllImport(Dll_Name, EntryPoint = "IsDeviceBeUsed", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IsDeviceBeUsed(string strDeviceName);

        [DllImport(Dll_Name, EntryPoint = "TrackImageType", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void TrackImageType(int iClockType);

        /// <summary>
        /// All three values come back through out parameters, and they match the px, py and
        /// mirror_type arguments of RemarkTrackImage.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "GetProbeSituation", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetProbeSituation(out int px, out int py, out int mirror_type);

        [DllImport(Dll_Name, EntryPoint = "RemarkTrackImage", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void RemarkTrackImage(string strFile, int intType, int px, int py, int mirror_type);

        [DllImport(Dll_Name, EntryPoint = "RestoreTrackImage", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void RestoreTrackImage(string strFile);

        /// <summary>
        /// If the field has no DescriptionAttribute, the enum name is returned. If anything throws,
        /// the error is logged and an empty string is returned.
        /// </summary>
        public static String m_strGetEnumDescription(Enum en)
        {
            try
            {
                // GetField finds only named members, so an undefined value cast to the enum, such
                // as 5, yields a null field and a NullReferenceException. A combined flags value
                // such as "A, B" does the same. Either case ends in the catch below.
                Object[] objs = en.GetType().GetField(en.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (objs == null || objs.Length == 0) return en.ToString();
                else return ((DescriptionAttribute)(objs[0])).Description;
            }
            catch (Exception ex)
            {
                clsLogText objLogText = new clsLogText();
                objLogText.LogError(ex);

                // An empty string, unlike the name fallback above, marks a failed lookup.
                return "";
            }
        }

        /// <summary>
        /// The result is a string of entries in the form caption*index joined by "|". Entries whose
        /// DeviceID or PNPDeviceID starts with USB are moved to the front. The index is the order
        /// of enumeration, so it does not match the final position.
        /// </summary>
        public static void GetCameraDeviceEx(ref StringBuilder device_name_id)
        {
            // This queries WMI for Plug and Play entities in the Image or Camera class. If any
            // queried property is null, ToString throws, and the exception leaves this method
            // because no try block is present.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity WHERE (PNPClass = 'Image' OR PNPClass = 'Camera')");
            List<string> str_Device_arr = new List<string>();
            int index = 0;
            foreach (var device in searcher.Get())
            {
                string stemp = device.GetPropertyValue("Caption").ToString();
                string stemp2 = device.GetPropertyValue("Name").ToString();
                if (stemp != stemp2)
                {
                    stemp2 += " - " + stemp2;
                }
                // The characters "*" and "|" are used as delimiters in the output, so they are
                // replaced with "-" in the caption to keep it parseable.
                stemp = stemp.Replace("*", "-").Replace("|", "-");
                string deviceId = device.GetPropertyValue("DeviceID").ToString();
                string deviceIdPnp = device.GetPropertyValue("PNPDeviceID").ToString();
                string name = string.Format("{0}*{1}", stemp, index++);
                // Each USB match is inserted at position 0, which reverses the USB devices among
                // themselves. For example, non-USB A (index 0), USB B (index 1) and USB C (index
                // 2) give "C*2|B*1|A*0".
                if (deviceId.ToUpper().StartsWith("USB") || deviceIdPnp.ToUpper().StartsWith("USB"))
                {
                    str_Device_arr.Insert(0, name);
                }
                else
                {
                    str_Device_arr.Add(name);
                }

            }
            // When no device is found, the caller's builder is left as it was instead of being
            // replaced with an empty one.
            if (str_Device_arr.Count > 0)
            {
                // This assigns a new builder, which is why the parameter is ref; the caller's
                // variable now points to this instance.
                device_name_id = new StringBuilder(string.Join("|", str_Device_arr.ToArray()));
            }

        }

    }
}
