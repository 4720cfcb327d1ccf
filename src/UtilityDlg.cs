/*
 * Runs MySQL command-line tools (mysqladmin, mysqlcheck, mysqldump, and mysql via cmd.exe), an
 * in-process SQL file executor, and user-configured external tools, all from one fixed tabbed
 * dialog. Each handler builds an argument string from CommonObject's current user and password
 * plus the selected controls, starts one of four designer-created Process components, and shows
 * the collected output in a text box. process1 is shared by the admin, check and dump tabs, and
 * its FileName and Arguments are rewritten before every Start. process2 opens files, process3 runs
 * mysql and process4 runs extension tools. The extension list is read from UtilExtension.xml at
 * construction into extDataSet, whose row order must match the action combo's item order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace MyWinGUI {
	/// <summary>
	/// UtilityDlg の概要の説明です。
	/// </summary>
	public class UtilityDlg : System.Windows.Forms.Form
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public UtilityDlg()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			// The controls exist only after InitializeComponent. All three combos bind the same
			// DbCollection object, so through the form's BindingContext they share one
			// CurrencyManager and move their selection together.
			cbxMySqlCheckDb.DataSource = CommonObject.DbCollection;
			cbxMySqlDumpDb.DataSource = CommonObject.DbCollection;
			cbxSqlExecDb.DataSource = CommonObject.DbCollection;
			// On a read error this shows a message box, and construction still completes.
			ReadExtensionConf();
			// The help file path is the executable's folder plus the "help" entry from the app
			// settings.
			this.helpProvider1.HelpNamespace = Application.StartupPath + "\\" + System.Configuration.ConfigurationManager.AppSettings["help"];
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit Dispose, not from the finalizer path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
			#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UtilityDlg));
            this.btnOK = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnMySqlAdminOK = new System.Windows.Forms.Button();
            this.txtMySqlAdminParam = new System.Windows.Forms.TextBox();
            this.lblMySqlAdmin = new System.Windows.Forms.Label();
            this.txtMySqlAdmin = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxMySqlAdmin = new System.Windows.Forms.ComboBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnMySqlCheck = new System.Windows.Forms.Button();
            this.txtMySqlCheck = new System.Windows.Forms.TextBox();
            this.cbxMySqlCheckOption = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkMySqlCheckTableAll = new System.Windows.Forms.CheckBox();
            this.chkMySqlCheckDbAll = new System.Windows.Forms.CheckBox();
            this.cbxMySqlCheckTable = new System.Windows.Forms.ComboBox();
            this.cbxMySqlCheckDb = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.txtMySqlCheckDumpResult = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.txtMySqlDumpOption = new System.Windows.Forms.TextBox();
            this.btnMySqlDump = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnMySqlDumpBrowse = new System.Windows.Forms.Button();
            this.txtMySqlDumpOutput = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkMySqlDumpTableAll = new System.Windows.Forms.CheckBox();
            this.chkMySqlDumpDbAll = new System.Windows.Forms.CheckBox();
            this.cbxMySqlDumpTable = new System.Windows.Forms.ComboBox();
            this.cbxMySqlDumpDb = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkTransaction = new System.Windows.Forms.CheckBox();
            this.chkMySQLCommand = new System.Windows.Forms.CheckBox();
            this.chkTimeoutNot = new System.Windows.Forms.CheckBox();
            this.chkDBNotSpecify = new System.Windows.Forms.CheckBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.nudMaxWaitTime = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.btnViewSqlFile = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.cbxSqlExecDb = new System.Windows.Forms.ComboBox();
            this.btnSqlExec = new System.Windows.Forms.Button();
            this.btnSqlBrowse = new System.Windows.Forms.Button();
            this.txtSqlFileName = new System.Windows.Forms.TextBox();
            this.txtMySqlExec = new System.Windows.Forms.TextBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.txtExtensionResult = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.txtExtensionParams = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.btnExtExec = new System.Windows.Forms.Button();
            this.cbxExtensionAction = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.process1 = new System.Diagnostics.Process();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.process2 = new System.Diagnostics.Process();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.process3 = new System.Diagnostics.Process();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.process4 = new System.Diagnostics.Process();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxWaitTime)).BeginInit();
            this.tabPage5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(533, 331);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "閉じる(&C)";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Location = new System.Drawing.Point(1, 1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(628, 328);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnMySqlAdminOK);
            this.tabPage1.Controls.Add(this.txtMySqlAdminParam);
            this.tabPage1.Controls.Add(this.lblMySqlAdmin);
            this.tabPage1.Controls.Add(this.txtMySqlAdmin);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.cbxMySqlAdmin);
            this.tabPage1.ImageKey = "dbs";
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(620, 301);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "MySQLの高度な管理";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnMySqlAdminOK
            // 
            this.btnMySqlAdminOK.Location = new System.Drawing.Point(548, 110);
            this.btnMySqlAdminOK.Name = "btnMySqlAdminOK";
            this.btnMySqlAdminOK.Size = new System.Drawing.Size(60, 20);
            this.btnMySqlAdminOK.TabIndex = 5;
            this.btnMySqlAdminOK.Text = "&OK";
            this.btnMySqlAdminOK.UseVisualStyleBackColor = true;
            this.btnMySqlAdminOK.Visible = false;
            this.btnMySqlAdminOK.Click += new System.EventHandler(this.btnMySqlAdminOK_Click);
            // 
            // txtMySqlAdminParam
            // 
            this.txtMySqlAdminParam.Location = new System.Drawing.Point(20, 85);
            this.txtMySqlAdminParam.Name = "txtMySqlAdminParam";
            this.txtMySqlAdminParam.Size = new System.Drawing.Size(588, 19);
            this.txtMySqlAdminParam.TabIndex = 4;
            this.txtMySqlAdminParam.Visible = false;
            // 
            // lblMySqlAdmin
            // 
            this.lblMySqlAdmin.AutoSize = true;
            this.lblMySqlAdmin.Location = new System.Drawing.Point(18, 70);
            this.lblMySqlAdmin.Name = "lblMySqlAdmin";
            this.lblMySqlAdmin.Size = new System.Drawing.Size(49, 12);
            this.lblMySqlAdmin.TabIndex = 3;
            this.lblMySqlAdmin.Text = "パラメータ";
            this.lblMySqlAdmin.Visible = false;
            // 
            // txtMySqlAdmin
            // 
            this.txtMySqlAdmin.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtMySqlAdmin.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtMySqlAdmin.Location = new System.Drawing.Point(20, 66);
            this.txtMySqlAdmin.Multiline = true;
            this.txtMySqlAdmin.Name = "txtMySqlAdmin";
            this.txtMySqlAdmin.ReadOnly = true;
            this.txtMySqlAdmin.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMySqlAdmin.Size = new System.Drawing.Size(588, 218);
            this.txtMySqlAdmin.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "管理項目";
            // 
            // cbxMySqlAdmin
            // 
            this.cbxMySqlAdmin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMySqlAdmin.FormattingEnabled = true;
            this.cbxMySqlAdmin.Items.AddRange(new object[] {
            "MySQLサーバの詳細ステータス情報 (extended-status)",
            "キャッシュされているすべてのホストをフラッシュ (flush-hosts)",
            "すべてのログをフラッシュ (flush-logs)",
            "すべてのステータス変数をクリア (flush-status)",
            "すべてのテーブルをフラッシュ (flush-tables)",
            "許可(grant)テーブルをリロードする (flush-privileges)",
            "現在動作中のスレッドを列挙する (processlist)",
            "スレッドを削除する (kill id)",
            "MySQLサーバにpingを発行 (ping)",
            "すべてのテーブルをフラッシュしてログファイルを閉じる (refresh)",
            "MySQLサーバをシャットダウンする (shutdown)",
            "簡易ステータス情報を表示 (status)",
            "スレーブを開始する (start-slave)",
            "スレーブを停止する (stop-slave)",
            "利用可能な変数を列挙する (variables)",
            "バージョンを表示する (version)"});
            this.cbxMySqlAdmin.Location = new System.Drawing.Point(20, 35);
            this.cbxMySqlAdmin.Name = "cbxMySqlAdmin";
            this.cbxMySqlAdmin.Size = new System.Drawing.Size(588, 20);
            this.cbxMySqlAdmin.TabIndex = 0;
            this.cbxMySqlAdmin.SelectedIndexChanged += new System.EventHandler(this.cbxMySqlAdmin_SelectedIndexChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btnMySqlCheck);
            this.tabPage2.Controls.Add(this.txtMySqlCheck);
            this.tabPage2.Controls.Add(this.cbxMySqlCheckOption);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.ImageKey = "ok";
            this.tabPage2.Location = new System.Drawing.Point(4, 23);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(620, 301);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "データベースのチェック";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnMySqlCheck
            // 
            this.btnMySqlCheck.Location = new System.Drawing.Point(398, 31);
            this.btnMySqlCheck.Name = "btnMySqlCheck";
            this.btnMySqlCheck.Size = new System.Drawing.Size(94, 25);
            this.btnMySqlCheck.TabIndex = 4;
            this.btnMySqlCheck.Text = "実行";
            this.btnMySqlCheck.UseVisualStyleBackColor = true;
            this.btnMySqlCheck.Click += new System.EventHandler(this.btnMySqlCheck_Click);
            // 
            // txtMySqlCheck
            // 
            this.txtMySqlCheck.Location = new System.Drawing.Point(29, 178);
            this.txtMySqlCheck.Multiline = true;
            this.txtMySqlCheck.Name = "txtMySqlCheck";
            this.txtMySqlCheck.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMySqlCheck.Size = new System.Drawing.Size(579, 111);
            this.txtMySqlCheck.TabIndex = 3;
            // 
            // cbxMySqlCheckOption
            // 
            this.cbxMySqlCheckOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMySqlCheckOption.FormattingEnabled = true;
            this.cbxMySqlCheckOption.Items.AddRange(new object[] {
            "チェックのみ (analyze)",
            "修復 (repair)",
            "最適化 (optimize)"});
            this.cbxMySqlCheckOption.Location = new System.Drawing.Point(29, 36);
            this.cbxMySqlCheckOption.Name = "cbxMySqlCheckOption";
            this.cbxMySqlCheckOption.Size = new System.Drawing.Size(352, 20);
            this.cbxMySqlCheckOption.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(27, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "アクション";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkMySqlCheckTableAll);
            this.groupBox1.Controls.Add(this.chkMySqlCheckDbAll);
            this.groupBox1.Controls.Add(this.cbxMySqlCheckTable);
            this.groupBox1.Controls.Add(this.cbxMySqlCheckDb);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(29, 62);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(579, 93);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "チェック対象";
            // 
            // chkMySqlCheckTableAll
            // 
            this.chkMySqlCheckTableAll.AutoSize = true;
            this.chkMySqlCheckTableAll.Location = new System.Drawing.Point(400, 61);
            this.chkMySqlCheckTableAll.Name = "chkMySqlCheckTableAll";
            this.chkMySqlCheckTableAll.Size = new System.Drawing.Size(53, 16);
            this.chkMySqlCheckTableAll.TabIndex = 3;
            this.chkMySqlCheckTableAll.Text = "すべて";
            this.chkMySqlCheckTableAll.UseVisualStyleBackColor = true;
            this.chkMySqlCheckTableAll.CheckedChanged += new System.EventHandler(this.chkMySqlCheckTableAll_CheckedChanged);
            // 
            // chkMySqlCheckDbAll
            // 
            this.chkMySqlCheckDbAll.AutoSize = true;
            this.chkMySqlCheckDbAll.Location = new System.Drawing.Point(400, 24);
            this.chkMySqlCheckDbAll.Name = "chkMySqlCheckDbAll";
            this.chkMySqlCheckDbAll.Size = new System.Drawing.Size(53, 16);
            this.chkMySqlCheckDbAll.TabIndex = 2;
            this.chkMySqlCheckDbAll.Text = "すべて";
            this.chkMySqlCheckDbAll.UseVisualStyleBackColor = true;
            this.chkMySqlCheckDbAll.CheckedChanged += new System.EventHandler(this.chkMySqlCheckDbAll_CheckedChanged);
            // 
            // cbxMySqlCheckTable
            // 
            this.cbxMySqlCheckTable.FormattingEnabled = true;
            this.cbxMySqlCheckTable.Location = new System.Drawing.Point(134, 58);
            this.cbxMySqlCheckTable.Name = "cbxMySqlCheckTable";
            this.cbxMySqlCheckTable.Size = new System.Drawing.Size(205, 20);
            this.cbxMySqlCheckTable.TabIndex = 1;
            // 
            // cbxMySqlCheckDb
            // 
            this.cbxMySqlCheckDb.FormattingEnabled = true;
            this.cbxMySqlCheckDb.Location = new System.Drawing.Point(134, 22);
            this.cbxMySqlCheckDb.Name = "cbxMySqlCheckDb";
            this.cbxMySqlCheckDb.Size = new System.Drawing.Size(205, 20);
            this.cbxMySqlCheckDb.TabIndex = 1;
            this.cbxMySqlCheckDb.SelectedIndexChanged += new System.EventHandler(this.cbxMySqlCheckDb_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "テーブル";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "データベース";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.txtMySqlCheckDumpResult);
            this.tabPage3.Controls.Add(this.groupBox4);
            this.tabPage3.Controls.Add(this.btnMySqlDump);
            this.tabPage3.Controls.Add(this.groupBox3);
            this.tabPage3.Controls.Add(this.groupBox2);
            this.tabPage3.Controls.Add(this.label5);
            this.tabPage3.ImageKey = "dump";
            this.tabPage3.Location = new System.Drawing.Point(4, 23);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(620, 301);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "データベースのダンプ";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // txtMySqlCheckDumpResult
            // 
            this.txtMySqlCheckDumpResult.Location = new System.Drawing.Point(7, 266);
            this.txtMySqlCheckDumpResult.Multiline = true;
            this.txtMySqlCheckDumpResult.Name = "txtMySqlCheckDumpResult";
            this.txtMySqlCheckDumpResult.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMySqlCheckDumpResult.Size = new System.Drawing.Size(34, 19);
            this.txtMySqlCheckDumpResult.TabIndex = 5;
            this.txtMySqlCheckDumpResult.Visible = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.button1);
            this.groupBox4.Controls.Add(this.txtMySqlDumpOption);
            this.groupBox4.Location = new System.Drawing.Point(22, 182);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(577, 59);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "オプション";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(546, 22);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(24, 20);
            this.button1.TabIndex = 1;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtMySqlDumpOption
            // 
            this.txtMySqlDumpOption.Location = new System.Drawing.Point(25, 23);
            this.txtMySqlDumpOption.Name = "txtMySqlDumpOption";
            this.txtMySqlDumpOption.Size = new System.Drawing.Size(510, 19);
            this.txtMySqlDumpOption.TabIndex = 0;
            // 
            // btnMySqlDump
            // 
            this.btnMySqlDump.Location = new System.Drawing.Point(507, 261);
            this.btnMySqlDump.Name = "btnMySqlDump";
            this.btnMySqlDump.Size = new System.Drawing.Size(86, 24);
            this.btnMySqlDump.TabIndex = 3;
            this.btnMySqlDump.Text = "実行";
            this.btnMySqlDump.UseVisualStyleBackColor = true;
            this.btnMySqlDump.Click += new System.EventHandler(this.btnMySqlDump_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnMySqlDumpBrowse);
            this.groupBox3.Controls.Add(this.txtMySqlDumpOutput);
            this.groupBox3.Location = new System.Drawing.Point(22, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(577, 65);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "保存先";
            // 
            // btnMySqlDumpBrowse
            // 
            this.btnMySqlDumpBrowse.Location = new System.Drawing.Point(546, 25);
            this.btnMySqlDumpBrowse.Name = "btnMySqlDumpBrowse";
            this.btnMySqlDumpBrowse.Size = new System.Drawing.Size(25, 20);
            this.btnMySqlDumpBrowse.TabIndex = 1;
            this.btnMySqlDumpBrowse.Text = "...";
            this.btnMySqlDumpBrowse.UseVisualStyleBackColor = true;
            this.btnMySqlDumpBrowse.Click += new System.EventHandler(this.btnMySqlDumpBrowse_Click);
            // 
            // txtMySqlDumpOutput
            // 
            this.txtMySqlDumpOutput.Location = new System.Drawing.Point(19, 25);
            this.txtMySqlDumpOutput.Name = "txtMySqlDumpOutput";
            this.txtMySqlDumpOutput.Size = new System.Drawing.Size(516, 19);
            this.txtMySqlDumpOutput.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkMySqlDumpTableAll);
            this.groupBox2.Controls.Add(this.chkMySqlDumpDbAll);
            this.groupBox2.Controls.Add(this.cbxMySqlDumpTable);
            this.groupBox2.Controls.Add(this.cbxMySqlDumpDb);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new System.Drawing.Point(22, 83);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(577, 93);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "ダンプ対象";
            // 
            // chkMySqlDumpTableAll
            // 
            this.chkMySqlDumpTableAll.AutoSize = true;
            this.chkMySqlDumpTableAll.Location = new System.Drawing.Point(400, 61);
            this.chkMySqlDumpTableAll.Name = "chkMySqlDumpTableAll";
            this.chkMySqlDumpTableAll.Size = new System.Drawing.Size(53, 16);
            this.chkMySqlDumpTableAll.TabIndex = 3;
            this.chkMySqlDumpTableAll.Text = "すべて";
            this.chkMySqlDumpTableAll.UseVisualStyleBackColor = true;
            this.chkMySqlDumpTableAll.CheckedChanged += new System.EventHandler(this.chkMySqlDumpTableAll_CheckedChanged);
            // 
            // chkMySqlDumpDbAll
            // 
            this.chkMySqlDumpDbAll.AutoSize = true;
            this.chkMySqlDumpDbAll.Location = new System.Drawing.Point(400, 24);
            this.chkMySqlDumpDbAll.Name = "chkMySqlDumpDbAll";
            this.chkMySqlDumpDbAll.Size = new System.Drawing.Size(53, 16);
            this.chkMySqlDumpDbAll.TabIndex = 2;
            this.chkMySqlDumpDbAll.Text = "すべて";
            this.chkMySqlDumpDbAll.UseVisualStyleBackColor = true;
            this.chkMySqlDumpDbAll.CheckedChanged += new System.EventHandler(this.chkMySqlDumpDbAll_CheckedChanged);
            // 
            // cbxMySqlDumpTable
            // 
            this.cbxMySqlDumpTable.FormattingEnabled = true;
            this.cbxMySqlDumpTable.Location = new System.Drawing.Point(134, 58);
            this.cbxMySqlDumpTable.Name = "cbxMySqlDumpTable";
            this.cbxMySqlDumpTable.Size = new System.Drawing.Size(205, 20);
            this.cbxMySqlDumpTable.TabIndex = 1;
            // 
            // cbxMySqlDumpDb
            // 
            this.cbxMySqlDumpDb.FormattingEnabled = true;
            this.cbxMySqlDumpDb.Location = new System.Drawing.Point(134, 22);
            this.cbxMySqlDumpDb.Name = "cbxMySqlDumpDb";
            this.cbxMySqlDumpDb.Size = new System.Drawing.Size(205, 20);
            this.cbxMySqlDumpDb.TabIndex = 1;
            this.cbxMySqlDumpDb.SelectedIndexChanged += new System.EventHandler(this.MySqlDumpDb_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(25, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(43, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "テーブル";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(25, 25);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(62, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "データベース";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(47, 274);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(361, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "このユーティリティを使うとデータベースをSQL文としてダンプすることができます。";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox5);
            this.tabPage4.Controls.Add(this.txtMySqlExec);
            this.tabPage4.ImageKey = "run";
            this.tabPage4.Location = new System.Drawing.Point(4, 23);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(620, 301);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "SQLファイルの実行";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chkTransaction);
            this.groupBox5.Controls.Add(this.chkMySQLCommand);
            this.groupBox5.Controls.Add(this.chkTimeoutNot);
            this.groupBox5.Controls.Add(this.chkDBNotSpecify);
            this.groupBox5.Controls.Add(this.progressBar1);
            this.groupBox5.Controls.Add(this.nudMaxWaitTime);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.btnViewSqlFile);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.cbxSqlExecDb);
            this.groupBox5.Controls.Add(this.btnSqlExec);
            this.groupBox5.Controls.Add(this.btnSqlBrowse);
            this.groupBox5.Controls.Add(this.txtSqlFileName);
            this.groupBox5.Location = new System.Drawing.Point(8, 11);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(600, 162);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "SQLファイル";
            // 
            // chkTransaction
            // 
            this.chkTransaction.AutoSize = true;
            this.chkTransaction.Location = new System.Drawing.Point(241, 99);
            this.chkTransaction.Name = "chkTransaction";
            this.chkTransaction.Size = new System.Drawing.Size(125, 16);
            this.chkTransaction.TabIndex = 12;
            this.chkTransaction.Text = "トランザクションを使用";
            this.chkTransaction.UseVisualStyleBackColor = true;
            this.chkTransaction.CheckedChanged += new System.EventHandler(this.chkTransaction_CheckedChanged);
            // 
            // chkMySQLCommand
            // 
            this.chkMySQLCommand.AutoSize = true;
            this.chkMySQLCommand.Location = new System.Drawing.Point(439, 99);
            this.chkMySQLCommand.Name = "chkMySQLCommand";
            this.chkMySQLCommand.Size = new System.Drawing.Size(141, 16);
            this.chkMySQLCommand.TabIndex = 11;
            this.chkMySQLCommand.Text = "mysqlコマンドを使用する";
            this.chkMySQLCommand.UseVisualStyleBackColor = true;
            this.chkMySQLCommand.CheckedChanged += new System.EventHandler(this.chkMySQLCommand_CheckedChanged);
            // 
            // chkTimeoutNot
            // 
            this.chkTimeoutNot.AutoSize = true;
            this.chkTimeoutNot.Checked = true;
            this.chkTimeoutNot.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTimeoutNot.Location = new System.Drawing.Point(101, 129);
            this.chkTimeoutNot.Name = "chkTimeoutNot";
            this.chkTimeoutNot.Size = new System.Drawing.Size(77, 16);
            this.chkTimeoutNot.TabIndex = 10;
            this.chkTimeoutNot.Text = "指定しない";
            this.chkTimeoutNot.UseVisualStyleBackColor = true;
            this.chkTimeoutNot.CheckedChanged += new System.EventHandler(this.chkTimeoutNot_CheckedChanged);
            // 
            // chkDBNotSpecify
            // 
            this.chkDBNotSpecify.AutoSize = true;
            this.chkDBNotSpecify.Checked = true;
            this.chkDBNotSpecify.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDBNotSpecify.Location = new System.Drawing.Point(241, 73);
            this.chkDBNotSpecify.Name = "chkDBNotSpecify";
            this.chkDBNotSpecify.Size = new System.Drawing.Size(77, 16);
            this.chkDBNotSpecify.TabIndex = 9;
            this.chkDBNotSpecify.Text = "指定しない";
            this.chkDBNotSpecify.UseVisualStyleBackColor = true;
            this.chkDBNotSpecify.CheckedChanged += new System.EventHandler(this.chkDBNotSpecify_CheckedChanged);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(241, 126);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(204, 16);
            this.progressBar1.TabIndex = 8;
            this.progressBar1.Visible = false;
            // 
            // nudMaxWaitTime
            // 
            this.nudMaxWaitTime.Enabled = false;
            this.nudMaxWaitTime.Location = new System.Drawing.Point(23, 126);
            this.nudMaxWaitTime.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudMaxWaitTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxWaitTime.Name = "nudMaxWaitTime";
            this.nudMaxWaitTime.Size = new System.Drawing.Size(65, 19);
            this.nudMaxWaitTime.TabIndex = 7;
            this.nudMaxWaitTime.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(19, 111);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(78, 12);
            this.label11.TabIndex = 6;
            this.label11.Text = "タイムアウト(分)";
            // 
            // btnViewSqlFile
            // 
            this.btnViewSqlFile.Location = new System.Drawing.Point(436, 56);
            this.btnViewSqlFile.Name = "btnViewSqlFile";
            this.btnViewSqlFile.Size = new System.Drawing.Size(144, 24);
            this.btnViewSqlFile.TabIndex = 5;
            this.btnViewSqlFile.Text = "SQLファイル内容を表示";
            this.btnViewSqlFile.UseVisualStyleBackColor = true;
            this.btnViewSqlFile.Click += new System.EventHandler(this.btnViewSqlFile_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(19, 56);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(62, 12);
            this.label10.TabIndex = 4;
            this.label10.Text = "データベース";
            // 
            // cbxSqlExecDb
            // 
            this.cbxSqlExecDb.Enabled = false;
            this.cbxSqlExecDb.FormattingEnabled = true;
            this.cbxSqlExecDb.Location = new System.Drawing.Point(21, 71);
            this.cbxSqlExecDb.Name = "cbxSqlExecDb";
            this.cbxSqlExecDb.Size = new System.Drawing.Size(200, 20);
            this.cbxSqlExecDb.TabIndex = 3;
            // 
            // btnSqlExec
            // 
            this.btnSqlExec.Image = ((System.Drawing.Image)(resources.GetObject("btnSqlExec.Image")));
            this.btnSqlExec.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSqlExec.Location = new System.Drawing.Point(467, 121);
            this.btnSqlExec.Name = "btnSqlExec";
            this.btnSqlExec.Size = new System.Drawing.Size(113, 24);
            this.btnSqlExec.TabIndex = 2;
            this.btnSqlExec.Text = "実行";
            this.btnSqlExec.UseVisualStyleBackColor = false;
            this.btnSqlExec.Click += new System.EventHandler(this.btnSqlExec_Click);
            // 
            // btnSqlBrowse
            // 
            this.btnSqlBrowse.Location = new System.Drawing.Point(566, 27);
            this.btnSqlBrowse.Name = "btnSqlBrowse";
            this.btnSqlBrowse.Size = new System.Drawing.Size(28, 20);
            this.btnSqlBrowse.TabIndex = 1;
            this.btnSqlBrowse.Text = "...";
            this.btnSqlBrowse.UseVisualStyleBackColor = true;
            this.btnSqlBrowse.Click += new System.EventHandler(this.btnSqlBrowse_Click);
            // 
            // txtSqlFileName
            // 
            this.txtSqlFileName.Location = new System.Drawing.Point(21, 27);
            this.txtSqlFileName.Name = "txtSqlFileName";
            this.txtSqlFileName.Size = new System.Drawing.Size(536, 19);
            this.txtSqlFileName.TabIndex = 0;
            // 
            // txtMySqlExec
            // 
            this.txtMySqlExec.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtMySqlExec.Location = new System.Drawing.Point(10, 179);
            this.txtMySqlExec.Multiline = true;
            this.txtMySqlExec.Name = "txtMySqlExec";
            this.txtMySqlExec.ReadOnly = true;
            this.txtMySqlExec.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMySqlExec.Size = new System.Drawing.Size(598, 106);
            this.txtMySqlExec.TabIndex = 0;
            this.txtMySqlExec.Visible = false;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.txtExtensionResult);
            this.tabPage5.Controls.Add(this.groupBox6);
            this.tabPage5.Location = new System.Drawing.Point(4, 23);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(620, 301);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "拡張(外部ツール)";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // txtExtensionResult
            // 
            this.txtExtensionResult.BackColor = System.Drawing.Color.White;
            this.txtExtensionResult.Location = new System.Drawing.Point(20, 192);
            this.txtExtensionResult.Multiline = true;
            this.txtExtensionResult.Name = "txtExtensionResult";
            this.txtExtensionResult.ReadOnly = true;
            this.txtExtensionResult.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtExtensionResult.Size = new System.Drawing.Size(588, 101);
            this.txtExtensionResult.TabIndex = 1;
            this.txtExtensionResult.Visible = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.txtExtensionParams);
            this.groupBox6.Controls.Add(this.label12);
            this.groupBox6.Controls.Add(this.btnExtExec);
            this.groupBox6.Controls.Add(this.cbxExtensionAction);
            this.groupBox6.Controls.Add(this.label9);
            this.groupBox6.Location = new System.Drawing.Point(19, 17);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(589, 169);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "オペレーション";
            // 
            // txtExtensionParams
            // 
            this.txtExtensionParams.Location = new System.Drawing.Point(26, 94);
            this.txtExtensionParams.Name = "txtExtensionParams";
            this.txtExtensionParams.Size = new System.Drawing.Size(546, 19);
            this.txtExtensionParams.TabIndex = 6;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(26, 76);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(49, 12);
            this.label12.TabIndex = 5;
            this.label12.Text = "パラメータ";
            // 
            // btnExtExec
            // 
            this.btnExtExec.Location = new System.Drawing.Point(492, 129);
            this.btnExtExec.Name = "btnExtExec";
            this.btnExtExec.Size = new System.Drawing.Size(80, 24);
            this.btnExtExec.TabIndex = 4;
            this.btnExtExec.Text = "実行";
            this.btnExtExec.UseVisualStyleBackColor = true;
            this.btnExtExec.Click += new System.EventHandler(this.btnExtExec_Click);
            // 
            // cbxExtensionAction
            // 
            this.cbxExtensionAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxExtensionAction.FormattingEnabled = true;
            this.cbxExtensionAction.Location = new System.Drawing.Point(24, 41);
            this.cbxExtensionAction.Name = "cbxExtensionAction";
            this.cbxExtensionAction.Size = new System.Drawing.Size(548, 20);
            this.cbxExtensionAction.TabIndex = 3;
            this.cbxExtensionAction.SelectedIndexChanged += new System.EventHandler(this.cbxExtensionAction_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(22, 26);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(47, 12);
            this.label9.TabIndex = 2;
            this.label9.Text = "アクション";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "dbs");
            this.imageList1.Images.SetKeyName(1, "ok");
            this.imageList1.Images.SetKeyName(2, "dump");
            this.imageList1.Images.SetKeyName(3, "run");
            // 
            // process1
            // 
            this.process1.StartInfo.CreateNoWindow = true;
            this.process1.StartInfo.Domain = "";
            this.process1.StartInfo.LoadUserProfile = false;
            this.process1.StartInfo.Password = null;
            this.process1.StartInfo.RedirectStandardError = true;
            this.process1.StartInfo.RedirectStandardInput = true;
            this.process1.StartInfo.RedirectStandardOutput = true;
            this.process1.StartInfo.StandardErrorEncoding = null;
            this.process1.StartInfo.StandardOutputEncoding = null;
            this.process1.StartInfo.UserName = "";
            this.process1.StartInfo.UseShellExecute = false;
            this.process1.SynchronizingObject = this;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "All(*.*)|*.*";
            this.saveFileDialog1.RestoreDirectory = true;
            // 
            // process2
            // 
            this.process2.StartInfo.CreateNoWindow = true;
            this.process2.StartInfo.Domain = "";
            this.process2.StartInfo.LoadUserProfile = false;
            this.process2.StartInfo.Password = null;
            this.process2.StartInfo.StandardErrorEncoding = null;
            this.process2.StartInfo.StandardOutputEncoding = null;
            this.process2.StartInfo.UserName = "";
            this.process2.SynchronizingObject = this;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "sql";
            this.openFileDialog1.Filter = "SQLソース(*.sql)|*.sql|All(*.*)|*.*";
            this.openFileDialog1.Title = "SQLファイルの選択";
            // 
            // process3
            // 
            this.process3.StartInfo.CreateNoWindow = true;
            this.process3.StartInfo.Domain = "";
            this.process3.StartInfo.LoadUserProfile = false;
            this.process3.StartInfo.Password = null;
            this.process3.StartInfo.StandardErrorEncoding = null;
            this.process3.StartInfo.StandardOutputEncoding = null;
            this.process3.StartInfo.UserName = "";
            this.process3.SynchronizingObject = this;
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // process4
            // 
            this.process4.StartInfo.CreateNoWindow = true;
            this.process4.StartInfo.Domain = "";
            this.process4.StartInfo.LoadUserProfile = false;
            this.process4.StartInfo.Password = null;
            this.process4.StartInfo.StandardErrorEncoding = null;
            this.process4.StartInfo.StandardOutputEncoding = null;
            this.process4.StartInfo.UserName = "";
            this.process4.SynchronizingObject = this;
            // 
            // UtilityDlg
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 362);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UtilityDlg";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ユーティリティ";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.UtilityDlg_DragDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.UtilityDlg_DragOver);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.UtilityDlg_DragEnter);
            this.Load += new System.EventHandler(this.UtilityDlg_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxWaitTime)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbxMySqlAdmin;
        private System.Windows.Forms.TextBox txtMySqlAdmin;
		/// <summary>
		/// Shared by the admin, check and dump tabs. Its stdin, stdout and stderr are redirected
		/// with no shell and no window, so callers can read its output streams.
		/// </summary>
		private System.Diagnostics.Process process1;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Label lblMySqlAdmin;
		private System.Windows.Forms.TextBox txtMySqlAdminParam;
		private System.Windows.Forms.Button btnMySqlAdminOK;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox cbxMySqlCheckTable;
		private System.Windows.Forms.ComboBox cbxMySqlCheckDb;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtMySqlCheck;
		private System.Windows.Forms.ComboBox cbxMySqlCheckOption;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnMySqlCheck;
		private System.Windows.Forms.CheckBox chkMySqlCheckTableAll;
		private System.Windows.Forms.CheckBox chkMySqlCheckDbAll;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button btnMySqlDumpBrowse;
		private System.Windows.Forms.TextBox txtMySqlDumpOutput;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox chkMySqlDumpTableAll;
		private System.Windows.Forms.CheckBox chkMySqlDumpDbAll;
		private System.Windows.Forms.ComboBox cbxMySqlDumpTable;
		private System.Windows.Forms.ComboBox cbxMySqlDumpDb;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnMySqlDump;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TextBox txtMySqlDumpOption;
		private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox txtMySqlCheckDumpResult;
        /// <summary>
        /// Opens files: the dump output and the SQL file in the text editor. Each caller sets
        /// Arguments and WindowStyle before Start, because the values persist between uses.
        /// </summary>
        private System.Diagnostics.Process process2;
		private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Button btnSqlExec;
		private System.Windows.Forms.Button btnSqlBrowse;
		private System.Windows.Forms.TextBox txtSqlFileName;
		private System.Windows.Forms.TextBox txtMySqlExec;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button btnExtExec;
		private System.Windows.Forms.ComboBox cbxExtensionAction;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		/// <summary>
		/// Runs mysql through cmd.exe for the SQL-file tab. The timeout timer can kill it.
		/// </summary>
		private System.Diagnostics.Process process3;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox cbxSqlExecDb;
		private System.Windows.Forms.Button btnViewSqlFile;
		/// <summary>
		/// Ticks every 500 ms and advances the timeout progress bar.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.NumericUpDown nudMaxWaitTime;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtExtensionResult;
		private System.Windows.Forms.TextBox txtExtensionParams;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.CheckBox chkDBNotSpecify;
		private System.Windows.Forms.CheckBox chkTimeoutNot;
        /// <summary>
        /// Starts extension tools. UseShellExecute is set per configuration row.
        /// </summary>
        private System.Diagnostics.Process process4;
        private System.Windows.Forms.CheckBox chkMySQLCommand;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.CheckBox chkTransaction;
        /// <summary>
        /// Filled by ReadExtensionConf. Row i of Tables[0] backs item i of cbxExtensionAction.
        /// </summary>
        private System.Data.DataSet extDataSet;

		#region 初期化・終了処理
		/// <summary>
		/// ダイアログの初期化
		/// </summary>
		private void UtilityDlg_Load(object sender, System.EventArgs e)
		{
			cbxMySqlAdmin.Text = "実行する管理項目を選択してください。";
			// Defaults to the first action, so btnMySqlCheck_Click always matches a case unless
			// the index is cleared.
			cbxMySqlCheckOption.SelectedIndex = 0;
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// 開くタブインデックス
		/// </summary>
		public int SelectedTabIndex
		{
			get{
				// Tab indices: 0 admin, 1 check, 2 dump, 3 SQL file, 4 extensions. DbName and
				// drag-and-drop depend on this order.
				return tabControl1.SelectedIndex;
			}
			set{
				tabControl1.SelectedIndex = value;
			}
		}

		/// <summary>
		/// データベース名
		/// </summary>
		public string DbName
		{
			get{
				string rt = "";
				// Only the check, dump and SQL-file tabs have a database combo; tabs 0 and 4 yield
				// an empty string.
				switch(tabControl1.SelectedIndex){
				case 1:
					rt = cbxMySqlCheckDb.Text;
					break;
				case 2:
					rt = cbxMySqlDumpDb.Text;
					break;
				case 3:
					rt = cbxSqlExecDb.Text;
					break;
				}
				return rt;
			}
			set{
				int iDbIndex = -1;
				// A caller should set SelectedTabIndex first, because the value lands in the combo
				// of whichever tab is current.
				switch(tabControl1.SelectedIndex){
				case 1:
					// A name not found gives -1, which clears the selection. The all-tables box is
					// then checked so the whole database is targeted.
					iDbIndex = GetItemIndex(cbxMySqlCheckDb, value);
					cbxMySqlCheckDb.SelectedIndex = iDbIndex;
					chkMySqlCheckTableAll.Checked = true;
					break;
				case 2:
					iDbIndex = GetItemIndex(cbxMySqlDumpDb, value);
					cbxMySqlDumpDb.SelectedIndex = iDbIndex;
					chkMySqlDumpTableAll.Checked = true;
					break;
				case 3:
					iDbIndex = GetItemIndex(cbxSqlExecDb, value);
					cbxSqlExecDb.SelectedIndex = iDbIndex;
					break;
				}
			}
		}

		/// <summary>
		/// Linear scan comparing each item's ToString with s by exact, case-sensitive equality.
		/// Returns the first matching index, or -1. Example: items {"a","b"} with "b" returns 1.
		/// </summary>
		private int GetItemIndex(ComboBox combobox, string s)
		{
			int idx = 0;
			foreach (object o in combobox.Items) {
				if (o.ToString() == s) {
					return idx;
				}
				idx++;
			}
			return -1;
		}
		#endregion

		#region タブ1操作
		/// <summary>
		/// mysqladminの操作
		/// </summary>
		private void cbxMySqlAdmin_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Guards against a cleared selection (index -1).
			if(cbxMySqlAdmin.SelectedIndex < 0){
				return;
			}

			string s = cbxMySqlAdmin.Text;
			// Splitting on both parentheses leaves an empty string after the final ')', so
			// Length-2 is the text inside the last pair. An item that has an earlier parenthesised
			// word plus the trailing command splits into five parts, and index 3 is still the
			// command.
			string[] s1 = s.Split(new char[2]{'(', ')'});
			string cmd = s1[s1.Length - 2];	//コマンド
			// Commands needing an argument only reveal the parameter box and OK button here. They
			// run later in btnMySqlAdminOK_Click.
			if (cmd == "drop database" || cmd == "kill id") {
				btnMySqlAdminOK.Visible = true;
				lblMySqlAdmin.Visible = true;
				txtMySqlAdminParam.Visible = true;
				txtMySqlAdmin.Visible = false;
				return;
			}
			
			process1.StartInfo.FileName = "mysqladmin.exe";
			process1.StartInfo.Arguments = "-u " + CommonObject.CurrentUser + " --password=" +CommonObject.CurrentPassword + " " + cmd;
			process1.Start();

			//プロセス出力処理
			List<string> rt = new List<string>();
            string str = null;
			// All of stdout is read to EOF, then all of stderr. The text box shows output lines
			// first, then error lines.
			while((str = process1.StandardOutput.ReadLine())!=null){
               rt.Add(str);
			}
			while((str = process1.StandardError.ReadLine())!=null){
				rt.Add(str);
			}
			txtMySqlAdmin.Lines = rt.ToArray();
		}

		private void btnMySqlAdminOK_Click(object sender, System.EventArgs e)
		{
			// Restores the output view that the parameter prompt hid.
			btnMySqlAdminOK.Visible = false;
			lblMySqlAdmin.Visible = false;
			txtMySqlAdminParam.Visible = false;
			txtMySqlAdmin.Visible = true;

			string s = cbxMySqlAdmin.Text;
			// Splitting on '(', ' ' and ')' turns "… (kill id)" into [label, "", "kill", "id",
			// ""], so index 2 is the verb. This works only when the label has no spaces or
			// parentheses before the single space ahead of '('. The id itself comes from the
			// parameter box.
			string[] s1 = s.Split(new char[3]{'(', ' ', ')'});
			string cmd = s1[2];	//コマンド
			
			process1.StartInfo.FileName = "mysqladmin.exe";
			process1.StartInfo.Arguments = "-u " + CommonObject.CurrentUser + " --password=" +CommonObject.CurrentPassword + " " + cmd + " " + txtMySqlAdminParam.Text;
			process1.Start();

			//プロセス出力処理
			List<string> rt = new List<string>();
            string str = null;
			while((str = process1.StandardOutput.ReadLine())!=null){
                rt.Add(str);
			}
			while((str = process1.StandardError.ReadLine())!=null){
				rt.Add(str);
			}
			txtMySqlAdmin.Lines = rt.ToArray();
		}
		#endregion

		#region タブ2操作
		/// <summary>
		/// Maps the option index to a mysqlcheck mode. Index -1 does nothing.
		/// </summary>
		private void btnMySqlCheck_Click(object sender, System.EventArgs e)
		{
			switch(cbxMySqlCheckOption.SelectedIndex){
			case 0:
				DoMySqlCheck("analyze");
				break;
			case 1:
				DoMySqlCheck("repair");
				break;
			case 2:
				DoMySqlCheck("optimize");
				break;
			}
		}

		/// <summary>
		/// データベース名チェンジ時
		/// </summary>
		private void cbxMySqlCheckDb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Reloads the table list for the chosen database. DoMySqlCheck's all-tables branch
			// iterates these items.
			cbxMySqlCheckTable.DataSource = CommonObject.QueryTables(cbxMySqlCheckDb.Text);
		}

		/// <summary>
		/// ログ出力用にパスワードを伏せた引数
		/// </summary>
		private string MaskPassword(string args)
		{
			// Matches only the exact " --password=<current password>" text that this class builds.
			return args.Replace(" --password=" + CommonObject.CurrentPassword, " --password=****");
		}

		/// <summary>
		/// MySQLチェック処理
		/// </summary>
		/// <param name="command"></param>
		private void DoMySqlCheck(string command)
		{
			process1.StartInfo.FileName = "mysqlcheck.exe";
			// The trailing space lets the all-tables branch append the database name directly.
			process1.StartInfo.Arguments = "-u " + CommonObject.CurrentUser +" --password=" + CommonObject.CurrentPassword + " --" +command + " ";
			// Scope priority is all databases, then all tables of one database, then one table.
			// Example: database "shop" with tables a and b gives "… --analyze shop a b".
			if (chkMySqlCheckDbAll.Checked) {
				//すべてのデータベース
				process1.StartInfo.Arguments += " --all-databases";
			}
			else if (chkMySqlCheckTableAll.Checked) {
				//指定データベースの全テーブル
				process1.StartInfo.Arguments += cbxMySqlCheckDb.Text;

                foreach (string s in cbxMySqlCheckTable.Items) {
                    process1.StartInfo.Arguments += " ";
                    process1.StartInfo.Arguments += s;
                }
			}
			else {
				//個別
				process1.StartInfo.Arguments += " ";
				process1.StartInfo.Arguments += cbxMySqlCheckDb.Text;
				process1.StartInfo.Arguments += " ";
				process1.StartInfo.Arguments += cbxMySqlCheckTable.Text;
			}
			process1.Start();
			
			//プロセス出力処理 (標準エラーは並行して読む。パイプが詰まって止まらないように)
			System.Threading.Tasks.Task<string> stderr = process1.StandardError.ReadToEndAsync();
			List<string> rt = new List<string>();
            string str = null;
			while((str = process1.StandardOutput.ReadLine())!=null){
				rt.Add(str);
			}
			// Result blocks until stderr closes. Error lines are appended after all stdout lines.
			StringReader errReader = new StringReader(stderr.Result);
			while((str = errReader.ReadLine())!=null){
				rt.Add(str);
			}
			txtMySqlCheck.Lines = rt.ToArray();
			
			//Log
			Logging.AddLog("mysqlcheck " + MaskPassword(process1.StartInfo.Arguments), MyLogType.Info);
		}

		private void chkMySqlCheckDbAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// With all databases chosen, DoMySqlCheck ignores the database, table and all-tables
			// inputs, so they are disabled. The warning appears only on checking.
			cbxMySqlCheckDb.Enabled = !chkMySqlCheckDbAll.Checked;
			cbxMySqlCheckTable.Enabled = !chkMySqlCheckDbAll.Checked;
			chkMySqlCheckTableAll.Enabled = !chkMySqlCheckDbAll.Checked;
			if(chkMySqlCheckDbAll.Checked){
				System.Windows.Forms.MessageBox.Show("すべてのデータベースを対象にする場合、多くの時間がかかる場合があります。", "注意");
			}
		}

		private void chkMySqlCheckTableAll_CheckedChanged(object sender, System.EventArgs e)
		{
			cbxMySqlCheckTable.Enabled = !chkMySqlCheckTableAll.Checked;
		}
		#endregion

		#region タブ3操作
		/// <summary>
		/// データベース名チェンジ時
		/// </summary>
		private void MySqlDumpDb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			cbxMySqlDumpTable.DataSource = CommonObject.QueryTables(cbxMySqlDumpDb.Text);
		}

		private void chkMySqlDumpDbAll_CheckedChanged(object sender, System.EventArgs e)
		{
			cbxMySqlDumpDb.Enabled = !chkMySqlDumpDbAll.Checked;
			cbxMySqlDumpTable.Enabled = !chkMySqlDumpDbAll.Checked;
			// This inverts the all-tables box: leaving all-databases mode starts with all tables
			// selected. Setting Checked raises chkMySqlDumpTableAll_CheckedChanged, which then
			// sets the table combo's Enabled from that box, replacing the value assigned just
			// above.
			chkMySqlDumpTableAll.Checked = !chkMySqlDumpDbAll.Checked;
		}

		private void chkMySqlDumpTableAll_CheckedChanged(object sender, System.EventArgs e)
		{
			cbxMySqlDumpTable.Enabled = !chkMySqlDumpTableAll.Checked;
		}

		private void btnMySqlDumpBrowse_Click(object sender, System.EventArgs e)
		{
			// Cancel keeps the previous path.
			if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
				txtMySqlDumpOutput.Text = saveFileDialog1.FileName;
			}
		}

		private void btnMySqlDump_Click(object sender, System.EventArgs e)
		{
			process1.StartInfo.FileName = "mysqldump.exe";
			// The option text from the options dialog or the user is inserted verbatim before the
			// scope arguments.
			process1.StartInfo.Arguments = "-u " + CommonObject.CurrentUser + " --password=" + CommonObject.CurrentPassword + " " + txtMySqlDumpOption.Text + " ";
			if (chkMySqlDumpDbAll.Checked) {
				//すべてのデータベース
				process1.StartInfo.Arguments += " --all-databases";
			}
			else if (chkMySqlDumpTableAll.Checked) {
				//指定データベースの全テーブル
				process1.StartInfo.Arguments += cbxMySqlDumpDb.Text;

                foreach (string s in cbxMySqlDumpTable.Items) {
                    process1.StartInfo.Arguments += " ";
                    process1.StartInfo.Arguments += s;
                }
			}
			else {
				//個別
				process1.StartInfo.Arguments += " ";
				process1.StartInfo.Arguments += cbxMySqlDumpDb.Text;
				process1.StartInfo.Arguments += " ";
				process1.StartInfo.Arguments += cbxMySqlDumpTable.Text;
			}
			process1.Start();
			
			//プロセス出力処理 (標準エラーは並行して読む。パイプが詰まって止まらないように)
			string str = null;
			System.Threading.Tasks.Task<string> stderr = process1.StandardError.ReadToEndAsync();
            
			// Everything after Start is inside the try. File, copy, parsing and process2 errors
			// all reach the catch.
			try {
				//ダンプの出力はバイト列のままファイルに書く (文字コードを変えない)
				using (FileStream fs = new FileStream(txtMySqlDumpOutput.Text, FileMode.Create)) {
					// Copies stdout's raw bytes until EOF. FileMode.Create truncates an existing
					// file.
					process1.StandardOutput.BaseStream.CopyTo(fs);
				}

				List<string> rt = new List<string>();
				StringReader errReader = new StringReader(stderr.Result);
				while((str = errReader.ReadLine())!=null){
					rt.Add(str);
				}
				// Any stderr line, including warnings, is shown instead of "OK".
				if(rt.Count > 0){
					txtMySqlCheckDumpResult.Lines = rt.ToArray();
				}
				else{
					txtMySqlCheckDumpResult.Text = "OK";
				}
				txtMySqlCheckDumpResult.Visible = true;
				// The result box takes the output group's place and size. Nothing in this class
				// shows groupBox3 again.
				txtMySqlCheckDumpResult.Location = groupBox3.Location;
				txtMySqlCheckDumpResult.Size = groupBox3.Size;
				groupBox3.Visible = false;
				
				//Log
				Logging.AddLog("myqldump " + MaskPassword(process1.StartInfo.Arguments), MyLogType.Info);
				//外部ファイル起動の確認
				if(System.Windows.Forms.MessageBox.Show("データベースのダンプが終了しました。出力ファイルをここで開きますか?", "確認", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes){
					// With a "--tab " option, the file opened is <output folder>\<selected
					// table>.sql rather than the output path.
					if(txtMySqlDumpOption.Text.IndexOf("--tab ") >= 0){
						//テーブルダンプ時
						System.IO.FileInfo fi = new FileInfo(txtMySqlDumpOutput.Text);
						process2.StartInfo.FileName = fi.Directory + "\\" + cbxMySqlDumpTable.Text + ".sql";
					}
					else{
						process2.StartInfo.FileName = txtMySqlDumpOutput.Text;
					}
					//SQLファイルの表示で設定した引数とウィンドウの状態を残さない
					process2.StartInfo.Arguments = "";
					process2.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
					process2.Start();
				}
			}
			catch(Exception ex){
				// Covers failures to create the file, read the tool's streams, or open the result.
				System.Windows.Forms.MessageBox.Show("致命的なエラーを検出しました。" + ex.Message, "エラー");
				Logging.AddLog("myqldump " + ex.Message + " " + MaskPassword(process1.StartInfo.Arguments), MyLogType.FatalError);
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// The options dialog receives the output path as FileName, so a path is required
			// first. An OK result replaces the whole option text.
			if(txtMySqlDumpOutput.Text.Length == 0){
				System.Windows.Forms.MessageBox.Show("保存先ファイルの指定がありません。先に保存先ファイルを指定してください。", "注意");
				return;
			}

			MySqlDumpOptionDlg dlg = new MySqlDumpOptionDlg();
			dlg.FileName = txtMySqlDumpOutput.Text;
			if(dlg.ShowDialog() == DialogResult.OK){
				txtMySqlDumpOption.Text = dlg.OptionString;
			}
		}
		#endregion

		#region タブ4操作
		private void btnSqlBrowse_Click(object sender, System.EventArgs e)
		{
			// The filter and start folder are reset on every open. The folder comes from the user
			// directory setting.
			openFileDialog1.FileName = "*.sql";
			openFileDialog1.Filter = "SQL(*.sql)|*.sql|All(*.*)|*.*";
			openFileDialog1.InitialDirectory = CommonObject.PermObject.UserDirectory;
			if(openFileDialog1.ShowDialog() == DialogResult.OK){
				txtSqlFileName.Text = openFileDialog1.FileName;
			}
		}

		private void btnSqlExec_Click(object sender, System.EventArgs e)
		{
			// Only emptiness is checked here.
			if(txtSqlFileName.Text.Length == 0){
				System.Windows.Forms.MessageBox.Show("SQLファイルが指定されていません。", "エラー");
				return;
			}

			//SQL実行
			if (chkMySQLCommand.Checked) {
				// With the mysql checkbox set, the file runs through the mysql client. Otherwise
				// it runs through SqlExec in-process.
				ExecSQL();
			}
			else {
				SqlExecuter();
			}
		}

		/// <summary>
		/// mysqlコマンドによるSQLファイル実行処理
		/// </summary>
		private void ExecSQL()
		{
			txtMySqlExec.Visible = false;
			
			// cmd.exe performs the "<" redirection that feeds the file to mysql's stdin. The path
			// is quoted so spaces survive.
			process3.StartInfo.FileName = "cmd.exe";
			process3.StartInfo.Arguments = "/c mysql -u " + CommonObject.CurrentUser + " --password=" +CommonObject.CurrentPassword + " ";
			// This path uses the combo text whether or not chkDBNotSpecify is checked. Empty text
			// omits the database argument.
			if(cbxSqlExecDb.Text.Length > 0){
				process3.StartInfo.Arguments += cbxSqlExecDb.Text;
			}
			process3.StartInfo.Arguments += " < \"" + txtSqlFileName.Text + "\"";
			process3.Start();
			
			//MySQLの終了を暫時待機するためのタイムアウト処理
			if (!chkTimeoutNot.Checked) {
				this.UseWaitCursor = true;
				progressBar1.Visible = true;
				// At 500 ms per tick, 120 ticks make one minute. Example: 10 minutes gives Maximum
				// 1200, and timer1_Tick kills mysql after about 600 s.
				progressBar1.Maximum = (int)this.nudMaxWaitTime.Value * 120;
				progressBar1.Value = 0;
                timer1.Enabled = true;
                timer1.Start();
			}
			
			//戻り値待ち
			while(!process3.HasExited){
				System.Windows.Forms.Application.DoEvents();
			}
			// Cleanup runs whether mysql exited on its own or was killed.
			if (!chkTimeoutNot.Checked) {
				this.UseWaitCursor = false;
				timer1.Stop();
				timer1.Enabled = false;
				progressBar1.Visible = false;
			}

			//戻り値取得
			txtMySqlExec.Visible = true;
			txtMySqlExec.Text = "Exit Code " + process3.ExitCode.ToString();
			// Exit code 0 is logged as Info; any other code as Error.
			if(process3.ExitCode == 0){
				txtMySqlExec.Text += " (OK)";
				Logging.AddLog("SQLファイル実行 OK " + cbxSqlExecDb.Text + " " + txtSqlFileName.Text, MyLogType.Info);
			}
			else{
				txtMySqlExec.Text += " (NG)";
				Logging.AddLog("SQLファイル実行 NG " + cbxSqlExecDb.Text + " " + txtSqlFileName.Text, MyLogType.Error);
			}
			
			//プロセス出力処理
			if(process3.StartInfo.UseShellExecute == false){
				List<string> rt = new List<string>();
				string str = null;
				while((str = process3.StandardOutput.ReadLine())!=null){
					rt.Add(str);
				}
				while((str = process3.StandardError.ReadLine())!=null){
					rt.Add(str);
				}
				if(rt.Count > 0){
					txtMySqlExec.Lines = rt.ToArray();
				}
			}
		}

		/// <summary>
		/// SQLファイル実行処理
		/// </summary>
		private void SqlExecuter()
		{
			txtMySqlExec.Visible = false;

			SqlExec sqlexec = new SqlExec();
			this.UseWaitCursor = true;
			// Lets the wait cursor appear before the blocking Execute call.
			System.Windows.Forms.Application.DoEvents();
			try {
				// chkDBNotSpecify decides whether an empty name or the combo text is passed.
				// chkTransaction is passed through unchanged.
				if (chkDBNotSpecify.Checked) {
					sqlexec.Execute("", txtSqlFileName.Text, chkTransaction.Checked);
				}
				else {
					sqlexec.Execute(cbxSqlExecDb.Text, txtSqlFileName.Text,chkTransaction.Checked);
				}
				// An empty Rollback_Message is treated as success. Otherwise that message is shown
				// with the same icon.
				if (sqlexec.Rollback_Message == "") {
					System.Windows.Forms.MessageBox.Show(txtSqlFileName.Text + "の実行が正常終了しました。", "結果", System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
				else {
					System.Windows.Forms.MessageBox.Show(sqlexec.Rollback_Message, "結果", System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Asterisk);

				}
			}
			catch (Exception ex) {
				System.Windows.Forms.MessageBox.Show("エラーを検出しました。", "結果",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error);
				// Shows the exception text and the last statement SqlExec attempted, so the
				// failing SQL can be located.
				txtMySqlExec.Lines = new string[3] { "エラーを検出しました。\n", ex.Message, sqlexec.LastSql };
				txtMySqlExec.Visible = true;
				Logging.AddLog("SQL実行エラー " + ex.Message + "(" + sqlexec.LastSql + ")", MyLogType.FatalError);
			}
			finally {
				// The cursor is restored on both success and failure.
				this.UseWaitCursor = false;
				System.Windows.Forms.Application.DoEvents();
			}
		}
		#endregion

        #region D&D
        private void UtilityDlg_DragEnter(object sender, DragEventArgs e) {
            // File drops are accepted only on the SQL-file tab. Elsewhere Effect keeps its
            // default, refusing the drop.
            if (e.Data.GetDataPresent(DataFormats.FileDrop) && tabControl1.SelectedIndex == 3) {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void UtilityDlg_DragOver(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) && tabControl1.SelectedIndex == 3) {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void UtilityDlg_DragDrop(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) && tabControl1.SelectedIndex == 3) {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Only the first dropped file is used.
                txtSqlFileName.Text = files[0];
            }
        }
        #endregion

        #region タブ4の機能
        private void btnViewSqlFile_Click(object sender, System.EventArgs e) {
            if (txtSqlFileName.Text.Length > 0) {
                // The path is quoted for the configured text editor.
                process2.StartInfo.Arguments = "\"" + txtSqlFileName.Text + "\"";
                process2.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                process2.StartInfo.FileName = CommonObject.PermObject.TextEditor;
                process2.Start();
                // Left minimized for the next use of process2. The dump handler resets WindowStyle
                // and Arguments before its own start.
                process2.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Minimized;
            }
        }

        private void timer1_Tick(object sender, System.EventArgs e) {
            // Rises by 1 from 0, so the equality check below hits Maximum exactly.
            progressBar1.Value += 1;
            if (progressBar1.Value == progressBar1.Maximum) {
                // Killing mysql ends ExecSQL's wait loop, which then stops the timer and restores
                // the UI as well.
                process3.Kill();
                progressBar1.Visible = false;
                this.UseWaitCursor = false;
                timer1.Enabled = false;
                System.Windows.Forms.MessageBox.Show("指定したタイムアウト時間になったため、SQLの実行を中止しました。", "結果");
            }
        }
        #endregion

        #region ユーザ付加ツール
        /// <summary>
        /// 拡張構成ファイルの読み込み
        /// </summary>
        public void ReadExtensionConf() {
            // The configuration file sits beside the executable.
            string confPath = Path.Combine(System.Windows.Forms.Application.StartupPath, "UtilExtension.xml");
            extDataSet = new DataSet();
            try {
                extDataSet.ReadXml(confPath);
                foreach (DataRow dr in extDataSet.Tables[0].Rows) {
                    // Rows are added in table order, keeping combo index and row index aligned.
                    cbxExtensionAction.Items.Add(dr["description"]);
                }
            }
            catch (Exception ex) {
                // On failure the action list stays empty or partial.
                System.Windows.Forms.MessageBox.Show("拡張機能構成ファイルの読み込みができません。" + ex.Message, "エラー");
            }
        }

        private void chkDBNotSpecify_CheckedChanged(object sender, System.EventArgs e) {
            cbxSqlExecDb.Enabled = (!chkDBNotSpecify.Checked);
        }

        public string SqlFile {
            get {
                return txtSqlFileName.Text;
            }
            set {
                txtSqlFileName.Text = value;
                // Setting a file from outside also switches to no-database mode and disables the
                // database combo.
                this.chkDBNotSpecify.Checked = true;
                cbxSqlExecDb.Enabled = false;
            }
        }

        private void chkTimeoutNot_CheckedChanged(object sender, System.EventArgs e) {
            // The timeout value is editable only when "no timeout" is off.
            nudMaxWaitTime.Enabled = !chkTimeoutNot.Checked;
        }

        /// <summary>
        /// 拡張ツールの起動
        /// </summary>
        private void btnExtExec_Click(object sender, System.EventArgs e) {
            if (cbxExtensionAction.SelectedIndex < 0) {
                return;
            }
            try {
                DataRow selrow = extDataSet.Tables[0].Rows[cbxExtensionAction.SelectedIndex];
                // Tools are resolved under the "ext" subfolder of the executable's folder. The
                // filename, args and shell columns are cast to string.
                process4.StartInfo.FileName = Path.Combine(Application.StartupPath, "ext", (String)selrow["filename"]);
                process4.StartInfo.Arguments = (String)selrow["args"] + " " + txtExtensionParams.Text;   // 設定の引数の後に入力したパラメータ
                // The shell column must parse as "true" or "false" (case-insensitive), or a
                // FormatException reaches the catch.
                process4.StartInfo.UseShellExecute = Boolean.Parse((String)selrow["shell"]);
                process4.Start();
            }
            catch (Exception ex) {
                // Includes the resolved file name, arguments and shell flag to help diagnose the
                // failure.
                System.Windows.Forms.MessageBox.Show("起動時にエラーを検出 " + ex.Message + " (" + process4.StartInfo.FileName + ", " + process4.StartInfo.Arguments + ", " + process4.StartInfo.UseShellExecute + ")", "エラー");
            }
        }

        private void cbxExtensionAction_SelectedIndexChanged(object sender, System.EventArgs e) {
            // Uses the selected index directly as the row index. The help text is attached to the
            // combo and shown in the result box when non-empty.
            DataRow dr = extDataSet.Tables[0].Rows[cbxExtensionAction.SelectedIndex];

            string helpText = (String)dr["help"];
            helpProvider1.SetHelpString(cbxExtensionAction, helpText);
            if (helpText.Length > 0) {
                txtExtensionResult.Text = helpText;
                txtExtensionResult.Visible = true;
            }
            else {
                txtExtensionResult.Visible = false;
            }
        }
        #endregion

        /// <summary>
        /// mysqlコマンドを使用するかのフラグ
        /// </summary>
        private void chkMySQLCommand_CheckedChanged(object sender, EventArgs e) {
            // Timeout settings apply only to the mysql command path. The value box is enabled only
            // when that path is chosen and "no timeout" is off.
            nudMaxWaitTime.Enabled = chkMySQLCommand.Checked && !chkTimeoutNot.Checked;
            chkTimeoutNot.Enabled = chkMySQLCommand.Checked;
        }

       private void chkTransaction_CheckedChanged(object sender, EventArgs e) {
            // Only SqlExec receives the transaction flag, so the mysql checkbox is locked while it
            // is set. Its Checked value is left unchanged.
            chkMySQLCommand.Enabled = !chkTransaction.Checked;
        }
	}
}
