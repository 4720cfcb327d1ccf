/*
 * Starts the application: it keeps the command-line arguments in a static field where other code
 * can read them, then runs the main window's message loop on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace MyWinGUI
{
    static class Program
    {
        // コマンドライン引数 (--check, --setup)
        public static string[] Args = new string[0];

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Args = args;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
