using System;
using System.Windows.Forms;

namespace SpectrumViewer
{
    static class Program
    {
        /// <summary>
        /// Starts SpectrumViewer. A spectrum file named on the command line is opened as the primary
        /// spectrum.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Frm_SpectrumViewer.CommandLineArg = args.Length > 0 ? args[0] : string.Empty;
            Application.EnableVisualStyles();
            Application.Run(new Frm_SpectrumViewer());
        }
    }
}
