using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CYDARA;
using DBUtil;
using Service;
using Xunit;
using User = DBUtil.User;

namespace Tests
{
    /// <summary>
    /// The socket-mode jobs (connection line 0) against the course server stand-in, as users run them.
    /// </summary>
    public class SocketJobTests
    {
        const BindingFlags All = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>The program on socket line 0, in a folder an earlier start has laid out.</summary>
        static ProgramHarness Start(Action<string> prepare = null)
        {
            Console.SetIn(TextReader.Null); // SocketServer's constructor reads a line
            return new ProgramHarness(folder =>
            {
                SysXml.setSocketType(folder, "0");
                if (prepare != null) prepare(folder);
            });
        }

        static void Press(Control control)
        {
            typeof(Control).GetMethod("OnClick", All).Invoke(control, new object[] { EventArgs.Empty });
        }

        static Control Label(ProgramHarness p, string name)
        {
            return p.Get<Panel>("panelRight").Controls[name];
        }

        static bool Fill(Form f, string account, string password, bool auto)
        {
            if (f.Tag != null) return true;
            f.Tag = account;
            ProgramHarness.Part<TextBox>(f, "txtaccount").Text = account;
            ProgramHarness.Part<TextBox>(f, "txtpassword").Text = password;
            ProgramHarness.Part<CheckBox>(f, "chkMemory").Checked = auto;
            ProgramHarness.Part<CheckBox>(f, "chkAuto").Checked = auto;
            // 登录 as a message of its own, the way a click arrives; clicked inside the harness's
            // timer tick, Mono would hand the dialog's modal loop the sign-in answer before it ends
            f.BeginInvoke((MethodInvoker)(() => ProgramHarness.Click(f, "btnSave_Click")));
            return true;
        }

        static void SignIn(ProgramHarness p, string account, string password)
        {
            p.OnDialog = f => f is LoginFrm && Fill(f, account, password, false);
            Press(p.Get<Label>("lblLogin"));
            Assert.True(p.WaitFor(() => p.Get<User>("user").State == 1), "not signed in");
        }

        /// <summary>退出; done once the server's Offline answer has reset the user.</summary>
        static void SignOut(ProgramHarness p)
        {
            Press(Label(p, "lblQuit"));
            Assert.True(p.WaitFor(() => p.Get<User>("user").Account == null));
        }

        [Fact]
        public void StartSendsVersionAndWritesPictures()
        {
            using (var s = new StandIn())
            using (var p = Start())
            {
                string pic = p.Folder + "plugins/media_library/pic.db";
                Assert.True(p.WaitFor(() => File.Exists(pic) && File.Exists(p.Folder + "data/update.db")));
                Assert.Equal(File.ReadAllText(s.Data + "pictures.xml"), File.ReadAllText(pic));
            }
        }

        [Fact]
        public void WrongPasswordBringsRemarkThenAutoSignInAtNextStartGoesBySocket()
        {
            string remark = null, users;
            using (var s = new StandIn())
            {
                using (var p = Start())
                {
                    p.OnDialog = f =>
                    {
                        if (!(f is LoginFrm)) return false;
                        string tip = ProgramHarness.Part<Label>(f, "lbltip").Text;
                        if (tip != "") remark = tip;
                        return Fill(f, "student", remark == null ? "wrong" : "student123", true);
                    };
                    Press(p.Get<Label>("lblLogin"));
                    Assert.True(p.WaitFor(() => p.Get<User>("user").State == 1));
                    Assert.Equal("用户名或密码错误", remark);
                    Assert.Equal("您好，张三", Label(p, "lblName").Text);
                    Assert.False(p.Get<Label>("lblLogin").Visible);
                    users = p.Folder + "data/user.db";
                }
                using (var p = Start(folder => File.Copy(users, folder + "data/user.db")))
                {
                    Assert.True(p.WaitFor(() => Label(p, "lblName") != null));
                    // only a socket sign-in starts the heartbeat
                    Assert.NotNull(typeof(SocketServer).GetField("TimeHeartbeat", All).GetValue(p.Get<SocketServer>("socketServer")));
                }
            }
        }

        [Fact]
        public void SignOutAndClosingSendOffline()
        {
            using (var s = new StandIn())
            {
                var p = Start();
                SignIn(p, "student", "student123");
                SignOut(p);
                Assert.Equal("1\n", s.Received("offline.txt"));
                Assert.True(p.Get<Label>("lblLogin").Visible);
                SignIn(p, "student", "student123");
                p.Dispose();
                Assert.True(p.WaitFor(() => s.Received("offline.txt") == "1\n1\n"));
            }
        }

        [Fact]
        public void CommentAndMessageAreSentAndConfirmed()
        {
            using (var s = new StandIn())
            using (var p = Start())
            {
                SignIn(p, "student", "student123");
                p.OnDialog = f =>
                {
                    if (!(f is SysEvalFrm || f is SysWordFrm)) return false;
                    ProgramHarness.Part<TextBox>(f, "txtContent").Text = "好课";
                    ProgramHarness.Click(f, "btnSave_Click");
                    return true;
                };
                p.Call("SysEval_Click", null, null);
                Assert.True(p.WaitForBox("添加视频评论成功！"));
                Assert.Contains("好课", s.Received("comments.txt"));
                p.Call("SysWord_Click", null, null);
                Assert.True(p.WaitForBox("添加留言成功！"));
                Assert.Contains("好课", s.Received("messages.txt"));
            }
        }

        [Fact]
        public void ActivationAndBatchLicenceAreRefused()
        {
            using (var s = new StandIn())
            using (var p = Start())
            {
                SignIn(p, "trial", "trial123");
                p.OnDialog = f =>
                {
                    if (!(f is ActivaTingFrm)) return false;
                    ProgramHarness.Part<TextBox>(f, "txtcardNo").Text = "1001";
                    ProgramHarness.Part<TextBox>(f, "txtpassword").Text = "2002";
                    ProgramHarness.Click(f, "btnSave_Click");
                    return true;
                };
                Press(Label(p, "lblRenew")); // 订购
                Assert.True(p.WaitForBox("激活失败：这是替身服务器，不能激活"));

                SignOut(p);
                SignIn(p, "student", "student123");
                bool asked = false;
                p.OnDialog = f =>
                {
                    if (!(f is SysPermFrm) || asked) return false;
                    ProgramHarness.Click(f, "btnSave_Click"); // 确定
                    return asked = true;
                };
                p.Call("SysPerm_Click", null, null);
                SysPermFrm perm = p.Get<SysPermFrm>("sysPermFrm");
                Label done = ProgramHarness.Part<Label>(perm, "lblComplete");
                Assert.True(p.WaitFor(() => done.Visible && done.Text == "用户没此权限，或者再次批量授权试试！"));
                ProgramHarness.Click(perm, "btnSave_Click"); // 确定 after the refusal closes the form
                Assert.True(perm.IsDisposed);
            }
        }

        [Fact]
        public void ProtectedFileCodeIsRefusedOverSocket()
        {
            using (var s = new StandIn())
            using (var p = Start(folder => File.WriteAllText(folder + "lesson.jc", new string('x', 64) + "jc")))
            {
                SignIn(p, "student", "student123");
                p.Call("Mstart", p.Folder + "lesson.jc");
                Assert.True(p.WaitForBox("授权服务不可用：这是替身服务器，不发放授权码"));
            }
        }

        [Fact]
        public void NewsArriveAfterTheHeartbeats()
        {
            using (var s = new StandIn())
            using (var p = Start())
            {
                SignIn(p, "student", "student123");
                // two notices: the second opens five seconds after the first, and meanwhile the window runs
                File.WriteAllText(s.Data + "popnews.xml", File.ReadAllText(s.Data + "popnews.xml").Replace("</item>", "</item><item><title>二</title><news>二</news><newsurl/></item>"));
                var seen = new List<string>();
                var notices = new HashSet<Form>();
                int open = 0;
                string centred = null;
                p.OnDialog = f =>
                {
                    seen.Add(f.GetType().Name);
                    if (f is CYDARA.SocketFrm.PopNews && notices.Add(f) && notices.Count == 1)
                        foreach (Form o in Application.OpenForms) if (o is CYDARA.SocketFrm.PopNews) open++;
                    // notices stand in the lower right corner, not in the middle of the screen
                    if (f.Top < Screen.GetWorkingArea(f).Height / 2) centred = f.Name;
                    return false;
                };
                // the third heartbeat asks for the news; the timer's interval is a minute
                MethodInfo beat = typeof(SocketServer).GetMethod("OnHeartbeatEvent", All);
                for (int i = 0; i < 3; i++) beat.Invoke(p.Get<SocketServer>("socketServer"), new object[] { null, null });
                Assert.True(p.WaitFor(() => notices.Count == 2 && seen.Contains("NewsFrm"), 30000));
                Assert.Equal(1, open);
                Assert.Null(centred);
                Assert.Contains("您的留言已经收到", File.ReadAllText(p.Folder + "data/info.db"));
            }
        }

        [Fact]
        public void BackupLogIsUploadedAfterSignInAndRemoved()
        {
            string log = new string('L', 3000), local = null;
            using (var s = new StandIn())
            using (var p = Start(folder =>
            {
                Directory.CreateDirectory(folder + "upload/backup");
                File.WriteAllText(local = folder + "upload/backup/error.db", log);
            }))
            {
                SignIn(p, "student", "student123");
                Assert.True(p.WaitFor(() => s.Received("upload/error.db") == log && !File.Exists(local)));
            }
        }
    }
}
