/*
 * Lets the user pick a character set from the server's list. On load, the first field of each row
 * in DbUtils.CharSet fills a drop-down list, and after OK the caller reads the choice through
 * Charset.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace MyWinGUI
{
	/// <summary>
	/// 文字コードの選択ダイアログ
	/// </summary>
	public class CharsetChooseDlg : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbxCharset;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public CharsetChooseDlg()
		{
			InitializeComponent();
		}

		private void CharsetChooseDlg_Load(object sender, EventArgs e)
		{
			// サーバーで使用できる文字コードの一覧
			foreach (DataRow drow in DbUtils.CharSet.Rows)
			{
				cbxCharset.Items.Add(drow[0].ToString());
			}
			// When the list is empty nothing is selected, and Charset then returns an empty
			// string.
			if (cbxCharset.Items.Count > 0)
			{
				cbxCharset.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// 選択した文字コード
		/// </summary>
		public string Charset
		{
			// Reads the displayed text of the drop-down, so the value is whatever is selected when
			// the property is read.
			get { return cbxCharset.Text; }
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
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "文字コード";
			// 
			// cbxCharset
			// 
			this.cbxCharset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxCharset.FormattingEnabled = true;
			this.cbxCharset.Location = new System.Drawing.Point(94, 17);
			this.cbxCharset.Name = "cbxCharset";
			this.cbxCharset.Size = new System.Drawing.Size(180, 20);
			this.cbxCharset.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(108, 54);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(194, 54);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// CharsetChooseDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(290, 90);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.cbxCharset);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CharsetChooseDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "文字コードの変更";
			this.Load += new System.EventHandler(this.CharsetChooseDlg_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
