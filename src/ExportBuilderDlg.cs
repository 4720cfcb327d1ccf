/*
 * Builds a SELECT ... INTO OUTFILE statement for one table of the database given through DbName.
 * Load fills the table list from CommonObject.QueryTables. Choosing a table refills the column
 * list with every column checked, and OK closes the dialog only once a table and at least one
 * column are chosen. The caller sets DbName and OutFile before showing the dialog and reads
 * SqlCommand afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace MyWinGUI
{
	/// <summary>
	/// エクスポート用SQL (SELECT ... INTO OUTFILE) のビルダダイアログ
	/// </summary>
	public partial class ExportBuilderDlg : Form
	{
		private string dbName = "";		// 対象データベース
		private string outFile = "";	// エクスポートファイル

		public ExportBuilderDlg()
		{
			InitializeComponent();
		}
		/// <summary>
		/// 対象データベース
		/// </summary>
		public string DbName
		{
			set
			{
				dbName = value;
			}
		}
		/// <summary>
		/// エクスポートファイル (サーバが書き込む)
		/// </summary>
		public string OutFile
		{
			set
			{
				outFile = value;
			}
		}
		/// <summary>
		/// 作成したSQLコマンド
		/// </summary>
		public string SqlCommand
		{
			get
			{
				List<string> columns = new List<string>();
				foreach (ListViewItem item in lvwColumns.CheckedItems)
				{
					// Each checked column name is wrapped in backquotes, giving for example
					// "SELECT `id`, `name` FROM `shop`.`items`".
					columns.Add("`" + item.Text + "`");
				}
				StringBuilder builder = new StringBuilder("SELECT ");
				builder.Append(string.Join(", ", columns.ToArray()));
				builder.Append(" FROM `" + dbName + "`.`" + cbxTable.Text + "`");
				if (txtWhere.Text.Length > 0)
				{
					// The condition is appended exactly as typed, without quoting.
					builder.Append(" WHERE " + txtWhere.Text);
				}
				builder.Append(" INTO OUTFILE '");
				// Backslashes become forward slashes and single quotes are doubled, so
				// C:\tmp\a'b.txt is written as 'C:/tmp/a''b.txt'.
				builder.Append(outFile.Replace('\\', '/').Replace("'", "''") + "'");
				return builder.ToString();
			}
		}
		/// <summary>
		/// ダイアログロード時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ExportBuilderDlg_Load(object sender, EventArgs e)
		{
			// DbName must be set before the dialog is shown, since both the title and the table
			// list use it here.
			this.Text += " (" + dbName + ")";
			cbxTable.Items.AddRange(CommonObject.QueryTables(dbName));
		}
		/// <summary>
		/// テーブルが変わったら列のリストを作り直す (すべて選択状態)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbxTable_SelectedIndexChanged(object sender, EventArgs e)
		{
			lvwColumns.Items.Clear();
			foreach (MyColumnDesc desc in DbUtils.GetColumnInfo(dbName, cbxTable.Text))
			{
				ListViewItem item = lvwColumns.Items.Add(desc.FieldName);
				item.SubItems.Add(desc.TypeDef);
				item.Checked = true;
			}
		}
		/// <summary>
		/// OK ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, EventArgs e)
		{
			if (cbxTable.SelectedIndex < 0 || lvwColumns.CheckedItems.Count == 0)
			{
				MessageBox.Show("エクスポートするテーブルと列を指定してください。", "エラー");
				return;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
