using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CefSharp.WinForms;
using Pdd;
using PddCaiji.common;
using Xunit;

namespace PddCaiji.Tests
{
    /// <summary>
    /// The jobs of the link grabber, driven through its window and the browser stand-in.
    /// </summary>
    public class UrlCaijiTests
    {
        private const string ShopPage = "https://shop101.taobao.com/search.htm";

        static UrlCaijiTests()
        {
            Assert.NotNull(UrlCaijiApp.Main);
        }

        // ---------- steps ----------

        private static T C<T>(Fm_UrlCaiji w, string name)
        {
            return Ui.Get<T>(w, name);
        }

        private static void Click(Fm_UrlCaiji w, string name)
        {
            Ui.On(w, () => C<Button>(w, name).PerformClick());
        }

        private static string Address(Fm_UrlCaiji w)
        {
            return C<ChromiumWebBrowser>(w, "webBrowser1").Address;
        }

        private static void WaitPage(Fm_UrlCaiji w, string url)
        {
            Ui.WaitUntil(() => Address(w) == url && Ui.On(w, () => C<TextBox>(w, "txt_wangzhi").Text) == url);
        }

        /// <summary>
        /// Another grabber window on the program's UI thread, once its browser shows the start page.
        /// </summary>
        private static Fm_UrlCaiji Window()
        {
            Fm_UrlCaiji w = Ui.On(UrlCaijiApp.Main, () =>
            {
                Fm_UrlCaiji window = new Fm_UrlCaiji();
                window.Show();
                return window;
            });
            WaitPage(w, "https://www.taobao.com/");
            return w;
        }

        private static void Go(Fm_UrlCaiji w, string url)
        {
            Ui.On(w, () =>
            {
                C<TextBox>(w, "txt_wangzhi").Text = url;
                C<Button>(w, "btn_zhuandao").PerformClick();
            });
            WaitPage(w, url);
        }

        private static void Grab(Fm_UrlCaiji w, string button)
        {
            Click(w, button);
            Ui.WaitUntil(() => Ui.Get<string>(w, "zhuaqu_state") == "1");
        }

        private static List<string[]> Grid(Fm_UrlCaiji w)
        {
            return Ui.On(w, () => C<DataGridView>(w, "dgv_UrlCaiji").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Take(5).Select(c => Convert.ToString(c.Value)).ToArray()).ToList());
        }

        private static string Header(Fm_UrlCaiji w)
        {
            return Ui.On(w, () => C<DataGridView>(w, "dgv_UrlCaiji").Columns[0].HeaderText);
        }

        private static void CellClick(Fm_UrlCaiji w, int column, int row)
        {
            Ui.On(w, () => typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(C<DataGridView>(w, "dgv_UrlCaiji"), new object[] { new DataGridViewCellEventArgs(column, row) }));
        }

        private static string Export(Fm_UrlCaiji w, string button)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            Ui.Begin(w, () => C<Button>(w, button).PerformClick());
            Ui.AnswerFileDialog(path);
            Assert.Equal("导入文件成功!", Ui.CloseMessage());
            return File.ReadAllText(path);
        }

        /// <summary>
        /// Loads a shop page of the goods t1, t2, ... at these prices, served for this load alone.
        /// </summary>
        private static void GoShopPage(Fm_UrlCaiji w, string host, IEnumerable<string> prices)
        {
            string page = Path.Combine(StandIns.Root, "stubs", "server", "pages", host, "search.htm");
            Directory.CreateDirectory(Path.GetDirectoryName(page));
            File.WriteAllText(page, "<div class=\"J_TItems\">" + string.Concat(prices.Select((price, i) => "<dl data-id=\"" + (i + 1) + "\"><img alt=\"t" + (i + 1) + "\"><span class=\"c-price\">" + price + "</span></dl>")) + "<div class=\"pagination\">");
            try
            {
                Go(w, "https://" + host + "/search.htm");
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(page), true);
            }
        }

        private static Fm_UrlCaiji GrabShopPage()
        {
            Fm_UrlCaiji w = Window();
            Go(w, ShopPage);
            Grab(w, "btn_zhuaQuKey");
            return w;
        }

        // ---------- start ----------

        [Fact]
        public void start_shows_the_browser_on_its_start_page_and_reads_the_cookies_of_each_load()
        {
            Fm_UrlCaiji w = UrlCaijiApp.Main;
            WaitPage(w, "https://www.taobao.com/");
            Assert.True(Ui.On(w, () => C<Panel>(w, "panel1").Controls.Contains(C<ChromiumWebBrowser>(w, "webBrowser1"))));
            Ui.WaitUntil(() => Ui.Get<string>(w, "cookieStr").Contains("sid_taobao="));

            Go(w, "https://aliance.1688.com/search.html?key=手机支架");
            Ui.WaitUntil(() => Helper.GetValue("cookie").Contains("sid_aliance_1688="));
            Assert.Contains("sid_taobao=", Helper.GetValue("cookie"));
        }

        // ---------- navigation ----------

        [Fact]
        public void address_box_back_forward_paste_clear_and_site_buttons_navigate()
        {
            Fm_UrlCaiji w = Window();
            Go(w, "https://s.taobao.com/search?q=abc");
            Go(w, "https://www.jd.com");
            Click(w, "btn_houtui");
            WaitPage(w, "https://s.taobao.com/search?q=abc");
            Click(w, "btn_Qianjin");
            WaitPage(w, "https://www.jd.com");

            Ui.On(w, () => Clipboard.SetText("https://www.1688.com/"));
            Click(w, "btn_ZhanTie");
            Assert.Equal("https://www.1688.com/", Ui.On(w, () => C<TextBox>(w, "txt_wangzhi").Text));
            Click(w, "btn_clear");
            Assert.Equal("", Ui.On(w, () => C<TextBox>(w, "txt_wangzhi").Text));

            string[][] sites =
            {
                new[] { "btn_tblmZhuye", "https://pub.alimama.com/promo/search/index.htm" },
                new[] { "btn_1688zhuye", "https://www.1688.com/" },
                new[] { "btn_1688pjzhuye", "https://pjjx.1688.com" },
                new[] { "btn_jdzhuye", "https://www.jd.com" },
                new[] { "btn_dtkzhuye", "http://www.dataoke.com/qlist/" },
                new[] { "button2", "https://item.publish.taobao.com/taobao/manager/render.htm?tab=on_sale" },
                new[] { "btn_tbzhuye", "https://www.taobao.com/" },
            };
            foreach (string[] site in sites)
            {
                Click(w, site[0]);
                WaitPage(w, site[1]);
            }
        }

        // ---------- grabbing ----------

        [Theory]
        [InlineData("https://s.taobao.com/search?q=连衣裙", "btn_zhuaQuKey", 2, "夏季碎花连衣裙女中长款", "https://item.taobao.com/item.htm?id=634500000301", "25.80")]
        [InlineData(ShopPage, "btn_zhuaQuKey", 3, "北欧风陶瓷马克杯大容量", "https://item.taobao.com/item.htm?id=612300000101", "39.90")]
        [InlineData("https://item.publish.taobao.com/taobao/manager/render.htm?tab=on_sale", "btn_DpGoodsZhuaQu", 3, "手工编织草帽遮阳", "https://item.taobao.com/item.htm?id=645600000401", "25.80")]
        [InlineData("https://pub.alimama.com/promo/search/index.htm", "btnZhuQutblm", 2, "保温杯不锈钢大容量", "https://item.taobao.com/item.htm?id=656700000501", "29.90")]
        [InlineData("https://s.1688.com/selloffer/offer_search.htm?keywords=收纳盒", "btn_zhuaqu1688", 2, "加厚塑料收纳盒带盖", "https://detail.1688.com/offer/600100000601.html", "12.50")]
        [InlineData("https://pjjx.1688.com", "btn_zhuaqu1688pj", 3, "纯棉洗脸毛巾", "https://detail.1688.com/offer/600200000701.html", "6.50")]
        [InlineData("https://wxb.1688.com/list.html?key=毛巾", "btn_zhuaqu1688pj", 2, "竹纤维毛巾两条装", "https://detail.1688.com/offer/600300000801.html", "9.90")]
        [InlineData("http://www.dataoke.com/qlist/", "btn_zhuqudtk", 3, "网红手机支架桌面懒人", "https://item.taobao.com/item.htm?id=667800000901", "9.90")]
        [InlineData("https://search.jd.com/Search?keyword=手机", "btn_zhuaqujd", 2, "青柚5G智能手机 8GB+128GB", "https://item.jd.com/100012345601.html", "1299.00")]
        public void grab_buttons_list_the_goods_of_the_page_shown(string url, string button, int count, string title, string link, string price)
        {
            Fm_UrlCaiji w = Window();
            Go(w, url);
            Grab(w, button);
            List<string[]> rows = Grid(w);
            Assert.Equal(new[] { "1", "False", title, link, price }, rows[0]);
            Assert.Equal(count, rows.Count);
            Assert.Equal(Enumerable.Range(1, count).Select(i => i.ToString()), rows.Select(r => r[0]));
            Assert.Equal("共" + count, Header(w));
            Assert.Equal("正在抓取第1页，请等待...", Ui.On(w, () => C<Label>(w, "lbl_jindu").Text));
        }

        // ---------- grid work ----------

        [Fact]
        public void grid_cells_selection_buttons_confirm_and_exports_work_on_the_checked_rows()
        {
            Fm_UrlCaiji w = GrabShopPage();
            CellClick(w, 1, 0);
            Assert.Equal("True", Grid(w)[0][1]);
            CellClick(w, 1, 0);
            Assert.Equal("False", Grid(w)[0][1]);
            CellClick(w, 5, 0);
            Assert.Equal(new[] { "1|加厚珊瑚绒毛毯午睡盖毯", "2|简约实木收纳置物架" }, Grid(w).Select(r => r[0] + "|" + r[2]));
            Assert.Equal("共2", Header(w));

            Click(w, "btn_Quanxuan");
            Assert.Equal(new[] { "True", "True" }, Grid(w).Select(r => r[1]));
            Click(w, "btn_Quanbuxuan");
            Assert.Equal(new[] { "False", "False" }, Grid(w).Select(r => r[1]));
            Ui.Begin(w, () => C<Button>(w, "btn_Enter").PerformClick());
            Assert.Equal("请选择商品", Ui.CloseMessage());
            CellClick(w, 1, 1);
            Click(w, "btn_FanXuan");
            Assert.Equal(new[] { "True", "False" }, Grid(w).Select(r => r[1]));

            string goodUrls = Path.Combine(Directory.GetCurrentDirectory(), "GoodUrls.txt");
            File.Delete(goodUrls);
            Click(w, "btn_Enter");
            Assert.Equal("https://item.taobao.com/item.htm?id=612300000102\r\n", File.ReadAllText(goodUrls));
            Assert.Equal("1", IniHelper.GetValue("SendUrl"));
            Assert.Equal("https://item.taobao.com/item.htm?id=612300000102\r\n", Export(w, "btn_DaoChu"));
            Assert.Equal("加厚珊瑚绒毛毯午睡盖毯\r\n", Export(w, "button1"));
            Assert.Equal("https://item.taobao.com/item.htm?id=612300000102======加厚珊瑚绒毛毯午睡盖毯\r\n", Export(w, "btn_DbtDaoChu"));

            Click(w, "btn_del_goods");
            Assert.Equal(new[] { "1|简约实木收纳置物架" }, Grid(w).Select(r => r[0] + "|" + r[2]));
            Assert.Equal("共1", Header(w));
            Grab(w, "btn_zhuaQuKey");
            Assert.Equal(new[] { "1", "2", "3", "4" }, Grid(w).Select(r => r[0]));
            CellClick(w, 3, 0);
            WaitPage(w, "https://item.taobao.com/item.htm?id=612300000103");
        }

        [Fact]
        public void price_keyword_and_title_filters_rework_the_grid()
        {
            Fm_UrlCaiji w = GrabShopPage();
            Ui.Begin(w, () => C<Button>(w, "btn_Shaixuan").PerformClick());
            Assert.Equal("请填写筛选的价格", Ui.CloseMessage());
            Ui.On(w, () => C<TextBox>(w, "txt_jiage1").Text = "50");
            Click(w, "btn_Shaixuan");
            Assert.Equal(new[] { "1|59.00", "2|128.00" }, Grid(w).Select(r => r[0] + "|" + r[4]));
            Ui.On(w, () => C<TextBox>(w, "txt_guolv").Text = "马克杯\n毛毯");
            Click(w, "btn_guolv");
            Assert.Equal(new[] { "1|简约实木收纳置物架" }, Grid(w).Select(r => r[0] + "|" + r[2]));
            Ui.On(w, () => C<TextBox>(w, "txt_guolv").Text = "收纳\n毛毯");
            Click(w, "btn_guolvbaoliu");
            Assert.Equal(new[] { "1|简约实木收纳置物架" }, Grid(w).Select(r => r[0] + "|" + r[2]));
            Ui.On(w, () => C<TextBox>(w, "txt_guolv").Text = "马克杯");
            Click(w, "btn_guolvbaoliu");
            Assert.Empty(Grid(w));

            w = GrabShopPage();
            Ui.On(w, () => C<TextBox>(w, "txt_jiage2").Text = "100");
            Click(w, "btn_Shaixuan");
            Assert.Equal(new[] { "39.90", "59.00" }, Grid(w).Select(r => r[4]));
            Ui.On(w, () =>
            {
                C<TextBox>(w, "txt_oldtitle").Text = "陶瓷";
                C<TextBox>(w, "txt_newtitle").Text = "骨瓷";
            });
            Click(w, "btn_tihuan");
            Assert.Equal("北欧风骨瓷马克杯大容量", Grid(w)[0][2]);

            w = Window();
            GoShopPage(w, "rangeshop.taobao.com", new[] { "15.00", "12.00-30.00", "39.90" });
            Grab(w, "btn_zhuaQuKey");
            Ui.On(w, () => C<TextBox>(w, "txt_jiage1").Text = "20");
            Click(w, "btn_Shaixuan");
            Assert.Equal(new[] { "1|12.00-30.00", "2|39.90" }, Grid(w).Select(r => r[0] + "|" + r[4]));
        }

        [Fact]
        public void a_running_grab_pauses_resumes_and_stops()
        {
            Fm_UrlCaiji w = Window();
            Go(w, ShopPage);
            Ui.On(w, () =>
            {
                C<Button>(w, "btn_zhuaQuKey").PerformClick();
                C<Button>(w, "btn_zanting").PerformClick();
            });
            Thread.Sleep(1000);
            Assert.Equal("", Ui.Get<string>(w, "zhuaqu_state"));
            Assert.False(Ui.On(w, () => C<Button>(w, "btn_zhuandao").Enabled));
            Click(w, "btn_jixu");
            Ui.WaitUntil(() => Ui.Get<string>(w, "zhuaqu_state") == "1");
            Assert.Equal(3, Grid(w).Count);

            GoShopPage(w, "bigshop.taobao.com", Enumerable.Repeat("1", 800));
            Click(w, "btn_zhuaQuKey");
            Ui.WaitUntil(() => Grid(w).Count > 10);
            Click(w, "btn_jixu");
            Click(w, "btn_zanting");
            Thread worker = Ui.Get<Thread>(w, "thr");
            Click(w, "btn_stop");
            Assert.True(worker.Join(5000));
            Assert.Equal("1", Ui.Get<string>(w, "stop_state"));
            Assert.True(Ui.On(w, () => C<Button>(w, "btn_zhuandao").Enabled && C<Button>(w, "btn_Enter").Enabled));
            int rows = Grid(w).Count;
            Thread.Sleep(1000);
            Assert.Equal(rows, Grid(w).Count);
            Assert.True(rows < 800);
        }

        // ---------- tutorial ----------

        [Fact]
        public void tutorial_link_opens_the_browser_when_started_with_arguments()
        {
            Fm_UrlCaiji w = UrlCaijiApp.Main;
            Ui.On(w, () =>
            {
                LinkLabel link = C<LinkLabel>(w, "linkLabel1");
                Assert.True(link.Visible);
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            });
            StandIns.Opened("browser http://www.tutorial-site.example/singlePage.html?positionkey=150");
        }
    }
}
