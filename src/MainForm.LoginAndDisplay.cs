/*
 * Handles startup, login and object browsing for a MySQL client window. The constructor loads
 * saved settings and builds the server, database collection, user folder and SQL history objects,
 * publishing them through CommonObject for other code to read. LoginAction connects, lists the
 * databases and fills the tree. A tree click stores dbName and tableName and passes the node to
 * ShowSelectedNodeObject, which shows one of three stacked views: listView1 for lists,
 * dataGridView1 for table rows and dataGridView2 for structure or definitions. Table rows load on
 * backgroundWorker1, where the backgroundTask1 and backgroundReload1 flags keep one fetch running
 * and replay any request that arrives mid-fetch.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Drawing;
using System.ComponentModel;

using MySql.Data.MySqlClient;

using System.Xml.Serialization;


namespace MyWinGUI
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Also holds stored procedure and trigger names, because the tree click handler copies the
        /// node text here for those node kinds too.
        /// </summary>
        string tableName = "";                                     // 現在選択されているテーブル名(ビューも含む)
        /// <summary>
        /// An empty value makes both ShowTableDescribe overloads return after switching views,
        /// without binding anything.
        /// </summary>
        string dbName = "";                                        // 現在選択されているデータベース名
        /// <summary>
        /// Set to today only on the first-run path and shown in the status message there.
        /// </summary>
        DateTime InstallDate = DateTime.MinValue;                  // インストールされた日付

        /// <summary>
        /// Cleared on every tree click before any other check.
        /// </summary>
        string SqlCommand = "";                                    // 実行されたSQLコマンド
        string CreateString = "";                                  // ストアドプロシージャの新規作成で失敗したSQLコマンド (次の新規作成で使う)

        int DirtyCellIndex = -1;                                   // データを編集した時のセルの列
        int NewRowIndex = -1;                                      // 新規追加行として記録する行
        /// <summary>
        /// Set when a data fetch is requested while backgroundTask1 is true. RunWorkerCompleted
        /// consumes it by restarting the worker once, so several requests during one fetch collapse
        /// into a single refetch. That refetch reads whatever dbName, tableName and SelectOffset
        /// hold at that moment.
        /// </summary>
        bool backgroundReload1 = false;                            // データ取得中に求められた取得 (取得が終わってからやり直す)
        bool backgroundReload2 = false;                            // 検索の取得中に求められた取得 (同上)

        /// <summary>
        /// The order matters: permObject must be loaded before the window size, paging value and
        /// setup check read it. Any exception in the try block skips the rest of initialization, is
        /// logged, and is shown in a message box, but the form is still constructed.
        /// </summary>
        public MainForm()
        {
            // Replaced by the command-line test below. When the first argument is "--check", each
            // step logs a checkpoint and the data editing command window is opened.
            bool debugging = true;

            InitializeComponent();
            try
            {
                // ToLower makes the flag case-insensitive, so "--CHECK" also enables it.
                debugging = Program.Args.Length > 0 && Program.Args[0].ToLower() == "--check";

                permObject = new Serializer();             //permObject(永続化オブジェクト)を生成
                // Settings must be loaded before they are shared through CommonObject and read by
                // the rest of the constructor.
                permObject.LoadSettings();
                CommonObject.PermObject = permObject;       // 一時領域にpermObjectを保存

                if (debugging)
                {
                    Logging.AddLogAlways("永続化オブジェクトの初期化 OK", 0);
                }

                // Clamps the restored window size to at least 640x400. For example, a saved size
                // of 500x300 is applied as 640x400.
                if (permObject.Width < 640) permObject.Width = 640;
                if (permObject.Height < 400) permObject.Height = 400;
                this.Width = permObject.Width;
                this.Height = permObject.Height;
                // The paging setting is stored as text, and int.Parse throws on text that is not
                // numeric, which lands in the outer catch. In backgroundWorker1_DoWork a value of
                // zero or less means the whole table is fetched in one query.
                Paging = int.Parse(permObject.Paging);

                // A settings file beside the executable takes priority. Without it, the default
                // constructor is tried, and its failure is only logged so the rest of startup
                // continues.
                string MySQLSettingsName = Path.Combine(Application.StartupPath, ForceConfigFile);
                if (File.Exists(MySQLSettingsName))
                {
                    localServer = new MySQL(MySQLSettingsName);
                }
                else
                {
                    try
                    {
                        localServer = new MySQL();
                    }
                    catch (Exception ex)
                    {
                        // MySQLサーバがインストールされていない。残りの初期化は続ける
                        Logging.AddLogAlways("MySQLサーバの情報を取得できません。" + ex.Message, 1);
                    }
                }

                CommonObject.localServer = localServer;     // MySQL Server object

                if (debugging)
                {
                    Logging.AddLogAlways("MySQLサーバオブジェクトの初期化 OK", 0);
                }

                // "--setup" blanks the in-memory install date, which forces the setup dialog below
                // as if this were a first run.
                if (Program.Args.Length > 0 && Program.Args[0].ToLower() == "--setup")
                {
                    permObject.InstallDate = "";            // do setup
                }

                // An empty install date is treated as not yet set up.
                if (permObject.InstallDate.Length == 0)
                {
                    InstallDate = DateTime.Today;           // インストールされた日時を記録する

                    SetupForm frm5 = new SetupForm();
                    // Only the OK path calls SaveInstallDate. After a cancel, a warning is shown
                    // and nothing is saved by this block.
                    if (frm5.ShowDialog() == DialogResult.Cancel) 
                    {
                        MessageBox.Show("セットアップがキャンセルされたため正常に動作しない可能性があります。",
                            "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        permObject.SaveInstallDate();
                    }
                    // Runs whether setup was cancelled or not, and reports the local InstallDate,
                    // which is today.
                    SetStatusBarLabel("インストールされました。" + InstallDate, "OK");
                }

                // With freeVersion false, the auto-login title gets no " FREE" suffix, and
                // CheckExpiration goes on to compare the configured date.
                freeVersion = false;            // false indicates non free version

                dbCollection = new MyDbCollection();

                if (debugging)
                {
                    Logging.AddLogAlways("データベースコレクションの初期化 OK", 0);
                }

                // Built from the saved folder path. When that path is empty, ShowDatabases and
                // ShowRootObjects add no SQL folder entry.
                userDir = new UserDirectory(permObject.UserDirectory);
                CommonObject.UserDir = userDir;

                // 履歴を作成する
                CommonObject.SqlHistory = new SQLHistory(MaxHistory);

                if (debugging)
                {
                    Logging.AddLogAlways("SQLコマンド履歴の初期化 OK", 0);
                }

                // The help file path is the startup folder plus the "help" app setting. A missing
                // key concatenates as empty, which leaves just the folder and a trailing
                // backslash.
                helpProvider1.HelpNamespace = Application.StartupPath + "\\" + ConfigurationManager.AppSettings["help"];
                HelpFileName = helpProvider1.HelpNamespace;

                CommonObject.HelpFileName = HelpFileName;

                if (debugging)
                {
                    Logging.AddLogAlways("helpProvider1の設定 OK", 0);
                    Logging.AddLogAlways("** アプリケーション初期化 OK", 0);
                }

                // In check mode a text view is opened. Its NotifyClose event calls TextView2Close,
                // which clears the field when the window goes away.
                if (debugging)
                {
                    textView2 = new TextViewForm();
                    textView2.NotifyClose += new CloseForm(TextView2Close);
                    textView2.Text = "データ編集コマンド";
                    textView2.RefreshMenu = true;
                    textView2.Show();
                }
            }
            catch (Exception e)
            {
                Logging.AddLogAlways("アプリケーション初期化中の例外検出 " + e.Message, 3);
                MessageBox.Show(e.Message, "初期化中に例外検出", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Returns true when the app should run in free mode. The checks run in order: the "--free"
        /// argument wins; a stored registration key matching the one computed from RegName means
        /// registered (this also disables the register menu); an install date within 30 days means
        /// still in trial. Everything else returns true, including a failed CheckInstallDate or an
        /// install date that does not parse.
        /// </summary>
        private bool CheckFreeVersion()
        {
            if (Program.Args.Length > 0 && Program.Args[0].ToLower() == "--free")
                return true;                            // コマンド引数によってFreeモードに

            string regKey = Serializer.GetRegKey(permObject.RegName);
            if (regKey == permObject.RegKey)
            {
                mnuHelpRegister.Enabled = false;        // 登録済みメニュー無効
                return false;                           // not free version
            }

            // インストールされた日付で判断
            if (permObject.CheckInstallDate())
            {
                DateTime iday;
                if (DateTime.TryParse(permObject.InstallDate, out iday))
                {
                    // Worked example: installed on the 1st, dday is the 31st at the same time of
                    // day, so false is returned until that moment passes and true after it.
                    DateTime dday = iday.AddDays(30);       // 30日後
                    if (dday > DateTime.Now) return false;  // 無料使用期間中ならfree version == false
                }
            }

            return true;
        }

        /// <summary>
        /// Called through the NotifyClose delegate registered in the constructor, so the field does
        /// not keep pointing at a closed form.
        /// </summary>
        private void TextView2Close()
        {
            textView2 = null;
        }

        /// <summary>
        /// All three views are docked to Fill in the same area, so visibility alone decides which
        /// one shows. Both grids start hidden so the list view is shown first.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            Logging.AddLog("起動しました。", MyLogType.Info);

            listView1.Dock = DockStyle.Fill;
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.Visible = false;

            dataGridView2.Dock = DockStyle.Fill;
            dataGridView2.Visible = false;

            // Auto-login uses the saved server, user and password. If it fails, or auto-login is
            // off, MenuControl(false) leaves only the login, Database and Help entries usable.
            if (permObject.AutoLogin)
            {
                if (LoginAction(permObject.AutoLoginServer, permObject.AutoLoginUser, permObject.AutoLoginPassword))
                {
                    this.Text = "MySQL (自動接続) ";
                    if (freeVersion) this.Text += " FREE";
                    Logging.AddLog("自動ログインしました。", MyLogType.Info);
                }
                else
                {
                    SetStatusBarLabel("自動ログインできませんでした。", "Warning");
                    MenuControl(false);
                }
            }
            else
            {
                MenuControl(false);
            }
        }

        /// <summary>
        /// 有効期限を過ぎているかどうかを調べる application configに記述
        /// </summary>
        /// <returns></returns>
        private bool CheckExpiration(out string expiration)
        {
            expiration = ConfigurationManager.AppSettings["expiration"];

            if (freeVersion) return false;

            DateTime valid;
            if (DateTime.TryParse(expiration, out valid))
            {
                return valid < DateTime.Now;
            }

            expiration = "";
            return false;
        }

        /// <summary>
        /// ログイン処理をおこなう
        /// </summary>
        /// <returns>成功したらtrue 失敗したらfalse</returns>
        private bool LoginAction(string server, string user, string pwd)
        {
            bool loginSuccess = false;
            try
            {
                SetStatusBarLabel("データベースにログイン中。", "Clock");
                CommonObject.MyConnect(server, user, pwd);
                if (dbCollection.EnumDatabases(CommonObject.CurrentConnection) > 0)
                {
                    // An empty server name from the dialog or the auto-login settings is shown and
                    // stored as "localhost".
                    if (CommonObject.CurrentServer == "")
                    {
                        CommonObject.CurrentServer = "localhost";
                    }

                    dbCollection.Server = CommonObject.CurrentServer;
                    SetStatusBarLabel(CommonObject.CurrentServer + "に接続中", "OK");

                    CommonObject.DbCollection = dbCollection;

                    // The database children are rebuilt before the root node is renamed and
                    // reselected, so the tree and the root list agree.
                    ShowDatabases(dbCollection.ToArray());
                    // The saved character set is applied only after a working connection exists.
                    DbUtils.SetCharset(permObject.Charset);
                    
                    // treeViewのrootにサーバ名を挿入する
                    this.treeView1.Nodes[0].Text = dbCollection.Server;
                    ShowRootObjects();      // rootのnodeを選んだ状態に戻す
                    this.treeView1.SelectedNode = this.treeView1.Nodes[0];

                    // A new user collection is built for each successful login and shared through
                    // CommonObject.
                    userCollection = new UserCollection();
                    userCollection.Initialize();
                    CommonObject.userCollection = userCollection;

                    MenuControl(true);
                    loginSuccess = true;
                }
            }
            catch (Exception ex)
            {
                Logging.AddLog("ログイン失敗" + ex.Message, MyLogType.FatalError);
                CommonObject.MyDisconnect();
            }

            return loginSuccess;
        }

        /// <summary>
        /// 終了処理。切断したりする
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (dataWriter != null && dataWriter.Count > 0)
                {
                    if (MessageBox.Show("データベースに反映されていないデータがあります。このまま終了しますか?", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                SetStatusBarLabel("終了処理を行っています。しばらくお待ちください。", "Clock");
                CommonObject.MyDisconnect();            // データベースから切断する
                CommonObject.SqlHistory.Save();         // SQL命令履歴を保存する
                // The size is copied before SaveSettings so that the next start restores it,
                // subject to the constructor's 640x400 minimum.
                permObject.Width = this.Width;
                permObject.Height = this.Height;
                permObject.SaveSettings();              // ユーザ命令履歴を含めて保存する(アプリ連携)

                Logging.AddLog("アプリケーションを終了しました。", MyLogType.Info);
            }
            catch (Exception ex)
            {
                Logging.AddLog("終了処理での例外。" + ex.Message, MyLogType.FatalError);
            }
            finally
            {
                SetStatusBarLabel("終了処理が終了しました。", "OK");
            }
        }
        private void mnuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// CurrentServer is set to the dialog value, or to "localhost" when empty, before
        /// LoginAction runs. LoginAction itself receives the raw dialog value. The window title is
        /// built from CurrentServer and CurrentUser only after a successful login.
        /// </summary>
        private void mnuDbLogin_Click(object sender, EventArgs e)
        {
            LoginDlg frmLogin = new LoginDlg();
            if (frmLogin.ShowDialog() == DialogResult.OK)
            {
                if (frmLogin.Server == "")
                {
                    CommonObject.CurrentServer = "localhost";
                }
                else
                {
                    CommonObject.CurrentServer = frmLogin.Server;
                }

                if (LoginAction(frmLogin.Server, frmLogin.UserID, frmLogin.Password))
                {
                    this.Text = "MySQL " + CommonObject.CurrentServer + " - "+ CommonObject.CurrentUser;
                    Logging.AddLog("ログインしました。server="+CommonObject.CurrentServer+";uid=" + CommonObject.CurrentUser, 0); 
                }
                else            // ログインできなかったらツールバーボタンを無効にする
                {
                    SetStatusBarLabel("ログインできませんでした。", "Warning");
                    MenuControl(false);
                }
            }
        }
        /// <summary>
        /// The toolbar login button reuses the menu handler, so both paths behave the same.
        /// </summary>
        private void tbnLogin_Click(object sender, EventArgs e)
        {
            mnuDbLogin_Click(sender, e);
        }

        /// <summary>
        /// メニューとツールバーの状態を MySQLのログイン状態に応じて変更する
        /// </summary>
        /// <param name="enable"></param>
        private void MenuControl(bool enable)
        {
            foreach(ToolStripItem t1 in menuStrip1.Items)
                t1.Enabled = enable;
            foreach (ToolStripItem t2 in toolStrip1.Items)
                t2.Enabled = enable;

            // not enabled menu item
            tbnLogin.Enabled = true;
            mnuDatabase.Enabled = true;
            mnuDbNew.Enabled = enable;
            mnuDbReplication.Enabled = enable;
            mnuDbDelete.Enabled = enable;
            mnuHelp.Enabled = true;
            mnuHelpMySQLInfo.Enabled = enable;
        }

        /// <summary>
        /// 状態バー（画像＋文字列）を変更する
        /// </summary>
        protected void SetStatusBarLabel(string msg, string imageKey)
        {
            statusLabel1.Text = msg;
            if (imageKey == null || imageKey == "")
            {
                statusLabel1.Image = null;
                return;                
            }

            statusLabel1.Image = imageList1.Images[imageKey];
            if (imageKey == "Stop" || imageKey == "Warning")
            {
                Console.Beep();
            }
        }

        /// <summary>
        /// Root下にあるデータベース群を表示する
        /// </summary>
        /// <param name="databases">MyDbCollelction.OnConnectによって作成される</param>
        protected void ShowDatabases(DatabaseObject[] databases)
        {
            this.treeView1.Nodes[0].Nodes.Clear();
            for (int i = 0; i < databases.Length; i++)
            {
                if (databases[i].Name.ToLower() == "mysql" || databases[i].Name.ToLower() == "information_schema")
                {
                    this.treeView1.Nodes[0].Nodes.Add("db" + i, databases[i].Name,"DBSYS","DBSYS");
                }
                else
                {
                    this.treeView1.Nodes[0].Nodes.Add("db" + i, databases[i].Name, "db", "db");
                }
            }

            treeView1.Nodes[0].Nodes.Add("users", "ユーザ", "user", "user");

            // SQLO(s)フォルダの表示か非表示を処理する
            // もし設定されていたらツリーに追加する
            if (permObject.UserDirectory.Length > 0)
            {
                // The folder node's key is the root directory with backslashes turned into forward
                // slashes, for example "C:\sql" becomes "C:/sql". The node is kept in
                // userDir.RootNode so its name can be restored later.
                userDir.RootNode = treeView1.Nodes[0].Nodes.Add(userDir.RootDir.Replace('\\', '/'), "SQLフォルダ", "sqls", "sqls");
            }

            this.treeView1.Nodes[0].Expand();
        }

        /// <summary>
        /// ツリーのノードをクリックしたら
        /// rootの場合はデータベース一覧を左のリストビューに表示する
        /// databaseの場合は、そのデータベースに含まれるオブジェクト群を表示する
        /// tableの場合はそのテーブルのcolumnsを表示する
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            SqlCommand = "";
            if (CommonObject.CurrentConnection == null)
                return;

            if (mnuEditDataEnable.Checked)      // データ編集モードで、オブジェクトを変更するわけにはいかない
            {
                MessageBox.Show("データ編集の途中でオブジェクトを変更しようとしました。編集を完了しないとデータが壊れる恐れがあります。",
                    "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            treeView1.SelectedNode = e.Node;    // Mono は選択の前に呼ぶ (子ノードを作り直すと選択が次のノードに移る)
            SelectOffset = 0;
            // The root node shows the database list in the right pane instead of calling
            // ShowSelectedNodeObject.
            if (e.Node == treeView1.Nodes[0])
            {
                ShowRootObjects();
                return;
            }

            if (e.Node.ImageKey == "db" || e.Node.ImageKey == "DBSYS")
            {
                dbName = e.Node.Text;
                SetStatusBarLabel(dbName, "OK");
            }
            else if (
                e.Node.ImageKey == "table"  ||
                e.Node.ImageKey == "view"   || 
                e.Node.ImageKey == "stproc" || 
                e.Node.ImageKey == "trigger")
            {
                dbName = e.Node.Parent.Text;    // 開いている別のデータベースのオブジェクトもある
                tableName = e.Node.Text;
                SetStatusBarLabel(dbName + "/" + tableName, "OK");
            }

            ShowSelectedNodeObject(e.Node);
        }

        /// <summary>
        /// 左TreeNode選択により右画面に表示する
        /// </summary>
        /// <param name="Node"></param>
        private void ShowSelectedNodeObject(TreeNode Node)
        {
            switch (Node.ImageKey)
            {
                case "user":
                    mnuUserAdmin_Click(this, System.EventArgs.Empty);
                    NavigateButtons(false);
                    break;
                case "sqls":            // sql記述フォルダ
                    // An empty root directory disables the SQL folder node. The status shows a
                    // Stop message and the view is left unchanged.
                    if (userDir.RootDir.Length == 0)
                    {
                        SetStatusBarLabel("このノードは現在無効になっています。", "Stop");
                        return;
                    }
                    this.listView1.Visible = true;
                    this.dataGridView1.Visible = false;
                    this.dataGridView2.Visible = false;

                    Node.Nodes.Clear();
                    // Restores the node key from the stored root node before its contents are
                    // listed again.
                    Node.Name = userDir.RootNode.Name;      // Sqlフォルダ表示の際に削除されるので元に戻す
                    UserDirectory.GetFolderContents(Node);  // rootに何も入っていない時は表示なし
                    ShowFolderContents(Node);
                    NavigateButtons(false);
                    break;
                case "sql":
                    listView1.Visible = true;
                    dataGridView1.Visible = false;
                    dataGridView2.Visible = false;
                    NavigateButtons(false);
                    break;
                case "folder":
                    listView1.Visible = true;
                    dataGridView1.Visible = false;
                    dataGridView2.Visible = false;
                    Node.Nodes.Clear();
                    UserDirectory.GetFolderContents(Node);
                    ShowFolderContents(Node);
                    NavigateButtons(false);
                    break;
                case "DBSYS":
                    Node.Nodes.Clear();
                    ShowDatabaseObjects(Node);
                    NavigateButtons(false);
                    break;
                case "db":
                    // Only user databases enable the find button; system databases skip this step.
                    this.tbnFind.Enabled = true;
                    Node.Nodes.Clear();
                    ShowDatabaseObjects(Node);
                    NavigateButtons(false);
                    break;
                case "table":
                    dataGridView1.Visible = true;
                    dataGridView2.Visible = false;
                    listView1.Visible = false;
                    // Rebuilds the table's index and column children before its data or structure
                    // is shown.
                    EnumTableObjects(Node);
                    // With Ctrl held, the click only expands the freshly built children and loads
                    // no data.
                    if (treeView1_CtrlKey)
                    {
                        // Ctrl + リーフクリック
                        this.treeView1.SelectedNode.Expand();
                    }
                    else
                    {
                        // The checked state of mnuPopup2Desc, set by SetDescDataMenu, keeps
                        // structure mode in effect as the user moves between tables.
                        if (mnuPopup2Desc.Checked)          // 現在構造を見ているなら
                        {
                            ShowTableDescribe(Node);        // 構造を見せる
                        }
                        else
                        {
                            ShowTableContent(Node);         // データを見せる
                        }
                    }

                    // 表示対象がデータベースのテーブルえあるから
                    // ページの移動メニューを有効にする
                    NavigateButtons(true);
                    break;
                // Views get no child nodes; only their data or structure is shown.
                case "view":
                    dataGridView1.Visible = true;
                    dataGridView2.Visible = false;
                    listView1.Visible = false;
                    if (!mnuPopup2Desc.Checked)             // 現在構造を見ていないなら
                    {
                        ShowTableContent(Node);
                    }
                    else
                    {
                        ShowTableDescribe(Node);
                    }

                    // 表示対象がデータベースのビューであるから
                    // ページの移動メニューを有効にする
                    NavigateButtons(true);
                    break;
                case "index":
                    NavigateButtons(false);
                    break;
                case "stproc":      // Sstored procedure
                    dataGridView2.Visible = true;
                    dataGridView1.Visible = false;
                    listView1.Visible = false;

                    // The data source is cleared before the rows and columns, so the grid can be
                    // filled by hand with one definition cell 1024 pixels wide.
                    dataGridView2.DataSource = null;
                    dataGridView2.Rows.Clear();
                    dataGridView2.Columns.Clear();

                    dataGridView2.Columns.Add("column1", "定義");
                    dataGridView2.Columns[0].Width = 1024;
                    dataGridView2.Rows.Add();

                    dataGridView2.Rows[0].Cells[0].Value = DbUtils.GetShowCreateProc(dbName, tableName);
                    NavigateButtons(false);
                    break;
                case "trigger":     // trigger
                    dataGridView2.Visible = true;
                    dataGridView1.Visible = false;
                    listView1.Visible = false;

                    dataGridView2.DataSource = null;
                    dataGridView2.Rows.Clear();
                    dataGridView2.Columns.Clear();

                    dataGridView2.Columns.Add("column1", "定義");
                    dataGridView2.Columns[0].Width = 1024;
                    dataGridView2.Rows.Add();

                    dataGridView2.Rows[0].Cells[0].Value = DbUtils.GetShowCreateTrigger(dbName, tableName);
                    NavigateButtons(false);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// ページ移動ボタンの表示を切り替える
        /// </summary>
        private void NavigateButtons(bool flag)
        {
            tbnFirstPage.Visible = flag;
            tbnLastPage.Visible = flag;
            tbnNextPage.Visible = flag;
            tbnPreviousPage.Visible = flag;
        }
        /// <summary>
        /// 指定されたテーブルのCollumn情報を取得する
        /// </summary>
        private void EnumTableObjects(TreeNode Node)
        {
            string[] path = Node.Name.Split('/');

            Node.Nodes.Clear();
            foreach(MyObject obj in currentObjects)
            {
                string[] owner = obj.Owner.Split('/');
                if (obj.Type == MyObjectType.Index && owner[1] == path[1])
                {
                    if (obj.Name == "PRIMARY")
                    {
                        Node.Nodes.Add(Node.Name + "/" + obj.Name, obj.Name, "pkey", "pkey");
                    }
                    else
                    {
                        Node.Nodes.Add(Node.Name + "/" + obj.Name, obj.Name, "index", "index");
                    }
                }
            }

            DataTable tableDesc = DbUtils.GetTableDesc(path[0],path[1]);
            foreach(DataRow row in tableDesc.Rows)
            {
                Node.Nodes.Add (Node.Name + "/" + row[0].ToString(), row[0].ToString(), "column", "column");
            }
        }

        /// <summary>
        /// socket上にあるデータベースを表示する
        /// </summary>
        private void ShowRootObjects()
        {
            listView1.Visible = true;
            dataGridView1.Visible = false;
            dataGridView2.Visible = false;

            // BeginUpdate and EndUpdate wrap the refill so the list redraws once.
            listView1.BeginUpdate();
            listView1.Items.Clear();
            foreach(DatabaseObject db in dbCollection)
            {
                if (db.Name == "mysql" || db.Name == "information_schema")
                {
                    listView1.Items.Add("dbsys/" + db.Name, db.Name, "dbsys");
                }
                else
                {
                    listView1.Items.Add("db/" + db.Name, db.Name, "db");
                }
            }

            listView1.Items.Add("users", "ユーザ", "user");
            if (permObject.UserDirectory.Length > 0)
            {
                listView1.Items.Add(userDir.RootDir.Replace('\\', '/'), "SQLフォルダ", "sqls");
            }
            listView1.EndUpdate();
        }

        /// <summary>
        /// 指定されたデータベースに含まれるオブジェクト群を表示する
        /// Table or View or StoredProcedure 
        /// 右測(ListView 左TreeNode)に表示する
        /// </summary>
        private void ShowDatabaseObjects(TreeNode node)
        {
            listView1.Visible = true;
            dataGridView1.Visible = false;
            dataGridView2.Visible = false;

            currentObjects = new MyObjectCollection(CommonObject.CurrentConnection, node.Text);
            listView1.Items.Clear();
            listView1.BeginUpdate();
            foreach (MyObject obj in currentObjects)
            {
                string imageKey = MyObjectCollection.MyObjectTypeToString(obj.Type);
                if (obj.Type != MyObjectType.Index)
                {
                    node.Nodes.Add(node.Text + "/" + obj.Name, obj.Name, imageKey, imageKey);
                    listView1.Items.Add(node.Text + "/" + obj.Name, obj.Name, imageKey);
                }
                else
                {
                    // indexはtableの下につける
                    foreach (TreeNode t in node.Nodes)
                    {
                        // The second segment of the owner is the table name compared against each
                        // table node's text.
                        string[] owner = obj.Owner.Split('/');
                        if (t.Text == owner[1] && t.ImageKey=="table")
                        {
                            t.Nodes.Add(t.Name + "/" + obj.Name, obj.Name, "index", "index");
                        }
                    }
                }
            }

            listView1.EndUpdate();
        }

        /// <summary>
        /// Tableオブジェクトの内容を右画面に表示する(リストビューではない)
        /// dataGridView1 を使用する
        /// </summary>
        private void ShowTableContent(TreeNode node)
        {
            listView1.Visible = false;
            dataGridView1.Visible = true;
            dataGridView2.Visible = false;

            timer1.Enabled = true;
            timer1.Start();

            this.dataGridView1.Enabled = false;
            this.statusProgressBar1.Visible = true;
            dataGridView1.DataSource = null;

            this.UseWaitCursor = true;
            tbnLastPage.Enabled = true;

            SetStatusBarLabel("データを取得中です。データが多い場合、時間がかかることがあります。", "Clock");

            try
            {
                if (!backgroundTask1)
                {
                    backgroundTask1 = true;
                    this.backgroundWorker1.RunWorkerAsync();                  // バックグラウンド(データ取得)を起動する このスレッドに返る backgroundWorker1_RunWorkerCompleted
                }
                else
                {
                    backgroundReload1 = true;                                 // 取得中なら、終わってから取得し直す
                }
            }
            catch (Exception e)
            {
                string msg = "致命的例外が発生したためクエリーを続行できません。";
                MessageBox.Show(msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Logging.AddLog(msg+ "Database=" + this.dbName + "   TableName="+this.tableName+e.Message, MyLogType.FatalError);
            }           
        }

        /// <summary>
        /// マニュアル(マルチスレッド中)で起動する
        /// SQLを実行するThreadで、GUIの操作を行うのは禁忌
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            if (Paging <= 0)
            {
                dataTable1 = DbUtils.QueryTable(dbName, tableName);
            }
            else
            {
                dataTable1 = DbUtils.QueryTable(dbName, tableName, SelectOffset, this.Paging);
            }
        }


        /// <summary>
        /// バックグラウンドでのデータ取得完了後に呼ばれ、取得したデータを表示する
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            backgroundTask1 = false;
            if (backgroundReload1)      // 取得中に別のテーブル・ページ・最新の状態を求められたので、取得し直す
            {
                backgroundReload1 = false;
                backgroundTask1 = true;
                this.backgroundWorker1.RunWorkerAsync();
                return;
            }
            // A failed fetch binds nothing, so rows from the previous table are not left on
            // screen.
            if (e.Error != null) dataTable1 = null;     // 取得に失敗した (前のテーブルのデータは見せない)
            // Mono の DataGridView は byte[] の列 (BLOB) を作らないので、前のテーブルで足した列を消してから、テーブルと同じ位置に列を足す
            dataGridView1.Columns.Clear();
            dataGridView1.DataSource = dataTable1;
            // Any table column the grid did not generate is added as a read-only text column at
            // the same position, so the grid order matches the table.
            if (dataTable1 != null)
                foreach (DataColumn col in dataTable1.Columns)
                    if (!dataGridView1.Columns.Contains(col.ColumnName))
                    {
                        DataGridViewTextBoxColumn blobColumn = new DataGridViewTextBoxColumn();
                        blobColumn.Name = blobColumn.DataPropertyName = blobColumn.HeaderText = col.ColumnName;
                        blobColumn.ReadOnly = true;	// Windows の画像の列と同じく、文字では編集しない
                        dataGridView1.Columns.Insert(col.Ordinal, blobColumn);
                    }
            timer1.Enabled = false;
            this.statusProgressBar1.Visible = false;
            this.statusProgressBar1.Value = 0;
            if (dataTable1 == null)     // テーブルがない、接続が切れたなど
            {
                SetStatusBarLabel("データを取得できませんでした。" + dbName + "/" + tableName, "Stop");
            }
            else if (Paging <= 0)
            {
                NavigateButtons(false);
                SetStatusBarLabel("データ取得完了 " + dbName + "/" + tableName, "OK");
            }
            else if (DbUtils.IsView(dbName,tableName))
            {
                NavigateButtons(true);
                SetStatusBarLabel("データ取得完了 " + dbName + "/" + tableName +" ("+SelectOffset.ToString()+")", "OK");
            }
            else
            {
                NavigateButtons(true);
                SetStatusBarLabel(dbName + "/" + tableName + " (" + SelectOffset.ToString() + "/" + DbUtils.GetTableRowCount(dbName, tableName) + ")", "OK");
            }

            // Focus and editing return only after the grid is rebound.
            this.dataGridView1.Focus();
            dataGridView1.Enabled = true;

            this.UseWaitCursor = false;
            // Records the plain SELECT for the current table and its database; the offset and page
            // size are not included.
            CommonObject.LastSelectCommand = "SELECT * FROM " + tableName;
            CommonObject.LastUsedDB = dbName;
        }

        /// <summary>
        /// Tableオブジェクトの内容を右画面に表示する(リストビューではない)
        /// </summary>
        private void ShowTableContent(ListViewItem item)
        {
            listView1.Visible = false;
            dataGridView1.Visible = true;
            dataGridView2.Visible = false;

            SetStatusBarLabel("データを取得中です。データが多い場合、時間がかかることがあります。", "Clock");

            this.UseWaitCursor = true;
            this.dataGridView1.Enabled = false;
            this.statusProgressBar1.Visible = true;
            timer1.Enabled = true;
            timer1.Start();
            tbnLastPage.Enabled = true;
            if (!backgroundTask1)
            {
                backgroundTask1 = true;
                this.backgroundWorker1.RunWorkerAsync();
            }
            else
            {
                backgroundReload1 = true;       // 取得中なら、終わってから取得し直す
            }
        }

        /// <summary>
        /// Tableオブジェクトの構造を右画面に表示する(リストビューではない)
        /// </summary>
        private void ShowTableDescribe(TreeNode node)
        {
            listView1.Visible = false;
            dataGridView1.Visible = false;
            dataGridView2.Visible = true;

            if (dbName == "") return;

            // Rows and columns are cleared before rebinding so columns from a hand-filled
            // definition grid do not remain.
            dataGridView2.Rows.Clear();
            dataGridView2.Columns.Clear();
            dataGridView2.DataSource = DbUtils.GetTableDesc(dbName, tableName);
            SetStatusBarLabel(dbName + "/" + tableName, "OK");
        }

        /// <summary>
        /// Tableオブジェクトの構造を右画面に表示する(リストビューではない)
        /// </summary>
        private void ShowTableDescribe(ListViewItem item)
        {
            dataGridView1.Visible = false;
            dataGridView2.Visible = true;

            if (dbName == "") return;

            dataGridView2.Columns.Clear();
            dataGridView2.DataSource = DbUtils.GetTableDesc(dbName, tableName);
            SetStatusBarLabel(dbName + "/" + tableName, "OK");
        }

        /// <summary>
        /// SQLフォルダの内容を右画面のリストビューに表示する
        /// </summary>
        private void ShowFolderContents(TreeNode node)
        {
            listView1.Items.Clear();
            
            foreach (TreeNode n in node.Nodes)
            {
                ListViewItem item = new ListViewItem();
                item.Text = n.Text;
                item.Name = n.Name;
                item.ImageKey = n.ImageKey;
                listView1.Items.Add(item);
            }
        }

        /// <summary>
        /// 右画面の表示を切り替える
        /// </summary>
        private void mnuViewDesc_Click(object sender, EventArgs e)
        {
            try
            {
                if (!dataGridView2.Visible &&       // データビューから構造ビューに切り替えるとき
                    ((dataGridView1.Visible && (listView1.SelectedItems.Count > 0 || treeView1.SelectedNode.ImageKey == "table")) ||
                     (listView1.SelectedItems.Count > 0 && listView1.SelectedItems[0].ImageKey == "table")))
                {
                    SetDescDataMenu(true);            // true->構造表示
                    if (listView1.SelectedItems.Count > 0)
                    {
                        ShowTableDescribe(listView1.SelectedItems[0]);
                    }
                    else if (treeView1.SelectedNode.ImageKey == "table")
                    {
                        ShowTableDescribe(treeView1.SelectedNode);
                    }
                }
                else if (dataGridView2.Visible)     // 構造ビューからデータビューに切り替えるとき
                {
                    SetDescDataMenu(false);        // false -> データ表示に切り替え
                    if (listView1.SelectedItems.Count > 0)
                    {
                        ShowTableContent(listView1.SelectedItems[0]);
                    }
                    else if (treeView1.SelectedNode.ImageKey == "table")
                    {
                        ShowTableContent(treeView1.SelectedNode);
                    }
                }
                else
                {
                    SetDescDataMenu(false);
                    SetStatusBarLabel("検索ダイアログからの表示モードでは対象テーブルが特定できません。対象テーブルを選んでからやり直してください。", "Warning");
                }
            }            
            catch (Exception ex)
            {
                Logging.AddLog("データ/構造表示切替：" + ex.Message, MyLogType.FatalError);
                this.SetStatusBarLabel("例外が発生", "Stop");
            }
        }

        /// <summary>
        /// データ/構造メニューの表示を切り替える
        /// </summary>
        private void SetDescDataMenu(bool desc)
        {
            if (desc)           // 構造を表示
            {
                mnuViewDesc.Image = imageList1.Images["data"];
                mnuViewDesc.Text = "データを表示";
                mnuPopup2Desc.Checked = true;
                tbnViewDesc.ToolTipText = "データを表示";

                tbnViewDesc.Image = mnuViewDesc.Image;
                dataGridView1.Visible = false;
                if (this.dataGridView2.DataSource != null)
                {
                    dataGridView2.Visible = !dataGridView1.Visible;
                }
            }
            else                // データを表示
            {
                mnuViewDesc.Image = imageList1.Images["desc"];
                mnuViewDesc.Text = "構造を表示";
                mnuPopup2Desc.Checked = false;
                tbnViewDesc.ToolTipText = "構造を表示";

                tbnViewDesc.Image = mnuViewDesc.Image;
                if (dataGridView1.DataSource != null)
                {
                    dataGridView1.Visible = true;
                }
                dataGridView2.Visible = false;
            }
        }

        /// <summary>
        /// データグリッド表示と構造表示を切り替える
        /// </summary>
        private void tbnViewDesc_Click(object sender, EventArgs e)
        {
            mnuViewDesc_Click(sender, e);
        }

        private void mnuViewLargeIcon_Click(object sender, EventArgs e)
        {
            this.listView1.View = View.LargeIcon;
        }

        private void mnuViewList_Click(object sender, EventArgs e)
        {
            this.listView1.View = View.List;
        }

        /// <summary>
        /// ListView上(left)のプロパティ
        /// DB object
        ///      db
        ///      table
        ///      view
        /// </summary>
        private void mnuViewProperty_Click(object sender, EventArgs e)
        {
            string imageKey;
            if (listView1.Focused && listView1.SelectedItems.Count > 0)
            {
                imageKey = listView1.SelectedItems[0].ImageKey;
            }
            else if (treeView1.Focused && treeView1.SelectedNode != null)
            {
                imageKey = treeView1.SelectedNode.ImageKey;
                if (imageKey == "column" || imageKey == "index" || imageKey == "pkey")
                {
                    string[] path = treeView1.SelectedNode.Name.Split('/');
                    this.dbName = path[0];
                    this.tableName = path[1];
                }
                else if (imageKey == "table" || imageKey == "view" || imageKey == "stproc" || imageKey == "trigger")
                {
                    this.dbName = treeView1.SelectedNode.Parent.Text;   // 選択したノードのデータベース
                    this.tableName = treeView1.SelectedNode.Text;       // キーボードで選んだときはクリックで設定されない
                }
            }
            else
            {
                return;
            }

            switch (imageKey.ToLower())      // ツリーの管理用データベースは "DBSYS"
            {
                case "user":
                    SetStatusBarLabel("このオブジェクトのプロパティは表示できません。", "Warning");
                    break;
                case "dbs":     // socketにぶら下がった部分
                    this.UseWaitCursor = true;
                    mnuHelpMySQLInfo_Click(sender, e);
                    this.UseWaitCursor = false;
                    break;
                case "db":
                case "dbsys":                     // database
                    // The database name comes from whichever control has focus.
                    if (listView1.Focused)
                    {
                        this.dbName = listView1.SelectedItems[0].Text;
                    }
                    else
                    {
                        this.dbName = treeView1.SelectedNode.Text;
                    }
                    DbPropertyDlg frmDb = new DbPropertyDlg(dbName);
                    frmDb.ShowDialog();
                    break;
                case "table":                   // mysql tableオブジェクト
                    TablePropertyDlg frmTable = new TablePropertyDlg(dbName, tableName);
                    frmTable.ShowDialog();
                    break;
                case "view":                    // mysql viewオブジェクト
                    ViewPropertyDlg frmView = new ViewPropertyDlg(dbName, tableName);
                    frmView.ShowDialog();
                    break;
                case "pkey":                     // mysql indexオブジェクト
                    IndexPropertyDlg frmPkey = new IndexPropertyDlg(dbName, tableName, treeView1.SelectedNode.Text);
                    frmPkey.ShowDialog();
                    break;
                case "index":                    // mysql indexオブジェクト
                    IndexPropertyDlg frmIndex = new IndexPropertyDlg(dbName, tableName, treeView1.SelectedNode.Text);
                    frmIndex.ShowDialog();
                    break;
                case "stproc":                  // mysql stored procedure
                    StProcPropertyDlg frmStProc = new StProcPropertyDlg(dbName, tableName);
                    frmStProc.ShowDialog();
                    break;
                case "trigger":                 // mysql trigger
                    TriggerPropertyDlg frmTrigger = new TriggerPropertyDlg(dbName, tableName);
                    frmTrigger.ShowDialog();
                    break;
                case "column":                  // mysql column
                    ColumnPropertyDlg frmColumn = new ColumnPropertyDlg(dbName, tableName, treeView1.SelectedNode.Text);
                    frmColumn.ShowDialog();
                    break;
                // SQL files and documents both open the file property dialog with the item's key,
                // which is passed as the file path.
                case "sql":                           // sqlファイル
                    if (treeView1.Focused)
                    {
                        FilePropertyDlg frmFile = new FilePropertyDlg(treeView1.SelectedNode.Name);
                        frmFile.ShowDialog();
                    }
                    else
                    {
                        FilePropertyDlg frmFile = new FilePropertyDlg(listView1.SelectedItems[0].Name);
                        frmFile.ShowDialog();
                    }
                    break;
                case "document":                    // sqlファイル
                    if (treeView1.Focused)
                    {
                        FilePropertyDlg frmFile = new FilePropertyDlg(treeView1.SelectedNode.Name);
                        frmFile.ShowDialog();
                    }
                    else
                    {
                        FilePropertyDlg frmFile = new FilePropertyDlg(listView1.SelectedItems[0].Name);
                        frmFile.ShowDialog();
                    }
                    break;
                // Starts process1 with the SQL folder key, which is the root directory with
                // forward slashes, as built by ShowDatabases or ShowRootObjects.
                case "sqls":                    // sql記述フォルダ
                    if (treeView1.Focused)
                    {
                        process1.StartInfo.FileName = treeView1.SelectedNode.Name;
                    }
                    else
                    {
                        process1.StartInfo.FileName = listView1.SelectedItems[0].Name;
                    }
                    process1.Start();
                    break;
            }
        }

        /// <summary>
        /// データ表示中であればMySQLに接続しなおしてデータを取得処理する
        /// データ構造であれば構造を取得しなおす
        /// </summary>
        private void mnuViewRefresh_Click(object sender, EventArgs e)
        {
            if (dataGridView1.Visible)
            {
                timer1.Enabled = true;
                timer1.Start();
                this.dataGridView1.Enabled = false;
                this.statusProgressBar1.Visible = true;
                this.UseWaitCursor = true;
                SetStatusBarLabel("データを取得中です。データが多い場合、時間がかかることがあります。", "Clock");

                if (!backgroundTask1)
                {
                    backgroundTask1 = true;
                    this.backgroundWorker1.RunWorkerAsync();
                }
                else
                {
                    backgroundReload1 = true;   // 取得中なら、終わってから取得し直す
                }
            }
            else if (dataGridView2.Visible)
            {
                ShowTableDescribe(treeView1.SelectedNode);
            }
            else if (treeView1.Focused)
            {
                if (this.treeView1.SelectedNode == null)
                {
                    this.treeView1.SelectedNode = this.treeView1.Nodes[0];
                }
                this.treeView1.SelectedNode.Expand();
                // The root node has no case in ShowSelectedNodeObject, so it is handled here
                // through ShowRootObjects.
                if (this.treeView1.SelectedNode == this.treeView1.Nodes[0])
                {
                    ShowRootObjects();
                }
                else
                {
                    ShowSelectedNodeObject(this.treeView1.SelectedNode);
                }
            }
            else if (listView1.Visible)
            {
                ShowSelectedNodeObject(this.treeView1.SelectedNode);
            }
        }
    }
}
