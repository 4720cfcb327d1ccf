/*
 * Drives the administration dialogs end to end against a live MySQL test server and checks what
 * reached the server, the filesystem or the clipboard. Most tests open a dialog through
 * UiHelper.ShowAndAnswer with a callback that fills controls by name and clicks buttons. Several
 * tests replace static state on CommonObject (dataWriter, SqlHistory, userCollection,
 * DbCollection, PermObject.IssueDir, LastUsedDB, LastSelectCommand) the way a login or main-form
 * action would, so the dialogs find what they expect. Message boxes raised inside a dialog are
 * answered and collected by UiHelper.AnswerMessageBoxes so their texts can be asserted. Server
 * accounts and the history file touched by a test are restored in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using MyWinGUI;
using Xunit;

namespace MyWinGUI.Tests
{
    public class AdminToolsDialogsTests
    {
        /// <summary>
        /// Short alias for UiHelper.Find so the answer callbacks stay readable; controls are looked
        /// up by their Name string.
        /// </summary>
        private static T F<T>(Control parent, string name) where T : Control
        {
            return UiHelper.Find<T>(parent, name);
        }

        // グリッド編集で MainForm が作るのと同じ操作 (id=1 の名前を変更、id=2 を削除)
        private static DataWriter PendingEdits(string db)
        {
            // The table has a primary key so each queued operation can address one row by id.
            DbUtils.Execute(db, "CREATE TABLE item (id INT NOT NULL PRIMARY KEY, name VARCHAR(20))");
            DbUtils.Execute(db, "INSERT INTO item VALUES (1, 'pen'), (2, 'ink')");
            DataWriter writer = new DataWriter(db, "item");
            // FlushConfirmForm is built with no arguments, so this static is how it reaches the
            // queued operations it lists.
            CommonObject.dataWriter = writer;
            DatabaseOperation update = new DatabaseOperation(db, "item");
            // With parameters (1, false) and ("pencil", true), the confirm dialog shows UPDATE
            // item SET name='pencil' WHERE id=1, as asserted in the first flush test.
            update.Command = OpCode.UPDATE;
            update.AddParam(1, false);
            update.AddParam("pencil", true);
            writer.Add(update);
            // For the delete, parameters (2, false) and ("ink", false) show as DELETE FROM item
            // WHERE id=2, so only the id reaches the WHERE clause.
            DatabaseOperation delete = new DatabaseOperation(db, "item");
            delete.Command = OpCode.DELETE;
            delete.AddParam(2, false);
            delete.AddParam("ink", false);
            writer.Add(delete);
            return writer;
        }

        // mnuEditUpdateDB_Click と同じ反映
        private static void FlushAsMainForm(DataWriter writer, FlushConfirmForm dlg)
        {
            // When the user changed the text, the edited lines in dlg.Commands are run instead of
            // the writer's queued operations; otherwise the writer runs its own queue.
            if (dlg.IsDirty)
                writer.Flush(dlg.Commands);
            else
                writer.Flush();
        }

        // ジョブ1: 反映前に一覧表示、修正した文が書かれる、Cancel では何も書かれない
        [Fact]
        public void PendingEditsAreListedEditedAndWritten()
        {
            string db = TestDb.NewDatabase("t8_flush");
            DataWriter writer = PendingEdits(db);

            // Captured inside the callback because the text box is read while the modal dialog is
            // still open.
            string[] shown = null;
            FlushConfirmForm cancel = new FlushConfirmForm();
            Assert.Equal(DialogResult.Cancel, UiHelper.ShowAndAnswer(cancel, d =>
            {
                shown = F<TextBox>(d, "txtCommands").Lines;
                F<Button>(d, "btnCancel").PerformClick();
            }));
            Assert.Equal(new[] { "UPDATE item SET name='pencil' WHERE id=1", "DELETE FROM item WHERE id=2" }, shown);
            // After Cancel, both rows are still there and id 1 keeps its old name, so nothing was
            // written.
            Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar("SELECT COUNT(*) FROM t8_flush.item")));
            Assert.Equal("pen", TestDb.Scalar("SELECT name FROM t8_flush.item WHERE id=1"));

            FlushConfirmForm dlg = new FlushConfirmForm();
            Assert.Equal(DialogResult.OK, UiHelper.ShowAndAnswer(dlg, d =>
            {
                TextBox text = F<TextBox>(d, "txtCommands");
                // Changing the text makes the dialog dirty, so the flush below runs the edited
                // statements and id 1 becomes marker.
                text.Text = text.Text.Replace("pencil", "marker");
                F<Button>(d, "btnOK").PerformClick();
            }));
            FlushAsMainForm(writer, dlg);
            Assert.Equal("marker", TestDb.Scalar("SELECT name FROM t8_flush.item WHERE id=1"));
            // One row is left because the edited text still contains the DELETE of id 2.
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("SELECT COUNT(*) FROM t8_flush.item")));
            // Running the edited commands also empties the writer's queue of operations.
            Assert.Empty(writer);
        }

        // IsDirty: 修正しなければ false (書き込みは DataWriter 自身の操作)、元に戻しても false、空行は Commands に入らない
        [Fact]
        public void FlushConfirmIsDirtyOnlyWhenStatementsChange()
        {
            string db = TestDb.NewDatabase("t8_dirty");
            DataWriter writer = PendingEdits(db);
            FlushConfirmForm same = new FlushConfirmForm();
            FlushConfirmForm edited = new FlushConfirmForm();
            UiHelper.ShowAndAnswer(same, d =>
            {
                TextBox text = F<TextBox>(d, "txtCommands");
                string original = text.Text;
                // Changing the text and putting it back checks that IsDirty compares the final
                // text with the original rather than tracking change events.
                text.Text = "x";
                text.Text = original;
                F<Button>(d, "btnOK").PerformClick();
            });
            UiHelper.ShowAndAnswer(edited, d =>
            {
                // The leading, doubled and trailing newlines make empty lines that Commands drops,
                // leaving a single statement.
                F<TextBox>(d, "txtCommands").Text = "\nDELETE FROM item WHERE id=1\n\n";
                F<Button>(d, "btnOK").PerformClick();
            });
            Assert.False(same.IsDirty);
            Assert.True(edited.IsDirty);
            Assert.Equal(new[] { "DELETE FROM item WHERE id=1" }, edited.Commands);

            // The unchanged dialog is not dirty, so the writer's own operations run: the name
            // becomes pencil and id 2 is deleted, while the edited dialog's DELETE of id 1 never
            // runs.
            FlushAsMainForm(writer, same);
            Assert.Equal("pencil", TestDb.Scalar("SELECT name FROM t8_dirty.item WHERE id=1"));
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("SELECT COUNT(*) FROM t8_dirty.item")));
        }

        // ジョブ2: 前回のセッション (終了時に保存) と今回のコマンドを表示し、先頭の文字列で絞り込む
        [Fact]
        public void SqlHistoryShowsBothSessionsFilteredByPrefix()
        {
            SQLHistory previous = new SQLHistory(100);
            // The history file lives at a fixed location, so its current contents are kept and put
            // back in finally; null means no file existed and it is deleted afterwards.
            string file = previous.historyFile;
            string saved = File.Exists(file) ? File.ReadAllText(file) : null;
            previous.Add("SELECT * FROM t8_hist_previous");
            // A statement containing CRLF must come back as one entry after Save and reload,
            // checked further down.
            previous.Add("SELECT v\r\nFROM t8_hist_lines");      // 複数行の文は読み直しても 1 つ
            previous.Save();
            try
            {
                // A new instance reads the saved file as the previous session, while this
                // session's commands are added to it directly.
                CommonObject.SqlHistory = new SQLHistory(100);
                CommonObject.SqlHistory.Add("UPDATE t8_hist SET v = 1");
                CommonObject.SqlHistory.Add("select v FROM t8_hist");

                List<string> all = null, filtered = null;
                SqlHistoryDlg dlg = new SqlHistoryDlg();
                Assert.Equal(DialogResult.OK, UiHelper.ShowAndAnswer(dlg, d =>
                {
                    ListBox list = F<ListBox>(d, "lbxHistory");
                    all = list.Items.Cast<object>().Select(o => o.ToString()).ToList();
                    // Setting the filter text refilters the list at once; the lowercase select
                    // entry still matches, so the prefix test ignores case.
                    F<TextBox>(d, "txtFilter").Text = "SELECT";
                    filtered = list.Items.Cast<object>().Select(o => o.ToString()).ToList();
                    // Selecting an entry and pressing OK copies that statement to the clipboard,
                    // checked after the dialog closes.
                    list.SelectedItem = "SELECT * FROM t8_hist_previous";
                    F<Button>(d, "btnOK").PerformClick();
                }));
                Assert.Contains("SELECT * FROM t8_hist_previous", all);
                Assert.Contains("UPDATE t8_hist SET v = 1", all);
                Assert.Contains("SELECT v\r\nFROM t8_hist_lines", all);
                // The second line of the multi-line statement must not appear as an entry of its
                // own.
                Assert.DoesNotContain("FROM t8_hist_lines", all);
                Assert.Contains("select v FROM t8_hist", filtered);
                Assert.Contains("SELECT * FROM t8_hist_previous", filtered);
                Assert.DoesNotContain("UPDATE t8_hist SET v = 1", filtered);
                Assert.Equal("SELECT * FROM t8_hist_previous", Clipboard.GetText());
            }
            finally
            {
                // Restores or removes the shared history file even when an assertion failed.
                if (saved == null) File.Delete(file); else File.WriteAllText(file, saved);
            }
        }

        /// <summary>
        /// Joins the rows of SHOW GRANTS with newlines; a MySqlException, for example for an
        /// account that does not exist, returns an empty string, which the rename check relies on.
        /// </summary>
        private static string Grants(string account)
        {
            try
            {
                DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, "SHOW GRANTS FOR " + account);
                return string.Join("\n", ds.Tables[0].Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            }
            catch (MySqlException)
            {
                return "";
            }
        }

        /// <summary>
        /// True only when exactly one localhost row for the user stores the hash PASSWORD() gives
        /// for the candidate password.
        /// </summary>
        private static bool PasswordIs(string user, string password)
        {
            return Convert.ToInt64(TestDb.Scalar("SELECT COUNT(*) FROM mysql.user WHERE user='" + user
                + "' AND host='localhost' AND authentication_string=PASSWORD('" + password + "')")) == 1;
        }

        /// <summary>
        /// Uses IF EXISTS for both names at both hosts, so it can run before the test and again in
        /// finally without failing on absent accounts.
        /// </summary>
        private static void DropTestAccounts()
        {
            foreach (string account in new[] { "'t8_user'@'localhost'", "'t8_user2'@'localhost'", "'t8_user'@'%'", "'t8_user2'@'%'" })
                DbUtils.Execute(null, "DROP USER IF EXISTS " + account);
        }

        // ジョブ3: アカウントの一覧、作成、権限の追加と削除、パスワード変更、名前変更、削除
        [Fact]
        public void UserAdministrationIsDoneOnTheServer()
        {
            TestDb.Connect();
            DropTestAccounts();
            // The collection is read from the server before any dialog opens, as at login.
            CommonObject.userCollection = new UserCollection();     // ログイン時と同じ
            CommonObject.userCollection.Initialize();
            try
            {
                string testerPrivileges = null, created = null;
                bool createdPassword = false;
                UserAdminDlg list = new UserAdminDlg();
                // Every message box is answered OK and its text collected; an empty list
                // afterwards means creating the account raised no error box.
                List<string> errors = UiHelper.AnswerMessageBoxes(DialogResult.OK, () => UiHelper.ShowAndAnswer(list, d =>
                {
                    // The test login's own localhost row; its third column must list individual
                    // privileges, including multi-word names, rather than ALL.
                    ListViewItem tester = F<ListView>(d, "lvwUsers").Items.Cast<ListViewItem>()
                        .First(i => i.Text == TestDb.User && i.SubItems[1].Text == "localhost");
                    testerPrivileges = tester.SubItems[2].Text;

                    // Index 1 is the page with the fields for a new account.
                    F<TabControl>(d, "tabControl1").SelectedIndex = 1;
                    F<TextBox>(d, "txtUserName").Text = "t8_user";
                    F<TextBox>(d, "txtHost").Text = "localhost";
                    F<TextBox>(d, "txtPassword").Text = "pw1";
                    // Only SELECT and INSERT are checked, which gives the grant line asserted
                    // below.
                    foreach (ListViewItem item in F<ListView>(d, "lvwPrivileges").Items)
                        item.Checked = item.Text == "SELECT" || item.Text == "INSERT";
                    F<Button>(d, "btnCreate").PerformClick();
                    // Grants and password are read while the dialog is still open, so btnCreate
                    // must act on the server before OK is pressed.
                    created = Grants("'t8_user'@'localhost'");
                    createdPassword = PasswordIs("t8_user", "pw1");
                    F<Button>(d, "btnOK").PerformClick();
                }));
                Assert.Empty(errors);
                Assert.Contains("SELECT", testerPrivileges);
                Assert.Contains("CREATE TEMPORARY TABLES", testerPrivileges);
                Assert.Contains("REPLICATION CLIENT", testerPrivileges);
                Assert.DoesNotContain("ALL", testerPrivileges);
                Assert.Contains("GRANT SELECT, INSERT ON *.* TO `t8_user`@`localhost`", created);
                Assert.True(createdPassword);

                // 権限のない (USAGE の) ユーザも作れる。作れないユーザ (パスワードなしの新規) は一覧に加えない。一覧にない名前は除いても何もしない
                UserInfo none = new UserInfo { Name = "t8_none", Host = "localhost" };
                // An account without privileges is created with USAGE only and is added to the
                // collection.
                CommonObject.userCollection.Add(none, "pw3");
                Assert.Contains("GRANT USAGE ON *.* TO `t8_none`@`localhost`", Grants("'t8_none'@'localhost'"));
                Assert.Same(none, CommonObject.userCollection.Find("t8_none"));
                UserInfo nopw = new UserInfo { Name = "t8_nopw", Host = "localhost" };
                nopw.Priviledes.Add(UserPrivilege.SELECT);
                // A new account with an empty password and a privilege makes the server reject the
                // statement; the exception propagates and no entry is kept.
                Assert.Throws<MySqlException>(() => CommonObject.userCollection.Add(nopw, ""));
                Assert.Null(CommonObject.userCollection.Find("t8_nopw"));
                // Removing a name that is not listed must neither throw nor change the list.
                CommonObject.userCollection.Remove("t8_nobody");

                // 次のログイン (サーバーから読んだアカウント) で、一覧の「変更」(CurrentTabIndex = 2) から
                CommonObject.userCollection = new UserCollection();
                CommonObject.userCollection.Initialize();
                string tab = null, changed = null, status = null;
                bool newPassword = false, renamed = false;
                UserAdminDlg modify = new UserAdminDlg();
                // Opens the dialog on the modify page, whose tab text is checked afterwards.
                modify.CurrentTabIndex = 2;
                // Yes answers the drop confirmation; the collected texts show that it was the only
                // message box.
                List<string> boxes = UiHelper.AnswerMessageBoxes(DialogResult.Yes, () => UiHelper.ShowAndAnswer(modify, d =>
                {
                    tab = F<TabControl>(d, "tabControl1").SelectedTab.Text;
                    ComboBox users = F<ComboBox>(d, "cbxUser");
                    // Entries in the user combo are formatted as user@host.
                    users.SelectedIndex = users.FindStringExact("t8_user@localhost");
                    foreach (ListViewItem item in F<ListView>(d, "lvwUserPrivileges").Items)
                    {
                        if (item.Text == "UPDATE") item.Checked = true;
                        if (item.Text == "INSERT") item.Checked = false;
                    }
                    // Checking UPDATE and unchecking INSERT then applying leaves SELECT, UPDATE on
                    // the server.
                    F<Button>(d, "btnApplyPrivilege").PerformClick();
                    changed = Grants("'t8_user'@'localhost'");

                    F<TextBox>(d, "txtNewPassword").Text = "pw2";
                    F<Button>(d, "btnChangePassword").PerformClick();
                    newPassword = PasswordIs("t8_user", "pw2");

                    F<TextBox>(d, "txtNewName").Text = "t8_user2";
                    F<Button>(d, "btnRename").PerformClick();
                    // True only when the new name carries the changed grants and the old name has
                    // no grants left.
                    renamed = Grants("'t8_user2'@'localhost'").Contains("GRANT SELECT, UPDATE ON *.*") && Grants("'t8_user'@'localhost'") == "";

                    // Drop acts on the account under its new name, which the status label reports.
                    F<Button>(d, "btnDrop").PerformClick();
                    status = F<Label>(d, "lblStatus").Text;
                    F<Button>(d, "btnOK").PerformClick();
                }));
                Assert.Equal("変更", tab);
                Assert.Contains("GRANT SELECT, UPDATE ON *.* TO `t8_user`@`localhost`", changed);
                Assert.True(newPassword);
                Assert.True(renamed);
                Assert.Equal(new[] { "t8_user2@localhost を削除しますか?" }, boxes);
                Assert.Equal("t8_user2@localhost を削除しました。", status);
                // The backslash escapes the underscore for LIKE so it matches literally; zero rows
                // means both names are gone from the server.
                Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar("SELECT COUNT(*) FROM mysql.user WHERE user LIKE 't8\\_user%'")));
                Assert.Null(CommonObject.userCollection.Find("t8_user2"));
            }
            finally
            {
                DropTestAccounts();
                DbUtils.Execute(null, "DROP USER IF EXISTS 't8_none'@'localhost'");
            }
        }

        // 権限の文字列と UserPrivilege の相互変換 (SQL と information_schema の綴り、MariaDB の別名)
        [Fact]
        public void PrivilegeStringsRoundTrip()
        {
            // Each enum value must survive PrivilegeString followed by StringToPrivilege.
            foreach (UserPrivilege privilege in Enum.GetValues(typeof(UserPrivilege)))
                Assert.Equal(privilege, UserInfo.StringToPrivilege(UserInfo.PrivilegeString(privilege)));
            Assert.Equal("CREATE TEMPORARY TABLES", UserInfo.PrivilegeString(UserPrivilege.CREATE_TEMPORARY_TABLES));
            // Parsing ignores case and accepts the space-separated spelling.
            Assert.Equal(UserPrivilege.LOCK_TABLES, UserInfo.StringToPrivilege("lock tables"));
            // The name another server uses for this privilege maps to REPLICATION_CLIENT.
            Assert.Equal(UserPrivilege.REPLICATION_CLIENT, UserInfo.StringToPrivilege("BINLOG MONITOR"));
        }

        // ジョブ4: グリッドのラベル列と値の列のグラフ (全ての行、選択した行のみ)
        [Fact]
        public void GraphOfAllRowsAndSelectedRows()
        {
            string db = TestDb.NewDatabase("t8_graph");
            DbUtils.Execute(db, "CREATE TABLE sales (month VARCHAR(10), amount INT, memo VARCHAR(10))");
            DbUtils.Execute(db, "INSERT INTO sales VALUES ('jan', 10, 'a'), ('feb', 40, 'b'), ('mar', 25, 'c')");
            Form main = new Form();
            DataGridView grid = new DataGridView();
            main.Controls.Add(grid);
            // The grid sits on a shown form so that binding the data source produces rows.
            main.Show();
            grid.DataSource = DbUtils.ExecuteQuery(db, "SELECT * FROM sales");
            grid.ClearSelection();
            grid.Rows[1].Selected = true;
            // Row 1 is selected whole and row 2 only through one cell; the selected-rows graph
            // still contains feb and mar, so any selected cell counts for its row.
            grid.Rows[2].Cells[0].Selected = true;

            GraphForm all = null, selected = null;
            foreach (bool allRows in new[] { true, false })
            {
                // A new dialog on each pass; LabelColumn, ValueColumn and AllRow are read after it
                // closes, as the main form would.
                GraphDlg dlg = new GraphDlg(grid);
                Assert.Equal(DialogResult.OK, UiHelper.ShowAndAnswer(dlg, d =>
                {
                    F<ComboBox>(d, "cbxLabelColumn").SelectedItem = "month";
                    F<ComboBox>(d, "cbxValueColumn").SelectedItem = "amount";
                    F<RadioButton>(d, allRows ? "rbnAllRow" : "rbnSelectedRow").Checked = true;
                    F<Button>(d, "btnOK").PerformClick();
                }));
                GraphForm form = new GraphForm(grid, dlg.LabelColumn, dlg.ValueColumn, dlg.AllRow);
                form.Text = db + ".sales";
                form.Show();
                if (allRows) all = form; else selected = form;
            }
            LineGraph allGraph = F<LineGraph>(all, "lineGraph1");
            Assert.Equal(new double[] { 10, 40, 25 }, allGraph.series.Values.ToArray());
            Assert.Equal(new[] { "jan", "feb", "mar" }, allGraph.gridX.Values.ToArray());
            // maxY is the largest value, 40 from feb.
            Assert.Equal(40.0, allGraph.maxY);
            LineGraph selectedGraph = F<LineGraph>(selected, "lineGraph1");
            Assert.Equal(new double[] { 40, 25 }, selectedGraph.series.Values.ToArray());
            Assert.Equal(new[] { "feb", "mar" }, selectedGraph.gridX.Values.ToArray());
            all.Close();
            selected.Close();
            main.Close();
        }

        // 負の値のグラフ: Y軸は最小値から最大値まで、線は枠の下端から上端まで
        [Fact]
        public void GraphOfNegativeValues()
        {
            DataTable table = new DataTable();
            table.Columns.Add("day");
            table.Columns.Add("temp", typeof(int));
            table.Rows.Add("mon", -5); table.Rows.Add("tue", 3); table.Rows.Add("wed", -2);
            Form main = new Form();
            DataGridView grid = new DataGridView();
            main.Controls.Add(grid);
            main.Show();
            grid.DataSource = table;
            GraphForm form = new GraphForm(grid, 0, 1, true);
            form.Show();
            LineGraph graph = F<LineGraph>(form, "lineGraph1");
            // The axis runs from the minimum -5 to the maximum 3 in five equal steps of 1.6: -5,
            // -3.4, -1.8, -0.2, 1.4, 3.
            Assert.Equal(new[] { "-5", "-3.4", "-1.8", "-0.2", "1.4", "3" }, graph.gridY.Values.ToArray());

            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(graph.Width, graph.Height);
            graph.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height));
            // Collects the rows of blue pixels (the line) and the rows that are black in one
            // column near the frame's right edge.
            List<int> line = new List<int>(), frame = new List<int>();     // 線の点の行、枠の右寄りの列の黒い行
            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width; x++)
                    if (bmp.GetPixel(x, y).ToArgb() == System.Drawing.Color.Blue.ToArgb()) line.Add(y);
                if (bmp.GetPixel(bmp.Width - graph.xGraphArea - 2, y).ToArgb() == System.Drawing.Color.Black.ToArgb()) frame.Add(y);
            }
            // The highest and lowest line pixels must coincide with the top and bottom of the
            // frame, so -5 and 3 land on its edges.
            Assert.Equal(new[] { frame.First(), frame.Last() }, new[] { line.Min(), line.Max() });
            form.Close();
            main.Close();
        }

        /// <summary>
        /// Opens IssueDlg with the given ShownContentEnable, answers every message box with OK and
        /// returns their texts.
        /// </summary>
        private static List<string> Publish(bool shownContentEnable, Action<Form> answer)
        {
            IssueDlg dlg = new IssueDlg();
            dlg.ShownContentEnable = shownContentEnable;
            return UiHelper.AnswerMessageBoxes(DialogResult.OK, () => UiHelper.ShowAndAnswer(dlg, d =>
            {
                answer(d);
                // If OK did not close the dialog, for example after a failed SELECT, closing it
                // lets ShowAndAnswer return.
                if (d.DialogResult != DialogResult.OK) d.Close();     // 発行できなければ閉じる (テストを止めない)
            }));
        }

        // ジョブ5: テーブルをHTML (CSS付き)、SELECTをXMLでフォルダに発行する。表示中の内容も発行できる。失敗したSELECTはファイルを作らない
        [Fact]
        public void PublishTableAsHtmlAndSelectAsXml()
        {
            string db = TestDb.NewDatabase("t8_issue");
            DbUtils.Execute(db, "CREATE TABLE goods (id INT PRIMARY KEY, name VARCHAR(10))");
            DbUtils.Execute(db, "INSERT INTO goods VALUES (1, 'pen'), (2, 'ink'), (3, 'R&D <1>')");
            string dir = TestDb.NewFolder("t8_issue");
            // The database list is enumerated as at login so the database combo can offer the test
            // database, and all output goes to a fresh folder.
            CommonObject.DbCollection = new MyDbCollection();          // ログイン時と同じ
            CommonObject.DbCollection.EnumDatabases(CommonObject.CurrentConnection);
            CommonObject.PermObject.IssueDir = dir;

            Publish(false, d =>
            {
                F<ComboBox>(d, "cbxDatabase").SelectedItem = db;
                F<ComboBox>(d, "cbxTable").SelectedItem = "goods";
                F<Button>(d, "btnOK").PerformClick();
            });
            // A table publish is named after the table, with default.css written next to it; the
            // third row shows that & and < > are escaped.
            string html = File.ReadAllText(Path.Combine(dir, "goods.html"));
            Assert.Contains("<td>1</td><td>pen</td>", html);
            Assert.Contains("<td>2</td><td>ink</td>", html);
            Assert.Contains("<td>3</td><td>R&amp;D &lt;1&gt;</td>", html);
            Assert.True(File.Exists(Path.Combine(dir, "default.css")));

            Publish(false, d =>
            {
                F<ComboBox>(d, "cbxDatabase").SelectedItem = db;
                F<RadioButton>(d, "rbnSelect").Checked = true;
                F<TextBox>(d, "txtSQL").Text = "SELECT name FROM goods WHERE id >= 2";
                F<RadioButton>(d, "rbnXml").Checked = true;
                F<TextBox>(d, "txtFileName").Text = "ink.xml";
                F<Button>(d, "btnOK").PerformClick();
            });
            // Only the rows with id 2 and 3 are selected, so row 2 in the parsed XML is the one
            // with special characters, read back unescaped.
            string xml = File.ReadAllText(Path.Combine(dir, "ink.xml"));
            Assert.Contains("<row>\n\t<name>ink</name>\n</row>", xml);
            Assert.DoesNotContain("pen", xml);
            System.Xml.XmlDocument parsed = new System.Xml.XmlDocument();
            parsed.Load(Path.Combine(dir, "ink.xml"));
            Assert.Equal("R&D <1>", parsed.SelectSingleNode("/root/row[2]/name").InnerText);
            Assert.True(File.Exists(Path.Combine(dir, "ink.xsl")));

            // メイン画面に表示している内容 (最後のSELECT)
            CommonObject.LastUsedDB = db;
            CommonObject.LastSelectCommand = "SELECT * FROM goods WHERE name = 'pen'";
            Publish(true, d =>
            {
                F<TextBox>(d, "txtFileName").Text = "shown.html";
                F<Button>(d, "btnOK").PerformClick();
            });
            Assert.Contains("<td>pen</td>", File.ReadAllText(Path.Combine(dir, "shown.html")));

            List<string> error = Publish(false, d =>
            {
                F<ComboBox>(d, "cbxDatabase").SelectedItem = db;
                F<RadioButton>(d, "rbnSelect").Checked = true;
                F<TextBox>(d, "txtSQL").Text = "SELECT * FROM no_such_table";
                F<TextBox>(d, "txtFileName").Text = "bad.html";
                F<Button>(d, "btnOK").PerformClick();
            });
            // The failing SELECT yields exactly one message box, which carries the server error
            // naming the table.
            Assert.Contains("no_such_table", error.Single());
            Assert.False(File.Exists(Path.Combine(dir, "bad.html")));
            // The sorted listing proves that no other file, such as bad.html, was written.
            Assert.Equal(new[] { "default.css", "goods.html", "ink.xml", "ink.xsl", "shown.html" },
                Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f).ToArray());
        }

        // ジョブ6: トランザクション内で実行した文は、ロールバックで元に戻り、コミットで書き込まれる
        [Fact]
        public void TransactionRollsBackOrCommits()
        {
            string db = TestDb.NewDatabase("t8_tx");
            DbUtils.Execute(db, "CREATE TABLE acc (id INT PRIMARY KEY, v INT) ENGINE=InnoDB");
            DbUtils.Execute(db, "INSERT INTO acc VALUES (1, 10)");

            object inside = null;
            int results = 0;
            List<string> errors = UiHelper.AnswerMessageBoxes(DialogResult.OK, () => Assert.Equal(DialogResult.Cancel, UiHelper.ShowAndAnswer(new TransactionDlg(db), d =>
            {
                F<TextBox>(d, "txtSQL").Text = "UPDATE acc SET v = 20 WHERE id = 1";
                F<Button>(d, "btnExecute").PerformClick();
                F<TextBox>(d, "txtSQL").Text = "INSERT INTO acc VALUES (2, 5)";
                F<Button>(d, "btnExecute").PerformClick();
                // Read while the transaction is still open: 25 (20 from the update plus 5 from the
                // insert) shows that both statements ran.
                inside = TestDb.Scalar("SELECT SUM(v) FROM t8_tx.acc");
                // The result list gets one entry per executed statement, here two.
                results = F<ListBox>(d, "lbxResult").Items.Count;
                F<Button>(d, "btnCancel").PerformClick();
            })));
            Assert.Equal(25L, Convert.ToInt64(inside));
            Assert.Equal(2, results);
            // After Cancel, the sum is back to 10, so both statements were rolled back.
            Assert.Equal(10L, Convert.ToInt64(TestDb.Scalar("SELECT SUM(v) FROM t8_tx.acc")));

            errors.AddRange(UiHelper.AnswerMessageBoxes(DialogResult.OK, () => Assert.Equal(DialogResult.OK, UiHelper.ShowAndAnswer(new TransactionDlg(db), d =>
            {
                // Two statements separated by semicolons are executed with one click.
                F<TextBox>(d, "txtSQL").Text = "UPDATE acc SET v = 20 WHERE id = 1;\nINSERT INTO acc VALUES (2, 5);";
                F<Button>(d, "btnExecute").PerformClick();
                F<Button>(d, "btnOK").PerformClick();
            }))));
            Assert.Empty(errors);
            // A separate connection sees 25, so OK committed the work rather than leaving it
            // visible only inside the dialog's session.
            using (MySqlConnection other = new MySqlConnection(CommonObject.MyConnString))
            {
                other.Open();
                Assert.Equal(25L, Convert.ToInt64(new MySqlCommand("SELECT SUM(v) FROM t8_tx.acc", other).ExecuteScalar()));
            }
        }
    }
}
