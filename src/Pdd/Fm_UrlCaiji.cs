/*
 * Hosts an embedded Chromium browser where the user opens a product list page, then presses a grab
 * button to copy the listed items into the grid. Each grab button clears stop_state and
 * zhuaqu_state and calls a Th_* method. That method disables the navigation and list-editing
 * buttons and starts one background thread, stored in thr. The thread reads the main frame's HTML
 * once, cuts item blocks out with marker pairs through str_FindStr and Helper.GetZhongjianStr, and
 * passes each item through Invoke to Bing_dv, which appends a row on the UI thread. Grid rows can
 * then be filtered by price or keyword, retitled, checked and exported to text files, or written
 * to GoodUrls.txt with an ini flag. CookieVisitor collects the global cookie store after every
 * address change and frame load.
 */
using CefSharp;
using CefSharp.WinForms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using PddCaiji.common;
using TbTmCaiji.Model;

namespace Pdd
{
    public partial class Fm_UrlCaiji : Form
    {
        /// <summary>
        /// Bing_dv adds one for every row it appends, and btn_del_goods_Click resets it to 0.
        /// Single-row deletes and the filters do not change it, so it can differ from the current
        /// row count.
        /// </summary>
        public int count_jichu = 0;
        public static Dictionary<string, string> MyCookies = new Dictionary<string, string>();
        private Thread th;
        /// <summary>
        /// AddressChanged empties this string and visitor_SendCookie then appends "name=value; "
        /// for every cookie in the global store, from all domains. FrameLoadEnd visits append to it
        /// too without emptying it first.
        /// </summary>
        public string cookieStr = "";//当前网页链接cookie
        /// <summary>
        /// Holds the last address reported by AddressChanged. CaijiBingLv and zhuqu_1688Lm declare
        /// a local of the same name, which hides this field inside those methods.
        /// </summary>
        private string url = "";//起始加载的地址
        /// <summary>
        /// Bing_dv splits each incoming entry on this token into exactly three parts, in the order
        /// item address, title, price. So any worker that feeds Bing_dv must build its entries in
        /// that order.
        /// </summary>
        public static string split_str1 = "*M*-*FG2*";//用来隔开标题和链接，标题和链接放入dataGragview时看做一个整体
        public static string split_str2 = "*M*-*FG3*";//用来隔开标题和链接，标题和链接放入dataGragview时看做一个整体
        /// <summary>
        /// The worker sets it to "1" both on normal completion and in its catch block. timer1_Tick
        /// polls it every 3 s to hide the progress label, and every grab button resets it to ""
        /// first.
        /// </summary>
        private string zhuaqu_state = "";//抓取后的状态为1
        /// <summary>
        /// There is only one worker slot, and each Th_* method overwrites it. Pause, continue and
        /// stop therefore act on whichever grab thread was started last, and btn_stop_Click sets it
        /// back to null.
        /// </summary>
        private Thread thr = null;
        /// <summary>
        /// The worker loops read this before each row and return as soon as it is "1". Every grab
        /// button clears it, so a stop only affects the run in progress.
        /// </summary>
        private string stop_state = "";//暂停采集的状态
        //socket
        private Socket sSocket = null;
        private Socket serverSocket = null;
        private Thread th_socket = null;
        /// <summary>
        /// wait overwrites this static on every call, and then compares the clock against it.
        /// </summary>
        private static DateTime dt = DateTime.MinValue;
        public delegate void addtext(string str);//给进度条赋值
        public addtext adt;
        public delegate void jujiao();
        public jujiao jj;//用来让page聚焦
        /// <summary>
        /// timer4_Tick ends the process once fuwuqi_time_ has climbed to this value. The shown code
        /// never assigns it, so it stays 0 unless another part of the class sets it.
        /// </summary>
        private int daoqi_time_ = 0;
        /// <summary>
        /// timer4 adds one to this on every 1000 ms tick, so it counts the seconds the timer has
        /// been running. For example, with daoqi_time_ at 60 the process ends on roughly the
        /// sixtieth tick.
        /// </summary>
        private int fuwuqi_time_ = 0;
        /// <summary>
        /// FrameLoadEnd resets it, and visitor_SendCookie then fills it in the same "name=value; "
        /// form as cookieStr. On the 1688 alliance search page it is saved under the key "cookie",
        /// which zhuqu_1688Lm reads back as its request cookie.
        /// </summary>
        public string ltcook = "";
        [DllImport("http_Y.dll")]
        public static extern string HttpQq_Y(string url);
        /// <summary>
        /// Only the designer controls exist after this. webBrowser1 stays null until
        /// Fm_UrlCaiji_Load creates it, so nothing may touch the browser before Load has run.
        /// </summary>
        public Fm_UrlCaiji()
        {
            InitializeComponent();
        }
        #region//关闭当前窗口
        /// <summary>
        /// Ends the process through the same helper that FormClosed uses. The designer shown here
        /// does not wire it to any button.
        /// </summary>
        private void btn_cancle_Click(object sender, EventArgs e)
        {
            Helper.KillProcessZishen();
        }
        #endregion
        #region//窗体加载
        private void Fm_UrlCaiji_Load(object sender, EventArgs e)
        {
            // Clears the designer's placeholder text. The label stays empty until a grab sets its
            // text.
            lbl_jindu.Text = "";
            try
            {
                // Exactly ten start-up arguments hide the tutorial link. Any other count,
                // including zero, leaves it visible.
                if (Program.args_list.Count == 10)
                {
                    this.linkLabel1.Visible = false;
                }
                string m_StrTargetURL = "https://www.taobao.com/";
                // The browser is built in code rather than in the designer and starts on the
                // Taobao home page. Adding it to panel1 places it in the 385-pixel area above the
                // grid.
                webBrowser1 = new ChromiumWebBrowser(m_StrTargetURL);
                this.panel1.Controls.Add(webBrowser1);
                BrowserSettings browserSettings = new BrowserSettings();
                // These three settings are assigned after construction, on the same object that is
                // then handed to the browser.
                browserSettings.FileAccessFromFileUrls = CefState.Enabled;
                browserSettings.UniversalAccessFromFileUrls = CefState.Enabled;
                browserSettings.WebSecurity = CefState.Enabled;
                webBrowser1.BrowserSettings = browserSettings;
                webBrowser1.Dock = DockStyle.Fill;
                // CefSharp consults the life-span handler whenever a page asks to open a popup or
                // new window, so popups from product pages go through OpenPageSelf.
                webBrowser1.LifeSpanHandler = new OpenPageSelf();
                // Both events are raised on CEF threads, not the UI thread. That is why the
                // address handler updates the text box through Invoke.
                webBrowser1.AddressChanged += WebBrowser1_AddressChanged;
                webBrowser1.FrameLoadEnd += WebBrowser1_FrameLoadEnd;

            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region //编号重新排序
        /// <summary>
        /// dgv重新编号
        /// </summary>
        private void Dgv_CxPx()
        {
            //重新编号,从1开始
            if (dgv_UrlCaiji.Rows.Count > 0)
            {
                // Writes 1-based ordinal strings into column 0 so the numbers stay continuous
                // after rows are removed. For example, deleting row 2 of 3 renumbers the remaining
                // rows as 1 and 2.
                for (int i = 0; i < dgv_UrlCaiji.Rows.Count; i++)
                {
                    dgv_UrlCaiji.Rows[i].Cells[0].Value = (i + 1).ToString();
                }
            }
        }
        #endregion
        #region //更新标签

        /// <summary>
        /// 更新标签
        /// </summary>
        private delegate void uplable(string yema, int type);
        /// <summary>
        /// A type of 0 shows the page number, 1 shows completion, and any other value leaves the
        /// label unchanged. Every worker increments yema once and only passes type 0, so the label
        /// always reads page 1.
        /// </summary>
        private void Update_lbl(string yema, int type)
        {
            if (type == 0)
            {
                lbl_jindu.Text = "正在抓取第" + yema + "页，请等待...";
            }
            else if(type==1)
            {
                lbl_jindu.Text = "抓取完成";
            }
        }
        #endregion
        #region//地址改变后更新地址栏并读取cookie
        /// <summary>
        /// Runs on a CEF thread whenever the main frame's address changes. It mirrors the new
        /// address into the address box, empties cookieStr and starts a fresh visit of the global
        /// cookie store.
        /// </summary>
        private void WebBrowser1_AddressChanged(object sender, AddressChangedEventArgs e)
        {
            url = e.Address.ToString();
            Uptxt_val updateText = new Uptxt_val(Uptxt);
            // Invoke blocks this CEF thread until the UI thread has set the text box. This is
            // needed because WinForms controls may only be changed from the thread that created
            // them.
            this.Invoke(updateText, new object[] { this.txt_wangzhi, url });//改变地址栏地址
            // The visit that follows refills cookieStr asynchronously, so its value is only
            // complete once the visitor has received every cookie.
            cookieStr = "";
            var visitor = new CookieVisitor();
            visitor.SendCookie += visitor_SendCookie;
            var cookieManager = Cef.GetGlobalCookieManager();
            // VisitAllCookies returns at once. CefSharp then calls Visit once per cookie on its
            // own thread, and each call is forwarded to visitor_SendCookie.
            cookieManager.VisitAllCookies(visitor);
        }
        #endregion

        public delegate void Uptxt_val(TextBox tb, string str);
        /// <summary>
        /// The UI-thread target of the Uptxt_val delegate, invoked from the browser event above.
        /// </summary>
        private void Uptxt(TextBox tb, string str)
        {
            tb.Text = str;
        }
        #region//页面加载完成后执行
        /// <summary>
        /// Fires for each frame that finishes loading, iframes included, so ltcook is reset and
        /// rebuilt once per frame. Only the visit whose completion callback sees the alliance
        /// search address saves the string.
        /// </summary>
        private void WebBrowser1_FrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {
            ltcook = "";
            var visitor = new CookieVisitor();
            visitor.SendCookie += visitor_SendCookie;
            // Visited is raised from CookieVisitor.Dispose, which CefSharp calls when the visit
            // has finished. So the cookie string is complete by the time this callback runs.
            visitor.Visited += () =>
            {
                // Tests the main frame's address at the moment the visit finishes. A frame load on
                // any other page only rebuilds ltcook and saves nothing.
                if (e.Browser.MainFrame.Url.Contains("aliance.1688.com/search.html?"))
                {
                    // zhuqu_1688Lm reads this saved value back with Helper.GetValue("cookie") and
                    // sends it as the cookie of each detail-page request.
                    Helper.SaveValue("cookie", ltcook);
                }
            };
            var cookieManager = Cef.GetGlobalCookieManager();
            cookieManager.VisitAllCookies(visitor);
        }
        #endregion
        #region//读取cookie
        /// <summary>
        /// Shared by both visitors, so one cookie from either visit is appended to both ltcook and
        /// cookieStr. For example, cookies a=1 and b=2 give "a=1; b=2; ". If an address visit and a
        /// load visit overlap, their cookies interleave in the two strings.
        /// </summary>
        private void visitor_SendCookie(CefSharp.Cookie obj)
        {
            System.Net.Cookie ck = new System.Net.Cookie(obj.Name, obj.Value);
            ltcook = ltcook + obj.Name + "=" + obj.Value + "; ";
            ck.Domain = obj.Domain;
            cookieStr = cookieStr + obj.Name + "=" + obj.Value + "; ";
        }
        #endregion
        #region//表头全选框
        /// <summary>
        /// Builds a header checkbox that is meant to float over the grid's header row. It takes the
        /// position of column 0's header cell and the width of column 1.
        /// </summary>
        private void AddFullSelect()
        {
            CheckBox ckBox = new CheckBox();
            ckBox.Text = "";
            ckBox.Checked = false;
            // A row index of -1 asks for the header cell, and true asks for the rectangle cut to
            // its visible part.
            Rectangle rect = dgv_UrlCaiji.GetCellDisplayRectangle(0, -1, true);
            ckBox.Size = new Size(dgv_UrlCaiji.Columns[1].Width, 18);
            ckBox.Location = rect.Location;
            ckBox.CheckedChanged += ckBox_CheckedChanged;
            dgv_UrlCaiji.Controls.Add(ckBox);
        }
        private void ckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the checkbox state into Cells[0] of every row, then calls EndEdit so the grid
            // commits the new values.
            for (int i = 0; i < dgv_UrlCaiji.Rows.Count; i++)
            {
                dgv_UrlCaiji.Rows[i].Cells[0].Value = ((CheckBox)sender).Checked;
            }
            dgv_UrlCaiji.EndEdit();
        }
        #endregion
        #region//地址栏转到
        private void btn_zhuandao_Click(object sender, EventArgs e)
        {
            // Only spaces are trimmed, not tabs or line breaks. An empty result loads nothing.
            string dz = txt_wangzhi.Text.Trim(' ');
            if (!string.IsNullOrEmpty(dz))
            {
                webBrowser1.Load(dz);
            }
        }
        #endregion
        #region//抓取网址
        /// <summary>
        /// The designer keeps this button hidden. It uses the same start pattern as the visible
        /// grab buttons: enable pause, stop and continue, clear both state fields, set the label
        /// text, then start the worker.
        /// </summary>
        private void btn_zhuaqu_Click(object sender, EventArgs e)
        {
            btn_zanting.Enabled = true;
            btn_stop.Enabled = true;
            btn_jixu.Enabled = true;
            stop_state = "";//暂停采集的状态，停止采集后为1
            zhuaqu_state = "";//点击抓取后置空
            lbl_jindu.Text = "初始化数据，请等待...";
            Th_zhuaqu();
        }
        /// <summary>
        /// Runs on the UI thread and prepares the form for a taobao grab before zhuqu starts on a
        /// background thread. The disabled buttons stay off until the worker calls
        /// upbtn_state(true) through Invoke, or until the user presses stop.
        /// </summary>
        public void Th_zhuaqu()
        {
            try
            {
                lbl_jindu.Visible = true;
                // timer1 ticks every 3000 ms. timer1_Tick hides the progress label once the worker
                // has set zhuaqu_state to "1".
                timer1.Enabled = true;
                timer1.Start();
                //更改按钮的状态
                btn_houtui.Enabled = false;
                btn_Qianjin.Enabled = false;
                btn_zhuaqu.Enabled = false;
                btn_ZhanTie.Enabled = false;
                btn_zhuandao.Enabled = false;
                btn_Quanxuan.Enabled = false;
                btn_Quanbuxuan.Enabled = false;
                btn_FanXuan.Enabled = false;
                btn_Enter.Enabled = false;
                btn_del_goods.Enabled = false;
                btn_DaoChu.Enabled = false;
                btn_clear.Enabled = false;

                // zhuqu reads the page that is showing when the thread starts. Navigating in the
                // browser during the run does not change what it already read.
                thr = new Thread(() => zhuqu());
                // A background thread does not keep the process alive, so closing the form does
                // not wait for an unfinished grab.
                thr.IsBackground = true;
                thr.Start();

            }
            catch (Exception ex)
            {
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "Th_zhuaqu");
            }

        }
        #endregion
        /// <summary>
        /// 按钮失效状态
        /// </summary>
        /// <param name="state"></param>
        private void upbtn_state(bool state)
        {
            // true restores navigation and list editing and turns off pause, stop and continue.
            // false does the reverse. The workers call it with true through Invoke when they
            // finish or fail.
            btn_houtui.Enabled = state;
            btn_Qianjin.Enabled = state;
            btn_zhuaqu.Enabled = state;
            btn_ZhanTie.Enabled = state;
            btn_zhuandao.Enabled = state;
            btn_Quanxuan.Enabled = state;
            btn_Quanbuxuan.Enabled = state;
            btn_FanXuan.Enabled = state;
            btn_Enter.Enabled = state;
            btn_del_goods.Enabled = state;
            btn_DaoChu.Enabled = state;
            btn_clear.Enabled = state;
            // Pause, stop and continue are always set to the opposite of the other buttons, so
            // they are only usable while a grab runs.
            btn_zanting.Enabled = !state;
            btn_stop.Enabled = !state;
            btn_jixu.Enabled = !state;
        }
        /// <summary>
        /// Returns the substrings that lie between each beginStr and the next endStr after it.
        /// Example: str "a[1]b[2]", begin "[", end "]", ReturnCount 0, isAll false gives "1" then
        /// "2". The second search starts after the first "]", and the third search finds no "[" and
        /// returns. ReturnCount above 0 caps the number of results. Only spaces are trimmed, oldStr
        /// is replaced only when it is non-empty, and addLStr and addRStr wrap each result last.
        /// </summary>
        public static List<string> str_FindStr(string str, string beginStr, string endStr, int ReturnCount, bool isAll, bool isLTrim, bool isRTrim, string addLStr, string addRStr, string oldStr, string newStr)
        {
            int iPos = -1;
            int LastPos = 0;
            bool isFirst = true;
            List<string> returnStr = new List<string>();
            do
            {
                // With isAll, or on the first pass, the next search starts one character past the
                // previous position. Otherwise it starts just after the previous endStr, so
                // results cannot overlap.
                if (isAll || isFirst)
                {
                    iPos++;
                }
                else
                {
                    // The non-overlapping path resumes right after the endStr that closed the
                    // previous match.
                    iPos = LastPos + endStr.Length;
                }
                isFirst = false;
                // The search is an ordinal, case-sensitive IndexOf, so the markers must match the
                // HTML byte for byte.
                iPos = str.IndexOf(beginStr, iPos);

                // No further beginStr ends the scan. A page without the marker therefore yields an
                // empty list, which the callers test with Count.
                if (iPos == -1)
                {
                    return returnStr;
                }
                iPos = iPos + beginStr.Length;
                // The end marker is searched from the first character after the begin marker, so
                // the shortest span wins. For example, begin "<dl" and end "/dl>" stop at the
                // first "/dl>" even when dl elements are nested.
                LastPos = str.IndexOf(endStr, iPos);


                // When endStr is missing, LastPos is -1. Nothing is added and the loop condition
                // below fails, so the scan stops there.
                if (LastPos >= iPos)
                {
                    string ReturnValue = str.Substring(iPos, LastPos - iPos);

                    if (isLTrim)
                    {
                        ReturnValue = ReturnValue.TrimStart(" ".ToCharArray());
                    }
                    if (isRTrim)
                    {

                        ReturnValue = ReturnValue.TrimEnd(" ".ToCharArray());
                    }
                    // An empty oldStr is skipped because Replace throws on an empty search string.
                    if (oldStr != "")
                    {
                        ReturnValue = ReturnValue.Replace(oldStr, newStr);
                    }

                    ReturnValue = addLStr + ReturnValue;
                    ReturnValue = ReturnValue + addRStr;
                    returnStr.Add(ReturnValue);
                    // For example, ReturnCount 1 returns right after the first match; the callers
                    // use this to grab a single enclosing block.
                    if (ReturnCount > 0)
                    {
                        if (returnStr.Count >= ReturnCount)
                        {
                            return returnStr;
                        }
                    }

                }
            } while (LastPos > iPos);

            // Also reached after an empty match, where LastPos equals iPos. That match is added as
            // "" and then the loop stops.
            return returnStr;
        }
        private delegate void upBtn(bool state);
        /// <summary>
        /// Busy-waits for sec seconds and keeps the message loop running with DoEvents, so the
        /// window stays responsive. dt is static, so calls share one start time.
        /// </summary>
        public static void wait(int sec)
        {
            dt = DateTime.Now;
            while (dt.AddSeconds(sec) > DateTime.Now)
            {
                Application.DoEvents();
            }
        }
        private delegate void pushdown();
        #region //整店抓取
        /// <summary>
        /// Background worker for the taobao grab. A search results page is cut into row blocks
        /// between the row-1 and row-4 markers. Any other page is treated as a shop listing and
        /// tried with up to six marker pairs, and then with a dl-item or card-item pattern. Items
        /// with an id become grid rows one Invoke at a time. Success, early stop and exception all
        /// end without a result value; the outcome is only visible in the grid and the buttons.
        /// </summary>
        public void zhuqu()
        {
            try
            {
                uplable updateLabel = new uplable(Update_lbl);
                upBtn setButtons = new upBtn(upbtn_state);
                BingDv bindGrid = new BingDv(Bing_dv);

                int yema = 0;
                string state = "1";
                ChromiumWebBrowser chromium = this.webBrowser1;
                List<ms_model> goodList = new List<ms_model>();
                // .Result blocks this worker thread until CEF hands back the frame's HTML, which
                // keeps the UI thread free. Everything below parses this one snapshot.
                string pageInfo = chromium.GetMainFrame().GetSourceAsync().Result;
                #region 搜索结果页
                // The search layout is chosen by an address substring. Every other page goes to
                // the shop branch.
                if (webBrowser1.Address.Contains("taobao.com/search?"))
                {
                    try
                    {
                        string s_str = "mainsrp-itemlist";
                        string e_str = "J_itemlistCont";
                        // First takes the single block between the list container and its closing
                        // marker, so items outside it are never parsed.
                        List<string> rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                        if (rStr1.Count > 0)
                        {
                            s_str = "<div class=\"row row-1 g-clearfix\">";
                            e_str = "<div class=\"row row-4 g-clearfix\">";
                            // ReturnCount 0 collects every row block, and isAll false keeps the
                            // blocks from overlapping.
                            rStr1 = str_FindStr(rStr1[0], s_str, e_str, 0, false, false, false, "", "", "", "");
                            for (int j1 = 0; j1 < rStr1.Count; j1++)
                            {
                                string d1 = "data-nid=\"";
                                string d1h = "\"";
                                // The id comes from the data-nid attribute. It decides whether the
                                // item is kept at all.
                                string goodid = Helper.GetZhongjianStr(rStr1[j1], d1, d1h, "", "", 1, 1);
                                d1 = "<strong>";
                                d1h = "</strong>";
                                // The price is the text inside the first strong element of the
                                // block.
                                string goodjg = Helper.GetZhongjianStr(rStr1[j1], d1, d1h, "", "", 1, 1);
                                d1 = "<span class=\"baoyou-intitle icon-service-free\"></span>";
                                d1h = "</a>";
                                // The title sits after the free-shipping icon span. Highlight
                                // spans and newlines are stripped so the keyword filters below
                                // compare plain text.
                                string goodtitle = Helper.GetZhongjianStr(rStr1[j1], d1, d1h, "", "", 1, 1)
                                    .Replace("<span class=\"H\">", "").Replace("\n", "")
                                    .Replace("</span>", "")
                                    .Replace("<span class=\"baoyou-intitle icon-service-free\">", "").Trim();
                                // Items without the free-shipping icon fall back to the fragment
                                // after "trace-pid=".
                                if (goodtitle == "")
                                {
                                    d1 = "trace-pid=";
                                    d1h = "</a>";
                                    goodtitle = Helper.GetZhongjianStr(rStr1[j1], d1, d1h, "", "", 1, 1)
                                    .Replace("<span class=\"H\">", "").Replace("\n", "")
                                    .Replace("</span>", "")
                                    .Replace("<span class=\"baoyou-intitle icon-service-free\">", "").Trim();
                                    // Re-appends the "</a>" that the cut removed, so the next cut
                                    // has an end marker. It then keeps only the text after the
                                    // first `">`, which is the anchor's inner text.
                                    goodtitle = goodtitle + "</a>";
                                    goodtitle = Helper.GetZhongjianStr(goodtitle, "\">", "</a>", "", "", 1, 1).Trim();
                                }
                                ms_model mydz = new ms_model();
                                mydz.goods_id = goodid.Trim();
                                mydz.price = goodjg.Trim();
                                mydz.title = goodtitle.Trim();
                                // Blocks without an id are dropped, so a layout change that hides
                                // data-nid produces no rows rather than empty ones.
                                if (!string.IsNullOrEmpty(mydz.goods_id))
                                {
                                    goodList.Add(mydz);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                #endregion
                #region 店铺商品
                else
                {
                    // Shop pages are tried in a fixed order of start and end marker pairs, and the
                    // first pair that yields a block wins.
                    string s_str = "class=\"J_TItems\">";
                    string e_str = "class=\"pagination\"";
                    List<string> rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                    if (rStr1.Count == 0)
                    {
                        s_str = "class=\"m-itemlist\"";
                        e_str = "id=\"J_itemlistCont\"";
                        rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                        if (rStr1.Count == 0)
                        {
                            s_str = "class=\"item3line1\">";
                            e_str = "class=\"pagination\"";
                            rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                        }
                    }
                    // Each fallback group runs only while no block has been found, so the order of
                    // the pairs decides which layout is used.
                    if (rStr1.Count == 0)
                    {
                        s_str = "class=\"item3line1\">";
                        e_str = "class=\"skin-box-bt\"";
                        rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                        if (rStr1.Count == 0)
                        {
                            s_str = "class=\"skin-box-bd\"";
                            e_str = "class=\"pagination\"";
                            rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                        }
                    }
                    // This is the last marker pair tried. When it also fails, rStr1 stays empty
                    // and no items are added.
                    if (rStr1.Count == 0)
                    {
                        s_str = "class=\"item4line1\">";
                        e_str = "class=\"skin-box-bt\"";
                        rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                    }

                    if (rStr1.Count > 0)
                    {
                        s_str = "<dl";
                        e_str = "/dl>";
                        // Items are taken as spans from "<dl" to "/dl>" inside the chosen block.
                        List<string> rStr2 = str_FindStr(rStr1[0], s_str, e_str, 0, false, false, false, "", "", "", "");
                        if (rStr2.Count > 0)
                        {
                            for (int i = 0; i < rStr2.Count; i++)
                            {
                                string d1 = "data-id=\"";
                                string d1h = "\">";
                                // For dl items the id is the data-id attribute, ending at `">`.
                                string goodid = Helper.GetZhongjianStr(rStr2[i], d1, d1h, "", "", 1, 1);
                                d1 = "class=\"c-price\">";
                                d1h = "</span>";
                                string goodjg = Helper.GetZhongjianStr(rStr2[i], d1, d1h, "", "", 1, 1);
                                d1 = "alt=\"";
                                d1h = "\"";
                                // The title is the image's alt text, read up to the next quote.
                                string goodtitle = Helper.GetZhongjianStr(rStr2[i], d1, d1h, "", "", 1, 1);
                                ms_model mydz = new ms_model();
                                mydz.goods_id = goodid.Trim();
                                mydz.price = goodjg.Trim();
                                mydz.title = goodtitle.Trim();
                                if (!string.IsNullOrEmpty(mydz.goods_id))
                                {
                                    goodList.Add(mydz);
                                }
                            }
                        }
                        else
                        {
                            // Used only when the block holds no dl items: card items that run from
                            // the item class to the wangwang element.
                            s_str = "class=\"item J_MouserOnverReq";
                            e_str = "class=\"wangwang\"";
                            List<string> rStr3 = str_FindStr(rStr1[0], s_str, e_str, 0, false, false, false, "", "", "", "");
                            if (rStr3.Count > 0)
                            {
                                for (int j1 = 0; j1 < rStr3.Count; j1++)
                                {
                                    string d1 = "data-nid=\"";
                                    string d1h = "\"";
                                    string goodid = Helper.GetZhongjianStr(rStr3[j1], d1, d1h, "", "", 1, 1);
                                    d1 = "<strong>";
                                    d1h = "</strong>";
                                    string goodjg = Helper.GetZhongjianStr(rStr3[j1], d1, d1h, "", "", 1, 1);
                                    d1 = "class=\"row row-2 title\">";
                                    d1h = "</div>";
                                    // The title is cut in two steps: first the title row div, then
                                    // the anchor text inside it. An empty title row leaves the
                                    // title "".
                                    string goodtitle1 = Helper.GetZhongjianStr(rStr3[j1], d1, d1h, "", "", 1, 1);
                                    string goodtitle = "";
                                    if (goodtitle1 != "")
                                    {
                                        d1 = ">";
                                        d1h = "</a>";
                                        goodtitle = Helper.GetZhongjianStr(goodtitle1, d1, d1h, "", "", 1, 1);
                                    }
                                    ms_model mydz = new ms_model();
                                    mydz.goods_id = goodid.Trim();
                                    mydz.price = goodjg.Trim();
                                    mydz.title = goodtitle.Replace("<span class=\"H\">", "").Replace("\n", "")
                                    .Replace("</span>", "")
                                    .Replace("<span class=\"baoyou-intitle icon-service-free\">", "").Trim();
                                    if (!string.IsNullOrEmpty(mydz.goods_id))
                                    {
                                        goodList.Add(mydz);
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion
                // yema rises once, because each run reads only the current page.
                if (goodList.Count > 0)
                {
                    yema++;
                    for (int j = 0; j < goodList.Count; j++)
                    {
                        // An early return skips the completion code below, so zhuaqu_state stays
                        // "" and timer1 keeps the label showing. btn_stop_Click restores the
                        // buttons itself.
                        if (stop_state == "1") return;
                        List<string> rStrnew = new List<string>();
                        // Entry layout is address, split_str1, title, split_str1, price. For
                        // example, id 123, title Cup and price 9.90 give the Taobao item address
                        // ending in id=123, then the token, then Cup, then the token, then 9.90.
                        rStrnew.Add("https://item.taobao.com/item.htm?id=" + goodList[j].goods_id + split_str1 + goodList[j].title + split_str1 + goodList[j].price);
                        // Invoke blocks the worker until Bing_dv has added the row. Sending one
                        // item per call lets a stop take effect between rows.
                        this.Invoke(bindGrid, new object[] { rStrnew, "" });
                        this.Invoke(updateLabel, new object[] { yema.ToString(), 0 });
                    }
                }
                // state is set to "1" unconditionally here, so the completion branch always runs
                // after the loop.
                state = "1";
                if (state == "1")
                {
                    zhuaqu_state = "1";
                    // Restores the buttons through Invoke, because the worker may not touch
                    // controls directly.
                    this.Invoke(setButtons, new object[] { true });
                }
            }
            catch (Exception ex)
            {
                // On any exception the worker still marks the run as done and restores the buttons
                // before it shows the error box and logs the message and stack trace.
                zhuaqu_state = "1";
                this.Invoke(new upBtn(upbtn_state), new object[] { true });
                MessageBox.Show("抓取出错！");
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "zhuqu");
            }

        }
        #endregion
        #region//绑定DataGragview
        /// <summary>
        /// Bing_dv does not read the type argument. The workers pass "" and DoTh passes a platform
        /// name.
        /// </summary>
        private delegate void BingDv(List<string> list, string type);
        #endregion


        #region //采集淘宝绑定
        /// <summary>
        /// Requests one page of a shop's products from the batch service. It posts the shop domain,
        /// source, category, seller name and page number, with a stored CSRF token and cookie. It
        /// parses table rows out of the returned HTML and sends each product to the grid. It
        /// returns the raw response, or "" on stop or error. The ref state is set to "1" when the
        /// page held no products.
        /// </summary>
        private string CaijiBingLv(string dp_name, string yema, ref string state, string domin_str, string source_s1, string dpName_s1)
        {
            uplable updateLabel = new uplable(Update_lbl);
            upBtn setButtons = new upBtn(upbtn_state);
            BingDv bindGrid = new BingDv(Bing_dv);
            string str_html = "";
            try
            {
                string dpName = dpName_s1;
                string source = source_s1;
                string csfs_token = Helper.GetValue("csfs_token");
                string cookie_ms = Helper.GetValue("cookie_ms");
                string domin = domin_str;
                string categoryId = "";
                // For example, "category-987.htm" inside dp_name gives categoryId "987". A name
                // without "category-" asks for category "0".
                if (dp_name.Contains("category-"))
                {
                    categoryId = Helper.GetZhongjianStr(dp_name, "category-", ".htm", "", "", 1, 1);
                }
                else
                {
                    categoryId = "0";
                }
                string strHtmlRaw = "";
                int retryCount = 0;
                while (true)
                {
                    string url = "http://plds.batch-service.example/move/batch/search_products";
                    // Only the domain and the seller name are URL-encoded. pageSize is fixed at 30
                    // and the page number comes from yema.
                    string postData = "keyword=&onlineTimeLimit=&domain=" + HttpUtility.UrlEncode(domin) + "&source=" + source
                        + "&categoryId=" + categoryId + "&sortValue=&pageSpan=1&seller=" + HttpUtility.UrlEncode(dpName)
                        + "&minPrice=&maxPrice=&isFastMode=0&pageNo=" + yema + "&postPrroductTotal=1126&pageSize=30";
                    Dictionary<string, string> header = new Dictionary<string, string>();
                    header.Add("X-CSRF-Token", csfs_token);
                    header.Add("X-Requested-With", "XMLHttpRequest");
                    header.Add("Origin", "http://plds.batch-service.example");
                    string cookies = cookie_ms;
                    str_html = HttpHelper.HttpPost(url, postData, "", cookies, "http://plds.batch-service.example/move/batch/target?copyType=shopCopy", "", header);

                    // The service's IP-limit message is passed straight back to the caller,
                    // without parsing and without binding any rows.
                    if (str_html == "IP受限，请换IP后继续采集")
                    {
                        return "IP受限，请换IP后继续采集";
                    }
                    // A response that is not JSON makes DeserializeObject throw, which lands in
                    // the catch below and returns "".
                    productList_model pl = JsonConvert.DeserializeObject<productList_model>(str_html);
                    strHtmlRaw = pl.productListHmtl;
                    // A null product list retries whatever retryCount is. The failure text only
                    // triggers a retry while retryCount is below 3.
                    if (strHtmlRaw == null || (strHtmlRaw.Contains("此次搜索商品失败，您可以点此") && retryCount < 3)
                        )
                    {
                        // Refreshes the domain for the next attempt. dpName is passed by ref, so
                        // the helper can also change the seller name used in the next post.
                        string dom = Helper.GetDominStr(dp_name, csfs_token, cookie_ms, source, ref dpName);
                        if (dom == "cookie失效")
                        {
                            // Used only when the helper reports an expired cookie. The new token
                            // and cookie arrive as one string joined by "----".
                            string tokenAndCookie = Helper.GetTokenAndCookie("4");
                            if (!string.IsNullOrEmpty(tokenAndCookie))
                            {
                                if (tokenAndCookie.Contains("----"))
                                {
                                    // Part 0 becomes the token and part 1 the cookie. Both are
                                    // saved, so later runs start with the new pair.
                                    csfs_token = Helper.splitSpecial(tokenAndCookie, "----", true)[0];
                                    cookie_ms = Helper.splitSpecial(tokenAndCookie, "----", true)[1];
                                    Helper.SaveValue("csfs_token", csfs_token);
                                    Helper.SaveValue("cookie_ms", cookie_ms);
                                    dom = Helper.GetDominStr(dp_name, csfs_token, cookie_ms, source, ref dpName);
                                    domin = dom;
                                }
                            }
                        }
                        else
                        {
                            domin = dom;
                        }
                        retryCount++;
                    }
                    else
                    {
                        break;
                    }
                }
                //获取数据
                strHtmlRaw = strHtmlRaw.Replace("\r", "").Replace("\n", "").Replace("\t", "");
                List<ms_model> GoodList = new List<ms_model>();
                // Helper.str_FindStr is called here rather than this class's own str_FindStr, with
                // isAll true.
                List<string> goods_list = Helper.str_FindStr(strHtmlRaw, "<tr>", "</tr>", 0, true, false, false, "", "", "", "");
                if (goods_list.Count > 0)
                {
                    foreach (var item in goods_list)
                    {
                        if (stop_state == "1")
                        {
                            return "";
                        }
                        ms_model mydata = new ms_model();
                        // The id is the text after the "商品ID：" label up to the next tag, and rows
                        // without one are skipped.
                        mydata.goods_id = Helper.GetZhongjianStr(item, "商品ID：", "<", "", "", 1, 1);
                        mydata.price = Helper.GetZhongjianStr(item, "￥", "</td>", "", "", 1, 1);
                        string goods_name = Helper.GetZhongjianStr(item, "<div class=\"text-muted\">", "</div>", "", "", 1, 1);
                        mydata.title = Helper.GetZhongjianStr(goods_name, ">", "</a>", "", "", 1, 1);
                        if (!string.IsNullOrEmpty(mydata.goods_id))
                        {
                            GoodList.Add(mydata);
                        }
                    }
                }
                if (GoodList.Count > 0)
                {
                    for (int j = 0; j < GoodList.Count; j++)
                    {
                        List<string> rStrnew = new List<string>();
                        // These rows join address and title with "|" instead of split_str1, so
                        // Bing_dv does not take them apart into separate cells.
                        rStrnew.Add("https://item.taobao.com/item.htm?id=" + GoodList[j].goods_id + "|" + GoodList[j].title);
                        this.Invoke(bindGrid, new object[] { rStrnew, "" });
                        this.Invoke(updateLabel, new object[] { yema.ToString(), 0 });
                    }
                }
                else
                {
                    // No parsed products tells the caller, through the ref parameter, that this
                    // page is past the last one.
                    state = "1";
                }
                return str_html;


            }

            catch (Exception ex)
            {
                // Any exception, including a JSON or network failure, shows a message box and
                // returns "".
                MessageBox.Show("采集绑定控件出错！");
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "CaijiBingLv");
                return "";
            }

        }
        #endregion



        #region //根据商品分享页获取商品列表
        /// <summary>
        /// Collects item links from an item page's HTML and binds them straight away. On taobao
        /// addresses, the presence of the J_AttrUL list selects the tmall address prefix for the
        /// links found. On tmall addresses, the attributes-list element selects the taobao prefix.
        /// Bing_dv is called directly, so this must run on the UI thread.
        /// </summary>
        private void DoTh(string url_str, string html_str, List<string> rStr1)
        {
            List<string> ls = new List<string>();
            if (url_str.Contains("taobao.com"))
            {
                string s_str = "<ul id=\"J_AttrUL\">";
                string e_str = "</ul>";
                // This search only decides which prefix to use. The link search below covers the
                // whole page, not just the list.
                List<string> rStr = Helper.str_FindStr(html_str, s_str, e_str, 1, false, false, false, "", "", "", "");
                if (rStr.Count > 0)
                {
                    s_str = "item.htm?id=";
                    e_str = "/a>";
                    // The rStr1 argument is replaced here, so whatever the caller passed in is
                    // never read.
                    rStr1 = Helper.str_FindStr(html_str, s_str, e_str, 0, true, false, false, "https://detail.tmall.com/item.htm?id=", "", "", "");
                    ls = GetListNew(rStr1, html_str, "https://detail.tmall.com/item.htm?id=");
                }
                else
                {
                    s_str = "item.htm?id=";
                    e_str = "/a>";
                    rStr1 = Helper.str_FindStr(html_str, s_str, e_str, 0, true, false, false, "https://item.taobao.com/item.htm?id=", "", "", "");
                    ls = GetListNew(rStr1, html_str, "https://item.taobao.com/item.htm?id=");
                }
                Bing_dv(ls, "taobao");
            }
            else if (url_str.Contains("tmall.com"))
            {
                string s_str = "<ul class=\"attributes-list\">";
                string e_str = "</ul>";
                List<string> rStr = Helper.str_FindStr(html_str, s_str, e_str, 1, false, false, false, "", "", "", "");
                if (rStr.Count > 0)
                {
                    s_str = "item.htm?id=";
                    e_str = "/a>";
                    rStr1 = Helper.str_FindStr(html_str, s_str, e_str, 0, true, false, false, "https://item.taobao.com/item.htm?id=", "", "", "");
                    ls = GetListNew(rStr1, html_str, "https://item.taobao.com/item.htm?id=");
                }
                else
                {
                    s_str = "item.htm?id=";
                    e_str = "/a>";
                    rStr1 = Helper.str_FindStr(html_str, s_str, e_str, 0, true, false, false, "https://detail.tmall.com/item.htm?id=", "", "", "");
                    ls = GetListNew(rStr1, html_str, "https://detail.tmall.com/item.htm?id=");
                }
                Bing_dv(ls, "tianmao");
            }
        }
        /// <summary>
        /// Builds "address|title" entries. type 0 looks for taobao item links, type 1 for tmall
        /// item links, and any other type leaves both markers empty. Given fragments, it takes each
        /// one's first link and first tag text, and adds an entry even when both are empty. Given
        /// no fragments, it lists every link in htmlStr with an empty title, or a single "|" when
        /// there are none.
        /// </summary>
        private List<string> GetGoodsList(List<string> rStr1, int type, string htmlStr)
        {
            List<string> goods_id = new List<string>();
            List<string> rStr2 = new List<string>();
            if (rStr1.Count > 0)
            {
                for (int i = 0; i < rStr1.Count; i++)
                {
                    string b_str1 = "";
                    string b_str2 = "";
                    if (type == 0)
                    {
                        b_str1 = "//item.taobao.com/item.htm";
                        b_str2 = "https://item.taobao.com/item.htm";
                    }
                    else if (type == 1)
                    {
                        b_str1 = "//detail.tmall.com/item.htm";
                        b_str2 = "https://detail.tmall.com/item.htm";
                    }
                    string u_str = "\"";
                    // The protocol-relative link found is rewritten to its https form by passing
                    // the https prefix as addLStr.
                    List<string> mrStr = Helper.str_FindStr(rStr1[i], b_str1, u_str, 1, false, false, false, b_str2, "", "", "");
                    string url = "";
                    if (mrStr.Count > 0)
                    {
                        url = mrStr[0];
                    }
                    //获取名称
                    string s_str1 = "\">";
                    string e_str1 = "<";
                    // The title is the first text that follows a `">` and runs to the next "<".
                    List<string> mrStr1 = Helper.str_FindStr(rStr1[i], s_str1, e_str1, 1, false, false, false, "", "", "", "");
                    string title = "";
                    if (mrStr1.Count > 0)
                    {
                        title = mrStr1[0];
                    }
                    goods_id.Add(url + "|" + title);
                }

            }
            else//从当前页面获取
            {
                string b_str1 = "";
                string b_str2 = "";
                string u_str = "\"";
                if (type == 0)
                {
                    b_str1 = "//item.taobao.com/item.htm";
                    b_str2 = "https://item.taobao.com/item.htm";
                }
                else if (type == 1)
                {
                    b_str1 = "//detail.tmall.com/item.htm";
                    b_str2 = "https://detail.tmall.com/item.htm";
                }
                rStr2 = Helper.str_FindStr(htmlStr, b_str1, u_str, 0, true, false, false, b_str2, "", "", "");
                if (rStr2.Count > 0)
                {
                    for (int j = 0; j < rStr2.Count; j++)
                    {
                        goods_id.Add(rStr2[j] + "|");
                    }
                }
                else
                {
                    // Returns a single "|" entry rather than an empty list when no link is found.
                    goods_id.Add("|");
                }
            }
            return goods_id;
        }
        /// <summary>
        /// Turns anchor fragments into "address|title" entries. Fragments with no Chinese
        /// characters are skipped. For the others, the title runs from the first to the last
        /// character of what Helper.zhengZe_zhongwen returns, cut at any `"&gt;`. Entries whose
        /// title is "商品图片" are left out.
        /// </summary>
        private List<string> GetListNew(List<string> rStr1, string html_str, string addleft)//从<a 标签形式获取
        {
            List<string> goods_id = new List<string>();
            for (int i = 0; i < rStr1.Count; i++)
            {
                if (Helper.HasChinese(rStr1[i]))
                {
                    string zhongwen = Helper.zhengZe_zhongwen(rStr1[i], 1);
                    string fristcha = zhongwen.Substring(0, 1);
                    string lastca = zhongwen.Substring(zhongwen.Length - 1);
                    // The span starts at the first occurrence of the first character and ends at
                    // the last occurrence of the last character. So any markup between Chinese
                    // runs stays inside the title until the `">` cut below.
                    zhongwen = rStr1[i].Substring(rStr1[i].IndexOf(fristcha), rStr1[i].LastIndexOf(lastca) - rStr1[i].IndexOf(fristcha) + 1);
                    if (zhongwen.IndexOf("\">") != -1)
                    {
                        zhongwen = zhongwen.Substring(0, zhongwen.IndexOf("\">"));
                    }
                    string url = "";//链接
                    string s_str = "item.htm?id=";
                    string e_str = "\"";
                    // addleft replaces the matched "item.htm?id=" with a full address prefix, so
                    // the entry holds an absolute address.
                    List<string> mrStr1 = Helper.str_FindStr(rStr1[i], s_str, e_str, 1, true, false, false, addleft, "", "", "");
                    if (mrStr1.Count > 0)
                    {
                        url = mrStr1[0];
                        if (!goods_id.Contains(url))
                        {
                            if (zhongwen != "商品图片")
                            {
                                goods_id.Add(url + "|" + zhongwen);
                            }
                        }
                    }
                }
            }
            return goods_id;
        }

        /// <summary>
        /// Appends grid rows and must run on the UI thread; the workers reach it through Invoke.
        /// Distinct only removes duplicates within one call, and the workers pass a single entry
        /// per call, so repeated items across calls each get a row. An entry without split_str1
        /// becomes a row with empty name, address and price.
        /// </summary>
        private void Bing_dv(List<string> rStr1, string type)
        {
            try
            {
                if (rStr1.Count > 0)
                {
                    rStr1 = rStr1.Distinct().ToList();
                    for (int j = 0; j < rStr1.Count; j++)
                    {
                        //获取名称
                        string shangping_name = "";
                        string shangping_url = "";
                        string shangping_price = "";
                        if (rStr1[j].Contains(split_str1))
                        {
                            // Index 0 is the address, 1 the title and 2 the price, matching the
                            // order the workers build.
                            string[] name_arr = Helper.splitSpecial(rStr1[j], split_str1, true);
                            shangping_name = name_arr[1];
                            shangping_url = name_arr[0];
                            shangping_price = name_arr[2];
                        }
                        //绑定dgv
                        int graowindex = dgv_UrlCaiji.Rows.Add();
                        // The new row gets its 1-based position and an unchecked box. Only these
                        // written cells hold values, which is why other code uses
                        // Convert.ToBoolean on the checkbox cells.
                        dgv_UrlCaiji.Rows[graowindex].Cells[0].Value = graowindex + 1;
                        dgv_UrlCaiji.Rows[graowindex].Cells[1].Value = false;//新加的列选择状态为全部不选
                        dgv_UrlCaiji.Rows[graowindex].Cells[2].Value = shangping_name;
                        dgv_UrlCaiji.Rows[graowindex].Cells[3].Value = shangping_url;
                        dgv_UrlCaiji.Rows[graowindex].Cells[4].Value = shangping_price;
                        count_jichu++;
                        // The column-0 header always shows "共" plus the current row count; every
                        // add or remove path refreshes it.
                        dgv_UrlCaiji.Columns[0].HeaderText = "共" + dgv_UrlCaiji.Rows.Count.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "Bing_dv");
            }

        }
        #endregion

        #region//dgv单击事件
        /// <summary>
        /// The grid is ReadOnly, so its checkbox and link cells do not react by themselves. Column
        /// 3 opens the item in the browser, column 1 toggles the checkbox in code, and column 5
        /// removes the row.
        /// </summary>
        private void dgv_UrlCaiji_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the header row arrives with RowIndex -1, and using it as a row index
            // would throw.
            if (e.RowIndex < 0) return;//判断表头不执行
            if (e.ColumnIndex == 3)//单击转到商品
            {
                DataGridViewRow myrow = dgv_UrlCaiji.Rows[e.RowIndex];
                // Rows added from entries without a separator hold "" rather than null, so this
                // guard only stops truly unset cells.
                if (myrow.Cells[3].Value == null) return;
                string dzurl = myrow.Cells[3].Value.ToString();
                txt_wangzhi.Text = dzurl;
                // Loading the item also raises AddressChanged, which copies the address into the
                // address box again.
                webBrowser1.Load(dzurl);

            }
            if (e.ColumnIndex == 1)//单击
            {
                DataGridViewRow dgr1 = dgv_UrlCaiji.Rows[e.RowIndex];
                // Convert.ToBoolean(null) is false, so a cell that was never set becomes checked
                // on its first click.
                dgr1.Cells[1].Value = !Convert.ToBoolean(dgr1.Cells[1].Value);
            }

            if (e.ColumnIndex == 5)//单击删除
            {
                dgv_UrlCaiji.Rows.RemoveAt(e.RowIndex);//删除此行
                dgv_UrlCaiji.Columns[0].HeaderText = "共" + dgv_UrlCaiji.Rows.Count.ToString();
                // Renumbers after the delete so that column 0 stays 1..n with no gaps.
                Dgv_CxPx();
            }

        }
        #endregion

        #region//全选,全不选,反选等

        #region//全选
        private void btn_Quanxuan_Click(object sender, EventArgs e)
        {
            if (dgv_UrlCaiji.Rows.Count > 0)
            {
                for (int i = 0; i < dgv_UrlCaiji.Rows.Count; i++)
                {
                    // Writes straight into column 1, the checkbox column; the ReadOnly grid still
                    // accepts values set from code.
                    dgv_UrlCaiji.Rows[i].Cells[1].Value = true;
                }
            }
        }
        #endregion
        #region//全不选
        private void btn_Quanbuxuan_Click(object sender, EventArgs e)
        {
            if (dgv_UrlCaiji.Rows.Count > 0)
            {
                for (int i = 0; i < dgv_UrlCaiji.Rows.Count; i++)
                {
                    dgv_UrlCaiji.Rows[i].Cells[1].Value = false;
                }
            }
        }
        #endregion

        #region//反选
        private void btn_FanXuan_Click(object sender, EventArgs e)
        {
            //反选
            if (dgv_UrlCaiji.Rows.Count > 0)
            {
                for (int i = 0; i < dgv_UrlCaiji.Rows.Count; i++)
                {
                    // A null cell converts to false and is therefore turned to true.
                    if (Convert.ToBoolean(dgv_UrlCaiji.Rows[i].Cells[1].Value))//为true的时候就转为false
                    {
                        dgv_UrlCaiji.Rows[i].Cells[1].Value = false;
                    }
                    else
                    {
                        dgv_UrlCaiji.Rows[i].Cells[1].Value = true;
                    }
                }
            }
        }
        #endregion

        #region//删除商品
        /// <summary>
        /// Removes every checked row. It walks from the last row to the first so that removals
        /// never shift the rows still to be visited, then renumbers.
        /// </summary>
        private void btn_del_goods_Click(object sender, EventArgs e)
        {
            //删除商品
            count_jichu = 0;
            if (dgv_UrlCaiji.Rows.Count > 0)
            {
                for (int i = dgv_UrlCaiji.Rows.Count - 1; i >= 0; i--)
                {
                    DataGridViewCheckBoxCell cc = (DataGridViewCheckBoxCell)dgv_UrlCaiji.Rows[i].Cells[1];
                    // Convert.ToBoolean treats a null cell as unchecked, so rows without a value
                    // are kept.
                    bool myresult = Convert.ToBoolean(cc.Value);
                    if (myresult)
                    {
                        dgv_UrlCaiji.Rows.Remove(dgv_UrlCaiji.Rows[i]);
                    }
                }
                dgv_UrlCaiji.Columns[0].HeaderText = "共" + dgv_UrlCaiji.Rows.Count.ToString();
                Dgv_CxPx();
            }
        }
        #endregion

        #region//确定，写入选中的商品地址

        /// <summary>
        /// Writes the addresses of the checked rows to GoodUrls.txt in the current working
        /// directory, one per line, through Helper.Write_txt with mode 1. It then sets SendUrl to
        /// "1" through IniHelper. With nothing checked it only shows a prompt.
        /// </summary>
        private void btn_Enter_Click(object sender, EventArgs e)
        {
            try
            {
                string content = "";
                for (int i = 0; i < dgv_UrlCaiji.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dgv_UrlCaiji.Rows[i].Cells[1].Value))//商品地址
                    {
                        // Column 3 holds the item address, and each line ends with CRLF, so two
                        // checked rows give two lines.
                        content += dgv_UrlCaiji.Rows[i].Cells[3].Value + "\r\n";
                    }
                }
                if (!string.IsNullOrEmpty(content))
                {
                    Helper.Write_txt(Directory.GetCurrentDirectory() + @"\GoodUrls.txt", content, 1);
                    // The SendUrl flag is raised only after the file write and a 500 ms pause,
                    // which also briefly blocks the UI thread.
                    Thread.Sleep(500);
                    IniHelper.SetValue("SendUrl", "1");
                }
                else
                {
                    MessageBox.Show("请选择商品");
                }
            }
            catch (Exception)
            {
                // Any failure, in the file write or the ini write, produces only this generic
                // message.
                MessageBox.Show("导入文本框出错！");
            }

        }
        #endregion
        #region//导出到text

        /// <summary>
        /// Saves the addresses of the checked rows to a file the user picks. The file is
        /// overwritten and written in the system's default code page. With no rows nothing happens.
        /// With rows but none checked, an empty file is still written and success is reported.
        /// </summary>
        private void btn_DaoChu_Click(object sender, EventArgs e)
        {
            SaveFileDialog s1 = new SaveFileDialog();
            s1.Filter = "txt Files(*.txt)|*.txt";
            if (dgv_UrlCaiji.Rows.Count > 0)
            {
                if (s1.ShowDialog() == DialogResult.OK)
                {
                    StreamWriter sw = new StreamWriter(s1.FileName, false, Encoding.Default);
                    string content = "";
                    for (int i = 0; i < dgv_UrlCaiji.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dgv_UrlCaiji.Rows[i].Cells[1].Value))//商品地址
                        {
                            content += dgv_UrlCaiji.Rows[i].Cells[3].Value + "\r\n";
                        }
                    }
                    sw.Write(content);
                    sw.Close();
                    MessageBox.Show("导入文件成功!");
                }
            }
        }


        #endregion
        #endregion
        #region//后退

        private void btn_houtui_Click(object sender, EventArgs e)
        {
            // Uses the browser's own history. The buttons are disabled during a grab, so the page
            // being parsed stays put.
            webBrowser1.Back();
        }
        #endregion
        #region//前进
        private void btn_Qianjin_Click(object sender, EventArgs e)
        {
            webBrowser1.Forward();
        }
        #endregion
        #region//粘贴

        private void btn_ZhanTie_Click(object sender, EventArgs e)
        {
            // When the clipboard holds no text, GetData returns null, and the text box shows an
            // empty string.
            IDataObject iData = Clipboard.GetDataObject();//将电脑剪贴板的信息传递给text
            txt_wangzhi.Text = (string)iData.GetData(DataFormats.Text);
        }
        #endregion

        #region//使用教程链接
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The tutorial opens in the default browser only when the program was started with at
            // least one argument.
            if (Program.args_list.Count > 0)
            {
                Helper.Open_Moren_url("http://www.tutorial-site.example/singlePage.html?positionkey=150");
            }
        }

        #endregion
        #region//当抓取完成之后计时销毁
        /// <summary>
        /// Polls zhuaqu_state every 3 s. Once the worker has finished, the timer stops, disposes
        /// itself and hides the progress label.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (zhuaqu_state == "1")//抓取完成之后不显示标签
            {
                timer1.Enabled = false;
                timer1.Dispose();//销毁
                lbl_jindu.Visible = false;
            }
        }
        #endregion
        #region//清空网址

        private void btn_clear_Click(object sender, EventArgs e)
        {
            txt_wangzhi.Text = "";
        }
        #endregion
        #region//退出软件执行

        private void Fm_UrlCaiji_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the whole process after the form closes, so a running worker thread and the
            // browser go down with it.
            Helper.KillProcessZishen();
        }
        #endregion
        #region//停止采集的时候恢复当前按钮
        /// <summary>
        /// Asks the worker to stop and hands the controls back at once. Pause, stop and continue
        /// are not turned off here; they stay enabled until the next grab or a worker completion.
        /// </summary>
        private void btn_stop_Click(object sender, EventArgs e)
        {
            stop_state = "1";
            // A suspended thread cannot read stop_state, so it is resumed first. It then reaches
            // its next stop check and returns.
            if (thr != null && (thr.ThreadState & (ThreadState.Suspended | ThreadState.SuspendRequested)) != 0) thr.Resume();
            // Dropping the reference means pause and continue do nothing until another grab
            // starts.
            thr = null;
            btn_houtui.Enabled = true;
            btn_Qianjin.Enabled = true;
            btn_zhuaqu.Enabled = true;
            btn_ZhanTie.Enabled = true;
            btn_zhuandao.Enabled = true;
            btn_Quanxuan.Enabled = true;
            btn_Quanbuxuan.Enabled = true;
            btn_FanXuan.Enabled = true;
            btn_Enter.Enabled = true;
            btn_del_goods.Enabled = true;
            btn_DaoChu.Enabled = true;
            btn_clear.Enabled = true;
        }
        #endregion
        #region//暂停采集
        private void btn_zanting_Click(object sender, EventArgs e)
        {
            if (thr == null) return;
            // Suspends the worker wherever it is. Selection, delete and export come back on so the
            // rows collected so far can be used, while navigation stays disabled.
            thr.Suspend();
            btn_Quanxuan.Enabled = true;
            btn_Quanbuxuan.Enabled = true;
            btn_FanXuan.Enabled = true;
            btn_Enter.Enabled = true;
            btn_del_goods.Enabled = true;
            btn_DaoChu.Enabled = true;
        }
        #endregion

        #region//继续采集
        private void btn_jixu_Click(object sender, EventArgs e)
        {
            // Continue only acts on a thread that is suspended or about to be. Otherwise the click
            // does nothing.
            if (thr == null || (thr.ThreadState & (ThreadState.Suspended | ThreadState.SuspendRequested)) == 0) return;
            thr.Resume();
            // Turns selection, delete and export off again so the grid is left alone while rows
            // are being appended.
            btn_Quanxuan.Enabled = false;
            btn_Quanbuxuan.Enabled = false;
            btn_FanXuan.Enabled = false;
            btn_Enter.Enabled = false;
            btn_del_goods.Enabled = false;
            btn_DaoChu.Enabled = false;
        }
        #endregion

        #region//timer4更新时间,超过时间关闭进程
        private void timer4_Tick(object sender, EventArgs e)
        {
            fuwuqi_time_++;
            // Once fuwuqi_time_ reaches daoqi_time_ the process ends. Because daoqi_time_ is 0 in
            // the shown code, the first tick would already end it whenever timer4 runs.
            if (daoqi_time_ - fuwuqi_time_ <= 0)
            {
                Helper.KillProcessZishen();
                timer4.Enabled = false;
                timer4.Dispose();
            }
        }
        #endregion

        #region//标题导出到text
        /// <summary>
        /// The same flow as the address export, but it writes column 2, the titles, one per checked
        /// row.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            SaveFileDialog s1 = new SaveFileDialog();
            s1.Filter = "txt Files(*.txt)|*.txt";
            if (dgv_UrlCaiji.Rows.Count > 0)
            {
                if (s1.ShowDialog() == DialogResult.OK)
                {
                    StreamWriter sw = new StreamWriter(s1.FileName, false, Encoding.Default);
                    string content = "";
                    for (int i = 0; i < dgv_UrlCaiji.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dgv_UrlCaiji.Rows[i].Cells[1].Value))//商品标题
                        {
                            content += dgv_UrlCaiji.Rows[i].Cells[2].Value + "\r\n";
                        }
                    }
                    sw.Write(content);
                    sw.Close();
                    MessageBox.Show("导入文件成功!");
                }
            }
        }

        #endregion
        #region//导出到text 带标题和url
        /// <summary>
        /// Writes one line per checked row as the address, then "======", then the title. Errors
        /// are swallowed without a message.
        /// </summary>
        private void btn_DbtDaoChu_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog s1 = new SaveFileDialog();
                s1.Filter = "txt Files(*.txt)|*.txt";
                if (dgv_UrlCaiji.Rows.Count > 0)
                {
                    if (s1.ShowDialog() == DialogResult.OK)
                    {
                        StreamWriter sw = new StreamWriter(s1.FileName, false, Encoding.Default);
                        string content = "";
                        for (int i = 0; i < dgv_UrlCaiji.Rows.Count; i++)
                        {
                            if (Convert.ToBoolean(dgv_UrlCaiji.Rows[i].Cells[1].Value))//商品地址
                            {
                                content += dgv_UrlCaiji.Rows[i].Cells[3].Value + "======" + dgv_UrlCaiji.Rows[i].Cells[2].Value + "\r\n";
                            }
                        }
                        sw.Write(content);
                        sw.Close();
                        MessageBox.Show("导入文件成功!");
                    }
                }
            }
            catch (Exception)
            {
            }
        }



        #endregion

        #region//筛选
        private void btn_Shaixuan_Click(object sender, EventArgs e)
        {
            try
            {
                string jiage1_str = txt_jiage1.Text.Trim();
                string jiage2_str = txt_jiage2.Text.Trim();
                //价格为空都不可以筛选
                if (!string.IsNullOrEmpty(jiage1_str) && string.IsNullOrEmpty(jiage2_str))
                {
                    double jiage1 = Convert.ToDouble(jiage1_str);
                    if (dgv_UrlCaiji.Rows.Count > 0)
                    {
                        // Iterates from the last row down, so each removal only shifts rows that
                        // have already been checked.
                        for (int i = dgv_UrlCaiji.Rows.Count - 1; i >= 0; i--)
                        {
                            string jiage_str = dgv_UrlCaiji.Rows[i].Cells[4].Value.ToString();
                            double jiage;
                            // An empty price counts as 0, so it is removed whenever the minimum is
                            // above 0. A price that is not a number keeps its row.
                            if (!double.TryParse(string.IsNullOrEmpty(jiage_str) ? "0" : jiage_str, out jiage)) continue;//价格不是数字的行不筛选
                            if (jiage1 > jiage)
                            {
                                dgv_UrlCaiji.Rows.Remove(dgv_UrlCaiji.Rows[i]);
                            }
                        }
                    }
                    XuHaoChongPaiXu();
                }
                else if (string.IsNullOrEmpty(jiage1_str) && !string.IsNullOrEmpty(jiage2_str))
                {
                    double jiage2 = Convert.ToDouble(jiage2_str);
                    if (dgv_UrlCaiji.Rows.Count > 0)
                    {
                        for (int i = dgv_UrlCaiji.Rows.Count - 1; i >= 0; i--)
                        {
                            string jiage_str = dgv_UrlCaiji.Rows[i].Cells[4].Value.ToString();
                            double jiage;
                            if (!double.TryParse(string.IsNullOrEmpty(jiage_str) ? "0" : jiage_str, out jiage)) continue;//价格不是数字的行不筛选
                            if (jiage2 < jiage)
                            {
                                dgv_UrlCaiji.Rows.Remove(dgv_UrlCaiji.Rows[i]);
                            }
                        }
                    }
                    XuHaoChongPaiXu();
                }
                else if (!string.IsNullOrEmpty(jiage1_str) && !string.IsNullOrEmpty(jiage2_str))
                {
                    double jiage1 = Convert.ToDouble(jiage1_str);
                    double jiage2 = Convert.ToDouble(jiage2_str);
                    if (dgv_UrlCaiji.Rows.Count > 0)
                    {
                        for (int i = dgv_UrlCaiji.Rows.Count - 1; i >= 0; i--)
                        {
                            string jiage_str = dgv_UrlCaiji.Rows[i].Cells[4].Value.ToString();
                            double jiage;
                            if (!double.TryParse(string.IsNullOrEmpty(jiage_str) ? "0" : jiage_str, out jiage)) continue;//价格不是数字的行不筛选
                            // Both bounds are inclusive of the rows kept: a row is removed only
                            // when it is strictly below the minimum or strictly above the maximum.
                            if (jiage1 > jiage || jiage2 < jiage)
                            {
                                dgv_UrlCaiji.Rows.Remove(dgv_UrlCaiji.Rows[i]);
                            }
                        }
                    }
                    XuHaoChongPaiXu();
                }
                else
                {
                    MessageBox.Show("请填写筛选的价格");
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Renumbers column 0 from each row's Index. Index equals the loop position here, so the
        /// result matches Dgv_CxPx.
        /// </summary>
        private void XuHaoChongPaiXu()
        {
            try
            {
                if (dgv_UrlCaiji.Rows.Count > 0)
                {
                    for (int i = 0; i < dgv_UrlCaiji.Rows.Count; i++)
                    {
                        int hangshu = dgv_UrlCaiji.Rows[i].Index;

                        dgv_UrlCaiji.Rows[i].Cells[0].Value = (hangshu + 1).ToString();

                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region//过滤并删除
        /// <summary>
        /// Removes every row whose title contains any one of the keywords, one keyword per line.
        /// Example: keywords "red" and "blue" remove "red cup" and "blue pen" and keep "green box".
        /// Matching is case-sensitive substring matching. An empty box only shows a prompt.
        /// </summary>
        private void btn_guolv_Click(object sender, EventArgs e)
        {
            try
            {
                string panduan = "";
                // First folds CRLF into LF and then expands every LF back to CRLF, so lines ending
                // in a bare LF are split as well. Trim(' ') removes only spaces.
                string guolv_str = txt_guolv.Text.Trim(' ').Replace("\r\n", "\n").Replace("\n", "\r\n");
                List<string> guolv_list = new List<string>();
                if (!string.IsNullOrEmpty(guolv_str))
                {
                    if (guolv_str.Contains("\r\n"))
                    {
                        guolv_list = Helper.splitSpecial(guolv_str, "\r\n", true).ToList();
                    }
                    else
                    {
                        guolv_list.Add(guolv_str);
                    }
                    if (dgv_UrlCaiji.Rows.Count > 0)
                    {
                        for (int i = dgv_UrlCaiji.Rows.Count - 1; i >= 0; i--)
                        {
                            panduan = "";
                            // Removal goes by the row's own Index, which equals i because the loop
                            // runs backwards over a grid that only shrinks below i.
                            int hangshu = dgv_UrlCaiji.Rows[i].Index;
                            string title = dgv_UrlCaiji.Rows[i].Cells[2].Value.ToString();
                            for (int j = guolv_list.Count - 1; j >= 0; j--)
                            {
                                // Any keyword hit marks the row. The loop keeps checking the rest,
                                // but that does not change the outcome.
                                if (title.Contains(guolv_list[j]))
                                {
                                    panduan = "1";
                                }
                            }
                            if (panduan == "1")
                            {
                                dgv_UrlCaiji.Rows.RemoveAt(hangshu);
                            }

                        }
                    }
                    XuHaoChongPaiXu();
                }
                else
                {
                    MessageBox.Show("请填写过滤的关键词");
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region//过滤并保留
        /// <summary>
        /// The inverse filter: a row is removed only when its title contains none of the keywords.
        /// Example: keywords "red" and "blue" keep "red cup" and remove "green box".
        /// </summary>
        private void btn_guolvbaoliu_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> guolv_list = new List<string>();
                string guolv_str = txt_guolv.Text.Trim(' ').Replace("\r\n", "\n").Replace("\n", "\r\n");
                if (!string.IsNullOrEmpty(guolv_str))
                {
                    if (guolv_str.Contains("\r\n"))
                    {
                        guolv_list = Helper.splitSpecial(guolv_str, "\r\n", true).ToList();
                    }
                    else
                    {
                        guolv_list.Add(guolv_str);
                    }
                    if (dgv_UrlCaiji.Rows.Count > 0)
                    {
                        for (int i = dgv_UrlCaiji.Rows.Count - 1; i >= 0; i--)
                        {
                            int hangshu = dgv_UrlCaiji.Rows[i].Index;
                            string title = dgv_UrlCaiji.Rows[i].Cells[2].Value.ToString();
                            int missCount = 0;
                            foreach (var item in guolv_list)
                            {
                                if (!title.Contains(item))
                                {
                                    missCount++;
                                }
                            }
                            // missCount reaches the keyword count only when every keyword was
                            // missing from the title.
                            if (missCount == guolv_list.Count)
                            {
                                dgv_UrlCaiji.Rows.RemoveAt(hangshu);
                            }

                        }
                    }
                    XuHaoChongPaiXu();
                }
                else
                {
                    MessageBox.Show("请填写过滤的关键词");
                }
            }
            catch (Exception)
            {
            }
            
        }
        #endregion

        /// <summary>
        /// Replaces the old text with the new text in every title that contains it, every
        /// occurrence included. Example: old "XL" and new "L" turn "Shirt XL" into "Shirt L". An
        /// empty new text deletes the matched text.
        /// </summary>
        private void btn_tihuan_Click(object sender, EventArgs e)
        {
            try
            {
                //标题替换
                if (dgv_UrlCaiji.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(txt_oldtitle.Text))
                    {
                        for (int i = 0; i < dgv_UrlCaiji.Rows.Count; i++)
                        {
                            int hangshu = dgv_UrlCaiji.Rows[i].Index;//行数
                            string title = dgv_UrlCaiji.Rows[hangshu].Cells[2].Value.ToString();
                            // Titles that do not contain the old text are left untouched, and an
                            // empty old text is refused before this point.
                            if (title.Contains(txt_oldtitle.Text.Trim(' ')))
                            {
                                dgv_UrlCaiji.Rows[hangshu].Cells[2].Value = title.Replace(txt_oldtitle.Text.Trim(), txt_newtitle.Text.Trim());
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
            catch (Exception)
            {
            }
        }

        #region//转淘宝主页
        private void btn_tbzhuye_Click(object sender, EventArgs e)
        {
            // Fixed start pages; AddressChanged then updates the address box and the cookie
            // string.
            webBrowser1.Load("https://www.taobao.com/");
        }
        #endregion
        #region//转淘宝联盟主页
        private void btn_tblmZhuye_Click(object sender, EventArgs e)
        {
            webBrowser1.Load("https://pub.alimama.com/promo/search/index.htm");
        }
        #endregion

        #region//抓取淘宝关键词搜索结果或店铺商品
        /// <summary>
        /// Starts the taobao search-or-shop grab on the page currently shown, with the same
        /// preparation as the hidden grab button.
        /// </summary>
        private void btn_zhuaQuKey_Click(object sender, EventArgs e)
        {
            try
            {
                btn_zanting.Enabled = true;
                btn_stop.Enabled = true;
                btn_jixu.Enabled = true;
                stop_state = "";//暂停采集的状态，停止采集后为1
                zhuaqu_state = "";//点击抓取后置空
                lbl_jindu.Text = "正在抓取，请等待...";
                Th_zhuaqu();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region//卖家中心抓取商品

        private void btn_DpGoodsZhuaQu_Click(object sender, EventArgs e)
        {
            try
            {
                btn_zanting.Enabled = true;
                btn_stop.Enabled = true;
                btn_jixu.Enabled = true;
                stop_state = "";//暂停采集的状态，停止采集后为1
                zhuaqu_state = "";//点击抓取后置空
                lbl_jindu.Text = "正在抓取，请等待...";
                Th_DpChShouZhong();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The same preparation as Th_zhuaqu, but the worker it starts parses the seller center's
        /// on-sale table.
        /// </summary>
        public void Th_DpChShouZhong()
        {
            try
            {
                lbl_jindu.Visible = true;
                timer1.Enabled = true;
                timer1.Start();
                //更改按钮的状态
                btn_houtui.Enabled = false;
                btn_Qianjin.Enabled = false;
                btn_zhuaqu.Enabled = false;
                btn_ZhanTie.Enabled = false;
                btn_zhuandao.Enabled = false;
                btn_Quanxuan.Enabled = false;
                btn_Quanbuxuan.Enabled = false;
                btn_FanXuan.Enabled = false;
                btn_Enter.Enabled = false;
                btn_del_goods.Enabled = false;
                btn_DaoChu.Enabled = false;
                btn_clear.Enabled = false;

                thr = new Thread(() => zhuqu_DpChuShouZhong());
                thr.IsBackground = true;
                thr.Start();

            }
            catch (Exception ex)
            {
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "Th_zhuaqu");
            }

        }

        /// <summary>
        /// Parses the seller center's on-sale table from the current page. It narrows the HTML to
        /// the table body, splits it into rows, and reads the id after "ID:", the price after "¥"
        /// and the title from the first new-tab anchor. Unlike zhuqu, its catch only restores the
        /// buttons and logs, without a message box.
        /// </summary>
        public void zhuqu_DpChuShouZhong()
        {
            try
            {
                uplable updateLabel = new uplable(Update_lbl);
                upBtn setButtons = new upBtn(upbtn_state);
                BingDv bindGrid = new BingDv(Bing_dv);

                int yema = 0;
                string state = "1";
                ChromiumWebBrowser chromium = this.webBrowser1;
                List<ms_model> goodList = new List<ms_model>();
                string pageInfo = chromium.GetMainFrame().GetSourceAsync().Result;

                // Cuts from the table body div to the next "<script>", then keeps only the tbody
                // contents. An empty tbody skips parsing entirely.
                string pageInfoJson = Helper.GetZhongjianStr(pageInfo, "<div class=\"next-table-body\">", "<script>", "", "", 1, 1);
                string tbodyStr = Helper.GetZhongjianStr(pageInfoJson, "<tbody>", "</tbody>", "", "", 1, 1);
                if (tbodyStr != "")
                {
                    string s_str = "<tr";
                    string e_str = "</tr>";
                    // isAll true with "<tr" as the start marker also matches "<tr " openings that
                    // carry attributes.
                    List<string> rStr1 = str_FindStr(tbodyStr, s_str, e_str, 0, true, false, false, "", "", "", "");
                    if (rStr1 != null && rStr1.Count > 0)
                    {
                        for (int i = 0; i < rStr1.Count; i++)
                        {

                            string goodid = Helper.GetZhongjianStr(rStr1[i], "ID:", "<", "", "", 1, 1);
                            string goodjg = Helper.GetZhongjianStr(rStr1[i], "¥", "<", "", "", 1, 1);
                            string goodtitle1 = Helper.GetZhongjianStr(rStr1[i], "<a target=\"_blank\"", "</a>", "", "", 1, 1);
                            // Appending "&" gives the cut an end marker when the title has no
                            // entity. Example: an anchor ending in `">Cup` yields "Cup", and one
                            // holding `">Cup&nbsp;x` also yields "Cup".
                            string goodtitle = Helper.GetZhongjianStr(goodtitle1 + "&", ">", "&", "", "", 1, 1);

                            ms_model mydz = new ms_model();
                            mydz.goods_id = goodid.Trim();
                            mydz.price = goodjg.Trim();
                            mydz.title = goodtitle.Trim();
                            if (!string.IsNullOrEmpty(mydz.goods_id))
                            {
                                goodList.Add(mydz);
                            }
                        }

                    }

                }
                if (goodList.Count > 0)
                {
                    yema++;
                    for (int j = 0; j < goodList.Count; j++)
                    {
                        if (stop_state == "1") return;
                        List<string> rStrnew = new List<string>();
                        rStrnew.Add("https://item.taobao.com/item.htm?id=" + goodList[j].goods_id + split_str1 + goodList[j].title + split_str1 + goodList[j].price);
                        this.Invoke(bindGrid, new object[] { rStrnew, "" });
                        this.Invoke(updateLabel, new object[] { yema.ToString(), 0 });
                    }
                }
                state = "1";
                if (state == "1")
                {
                    zhuaqu_state = "1";
                    this.Invoke(setButtons, new object[] { true });
                }
            }
            catch (Exception ex)
            {
                zhuaqu_state = "1";
                this.Invoke(new upBtn(upbtn_state), new object[] { true });
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "zhuqu");
            }

        }

        #endregion

        #region//转到我的出售宝贝
        private void button2_Click(object sender, EventArgs e)
        {
            // Opens the on-sale tab of the seller's item manager, which zhuqu_DpChuShouZhong
            // expects to parse.
            webBrowser1.Load("https://item.publish.taobao.com/taobao/manager/render.htm?tab=on_sale");
        }

        #endregion

        #region//抓取淘宝联盟

        /// <summary>
        /// Starts the affiliate search grab on the page currently shown.
        /// </summary>
        private void btnZhuQutblm_Click(object sender, EventArgs e)
        {
            try
            {
                btn_zanting.Enabled = true;
                btn_stop.Enabled = true;
                btn_jixu.Enabled = true;
                stop_state = "";//暂停采集的状态，停止采集后为1
                zhuaqu_state = "";//点击抓取后置空
                lbl_jindu.Text = "正在抓取，请等待...";
                Th_tblm();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The same preparation as Th_zhuaqu, with zhuqu_TbLm as the worker.
        /// </summary>
        public void Th_tblm()
        {
            try
            {
                lbl_jindu.Visible = true;
                timer1.Enabled = true;
                timer1.Start();
                //更改按钮的状态
                btn_houtui.Enabled = false;
                btn_Qianjin.Enabled = false;
                btn_zhuaqu.Enabled = false;
                btn_ZhanTie.Enabled = false;
                btn_zhuandao.Enabled = false;
                btn_Quanxuan.Enabled = false;
                btn_Quanbuxuan.Enabled = false;
                btn_FanXuan.Enabled = false;
                btn_Enter.Enabled = false;
                btn_del_goods.Enabled = false;
                btn_DaoChu.Enabled = false;
                btn_clear.Enabled = false;

                thr = new Thread(() => zhuqu_TbLm());
                thr.IsBackground = true;
                thr.Start();

            }
            catch (Exception ex)
            {
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "Th_zhuaqu");
            }
        }
        /// <summary>
        /// Parses the affiliate search results from the current page. Each product span gives the
        /// id between "?id=" and the next "&amp;", the price from the red price div and the title
        /// from the anchor after "goldclick", with tags removed. Rows use the Taobao item address.
        /// </summary>
        public void zhuqu_TbLm()
        {
            try
            {
                uplable updateLabel = new uplable(Update_lbl);
                upBtn setButtons = new upBtn(upbtn_state);
                BingDv bindGrid = new BingDv(Bing_dv);

                int yema = 0;
                string state = "1";
                ChromiumWebBrowser chromium = this.webBrowser1;
                List<ms_model> goodList = new List<ms_model>();
                string pageInfo = chromium.GetMainFrame().GetSourceAsync().Result;

                string s_str1 = "<span mxv=\"products\"";
                // The end marker is five closing divs followed by the span close, so each match
                // covers one whole product card.
                string e_str1 = "</div></div></div></div></div></span>";
                List<string> rStr2 = str_FindStr(pageInfo, s_str1, e_str1, 0, true, false, false, "", "", "", "");
                if (rStr2 != null && rStr2.Count > 0)
                {
                    for (int j1 = 0; j1 < rStr2.Count; j1++)
                    {
                        string goodid = Helper.GetZhongjianStr(rStr2[j1], "?id=", "&", "", "", 1, 1);
                        string goodjg = Helper.GetZhongjianStr(rStr2[j1], "class=\"price-info-num color-red\">", "</div>", "", "", 1, 1);
                        string goodname = Helper.GetZhongjianStr(rStr2[j1], "goldclick", "</a>", "", "", 1, 1);
                        // The same appended "&" trick as the seller table: the title stops at the
                        // first entity or, failing that, at the added marker.
                        string goodttile = Helper.GetZhongjianStr(goodname + "&", ">", "&", "", "", 1, 1);
                        goodttile = Helper.RemoveHTMLTag(goodttile);
                        ms_model mydz = new ms_model();
                        mydz.goods_id = goodid.Trim();
                        mydz.price = goodjg.Trim();
                        mydz.title = goodttile.Trim();
                        if (!string.IsNullOrEmpty(mydz.goods_id))
                        {
                            goodList.Add(mydz);
                        }
                    }
                }
                if (goodList.Count > 0)
                {
                    yema++;
                    for (int j = 0; j < goodList.Count; j++)
                    {
                        if (stop_state == "1") return;
                        List<string> rStrnew = new List<string>();
                        rStrnew.Add("https://item.taobao.com/item.htm?id=" + goodList[j].goods_id + split_str1 + goodList[j].title + split_str1 + goodList[j].price);
                        this.Invoke(bindGrid, new object[] { rStrnew, "" });
                        this.Invoke(updateLabel, new object[] { yema.ToString(), 0 });
                    }
                }
                state = "1";
                if (state == "1")
                {
                    zhuaqu_state = "1";
                    this.Invoke(setButtons, new object[] { true });
                }
            }
            catch (Exception ex)
            {
                zhuaqu_state = "1";
                this.Invoke(new upBtn(upbtn_state), new object[] { true });
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "zhuqu");
            }

        }




        #endregion

        #region//抓取1688联盟
        /// <summary>
        /// Grabs cards from the 1688 alliance search page. The card does not show the product id,
        /// so the worker fetches each card's link with HttpHelper.HttpGet, using GBK and the saved
        /// alliance cookie, and reads the id from the page's b2c_auction meta tag. That means one
        /// blocking request per card on this thread, and this loop has no stop check.
        /// </summary>
        public void zhuqu_1688Lm()
        {
            try
            {
                uplable updateLabel = new uplable(Update_lbl);
                upBtn setButtons = new upBtn(upbtn_state);
                BingDv bindGrid = new BingDv(Bing_dv);

                int yema = 0;
                string state = "1";
                ChromiumWebBrowser chromium = this.webBrowser1;
                List<ms_model> goodList = new List<ms_model>();
                string pageInfo = chromium.GetMainFrame().GetSourceAsync().Result;

                //1688联盟
                string s_str2 = "class=\"block-search-box";
                string e_str2 = "月销：";
                List<string> rStr3 = str_FindStr(pageInfo, s_str2, e_str2, 0, true, false, false, "", "", "", "");
                if (rStr3 != null && rStr3.Count > 0)
                {
                    for (int j1 = 0; j1 < rStr3.Count; j1++)
                    {
                        string url = Helper.GetZhongjianStr(rStr3[j1], "href=\"", "\"", "", "", 1, 1);
                        // Turns HTML-escaped ampersands back into plain ones. For example,
                        // "a?x=1&amp;y=2" becomes "a?x=1&y=2".
                        url = url.Replace("amp;", "");
                        string html = HttpHelper.HttpGet(url, "", "gbk", Helper.GetValue("cookie"), "");

                        // A failed or cookie-less fetch leaves the id empty, and the card is then
                        // dropped by the id check below.
                        string goodid = Helper.GetZhongjianStr(html, "name=\"b2c_auction\" content=\"", "\"", "", "", 1, 1);
                        string goodjg = Helper.GetZhongjianStr(rStr3[j1], "class=\"integer\">", "</span>", "", "", 1, 1);
                        string goodtitle = Helper.GetZhongjianStr(rStr3[j1], "target=\"_blank\" title=\"", "\">", "", "", 1, 1);
                        goodtitle = Helper.RemoveHTMLTag(goodtitle);
                        ms_model mydz = new ms_model();
                        mydz.goods_id = goodid.Trim();
                        mydz.price = goodjg.Trim();
                        mydz.title = goodtitle.Trim();
                        if (!string.IsNullOrEmpty(mydz.goods_id))
                        {
                            goodList.Add(mydz);
                        }
                    }
                }
                if (goodList.Count > 0)
                {
                    yema++;
                    for (int j = 0; j < goodList.Count; j++)
                    {
                        List<string> rStrnew = new List<string>();
                        // Rows use the 1688 offer address, built from the id plus ".html", instead
                        // of a Taobao address.
                        rStrnew.Add("https://detail.1688.com/offer/" + goodList[j].goods_id + ".html" + split_str1 + goodList[j].title + split_str1 + goodList[j].price);
                        this.Invoke(bindGrid, new object[] { rStrnew, "" });
                        this.Invoke(updateLabel, new object[] { yema.ToString(), 0 });
                    }
                }
                state = "1";
                if (state == "1")
                {
                    zhuaqu_state = "1";
                    this.Invoke(setButtons, new object[] { true });
                }
            }
            catch (Exception ex)
            {
                zhuaqu_state = "1";
                this.Invoke(new upBtn(upbtn_state), new object[] { true });
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "zhuqu");
            }

        }
        #endregion
        #region//1688主页
        private void btn_1688zhuye_Click(object sender, EventArgs e)
        {
            webBrowser1.Load("https://www.1688.com/");
        }
        #endregion
        #region//抓取1688
        /// <summary>
        /// Starts the 1688 grab on the page currently shown.
        /// </summary>
        private void btn_zhuaqu1688_Click(object sender, EventArgs e)
        {
            try
            {
                btn_zanting.Enabled = true;
                btn_stop.Enabled = true;
                btn_jixu.Enabled = true;
                stop_state = "";//暂停采集的状态，停止采集后为1
                zhuaqu_state = "";//点击抓取后置空
                lbl_jindu.Text = "正在抓取，请等待...";
                Th_zhuaqu_1688();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The same preparation as Th_zhuaqu, with zhuqu_1688 as the worker.
        /// </summary>
        public void Th_zhuaqu_1688()
        {
            try
            {
                lbl_jindu.Visible = true;
                timer1.Enabled = true;
                timer1.Start();
                //更改按钮的状态
                btn_houtui.Enabled = false;
                btn_Qianjin.Enabled = false;
                btn_zhuaqu.Enabled = false;
                btn_ZhanTie.Enabled = false;
                btn_zhuandao.Enabled = false;
                btn_Quanxuan.Enabled = false;
                btn_Quanbuxuan.Enabled = false;
                btn_FanXuan.Enabled = false;
                btn_Enter.Enabled = false;
                btn_del_goods.Enabled = false;
                btn_DaoChu.Enabled = false;
                btn_clear.Enabled = false;

                thr = new Thread(() => zhuqu_1688());
                thr.IsBackground = true;
                thr.Start();

            }
            catch (Exception ex)
            {
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "Th_zhuaqu");
            }

        }
        /// <summary>
        /// Parses 1688 listings from the current page. The address picks the branch: keyword
        /// search, image search, dropship listing, or anything else as a shop's offer list. Each
        /// branch tries its layouts in order. All of them produce id, price and title, and the rows
        /// use the 1688 offer address.
        /// </summary>
        public void zhuqu_1688()
        {
            try
            {
                uplable updateLabel = new uplable(Update_lbl);
                upBtn setButtons = new upBtn(upbtn_state);
                BingDv bindGrid = new BingDv(Bing_dv);

                int yema = 0;
                string state = "1";
                ChromiumWebBrowser chromium = this.webBrowser1;
                List<ms_model> goodList = new List<ms_model>();
                string pageInfo = chromium.GetMainFrame().GetSourceAsync().Result;
                #region 1688搜索结果页
                // The search branch tries the older grid layout first, then the common-offer-list
                // layout, then inside that its brief card form.
                if (chromium.Address.Contains("s.1688.com/selloffer/offer_search.htm?"))
                {
                    try
                    {
                        string s_str = "class=\"sw-layout-main sw-layout-grid-first sw-offer-220";
                        string e_str = "class=\"sw-layout-side sw-offer-220\"";
                        List<string> rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                        if (rStr1.Count > 0)
                        {
                            s_str = "class=\"imgofferresult-mainBlock\"";
                            e_str = "class=\"imgofferresult-hoverBlock\"";
                            rStr1 = str_FindStr(rStr1[0], s_str, e_str, 0, false, false, false, "", "", "", "");
                            if (rStr1.Count > 0)
                            {
                                for (int j1 = 0; j1 < rStr1.Count; j1++)
                                {
                                    string d1 = "offerid=\"";
                                    string d1h = "\"";
                                    // In the older grid the id is the offerid attribute, and the
                                    // price comes from the title attribute of the price span.
                                    string goodid = Helper.GetZhongjianStr(rStr1[j1], d1, d1h, "", "", 1, 1);
                                    d1 = "<span class=\"sm-offer-priceNum sw-dpl-offer-priceNum\" title=\"";
                                    d1h = "\">";
                                    string goodjg = Helper.GetZhongjianStr(rStr1[j1], d1, d1h, "", "", 1, 1);
                                    d1 = "offer-stat=\"title\" title=\"";
                                    d1h = "\"";
                                    string goodtitle = Helper.GetZhongjianStr(rStr1[j1], d1, d1h, "", "", 1, 1)
                                        .Replace("<span class=\"H\">", "").Replace("\n", "")
                                        .Replace("</span>", "")
                                        .Replace("<span class=\"baoyou-intitle icon-service-free\">", "").Trim();
                                    ms_model mydz = new ms_model();
                                    mydz.goods_id = goodid.Trim();
                                    mydz.price = goodjg.Trim();
                                    mydz.title = goodtitle.Trim();
                                    if (!string.IsNullOrEmpty(mydz.goods_id))
                                    {
                                        goodList.Add(mydz);
                                    }
                                }

                            }
                        }
                        else
                        {
                            // Fallback for the newer search layout. It is tried only when the
                            // older grid container is missing.
                            s_str = "div class=\"common-offer-list\"";
                            e_str = "class=\"qrwlist\" data-spm=\"qrwlist\"";
                            rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                            if (rStr1.Count > 0)
                            {
                                s_str = "class=\"common-offer-card\"";
                                e_str = "class=\"company-tag-container\"";
                                List<string> rStr_list = str_FindStr(rStr1[0], s_str, e_str, 0, false, false, false, "", "", "", "");
                                if (rStr_list.Count > 0)
                                {
                                    for (int p = 0; p < rStr_list.Count; p++)
                                    {
                                        string d1 = "object_id@";
                                        string d1h = "^object_type";
                                        // Here the id sits between "object_id@" and "^object_type"
                                        // in the card's tracking data.
                                        string goodid = Helper.GetZhongjianStr(rStr_list[p], d1, d1h, "", "", 1, 1);
                                        d1 = "</div><div class=\"price\">";
                                        d1h = "</div>";
                                        string goodjg = Helper.GetZhongjianStr(rStr_list[p], d1, d1h, "", "", 1, 1);
                                        d1 = "<div class=\"title\">";
                                        d1h = "</div>";
                                        // Red highlight font tags are stripped too, so the titles
                                        // are plain text for the keyword filters.
                                        string goodtitle = Helper.GetZhongjianStr(rStr_list[p], d1, d1h, "", "", 1, 1).Replace("<span class=\"H\">", "")
                                            .Replace("\n", "")
                                            .Replace("</span>", "")
                                            .Replace("<span class=\"baoyou-intitle icon-service-free\">", "")
                                            .Replace("<font color=\"red\">", "")
                                            .Replace("</font>", "").Trim();
                                        ms_model mydz = new ms_model();
                                        mydz.goods_id = goodid.Trim();
                                        mydz.price = goodjg.Trim();
                                        mydz.title = goodtitle.Trim();
                                        if (!string.IsNullOrEmpty(mydz.goods_id))
                                        {
                                            goodList.Add(mydz);
                                        }
                                    }
                                }
                                else
                                {
                                    // Brief cards are tried only when no full card matched, and
                                    // their id ends at the first "^".
                                    s_str = "common-offer-card common-offer-card-brief";
                                    e_str = "<div class=\"rate-container\">";
                                    rStr1 = str_FindStr(rStr1[0], s_str, e_str, 0, false, false, false, "", "", "", "");
                                    if (rStr1.Count > 0)
                                    {
                                        for (int j1 = 0; j1 < rStr1.Count; j1++)
                                        {
                                            string d1 = "object_id@";
                                            string d1h = "^";
                                            string goodid = Helper.GetZhongjianStr(rStr1[j1], d1, d1h, "", "", 1, 1);
                                            d1 = "<div class=\"price\">";
                                            d1h = "</div>";
                                            string goodjg = Helper.GetZhongjianStr(rStr1[j1], d1, d1h, "", "", 1, 1);
                                            d1 = "<div class=\"title\">";
                                            d1h = "</div>";
                                            string goodtitle = Helper.GetZhongjianStr(rStr1[j1], d1, d1h, "", "", 1, 1).Replace("<span class=\"H\">", "")
                                                .Replace("\n", "")
                                                .Replace("</span>", "")
                                                .Replace("<span class=\"baoyou-intitle icon-service-free\">", "")
                                                .Replace("<font color=\"red\">", "")
                                                .Replace("</font>", "").Trim();
                                            ms_model mydz = new ms_model();
                                            mydz.goods_id = goodid.Trim();
                                            mydz.price = goodjg.Trim();
                                            mydz.title = goodtitle.Trim();
                                            if (!string.IsNullOrEmpty(mydz.goods_id))
                                            {
                                                goodList.Add(mydz);
                                            }
                                        }

                                    }
                                }

                            }
                        }

                    }
                    catch (Exception)
                    {
                    }
                }
                #endregion
                #region 1688相似图片
                else if (chromium.Address.Contains("s.1688.com/youyuan/index.htm?tab=imageSearch"))
                {
                    // The image search branch reads the id and price the same way as the older
                    // grid, but takes the title from the image's alt text.
                    string s_str = "class=\"sm-picsearch-list\"";
                    string e_str = "<div class=\"sm-offer-trigger\"";
                    List<string> rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                    if (rStr1.Count > 0)
                    {
                        s_str = "class=\"sm-offer-title sw-dpl-offer-title\"";
                        e_str = "class=\"sm-offer-infoMask\"";
                        rStr1 = str_FindStr(rStr1[0], s_str, e_str, 0, false, false, false, "", "", "", "");
                        if (rStr1.Count > 0)
                        {
                            for (int j1 = 0; j1 < rStr1.Count; j1++)
                            {
                                string d1 = "offerid=\"";
                                string d1h = "\"";
                                string goodid = Helper.GetZhongjianStr(rStr1[j1], d1, d1h, "", "", 1, 1);
                                d1 = "<span class=\"sm-offer-priceNum sw-dpl-offer-priceNum\" title=\"";
                                d1h = "\">";
                                string goodjg = Helper.GetZhongjianStr(rStr1[j1], d1, d1h, "", "", 1, 1);
                                d1 = "alt=\"";
                                d1h = "\">";
                                string goodtitle = Helper.GetZhongjianStr(rStr1[j1], d1, d1h, "", "", 1, 1)
                                    .Replace("<span class=\"H\">", "").Replace("\n", "")
                                    .Replace("</span>", "")
                                    .Replace("<span class=\"baoyou-intitle icon-service-free\">", "").Trim();
                                ms_model mydz = new ms_model();
                                mydz.goods_id = goodid.Trim();
                                mydz.price = goodjg.Trim();
                                mydz.title = goodtitle.Trim();
                                if (!string.IsNullOrEmpty(mydz.goods_id))
                                {
                                    goodList.Add(mydz);
                                }
                            }

                        }
                    }
                }
                #endregion
                #region 1688代销
                else if (chromium.Address.Contains("s.1688.com/daixiao"))
                {
                    // The dropship branch cuts the results area between the result and pagination
                    // markers, then each photo block up to the next bamboo marker.
                    string s_str = "sw-mid-result";
                    string e_str = "s-widget-pagination";
                    List<string> rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                    if (rStr1.Count > 0)
                    {
                        s_str = "sm-offer-photo sw-dpl-offer-photo";
                        e_str = "wsw-bamboo";
                        rStr1 = str_FindStr(rStr1[0], s_str, e_str, 0, false, false, false, "", "", "", "");
                        if (rStr1.Count > 0)
                        {
                            for (int j1 = 0; j1 < rStr1.Count; j1++)
                            {
                                string d1 = "offer/";
                                string d1h = ".html?";
                                // The id is the number between "offer/" and ".html?" in the
                                // product link.
                                string goodid = Helper.GetZhongjianStr(rStr1[j1], d1, d1h, "", "", 1, 1);
                                d1 = "<i>¥</i>";
                                d1h = "</span>";
                                string goodjg = Helper.GetZhongjianStr(rStr1[j1], d1, d1h, "", "", 1, 1).Trim();
                                d1 = "alt=\"";
                                d1h = "\">";
                                string goodtitle = Helper.GetZhongjianStr(rStr1[j1], d1, d1h, "", "", 1, 1)
                                        .Replace("<span class=\"H\">", "")
                                        .Replace("\n", "")
                                        .Replace("</span>", "")
                                        .Replace("<span class=\"baoyou-intitle icon-service-free\">", "")
                                        .Trim();
                                ms_model mydz = new ms_model();
                                mydz.goods_id = goodid.Trim();
                                mydz.price = goodjg.Trim();
                                mydz.title = goodtitle.Trim();
                                if (!string.IsNullOrEmpty(mydz.goods_id))
                                {
                                    goodList.Add(mydz);
                                }
                            }

                        }
                    }

                }
                #endregion
                #region 1688店铺商品列表
                else
                {
                    // Shop offer lists are tried with three marker pairs, from the most specific
                    // class to a generic list row.
                    string s_str = "class=\"ocms-fusion-1688-pc-cate1688-offerlist offerList";
                    string e_str = "class=\"channel-common-footer";
                    List<string> rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                    if (rStr1.Count == 0)
                    {
                        s_str = "class=\"ocms-fusion-1688-pc-cate1688-offerlist";
                        e_str = "class=\"channel-common-footer";
                        rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                        if (rStr1.Count == 0)
                        {
                            s_str = "ul class=\"offer-list-row\"";
                            e_str = "mod-winport_footer";
                            rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                        }
                    }
                    if (rStr1.Count > 0)
                    {
                        s_str = "class=\"cate1688-offer b2b-ocms-fusion-comp";
                        e_str = "</div></div></a></div>";
                        // Modern cards end at a fixed run of closing tags. The id is the first id
                        // attribute inside the card.
                        List<string> rStr2 = str_FindStr(rStr1[0], s_str, e_str, 0, false, false, false, "", "", "", "");
                        if (rStr2.Count > 0)
                        {
                            for (int j1 = 0; j1 < rStr2.Count; j1++)
                            {
                                string d1 = "id=\"";
                                string d1h = "\"";
                                string goodid = Helper.GetZhongjianStr(rStr2[j1], d1, d1h, "", "", 1, 1);
                                d1 = "class=\"alife-bc-uc-number\">";
                                d1h = "</span>";
                                string goodjg = Helper.GetZhongjianStr(rStr2[j1], d1, d1h, "", "", 1, 1);
                                d1 = "class=\"offer-title\">";
                                d1h = "</div>";
                                string goodtitle = Helper.GetZhongjianStr(rStr2[j1], d1, d1h, "", "", 1, 1);
                                ms_model mydz = new ms_model();
                                mydz.goods_id = goodid.Trim();
                                mydz.price = goodjg.Trim();
                                mydz.title = goodtitle.Trim();
                                if (!string.IsNullOrEmpty(mydz.goods_id))
                                {
                                    goodList.Add(mydz);
                                }
                            }

                        }
                        else
                        {
                            // Older shop lists use li items up to the add-to-cart link. The price
                            // is data-highprice, or the price-container text when that attribute
                            // is missing.
                            s_str = "<li data-";
                            e_str = "加入进货单</a>";
                            List<string> rStr3 = str_FindStr(rStr1[0], s_str, e_str, 0, false, false, false, "", "", "", "");
                            if (rStr3.Count > 0)
                            {
                                for (int j1 = 0; j1 < rStr3.Count; j1++)
                                {
                                    string d1 = "offerid=\"";
                                    string d1h = "\"";
                                    string goodid = Helper.GetZhongjianStr(rStr3[j1], d1, d1h, "", "", 1, 1);
                                    d1 = "data-highprice=\"";
                                    d1h = "\"";
                                    string goodjg = Helper.GetZhongjianStr(rStr3[j1], d1, d1h, "", "", 1, 1);
                                    if (goodjg == "")
                                    {
                                        d1 = "<em class=\"price-container\">";
                                        d1h = "</em>";
                                        goodjg = Helper.GetZhongjianStr(rStr3[j1], d1, d1h, "", "", 1, 1);
                                    }
                                    d1 = "class=\"title-link\"";
                                    d1h = "</div>";
                                    string goodtitle1 = Helper.GetZhongjianStr(rStr3[j1], d1, d1h, "", "", 1, 1);
                                    string goodtitle = "";
                                    if (goodtitle1 != "")
                                    {
                                        d1 = ">";
                                        d1h = "</a>";
                                        goodtitle = Helper.GetZhongjianStr(goodtitle1, d1, d1h, "", "", 1, 1);
                                    }
                                    ms_model mydz = new ms_model();
                                    mydz.goods_id = goodid.Trim();
                                    mydz.price = goodjg.Trim();
                                    mydz.title = goodtitle.Replace("<span class=\"H\">", "").Replace("\n", "")
                                        .Replace("</span>", "")
                                        .Replace("<span class=\"baoyou-intitle icon-service-free\">", "").Trim();
                                    if (!string.IsNullOrEmpty(mydz.goods_id))
                                    {
                                        goodList.Add(mydz);
                                    }
                                }

                            }
                        }
                    }

                }
                #endregion
                if (goodList.Count > 0)
                {
                    yema++;
                    for (int j = 0; j < goodList.Count; j++)
                    {
                        // Rows are sent one at a time, so a stop takes effect before the next row
                        // is added.
                        if (stop_state == "1") return;
                        List<string> rStrnew = new List<string>();
                        rStrnew.Add("https://detail.1688.com/offer/" + goodList[j].goods_id + ".html" + split_str1 + goodList[j].title + split_str1 + goodList[j].price);
                        this.Invoke(bindGrid, new object[] { rStrnew, "" });
                        this.Invoke(updateLabel, new object[] { yema.ToString(), 0 });
                    }
                }

                state = "1";
                if (state == "1")
                {
                    zhuaqu_state = "1";
                    this.Invoke(setButtons, new object[] { true });
                }
            }
            catch (Exception ex)
            {
                zhuaqu_state = "1";
                this.Invoke(new upBtn(upbtn_state), new object[] { true });
                // Parse errors inside the search branch are swallowed locally. This box only
                // appears for failures outside it, such as reading the page source.
                MessageBox.Show("抓取出错！");
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "zhuqu");
            }

        }

        #endregion
        #region//1688平价精选主页
        private void btn_1688pjzhuye_Click(object sender, EventArgs e)
        {
            webBrowser1.Load("https://pjjx.1688.com");
        }
        #endregion
        #region//抓取1688平价精选

        /// <summary>
        /// Starts the 1688 value-selection grab on the page currently shown.
        /// </summary>
        private void btn_zhuaqu1688pj_Click(object sender, EventArgs e)
        {
            try
            {
                btn_zanting.Enabled = true;
                btn_stop.Enabled = true;
                btn_jixu.Enabled = true;
                stop_state = "";//暂停采集的状态，停止采集后为1
                zhuaqu_state = "";//点击抓取后置空
                lbl_jindu.Text = "正在抓取，请等待...";
                Th_zhuaqu_1688pj();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The same preparation as Th_zhuaqu, with zhuqu_1688pj as the worker.
        /// </summary>
        public void Th_zhuaqu_1688pj()
        {
            try
            {
                lbl_jindu.Visible = true;
                timer1.Enabled = true;
                timer1.Start();
                //更改按钮的状态
                btn_houtui.Enabled = false;
                btn_Qianjin.Enabled = false;
                btn_zhuaqu.Enabled = false;
                btn_ZhanTie.Enabled = false;
                btn_zhuandao.Enabled = false;
                btn_Quanxuan.Enabled = false;
                btn_Quanbuxuan.Enabled = false;
                btn_FanXuan.Enabled = false;
                btn_Enter.Enabled = false;
                btn_del_goods.Enabled = false;
                btn_DaoChu.Enabled = false;
                btn_clear.Enabled = false;

                thr = new Thread(() => zhuqu_1688pj());
                thr.IsBackground = true;
                thr.Start();

            }
            catch (Exception ex)
            {
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "Th_zhuaqu");
            }

        }
        /// <summary>
        /// Parses the 1688 value-selection pages. A wxb keyword list is read as li items inside the
        /// offer list. Any other page tries four container marker pairs and then the card layout,
        /// or else two li layouts one after the other. Rows use the 1688 offer address.
        /// </summary>
        public void zhuqu_1688pj()
        {
            try
            {
                uplable updateLabel = new uplable(Update_lbl);
                upBtn setButtons = new upBtn(upbtn_state);
                BingDv bindGrid = new BingDv(Bing_dv);

                int yema = 0;
                string state = "1";
                ChromiumWebBrowser chromium = this.webBrowser1;
                List<ms_model> goodList = new List<ms_model>();
                string pageInfo = chromium.GetMainFrame().GetSourceAsync().Result;
                #region 1688搜索结果页
                if (chromium.Address.Contains("wxb.1688.com/list.html?key"))
                {
                    try
                    {
                        string s_str = "<ul class=\"offer-list fd-clr\">";
                        string e_str = "</ul>";
                        List<string> rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                        if (rStr1.Count > 0)
                        {
                            s_str = "<li>";
                            e_str = "</li>";
                            rStr1 = str_FindStr(rStr1[0], s_str, e_str, 0, false, false, false, "", "", "", "");
                            for (int j1 = 0; j1 < rStr1.Count; j1++)
                            {
                                string d1 = "data-id=\"";
                                string d1h = "\">";
                                string goodid = Helper.GetZhongjianStr(rStr1[j1], d1, d1h, "", "", 1, 1);
                                d1 = "</em>";
                                d1h = "</span>";
                                // The price is the text between the currency em and the end of its
                                // span.
                                string goodjg = Helper.GetZhongjianStr(rStr1[j1], d1, d1h, "", "", 1, 1);
                                d1 = "<dd class=\"title\">";
                                d1h = "</dd>";
                                string goodtitle = Helper.GetZhongjianStr(rStr1[j1], d1, d1h, "", "", 1, 1)
                                    .Replace("<span class=\"H\">", "").Replace("\n", "")
                                    .Replace("</span>", "")
                                    .Replace("<span class=\"baoyou-intitle icon-service-free\">", "").Trim();
                                // The dd title holds an anchor. When it is non-empty, only the
                                // anchor's inner text is kept.
                                if (goodtitle != "")
                                {
                                    d1 = ">";
                                    d1h = "</a>";
                                    goodtitle = Helper.GetZhongjianStr(goodtitle, d1, d1h, "", "", 1, 1)
                                    .Replace("<span class=\"H\">", "").Replace("\n", "")
                                    .Replace("</span>", "").Trim();
                                }

                                ms_model mydz = new ms_model();
                                mydz.goods_id = goodid.Trim();
                                mydz.price = goodjg.Trim();
                                mydz.title = goodtitle.Trim();
                                if (!string.IsNullOrEmpty(mydz.goods_id))
                                {
                                    goodList.Add(mydz);
                                }
                            }

                        }

                    }
                    catch (Exception)
                    {
                    }
                }
                #endregion

                #region 1688店铺商品列表
                else
                {
                    string s_str = "class=\"ocms-fusion-1688-pc-cate1688-offerlist offerList";
                    string e_str = "class=\"channel-common-footer";
                    List<string> rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                    // The container pairs are tried in order, and the first one that yields a
                    // block is the only block parsed.
                    if (rStr1.Count == 0)
                    {
                        s_str = "<ul class=\"offer-list fd-clr\">";
                        e_str = "</ul>";
                        rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                        if (rStr1.Count == 0)
                        {
                            s_str = "class=\"ocms-fusion-1688-pc-cate1688-offerlist";
                            e_str = "class=\"channel-common-footer";
                            rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                            if (rStr1.Count == 0)
                            {
                                s_str = "ul class=\"offer-list-row\"";
                                e_str = "class=\"pagination\"";
                                rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                            }
                        }


                    }
                    if (rStr1.Count > 0)
                    {
                        s_str = "class=\"cate1688-offer b2b-ocms-fusion-comp";
                        e_str = "</div></div></a></div>";
                        List<string> rStr2 = str_FindStr(rStr1[0], s_str, e_str, 0, false, false, false, "", "", "", "");
                        if (rStr2.Count > 0)
                        {
                            for (int j1 = 0; j1 < rStr2.Count; j1++)
                            {
                                string d1 = "id=\"";
                                string d1h = "\"";
                                string goodid = Helper.GetZhongjianStr(rStr2[j1], d1, d1h, "", "", 1, 1);
                                d1 = "class=\"alife-bc-uc-number\">";
                                d1h = "</span>";
                                string goodjg = Helper.GetZhongjianStr(rStr2[j1], d1, d1h, "", "", 1, 1);
                                d1 = "class=\"offer-title\">";
                                d1h = "</div>";
                                string goodtitle1 = Helper.GetZhongjianStr(rStr2[j1], d1, d1h, "", "", 1, 1);

                                ms_model mydz = new ms_model();
                                mydz.goods_id = goodid.Trim();
                                mydz.price = goodjg.Trim();
                                mydz.title = goodtitle1.Trim();
                                if (!string.IsNullOrEmpty(mydz.goods_id))
                                {
                                    goodList.Add(mydz);
                                }
                            }

                        }
                        else
                        {
                            if (rStr1.Count > 0)
                            {
                                s_str = "<li>";
                                e_str = "</li>";
                                // "<li>" only matches bare li tags, while the "<li data-" pass
                                // below matches li tags with data attributes. Both passes run in
                                // turn over the same block and add to the same list.
                                List<string> rStr3 = str_FindStr(rStr1[0], s_str, e_str, 0, false, false, false, "", "", "", "");
                                if (rStr3.Count > 0)
                                {
                                    for (int j1 = 0; j1 < rStr3.Count; j1++)
                                    {
                                        string d1 = "data-id=\"";
                                        string d1h = "\">";
                                        string goodid = Helper.GetZhongjianStr(rStr3[j1], d1, d1h, "", "", 1, 1);
                                        d1 = "</em>";
                                        d1h = "</span>";
                                        string goodjg = Helper.GetZhongjianStr(rStr3[j1], d1, d1h, "", "", 1, 1);
                                        d1 = "<dd class=\"title\">";
                                        d1h = "</dd>";
                                        string goodtitle = Helper.GetZhongjianStr(rStr3[j1], d1, d1h, "", "", 1, 1)
                                            .Replace("<span class=\"H\">", "").Replace("\n", "")
                                            .Replace("</span>", "")
                                            .Replace("<span class=\"baoyou-intitle icon-service-free\">", "").Trim();
                                        if (goodtitle != "")
                                        {
                                            d1 = ">";
                                            d1h = "</a>";
                                            goodtitle = Helper.GetZhongjianStr(goodtitle, d1, d1h, "", "", 1, 1)
                                            .Replace("<span class=\"H\">", "").Replace("\n", "")
                                            .Replace("</span>", "").Trim();
                                        }
                                        ms_model mydz = new ms_model();
                                        mydz.goods_id = goodid.Trim();
                                        mydz.price = goodjg.Trim();
                                        mydz.title = goodtitle.Trim();
                                        if (!string.IsNullOrEmpty(mydz.goods_id))
                                        {
                                            goodList.Add(mydz);
                                        }
                                    }
                                }
                            }
                            s_str = "<li data-";
                            e_str = "加入进货单</a>";
                            List<string> rStr1_1 = str_FindStr(rStr1[0], s_str, e_str, 0, false, false, false, "", "", "", "");
                            if (rStr1_1.Count > 0)
                            {
                                for (int j1 = 0; j1 < rStr1_1.Count; j1++)
                                {
                                    string d1 = "offerid=\"";
                                    string d1h = "\"";
                                    string goodid = Helper.GetZhongjianStr(rStr1_1[j1], d1, d1h, "", "", 1, 1);
                                    d1 = "data-highprice=\"";
                                    d1h = "\"";
                                    string goodjg = Helper.GetZhongjianStr(rStr1_1[j1], d1, d1h, "", "", 1, 1);
                                    if (goodjg == "")
                                    {
                                        d1 = "<em class=\"price-container\">";
                                        d1h = "</em>";
                                        goodjg = Helper.GetZhongjianStr(rStr1_1[j1], d1, d1h, "", "", 1, 1);
                                    }
                                    d1 = "class=\"title-link\"";
                                    d1h = "</div>";
                                    string goodtitle1 = Helper.GetZhongjianStr(rStr1_1[j1], d1, d1h, "", "", 1, 1);
                                    string goodtitle = "";
                                    if (goodtitle1 != "")
                                    {
                                        d1 = ">";
                                        d1h = "</a>";
                                        goodtitle = Helper.GetZhongjianStr(goodtitle1, d1, d1h, "", "", 1, 1);
                                    }
                                    ms_model mydz = new ms_model();
                                    mydz.goods_id = goodid.Trim();
                                    mydz.price = goodjg.Trim();
                                    mydz.title = goodtitle.Replace("<span class=\"H\">", "").Replace("\n", "")
                                    .Replace("</span>", "")
                                    .Replace("<span class=\"baoyou-intitle icon-service-free\">", "").Trim();
                                    if (!string.IsNullOrEmpty(mydz.goods_id))
                                    {
                                        goodList.Add(mydz);
                                    }
                                }

                            }
                        }
                    }

                }
                #endregion
                if (goodList.Count > 0)
                {
                    yema++;
                    for (int j = 0; j < goodList.Count; j++)
                    {
                        if (stop_state == "1") return;
                        List<string> rStrnew = new List<string>();
                        // Each item becomes a 1688 offer address followed by its title and price,
                        // joined with split_str1.
                        rStrnew.Add("https://detail.1688.com/offer/" + goodList[j].goods_id + ".html" + split_str1 + goodList[j].title + split_str1 + goodList[j].price);
                        this.Invoke(bindGrid, new object[] { rStrnew, "" });
                        this.Invoke(updateLabel, new object[] { yema.ToString(), 0 });
                    }
                }

                state = "1";
                if (state == "1")
                {
                    zhuaqu_state = "1";
                    this.Invoke(setButtons, new object[] { true });
                }
            }
            catch (Exception ex)
            {
                zhuaqu_state = "1";
                this.Invoke(new upBtn(upbtn_state), new object[] { true });
                MessageBox.Show("抓取出错！");
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "zhuqu");
            }

        }


        #endregion



        #region//1688联盟
        #region//1688联盟主页
        private void btn_1688lmzhuye_Click(object sender, EventArgs e)
        {
            // The designer hides this button and the alliance grab button, so both are reachable
            // only by calling them from code.
            webBrowser1.Load("https://aliance.1688.com/");
        }
        #endregion
        #region//抓取1688联盟

        /// <summary>
        /// Starts zhuqu_1688Lm, which also depends on the alliance cookie saved by FrameLoadEnd.
        /// </summary>
        private void btn_zhuqu1688lm_Click(object sender, EventArgs e)
        {
            try
            {
                btn_zanting.Enabled = true;
                btn_stop.Enabled = true;
                btn_jixu.Enabled = true;
                stop_state = "";//暂停采集的状态，停止采集后为1
                zhuaqu_state = "";//点击抓取后置空
                lbl_jindu.Text = "正在抓取，请等待...";
                Th_1688lm();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The same preparation as Th_zhuaqu, with zhuqu_1688Lm as the worker.
        /// </summary>
        public void Th_1688lm()
        {
            try
            {
                lbl_jindu.Visible = true;
                timer1.Enabled = true;
                timer1.Start();
                //更改按钮的状态
                btn_houtui.Enabled = false;
                btn_Qianjin.Enabled = false;
                btn_zhuaqu.Enabled = false;
                btn_ZhanTie.Enabled = false;
                btn_zhuandao.Enabled = false;
                btn_Quanxuan.Enabled = false;
                btn_Quanbuxuan.Enabled = false;
                btn_FanXuan.Enabled = false;
                btn_Enter.Enabled = false;
                btn_del_goods.Enabled = false;
                btn_DaoChu.Enabled = false;
                btn_clear.Enabled = false;

                thr = new Thread(() => zhuqu_1688Lm());
                thr.IsBackground = true;
                thr.Start();

            }
            catch (Exception ex)
            {
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "Th_zhuaqu");
            }

        } 
        #endregion
        #endregion

        private void btn_dtkzhuye_Click(object sender, EventArgs e)
        {
            // Opens the coupon listing page that zhuqu_dtk parses.
            webBrowser1.Load("http://www.dataoke.com/qlist/");
        }

        #region//抓取大淘客
        /// <summary>
        /// Starts the coupon-list grab on the page currently shown.
        /// </summary>
        private void btn_zhuqudtk_Click(object sender, EventArgs e)
        {
            try
            {
                btn_zanting.Enabled = true;
                btn_stop.Enabled = true;
                btn_jixu.Enabled = true;
                stop_state = "";//暂停采集的状态，停止采集后为1
                zhuaqu_state = "";//点击抓取后置空
                lbl_jindu.Text = "正在抓取，请等待...";
                Th_dtk();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The same preparation as Th_zhuaqu, with zhuqu_dtk as the worker.
        /// </summary>
        public void Th_dtk()
        {
            try
            {
                lbl_jindu.Visible = true;
                timer1.Enabled = true;
                timer1.Start();
                //更改按钮的状态
                btn_houtui.Enabled = false;
                btn_Qianjin.Enabled = false;
                btn_zhuaqu.Enabled = false;
                btn_ZhanTie.Enabled = false;
                btn_zhuandao.Enabled = false;
                btn_Quanxuan.Enabled = false;
                btn_Quanbuxuan.Enabled = false;
                btn_FanXuan.Enabled = false;
                btn_Enter.Enabled = false;
                btn_del_goods.Enabled = false;
                btn_DaoChu.Enabled = false;
                btn_clear.Enabled = false;

                thr = new Thread(() => zhuqu_dtk());
                thr.IsBackground = true;
                thr.Start();

            }
            catch (Exception ex)
            {
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "Th_zhuaqu");
            }

        }
        /// <summary>
        /// Parses the coupon listing from the current page. Each block from a data-id div to the
        /// author div gives the id from data_goodsid, the price from an inline "price:'...'" value
        /// and the title from the new-tab anchor's title, with tags removed. Rows use the Taobao
        /// item address.
        /// </summary>
        public void zhuqu_dtk()
        {
            try
            {
                uplable updateLabel = new uplable(Update_lbl);
                upBtn setButtons = new upBtn(upbtn_state);
                BingDv bindGrid = new BingDv(Bing_dv);

                int yema = 0;
                string state = "1";
                ChromiumWebBrowser chromium = this.webBrowser1;
                List<ms_model> goodList = new List<ms_model>();
                string pageInfo = chromium.GetMainFrame().GetSourceAsync().Result;

                string s_str1 = "<div data-id=\"";
                string e_str1 = "<div class=\"goods-author";
                List<string> rStr2 = str_FindStr(pageInfo, s_str1, e_str1, 0, true, false, false, "", "", "", "");
                if (rStr2 != null && rStr2.Count > 0)
                {
                    for (int j1 = 0; j1 < rStr2.Count; j1++)
                    {
                        string goodid = Helper.GetZhongjianStr(rStr2[j1], "data_goodsid=\"", "\"", "", "", 1, 1);
                        string goodjg = Helper.GetZhongjianStr(rStr2[j1], "price:'", "'", "", "", 1, 1);
                        // The title's end marker is a quote followed by a space, so a title
                        // attribute that is last in its tag will not match.
                        string goodttile = Helper.GetZhongjianStr(rStr2[j1], "target=\"_blank\" title=\"", "\" ", "", "", 1, 1);
                        goodttile = Helper.RemoveHTMLTag(goodttile);
                        ms_model mydz = new ms_model();
                        mydz.goods_id = goodid.Trim();
                        mydz.price = goodjg.Trim();
                        mydz.title = goodttile.Trim();
                        if (!string.IsNullOrEmpty(mydz.goods_id))
                        {
                            goodList.Add(mydz);
                        }
                    }
                }
                if (goodList.Count > 0)
                {
                    yema++;
                    for (int j = 0; j < goodList.Count; j++)
                    {
                        if (stop_state == "1") return;
                        List<string> rStrnew = new List<string>();
                        rStrnew.Add("https://item.taobao.com/item.htm?id=" + goodList[j].goods_id + split_str1 + goodList[j].title + split_str1 + goodList[j].price);
                        this.Invoke(bindGrid, new object[] { rStrnew, "" });
                        this.Invoke(updateLabel, new object[] { yema.ToString(), 0 });
                    }
                }
                state = "1";
                if (state == "1")
                {
                    zhuaqu_state = "1";
                    this.Invoke(setButtons, new object[] { true });
                }
            }
            catch (Exception ex)
            {
                zhuaqu_state = "1";
                this.Invoke(new upBtn(upbtn_state), new object[] { true });
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "zhuqu");
            }

        }

        #endregion

        #region//转京东主页

        private void btn_jdzhuye_Click(object sender, EventArgs e)
        {
            // Opens the JD home page; the search or shop pages reached from it are what zhuqu_jd
            // expects.
            webBrowser1.Load("https://www.jd.com");
        }

        #endregion

        #region//抓取京东
        #region//抓取京东商品

        /// <summary>
        /// Starts the JD grab on the page currently shown.
        /// </summary>
        private void btn_zhuaqujd_Click(object sender, EventArgs e)
        {
            try
            {
                btn_zanting.Enabled = true;
                btn_stop.Enabled = true;
                btn_jixu.Enabled = true;
                stop_state = "";//暂停采集的状态，停止采集后为1
                zhuaqu_state = "";//点击抓取后置空
                lbl_jindu.Text = "正在抓取，请等待...";
                Th_jd();
            }
            catch (Exception)
            {
            }
        }
        #endregion
        /// <summary>
        /// The same preparation as Th_zhuaqu, with zhuqu_jd as the worker.
        /// </summary>
        public void Th_jd()
        {
            try
            {
                lbl_jindu.Visible = true;
                timer1.Enabled = true;
                timer1.Start();
                //更改按钮的状态
                btn_houtui.Enabled = false;
                btn_Qianjin.Enabled = false;
                btn_zhuaqu.Enabled = false;
                btn_ZhanTie.Enabled = false;
                btn_zhuandao.Enabled = false;
                btn_Quanxuan.Enabled = false;
                btn_Quanbuxuan.Enabled = false;
                btn_FanXuan.Enabled = false;
                btn_Enter.Enabled = false;
                btn_del_goods.Enabled = false;
                btn_DaoChu.Enabled = false;
                btn_clear.Enabled = false;

                thr = new Thread(() => zhuqu_jd());
                thr.IsBackground = true;
                thr.Start();

            }
            catch (Exception ex)
            {
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "Th_zhuaqu");
            }

        }
        /// <summary>
        /// Parses JD listings from the current page. Search and category list addresses use the
        /// goods-list layouts, and any other page is treated as a shop. Each item gives an id, a
        /// price and a cleaned title. Rows use the JD item address built from the id plus ".html".
        /// </summary>
        public void zhuqu_jd()
        {
            try
            {
                uplable updateLabel = new uplable(Update_lbl);
                upBtn setButtons = new upBtn(upbtn_state);
                BingDv bindGrid = new BingDv(Bing_dv);

                int yema = 0;
                string state = "1";
                ChromiumWebBrowser chromium = this.webBrowser1;
                List<ms_model> goodList = new List<ms_model>();
                string pageInfo = chromium.GetMainFrame().GetSourceAsync().Result;
                #region 搜索结果页
                // Both capitalisations of the search path are checked because the substring test
                // is case-sensitive.
                if (webBrowser1.Address.Contains("search.jd.com/Search?") || webBrowser1.Address.Contains("list.jd.com/list") || webBrowser1.Address.Contains("search.jd.com/search?"))
                {
                    try
                    {
                        string s_str = "<div id=\"J_goodsList\"";
                        string e_str = "<div class=\"page clearfix\">";
                        List<string> rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                        if (rStr1.Count == 0)
                        {
                            s_str = "class=\"goods-list";
                            e_str = "<div class=\"page clearfix\">";
                            rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                        }
                        if (rStr1.Count > 0)
                        {
                            s_str = "<div class=\"gl-i-wrap\">";

                            e_str = "shopname";
                            // Items run from the wrap div to the shop name. The li form ending at
                            // the review count is the fallback.
                            List<string> rStr2 = str_FindStr(rStr1[0], s_str, e_str, 0, false, false, false, "", "", "", "");
                            if (rStr2.Count == 0)
                            {
                                s_str = "<li class=\"gl-item\">";
                                e_str = "人评价";
                                rStr2 = str_FindStr(rStr1[0], s_str, e_str, 0, false, false, false, "", "", "", "");
                            }
                            for (int j1 = 0; j1 < rStr2.Count; j1++)
                            {
                                string d1 = "item.jd.com/";
                                string d1h = ".html";
                                string goodid = Helper.GetZhongjianStr(rStr2[j1], d1, d1h, "", "", 1, 1);
                                // The fallback id is read from the price strong's class. For
                                // example, a class of J_100 gives "100".
                                if (goodid== "")
                                {
                                    d1 = "strong class=\"J_";
                                    d1h = "\"";
                                    goodid = Helper.GetZhongjianStr(rStr2[j1], d1, d1h, "", "", 1, 1);
                                }
                                // The fullwidth yen sign is tried first and the halfwidth one
                                // second, because the pages use either form.
                                d1 = "<em>￥</em><i>";
                                d1h = "</i>";
                                string goodjg = Helper.GetZhongjianStr(rStr2[j1], d1, d1h, "", "", 1, 1);
                                if (goodjg == "")
                                {
                                    d1 = "<em>¥</em><i>";
                                    d1h = "</i>";
                                    goodjg = Helper.GetZhongjianStr(rStr2[j1], d1, d1h, "", "", 1, 1);
                                }
                                d1 = "class=\"p-name";
                                d1h = "</div>";
                                string goodtitle = Helper.GetZhongjianStr(rStr2[j1], d1, d1h, "", "", 1, 1)
                                        .Replace("<span class=\"H\">", "").Replace("\n", "")
                                        .Replace("</span>", "")
                                        .Replace("<span class=\"baoyou-intitle icon-service-free\">", "").Trim();
                                if (goodtitle != "")
                                {
                                    d1 = "<em>";
                                    d1h = "</em>";
                                    goodtitle = Helper.GetZhongjianStr(goodtitle, d1, d1h, "", "", 1, 1)
                                       .Replace("<span class=\"H\">", "").Replace("\n", "")
                                       .Replace("</span>", "").Trim();
                                    if (goodtitle.Contains("p-tag"))
                                    {
                                        // A tag image before the name is dropped by keeping only
                                        // the text after its closing `">`.
                                        goodtitle = goodtitle.Substring(goodtitle.IndexOf("\">") + 2);
                                    }
                                    if (goodtitle.Contains("京东超市"))
                                    {
                                        // Each of these labels is four characters long, so adding
                                        // 4 drops the label and everything before it. For example,
                                        // "京东超市 Apple" becomes " Apple", which is trimmed later.
                                        goodtitle = goodtitle.Substring(goodtitle.IndexOf("京东超市") + 4);
                                    }
                                    if (goodtitle.Contains("京品电脑"))
                                    {
                                        goodtitle = goodtitle.Substring(goodtitle.IndexOf("京品电脑") + 4);
                                    }
                                    if (goodtitle.Contains("京东国际"))
                                    {
                                        goodtitle = goodtitle.Substring(goodtitle.IndexOf("京东国际") + 4);
                                    }
                                    if (goodtitle.Contains("京东精选"))
                                    {
                                        goodtitle = goodtitle.Substring(goodtitle.IndexOf("京东精选") + 4);
                                    }
                                    goodtitle = goodtitle.Replace("<font class=\"skcolor_ljg\">", "");
                                    goodtitle = goodtitle.Replace("</font>", "");
                                    goodtitle = goodtitle.Replace("<img class=\"p-tag3\" src=\"//img14.360buyimg.com/uba/jfs/t6919/268/501386350/1257/92e5fb39/5976fcf9Nd915775f.png\">", "");
                                    // Strips "amp;" so that escaped ampersands read as plain "&".
                                    goodtitle = goodtitle.Replace("amp;", "");
                                }


                                ms_model mydz = new ms_model();
                                mydz.goods_id = goodid.Trim();
                                mydz.price = goodjg.Trim();
                                mydz.title = goodtitle.Trim();
                                if (!string.IsNullOrEmpty(mydz.goods_id))
                                {
                                    goodList.Add(mydz);
                                }
                            }

                        }

                    }
                    catch (Exception)
                    {
                    }
                }
                #endregion
                #region 店铺商品
                else
                {
                    string s_str = "<div id=\"J_GoodsList\"";
                    string e_str = "<div class=\"jPage\">";
                    // The shop branch tries the goods-list container and then the module
                    // container, each up to its own end marker.
                    List<string> rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                    if (rStr1.Count == 0)
                    {
                        s_str = "<div class=\"j-module";
                        e_str = "<div id=\"salePushBannerFooter\"";
                        rStr1 = str_FindStr(pageInfo, s_str, e_str, 1, false, false, false, "", "", "", "");
                    }
                

                    if (rStr1.Count > 0)
                    {
                        s_str = "<div class=\"jGoodsInfo\">";
                        e_str = "人评价";
                        // Items are the info divs up to the review count, or the d-item list
                        // entries when there are none.
                        List<string> rStr2 = str_FindStr(rStr1[0], s_str, e_str, 0, false, false, false, "", "", "", "");
                        if (rStr2.Count == 0)
                        {
                            s_str = "class=\"d-item J-item\"";
                            e_str = "</li>";
                            rStr2 = str_FindStr(rStr1[0], s_str, e_str, 0, false, false, false, "", "", "", "");
                        }
                        if (rStr2.Count > 0)
                        {
                            for (int i = 0; i < rStr2.Count; i++)
                            {
                                string d1 = "//item.jd.com/";
                                string d1h = ".html";
                                string goodid = Helper.GetZhongjianStr(rStr2[i], d1, d1h, "", "", 1, 1);
                                d1 = "preprice=\"";
                                d1h = "\">";
                                string goodjg = Helper.GetZhongjianStr(rStr2[i], d1, d1h, "", "", 1, 1);
                                d1 = "target=\"_blank\" title=\"";
                                d1h = "\">";
                                string goodtitle = Helper.GetZhongjianStr(rStr2[i], d1, d1h, "", "", 1, 1);
                                // The title falls back from the anchor's title attribute, to the
                                // name element's title, to the anchor text.
                                if (goodtitle == "")
                                {
                                    d1 = "d-wname J-wname\" title=\"";
                                    d1h = "\"";
                                    goodtitle = Helper.GetZhongjianStr(rStr2[i], d1, d1h, "", "", 1, 1);
                                }
                                if (goodtitle == "")
                                {
                                    d1 = "target=\"_blank\">";
                                    d1h = "</a>";
                                    goodtitle = Helper.GetZhongjianStr(rStr2[i], d1, d1h, "", "", 1, 1);
                                }

                                ms_model mydz = new ms_model();
                                mydz.goods_id = goodid.Trim();
                                mydz.price = goodjg.Trim();
                                mydz.title = goodtitle.Trim();
                                if (!string.IsNullOrEmpty(mydz.goods_id))
                                {
                                    goodList.Add(mydz);
                                }
                            }

                        }
                    }

                }
                #endregion
                if (goodList.Count > 0)
                {
                    yema++;
                    for (int j = 0; j < goodList.Count; j++)
                    {
                        if (stop_state == "1") return;
                        List<string> rStrnew = new List<string>();
                        // Entries use the JD item address built from the id, then the title and
                        // price, joined with split_str1.
                        rStrnew.Add("https://item.jd.com/" + goodList[j].goods_id + ".html" + split_str1 + goodList[j].title + split_str1 + goodList[j].price);
                        this.Invoke(bindGrid, new object[] { rStrnew, "" });
                        this.Invoke(updateLabel, new object[] { yema.ToString(), 0 });
                    }
                }
                state = "1";
                if (state == "1")
                {
                    zhuaqu_state = "1";
                    this.Invoke(setButtons, new object[] { true });
                }
            }
            catch (Exception ex)
            {
                zhuaqu_state = "1";
                this.Invoke(new upBtn(upbtn_state), new object[] { true });
                MessageBox.Show("抓取出错！");
                Helper.jilu_error(ex.Message + "|" + ex.StackTrace, "zhuqu");
            }

        }




        #endregion

        #region//cookie读取器
        /// <summary>
        /// Adapts CefSharp's cookie visit to two events. SendCookie fires once per cookie. Visited
        /// fires when CefSharp disposes the visitor, which it does after the last cookie has been
        /// visited.
        /// </summary>
        public class CookieVisitor : ICookieVisitor
        {
            public event Action<CefSharp.Cookie> SendCookie;
            public event Action Visited;//所有cookie读取完成后
            /// <summary>
            /// Dispose is the only completion signal the visit gives, so the Visited event is
            /// raised here.
            /// </summary>
            public void Dispose()
            {
                if (Visited != null)
                {
                    Visited();
                }
            }
            /// <summary>
            /// count and total are not used. Each cookie is only forwarded to SendCookie.
            /// </summary>
            public bool Visit(CefSharp.Cookie cookie, int count, int total, ref bool deleteCookie)
            {
                // Leaves every cookie in the store; setting this to true would delete the visited
                // cookie.
                deleteCookie = false;
                if (SendCookie != null)
                {
                    SendCookie(cookie);
                }
                // Returning true tells CefSharp to keep visiting, so all cookies in the store are
                // passed on.
                return true;
            }
        }
        #endregion
    }
}
