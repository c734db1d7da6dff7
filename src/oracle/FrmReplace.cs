/*
 * Copies each chosen file line by line into a sibling file with every occurrence of the find text
 * replaced, then logs the output path, the number of lines that held the text and the file's place
 * in the batch.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace oracle {
    public partial class FrmReplace : Form {
        public FrmReplace() {
            InitializeComponent();
        }

        //选择文件并批量替换
        private void btnReplace_Click(object sender, EventArgs e) {
            string find = txtFind.Text;
            // An empty find text is refused before any dialog opens, since String.Replace throws
            // on an empty old value.
            if (find == "") {
                MessageBox.Show("请输入要查找的文字！", "阿明提示");
                return;
            }
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = true;
            if (dlg.ShowDialog() != DialogResult.OK) return;
            for (int i = 0; i < dlg.FileNames.Length; i++) {
                FileInfo fi = new FileInfo(dlg.FileNames[i]);
                // The result is written beside the source as "name_(替换).ext"; the source stays as it was.
                string newFileName = Path.Combine(fi.DirectoryName, Path.GetFileNameWithoutExtension(fi.Name) + "_(替换)" + fi.Extension);
                long total = 0;
                StreamWriter sw = new StreamWriter(newFileName, false, Encoding.Default);
                foreach (string line in File.ReadLines(fi.FullName)) {
                    // Counts lines, not occurrences: a line "beijing beijing" adds one, so a file
                    // with that line and "beijing zhangsan" reports 2.
                    if (line.Contains(find)) total++;
                    sw.WriteLine(line.Replace(find, txtNew.Text));
                }
                sw.Close();
                txtLog.AppendText("输出文件：" + newFileName + "【替换行数：" + total + "】..." + (i + 1) + "/" + dlg.FileNames.Length + "\r\n");
                Application.DoEvents();
            }
            MessageBox.Show("完成替换！", "阿明提示");
        }
    }
}
