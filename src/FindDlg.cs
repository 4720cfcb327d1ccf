/*
 * Builds a SELECT statement from a chosen database, table, checked columns and WHERE condition,
 * and shows it in an editable box. Before showing the dialog, the caller sets DbName to the
 * database the query will run in. Load fills the database list and selects that name, and the
 * change handlers then fill the tables and columns in turn. Each change rebuilds the text and
 * overwrites any manual edits. OK accepts any non-empty text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// 検索 (SELECT文の作成) ダイアログ
    /// </summary>
    public class FindDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private ComboBox cbxDatabase;
        private Label label2;
        private ComboBox cbxTable;
        private Label label3;
        private ListView lvwColumns;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Label label4;
        private TextBox txtWhere;
        private Label label5;
        private TextBox txtSql;
        private Button btnOK;
        private Button btnCancel;

        private string dbName = "";

        public FindDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ウィンドウのタイトル
        /// </summary>
        public string Caption
        {
            set { this.Text = value; }
        }

        /// <summary>
        /// 検索するデータベース名
        /// </summary>
        public string DbName
        {
            set { dbName = value; }
        }

        /// <summary>
        /// 作成したSELECT文 (末尾の ; と LIMIT はつけない)
        /// </summary>
        public string SqlCommand
        {
            // Trims spaces, then trailing semicolons, then spaces again, so "SELECT * FROM `t`; "
            // becomes "SELECT * FROM `t`".
            get { return txtSql.Text.Trim().TrimEnd(';').Trim(); }
        }

        private void FindDlg_Load(object sender, EventArgs e)
        {
            // データベースの一覧
            MyDbCollection dbs = new MyDbCollection();
            dbs.EnumDatabases(CommonObject.CurrentConnection);
            foreach (DatabaseObject db in dbs)
            {
                cbxDatabase.Items.Add(db.Name);
            }
            // If dbName is not in the list, IndexOf returns -1 and no database is selected.
            cbxDatabase.SelectedIndex = cbxDatabase.Items.IndexOf(dbName);
        }

        private void cbxDatabase_SelectedIndexChanged(object sender, EventArgs e)
        {
            // テーブルとビューの一覧
            cbxTable.Items.Clear();
            // The columns belong to the previously chosen table, so they are cleared along with
            // the table list.
            lvwColumns.Items.Clear();
            if (cbxDatabase.SelectedIndex >= 0)
            {
                cbxTable.Items.AddRange(DbUtils.QueryTables(cbxDatabase.Text));
            }
            CreateSqlCommand();
        }

        private void cbxTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 列の一覧
            lvwColumns.Items.Clear();
            foreach (MyColumnDesc col in DbUtils.GetColumnInfo(cbxDatabase.Text, cbxTable.Text))
            {
                ListViewItem item = new ListViewItem(col.FieldName);
                item.SubItems.Add(col.TypeDef);
                lvwColumns.Items.Add(item);
            }
            CreateSqlCommand();
        }

        private void lvwColumns_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            CreateSqlCommand();
        }

        private void txtWhere_TextChanged(object sender, EventArgs e)
        {
            CreateSqlCommand();
        }

        /// <summary>
        /// 選択したテーブル、列と条件からSELECT文を作る
        /// </summary>
        private void CreateSqlCommand()
        {
            // With no table selected the SQL box is emptied, unless the user types a statement
            // afterwards.
            if (cbxTable.SelectedIndex < 0)
            {
                txtSql.Text = "";
                return;
            }
            List<string> columns = new List<string>();
            foreach (ListViewItem item in lvwColumns.CheckedItems)
            {
                // Names are wrapped in backquotes, and no checked columns means SELECT *. For
                // example, checking id and name on table users gives "SELECT `id`, `name` FROM
                // `users`".
                columns.Add("`" + item.Text + "`");
            }
            StringBuilder sb = new StringBuilder("SELECT ");
            sb.Append(columns.Count > 0 ? string.Join(", ", columns.ToArray()) : "*");
            sb.Append(" FROM ");
            if (cbxDatabase.Text != dbName)
            {
                // 実行するデータベースと異なる場合はデータベース名をつける
                sb.Append("`" + cbxDatabase.Text + "`.");
            }
            sb.Append("`" + cbxTable.Text + "`");
            // The trimmed condition is appended as typed, so "id > 10" gives "... FROM `users`
            // WHERE id > 10".
            if (txtWhere.Text.Trim().Length > 0)
            {
                sb.Append(" WHERE ");
                sb.Append(txtWhere.Text.Trim());
            }
            txtSql.Text = sb.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // SqlCommand is checked rather than the selections, so a statement typed directly
            // without choosing a table is also accepted.
            if (SqlCommand.Length == 0)
            {
                MessageBox.Show("テーブルを選択するか、SELECT文を入力してください。", "エラー");
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cbxDatabase = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxTable = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lvwColumns = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.label4 = new System.Windows.Forms.Label();
            this.txtWhere = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSql = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "データベース";
            // 
            // cbxDatabase
            // 
            this.cbxDatabase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDatabase.FormattingEnabled = true;
            this.cbxDatabase.Location = new System.Drawing.Point(110, 12);
            this.cbxDatabase.Name = "cbxDatabase";
            this.cbxDatabase.Size = new System.Drawing.Size(220, 20);
            this.cbxDatabase.TabIndex = 1;
            this.cbxDatabase.SelectedIndexChanged += new System.EventHandler(this.cbxDatabase_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "テーブル";
            // 
            // cbxTable
            // 
            this.cbxTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTable.FormattingEnabled = true;
            this.cbxTable.Location = new System.Drawing.Point(110, 39);
            this.cbxTable.Name = "cbxTable";
            this.cbxTable.Size = new System.Drawing.Size(220, 20);
            this.cbxTable.TabIndex = 3;
            this.cbxTable.SelectedIndexChanged += new System.EventHandler(this.cbxTable_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(233, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "表示する列 (チェックしなければすべての列)";
            // 
            // lvwColumns
            // 
            this.lvwColumns.CheckBoxes = true;
            this.lvwColumns.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvwColumns.FullRowSelect = true;
            this.lvwColumns.Location = new System.Drawing.Point(12, 86);
            this.lvwColumns.Name = "lvwColumns";
            this.lvwColumns.Size = new System.Drawing.Size(456, 130);
            this.lvwColumns.TabIndex = 5;
            this.lvwColumns.UseCompatibleStateImageBehavior = false;
            this.lvwColumns.View = System.Windows.Forms.View.Details;
            this.lvwColumns.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwColumns_ItemChecked);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "列名";
            this.columnHeader1.Width = 200;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "型";
            this.columnHeader2.Width = 200;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 229);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "条件 (WHERE)";
            // 
            // txtWhere
            // 
            this.txtWhere.Location = new System.Drawing.Point(110, 226);
            this.txtWhere.Name = "txtWhere";
            this.txtWhere.Size = new System.Drawing.Size(358, 19);
            this.txtWhere.TabIndex = 7;
            this.txtWhere.TextChanged += new System.EventHandler(this.txtWhere_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 257);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(185, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "SELECT文 (直接編集することもできます)";
            // 
            // txtSql
            // 
            this.txtSql.Location = new System.Drawing.Point(12, 274);
            this.txtSql.Multiline = true;
            this.txtSql.Name = "txtSql";
            this.txtSql.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSql.Size = new System.Drawing.Size(456, 90);
            this.txtSql.TabIndex = 9;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(302, 376);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(388, 376);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FindDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(480, 412);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbxDatabase);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbxTable);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lvwColumns);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtWhere);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtSql);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "検索";
            this.Load += new System.EventHandler(this.FindDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
