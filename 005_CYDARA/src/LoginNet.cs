using System;
using DBUtil;

namespace CYDARA
{
    /// <summary>
    /// HTTP 模式登录对话框：经 WebNet.Login 登录，结果由 LoginEvent 报告 (Code 1 登录成功，3 进度提示，其他为失败)。
    /// </summary>
    public class LoginNet : LoginFrm
    {
        public event EventHandler<LoginEventArgs> LoginEvent;

        private delegate void LonginEventHandler(string account, string passWord, string hardisk, string other, bool auto, bool memory);

        public LoginNet()
            : base(null)
        {
        }

        public LoginNet(string message)
            : base(null, message)
        {
        }

        protected override void Send(string account, string pass, string hardisk, string mac, bool auto, bool memory)
        {
            LonginEventEx(account, pass, hardisk, mac, auto, memory);
        }

        /// <summary>
        /// 在后台线程登录 (启动时自动登录也由此进入)
        /// </summary>
        public void LonginEventEx(string account, string passWord, string hardisk, string other, bool auto, bool memory)
        {
            LonginEventHandler login = new LonginEventHandler(AsyncLogin);
            login.BeginInvoke(account, passWord, hardisk, other, auto, memory, null, null);
        }

        private void AsyncLogin(string account, string passWord, string hardisk, string other, bool auto, bool memory)
        {
            OnLoginEvent(new LoginEventArgs(3, "正在登录，请稍候...", null));
            User user = WebNet.Login(account, passWord, hardisk, other, auto, memory, this);
            // 失败时提示信息在密码位置
            if (user.State == 1)
                OnLoginEvent(new LoginEventArgs(1, "", user));
            else
                OnLoginEvent(new LoginEventArgs(-1, user.PassWord, user));
        }

        private void OnLoginEvent(LoginEventArgs e)
        {
            EventHandler<LoginEventArgs> handler = LoginEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
