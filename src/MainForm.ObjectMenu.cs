/*
 * Handles the MySQL admin window's object menus, popup menus, paging buttons and log viewers for
 * MainForm. Most handlers first check freeVersion and, when it is set, show a warning in the
 * status bar and return before doing anything else. The others open a dialog and, on OK, run the
 * SQL it built through DbUtils, log the result and refresh the views. Selection handlers on
 * treeView1 and listView1 keep dbName, tableName, SqlCommand and SelectOffset current, and later
 * menu actions act on those shared fields rather than reading the selection again. The paging
 * buttons move SelectOffset by Paging and hand the fetch to one of two BackgroundWorkers. External
 * files are opened through the shared process1 component.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
using MySql.Data.MySqlClient;

namespace MyWinGUI
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Greys out the whole popup while there is no open connection. With no tree node selected
		/// it returns before touching the item states, so they keep whatever they were set to the
		/// last time the menu opened. Charset is enabled for database nodes ("db", "dbs", "dbsys"),
		/// and Check, Dump and SqlExec only for "table" or "db" nodes.
		/// </summary>
		private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.contextMenuStrip1.Enabled = CommonObject.CurrentConnection != null;
			if (treeView1.SelectedNode == null) return;
			this.mnuPopup1Charset.Enabled = treeView1.SelectedNode.ImageKey == "db" || treeView1.SelectedNode.ImageKey == "dbs" || treeView1.SelectedNode.ImageKey == "dbsys";
			this.mnuPopup1Check.Enabled = treeView1.SelectedNode.ImageKey == "table" || treeView1.SelectedNode.ImageKey == "db";
			this.mnuPopup1Dump.Enabled = treeView1.SelectedNode.ImageKey == "table" || treeView1.SelectedNode.ImageKey == "db";
			this.mnuPopup1SqlExec.Enabled = treeView1.SelectedNode.ImageKey == "table" || treeView1.SelectedNode.ImageKey == "db";
		}

		private void treeView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Records whether Ctrl is held with the key just pressed, so other tree handlers can
			// tell a Ctrl-click from a plain click.
			treeView1_CtrlKey = e.Control;
		}

		private void treeView1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Clears the flag on any key release, not only on releasing Ctrl itself.
			treeView1_CtrlKey = false;
		}

		// データベースレプリケーション
		private void mnuDbReplication_Click(object sender, System.EventArgs e)
		{
			// Same free-version guard as most handlers below: a status-bar warning and no dialog.
			if (freeVersion)
            {
				SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}

			ReplicationDlg dlg = new ReplicationDlg();
			dlg.ShowDialog();
		}

		private void statusLabel1_Click(object sender, System.EventArgs e)
		{
			// Clicking the status label doubles as a shortcut to the login dialog, but only while
			// disconnected.
			if (CommonObject.CurrentConnection == null)
			{
				this.mnuDbLogin_Click(sender,e);
			}
		}

		private void mnuPopup1Check_Click(object sender, System.EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}

			// Check, Dump and SqlExec all open UtilityDlg, differing only in the tab index (1, 2
			// or 3). DbName is the selected node's text whatever kind the node is, so for a table
			// node it is the table name. When no node is selected the dialog is built but never
			// shown.
			UtilityDlg utilityDlg = new UtilityDlg();
			
			utilityDlg.SelectedTabIndex = 1;

			if (treeView1.SelectedNode != null)
			{
				utilityDlg.DbName = treeView1.SelectedNode.Text;
				utilityDlg.ShowDialog();
			}
		}

		private void mnuPopup1Dump_Click(object sender, System.EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}
			UtilityDlg utilityDlg = new UtilityDlg();

			utilityDlg.SelectedTabIndex = 2;
			if (treeView1.SelectedNode != null)
			{
				utilityDlg.DbName = treeView1.SelectedNode.Text;
				utilityDlg.ShowDialog();
			}
		}

		private void mnuPopup1SqlExec_Click(object sender, System.EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}

			UtilityDlg utilityDlg = new UtilityDlg();

			utilityDlg.SelectedTabIndex = 3;
			if (treeView1.SelectedNode != null)
			{
				utilityDlg.DbName = treeView1.SelectedNode.Text;
				utilityDlg.ShowDialog();
			}
		}

		private void mnuDbBackup_Click(object sender, EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}

			BackupDlg dlg = new BackupDlg();
			dlg.ShowDialog();
		}

		private void mnuPopup1SupportedCharset_Click(object sender, System.EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}
			// The free-version check happens here only; mnuDbSupportedCharset_Click itself has
			// none, so the main-menu entry opens the list unconditionally.
			this.mnuDbSupportedCharset_Click(sender,e);
		}

		private void mnuDbSupportedCharset_Click(object sender, EventArgs e)
		{
			CharsetListForm dlg = new CharsetListForm();
			dlg.ShowDialog();
		}

		// テーブルをロックしたリストを表示
		private void mnuDbOpenTables_Click(object sender, EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}
			OpenTablesListForm dlg = new OpenTablesListForm();
			dlg.ShowDialog();
		}

		private void mnuPopup1OpenTables_Click(object sender, System.EventArgs e)
		{
			// The popup entry delegates to the main-menu handler, which does the free-version
			// check.
			this.mnuDbOpenTables_Click(sender,e);
		}

		private void mnuPopup1Delete_Click(object sender, System.EventArgs e)
		{
			 this.mnuDbDelete_Click(sender,e);
		}

		private void mnuDbINNODB_Click(object sender, System.EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}

			InnoDbStatusForm dlg = new InnoDbStatusForm();
			dlg.ShowDialog();
		}

		private void mnuPopup1INNODB_Click(object sender, System.EventArgs e)
		{
			this.mnuDbINNODB_Click(sender,e);
		}

		private void mnuObjectTableTruncate_Click(object sender, System.EventArgs e)
		{
			// Acts only when the first selected list item is a table and the user confirms. The
			// database name comes from the tree's selected node, and the table from the list item.
			string msgString="";

			if (listView1.SelectedItems.Count > 0) 
				if (listView1.SelectedItems[0].ImageKey == "table") 
				{
					if (MessageBox.Show("テーブル" + listView1.SelectedItems[0].Text + "の内容を完全に消去します。" , 
						"確認",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
					{
						try
						{
							// On success it returns right after the status update. On failure the
							// log gets the exception message, but the status bar shows only the
							// generic text.
							DbUtils.TruncateTable(treeView1.SelectedNode.Text, listView1.SelectedItems[0].Text);
							msgString = "テーブル" + listView1.SelectedItems[0].Text + "の内容を完全に消去しました。";
							Logging.AddLog(msgString,MyLogType.Info);
							SetStatusBarLabel(msgString, "OK");
							return;
						}
						catch(Exception ex)
						{
							msgString = "テーブルの消去に失敗しました。";
							Logging.AddLog(msgString + ex.Message , MyLogType.Error);
							SetStatusBarLabel(msgString, "Warning");
						}
					}
				}
		}

		private void mnuObjectTableOpen_Click(object sender, System.EventArgs e)
		{
			// Guards against an empty selection and non-table items, then reuses the popup's Open
			// handler.
			if (listView1.SelectedItems.Count < 1) return;
			if (listView1.SelectedItems[0].ImageKey != "table") return;
			mnuPopup2Open_Click(sender, e);
		}

		private void mnuDbSystemParams_Click(object sender, System.EventArgs e)
		{
			SystemParamsForm dlg = new SystemParamsForm();
			dlg.ShowDialog();
		}

		private void mnuPopup1SystemParams_Click(object sender, System.EventArgs e)
		{
				mnuDbSystemParams_Click(sender, e);
		}

		private void mnuToolUtility_Click(object sender, System.EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}

			UtilityDlg dlg = new UtilityDlg();
			dlg.ShowDialog();
		}

		private void mnuHelp_MySQL_Manual_Click(object sender, System.EventArgs e)
		{
			// Builds the help path by plain concatenation with a backslash under the local server
			// directory, then shows it through Windows Forms Help.
			string strFilePath = this.localServer.Path + "\\Docs\\manual.chm";
			System.Windows.Forms.Help.ShowHelp(this, strFilePath);
		}

		private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			// Runs for deselection as well as selection, since e.IsSelected is not checked, so
			// whichever item changed last sets the name. Tables and views update tableName
			// silently. Stored procedures and triggers also store their name in tableName and show
			// "db/name" in the status bar. Later modify, alter, run and trigger actions read that
			// field.
			switch(e.Item.ImageKey)
			{
				case "db" :
					dbName = e.Item.Text;
					break;
				case "table" :
				case "view" :
					tableName = e.Item.Text;
					break;
				case "stproc":
                    this.tableName = e.Item.Text;
					SetStatusBarLabel(dbName + "/" + this.tableName, "OK");
					break;
                case "trigger":
					this.tableName = e.Item.Text;
					SetStatusBarLabel(dbName + "/" + this.tableName, "OK");
					break;
			}
		}

		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// An empty SqlCommand means the grid pages show the plain table rather than a search
			// result (see the find flag in the paging handlers).
			SqlCommand = "";
			// 名前を変えられない項目ではラベルの編集を切る (Mono は BeforeLabelEdit で取り消すと次のクリックで落ちる)
			listView1.LabelEdit = listView1.SelectedItems.Count > 0 && Array.IndexOf(new string[] { "db", "dbs", "dbsys", "user" }, listView1.SelectedItems[0].ImageKey) < 0;

			if (listView1.SelectedItems.Count > 0)
			{
				// A new selection starts paging again from the first row.
				SelectOffset = 0;

				if (listView1.SelectedItems[0].ImageKey == "table"
					|| listView1.SelectedItems[0].ImageKey == "view")
				{
					tableName = listView1.SelectedItems[0].Text;
					this.SetStatusBarLabel(dbName + "/" + tableName, "OK");
				}
			}
		}

		private void mnuObjectViewNew_Click(object sender, System.EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}

			NewViewDlg dlg = new NewViewDlg();
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// The view is created first and recorded in currentObjects only if Execute did
					// not throw.
					DbUtils.Execute(this.dbName, dlg.SqlCommand);
					MyObject theObject = new MyObject();
					theObject.Name = dlg.ViewName;
					theObject.Owner = this.dbName;
					theObject.Type = MyObjectType.View;
					currentObjects.Add(theObject);

					this.mnuViewRefresh_Click(sender,e);	// リストビューを最新にする
					this.SetStatusBarLabel("新しいビューを作成しました。", "OK");
				}
				catch(Exception ex)
				{
					string msgString = "エラーを検出したため、ビューの作成に失敗しました。";
					Logging.AddLog(msgString + ex.Message , MyLogType.Error);
					MessageBox.Show(msgString, "エラー");
				}
			}
		}

		private void mnuObjectViewModify_Click(object sender, System.EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}

			// tableName here holds the selected view's name, set by the list selection handlers.
			ModifyViewDlg dlg = new ModifyViewDlg(this.dbName, this.tableName);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					DbUtils.Execute(this.dbName, dlg.SqlCommand);
					this.SetStatusBarLabel("ビューの変更が終了しました。" + this.dbName + "/" + this.tableName, "OK");
				}
				catch(Exception ex)
				{
					Logging.AddLog("ビューの変更に失敗しました。" + ex.Message + "(" + dlg.SqlCommand + ")" , MyLogType.Error);
					MessageBox.Show("ビューの変更に失敗しました。", "エラー");
				}
			}
		}

		private void mnuObjectViewCopy_Click(object sender, EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}

			ViewCopyDlg dlg = new ViewCopyDlg(this.dbName);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					DbUtils.Execute(this.dbName, dlg.SqlCommand);
					this.SetStatusBarLabel("ビューのコピーが終了しました。" + this.dbName + "/" + dlg.ViewName, "OK");
				}
				catch(Exception ex)
				{
					Logging.AddLog("ビューのコピーに失敗しました。" + ex.Message + "(" + dlg.SqlCommand + ")" , MyLogType.Error);
					MessageBox.Show("ビューのコピーに失敗しました。", "エラー");
				}
				// Refreshes the list after the attempt whether the copy succeeded or failed.
				mnuViewRefresh_Click(sender, e);
			}
		}

		// インデックス新規作成
		private void mnuObjectIndexNew_Click(object sender, System.EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}

			string msgString="";
			string SqlCommand="";

            // The table list is queried before the selection check, so it runs even when the
            // dialog is never shown.
            string[] tables = CommonObject.QueryTables(dbName);
            NewIndexDlg dlg = new NewIndexDlg(tables);

			// && binds tighter than ||, so this reads: (a table is selected in the list) or (a
			// table node is selected in the tree).
			if (listView1.SelectedItems.Count > 0 && listView1.SelectedItems[0].ImageKey=="table"
				|| treeView1.SelectedNode != null && treeView1.SelectedNode.ImageKey == "table")
			{
				dlg.DbName = this.dbName;
				dlg.TableName = this.tableName;
					
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					SqlCommand = dlg.SqlCommand;
					try
					{
						DbUtils.Execute(this.dbName, SqlCommand);
						MyObject theObject = new MyObject();
						theObject.Name = dlg.IndexName;
						// Index owners are recorded as "db/table", unlike views and triggers,
						// which use the database name alone.
						theObject.Owner = this.dbName + "/" + tableName;
						theObject.Type = MyObjectType.Index;
						currentObjects.Add(theObject);

						msgString = "新しいインデックスを作成しました。"
							+ this.dbName + "/" + dlg.TableName + "/" + dlg.IndexName;
						
						// Redraws the selected tree node's objects so the new index appears under
						// it.
						this.ShowSelectedNodeObject(treeView1.SelectedNode);
						Logging.AddLog(msgString,MyLogType.Info);
						SetStatusBarLabel(msgString, "OK");
					}
					catch(Exception ex)
					{
						msgString = "致命的エラーを検出したため、新しいインデックスを作成に失敗しました。";
						MessageBox.Show(msgString, "エラー");
						msgString += " "  + ex.Message + " (" + SqlCommand + ")";
						Logging.AddLog(msgString , MyLogType.Error);
					}
				}
			}
		}

		// インデックス定義の変更
		private void mnuObjectIndexModify_Click(object sender, System.EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}

			if (treeView1.SelectedNode != null && treeView1.SelectedNode.ImageKey == "index")
			{
				IndexModifyDlg dlg= new IndexModifyDlg(this.dbName, this.tableName, treeView1.SelectedNode.Text);
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					try
					{
						// The current definition is read before the drop so it can be re-executed
						// if the new one fails. If that restore itself throws, its exception
						// replaces the original and reaches the outer catch.
						string oldIndex = DbUtils.GetShowCreateIndex(this.dbName, this.tableName, treeView1.SelectedNode.Text);
						DbUtils.DropIndex(this.dbName, this.tableName, treeView1.SelectedNode.Text);
						try { DbUtils.Execute(this.dbName, dlg.SqlCommand); }
						catch { DbUtils.Execute(this.dbName, oldIndex); throw; }	// 新しい定義が失敗したら元の定義に戻す
						this.SetStatusBarLabel("インデックスの定義を変更しました。(" + this.dbName + "/" 
							+ this.tableName + "/" + treeView1.SelectedNode.Text + ")" , "OK");
					}
					catch(Exception ex)
					{
						MessageBox.Show("インデックスの定義の変更に失敗しました。", "エラー");
						Logging.AddLog("インデックスの定義の変更に失敗 " + ex.Message , MyLogType.Error);
					}
				}
			}
		}

		// インデックスのコピー
		private void mnuObjectIndexCopy_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("工事中");
		}

		private void mnuObjectIndexDelete_Click(object sender, System.EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}

			// Only index or primary-key nodes pass. The entry is removed from currentObjects by
			// the node's Name, and the parent (table) node is then redrawn.
			if (treeView1.SelectedNode != null && (treeView1.SelectedNode.ImageKey == "index" || treeView1.SelectedNode.ImageKey == "pkey"))
			{
                currentObjects.Delete(MyObjectType.Index, treeView1.SelectedNode.Name);
				if (treeView1.SelectedNode.ImageKey == "table")
				{
					this.ShowSelectedNodeObject(this.treeView1.SelectedNode);
				}
				else if (treeView1.SelectedNode.ImageKey == "index" || treeView1.SelectedNode.ImageKey == "pkey")
				{
					this.ShowSelectedNodeObject(this.treeView1.SelectedNode.Parent);
				}
			}
			else
			{
				this.SetStatusBarLabel("ツリービューで削除するインデックスを選択してください。", "Warning");
			}
		}

		private void mnuObjectStProcNew_Click(object sender, System.EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}
			NewStProcDlg dlg = new NewStProcDlg();
			// Prefills the dialog with the text kept from a failed earlier attempt, or an empty
			// string after a success.
			dlg.SqlCommand = CreateString;
			
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					CreateString = dlg.SqlCommand;
					DbUtils.Execute(this.dbName, dlg.SqlCommand);
					CreateString = "";		// 作成できたら次の新規作成には残さない (失敗したときだけやり直しに使う)
					MyObject theObject = new MyObject();
					theObject.Name = dlg.ProcName;
					// Stored procedures are recorded with an empty owner.
					theObject.Owner = "";
					theObject.Type = MyObjectType.StoredProc;
					currentObjects.Add(theObject);
					this.mnuViewRefresh_Click(sender,e);	// リストビューを最新にする

					string msgString = "ストアドプロシージャを作成しました。名前" + dlg.ProcName;
					Logging.AddLog(msgString,MyLogType.Info);
					SetStatusBarLabel(msgString, "OK");
				}
				catch(Exception ex)
				{
					string msgString = "ストアドプロシージャ作成に失敗しました。" + ex.Message + "(" + dlg.SqlCommand + ")";
					Logging.AddLog(msgString , MyLogType.Error);
					MessageBox.Show(msgString, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void mnuObjectStProcModify_Click(object sender, System.EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}

			if (listView1.SelectedItems.Count > 0 && listView1.SelectedItems[0].ImageKey == "stproc")
			{
				// The editor is non-modal. Its close and update callbacks below do the actual
				// save, so this handler only loads the routine and shows it.
				this.editor = new SQLEditorForm();
				this.editor.NotifyCloseEditor			+= new CloseEditor(this.SqlEditorClose);
                this.editor.NotifyUpdateEditor			+= new UpdateEditor(this.SqlEditorUpdate);
				this.editor.DbName = this.dbName;
                this.tableName = listView1.SelectedItems[0].Text;
				this.editorDbName = this.dbName;	// 閉じるときに読み込んだルーチンを置き換える
				this.editorProcName = this.tableName;
				this.editor.LoadStoredProc(listView1.SelectedItems[0].Text);
                this.editor.Show();
			}
		}

        /// <summary>
        /// Hold the database and routine loaded into the editor, fixed when it opens. Saves made
        /// later through its callbacks then target that routine even if dbName or tableName change
        /// meanwhile.
        /// </summary>
        private string editorDbName, editorProcName;

        /// <summary>
        /// Called when the editor closes. The editor lines are joined with "\n" and executed as one
        /// statement after dropping the old routine, with the same restore-on-failure pattern as
        /// the index change. The editor reference is cleared whether or not the user chose to save.
        /// </summary>
        private void SqlEditorClose(string[] lines)
        {
			if (MessageBox.Show("SQLエディタの結果をDBに保存しますか?",
				"確認",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
			{
			    try
			    {
					string oldProc = DbUtils.GetShowCreateProc(this.editorDbName, this.editorProcName);
				    DbUtils.DropRoutine(this.editorDbName, this.editorProcName);
				    try { DbUtils.Execute(this.editorDbName, string.Join("\n", lines)); }
				    catch { DbUtils.Execute(this.editorDbName, oldProc); throw; }	// 新しい定義が失敗したら元の定義に戻す
				    this.SetStatusBarLabel("ストアドプロシージャの変更に成功しました。", "OK");
			    }
			    catch(Exception ex)
			    {
				    string msgString = "ストアドプロシージャの変更に失敗しました。" + ex.Message;
				    Logging.AddLog(msgString , MyLogType.Error);
				    MessageBox.Show(msgString, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			    }                
			}
            this.editor = null;
        }

        /// <summary>
        /// Same save sequence as SqlEditorClose, but the editor stays open and its reference is
        /// kept, so the user can save several times.
        /// </summary>
        private void SqlEditorUpdate(string[] lines)
        {
            if (MessageBox.Show("ここで、SQLエディタの結果を実行しますか?",
				"確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
			    try
			    {
					string oldProc = DbUtils.GetShowCreateProc(this.editorDbName, this.editorProcName);
				    DbUtils.DropRoutine(this.editorDbName, this.editorProcName);
				    try { DbUtils.Execute(this.editorDbName, string.Join("\n", lines)); }
				    catch { DbUtils.Execute(this.editorDbName, oldProc); throw; }	// 新しい定義が失敗したら元の定義に戻す
				    this.SetStatusBarLabel("ストアドプロシージャの変更に成功しました。", "OK");
			    }
			    catch(Exception ex)
			    {
				    string msgString = "ストアドプロシージャの変更に失敗しました。" + ex.Message;
				    Logging.AddLog(msgString , MyLogType.Error);
				    MessageBox.Show(msgString, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			    }                
			}
        }

		// ストアドプロシージャのコピー
		private void mnuObjectStProcCopy_Click(object sender, System.EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}

			StProcCopyDlg dlg = new StProcCopyDlg(this.dbName);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// Copies across databases: the source is in the current dbName, and the
					// destination database and name come from the dialog. The list is refreshed
					// only on success.
					DbUtils.CopyRoutine(this.dbName, dlg.SrcProcName, dlg.DestDBName, dlg.DestProcName);
					this.SetStatusBarLabel("プロシージャのコピーに成功しました。" + dlg.DestDBName + "." + dlg.DestProcName, "OK");
					mnuViewRefresh_Click(sender, e);
				}
				catch(Exception ex)
				{
					MessageBox.Show("プロシージャのコピーに失敗しました。", "エラー");
					Logging.AddLog("プロシージャのコピーに失敗。" + ex.Message , MyLogType.Error);
				}
			}
		}

		// ストアドプロシージャの実行
		private void mnuObjectStProcRun_Click(object sender, System.EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}

			StProcExecDlg dlg = new StProcExecDlg(this.dbName);
			// Preselects the procedure whose name the list selection stored in tableName.
			dlg.ProcName = this.tableName;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// Functions are run with QueryScalar so their return value can be shown in a
					// message box. Procedures are just executed.
					if (DbUtils.IsFunction(this.dbName, dlg.ProcName))
					{
						object ret = DbUtils.QueryScalar(this.dbName, dlg.SqlCommand);
                        SetStatusBarLabel("ストアド関数の実行が終了しました。", "OK");
						MessageBox.Show(dlg.SqlCommand + " --> " + ret.ToString(), "関数の値");
					}
					else
					{
						DbUtils.Execute(this.dbName, dlg.SqlCommand);
                        SetStatusBarLabel("ストアドプロシージャの実行が終了しました。", "OK");
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show("エラーが発生したため、ストアドプロシージャの実行に失敗しました。", "エラー");
					Logging.AddLog("ストアドプロシージャの実行に失敗しました。" + ex.Message , MyLogType.Error);
				}
			}
		}

		// トリガ新規作成
		private void mnuObjectTriggerNew_Click(object sender, System.EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}

			NewTriggerDlg dlg = new NewTriggerDlg();
			dlg.DbName = this.dbName;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					DbUtils.Execute(this.dbName, dlg.SqlCommand);
					MyObject theObject = new MyObject();
					theObject.Name = dlg.TriggerName;
					theObject.Owner = this.dbName;
					theObject.Type = MyObjectType.Trigger;
					currentObjects.Add(theObject);
					this.mnuViewRefresh_Click(sender,e);	// リストビューを最新にする

					string msgString = "新しいトリガを作成しました。名前" + dlg.TriggerName;
					Logging.AddLog(msgString,MyLogType.Info);
					SetStatusBarLabel(msgString, "OK");
				}
				catch(Exception ex)
				{
					string msgString = "トリガ作成に失敗しました。" + ex.Message + "(" + dlg.SqlCommand + ")";
					Logging.AddLog(msgString , MyLogType.Error);
					MessageBox.Show(msgString, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		// トリガ定義変更
		private void mnuObjectTriggerModify_Click(object sender, EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}

			// tableName holds the selected trigger's name here (set when a "trigger" list item was
			// selected), so it is passed as the trigger to read, drop and restore.
			TriggerModifyDlg dlg = new TriggerModifyDlg(this.dbName, this.tableName);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// Old definition first, then drop, then the new definition, restoring the old
					// one if the new one fails. The record for the changed trigger is added only
					// after the new definition succeeds.
					string oldTrigger = DbUtils.GetShowCreateTrigger(this.dbName, this.tableName);
					DbUtils.DropTrigger(this.dbName, this.tableName);
					try { DbUtils.Execute(this.dbName, dlg.SqlCommand); }
					catch { DbUtils.Execute(this.dbName, oldTrigger); throw; }	// 新しい定義が失敗したら元の定義に戻す
					MyObject theObject = new MyObject();
					theObject.Name = dlg.TriggerName;
					theObject.Owner = this.dbName;
					theObject.Type = MyObjectType.Trigger;
					currentObjects.Add(theObject);

					this.mnuViewRefresh_Click(sender,e);
					SetStatusBarLabel("トリガの変更に成功しました。" + this.dbName + "." + dlg.TriggerName, "OK");
				}
				catch(Exception ex)
				{
					MessageBox.Show("トリガの変更に失敗しました。", "エラー");
					Logging.AddLog("トリガの変更に失敗。" + ex.Message , MyLogType.Error);
				}
			}
		}

		// トリガのコピー
		private void mnuObjectTriggerCopy_Click(object sender, EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}

			TriggerCopyDlg dlg = new TriggerCopyDlg(this.dbName);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// On failure the message warns that a trigger doing the same thing cannot be
					// copied into the same database.
					DbUtils.CopyTrigger(this.dbName, dlg.SrcTriggerName, dlg.DestDBName, dlg.DestTriggerName);
					SetStatusBarLabel("トリガのコピーに成功しました。" + dlg.DestDBName + "." + dlg.DestTriggerName, "OK");
					mnuViewRefresh_Click(sender, e);
				}
				catch(Exception ex)
				{
					MessageBox.Show("トリガのコピーに失敗しました。(注意)同じデータベースに同じ動作をするトリガをコピーすることはできません。", "エラー");
					Logging.AddLog("トリガのコピーに失敗。" + ex.Message , MyLogType.Error);
				}
			}
		}

		private void mnuObjectSqlNew_Click(object sender, System.EventArgs e)
		{
			// Opens a fixed NewFile.sql in the user directory with the configured text editor.
			// UseShellExecute is left as the log viewers below restore it.
			process1.StartInfo.FileName = this.permObject.TextEditor;
			process1.StartInfo.Arguments = "\"" + Path.Combine(this.permObject.UserDirectory, "NewFile.sql") + "\"";	// 空白を含むパスのため引用符で囲む
			process1.Start();
		}

		private void mnuObjectSqlOpen_Click(object sender, System.EventArgs e)
		{
			// The filter offers .sql files first, with an all-files fallback, starting in the user
			// directory.
			openFileDialog1.FileName = "*.sql";
			openFileDialog1.Filter = "SQL(*.sql)|*.sql|All(*.*)|*.*";
			openFileDialog1.InitialDirectory = this.permObject.UserDirectory;

			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				process1.StartInfo.FileName = this.permObject.TextEditor;
				process1.StartInfo.Arguments = "\"" + openFileDialog1.FileName + "\"";	// 空白を含むパスのため引用符で囲む
				process1.Start();
			}
		}

		private void mnuObjectSqlRun_Click(object sender, System.EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}
			UtilityDlg dlg = new UtilityDlg();
			dlg.SelectedTabIndex = 3;

			if (listView1.SelectedItems.Count > 0)
			{
				if (listView1.SelectedItems[0].ImageKey == "sql")
				{
					// The script path comes from the item's Name, not its displayed Text. Without
					// a selected "sql" item the dialog opens on tab 3 with no file set.
					dlg.SqlFile = listView1.SelectedItems[0].Name;
				}
			}
			dlg.ShowDialog();
		}

		private void mnuObjectStProcAlter_Click(object sender, EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}

			// The routine name is again taken from tableName, as set by the list selection.
			AlterRoutineDlg dlg = new AlterRoutineDlg(this.dbName, this.tableName);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					DbUtils.Execute(this.dbName, dlg.SqlCommand);
					SetStatusBarLabel("ストアドプロシージャの特性を変更しました。", "OK");
				}
				catch(Exception ex)
				{
					MessageBox.Show("エラーが発生したため、ストアドプロシージャの特性を変更できませんでした。", "エラー");
					Logging.AddLog("ストアドプロシージャの特性を変更できませんでした。" + ex.Message 
						+ "(" + dlg.SqlCommand + ")", MyLogType.Error);
				}
			}
		}

		private void mnuViewSqlHistory_Click(object sender, EventArgs e)
		{
			if (freeVersion)
			{
				this.SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}
			SqlHistoryDlg dlg = new SqlHistoryDlg();
			dlg.ShowDialog();
		}

		private void tbnFirstPage_Click(object sender, System.EventArgs e)
		{
			// A Paging of zero or less means paging is off, so every page button does nothing.
			if (Paging <= 0) return;

			SelectOffset = 0;
			// A non-empty SqlCommand means a search result is shown, so the search worker is used
			// instead of the table worker.
			bool find = SqlCommand.Length > 0;
			this.ShowPage(find);
		}

		private void tbnPreviousPage_Click(object sender, System.EventArgs e)
		{
			if (Paging <= 0) return;

			// Clamped at zero: with Paging 100 and SelectOffset 50, the offset becomes -50 and
			// then 0.
			SelectOffset -= Paging;
			if (SelectOffset < 0)
			{
				SelectOffset = 0;
			}
			bool find = SqlCommand.Length > 0;
			this.ShowPage(find);
		}

		private void tbnNextPage_Click(object sender, System.EventArgs e)
		{
			if (Paging <= 0) return;

			// The row count comes from the table on every click, even in search mode, where it is
			// then not used.
			int totalRows = DbUtils.GetTableRowCount(this.dbName, this.tableName);

			SelectOffset += Paging;
			if (SqlCommand.Length <= 0)
			{
				// For plain table paging, a step past the end is undone. With Paging 100 and 250
				// rows, offset 200 goes to 300, which is at least 250, so it returns to 200.
				// Search paging has no such limit.
				if (SelectOffset >= totalRows)
				{
					SelectOffset -= Paging;
				}
			}

			bool find = SqlCommand.Length > 0;
			this.ShowPage(find);
		}

		private void tbnLastPage_Click(object sender, System.EventArgs e)
		{
			if (Paging <= 0) return;

			int totalRows = DbUtils.GetTableRowCount(this.dbName, this.tableName);
			// The last page is the final Paging rows, not a page-aligned offset. With 250 rows and
			// Paging 100 the offset is 150. With fewer rows than Paging it clamps to 0.
			SelectOffset = totalRows - Paging;
			if (SelectOffset < 0)
			{
				SelectOffset = 0;
			}
			bool find = SqlCommand.Length > 0;
			this.ShowPage(find);
		}

		private void ShowPage(bool find)
		{
			// Switches the main pane to the first grid, disables it and shows the wait cursor,
			// progress bar and timer while the worker fetches.
			this.listView1.Visible = false;
			this.dataGridView1.Visible = true;
			this.dataGridView2.Visible = false;

			SetStatusBarLabel("データを取得中です。データが多い場合、時間がかかることがあります。", "Clock");
			this.UseWaitCursor = true;
			this.dataGridView1.Enabled = false;

            this.statusProgressBar1.Visible = true;
            this.timer1.Enabled = true;
            this.timer1.Start();

			if (find)
			{
				// BackgroundWorker.RunWorkerAsync throws if the worker is still busy. The task
				// flags block a second start, and the reload flags record that another fetch was
				// asked for while one was running.
				if (!backgroundTask2)
				{
					backgroundTask2 = true;
					this.backgroundWorker2.RunWorkerAsync();
				}
				else
				{
					backgroundReload2 = true;	// 検索の取得中なら、終わってから取得し直す
				}
			}
			else if (!backgroundTask1)
			{
				backgroundTask1 = true;
				this.backgroundWorker1.RunWorkerAsync();
			}
			else
			{
				backgroundReload1 = true;	// 取得中なら、終わってから取得し直す
			}
		}

		private void dataGridView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Keys.Next and Keys.Prior are PageDown and PageUp, mapped to the same handlers as the
			// toolbar buttons.
			if (e.KeyCode == Keys.Next)
			{
				tbnNextPage_Click(sender,EventArgs.Empty);
				return;
			}
			if (e.KeyCode == Keys.Prior)
			{
				tbnPreviousPage_Click(sender,EventArgs.Empty);
				return;
			}
		}

		private void mnuViewAppLog_Click(object sender, System.EventArgs e)
		{
			// Shown non-modally, so the log window can stay open beside the main form.
			LogForm dlg = new LogForm();
			dlg.Show();
		}

		private void mnuMySQLErrorLog_Click(object sender, System.EventArgs e)
		{
			// The error log is expected at "<computer name>.err" in the server data directory. No
			// existence check is made before starting the editor.
			string filePath = Path.Combine(this.localServer.Data_Directory, System.Windows.Forms.SystemInformation.ComputerName + ".err");	// 引用符で囲んだ \ は Mono ではファイル名に残るため
			process1.StartInfo.UseShellExecute = false;	// なぜか false にしないと動かない場合がある
			process1.StartInfo.FileName = this.permObject.TextEditor;
			process1.StartInfo.Arguments = "\"" + filePath + "\"";	// 空白を含むパスのため引用符で囲む
			process1.Start();
			// process1 is shared with the SQL file handlers, which do not set UseShellExecute
			// themselves, so it is put back to true here.
			process1.StartInfo.UseShellExecute = true;	// true にもどす
		}

		private void mnuViewMySQLErrorLOG_Click(object sender, System.EventArgs e)
		{
			// MySQLのログファイル
			string slowLogFile = "";
            // Scans the data directory. If several files match, the last one in GetFiles order
            // wins. IndexOf > 0 matches "-slow.log" anywhere after the first character of the full
            // path.
            string[] files = Directory.GetFiles(this.localServer.Data_Directory);

			foreach(string myFile in files)
			{
				if (myFile.IndexOf("-slow.log") > 0)
				{
					slowLogFile = myFile;
				}
			}

			// An empty path means no match, so a warning explains how the log is enabled and no
			// editor is started.
			if (slowLogFile == "")
			{
				MessageBox.Show("MySQL Slowログファイルが見つかりません。\nMySQL Slowログは --log-slow-queriesオプションでMySQLサーバを起動したとき作成されます。",
					"注意", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			process1.StartInfo.UseShellExecute = false;	// なぜか false にしないと動かない場合がある
			process1.StartInfo.FileName = this.permObject.TextEditor;
			process1.StartInfo.Arguments = "\"" + slowLogFile + "\"";	// 空白を含むパスのため引用符で囲む
			process1.Start();
			process1.StartInfo.UseShellExecute = true;	// true にもどす

		}

		private void mnuViewMySQLLog_Click(object sender, System.EventArgs e)
		{
			string generalLogFile = "";
            string[] files = Directory.GetFiles(this.localServer.Data_Directory);

			foreach(string myFile in files)
			{
				// The general log is found as a file whose path contains "<computer name>.log". As
				// with the slow log, the last match wins.
				if (myFile.IndexOf(System.Windows.Forms.SystemInformation.ComputerName + ".log") > 0)
				{
					generalLogFile = myFile;
				}
			}

			if (generalLogFile == "")
			{
				MessageBox.Show("MySQL Generalログファイルが見つかりません。\nGeneralログは --logオプションでMySQLサーバを起動したとき作成されます。",
					"注意", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			process1.StartInfo.UseShellExecute = false;	// なぜか false にしないと動かない場合がある
			process1.StartInfo.FileName = this.permObject.TextEditor;
			process1.StartInfo.Arguments = "\"" + generalLogFile + "\"";	// 空白を含むパスのため引用符で囲む
			process1.Start();
			process1.StartInfo.UseShellExecute = true;	// true にもどす
		}

		private void mnuPopup1Backup_Click(object sender, System.EventArgs e)
		{
			 // The popup entry delegates to the main-menu backup handler, which holds the
			 // free-version check.
			 this.mnuDbBackup_Click(sender,e);
		}

	}
}
