/*
 * Lets the user rewrite a view's SELECT while keeping its other definition clauses. Load switches
 * to the view's database, fetches the CREATE VIEW text and splits it at the quoted view name. The
 * part before the split becomes an ALTER header in a field, and the rest goes into the editor.
 * SqlCommand joins the two, so it is meaningful only after a successful Load.
 */
using System;
using System.Windows.Forms;

namespace MyWinGUI
{
	/// <summary>
	/// ビューの変更ダイアログ
	/// </summary>
	public class ModifyViewDlg : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtViewName;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtSelect;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private string dbName;
		private string viewName;
		private string header = "";	// ALTER ... VIEW `名前` AS の部分

		public ModifyViewDlg(string db, string view)
		{
			InitializeComponent();
			dbName = db;
			viewName = view;
		}

		private void ModifyViewDlg_Load(object sender, EventArgs e)
		{
			txtViewName.Text = dbName + "/" + viewName;

			// 現在の定義を CREATE ... VIEW `名前` AS と SELECT文に分ける
			// (別のデータベースを使用中だと名前がデータベース名付きで返るので、先に切り替える)
			DbUtils.UseDb(dbName);
			string createView = DbUtils.GetShowCreateView(dbName, viewName);
			// Backticks in the name are doubled to match the quoted identifier, so for a view
			// named my`v the search text is " VIEW `my``v` AS ".
			string nameAs = " VIEW `" + viewName.Replace("`", "``") + "` AS ";
			int pos = createView.IndexOf(nameAs);
			if (!createView.StartsWith("CREATE ") || pos < 0)
			{
				MessageBox.Show("ビューの定義を取得できません。" + createView, "エラー");
				btnOK.Enabled = false;
				return;
			}
			// Example: for "CREATE ALGORITHM=UNDEFINED VIEW `v` AS select 1", index 6 is the space
			// after CREATE, so the header is "ALTER ALGORITHM=UNDEFINED VIEW `v` AS " and the
			// editor gets "select 1".
			header = "ALTER" + createView.Substring(6, pos - 6 + nameAs.Length);
			txtSelect.Text = createView.Substring(pos + nameAs.Length);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (txtSelect.Text.Trim().Length == 0)
			{
				MessageBox.Show("SELECT文が指定されていません。", "エラー");
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// ビューを置き換える ALTER VIEW 文
		/// </summary>
		public string SqlCommand
		{
			get { return header + txtSelect.Text; }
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
			this.txtViewName = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtSelect = new System.Windows.Forms.TextBox();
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
			this.label1.Size = new System.Drawing.Size(65, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "ビューの名前";
			// 
			// txtViewName
			// 
			this.txtViewName.Location = new System.Drawing.Point(100, 15);
			this.txtViewName.Name = "txtViewName";
			this.txtViewName.ReadOnly = true;
			this.txtViewName.Size = new System.Drawing.Size(280, 19);
			this.txtViewName.TabIndex = 1;
			this.txtViewName.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtSelect);
			this.groupBox1.Location = new System.Drawing.Point(10, 44);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(520, 180);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "SELECT文";
			// 
			// txtSelect
			// 
			this.txtSelect.AcceptsReturn = true;
			this.txtSelect.Location = new System.Drawing.Point(13, 19);
			this.txtSelect.Multiline = true;
			this.txtSelect.Name = "txtSelect";
			this.txtSelect.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtSelect.Size = new System.Drawing.Size(494, 148);
			this.txtSelect.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(364, 232);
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
			this.btnCancel.Location = new System.Drawing.Point(450, 232);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// ModifyViewDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(540, 266);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.txtViewName);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ModifyViewDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ビューの変更";
			this.Load += new System.EventHandler(this.ModifyViewDlg_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
