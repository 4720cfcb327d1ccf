/*
 * Shows the name, folder, size and three timestamps of the file whose path is given to the
 * constructor. The values are read through FileInfo when the dialog loads and added as rows, after
 * which the value column is widened.
 */
using System;
using System.IO;
using System.Windows.Forms;


namespace MyWinGUI
{
    public class FilePropertyDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private UcPropertyView ucPropertyView1;
        private string FileName;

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
            // FilePropertyDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 198);
            this.Controls.Add(this.ucPropertyView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilePropertyDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ファイルのプロパティ";
            this.Load += new System.EventHandler(this.FilePropertyDlg_Load);
            this.ResumeLayout(false);

        }


        public FilePropertyDlg(string fileName)
        {
            InitializeComponent();
            FileName = fileName;
        }

        private void FilePropertyDlg_Load(object sender, EventArgs e)
        {
            // SQLフォルダのファイルの名前、フォルダ、サイズ、日時
            FileInfo fi = new FileInfo(this.FileName);
            // A path that does not exist, or that names a directory, turns on the error display
            // instead of adding rows.
            if (!fi.Exists)
            {
                ucPropertyView1.ErrorVisible = true;
                return;
            }
            ucPropertyView1.AddItem("ファイル名", fi.Name, 0);
            ucPropertyView1.AddItem("フォルダ", fi.DirectoryName, 0);
            // The size uses thousands separators, so 1234567 bytes shows as "1,234,567 バイト".
            ucPropertyView1.AddItem("サイズ", string.Format("{0:#,0} バイト", fi.Length), 0);
            // FileInfo gives these timestamps in local time, and ToString formats them with the
            // current culture.
            ucPropertyView1.AddItem("作成日時", fi.CreationTime.ToString(), 0);
            ucPropertyView1.AddItem("更新日時", fi.LastWriteTime.ToString(), 0);
            ucPropertyView1.AddItem("アクセス日時", fi.LastAccessTime.ToString(), 0);
            ucPropertyView1.AdjustSubItemWidth();
        }
    }
}
