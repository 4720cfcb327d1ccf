/*
 * Shows read-only facts about the current MySQL connection in a property view that fills the form.
 * Load adds the server version, server, user, and the client and connection character sets, read
 * through DbUtils and CommonObject.
 */
using System;
using System.Windows.Forms;


namespace MyWinGUI
{
    public class MySQLInfoDlg : Form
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
            this.ucPropertyView1.Size = new System.Drawing.Size(606, 198);
            this.ucPropertyView1.TabIndex = 0;
            // 
            // MySQLInfoDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 198);
            this.Controls.Add(this.ucPropertyView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MySQLInfoDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "MySQLの情報";
            this.Load += new System.EventHandler(this.MySQLInfoDlg_Load);
            this.ResumeLayout(false);

        }


        public MySQLInfoDlg()
        {
            InitializeComponent();
        }

        private void MySQLInfoDlg_Load(object sender, EventArgs e)
        {
            // サーバーのバージョンと、接続先サーバー、ユーザー、接続の文字コード
            try
            {
                ucPropertyView1.AddItem("バージョン", DbUtils.Version, 0);
                ucPropertyView1.AddItem("サーバー", CommonObject.CurrentServer, 0);
                ucPropertyView1.AddItem("ユーザー", CommonObject.CurrentUser, 0);
                ucPropertyView1.AddItem("文字コード (クライアント)", DbUtils.QueryScalar(null, "SELECT @@character_set_client").ToString(), 0);
                ucPropertyView1.AddItem("文字コード (接続)", DbUtils.QueryScalar(null, "SELECT @@character_set_connection").ToString(), 0);
            }
            catch (Exception ex)
            {
                // On any failure, the message is logged, the view's error state is shown and the
                // column-width adjustment is skipped. Rows added before the failure stay in the
                // view.
                Logging.AddLog("MySQLInfoDlg  " + ex.Message, MyLogType.Error);
                ucPropertyView1.ErrorVisible = true;
                return;
            }
            ucPropertyView1.AdjustSubItemWidth();
        }
    }
}
