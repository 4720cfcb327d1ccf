/*
 * Collects the source procedure, the destination database and the destination name for copying a
 * stored routine; the dialog does not perform the copy itself. The constructor fixes the source
 * database, which is used both for the object picker and as the default destination. OK closes the
 * dialog only when all three fields are filled and the target differs from the source. After that,
 * the caller reads SrcProcName, DestDBName and DestProcName.
 */
using System;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// ストアドプロシージャ・関数のコピーダイアログ
    /// </summary>
    public class StProcCopyDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSrcProcName;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbxDestDB;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDestProcName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Set in the constructor before InitializeComponent. Load, the picker and the same-target
        /// check all depend on it.
        /// </summary>
        private string dbName = "";     // コピー元のデータベース

        public StProcCopyDlg(string db)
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSrcProcName = new System.Windows.Forms.TextBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxDestDB = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDestProcName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSelect);
            this.groupBox1.Controls.Add(this.txtSrcProcName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(10, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(420, 60);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "コピー元";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "プロシージャ名";
            // 
            // txtSrcProcName
            // 
            this.txtSrcProcName.Location = new System.Drawing.Point(110, 24);
            this.txtSrcProcName.Name = "txtSrcProcName";
            this.txtSrcProcName.Size = new System.Drawing.Size(200, 19);
            this.txtSrcProcName.TabIndex = 1;
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(320, 22);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(80, 24);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.Text = "選択 ...";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtDestProcName);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.cbxDestDB);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new System.Drawing.Point(10, 76);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(420, 86);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "コピー先";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "データベース";
            // 
            // cbxDestDB
            // 
            this.cbxDestDB.FormattingEnabled = true;
            this.cbxDestDB.Location = new System.Drawing.Point(110, 24);
            this.cbxDestDB.Name = "cbxDestDB";
            this.cbxDestDB.Size = new System.Drawing.Size(200, 20);
            this.cbxDestDB.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "プロシージャ名";
            // 
            // txtDestProcName
            // 
            this.txtDestProcName.Location = new System.Drawing.Point(110, 52);
            this.txtDestProcName.Name = "txtDestProcName";
            this.txtDestProcName.Size = new System.Drawing.Size(200, 19);
            this.txtDestProcName.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(264, 172);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(350, 172);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // StProcCopyDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(442, 208);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StProcCopyDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ストアドプロシージャのコピー";
            this.Load += new System.EventHandler(this.StProcCopyDlg_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        private void StProcCopyDlg_Load(object sender, EventArgs e)
        {
            // コピー先の候補は接続中のサーバーのデータベース
            if (CommonObject.DbCollection != null)
            {
                foreach (DatabaseObject db in CommonObject.DbCollection)
                {
                    cbxDestDB.Items.Add(db.Name);
                }
            }
            // The combo box keeps its default editable style, so this text appears even when
            // dbName is not among the listed items, for example when DbCollection is null.
            cbxDestDB.Text = dbName;
            groupBox1.Text = "コピー元 (" + dbName + ")";
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            ObjectSelectDlg dlg = new ObjectSelectDlg(dbName, MyObjectType.StoredProc);
            // A cancelled picker or an empty name leaves the current source text unchanged. A form
            // shown with ShowDialog is not disposed on close, so it is disposed here in either
            // case.
            if (dlg.ShowDialog() == DialogResult.OK && dlg.SelectedObjectName != "")
            {
                txtSrcProcName.Text = dlg.SelectedObjectName;
            }
            dlg.Dispose();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtSrcProcName.Text.Length == 0 || cbxDestDB.Text.Length == 0 || txtDestProcName.Text.Length == 0)
            {
                MessageBox.Show("コピー元のプロシージャ名、コピー先のデータベースとプロシージャ名を指定してください。", "エラー");
                return;
            }
            // コピー先と同じ名前のものは削除されるので、コピー元自身は指定できない
            if (cbxDestDB.Text.ToLower() == dbName.ToLower() && txtDestProcName.Text.ToLower() == txtSrcProcName.Text.ToLower())
            {
                MessageBox.Show("同じデータベースに同じ名前でコピーすることはできません。", "エラー");
                return;
            }

            // Setting DialogResult on a modal form already ends it, and Close does the same.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// コピー元のプロシージャ名
        /// </summary>
        public string SrcProcName
        {
            get { return txtSrcProcName.Text; }
        }

        /// <summary>
        /// コピー先のデータベース名
        /// </summary>
        public string DestDBName
        {
            get { return cbxDestDB.Text; }
        }

        /// <summary>
        /// コピー先のプロシージャ名
        /// </summary>
        public string DestProcName
        {
            get { return txtDestProcName.Text; }
        }
    }
}
