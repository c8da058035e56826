/*
 * Holds SocketServer's helpers: it turns an "ip:port" string into an endpoint and searches for a
 * local port that no active TCP listener, UDP listener or TCP connection is using. It also defines
 * the event arguments that carry either a simple type, title and data triple or a full user
 * record.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Collections;


namespace Service
{
    /// <summary>
    /// All members are static; the port search builds a new snapshot of used ports on every probe.
    /// </summary>
    public class PortHelper         
    {
        /// <summary>
        /// 通过ip:prot 字符串格式获取endpoint对象
        /// </summary>
        /// <param name="endpoint"></param>
        /// <returns></returns>
        public static EndPoint OnEndpoint(string endpoint)
        {
            string host = endpoint.Split(':')[0];
            int port = int.Parse(endpoint.Split(':')[1]);
            IPAddress addr = IPAddress.Parse(host);
            return new IPEndPoint(addr, port);
        }

        /// <summary>
        /// 获取可用的端口
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public static int GetFirstAvailablePort(int port)
        {
            // Scans upward from the requested port and returns the first free one. Because the
            // loop stops below MaxPort, 65535 itself is never tried, and -1 means that no port was
            // found.
            int TestPort = port;
            int MaxPort = 65535;

            // Each iteration calls PortIsAvailable, which queries the system tables again, so a
            // long scan repeats the full enumeration for every port.
            for (int i = TestPort; i < MaxPort; i++)
            {
                if (PortIsAvailable(i))
                {
                    return i;
                }
            }

            return -1;
        }
        
        //判断是否可用的端口
        private static bool PortIsAvailable(int port)
        {
            // ArrayList.Contains compares the boxed ints by value, so a port counts as used if any
            // entry equals it.
            if (GetUsedPorts().Contains(port))
            {
                return false;
            }

            return true;
        }

        // 获取所有已占用端口的方法
        private static IList GetUsedPorts()
        {
            IPEndPoint[] endPoints;
            
            TcpConnectionInformation[] connections;

            // Collects local ports from three sources into one list; duplicates are allowed
            // because only membership is tested.
            IPGlobalProperties Globals = IPGlobalProperties.GetIPGlobalProperties();

            endPoints = Globals.GetActiveTcpListeners();

            IPEndPoint[] UdpPoints = Globals.GetActiveUdpListeners();

            connections = Globals.GetActiveTcpConnections();
            
            IList IPTable = new ArrayList();
            
            foreach (IPEndPoint endPoint in endPoints)
            {
                IPTable.Add(endPoint.Port);
            }

            foreach (IPEndPoint endPoint in UdpPoints)
            {
                IPTable.Add(endPoint.Port);
            }

            foreach (TcpConnectionInformation connection in connections)
            {
                IPTable.Add(connection.LocalEndPoint.Port);
            }

            return IPTable;
        }
    }
    
    /// <summary>
    /// Each constructor fills its own group of properties; everything else keeps its default value
    /// of null or 0.
    /// </summary>
    public class ReceiveEventArgs :EventArgs
    {
        /// <summary>
        /// Used for status and text events; the user fields remain 0 or null.
        /// </summary>
        public ReceiveEventArgs(MessageType Type, string Title, string Data)      
        {
            this.MessageType = Type;
            this.Title = Title;
            this.Data = Data;
        }
        
        /// <summary>
        /// Used only for login replies; Title and Data remain null, and State carries the server's
        /// login result.
        /// </summary>
        public ReceiveEventArgs(MessageType Type, int UserID, string Name, string Account, string PassWord, string Ip, int Grade, string VipDate, int Authorize, string Text, string Rms, string Remark, int State)
        {
            this.MessageType = Type;
            this.UserID = UserID;
            this.Name = Name;
            this.Account = Account;
            this.PassWord = PassWord;
            this.Ip = Ip;
            this.Grade = Grade;
            this.VipDate = VipDate;
            this.Authorize = Authorize;
            this.Text = Text;
            this.Rms = Rms;
            this.Remark = Remark;
            this.State = State;
        }   

        public MessageType MessageType
        {
            get;
            private set;
        }

        public string Title
        {
            get;
            private set;
        }

        public string Data
        {
            get;
            private set;
        }

        public int UserID
        {
            get;
            private set;
        }

        public string Name
        {
            get;
            private set;
        }

        public string Account
        {
            get;
            private set;
        }

        public string PassWord
        {
            get;
            private set;
        }

        public string Ip
        {
            get;
            private set;
        }

        public int Grade
        {
            get;
            private set;
        }

        /// <summary>
        /// 获得会员有效期
        /// </summary>
        public string VipDate
        {
            get;
            private set;
        }

        /// <summary>
        /// 获得播出权限
        /// </summary>
        public int Authorize
        {
            get;
            private set;
        }

        public string Text
        {
            get;
            private set;
        }

        public string Rms
        {
            get;
            private set;
        }

        public string Remark
        {
            get;
            private set;
        }

        public int State
        {
            get;
            private set;
        }
    }
}
