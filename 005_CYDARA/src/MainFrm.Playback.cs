/*
 * Runs the player form's playlist, playback and seek controls, and the start and stop of protected
 * video decoding. A double-click or menu choice marks the entry in VideXml, then calls Mstop and
 * Mstart. Mstart plays a plain file directly. For a protected file it sets load and runs
 * AsyncMplayer on a worker thread. AsyncMplayer reads the file's key with FileMd5, gets the file
 * unlocked, and reports through Player, which moves to the UI thread and either starts playback or
 * shows the message. Mstop records the end time and uploads a viewing record built from the user
 * fields that AsyncMplayer and Player filled in.
 */
namespace CYDARA
{
    using Common;
    using DBUtil;
    using Service;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Timers;
    using System.Windows.Forms;
    using UserControlEx;

    public partial class MainFrm : Form
    {
        /// <summary>
        /// The Name of the menu item decides the action. The names are the ones
        /// UserTv_MouseDownEvent gives the items, plus ItemDelete, ItemMode and ItemPanel names
        /// from menus built elsewhere. A name that matches nothing does nothing, and any exception
        /// goes to ErrorLog with code -505.
        /// </summary>
        private void MenuItem_Click(object sender, EventArgs e)
        {
            try { 
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            if (item.Name == "ItemTreeView1")
            {
                // While load is true a protected file is still being decoded, so starting another
                // one is refused.
                if (!this.load)
                {
                    // The entry is marked as double-clicked, and the record is then read back to
                    // get its Path. Mstop runs before Mstart so that the current view is saved and
                    // uploaded before the new file replaces it.
                    this.UserTv.Modify(this.VideoID);
                    Video video = new Video();
                    video.ID = this.VideoID;
                    video.DoubleClick = true;
                    VideXml.Modify(Program.path, video);
                    video = VideXml.GetMediaById(Program.path, this.VideoID);
                    this.Mstop();
                    this.Mstart(video.Path);
                }
                else
                {
                    MessageBox.Show(this, "正在解码，请稍等！", "提示");
                }
            }
            else if ((item.Name == "ItemTreeView2") || (item.Name == "ItemDelete1"))
            {
                // A VideoID of 0 means no entry is selected, so nothing is deleted.
                if (this.VideoID != 0)
                {
                    this.UserTv.Delete(this.VideoID);
                    VideXml.Delete(Program.path, this.VideoID);
                    Panel panel = (Panel)this.UserTv.Controls["PanelButton"];
                    // The scroll bar height is the space between lblList and panelLeftBar, less
                    // 28. For example, with lblList at Y 40 and panelLeftBar at Y 500: (0 - 40) +
                    // (500 - 28) = 432. LargeChange uses integer division, so a Maximum of 864
                    // over a height of 432 gives 2 + panel.Height.
                    this.UserSrb.Size = new System.Drawing.Size(15, (0 - this.lblList.Location.Y) + (this.panelLeftBar.Location.Y - 28));
                    this.UserSrb.Maximum = panel.DisplayRectangle.Height;
                    this.UserSrb.LargeChange = this.UserSrb.Maximum / this.UserSrb.Height + panel.Height;
                }
            }
            else if (item.Name == "ItemTreeView5")
            {
                if (this.VideoID != 0)
                {
                    Video media = VideXml.GetMediaById(Program.path, this.VideoID);
                    // The folder is the path up to its last backslash. A path with no backslash
                    // makes Substring throw, and the outer catch logs it.
                    if (Directory.Exists(media.Path.Substring(0, media.Path.LastIndexOf('\\'))))
                    {
                        Process.Start(media.Path.Substring(0, media.Path.LastIndexOf('\\')));
                    }
                    else
                    {
                        this.ErrorLog(1, "路径 '" + media.Path + "' 不存在.", "");
                    }

                }
            }
            else if ((item.Name == "ItemTreeView6") || (item.Name == "ItemDelete2"))
            {
                // Clears both the tree view and the stored list, then resizes the scroll bar the
                // same way as a single delete.
                this.UserTv.Delete();
                VideXml.Delete(Program.path);
                Panel panel2 = (Panel)this.UserTv.Controls["PanelButton"];
                this.UserSrb.Size = new System.Drawing.Size(15, (0 - this.lblList.Location.Y) + (this.panelLeftBar.Location.Y - 28));
                this.UserSrb.Maximum = panel2.DisplayRectangle.Height;
                this.UserSrb.LargeChange = this.UserSrb.Maximum / this.UserSrb.Height + panel2.Height;
            }
            else if ((item.Name == "ItemTreeView7") || (item.Name == "ItemDelete3"))
            {
                List<Video> videoList = VideXml.GetVideoList(Program.path);
                for (int i = 0; i < videoList.Count; i++)
                {
                    Video video2 = videoList[i];
                    // A folder entry (ChildNode) is kept only while its directory exists, and a
                    // file entry only while its file exists. The continue skips the file check for
                    // a folder entry that has just been removed.
                    if (video2.ChildNode && !Directory.Exists(video2.Path))
                    {
                        this.UserTv.Delete(video2.ID);
                        VideXml.Delete(Program.path, video2.ID);
                        continue;
                    }
                    if (!video2.ChildNode && !File.Exists(video2.Path))
                    {
                        this.UserTv.Delete(video2.ID);
                        VideXml.Delete(Program.path, video2.ID);
                    }
                }
                Panel panel3 = (Panel)this.UserTv.Controls["PanelButton"];
                this.UserSrb.Size = new System.Drawing.Size(15, (0 - this.lblList.Location.Y) + (this.panelLeftBar.Location.Y - 28));
                this.UserSrb.Maximum = panel3.DisplayRectangle.Height;
                this.UserSrb.LargeChange = this.UserSrb.Maximum / this.UserSrb.Height + panel3.Height;
            }
            else if (item.Name == "ItemMode1")
            {
                // The five mode items store pattern values 1 to 5. Nothing else in this handler
                // reads them.
                SysXml.SetPattern(Program.path, 1);
            }
            else if (item.Name == "ItemMode2")
            {
                SysXml.SetPattern(Program.path, 2);
            }
            else if (item.Name == "ItemMode3")
            {
                SysXml.SetPattern(Program.path, 3);
            }
            else if (item.Name == "ItemMode4")
            {
                SysXml.SetPattern(Program.path, 4);
            }
            else if (item.Name == "ItemMode5")
            {
                SysXml.SetPattern(Program.path, 5);
            }
            else if (item.Name == "ItemPanel1")
            {
                this.FullByMax();
            }
            else if (item.Name == "ItemPanel2")
            {
                this.FullByMin();
            }
            }
            catch (Exception ex)
            {
                // Exceptions from any branch, including the cast of sender, end up here.
                ErrorLog(-505, "界面按钮异常", ex.ToString());
            }
        }

      

        /// <summary>
        /// Protected (.jc) files, for which FileByJc is false, are unlocked asynchronously, with load set to true to block
        /// further opens until Player clears it. Other files play directly from disk.
        /// </summary>
        private void Mstart(string FilePath)
        {
            try
            {
                // FileByJc true is the plain-file path. The file must still exist on disk, and the
                // slider range comes from the player's Duration once PlayFile has opened it.
                if (BaseHelper.FileByJc(FilePath))
                {

                    if (File.Exists(FilePath))
                    {
                        this.vlc_api.PlayFile(FilePath, "");
                        // The subtitle path for this video comes from SysXml.Text.
                        this.vlc_api.SubTitleFile(SysXml.Text(Program.path, FilePath));
                        this.btnFullScreen.Image = Image.FromFile(Program.path + @"image\Full_3.png");
                        this.btnPlay.Image = Image.FromFile(Program.path + @"image\btnPlay_1.png");
                        this.pnlLog.Visible = false;
                        this.playerPanel.Visible = false;
                        this.silderPlayPanel.Visible = true;
                        this.UserSilderPlay.Visible = true;

                        lbBackward.Visible = true;
                        lbForward.Visible = true;
                        this.lblVideoTime.Visible = true;
                        this.UserSilderPlay.CurrentSetRange(0, this.vlc_api.Duration());
                        this.UserSilderPlay.CurrentValue = 0;
                        // TimeVide is started only after the slider range and value are set.
                        this.TimeVide.Start();
                    }
                    else
                    {
                        MessageBox.Show(this, "找不到此文件路径！", "提示");
                    }


                }
                else
                {
                    // load and UserTv.Jc stay true until Player runs on the UI thread. Mstart
                    // returns at once, and the wait panel stays visible in the meantime.
                    this.load = true;
                    this.UserTv.Jc = true;
                    this.pnlWait.Visible = true;
                    this.pnlLog.Visible = false;
                    this.playerPanel.Visible = false;
                    // BeginInvoke on the delegate runs AsyncMplayer on a thread-pool thread. The
                    // callback runs on that thread too, so the error goes to Player, which
                    // marshals itself to the UI.
                    MplayerEvent function = new MplayerEvent(this.AsyncMplayer);
                    // Completion is reported through Player. A failure that escapes AsyncMplayer
                    // (a file too short to read its key) is reported the same way, which clears load.
                    function.BeginInvoke(FilePath, ar =>
                    {
                        try { function.EndInvoke(ar); }
                        catch (Exception ex)
                        {
                            DBUtil.LogXml.Insert(Program.path, "播放视频异常", ex.ToString());
                            this.Player(-1, "播放视频异常", FilePath);
                        }
                    }, function);
                }
            }
            catch (Exception ex)
            {
                // Errors raised while starting, before the worker runs, are logged here.
                // Exceptions from the worker are logged by the callback above instead.
                ErrorLog(-505, "播放视频异常", ex.ToString());
            }

        }

        /// <summary>
        /// Mstop has no catch of its own, so its exceptions reach the caller's handler. Both
        /// callers call it just before Mstart.
        /// </summary>
        private void Mstop()
        {
            if (this.vlc_api.type == "jc") {
                ViewXml.Update(Program.path, this.lblVideoTime.Text);
            }
            this.UserSilderPlay.CurrentValue = 0;
            this.lblVideoTime.Text = "00:00/00:00";
            this.lblVideoTime.Visible = false;
            this.UserSilderPlay.Visible = false;
            this.playerPanel.Visible = true;
            lbBackward.Visible = false;
            lbForward.Visible = false;
            /////学生看视频日志
            user.Endtime = DateTime.Now.ToString();
            this.pnlLog.Visible = true;
            this.pnlWait.Visible = false;
            this.UserTv.Modify();
            this.btnPlay.Image = Image.FromFile(Program.path + @"image\btnPlay_2.png");
            this.btnFullScreen.Image = Image.FromFile(Program.path + @"image\Full.png");
            this.TimeVide.Stop();
            // The player is stopped before videHelper.Remove is called for the program folder.
            this.vlc_api.Stop();
            videHelper.Remove(Program.path);
            string account=getAccount();
            // Takes the first address that DNS returns for the local host name, of whatever
            // address family it is. An empty list throws to the caller.
            string ip=Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString();
            // The record holds the account, the IP, the file key from FileMd5, and the begin and
            // end times. It is sent on every stop, for plain files as well.
            string data = "<?xml version=\"1.0\" encoding=\"utf-8\" ?><body><view><name>" + account + "</name><ip>" + ip + "</ip><key>" + this.user.FileMD5 + "</key><begin>" + this.user.Bigentime + "</begin><end>" + this.user.Endtime + "</end></view></body> \r\n";
            WebNet.UpLoading(data);
        } 


        /// <summary>
        /// Returns "-1" when the file is missing. A file ending in the two bytes "jc" gets Type 1
        /// and the MD5 of the whole file. Any other file returns its last 32 bytes when they form a
        /// 32-character hex string, and "-2" otherwise.
        /// </summary>
        public static string FileMd5(string filePath, out int Type)
        {
            Type = 0;
            if (!File.Exists(filePath))
                return "-1";
            byte[] tmp=new byte[2];
            // Seeking to -2 from the end throws on a file shorter than two bytes. Mstart's
            // callback then reports a playback error.
            using (FileStream filestream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                filestream.Seek(-2, SeekOrigin.End);
                filestream.Read(tmp, 0, 2);
            }
            // The last two bytes are compared as UTF-8 text against "jc".
            if (Encoding.UTF8.GetString(tmp) == "jc")
            {
                Type = 1;
            }
            if (Type == 1)
            {
                // A second stream is opened at the start of the file, so the hash covers all of
                // it, including the trailing "jc".
                using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    string md5;

                    //文件MD5
                    using (MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider())
                    {
                        byte[] retVal = MD5.ComputeHash(file);
                        MD5.Clear();
                        // BitConverter writes uppercase pairs joined by dashes. For example, bytes
                        // 0x0A and 0xFF give "0A-FF", which becomes "0AFF" once the dashes are
                        // removed.
                        md5 = BitConverter.ToString(retVal);
                        md5 = md5.Replace("-", "");
                    }
                    file.Close();
                    return md5;
                }
            }
            else
            {
                byte[] tmp2=new byte[32];
                int i;
                // A file shorter than 32 bytes makes this seek throw, reported the same way.
                // Read can also return fewer than 32 bytes, and the count in i is never checked,
                // so unfilled slots stay zero.
                using (FileStream filestream2 = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    filestream2.Seek(-32, SeekOrigin.End);
                    i=filestream2.Read(tmp2, 0, 32);
                }
                string a = "[a-fA-F0-9]{32,32}";
                Regex regex = new Regex(a);
                // The pattern is not anchored, but it needs 32 hex characters. In GBK each ASCII
                // byte decodes to one character, so a match means all 32 tail bytes are hex
                // digits. The string is returned with its letter case unchanged.
                if (regex.IsMatch(Encoding.GetEncoding("GBK").GetString(tmp2)))
                {
                    return Encoding.GetEncoding("GBK").GetString(tmp2);
                }
                return "-2";
            }

        }
        /// <summary>
        /// Writes each byte as two lowercase hex digits. For example, {0x0A, 0xFF} gives "0aff".
        /// </summary>
        public static String Byte2String(byte[] bytes) {
        	StringBuilder buf = new StringBuilder();
        	foreach (byte b in bytes) {
        		buf.Append(b.ToString("x02"));
        	}
        	return buf.ToString();
        }

        /// <summary>
        /// Runs on the worker thread that Mstart starts. Every branch reports through Player except
        /// the socket send, which leaves load and the wait panel as Mstart set them.
        /// </summary>
        private void AsyncMplayer(string path)
        {
            int Type;
            string md5 = FileMd5(path, out Type); 
            // FileMD5 is set before the result is checked, so the record that Mstop uploads
            // carries "-1" or "-2" for a failed file.
            user.FileMD5 = md5;
            if (md5 == "-1")
            {
                this.Player(-1, "找不到此文件路径！", path);
            }
            else if (md5 == "-2") {
                this.Player(-1, "视频文件不完整，请重新从网站下载或者从光盘中复制该文件!", path);
            }
            else if (this.user.State == 1)
            {
                int num = videHelper.OfUndo(path, Program.path, md5, Type);
                if (num == 0)
                {
                    this.Player(0, "", path);
                }
                else if (SysXml.Mode(Program.path))
                {
                    // When SysXml.Mode is true, the key is sent as UTF-16 bytes with code 48 over
                    // the socket instead of going through the web service.
                    socketServer.Send(48, 0, System.Text.Encoding.Unicode.GetBytes(md5));
                }
                else
                {
                    // Code returns a status in element 0 and a payload in element 1. Status "0"
                    // passes the payload to OnUndo, and any other status shows the payload as the
                    // message.
                    string[] strArray = WebNet.Code(user.Account, user.PassWord, md5);
                    if (strArray[0] == "0")
                    {
                        int num2 = videHelper.OnUndo(path, Program.path, strArray[1], Type);
                        if (num2 == 0) this.Player(0, "", path);
                        else this.Player(-1, "由于本地电脑未知原因导致解码失败!", path);
                    }
                    else
                    {
                        this.Player(-1, strArray[1], path);
                    }
                }

            }
            else
            {
                // Without State 1, playback needs data\code.db to pass FileCheck and then a
                // successful local OfUndo.
                if (!BaseHelper.FileCheck(Program.path + @"data\code.db"))
                    this.Player(-1, "您未登陆，请登陆后再试！", path);
                else
                {
                    int num = videHelper.OfUndo(path, Program.path, md5, Type);
                    if (num == 0) this.Player( 0, "", path);
                    else this.Player(-1, "您可能没有该视频的播放权限，或者视频文件不完整，建议您登陆试试！", path);
                
                    }
            }

        }

        /// <summary>
        /// Identity 0 means success, and any other value means failure with title as the message.
        /// Off the UI thread the method re-invokes itself on panelPlayer with the same arguments.
        /// Invoke is synchronous, so the worker waits until the UI has been updated.
        /// </summary>
        private void Player(int Identity, string title, string path)
        {
            if (Identity == 0)
            {
                if (this.panelPlayer.InvokeRequired)
                {
                    this.panelPlayer.Invoke(new PlayerEvent(this.Player), new object[] { Identity, title, path });
                }
                else
                {
                    // load and Jc are cleared on both paths, so a new file can be opened after a
                    // success or a failure.
                    this.load = false;
                    this.UserTv.Jc = false;
                    this.pnlWait.Visible = false;
                    this.user.Bigentime = DateTime.Now.ToString();
                    int Type;
                    // This FileMd5 belongs to BaseHelper, not to the static method above. Its
                    // result is stored with the account's Ip and Account.
                    string s = BaseHelper.FileMd5(path,out Type);
                    User user = SysXml.Account(Program.path);
                    ViewXml.Insert(Program.path, s, user.Ip, user.Account);
                    this.btnFullScreen.Image = Image.FromFile(Program.path + @"image\Full_3.png");
                    this.btnPlay.Image = Image.FromFile(Program.path + @"image\btnPlay_1.png");
                    this.UserSilderPlay.Visible = true;
                    this.lblVideoTime.Visible = true;
                    lbForward.Visible = true;
                    lbBackward.Visible = true;
                    // The unlocked content is opened from this plugin path with type "jc". That
                    // type is how Mstop later knows to save the view time.
                    this.vlc_api.PlayFile(Program.path + @"plugins\sodb\libaccess_smb.dll", "jc");
                    string subpath=SysXml.Text(Program.path, path);
                    this.vlc_api.SubTitleFile(SysXml.Text(Program.path, path));
                    this.UserSilderPlay.CurrentSetRange(0, this.vlc_api.Duration());
                    this.UserSilderPlay.CurrentValue = 0;
                    this.TimeVide.Start();
                }
            }
            else
            {
                if (this.panelPlayer.InvokeRequired)
                {
                    this.panelPlayer.Invoke(new PlayerEvent(this.Player), new object[] { Identity, title, path });
                }
                else
                {
                    this.load = false;
                    this.UserTv.Jc = false;
                    this.pnlWait.Visible = false;
                    MessageBox.Show(this, title, "提示");
                }
            }
        }

        /// <summary>
        /// VideoID is set first, before any other step, because MenuItem_Click and
        /// UserTv_MouseDownEvent later act on the last entry the tree view reported.
        /// </summary>
        private void UserTv_TreeViewEvent(object sender, UserControlEx.TreeViewEventArgs e)
        {
            try {
            this.VideoID = e.ID;
            if (e.Name == "DoubleClick")
            {
                if (!this.load)
                {
                    int state = this.vlc_api.State();
                    // When the player reports state 3 or 4, Mstop saves and uploads that session
                    // before the new file starts.
                    if ((state == 3) || (state == 4))
                    {
                        this.Mstop();

                    }
                    Video video = new Video();
                    video.ID = this.VideoID;
                    video.DoubleClick = true;
                    VideXml.Modify(Program.path, video);
                    video = VideXml.GetMediaById(Program.path, this.VideoID);
                   
                    this.UserTv.Modify(video.ID);
                    this.Mstart(video.Path);
                }
                else
                {
                    MessageBox.Show(this, "正在解码，请稍等！", "提示");
                }
            }
            else if (e.Name == "DeleteClick")
            {
                // Deletes from the tree view and the stored list, then resizes the scroll bar as
                // in MenuItem_Click.
                this.UserTv.Delete(this.VideoID);
                VideXml.Delete(Program.path, this.VideoID);
                Panel panel = (Panel)this.UserTv.Controls["PanelButton"];
                this.UserSrb.Size = new System.Drawing.Size(15, (0 - this.lblList.Location.Y) + (this.panelLeftBar.Location.Y - 28));
                this.UserSrb.Maximum = panel.DisplayRectangle.Height;
                this.UserSrb.LargeChange = this.UserSrb.Maximum / this.UserSrb.Height + panel.Height;
            }
            }
            catch (Exception ex)
            {
                ErrorLog(-505, "播放列表异常", ex.ToString());
            }

        }

        /// <summary>
        /// Keeps UserSrb in step with the list panel. A "Mouse" event copies the value, and any
        /// other event sets a new Maximum and the position.
        /// </summary>
        private void UserTv_ScrollBarEvent(object sender, ScrollBarEventArgs e)
        {
            try {
            Panel panel = (Panel)this.UserTv.Controls["PanelButton"];
            if (e.Name == "Mouse")
            {
                this.UserSrb.Value = e.Value;
            }
            else
            {
                this.UserSrb.Maximum = e.Value;
                this.UserSrb.LargeChange = this.UserSrb.Maximum / this.UserSrb.Height + panel.Height;
                // WinForms reports AutoScrollPosition.Y as zero or negative, so Math.Abs turns it
                // into the scroll bar value.
                this.UserSrb.Value = Math.Abs(panel.AutoScrollPosition.Y);
            }
            }
            catch (Exception ex)
            {
                ErrorLog(-505, "播放列表滚动条异常", ex.ToString());
            }
        }

        private void UserSrb_Scroll(object sender, EventArgs e)
        {
            try {
                Panel panel = (Panel)this.UserTv.Controls["PanelButton"];
                // The setter takes a positive offset, which is the reverse of the sign read back
                // in UserTv_ScrollBarEvent. DoEvents lets the panel repaint while the user drags.
                panel.AutoScrollPosition = new Point(0, this.UserSrb.Value);
                this.UserSrb.Invalidate();
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                ErrorLog(-505, "播放列移动框异常", ex.ToString());
            }
        }

        private void UserSilderPlay_Slider(object sender, SilderEventArgs e)
        {
            try {
            int state = this.vlc_api.State();
            // Seeks only in player state 3, then reads the time back so the slider shows where the
            // player actually landed.
            if (state == 3)
            {
                this.vlc_api.SetPlayTime((double)this.UserSilderPlay.CurrentValue);
                this.UserSilderPlay.CurrentValue = (int)this.vlc_api.GetPlayTime();
            }
            }
            catch (Exception ex)
            {
                ErrorLog(-505, "视频进度异常", ex.ToString());
            }
        }

        /// <summary>
        /// left倍速减少
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbBackward_Click(object sender, EventArgs e)
        {
            try
            {
                // backwardRepeats counts long-press repeats. A click that ends a long press is ignored, so a
                // held button seeks instead of also changing the speed by 0.1.
                if (0 != backwardRepeats) return;
                // Each click changes the rate by 0.1. For example, 1.0 becomes 0.9, which is shown
                // as "0.9X". No lower limit is applied here.
                float playRate = this.vlc_api.GetPlayRate() - 0.1f;
                this.vlc_api.SetPlayRate(playRate);
                showWardInfo(playRate);
            }
            catch{}
        }
        /// <summary>
        /// right倍速增加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbForward_Click(object sender, EventArgs e)
        {
            try
            {
                // forwardRepeats plays the same role for the forward button.
                if (0 != forwardRepeats) return;
                float playRate = this.vlc_api.GetPlayRate() + 0.1f;
                this.vlc_api.SetPlayRate(playRate);
                showWardInfo(playRate);
            }
            catch { }
        }

        /// <summary>
        /// The rate decides the layout. Below 1 the backward label shows and the slider starts at x
        /// 55. Above 1 the forward label shows and the slider starts at 22. In both cases the
        /// slider is 75 narrower than panelButton. At exactly 1 both labels hide and the slider is
        /// 40 narrower.
        /// </summary>
        public void showWardInfo(float f_rate)
        {
            if (1 > f_rate)
            {
                lbBackwardText.Text = f_rate.ToString("0.0") + "X";                
                lbBackwardText.Visible = true;
                UserSilderPlay.Width = panelButton.Width - 75;
                UserSilderPlay.Location = new Point(55, 2);
                lbForwardText.Visible = false;
                lbBackward.Visible = true;
            }
            else if (1 < f_rate)
            {
                lbForwardText.Text = f_rate.ToString("0.0") + "X";

                UserSilderPlay.Width = panelButton.Width - 75;
                // With panelButton 600 wide, the forward label sits at x 549, the slider spans 525
                // from x 22, and lbForward sits at x 582.
                lbForwardText.Location = new Point(panelButton.Width - 51, 2);
                UserSilderPlay.Location = new Point(22, 2);
                lbBackwardText.Visible = false;
                lbForwardText.Visible = true;
            }
            else
            {
                lbBackwardText.Visible = false;
                lbForwardText.Visible = false;
                UserSilderPlay.Width = panelButton.Width - 40;
                UserSilderPlay.Location = new Point(22, 2);
            }
            // The rate is also shown on the UserAudio overlay, and TimeAudio is restarted.
            this.UserAudio.OnText("播 放 速 率 " + f_rate.ToString("0.0") + " 倍");
            this.TimeAudio.Start();
            this.UserAudio.Visible = true;

            lbForward.Location = new Point(panelButton.Width - 18, 2);
            lbBackward.Visible = true;
            lbForward.Visible = true;
            UserSilderPlay.Visible = true;
        }

        /// <summary>
        /// 速率隐藏，取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbWardText_Click(object sender, EventArgs e)
        {
            try{
                // The clicked label is hidden, and the slider and rate go back to the rate-1
                // layout.
                Label label = (Label)sender;
                label.Visible = false;
                label.Hide();
                UserSilderPlay.Location = new Point(22, 2);
                UserSilderPlay.Width = panelButton.Width - 40;
                UserSilderPlay.Visible = true;
                this.vlc_api.SetPlayRate(1);
            }
            catch{}
        }

       
        private void lbBackward_MouseDown(object sender, MouseEventArgs e)
        {
            // Resetting the count on each press lets a short press, which ends before the hold
            // timer fires, still count as a click in lbBackward_Click.
            backwardRepeats = 0;
            // Holding for 500 ms starts a 100 ms repeat that seeks backward. backwardSeeking keeps each
            // later 500 ms tick from starting more repeat timers.
            backwardHoldTimer = new System.Timers.Timer(500);
            backwardHoldTimer.Elapsed += new ElapsedEventHandler(backwardHoldTimer_Elapsed);
            backwardHoldTimer.AutoReset = true;
            backwardHoldTimer.Enabled = true;
            backwardHoldTimer.Start();
        }
        /// <summary>
        /// System.Timers fires on a thread-pool thread. The first tick after 500 ms creates the
        /// repeat timer and sets backwardRepeats to 1.
        /// </summary>
        void backwardHoldTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!backwardSeeking)
            {
                backwardRepeatTimer = new System.Timers.Timer(100);
                backwardRepeatTimer.Elapsed += new ElapsedEventHandler(backwardRepeatTimer_Elapsed);
                backwardRepeatTimer.AutoReset = true;
                backwardRepeatTimer.Enabled = true;
                backwardRepeatTimer.Start();
                backwardRepeats++;
            }

        }
        void backwardRepeatTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // backwardSeeking becomes true only on the first repeat tick. A hold tick that arrives
            // before then could start a second repeat timer.
            backwardSeeking = true;
            vlc_api.SeekWard(0);
        }

        /// <summary>
        /// WinForms raises Click after MouseUp, so backwardRepeats is still non-zero when
        /// lbBackward_Click checks it. The repeat timer is null if the button was released before
        /// the first hold tick.
        /// </summary>
        private void lbBackward_MouseUp(object sender, MouseEventArgs e)
        {
            backwardSeeking = false;
            backwardHoldTimer.Stop();
            if(backwardRepeatTimer!=null)backwardRepeatTimer.Stop();
        }
        private void lbForward_MouseDown(object sender, MouseEventArgs e)
        {
            // Same as the backward button: the count is reset, and a fresh 500 ms hold timer is
            // created on each press.
            forwardRepeats = 0;
            forwardHoldTimer = new System.Timers.Timer(500);
            forwardHoldTimer.Elapsed += new ElapsedEventHandler(forwardHoldTimer_Elapsed);
            forwardHoldTimer.AutoReset = true;
            forwardHoldTimer.Enabled = true;
            forwardHoldTimer.Start();
        }
        /// <summary>
        /// Mirrors backwardHoldTimer_Elapsed, counting in forwardRepeats.
        /// </summary>
        void forwardHoldTimer_Elapsed(object sender, ElapsedEventArgs e)
        {     
            if (!forwardSeeking)
            {
                forwardRepeatTimer = new System.Timers.Timer(100);
                forwardRepeatTimer.Elapsed += new ElapsedEventHandler(forwardRepeatTimer_Elapsed);
                forwardRepeatTimer.AutoReset = true;
                forwardRepeatTimer.Enabled = true;
                forwardRepeatTimer.Start();
                forwardRepeats++;
            }            
        }
        void forwardRepeatTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            forwardSeeking = true;
            // Forward seeks pass 1 to SeekWard, and backward seeks pass 0.
            vlc_api.SeekWard(1);
            
        }
        /// <summary>
        /// Resets the flag and stops both timers, as lbBackward_MouseUp does.
        /// </summary>
        private void lbForward_MouseUp(object sender, MouseEventArgs e)
        {
            forwardSeeking = false;
            forwardHoldTimer.Stop();
            if(forwardRepeatTimer!=null)forwardRepeatTimer.Stop();
        }

        private void UserSilderSound_Slider(object sender, SilderEventArgs e)
        {
            try {
            // The player's volume is changed and the overlay shown only when SysXml.Mute returns
            // true. Otherwise the value is only stored and the overlay text set. Both paths save
            // the value with SetAudio.
            bool mute = SysXml.Mute(Program.path);
            if (mute)
            {
                this.UserAudio.Visible = true;
                this.UserAudio.OnText("音 量 ：" + this.UserSilderSound.CurrentValue + "%");
                SysXml.SetAudio(Program.path, this.UserSilderSound.CurrentValue);
                this.vlc_api.SetVolume(this.UserSilderSound.CurrentValue);
                this.TimeAudio.Start();
            }
            else
            {
                this.UserAudio.OnText("音 量 ：" + this.UserSilderSound.CurrentValue + "%");
                SysXml.SetAudio(Program.path, this.UserSilderSound.CurrentValue);
            }
            }
            catch (Exception ex)
            {
                ErrorLog(-505, "声音按钮异常", ex.ToString());
            }
        }

        private void UserTv_MouseDownEvent(object sender, MouseDownEventArgs e)
        {
            // A right click builds a new seven-item menu each time. The items share
            // MenuItem_Click, which uses their Name values.
            if (e.Name == "Right")
            {
                UserContextMenuStrip strip = new UserContextMenuStrip(this.components);
                ToolStripMenuItem item = new ToolStripMenuItem();
                ToolStripMenuItem item2 = new ToolStripMenuItem();
                ToolStripMenuItem item3 = new ToolStripMenuItem();
                ToolStripMenuItem item4 = new ToolStripMenuItem();
                ToolStripMenuItem item5 = new ToolStripMenuItem();
                ToolStripMenuItem item6 = new ToolStripMenuItem();
                ToolStripMenuItem item7 = new ToolStripMenuItem();
                strip.SuspendLayout();
                strip.Name = "MenuStripTreeView";
                strip.Font = new Font("宋体", 10);
                strip.AutoSize = false;
                strip.Size = new System.Drawing.Size(130, 150);
                strip.TextX = 25;
                System.Windows.Forms.ToolStripItemCollection items = strip.Items;
                ToolStripItem[] toolStripItems = new ToolStripItem[] { item, item2, item3, item4, item5, item6, item7 };
                items.AddRange(toolStripItems);                

                item.ForeColor = System.Drawing.Color.FromArgb(228, 228, 228);
                item.Name = "ItemTreeView1";
                item.AutoSize = false;
                item.Size = new System.Drawing.Size(130, 20);
                item.Text = "继续播放";
                item.Font = new Font("宋体", 9);
                item.Click += new EventHandler(this.MenuItem_Click);

                item2.ForeColor = System.Drawing.Color.FromArgb(228, 228, 228);
                item2.Name = "ItemTreeView2";
                item2.AutoSize = false;
                item2.Size = new System.Drawing.Size(130, 20);
                item2.Text = "删除选中条目";
                item2.Font = new Font("宋体", 9);
                item2.Click += new EventHandler(this.MenuItem_Click);

                item3.ForeColor = System.Drawing.Color.FromArgb(228, 228, 228);
                item3.Name = "ItemTreeView3";
                item3.AutoSize = false;
                item3.Size = new System.Drawing.Size(130, 20);
                item3.Text = " ";
                item3.Font = new Font("宋体", 9);
                
                item4.ForeColor = System.Drawing.Color.FromArgb(228, 228, 228);
                item4.Name = "ItemTreeView4";
                item4.AutoSize = false;
                item4.Size = new System.Drawing.Size(130, 20);
                item4.Text = "星河课程评论";
                item4.Font = new Font("宋体", 9);
                
                item5.ForeColor = System.Drawing.Color.FromArgb(228, 228, 228);
                item5.Name = "ItemTreeView5";
                item5.AutoSize = false;
                item5.Size = new System.Drawing.Size(130, 20);
                item5.Text = "打开选中文件目录";
                item5.Font = new Font("宋体", 9);
                item5.Click += new EventHandler(this.MenuItem_Click);

                item6.ForeColor = System.Drawing.Color.FromArgb(228, 228, 228);
                item6.Name = "ItemTreeView6";
                item6.AutoSize = false;
                item6.Size = new System.Drawing.Size(130, 20);
                item6.Text = "清空播放列表";
                item6.Font = new Font("宋体", 9);
                item6.Click += new EventHandler(this.MenuItem_Click);

                item7.ForeColor = System.Drawing.Color.FromArgb(228, 228, 228);
                item7.Name = "ItemTreeView7";
                item7.AutoSize = false;
                item7.Size = new System.Drawing.Size(130, 20);
                item7.Text = "删除无效条目";
                item7.Font = new Font("宋体", 9);
                item7.Click += new EventHandler(this.MenuItem_Click);
                strip.ResumeLayout(false);
                this.UserTv.ContextMenuStrip = strip;
                // Tags start as "0" and become "1" only when an entry is selected. Tags on items 6
                // and 7 are not set here.
                item.Tag = "0";
                item2.Tag = "0";
                item3.Tag = "0";
                item4.Tag = "0";
                item5.Tag = "0";
                if (VideoID > 0)
                {
                    item.Tag = "1";
                    item2.Tag = "1";
                    item5.Tag = "1";
                    
                    Video media = VideXml.GetMediaById(Program.path, this.VideoID);
                    // Items 3 and 4 get handlers only for State 1 and a protected file. Otherwise
                    // clicking them does nothing.
                    if (user.State == 1 && VideoID > 0 && !BaseHelper.FileByJc(media.Path))
                    {
                        item3.Tag = "1";
                        item3.Click += new EventHandler(btnText_Click);
                        item4.Tag = "1";
                        item4.Click += new EventHandler(SysEval_Click);
                    }
                }
            }
            else if (e.Name == "Left")
            {
                // A left click disposes the right-click menu.
                if (this.UserTv.ContextMenuStrip != null)
                {
                    this.UserTv.ContextMenuStrip.Dispose();
                }
            }
        }      
        /// <summary>
        /// 消息过滤
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // WM_SYSCOMMAND with SC_MAXIMIZE returns without calling base, so the system maximize
            // command is blocked.
            if (m.Msg == 0x112)
            {
                if (m.WParam.ToInt32() == 0xF030) { 
                    return;
                }
                
            }
            else if (m.Msg == 0x4A)
            {
                Common.DataType dataType = new DataType();
                // For WM_COPYDATA the lParam is read into DataType, and lpData is opened with "1".
                // As with a double-click, this is refused while load is true.
                dataType = (DataType)m.GetLParam(dataType.GetType());
                if (!this.load)
                {
                    this.Open_File(dataType.lpData, "1");
                }
                else
                    MessageBox.Show(this, "正在解码，请稍等！", "提示");
            }
            // Every message apart from the blocked maximize, WM_COPYDATA included, still reaches
            // the base handler.
            base.WndProc(ref m);
        }

    }
}
