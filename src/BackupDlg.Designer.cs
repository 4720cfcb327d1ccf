namespace MyWinGUI
{
    partial class BackupDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblBackupStatus = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtBackup = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lstTables = new System.Windows.Forms.ListBox();
            this.chkTable = new System.Windows.Forms.CheckBox();
            this.cbxDatabases = new System.Windows.Forms.ComboBox();
            this.chkDbAll = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lblRecover = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnBrowse2 = new System.Windows.Forms.Button();
            this.txtReovery = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.txtSqlDumpMessage = new System.Windows.Forms.TextBox();
            this.btnLoadConf = new System.Windows.Forms.Button();
            this.btnSaveConf = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnExecute = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnShow = new System.Windows.Forms.Button();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(464, 313);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "閉じる";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.helpProvider1.SetHelpKeyword(this.tabControl1, "バックアップ");
            this.helpProvider1.SetHelpNavigator(this.tabControl1, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.tabControl1.Location = new System.Drawing.Point(2, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider1.SetShowHelp(this.tabControl1, true);
            this.tabControl1.Size = new System.Drawing.Size(542, 305);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lblBackupStatus);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(534, 280);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "バックアップ";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnBrowse);
            this.groupBox2.Controls.Add(this.txtBackup);
            this.groupBox2.Location = new System.Drawing.Point(19, 212);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(497, 52);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "バックアップ先";
            // 
            // lblBackupStatus
            // 
            this.lblBackupStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBackupStatus.Location = new System.Drawing.Point(19, 230);
            this.lblBackupStatus.Name = "lblBackupStatus";
            this.lblBackupStatus.Size = new System.Drawing.Size(498, 14);
            this.lblBackupStatus.TabIndex = 2;
            this.lblBackupStatus.Text = "-----";
            this.lblBackupStatus.Visible = false;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(451, 18);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(29, 20);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtBackup
            // 
            this.txtBackup.Location = new System.Drawing.Point(22, 18);
            this.txtBackup.Name = "txtBackup";
            this.txtBackup.Size = new System.Drawing.Size(423, 19);
            this.txtBackup.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lstTables);
            this.groupBox1.Controls.Add(this.chkTable);
            this.groupBox1.Controls.Add(this.cbxDatabases);
            this.groupBox1.Controls.Add(this.chkDbAll);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(19, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(498, 179);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "バックアップするオブジェクト";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(53, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "データベースの指定";
            // 
            // lstTables
            // 
            this.lstTables.Enabled = false;
            this.lstTables.FormattingEnabled = true;
            this.lstTables.ItemHeight = 12;
            this.lstTables.Location = new System.Drawing.Point(158, 73);
            this.lstTables.Name = "lstTables";
            this.lstTables.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstTables.Size = new System.Drawing.Size(252, 64);
            this.lstTables.TabIndex = 5;
            // 
            // chkTable
            // 
            this.chkTable.AutoSize = true;
            this.chkTable.Location = new System.Drawing.Point(22, 69);
            this.chkTable.Name = "chkTable";
            this.chkTable.Size = new System.Drawing.Size(114, 16);
            this.chkTable.TabIndex = 4;
            this.chkTable.Text = "テーブルを指定する";
            this.chkTable.UseVisualStyleBackColor = true;
            this.chkTable.CheckedChanged += new System.EventHandler(this.chkTable_CheckedChanged);
            // 
            // cbxDatabases
            // 
            this.cbxDatabases.FormattingEnabled = true;
            this.cbxDatabases.Location = new System.Drawing.Point(158, 43);
            this.cbxDatabases.Name = "cbxDatabases";
            this.cbxDatabases.Size = new System.Drawing.Size(253, 20);
            this.cbxDatabases.TabIndex = 2;
            this.cbxDatabases.SelectedIndexChanged += new System.EventHandler(this.cbxDatabases_SelectedIndexChanged);
            // 
            // chkDbAll
            // 
            this.chkDbAll.AutoSize = true;
            this.chkDbAll.Location = new System.Drawing.Point(117, 21);
            this.chkDbAll.Name = "chkDbAll";
            this.chkDbAll.Size = new System.Drawing.Size(53, 16);
            this.chkDbAll.TabIndex = 1;
            this.chkDbAll.Text = "すべて";
            this.chkDbAll.UseVisualStyleBackColor = true;
            this.chkDbAll.CheckedChanged += new System.EventHandler(this.chkDbAll_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "データベース";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lblRecover);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(534, 280);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "リカバリ (リストア)";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lblRecover
            // 
            this.lblRecover.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRecover.Location = new System.Drawing.Point(20, 120);
            this.lblRecover.Name = "lblRecover";
            this.lblRecover.Size = new System.Drawing.Size(495, 17);
            this.lblRecover.TabIndex = 1;
            this.lblRecover.Text = "----";
            this.lblRecover.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnBrowse2);
            this.groupBox3.Controls.Add(this.txtReovery);
            this.groupBox3.Location = new System.Drawing.Point(22, 17);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(493, 80);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "バックアップデータ";
            // 
            // btnBrowse2
            // 
            this.btnBrowse2.Location = new System.Drawing.Point(452, 29);
            this.btnBrowse2.Name = "btnBrowse2";
            this.btnBrowse2.Size = new System.Drawing.Size(28, 20);
            this.btnBrowse2.TabIndex = 1;
            this.btnBrowse2.Text = "...";
            this.btnBrowse2.UseVisualStyleBackColor = true;
            this.btnBrowse2.Click += new System.EventHandler(this.btnBrowse2_Click);
            // 
            // txtReovery
            // 
            this.txtReovery.Location = new System.Drawing.Point(23, 28);
            this.txtReovery.Name = "txtReovery";
            this.txtReovery.Size = new System.Drawing.Size(424, 19);
            this.txtReovery.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.txtSqlDumpMessage);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(534, 280);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "SQLレベルのバックアップ";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // txtSqlDumpMessage
            // 
            this.txtSqlDumpMessage.Location = new System.Drawing.Point(21, 20);
            this.txtSqlDumpMessage.Multiline = true;
            this.txtSqlDumpMessage.Name = "txtSqlDumpMessage";
            this.txtSqlDumpMessage.ReadOnly = true;
            this.txtSqlDumpMessage.Size = new System.Drawing.Size(493, 72);
            this.txtSqlDumpMessage.TabIndex = 0;
            this.txtSqlDumpMessage.Text = "SQLレベルのデータベースのバックアップは「ツール/ユーティリティ」メニューを実行したとき開くダイアログの「データベースのダンプ」タブでサポートされています。\r\n下の「実行」ボタンをクリックすると「データベースのダンプ｣を開くことができます。\r\n";
            // 
            // btnLoadConf
            // 
            this.btnLoadConf.Location = new System.Drawing.Point(6, 313);
            this.btnLoadConf.Name = "btnLoadConf";
            this.btnLoadConf.Size = new System.Drawing.Size(110, 24);
            this.btnLoadConf.TabIndex = 0;
            this.btnLoadConf.Text = "設定をロード ...";
            this.btnLoadConf.UseVisualStyleBackColor = true;
            this.btnLoadConf.Click += new System.EventHandler(this.btnLoadConf_Click);
            // 
            // btnSaveConf
            // 
            this.btnSaveConf.Location = new System.Drawing.Point(122, 313);
            this.btnSaveConf.Name = "btnSaveConf";
            this.btnSaveConf.Size = new System.Drawing.Size(114, 24);
            this.btnSaveConf.TabIndex = 0;
            this.btnSaveConf.Text = "この設定を保存 ...";
            this.btnSaveConf.UseVisualStyleBackColor = true;
            this.btnSaveConf.Click += new System.EventHandler(this.btnSaveConf_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(464, 313);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnExecute
            // 
            this.btnExecute.Location = new System.Drawing.Point(378, 313);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(80, 24);
            this.btnExecute.TabIndex = 0;
            this.btnExecute.Text = "実行";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "xml(*.xml)|*.xml|All(*.*)|*.*";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "xml(*.xml)|*.xml|All(*.*)|*.*";
            // 
            // btnShow
            // 
            this.btnShow.Location = new System.Drawing.Point(242, 313);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(96, 24);
            this.btnShow.TabIndex = 2;
            this.btnShow.Text = "設定を確認 ...";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // BackupDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 342);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnSaveConf);
            this.Controls.Add(this.btnLoadConf);
            this.Controls.Add(this.btnExecute);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider1.SetHelpKeyword(this, "バックアップ");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackupDlg";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "バックアップとリカバリ（リストア）";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BackupDlg_FormClosing);
            this.Load += new System.EventHandler(this.BackupDlg_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cbxDatabases;
        private System.Windows.Forms.CheckBox chkDbAll;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnLoadConf;
        private System.Windows.Forms.Button btnSaveConf;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtBackup;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lstTables;
        private System.Windows.Forms.CheckBox chkTable;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.Label lblBackupStatus;
        private System.Windows.Forms.Button btnBrowse2;
        private System.Windows.Forms.TextBox txtReovery;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label lblRecover;
        private System.Windows.Forms.TextBox txtSqlDumpMessage;
        private System.Windows.Forms.HelpProvider helpProvider1;
    }
}
