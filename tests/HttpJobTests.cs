using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Common;
using CYDARA;
using DBUtil;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program's HTTP-mode jobs (the default line) against the course server stand-in.
    /// </summary>
    public class HttpJobTests
    {
        const string Pics = "plugins/media_library/pic.db";

        /// <summary>A start with this account remembered for auto sign-in.</summary>
        static Action<string> Remembered(string account, string password)
        {
            return folder => UserXml.Insert(folder, new DBUtil.User(account, password, true, false));
        }

        static Control Right(ProgramHarness p, string name)
        {
            return p.Get<Panel>("panelRight").Controls[name];
        }

        static bool SignedIn(ProgramHarness p)
        {
            return p.Get<DBUtil.User>("user").State == 1;
        }

        /// <summary>
        /// Opens 登录 and answers the sign-in dialogs in turn, one step (account, password, auto) per
        /// tick while one shows; returns the tip each step saw and the dialogs seen.
        /// </summary>
        static List<string> SignIn(ProgramHarness p, List<Form> dialogs, params string[][] steps)
        {
            List<string> tips = new List<string>();
            Queue<string[]> todo = new Queue<string[]>(steps);
            p.OnDialog = f =>
            {
                if (!(f is LoginNet) || todo.Count == 0) return false;
                if (!dialogs.Contains(f)) dialogs.Add(f);
                string[] step = todo.Dequeue();
                tips.Add(ProgramHarness.Part<Label>(f, "lbltip").Text);
                ProgramHarness.Part<TextBox>(f, "txtaccount").Text = step[0];
                ProgramHarness.Part<TextBox>(f, "txtpassword").Text = step[1];
                ProgramHarness.Part<CheckBox>(f, "chkAuto").Checked = step[2] == "auto";
                ProgramHarness.Click(f, "btnSave_Click");
                return true;
            };
            p.Call("Login_Click", null, EventArgs.Empty);
            Assert.True(p.WaitFor(() => SignedIn(p)), "not signed in");
            return tips;
        }

        [Fact]
        public void SignInRefusesEmptyAccountShowsServerMessageThenGreets()
        {
            using (new StandIn())
            using (var p = new ProgramHarness())
            {
                List<Form> dialogs = new List<Form>();
                List<string> tips = SignIn(p, dialogs,
                    new[] { "", "x", "" }, new[] { "student", "wrong", "" }, new[] { "student", "student123", "" });
                // the empty account stays in the first dialog; the wrong password comes back in a second one
                Assert.Equal(new[] { "", "请输入账号和密码！", "用户名或密码错误" }, tips);
                Assert.Equal(2, dialogs.Count);
                Assert.True(p.WaitFor(() => Right(p, "lblQuit") != null));
                Assert.Equal("您好，张三", Right(p, "lblName").Text);
                Assert.Equal("正式学员", Right(p, "lblTitle").Text);
                Assert.Equal("退出", Right(p, "lblQuit").Text);
                Assert.Null(Right(p, "lblRenew"));
                Assert.False(p.Get<Label>("lblLogin").Visible);
            }
        }

        [Fact]
        public void AutoSignInChosenSignsInAtTheNextStart()
        {
            string userDb;
            using (new StandIn())
            {
                using (var p = new ProgramHarness())
                {
                    SignIn(p, new List<Form>(), new[] { "student", "student123", "auto" });
                    userDb = p.Folder + "data/user.db";
                }
                using (var p = new ProgramHarness(f => { Directory.CreateDirectory(f + "data"); File.Copy(userDb, f + "data/user.db"); }))
                {
                    Assert.True(p.WaitFor(() => Right(p, "lblQuit") != null), "no sign-in by itself");
                    Assert.Equal("您好，张三", Right(p, "lblName").Text);
                }
            }
        }

        [Fact]
        public void SignOutRemovesLabelsAndAutoSignIn()
        {
            using (new StandIn())
            using (var p = new ProgramHarness(Remembered("trial", "trial123")))
            {
                // grade 0 gets 订购 and 激活
                Assert.True(p.WaitFor(() => Right(p, "lblActivaTing") != null));
                Assert.Equal("订购", Right(p, "lblRenew").Text);
                p.Call("Quit_Click", Right(p, "lblQuit"), EventArgs.Empty);
                foreach (string name in new[] { "lblName", "lblTitle", "lblQuit", "lblRenew", "lblActivaTing" })
                    Assert.Null(Right(p, name));
                Assert.True(p.Get<Label>("lblLogin").Visible);
                Assert.Equal("请登录", p.Get<Label>("lblLogin").Text);
                Assert.False(UserXml.GetUser(p.Folder).Auto);
            }
        }

        [Fact]
        public void PicturesFetchedAtStartOpenAndStep()
        {
            string pics;
            using (new StandIn())
            {
                using (var p = new ProgramHarness())
                {
                    Assert.True(p.WaitFor(() => File.Exists(p.Folder + Pics)), "no picture list");
                    Assert.True(p.Get<PictureBox>("btnOpenPictureBox").Visible);
                    p.Call("btnOpenPictureBox_Click", null, EventArgs.Empty);
                    Assert.NotNull(p.Get<PictureBox>("btnMsgBox").Image);
                    Assert.Equal(0, p.Get<PicXML>("currentPicture").ID);
                    p.Call("btnNextbox_Click", null, EventArgs.Empty);
                    Assert.Equal(1, p.Get<PicXML>("currentPicture").ID);
                    // the last picture has no next
                    Assert.False(p.Get<PictureBox>("btnNext").Visible);
                    p.Call("btnLastBox_Click", null, EventArgs.Empty);
                    Assert.Equal(0, p.Get<PicXML>("currentPicture").ID);
                    Assert.False(p.Get<PictureBox>("btnLastBox").Visible);
                    pics = p.Folder + Pics;
                }
                // the next start shows the first picture of the stored list at once
                using (var p = new ProgramHarness(f => { Directory.CreateDirectory(f + "plugins/media_library"); File.Copy(pics, f + Pics); }))
                {
                    Assert.NotNull(p.Get<PictureBox>("btnMsgBox").Image);
                    Assert.True(p.Get<PictureBox>("btnNext").Visible);
                }
            }
            // no stored list (no server): opening the pictures puts the logo and the open button back
            using (var p = new ProgramHarness())
            {
                p.Call("btnOpenPictureBox_Click", null, EventArgs.Empty);
                Assert.Null(p.Get<PicXML>("currentPicture"));
                Assert.True(p.Get<PictureBox>("btnOpenPictureBox").Visible);
            }
        }

        [Fact]
        public void ProtectedFileAsksForCodeAndShowsRefusal()
        {
            using (new StandIn())
            using (var p = new ProgramHarness(Remembered("student", "student123")))
            {
                Assert.True(p.WaitFor(() => SignedIn(p)));
                // FileMd5 takes a file whose last two bytes are "jc" as protected
                string jc = p.Folder + "lesson.jc";
                File.WriteAllText(jc, "not a course file, it ends in jc");
                p.Call("Mstart", jc);
                Assert.True(p.WaitForBox("授权服务不可用：这是替身服务器，不发放授权码"));
                Assert.False(File.Exists(p.Folder + "plugins/sodb/libaccess_smb.dll"));
                Assert.NotEqual(3, p.Get<vlcHelper>("vlc_api").State());
            }
        }

        [Fact]
        public void BatchLicenceRefusedIsReportedInTheDialog()
        {
            using (new StandIn())
            using (var p = new ProgramHarness(Remembered("student", "student123")))
            {
                Assert.True(p.WaitFor(() => SignedIn(p)));
                p.Call("SysPerm_Click", null, EventArgs.Empty);
                Form perm = null;
                foreach (Form f in Application.OpenForms) if (f is SysPermNet) perm = f;
                ProgramHarness.Click(perm, "btnSave_Click");
                // the list request has ended, then the 90 one-second steps of the bar go by quickly
                FieldInfo done = typeof(SysPermNet).GetField("number", BindingFlags.NonPublic | BindingFlags.Static);
                Assert.True(p.WaitFor(() => (int)done.GetValue(null) == 1));
                ProgramHarness.Part<Timer>(perm, "timer").Interval = 10;
                Label msg = ProgramHarness.Part<Label>(perm, "lblmsg");
                Assert.True(p.WaitFor(() => msg.Visible));
                Assert.Equal("批量授权失败，请重新下载！", msg.Text);
                Assert.False(File.Exists(p.Folder + "data/code.db"));
                // 确定 is back to download again, and the new try runs its own steps
                Assert.True(ProgramHarness.Part<PictureBox>(perm, "btnSave").Visible);
                ProgramHarness.Click(perm, "btnSave_Click");
                Assert.False(msg.Visible);
                Assert.True(p.WaitFor(() => msg.Visible));
                Assert.Equal("批量授权失败，请重新下载！", msg.Text);
            }
        }

        [Fact]
        public void StoppingAVideoSendsItsViewingRecord()
        {
            using (var s = new StandIn())
            using (var p = new ProgramHarness(Remembered("student", "student123")))
            {
                string video = p.Folder + "a.mp4";
                Process.Start("ffmpeg", "-loglevel error -f lavfi -i testsrc=duration=5:size=160x120:rate=10 -f lavfi -i sine=duration=5 -shortest " + video).WaitForExit();
                p.Call("Mstart", video);
                Assert.True(p.WaitFor(() => p.Get<vlcHelper>("vlc_api").State() == 3), "not playing");
                p.Call("btnStop_Click", null, EventArgs.Empty);
                Assert.True(p.WaitFor(() => s.Received("play-records.txt").Contains("<name>student</name>")));
            }
        }
    }
}
