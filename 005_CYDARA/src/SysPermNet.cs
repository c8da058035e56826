/*
 * Shows a course-authorization agreement, then downloads a batch authorization list for the given
 * user and reports the outcome after a fixed countdown. Clicking the save button starts a worker
 * thread that calls WebNet.listcode. A second thread joins the worker, checks for data\code.db,
 * and sets the shared fields value and number. A one-second timer advances the progress bar on the
 * UI thread and, only once the bar reaches its maximum, reads those fields to show success or
 * failure. Button images are loaded from files named after each button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Common;
using DBUtil;

namespace CYDARA
{
    public class SysPermNet : Form
    {
        private PictureBox btnClose;
        private Label lblTitle;
        private PictureBox btnAgree;
        private Panel pnlPact;
        private Panel pnlload;
        private Panel pnlDefine;
        private Label lblE;
        private Label lblD;
        private Label lblC;
        private Label lblB;
        private Label lblA;
        private System.Windows.Forms.Timer timer;
        private UserControlEx.UserSliderBar Downloadbar;
        private Label lblbar;
        private Label lblname;
        private Label lblurl;
        private Label lblmsg;
        private PictureBox btnSave;
        private User user;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls: pnlload holds the download bar, labels, save button and the
        /// pnlDefine notice, and the timer ticks every 1000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysPermNet));
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnAgree = new System.Windows.Forms.PictureBox();
            this.pnlPact = new System.Windows.Forms.Panel();
            this.pnlload = new System.Windows.Forms.Panel();
            this.Downloadbar = new UserControlEx.UserSliderBar();
            this.lblbar = new System.Windows.Forms.Label();
            this.lblname = new System.Windows.Forms.Label();
            this.lblurl = new System.Windows.Forms.Label();
            this.lblmsg = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.PictureBox();
            this.pnlDefine = new System.Windows.Forms.Panel();
            this.lblE = new System.Windows.Forms.Label();
            this.lblD = new System.Windows.Forms.Label();
            this.lblC = new System.Windows.Forms.Label();
            this.lblB = new System.Windows.Forms.Label();
            this.lblA = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAgree)).BeginInit();
            this.pnlload.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            this.pnlDefine.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Location = new System.Drawing.Point(691, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(36, 30);
            this.btnClose.TabIndex = 3;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(120)))), ((int)(((byte)(205)))));
            this.lblTitle.Location = new System.Drawing.Point(94, 61);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(516, 21);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = "星河（自动化）培训网站用户课程批量授权开通协议";
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysPermFrm_MouseDown);
            // 
            // btnAgree
            // 
            this.btnAgree.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAgree.Location = new System.Drawing.Point(244, 405);
            this.btnAgree.Name = "btnAgree";
            this.btnAgree.Size = new System.Drawing.Size(239, 43);
            this.btnAgree.TabIndex = 6;
            this.btnAgree.TabStop = false;
            this.btnAgree.Click += new System.EventHandler(this.btnAgree_Click);
            this.btnAgree.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnAgree.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // pnlPact
            // 
            this.pnlPact.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.pnlPact.Location = new System.Drawing.Point(40, 113);
            this.pnlPact.Name = "pnlPact";
            this.pnlPact.Size = new System.Drawing.Size(647, 258);
            this.pnlPact.TabIndex = 7;
            this.pnlPact.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysPermFrm_MouseDown);
            // 
            // pnlload
            // 
            this.pnlload.BackColor = System.Drawing.Color.Transparent;
            this.pnlload.Controls.Add(this.Downloadbar);
            this.pnlload.Controls.Add(this.lblbar);
            this.pnlload.Controls.Add(this.lblname);
            this.pnlload.Controls.Add(this.lblurl);
            this.pnlload.Controls.Add(this.lblmsg);
            this.pnlload.Controls.Add(this.btnSave);
            this.pnlload.Controls.Add(this.pnlDefine);
            this.pnlload.Location = new System.Drawing.Point(22, 38);
            this.pnlload.Name = "pnlload";
            this.pnlload.Size = new System.Drawing.Size(705, 468);
            this.pnlload.TabIndex = 8;
            this.pnlload.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysPermFrm_MouseDown);
            // 
            // Downloadbar
            // 
            this.Downloadbar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Downloadbar.BackgroundImage")));
            this.Downloadbar.CurrentValue = 0;
            this.Downloadbar.Location = new System.Drawing.Point(33, 357);
            this.Downloadbar.Name = "Downloadbar";
            this.Downloadbar.Size = new System.Drawing.Size(620, 10);
            this.Downloadbar.SliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Downloadbar.SlierImage = null;
            this.Downloadbar.TabIndex = 26;
            this.Downloadbar.Visible = false;
            // 
            // lblbar
            // 
            this.lblbar.AutoSize = true;
            this.lblbar.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblbar.Location = new System.Drawing.Point(510, 340);
            this.lblbar.Name = "lblbar";
            this.lblbar.Size = new System.Drawing.Size(0, 12);
            this.lblbar.TabIndex = 25;
            this.lblbar.Visible = false;
            // 
            // lblname
            // 
            this.lblname.AutoSize = true;
            this.lblname.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblname.Location = new System.Drawing.Point(31, 340);
            this.lblname.Name = "lblname";
            this.lblname.Size = new System.Drawing.Size(131, 12);
            this.lblname.TabIndex = 24;
            this.lblname.Text = "正在下载视频授权码...";
            this.lblname.Visible = false;
            // 
            // lblurl
            // 
            this.lblurl.AutoSize = true;
            this.lblurl.ForeColor = System.Drawing.Color.Red;
            this.lblurl.Location = new System.Drawing.Point(120, 361);
            this.lblurl.Name = "lblurl";
            this.lblurl.Size = new System.Drawing.Size(35, 12);
            this.lblurl.TabIndex = 23;
            this.lblurl.Text = "label";
            this.lblurl.Visible = false;
            // 
            // lblmsg
            // 
            this.lblmsg.AutoSize = true;
            this.lblmsg.ForeColor = System.Drawing.Color.Red;
            this.lblmsg.Location = new System.Drawing.Point(120, 341);
            this.lblmsg.Name = "lblmsg";
            this.lblmsg.Size = new System.Drawing.Size(35, 12);
            this.lblmsg.TabIndex = 22;
            this.lblmsg.Text = "label";
            this.lblmsg.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.Location = new System.Drawing.Point(317, 391);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(72, 36);
            this.btnSave.TabIndex = 21;
            this.btnSave.TabStop = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnSave.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // pnlDefine
            // 
            this.pnlDefine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.pnlDefine.Controls.Add(this.lblE);
            this.pnlDefine.Controls.Add(this.lblD);
            this.pnlDefine.Controls.Add(this.lblC);
            this.pnlDefine.Controls.Add(this.lblB);
            this.pnlDefine.Controls.Add(this.lblA);
            this.pnlDefine.Location = new System.Drawing.Point(28, 34);
            this.pnlDefine.Name = "pnlDefine";
            this.pnlDefine.Size = new System.Drawing.Size(647, 258);
            this.pnlDefine.TabIndex = 15;
            this.pnlDefine.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysPermFrm_MouseDown);
            // 
            // lblE
            // 
            this.lblE.AutoSize = true;
            this.lblE.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblE.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblE.Location = new System.Drawing.Point(65, 154);
            this.lblE.Name = "lblE";
            this.lblE.Size = new System.Drawing.Size(174, 12);
            this.lblE.TabIndex = 2;
            this.lblE.Text = "仍需要您联网才能正常观看。";
            this.lblE.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysPermFrm_MouseDown);
            // 
            // lblD
            // 
            this.lblD.AutoSize = true;
            this.lblD.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblD.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblD.Location = new System.Drawing.Point(176, 123);
            this.lblD.Name = "lblD";
            this.lblD.Size = new System.Drawing.Size(382, 12);
            this.lblD.TabIndex = 2;
            this.lblD.Text = "在首次批量授权服务开通之日后，新发布的课程，第一次观看学习";
            this.lblD.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysPermFrm_MouseDown);
            // 
            // lblC
            // 
            this.lblC.AutoSize = true;
            this.lblC.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblC.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(173)))), ((int)(((byte)(5)))));
            this.lblC.Location = new System.Drawing.Point(117, 123);
            this.lblC.Name = "lblC";
            this.lblC.Size = new System.Drawing.Size(44, 12);
            this.lblC.TabIndex = 1;
            this.lblC.Text = "提示：";
            this.lblC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysPermFrm_MouseDown);
            // 
            // lblB
            // 
            this.lblB.AutoSize = true;
            this.lblB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.lblB.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblB.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblB.Location = new System.Drawing.Point(65, 92);
            this.lblB.Name = "lblB";
            this.lblB.Size = new System.Drawing.Size(187, 12);
            this.lblB.TabIndex = 0;
            this.lblB.Text = "有已发布课程的离线观看授权。";
            this.lblB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysPermFrm_MouseDown);
            // 
            // lblA
            // 
            this.lblA.AutoSize = true;
            this.lblA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.lblA.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblA.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblA.Location = new System.Drawing.Point(117, 63);
            this.lblA.Name = "lblA";
            this.lblA.Size = new System.Drawing.Size(434, 12);
            this.lblA.TabIndex = 0;
            this.lblA.Text = "课程批量离线观看授权服务已经开通，在点击“确定”后，您将下载星河所";
            this.lblA.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysPermFrm_MouseDown);
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // SysPermNet
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(729, 516);
            this.Controls.Add(this.pnlload);
            this.Controls.Add(this.pnlPact);
            this.Controls.Add(this.btnAgree);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SysPermNet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysPermFrm_MouseDown);
            this.Load += new System.EventHandler(this.SysPermFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAgree)).EndInit();
            this.pnlload.ResumeLayout(false);
            this.pnlload.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            this.pnlDefine.ResumeLayout(false);
            this.pnlDefine.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Outcome of the download: 1 on success, -1 once joinBatch finds a failure, 0 before any
        /// result. It is written by worker threads and read by timer_Tick.
        /// </summary>
        int value=0;



        public SysPermNet(User user)
        {
            InitializeComponent();
            this.user = user;
            // Each image is loaded from a file under Program.path, so a missing file makes
            // construction throw.
            this.BackgroundImage = Image.FromFile(Program.path + "image\\SysPerm\\sysperm.png");
            btnClose.Image = Image.FromFile(Program.path + "image\\SysPerm\\btnClose_1.png");
            pnlPact.BackgroundImage = Image.FromFile(Program.path + "image\\SysPerm\\sysperm_1.png");
            btnAgree.Image = Image.FromFile(Program.path + "image\\SysPerm\\btnAgree_1.png");
            btnSave.Image = Image.FromFile(Program.path + "image\\SysPerm\\btnSave_1.png");
            // A user with Authorize 0 sees the agreement first and reaches the download panel
            // through btnAgree; any other value opens straight on the download panel.
            if (user.Authorize == 0)
            {
                pnlload.Visible = false;
                pnlload.Location = new Point(12, 36);
            }
            else
            {
                pnlload.Visible = true;
                pnlload.Location = new Point(12, 36);
            }
            // Clips the window to its client area, shifted by the offset between the client point
            // (4, 20) on screen and the window's top-left corner, with an extra 4 and 8 pixels
            // when the OS major version is 6.
            Rectangle rectangle = this.ClientRectangle;
            Point coordinate = this.PointToScreen(new Point(4, 20));
            if (getVersion() == 6)
                rectangle.Offset(coordinate.X - this.Left + 4, coordinate.Y - this.Top + 8);
            else 
            rectangle.Offset(coordinate.X - this.Left , coordinate.Y - this.Top);
            this.Region = new Region(rectangle);
            
        }
        int getVersion()
        {
            Version version = Environment.OSVersion.Version;
            return version.Major;
        }
        private void SysPermFrm_MouseDown(object sender, MouseEventArgs e)
        {
            // Lets the borderless form be dragged by any of the surfaces wired to this handler.
            winHelper.MoveFrm(this.Handle);
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            // A running timer means a download is counting down, so closing at that point needs
            // the user to confirm with Yes.
            if (timer.Enabled)
            {
                if (MessageBox.Show(this,"您正在进行的批量下载尚未完成！\n确定无需离线观看，请点击 确认 按钮。\n继续下载请点击 取消 按钮。",
                    "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
            PictureBox btn = (PictureBox)sender;
            Image image = btn.Image;
            // The file name comes from the control's Name plus _1 for the normal state and _2 for
            // hover, so renaming a button means renaming its images. The old image is disposed
            // only after the new one is assigned, so the control never holds a disposed image.
            btn.Image = Image.FromFile(Program.path + "image\\SysPerm\\" + btn.Name + "_1.png");
            if (image != null) image.Dispose();
        }

        private void button_MouseMove(object sender, MouseEventArgs e)
        {
            PictureBox btn = (PictureBox)sender;
            Image image = btn.Image;
            btn.Image = Image.FromFile(Program.path + "image\\SysPerm\\" + btn.Name + "_2.png");
            if (image != null) image.Dispose();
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
            // The success text doubles as state: once it is shown, the button closes the form
            // instead of downloading again.
            if (lblmsg.Text == "批量授权成功！")
            {
                this.Close();
            }
            else
            {
                // A new try starts with the bar empty and the work not yet ended.
                number = 0;
                Downloadbar.CurrentValue = 0;
                lblmsg.Visible = false;
                Thread thread = new Thread(new ThreadStart(Batch));
                thread.Start();
                // The join thread waits for the worker and then runs joinBatch off the UI thread,
                // so the UI never blocks on the network call.
                Thread joinThread = new Thread(new ParameterizedThreadStart(joinBatchThread));
                joinThread.Start(new Thread[] { thread });
                // With a 1000 ms timer and a maximum of 90, the bar fills in about 90 seconds
                // however long the download takes.
                Downloadbar.maximum = 90;
                timer.Start();
                lblname.Visible = true;
                lblbar.Visible = true;
                Downloadbar.Visible = true;
                btnSave.Visible = false;
            }
        }
        void joinBatchThread(object obj)
        {
            Thread[] threads = obj as Thread[];
            foreach (Thread thread in threads)
            {
                thread.Join();
            }
            joinBatch();
        }
        void Batch()
        {
            // Stores the service's result code; joinBatch treats only 1 as success.
            value=WebNet.listcode(user.Account, user.PassWord);
        }
        void joinBatch()
        {
            string filepath = Program.path + "data\\code.db";
            // Success needs both a result of 1 and the file data\code.db on disk; BaseHelper.Perm
            // then runs with the program's folder.
            if (value==1&&File.Exists(filepath))
            {
                value = 1;
                BaseHelper.Perm(Program.path);
            }
            else
            {
                value = -1;
            }
            // Set whatever the result, so timer_Tick can tell the work has ended.
            number = 1;

        }
        /// <summary>
        /// Being static, the flag is shared by every instance of this form.
        /// </summary>
        static int number = 0;//为0表示批量没有下载总列表

        private void timer_Tick(object sender, EventArgs e)
        {
            // The outcome is judged only when the bar reaches its maximum. If the worker has not
            // finished by then, number is still 0 and the failure branch runs even if listcode has
            // already returned 1.
            if (Downloadbar.CurrentValue == Convert.ToInt32(Downloadbar.maximum))
            {
                timer.Stop();
                if (value==1&&number==1)
                {
                    string filepath = Program.path + "data\\code.db";
                    // The file is checked again here because it may have changed between joinBatch
                    // and the end of the countdown.
                    if (File.Exists(filepath))
                    {
                        lblmsg.Text="批量授权成功！";
                        btnSave.Visible = true;
                        lblmsg.Visible = true;
                        lblname.Visible = false;
                        lblbar.Visible = false;
                        Downloadbar.Visible = false;
                    }
                    else
                    {
                        lblmsg.Text = "存放信息出错，请重新下载！";
                        lblname.Visible = false;
                        lblbar.Visible = false;
                        Downloadbar.Visible = false;
                        lblmsg.Visible = true;
                        lblurl.Visible = true;
                        lblurl.Text = "";
                        btnSave.Visible = true;
                    }
                }
                else
                {
                    lblname.Visible = false;
                    lblbar.Visible = false;
                    Downloadbar.Visible = false;
                    lblmsg.Visible = true;
                    lblurl.Visible = true;
                    lblmsg.Text = "批量授权失败，请重新下载！";
                    lblurl.Text = "";
                    btnSave.Visible = true;
                }
            }
            else
            {
                Downloadbar.CurrentValue = Downloadbar.CurrentValue + 1;
                // Shows elapsed and total time; for example, after 30 ticks it shows the
                // TimeByString values for 30 and 90.
                lblbar.Text = String.Format("已经用时 {0} 共 {1}",
                    BaseHelper.TimeByString(Downloadbar.CurrentValue),
                    BaseHelper.TimeByString(Convert.ToInt32(Downloadbar.maximum)));
            }
        }

    }
}
