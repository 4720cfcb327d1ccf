/*
 * Exercises the utility dialog's mysqladmin, mysqlcheck, mysqldump, SQL-file and extension tabs,
 * and the import and export dialog, against a live server. Each dialog is opened modally, and its
 * controls are clicked from the Shown handler or, for nested dialogs, from timers. Each test
 * creates its own database and folder and calls Login to build the shared database list and SQL
 * history. Message boxes are answered with a fixed button through Boxes. Results are checked in
 * the dialogs' text boxes, in files written by the server or external tools, and through queries
 * made with TestDb.Scalar.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace MyWinGUI.Tests
{
    // ユーティリティ (mysqladmin / mysqlcheck / mysqldump / SQLファイル) とインポート・エクスポート。
    // stubs/ の mysqladmin.exe などが PATH にあること (README のテストコマンド)
    public class UtilityImportExportTests
    {
        // ログイン後の MainForm と同じ共有オブジェクト
        private static void Login()
        {
            // Same order as after login: the connection must exist before the database list can be
            // filled from it.
            TestDb.Connect();
            CommonObject.DbCollection = new MyDbCollection();
            CommonObject.DbCollection.EnumDatabases(CommonObject.CurrentConnection);
            // History is created only once, so entries from earlier tests remain in it.
            if (CommonObject.SqlHistory == null) CommonObject.SqlHistory = new SQLHistory(10);
        }

        // サーバ (mysql ユーザー) も書き込めるフォルダ
        private static string SharedFolder(string name)
        {
            string dir = TestDb.NewFolder(name);
            // Lets every user write here because the server process writes dump and OUTFILE output
            // into this folder; WaitForExit makes the mode change finish before the path is
            // returned.
            Process.Start("chmod", "777 " + dir).WaitForExit();
            return dir;
        }

        // 呼び出し側が開くダイアログ T に、表示されたら一度だけ答える
        private static void AnswerDialog<T>(Action<T> answer) where T : Form
        {
            // Must be set up before the click that opens T, because that click blocks inside
            // ShowDialog until the dialog closes.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // Polls every 100 ms for a visible T; the timer stops before answer runs, so each
                // call answers at most one dialog and a second dialog needs a new call.
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dlg == null) return;
                timer.Stop();
                answer(dlg);
            };
            timer.Start();
        }

        // 答えたメッセージボックス。テストホストの横には UtilExtension.xml がないので、その読み込みエラーは除く
        private static List<string> Boxes(DialogResult button, Action action)
        {
            List<string> boxes = UiHelper.AnswerMessageBoxes(button, action);
            // Only messages starting with that text are dropped; every other box still counts
            // toward the tests' assertions.
            boxes.RemoveAll(s => s.StartsWith("拡張機能構成ファイルの読み込みができません。"));
            return boxes;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return UiHelper.Find<T>(parent, name);
        }

        private static void Click(Control parent, string name) { Find<Button>(parent, name).PerformClick(); }
        private static void Check(Control parent, string name, bool on) { Find<CheckBox>(parent, name).Checked = on; }
        private static void Input(Control parent, string name, string text) { Find<TextBox>(parent, name).Text = text; }
        private static string Shown(Control parent, string name) { return Find<TextBox>(parent, name).Text; }
        /// <summary>
        /// Convert.ToInt64 accepts both the integer COUNT results and the text status value, and
        /// turns a null result into 0.
        /// </summary>
        private static long Count(string sql) { return Convert.ToInt64(TestDb.Scalar(sql)); }

        private static void Select(ComboBox cbx, string part)
        {
            // Picks the first item whose display text contains part; setting SelectedIndex fires
            // the combo's change handlers just as a user's choice would.
            for (int i = 0; i < cbx.Items.Count; i++)
            {
                if (cbx.GetItemText(cbx.Items[i]).Contains(part)) { cbx.SelectedIndex = i; return; }
            }
            throw new ArgumentException(part + " がありません");
        }

        // MainForm のデータベースのポップアップ (チェック / ダンプ / SQLファイルの実行) と同じ開き方
        private static void ShowUtility(int tab, string db, Action<Form> answer)
        {
            // The tab index selects the page; the tests use 1 for check, 2 for dump, 3 for SQL
            // files and 4 for extensions.
            UtilityDlg dlg = new UtilityDlg();
            dlg.SelectedTabIndex = tab;
            dlg.DbName = db;
            UiHelper.ShowAndAnswer(dlg, answer);
        }

        // データを表示中のメイングリッド (編集可能: 新規行あり、NULL のセルあり)
        private static DataGridView ShownGrid(string db)
        {
            // A plain form hosts the grid so that it is created and shown; callers close it
            // through FindForm once the dialog is done.
            Form main = new Form();
            DataGridView grid = new DataGridView();
            main.Controls.Add(grid);
            main.Show();
            // Data is bound after Show and new-row editing is turned on afterwards, so the grid
            // carries an empty new row that the exports must leave out.
            grid.DataSource = DbUtils.ExecuteQuery(db, "SELECT * FROM item");
            grid.AllowUserToAddRows = true;
            return grid;
        }

        [Fact]
        public void MySqlAdminCommandsShowTheirOutput()
        {
            string db = TestDb.NewDatabase("t9_admin");
            DbUtils.Execute(db, "CREATE TABLE a (id INT)");
            Login();
            // A second connection supplies a real process id for the kill command that nothing
            // else in the test depends on.
            MySqlConnection other = new MySqlConnection(CommonObject.MyConnString);
            other.Open();
            long otherId = Convert.ToInt64(new MySqlCommand("SELECT CONNECTION_ID()", other).ExecuteScalar());
            // This status value counts the seconds since status variables were last reset, so
            // clearing them should make it smaller.
            string sinceFlush = "SELECT VARIABLE_VALUE FROM information_schema.GLOBAL_STATUS WHERE VARIABLE_NAME='UPTIME_SINCE_FLUSH_STATUS'";
            Dictionary<string, string> shown = new Dictionary<string, string>();
            // Starts non-null, so the later null assertion passes only if the query really
            // returned no row.
            object openAfterFlush = "";
            long sinceBefore = 0, sinceAfter = 0;

            // OK answers any box that opens, and the test expects none at all.
            List<string> boxes = Boxes(DialogResult.OK, () => UiHelper.ShowAndAnswer(new UtilityDlg(), d =>
            {
                ComboBox cbx = Find<ComboBox>(d, "cbxMySqlAdmin");
                // Each of these choices fills the output box as soon as it is selected, without
                // the run button.
                foreach (string cmd in new string[] { "extended-status", "processlist", "ping", "status", "variables", "version" })
                {
                    Select(cbx, "(" + cmd + ")");
                    shown[cmd] = Shown(d, "txtMySqlAdmin");
                }
                // Unlike the choices above, kill takes its id from the parameter box and runs only
                // on the button click.
                Select(cbx, "(kill id)");
                Input(d, "txtMySqlAdminParam", otherId.ToString());
                Click(d, "btnMySqlAdminOK");

                // Opening the table first gives the flush something to close, so the empty SHOW
                // OPEN TABLES result afterwards shows that the flush ran.
                TestDb.Scalar("SELECT COUNT(*) FROM t9_admin.a");
                Select(cbx, "すべてのテーブルをフラッシュ");
                openAfterFlush = TestDb.Scalar("SHOW OPEN TABLES FROM t9_admin");
                // Waiting over a second makes the since-flush uptime at least 1 before the status
                // reset, for example 1 before and 0 after, so sinceAfter < sinceBefore can be
                // observed.
                Thread.Sleep(1100);
                sinceBefore = Count(sinceFlush);
                Select(cbx, "すべてのステータス変数をクリア");
                sinceAfter = Count(sinceFlush);
                Click(d, "btnOK");
            }));

            Assert.Empty(boxes);
            Assert.Contains("Uptime_since_flush_status", shown["extended-status"]);
            Assert.Contains("| Id ", shown["processlist"]);
            Assert.Contains("mysqld is alive", shown["ping"]);
            Assert.Contains("Uptime:", shown["status"]);
            Assert.Contains("| datadir ", shown["variables"]);
            Assert.Contains("Server version", shown["version"]);
            Assert.Null(openAfterFlush);
            Assert.True(sinceAfter < sinceBefore);
            // The kill takes effect asynchronously, so the loop polls up to 20 times at 100 ms
            // before asserting that the connection is gone.
            string alive = "SELECT COUNT(*) FROM information_schema.PROCESSLIST WHERE ID=" + otherId;
            for (int i = 0; i < 20 && Count(alive) > 0; i++) Thread.Sleep(100);
            Assert.Equal(0, Count(alive));
        }

        [Fact]
        public void MySqlCheckOneTableADatabaseAndAllDatabases()
        {
            string db = TestDb.NewDatabase("t9_check");
            // Both tables use MyISAM, so that each of the three mysqlcheck actions applies to
            // them.
            DbUtils.Execute(db, "CREATE TABLE a (id INT) ENGINE=MyISAM");
            DbUtils.Execute(db, "CREATE TABLE b (id INT) ENGINE=MyISAM");
            Login();
            Dictionary<string, string> shown = new Dictionary<string, string>();

            List<string> boxes = Boxes(DialogResult.OK, () => ShowUtility(1, db, d =>
            {
                ComboBox option = Find<ComboBox>(d, "cbxMySqlCheckOption");
                // Option indexes as used here: 2 is optimize, 1 is repair and 0 is analyze,
                // matching the keys stored in shown.
                option.SelectedIndex = 2;
                Click(d, "btnMySqlCheck");
                shown["optimize"] = Shown(d, "txtMySqlCheck");

                // Unchecking all tables lets one table be chosen, so the repair output names only
                // b.
                Check(d, "chkMySqlCheckTableAll", false);
                Find<ComboBox>(d, "cbxMySqlCheckTable").SelectedItem = "b";
                option.SelectedIndex = 1;
                Click(d, "btnMySqlCheck");
                shown["repair"] = Shown(d, "txtMySqlCheck");

                // Checking all databases raises the one warning box expected below; the analyze
                // output then also covers system tables in the mysql schema.
                Check(d, "chkMySqlCheckDbAll", true);
                option.SelectedIndex = 0;
                Click(d, "btnMySqlCheck");
                shown["analyze"] = Shown(d, "txtMySqlCheck");
                Click(d, "btnOK");
            }));

            Assert.Single(boxes);   // すべてのデータベースの注意
            Assert.Contains("t9_check.a", shown["optimize"]);
            Assert.Contains("t9_check.b", shown["optimize"]);
            Assert.Contains("t9_check.b", shown["repair"]);
            Assert.DoesNotContain("t9_check.a", shown["repair"]);
            Assert.Contains("t9_check.a", shown["analyze"]);
            Assert.Contains("mysql.", shown["analyze"]);
            // The log is read as Shift_JIS; the asserted command line shows the password as ****
            // and never the real one.
            string log = File.ReadAllText(Logging.LogFileName, Encoding.GetEncoding("Shift_JIS"));
            Assert.Contains("mysqlcheck -u " + TestDb.User + " --password=**** --repair  t9_check b", log);
            Assert.DoesNotContain("--password=" + TestDb.Password + " ", log);
        }

        [Fact]
        public void MySqlDumpWritesDatabaseAndTableWithOptions()
        {
            string db = TestDb.NewDatabase("t9_dump");
            DbUtils.Execute(db, "CREATE TABLE a (id INT PRIMARY KEY, s VARCHAR(10))");
            // The second row holds Japanese text, to check that it survives the dump with the sjis
            // character set option.
            DbUtils.Execute(db, "INSERT INTO a VALUES (1, 'x'), (2, '日本語')");
            DbUtils.Execute(db, "CREATE TABLE b (id INT)");
            DbUtils.Execute(db, "INSERT INTO b VALUES (7)");
            string dir = SharedFolder("t9_dump");
            string file = Path.Combine(dir, "t9_dump.sql");
            Login();
            string dump = "";

            // No declines the offer to open each finished dump, so one box is expected for each of
            // the two dumps.
            List<string> boxes = Boxes(DialogResult.No, () => ShowUtility(2, db, d =>
            {
                Input(d, "txtMySqlDumpOutput", file);
                // Answered by timer because button1 opens the option dialog modally; complete
                // inserts make the dump list column names, as the INSERT assertion expects.
                AnswerDialog<MySqlDumpOptionDlg>(o => { Check(o, "chkCompleteInsert", true); Click(o, "btnOK"); });
                Click(d, "button1");
                // Appended to the options already in the box, which is why the file below is read
                // back as Shift_JIS.
                Find<TextBox>(d, "txtMySqlDumpOption").Text += "--default-character-set=sjis ";     // 出力は Shift_JIS のまま
                Click(d, "btnMySqlDump");
                // The file is read right after the click, so this relies on the dump finishing
                // inside it.
                dump = File.ReadAllText(file, Encoding.GetEncoding("Shift_JIS"));

                // 1 つのテーブルをテーブルごとのファイルに
                Check(d, "chkMySqlDumpTableAll", false);
                Find<ComboBox>(d, "cbxMySqlDumpTable").SelectedItem = "b";
                // With --tab the server writes b.sql with the table definition and b.txt with
                // tab-separated data into the output folder; this is why the folder must be
                // shared.
                AnswerDialog<MySqlDumpOptionDlg>(o => { Check(o, "chkTab", true); Click(o, "btnOK"); });
                Click(d, "button1");
                Click(d, "btnMySqlDump");
                Click(d, "btnOK");
            }));

            Assert.Equal(2, boxes.Count);   // 出力ファイルを開くか (いいえ)
            Assert.Contains("CREATE TABLE `a`", dump);
            Assert.Contains("INSERT INTO `a` (`id`, `s`) VALUES (1,'x')", dump);
            Assert.Contains("(2,'日本語')", dump);
            Assert.Contains("INSERT INTO `b` (`id`) VALUES (7)", dump);
            Assert.Contains("CREATE TABLE `b`", File.ReadAllText(Path.Combine(dir, "b.sql")));
            Assert.Equal("7\n", File.ReadAllText(Path.Combine(dir, "b.txt")));
        }

        // SqlExec (トランザクションあり/なし)、mysql コマンド (タイムアウト付き)、エディタでの表示
        [Fact]
        public void SqlFileRunsThroughSqlExecAndMysqlAndOpensInEditor()
        {
            string db = TestDb.NewDatabase("t9_exec");
            DbUtils.Execute(db, "CREATE TABLE t (v INT) ENGINE=InnoDB");
            string dir = TestDb.NewFolder("t9_exec");
            string bad = Path.Combine(dir, "bad.sql"), good = Path.Combine(dir, "good.sql"), editor = Path.Combine(dir, "editor.sh");
            // The second statement fails on a missing table, so whether the first insert is kept
            // depends on the transaction box.
            File.WriteAllText(bad, "INSERT INTO t VALUES (1);\nINSERT INTO no_such_table VALUES (9);\n");
            File.WriteAllText(good, "-- mysql\nINSERT INTO t VALUES (3);\n");
            // A shell script serves as the text editor: it copies the file it receives, so the
            // .seen file proves the editor was started with the SQL file's path.
            File.WriteAllText(editor, "#!/bin/sh\ncp \"$1\" \"$1.seen\"\n");
            Process.Start("chmod", "+x " + editor).WaitForExit();
            Login();
            // The editor setting is shared state, so its old value is saved and put back after the
            // dialog.
            string oldEditor = CommonObject.PermObject.TextEditor;
            CommonObject.PermObject.TextEditor = editor;
            Dictionary<string, string> shown = new Dictionary<string, string>();
            long afterRollback = -1, afterError = -1;
            bool timeoutUsable = false;

            List<string> boxes = Boxes(DialogResult.OK, () => ShowUtility(3, db, d =>
            {
                // Unchecking this makes the run use the dialog's database, so the unqualified
                // table t resolves in t9_exec.
                Check(d, "chkDBNotSpecify", false);
                Input(d, "txtSqlFileName", bad);
                Check(d, "chkTransaction", true);
                // With a transaction the error rolls back the first insert: count 0 and a rollback
                // box. Without one the first insert stays: count 1, an error box, and the failing
                // statement in the output.
                Click(d, "btnSqlExec");
                afterRollback = Count("SELECT COUNT(*) FROM t9_exec.t");
                Check(d, "chkTransaction", false);
                Click(d, "btnSqlExec");
                afterError = Count("SELECT COUNT(*) FROM t9_exec.t");
                shown["error"] = Shown(d, "txtMySqlExec");

                // Switching to the mysql command enables the timeout controls, and timeoutUsable
                // records that they became usable.
                Check(d, "chkMySQLCommand", true);
                Check(d, "chkTimeoutNot", false);
                timeoutUsable = Find<CheckBox>(d, "chkTimeoutNot").Enabled && Find<NumericUpDown>(d, "nudMaxWaitTime").Enabled;
                Find<NumericUpDown>(d, "nudMaxWaitTime").Value = 5;
                Input(d, "txtSqlFileName", good);
                // The mysql run shows only an exit code: 0 (OK) for good.sql, whose insert of 3 is
                // counted at the end, and 1 (NG) for bad.sql.
                Click(d, "btnSqlExec");
                shown["good"] = Shown(d, "txtMySqlExec");
                Input(d, "txtSqlFileName", bad);
                Click(d, "btnSqlExec");
                shown["bad"] = Shown(d, "txtMySqlExec");

                Click(d, "btnViewSqlFile");
                // The editor runs as a separate process, so the test waits up to 50 × 100 ms for
                // its copy to appear before closing the dialog.
                for (int i = 0; i < 50 && !File.Exists(bad + ".seen"); i++) Thread.Sleep(100);
                Click(d, "btnOK");
            }));
            CommonObject.PermObject.TextEditor = oldEditor;

            Assert.Equal(2, boxes.Count);
            Assert.StartsWith("ロールバックしました。", boxes[0]);
            Assert.Equal(0, afterRollback);
            Assert.Equal("エラーを検出しました。", boxes[1]);
            Assert.Equal(1, afterError);
            Assert.Contains("INSERT INTO no_such_table VALUES (9)", shown["error"]);
            Assert.True(timeoutUsable);
            Assert.Equal("Exit Code 0 (OK)", shown["good"]);
            Assert.Equal("Exit Code 1 (NG)", shown["bad"]);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM t9_exec.t WHERE v=3"));
            Assert.True(File.Exists(bad + ".seen"));
        }

        // MainForm の「SQLコマンドの実行」(MainForm.TableAndGridEditing.cs) と同じ起動: mysql.exe にログインの引数と設定の mysqlCommand
        [Fact]
        public void MysqlCommandStartsWithLogin()
        {
            TestDb.NewDatabase("t9_client");
            Login();
            // Builds the same command line as the main form and creates a table through -e; exit
            // code 0 and one table in the schema show that the login arguments work.
            Process process1 = new Process();
            process1.StartInfo.FileName = "mysql.exe";
            process1.StartInfo.Arguments = "-h " + CommonObject.CurrentServer + " -u " + CommonObject.CurrentUser + " --password=" + CommonObject.CurrentPassword;
            process1.StartInfo.Arguments += " " + "-e \"CREATE TABLE t9_client.t (v INT)\"";
            process1.Start();
            process1.WaitForExit();
            Assert.Equal(0, process1.ExitCode);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA='t9_client'"));
        }

        [Fact]
        public void ImportExportedTsvCsvAndXmlFiles()
        {
            string db = TestDb.NewDatabase("t9_import");
            DbUtils.Execute(db, "CREATE TABLE item (id INT, name VARCHAR(20))");
            DbUtils.Execute(db, "INSERT INTO item VALUES (99, 'old')");
            string dir = SharedFolder("t9_import");
            string[] files = { "exported.txt", "item.tsv", "item.csv", "item.xml" };
            for (int i = 0; i < 4; i++) files[i] = Path.Combine(dir, files[i]);
            // The server writes this file itself with INTO OUTFILE, tab-separated with LF line
            // ends, which is the layout file type 0 reads back.
            DbUtils.Execute(db, "SELECT 1, 'pen' UNION SELECT 2, 'pad' INTO OUTFILE '" + files[0] + "'");
            File.WriteAllText(files[1], "3\tink\n");
            File.WriteAllText(files[2], "4,cap\n5,nib\n");
            // The second row has no name element; the expected results list it as just 7.
            File.WriteAllText(files[3], "<?xml version=\"1.0\" encoding=\"utf-8\"?><data><row><id>6</id><name>ruler</name></row>\n<row><id>7</id></row>\n</data>");
            string broken = Path.Combine(dir, "broken.xml");
            // Not well-formed: the row element is never closed.
            File.WriteAllText(broken, "<data><row><id>8</id></data>");
            Login();
            string rows = "SELECT GROUP_CONCAT(id, name ORDER BY id) FROM t9_import.item";
            List<string> ids = new List<string>();

            // MainForm の「インポート」(MainForm.TableAndGridEditing.cs)
            List<string> boxes = Boxes(DialogResult.OK, () => UiHelper.ShowAndAnswer(new ImportExportDlg(0, new DataGridView()), d =>
            {
                Find<ComboBox>(d, "cbxImportDb").SelectedItem = db;
                Find<ComboBox>(d, "cbxImportTable").SelectedItem = "item";
                Input(d, "txtLineTermination", "\\n");     // LF のファイル
                // The loop index doubles as the file type: 0 exported text, 1 TSV, 2 CSV, 3 XML.
                // Even types overwrite and odd types append, so after each step the table reads
                // 1pen,2pad, then adds 3ink, then 4cap,5nib, then adds 6ruler,7.
                for (int type = 0; type < 4; type++)
                {
                    Input(d, "txtImportFile", files[type]);
                    Find<ComboBox>(d, "cbxFileType").SelectedIndex = type;
                    Find<ComboBox>(d, "cbxImportEncoding").SelectedIndex = 2;
                    Find<RadioButton>(d, type % 2 == 0 ? "rbnOverwrite" : "rbnAppend").Checked = true;
                    Click(d, "btnImport");
                    ids.Add(Convert.ToString(TestDb.Scalar(rows)));
                }
                // 別のファイルを SQL で (前のコマンドは使わない)。上書きでも、ないファイルや読めない XML ではテーブルを消さない
                string[][] more = { new[] { files[1], "0", "rbnAppend" }, new[] { files[1] + ".none", "1", "rbnOverwrite" }, new[] { broken, "3", "rbnOverwrite" } };
                foreach (string[] m in more)
                {
                    Input(d, "txtImportFile", m[0]);
                    Find<ComboBox>(d, "cbxFileType").SelectedIndex = int.Parse(m[1]);
                    Find<ComboBox>(d, "cbxImportEncoding").SelectedIndex = 2;
                    Find<RadioButton>(d, m[2]).Checked = true;
                    Click(d, "btnImport");
                    ids.Add(Convert.ToString(TestDb.Scalar(rows)));
                }
                // Excel で領域名がなければ、上書きでもテーブルは消さない (Jet には進まない)
                Find<ComboBox>(d, "cbxFileType").SelectedIndex = 4;
                Find<RadioButton>(d, "rbnOverwrite").Checked = true;
                Click(d, "btnImport");
                ids.Add(Convert.ToString(TestDb.Scalar(rows)));
                Click(d, "btnClose");
            }));

            // Eight boxes: five completions for the successful imports, then errors for the
            // missing file, the broken XML and the missing Excel range name.
            Assert.Equal(8, boxes.Count);
            Assert.Equal(new string[] { "インポートが完了しました。" }, boxes.Take(5).Distinct());
            Assert.StartsWith("致命的エラーが発生したため、ファイルのインポート", boxes[5]);
            Assert.StartsWith("致命的エラーが発生したため、XMLファイルのインポート", boxes[6]);
            Assert.StartsWith("ワークシート内のインポートする領域の名前", boxes[7]);
            string all = "3ink,4cap,5nib,6ruler,7";
            Assert.Equal(new string[] { "1pen,2pad", "1pen,2pad,3ink", "4cap,5nib", "4cap,5nib,6ruler,7", all, all, all, all }, ids);
        }

        [Fact]
        public void ExportShownGridAndBuiltSql()
        {
            string db = TestDb.NewDatabase("t9_export");
            DbUtils.Execute(db, "CREATE TABLE item (id INT, name VARCHAR(20))");
            DbUtils.Execute(db, "INSERT INTO item VALUES (1, 'pen'), (2, NULL)");
            string dir = SharedFolder("t9_export");
            string[] files = { "grid.tsv", "grid.csv", "grid.xml", "grid.xls", "sql.txt" };
            for (int i = 0; i < 5; i++) files[i] = Path.Combine(dir, files[i]);
            Login();
            DataGridView grid = ShownGrid(db);

            // MainForm の「エクスポート」
            List<string> boxes = Boxes(DialogResult.No, () => UiHelper.ShowAndAnswer(new ImportExportDlg(1, grid), d =>
            {
                // rbnExport1 exports what the grid shows; the loop writes TSV, CSV, XML and the
                // .xls type, and the assertions expect tab-separated text in that last file.
                Find<RadioButton>(d, "rbnExport1").Checked = true;
                for (int type = 0; type < 4; type++)
                {
                    Input(d, "txtExportFile", files[type]);
                    Find<ComboBox>(d, "cbxExportFileType").SelectedIndex = type;
                    Click(d, "btnExport");
                }
                // SQL (ビルダ) によるエクスポート: データベースはインポート側の指定
                Find<ComboBox>(d, "cbxImportDb").SelectedItem = db;
                Find<RadioButton>(d, "rbnExport2").Checked = true;
                Input(d, "txtExportFile", files[4]);
                // Answered by timer because btnOpenBuilder opens the builder modally; choosing
                // item makes it build a SELECT INTO OUTFILE into the shared folder.
                AnswerDialog<ExportBuilderDlg>(b => { Find<ComboBox>(b, "cbxTable").SelectedItem = "item"; Click(b, "btnOK"); });
                Click(d, "btnOpenBuilder");
                Click(d, "btnExport");
                Click(d, "btnClose");
            }));
            grid.FindForm().Close();

            // One box for each of the five exports, all answered No.
            Assert.Equal(5, boxes.Count);
            Assert.Equal("エクスポートが正常終了しました。", boxes[0]);
            // The NULL name becomes an empty field in the grid exports, while the file the server
            // writes for the builder's SQL shows it as \N; the grid's empty new row never appears.
            Assert.Equal("1\tpen\n2\t\n", File.ReadAllText(files[0]));
            Assert.Equal("1,pen\n2,\n", File.ReadAllText(files[1]));
            Assert.Contains("<row><id>1</id><name>pen</name></row>", File.ReadAllText(files[2]));
            Assert.Equal("1\tpen\n2\t\n", File.ReadAllText(files[3]));
            Assert.Equal("1\tpen\n2\t\\N\n", File.ReadAllText(files[4]));
        }

        // グリッドのポップアップ「エクスポート」(MainForm.BlobAndToolMenus.cs): 表示内容のエクスポートで開く
        [Fact]
        public void GridPopupExportsShownData()
        {
            string db = TestDb.NewDatabase("t9_popup");
            DbUtils.Execute(db, "CREATE TABLE item (id INT, name VARCHAR(20))");
            DbUtils.Execute(db, "INSERT INTO item VALUES (1, 'pen')");
            string file = Path.Combine(TestDb.NewFolder("t9_popup"), "popup.csv");
            Login();
            DataGridView grid = ShownGrid(db);

            ImportExportDlg iExpDlg = new ImportExportDlg(1, grid);
            // Set before showing, so the dialog opens for exporting the shown data, as the grid
            // popup does; only the pen row is written.
            iExpDlg.ExportType = true;
            List<string> boxes = Boxes(DialogResult.OK, () => UiHelper.ShowAndAnswer(iExpDlg, d =>
            {
                Input(d, "txtExportFile", file);
                Find<ComboBox>(d, "cbxExportFileType").SelectedIndex = 1;
                Click(d, "btnExport");
                Click(d, "btnClose");
            }));
            grid.FindForm().Close();

            Assert.Equal(new string[] { "エクスポートが正常終了しました。" }, boxes);
            Assert.Equal("1,pen\n", File.ReadAllText(file));
        }

        // ダンプのオプション: 既定は DROP TABLE 付き、--tab は保存先ファイルのフォルダ
        [Fact]
        public void DumpOptionStringFollowsChecks()
        {
            MySqlDumpOptionDlg dlg = new MySqlDumpOptionDlg();
            dlg.FileName = "/tmp/t9 dir/out.sql";
            Assert.Equal(DialogResult.OK, UiHelper.ShowAndAnswer(dlg, d => Click(d, "btnOK")));
            // With no box changed, the option string holds only --add-drop-table.
            Assert.Equal("--add-drop-table ", dlg.OptionString);

            dlg = new MySqlDumpOptionDlg();
            dlg.FileName = "/tmp/t9 dir/out.sql";
            UiHelper.ShowAndAnswer(dlg, d =>
            {
                // Every listed box is flipped from its default: the drop-table default turns into
                // --skip-add-drop-table, and --tab gets the quoted folder of FileName, so the
                // space in the path survives.
                foreach (string name in new string[] { "chkAddDropTable", "chkNoCreateInfo", "chkNoData", "chkRoutines", "chkSingleTransaction", "chkTab" })
                {
                    Check(d, name, !Find<CheckBox>(d, name).Checked);
                }
                Click(d, "btnOK");
            });
            Assert.Equal("--skip-add-drop-table --no-create-info --no-data --routines --single-transaction --tab \"/tmp/t9 dir\" ", dlg.OptionString);
        }

        // 拡張(外部ツール): プログラムの横の UtilExtension.xml のツール (ext フォルダ) を、設定の引数の後に入力したパラメータを付けて起動する
        [Fact]
        public void ExtensionToolGetsConfiguredArgumentsAndTypedParameters()
        {
            string conf = Path.Combine(Application.StartupPath, "UtilExtension.xml");
            string tool = Path.Combine(Application.StartupPath, "ext", "t18_rec.sh");
            // Saved so that the finally block can restore the configuration, or delete it if there
            // was none.
            string saved = File.Exists(conf) ? File.ReadAllText(conf) : null;
            string rec = Path.Combine(TestDb.NewFolder("t18_ext"), "args.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(tool));
            // The tool writes all of its arguments to rec, so that file shows exactly what the
            // dialog passed.
            File.WriteAllText(tool, "#!/bin/sh\necho \"$@\" > " + rec + "\n");
            Process.Start("chmod", "+x " + tool).WaitForExit();
            // A single tool, started without a shell and with -v as its configured arguments.
            File.WriteAllText(conf, "<UtilExtension><tool><description>記録</description><filename>t18_rec.sh</filename><args>-v</args><shell>false</shell><help></help></tool></UtilExtension>");
            try
            {
                Login();
                Assert.Empty(Boxes(DialogResult.OK, () => ShowUtility(4, null, d =>
                {
                    Select(Find<ComboBox>(d, "cbxExtensionAction"), "記録");
                    Input(d, "txtExtensionParams", "a b");
                    Click(d, "btnExtExec");
                    d.Close();
                })));
                // The tool may finish after the click returns, so the test polls up to 100 × 50
                // ms; -v a b shows the configured arguments coming before the typed ones.
                for (int i = 0; i < 100 && !File.Exists(rec); i++) System.Threading.Thread.Sleep(50);
                Assert.Equal("-v a b", File.ReadAllText(rec).Trim());
            }
            finally
            {
                if (saved != null) File.WriteAllText(conf, saved); else File.Delete(conf);
                File.Delete(tool);
            }
        }

        // ビルダの SQL: 選んだ列、データベースで修飾したテーブル、条件、サーバが書くファイル。テーブルなしでは閉じない
        [Fact]
        public void ExportBuilderMakesSelectIntoOutfile()
        {
            string db = TestDb.NewDatabase("t9_builder");
            DbUtils.Execute(db, "CREATE TABLE item (id INT, name VARCHAR(20), memo TEXT)");
            ExportBuilderDlg dlg = new ExportBuilderDlg();
            dlg.DbName = db;
            // The path contains a backslash and a quote, which the expected SQL turns into forward
            // slashes and a doubled quote.
            dlg.OutFile = "C:\\tmp\\it's.txt";
            bool stayed = false;
            DialogResult result = DialogResult.None;
            List<string> boxes = Boxes(DialogResult.OK, () => result = UiHelper.ShowAndAnswer(dlg, d =>
            {
                // The first OK, with no table chosen, raises the single expected box and leaves
                // the dialog open; BeginInvoke runs the rest after that click returns, so stayed
                // records that the dialog is still visible.
                Click(d, "btnOK");
                d.BeginInvoke((Action)(() =>     // 断ったあとも開いたまま (Mono でも)
                {
                    stayed = d.Visible;
                    Find<ComboBox>(d, "cbxTable").SelectedItem = "item";
                    // Unchecking the third column, memo, leaves only id and name in the select
                    // list.
                    Find<ListView>(d, "lvwColumns").Items[2].Checked = false;
                    Input(d, "txtWhere", "id > 1");
                    Click(d, "btnOK");
                }));
            }));
            Assert.Single(boxes);
            Assert.True(stayed);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("SELECT `id`, `name` FROM `t9_builder`.`item` WHERE id > 1 INTO OUTFILE 'C:/tmp/it''s.txt'", dlg.SqlCommand);
        }
    }
}
