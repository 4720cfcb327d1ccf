/*
 * Drives the session dialogs (login, first-run setup, options, about box, registration and
 * samples) through UiHelper.ShowAndAnswer. That helper shows a dialog and runs a callback that
 * fills its controls and clicks a button. The test then checks the returned DialogResult and the
 * values the dialog exposes. Start loads settings into a new Serializer and installs it as
 * CommonObject.PermObject, so calling it again after a save reads back what was stored, as a
 * restart would. Tests that change settings run inside SavedSettings, and tests that log in call
 * Reconnect in finally so later tests keep the shared test connection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using MyWinGUI;
using Xunit;

namespace MyWinGUI.Tests
{
    /// <summary>
    /// ログイン、初回セットアップ、オプション、バージョン情報、ユーザー登録、サンプルの各ダイアログ
    /// </summary>
    public class SessionDialogsTests
    {
        // 設定 (レジストリと共有の設定オブジェクト) を退避し、Dispose で元に戻す
        // プログラムの起動と同じく設定を読み込む (MainForm のコンストラクタ)
        private static Serializer Start()
        {
            // A new instance on every call means later calls see only what was saved to storage,
            // not values still held in an earlier instance.
            Serializer perm = new Serializer();
            perm.LoadSettings();
            // LogFile is overridden after loading, so logging during these tests goes to a
            // test-named file rather than the saved setting.
            perm.LogFile = "t4_wing.log";
            // Dialogs and helpers that use the shared settings read this field, so it must be set
            // before any dialog is shown.
            CommonObject.PermObject = perm;
            return perm;
        }

        // MainForm.LoginAction と同じ手順 (接続してデータベースを列挙する)
        private static bool LoginAction(string server, string user, string pwd)
        {
            // Any exception from connecting or enumerating, such as a refused password, becomes
            // false so tests can assert refusal; success also needs at least one visible database.
            try
            {
                CommonObject.MyConnect(server, user, pwd);
                return new MyDbCollection().EnumDatabases(CommonObject.CurrentConnection) > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // テストの共有接続に戻す
        private static void Reconnect()
        {
            // The connection left by a test login may belong to another user or use another
            // charset; dropping it first and reopening with the test credentials and an empty
            // server restores the shared state.
            CommonObject.MyDisconnect();
            CommonObject.MyConnect("", TestDb.User, TestDb.Password);
        }

        private static void SetText(Form d, string name, string text)
        {
            // Typed as Control, so the same helper sets the text of TextBox and ComboBox controls
            // alike.
            UiHelper.Find<Control>(d, name).Text = text;
        }

        private static void Click(Form d, string name)
        {
            // PerformClick raises the button's Click, which is what ends the modal dialog with its
            // result.
            UiHelper.Find<Button>(d, name).PerformClick();
        }

        // ノードに SQL フォルダの中身を作り、ファイル名を返す (MainForm の SQLフォルダ ノード)
        private static List<string> FolderNode(UserDirectory userDir)
        {
            // The folder path is put into Name with backslashes turned into slashes before
            // GetFolderContents adds the node's children.
            TreeNode node = new TreeNode("SQLフォルダ");
            node.Name = userDir.RootDir.Replace('\\', '/');
            UserDirectory.GetFolderContents(node);
            List<string> names = new List<string>();
            // Each entry is text and image key joined by a colon, such as "a.sql:sql", so one
            // comparison checks both the name and the icon.
            foreach (TreeNode n in node.Nodes) names.Add(n.Text + ":" + n.ImageKey);
            return names;
        }

        // 1. ログイン: 最近のサーバーと前回のユーザーが次のログインで候補に出る。誤ったパスワードは拒否される
        [Fact]
        public void LoginRemembersServerAndRefusesWrongPassword()
        {
            // CREATE OR REPLACE keeps the test rerunnable if an earlier run left the user behind;
            // the finally block drops it again.
            TestDb.Connect();
            DbUtils.Execute(null, "CREATE OR REPLACE USER 't4_semi'@'localhost' IDENTIFIED BY 'p;w=1'");
            using (new SavedSettings())
            {
                try
                {
                    Serializer perm = Start();
                    // Clearing all three recent-server slots and the user means anything the
                    // second dialog offers can only come from this login.
                    perm.Server1 = perm.Server2 = perm.Server3 = "";
                    perm.UserID = "";

                    LoginDlg frm1 = new LoginDlg();
                    DialogResult result = UiHelper.ShowAndAnswer(frm1, d =>
                    {
                        UiHelper.Find<ComboBox>(d, "cbxServer").Text = "127.0.0.1";
                        SetText(d, "txtUserID", TestDb.User);
                        SetText(d, "txtPassword", TestDb.Password);
                        Click(d, "btnOK");
                    });
                    Assert.Equal(DialogResult.OK, result);
                    // The dialog only collects the values; the connection is made by LoginAction,
                    // after which CurrentServer reports the address typed into the combo box.
                    Assert.True(LoginAction(frm1.Server, frm1.UserID, frm1.Password));
                    Assert.Equal("127.0.0.1", CommonObject.CurrentServer);

                    // 終了時の保存 (MainForm_FormClosing) と次の起動
                    perm.SaveSettings();
                    // Reloading after SaveSettings stands in for the next program start; the
                    // second dialog then shows what was stored.
                    Start();
                    object[] servers = null;
                    string user = null;
                    LoginDlg frm2 = new LoginDlg();
                    UiHelper.ShowAndAnswer(frm2, d =>
                    {
                        ComboBox cbx = UiHelper.Find<ComboBox>(d, "cbxServer");
                        // Items are copied out inside the callback because the dialog is closed
                        // once ShowAndAnswer returns.
                        servers = new object[cbx.Items.Count];
                        cbx.Items.CopyTo(servers, 0);
                        user = UiHelper.Find<TextBox>(d, "txtUserID").Text;
                        SetText(d, "txtPassword", "t4_wrong");
                        Click(d, "btnOK");
                    });
                    // Exactly one entry is expected because the three slots were empty before the
                    // first login.
                    Assert.Equal(new object[] { "127.0.0.1" }, servers);
                    Assert.Equal(TestDb.User, user);
                    Assert.Equal("", frm2.Server);           // 空欄は localhost
                    Assert.False(LoginAction(frm2.Server, frm2.UserID, frm2.Password));   // 「ログインできませんでした。」
                    Assert.True(LoginAction("", "t4_semi", "p;w=1"));      // ; や = を含むパスワード
                }
                finally
                {
                    // Reconnect runs before the DROP because the last successful login was as
                    // t4_semi; the DROP then runs on the shared test connection.
                    Reconnect();
                    DbUtils.Execute(null, "DROP USER IF EXISTS 't4_semi'@'localhost'");
                }
            }
        }

        // 2. 初回起動: セットアップを表示し、設定とインストール日を保存する。次の起動では表示しない。--setup で再表示
        [Fact]
        public void FirstStartShowsSetupAndKeepsItsSettings()
        {
            // The path is one level under a new test folder, and the later Directory.Exists check
            // confirms it exists after setup is accepted.
            string sqlDir = Path.Combine(TestDb.NewFolder("t4_setup"), "sql");
            using (new SavedSettings())
            {
                // Removing both values makes the next Start look like a first launch and leaves
                // the MySQL folder for the setup form to fill on its own.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SavedSettings.KeyName))
                {
                    key.DeleteValue("InstallDate", false);
                    key.DeleteValue("MySQL_Path", false);
                }
                Serializer permObject = Start();
                Assert.Equal(0, permObject.InstallDate.Length);        // セットアップを表示する条件

                string shownPath = null;
                DialogResult result = UiHelper.ShowAndAnswer(new SetupForm(), d =>
                {
                    // The path is read before OK; it is later expected to be a folder holding the
                    // mysql executable, with or without the .exe suffix.
                    shownPath = UiHelper.Find<TextBox>(d, "txtMySQLPath").Text;     // PATH 上の mysql の場所
                    SetText(d, "txtUserDirectory", sqlDir);
                    SetText(d, "txtTextEditor", "/usr/bin/editor");
                    Click(d, "btnOK");
                });
                Assert.Equal(DialogResult.OK, result);
                // InstallDate is written as today's short date string, which the next Start reads
                // back and CheckInstallDate accepts.
                permObject.SaveInstallDate();
                Assert.True(File.Exists(Path.Combine(shownPath, "mysql")) || File.Exists(Path.Combine(shownPath, "mysql.exe")));
                Assert.True(Directory.Exists(sqlDir));

                // 次の起動
                Serializer next = Start();
                Assert.Equal(DateTime.Today.ToShortDateString(), next.InstallDate);
                Assert.True(next.CheckInstallDate());
                Assert.Equal(shownPath, next.MySQL_Path);
                Assert.Equal(sqlDir, next.UserDirectory);
                Assert.Equal("/usr/bin/editor", next.TextEditor);

                // --setup: 保存した設定を表示し、キャンセルしてもインストール日は残る
                next.InstallDate = "";
                string editor = null;
                result = UiHelper.ShowAndAnswer(new SetupForm(), d =>
                {
                    editor = UiHelper.Find<TextBox>(d, "txtTextEditor").Text;
                    Click(d, "btnCancel");
                });
                Assert.Equal(DialogResult.Cancel, result);
                // The editor shown on the second setup form is the value saved by the first one.
                Assert.Equal("/usr/bin/editor", editor);
                Assert.Equal(DateTime.Today.ToShortDateString(), Start().InstallDate);
            }
        }

        // 3. オプション: 変更は再起動後も残り、効果がある (文字コード、ページング、SQLフォルダ、自動ログイン、ログ、エディタ)
        [Fact]
        public void OptionsAreKeptAcrossRestartAndTakeEffect()
        {
            // Five rows make a page size of 2 easy to check: the LIMIT query below must return
            // exactly 2.
            string db = TestDb.NewDatabase("t4_option");
            DbUtils.Execute(db, "CREATE TABLE t (id INT)");
            DbUtils.Execute(db, "INSERT INTO t VALUES (1), (2), (3), (4), (5)");
            string sqlDir = TestDb.NewFolder("t4_option_sql");
            File.WriteAllText(Path.Combine(sqlDir, "a.sql"), "SELECT 1;");
            string editor = Path.Combine(TestDb.NewFolder("t4_editor"), "edit.sh");
            // The script copies its first argument to the same name plus ".opened", so that file's
            // existence proves the editor was run with the SQL file path.
            File.WriteAllText(editor, "#!/bin/sh\ncp \"$1\" \"$1.opened\"\n");
            // The script must be executable because it is started directly, without a shell,
            // further down.
            Process.Start("chmod", "+x " + editor).WaitForExit();

            using (new SavedSettings())
            {
                try
                {
                    Serializer permObject = Start();
                    OptionDlg dlg = new OptionDlg();
                    // The dialog is filled from the loaded settings before showing; Paging is
                    // stored as a string, so it is parsed into the dialog's numeric value.
                    dlg.Charset = permObject.Charset;
                    dlg.AutoLogin = permObject.AutoLogin;
                    dlg.AutoLoginServer = permObject.AutoLoginServer;
                    dlg.AutoLoginUser = permObject.AutoLoginUser;
                    dlg.AutoLoginPassword = permObject.AutoLoginPassword;
                    dlg.LogEnable = permObject.LogEnable;
                    dlg.LogFile = permObject.LogFile;
                    dlg.UpdateConfirmation = permObject.UpdateConfirmation;
                    dlg.TextEditor = permObject.TextEditor;
                    dlg.UserDirectory = permObject.UserDirectory;
                    dlg.Paging = int.Parse(permObject.Paging);
                    dlg.MySqlCommand = permObject.mysqlCommand;
                    DialogResult result = UiHelper.ShowAndAnswer(dlg, d =>
                    {
                        // latin1 is chosen because it can be confirmed afterwards through the
                        // server's @@character_set_results.
                        UiHelper.Find<ComboBox>(d, "cbxCharset").SelectedItem = "latin1";
                        UiHelper.Find<CheckBox>(d, "chkAutoLogin").Checked = true;
                        SetText(d, "txtAutoLoginServer", "127.0.0.1");
                        SetText(d, "txtAutoLoginUser", TestDb.User);
                        SetText(d, "txtAutoLoginPassword", TestDb.Password);
                        UiHelper.Find<CheckBox>(d, "chkLogEnable").Checked = true;
                        SetText(d, "txtLogFile", "t4_option.log");
                        UiHelper.Find<CheckBox>(d, "chkUpdateConfirmation").Checked = false;
                        SetText(d, "txtTextEditor", editor);
                        SetText(d, "txtUserDirectory", sqlDir);
                        UiHelper.Find<NumericUpDown>(d, "nudPaging").Value = 2;
                        SetText(d, "txtMySqlCommand", "--table");
                        Click(d, "btnOK");
                    });
                    Assert.Equal(DialogResult.OK, result);
                    // mnuToolOption_Click と同じ代入
                    permObject.Charset = dlg.Charset;
                    permObject.AutoLogin = dlg.AutoLogin;
                    permObject.AutoLoginServer = dlg.AutoLoginServer;
                    permObject.AutoLoginUser = dlg.AutoLoginUser;
                    permObject.AutoLoginPassword = dlg.AutoLoginPassword;
                    permObject.LogEnable = dlg.LogEnable;
                    permObject.LogFile = dlg.LogFile;
                    permObject.UpdateConfirmation = dlg.UpdateConfirmation;
                    permObject.TextEditor = dlg.TextEditor;
                    permObject.UserDirectory = dlg.UserDirectory;
                    // Paging goes back to its string form for storage.
                    permObject.Paging = dlg.Paging.ToString();
                    permObject.mysqlCommand = dlg.MySqlCommand;
                    permObject.SaveSettings();          // 終了時
                    // The raw registry value is compared with the typed password; the test only
                    // needs them to differ, not any particular stored form.
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SavedSettings.KeyName))
                        Assert.NotEqual<object>(TestDb.Password, key.GetValue("AutoLoginPassword"));     // パスワードは平文で保存しない

                    // 再起動
                    Serializer next = new Serializer();
                    // A fresh instance loaded from storage ensures every check below sees saved
                    // values, not the ones assigned in memory above.
                    next.LoadSettings();
                    CommonObject.PermObject = next;
                    Assert.Equal("latin1", next.Charset);
                    Assert.False(next.UpdateConfirmation);
                    Assert.Equal("--table", next.mysqlCommand);

                    // 自動ログイン (MainForm_Load) と文字コード (LoginAction)
                    Assert.True(next.AutoLogin);
                    // Logging in with the reloaded auto-login values shows the stored password
                    // still comes back usable, even though it is not stored as typed.
                    Assert.True(LoginAction(next.AutoLoginServer, next.AutoLoginUser, next.AutoLoginPassword));
                    // SetCharset acts on the connection opened by that login, and the server
                    // variable then reports the chosen charset.
                    DbUtils.SetCharset(next.Charset);
                    Assert.Equal("latin1", TestDb.Scalar("SELECT @@character_set_results"));

                    // ページング
                    Assert.Equal(2, DbUtils.ExecuteQuery(db, "SELECT * FROM t LIMIT 0, " + int.Parse(next.Paging)).Rows.Count);

                    // SQLフォルダ ノード
                    Assert.Equal(new List<string> { "a.sql:sql" }, FolderNode(new UserDirectory(next.UserDirectory)));

                    // ログ
                    if (File.Exists(Logging.LogFileName)) File.Delete(Logging.LogFileName);
                    // The log is read as Shift_JIS, so the Japanese message is found only if the
                    // log is written in that encoding.
                    Logging.AddLog("t4 オプションのテスト", 0);
                    Assert.Contains("t4 オプションのテスト", File.ReadAllText(Logging.LogFileName, System.Text.Encoding.GetEncoding("Shift_JIS")));
                    // The log is removed so later tests start without it.
                    File.Delete(Logging.LogFileName);

                    // テキストエディタで SQL ファイルを開く
                    ProcessStartInfo psi = new ProcessStartInfo(next.TextEditor, Path.Combine(sqlDir, "a.sql"));
                    // With UseShellExecute false the script runs directly with the file path as
                    // its argument, and WaitForExit ensures the copy exists before the check.
                    psi.UseShellExecute = false;
                    Process.Start(psi).WaitForExit();
                    Assert.True(File.Exists(Path.Combine(sqlDir, "a.sql.opened")));
                }
                finally
                {
                    // Auto-login and the charset change altered the shared connection, so it is
                    // restored even when an assertion fails.
                    Reconnect();
                }
            }
        }

        // 4. バージョン情報はアセンブリの製品名とバージョンを表示する
        [Fact]
        public void AboutBoxShowsProgramVersion()
        {
            string product = null, version = null, copyright = null;
            AboutBox1 box = new AboutBox1();
            UiHelper.ShowAndAnswer(box, d =>
            {
                product = UiHelper.Find<Label>(d, "lblProductName").Text;
                version = UiHelper.Find<Label>(d, "lblVersion").Text;
                copyright = UiHelper.Find<Label>(d, "lblCopyright").Text;
                Click(d, "btnOK");
            });
            Assert.Equal("Back end", product);
            // The label must equal the prefix plus the full Version string of the assembly that
            // contains AboutBox1.
            Assert.Equal("バージョン " + typeof(AboutBox1).Assembly.GetName().Version, version);
            Assert.StartsWith("Copyright", copyright);
        }

        // 5. ユーザー登録: 誤った登録名と登録キーの組は拒否され、保存されない
        [Fact]
        public void RegisterRefusesWrongKey()
        {
            using (new SavedSettings())
            {
                Serializer permObject = Start();
                // The stored key is kept so the final check can prove nothing new was saved.
                string oldKey = permObject.RegKey;
                RegisterDlg login = new RegisterDlg();
                DialogResult result = UiHelper.ShowAndAnswer(login, d =>
                {
                    SetText(d, "txtRegName", "t4_user");
                    SetText(d, "txtRegKey", "t4-wrong-key");
                    Click(d, "btnOK");
                });
                // OK is returned even for a wrong key; checking the pair is left to the code
                // below.
                Assert.Equal(DialogResult.OK, result);

                // mnuHelpRegister_Click と同じ判定
                List<string> texts = UiHelper.AnswerMessageBoxes(DialogResult.OK, () =>
                {
                    // The expected key is derived from the name, and only an exact match saves the
                    // pair; any other pair shows the refusal text.
                    if (Serializer.GetRegKey(login.RegName) == login.RegKey)
                    {
                        permObject.SaveRegisterInfo(login.RegName, login.RegKey);
                        MessageBox.Show("ユーザ登録しました。一度、アプリケーションを終了してから再起動してください。", "エラー");
                    }
                    else
                    {
                        MessageBox.Show("登録情報が正しくありません。", "エラー");
                    }
                });
                // AnswerMessageBoxes answers each box with OK and returns the texts, so exactly
                // one box, the refusal, must have appeared.
                Assert.Equal(new List<string> { "登録情報が正しくありません。" }, texts);
                // A fresh load shows the stored key is unchanged, so SaveRegisterInfo never ran.
                Assert.Equal(oldKey, Start().RegKey);
            }
        }

        // 6. サンプル: 選んだフォルダにサンプルの SQL ファイルが入り、SQLフォルダとして一覧でき、どれもサーバーで実行できる
        [Fact]
        public void SamplesAreCopiedIntoChosenSqlFolder()
        {
            TestDb.Connect();
            string dir = Path.Combine(TestDb.NewFolder("t4_samples"), "sql");
            using (new SavedSettings())
            {
                // The loaded settings only need to be installed as CommonObject.PermObject; the
                // dialog is expected to update them, as the UserDirectory check below shows.
                Start();
                DialogResult ret = UiHelper.ShowAndAnswer(new SampleDlg(), d =>
                {
                    SetText(d, "txtFolder", dir);
                    Click(d, "btnOK");
                });
                Assert.Equal(DialogResult.OK, ret);
                Assert.NotEqual("", CommonObject.UserDir.RootDir);     // mnuHelpSample_Click の条件
                Assert.Equal(dir, CommonObject.PermObject.UserDirectory);

                // The copied files are listed the same way as the SQL folder node, expecting at
                // least three, version.sql among them.
                List<string> names = FolderNode(CommonObject.UserDir);
                Assert.Contains("version.sql:sql", names);
                Assert.True(names.Count >= 3);
                foreach (string file in Directory.GetFiles(dir, "*.sql"))
                {
                    // Every sample file is run against the server, and an exception from any of
                    // them fails the test.
                    new SqlExec().Execute(null, file, false);
                }
            }
        }
    }
}
