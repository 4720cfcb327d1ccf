/*
 * Lets the user edit generated SQL in a multiline box and accepts it only if it matches a regular
 * expression the caller supplies. The caller sets Pattern, then sets SqlCommand or SqlCommandText,
 * shows the dialog, and reads back the text and Modified. Cancel closes through the form's
 * CancelButton and skips any check.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// 生成されたSQLの手動編集ダイアログ
    /// </summary>
    public class SQLEditDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox txtSql;
        private Button btnOK;
        private Button btnCancel;
        private string pattern = "";
        /// <summary>
        /// The TextChanged handler sets this flag. Both text setters clear it after assigning the
        /// text, because the assignment itself raises TextChanged. Filling the box from code
        /// therefore does not count as a user edit.
        /// </summary>
        private bool modified = false;

        public SQLEditDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 編集後のSQLが一致しなければならない正規表現
        /// </summary>
        public string Pattern
        {
            get { return pattern; }
            set { pattern = value; }
        }

        /// <summary>
        /// SQL (1行に1文)
        /// </summary>
        public string[] SqlCommand
        {
            get { return txtSql.Lines; }
            set { txtSql.Lines = value; modified = false; }
        }

        /// <summary>
        /// SQL (ひとつの文字列)
        /// </summary>
        public string SqlCommandText
        {
            get { return txtSql.Text; }
            set { txtSql.Text = value; modified = false; }
        }

        /// <summary>
        /// 利用者がSQLを変更したか
        /// </summary>
        public bool Modified
        {
            get { return modified; }
        }

        private void txtSql_TextChanged(object sender, EventArgs e)
        {
            modified = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty pattern skips the check. Otherwise the trimmed text is matched ignoring
            // case, and a match anywhere is enough unless the pattern is anchored. For example,
            // "^SELECT" accepts "  select * from t".
            if (pattern.Length > 0 && !Regex.IsMatch(txtSql.Text.Trim(), pattern, RegexOptions.IgnoreCase))
            {
                MessageBox.Show("SQLの形式が正しくありません。(" + pattern + ")", "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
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
            this.txtSql = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtSql
            // 
            this.txtSql.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSql.Location = new System.Drawing.Point(12, 12);
            this.txtSql.Multiline = true;
            this.txtSql.Name = "txtSql";
            this.txtSql.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSql.Size = new System.Drawing.Size(460, 200);
            this.txtSql.TabIndex = 0;
            this.txtSql.WordWrap = false;
            this.txtSql.TextChanged += new System.EventHandler(this.txtSql_TextChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(316, 222);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(397, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            // 
            // SQLEditDlg
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 257);
            this.Controls.Add(this.txtSql);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MinimizeBox = false;
            this.Name = "SQLEditDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SQLの編集";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
