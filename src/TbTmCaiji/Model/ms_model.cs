namespace TbTmCaiji.Model
{
    /// <summary>
    /// One collected goods item: title, id and price as they were read from the page.
    /// </summary>
    public class ms_model
    {
        public string title { get; set; }
        public string goods_id { get; set; }
        public string price { get; set; }
    }
}
