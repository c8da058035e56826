/*
 * Borderless dialog that collects a card number and a password and, when both are filled in, wraps
 * them in a small XML body, encodes it as UTF-16 and hands it to the SocketServer passed to the
 * constructor before closing. The constructor loads the background and normal-state button images
 * from Program.path. The hover handlers then swap each PictureBox image by the control's Name.
 * Pressing on the form background passes the window handle to winHelper.MoveFrm.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Common;
using Service;

namespace CYDARA
{
    public class ActivaTingFrm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox btnQuit;
        private PictureBox btnSave;
        private PictureBox btnClose;
        private Label lbltip;
        private Label lblpassword;
        private Label lblcardNo;
        private TextBox txtpassword;
        private TextBox txtcardNo;

        /// <summary>
        /// Supplied by the caller and used only by the save handler to send the card details.
        /// </summary>
        private SocketServer socketServer;

        public ActivaTingFrm(SocketServer socketServer)
        {
            InitializeComponent();
            this.socketServer = socketServer;
            this.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\ActivaTing\\activating.png");
            btnClose.Image = System.Drawing.Image.FromFile(Program.path + "image\\ActivaTing\\btnClose_1.png");
            btnQuit.Image = System.Drawing.Image.FromFile(Program.path + "image\\ActivaTing\\btnQuit_1.png");
            btnSave.Image = System.Drawing.Image.FromFile(Program.path + "image\\ActivaTing\\btnSave_1.png");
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
            this.lblcardNo = new System.Windows.Forms.Label();
            this.txtpassword = new System.Windows.Forms.TextBox();
            this.txtcardNo = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // btnQuit
            // 
            this.btnQuit.Location = new System.Drawing.Point(233, 165);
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
            this.btnSave.Location = new System.Drawing.Point(146, 165);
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
            this.lbltip.Location = new System.Drawing.Point(89, 135);
            this.lbltip.Name = "lbltip";
            this.lbltip.Size = new System.Drawing.Size(0, 12);
            this.lbltip.TabIndex = 46;
            // 
            // lblpassword
            // 
            this.lblpassword.AutoSize = true;
            this.lblpassword.BackColor = System.Drawing.Color.Transparent;
            this.lblpassword.Location = new System.Drawing.Point(31, 109);
            this.lblpassword.Name = "lblpassword";
            this.lblpassword.Size = new System.Drawing.Size(41, 12);
            this.lblpassword.TabIndex = 45;
            this.lblpassword.Text = "密码：";
            // 
            // lblcardNo
            // 
            this.lblcardNo.AutoSize = true;
            this.lblcardNo.BackColor = System.Drawing.Color.Transparent;
            this.lblcardNo.Location = new System.Drawing.Point(31, 70);
            this.lblcardNo.Name = "lblcardNo";
            this.lblcardNo.Size = new System.Drawing.Size(41, 12);
            this.lblcardNo.TabIndex = 44;
            this.lblcardNo.Text = "卡号：";
            // 
            // txtpassword
            // 
            this.txtpassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtpassword.Location = new System.Drawing.Point(89, 104);
            this.txtpassword.MaxLength = 100;
            this.txtpassword.Name = "txtpassword";
            this.txtpassword.PasswordChar = '*';
            this.txtpassword.Size = new System.Drawing.Size(176, 21);
            this.txtpassword.TabIndex = 43;
            // 
            // txtcardNo
            // 
            this.txtcardNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtcardNo.Location = new System.Drawing.Point(89, 66);
            this.txtcardNo.MaxLength = 100;
            this.txtcardNo.Name = "txtcardNo";
            this.txtcardNo.Size = new System.Drawing.Size(176, 21);
            this.txtcardNo.TabIndex = 42;
            // 
            // ActivaTingFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 196);
            this.Controls.Add(this.lbltip);
            this.Controls.Add(this.lblpassword);
            this.Controls.Add(this.lblcardNo);
            this.Controls.Add(this.txtpassword);
            this.Controls.Add(this.txtcardNo);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ActivaTingFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "激活";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ActivaTingFrm_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region 事件

        private void ActivaTingFrm_MouseDown(object sender, MouseEventArgs e)
        {
            winHelper.MoveFrm(this.Handle);
        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
            // Loads <Name>_1.png, so each PictureBox's Name must match its image file name. The
            // old image is disposed only after the new one is assigned, so the control never holds
            // a disposed image.
            PictureBox btn = (PictureBox)sender;
            System.Drawing.Image image = btn.Image;
            btn.Image = System.Drawing.Image.FromFile(Program.path + "image\\ActivaTing\\" + btn.Name + "_1.png");
            if (image != null) image.Dispose();
        }

        private void button_MouseMove(object sender, MouseEventArgs e)
        {
            // Hover counterpart that loads <Name>_2.png. MouseMove fires on every pointer move, so
            // the file is read again each time.
            PictureBox btn = (PictureBox)sender;
            System.Drawing.Image image = btn.Image;
            btn.Image = System.Drawing.Image.FromFile(Program.path + "image\\ActivaTing\\" + btn.Name + "_2.png");
            if (image != null) image.Dispose();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string cardno = txtcardNo.Text;
            string pass = txtpassword.Text;
            // If either field is empty, nothing is sent and the form stays open.
            if (cardno != "" && pass != "")
            {
                string sql = "<?xml version=\"1.0\" encoding=\"utf-8\"?><body><cardno>" + cardno + "</cardno><cardpass>" + pass + "</cardpass></body>";
                // Encoding.Unicode is UTF-16 little-endian, so a 100-character string becomes 200
                // bytes.
                byte[] buffer = System.Text.Encoding.Unicode.GetBytes(sql);

                // The form closes only after Send returns.
                this.socketServer.Send((byte)55, 0, buffer);
                this.Close();
            }
        }

        #endregion
    }
}
