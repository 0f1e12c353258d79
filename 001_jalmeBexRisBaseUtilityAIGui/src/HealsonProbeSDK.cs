using jalmeBex.Ris.ValueObject;
using System;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// Bindings for the x64 probe library, so they can only load in a 64-bit process.
    /// </summary>
    internal class HealsonProbeSDK
    {
        private const string Dll_Name = @"HealsonProbeSDK_x64.dll";

        /**
         * @brief 初始换超声探头
         * @param hHandle    探头句柄
         * @param frame_width 图像宽度
         * @param frame_height 图像高度
         * @return 错误码
         */
        [DllImport(Dll_Name, EntryPoint = "InitHealsonProbe", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode InitHealsonProbe(int frame_width, int frame_height, ref UInt64 hHandle, ref CImage cImage);

        /**
         * @brief 初始换超声探头
         * @param type 探头类型"HD30"，"HD22","HD30_6C1Plus"
         * @param frame_width 图像宽度
         * @param frame_height 图像高度
         * @param hHanlde 探头句柄
         * @return 错误码
         */
        [DllImport(Dll_Name, EntryPoint = "InitHealsonProbe", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode InitHealsonProbe(string strType, int frame_width, int frame_height, ref UInt64 hHandle, ref CImage cImage);

        /**
        * @brief 册除探头
        * @param hHanlde 探头句柄
        * @return 错误码
        */
        [DllImport(Dll_Name, EntryPoint = "ReleaseHealsonProbe", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode ReleaseHealsonProbe(ref UInt64 hHandle);

        /**
        * @brief 从采集卡中获取一帧图像
        * @param hHanlde 采集卡句柄
        * @param image  图像数据
        * @return 错误码
        */
        [DllImport(Dll_Name, EntryPoint = "CaptureFrameFromProbe", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode CaptureFrameFromProbe(UInt64 hHandle, ref CImage cImage);

        /// <summary>
        /// The meaning of freezeFlags is defined by the native library. Read the current state back
        /// with GetHealsonProbeFreezeState.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "FreezeHealsonProbe", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode FreezeHealsonProbe(UInt64 hHandle, int freezeFlags);

        [DllImport(Dll_Name, EntryPoint = "GetHealsonProbeFreezeState", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode GetHealsonProbeFreezeState(UInt64 hHandle, ref int freezeState);

        /**
         * @brief 设置探头增益
         * @param hHandle    探头句柄
         * @param value 0~100
         * @return 错误码
         */
        [DllImport(Dll_Name, EntryPoint = "SetGain", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode SetGain(UInt64 hHandle, int value);

        /**
         * @brief 设置探头焦距
         * @param hHandle    探头句柄
         * @param value 焦距在成像区的最大高差，0~100
         * @return 错误码
         */
        [DllImport(Dll_Name, EntryPoint = "SetFocus", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode SetFocus(UInt64 hHandle, int value);
    }
}
