/*
 * Borderless message dialog that shows a text inside a flat button filling the middle of the form
 * and reports the user's choice through DialogResult: Save gives Yes, and both the close icon and
 * Quit give No. Every constructor runs InitializeComponent and then loads images from
 * Program.path. The constructors differ in whether a caption is set and whether Quit stays
 * visible. The content button is built in code and painted one fixed color for every state, so it
 * reads as static text. Like the form background and the caption label, it forwards MouseDown to
 * the drag handler. Hover handlers swap PictureBox images by control Name.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using Common;
using UserControlEx;

namespace CYDARA
{
    public class MessageFrm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox btnClose;
        private PictureBox btnSave;
        private PictureBox btnQuit;
        private Label lblTtp;

        /// <summary>
        /// No text or caption. Save is moved to (263,139), Quit's slot, and Quit is hidden.
        /// </summary>
        public MessageFrm()
        {
            InitializeComponent();
            this.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\Message\\message.png");
            btnClose.Image = System.Drawing.Image.FromFile(Program.path + "image\\Message\\btnClose_1.png");
            btnSave.Image = System.Drawing.Image.FromFile(Program.path + "image\\Message\\btnSave_1.png");
            btnSave.Location = new System.Drawing.Point(263, 139);
            btnQuit.Visible = false;
        }
        /// <summary>
        /// Same button layout as the parameterless form, plus a content button holding text. No
        /// caption is set, so lblTtp stays empty.
        /// </summary>
        public MessageFrm(string text)
        {
            InitializeComponent();
            this.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\Message\\message.png");
            btnClose.Image = System.Drawing.Image.FromFile(Program.path + "image\\Message\\btnClose_1.png");
            btnSave.Image = System.Drawing.Image.FromFile(Program.path + "image\\Message\\btnSave_1.png");
            btnSave.Location = new System.Drawing.Point(263, 139);
            btnQuit.Visible = false;

            // Normal, hover, pressed and checked colors are all (245,247,249) with no border, so
            // pointing at or clicking the message gives no visual change.
            UserButton btnContent = new UserButton();
            btnContent.Name = "btnContent";
            btnContent.ForeColor = SystemColors.ControlText;
            btnContent.Location = new System.Drawing.Point(22, 36);
            btnContent.Size = new System.Drawing.Size(309, 81);
            btnContent.TabIndex = 8;
            btnContent.Text = text;
            btnContent.UseVisualStyleBackColor = true;
            btnContent.FlatAppearance.BorderSize = 0;
            btnContent.BackgroundImageLayout = ImageLayout.None;
            btnContent.FlatStyle = FlatStyle.Flat;
            btnContent.BackColor = Color.FromArgb(245, 247, 249);
            btnContent.FlatAppearance.BorderColor = Color.FromArgb(245, 247, 249);
            btnContent.FlatAppearance.CheckedBackColor = Color.FromArgb(245, 247, 249);
            btnContent.FlatAppearance.MouseDownBackColor = Color.FromArgb(245, 247, 249);
            btnContent.FlatAppearance.MouseOverBackColor = Color.FromArgb(245, 247, 249);
            // With this handler the window can also be dragged by the message area, which covers
            // 309x81 of the 356x170 client area.
            btnContent.MouseDown += new MouseEventHandler(MessageFrm_MouseDown);
            this.Controls.Add(btnContent);
        }
        /// <summary>
        /// Adds the caption to lblTtp. btnQuit gets its image but is then hidden, and Save takes
        /// its place at (263,139).
        /// </summary>
        public MessageFrm(string text, string caption)
        {
            InitializeComponent();
            this.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\Message\\message.png");
            btnClose.Image = System.Drawing.Image.FromFile(Program.path + "image\\Message\\btnClose_1.png");
            btnSave.Image = System.Drawing.Image.FromFile(Program.path + "image\\Message\\btnSave_1.png");
            btnQuit.Image = System.Drawing.Image.FromFile(Program.path + "image\\Message\\btnQuit_1.png");
            lblTtp.Text = caption;
            btnSave.Location = new System.Drawing.Point(263, 139);
            btnQuit.Visible = false;

            UserButton btnContent = new UserButton();
            btnContent.Name = "btnContent";
            btnContent.ForeColor = SystemColors.ControlText;
            btnContent.Location = new System.Drawing.Point(22, 36);
            btnContent.Size = new System.Drawing.Size(309, 81);
            btnContent.TabIndex = 8;
            btnContent.Text = text;
            btnContent.UseVisualStyleBackColor = true;
            btnContent.FlatAppearance.BorderSize = 0;
            btnContent.BackgroundImageLayout = ImageLayout.None;
            btnContent.FlatStyle = FlatStyle.Flat;
            btnContent.BackColor = Color.FromArgb(245, 247, 249);
            btnContent.FlatAppearance.BorderColor = Color.FromArgb(245, 247, 249);
            btnContent.FlatAppearance.CheckedBackColor = Color.FromArgb(245, 247, 249);
            btnContent.FlatAppearance.MouseDownBackColor = Color.FromArgb(245, 247, 249);
            btnContent.FlatAppearance.MouseOverBackColor = Color.FromArgb(245, 247, 249);
            btnContent.MouseDown += new MouseEventHandler(MessageFrm_MouseDown);
            this.Controls.Add(btnContent);
        }
        /// <summary>
        /// The only constructor that keeps both buttons: Save stays at its designer position
        /// (171,139) and Quit stays visible at (263,139).
        /// </summary>
        public MessageFrm(string text, string caption, MessageBoxButtons buttons)
        {
            InitializeComponent();
            this.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\Message\\message.png");
            btnClose.Image = System.Drawing.Image.FromFile(Program.path + "image\\Message\\btnClose_1.png");
            btnSave.Image = System.Drawing.Image.FromFile(Program.path + "image\\Message\\btnSave_1.png");
            btnQuit.Image = System.Drawing.Image.FromFile(Program.path + "image\\Message\\btnQuit_1.png");
            lblTtp.Text = caption;

            UserButton btnContent = new UserButton();
            btnContent.Name = "btnContent";
            btnContent.ForeColor = SystemColors.ControlText;
            btnContent.Location = new System.Drawing.Point(22, 36);
            btnContent.Size = new System.Drawing.Size(309, 81);
            btnContent.TabIndex = 8;
            btnContent.Text = text;
            btnContent.UseVisualStyleBackColor = true;
            btnContent.FlatAppearance.BorderSize = 0;
            btnContent.BackgroundImageLayout = ImageLayout.None;
            btnContent.FlatStyle = FlatStyle.Flat;
            btnContent.BackColor = Color.FromArgb(245, 247, 249);
            btnContent.FlatAppearance.BorderColor = Color.FromArgb(245, 247, 249);
            btnContent.FlatAppearance.CheckedBackColor = Color.FromArgb(245, 247, 249);
            btnContent.FlatAppearance.MouseDownBackColor = Color.FromArgb(245, 247, 249);
            btnContent.FlatAppearance.MouseOverBackColor = Color.FromArgb(245, 247, 249);
            btnContent.MouseDown += new MouseEventHandler(MessageFrm_MouseDown);
            this.Controls.Add(btnContent);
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
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.btnSave = new System.Windows.Forms.PictureBox();
            this.btnQuit = new System.Windows.Forms.PictureBox();
            this.lblTtp = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Location = new System.Drawing.Point(330, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(20, 20);
            this.btnClose.TabIndex = 21;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(171, 139);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(81, 22);
            this.btnSave.TabIndex = 30;
            this.btnSave.TabStop = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnSave.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // btnQuit
            // 
            this.btnQuit.Location = new System.Drawing.Point(263, 139);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(81, 22);
            this.btnQuit.TabIndex = 30;
            this.btnQuit.TabStop = false;
            this.btnQuit.Click += new System.EventHandler(this.btnClose_Click);
            this.btnQuit.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnQuit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // lblTtp
            // 
            this.lblTtp.AutoSize = true;
            this.lblTtp.BackColor = System.Drawing.Color.Transparent;
            this.lblTtp.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTtp.Location = new System.Drawing.Point(13, 12);
            this.lblTtp.Name = "lblTtp";
            this.lblTtp.Size = new System.Drawing.Size(0, 12);
            this.lblTtp.TabIndex = 31;
            this.lblTtp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MessageFrm_MouseDown);
            // 
            // MessageFrm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(356, 170);
            this.Controls.Add(this.lblTtp);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MessageFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "消息窗";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MessageFrm_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region 事件

        private void MessageFrm_MouseDown(object sender, MouseEventArgs e)
        {
            // Shared by the form, the caption label and the content button, so pressing on any of
            // them passes the window handle to winHelper.MoveFrm.
            winHelper.MoveFrm(this.Handle);
        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
            // The image file is chosen by the sender's Name, so btnClose, btnSave and btnQuit need
            // matching <Name>_1.png files. The previous image is disposed after the swap.
            PictureBox btn = (PictureBox)sender;
            System.Drawing.Image image = btn.Image;
            btn.Image = System.Drawing.Image.FromFile(Program.path + "image\\Message\\" + btn.Name + "_1.png");
            if (image != null) image.Dispose();
        }

        private void button_MouseMove(object sender, MouseEventArgs e)
        {
            // Runs on every pointer move over the button and reloads <Name>_2.png each time.
            PictureBox btn = (PictureBox)sender;
            System.Drawing.Image image = btn.Image;
            btn.Image = System.Drawing.Image.FromFile(Program.path + "image\\Message\\" + btn.Name + "_2.png");
            if (image != null) image.Dispose();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The close icon and Quit are both wired here, so either one yields No.
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Yes is the only result set for confirmation, so a caller testing for Yes treats any
            // other way of closing as not confirmed.
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        #endregion
    }
}
