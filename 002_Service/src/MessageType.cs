namespace Service
{
    //消息种类
    public enum MessageType : byte
    {
        /// <summary>
        /// 未收到此定义
        /// </summary>
        Unknown = 0x00,

        /// <summary>
        /// 拒绝当前操作
        /// </summary>
        Error = 0x01,

        /// <summary>
        /// 上线
        /// </summary>
        Online = 0x11,

        /// <summary>
        /// 下线
        /// </summary>
        Offline = 0x12,

        /// <summary>
        /// 心跳包
        /// </summary>
        Heartbeat = 0x13,

        /// <summary>
        /// 聊天
        /// </summary>
        Chat = 0x21,

        /// <summary>
        /// 检测终端
        /// </summary>
        SysInfo = 0x23,

        /// <summary>
        /// 版本更新
        /// </summary>
        Update = 0x25,

        /// <summary>
        /// 重要消息
        /// </summary>
        One = 0x30,

        /// <summary>
        /// 厅内消息
        /// </summary>
        Message = 0x31,

        /// <summary>
        /// 评论
        /// </summary>
        Comment = 0x32,

        /// <summary>
        /// 服务器消息
        /// </summary>
        Service = 0x33,

        /// <summary>
        /// 领取授权码
        /// </summary>
        Authorize = 0x34,

        /// <summary>
        /// 文字稿
        /// </summary>
        Text = 0x35,

        /// <summary>
        /// 重要通知
        /// </summary>
        News = 0x36,

        /// <summary>
        /// 远程激活
        /// </summary>
        ActivaTing = 0x37,

        /// <summary>
        /// 意见反馈
        /// </summary>
        BackAuthorize = 0x38,

        /// <summary>
        /// 开始下载
        /// </summary>
        StartReceive = 0x3A,

        /// <summary>
        /// 下载文件
        /// </summary>
        FileReceive = 0x3B,

        /// <summary>
        /// 停止下载
        /// </summary>
        StopReceive = 0x3C,

        /// <summary>
        /// 开始上传
        /// </summary>
        StartSending = 0x3D,

        /// <summary>
        /// 上传文件
        /// </summary>
        FileSending = 0x3E,

        /// <summary>
        /// 停止上传
        /// </summary>
        StopSending = 0x3F,
        /// <summary>
        /// 图片信息
        /// </summary>
        pictureInfo = 0x40,

        /// <summary>
        /// 开机弹出的通知
        /// </summary>
        popNewsInfo = 0x41,

        /// <summary>
        /// 检测链路
        /// </summary>
        isLink = 0x42
    }
}
