/*
 * Data classes for one page of a shop's item listing: shop identity, paging values held as
 * strings, and items with title, image, sales, stock, link and price.
 */
namespace PddCaiji.Model
{
	public class TaobaoTmZdcj_model
	{
		public TaobaoTmZdcj_model()
		{
		}

		public class TaobaoTmZdcj
		{
			public TaobaoTmZdcj()
			{
			}

			public string shop_id { get; set; }

			public string user_id { get; set; }

			public string shop_title { get; set; }

			public string total_page { get; set; }

			public string shop_Url { get; set; }

			public Items_[] items { get; set; }

			public string current_page { get; set; }

			public string page_size { get; set; }

			public string total_results { get; set; }
		}

		public class Items_
		{
			public string item_id { get; set; }

			public string title { get; set; }

			public string img { get; set; }

			public string sold { get; set; }

			public string quantity { get; set; }

			public string totalSoldQuantity { get; set; }

			public string url { get; set; }

			public string price { get; set; }

			/// <summary>
			/// Typed as object[] so that any element shape in this array deserialises without a
			/// matching class.
			/// </summary>
			public object[] titleUnderIconList { get; set; }
		}
	}
}
