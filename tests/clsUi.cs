using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace jalmeBex.Ris.Tests
{
    /// <summary>
    /// Does what a user's click or key does: raises the control's own event, so that the
    /// handlers the Designer wired run.
    /// </summary>
    public static class clsUi
    {
        public static void Raise(Control p_ctl, string p_strOnMethod, EventArgs p_objArgs)
        {
            MethodInfo objMethod = p_ctl.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == p_strOnMethod && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(p_objArgs));
            objMethod.Invoke(p_ctl, new object[] { p_objArgs });
            Application.DoEvents();
        }

        public static void Click(Control p_ctl)
        {
            Raise(p_ctl, "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Selects the first row whose cell in the column has the value, and clicks that cell.
        /// </summary>
        public static void ClickRow(DataGridView p_dgv, string p_strColumn, string p_strValue)
        {
            DataGridViewRow objRow = p_dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[p_strColumn].Value) == p_strValue);
            p_dgv.ClearSelection();
            objRow.Selected = true;
            Raise(p_dgv, "OnCellClick", new DataGridViewCellEventArgs(p_dgv.Columns[p_strColumn].Index, objRow.Index));
        }

        /// <summary>
        /// Waits, pumping the UI, until the condition holds or the seconds have passed (lists fill
        /// and uploads run on background workers); answers the condition, evaluated once a round, as
        /// a condition may take what it checks (a dequeue).
        /// </summary>
        public static bool Wait(Func<bool> p_fnCondition, int p_intSeconds = 20)
        {
            DateTime dtmEnd = DateTime.Now.AddSeconds(p_intSeconds);
            bool blnDone;
            while (!(blnDone = p_fnCondition()) && DateTime.Now < dtmEnd)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return blnDone;
        }

        /// <summary>
        /// Answers the message boxes that a step shows (the credit warning, the device prompt, a
        /// saved-notice) by closing every modal form, until stopped.
        /// </summary>
        public static Timer m_timCloseMessageBoxes()
        {
            Timer timOK = new Timer { Interval = 200 };
            timOK.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray()) f.Close(); };
            timOK.Start();
            return timOK;
        }

        public static string[] Column(DataGridView p_dgv, string p_strColumn)
        {
            return p_dgv.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[p_strColumn].Value)).ToArray();
        }
    }
}
