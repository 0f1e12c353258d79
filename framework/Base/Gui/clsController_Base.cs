namespace jalmeBex.Base.Gui
{
    /// <summary>
    /// Base of the GUI controllers: holds the form it drives.
    /// </summary>
    public class clsController_Base
    {
        protected frmMDI_Child_Base m_objViewer_Base;

        public virtual void Set_GUI_Apperance(frmMDI_Child_Base frmMDI_Child_Base_in)
        {
            m_objViewer_Base = frmMDI_Child_Base_in;
        }
    }
}
