using System;
using System.Text;

namespace MyWinGUI
{
    /// <summary>
    /// テーブルの列定義 (DESC テーブル の1行)
    /// </summary>
    public class MyColumnDesc
    {
        public string FieldName;    // 列名
        public string TypeDef;      // 型 (例: varchar(20))
        public bool AllowNull;      // NULLを許可するか
        public string Key;          // PRI, UNI, MUL または ""
        public object Default;      // 既定値 (なければ DBNull)
        public string Extra;        // auto_increment など

        public MyColumnDesc(string field, string type, bool allowNull, string key, object defaultValue, string extra)
        {
            FieldName = field;
            TypeDef = type;
            AllowNull = allowNull;
            Key = key;
            Default = defaultValue;
            Extra = extra;
        }

        // CREATE TABLE で使う列定義を返す
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("`" + FieldName + "` " + TypeDef);
            sb.Append(AllowNull ? " NULL" : " NOT NULL");
            // Null or DBNull means no DEFAULT clause.
            if (Default != null && !(Default is DBNull))
            {
                // Date-time defaults starting with CURRENT_TIMESTAMP go in bare; others are quoted
                // with quotes doubled, e.g. O'Neil becomes 'O''Neil'.
                if (DbUtils.IsDateTimeType(TypeDef) && Default.ToString().ToUpper().StartsWith("CURRENT_TIMESTAMP"))
                {
                    sb.Append(" DEFAULT " + Default.ToString());   // 現在時刻の式は文字列にしない
                }
                else
                {
                    sb.Append(" DEFAULT '" + Default.ToString().Replace("'", "''") + "'");
                }
            }
            // Extra and Key must not be null here.
            if (Extra.Length > 0)
            {
                sb.Append(" " + Extra);
            }
            // Only PRI adds a key clause; UNI and MUL are left out.
            if (Key.ToUpper() == "PRI")
            {
                sb.Append(" PRIMARY KEY");
            }
            return sb.ToString();
        }
    }
}
