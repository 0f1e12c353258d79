using jalmeBex.Ris.ValueObject;
using System;
using System.Runtime.InteropServices;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// Bindings for the x64 OpenVINO inference library, which runs on the CPU. Call
    /// GetOpenVINOInstance, then InitOpenVINOModule, then predict, then ReleaseOpenVINO.
    /// </summary>
    public class OpenVINOPredict_SDK
    {
        private const string Dll_Name = @"OpenVINOPredictSDK_x64.dll";

        /**
        * @brief 查询推理设备信息
        * @param info    设备信息结构体
        */
        [DllImport(Dll_Name, EntryPoint = "GetGPUInfo", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetGPUInfo(ref GPUInfo info);

        [DllImport(Dll_Name, EntryPoint = "GetOpenVINOInstance", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode GetOpenVINOInstance(ref UInt64 hHandle);

        [DllImport(Dll_Name, EntryPoint = "InitOpenVINOModule", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode InitOpenVINOModule(ref UInt64 hHandle);

        [DllImport(Dll_Name, EntryPoint = "ReleaseOpenVINO", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode ReleaseOpenVINO(ref UInt64 hHandle);

        /**
         * @brief 获取图像的分析结果
         * @param hHandle    推理句柄
         * @param cImage    图像
         * @param pResult    分析结果指针
         * @param probeFlags 有效数据的分组
         * @return 错误码
         */
        [DllImport(Dll_Name, EntryPoint = "OpenVINOPredict", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode OpenVINOPredict(ulong hHandle, CImage cImage, ref BUAnalysisResult pResult, int probeFlags);
    }
}
