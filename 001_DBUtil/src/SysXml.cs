using System;
using System.IO;
using System.Xml;

namespace DBUtil
{
    /// <summary>
    /// 系统设置 data\config.db,每项设置是 body 下的一个节点;文件不存在时按默认值创建。
    /// 连接线路 socketType:"0"、"1" 为 socket 线路,"2"-"4" 为 HTTP 线路。
    /// </summary>
    public class SysXml
    {
        //设置项和默认值
        private static readonly string[,] Defaults =
        {
            { "socketType", "2" }, { "vout", "--vout=any" }, { "text", "" }, { "mute", "True" },
            { "audio", "50" }, { "pattern", "1" }, { "menu", "1" }, { "start", "False" },
            { "xmlHttp", "False" }, { "secondHardware", "False" }, { "account", "" }, { "ip", "" }
        };

        //视频输出,下标即系统设置里的输出序号(0 默认)
        private static readonly string[] Vouts =
        {
            "--vout=any", "--vout=yuv", "--vout=wingdi", "--vout=gl",
            "--vout=direct3d", "--vout=direct2d", "--vout=directx", "--vout=caca"
        };

        /// <summary>
        /// 设置文件不存在时写入默认设置
        /// </summary>
        public static void SysSetting(string path)
        {
            //检测程序数据文件夹
            if (!Directory.Exists(path + @"data"))
            {
                Directory.CreateDirectory(path + @"data");
            }
            path += @"data\config.db";
            if (!File.Exists(path))
            {
                XmlDocument XD = new XmlDocument();
                XD.AppendChild(XD.CreateXmlDeclaration("1.0", "utf-8", null));
                XmlNode body = XD.AppendChild(XD.CreateElement("body"));
                for (int i = 0; i < Defaults.GetLength(0); i++)
                {
                    body.AppendChild(XD.CreateElement(Defaults[i, 0])).InnerText = Defaults[i, 1];
                }
                XD.Save(path);
            }
        }

        private static string Get(string path, string name)
        {
            SysSetting(path);
            XmlDocument XD = new XmlDocument();
            XD.Load(path + @"data\config.db");
            return XD.SelectSingleNode("/body/" + name).InnerText;
        }

        private static void Set(string path, string name, string value)
        {
            SysSetting(path);
            XmlDocument XD = new XmlDocument();
            XD.Load(path + @"data\config.db");
            XD.SelectSingleNode("/body/" + name).InnerText = value;
            XD.Save(path + @"data\config.db");
        }

        #region 连接线路
        public static string socketType(string path)
        {
            return Get(path, "socketType");
        }

        public static void setSocketType(string path, string type)
        {
            Set(path, "socketType", type);
        }

        /// <summary>
        /// socket 线路时为 true
        /// </summary>
        public static bool Mode(string path)
        {
            return int.Parse(socketType(path)) < 2;
        }

        public static bool getMode(string path)
        {
            return Mode(path);
        }

        /// <summary>
        /// 当前的 HTTP 线路;用 socket 线路时为默认的 "2"
        /// </summary>
        public static string httpType(string path)
        {
            string type = socketType(path);
            return int.Parse(type) < 2 ? "2" : type;
        }

        /// <summary>
        /// 线路对应的服务器地址在程序配置文件 appSettings 里的键
        /// </summary>
        public static string getIP(string type)
        {
            return "IP" + type;
        }

        public static string getUrl(string type)
        {
            return "URL" + type;
        }

        public static bool getXmlHttpMode(string path)
        {
            return Convert.ToBoolean(Get(path, "xmlHttp"));
        }

        public static void setXmlHttp(string path, bool value)
        {
            Set(path, "xmlHttp", value + "");
        }

        public static bool getSecondHardware(string path)
        {
            return Convert.ToBoolean(Get(path, "secondHardware"));
        }

        public static void setSecondHardware(string path, bool value)
        {
            Set(path, "secondHardware", value + "");
        }
        #endregion

        #region 视频输出
        /// <summary>
        /// libvlc 的视频输出参数
        /// </summary>
        public static string Vout(string path)
        {
            return Get(path, "vout");
        }

        public static void SetVout(string path, string vout)
        {
            Set(path, "vout", vout);
        }

        /// <summary>
        /// 输出参数对应的序号,不认识的参数为 0(默认)
        /// </summary>
        public static int GetVout(string vout)
        {
            return Math.Max(Array.IndexOf(Vouts, vout), 0);
        }

        public static string GetVout(int index)
        {
            return Vouts[index];
        }
        #endregion

        #region 字幕
        /// <summary>
        /// 字幕文件夹,空表示 Program.path + "title"
        /// </summary>
        public static string Text(string path)
        {
            return Get(path, "text");
        }

        public static void SetText(string path, string text)
        {
            Set(path, "text", text);
        }

        /// <summary>
        /// 视频的字幕文件:字幕文件夹下与视频同名的 .srt
        /// </summary>
        public static string Text(string path, string file)
        {
            string folder = Text(path);
            if (folder == "")
            {
                folder = path + "title";
            }
            return Path.Combine(folder, Path.GetFileNameWithoutExtension(file) + ".srt");
        }
        #endregion

        #region 声音、播放模式、界面
        /// <summary>
        /// 声音开着为 true,静音为 false
        /// </summary>
        public static bool Mute(string path)
        {
            return Convert.ToBoolean(Get(path, "mute"));
        }

        /// <summary>
        /// 切换静音,返回切换后的状态
        /// </summary>
        public static bool SetMute(string path)
        {
            bool mute = !Mute(path);
            Set(path, "mute", mute + "");
            return mute;
        }

        public static int AudioSize(string path)
        {
            return Convert.ToInt32(Get(path, "audio"));
        }

        public static void SetAudio(string path, int size)
        {
            Set(path, "audio", size + "");
        }

        /// <summary>
        /// 播放模式 1-5(1 顺序播放,5 单个循环)
        /// </summary>
        public static int Pattern(string path)
        {
            return Convert.ToInt32(Get(path, "pattern"));
        }

        public static void SetPattern(string path, int pattern)
        {
            Set(path, "pattern", pattern + "");
        }

        /// <summary>
        /// 系统设置当前页(左侧按钮的 Tag)
        /// </summary>
        public static string Menu(string path)
        {
            return Get(path, "menu");
        }

        public static void SetMenu(string path, string menu)
        {
            Set(path, "menu", menu);
        }

        //开机启动
        public static bool Start(string path)
        {
            return Convert.ToBoolean(Get(path, "start"));
        }
        #endregion

        #region 账户
        /// <summary>
        /// 最近登录的账户和 IP
        /// </summary>
        public static User Account(string path)
        {
            User user = new User();
            user.Account = Get(path, "account");
            user.Ip = Get(path, "ip");
            return user;
        }

        public static void SetAccount(string path, string account, string ip)
        {
            Set(path, "account", account);
            Set(path, "ip", ip);
        }
        #endregion
    }
}
