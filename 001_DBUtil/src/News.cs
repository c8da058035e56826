namespace DBUtil
{
    /// <summary>
    /// 回复消息(data\info.db 的一个 news)
    /// </summary>
    public class News
    {
        public string Account { get; set; }
        public string Type { get; set; }
        public string Comment { get; set; }
        public string CreateDate { get; set; }
    }
}
