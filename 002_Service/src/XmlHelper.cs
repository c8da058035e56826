/*
 * Turns XML replies into model objects. OnLogin reads /body/decree and fills a User: "CA" gives
 * the full profile with State 1, and any other decree gives State 0. OnFileReceive maps decree
 * codes to a DataType for an incoming file transfer. Each code picks a folder, a target FilePath
 * and a MessageType, and creates an empty ".jcpx" file at MovePath. IsInFolder checks the resolved
 * paths before anything is created.
 */
using System;
using System.Xml;
using System.Net.Sockets;

namespace Service
{
    class XmlHelper
    {
        public static User OnLogin(string data)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external entities and DTDs referenced by the text are not fetched
            // during LoadXml.
            doc.XmlResolver = null;
            doc.LoadXml(data);
            // Malformed XML throws XmlException, a missing body, decree or child element throws
            // NullReferenceException, and non-numeric id, authorize or grade text throws
            // FormatException.
            XmlElement root = doc.SelectSingleNode("/body") as XmlElement;
            string Decree = root.SelectSingleNode("decree").InnerText;
            User user = new User();
            if (Decree == "CA")
            {
                XmlNode title = root.SelectSingleNode("title");
                user.UserID = Convert.ToInt32(title.SelectSingleNode("id").InnerText);
                user.Name = title.SelectSingleNode("name").InnerText;
                user.Account = title.SelectSingleNode("account").InnerText;
                user.Ip = title.SelectSingleNode("ip").InnerText.Split(':')[0];
                user.Authorize = Convert.ToInt32(title.SelectSingleNode("authorize").InnerText);
                user.VipDate = title.SelectSingleNode("vipdate").InnerText;
                user.PassWord = title.SelectSingleNode("password").InnerText;
                user.Grade = Convert.ToInt32(title.SelectSingleNode("grade").InnerText);
                user.Text = title.SelectSingleNode("text").InnerText;
                user.Rms = title.SelectSingleNode("rms").InnerText;
                user.State = 1;
                return user;
            }
            else if (Decree == "CB")
            {
                XmlNode title = root.SelectSingleNode("title");
                // A rejected login carries only the remark text; every other field keeps its
                // default.
                user.Remark = title.SelectSingleNode("remark").InnerText;
                user.State = 0;
                return user;
            }
            else
            {
                user.State = 0;
                return user;
            }
        }
        public static DataType OnFileReceive(string data, string path ,out bool output)
        {
            if (!System.IO.Directory.Exists(path + "update"))
            {
                System.IO.Directory.CreateDirectory(path + "update");
            }
            if (!System.IO.Directory.Exists(path + "title"))
            {
                System.IO.Directory.CreateDirectory(path + "title");
            }
            if (!System.IO.Directory.Exists(path + "download"))
            {
                System.IO.Directory.CreateDirectory(path + "download");
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(data);
            XmlElement root = doc.SelectSingleNode("/body") as XmlElement;
            string Decree = root.SelectSingleNode("decree").InnerText;
            if (Decree == "AB")
            {
                XmlNode title = root.SelectSingleNode("title");
                Int32 NumBer = Convert.ToInt32(title.SelectSingleNode("NumBer").InnerText);
                string FileName = title.SelectSingleNode("FileName").InnerText;
                // The staging name is the received FileName plus ".jcpx", and FileName comes
                // straight from the XML.
                string MovePath = path + "update\\" + FileName + ".jcpx";
                // Both paths built from FileName are checked, because FilePath also uses it here.
                // A FileName such as "..\\x" resolves outside update and is rejected.
                if (!IsInFolder(path + "update\\", MovePath) || !IsInFolder(path + "update\\", path + "update\\" + FileName))
                {
                    output = false;
                    // On rejection nothing is created, output is false and the DataType holds only
                    // defaults.
                    return new DataType();
                }
                // FileMode.Create empties an existing staging file with the same name.
                FileHelper.FileCreate(MovePath);
                DataType dataType = new DataType();
                dataType.NumBer = NumBer;
                dataType.FileName = FileName ;
                dataType.FilePath = path + "update\\" + FileName;
                dataType.MovePath = MovePath;
                // PacketCount and Hash are read after the staging file is created, so a bad
                // PacketCount throws with the empty file already on disk.
                dataType.PacketCount = Convert.ToInt32(title.SelectSingleNode("PacketCount").InnerText);
                dataType.Hash = title.SelectSingleNode("Hash").InnerText;
                dataType.MessageType = MessageType.Update;
                output = true;
                return dataType;
            }
            else if (Decree == "AD")
            {
                XmlNode title = root.SelectSingleNode("title");
                Int32 NumBer = Convert.ToInt32(title.SelectSingleNode("NumBer").InnerText);
                string FileName = title.SelectSingleNode("FileName").InnerText;
                string MovePath = path + "download\\" + FileName + ".jcpx";
                // FilePath here is the fixed download\\code.db, so only the staging path depends
                // on FileName and needs checking.
                if (!IsInFolder(path + "download\\", MovePath))
                {
                    output = false;
                    return new DataType();
                }
                FileHelper.FileCreate(MovePath);
                DataType dataType = new DataType();
                dataType.NumBer = NumBer;
                dataType.FileName = FileName;
                dataType.FilePath = path + "download\\code.db";
                dataType.MovePath = MovePath;
                dataType.PacketCount = Convert.ToInt32(title.SelectSingleNode("PacketCount").InnerText);
                dataType.Hash = title.SelectSingleNode("Hash").InnerText;
                dataType.MessageType = MessageType.BackAuthorize;
                output = true;
                return dataType;
            }
            else if (Decree == "AE")
            {
                XmlNode title = root.SelectSingleNode("title");
                Int32 NumBer = Convert.ToInt32(title.SelectSingleNode("NumBer").InnerText);
                string FileName = title.SelectSingleNode("FileName").InnerText;
                string MovePath = path + "download\\" + FileName + ".jcpx";
                if (!IsInFolder(path + "download\\", MovePath))
                {
                    output = false;
                    return new DataType();
                }
                FileHelper.FileCreate(MovePath);
                DataType dataType = new DataType();
                dataType.NumBer = NumBer;
                dataType.FileName = FileName;
                // FilePath points into a data folder, which is not among the folders created at
                // the start of this method.
                dataType.FilePath = path + "data\\code.db";
                dataType.MovePath = MovePath;
                dataType.PacketCount = Convert.ToInt32(title.SelectSingleNode("PacketCount").InnerText);
                dataType.Hash = title.SelectSingleNode("Hash").InnerText;
                dataType.MessageType =  MessageType.Authorize;
                output = true;
                return dataType;
            }
            else if (Decree == "AF")
            {
                XmlNode title = root.SelectSingleNode("title");
                Int32 NumBer = Convert.ToInt32(title.SelectSingleNode("NumBer").InnerText);
                string FileName = title.SelectSingleNode("FileName").InnerText;
                string MovePath = path + "download\\" + FileName + ".jcpx";
                // The target goes into the title folder under the received name, so that path is
                // checked as well as the staging path.
                if (!IsInFolder(path + "download\\", MovePath) || !IsInFolder(path + "title\\", path + "title\\" + FileName))
                {
                    output = false;
                    return new DataType();
                }
                FileHelper.FileCreate(MovePath);
                DataType dataType = new DataType();
                dataType.NumBer = NumBer;
                dataType.FileName = FileName;
                dataType.FilePath = path + "title\\" + FileName;
                dataType.MovePath = MovePath;
                dataType.PacketCount = Convert.ToInt32(title.SelectSingleNode("PacketCount").InnerText);
                dataType.Hash = title.SelectSingleNode("Hash").InnerText;
                dataType.MessageType = MessageType.Text;
                output = true;
                return dataType;
            }
            else if (Decree == "AG")
            {
                XmlNode title = root.SelectSingleNode("title");
                Int32 NumBer = Convert.ToInt32(title.SelectSingleNode("NumBer").InnerText);
                string FileName = title.SelectSingleNode("FileName").InnerText;
                string MovePath = path + "download\\" + FileName + ".jcpx";
                if (!IsInFolder(path + "download\\", MovePath))
                {
                    output = false;
                    return new DataType();
                }
                FileHelper.FileCreate(MovePath);
                DataType dataType = new DataType();
                dataType.NumBer = NumBer;
                dataType.FileName = FileName;
                // The target is the fixed download\\info.db; only the staging path depends on
                // FileName.
                dataType.FilePath = path + "download\\info.db";
                dataType.MovePath = MovePath;
                dataType.PacketCount = Convert.ToInt32(title.SelectSingleNode("PacketCount").InnerText);
                dataType.Hash = title.SelectSingleNode("Hash").InnerText;
                dataType.MessageType =  MessageType.News;
                output = true;
                return dataType;
            }
            else if (Decree == "PopNews")
            {
                XmlNode title = root.SelectSingleNode("title");
                Int32 NumBer = Convert.ToInt32(title.SelectSingleNode("NumBer").InnerText);
                string FileName = title.SelectSingleNode("FileName").InnerText;
                string MovePath = path + "download\\" + FileName + ".jcpx";
                if (!IsInFolder(path + "download\\", MovePath))
                {
                    output = false;
                    return new DataType();
                }
                FileHelper.FileCreate(MovePath);
                DataType dataType = new DataType();
                dataType.NumBer = NumBer;
                dataType.FileName = FileName;
                // The target is the fixed download\\popNewinfo.db; only the staging path depends
                // on FileName.
                dataType.FilePath = path + "download\\popNewinfo.db";
                dataType.MovePath = MovePath;
                dataType.PacketCount = Convert.ToInt32(title.SelectSingleNode("PacketCount").InnerText);
                dataType.Hash = title.SelectSingleNode("Hash").InnerText;
                dataType.MessageType = MessageType.popNewsInfo;
                output = true;
                return dataType;
            }
            else if (Decree == "Error")
            {
                // Error replies carry number and type directly under body, in lowercase, rather
                // than inside title.
                Int32 NumBer = Convert.ToInt32(root.SelectSingleNode("number").InnerText);
                string type = root.SelectSingleNode("type").InnerText;
                DataType dataType = new DataType();
                dataType.NumBer = NumBer;
                // The type code is mapped back to the same MessageType its transfer branch above
                // would set.
                if (type == "AB")
                {
                    dataType.MessageType = MessageType.Update;
                }
                else if (type == "AD")
                {
                    dataType.MessageType = MessageType.BackAuthorize;
                }
                else if (type == "AE")
                {
                    dataType.MessageType = MessageType.Authorize;
                }
                else if (type == "AF")
                {
                    dataType.MessageType = MessageType.Text;
                }
                else if (type == "AG")
                {
                    dataType.MessageType = MessageType.News;
                }
                else if (type == "PopNews")
                {
                    dataType.MessageType = MessageType.popNewsInfo;
                }
                else
                {
                    // An unrecognised type is reported as MessageType.Error.
                    dataType.MessageType = MessageType.Error;
                }
                // output is false, but NumBer still identifies the session the error belongs to.
                output = false;
                return dataType;
            }
            else
            {
                DataType dataType = new DataType();
                // An unrecognised decree gives NumBer 0 and the default MessageType 0, which is
                // Unknown.
                dataType.NumBer = 0;
                output = false;
                return dataType;
            }
        }
        private static bool IsInFolder(string folder, string file)
        {
            // GetFullPath resolves ".." and relative parts before the comparison. Example:
            // "C:\\app\\download\\..\\x.jcpx" becomes "C:\\app\\x.jcpx" and fails the check.
            string baseDir = System.IO.Path.GetFullPath(folder);
            if (!baseDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += System.IO.Path.DirectorySeparatorChar;
            }
            string fullPath = System.IO.Path.GetFullPath(file);
            // The comparison ignores case, and the length test rejects a path that is the folder
            // itself.
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) && fullPath.Length > baseDir.Length;
        }
    }
}
