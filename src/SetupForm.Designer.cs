namespace MyWinGUI
{
    partial class SetupForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMySQLPath = new System.Windows.Forms.TextBox();
            this.btnMySQLPath = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtUserDirectory = new System.Windows.Forms.TextBox();
            this.btnUserDirectory = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTextEditor = new System.Windows.Forms.TextBox();
            this.btnTextEditor = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(14, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(420, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "はじめて起動しました。次の項目を設定してください。設定は後で［ツール］－［オプション］から変更できます。";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(186, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "MySQLのフォルダ (mysql コマンドの場所)";
            // 
            // txtMySQLPath
            // 
            this.txtMySQLPath.Location = new System.Drawing.Point(16, 70);
            this.txtMySQLPath.Name = "txtMySQLPath";
            this.txtMySQLPath.Size = new System.Drawing.Size(380, 19);
            this.txtMySQLPath.TabIndex = 2;
            // 
            // btnMySQLPath
            // 
            this.btnMySQLPath.Location = new System.Drawing.Point(402, 68);
            this.btnMySQLPath.Name = "btnMySQLPath";
            this.btnMySQLPath.Size = new System.Drawing.Size(32, 23);
            this.btnMySQLPath.TabIndex = 3;
            this.btnMySQLPath.Text = "...";
            this.btnMySQLPath.UseVisualStyleBackColor = true;
            this.btnMySQLPath.Click += new System.EventHandler(this.btnMySQLPath_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 102);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(191, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "SQLフォルダ (SQLファイルを置くフォルダ)";
            // 
            // txtUserDirectory
            // 
            this.txtUserDirectory.Location = new System.Drawing.Point(16, 118);
            this.txtUserDirectory.Name = "txtUserDirectory";
            this.txtUserDirectory.Size = new System.Drawing.Size(380, 19);
            this.txtUserDirectory.TabIndex = 5;
            // 
            // btnUserDirectory
            // 
            this.btnUserDirectory.Location = new System.Drawing.Point(402, 116);
            this.btnUserDirectory.Name = "btnUserDirectory";
            this.btnUserDirectory.Size = new System.Drawing.Size(32, 23);
            this.btnUserDirectory.TabIndex = 6;
            this.btnUserDirectory.Text = "...";
            this.btnUserDirectory.UseVisualStyleBackColor = true;
            this.btnUserDirectory.Click += new System.EventHandler(this.btnUserDirectory_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 150);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(233, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "テキストエディタ (SQLファイルを開くプログラム)";
            // 
            // txtTextEditor
            // 
            this.txtTextEditor.Location = new System.Drawing.Point(16, 166);
            this.txtTextEditor.Name = "txtTextEditor";
            this.txtTextEditor.Size = new System.Drawing.Size(380, 19);
            this.txtTextEditor.TabIndex = 8;
            // 
            // btnTextEditor
            // 
            this.btnTextEditor.Location = new System.Drawing.Point(402, 164);
            this.btnTextEditor.Name = "btnTextEditor";
            this.btnTextEditor.Size = new System.Drawing.Size(32, 23);
            this.btnTextEditor.TabIndex = 9;
            this.btnTextEditor.Text = "...";
            this.btnTextEditor.UseVisualStyleBackColor = true;
            this.btnTextEditor.Click += new System.EventHandler(this.btnTextEditor_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(278, 206);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(359, 206);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "フォルダを選択してください";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "すべてのファイル(*.*)|*.*|プログラム(*.exe)|*.exe";
            this.openFileDialog1.Title = "テキストエディタの選択";
            // 
            // SetupForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(450, 243);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnTextEditor);
            this.Controls.Add(this.txtTextEditor);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnUserDirectory);
            this.Controls.Add(this.txtUserDirectory);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnMySQLPath);
            this.Controls.Add(this.txtMySQLPath);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "セットアップ";
            this.Load += new System.EventHandler(this.SetupForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMySQLPath;
        private System.Windows.Forms.Button btnMySQLPath;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtUserDirectory;
        private System.Windows.Forms.Button btnUserDirectory;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtTextEditor;
        private System.Windows.Forms.Button btnTextEditor;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
