/*
 * Shows a borderless agreement window and then downloads authorization data through a
 * SocketServer. With Authorize 0 the agreement shows first and btnAgree reveals pnlload over it;
 * otherwise pnlload covers it at once. The first btnSave click sends request 52 and shows the
 * progress bar; replies arrive through Update, which may run off the UI thread and marshals itself
 * back. Once lblComplete is visible, btnSave closes the window and copies data\code.db to
 * download\codeX.db.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Service;

namespace CYDARA
{
    public partial class SysPermFrm : Form
    {
        /// <summary>
        /// Matches Update's signature so Update can re-invoke itself through Control.Invoke.
        /// </summary>
        public delegate void SysPermEvent(string Content, int Count);
        private SocketServer socketServer;
        public SysPermFrm(SocketServer socketServer,int Authorize)
        {
            InitializeComponent();
            this.socketServer = socketServer;
            this.BackgroundImage = Image.FromFile(Program.path + @"image\SysPerm\sysperm.png");
            btnClose.Image = Image.FromFile(Program.path + @"image\SysPerm\btnClose_1.png");
            pnlPact.BackgroundImage = Image.FromFile(Program.path + @"image\SysPerm\sysperm_1.png");
            btnAgree.Image = Image.FromFile(Program.path + @"image\SysPerm\btnAgree_1.png");
            btnSave.Image = Image.FromFile(Program.path + @"image\SysPerm\btnSave_1.png");
            // Both branches set the designer location again; only the visibility differs.
            if (Authorize == 0)
            {
                pnlload.Visible = false;
                pnlload.Location = new System.Drawing.Point(12, 36);
            }
            else
            {
                pnlload.Visible = true;
                pnlload.Location = new System.Drawing.Point(12, 36);
            } 

            System.Drawing.Rectangle rect = this.ClientRectangle;
            Point point = (this.PointToScreen(new Point(4, 20)));
            // With no border the offset is (4, 20), or (8, 28) on OS major version 6, trimming
            // that strip from the left and top.
            if (getVersion() == 6)
                rect.Offset(point.X - this.Left+4, point.Y - this.Top+8);
            else
                rect.Offset(point.X - this.Left, point.Y - this.Top);
            this.Region = new Region(rect);
        }
        private int getVersion()
        {
            System.Version version = System.Environment.OSVersion.Version;
            return version.Major;
        }

        private void SysPermFrm_MouseDown(object sender, MouseEventArgs e)
        {
            // Every label and panel routes MouseDown here, so pressing anywhere except a button
            // passes the window handle to Common.winHelper.MoveFrm.
            Common.winHelper.MoveFrm(this.Handle);
        }
        private void button_MouseLeave(object sender, EventArgs e)
        {
            PictureBox box = (PictureBox)sender;
            Image image = box.Image;
            // Image files follow the control name, e.g. btnSave uses btnSave_1.png at rest and
            // btnSave_2.png under the mouse, so renaming a control means renaming its images.
            box.Image = Image.FromFile(Program.path + @"image\SysPerm\" + box.Name + "_1.png");
            if (image != null) image.Dispose();
        }
        private void button_MouseMove(object sender, MouseEventArgs e)
        {
            PictureBox box = (PictureBox)sender;
            Image image = box.Image;
            box.Image = Image.FromFile(Program.path + @"image\SysPerm\" + box.Name + "_2.png");
            if (image != null) image.Dispose();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnAgree_Click(object sender, EventArgs e)
        {
            pnlload.Visible = true;
        }

        private void SysPermFrm_Load(object sender, EventArgs e)
        {
            // Under Mono the handles that PointToScreen made early stack pnlload behind the agreement; showing it again puts it in front.
            if (pnlload.Visible)
            {
                pnlload.Visible = false;
                pnlload.Visible = true;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // lblComplete doubles as the state flag: hidden means nothing has come back yet,
            // visible means a result, success or error, is shown and the button now finishes.
            if(!lblComplete.Visible)
            {
                btnSave.Visible = false;
                lbltage.Visible = true;
                lblname.Visible = true;
                Downloadbar.Visible = true;
                // The request carries no payload; the empty string encodes to zero bytes.
                socketServer.Send(52, 0, Encoding.Unicode.GetBytes(""));
            }
            else
            {
                // The copy still runs after Close because the handler keeps executing. An existing
                // codeX.db is overwritten; without code.db (after a refusal) nothing is copied, and a
                // missing download folder throws.
                this.Close();
                string path = Program.path + @"data\code.db";
                string filepath = Program.path + @"download\codeX.db";
                if (!Common.BaseHelper.FileCheck(path)) { return; }
                System.IO.StreamReader read = new System.IO.StreamReader(path);
                string get = "";
                get += read.ReadToEnd();
                System.IO.StreamWriter write = new System.IO.StreamWriter(filepath);
                write.Write(get);
                write.Close();
                read.Close();
            }
        }

        public void Update(string Content, int Count)
        {
            try
            {
                // Invoke blocks the calling thread until the UI thread has run this same method
                // with the same arguments.
                if (this.InvokeRequired)
                {
                    SysPermEvent efh = new SysPermEvent(Update);
                    this.Invoke(efh, new object[] { Content, Count });
                }
                else
                {
                    // Content acts as a command: the start message sets the bar's maximum to Count
                    // + 1, file messages move the bar, "Error" shows the refusal text, and any
                    // other value counts as success.
                    if (Content == "开始接收")
                    {
                        Downloadbar.maximum = Count + 1;
                    }
                    else if (Content == "接收文件")
                    {
                        Downloadbar.CurrentValue = Count;
                        lblname.Text = "正在下载视频授权码...";
                        // "f0" rounds the percentage to a whole number.
                        lbltage.Text = "下载进度 " + (Downloadbar.CurrentValue / Downloadbar.maximum * 100d).ToString("f0") + "%";
                    }
                    else if (Content == "Error")
                    {
                        lbltage.Visible = false;
                        lblname.Visible = false;
                        Downloadbar.Visible = false;
                        lblComplete.Visible = true;
                        btnSave.Visible = true;
                        lblComplete.Text = "用户没此权限，或者再次批量授权试试！";
                    }
                    else
                    {
                        // On success Common.BaseHelper.Perm gets the program path before the
                        // completion label shows its designer text.
                        Common.BaseHelper.Perm(Program.path);
                        lbltage.Visible = false;
                        lblname.Visible = false;
                        Downloadbar.Visible = false;
                        lblComplete.Visible = true;
                        btnSave.Visible = true;
                    }
                }
            }
            catch
            {
                // Any exception, including one from Invoke, ends in the same state as an error but
                // with a retry message, leaving btnSave ready to close the window.
                lbltage.Visible = false;
                lblname.Visible = false;
                Downloadbar.Visible = false;
                lblComplete.Visible = true;
                btnSave.Visible = true;
                lblComplete.Text = "请重新进行批量授权操作！";
            }
        }

    }
}
