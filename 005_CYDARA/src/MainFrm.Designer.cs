#region using

using System;
using System.Drawing;
using System.Windows.Forms;
using UserControlEx;

#endregion

namespace CYDARA
{
    /// <summary>
    /// 主界面
    /// </summary>
    public partial class MainFrm : Form
    {
        #region 窗体设计

        /// <summary>
        /// Builds every control in code; skin images load from Program.path, so missing files throw
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(842, 566);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Icon = Icon.ExtractAssociatedIcon(Program.path + "image\\icon.ico");
            this.FormClosing += new FormClosingEventHandler(MainFrm_FormClosing);
            this.Name = "MainFrm";
            this.Text = "技成播放器";
            this.ResumeLayout(false);

            components = new System.ComponentModel.Container();
            this.mainPanel = new UserControlEx.UserMainPanel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.panelLeftBar = new System.Windows.Forms.Panel();
            this.panelButton = new System.Windows.Forms.Panel();
            this.panelPlayer = new System.Windows.Forms.Panel();
            this.pnlLog = new System.Windows.Forms.Panel();
            this.pnlWait = new System.Windows.Forms.Panel();
            this.btnIco = new System.Windows.Forms.PictureBox();
            this.btnFunction = new System.Windows.Forms.PictureBox();
            this.btnMode = new System.Windows.Forms.PictureBox();
            this.btnDelete = new System.Windows.Forms.PictureBox();
            this.btnAdd = new System.Windows.Forms.PictureBox();
            this.btnHide = new System.Windows.Forms.PictureBox();
            this.btnFullScreen = new System.Windows.Forms.PictureBox();
            this.btnPlay = new System.Windows.Forms.PictureBox();
            this.btnBack = new System.Windows.Forms.PictureBox();
            this.btnOpenFile = new System.Windows.Forms.PictureBox();
            this.btnSound = new System.Windows.Forms.PictureBox();
            this.btnNext = new System.Windows.Forms.PictureBox();
            this.btnStop = new System.Windows.Forms.PictureBox();
            this.btnMin = new System.Windows.Forms.PictureBox();
            this.btnMax = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.btnTaobao = new System.Windows.Forms.PictureBox();
            this.btnAddPic2 = new System.Windows.Forms.PictureBox();
            this.btnAddPic3 = new System.Windows.Forms.PictureBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblList = new System.Windows.Forms.Label();
            this.lblLogin = new System.Windows.Forms.Label();
            this.lblVideoTime = new System.Windows.Forms.Label();
            this.lblDecryption = new System.Windows.Forms.Label();
            this.DecryptionBar = new System.Windows.Forms.ProgressBar();
            this.UserAudio = new UserControlEx.UserLabel();
            this.UserSilderSound = new UserControlEx.UserTrackBar();
            this.UserSilderPlay = new UserControlEx.UserTrackBar();
            this.PanelLeft = new UserControlEx.UserPanel();
            this.UserSrb = new UserControlEx.UserScrollBar();
            this.UserTv = new UserControlEx.UserTreeView();
            this.UserPic = new UserControlEx.UserOpacityPic(Image.FromFile(Program.path + "image\\log.png"));
            this.TimeVide = new System.Windows.Forms.Timer(this.components);
            this.TimeAudio = new System.Windows.Forms.Timer(this.components);
            this.TtpVideo = new System.Windows.Forms.ToolTip(this.components);
            this.lbForward = new System.Windows.Forms.Label();
            this.lbBackward = new System.Windows.Forms.Label();
            this.lbForwardText = new System.Windows.Forms.Label();
            this.lbBackwardText = new System.Windows.Forms.Label();
            this.playerPanel = new System.Windows.Forms.Panel();
            this.silderPlayPanel = new System.Windows.Forms.Panel();

            this.notifyIcon = new System.Windows.Forms.NotifyIcon();//初始化NotifyIcon对象
            notifyIcon.BalloonTipIcon = ToolTipIcon.Warning; // 气球提示类型    
            this.notifyIcon.Icon = Icon.ExtractAssociatedIcon(Program.path + "image\\icon.ico");
            this.notifyIcon.Text = "技成播放器";
            this.notifyIcon.MouseClick += new MouseEventHandler(notifyIcon_MouseClick);
            this.notifyIcon.Visible = false;
            
            currentPicture=getPicture(Program.path, "0"); 
            intipicSum(Program.path);
            this.mainPanel.Controls.Add(this.UserPic);
            this.mainPanel.Controls.Add(this.UserAudio);
            this.mainPanel.Controls.Add(this.panelButton);
            this.mainPanel.Controls.Add(this.playerPanel);
            this.mainPanel.Controls.Add(this.PanelLeft);
            this.mainPanel.Controls.Add(this.panelRight);
            this.mainPanel.Controls.Add(this.panelPlayer);
            this.mainPanel.Controls.Add(this.btnMin);
            this.mainPanel.Controls.Add(this.btnMax);
            this.mainPanel.Controls.Add(this.btnClose);
            this.mainPanel.Controls.Add(this.btnIco);
            this.mainPanel.Controls.Add(this.lblName);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(842, 566);
            this.mainPanel.TabIndex = 0;
            //开启拖拽功能
            this.mainPanel.AllowDrop = true;
            //以下注册事件，完成拖放操作
            this.mainPanel.DragDrop += new DragEventHandler(mainPanel_DragDrop);
            this.mainPanel.DragEnter += new DragEventHandler(mainPanel_DragEnter);
            this.mainPanel.BackgroundImage = Image.FromFile(Program.path + "image\\main.png");
            this.mainPanel.MouseDown += new MouseEventHandler(MainFrm_MouseDown);
            this.mainPanel.DoubleClick += new EventHandler(btnMax_Click);
            //
            // PanelLeft
            //
            this.PanelLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.PanelLeft.BackColor = System.Drawing.Color.Transparent;
            this.PanelLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PanelLeft.Image = null;
            this.PanelLeft.Location = new System.Drawing.Point(9, 40);
            this.PanelLeft.Name = "PanelLeft";
            this.PanelLeft.ShowName = "";
            this.PanelLeft.Size = new System.Drawing.Size(138, 433);
            this.PanelLeft.TabIndex = 18;

            this.PanelLeft.BackColor = Color.FromArgb(36, 36, 37);
            this.PanelLeft.Width = 599;
            this.PanelLeft.Height = 464;
            this.PanelLeft.Location = new Point(2, 32);

            this.PanelLeft.MouseDown += new MouseEventHandler(PanelLeft_MouseDown);
            this.PanelLeft.MouseMove += new MouseEventHandler(PanelLeft_MouseMove);
            this.PanelLeft.DoubleClick += new EventHandler(MainFrm_DoubleClick);
            //
            // panelPlayer
            //
            this.panelPlayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.panelPlayer.Controls.Add(this.pnlWait);
            this.panelPlayer.Controls.Add(this.pnlLog);
            this.panelPlayer.Location = new System.Drawing.Point(193, 40);
            this.panelPlayer.Name = "panelPlayer";
            this.panelPlayer.Size = new System.Drawing.Size(599, 468);
            this.panelPlayer.TabIndex = 16;

            this.panelPlayer.BackColor = Color.FromArgb(10, 10, 10);
            this.panelPlayer.Location = new Point(2, 32);
            //
            // panelRight
            //
            this.panelRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelRight.Controls.Add(this.lblList);
            this.panelRight.Controls.Add(this.lblLogin);
            this.panelRight.Controls.Add(this.btnTaobao);
            this.panelRight.Controls.Add(this.btnAddPic2);
            this.panelRight.Controls.Add(this.btnAddPic3);
            this.panelRight.Controls.Add(this.btnFunction);
            this.panelRight.Controls.Add(this.btnMode);
            this.panelRight.Controls.Add(this.btnDelete);
            this.panelRight.Controls.Add(this.btnAdd);
            this.panelRight.Controls.Add(this.UserSrb);
            this.panelRight.Controls.Add(this.UserTv);
            this.panelRight.Controls.Add(this.panelLeftBar);
            this.panelRight.TabIndex = 0;
            this.panelRight.Size = new System.Drawing.Size(237, 525);
            this.panelRight.Name = "panelRight";
            this.panelRight.BackgroundImage = Image.FromFile(Program.path + "image\\panelRight_1.png");
            this.panelRight.Width = 237;
            this.panelRight.Height = 530;
            this.panelRight.Location = new System.Drawing.Point(601, 32);
            //
            // silderPlayPanel
            //
            this.silderPlayPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.silderPlayPanel.Location = new System.Drawing.Point(3, 1);
            this.silderPlayPanel.Size = new System.Drawing.Size(567, 13);
            this.silderPlayPanel.TabIndex = 27;
            this.silderPlayPanel.BackColor = Color.Green;
            this.silderPlayPanel.Width = 599;
            this.silderPlayPanel.Height = 13;
            this.silderPlayPanel.Visible = true;

            //
            // panelButton
            //
            this.panelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
           | System.Windows.Forms.AnchorStyles.Left)));
            this.panelButton.Controls.Add(this.UserSilderSound);
            this.panelButton.Controls.Add(this.lbForward);
            this.panelButton.Controls.Add(this.lbBackward);
            this.panelButton.Controls.Add(this.lbBackwardText);
            this.panelButton.Controls.Add(this.lbForwardText);
            this.panelButton.Controls.Add(this.UserSilderPlay);
            this.panelButton.Controls.Add(this.lblVideoTime);
            this.panelButton.Controls.Add(this.btnHide);
            this.panelButton.Controls.Add(this.btnFullScreen);
            this.panelButton.Controls.Add(this.btnPlay);
            this.panelButton.Controls.Add(this.btnBack);
            this.panelButton.Controls.Add(this.btnOpenFile);
            this.panelButton.Controls.Add(this.btnSound);
            this.panelButton.Controls.Add(this.btnNext);
            this.panelButton.Controls.Add(this.btnStop);
            this.panelButton.Location = new System.Drawing.Point(9, 479);
            this.panelButton.Name = "panelButton";
            this.panelButton.Size = new System.Drawing.Size(567, 85);
            this.panelButton.TabIndex = 17;

            this.panelButton.BackColor = Color.FromArgb(2, 3, 7);
            this.panelButton.Width = 599;
            this.panelButton.Height = 66;
            this.panelButton.Location = new Point(2, 496);
            //
            // pnlWait
            //
            this.pnlWait.Controls.Add(this.lblDecryption);
            this.pnlWait.Controls.Add(this.DecryptionBar);
            this.pnlWait.Location = new System.Drawing.Point(8, 10);
            this.pnlWait.Name = "pnlWait";
            this.pnlWait.Size = new System.Drawing.Size(300, 97);
            this.pnlWait.TabIndex = 1;
            this.pnlWait.Visible = false;
            //
            // pnlLog
            //
            this.pnlLog.Location = new System.Drawing.Point(0, 0);
            this.pnlLog.Name = "pnlLog";
            this.pnlLog.TabIndex = 1;
            this.pnlLog.Size = new System.Drawing.Size(599, 468);
            this.pnlLog.BackgroundImage = Image.FromFile(Program.path + "image\\main_log.png");
            //
            // lblDecryption
            //
            this.lblDecryption.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblDecryption.AutoSize = true;
            this.lblDecryption.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblDecryption.Location = new System.Drawing.Point(1, 23);
            this.lblDecryption.Name = "lblDecryption";
            this.lblDecryption.Size = new System.Drawing.Size(161, 12);
            this.lblDecryption.TabIndex = 1;
            this.lblDecryption.Text = "正在进行视频解码,请等待...";
            //
            // DecryptionBar
            //
            this.DecryptionBar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.DecryptionBar.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.DecryptionBar.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.DecryptionBar.Location = new System.Drawing.Point(3, 42);
            this.DecryptionBar.Name = "DecryptionBar";
            this.DecryptionBar.Size = new System.Drawing.Size(294, 23);
            this.DecryptionBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.DecryptionBar.TabIndex = 0;
            //
            // panelLeftBar
            //
            this.panelLeftBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.panelLeftBar.Location = new System.Drawing.Point(4, 476);
            this.panelLeftBar.Name = "panelLeftBar";
            this.panelLeftBar.Size = new System.Drawing.Size(220, 1);
            this.panelLeftBar.TabIndex = 18;
            this.panelLeftBar.BackgroundImage = Image.FromFile(Program.path + "image\\LeftBar_1.png");
            //
            // btnTaobao
            //
            this.btnTaobao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnTaobao.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTaobao.Location = new System.Drawing.Point(42, 480);
            this.btnTaobao.Name = "btnTaobao";
            this.btnTaobao.Size = new System.Drawing.Size(25, 23);
            this.btnTaobao.TabIndex = 12;
            this.btnTaobao.TabStop = false;
            this.btnTaobao.Image = Image.FromFile(Program.path + "image\\tao.png");
            this.TtpVideo.SetToolTip(this.btnTaobao, "官方淘宝店");
            this.btnTaobao.Click += new EventHandler(btnTaobao_Click);
            this.btnTaobao.MouseLeave += new EventHandler(button_MouseLeave);
            this.btnTaobao.MouseMove += new MouseEventHandler(button_MouseMove);
            //
            // btnAddPic2
            //
            this.btnAddPic2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnAddPic2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddPic2.Location = new System.Drawing.Point(72, 480);
            this.btnAddPic2.Name = "btnAddPic2";
            this.btnAddPic2.Size = new System.Drawing.Size(25, 23);
            this.btnAddPic2.TabIndex = 12;
            this.btnAddPic2.TabStop = false;
            this.btnAddPic2.Click += new EventHandler(btnJob_Click);
            this.btnAddPic2.MouseLeave += new EventHandler(button_MouseLeave);           
            this.btnAddPic2.MouseMove += new MouseEventHandler(button_MouseMove);
            string addpic2=System.Configuration.ConfigurationManager.AppSettings["AddPic2"];
            if (addpic2!=null)
            {   
                this.btnAddPic2.Image = Image.FromFile(Program.path + "image\\" + btnAddPic2.Name + ".png");
                btnAddPic2.Visible = true;
                string text=System.Configuration.ConfigurationManager.AppSettings["AddPicStr2"];
                this.TtpVideo.SetToolTip(this.btnAddPic2,text);
            }
            else
                btnAddPic2.Visible = false;
            //
            // btnAddPic3
            //
            this.btnAddPic3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnAddPic3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddPic3.Location = new System.Drawing.Point(102, 480);
            this.btnAddPic3.Name = "btnAddPic3";
            this.btnAddPic3.Size = new System.Drawing.Size(25, 23);
            this.btnAddPic3.TabIndex = 12;
            this.btnAddPic3.TabStop = false;
            this.btnAddPic3.BackColor = Color.Red;
            this.btnAddPic3.Click += new EventHandler(btnAddPic3_Click);
            this.btnAddPic3.MouseLeave += new EventHandler(button_MouseLeave);
            this.btnAddPic3.MouseMove += new MouseEventHandler(button_MouseMove);
            string addpic3 = System.Configuration.ConfigurationManager.AppSettings["AddPic3"];
            if (addpic3 != null)
            {
                this.btnAddPic3.Image = Image.FromFile(Program.path + "image\\" + btnAddPic3.Name + ".png");
                btnAddPic3.Visible = true;
                string text = System.Configuration.ConfigurationManager.AppSettings["AddPicStr3"];
                this.TtpVideo.SetToolTip(this.btnAddPic3, text);
            }
            else
                btnAddPic3.Visible = false;
            //
            // btnFunction
            //
            this.btnFunction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnFunction.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFunction.Location = new System.Drawing.Point(12, 480);
            this.btnFunction.Name = "btnFunction";
            this.btnFunction.Size = new System.Drawing.Size(25, 23);
            this.btnFunction.TabIndex = 12;
            this.btnFunction.TabStop = false;
            this.btnFunction.Image = Image.FromFile(Program.path + "image\\btnFunction_2.png");
            this.TtpVideo.SetToolTip(this.btnFunction, "视频功能");
            this.btnFunction.Click += new EventHandler(btnFunction_Click);
            this.btnFunction.MouseLeave += new EventHandler(button_MouseLeave);
            this.btnFunction.MouseMove += new MouseEventHandler(button_MouseMove);
            //
            // btnMode
            //
            this.btnMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMode.Location = new System.Drawing.Point(140, 480);
            this.btnMode.Name = "btnMode";
            this.btnMode.Size = new System.Drawing.Size(25, 23);
            this.btnMode.TabIndex = 12;
            this.btnMode.TabStop = false;
            this.btnMode.Image = Image.FromFile(Program.path + "image\\btnMode_2.png");
            this.TtpVideo.SetToolTip(this.btnMode, "播放模式");
            this.btnMode.Click += new EventHandler(btnMode_Click);
            this.btnMode.MouseLeave += new EventHandler(button_MouseLeave);
            this.btnMode.MouseMove += new MouseEventHandler(button_MouseMove);
            //
            // btnDelete
            //
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelete.Location = new System.Drawing.Point(194, 480);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(25, 23);
            this.btnDelete.TabIndex = 14;
            this.btnDelete.TabStop = false;
            this.btnDelete.Image = Image.FromFile(Program.path + "image\\btnDelete_2.png");
            this.TtpVideo.SetToolTip(this.btnDelete, "删除文件");
            this.btnDelete.Click += new EventHandler(btnDelete_Click);
            this.btnDelete.MouseLeave += new EventHandler(button_MouseLeave);
            this.btnDelete.MouseMove += new MouseEventHandler(button_MouseMove);
            //
            // btnAdd
            //
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdd.Location = new System.Drawing.Point(167, 480);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(25, 23);
            this.btnAdd.TabIndex = 13;
            this.btnAdd.TabStop = false;
            this.btnAdd.Image = Image.FromFile(Program.path + "image\\btnAdd_2.png");
            this.TtpVideo.SetToolTip(this.btnAdd, "添加文件");
            this.btnAdd.Click += new EventHandler(btnAdd_Click);
            this.btnAdd.MouseLeave += new EventHandler(button_MouseLeave);
            this.btnAdd.MouseMove += new MouseEventHandler(button_MouseMove);
            //
            // lblList
            //
            this.lblList.AutoSize = true;
            this.lblList.BackColor = System.Drawing.Color.Transparent;
            this.lblList.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblList.Location = new System.Drawing.Point(9, 83);
            this.lblList.Name = "lblList";
            this.lblList.Size = new System.Drawing.Size(53, 12);
            this.lblList.TabIndex = 19;
            this.lblList.Text = "播放列表";
            //
            // lblLogin
            //
            this.lblLogin.AutoSize = true;
            this.lblLogin.BackColor = System.Drawing.Color.Transparent;
            this.lblLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLogin.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLogin.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblLogin.Location = new System.Drawing.Point(12, 13);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(40, 12);
            this.lblLogin.TabIndex = 15;
            this.lblLogin.Text = "请登录";
            this.lblLogin.Click += new EventHandler(Login_Click);
            this.lblLogin.MouseLeave += new EventHandler(Label_MouseLeave);
            this.lblLogin.MouseMove += new MouseEventHandler(Label_MouseMove);
            //
            // UserSrb
            //
            this.UserSrb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.UserSrb.ChannelColor = System.Drawing.Color.FromArgb(17, 17, 17);
            this.UserSrb.Minimum = 0;
            this.UserSrb.MinimumSize = new System.Drawing.Size(15, 92);
            this.UserSrb.Name = "UserSrb";
            this.UserSrb.SmallChange = 0;
            this.UserSrb.TabIndex = 17;
            this.UserSrb.DownArrowImage = Image.FromFile(Program.path + "image/Scroll/downarrow.png");
            this.UserSrb.ThumbBottomImage = Image.FromFile(Program.path + "image/Scroll/ThumbBottom.png");
            this.UserSrb.ThumbBottomSpanImage = Image.FromFile(Program.path + "image/Scroll/ThumbSpanBottom.png");
            this.UserSrb.ThumbMiddleImage = Image.FromFile(Program.path + "image/Scroll/ThumbMiddle.png");
            this.UserSrb.ThumbTopImage = Image.FromFile(Program.path + "image/Scroll/ThumbTop.png");
            this.UserSrb.ThumbTopSpanImage = Image.FromFile(Program.path + "image/Scroll/ThumbSpanTop.png");
            this.UserSrb.UpArrowImage = Image.FromFile(Program.path + "image/Scroll/uparrow.png");
            this.UserSrb.Location = new Point(215, 110);
            this.UserSrb.Size = new Size(15, panelLeftBar.Location.Y-lblList.Location.Y-28);
            this.UserSrb.Scroll += new EventHandler(UserSrb_Scroll);
            //
            // UserTv
            //
            this.UserTv.Name = "UserTv";
            this.UserTv.Location = new Point(2,110);
            this.UserTv.Size = new Size(220, panelLeftBar.Location.Y - lblList.Location.Y - 28);
            this.UserTv.AutoScroll = false;
            this.UserTv.TabIndex = 2;
            this.UserTv.BackColor = Color.FromArgb(17, 17, 17);
            this.UserTv.TreeViewEvent += new UserControlEx.TreeViewOnEvent(UserTv_TreeViewEvent);
            this.UserTv.ScrollBarEvent += new UserControlEx.ScrollBarOnEvent(UserTv_ScrollBarEvent);
            this.UserTv.MouseDownEvent += new UserControlEx.MouseDownOnEvent(UserTv_MouseDownEvent);
            //
            // UserSilderPlay
            //
            this.UserSilderPlay.BackColor = Color.FromArgb(2, 3, 7);
            this.UserSilderPlay.CurrentValue = 0;
            this.UserSilderPlay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.UserSilderPlay.Location = new System.Drawing.Point(22, 1);
            this.UserSilderPlay.Name = "UserSilderPlay";
            this.UserSilderPlay.Size = new System.Drawing.Size(106, 13);
            this.UserSilderPlay.SliderColor = System.Drawing.Color.FromArgb(77, 153, 223);
            this.UserSilderPlay.SlierImage = Image.FromFile(Program.path + "image\\UserSlider.png");
            this.UserSilderPlay.TabIndex = 20;
            UserSilderPlay.Width = 555;
            UserSilderPlay.Visible = false;
            this.UserSilderPlay.Slider += new UserControlEx.SilderOnSilder(this.UserSilderPlay_Slider);
            //
            // lbForwardText
            // 
            this.lbForwardText.AutoSize = true;
            this.lbForwardText.BackColor = Color.FromArgb(2, 3, 7);
            this.lbForwardText.Font = new System.Drawing.Font("隶书", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbForwardText.ForeColor = System.Drawing.Color.FromArgb(172, 172, 172);
            this.lbForwardText.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbForwardText.Location = new System.Drawing.Point(551, 2);
            this.lbForwardText.Name = "lbForwardText";
            this.lbForwardText.Visible = false;
            TtpVideo.SetToolTip(lbForwardText, "点击恢复默认播放速度");
            this.lbForwardText.MouseMove += new MouseEventHandler(lbForwardText_MouseMove);
            this.lbForwardText.MouseLeave += new EventHandler(lbForwardText_MouseLeave);
            this.lbForwardText.Click += new EventHandler(lbWardText_Click);
            // 
            //lbBackwardText
            //
            this.lbBackwardText.AutoSize = true;
            this.lbBackwardText.BackColor = Color.FromArgb(2, 3, 7);
            this.lbBackwardText.Font = new System.Drawing.Font("隶书", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))); this.lbBackwardText.ForeColor = System.Drawing.Color.FromArgb(172, 172, 172); 
            this.lbBackwardText.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbBackwardText.Location = new System.Drawing.Point(22, 2);
            this.lbBackwardText.Name = "lbBackwardText";
            this.lbBackwardText.Visible = false;
            TtpVideo.SetToolTip(lbBackwardText, "点击恢复默认播放速度");
            this.lbBackwardText.MouseMove += new MouseEventHandler(lbForwardText_MouseMove);
            this.lbBackwardText.MouseLeave += new EventHandler(lbForwardText_MouseLeave);
            this.lbBackwardText.Click += new EventHandler(lbWardText_Click);
            //
            //lbBackward
            //
            this.lbBackward.AutoSize = true;
            this.lbBackward.BackColor = Color.FromArgb(2, 3, 7);
            this.lbBackward.Font = new System.Drawing.Font("隶书", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))); this.lbBackward.ForeColor = System.Drawing.Color.FromArgb(172, 172, 172); 
            this.lbBackward.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbBackward.Location = new System.Drawing.Point(1, 2);
            this.lbBackward.Text = "<<";
            this.lbBackward.Name = "lbBackward";
            this.lbBackward.Visible = false;
            this.TtpVideo.SetToolTip(this.lbBackward, "减速播放（长按可快退或热键:\"←\"）");
            this.lbBackward.MouseMove += new MouseEventHandler(lbBackward_MouseMove);
            this.lbBackward.MouseLeave += new EventHandler(lbBackward_MouseLeave);
            this.lbBackward.Click += new EventHandler(lbBackward_Click);
            this.lbBackward.MouseDown += new MouseEventHandler(lbBackward_MouseDown);
            this.lbBackward.MouseUp += new MouseEventHandler(lbBackward_MouseUp);
            //
            //lbForward
            //
            this.lbForward.AutoSize = true;
            this.lbForward.BackColor = Color.FromArgb(2, 3, 7);
            this.lbForward.Font = new System.Drawing.Font("隶书", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))); this.lbForward.ForeColor = System.Drawing.Color.FromArgb(172, 172, 172); 
            this.lbForward.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbForward.Location = new System.Drawing.Point(panelButton.Width-18 , 2);
            this.lbForward.Text = ">>";
            this.lbForward.Visible = false;
            this.TtpVideo.SetToolTip(this.lbForward, "加速播放（长按可快进或热键:\"→\"）");
            this.lbForward.MouseMove += new MouseEventHandler(lbBackward_MouseMove);
            this.lbForward.MouseLeave += new EventHandler(lbBackward_MouseLeave);
            this.lbForward.Click += new EventHandler(lbForward_Click);
            this.lbForward.MouseDown += new MouseEventHandler(lbForward_MouseDown);
            this.lbForward.MouseUp += new MouseEventHandler(lbForward_MouseUp);
            // 
            // lblVideoTime
            //
            this.lblVideoTime.AutoSize = true;
            this.lblVideoTime.Font = new System.Drawing.Font("隶书", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVideoTime.ForeColor = System.Drawing.Color.FromArgb(172, 172, 172);
            this.lblVideoTime.Location = new System.Drawing.Point(1, 17);
            this.lblVideoTime.Name = "lblVideoTime";
            this.lblVideoTime.Size = new System.Drawing.Size(0, 11);
            this.lblVideoTime.Text = "00:00/00:00";
            this.lblVideoTime.TabIndex = 20;
            this.lblVideoTime.Visible = false;
            //
            // btnHide
            //
            this.btnHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHide.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHide.InitialImage = null;
            this.btnHide.Location = new System.Drawing.Point(570, 30);
            this.btnHide.Name = "btnHide";
            this.btnHide.Size = new System.Drawing.Size(24, 24);
            this.btnHide.TabIndex = 15;
            this.btnHide.TabStop = false;
            this.btnHide.Image = Image.FromFile(Program.path + "image/btnHide_2.png");
            this.TtpVideo.SetToolTip(this.btnHide, "收起列表栏");
            this.btnHide.Click += new EventHandler(btnHide_Click);
            this.btnHide.MouseLeave += new EventHandler(button_MouseLeave);
            this.btnHide.MouseMove += new MouseEventHandler(button_MouseMove);
            //
            // btnFullScreen
            //
            this.btnFullScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFullScreen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFullScreen.Location = new System.Drawing.Point(3, 30);
            this.btnFullScreen.Name = "btnFullScreen";
            this.btnFullScreen.Size = new System.Drawing.Size(24, 24);
            this.btnFullScreen.TabIndex = 7;
            this.btnFullScreen.TabStop = false;
            this.btnFullScreen.Image = Image.FromFile(Program.path + "image/Full.png");
            this.btnFullScreen.Click += new EventHandler(btnFull_Click);
            this.btnFullScreen.MouseLeave += new EventHandler(button_MouseLeave);
            this.btnFullScreen.MouseMove += new MouseEventHandler(button_MouseMove);
            this.TtpVideo.SetToolTip(this.btnFullScreen, "全屏 热键:\"回车\"");
            //
            // btnOpenFile
            //
            this.btnOpenFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOpenFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpenFile.Location = new System.Drawing.Point(33, 30);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(24, 24);
            this.btnOpenFile.TabIndex = 9;
            this.btnOpenFile.TabStop = false;
            this.btnOpenFile.Image = Image.FromFile(Program.path + "image/btnOpenFile_2.png");
            this.TtpVideo.SetToolTip(this.btnOpenFile, "打开文件");
            this.btnOpenFile.Click += new EventHandler(btnOpenFile_Click);
            this.btnOpenFile.MouseLeave += new EventHandler(button_MouseLeave);
            this.btnOpenFile.MouseMove += new MouseEventHandler(button_MouseMove);
            //
            // UserSilderSound
            //
            this.UserSilderSound.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.UserSilderSound.BackColor = Color.FromArgb(2, 3, 7);
            this.UserSilderSound.CurrentValue = 0;
            this.UserSilderSound.Cursor = System.Windows.Forms.Cursors.Hand;
            this.UserSilderSound.Location = new System.Drawing.Point(355, 35);
            this.UserSilderSound.Name = "UserSilderSound";
            this.UserSilderSound.Size = new System.Drawing.Size(106, 13);
            this.UserSilderSound.SliderColor = System.Drawing.Color.FromArgb(20, 105, 182);
            this.UserSilderSound.SlierImage = null;
            this.UserSilderSound.TabIndex = 21;
            this.UserSilderSound.maximum=100;
            UserSilderSound.SlierImage = Image.FromFile(Program.path + "image\\Button.png");
            this.UserSilderSound.Slider += new UserControlEx.SilderOnSilder(this.UserSilderSound_Slider);
            //
            // btnSound
            //
            this.btnSound.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnSound.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSound.Location = new System.Drawing.Point(320, 30);
            this.btnSound.Name = "btnSound";
            this.btnSound.Size = new System.Drawing.Size(24, 24);
            this.btnSound.TabIndex = 11;
            this.btnSound.TabStop = false;
            this.btnSound.Image = Image.FromFile(Program.path + "image/btnSound_2.png");
            this.TtpVideo.SetToolTip(this.btnSound, "音量");
            this.btnSound.Click += new EventHandler(btnSound_Click);
            this.btnSound.MouseLeave += new EventHandler(button_MouseLeave);
            this.btnSound.MouseMove += new MouseEventHandler(button_MouseMove);
            //
            // btnNext
            //
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.Location = new System.Drawing.Point(265, 30);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(24, 24);
            this.btnNext.TabIndex = 5;
            this.btnNext.TabStop = false;
            this.btnNext.Image = Image.FromFile(Program.path + "image/btnNext_2.png");
            this.TtpVideo.SetToolTip(this.btnNext, "下一集");
            this.btnNext.Click += new EventHandler(btnNext_Click);
            this.btnNext.MouseLeave += new EventHandler(button_MouseLeave);
            this.btnNext.MouseMove += new MouseEventHandler(button_MouseMove);
            //
            // btnPlay
            //
            this.btnPlay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnPlay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPlay.Location = new System.Drawing.Point(235, 30);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(24, 24);
            this.btnPlay.TabIndex = 4;
            this.btnPlay.TabStop = false;
            this.btnPlay.Image = Image.FromFile(Program.path + "image/btnPlay_2.png");
            this.TtpVideo.SetToolTip(this.btnPlay, "播放");
            this.btnPlay.Click += new EventHandler(btnPlay_Click);
            this.btnPlay.MouseLeave += new EventHandler(button_MouseLeave);
            this.btnPlay.MouseMove += new MouseEventHandler(button_MouseMove);
            //
            // btnBack
            //
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBack.Location = new System.Drawing.Point(205, 30);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(24, 24);
            this.btnBack.TabIndex = 6;
            this.btnBack.TabStop = false;
            this.btnBack.Image = Image.FromFile(Program.path + "image/btnBack_2.png");
            this.TtpVideo.SetToolTip(this.btnBack, "上一集");
            this.btnBack.Click += new EventHandler(btnBack_Click);
            this.btnBack.MouseLeave += new EventHandler(button_MouseLeave);
            this.btnBack.MouseMove += new MouseEventHandler(button_MouseMove);
            //
            // btnStop
            //
            this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnStop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStop.Location = new System.Drawing.Point(175, 30);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(24, 24);
            this.btnStop.TabIndex = 8;
            this.btnStop.TabStop = false;
            this.btnStop.Image = Image.FromFile(Program.path + "image\\btnStop_2.png");
            this.btnStop.Click += new EventHandler(btnStop_Click);
            this.btnStop.MouseLeave += new EventHandler(button_MouseLeave);
            this.btnStop.MouseMove += new MouseEventHandler(button_MouseMove);
            this.TtpVideo.SetToolTip(this.btnStop, "停止");
            //
            // btnMin
            //
            this.btnMin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMin.Location = new System.Drawing.Point(748, 1);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(27, 30);
            this.btnMin.TabIndex = 3;
            this.btnMin.TabStop = false;
            this.btnMin.Image = Image.FromFile(Program.path + "image\\btnMin_2.png");
            this.btnMin.Click += new EventHandler(btnMin_Click);
            this.btnMin.MouseLeave += new EventHandler(button_MouseLeave);
            this.btnMin.MouseMove += new MouseEventHandler(button_MouseMove);
            this.TtpVideo.SetToolTip(this.btnMin, "最小化");
            //
            // btnMax
            //
            this.btnMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMax.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMax.Location = new System.Drawing.Point(776, 1);
            this.btnMax.Name = "btnMax";
            this.btnMax.Size = new System.Drawing.Size(27, 30);
            this.btnMax.TabIndex = 2;
            this.btnMax.TabStop = false;
            this.btnMax.Image = Image.FromFile(Program.path + "image\\btnMax_2.png");
            this.btnMax.Click += new EventHandler(btnMax_Click);
            this.btnMax.MouseLeave += new EventHandler(button_MouseLeave);
            this.btnMax.MouseMove += new MouseEventHandler(button_MouseMove);
            this.TtpVideo.SetToolTip(this.btnMax, "最大化");
            //
            // btnClose
            //
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Location = new System.Drawing.Point(804, 1);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(36, 30);
            this.btnClose.TabIndex = 1;
            this.btnClose.TabStop = false;
            this.btnClose.Image = Image.FromFile(Program.path + "image\\btnClose_2.png");
            this.btnClose.Click += new EventHandler(btnClose_Click);
            this.btnClose.MouseLeave += new EventHandler(button_MouseLeave);
            this.btnClose.MouseMove += new MouseEventHandler(button_MouseMove);
            this.TtpVideo.SetToolTip(this.btnClose, "关闭");
            //
            // btnIco
            //
            this.btnIco.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnIco.Location = new System.Drawing.Point(6, 3);
            this.btnIco.Name = "btnIco";
            this.btnIco.Size = new System.Drawing.Size(32, 25);
            this.btnIco.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnIco.TabIndex = 19;
            this.btnIco.TabStop = false;
            this.btnIco.Image = Image.FromFile(Program.path + "image\\icon.png");
            this.btnIco.Click += new EventHandler(btnIco_Click);
            //
            // UserAudio
            //
            this.UserAudio.Location = new System.Drawing.Point(10, 50);
            this.UserAudio.OnText(" ");
            this.UserAudio.Size = new System.Drawing.Size(100, 15);
            this.UserAudio.Visible = false;
            //
            // lblName
            //
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Font = new System.Drawing.Font("宋体", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName.ForeColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.lblName.Location = new System.Drawing.Point(45, 12);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(70, 12);
            this.lblName.TabIndex = 21;
            this.lblName.Text = "技成播放器 1.6.0.7";
            this.lblName.MouseDown += new MouseEventHandler(MainFrm_MouseDown);

            //
            // TimeVide
            //
            this.TimeVide.Interval = 1000;
            this.TimeVide.Tick += new System.EventHandler(this.TimeVide_Tick);
            //
            // TimeAudio
            //
            this.TimeAudio.Interval = 1500;
            this.TimeAudio.Tick += new System.EventHandler(this.TimeAudio_Tick);
            //
            // TtpVideo
            //
            this.TtpVideo.AutoPopDelay = 5000;
            this.TtpVideo.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.TtpVideo.InitialDelay = 800;
            this.TtpVideo.ReshowDelay = 10;
            this.TtpVideo.ShowAlways = true;
            // UserPic
            this.UserPic.Location = new Point(380, 40);
            this.UserPic.Visible = false;
            InitializePictureBox();
            //
            // main
            //
            this.Controls.Add(this.mainPanel);
        }

        #endregion
    }
}
