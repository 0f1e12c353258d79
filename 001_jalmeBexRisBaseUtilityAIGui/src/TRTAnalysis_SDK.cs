/*
 * Binds a TensorRT prediction library. An engine handle comes from GetTensorRTInstance and is
 * initialised either plainly or by device type and detector name. It then serves predictions on
 * images or files, per-handle text settings, drawing results onto images, and video playback.
 * Video work needs a second handle, hVideo, from LoadVideoFile; GetVideoFrame takes both handles,
 * and ReleaseVideo frees both together. Most calls return ErrorCode, while GetGPUInfo and
 * ImageValidation return nothing.
 */
using jalmeBex.Ris.ValueObject;
using System;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    public class TRTAnalysis_SDK
    {
        private const string Dll_Name = @"TensorRTPredictSDK_V8_x64.dll";

        /// <summary>
        /// This fills hHandle, which every later engine call takes, until ReleaseTensorRT is called
        /// on it.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "GetTensorRTInstance", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode GetTensorRTInstance(ref UInt64 hHandle);

        [DllImport(Dll_Name, EntryPoint = "InitTensorRTModule", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode InitTensorRTModule(ref UInt64 hHandle);


        /// <summary>
        /// The "SSD" default is filled in by the C# compiler for callers that omit the argument, so
        /// the native side receives a detector name string whether or not one is given.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "InitTensorRTModuleByDeviceType", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode InitTensorRTModuleByDeviceType(DEVICETYPE deviceType, ref UInt64 hHandle, string ObjectDetector = "SSD");

        /// <summary>
        /// The handle is passed by ref so the native side can write back to the caller's variable.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "ReleaseTensorRT", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode ReleaseTensorRT(ref UInt64 hHandle);

        /**
         * @brief 获取图像的分析结果
         * @param hHandle    视频文件句柄
         * @param cImage    图像
         * @param filePath  图像的文件名，缺省值，当为空时则默认成扫查图像
         * @param pResult    分析结果指针
         * @param probeFlags 有效数据的分组
         * @return 错误码
         */
        [DllImport(Dll_Name, EntryPoint = "TensorRTPredict", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode TensorRTPredict(ulong hHandle, CImage cImage, string filePath,
            ref BUAnalysisResult pResult, int probeFlags);
        /// <summary>
        /// This reads the image from filePath instead of a CImage and writes the outcome into
        /// pResult.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "TensorRTPredictFromFile", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode TensorRTPredictFromFile(UInt64 hHandle, string filePath, ref BUAnalysisResult pResult, int probeFlags);

        /// <summary>
        /// Each of the four strings is marshalled as ANSI, and a null argument reaches the native
        /// side as a null pointer.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "SetPatientInfo4Image", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode SetPatientInfo4Image(UInt64 hHandle, string strPName, string strReportID,
            string strPatientID, string strHospitalID);

        /// <summary>
        /// The side flag is passed as a string, not a number, and is tied to the handle.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "SetLeftRightFlags", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode SetLeftRightFlags(UInt64 hHandle, string strFlags);

        /// <summary>
        /// Unlike the predict calls, cImage is passed by ref here, so struct fields written by the
        /// native side are copied back to the caller.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "ShowTipsOnImage", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode ShowTipsOnImage(UInt64 hHandle, ref CImage cImage, string strTips);

        /// <summary>
        /// This has the same signature as TensorRTPredict; only the native entry point differs.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "TensorRTPredict4ImageType", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode TensorRTPredict4ImageType(ulong hHandle, CImage cImage, string filePath,
            ref BUAnalysisResult pResult, int probeFlags);

        /// <summary>
        /// This matches TensorRTPredict4ImageType parameter for parameter but calls a separate
        /// entry point.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "TensorRTPredict4LesionType", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode TensorRTPredict4LesionType(ulong hHandle, CImage cImage, string filePath,
            ref BUAnalysisResult pResult, int probeFlags);

        /// <summary>
        /// The result and the draw settings go in by value as inputs only; only cImage is passed by
        /// ref and can be updated.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "DrawResult2ImageHighlight", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode DrawResult2ImageHighlight(ref CImage cImage, BUAnalysisResult pResult,
            BUDrawStructure pDraw, int pIndex, string pStrLanguage);

        /// <summary>
        /// This draws to an image named by filePath rather than to a CImage, and takes an extra int
        /// switch, pDrawFalsePositive.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "DrawResult2ImageHighlightEx", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode DrawResult2ImageHighlightEx(string filePath, BUAnalysisResult pResult,
            BUDrawStructure pDraw, int pIndex, string pStrLanguage, int pDrawFalsePositive);

        /// <summary>
        /// This combines the image, probe flags, save path, file sign and side flags in one call;
        /// BUAnalysisParams is passed by value as an input.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "TensorRTPredictPro", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode TensorRTPredictPro(ulong hHandle, CImage cImage, int probeFlags, string savePath, string fileSign,
            string lrFlags, ref BUAnalysisResult pResult, BUAnalysisParams pParam);

        /// <summary>
        /// The path comes in as an IntPtr plus an explicit length rather than a string, so the
        /// caller must put it in unmanaged memory and free it afterwards. Both handles, the image
        /// descriptor and the frame count are returned through refs.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "LoadVideoFile", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode LoadVideoFile(IntPtr pVideoFile, int nVideoFileStrLength, ref UInt64 hHandle, ref UInt64 hVideo, 
            ref CImage cImage, ref int frameCount);

        /**
         * @brief 获取图像的第n帧
         * @param hHandle    视频文件句柄
         * @param hVideo    视频句柄
         * @param cImage    图像
         * @param pResult    分析结果指针
         * @param frameIdx   帧序号
         * @return 错误码
         */
        [DllImport(Dll_Name, EntryPoint = "GetVideoFrame", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode GetVideoFrame(UInt64 hHandle, UInt64 hVideo, ref CImage cImage, ref BUAnalysisResult pResult, ref int frameIdx);

        /**
         * @brief 释放视频内存
         * @param hHandle    视频文件句柄
         * @param hVideo    视频句柄
         * @return 错误码
         */
        [DllImport(Dll_Name, EntryPoint = "ReleaseVideo", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode ReleaseVideo(ref UInt64 hHandle, ref UInt64 hVideo);

        /**
        * @brief 查询GPU信息
        * @param info    GPU信息结构体
        */
        [DllImport(Dll_Name, EntryPoint = "GetGPUInfo", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetGPUInfo(ref GPUInfo info);

        /**
        * @brief 界面图像处理
        * @param pResult    分析结果
        * @param cImage    图像
        * @param keypointNum    关键点个数
        */
        [DllImport(Dll_Name, EntryPoint = "ImageValidation", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ImageValidation(ref BUAnalysisResult pResult, CImage cImage, int keypointNum, int cropSize, int threshold);
    }
}
