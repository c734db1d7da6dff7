/*
 * Searches large text files line by line for keywords and shows or exports the matching lines,
 * with a tools menu for merging files, removing duplicate lines and converting .xls files. Files
 * come from a file dialog, a folder scan, or a scan of the working directory at start-up, and are
 * collected in dataFiles. FileRecode can start a background pass that counts lines and, if memory
 * allows, keeps them in ltData. btnSearch_Click turns the keyword text into OR groups of AND
 * terms, loads any {variables} from the var folder, and starts StartSearch on a worker thread.
 * StartSearch calls CheckKeyword for each line and hands hits to SearchFound, which uses Invoke to
 * reach the result box; SearchFinish runs last on the UI thread. A timer thread refreshes the
 * status labels once a second, and the UI thread and workers share the counters and flags below.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Data.OleDb;

namespace oracle {
    public partial class FrmMain : Form {

        //数据加载到内存中，不会：，自动检索，检索所有变量文件存到内存。
        private SortedList<string, List<string>> slKeyword = new SortedList<string, List<string>>();
        //定义内存大型数据队列[文件数量、总数据]
        private List<List<string>> ltData = new List<List<string>>();

        //检索所需变量
        private List<string> dataFiles;
        /// <summary>
        /// Hits kept for the end of a search. Lines are added only when export is on or live output
        /// is off.
        /// </summary>
        private List<string> resultList;
        /// <summary>
        /// Each entry is one OR group, and a line matches the group when it holds all of the
        /// group's AND terms.
        /// </summary>
        private List<string[]> keywordList;
        private string OutputPath;
        private string defaultKeyword;
        private Thread thOpen;
        private Thread thSearch;
        private Thread thTimer;
        private Encoding encode;
        /// <summary>
        /// Holds a line count while files load, the byte length of the file being searched, or a
        /// file count during xls conversion. TimerPbar and SearchFinish read whichever value was
        /// set last.
        /// </summary>
        private long totalFileSize;
        private long findCount;
        /// <summary>
        /// Before a search this is the numUp percentage. During a file search it becomes the
        /// estimated byte position in the current file.
        /// </summary>
        private long fileSeek;
        /// <summary>
        /// Position where reading began in the current file, so the speed counts only the bytes
        /// actually read after a seek.
        /// </summary>
        private long initSeek;
        private DateTime sTime;
        private TimeSpan eTime;
        private string AppPath;
        /// <summary>
        /// Searching is refused while this is false. It turns true after the start-up scan, at the
        /// end of a load pass, or at once when no load pass is needed.
        /// </summary>
        private bool IsLoaded = false;
        private bool IsRecordcount = true;
        private bool IsResultVisual = true;
        /// <summary>
        /// True only when the checkbox is on and the size check in FileRecode passes. StartSearch
        /// then reads ltData instead of the files.
        /// </summary>
        private bool IsLoadMemery = false;
        private bool IsFirstWord = false;
        private bool IsOutputTxt = false;
        private bool IsFindOne = false;
        private bool IsFileSeek = false;
        /// <summary>
        /// The first search clears the starting text that the designer loads from resources into
        /// the result box.
        /// </summary>
        private bool IsFirstRun = true;

        private delegate void ActionHandler();
        /// <summary>
        /// Worker threads pass these delegates to Invoke so that control updates run on the UI
        /// thread.
        /// </summary>
        private delegate void NewDataHandler(string data);
        private delegate void TimerHandler();

        public FrmMain() {
            InitializeComponent();
        }

        //软件加载完成后事件
        private void FrmMain_Load(object sender, EventArgs e) {
            //初始化控件自动伸缩属性
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            // Keeps the designer's sample text so that txtKeyword_Click can tell the placeholder
            // from a real keyword.
            defaultKeyword = txtKeyword.Text;
            //设置默认编码
            cboxCode.SelectedIndex = 0;
            //初始化应用程序路径
            AppPath = AppDomain.CurrentDomain.BaseDirectory;
            //创建导出目录
            OutputPath = AppPath + "！导出的数据\\";
            // Exports go to this folder under the application directory, and ScanFiles skips any
            // subfolder with the same name. The start-up scan runs on its own thread after this.
            if (!Directory.Exists(OutputPath)) Directory.CreateDirectory(OutputPath);
            //有线程自动寻找数据文件
            new Thread(thScanFile).Start();
        }

        //选择文件按钮事件
        private void btnOpen_Click(object sender, EventArgs e) {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = true;
            // Cancelling leaves the current file list and any loaded data unchanged.
            if (dlg.ShowDialog() != DialogResult.OK) return;
            //初始化文件列表
            totalFileSize = 0;
            // Lines loaded for earlier files are dropped so that a memory search covers only the
            // new selection.
            ltData.Clear();
            dataFiles = new List<string>();
            dataFiles.AddRange(dlg.FileNames);
            //读取记录总数设置开关
            IsRecordcount = cboxRecodcount.Checked;
            // The record-count flag is read from the checkbox just before the load decision so
            // that the current setting applies.
            FileRecode();
        }

        //选择文件后->->开始加载文件并验证内存是否满足需求
        private void FileRecode() {
            //获取指定百分比的内存
            long Memery = (long)(Helper.GetMemery() * 0.5);
            //计算总计文件大小
            long totalFileSize = 0;
            // The local total shadows the field and sums whole megabytes per file, stopping once
            // twice the sum exceeds half of Helper.GetMemery. Example with Memery 1500 and three
            // 300 MB files: 600 and 1200 pass, 1800 breaks, and memory loading stays off.
            foreach (string r in dataFiles) {
                FileInfo f = new FileInfo(r);
                //文件大小为相对兆
                totalFileSize += f.Length / 1024 / 1024;
                //判断文件大小是否满足。padx2
                if (totalFileSize * 2 > Memery) break;
            }
            //显示文件加载状态
            txtResult.Text = "已经选择" + dataFiles.Count + "个文件！\r\n";
            // Loading into memory needs both the checkbox and a completed size check. A loop that
            // broke early leaves the total over the limit.
            if (chkMemery.Checked && totalFileSize * 2 <= Memery) {//判断是否满足翻两倍的结果
                //开始加载数据到内存中
                IsLoadMemery = true;
                txtResult.AppendText("正在加载到内存中，请耐心等待...\r\n");
            }
            else {
                IsLoadMemery = false;//不加载到内存
            }
            //设置进度条
            pbar.Value = 0;
            pbar.Maximum = 100;
            // Stays false until thFileRecodeCount finishes, so a search cannot start on
            // half-loaded data.
            IsLoaded = false;
            //开始文件检索
            if (IsRecordcount || IsLoadMemery) {
                // Counting lines and loading them into memory happen in the same pass over the
                // files. With neither needed, no thread starts and searching is allowed at once.
                txtResult.AppendText("正在计算数据记录总量，请耐心等待...\r\n");
                thOpen = new Thread(thFileRecodeCount);
                thOpen.Priority = ThreadPriority.Highest;
                thOpen.Start();
                // Refreshes the status labels while the load thread runs.
                thTimer = new Thread(TimerPass);
                thTimer.Start();
            }
            else {
                IsLoaded = true;
            }
        }

        //自动切换版本的
        private void thScanFile() {
            // Waits two seconds after start-up before scanning.
            Thread.Sleep(2000);
            //当程序启动时，自动加载同级目录文件
            dataFiles = new List<string>();
            // Scans the process working directory and its subfolders, which can differ from the
            // application directory used for exports.
            ScanFiles(Environment.CurrentDirectory, ".txt.sql.csv");
            IsLoaded = true;
        }

        //自动检索选择的文件
        private void thFileRecodeCount() {
            // The field totalFileSize serves here as a running line count across all files and
            // starts from the 0 set by the caller.
            sTime = DateTime.Now;
            string r;
            long iSize;
            //加载到内存数据队列缓存中
            List<string> ltDataFile = new List<string>();
            // Lines from every file go into one list, and that list is added to ltData once after
            // the loop.
            foreach (string m in dataFiles) {
                //记录加载前文件总量
                iSize = totalFileSize;
                // An error in one file is reported and the loop goes on with the next file. Lines
                // already counted from that file stay in the total.
                try {
                    r = "数据文件：" + m;
                    this.Invoke(new NewDataHandler(thOpenProc), r);
                    // Files are decoded with the encoding chosen in cboxCode.
                    foreach (string line in File.ReadLines(m, encode)) {
                        if (IsLoadMemery) {
                            try {
                                ltDataFile.Add(line);
                            }
                            catch (StackOverflowException) {
                                //统计数目
                                ltData.Add(ltDataFile);
                                //初始化缓存列表
                                ltDataFile = new List<string>();
                                ltDataFile.Add(line);
                            }
                        }
                        //计录文件总量
                        totalFileSize++;
                    }
                    // Lines in this file alone. Example: a total of 1,000 before and 1,250 after
                    // gives 250.
                    iSize = totalFileSize - iSize;
                    r = ",【" + iSize + "】条\r\n";
                    this.Invoke(new NewDataHandler(thOpenProc), r);
                }
                catch (Exception ex) {
                    eTime = DateTime.Now - sTime;
                    r = "，加载出错，" + ex.Message + "\r\n";
                    this.Invoke(new NewDataHandler(thOpenProc), r);
                }
            }
            //统计数目
            ltData.Add(ltDataFile);
            Console.WriteLine("=========================\r\n" + Helper.GetMemery());
            //操作结束
            this.Invoke(new NewDataHandler(thOpenEnd), new object[] { null });
            // Invoke waits for thOpenEnd to finish, so the summary is written before searching is
            // enabled.
            IsLoaded = true;
        }

        private void thOpenProc(string data) {
            txtResult.AppendText(data);
        }

        /// <summary>
        /// Runs on the UI thread after loading. It stops the timer thread and resets the bar to the
        /// line count.
        /// </summary>
        private void thOpenEnd(string data) {
            try {
                if (thTimer != null) thTimer.Abort();
            }
            catch (Exception) {
            }
            pbar.Value = 0;
            pbar.Maximum = (int)totalFileSize;
            labStatus.Text = totalFileSize + "条";
            string r = "文件数量：" + dataFiles.Count + "个";
            if (IsRecordcount) r = r + "\r\n数据总量：" + totalFileSize + "条";
            txtResult.AppendText(r + "\r\n");
        }

        // 检索按钮事件
        private void btnSearch_Click(object sender, EventArgs e) {
            // Only the first search clears the box, and later searches append below earlier
            // results.
            if (IsFirstRun) {
                IsFirstRun = false;
                txtResult.Text = "";
            }
            //当数据加载完成后开始搜索
            if (IsLoaded == false) {
                MessageBox.Show("数据尚未加载完成!", "阿明提示");
                return;
            }
            //停止正在进展的线程
            try {
                // Earlier search, timer and load threads are stopped first, so a single search
                // updates the shared counters.
                if (thSearch != null) thSearch.Abort();
                if (thTimer != null) thTimer.Abort();
                if (thOpen != null) thOpen.Abort();
            }
            catch (Exception) {
            }
            //获取检索条件（变量正则化）
            string keyword = txtKeyword.Text.Trim();
            // An empty keyword returns here, after the running threads have already been stopped.
            if (keyword == "") return;
            //如果内存中没有这个变量就加载
            Regex r = new Regex(@"\{(.*?)\}");
            // Loaded variables stay in slKeyword for the life of the form, so a changed var file
            // is not read again once its key is cached.
            foreach (Match m in r.Matches(keyword)) {
                //判断字典值中是否有当前变量
                if (!slKeyword.ContainsKey("{" + m.Groups[1].Value + "}")) {
                    // A variable is written as {name:param}. Its values come from var\name.txt,
                    // taking the second comma field of every line that contains param; {name}
                    // without a param takes every line that has a second field.
                    string[] vs = m.Groups[1].Value.Split(':');
                    string varExt = AppPath + "\\var\\" + vs[0] + ".txt";
                    string varParam = vs.Length > 1 ? vs[1] : "";
                    // A missing variable file is only logged, and the term is then matched as
                    // literal text.
                    if (!File.Exists(varExt)) {//是否存在文件
                        Log("关键词中的变量【" + vs[0] + "】不存在！");
                        continue;
                    }
                    List<string> ll = new List<string>();
                    foreach (string str in File.ReadLines(varExt)) {
                        // An empty param matches every line, so {name} takes the second field of
                        // each line that has a comma.
                        if (str.Contains(varParam) && str.Contains(',')) ll.Add(str.Split(',')[1]);
                    }
                    // A variable with no values is not cached, so its file is read again at the
                    // next search and the term stays literal.
                    if (ll.Count > 0) {
                        Log("关键词中的变量【" + vs[0] + "】有" + ll.Count + "记录加载...");
                        //以带大括号的变量名为键存储
                        slKeyword.Add("{" + m.Groups[1].Value + "}", ll);
                    }
                }
            }
            //检索条件处理（关键词和或逻辑）
            keywordList = new List<string[]>();
            // Example: "北京 张三|上海" becomes two groups, ["北京","张三"] and ["上海"], and a line matches
            // when it holds both words of the first group or the word of the second.
            if (keyword.Contains('|')) {
                string[] keys = keyword.Split('|');//或逻辑
                foreach (string or in keys) {
                    string[] keyAnd;
                    // Repeated spaces give empty terms. Every line contains the empty string, so
                    // those terms always pass.
                    if (or.Contains(' '))
                        keyAnd = or.Split(' ');//多关键词检索必须空格间隔
                    else
                        keyAnd = new string[] { or };//表示单关键词检索
                    keywordList.Add(keyAnd);
                }
            }
            else {//且逻辑
                string[] keyAnd;
                if (keyword.Contains(' '))
                    keyAnd = keyword.Split(' ');//多关键词检索必须空格间隔
                else
                    keyAnd = new string[] { keyword };//表示单关键词检索
                keywordList.Add(keyAnd);
            }
            //设置默认检索参数
            fileSeek = (long)numUp.Value;
            // These are reset per search. The numUp value is taken again here, whatever
            // numUp_ValueChanged stored earlier.
            findCount = 0;
            pbar.Value = 0;
            pbar.Maximum = 100;
            resultList = new List<string>();
            //启动线程开始搜索
            thSearch = new Thread(StartSearch);
            // The timer thread stops on its own once the search thread ends.
            thTimer = new Thread(TimerPass);
            thSearch.Priority = ThreadPriority.Highest;
            thSearch.Start();
            thTimer.Start();
        }

        #region 自动检索数据

        //开始进入检索
        private void StartSearch() {
            // Runs on the search thread. sTime is also the base for the timer's speed and elapsed
            // time.
            sTime = DateTime.Now;//设置线程启动时间
            if (IsLoadMemery) {//如果加载到内存中
                // Memory mode passes 0 as both position and length, because no file offset exists
                // for these lines.
                foreach (List<string> dataList in ltData) {
                    foreach (string data in dataList) {
                        CheckKeyword(data, 0, 0);
                    }
                }
            }
            else {
                // Saved because fileSeek is overwritten with a byte position for each file. Each
                // file then starts from the same percentage.
                long seekPercent = fileSeek;
                foreach (string r in dataFiles) {
                    FileInfo f = new FileInfo(r);
                    FileStream fileStream = File.OpenRead(r);
                    totalFileSize = f.Length;
                    //根据文件定位处理读取流
                    if (IsFileSeek) {
                        // seekPercent holds the percentage from numUp (0 to 100), and this turns it
                        // into a byte offset in each file. For example, a 1,000,000-byte file at
                        // 25 gives 250,000.
                        fileSeek = (long)(f.Length * seekPercent / 100f);
                        fileStream.Seek(fileSeek, SeekOrigin.Begin);
                    }
                    else fileSeek = 0;
                    // Without the seek option this is 0 and the whole file is read.
                    initSeek = fileSeek;
                    //实例化流读取对象
                    StreamReader sr = new StreamReader(fileStream, encode);
                    string line;
                    do {
                        // After a seek into the middle of a file, the first line read may start
                        // partway through a record.
                        line = sr.ReadLine();
                        if (line != null) {
                            CheckKeyword(line, fileSeek, f.Length);
                            // Advances by the line's byte length in the chosen encoding, then by
                            // one more for the line break. The extra step also runs once after the
                            // last line.
                            fileSeek += encode.GetBytes(line).Length;
                        }
                        fileSeek++;
                    } while (line != null);
                    sr.Close();
                }
            }
            // Invoke runs SearchFinish on the UI thread. An aborted search never reaches this
            // call, so its results are not exported.
            this.Invoke(new TimerHandler(SearchFinish), null);
        }

        //检索关键词并处理
        private void CheckKeyword(string r, long seek, long length) {
            // Tests one line against every OR group and reports the line once for each group that
            // matches.
            bool res;//检索结果
            if (IsFirstWord) {
                for (int i = 0; i < keywordList.Count; i++) {
                    res = true;
                    string[] words = keywordList[i];
                    for (int j = 0; j < words.Length; j++) {
                        // A variable term matches a line that holds one of its values, the first
                        // term at the very start of the line.
                        if (slKeyword.ContainsKey(words[j])) {
                            if (!CheckVariable(r, words[j], j == 0)) {
                                res = false;
                                break;
                            }
                            continue;
                        }
                        // In first-letter mode every term must be no longer than the line. The
                        // first term must equal the line's opening characters, and later terms may
                        // appear anywhere in the line.
                        if (r.Length >= words[j].Length) {//分段处理
                            if (j == 0) {
                                for (int k = 0; k < words[j].Length; k++) {
                                    if (r[k] != words[j][k]) {
                                        res = false;
                                        break;
                                    }
                                }
                            }
                            else {
                                if (res) if (!r.Contains(words[j])) {
                                        res = false;
                                        break;
                                    }
                            }
                        }
                        else {
                            res = false;
                            break;
                        }
                    }
                    if (res) {
                        SearchFound(r, seek, length);
                        if (IsFindOne) {
                            // With find-one on, a group is removed after its first hit, so each
                            // group reports at most one line per search.
                            keywordList.RemoveAt(i);
                            i--;
                            // Once every group has been found this returns at once, but
                            // StartSearch still reads to the end of the data.
                            if (keywordList.Count == 0) return;
                        }
                    }
                }
            }
            else {//全文检索
                for (int i = 0; i < keywordList.Count; i++) {
                    res = true;
                    string[] words = keywordList[i];
                    foreach (string w in words) {
                        // Full-text mode: each term, whether a variable or literal text, may
                        // appear anywhere in the line.
                        if (slKeyword.ContainsKey(w) ? !CheckVariable(r, w, false) : !r.Contains(w)) {
                            res = false;
                            break;
                        }
                    }
                    if (res) {
                        SearchFound(r, seek, length);
                        if (IsFindOne) {
                            keywordList.RemoveAt(i);
                            i--;
                            if (keywordList.Count == 0) return;
                        }
                    }
                }
            }
        }

        //变量关键词：行中含有变量的任一取值即匹配
        private bool CheckVariable(string r, string w, bool first) {
            // Ordinal StartsWith is used for the first term in first-letter mode, and Contains
            // everywhere else. Any single value is enough.
            foreach (string v in slKeyword[w]) {
                if (first ? r.StartsWith(v, StringComparison.Ordinal) : r.Contains(v)) return true;
            }
            return false;
        }

        //找到记录后，进行结果处理
        private void SearchFound(string r, long seek, long length) {
            // Runs on the search thread. findCount is read by the timer to show the number of
            // hits.
            findCount++;
            if (IsFileSeek) {
                // Example: a hit at byte 250,000 of a 1,000,000-byte file is prefixed with
                // 25.00000%.
                float ff = (float)seek / length * 100;
                r = "[文件定位：" + ff.ToString("00.00000") + "%]" + r;
            }
            if (IsResultVisual) {
                // Invoke blocks until the line is written, so live output slows the search down.
                this.Invoke(new NewDataHandler(newData), r);
            }
            // With export on and live output off, hits go only to the file and never to the box.
            if (IsOutputTxt || !IsResultVisual) resultList.Add(r);
        }

        //完成记录检索动作
        private void SearchFinish() {
            // Runs on the UI thread once the search thread has read all its data.
            eTime = DateTime.Now - sTime;
            string r;
            if (IsOutputTxt) {
                // The export file is named after the keyword text, each character that a file name
                // cannot hold (such as '|' on Windows) turned into '_', so a keyword with the same
                // text overwrites the earlier file.
                string fileName = OutputPath + string.Join("_", txtKeyword.Text.Split(Path.GetInvalidFileNameChars())) + ".txt";
                // Written with StreamWriter's default UTF-8, whatever the source encoding.
                StreamWriter sw = new StreamWriter(fileName);
                foreach (string str in resultList) {
                    sw.WriteLine(str);
                }
                sw.Close();
                r = string.Format("查询结果：{0}条\r\n所耗时间：{1}秒\r\n导出数据：{2}\r\n\r\n", findCount, eTime.TotalSeconds, fileName);
            }
            else {
                // Without export, results collected with live output off are written to the box
                // only now.
                foreach (string str in resultList) {
                    txtResult.AppendText(str + "\r\n");
                }
                r = string.Format("查询结果：{0}条\r\n所耗时间：{1}秒\r\n\r\n", findCount, eTime.TotalSeconds);
            }
            txtResult.AppendText("---------------------------------------------\r\n" + r);
            pbar.Value = pbar.Maximum;
            // Shows the position and length for the last file searched only.
            labStatus.Text = fileSeek + "/" + totalFileSize;
            //滚动到底部
            txtResult.SelectionStart = txtResult.Text.Length;
        }

        //定时器事件
        private void TimerPass() {
            // Runs on its own thread. It refreshes once a second while the search or load thread
            // is alive, then once more at the end.
            if (thSearch != null) {
                while (thSearch.IsAlive) {
                    this.Invoke(new TimerHandler(TimerPbar), null);
                    Thread.Sleep(1000);
                }
            }
            if (thOpen != null) {
                while (thOpen.IsAlive) {
                    this.Invoke(new TimerHandler(TimerPbar), null);
                    Thread.Sleep(1000);
                }
            }
            // The last refresh shows the final counts after the worker has ended.
            this.Invoke(new TimerHandler(TimerPbar), null);
        }

        //加载新结果
        private void newData(string data) {
            txtResult.AppendText(data + "\r\n");
        }

        //定时器计算检索过程中的数据
        private void TimerPbar() {
            // Runs on the UI thread. time stays 0 unless a search speed can be computed.
            long bfb, speed, time = 0;
            eTime = DateTime.Now - sTime;
            if (totalFileSize > 0) {
                // Progress is the share of bytes passed in the current file. For example, 500 of
                // 2,000 bytes gives 25. fileSeek passes the file's length at its end, so the value
                // is held at the bar's maximum.
                bfb = (int)(100f * fileSeek / totalFileSize);
                pbar.Value = (int)Math.Min(bfb, pbar.Maximum);
            }
            //如果是读取线程
            if (thOpen != null && thOpen.IsAlive) {
                // While loading, speed is lines per second divided by 10,000. Example: 2,000,000
                // lines in 10 s gives 20.
                speed = (long)(totalFileSize / eTime.TotalSeconds) / 10000;
                labStatus.Text = totalFileSize + "条";
            }
            else {//如果是检索线程
                // Example: 200 MB read since initSeek in 10 s is 20,971,520 bytes/s. With 200 MB
                // left, the remaining time is 10 s and the speed shown is 20.
                speed = (long)((fileSeek - initSeek) / eTime.TotalSeconds);
                if (speed > 0) time = (totalFileSize - fileSeek) / speed;
                else speed = fileSeek;
                speed = speed / 1048576;
                labStatus.Text = fileSeek + "/" + totalFileSize;
            }
            labSpeed.Text = speed + "Mb/s";
            labResult.Text = findCount + "条";
            labTime.Text = (int)(eTime.TotalSeconds) + "秒";
            labTimeCut.Text = time + "秒";
        }

        //停止按钮事件
        private void btnStop_Click(object sender, EventArgs e) {
            // Stopping a load leaves IsLoaded false, so searching stays blocked until files are
            // chosen again.
            try {
                if (thSearch != null) thSearch.Abort();
                if (thTimer != null) thTimer.Abort();
                if (thOpen != null) thOpen.Abort();
            }
            catch (Exception) {
            }
        }

        #endregion

        //清空按钮事件
        private void btnClear_Click(object sender, EventArgs e) {
            txtResult.Clear();
        }

        //窗体关闭事件
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e) {
            // Ends the message loop as the form closes.
            Application.ExitThread();
            Application.Exit();
        }

        //选择目录按钮事件
        private void btnOpenFolder_Click(object sender, EventArgs e) {
            // Cancelling leaves the previous file list in place.
            totalFileSize = 0;
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.ShowNewFolderButton = false;
            if (dlg.ShowDialog() != DialogResult.OK) return;
            //样本数据文件
            ltData.Clear();
            dataFiles = new List<string>();
            //扫描目录，获取文件
            ScanFiles(dlg.SelectedPath, ".txt.sql.csv");
            // The same load decision as for files chosen one by one.
            FileRecode();
        }

        //扫描目录下的文件
        private void ScanFiles(string folder, string exts) {
            // Adds matching files in this folder, then recurses into subfolders. An exception
            // skips the rest of that folder, but files already added stay in the list.
            try {
                DirectoryInfo dir = new DirectoryInfo(folder);
                FileInfo[] files = dir.GetFiles();
                for (int fIndex = 0; fIndex < files.Length; fIndex++) {
                    var file = files[fIndex];
                    //判断文件扩展名
                    if (file.Extension == "" || !(exts + ".").Contains(file.Extension.ToLower() + ".")) continue;
                    dataFiles.Add(file.FullName);
                }
                //获取子目录
                DirectoryInfo[] dirs = dir.GetDirectories();
                for (int dIndex = 0; dIndex < dirs.Length; dIndex++) {
                    var subdir = dirs[dIndex];
                    // Skips the export folder by name so earlier results are not searched as data.
                    if (subdir.Name == "！导出的数据") continue;
                    ScanFiles(subdir.FullName, exts);
                }
            }
            catch (Exception) {
            }
            //窗体假死
            Application.DoEvents();
        }

        //记录总数设置事件
        private void cboxRecodcount_CheckedChanged(object sender, EventArgs e) {
            IsRecordcount = cboxRecodcount.Checked;
        }

        // 关键词输入框点击事件，默认显示样例
        private void txtKeyword_Click(object sender, EventArgs e) {
            // Clears the placeholder on the first click and switches from the designer's grey text
            // to black.
            if (txtKeyword.Text == defaultKeyword) {
                txtKeyword.Clear();
                txtKeyword.ForeColor = Color.Black;
            }
        }

        // 关键词输入改变事件
        private void txtKeyword_TextChanged(object sender, EventArgs e) {
        }

        //检索结果实时输出控制开关
        private void cboxResultVisual_CheckedChanged(object sender, EventArgs e) {
            // Read by SearchFound on every hit, so switching this during a search takes effect at
            // once.
            IsResultVisual = cboxResultVisual.Checked;
        }

        //菜单按钮事件
        private void btnTools_Click(object sender, EventArgs e) {
            // Shows the menu at a screen point built from the form's position plus the button's
            // offset within the form.
            mouseMenu.Show(new Point(this.Left + btnTools.Left+9, this.Top + btnTools.Top + 75));
        }

        /// <summary>
        /// Merges files on the UI thread. DoEvents between files keeps the window responsive.
        /// </summary>
        private void btnTxtToOne_Click(object sender, EventArgs e) {
            MessageBox.Show("1.首先选择要合并的所有文件\r\n2.选择输出文件路径\r\n3.开始合并数据", "操作提示");
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = true;
            // Fewer than two files does nothing.
            if (dlg.ShowDialog() != DialogResult.OK || dlg.FileNames.Length <= 1) return;
            txtResult.Text = "已经选择：" + dlg.FileNames.Length + "个文件！\r\n";
            SaveFileDialog sdlg = new SaveFileDialog();
            sdlg.Filter = "文本文件(*.txt)|*.txt";
            if (sdlg.ShowDialog() != DialogResult.OK) return;
            txtResult.AppendText("输出路径：" + sdlg.FileName + "\r\n");
            // After this confirmation the output is opened in append mode with Encoding.Default,
            // so existing content is kept. Each source line is read in the chosen encoding and
            // written trimmed.
            if (MessageBox.Show("马上开始合并数据，需要大量时间，是否继续合并？", "阿明提示", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            //合并数据
            StreamWriter sw = new StreamWriter(sdlg.FileName, true, Encoding.Default);
            long total = 0;
            for (int i = 0; i < dlg.FileNames.Length; i++) {
                string file = dlg.FileNames[i];
                txtResult.AppendText("加入文件：" + file + "..." + (i + 1) + "/" + dlg.FileNames.Length + "\r\n");
                //文件假死
                Application.DoEvents();
                foreach (string line in File.ReadLines(file, encode)) {
                    total++;
                    //写入文件
                    sw.WriteLine(line.Trim());
                }
            }
            //关闭文件
            sw.Close();
            txtResult.AppendText("已经完成导入：" + total + "条数据！\r\n");
            MessageBox.Show("共计合并：" + total + "条数据！", "阿明提示");
        }
        //重复数据过滤
        private void btnDataRepeat_Click(object sender, EventArgs e) {
            // Each file is de-duplicated on its own, comparing trimmed lines, and only the first
            // copy of each line is written.
            MessageBox.Show("1.选择多个要过滤的文本文件\r\n2.开始过滤数据\r\n（警告：此操作需要大量内存，请在任务管理器观察内存情况！）", "操作提示");
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = true;
            if (dlg.ShowDialog() != DialogResult.OK) return;
            txtResult.Text = "已经选择：" + dlg.FileNames.Length + "个文件\r\n";
            if (MessageBox.Show("马上开始过滤数据，需要大量内存和时间，是否继续过滤？", "阿明提示", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            //过滤数据
            for (int i = 0; i < dlg.FileNames.Length; i++) {
                //获取文件路径
                string fileSource = dlg.FileNames[i];
                FileInfo fi = new FileInfo(fileSource);
                //创建临时路径
                string fileName = Path.GetFileNameWithoutExtension(fi.Name) + "_(去重复)" + fi.Extension;
                // Temporary output path in the source folder.
                string fileName2 = fi.FullName.Replace(fi.Name, fileName);
                //初始化存储的Hashtable数组
                List<Hashtable> htlist = new List<Hashtable>();
                //当前加载的文件
                txtResult.AppendText("加入文件：" + fi + "..." + (i + 1) + "/" + dlg.FileNames.Length + "\r\n");
                // Seen lines of this file. When a table cannot take more keys, it moves to htlist
                // and a new table starts, and each line is checked against all of them.
                Hashtable ht = new Hashtable();
                long total = 0;
                long all = 0;
                // Output first goes to a new "_(去重复)" file next to the source, then is renamed to
                // include the count of kept lines. The source is read in the chosen encoding.
                StreamWriter sw = new StreamWriter(fileName2, false, Encoding.Default);
                foreach (string l in File.ReadLines(fileSource, encode)) {
                    all++;
                    string line = l.Trim();
                    //查找是否有当前记录
                    bool IsOk = true;
                    if (ht.ContainsKey(line)) {
                        //当前ht文件有记录
                        IsOk = false;
                    }
                    else {
                        if (htlist.Count > 0) {
                            foreach (Hashtable hh in htlist) {
                                if (hh.ContainsKey(line)) {
                                    //结果包含，就跳出
                                    IsOk = false;
                                    break;
                                }
                            }
                        }
                    }
                    if (IsOk) {
                        //如果不存在就写入并存储记录
                        sw.WriteLine(line);
                        total++;
                        // A failing Add starts a new table rather than ending the run.
                        try {
                            ht.Add(line, null);
                        }
                        catch (Exception) {
                            //当前Hashtable无法继续添加时新建一个
                            htlist.Add(ht);
                            ht = new Hashtable();
                            ht.Add(line, null);
                        }
                    }
                }
                sw.Close();
                //修改文件名（同名的旧结果被替换）
                string NewName = Path.GetFileNameWithoutExtension(fi.Name) + "_[" + total + "条]" + fi.Extension;
                string newFileName = fi.FullName.Replace(fi.Name, NewName);
                // An earlier result with the same kept count is replaced.
                if (File.Exists(newFileName)) File.Delete(newFileName);
                File.Move(fileName2, newFileName);
                // Example: 10 lines with 3 repeats show 7 kept and 3 removed, and the file is
                // named name_[7条].txt.
                string newF = string.Format("文件路径：{2}【当前数量:{0}，去重数量：{1}】\r\n\r\n", total, all - total, newFileName);
                txtResult.AppendText(newF);
                Application.DoEvents();
            }
            MessageBox.Show("完成过滤！", "阿明提示");
        }

        private void cboxFirstWord_CheckedChanged(object sender, EventArgs e) {
            //首字符模式检索开关
            IsFirstWord = cboxFirstWord.Checked;
        }

        //Xls转txt文件
        private void btnXlsToTxt_Click(object sender, EventArgs e) {
        }

        //文件编码变动的事件
        private void cboxCode_SelectedIndexChanged(object sender, EventArgs e) {
            // FrmMain_Load sets index 0, which fires this handler, so encode is Encoding.Default
            // before any file is read.
            switch (cboxCode.SelectedIndex) {
                case 0:
                    encode = Encoding.Default;
                    break;

                case 1:
                    encode = Encoding.UTF8;
                    break;

                case 2:
                    encode = Encoding.Unicode;
                    break;
            }
        }

        //导出数据复选框
        private void cboxOutputTxt_CheckedChanged(object sender, EventArgs e) {
            IsOutputTxt = cboxOutputTxt.Checked;
        }

        //Xls转txt
        private void btnXlsToTxt_Click_1(object sender, EventArgs e) {
            // Reuses dataFiles and the progress fields, which replaces any loaded search file
            // list.
            totalFileSize = 0;
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.ShowNewFolderButton = false;
            if (dlg.ShowDialog() != DialogResult.OK) return;
            //样本数据文件
            dataFiles = new List<string>();
            //扫描目录，获取文件
            ScanFiles(dlg.SelectedPath, ".xls");
            //初始化结果
            totalFileSize = dataFiles.Count;
            // totalFileSize holds the file count here, and TimerPbar is called after each file.
            findCount = 0;
            pbar.Value = 0;
            pbar.Maximum = (int)totalFileSize;
            Log("共检测到" + dataFiles.Count + "个xls文件！");
            //文件假死
            Application.DoEvents();
            //启动导出线程
            new Thread(XlsToTxt).Start();
        }

        //执行导出动作
        private void XlsToTxt() {
            // Runs on its own thread and converts one file at a time. Log sends progress to the UI
            // thread.
            for (int i = 0; i < dataFiles.Count; i++) {
                thXlsToTxt(dataFiles[i]);
                this.Invoke(new TimerHandler(TimerPbar), null);
            }
            Log("---------------------------------\r\n全部导出完成！");
        }

        /// <summary>
        /// Writes every sheet of one .xls file into a single CSV. Any failure is logged and the
        /// next file goes on.
        /// </summary>
        private void thXlsToTxt(string file) {
            OleDbConnection conn = null;
            StreamWriter sw = null;
            try {
                // Output paths are the source path with its extension swapped. A file that already
                // has a CSV is skipped, while an old TXT is deleted.
                string csvFile = Path.ChangeExtension(file, ".csv");
                string txtFile = Path.ChangeExtension(file, ".txt");
                if (File.Exists(txtFile)) {
                    Log("正在加载：" + file + "...删除");
                    File.Delete(txtFile);
                }
                if (File.Exists(csvFile)) {
                    Log("正在加载：" + file + "...跳过");
                    return;
                }

                // Opens the .xls through the Jet OLE DB provider with Excel 8.0 properties.
                string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file + ";Extended Properties=Excel 8.0;";
                conn = new OleDbConnection(strConn);
                conn.Open();
                string strExcel = "";
                // Lists objects of type Table, and each of them is read in full below.
                DataTable dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "Table" });

                List<string> names = new List<string>();
                for (int i = 0; i < dt.Rows.Count; i++) {
                    names.Add(dt.Rows[i]["TABLE_NAME"].ToString());
                }
                sw = new StreamWriter(csvFile);
                foreach (string s in names) {
                    // A ']' in a sheet name is doubled so it stays inside the bracketed name.
                    strExcel = "select * from [" + s.Replace("]", "]]") + "]";
                    using (OleDbDataAdapter dpAdapter = new OleDbDataAdapter(strExcel, strConn)) {
                        using (OleDbCommand cmd = new OleDbCommand(strExcel, conn)) {
                            OleDbDataReader dr = cmd.ExecuteReader();
                            while (dr.Read()) {
                                for (int i = 0; i < dr.FieldCount; i++) {
                                    // Values are joined with commas and not quoted, so a comma
                                    // inside a value splits it into extra fields.
                                    sw.Write(dr[i].ToString());
                                    if (i < dr.FieldCount - 1) {
                                        sw.Write(",");
                                    }
                                }
                                sw.WriteLine();
                            }
                        }
                    }
                }
                dt.Clear();
                sw.Close();
                conn.Close();
                Log("正在加载：" + file + "...成功导出");
            }
            catch (Exception) {
                // A partly written CSV is removed so that the next run converts the file again.
                if (sw != null) {
                    sw.Close();
                    File.Delete(Path.ChangeExtension(file, ".csv"));
                }
                if (conn != null) conn.Close();
                Log("正在加载：" + file + "...发生错误");
            }
        }

        //回调日志
        private void Log(string str) {
            // Invoke runs newData on the UI thread and waits, so log lines appear in order from
            // any thread.
            this.Invoke(new NewDataHandler(newData), str);
        }

        private void btnImage_Click(object sender, EventArgs e) {
            new FrmImage().Show();
        }

        private void chkFindOne_CheckedChanged(object sender, EventArgs e) {
            IsFindOne = chkFindOne.Checked;
        }

        private void numUp_ValueChanged(object sender, EventArgs e) {
            // StartSearch and btnSearch_Click read the percentage from here or from numUp.
            fileSeek = (long)numUp.Value;
        }

        private void chkFileSeek_CheckedChanged(object sender, EventArgs e) {
            IsFileSeek = chkFileSeek.Checked;
        }

        private void btnTxtReplace_Click(object sender, EventArgs e) {
            new FrmReplace().Show();
        }

        private void txtKeyword_DoubleClick(object sender, EventArgs e) {
            // Replaces the keyword with the clipboard text, which is empty when the clipboard
            // holds no text.
            txtKeyword.Text = Clipboard.GetText();
        }
    }
}
