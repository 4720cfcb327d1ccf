using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace MyWinGUI
{
	/// <summary>
	/// メイン画面
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region mnuToolOption_Click(イベント)
		/// <summary>
		/// メニュー「ツール」→「オプション」
		/// </summary>
		private void mnuToolOption_Click(object sender, System.EventArgs e)
		{
        	OptionDlg dlg = new OptionDlg();  // Optionダイアログを表で開く

			dlg.Charset = permObject.Charset;				// 文字コード
			dlg.AutoLogin = permObject.AutoLogin;			// 自動ログイン
			dlg.AutoLoginServer = permObject.AutoLoginServer;	// 自動ログインサーバー
			dlg.AutoLoginUser = permObject.AutoLoginUser;	// 自動ログインユーザー
			dlg.AutoLoginPassword = permObject.AutoLoginPassword;	// 自動ログインパスワード
			dlg.LogEnable = permObject.LogEnable;			// ログファイルの利用可否
			dlg.LogFile = permObject.LogFile;				// ログファイル名
			dlg.UpdateConfirmation = permObject.UpdateConfirmation;		// 更新確認ダイアログ
			dlg.TextEditor = permObject.TextEditor;			// テキストエディター名
			dlg.UserDirectory = permObject.UserDirectory;	// SQLホームディレクトリ
			// Paging is stored as a string. int.Parse throws if it does not hold an integer, and
			// that happens before the dialog opens.
			dlg.Paging = int.Parse(permObject.Paging);	// 物理ページング
			dlg.MySqlCommand = permObject.mysqlCommand;		// mysqlコマンド
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// The charset is pushed to DbUtils only when it actually changes.
				if (permObject.Charset != dlg.Charset)
				{
					permObject.Charset = dlg.Charset;		// 文字コード
					DbUtils.SetCharset(permObject.Charset);	// 文字コードをセットする
				}
				permObject.AutoLogin = dlg.AutoLogin;			// 自動ログイン
				permObject.AutoLoginServer = dlg.AutoLoginServer;	// 自動ログインサーバー
				permObject.AutoLoginUser = dlg.AutoLoginUser;	// 自動ログインユーザー
				permObject.AutoLoginPassword = dlg.AutoLoginPassword;	// 自動ログインパスワード
				permObject.LogEnable = dlg.LogEnable;			// ログファイルの利用可否
				permObject.LogFile = dlg.LogFile;				// ログファイル名
				permObject.UpdateConfirmation = dlg.UpdateConfirmation;		// 更新確認ダイアログ
				permObject.TextEditor = dlg.TextEditor;			// テキストエディター名
				// The old folder key is built from the directory saved before it is overwritten on
				// the next line, so the previous SQL folder node can be found and removed. Moving
				// this after the assignment would look up the new path and leave the old node in
				// the tree.
				String keydir = permObject.UserDirectory.Replace('\\', '/') + "/";
				permObject.UserDirectory = dlg.UserDirectory;	// SQLホームディレクトリ
				userDir = new UserDirectory(dlg.UserDirectory);	// ユーザーディレクトリオブジェクト
				if (dlg.UserDirectory.Length > 0)
				{
					// IndexOfKey returns -1 when no node has the old key, for example on first
					// setup. In that case nothing is removed.
					int index = treeView1.Nodes[0].Nodes.IndexOfKey(keydir);
					if (index >= 0)
					{
						treeView1.Nodes[0].Nodes.RemoveAt(index);
					}
					// ツリービュー
					// SQLフォルダを path 形式で追加する
					treeView1.Nodes[0].Nodes.Add(userDir.RootDir.Replace('\\', '/'), "SQLフォルダ", "sqls", "sqls");
					// Both references must point at the node just added under the same
					// forward-slash key, or folder browsing uses a stale node.
					CommonObject.UserDir.RootNode = treeView1.Nodes[0].Nodes[userDir.RootDir.Replace('\\', '/')];
					userDir.RootNode = treeView1.Nodes[0].Nodes[userDir.RootDir.Replace('\\', '/')];
					// リストビュー
					// SQLフォルダを path 形式で追加する
					if (listView1.Visible == true && treeView1.SelectedImageKey == "dbs")
					{
						listView1.Items.Add("SQLフォルダ", "sqls");
					}
				}
				permObject.Paging = dlg.Paging.ToString();	// 物理ページング
				Paging = dlg.Paging;						// ページングの設定
				// mysqlコマンド
				permObject.mysqlCommand = dlg.MySqlCommand;
				// Collapsing first makes the refresh rebuild from the top level after the SQL
				// folder node may have been replaced.
				treeView1.CollapseAll();					// ツリーを１レベルになるまで閉じる
				mnuViewRefresh_Click(sender, e);			// 再表示
			}
		}
		#endregion
		#region mnuPopup2New_Click(イベント)
		private void mnuPopup2New_Click(object sender, System.EventArgs e)
		{
			tbnNew_Click(sender, e);
		}
		#endregion
		#region mnuPopup2Open_Click(イベント)
		private void mnuPopup2Open_Click(object sender, System.EventArgs e)
		{
			// Only the first selected item is opened, dispatched by its image key.
			if (listView1.SelectedItems.Count > 0)
			{
				switch (listView1.SelectedItems[0].ImageKey)
				{
					case "user":
						mnuUserAdmin_Click(sender, e);
						break;
					case "db":
						// ツリービューのフォーカスも探す必要がある
						foreach (TreeNode node in treeView1.Nodes[0].Nodes)
						{
							if (node.Text == listView1.SelectedItems[0].Text)
							{
								treeView1.SelectedNode = node;
								node.Expand();
								treeView1.Focus();
								node.Nodes.Clear();
								ShowDatabaseObjects(node);
								break;
							}
						}
						// The calls above can repopulate the list, so the selection is checked
						// again before its text is read.
						if (listView1.SelectedItems.Count > 0) {
							dbName = listView1.SelectedItems[0].Text;
						}
						break;
					case "table":
						ShowTableContent(listView1.SelectedItems[0]);   // テーブルオブジェクトを開く
						tbnViewDesc.Image = imageList1.Images["desc"];
						tbnViewDesc.Text = "構造を表示";
						mnuViewDesc.Image = tbnViewDesc.Image;
						mnuViewDesc.Text = tbnViewDesc.Text;
						if (listView1.SelectedItems.Count > 0) {
							tableName = listView1.SelectedItems[0].Text;
						}
						break;
					case "view":
						ShowTableContent(listView1.SelectedItems[0]);   // ビューオブジェクトを開く
						if (listView1.SelectedItems.Count > 0) {
							tableName = listView1.SelectedItems[0].Text;
						}
						break;
					case "stproc":
						dataGridView2.Visible = true;
						dataGridView1.Visible = false;
						listView1.Visible = false;
						dataGridView2.DataSource = null;
						dataGridView2.Rows.Clear();
						dataGridView2.Columns.Clear();
						dataGridView2.Columns.Add("column1", "定義");
						// The column is given a fixed width so that the definition text is not cut
						// off at the default width.
						dataGridView2.Columns[0].Width = 1024; // 暫定処理
						dataGridView2.Rows.Add();
						dataGridView2.Rows[0].Cells[0].Value = DbUtils.GetShowCreateProc(dbName, listView1.SelectedItems[0].Text);
						break;
					case "trigger":
						dataGridView2.Visible = true;
						dataGridView1.Visible = false;
						listView1.Visible = false;
						dataGridView2.DataSource = null;
						dataGridView2.Rows.Clear();
						dataGridView2.Columns.Clear();
						dataGridView2.Columns.Add("column1", "定義");
						dataGridView2.Columns[0].Width = 1024; // 暫定処理
						dataGridView2.Rows.Add();
						dataGridView2.Rows[0].Cells[0].Value = DbUtils.GetShowCreateTrigger(dbName, listView1.SelectedItems[0].Text);
						break;
					case "folder":  // SQLフォルダ配下のフォルダ
						foreach (TreeNode node in treeView1.SelectedNode.Nodes)
						{
							if (listView1.SelectedItems[0].Name == node.Name)
							{
								treeView1.SelectedNode = node;
								UserDirectory.GetFolderContents(node);
								ShowFolderContents(node);
								break;
							}
						}
						break;
					case "sql":    // ファイル SQLフォルダ配下のファイル
						{
							// process1 is shared by several handlers. UseShellExecute is saved,
							// set to false so the configured editor runs directly with the file as
							// its argument, and then restored after Start.
							bool useShellExecute = process1.StartInfo.UseShellExecute;
							process1.StartInfo.UseShellExecute = false;
							process1.StartInfo.FileName = permObject.TextEditor;
							process1.StartInfo.Arguments = "\"" + listView1.SelectedItems[0].Name + "\"";	// 空白を含むパスのため引用符で囲む
							process1.Start();
							process1.StartInfo.UseShellExecute = useShellExecute;
						}
						break;
					case "sqls":    // フォルダ SQLフォルダ
						// SQLフォルダが存在しない
						if (treeView1.Nodes[0].Nodes.ContainsKey(userDir.RootDir.Replace('\\', '/')) == false) {
							SetStatusBarLabel("このアイコンは現在無効です。", "Stop");
						// SQLフォルダが存在する
						} else {
							TreeNode node = treeView1.Nodes[0].Nodes[userDir.RootDir.Replace('\\', '/')];
							// 子ノードが0個なら子ノードを追加
							if (node.Nodes.Count == 0){
								node.Nodes.Clear();
								UserDirectory.GetFolderContents(node); // SQLフォルダ配下のフォルダ生成
								ShowFolderContents(node);
							}
							treeView1.SelectedNode = node;
							ShowFolderContents(node);
						}
						break;
					case "document":	// ファイル ドキュメントフォルダ配下のファイル
						{
							bool useShellExecute = process1.StartInfo.UseShellExecute;
							process1.StartInfo.UseShellExecute = false;
							process1.StartInfo.FileName = permObject.TextEditor;
							process1.StartInfo.Arguments = "\"" + listView1.SelectedItems[0].Name + "\"";	// 空白を含むパスのため引用符で囲む
							process1.Start();
							process1.StartInfo.UseShellExecute = useShellExecute;
						}
						break;
				}
			}
		}
		#endregion
		#region mnuPopup2Rename_Click(イベント)
		private void mnuPopup2Rename_Click(object sender, System.EventArgs e)
		{
			if (listView1.SelectedItems.Count > 0)
			{
				listView1.SelectedItems[0].BeginEdit();
			}
		}
		#endregion
		#region listView1_AfterLabelEdit(イベント)
		private void listView1_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			string msg = "";
			// WinForms passes a null label when the edit is cancelled or the text is unchanged.
			if (e.Label == null) //コントロールのラベルが空だった場合
			{
				return;
			}
			// Items are taken by e.Item rather than by the selection. After trimming, a label that
			// was only whitespace does nothing.
			ListViewItem item = listView1.Items[e.Item];	// 編集した項目 (Mono ではクリックで確定すると選択が外れている)
			string label = e.Label.TrimEnd();				// Mono は Enter の改行も返す
			if (label.Length > 0) //コントロールのラベルが入力された場合
			{
				// リストビューで編集できるのはデータベースのみ
				if (item.ImageKey == "db")
				{
					try
					{
						// データベース名を変更する。
						dbCollection.Rename(item.Text, label);
						msg = "データベースの名前を変更しました。" + item.Text + " --> " + label;
						SetStatusBarLabel(msg, "OK");
						Logging.AddLog(msg, MyLogType.Info); //コンテントファイルに成功した旨を書き込む
					}
					catch (Exception exp)
					{
						msg = "データベースの名前を変更できませんでした(データベース名の変更はサポートされていません)。";
						System.Windows.Forms.MessageBox.Show(msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
						msg = msg + exp.Message;
						Logging.AddLog(msg, MyLogType.FatalError); //エラーログに失敗した旨を書き込む
					}
				}
				else
				{
				    try
				    {
						switch (item.ImageKey)
						{
							case "table":
						        // オブジェクトの名前を変更する。
						        currentObjects.Rename(MyObjectType.Table, item.Text, label);
						        // ツリービューを看板替えする
						        foreach (System.Windows.Forms.TreeNode node in treeView1.SelectedNode.Nodes)
						        {
						            if (node.Text == item.Text)
						            {
						                node.Text = label;
						                // Object node names use the "database/object" form that
						                // NodeNameToTableName splits on '/'. The name must be
						                // rebuilt with the new label so that later lookups
						                // resolve.
						                node.Name = treeView1.SelectedNode.Text + "/" + label; // ノードのパスも変更
						                break;
						            }
						        }
								tableName = label;
								msg = "オブジェクトの名前は変更されました。" + item.Text + " --> " + label;
								SetStatusBarLabel(msg, "OK");
						        break;
							case "view":
						        // オブジェクトの名前を変更する。
						        currentObjects.Rename(MyObjectType.View, item.Text, label);
						        // ツリービューを看板替えする
						        foreach (System.Windows.Forms.TreeNode node in treeView1.SelectedNode.Nodes)
						        {
						            if (node.Text == item.Text)
						            {
						                node.Text = label;
						                node.Name = treeView1.SelectedNode.Text + "/" + label; // ノードのパスも変更
						                break;
						            }
						        }
								tableName = label;
								msg = "オブジェクトの名前は変更されました。" + item.Text + " --> " + label;
								SetStatusBarLabel(msg, "OK");
								break;
							case "sql":
								// The new file stays in the same directory as the old one. The
								// existence check keeps File.Copy from meeting an existing target.
								// If Copy throws, the original is left untouched and the catch
								// below reports the error. If Delete throws after the copy, both
								// files exist.
								string filepath = new System.IO.FileInfo(item.Name).Directory + "/" + label;
								if (System.IO.File.Exists(filepath) == false)
								{
									// ファイルを一旦コピーしてから元ファイルを削除する
									System.IO.File.Copy(item.Name, filepath);
									// item.Name carries the full path. It is updated only after
									// the copy and delete succeed, so later opens and deletes use
									// the new path.
									System.IO.File.Delete(item.Name);
									item.Name = filepath;
		                        } else {
									SetStatusBarLabel("同じ名前のファイルがあるため変更できません。", "Stop");
								}
								break;
							case "document":
								string filepath2 = new System.IO.FileInfo(item.Name).Directory + "/" + label;
								if (System.IO.File.Exists(filepath2) == false)
								{
									// ファイルを一旦コピーしてから元ファイルを削除する
									System.IO.File.Copy(item.Name, filepath2);
									System.IO.File.Delete(item.Name);
									item.Name = filepath2;
		                        } else {
									SetStatusBarLabel("同じ名前のファイルがあるため変更できません。", "Stop");
								}
								break;
		                    default :
		                        msg = "このオブジェクトの名前の変更はサポートされていません。コピー機能を利用してください。";
		                        System.Windows.Forms.MessageBox.Show(msg, "警告", MessageBoxButtons.OK, MessageBoxIcon.Information);
		                        break; //このオブジェクトの名前は変更できない
		                }
		            }
		            catch (System.Exception exp)
		            {
		                msg = "エラーが発生したため、データベース上のオブジェクトの名前を変更できません。";
		                System.Windows.Forms.MessageBox.Show(msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
		                Logging.AddLog(msg + exp.Message, MyLogType.FatalError); //エラーログに失敗した旨を書き込む
		            }
		        }
				// Setting CancelEdit stops the control from applying the raw label with its
				// trailing newline. The trimmed text is then set by hand instead.
				if (label != e.Label)	// Mono は改行も項目の名前にするので、除いた名前にする
				{
					e.CancelEdit = true;
					item.Text = label;
				}
		    }
		}
		#endregion
		#region mnuPopup2Delete_Click(イベント)
		private void mnuPopup2Delete_Click(object sender, System.EventArgs e)
		{
			// If both controls are visible, both delete handlers run.
			if (listView1.Visible == true)
			{
				mnuObjectDelete_Click(sender, e);
			}
			if (dataGridView1.Visible == true)
			{
				mnuEditLineDelete_Click(sender, e);
			}
		}
		#endregion
		#region mnuPopup2Property_Click(イベント)
		private void mnuPopup2Property_Click(object sender, System.EventArgs e)
		{
			mnuViewProperty_Click(sender, e);
		}
		#endregion
		#region listView1_DoubleClick(イベント)
		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			mnuPopup2Open_Click(sender, e);
		}
		#endregion
		#region mnuPopup1Charset_Click(イベント)
		private void mnuPopup1Charset_Click(object sender, System.EventArgs e)
		{
			if (treeView1.SelectedNode == null){
				return;
			}
			DatabaseObject dbObject = null;
			CharsetChooseDlg dlg = new CharsetChooseDlg();
			if (dlg.ShowDialog() == DialogResult.OK) {
				// A match requires the selected node to be a direct child of the host node with
				// the "db" image. For any other selection, dbObject stays null and nothing
				// changes.
				for (int i = 0; i < treeView1.Nodes[0].Nodes.Count; i++){
					if (treeView1.SelectedNode == treeView1.Nodes[0].Nodes[i] && treeView1.SelectedNode.ImageKey=="db")
					{
						dbObject = dbCollection.FindByName(treeView1.SelectedNode.Text);
						if (dbObject != null) {
							break;
	            		}
					}
				}
				if (dbObject == null) {
					return;
				}
				// The charset is set both on the database object and in DbUtils. Already displayed
				// data is not reloaded, which is why the user is told to refresh.
				dbObject.Charset = dlg.Charset;
				DbUtils.SetCharset(dlg.Charset);
				MessageBox.Show("文字コードを変更した場合、表示は自動的に更新されません。手動で再表示してください。", "注意");
			}
		}
		#endregion
		#region mnuHelpAbout_Click(イベント)
		private void mnuHelpAbout_Click(object sender, System.EventArgs e)
		{
			AboutBox1 box = new AboutBox1();
			box.ShowDialog();
		}
		#endregion
		#region mnuDatabase_DropDownOpened(イベント)
		private void mnuDatabase_DropDownOpened(object sender, System.EventArgs e)
		{
			mnuDbAdmin.Enabled = (userCollection != null);
			// New, rename and delete act on the tree selection, so they need the tree to have
			// focus.
			mnuDbNew.Enabled = treeView1.Focused && userCollection != null;
			mnuDbRename.Enabled = treeView1.Focused && userCollection != null;
			mnuDbDelete.Enabled = treeView1.Focused && userCollection != null;
			mnuDbBackup.Enabled = (userCollection != null);
			mnuDbReplication.Enabled = (userCollection != null);
			mnuDbTransaction.Enabled = (userCollection != null);
			mnuDbInfo.Enabled = (userCollection != null);
		}
		#endregion
		#region mnuObject_DropDownOpened(イベント)
		private void mnuObject_DropDownOpened(object sender, System.EventArgs e)
		{
			// [テーブル]
			mnuObjectTable.Enabled = (treeView1.SelectedNode.ImageKey == "db");
			// [ビュー]
			mnuObjectView.Enabled = (treeView1.SelectedNode.ImageKey == "db");
			// [インデックス]
			mnuObjectIndex.Enabled =
				(treeView1.SelectedNode.ImageKey == "table" | treeView1.SelectedNode.ImageKey == "index"
				| treeView1.SelectedNode.ImageKey == "pkey" | treeView1.SelectedNode.ImageKey == "column");
			mnuObjectIndexNew.Enabled = mnuObjectIndex.Enabled;
			mnuObjectIndexModify.Enabled =
				(treeView1.SelectedNode.ImageKey == "index" | treeView1.SelectedNode.ImageKey == "pkey");
			mnuObjectIndexCopy.Enabled = mnuObjectIndexModify.Enabled;
			mnuObjectIndexDelete.Enabled = mnuObjectIndexModify.Enabled;
			// [プロシージャ]
			mnuObjectStoredProcedure.Enabled = (treeView1.SelectedNode.ImageKey == "db");
			mnuObjectStProcNew.Enabled = mnuObjectStoredProcedure.Enabled;
			// [トリガー]
			mnuObjectTrigger.Enabled = (treeView1.SelectedNode.ImageKey == "db");
			mnuObjectTriggerNew.Enabled = mnuObjectTrigger.Enabled;
			// A list selection overrides the tree-based enabling of the category menus set above.
			if (listView1.SelectedItems.Count > 0)
			{
				// [テーブル]
				mnuObjectTable.Enabled = (listView1.SelectedItems[0].ImageKey == "table");
				mnuObjectTableModify.Enabled = (listView1.SelectedItems[0].ImageKey == "table");
				mnuObjectTableTruncate.Enabled = (listView1.SelectedItems[0].ImageKey == "table");
				mnuObjectTableCopy.Enabled = (listView1.SelectedItems[0].ImageKey == "table");
				mnuObjectTableOpen.Enabled = (listView1.SelectedItems[0].ImageKey == "table");
				mnuObjectTableShowCreate.Enabled = (listView1.SelectedItems[0].ImageKey == "table");
				// [ビュー]
				mnuObjectView.Enabled = (listView1.SelectedItems[0].ImageKey == "view");
				mnuObjectViewModify.Enabled = (listView1.SelectedItems[0].ImageKey == "view");
				mnuObjectViewCopy.Enabled = (listView1.SelectedItems[0].ImageKey == "view");
				// [プロシージャ]
				mnuObjectStoredProcedure.Enabled = (listView1.SelectedItems[0].ImageKey == "stproc");
				mnuObjectStProcModify.Enabled = (listView1.SelectedItems[0].ImageKey == "stproc");
				mnuObjectStProcAlter.Enabled = (listView1.SelectedItems[0].ImageKey == "stproc");
				mnuObjectStProcCopy.Enabled = (listView1.SelectedItems[0].ImageKey == "stproc");
				mnuObjectStProcRun.Enabled = (listView1.SelectedItems[0].ImageKey == "stproc");
				// [トリガー]
				mnuObjectTrigger.Enabled = (listView1.SelectedItems[0].ImageKey == "trigger");
				mnuObjectTriggerModify.Enabled = (listView1.SelectedItems[0].ImageKey == "trigger");
				mnuObjectTriggerCopy.Enabled = (listView1.SelectedItems[0].ImageKey == "trigger");
			} else {
				// [テーブル]
				mnuObjectTableModify.Enabled = false;
				mnuObjectTableTruncate.Enabled = false;
				mnuObjectTableCopy.Enabled = false;
				mnuObjectTableOpen.Enabled = false;
				mnuObjectTableShowCreate.Enabled = false;
				// [ビュー]
				mnuObjectViewModify.Enabled = false;
				mnuObjectViewCopy.Enabled = false;
				// [プロシージャ]
				mnuObjectStProcModify.Enabled = false;
				mnuObjectStProcAlter.Enabled = false;
				mnuObjectStProcCopy.Enabled = false;
				mnuObjectStProcRun.Enabled = false;
				// [トリガー]
				mnuObjectTriggerModify.Enabled = false;
				mnuObjectTriggerCopy.Enabled = false;
			}
			mnuObjectDelete.Enabled = (listView1.SelectedItems.Count > 0);
			mnuObjectRename.Enabled = (listView1.SelectedItems.Count > 0);
		}
		#endregion
		#region mnuView_DropDownOpened(イベント)
		private void mnuView_DropDownOpened(object sender, System.EventArgs e)
		{
			mnuViewLargeIcon.Enabled = listView1.Visible;
			mnuViewList.Enabled = listView1.Visible;
		}
		#endregion
		#region NodeNameToTableName(メソッド)
		//			引数(nodeName)、返却値(tableName,dbName)
		public static void NodeNameToTableName(string nodeName, out string dbName, out String tableName)
		{
			String[] split;
			split = nodeName.Split('/');
			// Only a name with exactly one '/' is split. "shop/orders" gives dbName "shop" and
			// tableName "orders". "orders" or "a/b/c" sets both outputs to "".
			if(split.Length == 2){
				dbName = split[0];
				tableName = split[1];
			}
			else{
				dbName = tableName = "";
			}
		}
		#endregion
		#region mnuPopup1Property_Click(イベント)
		private void mnuPopup1Property_Click(object sender, System.EventArgs e)
		{
			mnuViewProperty_Click(sender, e);
		}
		#endregion
		#region mnuDbNew_Click(イベント)
		// データベースノードで右クリックを行い、メニュー新規作成クリック
		private void mnuDbNew_Click(object sender, System.EventArgs e)
		{
			string msg = "";

			NewDbDlg newDbDlg = new NewDbDlg(); // 新規作成
			if (newDbDlg.ShowDialog() == DialogResult.OK)
			{
			    // ダイアログのOKボタンを押したとき
			    if (dbCollection.FindByName(newDbDlg.DbName) != null)
			    {
			        // 同じ名前のが存在したとき
			        SetStatusBarLabel("同じ名前のデータベースが存在します。", "Warning");
			        return;
			    }
			    try
			    {
			        // データベースの作成に失敗した場合
			        if (dbCollection.Append(newDbDlg.DbName, newDbDlg.Charset) == null)
			        {
			            msg = "エラーが発生したため、データベースの作成に失敗しました。";
			            SetStatusBarLabel(msg, "Warning");
			            Logging.AddLog(msg, MyLogType.Error); //エラーログにエラーの旨を書き込む
			        }
			        else
			        {
			            // The key is taken from the child count before the add. With three
			            // children under the host node, the new database gets the key "db2". The
			            // same key is used for the tree node and the list item.
			            int i = (treeView1.Nodes[0].Nodes.Count - 1);
			            treeView1.Nodes[0].Nodes.Add("db" + i, newDbDlg.DbName, "db", "db");
			            listView1.Items.Add("db" + i, newDbDlg.DbName, "db");  // リストビュー
			            Logging.AddLog("データベース" + newDbDlg.DbName + "を作成しました。", MyLogType.Info);
			        }
			    }
			    catch (Exception exp)
			    {
			        msg = "致命的なエラーが発生したため、データベースの作成に失敗しました。";
			        SetStatusBarLabel(msg, "Stop");
			        msg = msg + exp.Message;
			        Logging.AddLog(msg, MyLogType.FatalError); //エラーログに失敗した旨を書き込む
			    }
			}
		}
		#endregion
		#region mnuDbDelete_Click(イベント)
		private void mnuDbDelete_Click(object sender, System.EventArgs e)
		{
			string msg = "";
			string delDbName = "";
			// When no object collection is loaded yet, one is built from the selected list item so
			// that the emptiness check below has something to count.
			if (currentObjects == null && listView1.SelectedItems.Count > 0)
			{
				currentObjects = new MyObjectCollection(CommonObject.CurrentConnection, listView1.SelectedItems[0].Text);
			}

			try
			{
			    if (treeView1.Focused)
			    {
					switch (treeView1.SelectedNode.ImageKey)
					{
					    case "index":
				            mnuObjectIndexDelete_Click(sender, e);
				            break;
					    case "pkey":
				            mnuObjectIndexDelete_Click(sender, e);
				            break;
				        case "column":
				            SetStatusBarLabel("このオブジェクトの削除は、「テーブルの変更」で行ってください。", "Warning");
				            break;
				        case "table":
				            SetStatusBarLabel("このオブジェクトの削除は、リストビューで行ってください。", "Warning");
				            break;
				        case "view":
				            SetStatusBarLabel("このオブジェクトの削除は、リストビューで行ってください。", "Warning");
				            break;
				        case "stproc":
				            SetStatusBarLabel("このオブジェクトの削除は、リストビューで行ってください。", "Warning");
				            break;
				        case "trigger":
				            SetStatusBarLabel("このオブジェクトの削除は、リストビューで行ってください。", "Warning");
				            break;
				        case "sql":
				            SetStatusBarLabel("このオブジェクトの削除は、リストビューで行ってください。", "Warning");
				            break;
				        case "document":
				            SetStatusBarLabel("このオブジェクトの削除は、リストビューで行ってください。", "Warning");
				            break;
					    default:
					        // Reaching here with the host root selected returns without deleting
					        // anything.
					        if ((treeView1.Focused && treeView1.SelectedNode.ImageKey == "dbs") |
					            (listView1.Focused && listView1.SelectedItems.Count > 0 && listView1.SelectedItems[0].ImageKey == "dbs"))
					        {
					            // ツリーかリストがフォーカスを持っており、ルートが選択されている
					            SetStatusBarLabel("ルートは削除できません。", "Warning");
					            return;
					        }
					        if (treeView1.Focused)
					        {
					            // The mysql and information_schema databases are always refused
					            // for deletion.
					            if (treeView1.SelectedNode.Text == "mysql" | treeView1.SelectedNode.Text == "information_schema" |
					               (listView1.Focused && listView1.SelectedItems.Count > 0 &&
					               (listView1.SelectedItems[0].Text == "mysql" | listView1.SelectedItems[0].Text == "information_schema")))
					            {
					                // ツリーかリストがフォーカスを持っており、管理用データベースが選択されている
					                SetStatusBarLabel("管理用データベースは削除できません。", "Warning");
					                return;
					            }
					        }
					        // A database is deleted only when it holds no objects.
					        if (currentObjects.Count > 0)
					        {
					            // データベースに一つでもオブジェクトが配置されていたら削除しない
					            SetStatusBarLabel("データベースが空でありません。まず、データベース内のすべてのオブジェクトを削除してください。", "Warning");
					            return;
					        }
					        // The name is read before Remove, because SelectedNode changes once
					        // the node is gone.
					        delDbName = treeView1.SelectedNode.Text;
					        treeView1.SelectedNode.Remove();
					        foreach (System.Windows.Forms.ListViewItem lvitem in listView1.Items)
					        {
					            if (lvitem.Text == delDbName)
					            {
					                listView1.Items.Remove(lvitem);
					                break;
					            }
					        }
					        dbCollection.Delete(delDbName);
					        msg = delDbName + "が削除されました。";
					        SetStatusBarLabel(msg, "OK");
					        Logging.AddLog(msg, MyLogType.Info); //コンテントファイルに成功した旨を書き込む
					        break;
						}
				} else if (listView1.Focused) {
				    delDbName = listView1.SelectedItems[0].Text;
				    // A fresh collection is queried for the database named in the list,
				    // independent of currentObjects.
				    if (new MyObjectCollection(CommonObject.CurrentConnection, delDbName).Count > 0)
				    {
				        SetStatusBarLabel("データベースが空でありません。まず、データベース内のすべてのオブジェクトを削除してください。", "Warning");
				        return;
				    }
				    listView1.Items.Remove(listView1.SelectedItems[0]);
				    // ツリービューのデータベースも削除しないといけない
				    foreach(TreeNode node in treeView1.Nodes[0].Nodes){
				        if(node.Text == delDbName)
				        {
				            treeView1.Nodes[0].Nodes.Remove(node);
				            break;
				        }
				    }
				    dbCollection.Delete(delDbName);
				    msg = delDbName + "が削除されました。";
				    SetStatusBarLabel(msg, "OK");
				    Logging.AddLog(msg, MyLogType.Info); //コンテントファイルに成功した旨を書き込む
				}
				// The view is refreshed only when the selection after deletion is a database node.
				if (treeView1.SelectedNode.ImageKey == "db")
				{
				    mnuViewRefresh_Click(sender, e);
				}
			    } catch (System.Exception exp) {
			    msg = "致命的なエラーが発生したため、データベースの削除に失敗しました。";
			    SetStatusBarLabel(msg, "Stop");
			    msg = msg + exp.Message;
			    Logging.AddLog(msg, MyLogType.FatalError); //エラーログに失敗した旨を書き込む
			}
		}
		#endregion
		#region mnuDbRename_Click(イベント)
		private void mnuDbRename_Click(object sender, System.EventArgs e)
		{
			if (treeView1.SelectedNode.ImageKey == "dbs")
			{
				// ルートが選択されている
				SetStatusBarLabel("ルートの名前は変更できません。", "Warning");
				return;
			}
			if (treeView1.SelectedNode.Text == "mysql" | treeView1.SelectedNode.Text == "information_schema")
			{
				// 管理用データベースが選択されている
				SetStatusBarLabel("管理用データベースの名前は変更できません。", "Warning");
				return;
			}

			// Only a database with no tables may be renamed. Label editing is enabled just for
			// this node's edit.
			if (treeView1.SelectedNode.ImageKey == "db")
			{
				// テーブルのあるデータベースは名前を変更しない
				string[] TableList = DbUtils.QueryTables(treeView1.SelectedNode.Text);
				if (TableList.Length > 0)
				{
					SetStatusBarLabel("空でないデータベースの名前は変更できません。", "Warning");
					return;
				}
				treeView1.LabelEdit = true;
				treeView1.SelectedNode.BeginEdit();
			}
		}
		#endregion
		#region treeView1_AfterLabelEdit(イベント)
		private void treeView1_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			string msg = "";
			if (e.Label == null) //コントロールのラベルが空だった場合
			{
				return;
			}
			// An empty label leaves the database or object name as it was.
			if (e.Label.Length == 0)
			{
				return;
			}
			// データベースの名前を変更を実施する
			if (treeView1.SelectedNode.ImageKey == "db")
			{
				try
				{
					// データベース名を変更する。
					dbCollection.Rename(treeView1.SelectedNode.Text, e.Label);
					// The list is cleared because its items still carry the old database name.
					listView1.Items.Clear();
					msg = "データベースの名前を変更しました。" + treeView1.SelectedNode.Text + " --> " + e.Label;
					SetStatusBarLabel(msg, "OK");
					Logging.AddLog(msg, MyLogType.Info); //コンテントファイルに成功した旨を書き込む
				}
		        catch (Exception exp)
		        {
		            msg = "データベースの名前を変更できませんでした。";
		            System.Windows.Forms.MessageBox.Show(msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
		            msg = msg + exp.Message;
		            Logging.AddLog(msg, MyLogType.FatalError); //エラーログに失敗した旨を書き込む
		        }
		        finally
		        {   // TreeViewを編集不可に戻す
		            // LabelEdit is turned on only by mnuDbRename_Click for a single edit. It is
		            // switched off here whether the rename succeeds or not.
		            treeView1.LabelEdit = false;
		        }
		    }
		    else
		    {
		        // データベース自体の名前でなければ、データベースが保持する
		        // オブジェクトの名前を変更する。
		        int objIndex = currentObjects.FindMyObjectIndex(treeView1.SelectedNode.Text, treeView1.SelectedNode.ImageKey);
		        currentObjects.Rename(objIndex, e.Label);
		        // リストビューを看板替えする
		        foreach (ListViewItem lvItem in listView1.Items)
		        {
		            if (lvItem.Text == treeView1.SelectedNode.Text)
		            {
		                lvItem.Text = e.Label;
		                // During AfterLabelEdit the node text still holds the old name, because
		                // the control applies e.Label only after this handler returns. This is
		                // also why the status message above reads "old --> new".
		                lvItem.Name = treeView1.SelectedNode.Text + "/" + e.Label; // ノードのパスも変更
		                break;
		            }
		        }
		    }
		}
		#endregion
		#region mnuDbAdmin_Click(イベント)
		private void mnuDbAdmin_Click(object sender, System.EventArgs e)
		{
			if (freeVersion == true)
			{
				// フリー版はサポートされていない
				SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
			}
			else
			{
				SetStatusBarLabel("", "");
				DbAdminDlg dbadminDlg = new DbAdminDlg();
				// イベントメソッドを登録する
				dbadminDlg.OnSessionStart += new SessionStart(this.DbAdmin_OnSessionStart);
				dbadminDlg.OnSessionStop += new SessionStop(this.DbAdmin_OnSessionStop);
				dbadminDlg.ShowDialog();
			}
		}
		#endregion
		#region DbAdmin_OnSessionStop(イベント)
		// イベント<SessionStop>
		private void DbAdmin_OnSessionStop(object sender, System.EventArgs e)
		{
			// すべての処理を中止する
			MenuControl(false);
			SetStatusBarLabel("MySQLサービス停止中", "Warning");

			// 表示を初期化する
			listView1.Items.Clear();
			// Only the children are cleared. The host root node stays, so later code can still use
			// Nodes[0].
			treeView1.Nodes[0].Nodes.Clear();
			treeView1.Nodes[0].Text = "ホスト";
		}
		#endregion
		#region DbAdmin_OnSessionStart(イベント)
		// イベント<SessionStart>
		private void DbAdmin_OnSessionStart(object sender, System.EventArgs e)
		{
			SetStatusBarLabel("MySQLサービス動作中。再ログインしてください。", "OK");
		}
		#endregion
		#region tbnDelete_Click(イベント)
		// (削除ボタンが押されたとき)
		private void tbnDelete_Click(object sender, System.EventArgs e)
		{
			SetStatusBarLabel("", "");
			// The delete target is chosen by which control has focus. Nothing happens when nothing
			// is selected in that control.
			if (treeView1.Focused) {
				if (treeView1.SelectedNode == null){
					return;
				}
				mnuDbDelete_Click(sender, e);
			} else if (listView1.Focused) {
				if (listView1.SelectedItems.Count == 0) {
					return;
				}
				mnuObjectDelete_Click(sender, e);
			} else if (dataGridView1.Focused) {
				if (dataGridView1.SelectedRows.Count == 0) {
					return;
				}
				mnuEditLineDelete_Click(sender, e);
			}
		}
		#endregion
		#region tbnNew_Click(イベント)
		private void tbnNew_Click(object sender, System.EventArgs e)
		{
			SetStatusBarLabel("", "");
			if (treeView1.SelectedNode.ImageKey == "dbs")
			{
				mnuDbNew_Click(sender, e);
			}
			else if (treeView1.SelectedNode.ImageKey == "db")
			{
				mnuObjectTableNew_Click(sender, e);
			}
			else if (treeView1.SelectedNode.ImageKey == "sqls" | treeView1.SelectedNode.ImageKey == "folder")
			{
				bool useShellExecute = process1.StartInfo.UseShellExecute;
				process1.StartInfo.UseShellExecute = false;
				process1.StartInfo.FileName = permObject.TextEditor;
				// The tree node's Name holds the folder path, so the editor opens NewFile.sql
				// inside that folder.
				process1.StartInfo.Arguments = "\"" + treeView1.SelectedNode.Name + @"/NewFile.sql" + "\"";	// 空白を含むパスのため引用符で囲む
				process1.Start();
				process1.StartInfo.UseShellExecute = useShellExecute;
			}
		}
		#endregion
		#region tbnFind_Click(イベント)
		private void tbnFind_Click(object sender, System.EventArgs e)
		{
			mnuEditFind_Click(sender, e);
		}
		#endregion
		#region mnuPopup1New_Click(イベント)
		private void mnuPopup1New_Click(object sender, System.EventArgs e)
		{
			SetStatusBarLabel("", "");
			if (treeView1.SelectedNode == null){
				return;
			}
			mnuDbNew_Click(sender, e);
		}
		#endregion
		#region mnuPopup1Rename_Click(イベント)
		private void mnuPopup1Rename_Click(object sender, System.EventArgs e)
		{
			mnuDbRename_Click(sender, e);
		}
		#endregion
		#region mnuObjectTrigger_Click(イベント)
		private void mnuObjectTrigger_Click(object sender, System.EventArgs e)
		{
		}
		#endregion
		#region mnuObjectDelete_Click(イベント)
		private void mnuObjectDelete_Click(object sender, System.EventArgs e)
		{
			SetStatusBarLabel("", "");
			if (listView1.Focused == false)
			{
				return;
			}
			if (listView1.SelectedItems.Count == 0){
				return;
            }
			// System databases and users are never deleted from this menu.
			if (listView1.SelectedItems[0].ImageKey == "dbsys" || listView1.SelectedItems[0].ImageKey == "user")
			{
				//削除できないオブジェクトが選択されている
				SetStatusBarLabel("指定したオブジェクトは削除できません。", "Warning");
				return;
			}
			DialogResult result = MessageBox.Show("指定したオブジェクトを削除します。取り消しはできません。", "確認",
				MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            if (result == DialogResult.Cancel) {
				return;
			}
			// リストビューのデータベースはツリービューのデータベースと同等に削除する
			if (listView1.SelectedItems[0].ImageKey == "db")
			{
				// Database items go through the same path as tree deletion, so the non-empty and
				// system-database checks apply.
				listView1.Focus();	// Mono では確認のメッセージボックスを閉じるとフォーカスが戻らない
				mnuDbDelete_Click(sender, e);
			}
			else
			{
				MyObjectType type;
				int delCount = 0;
				string msg;

				// クエリに対応するオブジェクトもしくはファイルシステムからオブジェクトを削除する
				try
				{
					// The tree node is removed by the list's selected index before the list item
					// is removed. Reversing the two lines would leave the index pointing at a
					// different item. This relies on the list order matching the children of the
					// selected tree node.
					if (listView1.SelectedItems[0].ImageKey == "sql" || listView1.SelectedItems[0].ImageKey == "document")
					{
						// テキストファイルを削除する
						System.IO.File.Delete(listView1.SelectedItems[0].Name);
						treeView1.SelectedNode.Nodes.RemoveAt(listView1.SelectedIndices[0]);
						listView1.SelectedItems[0].Remove();
					}
					else
					{
						// オブジェクトを削除する
						foreach (ListViewItem lvItem in listView1.SelectedItems)
						{
							type = MyObjectCollection.GetMyObjectType(lvItem.ImageKey);
							// Index entries are not passed to Delete, but they are still logged
							// and counted.
							if (type != MyObjectType.Index)
							{
								currentObjects.Delete(type, lvItem.Text);
							}
							Logging.AddLog(lvItem.Text + "を削除しました。", MyLogType.Info);
							delCount++;  // リストビュー用のカウンタ
						}
						SetStatusBarLabel(delCount + "個のオブジェクトが削除されました。", "OK");
						mnuViewRefresh_Click(sender, e);
					}
				}
				catch (Exception ex)
				{
					// delCount holds only the deletions that finished before the exception.
					msg = "致命的なエラーが発生したため処理を中断しました。" + delCount + "個のオブジェクトが削除されました。";
					Logging.AddLog(msg + " " + ex.Message, MyLogType.FatalError);  // ログファイル書き込み
					SetStatusBarLabel(msg, "Stop");
				}
			}
		}
		#endregion
		#region mnuObjectRename_Click(イベント)
		private void mnuObjectRename_Click(object sender, System.EventArgs e)
		{
			SetStatusBarLabel("", "");
			listView1.SelectedItems[0].BeginEdit();
		}
		#endregion
		#region mnuToolExport_Click(イベント)
		private void mnuToolExport_Click(object sender, System.EventArgs e)
		{
			if (freeVersion == true) {
				SetStatusBarLabel("フリー版ではサポートされていません。", "Warning");
			} else {
				SetStatusBarLabel("", "");
				ImportExportDlg dialog = new ImportExportDlg(1, dataGridView1);
				dialog.ShowDialog();
			}
		}
		#endregion
	}
}
