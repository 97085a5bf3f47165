/*
 * Mirrors the JSON of a goods search response as nested types: goods wraps goods_search_response,
 * which carries the total count, the request and search ids and an array of Goods_List records,
 * one per item. The types only hold data, and a JSON deserializer fills them by matching property
 * names to keys.
 */
namespace TbTmCaiji.Model
{
    public class goods
    {
        public class Goods_Search_Response
        {
            /// <summary>
            /// This is null when the JSON carries no list, so callers need to check it before
            /// iterating.
            /// </summary>
            public Goods_List[] goods_list { get; set; }
            public int total_count { get; set; }
            public string request_id { get; set; }
            public string search_id { get; set; }
        }

        public class Goods_List
        {
            public string category_name { get; set; }
            /// <summary>
            /// Nullable int fields such as this one can hold a JSON null. The plain int fields need
            /// a number, and Newtonsoft.Json throws when asked to put null into one.
            /// </summary>
            public int? clt_cpn_end_time { get; set; }
            public int? clt_cpn_min_amt { get; set; }
            public int coupon_remain_quantity { get; set; }
            public int? clt_cpn_remain_quantity { get; set; }
            public int promotion_rate { get; set; }
            public int[] service_tags { get; set; }
            public int mall_id { get; set; }
            public string mall_name { get; set; }
            public int mall_coupon_end_time { get; set; }
            public string clt_cpn_batch_sn { get; set; }
            public string lgst_txt { get; set; }
            public string goods_name { get; set; }
            public int? clt_cpn_discount { get; set; }
            /// <summary>
            /// Ids and price fields are long, which holds values past int's limit of 2147483647.
            /// </summary>
            public long goods_id { get; set; }
            /// <summary>
            /// Typed object, so any JSON shape is kept as it arrives. With Newtonsoft.Json an array
            /// or object comes back as a JToken that callers must cast.
            /// </summary>
            public object goods_gallery_urls { get; set; }
            public string goods_desc { get; set; }
            public string opt_name { get; set; }
            public int[] opt_ids { get; set; }
            public string goods_image_url { get; set; }
            public bool has_mall_coupon { get; set; }
            public long min_group_price { get; set; }
            public int coupon_start_time { get; set; }
            public long coupon_discount { get; set; }
            public int coupon_end_time { get; set; }
            public int zs_duo_id { get; set; }
            public int mall_coupon_remain_quantity { get; set; }
            public int plan_type { get; set; }
            public int? clt_cpn_quantity { get; set; }
            public float crt_rf_ordr_rto1m { get; set; }
            public object cps_sign { get; set; }
            public int[] cat_ids { get; set; }
            public int coupon_min_order_amount { get; set; }
            public int category_id { get; set; }
            public int mall_coupon_discount_pct { get; set; }
            public int? activity_type { get; set; }
            public object cat_id { get; set; }
            public int coupon_total_quantity { get; set; }
            public int mall_coupon_min_order_amount { get; set; }
            public int merchant_type { get; set; }
            public int? clt_cpn_start_time { get; set; }
            public string sales_tip { get; set; }
            public bool only_scene_auth { get; set; }
            public long mall_coupon_id { get; set; }
            public string desc_txt { get; set; }
            public string goods_thumbnail_url { get; set; }
            public int opt_id { get; set; }
            public string search_id { get; set; }
            public object activity_tags { get; set; }
            public long min_normal_price { get; set; }
            public bool has_coupon { get; set; }
            public int mall_coupon_start_time { get; set; }
            public string serv_txt { get; set; }
            public int mall_rate { get; set; }
            public int mall_coupon_total_quantity { get; set; }
            public object create_at { get; set; }
            public int mall_coupon_max_discount_amount { get; set; }
            public int mall_cps { get; set; }
        }
        /// <summary>
        /// The single top-level key of the response; a payload without it leaves this null.
        /// </summary>
        public Goods_Search_Response goods_search_response { get; set; }
    }

}
