/*
 * Backs up a local MySQL server by copying its files, restores such a copy, or opens another
 * dialog for SQL dumps, depending on which tab is selected when the execute button is pressed. The
 * shared objects list of "database/table" strings is filled in one of two ways. EnumBackupObjects
 * builds it from the check boxes, combo and list. Loading a saved XML setting also fills it, and
 * disables the selection group so that later steps keep the loaded list. Backup copies the config
 * file and error log, then per-table .frm, .MYD and .MYI files under a flush lock, and finally the
 * InnoDB data and log files only if the server is running and the user agrees to stop it. Recovery
 * stops the server if needed, then copies the InnoDB data, the database folders and the remaining
 * files back, in that order, with ShowStatus repainting a status label between steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using MySql.Data.MySqlClient;
using System.Xml;

namespace MyWinGUI
{
    /// <summary>
    /// バックアップとリカバリのダイアログ
    /// </summary>
    public partial class BackupDlg : Form
    {
        /// <summary>
        /// Holds the backup targets as "database/table" strings, e.g. "shop/orders".
        /// EnumBackupObjects and btnLoadConf_Click write it; btnSaveConf_Click, btnShow_Click and
        /// CopyMyISAMFiles read it, so its content depends on which of those ran last.
        /// </summary>
        List<string> objects = new List<string>();

        public BackupDlg()
        {
            InitializeComponent();
            // Points the HelpProvider, whose keyword and navigator InitializeComponent sets on the
            // form and tab control, at the application's help file.
            this.helpProvider1.HelpNamespace = CommonObject.HelpFileName;
        }

        /// <summary>
        /// ロード時の処理
        /// </summary>
        private void BackupDlg_Load(object sender, EventArgs e)
        {
            // Both path boxes start from the same stored directory; only txtBackup is written back
            // when the dialog closes.
            txtBackup.Text = CommonObject.PermObject.BackupDirectory;
            txtReovery.Text = CommonObject.PermObject.BackupDirectory;
            // Binding fills the combo; its selection changes drive
            // cbxDatabases_SelectedIndexChanged, which fills the lstTables items that
            // EnumBackupObjects uses when neither check box is set.
            cbxDatabases.DataSource = CommonObject.DbCollection;
        }

        /// <summary>
        /// クローズ中の処理
        /// </summary>
        private void BackupDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the backup path is stored; an edited recovery path is not kept.
            CommonObject.PermObject.BackupDirectory = txtBackup.Text;
        }

        /// <summary>
        /// すべてのデータベースを選択したときの処理
        /// </summary>
        private void chkDbAll_CheckedChanged(object sender, EventArgs e)
        {
            // With all databases chosen, EnumBackupObjects takes its first branch and ignores the
            // combo and table choice, so these controls are disabled.
            cbxDatabases.Enabled = !chkDbAll.Checked;
            chkTable.Enabled = !chkDbAll.Checked;
        }

        /// <summary>
        /// テーブルを選択した場合の処理
        /// </summary>
        private void chkTable_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking keeps the current items but disables the list; EnumBackupObjects then
            // takes every item instead of only the selected ones.
            lstTables.Enabled = chkTable.Checked;
            if (chkTable.Checked == true) {
                // Refills from DbUtils.QueryTables without filtering views, unlike
                // cbxDatabases_SelectedIndexChanged; EnumBackupObjects still drops views through
                // DbUtils.IsView, so they never reach objects.
                lstTables.Items.Clear();
                string[] tables = DbUtils.QueryTables(cbxDatabases.Text);
                foreach(string t in tables)
                    lstTables.Items.Add(t);
            }
        }

        /// <summary>
        /// バックアップディレクトリの参照
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK) {
                txtBackup.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// 保存した設定を読み込む処理
        /// </summary>
        private void btnLoadConf_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                DataSet conf = new DataSet();
                XmlReaderSettings settings = new XmlReaderSettings();
                // With Prohibit the reader throws on a DTD, and the null resolver keeps it from
                // fetching external resources.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader xr = XmlReader.Create(openFileDialog1.FileName, settings))
                    conf.ReadXml(xr);
                objects.Clear();
                // Takes each row's first column as one "database/table" entry, matching the item
                // elements that btnSaveConf_Click writes.
                foreach (DataRow row in conf.Tables[0].Rows) {
                    objects.Add((string)row[0]);
                }
                // A disabled group marks the list as loaded: BackupExecute and btnShow_Click test
                // groupBox1.Enabled and skip EnumBackupObjects, so the controls don't overwrite
                // the loaded list. Nothing in this class enables the group again.
                groupBox1.Enabled = false;
                MessageBox.Show("設定をロードしました。設定結果はコントロールの表示には反映されていません。", "結果", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// バックアップの設定を保存する
        /// </summary>
        private void btnSaveConf_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                
                // 選択されたバックアップ対象のオブジェクト（テーブル）を列挙する
                this.EnumBackupObjects();

                // EnumBackupObjects above runs unconditionally, so saving after a load stores the
                // controls' selection. The file holds a data element with one item element per
                // entry and a newline after each.
                using (XmlWriter xw = XmlWriter.Create(saveFileDialog1.FileName)) {
                    xw.WriteStartDocument();
                    xw.WriteStartElement("data");
                    foreach (string o in objects) {
                        xw.WriteElementString("item", o);
                        xw.WriteString("\n");
                    }
                    xw.WriteEndElement();
                    xw.WriteEndDocument();
                    xw.Close();
                }
                MessageBox.Show("バックアップ設定を保存しました。次回のバックアップのとき、「設定をロード｣により利用できます。", "結果", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 実行ボタン
        /// </summary>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            // Indexes 0, 1 and 2 are the backup, recovery and SQL tabs, added in that order in
            // InitializeComponent.
            switch (this.tabControl1.SelectedIndex) {
                case 0: BackupExecute(); break;   // バックアップ
                case 1: RecoveryExecute(); break;   // リカバリ（リストア）
                case 2: SQL_BackupExecute(); break; // SQLダンプによるバックアップ（データベースのダンプを開く）
            }
        }

        /// <summary>
        /// バックアップの処理
        /// </summary>
        private void BackupExecute()
        {
            try {
                this.UseWaitCursor = true;
                // In the designer, lblBackupStatus lies inside groupBox2's area, so the
                // destination box is hidden while the status shows; finally restores both.
                lblBackupStatus.Visible = true;
                groupBox2.Visible = false;

                // 選択されたバックアップ対象のオブジェクト（テーブル）を列挙する
                if (this.groupBox1.Enabled)   // 設定をロードしたときはその設定
                    this.EnumBackupObjects();

                // my.ini/my.cnf のバックアップ
                File.Copy(Path.Combine(CommonObject.localServer.Path, CommonObject.localServer.ConfFileName), Path.Combine(this.txtBackup.Text, CommonObject.localServer.ConfFileName), true);
                // The config file is copied from the server's Path folder straight into the
                // destination, overwriting an earlier copy; RecoverFiles copies it back from
                // there.
                this.ShowStatus(this.lblBackupStatus, CommonObject.localServer.Path + "\\" + CommonObject.localServer.ConfFileName);

                // MySQLのログ（エラーログ）のバックアップ
                string logFileName = SystemInformation.ComputerName+".err";
                // The log name is the computer name plus ".err", e.g. "PC01.err". If that file is
                // missing, File.Copy throws and the backup ends in the catch below.
                this.ShowStatus(this.lblBackupStatus, CommonObject.localServer.Data_Directory + "\\" + logFileName);
                File.Copy(Path.Combine(CommonObject.localServer.Data_Directory, logFileName), Path.Combine(this.txtBackup.Text, logFileName), true);

                // テーブルのフラッシュとロック
                // MyISAMエンジンの処理
                // ファイルのコピー
                DbUtils.FlushTables();
                try {
                    // FlushTables runs first so the files on disk are current. The finally always
                    // calls UnlockTables, and a copy exception still reaches the outer catch.
                    // Passing false copies .MYD and .MYI as well as .frm.
                    this.CopyMyISAMFiles(CommonObject.localServer.Data_Directory, this.txtBackup.Text, false);
                }
                finally {   // コピーに失敗してもロックを解く
                    DbUtils.UnlockTables();
                }

                // InnoDB files are copied only when the server reports "Running" and the user
                // answers Yes; otherwise only the earlier files are in the backup.
                if (CommonObject.localServer.State == "Running") {   // サーバが実行中なら
                    DialogResult ok = MessageBox.Show("InnoDBのバックアップを行うとき、一般にMySQLサーバを停止させる必要があります。\n" +
                        "このままMySQLサーバを停止させて、バックアップを続行しますか?\n" + 
                        "InnoDBを使用していないなら'No'を選んでください。", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (ok == DialogResult.Yes) {

                        // InnoDBの処理
                        // サーバを停止してからファイルのコピー
                        CommonObject.localServer.Stop();

                        // InnoDBのファイルのコピー
                        this.Copy_ibdata_files(CommonObject.localServer.InnoDb_Directory, this.txtBackup.Text);
                        // Data files go into an InnoDB subfolder and log files into the top of the
                        // destination, the layout that RecoverInnoDB and RecoverFiles read.
                        this.Copy_ib_logfiles(CommonObject.localServer.Data_Directory, this.txtBackup.Text);
                    }
                }


                MessageBox.Show("バックアップが完了しました。MySQLサーバを停止させたときは、MySQLの再起動とログインが必要です。", "結果", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception exp) {
                MessageBox.Show("致命的なエラーが発生したため、バックアップに失敗しました。", "エラー");
                // Only the exception message is logged, and files copied before the failure stay
                // in the destination.
                Logging.AddLog("バックアップに失敗 " + exp.Message, MyLogType.FatalError);
            }
            finally {
                this.UseWaitCursor = false;
                lblBackupStatus.Visible = false;
                groupBox2.Visible = true;
            }
        }

        /// <summary>
        /// リカバリ（リストア）の処理
        /// </summary>
        private void RecoveryExecute()
        {
            // サーバは停止させておく
            if (CommonObject.localServer.State == "Running") {
                // Stop runs before the try block, so its exceptions are neither caught nor logged
                // here. Answering No returns with nothing restored.
                if (MessageBox.Show("リカバリを行うとき、MySQLサーバを停止させる必要があります。\n" +
                    "このままMySQLサーバを停止させてよいですか?", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        this.ShowStatus(this.lblRecover, "MySQLサーバを停止中");
                        CommonObject.localServer.Stop();
                }
                else
                    return;
            }

            // If the server isn't "Running", no question is asked and copying starts at once.
            try {
                this.UseWaitCursor = true;
                lblRecover.Visible = true;

                // InnoDBをリカバリする
                // InnoDBのデータベース以外のファイルのリカバリ
                this.ShowStatus(this.lblRecover, "InnoDBデータファイルをリカバリ中");
                // Each step overwrites server files directly, so a failure leaves the earlier
                // steps applied.
                this.RecoverInnoDB();

                // データをリカバリする
                // InnoDBのデータベースのリカバリ
                this.RecoverData();

                // その他のファイルのリカバリ
                this.ShowStatus(this.lblRecover, "その他のファイルをリカバリ中");
                this.RecoverFiles();



                MessageBox.Show("リカバリが完了しました。MySQLサーバを停止させたため、MySQLの再起動とログインが必要です。", "結果", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception exp) {
                MessageBox.Show("リカバリ中に致命的なエラーが発生しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Logging.AddLog("リカバリの失敗 " + exp.Message, MyLogType.FatalError);
            }
            finally {
                this.UseWaitCursor = false;
                lblRecover.Visible = false;
            }
        }

        private void SQL_BackupExecute()
        {
            // データベースのダンプを開く
            UtilityDlg dlg = new UtilityDlg();
            // Opens UtilityDlg modally with its tab index set to 2; this dialog waits until it
            // closes.
            dlg.SelectedTabIndex = 2;
            dlg.ShowDialog();
        }

        // バックアップするデータベースを列挙する関数
        private void EnumBackupObjects()
        {
            // 選択されたバックアップ対象のオブジェクトを列挙する
            this.objects.Clear();
            // Three sources: every table of every database; the selected list items; or all list
            // items of the chosen database. Views are excluded in each. Example: "shop" with table
            // orders and view v_sum yields only "shop/orders".
            if (this.chkDbAll.Checked)
                foreach (DatabaseObject db in CommonObject.DbCollection) {
                    foreach (string table in CommonObject.QueryTables(db.Name)) {
                        if (DbUtils.IsView(db.Name, table) == false) // ビューは除外
                            this.objects.Add(db.Name + "/" + table);
                    } // foreach
                } // foreach
            else {
                if (chkTable.Checked) {
                    foreach (string t in lstTables.SelectedItems) {
                        if (DbUtils.IsView(cbxDatabases.Text, t) == false) // ビューは除外
                            this.objects.Add(cbxDatabases.Text + "/" + t);
                    }
                }
                else {
                    foreach (string t in lstTables.Items) {
                        if (DbUtils.IsView(cbxDatabases.Text, t) == false) // ビューは除外
                            this.objects.Add(cbxDatabases.Text + "/" + t);
                    }
                }
            }

            // データベースのエンジン種類を確認する
            // MyISAM および InnoDB 以外の場合は注意を出す
            string[] dbAndTable;
            DbEngine en;
            // Makes one engine query per entry until the first that is neither InnoDB nor MyISAM.
            // That entry gets a single warning and ends the loop, but it and later entries stay in
            // objects.
            foreach (string o in objects) {
                dbAndTable = o.Split('/');
                en = DbUtils.GetDbEngineType(dbAndTable[0], dbAndTable[1]);
                // サポート外のものなら
                if (en != DbEngine.InnoDB && en != DbEngine.MyISAM) {
                    MessageBox.Show("MyISAMまたはInnoDB以外のデータベースタイプのバックアップはサポートしていません。", "警告");
                    break;
                }
            } // foreach
        }

        /// <summary>
        /// バックアップに含まれるテーブルを表示させる
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            // After a load the group is disabled, so the loaded list is shown unchanged.
            if (this.groupBox1.Enabled)
                // 選択されたバックアップ対象のオブジェクト（テーブル）を列挙する
                this.EnumBackupObjects();
            BackupListDlg dlg = new BackupListDlg(this.objects);
            dlg.ShowDialog();
        }

        /// <summary>
        /// 表示対象のデータベースが変更された場合
        /// </summary>
        private void cbxDatabases_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new database clears the old items and lists only non-view tables, with one IsView
            // call per table.
            lstTables.Items.Clear();
            string[] tables = DbUtils.QueryTables(cbxDatabases.Text);

            // ビューは追加しない
            foreach (string t in tables)
                if (DbUtils.IsView(cbxDatabases.Text, t) == false)
                    lstTables.Items.Add(t);
        }

        // ib_logfileN をコピーする（バックアップ）
        // InnoDB型データベースを使用中なら必要
        private void Copy_ib_logfiles(string srcDir, string destDir)
        {
            // Adds a trailing separator for plain concatenation. An empty path makes the index -1
            // and throws IndexOutOfRangeException, which BackupExecute catches.
            if (srcDir[srcDir.Length - 1] != Path.DirectorySeparatorChar)
                srcDir += Path.DirectorySeparatorChar;
            if (destDir[destDir.Length - 1] != Path.DirectorySeparatorChar)
                destDir += Path.DirectorySeparatorChar;

            // ib_logfile の存在チェック
            int fileNo = 0;
            // Starts at 0 and stops at the first missing number. With ib_logfile0 and ib_logfile1
            // present, two files are copied and the loop ends at ib_logfile2.
            while (File.Exists(srcDir + "ib_logfile" + fileNo)) {
                string src = srcDir + "ib_logfile" + fileNo;
                string dest = destDir + "ib_logfile" + fileNo;
                File.Copy(src, dest, true);
                fileNo++;
            }
        }

        // ibdataN をコピーする（InnoDBのバックアップ）
        private void Copy_ibdata_files(string srcDir, string destDir)
        {
            if (srcDir[srcDir.Length - 1] != Path.DirectorySeparatorChar)
                srcDir += Path.DirectorySeparatorChar;
            if (destDir[destDir.Length - 1] != Path.DirectorySeparatorChar)
                destDir += Path.DirectorySeparatorChar;

            // フォルダを作る
            if (Directory.Exists(Path.Combine(destDir, "InnoDB")) == false)
                Directory.CreateDirectory(Path.Combine(destDir, "InnoDB"));


            // ibdata の存在チェック
            int fileNo = 1;
            // Starts at 1 (ibdata1, ibdata2, ...) and stops at the first gap. The InnoDB folder is
            // created above because File.Copy doesn't create directories.
            while (File.Exists(srcDir + "ibdata" + fileNo)) {
                string src = srcDir + "ibdata" + fileNo;
                string dest = Path.Combine(destDir, "InnoDB", "ibdata" + fileNo);
                File.Copy(src, dest, true);
                fileNo++;
            }
        }

        // .frm, .MYI, .MYD ファイルをコピーする
        // 引数によって frm ファイルのみコピーの場合もあり
        private void CopyMyISAMFiles(string srcDir, string destDir, bool frmOnly)
        {
            // Only destDir is normalized; srcDir + dbName relies on the data directory already
            // ending with a separator.
            if (destDir[destDir.Length - 1] != Path.DirectorySeparatorChar)
                destDir += Path.DirectorySeparatorChar;

            // それぞれの選択されたテーブルについて
            string[] dbAndTable;
            string dbName;
            string tableName;
            foreach (string o in objects) {
                dbAndTable = o.Split('/');
                // dbAndTable[0] がデータベース名。dbAndTable[1] がテーブル名
                dbName = dbAndTable[0];
                tableName = dbAndTable[1];

                string sourceDir;
                // A database with no folder under srcDir is skipped silently, as is any missing
                // file, so tables without MyISAM files add only whatever .frm exists.
                if (Directory.Exists(srcDir + dbName)) {
                    // フォルダを作る
                    if (Directory.Exists(destDir + dbName) == false)
                        Directory.CreateDirectory(destDir + dbName);

                    // .frm ファイル
                    sourceDir = Path.Combine(srcDir, dbName) + Path.DirectorySeparatorChar;
                    if (File.Exists(sourceDir + tableName + ".frm")) {
                        string src, dest;
                        src = sourceDir + tableName + ".frm";
                        dest = Path.Combine(destDir, dbName, tableName + ".frm");
                        this.ShowStatus(this.lblBackupStatus, sourceDir + tableName + ".frm");
                        File.Copy(src, dest, true);
                    }

                    // With frmOnly true only .frm files are copied; BackupExecute passes false.
                    if (!frmOnly) {
                        // .MYD ファイル
                        if (File.Exists(sourceDir + tableName + ".MYD")) {
                            string src, dest;
                            src = sourceDir + tableName + ".MYD";
                            dest = Path.Combine(destDir, dbName, tableName + ".MYD");
                            this.ShowStatus(this.lblBackupStatus, sourceDir + tableName + ".MYD");
                            File.Copy(src, dest, true);
                        }

                        // .MYI ファイル
                        if (File.Exists(sourceDir + tableName + ".MYI")) {
                            string src, dest;
                            src = sourceDir + tableName + ".MYI";
                            dest = Path.Combine(destDir, dbName, tableName + ".MYI");
                            this.ShowStatus(this.lblBackupStatus, sourceDir + tableName + ".MYI");
                            File.Copy(src, dest, true);
                        }
                    }
                }
            }
        }

        // テーブルが MyISAMなら true
        private bool IsMyISAM(string dbName, string tableName)
        {
            // Each helper makes its own GetDbEngineType call; nothing is cached.
            DbEngine en = DbUtils.GetDbEngineType(dbName, tableName);
            return en == DbEngine.MyISAM;
        }

        // テーブルが InnoDBなら true
        private bool IsInnoDB(string dbName, string tableName)
        {
            DbEngine en = DbUtils.GetDbEngineType(dbName, tableName);
            return en == DbEngine.InnoDB;
        }

        private void btnBrowse2_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK) {
                this.txtReovery.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The three setting buttons act on the backup selection, so they are enabled only on
            // tab 0.
            this.btnLoadConf.Enabled = this.tabControl1.SelectedIndex == 0;
            this.btnSaveConf.Enabled = this.tabControl1.SelectedIndex == 0;
            this.btnShow.Enabled = this.tabControl1.SelectedIndex == 0;
        }

        /// <summary>
        /// InnoDBのデータファイル（ibdata）をリカバリする
        /// </summary>
        private void RecoverInnoDB()
        {
            string recoveryDir = this.txtReovery.Text;
            // InnoDBのファイルのリストア
            if (txtReovery.Text[txtReovery.Text.Length - 1] != Path.DirectorySeparatorChar)
                recoveryDir += Path.DirectorySeparatorChar;


            // ibdata の存在チェック
            string sourceIbData;
            string destIbData;
            int fileNo = 1;
            // Mirrors Copy_ibdata_files: copies ibdata1, ibdata2, ... from the backup's InnoDB
            // subfolder into the server's InnoDB directory until a number is missing.
            while (File.Exists(Path.Combine(recoveryDir, "InnoDB", "ibdata" + fileNo))) {
                sourceIbData = Path.Combine(recoveryDir, "InnoDB", "ibdata" + fileNo);
                destIbData = Path.Combine(CommonObject.localServer.InnoDb_Directory, "ibdata" + fileNo);
                File.Copy(sourceIbData, destIbData, true);
                fileNo++;
            }
        }

        /// <summary>
        /// データのリカバリ  バックアップ内の InnoDB ディレクトリは除く
        /// </summary>
        private void RecoverData()
        {
            string recoveryDir = this.txtReovery.Text;
            if (txtReovery.Text[txtReovery.Text.Length - 1] != Path.DirectorySeparatorChar)
                recoveryDir += Path.DirectorySeparatorChar;

            // Every subfolder except InnoDB is taken as a database folder, and only its top-level
            // files are copied. Example: backup\shop\orders.MYD goes to Data_Directory +
            // "shop\orders.MYD". Server folders absent from the backup are left alone.
            string[] dirs = Directory.GetDirectories(recoveryDir);
            foreach(string dir in dirs) {
                if (Path.GetFileName(dir) == "InnoDB")
                    continue;

                DirectoryInfo di = new DirectoryInfo(dir);
                // Plain concatenation: Data_Directory must already end with a separator.
                string destDir = CommonObject.localServer.Data_Directory + di.Name;

                // フォルダを作る
                if (Directory.Exists(destDir) == false)
                    Directory.CreateDirectory(destDir);

                this.ShowStatus(this.lblRecover, "\"" + destDir + "\"をリカバリ中");

                string[] files = Directory.GetFiles(recoveryDir + di.Name);
                foreach(string file in files) {
                    FileInfo fi = new FileInfo(file);
                    string sourcFile = Path.Combine(dir, fi.Name);
                    string destFile = Path.Combine(destDir, fi.Name);
                    File.Copy(sourcFile, destFile, true);
                }
            }
        }

        /// <summary>
        /// ファイルのリカバリ my.ini/my.cnf, ib_logfile, エラーログ
        /// </summary>
        private void RecoverFiles()
        {
            string recoveryDir = this.txtReovery.Text;
            if (txtReovery.Text[txtReovery.Text.Length - 1] != Path.DirectorySeparatorChar)
                recoveryDir += Path.DirectorySeparatorChar;

            // my.ini/my.cnf のコピー
            File.Copy(recoveryDir + CommonObject.localServer.ConfFileName, Path.Combine(CommonObject.localServer.Path, CommonObject.localServer.ConfFileName), true);

            // ib_logfile の存在チェック
            string[] files = Directory.GetFiles(recoveryDir);
            foreach (string file in files) {
                // The match is tested on the full path from GetFiles, not only the name; each
                // top-level match goes into the data directory under its own name.
                if (file.IndexOf("ib_logfile") >= 0) {
                    FileInfo fi = new FileInfo(file);
                    string destLogFile = CommonObject.localServer.Data_Directory + fi.Name;
                    File.Copy(file, destLogFile, true);
                }
            }

            // エラーログのコピー
            string logFileName = SystemInformation.ComputerName + ".err";
            // Both the config file and the error log must exist in the backup; a missing one
            // throws into RecoveryExecute's catch after the earlier steps are already applied.
            File.Copy(recoveryDir + logFileName, CommonObject.localServer.Data_Directory + logFileName, true);
        }

        private void ShowStatus(Label label, string message)
        {
            label.Text = message;
            // DoEvents lets the label repaint during synchronous copies on the UI thread. It also
            // runs other queued messages, so clicks can start handlers in the middle of an
            // operation.
            Application.DoEvents();
        }
    }
}
