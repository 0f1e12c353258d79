/*
 * Declares ultrasound workstation service calls that add, commit, modify, delete and audit
 * reports, save images, record uploaded-file data, and edit defaults and BI-RADS classifications.
 * Every member returns a long, and only m_lngAddNew has an out parameter. ComImport ties it to a
 * class in the same service assembly file.
 */
using System.Collections.Generic;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    [jalmeBex.Base.ObjectGenerator.ComImportAttribute("Ris.Opr.US_AI.Svc.dll", "jalmeBex.Ris.Opr.US_AI.Svc.clsBultrasoundWorkStationSvc")]
    public interface Inf_clsBultrasoundWorkStationSvc 
    {
        long m_lngSaveImage(string p_strPathologyID,string p_strImageID, byte[] p_bteImageArr, int p_intWidth, int p_intHeight, string p_strHospitalID);
        
        long m_mthUpdateRemark_vchrbyID(string p_strRemark_vchr, string p_strRecordid, string p_strControlid, string p_strImageid, string p_strHospitalID);
        
        /// <summary>
        /// Neither overload takes a hospital ID. The new report's ID comes back through the out
        /// string, and the second overload adds blnRegister.
        /// </summary>
        long m_lngAddNew(clsUltraSoundReport p_objReport, out string p_strReportID);

        long m_lngAddNew(clsUltraSoundReport p_objReport, out string p_strReportID, bool blnRegister);


        long m_lngCommit(string p_strReportID, string p_strHospitalID);
        
        long m_lngDelete(string p_strReportID, string p_strHospitalID);
        
        long m_lngModify(clsUltraSoundReport p_objReport);
        
        long m_mthUpdateOrderNo(string m_strEmployeeID, string m_strFormName,List<string> m_objList,string p_strHospitalID);

        long m_lngClearServerFileDataInfo(string p_strClientImageUid, string p_strReportID, string p_strModality, string p_strClientFileName, string p_strHospitalID);

        /// <summary>
        /// The seven-parameter overload takes a client file path where this one takes a client file
        /// name, and it adds an int upload status.
        /// </summary>
        long m_lngUpdateServerFileDataInfo(string p_strImageUid, string p_strReportID, string p_strModality, string p_strClientFileName, string p_strServerFilePath, string p_strHospitalID);

        long m_lngUpdateServerFileDataInfo(string p_strImageUid, string p_strReportID, string p_strModality, string p_strClientFilePath, string p_strServerFilePath, int p_intUploadStatus, string p_strHospitalID);

        long m_lngAuditBSReport(string p_strReportID, string p_strEmpNo, string p_strEmpName, string p_strHospitalID);

        long m_lngSaveBultraSoundWorkStationDefaultInfo(clsRis_DefaultItemVO p_objDefaultVO, string p_strHospitalID);

        long m_lngUpdateDefaultPart(string p_strEmpID, string p_strPartID, string p_strHospitalID);

        long m_lngUpdateDefaultCaptureType(string p_strEmpID, int p_intVideoTypeIndex, string p_strVideoType, string p_strHospitalID);

        long m_lngUpdateDefaultSex(string p_strEmpID, int p_intSex, string p_strHospitalID);

        /// <summary>
        /// Classification rows are addressed by an int index. Add and update also take the level as
        /// a string, while delete needs only the index.
        /// </summary>
        long m_lngUpdateBI_RADSClassification(int p_intIndex, string p_strLevel, string p_strHospitalID);

        long m_lngAddBI_RADSClassification(int p_intIndex, string p_strLevel, string p_strHospitalID);

        long m_lngDeleteBI_RADSClassification(int p_intIndex, string p_strHospitalID);

        long m_lngEditPartWithBI_RADS(int p_intStatus, string p_strPartID, string p_strHospitalID);

        /// <summary>
        /// Left and right BI-RADS values are separate strings; the edit call below takes the same
        /// pair without a patient ID.
        /// </summary>
        long m_lngAddReportBI_RADS(string p_strReportID, string p_strPatientID, string p_strLeftBI_RADS, string p_strRightBI_RADS, string p_strHospitalID);

        long m_lngEditReportBI_RADS(string p_strReportID, string p_strLeftBI_RADS, string p_strRightBI_RADS, string p_strHospitalID);

        long m_lngDeleteReportBI_RADS(string p_strReportID, string p_strHospitalID);

        long m_lngAddRisDefaultConfig(clsRis_DefaultItemVO p_objData, string p_strHospitalID);

        long m_lngEditRisDefaultConfig(clsRis_DefaultItemVO p_objData, string p_strHospitalID);

        /// <summary>
        /// Takes the report's images as a list of clsRISImageInfo objects.
        /// </summary>
        long m_lngReBindingPic(string p_strReportId, List<clsRISImageInfo> p_lstImages, string p_strHospitalID);

        long m_lngRecordOperator(string p_strHospitalID, string p_strReportID, string p_strEmpNo, string p_strEmpName);
        
        long m_lngRecordTrackingInfo(string p_strHospitalID, string p_strReportID, string p_strEmpNo, string p_strEmpName, string strMotherBoardID, string strPCName, clsAIEquipmentInfo equipment);

        long m_lngUpdatePatientPhone(string p_strHospitalID, string p_strPatientID, string p_strNewPhone);
    }
}
