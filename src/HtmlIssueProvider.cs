/*
 * Turns a query result into a document held in a string buffer and writes it to a folder as
 * Shift_JIS. HtmlIssueProvider's constructors do all the work: they run the SQL, then call the
 * virtual AppendStart, AppendTable (or AppendFormStart and AppendForm) and AppendEnd in that
 * order. After construction, ToString returns the finished text, and SaveTo writes it plus support
 * files when Css is set. XmlIssueProvider only overrides those virtual steps. C# sends virtual
 * calls made inside a base constructor to the derived overrides, so its empty constructor still
 * yields XML rows and an XSLT sheet instead of an HTML table.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MyWinGUI
{
	/// <summary>
	/// SQLの実行結果をHTMLで発行するクラスです
	/// </summary>
	public class HtmlIssueProvider
	{
		protected string DbName;			// Database名
		/// <summary>
		/// Public so a caller can read or replace the statement; the table constructor fills it in
		/// itself with a SELECT over the whole table.
		/// </summary>
		public string SqlCommand;			// 実行するSQL
		protected string TableName;		// 表示するテーブル名
		protected string FileName;		// 出力ファイル名
		protected string Title;			// 文書のタイトル
		protected bool Css;				// スタイルシート生成を伴うかどうか

		/// <summary>
		/// Filled only by a successful ExecuteSql; AppendTable and both SaveCssTo versions read
		/// Tables[0] from it, so they need the query to have succeeded.
		/// </summary>
		protected DataSet dataSet;		// 実行結果を格納するデータセット

		protected StringBuilder strbuff;	// 文字列操作用のバッファ

		/// <summary>
		/// Empty means no error. ExecuteSql stores the exception message here, and SaveTo writes
		/// its own error only when this is still empty, so the first failure is kept.
		/// </summary>
		public string ErrorMessage = "";	// エラーメッセージ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="sql"></param>
		/// <param name="filename"></param>
		/// <param name="title"></param>
		public HtmlIssueProvider(string dbName, string sql, string filename, string title, bool css)
		{
			DbName = dbName;
			SqlCommand = sql;
			FileName = filename;
			Title = title;
			Css = css;

			strbuff = new StringBuilder();
			// On failure nothing is appended at all, so ToString returns an empty string and
			// ErrorMessage holds the reason.
			if (ExecuteSql())
			{
				AppendStart();
				AppendTable();
				AppendEnd();
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="title"></param>
		public HtmlIssueProvider(string dbName, string tableName, string filename, string title, bool css, int kind)
		{
			DbName = dbName;
			TableName = tableName;
			FileName = filename;
			Title = title;
			Css = css;
			
			strbuff = new StringBuilder();
			// kind 0 renders every row of the table and kind 1 an entry form built from its column
			// description; any other value leaves only the closing tags from AppendEnd.
			if (kind == 0)
			{
				// Backticks inside the name are doubled so it stays one quoted MySQL identifier,
				// e.g. a`b becomes `a``b`.
				SqlCommand = "SELECT * FROM `" + TableName.Replace("`", "``") + "`";	// テーブルの全行
				if (ExecuteSql())
				{
					AppendStart();
					AppendTable();
				}
			}
			else if (kind == 1)
			{
				AppendFormStart();
				AppendForm();
			}
			// Runs for every kind, even when the query failed, so the buffer then holds only the
			// closing body and html tags.
			AppendEnd();
		}
		
		/// <summary>
		/// SQLを実行する
		/// </summary>
		/// <returns></returns>
		public bool ExecuteSql()
		{
			bool ret = true;

			try
			{
				// An empty DbName skips the switch and runs against whatever database the shared
				// connection already uses.
				if (DbName.Length > 0)
				{
					DbUtils.UseDb(DbName);
				}
				// Any exception here, from the switch or the query, is caught below and turned
				// into a false result instead of escaping the constructor.
				dataSet = MySql.Data.MySqlClient.MySqlHelper.ExecuteDataset(
					CommonObject.CurrentConnection, SqlCommand);
			}
			catch(Exception ex)
			{
				ErrorMessage = ex.Message;
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// 生成したHTMLテキストを返す
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return strbuff.ToString();
		}

		/// <summary>
		/// 文字列バッファにStartを書き込む
		/// </summary>
		protected virtual void AppendStart()
		{
			// HTMLタグ
			strbuff.Append("<html>\n");
			strbuff.Append("<head>\n");
			strbuff.Append("<title>\n");
			strbuff.Append(Title + "\n");
			strbuff.Append("</title>\n");
			// The declared charset matches the Shift_JIS encoding SaveTo writes with.
			strbuff.Append(@"<meta http-equiv='content-type' content='text/html; charset=shift_jis' />" + "\n");
			if (Css)
			{
				// Relative link to the default.css that SaveCssTo places next to the output file.
				strbuff.Append(@"<link rel='stylesheet' href='default.css'/>" + "\n");
			}
			strbuff.Append("</head>\n");
			strbuff.Append("<body>\n");
			strbuff.Append("<h1>\n");
			strbuff.Append(Title + "\n");
			strbuff.Append("</h1>\n");
			strbuff.Append(@"<hr/>" + "\n");
			strbuff.Append("<p><a href='index.xml'>インデックス</a></p>\n");
		}

		protected virtual void AppendFormStart()
		{
		}

		/// <summary>
		/// 文字列バッファにテーブルの部分を書き込む
		/// </summary>
		protected virtual void AppendTable()
		{
			// Only the first result table is rendered; further result sets in dataSet are not
			// read.
			strbuff.Append("<table border='1' cellspacing='0' cellpadding='0'>\n");
			strbuff.Append("<tr>");
			for (int i = 0; i < dataSet.Tables[0].Columns.Count; i++)
			{
				strbuff.Append("<th>");
				strbuff.Append(dataSet.Tables[0].Columns[i].ToString());
				strbuff.Append("</th>");
			}
			strbuff.Append("</tr>\n");

			foreach(DataRow row in dataSet.Tables[0].Rows)
			{
				strbuff.Append("<tr>\n");
				for (int i = 0; i < dataSet.Tables[0].Columns.Count; i++)
				{
					strbuff.Append("<td>");
					// SecurityElement.Escape replaces <, >, &, quotes and apostrophes with
					// entities, so a value such as a<b shows as text (a&lt;b).
					strbuff.Append(System.Security.SecurityElement.Escape(row[i].ToString()));
					strbuff.Append("</td>");
				}
				strbuff.Append("</tr>\n");
			}
			strbuff.Append("</table>\n");
			// Four empty paragraphs leave blank space below the table; AppendForm ends the same
			// way.
			strbuff.Append("<p>&nbsp;</p>\n");
			strbuff.Append("<p>&nbsp;</p>\n");
			strbuff.Append("<p>&nbsp;</p>\n");
			strbuff.Append("<p>&nbsp;</p>\n");
		}

		/// <summary>
		/// 文字列バッファにHTML FORMを返す
		/// </summary>
		protected virtual void AppendForm()
		{
			// テーブルの記述詳細を取得する
			DataTable descTable = DbUtils.GetTableDesc(DbName, TableName);

			// 呼び出し側のスクリプトファイルを指定
			string[] strArray = FileName.Split('.');

			// The form posts to a PHP script named after the output file's text before its first
			// dot, e.g. users.html gives users.php and a.b.html gives a.php.
			string script = strArray[0] + ".php";

			// FORM名
			strbuff.Append("<form method='post' action='" + script + "'>\n");
			strbuff.Append("<table border='0' cellspacing='0' cellpadding='0'>\n");

			string name;
			for (int i = 0; i < descTable.Rows.Count; i++)
			{
				// Column 0 of each description row is used both as the visible label and as the
				// input's name, so posted keys match those values.
				name = descTable.Rows[i][0].ToString();
				strbuff.Append("<tr>");
				// The trailing full-width space pads the label away from its input box.
				strbuff.Append("<td>" + name + "　</td>");
				strbuff.Append("<td><input type='text' name='" + name + "'/></td>");
				strbuff.Append("</tr>\n");
			}

			// 送信ボタン
			strbuff.Append("<tr>");
			strbuff.Append("<td><input type='submit' value=' 送信 '/></td><td></td>");
			strbuff.Append("</tr>\n");

			strbuff.Append("</table>\n");
			strbuff.Append("</form>\n");

			strbuff.Append("<p>&nbsp;</p>\n");
			strbuff.Append("<p>&nbsp;</p>\n");
			strbuff.Append("<p>&nbsp;</p>\n");
			strbuff.Append("<p>&nbsp;</p>\n");
		}

		/// <summary>
		/// 文字列バッファにEndを書き込む
		/// </summary>
		protected virtual void AppendEnd()
		{
			strbuff.Append("</body>\n");
			strbuff.Append("</html>\n");
		}

		/// <summary>
		/// 指定のフォルダにファイルを生成する
		/// </summary>
		public virtual void SaveTo(string dir)
		{
			// dir must not be empty, since its last character is read; a separator is added unless
			// it already ends with a backslash.
			if (dir[dir.Length - 1] != '\\')
			{
				dir += Path.DirectorySeparatorChar;
			}

			// Opening the file is outside the try, so a bad path or denied access throws to the
			// caller; append false replaces any existing file.
			using (StreamWriter sw = new StreamWriter(
				dir + FileName, false, Encoding.GetEncoding("Shift_JIS")))
			{
				try
				{
					sw.Write(ToString());
					sw.Close();
				}
				catch (Exception ex)
				{
					// Keeps an earlier query error rather than replacing it with the write error.
					if (ErrorMessage.Length == 0)
					{
						ErrorMessage = ex.Message;
					}
				}
			}

			// Support files follow only when Css is set; the override in XmlIssueProvider writes
			// an XSLT sheet here instead.
			if (Css)
			{
				SaveCssTo(dir);
			}
		}

		/// <summary>
		/// 指定のフォルダにスタイルシートファイルを生成する
		/// </summary>
		public virtual void SaveCssTo(string dir)
		{
			// Fallback stylesheet, used only when no default.css sits beside the executable.
			string css = "h1,h2,h3,h4 { color : blue }\n";
			css += "body { background-color: #e8e8e8; }\n";
			css += "table { border-collapse: collapse; }\n";
			
			if (dir[dir.Length - 1] != '\\')
			{
				dir += Path.DirectorySeparatorChar;
			}

			// "default.css"が未生成なら生成する
			if (!File.Exists(dir + @"default.css"))
			{
                // An existing default.css in the target is never overwritten; a copy from the
                // startup folder is preferred over the built-in text.
                if (File.Exists(Application.StartupPath + "\\" + "default.css"))
                {
                    File.Copy(Application.StartupPath + "\\" + "default.css", dir + "default.css");
                }
                else
                {
                    File.WriteAllText(dir + @"default.css", css);
                }
			}
			// "index.xsl"が未生成なら生成する
			if (!File.Exists(dir + @"index.xsl") && File.Exists(Application.StartupPath + "\\" + @"index.xsl"))
			{
                // index.xsl is copied only when the target lacks one and the startup folder has
                // one; otherwise nothing is written for it.
                File.Copy(Application.StartupPath + "\\" + @"index.xsl", dir + @"index.xsl");
			}
		}
	}

	/// <summary>
	/// SQLの実行結果をXMLで発行するクラスです
	/// </summary>
	public class XmlIssueProvider : HtmlIssueProvider
	{
		/// <summary>
		/// Passes everything to the base constructor, which runs the query and calls this class's
		/// overrides to build the XML.
		/// </summary>
		public XmlIssueProvider(string dbName, string sql, string filename, string title, bool css)
			: base(dbName, sql, filename, title, css)
		{
		}

		protected override void AppendStart()
		{
			strbuff.Append("<?xml version=\"1.0\" encoding=\"Shift_JIS\"?>\n");
			if (Css)
			{
				// The stylesheet name comes from the output file's text before the first dot, e.g.
				// report.xml refers to report.xsl, the file this class's SaveCssTo writes.
				string[] strArray = FileName.Split('.');
				strbuff.Append("<?xml-stylesheet type=\"text/xsl\" href=\"" + strArray[0] + ".xsl\"?>\n");
			}
			strbuff.Append("<root>\n");
		}

		protected override void AppendTable()
		{
			foreach (DataRow row in dataSet.Tables[0].Rows)
			{
				strbuff.Append("<row>\n");
				for(int i = 0; i < dataSet.Tables[0].Columns.Count; i++)
				{
					// Each column becomes an element named after the column, so the XML is
					// well-formed only when every column name is a valid element name.
					strbuff.Append("\t<" + dataSet.Tables[0].Columns[i] + ">");
					strbuff.Append(System.Security.SecurityElement.Escape(row[i].ToString()));
					strbuff.Append("</" + dataSet.Tables[0].Columns[i] + ">\n");
				}
				strbuff.Append("</row>\n");
			}
		}

		/// <summary>
		/// Closes only root, since the XML carries no body or html tags.
		/// </summary>
		protected override void AppendEnd()
		{
			strbuff.Append("</root>\n");
		}

		/// <summary>
		/// Replaces the base version entirely: no default.css or index.xsl is copied, only the .xsl
		/// is written. It reads dataSet first, so it needs a successful query.
		/// </summary>
		public override void SaveCssTo(string dir)
		{
			// カラム名のコレクションを取得する
			string[] columns = new string[dataSet.Tables[0].Columns.Count];
			for (int i = 0; i < dataSet.Tables[0].Columns.Count; i++)
			{
				columns[i] = dataSet.Tables[0].Columns[i].ToString();
			}

			StringBuilder xsl = new StringBuilder("<?xml version=\"1.0\" encoding=\"shift_jis\"?>\n");
			xsl.Append("<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">\n");
			xsl.Append("<xsl:template match=\"/\">\n");
			xsl.Append("<html>\n");
			xsl.Append("<head>\n");
			xsl.Append("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=shift_jis\"/>\n");
			xsl.Append("<title>");
			xsl.Append(Title);
			xsl.Append("</title>\n");
			xsl.Append("</head>\n");
			xsl.Append("<body>\n");
			xsl.Append("<h1>");
			xsl.Append(Title);
			xsl.Append("</h1>\n");
			xsl.Append("<p><a href=\"index.xml\">インデックス</a></p>\n");
			xsl.Append("<table border=\"1\" cellspacing=\"0\" cellpadding=\"0\">\n");
			xsl.Append("<tr>");
			foreach (string name in columns)
			{
				xsl.Append("<th>" + name + "</th>");
			}
			xsl.Append("</tr>\n");
			// The outer loop matches the single root element, so the inner one emits one table row
			// per row element.
			xsl.Append("<xsl:for-each select=\"/root\">\n");
			xsl.Append("<xsl:for-each select=\"/root/row\">\n");
			xsl.Append("<tr>\n");
			foreach (string name in columns)
			{
				xsl.Append("<td>");
				// Each cell selects the child element with the column's name, matching the element
				// names AppendTable writes.
				xsl.Append("<xsl:value-of select=\"" + name +"\"/>");
				xsl.Append("</td>\n");
			}
			xsl.Append("</tr>\n");
			xsl.Append("</xsl:for-each>\n");
			xsl.Append("</xsl:for-each>\n");
			
			xsl.Append("</table>\n");
			xsl.Append("</body>\n");
			xsl.Append("</html>\n");
			xsl.Append("</xsl:template>\n");
			xsl.Append("</xsl:stylesheet>\n");

			if (dir[dir.Length - 1] != '\\')
			{
				dir += Path.DirectorySeparatorChar;
			}

			// Same name rule as the xml-stylesheet link in AppendStart, so the two files pair up;
			// errors while writing are not caught here.
			string[] strArray = FileName.Split('.');
			using (StreamWriter sw = new StreamWriter(
				dir + strArray[0] + ".xsl", false, Encoding.GetEncoding("Shift_JIS")))
			{
				sw.Write(xsl.ToString());
				sw.Close();
			}
		}
	}
}
