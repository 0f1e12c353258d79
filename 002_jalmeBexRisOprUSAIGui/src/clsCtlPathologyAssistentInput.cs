/*
 * Supports keyboard-driven lookup for one input control. Given a type code, it reads the control's
 * text, queries clsDomain_BultrasoundWorkStation for a patient, department or staff matches, and
 * then does one of three things: it hands a found patient to subscribers of e_evtDoSomething,
 * passes a match list to clsAssisInputList, or moves focus on by sending Tab keys. The control and
 * list position are fixed at construction. The add-or-edit mode and the department name are set by
 * the caller before m_mthSetDetail runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using jalmeBex.Base.ValueObject;
using jalmeBex.Base.Global.Info;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public class clsCtlPathologyAssistentInput
    {
        public delegate void DoSomethingHandler(clsPatientInfo_Value p_objPatient);
        /// <summary>
        /// Raised with the patient returned by the card or in-patient number lookup.
        /// </summary>
        public event DoSomethingHandler e_evtDoSomething;

        #region 属性与变量

        private Control m_ctlMain;
        private Point m_potLocation;
        private string m_strInPatientID = "";

        /// <summary>
        /// Only the exact value "Edit" changes behaviour: patient lookups are then skipped and
        /// focus just moves on.
        /// </summary>
        private string m_strAddOrEdit = "Add";

        private clsDomain_BultrasoundWorkStation m_objDomain;

        /// <summary>
        /// This is the department filter used by type 6; set it before calling m_mthSetDetail with
        /// that code.
        /// </summary>
        public string m_strDeptName = string.Empty;

        #endregion

        #region 构造函数
     
        public clsCtlPathologyAssistentInput(Control p_ctlSender, Point p_potLocation)
        {
            m_ctlMain = p_ctlSender;
            m_potLocation = p_potLocation;
            m_objDomain = new clsDomain_BultrasoundWorkStation();
        }
    
        #endregion

        #region public

        public string m_StrInPatientID
        {
            set
            {
                m_strInPatientID = value;
            }
        }

        public string m_StrAddOrEdit
        {
            set
            {
                m_strAddOrEdit = value;
            }
        }

        /// <summary>
        /// Codes 2 and 3, and any code outside 0 to 6, do nothing.
        /// </summary>
        public void m_mthSetDetail(int p_intType)
        {
            switch (p_intType)
            {
                case 0://患者卡号输入
                    m_mthSetPatientCardID();
                    break;
                case 1://住院号输入
                    m_mthSetInPatientID();
                    break;
                case 2://病人拼音输入
                    break;
                case 3://病人姓名首字母输入
                    break;
                case 4://科室信息输入
                    m_mthSetDept();
                    break;
                case 5://全部护士姓名输入
                    m_mthSetEmployeeName();
                    break;
                case 6: //部门护士姓名输入
                    m_mthSetEmployeeName(m_strDeptName);
                    break;
            }
        }

        #endregion

        #region private

        private void m_mthSetPatientCardID()
        {
            // With no control, or in edit mode, no lookup runs; one Tab still moves focus, as on
            // the normal path.
            if (m_ctlMain == null || m_strAddOrEdit == "Edit")
            {
                SendKeys.Send("{tab}");
                return;
            }
            // The typed text is replaced by the card number that clsPatientCardTool returns. The
            // trimmed result is then searched for the current hospital.
            m_ctlMain.Text = clsPatientCardTool.m_strGetPatientCard(m_ctlMain.Text);
            clsPatientInfo_Value objPatient = null;
            m_objDomain.m_lngGetPatientByCardID(m_ctlMain.Text.Trim(), clsGlobalValueTool.m_OblGlobalHospital.m_enmHospital, out objPatient);
            // Subscribers are only called when a patient came back.
            if (objPatient != null && e_evtDoSomething != null)
            {
                e_evtDoSomething(objPatient);
            }
            SendKeys.Send("{tab}");
        }

        private void m_mthSetInPatientID()
        {
            // This path sends two Tab keys instead of one, both when it is skipped and after a
            // lookup, so focus lands two controls further on.
            if (m_ctlMain == null || m_strAddOrEdit=="Edit")
            {
                SendKeys.Send("{tab}");
                SendKeys.Send("{tab}");
                return;
            }
            clsPatientInfo_Value objPatient = new clsPatientInfo_Value();
            m_objDomain.m_lngGetPatientByInPatID(m_ctlMain.Text.Trim(), clsGlobalValueTool.m_OblGlobalHospital.m_enmHospital, out objPatient);
            // Unlike the card path, the handler is called whenever one is attached, with whatever
            // object the lookup returned.
            if (e_evtDoSomething != null)
            {
                e_evtDoSomething(objPatient);
            }
            SendKeys.Send("{tab}");
            SendKeys.Send("{tab}");
        }

        private void m_mthSetDept()
        {
            // A missing control returns without sending Tab, unlike the patient paths.
            if (m_ctlMain == null)
            {
                return;
            }

            string[,] strarrResult;
            m_objDomain.m_lngGetDeptAreaByLike(m_ctlMain.Text.Trim(), out strarrResult, "");
            // A non-null match table goes to a new clsAssisInputList, together with the control,
            // the constant 1 and the stored location; the instance is not kept here. A null table
            // moves focus on instead.
            if (strarrResult != null)
            {
                clsAssisInputList objForm = new clsAssisInputList(m_ctlMain, strarrResult, 1, m_potLocation);
            }
            else
            {
                SendKeys.Send("{tab}");
            }
        }

        private void m_mthSetEmployeeName()
        {
            if (m_ctlMain == null)
            {
                return;
            }

            string[,] strarrResult;
            // Follows the same flow as the department search, over all employee names.
            m_objDomain.m_lngGetEmployeeNameByLike(m_ctlMain.Text.Trim(),out strarrResult);
            if (strarrResult != null)
            {
                clsAssisInputList objForm = new clsAssisInputList(m_ctlMain, strarrResult, 1, m_potLocation);
            }
            else
            {
                SendKeys.Send("{tab}");
            }
        }

        private void m_mthSetEmployeeName(string m_strDeptName)
        {
            if (m_ctlMain == null)
            {
                return;
            }

            string[,] strarrResult;
            // The parameter shares the field's name, so here it is the argument passed in. Case 6
            // passes the field's value, adding the department name to the search.
            m_objDomain.m_lngGetEmployeeNameByLike(m_ctlMain.Text.Trim(), m_strDeptName, out strarrResult);
            if (strarrResult != null)
            {
                clsAssisInputList objForm = new clsAssisInputList(m_ctlMain, strarrResult, 1, m_potLocation);
            }
            else
            {
                SendKeys.Send("{tab}");
            }
        }
    
        #endregion
    }
}
