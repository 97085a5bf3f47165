/*
 * Dialog that passes the entered text to the caller's addLvwwid delegate on confirm and then
 * closes; cancel only closes.
 */
using System;
using System.Windows.Forms;

namespace PddCaiji
{
    public partial class Fm_Addww : Form
    {
        public AddLv_ww addLvwwid;
        public delegate void AddLv_ww(string wwid);

        public Fm_Addww()
        {
            InitializeComponent();
        }

        private void btn_quxiao_Click(object sender, EventArgs e)
        {
            this.Close();
            base.Dispose();
        }

        private void btn_queren_Click(object sender, EventArgs e)
        {
            string content = txt_wwh.Text.Trim(' ');
            // addLvwwid must be assigned before confirming, or this throws NullReferenceException.
            // Trim(' ') removes only spaces.
            addLvwwid(content);
            this.Close();
            base.Dispose();
        }

    }
}
