/*
 * Adds one video file to the XML store and the UserTv play list, and may start it at once. The
 * file also holds two shared helpers: SetVout rebuilds the vlc_api player on a new output and
 * binds it to panelPlayer, and ErrorLog writes a log entry and shows its title. The Type argument
 * decides whether a new file is marked and played immediately, and whether a file already stored
 * is replayed.
 */
using System;

namespace CYDARA
{
    partial class MainFrm
    {
        /// <summary>
        /// 打开视频文件
        /// </summary>
        /// <param name="FilePath">文件路径</param>
        /// <param name="Type">重复播放：1，2，3</param>
        private void Open_File(string FilePath, string Type)
        {
            // Any exception, including those from the store or playback calls, ends in ErrorLog
            // with code -505.
            try
            {
                //获取文件名
                string FileName = System.IO.Path.GetFileName(FilePath);
                //查询是否已经添加过 已添加返回true 未添加返回false 添加此视频文件名不可重复
                if (DBUtil.VideXml.IsNewName(Program.path, FileName))
                {
                    //查找单一视频文件信息
                    DBUtil.Video fileInfo1 = new DBUtil.Video();
                    fileInfo1.Name = FileName;
                    fileInfo1.Path = FilePath;
                    // A single file is its own root node with no children, unlike a folder added
                    // by btnOpenDirectory_Click.
                    fileInfo1.ChildNode = false;
                    // Only types "1" and "3" mark the entry as double-clicked and playing; type
                    // "2" leaves both flags at their defaults.
                    fileInfo1.RootNode = true;
                    //Type：播单添加播放，下拉菜单添加播放
                    if (Type == "1" || Type == "3")
                    {
                        //查找双击状态 否则查询不出
                        fileInfo1.DoubleClick = true;
                        fileInfo1.Play = true;
                    }
                    //先把文件插入素材文件
                    int RootID1 = DBUtil.VideXml.Insert(Program.path, fileInfo1);
                    //如果插入成功 添加列表播放
                    if (RootID1 > 0)
                    {
                        UserControlEx.UserTreeNode Root1 = new UserControlEx.UserTreeNode();
                        Root1.ID = RootID1;
                        Root1.Name = FileName;
                        Root1.Path = FilePath;
                        Root1.ChildNode = false;
                        Root1.RootNode = true;
                        //Type：播单添加播放，下拉菜单添加播放
                        if (Type == "1" || Type == "3")
                        {
                            //查找双击状态 否则查询不出
                            Root1.DoubleClick = true;
                            Root1.Play = true;
                        }
                        // A rejected tree insert is logged with code 1 and an empty detail, but
                        // the playback or the notice below still runs.
                        if (!UserTv.Insert(Root1))
                        {
                            ErrorLog(1, "播放列表添加失败", "");
                        }
                        //存入数据库后场景停止 重开下一场景 不存入数据库场景继续播放
                        if (Type == "1" || Type == "3")
                        {
                            Mstop();
                            // Types "1" and "3" stop the current media and play the new file at
                            // once. Any other type shows the added-file notice and starts
                            // TimeAudio.
                            Mstart(FilePath);
                        }
                        else
                        {
                            UserAudio.Visible = true;
                            UserAudio.OnText("添 加 一 个 视 频 文 件 .");
                            TimeAudio.Start();
                        }
                    }
                }
                //如果添加过该文件(则进行更改) Type：播单添加播放，下拉菜单添加播放
                else
                {
                    // For a file already in the store, only type "1" acts: it selects the stored
                    // entry, saves it with DoubleClick set and replays it from FilePath. Other
                    // types change nothing but the scroll bar.
                    if (Type == "1")
                    {
                        //查找单一视频文件信息
                        DBUtil.Video fileInfo2 = DBUtil.VideXml.GetMediaByName(Program.path, FileName);
                        UserTv.Modify(fileInfo2.ID);
                        //查找双击状态 否则查询不出
                        fileInfo2.DoubleClick = true;
                        DBUtil.VideXml.Modify(Program.path, fileInfo2);
                        Mstop();
                        Mstart(FilePath);
                    }
                }
                //文件添加成功后 改变滚动条
                System.Windows.Forms.Panel PanelButton = (System.Windows.Forms.Panel)this.UserTv.Controls["PanelButton"];
                // Same scroll bar sizing as in btnOpenDirectory_Click, and it runs whether or not
                // anything was added.
                this.UserSrb.Size = new System.Drawing.Size(15, this.panelLeftBar.Location.Y - this.lblList.Location.Y - 28);
                this.UserSrb.Maximum = PanelButton.DisplayRectangle.Height;
                this.UserSrb.LargeChange = this.UserSrb.Maximum / this.UserSrb.Height + PanelButton.Height;
            }
            catch (System.Exception ex)
            {
                ErrorLog(-505, "添加文件异常", ex.ToString());
            }
        }

        /// <summary>
        /// 【VLC插件事件】 重载设置显示VLC输出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SetVout(object sender, SystemEventArgs e)
        {
            //停止播放
            Mstop();
            // The current media is stopped before vlc_api is replaced. The new helper loads
            // plugins from vlc\plugins under Program.path and renders into panelPlayer's window
            // handle.
            string libpath = Program.path + "vlc\\plugins\\";
            //唤起播放设置到面板
            vlc_api = new Common.vlcHelper(libpath, e.Vout);
            //设置输出窗口句柄
            vlc_api.SetRenderWindow((int)panelPlayer.Handle);
        }

        /// <summary>
        /// 错误日志
        /// </summary>
        /// <param name="code">错误代码ERR+[xxx]</param>
        /// <param name="title">异常名称</param>
        /// <param name="error">错误日志</param>
        private void ErrorLog(int code, string title, string error)
        {
            //写入错误日志
            DBUtil.LogXml.Insert(Program.path, title, error);
            // Only the title reaches the message box; the exception text goes to the log alone.
            System.Windows.Forms.MessageBox.Show(this, title, "温馨提示");
        }
    }
}
