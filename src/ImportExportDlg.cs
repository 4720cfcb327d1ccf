/*
 * Imports a file into a chosen database table, or exports data to a file, depending on which tab
 * is active. On import the file type combo picks the path: type 0 runs a LOAD DATA INFILE
 * statement from CreateLoadDataInfile, or the one edited in SQLEditDlg and held in cmdText. Types
 * 1 to 3 read CSV or XML rows, and type 4 reads a named Excel range through OLE DB; each of these
 * runs one INSERT per row through DbUtils. On export the code either runs the SQL text in
 * txtSQLExport or writes the rows of the DataGridView given to the constructor as CSV, XML or an
 * Excel workbook. When overwrite is chosen, TruncateTable is called only after the source is
 * opened, read or, for SQL, found to exist.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Xml;
using Excel = Microsoft.Office.Interop.Excel;

namespace MyWinGUI
{
	/// <summary>
	/// インポートとエクスポートユーティリティダイアログクラス
	/// </summary>
	public partial class ImportExportDlg : Form
	{
		/// <summary>
		/// Reference to the caller's grid, stored by the constructor; ExportDataGrid and the SaveAs
		/// methods read its rows and cells at export time.
		/// </summary>
		public DataGridView dataGrid1;
		/// <summary>
		/// Holds the LOAD DATA INFILE text accepted in SQLEditDlg. An empty value makes ImportBySql
		/// build a fresh statement, and ImportBySql resets it to empty in its finally block.
		/// </summary>
		public string cmdText = "";

		/// <summary>
		/// tab selects the start page of tabControl1: 0 is the import page and 1 is the export
		/// page.
		/// </summary>
		public ImportExportDlg(int tab, DataGridView dataGrid)
		{
			InitializeComponent();
			this.tabControl1.SelectedIndex = tab;
			this.dataGrid1 = dataGrid;
			// Checking this radio button fires rbnExport2_CheckedChanged, so the dialog opens in
			// SQL-command export mode with the file type combo disabled, unless ExportType is
			// later set to true.
			rbnExport2.Checked = true;
			// txtExcelRange is laid exactly over the encoding combo, so
			// cbxFileType_SelectedIndexChanged can swap the two in the same spot.
			txtExcelRange.Location = cbxImportEncoding.Location;
			txtExcelRange.Size = cbxImportEncoding.Size;
			helpProvider1.HelpNamespace = CommonObject.HelpFileName;
		}
		/// <summary>
		/// ダイアログロード時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ImportExportDlg_Load(object sender, EventArgs e)
		{
			// データベースのリストを収集する
			foreach (DatabaseObject db in CommonObject.DbCollection)
			{
				// Only database names are listed; each later database or table lookup goes by this
				// text.
				cbxImportDb.Items.Add(db.Name);
			}
			// With no databases nothing is selected, so the table combo stays unfilled.
			if (cbxImportDb.Items.Count > 0)
			{
				// Selecting the last entry fires cbxImportDb_SelectedIndexChanged, which loads
				// that database's tables into cbxImportTable.
				cbxImportDb.SelectedIndex = cbxImportDb.Items.Count - 1;
			}
		}
		/// <summary>
		/// ファイルタイプコンボボックスのインデックスが変わったときの動作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbxFileType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// 不要ならコンボボックスを非表示とし、領域指定入力欄を表示する
			cbxImportEncoding.Visible = cbxFileType.SelectedIndex != 4;
			// Index 4 is the Excel entry in cbxFileType. For example, picking XML (3) shows the
			// encoding combo and hides the range box, and picking Excel does the reverse.
			txtExcelRange.Visible = cbxFileType.SelectedIndex == 4;
			if (cbxFileType.SelectedIndex == 4)
			{
				// The same label is reused as the caption for the range name while Excel is
				// chosen.
				lblEncoding.Text = "インポート領域の名前";
			}
			else
			{
				// After this, the line terminator box is enabled for every type except Excel, and
				// the SQL preview button is enabled only for type 0.
				lblEncoding.Text = "インポートファイルの文字コード";
			}
			// 行末指定は、Excel以外では使える
			txtLineTermination.Enabled = cbxFileType.SelectedIndex != 4;
			// SQLでのインポートは、MySQLをターゲットとした場合のみ使えるのでチェックする
			btnSQLImport.Enabled = (cbxFileType.SelectedIndex == 0);
		}
		/// <summary>
		/// ファイル参照ダイアログを開く
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnBrowse_Click(object sender, EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// Only the path is copied; the file is not opened until an import runs.
				txtImportFile.Text = openFileDialog1.FileName;
			}
		}
		/// <summary>
		/// ファイル参照ダイアログを開く
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnBrowse2_Click(object sender, EventArgs e)
		{
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				txtExportFile.Text = saveFileDialog1.FileName;
			}
		}
		/// <summary>
		/// エクスプローラからのドラッグを受け付ける
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ImportExportDlg_DragEnter(object sender, DragEventArgs e)
		{
			// The Copy effect is set only for file drops, so other dragged data keeps the default
			// effect and cannot be dropped.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
		}
		/// <summary>
		/// ドラッグオーバーの動作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ImportExportDlg_DragOver(object sender, DragEventArgs e)
		{
			// Repeats the DragEnter check so the Copy effect stays set while the pointer moves
			// over the form.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
		}
		/// <summary>
		/// エクスプローラからドラッグされた場合の受け取り動作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ImportExportDlg_DragDrop(object sender, DragEventArgs e)
		{
			// Only the first dropped file is used, and it goes into the path box of whichever tab
			// is active.
			string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
			if (tabControl1.SelectedIndex == 0) // インポートの場合は対象ファイル欄へ
			{
				txtImportFile.Text = fileNames[0];
			}
			else    // エクスポートの場合はエクスポートファイル欄へ
			{
				txtExportFile.Text = fileNames[0];
			}
		}
		/// <summary>
		/// インポート先のデータベース
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbxImportDb_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The table list is queried again each time the database changes, replacing the
			// combo's DataSource.
			cbxImportTable.DataSource = CommonObject.QueryTables(cbxImportDb.Text);
		}
		/// <summary>
		/// SQLコマンドのビルダダイアログを表示する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSQLImport_Click(object sender, EventArgs e)
		{
			if (txtImportFile.Text.Length == 0)
			{
				MessageBox.Show("インポートファイルが指定されていません。", "エラー");
				return;
			}
			// インポートのSQLを作成する
			SQLEditDlg dlg = new SQLEditDlg();
			// The pattern and the initial text are handed to SQLEditDlg; the statement is built
			// from the current file, database, table and terminator.
			dlg.Pattern = @"^LOAD DATA INFILE";
			dlg.SqlCommandText = CreateLoadDataInfile();
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// Only OK keeps the edited text; ImportBySql then runs it instead of building its
				// own.
				cmdText = dlg.SqlCommandText;
			}
		}
		/// <summary>
		/// インポート実行
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnImport_Click(object sender, EventArgs e)
		{
			// The checks run in order: file, then encoding, then file type, then target. With
			// neither file type nor encoding chosen, the encoding message appears first because -1
			// is less than 4. Excel (4) needs no encoding.
			if (txtImportFile.Text.Length == 0)
			{
				MessageBox.Show("インポートファイルが指定されていません。", "エラー");
				return;
			}
			else if (this.cbxImportEncoding.SelectedIndex < 0 &&
				this.cbxFileType.SelectedIndex < 4)
			{
				MessageBox.Show("エンコーディングの指定がありません。", "エラー");
				return;
			}
			else if (this.cbxFileType.SelectedIndex < 0)
			{
				MessageBox.Show("ファイルタイプの指定がありません。", "エラー");
				return;
			}
			else if (this.cbxImportDb.Text.Length == 0 || this.cbxImportTable.Text.Length == 0)
			{
				// Text is checked rather than SelectedIndex, so typed database or table names are
				// accepted.
				MessageBox.Show("インポート先のデータベースまたはテーブルが指定されていません。", "エラー");
				return;
			}
			// テーブル削除 (上書き) は、各インポートでファイルを読めてから行う
			switch (cbxFileType.SelectedIndex)
			{
				// The cases follow the order of the cbxFileType items.
				case 0: // SQLの場合
					ImportBySql();
					break;
				case 1: // Csv TAB
					ImportCsvFile("\t");
					break;
				case 2: // Csv comma
					ImportCsvFile(",");
					break;
				case 3: // XML
					ImportXmlFile();
					break;
				case 4: // Excel
					ImportExcelFile();
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// SQL LOAD DATA COMMANDにより、CSVをインポートする
		/// </summary>
		private void ImportBySql()
		{
			// Without a confirmed edit from SQLEditDlg, the default statement is built here.
			if (cmdText.Length == 0)
			{
				cmdText = CreateLoadDataInfile();
			}
			try
			{
				this.UseWaitCursor = true;
				// ファイルがあれば、インポート実施前にテーブル削除が指示されていたら指定テーブルを削除する
				if (this.rbnOverwrite.Checked && System.IO.File.Exists(this.txtImportFile.Text))
				{
					// Overwrite runs only when the path exists locally as seen by File.Exists, so
					// a missing file does not empty the table.
					DbUtils.TruncateTable(this.cbxImportDb.Text, this.cbxImportTable.Text);
				}
				// No database name is passed; the statement names the target as database.table
				// through CreateLoadDataInfile.
				DbUtils.Execute(null, cmdText);
				MessageBox.Show("インポートが完了しました。", "結果",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				Logging.AddLog("インポート  " + cmdText, MyLogType.Info);

				// 履歴に追加する
				CommonObject.SqlHistory.Add(cmdText);
			}
			catch (Exception ex)
			{
				// The user sees only the generic message; the log also gets the exception text and
				// the command in parentheses.
				string str = "致命的エラーが発生したため、ファイルのインポートに失敗しました。";
				MessageBox.Show(str, "結果", MessageBoxButtons.OK, MessageBoxIcon.Error);
				str += ex.Message;
				str += "(";
				str += cmdText;
				str += ")";
				Logging.AddLog(str, MyLogType.Error);
			}
			finally
			{
				this.UseWaitCursor = false;
				// Runs on success and on failure, so an edited command is used for one import
				// only.
				cmdText = "";	// 作成したコマンドは一度だけ使う (ファイルやテーブルを変えたら作り直す)
			}
		}
		/// <summary>
		/// CSVファイルのインポートを実行
		/// </summary>
		/// <param name="delim"></param>
		private void ImportCsvFile(string delim)
		{
			// Declared outside try so the catch can log the statement that was being built or run
			// when the failure happened.
			string temp = "INSERT INTO ";
			try
			{
				this.UseWaitCursor = true;
				string line;
				using (System.IO.StreamReader sr =
					new System.IO.StreamReader(txtImportFile.Text, GetEncoding()))
				{
					// ファイルを開けたら、インポート実施前にテーブル削除が指示されていたら指定テーブルを削除する
					if (this.rbnOverwrite.Checked)
					{
						// Truncation comes after the reader has opened the file, so an unreadable
						// path leaves the table as it was.
						DbUtils.TruncateTable(this.cbxImportDb.Text, this.cbxImportTable.Text);
					}
					// Each line of the file becomes one INSERT that is executed on its own. An
					// exception on any row jumps to catch, and rows already executed are not
					// undone here.
					while ((line = sr.ReadLine()) != null)
					{
						temp += this.cbxImportTable.Text;
						temp += " VALUES(";
						// 区切り文字でデータを配列にいれる
						string[] work = line.Split(delim[0]);
						// The value list comes from DbUtils.GetInsertString, given the database,
						// table and field strings.
						temp += DbUtils.GetInsertString(this.cbxImportDb.Text,
							this.cbxImportTable.Text, work);
						temp += ")";
						// 登録実行
						DbUtils.Execute(this.cbxImportDb.Text, temp);
						// 次回用に初期化する
						temp = "INSERT INTO ";
					}
					sr.Close();
				}
				MessageBox.Show("インポートが完了しました。", "結果",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				string s = "致命的エラーが発生したため、ファイルのインポートに失敗しました。";
				MessageBox.Show(s, "結果", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Logging.AddLog("CSVファイルのインポート " + ex.Message + "(" + temp + ")", MyLogType.Error);
			}
			finally
			{
				this.UseWaitCursor = false;
			}
		}
		/// <summary>
		/// 選択されたインポートファイルの文字コードを返す
		/// </summary>
		/// <returns></returns>
		private System.Text.Encoding GetEncoding()
		{
			// Index 0 ("デフォルト") and -1 (nothing chosen) both fall to default and return ASCII.
			System.Text.Encoding result = null;
			switch (this.cbxImportEncoding.SelectedIndex)
			{
				case 1:
					result = System.Text.Encoding.GetEncoding("Shift_JIS");
					break;
				case 2:
					result = System.Text.Encoding.UTF8;
					break;
				case 3:
					result = System.Text.Encoding.GetEncoding("EUC-JP");
					break;
				case 4:
					result = System.Text.Encoding.ASCII;
					break;
				default:
					result = System.Text.Encoding.ASCII;
					break;
			}
			return result;
		}
		/// <summary>
		/// XMLファイルのインポートを実行
		/// </summary>
		private void ImportXmlFile()
		{
			string temp = "INSERT INTO ";
			try
			{
				this.UseWaitCursor = true;
				DataSet ds = new DataSet();
				using (System.IO.StreamReader sr =
					new System.IO.StreamReader(txtImportFile.Text, GetEncoding()))
				{
					// With DTDs prohibited, a document containing a DTD throws XmlException; the
					// null resolver stops any external resources being fetched.
					XmlReaderSettings settings = new XmlReaderSettings();
					settings.DtdProcessing = DtdProcessing.Prohibit;
					settings.XmlResolver = null;
					using (XmlReader xr = XmlReader.Create(sr, settings))
					{
						// ReadXml infers the tables from the document; only Tables[0] is imported
						// below.
						ds.ReadXml(xr);
					}
					// XMLを読めたら、インポート実施前にテーブル削除が指示されていたら指定テーブルを削除する
					if (this.rbnOverwrite.Checked)
					{
						DbUtils.TruncateTable(this.cbxImportDb.Text, this.cbxImportTable.Text);
					}
					// The value count per row is the XML table's column count, not the target
					// table's.
					for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
					{
						// Xmlの場合は、XmlDataSetタグの後、最初にRowタグの列名のところから開始し
						// 各要素はRowタグの属性から値を引っ張る
						DataRow dr = ds.Tables[0].Rows[i];
						string[] s = new string[ds.Tables[0].Columns.Count];
						for (int j = 0; j < ds.Tables[0].Columns.Count; j++)
						{
							// A missing element reads as DBNull, whose ToString gives an empty
							// string.
							s[j] = dr[j].ToString();	// 要素がなければ空 (DBNull)
						}
						// 文字列にして、SQLを作る
						temp = temp + this.cbxImportTable.Text + " VALUES(";
						temp += DbUtils.GetInsertString(this.cbxImportDb.Text,
							this.cbxImportTable.Text, s);
						temp += ")";
						// 登録実行
						DbUtils.Execute(this.cbxImportDb.Text, temp);
						// 次回用に初期化する
						temp = "INSERT INTO ";
					}
				}
				MessageBox.Show("インポートが完了しました。", "結果",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				string s = "致命的エラーが発生したため、XMLファイルのインポートに失敗しました。";
				MessageBox.Show(s, "結果", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Logging.AddLog("XMLファイルのインポート " + ex.Message + "(" + temp + ")", MyLogType.Error);
			}
			finally
			{
				this.UseWaitCursor = false;
			}
		}
		/// <summary>
		/// Excelファイルのインポートを実行
		/// </summary>
		private void ImportExcelFile()
		{
			// Checked before any connection opens, because the range name is the FROM target of
			// the SELECT.
			if (this.txtExcelRange.Text.Length == 0)
			{
				MessageBox.Show("ワークシート内のインポートする領域の名前を指定してください。\nExcelで「挿入/名前/定義」メニューにより指定できます。",
					"エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			string temp = "INSERT INTO ";
			// 接続文字列を作成
			string conString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
				"Data Source=" + this.txtImportFile.Text + ";" +
				"Extended Properties=Excel 8.0";
			// Declared outside try so finally can close the connection even when Open or Fill
			// fails.
			System.Data.OleDb.OleDbConnection myConnection = null;
			try
			{
				this.UseWaitCursor = true;
				// OLE DB を利用してExcelファイルに接続
				myConnection = new System.Data.OleDb.OleDbConnection(conString);
				myConnection.Open();
				// Excel内指定範囲に接続
				System.Data.OleDb.OleDbDataAdapter myAdapter =
					new System.Data.OleDb.OleDbDataAdapter("SELECT * FROM "
					+ this.txtExcelRange.Text, myConnection);
				// 該当領域をデータセットに読み込む
				System.Data.DataSet myDataSet = new System.Data.DataSet();
				// Fill reads the named range through the Jet provider, which by default treats the
				// range's first row as column headers.
				myAdapter.Fill(myDataSet);
				// 領域を読めたら、インポート実施前にテーブル削除が指示されていたら指定テーブルを削除する
				if (this.rbnOverwrite.Checked)
				{
					DbUtils.TruncateTable(this.cbxImportDb.Text, this.cbxImportTable.Text);
				}
				// 縦1行ずつ取り出しながら書式を修正を行い、INSERT文を作成して更新
				System.Data.DataRowCollection rows = myDataSet.Tables[0].Rows;
				// カラムの型を調べなければならない
				MyColumnDesc[] descs = DbUtils.GetColumnInfo(
					this.cbxImportDb.Text, this.cbxImportTable.Text);
				// The number of cells taken from each row comes from the target table's column
				// count. For a 3-column table, row[0] to row[2] are read, and a narrower range
				// makes the DataRow indexer throw.
				foreach (System.Data.DataRow row in rows)
				{
					object[] datas = new object[descs.Length];
					for (int i = 0; i < descs.Length; i++)
					{
						datas[i] = row[i];
					}
					temp = temp + this.cbxImportTable.Text + " VALUES(";
					// The object overload is used so that Excel cell values keep their types when
					// the value list is built.
					temp += DbUtils.GetInsertString(datas);
					temp += ")";
					// 登録実行
					DbUtils.Execute(this.cbxImportDb.Text, temp);
					// 次回用に初期化する
					temp = "INSERT INTO ";
				}
				MessageBox.Show("インポートが完了しました。", "結果", MessageBoxButtons.OK,
					MessageBoxIcon.Information);
				Logging.AddLog("インポート  " + temp, MyLogType.Info);
			}
			catch (Exception ex)
			{
				string s = "致命的エラーが発生したため、Excelファイルのインポートに失敗しました。";
				MessageBox.Show(s, "結果", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Logging.AddLog("Excelファイルのインポート " + ex.Message + "(" + temp + ")", MyLogType.Error);
			}
			finally
			{
				this.UseWaitCursor = false;
				if (myConnection != null)
				{
					// The connection is closed whether or not the import succeeded.
					myConnection.Close();
				}
			}
		}
		/// <summary>
		/// LOAD DATA IN FILE 文をCreateする
		/// </summary>
		/// <returns></returns>
		protected string CreateLoadDataInfile()
		{
			// Example: file C:\data\a.csv, database shop, table items and terminator text \r\n
			// give LOAD DATA INFILE 'C:/data/a.csv' INTO TABLE shop.items LINES TERMINATED BY
			// '\r\n'.
			StringBuilder builder = new StringBuilder("LOAD DATA INFILE '");
			// Backslashes become forward slashes and single quotes are doubled, so it's.csv is
			// written as 'it''s.csv' inside the literal.
			builder.Append(this.txtImportFile.Text.Replace('\\', '/').Replace("'", "''"));
			builder.Append("' INTO TABLE ");
			builder.Append(this.cbxImportDb.Text + ".");
			builder.Append(this.cbxImportTable.Text);
			// An empty terminator box leaves out the LINES clause entirely. Text such as \r\n is
			// passed as typed, as backslash sequences inside the SQL literal.
			if (this.txtLineTermination.Text.Length > 0)
			{
				builder.Append(" LINES TERMINATED BY '");
				builder.Append(this.txtLineTermination.Text.Replace("'", "''") + "'");
			}
			return builder.ToString();
		}

		/// <summary>
		/// エクスポートタイプ
		/// </summary>
		public bool ExportType
		{
			get
			{
				// True means the current grid contents are exported; false means the SQL command
				// is used.
				return rbnExport1.Checked;
			}
			set
			{
				// Assigning false changes nothing, so the mode the constructor chose stays in
				// place.
				if (value == true)
				{
					rbnExport1.Select();
					rbnExport1.Checked = true;
				}
			}
		}
		/// <summary>
		/// エクスポートタイプ変更動作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rbnExport2_CheckedChanged(object sender, EventArgs e)
		{
			label3.Enabled = rbnExport2.Checked;
			txtSQLExport.Enabled = rbnExport2.Checked;
			btnOpenBuilder.Enabled = rbnExport2.Checked;
			// The file type combo applies only to grid export. Both radios share a group, so this
			// handler runs when rbnExport2 is checked and when it is unchecked.
			cbxExportFileType.Enabled = rbnExport1.Checked;
		}
		/// <summary>
		/// エクスポート動作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnExport_Click(object sender, EventArgs e)
		{
			if (txtExportFile.Text.Length == 0)
			{
				MessageBox.Show("エクスポートファイルが指定されていません。", "エラー");
				return;
			}
			if (rbnExport2.Checked)
			{
				// The SQL path writes nothing itself; the statement in txtSQLExport produces the
				// file.
				ExportSqlCommand();
			}
			else
			{
				ExportDataGrid();
			}
		}
		/// <summary>
		/// SQLコマンドによるエクスポート
		/// </summary>
		private void ExportSqlCommand()
		{
			if (txtSQLExport.Text.Length == 0)
			{
				MessageBox.Show("SQLコマンドがが指定されていません。", "エラー");
				return;
			}
			try
			{
				this.UseWaitCursor = true;
				// The statement runs exactly as typed, with no database name passed.
				DbUtils.Execute(null, txtSQLExport.Text);
				// 履歴に追加する
				CommonObject.SqlHistory.Add(txtSQLExport.Text);
				// 正常終了していればファイルを開く
				if (MessageBox.Show("エクスポートが完了しました。ここでエクスポートされたファイルを開いて確認しますか?", "結果",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// After the user answers Yes, process1 is started with the export path as its
					// file name.
					process1.StartInfo.FileName = txtExportFile.Text;
					process1.Start();
				}
			}
			catch (Exception ex)
			{
				// This message tells the user that an existing file cannot be overwritten.
				string str = "致命的エラーが発生したため、エクスポートに失敗しました。(既存ファイルの上書きはできません)";
				MessageBox.Show(str, "エラー");
				str += ex.Message;
				str += "(";
				str += txtSQLExport.Text;
				str += ")";
				Logging.AddLog(str, MyLogType.Error);
			}
			finally
			{
				this.UseWaitCursor = false;
			}
		}
		/// <summary>
		/// データグリッドによるエクスポート
		/// </summary>
		private void ExportDataGrid()
		{
			// The check fails when the main window's grid is hidden, meaning no data is on
			// display.
			if (dataGrid1.Visible == false)
			{
				MessageBox.Show("メインウィンドウがデータ表示中ではありません。どのデータをエクスポートするかわかりません。", "エラー");
				return;
			}
			if (dataGrid1.Rows.Count == 0)
			{
				MessageBox.Show("メインウィンドウでデータ行がありません。", "エラー");
				return;
			}
			// The cases follow the cbxExportFileType items: 0 is tab-separated, 1 comma-separated,
			// 2 XML and 3 Excel. With no choice (-1), nothing happens.
			switch (this.cbxExportFileType.SelectedIndex)
			{
				case 0:     // csvファイルに保存
					SaveAsCsv("\t");
					break;
				case 1:
					SaveAsCsv(",");
					break;
				case 2:     // XMLファイルに保存
					SaveAsXml();
					break;
				case 3:     // EXCELファイルに保存
					SaveAsExcel();
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// CSVファイルの出力
		/// </summary>
		public void SaveAsCsv(string delim)
		{
			try
			{
				this.UseWaitCursor = true;
				// false means an existing file is replaced; the text is written as Shift_JIS.
				using (System.IO.StreamWriter sw =
					new System.IO.StreamWriter(txtExportFile.Text, false, System.Text.Encoding.GetEncoding("Shift_JIS")))
				{
					for (int i = 0; i < dataGrid1.Rows.Count; i++)
					{
						// Skips the grid's new-row placeholder so it is not written as data.
						if (dataGrid1.Rows[i].IsNewRow) continue;
						StringBuilder builder = new StringBuilder();
						for (int j = 0; j < this.dataGrid1.Columns.Count; j++)
						{
							// Delimiters go only between cells; for example, cells 1 and a with a
							// tab give "1\ta". No header line is written.
							builder.Append(this.dataGrid1.Rows[i].Cells[j].Value.ToString());
							if (j < this.dataGrid1.Columns.Count - 1)
							{
								builder.Append(delim);
							}
						}
						sw.WriteLine(builder.ToString());
					}
					sw.Close();
					MessageBox.Show("エクスポートが正常終了しました。", "結果");
				}
			}
			catch (Exception e)
			{
				MessageBox.Show("データ書き込み中にエラーを検出しました。" + e.Message, "エラー");
			}
			finally
			{
				this.UseWaitCursor = false;
			}
		}
		/// <summary>
		/// XMLファイルの出力
		/// </summary>
		public void SaveAsXml()
		{
			try
			{
				this.UseWaitCursor = true;
				using (System.IO.StreamWriter sw =
					new System.IO.StreamWriter(txtExportFile.Text, false, System.Text.Encoding.GetEncoding("Shift_JIS")))
				{
					// Builds a document with root <data>, one <row> per grid row, and one child
					// per cell named after the column's Name.
					System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(sw);
					writer.WriteStartDocument();
					writer.WriteStartElement("data");
					for (int i = 0; i < dataGrid1.Rows.Count; i++)
					{
						if (dataGrid1.Rows[i].IsNewRow) continue;
						writer.WriteStartElement("row");
						for (int j = 0; j < dataGrid1.Columns.Count; j++)
						{
							writer.WriteStartElement(this.dataGrid1.Columns[j].Name);
							writer.WriteValue(this.dataGrid1.Rows[i].Cells[j].Value.ToString());
							writer.WriteEndElement();
						}
						writer.WriteEndElement();
						// Writes a newline after each row so each row ends up on its own line.
						writer.WriteString("\n");
					}
					writer.WriteEndElement();
					writer.WriteEndDocument();
					// The XmlWriter is closed before the stream so its buffered output reaches the
					// file first.
					writer.Close();
					sw.Close();
					MessageBox.Show("エクスポートが正常終了しました。", "結果");
				}
			}
			catch (Exception e)
			{
				MessageBox.Show("データ書き込み中にエラーを検出しました。" + e.Message, "エラー");
			}
			finally
			{
				this.UseWaitCursor = false;
			}
		}
		/// <summary>
		/// Excelファイルの出力
		/// </summary>
		public void SaveAsExcel()
		{
			Excel.Application excel = null;
			Excel.Workbook wkBook = null;
			Excel.Worksheet wkSheet = null;
			try
			{
				this.UseWaitCursor = true;
				// Starts Excel through COM interop; Quit in finally ends it on failure too.
				excel = new Excel.ApplicationClass();
				wkBook = excel.Workbooks.Add(Type.Missing);
				// Worksheets and Cells are 1-based, so grid cell (0,0) goes to A1.
				wkSheet = (Excel.Worksheet)wkBook.Worksheets[1];
				for (int i = 0; i < this.dataGrid1.Rows.Count; i++)
				{
					for (int j = 0; j < this.dataGrid1.Columns.Count; j++)
					{
						wkSheet.Cells[i + 1, j + 1] = this.dataGrid1.Rows[i].Cells[j].Value;
					}
				}
				// Every optional argument is Type.Missing, so Excel's defaults decide the saved
				// format.
				wkSheet.SaveAs(this.txtExportFile.Text,
					Type.Missing, Type.Missing, Type.Missing,
					Type.Missing, Type.Missing, Type.Missing,
					Type.Missing, Type.Missing, Type.Missing);
				MessageBox.Show("Excelワークシートにデータを保存しました。", "結果");
			}
			catch (Exception e)
			{
				MessageBox.Show("Excelワークシートへのデータ保存に失敗しました。" + e.Message, "エラー");
			}
			finally
			{
				this.UseWaitCursor = false;
				if (excel != null)
				{
					excel.Quit();
					excel = null;
				}
				// COMオブジェクトを解放して、Excelのプロセスを終わらせる
				wkSheet = null;
				wkBook = null;
				// The collection and the wait for finalizers run after the references are cleared,
				// so the COM wrappers are released and the Excel process can end.
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}
		}
		/// <summary>
		/// SQLコマンドのビルダダイアログを表示する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOpenBuilder_Click(object sender, EventArgs e)
		{
			if (txtExportFile.Text.Length == 0)
			{
				MessageBox.Show("エクスポートファイルが指定されていません。", "エラー");
				return;
			}
			ExportBuilderDlg dlg = new ExportBuilderDlg();
			// The database chosen on the import tab is also passed to the export builder.
			dlg.DbName = this.cbxImportDb.Text;
			dlg.OutFile = txtExportFile.Text;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// Only OK copies the builder's statement into the SQL box, which ExportSqlCommand
				// then runs.
				txtSQLExport.Text = dlg.SqlCommand;
			}
		}
	}
}
