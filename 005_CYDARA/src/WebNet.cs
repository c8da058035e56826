/*
 * Talks to a configured backend over HTTP POST for login, license-code retrieval, card activation,
 * error reporting and news popups. Most request methods build an XML input document with escaped
 * fields, encrypt it with Common.LibHelper.Encryption, wrap the ciphertext in an outer jcxml
 * envelope, and send it through getHttpInfo to getURL() plus an endpoint path. getHttpInfo picks
 * either the WebRequest transport or the MSXML XMLHTTP transport from a system setting, and the
 * WebRequest path falls back to XMLHTTP on any exception. Replies are decrypted from the first
 * child of the jcxml root, and the first attribute of the output element is the success flag.
 * Several methods read, write or delete code.db under data and codeX.db under download beneath
 * Program.path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Configuration;
using System.Data;
using DBUtil;
using Common;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Security;
using MSXML2;

namespace CYDARA
{
    /// <summary>
    /// All members are static, so nothing is cached between calls; the base address and transport
    /// mode are looked up again on each request.
    /// </summary>
    public class WebNet
    {
         /// <summary>
        /// 返回Http请求返回值。
        /// </summary>
        /// <param name="Url">Web服务地址</param>
        /// <param name="Data">Tcp数据内容</param>
        /// <returns>Http请求状态XML数据。</returns>
        public static string getXMLHttp(string Url, string data)
        {
            try
            {
                // The COM XMLHTTP object is used synchronously (the false argument to open), so
                // the call blocks the calling thread until the reply arrives.
                XMLHTTP request = new XMLHTTPClass();
                // With an empty Url the open call is skipped; any exception raised by the later
                // calls ends in the catch and becomes a null return.
                if ("" != Url)
                {
                    request.open("POST", Url, false, null, null);
                } 
                // With empty data no send is made, so responseBody is read from a request that was
                // never sent; any resulting exception is caught below.
                if (data != "")
                {
                    request.send(data);
                }
                byte[] body = (byte[])request.responseBody;
                // The reply bytes are decoded as GB2312 regardless of any charset the server
                // declares, then trimmed of surrounding whitespace.
                return System.Text.Encoding.GetEncoding("GB2312").GetString(body).Trim();
            }
            catch (Exception)
            {
                // Every failure on this path becomes null rather than an exception, so callers'
                // catch blocks never see it; Login is the caller that tests for null.
                return null;
            }
        }

        /// <summary>
        /// 返回Http请求返回值。
        /// </summary>
        /// <param name="Url">Web服务地址</param>
        /// <param name="Data">数据内容</param>
        /// <returns>Http请求状态XML数据。</returns>
        public static string GetWebReques(string Url, string data)
        {
            try
            {
                string Message = "";
                // WebRequest.Create picks the handler from the URI scheme, and a malformed Url
                // throws here, which sends control to the XMLHTTP fallback.
                WebRequest wr = WebRequest.Create(Url);
                // Timeout is in milliseconds, so the request waits at most 10 seconds before a
                // WebException sends control to the fallback.
                wr.Timeout = 10000;
                // A null Proxy bypasses any system proxy, so the post goes directly to the server.
                wr.Proxy = null;
                wr.Method = "POST";
                Stream dataS = wr.GetRequestStream();
                // The body is sent as UTF-8, while the reply is read below by StreamReader with
                // its default UTF-8 decoding and byte-order-mark detection.
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data);
                dataS.Write(bytes, 0, bytes.Length);
                // The request stream must be flushed and released before GetResponse, because the
                // body has to be complete when the response is requested.
                dataS.Flush();
                dataS.Dispose();
                // GetResponse throws WebException for error HTTP statuses as well as network
                // failures, so both reach the catch.
                WebResponse wp = wr.GetResponse();
                StreamReader sr = new StreamReader(wp.GetResponseStream())
                ;
                Message = sr.ReadToEnd();
                sr.Close();
                dataS.Close();
                wp.Close();
                return Message;
            }
            catch (Exception)
            {
                // Any failure, including a timeout or an error status, reposts the same data
                // through XMLHTTP, so one call can make two requests and can still end with null.
                return getXMLHttp(Url, data);
            }
        }

        /// <summary>
        /// When SysXml.getXmlHttpMode returns false, the WebRequest transport with its XMLHTTP
        /// fallback is used; otherwise only XMLHTTP is used. Every service call in this class goes
        /// through here.
        /// </summary>
        public static string getHttpInfo(string Url, string data)
        {
            if (!SysXml.getXmlHttpMode(Program.path))
                return GetWebReques(Url, data);
            else
                return getXMLHttp(Url, data);
        }



        /// <summary>
        /// HTTP 登录认证
        /// </summary>
        /// <param name="account">用户名</param>
        /// <param name="pass">密码</param>
        /// <param name="hardisk"></param>
        /// <param name="mac"></param>
        /// <returns>Http请求状态XML数据。</returns>
        public static DBUtil.User Login(string account, string pass, string hardisk, string mac, bool auto, bool mark, IWin32Window owner)
        {
            string url = getURL();

            // The plain request carries the login name, password, hard-disk value and the mac
            // argument in the other element; SecurityElement.Escape replaces &, <, >, quotes and
            // apostrophes so values cannot break the XML.
            string xml
                = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>"
                + "<jcxml version=\"1.0\">"
                + "<input>"
                + "<loginname>" + SecurityElement.Escape(account) + "</loginname>"
                + "<password>" + SecurityElement.Escape(pass) + "</password>"
                + "<hardisk>" + SecurityElement.Escape(hardisk) + "</hardisk>"
                + "<other>" + SecurityElement.Escape(mac) + "</other>"
                + "</input>"
                + "</jcxml>";
            // The whole document, declaration included, is encrypted with the same key that
            // Decryption uses below, and the ciphertext becomes the text content of a new jcxml
            // envelope.
            xml = Common.LibHelper.Encryption(xml, "843756C6");
            xml = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>"
               + "<jcxml version=\"1.0\">"
               + xml
               + "</jcxml>";
            string Login = "";
            XmlDocument xmldoc = new XmlDocument();

            try
            {
                // The endpoint from setup.Config is joined to the base address by plain
                // concatenation, so any path separator has to come from one of the two strings.
                Login = getHttpInfo(getURL() + setup.Config.Login(), xml);
            }
            catch (Exception ex)
            {
                // Exceptions are logged through LogXml and returned as a User with status -1. The
                // error text sits in the fourth constructor argument, which holds the password on
                // success.
                DBUtil.LogXml.Insert(Program.path, "User Login", ex.ToString());
                return new DBUtil.User(-1, "", "", "连接服务器异常！", "", 0, "", 0, "", "");
            }

            // getXMLHttp returns null when the request failed on both transports.
            if (Login == null)
            {
                return new DBUtil.User(-1, "", "", "连接服务器异常！", "", 0, "", 0, "", "");
            }

            // Parsing runs outside the try, so a reply that is not XML throws out of Login to its
            // caller.
            xmldoc.LoadXml(Login);
            XmlElement xmlRoot = (XmlElement)xmldoc.SelectSingleNode("/jcxml");

            if (xmlRoot != null)
            {
                // The reply mirrors the request: the first child of jcxml holds ciphertext that
                // decrypts to a second document, and that document replaces the first in the same
                // XmlDocument.
                string ParameterEncryption = Common.LibHelper.Decryption(xmlRoot.ChildNodes[0].InnerText, "843756C6"); ;
                xmldoc.LoadXml(ParameterEncryption);
                XmlElement xmlRoot2 = (XmlElement)xmldoc.SelectSingleNode("/jcxml/output");

                // The success flag is read by position as the output element's first attribute,
                // whatever its name; only the exact string true counts as success.
                string Re = xmlRoot2.Attributes[0].InnerText;

                if (Re == "true")
                {
                    string name = xmlRoot2.SelectSingleNode("loginname").InnerXml;
                    // SelectSingleNode returns null for a missing element, and Convert throws on
                    // malformed text, so each of these fields has to be present and well formed in
                    // a successful reply.
                    int isBulkDown = Convert.ToInt32(xmlRoot2.SelectSingleNode("isBulkDown").InnerXml);
                    bool isOldmember = Convert.ToBoolean(xmlRoot2.SelectSingleNode("isOldmember").InnerXml);
                    int learnerGrade = Convert.ToInt32(xmlRoot2.SelectSingleNode("learnergrade").InnerText);
                    string IP = xmlRoot2.SelectSingleNode("IP").InnerText;
                    string expireDate = xmlRoot2.SelectSingleNode("viptypeExpiretime").InnerText;
                    string isbokdown = xmlRoot2.SelectSingleNode("isbokdown").InnerText;
                    string shownname = xmlRoot2.SelectSingleNode("showname").InnerText;
                    string prohibitplay = xmlRoot2.SelectSingleNode("prohibitplay").InnerText;
                    // An empty expiry is replaced with 1900-01-01, so the returned User never
                    // carries an empty expiry string.
                    if (expireDate == "")
                    {
                        expireDate = "1900-01-01";
                    }
                    // When prohibitplay is "0", the local code.db and codeX.db files are deleted,
                    // and the login still returns success.
                    if ("0" == prohibitplay)
                    {
                        IsDeleteCodefile();
                    }

                    // The credentials and the auto and mark flags are stored through UserXml only
                    // after the server has accepted the login.
                    DBUtil.UserXml.Insert(Program.path, new DBUtil.User(account, pass, auto, mark));
                    return new DBUtil.User(1, account, name, pass, IP, learnerGrade, expireDate, isBulkDown, shownname, isbokdown);
                }
                else
                {
                    //展开Message  
                    string Message = xmlRoot2.SelectSingleNode("message").InnerXml;
                    // InnerXml keeps any markup inside the server's message, and that text goes
                    // into the same failure slot as the connection error above.
                    return new DBUtil.User(-1, "", "", Message, "", 0, "", 0, "", "");
                }
            }
            else
            {
                // A reply without a jcxml root is reported to the user as empty server
                // information.
                return new DBUtil.User(-1, "", "", "服务器返回信息为空！", "", 0, "", 0, "", "");
            }
        }


        /// <summary>
        /// 备份指定计算机下所得得授权码文件。
        /// </summary>
        /// <param name="account"></param>
        /// <param name="pass"></param>
        public static void Backlistcode(string account, string pass)
        {

            // The hardware value comes from videHelper.Computer, which receives the
            // second-hardware setting as a flag; Code, listcode and DeleteCodeFile build it the
            // same way.
            bool flag = DBUtil.SysXml.getSecondHardware(Program.path);
            string Com = videHelper.Computer(flag);
            string Mac = videHelper.Mac();

            string xml
                = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>"
                + "<jcxml version=\"1.0\">"
                + "<input>"
                + "<loginname>" + SecurityElement.Escape(account) + "</loginname>"
                + "<password>" + SecurityElement.Escape(pass) + "</password>"
                + "<hardisk>" + SecurityElement.Escape(Com) + "</hardisk>"
                + "<other>" + SecurityElement.Escape(Mac) + "</other>"
                + "<filemd5></filemd5>"
                + "</input>"
                + "</jcxml>";
            xml = Common.LibHelper.Encryption(xml, "843756C6");
            xml = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>"
               + "<jcxml version=\"1.0\">"
               + xml
               + "</jcxml>";


            string code = "";
            try
            {
                // Failures are only written to the console, so code stays empty, or is null when
                // getXMLHttp gave up.
                code = getHttpInfo(getURL() + setup.Config.BackListCode(), xml);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }

            // Only the empty string skips the file update.
            if (code != "")
            {

                // The server reply is placed in front of the existing code.db content. The old
                // text is read in full and the reader is closed before the writer reopens the same
                // path. An absent file makes StreamReader throw, and no handler here catches it.
                string fileName = Program.path + "data\\code.db";
                StreamReader sr = new StreamReader(fileName);
                code += sr.ReadToEnd();
                sr.Close();
                StreamWriter sw = new StreamWriter(fileName);
                sw.Write(code);
                sw.Close();
            }
        }

        public static void WriteFile(string data)
        {
            // Entries are appended (the true argument) to a fixed 123.log under data. The markers,
            // data and timestamp are written without line breaks, so consecutive entries run
            // together.
            StreamWriter HttpData = new StreamWriter(Program.path + "data\\" + 123 + ".log", true); ;
            HttpData.Write("<<------------------------log is begin------------------------->>");
            HttpData.Write(data);
            HttpData.Write(System.DateTime.Now.ToString());
            HttpData.Write("<<------------------------log is end--------------------------->>");
            HttpData.Close();
        }

        /// <summary>
        /// 授权码
        /// </summary>
        /// <param name="account"></param>
        /// <param name="pass"></param>
        /// <param name="md5"></param>
        /// <returns></returns>
        public static string[] Code(string account, string pass, string md5)
        {

            // Index 0 holds the status: "0" on success, "-1" on failure. On success, 1 and 2 hold
            // keyCode and MD5Wrap; on failure, 1 holds a message and 2 stays null.
            string[] params_array = new string[3];


            //是否含有硬盘号，是否是双硬件
            bool flag = DBUtil.SysXml.getSecondHardware(Program.path);
            string Com = videHelper.Computer(flag);
            string Mac = videHelper.Mac();


            // Unlike listcode and Backlistcode, this request sends the caller's md5 in filemd5,
            // placed before the hardware fields.
            string xml
                = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>"
                + "<jcxml version=\"1.0\">"
                + "<input>"
                + "<loginname>" + SecurityElement.Escape(account) + "</loginname>"
                + "<password>" + SecurityElement.Escape(pass) + "</password>"
                + "<filemd5>" + SecurityElement.Escape(md5) + "</filemd5>"
                + "<hardisk>" + SecurityElement.Escape(Com) + "</hardisk>"
                + "<other>" + SecurityElement.Escape(Mac) + "</other>"
                + "</input>"
                + "</jcxml>";
            xml = Common.LibHelper.Encryption(xml, "843756C6");
            xml = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" +
                "<jcxml version=\"1.0\">"
               + xml
               + "</jcxml>";
            //请求参数


            string code = "";
            try
            {
                code = getHttpInfo(getURL() + setup.Config.Code(), xml);
            }
            catch (Exception)
            {
                params_array[0] = "-1";
                params_array[1] = "服务器返回信息异常!";
                return params_array;
            }
            XmlDocument xmldoc = new XmlDocument();
            // Parsing runs outside the try, so a reply that is not XML throws to the caller
            // instead of producing a "-1" result.
            xmldoc.LoadXml(code);
            XmlElement xmlRoot = (XmlElement)xmldoc.SelectSingleNode("/jcxml");

            if (xmlRoot != null)
            {
                string ParameterEncryption = Common.LibHelper.Decryption(xmlRoot.ChildNodes[0].InnerText, "843756C6");
                xmldoc.LoadXml(ParameterEncryption);
                XmlElement xmlRoot2 = (XmlElement)xmldoc.SelectSingleNode("/jcxml/output");
                string Re = xmlRoot2.Attributes[0].InnerText;

                if (Re == "true")
                {
                    params_array[0] = "0";
                    // Both keyCode and MD5Wrap must exist in a successful reply, or InnerText is
                    // read from a null node and throws.
                    params_array[1] = xmlRoot2.SelectSingleNode("keyCode").InnerText;
                    params_array[2] = xmlRoot2.SelectSingleNode("MD5Wrap").InnerText;
                    return params_array;
                }
                else
                {
                    params_array[0] = "-1";
                    params_array[1] = xmlRoot2.SelectSingleNode("message").InnerText;
                    return params_array;
                }
            }
            else
            {
                params_array[0] = "-1";
                params_array[1] = "服务器返回信息为空!";
                return params_array;
            }
        }


        /// <summary>
        /// 授权码
        /// </summary>
        /// <param name="account"></param>
        /// <param name="pass"></param>
        /// <returns></returns>
        public static int listcode(string account, string pass)
        {

            //是否含有硬盘号，是否是双硬件
            bool flag = DBUtil.SysXml.getSecondHardware(Program.path);
            // The request body matches Backlistcode's, including the empty filemd5 element.
            string Com = videHelper.Computer(flag);
            string Mac = videHelper.Mac();


            string xml
                = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>"
                + "<jcxml version=\"1.0\">"
                + "<input>"
                + "<loginname>" + SecurityElement.Escape(account) + "</loginname>"
                + "<password>" + SecurityElement.Escape(pass) + "</password>"
                + "<hardisk>" + SecurityElement.Escape(Com) + "</hardisk>"
                + "<other>" + SecurityElement.Escape(Mac) + "</other>"
                + "<filemd5></filemd5>"
                + "</input>"
                + "</jcxml>";
            xml = Common.LibHelper.Encryption(xml, "843756C6");
            xml = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>"
               + "<jcxml version=\"1.0\">"
               + xml
               + "</jcxml>";

            //请求参数
            string code = "";
            try
            {
                code = getHttpInfo(getURL() + setup.Config.ListCode(), xml);
            }
            catch (Exception)
            {
                // The three results are -999 when an exception is caught, -1 for an empty reply,
                // and 1 when the files were written.
                return -999;
            }

            //写入code.db文件
            if (code != "")
            {
                // Unlike Backlistcode, the reply replaces code.db entirely, and the same text is
                // written to download\codeX.db. StreamWriter creates missing files but not missing
                // folders, so the data and download directories must already exist.
                StreamWriter sw = new StreamWriter(Program.path + "data\\code.db");

                StreamWriter hw = new StreamWriter(Program.path + "download\\codeX.db");

                sw.Write(code);

                hw.Write(code);

                hw.Close();

                sw.Close();

                return 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <param name="account"></param>
        /// <param name="pass"></param>
        /// <param name="card"></param>
        /// <returns></returns>
        public static string[] activation(string account, string pass, string card)
        {
            //请求参数
            string[] params_array = new string[2];

            // This request uses different element names: username, sCode for the pass argument,
            // and cardNum for the card.
            string xml

                = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>"
                + "<jcxml version=\"1.0\">"
                + "<input>"
                + "<username>" + SecurityElement.Escape(account) + "</username>"
                + "<sCode>" + SecurityElement.Escape(pass) + "</sCode>"
                + "<cardNum>" + SecurityElement.Escape(card) + "</cardNum>"
                + "</input>"
                + "</jcxml>";
            xml = Common.LibHelper.Encryption(xml, "843756C6");
            xml = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>"
               + "<jcxml version=\"1.0\">"
               + xml
               + "</jcxml>";



            string code = "";
            try
            {
                code = getHttpInfo(getURL() + setup.Config.ActivaTing(), xml);
            }
            catch (Exception)
            {
                //note:连接服务器异常！
                params_array[0] = "-1";
                // On failure, index 1 holds a message; on success it holds a fixed success text,
                // and index 0 distinguishes the two cases.
                params_array[1] = "连接服务器异常！";
                return params_array;
            }


            XmlDocument xmldoc = new XmlDocument();
            // Parsing runs outside the try, so a reply that is not XML throws to the caller.
            xmldoc.LoadXml(code);
            XmlElement xmlRoot = (XmlElement)xmldoc.SelectSingleNode("/jcxml");

            if (xmlRoot != null)
            {
                string ParameterEncryption = Common.LibHelper.Decryption(xmlRoot.ChildNodes[0].InnerText, "843756C6"); ;
                xmldoc.LoadXml(ParameterEncryption);
                XmlElement xmlRoot2 = (XmlElement)xmldoc.SelectSingleNode("/jcxml/output");
                string Re = xmlRoot2.Attributes[0].InnerText;

                if (Re == "true")
                {
                    params_array[0] = "0";
                    params_array[1] = "成功";
                    return params_array;
                }
                else
                {
                    params_array[0] = "-1";
                    params_array[1] = xmlRoot2.SelectSingleNode("message").InnerText;
                    return params_array;
                }
            }
            else
            {
                params_array[0] = "-1";
                params_array[1] = "服务器返回信息为空！";
                return params_array;
            }
        }


        /// <summary>
        /// 根据系统配置的通讯类型获取后台服务器地址。
        /// </summary>
        /// <returns></returns>
        private static string getURL()
        {

            // The address is resolved in three steps: the communication type is read from the
            // system XML under Program.path, SysXml.getUrl maps that type to an appSettings key,
            // and the value of that key is returned. A missing key returns null, and concatenating
            // null with an endpoint yields just the endpoint string.
            string Type = DBUtil.SysXml.httpType(Program.path);
            string Head = DBUtil.SysXml.getUrl(Type);
            string url = ConfigurationManager.AppSettings[Head];
            return url;
        }


        /// <summary>
        /// Posts data as given, without the XML wrapping or encryption used elsewhere. Null data
        /// sends nothing, and both the reply and any exception are discarded.
        /// </summary>
        public static void UpLoading(string data)
        {
            if (data != null)
            {
                try
                {
                    getHttpInfo(getURL() + setup.Config.uploading(), data);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Asks the server whether this account and machine may still play. The local code files
        /// are deleted only when a successful reply has isPlay false; no other outcome deletes
        /// them.
        /// </summary>
        private static void DeleteCodeFile(string Account)
        {
            bool flag = DBUtil.SysXml.getSecondHardware(Program.path);
            string Com = videHelper.Computer(flag);
            string Mac = videHelper.Mac();

            string xml
                = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>"
                + "<jcxml version=\"1.0\">"
                + "<input>"
                + "<loginname>" + SecurityElement.Escape(Account) + "</loginname>"
                + "<hardisk>" + SecurityElement.Escape(Com) + "</hardisk>"
                + "<other>" + SecurityElement.Escape(Mac) + "</other>"
                + "</input>"
                + "</jcxml>";
            xml = Common.LibHelper.Encryption(xml, "843756C6");
            xml = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" +
                "<jcxml version=\"1.0\">"
               + xml
               + "</jcxml>";
            string result = "";
            try
            {
                // A caught exception leaves result empty, and LoadXml on an empty string then
                // throws XmlException out of this method.
                result = getHttpInfo(getURL() + setup.Config.IsDisabledComputer(), xml);
            }
            catch (Exception)
            {
            }
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(result);
            XmlElement xmlRoot = (XmlElement)xmldoc.SelectSingleNode("/jcxml");

            if (xmlRoot != null)
            {
                string ParameterEncryption = Common.LibHelper.Decryption(xmlRoot.ChildNodes[0].InnerText, "843756C6"); ;
                xmldoc.LoadXml(ParameterEncryption);
                XmlElement xmlRoot2 = (XmlElement)xmldoc.SelectSingleNode("/jcxml/output");
                string Re = xmlRoot2.Attributes[0].InnerText;

                if (Re == "true")
                {
                    bool IsPlay = Convert.ToBoolean(xmlRoot2.SelectSingleNode("isPlay").InnerXml);
                    if (!IsPlay)
                    {
                        IsDeleteCodefile();
                    }
                }
                else
                {
                }
            }
            else
            {

            }
        }

        /// <summary>
        /// 删除授权码文件
        /// </summary>
        public static void IsDeleteCodefile()
        {

            // Each file is deleted only when BaseHelper.FileCheck reports it, so either file can
            // be absent without affecting the other.
            string codepath = Program.path + "data\\code.db";
            string codepath1 = Program.path + "download\\codeX.db";
            if (BaseHelper.FileCheck(codepath))
            {
                File.Delete(codepath);
            }
            if (BaseHelper.FileCheck(codepath1))
            {
                File.Delete(codepath1);
            }

        }

        /// <summary>
        /// Reports an error as three param elements in the order account, error text and exception
        /// value. This request is neither encrypted nor wrapped in an outer envelope, and the reply
        /// is ignored.
        /// </summary>
        public static void CaptureError(string Account, string CaptureError, string ExceptionValue)
        {
            string xml
                = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>"
                + "<jcxml version=\"1.0\">"
                + "<input>"

                + "<param>" + SecurityElement.Escape(Account) + "</param>"
                + "<param>" + SecurityElement.Escape(CaptureError) + "</param>"
                + "<param>" + SecurityElement.Escape(ExceptionValue) + "</param>"

                + "</input>"
                + "</jcxml>";

            string Result = "";
            try
            {
                Result = getHttpInfo(getURL() + setup.Config.CaptureError(), xml);
            }
            catch (Exception)
            {
                //捕获启动服务器时的报错，不记录.
            }
        }
        private static void requestPictureHttp()
        {
            // The envelope declares version 1.4, the input is empty, and the endpoint path is
            // fixed below rather than taken from setup.Config.
            string xml
                = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>"
                + "<jcxml version=\"1.4\">"
                + "<input>"
                + "</input>"
                + "</jcxml>";
            string Result = "";
            try
            {
                Result = getHttpInfo(getURL() + "VideoInterface/video_advertising.ashx", xml);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }

            if (Result != "")
            {
                // 111.log is a relative path, so it resolves against the process's current
                // directory rather than Program.path, and each call overwrites it.
                string codepath = "111.log";
                StreamWriter sw = new StreamWriter(codepath);
                sw.Write(Result);
                sw.Close();
            }
        }

        public static void getNews(string account)
        {
            getURL();
            // The endpoint name is appended directly to the base address rather than taken from
            // setup.Config.
            string url = getURL() + "GetMessageNew.ashx";
            //account会员账户
            string xml
                = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>"
                 + "<jcxml version=\"1.0\">"
                + "<input>"
                + "<loginname>" + SecurityElement.Escape(account) + "</loginname>"
                + "</input>"
                + "</jcxml>";
            xml = Common.LibHelper.Encryption(xml, "843756C6");

            xml = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" +
                "<jcxml version=\"1.0\">"
               + xml
               + "</jcxml>";
            string response = "";
            try
            {
                // A failed request leaves response empty, and that value is passed to the parser
                // unchanged.
                response = getHttpInfo(url, xml);
            }
            catch (Exception)
            {
                //note:连接服务器异常！
                
            }
            
            List<DBUtil.popNews> PopNewsList = new List<DBUtil.popNews>();
            // The empty list created above is replaced by the parser's result; when the parser
            // returns null, no popups are shown.
            PopNewsList = DBUtil.Xml.popNewsXML.GetNewsListFromXml(response);
            if (null != PopNewsList)
            {
                for (int i = 0; i < PopNewsList.Count; i++)
                {
                    // Each news item opens its own non-modal window and receives its index i; the
                    // window is a tool window, stays on top, and is kept off the taskbar.
                    SocketFrm.PopNews popNews = new SocketFrm.PopNews(PopNewsList[i],i);
                    popNews.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                    popNews.ShowInTaskbar = false;
                    popNews.TopMost = true;
                    popNews.Show();
                }
            }
        }

    }
}
