/*
 * Plain data classes that JSON replies are deserialised into: a goods list page with items and
 * group prices, keyword search results, and the server's answer on how many goods the user may
 * collect.
 */
using System.Collections.Generic;

namespace PddCaiji.Model
{
	public class GoodsInfo
	{
		public string server_time { get; set; }

		public List<string> recommend_subject { get; set; }

		public List<Goods_listItem> goods_list { get; set; }

		public List<string> subject_list { get; set; }
	}

	/// <summary>
	/// Prices and counts are kept as strings, so callers must parse them before doing arithmetic.
	/// </summary>
	public class Goods_listItem
	{
		public string goods_id { get; set; }

        public string goods_name { get; set; }

        public string short_name { get; set; }

        public string image_url { get; set; }

        public string thumb_url { get; set; }

        public string hd_thumb_url { get; set; }

        public string is_app { get; set; }

        public string event_type { get; set; }

        public Group group { get; set; }

        public string cnt { get; set; }

        public string market_price { get; set; }

        public string normal_price { get; set; }

        public string country { get; set; }
    }

	public class Group
	{
		public string customer_num { get; set; }

		public string price { get; set; }
	}

	public class keyitems
	{
		public string goods_name { get; set; }

		public string price { get; set; }

		public string goods_id { get; set; }

		public string sales { get; set; }
	}

	public class KeyCaiji
	{
		public List<keyitems> items { get; set; }
	}


	/// <summary>
	/// Filled by Helper.GetFuwuqiNum, which reads only goodsNum; a field missing from the reply
	/// stays 0.
	/// </summary>
	public class Post_numModel
	{
		public int state { get; set; }

		public string msg { get; set; }

		public int goodsNum { get; set; }
	}
}
