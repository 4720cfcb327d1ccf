using System;
using System.Drawing;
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
                    pictureBox1.Image.Save(saveFileDialog1.FileName);
                    MessageBox.Show("イメージをファイルに保存しました。","結果");
                }
                catch (Exception)
                {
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
