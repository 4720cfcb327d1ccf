/*
 * Builds an ALTER PROCEDURE or ALTER FUNCTION statement for one stored routine but does not run
 * it. On load it reads the routine's type, comment, security type and data access, keeps them as
 * the original values and shows them. OK appends only the characteristics whose controls differ
 * from those originals. The caller reads the statement through SqlCommand after ShowDialog returns
 * OK.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace MyWinGUI
{
    /// <summary>
    /// ストアドプロシージャ・関数の特性の変更ダイアログ (ALTER PROCEDURE / ALTER FUNCTION)
    /// </summary>
    public class AlterRoutineDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblRoutineName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbxSecurity;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbxDataAccess;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private string dbName = "";
        private string routineName = "";
        private string routineType = "";        // PROCEDURE または FUNCTION
        private string orgComment = "";         // 変更前の特性
        private string orgSecurity = "";
        private string orgDataAccess = "";
        private string result = "";             // 生成したSQL文を格納する

        public AlterRoutineDlg(string db, string name)
        {
            dbName = db;
            routineName = name;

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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblRoutineName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxSecurity = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbxDataAccess = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbxDataAccess);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cbxSecurity);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtComment);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblRoutineName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(10, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(440, 140);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "特性";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名前";
            // 
            // lblRoutineName
            // 
            this.lblRoutineName.AutoSize = true;
            this.lblRoutineName.Location = new System.Drawing.Point(120, 24);
            this.lblRoutineName.Name = "lblRoutineName";
            this.lblRoutineName.Size = new System.Drawing.Size(0, 12);
            this.lblRoutineName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "コメント";
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(120, 49);
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(300, 19);
            this.txtComment.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "SQL SECURITY";
            // 
            // cbxSecurity
            // 
            this.cbxSecurity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSecurity.FormattingEnabled = true;
            this.cbxSecurity.Items.AddRange(new object[] {
            "DEFINER",
            "INVOKER"});
            this.cbxSecurity.Location = new System.Drawing.Point(120, 77);
            this.cbxSecurity.Name = "cbxSecurity";
            this.cbxSecurity.Size = new System.Drawing.Size(180, 20);
            this.cbxSecurity.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "データアクセス";
            // 
            // cbxDataAccess
            // 
            this.cbxDataAccess.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDataAccess.FormattingEnabled = true;
            this.cbxDataAccess.Items.AddRange(new object[] {
            "CONTAINS SQL",
            "NO SQL",
            "READS SQL DATA",
            "MODIFIES SQL DATA"});
            this.cbxDataAccess.Location = new System.Drawing.Point(120, 105);
            this.cbxDataAccess.Name = "cbxDataAccess";
            this.cbxDataAccess.Size = new System.Drawing.Size(180, 20);
            this.cbxDataAccess.TabIndex = 7;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(284, 158);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(370, 158);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // AlterRoutineDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(462, 194);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlterRoutineDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ストアドプロシージャ・関数の特性の変更";
            this.Load += new System.EventHandler(this.AlterRoutineDlg_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private void AlterRoutineDlg_Load(object sender, EventArgs e)
        {
            // 現在の特性を取得する
            string qString = "SELECT routine_type, routine_comment, security_type, sql_data_access FROM routines WHERE routine_schema='"
                + MySqlHelper.EscapeString(dbName) + "' AND routine_name='" + MySqlHelper.EscapeString(routineName) + "'";
            // The query runs against information_schema, and the routine's own database is matched
            // through routine_schema. Both names pass through MySqlHelper.EscapeString before they
            // go inside the quotes.
            DataTable resultTable = DbUtils.ExecuteQuery("information_schema", qString);
            // A null or empty result leaves routineType empty. OK is disabled so no statement can
            // be built without PROCEDURE or FUNCTION.
            if (resultTable == null || resultTable.Rows.Count == 0)
            {
                lblRoutineName.Text = routineName + " (見つかりません)";
                btnOK.Enabled = false;
                return;
            }
            DataRow row = resultTable.Rows[0];
            routineType = row[0].ToString();
            orgComment = row[1].ToString();
            orgSecurity = row[2].ToString();
            orgDataAccess = row[3].ToString();

            lblRoutineName.Text = routineType + " " + dbName + "." + routineName;
            txtComment.Text = orgComment;
            // Server values are matched to the fixed designer items by exact text, so DEFINER
            // selects the first security item.
            cbxSecurity.SelectedItem = orgSecurity;
            cbxDataAccess.SelectedItem = orgDataAccess;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // 変更された特性だけを指定する
            StringBuilder sb = new StringBuilder("ALTER ");
            sb.Append(routineType + " " + routineName);
            // Each control is compared with the value captured at load. For example, changing only
            // data access from CONTAINS SQL to NO SQL yields "ALTER PROCEDURE p1 NO SQL".
            if (txtComment.Text != orgComment)
            {
                // The comment is typed by the user and placed inside single quotes, so it is
                // escaped. The other two values come from fixed drop-down lists.
                sb.Append(" COMMENT '" + MySqlHelper.EscapeString(txtComment.Text) + "'");
            }
            if (cbxSecurity.Text != orgSecurity)
            {
                sb.Append(" SQL SECURITY " + cbxSecurity.Text);
            }
            if (cbxDataAccess.Text != orgDataAccess)
            {
                sb.Append(" " + cbxDataAccess.Text);
            }
            result = sb.ToString();

            // Setting DialogResult makes ShowDialog return OK, and this is the only path that
            // fills result. Cancel leaves it empty.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 生成したALTER文
        /// </summary>
        public string SqlCommand
        {
            get { return result; }
        }
    }
}
