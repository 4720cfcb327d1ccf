/*
 * Dialog that lets the user choose, from the columns of a given DataGridView, one column for
 * X-axis labels and one for Y values, and whether to plot all rows or only the selected ones. The
 * grid is read only when the form loads, to fill both drop-down lists with header texts in column
 * order. After ShowDialog returns OK the caller reads LabelColumn, ValueColumn and AllRow, whose
 * indexes match grid column indexes because of that fill order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// グラフにする列と行を選ぶダイアログ
    /// </summary>
    public class GraphDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxLabelColumn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbxValueColumn;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbnAllRow;
        private System.Windows.Forms.RadioButton rbnSelectedRow;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Kept from construction until Load; its column order defines the indexes the dialog
        /// reports.
        /// </summary>
        private DataGridView grid;      // グラフにするデータを表示しているグリッド

        public GraphDlg(DataGridView dataGridView)
        {
            grid = dataGridView;
            InitializeComponent();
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxLabelColumn = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxValueColumn = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbnAllRow = new System.Windows.Forms.RadioButton();
            this.rbnSelectedRow = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbxValueColumn);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cbxLabelColumn);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(10, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(330, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "列";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "ラベル (X軸)";
            // 
            // cbxLabelColumn
            // 
            this.cbxLabelColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLabelColumn.FormattingEnabled = true;
            this.cbxLabelColumn.Location = new System.Drawing.Point(110, 21);
            this.cbxLabelColumn.Name = "cbxLabelColumn";
            this.cbxLabelColumn.Size = new System.Drawing.Size(200, 20);
            this.cbxLabelColumn.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "値 (Y軸)";
            // 
            // cbxValueColumn
            // 
            this.cbxValueColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxValueColumn.FormattingEnabled = true;
            this.cbxValueColumn.Location = new System.Drawing.Point(110, 47);
            this.cbxValueColumn.Name = "cbxValueColumn";
            this.cbxValueColumn.Size = new System.Drawing.Size(200, 20);
            this.cbxValueColumn.TabIndex = 3;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbnSelectedRow);
            this.groupBox2.Controls.Add(this.rbnAllRow);
            this.groupBox2.Location = new System.Drawing.Point(10, 96);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(330, 48);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "行";
            // 
            // rbnAllRow
            // 
            this.rbnAllRow.AutoSize = true;
            this.rbnAllRow.Checked = true;
            this.rbnAllRow.Location = new System.Drawing.Point(17, 20);
            this.rbnAllRow.Name = "rbnAllRow";
            this.rbnAllRow.Size = new System.Drawing.Size(59, 16);
            this.rbnAllRow.TabIndex = 0;
            this.rbnAllRow.TabStop = true;
            this.rbnAllRow.Text = "全ての行";
            this.rbnAllRow.UseVisualStyleBackColor = true;
            // 
            // rbnSelectedRow
            // 
            this.rbnSelectedRow.AutoSize = true;
            this.rbnSelectedRow.Location = new System.Drawing.Point(130, 20);
            this.rbnSelectedRow.Name = "rbnSelectedRow";
            this.rbnSelectedRow.Size = new System.Drawing.Size(83, 16);
            this.rbnSelectedRow.TabIndex = 1;
            this.rbnSelectedRow.Text = "選択した行のみ";
            this.rbnSelectedRow.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(174, 152);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(260, 152);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // GraphDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(350, 186);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "グラフ表示";
            this.Load += new System.EventHandler(this.GraphDlg_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        private void GraphDlg_Load(object sender, EventArgs e)
        {
            // グリッドの列名を並べる
            foreach (DataGridViewColumn col in grid.Columns)
            {
                cbxLabelColumn.Items.Add(col.HeaderText);
                cbxValueColumn.Items.Add(col.HeaderText);
            }
            if (grid.Columns.Count > 0)
            {
                cbxLabelColumn.SelectedIndex = 0;
                // Defaults are the first column for labels and the last for values; with a single
                // column both are index 0. With no columns both lists stay at -1, and OK will not
                // close the dialog.
                cbxValueColumn.SelectedIndex = grid.Columns.Count - 1;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK has no DialogResult of its own, so the dialog closes as OK only after both
            // lists have a selection; Cancel closes through its own DialogResult.
            if (cbxLabelColumn.SelectedIndex < 0 || cbxValueColumn.SelectedIndex < 0)
            {
                MessageBox.Show("ラベルと値の列を選択してください。", "エラー");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// ラベルにする列の番号
        /// </summary>
        public int LabelColumn
        {
            // Index into grid.Columns, or -1 when nothing is chosen.
            get { return cbxLabelColumn.SelectedIndex; }
        }

        /// <summary>
        /// 値にする列の番号
        /// </summary>
        public int ValueColumn
        {
            get { return cbxValueColumn.SelectedIndex; }
        }

        /// <summary>
        /// 全ての行を描くか (false なら選択した行のみ)
        /// </summary>
        public bool AllRow
        {
            get { return rbnAllRow.Checked; }
        }
    }
}
