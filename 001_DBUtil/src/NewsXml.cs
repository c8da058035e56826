using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace DBUtil
{
    /// <summary>
    /// Reads and appends news records in data\info.db. Each record is a news element under body
    /// with Account, Type, Comment and CreateDate.
    /// </summary>
    public class NewsXml
    {
        /// <summary>
        /// 获取所有新闻
        /// </summary>
        public static List<News> GetNewsList(string path)
        {
            //检测程序数据文件夹
            if (!Directory.Exists(path + @"data"))
            {
                Directory.CreateDirectory(path + @"data");
            }
            path += @"data\info.db";
            //创建泛型集合
            List<News> NewsList = new List<News>();
            //文件是否存在
            if (File.Exists(path))
            {
                try
                {
                    //创建新文件对象
                    XmlDocument XD = new XmlDocument();
                    //导入XML文件
                    XD.Load(path);
                    XmlNode root = XD.DocumentElement;
                    // Every child of the root is treated as a news record. An element a child
                    // lacks reads as null, and the other records are still read.
                    foreach (XmlNode incNode in root.ChildNodes)
                    {
                        String Account = incNode.SelectSingleNode("Account")?.InnerText;
                        String Type = incNode.SelectSingleNode("Type")?.InnerText;
                        String Comment = incNode.SelectSingleNode("Comment")?.InnerText;
                        String CreateDate = incNode.SelectSingleNode("CreateDate")?.InnerText;

                        //创建消息实体
                        News model = new News();
                        model.Account = Account;
                        model.Type = Type;
                        model.Comment = Comment;
                        model.CreateDate = CreateDate;

                        //加入新闻
                        NewsList.Add(model);
                    }
                }
                catch (Exception e)
                {
                    // Only a file that is no XML is deleted; one that cannot be read now (locked)
                    // is kept. The records read before the failure are still returned.
                    if (e is XmlException)
                    {
                        File.Delete(path);
                    }
                    return NewsList;
                }
            }
            return NewsList;
        }

        /// <summary>
        /// 添加一个新闻节点
        /// </summary>
        /// <param name="path">程序目录</param>
        /// <param name="news">新闻实体</param>
        /// <returns>操作信息</returns>
        public static int Insert(string path,News news)
        {
            //检测程序数据文件夹
            if (!Directory.Exists(path + @"data"))
            {
                Directory.CreateDirectory(path + @"data");
            }
            else
            {
                // When the data folder already exists, this removes info.db under download.
                // File.Delete does nothing if that file is absent.
                File.Delete(path + @"download\info.db");
            }
            path += @"data\info.db";
            //文件是否存在
            if (File.Exists(path))
            {
                // Returns 1 on success. Returns 0 when the existing file could not be loaded or
                // appended to; a file that is no XML is then deleted.
                try
                {
                    //创建新文件对象
                    XmlDocument XD = new XmlDocument();
                    //导入XML文件
                    XD.Load(path);
                    //选择节点
                    XmlNode body = XD.SelectSingleNode("body");
                    //创建节点
                    XmlElement xmlNews = XD.CreateElement("news");
                    xmlNews.AppendChild(XD.CreateElement("Account")).InnerText = news.Account;
                    xmlNews.AppendChild(XD.CreateElement("Type")).InnerText = news.Type;
                    xmlNews.AppendChild(XD.CreateElement("Comment")).InnerText = news.Comment;
                    xmlNews.AppendChild(XD.CreateElement("CreateDate")).InnerText = news.CreateDate;
                    //插入新闻
                    body.AppendChild(xmlNews);
                    //保存XML
                    XD.Save(path);
                    return 1;
                }
                catch (Exception e)
                {
                    if (e is XmlException)
                    {
                        File.Delete(path);
                    }
                    return 0;
                }
            }
            else
            {
                //创建新文件对象
                XmlDocument XD = new XmlDocument();
                //插入声明
                XD.AppendChild(XD.CreateXmlDeclaration("1.0", "utf-8", null));
                //生成节点
                XD.AppendChild(XD.CreateElement("body"));
                //选择节点
                XmlNode body = XD.SelectSingleNode("body");
                //创建节点
                XmlElement xmlNews = XD.CreateElement("news");
                xmlNews.AppendChild(XD.CreateElement("Account")).InnerText = news.Account;
                xmlNews.AppendChild(XD.CreateElement("Type")).InnerText = news.Type;
                xmlNews.AppendChild(XD.CreateElement("Comment")).InnerText = news.Comment;
                xmlNews.AppendChild(XD.CreateElement("CreateDate")).InnerText = news.CreateDate;
                //插入新闻
                body.AppendChild(xmlNews);
                //保存XML
                XD.Save(path);
                // Creating a new file is not wrapped in a try, so an error here throws to the
                // caller instead of returning 0.
                return 1;
            }
        }


        /// <summary>
        /// 解析新闻
        /// </summary>
        /// <param name="path">导入文件地址</param>
        public static News Resolve(string path)
        {
            //创建新文件对象
            XmlDocument XD = new XmlDocument();
            //导入XML文件
            XD.Load(path);
            //选择输出节点
            XmlNode output = XD.SelectSingleNode("/jcxml/output");
            //创建新闻
            News news = new News();
            // Expects a jcxml root with an output child holding loginname, type, comment and
            // createdate. A missing one throws, since nothing in this method is caught.
            news.Account = output.SelectSingleNode("loginname").InnerText;
            news.Type = output.SelectSingleNode("type").InnerText;
            news.Comment = output.SelectSingleNode("comment").InnerText;
            news.CreateDate = output.SelectSingleNode("createdate").InnerText;
            return news;
        }

    }
}
