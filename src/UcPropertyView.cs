/*
 * Two-column list of name/value rows, with an error label that fills the same space as an
 * alternative. Owners add rows with AddItem, call AdjustSubItemWidth once all rows are in, and set
 * ErrorVisible to swap between the list and the label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// 名前と値の一覧を表示するプロパティ ビュー
    /// </summary>
    public class UcPropertyView : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ImageList imageList1;
        private Label lblError;

        public UcPropertyView()
        {
            InitializeComponent();
            // アイコンの画像 (0〜2) は空白の仮画像
            for (int i = 0; i < 3; i++)
            {
                // Three blank 16x16 bitmaps make image indices 0 to 2 valid for AddItem. The
                // dialogs in this document pass 0.
                imageList1.Images.Add(new Bitmap(16, 16));
            }
        }

        /// <summary>
        /// true のとき一覧の代わりにエラーの文を表示する
        /// </summary>
        public bool ErrorVisible
        {
            get { return lblError.Visible; }
            // The label and the list are always set to opposite states, so exactly one of them is
            // visible.
            set
            {
                lblError.Visible = value;
                listView1.Visible = !value;
            }
        }

        /// <summary>
        /// 名前と値の行を追加する
        /// </summary>
        public void AddItem(string name, string value, int imageIndex)
        {
            // The name fills the first column and the value becomes the single sub-item shown in
            // the second column.
            ListViewItem item = new ListViewItem(name, imageIndex);
            item.SubItems.Add(value);
            listView1.Items.Add(item);
        }

        /// <summary>
        /// 値の列の幅を内容に合わせる
        /// </summary>
        public void AdjustSubItemWidth()
        {
            // Both columns are resized to their current content, replacing the designer widths of
            // 160 and 300. Rows added later are not taken into account until this is called again.
            columnHeader1.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            columnHeader2.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
        }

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
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblError = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Name = "listView1";
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "名前";
            this.columnHeader1.Width = 160;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "値";
            this.columnHeader2.Width = 300;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // lblError
            // 
            this.lblError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblError.Name = "lblError";
            this.lblError.TabIndex = 1;
            this.lblError.Text = "情報を取得できませんでした。";
            this.lblError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblError.Visible = false;
            // 
            // UcPropertyView
            // 
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.lblError);
            this.Name = "UcPropertyView";
            this.Size = new System.Drawing.Size(400, 250);
            this.ResumeLayout(false);
        }
    }
}
