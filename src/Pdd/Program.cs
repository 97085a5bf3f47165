/*
 * Starts the link grabber: keeps the command-line arguments in args_list, which Fm_UrlCaiji reads,
 * and runs the main form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Pdd
{
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			args_list = args.ToList();
			Application.Run(new Fm_UrlCaiji());
		}

		public static List<string> args_list = new List<string>();
	}
}
