namespace PddCaiji
{
    partial class Fm_Addww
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fm_Addww));
            this.label1 = new System.Windows.Forms.Label();
            this.txt_wwh = new System.Windows.Forms.TextBox();
            this.btn_queren = new System.Windows.Forms.Button();
            this.btn_quxiao = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请输入店铺链接：";
            // 
            // txt_wwh
            // 
            this.txt_wwh.Location = new System.Drawing.Point(35, 54);
            this.txt_wwh.Name = "txt_wwh";
            this.txt_wwh.Size = new System.Drawing.Size(271, 21);
            this.txt_wwh.TabIndex = 1;
            // 
            // btn_queren
            // 
            this.btn_queren.Location = new System.Drawing.Point(77, 96);
            this.btn_queren.Name = "btn_queren";
            this.btn_queren.Size = new System.Drawing.Size(69, 23);
            this.btn_queren.TabIndex = 2;
            this.btn_queren.Text = "确认输入";
            this.btn_queren.UseVisualStyleBackColor = true;
            this.btn_queren.Click += new System.EventHandler(this.btn_queren_Click);
            // 
            // btn_quxiao
            // 
            this.btn_quxiao.Location = new System.Drawing.Point(179, 96);
            this.btn_quxiao.Name = "btn_quxiao";
            this.btn_quxiao.Size = new System.Drawing.Size(69, 23);
            this.btn_quxiao.TabIndex = 3;
            this.btn_quxiao.Text = "取消";
            this.btn_quxiao.UseVisualStyleBackColor = true;
            this.btn_quxiao.Click += new System.EventHandler(this.btn_quxiao_Click);
            // 
            // Fm_Addww
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(342, 131);
            this.Controls.Add(this.btn_quxiao);
            this.Controls.Add(this.btn_queren);
            this.Controls.Add(this.txt_wwh);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Fm_Addww";
            this.Text = "添加店铺链接";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_wwh;
        private System.Windows.Forms.Button btn_queren;
        private System.Windows.Forms.Button btn_quxiao;
    }
}
