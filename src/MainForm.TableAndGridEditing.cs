/*
 * Handles the main form's commands for creating, altering and copying tables, for running a user
 * SELECT into dataGridView1 in the background, and for editing grid rows. Grid edits are queued
 * rather than written at once: the cell and row events record IsDirty, RowEdited, EditedCells,
 * DirtyCellIndex, FormerRow, RowLeft and NewRowIndex. dataGridView1_CellStateChanged turns that
 * state into a DatabaseOperation and adds it to dataWriter, which is also published as
 * CommonObject.dataWriter. The queue reaches the database only through Flush, called from
 * mnuEditUpdateDB_Click or the DataSourceChanged prompt. Edit mode is mirrored across
 * mnuEditDataEnable, tbnEditEnable and mnuPopup3EditEnable, and leaving edit mode or rebinding the
 * grid drops the queue.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace MyWinGUI
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Passes 0 and dataGridView1 to ImportExportDlg; like several commands here it stops with
		/// a status warning when freeVersion is set.
		/// </summary>
		private void mnuToolImport_Click(object sender, System.EventArgs e)
		{
			if(freeVersion)
			{
				SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}
			SetStatusBarLabel("", "");
			ImportExportDlg dlg = new ImportExportDlg(0, dataGridView1);
			dlg.ShowDialog();
		}

		private void mnuUserAdmin_Click(object sender, System.EventArgs e)
		{
			SetStatusBarLabel("", "");
			UserAdminDlg dlg = new UserAdminDlg();
			dlg.ShowDialog();
		}

		private void mnuToolSQL_Click(object sender, System.EventArgs e)
		{
			if(freeVersion)
			{
				SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}
			SetStatusBarLabel("", "");
			string server = CommonObject.CurrentServer;
			string user   = CommonObject.CurrentUser;
			string pass   = CommonObject.CurrentPassword;

			// Starts the external mysql.exe client with the current connection from CommonObject;
			// for example server db1, user u and password p give "-h db1 -u u --password=p", and a
			// non-empty permObject.mysqlCommand is appended after a space.
			process1.StartInfo.FileName = "mysql.exe";
			process1.StartInfo.Arguments = "-h " + server
				+ " -u " + user + " --password=" + pass;

			if(permObject.mysqlCommand.Length > 0)
			{
				process1.StartInfo.Arguments += " " + permObject.mysqlCommand;
			}
			process1.Start();
		}

		private void mnuObjectTableNew_Click(object sender, System.EventArgs e)
		{
			SetStatusBarLabel("", "");
			string logString = "";
			NewTableDlg dlg = new NewTableDlg();
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					if(dbName != "")
					{
						// DbUtils.Execute returning 0 counts as success; only then is the new
						// table added to currentObjects and listView1, keyed as "<selected node
						// text>/ <table name>".
						if(DbUtils.Execute(dbName, dlg.SqlCommand) == 0) 
						{
							currentObjects.Append(MyObjectType.Table, dlg.TableName);
							listView1.Items.Add(treeView1.SelectedNode.Text + "/ " + dlg.TableName, dlg.TableName, "table");
							// The tree gets a child node only when the selected node is a database
							// node; otherwise the list view alone shows the new table.
							if(treeView1.SelectedNode.ImageKey == "db")
							{
								treeView1.SelectedNode.Nodes.Add(treeView1.SelectedNode.Text + "/ " + dlg.TableName, dlg.TableName, "table", "table");
							}
							logString = treeView1.SelectedNode.Text + "/ " + dlg.TableName + "テーブルを作成しました。";
							SetStatusBarLabel(logString, "OK");
							Logging.AddLog(logString, MyLogType.Info);
						}
						else
						{
							logString = "テーブルを作成できません。SQL文に問題がある可能性があります。";
							SetStatusBarLabel(logString, "Warning");
							// A nonzero result is logged as Error together with the SQL, while an
							// exception below is logged as FatalError.
							Logging.AddLog(logString + " (" + dlg.SqlCommand + ")", MyLogType.Error);
						}
					}
					else
					{
						SetStatusBarLabel("データベースが選択されていません。", "Warning");
					}
				}
				catch(Exception ex)
				{
					logString = "致命的エラーが発生したため、テーブルの作成に失敗しました。SQLコマンドが間違っている可能性があります。";
					SetStatusBarLabel(logString, "Stop");
					Logging.AddLog(logString + " " + ex.Message + " (" + dlg.SqlCommand + ")", MyLogType.FatalError);
				}
			}
		}

		private void mnuObjectTableModify_Click(object sender, System.EventArgs e)
		{
			if(freeVersion)
			{
				SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}
			SetStatusBarLabel("", "");
			TableModifyDlg dlg = new TableModifyDlg();
			// The dialog is only shown when the first selected list item is a table and dbName is
			// non-empty, so it always opens with both names filled in.
			if(listView1.SelectedItems.Count > 0 && listView1.SelectedItems[0].ImageKey == "table")
			{
				dlg.DbName = dbName;
				if(dlg.DbName == "")
				{
					SetStatusBarLabel("正しいデータベースが選択されていません。", "Warning");
					return;
				}
				dlg.TableName = listView1.SelectedItems[0].Text;
			}
			else
			{
				SetStatusBarLabel("テーブルが選択されていません。", "Warning");
				return;
			}
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					if(dbName != "")
					{
						SqlExec exec = new SqlExec();
						// Unlike table creation, the return value is not checked, so success is
						// reported whenever Execute does not throw.
						exec.Execute(dbName, dlg.SqlCommand);
						SetStatusBarLabel("テーブルを変更しました。", "OK");
						Logging.AddLog("テーブルを変更しました。" + dlg.SqlCommand, MyLogType.Info);
					}
					else
					{
						SetStatusBarLabel("データベースが選択されていません。", "Warning");
					}
				}
				catch (Exception ex)
				{
					string label = "致命的エラーが発生したため、テーブルの変更に失敗しました。SQLコマンドが間違っているか、使い方に問題がある可能性があります。";
					SetStatusBarLabel(label, "Stop");
					Logging.AddLog(label + ex.Message + " (" + dlg.SqlCommand + ")", MyLogType.FatalError);
				}
			}
		}

		private string GetCurrentDbName()
		{
			// Looks only two levels up: the selected node itself, then its parent. SelectedNode
			// must be set, and a node that is not a database node must have a parent; anything
			// else yields "".
			if(treeView1.SelectedNode.ImageKey == "db")
				return treeView1.SelectedNode.Text;
			else if(treeView1.SelectedNode.Parent.ImageKey == "db")
				return treeView1.SelectedNode.Parent.Text;
			return "";
		}

		private void mnuPopup2Desc_Click(object sender, System.EventArgs e)
		{
			SetStatusBarLabel("", "");
			// Moves the tree selection to the child whose text matches the first selected list
			// item, so mnuViewDesc_Click describes that table; if no child matches, the selection
			// stays where it was.
			foreach(TreeNode n in treeView1.SelectedNode.Nodes)
			{
				if(n.Text == listView1.SelectedItems[0].Text)
				{
					treeView1.SelectedNode = n;
					break;
				}
			}
			dataGridView1.Visible = true;
			mnuViewDesc_Click(sender, e);
		}

		private void mnuPopup2Desc_DropDownOpened(object sender, System.EventArgs e)
		{
			// Delete works on any non-empty selection; the other items need exactly one selected
			// item.
			mnuPopup2Open.Enabled = listView1.SelectedItems.Count == 1;
			mnuPopup2Rename.Enabled = listView1.SelectedItems.Count == 1;
			mnuPopup2Delete.Enabled = listView1.SelectedItems.Count > 0;
			mnuPopup2Desc.Enabled = listView1.SelectedItems.Count == 1;
			mnuPopup2Property.Enabled = listView1.SelectedItems.Count == 1;
		}

		private void tbnProperty_Click(object sender, System.EventArgs e)
		{
			mnuViewProperty_Click(sender, e);
		}

		private void mnuEditDataEnable_Click(object sender, System.EventArgs e)
		{
			// tableName "*" is set by backgroundWorker2_RunWorkerCompleted after a free query, so
			// query results can never enter edit mode.
			if(tableName == "*")
			{
				SetStatusBarLabel("表示された内容はクエリー結果なので編集できません。", "Warning");
				tbnEditEnable.Checked = false;
				mnuEditDataEnable.Checked = false;
				return;
			}
			if(freeVersion)
			{
				SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}
			SetStatusBarLabel("", "");
			if(mnuEditDataEnable.Checked)
			{
				// Entering edit mode always starts a new, empty DataWriter and lets a keystroke or
				// F2 begin editing a cell.
				dataWriter = new DataWriter(dbName, tableName);
				CommonObject.dataWriter = dataWriter;
				dataGridView1.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
			}
			else 
			{
				if((dataWriter != null) && (dataWriter.Count > 0))
				{
					// Answering Yes ends editing and discards the queue; No tries to flush through
					// mnuEditUpdateDB_Click first.
					if(MessageBox.Show("データベースに反映されていないデータがあります。このまま編集を終了しますか?", "確認",
						MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
					{
						mnuEditUpdateDB_Click(sender, e);
						// A cancelled or failed flush leaves operations queued, so all three
						// toggles are checked again and edit mode continues.
						if(dataWriter.Count > 0)	// 反映をキャンセルしたか失敗したときは編集を続ける
						{
							mnuEditDataEnable.Checked = tbnEditEnable.Checked = mnuPopup3EditEnable.Checked = true;
							return;
						}
					}
					dataWriter.Clear();
					dataWriter = null;
				}
				// EndEdit commits the cell being edited before editing is locked, and the refresh
				// reloads the table so discarded edits disappear from the grid.
				dataGridView1.EndEdit();
				dataGridView1.EditMode = DataGridViewEditMode.EditProgrammatically;
				mnuViewRefresh_Click(sender, e);
			}
			// コンテキストメニューのReadonlyメニュー反映
			tbnEditEnable.Checked = mnuEditDataEnable.Checked;
			mnuPopup3EditEnable.Checked = mnuEditDataEnable.Checked;
			// フォーカス行行挿入禁止
			dataGridView1.AllowUserToAddRows = mnuEditDataEnable.Checked;
			dataGridView1.AllowUserToDeleteRows = mnuEditDataEnable.Checked;
		}

		private void tbnEditEnable_Click(object sender, System.EventArgs e)
		{
			// The toolbar toggle has no effect while the grid is hidden; it just unchecks itself.
			if(dataGridView1.Visible)
			{
				mnuEditDataEnable.Checked = tbnEditEnable.Checked;
				mnuEditDataEnable_Click(sender, e);
			}
			else 
			{
				tbnEditEnable.Checked = false;
			}
		}

		private void mnuEdit_DropDownOpened(object sender, System.EventArgs e)
		{
			mnuEditDataEnable.Enabled = dataGridView1.Visible;
			tbnEditEnable.Enabled = mnuEditDataEnable.Enabled;
			mnuEditCopy.Enabled = dataGridView1.Visible || dataGridView2.Visible;
			tbnFind.Enabled = mnuEditFind.Enabled;
			// Line delete also needs whole rows selected, not only cells.
			mnuEditLineDelete.Enabled = dataGridView1.SelectedRows.Count > 0 && tbnEditEnable.Checked;
			mnuEditPaste.Enabled = dataGridView1.Visible;
		}


		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Advances the progress bar one step per tick and wraps to 0 at Maximum, giving a
			// repeating indicator while backgroundWorker2 runs.
			if(statusProgressBar1.Value < statusProgressBar1.Maximum)
			{
				statusProgressBar1.Value += 1;
			}
			else
			{
				statusProgressBar1.Value = 0;
			}
		}

		private void mnuHelpMySQLInfo_Click(object sender, System.EventArgs e)
		{
			if(freeVersion)
			{
				SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}
			// The wait cursor covers the whole time the modal dialog is open.
			this.UseWaitCursor = true;
			MySQLInfoDlg dlg = new MySQLInfoDlg();
			dlg.ShowDialog();
			this.UseWaitCursor = false;
		}

		private void mnuEditLineDelete_Click(object sender, System.EventArgs e)
		{
			if(tbnEditEnable.Checked)
			{
				if(dataGridView1.SelectedRows.Count > 0)
				{
					mnuPopup3DeleteLine_Click(sender, e);
				}
			}
		}

		private void contextMenuStrip3_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Deleting lines and inserting files need edit mode; the edit toggle needs only a
			// visible grid.
			mnuPopup3DeleteLine.Enabled = mnuEditDataEnable.Checked && (dataGridView1.SelectedRows.Count > 0);
			mnuPopup3InsertFile.Enabled = mnuEditDataEnable.Checked;
			mnuPopup3EditEnable.Enabled = dataGridView1.Visible;
			mnuPopup3InsertNull.Enabled = tbnEditEnable.Checked && dataGridView1.Visible;
		}

		private void mnuPopup3DeleteLine_Click(object sender, System.EventArgs e)
		{
			foreach(DataGridViewRow row in dataGridView1.SelectedRows)
			{
				// The placeholder row for new entries is skipped because it has no database
				// counterpart.
				if(row.IsNewRow)	// 新しい行 (*) はまだデータベースにない
					continue;
				DatabaseOperation op = new DatabaseOperation(dbName, tableName);
				op.Command = OpCode.DELETE;
				// Every cell value of the row becomes a parameter flagged false, so the DELETE is
				// described by the full row.
				for(int i=0; i<dataGridView1.Columns.Count; i++)
					op.AddParam(row.Cells[i].Value, false);
				// The writer is created on demand here as in CellStateChanged, and must be
				// mirrored into CommonObject.dataWriter each time it is created.
				if(dataWriter == null)
				{
					dataWriter = new DataWriter(dbName, tableName);
					CommonObject.dataWriter = dataWriter;
				}
				dataWriter.Add(op);
				// The row disappears from the grid at once, but the database delete waits until
				// the queue is flushed.
				dataGridView1.Rows.Remove(row);
			}
		}

		private void mnuPopup3EditEnable_Click(object sender, System.EventArgs e)
		{
			mnuEditDataEnable.Checked = tbnEditEnable.Checked = mnuPopup3EditEnable.Checked;
			mnuEditDataEnable_Click(sender, e);
		}

		private void mnuPopup3Copy_Click(object sender, System.EventArgs e)
		{
			mnuEditCopy_Click(sender, e);
		}

		private void mnuPopup3Paste_Click(object sender, System.EventArgs e)
		{
			mnuEditPaste_Click(sender, e);
		}

		private void mnuEditCopy_Click(object sender, System.EventArgs e)
		{
			if(dataGridView1.Focused)
			{
				// Copies only the first selected cell; Convert.ToString turns a null value into
				// "", so empty and null cells leave the clipboard unchanged.
				if(dataGridView1.SelectedCells.Count > 0 && Convert.ToString(dataGridView1.SelectedCells[0].Value).Length > 0)
				Clipboard.SetText(dataGridView1.SelectedCells[0].Value.ToString());
			}
		}

		private void mnuEditPaste_Click(object sender, System.EventArgs e)
		{
			if(dataGridView1.Focused)
			{
				if(!mnuEditDataEnable.Checked)
				{
					MessageBox.Show("編集モードがオフになっているため貼り付けは無効です。「編集/データ編集を有効にする」メニューで編集モードにすることができます。", 
						"ヒント", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				// The whole clipboard text goes into the current cell as one value; empty
				// clipboard text is ignored.
				string s = Clipboard.GetText();
				if(s.Length > 0 && dataGridView1.CurrentCell != null) 
					dataGridView1.CurrentCell.Value = s;
			}
		}

		private void mnuObjectTableCopy_Click(object sender, System.EventArgs e)
		{
			if(freeVersion)
			{
				SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
				return;
			}
			TableCopyDlg dlg = new TableCopyDlg();
			// Source and destination databases both default to the selected tree node, and the
			// source table to the selected list item; without a table selection the dialog opens
			// unfilled.
			if(listView1.SelectedItems.Count > 0 && listView1.SelectedItems[0].ImageKey == "table")
			{
				dlg.SourceDb = treeView1.SelectedNode.Text;
				dlg.DestDb = treeView1.SelectedNode.Text;
				dlg.SourceTable = listView1.SelectedItems[0].Text;
			}
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				string errMsg = DbUtils.CopyTable(dlg.SourceDb, 
					dlg.SourceTable, dlg.DestDb, dlg.DestTable, dlg.Overwrite, dlg.CreateIfNotExist);
				// DbUtils.CopyTable reports success with an empty string and failure with a
				// message that is shown as a warning.
				if(errMsg == "")
				{
					SetStatusBarLabel("テーブルのコピーが終了しました。", "OK");
					mnuViewRefresh_Click(sender, e);
				}
				else
				{
					SetStatusBarLabel(errMsg, "Warning");
				}
			}
		}

		private void dataGridView1_DataSourceChanged(object sender, EventArgs e)
		{
			if(dataWriter == null)
				return;
			// The user may flush the old queue first; if UpdateConfirmation is on and the confirm
			// dialog is not OK, nothing is written.
			if((dataWriter.Count > 0) && (MessageBox.Show(
				"データソースが変更されました。以前のデータソースで変更されたデータをデータベースに反映させますか?", "確認",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
			{
				try
				{
					if(permObject.UpdateConfirmation)
					{
						FlushConfirmForm dlg = new FlushConfirmForm();
						if(dlg.ShowDialog() == DialogResult.OK)
						{
							// When dlg.IsDirty is set, dlg.Commands is passed to Flush; otherwise
							// the queue is flushed unchanged.
							if(dlg.IsDirty)
							{
								dataWriter.Flush(dlg.Commands);
							}
							else
							{
								dataWriter.Flush();
							}
							SetStatusBarLabel("データベースへのデータ反映完了", "OK");
						}
					}
					else
					{
						dataWriter.Flush();
						SetStatusBarLabel("データベースへのデータ反映完了", "OK");
					}
				}
				catch(Exception ex)
				{
					Logging.AddLog("データベースへのデータ反映失敗　" + ex.Message , MyLogType.FatalError);
					MessageBox.Show("データ書き込み中に例外が発生しました。詳しくはログを参照してください。",
						"エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			//データソース変更したら、dataWriter を初期化するしかない
			dataWriter = null;
			// Whatever was answered, the queue is dropped, so rebinding by a query, a refresh or
			// navigation always ends edit mode.
			CommonObject.dataWriter = null;

			// 編集モードを元に戻す
			mnuEditDataEnable.Checked = false;
			tbnEditEnable.Checked = false;
			mnuPopup3EditEnable.Checked = false;
		}

		private void tbnDropTableNew_Click(object sender, System.EventArgs e)
		{
			mnuObjectTableNew_Click(sender, e);
		}

		private void tbnDropTableModify_Click(object sender, System.EventArgs e)
		{
			mnuObjectTableModify_Click(sender, e);
		}

		private void tbnDropTableCopy_Click(object sender, System.EventArgs e)
		{
			mnuObjectTableCopy_Click(sender, e);
		}

		private void tbnObjectTable_DropDownOpening(object sender, System.EventArgs e)
		{
			// Table commands need a database node in the tree; modify also needs a list selection.
			tbnDropTableCopy.Enabled = treeView1.SelectedNode.ImageKey == "db";
			tbnDropTableNew.Enabled  = tbnDropTableCopy.Enabled;
			tbnDropTableModify.Enabled = tbnDropTableCopy.Enabled && listView1.SelectedItems.Count > 0;
		}

		private void tbnObjectTable_Click(object sender, System.EventArgs e)
		{
			tbnObjectTable.ShowDropDown();
		}

		private void mnuPopup3Flush_Click(object sender, System.EventArgs e)
		{
			mnuEditUpdateDB_Click(sender, e);
		}

		private void dataGridView1_UserAddedRow(object sender, DataGridViewRowEventArgs e)
		{
			//行挿入した場合、行番号を記録する。
			NewRowIndex = e.Row.Index;
		}

		private void dataGridView1_RowLeave(object sender, DataGridViewCellEventArgs e)
		{
			//行操作脱出時、前の行の状態ダーティーどうか
			IsDirty = dataGridView1.IsCurrentRowDirty || RowEdited;
			RowEdited = false;
			//存行を記憶する。
			FormerRow = dataGridView1.CurrentRow;
			RowLeft = true;
		}

		private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			RowEdited = true;
			// Collects edited column indexes until CellStateChanged queues an operation; those
			// columns get parameters flagged true.
			EditedCells.Add(e.ColumnIndex);
		}

		private void dataGridView1_CellLeave(object sender, DataGridViewCellEventArgs e)
		{
			//セル操作脱出時、ダーティを設定する
			IsDirty = true;
			//存行を記憶する。
			DirtyCellIndex = e.ColumnIndex;
			FormerRow = dataGridView1.CurrentRow;
		}

		// データベース更新はUpdateが必要かどうかを判定するのは大変。全部 ON DUPLICATE KEY UPDATEでやったほうが簡単
		// 他の人も変更できると想定して、全部書き込んだほうは安全かな
		private void dataGridView1_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
		{
			//Readonly メニューの変更をチェックがかかります。
			if(!mnuEditDataEnable.Checked)
				return;
			//ロードしたとき、FormerRowが存しないので、初めてのセル操作状態チェックのとき、処理をスキップする
			if(FormerRow == null)
				return;
			//セル変更が選択状態変更以外の場合、処理をスキップする
			if(e.StateChanged != DataGridViewElementStates.Selected)
				return;
			//行変わる前、文を作る
			//INSERT文
			OpCode oc = OpCode.INSERT;
			// Only a dirty row is queued. With NewRowIndex reset to -1, every row gives UPDATE;
			// after a row is added at index 5, leaving rows 5 or later gives UPDATE and rows 0 to
			// 4 give INSERT.
			if(IsDirty)
			{
				if(FormerRow.Index >= NewRowIndex)
				{
					oc = OpCode.UPDATE;
					//修正後の行がUpdate文を作らない
					if(e.Cell.RowIndex == FormerRow.Index)
						return;
				}
				//修正後の行がUpdate文を作らない
				if(oc == OpCode.UPDATE  && !RowLeft)
					return;
				DatabaseOperation op = new DatabaseOperation(dbName, tableName);
				op.Command = oc;
				// Every column's value from FormerRow becomes a parameter; for example, after
				// editing column 2 and leaving column 3, both are flagged true and the others
				// false.
				for(int i = 0; i<dataGridView1.Columns.Count; i++)
				{
					object oldValue = FormerRow.Cells[i].Value;
					if(DirtyCellIndex == i || EditedCells.Contains(i))
					{
						op.AddParam(oldValue, true);
					}
					else
						op.AddParam(oldValue, false);
				}
				if(dataWriter == null)
				{
					dataWriter = new DataWriter(dbName, tableName);
					CommonObject.dataWriter = dataWriter;
				}
				dataWriter.Add(op);
				//戻し
				IsDirty = false;
				DirtyCellIndex = -1;
				EditedCells.Clear();
				FormerRow = null;
				NewRowIndex = -1;
			}
			// Cleared on every selection change that passes the guards above, so RowLeft covers
			// only the latest row change.
			RowLeft = false;
		}
		

		private void mnuEditUpdateDB_Click(object sender, System.EventArgs e)
		{
			// Nothing has been queued or created since edit mode started, so there is nothing to
			// write.
			if(dataWriter == null)
			{
				SetStatusBarLabel("データベースに反映する情報はありません。", "Warning");
				return;
			}
			if(permObject.UpdateConfirmation)
			{
				FlushConfirmForm dlg = new FlushConfirmForm();
				if(dlg.ShowDialog() == DialogResult.OK)
				{
					try
					{
						// Confirmed writes follow the same IsDirty rule as in DataSourceChanged; a
						// cancelled confirm dialog writes nothing and shows no status.
						if(dlg.IsDirty)
						{
							dataWriter.Flush(dlg.Commands);
						}
						else
						{
							dataWriter.Flush();
						}
						Logging.AddLog("データベースへのデータ反映完了", MyLogType.Info);
						SetStatusBarLabel("データベースへのデータ反映完了", "OK");
					}
					catch(Exception ex)
					{
						// On failure the writer is kept, and mnuEditDataEnable_Click checks
						// dataWriter.Count afterwards to decide whether to stay in edit mode.
						Logging.AddLog("データベースへのデータ反映失敗　" + ex.Message , MyLogType.FatalError);
						MessageBox.Show("データ書き込み中に例外が発生しました。詳しくはログを参照してください。",
							"エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			else
			{
				try
				{
					dataWriter.Flush();
					Logging.AddLog("データベースへのデータ反映完了", MyLogType.Info);
					SetStatusBarLabel("データベースへのデータ反映完了", "OK");
				}
				catch(Exception ex)
				{
					Logging.AddLog("データベースへのデータ反映失敗　" + ex.Message , MyLogType.FatalError);
					MessageBox.Show("データ書き込み中に例外が発生しました。詳しくはログを参照してください。",
						"エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void tbnSave_Click(object sender, System.EventArgs e)
		{
			mnuEditUpdateDB_Click(sender, e);
		}

		private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Handling this event reports the column, row and context on the status bar, so the
			// grid shows no default error dialog.
			SetStatusBarLabel("データ編集中にエラーを検出しました。 (column "
				+ e.ColumnIndex.ToString() + ", row " 
				+ e.RowIndex.ToString() +  ")　" + e.Context.ToString(), "Stop");
		}

		private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only shows a hint; the key is not cancelled here, since the read-only
			// EditProgrammatically mode already blocks typing.
			if(!mnuEditDataEnable.Checked)
			{
				MessageBox.Show("編集モードがオフになっています。「編集/データ編集を有効にする」メニューで編集モードにするとデータの編集が可能になります。", 
					"ヒント", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void mnuPopup2Copy_Click(object sender, System.EventArgs e)
		{
			// Dispatches on the first selected item's type; sql and document items copy the item's
			// Name to the clipboard instead of opening a dialog.
			switch(listView1.SelectedItems[0].ImageKey)
			{
				case "table":
					mnuObjectTableCopy_Click(sender, e);
					break;

				case "view":
					mnuObjectViewCopy_Click(sender, e);
					break;

				case "stproc":
					mnuObjectStProcCopy_Click(sender, e);
					break;

				case "trigger":
					mnuObjectTriggerCopy_Click(sender, e);
					break;

				case "sql":
					Clipboard.SetText(listView1.SelectedItems[0].Name);
					break;

				case "document":
					Clipboard.SetText(listView1.SelectedItems[0].Name);
					break;

				default:
					break;
			}
		}

		private void contextMenuStrip2_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// With nothing selected, only Property and Open are updated (both disabled); the other
			// items keep their previous state.
			if(listView1.SelectedItems.Count > 0)
			{
				mnuPopup2Copy.Enabled = listView1.SelectedItems[0].ImageKey == "table"
					|| listView1.SelectedItems[0].ImageKey == "view"
					|| listView1.SelectedItems[0].ImageKey == "stproc"
					|| listView1.SelectedItems[0].ImageKey == "trigger"
					|| listView1.SelectedItems[0].ImageKey == "sql"
					|| listView1.SelectedItems[0].ImageKey == "document";
				mnuPopup2Rename.Enabled = listView1.SelectedItems[0].ImageKey != "dbsys";
				mnuPopup2Delete.Enabled = listView1.SelectedItems[0].ImageKey != "dbsys";
				mnuPopup2Desc.Enabled = listView1.SelectedItems[0].ImageKey == "table";
				mnuPopup2Execute.Enabled = listView1.SelectedItems[0].ImageKey == "sql"
					|| listView1.SelectedItems[0].ImageKey == "stproc";
			}
			mnuPopup2Property.Enabled = listView1.SelectedItems.Count > 0;
			mnuPopup2Open.Enabled = listView1.SelectedItems.Count > 0;
		}

		private void mnuHelpContent_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Errors opening the help file are ignored.
				Help.ShowHelp(this, HelpFileName);
			}
			catch(Exception)
			{
			}
		}

		private void mnuEditFind_Click(object sender, System.EventArgs e)
		{
			// A new query would rebind the grid, so it is refused while edits are still queued.
			if((dataWriter != null) && (dataWriter.Count > 0))
			{
				MessageBox.Show("編集の途中でオブジェクトを変更しようとしました。編集を完了しないとデータ壊れることがあります。", 
					"エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			FindDlg dlg = new FindDlg();
			dlg.DbName = dbName;
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				// Accepts any command whose upper-case text contains "SELECT " somewhere, so
				// "INSERT ... SELECT ..." passes, but a SELECT followed directly by a line break
				// does not.
				if(dlg.SqlCommand.ToUpper().IndexOf("SELECT ") < 0)
				{
					MessageBox.Show("SELECTコマンド以外は正常に動作しません。", 
						"エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
					SetStatusBarLabel("クエリーはキャンセルされました。", "Warning");
					return;
				}
				// A new query always starts at the first page.
				SelectOffset = 0;
				SqlCommand = dlg.SqlCommand;
				try
				{
					listView1.Visible     = false;
					dataGridView1.Visible = true;
					dataGridView2.Visible = false;
					timer1.Enabled = true;
					timer1.Start();
					dataGridView1.Enabled = false;
					statusProgressBar1.Visible  = true;
					// Clearing DataSource fires dataGridView1_DataSourceChanged, which ends any
					// edit mode before the new result arrives.
					dataGridView1.DataSource = null;
					this.UseWaitCursor = true;
					SetDescDataMenu(false);
					NavigateButtons(true);
					tbnLastPage.Enabled = false;
					SetStatusBarLabel("データを取得中です。データが多い場合、時間がかかることがあります。", "Clock");
					// If a fetch is already running, no second one starts; RunWorkerCompleted
					// restarts it only when backgroundReload2 is set.
					if(!backgroundTask2)
					{
						backgroundTask2 = true;
						backgroundWorker2.RunWorkerAsync();
					}
				}
				catch(Exception ex)
				{
					string s = "致命的例外が発生したためクエリーを続行できません。";
					MessageBox.Show(s, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
					Logging.AddLog(s + "Database=" + dbName + "   TableName=" + tableName + ex.Message, MyLogType.FatalError);
				}
				finally
				{
					// The command goes into the history even if setting up the query throws; the
					// wait cursor is cleared here at once, and again when the worker completes.
					CommonObject.SqlHistory.Add(dlg.SqlCommand);
					this.UseWaitCursor = false;
				}
			}
		}

		private void backgroundWorker2_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			try
			{
				// Runs on the worker thread. With Paging 50 and SelectOffset 100 the query gets "
				// LIMIT 100, 50", which in MySQL returns rows 101 to 150; Paging 0 or less fetches
				// everything.
				if(Paging > 0)
				{
					string sql = SqlCommand + " LIMIT " + SelectOffset + ", " + Paging;
					dataTable1 = DbUtils.ExecuteQuery(dbName, sql);
				}
				else
				{
					dataTable1 = DbUtils.ExecuteQuery(dbName, SqlCommand);
				}
			}
			catch(System.Exception)
			{
				// A failed query leaves dataTable1 null, which RunWorkerCompleted reports as a
				// failure.
				dataTable1 = null;
			}
		}

		private void backgroundWorker2_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			backgroundTask2 = false;
			// Runs on the UI thread; if another page was requested during the fetch, its result is
			// dropped and the fetch runs again with the current offset.
			if(backgroundReload2)	// 取得中に別のページを求められたので、取得し直す
			{
				backgroundReload2 = false;
				backgroundTask2 = true;
				this.backgroundWorker2.RunWorkerAsync();
				return;
			}
			// Binding the result fires DataSourceChanged, and an empty grid is shown when the
			// query failed.
			dataGridView1.DataSource = dataTable1;
			timer1.Enabled = false;
			statusProgressBar1.Visible = false;
			statusProgressBar1.Value = 0;
			if(dataTable1 == null)	// クエリーがエラーになった (ログに記録されている)
			{
				SetStatusBarLabel("クエリーの実行に失敗しました。SQLコマンドが間違っている可能性があります。", "Stop");
			}
			else if(Paging <= 0)
			{
				SetStatusBarLabel("データ取得完了 " + dbName + "/" + tableName, "OK");
			}
			else
			{
				SetStatusBarLabel(dbName + " (LIMIT " + SelectOffset + ", " + Paging 
					+ ")", "OK");
			}
			dataGridView1.Focus();
			dataGridView1.Enabled = true;
			this.UseWaitCursor = false;
			CommonObject.LastSelectCommand = SqlCommand;
			CommonObject.LastUsedDB = dbName;
			//ようは使う情報はdbNameにある。
			tableName = "*";
		}

		private void mnuPopup2ObjectModify_Click(object sender, System.EventArgs e)
		{
			if(listView1.SelectedItems.Count == 0)
				return;
			UserAdminDlg dlg;
			switch(listView1.SelectedItems[0].ImageKey)
			{
				// User items open the user admin dialog on tab index 2; db, sql and document items
				// do nothing.
				case "user":
					dlg = new UserAdminDlg();
					dlg.CurrentTabIndex = 2;
					dlg.ShowDialog();
					break;

				case "db":
					break;

				case "table":
					mnuObjectTableModify_Click(sender, e);
					break;

				case "view":
					mnuObjectViewModify_Click(sender, e);
					break;

				case "index":
					mnuObjectIndexModify_Click(sender, e);
					break;

				case "stproc":
					mnuObjectStProcModify_Click(sender, e);
					break;

				case "trigger":
					mnuObjectTriggerModify_Click(sender, e);
					break;

				case "sql":
					break;

				case "document":
					break;
			}
		}

		private void tbnUpLevel_Click(object sender, System.EventArgs e)
		{
			// Refused while edit mode is on, and a no-op unless one of the grids is showing.
			if(mnuEditDataEnable.Checked)
			{
				MessageBox.Show("編集の途中でオブジェクトを変更しようとしました。編集を完了しないとデータ壊れることがあります。", 
					"エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if(!dataGridView1.Visible && !dataGridView2.Visible)
				return;
			// Chosen by the tree's SelectedImageKey: "dbs" shows the root list, "db" the selected
			// node, and anything else a temporary database node built from dbName; each branch
			// unbinds both grids.
			if(treeView1.SelectedImageKey == "dbs")
			{
				ShowRootObjects();
				dataGridView1.DataSource = null;
				dataGridView2.DataSource = null;
				SetDescDataMenu(false);
			}
			else if(treeView1.SelectedImageKey == "db")
			{
				ShowSelectedNodeObject(treeView1.SelectedNode);
				dataGridView1.DataSource = null;
				dataGridView2.DataSource = null;
				SetDescDataMenu(false);
			}
			else
			{
				TreeNode newNode = new TreeNode();
				newNode.Text = dbName;
				newNode.ImageKey = "db";
				ShowSelectedNodeObject(newNode);
				dataGridView1.DataSource = null;
				dataGridView2.DataSource = null;
				SetDescDataMenu(false);
			}
		}

		private void mnuPopup3UpLevel_Click(object sender, System.EventArgs e)
		{
			tbnUpLevel_Click(sender, e);
		}

		private void mnuPopup4ObjectList_Click(object sender, System.EventArgs e)
		{
			tbnUpLevel_Click(sender, e);
		}

		private void mnuPopup4DetailView_Click(object sender, System.EventArgs e)
		{
			try
			{
				dataGridView2.UseWaitCursor = true;
				// Fills dataGridView2 with the full description of the current table; the wait
				// cursor is cleared in finally even when loading fails.
				DataTable dt = DbUtils.GetTableDescFull(dbName, tableName);
				dataGridView2.DataSource = dt;
			}
			catch(Exception ex)
			{
				MessageBox.Show("致命的エラーが発生しました。" + ex.Message, "例外", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				dataGridView2.UseWaitCursor = false;
			}
		}

		private void listView1_BeforeLabelEdit(object sender, LabelEditEventArgs e)
		{
			// Renaming needs a selection and is cancelled for db, dbs, dbsys and user items; the
			// check uses the first selected item, not e.Item.
			if(listView1.SelectedItems.Count == 0)
			{
				e.CancelEdit = true;
				return;
			}
			if((listView1.SelectedItems[0].ImageKey == "db")
				|| (listView1.SelectedItems[0].ImageKey == "dbs")
				|| (listView1.SelectedItems[0].ImageKey == "dbsys")
				|| (listView1.SelectedItems[0].ImageKey == "user"))
			{
				e.CancelEdit = true;
			}
		}
	}
}
