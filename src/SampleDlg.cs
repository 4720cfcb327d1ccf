/*
 * Copies sample SQL files embedded in the assembly into a folder the user picks, then makes that
 * folder the SQL folder. Load shows the current folder, and Browse can change it. OK creates the
 * folder and writes each resource whose name starts with the prefix. Only when every copy succeeds
 * does it update the saved setting and the shared UserDirectory object.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// サンプルのSQLファイルをSQLフォルダにコピーするダイアログ
    /// </summary>
    public partial class SampleDlg : Form
    {
        /// <summary>
        /// This prefix is removed from the resource name to form the file name. For example,
        /// "Samples.orders.sql" is written as "orders.sql".
        /// </summary>
        private const string samplePrefix = "Samples.";    // 埋め込みリソースのサンプル名の先頭

        public SampleDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ロード時の処理。現在のSQLフォルダを表示する
        /// </summary>
        private void SampleDlg_Load(object sender, EventArgs e)
        {
            txtFolder.Text = CommonObject.PermObject.UserDirectory;
        }

        /// <summary>
        /// コピー先フォルダの参照
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = txtFolder.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// OKボタン。サンプルをコピーし、そのフォルダをSQLフォルダにする
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string folder = txtFolder.Text.Trim();
            if (folder.Length == 0)
            {
                MessageBox.Show("コピー先のフォルダを指定してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                Directory.CreateDirectory(folder);
                Assembly assembly = Assembly.GetExecutingAssembly();
                foreach (string name in assembly.GetManifestResourceNames())
                {
                    if (!name.StartsWith(samplePrefix)) continue;

                    string file = Path.Combine(folder, name.Substring(samplePrefix.Length));
                    // Because existing files are skipped, running the copy again only adds samples
                    // that are missing.
                    if (File.Exists(file)) continue;        // 同じ名前のファイルは上書きしない

                    using (Stream src = assembly.GetManifestResourceStream(name))
                    using (FileStream dest = File.Create(file))
                    {
                        src.CopyTo(dest);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure stops the loop and returns before the settings change. Files already
                // written stay in the folder.
                MessageBox.Show("サンプルをコピーできませんでした。" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // These updates are reached only after every copy succeeded. Both the stored setting
            // and the shared object are switched to the same folder.
            CommonObject.PermObject.UserDirectory = folder;         // SQLフォルダ
            CommonObject.UserDir = new UserDirectory(folder);

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
