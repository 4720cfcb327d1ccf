namespace MyWinGUI
{
    partial class MainForm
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

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ToolStripMenuItem mnuDatabase;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ImageList imageList3;
        private System.Windows.Forms.ToolStripMenuItem mnuDbNew;
        private System.Windows.Forms.ToolStripMenuItem mnuDbDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuDbRename;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuView;
        private System.Windows.Forms.ToolStripMenuItem mnuObject;
        private System.Windows.Forms.ToolStripMenuItem mnuTool;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuEditPaste;
        private System.Windows.Forms.ToolStripMenuItem mnuViewLargeIcon;
        private System.Windows.Forms.ToolStripMenuItem mnuViewList;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpContent;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpMySQLInfo;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpAbout;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnuViewProperty;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem mnuEditFind;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectTable;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectView;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectIndex;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectStoredProcedure;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectRename;
        private System.Windows.Forms.ToolStripMenuItem mnuToolExport;
        private System.Windows.Forms.ToolStripMenuItem mnuDbAdmin;
        private System.Windows.Forms.ToolStripMenuItem mnuViewRefresh;
        private System.Windows.Forms.ToolStripMenuItem mnuToolImport;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem mnuToolSQL;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem mnuToolOption;
        private System.Windows.Forms.ToolStripButton tbnNew;
        private System.Windows.Forms.ToolStripButton tbnDelete;
        private System.Windows.Forms.ToolStripButton tbnFind;
        private System.Windows.Forms.ToolStripMenuItem mnuDbLogin;
        private System.Windows.Forms.ToolStripButton tbnLogin;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectTrigger;
        private System.Windows.Forms.ToolStripMenuItem mnuUserAdmin;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup1Charset;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup2Open;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup2Rename;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup2Delete;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup2Property;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup2New;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup1Property;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup2Desc;
        private System.Windows.Forms.ToolStripButton tbnViewDesc;
        private System.Windows.Forms.ToolStripMenuItem mnuViewDesc;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup1New;
        private System.Diagnostics.Process process1;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectTableNew;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectTableModify;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectViewNew;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectViewModify;
        private System.Windows.Forms.ToolStripButton tbnProperty;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuEditDataEnable;
        private System.Windows.Forms.ToolStripButton tbnEditEnable;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ToolStripProgressBar statusProgressBar1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem mnuViewLog;
        private System.Windows.Forms.ToolStripMenuItem mnuToolUtility;
        private System.Windows.Forms.ToolStripMenuItem mnuEditLineDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup3DeleteLine;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup3EditEnable;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup3Copy;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup3Paste;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectTableCopy;
        private System.Windows.Forms.ToolStripButton tbnSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectViewCopy;
        private System.Windows.Forms.ToolStripSplitButton tbnObjectTable;
        private System.Windows.Forms.ToolStripMenuItem tbnDropTableNew;
        private System.Windows.Forms.ToolStripMenuItem tbnDropTableModify;
        private System.Windows.Forms.ToolStripMenuItem tbnDropTableCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup3Flush;
        private System.Windows.Forms.ToolStripMenuItem mnuEditUpdateDB;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup2Copy;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup2ObjectModify;
        private System.Windows.Forms.ToolStripButton tbnUpLevel;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup3UpLevel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip4;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup4DetailView;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup4ObjectList;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectIndexNew;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectIndexModify;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectIndexCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectStProcNew;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectStProcModify;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectStProcCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectTriggerNew;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectTriggerModify;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectTriggerCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuDbReplication;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup1Check;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup1Dump;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup1SqlExec;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup1Delete;
        private System.Windows.Forms.ToolStripMenuItem mnuDbBackup;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup1Backup;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup1Replication;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup1Info;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup1SupportedCharset;
        private System.Windows.Forms.ToolStripMenuItem mnuDbInfo;
        private System.Windows.Forms.ToolStripMenuItem mnuDbSupportedCharset;
        private System.Windows.Forms.ToolStripMenuItem mnuDbOpenTables;
        private System.Windows.Forms.ToolStripMenuItem mnuDbINNODB;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup1OpenTables;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup1INNODB;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectTableTruncate;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectTableOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuDbSystemParams;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup1SystemParams;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp_MySQL_Manual;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectStProcRun;
        private System.Windows.Forms.ToolStripMenuItem mnuSqlFile;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectSqlOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectSqlRun;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectStProcAlter;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectSqlNew;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectIndexDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuViewSqlHistory;
        private System.Windows.Forms.ToolStripButton tbnFirstPage;
        private System.Windows.Forms.ToolStripButton tbnPreviousPage;
        private System.Windows.Forms.ToolStripButton tbnNextPage;
        private System.Windows.Forms.ToolStripButton tbnLastPage;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private System.Windows.Forms.ToolStripMenuItem mnuViewAppLog;
        private System.Windows.Forms.ToolStripMenuItem mnuMySQLErrorLog;
        private System.Windows.Forms.ToolStripMenuItem mnuViewMySQLErrorLOG;
        private System.Windows.Forms.ToolStripMenuItem mnuViewMySQLLog;
        private System.Windows.Forms.ToolStripMenuItem mnuEditBlob;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup3InsertNull;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup3BLOB;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup3InsertFile;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup3SaveBlobAs;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup3OpenAsJPEG;
        private System.Windows.Forms.ToolStripMenuItem mnuEditBlobInsertFile;
        private System.Windows.Forms.ToolStripMenuItem mnuEditBlobSaveAs;
        private System.Windows.Forms.ToolStripMenuItem mnuEditBlobOpenAsJPEG;
        private System.Windows.Forms.ToolStripMenuItem mnuEditBlobOpenAsText;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup3OpenAsText;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup3Export;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup2Execute;
        private System.Windows.Forms.ToolStripMenuItem mnuToolIssue;
        private System.Windows.Forms.ToolStripMenuItem mnuToolGraph;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectUsers;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpSample;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpRegister;
        private System.Windows.Forms.ToolStripMenuItem mnuPopup4TextView;
        private System.Windows.Forms.ToolStripMenuItem mnuToolTableTruncate;
        private System.Windows.Forms.ToolStripMenuItem mnuToolTableOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuObjectTableShowCreate;
        private System.Windows.Forms.ToolStripMenuItem mnuToolShowCreateTable;
        private System.Windows.Forms.ToolStripMenuItem mnuDbTransaction;
        private System.Windows.Forms.ToolStripMenuItem mnuToolSqlEditor;
    }
}
