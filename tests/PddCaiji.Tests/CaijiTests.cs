using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DotRas;
using Newtonsoft.Json.Linq;
using PddCaiji.common;
using Wininet86Helper;
using Xunit;

namespace PddCaiji.Tests
{
    /// <summary>
    /// The jobs of the main program, driven through its window as a user drives it.
    /// </summary>
    public class CaijiTests
    {
        private const string Shop = "https://shop101.taobao.com/";
        private const string TmallShop = "https://qingshan.tmall.com/";
        private static readonly string[] ShopIds = { "612300000101", "612300000102", "612300000103", "612300000104", "612300000105", "612300000106" };

        static CaijiTests()
        {
            Assert.NotNull(CaijiApp.Main);
        }

        // ---------- steps ----------

        private static T C<T>(Fm_Caiji w, string name)
        {
            return Ui.Get<T>(w, name);
        }

        private static void Click(Fm_Caiji w, string name)
        {
            Ui.On(w, () => C<Button>(w, name).PerformClick());
        }

        private static void Menu(Fm_Caiji w, string name)
        {
            Ui.On(w, () => C<ToolStripMenuItem>(w, name).PerformClick());
        }

        private static void Type(Fm_Caiji w, string name, string text)
        {
            Ui.On(w, () => C<Control>(w, name).Text = text);
        }

        private static void Check(Fm_Caiji w, string name, bool value)
        {
            Ui.On(w, () =>
            {
                Control box = C<Control>(w, name);
                if (box is RadioButton)
                {
                    ((RadioButton)box).Checked = value;
                }
                else
                {
                    ((CheckBox)box).Checked = value;
                }
            });
        }

        private static List<string[]> Rows(Fm_Caiji w, string listView)
        {
            return Ui.On(w, () => C<ListView>(w, listView).Items.Cast<ListViewItem>()
                .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToList());
        }

        private static string[] Column(Fm_Caiji w, int column)
        {
            return Rows(w, "lv_goodsinfo").Select(r => r[column]).ToArray();
        }

        private static string[] Links(params string[] ids)
        {
            return ids.Select(id => "https://item.taobao.com/item.htm?id=" + id).ToArray();
        }

        /// <summary>
        /// A new main window over the plain collection settings: no limits, no saving to a file, no
        /// free-shipping filter, no automatic redial.
        /// </summary>
        private static Fm_Caiji Window()
        {
            foreach (string key in new[] { "cb_SaveTxt", "cb_save_txt2", "cb_OnlyCaiji" })
            {
                Helper.SaveValue(key, "0");
            }
            Helper.SaveValue("txt_DpDaoNum", "");
            Helper.SaveValue("txt_TotalDaoNum", "");
            Helper.SaveValue("txt_jiage1", "");
            Helper.SaveValue("txt_jiage2", "");
            Helper.SaveValue("BaoYouType", "2");
            IniHelper.SetValue("SyBh", "");
            return CaijiApp.NewWindow();
        }

        private static void AddShop(Fm_Caiji w, string link)
        {
            Menu(w, "toolStripMenuItem2");
            Form dialog = null;
            Ui.WaitUntil(() => (dialog = Ui.OpenForm("Fm_Addww")) != null);
            Ui.On(dialog, () =>
            {
                Ui.Get<TextBox>(dialog, "txt_wwh").Text = link;
                Ui.Get<Button>(dialog, "btn_queren").PerformClick();
            });
            Ui.WaitUntil(() => Ui.OpenForm("Fm_Addww") == null);
        }

        /// <summary>
        /// Clicks 开始采集 and waits until the shop rows show the given states.
        /// </summary>
        private static void Collect(Fm_Caiji w, params string[] states)
        {
            Click(w, "btn_Start");
            Ui.WaitUntil(() => Rows(w, "lv_wangwanghao").Select(r => r[2]).SequenceEqual(states));
        }

        private static List<string[]> CollectShop(Fm_Caiji w)
        {
            AddShop(w, Shop);
            Collect(w, "采集完成");
            return Rows(w, "lv_goodsinfo");
        }

        private static string Export(Fm_Caiji w, string menuItem)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            Ui.Begin(w, () => C<ToolStripMenuItem>(w, menuItem).PerformClick());
            Ui.AnswerFileDialog(path);
            Assert.Equal("导入文件成功!", Ui.CloseMessage());
            return File.ReadAllText(path);
        }

        private static string Copy(Fm_Caiji w, string menuItem)
        {
            Ui.Begin(w, () => C<ToolStripMenuItem>(w, menuItem).PerformClick());
            Assert.Equal("复制成功！", Ui.CloseMessage());
            return Ui.On(w, () => Clipboard.GetText());
        }

        private static string ClickForMessage(Fm_Caiji w, string button)
        {
            Ui.Begin(w, () => C<Button>(w, button).PerformClick());
            return Ui.CloseMessage();
        }

        private static void Select(Fm_Caiji w, params int[] rows)
        {
            Ui.On(w, () =>
            {
                foreach (ListViewItem item in C<ListView>(w, "lv_goodsinfo").Items)
                {
                    item.Selected = rows.Contains(item.Index);
                }
            });
        }

        private static int[] Selected(Fm_Caiji w)
        {
            return Ui.On(w, () => C<ListView>(w, "lv_goodsinfo").SelectedIndices.Cast<int>().OrderBy(i => i).ToArray());
        }

        // ---------- start ----------

        [Fact]
        public void start_creates_its_files_opens_the_window_and_the_expiry_check_closes_it()
        {
            string config = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name;
            string build = Path.Combine(StandIns.Root, "src", "PddCaiji", "bin", config, "net48");
            string dir = Path.Combine(Path.GetTempPath(), "PddCaiji-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(build))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }
            Stopwatch watch = Stopwatch.StartNew();
            Process program = Process.Start(new ProcessStartInfo("mono", "PddCaiji.exe") { WorkingDirectory = dir, UseShellExecute = false });
            bool exited = program.WaitForExit(60000);
            if (!exited)
            {
                program.Kill();
            }
            Assert.True(exited);
            Assert.True(watch.ElapsedMilliseconds > 1000);
            Assert.True(File.Exists(Path.Combine(dir, "商品链接保存到本地.txt")));
            string settings = File.ReadAllText(Path.Combine(dir, "AppInfo.ast"));
            Assert.Contains("\"BaoYouType\":\"2\"", settings);
            Assert.Contains("\"yearVip\":\"1\"", settings);
            Assert.Contains("Cishu=300", File.ReadAllText(Path.Combine(dir, "config.ini")));
        }

        [Fact]
        public void load_fills_the_window_from_the_settings_the_ini_file_and_the_dialup_connections()
        {
            Fm_Caiji w = CaijiApp.Main;
            Ui.On(w, () =>
            {
                Assert.Equal("user1", C<TextBox>(w, "txt_zh").Text);
                Assert.Equal("pw1", C<TextBox>(w, "txt_mima").Text);
                Assert.Equal("50", C<TextBox>(w, "txt_geshu").Text);
                Assert.True(C<CheckBox>(w, "cb_zdBh").Checked);
                Assert.Equal("10", C<TextBox>(w, "txt_xL1").Text);
                Assert.Equal(3, C<ComboBox>(w, "comboBox1").SelectedIndex);
                Assert.True(C<CheckBox>(w, "cb_brand").Checked);
                Assert.Contains("宽带连接", C<ComboBox>(w, "cb_kd_name").Items.Cast<string>());
                Assert.Equal(new[] { "tabPage1", "tabPage4" }, C<TabControl>(w, "tabControl2").TabPages.Cast<TabPage>().Select(p => p.Name));
                Assert.StartsWith("提示：", C<Label>(w, "label7").Text);
                Assert.True(C<System.Windows.Forms.Timer>(w, "timer3").Enabled);
            });
        }

        // ---------- shop list ----------

        [Fact]
        public void shop_list_adds_imports_deletes_and_clears_links()
        {
            Fm_Caiji w = Window();
            AddShop(w, Shop);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(file, "https://a.taobao.com/\nhttps://b.tmall.com/");
            Ui.Begin(w, () => C<ToolStripMenuItem>(w, "toolStripMenuItem1").PerformClick());
            Ui.AnswerFileDialog(file);
            Ui.WaitUntil(() => Rows(w, "lv_wangwanghao").Count == 3);
            Assert.Equal(new[] { "1", Shop, "未执行" }, Rows(w, "lv_wangwanghao")[0]);
            Assert.Equal(new[] { "3", "https://b.tmall.com/", "未执行" }, Rows(w, "lv_wangwanghao")[2]);

            Ui.On(w, () => C<ListView>(w, "lv_wangwanghao").Items[1].Selected = true);
            Menu(w, "toolStripMenuItem3");
            Assert.Equal(new[] { "1|" + Shop, "2|https://b.tmall.com/" }, Rows(w, "lv_wangwanghao").Select(r => r[0] + "|" + r[1]));

            Menu(w, "toolStripMenuItem4");
            Assert.Empty(Rows(w, "lv_wangwanghao"));
        }

        // ---------- collection ----------

        [Fact]
        public void start_fetches_a_token_looks_the_shops_up_and_lists_their_goods()
        {
            Helper.SaveValue("zndz_token", "");
            Helper.SaveValue("cookie_zndz", "");
            Fm_Caiji w = Window();
            AddShop(w, Shop);
            AddShop(w, TmallShop);
            Collect(w, "采集完成", "采集完成");
            List<string[]> rows = Rows(w, "lv_goodsinfo");
            Assert.Equal(11, rows.Count);
            Assert.Equal(new[] { "1", "北欧风陶瓷马克杯大容量", "39.9", "", "https://item.taobao.com/item.htm?id=612300000101" }, rows[0]);
            Assert.Equal(new[] { "11", "不锈钢户外保温壶", "119", "", "https://item.taobao.com/item.htm?id=623400000205" }, rows[10]);
            Assert.NotEqual("", Helper.GetValue("zndz_token"));
            Assert.True(Ui.On(w, () => C<Button>(w, "btn_Start").Enabled));

            AddShop(w, Shop);
            Collect(w, "采集完成", "采集完成", "采集完成");
            Assert.Equal(11, Rows(w, "lv_goodsinfo").Count);
        }

        [Fact]
        public void page_range_needs_both_pages_in_order_and_collects_only_those_pages()
        {
            Fm_Caiji w = Window();
            AddShop(w, Shop);
            Check(w, "cb_jinCaiji", true);
            Type(w, "textBox3", "");
            Type(w, "textBox4", "2");
            Click(w, "btn_Start");
            Assert.Equal("两个页数都不能为空", Ui.CloseMessage());
            Type(w, "textBox3", "3");
            Click(w, "btn_Start");
            Assert.Equal("左侧页数不能大于右侧页数，请修改", Ui.CloseMessage());
            Assert.Equal("未执行", Rows(w, "lv_wangwanghao")[0][2]);

            Type(w, "textBox3", "2");
            Collect(w, "采集完成");
            Assert.Empty(Rows(w, "lv_goodsinfo"));

            AddShop(w, Shop);
            Type(w, "textBox3", "1");
            Type(w, "textBox4", "1");
            Collect(w, "采集完成", "采集完成");
            Assert.Equal(Links(ShopIds), Column(w, 4));
            Ui.WaitUntil(() => Ui.On(w, () => C<Button>(w, "btn_Start").Enabled));

            AddShop(w, TmallShop);
            Type(w, "textBox4", "3");
            Collect(w, "采集完成", "采集完成", "采集完成");
            Assert.Equal(11, Rows(w, "lv_goodsinfo").Count);
        }

        [Fact]
        public void per_shop_and_total_limits_end_the_collection()
        {
            Fm_Caiji w = Window();
            Type(w, "txt_DpDaoNum", "2");
            AddShop(w, Shop);
            Collect(w, "采集完成");
            Assert.Equal(Links("612300000101", "612300000102"), Column(w, 4));

            Type(w, "txt_DpDaoNum", "");
            Type(w, "txt_TotalDaoNum", "3");
            AddShop(w, TmallShop);
            AddShop(w, Shop);
            Collect(w, "采集完成", "采集停止", "未执行");
            Assert.Equal(Links("612300000101", "612300000102", "623400000201", "623400000202", "623400000203"), Column(w, 4));
            Ui.WaitUntil(() => Ui.On(w, () => C<Button>(w, "btn_Start").Enabled));

            w = Window();
            Type(w, "txt_DpDaoNum", "6");
            AddShop(w, TmallShop);
            AddShop(w, Shop);
            Collect(w, "采集完成", "采集完成");
            Assert.Equal(11, Rows(w, "lv_goodsinfo").Count);
        }

        [Fact]
        public void an_expired_cookie_is_renewed_from_the_update_server()
        {
            Helper.SaveValue("zndz_token", "expired");
            Helper.SaveValue("cookie_zndz", "SID=expired");
            Fm_Caiji w = Window();
            CollectShop(w);
            Assert.Equal(Links(ShopIds), Column(w, 4));
            Assert.NotEqual("expired", Helper.GetValue("zndz_token"));
        }

        [Fact]
        public void sort_radios_show_their_tip_and_order_the_goods()
        {
            Fm_Caiji w = Window();
            Ui.Begin(w, () => C<RadioButton>(w, "rb_order3").Checked = true);
            Assert.Equal("用法：选择此项后，采集出来的商品销量排序为从高到低依次排序", Ui.CloseMessage());
            CollectShop(w);
            Assert.Equal(Links("612300000105", "612300000102", "612300000104", "612300000101", "612300000103", "612300000106"), Column(w, 4));

            w = Window();
            Ui.Begin(w, () => C<RadioButton>(w, "rb_order4").Checked = true);
            Assert.Equal("用法：选择此项后，采集出来的商品按最新发布时间往后依次排序", Ui.CloseMessage());
            Ui.Begin(w, () => C<RadioButton>(w, "rb_order8").Checked = true);
            Assert.Equal(new[] { "用法：选择此项后，采集出来的商品按评价由好到差依次排序", "用法：选择此项后，采集出来的商品按最新发布时间往后依次排序" }, new[] { Ui.CloseMessage(), Ui.CloseMessage() }.OrderBy(m => m.Length));
            CollectShop(w);
            Assert.Equal("612300000106", Column(w, 4)[0].Substring(36));
        }

        [Fact]
        public void an_unknown_shop_collects_nothing()
        {
            Fm_Caiji w = Window();
            AddShop(w, "https://nosuchshop.taobao.com/");
            Collect(w, "采集完成");
            Assert.Empty(Rows(w, "lv_goodsinfo"));
        }

        // ---------- stop ----------

        [Fact]
        public void stop_ends_the_running_collection_at_the_next_item()
        {
            Fm_Caiji w = Window();
            Ui.On(w, () => C<ComboBox>(w, "cb_kd_name").Text = "宽带连接");
            Type(w, "txt_zh", "user1");
            Type(w, "txt_mima", "pw1");
            Type(w, "txt_geshu", "1");
            Check(w, "cb_zdBh", true);
            AddShop(w, Shop);
            Click(w, "btn_Start");
            Ui.WaitUntil(() => Rows(w, "lv_goodsinfo").Count == 1);
            Click(w, "btn_stop");
            Assert.True(Ui.On(w, () => C<Button>(w, "btn_Start").Enabled));
            Ui.WaitUntil(() => Rows(w, "lv_wangwanghao")[0][2] == "采集停止");
            Assert.Equal(2, Rows(w, "lv_goodsinfo").Count);
        }

        // ---------- save to a file ----------

        [Fact]
        public void collected_links_are_appended_to_the_local_text_file_instead_of_listed()
        {
            string file = Path.Combine(CaijiApp.Dir, "导出文件", "商品链接保存到本地.txt");
            if (Directory.Exists(Path.GetDirectoryName(file)))
            {
                Directory.Delete(Path.GetDirectoryName(file), true);
            }
            Fm_Caiji w = Window();
            Check(w, "cb_SaveTxt", true);
            Assert.True(Ui.On(w, () => C<CheckBox>(w, "cb_save_txt2").Enabled));
            CollectShop(w);
            Assert.Empty(Rows(w, "lv_goodsinfo"));
            Assert.Equal(Links(ShopIds), File.ReadAllLines(file));
        }

        // ---------- free shipping ----------

        [Theory]
        [InlineData("2", new[] { "612300000101", "612300000103", "612300000105" })]
        [InlineData("1", new[] { "612300000102", "612300000104", "612300000106" })]
        public void free_shipping_filter_lists_free_or_not_free_goods(string baoYouType, string[] ids)
        {
            Fm_Caiji w = Window();
            Helper.SaveValue("cb_OnlyCaiji", "1");
            Helper.SaveValue("BaoYouType", baoYouType);
            CollectShop(w);
            Assert.Equal(Links(ids), Column(w, 4));
        }

        [Fact]
        public void the_detail_fetcher_opens_https_sends_added_headers_and_reports_a_failed_send()
        {
            string detail = "acs.m.taobao.com/h5/mtop.taobao.detail.getdetail/6.0/?data=%7B%22itemNumId%22%3A%22612300000101%22%7D";
            Assert.Contains("调用成功", new Wininet86().GetHtml("https://" + detail, "utf-8"));

            // The test stands as the proxy, to see the request the fetcher sends.
            string proxy = Environment.GetEnvironmentVariable("http_proxy");
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
                Wininet86 fetcher = new Wininet86();
                fetcher.AddHeader("Referer", "https://shop101.taobao.com/");
                Task<string> page = Task.Run(() => fetcher.GetHtml("http://" + detail, "utf-8"));
                string request = "";
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    StreamReader reader = new StreamReader(client.GetStream());
                    for (string line = reader.ReadLine(); !string.IsNullOrEmpty(line); line = reader.ReadLine())
                    {
                        request += line + "\n";
                    }
                    byte[] reply = Encoding.UTF8.GetBytes("HTTP/1.0 200 OK\r\n\r\n调用成功");
                    client.GetStream().Write(reply, 0, reply.Length);
                }
                Assert.Equal("调用成功", page.Result);
                Assert.Contains("\nReferer: https://shop101.taobao.com/\n", request);

                listener.Stop();
                Assert.Throws<WebException>(() => fetcher.GetHtml("http://" + detail, "utf-8"));
            }
            finally
            {
                listener.Stop();
                Environment.SetEnvironmentVariable("http_proxy", proxy);
            }
        }

        // ---------- dial-up ----------

        [Fact]
        public void manual_dial_saves_the_account_and_connects_and_hang_up_disconnects()
        {
            Fm_Caiji w = Window();
            Ui.On(w, () => C<ComboBox>(w, "cb_kd_name").Text = "我的宽带");
            Type(w, "txt_zh", "");
            Assert.Equal("请输入宽带账号和密码", ClickForMessage(w, "btn_bohao"));

            Type(w, "txt_zh", "user7");
            Type(w, "txt_mima", "secret7");
            Type(w, "txt_geshu", "20");
            Check(w, "cb_zdBh", false);
            Click(w, "btn_bohao");
            Assert.Equal(new[] { "我的宽带" }, RasConnection.GetActiveConnections().Select(c => c.EntryName));
            Assert.Contains("我的宽带", Ui.On(w, () => C<ComboBox>(w, "cb_kd_name").Items.Cast<string>().ToArray()));
            Assert.Equal("user7", IniHelper.GetValue("ZH"));
            Assert.Equal("secret7", IniHelper.GetValue("MiMa"));
            Assert.Equal("20", IniHelper.GetValue("Cishu"));
            Assert.Equal("", IniHelper.GetValue("SyBh"));

            Click(w, "button1");
            Assert.Empty(RasConnection.GetActiveConnections());
        }

        [Fact]
        public void automatic_redial_reconnects_every_n_goods_while_collecting()
        {
            Fm_Caiji w = Window();
            Click(w, "button1");
            Assert.Empty(RasConnection.GetActiveConnections());
            Ui.On(w, () => C<ComboBox>(w, "cb_kd_name").Text = "宽带连接");
            Type(w, "txt_zh", "user1");
            Type(w, "txt_mima", "pw1");
            Type(w, "txt_geshu", "1");
            Type(w, "txt_DpDaoNum", "2");
            Check(w, "cb_zdBh", true);
            Assert.Equal("1", IniHelper.GetValue("SyBh"));
            CollectShop(w);
            Assert.Equal(2, Rows(w, "lv_goodsinfo").Count);
            Assert.Equal(new[] { "宽带连接" }, RasConnection.GetActiveConnections().Select(c => c.EntryName));
        }

        // ---------- goods list ----------

        [Fact]
        public void goods_menu_selects_inverts_deletes_exports_copies_and_clears()
        {
            Fm_Caiji w = Window();
            List<string[]> rows = CollectShop(w);
            Menu(w, "toolStripMenuItem5");
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, Selected(w));
            Select(w, 0, 2);
            Menu(w, "toolStripMenuItem6");
            Assert.Equal(new[] { 1, 3, 4, 5 }, Selected(w));
            Menu(w, "toolStripMenuItem7");
            Assert.Equal(new[] { "1|612300000101", "2|612300000103" }, Rows(w, "lv_goodsinfo").Select(r => r[0] + "|" + r[4].Substring(36)));

            string links = string.Join("", Links("612300000101", "612300000103").Select(l => l + "\r\n"));
            Assert.Equal(links, Export(w, "toolStripMenuItem9"));
            Assert.Equal(Links("612300000101")[0] + "======" + rows[0][1] + "\r\n" + Links("612300000103")[0] + "======" + rows[2][1] + "\r\n", Export(w, "toolStripMenuItem11"));
            Assert.Equal(rows[0][1] + "\r\n" + rows[2][1] + "\r\n", Export(w, "toolStripMenuItem26"));
            Assert.Equal(links, Copy(w, "toolStripMenuItem10"));
            Assert.Equal(Links("612300000101")[0] + "======" + rows[0][1] + "\r\n" + Links("612300000103")[0] + "======" + rows[2][1] + "\r\n", Copy(w, "toolStripMenuItem12"));

            Menu(w, "toolStripMenuItem8");
            Assert.Empty(Rows(w, "lv_goodsinfo"));
        }

        [Fact]
        public void selected_rows_are_exported_and_copied_alone()
        {
            Fm_Caiji w = Window();
            List<string[]> rows = CollectShop(w);
            Select(w, 1, 4);
            string links = rows[1][4] + "\r\n" + rows[4][4] + "\r\n";
            string both = rows[1][4] + "======" + rows[1][1] + "\r\n" + rows[4][4] + "======" + rows[4][1] + "\r\n";
            Assert.Equal(links, Export(w, "toolStripMenuItem22"));
            Assert.Equal(both, Export(w, "toolStripMenuItem24"));
            Assert.Equal(links, Copy(w, "toolStripMenuItem23"));
            Assert.Equal(both, Copy(w, "toolStripMenuItem25"));
        }

        [Fact]
        public void double_click_opens_the_link_and_the_price_header_sorts_up_then_down()
        {
            Fm_Caiji w = Window();
            CollectShop(w);
            Select(w, 2);
            Ui.On(w, () => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(C<ListView>(w, "lv_goodsinfo"), new object[] { EventArgs.Empty }));
            StandIns.Opened("browser " + Links("612300000103")[0]);

            MethodInfo columnClick = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic);
            Ui.On(w, () => columnClick.Invoke(C<ListView>(w, "lv_goodsinfo"), new object[] { new ColumnClickEventArgs(2) }));
            Assert.Equal(new[] { "25.8", "39.9", "45.6", "59", "128", "199.5" }, Column(w, 2));
            Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, Column(w, 0));
            Ui.On(w, () => columnClick.Invoke(C<ListView>(w, "lv_goodsinfo"), new object[] { new ColumnClickEventArgs(2) }));
            Assert.Equal(new[] { "199.5", "128", "59", "45.6", "39.9", "25.8" }, Column(w, 2));
            Assert.Equal("1", Column(w, 0)[0]);
        }

        // ---------- second-pass filters ----------

        [Fact]
        public void price_keyword_and_title_filters_rework_the_list()
        {
            Fm_Caiji w = Window();
            CollectShop(w);
            Type(w, "txt_jiage1", "30");
            Type(w, "txt_jiage2", "150");
            Click(w, "btn_Shaixuan");
            Assert.Equal(new[] { "39.9", "59", "128", "45.6" }, Column(w, 2));
            Assert.Equal(new[] { "1", "2", "3", "4" }, Column(w, 0));

            Type(w, "txt_guolv", "毛毯\n蜡烛");
            Click(w, "btn_guolv");
            Assert.Equal(new[] { "北欧风陶瓷马克杯大容量", "简约实木收纳置物架" }, Column(w, 1));

            Type(w, "txt_guolv", "收纳\n毛毯");
            Click(w, "btn_guolvbaoliu");
            Assert.Equal(new[] { "1|简约实木收纳置物架" }, Rows(w, "lv_goodsinfo").Select(r => r[0] + "|" + r[1]));

            Type(w, "txt_oldtitle", "实木");
            Type(w, "txt_newtitle", "竹制");
            Click(w, "btn_tihuan");
            Assert.Equal(new[] { "简约竹制收纳置物架" }, Column(w, 1));
        }

        [Fact]
        public void filters_take_one_price_bound_alone_and_ask_for_missing_input()
        {
            Fm_Caiji w = Window();
            CollectShop(w);
            Assert.Equal("请填写筛选的价格", ClickForMessage(w, "btn_Shaixuan"));
            Assert.Equal("请填写过滤的关键词", ClickForMessage(w, "btn_guolv"));
            Assert.Equal("请填写过滤的关键词", ClickForMessage(w, "btn_guolvbaoliu"));
            Assert.Equal("请填写需要替换的标题", ClickForMessage(w, "btn_tihuan"));

            Type(w, "txt_jiage1", "45.6");
            Click(w, "btn_Shaixuan");
            Assert.Equal(new[] { "59", "128", "199.5", "45.6" }, Column(w, 2));
            Type(w, "txt_jiage1", "");
            Type(w, "txt_jiage2", "100");
            Click(w, "btn_Shaixuan");
            Assert.Equal(new[] { "59", "45.6" }, Column(w, 2));
            Assert.Equal(new[] { "1", "2" }, Column(w, 0));
        }

        // ---------- settings ----------

        [Fact]
        public void every_setting_is_saved_as_it_changes_and_shown_at_the_next_start()
        {
            Fm_Caiji w = Window();
            string[] boxes = { "txt_jiage1", "txt_jiage2", "txt_Cj_jiage1", "txt_Cj_jiage2", "txt_xL1", "txt_xL2", "txt_DpDaoNum", "txt_keyDaoNum", "txt_TotalDaoNum", "tb_chengtuanjia1", "tb_chengtuanjia2", "tb_yongjin1", "tb_yongjin2", "tb_start_tk_rate", "tb_end_tk_rate", "tb_coupon_amount", "tb_coupon_amount2" };
            string[] checks = { "cb_has_coupon", "cb_brand", "cb_geren", "cb_qiye", "cb_qijiandian", "cb_zhuanmaidian", "cb_zhuanyingdian", "cb_putongdian", "cb_SaveTxt", "cb_save_txt2" };
            for (int i = 0; i < boxes.Length; i++)
            {
                Type(w, boxes[i], (i + 11).ToString());
                Assert.Equal((i + 11).ToString(), Helper.GetValue(boxes[i]));
            }
            foreach (string box in checks)
            {
                Check(w, box, true);
                Assert.Equal("1", Helper.GetValue(box));
            }
            Ui.On(w, () => C<ComboBox>(w, "comboBox1").SelectedIndex = 9);
            Assert.Equal("9", Helper.GetValue("sort"));

            Fm_Caiji next = CaijiApp.NewWindow();
            Ui.On(next, () =>
            {
                for (int i = 0; i < boxes.Length; i++)
                {
                    Assert.Equal((i + 11).ToString(), C<TextBox>(next, boxes[i]).Text);
                }
                Assert.All(checks, box => Assert.True(C<CheckBox>(next, box).Checked));
                Assert.Equal(9, C<ComboBox>(next, "comboBox1").SelectedIndex);
            });
            Check(next, "cb_SaveTxt", false);
            Assert.Equal("0", Helper.GetValue("cb_SaveTxt"));
            Assert.False(Ui.On(next, () => C<CheckBox>(next, "cb_save_txt2").Enabled));
        }

        [Fact]
        public void number_boxes_take_digits_backspace_and_one_dot()
        {
            Fm_Caiji w = Window();
            MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
            Func<string, string, char, bool> accepted = (box, text, key) => Ui.On(w, () =>
            {
                TextBox textBox = C<TextBox>(w, box);
                textBox.Text = text;
                KeyPressEventArgs e = new KeyPressEventArgs(key);
                keyPress.Invoke(textBox, new object[] { e });
                return !e.Handled;
            });
            foreach (string box in new[] { "textBox3", "textBox4", "txt_jiage1", "txt_jiage2", "txt_geshu" })
            {
                Assert.True(accepted(box, "", '7'));
                Assert.True(accepted(box, "12", '\b'));
                Assert.False(accepted(box, "12", 'a'));
                Assert.False(accepted(box, "", '.'));
                Assert.True(accepted(box, "12", '.'));
                Assert.False(accepted(box, "1.5", '.'));
            }
        }

        // ---------- keyword goods search ----------

        private static JObject Search(Fm_Caiji w, string keyword, string page)
        {
            return JObject.Parse(Fm_Caiji.Goods_GET(keyword, page));
        }

        private static long[] Ids(JObject reply)
        {
            return reply["goods_search_response"]["goods_list"].Select(g => (long)g["goods_id"]).ToArray();
        }

        private static Fm_Caiji KeywordWindow()
        {
            foreach (string key in new[] { "cb_brand", "cb_has_coupon", "cb_geren", "cb_qiye", "cb_qijiandian", "cb_zhuanmaidian", "cb_zhuanyingdian", "cb_putongdian" })
            {
                Helper.SaveValue(key, "0");
            }
            foreach (string key in new[] { "tb_chengtuanjia1", "tb_chengtuanjia2", "txt_Cj_jiage1", "txt_Cj_jiage2", "tb_start_tk_rate", "tb_end_tk_rate", "tb_coupon_amount", "tb_coupon_amount2", "txt_xL1", "txt_xL2", "tb_yongjin1", "tb_yongjin2" })
            {
                Helper.SaveValue(key, "");
            }
            Helper.SaveValue("sort", "0");
            Fm_Caiji w = Window();
            Check(w, "rb_gjccj", true);
            Assert.Equal(1, Ui.On(w, () => C<TabControl>(w, "tabControl2").SelectedIndex));
            return w;
        }

        [Fact]
        public void goods_search_sends_the_saved_filters_signed_and_reads_the_goods_page()
        {
            Fm_Caiji w = KeywordWindow();
            Ui.On(w, () => C<ComboBox>(w, "comboBox1").SelectedIndex = 3);
            JObject reply = Search(w, "保温杯", "1");
            Assert.Equal(new long[] { 880000006, 880000004, 880000005 }, Ids(reply));
            Assert.Equal(3, (int)reply["goods_search_response"]["total_count"]);
            Check(w, "cb_has_coupon", true);
            Assert.Equal(new long[] { 880000006, 880000004 }, Ids(Search(w, "保温杯", "1")));
            Assert.Equal(5, Ids(Search(w, "", "1")).Length);
            Assert.Equal(3, Ids(Search(w, "", "2")).Length);

            string secret = Fm_Caiji.client_secret;
            Fm_Caiji.client_secret = "not-the-secret";
            try
            {
                Assert.NotNull(Search(w, "保温杯", "1")["error_response"]);
            }
            finally
            {
                Fm_Caiji.client_secret = secret;
            }

            Ui.On(w, () => C<TabControl>(w, "tabControl2").SelectedIndex = 0);
            Assert.True(Ui.On(w, () => C<RadioButton>(w, "rb_zdcj").Checked));
        }

        /// <summary>
        /// Types the range bounds, checks the goods found and empties the boxes again.
        /// </summary>
        private static void Narrow(Fm_Caiji w, long[] ids, params string[] boxesAndValues)
        {
            for (int i = 0; i < boxesAndValues.Length; i += 2)
            {
                Type(w, boxesAndValues[i], boxesAndValues[i + 1]);
            }
            Assert.Equal(ids, Ids(Search(w, "连衣裙", "1")));
            for (int i = 0; i < boxesAndValues.Length; i += 2)
            {
                Type(w, boxesAndValues[i], "");
            }
        }

        [Fact]
        public void ranges_merchant_types_brand_and_sort_narrow_the_search()
        {
            Fm_Caiji w = KeywordWindow();
            Narrow(w, new long[] { 880000002, 880000003 }, "tb_chengtuanjia1", "50", "tb_chengtuanjia2", "90");
            Narrow(w, new long[] { 880000001 }, "txt_Cj_jiage2", "50");
            Narrow(w, new long[] { 880000001, 880000003 }, "tb_start_tk_rate", "20");
            Narrow(w, new long[] { 880000003 }, "tb_coupon_amount", "6");
            Narrow(w, new long[] { 880000001, 880000002 }, "txt_xL1", "1000", "txt_xL2", "20000");
            Narrow(w, new long[] { 880000001, 880000002, 880000003 }, "tb_yongjin1", "8");
            Narrow(w, new long[] { 880000003 }, "tb_yongjin1", "14");

            Check(w, "cb_qiye", true);
            Check(w, "cb_qijiandian", true);
            Assert.Equal(new long[] { 880000002, 880000003 }, Ids(Search(w, "连衣裙", "1")));
            Check(w, "cb_brand", true);
            Assert.Equal(new long[] { 880000002 }, Ids(Search(w, "连衣裙", "1")));
            Check(w, "cb_brand", false);
            Ui.On(w, () => C<ComboBox>(w, "comboBox1").SelectedIndex = 2);
            Assert.Equal(new long[] { 880000003, 880000002 }, Ids(Search(w, "连衣裙", "1")));
        }

        // ---------- links out ----------

        [Fact]
        public void tutorial_upgrade_and_help_open_the_browser_and_the_folder_opens_in_the_explorer()
        {
            Fm_Caiji w = Window();
            Click(w, "btn_JiaoCheng");
            StandIns.Opened("browser http://data.norradex.com/singlePage.html?positionkey=155");
            Click(w, "btn_zhicun");
            StandIns.Opened("browser http://www.norradex.com/show.html?itemid=15");
            Click(w, "btn_bangzhu");
            StandIns.Opened("browser http://data.example/thread-17105-1-1.html");
            string folder = Path.Combine(CaijiApp.Dir, "导出文件");
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            Ui.On(w, () => C<TabControl>(w, "tabControl2").SelectedIndex = 0);
            Click(w, "btn_dakaiWz");
            Assert.True(Directory.Exists(folder));
            StandIns.Opened("explorer " + folder);
        }
    }
}
