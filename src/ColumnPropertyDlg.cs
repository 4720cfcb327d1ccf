/*
 * Shows every field of one column's description as name/value rows in a UcPropertyView. The
 * constructor stores the database, table and column names. On load, the full table description is
 * scanned for the row whose first field equals the column name. Each field of that row is then
 * added, labelled with its DataTable column caption.
 */
using System;
using System.Data;
using System.Windows.Forms;


namespace MyWinGUI
{
    public class ColumnPropertyDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private UcPropertyView ucPropertyView1;
        private string DbName;
        private string TableName;
        private string ColumnName;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.ucPropertyView1 = new MyWinGUI.UcPropertyView();
            this.SuspendLayout();
            // 
            // ucPropertyView1
            // 
            this.ucPropertyView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPropertyView1.ErrorVisible = false;
            this.ucPropertyView1.Location = new System.Drawing.Point(0, 0);
            this.ucPropertyView1.Name = "ucPropertyView1";
            this.ucPropertyView1.Size = new System.Drawing.Size(606, 198);
            this.ucPropertyView1.TabIndex = 0;
            // 
            // ColumnPropertyDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 198);
            this.Controls.Add(this.ucPropertyView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColumnPropertyDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "列のプロパティ";
            this.Load += new System.EventHandler(this.ColumnPropertyDlg_Load);
            this.ResumeLayout(false);

        }


        public ColumnPropertyDlg(string dbName, string tableName, string columnName)
        {
            InitializeComponent();
            DbName = dbName;
            TableName = tableName;
            ColumnName = columnName;
        }

        private void ColumnPropertyDlg_Load(object sender, EventArgs e)
        {
            // SHOW FULL COLUMNS のうち、この列の行 (型、照合順序、NULL、キー、既定値、権限、コメントなど)
            DataRow row = null;
            // Any exception from fetching or scanning is logged and leaves row null. As a result,
            // a failure and a missing column both show the error state.
            try
            {
                DataTable dt = DbUtils.GetTableDescFull(this.DbName, this.TableName);
                foreach (DataRow r in dt.Rows)
                {
                    // The comparison is exact and case-sensitive, and the first matching row wins.
                    if (r[0].ToString() == this.ColumnName)
                    {
                        row = r;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.AddLog("ColumnPropertyDlg  " + ex.Message, MyLogType.Error);
            }
            if (row == null)
            {
                ucPropertyView1.ErrorVisible = true;
                return;
            }
            foreach (DataColumn dc in row.Table.Columns)
            {
                // Every field is shown through ToString, so a DBNull value appears as an empty
                // string.
                ucPropertyView1.AddItem(dc.Caption, row[dc].ToString(), 0);
            }
            ucPropertyView1.AdjustSubItemWidth();
        }
    }
}
