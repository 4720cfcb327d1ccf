/*
 * Drives the stored routine and trigger dialogs through the same sequence as the application's
 * object menu handlers: fill in fields, press OK, run the SQL or copy call the handler would make,
 * then check the result on the server. NewDatabases creates the schemas and rebuilds
 * CommonObject.DbCollection, which the handlers prepare on connect, so it runs before any dialog
 * is created. SelectObject, RunRoutine, NewTrigger, ModifyTrigger and CopyTrigger each wrap one
 * dialog's round trip. The tests then check the changes through information_schema, by calling the
 * routine or by firing the trigger. Several tests check that a copy reads its source from the
 * named source database, and that a failed copy leaves the destination as it was.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MyWinGUI;
using Xunit;

namespace MyWinGUI.Tests
{
    /// <summary>
    /// ストアドルーチンとトリガのダイアログ (MainForm.ObjectMenu.cs の呼び出し元と同じ手順で使う)
    /// </summary>
    public class RoutineTriggerDialogsTests
    {
        // データベースを作り、MainForm の接続時と同じくデータベース一覧を用意する
        private static string NewDatabases(params string[] names)
        {
            foreach (string name in names)
            {
                TestDb.NewDatabase(name);
            }
            // The collection is filled after every database exists, so dialogs that read the
            // database list see the ones just created.
            CommonObject.DbCollection = new MyDbCollection();
            CommonObject.DbCollection.EnumDatabases(CommonObject.CurrentConnection);
            // The first name is the working database; any others serve as copy destinations.
            return names[0];
        }

        private static void Click(Form dlg, string button)
        {
            // PerformClick raises the button's Click event as if the user had pressed it.
            UiHelper.Find<Button>(dlg, button).PerformClick();
        }

        // 「選択 ...」で開く ObjectSelectDlg で name を選んで OK を押す
        private static void SelectObject(Form dlg, string name)
        {
            // The select dialog is modal, so the click below returns only after it closes; a
            // WinForms timer ticking on the same UI thread inside that modal loop finds the dialog
            // and answers it.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    // Visible is checked so a select form that is listed but not yet shown is
                    // skipped.
                    if (f is ObjectSelectDlg && f.Visible)
                    {
                        // Stopping first keeps a later tick from answering again while OK is being
                        // handled.
                        timer.Stop();
                        // Items[name] looks an item up by its Name key, so the select list must
                        // key its items by object name.
                        UiHelper.Find<ListView>(f, "listView1").Items[name].Selected = true;
                        Click(f, "btnOK");
                        return;
                    }
                }
            };
            timer.Start();
            Click(dlg, "btnSelect");
            // Reached only after the select dialog has closed, so disposing the timer cannot cut
            // the answer short.
            timer.Dispose();
        }

        private static long Count(string sql)
        {
            // Convert.ToInt64 accepts whatever numeric type the driver returns for SUM or COUNT;
            // SUM(v) over one row with v = 1 gives 1.
            return Convert.ToInt64(TestDb.Scalar(sql));
        }

        // 1. プロシージャと関数のコメントと SQL SECURITY を変更する (mnuObjectStProcAlter_Click)
        [Fact]
        public void AlterRoutineChangesCharacteristics()
        {
            string db = NewDatabases("t6_alter");
            DbUtils.Execute(db, "CREATE PROCEDURE p_note() COMMENT '古い説明' SELECT 1");
            DbUtils.Execute(db, "CREATE FUNCTION f_twice(x INT) RETURNS INT DETERMINISTIC RETURN x * 2");

            // Records the comment and SQL SECURITY text each dialog loaded, before they are
            // changed.
            List<string> shown = new List<string>();
            foreach (string name in new string[] { "p_note", "f_twice" })
            {
                AlterRoutineDlg dlg = new AlterRoutineDlg(db, name);
                Assert.Equal(DialogResult.OK, UiHelper.ShowAndAnswer(dlg, d =>
                {
                    TextBox comment = UiHelper.Find<TextBox>(d, "txtComment");
                    shown.Add(comment.Text + "/" + UiHelper.Find<ComboBox>(d, "cbxSecurity").Text);
                    comment.Text = name + " の説明";
                    UiHelper.Find<ComboBox>(d, "cbxSecurity").SelectedItem = "INVOKER";
                    // Only the procedure gets a new data-access value; the function keeps CONTAINS
                    // SQL, which the final check expects.
                    if (name == "p_note") UiHelper.Find<ComboBox>(d, "cbxDataAccess").SelectedItem = "READS SQL DATA";
                    Click(d, "btnOK");
                }));
                // The dialog only builds the statement; running it is left to the caller, as in
                // the menu handler.
                DbUtils.Execute(db, dlg.SqlCommand);
            }

            // The function was created without a comment, so its loaded comment is empty and the
            // entry reads /DEFINER.
            Assert.Equal(new string[] { "古い説明/DEFINER", "/DEFINER" }, shown.ToArray());
            string q = "SELECT CONCAT_WS('|', routine_comment, security_type, sql_data_access, is_deterministic) FROM information_schema.routines WHERE routine_schema='t6_alter' AND routine_name=";
            Assert.Equal("p_note の説明|INVOKER|READS SQL DATA|NO", TestDb.Scalar(q + "'p_note'"));
            // The DETERMINISTIC flag given when the function was created is still YES after the
            // alter.
            Assert.Equal("f_twice の説明|INVOKER|CONTAINS SQL|YES", TestDb.Scalar(q + "'f_twice'"));
        }

        // 2. プロシージャを同じデータベースと別のデータベースへコピーし、コピーを実行する (mnuObjectStProcCopy_Click)
        [Fact]
        public void CopyProcedureWithinAndIntoAnotherDatabase()
        {
            string db = NewDatabases("t6_shop", "t6_shop_bak");
            foreach (string d in new string[] { "t6_shop", "t6_shop_bak" })
            {
                // Both schemas need the table because the procedure body names it without a
                // schema, so each copy inserts into its own database's table.
                DbUtils.Execute(d, "CREATE TABLE add_log_entries (v INT)");
            }
            DbUtils.Execute(db, "CREATE PROCEDURE add_log(v INT) BEGIN INSERT INTO add_log_entries VALUES (v); END");

            // The first pass copies under a new name within the same database; the second copies
            // under the same name into the backup database.
            foreach (string[] dest in new string[][] { new string[] { "t6_shop", "add_log2" }, new string[] { "t6_shop_bak", "add_log" } })
            {
                StProcCopyDlg dlg = new StProcCopyDlg(db);
                Assert.Equal(DialogResult.OK, UiHelper.ShowAndAnswer(dlg, d =>
                {
                    SelectObject(d, "add_log");
                    UiHelper.Find<ComboBox>(d, "cbxDestDB").Text = dest[0];
                    UiHelper.Find<TextBox>(d, "txtDestProcName").Text = dest[1];
                    Click(d, "btnOK");
                }));
                // The dialog only collects source name, destination database and destination name;
                // DbUtils.CopyRoutine does the copy, as the menu handler does.
                DbUtils.CopyRoutine(db, dlg.SrcProcName, dlg.DestDBName, dlg.DestProcName);
            }

            DbUtils.Execute("t6_shop", "CALL add_log2(1)");
            DbUtils.Execute("t6_shop_bak", "CALL add_log(2)");
            // Each copy wrote to its own schema's table: 1 in t6_shop and 2 in t6_shop_bak.
            Assert.Equal(1L, Count("SELECT SUM(v) FROM t6_shop.add_log_entries"));
            Assert.Equal(2L, Count("SELECT SUM(v) FROM t6_shop_bak.add_log_entries"));

            // コピー元自身への上書きは受け付けない
            StProcCopyDlg same = new StProcCopyDlg(db);
            // The refusal comes as a message box, which is answered OK and captured; Cancel then
            // closes the dialog, since the refused OK left it open.
            List<string> msgs = UiHelper.AnswerMessageBoxes(DialogResult.OK, () => UiHelper.ShowAndAnswer(same, d =>
            {
                // Here the source name is typed straight into its field instead of going through
                // the select dialog.
                UiHelper.Find<TextBox>(d, "txtSrcProcName").Text = "add_log";
                UiHelper.Find<TextBox>(d, "txtDestProcName").Text = "add_log";
                Click(d, "btnOK");
                Click(d, "btnCancel");
            }));
            Assert.Equal(new string[] { "同じデータベースに同じ名前でコピーすることはできません。" }, msgs.ToArray());
            // t6_shop still holds exactly one add_log, so nothing was overwritten.
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM information_schema.routines WHERE routine_schema='t6_shop' AND routine_name='add_log'"));
        }

        // StProcExecDlg と呼び出し元 (mnuObjectStProcRun_Click) の手順。表示された関数の値を返す
        private static List<string> RunRoutine(string db, string name, params string[] values)
        {
            // Captured inside the callback so the parameter row count can be asserted after the
            // dialog closes.
            int rows = 0;
            StProcExecDlg dlg = new StProcExecDlg(db);
            // ProcName is set before the dialog is shown so it can build one grid row per
            // parameter of that routine.
            dlg.ProcName = name;
            Assert.Equal(DialogResult.OK, UiHelper.ShowAndAnswer(dlg, d =>
            {
                DataGridView grid = UiHelper.Find<DataGridView>(d, "dgvParams");
                rows = grid.Rows.Count;
                // Values fill the rows in order; Math.Min keeps a count mismatch from indexing
                // past either side, and the assert below then reports it.
                for (int i = 0; i < Math.Min(rows, values.Length); i++) grid.Rows[i].Cells["colValue"].Value = values[i];
                Click(d, "btnOK");
            }));
            Assert.Equal(values.Length, rows);
            // Message boxes raised while running are captured, so a procedure yields an empty list
            // and a function yields one line of SQL, an arrow and the value.
            return UiHelper.AnswerMessageBoxes(DialogResult.OK, () =>
            {
                // Whether to query or execute depends on the routine's kind in db, so a routine of
                // the same name in another database does not change it.
                if (DbUtils.IsFunction(db, dlg.ProcName))
                {
                    object ret = DbUtils.QueryScalar(db, dlg.SqlCommand);
                    MessageBox.Show(dlg.SqlCommand + " --> " + ret.ToString(), "関数の値");
                }
                else
                {
                    DbUtils.Execute(db, dlg.SqlCommand);
                }
            });
        }

        // 3. 引数つきの関数の値を見て、引数つきのプロシージャの結果を表で確かめる
        [Fact]
        public void RunFunctionAndProcedureWithArguments()
        {
            string db = NewDatabases("t6_exec");
            DbUtils.Execute(db, "CREATE TABLE sale (qty INT, item VARCHAR(20), day DATE)");
            DbUtils.Execute(db, "CREATE FUNCTION price(qty INT, item VARCHAR(20)) RETURNS VARCHAR(40) RETURN CONCAT(item, ':', qty * 100)");
            DbUtils.Execute(db, "CREATE PROCEDURE add_sale(IN qty INT, IN item VARCHAR(20), IN day DATE) INSERT INTO sale VALUES (qty, item, day)");

            // The apostrophe must come back escaped with a backslash inside the generated SELECT,
            // while the returned value keeps it plain: qty 3 and item O'Neil pen give O'Neil
            // pen:300.
            Assert.Equal(new string[] { "SELECT price(3, 'O\\'Neil pen') --> O'Neil pen:300" }, RunRoutine(db, "price", "3", "O'Neil pen").ToArray());
            // A procedure shows no message; its three values are passed as INT, VARCHAR and DATE
            // and land in one sale row.
            Assert.Empty(RunRoutine(db, "add_sale", "2", "ノート", "2024-05-01"));
            Assert.Equal("2|ノート|2024-05-01", TestDb.Scalar("SELECT CONCAT_WS('|', qty, item, day) FROM t6_exec.sale"));
        }

        // 関数かプロシージャかは、そのデータベースのルーチンで決まる (別のデータベースに同名のプロシージャがあっても)
        [Fact]
        public void SameNamedRoutineInAnotherDatabase()
        {
            NewDatabases("t6_exec_a", "t6_exec_b");
            DbUtils.Execute("t6_exec_a", "CREATE PROCEDURE calc(x INT) SELECT x");
            DbUtils.Execute("t6_exec_b", "CREATE FUNCTION calc(x INT) RETURNS INT RETURN x + 1");

            // In t6_exec_b calc is a function, so 41 + 1 gives 42 even though t6_exec_a has a
            // procedure named calc.
            Assert.Equal(new string[] { "SELECT calc(41) --> 42" }, RunRoutine("t6_exec_b", "calc", "41").ToArray());

            // 別のデータベースへのコピーも、コピー元のデータベースの関数を使う
            DbUtils.CopyRoutine("t6_exec_b", "calc", "t6_exec_a", "calc_copy");
            // The copy's body comes from t6_exec_b's function, so calc_copy(7) returns 7 + 1 = 8.
            Assert.Equal(8, Convert.ToInt32(TestDb.Scalar("SELECT t6_exec_a.calc_copy(7)")));

            // コピー元を読めなければ、コピー先はそのまま
            Assert.ThrowsAny<Exception>(() => DbUtils.CopyRoutine("t6_exec_b", "gone", "t6_exec_a", "calc_copy"));
            Assert.Equal(8, Convert.ToInt32(TestDb.Scalar("SELECT t6_exec_a.calc_copy(7)")));
        }

        // NewTriggerDlg と呼び出し元 (mnuObjectTriggerNew_Click) の手順
        private static void NewTrigger(string db, string name, string timing, string evt, string table, string body)
        {
            NewTriggerDlg dlg = new NewTriggerDlg();
            // DbName is set before the dialog is shown so it can offer that database's tables.
            dlg.DbName = db;
            Assert.Equal(DialogResult.OK, UiHelper.ShowAndAnswer(dlg, d =>
            {
                UiHelper.Find<TextBox>(d, "txtTriggerName").Text = name;
                UiHelper.Find<ComboBox>(d, "cbxTable").SelectedItem = table;
                UiHelper.Find<ComboBox>(d, "cbxTiming").SelectedItem = timing;
                UiHelper.Find<ComboBox>(d, "cbxEvent").SelectedItem = evt;
                UiHelper.Find<TextBox>(d, "txtBody").Text = body;
                Click(d, "btnOK");
            }));
            // TriggerName must match the name that was typed.
            Assert.Equal(name, dlg.TriggerName);
            DbUtils.Execute(db, dlg.SqlCommand);
        }

        // TriggerModifyDlg と呼び出し元 (mnuObjectTriggerModify_Click) の手順。ダイアログに出た本体を返す
        private static string ModifyTrigger(string db, string trigger, string body)
        {
            string shown = "";
            TriggerModifyDlg dlg = new TriggerModifyDlg(db, trigger);
            Assert.Equal(DialogResult.OK, UiHelper.ShowAndAnswer(dlg, d =>
            {
                TextBox txtBody = UiHelper.Find<TextBox>(d, "txtBody");
                // Joins the timing, event, table and body the dialog loaded with spaces, so the
                // caller can compare them in one string.
                shown = UiHelper.Find<ComboBox>(d, "cbxTiming").Text + " " + UiHelper.Find<ComboBox>(d, "cbxEvent").Text + " "
                    + UiHelper.Find<ComboBox>(d, "cbxTable").Text + " " + txtBody.Text;
                txtBody.Text = body;
                Click(d, "btnOK");
            }));
            // The old trigger is dropped before the dialog's statement runs, so the new definition
            // can reuse the same name.
            DbUtils.DropTrigger(db, trigger);
            DbUtils.Execute(db, dlg.SqlCommand);
            return shown;
        }

        // TriggerCopyDlg と呼び出し元 (mnuObjectTriggerCopy_Click) の手順
        private static void CopyTrigger(string db, string trigger, string destDb, string destName)
        {
            TriggerCopyDlg dlg = new TriggerCopyDlg(db);
            Assert.Equal(DialogResult.OK, UiHelper.ShowAndAnswer(dlg, d =>
            {
                SelectObject(d, trigger);
                UiHelper.Find<ComboBox>(d, "cbxDestDB").Text = destDb;
                UiHelper.Find<TextBox>(d, "txtDestTriggerName").Text = destName;
                Click(d, "btnOK");
            }));
            // The copy itself goes through DbUtils.CopyTrigger with the names the dialog
            // collected.
            DbUtils.CopyTrigger(db, dlg.SrcTriggerName, dlg.DestDBName, dlg.DestTriggerName);
        }

        // 4. BEFORE INSERT と AFTER UPDATE のトリガを作り、本体を変更し、同じ表のある別のデータベースへコピーする
        [Fact]
        public void CreateModifyAndCopyTriggers()
        {
            string db = NewDatabases("t6_trg", "t6_trg_bak");
            foreach (string d in new string[] { "t6_trg", "t6_trg_bak" })
            {
                // Both schemas need stock and stock_audit_log so the copied audit trigger has
                // tables to work on.
                DbUtils.Execute(d, "CREATE TABLE stock (id INT, qty INT)");
                DbUtils.Execute(d, "CREATE TABLE stock_audit_log (id INT, qty INT)");
            }
            NewTrigger(db, "stock_bi", "BEFORE", "INSERT", "stock", "SET NEW.qty = GREATEST(NEW.qty, 0)");
            NewTrigger(db, "stock_audit", "AFTER", "UPDATE", "stock", "INSERT INTO stock_audit_log VALUES (NEW.id, NEW.qty)");
            // The BEFORE INSERT trigger raises -5 to 0 through GREATEST.
            DbUtils.Execute(db, "INSERT INTO stock VALUES (1, -5)");
            Assert.Equal("1|0", TestDb.Scalar("SELECT CONCAT_WS('|', id, qty) FROM t6_trg.stock"));
            DbUtils.Execute(db, "UPDATE stock SET qty = 7 WHERE id = 1");
            Assert.Equal("1|7", TestDb.Scalar("SELECT CONCAT_WS('|', id, qty) FROM t6_trg.stock_audit_log"));

            // The new body is a BEGIN...END block with CRLF line breaks, so a multi-line body has
            // to pass through the dialog.
            string shown = ModifyTrigger(db, "stock_bi", "BEGIN\r\n  SET NEW.qty = NEW.qty * 10;\r\nEND");
            // The dialog showed the original one-statement body with its timing, event and table.
            Assert.Equal("BEFORE INSERT stock SET NEW.qty = GREATEST(NEW.qty, 0)", shown);
            DbUtils.Execute(db, "INSERT INTO stock VALUES (2, 3)");
            // After the change the trigger multiplies instead: 3 * 10 = 30.
            Assert.Equal(30L, Count("SELECT qty FROM t6_trg.stock WHERE id = 2"));

            CopyTrigger(db, "stock_audit", "t6_trg_bak", "stock_audit");
            DbUtils.Execute("t6_trg_bak", "INSERT INTO stock VALUES (5, 1)");
            DbUtils.Execute("t6_trg_bak", "UPDATE stock SET qty = 9");
            // In the backup schema the copied trigger logs the updated row: id 5 with qty 9.
            Assert.Equal("5|9", TestDb.Scalar("SELECT CONCAT_WS('|', id, qty) FROM t6_trg_bak.stock_audit_log"));
        }

        // コピーはコピー元のデータベースのトリガを、名前だけ変えて作る (本体に名前が含まれていても)
        [Fact]
        public void CopyTriggerKeepsItsOwnBody()
        {
            NewDatabases("t6_tcopy_a", "t6_tcopy_b");
            foreach (string d in new string[] { "t6_tcopy_a", "t6_tcopy_b" })
            {
                DbUtils.Execute(d, "CREATE TABLE stock (id INT, qty INT)");
                DbUtils.Execute(d, "CREATE TABLE stock_audit_log (id INT, qty INT)");
            }
            // Both schemas get a stock_audit trigger with a different body, so the check can tell
            // which one the copy came from.
            DbUtils.Execute("t6_tcopy_a", "CREATE TRIGGER stock_audit AFTER UPDATE ON stock FOR EACH ROW INSERT INTO stock_audit_log VALUES (NEW.id, 0)");
            DbUtils.Execute("t6_tcopy_b", "CREATE TRIGGER stock_audit AFTER UPDATE ON stock FOR EACH ROW INSERT INTO stock_audit_log VALUES (NEW.id, NEW.qty + 100)");

            CopyTrigger("t6_tcopy_b", "stock_audit", "t6_tcopy_a", "stock_audit2");
            // The copy in t6_tcopy_a carries the +100 body from t6_tcopy_b.
            Assert.Equal("INSERT INTO stock_audit_log VALUES (NEW.id, NEW.qty + 100)",
                TestDb.Scalar("SELECT action_statement FROM information_schema.triggers WHERE trigger_schema='t6_tcopy_a' AND trigger_name='stock_audit2'"));

            // コピー元がなければ、コピー先はそのまま
            Assert.ThrowsAny<Exception>(() => DbUtils.CopyTrigger("t6_tcopy_b", "gone", "t6_tcopy_a", "stock_audit2"));
            // Still exactly one stock_audit2 after the failed copy.
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM information_schema.triggers WHERE trigger_schema='t6_tcopy_a' AND trigger_name='stock_audit2'"));
        }
    }
}
