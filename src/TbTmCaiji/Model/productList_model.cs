/*
 * Plain data holder that pairs a result string with a block of product-list text and has no
 * behavior.
 */
namespace TbTmCaiji.Model
{
    public class productList_model
    {
        /// <summary>
        /// 返回狀態
        /// </summary>
        public string result { get; set; }
        /// <summary>
        /// productListHmtl
        /// </summary>
        public string productListHmtl { get; set; }
    }
}
