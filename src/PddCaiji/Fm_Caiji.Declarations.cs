/*
 * Declares, for the main collection form, two shared separator strings, API client settings and a
 * set of delegate types that take page numbers, type codes, row indexes, list view items or a
 * flag. It also holds two classes that a JSON error reply can be deserialised into.
 */
using System.IO.Pipes;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using Newtonsoft.Json;
using System.Web.UI;
using LitJson;
using DotRas;
using PddCaiji.Model;
using PddCaiji.common;
using Wininet86Helper;

namespace PddCaiji
{
	public partial class Fm_Caiji : Form
	{
		public static string split_str1 = "*M*-*FG2*";

		public static string split_str2 = "*M*-*FG3*";

		public static string client_id = "YOUR_CLIENT_ID";

		public static string client_secret = "YOUR_CLIENT_SECRET";

		public delegate void Caijiyma(int yema, int type, int suoyin, System.Windows.Forms.Control c);

		public delegate void setyema(int yema, System.Windows.Forms.Control c);

		public delegate string GetCjState(int suoyin);

		public delegate string GetDp_id(int i);

		public delegate void SetLv_State(int yema, int type, int suoyin);

		public delegate void Setbtn(bool result);

		public delegate void addLv(ListViewItem lv);

		public delegate void addDpLv(ListViewItem lv);

		public delegate void SetdplblState(int yema, int type);

		public delegate void SetLbl_State(int yema, int type, int suoyin);

		/// <summary>
		/// Fits an error reply either nested under error_response or with error_code and error_msg
		/// at the top level; whichever shape arrives, the other fields stay null.
		/// </summary>
		public class Pdd_error_response
		{
			public Error_response error_response { get; set; }

			public string success { get; set; }

			public string error_code { get; set; }

			public string error_msg { get; set; }
		}

		public class Error_response
		{
			public string error_code { get; set; }

			public string error_msg { get; set; }
		}
	}
}
