/*
 * Shows the properties of one database as name/value rows. On load, DbUtils.DbProperty returns a
 * dictionary for the stored database name. Each entry becomes a row in the property view, and then
 * the value column is widened to fit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace MyWinGUI
{
    public class DbPropertyDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private UcPropertyView ucPropertyView1;
        private string DbName;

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
            // DbPropertyDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 198);
            this.Controls.Add(this.ucPropertyView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DbPropertyDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "データベースのプロパティ";
            this.Load += new System.EventHandler(this.DbPropertyDlg_Load);
            this.ResumeLayout(false);

        }


        public DbPropertyDlg(string dbName)
        {
            InitializeComponent();
            DbName = dbName;
        }

        private void DbPropertyDlg_Load(object sender, EventArgs e)
        {
            // information_schema.SCHEMATA の行 (文字コード、照合順序など)
            Dictionary<string, object> prop = DbUtils.DbProperty(this.DbName);
            // A null dictionary switches the view to its error display and adds no rows.
            if (prop == null)
            {
                ucPropertyView1.ErrorVisible = true;
                return;
            }
            foreach (KeyValuePair<string, object> kv in prop)
            {
                // Each value is shown with ToString, so no value in the dictionary may be null.
                ucPropertyView1.AddItem(kv.Key, kv.Value.ToString(), 0);
            }
            ucPropertyView1.AdjustSubItemWidth();
        }
    }
}
