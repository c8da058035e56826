/*
 * Builds the overlay picture buttons on the player panel and handles the commands of the main
 * form: login, renewal, activation, settings, news, help, about, forum, website, license restore,
 * license management, messages, course comments and study records. Many handlers branch on
 * SysXml.Mode(Program.path). When it is true they work through the shared socketServer; otherwise
 * they open a different form or show a notice saying HTTP mode lacks the feature. The handlers
 * share form state: the Login flag, user, VideoID, VolumeLicensing and sysPermFrm. Button images
 * load from Program.path + "image\\picture\\", so that folder must hold the named files before
 * InitializePictureBox runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DBUtil;
using System.IO;
using Common;
using System.Configuration;
using System.Diagnostics;
using setup;
using Service;

namespace CYDARA
{
    /// <summary>
    /// MainForm
    /// </summary>
    public partial class MainFrm : Form
    {
        /// <summary>
        /// These four delegate types only declare handler shapes: a video list with a string
        /// argument, a path, an id with title and path, and a parameterless call.
        /// </summary>
        public delegate void MainEvent(List<Video> list,string args);
        public delegate void MplayerEvent(string path);
        public delegate void PlayerEvent(int Identity, string title, string path);
        public delegate void intiPicXMLEvent();

        #region 播放讲次图片左右按钮
        /// <summary>
        /// Creates six PictureBox buttons, adds them to the existing playerPanel and sets up each
        /// one; playerPanel must already be constructed when this runs. The Visible values set here
        /// are only starting values, because isShow runs last and can change them.
        /// </summary>
        private void InitializePictureBox()
        {
            btnLastBox = new PictureBox();
            btnNext = new PictureBox();
            btnMsgBox = new PictureBox();
            btnMsgCloseBox = new PictureBox();
            btnOpenFile = new PictureBox();
            btnOpenPictureBox = new PictureBox();

            // A top-left anchor keeps the panel at a fixed position when the form resizes.
            playerPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            playerPanel.Controls.Add(this.btnOpenFile);
            playerPanel.Controls.Add(this.btnLastBox);
            playerPanel.Controls.Add(this.btnNext);
            playerPanel.Controls.Add(this.btnMsgBox);
            playerPanel.Controls.Add(this.btnMsgCloseBox);
            playerPanel.Controls.Add(this.btnOpenPictureBox);
            playerPanel.BackColor = Color.FromArgb(10, 10, 10);
            playerPanel.Cursor = Cursors.Default;
            // Location is assigned again below, and the later Point(2, 32) is the value that takes
            // effect; Size and Width/Height both give 599 x 464.
            playerPanel.Location = new System.Drawing.Point(9, 40);
            playerPanel.Name = "PanelLeft";
            playerPanel.Size = new System.Drawing.Size(599, 464);
            playerPanel.TabIndex = 18;
            playerPanel.Width = 599;
            playerPanel.Height = 464;
            playerPanel.BackgroundImageLayout = ImageLayout.Center;
            playerPanel.Location = new Point(2, 32);
            // Double-clicking the panel background goes to MainFrm_DoubleClick; clicks on the
            // child picture boxes are not routed here.
            playerPanel.DoubleClick+=new EventHandler(MainFrm_DoubleClick);

            // Each button is anchored top-right, so it keeps its distance from the panel's right
            // edge if the panel is resized.
            btnMsgCloseBox.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            btnMsgCloseBox.Cursor = Cursors.Hand;
            btnMsgCloseBox.Location = new Point(479, 50);
            btnMsgCloseBox.Name = "msgClose";
            btnMsgCloseBox.Size = new Size(20, 20);
            btnMsgCloseBox.TabIndex = 20;
            btnMsgCloseBox.TabStop = false;
            btnMsgCloseBox.Visible = false;
            // Image.FromFile throws if the file is missing, which stops the rest of this setup.
            btnMsgCloseBox.BackgroundImage = Image.FromFile(Program.path + "image\\picture\\close.png");
            btnMsgCloseBox.Click += new EventHandler(this.btnMsgCloseBox_Click);
            // Every button shares pictureButton_MouseLeave and pictureButton_MouseMove, so hover
            // behaviour must be told apart by sender inside those handlers.
            btnMsgCloseBox.MouseLeave += new EventHandler(this.pictureButton_MouseLeave);
            btnMsgCloseBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureButton_MouseMove);

            btnMsgBox.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            btnMsgBox.Cursor = Cursors.Hand;
            // The message area spans x 100 to 499 (100 + 399), and the close button at x 479 with
            // width 20 also ends at 499, so it sits in the area's top-right corner.
            btnMsgBox.Location = new Point(100, 50);
            btnMsgBox.Name = "msgBox";
            btnMsgBox.Size = new Size(399, 314);
            btnMsgBox.TabIndex = 20;
            btnMsgBox.TabStop = false;
            btnMsgBox.Visible = false;
            // This box gets no background image here, so it shows nothing until an image is
            // assigned to it.
            btnMsgBox.Click += new EventHandler(this.btnMsgBox_Click);
            btnMsgBox.MouseLeave += new EventHandler(this.pictureButton_MouseLeave);
            btnMsgBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureButton_MouseMove);

            btnNext.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            btnNext.Cursor = Cursors.Hand;
            // The right arrow ends at x 574 (524 + 50), 25 px inside the 599 px panel, which
            // mirrors the left arrow starting at x 25; their y values differ by 3 px (157 and
            // 154).
            btnNext.Location = new Point(524, 157);
            btnNext.Name = "msgNext";
            btnNext.Size = new Size(50, 100);
            btnNext.TabIndex = 20;
            btnNext.TabStop = false;
            btnNext.Visible = false;
            btnNext.BackgroundImage = Image.FromFile(Program.path + "image\\picture\\right.png");
            btnNext.Click += new EventHandler(this.btnNextbox_Click);
            btnNext.MouseLeave += new EventHandler(this.pictureButton_MouseLeave);
            btnNext.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureButton_MouseMove);

            btnLastBox.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            btnLastBox.Cursor = Cursors.Hand;
            btnLastBox.Location = new Point(25, 154);
            btnLastBox.Name = "msgLast";
            btnLastBox.Size = new Size(50, 100);
            btnLastBox.TabIndex = 20;
            btnLastBox.TabStop = false;
            btnLastBox.Visible = false;
            btnLastBox.BackgroundImage = Image.FromFile(Program.path + "image\\picture\\left.png");
            btnLastBox.Click += new EventHandler(this.btnLastBox_Click);
            btnLastBox.MouseLeave += new EventHandler(this.pictureButton_MouseLeave);
            btnLastBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureButton_MouseMove);

            btnOpenFile.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            btnOpenFile.Cursor = Cursors.Hand;
            // The add-file button is centred horizontally (225 + 150 / 2 = 300, about half of 599)
            // and ends at y 439, near the 464 px bottom.
            btnOpenFile.Location = new Point(225, 389);
            btnOpenFile.Name = "addFile";
            btnOpenFile.Size = new Size(150, 50);
            btnOpenFile.TabIndex = 20;
            btnOpenFile.TabStop = false;
            btnOpenFile.BackgroundImage = Image.FromFile(Program.path + "image\\picture\\add.png");
            btnOpenFile.Click += new EventHandler(this.btnOpenFile_Click);
            btnOpenFile.MouseLeave += new EventHandler(this.pictureButton_MouseLeave);
            btnOpenFile.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureButton_MouseMove);

            // At y 265 this button lies inside the message area's vertical span (50 to 364) and is
            // centred near x 297, so it overlays that area when both are visible.
            btnOpenPictureBox.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            btnOpenPictureBox.Cursor = Cursors.Hand;
            btnOpenPictureBox.Location = new Point(255, 265);
            btnOpenPictureBox.Name = "openPic";
            btnOpenPictureBox.Size = new Size(85, 27);
            btnOpenPictureBox.Visible = false;
            // Every button has TabIndex 20 with TabStop false, so none of them can be reached by
            // keyboard tabbing.
            btnOpenPictureBox.TabIndex = 20;
            btnOpenPictureBox.TabStop = false;
            btnOpenPictureBox.BackgroundImage = Image.FromFile(Program.path + "image\\picture\\pop.png");
            btnOpenPictureBox.Click += new EventHandler(this.btnOpenPictureBox_Click);
            btnOpenPictureBox.MouseLeave += new EventHandler(this.pictureButton_MouseLeave);
            btnOpenPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureButton_MouseMove);

            isShow();
        }
        #endregion

        #region 播课操作按钮//登录//设置//续费//激活//帮助//
        #region 登录/退出
        /// <summary>
        /// Acts only while the prompt label is visible and reads "请登录", so clicks made while
        /// "正在登录，请稍候..." is shown are ignored. In socket mode, a saved user with Auto set sends
        /// credentials straight away with no dialog, and the answer arrives asynchronously.
        /// Otherwise a modal LoginFrm collects them. The HTTP branch opens LoginNet instead.
        /// </summary>
        private void Login_Click(object sender, EventArgs e)
        {
            if (SysXml.Mode(Program.path) && lblLogin.Text == "请登录" && lblLogin.Visible)
            {
                // Login becomes true after the first automatic attempt, so a later click skips
                // auto-login and opens the dialog.
                if (!Login)
                {
                    User user = UserXml.GetUser(Program.path);
                    if (user.Auto)
                    {
                        // The SecondHardware setting is passed to videHelper.Computer and changes
                        // the computer identifier sent with the login.
                        bool SecondHardware = SysXml.getSecondHardware(Program.path);
                        string Computer = videHelper.Computer(SecondHardware);
                        string Mac = videHelper.Mac();
                        string Version = Config.Version();
                        socketServer.Login(user.Account, user.PassWord, Computer, Mac, Version);
                        // Changing the label also blocks repeat clicks, because both branches test
                        // for the exact "请登录" text.
                        lblLogin.Text = "正在登录，请稍候...";
                        Login = true;
                        return;
                    }
                }
                LoginFrm loginFrm = new LoginFrm(socketServer);
                loginFrm.ShowInTaskbar = false;
                loginFrm.ShowDialog();
                loginFrm.Dispose();
                // loginFrm has already been disposed here. The call works only if Login() reads a
                // plain field rather than a control on the form. A fast answer may already have been
                // handled (Online hides the prompt), and the prompt then keeps its "请登录" text.
                if (loginFrm.Login() && lblLogin.Visible)
                {
                    lblLogin.Text = "正在登录，请稍候...";
                }
            }
            else
            {
                // The HTTP path uses the same label guard, so its dialog cannot open while a login
                // is shown as pending.
                if (lblLogin.Text == "请登录" && lblLogin.Visible)
                {
                    LoginNet loginNet = new LoginNet();
                    // The subscription is made before ShowDialog, so an event raised while the
                    // dialog is open still reaches AsyncLogin.
                    loginNet.LoginEvent += new EventHandler<LoginEventArgs>(AsyncLogin);
                    loginNet.ShowInTaskbar = false;
                    loginNet.ShowDialog();
                    loginNet.Dispose();
                }
            }
        }
        #endregion

        #region 授权续费
        /// <summary>
        /// 授权续费
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Renew_Click(object sender, EventArgs e)
        {
            // Renewal works only in socket mode, because the form needs socketServer.
            if (SysXml.Mode(Program.path))
            {
                ActivaTingFrm sysRenewFrm = new ActivaTingFrm(socketServer);
                sysRenewFrm.ShowInTaskbar = false;
                sysRenewFrm.ShowDialog();
                sysRenewFrm.Dispose();
            }
            else
            {
                MessageBox.Show(this, "HTTP模式不支此功能。如需使用此功能，请切换Socket模式！", "提示");
            }
        }
        #endregion

        #region 授权激活
        /// <summary>
        /// 授权激活
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActivaTing_Click(object sender, EventArgs e)
        {
            // Opens a fixed help page with no mode or login check.
            Process.Start("http://www.training.example/help/help14.aspx");
        }
        #endregion

        #region 设置,软件输出静音
        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void System_Click(object sender, EventArgs e)
        {
            // Each click makes a new modeless SysFrm-style window, so several can be open at once.
            // Owner keeps it above the main form, and its SystemEvent goes to SetVout.
            SystemFrm systemFrm = new SystemFrm();
            systemFrm.SystemEvent += new EventHandler<SystemEventArgs>(this.SetVout);
            systemFrm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            systemFrm.Owner = this;
            systemFrm.ShowInTaskbar = false;
            systemFrm.Show();
        }
        #endregion

        #region 系统新闻
        private void SysNews_Click(object sender, EventArgs e)
        {
            // Shown modeless with no owner, so this window can fall behind the main form.
            SysNewFrm sysNewFrm = new SysNewFrm();
            sysNewFrm.Show();
        }
        #endregion

        #region 客户帮助
        /// <summary>
        /// 客户帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SysHelp_Click(object sender, EventArgs e)
        {
            // The JCHelp key must exist in the config file; a missing key gives null, which
            // Process.Start cannot launch.
            string url = ConfigurationManager.AppSettings["JCHelp"];
            Process.Start(url);
        }
        #endregion

        #region 关于
        /// <summary>
        /// 关于
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SysAbout_Click(object sender, EventArgs e)
        {
            // The About dialog receives the same version string that auto-login sends to the
            // server.
            SysAboutFrm sysAboutFrm = new SysAboutFrm(Config.Version());
            sysAboutFrm.ShowInTaskbar = false;
            sysAboutFrm.ShowDialog();
            sysAboutFrm.Dispose();
        }
        #endregion
        #region 访问论坛
        /// <summary>
        /// 客户论坛
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SysBBS_Click(object sender, EventArgs e)
        {
            // Same pattern as help, read from the JCBBS key.
            string url = ConfigurationManager.AppSettings["JCBBS"];
            Process.Start(url);
        }
        #endregion

        #region 访问官方网站
        /// <summary>
        /// 访问官方网站
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SysIndex_Click(object sender, EventArgs e)
        {
            // Same pattern, read from the JCURL key.
            string url = ConfigurationManager.AppSettings["JCURL"];
            Process.Start(url);

        }
        #endregion

        #region 授权恢复
        /// <summary>
        /// 恢复
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RePerm_Click(object sender, EventArgs e)
        {
            // Rebuilds data\code.db by copying the full contents of download\codeX.db into it,
            // deleting any existing copy first. BaseHelper.Perm is called after both streams
            // close, so it runs on the restored file.
            string PermFile = Program.path + "data\\code.db";
            string BkPermFile = Program.path + "download\\codeX.db";
            string strPerm = "";
            // When the backup is missing, nothing on disk changes and only a notice appears.
            if (BaseHelper.FileCheck(BkPermFile))
            {
                if (BaseHelper.FileCheck(PermFile)) File.Delete(PermFile);
                StreamWriter sw = new StreamWriter(PermFile);
                StreamReader sr = new StreamReader(BkPermFile);
                strPerm += sr.ReadToEnd();
                sw.Write(strPerm);
                sr.Close();
                sw.Close();
                BaseHelper.Perm(Program.path);
                // Passing null as owner means this box is not tied to the main form.
                MessageBox.Show(null, "恢复成功！", "温馨提示");
            }
            else
            {
                MessageBox.Show(null, "备份授权文件不存在,无法恢复!", "温馨提示");
            }
        }
        #endregion

        #region 授权管理
        /// <summary>
        /// 授权管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SysPerm_Click(object sender, EventArgs e)
        {
            // In socket mode, license management is blocked while VolumeLicensing is true.
            // Otherwise a new SysPermFrm is stored in the sysPermFrm field, replacing any earlier
            // reference, and gets socketServer with user.Authorize. HTTP mode hands the whole user
            // to SysPermNet.
            if (SysXml.Mode(Program.path))
            {
                if (VolumeLicensing) MessageBox.Show(this, "后台正在批量授权，请稍等！", "提示");
                else
                {
                    // The field is reassigned on every click, so an earlier window stays open but
                    // is no longer referenced by sysPermFrm.
                    sysPermFrm = new SysPermFrm(socketServer, user.Authorize);
                    sysPermFrm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                    sysPermFrm.Owner = this;
                    sysPermFrm.ShowInTaskbar = false;
                    sysPermFrm.Show();
                }
            }
            else
           {
               SysPermNet netSysPerm=new SysPermNet(user);
               netSysPerm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                netSysPerm.Owner = this;
                netSysPerm.ShowInTaskbar = false;
                netSysPerm.Show();
            }
        }
        #endregion

        #region 在线留言
        /// <summary>
        /// 在线留言
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SysWord_Click(object sender, EventArgs e)
        {
            // Messages need both socket mode and user.State == 1. The else branch checks State
            // first, so a logged-out user in HTTP mode sees the login prompt and not the mode
            // notice.
            if (SysXml.Mode(Program.path) && user.State == 1)
            {
                SysWordFrm sysWordFrm = new SysWordFrm(socketServer);
                sysWordFrm.ShowInTaskbar = false;
                sysWordFrm.ShowDialog();
                sysWordFrm.Dispose();
            }
            else
            {
                if (user.State != 1)
                {
                    MessageBox.Show(this, "请先登录！", "提示");
                }
                else
                {
                    MessageBox.Show(this, "HTTP模式，不支持留言功能。如需使用此功能，请切换Socket模式！", "提示");
                }
            }
        }
        #endregion

        #region 发表课程评论
        /// <summary>
        /// 发表课程评论
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SysEval_Click(object sender, EventArgs e)
        {
            if (SysXml.Mode(Program.path))
            {
                // The comment form receives the path of the video whose id is currently held in
                // VideoID.
                Video video = VideXml.GetMediaById(Program.path, VideoID);
                SysEvalFrm sysEvalFrm = new SysEvalFrm(socketServer, video.Path);
                sysEvalFrm.ShowInTaskbar = false;
                sysEvalFrm.ShowDialog();
                sysEvalFrm.Dispose();
            }
            else
            {
                MessageBox.Show(this, "HTTP模式，不支持课程评论功能。如需使用此功能，请切换Socket模式！", "提示");
            }
        }
        #endregion

        #region 学习记录
        /// <summary>
        /// 学习记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SysList_Click(object sender, EventArgs e)
        {
            // Study records open for user.Account in either mode, with no login check here.
            SysListFrm sysListFrm = new SysListFrm(user.Account);
            sysListFrm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            sysListFrm.Owner = this;
            sysListFrm.ShowInTaskbar = false;
            sysListFrm.Show();
        }
        #endregion

        #endregion
    }
}
