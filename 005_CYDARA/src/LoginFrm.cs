using System;
using System.Windows.Forms;
using Common;
using DBUtil;
using Service;

namespace CYDARA
{
    /// <summary>
    /// Socket 模式登录对话框：账号、密码经 SocketServer.Login 连同本机标识发出，记住密码、自动登录保存在 UserXml。
    /// 登录结果由 MainFrm 的 Online 处理。
    /// </summary>
    public class LoginFrm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox btnQuit;
        private PictureBox btnSave;
        private PictureBox btnClose;
        protected Label lbltip;
        private Label lblpassword;
        private Label lblaccount;
        private TextBox txtpassword;
        private TextBox txtaccount;
        private CheckBox chkMemory;
        private CheckBox chkAuto;

        private SocketServer socketServer;
        //是否已发出登录
        private bool login;

        public LoginFrm(SocketServer socketServer)
        {
            InitializeComponent();
            this.socketServer = socketServer;
            this.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\Login\\login.png");
            btnClose.Image = System.Drawing.Image.FromFile(Program.path + "image\\Login\\btnClose_1.png");
            btnQuit.Image = System.Drawing.Image.FromFile(Program.path + "image\\Login\\btnQuit_1.png");
            btnSave.Image = System.Drawing.Image.FromFile(Program.path + "image\\Login\\btnSave_1.png");
            User user = UserXml.GetUser(Program.path);
            if (user.Memory)
            {
                txtaccount.Text = user.Account;
                txtpassword.Text = user.PassWord;
            }
            chkMemory.Checked = user.Memory;
            chkAuto.Checked = user.Auto;
        }

        public LoginFrm(SocketServer socketServer, string message)
            : this(socketServer)
        {
            lbltip.Text = message;
        }

        /// <summary>
        /// 是否已发出登录 (对话框释放后读取)
        /// </summary>
        public bool Login()
        {
            return login;
        }

        /// <summary>
        /// 发出登录
        /// </summary>
        protected virtual void Send(string account, string pass, string hardisk, string mac, bool auto, bool memory)
        {
            UserXml.Insert(Program.path, new User(account, pass, auto, memory));
            socketServer.Login(account, pass, hardisk, mac, setup.Config.Version());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnQuit = new System.Windows.Forms.PictureBox();
            this.btnSave = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.lbltip = new System.Windows.Forms.Label();
            this.lblpassword = new System.Windows.Forms.Label();
            this.lblaccount = new System.Windows.Forms.Label();
            this.txtpassword = new System.Windows.Forms.TextBox();
            this.txtaccount = new System.Windows.Forms.TextBox();
            this.chkMemory = new System.Windows.Forms.CheckBox();
            this.chkAuto = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // btnQuit
            // 
            this.btnQuit.Location = new System.Drawing.Point(233, 190);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(81, 22);
            this.btnQuit.TabIndex = 32;
            this.btnQuit.TabStop = false;
            this.btnQuit.Click += new System.EventHandler(this.btnClose_Click);
            this.btnQuit.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnQuit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(146, 190);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(81, 22);
            this.btnSave.TabIndex = 31;
            this.btnSave.TabStop = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnSave.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Location = new System.Drawing.Point(300, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(21, 21);
            this.btnClose.TabIndex = 33;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // lbltip
            // 
            this.lbltip.AutoSize = true;
            this.lbltip.BackColor = System.Drawing.Color.Transparent;
            this.lbltip.ForeColor = System.Drawing.Color.Red;
            this.lbltip.Location = new System.Drawing.Point(31, 40);
            this.lbltip.MaximumSize = new System.Drawing.Size(280, 0);
            this.lbltip.Name = "lbltip";
            this.lbltip.Size = new System.Drawing.Size(0, 12);
            this.lbltip.TabIndex = 46;
            // 
            // lblpassword
            // 
            this.lblpassword.AutoSize = true;
            this.lblpassword.BackColor = System.Drawing.Color.Transparent;
            this.lblpassword.Location = new System.Drawing.Point(31, 119);
            this.lblpassword.Name = "lblpassword";
            this.lblpassword.Size = new System.Drawing.Size(41, 12);
            this.lblpassword.TabIndex = 45;
            this.lblpassword.Text = "密码：";
            // 
            // lblaccount
            // 
            this.lblaccount.AutoSize = true;
            this.lblaccount.BackColor = System.Drawing.Color.Transparent;
            this.lblaccount.Location = new System.Drawing.Point(31, 80);
            this.lblaccount.Name = "lblaccount";
            this.lblaccount.Size = new System.Drawing.Size(41, 12);
            this.lblaccount.TabIndex = 44;
            this.lblaccount.Text = "账号：";
            // 
            // txtpassword
            // 
            this.txtpassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtpassword.Location = new System.Drawing.Point(89, 114);
            this.txtpassword.MaxLength = 100;
            this.txtpassword.Name = "txtpassword";
            this.txtpassword.PasswordChar = '*';
            this.txtpassword.Size = new System.Drawing.Size(176, 21);
            this.txtpassword.TabIndex = 43;
            // 
            // txtaccount
            // 
            this.txtaccount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtaccount.Location = new System.Drawing.Point(89, 76);
            this.txtaccount.MaxLength = 100;
            this.txtaccount.Name = "txtaccount";
            this.txtaccount.Size = new System.Drawing.Size(176, 21);
            this.txtaccount.TabIndex = 42;
            // 
            // chkMemory
            // 
            this.chkMemory.AutoSize = true;
            this.chkMemory.BackColor = System.Drawing.Color.Transparent;
            this.chkMemory.Location = new System.Drawing.Point(89, 150);
            this.chkMemory.Name = "chkMemory";
            this.chkMemory.TabIndex = 47;
            this.chkMemory.Text = "记住密码";
            this.chkMemory.UseVisualStyleBackColor = false;
            // 
            // chkAuto
            // 
            this.chkAuto.AutoSize = true;
            this.chkAuto.BackColor = System.Drawing.Color.Transparent;
            this.chkAuto.Location = new System.Drawing.Point(185, 150);
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.TabIndex = 48;
            this.chkAuto.Text = "自动登录";
            this.chkAuto.UseVisualStyleBackColor = false;
            // 
            // LoginFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 221);
            this.Controls.Add(this.chkAuto);
            this.Controls.Add(this.chkMemory);
            this.Controls.Add(this.lbltip);
            this.Controls.Add(this.lblpassword);
            this.Controls.Add(this.lblaccount);
            this.Controls.Add(this.txtpassword);
            this.Controls.Add(this.txtaccount);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LoginFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LoginFrm_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region 事件

        private void LoginFrm_MouseDown(object sender, MouseEventArgs e)
        {
            winHelper.MoveFrm(this.Handle);
        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
            PictureBox btn = (PictureBox)sender;
            System.Drawing.Image image = btn.Image;
            btn.Image = System.Drawing.Image.FromFile(Program.path + "image\\Login\\" + btn.Name + "_1.png");
            if (image != null) image.Dispose();
        }

        private void button_MouseMove(object sender, MouseEventArgs e)
        {
            PictureBox btn = (PictureBox)sender;
            System.Drawing.Image image = btn.Image;
            btn.Image = System.Drawing.Image.FromFile(Program.path + "image\\Login\\" + btn.Name + "_2.png");
            if (image != null) image.Dispose();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 账号或密码为空时不发送，提示后对话框保持打开；发送后即关闭，不等待回复。
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string account = txtaccount.Text.Trim();
            string pass = txtpassword.Text;
            if (account == "" || pass == "")
            {
                lbltip.Text = "请输入账号和密码！";
                return;
            }
            bool SecondHardware = SysXml.getSecondHardware(Program.path);
            Send(account, pass, videHelper.Computer(SecondHardware), videHelper.Mac(), chkAuto.Checked, chkMemory.Checked);
            login = true;
            this.Close();
        }

        #endregion
    }
}
