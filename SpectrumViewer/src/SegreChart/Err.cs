/*
 * Shows an exception to the user in a modal warning box naming the module, throwing method, stack
 * trace and assembly version.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace SegreChart
{
	public static class Err
	{
		public static void HandleException(string Module, Exception e)
		{
			string ln = System.Environment.NewLine;
            // Any exception raised while building or showing the message is discarded, so this
            // handler never throws back to its caller.
            try
            {
                string msg = "Exception " + e.Message + ln + ln
                    + "Module: " + Module + ln
                    + "Method: " + e.TargetSite.Name + ln
                    + "StackTrace: " + e.StackTrace + ln + ln;
                string caption = "Unexpected Exception! Version: "
                    + Assembly.GetExecutingAssembly().GetName().Version.Major + "."
                    + Assembly.GetExecutingAssembly().GetName().Version.Minor + "."
                    + string.Format("{0:####}", Assembly.GetExecutingAssembly().GetName().Version.Revision);
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                MessageBox.Show( msg, caption, buttons, MessageBoxIcon.Exclamation);
            }
            catch {}
            finally {}

		}
	}
}
