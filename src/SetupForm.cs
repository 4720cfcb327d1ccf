/*
 * First-run settings form for the MySQL program folder, the SQL folder and an external text
 * editor. Load fills the fields from the shared settings object. When no MySQL folder is stored,
 * it proposes the first PATH entry that holds a mysql client file. OK checks the MySQL folder and
 * creates the SQL folder, then writes the three values back and saves them. A failed check leaves
 * the form open with nothing saved.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// 初回起動時のセットアップ
    /// </summary>
    public partial class SetupForm : Form
    {
        public SetupForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ロード時の処理。MySQLのフォルダが未設定なら PATH から探す
        /// </summary>
        private void SetupForm_Load(object sender, EventArgs e)
        {
            Serializer perm = CommonObject.PermObject;
            txtMySQLPath.Text = perm.MySQL_Path;
            if (txtMySQLPath.Text.Length == 0)
            {
                // Entries are tried in PATH order and the first match wins. A file named either
                // mysql.exe or mysql counts as a match. If no entry matches, the field stays
                // empty.
                foreach (string dir in Environment.GetEnvironmentVariable("PATH").Split(Path.PathSeparator))
                {
                    if (File.Exists(Path.Combine(dir, "mysql.exe")) || File.Exists(Path.Combine(dir, "mysql")))
                    {
                        txtMySQLPath.Text = dir;
                        break;
                    }
                }
            }
            txtUserDirectory.Text = perm.UserDirectory;
            txtTextEditor.Text = perm.TextEditor;
        }

        /// <summary>
        /// MySQLのフォルダの参照
        /// </summary>
        private void btnMySQLPath_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = txtMySQLPath.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtMySQLPath.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// SQLフォルダの参照
        /// </summary>
        private void btnUserDirectory_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = txtUserDirectory.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtUserDirectory.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// テキストエディタの参照
        /// </summary>
        private void btnTextEditor_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtTextEditor.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// OKボタン。設定を保存する (SQLフォルダがなければ作成する)
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty MySQL folder passes and is saved as empty. Only a non-empty path that does
            // not exist is rejected.
            if (txtMySQLPath.Text.Length > 0 && !Directory.Exists(txtMySQLPath.Text))
            {
                MessageBox.Show("MySQLのフォルダが見つかりません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // CreateDirectory does nothing when the folder already exists. This step fails
                // only when the path cannot be created, for example because of an invalid name or
                // missing permission.
                if (txtUserDirectory.Text.Length > 0)
                {
                    Directory.CreateDirectory(txtUserDirectory.Text);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("SQLフォルダを作成できません。" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The settings object is changed only after both checks have passed. SaveSettings then
            // persists all three values at once.
            Serializer perm = CommonObject.PermObject;
            perm.MySQL_Path = txtMySQLPath.Text;            // MySQLのフォルダ
            perm.UserDirectory = txtUserDirectory.Text;     // SQLフォルダ
            perm.TextEditor = txtTextEditor.Text;           // テキストエディタ
            perm.SaveSettings();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
