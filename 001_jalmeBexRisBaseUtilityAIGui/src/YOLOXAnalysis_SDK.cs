/*
 * Binds a YOLOX prediction library. A handle is obtained, its module is initialised, and it is
 * then used to predict from an in-memory CImage or a file path. Results are written into a
 * BUAnalysisResult, and the handle is released at the end by ReleaseYOLOXInstance.
 */
using jalmeBex.Ris.ValueObject;
using System;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    internal class YOLOXAnalysis_SDK
    {
        private const string Dll_Name = @"YOLOXPredictSDK_x64.dll";

        [DllImport(Dll_Name, EntryPoint = "GetYOLOXInstance", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode GetYOLOXInstance(ref UInt64 hHandle);

        /// <summary>
        /// This must run on the handle from GetYOLOXInstance before any prediction call uses it.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "InitYOLOXModule", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode InitYOLOXModule(ref UInt64 hHandle);

        /// <summary>
        /// The handle is passed by ref so the native side can update the caller's variable on
        /// release.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "ReleaseYOLOXInstance", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode ReleaseYOLOXInstance(ref UInt64 hHandle);

        /**
         * @brief 获取图像的分析结果
         * @param hHandle    视频文件句柄
         * @param cImage    图像
         * @param pResult    分析结果指针
         * @param probeFlags 有效数据的分组
         * @return 错误码
         */
        [DllImport(Dll_Name, EntryPoint = "YOLOXPredict", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode YOLOXPredict(ulong hHandle, CImage cImage, ref BUAnalysisResult pResult, int probeFlags);

        /// <summary>
        /// Ansi marshals the path to the system code page. YOLOXPredict above uses Auto because it
        /// takes no string.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "YOLOXPredictFromFile", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode YOLOXPredictFromFile(UInt64 hHandle, string filePath, ref BUAnalysisResult pResult, int probeFlags);
    }
}
