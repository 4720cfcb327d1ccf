/*
 * Collects a table, an index name, a UNIQUE flag and a set of checked columns, and turns them into
 * a CREATE INDEX statement. The caller passes the table names to the constructor. DbName should be
 * set before the dialog loads or TableName is assigned, because every table selection reads that
 * database's columns through DbUtils.GetColumnInfo. After ShowDialog returns OK, SqlCommand holds
 * the statement built by the OK handler.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace MyWinGUI
{
	/// <summary>
	/// インデックスの新規作成ダイアログ
	/// </summary>
	public class NewIndexDlg : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbxTable;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtIndexName;
		private System.Windows.Forms.CheckBox chkUnique;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListView lvwColumns;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private string dbName = "";
		private string result = "";	// 生成したSQL文を格納する

		public NewIndexDlg(string[] tables)
		{
			InitializeComponent();
			// This only fills the list and selects no table, so no columns are loaded until Load
			// or the TableName setter picks one.
			cbxTable.Items.AddRange(tables);
		}

		private void NewIndexDlg_Load(object sender, EventArgs e)
		{
			// Picks the first table only when TableName chose none. That raises
			// SelectedIndexChanged, which fills the column list.
			if (cbxTable.SelectedIndex < 0 && cbxTable.Items.Count > 0)
			{
				cbxTable.SelectedIndex = 0;
			}
		}

		private void cbxTable_SelectedIndexChanged(object sender, EventArgs e)
		{
			// 選択したテーブルの列を表示する
			lvwColumns.Items.Clear();
			// The list is rebuilt from scratch on each selection, so checks made for the previous
			// table are lost.
			foreach (MyColumnDesc column in DbUtils.GetColumnInfo(dbName, cbxTable.Text))
			{
				ListViewItem item = new ListViewItem(column.FieldName);
				item.SubItems.Add(column.TypeDef);
				lvwColumns.Items.Add(item);
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (txtIndexName.Text.Length == 0)
			{
				MessageBox.Show("インデックス名が指定されていません。", "エラー");
				return;
			}
			if (lvwColumns.CheckedItems.Count == 0)
			{
				MessageBox.Show("インデックスを作成する列が選択されていません。", "エラー");
				return;
			}

			// SQL文を生成する
			StringBuilder sb = new StringBuilder("CREATE ");
			if (chkUnique.Checked)
			{
				sb.Append("UNIQUE ");
			}
			// Example: with UNIQUE checked, index idx_a, table t, and a and b checked, the result
			// is CREATE UNIQUE INDEX `idx_a` ON `t` (`a`, `b`).
			sb.Append("INDEX `" + txtIndexName.Text + "` ON `" + cbxTable.Text + "` (");
			for (int i = 0; i < lvwColumns.CheckedItems.Count; i++)
			{
				sb.Append("`" + lvwColumns.CheckedItems[i].Text + "`");
				// The separator goes only between entries, so the last column gets no trailing
				// comma.
				if (i < lvwColumns.CheckedItems.Count - 1)
				{
					sb.Append(", ");
				}
			}
			sb.Append(")");
			result = sb.ToString();

			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// テーブルのあるデータベース
		/// </summary>
		public string DbName
		{
			get { return dbName; }
			set { dbName = value; }
		}

		/// <summary>
		/// インデックスを作成するテーブル
		/// </summary>
		public string TableName
		{
			get { return cbxTable.Text; }
			// A name not in the list makes IndexOf return -1, which clears the selection, and Load
			// then falls back to the first table.
			set { cbxTable.SelectedIndex = cbxTable.Items.IndexOf(value); }
		}

		/// <summary>
		/// 作成するインデックスの名前
		/// </summary>
		public string IndexName
		{
			get { return txtIndexName.Text; }
		}

		/// <summary>
		/// CREATE INDEX 文
		/// </summary>
		public string SqlCommand
		{
			// Stays unchanged unless the OK handler passes both checks, so after Cancel it does
			// not hold a new statement.
			get { return result; }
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
			this.label1 = new System.Windows.Forms.Label();
			this.cbxTable = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtIndexName = new System.Windows.Forms.TextBox();
			this.chkUnique = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lvwColumns = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(47, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "テーブル";
			// 
			// cbxTable
			// 
			this.cbxTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxTable.FormattingEnabled = true;
			this.cbxTable.Location = new System.Drawing.Point(110, 15);
			this.cbxTable.Name = "cbxTable";
			this.cbxTable.Size = new System.Drawing.Size(200, 20);
			this.cbxTable.TabIndex = 1;
			this.cbxTable.SelectedIndexChanged += new System.EventHandler(this.cbxTable_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(14, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(83, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "インデックス名";
			// 
			// txtIndexName
			// 
			this.txtIndexName.Location = new System.Drawing.Point(110, 45);
			this.txtIndexName.Name = "txtIndexName";
			this.txtIndexName.Size = new System.Drawing.Size(200, 19);
			this.txtIndexName.TabIndex = 3;
			// 
			// chkUnique
			// 
			this.chkUnique.AutoSize = true;
			this.chkUnique.Location = new System.Drawing.Point(16, 76);
			this.chkUnique.Name = "chkUnique";
			this.chkUnique.Size = new System.Drawing.Size(167, 16);
			this.chkUnique.TabIndex = 4;
			this.chkUnique.Text = "重複を許可しない (UNIQUE)";
			this.chkUnique.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lvwColumns);
			this.groupBox1.Location = new System.Drawing.Point(10, 102);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(380, 180);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "インデックスを作成する列";
			// 
			// lvwColumns
			// 
			this.lvwColumns.CheckBoxes = true;
			this.lvwColumns.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.lvwColumns.FullRowSelect = true;
			this.lvwColumns.Location = new System.Drawing.Point(13, 19);
			this.lvwColumns.Name = "lvwColumns";
			this.lvwColumns.Size = new System.Drawing.Size(354, 148);
			this.lvwColumns.TabIndex = 0;
			this.lvwColumns.UseCompatibleStateImageBehavior = false;
			this.lvwColumns.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "列名";
			this.columnHeader1.Width = 180;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "型";
			this.columnHeader2.Width = 140;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(224, 290);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(310, 290);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// NewIndexDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(400, 326);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.chkUnique);
			this.Controls.Add(this.txtIndexName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbxTable);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewIndexDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "インデックスの新規作成";
			this.Load += new System.EventHandler(this.NewIndexDlg_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
