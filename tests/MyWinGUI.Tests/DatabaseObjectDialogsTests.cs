/*
 * Uses the database, table, view and index dialogs the way the main-form menu handlers do. Each
 * test fills named controls through UiHelper.ShowAndAnswer, reads results such as SqlCommand,
 * Charset or DestTable, then runs them through DbUtils, MyDbCollection or other helpers and checks
 * information_schema or the data. A nested ObjectSelectDlg is answered by a polling timer in
 * AnswerObjectSelect, because it is modal and blocks the click that opened it. Most tests work in
 * a database made by TestDb.NewDatabase, and the charset test restores the session character-set
 * variables in finally.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MyWinGUI;
using Xunit;

namespace MyWinGUI.Tests
{
    // データベース・テーブル・ビュー・インデックスのダイアログを MainForm と同じ手順で使う
    public class DatabaseObjectDialogsTests
    {
        private static void Click(Form dlg, string button)
        {
            // PerformClick raises the button's Click handler as if the user had pressed it.
            UiHelper.Find<Button>(dlg, button).PerformClick();
        }

        private static long Count(string sql)
        {
            // Converts whatever numeric type the scalar query returns to long, so results compare
            // with long literals.
            return Convert.ToInt64(TestDb.Scalar(sql));
        }

        // ボタンから開いた ObjectSelectDlg で name を選んで OK を押す
        private static void AnswerObjectSelect(string name, Action action)
        {
            // A Windows Forms timer ticks on the UI message loop, which keeps running while the
            // nested modal dialog is shown, so the tick can find and answer it.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // OpenForms is copied first because clicking OK closes a form and changes the
                // collection during the loop.
                foreach (Form f in new List<Form>(Forms()))
                {
                    if (f is ObjectSelectDlg && f.Visible)
                    {
                        // Stopped before answering so that only one selection and click happen.
                        timer.Stop();
                        // Items[name] looks the item up by its key, so the list must key its items
                        // with the object names.
                        UiHelper.Find<ListView>(f, "listView1").Items[name].Selected = true;
                        Click(f, "btnOK");
                    }
                }
            };
            timer.Start();
            // The timer is stopped and disposed even if the action throws, so it cannot answer a
            // later dialog.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        private static IEnumerable<Form> Forms()
        {
            // Wraps the non-generic OpenForms collection as IEnumerable<Form>.
            foreach (Form f in Application.OpenForms) yield return f;
        }

        private static NewDbDlg AskNewDb(string name, string charset)
        {
            NewDbDlg dlg = new NewDbDlg();
            Assert.Equal(DialogResult.OK, UiHelper.ShowAndAnswer(dlg, d =>
            {
                UiHelper.Find<TextBox>(d, "txtDbName").Text = name;
                // An empty charset leaves the charset controls alone, and the dialog then reports
                // Charset as an empty string.
                if (charset != "")
                {
                    UiHelper.Find<CheckBox>(d, "chkCharset").Checked = true;
                    UiHelper.Find<ComboBox>(d, "cbxCharset").SelectedItem = charset;
                }
                Click(d, "btnOK");
            }));
            return dlg;
        }

        // 1. mnuDbNew_Click: 文字コードあり/なしで作成し、同じ名前は呼び出し元が断る
        [Fact]
        public void NewDatabaseWithAndWithoutCharset()
        {
            TestDb.Connect();
            // Fixed names are used here, so leftovers from an earlier run are dropped first.
            DbUtils.Execute(null, "DROP DATABASE IF EXISTS t5_newdb_sjis");
            DbUtils.Execute(null, "DROP DATABASE IF EXISTS t5_newdb_plain");
            MyDbCollection dbCollection = new MyDbCollection();
            dbCollection.EnumDatabases(CommonObject.CurrentConnection);

            NewDbDlg dlg = AskNewDb("t5_newdb_sjis", "sjis");
            // The caller's duplicate check: FindByName is null before Append creates the database
            // on the server and returns its entry.
            Assert.Null(dbCollection.FindByName(dlg.DbName));
            Assert.NotNull(dbCollection.Append(dlg.DbName, dlg.Charset));
            Assert.Equal("sjis", DbUtils.GetDbCharset("t5_newdb_sjis"));

            dlg = AskNewDb("t5_newdb_plain", "");
            Assert.Equal("", dlg.Charset);
            Assert.NotNull(dbCollection.Append(dlg.DbName, dlg.Charset));
            // Without a charset, the database gets the server's default character set.
            Assert.Equal(TestDb.Scalar("SELECT @@character_set_server"), DbUtils.GetDbCharset("t5_newdb_plain"));

            // 同じ名前: 呼び出し元は FindByName で見つけて「同じ名前のデータベースが存在します」とする
            dlg = AskNewDb("t5_newdb_sjis", "");
            // The dialog accepts a name that already exists; the duplicate is caught only by the
            // caller's FindByName.
            Assert.NotNull(dbCollection.FindByName(dlg.DbName));
        }

        // CREATE DATABASE に失敗した名前はコレクションに残らない (再試行が「同じ名前」で断られない)
        [Fact]
        public void FailedCreateDatabaseLeavesNoEntry()
        {
            TestDb.Connect();
            MyDbCollection dbCollection = new MyDbCollection();
            dbCollection.EnumDatabases(CommonObject.CurrentConnection);
            // The server rejects this name, and the failed entry must not be kept, or a retry
            // would be refused as a duplicate.
            Assert.ThrowsAny<Exception>(() => dbCollection.Append("t5-bad", ""));
            Assert.Null(dbCollection.FindByName("t5-bad"));
        }

        // 一覧にない名前の変更は、一覧の他のデータベースを置き換えない
        [Fact]
        public void RenameOfUnlistedDatabaseKeepsList()
        {
            TestDb.Connect();
            DbUtils.Execute(null, "DROP DATABASE IF EXISTS t5_unlisted");    // 前の実行の残り
            // Rename on a collection that was never enumerated returns false.
            Assert.False(new MyDbCollection().Rename("t5_unlisted", "t5_renamed"));
            MyDbCollection dbCollection = new MyDbCollection();
            dbCollection.EnumDatabases(CommonObject.CurrentConnection);
            string first = dbCollection[0].Name;
            // Created after enumeration, so the collection does not list it.
            TestDb.NewDatabase("t5_unlisted");
            Assert.False(dbCollection.Rename("t5_unlisted", "t5_renamed"));
            Assert.Equal(first, dbCollection[0].Name);
            // Rename returned false, the first entry was not replaced, and the database still
            // exists under its old name.
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM information_schema.schemata WHERE schema_name='t5_unlisted'"));
        }

        // 2. mnuPopup1Charset_Click: 選んだ文字コードをデータベースと接続に設定する
        [Fact]
        public void ChangeCharsetOfDatabase()
        {
            string db = TestDb.NewDatabase("t5_charset");
            string client = (string)TestDb.Scalar("SELECT @@character_set_client");
            // character_set_results may be NULL, which comes back as DBNull and is restored as the
            // NULL literal in finally.
            object results = TestDb.Scalar("SELECT @@character_set_results");
            MyDbCollection dbCollection = new MyDbCollection();
            dbCollection.EnumDatabases(CommonObject.CurrentConnection);
            try
            {
                CharsetChooseDlg dlg = new CharsetChooseDlg();
                Assert.Equal(DialogResult.OK, UiHelper.ShowAndAnswer(dlg, d =>
                {
                    UiHelper.Find<ComboBox>(d, "cbxCharset").SelectedItem = "latin1";
                    Click(d, "btnOK");
                }));
                DatabaseObject dbObject = dbCollection.FindByName(db);
                // As the handler does: the collection entry takes the chosen charset, then
                // SetCharset switches the connection, visible in character_set_client.
                dbObject.Charset = dlg.Charset;
                DbUtils.SetCharset(dlg.Charset);

                Assert.Equal("latin1", dbCollection.FindByName(db).Charset);
                Assert.Equal("latin1", TestDb.Scalar("SELECT @@character_set_client"));
            }
            finally
            {
                // SET NAMES restores the client charset, then character_set_results is set on its
                // own to its saved value.
                DbUtils.Execute(null, "SET NAMES " + client);
                DbUtils.Execute(null, "SET character_set_results=" + (results is DBNull ? "NULL" : results));
            }
        }

        // 3. mnuObjectTableNew_Click: 型の違う列、主キー、NULL/NOT NULL
        [Fact]
        public void NewTableWithColumns()
        {
            string db = TestDb.NewDatabase("t5_newtable");
            NewTableDlg dlg = new NewTableDlg();
            List<string> messages = null;
            Assert.Equal(DialogResult.OK, UiHelper.ShowAndAnswer(dlg, d =>
            {
                UiHelper.Find<TextBox>(d, "txtTableName").Text = "item";
                AddColumn(d, "id", "INT", false, true);
                AddColumn(d, "name", "VARCHAR(50)", true, false);
                AddColumn(d, "price", "DECIMAL(10,2)", false, false);
                AddColumn(d, "added", "DATE", false, false);
                // A second primary-key column raises a message box that is answered OK, and the
                // column is not added, so four columns remain.
                messages = UiHelper.AnswerMessageBoxes(DialogResult.OK, () => AddColumn(d, "code", "INT", false, true));
                Click(d, "btnOK");
            }));
            Assert.Equal(new List<string> { "主キーはすでに指定されています。" }, messages);

            // CREATE TABLE affects no rows, so Execute returns 0.
            Assert.Equal(0, DbUtils.Execute(db, dlg.SqlCommand));
            MyColumnDesc[] columns = DbUtils.GetColumnInfo(db, dlg.TableName);
            Assert.Equal(4, columns.Length);
            Assert.Equal("PRI", columns[0].Key);
            // INT is reported with display width int(11) by this server.
            Assert.Equal("int(11)", columns[0].TypeDef);
            Assert.Equal("varchar(50)", columns[1].TypeDef);
            // The name column was added with NOT NULL checked.
            Assert.False(columns[1].AllowNull);
            Assert.Equal("decimal(10,2)", columns[2].TypeDef);
            Assert.True(columns[2].AllowNull);
            Assert.Equal("date", columns[3].TypeDef);
        }

        /// <summary>
        /// Type goes through the combo's Text, so free type strings such as DECIMAL(10,2) can be
        /// entered.
        /// </summary>
        private static void AddColumn(Form d, string name, string type, bool notNull, bool primaryKey)
        {
            UiHelper.Find<TextBox>(d, "txtColumnName").Text = name;
            UiHelper.Find<ComboBox>(d, "cbxColumnType").Text = type;
            UiHelper.Find<CheckBox>(d, "chkNotNull").Checked = notNull;
            UiHelper.Find<CheckBox>(d, "chkPrimaryKey").Checked = primaryKey;
            Click(d, "btnAddColumn");
        }

        private static TableCopyDlg AskTableCopy(string db, string table, string destDb, string destTable)
        {
            TableCopyDlg dlg = new TableCopyDlg();
            // Source database, destination database and source table are preset the way the main
            // form does before showing the dialog.
            dlg.SourceDb = db;
            dlg.DestDb = db;
            dlg.SourceTable = table;
            Assert.Equal(DialogResult.OK, UiHelper.ShowAndAnswer(dlg, d =>
            {
                UiHelper.Find<ComboBox>(d, "cbxDestDb").Text = destDb;
                UiHelper.Find<TextBox>(d, "txtDestTable").Text = destTable;
                Click(d, "btnOK");
            }));
            return dlg;
        }

        // 4. mnuObjectTableCopy_Click: 同じデータベースと別のデータベースへ (列名にテーブル名を含む表、日時の列)
        [Fact]
        public void CopyTableWithinAndIntoAnotherDatabase()
        {
            string db = TestDb.NewDatabase("t5_copy_src");
            string other = TestDb.NewDatabase("t5_copy_dest");
            DbUtils.Execute(db, "CREATE TABLE item (item_id INT PRIMARY KEY, item_name VARCHAR(20), added DATETIME)");
            DbUtils.Execute(db, "INSERT INTO item VALUES (1, 'pen', '2024-03-05 14:30:00'), (2, 'pad', NULL)");

            // A copy within the same database keeps both rows and the item_id primary key.
            TableCopyDlg dlg = AskTableCopy(db, "item", db, "item_copy");
            Assert.Equal("", DbUtils.CopyTable(dlg.SourceDb, dlg.SourceTable, dlg.DestDb, dlg.DestTable, dlg.Overwrite, dlg.CreateIfNotExist));
            Assert.Equal(2L, Count("SELECT COUNT(*) FROM t5_copy_src.item_copy"));
            Assert.Equal("item_id", DbUtils.GetPrimaryKey(db, "item_copy"));

            dlg = AskTableCopy(db, "item", other, "item");
            Assert.Equal("", DbUtils.CopyTable(dlg.SourceDb, dlg.SourceTable, dlg.DestDb, dlg.DestTable, dlg.Overwrite, dlg.CreateIfNotExist));
            Assert.Equal("pad", TestDb.Scalar("SELECT item_name FROM t5_copy_dest.item WHERE item_id=2"));
            // The DATETIME value round-trips exactly into the other database.
            Assert.Equal(new DateTime(2024, 3, 5, 14, 30, 0), TestDb.Scalar("SELECT added FROM t5_copy_dest.item WHERE item_id=1"));
        }

        // CopyTable の選択肢: 上書きなしは追加、上書きは置き換え、作成なしで表がなければエラー
        [Fact]
        public void CopyTableOptions()
        {
            string db = TestDb.NewDatabase("t5_copy_opt");
            DbUtils.Execute(db, "CREATE TABLE src (id INT PRIMARY KEY, v VARCHAR(5))");
            DbUtils.Execute(db, "INSERT INTO src VALUES (1, 'a'), (2, 'b')");
            DbUtils.Execute(db, "CREATE TABLE dest (id INT PRIMARY KEY, v VARCHAR(5))");
            DbUtils.Execute(db, "INSERT INTO dest VALUES (9, 'z')");

            // Without overwrite and with an existing destination, rows are appended: 1 + 2 = 3.
            Assert.Equal("", DbUtils.CopyTable(db, "src", db, "dest", false, true));
            Assert.Equal(3L, Count("SELECT COUNT(*) FROM t5_copy_opt.dest"));
            // Overwrite replaces the destination rows, leaving the two source rows.
            Assert.Equal("", DbUtils.CopyTable(db, "src", db, "dest", true, false));
            Assert.Equal(2L, Count("SELECT COUNT(*) FROM t5_copy_opt.dest"));
            // Without create, a missing destination yields a non-empty error text and no table.
            Assert.NotEqual("", DbUtils.CopyTable(db, "src", db, "missing", false, false));
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM information_schema.tables WHERE table_schema='t5_copy_opt' AND table_name='missing'"));
        }

        // バイナリ・時刻・UUID・NULL の値のコピーと CSV の行の INSERT。コピーした表は一覧にあり、ない名前は null
        [Fact]
        public void CopyTableKeepsBinaryTimeAndNullValues()
        {
            string db = TestDb.NewDatabase("t5_copy_types");
            DbUtils.Execute(db, "CREATE TABLE item (id INT, code VARBINARY(4), opens TIME, uid CHAR(36), note VARCHAR(10))");
            DbUtils.Execute(db, "INSERT INTO item VALUES (1, 0x0001FF, '09:30:00', '6ccd780c-baba-1026-9564-5b8c656024db', NULL)");
            Assert.Equal("", DbUtils.CopyTable(db, "item", db, "item_copy", false, true));
            // HEX keeps the leading zero byte (0001FF), and note IS NULL gives 1 for the NULL
            // note.
            Assert.Equal("0001FF|09:30:00|6ccd780c-baba-1026-9564-5b8c656024db|1", TestDb.Scalar(
                "SELECT CONCAT_WS('|', HEX(code), opens, uid, note IS NULL) FROM t5_copy_types.item_copy"));

            // Five null values produce a value list that inserts NULL into every column.
            DbUtils.Execute(db, "INSERT INTO item VALUES (" + DbUtils.GetInsertString(db, "item", new string[] { null, null, null, null, null }) + ")");
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM t5_copy_types.item WHERE id IS NULL AND note IS NULL"));

            MyObjectCollection objects = new MyObjectCollection(CommonObject.CurrentConnection, db);
            Assert.True(objects.FindMyObject("item_copy", "table") != null);
            Assert.True(objects.FindMyObject("missing", "table") == null);
        }

        // 5. mnuObjectViewModify_Click / mnuObjectViewCopy_Click
        [Fact]
        public void ModifyAndCopyView()
        {
            string db = TestDb.NewDatabase("t5_view");
            DbUtils.Execute(db, "CREATE TABLE item (id INT, price INT)");
            DbUtils.Execute(db, "INSERT INTO item VALUES (1, 5), (2, 50), (3, 500)");
            DbUtils.Execute(db, "CREATE VIEW v_cheap AS SELECT id FROM item WHERE price < 10");

            ModifyViewDlg modify = new ModifyViewDlg(db, "v_cheap");
            Assert.Equal(DialogResult.OK, UiHelper.ShowAndAnswer(modify, d =>
            {
                TextBox select = UiHelper.Find<TextBox>(d, "txtSelect");
                Assert.Contains("< 10", select.Text);
                // The view definition is loaded into the text box; raising the limit to 100 lets
                // ids 1 and 2 through, so the view returns 2 rows.
                select.Text = select.Text.Replace("< 10", "< 100");
                Click(d, "btnOK");
            }));
            DbUtils.Execute(db, modify.SqlCommand);
            Assert.Equal(2L, Count("SELECT COUNT(*) FROM t5_view.v_cheap"));

            ViewCopyDlg copy = new ViewCopyDlg(db);
            Assert.Equal(DialogResult.OK, UiHelper.ShowAndAnswer(copy, d =>
            {
                // btnSelectView opens an ObjectSelectDlg, which the timer answers with v_cheap.
                AnswerObjectSelect("v_cheap", () => Click(d, "btnSelectView"));
                UiHelper.Find<TextBox>(d, "txtViewName").Text = "v_cheap2";
                Click(d, "btnOK");
            }));
            DbUtils.Execute(db, copy.SqlCommand);
            Assert.True(DbUtils.IsView(db, copy.ViewName));
            // The copy keeps the source view's SELECT, so it returns the same 2 rows.
            Assert.Equal(2L, Count("SELECT COUNT(*) FROM t5_view.v_cheap2"));
        }

        /// <summary>
        /// The column numbers are positions in lvwColumns, in table order; for the table below, 1
        /// is code and 2, 3 are name, price.
        /// </summary>
        private static NewIndexDlg AskNewIndex(string db, string name, bool unique, params int[] columns)
        {
            NewIndexDlg dlg = new NewIndexDlg(CommonObject.QueryTables(db));
            dlg.DbName = db;
            dlg.TableName = "item";
            Assert.Equal(DialogResult.OK, UiHelper.ShowAndAnswer(dlg, d =>
            {
                UiHelper.Find<TextBox>(d, "txtIndexName").Text = name;
                UiHelper.Find<CheckBox>(d, "chkUnique").Checked = unique;
                foreach (int i in columns)
                {
                    UiHelper.Find<ListView>(d, "lvwColumns").Items[i].Checked = true;
                }
                Click(d, "btnOK");
            }));
            return dlg;
        }

        private static IndexModifyDlg AskIndexModify(string db, string index, string replace, string with)
        {
            IndexModifyDlg dlg = new IndexModifyDlg(db, "item", index);
            Assert.Equal(DialogResult.OK, UiHelper.ShowAndAnswer(dlg, d =>
            {
                TextBox text = UiHelper.Find<TextBox>(d, "txtSqlCommand");
                // With a null replace, the generated statement is accepted unchanged.
                if (replace != null) text.Text = text.Text.Replace(replace, with);
                Click(d, "btnOK");
            }));
            return dlg;
        }

        private static string IndexColumns(string db, string index)
        {
            // GROUP_CONCAT ordered by seq_in_index lists the index columns comma-separated in key
            // order.
            return (string)TestDb.Scalar("SELECT GROUP_CONCAT(column_name ORDER BY seq_in_index) FROM information_schema.statistics"
                + " WHERE table_schema='" + db + "' AND table_name='item' AND index_name='" + index + "'");
        }

        // 6. mnuObjectIndexNew_Click / mnuObjectIndexModify_Click: 1列の UNIQUE、2列の通常インデックス、変更
        [Fact]
        public void NewAndModifyIndexes()
        {
            string db = TestDb.NewDatabase("t5_index");
            DbUtils.Execute(db, "CREATE TABLE item (id INT PRIMARY KEY, code VARCHAR(10), name VARCHAR(20), price INT)");

            NewIndexDlg dlg = AskNewIndex(db, "ux_code", true, 1);
            DbUtils.Execute(db, dlg.SqlCommand);
            dlg = AskNewIndex(db, "ix_name_price", false, 2, 3);
            DbUtils.Execute(db, dlg.SqlCommand);
            Assert.Equal("code", IndexColumns(db, "ux_code"));
            Assert.Equal("name,price", IndexColumns(db, "ix_name_price"));
            // non_unique is 1 for an ordinary index; LIMIT 1 is needed because a two-column index
            // has one statistics row per column.
            Assert.Equal(1L, Count("SELECT non_unique FROM information_schema.statistics WHERE table_schema='t5_index' AND index_name='ix_name_price' LIMIT 1"));
            // ツリーに出すオブジェクト一覧では2列のインデックスも1つ
            Assert.Single(Array.FindAll(CommonObject.QueryObjects(db), o => o.Name == "ix_name_price"));

            IndexModifyDlg modify = AskIndexModify(db, "ix_name_price", "CREATE INDEX", "CREATE UNIQUE INDEX");
            // The modify dialog only produces a CREATE statement, so the caller drops the old
            // index before running it.
            DbUtils.DropIndex(db, "item", "ix_name_price");
            DbUtils.Execute(db, modify.SqlCommand);
            Assert.Equal("name,price", IndexColumns(db, "ix_name_price"));
            // The index was recreated as UNIQUE, so non_unique is now 0.
            Assert.Equal(0L, Count("SELECT non_unique FROM information_schema.statistics WHERE table_schema='t5_index' AND index_name='ix_name_price' LIMIT 1"));
        }

        // UNIQUE インデックスの変更: 開いたときの定義は UNIQUE を保ち、そのまま OK で作り直しても重複を断る
        [Fact]
        public void ModifiedUniqueIndexStaysUnique()
        {
            string db = TestDb.NewDatabase("t5_index_unique");
            DbUtils.Execute(db, "CREATE TABLE item (id INT PRIMARY KEY, code VARCHAR(10))");
            DbUtils.Execute(db, "CREATE UNIQUE INDEX ux_code ON item (code)");

            IndexModifyDlg modify = AskIndexModify(db, "ux_code", null, null);
            // Opening an existing UNIQUE index must keep UNIQUE in the generated statement.
            Assert.StartsWith("CREATE UNIQUE INDEX ux_code ", modify.SqlCommand);
            DbUtils.DropIndex(db, "item", "ux_code");
            DbUtils.Execute(db, modify.SqlCommand);
            DbUtils.Execute(db, "INSERT INTO item VALUES (1, 'a')");
            // The recreated index still rejects a second 'a', so it is still unique.
            Assert.ThrowsAny<Exception>(() => DbUtils.Execute(db, "INSERT INTO item VALUES (2, 'a')"));
        }
    }
}
