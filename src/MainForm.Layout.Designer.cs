namespace MyWinGUI
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class MainForm : Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.TreeNode node1 = new System.Windows.Forms.TreeNode("ホスト");
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tbnLogin = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbnNew = new System.Windows.Forms.ToolStripButton();
            this.tbnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbnDelete = new System.Windows.Forms.ToolStripButton();
            this.tbnEditEnable = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tbnFind = new System.Windows.Forms.ToolStripButton();
            this.tbnViewDesc = new System.Windows.Forms.ToolStripButton();
            this.tbnUpLevel = new System.Windows.Forms.ToolStripButton();
            this.tbnProperty = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tbnObjectTable = new System.Windows.Forms.ToolStripSplitButton();
            this.tbnDropTableNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tbnDropTableModify = new System.Windows.Forms.ToolStripMenuItem();
            this.tbnDropTableCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolTableTruncate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolTableOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolShowCreateTable = new System.Windows.Forms.ToolStripMenuItem();
            this.tbnFirstPage = new System.Windows.Forms.ToolStripButton();
            this.tbnPreviousPage = new System.Windows.Forms.ToolStripButton();
            this.tbnNextPage = new System.Windows.Forms.ToolStripButton();
            this.tbnLastPage = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDbLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDbNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDbDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDbRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDbBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDbReplication = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDbTransaction = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDbInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDbSupportedCharset = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDbOpenTables = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDbINNODB = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDbSystemParams = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDbAdmin = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditFind = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditDataEnable = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditLineDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditUpdateDB = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditBlob = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditBlobInsertFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditBlobSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditBlobOpenAsJPEG = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditBlobOpenAsText = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewLargeIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuViewDesc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewAppLog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMySQLErrorLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewMySQLErrorLOG = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewMySQLLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewSqlHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuViewProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObject = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectTable = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectTableNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectTableModify = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectTableCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectTableTruncate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectTableOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectTableShowCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectViewNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectViewModify = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectViewCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectIndexNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectIndexModify = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectIndexCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectIndexDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectStoredProcedure = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectStProcNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectStProcModify = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectStProcAlter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectStProcCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectStProcRun = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectTrigger = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectTriggerNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectTriggerModify = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectTriggerCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSqlFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectSqlNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectSqlOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectSqlRun = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectUsers = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuObjectDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObjectRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTool = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolImport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuUserAdmin = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolUtility = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolIssue = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolSQL = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToolOption = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpContent = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp_MySQL_Manual = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelpMySQLInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpSample = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPopup1New = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup1Charset = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup1Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPopup1Backup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup1Replication = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPopup1Check = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup1Dump = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup1SqlExec = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup1Info = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup1SupportedCharset = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup1OpenTables = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup1INNODB = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup1SystemParams = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPopup1Property = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip4 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPopup4DetailView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup4TextView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup4ObjectList = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPopup3UpLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup3EditEnable = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup3DeleteLine = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup3Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup3Paste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup3Flush = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup3InsertNull = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup3BLOB = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup3InsertFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup3SaveBlobAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup3OpenAsJPEG = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup3OpenAsText = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup3Export = new System.Windows.Forms.ToolStripMenuItem();
            this.listView1 = new System.Windows.Forms.ListView();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPopup2New = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup2Open = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup2Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup2Rename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup2ObjectModify = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup2Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup2Desc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopup2Execute = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPopup2Property = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            this.process1 = new System.Diagnostics.Process();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.mnuToolSqlEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.contextMenuStrip4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip3.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Controls.Add(this.menuStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(737, 49);
            this.panel1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbnLogin,
            this.toolStripSeparator1,
            this.tbnNew,
            this.tbnSave,
            this.toolStripSeparator2,
            this.tbnDelete,
            this.tbnEditEnable,
            this.toolStripSeparator3,
            this.tbnFind,
            this.tbnViewDesc,
            this.tbnUpLevel,
            this.tbnProperty,
            this.toolStripSeparator4,
            this.tbnObjectTable,
            this.tbnFirstPage,
            this.tbnPreviousPage,
            this.tbnNextPage,
            this.tbnLastPage});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(737, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tbnLogin
            // 
            this.tbnLogin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbnLogin.Image = ((System.Drawing.Image)(resources.GetObject("tbnLogin.Image")));
            this.tbnLogin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnLogin.Name = "tbnLogin";
            this.tbnLogin.Size = new System.Drawing.Size(23, 22);
            this.tbnLogin.Text = "ログイン";
            this.tbnLogin.ToolTipText = "ここをクリックしてログインします。";
            this.tbnLogin.Click += new System.EventHandler(this.tbnLogin_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tbnNew
            // 
            this.tbnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbnNew.Image = ((System.Drawing.Image)(resources.GetObject("tbnNew.Image")));
            this.tbnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnNew.Name = "tbnNew";
            this.tbnNew.Size = new System.Drawing.Size(23, 22);
            this.tbnNew.Text = "新規作成";
            this.tbnNew.Click += new System.EventHandler(this.tbnNew_Click);
            // 
            // tbnSave
            // 
            this.tbnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbnSave.Image = ((System.Drawing.Image)(resources.GetObject("tbnSave.Image")));
            this.tbnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnSave.Name = "tbnSave";
            this.tbnSave.Size = new System.Drawing.Size(23, 22);
            this.tbnSave.Text = "データベースにデータの変更を反映する";
            this.tbnSave.Click += new System.EventHandler(this.tbnSave_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tbnDelete
            // 
            this.tbnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbnDelete.Image = ((System.Drawing.Image)(resources.GetObject("tbnDelete.Image")));
            this.tbnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnDelete.Name = "tbnDelete";
            this.tbnDelete.Size = new System.Drawing.Size(23, 22);
            this.tbnDelete.Text = "削除";
            this.tbnDelete.Click += new System.EventHandler(this.tbnDelete_Click);
            // 
            // tbnEditEnable
            // 
            this.tbnEditEnable.CheckOnClick = true;
            this.tbnEditEnable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbnEditEnable.Image = ((System.Drawing.Image)(resources.GetObject("tbnEditEnable.Image")));
            this.tbnEditEnable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnEditEnable.Name = "tbnEditEnable";
            this.tbnEditEnable.Size = new System.Drawing.Size(23, 22);
            this.tbnEditEnable.Text = "編集を有効にする";
            this.tbnEditEnable.Click += new System.EventHandler(this.tbnEditEnable_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tbnFind
            // 
            this.tbnFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbnFind.Enabled = false;
            this.tbnFind.Image = ((System.Drawing.Image)(resources.GetObject("tbnFind.Image")));
            this.tbnFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnFind.Name = "tbnFind";
            this.tbnFind.Size = new System.Drawing.Size(23, 22);
            this.tbnFind.Text = "検索";
            this.tbnFind.Click += new System.EventHandler(this.tbnFind_Click);
            // 
            // tbnViewDesc
            // 
            this.tbnViewDesc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbnViewDesc.Image = ((System.Drawing.Image)(resources.GetObject("tbnViewDesc.Image")));
            this.tbnViewDesc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnViewDesc.Name = "tbnViewDesc";
            this.tbnViewDesc.Size = new System.Drawing.Size(23, 22);
            this.tbnViewDesc.Text = "構造を表示する";
            this.tbnViewDesc.Click += new System.EventHandler(this.tbnViewDesc_Click);
            // 
            // tbnUpLevel
            // 
            this.tbnUpLevel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbnUpLevel.Image = ((System.Drawing.Image)(resources.GetObject("tbnUpLevel.Image")));
            this.tbnUpLevel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnUpLevel.Name = "tbnUpLevel";
            this.tbnUpLevel.Size = new System.Drawing.Size(23, 22);
            this.tbnUpLevel.Text = "オブジェクト一覧へ戻る";
            this.tbnUpLevel.Click += new System.EventHandler(this.tbnUpLevel_Click);
            // 
            // tbnProperty
            // 
            this.tbnProperty.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbnProperty.Image = ((System.Drawing.Image)(resources.GetObject("tbnProperty.Image")));
            this.tbnProperty.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnProperty.Name = "tbnProperty";
            this.tbnProperty.Size = new System.Drawing.Size(23, 22);
            this.tbnProperty.Text = "プロパティ";
            this.tbnProperty.Click += new System.EventHandler(this.tbnProperty_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tbnObjectTable
            // 
            this.tbnObjectTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbnObjectTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbnDropTableNew,
            this.tbnDropTableModify,
            this.tbnDropTableCopy,
            this.mnuToolTableTruncate,
            this.mnuToolTableOpen,
            this.mnuToolShowCreateTable});
            this.tbnObjectTable.Image = ((System.Drawing.Image)(resources.GetObject("tbnObjectTable.Image")));
            this.tbnObjectTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnObjectTable.Name = "tbnObjectTable";
            this.tbnObjectTable.Size = new System.Drawing.Size(32, 22);
            this.tbnObjectTable.Text = "テーブルの作成や変更";
            this.tbnObjectTable.Click += new System.EventHandler(this.tbnObjectTable_Click);
            this.tbnObjectTable.DropDownOpening += new System.EventHandler(this.tbnObjectTable_DropDownOpening);
            // 
            // tbnDropTableNew
            // 
            this.tbnDropTableNew.Image = ((System.Drawing.Image)(resources.GetObject("tbnDropTableNew.Image")));
            this.tbnDropTableNew.Name = "tbnDropTableNew";
            this.tbnDropTableNew.Size = new System.Drawing.Size(232, 22);
            this.tbnDropTableNew.Text = "新規作成(&N) ...";
            this.tbnDropTableNew.Click += new System.EventHandler(this.tbnDropTableNew_Click);
            // 
            // tbnDropTableModify
            // 
            this.tbnDropTableModify.Image = ((System.Drawing.Image)(resources.GetObject("tbnDropTableModify.Image")));
            this.tbnDropTableModify.Name = "tbnDropTableModify";
            this.tbnDropTableModify.Size = new System.Drawing.Size(232, 22);
            this.tbnDropTableModify.Text = "変更(&M) ...";
            this.tbnDropTableModify.Click += new System.EventHandler(this.tbnDropTableModify_Click);
            // 
            // tbnDropTableCopy
            // 
            this.tbnDropTableCopy.Image = ((System.Drawing.Image)(resources.GetObject("tbnDropTableCopy.Image")));
            this.tbnDropTableCopy.Name = "tbnDropTableCopy";
            this.tbnDropTableCopy.Size = new System.Drawing.Size(232, 22);
            this.tbnDropTableCopy.Text = "コピー(&C) ...";
            this.tbnDropTableCopy.Click += new System.EventHandler(this.tbnDropTableCopy_Click);
            // 
            // mnuToolTableTruncate
            // 
            this.mnuToolTableTruncate.Name = "mnuToolTableTruncate";
            this.mnuToolTableTruncate.Size = new System.Drawing.Size(232, 22);
            this.mnuToolTableTruncate.Text = "Truncate（テーブル内容をクリア） ...";
            this.mnuToolTableTruncate.Click += new System.EventHandler(this.mnuToolTableTruncate_Click);
            // 
            // mnuToolTableOpen
            // 
            this.mnuToolTableOpen.Image = ((System.Drawing.Image)(resources.GetObject("mnuToolTableOpen.Image")));
            this.mnuToolTableOpen.Name = "mnuToolTableOpen";
            this.mnuToolTableOpen.Size = new System.Drawing.Size(232, 22);
            this.mnuToolTableOpen.Text = "開く(&O)";
            this.mnuToolTableOpen.Click += new System.EventHandler(this.mnuToolTableOpen_Click);
            // 
            // mnuToolShowCreateTable
            // 
            this.mnuToolShowCreateTable.Name = "mnuToolShowCreateTable";
            this.mnuToolShowCreateTable.Size = new System.Drawing.Size(232, 22);
            this.mnuToolShowCreateTable.Text = "テーブル作成文";
            this.mnuToolShowCreateTable.Click += new System.EventHandler(this.mnuToolShowCreateTable_Click);
            // 
            // tbnFirstPage
            // 
            this.tbnFirstPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbnFirstPage.Image = ((System.Drawing.Image)(resources.GetObject("tbnFirstPage.Image")));
            this.tbnFirstPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnFirstPage.Name = "tbnFirstPage";
            this.tbnFirstPage.Size = new System.Drawing.Size(23, 22);
            this.tbnFirstPage.ToolTipText = "最初のページ";
            this.tbnFirstPage.Visible = false;
            this.tbnFirstPage.Click += new System.EventHandler(this.tbnFirstPage_Click);
            // 
            // tbnPreviousPage
            // 
            this.tbnPreviousPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbnPreviousPage.Image = ((System.Drawing.Image)(resources.GetObject("tbnPreviousPage.Image")));
            this.tbnPreviousPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnPreviousPage.Name = "tbnPreviousPage";
            this.tbnPreviousPage.Size = new System.Drawing.Size(23, 22);
            this.tbnPreviousPage.ToolTipText = "前のページ";
            this.tbnPreviousPage.Visible = false;
            this.tbnPreviousPage.Click += new System.EventHandler(this.tbnPreviousPage_Click);
            // 
            // tbnNextPage
            // 
            this.tbnNextPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbnNextPage.Image = ((System.Drawing.Image)(resources.GetObject("tbnNextPage.Image")));
            this.tbnNextPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnNextPage.Name = "tbnNextPage";
            this.tbnNextPage.Size = new System.Drawing.Size(23, 22);
            this.tbnNextPage.ToolTipText = "次のページ";
            this.tbnNextPage.Visible = false;
            this.tbnNextPage.Click += new System.EventHandler(this.tbnNextPage_Click);
            // 
            // tbnLastPage
            // 
            this.tbnLastPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbnLastPage.Image = ((System.Drawing.Image)(resources.GetObject("tbnLastPage.Image")));
            this.tbnLastPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnLastPage.Name = "tbnLastPage";
            this.tbnLastPage.Size = new System.Drawing.Size(23, 22);
            this.tbnLastPage.ToolTipText = "最後のページ";
            this.tbnLastPage.Visible = false;
            this.tbnLastPage.Click += new System.EventHandler(this.tbnLastPage_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDatabase,
            this.mnuEdit,
            this.mnuView,
            this.mnuObject,
            this.mnuTool,
            this.mnuHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(737, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mnuDatabase
            // 
            this.mnuDatabase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDbLogin,
            this.mnuDbNew,
            this.mnuDbDelete,
            this.mnuDbRename,
            this.mnuDbBackup,
            this.mnuDbReplication,
            this.mnuDbTransaction,
            this.mnuDbInfo,
            this.mnuDbAdmin,
            this.toolStripMenuItem1,
            this.mnuExit});
            this.mnuDatabase.Name = "mnuDatabase";
            this.mnuDatabase.Size = new System.Drawing.Size(90, 20);
            this.mnuDatabase.Text = "データベース(&D)";
            this.mnuDatabase.DropDownOpened += new System.EventHandler(this.mnuDatabase_DropDownOpened);
            // 
            // mnuDbLogin
            // 
            this.mnuDbLogin.Image = ((System.Drawing.Image)(resources.GetObject("mnuDbLogin.Image")));
            this.mnuDbLogin.Name = "mnuDbLogin";
            this.mnuDbLogin.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.mnuDbLogin.Size = new System.Drawing.Size(166, 22);
            this.mnuDbLogin.Text = "ログイン(&L) ...";
            this.mnuDbLogin.Click += new System.EventHandler(this.mnuDbLogin_Click);
            // 
            // mnuDbNew
            // 
            this.mnuDbNew.Image = ((System.Drawing.Image)(resources.GetObject("mnuDbNew.Image")));
            this.mnuDbNew.Name = "mnuDbNew";
            this.mnuDbNew.Size = new System.Drawing.Size(166, 22);
            this.mnuDbNew.Text = "新規作成(&N) ...";
            this.mnuDbNew.Click += new System.EventHandler(this.mnuDbNew_Click);
            // 
            // mnuDbDelete
            // 
            this.mnuDbDelete.Image = ((System.Drawing.Image)(resources.GetObject("mnuDbDelete.Image")));
            this.mnuDbDelete.Name = "mnuDbDelete";
            this.mnuDbDelete.Size = new System.Drawing.Size(166, 22);
            this.mnuDbDelete.Text = "削除(&D)";
            this.mnuDbDelete.Click += new System.EventHandler(this.mnuDbDelete_Click);
            // 
            // mnuDbRename
            // 
            this.mnuDbRename.Image = ((System.Drawing.Image)(resources.GetObject("mnuDbRename.Image")));
            this.mnuDbRename.Name = "mnuDbRename";
            this.mnuDbRename.Size = new System.Drawing.Size(166, 22);
            this.mnuDbRename.Text = "名前の変更 ";
            this.mnuDbRename.Click += new System.EventHandler(this.mnuDbRename_Click);
            // 
            // mnuDbBackup
            // 
            this.mnuDbBackup.Image = ((System.Drawing.Image)(resources.GetObject("mnuDbBackup.Image")));
            this.mnuDbBackup.Name = "mnuDbBackup";
            this.mnuDbBackup.Size = new System.Drawing.Size(166, 22);
            this.mnuDbBackup.Text = "バックアップ(&B) ...";
            this.mnuDbBackup.Click += new System.EventHandler(this.mnuDbBackup_Click);
            // 
            // mnuDbReplication
            // 
            this.mnuDbReplication.Image = ((System.Drawing.Image)(resources.GetObject("mnuDbReplication.Image")));
            this.mnuDbReplication.Name = "mnuDbReplication";
            this.mnuDbReplication.Size = new System.Drawing.Size(166, 22);
            this.mnuDbReplication.Text = "レプリケーション(&R) ...";
            this.mnuDbReplication.Click += new System.EventHandler(this.mnuDbReplication_Click);
            // 
            // mnuDbTransaction
            // 
            this.mnuDbTransaction.Image = ((System.Drawing.Image)(resources.GetObject("mnuDbTransaction.Image")));
            this.mnuDbTransaction.Name = "mnuDbTransaction";
            this.mnuDbTransaction.Size = new System.Drawing.Size(166, 22);
            this.mnuDbTransaction.Text = "トランザクション ...";
            this.mnuDbTransaction.Click += new System.EventHandler(this.mnuDbTransaction_Click);
            // 
            // mnuDbInfo
            // 
            this.mnuDbInfo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDbSupportedCharset,
            this.mnuDbOpenTables,
            this.mnuDbINNODB,
            this.mnuDbSystemParams});
            this.mnuDbInfo.Image = ((System.Drawing.Image)(resources.GetObject("mnuDbInfo.Image")));
            this.mnuDbInfo.Name = "mnuDbInfo";
            this.mnuDbInfo.Size = new System.Drawing.Size(166, 22);
            this.mnuDbInfo.Text = "各種情報(&I)";
            // 
            // mnuDbSupportedCharset
            // 
            this.mnuDbSupportedCharset.Name = "mnuDbSupportedCharset";
            this.mnuDbSupportedCharset.Size = new System.Drawing.Size(251, 22);
            this.mnuDbSupportedCharset.Text = "サポートされている文字コード ...";
            this.mnuDbSupportedCharset.Click += new System.EventHandler(this.mnuDbSupportedCharset_Click);
            // 
            // mnuDbOpenTables
            // 
            this.mnuDbOpenTables.Name = "mnuDbOpenTables";
            this.mnuDbOpenTables.Size = new System.Drawing.Size(251, 22);
            this.mnuDbOpenTables.Text = "開いているテーブル ...";
            this.mnuDbOpenTables.Click += new System.EventHandler(this.mnuDbOpenTables_Click);
            // 
            // mnuDbINNODB
            // 
            this.mnuDbINNODB.Name = "mnuDbINNODB";
            this.mnuDbINNODB.Size = new System.Drawing.Size(251, 22);
            this.mnuDbINNODB.Text = "INNODBデータベースエンジンの状態 ...";
            this.mnuDbINNODB.Click += new System.EventHandler(this.mnuDbINNODB_Click);
            // 
            // mnuDbSystemParams
            // 
            this.mnuDbSystemParams.Name = "mnuDbSystemParams";
            this.mnuDbSystemParams.Size = new System.Drawing.Size(251, 22);
            this.mnuDbSystemParams.Text = "システム変数 ...";
            this.mnuDbSystemParams.Click += new System.EventHandler(this.mnuDbSystemParams_Click);
            // 
            // mnuDbAdmin
            // 
            this.mnuDbAdmin.Image = ((System.Drawing.Image)(resources.GetObject("mnuDbAdmin.Image")));
            this.mnuDbAdmin.Name = "mnuDbAdmin";
            this.mnuDbAdmin.Size = new System.Drawing.Size(166, 22);
            this.mnuDbAdmin.Text = "管理(&A) ...";
            this.mnuDbAdmin.Click += new System.EventHandler(this.mnuDbAdmin_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(163, 6);
            // 
            // mnuExit
            // 
            this.mnuExit.Image = ((System.Drawing.Image)(resources.GetObject("mnuExit.Image")));
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(166, 22);
            this.mnuExit.Text = "終了(&X)";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditCopy,
            this.mnuEditPaste,
            this.toolStripMenuItem5,
            this.mnuEditFind,
            this.mnuEditDataEnable,
            this.mnuEditLineDelete,
            this.mnuEditUpdateDB,
            this.mnuEditBlob});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(56, 20);
            this.mnuEdit.Text = "編集(&E)";
            this.mnuEdit.DropDownOpened += new System.EventHandler(this.mnuEdit_DropDownOpened);
            // 
            // mnuEditCopy
            // 
            this.mnuEditCopy.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditCopy.Image")));
            this.mnuEditCopy.Name = "mnuEditCopy";
            this.mnuEditCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnuEditCopy.Size = new System.Drawing.Size(249, 22);
            this.mnuEditCopy.Text = "コピー(&C)";
            this.mnuEditCopy.Click += new System.EventHandler(this.mnuEditCopy_Click);
            // 
            // mnuEditPaste
            // 
            this.mnuEditPaste.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditPaste.Image")));
            this.mnuEditPaste.Name = "mnuEditPaste";
            this.mnuEditPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.mnuEditPaste.Size = new System.Drawing.Size(249, 22);
            this.mnuEditPaste.Text = "貼り付け(&P)";
            this.mnuEditPaste.Click += new System.EventHandler(this.mnuEditPaste_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(246, 6);
            // 
            // mnuEditFind
            // 
            this.mnuEditFind.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditFind.Image")));
            this.mnuEditFind.Name = "mnuEditFind";
            this.mnuEditFind.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.mnuEditFind.Size = new System.Drawing.Size(249, 22);
            this.mnuEditFind.Text = "検索(&F) ...";
            this.mnuEditFind.Click += new System.EventHandler(this.mnuEditFind_Click);
            // 
            // mnuEditDataEnable
            // 
            this.mnuEditDataEnable.CheckOnClick = true;
            this.mnuEditDataEnable.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditDataEnable.Image")));
            this.mnuEditDataEnable.Name = "mnuEditDataEnable";
            this.mnuEditDataEnable.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.mnuEditDataEnable.Size = new System.Drawing.Size(249, 22);
            this.mnuEditDataEnable.Text = "データ編集を有効にする";
            this.mnuEditDataEnable.Click += new System.EventHandler(this.mnuEditDataEnable_Click);
            // 
            // mnuEditLineDelete
            // 
            this.mnuEditLineDelete.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditLineDelete.Image")));
            this.mnuEditLineDelete.Name = "mnuEditLineDelete";
            this.mnuEditLineDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnuEditLineDelete.Size = new System.Drawing.Size(249, 22);
            this.mnuEditLineDelete.Text = "選択した行を削除";
            this.mnuEditLineDelete.Click += new System.EventHandler(this.mnuEditLineDelete_Click);
            // 
            // mnuEditUpdateDB
            // 
            this.mnuEditUpdateDB.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditUpdateDB.Image")));
            this.mnuEditUpdateDB.Name = "mnuEditUpdateDB";
            this.mnuEditUpdateDB.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mnuEditUpdateDB.Size = new System.Drawing.Size(249, 22);
            this.mnuEditUpdateDB.Text = "変更をデータベースに反映する";
            this.mnuEditUpdateDB.Click += new System.EventHandler(this.mnuEditUpdateDB_Click);
            // 
            // mnuEditBlob
            // 
            this.mnuEditBlob.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditBlobInsertFile,
            this.mnuEditBlobSaveAs,
            this.mnuEditBlobOpenAsJPEG,
            this.mnuEditBlobOpenAsText});
            this.mnuEditBlob.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditBlob.Image")));
            this.mnuEditBlob.Name = "mnuEditBlob";
            this.mnuEditBlob.Size = new System.Drawing.Size(249, 22);
            this.mnuEditBlob.Text = "&BLOB";
            this.mnuEditBlob.DropDownOpened += new System.EventHandler(this.mnuEditBlob_DropDownOpened);
            // 
            // mnuEditBlobInsertFile
            // 
            this.mnuEditBlobInsertFile.Name = "mnuEditBlobInsertFile";
            this.mnuEditBlobInsertFile.Size = new System.Drawing.Size(198, 22);
            this.mnuEditBlobInsertFile.Text = "ファイルを挿入する ...";
            this.mnuEditBlobInsertFile.Click += new System.EventHandler(this.mnuEditBlobInsertFile_Click);
            // 
            // mnuEditBlobSaveAs
            // 
            this.mnuEditBlobSaveAs.Name = "mnuEditBlobSaveAs";
            this.mnuEditBlobSaveAs.Size = new System.Drawing.Size(198, 22);
            this.mnuEditBlobSaveAs.Text = "バイナリファイルに保存(&S) ...";
            this.mnuEditBlobSaveAs.Click += new System.EventHandler(this.mnuEditBlobSaveAs_Click);
            // 
            // mnuEditBlobOpenAsJPEG
            // 
            this.mnuEditBlobOpenAsJPEG.Name = "mnuEditBlobOpenAsJPEG";
            this.mnuEditBlobOpenAsJPEG.Size = new System.Drawing.Size(198, 22);
            this.mnuEditBlobOpenAsJPEG.Text = "画像として表示する";
            this.mnuEditBlobOpenAsJPEG.Click += new System.EventHandler(this.mnuEditBlobOpenAsJPEG_Click);
            // 
            // mnuEditBlobOpenAsText
            // 
            this.mnuEditBlobOpenAsText.Name = "mnuEditBlobOpenAsText";
            this.mnuEditBlobOpenAsText.Size = new System.Drawing.Size(198, 22);
            this.mnuEditBlobOpenAsText.Text = "テキストとして表示する";
            this.mnuEditBlobOpenAsText.Click += new System.EventHandler(this.mnuEditBlobOpenAsText_Click);
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuViewLargeIcon,
            this.mnuViewList,
            this.toolStripMenuItem3,
            this.mnuViewDesc,
            this.mnuViewLog,
            this.mnuViewSqlHistory,
            this.toolStripSeparator9,
            this.mnuViewProperty,
            this.mnuViewRefresh});
            this.mnuView.Name = "mnuView";
            this.mnuView.Size = new System.Drawing.Size(57, 20);
            this.mnuView.Text = "表示(&V)";
            this.mnuView.DropDownOpened += new System.EventHandler(this.mnuView_DropDownOpened);
            // 
            // mnuViewLargeIcon
            // 
            this.mnuViewLargeIcon.Image = ((System.Drawing.Image)(resources.GetObject("mnuViewLargeIcon.Image")));
            this.mnuViewLargeIcon.Name = "mnuViewLargeIcon";
            this.mnuViewLargeIcon.Size = new System.Drawing.Size(179, 22);
            this.mnuViewLargeIcon.Text = "アイコン表示(&I)";
            this.mnuViewLargeIcon.Click += new System.EventHandler(this.mnuViewLargeIcon_Click);
            // 
            // mnuViewList
            // 
            this.mnuViewList.Image = ((System.Drawing.Image)(resources.GetObject("mnuViewList.Image")));
            this.mnuViewList.Name = "mnuViewList";
            this.mnuViewList.Size = new System.Drawing.Size(179, 22);
            this.mnuViewList.Text = "リスト表示(&L)";
            this.mnuViewList.Click += new System.EventHandler(this.mnuViewList_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(176, 6);
            // 
            // mnuViewDesc
            // 
            this.mnuViewDesc.Image = ((System.Drawing.Image)(resources.GetObject("mnuViewDesc.Image")));
            this.mnuViewDesc.Name = "mnuViewDesc";
            this.mnuViewDesc.Size = new System.Drawing.Size(179, 22);
            this.mnuViewDesc.Text = "構造を表示(&S)";
            this.mnuViewDesc.Click += new System.EventHandler(this.mnuViewDesc_Click);
            // 
            // mnuViewLog
            // 
            this.mnuViewLog.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuViewAppLog,
            this.toolStripSeparator10,
            this.mnuMySQLErrorLog,
            this.mnuViewMySQLErrorLOG,
            this.mnuViewMySQLLog});
            this.mnuViewLog.Image = ((System.Drawing.Image)(resources.GetObject("mnuViewLog.Image")));
            this.mnuViewLog.Name = "mnuViewLog";
            this.mnuViewLog.Size = new System.Drawing.Size(179, 22);
            this.mnuViewLog.Text = "ログ";
            // 
            // mnuViewAppLog
            // 
            this.mnuViewAppLog.Image = ((System.Drawing.Image)(resources.GetObject("mnuViewAppLog.Image")));
            this.mnuViewAppLog.Name = "mnuViewAppLog";
            this.mnuViewAppLog.Size = new System.Drawing.Size(157, 22);
            this.mnuViewAppLog.Text = "アプリケーションログ";
            this.mnuViewAppLog.Click += new System.EventHandler(this.mnuViewAppLog_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(154, 6);
            // 
            // mnuMySQLErrorLog
            // 
            this.mnuMySQLErrorLog.Image = ((System.Drawing.Image)(resources.GetObject("mnuMySQLErrorLog.Image")));
            this.mnuMySQLErrorLog.Name = "mnuMySQLErrorLog";
            this.mnuMySQLErrorLog.Size = new System.Drawing.Size(157, 22);
            this.mnuMySQLErrorLog.Text = "MySQL エラーログ";
            this.mnuMySQLErrorLog.Click += new System.EventHandler(this.mnuMySQLErrorLog_Click);
            // 
            // mnuViewMySQLErrorLOG
            // 
            this.mnuViewMySQLErrorLOG.Image = ((System.Drawing.Image)(resources.GetObject("mnuViewMySQLErrorLOG.Image")));
            this.mnuViewMySQLErrorLOG.Name = "mnuViewMySQLErrorLOG";
            this.mnuViewMySQLErrorLOG.Size = new System.Drawing.Size(157, 22);
            this.mnuViewMySQLErrorLOG.Text = "MySQL Slowログ";
            this.mnuViewMySQLErrorLOG.Click += new System.EventHandler(this.mnuViewMySQLErrorLOG_Click);
            // 
            // mnuViewMySQLLog
            // 
            this.mnuViewMySQLLog.Image = ((System.Drawing.Image)(resources.GetObject("mnuViewMySQLLog.Image")));
            this.mnuViewMySQLLog.Name = "mnuViewMySQLLog";
            this.mnuViewMySQLLog.Size = new System.Drawing.Size(157, 22);
            this.mnuViewMySQLLog.Text = "MySQL 一般ログ";
            this.mnuViewMySQLLog.Click += new System.EventHandler(this.mnuViewMySQLLog_Click);
            // 
            // mnuViewSqlHistory
            // 
            this.mnuViewSqlHistory.Image = ((System.Drawing.Image)(resources.GetObject("mnuViewSqlHistory.Image")));
            this.mnuViewSqlHistory.Name = "mnuViewSqlHistory";
            this.mnuViewSqlHistory.Size = new System.Drawing.Size(179, 22);
            this.mnuViewSqlHistory.Text = "SQLコマンド履歴";
            this.mnuViewSqlHistory.Click += new System.EventHandler(this.mnuViewSqlHistory_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(176, 6);
            // 
            // mnuViewProperty
            // 
            this.mnuViewProperty.Image = ((System.Drawing.Image)(resources.GetObject("mnuViewProperty.Image")));
            this.mnuViewProperty.Name = "mnuViewProperty";
            this.mnuViewProperty.Size = new System.Drawing.Size(179, 22);
            this.mnuViewProperty.Text = "プロパティ(&P) ...";
            this.mnuViewProperty.Click += new System.EventHandler(this.mnuViewProperty_Click);
            // 
            // mnuViewRefresh
            // 
            this.mnuViewRefresh.Image = ((System.Drawing.Image)(resources.GetObject("mnuViewRefresh.Image")));
            this.mnuViewRefresh.Name = "mnuViewRefresh";
            this.mnuViewRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuViewRefresh.Size = new System.Drawing.Size(179, 22);
            this.mnuViewRefresh.Text = "最新の状態を表示";
            this.mnuViewRefresh.Click += new System.EventHandler(this.mnuViewRefresh_Click);
            // 
            // mnuObject
            // 
            this.mnuObject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuObjectTable,
            this.mnuObjectView,
            this.mnuObjectIndex,
            this.mnuObjectStoredProcedure,
            this.mnuObjectTrigger,
            this.mnuSqlFile,
            this.mnuObjectUsers,
            this.toolStripMenuItem4,
            this.mnuObjectDelete,
            this.mnuObjectRename});
            this.mnuObject.Name = "mnuObject";
            this.mnuObject.Size = new System.Drawing.Size(84, 20);
            this.mnuObject.Text = "オブジェクト(&O)";
            this.mnuObject.DropDownOpened += new System.EventHandler(this.mnuObject_DropDownOpened);
            // 
            // mnuObjectTable
            // 
            this.mnuObjectTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuObjectTableNew,
            this.mnuObjectTableModify,
            this.mnuObjectTableCopy,
            this.mnuObjectTableTruncate,
            this.mnuObjectTableOpen,
            this.mnuObjectTableShowCreate});
            this.mnuObjectTable.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectTable.Image")));
            this.mnuObjectTable.Name = "mnuObjectTable";
            this.mnuObjectTable.Size = new System.Drawing.Size(180, 22);
            this.mnuObjectTable.Text = "テーブル(&T).";
            // 
            // mnuObjectTableNew
            // 
            this.mnuObjectTableNew.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectTableNew.Image")));
            this.mnuObjectTableNew.Name = "mnuObjectTableNew";
            this.mnuObjectTableNew.Size = new System.Drawing.Size(232, 22);
            this.mnuObjectTableNew.Text = "新規作成(&N) ...";
            this.mnuObjectTableNew.ToolTipText = "新しいテーブルを作成します。";
            this.mnuObjectTableNew.Click += new System.EventHandler(this.mnuObjectTableNew_Click);
            // 
            // mnuObjectTableModify
            // 
            this.mnuObjectTableModify.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectTableModify.Image")));
            this.mnuObjectTableModify.Name = "mnuObjectTableModify";
            this.mnuObjectTableModify.Size = new System.Drawing.Size(232, 22);
            this.mnuObjectTableModify.Text = "変更(&M) ...";
            this.mnuObjectTableModify.ToolTipText = "既存のテーブルの構造を変更します。";
            this.mnuObjectTableModify.Click += new System.EventHandler(this.mnuObjectTableModify_Click);
            // 
            // mnuObjectTableCopy
            // 
            this.mnuObjectTableCopy.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectTableCopy.Image")));
            this.mnuObjectTableCopy.Name = "mnuObjectTableCopy";
            this.mnuObjectTableCopy.Size = new System.Drawing.Size(232, 22);
            this.mnuObjectTableCopy.Text = "コピー(&C) ...";
            this.mnuObjectTableCopy.ToolTipText = "テーブルをほかのテーブルへコピーします。";
            this.mnuObjectTableCopy.Click += new System.EventHandler(this.mnuObjectTableCopy_Click);
            // 
            // mnuObjectTableTruncate
            // 
            this.mnuObjectTableTruncate.Name = "mnuObjectTableTruncate";
            this.mnuObjectTableTruncate.Size = new System.Drawing.Size(232, 22);
            this.mnuObjectTableTruncate.Text = "Truncate（テーブル内容をクリア） ...";
            this.mnuObjectTableTruncate.ToolTipText = "現在選択されているテーブルの内容を完全に消去します。";
            this.mnuObjectTableTruncate.Click += new System.EventHandler(this.mnuObjectTableTruncate_Click);
            // 
            // mnuObjectTableOpen
            // 
            this.mnuObjectTableOpen.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectTableOpen.Image")));
            this.mnuObjectTableOpen.Name = "mnuObjectTableOpen";
            this.mnuObjectTableOpen.Size = new System.Drawing.Size(232, 22);
            this.mnuObjectTableOpen.Text = "開く(&O";
            this.mnuObjectTableOpen.Click += new System.EventHandler(this.mnuObjectTableOpen_Click);
            // 
            // mnuObjectTableShowCreate
            // 
            this.mnuObjectTableShowCreate.Name = "mnuObjectTableShowCreate";
            this.mnuObjectTableShowCreate.Size = new System.Drawing.Size(232, 22);
            this.mnuObjectTableShowCreate.Text = "テーブル作成文";
            this.mnuObjectTableShowCreate.Click += new System.EventHandler(this.mnuObjectTableShowCreate_Click);
            // 
            // mnuObjectView
            // 
            this.mnuObjectView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuObjectViewNew,
            this.mnuObjectViewModify,
            this.mnuObjectViewCopy});
            this.mnuObjectView.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectView.Image")));
            this.mnuObjectView.Name = "mnuObjectView";
            this.mnuObjectView.Size = new System.Drawing.Size(180, 22);
            this.mnuObjectView.Text = "ビュー(&V)";
            // 
            // mnuObjectViewNew
            // 
            this.mnuObjectViewNew.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectViewNew.Image")));
            this.mnuObjectViewNew.Name = "mnuObjectViewNew";
            this.mnuObjectViewNew.Size = new System.Drawing.Size(144, 22);
            this.mnuObjectViewNew.Text = "新規作成(&N) ...";
            this.mnuObjectViewNew.Click += new System.EventHandler(this.mnuObjectViewNew_Click);
            // 
            // mnuObjectViewModify
            // 
            this.mnuObjectViewModify.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectViewModify.Image")));
            this.mnuObjectViewModify.Name = "mnuObjectViewModify";
            this.mnuObjectViewModify.Size = new System.Drawing.Size(144, 22);
            this.mnuObjectViewModify.Text = "変更(&M) ...";
            this.mnuObjectViewModify.Click += new System.EventHandler(this.mnuObjectViewModify_Click);
            // 
            // mnuObjectViewCopy
            // 
            this.mnuObjectViewCopy.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectViewCopy.Image")));
            this.mnuObjectViewCopy.Name = "mnuObjectViewCopy";
            this.mnuObjectViewCopy.Size = new System.Drawing.Size(144, 22);
            this.mnuObjectViewCopy.Text = "コピー(&C)";
            this.mnuObjectViewCopy.Click += new System.EventHandler(this.mnuObjectViewCopy_Click);
            // 
            // mnuObjectIndex
            // 
            this.mnuObjectIndex.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuObjectIndexNew,
            this.mnuObjectIndexModify,
            this.mnuObjectIndexCopy,
            this.mnuObjectIndexDelete});
            this.mnuObjectIndex.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectIndex.Image")));
            this.mnuObjectIndex.Name = "mnuObjectIndex";
            this.mnuObjectIndex.Size = new System.Drawing.Size(180, 22);
            this.mnuObjectIndex.Text = "インデックス(&I)";
            // 
            // mnuObjectIndexNew
            // 
            this.mnuObjectIndexNew.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectIndexNew.Image")));
            this.mnuObjectIndexNew.Name = "mnuObjectIndexNew";
            this.mnuObjectIndexNew.Size = new System.Drawing.Size(144, 22);
            this.mnuObjectIndexNew.Text = "新規作成(&N) ...";
            this.mnuObjectIndexNew.Click += new System.EventHandler(this.mnuObjectIndexNew_Click);
            // 
            // mnuObjectIndexModify
            // 
            this.mnuObjectIndexModify.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectIndexModify.Image")));
            this.mnuObjectIndexModify.Name = "mnuObjectIndexModify";
            this.mnuObjectIndexModify.Size = new System.Drawing.Size(144, 22);
            this.mnuObjectIndexModify.Text = "変更(&M) ...";
            this.mnuObjectIndexModify.Click += new System.EventHandler(this.mnuObjectIndexModify_Click);
            // 
            // mnuObjectIndexCopy
            // 
            this.mnuObjectIndexCopy.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectIndexCopy.Image")));
            this.mnuObjectIndexCopy.Name = "mnuObjectIndexCopy";
            this.mnuObjectIndexCopy.Size = new System.Drawing.Size(144, 22);
            this.mnuObjectIndexCopy.Text = "コピー(&C) ...";
            this.mnuObjectIndexCopy.Visible = false;
            this.mnuObjectIndexCopy.Click += new System.EventHandler(this.mnuObjectIndexCopy_Click);
            // 
            // mnuObjectIndexDelete
            // 
            this.mnuObjectIndexDelete.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectIndexDelete.Image")));
            this.mnuObjectIndexDelete.Name = "mnuObjectIndexDelete";
            this.mnuObjectIndexDelete.Size = new System.Drawing.Size(144, 22);
            this.mnuObjectIndexDelete.Text = "削除(&D) ...";
            this.mnuObjectIndexDelete.Click += new System.EventHandler(this.mnuObjectIndexDelete_Click);
            // 
            // mnuObjectStoredProcedure
            // 
            this.mnuObjectStoredProcedure.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuObjectStProcNew,
            this.mnuObjectStProcModify,
            this.mnuObjectStProcAlter,
            this.mnuObjectStProcCopy,
            this.mnuObjectStProcRun});
            this.mnuObjectStoredProcedure.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectStoredProcedure.Image")));
            this.mnuObjectStoredProcedure.Name = "mnuObjectStoredProcedure";
            this.mnuObjectStoredProcedure.Size = new System.Drawing.Size(180, 22);
            this.mnuObjectStoredProcedure.Text = "ストアドプロシージャ(&P) ";
            // 
            // mnuObjectStProcNew
            // 
            this.mnuObjectStProcNew.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectStProcNew.Image")));
            this.mnuObjectStProcNew.Name = "mnuObjectStProcNew";
            this.mnuObjectStProcNew.Size = new System.Drawing.Size(144, 22);
            this.mnuObjectStProcNew.Text = "新規作成(&N) ...";
            this.mnuObjectStProcNew.Click += new System.EventHandler(this.mnuObjectStProcNew_Click);
            // 
            // mnuObjectStProcModify
            // 
            this.mnuObjectStProcModify.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectStProcModify.Image")));
            this.mnuObjectStProcModify.Name = "mnuObjectStProcModify";
            this.mnuObjectStProcModify.Size = new System.Drawing.Size(144, 22);
            this.mnuObjectStProcModify.Text = "変更(&M) ...";
            this.mnuObjectStProcModify.Click += new System.EventHandler(this.mnuObjectStProcModify_Click);
            // 
            // mnuObjectStProcAlter
            // 
            this.mnuObjectStProcAlter.Name = "mnuObjectStProcAlter";
            this.mnuObjectStProcAlter.Size = new System.Drawing.Size(144, 22);
            this.mnuObjectStProcAlter.Text = "特性の変更 ...";
            this.mnuObjectStProcAlter.Click += new System.EventHandler(this.mnuObjectStProcAlter_Click);
            // 
            // mnuObjectStProcCopy
            // 
            this.mnuObjectStProcCopy.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectStProcCopy.Image")));
            this.mnuObjectStProcCopy.Name = "mnuObjectStProcCopy";
            this.mnuObjectStProcCopy.Size = new System.Drawing.Size(144, 22);
            this.mnuObjectStProcCopy.Text = "コピー(&C) ...";
            this.mnuObjectStProcCopy.Click += new System.EventHandler(this.mnuObjectStProcCopy_Click);
            // 
            // mnuObjectStProcRun
            // 
            this.mnuObjectStProcRun.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectStProcRun.Image")));
            this.mnuObjectStProcRun.Name = "mnuObjectStProcRun";
            this.mnuObjectStProcRun.Size = new System.Drawing.Size(144, 22);
            this.mnuObjectStProcRun.Text = "実行(&R) ...";
            this.mnuObjectStProcRun.Click += new System.EventHandler(this.mnuObjectStProcRun_Click);
            // 
            // mnuObjectTrigger
            // 
            this.mnuObjectTrigger.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuObjectTriggerNew,
            this.mnuObjectTriggerModify,
            this.mnuObjectTriggerCopy});
            this.mnuObjectTrigger.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectTrigger.Image")));
            this.mnuObjectTrigger.Name = "mnuObjectTrigger";
            this.mnuObjectTrigger.Size = new System.Drawing.Size(180, 22);
            this.mnuObjectTrigger.Text = "トリガ(&G)";
            this.mnuObjectTrigger.Click += new System.EventHandler(this.mnuObjectTrigger_Click);
            // 
            // mnuObjectTriggerNew
            // 
            this.mnuObjectTriggerNew.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectTriggerNew.Image")));
            this.mnuObjectTriggerNew.Name = "mnuObjectTriggerNew";
            this.mnuObjectTriggerNew.Size = new System.Drawing.Size(144, 22);
            this.mnuObjectTriggerNew.Text = "新規作成(&N) ...";
            this.mnuObjectTriggerNew.Click += new System.EventHandler(this.mnuObjectTriggerNew_Click);
            // 
            // mnuObjectTriggerModify
            // 
            this.mnuObjectTriggerModify.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectTriggerModify.Image")));
            this.mnuObjectTriggerModify.Name = "mnuObjectTriggerModify";
            this.mnuObjectTriggerModify.Size = new System.Drawing.Size(144, 22);
            this.mnuObjectTriggerModify.Text = "変更(&M) ...";
            this.mnuObjectTriggerModify.Click += new System.EventHandler(this.mnuObjectTriggerModify_Click);
            // 
            // mnuObjectTriggerCopy
            // 
            this.mnuObjectTriggerCopy.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectTriggerCopy.Image")));
            this.mnuObjectTriggerCopy.Name = "mnuObjectTriggerCopy";
            this.mnuObjectTriggerCopy.Size = new System.Drawing.Size(144, 22);
            this.mnuObjectTriggerCopy.Text = "コピー(&C) ...";
            this.mnuObjectTriggerCopy.Click += new System.EventHandler(this.mnuObjectTriggerCopy_Click);
            // 
            // mnuSqlFile
            // 
            this.mnuSqlFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuObjectSqlNew,
            this.mnuObjectSqlOpen,
            this.mnuObjectSqlRun});
            this.mnuSqlFile.Image = ((System.Drawing.Image)(resources.GetObject("mnuSqlFile.Image")));
            this.mnuSqlFile.Name = "mnuSqlFile";
            this.mnuSqlFile.Size = new System.Drawing.Size(180, 22);
            this.mnuSqlFile.Text = "外部SQLファイル(&S)";
            // 
            // mnuObjectSqlNew
            // 
            this.mnuObjectSqlNew.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectSqlNew.Image")));
            this.mnuObjectSqlNew.Name = "mnuObjectSqlNew";
            this.mnuObjectSqlNew.Size = new System.Drawing.Size(158, 22);
            this.mnuObjectSqlNew.Text = "新規作成(&N) ...";
            this.mnuObjectSqlNew.Click += new System.EventHandler(this.mnuObjectSqlNew_Click);
            // 
            // mnuObjectSqlOpen
            // 
            this.mnuObjectSqlOpen.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectSqlOpen.Image")));
            this.mnuObjectSqlOpen.Name = "mnuObjectSqlOpen";
            this.mnuObjectSqlOpen.Size = new System.Drawing.Size(158, 22);
            this.mnuObjectSqlOpen.Text = "エディタで開く(&O) ...";
            this.mnuObjectSqlOpen.Click += new System.EventHandler(this.mnuObjectSqlOpen_Click);
            // 
            // mnuObjectSqlRun
            // 
            this.mnuObjectSqlRun.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectSqlRun.Image")));
            this.mnuObjectSqlRun.Name = "mnuObjectSqlRun";
            this.mnuObjectSqlRun.Size = new System.Drawing.Size(158, 22);
            this.mnuObjectSqlRun.Text = "実行(&X)";
            this.mnuObjectSqlRun.Click += new System.EventHandler(this.mnuObjectSqlRun_Click);
            // 
            // mnuObjectUsers
            // 
            this.mnuObjectUsers.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectUsers.Image")));
            this.mnuObjectUsers.Name = "mnuObjectUsers";
            this.mnuObjectUsers.Size = new System.Drawing.Size(180, 22);
            this.mnuObjectUsers.Text = "ユーザ(&U) ...";
            this.mnuObjectUsers.Click += new System.EventHandler(this.mnuObjectUsers_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(177, 6);
            // 
            // mnuObjectDelete
            // 
            this.mnuObjectDelete.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectDelete.Image")));
            this.mnuObjectDelete.Name = "mnuObjectDelete";
            this.mnuObjectDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnuObjectDelete.Size = new System.Drawing.Size(180, 22);
            this.mnuObjectDelete.Text = "削除(&D)";
            this.mnuObjectDelete.Click += new System.EventHandler(this.mnuObjectDelete_Click);
            // 
            // mnuObjectRename
            // 
            this.mnuObjectRename.Image = ((System.Drawing.Image)(resources.GetObject("mnuObjectRename.Image")));
            this.mnuObjectRename.Name = "mnuObjectRename";
            this.mnuObjectRename.Size = new System.Drawing.Size(180, 22);
            this.mnuObjectRename.Text = "名前の変更(&N) ";
            this.mnuObjectRename.Click += new System.EventHandler(this.mnuObjectRename_Click);
            // 
            // mnuTool
            // 
            this.mnuTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToolExport,
            this.mnuToolImport,
            this.toolStripMenuItem6,
            this.mnuUserAdmin,
            this.mnuToolUtility,
            this.mnuToolSqlEditor,
            this.mnuToolIssue,
            this.mnuToolGraph,
            this.mnuToolSQL,
            this.toolStripMenuItem7,
            this.mnuToolOption});
            this.mnuTool.Name = "mnuTool";
            this.mnuTool.Size = new System.Drawing.Size(61, 20);
            this.mnuTool.Text = "ツール(&T)";
            // 
            // mnuToolExport
            // 
            this.mnuToolExport.Image = ((System.Drawing.Image)(resources.GetObject("mnuToolExport.Image")));
            this.mnuToolExport.Name = "mnuToolExport";
            this.mnuToolExport.Size = new System.Drawing.Size(170, 22);
            this.mnuToolExport.Text = "エクスポート(&E) ...";
            this.mnuToolExport.Click += new System.EventHandler(this.mnuToolExport_Click);
            // 
            // mnuToolImport
            // 
            this.mnuToolImport.Image = ((System.Drawing.Image)(resources.GetObject("mnuToolImport.Image")));
            this.mnuToolImport.Name = "mnuToolImport";
            this.mnuToolImport.Size = new System.Drawing.Size(170, 22);
            this.mnuToolImport.Text = "インポート(&I) ...";
            this.mnuToolImport.Click += new System.EventHandler(this.mnuToolImport_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(167, 6);
            // 
            // mnuUserAdmin
            // 
            this.mnuUserAdmin.Image = ((System.Drawing.Image)(resources.GetObject("mnuUserAdmin.Image")));
            this.mnuUserAdmin.Name = "mnuUserAdmin";
            this.mnuUserAdmin.Size = new System.Drawing.Size(170, 22);
            this.mnuUserAdmin.Text = "ユーザの管理(&U) ...";
            this.mnuUserAdmin.Visible = false;
            this.mnuUserAdmin.Click += new System.EventHandler(this.mnuUserAdmin_Click);
            // 
            // mnuToolUtility
            // 
            this.mnuToolUtility.Image = ((System.Drawing.Image)(resources.GetObject("mnuToolUtility.Image")));
            this.mnuToolUtility.Name = "mnuToolUtility";
            this.mnuToolUtility.Size = new System.Drawing.Size(170, 22);
            this.mnuToolUtility.Text = "ユーティリティ ...";
            this.mnuToolUtility.Click += new System.EventHandler(this.mnuToolUtility_Click);
            // 
            // mnuToolIssue
            // 
            this.mnuToolIssue.Image = ((System.Drawing.Image)(resources.GetObject("mnuToolIssue.Image")));
            this.mnuToolIssue.Name = "mnuToolIssue";
            this.mnuToolIssue.Size = new System.Drawing.Size(170, 22);
            this.mnuToolIssue.Text = "発行 ...";
            this.mnuToolIssue.Click += new System.EventHandler(this.mnuToolIssue_Click);
            // 
            // mnuToolGraph
            // 
            this.mnuToolGraph.Image = ((System.Drawing.Image)(resources.GetObject("mnuToolGraph.Image")));
            this.mnuToolGraph.Name = "mnuToolGraph";
            this.mnuToolGraph.Size = new System.Drawing.Size(170, 22);
            this.mnuToolGraph.Text = "グラフ ...";
            this.mnuToolGraph.Click += new System.EventHandler(this.mnuToolGraph_Click);
            // 
            // mnuToolSQL
            // 
            this.mnuToolSQL.Image = ((System.Drawing.Image)(resources.GetObject("mnuToolSQL.Image")));
            this.mnuToolSQL.Name = "mnuToolSQL";
            this.mnuToolSQL.Size = new System.Drawing.Size(170, 22);
            this.mnuToolSQL.Text = "SQLコマンドの実行 ...";
            this.mnuToolSQL.Click += new System.EventHandler(this.mnuToolSQL_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(167, 6);
            // 
            // mnuToolOption
            // 
            this.mnuToolOption.Image = ((System.Drawing.Image)(resources.GetObject("mnuToolOption.Image")));
            this.mnuToolOption.Name = "mnuToolOption";
            this.mnuToolOption.Size = new System.Drawing.Size(170, 22);
            this.mnuToolOption.Text = "オプション(&O) ...";
            this.mnuToolOption.Click += new System.EventHandler(this.mnuToolOption_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpContent,
            this.mnuHelp_MySQL_Manual,
            this.toolStripMenuItem2,
            this.mnuHelpMySQLInfo,
            this.mnuHelpSample,
            this.mnuHelpRegister,
            this.mnuHelpAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(62, 20);
            this.mnuHelp.Text = "ヘルプ(&H)";
            // 
            // mnuHelpContent
            // 
            this.mnuHelpContent.Image = ((System.Drawing.Image)(resources.GetObject("mnuHelpContent.Image")));
            this.mnuHelpContent.Name = "mnuHelpContent";
            this.mnuHelpContent.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.mnuHelpContent.Size = new System.Drawing.Size(211, 22);
            this.mnuHelpContent.Text = "オンラインヘルプの表示(&H)";
            this.mnuHelpContent.Click += new System.EventHandler(this.mnuHelpContent_Click);
            // 
            // mnuHelp_MySQL_Manual
            // 
            this.mnuHelp_MySQL_Manual.Image = ((System.Drawing.Image)(resources.GetObject("mnuHelp_MySQL_Manual.Image")));
            this.mnuHelp_MySQL_Manual.Name = "mnuHelp_MySQL_Manual";
            this.mnuHelp_MySQL_Manual.Size = new System.Drawing.Size(211, 22);
            this.mnuHelp_MySQL_Manual.Text = "MySQL reference manual ...";
            this.mnuHelp_MySQL_Manual.Click += new System.EventHandler(this.mnuHelp_MySQL_Manual_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(208, 6);
            // 
            // mnuHelpMySQLInfo
            // 
            this.mnuHelpMySQLInfo.Image = ((System.Drawing.Image)(resources.GetObject("mnuHelpMySQLInfo.Image")));
            this.mnuHelpMySQLInfo.Name = "mnuHelpMySQLInfo";
            this.mnuHelpMySQLInfo.Size = new System.Drawing.Size(211, 22);
            this.mnuHelpMySQLInfo.Text = "MySQLの情報(&M) ...";
            this.mnuHelpMySQLInfo.Click += new System.EventHandler(this.mnuHelpMySQLInfo_Click);
            // 
            // mnuHelpSample
            // 
            this.mnuHelpSample.Name = "mnuHelpSample";
            this.mnuHelpSample.Size = new System.Drawing.Size(211, 22);
            this.mnuHelpSample.Text = "サンプル ...";
            this.mnuHelpSample.Click += new System.EventHandler(this.mnuHelpSample_Click);
            // 
            // mnuHelpRegister
            // 
            this.mnuHelpRegister.Name = "mnuHelpRegister";
            this.mnuHelpRegister.Size = new System.Drawing.Size(211, 22);
            this.mnuHelpRegister.Text = "登録 ...";
            this.mnuHelpRegister.Click += new System.EventHandler(this.mnuHelpRegister_Click);
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Image = ((System.Drawing.Image)(resources.GetObject("mnuHelpAbout.Image")));
            this.mnuHelpAbout.Name = "mnuHelpAbout";
            this.mnuHelpAbout.Size = new System.Drawing.Size(211, 22);
            this.mnuHelpAbout.Text = "バージョン情報(&A) ...";
            this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.statusStrip1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 406);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(737, 22);
            this.panel2.TabIndex = 1;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel1,
            this.statusProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(737, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.Click += new System.EventHandler(this.statusStrip1_Click);
            // 
            // statusLabel1
            // 
            this.statusLabel1.Image = ((System.Drawing.Image)(resources.GetObject("statusLabel1.Image")));
            this.statusLabel1.Name = "statusLabel1";
            this.statusLabel1.Size = new System.Drawing.Size(427, 17);
            this.statusLabel1.Text = "操作を行うためにはログインが必要です。ここをクリックするとログインウィンドウを開きます。";
            this.statusLabel1.Click += new System.EventHandler(this.statusLabel1_Click);
            // 
            // statusProgressBar1
            // 
            this.statusProgressBar1.Name = "statusProgressBar1";
            this.statusProgressBar1.Size = new System.Drawing.Size(100, 16);
            this.statusProgressBar1.ToolTipText = "時間がかかる処理の実行中";
            this.statusProgressBar1.Visible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView2);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.listView1);
            this.splitContainer1.Size = new System.Drawing.Size(737, 357);
            this.splitContainer1.SplitterDistance = 232;
            this.splitContainer1.TabIndex = 2;
            // 
            // treeView1
            // 
            this.treeView1.ContextMenuStrip = this.contextMenuStrip1;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            node1.ImageKey = "dbs";
            node1.Name = "root";
            node1.Text = "ホスト";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            node1});
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(232, 357);
            this.treeView1.TabIndex = 0;
            this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
            this.treeView1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_AfterLabelEdit);
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            this.treeView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyUp);
            this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPopup1New,
            this.mnuPopup1Charset,
            this.mnuPopup1Delete,
            this.toolStripSeparator5,
            this.mnuPopup1Backup,
            this.mnuPopup1Replication,
            this.toolStripSeparator6,
            this.mnuPopup1Check,
            this.mnuPopup1Dump,
            this.mnuPopup1SqlExec,
            this.mnuPopup1Info,
            this.toolStripSeparator7,
            this.mnuPopup1Property});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(166, 242);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // mnuPopup1New
            // 
            this.mnuPopup1New.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup1New.Image")));
            this.mnuPopup1New.Name = "mnuPopup1New";
            this.mnuPopup1New.Size = new System.Drawing.Size(165, 22);
            this.mnuPopup1New.Text = "新規作成(&N) ...";
            this.mnuPopup1New.ToolTipText = "新しいデータベースを作成します。";
            this.mnuPopup1New.Click += new System.EventHandler(this.mnuPopup1New_Click);
            // 
            // mnuPopup1Charset
            // 
            this.mnuPopup1Charset.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup1Charset.Image")));
            this.mnuPopup1Charset.Name = "mnuPopup1Charset";
            this.mnuPopup1Charset.Size = new System.Drawing.Size(165, 22);
            this.mnuPopup1Charset.Text = "文字コードの変更 ...";
            this.mnuPopup1Charset.ToolTipText = "SET CHARACTER SET encoding_nameを実行します。永続的に変更することはしません。";
            this.mnuPopup1Charset.Click += new System.EventHandler(this.mnuPopup1Charset_Click);
            // 
            // mnuPopup1Delete
            // 
            this.mnuPopup1Delete.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup1Delete.Image")));
            this.mnuPopup1Delete.Name = "mnuPopup1Delete";
            this.mnuPopup1Delete.Size = new System.Drawing.Size(165, 22);
            this.mnuPopup1Delete.Text = "削除";
            this.mnuPopup1Delete.Click += new System.EventHandler(this.mnuPopup1Delete_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(162, 6);
            // 
            // mnuPopup1Backup
            // 
            this.mnuPopup1Backup.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup1Backup.Image")));
            this.mnuPopup1Backup.Name = "mnuPopup1Backup";
            this.mnuPopup1Backup.Size = new System.Drawing.Size(165, 22);
            this.mnuPopup1Backup.Text = "バックアップ(&B) ...";
            this.mnuPopup1Backup.Click += new System.EventHandler(this.mnuPopup1Backup_Click);
            // 
            // mnuPopup1Replication
            // 
            this.mnuPopup1Replication.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup1Replication.Image")));
            this.mnuPopup1Replication.Name = "mnuPopup1Replication";
            this.mnuPopup1Replication.Size = new System.Drawing.Size(165, 22);
            this.mnuPopup1Replication.Text = "レプリケーション(&R) ...";
            this.mnuPopup1Replication.Click += new System.EventHandler(this.mnuPopup1Replication_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(162, 6);
            // 
            // mnuPopup1Check
            // 
            this.mnuPopup1Check.Name = "mnuPopup1Check";
            this.mnuPopup1Check.Size = new System.Drawing.Size(165, 22);
            this.mnuPopup1Check.Text = "チェック(&C) ...";
            this.mnuPopup1Check.Click += new System.EventHandler(this.mnuPopup1Check_Click);
            // 
            // mnuPopup1Dump
            // 
            this.mnuPopup1Dump.Name = "mnuPopup1Dump";
            this.mnuPopup1Dump.Size = new System.Drawing.Size(165, 22);
            this.mnuPopup1Dump.Text = "ダンプ(&D) ...";
            this.mnuPopup1Dump.Click += new System.EventHandler(this.mnuPopup1Dump_Click);
            // 
            // mnuPopup1SqlExec
            // 
            this.mnuPopup1SqlExec.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup1SqlExec.Image")));
            this.mnuPopup1SqlExec.Name = "mnuPopup1SqlExec";
            this.mnuPopup1SqlExec.Size = new System.Drawing.Size(165, 22);
            this.mnuPopup1SqlExec.Text = "SQLの実行 ...";
            this.mnuPopup1SqlExec.Click += new System.EventHandler(this.mnuPopup1SqlExec_Click);
            // 
            // mnuPopup1Info
            // 
            this.mnuPopup1Info.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPopup1SupportedCharset,
            this.mnuPopup1OpenTables,
            this.mnuPopup1INNODB,
            this.mnuPopup1SystemParams});
            this.mnuPopup1Info.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup1Info.Image")));
            this.mnuPopup1Info.Name = "mnuPopup1Info";
            this.mnuPopup1Info.Size = new System.Drawing.Size(165, 22);
            this.mnuPopup1Info.Text = "各種情報(&I)";
            // 
            // mnuPopup1SupportedCharset
            // 
            this.mnuPopup1SupportedCharset.Name = "mnuPopup1SupportedCharset";
            this.mnuPopup1SupportedCharset.Size = new System.Drawing.Size(251, 22);
            this.mnuPopup1SupportedCharset.Text = "サポートされている文字コード ...";
            this.mnuPopup1SupportedCharset.Click += new System.EventHandler(this.mnuPopup1SupportedCharset_Click);
            // 
            // mnuPopup1OpenTables
            // 
            this.mnuPopup1OpenTables.Name = "mnuPopup1OpenTables";
            this.mnuPopup1OpenTables.Size = new System.Drawing.Size(251, 22);
            this.mnuPopup1OpenTables.Text = "開いているテーブル ...";
            this.mnuPopup1OpenTables.Click += new System.EventHandler(this.mnuPopup1OpenTables_Click);
            // 
            // mnuPopup1INNODB
            // 
            this.mnuPopup1INNODB.Name = "mnuPopup1INNODB";
            this.mnuPopup1INNODB.Size = new System.Drawing.Size(251, 22);
            this.mnuPopup1INNODB.Text = "INNODBデータベースエンジンの状態 ...";
            this.mnuPopup1INNODB.Click += new System.EventHandler(this.mnuPopup1INNODB_Click);
            // 
            // mnuPopup1SystemParams
            // 
            this.mnuPopup1SystemParams.Name = "mnuPopup1SystemParams";
            this.mnuPopup1SystemParams.Size = new System.Drawing.Size(251, 22);
            this.mnuPopup1SystemParams.Text = "システム変数 ...";
            this.mnuPopup1SystemParams.Click += new System.EventHandler(this.mnuPopup1SystemParams_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(162, 6);
            // 
            // mnuPopup1Property
            // 
            this.mnuPopup1Property.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup1Property.Image")));
            this.mnuPopup1Property.Name = "mnuPopup1Property";
            this.mnuPopup1Property.Size = new System.Drawing.Size(165, 22);
            this.mnuPopup1Property.Text = "プロパティ(&P) ...";
            this.mnuPopup1Property.Click += new System.EventHandler(this.mnuPopup1Property_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "dbs");
            this.imageList1.Images.SetKeyName(1, "db");
            this.imageList1.Images.SetKeyName(2, "table");
            this.imageList1.Images.SetKeyName(3, "view");
            this.imageList1.Images.SetKeyName(4, "index");
            this.imageList1.Images.SetKeyName(5, "user");
            this.imageList1.Images.SetKeyName(6, "OK");
            this.imageList1.Images.SetKeyName(7, "Warning");
            this.imageList1.Images.SetKeyName(8, "Stop");
            this.imageList1.Images.SetKeyName(9, "Clock");
            this.imageList1.Images.SetKeyName(10, "data");
            this.imageList1.Images.SetKeyName(11, "desc");
            this.imageList1.Images.SetKeyName(12, "object");
            this.imageList1.Images.SetKeyName(13, "DBSYS");
            this.imageList1.Images.SetKeyName(14, "trigger");
            this.imageList1.Images.SetKeyName(15, "stproc");
            this.imageList1.Images.SetKeyName(16, "column");
            this.imageList1.Images.SetKeyName(17, "procedures");
            this.imageList1.Images.SetKeyName(18, "pkey");
            this.imageList1.Images.SetKeyName(19, "sql");
            this.imageList1.Images.SetKeyName(20, "sqls");
            this.imageList1.Images.SetKeyName(21, "document");
            this.imageList1.Images.SetKeyName(22, "folder");
            this.imageList1.Images.SetKeyName(23, "folder_selected");
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.ContextMenuStrip = this.contextMenuStrip4;
            this.dataGridView2.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView2.Location = new System.Drawing.Point(167, 25);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.RowTemplate.Height = 21;
            this.dataGridView2.Size = new System.Drawing.Size(50, 51);
            this.dataGridView2.TabIndex = 2;
            this.dataGridView2.Visible = false;
            // 
            // contextMenuStrip4
            // 
            this.contextMenuStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPopup4DetailView,
            this.mnuPopup4TextView,
            this.mnuPopup4ObjectList});
            this.contextMenuStrip4.Name = "contextMenuStrip4";
            this.contextMenuStrip4.Size = new System.Drawing.Size(183, 70);
            this.contextMenuStrip4.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip4_Opening);
            // 
            // mnuPopup4DetailView
            // 
            this.mnuPopup4DetailView.CheckOnClick = true;
            this.mnuPopup4DetailView.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup4DetailView.Image")));
            this.mnuPopup4DetailView.Name = "mnuPopup4DetailView";
            this.mnuPopup4DetailView.Size = new System.Drawing.Size(182, 22);
            this.mnuPopup4DetailView.Text = "詳細表示";
            this.mnuPopup4DetailView.Click += new System.EventHandler(this.mnuPopup4DetailView_Click);
            // 
            // mnuPopup4TextView
            // 
            this.mnuPopup4TextView.Name = "mnuPopup4TextView";
            this.mnuPopup4TextView.Size = new System.Drawing.Size(182, 22);
            this.mnuPopup4TextView.Text = "テキスト表示";
            this.mnuPopup4TextView.Click += new System.EventHandler(this.mnuPopup4TextView_Click);
            // 
            // mnuPopup4ObjectList
            // 
            this.mnuPopup4ObjectList.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup4ObjectList.Image")));
            this.mnuPopup4ObjectList.Name = "mnuPopup4ObjectList";
            this.mnuPopup4ObjectList.Size = new System.Drawing.Size(182, 22);
            this.mnuPopup4ObjectList.Text = "オブジェクト一覧へもどる";
            this.mnuPopup4ObjectList.Click += new System.EventHandler(this.mnuPopup4ObjectList_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip3;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView1.Location = new System.Drawing.Point(104, 25);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(46, 50);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserAddedRow);
            this.dataGridView1.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellLeave);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowLeave);
            this.dataGridView1.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.dataGridView1_CellStateChanged);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.DataSourceChanged += new System.EventHandler(this.dataGridView1_DataSourceChanged);
            this.dataGridView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_KeyPress);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPopup3UpLevel,
            this.mnuPopup3EditEnable,
            this.mnuPopup3DeleteLine,
            this.mnuPopup3Copy,
            this.mnuPopup3Paste,
            this.mnuPopup3Flush,
            this.mnuPopup3InsertNull,
            this.mnuPopup3BLOB,
            this.mnuPopup3Export});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(228, 202);
            this.contextMenuStrip3.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip3_Opening);
            // 
            // mnuPopup3UpLevel
            // 
            this.mnuPopup3UpLevel.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup3UpLevel.Image")));
            this.mnuPopup3UpLevel.Name = "mnuPopup3UpLevel";
            this.mnuPopup3UpLevel.Size = new System.Drawing.Size(227, 22);
            this.mnuPopup3UpLevel.Text = "オブジェクト一覧へ戻る";
            this.mnuPopup3UpLevel.Click += new System.EventHandler(this.mnuPopup3UpLevel_Click);
            // 
            // mnuPopup3EditEnable
            // 
            this.mnuPopup3EditEnable.CheckOnClick = true;
            this.mnuPopup3EditEnable.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup3EditEnable.Image")));
            this.mnuPopup3EditEnable.Name = "mnuPopup3EditEnable";
            this.mnuPopup3EditEnable.Size = new System.Drawing.Size(227, 22);
            this.mnuPopup3EditEnable.Text = "編集にする有効にする";
            this.mnuPopup3EditEnable.Click += new System.EventHandler(this.mnuPopup3EditEnable_Click);
            // 
            // mnuPopup3DeleteLine
            // 
            this.mnuPopup3DeleteLine.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup3DeleteLine.Image")));
            this.mnuPopup3DeleteLine.Name = "mnuPopup3DeleteLine";
            this.mnuPopup3DeleteLine.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnuPopup3DeleteLine.Size = new System.Drawing.Size(227, 22);
            this.mnuPopup3DeleteLine.Text = "行を削除する";
            this.mnuPopup3DeleteLine.Click += new System.EventHandler(this.mnuPopup3DeleteLine_Click);
            // 
            // mnuPopup3Copy
            // 
            this.mnuPopup3Copy.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup3Copy.Image")));
            this.mnuPopup3Copy.Name = "mnuPopup3Copy";
            this.mnuPopup3Copy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnuPopup3Copy.Size = new System.Drawing.Size(227, 22);
            this.mnuPopup3Copy.Text = "コピー(&C)";
            this.mnuPopup3Copy.Click += new System.EventHandler(this.mnuPopup3Copy_Click);
            // 
            // mnuPopup3Paste
            // 
            this.mnuPopup3Paste.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup3Paste.Image")));
            this.mnuPopup3Paste.Name = "mnuPopup3Paste";
            this.mnuPopup3Paste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.mnuPopup3Paste.Size = new System.Drawing.Size(227, 22);
            this.mnuPopup3Paste.Text = "貼り付け(&P)";
            this.mnuPopup3Paste.Click += new System.EventHandler(this.mnuPopup3Paste_Click);
            // 
            // mnuPopup3Flush
            // 
            this.mnuPopup3Flush.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup3Flush.Image")));
            this.mnuPopup3Flush.Name = "mnuPopup3Flush";
            this.mnuPopup3Flush.Size = new System.Drawing.Size(227, 22);
            this.mnuPopup3Flush.Text = "変更をデータベースに反映する(&F)";
            this.mnuPopup3Flush.Click += new System.EventHandler(this.mnuPopup3Flush_Click);
            // 
            // mnuPopup3InsertNull
            // 
            this.mnuPopup3InsertNull.Name = "mnuPopup3InsertNull";
            this.mnuPopup3InsertNull.Size = new System.Drawing.Size(227, 22);
            this.mnuPopup3InsertNull.Text = "NULLを挿入する";
            this.mnuPopup3InsertNull.Click += new System.EventHandler(this.mnuPopup3InsertNull_Click);
            // 
            // mnuPopup3BLOB
            // 
            this.mnuPopup3BLOB.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPopup3InsertFile,
            this.mnuPopup3SaveBlobAs,
            this.mnuPopup3OpenAsJPEG,
            this.mnuPopup3OpenAsText});
            this.mnuPopup3BLOB.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup3BLOB.Image")));
            this.mnuPopup3BLOB.Name = "mnuPopup3BLOB";
            this.mnuPopup3BLOB.Size = new System.Drawing.Size(227, 22);
            this.mnuPopup3BLOB.Text = "BLOB";
            // 
            // mnuPopup3InsertFile
            // 
            this.mnuPopup3InsertFile.Name = "mnuPopup3InsertFile";
            this.mnuPopup3InsertFile.Size = new System.Drawing.Size(175, 22);
            this.mnuPopup3InsertFile.Text = "ファイルを挿入する ...";
            this.mnuPopup3InsertFile.Click += new System.EventHandler(this.mnuPopup3InsertFile_Click);
            // 
            // mnuPopup3SaveBlobAs
            // 
            this.mnuPopup3SaveBlobAs.Name = "mnuPopup3SaveBlobAs";
            this.mnuPopup3SaveBlobAs.Size = new System.Drawing.Size(175, 22);
            this.mnuPopup3SaveBlobAs.Text = "ファイルに保存(&S) ...";
            this.mnuPopup3SaveBlobAs.Click += new System.EventHandler(this.mnuPopup3SaveBlobAs_Click);
            // 
            // mnuPopup3OpenAsJPEG
            // 
            this.mnuPopup3OpenAsJPEG.Name = "mnuPopup3OpenAsJPEG";
            this.mnuPopup3OpenAsJPEG.Size = new System.Drawing.Size(175, 22);
            this.mnuPopup3OpenAsJPEG.Text = "画像として表示する";
            this.mnuPopup3OpenAsJPEG.Click += new System.EventHandler(this.mnuPopup3OpenAsJPEG_Click);
            // 
            // mnuPopup3OpenAsText
            // 
            this.mnuPopup3OpenAsText.Name = "mnuPopup3OpenAsText";
            this.mnuPopup3OpenAsText.Size = new System.Drawing.Size(175, 22);
            this.mnuPopup3OpenAsText.Text = "テキストとして表示する";
            this.mnuPopup3OpenAsText.Click += new System.EventHandler(this.mnuPopup3OpenAsText_Click);
            // 
            // mnuPopup3Export
            // 
            this.mnuPopup3Export.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup3Export.Image")));
            this.mnuPopup3Export.Name = "mnuPopup3Export";
            this.mnuPopup3Export.Size = new System.Drawing.Size(227, 22);
            this.mnuPopup3Export.Text = "エクスポート(&E)";
            this.mnuPopup3Export.Click += new System.EventHandler(this.mnuPopup3Export_Click);
            // 
            // listView1
            // 
            this.listView1.ContextMenuStrip = this.contextMenuStrip2;
            this.listView1.LabelEdit = true;
            this.listView1.LargeImageList = this.imageList2;
            this.listView1.Location = new System.Drawing.Point(39, 26);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(44, 50);
            this.listView1.SmallImageList = this.imageList3;
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
            this.listView1.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView1_AfterLabelEdit);
            this.listView1.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView1_BeforeLabelEdit);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPopup2New,
            this.mnuPopup2Open,
            this.mnuPopup2Delete,
            this.mnuPopup2Rename,
            this.mnuPopup2ObjectModify,
            this.mnuPopup2Copy,
            this.mnuPopup2Desc,
            this.mnuPopup2Execute,
            this.toolStripSeparator8,
            this.mnuPopup2Property});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(155, 208);
            this.contextMenuStrip2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip2_Opening);
            // 
            // mnuPopup2New
            // 
            this.mnuPopup2New.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup2New.Image")));
            this.mnuPopup2New.Name = "mnuPopup2New";
            this.mnuPopup2New.Size = new System.Drawing.Size(154, 22);
            this.mnuPopup2New.Text = "新規作成(&N) ...";
            this.mnuPopup2New.Click += new System.EventHandler(this.mnuPopup2New_Click);
            // 
            // mnuPopup2Open
            // 
            this.mnuPopup2Open.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup2Open.Image")));
            this.mnuPopup2Open.Name = "mnuPopup2Open";
            this.mnuPopup2Open.Size = new System.Drawing.Size(154, 22);
            this.mnuPopup2Open.Text = "開く(&O)";
            this.mnuPopup2Open.Click += new System.EventHandler(this.mnuPopup2Open_Click);
            // 
            // mnuPopup2Delete
            // 
            this.mnuPopup2Delete.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup2Delete.Image")));
            this.mnuPopup2Delete.Name = "mnuPopup2Delete";
            this.mnuPopup2Delete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnuPopup2Delete.Size = new System.Drawing.Size(154, 22);
            this.mnuPopup2Delete.Text = "削除 ...";
            this.mnuPopup2Delete.Click += new System.EventHandler(this.mnuPopup2Delete_Click);
            // 
            // mnuPopup2Rename
            // 
            this.mnuPopup2Rename.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup2Rename.Image")));
            this.mnuPopup2Rename.Name = "mnuPopup2Rename";
            this.mnuPopup2Rename.Size = new System.Drawing.Size(154, 22);
            this.mnuPopup2Rename.Text = "名前の変更(&R) ...";
            this.mnuPopup2Rename.Click += new System.EventHandler(this.mnuPopup2Rename_Click);
            // 
            // mnuPopup2ObjectModify
            // 
            this.mnuPopup2ObjectModify.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup2ObjectModify.Image")));
            this.mnuPopup2ObjectModify.Name = "mnuPopup2ObjectModify";
            this.mnuPopup2ObjectModify.Size = new System.Drawing.Size(154, 22);
            this.mnuPopup2ObjectModify.Text = "変更 ...";
            this.mnuPopup2ObjectModify.Click += new System.EventHandler(this.mnuPopup2ObjectModify_Click);
            // 
            // mnuPopup2Copy
            // 
            this.mnuPopup2Copy.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup2Copy.Image")));
            this.mnuPopup2Copy.Name = "mnuPopup2Copy";
            this.mnuPopup2Copy.Size = new System.Drawing.Size(154, 22);
            this.mnuPopup2Copy.Text = "コピー(&C) ...";
            this.mnuPopup2Copy.Click += new System.EventHandler(this.mnuPopup2Copy_Click);
            // 
            // mnuPopup2Desc
            // 
            this.mnuPopup2Desc.CheckOnClick = true;
            this.mnuPopup2Desc.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup2Desc.Image")));
            this.mnuPopup2Desc.Name = "mnuPopup2Desc";
            this.mnuPopup2Desc.Size = new System.Drawing.Size(154, 22);
            this.mnuPopup2Desc.Text = "構造(&S)";
            this.mnuPopup2Desc.DropDownOpened += new System.EventHandler(this.mnuPopup2Desc_DropDownOpened);
            this.mnuPopup2Desc.Click += new System.EventHandler(this.mnuPopup2Desc_Click);
            // 
            // mnuPopup2Execute
            // 
            this.mnuPopup2Execute.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup2Execute.Image")));
            this.mnuPopup2Execute.Name = "mnuPopup2Execute";
            this.mnuPopup2Execute.Size = new System.Drawing.Size(154, 22);
            this.mnuPopup2Execute.Text = "実行 ...";
            this.mnuPopup2Execute.Click += new System.EventHandler(this.mnuPopup2Execute_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(151, 6);
            // 
            // mnuPopup2Property
            // 
            this.mnuPopup2Property.Image = ((System.Drawing.Image)(resources.GetObject("mnuPopup2Property.Image")));
            this.mnuPopup2Property.Name = "mnuPopup2Property";
            this.mnuPopup2Property.Size = new System.Drawing.Size(154, 22);
            this.mnuPopup2Property.Text = "プロパティ(&P)";
            this.mnuPopup2Property.Click += new System.EventHandler(this.mnuPopup2Property_Click);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "table");
            this.imageList2.Images.SetKeyName(1, "view");
            this.imageList2.Images.SetKeyName(2, "index");
            this.imageList2.Images.SetKeyName(3, "stproc");
            this.imageList2.Images.SetKeyName(4, "user");
            this.imageList2.Images.SetKeyName(5, "db");
            this.imageList2.Images.SetKeyName(6, "dbsys");
            this.imageList2.Images.SetKeyName(7, "trigger");
            this.imageList2.Images.SetKeyName(8, "procedures");
            this.imageList2.Images.SetKeyName(9, "sql");
            this.imageList2.Images.SetKeyName(10, "sqls");
            this.imageList2.Images.SetKeyName(11, "document");
            this.imageList2.Images.SetKeyName(12, "folder");
            // 
            // imageList3
            // 
            this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
            this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList3.Images.SetKeyName(0, "table");
            this.imageList3.Images.SetKeyName(1, "view");
            this.imageList3.Images.SetKeyName(2, "index");
            this.imageList3.Images.SetKeyName(3, "stproc");
            this.imageList3.Images.SetKeyName(4, "user");
            this.imageList3.Images.SetKeyName(5, "db");
            this.imageList3.Images.SetKeyName(6, "dbsys");
            this.imageList3.Images.SetKeyName(7, "trigger");
            this.imageList3.Images.SetKeyName(8, "procedures");
            this.imageList3.Images.SetKeyName(9, "sql");
            this.imageList3.Images.SetKeyName(10, "sqls");
            this.imageList3.Images.SetKeyName(11, "document");
            this.imageList3.Images.SetKeyName(12, "folder");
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
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "SQL(*.sql)|*.sql|All(*.*)|*.*";
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // 
            // mnuToolSqlEditor
            // 
            this.mnuToolSqlEditor.Name = "mnuToolSqlEditor";
            this.mnuToolSqlEditor.Size = new System.Drawing.Size(170, 22);
            this.mnuToolSqlEditor.Text = "SQLエディタ ...";
            this.mnuToolSqlEditor.Visible = false;
            this.mnuToolSqlEditor.Click += new System.EventHandler(this.mnuToolSqlEditor_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(737, 428);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TableOfContents);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.helpProvider1.SetShowHelp(this, true);
            this.Text = "MySQL";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.contextMenuStrip4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip3.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
