namespace TbTmCaiji.Model {
    /// <summary>
    /// 獲取Token模型
    /// </summary>
    public class GetToken_model
    {
        /// <summary>
        /// 返回狀態
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 返回信息
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// data
        /// </summary>
        public string data { get; set; }
    }
}
