using System;
using System.IO;
using System.Xml;
using Common;

namespace DBUtil
{
    /// <summary>
    /// 本地账户 data\user.db:/body/user 下 account、password、auto、memory,
    /// 用 LibHelper.SaveXml 加密保存(MainFrm.getAccount 直接读这个文件)。
    /// </summary>
    public class UserXml
    {
        /// <summary>
        /// 读取本地账户,没有文件时返回空账户
        /// </summary>
        public static User GetUser(string path)
        {
            path += @"data\user.db";
            User user = new User();
            if (File.Exists(path))
            {
                XmlDocument XD = new XmlDocument();
                XD.LoadXml(LibHelper.ReadXML(path));
                XmlNode node = XD.SelectSingleNode("/body/user");
                user.Account = node.SelectSingleNode("account").InnerText;
                user.PassWord = node.SelectSingleNode("password").InnerText;
                user.Auto = Convert.ToBoolean(node.SelectSingleNode("auto").InnerText);
                user.Memory = Convert.ToBoolean(node.SelectSingleNode("memory").InnerText);
            }
            return user;
        }

        /// <summary>
        /// 保存本地账户(覆盖原文件)
        /// </summary>
        public static void Insert(string path, User user)
        {
            //检测程序数据文件夹
            if (!Directory.Exists(path + @"data"))
            {
                Directory.CreateDirectory(path + @"data");
            }
            XmlDocument XD = new XmlDocument();
            XD.AppendChild(XD.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlNode xmlUser = XD.AppendChild(XD.CreateElement("body")).AppendChild(XD.CreateElement("user"));
            xmlUser.AppendChild(XD.CreateElement("account")).InnerText = user.Account ?? "";
            xmlUser.AppendChild(XD.CreateElement("password")).InnerText = user.PassWord ?? "";
            xmlUser.AppendChild(XD.CreateElement("auto")).InnerText = user.Auto + "";
            xmlUser.AppendChild(XD.CreateElement("memory")).InnerText = user.Memory + "";
            LibHelper.SaveXml(XD.OuterXml, path + @"data\user.db");
        }
    }
}
