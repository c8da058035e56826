using System;
using System.Collections.Generic;
using System.Xml;

namespace DBUtil.Xml
{
    /// <summary>
    /// 弹出消息列表,形如
    /// &lt;jcxml&gt;&lt;output&gt;&lt;item&gt;&lt;title/&gt;&lt;news/&gt;&lt;newsurl/&gt;&lt;/item&gt;...&lt;/output&gt;&lt;/jcxml&gt;。
    /// 读不出时返回 null。
    /// </summary>
    public class popNewsXML
    {
        /// <summary>
        /// 读取 socket 下载的 download\popNewinfo.db
        /// </summary>
        public static List<popNews> GetNewsList(string path)
        {
            try
            {
                XmlDocument XD = new XmlDocument();
                XD.XmlResolver = null;
                XD.Load(path + @"download\popNewinfo.db");
                return Read(XD);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 读取 HTTP 返回的消息列表
        /// </summary>
        public static List<popNews> GetNewsListFromXml(string xml)
        {
            try
            {
                XmlDocument XD = new XmlDocument();
                XD.XmlResolver = null;
                XD.LoadXml(xml);
                return Read(XD);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static List<popNews> Read(XmlDocument XD)
        {
            List<popNews> list = new List<popNews>();
            foreach (XmlNode item in XD.SelectNodes("/jcxml/output/item"))
            {
                popNews news = new popNews();
                news.Title = item.SelectSingleNode("title").InnerText;
                news.News = item.SelectSingleNode("news").InnerText;
                news.NewsUrl = item.SelectSingleNode("newsurl").InnerText;
                list.Add(news);
            }
            return list;
        }
    }
}
