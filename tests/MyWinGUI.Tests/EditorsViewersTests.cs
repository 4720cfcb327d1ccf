/*
 * Runs xUnit tests that drive the application's WinForms editors, viewers and builder dialogs
 * against a live MySQL test database, building each dialog the way the main form's handlers do.
 * Most tests create a fresh database through TestDb, show the dialog with UiHelper.ShowAndAnswer,
 * and set its named controls from a callback while it is on screen. They then check the SQL the
 * dialog produced and often run it to confirm the resulting schema or data. A dialog that a button
 * opens modally is answered by a WhenShown timer, which has to be armed before the click because
 * the click does not return until that dialog closes. Message boxes are answered and collected by
 * UiHelper.AnswerMessageBoxes, and static state in CommonObject (the SQL history, the pending data
 * writer and the persisted settings) is shared across tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MyWinGUI;
using MySql.Data.MySqlClient;
using Xunit;

namespace MyWinGUI.Tests
{
    // 共有のエディタとビュア、それを使う既存のダイアログ (MainForm の各ハンドラと同じ呼び方で)
    public class EditorsViewersTests
    {
        public EditorsViewersTests()
        {
            // xUnit builds a new instance for each test, so the connection is made before every
            // test.
            TestDb.Connect();
            // SqlHistory is static and shared by all tests, so it is created only when still
            // missing and later tests keep appending to the same history.
            if (CommonObject.SqlHistory == null) CommonObject.SqlHistory = new SQLHistory(50);
        }

        static T Get<T>(Control f, string name) where T : Control { return UiHelper.Find<T>(f, name); }
        static void Set(Control f, string name, string text) { UiHelper.Find<Control>(f, name).Text = text; }
        static void Click(Form f, string name) { UiHelper.Find<Button>(f, name).PerformClick(); }
        /// <summary>
        /// ToolStripMenuItem is not a Control, so a control search cannot reach it; the item is
        /// instead read from the form's private field of the same name.
        /// </summary>
        static void Menu(Form f, string name) { Field<ToolStripMenuItem>(f, name).PerformClick(); }

        static T Field<T>(object o, string name)
        {
            // Reads a private instance field by reflection. A wrong name makes GetField return
            // null, and the GetValue call then throws a NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        // 条件に合うフォームが表示されたら一度だけ answer を呼ぶ (ボタンから開くダイアログ用)
        static void WhenShown(Predicate<Form> match, Action<Form> answer)
        {
            // This is the Windows Forms timer, so its Tick runs on the UI thread and keeps firing
            // inside the message loop of a modal dialog that is blocking the caller. It polls
            // every 100 ms.
            Timer timer = new Timer() { Interval = 100 };
            timer.Tick += delegate
            {
                // Copying OpenForms into a list provides Find and means the collection is not
                // being enumerated while answer opens or closes forms.
                List<Form> forms = new List<Form>();
                foreach (Form f in Application.OpenForms) forms.Add(f);
                // Requiring Visible skips forms that are constructed but not yet shown, so
                // controls are only set on a dialog that is actually on screen.
                Form found = forms.Find(f => match(f) && f.Visible);
                if (found == null) return;
                // The timer is disposed before answer runs, so that a long answer, or one that
                // blocks in another modal dialog, cannot trigger a second call on a later tick.
                timer.Dispose();
                answer(found);
            };
            timer.Start();
        }

        /// <summary>
        /// Matches by runtime type, so the first visible form of type T, or of a type derived from
        /// it, is passed to answer.
        /// </summary>
        static void WhenShown<T>(Action<T> answer) where T : Form { WhenShown(f => f is T, f => answer((T)f)); }

        // Mono のファイルダイアログにファイル名を入れて「保存」「開く」を押す
        static void AnswerFileDialog(string path)
        {
            // The file dialog is recognised only by its runtime type name, since its form class is
            // not referenced directly.
            WhenShown(f => f.GetType().Name == "DialogForm", f =>
            {
                // Only an editable combo box (DropDown style) receives the path; combo boxes of
                // other styles on the dialog are left alone.
                foreach (Control c in f.Controls)
                    if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown) c.Text = path;
                // Matches the English captions, so the same helper serves both save and open
                // dialogs.
                foreach (Control c in f.Controls)
                    if (c is Button && (c.Text == "Save" || c.Text == "Open")) ((Button)c).PerformClick();
            });
        }

        // UcPropertyView の行 (名前 → 値)。エラー表示なら null
        static Dictionary<string, string> PropertyRows(Form dlg, string viewName = "ucPropertyView1")
        {
            // Starts empty and is replaced with null when the view is showing its error panel, so
            // callers can tell "no rows" apart from "lookup failed".
            Dictionary<string, string> rows = new Dictionary<string, string>();
            UiHelper.ShowAndAnswer(dlg, d =>
            {
                UcPropertyView view = Get<UcPropertyView>(d, viewName);
                if (view.ErrorVisible) rows = null;
                else foreach (ListViewItem item in Get<ListView>(view, "listView1").Items) rows[item.Text] = item.SubItems[1].Text;
                // The dialog is closed from inside the callback so that ShowAndAnswer can finish
                // and the rows can be returned.
                d.Close();
            });
            return rows;
        }

        // 1. インデックス / 主キーのプロパティ (mnuViewProperty_Click "index" / "pkey")
        [Fact]
        public void IndexPropertiesListColumnsAndAttributes()
        {
            string db = TestDb.NewDatabase("t3_props");
            DbUtils.Execute(db, "CREATE TABLE item (id INT PRIMARY KEY, name VARCHAR(20), INDEX idx_name (name))");
            // idx_name is a plain, non-unique INDEX, so the server reports Non_unique as 1 for it.
            Dictionary<string, string> rows = PropertyRows(new IndexPropertyDlg(db, "item", "idx_name"));
            Assert.Equal("name", rows["Column_name"]);
            Assert.Equal("1", rows["Non_unique"]);
            // The primary key is looked up under the index name PRIMARY, and its single column is
            // id.
            Assert.Equal("id", PropertyRows(new IndexPropertyDlg(db, "item", "PRIMARY"))["Column_name"]);
            // ツリーが古く、テーブルがもう無い
            DbUtils.Execute(db, "DROP TABLE item");
            // The dialog is opened for a table that has just been dropped, which makes the view
            // show its error and the helper return null.
            Assert.Null(PropertyRows(new IndexPropertyDlg(db, "item", "idx_name")));
        }

        // 2. ストアドプロシージャ・関数のプロパティ (mnuViewProperty_Click "stproc")
        [Fact]
        public void RoutinePropertiesListInformationSchemaRow()
        {
            string db = TestDb.NewDatabase("t3_props");
            DbUtils.Execute(db, "CREATE FUNCTION twice(x INT) RETURNS INT DETERMINISTIC RETURN x * 2");
            // This dialog's property view is named ucProp1 rather than the helper's default name.
            Dictionary<string, string> rows = PropertyRows(new StProcPropertyDlg(db, "twice"), "ucProp1");
            Assert.Equal("FUNCTION", rows["ROUTINE_TYPE"]);
            // ROUTINE_DEFINITION holds only the body that follows RETURNS … DETERMINISTIC, not the
            // whole CREATE statement.
            Assert.Equal("RETURN x * 2", rows["ROUTINE_DEFINITION"]);
            // A routine name that does not exist produces the error display, so the helper returns
            // null.
            Assert.Null(PropertyRows(new StProcPropertyDlg(db, "no_such"), "ucProp1"));
        }

        // 3. サポートされている文字コード (mnuDbSupportedCharset_Click)
        [Fact]
        public void SupportedCharsetsListed()
        {
            Dictionary<string, string> rows = PropertyRows(new CharsetListForm());
            // Rows are keyed by character set name, and the description for sjis mentions
            // Japanese.
            Assert.Contains("Japanese", rows["sjis"]);
        }

        // 4. INNODB の状態 (mnuDbINNODB_Click)
        [Fact]
        public void InnoDbStatusShown()
        {
            string text = "";
            // The flags start opposite to what is expected, so if the callback never ran, both
            // bold assertions would fail.
            bool headerBold = false, bodyBold = true;
            UiHelper.ShowAndAnswer(new InnoDbStatusForm(), d =>
            {
                RichTextBox box = Get<RichTextBox>(d, "richTextBox1");
                text = box.Text;
                // The IndexOf result plus 1 skips the leading newline, and 12 is the length of
                // "TRANSACTIONS", so exactly the heading word is selected.
                box.Select(text.IndexOf("\nTRANSACTIONS\n") + 1, 12); headerBold = box.SelectionFont.Bold;   // 見出しだけ太字
                // Selects the first three characters of an ordinary body line, which must not be
                // bold.
                box.Select(text.IndexOf("Trx id counter"), 3); bodyBold = box.SelectionFont.Bold;
                Click(d, "button1");
            });
            Assert.Contains("INNODB MONITOR OUTPUT", text);
            // Checks that formatting was applied to the box and that the RTF colour control word
            // did not end up in the visible text.
            Assert.DoesNotContain(@"\cf", text);
            Assert.True(headerBold);
            Assert.False(bodyBold);
        }

        // 5. ビューの新規作成 (FindDlg と SQLEditDlg を使う; mnuObjectViewNew_Click)
        [Fact]
        public void NewViewCreatedWithSelectBuilder()
        {
            string db = TestDb.NewDatabase("t3_view");
            DbUtils.Execute(db, "CREATE TABLE item (id INT PRIMARY KEY, name VARCHAR(20), price INT)");
            DbUtils.Execute(db, "INSERT INTO item VALUES (1, 'pen', 100), (2, 'pad', 300)");
            NewViewDlg dlg = new NewViewDlg();
            string checkedSql = null;
            // Every message box raised during the dialog is answered with OK and its text
            // collected; an empty list later means none appeared.
            List<string> messages = UiHelper.AnswerMessageBoxes(DialogResult.OK, () => UiHelper.ShowAndAnswer(dlg, d =>
            {
                Set(d, "txtViewName", "cheap");
                // The chained assignment turns on both the replace and algorithm options.
                Get<CheckBox>(d, "chkReplace").Checked = Get<CheckBox>(d, "chkAlgorithm").Checked = true;
                Set(d, "cbxAlgorithm", "MERGE");
                // Calls the protected OnClick by reflection so that the Click event is raised,
                // which setting Checked alone does not do. The expected SQL ends with WITH
                // CASCADED CHECK OPTION once this has run.
                typeof(CheckBox).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Get<CheckBox>(d, "chkWith"), new object[] { EventArgs.Empty });
                // Armed before btnBuilder is clicked, because the builder opens modally and the
                // click only returns after the builder is closed.
                WhenShown<FindDlg>(f =>
                {
                    Set(f, "cbxDatabase", db); Set(f, "cbxTable", "item");
                    // Items follow the table's column order (id, name, price), so indices 1 and 2
                    // select name and price.
                    Get<ListView>(f, "lvwColumns").Items[1].Checked = Get<ListView>(f, "lvwColumns").Items[2].Checked = true;
                    Set(f, "txtWhere", "price < 200"); Click(f, "btnOK");
                });
                Click(d, "btnBuilder");
                // Captures the statement the SQL editor was showing, before its OK is pressed.
                WhenShown<SQLEditDlg>(e => { checkedSql = Get<TextBox>(e, "txtSql").Text; Click(e, "btnOK"); });
                Click(d, "btnEditSQL");
                Click(d, "btnOK");
            }));
            Assert.Empty(messages);
            // The statement combines the view options with the builder's SELECT, which here
            // qualifies the table with the database name.
            Assert.Equal("CREATE OR REPLACE ALGORITHM=MERGE VIEW cheap AS SELECT `name`, `price` FROM `t3_view`.`item` WHERE price < 200 WITH CASCADED CHECK OPTION", checkedSql);

            // Executes the dialog's SQL the same way the menu handler does.
            DbUtils.Execute(db, dlg.SqlCommand);   // mnuObjectViewNew_Click
            // Only pen has a price below 200, so the view returns it.
            Assert.Equal("pen", TestDb.Scalar("SELECT name FROM t3_view.cheap"));
            Assert.Equal("CASCADED", TestDb.Scalar("SELECT check_option FROM information_schema.views WHERE table_schema='t3_view'"));
            Assert.Contains("ALGORITHM=MERGE", DbUtils.GetShowCreateView(db, "cheap"));
        }

        // 6. テーブルの変更: 列の追加、変更、削除、移動 (mnuObjectTableModify_Click)
        [Fact]
        public void AlterTableAddsChangesDropsAndMovesColumns()
        {
            string db = TestDb.NewDatabase("t3_alter");
            DbUtils.Execute(db, "CREATE TABLE member (id INT NOT NULL PRIMARY KEY, name VARCHAR(20), age INT, memo VARCHAR(50), price DECIMAL(10,2), INDEX (age))");
            DbUtils.Execute(db, "INSERT INTO member VALUES (1, 'taro', 20, 'x', 12.5)");
            TableModifyDlg dlg = new TableModifyDlg();
            dlg.DbName = db;
            DialogResult result = DialogResult.None;
            int listed = 0;
            // TableName is assigned inside the AnswerMessageBoxes call, so any message box raised
            // while the table is being set is also caught and must not occur.
            Assert.Empty(UiHelper.AnswerMessageBoxes(DialogResult.OK, () => { dlg.TableName = "member"; result = UiHelper.ShowAndAnswer(dlg, d =>
            {
                ListBox fields = Get<ListBox>(d, "listBox1");
                // Recorded before any edits: the table's five columns.
                listed = fields.Items.Count;
                // Appends email VARCHAR(100). After this and the next append the list is id, name,
                // age, memo, price, email, flag.
                Click(d, "btnNew"); Set(d, "txtField", "email"); Set(d, "cbxTypes", "VARCHAR"); Set(d, "txtTypeSize", "100"); Click(d, "btnAppend");
                // The type is picked through SelectedItem here rather than through Text, and no
                // size is given, so the output has no length.
                Click(d, "btnNew"); Set(d, "txtField", "flag"); Get<ComboBox>(d, "cbxTypes").SelectedItem = "TINYINT"; Click(d, "btnAppend");
                // Index 1 is name, so renaming and resizing it produces a CHANGE statement.
                fields.SelectedIndex = 1; Set(d, "txtField", "full_name"); Set(d, "txtTypeSize", "40"); Click(d, "btnModify");
                // Moving index 1 up to the top emits MODIFY … FIRST; the list becomes full_name,
                // id, age, memo, price, email, flag.
                fields.SelectedIndex = 1; Click(d, "btnUp");        // 変更した列を先頭へ
                // Index 3 is now memo; after deleting it the list is full_name, id, age, price,
                // email, flag.
                fields.SelectedIndex = 3; Click(d, "btnDelete");    // memo
                // Index 2 is age, and moving it down past price emits MODIFY … AFTER price,
                // leaving full_name, id, price, age, email, flag.
                fields.SelectedIndex = 2; Click(d, "btnDown");      // インデックスのある age を price の後へ
                Click(d, "btnOK");
            }); }));
            Assert.Equal(5, listed);    // DECIMAL(10,2) の列も並ぶ
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(new string[] {
                "ALTER TABLE member ADD email VARCHAR(100);",
                "ALTER TABLE member ADD flag TINYINT;",
                "ALTER TABLE member CHANGE name full_name VARCHAR(40);",
                "ALTER TABLE member MODIFY full_name VARCHAR(40) FIRST;",
                "ALTER TABLE member DROP memo ;",
                "ALTER TABLE member MODIFY age INT AFTER price;" }, dlg.SqlCommand);
            // The newest history entry is the whole batch joined with single spaces, not one entry
            // per statement.
            Assert.Equal(string.Join(" ", dlg.SqlCommand), CommonObject.SqlHistory[CommonObject.SqlHistory.Count - 1]);   // 履歴にはSQLの文

            new SqlExec().Execute(db, dlg.SqlCommand);
            // The column types are the server's reported forms, including display widths such as
            // int(11), in the order that the trace above arrives at.
            Assert.Equal("full_name varchar(40),id int(11),price decimal(10,2),age int(11),email varchar(100),flag tinyint(4)", TestDb.Scalar(
                "SELECT GROUP_CONCAT(column_name, ' ', column_type ORDER BY ordinal_position) FROM information_schema.columns WHERE table_schema='t3_alter'"));
            // CHANGE keeps the existing data, so the renamed column still holds taro.
            Assert.Equal("taro", TestDb.Scalar("SELECT full_name FROM t3_alter.member WHERE id=1"));
        }

        // テーブルの変更: 読み込んだ文字列型の長さと既定値、キーの行の選択、外部キーの削除 (mnuObjectTableModify_Click)
        [Fact]
        public void AlterTableKeepsLoadedSizesAndDropsForeignKey()
        {
            string db = TestDb.NewDatabase("t3_alter");
            DbUtils.Execute(db, "CREATE TABLE cat (id INT PRIMARY KEY)");
            DbUtils.Execute(db, "CREATE TABLE item (id INT PRIMARY KEY, name VARCHAR(200), code VARCHAR(8), cat_id INT, added DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP, FOREIGN KEY (cat_id) REFERENCES cat(id))");
            TableModifyDlg dlg = new TableModifyDlg();
            dlg.DbName = db;
            dlg.TableName = "item";
            List<Exception> errors = new List<Exception>();
            UiHelper.ShowAndAnswer(dlg, d =>
            {
                ListBox fields = Get<ListBox>(d, "listBox1");
                // Selecting the INT column first and then the VARCHAR(200) column checks that the
                // size shown is reloaded for the second column, so the CHANGE keeps 200.
                fields.SelectedIndex = 0; fields.SelectedIndex = 1; Set(d, "txtField", "title"); Click(d, "btnModify");   // INT の次に選んだ VARCHAR(200)
                // The list is id, title, code, cat_id, added; moving code up emits AFTER id and
                // gives id, code, title, cat_id, added.
                fields.SelectedIndex = 2; Click(d, "btnUp");
                // Index 4 is added, and moving it up emits AFTER title; its NOT NULL and
                // CURRENT_TIMESTAMP default are carried into the MODIFY.
                fields.SelectedIndex = 4; Click(d, "btnUp");            // 既定値が CURRENT_TIMESTAMP の列
                // Index 4 is now cat_id, and btnKeyDrop drops its foreign key under the constraint
                // name the server generated.
                fields.SelectedIndex = 4; Click(d, "btnKeyDrop");       // cat_id の外部キー
                // cat_id is the last column and the row below it is the key row, so moving down
                // must not throw.
                errors.Add(Record.Exception(() => Click(d, "btnDown")));   // 下はキーの行
                foreach (string button in new string[] { "btnDelete", "btnUp", "btnDown" })
                {
                    // Index 5 is the key row that follows the five columns; each of the three
                    // buttons is tried with it selected.
                    fields.SelectedIndex = 5;   // キーの行
                    errors.Add(Record.Exception(() => Click(d, button)));
                }
                // The key row is still stored as a plain string, so none of the buttons replaced
                // or moved it.
                Assert.IsType<string>(fields.Items[5]);
                Click(d, "btnOK");
            });
            // Four null entries means that none of the four clicks threw.
            Assert.Equal(new Exception[4], errors);
            Assert.Equal(new string[] {
                "ALTER TABLE item CHANGE name title VARCHAR(200);",
                "ALTER TABLE item MODIFY code VARCHAR(8) AFTER id;",
                "ALTER TABLE item MODIFY added DATETIME NOT NULL DEFAULT current_timestamp() AFTER title;",
                "ALTER TABLE item DROP FOREIGN KEY item_ibfk_1;" }, dlg.SqlCommand);
            new SqlExec().Execute(db, dlg.SqlCommand);
            // cat_id keeps its column although its foreign key was dropped, and the default is not
            // part of column_type.
            Assert.Equal("id int(11),code varchar(8),title varchar(200),added datetime,cat_id int(11)", TestDb.Scalar(
                "SELECT GROUP_CONCAT(column_name, ' ', column_type ORDER BY ordinal_position) FROM information_schema.columns WHERE table_schema='t3_alter' AND table_name='item'"));
            Assert.Equal(0L, TestDb.Scalar("SELECT COUNT(*) FROM information_schema.referential_constraints WHERE constraint_schema='t3_alter'"));
        }

        // SQLEditDlg: 編集した文が Pattern に合わなければ開いたまま、直した文が実行される
        [Fact]
        public void EditedSqlMustStillMatchPattern()
        {
            string db = TestDb.NewDatabase("t3_alter");
            DbUtils.Execute(db, "CREATE TABLE member (id INT PRIMARY KEY)");
            TableModifyDlg dlg = new TableModifyDlg();
            dlg.DbName = db;
            dlg.TableName = "member";
            string[] shown = null;
            List<string> messages = null;
            UiHelper.ShowAndAnswer(dlg, d =>
            {
                // No btnNew is clicked here, so the field is appended straight from the empty
                // editing area.
                Set(d, "txtField", "note"); Set(d, "cbxTypes", "TEXT"); Click(d, "btnAppend");
                // Armed before btnShowSQL, which opens the SQL editor modally.
                WhenShown<SQLEditDlg>(e =>
                {
                    // Records the generated statement before it is edited.
                    shown = Get<TextBox>(e, "txtSql").Lines;
                    // A statement that does not match the dialog's ^ALTER TABLE pattern is
                    // rejected with a message, and the editor stays open.
                    Set(e, "txtSql", "DROP TABLE member;");
                    messages = UiHelper.AnswerMessageBoxes(DialogResult.OK, () => Click(e, "btnOK"));
                    Assert.True(e.Visible);
                    // The corrected statement matches the pattern, so OK is accepted and the
                    // edited text replaces the generated one.
                    Set(e, "txtSql", "ALTER TABLE member ADD note VARCHAR(10);");
                    Click(e, "btnOK");
                });
                Click(d, "btnShowSQL");
                Click(d, "btnOK");
            });
            Assert.Equal(new string[] { "ALTER TABLE member ADD note TEXT;" }, shown);
            // The single rejection message includes the pattern text.
            Assert.Contains("^ALTER TABLE", Assert.Single(messages));
            new SqlExec().Execute(db, dlg.SqlCommand);
            // Column 1 is note, and its type is varchar(10) from the edited statement rather than
            // the TEXT originally chosen.
            Assert.Equal("varchar(10)", DbUtils.GetColumnInfo(db, "member")[1].TypeDef);
        }

        // 7. ストアドプロシージャと関数の新規作成 (mnuObjectStProcNew_Click)
        [Fact]
        public void NewProcedureAndFunctionCreated()
        {
            string db = TestDb.NewDatabase("t3_proc");
            DbUtils.Execute(db, "CREATE TABLE item (name VARCHAR(20), price INT)");
            NewStProcDlg proc = new NewStProcDlg();
            // Starts from an empty statement, as for a first-time creation.
            proc.SqlCommand = "";
            UiHelper.ShowAndAnswer(proc, d =>
            {
                Set(d, "txtProcName", "add_item");
                // Armed before btnParamBuilder, which opens the parameter builder modally.
                WhenShown<StProcParamBuilderDlg>(b =>
                {
                    Set(b, "txtParamName", "p_name"); Get<RadioButton>(b, "rbnParamIN").Checked = true; Set(b, "cbxParamType", "VARCHAR(100)"); Click(b, "btnAddParam");
                    Set(b, "txtParamName", "p_price"); Set(b, "cbxParamType", "INT"); Click(b, "btnAddParam");
                    Click(b, "btnOK");
                });
                Click(d, "btnParamBuilder");
                // Replaces the lone tab placeholder line of the body with the INSERT, then closes
                // the editor.
                EditBody(d, "\t", "\tINSERT INTO item VALUES (p_name, p_price);").Close();
                Click(d, "btnOK");
            });
            DbUtils.Execute(db, proc.SqlCommand);
            DbUtils.Execute(db, "CALL add_item('pen', 100)");
            Assert.Equal(100, Convert.ToInt32(TestDb.Scalar("SELECT price FROM t3_proc.item WHERE name='pen'")));

            NewStProcDlg again = new NewStProcDlg();
            // Assigning a previous CREATE statement fills the dialog back in, which is why
            // ProcName reads add_item.
            again.SqlCommand = proc.SqlCommand;   // 次に開くときは前回の CreateString
            Assert.Equal("add_item", again.ProcName);

            // 関数: 引数は手で入力 (最後に改行)
            NewStProcDlg func = new NewStProcDlg();
            func.SqlCommand = "";
            UiHelper.ShowAndAnswer(func, d =>
            {
                Set(d, "txtProcName", "twice"); Get<RadioButton>(d, "rbnFunc").Checked = true; Set(d, "cbxReturn", "INT");
                Set(d, "txtParams", "x INT" + Environment.NewLine); Set(d, "cbxCharacteristic", "DETERMINISTIC");
                // For a function the body template holds a RETURN NULL placeholder, and it is
                // replaced with the real return.
                EditBody(d, "\tRETURN NULL;", "\tRETURN x * 2;");
                Click(d, "btnOK");   // エディタは開いたまま
            });
            DbUtils.Execute(db, func.SqlCommand);
            // twice(3) returns 3 * 2 = 6.
            Assert.Equal(6, Convert.ToInt32(TestDb.Scalar("SELECT t3_proc.twice(3)")));
        }

        // 「本体の編集」で開く SQLエディタの1行を書き換える
        static SQLEditorForm EditBody(Form dlg, string line, string newLine)
        {
            // The click returns while the editor is still open, and the editor is then read from
            // the dialog's private form1 field.
            Click(dlg, "btnEditBody");
            SQLEditorForm editor = Field<SQLEditorForm>(dlg, "form1");
            List<string> lines = new List<string>(editor.Lines);
            // Only the first matching line is replaced. If no line matches, IndexOf returns -1 and
            // the indexer throws.
            lines[lines.IndexOf(line)] = newLine;
            editor.Lines = lines.ToArray();
            return editor;
        }

        // 8. ストアドプロシージャの変更 (mnuObjectStProcModify_Click、SqlEditorClose で「はい」)
        [Fact]
        public void RoutineEditedInSqlEditor()
        {
            string db = TestDb.NewDatabase("t3_proc");
            DbUtils.Execute(db, "CREATE PROCEDURE answer() SELECT 41");
            string[] updated = null;
            SQLEditorForm editor = new SQLEditorForm();
            // The close handler drops the routine and recreates it from the editor's lines joined
            // with newlines.
            editor.NotifyCloseEditor += delegate (string[] lines)
            {
                DbUtils.DropRoutine(db, "answer");
                DbUtils.Execute(db, string.Join("\n", lines));
            };
            // The update handler just records the lines it receives, so that the test can compare
            // them.
            editor.NotifyUpdateEditor += delegate (string[] lines) { updated = lines; };
            editor.DbName = db;
            // DbName must be set before the routine is loaded, since the load is given only the
            // routine name.
            editor.LoadStoredProc("answer");
            editor.Show();
            // The first loaded line is the CREATE header with the quoted name, and the second line
            // is the body.
            Assert.Contains("PROCEDURE `answer`()", editor.Lines[0]);
            Assert.Equal("SELECT 41", editor.Lines[1]);

            editor.Lines = new string[] { "CREATE PROCEDURE answer()", "SELECT 42" };
            // The update item passes the current lines to the update handler and leaves the editor
            // open.
            Menu(editor, "mnuUpdate");
            Assert.Equal(editor.Lines, updated);
            Assert.True(editor.Visible);
            editor.Close();
            // Returning 42 shows that closing the editor ran the close handler, which recreated
            // the procedure from the edited text.
            Assert.Equal(42, Convert.ToInt32(TestDb.Scalar("CALL t3_proc.answer()")));
        }

        // 9. ツール > SQLエディタ (通知先なし)
        [Fact]
        public void SqlEditorOnItsOwnOpensAndCloses()
        {
            SQLEditorForm editor = new SQLEditorForm();
            editor.Show();
            Set(editor, "txtSql", "SELECT 1;");
            // With no update handler attached, the update item stays disabled even after text has
            // been typed.
            Assert.False(Field<ToolStripMenuItem>(editor, "mnuUpdate").Enabled);
            editor.Close();
            // Closing a modelessly shown form disposes it.
            Assert.True(editor.IsDisposed);
        }

        // 10. 編集 > 検索 (mnuEditFind_Click: SELECT に LIMIT をつけて実行する)
        [Fact]
        public void FindRunsBuiltSelectWithPaging()
        {
            string db = TestDb.NewDatabase("t3_find");
            DbUtils.Execute(db, "CREATE TABLE item (id INT PRIMARY KEY, name VARCHAR(20), price INT)");
            DbUtils.Execute(db, "INSERT INTO item VALUES (1, 'pen', 100), (2, 'pad', 300), (3, 'ink', 500)");
            FindDlg dlg = new FindDlg();
            dlg.DbName = db;
            Assert.Equal(DialogResult.OK, UiHelper.ShowAndAnswer(dlg, d =>
            {
                // The dialog preselects the database it was given.
                Assert.Equal(db, Get<ComboBox>(d, "cbxDatabase").Text);
                Set(d, "cbxTable", "item"); Get<ListView>(d, "lvwColumns").Items[1].Checked = true;
                Set(d, "txtWhere", "price >= 200"); Click(d, "btnOK");
            }));
            // Here the SELECT names the table without a database prefix, and no LIMIT is added by
            // the dialog itself.
            Assert.Equal("SELECT `name` FROM `item` WHERE price >= 200", dlg.SqlCommand);
            // price >= 200 matches pad and ink; an offset of 1 skips one of them and leaves ink as
            // the single row.
            DataTable page = DbUtils.ExecuteQuery(db, dlg.SqlCommand + " LIMIT " + 1 + ", " + 100);
            Assert.Equal("ink", ((DataRow)Assert.Single(page.Rows))[0]);
        }

        // FindDlg の SELECT: 列なしは *、直した文は末尾の ; を除く、空なら OK できない
        [Fact]
        public void FindDlgSelectRules()
        {
            string db = TestDb.NewDatabase("t3_find");
            DbUtils.Execute(db, "CREATE TABLE item (id INT PRIMARY KEY)");
            FindDlg dlg = new FindDlg();
            dlg.DbName = db;
            // Caption sets the dialog's title bar text.
            dlg.Caption = "SELECTビルダ";
            List<string> messages = null;
            UiHelper.ShowAndAnswer(dlg, d =>
            {
                Assert.Equal("SELECTビルダ", d.Text);
                // OK with no table chosen raises one message and keeps the dialog open.
                messages = UiHelper.AnswerMessageBoxes(DialogResult.OK, () => Click(d, "btnOK"));
                Assert.True(d.Visible);
                Set(d, "cbxTable", "item");
                // Choosing a table with no columns checked builds SELECT *.
                Assert.Equal("SELECT * FROM `item`", dlg.SqlCommand);
                // A hand-edited statement ending in a semicolon and a line break.
                Set(d, "txtSql", "SELECT id FROM t3_find.item ORDER BY id;\r\n");
                Click(d, "btnOK");
            });
            Assert.Single(messages);
            // The trailing semicolon and line break are removed from the stored command.
            Assert.Equal("SELECT id FROM t3_find.item ORDER BY id", dlg.SqlCommand);
        }

        // 11. テキストビュア (SHOW CREATE TABLE、BLOB / TEXT、セル、--check のデータ編集コマンド)
        [Fact]
        public void TextViewerShowsCreateTableBlobCellAndPendingCommands()
        {
            string db = TestDb.NewDatabase("t3_text");
            DbUtils.Execute(db, "CREATE TABLE doc (id INT PRIMARY KEY, title VARCHAR(20), body TEXT, data BLOB)");
            DbUtils.Execute(db, "INSERT INTO doc VALUES (1, 'memo', 'line1\nline2', 'blob text')");
            bool closed = false;
            TextViewForm textView = new TextViewForm();   // mnuObjectTableShowCreate_Click
            textView.Text = db + "." + "doc";
            textView.NotifyClose += delegate { closed = true; };
            // The statement is given a trailing newline before it is shown.
            textView.TextContent = DbUtils.GetShowCreateTable(db, "doc") + "\n";
            textView.Show();
            Assert.Equal("CREATE TABLE `doc` (", Get<TextBox>(textView, "txtContent").Lines[0]);
            textView.Close();
            // Closing the viewer raises NotifyClose.
            Assert.True(closed);

            // Column index 2 is body (counting id as 0); the text keeps its embedded newline.
            Assert.Equal("line1\nline2", DbUtils.GetBlobAsString(db, "doc", 2, 1));   // mnuEditBlobOpenAsText_Click
            textView = new TextViewForm();
            textView.TextContent = DbUtils.GetBlobAsString(db, "doc", 3, 1);
            textView.Show();
            Assert.Equal("blob text", Get<TextBox>(textView, "txtContent").Text);
            // Setting TextContent on a viewer that is already shown updates the box immediately.
            textView.TextContent = "memo";                // mnuPopup4TextView_Click
            Assert.Equal("memo", Get<TextBox>(textView, "txtContent").Text);
            textView.Close();

            TextViewForm commands = new TextViewForm();   // --check
            commands.Text = "データ編集コマンド";
            commands.RefreshMenu = true;
            commands.Show();
            // A global DataWriter holds the pending edit that the refresh menu will list.
            CommonObject.dataWriter = new DataWriter(db, "doc");
            DatabaseOperation op = new DatabaseOperation(db, "doc", OpCode.UPDATE);
            // The parameters follow the columns id, title, body, data. Only title is flagged true,
            // and it is the only column in SET, while id supplies the WHERE.
            op.AddParam(1, false); op.AddParam("note", true); op.AddParam("", false); op.AddParam("", false);
            CommonObject.dataWriter.Add(op);
            Menu(commands, "mnuRefresh");
            // Cleared right after the refresh, so the pending command does not remain for later
            // tests.
            CommonObject.dataWriter = null;
            Assert.Equal("UPDATE doc SET title='note'  WHERE id=1", Get<TextBox>(commands, "txtContent").Lines[0]);
            commands.Close();
        }

        // 12. アプリケーションログ (mnuViewAppLog_Click) とそのメニュー
        [Fact]
        public void LogViewerAndItsMenuItems()
        {
            // The persisted settings are saved here and restored in finally, because this test
            // changes them.
            string savedLog = CommonObject.PermObject.LogFile, savedEditor = CommonObject.PermObject.TextEditor;
            CommonObject.PermObject.LogFile = "t3_wing.log";
            try
            {
                // Removing the log first lets the viewer be checked with no log file present.
                File.Delete(Logging.LogFileName);
                LogForm empty = new LogForm();
                empty.Show();   // ログがまだない
                Assert.Equal("", Get<TextBox>(empty, "textBox1").Text);
                empty.Close();

                // 120 info entries plus 1 error entry give 121 lines.
                for (int i = 0; i < 120; i++) Logging.AddLog("t3 情報 " + i, MyLogType.Info);
                Logging.AddLog("t3 失敗", MyLogType.Error);
                LogForm dlg = new LogForm();
                dlg.Show();
                TextBox text = Get<TextBox>(dlg, "textBox1");
                Assert.Equal(121, text.Lines.Length);
                Menu(dlg, "mnuRecentLog");
                // The recent view keeps only the last 100 of the 121 lines.
                Assert.Equal(100, text.Lines.Length);
                Menu(dlg, "mnuErrorOnly");
                Assert.EndsWith("[エラー] t3 失敗", Assert.Single(text.Lines));

                // ログファイルの更新: バックアップに元のログが残る
                List<string> messages = UiHelper.AnswerMessageBoxes(DialogResult.OK, () => Menu(dlg, "mnuRefreshLogFile"));
                // Cuts the backup path out of the second message, starting at the startup folder
                // and removing the trailing Japanese phrase.
                string backup = messages[1].Substring(messages[1].IndexOf(Application.StartupPath)).Replace("に保存されています。", "");
                Assert.Equal(121, File.ReadAllLines(backup).Length);
                messages = UiHelper.AnswerMessageBoxes(DialogResult.OK, () => Menu(dlg, "mnuRefreshLogFile"));   // 同じ日の2回目
                // A second refresh on the same day leaves the first backup with its 121 lines.
                Assert.Equal(121, File.ReadAllLines(backup).Length);
                File.Delete(backup);
                // The second refresh's reported path is deleted as well.
                File.Delete(messages[1].Substring(messages[1].IndexOf(Application.StartupPath)).Replace("に保存されています。", ""));
                Assert.Contains("ログファイルを更新しました。", Assert.Single(text.Lines));

                // ログファイルの選択、すべて選択してコピー
                string dir = TestDb.NewFolder("t3_log");
                // Written in Shift_JIS; reading it back as the original text shows the viewer
                // decodes that encoding.
                File.WriteAllText(Path.Combine(dir, "old.log"), "古いログ", System.Text.Encoding.GetEncoding("Shift_JIS"));
                // Armed before the open menu item, because the file dialog blocks until it is
                // answered.
                AnswerFileDialog(Path.Combine(dir, "old.log"));
                Menu(dlg, "mnuOpenLogFile");
                Assert.Equal("古いログ", text.Text);
                Menu(dlg, "mnuSelectAll"); Menu(dlg, "mnuEditCopy");
                Assert.Equal("古いログ", Clipboard.GetText());
                // The clipboard still held the earlier copy, so the check shows that copying an
                // empty selection leaves no text on the clipboard.
                text.Select(0, 0); Menu(dlg, "mnuEditCopy");   // 選んでいなければ何もコピーしない
                Assert.False(Clipboard.ContainsText());

                // テキストエディタで開きなおす
                string editor = Path.Combine(dir, "editor.sh"), opened = Path.Combine(dir, "opened.txt");
                File.WriteAllText(editor, "#!/bin/sh\nprintf '%s' \"$1\" > " + opened + "\n");
                // The script has to be executable to be started as the editor.
                System.Diagnostics.Process.Start("chmod", "+x " + editor).WaitForExit();
                CommonObject.PermObject.TextEditor = editor;
                Menu(dlg, "mnuTextEditor");
                // The editor runs as a separate process, so the file is polled for up to 50 × 100
                // ms = 5 s.
                for (int i = 0; i < 50 && !File.Exists(opened); i++) System.Threading.Thread.Sleep(100);
                Assert.Equal(Logging.LogFileName, File.ReadAllText(opened));
                dlg.Close();
            }
            finally
            {
                CommonObject.PermObject.LogFile = savedLog;
                CommonObject.PermObject.TextEditor = savedEditor;
            }
        }

        // 13. BLOB を画像で表示 (mnuEditBlobOpenAsJPEG_Click) し、保存する
        [Fact]
        public void BlobImageShownAndSaved()
        {
            string db = TestDb.NewDatabase("t3_image");
            DbUtils.Execute(db, "CREATE TABLE photo (id INT PRIMARY KEY, img BLOB)");
            // A 20 × 10 image with one red pixel at (3, 4) lets the round trip through the
            // database and the saved file be checked.
            Bitmap source = new Bitmap(20, 10);
            source.SetPixel(3, 4, Color.Red);
            MemoryStream png = new MemoryStream();
            // PNG is lossless, so the red pixel survives exactly.
            source.Save(png, ImageFormat.Png);
            MySqlHelper.ExecuteNonQuery(CommonObject.CurrentConnection, "INSERT INTO t3_image.photo VALUES (1, @img)", new MySqlParameter("@img", png.ToArray()));

            // Column index 1 is img, counting id as 0.
            byte[] bytes = DbUtils.GetBlobAsBytes(db, "photo", 1, 1);
            ImageViewForm ivf = new ImageViewForm(new Bitmap(new MemoryStream(bytes)));
            ivf.Show();
            Assert.Equal(new Size(20, 10), Get<PictureBox>(ivf, "pictureBox1").Image.Size);

            string file = Path.Combine(TestDb.NewFolder("t3_image"), "photo.png");
            // Armed before the save menu item, because the file dialog blocks until it is
            // answered.
            AnswerFileDialog(file);
            Assert.Equal(new string[] { "イメージをファイルに保存しました。" }, UiHelper.AnswerMessageBoxes(DialogResult.OK, () => Menu(ivf, "mnuSaveAs")));
            using (Bitmap saved = new Bitmap(file))
            {
                // ARGB values are compared because Color equality also compares names, and a pixel
                // read back never equals the named Color.Red.
                Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(3, 4).ToArgb());
            }
            ivf.Close();
        }
    }
}
