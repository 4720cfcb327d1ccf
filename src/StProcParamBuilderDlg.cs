/*
 * Dialog that builds stored procedure or function parameter declarations as text lines of the form
 * "MODE name TYPE" in a list box. ParamList hands the lines back in list order. Add checks the
 * name and type before appending a line, and Delete removes the selected line.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// ストアドプロシージャ・関数のパラメータビルダ用ダイアログ
    /// </summary>
    public partial class StProcParamBuilderDlg : Form
    {
        public StProcParamBuilderDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// パラメータリスト。
        /// </summary>
        public string[] ParamList
        {
            // Each read builds a new array from the items' ToString values.
            get
            {
                List<string> paramList = new List<string>();
                foreach (object objParam in lbxParams.Items)
                {
                    paramList.Add(objParam.ToString());
                }
                return paramList.ToArray();
            }
        }

        private void StProcParamBuilderDlg_Load(object sender, EventArgs e)
        {

        }

        private void btnAddParam_Click(object sender, EventArgs e)
        {
            StringBuilder sbParam = new StringBuilder();

            // The name is not trimmed, so a name of only spaces passes this check.
            if (txtParamName.Text.Length == 0)
            {
                MessageBox.Show("パラメータ名が指定されていません。", "エラー");
                return;
            }

            if (rbnParamIN.Checked)
            {
                sbParam.Append("IN ");
            }
            else if (rbnParamOUT.Checked)
            {
                sbParam.Append("OUT ");
            }
            else if (rbnParamINOUT.Checked)
            {
                sbParam.Append("INOUT ");
            }
            else
            {
                // With the default option the line starts with a space, for example " name INT".
                sbParam.Append(" ");        // 何も指定しなければデフォルトのINになる
            }

            sbParam.Append(txtParamName.Text + " ");

            // The type combo box is editable, so any typed text is accepted. An empty type returns
            // before adding, which discards the partly built text.
            if (cbxParamType.Text.Length > 0)
            {
                sbParam.Append(cbxParamType.Text);
            }
            else
            {
                MessageBox.Show("パラメータの型が指定されていません。", "エラー");
                return;
            }

            // Duplicate names are not checked.
            lbxParams.Items.Add(sbParam.ToString());
        }

        private void btnDeleteParam_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected.
            if (lbxParams.SelectedIndex < 0)
            {
                MessageBox.Show("削除するパラメータが指定されていません。", "エラー");
                return;
            }

            lbxParams.Items.RemoveAt(lbxParams.SelectedIndex);
        }

    }

}
