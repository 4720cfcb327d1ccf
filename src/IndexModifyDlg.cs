/*
 * A modal dialog for editing an index definition as SQL text. The constructor stores the database,
 * table and index names, and Load shows them joined by slashes and fills the editor with the text
 * from DbUtils.GetShowCreateIndex. OK closes with DialogResult.OK only when the editor is not
 * blank, and the caller then reads SqlCommand.
 */
using System;
using System.Windows.Forms;

namespace MyWinGUI
{
	/// <summary>
	/// インデックス定義の変更ダイアログ
	/// </summary>
	public class IndexModifyDlg : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtIndexName;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtSqlCommand;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private string dbName;
		private string tableName;
		private string indexName;

		public IndexModifyDlg(string db, string table, string index)
		{
			InitializeComponent();
			dbName = db;
			tableName = table;
			indexName = index;
		}

		private void IndexModifyDlg_Load(object sender, EventArgs e)
		{
			txtIndexName.Text = dbName + "/" + tableName + "/" + indexName;

			// 現在の定義から始める
			txtSqlCommand.Text = DbUtils.GetShowCreateIndex(dbName, tableName, indexName);
			// An empty result leaves OK disabled, so the user can still type but can only cancel,
			// and no definition is returned.
			if (txtSqlCommand.Text.Length == 0)
			{
				MessageBox.Show("インデックスの定義を取得できません。", "エラー");
				btnOK.Enabled = false;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Trim makes text of only spaces or line breaks count as empty, but SqlCommand returns
			// the text untrimmed.
			if (txtSqlCommand.Text.Trim().Length == 0)
			{
				MessageBox.Show("インデックスの定義が指定されていません。", "エラー");
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// インデックスの新しい定義 (CREATE INDEX 文)
		/// </summary>
		public string SqlCommand
		{
			get { return txtSqlCommand.Text; }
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtIndexName = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtSqlCommand = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(59, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "インデックス";
			// 
			// txtIndexName
			// 
			this.txtIndexName.Location = new System.Drawing.Point(100, 15);
			this.txtIndexName.Name = "txtIndexName";
			this.txtIndexName.ReadOnly = true;
			this.txtIndexName.Size = new System.Drawing.Size(320, 19);
			this.txtIndexName.TabIndex = 1;
			this.txtIndexName.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtSqlCommand);
			this.groupBox1.Location = new System.Drawing.Point(10, 44);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(520, 120);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "インデックスの定義";
			// 
			// txtSqlCommand
			// 
			this.txtSqlCommand.AcceptsReturn = true;
			this.txtSqlCommand.Location = new System.Drawing.Point(13, 19);
			this.txtSqlCommand.Multiline = true;
			this.txtSqlCommand.Name = "txtSqlCommand";
			this.txtSqlCommand.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtSqlCommand.Size = new System.Drawing.Size(494, 88);
			this.txtSqlCommand.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(364, 172);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(450, 172);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// IndexModifyDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(540, 206);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.txtIndexName);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IndexModifyDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "インデックス定義の変更";
			this.Load += new System.EventHandler(this.IndexModifyDlg_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
