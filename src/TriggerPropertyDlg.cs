/*
 * Shows one trigger's definition as name/value rows. On Load, the form asks DbUtils.ShowTrigger
 * for a DataRow and adds one row per column, using the column caption and the value text. A thrown
 * exception is logged and, like a null row, makes the view show its error text.
 */
using System;
using System.Data;
using System.Windows.Forms;


namespace MyWinGUI
{
    public class TriggerPropertyDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private UcPropertyView ucPropertyView1;
        private string DbName;
        private string TriggerName;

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
            // TriggerPropertyDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 198);
            this.Controls.Add(this.ucPropertyView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TriggerPropertyDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "トリガーのプロパティ";
            this.Load += new System.EventHandler(this.TriggerPropertyDlg_Load);
            this.ResumeLayout(false);

        }


        public TriggerPropertyDlg(string dbName, string triggerName)
        {
            InitializeComponent();
            DbName = dbName;
            TriggerName = triggerName;
        }

        private void TriggerPropertyDlg_Load(object sender, EventArgs e)
        {
            // SHOW TRIGGERS の行 (イベント、タイミング、テーブル、実行文、DEFINER など)
            DataRow row = null;
            try
            {
                // Any exception is logged rather than rethrown, so row stays null and the check
                // below shows the error label.
                row = DbUtils.ShowTrigger(this.DbName, this.TriggerName);
            }
            catch (Exception ex)
            {
                Logging.AddLog("TriggerPropertyDlg  " + ex.Message, MyLogType.Error);
            }
            if (row == null)
            {
                ucPropertyView1.ErrorVisible = true;
                return;
            }
            foreach (DataColumn dc in row.Table.Columns)
            {
                // A column's Caption falls back to its ColumnName when none was set. A DBNull
                // value turns into an empty string through ToString().
                ucPropertyView1.AddItem(dc.Caption, row[dc].ToString(), 0);
            }
            ucPropertyView1.AdjustSubItemWidth();
        }
    }
}
