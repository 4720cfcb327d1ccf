/*
 * Shows the InnoDB status text from DbUtils.INNODB_Status in a rich text box, built as
 * hand-written RTF on load so that dashed section headings appear blue and bold.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MyWinGUI
{
	public class InnoDbStatusForm : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Button button1;

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// コードエディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(6, 7);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(556, 219);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(466, 232);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 24);
            this.button1.TabIndex = 1;
            this.button1.Text = "閉じる";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // InnoDbStatusForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 266);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.richTextBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InnoDbStatusForm";
            this.ShowIcon = false;
            this.Text = "INNODB データベースエンジンの状態";
            this.Load += new System.EventHandler(this.InnoDbStatusForm_Load);
            this.ResumeLayout(false);
		}
		#endregion

		public InnoDbStatusForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
		
		private void InnoDbStatusForm_Load(object sender, EventArgs e)
		{
            // INNODB データベースエンジンの状態をロードする
 
            string[] lines = string.Join("\n", DbUtils.INNODB_Status).Split('\n');   // 状態は改行を含む1つの文字列
            // A heading starts at a line beginning with four dashes and ends at the next line
            // ending with four dashes; while inside, only the end pattern is checked.
            System.Text.RegularExpressions.Regex regEx1
                = new System.Text.RegularExpressions.Regex("^\\-\\-\\-\\-");
            System.Text.RegularExpressions.Regex regEx2
                = new System.Text.RegularExpressions.Regex("\\-\\-\\-\\-$");
            bool header = false;    // 見出しの線の間
            for (int i = 0; i < lines.Length; i++)
            {
                // RTF の特別な文字と ASCII 以外の文字をエスケープする
                lines[i] = System.Text.RegularExpressions.Regex.Replace(lines[i], @"[\\{}]|[^\x00-\x7f]",
                    m => (m.Value[0] < 0x80) ? @"\" + m.Value : @"\u" + (short)m.Value[0] + "?");
                if (!header && regEx1.IsMatch(lines[i]))
                {
                    // \cf1 picks the first colour defined in the table below (blue) and \b starts
                    // bold; the closing line resets with \cf0 and \b0.
                    lines[i] = @"\cf1\b " + lines[i];
                    header = true;
                }
                else if (regEx2.IsMatch(lines[i]))
                {
                    lines[i] = lines[i] + @"\cf0\b0 ";
                    header = false;
                }
            }
            // Lines are joined with \par paragraph breaks; the colour table's first entry is
            // empty, so colour 0 is the default colour.
            richTextBox1.Rtf = @"{\rtf1{\colortbl ;\red0\green0\blue255;}" + string.Join(@"\par ", lines) + "}";
		}

		private void button1_Click(object sender, EventArgs e)
		{
            Close();
		}
	}
}
