using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace DBUtil
{
    /// <summary>
    /// 客户端升级。服务器的升级通知 data 形如
    /// &lt;body&gt;&lt;version&gt;1.6.0.7&lt;/version&gt;&lt;file&gt;文件名&lt;/file&gt;...&lt;/body&gt;,
    /// 列出的文件下载到 update 文件夹。
    /// </summary>
    public class UpdateXml
    {
        /// <summary>
        /// 保存升级通知到 data\update.db,比较版本
        /// </summary>
        /// <returns>服务器版本较新返回 1,否则 0;通知无法解析返回 -1</returns>
        public static int CompareVersion(string path, string data, string version)
        {
            try
            {
                XmlDocument XD = new XmlDocument();
                XD.XmlResolver = null;
                XD.LoadXml(data);
                //检测程序数据文件夹
                if (!Directory.Exists(path + @"data"))
                {
                    Directory.CreateDirectory(path + @"data");
                }
                XD.Save(path + @"data\update.db");
                Version server = new Version(XD.SelectSingleNode("/body/version").InnerText);
                return server > new Version(version) ? 1 : 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// 升级通知里列出的文件
        /// </summary>
        public static List<string> GetUpdateList(string data)
        {
            XmlDocument XD = new XmlDocument();
            XD.XmlResolver = null;
            XD.LoadXml(data);
            List<string> list = new List<string>();
            foreach (XmlNode file in XD.SelectNodes("/body/file"))
            {
                list.Add(file.InnerText);
            }
            return list;
        }

        /// <summary>
        /// 最近一次升级通知列出的文件是否都已下载到 update 文件夹
        /// </summary>
        public static bool Over(string path)
        {
            if (!File.Exists(path + @"data\update.db"))
            {
                return false;
            }
            XmlDocument XD = new XmlDocument();
            XD.Load(path + @"data\update.db");
            foreach (string file in GetUpdateList(XD.OuterXml))
            {
                if (!File.Exists(path + @"update\" + file))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
