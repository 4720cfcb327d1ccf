/*
 * Holds process-wide state in static fields that forms read and assign directly, chiefly the one
 * MySQL connection and the credentials used to open it. MyConnect records user, password and
 * server, builds a connection string, keeps it for MyConnString and opens CurrentConnection;
 * MyDisconnect closes and clears it. QueryObjects and QueryTables list objects through
 * CurrentConnection, so MyConnect has to have succeeded before they are called. GetIntValue is a
 * standalone parsing helper.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MySql.Data.MySqlClient;

namespace MyWinGUI
{
    //アプリケーションで共有されるオブジェクト用の静的クラス
    public static class CommonObject
    {
        //データベースコネクションとユーザー、サーバー、パスワード情報の共有
        public static MySqlConnection CurrentConnection = null;

        //グローバル設定情報を保持し、各フォームに共有させる
        public static Serializer PermObject = null;

        //データベースコレクションオブジェクトの生成
        public static MyDbCollection DbCollection = null;

        //ユーザー管理オブジェクト
        public static UserCollection userCollection = null;

        public static MySQL localServer = null;

        //データライター。新規のレコードを挿入する際に使用
        public static DataWriter dataWriter = null;

        //コマンド履歴オブジェクト
        public static SQLHistory SqlHistory = null;

        //生成されたクエリがプロシージャ再生成の必要があるか記録しておく
        public static Boolean NewlyCreated = false;

        //リモートコネクションのコネクション文字列
        private static string connString = "";

        //リモート データベース サーバー用の文字列
        public static string CurrentUser = "";
        public static string CurrentServer = "";
        public static string CurrentPassword = "";

        //開発ライセンス用有効期限
        public static String Expiration = "";

        //ヘルプファイル
        public static String HelpFileName = "";

        //最後に実行されたSELECTコマンドを保持しておく
        public static String LastSelectCommand = "";
        //最後にオープンに成功したデータベース名を保持しておく
        public static String LastUsedDB = "";

        //ユーザーマクロ保存用ディレクトリ
        public static UserDirectory UserDir = null;

        //接続文字列を返す。リモート データベースのみ。
        public static String MyConnString
        {
            get { return connString; }
        }

        //文字列引数を受け取り、MySqlConnectionを返す。
        public static MySqlConnection MyConnect(string server, string userid, string password)
        {
            // The credentials are stored before the open attempt, so they stay set even when Open
            // throws.
            CurrentUser = userid;
            CurrentPassword = password;

            // An empty server name falls back to localhost; null is not equal to "" and is passed
            // on unchanged.
            if (server == "")
                CurrentServer = "localhost";
            else
                CurrentServer = server;
            CurrentConnection = new MySqlConnection();
            MySqlConnectionStringBuilder sbCon = new MySqlConnectionStringBuilder();    // ; や = を含む値も引用する
            sbCon.Server = CurrentServer;
            sbCon.UserID = CurrentUser;
            sbCon.Password = password;
            // The charset option is added only when the global settings are loaded and name a
            // non-empty charset; otherwise the builder's default applies.
            if (PermObject != null && PermObject.Charset != "")
            {
                // ログイン後に SET CHARACTER SET する文字コードで送受信する (オプションの文字コード)
                sbCon.CharacterSet = PermObject.Charset;
            }
            CurrentConnection.ConnectionString = sbCon.ToString();
            // The same text is kept in connString so MyConnString can still return it after
            // CurrentConnection is replaced or cleared.
            connString = sbCon.ToString();
            // CurrentConnection is assigned before Open, so if Open throws it still refers to the
            // unopened connection.
            CurrentConnection.Open();
            return CurrentConnection;
        }

        //クローズとメモリ開放を行う
        public static void MyDisconnect()
        {
            if (CurrentConnection != null)
            {
                CurrentConnection.Close();
                // Clearing the field makes a second call do nothing.
                CurrentConnection = null;
            }
        }

        //Nullable<int>を返す
        public static Nullable<int> GetIntValue(object o)
        {
            Nullable<int> intValue = null;
            int temp;
            // Parses the object's text: 42 or "42" gives 42, while "4.2" or "" gives null; a null
            // argument throws on ToString.
            if (int.TryParse(o.ToString(), out temp))
                intValue = temp;
            return intValue;
        }

        //指定データベースからテーブルおよびビュー一覧を返す
        public static MyObject[] QueryObjects(string dbName)
        {
            MyObjectCollection collecion = new MyObjectCollection(CurrentConnection, dbName);
            return collecion.ToArray();
        }

        //指定データベースからテーブルのみの一覧を返す。
        public static string[] QueryTables(string dbName)
        {
            List<string> tables = new List<string>();
            // Each call builds a fresh collection from CurrentConnection, and only entries of type
            // Table are kept, so views are dropped.
            MyObjectCollection collecion = new MyObjectCollection(CurrentConnection, dbName);
            foreach (MyObject mo in collecion)
            {
                if (mo.Type == MyObjectType.Table)
                    tables.Add(mo.Name);
            }
            return tables.ToArray();
        }
    }
}
