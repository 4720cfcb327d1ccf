/*
 * Wraps a local MySQL install on Windows: it finds the install folder, reads the data folders from
 * my.ini, reads and rewrites config files, and checks, starts or stops the Windows service through
 * WMI. The default constructor takes the service name from app settings and then runs Init, which
 * searches PATH, then the current Path, then the registry. The XML constructor instead fills every
 * field from a file and never runs Init. Key, Path and ServiceName are shared by the lookup,
 * version and service members, so changing them changes what those members find.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Management;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using System.IO;

namespace MyWinGUI
{
	/// <summary>
	/// MySQLオブジェクトクラス
	/// </summary>
	public sealed class MySQL
	{
		/// <summary> レジストリのパス </summary>
		public string Key         = "SOFTWARE\\MySQL AB\\MySQL Server 5.0";
		/// <summary> インストールパス </summary>
		public string Path        = @"C:\Program Files\MySQL\MySQL Server 5.0";
		/// <summary> サービス名 </summary>
		public string ServiceName = "mysql";
		/// <summary> InnoDB 用データのパス </summary>
		private string InnoDbDirectory = "";
		/// <summary> MyISAM 用データのパス </summary>
		private string DataDirectory = "";
		/// <summary> コンフィグファイル名 </summary>
		private string confFileName = "my.ini";

		/// <summary>
		/// MySQLサーバの情報のクラス
		/// </summary>
		public MySQL()
		{
			// The "service_name" app setting replaces the default service name before Init runs.
			ServiceName = ConfigurationManager.AppSettings["service_name"];
			Init();
		}
        /// <summary>
        /// 強制的にパラメータを変更してMySQLサーバの情報のクラス
        /// </summary>
        /// <param name="confFile">接続情報のxmlファイル</param>
        public MySQL( string confFile )
        {
            // Init is skipped here, so my.ini is not read and the directories come only from the
            // XML.
            ForceChangeParams( confFile );
        }

		/// <summary>
		/// インストールパスとデータのパスを取得する
		/// </summary>
		private void Init()
		{
			// SearchInstallPath falls back to the current Path, so the default value of Path acts
			// as the second search location.
			Path = SearchInstallPath();
			RegistryKey rKey = SearchRegistry();
			if( rKey == null )
				Key = "";
			else
				rKey.Close();

			// my.ini is expected directly inside the install folder that was just found.
			using ( StreamReader sr = new StreamReader( Path + "\\" + confFileName ) )
			{
				string line;
				bool innoDbDirEmpty = false;
				bool innoDbDirMissing = true;
				while ( (line = sr.ReadLine()) != null )
				{
					// Only lines with exactly one '=' and no spaces around the key match, so
					// "datadir = x" is ignored.
					if ( line.Length > 0 && line[0] != '#' )
					{
						string[] datas = line.Split( '=' );
						if ( datas.Length == 2 && datas[0] == "innodb_data_home_dir" )
						{
							// A line such as "innodb_data_home_dir=" counts as empty rather than
							// missing.
							if ( datas[1].Length == 0 )
							{
								innoDbDirEmpty = true;
							}
							else
							{
								InnoDbDirectory = datas[1].Replace( '/', '\\' );
								if ( InnoDbDirectory[0] == '"' )
								{
									// Quotes are removed by dropping the first and last
									// characters; for example "C:/mysql/data/" in quotes becomes
									// C:\mysql\data\ after the slash replacement.
									InnoDbDirectory = InnoDbDirectory.Substring( 1, InnoDbDirectory.Length -2 );
								}
							}
							innoDbDirMissing = false;
						}
						if ( datas.Length == 2 && datas[0] == "datadir" )
						{
							DataDirectory = datas[1].Replace( '/', '\\' );
							if ( DataDirectory[0] == '"' )
							{
								DataDirectory = DataDirectory.Substring( 1, DataDirectory.Length -2 );
							}
						}
					}
				}

				// Either case makes the InnoDB folder equal to datadir, which may still be empty
				// if datadir was never found.
				if ( innoDbDirEmpty || innoDbDirMissing )
				{
					//my.iniにinnodb設定がないもしくはコメントアウトしている場合は
					//MYSQLデータファイルのインストール場所は、DATAと等しい
					InnoDbDirectory = DataDirectory;
				}

				sr.Close();
			}
		}

		/// <summary>
		/// インストールパスを探す
		/// </summary>
		/// <returns></returns>
		public string SearchInstallPath()
		{
			// Picks the first PATH entry containing "mysql" in any case and drops its last
			// segment. For example, "C:\Program Files\MySQL\MySQL Server 5.0\bin" gives
			// "C:\Program Files\MySQL\MySQL Server 5.0". An entry ending in '\' loses only the
			// empty segment and stays at bin.
			string path = System.Environment.GetEnvironmentVariable("PATH");
			foreach ( string p in path.Split( ';' ) )
			{
				if ( p.ToLower().IndexOf( "mysql" ) >= 0 )
				{
					string[] strs = p.Split( '\\' );
					return string.Join( "\\", strs, 0, strs.Length -1 );
				}
			}
			if ( System.IO.Directory.Exists( Path ) )
			{
				return Path;
			}
			else
			{
				// The last resort is the registry "Location" value, and null is returned when the
				// key is absent.
				RegistryKey rKey = SearchRegistry();
				if ( rKey != null )
				{
                    string str = (string)rKey.GetValue( "Location", "" );
					rKey.Close();
					return str;
				}
			}
			return null;
		}
		/// <summary>
		/// MySQLのレジストリを探す
		/// </summary>
		/// <returns></returns>
		public RegistryKey SearchRegistry()
		{
			// The key is opened read-only under HKEY_LOCAL_MACHINE, and the caller must Close it.
			RegistryKey rKey = Registry.LocalMachine.OpenSubKey( Key );
			if ( rKey != null )
			{
				return rKey;
			}
			return null;
		}

		/// <summary>
		/// MySQLのバージョンを返す
		/// </summary>
		public string Version
		{
			get
			{
				// The fallback text is returned when the registry key or its "Version" value is
				// missing.
				string ver = "不明";
				RegistryKey rKey;
				rKey = Registry.LocalMachine.OpenSubKey( Key );
				if ( rKey != null )
				{
					ver = (string)rKey.GetValue( "Version", "不明" );
					rKey.Close();
				}
				return ver;
			}
		}

		/// <summary>
		///  MySQLのコンフィギュレーションファイルを読む
		/// </summary>
		/// <param name="myini">コンフィギュレーション</param>
		/// <returns>変更データ</returns>
		public Dictionary<string,string> ReadConfFile( string myini )
		{
			// Keys are flattened to "section.name", and lines before any section header are stored
			// under the bare name.
			Dictionary<string,string> data = new Dictionary<string,string>();

			Regex reg1 = new Regex( @"^#.*" );
			Regex reg2 = new Regex( @"^\[.+\]$" );
			using ( StreamReader sr = new StreamReader( myini ) )
			{
				string str, section="";
				while ( (str = sr.ReadLine()) != null )
				{
					if ( str.Length == 0 || reg1.IsMatch( str ) )
					{
						continue;
					}
					if ( reg2.IsMatch( str ) )
					{
						// Splitting "[mysqld]" gives "", "mysqld" and "", so ss[1] is the section
						// name.
						string[] ss = str.Split( new char[]{'[',']'} );
						section = ss[1];
					}
					else
					{
						// Lines without '=' are skipped, and for "a=b=c" only "b" is kept as the
						// value. A repeated key makes Add throw.
						string[] items = str.Split( '=' );
	                    if ( items.Length >= 2 )
						{
							items[0] = items[0].Trim();
							items[1] = items[1].Trim();
							if ( section == "" )
							{
								data.Add( items[0], items[1] );
							}
							else
							{
								data.Add( section + "." + items[0], items[1] );
							}
						}
					}
				}
			}

			return data;
		}
		/// <summary>
		/// MySQLコンフィギュレーションを書く
		/// </summary>
		/// <param name="myini">MySQLコンフィグファイル名</param>
		/// <param name="data">変更データ</param>
		/// <returns>成功時 true</returns>
		public bool WriteConfFile( string myini, Dictionary<string,string> data )
		{
			bool retStatus = true;
			// Unlike ReadConfFile, this comment pattern also accepts leading whitespace.
			Regex reg1 = new Regex( @"^\s*#.*" );
			Regex reg2 = new Regex( @"^\[.+\]$" );
			string tmpName = Application.StartupPath + @"\myini.tmp";
			string line;
			string rep;
			string section = "";
			using ( StreamWriter sw = new StreamWriter( tmpName ) )
			{
				using ( StreamReader sr = new StreamReader( myini ) )
				{
					while ( (line = sr.ReadLine()) != null )
					{
						if ( reg1.IsMatch( line ) )
						{
							sw.WriteLine( line );
							continue;
						}
						else if ( reg2.IsMatch( line ) )
						{
							sw.WriteLine( line );
							// A header has no '.', so section holds the whole line with its
							// brackets, such as "[mysqld]", which is the form GetReplaceString
							// compares against.
							string[] ss = line.Split( '.' );
							section = ss[0];
						}
						else if ( line.Length == 0 )
						{
							sw.WriteLine();
						}
						else
						{
							// Only lines already in the file can change, and keys in data that the
							// file lacks are not added.
							rep = GetReplaceString( section, line, data );
							if ( rep == "" )
							{
								rep = line;		// = のない行や変更データにない項目はそのまま書く
							}
							sw.WriteLine( rep );
						}
					}
				}
				sw.Close();
			}
			if ( retStatus )
			{
				FileInfo fi = new FileInfo( myini );
				// The backup is named "~" plus confFileName and placed beside myini, whatever
				// myini itself is called.
				string copyFile = fi.Directory + @"\~" + confFileName;
				File.Copy( myini, copyFile, true );
				
				// The temporary file in the application folder is copied over the original and
				// left in place.
				File.Copy( tmpName, myini, true );
			}
			return retStatus;
		}
		/// <summary>
		/// コンフィギュレーションを全て保存する
		/// </summary>
		/// <param name="myini">コンフィグファイル名</param>
		/// <param name="data">データ</param>
		public void SaveAll( string myini, Dictionary<string,string> data )
		{
			// "[client]" is always written first, and a new header is written whenever the key
			// prefix changes. Keys of one section must therefore be adjacent in enumeration order,
			// or the header repeats. Every key needs a '.', or ss[1] throws.
			string section = "client";
			FileInfo fi = new FileInfo( myini );
			File.Copy( myini, fi.Directory + @"\~" + confFileName, true );

			using ( StreamWriter sw = new StreamWriter( myini ) )
			{
				sw.WriteLine( "[" + section + "]" );
				foreach ( string key in data.Keys )
				{
					string[] ss = key.Split( '.' );
					if ( ss[0] != section )
					{
						sw.WriteLine( "[" + ss[0] + "]" );
						section = ss[0];
					}
					sw.WriteLine( ss[1] + "=" + data[key] );
				}
				sw.Close();
			}
		}

		/// <summary>
		/// データをコンフィギュレーションに置き換える
		/// </summary>
		/// <param name="section">セクション名</param>
		/// <param name="input">入力</param>
		/// <param name="data">データ</param>
		/// <returns></returns>
		private static string GetReplaceString( string section, string input, Dictionary<string,string> data )
		{
			string[] ss;
			string val;
			string rep = "";

            // For example, with section "[mysqld]", input "port = 3306" and data
            // {"mysqld.port":"3307"}, the result is "port=3307". The original spacing and anything
            // after a second '=' are lost.
            ss = input.Split( '=' );
			if ( ss.Length >= 2 )
			{
				val = ss[0].Trim();
			}
			else
			{
				// An empty result tells WriteConfFile to copy the line unchanged.
				return "";
			}
			foreach ( string key in data.Keys )
			{
				string[] kk = key.Split( '.' );
				string sec = "";
				string cnf = "";
				if ( kk.Length >= 2 )
				{
					sec = kk[0];
					cnf = kk[1];
				}
				if ( section == "[" + sec + "]" && val == cnf )
				{
					rep = val + "=" + data[key];
					break;
				}
			}

			return rep;
		}

		/// <summary>
		/// MySQLのサービスの状態をチェックする
		/// </summary>
		/// <returns>サービスの状態</returns>
		public string State
		{
			get
			{
				string state = "Unknown";
				// Every Win32_Service instance is listed, and the first one whose lower-cased name
				// contains ServiceName wins. The match is a substring, so "mysql" also matches
				// longer names, and an upper-case ServiceName never matches.
				SelectQuery	sQuery	= new SelectQuery( "Win32_Service" );
				ManagementObjectSearcher moSearcher		= new ManagementObjectSearcher( sQuery );
				foreach ( ManagementObject mo in moSearcher.Get() )
				{
					if ( ((string)mo["Name"]).ToLower().IndexOf( ServiceName ) >= 0 )
					{
						state	= (string)mo["State"];
						break;
					}
				}

				return state;
			}
		}

		/// <summary>
		/// MYSQLのサービスを起動する
		/// </summary>
		/// <returns></returns>
		public object Start()
		{
			object retVal = null;

			try
			{
				// Here the service is bound by its exact name through the WMI object path.
				ManagementObject moService = new ManagementObject
					( "root\\CIMV2", "Win32_Service.Name='" + ServiceName + "'", null );
				ManagementBaseObject outParam = moService.InvokeMethod( "StartService", null, null );

				// This is the Win32_Service method result code, where 0 means the request was
				// accepted.
				retVal = outParam["ReturnValue"];
			}
			catch ( Exception err )
			{
				// Errors are shown to the user, and null is returned instead of a code.
				System.Windows.Forms.MessageBox.Show( err.Message );
			}
			return retVal;
		}
		/// <summary>
		/// MYSQLのサービスを終了する
		/// </summary>
		/// <returns></returns>
		public object Stop()
		{
			object retVal = null;

			try
			{
				ManagementObject moService = new ManagementObject
					("root\\CIMV2", "Win32_Service.Name='" + ServiceName + "'", null);
				// This works the same way as Start, but calls StopService.
				ManagementBaseObject outParam = moService.InvokeMethod("StopService", null, null);

				retVal = outParam["ReturnValue"];
			}
			catch (Exception err)
			{
				System.Windows.Forms.MessageBox.Show( err.Message );
			}
			return retVal;
		}
		/// <summary>
		/// InnoDB 用データのパス
		/// </summary>
		public string InnoDb_Directory
		{
			get
			{
				return InnoDbDirectory;
			}
		}
		/// <summary>
		/// MyISAM 用データのパス
		/// </summary>
		public string Data_Directory
		{
			get
			{
				return DataDirectory;
			}
		}

		/// <summary>
		/// コンフィグファイル名
		/// </summary>
		public string ConfFileName
		{
			get
			{
				return confFileName;
			}
		}
		/// <summary>
		/// 指定の xmlファイルよりパラメータを強制変更する
		/// </summary>
		/// <param name="paramfile"></param>
		public void ForceChangeParams( string paramfile )
		{
			DataSet ds = new DataSet();
			XmlReaderSettings settings = new XmlReaderSettings();
			// DTDs are refused and no external resolver is used while loading the parameter file.
			settings.DtdProcessing = DtdProcessing.Prohibit;
			settings.XmlResolver = null;
			using ( XmlReader reader = XmlReader.Create( paramfile, settings ) )
			{
				ds.ReadXml( reader );
			}
			// Every value comes from the first row of the first table. A missing column or row
			// throws, which leaves the fields set before it already changed.
			Key					= (string)ds.Tables[0].Rows[0]["Key"];
			Path				= (string)ds.Tables[0].Rows[0]["Path"];
			ServiceName			= (string)ds.Tables[0].Rows[0]["ServiceName"];
			InnoDbDirectory		= (string)ds.Tables[0].Rows[0]["InnoDbDirectory"];
			DataDirectory		= (string)ds.Tables[0].Rows[0]["DataDirectory"];
			confFileName		= (string)ds.Tables[0].Rows[0]["ConfFileName"];
		}
	}
}
