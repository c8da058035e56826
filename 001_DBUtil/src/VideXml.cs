/*
 * Stores a playlist of media records in the XML file data\video.db under a given directory, and
 * reads, adds, changes, deletes and navigates them. Every public method opens the file afresh,
 * works on the parsed document and saves it back when it changes something, so the file is the
 * only state the methods share. Each media element holds ID, Name, Path, ChildNode, RootNode,
 * ParentID, DoubleClick, Play and FolderMax as text. A DoubleClick of true marks the current item:
 * Insert, both Modify overloads, GetMediaByBack and GetMediaByNext move that mark and set Play to
 * true on the item they unmark, while GetMediaByNow reads it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace DBUtil
{
    /// <summary>
    /// Every public method takes the program directory, which must end with a path separator
    /// because data\video.db is appended to it by plain concatenation, for example C:\app\ gives
    /// C:\app\data\video.db.
    /// </summary>
    public class VideXml
    {
        /// <summary>
        /// 获取视频目录列表
        /// </summary>
        /// <param name="path">程序目录</param>
        /// <returns></returns>
        public static List<Video> GetVideoList(string path)
        {
            //检测程序数据文件夹
            if (!Directory.Exists(path + @"data"))
            {
                // Creating the folder first lets a later Save write video.db without a
                // missing-directory error.
                Directory.CreateDirectory(path + @"data");
            }
            path += @"data\video.db";
            //创建泛型集合
            List<Video> VideoList = new List<Video>();
            // A missing file gives an empty list, not an error.
            if (File.Exists(path))
            {
                try
                {
                    //创建新文件对象
                    XmlDocument XD = new XmlDocument();
                    //导入XML文件
                    XD.Load(path);
                    XmlNode root = XD.DocumentElement;
                    // Each child of the root is read as one media record; a child that lacks any
                    // of these elements makes SelectSingleNode return null, and the catch below
                    // runs.
                    foreach (XmlNode incNode in root.ChildNodes)
                    {
                        String ID = incNode.SelectSingleNode("ID").InnerText;
                        String Name = incNode.SelectSingleNode("Name").InnerText;
                        String Path = incNode.SelectSingleNode("Path").InnerText;
                        String ChildNode = incNode.SelectSingleNode("ChildNode").InnerText;
                        String RootNode = incNode.SelectSingleNode("RootNode").InnerText;
                        String ParentID = incNode.SelectSingleNode("ParentID").InnerText;
                        String DoubleClick = incNode.SelectSingleNode("DoubleClick").InnerText;
                        String Play = incNode.SelectSingleNode("Play").InnerText;
                        String FolderMax = incNode.SelectSingleNode("FolderMax").InnerText;

                        //创建视频实体
                        Video video = new Video();
                        // Convert.ToBoolean accepts True and False in any letter case, which
                        // matches the True and False text that Insert writes from bool values.
                        video.ID = Convert.ToInt32(ID);
                        video.Name = Name;
                        video.Path = Path;
                        video.ChildNode = Convert.ToBoolean(ChildNode);
                        video.RootNode = Convert.ToBoolean(RootNode);
                        // An empty ParentID text leaves the entity's default ParentID instead of
                        // failing to parse.
                        if (ParentID != "")
                        {
                            video.ParentID = Convert.ToInt32(ParentID);
                        }
                        video.DoubleClick = Convert.ToBoolean(DoubleClick);
                        video.Play = Convert.ToBoolean(Play);
                        //加入列表
                        VideoList.Add(video);
                    }
                }
                catch (Exception)
                {
                    // Any failure deletes the file and returns the records read before it, so the
                    // list may be partial and the next Insert starts a new file at ID 1.
                    File.Delete(path);
                    return VideoList;
                }
            }
            return VideoList;
        }

        /// <summary>
        /// 添加一个视频目录节点
        /// </summary>
        /// <param name="path">程序目录</param>
        /// <param name="video">视频实体</param>
        /// <returns>操作信息</returns>
        public static int Insert(string path,Video video)
        {
            //检测程序数据文件夹
            if (!Directory.Exists(path + @"data"))
            {
                Directory.CreateDirectory(path + @"data");
            }
            path += @"data\video.db";
            //文件是否存在
            if (File.Exists(path))
            {
                try
                {
                    //创建新文件对象
                    XmlDocument XD = new XmlDocument();
                    //导入XML文件
                    XD.Load(path);
                    //修改节目的双击
                    XmlNode root = XD.DocumentElement;
                    // When the new record is to be current, every record now marked is unmarked
                    // and flagged as played, so only the new record carries the mark; otherwise
                    // existing marks stay.
                    foreach (XmlNode incNode in root.ChildNodes)
                    {
                        if (Convert.ToBoolean(incNode.SelectSingleNode("DoubleClick").InnerText) && video.DoubleClick)
                        {
                            incNode.SelectSingleNode("DoubleClick").InnerText = "false";
                            incNode.SelectSingleNode("Play").InnerText = "true";
                        }
                    }
                    //查询节目的排序
                    int mediaCount = XD.GetElementsByTagName("ID").Count;
                    int number = 0;
                    // The new ID is one more than the last ID element in document order, not the
                    // largest one: IDs 1, 2, 5 give 6, and after record 3 is deleted from 1, 2, 3
                    // the next insert gets 3 again.
                    if (mediaCount != 0)
                    {
                        XmlNodeList mediaOrderList = XD.GetElementsByTagName("ID");
                        XmlNode mediaOrderNode = mediaOrderList[mediaCount - 1];
                        // ChildNodes[0] is the text node inside the ID element, whose text is the
                        // stored number.
                        number = Convert.ToInt32(mediaOrderNode.ChildNodes[0].InnerText) + 1;
                    }
                    else
                    {
                        number = 1;
                    }
                    //选择节点
                    XmlNode body = XD.SelectSingleNode("body");
                    //创建节点
                    XmlElement xmlMedia = XD.CreateElement("media");
                    // Bool fields go through string concatenation and become True or False; a null
                    // Name or Path is stored as empty text.
                    xmlMedia.AppendChild(XD.CreateElement("ID")).InnerText = number + "";
                    xmlMedia.AppendChild(XD.CreateElement("Name")).InnerText = video.Name ?? "";
                    xmlMedia.AppendChild(XD.CreateElement("Path")).InnerText = video.Path ?? "";
                    xmlMedia.AppendChild(XD.CreateElement("ChildNode")).InnerText = video.ChildNode + "";
                    xmlMedia.AppendChild(XD.CreateElement("RootNode")).InnerText = video.RootNode + "";
                    xmlMedia.AppendChild(XD.CreateElement("ParentID")).InnerText = video.ParentID + "";
                    xmlMedia.AppendChild(XD.CreateElement("DoubleClick")).InnerText = video.DoubleClick + "";
                    xmlMedia.AppendChild(XD.CreateElement("Play")).InnerText = video.Play + "";
                    xmlMedia.AppendChild(XD.CreateElement("FolderMax")).InnerText = video.FolderMax + "";
                    //插入节目
                    body.AppendChild(xmlMedia);
                    //保存XML
                    XD.Save(path);
                    // Returns the ID just assigned, while every failure path below returns 0.
                    return number;
                }
                catch (Exception)
                {
                    // A load, parse or save failure deletes the whole playlist.
                    File.Delete(path);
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
                XmlElement xmlMedia = XD.CreateElement("media");
                // A new file always starts numbering at 1.
                xmlMedia.AppendChild(XD.CreateElement("ID")).InnerText = 1 + "";
                xmlMedia.AppendChild(XD.CreateElement("Name")).InnerText = video.Name ?? "";
                xmlMedia.AppendChild(XD.CreateElement("Path")).InnerText = video.Path ?? "";
                xmlMedia.AppendChild(XD.CreateElement("ChildNode")).InnerText = video.ChildNode + "";
                xmlMedia.AppendChild(XD.CreateElement("RootNode")).InnerText = video.RootNode + "";
                xmlMedia.AppendChild(XD.CreateElement("ParentID")).InnerText = video.ParentID + "";
                xmlMedia.AppendChild(XD.CreateElement("DoubleClick")).InnerText = video.DoubleClick + "";
                xmlMedia.AppendChild(XD.CreateElement("Play")).InnerText = video.Play + "";
                xmlMedia.AppendChild(XD.CreateElement("FolderMax")).InnerText = video.FolderMax + "";
                //插入节目
                body.AppendChild(xmlMedia);
                //保存XML
                XD.Save(path);
                return 1;
            }
        }

        /// <summary>
        /// 修改视频目录节点
        /// </summary>
        /// <param name="path">程序目录</param>
        /// <param name="video">视频实体</param>
        /// <returns>操作信息</returns>
        public static int Modify(string path,Video video)
        {
            //检测程序数据文件夹
            if (!Directory.Exists(path + @"data"))
            {
                Directory.CreateDirectory(path + @"data");
            }
            path += @"data\video.db";
            //文件是否存在
            if (File.Exists(path))
            {
                try
                {
                    //创建新文件对象
                    XmlDocument XD = new XmlDocument();
                    //导入XML文件
                    XD.Load(path);
                    //修改节目的双击
                    XmlNode root = XD.DocumentElement;
                    // The current mark is cleared only when this record is to become current, and
                    // the clearing is written only if the ID is then found.
                    foreach (XmlNode incNode in root.ChildNodes)
                    {
                        if (Convert.ToBoolean(incNode.SelectSingleNode("DoubleClick").InnerText) && video.DoubleClick)
                        {
                            incNode.SelectSingleNode("DoubleClick").InnerText = "false";
                            incNode.SelectSingleNode("Play").InnerText = "true";
                        }
                    }
                    //选择节点
                    XmlNode body = XD.SelectSingleNode("body");
                    //选择修改的节点
                    XmlElement media = (XmlElement)body.SelectSingleNode("/body/media[ID='" + video.ID + "']");
                    // An ID that is not in the list changes nothing and keeps the file.
                    if (media == null)
                    {
                        return 0;
                    }
                    // Only DoubleClick is changed, and the entity's other fields are ignored;
                    // passing DoubleClick false just unmarks this record.
                    media.SelectSingleNode("DoubleClick").InnerText = video.DoubleClick+"";
                    //保存XML
                    XD.Save(path);
                    // Success returns the given ID; the failure paths return 0.
                    return video.ID;
                }
                catch (Exception) 
                {
                    // Any failure here, such as an unparsable DoubleClick, deletes the whole
                    // playlist.
                    File.Delete(path);
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 修改视频目录节点
        /// </summary>
        /// <param name="path">程序目录</param>
        /// <param name="name">名称</param>
        /// <returns>操作信息</returns>
        public static bool Modify(string path, string name)
        {
            //检测程序数据文件夹
            if (!Directory.Exists(path + @"data"))
            {
                Directory.CreateDirectory(path + @"data");
            }
            path += @"data\video.db";
            //文件是否存在
            if (File.Exists(path))
            {
                try
                {
                    //创建新文件对象
                    XmlDocument XD = new XmlDocument();
                    //导入XML文件
                    XD.Load(path);
                    //修改节目的双击
                    XmlNode root = XD.DocumentElement;
                    // Unlike the other overload, every mark is cleared unconditionally, so after
                    // the save only the named record, if any, is current.
                    foreach (XmlNode incNode in root.ChildNodes)
                    {
                        if (Convert.ToBoolean(incNode.SelectSingleNode("DoubleClick").InnerText))
                        {
                            incNode.SelectSingleNode("DoubleClick").InnerText = "false";
                            incNode.SelectSingleNode("Play").InnerText = "true";
                        }
                    }
                    //选择节点
                    XmlNode body = XD.SelectSingleNode("body");
                    //选择修改的节点
                    XmlElement media = FindMediaByName(body, name);
                    // An unknown name still saves the cleared marks and returns true, which leaves
                    // no current record, and GetMediaByNow then returns a default entity.
                    if (media != null)
                    {
                        media.SelectSingleNode("DoubleClick").InnerText = "true";
                    }
                    //保存XML
                    XD.Save(path);
                    return true;
                }
                catch (Exception)
                {
                    // Any failure deletes the whole playlist.
                    File.Delete(path);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除播放列表
        /// </summary>
        /// <param name="path">程序目录</param>
        /// <returns>操作信息</returns>
        public static bool Delete(string path)
        {
            //检测程序数据文件夹
            if (!Directory.Exists(path + @"data"))
            {
                Directory.CreateDirectory(path + @"data");
            }
            path += @"data\video.db";
            // Removes the whole playlist; the result is true whether or not a file existed.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            return true;
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        /// <param name="path">程序目录</param>
        /// <param name="id">栏目节点ID</param>
        /// <returns>操作信息</returns>
        public static bool Delete(string path, int id)
        {
            //检测程序数据文件夹
            if (!Directory.Exists(path + @"data"))
            {
                Directory.CreateDirectory(path + @"data");
            }
            path += @"data\video.db";
            //文件是否存在
            if (File.Exists(path))
            {
                try
                {
                    //创建新文件对象
                    XmlDocument XD = new XmlDocument();
                    //导入XML文件
                    XD.Load(path);
                    //找到列表
                    XmlNode root = XD.DocumentElement;
                    //宣告临时集合
                    List<XmlNode> deleteList = new List<XmlNode>();
                    //遍历列表
                    foreach (XmlNode incNode in root.ChildNodes)
                    {
                        //查询ID和ParentID
                        int ID = Convert.ToInt32(incNode.SelectSingleNode("ID").InnerText);
                        // Both values must parse as integers. A record is taken when it is the
                        // given one or a direct child of it.
                        int ParentID = Convert.ToInt32(incNode.SelectSingleNode("ParentID").InnerText);
                        //判断是否
                        if (ID == id || ParentID == id)
                        {
                            // Only one level is removed. For example, with id 1, record 1 and
                            // record 4 (ParentID 1) go, but record 7 (ParentID 4) stays.
                            deleteList.Add(incNode);
                        }
                    }
                    //删除这些节点,注意:删除节点后节点列表就会变动
                    for (int i = 0; i < deleteList.Count; i++)
                    {
                        root.RemoveChild(deleteList[i]);
                    }
                    //保存XML
                    XD.Save(path);
                    // An id that matches nothing still saves the unchanged file and returns true.
                    return true;
                }
                catch (Exception)
                {
                    // Any failure, including an unparsable ID or ParentID, deletes the whole
                    // playlist.
                    File.Delete(path);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 通过ID查找节目
        /// </summary>
        /// <param name="path">程序目录</param>
        /// <param name="id">节目ID</param>
        /// <returns>实体</returns>
        public static Video GetMediaById(string path, int id)
        {
            //检测程序数据文件夹
            if (!Directory.Exists(path + @"data"))
            {
                Directory.CreateDirectory(path + @"data");
            }
            // This lookup has no catch, so a load failure reaches the caller and the file is kept.
            path += @"data\video.db";
            //宣告变量
            Video video = new Video();
            //文件是否存在
            if (File.Exists(path))
            {
                //创建新文件对象
                XmlDocument XD = new XmlDocument();
                //导入XML文件
                XD.Load(path);
                //选择节点
                XmlNode body = XD.SelectSingleNode("body");
                //选择查找的节点
                XmlNode media = body.SelectSingleNode("/body/media[ID='" + id + "']");
                // The XPath compares ID text, so the first media element whose ID text equals id
                // is taken. Only ID, Name and Path are filled; with no match or no file, the
                // entity keeps default values.
                if (media != null)
                {
                    video.ID = Convert.ToInt32(media.SelectSingleNode("ID").InnerText);
                    video.Name = media.SelectSingleNode("Name").InnerText;
                    video.Path = media.SelectSingleNode("Path").InnerText;
                    return video;
                }
            }
            return video;
        }
        /// <summary>
        /// 获取前一个节目
        /// </summary>
        /// <param name="path">程序目录</param>
        /// <returns>实体</returns>
        public static Video GetMediaByBack(string path)
        {
            //检测程序数据文件夹
            if (!Directory.Exists(path + @"data"))
            {
                Directory.CreateDirectory(path + @"data");
            }
            path += @"data\video.db";
            //宣告变量
            Video video = new Video();
            //文件是否存在
            if (File.Exists(path))
            {
                //创建新文件对象
                XmlDocument XD = new XmlDocument();
                //导入XML文件
                XD.Load(path);
                //从最后一个位置向前查找
                XmlNode root = XD.DocumentElement;
                //设定播放节目ID
                int currentId = 0;
                // searching stays true until an earlier record is chosen. It stops later matches
                // from overriding the first one and decides whether to save.
                bool searching = true;
                // The walk runs from the last child to the first. It reaches the marked record and
                // sets currentId, and then the first earlier record with a smaller ID that is not
                // a child node becomes the new mark. Example: IDs 1, 2 (child), 3 (marked) give ID
                // 1.
                for (int i = root.ChildNodes.Count - 1; i >= 0; i--)
                {
                    int ID = Convert.ToInt32(root.ChildNodes[i].SelectSingleNode("ID").InnerText);
                    bool doubleClick = Convert.ToBoolean(root.ChildNodes[i].SelectSingleNode("DoubleClick").InnerText);
                    bool childNode = Convert.ToBoolean(root.ChildNodes[i].SelectSingleNode("ChildNode").InnerText);
                    if (doubleClick)
                    {
                        currentId = ID;
                        root.ChildNodes[i].SelectSingleNode("DoubleClick").InnerText = "false";
                        root.ChildNodes[i].SelectSingleNode("Play").InnerText = "true";
                    }
                    // The currentId != 0 check keeps records that follow the mark in document
                    // order, and are visited before it, from being chosen.
                    if (currentId > ID && currentId != 0 && !childNode)
                    {
                        if (searching)
                        {
                            root.ChildNodes[i].SelectSingleNode("DoubleClick").InnerText = "true";
                            video.ID = ID;
                            video.Path = root.ChildNodes[i].SelectSingleNode("Path").InnerText;
                            searching = false;
                        }
                    }
                }
                //保存XML
                if (!searching)
                {
                    // The save happens only when a new mark was set, so at the first record the
                    // cleared mark is not written and the current item stays as it was.
                    XD.Save(path);
                }
            }
            // Only ID and Path are set on a hit; otherwise the entity keeps default values.
            return video;
        }

        /// <summary>
        /// 获取当前节目
        /// </summary>
        /// <param name="path">程序目录</param>
        /// <returns>实体</returns>
        public static Video GetMediaByNow(string path)
        {
            //检测程序数据文件夹
            if (!Directory.Exists(path + @"data"))
            {
                Directory.CreateDirectory(path + @"data");
            }
            path += @"data\video.db";
            //宣告变量
            Video video = new Video();
            //文件是否存在
            if (File.Exists(path))
            {
                //创建新文件对象
                XmlDocument XD = new XmlDocument();
                //导入XML文件
                XD.Load(path);
                //遍历媒体列表
                XmlNode root = XD.DocumentElement;
                // The loop does not stop at a match, so with several marks the last one in
                // document order wins; with none, a default entity comes back. Only ID and Path
                // are filled, and nothing is saved.
                foreach (XmlNode incNode in root.ChildNodes)
                {
                    String ID = incNode.SelectSingleNode("ID").InnerText;
                    Boolean doubleClick = Convert.ToBoolean(incNode.SelectSingleNode("DoubleClick").InnerText);
                    if (doubleClick)
                    {
                        video.ID=Convert.ToInt32(ID);
                        video.Path = incNode.SelectSingleNode("Path").InnerText;
                    }
                }
            }
            return video;
        }


        /// <summary>
        /// 获取下一个节目
        /// </summary>
        /// <param name="path">程序目录</param>
        /// <returns>实体</returns>
        public static Video GetMediaByNext(string path)
        {
            //检测程序数据文件夹
            if (!Directory.Exists(path + @"data"))
            {
                Directory.CreateDirectory(path + @"data");
            }
            path += @"data\video.db";
            //宣告变量
            Video video = new Video();
            //文件是否存在
            if (File.Exists(path))
            {
                //创建新文件对象
                XmlDocument XD = new XmlDocument();
                //导入XML文件
                XD.Load(path);
                //遍历媒体列表
                XmlNode root = XD.DocumentElement;
                //设定播放节目ID
                int currentId = 0;
                bool searching = true;
                // Works like GetMediaByBack walking forward: records before the mark are skipped
                // while currentId is 0, and the first later record with a larger ID that is not a
                // child node gets the mark. Example: IDs 1 (marked), 2 (child), 3 give ID 3, and
                // record 1 is flagged as played.
                foreach (XmlNode incNode in root.ChildNodes)
                {
                    int ID = Convert.ToInt32(incNode.SelectSingleNode("ID").InnerText);
                    bool doubleClick = Convert.ToBoolean(incNode.SelectSingleNode("DoubleClick").InnerText);
                    bool childNode = Convert.ToBoolean(incNode.SelectSingleNode("ChildNode").InnerText);
                    if (doubleClick)
                    {
                        currentId = ID;
                        incNode.SelectSingleNode("DoubleClick").InnerText = "false";
                        incNode.SelectSingleNode("Play").InnerText = "true";
                    }
                    if (currentId < ID && currentId!=0 && !childNode)
                    {
                        if (searching)
                        {
                            incNode.SelectSingleNode("DoubleClick").InnerText = "true";
                            video.ID = ID;
                            video.Path = incNode.SelectSingleNode("Path").InnerText;
                            searching = false;
                        }
                    }
                }
                //保存XML
                if (!searching)
                {
                    // At the last record nothing is chosen, so the cleared mark is not saved and
                    // the current item stays.
                    XD.Save(path);
                }
            }
            return video;
        }

        /// <summary>
        /// 通过名称查找节目
        /// </summary>
        /// <param name="path">程序目录</param>
        /// <param name="name">节目名称</param>
        /// <returns>实体</returns>
        public static Video GetMediaByName(string path, string name)
        {
            //检测程序数据文件夹
            if (!Directory.Exists(path + @"data"))
            {
                Directory.CreateDirectory(path + @"data");
            }
            path += @"data\video.db";
            //宣告变量
            Video video = new Video();
            //文件是否存在
            if (File.Exists(path))
            {
                //创建新文件对象
                XmlDocument XD = new XmlDocument();
                //导入XML文件
                XD.Load(path);
                //选择节点
                XmlNode body = XD.SelectSingleNode("body");
                //选择查找的节点
                XmlNode media = FindMediaByName(body, name);
                // FindMediaByName returns the first media element whose Name equals name exactly;
                // only ID, Name and Path are copied.
                if (media != null)
                {
                    video.ID = Convert.ToInt32(media.SelectSingleNode("ID").InnerText);
                    video.Name = media.SelectSingleNode("Name").InnerText;
                    video.Path = media.SelectSingleNode("Path").InnerText;
                    return video;
                }
            }
            return video;
        }

        /// <summary>
        /// 获取随机节目
        /// </summary>
        /// <param name="path">程序目录</param>
        public static Video GetVideoByRandom(string path)
        {
            //检测程序数据文件夹
            if (!Directory.Exists(path + @"data"))
            {
                Directory.CreateDirectory(path + @"data");
            }
            path += @"data\video.db";
            //宣告变量
            Video video = new Video();
            //文件是否存在
            if (File.Exists(path))
            {
                //收集非子节点的节目ID
                List<int> RandomVideo = new List<int>();
                //创建新文件对象
                XmlDocument XD = new XmlDocument();
                //导入XML文件
                XD.Load(path);
                //遍历媒体列表
                XmlNode root = XD.DocumentElement;
                foreach (XmlNode incNode in root.ChildNodes)
                {
                    String ChildNode = incNode.SelectSingleNode("ChildNode").InnerText;
                    // The text is compared literally: the False that Insert writes and a lowercase
                    // false both count, and other spellings are left out of the draw.
                    if (ChildNode == "false" || ChildNode == "False")
                    {
                        int ID = Convert.ToInt32(incNode.SelectSingleNode("ID").InnerText);
                        RandomVideo.Add(ID);
                    }
                }
                // With no candidates there is nothing to pick, and the default entity is returned.
                if (RandomVideo.Count == 0)
                {
                    return video;
                }
                Random random = new Random();
                // Random.Next excludes its upper bound, so with 3 candidates the index is 0, 1 or
                // 2.
                int randomNumber = random.Next(0, RandomVideo.Count);

                //选择节点
                XmlNode media = XD.SelectSingleNode("/body/media[ID='" + RandomVideo[randomNumber] + "']");
                // The pick is looked up again by ID; with duplicate IDs the first matching element
                // in the document is used.
                video.ID = Convert.ToInt32(media.SelectSingleNode("ID").InnerText);
                video.Name = media.SelectSingleNode("Name").InnerText;
                video.Path = media.SelectSingleNode("Path").InnerText;
                return video;
            }
            return video;
        }

        /// <summary>
        /// 获取节点个数
        /// </summary>
        /// <returns>节点个数</returns>
        public static int getNodeNum(string path)
        {
            //检测程序数据文件夹
            if (!Directory.Exists(path + @"data"))
            {
                Directory.CreateDirectory(path + @"data");
            }
            path += @"data\video.db";
            //文件是否存在
            if (File.Exists(path))
            {
                //创建新文件对象
                XmlDataDocument XD = new XmlDataDocument();
                //导入XML文件
                XD.Load(path);
                //选择播放节点
                XmlNode root = XD.DocumentElement;
                // Counts every child node of the root, whatever its name, so the result equals the
                // record count only when the root holds nothing but media elements.
                return root.ChildNodes.Count;
            }
            return 0;
        }

        /// <summary>
        /// 判断该同名文件是否已经存在
        /// </summary>
        /// <param name="path">程序目录</param>
        /// <param name="name">名称</param>
        /// <returns>不存在返回true,已经存在返回false</returns>
        public static bool IsNewName(string path,string name)
        {
            //检测程序数据文件夹
            if (!Directory.Exists(path + @"data"))
            {
                Directory.CreateDirectory(path + @"data");
            }
            path += @"data\video.db";
            //文件是否存在
            if (File.Exists(path))
            {
                //创建新文件对象
                XmlDocument XD = new XmlDocument();
                //导入XML文件
                XD.Load(path);
                XmlNode root = XD.DocumentElement;
                // The match is exact and case-sensitive, and a missing file counts as a new name.
                foreach (XmlNode incNode in root.ChildNodes)
                {
                    string Name = incNode.SelectSingleNode("Name").InnerText;
                    if (Name == name)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 按名称查找媒体节点
        /// </summary>
        /// <param name="body">根节点</param>
        /// <param name="name">名称</param>
        /// <returns>找到的节点,没有返回null</returns>
        private static XmlElement FindMediaByName(XmlNode body, string name)
        {
            foreach (XmlNode incNode in body.ChildNodes)
            {
                XmlNode nameNode = incNode.SelectSingleNode("Name");
                // Only media elements with a Name child qualify. A null name is compared as empty
                // text, so it matches a record that Insert stored with a null Name.
                if (incNode.Name == "media" && nameNode != null && nameNode.InnerText == (name ?? ""))
                {
                    return incNode as XmlElement;
                }
            }
            // null means nothing matched: the Modify overload then saves with no mark, and
            // GetMediaByName returns a default entity.
            return null;
        }
    }
}
