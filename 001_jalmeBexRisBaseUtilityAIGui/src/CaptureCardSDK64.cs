using jalmeBex.Ris.ValueObject;
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// Same entry points as CaptureCardSDK but for the 64-bit library. Loading it in a 32-bit
    /// process fails with BadImageFormatException.
    /// </summary>
    public class CaptureCardSDK64
    {
        private const string Dll_Name = @"CaptureCard_x64.dll";

        #region Method
        /**
        * @brief 初始化采集卡
        * @param index  采集卡索引号
        * @param frame_width  图像宽度
        * @param frame_height 图像高度
        * @param hHanlde 采集卡句柄
        * @return 错误码
        */
        [DllImport(Dll_Name, EntryPoint = "InitCaptureCard", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode InitCaptureCard(int index, int frame_width, int frame_height, ref UInt64 hHandle, ref CImage cImage);

        /**
        * @brief 反初始化采集卡
        * @param hHanlde 采集卡句柄
        * @return 错误码
        */
        [DllImport(Dll_Name, EntryPoint = "ReleaseCaptureCard", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode ReleaseCaptureCard(ref UInt64 hHandle);

        /**
        * @brief 从采集卡中获取一帧图像
        * @param hHanlde 采集卡句柄
        * @param image  图像数据
        * @return 错误码
        */
        [DllImport(Dll_Name, EntryPoint = "CaptureFrameFromCard", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode CaptureFrameFromCard(UInt64 hHandle, ref CImage cImage);


        /**
        * @brief 获取设备列表
        * @return 错误码
        */
        public static ErrorCode GetCameraDevice(ref StringBuilder device_name_id)
        {
            return GetCameraDeviceNative(device_name_id);
        }

        [DllImport(Dll_Name, EntryPoint = "GetCameraDevice", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern ErrorCode GetCameraDeviceNative(StringBuilder device_name_id);

        #endregion
    }
}
