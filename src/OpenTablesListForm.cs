/*
 * A read-only window that lists the server's open tables with their in-use counts, filled once
 * when the window loads.
 */
using System;
using System.Data;
using System.Windows.Forms;


namespace MyWinGUI
{
    public class OpenTablesListForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private UcPropertyView ucPropertyView1;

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
            this.ucPropertyView1.Size = new System.Drawing.Size(606, 400);
            this.ucPropertyView1.TabIndex = 0;
            // 
            // OpenTablesListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 400);
            this.Controls.Add(this.ucPropertyView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpenTablesListForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "開いているテーブル";
            this.Load += new System.EventHandler(this.OpenTablesListForm_Load);
            this.ResumeLayout(false);

        }


        public OpenTablesListForm()
        {
            InitializeComponent();
        }

        private void OpenTablesListForm_Load(object sender, EventArgs e)
        {
            // SHOW OPEN TABLES: データベース.テーブル と使用中の数 (In_use)
            DataTable dt = null;
            // If reading DbUtils.OpenTables throws, the message is logged and the view's error
            // indicator is shown instead of rows.
            try
            {
                dt = DbUtils.OpenTables;
            }
            catch (Exception ex)
            {
                Logging.AddLog("OpenTablesListForm  " + ex.Message, MyLogType.Error);
                ucPropertyView1.ErrorVisible = true;
                return;
            }
            foreach (DataRow drow in dt.Rows)
            {
                // Each row becomes one entry labelled database.table, with the In_use value as its
                // second column.
                ucPropertyView1.AddItem(drow["Database"].ToString() + "." + drow["Table"].ToString(), drow["In_use"].ToString(), 0);
            }
            // Runs once, after every row has been added.
            ucPropertyView1.AdjustSubItemWidth();
        }
    }
}
