/*
 * Collects goods through signed JSON calls to the Pinduoduo gateway, and runs a page-by-page
 * collection over the shop rows in a list view. Goods_GET turns saved filter settings into request
 * parameters. common_api_pddByToken adds the timestamp, client id and an MD5 signature from
 * Make_sign, and Post_Json sends them as one flat JSON object. btn_Start_Click starts Th_Do on a
 * background thread; Th_Do walks the rows of lv_wangwanghao and calls Th_CaijiUrl, which pages
 * through CaijiBingLv. The worker touches controls only through Invoke, and checks stop_state, set
 * by btn_stop_Click, before each page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using Newtonsoft.Json;
using System.Web.Security;
using PddCaiji.common;
using System.Net;
using PddCaiji;

namespace PddCaiji
{
	public partial class Fm_Caiji : Form
	{
		
		/// <summary>
		/// Builds one search request from the saved settings read through Helper.GetValue and
		/// returns the raw response text from common_api_pddByToken; checkbox settings count as on
		/// only when their value is "1", and text settings as unset only when empty.
		/// </summary>
		public static string Goods_GET(string keyword, string yema)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("type", "pdd.ddk.goods.search");
			// Backslashes and quotes are escaped here because Post_Json writes values into the
			// JSON text as they are; GetlistByDic strips backslashes again, so the signature is
			// computed over text without those escape backslashes.
			parameters.Add("keyword", keyword.Replace("\\", "\\\\").Replace("\"", "\\\""));
			parameters.Add("page", yema);
			if (common.Helper.GetValue("cb_brand") == "1")
			{
				parameters.Add("is_brand_goods", true);
			}
			else
			{
				parameters.Add("is_brand_goods", false);
			}
			// Each ticked merchant box adds its code and a comma, e.g. personal plus flagship
			// gives "1,3," and then "[1,3]"; with no box ticked the parameter is left out.
			string merchantTypes = "";
			if (common.Helper.GetValue("cb_geren") == "1")
			{
				merchantTypes += "1,";
			}
			if (common.Helper.GetValue("cb_qiye") == "1")
			{
				merchantTypes += "2,";
			}
			if (common.Helper.GetValue("cb_qijiandian") == "1")
			{
				merchantTypes += "3,";
			}
			if (common.Helper.GetValue("cb_zhuanmaidian") == "1")
			{
				merchantTypes += "4,";
			}
			if (common.Helper.GetValue("cb_zhuanyingdian") == "1")
			{
				merchantTypes += "5,";
			}
			if (common.Helper.GetValue("cb_putongdian") == "1")
			{
				merchantTypes += "6,";
			}
			if (merchantTypes != "")
			{
				merchantTypes = "[" + merchantTypes.Substring(0, merchantTypes.Length - 1) + "]";
				parameters.Add("merchant_type_list", merchantTypes);
			}
			// Collects one JSON object per filled range, each followed by a comma; a range is
			// added when either bound is filled, and an unset bound is simply omitted.
			string rangeList = "";
			if (common.Helper.GetValue("tb_chengtuanjia1") != "" || common.Helper.GetValue("tb_chengtuanjia2") != "")
			{
				string groupPriceRange = "{\"range_id\":0,";
				if (common.Helper.GetValue("tb_chengtuanjia1") != "")
				{
					// Prices are typed in yuan and sent in fen: "12.5" becomes 1250. Non-numeric
					// text makes Convert throw, and Goods_GET does not catch it.
					groupPriceRange = groupPriceRange + "\"range_from\":" + Convert.ToInt32(Convert.ToDouble(common.Helper.GetValue("tb_chengtuanjia1")) * 100) + ",";
				}
				if (common.Helper.GetValue("tb_chengtuanjia2") != "")
				{
					groupPriceRange = groupPriceRange + "\"range_to\":" + Convert.ToInt32(Convert.ToDouble(common.Helper.GetValue("tb_chengtuanjia2")) * 100) + ",";
				}
				// Drops the trailing comma left by the last bound and closes the object, e.g.
				// {"range_id":0,"range_from":1250}.
				groupPriceRange = groupPriceRange.Substring(0, groupPriceRange.Length - 1) + "}";
				rangeList = rangeList + groupPriceRange + ",";
			}
			if (common.Helper.GetValue("txt_Cj_jiage1") != "" || common.Helper.GetValue("txt_Cj_jiage2") != "")
			{
				string goodsPriceRange = "{\"range_id\":1,";
				if (common.Helper.GetValue("txt_Cj_jiage1") != "")
				{
					goodsPriceRange = goodsPriceRange + "\"range_from\":" + Convert.ToInt32(Convert.ToDouble(common.Helper.GetValue("txt_Cj_jiage1")) * 100) + ",";
				}
				if (common.Helper.GetValue("txt_Cj_jiage2") != "")
				{
					goodsPriceRange = goodsPriceRange + "\"range_to\":" + Convert.ToInt32(Convert.ToDouble(common.Helper.GetValue("txt_Cj_jiage2")) * 100) + ",";
				}
				goodsPriceRange = goodsPriceRange.Substring(0, goodsPriceRange.Length - 1) + "}";
				rangeList = rangeList + goodsPriceRange + ",";
			}
			if (common.Helper.GetValue("tb_start_tk_rate") != "" || common.Helper.GetValue("tb_end_tk_rate") != "")
			{
				string promotionRateRange = "{\"range_id\":2,";
				if (common.Helper.GetValue("tb_start_tk_rate") != "")
				{
					// The rate is an integer multiplied by 10, so "20" becomes 200; a decimal such
					// as "2.5" makes Convert.ToInt32 throw.
					promotionRateRange = promotionRateRange + "\"range_from\":" + Convert.ToInt32(common.Helper.GetValue("tb_start_tk_rate")) * 10 + ",";
				}
				if (common.Helper.GetValue("tb_end_tk_rate") != "")
				{
					promotionRateRange = promotionRateRange + "\"range_to\":" + Convert.ToInt32(common.Helper.GetValue("tb_end_tk_rate")) * 10 + ",";
				}
				promotionRateRange = promotionRateRange.Substring(0, promotionRateRange.Length - 1) + "}";
				rangeList = rangeList + promotionRateRange + ",";
			}
			if (common.Helper.GetValue("tb_coupon_amount") != "" || common.Helper.GetValue("tb_coupon_amount2") != "")
			{
				string couponAmountRange = "{\"range_id\":3,";
				if (common.Helper.GetValue("tb_coupon_amount") != "")
				{
					// Coupon amounts are whole numbers multiplied by 100, so "5" becomes 500.
					couponAmountRange = couponAmountRange + "\"range_from\":" + Convert.ToInt32(common.Helper.GetValue("tb_coupon_amount")) * 100 + ",";
				}
				if (common.Helper.GetValue("tb_coupon_amount2") != "")
				{
					couponAmountRange = couponAmountRange + "\"range_to\":" + Convert.ToInt32(common.Helper.GetValue("tb_coupon_amount2")) * 100 + ",";
				}
				couponAmountRange = couponAmountRange.Substring(0, couponAmountRange.Length - 1) + "}";
				rangeList = rangeList + couponAmountRange + ",";
			}
			if (common.Helper.GetValue("txt_xL1") != "" || common.Helper.GetValue("txt_xL2") != "")
			{
				string salesRange = "{\"range_id\":5,";
				if (common.Helper.GetValue("txt_xL1") != "")
				{
					// Sales bounds are copied as typed, with no conversion, straight into the JSON
					// text.
					salesRange = salesRange + "\"range_from\":" + common.Helper.GetValue("txt_xL1") + ",";
				}
				if (common.Helper.GetValue("txt_xL2") != "")
				{
					salesRange = salesRange + "\"range_to\":" + common.Helper.GetValue("txt_xL2") + ",";
				}
				salesRange = salesRange.Substring(0, salesRange.Length - 1) + "}";
				rangeList = rangeList + salesRange + ",";
			}
			if (common.Helper.GetValue("tb_yongjin1") != "" || common.Helper.GetValue("tb_yongjin2") != "")
			{
				string commissionRange = "{\"range_id\":6,";
				if (common.Helper.GetValue("tb_yongjin1") != "")
				{
					// Commission bounds are whole numbers multiplied by 100, like coupon amounts.
					commissionRange = commissionRange + "\"range_from\":" + Convert.ToInt32(common.Helper.GetValue("tb_yongjin1")) * 100 + ",";
				}
				if (common.Helper.GetValue("tb_yongjin2") != "")
				{
					commissionRange = commissionRange + "\"range_to\":" + Convert.ToInt32(common.Helper.GetValue("tb_yongjin2")) * 100 + ",";
				}
				commissionRange = commissionRange.Substring(0, commissionRange.Length - 1) + "}";
				rangeList = rangeList + commissionRange + ",";
			}
			if (rangeList != "")
			{
				// Wraps the objects into an array and escapes their quotes, so Post_Json can send
				// the whole array as one JSON string value.
				rangeList = "[" + rangeList.Substring(0, rangeList.Length - 1) + "]";
				rangeList = rangeList.Replace("\"", "\\\"");
				parameters.Add("range_list", rangeList);
			}
			// The sort type comes from the saved "sort" setting; an empty or non-numeric value
			// makes Convert.ToInt32 throw here.
			parameters.Add("sort_type", Convert.ToInt32(common.Helper.GetValue("sort")));
			if (common.Helper.GetValue("cb_has_coupon") == "1")
			{
				parameters.Add("with_coupon", true);
			}
			else
			{
				parameters.Add("with_coupon", false);
			}
			return common_api_pddByToken(parameters, 1, "", "");
		}
		
		/// <summary>
		/// Merges the caller's parameters with the fixed ones, signs them and posts them; type 1
		/// and type 2 both post, and any other type returns an empty string without sending.
		/// </summary>
		public static string common_api_pddByToken(Dictionary<string, object> dic_para, int type, string urlbianma, string token)
		{
			string apiUrl = "http://gw-api.pinduoduo.com/api/router";
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			string timeStamp = GetTimeStamp();
			parameters.Add("timestamp", timeStamp);
			parameters.Add("client_id", client_id);
			parameters.Add("data_type", "JSON");
			if (dic_para.Count > 0)
			{
				foreach (string key in dic_para.Keys)
				{
					// A caller key equal to timestamp, client_id or data_type is skipped, so the
					// fixed values win. Each value is stored as its ToString text, so a bool is
					// sent and signed as "True" or "False".
					if (!parameters.ContainsKey(key))
					{
						parameters.Add(key, dic_para[key].ToString());
					}
				}
			}
			string signSource = "";
			// Signing must happen after every other parameter is added and before "sign" itself is
			// added, because the signature covers exactly the dictionary as it is at this point.
			string sign = Make_sign(parameters, ref signSource, urlbianma);
			parameters.Add("sign", sign);
			string result = "";
			if (type == 1)
			{
				result = Post_Json(apiUrl, parameters);
			}
			else if (type == 2)
			{
				result = Post_Json(apiUrl, parameters);
			}
			return result;
		}
		
		/// <summary>
		/// Posts the dictionary as a JSON object whose values are all written as strings, and
		/// returns the response body read as UTF-8; network or HTTP errors are raised by
		/// GetResponse to the caller.
		/// </summary>
		public static string Post_Json(string url, Dictionary<string, object> dic)
		{
			string result = "";
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
			httpWebRequest.Method = "POST";
			httpWebRequest.ContentType = "application/json";
			string json = "{";
			foreach (KeyValuePair<string, object> keyValuePair in dic)
			{
				// Both branches write the same quoted form, so an array value such as range_list
				// also goes out as a string.
				if (keyValuePair.Value.ToString().IndexOf("[") == 0)
				{
					json += string.Concat(new object[]
					{
						"\"",
						keyValuePair.Key,
						"\":\"",
						keyValuePair.Value,
						"\","
					});
				}
				else
				{
					json += string.Concat(new object[]
					{
						"\"",
						keyValuePair.Key,
						"\":\"",
						keyValuePair.Value,
						"\","
					});
				}
			}
			// Removes the comma after the last pair; with an empty dictionary the body becomes
			// "{}".
			json = json.TrimEnd(new char[]
			{
				','
			});
			json += "}";
			byte[] bytes = Encoding.UTF8.GetBytes(json);
			// ContentLength must be the UTF-8 byte count rather than the character count, since
			// for example a two-character Chinese keyword takes six bytes.
			httpWebRequest.ContentLength = bytes.Length;
			using (Stream requestStream = httpWebRequest.GetRequestStream())
			{
				requestStream.Write(bytes, 0, bytes.Length);
				requestStream.Close();
			}
			HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
			Stream responseStream = httpWebResponse.GetResponseStream();
			using (StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8))
			{
				result = streamReader.ReadToEnd();
			}
			return result;
		}
		
		/// <summary>
		/// Sorts the "key + separator + value" strings, joins each key with its value without the
		/// separator, wraps the result in client_secret on both sides and returns its MD5 as
		/// uppercase hex; sign_str receives the text before hashing.
		/// </summary>
		public static string Make_sign(Dictionary<string, object> dic, ref string sign_str, string urlbianma)
		{
			List<string> pairs = GetlistByDic(dic, urlbianma);
			string signSource = "";
			if (pairs.Count > 0)
			{
				pairs.Sort();
				foreach (string pair in pairs)
				{
					// Splitting with empty entries kept makes sure an empty value still gives a
					// second element, so keyValue[1] exists.
					string[] keyValue = splitSpecial(pair, split_str1, false);
					signSource = signSource + keyValue[0] + keyValue[1];
				}
			}
			signSource = client_secret + signSource + client_secret;
			sign_str = signSource;
			return SysMd5(signSource).ToUpper();
		}
		
		public static string SysMd5(string str)
		{
			// FormsAuthentication hashes the string as UTF-8 and returns hex digits.
			return FormsAuthentication.HashPasswordForStoringInConfigFile(str, "MD5");
		}
		
		/// <summary>
		/// Splits on a whole string separator, not on single characters; IsRemoveEmpty drops empty
		/// pieces, such as those from adjacent separators.
		/// </summary>
		public static string[] splitSpecial(string str, string patternstr, bool IsRemoveEmpty)
		{
			string[] result = null;
			if (IsRemoveEmpty)
			{
				result = str.Split(new string[]
				{
					patternstr
				}, StringSplitOptions.RemoveEmptyEntries);
			}
			else
			{
				result = str.Split(new string[]
				{
					patternstr
				}, StringSplitOptions.None);
			}
			return result;
		}
		
		/// <summary>
		/// Turns each parameter into "key + split_str1 + value", URL-encoding the value as UTF-8
		/// only when urlbianma is "1"; backslashes are removed in both cases, before signing.
		/// </summary>
		private static List<string> GetlistByDic(Dictionary<string, object> dic, string urlbianma)
		{
			List<string> pairs = new List<string>();
			foreach (string key in dic.Keys)
			{
				if (urlbianma == "1")
				{
					pairs.Add(key + split_str1 + System.Web.HttpUtility.UrlEncode(dic[key].ToString(), Encoding.UTF8).Replace("\\", ""));
				}
				else
				{
					pairs.Add(key + split_str1 + dic[key].ToString().Replace("\\", ""));
				}
			}
			return pairs;
		}
		
		/// <summary>
		/// Writes a progress text for keyword number suoyin + 1 to the label: type 0 means in
		/// progress on page yema, 1 keyword done, 2 stopped, and 3 page yema finished.
		/// </summary>
		private void SetLblState(int yema, int type, int suoyin)
		{
			if (type == 1)
			{
				this.lbl_keyCaijijindu.Text = "第" + (suoyin + 1).ToString() + "个关键词采集完成";
			}
			else if (type == 0)
			{
				this.lbl_keyCaijijindu.Text = "正在采集第" + (suoyin + 1).ToString() + "个关键词的第" + yema.ToString() + "页";
			}
			else if (type == 2)
			{
				this.lbl_keyCaijijindu.Text = "采集停止";
			}
			else if (type == 3)
			{
				this.lbl_keyCaijijindu.Text = "已采集完第" + (suoyin + 1).ToString() + "个关键词的第" + yema.ToString() + "页";
			}
		}
		
		/// <summary>
		/// Seconds since the Unix epoch in UTC, truncated to a whole number, used as the request
		/// timestamp.
		/// </summary>
		public static string GetTimeStamp()
		{
			return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
		}
		
		public static int GetTimeStamp(DateTime dt)
		{
			// Counts from the epoch at 08:00, so a wall-clock time in a zone eight hours ahead of
			// UTC gives its Unix seconds.
			DateTime d = new DateTime(1970, 1, 1, 8, 0, 0);
			return Convert.ToInt32((dt - d).TotalSeconds);
		}
		
		/// <summary>
		/// Only acts when launch arguments exist; with the third argument "0" it sets stop_state,
		/// which the worker checks before its next page, and re-enables Start, otherwise it shows
		/// an upgrade message.
		/// </summary>
		private void btn_stop_Click(object sender, EventArgs e)
		{
			if (Program.args_list.Count > 0)
			{
				if (Program.args_list[2] == "0")
				{
					this.stop_state = "1";
					this.btn_Start.Enabled = true;
					if (Program.yearVip != "1")
					{
						// Below 100, count_num is passed on as it is. Between 100 and 500,
						// exclusive, hundreds are taken off until under 100, e.g. 345 goes to 245,
						// 145 and 45, and 45 is passed on; 300 reaches 0 and nothing is sent.
						if (this.count_num < 100 && this.count_num > 0)
						{
							common.Helper.GetFuwuqiNum(this.count_num);
						}
						else if (this.count_num > 100 && this.count_num < 500)
						{
							int remainder = this.count_num;
							for (;;)
							{
								remainder -= 100;
								if (remainder < 100)
								{
									break;
								}
							}
							if (remainder > 0)
							{
								common.Helper.GetFuwuqiNum(remainder);
							}
						}
					}
				}
				else
				{
					MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");
				}
			}
		}
		
		/// <summary>
		/// Resets the stop flag and the total, picks the sort code from the checked radio button
		/// (empty if none is checked), and runs Th_Do on a background thread so the form stays
		/// responsive.
		/// </summary>
		private void btn_Start_Click(object sender, EventArgs e)
		{
			this.stop_state = "";
			this.TotalNum = 0;
			string sortValue = "";
			if (this.rb_order3.Checked)
			{
				sortValue = "3";
			}
			else if (this.rb_order4.Checked)
			{
				sortValue = "4";
			}
			else if (this.rb_order5.Checked)
			{
				sortValue = "5";
			}
			else if (this.rb_order8.Checked)
			{
				sortValue = "8";
			}
			System.Threading.Thread thread = new System.Threading.Thread(() => this.Th_Do(sortValue));
			thread.IsBackground = true;
			thread.Start();
		}
		
		private void btn_enable(bool result)
		{
			this.btn_Start.Enabled = result;
		}
		
		private void btn_dp_enable(bool result)
		{
		}
		
		/// <summary>
		/// Collects one shop, whose row index is suoyin, page by page. Returns "停止" on stop or on
		/// bad page input, "完成" when CaijiBingLv sets state to "1" or the last requested page is
		/// done, and an empty string otherwise; exceptions are swallowed.
		/// </summary>
		private string Th_CaijiUrl(int suoyin, string dp_id, string sortValue)
		{
			string result = "";
			string state = "";
			string pageResult = "";
			string caiji_dp_id = "";
			this.zd_num = 0;
			try
			{
				SetLv_State setShopState = new SetLv_State(this.SetLvState);
				Setbtn enableStart = new Setbtn(this.btn_enable);
				Caijiyma showPage = new Caijiyma(this.Caijiyema);
				string type = "";
				string dpid = "";
				// Links containing "taobao.com" are treated as taobao, and every other link as
				// tmall.
				if (dp_id.Contains("taobao.com"))
				{
					type = "taobao";
				}
				else
				{
					type = "tmall";
				}
				string token = common.Helper.GetValue("zndz_token");
				string cookie = common.Helper.GetValue("cookie_zndz");
				// When no token or cookie is saved, a pair is fetched as "token----cookie" and
				// saved for later runs.
				if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(cookie))
				{
					string tokenAndCookie = common.Helper.GetTokenAndCookie("4");
					if (!string.IsNullOrEmpty(tokenAndCookie))
					{
						token = common.Helper.splitSpecial(tokenAndCookie, "----", true)[0];
						cookie = common.Helper.splitSpecial(tokenAndCookie, "----", true)[1];
						common.Helper.SaveValue("zndz_token", token);
						common.Helper.SaveValue("cookie_zndz", cookie);
					}
				}
				string domain = "";
				string dominStr = common.Helper.GetDominStr(dp_id, token, cookie, type, ref dpid);
				// When GetDominStr reports an invalid cookie, the pair is fetched and saved again
				// and the lookup is retried once; if the new pair is empty or lacks the separator,
				// domain stays empty.
				if (dominStr == "cookie失效")
				{
					string tokenAndCookie2 = common.Helper.GetTokenAndCookie("4");
					if (!string.IsNullOrEmpty(tokenAndCookie2))
					{
						if (tokenAndCookie2.Contains("----"))
						{
							token = common.Helper.splitSpecial(tokenAndCookie2, "----", true)[0];
							cookie = common.Helper.splitSpecial(tokenAndCookie2, "----", true)[1];
							common.Helper.SaveValue("zndz_token", token);
							common.Helper.SaveValue("cookie_zndz", cookie);
							dominStr = common.Helper.GetDominStr(dp_id, token, cookie, type, ref dpid);
							domain = dominStr;
						}
					}
				}
				else
				{
					domain = dominStr;
				}
				// Whole-shop mode: starts at page 1 and keeps going until CaijiBingLv sets state
				// to "1" or the user stops, with no page limit.
				if (this.rb_all.Checked)
				{
					int i = 1;
					if (base.IsHandleCreated)
					{
						base.Invoke(enableStart, 
						new object[]
						{
							false
						});
					}
					for (;;)
					{
						if (base.IsHandleCreated)
						{
							base.Invoke(showPage, 
							new object[]
							{
								i,
								0,
								suoyin,
								this.textBox3
							});
						}
						if (this.stop_state == "1")
						{
							if (base.IsHandleCreated)
							{
								base.Invoke(setShopState, 
								new object[]
								{
									i,
									2,
									suoyin
								});
							}
							return "停止";
						}
						pageResult = this.CaijiBingLv(dp_id, i.ToString(), ref state, domain, type, dpid, sortValue, caiji_dp_id);
						if (pageResult == "停止")
						{
							if (base.IsHandleCreated)
							{
								base.Invoke(setShopState, 
								new object[]
								{
									i,
									2,
									suoyin
								});
							}
							return "停止";
						}
						if (state == "1")
						{
							if (base.IsHandleCreated)
							{
								base.Invoke(setShopState, 
								new object[]
								{
									i,
									1,
									suoyin
								});
							}
							// Start is re-enabled only after the last row in the list, because
							// Th_Do goes on to the next shop otherwise.
							if (suoyin + 1 == this.lv_wangwanghao.Items.Count)
							{
								if (base.IsHandleCreated)
								{
									base.Invoke(enableStart, 
									new object[]
									{
										true
									});
								}
							}
							this.Clearjilu(caiji_dp_id);
							return "完成";
						}
						if (base.IsHandleCreated)
						{
							base.Invoke(setShopState, 
							new object[]
							{
								i,
								3,
								suoyin
							});
						}
						i++;
					}
				}
				else if (this.cb_jinCaiji.Checked)
				{
					if (base.IsHandleCreated)
					{
						base.Invoke(enableStart, 
						new object[]
						{
							false
						});
					}
					// Range mode reads the first and last page from textBox3 and textBox4;
					// non-numeric text makes int.Parse throw, which ends in the catch below.
					string firstPage = this.textBox3.Text.Trim(new char[]
					{
						' '
					});
					string lastPage = this.textBox4.Text.Trim(new char[]
					{
						' '
					});
					if (string.IsNullOrEmpty(firstPage) || string.IsNullOrEmpty(lastPage))
					{
						MessageBox.Show("两个页数都不能为空");
						if (base.IsHandleCreated)
						{
							base.Invoke(enableStart, 
							new object[]
							{
								true
							});
						}
						return "停止";
					}
					if (int.Parse(firstPage) > int.Parse(lastPage))
					{
						MessageBox.Show("左侧页数不能大于右侧页数，请修改");
						if (base.IsHandleCreated)
						{
							base.Invoke(enableStart, 
							new object[]
							{
								true
							});
						}
						return "停止";
					}
					// A single-page range fetches that page once and marks the row complete even
					// when state is not "1", then returns an empty string.
					if (firstPage == lastPage)
					{
						if (this.stop_state == "1")
						{
							if (base.IsHandleCreated)
							{
								base.Invoke(setShopState, 
								new object[]
								{
									int.Parse(firstPage),
									2,
									suoyin
								});
							}
							if (base.IsHandleCreated)
							{
								base.Invoke(enableStart, 
								new object[]
								{
									true
								});
							}
							return "停止";
						}
						pageResult = this.CaijiBingLv(dp_id, firstPage, ref state, domain, type, dpid, sortValue, caiji_dp_id);
						if (pageResult == "停止")
						{
							if (base.IsHandleCreated)
							{
								base.Invoke(setShopState, 
								new object[]
								{
									int.Parse(firstPage),
									2,
									suoyin
								});
							}
							return "停止";
						}
						if (state == "1")
						{
							if (base.IsHandleCreated)
							{
								base.Invoke(setShopState, 
								new object[]
								{
									int.Parse(firstPage),
									1,
									suoyin
								});
							}
							if (suoyin + 1 == this.lv_wangwanghao.Items.Count)
							{
								if (base.IsHandleCreated)
								{
									base.Invoke(enableStart, 
									new object[]
									{
										true
									});
								}
							}
							this.Clearjilu(caiji_dp_id);
							return "完成";
						}
						if (base.IsHandleCreated)
						{
							base.Invoke(setShopState, 
							new object[]
							{
								int.Parse(firstPage),
								1,
								suoyin
							});
						}
						if (suoyin + 1 == this.lv_wangwanghao.Items.Count && base.IsHandleCreated)
						{
							base.Invoke(enableStart, new object[] { true });
						}
					}
					else
					{
						int pageNo = int.Parse(firstPage);
						int lastPageNo = int.Parse(lastPage);
						for (;;)
						{
							if (base.IsHandleCreated)
							{
								base.Invoke(showPage, 
								new object[]
								{
									pageNo,
									0,
									suoyin,
									this.textBox3
								});
							}
							if (this.stop_state == "1")
							{
								if (base.IsHandleCreated)
								{
									base.Invoke(setShopState, 
									new object[]
									{
										pageNo,
										2,
										suoyin
									});
								}
								if (base.IsHandleCreated)
								{
									base.Invoke(enableStart, 
									new object[]
									{
										true
									});
								}
								return "停止";
							}
							pageResult = this.CaijiBingLv(dp_id, pageNo.ToString(), ref state, domain, type, dpid, sortValue, caiji_dp_id);
							if (pageResult == "停止")
							{
								if (base.IsHandleCreated)
								{
									base.Invoke(setShopState, 
									new object[]
									{
										pageNo,
										2,
										suoyin
									});
								}
								return "停止";
							}
							// The range ends either when the site reports the last page or when
							// pageNo reaches the requested last page, whichever comes first.
							if (state == "1" || pageNo == lastPageNo)
							{
								if (base.IsHandleCreated)
								{
									base.Invoke(setShopState, 
									new object[]
									{
										pageNo,
										1,
										suoyin
									});
								}
								if (suoyin + 1 == this.lv_wangwanghao.Items.Count)
								{
									if (base.IsHandleCreated)
									{
										base.Invoke(enableStart, 
										new object[]
										{
											true
										});
									}
								}
								this.Clearjilu(caiji_dp_id);
								return "完成";
							}
							if (base.IsHandleCreated)
							{
								base.Invoke(setShopState, 
								new object[]
								{
									pageNo,
									3,
									suoyin
								});
							}
							pageNo++;
						}
					}
				}
			}
			catch (Exception)
			{
				// After an error, Start is re-enabled only when the failing shop is the last row;
				// otherwise Th_Do simply moves on to the next row.
				if (suoyin + 1 == this.lv_wangwanghao.Items.Count && base.IsHandleCreated)
				{
					base.Invoke(new Fm_Caiji.Setbtn(this.btn_enable), new object[] { true });
				}
			}
			return result;
		}
		
		private void Clearjilu(string ecommerceWebSiteShopId)
		{
			try
			{
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// Worker thread body. For each row it resets list_Html, reads the shop link from column 1
		/// and restores the saved page numbers into the page boxes. Rows whose state column already
		/// reads "采集完成" are skipped; a stop or a "停止" result ends the whole run.
		/// </summary>
		private void Th_Do(string sortValue)
		{
			try
			{
				if (this.lv_wangwanghao.Items.Count > 0)
				{
					setyema setPage = new setyema(this.SetYeMa);
					GetCjState getShopState = new GetCjState(this.Getcj_state);
					Setbtn enableStart = new Setbtn(this.btn_enable);
					for (int i = 0; i < this.lv_wangwanghao.Items.Count; i++)
					{
						this.list_Html.Clear();
						GetDp_id getShopLink = new GetDp_id(this.getDpid);
						// Controls are read through Invoke because this method runs on a
						// background thread, not on the UI thread.
						string shopLink = base.Invoke(getShopLink, 
						new object[]
						{
							i
						}).ToString();
						if (!string.IsNullOrEmpty(IniHelper.GetValue("ye_ma1")))
						{
							if (base.IsHandleCreated)
							{
								base.Invoke(setPage, 
								new object[]
								{
									int.Parse(IniHelper.GetValue("ye_ma1")),
									this.textBox3
								});
							}
						}
						if (!string.IsNullOrEmpty(IniHelper.GetValue("ye_ma2")))
						{
							if (base.IsHandleCreated)
							{
								base.Invoke(setPage, 
								new object[]
								{
									int.Parse(IniHelper.GetValue("ye_ma2")),
									this.textBox4
								});
							}
						}
						if (this.stop_state == "1")
						{
							if (base.IsHandleCreated)
							{
								base.Invoke(enableStart, new object[] { true });
							}
							return;
						}
						string shopState = base.Invoke(getShopState, 
						new object[]
						{
							i
						}).ToString();
						if (shopState != "采集完成")
						{
							// The lock makes sure only one Th_CaijiUrl call runs at a time on this
							// form, even if Start is pressed again while a run is going.
							lock (this)
							{
								string result = this.Th_CaijiUrl(i, shopLink, sortValue);
								if (result == "停止")
								{
									if (base.IsHandleCreated)
									{
										base.Invoke(enableStart, 
										new object[]
										{
											true
										});
									}
									return;
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				if (base.IsHandleCreated)
				{
					base.Invoke(new Fm_Caiji.Setbtn(this.btn_enable), new object[] { true });
				}
				// Any error outside Th_CaijiUrl ends the run, re-enables Start and shows the
				// exception message.
				MessageBox.Show(ex.Message);
			}
		}
		
		public string Getcj_state(int suoyin)
		{
			// Column 2 of a shop row holds its collection state text, which SetLvState and
			// Caijiyema write.
			return this.lv_wangwanghao.Items[suoyin].SubItems[2].Text;
		}
		
		private void SetYeMa(int yema, Control c)
		{
			if (c is TextBox)
			{
				TextBox textBox = (TextBox)c;
				textBox.Text = yema.ToString();
			}
		}
		
		/// <summary>
		/// Writes the state text into column 2 of row suoyin, using the same type codes as
		/// SetLblState: 0 in progress, 1 done, 2 stopped, 3 page finished.
		/// </summary>
		private void SetLvState(int yema, int type, int suoyin)
		{
			if (type == 1)
			{
				this.lv_wangwanghao.Items[suoyin].SubItems[2].Text = "采集完成";
			}
			else if (type == 0)
			{
				this.lv_wangwanghao.Items[suoyin].SubItems[2].Text = "正在采集第" + yema.ToString() + "页";
			}
			else if (type == 2)
			{
				this.lv_wangwanghao.Items[suoyin].SubItems[2].Text = "采集停止";
			}
			else if (type == 3)
			{
				this.lv_wangwanghao.Items[suoyin].SubItems[2].Text = "已采集完" + yema.ToString() + "页";
			}
		}
		
		private void SetlblState(int yema, int type)
		{
		}
		
		/// <summary>
		/// Same state text as SetLvState, but also writes yema into the given page box, so that box
		/// shows the page being collected.
		/// </summary>
		private void Caijiyema(int yema, int type, int suoyin, Control c)
		{
			if (type == 1)
			{
				this.lv_wangwanghao.Items[suoyin].SubItems[2].Text = "采集完成";
			}
			else if (type == 0)
			{
				this.lv_wangwanghao.Items[suoyin].SubItems[2].Text = "正在采集第" + yema.ToString() + "页";
			}
			else if (type == 2)
			{
				this.lv_wangwanghao.Items[suoyin].SubItems[2].Text = "采集停止";
			}
			else if (type == 3)
			{
				this.lv_wangwanghao.Items[suoyin].SubItems[2].Text = "已采集完" + yema.ToString() + "页";
			}
			if (c is TextBox)
			{
				TextBox textBox = (TextBox)c;
				textBox.Text = yema.ToString();
			}
		}
		
		/// <summary>
		/// Column 1 of a shop row holds the shop link passed to Th_CaijiUrl.
		/// </summary>
		private string getDpid(int suoyin)
		{
			return this.lv_wangwanghao.Items[suoyin].SubItems[1].Text;
		}
		
		private void addListView(ListViewItem lv)
		{
			// The item text is its 1-based row number, so "1" scrolls to index 0 right after the
			// item is added.
			int index = Convert.ToInt32(lv.Text) - 1;
			this.lv_goodsinfo.Items.Add(lv);
			this.lv_goodsinfo.EnsureVisible(index);
		}
		
		private void addDpListView(ListViewItem lv)
		{
			int num = Convert.ToInt32(lv.Text) - 1;
		}
	}
}
