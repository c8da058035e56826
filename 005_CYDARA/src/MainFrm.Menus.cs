/*
 * Builds the main form's pop-up menus and handles a few panel, tray and drag-and-drop events. Each
 * menu button creates a fresh UserContextMenuStrip with fixed-size items, wires the item clicks to
 * handlers elsewhere in MainFrm, and shows the strip next to the clicked PictureBox. Whether an
 * item gets an active handler or a "1"/1 Tag is decided from shared form state: VideoID, user, the
 * play mode from SysXml.Pattern, the player state from vlc_api, and files under Program.path. Most
 * menu builders catch their exceptions and pass them to ErrorLog with code -505. Separately,
 * picSum is counted from the media-library file, the current picture or a default logo is
 * displayed, and a dropped .jc file is opened.
 */
using System;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using Common;
using UserControlEx;
using DBUtil;
using Service;
using System.Configuration;
namespace CYDARA
{
    public partial class MainFrm : System.Windows.Forms.Form
    {
        //初始化广告数量
        private void intipicSum(string path)
        {
            // Sets the picSum field to the number of child nodes under the root of
            // plugins\media_library\pic.db below path, creating the media_library folder first if
            // it is absent. A missing file gives 0, and so does any load or parse failure, because
            // the catch swallows every exception; an empty or malformed pic.db therefore yields 0
            // rather than an error. Directory creation runs outside the try, so a failure there
            // propagates to the caller.
            if (!Directory.Exists(path + "plugins\\media_library"))
            {
                Directory.CreateDirectory(path + "plugins\\media_library");
            }
            // path must end with a directory separator, because the pieces are joined by plain
            // concatenation. For example "C:\CYDARA\" gives "C:\CYDARA\plugins\media_library\pic.db".
            path = path + "plugins\\media_library\\pic.db";
            try
            {
                if (File.Exists(path))
                {
                    XmlDocument xdoc1 = new XmlDocument();
                    xdoc1.Load(path);
                    XmlNode root1 = xdoc1.DocumentElement;
                    // Only direct children of the root are counted, and ChildNodes includes
                    // comment nodes as well as elements, so a root holding three entries and one
                    // comment gives picSum = 4.
                    picSum = root1.ChildNodes.Count;
                }
                else picSum = 0;
            }
            catch (Exception) { picSum = 0; }
        }


        //判定返回的URL查找图片
        private string isURL()
        {
            // Returns one of two fixed base addresses. The first, marked as the product version,
            // is returned when the URL from getURL starts with its host or the value from getIp
            // starts with its address and port; IndexOf(...) == 0 means the text sits at the very
            // start, so a match later in the string does not count. Otherwise the second address
            // is returned. Both values end in a slash, so a relative path can be appended
            // directly.
            string current_url = getURL();
            string getiP = getIp();
            if (current_url.IndexOf("player-site.example") == 0 || getiP.IndexOf("203.0.113.10:8010") == 0)//表明为产品版
            {
                return "http://www.player-site.example/";
            }
            return "http://192.168.0.177:8083/";
        }

        #region 拖放
        private void mainPanel_DragEnter(object sender, DragEventArgs e)
        {

            // Only file-list drags are accepted; text or other data formats get
            // DragDropEffects.None, so the drop is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void mainPanel_DragDrop(object sender, DragEventArgs e)
        {
            Array filepathes = (Array)e.Data.GetData(DataFormats.FileDrop);
            string jcFilePath = "";
            // The loop overwrites jcFilePath on each pass, so only the last dropped path is kept:
            // dropping a.jc and b.txt together reaches the check below with b.txt. An empty drop
            // leaves the empty string, and nothing happens.
            for (int i = 0; i < filepathes.Length; ++i)
            {
                jcFilePath = filepathes.GetValue(i).ToString();
            }
            if (jcFilePath != "")
            {
                // IndexOf(".jc") > 0 accepts ".jc" anywhere after the first character, not only as
                // the extension: both "D:\course.jc" and "D:\x.jcz" pass. Accepted paths go to
                // Open_File with "1" as the second argument; anything else gets the message box.
                if (jcFilePath.IndexOf(".jc") > 0)
                {
                    Open_File(jcFilePath, "1");
                }
                else
                {
                    MessageBox.Show(this, "添加的文件不是JC格式，请添加JC格式文件！", "温馨提示");
                }
            }
        }
        #endregion
        //判断是否显示图片信息
        private void isShow()
        {
            //绘制背景图片
            if (null != currentPicture)
            {
                // The player panel is shown only when currentPicture is set. A non-empty ImageURL
                // is loaded into btnMsgBox and shown together with btnNext. An empty ImageURL, or
                // any exception while loading, falls back to main_log.png with both hidden. Each
                // path ends with Update() so the invalidated areas repaint at once.
                panelPlayer.Visible = true;
                try
                {
                    if (currentPicture.ImageURL != "")
                    {
                        string pic = currentPicture.ImageURL;
                        string url = isURL();
                        // The joined url is built but never used; the Load call below reads
                        // currentPicture.ImageURL directly.
                        url = url + pic;
                        // Load receives ImageURL exactly as stored, not the joined url; any
                        // exception it throws sends control to the catch below.
                        btnMsgBox.Load(currentPicture.ImageURL);
                        btnMsgBox.Visible = true;
                        btnNext.Visible = true;
                        Update();
                    }
                    else
                    {
                        playerPanel.BackgroundImage = Image.FromFile(Program.path + "image\\main_log.png");
                        btnMsgBox.Visible = false;
                        btnNext.Visible = false;
                        Update();
                    }
                }
                catch (Exception)
                {
                    // The fallback reads the logo with Image.FromFile inside the catch, so a
                    // missing or unreadable main_log.png throws out of isShow instead of being
                    // swallowed.
                    playerPanel.BackgroundImage = Image.FromFile(Program.path + "image\\main_log.png");
                    btnMsgBox.Visible = false;
                    btnNext.Visible = false;
                    Update();
                }
            }
            else
            {
                // With no currentPicture, the open-picture button is shown and the message close button is
                // hidden as well. The other two branches leave both of these unchanged.
                playerPanel.BackgroundImage = Image.FromFile(Program.path + "image\\main_log.png");
                btnOpenPictureBox.Visible = true;
                btnMsgBox.Visible = false;
                btnNext.Visible = false;
                btnMsgCloseBox.Visible = false;
                Update();
            }

        }
        #region 菜单方法
        /// <summary>
        /// Builds a two-item add menu on every click: the file item runs BtnOpenFile_Click and the
        /// folder item runs btnOpenDirectory_Click. With AutoSize off, the strip stays at 100 x 50,
        /// which holds the two 22-pixel rows (44 pixels). Any exception, including a sender that is
        /// not a PictureBox, is logged through ErrorLog with code -505, and no menu appears.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                UserContextMenuStrip MenuStripAdd = new UserControlEx.UserContextMenuStrip(components);
                ToolStripMenuItem ItemAdd = new System.Windows.Forms.ToolStripMenuItem();
                ToolStripMenuItem ItemAddDirectory = new System.Windows.Forms.ToolStripMenuItem();
                MenuStripAdd.SuspendLayout();
                MenuStripAdd.Font = new Font("宋体", 10F);
                MenuStripAdd.ImageScalingSize = new System.Drawing.Size(10, 10);
                MenuStripAdd.Name = "MenuStripAdd";
                MenuStripAdd.AutoSize = false;
                MenuStripAdd.Size = new Size(100, 50);
                MenuStripAdd.TextX = 25;
                MenuStripAdd.Items.AddRange(new ToolStripItem[] { ItemAdd, ItemAddDirectory });
                ItemAdd.ForeColor = Color.FromArgb(228, 228, 228);
                ItemAdd.Name = "Item1";
                ItemAdd.AutoSize = false;
                ItemAdd.Size = new Size(100, 22);
                ItemAdd.Text = " 添加文件...";
                ItemAdd.Font = new Font("宋体", 9F);
                ItemAdd.Click += new System.EventHandler(BtnOpenFile_Click);
                ItemAddDirectory.ForeColor = Color.FromArgb(228, 228, 228);
                ItemAddDirectory.Name = "Item2";
                ItemAddDirectory.AutoSize = false;
                ItemAddDirectory.Size = new Size(100, 22);
                ItemAddDirectory.Text = " 添加文件夹...";
                ItemAddDirectory.Font = new Font("宋体", 9F);
                ItemAddDirectory.Click += new System.EventHandler(btnOpenDirectory_Click);

                MenuStripAdd.ResumeLayout(false);

                PictureBox pb = (PictureBox)sender;
                // Height - Height * 2 is simply -Height. For a 24 x 24 button the menu is anchored
                // at (-24, 24) in the button's coordinates: one button-height left of its left
                // edge and one button-width below its top. The delete, mode and function menus use
                // the same arithmetic, while btnIco uses +Height.
                int X = pb.Height - (pb.Height * 2);
                int Y = pb.Width;
                Point p = new Point(X, Y);
                MenuStripAdd.Show((sender as PictureBox), p, ToolStripDropDownDirection.BelowRight);
            }
            catch (Exception ex)
            {
                ErrorLog(-505, "添加文件异常", ex.ToString());
            }
        }
        //播放列表菜单
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds the three-item playlist menu on each click; the 110 x 70 strip holds
                // three 22-pixel rows (66 pixels). All three items share MenuItem_Click, which
                // receives the clicked item as sender.
                UserContextMenuStrip MenuStripDelete = new UserControlEx.UserContextMenuStrip(components);
                ToolStripMenuItem ItemDelete1 = new System.Windows.Forms.ToolStripMenuItem();
                ToolStripMenuItem ItemDelete2 = new System.Windows.Forms.ToolStripMenuItem();
                ToolStripMenuItem ItemDelete3 = new System.Windows.Forms.ToolStripMenuItem();
                MenuStripDelete.SuspendLayout();
                MenuStripDelete.Font = new Font("宋体", 10F);
                MenuStripDelete.Name = "MenuStripDelete";
                MenuStripDelete.AutoSize = false;
                MenuStripDelete.Size = new Size(110, 70);
                MenuStripDelete.TextX = 15;
                MenuStripDelete.Items.AddRange(new ToolStripItem[] { ItemDelete1, ItemDelete2, ItemDelete3 });

                ItemDelete1.ForeColor = Color.FromArgb(228, 228, 228);
                ItemDelete1.Name = "ItemDelete1";
                ItemDelete1.AutoSize = false;
                ItemDelete1.Size = new Size(110, 22);
                ItemDelete1.Text = "删除选中条目";
                ItemDelete1.Font = new Font("宋体", 9F);
                ItemDelete1.Click += new System.EventHandler(MenuItem_Click);
                // Only the first item carries a Tag: the string "0" when VideoID is 0 and "1"
                // otherwise. setItemRecodeColour and PanelLeft_RightClick store int tags instead,
                // so any comparison must match the type used by the item it reads.
                if (VideoID == 0)
                {
                    ItemDelete1.Tag = "0";
                }
                else
                {
                    ItemDelete1.Tag = "1";
                }

                ItemDelete2.ForeColor = Color.FromArgb(228, 228, 228);
                ItemDelete2.Name = "ItemDelete2";
                ItemDelete2.AutoSize = false;
                ItemDelete2.Size = new Size(110, 22);
                ItemDelete2.Text = "清空播放列表";
                ItemDelete2.Font = new Font("宋体", 9F);
                ItemDelete2.Click += new System.EventHandler(MenuItem_Click);
                ItemDelete3.ForeColor = Color.FromArgb(228, 228, 228);
                ItemDelete3.Name = "ItemDelete3";
                ItemDelete3.AutoSize = false;
                ItemDelete3.Size = new Size(110, 22);
                ItemDelete3.Text = "删除无效条目";
                ItemDelete3.Font = new Font("宋体", 9F);
                ItemDelete3.Click += new System.EventHandler(MenuItem_Click);
                MenuStripDelete.ResumeLayout(false);

                PictureBox pb = (PictureBox)sender;
                int X = pb.Height - (pb.Height * 2);
                int Y = pb.Width;
                Point p = new Point(X, Y);
                MenuStripDelete.Show((sender as PictureBox), p, ToolStripDropDownDirection.BelowRight);
            }
            catch (Exception ex)
            {
                ErrorLog(-505, "删除文件异常", ex.ToString());
            }
        }
        //播放模式菜单
        private void btnMode_Click(object sender, EventArgs e)
        {
            try
            {
                UserContextMenuStrip MenuStripMode = new UserControlEx.UserContextMenuStrip(components);
                ToolStripMenuItem ItemMode1 = new System.Windows.Forms.ToolStripMenuItem();
                ToolStripMenuItem ItemMode5 = new System.Windows.Forms.ToolStripMenuItem();
                MenuStripMode.SuspendLayout();
                MenuStripMode.Font = new Font("宋体", 10F);
                MenuStripMode.Name = "MenuStripMode";
                MenuStripMode.ImageScalingSize = new System.Drawing.Size(10, 10);
                MenuStripMode.AutoSize = false;
                MenuStripMode.Size = new Size(90, 48);
                MenuStripMode.TextX = 13;
                MenuStripMode.Items.AddRange(new ToolStripItem[] { ItemMode1, ItemMode5 });
                ItemMode1.ForeColor = Color.FromArgb(228, 228, 228);
                ItemMode1.Name = "ItemMode1";
                ItemMode1.AutoSize = false;
                ItemMode1.Size = new Size(90, 22);
                ItemMode1.Text = "顺序播放";
                ItemMode1.Font = new Font("宋体", 9F);
                ItemMode1.Click += new System.EventHandler(MenuItem_Click);

                ItemMode5.ForeColor = Color.FromArgb(228, 228, 228);
                ItemMode5.Name = "ItemMode5";
                ItemMode5.AutoSize = false;
                ItemMode5.Size = new Size(90, 22);
                ItemMode5.Text = "单个循环";
                ItemMode5.Font = new Font("宋体", 9F);
                ItemMode5.Click += new System.EventHandler(MenuItem_Click);

                // SysXml.Pattern, given Program.path, returns the current play mode. Mode 1 marks
                // the sequential item with Menu.png and mode 5 marks the single-loop item; any
                // other value leaves both unmarked, and both still use MenuItem_Click. A missing
                // Menu.png makes Image.FromFile throw, which is logged, and the menu is not shown.
                int play_mode = SysXml.Pattern(Program.path);
                if (play_mode == 1)
                {
                    ItemMode1.Image = Image.FromFile(Program.path + "image\\Menu.png");
                }
                else if (play_mode == 5)
                {
                    ItemMode5.Image = Image.FromFile(Program.path + "image\\Menu.png");
                }
                MenuStripMode.ResumeLayout(false);

                PictureBox pb = (PictureBox)sender;
                int X = pb.Height - (pb.Height * 2);
                int Y = pb.Width;
                Point p = new Point(X, Y);
                MenuStripMode.Show((sender as PictureBox), p, ToolStripDropDownDirection.BelowRight);
            }
            catch (Exception ex)
            {
                ErrorLog(-505, "播放模式异常", ex.ToString());
            }
        }
        private void btnTaobao_Click(object sender, EventArgs e)
        {
            // The value of the appSettings key is passed to Process.Start as given. A missing key
            // returns null and the click does nothing; exceptions from Process.Start are not
            // caught here. btnJob_Click and btnAddPic3_Click follow the same pattern with the keys
            // AddPic2 and AddPic3.
            string url = System.Configuration.ConfigurationManager.AppSettings["TAO"];
            if (null == url) return;
            System.Diagnostics.Process.Start(url);
        }
        private void btnJob_Click(object sender, EventArgs e)
        {
            string url = System.Configuration.ConfigurationManager.AppSettings["AddPic2"];
            if (null == url) return;
            System.Diagnostics.Process.Start(url);
        }
        private void btnAddPic3_Click(object sender, EventArgs e)
        {
            string url = System.Configuration.ConfigurationManager.AppSettings["AddPic3"];
            // An if block takes the place of the early return used by the two handlers above; the
            // behaviour is the same.
            if (url != null)
            {
                System.Diagnostics.Process.Start(url);
            }
        }

        private void btnFunction_Click(object sender, EventArgs e)
        {
            // Builds a four-item function menu. The items are always visible but start with Tag
            // "0" and no click handler. The 90 x 92 strip holds four 22-pixel rows (88 pixels).
            // Tag "1" is set exactly where a handler is attached, so Tag here mirrors whether the
            // item does anything.
            try
            {
                UserContextMenuStrip MenuStripFunction = new UserControlEx.UserContextMenuStrip(components);
                ToolStripMenuItem FunctionItem1 = new System.Windows.Forms.ToolStripMenuItem();
                ToolStripMenuItem FunctionItem2 = new System.Windows.Forms.ToolStripMenuItem();
                ToolStripMenuItem FunctionItem3 = new System.Windows.Forms.ToolStripMenuItem();
                ToolStripMenuItem FunctionItem4 = new System.Windows.Forms.ToolStripMenuItem();
                MenuStripFunction.Font = new Font("宋体", 10F);
                MenuStripFunction.Name = "MenuStripFunction";
                MenuStripFunction.ImageScalingSize = new System.Drawing.Size(10, 10);
                MenuStripFunction.AutoSize = false;
                MenuStripFunction.Size = new Size(90, 92);
                MenuStripFunction.TextX = 25;
                MenuStripFunction.Items.AddRange(new ToolStripItem[] { FunctionItem1, FunctionItem2, FunctionItem3, FunctionItem4 });
                FunctionItem1.ForeColor = Color.FromArgb(228, 228, 228);
                FunctionItem1.Name = "ItemFunction1";
                FunctionItem1.AutoSize = false;
                FunctionItem1.Size = new Size(90, 22);
                FunctionItem1.Text = "  批量授权";
                FunctionItem1.Font = new Font("宋体", 9F);
                FunctionItem1.Tag = "0";
                FunctionItem2.ForeColor = Color.FromArgb(228, 228, 228);
                FunctionItem2.Name = "ItemFunction2";
                FunctionItem2.AutoSize = false;
                FunctionItem2.Size = new Size(90, 22);
                FunctionItem2.Text = "  课程评论";
                FunctionItem2.Font = new Font("宋体", 9F);
                FunctionItem2.Tag = "0";
                FunctionItem3.ForeColor = Color.FromArgb(228, 228, 228);
                FunctionItem3.Name = "ItemFunction3";
                FunctionItem3.AutoSize = false;
                FunctionItem3.Size = new Size(90, 22);
                FunctionItem3.Text = "  消息留言";
                FunctionItem3.Font = new Font("宋体", 9F);
                FunctionItem3.Tag = "0";
                FunctionItem4.ForeColor = Color.FromArgb(228, 228, 228);
                FunctionItem4.Name = "ItemFunction4";
                FunctionItem4.AutoSize = false;
                FunctionItem4.Size = new Size(90, 22);
                FunctionItem4.Text = "  查看信息";
                FunctionItem4.Font = new Font("宋体", 9F);
                FunctionItem4.Tag = "0";

                // Only a user whose State is 1 gets active items. SysWord_Click and SysList_Click
                // are always attached for such a user. SysPerm_Click needs
                // BaseHelper.Competence(user.Rms, 0), and SysEval_Click needs a selected video
                // whose path fails BaseHelper.FileByJc. For any other State, all four items stay
                // inert.
                if (user.State == 1)
                {
                    FunctionItem3.Tag = "1";
                    FunctionItem4.Tag = "1";
                    FunctionItem3.Click += new System.EventHandler(SysWord_Click);
                    FunctionItem4.Click += new System.EventHandler(SysList_Click);
                    if (BaseHelper.Competence(user.Rms, 0))
                    {
                        FunctionItem1.Tag = "1";
                        FunctionItem1.Click += new System.EventHandler(SysPerm_Click);
                    }
                    // GetMediaById runs even when VideoID is 0; the && only guards video.Path,
                    // which is read when VideoID > 0. If the lookup gives null for a positive id,
                    // reading Path throws, and the whole menu is abandoned through the catch.
                    Video video = VideXml.GetMediaById(Program.path, VideoID);
                    if (VideoID > 0 && !BaseHelper.FileByJc(video.Path))
                    {
                        FunctionItem2.Tag = "1";
                        FunctionItem2.Click += new System.EventHandler(SysEval_Click);
                    }
                }

                PictureBox pb = (PictureBox)sender;
                int X = pb.Height - (pb.Height * 2);
                int Y = pb.Width;
                Point p = new Point(X, Y);
                MenuStripFunction.Show((sender as PictureBox), p, ToolStripDropDownDirection.BelowRight);
            }
            catch (Exception ex)
            {
                ErrorLog(-505, "视频功能异常", ex.ToString());
            }
        }
        private void btnIco_Click(object sender, EventArgs e)
        {
            // Shows the menu from setMenuPush at (+Height, Width), to the right of where the
            // toolbar menus open. There is no try here, so a sender that is not a PictureBox
            // throws to the caller.
            UserContextMenuStrip MenuStripIco = setMenuPush(sender);
            PictureBox pb = (PictureBox)sender;
            int X = pb.Height;
            int Y = pb.Width;
            Point p = new Point(X, Y);
            MenuStripIco.Show((sender as PictureBox), p, ToolStripDropDownDirection.BelowRight);
        }
        private UserContextMenuStrip setMenuPush(object sender)
        {
            // Returns a new main menu on each call, placed by the caller, so the icon button and
            // the tray icon share one layout. The AddRange below fixes the top-level order:
            // settings (System_Click), the help submenu, login (Login_Click), restore batch
            // authorisation, then exit (btnClose_Click). The 145 x 115 strip holds five 22-pixel
            // rows (110 pixels).
            UserContextMenuStrip MenuStripIco = new UserControlEx.UserContextMenuStrip(components);
            ToolStripMenuItem ItemIco1 = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripMenuItem ItemIco3 = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripMenuItem ItemIco2 = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripMenuItem ItemIco4 = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripMenuItem ItemIco5 = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripMenuItem ItemIco6 = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripMenuItem ItemIco3_A = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripMenuItem ItemIco3_B = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripMenuItem ItemIco3_C = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripMenuItem ItemIco3_D = new System.Windows.Forms.ToolStripMenuItem();
            MenuStripIco.SuspendLayout();
            MenuStripIco.Items.AddRange(new ToolStripItem[] { ItemIco2, ItemIco3, ItemIco4, ItemIco6, ItemIco5 });
            MenuStripIco.Name = "MenuStripIco";
            MenuStripIco.Font = new Font("宋体", 10F);
            MenuStripIco.AutoSize = false;
            MenuStripIco.Size = new Size(145, 115);
            MenuStripIco.TextX = 20;
            MenuStripIco.ArrowX = 130;
            ItemIco1.ForeColor = Color.FromArgb(228, 228, 228);
            ItemIco1.Name = "ItemIco1";
            ItemIco1.AutoSize = false;
            ItemIco1.Size = new Size(145, 22);
            ItemIco1.Text = " 消息管理器";
            ItemIco1.Font = new Font("宋体", 9F);
            ItemIco1.Click += new System.EventHandler(SysNews_Click);

            ItemIco2.ForeColor = Color.FromArgb(228, 228, 228);
            ItemIco2.Name = "ItemIco2";
            ItemIco2.AutoSize = false;
            ItemIco2.Size = new Size(145, 22);
            ItemIco2.Text = " 播放器设置(F2)";
            ItemIco2.Font = new Font("宋体", 9F);
            ItemIco2.Click += new System.EventHandler(System_Click);
            // ItemIco3 has no click handler of its own. Its four sub-items form the help submenu,
            // and each is wired to its own handler: SysIndex_Click, SysBBS_Click, SysHelp_Click
            // and SysAbout_Click.
            ItemIco3.DropDownItems.AddRange(new ToolStripItem[] { ItemIco3_A, ItemIco3_B, ItemIco3_C, ItemIco3_D });
            ItemIco3.ForeColor = Color.FromArgb(228, 228, 228);
            ItemIco3.Name = "ItemIco3";
            ItemIco3.AutoSize = false;
            ItemIco3.Size = new Size(145, 22);
            ItemIco3.Text = " 帮助";
            ItemIco3.Font = new Font("宋体", 9F);
            ItemIco4.ForeColor = Color.FromArgb(228, 228, 228);
            ItemIco4.Name = "ItemIco4";
            ItemIco4.AutoSize = false;
            ItemIco4.Size = new Size(145, 22);
            ItemIco4.Text = " 登录(F3)...";
            ItemIco4.Font = new Font("宋体", 9F);
            ItemIco4.Click += new System.EventHandler(Login_Click);
            // setItemRecodeColour fully configures ItemIco6, including whether it gets a handler,
            // from whether download\codeX.db exists.
            setItemRecodeColour(ItemIco6);
            ItemIco5.ForeColor = Color.FromArgb(228, 228, 228);
            ItemIco5.Name = "ItemIco5";
            ItemIco5.AutoSize = false;
            ItemIco5.Size = new Size(145, 22);
            ItemIco5.Text = " 退出(X)          ";
            ItemIco5.Font = new Font("宋体", 9F);
            ItemIco5.Click += new System.EventHandler(btnClose_Click);
            ItemIco3_A.ForeColor = Color.FromArgb(228, 228, 228);
            ItemIco3_A.Name = "ItemIco3_A";
            ItemIco3_A.Size = new Size(150, 22);
            ItemIco3_A.Text = "技成首页...";
            ItemIco3_A.Click += new System.EventHandler(SysIndex_Click);
            ItemIco3_B.ForeColor = Color.FromArgb(228, 228, 228);
            ItemIco3_B.Name = "ItemIco3_B";
            ItemIco3_B.Size = new Size(150, 22);
            ItemIco3_B.Text = "学员论坛...";
            ItemIco3_B.Click += new System.EventHandler(SysBBS_Click);
            ItemIco3_C.ForeColor = Color.FromArgb(228, 228, 228);
            ItemIco3_C.Name = "ItemIco3_C";
            ItemIco3_C.Size = new Size(150, 22);
            ItemIco3_C.Text = "新手上路...";
            ItemIco3_C.Click += new System.EventHandler(SysHelp_Click);
            MenuStripIco.ResumeLayout(false);
            ItemIco3_D.ForeColor = Color.FromArgb(228, 228, 228);
            ItemIco3_D.Name = "ItemIco3_D";
            ItemIco3_D.Size = new Size(150, 22);
            ItemIco3_D.Text = "关于...";
            ItemIco3_D.Click += new System.EventHandler(SysAbout_Click);
            MenuStripIco.ResumeLayout(false);
            return MenuStripIco;
        }

        #endregion

        #region 托盘

        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // A right-click builds a new menu through setMenuPush and makes it the tray icon's
            // ContextMenuStrip, replacing the previous one, so the restore item reflects whether
            // codeX.db exists at that moment. A left-click restores the form: Show for a hidden
            // form, Normal to undo minimising, and Activate to give it focus.
            if (e.Button == MouseButtons.Right)
            {
                UserContextMenuStrip MenuStripIco = setMenuPush(sender);
                this.notifyIcon.ContextMenuStrip = MenuStripIco;
            }
            else if (e.Button == MouseButtons.Left)
            {
                this.Show();
                this.WindowState = FormWindowState.Normal;
                this.Activate();
            }
        }

        /// <summary>
        /// 设置批量标识颜色
        /// </summary>
        /// <param name="tsm">恢复批量授权的菜单项</param>
        private void setItemRecodeColour(ToolStripMenuItem tsm)
        {
            // The item becomes active only while download\codeX.db exists under Program.path: it
            // then gets RePerm_Click and Tag 1, otherwise Tag 0 and no handler. The Tag is an int
            // here, not a string, and no ForeColor is set, unlike the other menu items.
            string str = Program.path + "download\\codeX.db";
            if (File.Exists(str))
            {
                tsm.Click += new System.EventHandler(RePerm_Click);
                tsm.Tag = 1;
            }
            else
            {
                tsm.Tag = 0;
            }
            tsm.Name = "ItemIco6";
            tsm.AutoSize = false;
            tsm.Size = new Size(145, 22);
            tsm.Text = " 恢复批量授权   ";
            tsm.Font = new Font("宋体", 9F);
        }
        #endregion
        private void PanelLeft_RightClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Rebuilds the panel's context menu on each call and assigns it to
                // PanelLeft.ContextMenuStrip, so the menu reflects the player state at that
                // moment. Layout of the panel and the strip is suspended while the items are added
                // and resumed at the end.
                this.PanelLeft.SuspendLayout();
                UserContextMenuStrip MenuStripPanel = new UserControlEx.UserContextMenuStrip(components);
                ToolStripMenuItem ItemPanel1 = new System.Windows.Forms.ToolStripMenuItem();
                ToolStripMenuItem ItemPanel2 = new System.Windows.Forms.ToolStripMenuItem();
                MenuStripPanel.SuspendLayout();
                MenuStripPanel.Font = new Font("宋体", 10F);
                MenuStripPanel.Items.AddRange(new ToolStripItem[] { ItemPanel1, ItemPanel2 });
                MenuStripPanel.Name = "MenuStripPanel";

                MenuStripPanel.Size = new Size(201, 48);
                ItemPanel1.ForeColor = Color.FromArgb(228, 228, 228);
                ItemPanel1.Name = "ItemPanel1";
                ItemPanel1.Size = new Size(150, 22);
                ItemPanel1.Text = "  全屏";
                ItemPanel1.Font = new Font("宋体", 9F);
                int state = vlc_api.State();
                // The full-screen item is active (Tag 1 plus MenuItem_Click) only when
                // vlc_api.State() returns 3 or 4; any other state gives Tag 0 and no handler. The
                // normal-mode item always gets MenuItem_Click.
                if (state == 3 || state == 4)
                {
                    ItemPanel1.Tag = 1;
                    ItemPanel1.Click += new System.EventHandler(MenuItem_Click);
                }
                else
                {
                    ItemPanel1.Tag = 0;
                }
                ItemPanel2.ForeColor = Color.FromArgb(228, 228, 228);
                ItemPanel2.Name = "ItemPanel2";
                ItemPanel2.Size = new Size(150, 22);
                ItemPanel2.Text = "  普通模式";
                ItemPanel2.Font = new Font("宋体", 9F);
                ItemPanel2.Click += new System.EventHandler(MenuItem_Click);
                MenuStripPanel.ResumeLayout(false);
                this.PanelLeft.ContextMenuStrip = MenuStripPanel;
                this.PanelLeft.ResumeLayout(false);

            }
            catch (Exception ex)
            {
                // Errors while building the panel menu are logged with the same code -505 as the
                // toolbar menus, and the previous ContextMenuStrip stays assigned.
                ErrorLog(-505, "播放面板异常", ex.ToString());
            }

        }
    }
}
