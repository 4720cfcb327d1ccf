/*
 * Options dialog whose properties map directly onto its controls. The caller sets them before
 * ShowDialog and reads them back after it returns OK. The character-set list is filled from
 * DbUtils.CharSet when the dialog is constructed, so Charset can only pick a name that query
 * returned. The OK handler checks only that a log file name is given when logging is enabled. The
 * checkbox handlers enable or disable the matching input fields.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// オプションダイアログ
    /// </summary>
    public partial class OptionDlg : Form
    {
        public OptionDlg()
        {
            InitializeComponent();

            // 文字コードの一覧はサーバーから取得する
            foreach (DataRow row in DbUtils.CharSet.Rows)
            {
                // Each name comes from a row's Charset column, in the order the rows come back.
                cbxCharset.Items.Add(row["Charset"].ToString());
            }
        }

        /// <summary>
        /// 文字コード
        /// </summary>
        public string Charset
        {
            // Returns an empty string rather than the combo's text when nothing is selected.
            get { return cbxCharset.SelectedIndex >= 0 ? cbxCharset.Text : ""; }
            // Only a value equal to one of the loaded names can become the selection.
            set { cbxCharset.SelectedItem = value; }
        }

        /// <summary>
        /// 自動ログイン
        /// </summary>
        public bool AutoLogin
        {
            get { return chkAutoLogin.Checked; }
            set { chkAutoLogin.Checked = value; }
        }

        /// <summary>
        /// 自動ログインサーバー
        /// </summary>
        public string AutoLoginServer
        {
            get { return txtAutoLoginServer.Text; }
            set { txtAutoLoginServer.Text = value; }
        }

        /// <summary>
        /// 自動ログインユーザー
        /// </summary>
        public string AutoLoginUser
        {
            get { return txtAutoLoginUser.Text; }
            set { txtAutoLoginUser.Text = value; }
        }

        /// <summary>
        /// 自動ログインパスワード
        /// </summary>
        public string AutoLoginPassword
        {
            get { return txtAutoLoginPassword.Text; }
            set { txtAutoLoginPassword.Text = value; }
        }

        /// <summary>
        /// ログファイルの利用可否
        /// </summary>
        public bool LogEnable
        {
            get { return chkLogEnable.Checked; }
            set { chkLogEnable.Checked = value; }
        }

        /// <summary>
        /// ログファイル名
        /// </summary>
        public string LogFile
        {
            get { return txtLogFile.Text; }
            set { txtLogFile.Text = value; }
        }

        /// <summary>
        /// 更新確認ダイアログ
        /// </summary>
        public bool UpdateConfirmation
        {
            get { return chkUpdateConfirmation.Checked; }
            set { chkUpdateConfirmation.Checked = value; }
        }

        /// <summary>
        /// テキストエディター名
        /// </summary>
        public string TextEditor
        {
            get { return txtTextEditor.Text; }
            set { txtTextEditor.Text = value; }
        }

        /// <summary>
        /// SQLホームディレクトリ
        /// </summary>
        public string UserDirectory
        {
            get { return txtUserDirectory.Text; }
            set { txtUserDirectory.Text = value; }
        }

        /// <summary>
        /// 物理ページング (1ページの行数。0 はページングしない)
        /// </summary>
        public int Paging
        {
            // The cast drops any fractional part of the control's decimal value.
            get { return (int)nudPaging.Value; }
            // NumericUpDown throws when the value lies outside its Minimum and Maximum, so a
            // stored setting must fit that range.
            set { nudPaging.Value = value; }
        }

        /// <summary>
        /// mysqlコマンドに追加する引数
        /// </summary>
        public string MySqlCommand
        {
            get { return txtMySqlCommand.Text; }
            set { txtMySqlCommand.Text = value; }
        }

        /// <summary>
        /// OKボタン
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A name made only of spaces counts as missing. When logging is off, the file name is
            // not checked at all.
            if (chkLogEnable.Checked && txtLogFile.Text.Trim().Length == 0)
            {
                MessageBox.Show("ログファイル名を入力してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 自動ログインの指定に合わせて入力欄を切り替える
        /// </summary>
        private void chkAutoLogin_CheckedChanged(object sender, EventArgs e)
        {
            // Runs only when the check state changes, so assigning AutoLogin its current value
            // leaves the fields' enabled state as it was.
            txtAutoLoginServer.Enabled = chkAutoLogin.Checked;
            txtAutoLoginUser.Enabled = chkAutoLogin.Checked;
            txtAutoLoginPassword.Enabled = chkAutoLogin.Checked;
        }

        /// <summary>
        /// ログの指定に合わせて入力欄を切り替える
        /// </summary>
        private void chkLogEnable_CheckedChanged(object sender, EventArgs e)
        {
            txtLogFile.Enabled = chkLogEnable.Checked;
        }

        /// <summary>
        /// テキストエディタの参照
        /// </summary>
        private void btnTextEditor_Click(object sender, EventArgs e)
        {
            // Cancelling the file picker leaves the current path unchanged.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtTextEditor.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// SQLフォルダの参照
        /// </summary>
        private void btnUserDirectory_Click(object sender, EventArgs e)
        {
            // Starts the browser at the folder already entered.
            folderBrowserDialog1.SelectedPath = txtUserDirectory.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtUserDirectory.Text = folderBrowserDialog1.SelectedPath;
            }
        }
    }
}
