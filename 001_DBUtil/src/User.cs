namespace DBUtil
{
    /// <summary>
    /// 登录用户。State 为 1 表示已登录;登录失败时 State 为 -1,提示信息在 PassWord 里。
    /// </summary>
    public class User
    {
        public string Account { get; set; }
        public string PassWord { get; set; }
        public string Name { get; set; }
        public string Ip { get; set; }
        public string Text { get; set; }
        public string Rms { get; set; }
        public int Grade { get; set; }
        public int Authorize { get; set; }
        public int State { get; set; }
        //自动登录
        public bool Auto { get; set; }
        //记住密码
        public bool Memory { get; set; }
        //当前播放文件的密钥和观看起止时间
        public string FileMD5 { get; set; }
        public string Bigentime { get; set; }
        public string Endtime { get; set; }

        public User()
        {
        }

        /// <summary>
        /// 本地保存的账户(data\user.db)
        /// </summary>
        public User(string account, string passWord, bool auto, bool memory)
        {
            Account = account;
            PassWord = passWord;
            Auto = auto;
            Memory = memory;
        }

        /// <summary>
        /// 登录结果。id 是 HTTP 登录的结果(1 成功,-1 失败)或 socket 登录返回的用户 ID;
        /// 大于 0 即已登录,State 为 1。vipDate 不保存。
        /// </summary>
        public User(int id, string account, string name, string passWord, string ip, int grade, string vipDate, int authorize, string text, string rms)
        {
            State = id > 0 ? 1 : id;
            Account = account;
            Name = name;
            PassWord = passWord;
            Ip = ip;
            Grade = grade;
            Authorize = authorize;
            Text = text;
            Rms = rms;
        }
    }
}
