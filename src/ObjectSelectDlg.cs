/*
 * Shows a modal dialog that lists the database objects of one type so the user can pick one. The
 * database name and object type are stored at construction, and the Load handler uses them to
 * query objects and fill the list with each name and owner. Toolbar buttons switch the list's view
 * mode. OK and Cancel close the dialog through their DialogResult values, after which the caller
 * reads SelectedObjectName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MyWinGUI
{
    public class ObjectSelectDlg : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ToolStripButton tbnLargeIcon;
        private System.Windows.Forms.ToolStripButton tbnList;
        private System.Windows.Forms.ToolStripButton tbnDetail;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;

        private MyObjectType objType;
        private string DbName;

        /// <summary>
        /// Both values are stored before InitializeComponent, but nothing is queried until the Load
        /// event fires when the dialog is first shown.
        /// </summary>
        public ObjectSelectDlg( string dbName, MyObjectType t )
        {
            objType	= t;
            DbName	= dbName;

            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectSelectDlg));
            this.listView1 = new System.Windows.Forms.ListView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tbnLargeIcon = new System.Windows.Forms.ToolStripButton();
            this.tbnList = new System.Windows.Forms.ToolStripButton();
            this.tbnDetail = new System.Windows.Forms.ToolStripButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.LargeImageList = this.imageList1;
            this.listView1.Location = new System.Drawing.Point(0, 26);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(575, 209);
            this.listView1.SmallImageList = this.imageList2;
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbnLargeIcon,
            this.tbnList,
            this.tbnDetail});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(575, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(397, 239);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "選択(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(483, 239);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tbnLargeIcon
            // 
            this.tbnLargeIcon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbnLargeIcon.Image = ((System.Drawing.Image)(resources.GetObject("tbnLargeIcon.Image")));
            this.tbnLargeIcon.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnLargeIcon.Name = "tbnLargeIcon";
            this.tbnLargeIcon.Size = new System.Drawing.Size(23, 22);
            this.tbnLargeIcon.ToolTipText = "アイコンで表示";
            this.tbnLargeIcon.Click += new System.EventHandler(this.tbnLargeIcon_Click);
            // 
            // tbnList
            // 
            this.tbnList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbnList.Image = ((System.Drawing.Image)(resources.GetObject("tbnList.Image")));
            this.tbnList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnList.Name = "tbnList";
            this.tbnList.Size = new System.Drawing.Size(23, 22);
            this.tbnList.ToolTipText = "リストで表示";
            this.tbnList.Click += new System.EventHandler(this.tbnList_Click);
            // 
            // tbnDetail
            // 
            this.tbnDetail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbnDetail.Image = ((System.Drawing.Image)(resources.GetObject("tbnDetail.Image")));
            this.tbnDetail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbnDetail.Name = "tbnDetail";
            this.tbnDetail.Size = new System.Drawing.Size(23, 22);
            this.tbnDetail.ToolTipText = "詳細表示";
            this.tbnDetail.Click += new System.EventHandler(this.tbnDetail_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "StProc");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "stproc");
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "オブジェクト名";
            this.columnHeader1.Width = 250;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "所有者";
            this.columnHeader2.Width = 200;
            // 
            // ObjectSelectDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(575, 266);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ObjectSelectDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "オブジェクトの選択";
            this.Load += new System.EventHandler(this.ObjectSelectDlg_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void ObjectSelectDlg_Load(object sender, EventArgs e)
        {
            MyObject[] objs = CommonObject.QueryObjects(DbName);

            foreach ( MyObject obj in objs )
            {
                // Objects of any other type are skipped, so if none match, the list stays empty.
                if ( obj.Type == objType )
                {
                    ListViewItem item	= new ListViewItem();
                    item.Name			= obj.Name;
                    item.Text			= obj.Name;
                    // Index 0 is the only keyed image in both image lists, so every item gets the
                    // same icon in each view.
                    item.ImageIndex		= 0;
                    // The owner fills the second column, which only Details view shows.
                    item.SubItems.Add( obj.Owner );
                    listView1.Items.Add( item );
                }
            }
        }

        private void tbnLargeIcon_Click(object sender, EventArgs e)
        {
            listView1.View		= View.LargeIcon;
        }

        private void tbnList_Click(object sender, EventArgs e)
        {
            listView1.View		= View.List;
        }

        private void tbnDetail_Click(object sender, EventArgs e)
        {
            listView1.View		= View.Details;
        }

        /// <summary>
        /// 選択したオブジェクトの名前
        /// </summary>
        public string SelectedObjectName
        {
            get
            {
                // With no selection this returns an empty string; otherwise it returns the first
                // selected item's text, which is the object name.
                if ( listView1.SelectedItems.Count  > 0 )
                {
                    return listView1.SelectedItems[0].Text;
                }
                return "";
            }
        }
    }
}
