/*
 * xUnit tests of the main window's search; each writes data.txt into its own dir before the window
 * starts, so that file is what gets searched. Search types the keyword, clicks btnSearch and
 * returns the whole result box, and Hits keeps the lines before the first line starting with
 * "-----": the matched lines plus any notice about loaded variables. They check space and bar
 * keywords, first-word and find-one modes, starting at a percent of each file, export, variables
 * in braces and the guards before loading or with a blank keyword.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace oracle.Tests {
    // 检索: btnSearch_Click → StartSearch → CheckKeyword → SearchFound → SearchFinish, over the
    // files that the startup scan finds in the current folder.
    public class SearchTests : IDisposable {
        readonly string dir = Ui.TempDir();
        FrmMain main;

        void Start(params string[] lines) {
            File.WriteAllLines(Path.Combine(dir, "data.txt"), lines);
            main = Ui.Start(dir);
        }

        void Check(string box, bool value = true) {
            Ui.Get<CheckBox>(main, box).Checked = value;
        }

        string Search(string keyword) {
            Ui.Get<TextBox>(main, "txtKeyword").Text = keyword;
            Ui.Click(main, "btnSearch");
            Ui.Idle(main);
            return Ui.Get<TextBox>(main, "txtResult").Text;
        }

        static string[] Hits(string text) {
            return text.Split(new[] { "\r\n" }, StringSplitOptions.None).TakeWhile(l => !l.StartsWith("-----")).ToArray();
        }

        public void Dispose() {
            if (main != null) main.Dispose();
        }

        [Fact]
        public void Search_ShowsMatchingLinesOfAFileUnder100Bytes() {
            Start("beijing zhangsan", "shanghai lisi");
            string text = Search("beijing");
            Assert.Equal(new[] { "beijing zhangsan" }, Hits(text));
            Assert.Contains("查询结果：1条", text);
            ToolStripProgressBar pbar = Ui.Get<ToolStripProgressBar>(main, "pbar");
            // A full progress bar shows the search ran to the end of the file.
            Assert.Equal(pbar.Maximum, pbar.Value);
            // The search has closed the file (Mono keeps share modes within the process).
            File.Open(Path.Combine(dir, "data.txt"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
        }

        [Fact]
        public void SpaceIsAndBarIsOr() {
            Start("beijing zhangsan", "beijing lisi", "shanghai lisi", "guangzhou wangwu");
            // Words joined by a space must all appear and "|" separates alternatives: "beijing
            // lisi" matches only the second line and "wangwu" only the fourth.
            string text = Search("beijing lisi|wangwu");
            Assert.Equal(new[] { "beijing lisi", "guangzhou wangwu" }, Hits(text));
            Assert.Contains("查询结果：2条", text);
        }

        [Fact]
        public void FirstWordMatchesAtLineStartOnly() {
            // Only the first line qualifies: the second has beijing after another word, and the
            // other two lack zhangsan.
            Start("beijing zhangsan", "old beijing zhangsan", "bei", "beijing lisi");
            Check("cboxFirstWord");
            Assert.Equal(new[] { "beijing zhangsan" }, Hits(Search("beijing zhangsan")));
        }

        [Fact]
        public void FindOneKeepsTheFirstHitOfEachOrGroup() {
            Start("beijing 1", "shanghai 1", "beijing 2", "shanghai 2");
            Check("chkFindOne");
            // With find-one on, beijing and shanghai each keep just their first line, so "beijing
            // 2" and "shanghai 2" are dropped.
            Assert.Equal(new[] { "beijing 1", "shanghai 1" }, Hits(Search("beijing|shanghai")));
        }

        [Fact]
        public void FileSeekStartsAtThePercentOfEachFile() {
            string[] lines = Enumerable.Range(0, 10).Select(i => "line" + i).ToArray();
            File.WriteAllLines(Path.Combine(dir, "more.txt"), lines);
            // Two files of ten lines: at 50% each skips line0 to line4 and tags its first line
            // read with the percent, so line5 appears tagged twice and 5 + 5 lines are hit.
            Start(lines);
            Check("chkFileSeek");
            Ui.Get<NumericUpDown>(main, "numUp").Value = 50;
            string[] hits = Hits(Search("line"));
            Assert.Equal(10, hits.Length);
            Assert.Equal(2, hits.Count(h => h == "[文件定位：50.00000%]line5"));
            Assert.DoesNotContain(hits, h => h.EndsWith("line4"));
        }

        [Fact]
        public void ExportWritesTheHitsToTheExportFolder() {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "！导出的数据", "zhangsan.txt");
            string date = Path.Combine(Path.GetDirectoryName(file), "2020_01.txt");
            // Earlier runs may have left these files beside the test binaries, so they are removed
            // first; each is named after the keyword searched.
            File.Delete(file);
            File.Delete(date);
            Start("beijing zhangsan", "shanghai lisi", "guangzhou zhangsan 2020/01");
            Check("cboxOutputTxt");
            Assert.Contains("导出数据：", Search("zhangsan"));
            Assert.Equal(new[] { "beijing zhangsan", "guangzhou zhangsan 2020/01" }, File.ReadAllLines(file));
            // '/' cannot stand in a file name here, as '|' cannot on Windows.
            Search("2020/01");
            Assert.Equal(new[] { "guangzhou zhangsan 2020/01" }, File.ReadAllLines(date));
        }

        [Fact]
        public void VariableMatchesAnyOfItsValuesInBothModes() {
            string var = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "var");
            Directory.CreateDirectory(var);
            // The var folder beside the binaries holds city.txt; with param north the variable
            // covers beijing and shanghai, 2 of its 3 rows.
            File.WriteAllLines(Path.Combine(var, "city.txt"), new[] { "1,beijing,north", "2,guangzhou,south", "3,shanghai,north" });
            Start("beijing zhangsan", "guangzhou zhangsan", "shanghai lisi", "old shanghai zhangsan", "shanghai zhangsan");
            string text = Search("{city:north} zhangsan");
            Assert.Contains("关键词中的变量【city】有2记录加载...", text);
            // Skip(1) drops the loading notice; guangzhou zhangsan and shanghai lisi fail, while
            // "old shanghai zhangsan" matches because the value may stand anywhere in the line.
            Assert.Equal(new[] { "beijing zhangsan", "old shanghai zhangsan", "shanghai zhangsan" }, Hits(text).Skip(1));
            Ui.Click(main, "btnClear");
            Check("cboxFirstWord");
            // With first-word on, "old shanghai zhangsan" drops out, since the variable's value
            // must now start the line.
            Assert.Equal(new[] { "beijing zhangsan", "shanghai zhangsan" }, Hits(Search("{city:north} zhangsan")));
            // Without a param every value counts.
            Ui.Click(main, "btnClear");
            Assert.Equal(new[] { "关键词中的变量【city】有3记录加载...", "shanghai lisi" }, Hits(Search("{city} lisi")));
        }

        [Fact]
        public void HitsShowOnceWithLiveOutputOnOrOff() {
            Start("beijing zhangsan", "shanghai lisi");
            // With live output off and then on, beijing zhangsan must be listed exactly once each
            // time.
            Check("cboxResultVisual", false);
            Assert.Equal(new[] { "beijing zhangsan" }, Hits(Search("beijing")));
            Ui.Click(main, "btnClear");
            Check("cboxResultVisual");
            Assert.Equal(new[] { "beijing zhangsan" }, Hits(Search("beijing")));
        }

        [Fact]
        public void NothingIsSearchedBeforeLoadingOrWithoutKeyword() {
            File.WriteAllLines(Path.Combine(dir, "data.txt"), new[] { "beijing" });
            // The window is built and shown directly, so search is clicked before IsLoaded turns
            // true and must answer that the data is not yet loaded.
            Environment.CurrentDirectory = dir;
            main = new FrmMain();
            main.Show();
            Ui.Answer(Ui.Box());
            Ui.Click(main, "btnSearch");
            Ui.AssertAnswered();
            Assert.Equal("数据尚未加载完成!", Ui.Messages.Last());
            Ui.Wait(() => Ui.Get<bool>(main, "IsLoaded"));
            // A keyword of spaces is refused after loading: thSearch stays null, so no search
            // thread was started.
            Search("  ");
            Assert.Null(Ui.Get<Thread>(main, "thSearch"));
        }
    }
}
