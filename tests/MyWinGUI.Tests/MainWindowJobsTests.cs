/*
 * xUnit tests that drive the main window through MainFormHarness against a live MySQL server. Each
 * test creates its own databases or folders through TestDb and usually logs in through the login
 * dialog. It then clicks tree nodes and list items, calls menu handlers by name, and checks the
 * results in information_schema, the status bar, dialogs or files on disk. A shell script stands
 * in for the external text editor and help viewer: it appends each path it receives to editor.txt,
 * which Edited reads back and deletes. xUnit creates a new instance per test, so Dispose runs
 * after each one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MyWinGUI;
using Xunit;

namespace MyWinGUI.Tests
{
    /// <summary>
    /// メイン画面のデータベース・オブジェクト・SQLフォルダ・ログ・ヘルプ・mysql コンソール (課題 13)
    /// </summary>
    public class MainWindowJobsTests : IDisposable
    {
        // ログインした接続 (オプションの文字コード sjis を設定済み) を、プールも含めて後のテストに残さない
        public void Dispose()
        {
            CommonObject.MyDisconnect();
            MySql.Data.MySqlClient.MySqlConnection.ClearAllPools();
        }

        static TreeNode Child(TreeNode parent, string text)
        {
            // Exact, case-sensitive match on the visible text; searches direct children only and
            // returns the first match, or null.
            foreach (TreeNode n in parent.Nodes) if (n.Text == text) return n;
            return null;
        }

        static TreeNode DbNode(MainFormHarness main, string text)
        {
            // Database nodes sit directly under the first root node.
            return Child(main.Get<TreeView>("treeView1").Nodes[0], text);
        }

        // リストの項目を選び、リストにフォーカスを置く
        static ListViewItem Select(MainFormHarness main, string text)
        {
            ListView list = main.Get<ListView>("listView1");
            // The list gets focus before the selection changes, so it, not the tree, is the
            // focused control when the next handler runs; every item is assigned, which clears any
            // previous selection.
            list.Focus();
            foreach (ListViewItem i in list.Items) i.Selected = i.Text == text;
            Application.DoEvents();
            // DoEvents lets the selection events run first; returns null when no item has that
            // text.
            return list.SelectedItems.Count > 0 ? list.SelectedItems[0] : null;
        }

        static void ClickFocused(MainFormHarness main, TreeNode node)
        {
            main.Click(node);
            // Click leaves focus where it was, so the tree is focused explicitly for commands that
            // should act on the tree's selection.
            main.Get<TreeView>("treeView1").Focus();
            Application.DoEvents();
        }

        static bool DbExists(string db)
        {
            // The count is 1 when the schema exists and 0 otherwise.
            return Convert.ToInt32(TestDb.Scalar("SELECT COUNT(*) FROM information_schema.schemata WHERE schema_name='" + db + "'")) == 1;
        }

        // テキストエディタの代わり: 渡されたファイル名を記録するスクリプト
        static string Editor(string dir)
        {
            string path = Path.Combine(dir, "editor.sh");
            // The script records only its first argument, one per line, so a path containing
            // spaces comes back whole only if it was passed as a single argument; chmod and
            // /bin/sh assume a Unix host.
            File.WriteAllText(path, "#!/bin/sh\nprintf '%s\\n' \"$1\" >> " + Path.Combine(dir, "editor.txt") + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + path).WaitForExit();
            return path;
        }

        static string Edited(string dir)
        {
            string rec = Path.Combine(dir, "editor.txt");
            // Polls up to 100 × 50 ms = 5 s for the record, then waits 100 ms more so a write
            // still in progress can finish. It returns "" when nothing arrived, and deletes the
            // file so the next call sees only new entries.
            for (int i = 0; i < 100 && !File.Exists(rec); i++) System.Threading.Thread.Sleep(50);
            System.Threading.Thread.Sleep(100);
            string text = File.Exists(rec) ? File.ReadAllText(rec).Trim() : "";
            File.Delete(rec);
            return text;
        }

        // データベースの削除と名前の変更、ルート・管理用・空でないデータベースの拒否
        [Fact]
        public void DeleteAndRenameDatabases()
        {
            // t13_ren gets latin1 so the rename can be shown to keep its own charset; t13_ren2 is
            // dropped in case it is left over; t13_full gets a table so it counts as non-empty.
            TestDb.NewDatabase("t13_empty");
            TestDb.NewDatabase("t13_lst");
            DbUtils.Execute(TestDb.NewDatabase("t13_ren"), "ALTER DATABASE t13_ren CHARACTER SET latin1");
            DbUtils.Execute(null, "DROP DATABASE IF EXISTS t13_ren2");
            DbUtils.Execute(TestDb.NewDatabase("t13_full"), "CREATE TABLE t (id INT)");
            using (MainFormHarness main = new MainFormHarness())
            {
                main.Login();
                TreeView tree = main.Get<TreeView>("treeView1");
                // The root, an administrative database and a non-empty one are each refused, with
                // the reason only in the status bar; the empty database is then dropped from both
                // server and tree.
                ClickFocused(main, tree.Nodes[0]);
                main.Invoke("mnuDbDelete_Click");
                Assert.Equal("ルートは削除できません。", main.Status);
                ClickFocused(main, DbNode(main, "mysql"));
                main.Invoke("mnuDbDelete_Click");
                Assert.Equal("管理用データベースは削除できません。", main.Status);
                ClickFocused(main, DbNode(main, "t13_full"));
                main.Invoke("mnuDbDelete_Click");
                Assert.StartsWith("データベースが空でありません。", main.Status);
                // t13_full is still selected, so the rename refusal for non-empty databases is
                // checked on the same node.
                main.Invoke("mnuDbRename_Click");
                Assert.Equal("空でないデータベースの名前は変更できません。", main.Status);
                ClickFocused(main, DbNode(main, "t13_empty"));
                main.Invoke("mnuDbDelete_Click");
                Assert.False(DbExists("t13_empty"));
                Assert.Null(DbNode(main, "t13_empty"));

                // ツリーで名前を変更する (ラベルの編集)
                TreeNode ren = DbNode(main, "t13_ren");
                ClickFocused(main, ren);
                main.Invoke("mnuDbRename_Click");
                // The rename command only turns on label editing; the rename itself happens when
                // AfterLabelEdit is called directly with the new name.
                Assert.True(tree.LabelEdit);
                ren.EndEdit(true);
                main.Invoke("treeView1_AfterLabelEdit", tree, new NodeLabelEditEventArgs(ren, "t13_ren2"));
                Assert.True(DbExists("t13_ren2"));
                Assert.False(DbExists("t13_ren"));
                Assert.Equal("latin1", DbUtils.GetDbCharset("t13_ren2"));    // 一覧の既定 (sjis) ではなく元の文字コード

                // リストで削除する (確認に答える)。空でないデータベースは拒否する
                ClickFocused(main, tree.Nodes[0]);
                Select(main, "t13_full");
                // The boxes are answered OK, yet t13_full must survive, as shown by both the
                // status text and DbExists.
                UiHelper.AnswerMessageBoxes(DialogResult.OK, () => main.Invoke("mnuObjectDelete_Click"));
                Assert.StartsWith("データベースが空でありません。", main.Status);
                Assert.True(DbExists("t13_full"));
                Select(main, "t13_lst");
                // The empty database gets exactly one confirmation text, and is then gone from
                // server and tree.
                List<string> asked = UiHelper.AnswerMessageBoxes(DialogResult.OK, () => main.Invoke("mnuObjectDelete_Click"));
                Assert.Equal(new[] { "指定したオブジェクトを削除します。取り消しはできません。" }, asked);
                Assert.False(DbExists("t13_lst"));
                Assert.Null(DbNode(main, "t13_lst"));
                // Drops the two databases that remain after the test.
                DbUtils.Execute(null, "DROP DATABASE t13_full");
                DbUtils.Execute(null, "DROP DATABASE t13_ren2");
            }
        }

        // 一覧のオブジェクト: 名前の変更、空にする、CREATE 文、開く、インデックスと主キーの削除、削除
        [Fact]
        public void ObjectsInTheList()
        {
            string db = TestDb.NewDatabase("t13_obj");
            // The table has a primary key, a secondary index and two rows; together with a view, a
            // procedure and a trigger, this gives one object of each kind the list acts on.
            DbUtils.Execute(db, "CREATE TABLE t1 (id INT PRIMARY KEY, name VARCHAR(10), INDEX idx_name (name))");
            DbUtils.Execute(db, "INSERT INTO t1 VALUES (1, 'a'), (2, 'b')");
            DbUtils.Execute(db, "CREATE VIEW v1 AS SELECT id FROM t1");
            DbUtils.Execute(db, "CREATE PROCEDURE p1() SELECT 1");
            DbUtils.Execute(db, "CREATE TRIGGER tr1 BEFORE INSERT ON t1 FOR EACH ROW SET NEW.name = NEW.name");
            using (MainFormHarness main = new MainFormHarness())
            {
                main.Login();
                TreeNode dbNode = DbNode(main, db);
                main.Click(dbNode);
                ListView list = main.Get<ListView>("listView1");
                // Renames go through AfterLabelEdit with the item index; the tree node names take
                // the form database/object, e.g. t13_obj/t2.
                main.Invoke("listView1_AfterLabelEdit", list, new LabelEditEventArgs(Select(main, "t1").Index, "t2"));
                main.Invoke("listView1_AfterLabelEdit", list, new LabelEditEventArgs(Select(main, "v1").Index, "v2"));
                Assert.Equal(db + "/t2", Child(dbNode, "t2").Name);
                Assert.Equal(db + "/v2", Child(dbNode, "v2").Name);
                // information_schema.tables lists views as well as tables, so both renamed objects
                // are counted: 2.
                Assert.Equal(2, Convert.ToInt32(TestDb.Scalar("SELECT COUNT(*) FROM information_schema.tables WHERE table_schema='t13_obj' AND table_name IN ('t2','v2')")));

                // 開く、CREATE 文
                main.Click(dbNode);
                Select(main, "t2");
                main.Invoke("mnuObjectTableOpen_Click");
                main.WaitIdle();
                DataGridView grid = main.Get<DataGridView>("dataGridView1");
                Assert.True(grid.Visible);
                // With AllowUserToAddRows on, the grid has one extra blank row, so 3 rows shown
                // means 2 data rows.
                Assert.Equal(2, grid.Rows.Count - (grid.AllowUserToAddRows ? 1 : 0));
                main.Click(dbNode);
                main.Click(Child(dbNode, "t2"));
                main.Click(dbNode);
                Select(main, "t2");
                main.Invoke("mnuObjectTableShowCreate_Click");
                // The CREATE statement appears in the form's textView window, which is read
                // through its txtContent box and closed.
                TextViewForm view = main.Get<TextViewForm>("textView");
                Assert.Contains("CREATE TABLE `t2`", UiHelper.Find<TextBox>(view, "txtContent").Text);
                view.Close();

                // インデックスと主キーをツリーで削除する
                main.Click(Child(dbNode, "t2"));
                TreeNode table = Child(dbNode, "t2");
                ClickFocused(main, Child(table, "idx_name"));
                main.Invoke("mnuObjectIndexDelete_Click");
                main.WaitIdle();
                ClickFocused(main, Child(table, "PRIMARY"));
                main.Invoke("mnuObjectIndexDelete_Click");
                main.WaitIdle();
                // With both keys dropped, information_schema.statistics holds no rows for the
                // schema.
                Assert.Equal(0, Convert.ToInt32(TestDb.Scalar("SELECT COUNT(*) FROM information_schema.statistics WHERE table_schema='t13_obj'")));
                main.Get<TreeView>("treeView1").SelectedNode = null;    // ノードの選択なし (課題 29)
                main.Invoke("mnuObjectIndexDelete_Click");
                Assert.Equal("ツリービューで削除するインデックスを選択してください。", main.Status);

                // 空にする (確認に答える)
                main.Click(dbNode);
                Select(main, "t2");
                // Yes is given to the truncate prompt; the rows go but the table stays for the
                // delete loop.
                UiHelper.AnswerMessageBoxes(DialogResult.Yes, () => main.Invoke("mnuObjectTableTruncate_Click"));
                Assert.Equal(0, Convert.ToInt32(TestDb.Scalar("SELECT COUNT(*) FROM t13_obj.t2")));

                // 削除 (確認に答える)
                foreach (string name in new[] { "v2", "p1", "tr1", "t2" })
                {
                    // The database is clicked before each delete so the list is reloaded. tr1 must
                    // go before t2, because MySQL drops a table's triggers along with the table.
                    main.Click(dbNode);
                    Select(main, name);
                    UiHelper.AnswerMessageBoxes(DialogResult.OK, () => main.Invoke("mnuObjectDelete_Click"));
                }
                // Sums tables and views, routines and triggers left in the schema; 0 means all
                // four deletes took effect.
                Assert.Equal(0, Convert.ToInt32(TestDb.Scalar("SELECT (SELECT COUNT(*) FROM information_schema.tables WHERE table_schema='t13_obj') + (SELECT COUNT(*) FROM information_schema.routines WHERE routine_schema='t13_obj') + (SELECT COUNT(*) FROM information_schema.triggers WHERE trigger_schema='t13_obj')")));
            }
        }

        // SQLフォルダ: フォルダを開く、新しいファイル、エディタで開く、名前の変更、パスのコピー、実行、プロパティ、削除
        [Fact]
        public void SqlFolderFiles()
        {
            string dir = TestDb.NewFolder("t13_sql");
            string sqls = Path.Combine(dir, "sqls");
            // sqls holds a.sql and the folder sub, which contains b.sql, so the top listing has
            // two items.
            Directory.CreateDirectory(Path.Combine(sqls, "sub"));
            File.WriteAllText(Path.Combine(sqls, "sub", "b.sql"), "SELECT 2;");
            File.WriteAllText(Path.Combine(sqls, "a.sql"), "SELECT 1;");
            string editor = Editor(dir);
            // UserDirectory points at sqls and TextEditor at the recording script.
            using (MainFormHarness main = new MainFormHarness(k => { k.SetValue("UserDirectory", sqls); k.SetValue("TextEditor", editor); }))
            {
                main.Login();
                TreeView tree = main.Get<TreeView>("treeView1");
                TreeNode root = Child(tree.Nodes[0], "SQLフォルダ");
                main.Click(root);
                ListView list = main.Get<ListView>("listView1");
                Assert.Equal(2, list.Items.Count);

                // 新しいファイル (ツールバーと［オブジェクト］－［外部SQLファイル］－［新規作成］)
                main.Invoke("tbnNew_Click");
                // Any doubled separator in the toolbar command's path is collapsed before
                // comparing, while the menu command's path must equal Path.Combine exactly.
                Assert.Equal(sqls + "/NewFile.sql", Edited(dir).Replace("//", "/"));
                main.Invoke("mnuObjectSqlNew_Click");
                Assert.Equal(Path.Combine(sqls, "NewFile.sql"), Edited(dir));

                // 一覧でサブフォルダを開き、その中のファイルをエディタで開く
                Select(main, "sub");
                // Opening a folder item moves the tree selection into that folder; opening a file
                // item passes its path to the editor.
                main.Invoke("mnuPopup2Open_Click");
                Assert.Equal("sub", tree.SelectedNode.Text);
                Select(main, "b.sql");
                main.Invoke("mnuPopup2Open_Click");
                Assert.Equal(sqls + "/sub/b.sql", Edited(dir));

                // 名前の変更、パスのコピー、実行、プロパティ、削除
                main.Click(root);
                // The rename is checked on disk: c.sql exists and a.sql is gone.
                main.Invoke("listView1_AfterLabelEdit", list, new LabelEditEventArgs(Select(main, "a.sql").Index, "c.sql"));
                Assert.True(File.Exists(Path.Combine(sqls, "c.sql")));
                Assert.False(File.Exists(Path.Combine(sqls, "a.sql")));
                main.Click(root);
                Select(main, "c.sql");
                main.Invoke("mnuPopup2Copy_Click");
                // Copy puts the file's full path on the clipboard.
                Assert.Equal(sqls + "/c.sql", Clipboard.GetText());
                string shown = null;
                // Every form that opens is read and closed: UtilityDlg adds its file name and tab
                // index, FilePropertyDlg adds its type name, giving path|3|FilePropertyDlg.
                UiHelper.AnswerForms(f =>
                {
                    if (f is UtilityDlg) shown = UiHelper.Find<TextBox>(f, "txtSqlFileName").Text + "|" + UiHelper.Find<TabControl>(f, "tabControl1").SelectedIndex;
                    if (f is FilePropertyDlg) shown += "|" + f.GetType().Name;
                    f.Close();  // 拡張機能構成ファイルのメッセージ (テストのホストのフォルダにない) も閉じる
                }, () => { main.Invoke("mnuPopup2Execute_Click"); Select(main, "c.sql"); main.Invoke("mnuPopup2Property_Click"); });
                Assert.Equal(sqls + "/c.sql|3|FilePropertyDlg", shown);
                Select(main, "c.sql");
                // The delete confirmation is answered OK and the file is removed from disk.
                UiHelper.AnswerMessageBoxes(DialogResult.OK, () => main.Invoke("mnuObjectDelete_Click"));
                Assert.False(File.Exists(Path.Combine(sqls, "c.sql")));
            }
        }

        // 空白を含むSQLフォルダ・データフォルダのファイルも、一つの引数としてエディタに渡す (課題 29)
        [Fact]
        public void EditorGetsPathsWithSpaces()
        {
            string dir = TestDb.NewFolder("t29_sql");
            // Both the folder and the file names contain spaces; a path split into several
            // arguments would record only its first part.
            string sqls = Path.Combine(dir, "my sqls");
            Directory.CreateDirectory(sqls);
            File.WriteAllText(Path.Combine(sqls, "a b.sql"), "SELECT 1;");
            // An empty slow log named after this computer, for the log check at the end.
            File.WriteAllText(Path.Combine(sqls, SystemInformation.ComputerName + "-slow.log"), "");
            string editor = Editor(dir);
            using (MainFormHarness main = new MainFormHarness(k => { k.SetValue("UserDirectory", sqls); k.SetValue("TextEditor", editor); }))
            {
                main.Login();
                main.Click(Child(main.Get<TreeView>("treeView1").Nodes[0], "SQLフォルダ"));
                main.Invoke("tbnNew_Click");
                Assert.Equal(sqls + "/NewFile.sql", Edited(dir).Replace("//", "/"));
                main.Invoke("mnuObjectSqlNew_Click");
                Assert.Equal(Path.Combine(sqls, "NewFile.sql"), Edited(dir));
                Select(main, "a b.sql");
                main.Invoke("mnuPopup2Open_Click");
                Assert.Equal(Path.Combine(sqls, "a b.sql"), Edited(dir));

                // A copy of the server config with DataDirectory pointed at sqls makes the
                // slow-log command look in this folder; the Replace only works if the config
                // contains that exact element text.
                string conf = Path.Combine(dir, "conf.xml");
                File.WriteAllText(conf, File.ReadAllText(Path.Combine(Application.StartupPath, MainForm.ForceConfigFile)).Replace("<DataDirectory>/var/lib/mysql/", "<DataDirectory>" + sqls + "/"));
                // The form's server object is swapped directly for one built from the edited
                // config.
                main.Form.localServer = new MySQL(conf);
                main.Invoke("mnuViewMySQLErrorLOG_Click");
                Assert.Equal(Path.Combine(sqls, SystemInformation.ComputerName + "-slow.log"), Edited(dir));
            }
        }

        // 表示中のプロパティ ウィンドウの一覧 (名前=値;) を読んで閉じる
        static string ShownProperties(MainFormHarness main)
        {
            string shown = "";
            // Each form opened by the property command must have a listView1; every item becomes
            // name=value; from its first two columns, e.g. TABLE_NAME=ta;. Closing the form lets
            // the handler return.
            UiHelper.AnswerForms(f =>
            {
                foreach (ListViewItem i in UiHelper.Find<ListView>(f, "listView1").Items) shown += i.Text + "=" + i.SubItems[1].Text + ";";
                f.Close();
            }, () => main.Invoke("mnuViewProperty_Click"));
            return shown;
        }

        // Mono はノードを選ぶ前に NodeMouseClick を呼ぶ: 子を作り直してもクリックしたノードが選ばれたまま。
        // ツリーのテーブルのプロパティは、一覧で別のデータベースを選んだあとでもそのテーブルのデータベースで見る
        [Fact]
        public void TreeClickKeepsNodeAndTablePropertiesUseItsDatabase()
        {
            // Both databases have a table named ta, so the TABLE_SCHEMA property shows which
            // database was used.
            DbUtils.Execute(TestDb.NewDatabase("t17_a"), "CREATE TABLE ta (id INT)");
            DbUtils.Execute("t17_a", "CREATE TABLE tb (id INT)");
            DbUtils.Execute(TestDb.NewDatabase("t17_b"), "CREATE TABLE ta (id INT)");
            using (MainFormHarness main = new MainFormHarness())
            {
                main.Login();
                TreeView tree = main.Get<TreeView>("treeView1");
                TreeNode a = DbNode(main, "t17_a");
                main.Click(a);
                main.Click(Child(a, "ta"));
                // The handler is called for a without setting SelectedNode first, and a must still
                // be the selected node after its children are reloaded.
                main.Invoke("treeView1_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(a, MouseButtons.Left, 1, 0, 0));
                main.WaitIdle();
                Assert.Same(a, tree.SelectedNode);

                // Selecting t17_b in the root list makes another database current; the later click
                // on t17_a's ta must still use t17_a for both properties and data.
                main.Click(tree.Nodes[0]);
                Select(main, "t17_b");
                ClickFocused(main, Child(a, "ta"));
                string shown = ShownProperties(main);
                Assert.Contains("TABLE_SCHEMA=t17_a;", shown);
                Assert.Contains("TABLE_NAME=ta;", shown);
                Assert.StartsWith("t17_a/ta", main.Status);    // データもそのデータベースから (課題 29)

                // キーボードで選んだテーブルのプロパティ (課題 29)
                tree.SelectedNode = Child(a, "tb");
                tree.Focus();
                Application.DoEvents();
                Assert.Contains("TABLE_NAME=tb;", ShownProperties(main));
            }
        }

        // 前のテーブルの取得中に選んだテーブルのデータ、取得できないビューの表示 (課題 29)
        [Fact]
        public void TreeClickShowsLastTableAndFailedLoad()
        {
            string db = TestDb.NewDatabase("t29_tree");
            DbUtils.Execute(db, "CREATE TABLE t1 (id INT)");
            DbUtils.Execute(db, "CREATE TABLE t2 (id INT)");
            DbUtils.Execute(db, "INSERT INTO t2 VALUES (1), (2)");
            DbUtils.Execute(db, "CREATE TABLE gone (id INT)");
            DbUtils.Execute(db, "CREATE VIEW v_gone AS SELECT id FROM gone");
            using (MainFormHarness main = new MainFormHarness())
            {
                main.Login();
                TreeNode dbNode = DbNode(main, db);
                main.Click(dbNode);
                // No WaitIdle here, so t1's load is still pending when t2 is clicked; the grid
                // must end up with t2's two rows, not t1's empty result.
                main.Invoke("treeView1_NodeMouseClick", main.Get<TreeView>("treeView1"), new TreeNodeMouseClickEventArgs(Child(dbNode, "t1"), MouseButtons.Left, 1, 0, 0));
                System.Threading.Thread.Sleep(300);     // t1 の取得は済み、表示はまだ
                main.Click(Child(dbNode, "t2"));
                DataGridView grid = main.Get<DataGridView>("dataGridView1");
                Assert.Equal(2, grid.Rows.Count - (grid.AllowUserToAddRows ? 1 : 0));

                // Dropping the view's base table makes the view fail to load; the status must name
                // the object, and the grid and cursor must be left usable.
                DbUtils.Execute(db, "DROP TABLE gone");
                main.Click(Child(dbNode, "v_gone"));
                Assert.Equal("データを取得できませんでした。" + db + "/v_gone", main.Status);
                Assert.True(grid.Enabled);
                Assert.False(main.Form.UseWaitCursor);
            }
        }

        // 一覧のラベルの編集: データベースでは切り (Mono は BeforeLabelEdit の取り消しの後で落ちる)、テーブルとファイルでは使う。
        // Mono の名前の変更 (改行付き、クリックで確定すると選択なし) でテーブルとファイルの名前を変え、その後のプロパティと開くは新しい名前
        [Fact]
        public void ListLabelEditRenamesTableAndFile()
        {
            string db = TestDb.NewDatabase("t17_ren");
            DbUtils.Execute(db, "CREATE TABLE t1 (id INT)");
            string dir = TestDb.NewFolder("t17_sql");
            string sqls = Path.Combine(dir, "sqls");
            Directory.CreateDirectory(sqls);
            File.WriteAllText(Path.Combine(sqls, "a.sql"), "SELECT 1;");
            string editor = Editor(dir);
            using (MainFormHarness main = new MainFormHarness(k => { k.SetValue("UserDirectory", sqls); k.SetValue("TextEditor", editor); }))
            {
                main.Login();
                TreeView tree = main.Get<TreeView>("treeView1");
                ListView list = main.Get<ListView>("listView1");
                main.Click(tree.Nodes[0]);
                Select(main, db);
                // Label editing is off while the list shows databases, and on again once it shows
                // tables.
                Assert.False(list.LabelEdit);
                // 一覧から二度開いても、ツリーのテーブルは一つずつ (課題 22)
                main.Invoke("mnuPopup2Open_Click");
                main.Click(tree.Nodes[0]);
                Select(main, db);
                main.Invoke("mnuPopup2Open_Click");
                Assert.Single(DbNode(main, db).Nodes);
                Assert.Equal("t1", list.Items[0].Text);
                main.Click(DbNode(main, db));
                ListViewItem t1 = Select(main, "t1");
                Assert.True(list.LabelEdit);
                // The label ends in a newline; the item text and later properties must show t2
                // without it.
                main.Invoke("listView1_AfterLabelEdit", list, new LabelEditEventArgs(t1.Index, "t2\n"));
                Assert.Equal("t2", t1.Text);
                Assert.Contains("TABLE_NAME=t2;", ShownProperties(main));

                main.Click(Child(tree.Nodes[0], "SQLフォルダ"));
                ListViewItem a = Select(main, "a.sql");
                // Deselecting before the rename mimics an edit confirmed by clicking elsewhere,
                // which leaves nothing selected.
                a.Selected = false;
                main.Invoke("listView1_AfterLabelEdit", list, new LabelEditEventArgs(a.Index, "c.sql\n"));
                // Only c.sql remains, with no newline in the name, and opening it passes the new
                // path to the editor.
                Assert.Equal(new[] { "c.sql" }, Directory.GetFiles(sqls).Select(Path.GetFileName).ToArray());
                Select(main, "c.sql");
                main.Invoke("mnuPopup2Open_Click");
                Assert.Equal(Path.Combine(sqls, "c.sql"), Edited(dir));
            }
        }

        // ストアドプロシージャの新規作成: 作成できたら次の新規作成のダイアログは空 (失敗したときだけ前の文が残る)
        [Fact]
        public void SecondNewRoutineStartsEmpty()
        {
            string db = TestDb.NewDatabase("t18_proc");
            using (MainFormHarness main = new MainFormHarness())
            {
                main.Login();
                main.Click(DbNode(main, db));
                List<string> names = new List<string>();
                // The callback sees every form the two handler calls open: the first records its
                // name, enters p1 and clicks OK; the second is recorded and closed. Both names
                // must be empty.
                UiHelper.AnswerForms(f =>
                {
                    TextBox name = UiHelper.Find<TextBox>(f, "txtProcName");
                    names.Add(name.Text);
                    if (names.Count == 1)
                    {
                        name.Text = "p1";
                        UiHelper.Find<Button>(f, "btnOK").PerformClick();
                    }
                    else f.Close();
                }, () => { main.Invoke("mnuObjectStProcNew_Click"); main.Invoke("mnuObjectStProcNew_Click"); });
                Assert.Equal(1, Convert.ToInt32(TestDb.Scalar("SELECT COUNT(*) FROM information_schema.routines WHERE routine_schema='t18_proc' AND routine_name='p1'")));
                Assert.Equal(new[] { "", "" }, names.ToArray());
            }
        }

        // ログ: アプリケーションのログ、サーバのエラー・スロー・一般ログをエディタで開く、ないログのメッセージ
        [Fact]
        public void Logs()
        {
            string dir = TestDb.NewFolder("t13_log");
            string editor = Editor(dir);
            string host = SystemInformation.ComputerName;
            using (MainFormHarness main = new MainFormHarness(k => k.SetValue("TextEditor", editor)))
            {
                // The application log opens as a LogForm in this process rather than through the
                // editor.
                main.Invoke("mnuViewAppLog_Click");
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is LogForm);
                main.Invoke("mnuMySQLErrorLog_Click");
                // The error log path is the data directory without its trailing slash, plus
                // host.err, and that file must exist under /var/lib/mysql on this machine.
                Assert.Equal(main.Form.localServer.Data_Directory.TrimEnd('/') + "/" + host + ".err", Edited(dir));
                Assert.True(File.Exists("/var/lib/mysql/" + host + ".err"));

                // データフォルダ (テストのフォルダ) にログがないとき、あるとき
                string conf = Path.Combine(dir, "conf.xml");
                // With DataDirectory pointed at the test folder, where neither log exists yet,
                // each command gives one not-found message: slow first, then general, in call
                // order.
                File.WriteAllText(conf, File.ReadAllText(Path.Combine(Application.StartupPath, MainForm.ForceConfigFile)).Replace("<DataDirectory>/var/lib/mysql/", "<DataDirectory>" + dir + "/"));
                main.Form.localServer = new MySQL(conf);
                List<string> msgs = UiHelper.AnswerMessageBoxes(DialogResult.OK, () => { main.Invoke("mnuViewMySQLErrorLOG_Click"); main.Invoke("mnuViewMySQLLog_Click"); });
                Assert.Equal(2, msgs.Count);
                Assert.StartsWith("MySQL Slowログファイルが見つかりません。", msgs[0]);
                Assert.StartsWith("MySQL Generalログファイルが見つかりません。", msgs[1]);
                // Empty files named host-slow.log and host.log are then enough for both commands
                // to open the editor.
                File.WriteAllText(Path.Combine(dir, host + "-slow.log"), "");
                File.WriteAllText(Path.Combine(dir, host + ".log"), "");
                main.Invoke("mnuViewMySQLErrorLOG_Click");
                Assert.Equal(Path.Combine(dir, host + "-slow.log"), Edited(dir));
                main.Invoke("mnuViewMySQLLog_Click");
                Assert.Equal(Path.Combine(dir, host + ".log"), Edited(dir));
            }
        }

        // ヘルプ: 目次のファイルはプログラムの横にあり、MySQL マニュアルはサーバのフォルダの Docs/manual.chm。
        // Mono の Help.ShowHelp は MONO_HELP_VIEWER のプログラムにファイルを渡す
        // Tools > SQLコマンドの実行: mysql.exe を現在のサーバとユーザで起動する
        [Fact]
        public void HelpAndMysqlConsole()
        {
            string dir = TestDb.NewFolder("t13_help");
            // The recording script serves as the help viewer, so each help file path lands in
            // editor.txt; backslashes in HelpFileName are turned into / before comparing.
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", Editor(dir));
            using (MainFormHarness main = new MainFormHarness())
            {
                main.Invoke("mnuHelpContent_Click");
                Assert.Equal(main.Form.HelpFileName.Replace("\\", "/"), Edited(dir));
                Assert.EndsWith("HelpMyWingui.html", main.Form.HelpFileName);
                Assert.Contains("メニュー", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HelpMyWingui.html")));
                main.Invoke("mnuHelp_MySQL_Manual_Click");
                Assert.EndsWith("manual.chm", Edited(dir));
                // Environment variables are process-wide, so it is cleared before the remaining
                // steps and any later test.
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
                main.Login();
                System.Diagnostics.Process p = main.Get<System.Diagnostics.Process>("process1");
                // process1 is reconfigured before the menu starts it, so the test can send a query
                // on stdin and read the output. Closing stdin ends the session, and reading to the
                // end before WaitForExit keeps a full output pipe from blocking.
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.UseShellExecute = false;
                main.Invoke("mnuToolSQL_Click");
                p.StandardInput.WriteLine("SELECT CONCAT('user=', CURRENT_USER());");
                p.StandardInput.Close();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // CURRENT_USER reports the account the server matched, so the console must have
                // logged in as TestDb.User at localhost.
                Assert.Contains("user=" + TestDb.User + "@localhost", output);
            }
        }
    }
}
