/*
 * Shows the shared SQL history in a list, narrows it as the filter text changes, previews the
 * selected statement in a read-only box, and copies the selection to the clipboard. Load fills the
 * list from CommonObject.SqlHistory, and each filter change replaces the whole list and clears the
 * preview, because the previous selection no longer exists. The copy button and a double-click on
 * the list share one handler, which closes with OK only after a successful copy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// SQLコマンド履歴の表示ダイアログ
    /// </summary>
    public class SqlHistoryDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.ListBox lbxHistory;
        private System.Windows.Forms.TextBox txtSQL;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public SqlHistoryDlg()
        {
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
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.lbxHistory = new System.Windows.Forms.ListBox();
            this.txtSQL = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "絞り込み (先頭の文字列)";
            // 
            // txtFilter
            // 
            this.txtFilter.Location = new System.Drawing.Point(160, 12);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(250, 19);
            this.txtFilter.TabIndex = 1;
            this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            // 
            // lbxHistory
            // 
            this.lbxHistory.FormattingEnabled = true;
            this.lbxHistory.HorizontalScrollbar = true;
            this.lbxHistory.ItemHeight = 12;
            this.lbxHistory.Location = new System.Drawing.Point(12, 40);
            this.lbxHistory.Name = "lbxHistory";
            this.lbxHistory.Size = new System.Drawing.Size(576, 220);
            this.lbxHistory.TabIndex = 2;
            this.lbxHistory.SelectedIndexChanged += new System.EventHandler(this.lbxHistory_SelectedIndexChanged);
            this.lbxHistory.DoubleClick += new System.EventHandler(this.btnOK_Click);
            // 
            // txtSQL
            // 
            this.txtSQL.Location = new System.Drawing.Point(12, 268);
            this.txtSQL.Multiline = true;
            this.txtSQL.Name = "txtSQL";
            this.txtSQL.ReadOnly = true;
            this.txtSQL.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSQL.Size = new System.Drawing.Size(576, 60);
            this.txtSQL.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(422, 336);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "コピー(&C)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(508, 336);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "閉じる";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SqlHistoryDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(600, 370);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtSQL);
            this.Controls.Add(this.lbxHistory);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SqlHistoryDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SQLコマンド履歴";
            this.Load += new System.EventHandler(this.SqlHistoryDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void SqlHistoryDlg_Load(object sender, EventArgs e)
        {
            // The list starts with every history entry, and the filter is not applied until its
            // text first changes.
            lbxHistory.Items.AddRange(CommonObject.SqlHistory.ToStringArray());
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            // 入力された文字列で始まるSQL文だけを表示する
            lbxHistory.Items.Clear();
            lbxHistory.Items.AddRange(CommonObject.SqlHistory.Filter(txtFilter.Text));
            txtSQL.Text = "";
        }

        private void lbxHistory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the selection index drops to -1, for example after Items.Clear, the preview is
            // left as it is. The filter handler clears the preview itself.
            if (lbxHistory.SelectedIndex >= 0)
            {
                txtSQL.Text = lbxHistory.SelectedItem.ToString();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // 選択したSQL文をクリップボードにコピーする
            if (lbxHistory.SelectedIndex < 0)
            {
                MessageBox.Show("SQL文が選択されていません。", "エラー");
                return;
            }
            Clipboard.SetText(lbxHistory.SelectedItem.ToString());
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
