namespace oracle {
    partial class FrmMain {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chkFileSeek = new System.Windows.Forms.CheckBox();
            this.numUp = new System.Windows.Forms.NumericUpDown();
            this.chkFindOne = new System.Windows.Forms.CheckBox();
            this.chkMemery = new System.Windows.Forms.CheckBox();
            this.cboxOutputTxt = new System.Windows.Forms.CheckBox();
            this.cboxCode = new System.Windows.Forms.ComboBox();
            this.cboxFirstWord = new System.Windows.Forms.CheckBox();
            this.btnTools = new System.Windows.Forms.Button();
            this.cboxResultVisual = new System.Windows.Forms.CheckBox();
            this.cboxRecodcount = new System.Windows.Forms.CheckBox();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtKeyword = new System.Windows.Forms.TextBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.pbar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labSpeed = new System.Windows.Forms.ToolStripStatusLabel();
            this.labResultTitle = new System.Windows.Forms.ToolStripStatusLabel();
            this.labResult = new System.Windows.Forms.ToolStripStatusLabel();
            this.labTimeTitle = new System.Windows.Forms.ToolStripStatusLabel();
            this.labTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labTimeCut = new System.Windows.Forms.ToolStripStatusLabel();
            this.mouseMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnTxtToOne = new System.Windows.Forms.ToolStripMenuItem();
            this.btnTxtReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDataRepeat = new System.Windows.Forms.ToolStripMenuItem();
            this.btnXlsToTxt = new System.Windows.Forms.ToolStripMenuItem();
            this.btnImage = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUp)).BeginInit();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.mouseMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.chkFileSeek);
            this.splitContainer1.Panel1.Controls.Add(this.numUp);
            this.splitContainer1.Panel1.Controls.Add(this.chkFindOne);
            this.splitContainer1.Panel1.Controls.Add(this.chkMemery);
            this.splitContainer1.Panel1.Controls.Add(this.cboxOutputTxt);
            this.splitContainer1.Panel1.Controls.Add(this.cboxCode);
            this.splitContainer1.Panel1.Controls.Add(this.cboxFirstWord);
            this.splitContainer1.Panel1.Controls.Add(this.btnTools);
            this.splitContainer1.Panel1.Controls.Add(this.cboxResultVisual);
            this.splitContainer1.Panel1.Controls.Add(this.cboxRecodcount);
            this.splitContainer1.Panel1.Controls.Add(this.btnOpenFolder);
            this.splitContainer1.Panel1.Controls.Add(this.btnClear);
            this.splitContainer1.Panel1.Controls.Add(this.btnStop);
            this.splitContainer1.Panel1.Controls.Add(this.btnSearch);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.txtKeyword);
            this.splitContainer1.Panel1.Controls.Add(this.btnOpen);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Panel2.Controls.Add(this.statusStrip1);
            this.splitContainer1.Size = new System.Drawing.Size(1171, 574);
            this.splitContainer1.SplitterDistance = 120;
            this.splitContainer1.TabIndex = 0;
            // 
            // chkFileSeek
            // 
            this.chkFileSeek.AutoSize = true;
            this.chkFileSeek.Location = new System.Drawing.Point(618, 69);
            this.chkFileSeek.Name = "chkFileSeek";
            this.chkFileSeek.Size = new System.Drawing.Size(144, 16);
            this.chkFileSeek.TabIndex = 35;
            this.chkFileSeek.Text = "根据文件起始位置检索";
            this.chkFileSeek.UseVisualStyleBackColor = true;
            this.chkFileSeek.CheckedChanged += new System.EventHandler(this.chkFileSeek_CheckedChanged);
            // 
            // numUp
            // 
            this.numUp.DecimalPlaces = 5;
            this.numUp.Location = new System.Drawing.Point(676, 86);
            this.numUp.Name = "numUp";
            this.numUp.Size = new System.Drawing.Size(86, 21);
            this.numUp.TabIndex = 33;
            this.numUp.ValueChanged += new System.EventHandler(this.numUp_ValueChanged);
            // 
            // chkFindOne
            // 
            this.chkFindOne.AutoSize = true;
            this.chkFindOne.Location = new System.Drawing.Point(355, 90);
            this.chkFindOne.Name = "chkFindOne";
            this.chkFindOne.Size = new System.Drawing.Size(108, 16);
            this.chkFindOne.TabIndex = 32;
            this.chkFindOne.Text = "只查第一条记录";
            this.chkFindOne.UseVisualStyleBackColor = true;
            this.chkFindOne.CheckedChanged += new System.EventHandler(this.chkFindOne_CheckedChanged);
            // 
            // chkMemery
            // 
            this.chkMemery.AutoSize = true;
            this.chkMemery.Location = new System.Drawing.Point(145, 90);
            this.chkMemery.Name = "chkMemery";
            this.chkMemery.Size = new System.Drawing.Size(144, 16);
            this.chkMemery.TabIndex = 31;
            this.chkMemery.Text = "小体积文本加载到内存";
            this.chkMemery.UseVisualStyleBackColor = true;
            // 
            // cboxOutputTxt
            // 
            this.cboxOutputTxt.AutoSize = true;
            this.cboxOutputTxt.Location = new System.Drawing.Point(469, 90);
            this.cboxOutputTxt.Name = "cboxOutputTxt";
            this.cboxOutputTxt.Size = new System.Drawing.Size(132, 16);
            this.cboxOutputTxt.TabIndex = 30;
            this.cboxOutputTxt.Text = "自动将结果导出文件";
            this.cboxOutputTxt.UseVisualStyleBackColor = true;
            this.cboxOutputTxt.CheckedChanged += new System.EventHandler(this.cboxOutputTxt_CheckedChanged);
            // 
            // cboxCode
            // 
            this.cboxCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxCode.FormattingEnabled = true;
            this.cboxCode.Items.AddRange(new object[] {
            "ANSI编码",
            "UTF8编码",
            "UNICODE编码"});
            this.cboxCode.Location = new System.Drawing.Point(24, 67);
            this.cboxCode.Name = "cboxCode";
            this.cboxCode.Size = new System.Drawing.Size(104, 20);
            this.cboxCode.TabIndex = 29;
            this.cboxCode.SelectedIndexChanged += new System.EventHandler(this.cboxCode_SelectedIndexChanged);
            // 
            // cboxFirstWord
            // 
            this.cboxFirstWord.AutoSize = true;
            this.cboxFirstWord.Location = new System.Drawing.Point(355, 68);
            this.cboxFirstWord.Name = "cboxFirstWord";
            this.cboxFirstWord.Size = new System.Drawing.Size(108, 16);
            this.cboxFirstWord.TabIndex = 28;
            this.cboxFirstWord.Text = "首字母匹配检索";
            this.cboxFirstWord.UseVisualStyleBackColor = true;
            this.cboxFirstWord.CheckedChanged += new System.EventHandler(this.cboxFirstWord_CheckedChanged);
            // 
            // btnTools
            // 
            this.btnTools.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTools.Location = new System.Drawing.Point(1032, 15);
            this.btnTools.Name = "btnTools";
            this.btnTools.Size = new System.Drawing.Size(99, 47);
            this.btnTools.TabIndex = 27;
            this.btnTools.Text = "更多功能";
            this.btnTools.UseVisualStyleBackColor = true;
            this.btnTools.Click += new System.EventHandler(this.btnTools_Click);
            // 
            // cboxResultVisual
            // 
            this.cboxResultVisual.AutoSize = true;
            this.cboxResultVisual.Checked = true;
            this.cboxResultVisual.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cboxResultVisual.Location = new System.Drawing.Point(469, 68);
            this.cboxResultVisual.Name = "cboxResultVisual";
            this.cboxResultVisual.Size = new System.Drawing.Size(120, 16);
            this.cboxResultVisual.TabIndex = 26;
            this.cboxResultVisual.Text = "实时输出检索结果";
            this.cboxResultVisual.UseVisualStyleBackColor = true;
            this.cboxResultVisual.CheckedChanged += new System.EventHandler(this.cboxResultVisual_CheckedChanged);
            // 
            // cboxRecodcount
            // 
            this.cboxRecodcount.AutoSize = true;
            this.cboxRecodcount.Location = new System.Drawing.Point(145, 68);
            this.cboxRecodcount.Name = "cboxRecodcount";
            this.cboxRecodcount.Size = new System.Drawing.Size(132, 16);
            this.cboxRecodcount.TabIndex = 24;
            this.cboxRecodcount.Text = "加载文本统计总条数";
            this.cboxRecodcount.UseVisualStyleBackColor = true;
            this.cboxRecodcount.CheckedChanged += new System.EventHandler(this.cboxRecodcount_CheckedChanged);
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenFolder.Location = new System.Drawing.Point(145, 13);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(122, 50);
            this.btnOpenFolder.TabIndex = 23;
            this.btnOpenFolder.Text = "选择目录";
            this.btnOpenFolder.UseVisualStyleBackColor = true;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // btnClear
            // 
            this.btnClear.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClear.Location = new System.Drawing.Point(924, 15);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(99, 47);
            this.btnClear.TabIndex = 22;
            this.btnClear.Text = "清  空";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnStop
            // 
            this.btnStop.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStop.Location = new System.Drawing.Point(816, 15);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(99, 47);
            this.btnStop.TabIndex = 21;
            this.btnStop.Text = "停  止";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.Location = new System.Drawing.Point(708, 15);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(99, 47);
            this.btnSearch.TabIndex = 19;
            this.btnSearch.Text = "检  索";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(297, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 25);
            this.label1.TabIndex = 18;
            this.label1.Text = "查询";
            // 
            // txtKeyword
            // 
            this.txtKeyword.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtKeyword.ForeColor = System.Drawing.SystemColors.ScrollBar;
            this.txtKeyword.Location = new System.Drawing.Point(355, 24);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(315, 33);
            this.txtKeyword.TabIndex = 17;
            this.txtKeyword.Text = "示例：北京 张三";
            this.txtKeyword.Click += new System.EventHandler(this.txtKeyword_Click);
            this.txtKeyword.TextChanged += new System.EventHandler(this.txtKeyword_TextChanged);
            this.txtKeyword.DoubleClick += new System.EventHandler(this.txtKeyword_DoubleClick);
            // 
            // btnOpen
            // 
            this.btnOpen.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpen.Location = new System.Drawing.Point(21, 13);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(122, 50);
            this.btnOpen.TabIndex = 16;
            this.btnOpen.Text = "选择数据";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtResult);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1171, 428);
            this.panel1.TabIndex = 10;
            // 
            // txtResult
            // 
            this.txtResult.BackColor = System.Drawing.Color.Black;
            this.txtResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtResult.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtResult.ForeColor = System.Drawing.Color.Lime;
            this.txtResult.Location = new System.Drawing.Point(0, 0);
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtResult.Size = new System.Drawing.Size(1171, 428);
            this.txtResult.TabIndex = 10;
            this.txtResult.Text = resources.GetString("txtResult.Text");
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pbar,
            this.toolStripStatusLabel1,
            this.labStatus,
            this.toolStripStatusLabel2,
            this.labSpeed,
            this.labResultTitle,
            this.labResult,
            this.labTimeTitle,
            this.labTime,
            this.toolStripStatusLabel3,
            this.labTimeCut});
            this.statusStrip1.Location = new System.Drawing.Point(0, 428);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1171, 22);
            this.statusStrip1.TabIndex = 9;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // pbar
            // 
            this.pbar.Name = "pbar";
            this.pbar.Size = new System.Drawing.Size(100, 16);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(44, 17);
            this.toolStripStatusLabel1.Text = "进度：";
            // 
            // labStatus
            // 
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(27, 17);
            this.labStatus.Text = "0条";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(68, 17);
            this.toolStripStatusLabel2.Text = "　　均速：";
            // 
            // labSpeed
            // 
            this.labSpeed.Name = "labSpeed";
            this.labSpeed.Size = new System.Drawing.Size(49, 17);
            this.labSpeed.Text = "０万/秒";
            // 
            // labResultTitle
            // 
            this.labResultTitle.Name = "labResultTitle";
            this.labResultTitle.Size = new System.Drawing.Size(92, 17);
            this.labResultTitle.Text = "　　查询结果：";
            // 
            // labResult
            // 
            this.labResult.Name = "labResult";
            this.labResult.Size = new System.Drawing.Size(27, 17);
            this.labResult.Text = "0条";
            // 
            // labTimeTitle
            // 
            this.labTimeTitle.Name = "labTimeTitle";
            this.labTimeTitle.Size = new System.Drawing.Size(92, 17);
            this.labTimeTitle.Text = "　　所耗时间：";
            // 
            // labTime
            // 
            this.labTime.Name = "labTime";
            this.labTime.Size = new System.Drawing.Size(27, 17);
            this.labTime.Text = "0秒";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(92, 17);
            this.toolStripStatusLabel3.Text = "　　剩余时间：";
            // 
            // labTimeCut
            // 
            this.labTimeCut.Name = "labTimeCut";
            this.labTimeCut.Size = new System.Drawing.Size(27, 17);
            this.labTimeCut.Text = "0秒";
            // 
            // mouseMenu
            // 
            this.mouseMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnTxtToOne,
            this.btnTxtReplace,
            this.btnDataRepeat,
            this.btnXlsToTxt,
            this.btnImage});
            this.mouseMenu.Name = "mouseMenu";
            this.mouseMenu.Size = new System.Drawing.Size(174, 114);
            // 
            // btnTxtToOne
            // 
            this.btnTxtToOne.Name = "btnTxtToOne";
            this.btnTxtToOne.Size = new System.Drawing.Size(173, 22);
            this.btnTxtToOne.Text = "1、文本数据合并";
            this.btnTxtToOne.Click += new System.EventHandler(this.btnTxtToOne_Click);
            // 
            // btnTxtReplace
            // 
            this.btnTxtReplace.Name = "btnTxtReplace";
            this.btnTxtReplace.Size = new System.Drawing.Size(173, 22);
            this.btnTxtReplace.Text = "2、批量文字替换";
            this.btnTxtReplace.Click += new System.EventHandler(this.btnTxtReplace_Click);
            // 
            // btnDataRepeat
            // 
            this.btnDataRepeat.Name = "btnDataRepeat";
            this.btnDataRepeat.Size = new System.Drawing.Size(173, 22);
            this.btnDataRepeat.Text = "3、重复数据过滤";
            this.btnDataRepeat.Click += new System.EventHandler(this.btnDataRepeat_Click);
            // 
            // btnXlsToTxt
            // 
            this.btnXlsToTxt.Name = "btnXlsToTxt";
            this.btnXlsToTxt.Size = new System.Drawing.Size(173, 22);
            this.btnXlsToTxt.Text = "4、XLS转文本";
            this.btnXlsToTxt.Click += new System.EventHandler(this.btnXlsToTxt_Click_1);
            // 
            // btnImage
            // 
            this.btnImage.Name = "btnImage";
            this.btnImage.Size = new System.Drawing.Size(173, 22);
            this.btnImage.Text = "5、Base64转图片";
            this.btnImage.Click += new System.EventHandler(this.btnImage_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1171, 574);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMain";
            this.Text = "文本数据库查询器v2018.9   by 阿明  qq:10000000 （公众号：示例频道）    提示：软件每月优化检索速度、增加新功能和修复bug";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numUp)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.mouseMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtKeyword;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel labStatus;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel labResultTitle;
        private System.Windows.Forms.ToolStripStatusLabel labTimeTitle;
        private System.Windows.Forms.ToolStripProgressBar pbar;
        private System.Windows.Forms.Button btnOpenFolder;
        private System.Windows.Forms.CheckBox cboxRecodcount;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel labSpeed;
        private System.Windows.Forms.CheckBox cboxResultVisual;
        private System.Windows.Forms.ToolStripStatusLabel labResult;
        private System.Windows.Forms.ToolStripStatusLabel labTime;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel labTimeCut;
        private System.Windows.Forms.Button btnTools;
        private System.Windows.Forms.ContextMenuStrip mouseMenu;
        private System.Windows.Forms.ToolStripMenuItem btnTxtToOne;
        private System.Windows.Forms.ToolStripMenuItem btnDataRepeat;
        private System.Windows.Forms.CheckBox cboxFirstWord;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtResult;
        private System.Windows.Forms.ComboBox cboxCode;
        private System.Windows.Forms.CheckBox cboxOutputTxt;
        private System.Windows.Forms.ToolStripMenuItem btnXlsToTxt;
        private System.Windows.Forms.CheckBox chkMemery;
        private System.Windows.Forms.ToolStripMenuItem btnImage;
        private System.Windows.Forms.CheckBox chkFindOne;
        private System.Windows.Forms.NumericUpDown numUp;
        private System.Windows.Forms.CheckBox chkFileSeek;
        private System.Windows.Forms.ToolStripMenuItem btnTxtReplace;
    }
}
