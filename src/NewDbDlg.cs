/*
 * Asks for a new database name and an optional character set. Load fills a drop-down list from the
 * first column of each row of DbUtils.CharSet and selects the first entry. The list is enabled
 * only while its check box is ticked. After OK the caller reads DbName and Charset.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace MyWinGUI
{
	/// <summary>
	/// データベースの新規作成ダイアログ
	/// </summary>
	public class NewDbDlg : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtDbName;
		private System.Windows.Forms.CheckBox chkCharset;
		private System.Windows.Forms.ComboBox cbxCharset;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public NewDbDlg()
		{
			InitializeComponent();
		}

		private void NewDbDlg_Load(object sender, EventArgs e)
		{
			// サーバーで使用できる文字コードの一覧
			foreach (DataRow drow in DbUtils.CharSet.Rows)
			{
				cbxCharset.Items.Add(drow[0].ToString());
			}
			if (cbxCharset.Items.Count > 0)
			{
				cbxCharset.SelectedIndex = 0;
			}
		}

		private void chkCharset_CheckedChanged(object sender, EventArgs e)
		{
			cbxCharset.Enabled = chkCharset.Checked;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The name is not trimmed, so only a wholly empty box is refused and spaces are
			// returned as typed.
			if (txtDbName.Text.Length == 0)
			{
				MessageBox.Show("データベース名が指定されていません。", "エラー");
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// 作成するデータベースの名前
		/// </summary>
		public string DbName
		{
			get { return txtDbName.Text; }
		}

		/// <summary>
		/// データベースの文字コード (指定しない場合はサーバーの既定なので "")
		/// </summary>
		public string Charset
		{
			// With the box unchecked this returns "" even when an entry is selected in the
			// disabled list.
			get { return chkCharset.Checked ? cbxCharset.Text : ""; }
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
			this.txtDbName = new System.Windows.Forms.TextBox();
			this.chkCharset = new System.Windows.Forms.CheckBox();
			this.cbxCharset = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(77, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "データベース名";
			// 
			// txtDbName
			// 
			this.txtDbName.Location = new System.Drawing.Point(134, 17);
			this.txtDbName.Name = "txtDbName";
			this.txtDbName.Size = new System.Drawing.Size(210, 19);
			this.txtDbName.TabIndex = 1;
			// 
			// chkCharset
			// 
			this.chkCharset.AutoSize = true;
			this.chkCharset.Location = new System.Drawing.Point(16, 52);
			this.chkCharset.Name = "chkCharset";
			this.chkCharset.Size = new System.Drawing.Size(112, 16);
			this.chkCharset.TabIndex = 2;
			this.chkCharset.Text = "文字コードを指定";
			this.chkCharset.UseVisualStyleBackColor = true;
			this.chkCharset.CheckedChanged += new System.EventHandler(this.chkCharset_CheckedChanged);
			// 
			// cbxCharset
			// 
			this.cbxCharset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxCharset.Enabled = false;
			this.cbxCharset.FormattingEnabled = true;
			this.cbxCharset.Location = new System.Drawing.Point(134, 50);
			this.cbxCharset.Name = "cbxCharset";
			this.cbxCharset.Size = new System.Drawing.Size(210, 20);
			this.cbxCharset.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(178, 88);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(264, 88);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// NewDbDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 124);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.cbxCharset);
			this.Controls.Add(this.chkCharset);
			this.Controls.Add(this.txtDbName);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewDbDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "データベースの新規作成";
			this.Load += new System.EventHandler(this.NewDbDlg_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
