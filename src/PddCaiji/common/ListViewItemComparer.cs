/*
 * Orders ListView rows by the column held in the static col and the direction held in the static
 * state. Both are shared by every instance, so the caller must set them before a sort, and all
 * comparers follow the last values. Compare uses a numeric comparison when both rows' cells (a
 * range by its low end) parse as numbers and a culture-sensitive text comparison otherwise. For
 * column 4 it strips a fixed link prefix from both cells before comparing and puts their texts
 * back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Collections;

namespace PddCaiji.common
{
    //自动按列排序
    public class ListViewItemComparer : IComparer
    {
        /// <summary>
        /// Zero-based SubItems index; it must exist in every row, or Compare throws.
        /// </summary>
        public static int col = 0;
        /// <summary>
        /// Any value other than 0 or 1 leaves returnVal at -1, so every pair reports x before y.
        /// </summary>
        public static int state = 0;                                                         //0升序，1降序

        public int Compare(object x, object y) //参数x、y为要比较的两个ListViewItem
        {
            int returnVal = -1;
            string x_text = ((ListViewItem)x).SubItems[col].Text;
            string y_text = ((ListViewItem)y).SubItems[col].Text;
            // Column 4 is compared without its link prefix, so the remaining ids can sort as
            // numbers. The cell text is changed in place on the real items, which is why it is
            // restored before returning.
            if (col == 4)
            {
                ((ListViewItem)x).SubItems[col].Text = ((ListViewItem)x).SubItems[col].Text.Replace("https://item.taobao.com/item.htm?id=", "");
                ((ListViewItem)y).SubItems[col].Text = ((ListViewItem)y).SubItems[col].Text.Replace("https://item.taobao.com/item.htm?id=", "");
            }
            if (state == 0)
            {
                // The numeric path is taken when both cells, a range such as "12.5-30" by its low
                // end, are numbers. For example, with x "20" and y "12.5-30", y becomes 12.5 and
                // the result is 1.
                if (Judge_isNum(((ListViewItem)x).SubItems[col].Text.Split('-')[0]) && Judge_isNum(((ListViewItem)y).SubItems[col].Text.Split('-')[0]))
                {
                    string a_val = ((ListViewItem)x).SubItems[col].Text;
                    string b_val = ((ListViewItem)y).SubItems[col].Text;
                    if (a_val.Contains("-"))
                    {
                        a_val = a_val.Split('-')[0];
                    }
                    if (b_val.Contains("-"))
                    {
                        b_val = b_val.Split('-')[0];
                    }
                    // An empty part counts as 0.
                    double x_num = Convert.ToDouble(string.IsNullOrEmpty(a_val) ? "0" : a_val);
                    double y_num = Convert.ToDouble(string.IsNullOrEmpty(b_val) ? "0" : b_val);
                    if (x_num > y_num)
                    {
                        returnVal = 1;
                    }
                    else if (x_num < y_num)
                    {
                        returnVal = -1;
                    }
                    else
                    {
                        returnVal = 0;
                    }
                }
                else
                {
                    returnVal = String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);//按分个字节排                      
                }
            }
            else if (state == 1)
            {
                if (Judge_isNum(((ListViewItem)x).SubItems[col].Text.Split('-')[0]) && Judge_isNum(((ListViewItem)y).SubItems[col].Text.Split('-')[0]))
                {
                    string a_val = ((ListViewItem)x).SubItems[col].Text;
                    string b_val = ((ListViewItem)y).SubItems[col].Text;
                    if (a_val.Contains("-"))
                    {
                        a_val = a_val.Split('-')[0];
                    }
                    if (b_val.Contains("-"))
                    {
                        b_val = b_val.Split('-')[0];
                    }
                    double x_num = Convert.ToDouble(string.IsNullOrEmpty(a_val) ? "0" : a_val);
                    double y_num = Convert.ToDouble(string.IsNullOrEmpty(b_val) ? "0" : b_val);
                    // The operands are swapped relative to the ascending branch, so x 20 and y
                    // 12.5 give -1 and larger values come first.
                    if (y_num > x_num)
                    {
                        returnVal = 1;
                    }
                    else if (y_num < x_num)
                    {
                        returnVal = -1;
                    }
                    else
                    {
                        returnVal = 0;
                    }
                }
                else
                {
                    // Swapping y and x reverses the text order.
                    returnVal = String.Compare(((ListViewItem)y).SubItems[col].Text, ((ListViewItem)x).SubItems[col].Text);//按分个字节排
                }
            }
            if (col == 4)
            {
                ((ListViewItem)x).SubItems[col].Text = x_text;
                ((ListViewItem)y).SubItems[col].Text = y_text;
            }
            return returnVal;
        }
        /// <summary>
        /// 判断是否是真实数字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool Judge_isNum(string str)
        {
            bool isnum = false;
            try
            {
                Convert.ToDouble(str);
                isnum = true;
            }
            catch (Exception)
            {
                isnum = false;
            }

            return isnum;
        }
    }
}
