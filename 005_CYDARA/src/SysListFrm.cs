/*
 * Borderless window hosting a WebBrowser that shows web pages for one account. It opens on the
 * message list, and each of the two header buttons switches the browser to its own list. The
 * account given to the constructor is kept and appended as the username query value of every page
 * address. Header images are loaded from Program.path and swapped by control Name on hover.
 * Pressing on the form background drags the window through winHelper.MoveFrm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYDARA
{
    public class SysListFrm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private WebBrowser wbList;
        private PictureBox btnClose;
        private PictureBox btnMessage;
        private PictureBox btnComment;

        /// <summary>
        /// Set once in the constructor and reused by both navigation buttons.
        /// </summary>
        private string Account;
        public SysListFrm(string Account)
        {
            InitializeComponent();
            this.Account = Account;
            this.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\SysList\\list.png");
            btnClose.Image = System.Drawing.Image.FromFile(Program.path + "image\\SysList\\btnClose_1.png");
            btnMessage.Image = System.Drawing.Image.FromFile(Program.path + "image\\SysList\\btnMessage_1.png");
            btnComment.Image = System.Drawing.Image.FromFile(Program.path + "image\\SysList\\btnComment_1.png");

            // Navigation starts here, during construction, before the form is shown.
            wbList.Url = new Uri("http://vi.trainingportal.example/GetMessageList.aspx?username=" + Account);

            Rectangle rectangle = this.ClientRectangle;
            // Subtracting Left and Top turns the screen position of client point (4,20) into its
            // offset within the window, which is (4,20) when the form has no border. The client
            // rectangle shifted by that offset becomes the window region, so the strip left of x=4
            // and above y=20 falls outside it.
            Point point = this.PointToScreen(new Point(4, 20));
            rectangle.Offset(point.X - this.Left, point.Y - this.Top);
            this.Region = new System.Drawing.Region(rectangle);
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
            this.wbList = new System.Windows.Forms.WebBrowser();
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.btnMessage = new System.Windows.Forms.PictureBox();
            this.btnComment = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnComment)).BeginInit();
            this.SuspendLayout();
            // 
            // wbList
            // 
            this.wbList.Location = new System.Drawing.Point(1, 35);
            this.wbList.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbList.Name = "wbList";
            this.wbList.Size = new System.Drawing.Size(832, 516);
            this.wbList.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Location = new System.Drawing.Point(806, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(20, 20);
            this.btnClose.TabIndex = 22;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // btnMessage
            // 
            this.btnMessage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMessage.Location = new System.Drawing.Point(21, 9);
            this.btnMessage.Name = "btnMessage";
            this.btnMessage.Size = new System.Drawing.Size(77, 18);
            this.btnMessage.TabIndex = 23;
            this.btnMessage.TabStop = false;
            this.btnMessage.Click += new System.EventHandler(this.btnMessage_Click);
            this.btnMessage.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnMessage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // btnComment
            // 
            this.btnComment.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnComment.Location = new System.Drawing.Point(114, 9);
            this.btnComment.Name = "btnComment";
            this.btnComment.Size = new System.Drawing.Size(77, 18);
            this.btnComment.TabIndex = 23;
            this.btnComment.TabStop = false;
            this.btnComment.Click += new System.EventHandler(this.btnComment_Click);
            this.btnComment.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnComment.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // SysListFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 553);
            this.Controls.Add(this.btnComment);
            this.Controls.Add(this.btnMessage);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.wbList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SysListFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查看信息列表";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysListFrm_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnComment)).EndInit();
            this.ResumeLayout(false);
        }

        private void SysListFrm_MouseDown(object sender, MouseEventArgs e)
        {
            Common.winHelper.MoveFrm(this.Handle);
        }

        #region 事件

        private void button_MouseLeave(object sender, EventArgs e)
        {
            // Needs a <Name>_1.png file for each header PictureBox. The old image is disposed only
            // after the replacement is assigned.
            PictureBox btn = (PictureBox)sender;
            System.Drawing.Image image = btn.Image;
            btn.Image = System.Drawing.Image.FromFile(Program.path + "image\\SysList\\" + btn.Name + "_1.png");
            if (image != null) image.Dispose();
        }

        private void button_MouseMove(object sender, MouseEventArgs e)
        {
            // Reloads <Name>_2.png on every pointer move over the button.
            PictureBox btn = (PictureBox)sender;
            System.Drawing.Image image = btn.Image;
            btn.Image = System.Drawing.Image.FromFile(Program.path + "image\\SysList\\" + btn.Name + "_2.png");
            if (image != null) image.Dispose();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnComment_Click(object sender, EventArgs e)
        {
            // Each click starts a navigation to the comment list for the same account.
            wbList.Url = new Uri("http://vi.trainingportal.example/CommentList.aspx?username=" + Account);
        }

        private void btnMessage_Click(object sender, EventArgs e)
        {
            // Goes back to the same address the constructor opened.
            wbList.Url = new Uri("http://vi.trainingportal.example/GetMessageList.aspx?username=" + Account);
        }

        #endregion
    }
}
