/*
 * Dialog that exposes the registration name and key the user typed. Both values are trimmed on
 * every read, so input made only of spaces comes back as an empty string.
 */
using System;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// ユーザー登録ダイアログ
    /// </summary>
    public partial class RegisterDlg : Form
    {
        public RegisterDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 登録名
        /// </summary>
        public string RegName
        {
            get { return txtRegName.Text.Trim(); }
        }

        /// <summary>
        /// 登録キー
        /// </summary>
        public string RegKey
        {
            get { return txtRegKey.Text.Trim(); }
        }
    }
}
