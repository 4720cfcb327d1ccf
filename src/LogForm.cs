/*
 * Displays the application log in a read-only text box and lets the user filter it, open it in an
 * external editor, or back it up and truncate it. Each view change re-reads the log through
 * Logging.ReadLog and passes the two check states to GetLogLines, which applies the error filter
 * first and the last-100 limit second. Opening another file replaces the text directly and
 * bypasses the filters until a later toggle reloads the current log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace MyWinGUI
{
    public partial class LogForm : Form
    {
        public LogForm()
        {
            InitializeComponent();
            textBox1.ContextMenu = null;   // Mono の TextBox は独自のメニューを持ち、ContextMenuStrip の代わりにそれを開くため外す
        }

        private void LogForm_Load(object sender, EventArgs e)
        {
            textBox1.Dock = DockStyle.Fill;
            // The first view is unfiltered whatever the menu check states are.
            textBox1.Lines = GetLogLines(false,false);
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void mnuErrorOnly_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped the item when Click fires, so both handlers read
            // the new state and rebuild from the full log.
            textBox1.Lines = GetLogLines(mnuRecentLog.Checked, mnuErrorOnly.Checked);
        }

        private void mnuRecentLog_Click(object sender, EventArgs e)
        {
            textBox1.Lines = GetLogLines(mnuRecentLog.Checked, mnuErrorOnly.Checked);
        }

        private void mnuOpenLogFile_Click(object sender, EventArgs e)
        {
            openFileDialog1.InitialDirectory = Application.StartupPath;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The chosen file is read as Shift_JIS.
                textBox1.Text = System.IO.File.ReadAllText(openFileDialog1.FileName, Encoding.GetEncoding("Shift_JIS"));
            }
        }

        private void mnuRefreshLogFile_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("現在のログファイルを別のファイルにバックアップして、すべての行をクリアします。", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                try
                {
                    String logBaseName = "mywing";
                    // The short date's '/'-separated parts are joined without separators, and the
                    // time down to milliseconds is appended, giving mywing followed by digits.
                    string[] dateComps = DateTime.Today.ToShortDateString().Split('/');
                    string datePart = "";
                    foreach (string c in dateComps)
                        datePart += c;
                    string previousLogName = logBaseName + datePart + DateTime.Now.ToString("HHmmssfff");   // 同じ日の前のバックアップを上書きしない
                    string previousLogPath = Application.StartupPath +"\\"+ previousLogName + ".log";
                    // The copy overwrites a file of the same name; because it comes first, a
                    // failed copy jumps to the catch before the log is truncated.
                    System.IO.File.Copy(Logging.LogFileName, previousLogPath, true);

                    // Opening with append set to false empties the log before one line noting the
                    // refresh is written.
                    StreamWriter sw = new System.IO.StreamWriter(Logging.LogFileName, false, Encoding.GetEncoding("Shift_JIS"));
                    sw.WriteLine(string.Format("{0:G}",DateTime.Now) + " ログファイルを更新しました。");
                    sw.Close();
                    MessageBox.Show("ログファイルを更新しました。過去ログのバックアップは" + previousLogPath + "に保存されています。", "結果", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The filters are reset so the view shows the whole, now one-line, log.
                    mnuRecentLog.Checked = mnuErrorOnly.Checked = false;
                    textBox1.Lines = GetLogLines(mnuRecentLog.Checked, mnuErrorOnly.Checked);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("ログファイルの更新に失敗しました。" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void mnuSelectAll_Click(object sender, EventArgs e)
        {
            textBox1.SelectAll();
        }

        private void mnuEditCopy_Click(object sender, EventArgs e)
        {
            Clipboard.Clear();
            if (textBox1.SelectionLength > 0)   // 空の文字列はクリップボードに置けない
                Clipboard.SetText(textBox1.SelectedText);
        }

        //ログファイルの読み出し、行数調整
        private string[] GetLogLines(bool recentOnly, bool errorOnly)
        {
            string[] allStrings = Logging.ReadLog() ?? new string[0];   // ログファイルがまだない
            List<string> errorLines = new List<string>();
            List<String> newStrings = new List<string>();
            if (errorOnly)
            {
                foreach (string st in allStrings)
                    if (st.IndexOf("[エラー]") >= 0 || st.IndexOf("[例外]") >= 0)
                        errorLines.Add(st);
                if (recentOnly)
                {
                    int s = errorLines.Count - 100;
                    if (s < 0) s = 0;
                    for (int i = s; i < errorLines.Count; i++)
                        newStrings.Add(errorLines[i]);
                    return newStrings.ToArray();
                }
                else
                {
                    return errorLines.ToArray();
                }
            }
            //エラー以外
            if (recentOnly)
            {
                // Same tail rule, applied to the unfiltered lines.
                int s = allStrings.Length - 100;
                if (s < 0) s = 0;
                for (int i = s; i < allStrings.Length; i++)
                    newStrings.Add(allStrings[i]);
                return newStrings.ToArray();
            }
            return allStrings;
        }

        private void mnuTextEditor_Click(object sender, EventArgs e)
        {
            process1.StartInfo.UseShellExecute = true;
            process1.StartInfo.Arguments = "\"" + Logging.LogFileName + "\"";   // 空白や \ を含むパスのため引用符で囲む
            // Needs the global settings to be loaded; the quoted log path is passed as the single
            // argument to the configured editor.
            process1.StartInfo.FileName = CommonObject.PermObject.TextEditor;
            process1.Start();            
        }
    }
}
