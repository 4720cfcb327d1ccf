/*
 * Dialog that assembles a MySQL CREATE VIEW statement from a name, optional OR REPLACE, ALGORITHM
 * and WITH CHECK OPTION settings, and a SELECT text. CreateSqlCommand rebuilds the statement from
 * the controls unless the user changed it in the SQL edit dialog. In that case the edited text is
 * kept in result and used as is. On OK the final statement is exposed through SqlCommand and added
 * to the shared history.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace MyWinGUI
{
	/// <summary>
	/// ビューの新規作成ダイアログ
	/// </summary>
	public class NewViewDlg : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox cbxAlgorithm;

		private System.Windows.Forms.CheckBox chkAlgorithm;
		private System.Windows.Forms.CheckBox chkReplace;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtViewName;
		private System.Windows.Forms.ComboBox cbxWith;
		private System.Windows.Forms.CheckBox chkWith;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button btnBuilder;
		private System.Windows.Forms.TextBox txtSelect;
		private System.Windows.Forms.Button btnEditSQL;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// Once non-empty, btnOK_Click uses this text as is, so later changes to the controls no
		/// longer alter it.
		/// </summary>
		private string result = "";	// 生成したSQL文を格納する
		
		public NewViewDlg()
		{
			InitializeComponent();
		}

		private void NewViewDlg_Load(object sender, EventArgs e)
		{
			// Selecting the first items gives the combo boxes non-empty Text before they can be
			// enabled and read.
			cbxAlgorithm.SelectedIndex = 0;
			cbxWith.SelectedIndex = 0;
		}

		private void chkAlgorithm_CheckedChanged(object sender, EventArgs e)
		{
			cbxAlgorithm.Enabled = chkAlgorithm.Checked;
		}

		private void chkWith_Click(object sender, EventArgs e)
		{
			cbxWith.Enabled = chkWith.Checked;
		}

		private void btnBuilder_Click(object sender, EventArgs e)
		{
			FindDlg dlg = new FindDlg();
			dlg.Caption = "SELECTビルダ";
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// Replaces whatever SELECT text was typed; cancelling the builder leaves it
				// unchanged.
				txtSelect.Text = dlg.SqlCommand;
			}
		}

		private void btnEditSQL_Click(object sender, EventArgs e)
		{
			// SQLの手動編集ダイアログを起動する

			SQLEditDlg dlg = new SQLEditDlg();
			dlg.SqlCommandText = CreateSqlCommand();
			dlg.Pattern = "^CREATE (OR REPLACE )?(ALGORITHM=\\w+ )?VIEW";
			// The editor starts from the freshly built statement; result is set only when the edit
			// was both confirmed and modified.
			if (dlg.ShowDialog() == DialogResult.OK && dlg.Modified)
			{
				result = dlg.SqlCommandText;
			}
		}

		public string SqlCommand
		{
			get { return result; }
		}

		protected string CreateSqlCommand()
		{
			System.Text.StringBuilder strbuff = new System.Text.StringBuilder();

			if (chkReplace.Checked)
			{
				strbuff.Append("CREATE OR REPLACE ");
			}
			else
			{
				strbuff.Append("CREATE ");
			}

			if (chkAlgorithm.Checked)
			{
				strbuff.Append("ALGORITHM=");
				strbuff.Append(cbxAlgorithm.Text + " ");
			}
			strbuff.Append("VIEW ");
			// An empty view name or SELECT returns an empty string, which btnOK_Click treats as
			// the error signal.
			if (txtViewName.Text.Length == 0)
			{
				return "";
			}
			strbuff.Append(txtViewName.Text + " ");
			strbuff.Append("AS ");
			if (txtSelect.Text.Length == 0)
			{
				return "";
			}
			strbuff.Append(txtSelect.Text);
			if (chkWith.Checked)
			{
				strbuff.Append( " WITH ");
				strbuff.Append(cbxWith.Text);
				strbuff.Append(" CHECK OPTION");
			}

			// With REPLACE, MERGE, name v1, SELECT 1 and LOCAL chosen, this returns CREATE OR
			// REPLACE ALGORITHM=MERGE VIEW v1 AS SELECT 1 WITH LOCAL CHECK OPTION.
			return strbuff.ToString();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// SQL文を生成する
			if (result.Length == 0)
			{
				result = CreateSqlCommand();
				if (result == "")
				{
					System.Windows.Forms.MessageBox.Show("ビューの名前が指定されていないか、SELECTが指定されていません。", "エラー");
					return;
				}
			}

			// DialogResult is set before the history call and Close, so the caller sees OK.
			DialogResult = DialogResult.OK;
			CommonObject.SqlHistory.Add(result);	// 実行したSQLを履歴に登録する

			Close();
		}

		public string ViewName
		{
			get { return txtViewName.Text; }
		}
		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtViewName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.chkReplace = new System.Windows.Forms.CheckBox();
			this.chkAlgorithm = new System.Windows.Forms.CheckBox();
			this.cbxAlgorithm = new System.Windows.Forms.ComboBox();
			this.chkWith = new System.Windows.Forms.CheckBox();
			this.cbxWith = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.txtSelect = new System.Windows.Forms.TextBox();
			this.btnBuilder = new System.Windows.Forms.Button();
			this.btnEditSQL = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbxWith);
			this.groupBox1.Controls.Add(this.chkWith);
			this.groupBox1.Controls.Add(this.cbxAlgorithm);
			this.groupBox1.Controls.Add(this.chkAlgorithm);
			this.groupBox1.Controls.Add(this.chkReplace);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtViewName);
			this.groupBox1.Location = new System.Drawing.Point(10, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(531, 137);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "作成オプション";
			// 
			// txtViewName
			// 
			this.txtViewName.Location = new System.Drawing.Point(114, 27);
			this.txtViewName.Name = "txtViewName";
			this.txtViewName.Size = new System.Drawing.Size(269, 19);
			this.txtViewName.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(20, 30);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "ビューの名前";
			// 
			// chkReplace
			// 
			this.chkReplace.AutoSize = true;
			this.chkReplace.Location = new System.Drawing.Point(22, 58);
			this.chkReplace.Name = "chkReplace";
			this.chkReplace.Size = new System.Drawing.Size(127, 16);
			this.chkReplace.TabIndex = 2;
			this.chkReplace.Text = "REPLACEを使用する";
			this.chkReplace.UseVisualStyleBackColor = true;
			// 
			// chkAlgorithm
			// 
			this.chkAlgorithm.AutoSize = true;
			this.chkAlgorithm.Location = new System.Drawing.Point(22, 81);
			this.chkAlgorithm.Name = "chkAlgorithm";
			this.chkAlgorithm.Size = new System.Drawing.Size(184, 16);
			this.chkAlgorithm.TabIndex = 3;
			this.chkAlgorithm.Text = "ALGORITHMオプションを指定する";
			this.chkAlgorithm.UseVisualStyleBackColor = true;
			this.chkAlgorithm.CheckedChanged += new System.EventHandler(this.chkAlgorithm_CheckedChanged);
			// 
			// cbxAlgorithm
			// 
			this.cbxAlgorithm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxAlgorithm.Enabled = false;
			this.cbxAlgorithm.FormattingEnabled = true;
			this.cbxAlgorithm.Items.AddRange(new object[] {
            "UNDEFINED",
            "MERGE",
            "TEMPTABLE"});
			this.cbxAlgorithm.Location = new System.Drawing.Point(234, 79);
			this.cbxAlgorithm.Name = "cbxAlgorithm";
			this.cbxAlgorithm.Size = new System.Drawing.Size(149, 20);
			this.cbxAlgorithm.TabIndex = 4;
			// 
			// chkWith
			// 
			this.chkWith.AutoSize = true;
			this.chkWith.Location = new System.Drawing.Point(22, 103);
			this.chkWith.Name = "chkWith";
			this.chkWith.Size = new System.Drawing.Size(146, 16);
			this.chkWith.TabIndex = 5;
			this.chkWith.Text = "WITHオプションを指定する";
			this.chkWith.UseVisualStyleBackColor = true;
			this.chkWith.Click += new System.EventHandler(this.chkWith_Click);
			// 
			// cbxWith
			// 
			this.cbxWith.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxWith.Enabled = false;
			this.cbxWith.FormattingEnabled = true;
			this.cbxWith.Items.AddRange(new object[] {
            "CASCADED",
            "LOCAL"});
			this.cbxWith.Location = new System.Drawing.Point(234, 99);
			this.cbxWith.Name = "cbxWith";
			this.cbxWith.Size = new System.Drawing.Size(149, 20);
			this.cbxWith.TabIndex = 6;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btnBuilder);
			this.groupBox2.Controls.Add(this.txtSelect);
			this.groupBox2.Location = new System.Drawing.Point(11, 153);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(529, 140);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "SELECT文";
			// 
			// txtSelect
			// 
			this.txtSelect.Location = new System.Drawing.Point(13, 19);
			this.txtSelect.Multiline = true;
			this.txtSelect.Name = "txtSelect";
			this.txtSelect.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtSelect.Size = new System.Drawing.Size(503, 85);
			this.txtSelect.TabIndex = 0;
			// 
			// btnBuilder
			// 
			this.btnBuilder.Location = new System.Drawing.Point(416, 110);
			this.btnBuilder.Name = "btnBuilder";
			this.btnBuilder.Size = new System.Drawing.Size(89, 24);
			this.btnBuilder.TabIndex = 1;
			this.btnBuilder.Text = "ビルダ ...";
			this.btnBuilder.UseVisualStyleBackColor = true;
			this.btnBuilder.Click += new System.EventHandler(this.btnBuilder_Click);
			// 
			// btnEditSQL
			// 
			this.btnEditSQL.Location = new System.Drawing.Point(208, 300);
			this.btnEditSQL.Name = "btnEditSQL";
			this.btnEditSQL.Size = new System.Drawing.Size(102, 24);
			this.btnEditSQL.TabIndex = 2;
			this.btnEditSQL.Text = "SQLを確認 ...";
			this.btnEditSQL.UseVisualStyleBackColor = true;
			this.btnEditSQL.Click += new System.EventHandler(this.btnEditSQL_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(328, 300);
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
			this.btnCancel.Location = new System.Drawing.Point(414, 300);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// NewViewDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(551, 336);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnEditSQL);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewViewDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ビューの新規作成";
			this.Load += new System.EventHandler(this.NewViewDlg_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
