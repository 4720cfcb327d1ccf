/*
 * Declares the state the main window keeps between events: database, object and user collections,
 * a server handle, grid row-edit tracking flags, paging counters and references to child editor
 * and text-view windows.
 */
using System.Windows.Forms;
using System.IO;
using System.Data;
using Microsoft.Win32;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop;

using MySql.Data.MySqlClient;

namespace MyWinGUI
{
    public partial class MainForm : Form
    {
        public const string ForceConfigFile = "mysql_conf.xml";
        public const int MaxHistory = 50;
        public Serializer permObject = new Serializer();
        public MyDbCollection dbCollection = new MyDbCollection();
        /// <summary>
        /// currentObjects and localServer have no initializer, so they stay null until assigned,
        /// and any code reading them earlier must allow for null.
        /// </summary>
        public MyObjectCollection currentObjects;
        public UserCollection userCollection = new UserCollection();
        public MySQL localServer;

        DataTable dataTable1;
        public DataWriter dataWriter;
        public UserDirectory userDir;
        /// <summary>
        /// Built from Application.StartupPath, so the help page is looked for beside the executable
        /// rather than in the current working directory.
        /// </summary>
        public string HelpFileName = Path.Combine(Application.StartupPath, "HelpMyWingui.html");

        bool treeView1_CtrlKey;
        SQLEditorForm editor;
        int SelectOffset = 0;
        int Paging = 0;
        TextViewForm textView = null;
        TextViewForm textView2 = null;
        bool backgroundTask1 = false;
        bool backgroundTask2 = false;
        bool freeVersion = false;
		DataGridViewRow FormerRow;
		bool IsDirty = false;
		bool RowLeft = false;
		bool RowEdited = false;	// Mono は行を離れる前に値を確定するので、IsCurrentRowDirty の代わりに値の変更を記録する
		System.Collections.Generic.List<int> EditedCells = new System.Collections.Generic.List<int>();	// 行を離れるまでに値を変えたセルの列 (DirtyCellIndex は最後に離れたセルだけ)
    }
}
