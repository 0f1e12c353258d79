using System;
using System.Windows.Forms;
using jalmeBex.Base.Global.Data;

namespace jalmeBex.Base.Gui
{
    /// <summary>
    /// Base of the MDI child forms. CreateController runs after the derived constructor and
    /// before Load.
    /// </summary>
    public class frmMDI_Child_Base : Form
    {
        /// <summary>
        /// The session's sign-in, shared by every form.
        /// </summary>
        public static clsLoginInfo s_objLoginInfo = new clsLoginInfo();

        public clsController_Base objController;
        private bool m_blnControllerCreated = false;

        public clsLoginInfo LoginInfo
        {
            get { return s_objLoginInfo; }
        }

        /// <summary>
        /// The database's clock.
        /// </summary>
        public DateTime m_datCurrentDate
        {
            get { return Convert.ToDateTime(clsDbHelper.Scalar("select localtimestamp")); }
        }

        public virtual void CreateController()
        {
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            m_mthEnsureController();
            base.OnHandleCreated(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            m_mthEnsureController();
            base.OnLoad(e);
        }

        private void m_mthEnsureController()
        {
            if (!m_blnControllerCreated && !DesignMode)
            {
                m_blnControllerCreated = true;
                CreateController();
            }
        }

        /// <summary>
        /// Shows this form as an MDI child of the given form.
        /// </summary>
        public void Show_MDI_Child(Form p_frmParent)
        {
            if (p_frmParent != null && p_frmParent.IsMdiContainer)
            {
                this.MdiParent = p_frmParent;
            }
            this.Show();
            this.Activate();
        }
    }
}
