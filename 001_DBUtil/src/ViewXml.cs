using System;
using System.IO;
using System.Xml;

namespace DBUtil
{
    /// <summary>
    /// Viewing records in upload\data\view1601.db. Each view element has name, ip, key, begin and
    /// end.
    /// </summary>
    public class ViewXml
    {

        public static void Insert(string path,string key,string ip,string name)
        {
            //检测程序数据文件夹
            if (!Directory.Exists(path + @"upload\data"))
            {
                Directory.CreateDirectory(path + @"upload\data");
            }
            string file = path + @"upload\data\view1601.db";
            //文件是否存在
            if (File.Exists(file))
            {
                try
                {
                    //创建新文件对象
                    XmlDocument XD = new XmlDocument();
                    //导入XML文件
                    XD.Load(file);

                    //选择节点
                    XmlNode incNode = XD.SelectSingleNode("body");
                    //创建节点
                    XmlElement xmlElem = XD.CreateElement("view");
                    xmlElem.AppendChild(XD.CreateElement("name")).InnerText = name;
                    xmlElem.AppendChild(XD.CreateElement("ip")).InnerText = ip;
                    xmlElem.AppendChild(XD.CreateElement("key")).InnerText=key;
                    xmlElem.AppendChild(XD.CreateElement("begin")).InnerText = DateTime.Now.ToString();
                    // begin and end start equal; Update later moves end forward by the played
                    // time.
                    xmlElem.AppendChild(XD.CreateElement("end")).InnerText = DateTime.Now.ToString();
                    //插入XML节点
                    incNode.AppendChild(xmlElem);
                    //保存XML
                    XD.Save(file);
                }
                catch (Exception e) 
                {
                    // The error is logged, and a file that is no XML is deleted; one that cannot be
                    // read or written now (locked) keeps its records. LogXml writes into the same
                    // upload\data folder, which exists by this point.
                    LogXml.Insert(path,"采集数据添加",e.ToString());
                    if (e is XmlException)
                    {
                        File.Delete(file);
                    }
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
                XmlNode incNode = XD.SelectSingleNode("body");
                //创建节点
                XmlElement xmlElem = XD.CreateElement("view");
                xmlElem.AppendChild(XD.CreateElement("name")).InnerText = name;
                xmlElem.AppendChild(XD.CreateElement("ip")).InnerText = ip;
                xmlElem.AppendChild(XD.CreateElement("key")).InnerText = key;
                xmlElem.AppendChild(XD.CreateElement("begin")).InnerText = DateTime.Now.ToString();
                xmlElem.AppendChild(XD.CreateElement("end")).InnerText = DateTime.Now.ToString();
                //插入XML节点
                incNode.AppendChild(xmlElem);
                //保存XML
                XD.Save(file);
            }
        }

        /// <summary>
        /// Adds played time to the end of the newest viewing record. Nothing happens when the file
        /// is absent.
        /// </summary>
        public static void Update(string path, string end)
        {

            //检测程序数据文件夹
            if (!Directory.Exists(path + @"upload\data"))
            {
                Directory.CreateDirectory(path + @"upload\data");
            }
            string file = path + @"upload\data\view1601.db";
            //文件是否存在
            if (File.Exists(file))
            {
                try
                {
                    //创建新文件对象
                    XmlDocument XD = new XmlDocument();
                    //导入XML文件
                    XD.Load(file);
                    XmlNode root = XD.DocumentElement;
                    //查询节点个数,只修改最后一个的结束时间
                    int countNode = root.ChildNodes.Count;
                    // Only the last record is changed. An empty body gives index -1 and throws, so
                    // the catch logs the error.
                    XmlNode counrNode = root.ChildNodes[countNode-1];
                    //查询该字段的上一个时间
                    string endDT=counrNode.SelectSingleNode("end").InnerText;
                    //解析总共的时间
                    end=end.Split('/')[0];
                    // The text before the first '/' is split on ':' into minutes and seconds. For
                    // example, "03:25/10:00" adds 3 minutes 25 seconds.
                    string[] ts = end.Split(':');
                    //播放分钟
                    int Minute = Convert.ToInt32(ts[0]);
                    //播放秒
                    int Second = Convert.ToInt32(ts[1]);
                    //重新计算节目的播放时间
                    DateTime currentTime = Convert.ToDateTime(endDT).AddMinutes(Minute).AddSeconds(Second);
                    // The time is added to the stored end, not to begin, so repeated calls
                    // accumulate. Both the parse and the write use the current culture.
                    counrNode.SelectSingleNode("end").InnerText = currentTime.ToString();
                    //保存XML
                    XD.Save(file);
                }
                catch (Exception e) 
                {
                    // A bad time text or a locked file keeps the records; only a file that is no
                    // XML is deleted.
                    LogXml.Insert(path,"采集数据修改",e.ToString());
                    if (e is XmlException)
                    {
                        File.Delete(file);
                    }
                }
            }
        }

    }
}
