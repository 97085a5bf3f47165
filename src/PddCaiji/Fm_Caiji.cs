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
		
		public static string Goods_GET(string keyword, string yema)
		{
			string text = "";
			System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>();
			dictionary.Add("type", "pdd.ddk.goods.search");
			dictionary.Add("keyword", keyword.Replace("\\", "\\\\").Replace("\"", "\\\""));
			dictionary.Add("page", yema);
			if (common.Helper.GetValue("cb_brand") == "1")
			{
				dictionary.Add("is_brand_goods", true);
			}
			else
			{
				dictionary.Add("is_brand_goods", false);
			}
			string text2 = "";
			if (common.Helper.GetValue("cb_geren") == "1")
			{
				text2 += "1,";
			}
			if (common.Helper.GetValue("cb_qiye") == "1")
			{
				text2 += "2,";
			}
			if (common.Helper.GetValue("cb_qijiandian") == "1")
			{
				text2 += "3,";
			}
			if (common.Helper.GetValue("cb_zhuanmaidian") == "1")
			{
				text2 += "4,";
			}
			if (common.Helper.GetValue("cb_zhuanyingdian") == "1")
			{
				text2 += "5,";
			}
			if (common.Helper.GetValue("cb_putongdian") == "1")
			{
				text2 += "6,";
			}
			if (text2 != "")
			{
				text2 = "[" + text2.Substring(0, text2.Length - 1) + "]";
				dictionary.Add("merchant_type_list", text2);
			}
			string text3 = "";
			if (common.Helper.GetValue("tb_chengtuanjia1") != "" || common.Helper.GetValue("tb_chengtuanjia2") != "")
			{
				string text4 = "{\"range_id\":0,";
				if (common.Helper.GetValue("tb_chengtuanjia1") != "")
				{
					text4 = text4 + "\"range_from\":" + Convert.ToInt32(Convert.ToDouble(common.Helper.GetValue("tb_chengtuanjia1")) * 100) + ",";
				}
				if (common.Helper.GetValue("tb_chengtuanjia2") != "")
				{
					text4 = text4 + "\"range_to\":" + Convert.ToInt32(Convert.ToDouble(common.Helper.GetValue("tb_chengtuanjia2")) * 100) + ",";
				}
				text4 = text4.Substring(0, text4.Length - 1) + "}";
				text3 = text3 + text4 + ",";
			}
			if (common.Helper.GetValue("txt_Cj_jiage1") != "" || common.Helper.GetValue("txt_Cj_jiage2") != "")
			{
				string text5 = "{\"range_id\":1,";
				if (common.Helper.GetValue("txt_Cj_jiage1") != "")
				{
					text5 = text5 + "\"range_from\":" + Convert.ToInt32(Convert.ToDouble(common.Helper.GetValue("txt_Cj_jiage1")) * 100) + ",";
				}
				if (common.Helper.GetValue("txt_Cj_jiage2") != "")
				{
					text5 = text5 + "\"range_to\":" + Convert.ToInt32(Convert.ToDouble(common.Helper.GetValue("txt_Cj_jiage2")) * 100) + ",";
				}
				text5 = text5.Substring(0, text5.Length - 1) + "}";
				text3 = text3 + text5 + ",";
			}
			if (common.Helper.GetValue("tb_start_tk_rate") != "" || common.Helper.GetValue("tb_end_tk_rate") != "")
			{
				string text6 = "{\"range_id\":2,";
				if (common.Helper.GetValue("tb_start_tk_rate") != "")
				{
					text6 = text6 + "\"range_from\":" + Convert.ToInt32(common.Helper.GetValue("tb_start_tk_rate")) * 10 + ",";
				}
				if (common.Helper.GetValue("tb_end_tk_rate") != "")
				{
					text6 = text6 + "\"range_to\":" + Convert.ToInt32(common.Helper.GetValue("tb_end_tk_rate")) * 10 + ",";
				}
				text6 = text6.Substring(0, text6.Length - 1) + "}";
				text3 = text3 + text6 + ",";
			}
			if (common.Helper.GetValue("tb_coupon_amount") != "" || common.Helper.GetValue("tb_coupon_amount2") != "")
			{
				string text7 = "{\"range_id\":3,";
				if (common.Helper.GetValue("tb_coupon_amount") != "")
				{
					text7 = text7 + "\"range_from\":" + Convert.ToInt32(common.Helper.GetValue("tb_coupon_amount")) * 100 + ",";
				}
				if (common.Helper.GetValue("tb_coupon_amount2") != "")
				{
					text7 = text7 + "\"range_to\":" + Convert.ToInt32(common.Helper.GetValue("tb_coupon_amount2")) * 100 + ",";
				}
				text7 = text7.Substring(0, text7.Length - 1) + "}";
				text3 = text3 + text7 + ",";
			}
			if (common.Helper.GetValue("txt_xL1") != "" || common.Helper.GetValue("txt_xL2") != "")
			{
				string text8 = "{\"range_id\":5,";
				if (common.Helper.GetValue("txt_xL1") != "")
				{
					text8 = text8 + "\"range_from\":" + common.Helper.GetValue("txt_xL1") + ",";
				}
				if (common.Helper.GetValue("txt_xL2") != "")
				{
					text8 = text8 + "\"range_to\":" + common.Helper.GetValue("txt_xL2") + ",";
				}
				text8 = text8.Substring(0, text8.Length - 1) + "}";
				text3 = text3 + text8 + ",";
			}
			if (common.Helper.GetValue("tb_yongjin1") != "" || common.Helper.GetValue("tb_yongjin2") != "")
			{
				string text9 = "{\"range_id\":6,";
				if (common.Helper.GetValue("tb_yongjin1") != "")
				{
					text9 = text9 + "\"range_from\":" + Convert.ToInt32(common.Helper.GetValue("tb_yongjin1")) * 100 + ",";
				}
				if (common.Helper.GetValue("tb_yongjin2") != "")
				{
					text9 = text9 + "\"range_to\":" + Convert.ToInt32(common.Helper.GetValue("tb_yongjin2")) * 100 + ",";
				}
				text9 = text9.Substring(0, text9.Length - 1) + "}";
				text3 = text3 + text9 + ",";
			}
			if (text3 != "")
			{
				text3 = "[" + text3.Substring(0, text3.Length - 1) + "]";
				text3 = text3.Replace("\"", "\\\"");
				dictionary.Add("range_list", text3);
			}
			dictionary.Add("sort_type", Convert.ToInt32(common.Helper.GetValue("sort")));
			if (common.Helper.GetValue("cb_has_coupon") == "1")
			{
				dictionary.Add("with_coupon", true);
			}
			else
			{
				dictionary.Add("with_coupon", false);
			}
			return PddCaiji.Fm_Caiji.common_api_pddByToken(dictionary, 1, "", "");
		}
		
		public static string common_api_pddByToken(System.Collections.Generic.Dictionary<string, object> dic_para, int type, string urlbianma, string token)
		{
			string text = "";
			string text2 = "http://gw-api.pinduoduo.com/api/router";
			System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>();
			string timeStamp = PddCaiji.Fm_Caiji.GetTimeStamp();
			dictionary.Add("timestamp", timeStamp);
			dictionary.Add("client_id", PddCaiji.Fm_Caiji.client_id);
			dictionary.Add("data_type", "JSON");
			if (dic_para.Count > 0)
			{
				foreach (string key in dic_para.Keys)
				{
					if (!dictionary.ContainsKey(key))
					{
						dictionary.Add(key, dic_para[key].ToString());
					}
				}
			}
			string text3 = "";
			string value = PddCaiji.Fm_Caiji.Make_sign(dictionary, ref text3, urlbianma);
			dictionary.Add("sign", value);
			string text4 = "";
			if (type == 1)
			{
				text4 = PddCaiji.Fm_Caiji.Post_Json(text2, dictionary);
			}
			else if (type == 2)
			{
				text4 = PddCaiji.Fm_Caiji.Post_Json(text2, dictionary);
			}
			return text4;
		}
		
		public static string Post_Json(string url, System.Collections.Generic.Dictionary<string, object> dic)
		{
			string result = "";
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
			httpWebRequest.Method = "POST";
			httpWebRequest.ContentType = "application/json";
			StringBuilder stringBuilder = new StringBuilder();
			string text = "{";
			foreach (KeyValuePair<string, object> keyValuePair in dic)
			{
				if (keyValuePair.Value.ToString().IndexOf("[") == 0)
				{
					text += string.Concat(new object[]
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
					text += string.Concat(new object[]
					{
						"\"",
						keyValuePair.Key,
						"\":\"",
						keyValuePair.Value,
						"\","
					});
				}
			}
			text = text.TrimEnd(new char[]
			{
				','
			});
			text += "}";
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			httpWebRequest.ContentLength = (long)bytes.Length;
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
		
		public static string Make_sign(System.Collections.Generic.Dictionary<string, object> dic, ref string sign_str, string urlbianma)
		{
			System.Collections.Generic.List<string> list = PddCaiji.Fm_Caiji.GetlistByDic(dic, urlbianma);
			string text = "";
			if (list.Count > 0)
			{
				list.Sort();
				foreach (string text2 in list)
				{
					string[] array = PddCaiji.Fm_Caiji.splitSpecial(text2, PddCaiji.Fm_Caiji.split_str1, false);
					text = text + array[0].ToString() + array[1].ToString();
				}
			}
			text = PddCaiji.Fm_Caiji.client_secret + text + PddCaiji.Fm_Caiji.client_secret;
			sign_str = text;
			return PddCaiji.Fm_Caiji.SysMd5(text).ToUpper();
		}
		
		public static string SysMd5(string str)
		{
			return FormsAuthentication.HashPasswordForStoringInConfigFile(str, "MD5");
		}
		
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
		
		private static System.Collections.Generic.List<string> GetlistByDic(System.Collections.Generic.Dictionary<string, object> dic, string urlbianma)
		{
			System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
			foreach (string text in dic.Keys)
			{
				if (urlbianma == "1")
				{
					list.Add(text + PddCaiji.Fm_Caiji.split_str1 + System.Web.HttpUtility.UrlEncode(dic[text].ToString(), Encoding.UTF8).Replace("\\", ""));
				}
				else
				{
					list.Add(text + PddCaiji.Fm_Caiji.split_str1 + dic[text].ToString().Replace("\\", ""));
				}
			}
			return list;
		}
		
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
		
		public static string GetTimeStamp()
		{
			return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
		}
		
		public static int GetTimeStamp(DateTime dt)
		{
			DateTime d = new DateTime(1970, 1, 1, 8, 0, 0);
			return Convert.ToInt32((dt - d).TotalSeconds);
		}
		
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
						if (this.count_num < 100 && this.count_num > 0)
						{
							common.Helper.GetFuwuqiNum(this.count_num);
						}
						else if (this.count_num > 100 && this.count_num < 500)
						{
							int num = this.count_num;
							for (;;)
							{
								num -= 100;
								if (num < 100)
								{
									break;
								}
							}
							if (num > 0)
							{
								common.Helper.GetFuwuqiNum(num);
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
		
		private string Th_CaijiUrl(int suoyin, string dp_id, string sortValue)
		{
			string text = "";
			string text2 = "";
			string text3 = "";
			string caiji_dp_id = "";
			this.zd_num = 0;
			try
			{
				Fm_Caiji.setyema method = new Fm_Caiji.setyema(this.SetYeMa);
				Fm_Caiji.SetLv_State method2 = new Fm_Caiji.SetLv_State(this.SetLvState);
				Fm_Caiji.Setbtn method3 = new Fm_Caiji.Setbtn(this.btn_enable);
				Fm_Caiji.Caijiyma method4 = new Fm_Caiji.Caijiyma(this.Caijiyema);
				string type = "";
				string dpid = "";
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
				string text4 = "";
				string dominStr = common.Helper.GetDominStr(dp_id, token, cookie, type, ref dpid);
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
							text4 = dominStr;
						}
					}
				}
				else
				{
					text4 = dominStr;
				}
				if (this.rb_all.Checked)
				{
					int i = 1;
					if (base.IsHandleCreated)
					{
						base.Invoke(method3, 
						new object[]
						{
							false
						});
					}
					for (;;)
					{
						if (base.IsHandleCreated)
						{
							base.Invoke(method4, 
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
								base.Invoke(method2, 
								new object[]
								{
									i,
									2,
									suoyin
								});
							}
							return "停止";
						}
						text3 = this.CaijiBingLv(dp_id, i.ToString(), ref text2, text4, type, dpid, sortValue, caiji_dp_id);
						if (text3 == "停止")
						{
							if (base.IsHandleCreated)
							{
								base.Invoke(method2, 
								new object[]
								{
									i,
									2,
									suoyin
								});
							}
							return "停止";
						}
						if (text2 == "1")
						{
							if (base.IsHandleCreated)
							{
								base.Invoke(method2, 
								new object[]
								{
									i,
									1,
									suoyin
								});
							}
							if (suoyin + 1 == this.lv_wangwanghao.Items.Count)
							{
								if (base.IsHandleCreated)
								{
									base.Invoke(method3, 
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
							base.Invoke(method2, 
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
						base.Invoke(method3, 
						new object[]
						{
							false
						});
					}
					string text5 = this.textBox3.Text.Trim(new char[]
					{
						' '
					});
					string text6 = this.textBox4.Text.Trim(new char[]
					{
						' '
					});
					if (string.IsNullOrEmpty(text5) || string.IsNullOrEmpty(text6))
					{
						MessageBox.Show("两个页数都不能为空");
						if (base.IsHandleCreated)
						{
							base.Invoke(method3, 
							new object[]
							{
								true
							});
						}
						return "停止";
					}
					if (int.Parse(text5) > int.Parse(text6))
					{
						MessageBox.Show("左侧页数不能大于右侧页数，请修改");
						if (base.IsHandleCreated)
						{
							base.Invoke(method3, 
							new object[]
							{
								true
							});
						}
						return "停止";
					}
					if (text5 == text6)
					{
						if (this.stop_state == "1")
						{
							if (base.IsHandleCreated)
							{
								base.Invoke(method2, 
								new object[]
								{
									int.Parse(text5),
									2,
									suoyin
								});
							}
							if (base.IsHandleCreated)
							{
								base.Invoke(method3, 
								new object[]
								{
									true
								});
							}
							return "停止";
						}
						text3 = this.CaijiBingLv(dp_id, text5.ToString(), ref text2, text4, type, dpid, sortValue, caiji_dp_id);
						if (text3 == "停止")
						{
							if (base.IsHandleCreated)
							{
								base.Invoke(method2, 
								new object[]
								{
									int.Parse(text5),
									2,
									suoyin
								});
							}
							return "停止";
						}
						if (text2 == "1")
						{
							if (base.IsHandleCreated)
							{
								base.Invoke(method2, 
								new object[]
								{
									int.Parse(text5),
									1,
									suoyin
								});
							}
							if (suoyin + 1 == this.lv_wangwanghao.Items.Count)
							{
								if (base.IsHandleCreated)
								{
									base.Invoke(method3, 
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
							base.Invoke(method2, 
							new object[]
							{
								int.Parse(text5),
								1,
								suoyin
							});
						}
						if (suoyin + 1 == this.lv_wangwanghao.Items.Count && base.IsHandleCreated)
						{
							base.Invoke(method3, new object[] { true });
						}
					}
					else
					{
						int num = int.Parse(text5);
						int num2 = int.Parse(text6);
						for (;;)
						{
							if (base.IsHandleCreated)
							{
								base.Invoke(method4, 
								new object[]
								{
									num,
									0,
									suoyin,
									this.textBox3
								});
							}
							if (this.stop_state == "1")
							{
								if (base.IsHandleCreated)
								{
									base.Invoke(method2, 
									new object[]
									{
										num,
										2,
										suoyin
									});
								}
								if (base.IsHandleCreated)
								{
									base.Invoke(method3, 
									new object[]
									{
										true
									});
								}
								return "停止";
							}
							text3 = this.CaijiBingLv(dp_id, num.ToString(), ref text2, text4, type, dpid, sortValue, caiji_dp_id);
							if (text3 == "停止")
							{
								if (base.IsHandleCreated)
								{
									base.Invoke(method2, 
									new object[]
									{
										num,
										2,
										suoyin
									});
								}
								return "停止";
							}
							if (text2 == "1" || num == num2)
							{
								if (base.IsHandleCreated)
								{
									base.Invoke(method2, 
									new object[]
									{
										num,
										1,
										suoyin
									});
								}
								if (suoyin + 1 == this.lv_wangwanghao.Items.Count)
								{
									if (base.IsHandleCreated)
									{
										base.Invoke(method3, 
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
								base.Invoke(method2, 
								new object[]
								{
									num,
									3,
									suoyin
								});
							}
							num++;
						}
					}
				}
			}
			catch (Exception)
			{
				if (suoyin + 1 == this.lv_wangwanghao.Items.Count && base.IsHandleCreated)
				{
					base.Invoke(new Fm_Caiji.Setbtn(this.btn_enable), new object[] { true });
				}
			}
			return text;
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
		
		private void Th_Do(string sortValue)
		{
			try
			{
				if (this.lv_wangwanghao.Items.Count > 0)
				{
					Fm_Caiji.setyema method = new Fm_Caiji.setyema(this.SetYeMa);
					Fm_Caiji.GetCjState method2 = new Fm_Caiji.GetCjState(this.Getcj_state);
					Fm_Caiji.Setbtn method3 = new Fm_Caiji.Setbtn(this.btn_enable);
					for (int i = 0; i < this.lv_wangwanghao.Items.Count; i++)
					{
						this.list_Html.Clear();
						Fm_Caiji.GetDp_id method4 = new Fm_Caiji.GetDp_id(this.getDpid);
						string key = base.Invoke(method4, 
						new object[]
						{
							i
						}).ToString();
						if (!string.IsNullOrEmpty(IniHelper.GetValue("ye_ma1")))
						{
							if (base.IsHandleCreated)
							{
								base.Invoke(method, 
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
								base.Invoke(method, 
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
								base.Invoke(method3, new object[] { true });
							}
							return;
						}
						string text = base.Invoke(method2, 
						new object[]
						{
							i
						}).ToString();
						if (text != "采集完成")
						{
							lock (this)
							{
								string text2 = this.Th_CaijiUrl(i, key, sortValue);
								if (text2 == "停止")
								{
									if (base.IsHandleCreated)
									{
										base.Invoke(method3, 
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
				MessageBox.Show(ex.Message);
			}
		}
		
		public string Getcj_state(int suoyin)
		{
			string result = "";
			result = this.lv_wangwanghao.Items[suoyin].SubItems[2].Text;
			return result;
		}
		
		private void SetYeMa(int yema, Control c)
		{
			if (c is TextBox)
			{
				TextBox textBox = (TextBox)c;
				textBox.Text = yema.ToString();
			}
		}
		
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
		
		private string getDpid(int suoyin)
		{
			return this.lv_wangwanghao.Items[suoyin].SubItems[1].Text;
		}
		
		private void addListView(ListViewItem lv)
		{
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
