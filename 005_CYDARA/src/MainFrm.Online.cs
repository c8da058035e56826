using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Media;
using System.Text;
using System.Windows.Forms;
using UserControlEx;
using Common;
using Service;
using DBUtil;
using setup;

namespace CYDARA
{
    public partial class MainFrm : Form
    {
        #region===事件处理===

        /// <summary>
        /// 更新程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Update(Object sender, ReceiveEventArgs e)
        {
            if (e.Title == "客户端升级")
            {

                // A result of 1 means a newer version exists and 0 means none. Any other result
                // falls through and nothing is done. The comparison runs again in the else-if
                // below, so the files are read twice for a 0 result.
                if (UpdateXml.CompareVersion(Program.path, e.Data, setup.Config.Version()) == 1)
                {//有版本更新
                    Process p = new Process();
                    p.StartInfo.FileName = Program.path + "JCUpdate.exe";
                    p.EnableRaisingEvents = true;
                    p.Start();
                    // The client exits right after starting JCUpdate.exe and does not wait for it.
                    // The updater keeps running on its own once this process has ended.
                    Application.Exit();
                }
                else if (UpdateXml.CompareVersion(Program.path, e.Data, setup.Config.Version()) == 0)
                {//没有版本更新
                   
                      // Each entry in the list goes out as its own request. An empty list sends
                      // nothing and leaves the client running.
                      List<string> updateList = UpdateXml.GetUpdateList(e.Data);
                      for (int i = 0; i < updateList.Count; i++)
                      {
                          // Command 38 carries one listed entry, encoded as UTF-16
                          // (Encoding.Unicode). The receiving side must decode it with the same
                          // encoding.
                          socketServer.Send(38, 0,Encoding.Unicode.GetBytes(updateList[i]));
                    }
                    return;
                }
            }
            else if (e.Title == "接收结束")
            {
                // Only a true result from UpdateXml.Over starts the updater and exits. Otherwise
                // the message is ignored.
                if (UpdateXml.Over(Program.path))
                {
                    Process p = new Process();
                    p.StartInfo.FileName = Program.path + "JCUpdate.exe";
                    p.EnableRaisingEvents = true;
                    p.Start();
                    Application.Exit();
                }
                else
                {
                }

            }
        }
        
        /// <summary>
        /// JCPlayer上线、掉线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Online(Object sender, ReceiveEventArgs e)
        {
            #region ===终端上线===
            if (e.State == 1)
            {
                // Socket events can arrive off the UI thread, and the labels below must be created
                // and added on it. Invoke is synchronous, so this handler waits until the
                // dispatched call has finished.
                if (this.InvokeRequired)
                {
                    SocketEvent handler = new SocketEvent(SocketAccept);
                    Invoke(handler, new object[] { sender, e });
                }
                else
                {
                    // A new User and a fresh set of labels are built on every login. Offline
                    // removes the labels again by their Name.
                    user = new User(e.UserID, e.Account, e.Name, e.PassWord, e.Ip, e.Grade, e.VipDate,e.Authorize, e.Text,e.Rms);
                    Label lblTitle = new Label();
                    Label lblName = new Label();
                    Label lblQuit = new Label();
                    Label lbltagA = new Label();
                    Label lblReney = new Label();
                    Label lbltagB = new Label();
                    Label lblActivaTing = new Label();
                    // 
                    // lblName
                    // 
                    lblName.AutoSize = true;
                    lblName.BackColor = System.Drawing.Color.Transparent;
                    lblName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    lblName.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
                    lblName.Location = new System.Drawing.Point(13, 13);
                    // Offline finds this label through panelRight.Controls["lblName"], so Name
                    // must keep this exact value.
                    lblName.Name = "lblName";
                    lblName.Size = new System.Drawing.Size(40, 12);
                    lblName.TabIndex = 15;
                    lblName.Text = "您好，" + user.Name;
                    // 
                    // lblTitle
                    // 
                    lblTitle.AutoSize = true;
                    lblTitle.BackColor = System.Drawing.Color.Transparent;
                    lblTitle.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
                    lblTitle.Location = new System.Drawing.Point(12, 37);
                    lblTitle.Name = "lblTitle";
                    lblTitle.Size = new System.Drawing.Size(35, 12);
                    lblTitle.TabIndex = 15;
                    lblTitle.Text = user.Text;
                    // 
                    // lblQuit
                    // 
                    lblQuit.AutoSize = true;
                    lblQuit.BackColor = System.Drawing.Color.Transparent;
                    lblQuit.Cursor = System.Windows.Forms.Cursors.Hand;
                    lblQuit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    lblQuit.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
                    lblQuit.Location = new System.Drawing.Point(185, 13);
                    lblQuit.Name = "lblQuit";
                    lblQuit.Size = new System.Drawing.Size(45, 12);
                    lblQuit.TabIndex = 10;
                    lblQuit.Text = "退出";
                    // The quit, order and activation links share the hover handlers, so they react
                    // the same way under the mouse.
                    lblQuit.Click += new System.EventHandler(Quit_Click);
                    lblQuit.MouseLeave += new System.EventHandler(Label_MouseLeave);
                    lblQuit.MouseMove += new System.Windows.Forms.MouseEventHandler(Label_MouseMove);
                    //按钮
                    panelRight.Controls.Add(lblName);
                    panelRight.Controls.Add(lblTitle);
                    panelRight.Controls.Add(lblQuit);

                    #region===试用账户===
                    // The labels shown depend on Grade. Grade 0 adds lbltagA, lblReney, lbltagB and
                    // lblActivaTing, grade 26 adds lbltagA and lblReney, and grade 25 adds only
                    // lbltagA. Any other grade shows only name, title and quit.
                    if (user.Grade == 0)
                    {
                        //试/
                        lbltagA.AutoSize = true;
                        lbltagA.BackColor = System.Drawing.Color.Transparent;
                        lbltagA.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                        lbltagA.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
                        lbltagA.Location = new System.Drawing.Point(175, 13);
                        lbltagA.Name = "lbltagA";
                        lbltagA.Size = new System.Drawing.Size(45, 12);
                        lbltagA.TabIndex = 15;
                        lbltagA.Text = "/";
                        //试
                        lbltagB.AutoSize = true;
                        lbltagB.BackColor = System.Drawing.Color.Transparent;
                        lbltagB.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                        lbltagB.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
                        lbltagB.Location = new System.Drawing.Point(138, 13);
                        lbltagB.Name = "lbltagB";
                        lbltagB.Size = new System.Drawing.Size(45, 12);
                        lbltagB.TabIndex = 15;
                        lbltagB.Text = "/";
                        //订购
                        // 
                        lblReney.AutoSize = true;
                        lblReney.BackColor = System.Drawing.Color.Transparent;
                        lblReney.Cursor = System.Windows.Forms.Cursors.Hand;
                        lblReney.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                        lblReney.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
                        lblReney.Location = new System.Drawing.Point(148, 13);
                        // Name is "lblRenew", not the field name, and Offline looks the label up
                        // under "lblRenew". Both must change together.
                        lblReney.Name = "lblRenew";
                        lblReney.Size = new System.Drawing.Size(45, 12);
                        lblReney.TabIndex = 10;
                        lblReney.Text = "订购";
                        lblReney.Click += new System.EventHandler(Renew_Click);
                        lblReney.MouseLeave += new System.EventHandler(Label_MouseLeave);
                        lblReney.MouseMove += new System.Windows.Forms.MouseEventHandler(Label_MouseMove);
                        //激活
                        // 
                        lblActivaTing.AutoSize = true;
                        lblActivaTing.BackColor = System.Drawing.Color.Transparent;
                        lblActivaTing.Cursor = System.Windows.Forms.Cursors.Hand;
                        lblActivaTing.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                        lblActivaTing.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
                        lblActivaTing.Location = new System.Drawing.Point(110, 13);
                        lblActivaTing.Name = "lblActivaTing";
                        lblActivaTing.Size = new System.Drawing.Size(45, 12);
                        lblActivaTing.TabIndex = 10;
                        lblActivaTing.Text = "激活";
                        lblActivaTing.Click += new System.EventHandler(ActivaTing_Click);
                        lblActivaTing.MouseLeave += new System.EventHandler(Label_MouseLeave);
                        lblActivaTing.MouseMove += new System.Windows.Forms.MouseEventHandler(Label_MouseMove);
                        //按钮
                        panelRight.Controls.Add(lbltagA);
                        panelRight.Controls.Add(lblReney);
                        panelRight.Controls.Add(lbltagB);
                        panelRight.Controls.Add(lblActivaTing);
                    }
                    #endregion

                    else if (user.Grade == 26)
                    {
                        //试/
                        lbltagA.AutoSize = true;
                        lbltagA.BackColor = System.Drawing.Color.Transparent;
                        lbltagA.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                        lbltagA.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
                        lbltagA.Location = new System.Drawing.Point(175, 13);
                        lbltagA.Name = "lbltagA";
                        lbltagA.Size = new System.Drawing.Size(45, 12);
                        lbltagA.TabIndex = 15;
                        lbltagA.Text = "/";
                        //订购
                        // 
                        lblReney.AutoSize = true;
                        lblReney.BackColor = System.Drawing.Color.Transparent;
                        lblReney.Cursor = System.Windows.Forms.Cursors.Hand;
                        lblReney.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                        lblReney.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
                        lblReney.Location = new System.Drawing.Point(148, 13);
                        lblReney.Name = "lblRenew";
                        lblReney.Size = new System.Drawing.Size(45, 12);
                        lblReney.TabIndex = 10;
                        lblReney.Text = "订购";
                        lblReney.Click += new System.EventHandler(Renew_Click);
                        lblReney.MouseLeave += new System.EventHandler(Label_MouseLeave);
                        lblReney.MouseMove += new System.Windows.Forms.MouseEventHandler(Label_MouseMove);
                        //按钮
                        panelRight.Controls.Add(lbltagA);
                        panelRight.Controls.Add(lblReney);
                    }
                    else if (user.Grade == 25)
                    {
                        //试/
                        lbltagA.AutoSize = true;
                        lbltagA.BackColor = System.Drawing.Color.Transparent;
                        lbltagA.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                        lbltagA.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
                        lbltagA.Location = new System.Drawing.Point(175, 13);
                        lbltagA.Name = "lbltagA";
                        lbltagA.Size = new System.Drawing.Size(45, 12);
                        lbltagA.TabIndex = 15;
                        lbltagA.Text = "/";
                        panelRight.Controls.Add(lbltagA);
                    }

                    lblLogin.Text = "请登录";
                    // The login prompt stays hidden while the user labels are shown. Offline makes
                    // it visible again.
                    lblLogin.Visible = false;

                    //存账户到本地
                    DBUtil.SysXml.SetAccount(Program.path, user.Account, user.Ip);

                    //上传备份因信息
                    string backupFile = Common.BaseHelper.FileName(Program.path + "upload\\backup");
                    // An empty string from FileName means no pending backup, and then nothing is
                    // uploaded.
                    if (backupFile != "")
                        socketServer.OnFile(backupFile, "AA");
                }
            }
            #endregion

            #region===终端掉线===
            else
            {
                // A title of "-999" shows a fixed timeout message in the login dialog. Any other
                // disconnect shows the server's Remark instead.
                if (e.Title == "-999")
                {
                    if (this.InvokeRequired)
                    {
                        SocketEvent handler = new SocketEvent(SocketAccept);
                        Invoke(handler, new object[] { sender, e });
                    }
                    else
                    {
                        LoginFrm frmLogin = new LoginFrm(socketServer, "服务器连接超时,请换种模式登陆！");
                        frmLogin.ShowInTaskbar = false;
                        // ShowDialog blocks this UI thread until the dialog closes, so the label
                        // updates below run only afterwards.
                        frmLogin.ShowDialog();
                        frmLogin.Dispose();
                        lblLogin.Text = "请登录";
                        // The label first goes back to the prompt, then switches to the progress
                        // text only when the dialog reports a login.
                        if (frmLogin.Login())
                        {
                            lblLogin.Text = "正在登录，请稍候...";
                        }
                    }
                }
                else
                {
                    if (this.InvokeRequired)
                    {
                        SocketEvent handler = new SocketEvent(SocketAccept);
                        Invoke(handler, new object[] { sender, e });
                    }
                    else
                    {
                        LoginFrm frmLogin = new LoginFrm(socketServer, e.Remark);
                        frmLogin.ShowInTaskbar = false;
                        frmLogin.ShowDialog();
                        frmLogin.Dispose();
                        lblLogin.Text = "请登录";
                        if (frmLogin.Login())
                        {
                            lblLogin.Text = "正在登录，请稍候...";
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// This removes every label Online can add, whatever the grade was. A label that was never
        /// added is looked up as null. The whole removal runs inside a try block that ignores any
        /// exception.
        /// </summary>
        void Offline(Object sender, ReceiveEventArgs e)
        {
            try
            {
                Label lblQuit = (Label)panelRight.Controls["lblQuit"];
                Label lblTitle = (Label)panelRight.Controls["lblTitle"];
                Label lblName = (Label)panelRight.Controls["lblName"];
                Label lbltagA = (Label)panelRight.Controls["lbltagA"];
                Label lblRenew = (Label)panelRight.Controls["lblRenew"];
                Label lbltagB = (Label)panelRight.Controls["lbltagB"];
                Label lblActivaTing = (Label)panelRight.Controls["lblActivaTing"];
                //按钮
                panelRight.Controls.Remove(lblQuit);
                panelRight.Controls.Remove(lblTitle);
                panelRight.Controls.Remove(lblName);
                panelRight.Controls.Remove(lbltagA);
                panelRight.Controls.Remove(lblRenew);
                panelRight.Controls.Remove(lbltagB);
                panelRight.Controls.Remove(lblActivaTing);
                lblLogin.Visible = true;
                // user is replaced by an empty User rather than set to null.
                user = new User();
            }
            catch (Exception) { }
        }
        #endregion

        #region======

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created parts. They are disposed only on an explicit
            // Dispose, not from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        protected override CreateParams CreateParams
        {
            get
            {
                // The style bit is OR-ed into the base parameters, so the styles Form already sets
                // are kept.
                CreateParams createParams = base.CreateParams;
                createParams.Style |= 0x00020000; // WS_MINIMIZEBOX
                return createParams;
            }
        }
        #endregion
    }
}
