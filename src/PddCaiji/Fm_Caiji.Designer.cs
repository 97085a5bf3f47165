namespace PddCaiji
{
    partial class Fm_Caiji
    {
        private void tb_chengtuanjia2_TextChanged(object sender, System.EventArgs e)
        {
            common.Helper.SaveValue("tb_chengtuanjia2", tb_chengtuanjia2.Text.Trim(' '));
        }
        
        private void cb_brand_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cb_brand.Checked)
            {
                common.Helper.SaveValue("cb_brand", "1");
            }
            else
            {
                common.Helper.SaveValue("cb_brand", "0");
            }
        }
        
        private void tabPage1_Click(object sender, System.EventArgs e)
        {
        }
        
        private void tb_yongjin1_TextChanged(object sender, System.EventArgs e)
        {
            common.Helper.SaveValue("tb_yongjin1", tb_yongjin1.Text.Trim(' '));
        }
        
        private void tb_yongjin2_TextChanged(object sender, System.EventArgs e)
        {
            common.Helper.SaveValue("tb_yongjin2", tb_yongjin2.Text.Trim(' '));
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
