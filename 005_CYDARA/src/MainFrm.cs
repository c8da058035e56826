/*
 * Main player window, and the code that moves it between its normal, maximized and full-screen
 * layouts. Each constructor reads SysXml.Mode: when it is true, a SocketServer is built, started
 * and asked for release and picture data; otherwise the picture XML is fetched over HTTP on a pool
 * thread. VLC is bound to the panelPlayer window handle, and AsyncMain reads the play list off the
 * UI thread, then re-enters itself through Invoke to fill the tree, scroll bar and volume. The
 * layout methods share the full, window and hide flags and the saved restoreX/restoreY position,
 * and each ends by repositioning the overlay buttons and the seek slider.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using Common;
using DBUtil;
using Service;
using System.IO;
using System.Net;
using System.Timers;
using UserControlEx;
using System.Security.Cryptography;
using System.Security.Principal;

// 类： MainFrm
// 主界面窗口，播放器主窗口

namespace CYDARA
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// The constructors create it only when SysXml.Mode is true, and isInitializeSocket
        /// replaces it; its Socket_Accept event is routed to SocketAccept.
        /// </summary>
        private SocketServer socketServer;//socket通信

        private SysPermFrm sysPermFrm;//系统配置对话框

        /// <summary>
        /// Read by FullByMin, WindowByMax and WindowByMin: when it is 1 the layouts reserve 243
        /// pixels on the right for panelRight, otherwise the player spans nearly the whole width.
        /// </summary>
        private int hide = 1;//hide = 1 --> 隐藏 2 --> 隐藏取消

        /// <summary>
        /// FullByMax sets this to 2 and FullByMin sets it back to 1.
        /// </summary>
        private int full = 1;//full = 1 --> 全屏 2 --> 全屏取消

        /// <summary>
        /// WindowByMax sets 2 and WindowByMin sets 1; FullByMin reads it to choose which window
        /// size to return to.
        /// </summary>
        private int window = 1;//window = 1 --> 窗口还原 2 --> 窗口最大化

        private bool VolumeLicensing;

        private vlcHelper vlc_api;

        private User user;

        private int VideoID;

        /// <summary>
        /// Captured in AsyncMain from Location before any layout change; FullByMin and WindowByMin
        /// move the 842x566 window back to this point.
        /// </summary>
        private int restoreX, restoreY;

        private int picSum = 0;

        private List<popNews> popNewsList = new List<popNews>();

        PicXML currentPicture; //xml设置问题

        private int dragStartX, dragStartY;

        private int backwardRepeats = 0;

        private bool backwardSeeking = false;

        private int forwardRepeats = 0;

        private bool forwardSeeking = false;

        System.Timers.Timer backwardHoldTimer;

        System.Timers.Timer backwardRepeatTimer;
        
        System.Timers.Timer forwardHoldTimer;

        System.Timers.Timer forwardRepeatTimer;

        private bool load = false;

        /// <summary>
        /// Set to true once the auto-login request has been sent over the socket, so the
        /// constructor does not send a second one.
        /// </summary>
        private bool Login = false;

        private UserMainPanel mainPanel;
        private Panel pnlWait;
        private Panel pnlLog;
        private Panel panelRight;
        private Panel panelButton;
        private Panel panelLeftBar;
        private Panel panelPlayer;
        private PictureBox btnClose;
        private PictureBox btnMax;
        private PictureBox btnMin;
        private PictureBox btnFullScreen;
        private PictureBox btnOpenFile;
        private PictureBox btnSound;
        private PictureBox btnStop;
        private PictureBox btnNext;
        private PictureBox btnBack;
        private PictureBox btnPlay;
        private PictureBox btnDelete;
        private PictureBox btnAdd;
        private PictureBox btnMode;
        private PictureBox btnHide;
        private PictureBox btnIco;
        private PictureBox btnFunction;
        private PictureBox btnTaobao;
        private PictureBox btnAddPic2;
        private PictureBox btnAddPic3;
        private Label lblList;
        private Label lblName;
        private Label lblLogin;
        private Label lblVideoTime;
        private Label lblDecryption;
        private UserOpacityPic UserPic;
        private UserLabel UserAudio;
        private UserPanel PanelLeft;
        private UserTrackBar UserSilderPlay;
        private UserTrackBar UserSilderSound;
        private UserTreeView UserTv;
        private UserScrollBar UserSrb;
        private ProgressBar DecryptionBar;
        private System.Windows.Forms.Timer TimeVide;
        private System.Windows.Forms.Timer TimeAudio;
        private ToolTip TtpVideo;
        private PictureBox btnLastBox;
        private PictureBox btnMsgBox;
        private PictureBox btnMsgCloseBox;
        private PictureBox btnOpenPictureBox;
        private Panel playerPanel;
        private Panel silderPlayPanel;
        private Label lbForward;
        private Label lbBackward;
        private Label lbForwardText;
        private Label lbBackwardText;
        private NotifyIcon notifyIcon;

        private IContainer components = null;

        public MainFrm()
        {
            InitializeComponent();

            // Becomes 1 when the socket path has already asked for picture info, so the HTTP
            // picture request further down is skipped.
            Int32 picturesRequested = 0;

            if (SysXml.Mode(Program.path))
            {
                string ip = getIp();
                // Port and version come from setup.Config and the host from getIp; in this
                // constructor the same SocketServer object later carries the login request.
                socketServer = new SocketServer(setup.Config.Port(), 1419, Program.path, getIp());
                socketServer.Socket_Accept += new EventHandler<ReceiveEventArgs>(SocketAccept);
                socketServer.Start();
                socketServer.Release(setup.Config.Version());
                socketServer.getPictureInfo();
                picturesRequested = 1;
            }

            // The plugin folder is resolved under Program.path, and the video output setting is
            // read from the system XML before VLC is created.
            string path = Program.path + "vlc\\plugins\\";
            string vout = DBUtil.SysXml.Vout(Program.path); //获取XML中的Vout参数

            vlc_api = new vlcHelper(path, vout); //初始化vlc         
            
            // Reading Handle makes sure the panel has a native window, which VLC then draws its
            // video into.
            IntPtr ipanelPlayer = this.panelPlayer.Handle;
            vlc_api.SetRenderWindow(ipanelPlayer.ToInt32());

            winHelper.SetWindowLong(this, this.Handle);  

            // AsyncMain runs on a thread pool thread with a null list and null args; it loads data
            // there and then marshals itself back onto the UI thread.
            MainEvent e = new MainEvent(this.AsyncMain);
            e.BeginInvoke(null, null, null, e);

            CodeFileEvent key = new CodeFileEvent(DeleteCodeFile);
            IAsyncResult value = key.BeginInvoke(null, null, key);

            // In HTTP mode the advertising picture XML is fetched on a pool thread so the window
            // is not held up by the 50 second request timeout.
            if (picturesRequested == 0)
            {
                intiPicXMLEvent intiPic = new intiPicXMLEvent(this.requestPictureHttp);
                intiPic.BeginInvoke(null, null);
            }

            // Login runs only when the stored user has Auto set. In socket mode with the label
            // still showing the login prompt, a socket login is sent with the disk id, MAC and
            // version, and the constructor returns right after.
            try
            {
                User users = UserXml.GetUser(Program.path);
                if (users.Auto)
                {
                    if (SysXml.Mode(Program.path) && lblLogin.Text == "请登录")
                    {
                        if (Login == false)
                        {
                            if (users.Auto)
                            {
                                #region[自动登录]
                                bool getseondHardware = SysXml.getSecondHardware(Program.path);
                                string Hardisk = videHelper.Computer(getseondHardware);
                                string Other = videHelper.Mac();
                                string version = setup.Config.Version();
                                socketServer.Login(users.Account, users.PassWord, Hardisk, Other, version);
                                lblLogin.Text = "正在登录，请稍候...";
                                Login = true;
                                #endregion
                                return;
                            }
                        }
                        LoginFrm frm = new LoginFrm(socketServer);
                        frm.ShowInTaskbar = false;
                        frm.ShowDialog();
                        frm.Dispose();
                        if (frm.Login())
                        {
                            lblLogin.Text = "正在登录，请稍候...";
                        }
                    }
                    else
                    { //netword login
                        Thread.Sleep(1000);
                        bool getseondHardware = SysXml.getSecondHardware(Program.path);
                        string Hardisk = videHelper.Computer(getseondHardware);
                        string Other = videHelper.Mac();
                        string version = setup.Config.Version();
                        LoginNet net = new LoginNet();
                        net.LoginEvent += new EventHandler<LoginEventArgs>(this.AsyncLogin);
                        net.LonginEventEx(users.Account, users.PassWord, Hardisk, Other, users.Auto, users.Memory); 
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds and starts a new SocketServer and replaces the field; unlike the constructors, it
        /// does not send Release or getPictureInfo.
        /// </summary>
        public void isInitializeSocket()
        {
            socketServer = new SocketServer(setup.Config.Port(), 1419, Program.path, getIp());
            socketServer.Socket_Accept += new EventHandler<ReceiveEventArgs>(SocketAccept);
            socketServer.Start();
        }

        /// <summary>
        /// Two-step lookup: the socket type string from the system XML is mapped by SysXml.getIP to
        /// an appSettings key, and that key's value is returned, which is null when the key is
        /// missing from the config file.
        /// </summary>
        public string getIp()
        {
            string type = DBUtil.SysXml.socketType(Program.path);
            string iptype = SysXml.getIP(type);
            string ip = ConfigurationManager.AppSettings[iptype];
            return ip;
        }

        /// <summary>
        /// Same two-step lookup for the HTTP base address; requestPictureHttp appends
        /// "video_advertising.ashx" straight onto it, so the configured value must end with a path
        /// separator.
        /// </summary>
        private string getURL()
        {
            string type = DBUtil.SysXml.httpType(Program.path);
            string urlType = DBUtil.SysXml.getUrl(type);
            string url = ConfigurationManager.AppSettings[urlType];
            return url;
        }

        /// <summary>
        /// Used when the program is started with a file path. It follows the default constructor,
        /// but hands args to AsyncMain so the file is added to the list and played, requests
        /// pictures before AsyncMain starts, and does not start DeleteCodeFile.
        /// </summary>
        public MainFrm(string args)
        {
            InitializeComponent();
            Int32 picturesRequested = 0;

            if (SysXml.Mode(Program.path))
            {
                socketServer = new SocketServer(setup.Config.Port(), 1419, Program.path, getIp());
                socketServer.Socket_Accept += new EventHandler<ReceiveEventArgs>(SocketAccept);
                socketServer.Start();
                socketServer.Release(setup.Config.Version());
                socketServer.getPictureInfo();
                picturesRequested = 1;
            }
            string path = Program.path + "vlc\\plugins\\";
            string vout = DBUtil.SysXml.Vout(Program.path); //获取XML中的Vout参数

            vlc_api = new vlcHelper(path, vout); //初始化vlc         
            IntPtr ipanelPlayer = this.panelPlayer.Handle;
            vlc_api.SetRenderWindow(ipanelPlayer.ToInt32());



            winHelper.SetWindowLong(this, this.Handle);

            if (picturesRequested == 0)
            {
                intiPicXMLEvent intiPic = new intiPicXMLEvent(this.requestPictureHttp);
                intiPic.BeginInvoke(null, null);
            }

            //异步初始化
            MainEvent e = new MainEvent(AsyncMain);
            // Arguments are list (null), args, callback (null) and the delegate itself as the
            // async state.
            e.BeginInvoke(null,args, null, e);

            try
            {
                User user = UserXml.GetUser(Program.path);
                if (user.Auto)
                {
                    if (SysXml.Mode(Program.path) && lblLogin.Text == "请登录")
                    {
                        if (Login == false)
                        {
                            if (user.Auto)
                            {
                                #region[自动登录]
                                bool getseondHardware = SysXml.getSecondHardware(Program.path);
                                string Hardisk = videHelper.Computer(getseondHardware);
                                string Other = videHelper.Mac();
                                string version = setup.Config.Version();
                                socketServer.Login(user.Account, user.PassWord, Hardisk, Other, version);
                                lblLogin.Text = "正在登录，请稍候...";
                                Login = true;
                                #endregion
                                return;
                            }
                        }
                        LoginFrm frm = new LoginFrm(socketServer);
                        frm.ShowInTaskbar = false;
                        frm.ShowDialog();
                        frm.Dispose();
                        if (frm.Login())
                        {
                            lblLogin.Text = "正在登录，请稍候...";
                        }
                    }
                    else
                    { //network login 
                        Thread.Sleep(1000);
                        bool getseondHardware = SysXml.getSecondHardware(Program.path);
                        string Hardisk = videHelper.Computer(getseondHardware);
                        string Other = videHelper.Mac();
                        string version = setup.Config.Version();
                        LoginNet net = new LoginNet();
                        net.LoginEvent += new EventHandler<LoginEventArgs>(this.AsyncLogin);
                        net.LonginEventEx(user.Account, user.PassWord, Hardisk, Other, user.Auto, user.Memory); 
                    }
                }
            }
            catch (Exception e1)
            {
            }
        }

        /// <summary>
        /// Two-pass method. Called off the UI thread, InvokeRequired is true, so it does the file
        /// and XML work there and then calls itself through Invoke with the loaded list. On the
        /// second pass it builds the tree, so calling it first on the UI thread with a null list
        /// would throw in the loop.
        /// </summary>
        public void AsyncMain(List<Video> list, string args)
        {
            if (this.InvokeRequired)
            {
                // Saves the starting window position used later to restore the normal 842x566
                // window.
                restoreX = Location.X;
                restoreY = Location.Y;
                user = new User();

                #region [启动程序(文件转移)]
                BaseHelper.FileMove(Program.path);
                #endregion

                #region[系统启动(对话框关闭)文件列表单击即播放]
                DBUtil.SysXml.SysSetting(Program.path);
                #endregion

                #region [打开方式播放]
                // When VideXml.IsNewName returns true, a new root entry is inserted and marked to
                // play. Otherwise the existing entry is modified by name.
                if (args != null)
                {
                    // Only the file name, without its folder, is passed to the name lookup and to
                    // Modify.
                    string name = Path.GetFileName(args);
                    if (VideXml.IsNewName(Program.path, name))
                    {
                        Video v = new Video();
                        v.Name = name;
                        v.Path = args;
                        v.ChildNode = false;
                        v.RootNode = true;
                        v.DoubleClick = true;
                        v.Play = true;
                        VideXml.Insert(Program.path, v);
                    }
                    else
                    {
                        VideXml.Modify(Program.path, name);
                    }
                }
                #endregion


                #region  [加载文件列表]
                // The list is read after the insert or modify, so the opened file is already in it
                // when the tree is built.
                list = VideXml.GetVideoList(Program.path);
                #endregion

                // Invoke blocks this worker thread until the UI-thread pass has finished.
                this.Invoke(new MainEvent(this.AsyncMain), list, args);
            }
            else
            {
                // Each Video is copied field by field into a UserTreeNode, and its list index is
                // passed as the node's position.
                for (int i = 0; i < list.Count; i++)
                {
                    Video v = list[i];
                    UserTreeNode n = new UserTreeNode();
                    n.ID = v.ID;
                    n.Name = v.Name;
                    n.Path = v.Path;
                    n.ChildNode = v.ChildNode;
                    n.RootNode = v.RootNode;
                    n.ParentID = v.ParentID;
                    n.DoubleClick = v.DoubleClick;
                    n.Play = v.Play;
                    // When the program was launched with a file, every node gets ByImage set, not
                    // only the opened one.
                    if (args != null)
                    {
                        n.ByImage = true;
                    }

                    UserTv.initialize(n, i);
                }

                // The inner list panel's height is the gap between lblList and panelLeftBar minus
                // 28. The scroll bar maximum is the full content height, and LargeChange is
                // maximum/height plus the visible height; for example, 900/300 + 300 = 303.
                Panel p = this.UserTv.Controls["PanelButton"] as Panel;
                p.Size = new Size(230, panelLeftBar.Location.Y - lblList.Location.Y - 28);
                UserSrb.Maximum = p.DisplayRectangle.Height;
                UserSrb.LargeChange = (UserSrb.Maximum / UserSrb.Height) + p.Height;
                // AutoScrollPosition.Y is zero or negative when scrolled, so its absolute value is
                // the offset the scroll bar should show.
                UserSrb.Value = Math.Abs(p.AutoScrollPosition.Y);

                Panel pl = this.UserSilderPlay.Controls["panelBorder"] as Panel;
                // Starting width of the seek slider border; setSilderInfo later resizes it to
                // panelButton's width minus 13.
                pl.Width = 586;

                // A non-empty result is put in front of the low-disk-space message; an empty
                // string means no warning is shown.
                string lowDrive = BaseHelper.DriverSize(Program.path);
                if (lowDrive != "")
                {//显示空间大小 
                    MessageBox.Show(this, lowDrive + "盘空间不足，请及时清理!", "提示");
                }
               //音量
               int value = SysXml.AudioSize(Program.path);
               this.UserSilderSound.CurrentValue = value;
               UserAudio.OnText("音 量 ：" + value + "%");

               // When SysXml.Mute returns true, the stored volume is applied; when it returns
               // false, the muted icon and tooltip are shown and VLC is set to volume 0. The
               // slider and label show the stored value either way.
               bool mute = SysXml.Mute(Program.path);
               if (mute)
               {
                   vlc_api.SetVolume(value);
               }
               else
               {
                   this.btnSound.Image = Image.FromFile(Program.path + "image/btnSound_4.png");
                   vlc_api.SetVolume(0);
                   this.TtpVideo.SetToolTip(this.btnSound, "音量(静音)");
               }

                // Playback starts only after the tree has been built on the UI thread.
                if (args != null)
                {
                    Mstart(args);
                }
            }
        }

        private static string getAccount()
        {
            string path = Program.path + "data\\user.db";
            if (File.Exists(path))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(LibHelper.ReadXML(path));
                XmlNode node = doc.SelectSingleNode(@"/body/user");
                string name = node.SelectSingleNode("account").InnerText;
                return name;
            }
            return "";
        }

        #region[PictureInfo1]
        /// <summary>
        /// Posts a fixed XML body to the advertising endpoint with a 50 second timeout. Setting
        /// Proxy to null makes the request skip the system proxy.
        /// </summary>
        private void requestPictureHttp()
        {
            string input = "<?xml version=\"1.0\" encoding=\"utf-8\" ?><jcxml version=\"1.4\"><input></input></jcxml>";
            string strResult = "";
            try
            {
                HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(getURL() + "video_advertising.ashx");
                httpRequest.Timeout = 50000;
                httpRequest.Proxy = null;
                httpRequest.Method = "POST";

                Stream myRequestStream = httpRequest.GetRequestStream();

                Byte[] d = System.Text.Encoding.UTF8.GetBytes(input);
                myRequestStream.Write(d, 0, d.Length);
                myRequestStream.Flush();
                myRequestStream.Dispose();

                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                StreamReader reader = new StreamReader(httpResponse.GetResponseStream());
                strResult = reader.ReadToEnd();
                reader.Close();
                myRequestStream.Close();
                httpResponse.Close();
            }catch(Exception e){
                // Any network error is only written to the console; strResult then stays empty.
                Console.WriteLine(e);
            }
            // The file is written only when a response arrived, so a failed request leaves the
            // previous pic.db untouched. A response overwrites pic.db with the raw response text.
            if (strResult != "")
            {
                string path = Program.path + "plugins\\media_library\\pic.db";
                StreamWriter sw = new StreamWriter(path);
                sw.Write(strResult);
                sw.Close();
            }
        }
        #endregion

        /// <summary>
        /// Asks the server whether the locally stored code files may still be used. The account,
        /// disk id and MAC are placed in an XML request, encrypted with LibHelper.Encryption,
        /// wrapped again in a jcxml element and posted with a 10 second timeout. Because the method
        /// runs through BeginInvoke, an exception thrown after the try block reaches only a caller
        /// of EndInvoke.
        /// </summary>
        private static void DeleteCodeFile(string Account)
        {
            //用于定时删离线码的线程 
            string Account_f = getAccount();
            bool getseondHardware_f = SysXml.getSecondHardware(Program.path);
            string Hardisk_f = videHelper.Computer(getseondHardware_f);
            string Mac_f = videHelper.Mac();
            string Value_f = "<?xml version=\"1.0\" encoding=\"utf-8\" ?><jcxml version=\"1.0\"><input><loginname>" + Account_f + "</loginname><hardisk>" + Hardisk_f + "</hardisk><other>" + Mac_f + "</other></input></jcxml>";
            Value_f = LibHelper.Encryption(Value_f, "YOUR_KEY");
            Value_f = "<?xml version=\"1.0\" encoding=\"utf-8\" ?><jcxml version=\"1.0\">" + Value_f + "</jcxml>";
            string Result_f = "";
            try
            {
                HttpWebRequest Request_f = (HttpWebRequest)WebRequest.Create(setup.Config.IsDeleteCode());
                Request_f.Timeout = 10000;
                Request_f.Proxy = null;
                Request_f.Method = "POST";
                Stream requestStream_f = Request_f.GetRequestStream();
                Byte[] ByteArray_f = System.Text.Encoding.UTF8.GetBytes(Value_f);
                requestStream_f.Write(ByteArray_f, 0, ByteArray_f.Length);
                requestStream_f.Flush();
                requestStream_f.Dispose();
                HttpWebResponse Response_f = (HttpWebResponse)Request_f.GetResponse();
                StreamReader reader_f = new StreamReader(Response_f.GetResponseStream());
                Result_f = reader_f.ReadToEnd();
                reader_f.Close();
                requestStream_f.Close();
                Response_f.Close();
            }
            catch (Exception e)
            {
            }
            XmlDocument doc_f = new XmlDocument();
            // With no XmlResolver, LoadXml does not fetch external resources named in the
            // response.
            doc_f.XmlResolver = null;
            // Any request failure leaves Result_f empty, so the method returns and keeps both code
            // files.
            if ("" == Result_f)
            {
                return;
            }
            else
            {
                doc_f.LoadXml(Result_f);
                XmlElement e_f = (XmlElement)doc_f.SelectSingleNode("/jcxml");
                if (e_f != null)
                {
                    // The first child of /jcxml carries the encrypted payload; it is decrypted
                    // with the same key used for the request and then reloaded as a document.
                    string dec_f = LibHelper.Decryption(e_f.ChildNodes[0].InnerText, "YOUR_KEY");
                    doc_f.LoadXml(dec_f);
                    XmlNode rem_f = (XmlElement)doc_f.SelectSingleNode("/jcxml/output");
                    // The result is taken from the first attribute of the output element, so it
                    // depends on attribute order, not on an attribute name.
                    string retult_f = rem_f.Attributes[0].InnerText;
                    if (retult_f == "true")
                    {
                        // Convert.ToBoolean accepts "true" or "false" in any letter case; any
                        // other text throws FormatException.
                        bool isPlay_f = System.Convert.ToBoolean(rem_f.SelectSingleNode("isPlay").InnerXml);
                        // Only a "true" result together with isPlay false deletes both
                        // data\code.db and download\codeX.db; every other reply leaves them in
                        // place.
                        if (!isPlay_f)
                        {
                            string file_f = Program.path + "data\\code.db";
                            string file_2 = Program.path + "download\\codeX.db";
                            if (BaseHelper.FileCheck(file_f))
                            {
                                File.Delete(file_f);
                            }
                            if (BaseHelper.FileCheck(file_2))
                            {
                                File.Delete(file_2);
                            }
                            return;
                        }
                    }
                }
            }
        }

        #region[瀑布流]

        /// <summary>
        /// Full-screen layout: sets full to 2, hides the button bar, right panel and hide button,
        /// then stretches both the video panel and the PanelLeft overlay to the primary screen's
        /// bounds. setPicturePoint(2) uses the larger overlay offsets.
        /// </summary>
        private void FullByMax()
        {
            this.full = 2;
            panelButton.Visible = false;
            panelRight.Visible = false;
            btnHide.Visible = false;
            btnFullScreen.Image = Image.FromFile(Program.path + "image\\Full_1.png");
            WindowState = FormWindowState.Maximized;
            panelPlayer.Location = new Point(0, 0);
            panelPlayer.Width = Screen.PrimaryScreen.Bounds.Width;
            panelPlayer.Height = Screen.PrimaryScreen.Bounds.Height;
            this.PanelLeft.Location = new Point(0, 0);
            this.PanelLeft.Width = Screen.PrimaryScreen.Bounds.Width;
            this.PanelLeft.Height = Screen.PrimaryScreen.Bounds.Height;
            panelButton.Width = this.Width;
            panelButton.Location = new Point(0, this.PanelLeft.Height - panelButton.Height);
            setPicturePoint(2);
            this.PanelLeft.Focus();
            setSilderInfo();
        }

        /// <summary>
        /// Leaves full screen and rebuilds the layout from the window and hide flags.
        /// </summary>
        private void FullByMin()
        {
            this.full = 1;
            btnHide.Visible = true;
            panelButton.Visible = true;
            panelRight.Visible = true;
            int state = vlc_api.State();
            // When vlc_api.State() returns 3 or 4, the Full_3 icon is used; for any other state,
            // the plain Full icon is used.
            if (state == 3 || state == 4)
            {
                btnFullScreen.Image = Image.FromFile(Program.path + "image\\Full_3.png");
            }
            else
            {
                btnFullScreen.Image = Image.FromFile(Program.path + "image\\Full.png");
            }
            WindowState = FormWindowState.Normal;
            // When window is 1, the fixed 842x566 size is restored at restoreX/restoreY; when it
            // is 2, the window takes the screen width and the screen height minus 30 at the
            // origin.
            if (this.window == 1)
            {
                Location = new Point(restoreX, restoreY);
                this.Width = 842;
                this.Height = 566;
            }
            else if (this.window == 2)
            {
                this.Width = Screen.PrimaryScreen.Bounds.Width;
                this.Height = Screen.PrimaryScreen.Bounds.Height - 30;
                Location = new Point(0, 0);
            }
            // With hide equal to 1 on an 842x566 window: the player is 842-243=599 wide and
            // 566-102=464 high, the button bar sits at y=32+464=496, and the right panel starts at
            // x=601 and is 530 high.
            if (this.hide == 1)
            {
                panelPlayer.Location = new Point(2, 32);
                panelPlayer.Width = this.Width - 243;
                panelPlayer.Height = this.Height - 32 - 70;
                this.PanelLeft.Location = new Point(2, 32);
                this.PanelLeft.Width = this.Width - 243;
                this.PanelLeft.Height = this.Height - 32 - 70;
                panelButton.Location = new Point(2, 32 + this.PanelLeft.Height);
                panelButton.Width = this.Width - 243;
                panelRight.Location = new Point(2 + this.PanelLeft.Width, 32);
                panelRight.Height = this.Height - 32 - 4;
            }
            else
            {

                // Right panel hidden: the player takes the width minus 6, for example 836 on an
                // 842 window, and panelRight is pushed to x=838.
                panelPlayer.Location = new Point(2, 32);
                panelPlayer.Width = this.Width - 4 - 4 + 2;
                panelPlayer.Height = this.Height - 32 - 70;
                this.PanelLeft.Location = new Point(2, 32);
                this.PanelLeft.Width = this.Width - 4 - 4 + 2;
                this.PanelLeft.Height = this.Height - 32 - 70;
                panelButton.Location = new Point(2, 32 + this.PanelLeft.Height);
                panelButton.Width = this.Width - 4 - 4 + 2;
                panelRight.Location = new Point(2 + this.PanelLeft.Width, 32);
                panelRight.Height = this.Height - 32 - 4;
            }
            // The list panel and the scroll bar are re-sized with the same formula as in
            // AsyncMain, because the window height changed.
            Panel p = this.UserTv.Controls["PanelButton"] as Panel;
            this.UserTv.Size = new Size(220, panelLeftBar.Location.Y - lblList.Location.Y - 28);
            p.Size = new Size(230, panelLeftBar.Location.Y - lblList.Location.Y - 28);
            UserSrb.Size = new Size(15, panelLeftBar.Location.Y - lblList.Location.Y - 28);
            UserSrb.Maximum = p.DisplayRectangle.Height;
            UserSrb.LargeChange = (UserSrb.Maximum / UserSrb.Height) + p.Height;
            UserSrb.Value = Math.Abs(p.AutoScrollPosition.Y);
            setPicturePoint(1);
            // The slider is refreshed only when it is visible.
            if (this.UserSilderPlay.Visible == true)
                setSilderInfo();
        }

        /// <summary>
        /// Maximizes by hand instead of through WindowState, so the window keeps a 30 pixel strip
        /// at the bottom of the screen. The log panel's position depends on whether the right panel
        /// is shown.
        /// </summary>
        private void WindowByMax()
        {
            this.window = 2;
            this.Width = Screen.PrimaryScreen.Bounds.Width;
            this.Height = Screen.PrimaryScreen.Bounds.Height - 30;
            Location = new Point(0, 0);
            this.TtpVideo.SetToolTip(this.btnMax, "恢复");
            this.btnMax.Image = Image.FromFile(Program.path + "image\\btnMax_1.png");
            if (this.hide == 1)
            {
                pnlLog.Location = new Point(490, 200);
                panelPlayer.Width = this.Width - 243;
                panelPlayer.Height = this.Height - 32 - 66;
                this.PanelLeft.Width = this.Width - 243;
                this.PanelLeft.Height = this.Height - 32 - 66;
                panelButton.Width = this.Width - 243;
            }
            else
            {
                pnlLog.Location = new Point(640, 200);
                panelPlayer.Width = this.Width - 4 - 4 + 2;
                panelPlayer.Height = this.Height - 32 - 66;
                this.PanelLeft.Width = this.Width - 4 - 4 + 2;
                this.PanelLeft.Height = this.Height - 32 - 66;
                panelButton.Width = this.Width - 4 - 4 + 2;
            }
            setPicturePoint(2);
            panelRight.Height = this.Height - 32 - 4;
            // 4 + width - 2 puts the right panel directly after PanelLeft, the same x that
            // FullByMin gets from 2 + width.
            panelRight.Location = new Point(4 + this.PanelLeft.Width - 2, 32);
            Panel p = this.UserTv.Controls["PanelButton"] as Panel;
            this.UserTv.Size = new Size(220, panelLeftBar.Location.Y - lblList.Location.Y - 28);
            p.Size = new Size(230, panelLeftBar.Location.Y - lblList.Location.Y - 28);
            UserSrb.Size = new Size(15, panelLeftBar.Location.Y - lblList.Location.Y - 28);
            UserSrb.Maximum = p.DisplayRectangle.Height;
            UserSrb.LargeChange = (UserSrb.Maximum / UserSrb.Height) + p.Height;
            UserSrb.Value = Math.Abs(p.AutoScrollPosition.Y);
            setSilderInfo();

        }

        /// <summary>
        /// Returns to the fixed 842x566 window at the saved position and recomputes the same panel
        /// sizes as WindowByMax for the smaller size.
        /// </summary>
        private void WindowByMin()
        {
            this.window = 1;
            this.Width = 842;
            this.Height = 566;
            Location = new Point(restoreX, restoreY);
            this.TtpVideo.SetToolTip(this.btnMax, "最大化");
            this.btnMax.Image = Image.FromFile(Program.path + "image\\btnMax_2.png");
            if (this.hide == 1)
            {
                pnlLog.Location = new Point(0, 0);
                panelPlayer.Width = this.Width - 243;
                panelPlayer.Height = this.Height - 32 - 66;
                this.PanelLeft.Width = this.Width - 243;
                this.PanelLeft.Height = this.Height - 32 - 66;
                panelButton.Width = this.Width - 243;
            }
            else
            {
                pnlLog.Location = new Point(110, 0);
                panelPlayer.Width = this.Width - 4 - 4 + 2;
                panelPlayer.Height = this.Height - 32 - 66;
                this.PanelLeft.Width = this.Width - 4 - 4 + 2;
                this.PanelLeft.Height = this.Height - 32 - 66;
                panelButton.Width = this.Width - 4 - 4 + 2;
            }
            panelRight.Height = this.Height - 32 - 4;
            panelRight.Location = new Point(4 + this.PanelLeft.Width - 2, 32);
            Panel p = this.UserTv.Controls["PanelButton"] as Panel;
            this.UserTv.Size = new Size(220, panelLeftBar.Location.Y - lblList.Location.Y - 28);
            p.Size = new Size(230, panelLeftBar.Location.Y - lblList.Location.Y - 28);
            UserSrb.Size = new Size(15, panelLeftBar.Location.Y - lblList.Location.Y - 28);
            UserSrb.Maximum = p.DisplayRectangle.Height;
            UserSrb.LargeChange = (UserSrb.Maximum / UserSrb.Height) + p.Height;
            UserSrb.Value = Math.Abs(p.AutoScrollPosition.Y);
            setPicturePoint(1);
            setSilderInfo();
        }
        #endregion[瀑布流]

        /// <summary>
        /// Centers the overlay buttons on PanelLeft after copying its size and location to
        /// playerPanel; i moves each button a further 25 pixels per step away from the center. For
        /// example, with a 599x468 panel and i=1, the center is (299,234), btnOpenFile goes to
        /// (224,396), btnLastBox to (24,159) and btnNext to (524,159).
        /// </summary>
        private void setPicturePoint(int i)
        {
            playerPanel.Size = this.PanelLeft.Size;
            playerPanel.Location = this.PanelLeft.Location;
            int width = this.PanelLeft.Width;
            int height = this.PanelLeft.Height;
            btnOpenFile.Location = new System.Drawing.Point(width / 2 - 75, height / 2 + 137 + 25 * i);
            btnMsgBox.Location = new System.Drawing.Point(width / 2 - 200, height / 2 - 157 - 25 * i);
            btnMsgCloseBox.Location = new System.Drawing.Point(width / 2 + 179, height / 2 - 157 - 25 * i);
            btnLastBox.Location = new System.Drawing.Point(width / 2 - 250 - 25 * i, height / 2 - 50 - 25 * i);
            btnNext.Location = new System.Drawing.Point(width / 2 + 200 + 25 * i, height / 2 - 50 - 25 * i);
            btnOpenPictureBox.Location = new Point(width / 2 - 37, height / 2 + 25);
        }

        /// <summary>
        /// Reads the current play rate from VLC for showWardInfo, then keeps the seek slider border
        /// 13 pixels narrower than the button bar so it follows each layout change.
        /// </summary>
        private void setSilderInfo()
        {
            float nRate = vlc_api.GetPlayRate();
            showWardInfo(nRate);
            Panel p = this.UserSilderPlay.Controls["panelBorder"] as Panel;
            p.Width = panelButton.Width - 13;
        }
    }
}
