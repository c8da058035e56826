/*
 * Borderless settings dialog that loads the current player settings from SysXml (all keyed by
 * Program.path), shows them on three stacked right-hand panels, and writes them back when Save is
 * clicked. Left buttons and right panels are paired by equal Tag strings, and the chosen tab is
 * persisted at once with SetMenu so the dialog reopens on it. Save raises SystemEvent only when
 * the video output changed, then passes the connection choice to setSocketType, which may close
 * the dialog or restart the program. Picture buttons swap "_1"/"_2" image files named after the
 * control while hovered.
 */
using Common;
using DBUtil;
using setup;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CYDARA
{
	public class SystemFrm : Form
	{		
		/// <summary>
		/// Backing delegate for SystemEvent; btnSave_Click copies it to a local before the null
		/// check and the call.
		/// </summary>
		private System.EventHandler<SystemEventArgs> systemEventHandler;

        private PictureBox btnClose;

        private PictureBox btnQuit;

        private PictureBox btnSave;

        private PictureBox btnApply;

        private Panel pnlRightA;

        private PictureBox btnDefaultA;

        private UserControlEx.UserButton btnLeftA;

        private UserControlEx.UserButton btnLeftB;

        private UserControlEx.UserButton btnLeftC;

        private UserControlEx.UserButton btnLeft;

        private RadioButton radHTTP;

        private RadioButton radSocket;

        private Panel pnlRightB;

        private Panel pnlRightC;

        private ComboBox cboOutput;

        private Label lblOutput;

        private PictureBox btnDefaultB;

        private PictureBox btnDefaultC;

        private TextBox txtBrowse;

        private PictureBox btnBrowse;

        private Label lblBrowse;

        private Label label1;

        private RadioButton radStart;

        private RadioButton radClose;

        private Panel panel1;

        private Panel socketPanel;

        private Panel httpPanel;

        private RadioButton radSocket1;

        private RadioButton radSocket2;

        private RadioButton radHttp1;

        private RadioButton radHttp2;

        private RadioButton radHttp3;

        private Label lbSocket;

        private Label lbHttp;

        /// <summary>
        /// Lock-free accessors: snapshot the delegate, build the combined (or reduced) list, and
        /// publish it with CompareExchange, retrying if another thread changed the field in between
        /// so no subscription is lost.
        /// </summary>
        public event System.EventHandler<SystemEventArgs> SystemEvent
		{
			add
			{
				System.EventHandler<SystemEventArgs> eventHandler = this.systemEventHandler;
				System.EventHandler<SystemEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<SystemEventArgs> value2 = (System.EventHandler<SystemEventArgs>)System.Delegate.Combine(eventHandler2, value);
					// CompareExchange returns the value it found; if that is not the snapshot, the
					// loop repeats with the newer value.
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<SystemEventArgs>>(ref this.systemEventHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler<SystemEventArgs> eventHandler = this.systemEventHandler;
				System.EventHandler<SystemEventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler<SystemEventArgs> value2 = (System.EventHandler<SystemEventArgs>)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<SystemEventArgs>>(ref this.systemEventHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}
		private System.ComponentModel.IContainer components = null;
        public SystemFrm()
        {
            InitializeComponent();
            // Every image comes from Program.path + "image\System\"; Image.FromFile throws if a
            // file is missing, so the form cannot be constructed without them.
            this.BackgroundImage = Image.FromFile(Program.path + "image\\System\\system.png");
            this.btnClose.Image = Image.FromFile(Program.path + "image\\System\\btnClose_1.png");
            this.btnSave.Image = Image.FromFile(Program.path + "image\\System\\btnSave_1.png");
            this.btnQuit.Image = Image.FromFile(Program.path + "image\\System\\btnQuit_1.png");
            this.btnApply.Image = Image.FromFile(Program.path + "image\\System\\btnApply_1.png");
            this.btnDefaultA.Image = Image.FromFile(Program.path + "image\\System\\btnDefaultA_1.png");
            this.btnDefaultB.Image = Image.FromFile(Program.path + "image\\System\\btnDefaultB_1.png");
            this.btnDefaultC.Image = Image.FromFile(Program.path + "image\\System\\btnDefaultC_1.png");
            this.btnBrowse.Image = Image.FromFile(Program.path + "image\\System\\btnBrowse_1.png");
            this.pnlRightA.BackgroundImage = Image.FromFile(Program.path + "image\\System\\rightA.png");
            // Overrides the designer bounds so all three panels share the same 441x290 area at
            // (120,63); only Visible decides which one shows.
            this.pnlRightA.Size = new Size(441, 290);
            this.pnlRightA.Location = new Point(120, 63);
            this.pnlRightB.BackgroundImage = Image.FromFile(Program.path + "image\\System\\rightB.png");
            this.pnlRightB.Size = new Size(441, 290);
            this.pnlRightB.Location = new Point(120, 63);
            this.pnlRightC.BackgroundImage = Image.FromFile(Program.path + "image\\System\\rightC.png");
            this.pnlRightC.Size = new Size(441, 290);
            this.pnlRightC.Location = new Point(120, 63);
            // List positions 0..7 are what SysXml.GetVout converts to and from the stored vout
            // string, so their order must match that mapping.
            this.cboOutput.Items.Insert(0, "默认");
            this.cboOutput.Items.Insert(1, "1-YUV 视频输出");
            this.cboOutput.Items.Insert(2, "2-WinGDI 视频输出");
            this.cboOutput.Items.Insert(3, "3-OpenGL 视频输出");
            this.cboOutput.Items.Insert(4, "4-Direct3D 视频输出");
            this.cboOutput.Items.Insert(5, "5-Direct2D 视频输出");
            this.cboOutput.Items.Insert(6, "6-DirectX 视频输出");
            this.cboOutput.Items.Insert(7, "7-caca 视频输出");
            this.cboOutput.SelectedIndex = DBUtil.SysXml.GetVout(DBUtil.SysXml.Vout(Program.path));

            // An empty stored text means the default directory, shown as Program.path + "title";
            // btnSave_Click reverses this by storing "" when the box still holds that path.
            string text = DBUtil.SysXml.Text(Program.path);
            if (text == "")
            {
                this.txtBrowse.Text = Program.path + "title";
            }
            else
            {
                this.txtBrowse.Text = text;
            }
            // Tag of the tab shown last time, matched against panel and button Tags in the loop
            // below.
            string menu = DBUtil.SysXml.Menu(Program.path);

            if (DBUtil.SysXml.Mode(Program.path))
            {
                this.radSocket.Checked = true;
            }
            else
            {
                this.radHTTP.Checked = true;
            }

            if (DBUtil.SysXml.Start(Program.path))
            {
                this.radStart.Checked = true;
            }else
            {
                this.radClose.Checked = true;
            }

            // Stored values "0".."4" select one of the five connection radios; any other value
            // leaves all of them unchecked. setSocketType applies the same mapping in reverse.
            string socketType = DBUtil.SysXml.socketType(Program.path);
            if (socketType == "0")
            {
                this.radSocket1.Checked = true;
            }
            else if (socketType == "1")
            {
                this.radSocket2.Checked = true;
            }
            else if (socketType == "2")
            {
                this.radHttp1.Checked = true;
            }
            else if (socketType == "3")
            {
                this.radHttp2.Checked = true;
            }
            else if (socketType == "4")
            {
                this.radHttp3.Checked = true;
            }

            // Only direct children of the form are visited (the three right panels and the left
            // buttons); every Panel and UserButton here needs a non-null Tag because ToString is
            // called on it.
            foreach (Control control in base.Controls)
            {
                if (control is Panel)
                {
                    Panel panel = (Panel)control;
                    if (menu == panel.Tag.ToString())
                    {
                        panel.Visible = true;
                    }
                }
                if (control is UserControlEx.UserButton)
                {
                    UserControlEx.UserButton userButton = (UserControlEx.UserButton)control;
                    if (menu == userButton.Tag.ToString())
                    {
                        // The "_3" image marks the selected tab; the hover handlers leave it in
                        // place.
                        userButton.Image = Image.FromFile(Program.path + "image\\System\\btnLeft_3.png");
                    }
                }
            }
            // The offset is where client point (4,20) lies relative to the form's top-left corner,
            // plus (4,8) more when the OS major version is 6; e.g. if the client area starts at
            // that corner, the offset is (4,20), or (8,28) on version 6.
            Rectangle rect = base.ClientRectangle;
            Point ptControls = this.PointToScreen(new Point(4, 20));
            if (getVersion() == 6)
            {
                rect.Offset(ptControls.X - this.Left + 4, ptControls.Y - this.Top + 8);
            }else
                rect.Offset(ptControls.X - this.Left, ptControls.Y - this.Top);
            base.Region = new System.Drawing.Region(rect);
        }
        /// <summary>
        /// Major OS version number, compared with 6 when the window region is built.
        /// </summary>
        private int getVersion()
        {
            return System.Environment.OSVersion.Version.Major;
        }
        /// <summary>
        /// Wired to the form and the right panels, so pressing anywhere on them hands the window
        /// handle to winHelper.MoveFrm.
        /// </summary>
        private void SystemFrm_MouseDown(object sender, MouseEventArgs e)
        {
            winHelper.MoveFrm(base.Handle);
        }

        /// <summary>
        /// The file name is built from the control's Name, so every PictureBox wired here needs
        /// matching "&lt;Name&gt;_1.png" and "&lt;Name&gt;_2.png" files.
        /// </summary>
        private void button_MouseLeave(object sender, System.EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            Image image = pictureBox.Image;
            pictureBox.Image = Image.FromFile(Program.path + "image\\System\\" + pictureBox.Name + "_1.png");
            // The replaced image is disposed to free its GDI resources and the file lock
            // Image.FromFile holds.
            if (image != null) image.Dispose();
        }

        private void button_MouseMove(object sender, MouseEventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            Image image = pictureBox.Image;
            pictureBox.Image = Image.FromFile(Program.path + "image\\System\\" + pictureBox.Name + "_2.png");
            if (image != null) image.Dispose();
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            base.Close();
        }

        private void btnLeft_MouseLeave(object sender, System.EventArgs e)
        {
            UserControlEx.UserButton userButton = (UserControlEx.UserButton)sender;
            // Re-reads the stored menu on each event so the selected tab keeps its "_3" image
            // while the others get the plain one.
            if (userButton.Tag.ToString() != DBUtil.SysXml.Menu(Program.path))
            {
                userButton.Image = Image.FromFile(Program.path + "image\\System\\btnLeft_1.png");
            }
        }

        /// <summary>
        /// Same rule as MouseLeave, using the "_2" hover image.
        /// </summary>
        private void btnLeft_MouseMove(object sender, MouseEventArgs e)
        {
            UserControlEx.UserButton userButton = (UserControlEx.UserButton)sender;
            if (userButton.Tag.ToString() != DBUtil.SysXml.Menu(Program.path))
            {
                userButton.Image = Image.FromFile(Program.path + "image\\System\\btnLeft_2.png");
            }
        }

        private void cboOutput2_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void cboOutput3_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Marks every keystroke as handled so the text can only change by picking from the list.
        /// </summary>
        private void cboOutput_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Shows the panel whose Tag matches the clicked button, resets all left buttons to "_1",
        /// persists the tab, then highlights the clicked one.
        /// </summary>
        private void btnLeft_Click(object sender, System.EventArgs e)
        {
            UserControlEx.UserButton userButton = (UserControlEx.UserButton)sender;
            foreach (Control control in base.Controls)
            {
                if (control is Panel)
                {
                    Panel panel = (Panel)control;
                    // Compares object references; it matches because equal string literals in the
                    // designer code are interned to one instance.
                    if (userButton.Tag == panel.Tag)
                    {
                        panel.Visible = true;
                    }
                    else
                    {
                        panel.Visible = false;
                    }
                }
                if (control is UserControlEx.UserButton)
                {
                    UserControlEx.UserButton button = (UserControlEx.UserButton)control;
                    button.Image = Image.FromFile(Program.path + "image\\System\\btnLeft_1.png");
                }
            }
            // Saved immediately, not on Save, so cancelling the dialog still keeps the last tab.
            DBUtil.SysXml.SetMenu(Program.path, userButton.Tag.ToString());
            userButton.Image = Image.FromFile(Program.path + "image\\System\\btnLeft_3.png");
        }

        /// <summary>
        /// Tag "1" resets to HTTP mode, "2" picks the first output entry, "3" restores the default
        /// directory; nothing is written until Save.
        /// </summary>
        private void btnDefault_Click(object sender, System.EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            if (pictureBox.Tag.ToString() == "1")
            {
                this.radSocket.Checked = false;
                this.radHTTP.Checked = true;
            }
            if (pictureBox.Tag.ToString() == "2")
            {
                this.cboOutput.SelectedIndex = 0;
            }
            if (pictureBox.Tag.ToString() == "3")
            {
                this.txtBrowse.Text = Program.path + "title";
            }
        }

        private void btnApply_Click(object sender, System.EventArgs e)
        {
            
        }

        /// <summary>
        /// If no connection radio is checked, "-1" stays and reset is skipped, so the stored type
        /// is unchanged.
        /// </summary>
        private void setSocketType()
        {
            string socketType = "-1";
            if (radSocket1.Checked)
            {
                socketType = "0";
            }else if (radSocket2.Checked)
            {
                socketType = "1";
            }
            else if (radHttp1.Checked)
            {
                socketType = "2";
            }
            else if (radHttp2.Checked)
            {
                socketType = "3";
            }
            else if (radHttp3.Checked)
            {
                socketType = "4";
            }
            if(socketType != "-1")
                reset(socketType);
        }
        /// <summary>
        /// An unchanged choice just closes. When getMode is true, any change asks for a restart:
        /// Yes calls resave, No keeps the stored type. Otherwise "0" or "1" asks for a restart,
        /// while "2".."4" is stored directly and the dialog closes; e.g. stored "2" and chosen "3"
        /// saves without restart, chosen "1" prompts.
        /// </summary>
        private void reset(string str)
        {
            
            string socketType = SysXml.socketType(Program.path);
            bool socketOrHttp = SysXml.getMode(Program.path);
            if (SysXml.socketType(Program.path) == str)
            {
                Close();
                return;
            }
            if (socketOrHttp)
            {
                // str is only "0".."4" here because setSocketType filters out "-1", so int.Parse
                // cannot fail.
                if (int.Parse(str) > 2)
                {
                    if (MessageBox.Show(this, "点击确定，需要重新启动本程序！", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        resave(str);
                    }
                }
                else
                {
                    if (MessageBox.Show(this, "点击确定，需要重新启动本程序！", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        resave(str);
                    }
                }

            }
            else
            {
                if (SysXml.socketType(Program.path) != str && int.Parse(str) < 2)
                {
                    if (MessageBox.Show(this, "点击确定，需要重新启动本程序！", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        resave(str);
                    }
                }
                else
                {
                    SysXml.setSocketType(Program.path, str);
                    Close();
                }
            }
            
        }

        /// <summary>
        /// Writes the new type before starting the new instance so that instance reads it, then
        /// exits this one; the working directory is the startup folder.
        /// </summary>
        private void resave(string str)
        {
            SysXml.setSocketType(Program.path, str);
            string strPath = System.Windows.Forms.Application.ExecutablePath;
            System.Diagnostics.Process proc = new System.Diagnostics.Process();//新建一个process
            proc.StartInfo.FileName = strPath;//设置要启动的应用程序
            proc.StartInfo.WorkingDirectory = System.Windows.Forms.Application.StartupPath;//将要运行的应用程序所在的目录作为当前目录

            proc.Start();//启动应用程序
            System.Windows.Forms.Application.Exit();//退出当前应用程序
        }

        /// <summary>
        /// Output is compared by index; only a change writes the new vout string and notifies
        /// SystemEvent subscribers with it.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
		{
			string vout = SysXml.Vout(Program.path);
			int num = SysXml.GetVout(vout);
			if (num != this.cboOutput.SelectedIndex)
			{
				vout = SysXml.GetVout(this.cboOutput.SelectedIndex);
				SysXml.SetVout(Program.path, vout);
				System.EventHandler<SystemEventArgs> eventHandler = this.systemEventHandler;
				if (eventHandler != null)
				{
					eventHandler(this, new SystemEventArgs(vout));
				}
			}
			string a = SysXml.Text(Program.path);
			// A box still showing the default path is stored as "", keeping the stored value empty
			// for the default.
			if (Program.path + "title" == this.txtBrowse.Text)
			{
				SysXml.SetText(Program.path, "");
			}
			else
			{
                SysXml.SetText(Program.path, this.txtBrowse.Text);
			}

			SysXml.setXmlHttp(Program.path, false);
			bool temp = SysXml.getMode(Program.path);

			// Runs last because resave may exit the whole application.
			setSocketType();

			base.Close();
		}

		/// <summary>
		/// The browser starts at C:\; cancelling leaves the text box untouched, and the dialog is
		/// disposed in both cases.
		/// </summary>
		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.SelectedPath = "C:\\";
			folderBrowserDialog.ShowNewFolderButton = true;
			folderBrowserDialog.Description = "打开文件夹";
			if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.txtBrowse.Text = folderBrowserDialog.SelectedPath;
			}
			folderBrowserDialog.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes designer components only when called from Dispose(), not from the
			// finalizer.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Designer layout; the right panels' positions and sizes set here are replaced in the
		/// constructor. A control has one parent, so the three HTTP radios end up in socketPanel
		/// (the last Add) and form one exclusive group with the two socket radios, while radStart
		/// and radClose form another group in panel1.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.btnQuit = new System.Windows.Forms.PictureBox();
            this.btnSave = new System.Windows.Forms.PictureBox();
            this.btnApply = new System.Windows.Forms.PictureBox();
            this.pnlRightA = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.radSocket = new System.Windows.Forms.RadioButton();
            this.radHTTP = new System.Windows.Forms.RadioButton();
            this.btnDefaultA = new System.Windows.Forms.PictureBox();
            this.btnLeft = new UserControlEx.UserButton();
            this.btnLeftC = new UserControlEx.UserButton();
            this.btnLeftB = new UserControlEx.UserButton();
            this.btnLeftA = new UserControlEx.UserButton();
            this.pnlRightB = new System.Windows.Forms.Panel();
            this.btnDefaultB = new System.Windows.Forms.PictureBox();
            this.lblOutput = new System.Windows.Forms.Label();
            this.cboOutput = new System.Windows.Forms.ComboBox();
            this.pnlRightC = new System.Windows.Forms.Panel();
            this.lblBrowse = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.PictureBox();
            this.txtBrowse = new System.Windows.Forms.TextBox();
            this.btnDefaultC = new System.Windows.Forms.PictureBox();
            this.radStart = new System.Windows.Forms.RadioButton();
            this.radClose = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radSocket1 = new System.Windows.Forms.RadioButton();
            this.radSocket2 = new System.Windows.Forms.RadioButton();
            this.radHttp1 = new System.Windows.Forms.RadioButton();
            this.radHttp2 = new System.Windows.Forms.RadioButton();
            this.radHttp3 = new System.Windows.Forms.RadioButton();
            this.socketPanel = new System.Windows.Forms.Panel();
            this.httpPanel = new System.Windows.Forms.Panel();
            this.lbHttp = new System.Windows.Forms.Label();
            this.lbSocket = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApply)).BeginInit();
            this.pnlRightA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDefaultA)).BeginInit();
            this.pnlRightB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDefaultB)).BeginInit();
            this.pnlRightC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDefaultC)).BeginInit();
            this.socketPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Location = new System.Drawing.Point(532, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(20, 20);
            this.btnClose.TabIndex = 20;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // btnQuit
            // 
            this.btnQuit.Location = new System.Drawing.Point(468, 362);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(81, 23);
            this.btnQuit.TabIndex = 30;
            this.btnQuit.TabStop = false;
            this.btnQuit.Click += new System.EventHandler(this.btnClose_Click);
            this.btnQuit.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnQuit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(381, 362);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(81, 23);
            this.btnSave.TabIndex = 29;
            this.btnSave.TabStop = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnSave.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(381, 362);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(81, 23);
            this.btnApply.TabIndex = 29;
            this.btnApply.TabStop = false;
            this.btnApply.Visible = false;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            this.btnApply.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnApply.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // pnlRightA
            // 
            this.pnlRightA.Controls.Add(this.panel1);
            this.pnlRightA.Controls.Add(this.socketPanel);
            this.pnlRightA.Controls.Add(this.label1);
            this.pnlRightA.Controls.Add(this.lbSocket);
            this.pnlRightA.Controls.Add(this.btnDefaultA);
            this.pnlRightA.Location = new System.Drawing.Point(183, 24);
            this.pnlRightA.Name = "pnlRightA";
            this.pnlRightA.Size = new System.Drawing.Size(369, 233);
            this.pnlRightA.TabIndex = 31;
            this.pnlRightA.Tag = "1";
            this.pnlRightA.Visible = false;
            this.pnlRightA.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SystemFrm_MouseDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(21, 128);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 36;
            this.label1.Text = "设置开机启动";
            this.label1.ForeColor = System.Drawing.Color.DodgerBlue;
            // 
            // radSocket
            // 
            this.radSocket.AutoSize = true;
            this.radSocket.BackColor = System.Drawing.Color.Transparent;
            this.radSocket.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSocket.Location = new System.Drawing.Point(20, 30);
            this.radSocket.Name = "radSocket";
            this.radSocket.Size = new System.Drawing.Size(82, 16);
            this.radSocket.TabIndex = 35;
            this.radSocket.TabStop = true;
            this.radSocket.Text = "Socket模式";
            this.radSocket.ForeColor = System.Drawing.Color.DodgerBlue;
            this.radSocket.UseVisualStyleBackColor = false;
            // 
            // lbSocket
            // 
            this.lbSocket.AutoSize = true;
            this.lbSocket.BackColor = System.Drawing.Color.Transparent;
            this.lbSocket.Location = new System.Drawing.Point(21, 30);
            this.lbSocket.Name = "lbSocket";
            this.lbSocket.Size = new System.Drawing.Size(77, 12);
            this.lbSocket.TabIndex = 36;
            this.lbSocket.Text = "模式切换";
            this.lbSocket.ForeColor = System.Drawing.Color.DodgerBlue;
            // 
            // lbHttp
            // 
            this.lbHttp.AutoSize = true;
            this.lbHttp.BackColor = System.Drawing.Color.Transparent;
            this.lbHttp.Location = new System.Drawing.Point(11, 128);
            this.lbHttp.Name = "lbHttp";
            this.lbHttp.Size = new System.Drawing.Size(77, 12);
            this.lbHttp.TabIndex = 36;
            this.lbHttp.Text = "HTTP模式";
            this.lbHttp.ForeColor = System.Drawing.Color.DodgerBlue;
            // 
            // radSocket1
            // 
            this.radSocket1.AutoSize = true;
            this.radSocket1.BackColor = System.Drawing.Color.Transparent;
            this.radSocket1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSocket1.Location = new System.Drawing.Point(40, 4);
            this.radSocket1.Name = "radSocket1";
            this.radSocket1.Size = new System.Drawing.Size(82, 16);
            this.radSocket1.TabIndex = 35;
            this.radSocket1.TabStop = true;
            this.radSocket1.Text = "S—电信网络(推荐)";
            this.radSocket1.UseVisualStyleBackColor = false;
            // 
            // radSocket2
            // 
            this.radSocket2.AutoSize = true;
            this.radSocket2.BackColor = System.Drawing.Color.Transparent;
            this.radSocket2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSocket2.Location = new System.Drawing.Point(180, 4);
            this.radSocket2.Name = "radSocket2";
            this.radSocket2.Size = new System.Drawing.Size(82, 16);
            this.radSocket2.TabIndex = 35;
            this.radSocket2.TabStop = true;
            this.radSocket2.Text = "S—移动网络";
            this.radSocket2.UseVisualStyleBackColor = false;
            // 
            // radHTTP
            // 
            this.radHTTP.AutoSize = true;
            this.radHTTP.BackColor = System.Drawing.Color.Transparent;
            this.radHTTP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radHTTP.Location = new System.Drawing.Point(20, 80);
            this.radHTTP.Name = "radHTTP";
            this.radHTTP.Size = new System.Drawing.Size(70, 16);
            this.radHTTP.TabIndex = 35;
            this.radHTTP.TabStop = true;
            this.radHTTP.Text = "HTTP模式";
            this.radHTTP.ForeColor = System.Drawing.Color.DodgerBlue;
            this.radHTTP.UseVisualStyleBackColor = false;
            // 
            // radHttp1
            // 
            this.radHttp1.AutoSize = true;
            this.radHttp1.BackColor = System.Drawing.Color.Transparent;
            this.radHttp1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;

            this.radHttp1.Location = new System.Drawing.Point(40, 35);
            this.radHttp1.Name = "radHTTP1";
            this.radHttp1.Size = new System.Drawing.Size(70, 16);
            this.radHttp1.TabIndex = 35;
            this.radHttp1.TabStop = true;
            this.radHttp1.Text = "H—电信/联通网络";
            this.radHttp1.UseVisualStyleBackColor = false;
            // 
            // radHttp2
            // 
            this.radHttp2.AutoSize = true;
            this.radHttp2.BackColor = System.Drawing.Color.Transparent;
            this.radHttp2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
     
            this.radHttp2.Location = new System.Drawing.Point(180, 35);
            this.radHttp2.Name = "radHTTP2";
            this.radHttp2.Size = new System.Drawing.Size(70, 16);
            this.radHttp2.TabIndex = 35;
            this.radHttp2.TabStop = true;
            this.radHttp2.Text = "H—移动网络";
            this.radHttp2.UseVisualStyleBackColor = false;
            // 
            // radHttp3
            // 
            this.radHttp3.AutoSize = true;
            this.radHttp3.BackColor = System.Drawing.Color.Transparent;
            this.radHttp3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;

            this.radHttp3.Location = new System.Drawing.Point(280, 35);
            this.radHttp3.Name = "radHTTP3";
            this.radHttp3.Size = new System.Drawing.Size(70, 16);
            this.radHttp3.TabIndex = 35;
            this.radHttp3.TabStop = true;
            this.radHttp3.Text = "H—备用网络";
            this.radHttp3.UseVisualStyleBackColor = false;
            // 
            // btnDefaultA
            // 
            this.btnDefaultA.Location = new System.Drawing.Point(336, 264);
            this.btnDefaultA.Name = "btnDefaultA";
            this.btnDefaultA.Size = new System.Drawing.Size(93, 23);
            this.btnDefaultA.TabIndex = 32;
            this.btnDefaultA.TabStop = false;
            this.btnDefaultA.Tag = "1";
            this.btnDefaultA.Click += new System.EventHandler(this.btnDefault_Click);
            this.btnDefaultA.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnDefaultA.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // btnLeft
            // 
            this.btnLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.btnLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnLeft.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.btnLeft.FlatAppearance.BorderSize = 0;
            this.btnLeft.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.btnLeft.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.btnLeft.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.btnLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLeft.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(57)))), ((int)(((byte)(60)))));
            this.btnLeft.Location = new System.Drawing.Point(-1, 127);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(117, 21);
            this.btnLeft.TabIndex = 32;
            this.btnLeft.Tag = "0";
            this.btnLeft.Text = "其他";
            this.btnLeft.UseVisualStyleBackColor = false;
            this.btnLeft.Visible = true;
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            this.btnLeft.MouseLeave += new System.EventHandler(this.btnLeft_MouseLeave);
            this.btnLeft.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnLeft_MouseMove);
            // 
            // btnLeftC
            // 
            this.btnLeftC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.btnLeftC.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnLeftC.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.btnLeftC.FlatAppearance.BorderSize = 0;
            this.btnLeftC.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.btnLeftC.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.btnLeftC.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.btnLeftC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLeftC.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(57)))), ((int)(((byte)(60)))));
            this.btnLeftC.Location = new System.Drawing.Point(-1, 106);
            this.btnLeftC.Name = "btnLeftC";
            this.btnLeftC.Size = new System.Drawing.Size(117, 21);
            this.btnLeftC.TabIndex = 32;
            this.btnLeftC.Tag = "3";
            this.btnLeftC.Text = "字幕";
            this.btnLeftC.UseVisualStyleBackColor = false;
            this.btnLeftC.Click += new System.EventHandler(this.btnLeft_Click);
            this.btnLeftC.MouseLeave += new System.EventHandler(this.btnLeft_MouseLeave);
            this.btnLeftC.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnLeft_MouseMove);
            // 
            // btnLeftB
            // 
            this.btnLeftB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.btnLeftB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnLeftB.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.btnLeftB.FlatAppearance.BorderSize = 0;
            this.btnLeftB.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.btnLeftB.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.btnLeftB.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.btnLeftB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLeftB.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(57)))), ((int)(((byte)(60)))));
            this.btnLeftB.Location = new System.Drawing.Point(-1, 85);
            this.btnLeftB.Name = "btnLeftB";
            this.btnLeftB.Size = new System.Drawing.Size(117, 21);
            this.btnLeftB.TabIndex = 32;
            this.btnLeftB.Tag = "2";
            this.btnLeftB.Text = "视频";
            this.btnLeftB.UseVisualStyleBackColor = false;
            this.btnLeftB.Click += new System.EventHandler(this.btnLeft_Click);
            this.btnLeftB.MouseLeave += new System.EventHandler(this.btnLeft_MouseLeave);
            this.btnLeftB.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnLeft_MouseMove);
            // 
            // btnLeftA
            // 
            this.btnLeftA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.btnLeftA.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnLeftA.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.btnLeftA.FlatAppearance.BorderSize = 0;
            this.btnLeftA.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.btnLeftA.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.btnLeftA.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.btnLeftA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLeftA.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(57)))), ((int)(((byte)(60)))));
            this.btnLeftA.Location = new System.Drawing.Point(-1, 64);
            this.btnLeftA.Name = "btnLeftA";
            this.btnLeftA.Size = new System.Drawing.Size(117, 21);
            this.btnLeftA.TabIndex = 32;
            this.btnLeftA.Tag = "1";
            this.btnLeftA.Text = "常规";
            this.btnLeftA.UseVisualStyleBackColor = false;
            this.btnLeftA.Click += new System.EventHandler(this.btnLeft_Click);
            this.btnLeftA.MouseLeave += new System.EventHandler(this.btnLeft_MouseLeave);
            this.btnLeftA.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnLeft_MouseMove);
            // 
            // pnlRightB
            // 
            this.pnlRightB.Controls.Add(this.btnDefaultB);
            this.pnlRightB.Controls.Add(this.lblOutput);
            this.pnlRightB.Controls.Add(this.cboOutput);
            this.pnlRightB.Location = new System.Drawing.Point(52, 362);
            this.pnlRightB.Name = "pnlRightB";
            this.pnlRightB.Size = new System.Drawing.Size(25, 23);
            this.pnlRightB.TabIndex = 33;
            this.pnlRightB.Tag = "2";
            this.pnlRightB.Visible = false;
            this.pnlRightB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SystemFrm_MouseDown);
            // 
            // btnDefaultB
            // 
            this.btnDefaultB.Location = new System.Drawing.Point(336, 264);
            this.btnDefaultB.Name = "btnDefaultB";
            this.btnDefaultB.Size = new System.Drawing.Size(93, 23);
            this.btnDefaultB.TabIndex = 33;
            this.btnDefaultB.TabStop = false;
            this.btnDefaultB.Tag = "2";
            this.btnDefaultB.Click += new System.EventHandler(this.btnDefault_Click);
            this.btnDefaultB.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnDefaultB.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // lblOutput
            // 
            this.lblOutput.AutoSize = true;
            this.lblOutput.BackColor = System.Drawing.Color.Transparent;
            this.lblOutput.Location = new System.Drawing.Point(21, 34);
            this.lblOutput.Name = "lblOutput";
            this.lblOutput.Size = new System.Drawing.Size(29, 12);
            this.lblOutput.TabIndex = 1;
            this.lblOutput.Text = "输出";
            // 
            // cboOutput
            // 
            this.cboOutput.Location = new System.Drawing.Point(73, 31);
            this.cboOutput.Name = "cboOutput";
            this.cboOutput.Size = new System.Drawing.Size(140, 20);
            this.cboOutput.TabIndex = 0;
            this.cboOutput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboOutput_KeyPress);
            // 
            // pnlRightC
            // 
            this.pnlRightC.Controls.Add(this.lblBrowse);
            this.pnlRightC.Controls.Add(this.btnBrowse);
            this.pnlRightC.Controls.Add(this.txtBrowse);
            this.pnlRightC.Controls.Add(this.btnDefaultC);
            this.pnlRightC.Location = new System.Drawing.Point(456, 272);
            this.pnlRightC.Name = "pnlRightC";
            this.pnlRightC.Size = new System.Drawing.Size(93, 65);
            this.pnlRightC.TabIndex = 33;
            this.pnlRightC.Tag = "3";
            this.pnlRightC.Visible = false;
            this.pnlRightC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SystemFrm_MouseDown);
            // 
            // lblBrowse
            // 
            this.lblBrowse.AutoSize = true;
            this.lblBrowse.BackColor = System.Drawing.Color.Transparent;
            this.lblBrowse.Location = new System.Drawing.Point(10, 35);
            this.lblBrowse.Name = "lblBrowse";
            this.lblBrowse.Size = new System.Drawing.Size(65, 12);
            this.lblBrowse.TabIndex = 37;
            this.lblBrowse.Text = "关联目录：";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(347, 29);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(65, 23);
            this.btnBrowse.TabIndex = 36;
            this.btnBrowse.TabStop = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            this.btnBrowse.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnBrowse.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // txtBrowse
            // 
            this.txtBrowse.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBrowse.Location = new System.Drawing.Point(81, 30);
            this.txtBrowse.Name = "txtBrowse";
            this.txtBrowse.Size = new System.Drawing.Size(260, 21);
            this.txtBrowse.TabIndex = 35;
            this.txtBrowse.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnDefaultC
            // 
            this.btnDefaultC.Location = new System.Drawing.Point(336, 264);
            this.btnDefaultC.Name = "btnDefaultC";
            this.btnDefaultC.Size = new System.Drawing.Size(93, 23);
            this.btnDefaultC.TabIndex = 34;
            this.btnDefaultC.TabStop = false;
            this.btnDefaultC.Tag = "3";
            this.btnDefaultC.Click += new System.EventHandler(this.btnDefault_Click);
            this.btnDefaultC.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnDefaultC.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // radStart
            // 
            this.radStart.AutoSize = true;
            this.radStart.BackColor = System.Drawing.Color.Transparent;
            this.radStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radStart.Location = new System.Drawing.Point(40, 13);
            this.radStart.Name = "radStart";
            this.radStart.Size = new System.Drawing.Size(70, 16);
            this.radStart.TabIndex = 35;
            this.radStart.TabStop = true;
            this.radStart.Text = "开启";
            this.radStart.UseVisualStyleBackColor = false;
            // 
            // radClose
            // 
            this.radClose.AutoSize = true;
            this.radClose.BackColor = System.Drawing.Color.Transparent;
            this.radClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radClose.Location = new System.Drawing.Point(159, 13);
            this.radClose.Name = "radClose";
            this.radClose.Size = new System.Drawing.Size(70, 16);
            this.radClose.TabIndex = 35;
            this.radClose.TabStop = true;
            this.radClose.Text = "关闭";
            this.radClose.UseVisualStyleBackColor = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.radStart);
            this.panel1.Controls.Add(this.radClose);
            this.panel1.Location = new System.Drawing.Point(10, 143);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(212, 42);
            this.panel1.TabIndex = 37;
            // 
            // httpPanel
            // 
            this.httpPanel.BackColor = System.Drawing.Color.Transparent;
            this.httpPanel.Controls.Add(this.radHttp1);
            this.httpPanel.Controls.Add(this.radHttp2);
            this.httpPanel.Controls.Add(this.radHttp3);
            this.httpPanel.Location = new System.Drawing.Point(10, 100);
            this.httpPanel.Name = "httpPanel";
            this.httpPanel.Size = new System.Drawing.Size(400, 22);
            this.httpPanel.TabIndex = 41;
            // 
            // socketPanel
            // 
            this.socketPanel.BackColor = System.Drawing.Color.Transparent;
            this.socketPanel.Controls.Add(this.radSocket1);
            this.socketPanel.Controls.Add(this.radSocket2);
            this.socketPanel.Controls.Add(this.radHttp1);
            this.socketPanel.Controls.Add(this.radHttp2);
            this.socketPanel.Controls.Add(this.radHttp3);
            this.socketPanel.Location = new System.Drawing.Point(10, 55);
            this.socketPanel.Name = "socketPanel";
            this.socketPanel.Size = new System.Drawing.Size(400, 50);
            this.socketPanel.TabIndex = 40;
            // 
            // SystemFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(561, 391);
            this.Controls.Add(this.pnlRightC);
            this.Controls.Add(this.pnlRightB);
            this.Controls.Add(this.btnLeftC);
            this.Controls.Add(this.btnLeftB);
            this.Controls.Add(this.btnLeftA);
            this.Controls.Add(this.pnlRightA);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SystemFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "播放器设置";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SystemFrm_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApply)).EndInit();
            this.pnlRightA.ResumeLayout(false);
            this.pnlRightA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDefaultA)).EndInit();
            this.pnlRightB.ResumeLayout(false);
            this.pnlRightB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDefaultB)).EndInit();
            this.pnlRightC.ResumeLayout(false);
            this.pnlRightC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDefaultC)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.socketPanel.ResumeLayout(false);
            this.socketPanel.PerformLayout();
            this.ResumeLayout(false);

		}
	}
}
