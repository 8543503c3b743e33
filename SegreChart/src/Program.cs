using System;
using System.IO;
using System.Windows.Forms;

namespace SegreChart
{
	static class Program
	{
		/// <summary>
		/// Starts the Library Manager. A file on the command line opens as the source library
		/// (.db, .db3) or as the target library (.txt).
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			foreach (string arg in args)
			{
				string ext = Path.GetExtension(arg).ToLower();
				if (ext == ".db" || ext == ".db3") Frm_Source.SourceCommandLineArg = Path.GetFullPath(arg);
				else if (ext == ".txt") Frm_Target.TargetCommandLineArg = Path.GetFullPath(arg);
			}
			Application.EnableVisualStyles();
			Application.Run(new Frm_Source());
		}
	}
}
