using System.Net.Sockets;
using System.Net;

namespace Service
{
    /// <summary>
    /// 保存数据状态对象
    /// </summary>
    class StateObject
    {
        /// <summary>
        /// 数据包大小
        /// </summary>
        public const int BufferSize = 65507;
        /// <summary>
        /// 数据缓存区
        /// </summary>
        public byte[] buffer = new byte[BufferSize];
        /// <summary>
        /// 用于发送数据接受数据的套接字
        /// </summary>
        public Socket workSocket = null;
        /// <summary>
        /// 远程服务器的套接字
        /// </summary>
        public EndPoint RemoteEP = null;
    }
}
