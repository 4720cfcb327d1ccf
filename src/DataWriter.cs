/*
 * Turns edited grid rows into SQL text and runs it against one database. Each DatabaseOperation
 * holds a table name, an OpCode and one operand per column with a dirty flag, and its ToString
 * builds an INSERT, UPDATE or DELETE string. DataWriter is a list of these operations; its
 * constructor loads column descriptions into the static Columns and PrimaryKeyIndex, which the
 * builders read by column index. Operand positions must therefore match Columns, and the writer
 * for the table must be constructed before operations are rendered. Flush renders each operation,
 * executes those starting with a command keyword, logs the rest and empties the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using MySql.Data.MySqlClient;
using System.Timers;

namespace MyWinGUI
{
    public class DatabaseOperation
    {
        public string DbName;
        public string TableName;
        public OpCode Command;
        public List<object> Operand; //フィールドの値
        /// <summary>
        /// Parallel to Operand: entry i says whether column i was edited, and UPDATE writes only
        /// the dirty columns.
        /// </summary>
        public List<bool> DirtyCells;//値の変更の有無

        public DatabaseOperation(String dbName, String tableName)
        {
            DbName = dbName;
            TableName = tableName;
            Operand = new List<object>();
            DirtyCells = new List<bool>();
        }

        public DatabaseOperation(String dbName, String tableName, OpCode opcode)
        {
            DbName = dbName;
            TableName = tableName;
            Command = opcode;
            Operand = new List<object>();
            DirtyCells = new List<bool>();
        }

        /// <summary>
        /// DbName stays null with this overload, and DirtyCells gets one false per operand, so
        /// every column starts out unedited.
        /// </summary>
        public DatabaseOperation(String tableName, OpCode opcode, List<object> operand)
        {
            TableName = tableName;
            Command = opcode;
            Operand = operand;
            DirtyCells = new List<bool>(new bool[operand.Count]);
        }

        /// <summary>
        /// Keeps Operand and DirtyCells the same length; call it once per column, in column order.
        /// </summary>
        public void AddParam(object p, bool dirty)
        {
            Operand.Add(p);
            DirtyCells.Add(dirty);
        }

        public override string ToString()
        {
            String sql = "";
            // Any other OpCode yields an empty string, which Flush logs as an edit error instead
            // of executing.
            switch (Command)
            {
                case OpCode.INSERT:
                    sql = BuildInsertString(false);
                    break;
                case OpCode.DELETE:
                    sql = BuildDeleteString();
                    break;
                case OpCode.UPDATE:
                    sql = BuildUpdateString();
                    break;
                default:
                    break;
            }
            return sql;
        }
        //以下private

        //DELETEコマンドの構築
        private String BuildDeleteString()
        {
            StringBuilder st = new StringBuilder();
            st.Append("DELETE FROM ");
            st.Append(TableName);
            // Without a primary key the row cannot be identified, so an empty string is returned
            // and Flush does not execute it.
            if (DataWriter.PrimaryKeyIndex < 0)
            {
                return "";
            }
            st.Append(" WHERE ");
            int ipk = DataWriter.PrimaryKeyIndex;
            st.Append(DataWriter.Columns[ipk].FieldName);
            st.Append("=");
            // Example: key column id of type int with value 7 gives DELETE FROM t WHERE id=7; a
            // varchar key gets single quotes around the escaped value.
            st.Append(Quote(ipk));
            st.Append(Escape(Operand[ipk]));
            st.Append(Quote(ipk));
            return st.ToString();
        }

        //INSERTコマンドの構築
        private String BuildInsertString(Boolean replace)
        {
            StringBuilder st = new StringBuilder();
            if (replace)
                st.Append("REPLACE ");
            else
                st.Append("INSERT INTO ");
            st.Append(TableName);
            st.Append(" VALUES(");
            for (int i = 0; i < Operand.Count; ++i)
            {
                st.Append(Quote(i));
                // A DBNull in an unquoted column becomes 0 when DbUtils.IsNotNull returns true for
                // this column index, and \N otherwise.
                if (Quote(i) == "" && Operand[i] is System.DBNull)
                {
                    if (DbUtils.IsNotNull(this.DbName, this.TableName, i))
                        st.Append("0");//let it be 0
                    else
                        st.Append("\\N");
                }
                else if (Quote(i) == "'" && Operand[i] is System.DBNull)
                {
                    // A DBNull in a quoted column becomes '' for CHAR or TEXT types and
                    // '1970-01-01 00:00:00' for TIME or DATE types.
                    if (DataWriter.Columns[i].TypeDef.ToUpper().IndexOf("CHAR") >= 0 ||
                        DataWriter.Columns[i].TypeDef.ToUpper().IndexOf("TEXT") >= 0)
                        st.Append("");//let it be empty
                    else if (DataWriter.Columns[i].TypeDef.ToUpper().IndexOf("TIME") >= 0 ||
                        DataWriter.Columns[i].TypeDef.ToUpper().IndexOf("DATE") >= 0)
                        st.Append("1970-01-01 00:00:00");//let it be this
                }
                else if (Operand[i].ToString().IndexOf("BLOB=") == 0)
                {
                    String operandVal = Operand[i].ToString();
                    string[] opTokens = operandVal.Split(new char[] { '=' });
                    st.Append("LOAD_FILE('" + Escape(opTokens[1]) + "')");
                }
                else
                    st.Append(Escape(Operand[i]));
                st.Append(Quote(i));
                // Separators go only between values, so VALUES(...) lists one value per operand in
                // column order without naming the columns.
                if (i < Operand.Count - 1)
                    st.Append(", ");
            }
            st.Append(")");
            return st.ToString();
        }

        //UPDATEコマンドの構築
        private String BuildUpdateString()
        {
            int ipk = DataWriter.PrimaryKeyIndex;
            // The texts returned here are messages, not SQL; Flush sees they do not start with
            // UPDATE and logs them as edit errors.
            if (ipk < 0)
            {
                return "No Primary Key";
            }
            StringBuilder st = new StringBuilder();
            st.Append("UPDATE ");
            st.Append(TableName);
            st.Append(" SET ");
            for (int i = 0; i < Operand.Count; ++i)
            {
                if (DirtyCells[i])
                {
                    // Editing the key column abandons the whole statement, since the WHERE clause
                    // locates the row by the key value.
                    if (i == ipk)
                    {
                        //主キーは更新しない。
                        return "主キーを変更しようとした。";
                    }
                    st.Append(DataWriter.Columns[i].FieldName + "=");
                    if (Quote(i) == "" && Operand[i] is System.DBNull)
                    {
                        st.Append("\\N");
                    }
                    else if (Operand[i].ToString().IndexOf("BLOB=") == 0)
                    {
                        String operandVal = Operand[i].ToString();
                        string[] opTokens = operandVal.Split(new char[] { '=' });
                        st.Append("LOAD_FILE('" + Escape(opTokens[1]) + "')");
                    }
                    else if (Operand[i].ToString() == "\\N")
                    {
                        st.Append("\\N");
                    }
                    else
                    {
                        st.Append(Quote(i));
                        st.Append(Escape(Operand[i]));
                        st.Append(Quote(i));
                    }
                    // A comma follows every dirty column except the last column, so a trailing
                    // comma remains when the last dirty column is not the last one, and the check
                    // below removes it. Example: with three columns and 0 and 1 dirty,
                    // a='x',b='y', becomes a='x',b='y' followed by a space.
                    if (i < Operand.Count - 1)
                        st.Append(",");
                }
            }
            if (st.ToString()[st.Length - 1] == ',')
            {
                st.Remove(st.Length - 1, 1);
                st.Append(" ");
            }
            //指定の行は、主キーの値で特定する。
            st.Append(" WHERE ");
            st.Append(DataWriter.Columns[ipk].FieldName + "=");
            st.Append(Quote(ipk));
            st.Append(Escape(Operand[ipk]));
            st.Append(Quote(ipk));
            return st.ToString();
        }

        //クオートに変換する関数
        private String Quote(int columnIndex)
        {
            String q = "";
            if (DataWriter.Columns[columnIndex].TypeDef.ToUpper().IndexOf("CHAR") >= 0 ||
                DataWriter.Columns[columnIndex].TypeDef.ToUpper().IndexOf("TEXT") >= 0 ||
                DataWriter.Columns[columnIndex].TypeDef.ToUpper().IndexOf("TIME") >= 0 ||
                DataWriter.Columns[columnIndex].TypeDef.ToUpper().IndexOf("DATE") >= 0)
                q = "'";
            return q;
        }

        //値をSQL文字列用にエスケープする
        private String Escape(object value)
        {
            // Works on ToString() of the operand, so operands must be non-null objects.
            return MySqlHelper.EscapeString(value.ToString());
        }
    }

    //データベース毎に作られ、フィートの書き込みを行う。データ追加時に使用
    //INSERTは慎重に実行してください！
    public class DataWriter : List<DatabaseOperation>
    {
        //書き込み対象のデータベース名と対象テーブル名。
        public String DbName;
        public String TableName;
        /// <summary>
        /// Static, so all DataWriter instances share them; constructing a writer for another table
        /// replaces the column list that every DatabaseOperation reads.
        /// </summary>
        public static MyColumnDesc[] Columns;
        public static int PrimaryKeyIndex = -1;//主キーなしの場合は、-1

        public DataWriter(String dbName, String tableName)
        {
            DbName = dbName;
            TableName = tableName;
            // PrimaryKeyIndex is reset before the search so a previous table's key does not carry
            // over; the first column whose Key is PRI wins, so with a composite key only its first
            // column is used.
            Columns = DbUtils.GetColumnInfo(dbName, tableName);
            PrimaryKeyIndex = -1;
            //主キーフィールドのインデックスを検索
            for (int i = 0; i < Columns.Length; ++i)
                if (Columns[i].Key.ToUpper() == "PRI")
                {
                    PrimaryKeyIndex = i;
                    break;
                }
        }

        //変更をデータベースにフラッシュする
        public void Flush()
        {
            for (int i = 0; i < this.Count; ++i)
            {
                // Only texts starting with INSERT, UPDATE or DELETE are executed; empty strings
                // and message strings from the builders fall to the else branch and are only
                // logged.
                string cmdString = this[i].ToString();
                if (cmdString.IndexOf("INSERT") == 0 ||
                    cmdString.IndexOf("UPDATE") == 0 ||
                    cmdString.IndexOf("DELETE") == 0)
                {
                    DbUtils.Execute(this.DbName, cmdString);
                    Logging.AddLog(this.DbName + "に対して" + "\"" + cmdString + "\"" + "を実行。",MyLogType.Info);
                }
                else
                {
                    //実行できないコマンド。DataGridViewでの編集が不適切だった場合のログへの記録
                    Logging.AddLog("データ編集エラー：" + cmdString,MyLogType.Info);
                }
            }
            // The list is cleared even when some operations were only logged; if Execute throws,
            // Clear is not reached and the list keeps its operations.
            this.Clear();
        }

        //既に作成されているコマンド配列を指定して実行する。
        public void Flush(string[] commands)
        {
            // Prebuilt commands are executed as given, with no keyword check, and the list of
            // operations is cleared afterwards although none of it was run.
            for (int i = 0; i < commands.Length; ++i)
            {
                DbUtils.Execute(this.DbName, commands[i]);
                Logging.AddLog(this.DbName + "に対して" + "\"" + commands[i] + "\"" + "を実行。",MyLogType.Info);
            }
            this.Clear();
        }
    }
}
