/*
 * xUnit tests of the main window's tool buttons: merging files, removing repeated lines, the
 * replace and image screens, and turning workbooks into CSV. The constructor starts one main
 * window for each test, and Dispose first disposes every other open form, so screens a button
 * opened do not carry into later tests. Screen returns the single open form of a type, so a test
 * fails if its screen was not opened or was opened twice.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace oracle.Tests {
    // 更多功能: the tools menu of the main window and the screens it opens.
    public class ToolTests : IDisposable {
        readonly string dir = Ui.TempDir();
        readonly FrmMain main;

        public ToolTests() {
            main = Ui.Start(dir);
        }

        string Write(string name, params string[] lines) {
            string file = Path.Combine(dir, name);
            File.WriteAllLines(file, lines);
            return file;
        }

        string Result() {
            return Ui.Get<TextBox>(main, "txtResult").Text;
        }

        static T Screen<T>() where T : Form {
            return Application.OpenForms.OfType<T>().Single();
        }

        public void Dispose() {
            foreach (Form f in Application.OpenForms.OfType<Form>().Where(f => f != main).ToList()) f.Dispose();
            main.Dispose();
        }

        [Fact]
        public void Merge_AppendsTheTrimmedLinesOfTwoOrMoreFiles() {
            string a = Write("a.txt", " beijing ", "shanghai");
            string b = Write("b.txt", "\tguangzhou");
            string output = Path.Combine(dir, "all.txt");
            Ui.Answer(Ui.Box(), Ui.Files(a), Ui.Box(), Ui.Files(a, b), Ui.Files(output), Ui.Box(DialogResult.Yes), Ui.Box());
            Ui.Click(main, "btnTxtToOne");
            // The first click writes nothing; the second writes all.txt with a's lines and then
            // b's, each trimmed, and reports 3 lines.
            Assert.False(File.Exists(output));
            Ui.Click(main, "btnTxtToOne");
            Ui.AssertAnswered();
            Assert.Equal(new[] { "beijing", "shanghai", "guangzhou" }, File.ReadAllLines(output));
            Assert.Equal("共计合并：3条数据！", Ui.Messages.Last());
        }

        [Fact]
        public void Dedupe_WritesTheFileWithoutRepeatedLinesBesideIt() {
            string file = Write("dup.txt", "beijing", " beijing", "shanghai", "beijing", "guangzhou");
            // A temporary file that an interrupted run left, then a second run on the same file.
            Write("dup_(去重复).txt", "stale");
            string output = Path.Combine(dir, "dup_[3条].txt");
            for (int run = 0; run < 2; run++) {
                Ui.Answer(Ui.Box(), Ui.Files(file), Ui.Box(DialogResult.Yes), Ui.Box());
                Ui.Click(main, "btnDataRepeat");
                Ui.AssertAnswered();
                Assert.Equal(new[] { "beijing", "shanghai", "guangzhou" }, File.ReadAllLines(output));
                Assert.Contains("文件路径：" + output + "【当前数量:3，去重数量：2】", Result());
                // Only the source and the output may remain, so the stale temporary file is gone
                // and the second run leaves no extra copy.
                Assert.Equal(new[] { "dup.txt", "dup_[3条].txt" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
            }
            // A file without extension, in the encoding chosen in the box (no byte order mark).
            string utf16 = Path.Combine(dir, "utf16");
            File.WriteAllLines(utf16, new[] { "beijing", "beijing", "shanghai" }, new UnicodeEncoding(false, false));
            Ui.Get<ComboBox>(main, "cboxCode").SelectedIndex = 2;
            Ui.Answer(Ui.Box(), Ui.Files(utf16), Ui.Box(DialogResult.Yes), Ui.Box());
            Ui.Click(main, "btnDataRepeat");
            Ui.AssertAnswered();
            // The output takes the kept count as "_[2条]" with no extension after it.
            Assert.Equal(new[] { "beijing", "shanghai" }, File.ReadAllLines(Path.Combine(dir, "utf16_[2条]")));
        }

        [Fact]
        public void Replace_WritesReplacedCopiesBesideTheSources() {
            string a = Write("a.txt", "beijing zhangsan", "shanghai lisi", "beijing beijing");
            string b = Write("b.csv", "1,beijing");
            Ui.Click(main, "btnTxtReplace");
            FrmReplace screen = Screen<FrmReplace>();
            Ui.Get<TextBox>(screen, "txtNew").Text = "北京";
            Ui.Answer(Ui.Box());
            // With the find box empty, the screen shows the refusal and writes nothing, so dir
            // still holds only a.txt and b.csv.
            Ui.Click(screen, "btnReplace");
            Assert.Equal("请输入要查找的文字！", Ui.Messages.Last());
            Assert.Equal(2, Directory.GetFiles(dir).Length);
            Ui.Get<TextBox>(screen, "txtFind").Text = "beijing";
            Ui.Answer(Ui.Files(a, b), Ui.Box());
            Ui.Click(screen, "btnReplace");
            Ui.AssertAnswered();
            // Both words of "beijing beijing" are replaced, and the source a.txt keeps its text.
            Assert.Equal(new[] { "北京 zhangsan", "shanghai lisi", "北京 北京" }, File.ReadAllLines(Path.Combine(dir, "a_(替换).txt")));
            Assert.Equal(new[] { "1,北京" }, File.ReadAllLines(Path.Combine(dir, "b_(替换).csv")));
            Assert.Equal("beijing beijing", File.ReadAllLines(a)[2]);
            Assert.Contains(Path.Combine(dir, "a_(替换).txt") + "【替换行数：2】", Ui.Get<TextBox>(screen, "txtLog").Text);
            Assert.Equal("完成替换！", Ui.Messages.Last());
        }

        [Fact]
        public void Image_ShowsAndSavesTheDecodedPicture() {
            byte[] png;
            // A 3 by 2 PNG made in memory gives Base64 whose decoded size can be checked.
            using (Bitmap bmp = new Bitmap(3, 2))
            using (MemoryStream ms = new MemoryStream()) {
                bmp.Save(ms, ImageFormat.Png);
                png = ms.ToArray();
            }
            Ui.Click(main, "btnImage");
            FrmImage screen = Screen<FrmImage>();
            PictureBox picture = Ui.Get<PictureBox>(screen, "picImage");
            Ui.Get<TextBox>(screen, "txtBase64").Text = Convert.ToBase64String(png);
            Ui.Click(screen, "btnConvert");
            Assert.Equal(new Size(3, 2), picture.Image.Size);
            string saved = Path.Combine(dir, "saved.png");
            Ui.Answer(Ui.Files(saved), Ui.Box());
            Ui.Click(screen, "btnSave");
            // Save writes the decoded bytes unchanged, so the file equals the original PNG byte
            // for byte.
            Assert.Equal(png, File.ReadAllBytes(saved));
            Image shown = picture.Image;
            // Empty text, text that is not Base64 and valid Base64 that is no picture must each
            // show the error and keep the earlier picture.
            foreach (string bad in new[] { "", "不是Base64", Convert.ToBase64String(new byte[] { 1, 2, 3 }) }) {
                Ui.Get<TextBox>(screen, "txtBase64").Text = bad;
                Ui.Answer(Ui.Box());
                Ui.Click(screen, "btnConvert");
                Assert.Equal("不是有效的Base64图片数据！", Ui.Messages.Last());
                Assert.Same(shown, picture.Image);
            }
            Ui.AssertAnswered();
        }

        [Fact]
        public void XlsToText_WritesACsvBesideEachWorkbook() {
            string books = Directory.CreateDirectory(Path.Combine(dir, "Books")).FullName;
            // The Books folder holds a two-sheet workbook, a .txt that shares its base name and a
            // .xls that is not a workbook.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "two-sheets.xls"), Path.Combine(books, "book.xls"));
            Write("Books/book.txt", "old");
            Write("Books/broken.xls", "no workbook");
            // The count of completion messages must reach the run number, since the log keeps the
            // messages of earlier runs.
            for (int run = 1; run <= 2; run++) {
                Ui.Answer(Ui.Folder(books));
                Ui.Click(main, "btnXlsToTxt");
                Ui.Wait(() => Regex.Matches(Result(), "全部导出完成！").Count == run);
            }
            // An empty cell gives an empty field, as in "lisi,".
            Assert.Equal(new[] { "name,age", "zhangsan,30", "lisi,", "beijing,shanghai" }, File.ReadAllLines(Path.Combine(books, "book.csv")));
            // book.txt, written before the runs, must no longer exist after them.
            Assert.False(File.Exists(Path.Combine(books, "book.txt")));
            Assert.False(File.Exists(Path.Combine(books, "broken.csv")));
            string log = Result();
            Assert.Contains("book.xls...成功导出", log);
            // Over the two runs book.xls is exported once and skipped once, while broken.xls logs
            // an error on both runs and gets no CSV.
            Assert.Contains("book.xls...跳过", log);
            Assert.Equal(2, Regex.Matches(log, "broken.xls...发生错误").Count);
        }
    }
}
