/*
 * Handles the main form's clicks and hover events: header buttons that switch window mode, hide
 * the right-hand list or log out; a playback bar that mutes, toggles full screen, steps through
 * the stored list and pauses or stops the vlc_api player; dialogs that add a file or a whole
 * folder to the XML store and the UserTv tree; and a viewer that pages through numbered pictures
 * in pic.db. The handlers share the mode fields window, hide and full, the load flag that blocks
 * playback commands while set, and currentPicture with picSum. Most failures go to ErrorLog, which
 * logs them and shows a message box.
 */
using System;
using System.IO;

namespace CYDARA
{
    partial class MainFrm
    {
        #region [ 头        部 ]
        /// <summary>
        /// 最大化
        /// </summary>
        private void btnMax_Click(object sender, EventArgs e)
        {
            // Any exception from the mode change is caught and passed to ErrorLog with code -505,
            // which writes it to the log and shows only the title in a message box.
            try
            {
                // This handler never assigns window, so the branch the next click takes depends on
                // the value that the called methods or other code leave in that field.
                if (this.window == 1)
                {
                    //最大化
                    this.WindowByMax();
                }
                else
                {
                    //最小化
                    this.WindowByMin();
                }
            }
            catch (System.Exception ex)
            {
                ErrorLog(-505, "最大化异常", ex.ToString());
            }
        }

        /// <summary>
        /// 最小化
        /// </summary>
        private void btnMin_Click(object sender, EventArgs e)
        {
            // Minimizing goes straight through WindowState and does not touch window, so the max
            // button keeps acting on the previous mode after the form comes back.
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
        }

        /// <summary>
        /// 影藏列表
        /// </summary>
        private void btnHide_Click(object sender, EventArgs e)
        {
            // Exceptions from the layout changes, such as a missing panelBorder child, are logged
            // through ErrorLog and do not escape the handler.
            try
            {
                // hide is 1 while panelRight is shown and 2 while it is hidden; any other value
                // falls into the else branch, which shows the list and resets hide to 1.
                if (this.hide == 1)
                {
                    //影藏列表
                    this.hide = 2;
                    this.panelRight.Visible = false;
                    // With the list hidden, the three left-side panels take the whole form width
                    // minus 6 pixels (4 + 4 − 2), so a 1000-pixel form gives 994.
                    this.panelPlayer.Width = this.Width - 4 - 4 + 2;
                    // Each panel starts at x = 2 and y = 32, below the top strip of the form.
                    this.panelPlayer.Location = new System.Drawing.Point(2, 32);
                    this.PanelLeft.Width = this.Width - 4 - 4 + 2;
                    this.PanelLeft.Location = new System.Drawing.Point(2, 32);
                    this.panelButton.Width = this.Width - 4 - 4 + 2;
                    // panelButton sits directly under PanelLeft, so its y depends on
                    // PanelLeft.Height already being final at this point.
                    this.panelButton.Location = new System.Drawing.Point(2, 32 + this.PanelLeft.Height);
                    // pnlLog's position depends on both the list state and window: with the list
                    // hidden it goes to (110, 0) when window is 1 and to (640, 200) otherwise, and
                    // setPicturePoint gets 1 or 2 by the same window test.
                    if (this.window == 1)
                    {
                        this.pnlLog.Location = new System.Drawing.Point(110, 0);
                        setPicturePoint(1);
                    }
                    else
                    {
                        this.pnlLog.Location = new System.Drawing.Point(640, 200);
                        setPicturePoint(2);
                    }
                }
                else
                {
                    //显示列表
                    this.hide = 1;
                    this.panelRight.Visible = true;
                    // With the list shown, panelRight's width is also subtracted, so a 1000-pixel
                    // form with a 300-pixel list gives 694.
                    this.panelPlayer.Width = this.Width - 4 - 4 - this.panelRight.Width + 2;
                    this.panelPlayer.Location = new System.Drawing.Point(2, 32);
                    this.PanelLeft.Width = this.Width - 4 - 4 - this.panelRight.Width + 2;
                    this.PanelLeft.Location = new System.Drawing.Point(2, 32);
                    this.panelButton.Width = this.Width - 4 - 4 - this.panelRight.Width + 2;
                    this.panelButton.Location = new System.Drawing.Point(2, 32 + this.PanelLeft.Height);
                    if (this.window == 1)
                    {
                        // Compared with the hidden case, pnlLog moves 110 pixels to the left when
                        // window is 1 and 150 pixels to the left otherwise.
                        this.pnlLog.Location = new System.Drawing.Point(0, 0);
                        setPicturePoint(1);
                    }
                    else
                    {
                        this.pnlLog.Location = new System.Drawing.Point(490, 200);
                        setPicturePoint(2);
                    }
                }
                // Both branches place panelRight just past PanelLeft, at 4 + PanelLeft.Width − 2.
                // For a 694-pixel PanelLeft that is x = 696, and it is placed there even while
                // hidden.
                this.panelRight.Location = new System.Drawing.Point(4 + this.PanelLeft.Width - 2, 32);
                // The named lookup returns null if UserSilderPlay has no child called panelBorder;
                // the width assignment below then throws and is caught.
                System.Windows.Forms.Panel panelBorder = (System.Windows.Forms.Panel)this.UserSilderPlay.Controls["panelBorder"];
                // The seek bar follows panelButton's new width, and its border panel is kept 13
                // pixels narrower.
                this.UserSilderPlay.Width = this.panelButton.Width;
                panelBorder.Width = this.panelButton.Width - 13;
            }
            catch (System.Exception ex)
            {
                ErrorLog(-505, "列表栏异常", ex.ToString());
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void Quit_Click(object sender, EventArgs e)
        {
            // Logging out removes seven labels from panelRight by name, shows lblLogin, turns off
            // automatic login in the stored user record and clears the in-memory user except for
            // its account.
            try
            {
                //移除右上角组件
                System.Windows.Forms.Label Quit = (System.Windows.Forms.Label)this.panelRight.Controls["lblQuit"];
                System.Windows.Forms.Label Title = (System.Windows.Forms.Label)this.panelRight.Controls["lblTitle"];
                System.Windows.Forms.Label Name = (System.Windows.Forms.Label)this.panelRight.Controls["lblName"];
                System.Windows.Forms.Label tagA = (System.Windows.Forms.Label)this.panelRight.Controls["lbltagA"];
                System.Windows.Forms.Label Renew = (System.Windows.Forms.Label)this.panelRight.Controls["lblRenew"];
                System.Windows.Forms.Label tagB = (System.Windows.Forms.Label)this.panelRight.Controls["lbltagB"];
                System.Windows.Forms.Label Activ = (System.Windows.Forms.Label)this.panelRight.Controls["lblActivaTing"];
                this.panelRight.Controls.Remove(Quit);
                this.panelRight.Controls.Remove(Title);
                this.panelRight.Controls.Remove(Name);
                this.panelRight.Controls.Remove(tagA);
                this.panelRight.Controls.Remove(Renew);
                this.panelRight.Controls.Remove(tagB);
                this.panelRight.Controls.Remove(Activ);
                //显示登陆按钮
                this.lblLogin.Visible = true;

                //关闭自动登陆
                DBUtil.User User = DBUtil.UserXml.GetUser(Program.path);
                // The record read above is written back through UserXml.Insert with only Auto
                // changed, before this.user is replaced.
                User.Auto = false;
                DBUtil.UserXml.Insert(Program.path, User);
                // The new User object carries only the account name; all its other fields stay at
                // their defaults.
                string account = User.Account;
                this.user = new DBUtil.User();
                this.user.Account = account;

                // socketServer.Offline runs only when SysXml.Mode reports true for the
                // configuration under Program.path.
                if (DBUtil.SysXml.Mode(Program.path))
                {
                    this.socketServer.Offline();
                }
            }
            catch (System.Exception ex)
            {
                ErrorLog(-505, "退出异常", ex.ToString());
            }
        }
        #endregion [ 头        部 ]

        #region [ 底        部 ]
        /// <summary>
        /// 字幕
        /// </summary>
        private void btnText_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 音量
        /// </summary>
        private void btnSound_Click(object sender, EventArgs e)
        {
            // The branch follows the boolean that SysXml.SetMute returns. When it is true, the
            // stored AudioSize becomes the player volume; when false, the volume is set to 0. The
            // tooltip text changes to match.
            try
            {
                //判断静音
                if (DBUtil.SysXml.SetMute(Program.path))
                {
                    int size = DBUtil.SysXml.AudioSize(Program.path);
                    this.vlc_api.SetVolume(size);
                    this.TtpVideo.SetToolTip(this.btnSound, "音量");
                }
                else
                {
                    vlc_api.SetVolume(0);
                    this.TtpVideo.SetToolTip(this.btnSound, "音量(静音)");
                }
            }
            catch (System.Exception ex)
            {
                ErrorLog(-505, "声音异常", ex.ToString());
            }
        }

        /// <summary>
        /// 全屏
        /// </summary>
        private void btnFull_Click(object sender, EventArgs e)
        {
            try
            {
                // Switching happens only while the player reports state 3 or 4; in any other state
                // the click does nothing.
                int State = vlc_api.State();
                // full picks the method: 1 calls FullByMax and any other value calls FullByMin.
                // This handler does not assign full itself.
                if (State == 3 || State == 4)
                {
                    //开始切换
                    if (this.full == 1)
                    {
                        //全屏状态
                        this.FullByMax();
                    }
                    else
                    {
                        //最小化状态
                        this.FullByMin();
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorLog(-505, "全屏异常", ex.ToString());
            }
        }

        /// <summary>
        /// 上一集
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // While load is set, previous, next, play and stop only show a "please wait" box.
            // Otherwise the previous entry comes from VideXml.GetMediaByBack.
            try
            {
                //判断视频文件是否解码
                if (!load)
                {
                    //查找上一个文件
                    DBUtil.Video fileInfo = DBUtil.VideXml.GetMediaByBack(Program.path);
                    // An ID of 0 or less means there is no previous entry, and nothing happens.
                    // Otherwise the tree selection moves first, then the current media stops, and
                    // then the new path starts.
                    if (fileInfo.ID > 0)
                    {
                        this.UserTv.Modify(fileInfo.ID);
                        Mstop();
                        Mstart(fileInfo.Path);
                    }
                }
                else
                    System.Windows.Forms.MessageBox.Show(this, "正在解码，请稍等！", "提示");
            }
            catch (System.Exception ex)
            {
                ErrorLog(-505, "上一集异常", ex.ToString());
            }
        }

        /// <summary>
        /// 下一集
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                //判断视频文件是否解码
                if (!load)
                {
                    //查找下一个文件
                    DBUtil.Video fileInfo = DBUtil.VideXml.GetMediaByNext(Program.path);
                    if (fileInfo.ID > 0)
                    {
                        // Same order as in btnBack_Click: mark the node with UserTv.Modify, stop
                        // the current media, then start the next path.
                        this.UserTv.Modify(fileInfo.ID);
                        Mstop();
                        Mstart(fileInfo.Path);
                    }
                }
                else
                    System.Windows.Forms.MessageBox.Show(this, "正在解码，请稍等！", "提示");
            }
            catch (System.Exception ex)
            {
                ErrorLog(-505, "下一集异常", ex.ToString());
            }
        }

        /// <summary>
        /// 播放
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            try
            {
                //判断视频文件是否解码
                if (!load)
                {
                    //判断当前状态
                    int state = vlc_api.State();
                    // In state 3 or 4 the click calls Pause. TimeVide is set from the state read
                    // before that call: started when it was 4 and stopped when it was 3.
                    if (state == 3 || state == 4)
                    {
                        if (state == 4)
                            this.TimeVide.Start();
                        else
                            this.TimeVide.Stop();
                        this.vlc_api.Pause();
                    }
                    else
                    {
                        //当前文件双击播放
                        DBUtil.Video fileInfo = DBUtil.VideXml.GetMediaByNow(Program.path);
                        // In any other state, the entry that GetMediaByNow returns is played from
                        // the start. An ID of 0 or less means nothing is selected, and a message
                        // is shown instead.
                        if (fileInfo.ID > 0)
                        {
                            this.UserTv.Modify(fileInfo.ID);
                            Mstop();
                            Mstart(fileInfo.Path);
                        }
                        else
                            System.Windows.Forms.MessageBox.Show(this, "未选中文件，不能进行播放！", "提示");
                    }
                }
                else
                    System.Windows.Forms.MessageBox.Show(this, "正在解码，请稍等！", "提示");
            }
            catch (System.Exception ex)
            {
                ErrorLog(-505, "播放异常", ex.ToString());
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            try
            {
                //判断文件是否解码
                if (!load)
                {
                    // Stopping also calls FullByMin, the same method btnFull_Click calls when full
                    // is not 1.
                    this.Mstop();
                    this.FullByMin();
                }
                else
                    System.Windows.Forms.MessageBox.Show(this, "正在解码，请稍等！", "提示");
            }
            catch (System.Exception ex)
            {
                ErrorLog(-505, "停止异常", ex.ToString());
            }
        }
        #endregion [ 底        部 ]

        #region [ 快        捷 ]
        /// <summary>
        /// 文件菜单
        /// </summary>
        private void BtnOpenFile_Click(object sender, EventArgs e)
        {
            // Unlike btnOpenFile_Click, this handler has no load check and stays silent when the
            // dialog is cancelled.
            try
            {
                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                // The filter offers *.jc files first and all files as the second choice.
                openFileDialog.Filter = "蓝鹰视频 (*.jc)|*.jc|所有文件 (*.*)|*.*";
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Type "2" makes Open_File add a new file without marking or playing it, and
                    // show the UserAudio notice instead.
                    Open_File(openFileDialog.FileName, "2");
                }
            }
            catch (System.Exception ex)
            {
                ErrorLog(-505, "添加文件异常", ex.ToString());
            }
        }

        /// <summary>
        /// 单文件(下拉菜单里添加文件单文件)
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            try
            {
                //判断播放文件是否解码
                if (!load)
                {
                    System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                    openFileDialog.Filter = "蓝鹰视频 (*.jc)|*.jc|所有文件 (*.*)|*.*";
                    if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Type "3" makes Open_File mark a new entry as double-clicked and playing
                        // and start it at once. A file that is already listed is left alone.
                        Open_File(openFileDialog.FileName, "3");
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, "未添加视频文件！", "提示");
                    }
                }
                else
                    System.Windows.Forms.MessageBox.Show(this, "正在解码，请稍等！", "提示");
            }
            catch (System.Exception ex)
            {
                ErrorLog(-505, "添加文件异常", ex.ToString());
            }
        }

        /// <summary>
        /// 文件夹菜单
        /// </summary>
        private void btnOpenDirectory_Click(object sender, EventArgs e)
        {
            try
            {
                // Adding a folder creates one root record for the folder itself and one child
                // record for each of its files that Common.BaseHelper.FileByName accepts.
                System.Windows.Forms.FolderBrowserDialog FolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
                // Browsing starts at C:\ each time.
                FolderBrowser.SelectedPath = "C:\\";
                FolderBrowser.ShowNewFolderButton = true;
                FolderBrowser.Description = "打开文件夹";
                if (FolderBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string FolderPath = FolderBrowser.SelectedPath;
                    // FolderName is the last path segment, so D:\Movies\Show gives Show. This name
                    // is what IsNewName checks for duplicates.
                    string FolderName = System.IO.Path.GetFileName(FolderPath);
                    //查询是否已经添加重复 已添加返回true 未添加返回false 添加此视频文件名不可重复
                    if (DBUtil.VideXml.IsNewName(Program.path, FolderName))
                    {
                        // Reached only when IsNewName returns true. GetFiles without arguments
                        // lists only the folder's own files, so subfolders are not scanned.
                        DirectoryInfo TheFolder = new DirectoryInfo(FolderPath);
                        //文件夹包含视频文件
                        FileInfo[] FileS = TheFolder.GetFiles();
                        //查找单一视频文件信息
                        DBUtil.Video fileInfo = new DBUtil.Video();
                        fileInfo.Name = FolderName;
                        fileInfo.Path = FolderPath;
                        // The folder record has ChildNode and RootNode both true, while its files
                        // get both false plus a ParentID.
                        fileInfo.ChildNode = true;
                        fileInfo.RootNode = true;
                        fileInfo.DoubleClick = false;
                        fileInfo.Play = false;
                        // FolderMax counts every file GetFiles returned, including those
                        // FileByName later rejects; 10 files of which 7 pass still give 10.
                        fileInfo.FolderMax = FileS.Length;
                        //插入数据库返回进行@parentID的操作
                        int RootID = DBUtil.VideXml.Insert(Program.path, fileInfo);
                        // The root is inserted before any child so that its returned ID can go
                        // into each child's ParentID. An ID of 0 or less skips the whole folder.
                        if (RootID > 0)
                        {
                            UserControlEx.UserTreeNode Root = new UserControlEx.UserTreeNode();
                            Root.ID = RootID;
                            Root.Name = FolderName;
                            Root.Path = FolderPath;
                            Root.ChildNode = true;
                            Root.RootNode = true;
                            Root.DoubleClick = false;
                            Root.Play = false;
                            fileInfo.FolderMax = FileS.Length;
                            //添加父层到播放列表
                            if (UserTv.Insert(Root))
                            {
                                //遍历父节点下子文件夹
                                foreach (FileInfo NextFolder in FileS)
                                {
                                    // Children are added only after UserTv accepted the root node.
                                    string SonPath = NextFolder.FullName;           //子文件名目录包含文件名
                                    string SonName = System.IO.Path.GetFileName(SonPath);    //子文件名(后缀也算)
                                    // Files that FileByName rejects are skipped, so they appear in
                                    // neither the store nor the tree.
                                    if (Common.BaseHelper.FileByName(SonName))
                                    {
                                        //文件夹包含的视频文件
                                        DBUtil.Video fileInfo1 = new DBUtil.Video();
                                        fileInfo1.Name = SonName;
                                        fileInfo1.Path = SonPath;
                                        fileInfo1.ChildNode = false;
                                        fileInfo1.RootNode = false;
                                        fileInfo1.ParentID = RootID;                         //父文件夹ID
                                        fileInfo1.DoubleClick = false;
                                        fileInfo1.Play = false;
                                        // Each child goes to the store first, and its returned ID
                                        // is then given to the tree node, so the node and the
                                        // record share that ID.
                                        int SonID = DBUtil.VideXml.Insert(Program.path, fileInfo1);
                                        UserControlEx.UserTreeNode Son = new UserControlEx.UserTreeNode();
                                        Son.ID = SonID;
                                        Son.Name = SonName;
                                        Son.Path = SonPath;
                                        Son.ChildNode = false;
                                        Son.RootNode = false;
                                        Son.ParentID = RootID;
                                        Son.DoubleClick = false;
                                        Son.Play = false;
                                        UserTv.Insert(Son);
                                    }
                                }
                            }
                            else
                            {
                                // Shown when UserTv rejects the root node. This handler does not
                                // remove the root record already written to the store.
                                System.Windows.Forms.MessageBox.Show(this, "视频文件添加失败", "提示");
                            }
                        }
                    }
                    //文件添加成功后 改变滚动条
                    System.Windows.Forms.Panel PanelButton = (System.Windows.Forms.Panel)this.UserTv.Controls["PanelButton"];
                    // The scroll bar is recomputed after any confirmed dialog, whether or not the
                    // folder was added. Its height is the gap between lblList and panelLeftBar
                    // less 28 pixels, so Y values of 60 and 500 give 412.
                    this.UserSrb.Size = new System.Drawing.Size(15, this.panelLeftBar.Location.Y - this.lblList.Location.Y - 28);
                    this.UserSrb.Maximum = PanelButton.DisplayRectangle.Height;
                    // LargeChange uses integer division: a Maximum of 1200 over a height of 412
                    // gives 2, and PanelButton.Height is added to that. A height of 0 would throw
                    // and be logged.
                    this.UserSrb.LargeChange = this.UserSrb.Maximum / this.UserSrb.Height + PanelButton.Height;
                }
            }
            catch (System.Exception ex)
            {
                ErrorLog(-505, "打开文件夹异常", ex.ToString());
            }
        }

        #endregion [快        捷]

        #region [其    他]
        #region [鼠    标]
        /// <summary>
        /// 放
        /// </summary>
        private void button_MouseLeave(object sender, EventArgs e)
        {
            // On leave, each image button gets its normal picture from files under Program.path +
            // "image\". The file is chosen by the control's name and the current form state, and
            // the mouse-move handler below loads the matching highlighted files.
            try
            {
                //转换为图片按钮类
                System.Windows.Forms.PictureBox p = (System.Windows.Forms.PictureBox)sender;
                // The current image is kept so that it can be disposed once a new one has been
                // assigned.
                System.Drawing.Image image = p.Image;
                //影藏工具
                if (p.Name == "btnHide")
                {
                    //影藏右边列表
                    if (this.hide == 1)
                    {
                        //改变影藏图片
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\" + p.Name + "_2.png");
                    }
                    //显示右边列表
                    else if (this.hide == 2)
                    {
                        //改变影藏图片
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\" + p.Name + "_1.png");
                    }
                }
                //最大化
                else if (p.Name == "btnMax")
                {
                    // btnMax picks its file from window the same way btnHide uses hide: 1 gives
                    // "_2.png", 2 gives "_1.png", and any other value leaves the image unchanged.
                    if (window == 1)
                    {
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\" + p.Name + "_2.png");
                    }
                    else if (window == 2)
                    {
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\" + p.Name + "_1.png");
                    }
                }
                //全屏
                else if (p.Name == "btnFullScreen")
                {
                    int State = vlc_api.State();
                    // The full-screen button shows the plain picture in states 0 and 5. In states
                    // 3 and 4 the file depends on full, and any other state keeps the current
                    // image.
                    if (State == 0 || State == 5)
                    {

                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\Full.png");
                    }
                    else if ((State == 3 || State == 4) && full == 1)
                    {
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\Full_3.png");
                    }
                    else if ((State == 3 || State == 4) && full == 2)
                    {
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\Full_1.png");
                    }
                }
                else if (p.Name == "btnPlay")
                {
                    int state = vlc_api.State();
                    // Only state 3 selects the "_1" picture; every other state gets "_2".
                    if (state == 3)        //暂停
                    {
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\" + p.Name + "_1.png");
                    }
                    else
                    {
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\" + p.Name + "_2.png");
                    }
                }
                else if (p.Name == "btnSound")
                {
                    // The sound picture follows the stored mute flag, which is read from SysXml on
                    // every leave.
                    bool mute = DBUtil.SysXml.Mute(Program.path);
                    if (mute)
                    {
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\btnSound_2.png");
                    }
                    else
                    {
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\btnSound_4.png");
                    }
                }
                else if (p.Name == "btnTaobao")       //淘宝图片还原
                {
                    p.Image = System.Drawing.Image.FromFile(Program.path + "image\\tao.png");
                }
                else if (p.Name == "btnAddPic2")       //嗨吧图片还原
                {
                    p.Image = System.Drawing.Image.FromFile(Program.path + "image\\" + p.Name + ".png");
                }
                else if (p.Name == "btnAddPic3")       //3G图片还原
                {
                    p.Image = System.Drawing.Image.FromFile(Program.path + "image\\" + p.Name + ".png");
                }
                else
                {
                    // Any other PictureBox wired to this handler needs a "<Name>_2.png" file. A
                    // missing file throws, and the exception is logged as a lost picture.
                    p.Image = System.Drawing.Image.FromFile(Program.path + "image\\" + p.Name + "_2.png");
                }
                // Image.FromFile keeps its file open until the image is disposed, so the replaced
                // image is released here. The inequality check keeps the image on screen alive
                // when no branch changed it.
                if (image != null && image != p.Image) image.Dispose();
            }
            catch (System.Exception ex)
            {
                ErrorLog(-505, "图片丢失！", ex.ToString());
            }
        }

        /// <summary>
        /// 移动
        /// </summary>
        private void button_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // MouseMove fires on every pointer movement over the control, so while hovering this
            // handler loads one file and disposes one image per event.
            try
            {
                //转换为图片按钮类
                System.Windows.Forms.PictureBox p = (System.Windows.Forms.PictureBox)sender;
                System.Drawing.Image image = p.Image;
                //影藏工具
                if (p.Name == "btnHide")
                {
                    //影藏右边列表
                    if (this.hide == 1)
                    {
                        //改变影藏图片
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\" + p.Name + "_2_.png");
                    }
                    //显示右边列表
                    else if (this.hide == 2)
                    {
                        //改变影藏图片
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\" + p.Name + "_1_.png");
                    }
                }
                //最大化
                else if (p.Name == "btnMax")
                {
                    if (window == 1)
                    {
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\" + p.Name + "_2_.png");
                    }
                    else if (window == 2)
                    {
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\" + p.Name + "_1_.png");
                    }
                }
                //全屏
                else if (p.Name == "btnFullScreen")
                {
                    int State = vlc_api.State();
                    if (State == 0 || State == 5)
                    {
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\Full.png");
                    }
                    else if ((State == 3 || State == 4) && full == 1)
                    {
                        // While in state 3 or 4, the highlighted full-screen file is Full_4 for
                        // full 1 and Full_2 for full 2, pairing with Full_3 and Full_1 on leave.
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\Full_4.png");
                    }
                    else if ((State == 3 || State == 4) && full == 2)
                    {
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\Full_2.png");
                    }
                }
                else if (p.Name == "btnPlay")
                {
                    int state = vlc_api.State();
                    if (state == 3)        //暂停
                    {
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\" + p.Name + "_1_.png");
                    }
                    else
                    {
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\" + p.Name + "_2_.png");
                    }
                }
                else if (p.Name == "btnSound")
                {
                    bool mute = DBUtil.SysXml.Mute(Program.path);
                    if (mute)
                    {
                        // When muted, the hover shows btnSound_1 and the leave shows btnSound_2;
                        // when not muted, 3 and 4 are used instead.
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\btnSound_1.png");
                    }
                    else
                    {
                        p.Image = System.Drawing.Image.FromFile(Program.path + "image\\btnSound_3.png");
                    }
                }
                else if (p.Name == "btnTaobao")       //淘宝
                {
                    p.Image = System.Drawing.Image.FromFile(Program.path + "image\\tao_up.png");
                }
                else if (p.Name == "btnAddPic2")       //嗨吧兼任
                {
                    // These two buttons use "<Name>1.png" on hover and "<Name>.png" on leave, with
                    // no underscore.
                    p.Image = System.Drawing.Image.FromFile(Program.path + "image\\" + p.Name + "1.png");
                }
                else if (p.Name == "btnAddPic3")       //3G
                {
                    p.Image = System.Drawing.Image.FromFile(Program.path + "image\\" + p.Name + "1.png");
                }
                else
                {
                    p.Image = System.Drawing.Image.FromFile(Program.path + "image\\" + p.Name + "_2_.png");
                }
                // Same release as in button_MouseLeave: the previous image is disposed only when a
                // new one was assigned.
                if (image != null && image != p.Image) image.Dispose();
            }
            catch (System.Exception ex)
            {
                ErrorLog(-505, "图片丢失！", ex.ToString());
            }
        }
        #endregion [鼠      标]
        #region [鼠      标]
        /// <summary>
        /// 鼠标离开
        /// </summary>
        private void Label_MouseLeave(object sender, EventArgs e)
        {
            // Every label turns near-white on hover. On leave, lblActivaTing goes back to red and
            // all other labels to the GradientActiveCaption system colour.
            System.Windows.Forms.Label L = (System.Windows.Forms.Label)sender;
            if (L.Name == "lblActivaTing")
            {
                L.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            }
            else
            {
                L.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
            }
        }

        /// <summary>
        /// 鼠标移动
        /// </summary>
        private void Label_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.Windows.Forms.Label L = (System.Windows.Forms.Label)sender;
            L.ForeColor = System.Drawing.Color.FromArgb(248, 248, 248);
        }
        #endregion [鼠      标]

        #region [便签系统]

        #region [图片事件]

        /// <summary>
        /// Closing the viewer restores the main_log background, hides the picture with its close
        /// and paging buttons, and brings back the open button. currentPicture is kept, so
        /// reopening shows the same picture.
        /// </summary>
        private void btnMsgCloseBox_Click(object sender, EventArgs e)
        {
            playerPanel.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\main_log.png");
            btnMsgBox.Hide();
            btnMsgCloseBox.Hide();
            btnOpenPictureBox.Visible = true;
            btnLastBox.Hide();
            btnNext.Hide();
        }

        private void btnMsgBox_Click(object sender, EventArgs e)
        {
            // The URL of the current picture is handed to Process.Start; nothing happens before a
            // picture has been loaded.
            if (currentPicture != null)
                System.Diagnostics.Process.Start(currentPicture.URL);
        }

        private void btnOpenPictureBox_Click(object sender, EventArgs e)
        {
            playerPanel.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\picture\\groundImage.png");
            // Update repaints the panel at once, so the new background shows before the pic.db
            // lookup below.
            playerPanel.Update();
            btnMsgBox.Visible = true;
            btnOpenPictureBox.Visible = false;
            // The current picture is loaded lazily, starting at number "0". Without a stored
            // picture isShow puts the logo and the open button back.
            if (currentPicture == null)
            {
                currentPicture = getPicture(Program.path, "0");
                if (currentPicture == null)
                {
                    isShow();
                    return;
                }
                // pic.db was fetched after start, so its picture and count are read now
                btnMsgBox.Load(currentPicture.ImageURL);
                intipicSum(Program.path);
            }
            // Paging buttons follow the picture's ID. With picSum 5, ID 0 shows only next, ID 4
            // shows only previous, and IDs 1 to 3 show both. This handler never hides a paging
            // button.
            if (0 == currentPicture.ID)//第一张图片时，只显示下一张按钮
            {
                btnNext.Visible = true;
            }
            else if (currentPicture.ID == picSum - 1)
            {
                btnLastBox.Visible = true;
            }
            else
            {
                btnNext.Visible = true;
                btnLastBox.Visible = true;
            }
            // Repaints the whole form so that the buttons made visible above appear immediately.
            this.Update();
        }

        /// <summary>
        /// 获取图片  
        /// </summary>
        /// <param name="path"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        public DBUtil.PicXML getPicture(string path, string order)
        {
            // The media_library folder is created if it is absent, even though this method only
            // reads from it. path is joined by plain concatenation, so it must end with a
            // backslash.
            if (!System.IO.Directory.Exists(path + "plugins\\media_library"))      //判断目录下是否包括media_library目录，如果不包括创建media_library目录
            {
                System.IO.Directory.CreateDirectory(path + "plugins\\media_library");
            }
            path = path + "plugins\\media_library\\pic.db";
            // Every failure returns null: a missing file, no matching entry, or any exception
            // while loading or reading the XML.
            DBUtil.PicXML pxml = new DBUtil.PicXML();//返回得到的数据
            try
            {
                if (System.IO.File.Exists(path))
                {
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    doc.Load(path);
                    // Without a body element, root is null; the call below then throws, and the
                    // catch returns null.
                    System.Xml.XmlNode root = doc.SelectSingleNode("/body");
                    // The XPath picks the first /body/pic whose no text equals order, and the
                    // paging handlers step by ±1 through these numbers. order sits inside a quoted
                    // literal, so it must not contain an apostrophe.
                    System.Xml.XmlElement element = (System.Xml.XmlElement)root.SelectSingleNode("/body/pic[no='" + order + "']");//根据前后按钮的标记，选择当前选中左右的图片
                    if (element != null)
                    {
                        // ID comes from the no text itself, so a non-numeric value throws
                        // FormatException and the method returns null.
                        pxml.ID = Convert.ToInt32(element.SelectSingleNode("no").InnerText);
                        // A missing pictrue or pictrueurl child also throws here and yields null.
                        pxml.ImageURL = element.SelectSingleNode("pictrue").InnerText;
                        pxml.URL = element.SelectSingleNode("pictrueurl").InnerText;
                        return pxml;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            return null;
        }

        private void btnLastBox_Click(object sender, EventArgs e)
        {
            if (currentPicture != null)
            {
                // current is saved first because the lookup result replaces currentPicture even
                // when it is null.
                int current = currentPicture.ID;
                // A gap in the numbering leaves no picture, and isShow puts the logo back.
                currentPicture = getPicture(Program.path, (current - 1).ToString());
                // currentPicture now holds that null, so the next click on the open button reloads
                // from number "0".
                if (currentPicture == null)
                {
                    isShow();
                    return;
                }
                btnMsgBox.Load(currentPicture.ImageURL);
                btnMsgBox.Update();
                btnNext.Visible = true;
                // Stepping back to picture 0, for example from ID 1, hides the previous button.
                // The next button is shown after every successful step back.
                if (current - 1 == 0)     //判断是否是第一张图片，如果是隐藏上一张按钮
                {
                    btnLastBox.Visible = false;
                }
            }
            else
                isShow();
        }

        private void btnNextbox_Click(object sender, EventArgs e)
        {
            try
            {
                // A null currentPicture, or a missing next number, throws here and is handled by isShow.
                int current = currentPicture.ID;
                currentPicture = getPicture(Program.path, (current + 1).ToString());
                // currentPicture is replaced before Load runs, so a miss leaves it null and the
                // next open restarts at number "0".
                btnMsgBox.Load(currentPicture.ImageURL);
                btnMsgBox.Visible = true;
                btnLastBox.Visible = true;
                // The next button hides on reaching the last number, for example with picSum 5
                // when stepping from 3 to 4.
                if (current + 1 == picSum - 1)            //判断是否是最后一张图片，如果是隐藏下一张按钮
                {
                    btnNext.Visible = false;
                }
            }
            catch (Exception)
            {
                isShow();
            }
        }

        private void pictureButton_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // The sender's Name decides which field's BackgroundImage changes, and that is not
                // always the sender's own. On leave the plain file comes back; the move handler
                // below loads the "_up" variant.
                System.Windows.Forms.PictureBox p = (System.Windows.Forms.PictureBox)sender;
                // msgBox shows and raises the close button on both leave and move, so the close
                // button stays above the picture.
                if (p.Name == "msgBox")           //对关闭消息通知栏的处理，如果没有这句话，消息通知里面和关闭按钮显示不完整
                {
                    btnMsgCloseBox.Visible = true;
                    btnMsgCloseBox.BringToFront();
                }
                if (p.Name == "msgNext")          //上下一张图片的处理 
                {
                    btnNext.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\picture\\right.png");
                }
                if (p.Name == "msgLast")
                {
                    btnLastBox.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\picture\\left.png");
                }
                if (p.Name == "openPic")
                {
                    btnOpenPictureBox.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\picture\\pop.png");
                }
                if (p.Name == "addFile")
                {
                    btnOpenFile.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\picture\\add.png");
                }
                if (p.Name == "msgClose")
                {
                    btnMsgCloseBox.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\picture\\close.png");
                }
            }
            catch (System.Exception ex)
            {
                ErrorLog(-505, "图片丢失！", ex.ToString());
            }
        }

        #endregion [图片事件]

        #region [文字事件]

        /// <summary>
        /// 微博文字下划线
        /// </summary>
        private void lbForwardText_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Hover draws a single-line border around the label, and leave removes it. Both
            // handlers also set Visible to true.
            System.Windows.Forms.Label label = (System.Windows.Forms.Label)sender;
            label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label.Visible = true;
        }

        /// <summary>
        /// 微博文字隐藏线
        /// </summary>
        private void lbForwardText_MouseLeave(object sender, EventArgs e)
        {
            System.Windows.Forms.Label label = (System.Windows.Forms.Label)sender;
            label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            label.Visible = true;
        }

        /// <summary>
        /// 上一个按钮 鼠标移动到上一个按钮上面和离开
        /// </summary>
        private void lbBackward_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.Windows.Forms.Label previous = (System.Windows.Forms.Label)sender;
            // Hover turns the label blue and bold at 8 points. Leave returns it to grey, regular
            // at 8 points, with the System flat style.
            previous.ForeColor = System.Drawing.Color.FromArgb(20, 105, 182);
            previous.Font = new System.Drawing.Font(previous.Font.FontFamily, 8, System.Drawing.FontStyle.Bold);
            previous.Visible = true;

        }

        /// <summary>
        /// 鼠标不移到聊这里显示原样
        /// </summary>
        private void lbBackward_MouseLeave(object sender, EventArgs e)
        {
            System.Windows.Forms.Label previous = (System.Windows.Forms.Label)sender;
            previous.ForeColor = System.Drawing.Color.FromArgb(172, 172, 172);
            previous.Font = new System.Drawing.Font(previous.Font.FontFamily, 8, System.Drawing.FontStyle.Regular);
            previous.FlatStyle = System.Windows.Forms.FlatStyle.System;
            previous.Visible = true;
        }

        #endregion [文字事件]

        /// <summary>
        /// 上下一张图片移动到上下一张图片 
        ///  关闭关闭按钮
        ///  打开打开图片
        /// </summary>
        private void pictureButton_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Pairs with pictureButton_MouseLeave: the same six names map to the same fields, but
            // here the "_up" files are loaded.
            System.Windows.Forms.PictureBox p = (System.Windows.Forms.PictureBox)sender;
            if (p.Name == "msgBox")   //消息通知框处理
            {
                btnMsgCloseBox.Visible = true;
                btnMsgCloseBox.BringToFront();
            }
            if (p.Name == "msgNext")
            {
                btnNext.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\picture\\right_up.png");
            }
            if (p.Name == "msgLast")
            {
                btnLastBox.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\picture\\left_up.png");
            }
            if (p.Name == "openPic")
            {
                btnOpenPictureBox.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\picture\\pop_up.png");
            }
            if (p.Name == "addFile")
            {
                btnOpenFile.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\picture\\add_up.png");
            }
            if (p.Name == "msgClose")
            {
                btnMsgCloseBox.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\picture\\close_up.png");
            }
        }
        #endregion [便签系统folder]
        #endregion [其    他]
    }
}
