namespace Pdd
{
    partial class Fm_UrlCaiji
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fm_UrlCaiji));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer4 = new System.Windows.Forms.Timer(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.btn_1688lmzhuye = new System.Windows.Forms.Button();
            this.btn_zhuqu1688lm = new System.Windows.Forms.Button();
            this.btn_jdzhuye = new System.Windows.Forms.Button();
            this.btn_zhuaqujd = new System.Windows.Forms.Button();
            this.lbl1 = new System.Windows.Forms.Label();
            this.btn_dtkzhuye = new System.Windows.Forms.Button();
            this.txt_wangzhi = new System.Windows.Forms.TextBox();
            this.btn_zhuqudtk = new System.Windows.Forms.Button();
            this.btn_zhuandao = new System.Windows.Forms.Button();
            this.btn_1688pjzhuye = new System.Windows.Forms.Button();
            this.btn_zhuaqu = new System.Windows.Forms.Button();
            this.btn_houtui = new System.Windows.Forms.Button();
            this.btn_Qianjin = new System.Windows.Forms.Button();
            this.btn_zhuaqu1688 = new System.Windows.Forms.Button();
            this.btn_ZhanTie = new System.Windows.Forms.Button();
            this.btn_1688zhuye = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_zhuaqu1688pj = new System.Windows.Forms.Button();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.button2 = new System.Windows.Forms.Button();
            this.btn_clear = new System.Windows.Forms.Button();
            this.btn_DpGoodsZhuaQu = new System.Windows.Forms.Button();
            this.btn_tblmZhuye = new System.Windows.Forms.Button();
            this.btn_zhuaQuKey = new System.Windows.Forms.Button();
            this.btnZhuQutblm = new System.Windows.Forms.Button();
            this.btn_tbzhuye = new System.Windows.Forms.Button();
            this.panel11 = new System.Windows.Forms.Panel();
            this.dgv_UrlCaiji = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_tihuan = new System.Windows.Forms.Button();
            this.txt_newtitle = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_oldtitle = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btn_guolvbaoliu = new System.Windows.Forms.Button();
            this.btn_guolv = new System.Windows.Forms.Button();
            this.txt_guolv = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btn_Shaixuan = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_jiage2 = new System.Windows.Forms.TextBox();
            this.txt_jiage1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btn_DbtDaoChu = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btn_jixu = new System.Windows.Forms.Button();
            this.btn_zanting = new System.Windows.Forms.Button();
            this.btn_stop = new System.Windows.Forms.Button();
            this.lbl_jindu = new System.Windows.Forms.Label();
            this.btn_FanXuan = new System.Windows.Forms.Button();
            this.btn_Quanbuxuan = new System.Windows.Forms.Button();
            this.btn_Quanxuan = new System.Windows.Forms.Button();
            this.btn_DaoChu = new System.Windows.Forms.Button();
            this.btn_del_goods = new System.Windows.Forms.Button();
            this.btn_Enter = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_UrlCaiji)).BeginInit();
            this.panel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 3000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer4
            // 
            this.timer4.Interval = 1000;
            this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btn_1688lmzhuye);
            this.panel2.Controls.Add(this.btn_zhuqu1688lm);
            this.panel2.Controls.Add(this.btn_jdzhuye);
            this.panel2.Controls.Add(this.btn_zhuaqujd);
            this.panel2.Controls.Add(this.lbl1);
            this.panel2.Controls.Add(this.btn_dtkzhuye);
            this.panel2.Controls.Add(this.txt_wangzhi);
            this.panel2.Controls.Add(this.btn_zhuqudtk);
            this.panel2.Controls.Add(this.btn_zhuandao);
            this.panel2.Controls.Add(this.btn_1688pjzhuye);
            this.panel2.Controls.Add(this.btn_zhuaqu);
            this.panel2.Controls.Add(this.btn_houtui);
            this.panel2.Controls.Add(this.btn_Qianjin);
            this.panel2.Controls.Add(this.btn_zhuaqu1688);
            this.panel2.Controls.Add(this.btn_ZhanTie);
            this.panel2.Controls.Add(this.btn_1688zhuye);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.btn_zhuaqu1688pj);
            this.panel2.Controls.Add(this.linkLabel1);
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.btn_clear);
            this.panel2.Controls.Add(this.btn_DpGoodsZhuaQu);
            this.panel2.Controls.Add(this.btn_tblmZhuye);
            this.panel2.Controls.Add(this.btn_zhuaQuKey);
            this.panel2.Controls.Add(this.btnZhuQutblm);
            this.panel2.Controls.Add(this.btn_tbzhuye);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1276, 121);
            this.panel2.TabIndex = 32;
            // 
            // btn_1688lmzhuye
            // 
            this.btn_1688lmzhuye.Location = new System.Drawing.Point(974, 95);
            this.btn_1688lmzhuye.Name = "btn_1688lmzhuye";
            this.btn_1688lmzhuye.Size = new System.Drawing.Size(129, 23);
            this.btn_1688lmzhuye.TabIndex = 69;
            this.btn_1688lmzhuye.Text = "1688联盟主页";
            this.btn_1688lmzhuye.UseVisualStyleBackColor = true;
            this.btn_1688lmzhuye.Visible = false;
            // 
            // btn_zhuqu1688lm
            // 
            this.btn_zhuqu1688lm.Location = new System.Drawing.Point(1120, 95);
            this.btn_zhuqu1688lm.Name = "btn_zhuqu1688lm";
            this.btn_zhuqu1688lm.Size = new System.Drawing.Size(156, 23);
            this.btn_zhuqu1688lm.TabIndex = 68;
            this.btn_zhuqu1688lm.Text = "抓取1688联盟";
            this.btn_zhuqu1688lm.UseVisualStyleBackColor = true;
            this.btn_zhuqu1688lm.Visible = false;
            // 
            // btn_jdzhuye
            // 
            this.btn_jdzhuye.Location = new System.Drawing.Point(665, 96);
            this.btn_jdzhuye.Name = "btn_jdzhuye";
            this.btn_jdzhuye.Size = new System.Drawing.Size(129, 23);
            this.btn_jdzhuye.TabIndex = 72;
            this.btn_jdzhuye.Text = "京东主页";
            this.btn_jdzhuye.UseVisualStyleBackColor = true;
            this.btn_jdzhuye.Click += new System.EventHandler(this.btn_jdzhuye_Click);
            // 
            // btn_zhuaqujd
            // 
            this.btn_zhuaqujd.Location = new System.Drawing.Point(811, 96);
            this.btn_zhuaqujd.Name = "btn_zhuaqujd";
            this.btn_zhuaqujd.Size = new System.Drawing.Size(156, 23);
            this.btn_zhuaqujd.TabIndex = 73;
            this.btn_zhuaqujd.Text = "抓取京东商品";
            this.btn_zhuaqujd.UseVisualStyleBackColor = true;
            this.btn_zhuaqujd.Click += new System.EventHandler(this.btn_zhuaqujd_Click);
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(258, 37);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(29, 12);
            this.lbl1.TabIndex = 48;
            this.lbl1.Text = "网址";
            // 
            // btn_dtkzhuye
            // 
            this.btn_dtkzhuye.Location = new System.Drawing.Point(1018, 67);
            this.btn_dtkzhuye.Name = "btn_dtkzhuye";
            this.btn_dtkzhuye.Size = new System.Drawing.Size(104, 23);
            this.btn_dtkzhuye.TabIndex = 71;
            this.btn_dtkzhuye.Text = "大淘客主页";
            this.btn_dtkzhuye.UseVisualStyleBackColor = true;
            this.btn_dtkzhuye.Click += new System.EventHandler(this.btn_dtkzhuye_Click);
            // 
            // txt_wangzhi
            // 
            this.txt_wangzhi.Location = new System.Drawing.Point(301, 33);
            this.txt_wangzhi.Name = "txt_wangzhi";
            this.txt_wangzhi.Size = new System.Drawing.Size(606, 21);
            this.txt_wangzhi.TabIndex = 49;
            this.txt_wangzhi.Text = "https://www.taobao.com/";
            // 
            // btn_zhuqudtk
            // 
            this.btn_zhuqudtk.Location = new System.Drawing.Point(1138, 67);
            this.btn_zhuqudtk.Name = "btn_zhuqudtk";
            this.btn_zhuqudtk.Size = new System.Drawing.Size(113, 23);
            this.btn_zhuqudtk.TabIndex = 70;
            this.btn_zhuqudtk.Text = "抓取大淘客";
            this.btn_zhuqudtk.UseVisualStyleBackColor = true;
            this.btn_zhuqudtk.Click += new System.EventHandler(this.btn_zhuqudtk_Click);
            // 
            // btn_zhuandao
            // 
            this.btn_zhuandao.Location = new System.Drawing.Point(1069, 32);
            this.btn_zhuandao.Name = "btn_zhuandao";
            this.btn_zhuandao.Size = new System.Drawing.Size(72, 23);
            this.btn_zhuandao.TabIndex = 50;
            this.btn_zhuandao.Text = "转到";
            this.btn_zhuandao.UseVisualStyleBackColor = true;
            this.btn_zhuandao.Click += new System.EventHandler(this.btn_zhuandao_Click);
            // 
            // btn_1688pjzhuye
            // 
            this.btn_1688pjzhuye.Location = new System.Drawing.Point(383, 96);
            this.btn_1688pjzhuye.Name = "btn_1688pjzhuye";
            this.btn_1688pjzhuye.Size = new System.Drawing.Size(111, 23);
            this.btn_1688pjzhuye.TabIndex = 64;
            this.btn_1688pjzhuye.Text = "1688平价精选主页";
            this.btn_1688pjzhuye.UseVisualStyleBackColor = true;
            this.btn_1688pjzhuye.Click += new System.EventHandler(this.btn_1688pjzhuye_Click);
            // 
            // btn_zhuaqu
            // 
            this.btn_zhuaqu.Location = new System.Drawing.Point(1129, 2);
            this.btn_zhuaqu.Name = "btn_zhuaqu";
            this.btn_zhuaqu.Size = new System.Drawing.Size(70, 23);
            this.btn_zhuaqu.TabIndex = 51;
            this.btn_zhuaqu.Text = "抓取网址";
            this.btn_zhuaqu.UseVisualStyleBackColor = true;
            this.btn_zhuaqu.Visible = false;
            // 
            // btn_houtui
            // 
            this.btn_houtui.Location = new System.Drawing.Point(113, 27);
            this.btn_houtui.Name = "btn_houtui";
            this.btn_houtui.Size = new System.Drawing.Size(51, 33);
            this.btn_houtui.TabIndex = 52;
            this.btn_houtui.Text = "后退";
            this.btn_houtui.UseVisualStyleBackColor = true;
            this.btn_houtui.Click += new System.EventHandler(this.btn_houtui_Click);
            // 
            // btn_Qianjin
            // 
            this.btn_Qianjin.Location = new System.Drawing.Point(188, 27);
            this.btn_Qianjin.Name = "btn_Qianjin";
            this.btn_Qianjin.Size = new System.Drawing.Size(51, 33);
            this.btn_Qianjin.TabIndex = 53;
            this.btn_Qianjin.Text = "前进";
            this.btn_Qianjin.UseVisualStyleBackColor = true;
            this.btn_Qianjin.Click += new System.EventHandler(this.btn_Qianjin_Click);
            // 
            // btn_zhuaqu1688
            // 
            this.btn_zhuaqu1688.Location = new System.Drawing.Point(139, 96);
            this.btn_zhuaqu1688.Name = "btn_zhuaqu1688";
            this.btn_zhuaqu1688.Size = new System.Drawing.Size(209, 23);
            this.btn_zhuaqu1688.TabIndex = 67;
            this.btn_zhuaqu1688.Text = "抓取1688关键词搜索结果或店铺商品";
            this.btn_zhuaqu1688.UseVisualStyleBackColor = true;
            this.btn_zhuaqu1688.Click += new System.EventHandler(this.btn_zhuaqu1688_Click);
            // 
            // btn_ZhanTie
            // 
            this.btn_ZhanTie.Location = new System.Drawing.Point(913, 32);
            this.btn_ZhanTie.Name = "btn_ZhanTie";
            this.btn_ZhanTie.Size = new System.Drawing.Size(51, 23);
            this.btn_ZhanTie.TabIndex = 54;
            this.btn_ZhanTie.Text = "粘贴";
            this.btn_ZhanTie.UseVisualStyleBackColor = true;
            this.btn_ZhanTie.Click += new System.EventHandler(this.btn_ZhanTie_Click);
            // 
            // btn_1688zhuye
            // 
            this.btn_1688zhuye.Location = new System.Drawing.Point(29, 96);
            this.btn_1688zhuye.Name = "btn_1688zhuye";
            this.btn_1688zhuye.Size = new System.Drawing.Size(96, 23);
            this.btn_1688zhuye.TabIndex = 66;
            this.btn_1688zhuye.Text = "1688主页";
            this.btn_1688zhuye.UseVisualStyleBackColor = true;
            this.btn_1688zhuye.Click += new System.EventHandler(this.btn_1688zhuye_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(258, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(497, 12);
            this.label2.TabIndex = 55;
            this.label2.Text = "提示：支持淘宝整店采集、关键词搜索采集、淘宝联盟采集、淘宝店卖家中心出售中商品采集";
            // 
            // btn_zhuaqu1688pj
            // 
            this.btn_zhuaqu1688pj.Location = new System.Drawing.Point(505, 96);
            this.btn_zhuaqu1688pj.Name = "btn_zhuaqu1688pj";
            this.btn_zhuaqu1688pj.Size = new System.Drawing.Size(110, 23);
            this.btn_zhuaqu1688pj.TabIndex = 65;
            this.btn_zhuaqu1688pj.Text = "抓取1688平价精选";
            this.btn_zhuaqu1688pj.UseVisualStyleBackColor = true;
            this.btn_zhuaqu1688pj.Click += new System.EventHandler(this.btn_zhuaqu1688pj_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(25, 39);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(77, 12);
            this.linkLabel1.TabIndex = 56;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "查看使用教程";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(665, 67);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(129, 23);
            this.button2.TabIndex = 63;
            this.button2.Text = "卖家中心出售中商品";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btn_clear
            // 
            this.btn_clear.Location = new System.Drawing.Point(979, 32);
            this.btn_clear.Name = "btn_clear";
            this.btn_clear.Size = new System.Drawing.Size(75, 23);
            this.btn_clear.TabIndex = 57;
            this.btn_clear.Text = "清空网址";
            this.btn_clear.UseVisualStyleBackColor = true;
            this.btn_clear.Click += new System.EventHandler(this.btn_clear_Click);
            // 
            // btn_DpGoodsZhuaQu
            // 
            this.btn_DpGoodsZhuaQu.Location = new System.Drawing.Point(811, 67);
            this.btn_DpGoodsZhuaQu.Name = "btn_DpGoodsZhuaQu";
            this.btn_DpGoodsZhuaQu.Size = new System.Drawing.Size(156, 23);
            this.btn_DpGoodsZhuaQu.TabIndex = 62;
            this.btn_DpGoodsZhuaQu.Text = "卖家中心出售中商品抓取";
            this.btn_DpGoodsZhuaQu.UseVisualStyleBackColor = true;
            this.btn_DpGoodsZhuaQu.Click += new System.EventHandler(this.btn_DpGoodsZhuaQu_Click);
            // 
            // btn_tblmZhuye
            // 
            this.btn_tblmZhuye.Location = new System.Drawing.Point(383, 67);
            this.btn_tblmZhuye.Name = "btn_tblmZhuye";
            this.btn_tblmZhuye.Size = new System.Drawing.Size(111, 23);
            this.btn_tblmZhuye.TabIndex = 58;
            this.btn_tblmZhuye.Text = "淘宝联盟主页";
            this.btn_tblmZhuye.UseVisualStyleBackColor = true;
            this.btn_tblmZhuye.Click += new System.EventHandler(this.btn_tblmZhuye_Click);
            // 
            // btn_zhuaQuKey
            // 
            this.btn_zhuaQuKey.Location = new System.Drawing.Point(139, 67);
            this.btn_zhuaQuKey.Name = "btn_zhuaQuKey";
            this.btn_zhuaQuKey.Size = new System.Drawing.Size(209, 23);
            this.btn_zhuaQuKey.TabIndex = 61;
            this.btn_zhuaQuKey.Text = "抓取淘宝关键词搜索结果或店铺商品";
            this.btn_zhuaQuKey.UseVisualStyleBackColor = true;
            this.btn_zhuaQuKey.Click += new System.EventHandler(this.btn_zhuaQuKey_Click);
            // 
            // btnZhuQutblm
            // 
            this.btnZhuQutblm.Location = new System.Drawing.Point(505, 67);
            this.btnZhuQutblm.Name = "btnZhuQutblm";
            this.btnZhuQutblm.Size = new System.Drawing.Size(110, 23);
            this.btnZhuQutblm.TabIndex = 59;
            this.btnZhuQutblm.Text = "抓取淘宝联盟";
            this.btnZhuQutblm.UseVisualStyleBackColor = true;
            this.btnZhuQutblm.Click += new System.EventHandler(this.btnZhuQutblm_Click);
            // 
            // btn_tbzhuye
            // 
            this.btn_tbzhuye.Location = new System.Drawing.Point(29, 67);
            this.btn_tbzhuye.Name = "btn_tbzhuye";
            this.btn_tbzhuye.Size = new System.Drawing.Size(96, 23);
            this.btn_tbzhuye.TabIndex = 60;
            this.btn_tbzhuye.Text = "淘宝主页";
            this.btn_tbzhuye.UseVisualStyleBackColor = true;
            this.btn_tbzhuye.Click += new System.EventHandler(this.btn_tbzhuye_Click);
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.dgv_UrlCaiji);
            this.panel11.Controls.Add(this.panel1);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.Location = new System.Drawing.Point(0, 121);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(1276, 536);
            this.panel11.TabIndex = 33;
            // 
            // dgv_UrlCaiji
            // 
            this.dgv_UrlCaiji.AllowUserToAddRows = false;
            this.dgv_UrlCaiji.AllowUserToDeleteRows = false;
            this.dgv_UrlCaiji.BackgroundColor = System.Drawing.Color.White;
            this.dgv_UrlCaiji.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_UrlCaiji.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column6,
            this.Column5});
            this.dgv_UrlCaiji.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_UrlCaiji.Location = new System.Drawing.Point(0, 385);
            this.dgv_UrlCaiji.Name = "dgv_UrlCaiji";
            this.dgv_UrlCaiji.ReadOnly = true;
            this.dgv_UrlCaiji.RowHeadersVisible = false;
            this.dgv_UrlCaiji.RowTemplate.Height = 23;
            this.dgv_UrlCaiji.Size = new System.Drawing.Size(1276, 151);
            this.dgv_UrlCaiji.TabIndex = 26;
            this.dgv_UrlCaiji.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_UrlCaiji_CellContentClick);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "共0";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 48;
            // 
            // Column2
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = false;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column2.HeaderText = "选择";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 50;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "商品名称";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 450;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "商品地址";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column4.Width = 400;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "价格";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // Column5
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.Column5.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column5.HeaderText = "删除";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column5.Text = "删除";
            this.Column5.UseColumnTextForButtonValue = true;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1276, 385);
            this.panel1.TabIndex = 25;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Controls.Add(this.btn_DbtDaoChu);
            this.panel3.Controls.Add(this.button1);
            this.panel3.Controls.Add(this.btn_jixu);
            this.panel3.Controls.Add(this.btn_zanting);
            this.panel3.Controls.Add(this.btn_stop);
            this.panel3.Controls.Add(this.lbl_jindu);
            this.panel3.Controls.Add(this.btn_FanXuan);
            this.panel3.Controls.Add(this.btn_Quanbuxuan);
            this.panel3.Controls.Add(this.btn_Quanxuan);
            this.panel3.Controls.Add(this.btn_DaoChu);
            this.panel3.Controls.Add(this.btn_del_goods);
            this.panel3.Controls.Add(this.btn_Enter);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 657);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1276, 173);
            this.panel3.TabIndex = 34;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btn_tihuan);
            this.groupBox1.Controls.Add(this.txt_newtitle);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txt_oldtitle);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.btn_guolvbaoliu);
            this.groupBox1.Controls.Add(this.btn_guolv);
            this.groupBox1.Controls.Add(this.txt_guolv);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.btn_Shaixuan);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txt_jiage2);
            this.groupBox1.Controls.Add(this.txt_jiage1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 50);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1276, 123);
            this.groupBox1.TabIndex = 44;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "二次筛选";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(281, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 41;
            this.label1.Text = "一行一个";
            // 
            // btn_tihuan
            // 
            this.btn_tihuan.Location = new System.Drawing.Point(878, 62);
            this.btn_tihuan.Name = "btn_tihuan";
            this.btn_tihuan.Size = new System.Drawing.Size(107, 28);
            this.btn_tihuan.TabIndex = 40;
            this.btn_tihuan.Text = "批量替换";
            this.btn_tihuan.UseVisualStyleBackColor = true;
            this.btn_tihuan.Click += new System.EventHandler(this.btn_tihuan_Click);
            // 
            // txt_newtitle
            // 
            this.txt_newtitle.Location = new System.Drawing.Point(964, 18);
            this.txt_newtitle.Name = "txt_newtitle";
            this.txt_newtitle.Size = new System.Drawing.Size(122, 21);
            this.txt_newtitle.TabIndex = 39;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(913, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 38;
            this.label6.Text = "替换为";
            // 
            // txt_oldtitle
            // 
            this.txt_oldtitle.Location = new System.Drawing.Point(784, 17);
            this.txt_oldtitle.Name = "txt_oldtitle";
            this.txt_oldtitle.Size = new System.Drawing.Size(122, 21);
            this.txt_oldtitle.TabIndex = 37;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(713, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 36;
            this.label7.Text = "标题替换：";
            // 
            // btn_guolvbaoliu
            // 
            this.btn_guolvbaoliu.Location = new System.Drawing.Point(518, 84);
            this.btn_guolvbaoliu.Name = "btn_guolvbaoliu";
            this.btn_guolvbaoliu.Size = new System.Drawing.Size(107, 28);
            this.btn_guolvbaoliu.TabIndex = 35;
            this.btn_guolvbaoliu.Text = "过滤并保留";
            this.btn_guolvbaoliu.UseVisualStyleBackColor = true;
            this.btn_guolvbaoliu.Click += new System.EventHandler(this.btn_guolvbaoliu_Click);
            // 
            // btn_guolv
            // 
            this.btn_guolv.Location = new System.Drawing.Point(389, 84);
            this.btn_guolv.Name = "btn_guolv";
            this.btn_guolv.Size = new System.Drawing.Size(107, 28);
            this.btn_guolv.TabIndex = 34;
            this.btn_guolv.Text = "过滤并删除";
            this.btn_guolv.UseVisualStyleBackColor = true;
            this.btn_guolv.Click += new System.EventHandler(this.btn_guolv_Click);
            // 
            // txt_guolv
            // 
            this.txt_guolv.Location = new System.Drawing.Point(356, 17);
            this.txt_guolv.MaxLength = 0;
            this.txt_guolv.Multiline = true;
            this.txt_guolv.Name = "txt_guolv";
            this.txt_guolv.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_guolv.Size = new System.Drawing.Size(297, 61);
            this.txt_guolv.TabIndex = 33;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(275, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 32;
            this.label5.Text = "关键词过滤：";
            // 
            // btn_Shaixuan
            // 
            this.btn_Shaixuan.Location = new System.Drawing.Point(78, 63);
            this.btn_Shaixuan.Name = "btn_Shaixuan";
            this.btn_Shaixuan.Size = new System.Drawing.Size(107, 28);
            this.btn_Shaixuan.TabIndex = 17;
            this.btn_Shaixuan.Text = "筛选并删除";
            this.btn_Shaixuan.UseVisualStyleBackColor = true;
            this.btn_Shaixuan.Click += new System.EventHandler(this.btn_Shaixuan_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(129, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(11, 12);
            this.label3.TabIndex = 16;
            this.label3.Text = "-";
            // 
            // txt_jiage2
            // 
            this.txt_jiage2.Location = new System.Drawing.Point(146, 17);
            this.txt_jiage2.Name = "txt_jiage2";
            this.txt_jiage2.Size = new System.Drawing.Size(46, 21);
            this.txt_jiage2.TabIndex = 15;
            // 
            // txt_jiage1
            // 
            this.txt_jiage1.Location = new System.Drawing.Point(74, 18);
            this.txt_jiage1.Name = "txt_jiage1";
            this.txt_jiage1.Size = new System.Drawing.Size(46, 21);
            this.txt_jiage1.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 12;
            this.label4.Text = "价格筛选：";
            // 
            // btn_DbtDaoChu
            // 
            this.btn_DbtDaoChu.Location = new System.Drawing.Point(600, 11);
            this.btn_DbtDaoChu.Name = "btn_DbtDaoChu";
            this.btn_DbtDaoChu.Size = new System.Drawing.Size(141, 23);
            this.btn_DbtDaoChu.TabIndex = 43;
            this.btn_DbtDaoChu.Text = "链接导出到TXT-带标题";
            this.btn_DbtDaoChu.UseVisualStyleBackColor = true;
            this.btn_DbtDaoChu.Click += new System.EventHandler(this.btn_DbtDaoChu_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(758, 11);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(104, 23);
            this.button1.TabIndex = 42;
            this.button1.Text = "标题导出到TXT";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btn_jixu
            // 
            this.btn_jixu.Location = new System.Drawing.Point(1063, 12);
            this.btn_jixu.Name = "btn_jixu";
            this.btn_jixu.Size = new System.Drawing.Size(75, 23);
            this.btn_jixu.TabIndex = 41;
            this.btn_jixu.Text = "继续采集";
            this.btn_jixu.UseVisualStyleBackColor = true;
            this.btn_jixu.Click += new System.EventHandler(this.btn_jixu_Click);
            // 
            // btn_zanting
            // 
            this.btn_zanting.Location = new System.Drawing.Point(971, 12);
            this.btn_zanting.Name = "btn_zanting";
            this.btn_zanting.Size = new System.Drawing.Size(75, 23);
            this.btn_zanting.TabIndex = 40;
            this.btn_zanting.Text = "暂停采集";
            this.btn_zanting.UseVisualStyleBackColor = true;
            this.btn_zanting.Click += new System.EventHandler(this.btn_zanting_Click);
            // 
            // btn_stop
            // 
            this.btn_stop.Location = new System.Drawing.Point(879, 11);
            this.btn_stop.Name = "btn_stop";
            this.btn_stop.Size = new System.Drawing.Size(75, 23);
            this.btn_stop.TabIndex = 39;
            this.btn_stop.Text = "停止采集";
            this.btn_stop.UseVisualStyleBackColor = true;
            this.btn_stop.Click += new System.EventHandler(this.btn_stop_Click);
            // 
            // lbl_jindu
            // 
            this.lbl_jindu.AutoSize = true;
            this.lbl_jindu.ForeColor = System.Drawing.Color.Red;
            this.lbl_jindu.Location = new System.Drawing.Point(167, 16);
            this.lbl_jindu.Name = "lbl_jindu";
            this.lbl_jindu.Size = new System.Drawing.Size(131, 12);
            this.lbl_jindu.TabIndex = 38;
            this.lbl_jindu.Text = "初始化数据，请等待...";
            // 
            // btn_FanXuan
            // 
            this.btn_FanXuan.Location = new System.Drawing.Point(117, 10);
            this.btn_FanXuan.Name = "btn_FanXuan";
            this.btn_FanXuan.Size = new System.Drawing.Size(44, 23);
            this.btn_FanXuan.TabIndex = 37;
            this.btn_FanXuan.Text = "反选";
            this.btn_FanXuan.UseVisualStyleBackColor = true;
            this.btn_FanXuan.Click += new System.EventHandler(this.btn_FanXuan_Click);
            // 
            // btn_Quanbuxuan
            // 
            this.btn_Quanbuxuan.Location = new System.Drawing.Point(58, 10);
            this.btn_Quanbuxuan.Name = "btn_Quanbuxuan";
            this.btn_Quanbuxuan.Size = new System.Drawing.Size(51, 23);
            this.btn_Quanbuxuan.TabIndex = 36;
            this.btn_Quanbuxuan.Text = "全不选";
            this.btn_Quanbuxuan.UseVisualStyleBackColor = true;
            this.btn_Quanbuxuan.Click += new System.EventHandler(this.btn_Quanbuxuan_Click);
            // 
            // btn_Quanxuan
            // 
            this.btn_Quanxuan.Location = new System.Drawing.Point(6, 10);
            this.btn_Quanxuan.Name = "btn_Quanxuan";
            this.btn_Quanxuan.Size = new System.Drawing.Size(44, 23);
            this.btn_Quanxuan.TabIndex = 35;
            this.btn_Quanxuan.Text = "全选";
            this.btn_Quanxuan.UseVisualStyleBackColor = true;
            this.btn_Quanxuan.Click += new System.EventHandler(this.btn_Quanxuan_Click);
            // 
            // btn_DaoChu
            // 
            this.btn_DaoChu.Location = new System.Drawing.Point(483, 11);
            this.btn_DaoChu.Name = "btn_DaoChu";
            this.btn_DaoChu.Size = new System.Drawing.Size(104, 23);
            this.btn_DaoChu.TabIndex = 34;
            this.btn_DaoChu.Text = "链接导出到TXT";
            this.btn_DaoChu.UseVisualStyleBackColor = true;
            this.btn_DaoChu.Click += new System.EventHandler(this.btn_DaoChu_Click);
            // 
            // btn_del_goods
            // 
            this.btn_del_goods.Location = new System.Drawing.Point(394, 11);
            this.btn_del_goods.Name = "btn_del_goods";
            this.btn_del_goods.Size = new System.Drawing.Size(75, 23);
            this.btn_del_goods.TabIndex = 33;
            this.btn_del_goods.Text = "删除商品";
            this.btn_del_goods.UseVisualStyleBackColor = true;
            this.btn_del_goods.Click += new System.EventHandler(this.btn_del_goods_Click);
            // 
            // btn_Enter
            // 
            this.btn_Enter.Location = new System.Drawing.Point(305, 11);
            this.btn_Enter.Name = "btn_Enter";
            this.btn_Enter.Size = new System.Drawing.Size(75, 23);
            this.btn_Enter.TabIndex = 32;
            this.btn_Enter.Text = "确定";
            this.btn_Enter.UseVisualStyleBackColor = true;
            this.btn_Enter.Click += new System.EventHandler(this.btn_Enter_Click);
            // 
            // Fm_UrlCaiji
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1276, 830);
            this.Controls.Add(this.panel11);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Fm_UrlCaiji";
            this.Text = "淘宝天猫整店采集和关键词采集器 X1.2.6";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Fm_UrlCaiji_FormClosed);
            this.Load += new System.EventHandler(this.Fm_UrlCaiji_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_UrlCaiji)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        public CefSharp.WinForms.ChromiumWebBrowser webBrowser1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btn_1688lmzhuye;
        private System.Windows.Forms.Button btn_zhuqu1688lm;
        private System.Windows.Forms.Button btn_jdzhuye;
        private System.Windows.Forms.Button btn_zhuaqujd;
        private System.Windows.Forms.Label lbl1;
        private System.Windows.Forms.Button btn_dtkzhuye;
        private System.Windows.Forms.TextBox txt_wangzhi;
        private System.Windows.Forms.Button btn_zhuqudtk;
        private System.Windows.Forms.Button btn_zhuandao;
        private System.Windows.Forms.Button btn_1688pjzhuye;
        private System.Windows.Forms.Button btn_zhuaqu;
        private System.Windows.Forms.Button btn_houtui;
        private System.Windows.Forms.Button btn_Qianjin;
        private System.Windows.Forms.Button btn_zhuaqu1688;
        private System.Windows.Forms.Button btn_ZhanTie;
        private System.Windows.Forms.Button btn_1688zhuye;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btn_zhuaqu1688pj;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button btn_clear;
        private System.Windows.Forms.Button btn_DpGoodsZhuaQu;
        private System.Windows.Forms.Button btn_tblmZhuye;
        private System.Windows.Forms.Button btn_zhuaQuKey;
        private System.Windows.Forms.Button btnZhuQutblm;
        private System.Windows.Forms.Button btn_tbzhuye;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_tihuan;
        private System.Windows.Forms.TextBox txt_newtitle;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txt_oldtitle;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btn_guolvbaoliu;
        private System.Windows.Forms.Button btn_guolv;
        private System.Windows.Forms.TextBox txt_guolv;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btn_Shaixuan;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_jiage2;
        private System.Windows.Forms.TextBox txt_jiage1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btn_DbtDaoChu;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btn_jixu;
        private System.Windows.Forms.Button btn_zanting;
        private System.Windows.Forms.Button btn_stop;
        private System.Windows.Forms.Label lbl_jindu;
        private System.Windows.Forms.Button btn_FanXuan;
        private System.Windows.Forms.Button btn_Quanbuxuan;
        private System.Windows.Forms.Button btn_Quanxuan;
        private System.Windows.Forms.Button btn_DaoChu;
        private System.Windows.Forms.Button btn_del_goods;
        private System.Windows.Forms.Button btn_Enter;
        private System.Windows.Forms.DataGridView dgv_UrlCaiji;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewLinkColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewButtonColumn Column5;
    }
}
