using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace oracle.Tests {
    // Drives the program's windows from the test thread: private fields and handlers by
    // reflection, Mono's dialogs and message boxes (Forms in Application.OpenForms) answered
    // from a timer that ticks inside their modal loops.
    static class Ui {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static readonly List<string> Messages = new List<string>();
        static readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        static readonly HashSet<Form> answered = new HashSet<Form>();
        static System.Windows.Forms.Timer timer;

        static Ui() {
            // xunit's test domain has no separator at the end of its base folder, unlike the
            // program's own, and the program appends its folder names to it directly (Mono's
            // domain setup is set here).
            AppDomain domain = AppDomain.CurrentDomain;
            PropertyInfo setup = typeof(AppDomain).GetProperty("SetupInformationNoCopy", All);
            if (!domain.BaseDirectory.EndsWith("/")) ((AppDomainSetup)setup.GetValue(domain)).ApplicationBase = domain.BaseDirectory + "/";
        }

        static FieldInfo Field(object o, string name) {
            for (Type t = o.GetType(); ; t = t.BaseType) {
                FieldInfo f = t.GetField(name, All);
                if (f != null) return f;
            }
        }

        public static T Get<T>(object o, string name) {
            return (T)Field(o, name).GetValue(o);
        }

        public static void Click(object form, string control) {
            object c = Get<object>(form, control);
            if (c is Button) ((Button)c).PerformClick();
            else ((ToolStripItem)c).PerformClick();
        }

        public static void Wait(Func<bool> done, int seconds = 30) {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done()) {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Application.DoEvents();
        }

        public static string TempDir() {
            string dir = Path.Combine(Path.GetTempPath(), "oracle-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        //The program's main window, shown as Program shows it, after its startup scan of dir.
        public static FrmMain Start(string dir) {
            Environment.CurrentDirectory = dir;
            Messages.Clear();
            FrmMain main = new FrmMain();
            main.Show();
            Wait(() => Get<bool>(main, "IsLoaded"));
            return main;
        }

        //Waits for the search, load and timer threads of the main window.
        public static void Idle(FrmMain main) {
            foreach (string name in new[] { "thSearch", "thOpen", "thTimer" }) {
                Thread th = Get<Thread>(main, name);
                if (th != null) Wait(() => !th.IsAlive);
            }
        }

        public static void Answer(params Action<Form>[] list) {
            foreach (Action<Form> a in list) answers.Enqueue(a);
            if (timer != null) return;
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate {
                foreach (Form f in Application.OpenForms) {
                    if (!f.Modal || !f.Visible || answered.Contains(f)) continue;
                    answered.Add(f);
                    // A dialog that the test did not expect is cancelled, so that no test hangs.
                    if (answers.Count == 0) f.DialogResult = DialogResult.Cancel;
                    else answers.Dequeue()(f);
                    return;
                }
            };
            timer.Start();
        }

        public static void AssertAnswered() {
            Assert.Empty(answers);
        }

        //A message box: its text is kept in Messages and it closes with the result.
        public static Action<Form> Box(DialogResult result = DialogResult.OK) {
            return f => {
                Messages.Add(Get<string>(f, "msgbox_text"));
                f.DialogResult = result;
            };
        }

        //An open or save dialog: the names are typed into its file name box, then Open/Save.
        public static Action<Form> Files(params string[] paths) {
            return f => {
                FileDialog dlg = Get<FileDialog>(f, "owner");
                ComboBox name = Get<ComboBox>(dlg, "fileNameComboBox");
                name.Text = paths.Length == 1 ? paths[0] : "\"" + string.Join("\" \"", paths) + "\"";
                Get<Button>(dlg, "openSaveButton").PerformClick();
            };
        }

        //A folder browser: the folder is selected in its tree, then OK.
        public static Action<Form> Folder(string path) {
            return f => {
                FolderBrowserDialog dlg = Get<FolderBrowserDialog>(f, "owner");
                dlg.SelectedPath = path;
                Get<Button>(dlg, "okButton").PerformClick();
            };
        }
    }
}
