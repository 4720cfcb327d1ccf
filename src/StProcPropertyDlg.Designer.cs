namespace MyWinGUI
{
    partial class StProcPropertyDlg
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StProcPropertyDlg));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ucProp1 = new MyWinGUI.UcPropertyView();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "data");
            this.imageList1.Images.SetKeyName(1, "circle1");
            this.imageList1.Images.SetKeyName(2, "circle2");
            // 
            // ucProp1
            // 
            this.ucProp1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucProp1.ErrorVisible = false;
            this.ucProp1.Location = new System.Drawing.Point(0, 0);
            this.ucProp1.Name = "ucProp1";
            this.ucProp1.Size = new System.Drawing.Size(606, 207);
            this.ucProp1.TabIndex = 0;
            // 
            // StProcPropertyDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 202);
            this.Controls.Add(this.ucProp1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StProcPropertyDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ストアドプロシージャ・関数のプロパティ";
            this.Load += new System.EventHandler(this.StProcPropertyDlg_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolTip toolTip1;
        private UcPropertyView ucProp1;
    }
}
