namespace DBUtil
{
    /// <summary>
    /// 播放列表节点(data\video.db 的一个 media)。ChildNode 为 true 的是文件夹节点,
    /// 其子节点的 ParentID 是它的 ID。
    /// </summary>
    public class Video
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public bool ChildNode { get; set; }
        public bool RootNode { get; set; }
        public int ParentID { get; set; }
        public bool DoubleClick { get; set; }
        public bool Play { get; set; }
        public int FolderMax { get; set; }
    }
}
