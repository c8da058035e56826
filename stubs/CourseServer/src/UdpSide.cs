/*
 * UDP side of the CourseServer stand-in (see Program.cs), on 127.0.0.1:18010. It speaks
 * the packet format of Service.MessagePackage: decree (1 byte), data length (4), data,
 * user id (4), serial (4), number (4), CRC-16 of the data (2, high byte first); integers
 * little-endian. A reply carries the serial of the packet it answers, as the client
 * drops its pending entry by that serial. Files go to the client by the transfer that
 * Service.SocketServer receives (StartReceive, then FileReceive for each FileSending it
 * asks, then StopReceive), and come from it the other way (StartSending, FileSending,
 * then StopSending once the hash matches). The client reads at most 1419 bytes a packet,
 * so file parts are 1400 bytes and a reply's data must stay within 1400 bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace CourseServer
{
    /// <summary>
    /// 一个数据包，布局同 Service.MessagePackage
    /// </summary>
    class Packet
    {
        public byte Decree;
        public byte[] Data;
        public int UserID;
        public int Serial;
        public int Number;

        public byte[] ToBytes()
        {
            List<byte> buff = new List<byte>();
            buff.Add(Decree);
            buff.AddRange(BitConverter.GetBytes(Data.Length));
            buff.AddRange(Data);
            buff.AddRange(BitConverter.GetBytes(UserID));
            buff.AddRange(BitConverter.GetBytes(Serial));
            buff.AddRange(BitConverter.GetBytes(Number));
            ushort crc = Crc16(Data);
            buff.Add((byte)(crc / 256));
            buff.Add((byte)(crc % 256));
            return buff.ToArray();
        }

        /// <summary>
        /// 长度不符或校验不对时返回 null
        /// </summary>
        public static Packet Parse(byte[] buffer, int size)
        {
            if (size < 19)
            {
                return null;
            }
            long length = BitConverter.ToUInt32(buffer, 1);
            if (length + 19 > size)
            {
                return null;
            }
            Packet p = new Packet();
            p.Decree = buffer[0];
            p.Data = new byte[length];
            Array.Copy(buffer, 5, p.Data, 0, length);
            p.UserID = BitConverter.ToInt32(buffer, 5 + (int)length);
            p.Serial = BitConverter.ToInt32(buffer, 9 + (int)length);
            p.Number = BitConverter.ToInt32(buffer, 13 + (int)length);
            ushort crc = Crc16(p.Data);
            if (buffer[17 + length] != (byte)(crc / 256) || buffer[18 + length] != (byte)(crc % 256))
            {
                return null;
            }
            return p;
        }

        /// <summary>
        /// CRC-16（多项式 0xA001，初值 0xFFFF），同 MessagePackage.CRC_16
        /// </summary>
        private static ushort Crc16(byte[] buf)
        {
            ushort crc = 0xffff;
            foreach (byte b in buf)
            {
                crc = (ushort)(crc ^ b);
                for (int j = 0; j < 8; j++)
                {
                    bool low = (crc & 1) != 0;
                    crc = (ushort)(crc >> 1);
                    if (low)
                    {
                        crc = (ushort)(crc ^ 0xA001);
                    }
                }
            }
            return crc;
        }
    }

    /// <summary>
    /// 一次文件传送：发给客户端的（Bytes 已读入）或从客户端收的（写到 Staging）
    /// </summary>
    class Transfer
    {
        public string FileName;
        public byte[] Bytes;
        public string Staging;
        public int PacketCount;
        public string Hash;
    }

    class UdpSide
    {
        public static readonly IPEndPoint EndPoint = new IPEndPoint(IPAddress.Loopback, 18010);

        // 客户端的数据区是 1419 字节（MainFrm 传给 SocketServer 的 DataSize），减去包头包尾 19 字节
        private const int PartSize = 1400;

        private const byte Online = 0x11, Offline = 0x12, Heartbeat = 0x13, Update = 0x25, One = 0x30, Message = 0x31,
            Comment = 0x32, Authorize = 0x34, ActivaTing = 0x37, StartReceive = 0x3A, FileReceive = 0x3B, StopReceive = 0x3C,
            StartSending = 0x3D, FileSending = 0x3E, StopSending = 0x3F, PictureInfo = 0x40, PopNewsInfo = 0x41;

        private const string Head = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";

        private readonly Store store;

        private readonly Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

        // 本端发起的会话序列号，与客户端的 4xxxxxxxx 不重叠
        private int serial = 600000000;

        private int userId;

        private readonly Dictionary<int, Transfer> sending = new Dictionary<int, Transfer>();

        private readonly Dictionary<int, Transfer> receiving = new Dictionary<int, Transfer>();

        public UdpSide(Store store)
        {
            this.store = store;
            socket.Bind(EndPoint);
        }

        public void Run()
        {
            byte[] buffer = new byte[65507];
            while (true)
            {
                EndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                try
                {
                    int size = socket.ReceiveFrom(buffer, ref remote);
                    Packet p = Packet.Parse(buffer, size);
                    if (p == null)
                    {
                        Console.WriteLine("[udp] bad packet from " + remote);
                        continue;
                    }
                    Handle(p, remote);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("[udp] " + ex.Message);
                }
            }
        }

        private void Handle(Packet p, EndPoint remote)
        {
            if (p.Decree != FileSending && p.Decree != FileReceive)
            {
                Console.WriteLine("[udp] 0x" + p.Decree.ToString("X2") + " serial " + p.Serial + " from " + remote);
            }
            string text = Encoding.Unicode.GetString(p.Data);
            switch (p.Decree)
            {
                case Online:
                    Reply(remote, p, Encoding.Unicode.GetBytes(SignIn(text, remote)));
                    break;
                case Offline:
                    store.Append("offline.txt", p.UserID.ToString());
                    Reply(remote, p, new byte[0]);
                    break;
                case Heartbeat:
                    Reply(remote, p, new byte[0]);
                    break;
                case Update:
                    // 升级通知（version.xml 原样送出），客户端用 Encoding.Default 解读，由 UpdateXml 比较版本
                    Reply(remote, p, Encoding.Default.GetBytes((store.ReadText("version.xml") ?? "").Trim()));
                    break;
                case One:
                    // 授权码：授权服务器，总是拒绝（MainFrm.One 读 decree 与 text）
                    Reply(remote, p, Encoding.Unicode.GetBytes(Head + "<body><decree>false</decree><text>授权服务不可用：这是替身服务器，不发放授权码</text></body>"));
                    break;
                case Message:
                    store.Append("messages.txt", text);
                    Reply(remote, p, Encoding.Unicode.GetBytes("true"));
                    break;
                case Comment:
                    store.Append("comments.txt", text);
                    Reply(remote, p, Encoding.Unicode.GetBytes("true"));
                    break;
                case Authorize:
                    // 批量授权：总是拒绝。客户端把 decree 为 Error、type 为 AE 的开始下载包读作“无此权限”
                    Reply(remote, p, StartReceive, Encoding.Unicode.GetBytes(Head + "<body><decree>Error</decree><number>" + p.Serial + "</number><type>AE</type></body>"));
                    break;
                case ActivaTing:
                    // 卡号激活：总是拒绝（客户端只把 "0" 当作成功，其余文字直接显示）
                    Reply(remote, p, Encoding.Unicode.GetBytes("激活失败：这是替身服务器，不能激活"));
                    break;
                case PictureInfo:
                    Reply(remote, p, Encoding.Unicode.GetBytes(store.ReadText("pictures.xml") ?? ""));
                    break;
                case PopNewsInfo:
                    bool pop = Offer(remote, p.Serial, "popnews.xml", "PopNews");
                    bool news = Offer(remote, p.Serial, "news.xml", "AG");
                    if (!pop && !news)
                    {
                        Reply(remote, p, new byte[0]);
                    }
                    break;
                case FileSending:
                    SendPart(remote, p);
                    break;
                case StopSending:
                    sending.Remove(p.Serial);
                    break;
                case StartReceive:
                    BeginUpload(remote, p, text);
                    break;
                case FileReceive:
                    SavePart(remote, p);
                    break;
                case StopReceive:
                    EndUpload(remote, p);
                    break;
                default:
                    Console.WriteLine("[udp] not answered: 0x" + p.Decree.ToString("X2") + " " + text);
                    break;
            }
        }

        /// <summary>
        /// 上线：accounts.txt 中的账号回 CA 和账号信息（XmlHelper.OnLogin 读的字段），其他回 CB 和说明
        /// </summary>
        private string SignIn(string xml, EndPoint remote)
        {
            Account a = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                a = store.FindAccount(doc.SelectSingleNode("/body/name").InnerText, doc.SelectSingleNode("/body/password").InnerText);
            }
            catch (Exception)
            {
            }
            Console.WriteLine("[udp] sign-in " + (a != null ? a.Name + " accepted" : "refused"));
            if (a == null)
            {
                return Head + "<body><decree>CB</decree><title><remark>用户名或密码错误</remark></title></body>";
            }
            userId = a.Id;
            return Head + "<body><decree>CA</decree><title>"
                + "<id>" + a.Id + "</id>"
                + "<name>" + SecurityElement.Escape(a.ShowName) + "</name>"
                + "<account>" + SecurityElement.Escape(a.Name) + "</account>"
                + "<ip>" + remote + "</ip>"
                + "<authorize>" + a.Authorize + "</authorize>"
                + "<vipdate>" + SecurityElement.Escape(a.VipDate) + "</vipdate>"
                + "<password>" + SecurityElement.Escape(a.Password) + "</password>"
                + "<grade>" + a.Grade + "</grade>"
                + "<text>" + SecurityElement.Escape(a.Text) + "</text>"
                + "<rms>" + SecurityElement.Escape(a.Rights) + "</rms>"
                + "</title></body>";
        }

        /// <summary>
        /// 开始把数据文件送给客户端；文件不存在时返回 false
        /// </summary>
        private bool Offer(EndPoint remote, int request, string name, string decree)
        {
            string path = store.FilePath(name);
            if (!File.Exists(path))
            {
                return false;
            }
            Transfer t = new Transfer();
            t.FileName = name;
            t.Bytes = File.ReadAllBytes(path);
            t.PacketCount = (t.Bytes.Length + PartSize - 1) / PartSize;
            t.Hash = Md5(t.Bytes);
            int number = ++serial;
            sending[number] = t;
            string xml = Head + "<body><decree>" + decree + "</decree><title><NumBer>" + request + "</NumBer><FileName>" + name
                + "</FileName><PacketCount>" + t.PacketCount + "</PacketCount><Hash>" + t.Hash + "</Hash></title></body>";
            Send(remote, StartReceive, number, 0, Encoding.Unicode.GetBytes(xml));
            return true;
        }

        /// <summary>
        /// 客户端要第 Number 包：还有就送 FileReceive，送完了就送 StopReceive
        /// </summary>
        private void SendPart(EndPoint remote, Packet p)
        {
            Transfer t;
            if (!sending.TryGetValue(p.Serial, out t))
            {
                return;
            }
            if (p.Number <= t.PacketCount)
            {
                int start = (p.Number - 1) * PartSize;
                byte[] part = new byte[Math.Min(PartSize, t.Bytes.Length - start)];
                Array.Copy(t.Bytes, start, part, 0, part.Length);
                Send(remote, FileReceive, p.Serial, p.Number, part);
            }
            else
            {
                Console.WriteLine("[udp] sent " + t.FileName + " (" + t.PacketCount + " parts)");
                Send(remote, StopReceive, p.Serial, p.Number, new byte[0]);
            }
        }

        /// <summary>
        /// 客户端要上传文件（SocketServer.OnFile）：回 StartSending，数据是它那一包的序列号，要第 1 包
        /// </summary>
        private void BeginUpload(EndPoint remote, Packet p, string xml)
        {
            Transfer t = new Transfer();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlNode title = doc.SelectSingleNode("/body/title");
                t.FileName = Path.GetFileName(title.SelectSingleNode("FileName").InnerText);
                t.PacketCount = int.Parse(title.SelectSingleNode("PacketCount").InnerText);
                t.Hash = title.SelectSingleNode("Hash").InnerText;
            }
            catch (Exception)
            {
                Console.WriteLine("[udp] bad upload notice: " + xml);
                return;
            }
            t.Staging = Path.Combine(store.Received, "upload", t.FileName + ".part");
            File.WriteAllBytes(t.Staging, new byte[0]);
            int number = ++serial;
            receiving[number] = t;
            Send(remote, StartSending, number, 1, Encoding.Unicode.GetBytes(p.Serial.ToString()));
        }

        private void SavePart(EndPoint remote, Packet p)
        {
            Transfer t;
            if (!receiving.TryGetValue(p.Serial, out t))
            {
                return;
            }
            using (FileStream fs = new FileStream(t.Staging, FileMode.OpenOrCreate, FileAccess.Write))
            {
                fs.Seek((long)(p.Number - 1) * PartSize, SeekOrigin.Begin);
                fs.Write(p.Data, 0, p.Data.Length);
            }
            Send(remote, FileSending, p.Serial, p.Number + 1, new byte[0]);
        }

        /// <summary>
        /// 上传结束：校验一致就存为 received/upload/文件名 并回 StopSending（客户端随即删掉它的文件）；不一致不回
        /// </summary>
        private void EndUpload(EndPoint remote, Packet p)
        {
            Transfer t;
            if (!receiving.TryGetValue(p.Serial, out t))
            {
                return;
            }
            receiving.Remove(p.Serial);
            string target = Path.Combine(store.Received, "upload", t.FileName);
            if (Md5(File.ReadAllBytes(t.Staging)) != t.Hash)
            {
                File.Delete(t.Staging);
                Console.WriteLine("[udp] upload " + t.FileName + " failed the hash check, not acknowledged");
                return;
            }
            File.Delete(target);
            File.Move(t.Staging, target);
            Console.WriteLine("[udp] stored upload " + target);
            Send(remote, StopSending, p.Serial, p.Number, new byte[0]);
        }

        private void Reply(EndPoint remote, Packet p, byte[] data)
        {
            Reply(remote, p, p.Decree, data);
        }

        private void Reply(EndPoint remote, Packet p, byte decree, byte[] data)
        {
            Send(remote, decree, p.Serial, 0, data);
        }

        private void Send(EndPoint remote, byte decree, int serial, int number, byte[] data)
        {
            if (data.Length > PartSize)
            {
                Console.WriteLine("[udp] warning: 0x" + decree.ToString("X2") + " reply is " + data.Length + " bytes of data; the client drops packets over 1419 bytes");
            }
            Packet p = new Packet { Decree = decree, Data = data, UserID = userId, Serial = serial, Number = number };
            byte[] bytes = p.ToBytes();
            socket.SendTo(bytes, remote);
        }

        /// <summary>
        /// 同 Service.FileHelper.FileHash：MD5 的大写十六进制，不带连字符
        /// </summary>
        private static string Md5(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(data)).Replace("-", "");
            }
        }
    }
}
