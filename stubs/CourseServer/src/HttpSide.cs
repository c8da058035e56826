/*
 * HTTP side of the CourseServer stand-in (see Program.cs): answers the program's POSTs
 * on http://127.0.0.1:18080/ by the file name at the end of the request path, because
 * the program joins its configured base and setup.Config's full addresses
 * (http://127.0.0.1:18080/http://vi16.courses.example/AuthorVerifyNew619.ashx).
 * Replies are built the way WebNet reads them: <jcxml> around the body encrypted with
 * LibHelper and the key "843756C6", whose /jcxml/output has "true" or "false" as its
 * first attribute. The picture list goes out as plain XML, as MainFrm stores it in pic.db.
 */
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;
using Common;

namespace CourseServer
{
    class HttpSide
    {
        public const string Prefix = "http://127.0.0.1:18080/";

        private const string Key = "843756C6";

        private readonly Store store;

        private readonly HttpListener listener = new HttpListener();

        public HttpSide(Store store)
        {
            this.store = store;
            listener.Prefixes.Add(Prefix);
        }

        public void Start()
        {
            listener.Start();
            Thread thread = new Thread(Listen);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(delegate { Handle(context); });
            }
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                string raw = context.Request.RawUrl.Split('?')[0];
                string name = raw.Substring(raw.LastIndexOf('/') + 1);
                if (context.Request.HttpMethod == "GET")
                {
                    Picture(context, name);
                    return;
                }
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                string reply;
                switch (name.ToLowerInvariant())
                {
                    case "authorverifynew619.ashx":
                        reply = Login(body, context.Request.RemoteEndPoint.Address.ToString());
                        break;
                    case "getcodenew.ashx":
                        // 授权码：授权服务器，总是拒绝
                        reply = Envelope(false, "<message>授权服务不可用：这是替身服务器，不发放授权码</message>");
                        break;
                    case "getcouselistnew.ashx":
                    case "getrangecouselist.ashx":
                        // 批量授权列表：WebNet.listcode 只把空回复当作失败（任何非空回复都会写进 code.db），所以回空
                        reply = "";
                        break;
                    case "video_advertising.ashx":
                        reply = store.ReadText("pictures.xml") ?? "";
                        break;
                    case "collect-video-play-record.aspx":
                        store.Append("play-records.txt", body);
                        reply = Envelope(true, "");
                        break;
                    default:
                        reply = Envelope(false, "<message>替身服务器不提供此服务</message>");
                        break;
                }
                Console.WriteLine("[http] POST " + name + " -> " + (reply.Length == 0 ? "(empty)" : reply.Length + " chars"));
                Write(context, Encoding.UTF8.GetBytes(reply), "text/xml; charset=utf-8", 200);
            }
            catch (Exception ex)
            {
                Console.WriteLine("[http] " + ex.Message);
                try { Write(context, new byte[0], "text/plain", 500); } catch (Exception) { }
            }
        }

        /// <summary>
        /// 登录：接受 accounts.txt 中的账号，其他一律拒绝并附消息
        /// </summary>
        private string Login(string body, string ip)
        {
            string account, password;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(body);
                doc.LoadXml(LibHelper.Decryption(doc.SelectSingleNode("/jcxml").InnerText, Key));
                XmlNode input = doc.SelectSingleNode("/jcxml/input");
                account = input.SelectSingleNode("loginname").InnerText;
                password = input.SelectSingleNode("password").InnerText;
            }
            catch (Exception)
            {
                return Envelope(false, "<message>请求格式错误</message>");
            }
            Account a = store.FindAccount(account, password);
            Console.WriteLine("[http] sign-in " + account + (a != null ? " accepted" : " refused"));
            if (a == null)
            {
                return Envelope(false, "<message>用户名或密码错误</message>");
            }
            return Envelope(true,
                "<loginname>" + SecurityElement.Escape(a.ShowName) + "</loginname>"
                + "<isBulkDown>" + a.Authorize + "</isBulkDown>"
                + "<isOldmember>false</isOldmember>"
                + "<learnergrade>" + a.Grade + "</learnergrade>"
                + "<IP>" + ip + "</IP>"
                + "<viptypeExpiretime>" + SecurityElement.Escape(a.VipDate) + "</viptypeExpiretime>"
                + "<isbokdown>" + SecurityElement.Escape(a.Rights) + "</isbokdown>"
                + "<showname>" + SecurityElement.Escape(a.Text) + "</showname>"
                + "<prohibitplay>1</prohibitplay>");
        }

        private static string Envelope(bool result, string children)
        {
            string output = "<?xml version=\"1.0\" encoding=\"utf-8\" ?><jcxml version=\"1.0\"><output result=\""
                + (result ? "true" : "false") + "\">" + children + "</output></jcxml>";
            return "<?xml version=\"1.0\" encoding=\"utf-8\" ?><jcxml version=\"1.0\">" + LibHelper.Encryption(output, Key) + "</jcxml>";
        }

        /// <summary>
        /// GET：从数据文件夹送出图片文件（广告图片的地址指向这里）
        /// </summary>
        private void Picture(HttpListenerContext context, string name)
        {
            string path = store.FilePath(Path.GetFileName(Uri.UnescapeDataString(name)));
            string ext = Path.GetExtension(path).ToLowerInvariant();
            bool image = ext == ".png" || ext == ".jpg" || ext == ".gif";
            Console.WriteLine("[http] GET " + name + (image && File.Exists(path) ? "" : " -> 404"));
            if (image && File.Exists(path))
            {
                Write(context, File.ReadAllBytes(path), ext == ".jpg" ? "image/jpeg" : "image/" + ext.Substring(1), 200);
            }
            else
            {
                Write(context, new byte[0], "text/plain", 404);
            }
        }

        private static void Write(HttpListenerContext context, byte[] data, string type, int status)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = type;
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }
    }
}
