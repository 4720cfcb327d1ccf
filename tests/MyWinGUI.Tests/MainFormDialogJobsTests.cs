/*
 * Tests where a MainForm handler opens a dialog and the form itself acts on what the dialog
 * returns: editing a stored routine, failed index and trigger changes, and the sample folder
 * choice. Modal windows are answered through UiHelper, and results are read back from
 * information_schema. Between tests the shared connection is closed and the pools are cleared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MyWinGUI;
using Xunit;

namespace MyWinGUI.Tests
{
    /// <summary>
    /// MainForm のハンドラから開いたダイアログの結果を、MainForm 自身が処理するところ
    /// </summary>
    public class MainFormDialogJobsTests : IDisposable
    {
        // ログインの SET CHARACTER SET をプールの接続に残さない (後のテストは接続し直す)
        public void Dispose()
        {
            // xUnit disposes the class after each test, so each test logs in again on a fresh
            // connection.
            CommonObject.MyDisconnect();
            MySql.Data.MySqlClient.MySqlConnection.ClearAllPools();
        }

        private static TreeNode Node(TreeNodeCollection nodes, string text)
        {
            // Gives the first child whose text matches, or null.
            foreach (TreeNode n in nodes) if (n.Text == text) return n;
            return null;
        }

        private static string Definition(string db)
        {
            // LIKE db% also matches schemas that start with the name, such as t11b_ed2; the
            // expected strings hold one entry because only t11b_ed has a routine.
            return (string)TestDb.Scalar("SELECT GROUP_CONCAT(CONCAT(routine_schema, '.', routine_name, '=', routine_definition)) "
                + "FROM information_schema.routines WHERE routine_schema LIKE '" + db + "%'");
        }

        // ルーチンを SQL エディタで変更し (mnuObjectStProcModify_Click)、「反映」して、別のノードを選んでから閉じる
        [Fact]
        public void RoutineEditorUpdatesAndClosesOnLoadedRoutine()
        {
            string db = TestDb.NewDatabase("t11b_ed");
            TestDb.NewDatabase("t11b_ed2");
            DbUtils.Execute(db, "CREATE PROCEDURE answer() SELECT 41");
            DbUtils.Execute(db, "CREATE TABLE item (id INT)");
            using (MainFormHarness main = new MainFormHarness())
            {
                main.Login();
                TreeNodeCollection dbs = main.Get<TreeView>("treeView1").Nodes[0].Nodes;
                main.Click(Node(dbs, db));
                // Selects only the "answer" item, since the modify handler acts on the selection.
                foreach (ListViewItem it in main.Get<ListView>("listView1").Items) it.Selected = (it.Text == "answer");
                main.Invoke("mnuObjectStProcModify_Click");
                SQLEditorForm editor = main.Get<SQLEditorForm>("editor");
                editor.Lines = new string[] { "CREATE PROCEDURE answer()", "SELECT 42" };
                // mnuUpdate is a private field, so it is fetched by reflection.
                ToolStripMenuItem update = (ToolStripMenuItem)typeof(SQLEditorForm)
                    .GetField("mnuUpdate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                // A valid definition raises exactly one message box.
                Assert.Single(UiHelper.AnswerMessageBoxes(DialogResult.Yes, () => update.PerformClick()));
                Assert.Equal("t11b_ed.answer=SELECT 42", Definition(db));
                // 誤りのある定義を反映しても、元のルーチンが残る (課題 29)
                editor.Lines = new string[] { "CREATE PROCEDURE answer()", "SELEC 0" };
                // A bad definition raises two boxes, and the stored body stays "SELECT 42".
                Assert.Equal(2, UiHelper.AnswerMessageBoxes(DialogResult.Yes, () => update.PerformClick()).Count);
                Assert.Equal("t11b_ed.answer=SELECT 42", Definition(db));

                // Another table, and then another database, are selected before the editor closes.
                main.Click(Node(Node(dbs, db).Nodes, "item"));
                main.Click(Node(dbs, "t11b_ed2"));
                editor.Lines = new string[] { "CREATE PROCEDURE answer()", "SELECT 43" };
                // Closing asks once and still updates the routine in its original database.
                Assert.Single(UiHelper.AnswerMessageBoxes(DialogResult.Yes, () => editor.Close()));
                Assert.Equal("ストアドプロシージャの変更に成功しました。", main.Status);
                Assert.Equal("t11b_ed.answer=SELECT 43", Definition(db));

                // 誤りのある定義で閉じても、元のルーチンが残る (課題 29)
                main.Click(Node(dbs, db));
                foreach (ListViewItem it in main.Get<ListView>("listView1").Items) it.Selected = (it.Text == "answer");
                main.Invoke("mnuObjectStProcModify_Click");
                editor = main.Get<SQLEditorForm>("editor");
                editor.Lines = new string[] { "CREATE PROCEDURE answer()", "SELEC 0" };
                // Closing with a bad definition also raises two boxes and leaves "SELECT 43".
                Assert.Equal(2, UiHelper.AnswerMessageBoxes(DialogResult.Yes, () => editor.Close()).Count);
                Assert.Equal("t11b_ed.answer=SELECT 43", Definition(db));
            }
        }

        // インデックスとトリガの定義の変更が失敗しても、元の定義が残る (課題 29)
        [Fact]
        public void FailedIndexAndTriggerChangesKeepTheOld()
        {
            string db = TestDb.NewDatabase("t29_keep");
            DbUtils.Execute(db, "CREATE TABLE item (id INT, name VARCHAR(10), INDEX ix_name (name))");
            DbUtils.Execute(db, "CREATE TRIGGER tr_item BEFORE INSERT ON item FOR EACH ROW SET NEW.name = UPPER(NEW.name)");
            using (MainFormHarness main = new MainFormHarness())
            {
                main.Login();
                TreeNode dbNode = Node(main.Get<TreeView>("treeView1").Nodes[0].Nodes, db);
                main.Click(dbNode);
                main.Click(Node(dbNode.Nodes, "item"));
                main.Click(Node(Node(dbNode.Nodes, "item").Nodes, "ix_name"));
                List<string> errors = new List<string>();
                // Index and trigger dialogs get a definition that refers to a missing column, then
                // OK. Any other form is recorded and closed.
                Action<Form> answer = f =>
                {
                    if (f is IndexModifyDlg) UiHelper.Find<TextBox>(f, "txtSqlCommand").Text = "CREATE INDEX ix_name ON item (nothing)";
                    else if (f is TriggerModifyDlg) UiHelper.Find<TextBox>(f, "txtBody").Text = "SET NEW.nothing = 1";
                    else { errors.Add(f.GetType().Name); f.Close(); return; }
                    UiHelper.Find<Button>(f, "btnOK").PerformClick();
                };
                UiHelper.AnswerForms(answer, () => main.Invoke("mnuObjectIndexModify_Click"));
                main.Click(Node(dbNode.Nodes, "tr_item"));
                UiHelper.AnswerForms(answer, () => main.Invoke("mnuObjectTriggerModify_Click"));
                // One message box per failed change.
                Assert.Equal(new List<string> { "MessageBoxForm", "MessageBoxForm" }, errors);
                // The old index column and trigger body are still in place.
                Assert.Equal("name", TestDb.Scalar("SELECT column_name FROM information_schema.statistics WHERE table_schema='t29_keep' AND index_name='ix_name'"));
                Assert.Equal("SET NEW.name = UPPER(NEW.name)", TestDb.Scalar("SELECT action_statement FROM information_schema.triggers WHERE trigger_schema='t29_keep'"));
            }
        }

        // ［ヘルプ］－［サンプル］で選んだフォルダが、前の SQLフォルダに代わってツリーに1つだけ出る
        [Fact]
        public void SamplesReplaceSqlFolderNode()
        {
            string old = TestDb.NewFolder("t11b_sql");
            string dir = Path.Combine(TestDb.NewFolder("t11b_samples"), "sql");
            // The harness callback stores the old folder as the UserDirectory setting before the
            // form starts.
            using (MainFormHarness main = new MainFormHarness(key => key.SetValue("UserDirectory", old)))
            {
                main.Login();
                main.Click(main.Get<TreeView>("treeView1").Nodes[0]);
                UiHelper.AnswerForms(d =>
                {
                    if (!(d is SampleDlg)) return;
                    UiHelper.Find<TextBox>(d, "txtFolder").Text = dir;
                    UiHelper.Find<Button>(d, "btnOK").PerformClick();
                }, () => main.Invoke("mnuHelpSample_Click"));
                List<string> folders = new List<string>();
                foreach (TreeNode n in main.Get<TreeView>("treeView1").Nodes[0].Nodes)
                {
                    // Nodes with image key "sqls" are SQL folder nodes; only the new folder, with
                    // a trailing "/", should remain.
                    if (n.ImageKey == "sqls") folders.Add(n.Name);
                }
                Assert.Equal(new List<string> { dir + "/" }, folders);
            }
        }
    }
}
