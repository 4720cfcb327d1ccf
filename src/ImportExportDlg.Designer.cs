namespace MyWinGUI
{
	partial class ImportExportDlg
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportExportDlg));
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.btnSQLImport = new System.Windows.Forms.Button();
			this.btnImport = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.txtExcelRange = new System.Windows.Forms.TextBox();
			this.txtLineTermination = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.cbxImportEncoding = new System.Windows.Forms.ComboBox();
			this.lblEncoding = new System.Windows.Forms.Label();
			this.cbxFileType = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.rbnAppend = new System.Windows.Forms.RadioButton();
			this.rbnOverwrite = new System.Windows.Forms.RadioButton();
			this.cbxImportTable = new System.Windows.Forms.ComboBox();
			this.cbxImportDb = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.txtImportFile = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.btnExport = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbxExportFileType = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.btnOpenBuilder = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.txtSQLExport = new System.Windows.Forms.TextBox();
			this.rbnExport2 = new System.Windows.Forms.RadioButton();
			this.rbnExport1 = new System.Windows.Forms.RadioButton();
			this.btnBrowse2 = new System.Windows.Forms.Button();
			this.txtExportFile = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.process1 = new System.Diagnostics.Process();
			this.panel1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 301);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(500, 36);
			this.panel1.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(397, 6);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "閉じる";
			this.toolTip1.SetToolTip(this.btnClose, "このダイアログを閉じます。");
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.helpProvider1.SetHelpKeyword(this.tabControl1, "");
			this.tabControl1.ImageList = this.imageList1;
			this.tabControl1.Location = new System.Drawing.Point(1, 2);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.helpProvider1.SetShowHelp(this.tabControl1, true);
			this.tabControl1.Size = new System.Drawing.Size(498, 299);
			this.tabControl1.TabIndex = 1;
			this.toolTip1.SetToolTip(this.tabControl1, "インポート先のファイルを指定します。Explorerからのドラッグ・ドロップもできます。");
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.btnSQLImport);
			this.tabPage1.Controls.Add(this.btnImport);
			this.tabPage1.Controls.Add(this.groupBox2);
			this.tabPage1.Controls.Add(this.btnBrowse);
			this.tabPage1.Controls.Add(this.txtImportFile);
			this.tabPage1.Controls.Add(this.label1);
			this.helpProvider1.SetHelpKeyword(this.tabPage1, "インポート");
			this.helpProvider1.SetHelpNavigator(this.tabPage1, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.tabPage1.ImageIndex = 0;
			this.tabPage1.Location = new System.Drawing.Point(4, 23);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.helpProvider1.SetShowHelp(this.tabPage1, true);
			this.tabPage1.Size = new System.Drawing.Size(490, 272);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "インポート";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// btnSQLImport
			// 
			this.btnSQLImport.Location = new System.Drawing.Point(282, 245);
			this.btnSQLImport.Name = "btnSQLImport";
			this.btnSQLImport.Size = new System.Drawing.Size(100, 24);
			this.btnSQLImport.TabIndex = 4;
			this.btnSQLImport.Text = "SQLを確認 ...";
			this.toolTip1.SetToolTip(this.btnSQLImport, "SQL文を確認するためのエディタを開きます。編集もできます。");
			this.btnSQLImport.UseVisualStyleBackColor = true;
			this.btnSQLImport.Click += new System.EventHandler(this.btnSQLImport_Click);
			// 
			// btnImport
			// 
			this.btnImport.Location = new System.Drawing.Point(392, 245);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(80, 24);
			this.btnImport.TabIndex = 4;
			this.btnImport.Text = "実行";
			this.toolTip1.SetToolTip(this.btnImport, "ただちにインポートを実行します。");
			this.btnImport.UseVisualStyleBackColor = true;
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.txtExcelRange);
			this.groupBox2.Controls.Add(this.txtLineTermination);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.cbxImportEncoding);
			this.groupBox2.Controls.Add(this.lblEncoding);
			this.groupBox2.Controls.Add(this.cbxFileType);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.groupBox3);
			this.groupBox2.Controls.Add(this.cbxImportTable);
			this.groupBox2.Controls.Add(this.cbxImportDb);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Location = new System.Drawing.Point(12, 68);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(469, 169);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "条件";
			// 
			// txtExcelRange
			// 
			this.txtExcelRange.Location = new System.Drawing.Point(121, 140);
			this.txtExcelRange.Name = "txtExcelRange";
			this.txtExcelRange.Size = new System.Drawing.Size(46, 19);
			this.txtExcelRange.TabIndex = 9;
			this.txtExcelRange.Visible = false;
			// 
			// txtLineTermination
			// 
			this.txtLineTermination.Location = new System.Drawing.Point(18, 135);
			this.txtLineTermination.Name = "txtLineTermination";
			this.txtLineTermination.Size = new System.Drawing.Size(75, 19);
			this.txtLineTermination.TabIndex = 8;
			this.txtLineTermination.Text = "\\r\\n";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(20, 120);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(29, 12);
			this.label9.TabIndex = 7;
			this.label9.Text = "行末";
			// 
			// cbxImportEncoding
			// 
			this.cbxImportEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxImportEncoding.FormattingEnabled = true;
			this.cbxImportEncoding.Items.AddRange(new object[] {
			"デフォルト",
			"SHIFT_JIS(sjis)",
			"UTF-8(utf8)",
			"EUC-JP(ujis)",
			"ASCII(ascii)"});
			this.cbxImportEncoding.Location = new System.Drawing.Point(229, 143);
			this.cbxImportEncoding.Name = "cbxImportEncoding";
			this.cbxImportEncoding.Size = new System.Drawing.Size(162, 20);
			this.cbxImportEncoding.TabIndex = 6;
			this.toolTip1.SetToolTip(this.cbxImportEncoding, "インポートファイルの文字コードを指定します。指定がない場合は、オプションダイアログの指定コードとみなします。");
			// 
			// lblEncoding
			// 
			this.lblEncoding.AutoSize = true;
			this.lblEncoding.Location = new System.Drawing.Point(224, 128);
			this.lblEncoding.Name = "lblEncoding";
			this.lblEncoding.Size = new System.Drawing.Size(146, 12);
			this.lblEncoding.TabIndex = 5;
			this.lblEncoding.Text = "インポートファイルの文字コード";
			// 
			// cbxFileType
			// 
			this.cbxFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxFileType.FormattingEnabled = true;
			this.cbxFileType.Items.AddRange(new object[] {
			"以前にエクスポートされたファイル",
			"CSV(TAB区切り)",
			"CSV(カンマ区切り)",
			"XML",
			"Excel2000形式"});
			this.cbxFileType.Location = new System.Drawing.Point(229, 97);
			this.cbxFileType.Name = "cbxFileType";
			this.cbxFileType.Size = new System.Drawing.Size(162, 20);
			this.cbxFileType.TabIndex = 4;
			this.toolTip1.SetToolTip(this.cbxFileType, "インポートするファイルの形式を指定します。");
			this.cbxFileType.SelectedIndexChanged += new System.EventHandler(this.cbxFileType_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(227, 82);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(63, 12);
			this.label6.TabIndex = 3;
			this.label6.Text = "ファイル形式";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.rbnAppend);
			this.groupBox3.Controls.Add(this.rbnOverwrite);
			this.groupBox3.Location = new System.Drawing.Point(226, 18);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(214, 53);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "インポート方法";
			// 
			// rbnAppend
			// 
			this.rbnAppend.AutoSize = true;
			this.rbnAppend.Checked = true;
			this.rbnAppend.Location = new System.Drawing.Point(103, 25);
			this.rbnAppend.Name = "rbnAppend";
			this.rbnAppend.Size = new System.Drawing.Size(47, 16);
			this.rbnAppend.TabIndex = 0;
			this.rbnAppend.TabStop = true;
			this.rbnAppend.Text = "追加";
			this.toolTip1.SetToolTip(this.rbnAppend, "指定したテーブルの最後にインポートデータを追加します。");
			this.rbnAppend.UseVisualStyleBackColor = true;
			// 
			// rbnOverwrite
			// 
			this.rbnOverwrite.AutoSize = true;
			this.rbnOverwrite.Location = new System.Drawing.Point(22, 25);
			this.rbnOverwrite.Name = "rbnOverwrite";
			this.rbnOverwrite.Size = new System.Drawing.Size(56, 16);
			this.rbnOverwrite.TabIndex = 0;
			this.rbnOverwrite.Text = "上書き";
			this.toolTip1.SetToolTip(this.rbnOverwrite, "指定したテーブルをクリアしてからデータをインポートします。");
			this.rbnOverwrite.UseVisualStyleBackColor = true;
			// 
			// cbxImportTable
			// 
			this.cbxImportTable.FormattingEnabled = true;
			this.cbxImportTable.Location = new System.Drawing.Point(18, 82);
			this.cbxImportTable.Name = "cbxImportTable";
			this.cbxImportTable.Size = new System.Drawing.Size(164, 20);
			this.cbxImportTable.TabIndex = 1;
			this.toolTip1.SetToolTip(this.cbxImportTable, "既存のテーブルを必ず指定します。");
			// 
			// cbxImportDb
			// 
			this.cbxImportDb.FormattingEnabled = true;
			this.cbxImportDb.Location = new System.Drawing.Point(18, 37);
			this.cbxImportDb.Name = "cbxImportDb";
			this.cbxImportDb.Size = new System.Drawing.Size(164, 20);
			this.cbxImportDb.TabIndex = 1;
			this.toolTip1.SetToolTip(this.cbxImportDb, "既存のデータベースを必ず指定します。");
			this.cbxImportDb.SelectedIndexChanged += new System.EventHandler(this.cbxImportDb_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(16, 67);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(101, 12);
			this.label5.TabIndex = 0;
			this.label5.Text = "インポート先テーブル";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(16, 22);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(120, 12);
			this.label4.TabIndex = 0;
			this.label4.Text = "インポート先データベース";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(458, 30);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(24, 20);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "...";
			this.toolTip1.SetToolTip(this.btnBrowse, "ファイル参照ダイアログを開いてファイルを選べます。");
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// txtImportFile
			// 
			this.helpProvider1.SetHelpKeyword(this.txtImportFile, "インポート");
			this.helpProvider1.SetHelpNavigator(this.txtImportFile, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.txtImportFile.Location = new System.Drawing.Point(17, 31);
			this.txtImportFile.Name = "txtImportFile";
			this.helpProvider1.SetShowHelp(this.txtImportFile, true);
			this.txtImportFile.Size = new System.Drawing.Size(435, 19);
			this.txtImportFile.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(15, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(85, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "インポートファイル";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.btnExport);
			this.tabPage2.Controls.Add(this.groupBox1);
			this.tabPage2.Controls.Add(this.btnBrowse2);
			this.tabPage2.Controls.Add(this.txtExportFile);
			this.tabPage2.Controls.Add(this.label2);
			this.helpProvider1.SetHelpKeyword(this.tabPage2, "エクスポート");
			this.helpProvider1.SetHelpNavigator(this.tabPage2, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.tabPage2.ImageIndex = 1;
			this.tabPage2.Location = new System.Drawing.Point(4, 23);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.helpProvider1.SetShowHelp(this.tabPage2, true);
			this.tabPage2.Size = new System.Drawing.Size(490, 272);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "エクスポート";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// btnExport
			// 
			this.btnExport.Location = new System.Drawing.Point(383, 242);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(80, 24);
			this.btnExport.TabIndex = 5;
			this.btnExport.Text = "実行";
			this.toolTip1.SetToolTip(this.btnExport, "エクスポートを直ちに実行します。");
			this.btnExport.UseVisualStyleBackColor = true;
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbxExportFileType);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.btnOpenBuilder);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.txtSQLExport);
			this.groupBox1.Controls.Add(this.rbnExport2);
			this.groupBox1.Controls.Add(this.rbnExport1);
			this.groupBox1.Location = new System.Drawing.Point(11, 64);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(471, 172);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "条件";
			// 
			// cbxExportFileType
			// 
			this.cbxExportFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxExportFileType.FormattingEnabled = true;
			this.cbxExportFileType.Items.AddRange(new object[] {
			"CSV(TAB区切り)",
			"CSV（カンマ区切り)",
			"XML",
			"Excel形式"});
			this.cbxExportFileType.Location = new System.Drawing.Point(269, 65);
			this.cbxExportFileType.Name = "cbxExportFileType";
			this.cbxExportFileType.Size = new System.Drawing.Size(143, 20);
			this.cbxExportFileType.TabIndex = 6;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(267, 50);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(117, 12);
			this.label8.TabIndex = 5;
			this.label8.Text = "エクスポートファイル形式";
			// 
			// btnOpenBuilder
			// 
			this.btnOpenBuilder.Enabled = false;
			this.btnOpenBuilder.Location = new System.Drawing.Point(26, 126);
			this.btnOpenBuilder.Name = "btnOpenBuilder";
			this.btnOpenBuilder.Size = new System.Drawing.Size(104, 24);
			this.btnOpenBuilder.TabIndex = 4;
			this.btnOpenBuilder.Text = "ビルダを開く ...";
			this.toolTip1.SetToolTip(this.btnOpenBuilder, "SELECT文のビルダダイアログを開きます。");
			this.btnOpenBuilder.UseVisualStyleBackColor = true;
			this.btnOpenBuilder.Click += new System.EventHandler(this.btnOpenBuilder_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Enabled = false;
			this.label3.Location = new System.Drawing.Point(24, 86);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(61, 12);
			this.label3.TabIndex = 3;
			this.label3.Text = "SQLコマンド";
			// 
			// txtSQLExport
			// 
			this.txtSQLExport.Enabled = false;
			this.txtSQLExport.Location = new System.Drawing.Point(26, 101);
			this.txtSQLExport.Name = "txtSQLExport";
			this.txtSQLExport.Size = new System.Drawing.Size(435, 19);
			this.txtSQLExport.TabIndex = 2;
			this.toolTip1.SetToolTip(this.txtSQLExport, "SELECT ... INTO 文を指定します。");
			// 
			// rbnExport2
			// 
			this.rbnExport2.AutoSize = true;
			this.rbnExport2.Location = new System.Drawing.Point(26, 50);
			this.rbnExport2.Name = "rbnExport2";
			this.rbnExport2.Size = new System.Drawing.Size(131, 16);
			this.rbnExport2.TabIndex = 1;
			this.rbnExport2.Text = "SQLコマンドを指定する";
			this.rbnExport2.UseVisualStyleBackColor = true;
			this.rbnExport2.CheckedChanged += new System.EventHandler(this.rbnExport2_CheckedChanged);
			// 
			// rbnExport1
			// 
			this.rbnExport1.AutoSize = true;
			this.rbnExport1.Checked = true;
			this.rbnExport1.Location = new System.Drawing.Point(26, 28);
			this.rbnExport1.Name = "rbnExport1";
			this.rbnExport1.Size = new System.Drawing.Size(187, 16);
			this.rbnExport1.TabIndex = 1;
			this.rbnExport1.TabStop = true;
			this.rbnExport1.Text = "現在の表示内容をエクスポートする";
			this.rbnExport1.UseVisualStyleBackColor = true;
			// 
			// btnBrowse2
			// 
			this.btnBrowse2.Location = new System.Drawing.Point(459, 37);
			this.btnBrowse2.Name = "btnBrowse2";
			this.btnBrowse2.Size = new System.Drawing.Size(24, 20);
			this.btnBrowse2.TabIndex = 3;
			this.btnBrowse2.Text = "...";
			this.toolTip1.SetToolTip(this.btnBrowse2, "ファイル参照ダイアログを開いてファイルを選べます。");
			this.btnBrowse2.UseVisualStyleBackColor = true;
			this.btnBrowse2.Click += new System.EventHandler(this.btnBrowse2_Click);
			// 
			// txtExportFile
			// 
			this.helpProvider1.SetHelpKeyword(this.txtExportFile, "");
			this.helpProvider1.SetHelpNavigator(this.txtExportFile, System.Windows.Forms.HelpNavigator.TableOfContents);
			this.helpProvider1.SetHelpString(this.txtExportFile, "");
			this.txtExportFile.Location = new System.Drawing.Point(16, 37);
			this.txtExportFile.Name = "txtExportFile";
			this.helpProvider1.SetShowHelp(this.txtExportFile, true);
			this.txtExportFile.Size = new System.Drawing.Size(437, 19);
			this.txtExportFile.TabIndex = 1;
			this.toolTip1.SetToolTip(this.txtExportFile, "エクスポート先のファイルを指定します。Explorerからのドラッグ・ドロップもできます。");
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(18, 19);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(93, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "エクスポートファイル";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "import.bmp");
			this.imageList1.Images.SetKeyName(1, "export.bmp");
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "All(*.*)|*.*";
			this.openFileDialog1.RestoreDirectory = true;
			this.openFileDialog1.Title = "インポートファイルの選択";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.Filter = "All(*.*)|*.*";
			this.saveFileDialog1.RestoreDirectory = true;
			this.saveFileDialog1.Title = "エクスポートファイルの選択";
			// 
			// process1
			// 
			this.process1.StartInfo.Domain = "";
			this.process1.StartInfo.LoadUserProfile = false;
			this.process1.StartInfo.Password = null;
			this.process1.StartInfo.StandardErrorEncoding = null;
			this.process1.StartInfo.StandardOutputEncoding = null;
			this.process1.StartInfo.UserName = "";
			this.process1.SynchronizingObject = this;
			// 
			// ImportExportDlg
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(500, 337);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.helpProvider1.SetHelpKeyword(this, "");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportExportDlg";
			this.helpProvider1.SetShowHelp(this, true);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "インポートとエクスポート";
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ImportExportDlg_DragDrop);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.ImportExportDlg_DragOver);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ImportExportDlg_DragEnter);
			this.Load += new System.EventHandler(this.ImportExportDlg_Load);
			this.panel1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.TextBox txtImportFile;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Button btnBrowse2;
		private System.Windows.Forms.TextBox txtExportFile;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button btnOpenBuilder;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtSQLExport;
		private System.Windows.Forms.RadioButton rbnExport2;
		private System.Windows.Forms.RadioButton rbnExport1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cbxFileType;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton rbnAppend;
		private System.Windows.Forms.RadioButton rbnOverwrite;
		private System.Windows.Forms.ComboBox cbxImportTable;
		private System.Windows.Forms.ComboBox cbxImportDb;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cbxImportEncoding;
		private System.Windows.Forms.Label lblEncoding;
		private System.Windows.Forms.ComboBox cbxExportFileType;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button btnSQLImport;
		private System.Windows.Forms.Button btnImport;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Diagnostics.Process process1;
		private System.Windows.Forms.TextBox txtLineTermination;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtExcelRange;
	}
}
