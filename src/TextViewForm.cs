/*
 * Read-only multi-line text viewer. TextContent splits incoming text into lines for the box. When
 * RefreshMenu has made the menu bar visible, F5 or the menu item rebuilds the text from the
 * operations in CommonObject.dataWriter, one per line. Closing the form raises NotifyClose so the
 * owner can react.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// テキストの表示専用ビュア
    /// </summary>
    public class TextViewForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox txtContent;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnuRefresh;

        /// <summary>
        /// ウィンドウが閉じられたときに通知する
        /// </summary>
        public event CloseForm NotifyClose;

        public TextViewForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 表示するテキスト
        /// </summary>
        public string TextContent
        {
            // Dropping "\r" before splitting on "\n" turns "a\r\nb" into the lines "a" and "b", so
            // CRLF and LF text look the same. A null value throws here.
            set { txtContent.Lines = value.Replace("\r", "").Split('\n'); }
        }

        /// <summary>
        /// true のとき、データ編集コマンドを読み直す「最新の情報に更新」メニューを表示する
        /// </summary>
        public bool RefreshMenu
        {
            set { menuStrip1.Visible = value; }
        }

        private void mnuRefresh_Click(object sender, EventArgs e)
        {
            // 未反映のデータ編集コマンドを表示する
            StringBuilder sb = new StringBuilder();
            // With no dataWriter the builder stays empty, and the box is cleared.
            if (CommonObject.dataWriter != null)
            {
                foreach (DatabaseOperation op in CommonObject.dataWriter)
                {
                    // Every operation ends with "\n", so the text "op1\nop2\n" splits into two
                    // lines plus a trailing empty one.
                    sb.Append(op.ToString() + "\n");
                }
            }
            TextContent = sb.ToString();
        }

        private void TextViewForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Raised only when something has subscribed; with no handlers the close passes
            // silently.
            if (NotifyClose != null)
            {
                NotifyClose();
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
            this.txtContent = new System.Windows.Forms.TextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtContent
            // 
            this.txtContent.BackColor = System.Drawing.SystemColors.Window;
            this.txtContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtContent.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtContent.Location = new System.Drawing.Point(0, 24);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.ReadOnly = true;
            this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtContent.Size = new System.Drawing.Size(584, 338);
            this.txtContent.TabIndex = 0;
            this.txtContent.WordWrap = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRefresh});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(584, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Visible = false;
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Name = "mnuRefresh";
            this.mnuRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuRefresh.Size = new System.Drawing.Size(120, 20);
            this.mnuRefresh.Text = "最新の情報に更新(&R)";
            this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
            // 
            // TextViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 362);
            this.Controls.Add(this.txtContent);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "TextViewForm";
            this.ShowIcon = false;
            this.Text = "テキストビュア";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TextViewForm_FormClosed);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
