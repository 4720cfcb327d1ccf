/*
 * Collects mysqldump options from check boxes and turns them into a command-line string. The
 * caller sets FileName before showing the dialog so the --tab folder box shows that file's folder,
 * then reads OptionString after OK. OK and Cancel close the dialog through their DialogResult
 * settings, with no validation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MyWinGUI {
	/// <summary>
	/// mysqldump のオプション指定ダイアログ
	/// </summary>
	public class MySqlDumpOptionDlg : System.Windows.Forms.Form
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MySqlDumpOptionDlg()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkRoutines = new System.Windows.Forms.CheckBox();
            this.chkCompleteInsert = new System.Windows.Forms.CheckBox();
            this.chkNoData = new System.Windows.Forms.CheckBox();
            this.chkNoCreateInfo = new System.Windows.Forms.CheckBox();
            this.chkAddDropTable = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtTabFolder = new System.Windows.Forms.TextBox();
            this.chkTab = new System.Windows.Forms.CheckBox();
            this.chkSingleTransaction = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkRoutines);
            this.groupBox1.Controls.Add(this.chkCompleteInsert);
            this.groupBox1.Controls.Add(this.chkNoData);
            this.groupBox1.Controls.Add(this.chkNoCreateInfo);
            this.groupBox1.Controls.Add(this.chkAddDropTable);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(410, 136);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "出力する内容";
            // 
            // chkRoutines
            // 
            this.chkRoutines.AutoSize = true;
            this.chkRoutines.Location = new System.Drawing.Point(16, 108);
            this.chkRoutines.Name = "chkRoutines";
            this.chkRoutines.Size = new System.Drawing.Size(311, 16);
            this.chkRoutines.TabIndex = 4;
            this.chkRoutines.Text = "ストアドプロシージャと関数も出力する (--routines)";
            this.chkRoutines.UseVisualStyleBackColor = true;
            // 
            // chkCompleteInsert
            // 
            this.chkCompleteInsert.AutoSize = true;
            this.chkCompleteInsert.Location = new System.Drawing.Point(16, 86);
            this.chkCompleteInsert.Name = "chkCompleteInsert";
            this.chkCompleteInsert.Size = new System.Drawing.Size(299, 16);
            this.chkCompleteInsert.TabIndex = 3;
            this.chkCompleteInsert.Text = "列名を含むINSERT文にする (--complete-insert)";
            this.chkCompleteInsert.UseVisualStyleBackColor = true;
            // 
            // chkNoData
            // 
            this.chkNoData.AutoSize = true;
            this.chkNoData.Location = new System.Drawing.Point(16, 64);
            this.chkNoData.Name = "chkNoData";
            this.chkNoData.Size = new System.Drawing.Size(263, 16);
            this.chkNoData.TabIndex = 2;
            this.chkNoData.Text = "データ(INSERT文)を出力しない (--no-data)";
            this.chkNoData.UseVisualStyleBackColor = true;
            // 
            // chkNoCreateInfo
            // 
            this.chkNoCreateInfo.AutoSize = true;
            this.chkNoCreateInfo.Location = new System.Drawing.Point(16, 42);
            this.chkNoCreateInfo.Name = "chkNoCreateInfo";
            this.chkNoCreateInfo.Size = new System.Drawing.Size(305, 16);
            this.chkNoCreateInfo.TabIndex = 1;
            this.chkNoCreateInfo.Text = "CREATE TABLE文を出力しない (--no-create-info)";
            this.chkNoCreateInfo.UseVisualStyleBackColor = true;
            // 
            // chkAddDropTable
            // 
            this.chkAddDropTable.AutoSize = true;
            this.chkAddDropTable.Checked = true;
            this.chkAddDropTable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAddDropTable.Location = new System.Drawing.Point(16, 20);
            this.chkAddDropTable.Name = "chkAddDropTable";
            this.chkAddDropTable.Size = new System.Drawing.Size(305, 16);
            this.chkAddDropTable.TabIndex = 0;
            this.chkAddDropTable.Text = "CREATE TABLEの前にDROP TABLE文を出力する (--add-drop-table)";
            this.chkAddDropTable.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtTabFolder);
            this.groupBox2.Controls.Add(this.chkTab);
            this.groupBox2.Controls.Add(this.chkSingleTransaction);
            this.groupBox2.Location = new System.Drawing.Point(12, 154);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(410, 96);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "ダンプの方法";
            // 
            // txtTabFolder
            // 
            this.txtTabFolder.Location = new System.Drawing.Point(34, 64);
            this.txtTabFolder.Name = "txtTabFolder";
            this.txtTabFolder.ReadOnly = true;
            this.txtTabFolder.Size = new System.Drawing.Size(360, 19);
            this.txtTabFolder.TabIndex = 2;
            // 
            // chkTab
            // 
            this.chkTab.AutoSize = true;
            this.chkTab.Location = new System.Drawing.Point(16, 42);
            this.chkTab.Name = "chkTab";
            this.chkTab.Size = new System.Drawing.Size(365, 16);
            this.chkTab.TabIndex = 1;
            this.chkTab.Text = "テーブルごとに定義(.sql)とデータ(.txt)を保存先のフォルダに出力する (--tab)";
            this.chkTab.UseVisualStyleBackColor = true;
            // 
            // chkSingleTransaction
            // 
            this.chkSingleTransaction.AutoSize = true;
            this.chkSingleTransaction.Location = new System.Drawing.Point(16, 20);
            this.chkSingleTransaction.Name = "chkSingleTransaction";
            this.chkSingleTransaction.Size = new System.Drawing.Size(329, 16);
            this.chkSingleTransaction.TabIndex = 0;
            this.chkSingleTransaction.Text = "1つのトランザクションでダンプする (--single-transaction)";
            this.chkSingleTransaction.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(256, 260);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(342, 260);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // MySqlDumpOptionDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(434, 294);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MySqlDumpOptionDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ダンプのオプション";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkAddDropTable;
		private System.Windows.Forms.CheckBox chkNoCreateInfo;
		private System.Windows.Forms.CheckBox chkNoData;
		private System.Windows.Forms.CheckBox chkCompleteInsert;
		private System.Windows.Forms.CheckBox chkRoutines;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox chkSingleTransaction;
		private System.Windows.Forms.CheckBox chkTab;
		private System.Windows.Forms.TextBox txtTabFolder;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		#region プロパティ
		/// <summary>
		/// 保存先ファイル名 (--tab の出力先はこのファイルのフォルダ)
		/// </summary>
		public string FileName
		{
			set{
				// GetFullPath resolves a relative name against the current directory first, so the
				// folder shown is absolute. For C:\dump.sql the box shows C:\.
				txtTabFolder.Text = Path.GetDirectoryName(Path.GetFullPath(value));
			}
		}

		/// <summary>
		/// mysqldump のコマンドラインに渡すオプション文字列 (各オプションの後に空白)
		/// </summary>
		public string OptionString
		{
			get{
				// The drop-table option is always written, as --skip-add-drop-table when
				// unchecked. Every other option appears only when its box is checked.
				StringBuilder sb = new StringBuilder();
				if (chkAddDropTable.Checked) {
					sb.Append("--add-drop-table ");
				}
				else {
					sb.Append("--skip-add-drop-table ");
				}
				if (chkNoCreateInfo.Checked) {
					sb.Append("--no-create-info ");
				}
				if (chkNoData.Checked) {
					sb.Append("--no-data ");
				}
				if (chkCompleteInsert.Checked) {
					sb.Append("--complete-insert ");
				}
				if (chkRoutines.Checked) {
					sb.Append("--routines ");
				}
				if (chkSingleTransaction.Checked) {
					sb.Append("--single-transaction ");
				}
				if (chkTab.Checked) {
					//テーブルごとのファイルは保存先ファイルのフォルダへ (ドライブのルート C:\ では、末尾の \ が閉じる " を消さないよう重ねる)
					sb.Append("--tab \"" + txtTabFolder.Text + (txtTabFolder.Text.EndsWith("\\") ? "\\" : "") + "\" ");
				}
				return sb.ToString();
			}
		}
		#endregion
	}
}
