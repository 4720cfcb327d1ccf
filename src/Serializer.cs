/*
 * Keeps the application's per-user settings in public fields and moves them to and from one
 * registry key under the current user. LoadSettings fills every field from the key, falling back
 * to defaults for missing values, and SaveSettings writes most of them back. The install date with
 * its checksum and the registration name and key are written only by their own methods, not by
 * SaveSettings. CheckInstallDate compares fields that LoadSettings has set, so it gives a
 * meaningful answer only after a load. The auto-login password is stored encrypted for the current
 * Windows user.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;




namespace MyWinGUI
{
	public class Serializer
	{
		private const string keyName = @"Software\MyWinGUI";
		public int    Width   = 640;
		public int    Height  = 450;
		public string UserID  = "";
		public string Server1 = "";
		public string Server2 = "";
		public string Server3 = "";
		public string Charset = "";
		public bool   AutoLogin;
		public string AutoLoginServer   = "";
		public string AutoLoginUser     = "";
		public string AutoLoginPassword = "";
		public bool   LogEnable = true;
		public string LogFile   = "mysql_wing.log";
		public string MySQL_Path = "";
		public bool   UpdateConfirmation = true;
		public string TextEditor  = "notepad.exe";
		public string InstallDate = "";
		public string CheckSum    = "";
		public string UserDirectory = "";
		public string Paging      = "100";
		public string mysqlCommand = "";
		public string BackupDirectory = "";
		public string ReplHost = "";
		public string ReplUser = "";
		public string ReplMasterUser = "";
		public string IssueDir = "";
		public string RegName = "";
		public string RegKey  = "";

		public Serializer()
		{
		}

		public void LoadSettings()
		{
			// CreateSubKey opens the key or creates it when absent, so a first run reads only the
			// defaults.
			RegistryKey key = Registry.CurrentUser.CreateSubKey(keyName);

			Width   = (int)key.GetValue("Width",  640);
			Height  = (int)key.GetValue("Height", 450);
			UserID  = (string)key.GetValue("UserID",  "");
			Server1 = (string)key.GetValue("Server1", "");
			Server2 = (string)key.GetValue("Server2", "");
			Server3 = (string)key.GetValue("Server3", "");
			Charset = (string)key.GetValue("Charset", "sjis");

			// SaveSettings stores bools through SetValue as their text form, such as "True", which
			// Boolean.TryParse reads back regardless of case.
			string s = (string)key.GetValue("AutoLogin", "false");
			if (!Boolean.TryParse(s, out AutoLogin))
				AutoLogin = false;

			AutoLoginServer   = (string)key.GetValue("AutoLoginServer",   "localhost");
			AutoLoginUser     = (string)key.GetValue("AutoLoginUser", "");
			object password = key.GetValue("AutoLoginPassword", "");		// 暗号化したもの (以前の設定は平文の文字列)
			AutoLoginPassword = password is byte[] ? Encoding.UTF8.GetString(ProtectedData.Unprotect((byte[])password, null, DataProtectionScope.CurrentUser)) : (string)password;

			s = (string)key.GetValue("LogEnable", "true");
			// An unparsable value turns logging off, whereas an unparsable UpdateConfirmation
			// falls back to true.
			if (!Boolean.TryParse(s, out LogEnable))
				LogEnable = false;
			LogFile   = (string)key.GetValue("LogFile", "mysql_wing.log");
			MySQL_Path = (string)key.GetValue("MySQL_Path", "");
			// The default editor is the first of two fixed install paths that exists, else
			// notepad.exe; a stored TextEditor value overrides it.
			string editor = "notepad.exe";
			string teraPad = @"C:\Program Files\TeraPad\TeraPad.exe";
			string hidemaru = @"C:\Program Files\Hidemaru\Hidemaru.exe";
			if (File.Exists(hidemaru)) editor = hidemaru;
			else if (File.Exists(teraPad)) editor = teraPad;
			TextEditor = (string)key.GetValue("TextEditor", editor);

			s = (string)key.GetValue("UpdateConfirmation", "true");
			if (!Boolean.TryParse(s, out UpdateConfirmation))
				UpdateConfirmation = true;
			InstallDate = (string)key.GetValue("InstallDate", "");
			CheckSum    = (string)key.GetValue("CheckSum", "");
			string personal = 
				Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			UserDirectory = (string)key.GetValue("UserDirectory", personal);
			Paging        = (string)key.GetValue("Paging", "100");
			mysqlCommand  = (string)key.GetValue("mysqlCommand", "");
			BackupDirectory = (string)key.GetValue("BackupDirectory", "");
			ReplHost    = (string)key.GetValue("ReplHost", "");
			ReplUser    = (string)key.GetValue("ReplUser", "");
			ReplMasterUser  = (string)key.GetValue("ReplMasterUser", "");
			IssueDir  = (string)key.GetValue("IssueDir", "");
			RegName  = (string)key.GetValue("RegName", "");
			RegKey   = (string)key.GetValue("RegKey", "");
			key.Close();
		}

		public void SaveSettings()
		{
			RegistryKey key;
			key = Registry.CurrentUser.CreateSubKey(Serializer.keyName);
			key.SetValue("Width", Width); 
			key.SetValue("Height", Height); 
			key.SetValue("UserID", UserID);
			key.SetValue("Server1", Server1);
			key.SetValue("Server2", Server2);
			key.SetValue("Server3", Server3);
			key.SetValue("Charset", Charset);

			key.SetValue("AutoLogin", AutoLogin);
			key.SetValue("AutoLoginServer", AutoLoginServer);
			key.SetValue("AutoLoginUser", AutoLoginUser);
			// Stored as a binary value, so the next LoadSettings takes the byte[] branch and
			// decrypts it with the same user scope.
			key.SetValue("AutoLoginPassword", ProtectedData.Protect(Encoding.UTF8.GetBytes(AutoLoginPassword), null, DataProtectionScope.CurrentUser));	// 利用者のキーで暗号化して保存する

			key.SetValue("LogEnable", LogEnable);
			key.SetValue("LogFile", LogFile);
			key.SetValue("MySQL_Path", MySQL_Path);
			key.SetValue("UpdateConfirmation", UpdateConfirmation);
			key.SetValue("TextEditor", TextEditor);

			key.SetValue("UserDirectory", UserDirectory);
			key.SetValue("Paging", Paging);
			key.SetValue("mysqlCommand", mysqlCommand);
			key.SetValue("BackupDirectory", BackupDirectory);
			key.SetValue("ReplHost", ReplHost);
			key.SetValue("ReplUser", ReplUser);
			key.SetValue("ReplMasterUser", ReplMasterUser);
			key.SetValue("IssueDir", IssueDir);

			key.Close();
		}

		public void SaveInstallDate()
		{
			RegistryKey key;
			key = Registry.CurrentUser.CreateSubKey(Serializer.keyName);
			string date = DateTime.Today.ToShortDateString();
			key.SetValue("InstallDate", date);
			date += ".";
			// The checksum is the hex form of the hash of the date plus a trailing dot;
			// CheckInstallDate rebuilds it the same way.
			string check = String.Format("{0:x}", date.GetHashCode());
			key.SetValue("CheckSum", check);
			key.Close();
		}

		/// <summary>
		/// インストールした日付が記録した日付と一致しなければfalseを返す。
		/// </summary>
		public bool CheckInstallDate()
		{
			string date = InstallDate + ".";
			string check = String.Format("{0:x}", date.GetHashCode());
			if (check == CheckSum) return true;
			else return false;
		}

		public void AppendServer(string server)
		{
			// Keeps a most-recently-used list of three servers; localhost and servers already
			// listed leave it unchanged.
			if (server == "localhost") return;
			if (Server1 == server || Server2 == server || Server3 == server)
				return;

			// Shifts down before inserting: with A, B, C stored, appending D gives D, A, B and
			// drops C.
			Server3 = Server2;
			Server2 = Server1;
			Server1 = server;
		}
		
		/// <summary>
		/// 登録情報をレジストリに保存
		/// </summary>
		public void SaveRegisterInfo(string name, string key)
		{
			RegistryKey regKey;
			regKey = Registry.CurrentUser.CreateSubKey(Serializer.keyName);
			regKey.SetValue("RegName", name);
			regKey.SetValue("RegKey",  key);
			regKey.Close();
			// The fields are updated too, so later reads see the new values without another load.
			RegName = name;
			RegKey  = key;
		}
		public static string GetRegKey(string name)
		{
			string s = name + ".";
			// The hash plus a trailing dot gives the expected key for a name, formatted as
			// unsigned hex.
			uint hash = (uint)s.GetHashCode();
			return String.Format("{0:x}", hash);
		}
	}
}
