/*
 * Shows a fixed-size dialog that, when it loads, adds one property-view item for each row of
 * DbUtils.CharSet.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace MyWinGUI
{
    public class CharsetListForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private MyWinGUI.UcPropertyView ucPropertyView1;


        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // disposal runs.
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
            this.ucPropertyView1.ErrorVisible = false;
            this.ucPropertyView1.Location = new System.Drawing.Point(3, 1);
            this.ucPropertyView1.Name = "ucPropertyView1";
            this.ucPropertyView1.Size = new System.Drawing.Size(606, 200);
            this.ucPropertyView1.TabIndex = 0;
            // 
            // CharsetListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(609, 203);
            this.Controls.Add(this.ucPropertyView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CharsetListForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "使用できる文字コードの一覧";
            this.Load += new System.EventHandler(this.CharsetListForm_Load);
            this.ResumeLayout(false);

        }


        public CharsetListForm()
        {
            InitializeComponent();
        }




        private void CharsetListForm_Load(object sender, EventArgs e)
        {
            foreach (DataRow drow in DbUtils.CharSet.Rows)
            {
                // Columns 0 and 1 become the item's two strings, and a DBNull cell becomes an
                // empty string.
                ucPropertyView1.AddItem(drow[0].ToString(), drow[1].ToString(), 0);
            }
        }

    }
}
