/*
 * Manages MySQL/MariaDB user accounts through the current connection. Each UserInfo describes one
 * account: a name, a host, an optional scope and a privilege list that mirrors the server. It
 * reads those privileges from information_schema.user_privileges, and it builds and runs GRANT,
 * REVOKE, DROP USER, RENAME USER and SET PASSWORD statements. UserCollection fills itself by
 * listing every distinct grantee and loading each one through UserInfo.Init. It also finds,
 * creates, renames and removes accounts in its own list. Every statement here runs on
 * CommonObject.CurrentConnection. Queries against information_schema first switch the connection
 * to that database with DbUtils.UseDb.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;

namespace MyWinGUI
{
    /// <summary>
    /// One account, identified by Name and Host. Its privilege list is updated only after the
    /// matching server statement succeeds, so it stays in step with the server.
    /// </summary>
    public class UserInfo
    { 
        public string Name="";    //user's name
        public string Host="";    //ip of host
        /// <summary>
        /// Placed unquoted after ON in every GRANT and REVOKE; null or empty means every database
        /// and table (*.*).
        /// </summary>
        public string TableCatalog ="";  //scope

        /// <summary>
        /// Holds only privileges that StringToPrivilege recognises. Create sends these;
        /// AddPrivilege and DropPrivilege keep the list in step with the server.
        /// </summary>
        public List<UserPrivilege> Priviledes = new List<UserPrivilege>();    //privilege
        /// <summary>
        /// Set by Init from the first returned row only; no other member reads or writes it.
        /// </summary>
        public bool IsGrantable;

        /// <summary>
        /// Shows the host only when it is not the wildcard: Name "bob" with Host "%" gives "bob",
        /// while Host "localhost" gives "bob@localhost".
        /// </summary>
        public override string ToString()
        {
            string name = Name;
            if (Host != "%")
            {
                name = Name + "@" + Host;
            }
            return name; 
        }

        /// <summary>
        /// Sets the identity, then appends the account's privileges from information_schema. The
        /// existing list is not cleared first, so a second call adds the rows again.
        /// </summary>
        public void Init(string name,string host)
        {
            Name = name;
            Host = host;
            // The query names user_privileges without a schema, so the connection must be switched
            // to information_schema first.
            DbUtils.UseDb("information_schema");
            string sql = "SELECT * FROM user_privileges WHERE grantee=@grantee";
            // GRANTEE values have the form 'name'@'host', so the parameter is built with that
            // quoting. Name "bob" with Host "%" gives 'bob'@'%'.
            DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, sql,
                new MySqlParameter("@grantee", "'" + Name + "'@'" + Host + "'"));
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // Column 2 of user_privileges is PRIVILEGE_TYPE and column 3 is IS_GRANTABLE.
                UserPrivilege privilege = StringToPrivilege((string)row[2]);
                if (privilege != UserPrivilege.ALL)     // information_schema に ALL は出ない。ALL は知らない権限 (EVENT など) なので入れない
                    Priviledes.Add(privilege);
            }
            if (ds.Tables[0].Rows.Count > 0)
            {
                IsGrantable = ds.Tables[0].Rows[0][3].ToString() == "YES";   //第1行第4列
            }

        }

        /// <summary>
        /// Builds one GRANT statement that gives every listed privilege on the scope to this
        /// account. Name "bob", Host "%", [SELECT, INSERT] and an empty scope give GRANT
        /// SELECT,INSERT ON *.* TO 'bob'@'%'. It returns true only when the returned value converts
        /// to 0. Errors raised by ExecuteNonQuery are not caught here.
        /// </summary>
        public bool Create(string password)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("GRANT ");
            int i;
            // Joins the names with commas and no spaces; the comma is left off after the last
            // item.
            for (i = 0; i < Priviledes.Count; i++)
            {
                sb.Append(PrivilegeString(Priviledes[i]));
                if (i < Priviledes.Count - 1)
                {
                    sb.Append(",");
                }

            }
            if (Priviledes.Count == 0)
            {
                sb.Append("USAGE");     // 権限なしで作成する
            }
            sb.Append(" ON ");
            if (TableCatalog == null || TableCatalog == "")
            {
                sb.Append("*.*");
            }
            else
            {
                sb.Append(TableCatalog);
            }
            sb.Append(" TO ");
            sb.Append(QuoteAccountName(Name));

            // Without a password no IDENTIFIED BY clause is added. The password is escaped and
            // wrapped in single quotes.
            if ((password != "") && (password != null))
            {
                sb.Append(" IDENTIFIED BY '");
                sb.Append(MySqlHelper.EscapeString(password));
                sb.Append("'");
            }
            string sql = sb.ToString();

            // CommonObject.GetIntValue converts the returned row count. Only a value of exactly 0
            // counts as success, so a null from it also gives false.
            object ret = MySqlHelper.ExecuteNonQuery(CommonObject.CurrentConnection, sql);
            int? result = CommonObject.GetIntValue(ret);
            return (result == 0); 
        }

        public bool Drop()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("DROP USER ");
            // Drops only the account at this object's Host. The object is not removed from any
            // UserCollection.
            sb.Append(QuoteAccountName(Name));
            string sql = sb.ToString();

            object ret = MySqlHelper.ExecuteNonQuery(CommonObject.CurrentConnection, sql);
            int? result = CommonObject.GetIntValue(ret);
            return (result == 0);    // DROP USER は 0 行を返す
        }


        /// <summary>
        /// Is a user granted with privilege?
        /// </summary>
        public bool HasPrivilege(UserPrivilege privilege)
        {
            return Priviledes.Contains(privilege);
        }

        /// <summary>
        /// Gran privilege to a user
        /// </summary>
        public bool AddPrivilege(UserPrivilege privlege,string password)
        {
             
            if (HasPrivilege(privlege) == true)
            {
                return true;
            }

            StringBuilder sb = new StringBuilder("GRANT ");
            sb.Append(PrivilegeString(privlege));
            sb.Append(" ON ");

            if (TableCatalog == null || TableCatalog == "")
            {
                sb.Append("*.*");
            }
            else
            {
                sb.Append(TableCatalog);
            }
            sb.Append(" TO ");
            sb.Append(QuoteAccountName(Name));

            if ((password != "") && (password != null))
            {
                sb.Append(" IDENTIFIED BY '");
                sb.Append(MySqlHelper.EscapeString(password));
                sb.Append("'");
            }
            string sql = sb.ToString();
           
            object ret = MySqlHelper.ExecuteNonQuery(CommonObject.CurrentConnection, sql);
            int? result = CommonObject.GetIntValue(ret);
            if (result == 0) 
            {
                Priviledes.Add(privlege);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Revoke privilege from a user
        /// </summary>
        public bool DropPrivilege(UserPrivilege privilege)
        {
            if (HasPrivilege(privilege) == false)
            {
                return true;
            }

            StringBuilder sb = new StringBuilder("REVOKE ");
            sb.Append(PrivilegeString(privilege));
            sb.Append(" ON ");
              
            if (TableCatalog == null || TableCatalog == "")
            {
                sb.Append("*.*");
            }
            else
            {
                sb.Append(TableCatalog);
            }
            sb.Append(" FROM ");
            sb.Append(QuoteAccountName(Name));
             
            string sql = sb.ToString();

            object ret = MySqlHelper.ExecuteNonQuery(CommonObject.CurrentConnection, sql);
            int? result = CommonObject.GetIntValue(ret);
            if (result == 0) 
            {
                // HasPrivilege has already confirmed the entry exists, so this lookup is expected
                // to find it.
                int index = GetIndex(privilege);
                if (index < 0)  //not found
                {
                    return false;
                }
                Priviledes.RemoveAt(index); 
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the position of the first matching entry, or -1 when the privilege is absent.
        /// </summary>
        public int GetIndex(UserPrivilege privilege)
        {
            for (int i = 0; i < Priviledes.Count; i++)
            {
                if (Priviledes[i] == privilege)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Only the user name changes. QuoteAccountName uses this object's Host for both the old
        /// and the new account. Name is updated only after the server reports success.
        /// </summary>
        public bool Rename(string name)
        {
            StringBuilder sb = new StringBuilder("RENAME USER ");
            sb.Append(QuoteAccountName(Name));
            sb.Append(" TO ");
            sb.Append(QuoteAccountName(name));
            string sql = sb.ToString();

            object ret = MySqlHelper.ExecuteNonQuery(CommonObject.CurrentConnection, sql);
            int? result = CommonObject.GetIntValue(ret);
            if (result == 0) 
            {
                Name = name;
                return true;
            }
            return false;
        }

        public bool ChangePassword(string password)
        {
            // A null password becomes an empty string before escaping. The new value is hashed by
            // the server through PASSWORD().
            StringBuilder sb = new StringBuilder("SET PASSWORD FOR ");
            sb.Append(QuoteAccountName(Name));
            sb.Append("=PASSWORD('");

            sb.Append(MySqlHelper.EscapeString(password ?? "")+"')");
            string sql = sb.ToString();

            object ret = MySqlHelper.ExecuteNonQuery(CommonObject.CurrentConnection, sql);
            int? result = CommonObject.GetIntValue(ret);
            return (result == 0); 

        }

        /// <summary>
        /// Escapes name and host separately and wraps each one in single quotes. The host always
        /// comes from this object, not from a parameter.
        /// </summary>
        private string QuoteAccountName(string name)     // アカウントは 'ユーザ名'@'ホスト'
        {
            return "'" + MySqlHelper.EscapeString(name ?? "") + "'@'" + MySqlHelper.EscapeString(Host ?? "") + "'";
        }

        /// <summary>
        /// "F" formats the enum member's name. Underscores then become spaces, so
        /// CREATE_TEMPORARY_TABLES becomes "CREATE TEMPORARY TABLES", which is the form
        /// StringToPrivilege accepts.
        /// </summary>
        public static string PrivilegeString(UserPrivilege privilege)
        {
            string str = string.Format("{0:F}", privilege);
            str = str.Replace('_', ' '); 
            return str;
        }

        /// <summary>
        /// Matching ignores letter case because the input is upper-cased first. Any name without a
        /// case returns ALL, which Init treats as "unknown" and skips.
        /// </summary>
        public static UserPrivilege StringToPrivilege(string privString)
        {
            UserPrivilege result=UserPrivilege.ALL;
            switch (privString.ToUpper())
            {
                case "ALTER":
                    result = UserPrivilege.ALTER;
                    break;
                case "ALTER ROUTINE":
                    result = UserPrivilege.ALTER_ROUTINE;
                    break;
                case "CREATE":
                    result = UserPrivilege.CREATE;
                    break;
                case "CREATE ROUTINE":
                    result = UserPrivilege.CREATE_ROUTINE;
                    break;
                case "CREATE TEMPORARY TABLES":
                    result = UserPrivilege.CREATE_TEMPORARY_TABLES;
                    break;
                case "CREATE USER":
                    result = UserPrivilege.CREATE_USER;
                    break;
                case "CREATE VIEW":
                    result = UserPrivilege.CREATE_VIEW;
                    break;
                case "DELETE":
                    result = UserPrivilege.DELETE;
                    break;
                case "DROP":
                    result = UserPrivilege.DROP;
                    break;
                case "EXECUTE":
                    result = UserPrivilege.EXECUTE;
                    break;
                case "FILE":
                    result = UserPrivilege.FILE;
                    break;
                case "INDEX":
                    result = UserPrivilege.INDEX;
                    break;
                case "INSERT":
                    result = UserPrivilege.INSERT;
                    break;
                case "LOCK TABLES":
                    result = UserPrivilege.LOCK_TABLES;
                    break;
                case "PROCESS":
                    result = UserPrivilege.PROCESS;
                    break;
                case "REFERENCES":
                    result = UserPrivilege.REFERENCES;
                    break;
                case "RELOAD":
                    result = UserPrivilege.RELOAD;
                    break;
                case "BINLOG MONITOR":      // MariaDB での REPLICATION CLIENT の名前
                case "REPLICATION CLIENT":
                    result = UserPrivilege.REPLICATION_CLIENT;
                    break;
                case "REPLICATION SLAVE":
                    result = UserPrivilege.REPLICATION_SLAVE;
                    break;
                case "SELECT":
                    result = UserPrivilege.SELECT;
                    break;
                case "SHOW DATABASES":
                    result = UserPrivilege.SHOW_DATABASES;
                    break;
                case "SHOW VIEW":
                    result = UserPrivilege.SHOW_VIEW;
                    break;
                case "SHUTDOWN":
                    result = UserPrivilege.SHUTDOWN;
                    break;
                case "SUPER":
                    result = UserPrivilege.SUPER;
                    break;
                case "UPDATE":
                    result = UserPrivilege.UPDATE;
                    break;
                case "USAGE":
                    result = UserPrivilege.USAGE;
                    break;
                case "GRANT OPTION":
                    result = UserPrivilege.GRANT_OPTION;
                    break;            
            }
            return result;
        }

    }

    /// <summary>
    /// A List of UserInfo with name-based helpers. Lookups compare Name only and ignore Host, so
    /// the first account with a matching name wins.
    /// </summary>
    public class UserCollection : List<UserInfo>
    {
       
        //search database for users
        public int Initialize()
        {
            // Any exception is swallowed. The method then returns the row count set before the
            // failure, or 0 if the query itself failed.
            int result = 0;
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT DISTINCT grantee FROM user_privileges");
                DbUtils.UseDb("information_schema");
                DataSet ds = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, sb.ToString());
 
                result = ds.Tables[0].Rows.Count;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    string username = (string)row[0];

                    // Splitting 'bob'@'localhost' on quote and @ gives "", "bob", "", "",
                    // "localhost", "". Index 1 is therefore the name and index 4 the host.
                    string[] toks = username.Split(new char[] { '\'', '@' });
                    UserInfo user = new UserInfo();
                    // Init runs one more query per grantee and switches the database again each
                    // time.
                    user.Init(toks[1], toks[4]);
                     
                    base.Add(user);
                }
                
            }
            catch (Exception)
            {
               
            }
            return result;
        }

        /// <summary>
        /// Runs Create first. The user enters the list only when Create returns true, so the list
        /// never holds an account the server refused.
        /// </summary>
        public void Add(UserInfo user,string password)
        {
            if (user.Create(password))      // 作成できたユーザだけを加える
            {
                base.Add(user);
            }
        }

        /// <summary>
        /// The loop counts up to the first match. If nothing matches, index ends equal to Count and
        /// nothing is removed. This changes only the list and sends no statement to the server.
        /// </summary>
        public void Remove(string name)
        {
            int index = 0;
            foreach (UserInfo user in this)
            {
                if (user.Name == name)
                {
                    break;
                }
                index++;
            }
            if (index < Count)      // 見つからなければ何もしない
            {
                RemoveAt(index);
            }
        }


        /// <summary>
        /// return null if not found
        /// </summary>
        public UserInfo Find(string name)
        {
            int index = -1;
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Name == name)
                {
                    index = i;
                    break;
                }
            }
            return index < 0 ? null : this[index];
        }

        /// <summary>
        /// Does nothing when oldName is not found. The boolean result of UserInfo.Rename is not
        /// passed back to the caller.
        /// </summary>
        public void Rename(string oldName, string newName)
        {
            UserInfo user = Find(oldName);
            if (user != null)
            {
                user.Rename(newName);
            }
        } 
    }
}
