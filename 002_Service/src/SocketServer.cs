/*
 * Runs the client side of a serial-numbered UDP message protocol with one remote endpoint: it logs
 * in, keeps a heartbeat, exchanges text messages and transfers files in chunks. Outgoing requests
 * go through Send or OnFile, which register each packet in dataPackage under a new serial before
 * transmitting it. A five-second timer started by Start hands that pending table to dataPackage.
 * Incoming datagrams arrive on an async receive loop, are copied, and are parsed on a delegate
 * thread by OnDataReceive. That method checks userPackage.VerifyLogin and dispatches on
 * MessageType to a static handler. Most handlers remove the pending entry whose serial the reply
 * carries and raise Socket_Accept for the UI.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.IO;
using System.Timers;
using System.Threading;
using System.Net.NetworkInformation;
using Common;

namespace Service
{
    /// <summary>
    /// Every handler raises Socket_Accept with the Socket_Accept delegate itself as the sender
    /// argument, not this instance, so subscribers cannot use sender to reach the SocketServer.
    /// </summary>
    public class SocketServer
    {
        /// <summary>
        /// Raised from receive threads and timer threads rather than the UI thread, so subscribers
        /// must marshal any UI work themselves.
        /// </summary>
        public event EventHandler<ReceiveEventArgs> Socket_Accept;

        /// <summary>
        /// Pending-packet table keyed by serial; handlers look up, replace or delete entries here
        /// as replies arrive.
        /// </summary>
        DataPackage dataPackage;                  // 数据写入对象

        /// <summary>
        /// Holds the remote endpoint every send goes to, the user ID stamped into packets, and the
        /// login state checked on receive.
        /// </summary>
        UserPackage userPackage;                  // 客户端对象

        private Socket socket;                  // 套接字对象     
        
        /// <summary>
        /// Null until the first login reply with State 1 creates it; it is stopped by Offline,
        /// stopScoket and the Offline reply handler.
        /// </summary>
        private System.Timers.Timer TimeHeartbeat;   // 计时器对象

        /// <summary>
        /// Largest datagram accepted; ReadCallback drops anything longer, and
        /// MessagePackage.FromPackage also receives it.
        /// </summary>
        private int DataSize;                   // 缓冲区大小

        /// <summary>
        /// Bytes of file content per chunk, used the same way by FilePacket, FileRead and FileSave
        /// so that both transfer directions agree on chunk offsets.
        /// </summary>
        private int FilePacketSize;             // 分包大小
        
        /// <summary>
        /// Passed to XmlHelper.OnFileReceive when an incoming transfer starts and to
        /// dataPackage.AnewPackage on each timer tick.
        /// </summary>
        private string Path;                    // 分布式数据

        /// <summary>
        /// Delegate type used only so that OnDataReceive can be started asynchronously with
        /// BeginInvoke.
        /// </summary>
        private delegate void ReceiveEvent(byte[] Data, EndPoint RemoteEP);        // 线程

        /// <summary>
        /// Set by Login; the heartbeat sends it when it requests news.
        /// </summary>
        private string name_;

        /// <summary>
        /// Counts heartbeats sent; it is never reset, so the news schedule in OnHeartbeatEvent
        /// keeps running across logins.
        /// </summary>
        private int heartbeatCount_;
        
        /// <summary>
        /// Binds the socket and starts receiving before returning. RemoteIP must be an
        /// "address:port" string, as PortHelper.OnEndpoint expects. Any exception during setup,
        /// including a bad RemoteIP or a failed bind, is only printed to the console and leaves the
        /// object partly built.
        /// </summary>
        public SocketServer(int Port, int DataSize, string Path, string RemoteIP)
        {
            try
            {
                this.Path = Path;                                    // 分布式数据

                this.DataSize = DataSize;                            // 数据缓冲区

                // For example, a DataSize of 1024 gives 1005-byte file chunks.
                this.FilePacketSize = DataSize - 19;                 // 文件分包大小

                this.dataPackage = new DataPackage();                // 数据写入对象

                this.userPackage = new UserPackage(PortHelper.OnEndpoint(RemoteIP));        // 客户端对象

                this.socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);            // 服务端套接字

                //是否能使用指定的端口   
                Port = PortHelper.GetFirstAvailablePort(Port);

                // If no free port was found, Port is -1 here; IPEndPoint then throws
                // ArgumentOutOfRangeException, which the outer catch prints.
                IPEndPoint Localpoint = new IPEndPoint(IPAddress.Any, Port);              // 客户端IP端口     
                                       
                this.socket.Bind(Localpoint);

                IPEndPoint RemotePoint = new IPEndPoint(IPAddress.Any, 0);                // 远程客户端地址

                EndPoint RemoteEP = RemotePoint;

                // These two values OR'd with 0x0c form the Windows SIO_UDP_CONNRESET control code;
                // passing false stops an ICMP port-unreachable reply from surfacing as a reset
                // error on later receives.
                uint IOC_IN = 0x80000000;
                uint IOC_VENDOR = 0x18000000;

                try
                {
                    socket.IOControl(                   
                        unchecked((int)(IOC_IN | IOC_VENDOR | 0x0c)),
                        new byte[] { Convert.ToByte(false) },// False = 关闭 UDP 记录，true = 重新打开UDP记录 
                        null
                    ); 
                }
                catch (SocketException)
                {
                    // 此控制码只在 Windows 上有效，Mono 下抛出异常；忽略它，照常开始接收
                }
 
                // One StateObject is shared by the whole receive loop: its buffer and RemoteEP are
                // reused for every datagram.
                StateObject state = new StateObject();

                state.workSocket = this.socket;

                state.RemoteEP = RemoteEP;

                // The wildcard endpoint is only a slot; EndReceiveFrom overwrites state.RemoteEP
                // with each sender's address.
                socket.BeginReceiveFrom(state.buffer, 0, StateObject.BufferSize, SocketFlags.None, ref state.RemoteEP, new AsyncCallback(ReadCallback), state);// 数据接收方法
                
                // Blocks the constructor until a line is read from standard input, so callers do
                // not regain control before that.
                Console.ReadLine();          
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }       
        #region 【创建、登录、退出、接收回调、发送数据线程】

        /// <summary>
        /// Each call creates another independent five-second timer driving OnTimeEvent; the timer
        /// is not stored in a field and cannot be stopped later.
        /// </summary>
        public void Start()
        {
            System.Timers.Timer timer = new System.Timers.Timer();
            timer.Elapsed += new  System.Timers.ElapsedEventHandler(OnTimeEvent);           // 架设计时器回调事件
            timer.Interval = 5 * 1000;   // 5秒                                             
            timer.Start();
            GC.KeepAlive(timer);                       // 防回收            
        }

        /// <summary>
        /// Only announces leaving and stops the heartbeat. Local login state and the pending table
        /// are cleared when the Offline reply reaches the static Offline handler.
        /// </summary>
        public void Offline()
        {
            Send((Byte)MessageType.Offline, 0, new byte[0]);
            if (TimeHeartbeat != null)
            {
                TimeHeartbeat.Stop();
            }
        }

        /// <summary>
        /// Completes one receive, hands any acceptable datagram to a delegate thread, and re-arms
        /// the receive on both branches so the loop never ends after one packet.
        /// </summary>
        private void ReadCallback(IAsyncResult ar) // 网络数据回调方法
        {
            StateObject state = (StateObject)ar.AsyncState;

            Socket listener = state.workSocket;

            int Lenght = listener.EndReceiveFrom(ar, ref state.RemoteEP);

            // Datagrams longer than DataSize are discarded without parsing, but receiving still
            // continues.
            if (Lenght <= DataSize)
            {
                byte[] NewData = new byte[Lenght];

                // The payload must be copied out because state.buffer is reused by the very next
                // BeginReceiveFrom, possibly before OnDataReceive reads it.
                Array.Copy(state.buffer, NewData, Lenght);

                ReceiveEvent AsyncEvent = new ReceiveEvent(OnDataReceive);       // 开辟线程处理接收数据

                // OnDataReceive runs on a thread-pool thread, so several datagrams can be handled
                // concurrently against the same dataPackage and userPackage.
                AsyncEvent.BeginInvoke(NewData, state.RemoteEP, new AsyncCallback(CallReceive), AsyncEvent);

                listener.BeginReceiveFrom(state.buffer, 0, StateObject.BufferSize, SocketFlags.None, ref state.RemoteEP, new AsyncCallback(ReadCallback), state); // 、递归机制继续接收数据           
            }
            else
            {
                listener.BeginReceiveFrom(state.buffer, 0, StateObject.BufferSize, SocketFlags.None, ref state.RemoteEP, new AsyncCallback(ReadCallback), state);// 、递归机制继续接收数据    
            }
        }

        /// <summary>
        /// Completes the asynchronous OnDataReceive call. Any exception thrown by a handler
        /// resurfaces at EndInvoke and is swallowed here, so a failing handler neither stops
        /// receiving nor reports anything.
        /// </summary>
        private void CallReceive(IAsyncResult ar)
        {
            try
            {
                ReceiveEvent AsyncEvent = (ReceiveEvent)ar.AsyncState;

                AsyncEvent.EndInvoke(ar);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Parses the datagram first, then drops it if userPackage.VerifyLogin rejects the sender's
        /// endpoint, and otherwise routes it by message type.
        /// </summary>
        private void OnDataReceive(Byte[] buffer, EndPoint RemoteEP)       // 数据处理方法
        {
            // 数据包解析
            MessagePackage Package = MessagePackage.FromPackage(buffer, DataSize, RemoteEP);

            //登录验证
            if (!userPackage.VerifyLogin(RemoteEP))
            {
                return;
            }
            
            // SysInfo and any type without a case are ignored; each other case calls the static
            // handler of the matching name.
            switch (Package.MessageType)
            {
                case MessageType.Online:
                    {
                        Online(this, Package, RemoteEP);
                        break;
                    }
                case MessageType.Offline:
                    {
                        Offline(this, Package, RemoteEP);
                        break;
                    }
                case MessageType.Heartbeat:
                    {
                        Heartbeat(this, Package, RemoteEP);
                        break;
                    }
                case MessageType.SysInfo:
                    {
                        break;
                    }
                case MessageType.Update:
                    {
                        Update(this, Package, RemoteEP);
                        break;
                    }
                case MessageType.One:
                    {
                        OneCode(this, Package, RemoteEP);
                        break;
                    }
                case MessageType.Message:
                    {
                        Message(this, Package, RemoteEP);
                        break;
                    }
                case MessageType.Comment:
                    {
                        Comment(this, Package, RemoteEP);
                        break;
                    }
                case MessageType.Service:
                    {
                        Service(this, Package, RemoteEP);
                        break;
                    }
                case MessageType.ActivaTing:
                    {
                        ActivaTing(this, Package, RemoteEP);
                        break;
                    }
                case MessageType.StartReceive:                       
                    {
                        StartReceive(this, Package, RemoteEP);     
                        break;
                    }
                case MessageType.FileReceive:
                    {
                        FileReceive(this, Package, RemoteEP);  
                        break;
                    }
                case MessageType.StopReceive:
                    {
                        StopReceive(this, Package, RemoteEP);   
                        break;
                    }
                case MessageType.StartSending:
                    {
                        StartSending(this, Package, RemoteEP);  
                        break;
                    }
                case MessageType.FileSending:
                    {
                        FileSending(this, Package, RemoteEP);    
                        break;
                    }
                case MessageType.StopSending:
                    {
                        StopSending(this, Package, RemoteEP);    
                        break;
                    }
                case MessageType.pictureInfo:
                    {
                        PictureInfo(this, Package, RemoteEP);    
                        break;
                    }
                case MessageType.popNewsInfo:
                    {
                        popNewsInfo(this, Package, RemoteEP);
                        break;
                    }
                case MessageType.isLink:
                    {
                        onLink(this, Package, RemoteEP);
                        break;
                    }
            }
        }

        /// <summary>
        /// Sends the version as UTF-16 through Send, so it is tracked in dataPackage like any other
        /// request.
        /// </summary>
        public void Release(string version)
        {
            Send((byte)MessageType.Update, 0, Encoding.Unicode.GetBytes(version));
        }

        /// <summary>
        /// Asks the remote side for picture information with a fixed payload; the reply is handled
        /// by PictureInfo.
        /// </summary>
        public void getPictureInfo()
        {
            Send((byte)MessageType.pictureInfo, 0, Encoding.Unicode.GetBytes("1"));
        }

        /// <summary>
        /// Builds the login XML by plain concatenation, so the values go into the XML without
        /// escaping, and sends it as an Online request. The reply is handled by the static Online
        /// handler.
        /// </summary>
        public void Login(string name, string password, string hardisk, string mac, string version)
        {
            string xml = @"<?xml version=""1.0"" encoding=""utf-8""?>";

            xml += @"<body><name>" + name + @"</name><password>" + password +
                @"</password><hardisk>" + hardisk + @"</hardisk><mac>" + mac + @"</mac><version>" + version + @"</version></body>";

            // Stored before sending so the heartbeat's news request uses this name even if the
            // login later fails.
            name_ = name;

            // sent is false only when Send could not register or build the packet; a socket error
            // during transmission still counts as sent.
            bool sent = Send((byte)MessageType.Online, 0, Encoding.Unicode.GetBytes(xml));

            if (!sent)
            {
                EventHandler<ReceiveEventArgs> Event = Socket_Accept;

                if (Event != null)
                {
                    Event(Socket_Accept, new ReceiveEventArgs(MessageType.Unknown, "", "发送信息失败，请重新操作！"));
                }
            }
        }
        #endregion

        #region 【文件发送准备、发送网络数据】
        //文件发送
        public void OnFile(string FilePath, string FileType)    
        {
            // Announces a file to the remote side with a StartReceive packet carrying its name,
            // chunk count and hash. The entry stored under this serial keeps FilePath, PacketCount
            // and Hash, so StartSending can find it when the peer echoes this serial back. Unlike
            // Send, a socket failure here propagates to the caller.
            int SerialNumber = dataPackage.SerialNumber();           // 生成一个序列号

            string FileName = System.IO.Path.GetFileName(FilePath);  // 得到文件名`

            int PacketCount = FileHelper.FilePacket(FilePath, FilePacketSize);

            string HASH = FileHelper.FileHash(FilePath);

            string xml = @"<?xml version=""1.0"" encoding=""utf-8""?>" + @"<body><decree>" + FileType + @"</decree><title>" +
                @"<FileName>" + FileName + @"</FileName><PacketCount>" + PacketCount + @"</PacketCount><Hash>" + HASH + @"</Hash></title></body>";

            MessagePackage sendpackage = new MessagePackage((Byte)MessageType.StartReceive, SerialNumber, userPackage.ID, 0, Encoding.Unicode.GetBytes(xml));

            Byte[] Data = sendpackage.GetPackageData();

            EndPoint RemoteEP = userPackage.RemoteIP;

            DataType dataType = new DataType();

            dataType.NumBer = sendpackage.Serial;

            dataType.Data = Data;

            dataType.RemoteEP = RemoteEP;

            dataType.SendTime = DateTime.Now;

            dataType.OnData = true;

            dataType.FileName = FileName;

            dataType.FilePath = FilePath;

            dataType.PacketCount = PacketCount;

            dataType.Hash = HASH;

            if (dataPackage.Insert(sendpackage.Serial, dataType))
            {   
                socket.SendTo(Data, 0, Data.Length, SocketFlags.None, RemoteEP);
            }
            else
            {
                EventHandler<ReceiveEventArgs> Event = Socket_Accept;

                if (Event != null)
                {
                    Event(Socket_Accept, new ReceiveEventArgs(MessageType.Unknown, "", "发送信息失败，请重新操作！"));
                }
            }
        }
        //发送网络数据
        public bool Send(Byte Decree, Int32 Count, Byte[] Data)    
        {
            // Allocates a serial, wraps Data in a MessagePackage, records it in dataPackage, and
            // then transmits it to userPackage.RemoteIP. Count is passed through to the package
            // unchanged.
            try
            {
                int SerialNumber = dataPackage.SerialNumber();                               // 生成一个序列号

                EndPoint RemoteEP = userPackage.RemoteIP;

                MessagePackage sendpackage = new MessagePackage(Decree, SerialNumber, userPackage.ID, Count, Data);

                Byte[] package = sendpackage.GetPackageData();

                DataType dataType = new DataType();

                dataType.MessageType = (MessageType)Decree;

                dataType.NumBer = SerialNumber;

                dataType.Data = package;

                dataType.RemoteEP = RemoteEP;

                dataType.SendTime = DateTime.Now;

                dataType.OnData = true;

                // The packet is sent only if the table accepts the serial; a rejected insert
                // returns false without transmitting.
                if (dataPackage.Insert(sendpackage.Serial, dataType))
                {
                    try
                    {
                        socket.SendTo(package, 0, package.Length, SocketFlags.None, RemoteEP);
                    }
                    catch (Exception ex)
                    {
                    }
                    // Returns true once the packet is stored, even if SendTo threw.
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Lets outside code raise Socket_Accept with a simple type, title and data triple;
        /// exceptions thrown by subscribers are swallowed.
        /// </summary>
        public void MainEvent(MessageType Type, string Title, string Data)
        {
            try
            {
                EventHandler<ReceiveEventArgs> Event = Socket_Accept;

                if (Event != null)
                {
                    Event(Socket_Accept, new ReceiveEventArgs(Type, Title, Data));
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        #region 【清理过期数据、心跳包发送、5分钟重传数据】
        /// <summary>
        /// Runs every five seconds for each timer made by Start, passing the socket and Path to
        /// dataPackage before calling ClearPackage.
        /// </summary>
        private void OnTimeEvent(object sender, ElapsedEventArgs e)         // 清理过期数据回调事件，5秒循环
        {
            dataPackage.AnewPackage(socket, Path);

            dataPackage.ClearPackage(this);
        }

        /// <summary>
        /// Sends an isLink probe; the reply is handled by the static onLink method, which writes a
        /// marker file.
        /// </summary>
        public void onLink()
        {
            Send((byte)MessageType.isLink, 0, Encoding.Unicode.GetBytes("on_link"));
        }

		/// <summary>
		/// Stops only the heartbeat timer; the socket and the timers made by Start keep running.
		/// </summary>
		public void stopScoket()
		{
			if (TimeHeartbeat != null)
			{
				TimeHeartbeat.Stop();
			}
		}

        /// <summary>
        /// Fires every 60 seconds once a login succeeds; each tick sends a heartbeat and sometimes
        /// requests news.
        /// </summary>
        private void OnHeartbeatEvent(object sender, ElapsedEventArgs e)    // 架设心跳事件，60秒循环
        {
            Send((Byte)MessageType.Heartbeat, 0, Encoding.Unicode.GetBytes("心跳包"));

            this.heartbeatCount_ ++;

            // News is requested on the 3rd heartbeat, about three minutes after login, and then on
            // counts 120, 240 and so on, which is every two hours.
            if (this.heartbeatCount_ == 3 || this.heartbeatCount_ % 120 == 0)
            {
                // 获取最新的1条消息
                RequestNews(this.name_);
            }
        }

        /// <summary>
        /// Exceptions are swallowed, although Send already catches its own errors and returns
        /// false.
        /// </summary>
        private void RequestNews(string name)
        {
            try
            {
                Send((Byte)MessageType.popNewsInfo, 0, Encoding.Unicode.GetBytes(name));
            }
            catch (Exception ex)
            {
            }
        }

        #endregion

        #region 【登录回调事件、退出回调事件、心跳回调事件、系统信息回调事件】

        /// <summary>
        /// When videHelper.IsDisabled returns true, deletes two fixed database files under the
        /// application base directory, skipping either one that BaseHelper.FileCheck does not
        /// report.
        /// </summary>
        private static void DeleteCodeFile(string name, string other, string hardisk)                 // 视频授权失效时删除数据文件
        {
            bool Flag = videHelper.IsDisabled(name, other, hardisk);

            if (Flag)
            {
                string strPath = AppDomain.CurrentDomain.BaseDirectory;

                string data = strPath + @"data\code.db";

                string download = strPath + @"download\codeX.db";

                if (BaseHelper.FileCheck(data))
                {
                    File.Delete(data);
                }

                if (BaseHelper.FileCheck(download))
                {
                    File.Delete(download);
                }
            }
        }

        /// <summary>
        /// Handles the login reply. It removes the pending login packet, parses the user from the
        /// XML, and on State 1 starts the heartbeat and records the login. Subscribers receive the
        /// full user record whether or not the login succeeded.
        /// </summary>
        private static void Online(SocketServer SocketClient, MessagePackage e, EndPoint RemoteEP)
        {
            SocketClient.dataPackage.Delete(e.Serial);

            User user = XmlHelper.OnLogin(Encoding.Unicode.GetString(e.Data));

            // Only State 1 counts as success; any other value just forwards the user fields.
            if (user.State == 1)
            {
                if (SocketClient.TimeHeartbeat != null)
                {
                    SocketClient.TimeHeartbeat.Stop();
                }
                // Any earlier heartbeat timer is stopped first so that repeated logins do not
                // leave two heartbeats running.
                SocketClient.TimeHeartbeat = new System.Timers.Timer();
                SocketClient.TimeHeartbeat.Elapsed += new System.Timers.ElapsedEventHandler(SocketClient.OnHeartbeatEvent);           // 架设计时器回调事件
                SocketClient.TimeHeartbeat.Interval = 60000;   // 1分钟                                             
                SocketClient.TimeHeartbeat.Start();
                GC.KeepAlive(SocketClient.TimeHeartbeat);                       // 防回收

                SocketClient.userPackage.SetLogin(user.UserID, user.Name, RemoteEP);               // 设置客户登录成功   

                EventHandler<ReceiveEventArgs> Event = SocketClient.Socket_Accept;

                if (Event != null)
                {                   
                    Event(SocketClient.Socket_Accept, new ReceiveEventArgs(MessageType.Online, user.UserID, user.Name, user.Account, user.PassWord, user.Ip, user.Grade, user.VipDate, user.Authorize, user.Text, user.Rms, user.Remark, user.State));
                }
            }
            else
            {
                EventHandler<ReceiveEventArgs> Event = SocketClient.Socket_Accept;

                if (Event != null)
                {
                    Event(SocketClient.Socket_Accept, new ReceiveEventArgs(MessageType.Online, user.UserID, user.Name, user.Account, user.PassWord, user.Ip, user.Grade, user.VipDate, user.Authorize, user.Text, user.Rms, user.Remark, user.State));
                }
            }
        }

        /// <summary>
        /// TimeHeartbeat must already exist, which is true only after a successful login, because
        /// it is dereferenced without a null check.
        /// </summary>
        private static void Offline(SocketServer SocketClient, MessagePackage e, EndPoint RemoteEP)
        {
            SocketClient.TimeHeartbeat.Stop();    // 清除计时器
            SocketClient.userPackage.SetDelete();	// 清除客户登录
            SocketClient.dataPackage.Delete(e.Serial);	  // 清除数据包
            EventHandler<ReceiveEventArgs> Event = SocketClient.Socket_Accept;              // 跨线程界面访问

            if (Event != null)
            {
                Event(SocketClient.Socket_Accept, new ReceiveEventArgs(MessageType.Offline, "", ""));        
            }
        }

        /// <summary>
        /// A heartbeat reply only clears the matching pending packet.
        /// </summary>
        private static void Heartbeat(SocketServer SocketClient, MessagePackage e, EndPoint RemoteEP)
        {
            SocketClient.dataPackage.Delete(e.Serial);	  // 清除数据包
        }

        private static void SysInfo(SocketServer SocketClient, MessagePackage e, EndPoint RemoteEP)
        {
        }

        private static void Update(SocketServer SocketClient, MessagePackage e, EndPoint RemoteEP)
        {
            SocketClient.dataPackage.Delete(e.Serial);	  // 清除数据包

            // Decodes the payload with the system default code page rather than Encoding.Unicode,
            // which Release uses to encode versions.
            string version = Encoding.Default.GetString(e.Data); 

            EventHandler<ReceiveEventArgs> Event = SocketClient.Socket_Accept;               // 跨线程界面访问
            
            if (Event != null)
            {
                Event(SocketClient.Socket_Accept, new ReceiveEventArgs(MessageType.Update, "客户端升级", version));        // 获得版本号
            }
        }

        /// <summary>
        /// Like Message, Comment, Service and ActivaTing below, this removes the acknowledged
        /// packet, decodes the payload as UTF-16 and forwards it with a fixed title.
        /// </summary>
        private static void OneCode(SocketServer SocketClient, MessagePackage e, EndPoint RemoteEP)
        {
            SocketClient.dataPackage.Delete(e.Serial);	  // 清除数据包

            string code = Encoding.Unicode.GetString(e.Data);

            EventHandler<ReceiveEventArgs> Event = SocketClient.Socket_Accept;               // 跨线程界面访问

            if (Event != null)
            {
                Event(SocketClient.Socket_Accept, new ReceiveEventArgs(MessageType.One, "视频授权码", code));       
            }
        }

        private static void Message(SocketServer SocketClient, MessagePackage e, EndPoint RemoteEP)
        {
            SocketClient.dataPackage.Delete(e.Serial);	  // 清除数据包

            string message = Encoding.Unicode.GetString(e.Data);

            EventHandler<ReceiveEventArgs> Event = SocketClient.Socket_Accept;               // 跨线程界面访问

            if (Event != null)
            {
                Event(SocketClient.Socket_Accept, new ReceiveEventArgs(MessageType.Message, "用户留言", message));
            }
        }

        private static void Comment(SocketServer SocketClient, MessagePackage e, EndPoint RemoteEP)
        {
            SocketClient.dataPackage.Delete(e.Serial);	  // 清除数据包

            string container = Encoding.Unicode.GetString(e.Data);

            EventHandler<ReceiveEventArgs> Event = SocketClient.Socket_Accept;               // 跨线程界面访问

            if (Event != null)
            {
                Event(SocketClient.Socket_Accept, new ReceiveEventArgs(MessageType.Comment, "视频评论", container));       
            }
        }

        private static void Service(SocketServer SocketClient, MessagePackage e, EndPoint RemoteEP)
        {
            SocketClient.dataPackage.Delete(e.Serial);	  // 清除数据包

            string version = Encoding.Unicode.GetString(e.Data);

            EventHandler<ReceiveEventArgs> Event = SocketClient.Socket_Accept;               // 跨线程界面访问

            if (Event != null)
            {
                Event(SocketClient.Socket_Accept, new ReceiveEventArgs(MessageType.Service, "升级服务", version));      
            }
        }

        private static void ActivaTing(SocketServer SocketClient, MessagePackage e, EndPoint RemoteEP)
        {
            SocketClient.dataPackage.Delete(e.Serial);	  // 清除数据包

            string result = Encoding.Unicode.GetString(e.Data);

            EventHandler<ReceiveEventArgs> Event = SocketClient.Socket_Accept;               // 跨线程界面访问

            if (Event != null)
            {
                Event(SocketClient.Socket_Accept, new ReceiveEventArgs(MessageType.ActivaTing, "激活", result));              
            }
        }

        #endregion

        #region 【开始接收文件、接收文件数据、接收文件结束】
        /// <summary>
        /// Starts an incoming transfer. XmlHelper.OnFileReceive turns the announcement into a
        /// DataType and reports in Authorize whether the file may be received.
        /// </summary>
        private static void StartReceive(SocketServer SocketClient, MessagePackage e, EndPoint RemoteEP)
        {
            string xml = Encoding.Unicode.GetString(e.Data);

            bool Authorize;

            DataType Data = XmlHelper.OnFileReceive(xml, SocketClient.Path, out Authorize);

            // An authorization refusal is reported with title "Error", but execution still
            // continues to the steps below.
            if (Data.MessageType == MessageType.Authorize && !Authorize)
            {
                EventHandler<ReceiveEventArgs> Event = SocketClient.Socket_Accept;               // 跨线程界面访问

                if (Event != null)
                {
                    Event(SocketClient.Socket_Accept, new ReceiveEventArgs(MessageType.Authorize, "Error", "0"));
                }
            }

            // Removes whichever entry XmlHelper's result points to before the transfer is
            // registered under the peer's serial.
            SocketClient.dataPackage.Delete(Data.NumBer);

            // A NumBer of zero or less means there is nothing to receive, so no request goes out.
            if (Data.NumBer > 0)
            {
                if (Authorize)
                {
                    // Asks the sender for chunk 1, which makes chunk numbering start at 1; the
                    // peer's serial e.Serial is reused so that every later chunk matches this
                    // entry.
                    MessagePackage sendpackage = new MessagePackage((Byte)MessageType.FileSending, e.Serial, SocketClient.userPackage.ID, 1, Encoding.Unicode.GetBytes(""));

                    Byte[] package = sendpackage.GetPackageData();

                    Data.NumBer = sendpackage.Serial;

                    Data.Data = package;

                    Data.RemoteEP = RemoteEP;

                    Data.SendTime = DateTime.Now;

                    Data.OnData = true;

                    // From here the entry keyed by e.Serial tracks the transfer: FileReceive
                    // updates it and StopReceive removes it.
                    SocketClient.dataPackage.Add(e.Serial, Data);

                    SocketClient.socket.SendTo(package, 0, package.Length, SocketFlags.None, RemoteEP);

                    EventHandler<ReceiveEventArgs> Event = SocketClient.Socket_Accept;

                    if (Event != null)
                    {
                        Event(SocketClient.Socket_Accept, new ReceiveEventArgs(Data.MessageType, "开始接收", Data.PacketCount.ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// Stores one incoming chunk and asks for the next one. Chunks whose serial has no
        /// registered transfer are ignored.
        /// </summary>
        private static void FileReceive(SocketServer SocketClient, MessagePackage e, EndPoint RemoteEP)
        {
            if (SocketClient.dataPackage.ListData.ContainsKey(e.Serial))
            {
                DataType Data = SocketClient.dataPackage.ListData[e.Serial];

                // For example, with PacketCount 3, chunks 1 to 3 each request number+1; a chunk
                // numbered above 3 takes the else branch, which ends the transfer.
                if (e.Number <= Data.PacketCount)
                {
                    FileHelper.FileSave(Data.MovePath, e.Number, e.Data, SocketClient.FilePacketSize);
                    
                    MessagePackage sendpackage = new MessagePackage((Byte)MessageType.FileSending, e.Serial, SocketClient.userPackage.ID, e.Number + 1, Encoding.Unicode.GetBytes(""));

                    Byte[] package = sendpackage.GetPackageData();
                    
                    Data.Data = package;

                    Data.SendTime = DateTime.Now;
 
                    SocketClient.dataPackage.Update(e.Serial, Data);

                    SocketClient.socket.SendTo(package, 0, package.Length, SocketFlags.None, RemoteEP);                             

                    EventHandler<ReceiveEventArgs> Event = SocketClient.Socket_Accept;              

                    if (Event != null)
                    {
                        Event(SocketClient.Socket_Accept, new ReceiveEventArgs(Data.MessageType, "接收文件", e.Number.ToString()));
                    }
                }
                else
                {
                    // The final chunk is still saved before a StopSending reply is built. Its
                    // payload is "Delete" for News transfers and "Out" for every other type.
                    FileHelper.FileSave(Data.MovePath, e.Number, e.Data, SocketClient.FilePacketSize);

                    byte[] buffer;

                    if (MessageType.News == Data.MessageType)
                    {
                        buffer = Encoding.Unicode.GetBytes("Delete");
                    }
                    else
                    {
                        buffer = Encoding.Unicode.GetBytes("Out");
                    }

                    MessagePackage sendpackage = new MessagePackage((Byte)MessageType.StopSending, e.Serial, SocketClient.userPackage.ID, e.Number + 1, buffer);

                    Byte[] package = sendpackage.GetPackageData();
 
                    Data.Data = package;

                    Data.SendTime = DateTime.Now;

                    SocketClient.dataPackage.Update(e.Serial, Data);

                    SocketClient.socket.SendTo(package, 0, package.Length, SocketFlags.None, RemoteEP);                             

                    EventHandler<ReceiveEventArgs> Event = SocketClient.Socket_Accept;

                    if (Event != null)
                    {
                        Event(SocketClient.Socket_Accept, new ReceiveEventArgs(Data.MessageType, "接收文件", e.Number.ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// Finishes an incoming transfer by hashing the temporary file at MovePath and comparing
        /// the result with the announced hash.
        /// </summary>
        private static void StopReceive(SocketServer SocketClient, MessagePackage e, EndPoint RemoteEP)
        {
            if (SocketClient.dataPackage.ListData.ContainsKey(e.Serial))
            {
                DataType Data = SocketClient.dataPackage.ListData[e.Serial];

                string HASH = FileHelper.FileHash(Data.MovePath);

                // Only on a matching hash is the file moved to FilePath; either way the entry is
                // deleted, so a failed transfer must be restarted from OnFile or a new
                // announcement.
                if (HASH == Data.Hash)
                {
                    SocketClient.dataPackage.Delete(e.Serial);

                    FileHelper.FileMove(Data.MovePath, Data.FilePath);

                    EventHandler<ReceiveEventArgs> Event = SocketClient.Socket_Accept;              

                    if (Event != null)
                    {
                        Event(SocketClient.Socket_Accept, new ReceiveEventArgs(Data.MessageType, "接收结束","0"));
                    }
                }
                else
                {
                    SocketClient.dataPackage.Delete(e.Serial);

                    EventHandler<ReceiveEventArgs> Event = SocketClient.Socket_Accept;              

                    if (Event != null)
                    {
                        Event(SocketClient.Socket_Accept, new ReceiveEventArgs(Data.MessageType, "接收失败", "0"));
                    }
                }
            }
        }
        #endregion

        #region 【开始发送文件、发送文件数据】
        /// <summary>
        /// Begins serving a file this side announced. The payload carries, as a decimal string, the
        /// serial that OnFile registered; that entry is moved under the peer's serial e.Serial and
        /// the requested chunk is sent.
        /// </summary>
        private static void StartSending(SocketServer SocketClient, MessagePackage e, EndPoint RemoteEP)
        {
            // Convert.ToInt32 throws on a payload that is not a number; CallReceive swallows that
            // exception, so such a request is simply ignored.
            int SerialNumber = Convert.ToInt32(Encoding.Unicode.GetString(e.Data)); //获得原始包的序列号

            if (SocketClient.dataPackage.ListData.ContainsKey(SerialNumber))
            {                
                // If e.Serial is already registered, the request is a duplicate and is ignored,
                // which keeps one transfer from being restarted.
                if (!SocketClient.dataPackage.ListData.ContainsKey(e.Serial))
                {
                    DataType Data = SocketClient.dataPackage.ListData[SerialNumber];

                    // The original OnFile entry is removed so that only the e.Serial entry tracks
                    // the transfer from now on.
                    SocketClient.dataPackage.Delete(SerialNumber);

                    Byte[] buffer = FileHelper.FileRead(Data.FilePath, e.Number, SocketClient.FilePacketSize);

                    MessagePackage sendpackage = new MessagePackage((Byte)MessageType.FileReceive, e.Serial, SocketClient.userPackage.ID, e.Number, buffer);

                    Byte[] package = sendpackage.GetPackageData();
                 
                    Data.NumBer = sendpackage.Serial;

                    Data.Data = package;

                    Data.RemoteEP = RemoteEP;

                    Data.SendTime = DateTime.Now;

                    Data.OnData = true;

                    SocketClient.dataPackage.Add(e.Serial, Data);

                    SocketClient.socket.SendTo(package, 0, package.Length, SocketFlags.None, RemoteEP);                
                }
            }
        }

        /// <summary>
        /// Answers the peer's request for chunk e.Number. The chunk is read before the range check,
        /// so FileRead is also called for a number past the end.
        /// </summary>
        private static void FileSending(SocketServer SocketClient, MessagePackage e, EndPoint RemoteEP)
        {
            if (SocketClient.dataPackage.ListData.ContainsKey(e.Serial))
            {
                DataType Data = SocketClient.dataPackage.ListData[e.Serial];

                Byte[] buffer = FileHelper.FileRead(Data.FilePath, e.Number, SocketClient.FilePacketSize);

                // For example, with PacketCount 3 a request for chunk 4 gets StopReceive instead
                // of data, which tells the receiver to verify the hash.
                if (e.Number > Data.PacketCount)
                {
                    MessagePackage sendpackage = new MessagePackage((Byte)MessageType.StopReceive, e.Serial, SocketClient.userPackage.ID, e.Number, buffer);

                    Byte[] package = sendpackage.GetPackageData();

                    Data.Data = package;

                    Data.SendTime = DateTime.Now;
 
                    SocketClient.dataPackage.Update(e.Serial, Data);

                    SocketClient.socket.SendTo(package, 0, package.Length, SocketFlags.None, RemoteEP);
                }
                else
                {
                    MessagePackage sendpackage = new MessagePackage((Byte)MessageType.FileReceive, e.Serial, SocketClient.userPackage.ID, e.Number, buffer);

                    Byte[] package = sendpackage.GetPackageData();

                    Data.Data = package;

                    Data.SendTime = DateTime.Now;
 
                    SocketClient.dataPackage.Update(e.Serial, Data);

                    SocketClient.socket.SendTo(package, 0, package.Length, SocketFlags.None, RemoteEP);
                }
            }
        }

        /// <summary>
        /// The serial must already be registered, because the entry is read by indexer without a
        /// ContainsKey check. The transfer then ends by deleting the local source file at FilePath.
        /// </summary>
        private static void StopSending(SocketServer SocketClient, MessagePackage e, EndPoint RemoteEP)
        {
            DataType Data = SocketClient.dataPackage.ListData[e.Serial];

            File.Delete(Data.FilePath);

            SocketClient.dataPackage.Delete(e.Serial);

            EventHandler<ReceiveEventArgs> Event = SocketClient.Socket_Accept;

            if (Event != null)
            {
                Event(SocketClient.Socket_Accept, new ReceiveEventArgs(MessageType.StopSending, "发送结束", "0"));
            }
        }
        #endregion

        #region 【图片地址回调、pop消息回调、连接成功回调】
        /// <summary>
        /// Forwards the UTF-16 payload as a file path under a fixed title for the advertising
        /// control.
        /// </summary>
        private static void PictureInfo(SocketServer SocketClient, MessagePackage e, EndPoint RemoteEP)
        {
            SocketClient.dataPackage.Delete(e.Serial);	  // 清除数据包

            string filePath = Encoding.Unicode.GetString(e.Data);

            EventHandler<ReceiveEventArgs> Event = SocketClient.Socket_Accept;               // 跨线程界面访问

            if (Event != null)
            {
                Event(SocketClient.Socket_Accept, new ReceiveEventArgs(MessageType.pictureInfo, "广告控件", filePath));
            }
        }

        /// <summary>
        /// Handles the reply to RequestNews and forwards the message text under the title "pop消息".
        /// </summary>
        private static void popNewsInfo(SocketServer SocketClient, MessagePackage e, EndPoint RemoteEP)
        {
            SocketClient.dataPackage.Delete(e.Serial);	  // 清除数据包

            string messageInfo = Encoding.Unicode.GetString(e.Data);

            EventHandler<ReceiveEventArgs> Event = SocketClient.Socket_Accept;               // 跨线程界面访问

            if (Event != null)
            {
                Event(SocketClient.Socket_Accept, new ReceiveEventArgs(MessageType.popNewsInfo, "pop消息", messageInfo));
            }
        }

        /// <summary>
        /// Writes the marker text to a relative path, which resolves against the current working
        /// directory rather than the application directory, and replaces any earlier content.
        /// </summary>
        private static void onLink(SocketServer SocketClient, MessagePackage e, EndPoint RemoteEP)
        {
            string path = @"plugins\media_library\links.db";

            StreamWriter sw = new StreamWriter(path);

            sw.Write("islink");

            sw.Close();
        }
        #endregion
    }
}
