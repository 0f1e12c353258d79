/*
 * Registers a form and its listed controls with the RIS utility service. Nothing is sent when the
 * service already reports the form's name as registered.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalmeBex.Base.ObjectGenerator;
using jalmeBex.Ris.ValueObject;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    public class clsTemplateTools
    {
        Inf_clsRISUtility_Svc objSvc = clsServiceProxyFactory.Create<Inf_clsRISUtility_Svc>();

        public clsTemplateTools()
        {
        }


        /// <summary>
        /// 注册报告模板,包括当前窗体和控件对应的报告模块
        /// </summary>
        /// <param name="p_frm"></param>
        /// <param name="p_lstCtl"></param>
        public void m_mthRegisterTemplate(Form p_frm, List<Control> p_lstCtl)
        {
            //检查是否已注册
            if (objSvc.m_blnIsRegistered(p_frm.Name)) return;

            objSvc.m_lngRegForm(p_frm.Name, p_frm.AccessibleDescription);

            // Null list entries are skipped; each other control is registered under the form's
            // name with its own AccessibleDescription.
            foreach (Control curCtl in p_lstCtl)
            {
                if (curCtl == null) continue;
                objSvc.m_lngRegisterTemplate(p_frm.Name, curCtl.Name, curCtl.AccessibleDescription);
            }
        }
    }
}
