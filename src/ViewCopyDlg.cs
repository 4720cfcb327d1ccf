/*
 * Builds a CREATE VIEW statement that copies an existing view under a new name in the database
 * given to the constructor. The select button fills the source name from ObjectSelectDlg. OK
 * fetches the source's SHOW CREATE VIEW text, cuts everything up to the source name and its AS,
 * and puts a CREATE VIEW with the new name in front. The caller reads SqlCommand and ViewName
 * after an OK result, because this dialog does not run the statement.
 */
using System;
using System.Windows.Forms;

namespace MyWinGUI
{
	/// <summary>
	/// ビューのコピーダイアログ
	/// </summary>
	public class ViewCopyDlg : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtSourceView;
		private System.Windows.Forms.Button btnSelectView;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtViewName;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private string dbName;
		/// <summary>
		/// Stays empty unless OK succeeds.
		/// </summary>
		private string result = "";	// 生成したSQL文を格納する

		public ViewCopyDlg(string db)
		{
			InitializeComponent();
			dbName = db;
		}

		private void btnSelectView_Click(object sender, EventArgs e)
		{
			ObjectSelectDlg dlg = new ObjectSelectDlg(dbName, MyObjectType.View);
			if (dlg.ShowDialog() == DialogResult.OK && dlg.SelectedObjectName.Length > 0)
			{
				txtSourceView.Text = dlg.SelectedObjectName;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (txtSourceView.Text.Length == 0 || txtViewName.Text.Length == 0)
			{
				MessageBox.Show("コピー元のビューまたは新しいビューの名前が指定されていません。", "エラー");
				return;
			}

			// コピー元のビューの SELECT文から新しいビューを作成する
			// (別のデータベースを使用中だと名前がデータベース名付きで返るので、先に切り替える)
			DbUtils.UseDb(dbName);
			string createView = DbUtils.GetShowCreateView(dbName, txtSourceView.Text);
			// Backticks in the name are doubled, as in quoted identifiers, so the source my`v is
			// searched as " VIEW `my``v` AS ".
			string nameAs = " VIEW `" + txtSourceView.Text.Replace("`", "``") + "` AS ";
			int pos = createView.IndexOf(nameAs);
			// When the marker is not found, the fetched text is appended to the error message and
			// the dialog stays open.
			if (pos < 0)
			{
				MessageBox.Show("コピー元のビューの定義を取得できません。" + createView, "エラー");
				return;
			}
			// Everything before the marker, such as algorithm or definer clauses, is dropped. For
			// example, "CREATE ... VIEW `v1` AS select 1" with the new name v2 gives "CREATE VIEW
			// `v2` AS select 1".
			result = "CREATE VIEW `" + txtViewName.Text.Replace("`", "``") + "` AS "
				+ createView.Substring(pos + nameAs.Length);

			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// 新しいビューの名前
		/// </summary>
		public string ViewName
		{
			get { return txtViewName.Text; }
		}

		/// <summary>
		/// 新しいビューを作成する CREATE VIEW 文
		/// </summary>
		public string SqlCommand
		{
			get { return result; }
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
			this.txtSourceView = new System.Windows.Forms.TextBox();
			this.btnSelectView = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.txtViewName = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(85, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "コピー元のビュー";
			// 
			// txtSourceView
			// 
			this.txtSourceView.Location = new System.Drawing.Point(134, 17);
			this.txtSourceView.Name = "txtSourceView";
			this.txtSourceView.Size = new System.Drawing.Size(200, 19);
			this.txtSourceView.TabIndex = 1;
			// 
			// btnSelectView
			// 
			this.btnSelectView.Location = new System.Drawing.Point(342, 15);
			this.btnSelectView.Name = "btnSelectView";
			this.btnSelectView.Size = new System.Drawing.Size(80, 24);
			this.btnSelectView.TabIndex = 2;
			this.btnSelectView.Text = "参照 ...";
			this.btnSelectView.UseVisualStyleBackColor = true;
			this.btnSelectView.Click += new System.EventHandler(this.btnSelectView_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(14, 52);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(107, 12);
			this.label2.TabIndex = 3;
			this.label2.Text = "新しいビューの名前";
			// 
			// txtViewName
			// 
			this.txtViewName.Location = new System.Drawing.Point(134, 49);
			this.txtViewName.Name = "txtViewName";
			this.txtViewName.Size = new System.Drawing.Size(200, 19);
			this.txtViewName.TabIndex = 4;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(256, 84);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(342, 84);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// ViewCopyDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(436, 120);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtViewName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnSelectView);
			this.Controls.Add(this.txtSourceView);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ViewCopyDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ビューのコピー";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
