// Stand-in for the COM library MSXML2 (Microsoft XML, XMLHTTP), which is Windows only.
// It holds just what CYDARA.WebNet.getXMLHttp calls: new XMLHTTPClass(), open, send and
// responseBody. The request is made for real with System.Net, synchronously, as
// WebNet opens it (async false); a string body goes out as UTF-8 the way XMLHTTP sends
// a string, and responseBody is the raw bytes of the reply, whatever its HTTP status.
using System.IO;
using System.Net;
using System.Text;

namespace MSXML2
{
    public interface XMLHTTP
    {
        void open(string bstrMethod, string bstrUrl, object varAsync, object bstrUser, object bstrPassword);

        void send(object varBody);

        object responseBody { get; }
    }

    public class XMLHTTPClass : XMLHTTP
    {
        private string method;

        private string url;

        private byte[] body;

        /// <summary>
        /// 记下请求方法和地址，请求在 send 时发出
        /// </summary>
        public void open(string bstrMethod, string bstrUrl, object varAsync, object bstrUser, object bstrPassword)
        {
            this.method = bstrMethod;
            this.url = bstrUrl;
        }

        /// <summary>
        /// 发出请求并读完回复；连接失败时抛出 WebException，HTTP 错误状态的回复照样读入
        /// </summary>
        public void send(object varBody)
        {
            WebRequest request = WebRequest.Create(url);
            request.Method = method;
            byte[] data = varBody as byte[];
            if (varBody is string)
            {
                data = Encoding.UTF8.GetBytes((string)varBody);
            }
            if (data != null)
            {
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            WebResponse response;
            try
            {
                response = request.GetResponse();
            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                {
                    throw;
                }
                response = ex.Response;
            }
            using (response)
            using (Stream stream = response.GetResponseStream())
            using (MemoryStream memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                body = memory.ToArray();
            }
        }

        /// <summary>
        /// 回复的原始字节（byte[]），send 之前为 null
        /// </summary>
        public object responseBody
        {
            get { return body; }
        }
    }
}
