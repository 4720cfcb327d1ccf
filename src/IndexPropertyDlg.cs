/*
 * Shows every attribute of one index in a fixed-size dialog. The constructor stores the database,
 * table and index names, and the Load handler reads them to run SHOW INDEX on the table. It copies
 * each column of every row whose key name matches into the property view as caption/value items.
 * If the query returns null or no rows, the view's error state is shown instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Data;
using System.Windows.Forms;


namespace MyWinGUI
{
    public class IndexPropertyDlg : Form
    {
        private System.ComponentModel.IContainer components;


        private ImageList imageList1;
        private ToolTip toolTip1;
        private UcPropertyView ucPropertyView1;
        public string DbName;
        public string TableName;
        public string IndexName;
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndexPropertyDlg));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ucPropertyView1 = new MyWinGUI.UcPropertyView();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "circle1");
            this.imageList1.Images.SetKeyName(1, "circle2");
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
            // IndexPropertyDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 198);
            this.Controls.Add(this.ucPropertyView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IndexPropertyDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "インデックスのプロパティ";
            this.Load += new System.EventHandler(this.IndexPropertyDlg_Load);
            this.ResumeLayout(false);

        }
        

        public IndexPropertyDlg(string dbName,string tableName,string indexName)
        {
            InitializeComponent();
            DbName = dbName;
            TableName = tableName;
            IndexName = indexName;
        }

        private void IndexPropertyDlg_Load(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder("SHOW INDEX FROM ");
            // Backticks inside the name are doubled so it stays one quoted identifier, and a null
            // name becomes empty; for example a`b becomes `a``b`.
            sb.Append("`" + (this.TableName ?? "").Replace("`", "``") + "`");
            DataTable dt = DbUtils.ExecuteQuery(this.DbName, sb.ToString());
            // Both a failed query and an empty result take this path, so the view is left with no
            // items.
            if (dt == null || dt.Rows.Count == 0 )
            {
                ucPropertyView1.ErrorVisible = true;
                return;
            }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Column 2 of SHOW INDEX is the key name, compared case-sensitively. An index over
                // two columns returns two rows, so both rows add a full set of items.
                string kname = dt.Rows[i][2].ToString();
                if (kname == IndexName)
                {
                    foreach (DataColumn col in dt.Columns)
                    {
                        ucPropertyView1.AddItem(col.Caption, dt.Rows[i][col].ToString(), 0);
                    }

                }
            }

            // Runs once, after every matching row has been added.
            ucPropertyView1.AdjustSubItemWidth();
            
        }




    }
}
