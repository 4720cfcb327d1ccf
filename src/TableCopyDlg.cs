/*
 * Dialog that collects a source table, a destination table and two copy options, and returns them
 * through properties after checking them. The caller may preset both database names and the source
 * table before showing it. Load then fills both database lists from the server and keeps the
 * preset text. The browse button opens a table picker for the chosen source database. OK rejects
 * empty fields, and a copy onto the same table, before closing with OK.
 */
using System;
using System.Windows.Forms;

namespace MyWinGUI
{
	/// <summary>
	/// テーブルのコピーダイアログ
	/// </summary>
	public class TableCopyDlg : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbxSourceDb;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtSourceTable;
		private System.Windows.Forms.Button btnSelectTable;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbxDestDb;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtDestTable;
		private System.Windows.Forms.CheckBox chkCreateIfNotExist;
		private System.Windows.Forms.CheckBox chkOverwrite;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public TableCopyDlg()
		{
			InitializeComponent();
		}

		private void TableCopyDlg_Load(object sender, EventArgs e)
		{
			// サーバー上のデータベースの一覧 (呼び出し元が指定した名前はそのまま残す)
			string sourceDb = cbxSourceDb.Text;
			string destDb = cbxDestDb.Text;
			MyDbCollection dbs = new MyDbCollection();
			dbs.EnumDatabases(CommonObject.CurrentConnection);
			foreach (DatabaseObject db in dbs)
			{
				cbxSourceDb.Items.Add(db.Name);
				cbxDestDb.Items.Add(db.Name);
			}
			// The texts saved before filling the lists are restored here. A preset name therefore
			// stays in place even if the server list does not contain it, since the boxes accept
			// free text.
			cbxSourceDb.Text = sourceDb;
			cbxDestDb.Text = destDb;
		}

		private void btnSelectTable_Click(object sender, EventArgs e)
		{
			if (cbxSourceDb.Text.Length == 0)
			{
				MessageBox.Show("コピー元のデータベースが指定されていません。", "エラー");
				return;
			}
			ObjectSelectDlg dlg = new ObjectSelectDlg(cbxSourceDb.Text, MyObjectType.Table);
			// If the picker returns an empty name, nothing changes and any earlier table name is
			// kept.
			if (dlg.ShowDialog() == DialogResult.OK && dlg.SelectedObjectName.Length > 0)
			{
				txtSourceTable.Text = dlg.SelectedObjectName;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (cbxSourceDb.Text.Length == 0 || txtSourceTable.Text.Length == 0)
			{
				MessageBox.Show("コピー元のテーブルが指定されていません。", "エラー");
				return;
			}
			if (cbxDestDb.Text.Length == 0 || txtDestTable.Text.Length == 0)
			{
				MessageBox.Show("コピー先のテーブルが指定されていません。", "エラー");
				return;
			}
			// The names are compared exactly as typed. Names that differ only in letter case pass
			// this check.
			if (cbxSourceDb.Text == cbxDestDb.Text && txtSourceTable.Text == txtDestTable.Text)
			{
				MessageBox.Show("コピー元とコピー先が同じテーブルです。", "エラー");
				return;
			}
			// Cancel closes through CancelButton with DialogResult.Cancel and never runs these
			// checks.
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// コピー元のデータベース
		/// </summary>
		public string SourceDb
		{
			get { return cbxSourceDb.Text; }
			set { cbxSourceDb.Text = value; }
		}

		/// <summary>
		/// コピー先のデータベース
		/// </summary>
		public string DestDb
		{
			get { return cbxDestDb.Text; }
			set { cbxDestDb.Text = value; }
		}

		/// <summary>
		/// コピー元のテーブル
		/// </summary>
		public string SourceTable
		{
			get { return txtSourceTable.Text; }
			set { txtSourceTable.Text = value; }
		}

		/// <summary>
		/// コピー先のテーブル
		/// </summary>
		public string DestTable
		{
			// There is no setter, so the destination table name can only come from what is typed
			// into the text box.
			get { return txtDestTable.Text; }
		}

		/// <summary>
		/// コピー先のデータを削除してからコピーする
		/// </summary>
		public bool Overwrite
		{
			get { return chkOverwrite.Checked; }
		}

		/// <summary>
		/// コピー先のテーブルがなければ作成する
		/// </summary>
		public bool CreateIfNotExist
		{
			// This option is checked by default in the form setup, while Overwrite starts
			// unchecked.
			get { return chkCreateIfNotExist.Checked; }
		}
		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbxSourceDb = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtSourceTable = new System.Windows.Forms.TextBox();
			this.btnSelectTable = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cbxDestDb = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtDestTable = new System.Windows.Forms.TextBox();
			this.chkCreateIfNotExist = new System.Windows.Forms.CheckBox();
			this.chkOverwrite = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnSelectTable);
			this.groupBox1.Controls.Add(this.txtSourceTable);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.cbxSourceDb);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(10, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(400, 80);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "コピー元";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "データベース";
			// 
			// cbxSourceDb
			// 
			this.cbxSourceDb.FormattingEnabled = true;
			this.cbxSourceDb.Location = new System.Drawing.Point(100, 19);
			this.cbxSourceDb.Name = "cbxSourceDb";
			this.cbxSourceDb.Size = new System.Drawing.Size(200, 20);
			this.cbxSourceDb.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(14, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(47, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "テーブル";
			// 
			// txtSourceTable
			// 
			this.txtSourceTable.Location = new System.Drawing.Point(100, 47);
			this.txtSourceTable.Name = "txtSourceTable";
			this.txtSourceTable.Size = new System.Drawing.Size(200, 19);
			this.txtSourceTable.TabIndex = 3;
			// 
			// btnSelectTable
			// 
			this.btnSelectTable.Location = new System.Drawing.Point(308, 45);
			this.btnSelectTable.Name = "btnSelectTable";
			this.btnSelectTable.Size = new System.Drawing.Size(80, 24);
			this.btnSelectTable.TabIndex = 4;
			this.btnSelectTable.Text = "参照 ...";
			this.btnSelectTable.UseVisualStyleBackColor = true;
			this.btnSelectTable.Click += new System.EventHandler(this.btnSelectTable_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.txtDestTable);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.cbxDestDb);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Location = new System.Drawing.Point(10, 96);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(400, 80);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "コピー先";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(14, 22);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(65, 12);
			this.label3.TabIndex = 0;
			this.label3.Text = "データベース";
			// 
			// cbxDestDb
			// 
			this.cbxDestDb.FormattingEnabled = true;
			this.cbxDestDb.Location = new System.Drawing.Point(100, 19);
			this.cbxDestDb.Name = "cbxDestDb";
			this.cbxDestDb.Size = new System.Drawing.Size(200, 20);
			this.cbxDestDb.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(14, 50);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(47, 12);
			this.label4.TabIndex = 2;
			this.label4.Text = "テーブル";
			// 
			// txtDestTable
			// 
			this.txtDestTable.Location = new System.Drawing.Point(100, 47);
			this.txtDestTable.Name = "txtDestTable";
			this.txtDestTable.Size = new System.Drawing.Size(200, 19);
			this.txtDestTable.TabIndex = 3;
			// 
			// chkCreateIfNotExist
			// 
			this.chkCreateIfNotExist.AutoSize = true;
			this.chkCreateIfNotExist.Checked = true;
			this.chkCreateIfNotExist.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkCreateIfNotExist.Location = new System.Drawing.Point(16, 186);
			this.chkCreateIfNotExist.Name = "chkCreateIfNotExist";
			this.chkCreateIfNotExist.Size = new System.Drawing.Size(233, 16);
			this.chkCreateIfNotExist.TabIndex = 2;
			this.chkCreateIfNotExist.Text = "コピー先にテーブルがなければ作成する";
			this.chkCreateIfNotExist.UseVisualStyleBackColor = true;
			// 
			// chkOverwrite
			// 
			this.chkOverwrite.AutoSize = true;
			this.chkOverwrite.Location = new System.Drawing.Point(16, 208);
			this.chkOverwrite.Name = "chkOverwrite";
			this.chkOverwrite.Size = new System.Drawing.Size(257, 16);
			this.chkOverwrite.TabIndex = 3;
			this.chkOverwrite.Text = "コピー先のデータを削除してからコピーする";
			this.chkOverwrite.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(244, 230);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(330, 230);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// TableCopyDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(420, 264);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.chkOverwrite);
			this.Controls.Add(this.chkCreateIfNotExist);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TableCopyDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "テーブルのコピー";
			this.Load += new System.EventHandler(this.TableCopyDlg_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
