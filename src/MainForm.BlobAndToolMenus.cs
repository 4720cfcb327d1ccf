/*
 * Handles the menu and popup commands for BLOB/TEXT cells, text and image viewers, and several
 * tool and help dialogs on the main form. Popup and toolbar handlers mostly forward to a matching
 * main-menu handler, so each feature has one implementation. The BLOB commands follow one pattern:
 * check the free-version flag, check the column type, find the primary-key column's grid position,
 * then read or write the current cell. Writes are not sent at once; they are queued as
 * DatabaseOperation objects on a DataWriter that is created on first use and also stored in
 * CommonObject. A single TextViewForm instance is shared through the textView field, and it is
 * cleared when the viewer closes.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using MySql.Data.MySqlClient;

namespace MyWinGUI
{
	public partial class MainForm : Form
	{
    
    private void mnuPopup1Replication_Click(object sender, EventArgs e)
    {
      mnuDbReplication_Click(sender, e);
    }
      
    /// <summary>
    /// Queues an UPDATE that sets the current cell to the contents of a file the user picks. The
    /// grid row is not changed directly. The view is refreshed after the dialog closes, whether or
    /// not a file was chosen.
    /// </summary>
    private void mnuEditBlobInsertFile_Click(object sender, EventArgs e)
    {
      if (freeVersion) {
        SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
        return;
      }
      MyColumnDesc[] ci = DbUtils.GetColumnInfo(dbName, tableName);
      string typedef = ci[this.dataGridView1.CurrentCell.ColumnIndex].TypeDef;
      // The column type is matched by substring after lowercasing, so types such as "mediumblob"
      // or "LONGTEXT" pass, and "varchar" does not.
      if (typedef.ToLower().IndexOf("blob") >= 0 || typedef.ToLower().IndexOf("text") >= 0)
      {
        // The shared open dialog's filter is saved here and restored after the dialog closes, so
        // other callers keep their own filter.
        string savedFilter = openFileDialog1.Filter;
        openFileDialog1.Filter = "All(*.*)|*.*";
        DialogResult dr = openFileDialog1.ShowDialog();
        if(dr == DialogResult.OK) 
        {
          DatabaseOperation op = new DatabaseOperation(dbName, tableName, OpCode.UPDATE);
          
          string keyColumn = DbUtils.GetPrimaryKey(dbName, tableName);
          int pos = 0;
          // Gives the grid index of the primary-key column; for example, if the key is the third
          // column, pos ends at 2. If no column name matches, pos ends equal to the column count.
          foreach (DataGridViewColumn col in this.dataGridView1.Columns)
          {
            if (col.Name == keyColumn) 
              break;
            pos++;
          }
          // Backslashes in the path become forward slashes, so C:\a\b.png is sent as
          // "BLOB=C:/a/b.png".
          string s = openFileDialog1.FileName.Replace('\\', '/');
          // Every cell of the row is added in column order, and only the current column's value is
          // replaced by the BLOB= marker.
          foreach (DataGridViewCell cell in dataGridView1.CurrentRow.Cells)   // 行全体 (列の位置で読まれる)
            op.Operand.Add(cell.ColumnIndex == dataGridView1.CurrentCell.ColumnIndex ? "BLOB=" + s : cell.Value);
          // DirtyCells gets one flag per described column, and only the current column is true, so
          // only that field is marked as changed.
          for (int j = 0; j < ci.Length; j++)
          {
              if (j == dataGridView1.CurrentCell.ColumnIndex)
                op.DirtyCells.Add(true);
              else
                op.DirtyCells.Add(false);
          }
          // The writer is created lazily and published to CommonObject, so later edits and other
          // code use the same queue.
          if (dataWriter == null)
          {
            dataWriter = new DataWriter(dbName, tableName);
            CommonObject.dataWriter = dataWriter;
          }
          dataWriter.Add(op);
        }
        openFileDialog1.Filter = savedFilter;
        mnuViewRefresh_Click(sender, e);
      }
      else
      {
        SetStatusBarLabel("この操作はフィールドの型がBLOBやTEXTにのみ適用可能です。", "Stop");
      }
    }
      
    private void mnuPopup3InsertFile_Click(object sender, EventArgs e)
    {
      mnuEditBlobInsertFile_Click(sender, e);
    }
      
    /// <summary>
    /// Reads the current row's BLOB by its primary-key value and writes the raw bytes to the chosen
    /// file. Any failure, either reading or writing, is caught and reported in a message box.
    /// </summary>
    private void mnuPopup3SaveBlobAs_Click(object sender, EventArgs e)
    {
      if (freeVersion) {
        SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
        return;
      }
      MyColumnDesc[] ci = DbUtils.GetColumnInfo(dbName, tableName);
      string typedef = ci[this.dataGridView1.CurrentCell.ColumnIndex].TypeDef;
      if (typedef.ToLower().IndexOf("blob") >= 0 || typedef.ToLower().IndexOf("text") >= 0)
      {
        saveFileDialog1.Filter = "All(*.*)|*.*";
        DialogResult dr = saveFileDialog1.ShowDialog();
        if(dr == DialogResult.OK) 
        {
          string keyColumn = DbUtils.GetPrimaryKey(dbName, tableName);
          int pos = 0;
          foreach (DataGridViewColumn col in this.dataGridView1.Columns)
          {
            if (col.Name == keyColumn) 
              break;
            pos++;
          }
          object key;
          byte[] bytes;
          try 
          {
            key = dataGridView1.CurrentRow.Cells[pos].Value;
            // The column comes from the first selected cell, and the row key comes from the
            // current row.
            bytes = DbUtils.GetBlobAsBytes(dbName, tableName, dataGridView1.SelectedCells[0].ColumnIndex, key);
            File.WriteAllBytes(saveFileDialog1.FileName, bytes);
            MessageBox.Show("ファイルにデータを保存しました。", "結果");
          }
          catch (Exception ex)
          {
            MessageBox.Show("ファイルへのデータ保存に失敗しました。" + ex.Message, "エラー");
          }
        }
      }
      else
      {
        SetStatusBarLabel("このデータの型はBLOBではありません。", "Warning");
      }
    }
      
    private void mnuEditBlobSaveAs_Click(object sender, EventArgs e)
    {
      mnuPopup3SaveBlobAs_Click(sender, e);
    }
      
    /// <summary>
    /// Decodes the BLOB bytes as an image and shows them in a new ImageViewForm. Bitmap accepts any
    /// format GDI+ can read, so the data does not have to be JPEG.
    /// </summary>
    private void mnuEditBlobOpenAsJPEG_Click(object sender, EventArgs e)
    {
      if (freeVersion) {
        SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
        return;
      }
      MyColumnDesc[] ci = DbUtils.GetColumnInfo(dbName, tableName);
      string typedef = ci[this.dataGridView1.CurrentCell.ColumnIndex].TypeDef;
      if (typedef.ToLower().IndexOf("blob") >= 0 || typedef.ToLower().IndexOf("text") >= 0)
      {
        string keyColumn = DbUtils.GetPrimaryKey(dbName, tableName);
        int pos = 0;
        foreach (DataGridViewColumn col in this.dataGridView1.Columns)
        {
          if (col.Name == keyColumn) 
            break;
          pos++;
        }
        object key = dataGridView1.CurrentRow.Cells[pos].Value;
        byte[] bytes;
          try
          {
            bytes = DbUtils.GetBlobAsBytes(dbName, tableName, dataGridView1.SelectedCells[0].ColumnIndex, key);
            MemoryStream stream = new MemoryStream(bytes);
            // If the bytes are not a readable image, the Bitmap constructor throws and the catch
            // block shows the error message.
            Bitmap bitmap = new Bitmap(stream);
            ImageViewForm ivf = new ImageViewForm(bitmap);
            ivf.Show();
          }
          catch (Exception ex)
          {
            MessageBox.Show("画像としての表示に失敗しました。" + ex.Message, "エラー");
          }
      }
      else
      {
        SetStatusBarLabel("このデータの型はBLOBではありません。", "Warning");
      }
    }
    private void mnuPopup3OpenAsJPEG_Click(object sender, EventArgs e)
    {
      mnuEditBlobOpenAsJPEG_Click(sender, e);
    }
      
    /// <summary>
    /// Shows the BLOB/TEXT value as a string in the shared text viewer.
    /// </summary>
    private void mnuEditBlobOpenAsText_Click(object sender, EventArgs e)
    {
      if (freeVersion) {
        SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
        return;
      }
      MyColumnDesc[] ci = DbUtils.GetColumnInfo(dbName, tableName);
      string typedef = ci[this.dataGridView1.CurrentCell.ColumnIndex].TypeDef;
      if (typedef.ToLower().IndexOf("blob") >= 0 || typedef.ToLower().IndexOf("text") >= 0)
      {
        string keyColumn = DbUtils.GetPrimaryKey(dbName, tableName);
        int pos = 0;
        foreach (DataGridViewColumn col in this.dataGridView1.Columns)
        {
          if (col.Name == keyColumn) 
            break;
          pos++;
        }
        object key = dataGridView1.CurrentRow.Cells[pos].Value;
        
        // If a viewer is already open, it is only focused and keeps its old content. Closing it
        // fires NotifyClose, which nulls the field so the next call creates a new one.
        if (textView == null) {
          textView = new TextViewForm();
          textView.NotifyClose += new CloseForm(OnTextViewClose);
          textView.TextContent = DbUtils.GetBlobAsString(dbName, tableName, dataGridView1.SelectedCells[0].ColumnIndex, key);
          textView.Show();
        }
        else {
          textView.Focus();
        }
      }
      else
      {
        SetStatusBarLabel("このデータの型はBLOBではありません。", "Warning");
      }
    }
      
    private void mnuPopup3OpenAsText_Click(object sender, EventArgs e)
    {
      mnuEditBlobOpenAsText_Click(sender, e);
    }
      
    /// <summary>
    /// Queues an UPDATE that sets the current cell to NULL. It stops early when the column is
    /// declared NOT NULL. Unlike inserting a file, it does not refresh the view afterwards.
    /// </summary>
    private void mnuPopup3InsertNull_Click(object sender, EventArgs e)
    {
      MyColumnDesc[] ci = DbUtils.GetColumnInfo(dbName, tableName);
      if (!ci[dataGridView1.CurrentCell.ColumnIndex].AllowNull)
      {
        SetStatusBarLabel("このフィールドにNULLを挿入することができません。(NOT NULL属性が設定されています)", "Warning");
        return;
      }
      DatabaseOperation op = new DatabaseOperation(dbName, tableName, OpCode.UPDATE);
          
      string keyColumn = DbUtils.GetPrimaryKey(dbName, tableName);
      int pos = 0;
      foreach (DataGridViewColumn col in this.dataGridView1.Columns)
      {
        if (col.Name == keyColumn) 
          break;
        pos++;
      }
      foreach (DataGridViewCell cell in dataGridView1.CurrentRow.Cells)   // 行全体 (列の位置で読まれる)
        op.Operand.Add(cell.ColumnIndex == dataGridView1.CurrentCell.ColumnIndex ? "\\N" : cell.Value);
      for (int j = 0; j < ci.Length; j++)
      {
      if (j == dataGridView1.CurrentCell.ColumnIndex)
            op.DirtyCells.Add(true);
      else
            op.DirtyCells.Add(false);
      }
      if (dataWriter == null)
      {
        dataWriter = new DataWriter(dbName, tableName);
        CommonObject.dataWriter = dataWriter;
      }
      dataWriter.Add(op);
     }

     /// <summary>
     /// Opens the import/export dialog in export mode for the main grid's data.
     /// </summary>
     private void mnuPopup3Export_Click(object sender, EventArgs e)
     {
      ImportExportDlg iExpDlg = new ImportExportDlg(1, this.dataGridView1);
      iExpDlg.ExportType = true;
      iExpDlg.ShowDialog();
     }
      
     /// <summary>
     /// Dispatches by the selected list item's icon key: stored procedures and SQL files run
     /// through their own handlers, and other items do nothing. At least one item must be selected.
     /// </summary>
     private void mnuPopup2Execute_Click(object sender, EventArgs e)
     {
        if (this.listView1.SelectedItems[0].ImageKey == "stproc")
        {
          mnuObjectStProcRun_Click(sender, e);
        }
        else if (this.listView1.SelectedItems[0].ImageKey == "sql")
        {
          mnuObjectSqlRun_Click(sender, e);
        }
      }
      
      void mnuToolIssue_Click(object sender, EventArgs e)
      {
        if (freeVersion) {
          SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
          return;
        }
        IssueDlg dlg = new IssueDlg();
        dlg.ShownContentEnable = this.dataGridView1.Visible;
        dlg.ShowDialog();
      }
      
      void statusStrip1_Click(object sender, EventArgs e)
      {
        SetStatusBarLabel(dbName + '/' + tableName, "OK");
      }
      
      /// <summary>
      /// Lets the user pick label and value columns, and whether to use all rows, then opens a
      /// chart of dataGridView1 titled db.table. A table or view must already be shown.
      /// </summary>
      void mnuToolGraph_Click(object sender, EventArgs e)
      {
        if (freeVersion) {
          SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
          return;
        }
        if (!this.dataGridView1.Visible)
        {
          MessageBox.Show("グラフ表示したいテーブルまたはビューを表示してください。", "注意");
          return;
        }
        GraphDlg dlg = new GraphDlg(this.dataGridView1);
        if (dlg.ShowDialog() == DialogResult.OK)
        {
          GraphForm graphFrm = new GraphForm(this.dataGridView1, dlg.LabelColumn, dlg.ValueColumn, dlg.AllRow);
          graphFrm.Text = dbName + '.' + tableName;
          graphFrm.Show();
        }
      }

  		void mnuObjectUsers_Click(object sender, EventArgs e)
  		{
  		  SetStatusBarLabel("", "");
  			UserAdminDlg uAdmin = new UserAdminDlg();
  			uAdmin.ShowDialog();
		  }

		  /// <summary>
		  /// Opens SQL or document nodes in the configured text editor. The node's Name holds the
		  /// file path, and it is quoted so paths with spaces stay one argument.
		  /// </summary>
		  void treeView1_DoubleClick(object sender, EventArgs e)
		  {
			  if (this.treeView1.SelectedNode != null)
			  {
			    if (this.treeView1.SelectedNode.ImageKey == "sql" ||
			      this.treeView1.SelectedNode.ImageKey == "document")
		  	  {
				    bool useShell = process1.StartInfo.UseShellExecute;
				    // Shell execution is turned off so FileName is started directly as the editor
				    // program. The previous setting is put back after Start so other uses of
				    // process1 are not affected.
				    process1.StartInfo.UseShellExecute = false;
				    process1.StartInfo.FileName = permObject.TextEditor;
				    process1.StartInfo.Arguments = "\"" + this.treeView1.SelectedNode.Name + "\"";
				    process1.Start();
				    process1.StartInfo.UseShellExecute = useShell;
				  }
    	}		
		}

	  void mnuHelpRegister_Click(object sender, EventArgs e)
	  {
	    RegisterDlg login = new RegisterDlg();
	    if (login.ShowDialog() == DialogResult.OK)
  	  {
	      // Registration succeeds only when the key computed from the entered name equals the
	      // entered key. Only then is the pair saved.
	      if(Serializer.GetRegKey(login.RegName) == login.RegKey)
  	  	{
          this.permObject.SaveRegisterInfo(login.RegName, login.RegKey);
	  			MessageBox.Show("ユーザ登録しました。一度、アプリケーションを終了してから再起動してください。", "エラー");
	  		}
  			else
  	  	{
	  			MessageBox.Show("登録情報が正しくありません。", "エラー");
  			}
		  }
	  }

    /// <summary>
    /// After the sample dialog succeeds with a non-empty root directory, replaces the SQL-folder
    /// node under the first tree node with one for the new user directory, then collapses and
    /// refreshes the view.
    /// </summary>
    void mnuHelpSample_Click(object sender, EventArgs e)
    {
      SampleDlg dlg = new SampleDlg();
      DialogResult ret = dlg.ShowDialog();
      if (ret == DialogResult.OK && CommonObject.UserDir.RootDir != "")
      {
        // The old folder node is keyed by its root path with forward slashes, so it is removed
        // before userDir is replaced and that key is lost.
        this.treeView1.Nodes[0].Nodes.RemoveByKey(userDir.RootDir.Replace('\\', '/'));  // 前のSQLフォルダ
        userDir = CommonObject.UserDir;
        if (!this.treeView1.Nodes[0].Nodes.ContainsKey("sqls"))
        {
          this.treeView1.Nodes[0].Nodes.Add(userDir.RootDir.Replace('\\', '/'), "SQLフォルダ", "sqls", "sqls");
          // Both the shared UserDir and the local userDir are pointed at the newly added tree
          // node.
          CommonObject.UserDir.RootNode = this.treeView1.Nodes[0].Nodes[userDir.RootDir.Replace('\\', '/')];
          userDir.RootNode = this.treeView1.Nodes[0].Nodes[userDir.RootDir.Replace('\\', '/')];
          // The list view gets a matching entry only while it is showing the database list.
          if (this.listView1.Visible && this.treeView1.SelectedImageKey == "dbs") {
            this.listView1.Items.Add("SQLフォルダ", "sqls");
          }
        }
        this.treeView1.CollapseAll();
        mnuViewRefresh_Click(sender, e);
      }
    }
    /// <summary>
    /// Detail view is enabled for a selected tree table. When a list item is selected, its icon key
    /// decides instead and overrides the tree result.
    /// </summary>
    private void contextMenuStrip4_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      this.mnuPopup4DetailView.Enabled = this.treeView1.SelectedNode.ImageKey == "table";
      if (this.listView1.SelectedItems.Count > 0)
        this.mnuPopup4DetailView.Enabled = this.listView1.SelectedItems[0].ImageKey == "table";
    }

    /// <summary>
    /// Shows the selected detail-grid cell as text. Unlike the BLOB text command, an open viewer
    /// has its content replaced before it is focused.
    /// </summary>
    void mnuPopup4TextView_Click(object sender, EventArgs e)
    {
      if (textView == null) {
        textView = new TextViewForm();
        textView.NotifyClose += new CloseForm(OnTextViewClose);
        textView.TextContent = this.dataGridView2.SelectedCells[0].Value.ToString();
        textView.Text = dbName + '.' + tableName;
        textView.Show();
      }
      else {
        textView.TextContent = this.dataGridView2.SelectedCells[0].Value.ToString();
        textView.Focus();
      }
    }
      
    private void OnTextViewClose()
    {
      textView = null;
    }
    
    void mnuToolTableTruncate_Click(object sender, EventArgs e)
    {
      mnuObjectTableTruncate_Click(sender, e);
    }
    
    void mnuToolTableOpen_Click(object sender, EventArgs e)
    {
      mnuObjectTableOpen_Click(sender, e);
    }

    /// <summary>
    /// Shows the table's CREATE statement with a trailing newline added. It only acts on a selected
    /// table item, and it refuses when the shared viewer is already in use.
    /// </summary>
    void mnuObjectTableShowCreate_Click(object sender, EventArgs e)
    {
      if (freeVersion) {
        SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
        return;
      }
      if (listView1.SelectedItems.Count == 0)
        return;
      if (listView1.SelectedItems[0].ImageKey != "table")
        return;
      if (textView == null) {
        textView = new TextViewForm();
        textView.Text = dbName  + '.' + tableName;
        textView.NotifyClose += new CloseForm(OnTextViewClose);
        textView.TextContent = DbUtils.GetShowCreateTable(dbName, tableName) + "\n";
        textView.Show();
      }
      else {
        SetStatusBarLabel("他の機能でテキストビュアが使用されています。", "Warning");
      }
    }
    
    void mnuToolShowCreateTable_Click(object sender, EventArgs e)
    {
      mnuObjectTableShowCreate_Click(sender, e);
}
    
    /// <summary>
    /// The BLOB items are enabled only while the data grid is visible, because every one of them
    /// reads its current cell.
    /// </summary>
    void mnuEditBlob_DropDownOpened(object sender, EventArgs e)
    {
      mnuEditBlobInsertFile.Enabled = dataGridView1.Visible;
      mnuEditBlobSaveAs.Enabled = dataGridView1.Visible;
      mnuEditBlobOpenAsJPEG.Enabled = dataGridView1.Visible;      mnuEditBlobOpenAsText.Enabled = dataGridView1.Visible;
}
    
    /// <summary>
    /// Opens the transaction dialog for the current database.
    /// </summary>
    void mnuDbTransaction_Click(object sender, EventArgs e)
    {
      if (freeVersion) {
        SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
        return;
      }
      TransactionDlg dlg = new TransactionDlg(dbName);
      dlg.ShowDialog();
    }
    
    void mnuToolSqlEditor_Click(object sender, EventArgs e)
    {
      SQLEditorForm sqlEditorForm = new SQLEditorForm();
      sqlEditorForm.Show();
    }
	}
}
