/*
 * Runs an action on the control's own UI thread, blocking through Invoke when called from another
 * thread.
 */
using System;
using System.Windows.Forms;
internal static class ControlExtensions
{
    public static void RequireUIThread(this Control control, Action action)
    {
        if (control.InvokeRequired)
            control.Invoke((Delegate)action);
        else
            action?.Invoke();
    }
}
