/*
 * Lets the user pick a stored procedure or function in a given database, lists its parameters from
 * information_schema, and builds a CALL or SELECT statement from the values typed into the grid.
 * LoadParams runs on Load and after each successful pick. It clears the grid and isFunction first,
 * then refills them from the routines and parameters tables. The OK handler turns isFunction and
 * the grid rows into a statement, stores it in result and closes with OK. The caller reads
 * SqlCommand, because the dialog never runs the statement. Setting ProcName before showing lets
 * Load list that routine's parameters immediately.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace MyWinGUI
{
    /// <summary>
    /// ストアドプロシージャ・関数の実行ダイアログ。パラメータごとに値を入力する
    /// </summary>
    public class StProcExecDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtProcName;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgvParams;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private string dbName = "";
        private bool isFunction = false;
        /// <summary>
        /// Stays empty until OK succeeds, so SqlCommand is only meaningful after DialogResult.OK.
        /// </summary>
        private string result = "";     // 生成したSQL文を格納する

        public StProcExecDlg(string db)
        {
            dbName = db;

            InitializeComponent();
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
            this.txtProcName = new System.Windows.Forms.TextBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvParams = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParams)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名前";
            // 
            // txtProcName
            // 
            this.txtProcName.Location = new System.Drawing.Point(60, 14);
            this.txtProcName.Name = "txtProcName";
            this.txtProcName.ReadOnly = true;
            this.txtProcName.Size = new System.Drawing.Size(280, 19);
            this.txtProcName.TabIndex = 1;
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(350, 11);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(80, 24);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.Text = "選択 ...";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvParams);
            this.groupBox1.Location = new System.Drawing.Point(10, 44);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(480, 190);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "パラメータの値";
            // 
            // dgvParams
            // 
            this.dgvParams.AllowUserToAddRows = false;
            this.dgvParams.AllowUserToDeleteRows = false;
            this.dgvParams.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvParams.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParams.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colMode,
            this.colType,
            this.colValue});
            this.dgvParams.Location = new System.Drawing.Point(12, 18);
            this.dgvParams.Name = "dgvParams";
            this.dgvParams.RowHeadersVisible = false;
            this.dgvParams.RowTemplate.Height = 21;
            this.dgvParams.Size = new System.Drawing.Size(456, 160);
            this.dgvParams.TabIndex = 0;
            // 
            // colName
            // 
            this.colName.HeaderText = "パラメータ";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Width = 110;
            // 
            // colMode
            // 
            this.colMode.HeaderText = "モード";
            this.colMode.Name = "colMode";
            this.colMode.ReadOnly = true;
            this.colMode.Width = 60;
            // 
            // colType
            // 
            this.colType.HeaderText = "型";
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            this.colType.Width = 110;
            // 
            // colValue
            // 
            this.colValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colValue.HeaderText = "値";
            this.colValue.Name = "colValue";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(324, 244);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "実行(&E)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(410, 244);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // StProcExecDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(502, 280);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.txtProcName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StProcExecDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ストアドプロシージャ・関数の実行";
            this.Load += new System.EventHandler(this.StProcExecDlg_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvParams)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void StProcExecDlg_Load(object sender, EventArgs e)
        {
            LoadParams();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            ObjectSelectDlg dlg = new ObjectSelectDlg(dbName, MyObjectType.StoredProc);
            if (dlg.ShowDialog() == DialogResult.OK && dlg.SelectedObjectName != "")
            {
                txtProcName.Text = dlg.SelectedObjectName;
                LoadParams();
            }
            dlg.Dispose();
        }

        // ルーチンの種類とパラメータの一覧を取得する
        private void LoadParams()
        {
            dgvParams.Rows.Clear();
            // This is reset before the early returns, so a function flag left over from the
            // previous routine cannot affect the statement built for a missing one.
            isFunction = false;
            if (txtProcName.Text.Length == 0)
            {
                return;
            }

            // Both values are placed inside single-quoted literals in the information_schema
            // queries below, which is why they are escaped.
            string schema = MySqlHelper.EscapeString(dbName);
            string name = MySqlHelper.EscapeString(txtProcName.Text);
            DataTable routine = DbUtils.ExecuteQuery("information_schema",
                "SELECT routine_type FROM routines WHERE routine_schema='" + schema + "' AND routine_name='" + name + "'");
            if (routine == null || routine.Rows.Count == 0)
            {
                return;
            }
            // Only the first row is read. Any value other than exactly "FUNCTION" is treated as a
            // procedure.
            string routineType = routine.Rows[0][0].ToString();
            isFunction = (routineType == "FUNCTION");
            groupBox1.Text = (isFunction ? "ストアド関数" : "ストアドプロシージャ") + "のパラメータの値";

            // ordinal_position > 0 drops the row that information_schema holds for a function's
            // return value (position 0). Filtering by routine_type separates a procedure and a
            // function that share a name.
            DataTable param = DbUtils.ExecuteQuery("information_schema",
                "SELECT parameter_name, parameter_mode, dtd_identifier FROM parameters WHERE specific_schema='" + schema
                + "' AND specific_name='" + name + "' AND routine_type='" + routineType + "' AND ordinal_position > 0 ORDER BY ordinal_position");
            if (param == null)
            {
                return;
            }
            foreach (DataRow row in param.Rows)
            {
                // The four values fill the name, mode, type and value columns in order, and the
                // value cell starts empty.
                dgvParams.Rows.Add(row[0].ToString(), row[1].ToString(), row[2].ToString(), "");
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtProcName.Text.Length == 0)
            {
                MessageBox.Show("実行するストアドプロシージャを選択してください。", "エラー");
                return;
            }
            // Commits any cell still being edited, so its text reaches Cells[3].Value before the
            // loop reads it.
            dgvParams.EndEdit();

            // 関数は SELECT で値を得て、プロシージャは CALL で実行する
            StringBuilder sb = new StringBuilder(isFunction ? "SELECT " : "CALL ");
            sb.Append(txtProcName.Text + "(");
            List<string> args = new List<string>();
            foreach (DataGridViewRow row in dgvParams.Rows)
            {
                string mode = row.Cells[1].Value.ToString();
                string type = row.Cells[2].Value.ToString();
                string value = (row.Cells[3].Value == null) ? "" : row.Cells[3].Value.ToString();
                // If DbUtils treats an IN parameter's type as a string or date/time, the value is
                // quoted and escaped: O'Neil becomes 'O\'Neil', and an empty value becomes ''.
                // Every other parameter, including OUT and INOUT, becomes NULL when empty and
                // otherwise keeps its raw text, such as 5 or @out.
                if (mode == "IN" && (DbUtils.IsStringType(type) || DbUtils.IsDateTimeType(type)))
                {
                    args.Add("'" + MySqlHelper.EscapeString(value) + "'");
                }
                else if (value.Length == 0)
                {
                    args.Add("NULL");
                }
                else
                {
                    args.Add(value);    // 数値や式はそのまま
                }
            }
            // Arguments follow the grid's ordinal order, so two parameters give for example CALL
            // p('a', 5). A routine with no parameters gives SELECT f().
            sb.Append(string.Join(", ", args.ToArray()));
            sb.Append(")");
            result = sb.ToString();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 実行するプロシージャ・関数の名前
        /// </summary>
        public string ProcName
        {
            get { return txtProcName.Text; }
            set { txtProcName.Text = value; }
        }

        /// <summary>
        /// 生成した SELECT 文 (関数) または CALL 文 (プロシージャ)
        /// </summary>
        public string SqlCommand
        {
            get { return result; }
        }
    }
}
