/*
 * Gives the tests one shared login that follows the program's own startup. Connect creates the
 * settings object and opens the shared connection only while they are still null. NewDatabase and
 * Scalar call it first and then reuse that connection, so these helpers can be called in any
 * order. NewFolder hands back an emptied temporary folder for each name.
 */
using System;
using System.IO;
using MyWinGUI;
using Xunit;

// フォームと共有の接続を使うため、テストは順に実行する
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyWinGUI.Tests
{
    /// <summary>
    /// テスト用のデータベース接続。アカウントは環境変数 MYWINGUI_TEST_USER / MYWINGUI_TEST_PASSWORD (既定 tester / pw)
    /// </summary>
    public static class TestDb
    {
        public static string User { get { return Environment.GetEnvironmentVariable("MYWINGUI_TEST_USER") ?? "tester"; } }
        public static string Password { get { return Environment.GetEnvironmentVariable("MYWINGUI_TEST_PASSWORD") ?? "pw"; } }

        // プログラムと同じ手順で接続し、設定オブジェクトを用意する
        public static void Connect()
        {
            // An existing settings object is kept, so its log file and other values carry over
            // from one test to the next.
            if (CommonObject.PermObject == null)
            {
                CommonObject.PermObject = new Serializer();
                CommonObject.PermObject.LogFile = "test_wing.log";
            }
            if (CommonObject.CurrentConnection == null)
            {
                // Skipped while a connection is already set, so repeated calls reuse the same one.
                CommonObject.MyConnect("", User, Password);
            }
        }

        // 空のテスト用データベースを作成し、その名前を返す
        public static string NewDatabase(string name)
        {
            Connect();
            // Dropping first means each run starts from an empty database, even when an earlier
            // run left tables behind.
            DbUtils.Execute(null, "DROP DATABASE IF EXISTS " + name);
            DbUtils.Execute(null, "CREATE DATABASE " + name);
            return name;
        }

        public static object Scalar(string sql)
        {
            Connect();
            return MySql.Data.MySqlClient.MySqlHelper.ExecuteScalar(CommonObject.CurrentConnection, sql);
        }

        public static string NewFolder(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "mywingui_" + name);
            // Removes what earlier runs left there, contents included, so the returned folder is
            // always empty.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
