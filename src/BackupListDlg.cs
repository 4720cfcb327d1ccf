/*
 * Shows a list of "database/table" strings in a two-column list view: the list is handed in
 * through the constructor and kept until Load, which splits each entry at '/' and writes the entry
 * count into the label.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// バックアップに含まれるテーブル (データベース/テーブル) の一覧を表示するダイアログ
    /// </summary>
    public class BackupListDlg : Form
    {
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.ListView lvwObjects;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button btnOK;

        private List<string> objects;

        public BackupListDlg( List<string> objects )
        {
            this.objects = objects;

            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblCount = new System.Windows.Forms.Label();
            this.lvwObjects = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(10, 10);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(155, 12);
            this.lblCount.TabIndex = 0;
            this.lblCount.Text = "バックアップするテーブル";
            // 
            // lvwObjects
            // 
            this.lvwObjects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvwObjects.FullRowSelect = true;
            this.lvwObjects.Location = new System.Drawing.Point(10, 28);
            this.lvwObjects.Name = "lvwObjects";
            this.lvwObjects.Size = new System.Drawing.Size(400, 220);
            this.lvwObjects.TabIndex = 1;
            this.lvwObjects.UseCompatibleStateImageBehavior = false;
            this.lvwObjects.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "データベース";
            this.columnHeader1.Width = 180;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "テーブル";
            this.columnHeader2.Width = 200;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(330, 256);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "閉じる";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // BackupListDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(420, 288);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lvwObjects);
            this.Controls.Add(this.lblCount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackupListDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "バックアップの設定の確認";
            this.Load += new System.EventHandler(this.BackupListDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// ロード時の処理  "データベース/テーブル" を分けて表示する
        /// </summary>
        private void BackupListDlg_Load(object sender, EventArgs e)
        {
            foreach ( string o in objects )
            {
                // For "shop/orders" this gives "shop" in the first column and "orders" in the
                // second; pieces after a second '/' are not shown.
                string[] dbAndTable = o.Split( '/' );
                ListViewItem item = new ListViewItem( dbAndTable[0] );
                item.SubItems.Add( dbAndTable[1] );
                lvwObjects.Items.Add( item );
            }
            lblCount.Text = "バックアップするテーブル: " + objects.Count + " 個";
        }
    }
}
