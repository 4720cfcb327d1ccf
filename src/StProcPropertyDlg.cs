/*
 * Shows every column of the information_schema.routines row for one stored procedure or function
 * as name-value items in a property view.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace MyWinGUI
{
    public partial class StProcPropertyDlg : Form
    {
        public String DbName = "";
        public String ProcName = "";
        public StProcPropertyDlg(string dbName, string procName)
        {
            InitializeComponent();
            DbName = dbName;
            ProcName = procName;
        }

        private void StProcPropertyDlg_Load(object sender, EventArgs e)
        {
            // Both names are escaped with MySqlHelper.EscapeString before being placed between
            // single quotes.
            String qString = "SELECT * FROM routines WHERE routine_schema='" + MySqlHelper.EscapeString(DbName) + "' AND routine_name='" + MySqlHelper.EscapeString(ProcName) + "'";
            DataTable resultTable = DbUtils.ExecuteQuery("information_schema", qString);
            // When no routine matches, the view shows its error instead of items.
            if (resultTable.Rows.Count == 0)
            {
                ucProp1.ErrorVisible = true;
                return;
            }
            // Only the first row is read, and AdjustSubItemWidth runs once after all items are
            // added.
            foreach (DataColumn dc in resultTable.Columns)
            {
                //ヘッダー
                ucProp1.AddItem(dc.Caption, resultTable.Rows[0][dc].ToString(), 2);
            }
            ucProp1.AdjustSubItemWidth();
        }
    }
}
