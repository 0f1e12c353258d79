using System;
using System.Windows.Forms;
using jalmeBex.Base.Global.Info;
using jalmeBex.Base.Gui;

namespace jalmeBex.Ris.Start
{
    /// <summary>
    /// The MDI main window: its menu opens each MDI child form of the parts. A form whose class
    /// is not in the build shows as a disabled item.
    /// </summary>
    public class frmMain : Form
    {
        public static readonly string[][] s_strForms =
        {
            new[] { "B超工作站", "jalmeBex.Ris.Opr.US_AI.Gui.frmBultrasoundWorkStation_sz, Ris.Opr.US_AI.Gui" },
            new[] { "乳腺癌BI-RADS分级", "jalmeBex.Ris.Opr.US_AI.Gui.frmDictBI_RADS, Ris.Opr.US_AI.Gui" },
            new[] { "B超工作站用户默认设置", "jalmeBex.Ris.Opr.US_AI.Gui.frmRisWorkStationDefault, Ris.Opr.US_AI.Gui" },
        };

        public frmMain()
        {
            Text = "RIS 超声AI工作站 - " + clsGlobalValueTool.m_OblGlobalHospital.m_strHOSPITAL_NAME_CHR + " - " + clsGlobalValueTool.m_ObjGlobalEmployee.m_strLASTNAME_VCHR;
            IsMdiContainer = true;
            Bounds = Screen.PrimaryScreen.WorkingArea;
            WindowState = FormWindowState.Maximized;
            MenuStrip objMenu = new MenuStrip();
            ToolStripMenuItem objOpen = new ToolStripMenuItem("工作站");
            foreach (string[] strForm in s_strForms)
            {
                ToolStripMenuItem objItem = new ToolStripMenuItem(strForm[0]);
                objItem.Tag = strForm[1];
                objItem.Enabled = Type.GetType(strForm[1]) != null;
                objItem.Click += (s, e) => m_mthOpen((string)((ToolStripItem)s).Tag);
                objOpen.DropDownItems.Add(objItem);
            }
            ToolStripMenuItem objWindow = new ToolStripMenuItem("窗口");
            objMenu.MdiWindowListItem = objWindow;
            objMenu.Items.Add(objOpen);
            objMenu.Items.Add(objWindow);
            MainMenuStrip = objMenu;
            Controls.Add(objMenu);
        }

        /// <summary>
        /// Opens the MDI child of the given type name (or its menu text), or brings it to the front.
        /// </summary>
        public Form m_mthOpen(string p_strType)
        {
            foreach (string[] strForm in s_strForms)
            {
                if (strForm[0] == p_strType) p_strType = strForm[1];
            }
            Type objType = Type.GetType(p_strType, true);
            foreach (Form frmChild in MdiChildren)
            {
                if (frmChild.GetType() == objType)
                {
                    frmChild.Activate();
                    return frmChild;
                }
            }
            frmMDI_Child_Base frm = (frmMDI_Child_Base)Activator.CreateInstance(objType);
            frm.Show_MDI_Child(this);
            return frm;
        }
    }
}
