/*
 * Integration tests for the data layer against a live MySQL server. They cover column descriptions
 * read from a table, DataWriter queuing DatabaseOperation objects and flushing them, rebuilding
 * tables from those descriptions, listing a folder into tree nodes, and SqlExec running script
 * files with and without a transaction. Each test makes its own database with TestDb.NewDatabase.
 * Results are read back with TestDb.Scalar queries that name the table with its database, so they
 * check the server and not the program's state.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using MyWinGUI;
using Xunit;

namespace MyWinGUI.Tests
{
    public class FoundationTests
    {
        // DESC から作った列定義で DataWriter が UPDATE / INSERT を書く (主キーが先頭でない表)
        [Fact]
        public void DataWriterWritesEditsThroughColumnInfo()
        {
            string db = TestDb.NewDatabase("t_found_writer");
            // The key column is deliberately second, so the writer has to locate the key by
            // position instead of assuming column 0.
            DbUtils.Execute(db, "CREATE TABLE item (name VARCHAR(20) NULL, id INT NOT NULL PRIMARY KEY, price INT)");
            DbUtils.Execute(db, "INSERT INTO item VALUES ('pen', 1, 100)");

            // Columns come back in table order; TypeDef is lower case, as in "varchar(20)".
            MyColumnDesc[] columns = DbUtils.GetColumnInfo(db, "item");
            Assert.Equal("varchar(20)", columns[0].TypeDef);
            Assert.True(columns[0].AllowNull);
            Assert.Equal("PRI", columns[1].Key);
            Assert.False(columns[1].AllowNull);

            DataWriter writer = new DataWriter(db, "item");
            // PrimaryKeyIndex is static and is read right after the writer is built, so it
            // reflects this table: id is at index 1.
            Assert.Equal(1, DataWriter.PrimaryKeyIndex);
            DatabaseOperation update = new DatabaseOperation(db, "item", OpCode.UPDATE);
            // The second argument marks a changed column. Only name is flagged here, so the UPDATE
            // should set name alone and find the row through id=1.
            update.AddParam("ink pen", true);
            update.AddParam(1, false);
            update.AddParam(100, false);
            writer.Add(update);
            DatabaseOperation insert = new DatabaseOperation(db, "item", OpCode.INSERT);
            // An INSERT flags every column.
            insert.AddParam("pad", true);
            insert.AddParam(2, true);
            insert.AddParam(50, true);
            writer.Add(insert);
            // Nothing reaches the server until Flush; both queued operations are written then.
            writer.Flush();

            Assert.Equal("ink pen", TestDb.Scalar("SELECT name FROM t_found_writer.item WHERE id=1"));
            Assert.Equal(50, Convert.ToInt32(TestDb.Scalar("SELECT price FROM t_found_writer.item WHERE id=2")));
        }

        // 列定義の ToString() は CREATE TABLE に使える
        [Fact]
        public void ColumnDescriptionsRecreateTable()
        {
            string db = TestDb.NewDatabase("t_found_create");
            DbUtils.Execute(db, "CREATE TABLE src (id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, memo VARCHAR(10) NOT NULL DEFAULT 'x', note TEXT)");
            DbUtils.CreateTable(db, "dest", DbUtils.GetColumnInfo(db, "src"));
            // Only note is given, so the row depends on the copied AUTO_INCREMENT (id becomes 1)
            // and the copied DEFAULT 'x' for memo.
            DbUtils.Execute(db, "INSERT INTO dest (note) VALUES ('a')");
            Assert.Equal("x", TestDb.Scalar("SELECT memo FROM t_found_create.dest WHERE id=1"));
            Assert.Equal("PRI", DbUtils.GetColumnInfo(db, "dest")[0].Key);

            // 2列の主キーと、現在時刻が既定値の列
            DbUtils.Execute(db, "CREATE TABLE line (order_id INT NOT NULL, line_no INT NOT NULL, PRIMARY KEY (order_id, line_no))");
            DbUtils.CreateTable(db, "line_copy", DbUtils.GetColumnInfo(db, "line"));
            // key_column_usage lists one row per column of the PRIMARY constraint, so 2 means both
            // key columns survived the copy.
            Assert.Equal(2L, Convert.ToInt64(TestDb.Scalar("SELECT COUNT(*) FROM information_schema.key_column_usage WHERE table_schema='t_found_create' AND table_name='line_copy' AND constraint_name='PRIMARY'")));
            DbUtils.Execute(db, "CREATE TABLE stamp (id INT, added TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP)");
            DbUtils.CreateTable(db, "stamp_copy", DbUtils.GetColumnInfo(db, "stamp"));
            DbUtils.Execute(db, "INSERT INTO stamp_copy (id) VALUES (1)");
            // A time within the last hour shows that the CURRENT_TIMESTAMP default was carried
            // into the copy.
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("SELECT COUNT(*) FROM t_found_create.stamp_copy WHERE added > NOW() - INTERVAL 1 HOUR")));
        }

        [Fact]
        public void FolderContentsListFoldersSqlFilesAndDocuments()
        {
            string dir = TestDb.NewFolder("userdir");
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.sql"), "SELECT 1;");
            File.WriteAllText(Path.Combine(dir, "readme.txt"), "x");

            UserDirectory userDir = new UserDirectory(dir);
            // RootDir gains a trailing "/"; an empty path stays empty.
            Assert.Equal(dir + "/", userDir.RootDir);
            Assert.Equal("", new UserDirectory("").RootDir);

            TreeNode node = new TreeNode("SQLフォルダ");
            // The node's Name holds the folder path. Children are keyed by full path ("dir/name"),
            // while their Text is just the file name.
            node.Name = dir;
            UserDirectory.GetFolderContents(node);
            // Three children: the subfolder, the .sql file and the .txt file. Each gets its own
            // image key.
            Assert.Equal(3, node.Nodes.Count);
            Assert.Equal("folder", node.Nodes[dir + "/sub"].ImageKey);
            Assert.Equal("sql", node.Nodes[dir + "/a.sql"].ImageKey);
            Assert.Equal("a.sql", node.Nodes[dir + "/a.sql"].Text);
            Assert.Equal("document", node.Nodes[dir + "/readme.txt"].ImageKey);
        }

        // 失敗する文を含むファイル: トランザクションなしは例外、ありはロールバックして報告
        [Fact]
        public void SqlFileWithFailingStatement()
        {
            string db = TestDb.NewDatabase("t_found_exec");
            DbUtils.Execute(db, "CREATE TABLE t (v INT) ENGINE=InnoDB");
            string file = Path.Combine(TestDb.NewFolder("exec"), "bad.sql");
            // The script has a comment line, a valid insert and an insert into a missing table, in
            // that order.
            File.WriteAllText(file, "-- comment\nINSERT INTO t VALUES (1);\nINSERT INTO no_such_table VALUES (2);\n");

            SqlExec plain = new SqlExec();
            // Without a transaction the failure propagates. LastSql holds the statement that
            // failed, and the first insert stays committed, leaving count 1.
            Assert.ThrowsAny<Exception>(() => plain.Execute(db, file, false));
            Assert.Contains("no_such_table", plain.LastSql);
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("SELECT COUNT(*) FROM t_found_exec.t")));

            SqlExec transaction = new SqlExec();
            // With a transaction no exception escapes and a rollback message is set. The count
            // stays 1 because this run's own insert was rolled back.
            transaction.Execute(db, file, true);
            Assert.NotEqual("", transaction.Rollback_Message);
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("SELECT COUNT(*) FROM t_found_exec.t")));

            SqlExec statements = new SqlExec();
            // The array overload runs each statement in turn: w = v + 1 = 2 for the single row
            // with v = 1.
            statements.Execute(db, new string[] { "ALTER TABLE t ADD w INT;", "UPDATE t SET w = v + 1;" });
            Assert.Equal(2, Convert.ToInt32(TestDb.Scalar("SELECT w FROM t_found_exec.t")));
        }

        // mysqldump の出力 (コメント、/*!...*/、ユーザー変数) をそのまま実行できる
        [Fact]
        public void MysqldumpFileRunsBack()
        {
            string db = TestDb.NewDatabase("t_found_dump");
            DbUtils.Execute(db, "CREATE TABLE t (id INT PRIMARY KEY, s VARCHAR(10))");
            // The value 'a;b' checks that a semicolon inside a quoted string does not split the
            // statement when the dump is run back.
            DbUtils.Execute(db, "INSERT INTO t VALUES (1, 'a;b'), (2, 'c')");
            string file = Path.Combine(TestDb.NewFolder("dump"), "dump.sql");
            ProcessStartInfo psi = new ProcessStartInfo("mysqldump", "-u" + TestDb.User + " -p" + TestDb.Password + " " + db + " --result-file=" + file);
            psi.UseShellExecute = false;
            // WaitForExit makes sure the dump file is complete before the table is dropped.
            Process.Start(psi).WaitForExit();
            DbUtils.Execute(db, "DROP TABLE t");

            SqlExec exec = new SqlExec();
            exec.Execute(db, file, true);
            // An empty rollback message means every statement in the dump ran.
            Assert.Equal("", exec.Rollback_Message);
            Assert.Equal("a;b", TestDb.Scalar("SELECT s FROM t_found_dump.t WHERE id=1"));
        }
    }
}
