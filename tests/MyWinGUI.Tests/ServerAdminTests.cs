/*
 * Tests the backup and restore dialog, the server admin dialog, the conf-file reader and writer,
 * and the replication dialog against the local MySQL server that other tests also use.
 * UseLocalServer sets up CommonObject as the main form does, including CommonObject.localServer
 * built from a mysql_conf.xml, and runs before these dialogs are created. The dialogs open their
 * own modal windows, so timer callbacks such as AnswerFileDialog and ReadBackupList act on those
 * windows while a button click is still running. Get reads private fields of the WinForms file
 * dialogs for this. Tests that stop the server call EnsureStarted in a finally block, so later
 * tests get a running server and a fresh connection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MyWinGUI;
using MySql.Data.MySqlClient;
using Xunit;

namespace MyWinGUI.Tests
{
    // バックアップと復元、サーバの管理、レプリケーション。
    // サーバを止めるテストは最後に必ず起動し直す (サーバは他のテストと共有)
    public class ServerAdminTests
    {
        /// <summary>
        /// Data directory the tests read table files from directly and check for leftover folders
        /// in.
        /// </summary>
        const string DataDir = "/var/lib/mysql/";

        // リポジトリのファイル (stubs/mysql_conf.xml は README の起動手順でプログラムの横に置くもの)
        static string RepoFile(string path)
        {
            // Walks from the test binary's folder up through each parent until the relative path
            // exists there, so repository files are found wherever the build output sits.
            for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
            {
                if (File.Exists(Path.Combine(d.FullName, path))) return Path.Combine(d.FullName, path);
            }
            // No ancestor folder holds the file, so the relative path is reported as missing.
            throw new FileNotFoundException(path);
        }

        static string ConfXml { get { return RepoFile("stubs/mysql_conf.xml"); } }

        // MainForm と同じく mysql_conf.xml から CommonObject.localServer を作る
        static MySQL UseLocalServer(string confXml)
        {
            TestDb.Connect();
            CommonObject.DbCollection = new MyDbCollection();
            CommonObject.DbCollection.EnumDatabases(CommonObject.CurrentConnection);
            // Built last, after the connection and the database list are in place.
            CommonObject.localServer = new MySQL(confXml);
            return CommonObject.localServer;
        }

        // サーバが止まっていれば起動し、接続し直す
        static void EnsureStarted()
        {
            // Start is called only when the state is not Running, so on a running server this just
            // waits for ping and reconnects.
            if (CommonObject.localServer.State != "Running")
                CommonObject.localServer.Start();
            // Polls mysqladmin ping once a second, up to 60 tries, stopping as soon as it exits
            // with 0.
            for (int i = 0; i < 60 && Run("mysqladmin", "-u" + TestDb.User + " -p" + TestDb.Password + " ping") != 0; i++)
                System.Threading.Thread.Sleep(1000);
            // Pools are cleared after disconnecting so the next Connect does not reuse a pooled
            // connection opened before the server stopped.
            CommonObject.MyDisconnect();
            MySqlConnection.ClearAllPools();
            TestDb.Connect();
        }

        static int Run(string file, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo(file, args);
            psi.UseShellExecute = false;
            // Output is redirected so the child does not write into the test output; standard
            // output is read to the end before WaitForExit.
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            using (Process p = Process.Start(psi))
            {
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        // private なフィールド (基底クラスのものも)
        static T Get<T>(object o, string field)
        {
            // Starts at the runtime type and moves up through base types, so a private field
            // declared on a base class is found too.
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
            }
        }

        // action の間に開いたファイルダイアログに path を入れて開く/保存する
        static void AnswerFileDialog(FileDialog fd, string path, Action action)
        {
            // A UI-thread timer is used because the file dialog opens modally inside action, which
            // holds this thread until the dialog is answered.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // Acts only once the dialog's private form field holds a visible form.
                Form form = Get<Form>(fd, "form");
                if (form != null && form.Visible)
                {
                    // Putting the path into the file-name box and clicking the open/save button
                    // answers the dialog as a user would.
                    Get<ComboBox>(fd, "fileNameComboBox").Text = path;
                    Get<Button>(fd, "openSaveButton").PerformClick();
                }
            };
            timer.Start();
            // The timer is stopped in finally, so it cannot keep firing into later code if action
            // throws.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        // action の間に開いた BackupListDlg の一覧を読んで閉じる
        static List<string> ReadBackupList(Action action)
        {
            List<string> items = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    // Only a visible BackupListDlg is read; each item becomes a
                    // first-column/second-column string, such as database/table.
                    if (f is BackupListDlg && f.Visible)
                    {
                        foreach (ListViewItem item in UiHelper.Find<ListView>(f, "lvwObjects").Items)
                            items.Add(item.Text + "/" + item.SubItems[1].Text);
                        UiHelper.Find<Button>(f, "btnOK").PerformClick();
                        // Leaves the loop as soon as the list has been closed.
                        break;
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return items;
        }

        // テーブルを選んで設定を保存し、別のダイアログでその設定をロードして (サーバを止めずに) バックアップする
        [Fact]
        public void BackupUsesSavedSelectionAndCopiesMyIsamConfAndErrorLog()
        {
            string db = TestDb.NewDatabase("t10_backup");
            // item and memo are MyISAM, stock is InnoDB; only item and stock are selected, so
            // memo's files must not appear in the backup.
            DbUtils.Execute(db, "CREATE TABLE item (id INT PRIMARY KEY, name VARCHAR(10)) ENGINE=MyISAM");
            DbUtils.Execute(db, "CREATE TABLE memo (id INT PRIMARY KEY) ENGINE=MyISAM");
            DbUtils.Execute(db, "CREATE TABLE stock (id INT PRIMARY KEY) ENGINE=InnoDB");
            DbUtils.Execute(db, "INSERT INTO item VALUES (1, 'pen'), (2, 'pad')");
            MySQL server = UseLocalServer(ConfXml);
            string dir = TestDb.NewFolder("t10_backup");
            string settings = Path.Combine(TestDb.NewFolder("t10_backup_conf"), "objects.xml");

            List<string> shown = null;
            UiHelper.ShowAndAnswer(new BackupDlg(), d =>
            {
                UiHelper.Find<ComboBox>(d, "cbxDatabases").Text = db;
                UiHelper.Find<CheckBox>(d, "chkTable").Checked = true;
                ListBox tables = UiHelper.Find<ListBox>(d, "lstTables");
                // IndexOf finds each table's position in the list box so exactly these two are
                // selected.
                tables.SetSelected(tables.Items.IndexOf("item"), true);
                tables.SetSelected(tables.Items.IndexOf("stock"), true);
                // btnShow opens a BackupListDlg modally; ReadBackupList reads it and closes it
                // while the click is still running.
                shown = ReadBackupList(() => UiHelper.Find<Button>(d, "btnShow").PerformClick());
                // Saving shows a save file dialog, which gets the settings path, and any message
                // box is answered OK.
                UiHelper.AnswerMessageBoxes(DialogResult.OK, () =>
                    AnswerFileDialog(Get<SaveFileDialog>(d, "saveFileDialog1"), settings,
                        () => UiHelper.Find<Button>(d, "btnSaveConf").PerformClick()));
                UiHelper.Find<Button>(d, "btnClose").PerformClick();
            });
            Assert.Equal(new[] { db + "/item", db + "/stock" }, shown.ToArray());
            // The saved file lists each chosen object as a database/table item element.
            Assert.Contains("<item>" + db + "/stock</item>", File.ReadAllText(settings));

            List<string> messages = null;
            bool statusShown = false;
            // A second, new dialog shows that the selection comes from the saved file, not from
            // state left in the first dialog.
            UiHelper.ShowAndAnswer(new BackupDlg(), d =>
            {
                UiHelper.AnswerMessageBoxes(DialogResult.OK, () =>
                    AnswerFileDialog(Get<OpenFileDialog>(d, "openFileDialog1"), settings,
                        () => UiHelper.Find<Button>(d, "btnLoadConf").PerformClick()));
                shown = ReadBackupList(() => UiHelper.Find<Button>(d, "btnShow").PerformClick());
                UiHelper.Find<TextBox>(d, "txtBackup").Text = dir;
                Label status = UiHelper.Find<Label>(d, "lblBackupStatus");
                // The status label is checked through its text changes, recording whether it was
                // visible at any of them.
                status.TextChanged += delegate { statusShown |= status.Visible; };
                // InnoDB のためにサーバを止めるかの問いには No
                messages = UiHelper.AnswerMessageBoxes(DialogResult.No, () => UiHelper.Find<Button>(d, "btnExecute").PerformClick());
                UiHelper.Find<Button>(d, "btnClose").PerformClick();
            });
            Assert.Equal(new[] { db + "/item", db + "/stock" }, shown.ToArray());
            // The last captured message reports completion; earlier ones, such as the stop-server
            // question, come before it.
            Assert.Contains("バックアップが完了しました。", messages[messages.Count - 1]);
            Assert.True(statusShown);
            // The backup folder gets a copy of the server's conf file with the same text.
            Assert.Equal(File.ReadAllText(Path.Combine(server.Path, server.ConfFileName)), File.ReadAllText(Path.Combine(dir, server.ConfFileName)));
            // The error log is copied under the computer name with an .err extension.
            Assert.True(File.Exists(Path.Combine(dir, SystemInformation.ComputerName + ".err")));
            // MyISAM data is compared byte for byte with the file in the data directory.
            Assert.Equal(File.ReadAllBytes(DataDir + db + "/item.MYD"), File.ReadAllBytes(Path.Combine(dir, db, "item.MYD")));
            Assert.True(File.Exists(Path.Combine(dir, db, "item.MYI")));
            // stock was selected, so its .frm is in the backup; memo was not, so its .frm is
            // absent.
            Assert.True(File.Exists(Path.Combine(dir, db, "stock.frm")));
            Assert.False(File.Exists(Path.Combine(dir, db, "memo.frm")));
            // Answering No to the stop question kept the server running.
            Assert.Equal("Running", server.State);
        }

        // ファイルのコピーに失敗しても FLUSH TABLES WITH READ LOCK を解く
        [Fact]
        public void FailedBackupReleasesReadLock()
        {
            string db = TestDb.NewDatabase("t10_lock");
            DbUtils.Execute(db, "CREATE TABLE item (id INT) ENGINE=MyISAM");
            UseLocalServer(ConfXml);
            string dir = TestDb.NewFolder("t10_lock");
            File.WriteAllText(Path.Combine(dir, db), "");   // データベースのフォルダを作れない
            try
            {
                List<string> messages = null;
                UiHelper.ShowAndAnswer(new BackupDlg(), d =>
                {
                    UiHelper.Find<ComboBox>(d, "cbxDatabases").Text = db;
                    UiHelper.Find<TextBox>(d, "txtBackup").Text = dir;
                    messages = UiHelper.AnswerMessageBoxes(DialogResult.No, () => UiHelper.Find<Button>(d, "btnExecute").PerformClick());
                    UiHelper.Find<Button>(d, "btnClose").PerformClick();
                });
                // The first message is the fatal-failure text.
                Assert.Equal("致命的なエラーが発生したため、バックアップに失敗しました。", messages[0]);
                // This insert can only succeed if the read lock taken for the backup was released
                // after the failure.
                DbUtils.Execute(db, "INSERT INTO item VALUES (1)");
            }
            finally
            {
                // Releases any lock left behind so later tests on the shared server are not
                // blocked.
                DbUtils.UnlockTables();
            }
        }

        // サーバを止めて InnoDB のファイルもバックアップし、InnoDB の行を変えて MyISAM のテーブルを削除したあと、
        // 止めたサーバにバックアップが持つもの (共有の InnoDB ファイルも) を復元する。MariaDB 自身の InnoDB の表も壊れない
        [Fact]
        public void RestoreFromBackupTakenWithServerStopped()
        {
            string db = TestDb.NewDatabase("t10_restore");
            DbUtils.Execute(db, "CREATE TABLE item (id INT PRIMARY KEY) ENGINE=MyISAM");
            DbUtils.Execute(db, "CREATE TABLE memo (id INT PRIMARY KEY) ENGINE=MyISAM");
            DbUtils.Execute(db, "CREATE TABLE stock (id INT PRIMARY KEY) ENGINE=InnoDB");
            DbUtils.Execute(db, "INSERT INTO item VALUES (1), (2)");
            DbUtils.Execute(db, "INSERT INTO memo VALUES (5)");
            DbUtils.Execute(db, "INSERT INTO stock VALUES (10), (20)");
            MySQL server = UseLocalServer(ConfXml);
            string dir = Path.Combine(TestDb.NewFolder("t10_restore"), "InnoDB", "backup");     // InnoDB という名前のフォルダの中にバックアップする
            Directory.CreateDirectory(dir);
            try
            {
                List<string> backup = null, restore = null;
                string stateAfterBackup = null;
                UiHelper.ShowAndAnswer(new BackupDlg(), d =>
                {
                    UiHelper.Find<ComboBox>(d, "cbxDatabases").Text = db;
                    UiHelper.Find<TextBox>(d, "txtBackup").Text = dir;
                    // Answering Yes to the stop question makes the backup stop the server so
                    // InnoDB files are copied too.
                    backup = UiHelper.AnswerMessageBoxes(DialogResult.Yes, () => UiHelper.Find<Button>(d, "btnExecute").PerformClick());
                    // Read right after the backup, before EnsureStarted starts the server again.
                    stateAfterBackup = server.State;

                    EnsureStarted();
                    // Three changes after the backup (a MyISAM row deleted, an InnoDB row changed,
                    // a MyISAM table dropped) that the restore has to undo.
                    DbUtils.Execute(db, "DELETE FROM item WHERE id = 2");
                    DbUtils.Execute(db, "UPDATE stock SET id = 30 WHERE id = 20");
                    DbUtils.Execute(db, "DROP TABLE memo");
                    // The restore runs against a stopped server.
                    server.Stop();

                    // Tab 1 makes btnExecute run the restore, pointed at the same backup folder.
                    UiHelper.Find<TabControl>(d, "tabControl1").SelectedIndex = 1;
                    UiHelper.Find<TextBox>(d, "txtReovery").Text = dir;
                    restore = UiHelper.AnswerMessageBoxes(DialogResult.OK, () => UiHelper.Find<Button>(d, "btnExecute").PerformClick());
                    UiHelper.Find<Button>(d, "btnClose").PerformClick();
                });
                Assert.Contains("バックアップが完了しました。", backup[backup.Count - 1]);
                Assert.Equal("Stopped", stateAfterBackup);
                Assert.Contains("リカバリが完了しました。", restore[0]);
                // The backup folder's InnoDB parent name must not lead the restore to create an
                // InnoDB folder in the data directory.
                Assert.False(Directory.Exists(DataDir + "InnoDB"));
                EnsureStarted();
                // All values from before the changes are back: item 1,2, stock 10,20 and the
                // dropped memo with 5.
                Assert.Equal("1,2", TestDb.Scalar("SELECT GROUP_CONCAT(id ORDER BY id) FROM t10_restore.item"));
                Assert.Equal("10,20", TestDb.Scalar("SELECT GROUP_CONCAT(id ORDER BY id) FROM t10_restore.stock"));
                Assert.Equal(5, Convert.ToInt32(TestDb.Scalar("SELECT id FROM t10_restore.memo")));
                // The last row of CHECK TABLE carries its overall status; OK shows the server's
                // own InnoDB table survived restoring the shared files.
                System.Data.DataTable check = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, "CHECK TABLE mysql.innodb_table_stats").Tables[0];
                Assert.Equal("OK", check.Rows[check.Rows.Count - 1]["Msg_text"]);
            }
            finally
            {
                // In finally, a stray InnoDB folder is removed and the server restarted even if an
                // assert failed.
                if (Directory.Exists(DataDir + "InnoDB")) Directory.Delete(DataDir + "InnoDB", true);
                EnsureStarted();
            }
        }

        // サービスの状態を表示し、停止・開始して (MainForm へのイベント)、設定ファイルの値を書き換える
        [Fact]
        public void AdminStopsAndStartsServiceAndWritesConfValue()
        {
            string dir = TestDb.NewFolder("t10_admin");
            string cnf = Path.Combine(dir, "my.cnf");
            File.WriteAllText(cnf, "# サンプル\n[mysqld]\nmax_connections = 100\nserver_id=1\n");
            string xml = Path.Combine(dir, "mysql_conf.xml");
            // Copies the real conf xml but points its directory and file name at the temporary
            // my.cnf, so writing does not touch the server's own conf file.
            File.WriteAllText(xml, File.ReadAllText(ConfXml).Replace("/etc/mysql/mariadb.conf.d", dir).Replace("60-mywingui.cnf", "my.cnf"));
            MySQL server = UseLocalServer(xml);
            List<string> seen = new List<string>();
            DbAdminDlg dlg = new DbAdminDlg();
            // Each event records the server state at the moment it fires, showing that stop is
            // reported once stopped and start once running.
            dlg.OnSessionStart += delegate { seen.Add("start " + server.State); };
            dlg.OnSessionStop += delegate { seen.Add("stop " + server.State); };
            try
            {
                UiHelper.ShowAndAnswer(dlg, d =>
                {
                    Label state = UiHelper.Find<Label>(d, "lblState");
                    seen.Add(state.Text);
                    // Stopping asks for confirmation, answered Yes.
                    UiHelper.AnswerMessageBoxes(DialogResult.Yes, () => UiHelper.Find<Button>(d, "btnStop").PerformClick());
                    seen.Add(state.Text);
                    UiHelper.Find<Button>(d, "btnStart").PerformClick();
                    seen.Add(state.Text);
                    // Conf rows are keyed section.name, so this selects max_connections under
                    // mysqld.
                    UiHelper.Find<ListView>(d, "lvwConf").Items["mysqld.max_connections"].Selected = true;
                    UiHelper.Find<TextBox>(d, "txtValue").Text = "200";
                    UiHelper.Find<Button>(d, "btnSet").PerformClick();
                    // OK writes the changed values and shows a message box, answered OK.
                    UiHelper.AnswerMessageBoxes(DialogResult.OK, () => UiHelper.Find<Button>(d, "btnOK").PerformClick());
                });
            }
            finally
            {
                // Restarts the server even if the test failed while it was stopped.
                EnsureStarted();
            }
            Assert.Equal(new[] { "実行中 (Running)", "stop Stopped", "停止中 (Stopped)", "start Running", "実行中 (Running)" }, seen.ToArray());
            // Only the edited line changes, and it loses the spaces around =: max_connections =
            // 100 becomes max_connections=200.
            Assert.Equal("# サンプル\n[mysqld]\nmax_connections=200\nserver_id=1\n", File.ReadAllText(cnf));
        }

        // 設定ファイル: 読むときは = の前後の空白を除く。書くときはコメントと = のない行を残す
        [Fact]
        public void ConfFileReadAndWrite()
        {
            string cnf = Path.Combine(TestDb.NewFolder("t10_conf"), "my.cnf");
            File.WriteAllText(cnf, "# コメント\n[mysqld]\ndatadir = /var/lib/mysql\n\n[client]\nport=3306\n");
            MySQL m = new MySQL(ConfXml);
            // Keys join section and name; the comment and blank line yield no entries, and spaces
            // around = are trimmed from the value.
            Dictionary<string, string> data = m.ReadConfFile(cnf);
            Assert.Equal(new[] { "mysqld.datadir", "client.port" }, data.Keys.ToArray());
            Assert.Equal("/var/lib/mysql", data["mysqld.datadir"]);

            data["client.port"] = "3307";
            // WriteConfFile rewrites lines that contain = in place, keeping comments, section
            // headers and blank lines.
            Assert.True(m.WriteConfFile(cnf, data));
            Assert.Equal("# コメント\n[mysqld]\ndatadir=/var/lib/mysql\n\n[client]\nport=3307\n", File.ReadAllText(cnf));

            // A line without = is added to check that it survives a write.
            File.AppendAllText(cnf, "skip-name-resolve\n");
            data["client.port"] = "3308";
            Assert.True(m.WriteConfFile(cnf, data));
            Assert.EndsWith("port=3308\nskip-name-resolve\n", File.ReadAllText(cnf));
            // SaveAll writes from the dictionary alone, so the comment, blank line and the line
            // without = are not in its output.
            m.SaveAll(cnf, data);
            Assert.Equal("[client]\n[mysqld]\ndatadir=/var/lib/mysql\n[client]\nport=3308\n", File.ReadAllText(cnf));
        }

        // 2 台目のサーバ (マスター) からこのサーバへレプリケーションする
        [Fact]
        public void ReplicationFromSecondLocalServer()
        {
            TestDb.Connect();
            string script = RepoFile("tests/MyWinGUI.Tests/replication-master.sh");
            string master = "server=127.0.0.1;port=3307;uid=" + TestDb.User + ";pwd=" + TestDb.Password;
            // Starts the second server with the script only if nothing answers on port 3307, and
            // remembers that so finally stops only a server this test started.
            bool running = Run("mysqladmin", "-h127.0.0.1 -P3307 -u" + TestDb.User + " -p" + TestDb.Password + " ping") == 0;
            if (!running) Assert.Equal(0, Run("bash", script + " start"));
            // マスターの管理ユーザーのパスワードに ; と =
            MySqlHelper.ExecuteNonQuery(master, "CREATE OR REPLACE USER 't10_master'@'%' IDENTIFIED BY 'p;w=1'; GRANT ALL ON *.* TO 't10_master'@'%' WITH GRANT OPTION");
            try
            {
                DbUtils.Execute(null, "DROP DATABASE IF EXISTS t10_repl");
                ReplicationDlg dlg = new ReplicationDlg();
                List<string> messages = null;
                object row = null, row8 = null;
                string running1 = null, running2 = null;
                List<string> noPort = null;
                UiHelper.ShowAndAnswer(dlg, d =>
                {
                    // A host with a colon but no port must be refused with a single message box.
                    UiHelper.Find<TextBox>(d, "txtHost").Text = "127.0.0.1:";
                    UiHelper.Find<TextBox>(d, "txtMasterUser").Text = "t10_master";
                    UiHelper.Find<TextBox>(d, "txtMasterPassword").Text = "p;w=1";
                    UiHelper.Find<TextBox>(d, "txtUser").Text = "t10_repl";
                    UiHelper.Find<TextBox>(d, "txtPassword").Text = "t10pw";
                    noPort = UiHelper.AnswerMessageBoxes(DialogResult.OK, () => UiHelper.Find<Button>(d, "btnStart").PerformClick());
                    UiHelper.Find<TextBox>(d, "txtHost").Text = "127.0.0.1:3307";
                    // With the port, starting succeeds, and the dialog creates the replication
                    // user on the master, as the later SHOW GRANTS check confirms.
                    messages = UiHelper.AnswerMessageBoxes(DialogResult.OK, () => UiHelper.Find<Button>(d, "btnStart").PerformClick());
                    // The database is created on the master after replication started, so its
                    // arrival on this server shows the stream works.
                    MySqlHelper.ExecuteNonQuery(master, "DROP DATABASE IF EXISTS t10_repl; CREATE DATABASE t10_repl; CREATE TABLE t10_repl.t (id INT PRIMARY KEY); INSERT INTO t10_repl.t VALUES (7)");
                    // Polls up to 50 times at 200 ms (about 10 seconds), querying the row only
                    // once the schema exists so a missing table raises no error.
                    for (int i = 0; i < 50 && row == null; i++)
                    {
                        System.Threading.Thread.Sleep(200);
                        if (Convert.ToInt32(TestDb.Scalar("SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = 't10_repl'")) > 0)
                            row = TestDb.Scalar("SELECT id FROM t10_repl.t WHERE id = 7");
                    }
                    ListView status = UiHelper.Find<ListView>(d, "lvwStatus");
                    UiHelper.Find<Button>(d, "btnRefresh").PerformClick();
                    // Both thread columns joined, so YesYes means both run and NoNo means both
                    // stopped.
                    running1 = status.Items["Slave_IO_Running"].SubItems[1].Text + status.Items["Slave_SQL_Running"].SubItems[1].Text;
                    UiHelper.Find<Button>(d, "btnStop").PerformClick();
                    running2 = status.Items["Slave_IO_Running"].SubItems[1].Text + status.Items["Slave_SQL_Running"].SubItems[1].Text;
                    // 止めている間にマスターで書いた行も、もう一度開始すると届く (止めたところから続ける)
                    MySqlHelper.ExecuteNonQuery(master, "INSERT INTO t10_repl.t VALUES (8)");
                    messages.AddRange(UiHelper.AnswerMessageBoxes(DialogResult.OK, () => UiHelper.Find<Button>(d, "btnStart").PerformClick()));
                    // The same 10-second poll, for the row written while replication was stopped.
                    for (int i = 0; i < 50 && row8 == null; i++)
                    {
                        System.Threading.Thread.Sleep(200);
                        row8 = TestDb.Scalar("SELECT id FROM t10_repl.t WHERE id = 8");
                    }
                    UiHelper.Find<Button>(d, "btnCancel").PerformClick();
                });
                Assert.StartsWith("レプリケーションを開始できませんでした。", Assert.Single(noPort));
                Assert.Contains("GRANT REPLICATION SLAVE ON *.* TO `t10_repl`@`%`", MySqlHelper.ExecuteScalar(master, "SHOW GRANTS FOR 't10_repl'@'%'").ToString());
                Assert.Equal(7, Convert.ToInt32(row));
                Assert.Equal("YesYes", running1);
                Assert.Equal("NoNo", running2);
                Assert.Equal(new[] { "レプリケーションを開始しました。", "レプリケーションを開始しました。" }, messages.ToArray());
                Assert.Equal(8, Convert.ToInt32(row8));
                // The host with its port is kept in CommonObject.PermObject.ReplHost.
                Assert.Equal("127.0.0.1:3307", CommonObject.PermObject.ReplHost);
            }
            finally
            {
                // Replication is stopped and its settings cleared on this server so later tests
                // receive nothing from the master.
                DbUtils.Execute(null, "STOP SLAVE");
                DbUtils.Execute(null, "RESET SLAVE ALL");
                DbUtils.Execute(null, "DROP DATABASE IF EXISTS t10_repl");
                MySqlHelper.ExecuteNonQuery(master, "DROP USER IF EXISTS 't10_master'@'%'");
                if (!running) Run("bash", script + " stop");
            }
        }
    }
}
