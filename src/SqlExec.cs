/*
 * Runs SQL against MySQL, either a given list of statements or a script file split into
 * statements. Each call opens its own connection and switches to the named database if one is
 * given. Statements run one at a time, and each is recorded in LastSql before it runs, so a
 * failure can be traced to its statement. The file form can wrap the run in a transaction, which
 * turns a MySqlException into a rollback and a message instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MySql.Data.MySqlClient;

namespace MyWinGUI
{
    /// <summary>
    /// 複数のSQL文、またはSQLファイルの実行
    /// </summary>
    public class SqlExec
    {
        public string LastSql = "";             // 実行中(最後に実行した)SQL文
        public string Rollback_Message = "";    // ロールバックした時のメッセージ。正常終了時は ""

        /// <summary>
        /// SQL文を順に実行する。エラーは例外で返す。
        /// </summary>
        public void Execute(string db, string[] statements)
        {
            using (MySqlConnection conn = Connect(db))
            {
                Run(conn, statements);
            }
        }

        /// <summary>
        /// SQLファイルを実行する。トランザクション指定時はエラーでロールバックし、Rollback_Message に報告する。
        /// </summary>
        public void Execute(string db, string sqlFile, bool transaction)
        {
            // This is cleared first so that a message left from an earlier call is not read as a
            // rollback of this run.
            Rollback_Message = "";
            string[] statements = Split(File.ReadAllLines(sqlFile));
            using (MySqlConnection conn = Connect(db))
            {
                if (!transaction)
                {
                    Run(conn, statements);
                    return;
                }
                new MySqlCommand("START TRANSACTION", conn).ExecuteNonQuery();
                try
                {
                    Run(conn, statements);
                }
                catch (MySqlException ex)
                {
                    // Only a MySqlException reaches this point. Any other exception leaves the
                    // method before ROLLBACK or COMMIT is sent.
                    new MySqlCommand("ROLLBACK", conn).ExecuteNonQuery();
                    Rollback_Message = "ロールバックしました。" + ex.Message + " (" + LastSql + ")";
                    return;
                }
                new MySqlCommand("COMMIT", conn).ExecuteNonQuery();
            }
        }

        private void Run(MySqlConnection conn, string[] statements)
        {
            foreach (string sql in statements)
            {
                LastSql = sql;
                new MySqlCommand(sql, conn).ExecuteNonQuery();
            }
        }

        // ファイルの行を文に分ける。文は行末の区切り文字で終わる。"--" のコメント行は飛ばし、DELIMITER 行で区切り文字を変える
        private static string[] Split(string[] lines)
        {
            // Take the lines "DELIMITER //", "CREATE PROCEDURE p() BEGIN", "SELECT 1;", "END //"
            // and "DELIMITER ;". They give one statement, "CREATE PROCEDURE p() BEGIN\nSELECT
            // 1;\nEND ", because the inner ";" is not the delimiter at that point.
            List<string> statements = new List<string>();
            string delimiter = ";";
            string current = "";
            foreach (string line in lines)
            {
                string trimmed = line.Trim();
                // Blank lines and "--" lines are skipped only between statements. Inside a
                // statement they are kept as part of its text.
                if (current == "" && (trimmed == "" || trimmed.StartsWith("--")))
                {
                    continue;
                }
                if (current == "" && trimmed.ToUpper().StartsWith("DELIMITER "))
                {
                    // Substring(10) drops the ten characters of "DELIMITER ". Whatever follows,
                    // trimmed, becomes the new delimiter.
                    delimiter = trimmed.Substring(10).Trim();
                    continue;
                }
                current += line + "\n";
                if (trimmed.EndsWith(delimiter))
                {
                    current = current.TrimEnd();
                    statements.Add(current.Substring(0, current.Length - delimiter.Length));
                    current = "";
                }
            }
            // A final statement without a delimiter is still added, unchanged and with its
            // trailing newline.
            if (current.Trim() != "")
            {
                statements.Add(current);
            }
            return statements.ToArray();
        }

        // ユーザー変数 (SET @x=...) を使えるコネクションを開く
        private MySqlConnection Connect(string db)
        {
            MySqlConnection conn = new MySqlConnection(CommonObject.MyConnString + ";Allow User Variables=true");
            conn.Open();
            // When db is null or empty, the connection keeps the default database from the
            // connection string.
            if (db != null && db != "")
            {
                conn.ChangeDatabase(db);
            }
            return conn;
        }
    }
}
