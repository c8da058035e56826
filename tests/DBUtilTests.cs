using System;
using System.IO;
using System.Linq;
using System.Xml;
using Common;
using DBUtil;
using Xunit;

namespace Tests
{
    public class DBUtilTests
    {
        // A fresh program folder, ending with a separator like Program.path.
        private static string NewPath()
        {
            string p = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(p);
            return p;
        }

        private static int Add(string p, string name, bool folder, int parent, bool current)
        {
            Video v = new Video();
            v.Name = name;
            v.Path = "/v/" + name;
            v.ChildNode = folder;
            v.RootNode = parent == 0;
            v.ParentID = parent;
            v.DoubleClick = current;
            v.Play = current;
            return VideXml.Insert(p, v);
        }

        [Fact]
        public void PlaylistRules()
        {
            string p = NewPath();
            Assert.Equal(1, Add(p, "a.mp4", false, 0, true));
            int folder = Add(p, "dir", true, 0, false);
            int child1 = Add(p, "c1.mp4", false, folder, false);
            Add(p, "c2.mp4", false, folder, false);
            int b = Add(p, "b.mp4", false, 0, true);

            // Inserting a current entry clears the old one.
            Assert.Equal(new[] { b }, VideXml.GetVideoList(p).Where(v => v.DoubleClick).Select(v => v.ID));

            // Next and back step over the folder entry.
            VideXml.Modify(p, "a.mp4");
            Assert.Equal(child1, VideXml.GetMediaByNext(p).ID);
            Assert.Equal(1, VideXml.GetMediaByBack(p).ID);
            for (int i = 0; i < 20; i++)
            {
                Assert.NotEqual(folder, VideXml.GetVideoByRandom(p).ID);
            }

            // Deleting the folder takes its children.
            Assert.True(VideXml.Delete(p, folder));
            Assert.Equal(new[] { 1, b }, VideXml.GetVideoList(p).Select(v => v.ID));

            // An ID that is not in the list (a name lookup that found nothing) keeps the list.
            Assert.Equal(0, VideXml.Modify(p, new Video { ID = 0, DoubleClick = true }));
            Assert.Equal(new[] { 1, b }, VideXml.GetVideoList(p).Select(v => v.ID));
        }

        [Fact]
        public void SettingsDefaultsAndChanges()
        {
            string p = NewPath();
            Assert.False(SysXml.Mode(p));
            Assert.Equal("2", SysXml.httpType(p));
            Assert.True(SysXml.Mute(p));
            Assert.Equal(1, SysXml.Pattern(p));
            Assert.Equal(0, SysXml.GetVout(SysXml.Vout(p)));
            Assert.Equal(Path.Combine(p + "title", "a.srt"), SysXml.Text(p, "/v/a.jc"));

            SysXml.setSocketType(p, "1");
            Assert.False(SysXml.SetMute(p));
            SysXml.SetVout(p, SysXml.GetVout(3));
            SysXml.SysSetting(p);
            Assert.True(SysXml.Mode(p) && SysXml.getMode(p));
            Assert.Equal("2", SysXml.httpType(p));
            Assert.False(SysXml.Mute(p));
            Assert.Equal(3, SysXml.GetVout(SysXml.Vout(p)));
        }

        [Fact]
        public void UserFileReadsLikeGetAccount()
        {
            string p = NewPath();
            UserXml.Insert(p, new User("张三", "pw", true, false));
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(LibHelper.ReadXML(p + "data\\user.db"));
            Assert.Equal("张三", doc.SelectSingleNode(@"/body/user").SelectSingleNode("account").InnerText);
            User user = UserXml.GetUser(p);
            Assert.True(user.Auto);
            Assert.Equal("pw", user.PassWord);
        }

        [Fact]
        public void ViewAddsPlayedTime()
        {
            string p = NewPath();
            ViewXml.Insert(p, "key", "1.2.3.4", "张三");
            ViewXml.Update(p, "03:25/10:00");
            XmlDocument doc = new XmlDocument();
            doc.Load(p + "upload\\data\\view1601.db");
            DateTime begin = Convert.ToDateTime(doc.SelectSingleNode("/body/view/begin").InnerText);
            DateTime end = Convert.ToDateTime(doc.SelectSingleNode("/body/view/end").InnerText);
            Assert.Equal(new TimeSpan(0, 3, 25), end - begin);

            // A time text that does not parse, or a file that cannot be opened now, keeps the records.
            ViewXml.Update(p, "03");
            using (new FileStream(p + "upload\\data\\view1601.db", FileMode.Open, FileAccess.Read, FileShare.None))
            {
                ViewXml.Insert(p, "key2", "1.2.3.4", "张三");
            }
            doc.Load(p + "upload\\data\\view1601.db");
            Assert.Equal(end, Convert.ToDateTime(doc.SelectSingleNode("/body/view/end").InnerText));
        }

        [Fact]
        public void NewsInsertAndRead()
        {
            string p = NewPath();
            foreach (string comment in new[] { "一", "二" })
            {
                News n = new News();
                n.Account = "admin";
                n.Type = "1";
                n.Comment = comment;
                n.CreateDate = "2020-01-01";
                Assert.Equal(1, NewsXml.Insert(p, n));
            }
            Assert.Equal(new[] { "一", "二" }, NewsXml.GetNewsList(p).Select(n => n.Comment));

            // A record missing an element is read as far as it goes; the others and the file stay.
            XmlDocument doc = new XmlDocument();
            doc.Load(p + "data\\info.db");
            XmlNode type = doc.SelectSingleNode("/body/news/Type");
            type.ParentNode.RemoveChild(type);
            doc.Save(p + "data\\info.db");
            Assert.Equal(new[] { "一", "二" }, NewsXml.GetNewsList(p).Select(n => n.Comment));
        }
    }
}
