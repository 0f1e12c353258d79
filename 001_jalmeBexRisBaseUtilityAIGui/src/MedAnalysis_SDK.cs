using System;
using System.Runtime.InteropServices;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// Bindings for the image pre-analysis library: FilterImage tells whether an image file is worth analysing.
    /// </summary>
    public class MedAnalysis_SDK
    {
        private const string Dll_Name = @"MedAnalysisSDK_x64.dll";

        [DllImport(Dll_Name, EntryPoint = "FilterImage", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int FilterImage(string strFile, string strHospitalID);
    }
}
