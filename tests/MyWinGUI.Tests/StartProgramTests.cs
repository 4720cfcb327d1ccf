/*
 * Starts the main window through MainFormHarness, which accepts an optional callback that edits
 * registry settings first and command-line arguments. The tests drive the window by invoking its
 * event handlers by name and reading its controls or fields with Get. UiHelper.AnswerForms lets
 * each form shown during an action be answered, so login, setup and option dialogs can be filled
 * in. NewItemDb builds the browsed data, Page waits for the background fetch and returns the first
 * id shown, and Node and Names read tree and list contents as text:imageKey strings. The tests
 * depend on the registry, the shared CommonObject state and the database server, and each harness
 * is disposed through using.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using MyWinGUI;
using Xunit;

namespace MyWinGUI.Tests
{
    /// <summary>
    /// Each test starts the whole program window rather than single dialogs, so the checks cover
    /// how the main form reacts to settings, arguments and clicks.
    /// </summary>
    public class StartProgramTests
    {
        // 初回はセットアップ、2回目はすぐメイン画面、--setup で再びセットアップ、--check でデータ編集コマンドの画面
        [Fact]
        public void FirstStartSetupAndCheck()
        {
            // This folder is typed into the setup form and later read back from the registry as
            // UserDirectory.
            string sqlDir = TestDb.NewFolder("t11_setup");
            List<Form> shown = new List<Form>();
            // Every shown form is recorded; only a SetupForm is filled and accepted, and other
            // forms are left for the program to handle.
            Action<Form> answer = f =>
            {
                shown.Add(f);
                if (!(f is SetupForm)) return;
                UiHelper.Find<TextBox>(f, "txtUserDirectory").Text = sqlDir;
                UiHelper.Find<Button>(f, "btnOK").PerformClick();
            };
            // main is assigned inside the action so the using below can dispose it; the edit that
            // empties InstallDate and deletes MySQL_Path makes this start look like a first
            // launch.
            MainFormHarness main = null;
            // 初めての利用者: インストール日も MySQL のフォルダもない (フォルダは PATH から探す)
            UiHelper.AnswerForms(answer, () => main = new MainFormHarness(k => { k.SetValue("InstallDate", ""); k.DeleteValue("MySQL_Path", false); }));
            using (main)
            {
                Assert.Contains(shown, f => f is SetupForm);
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SavedSettings.KeyName))
                {
                    // Accepting setup must have stored a non-empty install date and the chosen
                    // folder.
                    Assert.NotEqual("", key.GetValue("InstallDate"));
                    Assert.Equal(sqlDir, key.GetValue("UserDirectory"));
                }
                // Clearing the list means the next check sees only forms shown during the second
                // start.
                shown.Clear();
                // The harness is disposed at once because only the forms shown while it starts
                // matter here.
                UiHelper.AnswerForms(answer, () => new MainFormHarness().Dispose());
                Assert.DoesNotContain(shown, f => f is SetupForm);
                // --setup shows the setup form again even though an install date is now stored.
                UiHelper.AnswerForms(answer, () => new MainFormHarness(null, "--setup").Dispose());
                Assert.Contains(shown, f => f is SetupForm);
                using (MainFormHarness check = new MainFormHarness(null, "--check"))
                {
                    // The command text view must already be visible right after start, and it is
                    // closed before the harness is disposed.
                    TextViewForm commands = check.Get<TextViewForm>("textView2");
                    Assert.True(commands.Visible);
                    Assert.Equal("データ編集コマンド", commands.Text);
                    commands.Close();
                }
            }
        }

        // 間違ったパスワード、状態バーのクリック、ツールバーのボタン、起動時の自動ログイン
        [Fact]
        public void LoginWays()
        {
            using (MainFormHarness main = new MainFormHarness())
            {
                // Opening the tree's context menu with no node selected must not throw.
                main.Invoke("contextMenuStrip1_Opening", null, new CancelEventArgs());    // ログイン前 (ノードの選択なし) のツリーのメニュー (課題 29)
                // LoginAs answers the login dialog opened by the named handler; here the password
                // is wrong.
                LoginAs(main, "tbnLogin_Click", "wrong");
                // A failed login leaves this status text and keeps the object menu disabled.
                Assert.Equal("ログインできませんでした。", main.Status);
                Assert.False(main.Get<ToolStripMenuItem>("mnuObject").Enabled);
                // The second way to log in is clicking the status label, this time with the right
                // password.
                LoginAs(main, "statusLabel1_Click", TestDb.Password);
                Assert.Equal("localhostに接続中", main.Status);
                Assert.True(main.Get<ToolStripMenuItem>("mnuObject").Enabled);
                // ログインの直後はサーバのノードが選ばれていて、オブジェクト メニューが開ける
                TreeView tree = main.Get<TreeView>("treeView1");
                // The first tree node is the server, and it is selected right after login.
                Assert.Same(tree.Nodes[0], tree.SelectedNode);
                main.Invoke("mnuObject_DropDownOpened");
                // With the server node selected, the table item of the object menu is disabled.
                Assert.False(main.Get<ToolStripMenuItem>("mnuObjectTable").Enabled);
            }
            using (MainFormHarness main = new MainFormHarness(k =>
            {
                k.SetValue("AutoLogin", "True");
                k.SetValue("AutoLoginServer", "");
                k.SetValue("AutoLoginUser", TestDb.User);
                k.SetValue("AutoLoginPassword", TestDb.Password);
            }))
            {
                // Auto-login with an empty server connects during start without any login dialog;
                // the title text, including its trailing space, shows the automatic connection.
                Assert.Equal("MySQL (自動接続) ", main.Form.Text);
                Assert.Equal("localhostに接続中", main.Status);
            }
        }

        // サーバ、データベース、テーブル、ルーチン、トリガ、ユーザ、SQLフォルダのノード (ツリーと一覧)
        [Fact]
        public void LoginAndBrowse()
        {
            // Two rows are enough here; only the objects and their icons are checked.
            string db = NewItemDb("t11_browse", 2);
            string dir = TestDb.NewFolder("t11_sqls");
            string kana = TestDb.NewDatabase("t11_kana");
            // A subfolder and a file let the folder listing check both kinds and their order.
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.sql"), "SELECT 1;");
            // sjis is set before start so the login connection uses it.
            using (MainFormHarness main = new MainFormHarness(k => { k.SetValue("UserDirectory", dir); k.SetValue("Charset", "sjis"); }))
            {
                main.Login();
                // ログイン後の接続 (オプションの文字コード sjis) で書いた日本語は、別の接続からも同じに読める
                DbUtils.Execute(kana, "CREATE TABLE memo (s VARCHAR(10)) CHARACTER SET utf8mb4");
                DbUtils.Execute(kana, "INSERT INTO memo VALUES ('ノート')");
                using (MySql.Data.MySqlClient.MySqlConnection other = new MySql.Data.MySqlClient.MySqlConnection(
                    "server=localhost;uid=" + TestDb.User + ";pwd=" + TestDb.Password + ";charset=utf8mb4"))
                {
                    other.Open();
                    // A separate utf8mb4 connection must read back the same text, showing the sjis
                    // connection converted it correctly when writing.
                    Assert.Equal("ノート", new MySql.Data.MySqlClient.MySqlCommand("SELECT s FROM " + kana + ".memo", other).ExecuteScalar());
                }
                TreeView tree = main.Get<TreeView>("treeView1");
                ListView list = main.Get<ListView>("listView1");
                Assert.Equal("localhost", tree.Nodes[0].Text);
                // List item keys are kind and name joined by a slash, so system and user databases
                // get different icons.
                Assert.Equal("dbsys", list.Items["dbsys/mysql"].ImageKey);
                Assert.Equal("db", list.Items["db/" + db].ImageKey);
                TreeNode dbNode = Node(tree.Nodes[0], db);
                Assert.Equal("db", dbNode.ImageKey);
                // Clicking the database fills its children with table, view, procedure and
                // trigger, and the list shows the same entries in the same order.
                main.Click(dbNode);
                Assert.Equal("item:table v_item:view p_count:stproc tr_item:trigger", Names(dbNode.Nodes));
                Assert.Equal(Names(dbNode.Nodes), Names(list.Items));
                main.Click(Node(dbNode, "item"));
                // A table's children list the keys first, then the columns in table order.
                Assert.Equal("PRIMARY:pkey ix_name:index id:column name:column note:column", Names(Node(dbNode, "item").Nodes));
                DataGridView grid2 = main.Get<DataGridView>("dataGridView2");
                main.Click(Node(dbNode, "p_count"));
                // Selecting a routine shows its definition in the second grid instead of the list.
                Assert.True(grid2.Visible);
                Assert.Contains("PROCEDURE `p_count`", grid2.Rows[0].Cells[0].Value.ToString());
                main.Click(Node(dbNode, "tr_item"));
                Assert.Contains("tr_item BEFORE INSERT", grid2.Rows[0].Cells[0].Value.ToString());
                bool userAdmin = false;
                // Clicking the user node must open UserAdminDlg; each form is closed at once, and
                // the OR records whether any of them was that dialog.
                UiHelper.AnswerForms(f => { userAdmin |= f is UserAdminDlg; f.Close(); },
                    () => main.Click(Node(tree.Nodes[0], "ユーザ")));
                Assert.True(userAdmin);
                main.Click(Node(tree.Nodes[0], "SQLフォルダ"));
                Assert.True(list.Visible);
                // The subfolder is listed before the file.
                Assert.Equal("sub:folder a.sql:sql", Names(list.Items));
            }
        }

        // テーブルのデータのページ移動、構造とその詳細、セルのテキスト表示、一覧へ戻る、アイコン/リスト、最新の状態
        [Fact]
        public void TableDataPagingAndStructure()
        {
            // 25 rows with a page size of 10 give pages starting at ids 1, 11 and 21.
            string db = NewItemDb("t11_data", 25);
            using (MainFormHarness main = new MainFormHarness())
            {
                main.Login();
                // The page size is changed through the options dialog opened by the menu handler,
                // as a user would.
                UiHelper.AnswerForms(f =>
                {
                    if (!(f is OptionDlg)) return;
                    UiHelper.Find<NumericUpDown>(f, "nudPaging").Value = 10;
                    UiHelper.Find<Button>(f, "btnOK").PerformClick();
                }, () => main.Invoke("mnuToolOption_Click"));
                TreeNode dbNode = Node(main.Get<TreeView>("treeView1").Nodes[0], db);
                main.Click(dbNode);
                main.Click(Node(dbNode, "item"));
                DataGridView grid = main.Get<DataGridView>("dataGridView1");
                // The grid may add an empty new-row line, which is not counted.
                Assert.Equal(10, grid.Rows.Count - (grid.AllowUserToAddRows ? 1 : 0));
                Assert.Equal("1", Page(main, null));
                Assert.Equal(db + "/item (0/25)", main.Status);
                // Trace: next goes 1 to 11, PageDown to 21, next again stays at 21, PageUp back to
                // 11, last shows the final 10 rows (16 to 25), first returns to 1.
                Assert.Equal("11", Page(main, "tbnNextPage_Click"));
                Assert.Equal("21", Page(main, Keys.Next));
                Assert.Equal("21", Page(main, "tbnNextPage_Click"));
                Assert.Equal("11", Page(main, Keys.Prior));
                Assert.Equal("16", Page(main, "tbnLastPage_Click"));
                Assert.Equal("1", Page(main, "tbnFirstPage_Click"));
                // 前のページの取得中にもう一度押すと、取得が終わってから求めたページを取得し直す (課題 29)
                main.Invoke("tbnNextPage_Click");
                System.Threading.Thread.Sleep(300);     // 11 からの取得は済み、表示はまだ
                Assert.Equal("21", Page(main, "tbnNextPage_Click"));
                Assert.Equal("1", Page(main, "tbnFirstPage_Click"));

                DataGridView grid2 = main.Get<DataGridView>("dataGridView2");
                // Switching to the structure view shows one row per column of item, three in all.
                main.Invoke("mnuViewDesc_Click");
                Assert.True(grid2.Visible && !grid.Visible);
                Assert.Equal(3, ((DataTable)grid2.DataSource).Rows.Count);
                // Opening the grid's context menu enables detail view, which adds a Comment
                // column.
                main.Invoke("contextMenuStrip4_Opening", null, new CancelEventArgs());
                Assert.True(main.Get<ToolStripMenuItem>("mnuPopup4DetailView").Enabled);
                main.Invoke("mnuPopup4DetailView_Click");
                Assert.True(((DataTable)grid2.DataSource).Columns.Contains("Comment"));
                // The text view shows the selected cell: row 1, cell 0 of the structure is the
                // column name "name".
                grid2.CurrentCell = grid2.Rows[1].Cells[0];
                main.Invoke("mnuPopup4TextView_Click");
                TextViewForm text = main.Get<TextViewForm>("textView");
                Assert.Equal("name", UiHelper.Find<TextBox>(text, "txtContent").Text);
                text.Close();
                // 構造を見ている間にテーブルを選び直しても構造のまま
                main.Click(Node(dbNode, "item"));
                Assert.True(grid2.Visible && !grid.Visible);
                Assert.Equal("データを表示", main.Get<ToolStripMenuItem>("mnuViewDesc").Text);
                main.Invoke("mnuViewDesc_Click");
                // Switching back to data starts a fetch, so the test waits before checking which
                // grid is visible.
                main.WaitIdle();
                Assert.True(grid.Visible && !grid2.Visible);

                ListView list = main.Get<ListView>("listView1");
                // Returning to the object list shows the database contents again.
                main.Invoke("mnuPopup4ObjectList_Click");
                Assert.True(list.Visible);
                Assert.Equal("item:table v_item:view p_count:stproc tr_item:trigger", Names(list.Items));
                main.Invoke("mnuViewList_Click");
                Assert.Equal(View.List, list.View);
                main.Invoke("mnuViewLargeIcon_Click");
                Assert.Equal(View.LargeIcon, list.View);

                main.Click(Node(dbNode, "item"));
                // The new row has id 0, so after a refresh it comes first and the total rises to
                // 26.
                DbUtils.Execute(db, "INSERT INTO item VALUES (0, 'zero', NULL)");
                Assert.Equal("0", Page(main, "mnuViewRefresh_Click"));
                Assert.Equal(db + "/item (0/26)", main.Status);
                // 取得中の最新の状態も、取得が終わってから取得し直す (課題 29)
                main.Invoke("tbnNextPage_Click");
                Assert.Equal("10", Page(main, "mnuViewRefresh_Click"));
            }
        }

        // 終了すると設定、ウィンドウの大きさ、SQLコマンド履歴が次の起動に残る
        [Fact]
        public void ExitKeepsSettings()
        {
            const string sql = "SELECT 't11_exit'";
            using (MainFormHarness first = new MainFormHarness())
            {
                first.Login();
                // Window size, page size and a history entry are changed so all three can be
                // checked after the next start.
                first.Form.Size = new System.Drawing.Size(900, 600);
                // Paging is set on the form's own settings object, which the exit handler saves.
                first.Get<Serializer>("permObject").Paging = "7";
                CommonObject.SqlHistory.Add(sql);
                // Exiting must close the shared connection and save settings, window size and
                // history.
                first.Invoke("mnuExit_Click");
                Assert.Null(CommonObject.CurrentConnection);
                using (MainFormHarness second = new MainFormHarness())
                {
                    Assert.Equal(new System.Drawing.Size(900, 600), second.Form.Size);
                    // The reloaded form's Paging field picks up the saved 7.
                    Assert.Equal(7, second.Get<int>("Paging"));
                    Assert.Contains(sql, CommonObject.SqlHistory.ToStringArray());
                    // The test entry is removed and saved again so later runs start without it.
                    CommonObject.SqlHistory.Remove(sql);
                    CommonObject.SqlHistory.Save();
                }
            }
        }

        // テーブル item (rows 行)、ビュー、ストアドプロシージャ、トリガを持つデータベース
        private static string NewItemDb(string name, int rows)
        {
            string db = TestDb.NewDatabase(name);
            DbUtils.Execute(db, "CREATE TABLE item (id INT PRIMARY KEY, name VARCHAR(10), note TEXT, KEY ix_name (name))");
            // seq_1_to_N is a MariaDB sequence table, so ids run from 1 to rows, with names n1, n2
            // and so on and the same note in every row.
            DbUtils.Execute(db, "INSERT INTO item SELECT seq, CONCAT('n', seq), 'note' FROM seq_1_to_" + rows);
            DbUtils.Execute(db, "CREATE VIEW v_item AS SELECT id, name FROM item");
            DbUtils.Execute(db, "CREATE PROCEDURE p_count() SELECT COUNT(*) FROM item");
            // The trigger changes inserted names to upper case; tests only check that it is listed
            // and its definition shown.
            DbUtils.Execute(db, "CREATE TRIGGER tr_item BEFORE INSERT ON item FOR EACH ROW SET NEW.name = UPPER(NEW.name)");
            return db;
        }

        /// <summary>
        /// Only a LoginDlg is answered, with the test user and the given password; other forms
        /// shown by the handler are left alone.
        /// </summary>
        private static void LoginAs(MainFormHarness main, string handler, string password)
        {
            UiHelper.AnswerForms(d =>
            {
                if (!(d is LoginDlg)) return;
                UiHelper.Find<TextBox>(d, "txtUserID").Text = TestDb.User;
                UiHelper.Find<TextBox>(d, "txtPassword").Text = password;
                UiHelper.Find<Button>(d, "btnOK").PerformClick();
            }, () => main.Invoke(handler));
        }

        // ページ移動 (ハンドラ名またはグリッドのキー) の後の先頭行の id
        private static string Page(MainFormHarness main, object move)
        {
            DataGridView grid = main.Get<DataGridView>("dataGridView1");
            // Keys are sent to the grid's KeyDown with the grid as sender, strings are handler
            // names, and null just reads the current page.
            if (move is Keys) main.Invoke("dataGridView1_KeyDown", grid, new KeyEventArgs((Keys)move));
            else if (move != null) main.Invoke((string)move);
            while (main.Get<BackgroundWorker>("backgroundWorker1").IsBusy) Application.DoEvents();
            // The loop above pumps messages until the worker ends so its completion runs on this
            // thread; only then is the first row read.
            main.WaitIdle();
            return grid.Rows[0].Cells[0].Value.ToString();
        }

        private static TreeNode Node(TreeNode parent, string text)
        {
            // The first child with that exact text is returned; none throws ArgumentException with
            // the text, so a missing node fails the test with its name.
            foreach (TreeNode n in parent.Nodes) if (n.Text == text) return n;
            throw new ArgumentException(text);
        }

        private static string Names(System.Collections.IEnumerable items)
        {
            List<string> keys = new List<string>();
            foreach (object o in items)
            {
                TreeNode n = o as TreeNode;
                ListViewItem i = o as ListViewItem;
                // Tree nodes and list items both render as text and image key, joined by spaces,
                // so a tree level and a list can be compared directly.
                keys.Add(n != null ? n.Text + ":" + n.ImageKey : i.Text + ":" + i.ImageKey);
            }
            return string.Join(" ", keys);
        }
    }
}
