/*
 * Shows one view's row from information_schema.VIEWS as a list of column-name and value pairs in a
 * fixed-size dialog. The Load handler queries with the names the constructor stores, and turns on
 * the control's error display when no row comes back.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;


namespace MyWinGUI
{
    public class ViewPropertyDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private UcPropertyView ucPropertyView1;
        private string DbName;
        private string ViewName;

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
            // ViewPropertyDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 198);
            this.Controls.Add(this.ucPropertyView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewPropertyDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ビューのプロパティ";
            this.Load += new System.EventHandler(this.ViewPropertyDlg_Load);
            this.ResumeLayout(false);

        }


        public ViewPropertyDlg(string dbName, string viewName)
        {
            InitializeComponent();
            DbName = dbName;
            ViewName = viewName;
        }

        private void ViewPropertyDlg_Load(object sender, EventArgs e)
        {
            // information_schema.VIEWS の行 (定義、更新可否、DEFINER など)
            String qString = "SELECT * FROM views WHERE table_schema='" + MySqlHelper.EscapeString(DbName) + "' AND table_name='" + MySqlHelper.EscapeString(ViewName) + "'";
            DataTable resultTable = DbUtils.ExecuteQuery("information_schema", qString);
            // A null table and an empty result both end here, so the list stays empty.
            if (resultTable == null || resultTable.Rows.Count == 0)
            {
                ucPropertyView1.ErrorVisible = true;
                return;
            }
            foreach (DataColumn dc in resultTable.Columns)
            {
                // Only the first row is used, because a schema name and a view name together
                // identify one view. Each column caption becomes the item name.
                ucPropertyView1.AddItem(dc.Caption, resultTable.Rows[0][dc].ToString(), 0);
            }
            ucPropertyView1.AdjustSubItemWidth();
        }
    }
}
