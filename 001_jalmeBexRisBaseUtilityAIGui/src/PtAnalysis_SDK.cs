/*
 * Binds a PyTorch-backed prediction library. A handle is obtained, initialised by one of three
 * module variants (plain, Ex, or 4Probe), used to predict from an in-memory CImage or a file path
 * into a BUAnalysisResult, and then released by ReleasePytorch. The two public static fields are
 * shared state for callers; nothing in this class reads or writes them.
 */
using jalmeBex.Ris.ValueObject;
using System;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    internal class PtAnalysis_SDK
    {
        public static Rect m_rectValid;

        public static int m_iValidFlags;

        private const string Dll_Name = @"PytorchPredictSDK_x64.dll";

        [DllImport(Dll_Name, EntryPoint = "GetPytorchInstance", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode GetPytorchInstance(ref UInt64 hHandle);


        [DllImport(Dll_Name, EntryPoint = "InitPytorchModule", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode InitPytorchModule(ref UInt64 hHandle);

        /// <summary>
        /// CImage goes in by value, so any change the native side makes to the struct's fields is
        /// not seen by the caller; results come back only through pResult.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "PytorchPredict", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode PytorchPredict(UInt64 hHandle, CImage cImage, ref BUAnalysisResult pResult, int validFlags);


        /// <summary>
        /// Ansi marshals filePath to the system code page, so characters outside it may not reach
        /// the native side intact.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "PytorchPredictFromFile", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode PytorchPredictFromFile(UInt64 hHandle, string filePath, ref BUAnalysisResult pResult, int validFlags);

        [DllImport(Dll_Name, EntryPoint = "ReleasePytorch", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode ReleasePytorch(ref UInt64 hHandle);

        /// <summary>
        /// This is an alternative to InitPytorchModule on the same handle type; the one used
        /// decides which module the later predict calls run.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "InitPytorchModuleEx", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode InitPytorchModuleEx(ref UInt64 hHandle);

        [DllImport(Dll_Name, EntryPoint = "InitPytorchModule4Probe", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode InitPytorchModule4Probe(ref UInt64 hHandle);

        /// <summary>
        /// This variant takes both an image and a path, and no validFlags argument, unlike
        /// PytorchPredict.
        /// </summary>
        [DllImport(Dll_Name, EntryPoint = "PytorchPredictEx", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern ErrorCode PytorchPredictEx(UInt64 hHandle, CImage cImage, string filePath, ref BUAnalysisResult pResult);
    }
}
