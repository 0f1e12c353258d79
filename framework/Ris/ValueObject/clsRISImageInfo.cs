/*
 * Describes one report image on top of the fields it inherits: its file name and relative path on
 * the file server, its flags and statuses, and the AI analysis result attached to it.
 */
using System;
using jalmeBex.JalmeBexGlobal.ValueObject;

namespace jalmeBex.Ris.ValueObject
{
    /// <summary>
    /// One report image: its record, file and upload state.
    /// </summary>
    [Serializable]
    public class clsRISImageInfo : clsJALMEBEX_BaseVO
    {
        public bool m_blnIsChecked;
        public bool m_blnIsChoose;
        public bool m_blnIsExport;
        public int m_intCaptureType;
        public int m_intImageType;
        public int m_intIsPositive;
        public int m_intIsValid;
        public int m_intPrintImageNum;
        public int m_intStatus;
        /// <summary>
        /// Upload state is kept apart from m_intStatus; the two are separate integers and nothing
        /// here ties them together.
        /// </summary>
        public int m_intUploadStatus;
        public string m_strDateUTC;
        public string m_strFileName;
        public string m_strFileServerRelativePath;
        public string m_strImageUID;
        public string m_strModality;
        public string m_strPCSerialID;
        public string m_strPrintImageSeqID;
        public string m_strReportID;
        public BUAnalysisResult m_AIAnalysisResult;
    }
}
