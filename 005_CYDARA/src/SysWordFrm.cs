using System;
using System.Text;
using System.Windows.Forms;
using Common;
using Service;
using setup;

namespace CYDARA
{
    /// <summary>
    /// 在线留言：留言内容以 MessageType.Message 经 SocketServer 发出，服务器的答复由 MainFrm.Message 显示。
    /// </summary>
    public class SysWordFrm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox btnQuit;
        private PictureBox btnSave;
        private PictureBox btnClose;
        private Label lblTitle;
        private TextBox txtContent;

        private SocketServer socketServer;

        public SysWordFrm(SocketServer socketServer)
        {
            InitializeComponent();
            this.socketServer = socketServer;
            this.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\SysWord\\word.png");
            btnClose.Image = System.Drawing.Image.FromFile(Program.path + "image\\SysWord\\btnClose_1.png");
            btnQuit.Image = System.Drawing.Image.FromFile(Program.path + "image\\SysWord\\btnQuit_1.png");
            btnSave.Image = System.Drawing.Image.FromFile(Program.path + "image\\SysWord\\btnSave_1.png");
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtContent = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // btnQuit
            // 
            this.btnQuit.Location = new System.Drawing.Point(424, 222);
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
            this.btnSave.Location = new System.Drawing.Point(337, 222);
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
            this.btnClose.Location = new System.Drawing.Point(520, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(21, 21);
            this.btnClose.TabIndex = 33;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(245, 247, 249);
            this.lblTitle.Location = new System.Drawing.Point(45, 60);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(113, 12);
            this.lblTitle.TabIndex = 40;
            this.lblTitle.Text = "输入您的留言内容：";
            // 
            // txtContent
            // 
            this.txtContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtContent.Location = new System.Drawing.Point(47, 88);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.Size = new System.Drawing.Size(458, 115);
            this.txtContent.TabIndex = 41;
            // 
            // SysWordFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 260);
            this.Controls.Add(this.txtContent);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SysWordFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "在线留言";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysWordFrm_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region 事件

        private void SysWordFrm_MouseDown(object sender, MouseEventArgs e)
        {
            winHelper.MoveFrm(this.Handle);
        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
            PictureBox btn = (PictureBox)sender;
            System.Drawing.Image image = btn.Image;
            btn.Image = System.Drawing.Image.FromFile(Program.path + "image\\SysWord\\" + btn.Name + "_1.png");
            if (image != null) image.Dispose();
        }

        private void button_MouseMove(object sender, MouseEventArgs e)
        {
            PictureBox btn = (PictureBox)sender;
            System.Drawing.Image image = btn.Image;
            btn.Image = System.Drawing.Image.FromFile(Program.path + "image\\SysWord\\" + btn.Name + "_2.png");
            if (image != null) image.Dispose();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 内容为空或太长时不发送，对话框保持打开；发送后即关闭。
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txtContent.Text != "")
            {
                string content = System.Security.SecurityElement.Escape(txtContent.Text);
                string msg = "<?xml version=\"1.0\" encoding=\"utf-8\"?><body><content>" + content + "(" + Config.Version() + ")</content></body>";
                byte[] mg = Encoding.Unicode.GetBytes(msg);
                if (mg.Length < 1400)
                {
                    this.socketServer.Send((byte)MessageType.Message, 0, mg);
                    this.Close();
                }
                else
                {
                    MessageBox.Show(this, "内容太长不能提交！", "提示");
                }
            }
            else
            {
                MessageBox.Show(this, "内容不能为空！", "提示");
            }
        }

        #endregion
    }
}
