namespace DBUtil
{
    /// <summary>
    /// 广告图片(plugins\media_library\pic.db 的一个 pic)
    /// </summary>
    public class PicXML
    {
        public int ID { get; set; }
        public string ImageURL { get; set; }
        public string URL { get; set; }
    }
}
