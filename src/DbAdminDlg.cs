/*
 * Manages the local MySQL service and its settings file through CommonObject.localServer. Load
 * shows the service name and state, then reads the settings file into confData and fills the list
 * view, disabling the whole editing group if reading throws. Start and Stop call the server
 * object, refresh the buttons through ShowState, and raise OnSessionStart or OnSessionStop only
 * when the call returns zero. Editing changes only the list row and confData and sets modified;
 * nothing is written until OK, which writes the file and, when some lines cannot be replaced,
 * offers a full rewrite through SaveAll.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace MyWinGUI
{
	/// <summary>
	/// ローカルの MySQL サーバの管理ダイアログ (サービスの開始・停止と設定ファイルの編集)
	/// </summary>
	public class DbAdminDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblServiceName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblState;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lblConfFile;
		private System.Windows.Forms.ListView lvwConf;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.Button btnSet;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		/// <summary> サービスを開始したとき </summary>
		public event SessionStart OnSessionStart;
		/// <summary> サービスを停止したとき </summary>
		public event SessionStop OnSessionStop;

		private string confFile;							// 設定ファイル (my.ini/my.cnf)
		/// <summary>
		/// Filled by Load, and its keys double as each list item's text and name, which lets
		/// btnSet_Click write an edit back by item.Text.
		/// </summary>
		private Dictionary<string,string> confData = null;	// 設定ファイルの内容 ("セクション.項目" → 値)
		/// <summary>
		/// When this is false, OK closes the dialog without touching the file.
		/// </summary>
		private bool modified = false;						// 設定を変更したとき true

		public DbAdminDlg()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lblServiceName = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblState = new System.Windows.Forms.Label();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lblConfFile = new System.Windows.Forms.Label();
			this.lvwConf = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.btnSet = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnStop);
			this.groupBox1.Controls.Add(this.btnStart);
			this.groupBox1.Controls.Add(this.lblState);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.lblServiceName);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(10, 10);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(460, 76);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "MySQLサービス";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "サービス名";
			// 
			// lblServiceName
			// 
			this.lblServiceName.AutoSize = true;
			this.lblServiceName.Location = new System.Drawing.Point(100, 22);
			this.lblServiceName.Name = "lblServiceName";
			this.lblServiceName.Size = new System.Drawing.Size(11, 12);
			this.lblServiceName.TabIndex = 1;
			this.lblServiceName.Text = "-";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "状態";
			// 
			// lblState
			// 
			this.lblState.AutoSize = true;
			this.lblState.Location = new System.Drawing.Point(100, 48);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(11, 12);
			this.lblState.TabIndex = 3;
			this.lblState.Text = "-";
			// 
			// btnStart
			// 
			this.btnStart.Location = new System.Drawing.Point(280, 42);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(80, 24);
			this.btnStart.TabIndex = 4;
			this.btnStart.Text = "開始(&S)";
			this.btnStart.UseVisualStyleBackColor = true;
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// btnStop
			// 
			this.btnStop.Location = new System.Drawing.Point(366, 42);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(80, 24);
			this.btnStop.TabIndex = 5;
			this.btnStop.Text = "停止(&T)";
			this.btnStop.UseVisualStyleBackColor = true;
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btnSet);
			this.groupBox2.Controls.Add(this.txtValue);
			this.groupBox2.Controls.Add(this.lvwConf);
			this.groupBox2.Controls.Add(this.lblConfFile);
			this.groupBox2.Location = new System.Drawing.Point(10, 94);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(460, 262);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "設定ファイル";
			// 
			// lblConfFile
			// 
			this.lblConfFile.AutoEllipsis = true;
			this.lblConfFile.Location = new System.Drawing.Point(16, 20);
			this.lblConfFile.Name = "lblConfFile";
			this.lblConfFile.Size = new System.Drawing.Size(430, 12);
			this.lblConfFile.TabIndex = 0;
			this.lblConfFile.Text = "-";
			// 
			// lvwConf
			// 
			this.lvwConf.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2});
			this.lvwConf.FullRowSelect = true;
			this.lvwConf.HideSelection = false;
			this.lvwConf.Location = new System.Drawing.Point(16, 40);
			this.lvwConf.MultiSelect = false;
			this.lvwConf.Name = "lvwConf";
			this.lvwConf.Size = new System.Drawing.Size(430, 180);
			this.lvwConf.TabIndex = 1;
			this.lvwConf.UseCompatibleStateImageBehavior = false;
			this.lvwConf.View = System.Windows.Forms.View.Details;
			this.lvwConf.SelectedIndexChanged += new System.EventHandler(this.lvwConf_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "項目";
			this.columnHeader1.Width = 200;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "値";
			this.columnHeader2.Width = 200;
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point(16, 228);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(344, 19);
			this.txtValue.TabIndex = 2;
			// 
			// btnSet
			// 
			this.btnSet.Location = new System.Drawing.Point(366, 226);
			this.btnSet.Name = "btnSet";
			this.btnSet.Size = new System.Drawing.Size(80, 24);
			this.btnSet.TabIndex = 3;
			this.btnSet.Text = "変更(&M)";
			this.btnSet.UseVisualStyleBackColor = true;
			this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(304, 364);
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
			this.btnCancel.Location = new System.Drawing.Point(390, 364);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// DbAdminDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 396);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DbAdminDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MySQLサーバの管理";
			this.Load += new System.EventHandler(this.DbAdminDlg_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// ロード時の処理  サービスの状態と設定ファイルを表示する
		/// </summary>
		private void DbAdminDlg_Load(object sender, EventArgs e)
		{
			lblServiceName.Text = CommonObject.localServer.ServiceName;
			ShowState();

			// The settings file path is the server's Path joined with its ConfFileName.
			confFile = Path.Combine(CommonObject.localServer.Path, CommonObject.localServer.ConfFileName);
			lblConfFile.Text = confFile;
			try
			{
				confData = CommonObject.localServer.ReadConfFile(confFile);
				foreach (string key in confData.Keys)
				{
					ListViewItem item = new ListViewItem(key);
					item.Name = key;
					item.SubItems.Add(confData[key]);
					lvwConf.Items.Add(item);
				}
			}
			catch (Exception exp)
			{
				// 設定ファイルが読めないときは編集できない
				groupBox2.Enabled = false;
				Logging.AddLog("設定ファイルを読めません " + exp.Message, MyLogType.Error);
			}
		}

		/// <summary>
		/// サービスの状態を表示する
		/// </summary>
		private void ShowState()
		{
			string state = CommonObject.localServer.State;
			// Any state other than exactly "Running" counts as stopped, so exactly one of Start
			// and Stop is enabled.
			lblState.Text = state == "Running" ? "実行中 (Running)" : "停止中 (" + state + ")";
			btnStart.Enabled = state != "Running";
			btnStop.Enabled = state == "Running";
		}

		/// <summary>
		/// サービスの開始
		/// </summary>
		private void btnStart_Click(object sender, EventArgs e)
		{
			// The call runs inside the click handler, so the dialog does not respond until Start
			// returns; the wait cursor covers only that time.
			this.UseWaitCursor = true;
			object ret = CommonObject.localServer.Start();
			this.UseWaitCursor = false;
			// State is refreshed before the result is checked, so the buttons match the service
			// even after a failure.
			ShowState();
			// Success means a non-null return that converts to 0; any other value, such as 1,
			// shows the error and raises no event.
			if (ret == null || Convert.ToInt32(ret) != 0)
			{
				MessageBox.Show("MySQLサービスを開始できませんでした。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (OnSessionStart != null)
			{
				OnSessionStart(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// サービスの停止
		/// </summary>
		private void btnStop_Click(object sender, EventArgs e)
		{
			// Only a Yes answer goes on to stop the service.
			if (MessageBox.Show("MySQLサービスを停止します。実行中の処理はすべて中止されます。\nよろしいですか?", "確認",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			this.UseWaitCursor = true;
			object ret = CommonObject.localServer.Stop();
			this.UseWaitCursor = false;
			ShowState();
			if (ret == null || Convert.ToInt32(ret) != 0)
			{
				MessageBox.Show("MySQLサービスを停止できませんでした。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (OnSessionStop != null)
			{
				OnSessionStop(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// 選択した項目の値を表示する
		/// </summary>
		private void lvwConf_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lvwConf.SelectedItems.Count > 0)
			{
				// When the selection is cleared, the box keeps its last text, and btnSet_Click
				// then refuses to act.
				txtValue.Text = lvwConf.SelectedItems[0].SubItems[1].Text;
			}
		}

		/// <summary>
		/// 選択した項目の値を変更する (OK で設定ファイルに書く)
		/// </summary>
		private void btnSet_Click(object sender, EventArgs e)
		{
			if (lvwConf.SelectedItems.Count == 0)
			{
				MessageBox.Show("変更する項目を選択してください。", "エラー");
				return;
			}
			ListViewItem item = lvwConf.SelectedItems[0];
			// Updates both the visible row and confData under the same key; the file itself waits
			// for OK.
			item.SubItems[1].Text = txtValue.Text;
			confData[item.Text] = txtValue.Text;
			modified = true;
		}

		/// <summary>
		/// OK ボタン  変更した設定を設定ファイルに書く
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			if (modified)
			{
				try
				{
					// A false result means some lines could not be replaced. Declining the rewrite
					// returns without setting DialogResult, so the dialog stays open with the
					// edits kept.
					if (CommonObject.localServer.WriteConfFile(confFile, confData) == false)
					{
						// 置き換えられない行があるときは、コメントを除いてすべて書き直す
						if (MessageBox.Show("設定ファイルの一部の行を置き換えられませんでした。\nコメントを除いてすべての設定を書き直しますか?", "確認",
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
						{
							return;
						}
						CommonObject.localServer.SaveAll(confFile, confData);
					}
				}
				catch (Exception exp)
				{
					// A failed save also keeps the dialog open, so the user can try again or
					// cancel.
					MessageBox.Show("設定ファイルを保存できませんでした。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					Logging.AddLog("設定ファイルの保存に失敗 " + exp.Message, MyLogType.Error);
					return;
				}
				MessageBox.Show("設定ファイルを保存しました。MySQLサービスを再起動すると有効になります。", "結果", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			// Reached when nothing was changed or the save succeeded; setting DialogResult closes
			// the modal dialog.
			this.DialogResult = DialogResult.OK;
		}
	}
}
