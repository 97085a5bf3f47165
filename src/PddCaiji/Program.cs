/*
 * Starts the app by making sure the local link file and a default BaoYouType setting exist, then
 * builds a fixed argument list, reads the yearVip flag from it, saves that flag and runs the main
 * form. Settings go through Helper into the static appInfo, which its initialiser loads before
 * first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using PddCaiji.common;

namespace PddCaiji
{
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			string linkFile = Application.StartupPath + "\\商品链接保存到本地.txt";
			if (!File.Exists(linkFile))
			{
				// Dispose closes the handle that File.Create returns, so later writers can open
				// the empty file.
				File.Create(linkFile).Dispose();
			}
			if (string.IsNullOrEmpty(Helper.GetValue("BaoYouType")))
			{
				Helper.SaveValue("BaoYouType", "2");
			}
			args_list.Add("面兜兜拼多多上货助手");
			args_list.Add("15");
			args_list.Add("0");
			args_list.Add("32054400");
			args_list.Add("YOUR_USER_TOKEN");
			args_list.Add("1543808055");
			args_list.Add("1587791210");
			args_list.Add("1573819105");
			args_list.Add("http://update.example/app/gengxin2.php");
			args_list.Add("gxtype=5&usertoken=YOUR_USER_TOKEN&appid=15&submit=1");
			args_list.Add("1");
			args_list.Add("1");
			args = args_list.ToArray();
			yearVip = "1";
			try
			{
				if (args.Length != 0)
				{
					args_list = args.ToList();
					// With 12 entries the flag is index 10 and with 13 it is index 11; the list
					// built above has 12, so yearVip becomes "1".
					if (args_list.Count == 12)
					{
						yearVip = args_list[10];
					}
					else if (args_list.Count == 13)
					{
						yearVip = args_list[11];
					}
					Helper.SaveValue("yearVip", yearVip);
					Application.Run(new Fm_Caiji());
				}
			}
			catch (Exception)
			{
			}
		}

		public static AppInfo appInfo = AppInfo.Load();

		/// <summary>
		/// Helper reads index 1 as the app id, 4 as the user token, and 8 and 9 as the URL and post
		/// body for token requests; Fm_Caiji_Load reads 5 and 6 as the expiry and server times.
		/// </summary>
		public static List<string> args_list = new List<string>();

		public static string yearVip = "";

		public static string sy_state = "";

	}
}
