/*
 * Shows an exception as a modal warning dialog. The dialog holds the module name, the exception
 * message, the throwing method's name and the stack trace. The caption carries the running
 * assembly's version. The shown callers call it from their catch blocks and then return their own
 * failure value.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace MCAIOx
{
    public class Err
    {
        static string newLine = Environment.NewLine;

        private Err()
        {
        }

        public static void HandleException(string Module, System.Exception e)
        {
            try
            {
                string ErrDescript = "Exception " + e.Message + newLine + newLine + "Module: " + Module + newLine + "Method: " + e.TargetSite.Name
                                      + newLine + "StackTrace: " + e.StackTrace + newLine + newLine;
                // The caption reads major.minor.revision. The #### format prints a revision of 0
                // as nothing, so 2.1.0 appears as "2.1.".
                string caption = "Unexpected Exception! Version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major + "." + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor + "." + string.Format("{0:####}", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision);
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result;

                // Displays the MessageBox.
                result = MessageBox.Show(ErrDescript, caption, buttons, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }
    }
}
