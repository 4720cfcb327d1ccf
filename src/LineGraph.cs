/*
 * Draws one line series on a framed plot area with tick marks and labels along the bottom and left
 * edges. Fixed pixel margins surround the plot: yWidthLabel on the left, xGraphArea on the right,
 * yGraphArea on top and xHeightLabel at the bottom. OnResize derives the plot's pixel size into
 * graphWidth and graphHeight and repaints. OnPaint draws the frame, ticks and line, all mapped
 * from data units (minX..maxX, minY..maxY) through ConvX and ConvY. The constructor fills gridX,
 * gridY and series with sample values that callers can replace.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MyWinGUI
{
    public class LineGraph : Control
    {
        private System.ComponentModel.IContainer components;

        public int yWidthLabel = 50;	// Y軸のラベルの幅（ピクセル数）
        public int xHeightLabel = 50;	// X軸のラベルの高さ（ピクセル数）
        public int yGraphArea = 20;	// Y軸の余白
        public int xGraphArea = 20;	// X軸の余白

        // グラフ使用域
        public double minX = 0.0;
        public double maxX = 100.0;
        public double minY = 0.0;
        public double maxY = 100.0;
        public double graphWidth;
        public double graphHeight;

        /// <summary>
        /// Keys are tick positions in data units; values are the label text drawn there.
        /// </summary>
        public Dictionary<double, string> gridX = new Dictionary<double, string>();
        public Dictionary<double, string> gridY = new Dictionary<double, string>();

        /// <summary>
        /// Maps x to y; points are joined in the dictionary's enumeration order, not sorted by x.
        /// </summary>
        public Dictionary<double, double> series = new Dictionary<double, double>();

        #region Dispose
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// コンストラクタまたは初期化メソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LineGraph
            // 
            this.ResumeLayout(false);

        }
        #endregion


        public LineGraph()
		{
			// 
			// コンポーネント デザイナ サポートに必要です。
			//
			InitializeComponent();

            gridX.Add(0.0, "0");
            gridX.Add(20.0, "20");
            gridX.Add(40.0, "40");
            gridX.Add(60.0, "60");
            gridX.Add(80.0, "80");
            gridX.Add(100.0, "100");
            gridY.Add(0.0, "0");
            gridY.Add(20.0, "20");
            gridY.Add(40.0, "40");
            gridY.Add(60.0, "60");
            gridY.Add(80.0, "80");
            gridY.Add(100.0, "100");

            series.Add(0.0, 25.0);
            series.Add(10.0, 15.0);
            series.Add(20.0, 28.0);
            series.Add(30.0, 36.0);
            series.Add(40.0, 22.0);
            series.Add(50.0, 46.0);
            series.Add(60.0, 41.0);
            series.Add(70.0, 50.0);
            series.Add(80.0, 64.0);
            series.Add(90.0, 71.0);
            series.Add(100.0, 85.0);
		}
		
		protected override void OnPaint(PaintEventArgs pe)
		{
			Graphics g = pe.Graphics;

            // 背景を白く塗る
            this.BackColor = Color.White;

            DrawGraphArea(g);
            DrawGridX(g);
            DrawGridY(g);

            DrawLines(g);

			base.OnPaint (pe);
		}

        protected override void OnResize(EventArgs e)
        {
            int graphLength = this.Width - xGraphArea - yWidthLabel;
            int graphHeight = this.Height - yGraphArea - xHeightLabel;

            // Works out to the plot's pixel width (for Width 400: 400 - 20 - 50 = 330), stored as
            // a double for the conversions.
            this.graphWidth = (graphLength / (maxX - minX)) * (maxX - minX);
            this.graphHeight = (graphHeight / (maxY - minY)) * (maxY - minY);

            // Refresh repaints at once, so the new scale shows during the resize.
            this.Invalidate();
            this.Refresh();
            
            base.OnResize(e);
        }

        private void DrawGraphArea(Graphics g)
        {
            // The frame runs from (yWidthLabel, yGraphArea) to xGraphArea pixels from the right
            // edge and xHeightLabel pixels from the bottom.
            g.DrawRectangle(Pens.Black,
                yWidthLabel, yGraphArea,
                Width - xGraphArea - yWidthLabel, Height - xHeightLabel - yGraphArea);
        }

        private void DrawGridX(Graphics g)
        {
            int x;
            // Baseline of the plot; ticks rise 5 pixels from it, and labels sit 2 pixels below,
            // shifted 8 pixels left to roughly centre them.
            int top = Height - xHeightLabel;
            string label;
            foreach (double value in gridX.Keys)
            {
                label = gridX[value];
                x = ConvX(value);
                // X軸上のメモリ
                g.DrawLine(Pens.Black, x, top, x, (top - 5));
                // X軸のメモリのラベル
                g.DrawString(label, Font, Brushes.Gray, new Point(x - 8, top + 2));
            }
        }

        private void DrawGridY(Graphics g)
        {
            string label;
            int y, left;
            foreach (double value in gridY.Keys)
            {
                label = gridY[value];
                y = ConvY(value);
                // Y軸上のメモリ
                g.DrawLine(Pens.Black, yWidthLabel, y, (yWidthLabel + 5), y);
                // Y軸上のメモリのラベル
                left = yWidthLabel - ((int)Font.Size * label.Length);
                // Labels are right-aligned by estimating width as font size times character count,
                // e.g. size 9 and "100" gives 50 - 27 = 23; a label too wide to fit is pinned at x
                // 2.
                if (left < 0)
                {
                    left = 2;
                }
                g.DrawString(label, Font, Brushes.Gray, new Point(left, y - 5));
            }
        }

        private void DrawLines(Graphics g)
        {
            GraphicsPath path = new GraphicsPath();

            int prevX = 0;
            int prevY = 0;
            bool flg = false;
            double y;
            foreach (double x in series.Keys)
            {
                y = series[x];
                // The first point only sets the start, so a series with fewer than two points
                // draws nothing.
                if (flg)
                {
                    path.AddLine(prevX, prevY, ConvX(x), ConvY(y));
                }
                prevX = ConvX(x);
                prevY = ConvY(y);
                flg = true;
            }

            g.DrawPath(Pens.Blue, path);
            path.Dispose();
        }

        /// <summary>
        /// グラフ座標からピクセルに変換する（X軸）
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        private int ConvX(double x)
        {
            // Adding 0.5 before the cast rounds to the nearest pixel for non-negative values; with
            // graphWidth 330, x 50 gives 165 + 50 = 215.
            return (int)(((x - minX) / (maxX - minX)) * graphWidth + 0.5) + yWidthLabel;
        }
        
        /// <summary>
        /// グラフ座標からピクセルに変換する（Y軸）
        /// </summary>
        /// <param name="y"></param>
        /// <returns></returns>
        private int ConvY(double y)
        {
            // Pixel y grows downward, so the value is measured up from the bottom margin; with
            // Height 300 (graphHeight 230), y 50 gives 300 - 115 - 50 = 135.
            return Height - (int)(((y - minY) / (maxY - minY)) * graphHeight + 0.5) - xHeightLabel;
        }
    }
}
