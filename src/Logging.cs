/*
 * Writes timestamped, level-tagged lines to a Shift_JIS log file in the application startup
 * folder, named by CommonObject.PermObject.LogFile. AddLog writes only when PermObject.LogEnable
 * is set, while AddLogAlways ignores that switch. Each call opens, appends to and closes the file.
 * ReadLog returns all lines, and NewFile copies the current log to a date-named file before
 * restarting it.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// ログの種類 (AddLog の level)
    /// </summary>
    public enum MyLogType
    {
        Info,
        Warning,
        Error,
        FatalError,
    }

    /// <summary>
    /// ログ出力
    /// </summary>
    public static class Logging
    {
        /// <summary>
        /// ログファイルパス
        /// </summary>
        public static string LogFileName
        {
            get 
            { 
                // The path is built by plain concatenation with a backslash separator.
                return Application.StartupPath + @"\" + CommonObject.PermObject.LogFile;
            }
        }

        /// <summary>
        /// ログの出力
        /// </summary>
        /// <param name="message"></param>
        /// <param name="level">0:information, 1:warning, 2:error, 3:exception</param>
        public static void AddLog(string message, int level)
        {
            // ログが不必要なら出力しない
            if (!CommonObject.PermObject.LogEnable)
            {
                return;
            }

            // Passing true opens the file in append mode, which creates it if it is missing.
            using (StreamWriter sw = new StreamWriter(LogFileName, true,
                                                        System.Text.Encoding.GetEncoding("Shift_JIS")) )
            {
                // The "G" format gives the culture's short date plus long time. The level tag
                // follows it directly with no separator.
                StringBuilder sbLog = new StringBuilder(string.Format("{0:G}", DateTime.Now));

                switch (level)
                {
                    case 0:
                        sbLog.Append("[情報]　 ");
                        break;
                    case 1:
                        sbLog.Append("[警告]　 ");
                        break;
                    case 2:
                        sbLog.Append("[エラー] ");
                        break;
                    // Level 3 and every other unlisted value, including negatives, are tagged as
                    // an exception.
                    default:
                        sbLog.Append("[例外]　 ");
                        break;
                }

                sbLog.Append(message);

                sw.WriteLine(sbLog.ToString());
                sw.Close();
            }
        }

        public static void AddLog(string message, MyLogType level)
        {
            // The enum uses default numbering, so Info, Warning, Error and FatalError map to
            // levels 0 to 3.
            AddLog(message, (int)level);
        }

        /// <summary>
        /// ログを出力。
        /// ログ出力の設定に関わらずログを出力する。
        /// </summary>
        /// <param name="message"></param>
        /// <param name="level">0:information, 1:warning, 2:error, 3:exception</param>
        public static void AddLogAlways(string message, int level)
        {
            using (StreamWriter sw = new StreamWriter(LogFileName, true,
                                                        System.Text.Encoding.GetEncoding("Shift_JIS")))
            {
                StringBuilder sbLog = new StringBuilder(string.Format("{0:G}", DateTime.Now));

                switch (level)
                {
                    case 0:
                        sbLog.Append("[情報]　 ");
                        break;
                    case 1:
                        sbLog.Append("[警告]　 ");
                        break;
                    case 2:
                        sbLog.Append("[エラー] ");
                        break;
                    default:
                        sbLog.Append("[例外]　 ");
                        break;
                }

                sbLog.Append(message);

                sw.WriteLine(sbLog.ToString());
                sw.Close();
            }
        }

        /// <summary>
        /// ログファイルをすべて読む
        /// </summary>
        /// <returns></returns>
        public static string[] ReadLog()
        {
            try
            {
                // Any failure, such as a missing file, returns null instead of throwing, so
                // callers must handle null.
                return File.ReadAllLines(LogFileName, Encoding.GetEncoding("Shift_JIS"));
            }
            catch (Exception) 
            {
                return null;
            }
       
        }

        public static void DeleteBefore(DateTime date)
        {
        }

        /// <summary>
        /// 新しいログファイルを作成。
        /// 既存のログは"YYYY-MM-DD_.log"ファイルに移動して残す。
        /// </summary>
        public static void NewFile()
        {
            StreamWriter sw;

            // The name is the culture's short date with '/' replaced by '-'.
            string logFile = Application.StartupPath + @"\" + DateTime.Today.ToShortDateString().Replace('/', '-') + ".log";
            // Each collision inserts one more underscore before the extension: "X.log", then
            // "X_.log", then "X__.log".
            while (File.Exists(logFile))
            {
                string strFname = logFile.Substring(0, logFile.LastIndexOf('.')) + "_";
                logFile = strFname + ".log";
            }

            // The old log is copied, not moved. Opening the writer with append false then
            // truncates the original.
            if (File.Exists(LogFileName))
                File.Copy(LogFileName, logFile);      // コピー

            sw = new StreamWriter(LogFileName, false, Encoding.GetEncoding("Shift_JIS"));
            try
            {
                // The restarted log begins with a single information line naming the copy's path.
                sw.WriteLine(string.Format("{0:G}", DateTime.Now) + "[情報]　旧ログを\"" + logFile + "\"にコピーしました。");
                sw.Close();
            }
            finally
            {
                if (sw != null)
                    sw.Dispose();
            }
        }


    }
}
