/*
 * Collects the server, user ID and password for a login and remembers choices in the shared
 * CommonObject.PermObject settings. Load lists up to three stored servers, skipping empty ones,
 * and restores the last user ID. OK records a non-empty server through AppendServer, stores the
 * user ID, and closes with DialogResult.OK. The password is only read through its property and is
 * not stored.
 */
using System;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// データベースへのログインダイアログ
    /// </summary>
    public partial class LoginDlg : Form
    {
        public LoginDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 接続するサーバー名 ("" は localhost)
        /// </summary>
        public string Server
        {
            // Trimmed, so a server of only spaces reads as "" and is not added to the recent list
            // in btnOK_Click.
            get { return cbxServer.Text.Trim(); }
        }

        /// <summary>
        /// ユーザーID
        /// </summary>
        public string UserID
        {
            get { return txtUserID.Text.Trim(); }
        }

        /// <summary>
        /// パスワード
        /// </summary>
        public string Password
        {
            // Not trimmed, unlike Server and UserID, so leading or trailing spaces stay part of
            // the password.
            get { return txtPassword.Text; }
        }

        /// <summary>
        /// ロード時の処理。最近使ったサーバーと前回のユーザーIDを表示する
        /// </summary>
        private void LoginDlg_Load(object sender, EventArgs e)
        {
            Serializer perm = CommonObject.PermObject;
            foreach (string server in new string[] { perm.Server1, perm.Server2, perm.Server3 })
            {
                if (server.Length > 0)
                {
                    cbxServer.Items.Add(server);
                }
            }
            txtUserID.Text = perm.UserID;
            if (txtUserID.Text.Length > 0)
            {
                // With a user ID already filled in, focus starts in the password box.
                this.ActiveControl = txtPassword;
            }
        }

        /// <summary>
        /// OKボタン。サーバーとユーザーIDを記録する
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Server.Length > 0)
            {
                CommonObject.PermObject.AppendServer(Server);   // 最近使ったサーバーに追加
            }
            CommonObject.PermObject.UserID = UserID;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
