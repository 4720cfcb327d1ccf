namespace MyWinGUI
{
    partial class LogForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogForm));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuTextEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuErrorOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRecentLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenLogFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRefreshLogFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.process1 = new System.Diagnostics.Process();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.textBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.textBox1.ForeColor = System.Drawing.Color.Purple;
            this.textBox1.Location = new System.Drawing.Point(23, 22);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(623, 291);
            this.textBox1.TabIndex = 0;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTextEditor,
            this.mnuEditCopy,
            this.mnuSelectAll,
            this.mnuErrorOnly,
            this.mnuRecentLog,
            this.mnuOpenLogFile,
            this.mnuRefreshLogFile,
            this.mnuExit});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(217, 180);
            // 
            // mnuTextEditor
            // 
            this.mnuTextEditor.Name = "mnuTextEditor";
            this.mnuTextEditor.Size = new System.Drawing.Size(216, 22);
            this.mnuTextEditor.Text = "テキストエディタで開きなおす(&T)";
            this.mnuTextEditor.Click += new System.EventHandler(this.mnuTextEditor_Click);
            // 
            // mnuEditCopy
            // 
            this.mnuEditCopy.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditCopy.Image")));
            this.mnuEditCopy.Name = "mnuEditCopy";
            this.mnuEditCopy.Size = new System.Drawing.Size(216, 22);
            this.mnuEditCopy.Text = "コピー(&C)";
            this.mnuEditCopy.Click += new System.EventHandler(this.mnuEditCopy_Click);
            // 
            // mnuSelectAll
            // 
            this.mnuSelectAll.Name = "mnuSelectAll";
            this.mnuSelectAll.Size = new System.Drawing.Size(216, 22);
            this.mnuSelectAll.Text = "すべて選択(&A)";
            this.mnuSelectAll.Click += new System.EventHandler(this.mnuSelectAll_Click);
            // 
            // mnuErrorOnly
            // 
            this.mnuErrorOnly.CheckOnClick = true;
            this.mnuErrorOnly.Name = "mnuErrorOnly";
            this.mnuErrorOnly.Size = new System.Drawing.Size(216, 22);
            this.mnuErrorOnly.Text = "致命的エラーのみ表示";
            this.mnuErrorOnly.Click += new System.EventHandler(this.mnuErrorOnly_Click);
            // 
            // mnuRecentLog
            // 
            this.mnuRecentLog.CheckOnClick = true;
            this.mnuRecentLog.Name = "mnuRecentLog";
            this.mnuRecentLog.Size = new System.Drawing.Size(216, 22);
            this.mnuRecentLog.Text = "最近のログのみ表示";
            this.mnuRecentLog.Click += new System.EventHandler(this.mnuRecentLog_Click);
            // 
            // mnuOpenLogFile
            // 
            this.mnuOpenLogFile.Image = ((System.Drawing.Image)(resources.GetObject("mnuOpenLogFile.Image")));
            this.mnuOpenLogFile.Name = "mnuOpenLogFile";
            this.mnuOpenLogFile.Size = new System.Drawing.Size(216, 22);
            this.mnuOpenLogFile.Text = "ログファイルの選択(&O) ...";
            this.mnuOpenLogFile.Click += new System.EventHandler(this.mnuOpenLogFile_Click);
            // 
            // mnuRefreshLogFile
            // 
            this.mnuRefreshLogFile.Name = "mnuRefreshLogFile";
            this.mnuRefreshLogFile.Size = new System.Drawing.Size(216, 22);
            this.mnuRefreshLogFile.Text = "ログファイルの更新(&U) ...";
            this.mnuRefreshLogFile.Click += new System.EventHandler(this.mnuRefreshLogFile_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Image = ((System.Drawing.Image)(resources.GetObject("mnuExit.Image")));
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(216, 22);
            this.mnuExit.Text = "閉じる(&X)";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "log";
            this.openFileDialog1.Filter = "Log(*.log)|*.log|All(*.*)|*.*";
            // 
            // process1
            // 
            this.process1.StartInfo.Domain = "";
            this.process1.StartInfo.LoadUserProfile = false;
            this.process1.StartInfo.Password = null;
            this.process1.StartInfo.StandardErrorEncoding = null;
            this.process1.StartInfo.StandardOutputEncoding = null;
            this.process1.StartInfo.UserName = "";
            this.process1.SynchronizingObject = this;
            // 
            // LogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(854, 455);
            this.Controls.Add(this.textBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LogForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ログ (右クリックでコンテクストメニューが開きます)";
            this.Load += new System.EventHandler(this.LogForm_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuErrorOnly;
        private System.Windows.Forms.ToolStripMenuItem mnuRecentLog;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenLogFile;
        private System.Windows.Forms.ToolStripMenuItem mnuRefreshLogFile;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuTextEditor;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem mnuSelectAll;
        private System.Diagnostics.Process process1;
    }
}
