/*
 * Wraps a RIS image record with per-image flags, two checksum strings and an index used by this
 * GUI, and converts between this type and its base. A record comes in through the constructor that
 * copies base fields from a clsRISImageInfo, is duplicated through the copy constructor, and goes
 * back out as a plain clsRISImageInfo through ToClsRISImageInfo. IsDeleted starts false on both
 * the parameterless constructor and the base-copy constructor, while the copy constructor takes it
 * from its source.
 */
using System;
using jalmeBex.Base.ValueObject;
using jalmeBex.JalmeBexGlobal.ValueObject;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    /// <summary>
    /// Serialization covers the compiler-generated backing fields of the auto-properties declared
    /// below together with the inherited state.
    /// </summary>
    [Serializable]
    public class AIclsRISImageInfo : clsRISImageInfo
    {
        public int ImageType { get; set; }
        public bool HasFalsePositive { get; set; }
        public bool IsInvalid { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// The two checksum strings are only stored and copied by this class; nothing here compares
        /// them.
        /// </summary>
        public string m_strMD5Server { get; set; }
        public string m_strMD5Local { get; set; }
        public int m_intIndex { get; set; }
        /// <summary>
        /// Equals and GetHashCode defer wholly to the base, so the properties declared in this
        /// class play no part in them, for example two instances that differ only in IsDeleted.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// These overrides add nothing to the base behaviour and do not themselves touch any
        /// property declared in this class.
        /// </summary>
        public override void m_mthClone(clsJALMEBEX_BaseVO objTarget)
        {
            base.m_mthClone(objTarget);
        }
        public override void m_mthCopyTo(clsJALMEBEX_BaseVO objTarget)
        {
            base.m_mthCopyTo(objTarget);
        }
        public override string ToString()
        {
            return base.ToString();
        }
        /// <summary>
        /// Copies each listed base field one by one from obj, so a null obj throws
        /// NullReferenceException. ImageType, HasFalsePositive, IsInvalid, the checksums and
        /// m_intIndex keep their defaults (0, false, null) until set later.
        /// </summary>
        public AIclsRISImageInfo(clsRISImageInfo obj)
        {
            m_blnIsChecked = obj.m_blnIsChecked;
            m_blnIsChoose = obj.m_blnIsChoose;
            m_blnIsExport = obj.m_blnIsExport;
            m_intCaptureType = obj.m_intCaptureType;
            m_intImageType = obj.m_intImageType;
            m_intIsPositive = obj.m_intIsPositive;
            m_intIsValid = obj.m_intIsValid;
            m_intPrintImageNum = obj.m_intPrintImageNum;
            m_intStatus = obj.m_intStatus;
            m_intUploadStatus = obj.m_intUploadStatus;
            m_strDateUTC = obj.m_strDateUTC;
            m_strFileName = obj.m_strFileName;
            m_strFileServerRelativePath = obj.m_strFileServerRelativePath;
            m_strImageUID = obj.m_strImageUID;
            m_strModality = obj.m_strModality;
            m_strPCSerialID = obj.m_strPCSerialID;
            m_strPrintImageSeqID = obj.m_strPrintImageSeqID;
            m_strReportID = obj.m_strReportID;
            IsDeleted = false;
        }

        /// <summary>
        /// Besides the listed base fields, this copies HasFalsePositive, IsInvalid, both checksums,
        /// m_intIndex and IsDeleted from obj.
        /// </summary>
        public AIclsRISImageInfo(AIclsRISImageInfo obj)
        {
            m_blnIsChecked = obj.m_blnIsChecked;
            m_blnIsChoose = obj.m_blnIsChoose;
            m_blnIsExport = obj.m_blnIsExport;
            m_intCaptureType = obj.m_intCaptureType;
            m_intImageType = obj.m_intImageType;
            m_intIsPositive = obj.m_intIsPositive;
            m_intPrintImageNum = obj.m_intPrintImageNum;
            m_intStatus = obj.m_intStatus;
            m_intUploadStatus = obj.m_intUploadStatus;
            m_strDateUTC = obj.m_strDateUTC;
            m_strFileName = obj.m_strFileName;
            m_strFileServerRelativePath = obj.m_strFileServerRelativePath;
            m_strImageUID = obj.m_strImageUID;
            m_strModality = obj.m_strModality;
            m_strPCSerialID = obj.m_strPCSerialID;
            m_strPrintImageSeqID = obj.m_strPrintImageSeqID;
            m_strReportID = obj.m_strReportID;
            HasFalsePositive = obj.HasFalsePositive;
            IsInvalid = obj.IsInvalid;
            m_strMD5Server = obj.m_strMD5Server;
            m_strMD5Local = obj.m_strMD5Local;
            m_intIndex = obj.m_intIndex;
            IsDeleted = obj.IsDeleted;
        }

        public AIclsRISImageInfo()
        {
            IsDeleted = false;
        }

        /// <summary>
        /// Builds a fresh base instance with an object initializer from this record's base fields.
        /// None of the properties declared in this class carry over, so IsDeleted or m_intIndex,
        /// for instance, are not in the result.
        /// </summary>
        public clsRISImageInfo ToClsRISImageInfo()
        {
            return new clsRISImageInfo()
            {
                m_blnIsChecked = this.m_blnIsChecked,
                m_blnIsChoose = this.m_blnIsChoose,
                m_blnIsExport = this.m_blnIsExport,
                m_intCaptureType = this.m_intCaptureType,
                m_intImageType = this.m_intImageType,
                m_intIsPositive = this.m_intIsPositive,
                m_intPrintImageNum = this.m_intPrintImageNum,
                m_intStatus = this.m_intStatus,
                m_intUploadStatus = this.m_intUploadStatus,

                m_strDateUTC = this.m_strDateUTC,
                m_strFileName = this.m_strFileName,
                m_strFileServerRelativePath = this.m_strFileServerRelativePath,
                m_strImageUID = this.m_strImageUID,
                m_strModality = this.m_strModality,
                m_strPCSerialID = this.m_strPCSerialID,
                m_strPrintImageSeqID = this.m_strPrintImageSeqID,
                m_strReportID = this.m_strReportID,
            };
        }

    }
}
