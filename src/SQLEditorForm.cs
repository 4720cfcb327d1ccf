/*
 * Separate SQL editor that can load a stored routine's CREATE text and hands its lines back to the
 * owner through two events. The menu item (Ctrl+S) raises NotifyUpdateEditor with the current
 * lines and keeps the window open. Closing the form raises NotifyCloseEditor with the final lines.
 * LoadStoredProc reads DbName both for the lookup and for the window title, so set DbName first.
 */
using System;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// SQLエディタ (ストアドプロシージャ・関数の本体などを編集する)
    /// </summary>
    public class SQLEditorForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox txtSql;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnuUpdate;

        private string dbName = "";

        /// <summary>
        /// 「反映」で編集中の内容を通知する (エディタは開いたまま)
        /// </summary>
        public event UpdateEditor NotifyUpdateEditor;

        /// <summary>
        /// エディタが閉じられるときに最後の内容を通知する
        /// </summary>
        public event CloseEditor NotifyCloseEditor;

        public SQLEditorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 編集するSQL
        /// </summary>
        public string[] Lines
        {
            get { return txtSql.Lines; }
            set { txtSql.Lines = value; }
        }

        /// <summary>
        /// ストアドプロシージャを読み込むデータベース名
        /// </summary>
        public string DbName
        {
            set { dbName = value; }
        }

        /// <summary>
        /// ストアドプロシージャ・関数の CREATE 文を読み込む
        /// </summary>
        /// <param name="name">ストアドプロシージャ・関数の名前</param>
        public void LoadStoredProc(string name)
        {
            string createText = DbUtils.GetShowCreateProc(dbName, name);
            // Carriage returns are removed before splitting on line feeds, so CRLF and LF text
            // both give one element per line. For example, "a\r\nb" becomes {"a", "b"}.
            txtSql.Lines = createText.Replace("\r", "").Split('\n');
            this.Text = "SQLエディタ - " + dbName + "." + name;
        }

        private void SQLEditorForm_Load(object sender, EventArgs e)
        {
            // 通知先がなければ反映できない
            mnuUpdate.Enabled = (NotifyUpdateEditor != null);
        }

        private void mnuUpdate_Click(object sender, EventArgs e)
        {
            if (NotifyUpdateEditor != null)
            {
                NotifyUpdateEditor(txtSql.Lines);
            }
        }

        private void SQLEditorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (NotifyCloseEditor != null)
            {
                NotifyCloseEditor(txtSql.Lines);
            }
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSql
            // 
            this.txtSql.AcceptsReturn = true;
            this.txtSql.AcceptsTab = true;
            this.txtSql.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSql.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtSql.Location = new System.Drawing.Point(0, 24);
            this.txtSql.Multiline = true;
            this.txtSql.Name = "txtSql";
            this.txtSql.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSql.Size = new System.Drawing.Size(584, 378);
            this.txtSql.TabIndex = 0;
            this.txtSql.WordWrap = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUpdate});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(584, 24);
            this.menuStrip1.TabIndex = 1;
            // 
            // mnuUpdate
            // 
            this.mnuUpdate.Name = "mnuUpdate";
            this.mnuUpdate.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mnuUpdate.Size = new System.Drawing.Size(140, 20);
            this.mnuUpdate.Text = "エディタの内容を反映(&U)";
            this.mnuUpdate.Click += new System.EventHandler(this.mnuUpdate_Click);
            // 
            // SQLEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 402);
            this.Controls.Add(this.txtSql);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "SQLEditorForm";
            this.ShowIcon = false;
            this.Text = "SQLエディタ";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SQLEditorForm_FormClosed);
            this.Load += new System.EventHandler(this.SQLEditorForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
