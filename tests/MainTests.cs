/*
 * xUnit tests that drive the main window through its controls and private fields; xUnit builds a
 * new instance for each test, so every test has its own dir and window. They cover what the window
 * shows and finds on start, choosing files or a folder with optional line counting or loading into
 * memory, stopping a long search, clearing the results and the sample text in the keyword box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace oracle.Tests {
    // The main window's start, loading, stop, clear and keyword box.
    public class MainTests : IDisposable {
        readonly string dir = Ui.TempDir();
        FrmMain main;

        /// <summary>
        /// Creates any subfolders in the name first, as for "sub/more/x.csv", then returns the full
        /// path of the written file.
        /// </summary>
        string Write(string name, params string[] lines) {
            string file = Path.Combine(dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, lines);
            return file;
        }

        string Result() {
            return Ui.Get<TextBox>(main, "txtResult").Text;
        }

        public void Dispose() {
            Ui.Idle(main);
            main.Dispose();
        }

        [Fact]
        public void Start_ShowsHelpAndFindsTheDataInTheCurrentFolder() {
            // The export folder sits beside the test binaries, not in dir; deleting it first lets
            // the test see that starting the window creates it again.
            string export = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "！导出的数据");
            if (Directory.Exists(export)) Directory.Delete(export, true);
            string data = Write("data.txt", "beijing zhangsan");
            // The .log file must not count as data, so only data.txt is expected in dataFiles.
            Write("notes.log", "beijing");
            using (FrmMain unshown = new FrmMain()) {
                // Xvfb has no window manager to maximize a shown window: the state asked for is checked.
                Assert.Equal(FormWindowState.Maximized, unshown.WindowState);
            }
            main = Ui.Start(dir);
            // The help text in txtResult must equal the form's resource string, and the icon
            // resource must load as an Icon.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmMain));
            Assert.Contains("选择数据", Result());
            Assert.Equal(resources.GetString("txtResult.Text"), Result());
            Assert.IsType<System.Drawing.Icon>(resources.GetObject("$this.Icon"));
            Assert.Equal(0, Ui.Get<ComboBox>(main, "cboxCode").SelectedIndex);
            Assert.True(Directory.Exists(export));
            Assert.Equal(new[] { data }, Ui.Get<List<string>>(main, "dataFiles"));
        }

        [Fact]
        public void ChooseData_CountsTheLinesOfEachFile() {
            string a = Write("a.txt", "beijing", "shanghai");
            string b = Write("b.csv", "1", "2", "3");
            main = Ui.Start(dir);
            // With line counting on, a gives 2 lines and b gives 3, 5 in all, and the status bar
            // shows the same total.
            Ui.Get<CheckBox>(main, "cboxRecodcount").Checked = true;
            // Choosing the same two files a second time must give the same counts, so nothing from
            // the first pass may be carried into the totals.
            for (int i = 0; i < 2; i++) {
                Ui.Answer(Ui.Files(a, b));
                Ui.Click(main, "btnOpen");
                Ui.Idle(main);
                Assert.Contains("已经选择2个文件！", Result());
                Assert.Contains("数据文件：" + a + ",【2】条", Result());
                Assert.Contains("数据文件：" + b + ",【3】条", Result());
                Assert.Contains("文件数量：2个\r\n数据总量：5条", Result());
                Assert.Equal("5条", Ui.Get<ToolStripStatusLabel>(main, "labStatus").Text);
            }
        }

        [Fact]
        public void ChooseData_IntoMemory_SearchesFromThere() {
            string a = Write("a.txt", "beijing zhangsan", "shanghai lisi");
            main = Ui.Start(dir);
            Ui.Get<CheckBox>(main, "chkMemery").Checked = true;
            Ui.Answer(Ui.Files(a));
            Ui.Click(main, "btnOpen");
            Ui.Idle(main);
            Assert.Contains("正在加载到内存中", Result());
            // Deleting the file before searching proves the hit comes from the lines held in
            // memory, not from disk.
            File.Delete(a);
            Ui.Get<TextBox>(main, "txtKeyword").Text = "shanghai";
            Ui.Click(main, "btnSearch");
            Ui.Idle(main);
            Assert.StartsWith("shanghai lisi\r\n", Result());
            Assert.Contains("查询结果：1条", Result());
            // A folder chosen next replaces the lines held in memory.
            Write("next/b.txt", "guangzhou wangwu");
            Ui.Answer(Ui.Folder(Path.Combine(dir, "next")));
            Ui.Click(main, "btnOpenFolder");
            Ui.Idle(main);
            Ui.Click(main, "btnSearch");
            Ui.Idle(main);
            Assert.Contains("查询结果：0条", Result());
        }

        [Fact]
        public void ChooseFolder_FindsDataFilesInSubfolders() {
            main = Ui.Start(dir);
            string[] found = {
                Write("top.txt", "1"), Write("sub/deep.sql", "2"), Write("sub/more/x.csv", "3")
            };
            // The .log file and the file under the export folder must be left out, so 3 of the 5
            // written files are expected.
            Write("sub/skip.log", "4");
            Write("！导出的数据/old.txt", "5");
            Ui.Answer(Ui.Folder(dir));
            Ui.Click(main, "btnOpenFolder");
            Ui.Idle(main);
            Ui.AssertAnswered();
            Assert.Equal(found.OrderBy(f => f), Ui.Get<List<string>>(main, "dataFiles").OrderBy(f => f));
            Assert.StartsWith("已经选择3个文件！", Result());
        }

        [Fact]
        public void Stop_EndsARunningSearch() {
            string big = Path.Combine(dir, "big.txt");
            using (StreamWriter sw = new StreamWriter(big)) {
                // A million lines, none holding the keyword, make the search long enough to be
                // stopped midway.
                for (int i = 0; i < 1000000; i++) sw.WriteLine("row " + i + " beijing zhangsan shanghai lisi guangzhou");
            }
            main = Ui.Start(dir);
            Ui.Get<TextBox>(main, "txtKeyword").Text = "nowhere";
            Ui.Click(main, "btnSearch");
            // fileSeek must pass zero before the stop and stay below the file length after it,
            // with no result count shown, so the search was cut short.
            Ui.Wait(() => Ui.Get<long>(main, "fileSeek") > 0);
            Ui.Click(main, "btnStop");
            Ui.Idle(main);
            Assert.True(Ui.Get<long>(main, "fileSeek") < new FileInfo(big).Length);
            Assert.DoesNotContain("查询结果", Result());
        }

        [Fact]
        public void Clear_EmptiesTheResultBox() {
            main = Ui.Start(dir);
            Ui.Click(main, "btnClear");
            Assert.Equal("", Result());
        }

        [Fact]
        public void KeywordBox_ClearsTheSampleOnceAndPastesOnDoubleClick() {
            main = Ui.Start(dir);
            TextBox box = Ui.Get<TextBox>(main, "txtKeyword");
            MethodInfo click = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
            MethodInfo doubleClick = typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.Equal("示例：北京 张三", box.Text);
            // OnClick and OnDoubleClick are protected on Control, so reflection raises the events
            // without a mouse.
            click.Invoke(box, new object[] { EventArgs.Empty });
            Assert.Equal("", box.Text);
            box.Text = "上海";
            // A second click must keep typed text; only the sample is cleared.
            click.Invoke(box, new object[] { EventArgs.Empty });
            Assert.Equal("上海", box.Text);
            Clipboard.SetText("广州 李四");
            doubleClick.Invoke(box, new object[] { EventArgs.Empty });
            Assert.Equal("广州 李四", box.Text);
        }
    }
}
