/*
 * Tracks one client endpoint and its login state. A new instance has ID 0, an empty Name and Tag
 * 0. SetLogin records the ID, name and endpoint, sets Tag to 1 and restarts LoginTime. SetDelete
 * only clears Tag back to 0 and leaves the other values in place.
 */
using System;
using System.Net;

namespace Service
{
    class UserPackage
    {
        public System.Net.EndPoint RemoteIP { get; private set; }
        public int ID { get; private set; }
        public string Name { get; private set; }
        public int Tag { get; private set; }
        public DateTime LoginTime { get; private set; }
        public UserPackage(System.Net.EndPoint RemoteIP)
        {
            this.RemoteIP = RemoteIP;
            this.ID = 0;
            this.Name = "";
            this.Tag = 0;
            this.LoginTime = System.DateTime.Now;
        }
        public bool VerifyLogin(System.Net.EndPoint RemoteEP)
        {
            // Endpoints are compared by their text form, so the address and the port must both
            // match.
            if (this.RemoteIP.ToString() == RemoteEP.ToString())
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public void SetLogin(int ID, string Name, System.Net.EndPoint RemoteIP)
        {
            this.RemoteIP = RemoteIP;
            this.Tag = 1;
            this.ID = ID;
            this.Name = Name;
            this.LoginTime = System.DateTime.Now;
        }
        public void SetDelete()
        {
            this.Tag = 0;
        }

    }
}
