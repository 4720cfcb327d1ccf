/*
 * Dialog that publishes database data to an HTML or XML file in a chosen folder. The source is a
 * whole table, a typed SELECT statement, or the content last shown in the main grid; the last is
 * available only when the caller turns on ShownContentEnable before showing the dialog. Changing
 * the source radios enables only the matching inputs, choosing a database reloads its table list,
 * and choosing a table or format fills in a default title and file name. OK validates the folder
 * and file name, works out the database name and SQL, picks a provider by format and source,
 * saves, and records the folder on success.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// データをHTMLまたはXMLのファイルとして発行するダイアログ
    /// </summary>
    public class IssueDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbnTable;
        private System.Windows.Forms.RadioButton rbnSelect;
        private System.Windows.Forms.RadioButton rbnShownContent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxDatabase;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbxTable;
        private System.Windows.Forms.TextBox txtSQL;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbnHtml;
        private System.Windows.Forms.RadioButton rbnXml;
        private System.Windows.Forms.CheckBox chkCss;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtFolder;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public IssueDlg()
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbnTable = new System.Windows.Forms.RadioButton();
            this.rbnSelect = new System.Windows.Forms.RadioButton();
            this.rbnShownContent = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxDatabase = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxTable = new System.Windows.Forms.ComboBox();
            this.txtSQL = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbnHtml = new System.Windows.Forms.RadioButton();
            this.rbnXml = new System.Windows.Forms.RadioButton();
            this.chkCss = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtSQL);
            this.groupBox1.Controls.Add(this.cbxTable);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cbxDatabase);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.rbnShownContent);
            this.groupBox1.Controls.Add(this.rbnSelect);
            this.groupBox1.Controls.Add(this.rbnTable);
            this.groupBox1.Location = new System.Drawing.Point(10, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(480, 200);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "発行する内容";
            // 
            // rbnTable
            // 
            this.rbnTable.AutoSize = true;
            this.rbnTable.Checked = true;
            this.rbnTable.Location = new System.Drawing.Point(15, 20);
            this.rbnTable.Name = "rbnTable";
            this.rbnTable.Size = new System.Drawing.Size(59, 16);
            this.rbnTable.TabIndex = 0;
            this.rbnTable.TabStop = true;
            this.rbnTable.Text = "テーブル";
            this.rbnTable.UseVisualStyleBackColor = true;
            this.rbnTable.CheckedChanged += new System.EventHandler(this.rbnSource_CheckedChanged);
            // 
            // rbnSelect
            // 
            this.rbnSelect.AutoSize = true;
            this.rbnSelect.Location = new System.Drawing.Point(120, 20);
            this.rbnSelect.Name = "rbnSelect";
            this.rbnSelect.Size = new System.Drawing.Size(71, 16);
            this.rbnSelect.TabIndex = 1;
            this.rbnSelect.Text = "SELECT文";
            this.rbnSelect.UseVisualStyleBackColor = true;
            this.rbnSelect.CheckedChanged += new System.EventHandler(this.rbnSource_CheckedChanged);
            // 
            // rbnShownContent
            // 
            this.rbnShownContent.AutoSize = true;
            this.rbnShownContent.Enabled = false;
            this.rbnShownContent.Location = new System.Drawing.Point(240, 20);
            this.rbnShownContent.Name = "rbnShownContent";
            this.rbnShownContent.Size = new System.Drawing.Size(107, 16);
            this.rbnShownContent.TabIndex = 2;
            this.rbnShownContent.Text = "表示している内容";
            this.rbnShownContent.UseVisualStyleBackColor = true;
            this.rbnShownContent.CheckedChanged += new System.EventHandler(this.rbnSource_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "データベース";
            // 
            // cbxDatabase
            // 
            this.cbxDatabase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDatabase.FormattingEnabled = true;
            this.cbxDatabase.Location = new System.Drawing.Point(100, 47);
            this.cbxDatabase.Name = "cbxDatabase";
            this.cbxDatabase.Size = new System.Drawing.Size(200, 20);
            this.cbxDatabase.TabIndex = 4;
            this.cbxDatabase.SelectedIndexChanged += new System.EventHandler(this.cbxDatabase_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "テーブル";
            // 
            // cbxTable
            // 
            this.cbxTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTable.FormattingEnabled = true;
            this.cbxTable.Location = new System.Drawing.Point(100, 73);
            this.cbxTable.Name = "cbxTable";
            this.cbxTable.Size = new System.Drawing.Size(200, 20);
            this.cbxTable.TabIndex = 6;
            this.cbxTable.SelectedIndexChanged += new System.EventHandler(this.cbxTable_SelectedIndexChanged);
            // 
            // txtSQL
            // 
            this.txtSQL.Enabled = false;
            this.txtSQL.Location = new System.Drawing.Point(15, 102);
            this.txtSQL.Multiline = true;
            this.txtSQL.Name = "txtSQL";
            this.txtSQL.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSQL.Size = new System.Drawing.Size(450, 86);
            this.txtSQL.TabIndex = 7;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkCss);
            this.groupBox2.Controls.Add(this.rbnXml);
            this.groupBox2.Controls.Add(this.rbnHtml);
            this.groupBox2.Location = new System.Drawing.Point(10, 216);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(480, 48);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "形式";
            // 
            // rbnHtml
            // 
            this.rbnHtml.AutoSize = true;
            this.rbnHtml.Checked = true;
            this.rbnHtml.Location = new System.Drawing.Point(15, 20);
            this.rbnHtml.Name = "rbnHtml";
            this.rbnHtml.Size = new System.Drawing.Size(50, 16);
            this.rbnHtml.TabIndex = 0;
            this.rbnHtml.TabStop = true;
            this.rbnHtml.Text = "HTML";
            this.rbnHtml.UseVisualStyleBackColor = true;
            this.rbnHtml.CheckedChanged += new System.EventHandler(this.rbnHtml_CheckedChanged);
            // 
            // rbnXml
            // 
            this.rbnXml.AutoSize = true;
            this.rbnXml.Location = new System.Drawing.Point(120, 20);
            this.rbnXml.Name = "rbnXml";
            this.rbnXml.Size = new System.Drawing.Size(44, 16);
            this.rbnXml.TabIndex = 1;
            this.rbnXml.Text = "XML";
            this.rbnXml.UseVisualStyleBackColor = true;
            // 
            // chkCss
            // 
            this.chkCss.AutoSize = true;
            this.chkCss.Checked = true;
            this.chkCss.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCss.Location = new System.Drawing.Point(240, 20);
            this.chkCss.Name = "chkCss";
            this.chkCss.Size = new System.Drawing.Size(203, 16);
            this.chkCss.TabIndex = 2;
            this.chkCss.Text = "スタイルシート (CSS/XSL) も生成する";
            this.chkCss.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 277);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "タイトル";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(110, 274);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(290, 19);
            this.txtTitle.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(25, 303);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "ファイル名";
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(110, 300);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(290, 19);
            this.txtFileName.TabIndex = 5;
            this.txtFileName.Text = "issue.html";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(25, 329);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "出力フォルダ";
            // 
            // txtFolder
            // 
            this.txtFolder.Location = new System.Drawing.Point(110, 326);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(290, 19);
            this.txtFolder.TabIndex = 7;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(410, 324);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(80, 23);
            this.btnBrowse.TabIndex = 8;
            this.btnBrowse.Text = "参照(&B)...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "ファイルを発行するフォルダを選択してください。";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(324, 360);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "発行(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(410, 360);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // IssueDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(500, 394);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtFolder);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IssueDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "発行";
            this.Load += new System.EventHandler(this.IssueDlg_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// メイン画面のグリッドに表示している内容を発行できるか
        /// </summary>
        public bool ShownContentEnable
        {
            get { return rbnShownContent.Enabled; }
            set
            {
                // 表示している内容があれば、それを発行するのを既定にする
                rbnShownContent.Enabled = value;
                // Checking this radio fires rbnSource_CheckedChanged, which disables the database,
                // table and SQL inputs.
                rbnShownContent.Checked = value;
            }
        }

        private void IssueDlg_Load(object sender, EventArgs e)
        {
            foreach (DatabaseObject db in CommonObject.DbCollection)
            {
                cbxDatabase.Items.Add(db.Name);
            }
            // Selecting an item here raises SelectedIndexChanged, which fills the table list for
            // that database.
            if (cbxDatabase.Items.Contains(CommonObject.LastUsedDB))
            {
                cbxDatabase.SelectedItem = CommonObject.LastUsedDB;
            }
            txtFolder.Text = CommonObject.PermObject.IssueDir;
        }

        /// <summary>
        /// Shared by all three source radios; it runs once for the radio losing its check and once
        /// for the one gaining it, and each run reads the final state of all three.
        /// </summary>
        private void rbnSource_CheckedChanged(object sender, EventArgs e)
        {
            cbxDatabase.Enabled = !rbnShownContent.Checked;
            cbxTable.Enabled = rbnTable.Checked;
            txtSQL.Enabled = rbnSelect.Checked;
        }

        private void cbxDatabase_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbxTable.Items.Clear();
            // The list is cleared first so tables from the previously chosen database never
            // remain.
            cbxTable.Items.AddRange(CommonObject.QueryTables(cbxDatabase.Text));
        }

        private void cbxTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // テーブル名をタイトルとファイル名の既定値にする
            txtTitle.Text = cbxTable.Text;
            // Example: table "orders" with XML chosen gives "orders.xml".
            txtFileName.Text = cbxTable.Text + (rbnXml.Checked ? ".xml" : ".html");
        }

        private void rbnHtml_CheckedChanged(object sender, EventArgs e)
        {
            // Wired only to rbnHtml, but both format radios share a group, so switching either one
            // changes rbnHtml and reaches this handler. For example, "issue.html" becomes
            // "issue.xml".
            txtFileName.Text = Path.ChangeExtension(txtFileName.Text, rbnXml.Checked ? ".xml" : ".html");
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The folder browser starts at the folder already typed.
            folderBrowserDialog1.SelectedPath = txtFolder.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists(txtFolder.Text))
            {
                MessageBox.Show("出力フォルダが存在しません。", "エラー");
                return;
            }
            if (txtFileName.Text.Length == 0)
            {
                MessageBox.Show("ファイル名が指定されていません。", "エラー");
                return;
            }

            string dbName = cbxDatabase.Text;
            string sql = txtSQL.Text;
            // Shown content ignores the database list and SQL box and takes the database and
            // SELECT command last used for the main grid.
            if (rbnShownContent.Checked)
            {
                dbName = CommonObject.LastUsedDB;
                sql = CommonObject.LastSelectCommand;
            }
            else if (rbnTable.Checked)
            {
                // Backticks quote the name and any embedded backtick is doubled, so a table named
                // a`b becomes `a``b`.
                sql = "SELECT * FROM `" + cbxTable.Text.Replace("`", "``") + "`";
            }

            HtmlIssueProvider provider;
            if (rbnXml.Checked)
            {
                // The XML provider is held in an HtmlIssueProvider variable, so it derives from
                // it. It receives the SQL for every source, including the SELECT built for a
                // table.
                provider = new XmlIssueProvider(dbName, sql, txtFileName.Text, txtTitle.Text, chkCss.Checked);
            }
            else if (rbnTable.Checked)
            {
                // For HTML from a table, the table name is passed where the other branches pass
                // SQL.
                provider = new HtmlIssueProvider(dbName, cbxTable.Text, txtFileName.Text, txtTitle.Text, chkCss.Checked, 0);
            }
            else
            {
                provider = new HtmlIssueProvider(dbName, sql, txtFileName.Text, txtTitle.Text, chkCss.Checked);
            }
            // ErrorMessage is checked before saving, so a provider that failed during construction
            // writes nothing. It is checked again afterwards to catch failures raised by SaveTo.
            if (provider.ErrorMessage.Length == 0)
            {
                provider.SaveTo(txtFolder.Text);
            }
            if (provider.ErrorMessage.Length > 0)
            {
                MessageBox.Show("発行できませんでした。" + provider.ErrorMessage, "エラー");
                Logging.AddLog("発行できませんでした。" + provider.ErrorMessage + " (" + sql + ")", MyLogType.Error);
                return;
            }

            // The folder is remembered only after a successful save.
            CommonObject.PermObject.IssueDir = txtFolder.Text;
            MessageBox.Show(txtFolder.Text + " に " + txtFileName.Text + " を発行しました。", "発行");
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
