/*
 * Shows a bitmap in a zoomed picture box, with a context menu to copy it to the clipboard, save it
 * to a file or close the window.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace MyWinGUI
{
    public partial class ImageViewForm : Form
    {
        public ImageViewForm(Bitmap bmp)
        {
            InitializeComponent();
            pictureBox1.Image = bmp;
        }

        private void ImageViewForm_Load(object sender, EventArgs e)
        {
            // Docking at load time lets the zoomed picture follow the window size instead of the
            // designer's fixed box.
            pictureBox1.Dock = DockStyle.Fill;
        }

        private void mnuClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void mnuSaveAs_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "JPEG(*.jpg)|*.jpg|PNG(*.png)|*.png|GIF(*.gif)|*.gif|All(*.*)|*.*";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string ext = System.IO.Path.GetExtension(saveFileDialog1.FileName).ToLower();   // 拡張子の形式で保存する (ほかは元の形式)
                    // Example: a.JPEG lowercases to .jpeg and is saved as JPEG; a .bmp name
                    // matches no case and keeps the image's own RawFormat.
                    ImageFormat format = (ext == ".jpg" || ext == ".jpeg") ? ImageFormat.Jpeg : (ext == ".gif") ? ImageFormat.Gif : (ext == ".png") ? ImageFormat.Png : pictureBox1.Image.RawFormat;
                    pictureBox1.Image.Save(saveFileDialog1.FileName, format);
                    MessageBox.Show("イメージをファイルに保存しました。","結果");
                }
                catch (Exception)
                {
                    // Any failure, such as a bad path or an unsupported format, shows only this
                    // generic message.
                    MessageBox.Show("イメージのファイルに保存に失敗しました。", "エラー");
                }
            }
        }

        private void mnuCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetData(DataFormats.Bitmap, pictureBox1.Image);
        }
    }
}
