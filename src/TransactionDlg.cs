using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace MyWinGUI
{
    /// <summary>
    /// トランザクション内でSQL文を実行し、コミットまたはロールバックするダイアログ
    /// </summary>
    public class TransactionDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblDatabase;
        private System.Windows.Forms.TextBox txtSQL;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.ListBox lbxResult;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private string DbName;
        private MySqlTransaction transaction = null;   // 実行中のトランザクション

        public TransactionDlg(string dbName)
        {
            DbName = dbName;
            InitializeComponent();
            lblDatabase.Text = "データベース: " + DbName;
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
            this.lblDatabase = new System.Windows.Forms.Label();
            this.txtSQL = new System.Windows.Forms.TextBox();
            this.btnExecute = new System.Windows.Forms.Button();
            this.lbxResult = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Location = new System.Drawing.Point(12, 12);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(71, 12);
            this.lblDatabase.TabIndex = 0;
            this.lblDatabase.Text = "データベース:";
            // 
            // txtSQL
            // 
            this.txtSQL.AcceptsReturn = true;
            this.txtSQL.Location = new System.Drawing.Point(12, 32);
            this.txtSQL.Multiline = true;
            this.txtSQL.Name = "txtSQL";
            this.txtSQL.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSQL.Size = new System.Drawing.Size(490, 110);
            this.txtSQL.TabIndex = 1;
            // 
            // btnExecute
            // 
            this.btnExecute.Location = new System.Drawing.Point(508, 32);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(80, 24);
            this.btnExecute.TabIndex = 2;
            this.btnExecute.Text = "実行(&E)";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // lbxResult
            // 
            this.lbxResult.FormattingEnabled = true;
            this.lbxResult.HorizontalScrollbar = true;
            this.lbxResult.ItemHeight = 12;
            this.lbxResult.Location = new System.Drawing.Point(12, 150);
            this.lbxResult.Name = "lbxResult";
            this.lbxResult.Size = new System.Drawing.Size(576, 112);
            this.lbxResult.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(398, 272);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 24);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "コミット(&C)";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(498, 272);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "ロールバック(&R)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // TransactionDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(600, 306);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lbxResult);
            this.Controls.Add(this.btnExecute);
            this.Controls.Add(this.txtSQL);
            this.Controls.Add(this.lblDatabase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransactionDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "トランザクション";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TransactionDlg_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void btnExecute_Click(object sender, EventArgs e)
        {
            // Blank input is ignored, so no transaction is started until a real statement runs.
            if (txtSQL.Text.Trim().Length == 0)
            {
                return;
            }
            try
            {
                // 最初の実行でトランザクションを開始する
                if (transaction == null)
                {
                    // The database is selected only before the first statement, and the whole
                    // transaction then runs against it.
                    DbUtils.UseDb(DbName);
                    transaction = CommonObject.CurrentConnection.BeginTransaction();
                }
                MySqlCommand command = new MySqlCommand(txtSQL.Text, CommonObject.CurrentConnection, transaction);
                int rows = command.ExecuteNonQuery();
                // Line breaks are flattened so each statement fits on one list row.
                lbxResult.Items.Add(txtSQL.Text.Replace("\r", "").Replace("\n", " ") + " : " + rows + "行");
                Logging.AddLog(DbName + "に対して" + "\"" + txtSQL.Text + "\"" + "をトランザクション内で実行。", MyLogType.Info);
                // Cleared only on success, so a failed statement stays in the box for editing.
                txtSQL.Text = "";
            }
            catch (Exception ex)
            {
                // A failed statement does not end the transaction; earlier statements stay
                // pending.
                MessageBox.Show("SQL文を実行できませんでした。" + ex.Message, "エラー");
            }
        }

        private void TransactionDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (transaction == null)
            {
                return;
            }
            // コミットを選んだときだけコミットし、それ以外はロールバックする
            try
            {
                // Only the commit button sets OK; closing by any other means rolls back.
                if (DialogResult == DialogResult.OK)
                {
                    transaction.Commit();
                    Logging.AddLog(DbName + "のトランザクションをコミットしました。", MyLogType.Info);
                }
                else
                {
                    transaction.Rollback();
                    Logging.AddLog(DbName + "のトランザクションをロールバックしました。", MyLogType.Info);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("トランザクションを終了できませんでした。" + ex.Message, "エラー");
                Logging.AddLog("トランザクションを終了できませんでした。" + ex.Message, MyLogType.Error);
            }
            // Cleared even when ending fails, so the transaction is never ended twice.
            transaction = null;
        }
    }
}
