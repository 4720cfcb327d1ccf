/*
 * Shows a table's properties as name/value rows. The constructor stores the database and table
 * names. On Load, the form asks DbUtils.TableProperty for a dictionary and passes each entry to
 * the property view. If the result is null, the view's error text is shown instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace MyWinGUI
{
    public class TablePropertyDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private UcPropertyView ucPropertyView1;
        private string DbName;
        private string TableName;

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
            // TablePropertyDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 198);
            this.Controls.Add(this.ucPropertyView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TablePropertyDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "テーブルのプロパティ";
            this.Load += new System.EventHandler(this.TablePropertyDlg_Load);
            this.ResumeLayout(false);

        }


        public TablePropertyDlg(string dbName, string tableName)
        {
            InitializeComponent();
            DbName = dbName;
            TableName = tableName;
        }

        private void TablePropertyDlg_Load(object sender, EventArgs e)
        {
            // information_schema.TABLES の行 (エンジン、行数、サイズ、日時、照合順序、コメントなど)
            Dictionary<string, object> prop = DbUtils.TableProperty(this.DbName, this.TableName);
            // A null dictionary switches the view to its error label, so the user sees a message
            // rather than an empty list.
            if (prop == null)
            {
                ucPropertyView1.ErrorVisible = true;
                return;
            }
            foreach (KeyValuePair<string, object> kv in prop)
            {
                // Each value is shown as its ToString() text, and every row uses image index 0.
                ucPropertyView1.AddItem(kv.Key, kv.Value.ToString(), 0);
            }
            // Widths are fitted only after every row is added, so both columns match the widest
            // entry.
            ucPropertyView1.AdjustSubItemWidth();
        }
    }
}
