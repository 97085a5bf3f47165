/*
 * Part of the Fm_Caiji form: CaijiBingLv fetches one page of a shop's product list from a
 * supply-site endpoint, cuts product rows out of the returned HTML and passes each kept item to
 * addListView, while the other handlers edit, filter, export and copy the goods list and manage
 * the separate account list. Collection state lives in form fields: list_zd_id de-duplicates goods
 * IDs across calls, count_num numbers rows and drives the trial and redial checks, zd_num counts
 * kept items toward txt_DpDaoNum, and TotalNum counts them toward txt_TotalDaoNum. CaijiBingLv
 * reports back through its ref state argument and its return value, where "停止" asks the caller to
 * halt. Most menu and button handlers act only when Program.args_list[2] is "0" and do nothing
 * when args_list is empty. Fm_Caiji_Load reads the rest of args_list and restores saved settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using LitJson;
using PddCaiji.common;
using TbTmCaiji.Model;

namespace PddCaiji
{
    public partial class Fm_Caiji : Form
    {
        #region 采集产品
        /// <summary>
        /// 采集产品
        /// </summary>
        private string CaijiBingLv(string dp_name,string yema,ref string state,string domain_s,string source_s,string dpName_s,string sortValue,string ecommerceWebSiteShopId)
        {
            // result holds the raw text of the last response and is also the normal return value,
            // so a run that ends without a stop hands back server text rather than "停止".
            string result = "";
            try
            {
                string product_info = "";

                string token = "";
                string cookie = "";

                // The saved token and cookie are tried first; a fresh pair is requested only when
                // either one is empty.
                token = Helper.GetValue("zndz_token");
                cookie = Helper.GetValue("cookie_zndz");

                if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(cookie))
                {
                    // The combined value is expected as token----cookie; if it lacks the "----"
                    // separator, both keep what was read from settings, possibly empty, and the
                    // requests go out with them.
                    string token_ck = Helper.GetTokenAndCookie("4");
                    if (!string.IsNullOrEmpty(token_ck))
                    {
                        if (token_ck.Contains("----"))
                        {
                            token = Helper.splitSpecial(token_ck, "----", true)[0];
                            cookie = Helper.splitSpecial(token_ck, "----", true)[1];

                        }
                    }
                }

                // list holds only items new to this call; list_zd_id is a form field, so IDs seen
                // in earlier calls are skipped here too.
                List<ms_model> list = new List<ms_model>();

                // Up to 20 attempts at the same page number yema. The loop stops at the first
                // attempt that yields a new item, so a failed request, a non-success result or a
                // page whose IDs are all in list_zd_id already makes it try again.
                for (int i = 0; i < 20; i++)
                {
                    string post_url = "http://ware.124zhe.com/supply/supply/fetchShopProductList";
                    string post_data = "";

                    // domain and seller are URL-encoded because they can hold non-ASCII text;
                    // source, sortValue and yema are inserted as given.
                    post_data = "keyword=&onlineTimeLimit=&domain=" + HttpUtility.UrlEncode(domain_s) + "&source=" + source_s + "&categoryId=0&sortValue=" + sortValue + "&pageSpan=1&seller=" + HttpUtility.UrlEncode(dpName_s) + "&minPrice=&maxPrice=&isFastMode=0&pageNo=" + yema + "&postPrroductTotal=" + "1126" + "&pageSize=24";

                    Dictionary<string, string> header_dic = new Dictionary<string, string>();
                    // The token travels in the X-CSRF-Token header, and the cookie is passed to
                    // HttpPost separately; both come from the step above.
                    header_dic.Add("X-CSRF-Token", token);
                    header_dic.Add("X-Requested-With", "XMLHttpRequest");
                    header_dic.Add("Origin", "http://ware.124zhe.com");

                    // result is overwritten on each attempt, so after the loop it holds only the
                    // last response.
                    result = HttpHelper.HttpPost(post_url, post_data, "", cookie, "http://ware.124zhe.com/supply/supply/shop", "", header_dic);
                    try
                    {
                        // Any failure from here on, such as non-JSON text or a missing key, is
                        // swallowed by the empty catch, and the attempt counts as empty.
                        JsonData dataJson_dp = JsonMapper.ToObject(result);
                        // Only a "result" value of "success" is parsed; any other value leaves the
                        // attempt empty and the loop tries again.
                        if (dataJson_dp["result"].ToString() == "success")
                        {
                            product_info = dataJson_dp["productListHmtl"].ToString();


                            // Removing CR, LF and tab leaves the HTML on one line, so the start
                            // and end markers used below match however the server formats it.
                            product_info = product_info.Replace("\r", "").Replace("\n", "").Replace("\t", "");
                            if (!string.IsNullOrEmpty(product_info))
                            {

                                // Only the first J_productItemTbody block is used; each <tr>
                                // inside it is one product row.
                                product_info = Helper.GetZhongjianStr(product_info, "<tbody class=\"J_productItemTbody\">", "</tbody>", "", "", 1, 1);

                                // A null or empty row list leaves this attempt with no items.
                                List<string> plist_entity = Helper.str_FindStr(product_info, "<tr>", "</tr>", 0, true, false, false, "", "", "", "");
                                if (plist_entity != null && plist_entity.Count > 0)
                                {
                                    for (int i_shop = 0; i_shop < plist_entity.Count; i_shop++)
                                    {
                                        ms_model goodsModel = new ms_model();

                                        // Each field is the text between a start marker and the
                                        // next end marker in the row. The price is the text after
                                        // the ￥ sign up to the next tag, kept as a string until it
                                        // is displayed.
                                        goodsModel.title = Helper.GetZhongjianStr(plist_entity[i_shop], "<div class=\"fc-blue\">", "</div>", "", "", 1, 1);
                                        goodsModel.goods_id = Helper.GetZhongjianStr(plist_entity[i_shop], "商品ID：", "<", "", "", 1, 1);
                                        goodsModel.price= Helper.GetZhongjianStr(plist_entity[i_shop], "￥", "<", "", "", 1, 1);

                                        // A row whose ID is empty or already in list_zd_id is
                                        // dropped. The ID is recorded as soon as the row is kept,
                                        // so a second copy later on the same page is dropped too.
                                        if (!list_zd_id.Contains(goodsModel.goods_id)&&!string.IsNullOrEmpty(goodsModel.goods_id))
                                        {
                                            list_zd_id.Add(goodsModel.goods_id);
                                            list.Add(goodsModel);
                                        }
                                    }

                                }

                            }

                        }
                    }
                    catch (Exception)
                    {
                    }

                    // Breaking on the first non-empty result means a good page is fetched once,
                    // not 20 times.
                    if (list != null && list.Count > 0)
                    {
                        break;
                    }
                }

                if (list.Count > 0)
                {
                    // Each kept item goes through the stop check, the trial limit and the optional
                    // redial, then one of three output paths.
                    for (int i_1 = 0; i_1 < list.Count; i_1++)
                    {
                        // stop_state is checked once per item, so a stop request takes effect
                        // before the next item, not in the middle of one.
                        if (this.stop_state == "1")
                        {
                            return "停止";
                        }

                        // In trial mode the limit of 30 is checked against both the server count
                        // from Helper.GetFuwuqiNum(0) and the local count_num; either one reaching
                        // 30 ends the run.
                        if (Program.sy_state == "1")
                        {
                            int fuwuqi_num = Helper.GetFuwuqiNum(0);

                            if (fuwuqi_num >= 30 || count_num >= 30)
                            {
                                MessageBox.Show("试用版只能采集30个宝贝，如需无限采集请升级为至尊版");

                                return "停止";
                            }
                        }

                        if (this.cb_zdBh.Checked)
                        {
                            string geshu_s = this.txt_geshu.Text.Trim(' ');
                            // An empty count box becomes 0, which turns redialing off. Non-numeric
                            // text throws, and the outer catch turns that into "停止".
                            int geshu = Convert.ToInt32(string.IsNullOrEmpty(geshu_s) ? "0" : geshu_s);

                            // Example with geshu 300: when count_num is 300, 600 and so on,
                            // Duankai and BoHao run before the next item is handled. A count_num
                            // of 0 is excluded, so nothing happens before the first item.
                            if (geshu > 0 && count_num % geshu == 0 && count_num != 0)
                            {
                                Duankai();
                                BoHao();

                                // The 5 second wait comes after the redial and before the current
                                // item is added.
                                Thread.Sleep(5000);
                            }
                        }
                
                        // Columns are row number, title, price, an empty column, then the item
                        // link. The number is count_num + 1 because count_num is raised only after
                        // the item is kept.
                        ListViewItem lvitem = new ListViewItem();
                        lvitem.Text = (count_num + 1).ToString();
                        lvitem.SubItems.Add(list[i_1].title);
                        lvitem.SubItems.Add(Convert.ToDouble(list[i_1].price).ToString());
                        lvitem.SubItems.Add("");
                        lvitem.SubItems.Add("https://item.taobao.com/item.htm?id=" + list[i_1].goods_id);
                        // With cb_SaveTxt on, links go to a text file instead of the list view,
                        // and no counter changes on this path.
                        if (Helper.GetValue("cb_SaveTxt") == "1")
                        {
                            string txtpath = Application.StartupPath + "\\导出文件\\商品链接保存到本地.txt";

                            // The folder and an empty file are created only when the file is
                            // missing; Dispose closes the new file's handle before Write_txt uses
                            // the path.
                            if (!System.IO.File.Exists(txtpath))
                            {
                                System.IO.Directory.CreateDirectory(Application.StartupPath + "\\导出文件");
                                System.IO.File.Create(txtpath).Dispose();
                            }

                            // Each link is written followed by CRLF through Helper.Write_txt.
                            Helper.Write_txt(txtpath, "https://item.taobao.com/item.htm?id=" + list[i_1].goods_id + "\r\n", 1);
                        }
                        else
                        {
                            // With cb_OnlyCaiji on, PanDuanYunFei filters the items: BaoYouType
                            // "2" keeps those for which it returns true, and any other value keeps
                            // those for which it returns false.
                            if (Helper.GetValue("cb_OnlyCaiji") == "1")
                            {
                                if (Helper.GetValue("BaoYouType") == "2")
                                {
                                    if (Helper.PanDuanYunFei(list[i_1].goods_id))
                                    {
                                        // Invoke runs addListView on the form's UI thread. It is
                                        // skipped when the window handle does not exist yet, but
                                        // the counters below still advance.
                                        addLv d = new addLv(addListView);
                                        if (this.IsHandleCreated)
                                            this.Invoke(d, new object[] { lvitem });

                                        zd_num = zd_num + 1;
                                        if (!string.IsNullOrEmpty(Helper.GetValue("txt_DpDaoNum")))
                                        {
                                            try
                                            {
                                                // Example with txt_DpDaoNum 50: the 50th kept item
                                                // sets state to "1", resets zd_num and returns "",
                                                // so the rest of list is not processed. A value that
                                                // does not parse is ignored by the catch.
                                                if (zd_num == Convert.ToInt32(Helper.GetValue("txt_DpDaoNum")))
                                                {
                                                    state = "1";
                                                    zd_num = 0;

                                                    count_num = count_num + 1;
                                                    TotalNum = TotalNum + 1;

                                                    // This return comes before the TotalNum limit check,
                                                    // so an item that reaches both limits at once ends
                                                    // here with "" and TotalNum keeps its value.
                                                    return "";
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }


                                        // The item is counted only after it is shown, so count_num
                                        // and TotalNum count kept items, not rows fetched.
                                        count_num = count_num + 1;
                                        TotalNum = TotalNum + 1;

                                        try
                                        {
                                            // Reaching txt_TotalDaoNum resets zd_num and TotalNum
                                            // and returns "停止" so the whole run ends. An empty or
                                            // non-numeric setting makes Convert throw, the catch
                                            // swallows it, and no total limit applies.
                                            if (TotalNum == Convert.ToInt32(Helper.GetValue("txt_TotalDaoNum")))
                                            {
                                                state = "1";
                                                zd_num = 0;

                                                TotalNum = 0;

                                                return "停止";
                                            }
                                        }
                                        catch (Exception)
                                        {
                                        }


                                    }
                                }
                                else
                                {
                                    // Same bookkeeping as the branch above, with the PanDuanYunFei
                                    // test reversed.
                                    if (!Helper.PanDuanYunFei(list[i_1].goods_id))
                                    {
                                        addLv d = new addLv(addListView);
                                        if (this.IsHandleCreated)
                                            this.Invoke(d, new object[] { lvitem });

                                        zd_num = zd_num + 1;
                                        if (!string.IsNullOrEmpty(Helper.GetValue("txt_DpDaoNum")))
                                        {
                                            try
                                            {
                                                if (zd_num == Convert.ToInt32(Helper.GetValue("txt_DpDaoNum")))
                                                {
                                                    state = "1";
                                                    zd_num = 0;
                                                    TotalNum = TotalNum + 1;
                                                    count_num++;
                                                    return "";
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                        count_num++;
                                        TotalNum = TotalNum + 1;
                                        try
                                        {
                                            if (TotalNum == Convert.ToInt32(Helper.GetValue("txt_TotalDaoNum")))
                                            {
                                                state = "1";
                                                zd_num = 0;
                                                TotalNum = 0;

                                                return "停止";
                                            }
                                        }
                                        catch (Exception)
                                        {
                                        }


                                    }

                                }

                            }
                            else
                            {
                                // With neither option on, every item is shown and counted, under
                                // the same txt_DpDaoNum and txt_TotalDaoNum limits as the filtered
                                // branches.
                                addLv d = new addLv(addListView);
                                if (this.IsHandleCreated)
                                    this.Invoke(d, new object[] { lvitem });

                                zd_num = zd_num + 1;
                                if (!string.IsNullOrEmpty(Helper.GetValue("txt_DpDaoNum")))
                                {
                                    try
                                    {
                                        if (zd_num == Convert.ToInt32(Helper.GetValue("txt_DpDaoNum")))
                                        {
                                            state = "1";
                                            zd_num = 0;
                                            count_num = count_num + 1;
                                            TotalNum = TotalNum + 1;

                                            return "";
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                count_num = count_num + 1;
                                TotalNum = TotalNum + 1;
                                try
                                {
                                    if (TotalNum == Convert.ToInt32(Helper.GetValue("txt_TotalDaoNum")))
                                    {
                                        state = "1";
                                        zd_num = 0;
                                        TotalNum = 0;

                                        return "停止";
                                    }
                                }
                                catch (Exception)
                                {
                                }

                            }
                        }
                        // In trial mode Helper.GetFuwuqiNum(10) is called whenever count_num is a
                        // nonzero multiple of 10 after the item is handled, for example after the
                        // 10th and 20th counted item.
                        if (Program.sy_state == "1")
                        {
                            if (count_num % 10 == 0 && count_num != 0)
                            {
                                Helper.GetFuwuqiNum(10);
                            }
                        }
                    }

                }
                else
                {
                    // No new item after all attempts: state becomes "1" and the last response text
                    // is returned.
                    state = "1";
                }
                return result;
            }
            catch (Exception)
            {


                // Any other exception, such as a count or price that does not parse, ends the run
                // with "停止".
                return "停止";

            }


        }
        #endregion

        /// <summary>
        /// Clears the account list. Like the other gated handlers, it does nothing when args_list
        /// is empty and shows the upgrade message when args_list[2] is not "0".
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    lv_wangwanghao.Items.Clear();
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");

                    return;
                }
            }
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    if (lv_wangwanghao.SelectedItems.Count > 0)
                    {
                        // Selected items are removed from last to first, so removing one does not
                        // shift the indexes of those still to be removed.
                        for (int i = lv_wangwanghao.SelectedItems.Count - 1; i >= 0; i--)
                        {

                            // Index is the item's position in the full list, not in the selection,
                            // which is what RemoveAt needs.
                            int index_j = lv_wangwanghao.SelectedItems[i].Index;

                            lv_wangwanghao.Items.RemoveAt(index_j);
                        }
                    }
                    // Renumbers the first column 1, 2, 3 and so on from each item's current
                    // position after the removals.
                    if (lv_wangwanghao.Items.Count > 0)
                    {
                        for (int i = 0; i < lv_wangwanghao.Items.Count; i++)
                        {

                            int index_j = lv_wangwanghao.Items[i].Index;

                            lv_wangwanghao.Items[i].Text = (index_j + 1).ToString();
                        }
                    }
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");

                    return;
                }
            }
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    // The add window is shown without blocking, and its addLvwwid delegate is
                    // wired to addLv_ww so it can add rows to this form's account list.
                    Fm_Addww fm_addww = new Fm_Addww();
                    fm_addww.addLvwwid = new Fm_Addww.AddLv_ww(addLv_ww);
                    fm_addww.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                    fm_addww.Show();
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");

                    return;
                }
            }
        }

        /// <summary>
        /// 添加listview
        /// </summary>
        /// <param name="wwid"></param>
        public void addLv_ww(string wwid)
        {
            // The new row's number is the list count plus one, and both branches give the same
            // result, for example "1" for an empty list and "4" after three rows. The status
            // column starts as "未执行".
            ListViewItem lvitem = new ListViewItem();
            if (lv_wangwanghao.Items.Count > 0)
            {
                lvitem.Text = (lv_wangwanghao.Items.Count + 1).ToString();
                lvitem.SubItems.Add(wwid);
                lvitem.SubItems.Add("未执行");
            }
            else
            {
                lvitem.Text = "1";
                lvitem.SubItems.Add(wwid);
                lvitem.SubItems.Add("未执行");
            }


            lv_wangwanghao.Items.Add(lvitem);

        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    // FilterIndex 1 selects the first filter, which matches every file.
                    OpenFileDialog dlg = new OpenFileDialog();
                    dlg.Filter = "文本文件|*.*|记事本|*.txt|所有文件|*.*";
                    dlg.RestoreDirectory = true;
                    dlg.FilterIndex = 1;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {

                        // The file is read with the system default code page. Replacing CRLF with
                        // LF and then every LF with CRLF unifies mixed endings, so "a\nb\r\nc"
                        // becomes "a\r\nb\r\nc" before splitting.
                        String file = dlg.FileName;
                        //读取记事本信息  
                        string userstr = System.IO.File.ReadAllText(file, System.Text.Encoding.Default).Replace("\r\n", "\n").Replace("\n", "\r\n");
                        if (!string.IsNullOrEmpty(userstr))
                        {
                            // Text without a line break is added as one account; otherwise
                            // splitSpecial cuts it at each CRLF, and each piece becomes a row
                            // through addLv_ww.
                            if (!userstr.Contains("\r\n"))
                            {
                                addLv_ww(userstr);
                            }
                            else
                            {
                                List<string> wwid_list = Helper.splitSpecial(userstr, "\r\n", true).ToList();

                                if (wwid_list.Count > 0)
                                {
                                    foreach (string item in wwid_list)
                                    {
                                        addLv_ww(item);

                                    }
                                }
                            }
                        }





                    }
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");

                    return;
                }
            }
        }

        private void textBox3_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key filtering for this input box is handed to Helper.txtInputNum, with the box
            // passed along.
            Helper.txtInputNum(e, textBox3);
        }

        private void textBox4_KeyPress(object sender, KeyPressEventArgs e)
        {
            Helper.txtInputNum(e, textBox4);
        }

        private void txt_jiage1_KeyPress(object sender, KeyPressEventArgs e)
        {
            Helper.txtInputNum(e, txt_jiage1);

        }

        private void txt_jiage2_KeyPress(object sender, KeyPressEventArgs e)
        {
            Helper.txtInputNum(e, txt_jiage2);
        }

        /// <summary>
        /// 通过价格筛选数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Shaixuan_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    string ji1 = txt_jiage1.Text.Trim(' ');
                    string ji2 = txt_jiage2.Text.Trim(' ');

                    // Only a minimum given: rows priced below it are removed, and a row exactly at
                    // the minimum stays.
                    if (!string.IsNullOrEmpty(ji1) && string.IsNullOrEmpty(ji2))
                    {
                        double min = Convert.ToDouble(ji1);

                        if (lv_goodsinfo.Items.Count > 0)
                        {
                            // Walking from the last row down keeps RemoveAt from shifting rows not
                            // yet visited.
                            for (int i = lv_goodsinfo.Items.Count - 1; i >= 0; i--)
                            {

                                int index_j = lv_goodsinfo.Items[i].Index;
                                // SubItems[2] is the price column filled when the row was
                                // collected. An empty cell counts as 0, so any minimum above 0
                                // removes that row.
                                string jiage_str = lv_goodsinfo.Items[i].SubItems[2].Text;

                                double jg = Convert.ToDouble(string.IsNullOrEmpty(jiage_str) ? "0" : jiage_str);

                                if (min > jg)
                                {
                                    lv_goodsinfo.Items.RemoveAt(index_j);
                                }
                            }
                        }

                        // After filtering, the remaining rows are renumbered from 1 by position.
                        if (lv_goodsinfo.Items.Count > 0)
                        {
                            for (int i = 0; i < lv_goodsinfo.Items.Count; i++)
                            {

                                int index_j = lv_goodsinfo.Items[i].Index;

                                lv_goodsinfo.Items[i].Text = (index_j + 1).ToString();
                            }
                        }
                    }
                    else if (string.IsNullOrEmpty(ji1) && !string.IsNullOrEmpty(ji2))
                    {
                        // Only a maximum given: rows priced above it are removed, and a row
                        // exactly at the maximum stays.
                        double max = Convert.ToDouble(ji2);
                        if (lv_goodsinfo.Items.Count > 0)
                        {
                            for (int i = lv_goodsinfo.Items.Count - 1; i >= 0; i--)
                            {

                                int index_j = lv_goodsinfo.Items[i].Index;
                                string jiage_str = lv_goodsinfo.Items[i].SubItems[2].Text;

                                double jg = Convert.ToDouble(string.IsNullOrEmpty(jiage_str) ? "0" : jiage_str);

                                if (max < jg)
                                {
                                    lv_goodsinfo.Items.RemoveAt(index_j);
                                }
                            }
                        }

                        if (lv_goodsinfo.Items.Count > 0)
                        {
                            for (int i = 0; i < lv_goodsinfo.Items.Count; i++)
                            {

                                int index_j = lv_goodsinfo.Items[i].Index;

                                lv_goodsinfo.Items[i].Text = (index_j + 1).ToString();
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(ji1) && !string.IsNullOrEmpty(ji2))
                    {
                        // Both bounds given: a row stays only when min <= price <= max. With 10
                        // and 20, prices 9.9 and 20.5 are removed and 10 and 20 stay. If min is
                        // above max, every row is removed.
                        double min = Convert.ToDouble(ji1);
                        double max = Convert.ToDouble(ji2);

                        if (lv_goodsinfo.Items.Count > 0)
                        {
                            for (int i = lv_goodsinfo.Items.Count - 1; i >= 0; i--)
                            {

                                int index_j = lv_goodsinfo.Items[i].Index;
                                string jiage_str = lv_goodsinfo.Items[i].SubItems[2].Text;

                                double jg = Convert.ToDouble(string.IsNullOrEmpty(jiage_str) ? "0" : jiage_str);

                                if (min > jg || max < jg)
                                {
                                    lv_goodsinfo.Items.RemoveAt(index_j);
                                }
                            }
                        }

                        if (lv_goodsinfo.Items.Count > 0)
                        {
                            for (int i = 0; i < lv_goodsinfo.Items.Count; i++)
                            {

                                int index_j = lv_goodsinfo.Items[i].Index;

                                lv_goodsinfo.Items[i].Text = (index_j + 1).ToString();
                            }
                        }
                    }
                    else
                    {
                        // Both boxes empty after trimming: a prompt is shown and nothing changes.
                        MessageBox.Show("请填写筛选的价格");
                    }
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");

                    return;
                }
            }

        }

        /// <summary>
        /// 标题替换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_tihuan_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    if (lv_goodsinfo.Items.Count > 0)
                    {
                        // The emptiness check uses the raw text, while matching and replacement
                        // use the text trimmed of spaces.
                        if (!string.IsNullOrEmpty(txt_oldtitle.Text))
                        {

                            // Every row is processed, selected or not. Each occurrence of the old
                            // text in the title column is replaced, and an empty new text deletes
                            // it.
                            for (int i = 0; i < lv_goodsinfo.Items.Count; i++)
                            {

                                int index_j = lv_goodsinfo.Items[i].Index;
                                string title_str = lv_goodsinfo.Items[index_j].SubItems[1].Text;

                                if (title_str.Contains(txt_oldtitle.Text.Trim(' ')))
                                {
                                    lv_goodsinfo.Items[index_j].SubItems[1].Text = title_str.Replace(txt_oldtitle.Text.Trim(' '), txt_newtitle.Text.Trim(' '));
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("请填写需要替换的标题");
                        }


                    }
                    else
                    {
                        MessageBox.Show("请选中需要替换的标题的行");
                    }
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");

                    return;
                }
            }
        }

        /// <summary>
        /// 根据过滤词过滤宝贝
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_guolv_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    //根据过滤词过滤宝贝
                    string matched = "";
                    // Keywords are one per line after the same CRLF unification as the import.
                    // Spaces are trimmed from the ends of the whole box, not from each line.
                    string guolv_str = txt_guolv.Text.Trim(' ').Replace("\r\n", "\n").Replace("\n", "\r\n");

                    List<string> key_list = new List<string>();

                    if (!string.IsNullOrEmpty(guolv_str))
                    {
                        if (guolv_str.Contains("\r\n"))
                            key_list = Helper.splitSpecial(guolv_str, "\r\n", true).ToList();
                        else
                            key_list.Add(guolv_str);

                        if (lv_goodsinfo.Items.Count > 0)
                        {

                            // Rows are walked from last to first so removals do not skip any; a
                            // row is removed if its title contains any keyword.
                            for (int i = lv_goodsinfo.Items.Count - 1; i >= 0; i--)
                            {
                                matched = "";
                                int index_j = lv_goodsinfo.Items[i].Index;
                                string goodstitle_strpdd = lv_goodsinfo.Items[i].SubItems[1].Text;

                                // matched is reset for each row, and the inner loop keeps scanning
                                // after a hit, which does not change the outcome.
                                for (int ii = key_list.Count - 1; ii >= 0; ii--)
                                {
                                    if (goodstitle_strpdd.Contains(key_list[ii]))
                                    {
                                        matched = "1";
                                    }
                                }

                                if (matched == "1")
                                {
                                    lv_goodsinfo.Items.RemoveAt(index_j);
                                }

                            }
                        }

                        // The remaining rows are renumbered from 1.
                        if (lv_goodsinfo.Items.Count > 0)
                        {
                            for (int i = 0; i < lv_goodsinfo.Items.Count; i++)
                            {

                                int index_j = lv_goodsinfo.Items[i].Index;

                                lv_goodsinfo.Items[i].Text = (index_j + 1).ToString();
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("请填写过滤的关键词");
                    }
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");

                    return;
                }
            }
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    //全选

                    if (lv_goodsinfo.Items.Count > 0)
                    {
                        // Selects every row of the goods list.
                        for (int i = 0; i < lv_goodsinfo.Items.Count; i++)
                        {

                            lv_goodsinfo.Items[i].Selected = true;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");

                    return;
                }
            }
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    //反选

                    if (lv_goodsinfo.Items.Count > 0)
                    {
                        // Flips the selection of each row, so selected rows become unselected and
                        // the others become selected.
                        for (int i = 0; i < lv_goodsinfo.Items.Count; i++)
                        {

                            if (lv_goodsinfo.Items[i].Selected)
                            {
                                lv_goodsinfo.Items[i].Selected = false;
                            }
                            else
                            {
                                lv_goodsinfo.Items[i].Selected = true;
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");

                    return;
                }
            }
        }

        /// <summary>
        /// 删除宝贝数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    //删除选中的
                    if (lv_goodsinfo.SelectedItems.Count > 0)
                    {
                        // Removes the selected rows from last to first, then renumbers the rows
                        // that remain from 1.
                        for (int i = lv_goodsinfo.SelectedItems.Count - 1; i >= 0; i--)
                        {

                            int index_j = lv_goodsinfo.SelectedItems[i].Index;

                            lv_goodsinfo.Items.RemoveAt(index_j);
                        }
                    }
                    if (lv_goodsinfo.Items.Count > 0)
                    {
                        for (int i = 0; i < lv_goodsinfo.Items.Count; i++)
                        {

                            int index_j = lv_goodsinfo.Items[i].Index;

                            lv_goodsinfo.Items[i].Text = (index_j + 1).ToString();
                        }
                    }
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");

                    return;
                }
            }
        }

        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    // count_num is reset together with the list, so the next collected item is
                    // numbered 1 again; the trial and redial checks that depend on count_num
                    // restart as well.
                    lv_goodsinfo.Items.Clear();
                    count_num = 0;
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");

                    return;
                }
            }
        }

        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    // Writes one item link per line, taken from SubItems[4], to the chosen file.
                    // Nothing is written when the list is empty.
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Filter = "txt Files(*.txt)|*.txt";
                    if (lv_goodsinfo.Items.Count > 0)
                    {
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            // The writer uses the system default code page and replaces any
                            // existing content, because append is false.
                            System.IO.StreamWriter sw = new System.IO.StreamWriter(sfd.FileName, false, System.Text.Encoding.Default);

                            string goodsstr = "";

                            for (int i = 0; i < lv_goodsinfo.Items.Count; i++)
                            {
                                int index_j = lv_goodsinfo.Items[i].Index;

                                goodsstr = goodsstr + lv_goodsinfo.Items[index_j].SubItems[4].Text + "\r\n";
                            }


                            sw.Write(goodsstr);
                            sw.Close();

                            System.Windows.Forms.MessageBox.Show("导入文件成功!");

                        }


                    }
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");

                    return;
                }
            }
        }

        private void toolStripMenuItem11_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    // Same export as the previous handler, but each line is link======title.
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Filter = "txt Files(*.txt)|*.txt";
                    if (lv_goodsinfo.Items.Count > 0)
                    {
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            System.IO.StreamWriter sw = new System.IO.StreamWriter(sfd.FileName, false, System.Text.Encoding.Default);

                            string goodsstr = "";

                            for (int i = 0; i < lv_goodsinfo.Items.Count; i++)
                            {
                                int index_j = lv_goodsinfo.Items[i].Index;

                                goodsstr = goodsstr + lv_goodsinfo.Items[index_j].SubItems[4].Text + "======" + lv_goodsinfo.Items[index_j].SubItems[1].Text + "\r\n";
                            }


                            sw.Write(goodsstr);
                            sw.Close();

                            System.Windows.Forms.MessageBox.Show("导入文件成功!");

                        }


                    }
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");

                    return;
                }
            }
        }

        private void toolStripMenuItem10_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    // Builds the same one-link-per-line text as the export and puts it on the
                    // clipboard instead of in a file.
                    if (lv_goodsinfo.Items.Count > 0)
                    {
                        string goodsstr = "";

                        for (int i = 0; i < lv_goodsinfo.Items.Count; i++)
                        {
                            int index_j = lv_goodsinfo.Items[i].Index;

                            goodsstr = goodsstr + lv_goodsinfo.Items[index_j].SubItems[4].Text + "\r\n";
                        }


                        Clipboard.SetDataObject(goodsstr);
                        MessageBox.Show("复制成功！");
                    }
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");

                    return;
                }
            }
        }

        private void toolStripMenuItem12_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    // Clipboard version of the link======title export.
                    if (lv_goodsinfo.Items.Count > 0)
                    {
                        string goodsstr = "";

                        for (int i = 0; i < lv_goodsinfo.Items.Count; i++)
                        {
                            int index_j = lv_goodsinfo.Items[i].Index;

                            goodsstr = goodsstr + lv_goodsinfo.Items[index_j].SubItems[4].Text + "======" + lv_goodsinfo.Items[index_j].SubItems[1].Text + "\r\n";
                        }


                        Clipboard.SetDataObject(goodsstr);
                        MessageBox.Show("复制成功！");
                    }
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");

                    return;
                }
            }
        }

        private void btn_JiaoCheng_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    // Opens a help page through Helper.Open_Moren_url, only for users whose
                    // args_list[2] is "0".
                    Helper.Open_Moren_url(@"http://data.norradex.com/singlePage.html?positionkey=155");
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");

                    return;
                }
            }
        }

        private void btn_zhicun_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                // Opens the upgrade page with args_list[1] as the itemid query value; unlike most
                // handlers, it has no args_list[2] check.
                Helper.Open_Moren_url("http://www.norradex.com/show.html?itemid=" + Program.args_list[1] + "");
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Re-enables the start button once a run has been marked stopped through stop_state
            // "1".
            if (stop_state == "1")
            {
                this.btn_Start.Enabled = true;

            }
        }

        private void Fm_Caiji_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the form calls Helper.KillProcessZishen.
            Helper.KillProcessZishen();
        }

        private void Fm_Caiji_Load(object sender, EventArgs e)
        {
            lbl_keyCaijijindu.Text = "";

            // An args_list of exactly 13 entries hides the help and upgrade buttons. The code
            // below reads args_list[2], [5], [6] and [9] without checking the count, so the list
            // needs at least ten entries when the form loads.
            if (Program.args_list.Count ==13)
            {
                this.btn_JiaoCheng.Visible = false;
                this.btn_zhicun.Visible = false;

            }
            if (Program.args_list[2] == "0" && Program.args_list[9] == "1")
            {
                this.btn_zhicun.Visible = false;
            }

            btn_zhicun.Text = "升级为钻石版";

            // args_list[5] and [6] are parsed as whole numbers into daoqi_time_ and fuwuqi_time_,
            // with empty strings read as 0; non-numeric text throws here.
            string daokai_str = Program.args_list[5];
            string fuwuqi_str = Program.args_list[6];

            if (string.IsNullOrEmpty(daokai_str))
            {
                daokai_str = "0";
            }
            if (string.IsNullOrEmpty(fuwuqi_str))
            {
                fuwuqi_str = "0";
            }

            this.daoqi_time_ = Convert.ToInt32(daokai_str);
            this.fuwuqi_time_ = Convert.ToInt32(fuwuqi_str);

            // Setting Parent to null detaches tabPage3 from tabControl2, so that tab is not shown.
            tabControl2.Controls["tabPage3"].Parent = null;
            LoadConnections();//宽带连接
            label7.Text = "提示：宝贝列表-右键-可进行删除、导出、复制全部宝贝链接等操作";
            label7.ForeColor = System.Drawing.Color.Red;
            // Saved values are restored from IniHelper only when they are non-empty; the count box
            // falls back to 300.
            if (!string.IsNullOrEmpty(IniHelper.GetValue("ZH")))
            {
                txt_zh.Text = IniHelper.GetValue("ZH");
            }
            if (!string.IsNullOrEmpty(IniHelper.GetValue("MiMa")))
            {
                txt_mima.Text = IniHelper.GetValue("MiMa");
            }
            if (!string.IsNullOrEmpty(IniHelper.GetValue("Cishu")))
            {
                txt_geshu.Text = IniHelper.GetValue("Cishu");
            }
            else
            {
                this.txt_geshu.Text = "300";
            }
            // The checkbox is restored from SyBh but stays disabled unless Program.yearVip is "1".
            // CaijiBingLv reads only Checked, so a box restored as checked still drives redialing
            // while it is disabled.
            if (IniHelper.GetValue("SyBh") == "1")
            {
                this.cb_zdBh.Checked = true;
            }
            //全自动换IP
            this.cb_zdBh.Enabled = false;
            if (Program.yearVip == "1")
            {
                this.cb_zdBh.Enabled = true;
            }
        }

        /// <summary>
        /// 手动拨号按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_bohao_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                // Settings are saved through SaveKdInfo("All") before the membership check, so
                // they are stored even for users who then see the upgrade message.
                SaveKdInfo("All");

                if (Program.yearVip == "1")
                {
                    try
                    {
                        // Duankai runs first, then a 2 second pause, then BoHao; an exception from
                        // any of these is reported as a failure message.
                        Duankai();
                        System.Threading.Thread.Sleep(2000);
                        BoHao();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("拨号失败");

                        return;
                    }
                }
                else
                {
                    MessageBox.Show("全自动换IP，此为至尊版-年费用户专享功能，如需使用请升级为至尊版-年费。");

                    return;
                }
            }
        }
    }
}
