/*
 * Keeps an in-memory list of MySQL databases and mirrors its changes on the server. DatabaseObject
 * holds a name, charset and collation. MyDbCollection fills itself from "SHOW DATABASES", giving
 * each entry the collection's default charset rather than the server's. Its Append, Delete and
 * Rename methods change both the list and the server through DbUtils. Lookups scan the list in
 * order, take the first match and compare names with ordinal, case-sensitive string equality.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;

namespace MyWinGUI
{
    // データベースオブジェクトを格納するクラス
    public class DatabaseObject
    {
        // DBオブジェクト名を示す文字列
        public string Name = "";

        // データべースオブジェクトの文字列コードセット
        private string charset = "";

        // データべースオブジェクトのコラレーション
        private string collation = "";

        // コンストラクタ
        public DatabaseObject() { }

        // コンストラクタ(サーバにデータベースが存在していることを前提)
        // dbname : データベース名
        public DatabaseObject(string dbname) 
        {
            Name = dbname;
            // A failure in either lookup is swallowed. Charset is set before the collation lookup,
            // so a failing collation lookup keeps the charset, while a failing charset lookup
            // leaves both as "".
            try 
            {
                charset = DbUtils.GetDbCharset(dbname);
                collation = DbUtils.GetDbCollation(dbname);
            }
            catch (Exception) { }
        }

        // データベースオブジェクトの文字列コードセット
        public string Charset 
        {
            get { return charset; }
            set { charset = value; }
        }
        
        // データべースオブジェクトのコラレーション
        public string Collation
        {
            // This property has no setter, so only the dbname constructor fills it. Entries built
            // by EnumDatabases or Append report "".
            get { return collation; }
        }
        
        public override string ToString()
        {
            // Returning the name means a list control holding these objects displays the database
            // name.
            return Name;
        }
    }
    
    // DBオブジェクトのコレクション
    public class MyDbCollection:List<DatabaseObject>
    {
        // サーバから取得した全DBのデフォルトの文字列コードセット
        private string defaultCharset = "sjis";

        // 現在のサーバ名
        private string serverName = "localhost";

        // コンストラクタ
        public MyDbCollection() { }

        // コンストラクタ(サーバ名を指定する場合)
        // server : MySQLサーバ名
        public MyDbCollection(string server)
        {
            serverName = server;
        }
        
        //  データベース一覧をコレクションに取得.
        //  指定したMySQLサーバに対して"SHOW DATABASES"を実行して得られるデータベースをコレクションに
        //  格納する。
        //  MySqlConnection conn       MySQLサーバへのコネクション
        //  戻り値                     取得したデータベースの数を返す
        public int EnumDatabases(MySqlConnection conn)
        {
            // 格納の前に全消去
            Clear();
            // SQLの実行
            DataSet ds = MySqlHelper.ExecuteDataset(conn, "SHOW DATABASES");
            // Only the first column of the first result table is read, and the row count is
            // returned as the number of entries added.
            int count = ds.Tables[0].Rows.Count;

            for (int i = 0; i < count; i++)
            {
                // 新規のデータベースオブジェクトを作成
                DatabaseObject objDb = new DatabaseObject();
                objDb.Name = (string)ds.Tables[0].Rows[i][0];

                // Every listed database gets the collection default, whatever its real charset is.
                // Rename later re-reads the real value from the server.
                objDb.Charset = defaultCharset;

                Add(objDb);
            }

            return count;
        }
        
        /// <summary>
        /// デフォルトの文字列コードセット
        /// </summary>
        public string DefaultCharset
        {
            get
            {
                return defaultCharset;
            }
            set
            {
                defaultCharset = value;
            }
        }
        
        /// <summary>
        /// サーバ名
        /// </summary>
        public string Server
        {
            get { return serverName; }
            set { serverName = value; }
        }

        /// <summary>
        /// 名前指定のデータベースオブジェクトを取得
        /// </summary>
        /// <param name="name">name : 取得するオブジェクトの名前</param>
        /// <returns>成功した場合には対象のオブジェクトを返す</returns>
        public DatabaseObject FindByName(string name)
        {
            // This is a linear scan returning the first entry whose Name equals name, or null when
            // none matches, including on an empty list.
            for (int i = 0; i < Count; i++)
            {
                if (name == this[i].Name)
                {
                    return this[i];
                }
            }
            return null;
        }

        // DBオブジェクトを新規作成し、MySQLでデータベースを作成する
        // dbname    : データベース名
        // charset   : データベースのCharset
        // 戻り値    : 生成したオブジェクトを返す
        public DatabaseObject Append(string dbname, string charset)
        {
            // 同じ名前のオブジェクトがすでにあったら処理を中止する
            if (FindByName(dbname) != null)
            {
                // A duplicate name returns null without contacting the server, so callers must
                // check for null.
                return null;
            }

            // コレクションにオブジェクトが登録されていない場合 
            DatabaseObject objNewDb = new DatabaseObject();
            objNewDb.Name = dbname;
            objNewDb.Charset = charset;

            // データベースは同時にサーバ側にも作成する
            DbUtils.CreateDatabase(dbname, charset);
            // The entry is added only after CreateDatabase returns. If creation throws, the list
            // stays unchanged.
            Add(objNewDb);
            return objNewDb;
        }

        // MySQLのデータベース dbname を削除する
        // dbname : データベース名
        public void Delete(string dbname)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Name == dbname)
                {
                    RemoveAt(i);
                    break;
                }
            }
            // The drop runs even when dbname is not in the list, and only the first matching entry
            // is removed.
            DbUtils.DropDatabase(dbname);
        }

        // データベース名をリネームする
        // oldName : 変更前のデータベース名
        // newName : 変更後のデータベース名
        // 戻り値  : 成功した場合には trueを返す
        public bool Rename(string oldName, string newName)
        {
            int idx = -1;

            for (int i = 0; i < Count; i++)
            {
                if (this[i].Name == oldName)
                {
                    idx = i;
                    break;
                }
            }
            if (idx < 0) return false;      // 一覧にないデータベース

            this[idx].Charset = DbUtils.GetDbCharset(oldName);    // 一覧の既定値ではなくデータベースの文字コードで作り直す
            // If the rename fails, the entry keeps its refreshed charset but its old name and
            // position.
            if (DbUtils.RenameDatabase(oldName, newName, this[idx].Charset))
            {
                // The new object queries the server for its collation, and its charset is then
                // overwritten with the value read before the rename. It is appended at the end, so
                // the list order changes.
                DatabaseObject objNewName = new DatabaseObject(newName);
                objNewName.Charset = this[idx].Charset;
                RemoveAt(idx);          // 古い要素を削除
                Add(objNewName);        // 新しいデータベースオブジェクトをコレクションに登録

                return true;
            }

            return false;
        }

    }

}
