/*
 * Wraps one argument string and stores the whole string in just one of three read-only properties,
 * chosen by the first marker it contains, tested in the order --vout, --HttpURL, --cosketIp.
 */
using System;

namespace CYDARA
{
    /// <summary>
    /// 处理exe中字符串
    /// </summary>
    public class SystemEventArgs : EventArgs
    {
        public SystemEventArgs(string key)
        {
            // "--vout a --HttpURL b" sets only Vout; a string with no marker leaves all three
            // null; a null key throws.
            if (-1 != key.IndexOf("--vout"))
            {
                Vout = key;
            }
            else if (-1 != key.IndexOf("--HttpURL"))
            {
                httpURL = key;
            }
            else if (-1 != key.IndexOf("--cosketIp"))
            {
                SocketIp = key;
            }
        }

        private string vout;
        public string Vout
        {
            get { return vout; }
            private set { vout = value; }
        }

        private string socketIp;
        public string SocketIp
        {
            get { return socketIp; }
            private set { socketIp = value; }
        }

        private string _httpURL;
        public string httpURL
        {
            get { return _httpURL; }
            private set { _httpURL = value; }
        }
    }
}
