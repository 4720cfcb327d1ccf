/*
 * Test fixtures that drive the real main window in-process. SavedSettings takes a snapshot of
 * every value under the current user's application registry key, and of the two shared
 * CommonObject members, when it is built; its Dispose writes them back. MainFormHarness builds a
 * SavedSettings first. It then overwrites registry values, copies the server config beside the
 * program, sets Program.Args by reflection and shows a MainForm while message boxes are answered
 * automatically. Tests call the form's private handlers and read its private fields by name, and
 * WaitIdle pumps messages until the background flags clear. Disposing the harness closes the form
 * before restoring, so anything written to the key during closing is replaced by the snapshot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using MyWinGUI;

namespace MyWinGUI.Tests
{
    /// <summary>
    /// レジストリの設定 (Software\MyWinGUI) を保存し、Dispose で元に戻す
    /// </summary>
    public sealed class SavedSettings : IDisposable
    {
        public const string KeyName = @"Software\MyWinGUI";
        /// <summary>
        /// Holds each value name mapped to the object GetValue returned, and is written back as is
        /// by SetValue in Dispose.
        /// </summary>
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        /// <summary>
        /// Field initialisers run before the constructor body, so these hold the shared objects as
        /// they were before any test replaced them; Dispose puts them back.
        /// </summary>
        private readonly Serializer perm = CommonObject.PermObject;
        private readonly UserDirectory userDir = CommonObject.UserDir;

        public SavedSettings()
        {
            // CreateSubKey opens the key for writing and creates it if absent, so on a first run
            // the snapshot is simply empty instead of failing.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                foreach (string name in key.GetValueNames()) values[name] = key.GetValue(name);
            }
        }

        public void Dispose()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                // Values added during the test are deleted first, then every snapshotted value is
                // rewritten, which also undoes changed values; e.g. snapshot {A}, key now {A, B}:
                // B is deleted and A is reset to its saved value.
                foreach (string name in key.GetValueNames())
                {
                    if (!values.ContainsKey(name)) key.DeleteValue(name);
                }
                foreach (KeyValuePair<string, object> v in values) key.SetValue(v.Key, v.Value);
            }
            CommonObject.PermObject = perm;
            CommonObject.UserDir = userDir;
            CommonObject.MyDisconnect();    // 文字コードなどを変えた接続を次のテストに残さない
        }
    }

    /// <summary>
    /// プログラムと同じく MainForm を作って表示し、そのハンドラを呼ぶ。設定は Dispose で元に戻す
    /// </summary>
    public sealed class MainFormHarness : IDisposable
    {
        public MainForm Form;
        /// <summary>
        /// Built before the constructor body writes anything, so the snapshot holds the settings as
        /// they were before the harness started.
        /// </summary>
        private readonly SavedSettings saved = new SavedSettings();

        // セットアップ済みの利用者として起動する (settings で設定を変えられる)
        public MainFormHarness(Action<RegistryKey> settings = null, params string[] args)
        {
            new Serializer().SaveInstallDate();
            // Fixed values written on every start; the optional callback runs after them, so a
            // test can override any of them, e.g. UserDirectory or TextEditor.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SavedSettings.KeyName))
            {
                key.SetValue("AutoLogin", "false");
                key.SetValue("LogFile", "test_wing.log");
                key.SetValue("UserDirectory", "");
                if (settings != null) settings(key);
            }
            // README の起動と同じく、このマシンのサーバの設定をプログラムの横に置く
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, MainForm.ForceConfigFile),
                Path.Combine(Application.StartupPath, MainForm.ForceConfigFile), true);
            // Program.Args is static, hence the null target; with no extra arguments the params
            // array is empty.
            typeof(MainForm).Assembly.GetType("MyWinGUI.Program").GetField("Args").SetValue(null, args);
            CommonObject.MyDisconnect();
            // Message boxes raised while the form is built, shown or first pumped are answered OK
            // and collected; any at all makes the constructor throw with their texts joined by " /
            // ", so no test runs against a form that complained at startup.
            List<string> messages = UiHelper.AnswerMessageBoxes(DialogResult.OK, () =>
            {
                Form = new MainForm();
                Form.Show();
                Application.DoEvents();
            });
            if (messages.Count > 0) throw new InvalidOperationException("起動時のメッセージ: " + string.Join(" / ", messages));
        }

        // ［データベース］－［ログイン］で、ログイン ダイアログに答える
        public void Login()
        {
            // Only a LoginDlg is filled in: the server box is emptied, the credentials come from
            // TestDb, and OK is clicked while the login menu handler is running.
            UiHelper.AnswerForms(d =>
            {
                if (!(d is LoginDlg)) return;
                UiHelper.Find<ComboBox>(d, "cbxServer").Text = "";
                UiHelper.Find<TextBox>(d, "txtUserID").Text = TestDb.User;
                UiHelper.Find<TextBox>(d, "txtPassword").Text = TestDb.Password;
                UiHelper.Find<Button>(d, "btnOK").PerformClick();
            }, () => Invoke("mnuDbLogin_Click"));
        }

        // イベント ハンドラ (sender, EventArgs) を名前で呼ぶ
        public void Invoke(string handler)
        {
            Invoke(handler, Form, EventArgs.Empty);
        }

        public object Invoke(string method, params object[] args)
        {
            // Looks among public and non-public instance methods, so private designer-generated
            // handlers can be reached by name.
            MethodInfo m = typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            // Unwrapping the reflection wrapper lets tests and asserts see the handler's own
            // exception type.
            try { return m.Invoke(Form, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        // バックグラウンドのデータ取得 (backgroundWorker1/2) が終わるまでメッセージを処理する
        public void WaitIdle()
        {
            // The loop body runs at least once, so pending messages are handled even when no task
            // is running; after 20 s it stops even if a flag is still true, and reports nothing.
            // The final DoEvents handles messages posted when the work completed.
            DateTime limit = DateTime.Now.AddSeconds(20);
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            } while ((Get<bool>("backgroundTask1") || Get<bool>("backgroundTask2")) && DateTime.Now < limit);
            Application.DoEvents();
        }

        // MainForm のフィールド (コントロールを含む)
        public T Get<T>(string field)
        {
            // Reads public or private instance fields; a T that does not match the field's type
            // throws InvalidCastException.
            return (T)typeof(MainForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        // ツリーのノードをクリックする (treeView1_NodeMouseClick)
        public void Click(TreeNode node)
        {
            TreeView tree = Get<TreeView>("treeView1");
            // Selecting first means handlers that read SelectedNode see the clicked node; the
            // event args carry the same node.
            tree.SelectedNode = node;
            Invoke("treeView1_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
            // Waits for any background load the click starts, so callers can assert right after
            // Click.
            WaitIdle();
        }

        public string Status
        {
            get { return Get<ToolStripStatusLabel>("statusLabel1").Text; }
        }

        public void Dispose()
        {
            // Any prompt raised on closing is answered Yes so the close goes through; settings are
            // restored only after the form is closed and disposed.
            UiHelper.AnswerMessageBoxes(DialogResult.Yes, () => Form.Close());
            Form.Dispose();
            saved.Dispose();
        }
    }
}
