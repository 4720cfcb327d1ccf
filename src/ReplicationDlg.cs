/*
 * Turns the server behind the current connection into a replica of a master given as host or
 * host:port. On load it fills the host and user boxes from saved settings and lists this server's
 * slave and master status in the list view; Start, Stop and Refresh each end by rebuilding that
 * list. Start connects to the master with the admin account, grants replication rights to the
 * replication account, reads the master's binary log file and position, then reconfigures and
 * starts replication through the current connection. Only the host and the two user names are
 * saved, and only after a successful start.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace MyWinGUI
{
	/// <summary>
	/// レプリケーションのダイアログ  現在のサーバをマスターのスレーブ (レプリカ) にする
	/// </summary>
	public class ReplicationDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtHost;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtMasterUser;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtMasterPassword;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ListView lvwStatus;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Button btnCancel;

		public ReplicationDlg()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtHost = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtMasterUser = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtMasterPassword = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lvwStatus = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtMasterPassword);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.txtMasterUser);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtHost);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(10, 10);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(460, 100);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "マスター";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(113, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "ホスト (ホスト:ポート)";
			// 
			// txtHost
			// 
			this.txtHost.Location = new System.Drawing.Point(150, 19);
			this.txtHost.Name = "txtHost";
			this.txtHost.Size = new System.Drawing.Size(290, 19);
			this.txtHost.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "管理ユーザー";
			// 
			// txtMasterUser
			// 
			this.txtMasterUser.Location = new System.Drawing.Point(150, 45);
			this.txtMasterUser.Name = "txtMasterUser";
			this.txtMasterUser.Size = new System.Drawing.Size(150, 19);
			this.txtMasterUser.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(16, 74);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "パスワード";
			// 
			// txtMasterPassword
			// 
			this.txtMasterPassword.Location = new System.Drawing.Point(150, 71);
			this.txtMasterPassword.Name = "txtMasterPassword";
			this.txtMasterPassword.PasswordChar = '*';
			this.txtMasterPassword.Size = new System.Drawing.Size(150, 19);
			this.txtMasterPassword.TabIndex = 5;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.txtPassword);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.txtUser);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Location = new System.Drawing.Point(10, 116);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(460, 74);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "レプリケーション用のアカウント (マスターに作成する)";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(16, 22);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(41, 12);
			this.label4.TabIndex = 0;
			this.label4.Text = "ユーザー";
			// 
			// txtUser
			// 
			this.txtUser.Location = new System.Drawing.Point(150, 19);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(150, 19);
			this.txtUser.TabIndex = 1;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(16, 48);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(53, 12);
			this.label5.TabIndex = 2;
			this.label5.Text = "パスワード";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(150, 45);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(150, 19);
			this.txtPassword.TabIndex = 3;
			// 
			// btnStart
			// 
			this.btnStart.Location = new System.Drawing.Point(244, 196);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(140, 24);
			this.btnStart.TabIndex = 2;
			this.btnStart.Text = "レプリケーション開始(&S)";
			this.btnStart.UseVisualStyleBackColor = true;
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// btnStop
			// 
			this.btnStop.Location = new System.Drawing.Point(390, 196);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(80, 24);
			this.btnStop.TabIndex = 3;
			this.btnStop.Text = "停止(&T)";
			this.btnStop.UseVisualStyleBackColor = true;
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.btnRefresh);
			this.groupBox3.Controls.Add(this.lvwStatus);
			this.groupBox3.Location = new System.Drawing.Point(10, 226);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(460, 230);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "このサーバのレプリケーションの状態";
			// 
			// lvwStatus
			// 
			this.lvwStatus.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2});
			this.lvwStatus.FullRowSelect = true;
			this.lvwStatus.Location = new System.Drawing.Point(16, 20);
			this.lvwStatus.Name = "lvwStatus";
			this.lvwStatus.Size = new System.Drawing.Size(430, 170);
			this.lvwStatus.TabIndex = 0;
			this.lvwStatus.UseCompatibleStateImageBehavior = false;
			this.lvwStatus.View = System.Windows.Forms.View.Details;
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
			// btnRefresh
			// 
			this.btnRefresh.Location = new System.Drawing.Point(366, 196);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(80, 24);
			this.btnRefresh.TabIndex = 1;
			this.btnRefresh.Text = "更新(&R)";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(390, 464);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "閉じる";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// ReplicationDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 496);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.btnStop);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReplicationDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "レプリケーション";
			this.Load += new System.EventHandler(this.ReplicationDlg_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// ロード時の処理  前回の設定と現在の状態を表示する
		/// </summary>
		private void ReplicationDlg_Load(object sender, EventArgs e)
		{
			txtHost.Text = CommonObject.PermObject.ReplHost;
			txtUser.Text = CommonObject.PermObject.ReplUser;
			txtMasterUser.Text = CommonObject.PermObject.ReplMasterUser;
			ShowStatus();
		}

		/// <summary>
		/// このサーバのレプリケーションの状態 (SHOW SLAVE STATUS / SHOW MASTER STATUS) を表示する
		/// </summary>
		private void ShowStatus()
		{
			lvwStatus.Items.Clear();
			try
			{
				// With no slave row, one placeholder line is shown; otherwise each column of each
				// row becomes its own name/value line.
				DataTable slave = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, "SHOW SLAVE STATUS").Tables[0];
				if (slave.Rows.Count == 0)
				{
					AddStatus("スレーブ", "設定されていません");
				}
				foreach (DataRow row in slave.Rows)
				{
					foreach (DataColumn col in slave.Columns)
					{
						AddStatus(col.ColumnName, row[col].ToString());
					}
				}
				// An empty result means binary logging is off on this server, and only File and
				// Position are listed.
				DataTable master = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, "SHOW MASTER STATUS").Tables[0];
				if (master.Rows.Count == 0)
				{
					AddStatus("マスター", "バイナリログは無効です");
				}
				foreach (DataRow row in master.Rows)
				{
					AddStatus("マスター: File", row["File"].ToString());
					AddStatus("マスター: Position", row["Position"].ToString());
				}
			}
			catch (Exception exp)
			{
				// Rows added before the failure stay in the list, so slave rows can appear
				// followed by this error line.
				AddStatus("エラー", exp.Message);
				Logging.AddLog("レプリケーションの状態を取得できません " + exp.Message, MyLogType.Error);
			}
		}

		/// <summary>
		/// Adds one list line with the name in the first column and the value as a sub-item in the
		/// second.
		/// </summary>
		private void AddStatus(string name, string value)
		{
			ListViewItem item = new ListViewItem(name);
			item.Name = name;
			item.SubItems.Add(value);
			lvwStatus.Items.Add(item);
		}

		/// <summary>
		/// レプリケーションの開始
		/// マスターでレプリケーション用アカウントに REPLICATION SLAVE を与え、マスターの現在のログ位置からスレーブを開始する (同じマスターなら止めた位置から)
		/// </summary>
		private void btnStart_Click(object sender, EventArgs e)
		{
			if (txtHost.Text.Length == 0 || txtMasterUser.Text.Length == 0 || txtUser.Text.Length == 0)
			{
				MessageBox.Show("マスターのホストと管理ユーザー、レプリケーション用のユーザーを指定してください。", "エラー");
				return;
			}

			try
			{
				// ホスト:ポート (ポートが数でなければエラーを表示する)
				string host = txtHost.Text;
				// "db1:3307" gives host "db1" and port 3307, and "db1" keeps 3306. With a colon at
				// index 0 nothing is split. A non-numeric port makes int.Parse throw, and the
				// catch below shows that error.
				int port = 3306;
				int colon = host.LastIndexOf(':');
				if (colon > 0)
				{
					port = int.Parse(host.Substring(colon + 1));
					host = host.Substring(0, colon);
				}
				string user = MySqlHelper.EscapeString(txtUser.Text);
				string password = MySqlHelper.EscapeString(txtPassword.Text);

				// The finally block resets the cursor, including after the early return when
				// binary logging is off.
				this.UseWaitCursor = true;
				string logFile;
				string logPos;
				MySqlConnectionStringBuilder conn = new MySqlConnectionStringBuilder();
				conn.Server = host;
				conn.Port = (uint)port;
				conn.UserID = txtMasterUser.Text;
				conn.Password = txtMasterPassword.Text;
				using (MySqlConnection master = new MySqlConnection(conn.ConnectionString))
				{
					master.Open();
					// The GRANT runs before the binary-log check, so the account exists on the
					// master even if the start stops there.
					MySqlHelper.ExecuteNonQuery(master, "GRANT REPLICATION SLAVE ON *.* TO '" + user + "'@'%' IDENTIFIED BY '" + password + "'");
					DataTable status = MySqlHelper.ExecuteDataset(master, "SHOW MASTER STATUS").Tables[0];
					if (status.Rows.Count == 0)
					{
						MessageBox.Show("マスターのバイナリログが有効になっていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					logFile = status.Rows[0]["File"].ToString();
					logPos = status.Rows[0]["Position"].ToString();
				}

				// 同じマスターに設定済みなら、止めたところから続ける (START SLAVE のみ)
				DataTable slave = MySqlHelper.ExecuteDataset(CommonObject.CurrentConnection, "SHOW SLAVE STATUS").Tables[0];
				// Both values are compared as strings after the port is split off. Because only
				// host and port are compared, a changed user or password is not passed to the
				// replica when they match.
				bool sameMaster = slave.Rows.Count > 0 && slave.Rows[0]["Master_Host"].ToString() == host && slave.Rows[0]["Master_Port"].ToString() == port.ToString();
				// CHANGE MASTER TO is refused while the replica threads run, so they are stopped
				// first.
				DbUtils.Execute("", "STOP SLAVE");
				// A new master is followed from the file and position just read, so its earlier
				// events are not replayed. logPos is written as an unquoted number.
				if (!sameMaster)
					DbUtils.Execute("", "CHANGE MASTER TO MASTER_HOST='" + MySqlHelper.EscapeString(host) + "', MASTER_PORT=" + port +
					", MASTER_USER='" + user + "', MASTER_PASSWORD='" + password +
					"', MASTER_LOG_FILE='" + MySqlHelper.EscapeString(logFile) + "', MASTER_LOG_POS=" + logPos);
				DbUtils.Execute("", "START SLAVE");

				// These settings are reached only if every statement above returned without an
				// exception.
				CommonObject.PermObject.ReplHost = txtHost.Text;
				CommonObject.PermObject.ReplUser = txtUser.Text;
				CommonObject.PermObject.ReplMasterUser = txtMasterUser.Text;
				MessageBox.Show("レプリケーションを開始しました。", "結果", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (Exception exp)
			{
				MessageBox.Show("レプリケーションを開始できませんでした。\n" + exp.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Logging.AddLog("レプリケーションの開始に失敗 " + exp.Message, MyLogType.Error);
			}
			finally
			{
				this.UseWaitCursor = false;
				ShowStatus();
			}
		}

		/// <summary>
		/// レプリケーションの停止
		/// </summary>
		private void btnStop_Click(object sender, EventArgs e)
		{
			try
			{
				// The replica configuration is kept, so a later Start against the same host and
				// port resumes where it stopped.
				DbUtils.Execute("", "STOP SLAVE");
			}
			catch (Exception exp)
			{
				MessageBox.Show("レプリケーションを停止できませんでした。\n" + exp.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Logging.AddLog("レプリケーションの停止に失敗 " + exp.Message, MyLogType.Error);
			}
			ShowStatus();
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			ShowStatus();
		}
	}
}
