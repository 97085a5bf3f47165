/*
 * Static helpers shared by the forms: splitting text and pulling it out from between markers,
 * encoding conversion, key filtering, process and dial-up entry listing, file writing and error
 * logging, settings storage, and HTTP calls. The network calls read the token, app id and
 * endpoints from Program.args_list, so Main must fill that list first. GetValue and SaveValue work
 * on Program.appInfo.dic1, and every save persists the whole store.
 */
using LitJson;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PddCaiji;
using PddCaiji.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using Wininet86Helper;

namespace PddCaiji.common
{
	public class Helper
	{
		/// <summary>
		/// Native dial-up call that fills the caller's array with phonebook entry names and reports
		/// the buffer size and the entry count it needs.
		/// </summary>
		[DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
		public static extern uint RasEnumEntries(string reserved, string lpszPhonebook, [In][Out] Helper.RasEntryName[] lprasentryname, ref int lpcb, out int lpcEntries);

		/// <summary>
		/// Splits on a whole multi-character separator; e.g. "a**b" on "**" gives ["a","b"], and
		/// with IsRemoveEmpty false "**a" gives ["","a"].
		/// </summary>
		public static string[] splitSpecial(string str, string patternstr, bool IsRemoveEmpty)
		{
			string[] parts = null;
			if (IsRemoveEmpty)
			{
				parts = str.Split(new string[] { patternstr }, StringSplitOptions.RemoveEmptyEntries);
			}
			else
			{
				parts = str.Split(new string[] { patternstr }, StringSplitOptions.None);
			}
			return parts;
		}

		/// <summary>
		/// KeyPress filter for a TextBox: only digits, backspace and '.' pass, and every other key
		/// is blocked.
		/// </summary>
		public static void txtInputNum(KeyPressEventArgs e, Control c)
		{
			if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')
			{
				e.Handled = true;
			}
			// A dot is blocked in an empty box; otherwise it is blocked when the current text
			// parses but the text with the dot does not, e.g. "1." is allowed but "1.5." is
			// refused.
			if (e.KeyChar == '.')
			{
				TextBox textBox = (TextBox)c;
				if (textBox.Text.Length <= 0)
				{
					e.Handled = true;
				}
				else
				{
					float newValue;
					float oldValue;
					bool oldParsed = float.TryParse(textBox.Text, out oldValue);
					bool newParsed = float.TryParse(textBox.Text + e.KeyChar.ToString(), out newValue);
					if (!newParsed)
					{
						e.Handled = oldParsed;
					}
				}
			}
		}

		/// <summary>
		/// Reads the default http open command from the registry and drops its last eight
		/// characters before starting it with the URL; any failure falls back to starting the URL
		/// directly.
		/// </summary>
		public static void Open_Moren_url(string url)
		{
			try
			{
				RegistryKey key = Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\command\\");
				string command = key.GetValue("").ToString();
				Process.Start(command.Substring(0, command.Length - 8), url);
			}
			catch (Exception)
			{
				StartProc(url, "");
			}
		}

		/// <summary>
		/// A Win32Exception on launch, such as a missing file, is swallowed so the caller carries
		/// on.
		/// </summary>
		public static void StartProc(string ProcName, string args)
		{
			ProcessStartInfo startInfo = new ProcessStartInfo();
			startInfo.FileName = ProcName;
			startInfo.Arguments = args;
			try
			{
				Process.Start(startInfo);
			}
			catch (Win32Exception)
			{
			}
		}

		/// <summary>
		/// Calls RasEnumEntries once with room for one entry to learn the real count, then again
		/// with an array of that size.
		/// </summary>
		public static List<string> GetAllAdslName()
		{
			List<string> names = new List<string>();
			int entryCount = 1;
			int entrySize = Marshal.SizeOf(typeof(RasEntryName));
			int bufferSize = entryCount * entrySize;
			RasEntryName[] entries = new RasEntryName[entryCount];
			entries[0].dwSize = entrySize;
			RasEnumEntries(null, null, entries, ref bufferSize, out entryCount);
			// The second call happens only for more than one entry; with zero the list comes back
			// empty, and with exactly one the first call already filled it.
			if (entryCount > 1)
			{
				entries = new RasEntryName[entryCount];
				for (int i = 0; i < entries.Length; i++)
				{
					entries[i].dwSize = entrySize;
				}
				RasEnumEntries(null, null, entries, ref bufferSize, out entryCount);
			}
			if (entryCount > 0)
			{
				for (int i = 0; i < entries.Length; i++)
				{
					names.Add(entries[i].szEntryName);
				}
			}
			return names;
		}

		/// <summary>
		/// type 0 overwrites the file and any other value appends; errors are shown in a message
		/// box instead of being thrown.
		/// </summary>
		public static void Write_txt(string url, string str, int type)
		{
			try
			{
				if (!File.Exists(url))
				{
					File.Create(url).Dispose();
				}
				StreamWriter writer = null;
				if (type == 0)
				{
					writer = new StreamWriter(url);
				}
				else
				{
					writer = File.AppendText(url);
				}
				writer.Write(str);
				writer.Close();
				writer.Dispose();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		/// <summary>
		/// Posts the user token, app id and the requested count to the update server and returns
		/// goodsNum from the JSON reply; with no arguments it sends nothing and returns 0.
		/// </summary>
		public static int GetFuwuqiNum(int type)
		{
			int goodsNum = 0;
			string url = "http://update.example/app/gengxin2.php";
			if (Program.args_list.Count > 0)
			{
				string postData = "gxtype=2&usertoken=" + Program.args_list[4] + "&appid=" + Program.args_list[1] + "&goodsNum=" + type + "&submit=1&bddata=1";
				string html = HttpHelper.HttpPost(url, postData, "utf-8");
				Post_numModel model = JsonConvert.DeserializeObject<Post_numModel>(html);
				goodsNum = model.goodsNum;
			}
			return goodsNum;
		}

		/// <summary>
		/// Scans every running process for an exact name match; ProcessName carries no .exe suffix.
		/// </summary>
		public static bool judgeJc(string processName)
		{
			bool found = false;
			Process[] processes = Process.GetProcesses();
			foreach (Process process in processes)
			{
				if (process.ProcessName == processName)
				{
					found = true;
				}
			}
			return found;
		}

		/// <summary>
		/// Kills every process with this name, not just the first.
		/// </summary>
		public static void KillProcess(string processName)
		{
			Process[] processes = Process.GetProcesses();
			foreach (Process process in processes)
			{
				if (process.ProcessName == processName)
				{
					process.Kill();
				}
			}
		}

		/// <summary>
		/// Finds the current process among all running ones by id and kills it, which ends this
		/// app.
		/// </summary>
		public static void KillProcessZishen()
		{
			Process[] processes = Process.GetProcesses();
			foreach (Process process in processes)
			{
				if (process.Id == Process.GetCurrentProcess().Id)
				{
					process.Kill();
				}
			}
		}

		/// <summary>
		/// Seeds Random from four cryptographic bytes, builds the alphabet from custom plus the
		/// chosen sets, and picks length characters with repeats; e.g. length 3 with digits only
		/// could give "407". Length 0 returns null, and an empty alphabet with length above 0
		/// throws.
		/// </summary>
		public static string GetRandomString(int length, bool useNum, bool useLow, bool useUpp, bool useSpe, string custom)
		{
			byte[] seed = new byte[4];
			new RNGCryptoServiceProvider().GetBytes(seed);
			Random random = new Random(BitConverter.ToInt32(seed, 0));
			string result = null;
			string chars = custom;
			if (useNum)
			{
				chars += "0123456789";
			}
			if (useLow)
			{
				chars += "abcdefghijklmnopqrstuvwxyz";
			}
			if (useUpp)
			{
				chars += "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
			}
			if (useSpe)
			{
				chars += "!\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~";
			}
			for (int i = 0; i < length; i++)
			{
				result += chars.Substring(random.Next(0, chars.Length), 1);
			}
			return result;
		}

		/// <summary>
		/// Escapes one character at a time and upper-cases only the escaped ones, so "a/é" becomes
		/// "a%2F%C3%A9" while unescaped letters keep their case.
		/// </summary>
		public static string UrlEncode(string str)
		{
			StringBuilder builder = new StringBuilder();
			foreach (char ch in str)
			{
				string encoded = HttpUtility.UrlEncode(ch.ToString());
				if (encoded != ch.ToString())
				{
					builder.Append(encoded.ToUpper());
				}
				else
				{
					builder.Append(ch);
				}
			}
			return builder.ToString();
		}

		/// <summary>
		/// Counts seconds from local now back to the epoch shifted by eight hours, which equals
		/// Unix time when the clock runs at UTC+8.
		/// </summary>
		public static string GetTimeStamp()
		{
			return Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1, 8, 0, 0, 0)).TotalSeconds).ToString();
		}

		/// <summary>
		/// Collects each text between beginStr and the next endStr, e.g.
		/// "&lt;a&gt;1&lt;/a&gt;&lt;a&gt;2&lt;/a&gt;" gives ["1","2"]. With isAll each search
		/// restarts one character past the previous begin marker, so overlapping matches count;
		/// otherwise it resumes after the last end marker. ReturnCount above 0 stops after that
		/// many hits.
		/// </summary>
		public static List<string> str_FindStr(string str, string beginStr, string endStr, int ReturnCount, bool isAll, bool isLTrim, bool isRTrim, string addLStr, string addRStr, string oldStr, string newStr)
		{
			int start = -1;
			int end = 0;
			bool first = true;
			List<string> results = new List<string>();
			do
			{
				if (isAll || first)
				{
					start++;
				}
				else
				{
					start = end + endStr.Length;
				}
				first = false;
				start = str.IndexOf(beginStr, start);
				if (start == -1)
				{
					return results;
				}
				start += beginStr.Length;
				end = str.IndexOf(endStr, start);
				// A missing end marker gives -1, which skips the item and ends the loop; an empty
				// match is still added but also ends the loop through the while condition.
				if (end >= start)
				{
					string item = str.Substring(start, end - start);
					if (isLTrim)
					{
						item = item.TrimStart(" ".ToCharArray());
					}
					if (isRTrim)
					{
						item = item.TrimEnd(" ".ToCharArray());
					}
					// An empty oldStr skips the replace step, which String.Replace would reject.
					if (oldStr != "")
					{
						item = item.Replace(oldStr, newStr);
					}
					item = addLStr + item + addRStr;
					results.Add(item);
					if (ReturnCount > 0 && results.Count >= ReturnCount)
					{
						return results;
					}
				}
			}
			while (end > start);
			return results;
		}

		/// <summary>
		/// Encodes to GB2312 bytes, converts them to UTF-8 and decodes again; characters GB2312
		/// lacks become '?' in the first step.
		/// </summary>
		public static string gb2312_utf8(string text)
		{
			Encoding gb2312 = Encoding.GetEncoding("gb2312");
			Encoding utf8 = Encoding.GetEncoding("utf-8");
			byte[] bytes = gb2312.GetBytes(text);
			bytes = Encoding.Convert(gb2312, utf8, bytes);
			return utf8.GetString(bytes);
		}

		public static string utf8_gb2312(string text)
		{
			byte[] bytes = Encoding.GetEncoding("UTF-8").GetBytes(text);
			bytes = Encoding.Convert(Encoding.GetEncoding("UTF-8"), Encoding.GetEncoding("GB2312"), bytes);
			return Encoding.GetEncoding("GB2312").GetString(bytes);
		}

		/// <summary>
		/// Removes runs of "0000" followed by 1 to 13 digits, then all spaces and line breaks; e.g.
		/// "ab 000012345\r\n" becomes "ab".
		/// </summary>
		public static string RemoveNumber(string key)
		{
			return Regex.Replace(key, "0000\\d{1,13}", "").Replace(" ", "").Replace("\r", "").Replace("\n", "");
		}

		/// <summary>
		/// True when the text holds at least one Chinese character.
		/// </summary>
		public static bool HasChinese(string str)
		{
			return Regex.IsMatch(str, "[\u4e00-\u9fa5]");
		}

		/// <summary>
		/// Returns the runs of Chinese characters in the text: with type 1 all of them joined, e.g.
		/// "a中b文" gives "中文", otherwise only the first run.
		/// </summary>
		public static string zhengZe_zhongwen(string str, int type)
		{
			MatchCollection matches = Regex.Matches(str, "[\u4e00-\u9fa5]+");
			if (type == 1)
			{
				return string.Concat(matches.Cast<Match>().Select(m => m.Value));
			}
			return matches.Count > 0 ? matches[0].Value : "";
		}

		/// <summary>
		/// Strips every HTML tag, e.g. "&lt;b&gt;新款&lt;/b&gt;T恤" gives "新款T恤".
		/// </summary>
		public static string RemoveHTMLTag(string str)
		{
			return Regex.Replace(str, "<[^>]*>", "");
		}

		/// <summary>
		/// Returns the text between str_leftTxt and the next str_rightTxt, wrapped in the front and
		/// after strings, or "" when either marker is missing. DaoChaState 0 uses the last left
		/// marker and any other value the first, so "x[1]y[2]" gives "2" or "1". DelState 0 trims,
		/// 2 removes all spaces, and other values leave the text as is.
		/// </summary>
		public static string GetZhongjianStr(string str_totalTxt, string str_leftTxt, string str_rightTxt, string str_frontTxt, string str_afterTxt, int DaoChaState, int DelState)
		{
			string result = "";
			if (DaoChaState == 0)
			{
				int left = str_totalTxt.LastIndexOf(str_leftTxt);
				if (left >= 0)
				{
					int right = str_totalTxt.IndexOf(str_rightTxt, left + str_leftTxt.Length);
					if (right < 0) return "";
					result = str_totalTxt.Substring(left + str_leftTxt.Length, right - left - str_leftTxt.Length);
					result = str_frontTxt + result + str_afterTxt;
				}
			}
			else
			{
				int left = str_totalTxt.IndexOf(str_leftTxt);
				if (left >= 0)
				{
					int right = str_totalTxt.IndexOf(str_rightTxt, left + str_leftTxt.Length);
					if (right < 0) return "";
					result = str_totalTxt.Substring(left + str_leftTxt.Length, right - left - str_leftTxt.Length);
					result = str_frontTxt + result + str_afterTxt;
				}
			}
			if (DelState == 0)
			{
				result = result.Trim();
			}
			else if (DelState == 2)
			{
				result = result.Replace(" ", "");
			}
			return result;
		}

		/// <summary>
		/// Posts args_list[9] plus datatype to the URL in args_list[8] and returns data only when
		/// the reply's state is "1", otherwise an empty string.
		/// </summary>
		public static string GetTokenAndCookie(string datatype)
		{
			string token = "";
			string url = Program.args_list[8];
			string postData = Program.args_list[9] + "&datatype=" + datatype;
			string html = HttpHelper.HttpPost(url, postData, "gbk");
			// Removes literal backslash-r-backslash-n text from the reply before it is parsed.
			html = html.Replace("\\r\\n", "");
			TbTmCaiji.Model.GetToken_model model = JsonConvert.DeserializeObject<TbTmCaiji.Model.GetToken_model>(html);
			if (model.state == "1")
			{
				token = model.data;
			}
			return token;
		}

		/// <summary>
		/// Posts the shop link with the cookie (spaces removed) and a CSRF header, returns the shop
		/// domain and sets dpName_s to the seller. A reply with any of the four marker strings, or
		/// one that fails to parse, returns the fixed failure text and leaves dpName_s unchanged.
		/// </summary>
		public static string GetDominStr(string dp_id, string csfs_token, string cookie_ms, string source_s, ref string dpName_s)
		{
			string domain = "";
			string url = "http://ware.124zhe.com/supply/supply/fetchShopCateInfo";
			string postData = "shopUrl=" + HttpUtility.UrlEncode(dp_id) + "&search=y&sourceCode=" + source_s + "&isFastMode=1";
			string referer = "http://ware.124zhe.com/supply/supply/shop";
			string cookie = cookie_ms;
			cookie = cookie.Replace(" ", "");
			Dictionary<string, string> headers = new Dictionary<string, string>();
			headers.Add("X-CSRF-Token", csfs_token);
			headers.Add("X-Requested-With", "XMLHttpRequest");
			string html = HttpHelper.HttpPost(url, postData, "gbk", cookie, referer, "ware.124zhe.com", headers);
			if (html.Contains("京东授权服务") || html.Contains("fail") || html.Contains("京东安全登录") || html.Contains("NotLogin"))
			{
				domain = "cookie失效";
			}
			else
			{
				try
				{
					TbTmCaiji.Model.Model_domin.Rootobject root = JsonConvert.DeserializeObject<TbTmCaiji.Model.Model_domin.Rootobject>(html);
					domain = root.domain;
					dpName_s = root.seller;
				}
				catch (Exception)
				{
					domain = "cookie失效";
				}
			}
			return domain;
		}

		/// <summary>
		/// Returns an empty string, not null, for an unknown key.
		/// </summary>
		public static string GetValue(string keyStr)
		{
			string value = "";
			if (Program.appInfo.dic1.ContainsKey(keyStr))
			{
				value = Program.appInfo.dic1[keyStr];
			}
			return value;
		}

		/// <summary>
		/// Creates dic1 on first use, overwrites an existing key, and calls Save after every
		/// change.
		/// </summary>
		public static void SaveValue(string keyStr, string valueStr)
		{
			if (Program.appInfo.dic1 != null)
			{
				if (Program.appInfo.dic1.ContainsKey(keyStr))
				{
					Program.appInfo.dic1[keyStr] = valueStr;
				}
				else
				{
					Program.appInfo.dic1.Add(keyStr, valueStr);
				}
			}
			else
			{
				Program.appInfo.dic1 = new Dictionary<string, string>();
				Program.appInfo.dic1.Add(keyStr, valueStr);
			}
			Program.appInfo.Save();
		}

		/// <summary>
		/// Appends the timestamp, method name and message to errorLog.txt in the current working
		/// directory, which may differ from the program folder.
		/// </summary>
		public static void jilu_error(string errs, string ffname)
		{
			string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			Write_txt(Directory.GetCurrentDirectory() + "\\errorLog.txt", "报错时间：" + time + "+\r\n方法名：" + ffname + "\r\n错误信息：" + errs + "\r\n", 1);
		}

		/// <summary>
		/// Reinterprets the UTF-8 bytes of str as GBK and returns an empty string on any exception.
		/// </summary>
		public static string LanChange(string str)
		{
			try
			{
				byte[] bytes = Encoding.UTF8.GetBytes(str);
				return Encoding.GetEncoding("GBK").GetString(bytes);
			}
			catch (Exception)
			{
				return "";
			}
		}

		/// <summary>
		/// Fetches the item detail JSON up to ten times, a failed fetch included, until the reply
		/// contains the success marker, then reads data.apiStack[0].value, itself a JSON string,
		/// and its delivery.postage text.
		/// </summary>
		public static bool PanDuanYunFei(string goodid)
		{
			bool freeShipping = false;
			try
			{
				string url = "http://acs.m.taobao.com/h5/mtop.taobao.detail.getdetail/6.0/?data=%7B%22itemNumId%22%3A%22" + goodid + "%22%7D";
				Wininet86 wininet = new Wininet86();
				string html = "";
				for (int i = 0; i < 10; i++)
				{
					try
					{
						html = wininet.GetHtml(url, "utf-8");
					}
					catch (System.Net.WebException)
					{
						continue;
					}
					if (html.Contains("调用成功"))
					{
						break;
					}
				}
				JsonData root = JsonMapper.ToObject(html);
				JsonData apiStack = root["data"]["apiStack"];
				string value = apiStack[0]["value"].ToString();
				JsonData valueData = JsonMapper.ToObject(value);
				string postage = valueData["delivery"]["postage"].ToString();
				// Counts as free when postage holds either of two marker phrases or, once a
				// full-width colon becomes ':', the text ":0.00"; e.g. "X：0.00" matches.
				if (postage.Contains("快递包邮") || postage.Contains("免运费") || postage.Replace("：", ":").Contains(":0.00"))
				{
					freeShipping = true;
				}
				else
				{
					freeShipping = false;
				}
			}
			catch (Exception)
			{
			}
			// Network or parse errors fall through to false, so an unreadable reply counts as not
			// free.
			return freeShipping;
		}

		public static string split_str1 = "*M*-*FG2*";

		public static string split_str2 = "*M*-*FG3*";

		/// <summary>
		/// Mirrors the native entry-name layout; dwSize must hold the struct size before the call,
		/// and the name holds up to 256 characters plus a terminator.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public struct RasEntryName
		{
			public int dwSize;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
			public string szEntryName;
		}
	}
}
