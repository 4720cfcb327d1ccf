/*
 * Wraps one shared MySQL connection (CommonObject.CurrentConnection) with static helpers that
 * build SQL text, run it through MySqlHelper and return a scalar, a DataTable, a string array, a
 * dictionary or a message string. Many helpers first call UseDb, so the session's default database
 * changes as a side effect and later unqualified statements run wherever the last switch left it.
 * The static fields LastCommand and UsedDB hold the last statement text and the last database
 * switched to. Higher-level operations such as CopyTable, CopyRoutine and CopyTrigger are built
 * from the lower-level lookups, DDL helpers and literal builders. Error handling differs per
 * method: some swallow exceptions and return null, false or an error message, while others let
 * them propagate.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using MySql.Data.MySqlClient;

namespace MyWinGUI
{
    /// <summary>
    /// Holds no instance state: every field, property and method is static, so every caller in the
    /// process shares the same connection and the same LastCommand value.
    /// </summary>
    public sealed class DbUtils
    {
        /// <summary>
        /// Text of the most recent statement recorded by a helper. Most helpers set it only after
        /// the statement returns, so a statement that throws leaves the previous text in place. The
        /// property getters and GetSystemVariables set it before running. UseDb, QueryScalar and
        /// the GetShowCreate* helpers for tables, views, triggers and indexes do not touch it.
        /// </summary>
        public static string LastCommand = "";
        /// <summary>
        /// Name last passed to UseDb whose USE statement did not throw.
        /// </summary>
        public static string UsedDB = "";

        /// <summary>
        /// Switches the default database by concatenating the name into "USE &lt;name&gt;" with no
        /// quoting. When no shared connection exists, it runs the statement through MySqlHelper
        /// with the connection string, which opens its own connection.
        /// </summary>
        public static void UseDb(string database)
        {
            if (CommonObject.CurrentConnection != null)
            {
                MySqlCommand UseCmd = new MySqlCommand("USE " + database, CommonObject.CurrentConnection) ;
                UseCmd.ExecuteNonQuery();
            }
            else
            {
                MySqlHelper.ExecuteNonQuery(CommonObject.MyConnString, "USE " + database);
            }
            // Set only after the USE statement completed without throwing.
            UsedDB = database;
        }

        /// <summary>
        /// A null or empty database skips the switch, so the statement runs in whatever database
        /// the connection is already using. FlushTables and UnlockTables rely on this by passing
        /// "". Returns the affected-row count from ExecuteNonQuery.
        /// </summary>
        public static int Execute(string database, string cmdText)
        {
            if ((database != null) && (database != ""))
            {
                UseDb(database);
            }
            int i = MySqlHelper.ExecuteNonQuery(CommonObject.CurrentConnection, cmdText);
            LastCommand = cmdText;
            return i;
        }

        /// <summary>
        /// An empty name returns at once. Any failure is swallowed, so the caller gets no signal
        /// and LastCommand keeps its earlier value.
        /// </summary>
        public static void SetCharset(string encodingName)
        {
            if (encodingName == "") return;
            try
            {
                string cmdText = "SET CHARACTER SET " + encodingName;
                MySqlCommand command = new MySqlCommand(cmdText, CommonObject.CurrentConnection);
                command.ExecuteNonQuery();
                LastCommand = cmdText;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Parameterized lookup in information_schema.schemata. An unknown name yields no row, so
        /// ExecuteScalar returns null and the ToString call throws instead of returning an empty
        /// string.
        /// </summary>
        public static string GetDbCharset(string dbname)
        {
            string cmdText = "SELECT DEFAULT_CHARACTER_SET_NAME FROM information_schema.schemata WHERE schema_name=@name";
            object obj = MySqlHelper.ExecuteScalar(CommonObject.CurrentConnection, cmdText, new MySqlParameter("@name", dbname));
            LastCommand = cmdText;
            return obj.ToString();
        }

        /// <summary>
        /// Same lookup as GetDbCharset for the default collation, with the same throw when the
        /// schema does not exist.
        /// </summary>
        public static string GetDbCollation(string dbname)
        {
            string cmdText = "SELECT DEFAULT_COLLATION_NAME FROM information_schema.schemata WHERE schema_name=@name";
            object obj = MySqlHelper.ExecuteScalar(CommonObject.CurrentConnection, cmdText, new MySqlParameter("@name", dbname));
            LastCommand = cmdText;
            return obj.ToString();
        }

        /// <summary>
        /// Switches to dbname and collects the first column of each SHOW TABLES row. In MySQL that
        /// list includes views as well as base tables. RenameDatabase uses an empty result to
        /// decide that a database may be recreated.
        /// </summary>
        public static string[] QueryTables(string dbname)
        {
            UseDb(dbname);
            string cmdText = "SHOW TABLES";
            DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, cmdText);
            List<string> tables = new List<string>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                tables.Add(row[0].ToString());
            }
            LastCommand = cmdText;
            return tables.ToArray();
        }

        /// <summary>
        /// Loads every row of the table. Any exception is logged as a FatalError and turns into a
        /// null return, which CopyTable checks for.
        /// </summary>
        public static DataTable QueryTable(string dbName, string tableName)
        {
            DataSet ds = null;
            try
            {
                string selectCmd = "SELECT * FROM " + tableName;
                UseDb(dbName);
                ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, selectCmd);
                LastCommand = selectCmd;
            }
            catch (Exception ex)
            {
                Logging.AddLog("DbUtils.QueryTable  " + ex.Message, MyLogType.FatalError);
            }
            // ds stays null only when UseDb or ExecuteDataset threw.
            if (ds != null) return ds.Tables[0];
            else return null;
        }

        /// <summary>
        /// Builds "SELECT * FROM t LIMIT offset, count". For example, Offset 20 and Count 10 give
        /// "LIMIT 20, 10", which returns the 21st to 30th rows. Unlike the two-argument overload,
        /// failures are swallowed without logging and return null.
        /// </summary>
        public static DataTable QueryTable(string dbName, string tableName, int Offset, int Count)
        {
            DataSet ds = null;
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT * FROM ");
                sb.Append(tableName);
                sb.Append(" LIMIT ");
                sb.Append(Offset);
                sb.Append(", ");
                sb.Append(Count);
                UseDb(dbName);
                ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, sb.ToString());
                LastCommand = sb.ToString();
            }
            catch (Exception)
            {
            }
            if (ds != null)
            {
                return ds.Tables[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike Execute, dbName is passed to UseDb unconditionally. An empty name becomes "USE "
        /// and fails, which is logged, and the method returns null.
        /// </summary>
        public static DataTable ExecuteQuery(string dbName, string selectCommand)
        {
            DataSet ds = null ;
            try
            {
                UseDb(dbName);
                ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, selectCommand);
                LastCommand = selectCommand;
            }
            catch (Exception ex)
            {
                Logging.AddLog("DbUtils.ExeuteQuery  " + ex.Message, MyLogType.FatalError);
            }
            if (ds != null)
            {
                return ds.Tables[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The switch to dbName makes unqualified old and new names resolve inside that database.
        /// </summary>
        public static void RenameTable(string dbName, string oldName, string newName)
        {
            string cmdText = "RENAME TABLE " + oldName + " TO " + newName;
            UseDb(dbName);
            MySqlHelper.ExecuteNonQuery(CommonObject.CurrentConnection, cmdText);
            LastCommand = cmdText;
        }

        /// <summary>
        /// Runs only on a database whose SHOW TABLES list is empty; if any table or view exists, it
        /// returns false and changes nothing. Otherwise it drops dbName and creates newName, adding
        /// "CHARACTER SET=&lt;charSet&gt;" when charSet is non-empty. For example, ("a", "b",
        /// "utf8") runs "DROP DATABASE a" and then "CREATE DATABASE b CHARACTER SET=utf8". charSet
        /// must not be null, because its Length is read.
        /// </summary>
        public static bool RenameDatabase(string dbName, string newName, string charSet)
        {
            string[] tableList = QueryTables(dbName);
            if (tableList.Length > 0) return false;
            MySqlHelper.ExecuteNonQuery(CommonObject.CurrentConnection, "DROP DATABASE " + dbName);
            string cmdText = "CREATE DATABASE " + newName;
            if (charSet.Length > 0)
            {
                cmdText += " CHARACTER SET=" + charSet ;
            }
            MySqlHelper.ExecuteNonQuery(CommonObject.CurrentConnection, cmdText);
            LastCommand = cmdText;
            return true;
        }

        /// <summary>
        /// DESC returns the columns Field, Type, Null, Key, Default and Extra in that order.
        /// GetColumnInfo and IsNotNull read them by position, so the order matters.
        /// </summary>
        public static DataTable GetTableDesc(string database, string tableName)
        {
            string cmdText = "DESC " + tableName;
            UseDb(database);
            DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, cmdText);
            LastCommand = cmdText;
            return ds.Tables[0];
        }

        /// <summary>
        /// Names the database with a FROM clause instead of calling UseDb, so the session's current
        /// database is left unchanged. SHOW FULL COLUMNS also returns collation, privilege and
        /// comment columns.
        /// </summary>
        public static DataTable GetTableDescFull(string database, string tableName)
        {
            string cmdText = "SHOW FULL COLUMNS FROM " + tableName + " FROM " + database;
            DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, cmdText);
            LastCommand = cmdText;
            return ds.Tables[0];
        }

        /// <summary>
        /// Maps each DESC row to a MyColumnDesc with the arguments name, type, nullable, key,
        /// default and extra. Only a Null value of "NO" (any case) makes a column non-nullable.
        /// Default (row[4]) is passed as the raw object, so it can be DBNull. The order of the
        /// returned array follows DESC, which GetInsertString(string, string, string[]) and
        /// GetPrimaryKeyIndex depend on.
        /// </summary>
        public static MyColumnDesc[] GetColumnInfo(string database, string tableName)
        {
            DataTable descTable = GetTableDesc(database, tableName);
            List<MyColumnDesc> paramList = new List<MyColumnDesc>();
            bool nullable = true;
            MyColumnDesc columnDesc;
            foreach (DataRow row in descTable.Rows)
            {
                nullable = (row[2].ToString().ToUpper() != "NO");
                columnDesc = new MyColumnDesc(row[0].ToString(), row[1].ToString(), nullable, row[3].ToString(), row[4], row[5].ToString());
                paramList.Add(columnDesc);
            }
            return paramList.ToArray();
        }

        /// <summary>
        /// Reads only the first result row of CHECK TABLE and joins its Msg_type and Msg_text, for
        /// example "status OK". Any further rows are ignored, and the method throws if no row comes
        /// back.
        /// </summary>
        public static string CheckTable(string database, string tableName)
        {
            string cmdText = "CHECK TABLE " + tableName;
            UseDb(database);
            DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, cmdText);
            DataRow row = ds.Tables[0].Rows[0];
            string retStr = (string) row["Msg_type"] + " " + (string) row["Msg_text"];
            LastCommand = cmdText;
            return retStr;
        }

        /// <summary>
        /// An empty charSet gives a plain CREATE DATABASE; otherwise the set is appended without
        /// "=". For example, ("shop", "utf8mb4") gives "CREATE DATABASE shop CHARACTER SET
        /// utf8mb4". A null charSet throws on Length.
        /// </summary>
        public static int CreateDatabase(string dbName, string charSet)
        {
            string cmdText = "CREATE DATABASE " + dbName;
            if (charSet.Length > 0)
            {
                cmdText += " CHARACTER SET " + charSet;
            }
            int returnVal = MySqlHelper.ExecuteNonQuery(CommonObject.CurrentConnection, cmdText);
            LastCommand = cmdText;
            return returnVal;
        }

        /// <summary>
        /// Runs without a USE, so dbName is taken as given.
        /// </summary>
        public static int DropDatabase(string dbName)
        {
            string cmdText = "DROP DATABASE " + dbName;
            int returnVal = MySqlHelper.ExecuteNonQuery(CommonObject.CurrentConnection, cmdText);
            LastCommand = cmdText;
            return returnVal;
        }

        /// <summary>
        /// Builds CREATE TABLE from each column's ToString text joined by commas. For a column
        /// keyed "PRI" (any case), the last " PRIMARY KEY" characters are cut off its definition,
        /// and its backquoted name is gathered into a single table-level PRIMARY KEY clause. For
        /// example, columns id (PRI), seq (PRI) and name give "CREATE TABLE t
        /// (&lt;id&gt;,&lt;seq&gt;,&lt;name&gt;, PRIMARY KEY (`id`, `seq`))".
        /// </summary>
        public static int CreateTable(string dbName, string tableName, MyColumnDesc[] param)
        {
            StringBuilder cmdBase = new StringBuilder();
            cmdBase.Append("CREATE TABLE ");
            cmdBase.Append(tableName);
            cmdBase.Append(" (");
            List<string> keys = new List<string>();     // 主キーの列 (複数列の主キーは列ごとではなく最後にまとめて指定する)
            for (int i = 0; i < param.Length; i++)
            {
                string columnDef = param[i].ToString();
                if (param[i].Key.ToUpper() == "PRI")
                {
                    keys.Add("`" + param[i].FieldName + "`");
                    // Assumes a PRI column's ToString ends with " PRIMARY KEY"; the fixed-length
                    // cut removes those 12 characters whatever they are.
                    columnDef = columnDef.Substring(0, columnDef.Length - " PRIMARY KEY".Length);
                }
                cmdBase.Append(columnDef);
                if (i < param.Length - 1)
                {
                    cmdBase.Append(",");
                }

            }
            if (keys.Count > 0)
            {
                cmdBase.Append(", PRIMARY KEY (" + string.Join(", ", keys.ToArray()) + ")");
            }
            cmdBase.Append(")");
            // Switches to dbName only after the text is built, so an unqualified tableName is
            // created in that database.
            UseDb(dbName);
            int returnVal = MySqlHelper.ExecuteNonQuery(CommonObject.CurrentConnection, cmdBase.ToString());
            LastCommand = cmdBase.ToString();
            return returnVal;
        }

        public static int DropTable(string dbName, string tableName)
        {
            UseDb(dbName);
            string cmdText = "DROP TABLE " + tableName;
            int returnVal = MySqlHelper.ExecuteNonQuery(CommonObject.CurrentConnection, cmdText);
            LastCommand = cmdText;
            return returnVal;
        }

        /// <summary>
        /// Counts matching rows in information_schema.views. The UseDb call leaves the session on
        /// information_schema, so any caller that runs unqualified statements afterwards must
        /// switch back, as CopyTable does before its inserts. The count is parsed from its string
        /// form, and the method returns true only when it parses and is above zero.
        /// </summary>
        public static bool IsView(string dbName, string name)
        {
            int i = 0;
            string cmdText = "SELECT COUNT(*) FROM VIEWS WHERE table_schema=@schema AND table_name=@name";
            UseDb("information_schema");
            object obj = MySqlHelper.ExecuteScalar(CommonObject.CurrentConnection, cmdText, new MySqlParameter("@schema", dbName), new MySqlParameter("@name", name));
            LastCommand = cmdText;
            if ((int.TryParse(obj.ToString(), out i) == true) && (i > 0)) return true;
            return false;
        }

        /// <summary>
        /// Returns one entry per column of information_schema.tables, keyed by the column caption
        /// (for example ENGINE or TABLE_ROWS), with the raw cell value. It returns null when the
        /// row count is not exactly one or when anything throws. It also leaves the session on
        /// information_schema.
        /// </summary>
        public static Dictionary<string, object> TableProperty(string dbName, string tableName)
        {
            Dictionary<string, object> retDic = new Dictionary<string,object>();
            try
            {
                UseDb("information_schema");
                string cmdText = "SELECT * FROM tables WHERE table_schema=@schema AND table_name=@name";
                DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, cmdText, new MySqlParameter("@schema", dbName), new MySqlParameter("@name", tableName));
                LastCommand = cmdText;
                if (ds.Tables[0].Rows.Count != 1) return null;
                foreach (DataColumn col in ds.Tables[0].Columns)
                {
                    string key = col.Caption;
                    retDic.Add(key, ds.Tables[0].Rows[0][key]);
                }
            }
            catch (System.Exception)
            {
                retDic = null;
            }
            return retDic;
        }

        /// <summary>
        /// Same pattern as TableProperty over information_schema.schemata, keyed by column caption.
        /// It returns null unless exactly one schema matches, and leaves the session on
        /// information_schema.
        /// </summary>
        public static Dictionary<string, object> DbProperty(string dbName)
        {
            Dictionary<string, object> retDic = new Dictionary<string, object>();
            try
            {
                UseDb("information_schema");
                string cmdText = "SELECT * FROM schemata WHERE schema_name=@name";
                DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, cmdText, new MySqlParameter("@name", dbName));
                LastCommand = cmdText;
                if (ds.Tables[0].Rows.Count != 1) return null;
                foreach (DataColumn col in ds.Tables[0].Columns)
                {
                    string key = col.Caption;
                    retDic.Add(key, ds.Tables[0].Rows[0][key]);
                }
            }
            catch (System.Exception)
            {
                retDic = null;
            }
            return retDic;
        }

        /// <summary>
        /// Runs on the shared connection on every read; nothing is cached.
        /// </summary>
        public static String Version
        {
            get
            {
                LastCommand = "SELECT version()";
                return (string)MySqlHelper.ExecuteScalar(CommonObject.CurrentConnection, LastCommand);
            }
        }

        /// <summary>
        /// Each read re-queries the server and returns the first result table of SHOW CHARSET.
        /// </summary>
        public static DataTable CharSet
        {
            get
            {
                LastCommand = "SHOW CHARSET";
                DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, LastCommand);
                return ds.Tables[0];
            }
        }

        /// <summary>
        /// Each read re-queries the server; the result reflects tables open on the server at that
        /// moment.
        /// </summary>
        public static DataTable OpenTables
        {
            get
            {
                LastCommand = "SHOW OPEN TABLES";
                DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, LastCommand);
                return ds.Tables[0];
            }
        }

        /// <summary>
        /// SHOW ENGINE INNODB STATUS returns the columns Type, Name and Status, and index 2 is the
        /// status text. Each row becomes one array entry. On any failure, the getter returns two
        /// entries, a fixed message and the exception text, so callers still get lines they can
        /// display.
        /// </summary>
        public static string[] INNODB_Status
        {
            get
            {
                string[] ret;
                try
                {
                    LastCommand = "SHOW ENGINE INNODB STATUS";
                    DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, LastCommand);
                    List<string> list = new List<string>();
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        list.Add(row[2].ToString());
                    }
                    ret = list.ToArray();
                }
                catch (Exception ex)
                {
                    ret = new string[2] {  "状態を取得できません。", ex.Message };
                }
                return ret;
            }
        }

        /// <summary>
        /// Returns "" on success or a message on failure, and does not throw. Steps in order:
        /// create the destination from the source's CREATE text (only when createif is set and the
        /// destination is missing), truncate the destination when overwrite is set, load every
        /// source row, then insert the rows one by one. Rows inserted before an exception stay in
        /// the destination.
        /// </summary>
        public static string CopyTable(string srcDb, string srcTable, string destDb, string destTable, bool overwrite, bool createif)
        {
            string ret = "";
            string cmdTxt = "";
            try
            {
                if ((createif == true) && (Exist(destDb, destTable, "table") == false))
                {
                    // The backquoted name is replaced exactly as SHOW CREATE TABLE prints it,
                    // turning "CREATE TABLE `src`" into "CREATE TABLE `dest`". The CREATE text
                    // carries no database name, so the switch to destDb decides where it lands.
                    cmdTxt = ShowCreateTable(srcDb, srcTable).Replace("CREATE TABLE `" + srcTable + "`", "CREATE TABLE `" + destTable + "`");
                    if (cmdTxt.Length == 0)
                    {
                        return "コピー元のテーブルが見つかりません。";
                    }
                    UseDb(destDb);
                    MySqlHelper.ExecuteNonQuery(CommonObject.CurrentConnection, cmdTxt);
                }
                // Runs after the optional create, so a table that was just created is truncated
                // while still empty.
                if ((overwrite == true) && (Exist(destDb, destTable, "table") == true))
                {
                    TruncateTable(destDb, destTable);
                }
                // The whole source table is held in memory as one DataTable.
                DataTable dt = DbUtils.QueryTable(srcDb, srcTable);
                if (dt == null)
                {
                    return "コピー元のテーブルを読めません。";
                }
                // QueryTable and Exist moved the session to srcDb and information_schema, so the
                // switch back makes the unqualified destTable in each INSERT resolve in destDb.
                DbUtils.UseDb(destDb);
                foreach (DataRow row in dt.Rows)
                {
                    // VALUES has no column list, so the destination's column count and order must
                    // match the source row's ItemArray.
                    cmdTxt = "INSERT INTO " + destTable + " VALUES(";
                    cmdTxt += GetInsertString(row.ItemArray);
                    cmdTxt += ")";
                    MySqlHelper.ExecuteNonQuery(CommonObject.CurrentConnection, cmdTxt);
                }
                // Holds only the last INSERT. If the source had no rows, it holds the CREATE text
                // or "".
                DbUtils.LastCommand = cmdTxt;
            }
            catch (Exception ex)
            {
                ret = "テーブルのコピーで致命的なエラーが検出されました。" + ex.Message;
            }
            return ret;
        }

        /// <summary>
        /// Column 1 of SHOW CREATE TABLE holds the CREATE statement. A missing table throws from
        /// the query or from Rows[0].
        /// </summary>
        public static string ShowCreateTable(string dbName, string tableName)
        {
            UseDb(dbName);
            string cmdText = "SHOW CREATE TABLE " + tableName;
            DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, cmdText);
            LastCommand = cmdText;
            return ds.Tables[0].Rows[0][1].ToString();
        }

        /// <summary>
        /// Switches to dbName first, so an unqualified tableName is truncated in that database.
        /// </summary>
        public static void TruncateTable(string dbName, string tableName)
        {
            UseDb(dbName);
            string cmdText = "TRUNCATE TABLE " + tableName;
            MySqlHelper.ExecuteNonQuery(CommonObject.CurrentConnection, cmdText);
            LastCommand = cmdText;
        }

        /// <summary>
        /// Renders values as a comma-separated SQL literal list. Null and DBNull become NULL.
        /// Strings, TimeSpan and Guid are escaped with MySqlHelper.EscapeString and single-quoted.
        /// DateTime is formatted as yyyy-MM-dd HH:mm:ss, which drops fractions of a second, and
        /// then quoted. Byte arrays become hex literals, and anything else is written with
        /// ToString, unquoted. For example, {5, "abc", null, new byte[] {0x0A, 0xFF}} gives "5,
        /// 'abc', NULL, X'0AFF'".
        /// </summary>
        public static string GetInsertString(params object[] data)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                if ((data[i] == null) || (data[i] is DBNull))
                {
                    sb.Append("NULL");
                }
                else if ((data[i] is string) || (data[i] is System.DateTime) || (data[i] is TimeSpan) || (data[i] is Guid))
                {
                    sb.Append("'" + MySqlHelper.EscapeString(data[i] is System.DateTime ? ((DateTime)data[i]).ToString("yyyy-MM-dd HH:mm:ss") : data[i].ToString()) + "'");
                }
                else if (data[i] is byte[])
                {
                    sb.Append("X'" + BitConverter.ToString((byte[])data[i]).Replace("-", "") + "'");     // バイナリは16進で
                }
                else
                {
                    sb.Append(data[i].ToString());
                }
                if (i < data.Length - 1)
                {
                    sb.Append(", ");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Chooses quoting from the target table's column types rather than the values' .NET types.
        /// Element i is matched to the i-th DESC column, so param must follow column order and must
        /// not be longer than the column list. For example, with columns INT, VARCHAR(20) and
        /// DATETIME, {"1", "a b", null} gives "1, 'a b', NULL". Values in unquoted columns are
        /// still escaped. GetColumnInfo also switches the session to dbName.
        /// </summary>
        public static string GetInsertString(string dbName, string tableName, string[] param)
        {
            MyColumnDesc[] colinfo = GetColumnInfo(dbName, tableName);
            // colInfoは、Extra, Field, Default, Key, Null, Type の各フィールドが取得できる
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < param.Length; i++)
            {
                if ((param[i] != null) && ((DbUtils.IsStringType(colinfo[i].TypeDef) == true) || (DbUtils.IsDateTimeType(colinfo[i].TypeDef) == true)))
                {
                    sb.Append("'");
                }
                sb.Append(param[i] == null ? "NULL" : MySqlHelper.EscapeString(param[i]));
                if ((param[i] != null) && ((DbUtils.IsStringType(colinfo[i].TypeDef) == true) || (DbUtils.IsDateTimeType(colinfo[i].TypeDef) == true)))
                {
                    sb.Append("'");
                }
                if (i < param.Length - 1)
                {
                    sb.Append(", ");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Substring test on the upper-cased definition, so CHAR, VARCHAR, TEXT and MEDIUMTEXT all
        /// match. For example, "varchar(20)" is true and "int(11)" is false.
        /// </summary>
        public static bool IsStringType(string typeDef)
        {
            return ((typeDef.ToUpper().IndexOf("CHAR") >= 0) || (typeDef.ToUpper().IndexOf("TEXT") >= 0));
        }

        /// <summary>
        /// Substring test, so DATE, DATETIME, TIME and TIMESTAMP all match.
        /// </summary>
        public static bool IsDateTimeType(string typeDef)
        {
            return ((typeDef.ToUpper().IndexOf("DATE") >= 0) || (typeDef.ToUpper().IndexOf("TIME") >= 0));
        }

        /// <summary>
        /// Compares names case-insensitively against QueryObjects. An unrecognised typeName yields
        /// an empty list and therefore false. For "table" and "view", the IsView calls leave the
        /// session on information_schema.
        /// </summary>
        public static bool Exist(string dbName, string objName, string typeName)
        {
            foreach (string str in QueryObjects(dbName, typeName))
            {
                if (str.ToLower() == objName.ToLower()) return true;
            }
            return false;
        }

        /// <summary>
        /// Recognises "table", "view", "trigger" and "stproc" in any case; any other value returns
        /// an empty array and sets LastCommand to "". Tables and views come from the same SHOW
        /// TABLES list, split by one IsView query per name. "stproc" lists procedures and functions
        /// alike from information_schema.routines.
        /// </summary>
        public static string[] QueryObjects(string dbName, string typeName)
        {
            List<string> retList = new List<string>();
            string cmdTxt = "";
            DataSet ds;
            switch (typeName.ToLower())
            {
            case "table":
                cmdTxt = "SHOW TABLES FROM " + dbName;
                ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, cmdTxt);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (IsView(dbName, row[0].ToString()) == false)
                    {
                        retList.Add(row[0].ToString());
                    }
                }
                break;
            case "view":
                cmdTxt = "SHOW TABLES FROM " + dbName;
                ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, cmdTxt);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (IsView(dbName, row[0].ToString()) == true)
                    {
                        retList.Add(row[0].ToString());
                    }
                }
                break;
            case "trigger":
                cmdTxt = "SHOW TRIGGERS FROM " + dbName;
                ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, cmdTxt);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    retList.Add(row[0].ToString());
                }
                break;
            case "stproc":
                UseDb("information_schema");
                cmdTxt = "SELECT routine_name FROM routines WHERE routine_schema=@schema";
                ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, cmdTxt, new MySqlParameter("@schema", dbName));
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    retList.Add(row[0].ToString());
                }
                break;
            }
            // Runs after the loop, so the IsView calls' own LastCommand values are overwritten by
            // the listing statement.
            LastCommand = cmdTxt;
            return retList.ToArray();
        }

        /// <summary>
        /// Returns the SHOW VARIABLES result as-is, one row per server variable.
        /// </summary>
        public static DataTable GetSystemVariables()
        {
            LastCommand = "SHOW VARIABLES";
            DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, LastCommand);
            return ds.Tables[0];
        }

        /// <summary>
        /// Zero-based position of the first column whose Key is exactly "PRI"; this check is
        /// case-sensitive, unlike the one in CreateTable. For a composite key, only the first key
        /// column counts. For example, columns (name, id PRI) give 1, and a table without a key
        /// gives -1.
        /// </summary>
        public static int GetPrimaryKeyIndex(string dbName, string tableName)
        {
            MyColumnDesc[] desc = GetColumnInfo(dbName, tableName);
            int num = 0;
            foreach (MyColumnDesc col in desc)
            {
                if (col.Key == "PRI")
                {
                    return num;
                }
                num++;
            }
            return -1;
        }

        /// <summary>
        /// Name of the first column keyed exactly "PRI", or "" when there is none. GetBlobAsBytes
        /// and GetBlobAsString build their WHERE clause from it.
        /// </summary>
        public static string GetPrimaryKey(string dbName, string tableName)
        {
            MyColumnDesc[] desc = GetColumnInfo(dbName, tableName);
            foreach (MyColumnDesc col in desc)
            {
                if (col.Key == "PRI")
                {
                    return col.FieldName;
                }
            }
            return "";
        }

        /// <summary>
        /// Picks FUNCTION or PROCEDURE through IsFunction, so an unknown routine is treated as a
        /// procedure. Column 2 of the SHOW CREATE result holds the statement text. Query failures
        /// come back as the exception message instead of a throw, and CopyRoutine tells the two
        /// apart by the "CREATE" prefix. IsFunction sits outside the try block, so its exceptions
        /// still propagate.
        /// </summary>
        public static string GetShowCreateProc(string dbName, string procName)
        {
            string cmdTxt = "SHOW CREATE ";
            if (IsFunction(dbName, procName))
            {
                cmdTxt += "FUNCTION ";
            }
            else
            {
                cmdTxt += "PROCEDURE ";
            }
            cmdTxt += dbName;
            cmdTxt += ".";
            cmdTxt += procName;
            try
            {
                DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, cmdTxt);
                LastCommand = cmdTxt;
                DataRow row = ds.Tables[0].Rows[0];
                return row[2].ToString();
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Reads routine_type from information_schema.routines and leaves the session on that
        /// database. Convert.ToString turns a missing row into an empty string, so an unknown
        /// routine returns false instead of throwing.
        /// </summary>
        public static bool IsFunction(string dbName, string procName)
        {
            UseDb("information_schema");
            string cmdText = "SELECT routine_type FROM routines WHERE routine_schema=@schema AND routine_name=@name";
            object obj = MySqlHelper.ExecuteScalar(CommonObject.CurrentConnection, cmdText, new MySqlParameter("@schema", dbName), new MySqlParameter("@name", procName));
            LastCommand = cmdText;
            string ret = Convert.ToString(obj);    // ルーチンがなければ null
            return ret.ToLower() == "function";
        }

        /// <summary>
        /// Qualifies the table with dbName, so the current database is not changed and LastCommand
        /// is not updated. Any error is returned as its message text.
        /// </summary>
        public static string GetShowCreateTable(string dbName, string tableName)
        {
            try
            {
                DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, "SHOW CREATE TABLE " + dbName + "." + tableName);
                return ds.Tables[0].Rows[0][1].ToString();
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Rebuilds the statement from information_schema.triggers columns instead of SHOW CREATE
        /// TRIGGER. For example, it can give "CREATE TRIGGER trg BEFORE INSERT ON orders FOR EACH
        /// ROW SET NEW.x = 1". The table name is unqualified, so it resolves in whatever database
        /// the statement is later run in. A missing trigger makes Rows[0] throw, and the message is
        /// returned as text.
        /// </summary>
        public static string GetShowCreateTrigger(string dbName, string triggerName)
        {
            try
            {
                UseDb("information_schema");
                string cmdText = "SELECT * FROM triggers WHERE trigger_schema=@schema AND trigger_name=@name";
                DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, cmdText, new MySqlParameter("@schema", dbName), new MySqlParameter("@name", triggerName));
                DataRow row = ds.Tables[0].Rows[0];
                StringBuilder sb = new StringBuilder();
                sb.Append("CREATE TRIGGER ");
                sb.Append(row["TRIGGER_NAME"].ToString());
                sb.Append(" ");
                sb.Append(row["ACTION_TIMING"].ToString());
                sb.Append(" ");
                sb.Append(row["EVENT_MANIPULATION"].ToString());
                sb.Append(" ON ");
                sb.Append(row["EVENT_OBJECT_TABLE"].ToString());
                sb.Append(" FOR EACH ROW ");
                sb.Append(row["ACTION_STATEMENT"].ToString());
                return sb.ToString();
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Same pattern as GetShowCreateTable: the name is qualified, the current database is
        /// unchanged, and errors come back as message text.
        /// </summary>
        public static string GetShowCreateView(string dbName, string viewName)
        {
            try
            {
                DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, "SHOW CREATE VIEW " + dbName + "." + viewName);
                return ds.Tables[0].Rows[0][1].ToString();
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// IF EXISTS makes a missing routine a no-op; IsFunction reports false for it, so the
        /// statement says PROCEDURE. IsFunction leaves the session on information_schema, and
        /// Execute then switches to dbName so the unqualified name resolves there.
        /// </summary>
        public static void DropRoutine(string dbName, string routineName)
        {
            StringBuilder sb = new StringBuilder("DROP ");
            if (DbUtils.IsFunction(dbName, routineName))
            {
                sb.Append("FUNCTION ");
            }
            else
            {
                sb.Append("PROCEDURE ");
            }
            sb.Append("IF EXISTS ");
            sb.Append(routineName);
            Execute(dbName, sb.ToString());
        }

        /// <summary>
        /// Fetches and checks the source definition before touching the destination, so a failed
        /// fetch throws with the message and leaves any existing destination routine in place. Only
        /// after that is an existing destination routine dropped, and the rewritten text is run in
        /// destDbName.
        /// </summary>
        public static void CopyRoutine(string srcDbName, string srcProcName, string destDbName, string destProcName)
        {
            string cmdText = DbUtils.GetShowCreateProc(srcDbName, srcProcName); // 元のストアドを取得
            if (!cmdText.StartsWith("CREATE"))
            {
                throw new Exception(cmdText);   // 取得できなかったときはエラーの文 (コピー先は消さない)
            }
            if (Exist(destDbName, destProcName, "stproc"))
            {
                DropRoutine(destDbName, destProcName);
            }
            if (srcDbName != destDbName)
            {
                // The lookbehind keeps a match from starting inside a longer identifier or after a
                // backquote. \1 requires a closing backquote only when an opening one was
                // captured. For example, with srcDbName "shop" and destDbName "shop2",
                // "`shop`.`t`" becomes "`shop2`.`t`" and "shop.t" becomes "shop2.t", while
                // "myshop.t" is unchanged. Doubling "$" keeps the replacement literal.
                cmdText = System.Text.RegularExpressions.Regex.Replace(cmdText, "(?<![\\w$`])(`?)" + System.Text.RegularExpressions.Regex.Escape(srcDbName) + "\\1\\.", "${1}" + destDbName.Replace("$", "$$") + "${1}.");   // データベース名で修飾した名前だけ
            }
            // Renames only the backquoted name after PROCEDURE or FUNCTION, matching
            // case-insensitively, so "PROCEDURE `p1`" becomes "PROCEDURE `p2`" and other
            // references to p1 in the body stay as they are.
            cmdText = System.Text.RegularExpressions.Regex.Replace(cmdText, "(PROCEDURE|FUNCTION) `" + System.Text.RegularExpressions.Regex.Escape(srcProcName) + "`", "$1 `" + destProcName + "`", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            DbUtils.Execute(destDbName, cmdText);
            return;
        }

        /// <summary>
        /// Follows the same fetch, check, drop, rewrite and execute order as CopyRoutine, using the
        /// rebuilt trigger text. That text names the table without a database, so running it in
        /// destDbName attaches the copy to the table of the same name there.
        /// </summary>
        public static void CopyTrigger(string srcDbName, string srcTriggerName, string destDbName, string destTriggerName)
        {
            string cmdText = DbUtils.GetShowCreateTrigger(srcDbName, srcTriggerName);
            if (!cmdText.StartsWith("CREATE"))
            {
                throw new Exception(cmdText);   // 取得できなかったときはエラーの文 (コピー先は消さない)
            }
            if (Exist(destDbName, destTriggerName, "trigger"))
            {
                DropTrigger(destDbName, destTriggerName);
            }
            if (srcDbName != destDbName)
            {
                cmdText = System.Text.RegularExpressions.Regex.Replace(cmdText, "(?<![\\w$`])(`?)" + System.Text.RegularExpressions.Regex.Escape(srcDbName) + "\\1\\.", "${1}" + destDbName.Replace("$", "$$") + "${1}.");   // データベース名で修飾した名前だけ
            }
            // Anchored at the start, this replaces the first non-space token after "CREATE
            // TRIGGER". For example, "CREATE TRIGGER trg BEFORE ..." with destTriggerName "trg2"
            // becomes "CREATE TRIGGER trg2 BEFORE ...".
            cmdText = System.Text.RegularExpressions.Regex.Replace(cmdText, "^CREATE TRIGGER \\S+", "CREATE TRIGGER " + destTriggerName);
            DbUtils.Execute(destDbName, cmdText);
            return;
        }

        public static void DropTrigger(string dbName, string triggerName)
        {
            DbUtils.Execute(dbName, "DROP TRIGGER `" + triggerName + "`");    // - や空白を含む名前も
        }

        /// <summary>
        /// Finds the first SHOW TRIGGERS row whose trigger name matches case-insensitively, and
        /// returns null when nothing matches. index counts the foreach position, so Rows[index] is
        /// the same row as r.
        /// </summary>
        public static DataRow ShowTrigger(string dbName, string trigger)
        {
            string cmdText = "SHOW TRIGGERS FROM " + dbName;
            DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, cmdText);
            LastCommand = cmdText;
            DataRow row = null;
            if (ds.Tables[0].Rows.Count > 0)
            {
                int index = 0;
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    if (r[0].ToString().ToUpper() == trigger.ToUpper())
                    {
                        row = ds.Tables[0].Rows[index];
                        break;
                    }
                    index++;
                }
            }
            return row;
        }

        /// <summary>
        /// Execute switches to dbName first, so the unqualified tableName resolves in that
        /// database.
        /// </summary>
        public static void DropIndex(string dbName, string tableName, string indexName)
        {
            string cmdText = "DROP INDEX `" + indexName + "` ON " + tableName;
            DbUtils.Execute(dbName, cmdText);
        }

        /// <summary>
        /// Rebuilds CREATE INDEX from SHOW INDEX rows. The first row with the index name supplies
        /// uniqueness (Non_unique "0"), the index type and the first column, marked ASC when its
        /// Collation is "A". Later rows with Seq_in_index other than 1 are appended in listed
        /// order. For example, a non-unique BTREE index ix on (a, b) gives "CREATE INDEX ix USING
        /// BTREE ON t(a ASC , b)". It returns "" when the index is not found.
        /// </summary>
        public static string GetShowCreateIndex(string dbName, string tableName, string indexName)
        {
            DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, "SHOW INDEX FROM " + tableName + " FROM " + dbName);
            if (ds.Tables[0].Rows.Count == 0) return "";
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                if (row["Key_name"].ToString() == indexName)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("CREATE");
                    if (row["Non_unique"].ToString() == "0")
                    {
                        sb.Append(" UNIQUE");
                    }
                    sb.Append(" INDEX ");
                    sb.Append(indexName + " ");
                    if (row["Index_type"].ToString().Length > 0)
                    {
                        sb.Append("USING ");
                        sb.Append(row["Index_type"].ToString() + " ");
                    }
                    sb.Append("ON ");
                    sb.Append(tableName + "(");
                    sb.Append(row["Column_name"].ToString());
                    if (row["Collation"].ToString() == "A")
                    {
                        sb.Append(" ASC ");
                    }
                    foreach (DataRow r in ds.Tables[0].Rows)    // 複数列のインデックスの2列目以降
                    {
                        if (r["Key_name"].ToString() == indexName && r["Seq_in_index"].ToString() != "1") sb.Append(", " + r["Column_name"].ToString());
                    }
                    sb.Append(")");
                    return sb.ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// The name is bound into a LIKE pattern, so "_" and "%" in it act as wildcards. The method
        /// requires exactly one matching status row. A NULL Rows value, as for a view, fails
        /// TryParse, and the count stays 0.
        /// </summary>
        public static int GetTableRowCount(string dbName, string tableName)
        {
            int count = 0;
            string cmdText = "SHOW TABLE STATUS FROM " + dbName + " LIKE @name";
            DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, cmdText, new MySqlParameter("@name", tableName));
            LastCommand = cmdText;
            if (ds.Tables[0].Rows.Count == 1)
            {
                int.TryParse(ds.Tables[0].Rows[0]["Rows"].ToString(), out count);
            }
            return count;
        }

        /// <summary>
        /// Matches the Engine column case-insensitively against InnoDB and MyISAM. Any other
        /// engine, a NULL engine, or a row count other than one gives DbEngine.Other.
        /// </summary>
        public static DbEngine GetDbEngineType(string dbName, string tableName)
        {
            DbEngine ret = DbEngine.Other;
            string cmdText = "SHOW TABLE STATUS FROM " + dbName + " LIKE @name";
            DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, cmdText, new MySqlParameter("@name", tableName));
            LastCommand = cmdText;
            if (ds.Tables[0].Rows.Count == 1)
            {
                string engineName = ds.Tables[0].Rows[0]["Engine"].ToString();
                if (engineName.ToUpper() == "INNODB")
                {
                    ret = DbEngine.InnoDB;
                }
                else if (engineName.ToUpper() == "MYISAM")
                {
                    ret = DbEngine.MyISAM;
                }
            }
            return ret;
        }

        /// <summary>
        /// Passing "" skips the database switch. The global read lock belongs to the shared
        /// connection and stays until UnlockTables runs on that same connection.
        /// </summary>
        public static void FlushTables()
        {
            Execute("", "FLUSH TABLES WITH READ LOCK");
        }

        /// <summary>
        /// Releases locks held by the shared connection; it must run on the same connection that
        /// called FlushTables.
        /// </summary>
        public static void UnlockTables()
        {
            Execute("", "UNLOCK TABLES");
        }

        /// <summary>
        /// Selects the row whose first primary-key column equals primaryKey, bound as a parameter,
        /// and returns the cell at columnIndex. There is no UseDb here; the unqualified tableName
        /// resolves in dbName only because GetPrimaryKey's DESC call switched to it first. The
        /// table needs a primary key, and a missing row makes Rows[0] throw.
        /// </summary>
        public static byte[] GetBlobAsBytes(string dbName, string tableName, int columnIndex, object primaryKey)
        {
            string keyField = GetPrimaryKey(dbName, tableName);
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT * FROM ");
            sb.Append(tableName);
            sb.Append(" WHERE ");
            sb.Append(keyField);
            sb.Append("=@key");
            DataSet ds = new DataSet();
            MySqlCommand command = new MySqlCommand(sb.ToString(), CommonObject.CurrentConnection);
            command.Parameters.AddWithValue("@key", primaryKey);
            MySqlDataAdapter adap = new MySqlDataAdapter(command);
            adap.Fill(ds);
            object value = ds.Tables[0].Rows[0][columnIndex];
            // TEXT columns arrive as string, so they are converted with the system default
            // encoding rather than cast.
            byte[] retBytes = (value is string) ? Encoding.Default.GetBytes((string)value) : (byte[])value;   // TEXT は文字列
            LastCommand = sb.ToString();
            return retBytes;
        }

        /// <summary>
        /// Same lookup as GetBlobAsBytes, and likewise relies on GetPrimaryKey having switched to
        /// dbName; binary values are decoded with the system default encoding.
        /// </summary>
        public static string GetBlobAsString(string dbName, string tableName, int columnIndex, object primaryKey)
        {
            string keyField = GetPrimaryKey(dbName, tableName);
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT * FROM ");
            sb.Append(tableName);
            sb.Append(" WHERE ");
            sb.Append(keyField);
            sb.Append("=@key");
            DataSet ds = new DataSet();
            MySqlCommand command = new MySqlCommand(sb.ToString(), CommonObject.CurrentConnection);
            command.Parameters.AddWithValue("@key", primaryKey);
            MySqlDataAdapter adap = new MySqlDataAdapter(command);
            adap.Fill(ds);
            object value = ds.Tables[0].Rows[0][columnIndex];
            string retStr = (value is byte[]) ? Encoding.Default.GetString((byte[])value) : (string)value;   // BLOB はバイト列
            LastCommand = sb.ToString();
            return retStr;
        }

        /// <summary>
        /// Like Execute, a null or empty dbName skips the switch. The result is ExecuteScalar's raw
        /// object, and LastCommand is not updated.
        /// </summary>
        public static object QueryScalar(string dbName, string cmdText)
        {
            if ((dbName != "") && (dbName != null))
            {
                UseDb(dbName);
            }
            return MySqlHelper.ExecuteScalar(CommonObject.CurrentConnection, cmdText);
        }

        /// <summary>
        /// columnIndex is the zero-based row in DESC output. The method returns true only when that
        /// column's Null field is "NO"; a bad index, a missing table or any other error gives
        /// false.
        /// </summary>
        public static bool IsNotNull(string dbName, string tableName, int columnIndex)
        {
            bool retVal = false;
            try
            {
                DataTable tbl = GetTableDesc(dbName, tableName);
                DataRow row = tbl.Rows[columnIndex];
                if (row[2].ToString().ToUpper() == "NO")
                {
                    retVal = true;
                }
            }
            catch (Exception)
            {
            }
            return retVal;
        }
    }
}
