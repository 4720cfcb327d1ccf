/*
 * A fixed-size dialog with no icon or taskbar entry that holds one UcPropertyView control, with
 * its error display turned off, filling nearly the whole client area.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace MyWinGUI
{
	public class ImagePropertyDlg : Form
	{
        private System.ComponentModel.IContainer components;
        private UcPropertyView ucPropertyView1;
                    
        protected override void Dispose(bool disposing)
        {
            // Nothing shown assigns components, so the null check skips it.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ucPropertyView1 = new MyWinGUI.UcPropertyView();
            this.SuspendLayout();
            // 
            // ucPropertyView1
            // 
            this.ucPropertyView1.ErrorVisible = false;
            this.ucPropertyView1.Location = new System.Drawing.Point(3, 8);
            this.ucPropertyView1.Name = "ucPropertyView1";
            this.ucPropertyView1.Size = new System.Drawing.Size(593, 203);
            this.ucPropertyView1.TabIndex = 0;
            // 
            // ImagePropertyDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(603, 210);
            this.Controls.Add(this.ucPropertyView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ImagePropertyDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ImagePropertyDlg";
            this.ResumeLayout(false);

        }

        #endregion

		public ImagePropertyDlg()
		{
            InitializeComponent();
		}
	}
}
