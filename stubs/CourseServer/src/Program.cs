/*
 * CourseServer: a stand-in for the course server that the program (005_CYDARA) talks to,
 * which cannot be had here. Run it under Mono:
 *
 *     mono stubs/CourseServer/bin/Debug/net48/CourseServer.exe [dataFolder]
 *
 * It listens on loopback only: HTTP on 127.0.0.1:18080 (HttpSide.cs) and UDP on
 * 127.0.0.1:18010 (UdpSide.cs, the packet format of Service.MessagePackage).
 * - Sign-in (HTTP AuthorVerifyNew619.ashx, UDP Online) accepts the accounts in
 *   accounts.txt and refuses any other with a message.
 * - The picture list, the pop news and the news are served from pictures.xml,
 *   popnews.xml and news.xml; the version (update notice) from version.xml; picture files (blank.png)
 *   by HTTP GET.
 * - Viewing records, comments, messages, sign-outs and uploaded files are written under
 *   received/ in the data folder, so that a run can read them back.
 * - The licence parts always refuse: the authorisation code for a protected file
 *   (GetCodeNew.ashx, UDP 48), the batch licence (GetCouseListNew.ashx, UDP 52) and
 *   activation by card (UDP 55). Nothing here makes or sends a key.
 * The data folder defaults to stubs/CourseServer/data next to the source.
 */
using System;
using System.IO;
using System.Text;

namespace CourseServer
{
    /// <summary>
    /// 一个账号：accounts.txt 的一行
    /// </summary>
    class Account
    {
        public int Id;
        public string Name;          // 登录账号
        public string Password;
        public string ShowName;      // 显示的姓名
        public int Grade;
        public string Rights;        // 权限位，如 1-1-1-1，第一位为 1 可批量授权
        public int Authorize;        // 播出权限（isBulkDown）
        public string VipDate;
        public string Text;
    }

    /// <summary>
    /// 数据文件夹：读取数据文件，记录收到的内容
    /// </summary>
    class Store
    {
        public string Folder { get; private set; }

        public string Received { get; private set; }

        private readonly object locker = new object();

        public Store(string folder)
        {
            Folder = Path.GetFullPath(folder);
            Received = Path.Combine(Folder, "received");
            Directory.CreateDirectory(Path.Combine(Received, "upload"));
        }

        public string FilePath(string name)
        {
            return Path.Combine(Folder, name);
        }

        public string ReadText(string name)
        {
            string path = FilePath(name);
            return File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8) : null;
        }

        /// <summary>
        /// 按账号和密码查找账号，找不到返回 null。每次都重读 accounts.txt。
        /// Fields: id|account|password|name|grade|rights|authorize|vipdate|text
        /// </summary>
        public Account FindAccount(string name, string password)
        {
            foreach (string line in File.ReadAllLines(FilePath("accounts.txt"), Encoding.UTF8))
            {
                if (line.Trim() == "" || line.StartsWith("#"))
                {
                    continue;
                }
                string[] f = line.Split('|');
                if (f[1] == name && f[2] == password)
                {
                    return new Account
                    {
                        Id = int.Parse(f[0]), Name = f[1], Password = f[2], ShowName = f[3], Grade = int.Parse(f[4]),
                        Rights = f[5], Authorize = int.Parse(f[6]), VipDate = f[7], Text = f[8]
                    };
                }
            }
            return null;
        }

        /// <summary>
        /// 把一条收到的记录原样加到 received/ 下的文件末尾，一条一行
        /// </summary>
        public void Append(string name, string text)
        {
            lock (locker)
            {
                File.AppendAllText(Path.Combine(Received, name), text.TrimEnd('\r', '\n') + "\n", new UTF8Encoding(false));
            }
        }
    }

    class Program
    {
        static void Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0]
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "data");
            Store store = new Store(folder);
            Console.WriteLine("CourseServer (stand-in), data folder " + store.Folder);

            HttpSide http = new HttpSide(store);
            http.Start();
            Console.WriteLine("HTTP on " + HttpSide.Prefix);

            UdpSide udp = new UdpSide(store);
            Console.WriteLine("UDP on " + UdpSide.EndPoint);
            udp.Run();
        }
    }
}
