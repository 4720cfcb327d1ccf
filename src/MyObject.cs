/*
 * Loads the objects of one MySQL database into a list as soon as it is constructed, and lets
 * callers look them up, rename, drop or add them. Each MyObject is identified by its name, type
 * and owner together, so equality, hashing and every lookup compare all three. Tables, views,
 * routines and triggers have the database name as owner, while index entries use "database/table".
 * A failure at any loading step stops the load, keeps the entries read so far, and records the
 * error text in Message instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace MyWinGUI
{
    /// <summary>
    /// A schema object compared by value: two separate instances named orders, of type Table, with
    /// owner shop, compare equal.
    /// </summary>
    public class MyObject
    {
        public string    Name;
        public MyObjectType Type;
        public string   Owner = "";
        
        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            // A non-MyObject argument becomes null through as, so the comparison returns false for
            // it.
            return ((obj as MyObject) == this);
        }

        public override int GetHashCode()
        {
            return (Name + "/" + Type + "/" + Owner).GetHashCode();   // == と同じく名前・種類・所有者で
        }

        public static bool operator == (MyObject x, MyObject y)
        {
            // Casting to object compares references and avoids calling this operator again; two
            // nulls are equal, one null is not.
            if ((object)x == null || (object)y == null)
                return ((object)x == (object)y);
            return (x.Name == y.Name && x.Type == y.Type && x.Owner == y.Owner);
        }

        public static bool operator != (MyObject x, MyObject y)
        {
            if ((object)x == null || (object)y == null)
                return ((object)x != (object)y);
            return (x.Name != y.Name || x.Type != y.Type || x.Owner != y.Owner);
        }
    }

    public class MyObjectCollection : List<MyObject>
    {
        MySql.Data.MySqlClient.MySqlConnection myConnection;
        string dbName = "";
        /// <summary>
        /// Holds the exception text from a failed load and stays empty when loading succeeds.
        /// </summary>
        public string Message = "";

        public MyObjectCollection(MySql.Data.MySqlClient.MySqlConnection conn, string database)
        {
            myConnection = conn;
            dbName = database;
            // Loading happens here, so callers should read Message after construction to learn
            // whether the list is complete.
            GetObjects(conn, database);
        }

        public string DbName { get { return dbName;  } }

        /// <summary>
        /// Wraps a name in backticks and doubles any backtick inside it, so a`b becomes `a``b`;
        /// null becomes an empty quoted name.
        /// </summary>
        private static string QuoteName(string name)
        {
            return "`" + (name ?? "").Replace("`", "``") + "`";
        }

        /// <summary>
        /// Returns the number of rows SHOW TABLES gave, or 0 if switching database fails; indexes,
        /// routines and triggers are added but not counted.
        /// </summary>
        protected int GetObjects(MySql.Data.MySqlClient.MySqlConnection conn, string database)
        {
            int count = 0;

            try
            {
                string cmdText;
                MySql.Data.MySqlClient.MySqlCommand cmd =
                    new MySql.Data.MySqlClient.MySqlCommand("use " + QuoteName(database), conn);
                // Makes the database current for the connection, which SHOW TABLES below relies on
                // because it names no schema.
                cmd.ExecuteNonQuery();

                //
                // Tables
                //
                MySql.Data.MySqlClient.MySqlDataAdapter da;

                da = new MySql.Data.MySqlClient.MySqlDataAdapter("SHOW TABLES", conn);
                DataSet ds = new DataSet();
                da.Fill(ds);
                List<string> tNames = new List<string>();

                count = ds.Tables[0].Rows.Count;
                for(int i=0; i<count;i++)
                {
                    MyObject o = new MyObject();
                    o.Owner = database;
                    o.Name = (string)ds.Tables[0].Rows[i][0];
                    tNames.Add(o.Name);
                    if (CommonObject.CurrentServer != "localhost" && CommonObject.CurrentServer != "127.0.0.1")
                        o.Type = MyObjectType.Table;
                    else if (DbUtils.IsView(database, o.Name))
                        o.Type = MyObjectType.View;
                    else
                        o.Type = MyObjectType.Table;
                    Add(o);
                }

                //
                // Indices
                //
                MySql.Data.MySqlClient.MySqlDataAdapter adapter;
                foreach (string t in tNames)
                {
                    cmdText = "SHOW INDEX FROM " + QuoteName(t) + " FROM " + QuoteName(database);
                    adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(cmdText, conn);
                    DataSet ds1 = new DataSet();
                    adapter.Fill(ds1);
                    foreach (DataRow r in ds1.Tables[0].Rows)
                    {
                        if (r[3].ToString() != "1") continue;  // 複数列のインデックスは1列目の行だけ
                        MyObject o = new MyObject();
                        // In SHOW INDEX output, column 2 is Key_name and column 3 is Seq_in_index,
                        // so the primary key appears under the name PRIMARY.
                        o.Name = r[2].ToString();
                        // The table is part of the owner, so indexes of the same name on two
                        // tables do not compare equal.
                        o.Owner = database + "/" + t;
                        o.Type = MyObjectType.Index;
                        Add(o);
                    }
                }

                //
                // Stored Procedures and Functions
                //
                cmdText = "SELECT * FROM information_schema.routines WHERE routine_schema=@schema";
                adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(cmdText, conn);
                adapter.SelectCommand.Parameters.AddWithValue("@schema", database);
                DataSet ds2 = new DataSet();
                adapter.Fill(ds2);
                foreach (DataRow r in ds2.Tables[0].Rows)
                {
                        MyObject o = new MyObject();
                        // Column 3 of information_schema.routines is ROUTINE_NAME; procedures and
                        // functions alike are stored as StoredProc.
                        o.Name = r[3].ToString();
                        o.Owner = database;
                        o.Type = MyObjectType.StoredProc;
                        Add(o);
                }

                //
                // Triggers
                //
                cmdText = "SHOW TRIGGERS FROM " + QuoteName(database);
                adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(cmdText, conn);
                DataSet ds3 = new DataSet();
                adapter.Fill(ds3);
                foreach (DataRow r in ds3.Tables[0].Rows)
                {
                    MyObject o = new MyObject();
                    o.Name = r[0].ToString();
                    o.Owner = database;
                    o.Type = MyObjectType.Trigger;
                    Add(o);
                }
            }
            catch (Exception e)
            {
                // Entries added before the failure stay in the list.
                Message = e.Message;
            }

            return count;
        }

        /// <summary>
        /// Matches on name, on the type from the image key and on the database as owner, so index
        /// entries, whose owner also names the table, are not found this way; returns null when
        /// nothing matches.
        /// </summary>
        public MyObject FindMyObject(string name, string imageKey)
        {
            MyObject obj = new MyObject();
            obj.Name = name;
            obj.Type = GetMyObjectType(imageKey);
            obj.Owner = dbName;
            foreach (MyObject o in this)
            {
                if (o == obj)
                    return o;
            }

            return null;
        }

        public int FindMyObjectIndex(string name, string imageKey)
        {
            MyObject obj = new MyObject();
            obj.Name = name;
            obj.Type = GetMyObjectType(imageKey);
            obj.Owner = dbName;
            for (int i = 0; i<Count; ++i)
                if (this[i] == obj)
                    return i;
            return -1;
        }

        public static MyObjectType GetMyObjectType(string imageKey)
        {
            MyObjectType t = MyObjectType.Null;

            // The index and pkey keys both map to Index, and any unknown key, null included, gives
            // Null.
            switch (imageKey)
            {
                case "db":     t = MyObjectType.Database;  break;
                case "table":  t = MyObjectType.Table;     break;
                case "view":   t = MyObjectType.View;      break;
                case "index":  t = MyObjectType.Index;     break;
                case "pkey":   t = MyObjectType.Index;     break;
                case "stproc": t = MyObjectType.StoredProc; break;
                case "trigger":t = MyObjectType.Trigger;   break;
                case "user":   t = MyObjectType.User;      break;
                default:                                   break;
            }

            return t;
        }

        public static string MyObjectTypeToString(MyObjectType t)
        {
            string s = "";
            // Index always maps back to index, never pkey, and Null or unknown values give an
            // empty string.
            switch (t)
            {
                case MyObjectType.Database:  s = "db";     break;
                case MyObjectType.Table:     s = "table";  break;
                case MyObjectType.View:      s = "view";   break;
                case MyObjectType.Index:     s = "index";  break;
                case MyObjectType.StoredProc:s = "stproc"; break;
                case MyObjectType.Trigger:   s = "trigger";break;
                case MyObjectType.User:      s = "user";   break;
                default:                                   break;

            }

            return s;
        }

        public void Rename(int idx, string newName)
        {
            // The server rename runs first, so if it throws, the in-memory name is left unchanged;
            // RenameTable is used for views as well as tables.
            DbUtils.RenameTable(dbName, this[idx].Name, newName);
            this[idx].Name = newName;
        }

        /// <summary>
        /// Finds the first entry with this type, old name and the database as owner; only tables
        /// and views are renamed, and other types return without change.
        /// </summary>
        public void Rename(MyObjectType t, string oldName, string newName)
        {
            for (int i = 0; i < Count; ++i)
            {
                MyObject obj = new MyObject();
                obj.Name = oldName;
                obj.Type = t;
                obj.Owner = dbName;
                if (obj == this[i])
                {
                    switch (t)
                    {
                        case MyObjectType.Table:
                        case MyObjectType.View:
                            Rename(i, newName);
                            break;
                        default:
                            break;
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// For indexes, name must be database/table/index, e.g. shop/orders/ix1 matches Name ix1
        /// with Owner shop/orders; for other types only the part after the last slash is compared,
        /// while the full name goes to the drop.
        /// </summary>
        public void Delete(MyObjectType t, string name)
        {
            for (int idx = 0; idx < Count; ++idx)
            {
                string[] items = name.Split('/');
                MyObject obj = new MyObject();
                if (items.Length > 0)
                    obj.Name = items[items.Length - 1];
                else
                    obj.Name = name;
                obj.Type = t;
                if (t == MyObjectType.Index)
                    obj.Owner = items[0] + "/" + items[1];
                else
                    obj.Owner = dbName;
                if (obj == this[idx])
                {
                    // The list entry is removed before the server drop runs, and value equality
                    // picks the first match.
                    Remove(obj);
                    switch (t)
                    {
                        case MyObjectType.Table:
                            DbUtils.DropTable(dbName, name);
                            break;
                        case MyObjectType.View:
                            DbUtils.Execute(dbName, "DROP VIEW " + QuoteName(name));
                            break;
                        case MyObjectType.Index:
                            string[] col = name.Split('/');
                            // col holds the database, table and index name, in that order.
                            DbUtils.DropIndex(col[0], col[1], col[2]);
                            break;
                        case MyObjectType.StoredProc:
                            DbUtils.DropRoutine(dbName, name);
                            break;
                        case MyObjectType.Trigger:
                            DbUtils.Execute(dbName, "DROP TRIGGER " + QuoteName(name));
                            break;
                        default:
                            break;
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Adds an entry with the database as owner to the list only, without touching the server
        /// or checking for an existing equal entry.
        /// </summary>
        public MyObject Append(MyObjectType t, string name)
        {
            MyObject obj = new MyObject();
            obj.Name = name;
            obj.Type = t;
            obj.Owner = dbName;
            Add(obj);
            return obj;
        }
    }
}
