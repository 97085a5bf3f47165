using System.Collections.Generic;
using System.Windows.Forms;
using PddCaiji.common;
using Xunit;

namespace PddCaiji.Tests
{
    /// <summary>
    /// The rules the list sorting and the page parsing rest on.
    /// </summary>
    public class RuleTests
    {
        private static int Compare(int column, int state, string x, string y)
        {
            ListViewItemComparer.col = column;
            ListViewItemComparer.state = state;
            ListViewItem a = new ListViewItem(new[] { "1", x, x, "", x });
            ListViewItem b = new ListViewItem(new[] { "2", y, y, "", y });
            int result = new ListViewItemComparer().Compare(a, b);
            Assert.Equal(x, a.SubItems[column].Text);
            Assert.Equal(y, b.SubItems[column].Text);
            return result;
        }

        [Fact]
        public void Comparer_orders_numbers_by_value_ranges_by_their_low_end_and_other_cells_as_text_and_keeps_the_cells()
        {
            Assert.Equal(-1, Compare(2, 0, "9", "10"));
            Assert.Equal(1, Compare(2, 1, "9", "10"));
            Assert.Equal(0, Compare(2, 0, "5", "5.0"));
            Assert.Equal(1, Compare(2, 0, "20", "12.5-30"));
            Assert.Equal(-1, Compare(2, 1, "20", "12.5-30"));
            Assert.True(Compare(1, 0, "b", "a") > 0);
            Assert.True(Compare(1, 1, "b", "a") < 0);
            Assert.Equal(-1, Compare(4, 0, "https://item.taobao.com/item.htm?id=9", "https://item.taobao.com/item.htm?id=10"));
            Assert.Equal(-1, Compare(4, 0, "", "https://item.taobao.com/item.htm?id=9"));
            Assert.True(Compare(2, 0, "5", "面议") < 0);
            Assert.True(Compare(2, 1, "5", "面议") > 0);
            Assert.True(Compare(2, 1, "面议", "5") < 0);
        }

        [Fact]
        public void GetZhongjianStr_takes_the_first_or_last_match_and_trims_as_asked()
        {
            Assert.Equal("1", Helper.GetZhongjianStr("x[1]y[2]", "[", "]", "", "", 1, 1));
            Assert.Equal("2", Helper.GetZhongjianStr("x[1]y[2]", "[", "]", "", "", 0, 1));
            Assert.Equal("( a b )", Helper.GetZhongjianStr("[ a b ]", "[", "]", "(", ")", 1, 1));
            Assert.Equal("a b", Helper.GetZhongjianStr("[ a b ]", "[", "]", "", "", 1, 0));
            Assert.Equal("(ab)", Helper.GetZhongjianStr("[ a b ]", "[", "]", "(", ")", 1, 2));
            Assert.Equal("", Helper.GetZhongjianStr("x1y2", "[", "]", "", "", 1, 1));
            Assert.Equal("", Helper.GetZhongjianStr("x[1", "[", "]", "", "", 1, 1));
            Assert.Equal("", Helper.GetZhongjianStr("x[1]y[2", "[", "]", "", "", 0, 1));
        }

        [Fact]
        public void UrlEncode_escapes_spaces_and_upper_cases_the_escapes()
        {
            Assert.Equal("a+b%2Fc", Helper.UrlEncode("a b/c"));
        }

        [Fact]
        public void str_FindStr_resumes_after_each_end_or_overlaps_and_stops_at_the_count()
        {
            Assert.Equal(new List<string> { "1", "2" }, Helper.str_FindStr("<a>1</a><a>2</a>", "<a>", "</a>", 0, false, false, false, "", "", "", ""));
            Assert.Equal(new List<string> { "1" }, Helper.str_FindStr("<a>1</a><a>2</a>", "<a>", "</a>", 1, false, false, false, "", "", "", ""));
            Assert.Equal(new List<string> { "1[2" }, Helper.str_FindStr("[1[2]", "[", "]", 0, false, false, false, "", "", "", ""));
            Assert.Equal(new List<string> { "1[2", "2" }, Helper.str_FindStr("[1[2]", "[", "]", 0, true, false, false, "", "", "", ""));
            Assert.Equal(new List<string> { "L6 R" }, Helper.str_FindStr("id= 5 \"", "id=", "\"", 0, true, true, false, "L", "R", "5", "6"));
        }
    }
}
