using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Common;
using CYDARA;
using DBUtil;
using UserControlEx;
using Xunit;

namespace Tests
{
    public class PlayerTests
    {
        const BindingFlags All = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        [Fact]
        public void MainWindowLoadsPlaylistVolumeAndMute()
        {
            using (var p = new ProgramHarness(folder =>
            {
                SysXml.SetAudio(folder, 30);
                SysXml.SetMute(folder);
                VideXml.Insert(folder, new Video { Name = "a.mp4", Path = folder + "a.mp4", RootNode = true });
            }))
            {
                Assert.True(p.WaitFor(() => p.Get<UserTreeView>("UserTv").Controls["PanelButton"].Controls.Count == 1));
                Assert.Equal(30, p.Get<UserTrackBar>("UserSilderSound").CurrentValue);
                Assert.Equal("音量(静音)", p.Get<ToolTip>("TtpVideo").GetToolTip(p.Get<PictureBox>("btnSound")));
                // the third extra button has its own name, which picks its images
                Assert.Equal("btnAddPic3", p.Get<PictureBox>("btnAddPic3").Name);
                Assert.Empty(p.Boxes);
            }
        }

        [Fact]
        public void VideoArgumentIsAddedAndPlays()
        {
            string video = Video(Temp(), "a.mp4");
            using (var p = new ProgramHarness(null, video))
            {
                Assert.True(p.WaitFor(() => Runs(p)), Time(p));
                Assert.Equal(3, Vlc(p).State());
                Assert.Equal(video, VideXml.GetMediaByNow(p.Folder).Path);
                Assert.NotNull(Node(p, 1));
                Assert.Empty(p.Boxes);
            }
        }

        // 添加文件、添加文件夹(视频文件成为子条目),双击条目播放
        [Fact]
        public void AddFileAndFolderThenDoubleClickPlays()
        {
            string dir = Temp(), lessons = dir + "lessons/";
            string a = Video(dir, "a.mp4"), b = Video(lessons, "b.mp4");
            File.WriteAllText(lessons + "notes.txt", "");
            // Mono's file dialog opens in the folder it last used (~/.mono/mwf_config), which may be gone
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(null, new object[] { "FileDialog", "LastFolder", dir });
            using (var p = new ProgramHarness())
            {
                string pick = a;
                p.OnDialog = f => Accept(f, pick);
                Menu(p, "btnAdd_Click", p.Get<PictureBox>("btnAdd"), "添加文件...");
                pick = lessons.TrimEnd('/');
                Menu(p, "btnAdd_Click", p.Get<PictureBox>("btnAdd"), "添加文件夹...");
                var list = VideXml.GetVideoList(p.Folder);
                Assert.Equal(new[] { "a.mp4", "lessons", "b.mp4" }, list.ConvertAll(v => v.Name));
                Assert.True(list[1].ChildNode && list[2].ParentID == 2);

                Node(p, 3).PerformClick();
                Node(p, 3).PerformClick();
                Assert.True(p.WaitFor(() => Runs(p)));
                Assert.Equal(lessons + "b.mp4", VideXml.GetMediaByNow(p.Folder).Path);
                Assert.Empty(p.Boxes);
            }
        }

        // 播放/暂停(按钮、空格、单击画面)、拖动和方向键定位、速率、音量和静音、全屏、最大化、隐藏列表、上下一集、停止
        [Fact]
        public void PlaybackControls()
        {
            string dir = Temp(), a = Video(dir, "a.mp4", 20), b = Video(dir, "b.mp4");
            using (var p = new ProgramHarness(f => Add(f, a, b), a))
            {
                var vlc = Vlc(p);
                Assert.True(p.WaitFor(() => vlc.State() == 3));
                p.Call("btnPlay_Click", null, EventArgs.Empty);
                Assert.True(p.WaitFor(() => vlc.State() == 4));
                Key(p, Keys.Space);
                Assert.True(p.WaitFor(() => vlc.State() == 3));
                p.Call("PanelLeft_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 9, 9, 0));
                Assert.True(p.WaitFor(() => vlc.State() == 4));
                p.Call("btnPlay_Click", null, EventArgs.Empty);
                Assert.True(p.WaitFor(() => vlc.State() == 3));

                var slider = p.Get<UserTrackBar>("UserSilderPlay");
                Assert.True(slider.Visible);
                // five seconds more would pass the end: Right must not go back to the start
                slider.CurrentValue = 17;
                p.Call("UserSilderPlay_Slider", slider, null);
                Assert.True(p.WaitFor(() => vlc.GetPlayTime() >= 17));
                Key(p, Keys.Right);
                Assert.False(p.WaitFor(() => vlc.GetPlayTime() < 10, 1500));
                slider.CurrentValue = 10;
                p.Call("UserSilderPlay_Slider", slider, null);
                Assert.True(p.WaitFor(() => vlc.GetPlayTime() >= 10 && vlc.GetPlayTime() < 12));
                Key(p, Keys.Right);
                Assert.True(p.WaitFor(() => vlc.GetPlayTime() >= 15));
                Key(p, Keys.Left);
                Assert.True(p.WaitFor(() => vlc.GetPlayTime() < 13));

                p.Call("lbForward_Click", null, EventArgs.Empty);
                Assert.Equal("1.1X", p.Get<Label>("lbForwardText").Text);
                p.Call("lbBackward_Click", null, EventArgs.Empty);
                p.Call("lbBackward_Click", null, EventArgs.Empty);
                Assert.Equal(0.9f, vlc.GetPlayRate(), 3);
                Assert.True(p.Get<Label>("lbBackwardText").Visible && !p.Get<Label>("lbForwardText").Visible);
                p.Call("lbWardText_Click", p.Get<Label>("lbBackwardText"), EventArgs.Empty);
                Assert.Equal(1f, vlc.GetPlayRate());

                var sound = p.Get<UserTrackBar>("UserSilderSound");
                sound.CurrentValue = 70;
                p.Call("UserSilderSound_Slider", sound, null);
                Assert.Equal(70, SysXml.AudioSize(p.Folder));
                p.Call("btnSound_Click", null, EventArgs.Empty);
                Assert.False(SysXml.Mute(p.Folder));
                Assert.Equal("音量(静音)", p.Get<ToolTip>("TtpVideo").GetToolTip(p.Get<PictureBox>("btnSound")));
                p.Call("btnSound_Click", null, EventArgs.Empty);
                Assert.True(SysXml.Mute(p.Folder));

                Func<int> full = () => p.Get<int>("full");
                p.Call("btnFull_Click", null, EventArgs.Empty);
                Assert.True(full() == 2 && !p.Get<Panel>("panelRight").Visible);
                Key(p, Keys.Return);
                Assert.True(full() == 1 && p.Get<Panel>("panelRight").Visible);
                Key(p, Keys.Return);
                Key(p, Keys.Escape);
                Assert.Equal(1, full());
                p.Call("MainFrm_DoubleClick", null, EventArgs.Empty);
                Assert.Equal(2, full());
                p.Call("MainFrm_DoubleClick", null, EventArgs.Empty);
                Assert.Equal(1, full());

                p.Call("btnMax_Click", null, EventArgs.Empty);
                Assert.Equal(Screen.PrimaryScreen.Bounds.Width, p.Main.Width);
                p.Call("btnMax_Click", null, EventArgs.Empty);
                Assert.Equal(842, p.Main.Width);
                p.Call("btnHide_Click", null, EventArgs.Empty);
                Assert.True(!p.Get<Panel>("panelRight").Visible && p.Get<UserPanel>("PanelLeft").Width == 836);
                p.Call("btnHide_Click", null, EventArgs.Empty);
                Assert.True(p.Get<Panel>("panelRight").Visible && p.Get<UserPanel>("PanelLeft").Width == 599);

                p.Call("btnNext_Click", null, EventArgs.Empty);
                Assert.Equal(b, VideXml.GetMediaByNow(p.Folder).Path);
                Assert.True(p.WaitFor(() => Runs(p)));
                p.Call("btnBack_Click", null, EventArgs.Empty);
                Assert.Equal(a, VideXml.GetMediaByNow(p.Folder).Path);
                Assert.True(p.WaitFor(() => Time(p).EndsWith("/00:20")));
                p.Call("btnStop_Click", null, EventArgs.Empty);
                Assert.True(p.WaitFor(() => vlc.State() == 5 || vlc.State() == 0));
                Assert.False(p.Get<Label>("lblVideoTime").Visible);
                Assert.Empty(p.Boxes);
            }
        }

        // 播放列表菜单和播放模式(顺序播放:放完接下一条;单个循环:放完重放本条)
        [Fact]
        public void PlaylistMenusAndPlayModes()
        {
            string dir = Temp(), a = Video(dir, "a.mp4"), b = Video(dir, "b.mp4");
            File.Copy(b, dir + "c.mp4");
            using (var p = new ProgramHarness(f => Add(f, a, dir + "gone.mp4", b, dir + "c.mp4")))
            {
                var tv = p.Get<UserTreeView>("UserTv");
                Assert.True(p.WaitFor(() => Node(p, 4) != null));
                Menu(p, "btnDelete_Click", p.Get<PictureBox>("btnDelete"), "删除无效条目");
                RightClick(p, 4);
                Click(tv.ContextMenuStrip.Items, "删除选中条目");
                Assert.Equal(new[] { a, b }, VideXml.GetVideoList(p.Folder).ConvertAll(v => v.Path));
                Assert.True(Node(p, 2) == null && Node(p, 4) == null);

                RightClick(p, 1);
                Click(tv.ContextMenuStrip.Items, "继续播放");
                Assert.True(p.WaitFor(() => Runs(p)));
                Menu(p, "btnMode_Click", p.Get<PictureBox>("btnMode"), "单个循环");
                Assert.Equal(5, SysXml.Pattern(p.Folder));
                Menu(p, "btnMode_Click", p.Get<PictureBox>("btnMode"), "顺序播放");
                Assert.True(p.WaitFor(() => VideXml.GetMediaByNow(p.Folder).Path == b && Runs(p)));
                Menu(p, "btnMode_Click", p.Get<PictureBox>("btnMode"), "单个循环");
                Assert.True(p.WaitFor(() => Time(p) == "00:03/00:03"));
                Assert.True(p.WaitFor(() => Runs(p)));
                Assert.Equal(b, VideXml.GetMediaByNow(p.Folder).Path);

                // a press on a row's delete mark removes it; the same press's click follows
                Button row = Node(p, 1);
                typeof(UserTreeView).GetMethod("Button_MouseDown", All).Invoke(tv, new object[] { row, new MouseEventArgs(MouseButtons.Left, 1, 205, 9, 0) });
                typeof(UserTreeView).GetMethod("Button_Click", All).Invoke(tv, new object[] { row, EventArgs.Empty });
                Assert.Equal(new[] { b }, VideXml.GetVideoList(p.Folder).ConvertAll(v => v.Path));
                Assert.Null(Node(p, 1));

                RightClick(p, 3); // the left press disposed of the last menu
                Click(tv.ContextMenuStrip.Items, "清空播放列表");
                Assert.Empty(VideXml.GetVideoList(p.Folder));
                Assert.Null(Node(p, 1));
                Assert.Empty(p.Boxes);
            }
        }

        // F2 或菜单打开设置,显示已存的值;保存存下输出、字幕目录和线路
        [Fact]
        public void SettingsShowAndSaveRendererSubtitlesAndLine()
        {
            string subs = Temp();
            using (var p = new ProgramHarness(f => { SysXml.SetVout(f, SysXml.GetVout(3)); SysXml.SetText(f, subs); }))
            {
                SystemFrm s = null;
                p.OnDialog = f => { s = f as SystemFrm; return true; };
                Key(p, Keys.F2);
                Assert.True(p.WaitFor(() => s != null));
                Assert.Equal(3, ProgramHarness.Part<ComboBox>(s, "cboOutput").SelectedIndex);
                Assert.Equal(subs, ProgramHarness.Part<TextBox>(s, "txtBrowse").Text);
                Assert.True(ProgramHarness.Part<RadioButton>(s, "radHttp1").Checked);
                ProgramHarness.Part<ComboBox>(s, "cboOutput").SelectedIndex = 0;
                ProgramHarness.Part<TextBox>(s, "txtBrowse").Text = "/srt";
                ProgramHarness.Part<RadioButton>(s, "radHttp2").Checked = true;
                var before = Vlc(p);
                ProgramHarness.Click(s, "btnSave_Click");
                Assert.Equal("--vout=any", SysXml.Vout(p.Folder));
                Assert.Equal("/srt", SysXml.Text(p.Folder));
                Assert.Equal("3", SysXml.socketType(p.Folder));
                Assert.NotSame(before, Vlc(p));
                Assert.True(p.WaitFor(() => !s.Visible));

                s = null;
                Menu(p, "btnIco_Click", p.Get<PictureBox>("btnIco"), "播放器设置(F2)");
                Assert.True(p.WaitFor(() => s != null));
                Assert.True(ProgramHarness.Part<RadioButton>(s, "radHttp2").Checked);
                s.Close();
                Assert.Empty(p.Boxes);
            }
        }

        // 拖入非 .jc 文件被拒;.jc 文件仍受授权保护
        [Fact]
        public void DroppedFileNotJcIsRefusedAndJcStaysLocked()
        {
            string dir = Temp();
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "lesson.jc", "course jc");
            using (var p = new ProgramHarness())
            {
                Drop(p, Video(dir, "a.mp4"));
                Assert.True(p.WaitForBox("添加的文件不是JC格式，请添加JC格式文件！"));
                Drop(p, dir + "lesson.jc");
                Assert.True(p.WaitForBox("您未登陆，请登陆后再试！"));
                File.WriteAllText(p.Folder + "data/code.db", "");
                Drop(p, dir + "lesson.jc");
                Assert.True(p.WaitForBox("您可能没有该视频的播放权限，或者视频文件不完整，建议您登陆试试！"));
                Assert.False(p.Get<bool>("load"));
                // too short to hold its key: reported, and the next file may open
                File.WriteAllText(dir + "short.jc", "short");
                Drop(p, dir + "short.jc");
                Assert.True(p.WaitForBox("播放视频异常"));
                Assert.False(p.Get<bool>("load"));
                Assert.NotEqual(3, Vlc(p).State());
                Assert.False(File.Exists(p.Folder + "plugins/sodb/libaccess_smb.dll"));
                Assert.Equal(4, p.Boxes.Count);
            }
        }

        [Fact]
        public void AboutShowsVersion()
        {
            using (var p = new ProgramHarness())
            {
                string shown = null;
                p.OnDialog = f => { if (!(f is SysAboutFrm)) return false; shown = ProgramHarness.Part<Label>(f, "lblVersion").Text; f.Close(); return true; };
                Menu(p, "btnIco_Click", p.Get<PictureBox>("btnIco"), "关于...");
                Assert.Equal("版本：" + setup.Config.Version(), shown);
            }
        }

        static string Temp()
        {
            return Path.Combine(Path.GetTempPath(), "qv" + Guid.NewGuid().ToString("N")) + "/";
        }

        /// <summary>A short test video made with ffmpeg.</summary>
        static string Video(string dir, string name, int seconds = 3)
        {
            Directory.CreateDirectory(dir);
            string s = seconds.ToString();
            Process.Start("ffmpeg", "-loglevel error -y -f lavfi -i testsrc=duration=" + s + ":size=160x120:rate=10 -f lavfi -i sine=duration="
                + s + " -shortest " + dir + name).WaitForExit();
            return dir + name;
        }

        static void Add(string folder, params string[] videos)
        {
            foreach (string v in videos) VideXml.Insert(folder, new Video { Name = Path.GetFileName(v), Path = v, RootNode = true });
        }

        static void Key(ProgramHarness p, Keys key)
        {
            typeof(MainFrm).GetMethod("ProcessCmdKey", All).Invoke(p.Main, new object[] { new Message(), key });
        }

        static void Drop(ProgramHarness p, string file)
        {
            var data = new DataObject(DataFormats.FileDrop, new[] { file });
            p.Call("mainPanel_DragDrop", null, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
        }

        /// <summary>A right click on a playlist entry: selects it and builds the list's menu.</summary>
        static void RightClick(ProgramHarness p, int id)
        {
            typeof(UserTreeView).GetMethod("Button_MouseDown", All).Invoke(p.Get<UserTreeView>("UserTv"),
                new object[] { Node(p, id), new MouseEventArgs(MouseButtons.Right, 1, 9, 9, 0) });
        }

        static vlcHelper Vlc(ProgramHarness p) { return p.Get<vlcHelper>("vlc_api"); }

        static string Time(ProgramHarness p) { return p.Get<Label>("lblVideoTime").Text; }

        /// <summary>The time label runs for a 3-second video.</summary>
        static bool Runs(ProgramHarness p) { return Time(p) == "00:01/00:03" || Time(p) == "00:02/00:03"; }

        static Button Node(ProgramHarness p, int id)
        {
            return (Button)p.Get<UserTreeView>("UserTv").Controls["PanelButton"].Controls["button" + id];
        }

        /// <summary>Opens a menu of the main window (the newest of Mono's tool strips) and clicks its item.</summary>
        static void Menu(ProgramHarness p, string handler, object sender, string item)
        {
            p.Call(handler, sender, EventArgs.Empty);
            var strips = (System.Collections.IList)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            for (int i = strips.Count - 1; i >= 0; i--)
                if (strips[i] is WeakReference w && w.Target is ToolStrip t && Click(t.Items, item)) return;
            throw new ArgumentException(item);
        }

        static bool Click(ToolStripItemCollection items, string text)
        {
            foreach (ToolStripItem i in items)
            {
                if (i.Text.Trim() == text) { i.PerformClick(); return true; }
                if (i is ToolStripMenuItem m && Click(m.DropDownItems, text)) return true;
            }
            return false;
        }

        /// <summary>Fills Mono's open-file or folder dialog with a path and accepts it.</summary>
        static bool Accept(Form f, string path)
        {
            if (f.GetType().GetField("owner", All).GetValue(f) is FolderBrowserDialog d) d.SelectedPath = path;
            foreach (Control c in f.Controls)
                if (c.GetType() == typeof(ComboBox) && !c.Text.Contains("(*.")) c.Text = path; // the file name, not the filter
            foreach (Control c in f.Controls)
                if (c is Button && (c.Text == "Open" || c.Text == "OK")) ((Button)c).PerformClick();
            return true;
        }
    }
}
