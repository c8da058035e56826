/*
 * Plain user record filled by XmlHelper.OnLogin; State 1 marks an accepted login and 0 anything
 * else.
 */
namespace Service
{
    class User
    {
        public int UserID;
        public string Account;
        public string PassWord;
        public string Name;
        public string Ip;
        public int Authorize;
        public string VipDate;
        public int Grade;
        public string Text;
        public string Rms;
        public string Remark;
        public int State;
    }
}
