/*
 * Appends error records to an XML log file under the upload\data folder of a given directory, and
 * creates the folder and the file when they are missing. Each record is a log element under the
 * body root that holds a title, the error text and the current local time.
 */
using System;
using System.IO;
using System.Xml;

namespace DBUtil
{
    public class LogXml
    {
        //添加错误记录
        public static void Insert(string path,string title,string error)
        {
            //检测程序数据文件夹
            if (!Directory.Exists(path + @"upload\data"))
            {
                Directory.CreateDirectory(path + @"upload\data");
            }
            path += @"upload\data\error.db";
            //文件是否存在
            if (File.Exists(path))
            {
                try
                {
                    XmlDocument XD = new XmlDocument();
                    XD.Load(path);

                    //选择节点
                    XmlNode body = XD.SelectSingleNode("body");
                    //创建节点
                    XmlElement xmlElem = XD.CreateElement("log");
                    xmlElem.AppendChild(XD.CreateElement("title")).InnerText=title;
                    xmlElem.AppendChild(XD.CreateElement("error")).InnerText = error;
                    // The time element is named data and holds DateTime.Now in the current
                    // culture's format.
                    xmlElem.AppendChild(XD.CreateElement("data")).InnerText = DateTime.Now.ToString();
                    //插入XML节点
                    body.AppendChild(xmlElem);
                    //保存XML
                    XD.Save(path);
                }
                catch (Exception)
                {
                    // A failure while loading, appending or saving deletes the whole file, so
                    // earlier records go too and the next call starts a new file with only its own
                    // record.
                    File.Delete(path);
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
                XmlElement xmlElem = XD.CreateElement("log");
                xmlElem.AppendChild(XD.CreateElement("title")).InnerText = title;
                xmlElem.AppendChild(XD.CreateElement("error")).InnerText = error;
                xmlElem.AppendChild(XD.CreateElement("data")).InnerText = DateTime.Now.ToString();
                //插入XML节点
                body.AppendChild(xmlElem);
                //保存XML
                XD.Save(path);
            }
        }
    }
}
