/*
 * Handles dial-up connection control, saving and restoring the form's filter and export settings,
 * and context-menu actions on the goods list for the Fm_Caiji form. LoadConnections fills the
 * connection combo from active RAS connections and restores the saved settings, and the
 * TextChanged and CheckedChanged handlers below write each change straight back under the same
 * keys: the dial-up fields go through common.IniHelper and everything else through
 * common.Helper.SaveValue. Many actions check Program.args_list first; they do nothing when it is
 * empty, run only when its entry at index 2 is "0", and otherwise show an upgrade message. Two
 * timers end the process through common.Helper.KillProcessZishen, one by checking launch arguments
 * 1 and 3 and one by counting ticks against daoqi_time_. Rows in lv_goodsinfo are read by column:
 * column 1 holds the goods name, column 4 the link, and the first column a 1-based sequence number
 * that filtering and sorting rebuild.
 */
using PddCaiji.common;
using LitJson;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using DotRas;
using System.Text;
using System.Web;
using System.Drawing;

namespace PddCaiji
{
    public partial class Fm_Caiji : Form
    {

        /// <summary>
        /// 加载拨号
        /// </summary>
        private void LoadConnections()
        {
            // Clearing first means a reload, such as the one BoHao triggers after dialing,
            // replaces the list instead of appending duplicate entry names.
            cb_kd_name.Items.Clear();
            // Blacklist.txt is resolved against the process's current working directory, not
            // necessarily the executable's folder, and is created empty when absent, so the file
            // exists after this call even on a first run.
            string currdir = Directory.GetCurrentDirectory() + "\\Blacklist.txt";
            if (!File.Exists(currdir))
            {
                File.Create(currdir).Dispose();
            }

            //加载拨号
            foreach (var conn in DotRas.RasConnection.GetActiveConnections())
            {
                // Only currently active RAS connections are listed, not every phonebook entry, so
                // a connection that has been hung up drops out of the combo on the next reload.
                cb_kd_name.Items.Add(conn.EntryName);
            }

            // With several active connections the first one enumerated is selected. With none, no
            // item is selected, and BoHao then uses whatever cb_kd_name.Text holds as the entry
            // name.
            if (cb_kd_name.Items.Count > 0)
            {
                cb_kd_name.SelectedIndex = 0;
            }
            else
            {
                cb_kd_name.SelectedIndex = -1;
            }
            // Account, password, count and the auto-dial flag come from common.IniHelper, while
            // every other setting below comes from common.Helper. The keys match those written by
            // SaveKdInfo and the SaveValue handlers. If the change handlers are attached to these
            // controls, each assignment here also writes the same value straight back.
            txt_zh.Text = common.IniHelper.GetValue("ZH");
            txt_mima.Text = common.IniHelper.GetValue("MiMa");
            txt_geshu.Text = common.IniHelper.GetValue("Cishu");
            txt_Cj_jiage1.Text = common.Helper.GetValue("txt_Cj_jiage1");
            txt_Cj_jiage2.Text = common.Helper.GetValue("txt_Cj_jiage2");
            txt_jiage1.Text = common.Helper.GetValue("txt_jiage1");
            txt_jiage2.Text = common.Helper.GetValue("txt_jiage2");
            txt_xL1.Text = common.Helper.GetValue("txt_xL1");
            txt_xL2.Text = common.Helper.GetValue("txt_xL2");
            txt_DpDaoNum.Text = common.Helper.GetValue("txt_DpDaoNum");
            txt_keyDaoNum.Text = common.Helper.GetValue("txt_keyDaoNum");
            txt_TotalDaoNum.Text = common.Helper.GetValue("txt_TotalDaoNum");
            tb_chengtuanjia1.Text = common.Helper.GetValue("tb_chengtuanjia1");
            tb_chengtuanjia2.Text = common.Helper.GetValue("tb_chengtuanjia2");
            tb_yongjin1.Text = common.Helper.GetValue("tb_yongjin1");
            tb_yongjin2.Text = common.Helper.GetValue("tb_yongjin2");
            // Stored flags are compared with "1" exactly. SaveKdInfo writes "1" or an empty string
            // for SyBh, and the other handlers store "1" or "0". Any other value, including an
            // empty one, leaves the box unchecked.
            if (common.IniHelper.GetValue("SyBh") == "1")
            {
                cb_zdBh.Checked = true;
            }
            else
            {
                cb_zdBh.Checked = false;
            }
            if (common.Helper.GetValue("cb_has_coupon") == "1") {
                cb_has_coupon.Checked = true;
            }
            else {
                cb_has_coupon.Checked = false;
            }
            tb_start_tk_rate.Text = common.Helper.GetValue("tb_start_tk_rate");
            tb_end_tk_rate.Text = common.Helper.GetValue("tb_end_tk_rate");
            tb_coupon_amount.Text = common.Helper.GetValue("tb_coupon_amount");
            tb_coupon_amount2.Text = common.Helper.GetValue("tb_coupon_amount2");

            // An empty "sort" value selects the first entry. Otherwise the stored index text is
            // converted, so "2" selects the third entry.
            if (common.Helper.GetValue("sort") != "")
                comboBox1.SelectedIndex = Convert.ToInt32(common.Helper.GetValue("sort"));
            else
                comboBox1.SelectedIndex = 0;
            // cb_save_txt2 is restored before cb_SaveTxt because the branch below can override it:
            // when cb_SaveTxt is not "1", the dependent box is forced unchecked and disabled
            // whatever its own stored value.
            if (common.Helper.GetValue("cb_save_txt2") == "1")
            {
                cb_save_txt2.Checked = true;
            }
            else
            {
                cb_save_txt2.Checked = false;
            }

            // Only the checked branch sets cb_SaveTxt.Checked. The else branch leaves cb_SaveTxt
            // as it was and only locks cb_save_txt2.
            if (common.Helper.GetValue("cb_SaveTxt") == "1")
            {
                cb_SaveTxt.Checked = true;
                cb_save_txt2.Enabled = true;
            }
            else
            {
                cb_save_txt2.Enabled = false;
                cb_save_txt2.Checked = false;
            }

            if (common.Helper.GetValue("cb_brand") == "1")
            {
                cb_brand.Checked = true;
            }
            else
            {
                cb_brand.Checked = false;
            }
            // The shop-type boxes below follow the same rule: each is checked only when its own
            // key holds "1".
            if (common.Helper.GetValue("cb_geren") == "1")
            {
                cb_geren.Checked = true;
            }
            else
            {
                cb_geren.Checked = false;
            }
            if (common.Helper.GetValue("cb_qiye") == "1")
            {
                cb_qiye.Checked = true;
            }
            else
            {
                cb_qiye.Checked = false;
            }
            if (common.Helper.GetValue("cb_qijiandian") == "1")
            {
                cb_qijiandian.Checked = true;
            }
            else
            {
                cb_qijiandian.Checked = false;
            }
            if (common.Helper.GetValue("cb_zhuanmaidian") == "1")
            {
                cb_zhuanmaidian.Checked = true;
            }
            else
            {
                cb_zhuanmaidian.Checked = false;
            }
            if (common.Helper.GetValue("cb_zhuanyingdian") == "1")
            {
                cb_zhuanyingdian.Checked = true;
            }
            else
            {
                cb_zhuanyingdian.Checked = false;
            }
            if (common.Helper.GetValue("cb_putongdian") == "1")
            {
                cb_putongdian.Checked = true;
            }
            else
            {
                cb_putongdian.Checked = false;
            }
        }

        /// <summary>
        /// Hangs up every active connection through Duankai. Any failure from RAS is caught here
        /// and reported as a single message.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                Duankai();
            }
            catch (Exception)
            {
                MessageBox.Show("断开拨号失败");
            }
        }
        
        private void txt_geshu_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key filtering for the count box is delegated to common.Helper.txtInputNum, which
            // receives both the key event and the box.
            common.Helper.txtInputNum(e, txt_geshu);
        }

        /// <summary>
        /// Dials the connection named in cb_kd_name with the account and password typed into the
        /// form, then rebuilds the connection list. Both fields must be non-empty after trimming;
        /// otherwise nothing is dialed and a prompt is shown. Any exception from building or
        /// dialing the connection is caught and reported as a dial failure, so callers never see
        /// it.
        /// </summary>
        private void BoHao()
        {
            if (!string.IsNullOrEmpty(txt_zh.Text.Trim()) && !string.IsNullOrEmpty(txt_mima.Text.Trim()))
            {
                try
                {
                    //创建拨号对象  
                    RasDialer kuandai = new RasDialer();

                    //指定要使用的拨号链接  
                    kuandai.EntryName = cb_kd_name.Text;

                    //设置电话号码为空;宽带账户下PhoneNumber可省略  
                    kuandai.PhoneNumber = "";

                    //允许使用存储的凭据  
                    kuandai.AllowUseStoredCredentials = true;

                    //指定号码本为个人;DotRas.RasPhoneBookType.User：用户帐户电话簿.AllUsers：所有用户账户电话簿  
                    kuandai.PhoneBookPath = RasPhoneBook.GetPhoneBookPath(RasPhoneBookType.User);

                    //输入从网络接入商（Internet service provider ，ISP）那里获得的宽带账户账号、密码  
                    kuandai.Credentials = new NetworkCredential(txt_zh.Text.Trim(), txt_mima.Text.Trim());

                    //指定拨号超时之前等待的时间（以毫秒为单位）  
                    kuandai.Timeout = 1000;

                    //拨号并获取结果  
                    kuandai.Dial();

                    // Dial is the blocking call and fails once its 1000 ms timeout passes. After a
                    // 100 ms pause the combo is rebuilt so the new connection appears, and as a
                    // side effect LoadConnections reloads every saved setting into the form.
                    System.Threading.Thread.Sleep(100);
                    LoadConnections();
                }
                catch (Exception)
                {
                    MessageBox.Show("拨号失败");
                }
            }
            else
            {
                MessageBox.Show("请输入宽带账号和密码");
            }
        }

        /// <summary>
        /// Hangs up every active RAS connection, not only the one selected in cb_kd_name.
        /// Exceptions are not caught here; button1_Click catches them.
        /// </summary>
        private void Duankai()
        {
            ReadOnlyCollection<RasConnection> connections = RasConnection.GetActiveConnections();
            foreach (RasConnection conn in connections)
            {
                conn.HangUp();
            }

        }

        private void lv_goodsinfo_DoubleClick(object sender, EventArgs e)
        {
            // Only the first selected row is used, even when several rows are selected. A row
            // whose column 4 text is empty is ignored; otherwise that text is passed to
            // common.Helper.Open_Moren_url.
            if (lv_goodsinfo.SelectedItems.Count > 0)
            {
                int i = lv_goodsinfo.SelectedItems[0].Index;
                string goodslink = lv_goodsinfo.Items[i].SubItems[4].Text;
                if (!string.IsNullOrEmpty(goodslink))
                {
                    common.Helper.Open_Moren_url(goodslink);
                }
            }
        }

       

        private void cb_zdBh_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            
        }

      
        private void timer3_Tick(object sender, EventArgs e)
        {
            // Checks run only when launch arguments exist, and the list must then hold at least
            // four entries. Arguments 1 and 3 are parsed as integers, with an empty string counted
            // as 0. The process ends when argument 1 is 0 or argument 3 is not above 0. For
            // example, "7" at index 1 with "0" at index 3 ends it, while "7" with "3" keeps it
            // running.
            if (Program.args_list.Count > 0)
            {
                        if (Convert.ToInt32(string.IsNullOrEmpty(Program.args_list[1]) ? "0" : Program.args_list[1]) == 0
                            || !(Convert.ToInt32(string.IsNullOrEmpty(Program.args_list[3]) ? "0" : Program.args_list[3]) > 0)
                            )
                        {
                            common.Helper.KillProcessZishen();
                        }
            }
        }

        /// <summary>
        /// Runs encode.exe with a fixed first argument followed by str_32 and str_16, separated by
        /// spaces, waits, and returns the text the process leaves in encode.txt. Returns an empty
        /// string when no encode.txt exists after the wait.
        /// </summary>
        private string GetJiamiStr(string str_32, string str_16)
        {

            string strs = "";

            // Both paths are resolved against the working directory, so the executable and its
            // output file must sit wherever the process was started from.
            string filepath = Directory.GetCurrentDirectory() + "\\encode.exe";
            string txt_path1 = Directory.GetCurrentDirectory() + "\\encode.txt";
            string cmd = "ENCODE_KEY_PLACEHOLDER " + str_32 + " " + str_16;

            try
            {
                if (File.Exists(filepath))
                {

                    // The wait is a fixed 2000 ms rather than a wait for the process to exit.
                    // KillProcess below then ends any "encode" process still running.
                    common.Helper.StartProc(filepath, cmd);

                    Thread.Sleep(2000);
                }
                else
                {
                    // A missing executable only shows a message. The method still goes on and
                    // reads encode.txt if one exists.
                    MessageBox.Show("组件不存在，请重新安装软件");
                }

            }
            catch (Exception se)
            {
                MessageBox.Show(se.Message);
            }

            if (File.Exists(txt_path1))
            {
                // Lines are read with the system default encoding and joined with no separator, so
                // output lines "ab" and "cd" become "abcd".
                StreamReader sr = new StreamReader(txt_path1, Encoding.Default);
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    strs += line.ToString();
                }
                sr.Dispose();
                // Deleting the output file after reading means a later call sees only what its own
                // run writes.
                File.Delete(txt_path1);
            }
            // Runs whether or not the executable was started, ending every process named "encode".
            common.Helper.KillProcess("encode");
            return strs;
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            // When argument 2 is "0", opens a fixed help page through
            // common.Helper.Open_Moren_url; any other value gets the upgrade message.
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    common.Helper.Open_Moren_url("http://data.example/thread-17105-1-1.html");
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");
                }
            }
        }

        /// <summary>
        /// Writes dial-up fields to common.IniHelper, with type choosing which. "All" writes all
        /// four; "ZH", "MiMa", "SyBh" or "Cishu" writes just that one; any other string writes
        /// nothing. Text values are trimmed, and SyBh is stored as "1" or as an empty string, which
        /// LoadConnections reads back as unchecked.
        /// </summary>
        private void SaveKdInfo(string type)
        {
            if (type == "All")
            {
                common.IniHelper.SetValue("ZH", txt_zh.Text.Trim());
                common.IniHelper.SetValue("MiMa", txt_mima.Text.Trim());
                common.IniHelper.SetValue("SyBh", cb_zdBh.Checked ? "1" : "");
                common.IniHelper.SetValue("Cishu", txt_geshu.Text.Trim());
            }
            else if (type == "ZH")
            {
                common.IniHelper.SetValue("ZH", txt_zh.Text.Trim());
            }
            else if (type == "MiMa")
            {
                common.IniHelper.SetValue("MiMa", txt_mima.Text.Trim());
            }
            else if (type == "SyBh")
            {
                common.IniHelper.SetValue("SyBh", cb_zdBh.Checked ? "1" : "");
            }
            else if (type == "Cishu")
            {
                common.IniHelper.SetValue("Cishu", txt_geshu.Text.Trim());
            }
        }

        /// <summary>
        /// Saving on every TextChanged writes the ini value once per keystroke, so the stored text
        /// follows the box as it is typed.
        /// </summary>
        private void txt_zh_TextChanged(object sender, EventArgs e)
        {
            SaveKdInfo("ZH");
        }

        private void txt_mima_TextChanged(object sender, EventArgs e)
        {
            SaveKdInfo("MiMa");
        }

        private void cb_zdBh_CheckedChanged_1(object sender, EventArgs e)
        {
            SaveKdInfo("SyBh");
        }

        private void txt_geshu_TextChanged(object sender, EventArgs e)
        {
            SaveKdInfo("Cishu");
        }

       

        /// <summary>
        /// Keeps only goods rows whose column 1 name contains at least one keyword from txt_guolv,
        /// one keyword per line, then renumbers the rows. It needs argument 2 to be "0" and
        /// non-empty keyword text; an empty list skips the filtering but still reaches the
        /// renumbering check.
        /// </summary>
        private void btn_guolvbaoliu_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    List<string> guolvlist = new List<string>();
                    // Line endings are normalized in two steps. "\r\n" becomes "\n" first, so the
                    // second step cannot turn it into "\r\r\n". For example, "a\nb\r\nc" becomes
                    // "a\r\nb\r\nc".
                    string guolv = txt_guolv.Text.Trim().Replace("\r\n", "\n").Replace("\n", "\r\n");
                    if (!string.IsNullOrEmpty(guolv))
                    {
                        if (lv_goodsinfo.Items.Count > 0)
                        {
                            // Text with no line break is used whole as a single keyword, without
                            // calling splitSpecial.
                            if (guolv.Contains("\r\n"))
                            {
                                guolvlist = Helper.splitSpecial(guolv, "\r\n", true).ToList();
                            }
                            else
                            {
                                guolvlist.Add(guolv);
                            }

                            // Walking from the last row down keeps the indexes of rows not yet
                            // visited valid when RemoveAt shifts later rows up.
                            for (int i = lv_goodsinfo.Items.Count - 1; i >= 0; i--)
                            {
                                int index = lv_goodsinfo.Items[i].Index;
                                string goodsname = lv_goodsinfo.Items[i].SubItems[1].Text;
                                // missCount counts the keywords absent from the name, and a row is
                                // removed only when every keyword misses. With keywords "red" and
                                // "blue", the name "red cup" reaches 1 of 2 and stays, while
                                // "green cup" reaches 2 and is removed.
                                int missCount = 0;
                                foreach (var item in guolvlist)
                                {
                                    if (!goodsname.Contains(item))
                                    {
                                        missCount++;
                                    }
                                }
                                if (missCount == guolvlist.Count)
                                {
                                    lv_goodsinfo.Items.RemoveAt(index);
                                }
                            }
                        }
                        // Removals leave gaps in the sequence numbers, so every remaining row is
                        // renumbered from 1 by its position.
                        if (lv_goodsinfo.Items.Count > 0)
                        {
                            for (int i = 0; i < lv_goodsinfo.Items.Count; i++)
                            {
                                int index = lv_goodsinfo.Items[i].Index;
                                lv_goodsinfo.Items[i].Text = (index + 1).ToString();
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
                }
            }
        }


        private void txt_dp_caijiyeshu_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txt_baobeinum_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txt_dpXl_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txt_del_xl_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void btn_clear_Click(object sender, EventArgs e)
        {
        }

        #region 数据库
        /// <summary>
        /// Returns a random number inside the 20-wide block for page yeshu. Random.Next excludes
        /// its upper bound, so the range is (yeshu-1)*20+1 to yeshu*20; for page 3 that is 41 to
        /// 60.
        /// </summary>
        private string GetSuijiShu(int yeshu)
        {
            Random ran = new Random();
            return ran.Next(yeshu * 20 - 20 + 1, yeshu * 20 + 1).ToString();
        }

        #endregion
        /// <summary>
        /// 店铺采集停止
        /// </summary>
        private void btn_dpcjStop_Click(object sender, EventArgs e)
        {
            // Only sets the shared field dp_stop_state to "1", and only when argument 2 is "0".
            // Nothing in this method resets the field.
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    dp_stop_state = "1";
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");
                }
            }
        }

        private void toolStripMenuItem13_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {

            }
        }
        private void toolStripMenuItem14_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {

            }
        }

        private void toolStripMenuItem15_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {

            }
        }

        private void toolStripMenuItem21_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {

            }
        }

        private void toolStripMenuItem16_Click(object sender, EventArgs e)
        {
        }

        private void toolStripMenuItem17_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    // FilterIndex is 1-based, so 1 selects the first filter pair, whose pattern
                    // matches all files.
                    OpenFileDialog openfile = new OpenFileDialog();
                    openfile.Filter = "文本文件|*.*|记事本|*.txt|所有文件|*.*";
                    openfile.RestoreDirectory = true;
                    openfile.FilterIndex = 1;
                    if (openfile.ShowDialog() == DialogResult.OK)
                    {
                        string path = openfile.FileName;
                        // The chosen file is read whole with the system default encoding and
                        // handed to AddHeimingdan as one string.
                        string str = File.ReadAllText(path, Encoding.Default);
                        AddHeimingdan(str);
                    }
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");
                }
            }
        }

        private void AddHeimingdan(string str)
        {
         
        }

        private void toolStripMenuItem18_Click(object sender, EventArgs e)
        {
            string sqlstr = "";
        }

        private void toolStripMenuItem19_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {

            }
        }

        private void toolStripMenuItem20_Click(object sender, EventArgs e)
        {
            List<string> moLabels = new List<string>();
            List<string> miaodian = new List<string>();

            if (Program.args_list.Count > 0)
            {

            }
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
        }

        private void btn_delmd_Click(object sender, EventArgs e)
        {
            
        }

        private void btn_del_sc_Click(object sender, EventArgs e)
        {
            
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab 0 shows the green shop-list hint; every other tab shows the red goods-list hint.
            if (tabControl1.SelectedIndex == 0)
            {
                label7.Text = "提示：1.店铺列表-点鼠标右键-可直接将店铺首页网址导入到宝贝采集中，还可以全选\\反选、删除选中、导出\\导入旺旺黑名单等";
                label7.ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                label7.Text = "提示：1.店铺首页网址列表-点鼠标右键-可输入或批量导入店铺首页网址2.宝贝列表-右键-可进行删除、导出、复制全部宝贝链接等操作";
                label7.ForeColor = System.Drawing.Color.Red;
            }
        }

      

        private void lv_dpinfo_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Writes column 4 of each selected row to a text file, one per line. An existing file is
        /// overwritten, and the text uses the system default encoding. Nothing happens when no row
        /// is selected or the dialog is cancelled.
        /// </summary>
        private void toolStripMenuItem22_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    if (lv_goodsinfo.SelectedItems.Count > 0)
                    {
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Filter = "txt Files(*.txt)|*.txt";
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            StreamWriter writer = new StreamWriter(saveFileDialog.FileName, false, Encoding.Default);
                            string strs = "";
                            for (int i = 0; i < lv_goodsinfo.SelectedItems.Count; i++)
                            {
                                int index = lv_goodsinfo.SelectedItems[i].Index;
                                strs += lv_goodsinfo.Items[index].SubItems[4].Text + "\r\n";
                            }
                            writer.Write(strs);
                            writer.Close();
                            MessageBox.Show("导入文件成功!");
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
        /// Takes the same selection and column 4 text as the file export above, joins it with
        /// "\r\n" and puts it on the clipboard instead of writing a file.
        /// </summary>
        private void toolStripMenuItem23_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    if (lv_goodsinfo.SelectedItems.Count > 0)
                    {
                        string strs = "";
                        for (int i = 0; i < lv_goodsinfo.SelectedItems.Count; i++)
                        {
                            int index = lv_goodsinfo.SelectedItems[i].Index;
                            strs += lv_goodsinfo.Items[index].SubItems[4].Text + "\r\n";
                        }
                        Clipboard.SetDataObject(strs);
                        MessageBox.Show("复制成功！");
                    }
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");
                }
            }
        }

        /// <summary>
        /// Works like the column 4 export, but each line is column 4, then "======", then column 1;
        /// a link "x" with name "Cup" becomes "x======Cup".
        /// </summary>
        private void toolStripMenuItem24_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    if (lv_goodsinfo.SelectedItems.Count > 0)
                    {
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Filter = "txt Files(*.txt)|*.txt";
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            StreamWriter writer = new StreamWriter(saveFileDialog.FileName, false, Encoding.Default);
                            string strs = "";
                            for (int i = 0; i < lv_goodsinfo.SelectedItems.Count; i++)
                            {
                                int index = lv_goodsinfo.SelectedItems[i].Index;
                                strs += lv_goodsinfo.Items[index].SubItems[4].Text + "======" + lv_goodsinfo.Items[index].SubItems[1].Text + "\r\n";
                            }
                            writer.Write(strs);
                            writer.Close();
                            MessageBox.Show("导入文件成功!");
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
        /// Clipboard counterpart of toolStripMenuItem24_Click, using the same "======" line format.
        /// </summary>
        private void toolStripMenuItem25_Click(object sender, EventArgs e)
        {
            if (Program.args_list.Count > 0)
            {
                if (Program.args_list[2] == "0")
                {
                    if (lv_goodsinfo.SelectedItems.Count > 0)
                    {
                        string strs = "";
                        for (int i = 0; i < lv_goodsinfo.SelectedItems.Count; i++)
                        {
                            int index = lv_goodsinfo.SelectedItems[i].Index;
                            strs += lv_goodsinfo.Items[index].SubItems[4].Text + "======" + lv_goodsinfo.Items[index].SubItems[1].Text + "\r\n";
                        }
                        Clipboard.SetDataObject(strs);
                        MessageBox.Show("复制成功！");
                    }
                }
                else
                {
                    MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");
                }
            }
        }

        /// <summary>
        /// Sorts lv_goodsinfo by column 2 only and ignores clicks on other columns. Each click
        /// flips soOrder and sets the matching static ListViewItemComparer.state, 0 for ascending
        /// and 1 for descending. The comparer therefore reads its column and direction from static
        /// fields, not from its constructor. Any exception during sorting is swallowed.
        /// </summary>
        private void lv_goodsinfo_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                if (e.Column == 2)
                {
                    common.ListViewItemComparer.col = e.Column;
                    if (soOrder == SortOrder.Descending)
                    {
                        soOrder = SortOrder.Ascending;
                        common.ListViewItemComparer.state = 0;
                    }
                    else if (soOrder == SortOrder.Ascending)
                    {
                        soOrder = SortOrder.Descending;
                        common.ListViewItemComparer.state = 1;
                    }
                    // The comparer is attached only for this one Sort call and cleared afterward.
                    // Sequence numbers are rebuilt because sorting moves rows away from their old
                    // numbers.
                    lv_goodsinfo.ListViewItemSorter = new common.ListViewItemComparer();
                    lv_goodsinfo.Sorting = soOrder;
                    lv_goodsinfo.Sort();
                    lv_goodsinfo.ListViewItemSorter = null;
                    LvXuhaoPaixu();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes 1-based position numbers into the first column of every row. An empty list is
        /// left untouched.
        /// </summary>
        private void LvXuhaoPaixu()
        {
            if (lv_goodsinfo.Items.Count > 0)
            {
                for (int i = 0; i < lv_goodsinfo.Items.Count; i++)
                {
                    lv_goodsinfo.Items[i].Text = (i + 1).ToString();
                }
            }
        }

        private void tabControl1_TabIndexChanged(object sender, EventArgs e)
        {
        }

        #region 更改推荐页码
        /// <summary>
        /// CheckedChanged is raised when a radio button is unchecked as well as when it is checked,
        /// so moving between these options can show two messages.
        /// </summary>
        private void rb_order3_CheckedChanged(object sender, EventArgs e)
        {
            MessageBox.Show("用法：选择此项后，采集出来的商品销量排序为从高到低依次排序");
        }

        private void rb_order4_CheckedChanged(object sender, EventArgs e)
        {
            MessageBox.Show("用法：选择此项后，采集出来的商品按最新发布时间往后依次排序");
        }

        private void rb_order5_CheckedChanged(object sender, EventArgs e)
        {
            MessageBox.Show("用法：选择此项后，采集出来的商品按收藏总量从高到低依次排序");
        }

        private void rb_order8_CheckedChanged(object sender, EventArgs e)
        {
            MessageBox.Show("用法：选择此项后，采集出来的商品按评价由好到差依次排序");
        }
        #endregion

        /// <summary>
        /// Counts ticks in fuwuqi_time_ and ends the process once the count reaches daoqi_time_.
        /// With daoqi_time_ at 100 and fuwuqi_time_ at 98, the next tick makes 99 and carries on,
        /// and the one after makes 100, where the difference 0 ends the process.
        /// </summary>
        private void timer4_Tick(object sender, EventArgs e)
        {
            fuwuqi_time_++;
            if(!(daoqi_time_ - fuwuqi_time_ > 0)){
                common.Helper.KillProcessZishen();
            }
            
        }
        #region 采集方式分组
        /// <summary>
        /// The two radio buttons and tabControl2's first two tabs mirror each other. The chain of
        /// events stops because setting Checked or SelectedIndex to its current value raises no
        /// further event.
        /// </summary>
        private void rb_zdcj_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_zdcj.Checked)
                tabControl2.SelectedIndex = 0;
        }

        private void rb_gjccj_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_gjccj.Checked)
                tabControl2.SelectedIndex = 1;
        }

        private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tabs beyond index 1 leave both radio buttons as they are.
            if (tabControl2.SelectedIndex == 0)
            {
                rb_zdcj.Checked = true;
            }
            else if (tabControl2.SelectedIndex == 1)
            {
                rb_gjccj.Checked = true;
            }
        }
        #endregion

        private void txt_Cj_jiage1_TextChanged(object sender, EventArgs e)
        {
            // Each change saves the trimmed text with the control's own name as the key, which is
            // the key LoadConnections reads back.
            common.Helper.SaveValue("txt_Cj_jiage1", txt_Cj_jiage1.Text.Trim());
        }

        private void txt_Cj_jiage2_TextChanged(object sender, EventArgs e)
        {
            common.Helper.SaveValue("txt_Cj_jiage2", txt_Cj_jiage2.Text.Trim());
        }

       

        #region 采集完成自动保存TXT

        /// <summary>
        /// Unchecking also unchecks and disables cb_save_txt2, and that change raises
        /// cb_save_txt2_CheckedChanged, which stores "0" for it too. Checking only re-enables
        /// cb_save_txt2 and does not restore its earlier state.
        /// </summary>
        private void cb_SaveTxt_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_SaveTxt.Checked)
            {
                common.Helper.SaveValue("cb_SaveTxt", "1");
                cb_save_txt2.Enabled = true;
            }
            else
            {
                common.Helper.SaveValue("cb_SaveTxt", "0");
                cb_save_txt2.Checked = false;
                cb_save_txt2.Enabled = false;
            }
        }

        private void btn_dakaiWz_Click(object sender, EventArgs e)
        {
            // The export folder is resolved from Application.StartupPath, unlike Blacklist.txt and
            // encode.exe, which use the current working directory. The folder is created when
            // missing and then opened in Explorer.
            string currdir = Path.Combine(Application.StartupPath, "导出文件");
            if (Directory.Exists(currdir))
            {
                Process.Start("explorer.exe", currdir);
            }
            else
            {
                Directory.CreateDirectory(currdir);
                Process.Start("explorer.exe", currdir);
            }

        }
        #endregion

        private void tabPage4_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The remaining text boxes in this file save the same way: trimmed text stored under the
        /// control's name on every change.
        /// </summary>
        private void txt_xL1_TextChanged(object sender, EventArgs e)
        {
            common.Helper.SaveValue("txt_xL1", txt_xL1.Text.Trim());
        }

        private void txt_xL2_TextChanged(object sender, EventArgs e)
        {
            common.Helper.SaveValue("txt_xL2", txt_xL2.Text.Trim());
        }

        private void txt_DpDaoNum_TextChanged(object sender, EventArgs e)
        {
            common.Helper.SaveValue("txt_DpDaoNum", txt_DpDaoNum.Text.Trim());
        }

        private void txt_keyDaoNum_TextChanged(object sender, EventArgs e)
        {
            common.Helper.SaveValue("txt_keyDaoNum", txt_keyDaoNum.Text.Trim());
        }

        private void txt_TotalDaoNum_TextChanged(object sender, EventArgs e)
        {
            common.Helper.SaveValue("txt_TotalDaoNum", txt_TotalDaoNum.Text.Trim());
        }

        /// <summary>
        /// Exports column 1 of every row, not just the selected ones, one per line. The whole
        /// export sits inside a try block, so any I/O error is shown as a message.
        /// </summary>
        private void toolStripMenuItem26_Click(object sender, EventArgs e)
        {
            try
            {
                if (Program.args_list.Count > 0)
                {
                    if (Program.args_list[2] == "0")
                    {
                        if (lv_goodsinfo.Items.Count > 0)
                        {
                            SaveFileDialog saveFileDialog = new SaveFileDialog();
                            saveFileDialog.Filter = "txt Files(*.txt)|*.txt";
                            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                            {
                                StreamWriter writer = new StreamWriter(saveFileDialog.FileName, false, Encoding.Default);
                                string strs = "";
                                for (int i = 0; i < lv_goodsinfo.Items.Count; i++)
                                {
                                    int index = lv_goodsinfo.Items[i].Index;
                                    strs += lv_goodsinfo.Items[index].SubItems[1].Text + "\r\n";
                                }
                                writer.Write(strs);
                                writer.Close();
                                MessageBox.Show("导入文件成功!");
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("此为至尊版用户专享功能，如需使用请升级为至尊版。");
                    }
                }
            }
            catch(Exception ex){
                MessageBox.Show(ex.Message);
            }
        }

        private void cb_has_coupon_CheckedChanged(object sender, EventArgs e)
        {
            // Stored as "1" or "0", the values LoadConnections compares against.
            if (cb_has_coupon.Checked)
            {
                common.Helper.SaveValue("cb_has_coupon", "1");
            }
            else
            {
                common.Helper.SaveValue("cb_has_coupon", "0");
            }
        }

        private void txt_jiage1_TextChanged(object sender, EventArgs e)
        {
            common.Helper.SaveValue("txt_jiage1", txt_jiage1.Text.Trim());
        }

        private void txt_jiage2_TextChanged(object sender, EventArgs e)
        {
            common.Helper.SaveValue("txt_jiage2", txt_jiage2.Text.Trim());
        }

        private void tb_start_tk_rate_TextChanged(object sender, EventArgs e)
        {
            common.Helper.SaveValue("tb_start_tk_rate", tb_start_tk_rate.Text.Trim());
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the selected index as text. LoadConnections converts it back and falls back
            // to index 0 when the value is empty.
            common.Helper.SaveValue("sort", comboBox1.SelectedIndex.ToString());
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            // This handler saves tb_coupon_amount's text under the "tb_coupon_amount" key,
            // whatever its own name suggests.
            common.Helper.SaveValue("tb_coupon_amount", tb_coupon_amount.Text.Trim());
        }

        private void cb_save_txt2_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_save_txt2.Checked)
            {
                common.Helper.SaveValue("cb_save_txt2", "1");
            }
            else
            {
                common.Helper.SaveValue("cb_save_txt2", "0");
            }
        }

        private void cb_geren_CheckedChanged(object sender, EventArgs e)
        {
            // Each shop-type box stores "1" or "0" under its own name on every change, and
            // LoadConnections restores it from that key.
            if (cb_geren.Checked)
            {
                common.Helper.SaveValue("cb_geren", "1");
            }
            else
            {
                common.Helper.SaveValue("cb_geren", "0");
            }
        }

        private void cb_qiye_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_qiye.Checked)
            {
                common.Helper.SaveValue("cb_qiye", "1");
            }
            else 
            {
                common.Helper.SaveValue("cb_qiye", "0");
            }
        }

        private void cb_qijiandian_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_qijiandian.Checked)
            {
                common.Helper.SaveValue("cb_qijiandian", "1");
            }
            else
            {
                common.Helper.SaveValue("cb_qijiandian", "0");
            }
        }

        private void cb_zhuanmaidian_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_zhuanmaidian.Checked)
            {
                common.Helper.SaveValue("cb_zhuanmaidian", "1");
            }
            else
            {
                common.Helper.SaveValue("cb_zhuanmaidian", "0");
            }
        }

        private void cb_zhuanyingdian_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_zhuanyingdian.Checked)
            {
                common.Helper.SaveValue("cb_zhuanyingdian", "1");
            }
            else
            {
                common.Helper.SaveValue("cb_zhuanyingdian", "0");
            }
        }

        private void cb_putongdian_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_putongdian.Checked)
            {
                common.Helper.SaveValue("cb_putongdian", "1");
            }
            else
            {
                common.Helper.SaveValue("cb_putongdian", "0");
            }
        }

        private void tb_end_tk_rate_TextChanged(object sender, EventArgs e)
        {
            common.Helper.SaveValue("tb_end_tk_rate", tb_end_tk_rate.Text.Trim());
        }

        private void tb_coupon_amount2_TextChanged(object sender, EventArgs e)
        {
            common.Helper.SaveValue("tb_coupon_amount2", tb_coupon_amount2.Text.Trim());
        }

        private void tb_chengtuanjia1_TextChanged(object sender, EventArgs e)
        {
            common.Helper.SaveValue("tb_chengtuanjia1", tb_chengtuanjia1.Text.Trim());
        }
    }
}
