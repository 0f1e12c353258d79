/*
 * Extends the ultrasound report value object with left and right BI-RADS scores in three pairs
 * (unsuffixed, AI and doctor-changed), an image count, a lesion count, comma-separated lesion
 * types and an audit status. The constructor copies nine identity, date and findings fields from a
 * base report, and every added field starts at zero or null.
 */
using System;
using System.Windows.Forms;
using jalmeBex;
using System.Management;
using System.Runtime.Serialization.Json;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    [Serializable]
    public class clsAIUltraSoundReport : jalmeBex.Ris.ValueObject.clsUltraSoundReport
    {
        public int m_intLeftBIRADS = 0;
        public int m_intRightBIRADS = 0;

        #region 共享创建

        /// <summary>
        /// Only the nine listed base fields are taken over; any other field of the base report
        /// keeps its default here, and all BI-RADS and count fields stay 0 until the caller sets
        /// them.
        /// </summary>
        public clsAIUltraSoundReport(jalmeBex.Ris.ValueObject.clsUltraSoundReport objBase)
        {
            this.m_strOtherID = objBase.m_strOtherID;
            this.m_strReportID = objBase.m_strReportID;
            this.m_strPatientID = objBase.m_strPatientID;
            this.m_strPatientName = objBase.m_strPatientName;
            this.m_strTelephone = objBase.m_strTelephone;
            this.m_strAge = objBase.m_strAge;
            this.m_dtmCheckDate = objBase.m_dtmCheckDate;
            this.m_strUltrasoundFindings = objBase.m_strUltrasoundFindings;
            this.m_strUltrasoundPrompts = objBase.m_strUltrasoundPrompts;
        }

        #endregion

        /// <summary>
        /// AI边界BIRADS值
        /// </summary>
        public int m_intLeftBIRADS_AI = 0;
        
		/// <summary>
        /// AI边界BIRADS值
        /// </summary>
        public int m_intRightBIRADS_AI = 0;
        
        /// <summary>
        /// 医生改变的左侧边界BIRADS
        /// </summary>
        public int m_intLeftBIRADS_M = 0;

        /// <summary>
        /// 医生改变的右侧边界BIRADS
        /// </summary>
        public int m_intRightBIRADS_M = 0;

        /// <summary>
        /// 检查图片数量
        /// </summary>
        public int m_intImageCount = 0;
        /// <summary>
        /// 病灶个数
        /// </summary>
        public int m_intLesionCount = 0;
        /// <summary>
        /// 病灶类型，以逗号分隔
        /// </summary>
        public string m_strLesionType;
        /// <summary>
        /// 审查状态
        /// </summary>
        public string m_strAuditStatus;
        
    }
}
