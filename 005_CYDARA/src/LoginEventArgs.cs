using System;
using DBUtil;

namespace CYDARA
{
    /// <summary>
    /// 登录结果：Code 1 登录成功，3 进度提示，其他为失败 (Msg 为提示信息)
    /// </summary>
    public class LoginEventArgs : EventArgs
    {
        public int Code;

        public string Msg;

        public User user;

        public LoginEventArgs(int code, string msg, User user)
        {
            this.Code = code;
            this.Msg = msg;
            this.user = user;
        }
    }
}
