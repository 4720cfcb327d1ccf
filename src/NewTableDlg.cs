/*
 * Lets the user build a column list for a new table and produces a CREATE TABLE statement from it.
 * Each added row keeps its MyColumnDesc in the item's Tag, and SqlCommand joins the Tags' ToString
 * output, so the list view is the only store of the definition. The add handler allows a single
 * primary key. The OK handler requires a table name and at least one column before closing with
 * OK.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace MyWinGUI
{
	/// <summary>
	/// テーブルの新規作成ダイアログ
	/// </summary>
	public class NewTableDlg : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtTableName;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtColumnName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbxColumnType;
		private System.Windows.Forms.CheckBox chkNotNull;
		private System.Windows.Forms.CheckBox chkPrimaryKey;
		private System.Windows.Forms.Button btnAddColumn;
		private System.Windows.Forms.Button btnDeleteColumn;
		private System.Windows.Forms.ListView lvwColumns;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public NewTableDlg()
		{
			InitializeComponent();
		}

		private void btnAddColumn_Click(object sender, EventArgs e)
		{
			if (txtColumnName.Text.Length == 0)
			{
				MessageBox.Show("列名が指定されていません。", "エラー");
				return;
			}
			if (cbxColumnType.Text.Length == 0)
			{
				MessageBox.Show("列の型が指定されていません。", "エラー");
				return;
			}
			// Only one PRI column is allowed. Deleting that row frees the slot for another.
			if (chkPrimaryKey.Checked)
			{
				foreach (ListViewItem item in lvwColumns.Items)
				{
					if (((MyColumnDesc)item.Tag).Key == "PRI")
					{
						MessageBox.Show("主キーはすでに指定されています。", "エラー");
						return;
					}
				}
			}

			// 主キーの列はNULLを許可しない
			bool allowNull = !(chkNotNull.Checked || chkPrimaryKey.Checked);
			// Example: with NOT NULL unchecked and primary key checked, allowNull is false, so the
			// row shows NOT NULL and PRI.
			MyColumnDesc column = new MyColumnDesc(txtColumnName.Text, cbxColumnType.Text, allowNull,
				chkPrimaryKey.Checked ? "PRI" : "", DBNull.Value, "");

			ListViewItem newItem = new ListViewItem(column.FieldName);
			newItem.SubItems.Add(column.TypeDef);
			newItem.SubItems.Add(allowNull ? "NULL" : "NOT NULL");
			newItem.SubItems.Add(column.Key);
			newItem.Tag = column;
			lvwColumns.Items.Add(newItem);

			// The name and the primary-key box are reset for the next column, while the chosen
			// type and the NOT NULL choice carry over.
			txtColumnName.Text = "";
			chkPrimaryKey.Checked = false;
			txtColumnName.Focus();
		}

		private void btnDeleteColumn_Click(object sender, EventArgs e)
		{
			if (lvwColumns.SelectedItems.Count == 0)
			{
				MessageBox.Show("削除する列が選択されていません。", "エラー");
				return;
			}
			// The list allows a single selection, so index 0 is the only selected row.
			lvwColumns.Items.Remove(lvwColumns.SelectedItems[0]);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (txtTableName.Text.Length == 0)
			{
				MessageBox.Show("テーブル名が指定されていません。", "エラー");
				return;
			}
			if (lvwColumns.Items.Count == 0)
			{
				MessageBox.Show("列が定義されていません。", "エラー");
				return;
			}
			// Setting DialogResult before Close is what makes ShowDialog return OK.
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// 作成するテーブルの名前
		/// </summary>
		public string TableName
		{
			get { return txtTableName.Text; }
		}

		/// <summary>
		/// 入力した列から生成した CREATE TABLE 文
		/// </summary>
		public string SqlCommand
		{
			// Rebuilt on each read from the current rows, so it reflects whatever is listed at
			// that moment. Example: rows a and b in table t give CREATE TABLE `t` (a's text, b's
			// text), where each piece is that row's Tag.ToString().
			get
			{
				StringBuilder sb = new StringBuilder();
				sb.Append("CREATE TABLE `" + txtTableName.Text + "` (");
				for (int i = 0; i < lvwColumns.Items.Count; i++)
				{
					sb.Append(lvwColumns.Items[i].Tag.ToString());
					if (i < lvwColumns.Items.Count - 1)
					{
						sb.Append(", ");
					}
				}
				sb.Append(")");
				return sb.ToString();
			}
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
			this.txtTableName = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtColumnName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cbxColumnType = new System.Windows.Forms.ComboBox();
			this.chkNotNull = new System.Windows.Forms.CheckBox();
			this.chkPrimaryKey = new System.Windows.Forms.CheckBox();
			this.btnAddColumn = new System.Windows.Forms.Button();
			this.btnDeleteColumn = new System.Windows.Forms.Button();
			this.lvwColumns = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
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
			this.label1.Size = new System.Drawing.Size(59, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "テーブル名";
			// 
			// txtTableName
			// 
			this.txtTableName.Location = new System.Drawing.Point(94, 15);
			this.txtTableName.Name = "txtTableName";
			this.txtTableName.Size = new System.Drawing.Size(250, 19);
			this.txtTableName.TabIndex = 1;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnDeleteColumn);
			this.groupBox1.Controls.Add(this.lvwColumns);
			this.groupBox1.Controls.Add(this.btnAddColumn);
			this.groupBox1.Controls.Add(this.chkPrimaryKey);
			this.groupBox1.Controls.Add(this.chkNotNull);
			this.groupBox1.Controls.Add(this.cbxColumnType);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.txtColumnName);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(10, 45);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(460, 250);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "列の定義";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(14, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "列名";
			// 
			// txtColumnName
			// 
			this.txtColumnName.Location = new System.Drawing.Point(52, 21);
			this.txtColumnName.Name = "txtColumnName";
			this.txtColumnName.Size = new System.Drawing.Size(130, 19);
			this.txtColumnName.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(196, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(17, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "型";
			// 
			// cbxColumnType
			// 
			this.cbxColumnType.FormattingEnabled = true;
			this.cbxColumnType.Items.AddRange(new object[] {
            "INT",
            "BIGINT",
            "SMALLINT",
            "DECIMAL(10,2)",
            "DOUBLE",
            "CHAR(10)",
            "VARCHAR(50)",
            "TEXT",
            "DATE",
            "DATETIME",
            "TIMESTAMP",
            "BLOB"});
			this.cbxColumnType.Location = new System.Drawing.Point(222, 21);
			this.cbxColumnType.Name = "cbxColumnType";
			this.cbxColumnType.Size = new System.Drawing.Size(130, 20);
			this.cbxColumnType.TabIndex = 3;
			// 
			// chkNotNull
			// 
			this.chkNotNull.AutoSize = true;
			this.chkNotNull.Location = new System.Drawing.Point(16, 50);
			this.chkNotNull.Name = "chkNotNull";
			this.chkNotNull.Size = new System.Drawing.Size(113, 16);
			this.chkNotNull.TabIndex = 4;
			this.chkNotNull.Text = "NULLを許可しない";
			this.chkNotNull.UseVisualStyleBackColor = true;
			// 
			// chkPrimaryKey
			// 
			this.chkPrimaryKey.AutoSize = true;
			this.chkPrimaryKey.Location = new System.Drawing.Point(160, 50);
			this.chkPrimaryKey.Name = "chkPrimaryKey";
			this.chkPrimaryKey.Size = new System.Drawing.Size(60, 16);
			this.chkPrimaryKey.TabIndex = 5;
			this.chkPrimaryKey.Text = "主キー";
			this.chkPrimaryKey.UseVisualStyleBackColor = true;
			// 
			// btnAddColumn
			// 
			this.btnAddColumn.Location = new System.Drawing.Point(366, 19);
			this.btnAddColumn.Name = "btnAddColumn";
			this.btnAddColumn.Size = new System.Drawing.Size(80, 24);
			this.btnAddColumn.TabIndex = 6;
			this.btnAddColumn.Text = "追加(&A)";
			this.btnAddColumn.UseVisualStyleBackColor = true;
			this.btnAddColumn.Click += new System.EventHandler(this.btnAddColumn_Click);
			// 
			// lvwColumns
			// 
			this.lvwColumns.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
			this.lvwColumns.FullRowSelect = true;
			this.lvwColumns.HideSelection = false;
			this.lvwColumns.Location = new System.Drawing.Point(14, 76);
			this.lvwColumns.MultiSelect = false;
			this.lvwColumns.Name = "lvwColumns";
			this.lvwColumns.Size = new System.Drawing.Size(432, 130);
			this.lvwColumns.TabIndex = 7;
			this.lvwColumns.UseCompatibleStateImageBehavior = false;
			this.lvwColumns.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "列名";
			this.columnHeader1.Width = 140;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "型";
			this.columnHeader2.Width = 120;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "NULL";
			this.columnHeader3.Width = 80;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "キー";
			this.columnHeader4.Width = 60;
			// 
			// btnDeleteColumn
			// 
			this.btnDeleteColumn.Location = new System.Drawing.Point(366, 214);
			this.btnDeleteColumn.Name = "btnDeleteColumn";
			this.btnDeleteColumn.Size = new System.Drawing.Size(80, 24);
			this.btnDeleteColumn.TabIndex = 8;
			this.btnDeleteColumn.Text = "削除(&D)";
			this.btnDeleteColumn.UseVisualStyleBackColor = true;
			this.btnDeleteColumn.Click += new System.EventHandler(this.btnDeleteColumn_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(304, 305);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(390, 305);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// NewTableDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 340);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.txtTableName);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewTableDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "テーブルの新規作成";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
