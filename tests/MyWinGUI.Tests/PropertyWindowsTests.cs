/*
 * Opens each property window the way the application's menu handlers do, reads the name-to-value
 * rows from its listView1, and compares them with what the MySQL server reports through
 * information_schema or system variables. ShowRows is the shared path: every test builds a dialog,
 * passes it to ShowRows and asserts on the returned dictionary. A null result stands for a dialog
 * that hid its list because it showed an error. NewShopDb creates a fresh sjis database with a
 * table, a view and a trigger, so the database, table, view, trigger and column dialogs each have
 * something to describe. The last test checks that unknown names give the error view, not an
 * exception, and that the shared connection still works afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MyWinGUI;
using MySql.Data.MySqlClient;
using Xunit;

namespace MyWinGUI.Tests
{
    /// <summary>
    /// Each test creates its own databases or folders with a t7_ prefix, so its information_schema
    /// queries can filter by a fixed schema name.
    /// </summary>
    public class PropertyWindowsTests
    {
        // 呼び出し元と同じく ShowDialog で開き、一覧の行 (名前 → 値) を読んで閉じる。エラー表示のときは null
        private static Dictionary<string, string> ShowRows(Form dlg)
        {
            // Stays null unless the callback finds the list visible; the using block disposes the
            // dialog whether or not rows were read.
            Dictionary<string, string> rows = null;
            using (dlg)
            {
                UiHelper.ShowAndAnswer(dlg, d =>
                {
                    ListView lvw = UiHelper.Find<ListView>(d, "listView1");
                    // A hidden list is how these dialogs show an error, so rows stays null and
                    // MissingNamesShowErrorText can assert on null.
                    if (lvw.Visible)
                    {
                        rows = new Dictionary<string, string>();
                        // Column 0 holds the property name and column 1 its value; the indexer
                        // overwrites, so a repeated name keeps its last value.
                        foreach (ListViewItem item in lvw.Items) rows[item.Text] = item.SubItems[1].Text;
                    }
                    // Closing from inside the callback ends the modal display, so the dialog is
                    // gone before rows is returned.
                    d.Close();
                });
            }
            return rows;
        }

        /// <summary>
        /// Turns a single query result into text so it can be compared with the strings the list
        /// shows.
        /// </summary>
        private static string Str(string sql)
        {
            return TestDb.Scalar(sql).ToString();
        }

        private static string NewShopDb(string name)
        {
            string db = TestDb.NewDatabase(name);
            // Switching the database to sjis/sjis_bin gives the database dialog known values to
            // check in its character set and collation rows.
            DbUtils.Execute(db, "ALTER DATABASE " + db + " CHARACTER SET sjis COLLATE sjis_bin");
            // The engine and table comment feed the table dialog checks, and the NOT NULL, DEFAULT
            // 0, column comment and primary key feed the column dialog checks.
            DbUtils.Execute(db, "CREATE TABLE item (id INT NOT NULL PRIMARY KEY, price INT NOT NULL DEFAULT 0 COMMENT '価格') ENGINE=InnoDB COMMENT='品目'");
            // The view selects straight from one table with no aggregation, which is why
            // IS_UPDATABLE is expected to be YES.
            DbUtils.Execute(db, "CREATE VIEW cheap AS SELECT id, price FROM item WHERE price < 100");
            DbUtils.Execute(db, "CREATE TRIGGER item_bi BEFORE INSERT ON item FOR EACH ROW SET NEW.price = NEW.price + 1");
            return db;
        }

        // データベース、テーブル、ビュー、トリガー、列のプロパティ (mnuViewProperty_Click と同じ呼び方)
        [Fact]
        public void DatabaseObjectPropertiesShowWhatServerReports()
        {
            string db = NewShopDb("t7_prop");
            // A quoted table name is appended to this filter so information_schema is asked about
            // the same object the dialog shows.
            string where = " WHERE table_schema='t7_prop' AND table_name=";

            Dictionary<string, string> rows = ShowRows(new DbPropertyDlg(db));
            Assert.Equal("sjis", rows["DEFAULT_CHARACTER_SET_NAME"]);
            Assert.Equal("sjis_bin", rows["DEFAULT_COLLATION_NAME"]);

            rows = ShowRows(new TablePropertyDlg(db, "item"));
            Assert.Equal("InnoDB", rows["ENGINE"]);
            Assert.Equal("品目", rows["TABLE_COMMENT"]);
            // Collation and creation time are chosen by the server, so they are read back rather
            // than hard-coded.
            Assert.Equal(Str("SELECT table_collation FROM information_schema.tables" + where + "'item'"), rows["TABLE_COLLATION"]);
            Assert.Equal(Str("SELECT create_time FROM information_schema.tables" + where + "'item'"), rows["CREATE_TIME"]);

            rows = ShowRows(new ViewPropertyDlg(db, "cheap"));
            Assert.Equal(Str("SELECT view_definition FROM information_schema.views" + where + "'cheap'"), rows["VIEW_DEFINITION"]);
            Assert.Equal("YES", rows["IS_UPDATABLE"]);
            Assert.Equal(Str("SELECT definer FROM information_schema.views" + where + "'cheap'"), rows["DEFINER"]);

            rows = ShowRows(new TriggerPropertyDlg(db, "item_bi"));
            Assert.Equal("INSERT", rows["Event"]);
            Assert.Equal("BEFORE", rows["Timing"]);
            Assert.Equal("item", rows["Table"]);
            Assert.Equal("SET NEW.price = NEW.price + 1", rows["Statement"]);
            // item_bi is the only trigger in this schema, so no trigger_name filter is needed.
            Assert.Equal(Str("SELECT definer FROM information_schema.triggers WHERE trigger_schema='t7_prop'"), rows["Definer"]);

            rows = ShowRows(new ColumnPropertyDlg(db, "item", "price"));
            Assert.Equal(Str("SELECT column_type FROM information_schema.columns" + where + "'item' AND column_name='price'"), rows["Type"]);
            Assert.Equal("NO", rows["Null"]);
            Assert.Equal("0", rows["Default"]);
            Assert.Equal("価格", rows["Comment"]);
            // id is the primary key, so its Key row reads PRI.
            Assert.Equal("PRI", ShowRows(new ColumnPropertyDlg(db, "item", "id"))["Key"]);
        }

        // SQLフォルダの "sql" / "document" のノード名 (フルパス) で開く
        [Fact]
        public void FilePropertyShowsNameFolderSizeAndDates()
        {
            string dir = TestDb.NewFolder("t7_files");
            string path = Path.Combine(dir, "report.sql");
            // 1234 characters of x make a 1234-byte file, which the dialog shows with a thousands
            // separator.
            File.WriteAllText(path, new string('x', 1234));
            // A fixed last-write time makes the expected 更新日時 value predictable; it is compared in
            // the current culture's DateTime.ToString form.
            File.SetLastWriteTime(path, new DateTime(2020, 5, 6, 7, 8, 9));

            Dictionary<string, string> rows = ShowRows(new FilePropertyDlg(path));
            Assert.Equal("report.sql", rows["ファイル名"]);
            Assert.Equal(dir, rows["フォルダ"]);
            Assert.Equal("1,234 バイト", rows["サイズ"]);
            Assert.Equal(new DateTime(2020, 5, 6, 7, 8, 9).ToString(), rows["更新日時"]);
            // Creation time depends on the file system, so only the presence of its row is
            // checked.
            Assert.True(rows.ContainsKey("作成日時"));
        }

        // MySQLの情報、開いているテーブル、システム変数
        [Fact]
        public void ServerWindowsShowVersionOpenTablesAndVariables()
        {
            string db = NewShopDb("t7_server");

            Dictionary<string, string> rows = ShowRows(new MySQLInfoDlg());
            Assert.Equal(Str("SELECT version()"), rows["バージョン"]);
            Assert.Equal("localhost", rows["サーバー"]);
            Assert.Equal(TestDb.User, rows["ユーザー"]);
            Assert.Equal(Str("SELECT @@character_set_client"), rows["文字コード (クライアント)"]);

            // 別の接続でロックしたテーブルは使用中 1 で並ぶ
            using (MySqlConnection other = new MySqlConnection(CommonObject.MyConnString))
            {
                // The lock is held by a second connection while the dialog reads the open-table
                // list, so the table shows an in-use count of 1.
                other.Open();
                MySqlHelper.ExecuteNonQuery(other, "LOCK TABLES t7_server.item READ");
                rows = ShowRows(new OpenTablesListForm());
                // Unlocking right after the list is read keeps the table usable for the rest of
                // the test.
                MySqlHelper.ExecuteNonQuery(other, "UNLOCK TABLES");
            }
            Assert.Equal("1", rows["t7_server.item"]);

            rows = ShowRows(new SystemParamsForm());
            Assert.Equal(Str("SELECT @@max_connections"), rows["max_connections"]);
            Assert.Equal(Str("SELECT @@character_set_server"), rows["character_set_server"]);
            Assert.Equal(Str("SELECT @@version"), rows["version"]);
        }

        // 存在しない名前では例外にならず、エラーの文を表示する
        [Fact]
        public void MissingNamesShowErrorText()
        {
            string db = NewShopDb("t7_missing");
            // Each call names something absent at a different level: a database, a table, a table
            // passed as a view, a trigger, a trigger in a missing database, a column, and the
            // table of a column.
            Assert.Null(ShowRows(new DbPropertyDlg("t7_none")));
            Assert.Null(ShowRows(new TablePropertyDlg(db, "none")));
            Assert.Null(ShowRows(new ViewPropertyDlg(db, "item")));
            Assert.Null(ShowRows(new TriggerPropertyDlg(db, "none")));
            Assert.Null(ShowRows(new TriggerPropertyDlg("t7_none", "item_bi")));
            Assert.Null(ShowRows(new ColumnPropertyDlg(db, "item", "none")));
            Assert.Null(ShowRows(new ColumnPropertyDlg(db, "none", "id")));
            // A freshly created folder makes sure the file does not exist.
            Assert.Null(ShowRows(new FilePropertyDlg(Path.Combine(TestDb.NewFolder("t7_nofile"), "none.sql"))));
            // 接続が使えるまま次の呼び出しに戻る
            Assert.Equal("item", ShowRows(new TriggerPropertyDlg(db, "item_bi"))["Table"]);
        }
    }
}
