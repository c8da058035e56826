using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using Common;
using DBUtil;
using Service;
using CYDARA.SocketFrm;

namespace CYDARA
{
    /// <summary>
    /// 建构播放器主界面类
    /// </summary>
    public partial class MainFrm : Form
    {
        #region 事件信息

        /// <summary>
        /// 组合键响应设置
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys key)
        {
            // Returning true from every handled key stops the form from passing it on, so Escape,
            // Enter, Space and the arrow keys never reach focused controls.
            if (Keys.Escape == key) //退出全屏事件
            {
                // Escape always leaves full screen, whatever the current mode; errors are logged
                // with code -505 and the key is still consumed.
                try { FullByMin(); }    //退出全屏
                catch (Exception ex)
                {
                    ErrorLog(-505, "Esc异常", ex.ToString());
                }
                return true;
            }
            else if (Keys.Return == key) //全屏事件
            {
                // Enter toggles between the two full screen states: full == 1 enlarges and full ==
                // 2 restores; any other value does nothing.
                try
                {
                    if (1 == full) FullByMax(); 
                    else if (2 == full) FullByMin();
                }
                catch (Exception ex)
                {
                    ErrorLog(-505, "Enter异常", ex.ToString());
                }
                return true;
            }
            else if (Keys.Space == key) //空格键
            {
                // Space only toggles pause in player states 3 and 4; in any other state the key is
                // consumed with no effect.
                int state = vlc_api.State();
                if (state == 3 || state == 4)
                {
                    // The button image and the progress timer are set for the state being entered,
                    // then Pause() flips the player. In state 4 the timer restarts; otherwise it
                    // stops. The same logic appears in MainFrm_MouseUp and both copies must stay
                    // in step.
                    if(state == 4)
                    {
                        // The image is loaded from disk on every press, so the image folder under
                        // Program.path must be present.
                        btnPlay.Image = Image.FromFile(Program.path + "image\\btnPlay_1.png");
                        TimeVide.Start();
                    }
                    else
                    {
                        btnPlay.Image = Image.FromFile(Program.path + "image\\btnPlay_2.png");
                        TimeVide.Stop();
                    }
                    vlc_api.Pause();
                }
                return true;
            }
            else if (Keys.Up == key) //上
            {
                // Up and Down are swallowed with no action so the base form does not use them to
                // move focus.
                return true;
            }
            else if (Keys.Down == key) //下
            {
                return true;
            }
            else if (Keys.Left == key) //左
            {
                // SeekWard(0) and SeekWard(1) are the two seek directions; the step size is set
                // inside vlc_api.
                vlc_api.SeekWard(0);
                return true;
            }
            else if (Keys.Right == key) //右
            {
                vlc_api.SeekWard(1);
                return true;
            }
            else if (Keys.Insert == key) //XMLHttp通信模式切换
            {
                // Insert flips the stored XMLHttp setting. reBoolea returns the opposite of the
                // current value and logs the new state.
                bool boolean = DBUtil.SysXml.getXmlHttpMode(Program.path);
                DBUtil.SysXml.setXmlHttp(Program.path, reBoolea(boolean, "XMLHttp通信模式"));
                return true;
            }
            else if (Keys.Delete == key) //SendHardware模式切换
            {
                // Delete flips the stored SendHardware setting the same way as Insert.
                bool boolean = DBUtil.SysXml.getSecondHardware(Program.path);
                DBUtil.SysXml.setSecondHardware(Program.path, reBoolea(boolean, "SendHardware"));
                return true;
            }
            else if (Keys.F1 == key)
            {
                btnIco_Click(btnIco, null);
                return true;
            }
            else if (Keys.F2 == key) //系统界面
            {
                // Each F2 press opens a new, separate SystemFrm; earlier windows stay open. Its
                // SystemEvent is routed to SetVout.
                SystemFrm self = new SystemFrm();
                self.SystemEvent += this.SetVout;
                self.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
                self.Owner = this;
                self.ShowInTaskbar = false;
                self.Show();
                return true;
            }
            else if (Keys.F3 == key) //登录
            {
                Login_Click(lblLogin, null);
                return true;
            }
            else
                return base.ProcessCmdKey(ref msg, key);
        }

        /// <summary>
        /// Returns the negation of boolean and logs the resulting mode with code -505 and an empty
        /// detail. Example: true logs "…模式已关闭！" and returns false.
        /// </summary>
        bool reBoolea(bool boolean,string modle)
        {
            if (boolean)
            {
                ErrorLog(-505, modle + "模式已关闭！", "");
                return false;
            }
            else
            {
                ErrorLog(-505, modle + "模式已启动！", "");
                return true;
            }
        }

        /// <summary>
        /// 响应流动面板单击事件
        /// </summary>
        private void PanelLeft_MouseDown(object sender, MouseEventArgs e)
        {
            // Right and left buttons go to separate handlers; a middle click does nothing.
            if (e.Button == MouseButtons.Right) PanelLeft_RightClick(sender, e);
            if (e.Button == MouseButtons.Left) PanelLeft_LeftClick(sender, e);
        }

        /// <summary>
        /// 响应流动面板鼠标左键事件
        /// </summary>
        private void PanelLeft_LeftClick(object sender, MouseEventArgs e)
        {
            // A left click on the panel is handled exactly like a mouse-down on the form: drag
            // first, then possibly toggle pause.
            MainFrm_MouseDown(sender, e);
        }

        /// <summary>
        /// 响应流动面板漫游事件
        /// </summary>
        private void PanelLeft_MouseMove(object sender, MouseEventArgs e)
        {
            // Only in full == 2 does the bottom button panel follow the mouse. It shows when the
            // pointer is within 100 px of the form's bottom edge; for example, with Height 1080 it
            // shows when e.Y > 980.
            try { if (full == 2) { if (this.Height - 100 < e.Y) panelButton.Visible = true; else panelButton.Visible = false; } }   //下部按钮面板
            catch (Exception ex)
            {
                ErrorLog(-505, "播放面板异常", ex.ToString());
            }
        }

        delegate void LoginEvent(object sender, LoginEventArgs e);
        /// <summary>
        /// Called from the login worker and from the LoginNet dialog. Every branch re-invokes
        /// itself on the UI thread before touching controls.
        /// </summary>
        void AsyncLogin(object sender, LoginEventArgs e)
        {
            // Code 1 means signed in: account labels are added to panelRight. Code 3 shows e.Msg
            // in lblLogin. Any other code resets the prompt and either quits (Msg "105") or shows
            // the LoginNet dialog.
            if (e.Code == 1)
            {
                if (this.InvokeRequired)
                {
                    LoginEvent login = new LoginEvent(AsyncLogin);
                    this.Invoke(login, new object[] { sender, e });
                }
                else
                {

                    // user is stored before the labels are built because the name, text and Grade
                    // below all come from it.
                    user = e.user;
                    Label lblName = new Label();
                    Label lblTitle = new Label();
                    Label lblQuit = new Label();
                    Label lbltagA = new Label();
                    Label lblRenew = new Label();
                    Label lbltagB = new Label();
                    Label lblActivaTing = new Label();

                    lblName.AutoSize = true;
                    lblName.BackColor = Color.Transparent;
                    lblName.Font = new Font("宋体", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                    lblName.ForeColor = SystemColors.GradientActiveCaption;
                    lblName.Location = new Point(13, 13);
                    lblName.Name = "lblName";
                    lblName.Size = new Size(40, 12);
                    lblName.TabIndex = 15;
                    lblName.Text = "您好，" + user.Name;
                    lblTitle.AutoSize = true;
                    lblTitle.BackColor = Color.Transparent;
                    lblTitle.ForeColor = SystemColors.GradientActiveCaption;
                    lblTitle.Location = new Point(12, 37);
                    lblTitle.Name = "lblTitle";
                    lblTitle.Size = new Size(35, 12);
                    lblTitle.TabIndex = 15;
                    lblTitle.Text += user.Text;
                    lblQuit.AutoSize = true;
                    lblQuit.BackColor = Color.Transparent;
                    lblQuit.Cursor = System.Windows.Forms.Cursors.Hand;
                    lblQuit.Font = new Font("宋体", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                    lblQuit.ForeColor = SystemColors.GradientActiveCaption;
                    lblQuit.Location = new Point(185, 13);
                    lblQuit.Name = "lblQuit";
                    lblQuit.Size = new Size(45, 12);
                    lblQuit.TabIndex = 10;
                    lblQuit.Text = "退出";
                    lblQuit.Click += new EventHandler(Quit_Click);
                    lblQuit.MouseLeave += new EventHandler(Label_MouseLeave);
                    lblQuit.MouseMove += new MouseEventHandler(Label_MouseMove);
                    panelRight.Controls.Add(lblName);
                    panelRight.Controls.Add(lblTitle);
                    panelRight.Controls.Add(lblQuit);
                    // Grade 0 gets order and activate links. Grades 25 and 26 get only the order
                    // link. Every other grade gets only the greeting, title and quit link.
                    if (user.Grade == 0)
                    {
                        lbltagA.AutoSize = true;
                        lbltagA.BackColor = Color.Transparent;
                        lbltagA.Font = new Font("宋体", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                        lbltagA.ForeColor = SystemColors.GradientActiveCaption;
                        lbltagA.Location = new Point(175, 13);
                        lbltagA.Name = "lbltagA";
                        lbltagA.Size = new Size(45, 12);
                        lbltagA.TabIndex = 15;
                        lbltagA.Text = "/";
                        lbltagB.AutoSize = true;
                        lbltagB.BackColor = Color.Transparent;
                        lbltagB.Font = new Font("宋体", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                        lbltagB.ForeColor = SystemColors.GradientActiveCaption;
                        lbltagB.Location = new Point(138, 13);
                        lbltagB.Name = "lbltagB";
                        lbltagB.Size = new Size(45, 12);
                        lbltagB.TabIndex = 15;
                        lbltagB.Text = "/";
                        lblRenew.AutoSize = true;
                        lblRenew.BackColor = Color.Transparent;
                        lblRenew.Cursor = System.Windows.Forms.Cursors.Hand;
                        lblRenew.Font = new Font("宋体", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                        lblRenew.ForeColor = SystemColors.GradientActiveCaption;
                        lblRenew.Location = new Point(148, 13);
                        lblRenew.Name = "lblRenew";
                        lblRenew.Size = new Size(45, 12);
                        lblRenew.TabIndex = 10;
                        lblRenew.Text = "订购";
                        lblRenew.Click += new EventHandler(Renew_Click);
                        lblRenew.MouseLeave += new EventHandler(Label_MouseLeave);
                        lblRenew.MouseMove += new MouseEventHandler(Label_MouseMove);
                        lblActivaTing.AutoSize = true;
                        lblActivaTing.BackColor = Color.Transparent;
                        lblActivaTing.Cursor = System.Windows.Forms.Cursors.Hand;
                        lblActivaTing.Font = new Font("宋体", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                        lblActivaTing.ForeColor = Color.FromArgb(255, 0, 0);
                        lblActivaTing.Location = new Point(110, 13);
                        lblActivaTing.Name = "lblActivaTing";
                        lblActivaTing.Size = new Size(45, 12);
                        lblActivaTing.TabIndex = 10;
                        lblActivaTing.Text = "激活";
                        lblActivaTing.Click += new EventHandler(ActivaTing_Click);
                        lblActivaTing.MouseLeave += new EventHandler(Label_MouseLeave);
                        lblActivaTing.MouseMove += new MouseEventHandler(Label_MouseMove);

                        panelRight.Controls.Add(lbltagA);
                        panelRight.Controls.Add(lblRenew);
                        panelRight.Controls.Add(lbltagB);
                        panelRight.Controls.Add(lblActivaTing);
                    }
                    else if (user.Grade == 25 || user.Grade == 26)
                    {
                        lbltagA.AutoSize = true;
                        lbltagA.BackColor = Color.Transparent;
                        lbltagA.Font = new Font("宋体", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                        lbltagA.ForeColor = SystemColors.GradientActiveCaption;
                        lbltagA.Location = new Point(175, 13);
                        lbltagA.Name = "lbltagA";
                        lbltagA.Size = new Size(45, 12);
                        lbltagA.TabIndex = 15;
                        lbltagA.Text = "/";
                        lblRenew.AutoSize = true;
                        lblRenew.BackColor = Color.Transparent;
                        lblRenew.Cursor = System.Windows.Forms.Cursors.Hand;
                        lblRenew.Font = new Font("宋体", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                        lblRenew.ForeColor = SystemColors.GradientActiveCaption;
                        lblRenew.Location = new Point(148, 13);
                        lblRenew.Name = "lblRenew";
                        lblRenew.Size = new Size(45, 12);
                        lblRenew.TabIndex = 10;
                        lblRenew.Text = "订购";
                        lblRenew.Click += new EventHandler(Renew_Click);
                        lblRenew.MouseLeave += new EventHandler(Label_MouseLeave);
                        lblRenew.MouseMove += new MouseEventHandler(Label_MouseMove);

                        panelRight.Controls.Add(lbltagA);
                        panelRight.Controls.Add(lblRenew);
                    }
                    // The login prompt is hidden once the account labels are shown; its text is
                    // reset so it reads correctly if it is shown again.
                    lblLogin.Text = "请登录";
                    lblLogin.Visible = false;
                }
            }
            else if (e.Code == 3)
            {
                if (this.InvokeRequired)
                {
                    LoginEvent login = new LoginEvent(AsyncLogin);
                    this.Invoke(login, new object[] { sender, e });
                }
                else
                {
                    lblLogin.Text = e.Msg;
                }
            }
            else
            {
                if (this.InvokeRequired)
                {
                    LoginEvent login = new LoginEvent(AsyncLogin);
                    this.Invoke(login, new object[] { sender, e });
                }
                else
                {
                    this.lblLogin.Text = "请登录";
                    // Msg "105" shows the notice and then signs out through show(), so the player
                    // does not stay in a half-logged-in state.
                    if (e.Msg == "105")
                    {
                        string value = "您好 ，同一个学员账号最多能同时在两台电脑上验证播放器，本次验证需要人工审核，请在工作日9:30-17:30致电400-000-0000申请人工审核验证。"
                                    + "\r\n注：在此台电脑通过验证后，将有一台已经通过验证的电脑将无法学习付费课程。";
                        show(value);
                    }
                    else
                    {
                        // The retry dialog reports back to this same method, so a later success or
                        // failure goes through the branches above again. It is modal and is
                        // disposed once it closes.
                        LoginNet frm = new LoginNet(e.Msg);
                        frm.LoginEvent += this.AsyncLogin;
                        frm.ShowInTaskbar = false;
                        frm.TopMost = true;
                        frm.ShowDialog();
                        frm.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Shows the message modally, then always runs the quit handler after the user dismisses
        /// it.
        /// </summary>
        public void show(string value)
        {
            MessageBox.Show(this, value, "温馨提示");
            this.Quit_Click(null, null);
        }

        /// <summary>
        /// 响应关闭按钮单击事件
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 响应关闭窗口事件
        /// </summary>
        private void MainFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The offline notice is only sent for a user in State 1 with a live socket
                // connection.
                if (user.State == 1 && null != socketServer)
                {
                    socketServer.Offline();
                }
                // Playback is stopped only in states 3 and 4. Any exception is logged so the form
                // still closes.
                int state = vlc_api.State();
                if (state == 3 || state == 4)
                {
                    Mstop();   //停止当前正在播放的视频
                }
            }
            catch (Exception ex)
            {
                ErrorLog(-505, "关闭窗口异常", ex.ToString());
            }
        }

        /// <summary>
        /// 响应视频面板窗体鼠标按下事件
        /// </summary>
        private void MainFrm_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The position before the drag is kept in dragStartX and dragStartY; MainFrm_MouseUp compares
                // against it to tell a click from a drag.
                dragStartX = this.Location.X;
                dragStartY = this.Location.Y;
                // Dragging the form is only allowed when window == 1 and full == 1. MoveFrm blocks
                // until the drag ends, so the location read after it is the final one.
                if (window == 1 && full == 1)
                {
                    winHelper.MoveFrm(this.Handle);
                    // restoreX and restoreY are updated only when both coordinates are non-zero, so a position
                    // with either axis at 0 is never saved.
                    if (this.Location.X != 0 && this.Location.Y != 0)
                    {
                        restoreX = this.Location.X;
                        restoreY = this.Location.Y;
                    }
                }
                // MouseUp is called directly here because MoveFrm takes over the mouse, so this
                // handler decides whether the press was a click.
                MainFrm_MouseUp(sender, e);
            }
            catch (Exception ex) {
                ErrorLog(-505, "拖动异常", ex.ToString());
            }
        }

        /// <summary>
        /// 响应视频面板窗体鼠标松开事件
        /// </summary>
        private void MainFrm_MouseUp(object sender, MouseEventArgs e)
        {
            // The pause toggle runs only if the form did not move, so dragging the window never
            // pauses the video.
            if (dragStartX == this.Location.X && dragStartY == this.Location.Y)
            {
                int state = vlc_api.State();
                if (state == 3 || state == 4)
                {
                    if (state == 4)
                    {
                        btnPlay.Image = Image.FromFile(Program.path + "image\\btnPlay_1.png");
                        TimeVide.Start();
                    }
                    else
                    {
                        btnPlay.Image = Image.FromFile(Program.path + "image\\btnPlay_2.png");
                        TimeVide.Stop();
                    }
                    vlc_api.Pause();
                }
            }

        }

        /// <summary>
        /// 响应视频面板双击事件
        /// </summary>
        private void MainFrm_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                int state = vlc_api.State();
                // While a video is in state 3 or 4, double-click switches full screen; otherwise
                // it switches between maximised and normal window size.
                if (state == 3 || state == 4)
                {
                    if (full == 1) { FullByMax(); }                  //响应视频面板双击全屏事件
                    else { FullByMin(); }                               //响应视频面板双击还原事件
                }
                else
                {
                    if (window == 1) { WindowByMax(); }             //响应视频面板双击最大化事件
                    else { WindowByMin(); }                            //响应视频面板双击最小化事件
                }
            }
            catch (Exception ex)
            {
                ErrorLog(-505, "双击全屏异常", ex.ToString());
            }
        }

        /// <summary>
        /// 响应视频自动播放事件
        /// </summary>
        private void TimeVide_Tick(object sender, System.EventArgs e)
        {
            // The end of the video is detected when the slider reaches its maximum. The +1 below
            // makes this reachable; for example, a play time of 119 sets the value to 120, which
            // equals a maximum of 120.
            if (UserSilderPlay.CurrentValue == Convert.ToInt32(UserSilderPlay.maximum))
            {
                // The current video is always stopped first, so Mstart begins from a stopped
                // player.
                Mstop();   //停止当前正在播放的视频
                // Modes 1 and 2 both move to the next entry, mode 3 picks a random one, and mode 5
                // replays the current one. Any other mode just stops. Video.ID 0 or less means
                // there is nothing to play.
                int setMode = DBUtil.SysXml.Pattern(Program.path);
                if (setMode == 1)
                {
                    //顺序循环
                    Video video = DBUtil.VideXml.GetMediaByNext(Program.path);
                    if (video.ID > 0)
                    {
                        this.UserTv.Modify(video.ID);
                        this.Mstart(video.Path);
                    }
                }
                else if (setMode == 2)
                {
                    //顺序循环
                    Video video = DBUtil.VideXml.GetMediaByNext(Program.path);
                    if (video.ID > 0)
                    {
                        this.UserTv.Modify(video.ID);
                        this.Mstart(video.Path);
                    }
                }
                else if (setMode == 3)
                {
                    //随机循环
                    Video video = DBUtil.VideXml.GetVideoByRandom(Program.path);
                    if (video.ID > 0)
                    {
                        this.UserTv.Modify(video.ID);
                        this.Mstart(video.Path);
                    }
                }
                else if (setMode == 5)
                {
                    //播放一曲
                    Video video = DBUtil.VideXml.GetMediaByNow(Program.path);
                    if (video.ID > 0)
                    {
                        this.UserTv.Modify(video.ID);
                        this.Mstart(video.Path);
                    }
                }
            }
            else
            {
                float speed = vlc_api.GetPlayRate();
                // The slider is driven by the player time plus one second, and the label shows
                // elapsed time against total time.
                UserSilderPlay.CurrentValue = (int)vlc_api.GetPlayTime() + 1;
                lblVideoTime.Text = string.Format("{0}/{1}",
                    BaseHelper.TimeByString(UserSilderPlay.CurrentValue), BaseHelper.TimeByString(Convert.ToInt32(UserSilderPlay.maximum)));
            }
        }

        /// <summary>
        /// 响应音量提示隐藏事件
        /// </summary>
        private void TimeAudio_Tick(object sender, System.EventArgs e)
        {
            UserAudio.Visible = false;
            TimeAudio.Stop();
        }

        /// <summary>
        /// Every socket message comes through here, possibly on a worker thread. Handlers that
        /// touch the UI re-invoke SocketAccept on the UI thread, which dispatches the message again
        /// by type, so a message type must map to exactly one handler.
        /// </summary>
        private void SocketAccept(object sender, ReceiveEventArgs e)
        {
            if (e.MessageType == MessageType.Online)
                Online(sender, e);
            if (e.MessageType == MessageType.Offline)
                Offline(sender, e);
            if (e.MessageType == MessageType.Update)
                Update(sender, e);
            if (e.MessageType == MessageType.One)
                One(sender, e);
            if (e.MessageType == MessageType.Message)
                Message(sender, e);
            if (e.MessageType == MessageType.Comment)
                Comment(sender, e);
            if (e.MessageType == MessageType.Service)
                Service(sender, e);
            if (e.MessageType == MessageType.Authorize)
            {
                // While VolumeLicensing is false, Data is a 16-bit progress number for sysPermFrm.
                // While it is true, only the "接收结束" title is acted on.
                if (!VolumeLicensing)
                {
                    int value = System.Convert.ToInt16(e.Data);
                    sysPermFrm.Update(e.Title, value);
                }
                else
                {
                    if (e.Title == "接收结束")
                    {
                        // The flag is cleared before copying, so later sync messages go back to
                        // progress updates.
                        VolumeLicensing = false;
                        String aa = Program.path + "data\\code.db";
                        String bc = Program.path + "download\\codeX.db";
                        String value = "";
                        // If data\code.db exists it replaces download\codeX.db completely; any old
                        // copy is deleted first. BaseHelper.Perm runs whether or not the copy
                        // happened.
                        if (BaseHelper.FileCheck(aa))
                        {
                            if (BaseHelper.FileCheck(bc))
                            {
                                File.Delete(bc);
                            }
                            StreamWriter file = new StreamWriter(bc);
                            StreamReader aar = new StreamReader(aa);
                            value += aar.ReadToEnd();
                            file.Write(value);
                            aar.Close();
                            file.Close();
                        }
                        BaseHelper.Perm(Program.path);
                    }
                }
            }
            if (e.MessageType == MessageType.Text)
                Recevie_Text(sender, e);
            if (e.MessageType == MessageType.News)
                this.News(sender, e);
            if (e.MessageType == MessageType.ActivaTing)
                ActivaTing(sender, e);
            if (e.MessageType == MessageType.BackAuthorize)
            {
                if (e.Title == "接收结束")
                {
                    VolumeLicensing = false;
                }
            }
            if (e.MessageType == MessageType.StopSending)
            {
                // An empty path means there is no backup file, and nothing is sent.
                string strPath = BaseHelper.FileName(Program.path + "upload\\backup");

                if(strPath != "")
                    this.socketServer.OnFile(strPath, "AA");
            }
            if (e.MessageType == MessageType.pictureInfo)
            {
                Pictureinfo(sender, e);
            }
            if (e.MessageType == MessageType.popNewsInfo)
            {
                PopNewsInfo(sender, e);
            }
            if (e.MessageType == MessageType.isLink)
            {
                on_Link(sender, e);
            }
        }

        private void ActivaTing(object sender, ReceiveEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Marshals by calling SocketAccept again on the UI thread, which routes back here
                // by message type. Data "0" means activation succeeded and the user is signed out
                // so they log in again; any other Data is shown as the message.
                SocketEvent socket = new SocketEvent(SocketAccept);
                this.Invoke(socket, new object[] { sender, e });
            }
            else
            {
                if (e.Data == "0")
                {
                    MessageBox.Show(this, "激活成功，请重新登录！", "提示");
                    this.Quit_Click(sender, e);
                }
                else
                {
                    MessageBox.Show(this, e.Data, "提示");
                }
            }
        }

        /// <summary>
        /// 服务器接受升级服务处理信息
        /// </summary>
        private void Service(object sender, ReceiveEventArgs e)
        {
            if (this.InvokeRequired)
            {
                SocketEvent socket = new SocketEvent(SocketAccept);
                this.Invoke(socket, new object[] { sender, e });
            }
            else
            {
                if (System.Convert.ToBoolean(e.Data))
                {
                    MessageBox.Show(this, "升级服务提交成功！", "提示");
                }
                else
                {
                    MessageBox.Show(this, "升级服务提交失败！", "提示");
                }
            }
        }

        /// <summary>
        /// 服务器接受评论处理信息
        /// </summary>
        private void Comment(object sender, ReceiveEventArgs e)
        {
            if (this.InvokeRequired)
            {
                SocketEvent socket = new SocketEvent(SocketAccept);
                this.Invoke(socket, new object[] { sender, e });
            }
            else
            {
                if (System.Convert.ToBoolean(e.Data))
                {
                    MessageBox.Show(this, "添加视频评论成功！", "提示");
                }
                else
                {
                    MessageBox.Show(this, "添加视频评论失败！", "提示");
                }
            }
        }

        /// <summary>
        /// 服务器接受留言处理信息
        /// </summary>
        private void Message(object sender, ReceiveEventArgs e)
        {
            if (this.InvokeRequired)
            {
                SocketEvent socket = new SocketEvent(SocketAccept);
                this.Invoke(socket, new object[] { sender, e });
            }
            else
            {
                if (System.Convert.ToBoolean(e.Data))
                {
                    MessageBox.Show(this, "添加留言成功！", "提示");
                }
                else
                {
                    MessageBox.Show(this, "添加留言失败！", "提示");
                }
            }
        }

        delegate void SocketEvent(object sender, ReceiveEventArgs e);

        /// <summary>
        /// Runs on the calling thread; it reports through Player and does not touch controls
        /// itself.
        /// </summary>
        private void One(object sender, ReceiveEventArgs e)
        {
            Video av = DBUtil.VideXml.GetMediaByNow(Program.path);
            String file = av.Path;

            XmlDocument doc = new XmlDocument();
            // Clearing XmlResolver stops the server reply from loading external entities or DTDs.
            doc.XmlResolver = null;
            try
            {
                // A reply that is not valid XML is reported as a server error and nothing is
                // decoded.
                doc.LoadXml(e.Data);
            }
            catch (Exception)
            {
                this.Player(-1, "服务器返回信息异常!", "");
                return;
            }
            XmlElement msg = (XmlElement)doc.SelectSingleNode("/body");

            // decree true means the server allows playback and sends the key; false carries a text
            // reason instead.
            bool boolean = System.Convert.ToBoolean(msg.SelectSingleNode("decree").InnerText);
            if (boolean)
            {
                String key = msg.SelectSingleNode("key").InnerText;
                String fileMd5Old = msg.SelectSingleNode("md5").InnerText;
                int len;
                String fileMd5New = BaseHelper.FileMd5(file, out len);
                // FileMd5 returns "-1" when the file cannot be read; len is the file length that
                // OnUndo needs.
                if (fileMd5New == "-1")
                {
                    Player(-1, "找不到此文件路径!", file); return;
                }
                // OnUndo returning 0 means the file was decoded and playback proceeds; any other
                // code is reported as a local failure.
                int code = videHelper.OnUndo(file, Program.path, key, len);
                if (code == 0) { Player(0, "", file); }
                else { Player(-1, "由于本地电脑未知原因导致解码失败!", file); }
            }
            else
            {
                String mString = msg.SelectSingleNode("text").InnerText;
                // Two known server texts are replaced with clearer guidance. Code 202 asks for
                // batch authorisation only when data\code.db does not yet exist.
                if (mString == "观看出错,代码203") { Player(-1, "视频文件不完整，请重新从网站下载或者从光盘中复制该文件!", file); return; }
                if (mString == "观看出错,代码202")
                {
                    if (!BaseHelper.FileCheck(Program.path + "data\\code.db")) Player(-1, "您未进行过批量授权操作，建议您通过批量授权获取所有视频观看权限!", file);
                    else Player(-1, "视频文件播放权限不够!", file); return;
                }
                Player(-1, mString, file); return;
            }
        }

        private void Recevie_Text(object sender, ReceiveEventArgs e)
        {
            if (this.InvokeRequired)
            {
                SocketEvent socket = new SocketEvent(SocketAccept);
                this.Invoke(socket, new object[] { sender, e });
            }
            else
            {
                if (e.Title == "接收结束")
                {
                    MessageBox.Show(this, "视频字幕下载完毕！", "提示");
                }
                else if (e.Title == "下载失败")
                {
                    MessageBox.Show(this, "视频字幕下载失败！", "提示");
                }
            }
        }

        /// <summary>
        /// 广告标签
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void on_Link(object sender, ReceiveEventArgs e)
        {
            // Only the "isLink" title is handled. Each message replaces links.db with Data.
            if (e.Title == "isLink")
            {
                if (this.InvokeRequired)
                {
                    SocketEvent socket = new SocketEvent(SocketAccept);
                    this.Invoke(socket, new object[] { sender, e });
                }
                else
                {
                    string value = e.Data;
                    string fileName = Program.path + "plugins\\media_library\\links.db";
                    StreamWriter file = new StreamWriter(fileName);
                    file.Write(value);
                    file.Close();
                }
            }
        }

        /// <summary>
        /// 广告控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Pictureinfo(object sender, ReceiveEventArgs e)
        {
            // Only the "广告控件" title is handled. Each message replaces pic.db with Data.
            if (e.Title == "广告控件")
            {
                if (this.InvokeRequired)
                {
                    SocketEvent socket = new SocketEvent(SocketAccept);
                    this.Invoke(socket, new object[] { sender, e });
                }
                else
                {
                    string value = e.Data;
                    string fileName = Program.path + "plugins\\media_library\\pic.db";
                    StreamWriter file = new StreamWriter(fileName);
                    file.Write(value);
                    file.Close();
                }
            }
        }

        private async void PopNewsInfo(object sender, ReceiveEventArgs e)
        {
            if (e.Title == "接收结束")  //显示广播消息界面
            {
                if (this.InvokeRequired)
                {
                    SocketEvent socket = new SocketEvent(SocketAccept);
                    this.Invoke(socket, new object[] { sender, e });
                }
                else      //如果不用上面这种方式会跨线程访问UI资源，异常
                {
                    List<popNews> newsList = new List<popNews>();

                    // The list is read from the stored file, not from the message; a null result
                    // shows nothing.
                    newsList = DBUtil.Xml.popNewsXML.GetNewsList(Program.path);

                    if (null != newsList) {
                        for (int n = 0; n < newsList.Count; n++)
                        {
                            // Each notice gets its index n, and the next window opens five seconds
                            // later. The wait is awaited, so the UI thread keeps running meanwhile.
                            PopNews new_form = new PopNews(newsList[n], n);

                            new_form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
                            new_form.ShowInTaskbar = false;
                            new_form.TopMost = true;
                            new_form.Show();
                            await System.Threading.Tasks.Task.Delay(5000);
                        }
                    }
                }
            }
        }

        //广播界面
        private void News(object sender, ReceiveEventArgs e)
        {
            if (e.Title == "接收结束")  //显示广播消息界面
            {
                if (this.InvokeRequired)
                {
                    SocketEvent socket = new SocketEvent(SocketAccept);
                    this.Invoke(socket, new object[] { sender, e });
                }
                else      //如果不用上面这种方式会跨线程访问UI资源，异常
                {
                    // The downloaded info.db is parsed, stored through NewsXml.Insert, and then
                    // shown in a non-modal window owned by this form.
                    News news = NewsXml.Resolve(Program.path + "download\\info.db");
                    NewsXml.Insert(Program.path, news);
                    NewsFrm self = new NewsFrm(news);
                    self.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
                    self.ShowInTaskbar = false;
                    self.TopMost = true;
                    self.Show(this);
                }
            }
        }
      }
    #endregion
}
