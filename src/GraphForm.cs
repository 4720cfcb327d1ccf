/*
 * Window that plots two columns of a DataGridView as a line graph on a docked LineGraph control.
 * The constructor builds the controls and then calls SetData, which gathers the wanted rows and
 * turns each numeric value cell into a point at consecutive X positions. SetData also thins the
 * X-axis labels and sets the axis ranges and six Y grid lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// グリッドの2つの列を折れ線グラフで表示するフォーム
    /// </summary>
    public class GraphForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private MyWinGUI.LineGraph lineGraph1;

        private const int MaxLabels = 10;      // X軸に並べるラベルの最大数

        public GraphForm(DataGridView grid, int labelColumn, int valueColumn, bool allRow)
        {
            InitializeComponent();
            SetData(grid, labelColumn, valueColumn, allRow);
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
            this.lineGraph1 = new MyWinGUI.LineGraph();
            this.SuspendLayout();
            // 
            // lineGraph1
            // 
            this.lineGraph1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineGraph1.Location = new System.Drawing.Point(0, 0);
            this.lineGraph1.Name = "lineGraph1";
            this.lineGraph1.Size = new System.Drawing.Size(600, 400);
            this.lineGraph1.TabIndex = 0;
            // 
            // GraphForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.lineGraph1);
            this.Name = "GraphForm";
            this.ShowIcon = false;
            this.Text = "グラフ";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// グリッドの行からグラフのデータを作る (LineGraphのデモ用データは捨てる)
        /// </summary>
        private void SetData(DataGridView grid, int labelColumn, int valueColumn, bool allRow)
        {
            lineGraph1.gridX.Clear();
            lineGraph1.gridY.Clear();
            lineGraph1.series.Clear();

            // 描く行を集める
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in grid.Rows)
            {
                // The blank new-row line at the bottom of an editable grid is never plotted.
                if (!row.IsNewRow && (allRow || IsSelected(row)))
                {
                    rows.Add(row);
                }
            }
            // Example: 25 rows gives step 25 / 10 + 1 = 3, so labels go at x = 0, 3, 6, ..., 24.
            // The count includes rows that are skipped later as non-numeric.
            int step = rows.Count / MaxLabels + 1;      // ラベルが重ならないように間引く

            double maxValue = 0.0;
            // Both extremes start at 0, so the Y range always includes zero even when every value
            // is positive.
            double minValue = 0.0;     // 負の値もY軸に入れる
            // X is the position among plotted points, not the row index, so skipped rows leave no
            // gap.
            int x = 0;
            foreach (DataGridViewRow row in rows)
            {
                double value;
                if (!double.TryParse(Convert.ToString(row.Cells[valueColumn].Value), out value))
                {
                    continue;       // 数値でない値は描かない
                }
                lineGraph1.series.Add(x, value);
                if (x % step == 0)
                {
                    lineGraph1.gridX.Add(x, Convert.ToString(row.Cells[labelColumn].Value));
                }
                maxValue = Math.Max(maxValue, value);
                minValue = Math.Min(minValue, value);
                x++;
            }

            lineGraph1.minX = 0.0;
            // With zero or one point the X range is kept at 0..1 so it is never empty.
            lineGraph1.maxX = (x > 1) ? x - 1 : 1;
            lineGraph1.minY = minValue;
            // maxValue can never be below minValue because both start at 0. They are equal only
            // when every plotted value is 0 or nothing was plotted, and then the range becomes
            // 0..1.
            lineGraph1.maxY = (maxValue > minValue) ? maxValue : 1.0;
            for (int i = 0; i <= 5; i++)
            {
                // Six evenly spaced lines from minY to maxY; for example minY -10 and maxY 40 give
                // -10, 0, 10, 20, 30, 40.
                double y = lineGraph1.minY + (lineGraph1.maxY - lineGraph1.minY) * i / 5;
                lineGraph1.gridY.Add(y, y.ToString("G4"));
            }
        }

        // 行または行内のセルが選択されているか
        private static bool IsSelected(DataGridViewRow row)
        {
            // Returns true when the whole row is selected or any single cell in it is, so
            // cell-range selections count too.
            if (row.Selected)
            {
                return true;
            }
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (cell.Selected)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
