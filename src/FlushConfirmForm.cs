/*
 * Shows the pending operations of CommonObject.dataWriter as SQL text, one statement per line, and
 * lets the user edit them before they are applied. Load records the text as first shown so IsDirty
 * can tell whether anything changed, and Commands returns the edited lines trimmed, with blank
 * ones dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// データベースに反映する前に、編集で作られたSQL文を確認・修正するフォーム
    /// </summary>
    public class FlushConfirmForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCommands;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private string originalText = "";     // 表示したときのSQL文

        public FlushConfirmForm()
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
            this.txtCommands = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(389, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "以下のSQL文をデータベースに反映します。必要であれば修正してください。(1行に1文)";
            // 
            // txtCommands
            // 
            this.txtCommands.AcceptsReturn = true;
            this.txtCommands.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCommands.Location = new System.Drawing.Point(12, 32);
            this.txtCommands.Multiline = true;
            this.txtCommands.Name = "txtCommands";
            this.txtCommands.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtCommands.Size = new System.Drawing.Size(576, 250);
            this.txtCommands.TabIndex = 1;
            this.txtCommands.WordWrap = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(422, 292);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "反映(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(508, 292);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FlushConfirmForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(600, 326);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtCommands);
            this.Controls.Add(this.label1);
            this.MinimizeBox = false;
            this.Name = "FlushConfirmForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "データベースへの反映の確認";
            this.Load += new System.EventHandler(this.FlushConfirmForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void FlushConfirmForm_Load(object sender, EventArgs e)
        {
            // 反映待ちの操作をSQL文にして並べる
            List<string> lines = new List<string>();
            foreach (DatabaseOperation op in CommonObject.dataWriter)
            {
                lines.Add(op.ToString());
            }
            txtCommands.Lines = lines.ToArray();
            // Taken after Lines is set, so the comparison uses the same line breaks the text box
            // itself produces.
            originalText = txtCommands.Text;
        }

        /// <summary>
        /// 利用者がSQL文を修正したかどうか
        /// </summary>
        public bool IsDirty
        {
            // Any edit makes this true, even added blank lines, although Commands may then return
            // the same statements.
            get { return txtCommands.Text != originalText; }
        }

        /// <summary>
        /// 修正後のSQL文 (空行は除く)
        /// </summary>
        public string[] Commands
        {
            get
            {
                List<string> commands = new List<string>();
                foreach (string line in txtCommands.Lines)
                {
                    // A line made only of spaces is dropped, so "  DELETE ...  " followed by an
                    // empty line yields a single command with its spaces removed.
                    if (line.Trim().Length > 0)
                    {
                        commands.Add(line.Trim());
                    }
                }
                return commands.ToArray();
            }
        }
    }
}
