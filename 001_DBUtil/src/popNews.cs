namespace DBUtil
{
    /// <summary>
    /// 弹出消息:正文、标题和点击打开的地址
    /// </summary>
    public class popNews
    {
        public string News { get; set; }
        public string Title { get; set; }
        public string NewsUrl { get; set; }
    }
}
