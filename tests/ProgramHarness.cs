using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CYDARA;
using Xunit;

// The program keeps its folder in the static Program.path: one window at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs the program's main window in this process on a fresh folder laid out as the program's
    /// own (its images, as the build links them). Message boxes are closed as they open and their
    /// texts kept; other dialogs go to OnDialog.
    /// </summary>
    public sealed class ProgramHarness : IDisposable
    {
        static readonly string Built = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../005_CYDARA/bin/Debug/net48/"));
        const BindingFlags All = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        public readonly string Folder;
        public MainFrm Main;
        public readonly List<string> Boxes = new List<string>();
        public Func<Form, bool> OnDialog;
        readonly System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer { Interval = 100 };

        public ProgramHarness(Action<string> prepare = null, string args = null)
        {
            Folder = Path.Combine(Path.GetTempPath(), "qr" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(Folder);
            Process.Start("sh", "-c \"cp -a '" + Built + "'image* '" + Folder + "'\"").WaitForExit();
            Program.path = Folder;
            if (prepare != null) prepare(Folder);
            watcher.Tick += Watch;
            watcher.Start();
            Main = args == null ? new MainFrm() : new MainFrm(args);
            Main.Show();
            Assert.True(WaitFor(() => Get<object>("user") != null), "the main window did not load");
        }

        void Watch(object sender, EventArgs e)
        {
            foreach (Form f in ToList())
            {
                if (f == Main || !f.Visible) continue;
                if (f.GetType().Name == "MessageBoxForm")
                {
                    Boxes.Add((string)f.GetType().GetField("msgbox_text", All).GetValue(f));
                    f.Close();
                }
                else if (OnDialog != null && OnDialog(f)) { }
            }
        }

        static List<Form> ToList()
        {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms) forms.Add(f);
            return forms;
        }

        /// <summary>Runs the message loop until the condition holds (false after the time-out).</summary>
        public bool WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.ElapsedMilliseconds > milliseconds) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public bool WaitForBox(string text, int milliseconds = 15000)
        {
            return WaitFor(() => Boxes.Contains(text), milliseconds);
        }

        public T Get<T>(string field)
        {
            return (T)typeof(MainFrm).GetField(field, All).GetValue(Main);
        }

        public object Call(string method, params object[] args)
        {
            return typeof(MainFrm).GetMethod(method, All).Invoke(Main, args);
        }

        /// <summary>A control of a dialog, by its field name.</summary>
        public static T Part<T>(Form form, string field)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, All | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(form);
            }
            throw new ArgumentException(field);
        }

        /// <summary>Clicks a dialog's picture button through its Click handler.</summary>
        public static void Click(Form form, string handler)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(handler, All | BindingFlags.DeclaredOnly);
                if (m != null) { m.Invoke(form, new object[] { form, EventArgs.Empty }); return; }
            }
            throw new ArgumentException(handler);
        }

        public void Dispose()
        {
            watcher.Stop();
            // dialogs a test left open would reach the next test's OnDialog
            foreach (Form f in ToList()) if (f != Main) f.Close();
            Main.Close();
            Main.Dispose();
            Application.DoEvents();
        }
    }
}

namespace Tests
{
    /// <summary>
    /// The course server stand-in (stubs/CourseServer), started on a copy of its data folder.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/CourseServer/"));

        public readonly string Data = Path.Combine(Path.GetTempPath(), "cs" + Guid.NewGuid().ToString("N")) + "/";
        readonly Process process;

        public StandIn()
        {
            Process.Start("cp", "-r '" + Root + "data/.' '" + Data + "'").WaitForExit();
            ProcessStartInfo info = new ProcessStartInfo("mono", "'" + Root + "bin/Debug/net48/CourseServer.exe' '" + Data + "'");
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            process = Process.Start(info);
            process.StandardInput.Close();
            // it names the UDP side last, once both sides listen
            while (!process.StandardOutput.ReadLine().StartsWith("UDP")) { }
            new Thread(() => process.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
        }

        /// <summary>What the stand-in stored under received/ ("" while nothing came).</summary>
        public string Received(string name)
        {
            string path = Data + "received/" + name;
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
