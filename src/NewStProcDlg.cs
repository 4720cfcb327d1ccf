/*
 * Gathers a name, a kind (procedure or function), parameter lines, a return type and one
 * characteristic, and turns them into CREATE text. The body editor opens without blocking this
 * dialog. Its close and update notifications copy its lines into Lines, which then take the place
 * of the generated template. OK checks the name and closes the editor so its last lines arrive. It
 * then builds the command once into result, adds it to the SQL history and ends the dialog with
 * OK. Setting SqlCommand preloads the name and the lines from existing text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace MyWinGUI
{
    public class NewStProcDlg : Form
    {
        System.ComponentModel.IContainer components = null;
        GroupBox groupBox1;
        GroupBox groupBox2;
        RadioButton rbnFunc;
        RadioButton rbnProc;
        GroupBox groupBox3;
        TextBox txtProcName;
        Label label1;
        Label lblReturn;
        ComboBox cbxReturn;
        GroupBox groupBox4;
        Button btnParamBuilder;
        TextBox txtParams;
        ComboBox cbxCharacteristic;
        Button btnEditBody;
        Button btnOK;
        Button btnCancel;
        ToolTip toolTip1;
        HelpProvider helpProvider1;

        /// <summary>
        /// Holds the open editor, or null when none is open; the editor's close notification resets
        /// it.
        /// </summary>
        private SQLEditorForm form1;
        /// <summary>
        /// Holds the latest lines from the editor or from the SqlCommand setter, and stays null
        /// until one of them sets it.
        /// </summary>
        private string[] Lines;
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cbxCharacteristic = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnParamBuilder = new System.Windows.Forms.Button();
            this.txtParams = new System.Windows.Forms.TextBox();
            this.txtProcName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbxReturn = new System.Windows.Forms.ComboBox();
            this.lblReturn = new System.Windows.Forms.Label();
            this.rbnFunc = new System.Windows.Forms.RadioButton();
            this.rbnProc = new System.Windows.Forms.RadioButton();
            this.btnEditBody = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.txtProcName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new System.Drawing.Point(13, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(515, 344);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本部分";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cbxCharacteristic);
            this.groupBox4.Location = new System.Drawing.Point(26, 278);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(469, 54);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "特性 (オプション)";
            // 
            // cbxCharacteristic
            // 
            this.cbxCharacteristic.FormattingEnabled = true;
            this.cbxCharacteristic.Items.AddRange(new object[] {
            "LANGUAGE SQL",
            "DETERMINISTIC",
            "NOT DETERMINISTIC",
            "CONTAINS SQL",
            "NO SQL",
            "READS SQL DATA",
            "MODIFIES SQL DATA",
            "SQL SECURITY  DEFINER",
        "SQL SECURITY INVOKER"});
            this.cbxCharacteristic.Location = new System.Drawing.Point(22, 22);
            this.cbxCharacteristic.Name = "cbxCharacteristic";
            this.cbxCharacteristic.Size = new System.Drawing.Size(437, 20);
            this.cbxCharacteristic.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnParamBuilder);
            this.groupBox3.Controls.Add(this.txtParams);
            this.groupBox3.Location = new System.Drawing.Point(26, 148);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(470, 120);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "引数 (オプション）";
            // 
            // btnParamBuilder
            // 
            this.btnParamBuilder.Location = new System.Drawing.Point(329, 88);
            this.btnParamBuilder.Name = "btnParamBuilder";
            this.btnParamBuilder.Size = new System.Drawing.Size(80, 24);
            this.btnParamBuilder.TabIndex = 1;
            this.btnParamBuilder.Text = "ビルダ ...";
            this.toolTip1.SetToolTip(this.btnParamBuilder, "プロシージャの引数を作成するためのダイアログを開きます。");
            this.btnParamBuilder.UseVisualStyleBackColor = true;
            this.btnParamBuilder.Click += new System.EventHandler(this.btnParamBuilder_Click);
            // 
            // txtParams
            // 
            this.helpProvider1.SetHelpString(this.txtParams, "INOUT] param_name type");
            this.txtParams.Location = new System.Drawing.Point(16, 17);
            this.txtParams.Multiline = true;
            this.txtParams.Name = "txtParams";
            this.helpProvider1.SetShowHelp(this.txtParams, true);
            this.txtParams.Size = new System.Drawing.Size(444, 64);
            this.txtParams.TabIndex = 0;
            // 
            // txtProcName
            // 
            this.helpProvider1.SetHelpString(this.txtProcName, "プロシージャや関数の名前");
            this.txtProcName.Location = new System.Drawing.Point(100, 27);
            this.txtProcName.Name = "txtProcName";
            this.helpProvider1.SetShowHelp(this.txtProcName, true);
            this.txtProcName.Size = new System.Drawing.Size(396, 19);
            this.txtProcName.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "名前";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbxReturn);
            this.groupBox2.Controls.Add(this.lblReturn);
            this.groupBox2.Controls.Add(this.rbnFunc);
            this.groupBox2.Controls.Add(this.rbnProc);
            this.groupBox2.Location = new System.Drawing.Point(26, 52);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(470, 90);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "指定";
            // 
            // cbxReturn
            // 
            this.cbxReturn.Enabled = false;
            this.cbxReturn.FormattingEnabled = true;
            this.cbxReturn.Items.AddRange(new object[] {
            "INT",
            "SMALLINT",
            "BIGINT",
            "DOUBLE",
            "VARCHAR(100)",
            "CHAR(100)",
            "DATE",
            "DATETIME",
        "TIMESTAMP"});
            this.cbxReturn.Location = new System.Drawing.Point(113, 60);
            this.cbxReturn.Name = "cbxReturn";
            this.cbxReturn.Size = new System.Drawing.Size(233, 20);
            this.cbxReturn.TabIndex = 2;
            // 
            // lblReturn
            // 
            this.lblReturn.AutoSize = true;
            this.lblReturn.Enabled = false;
            this.lblReturn.Location = new System.Drawing.Point(25, 64);
            this.lblReturn.Name = "lblReturn";
            this.lblReturn.Size = new System.Drawing.Size(37, 12);
            this.lblReturn.TabIndex = 1;
            this.lblReturn.Text = "戻り値";
            // 
            // rbnFunc
            // 
            this.rbnFunc.AutoSize = true;
            this.rbnFunc.Location = new System.Drawing.Point(22, 40);
            this.rbnFunc.Name = "rbnFunc";
            this.rbnFunc.Size = new System.Drawing.Size(47, 16);
            this.rbnFunc.TabIndex = 0;
            this.rbnFunc.Text = "関数";
            this.rbnFunc.UseVisualStyleBackColor = true;
            this.rbnFunc.CheckedChanged += new System.EventHandler(this.rbnFunc_CheckedChanged);
            // 
            // rbnProc
            // 
            this.rbnProc.AutoSize = true;
            this.rbnProc.Checked = true;
            this.rbnProc.Location = new System.Drawing.Point(22, 18);
            this.rbnProc.Name = "rbnProc";
            this.rbnProc.Size = new System.Drawing.Size(79, 16);
            this.rbnProc.TabIndex = 0;
            this.rbnProc.TabStop = true;
            this.rbnProc.Text = "プロシージャ";
            this.rbnProc.UseVisualStyleBackColor = true;
            // 
            // btnEditBody
            // 
            this.btnEditBody.Location = new System.Drawing.Point(176, 371);
            this.btnEditBody.Name = "btnEditBody";
            this.btnEditBody.Size = new System.Drawing.Size(110, 24);
            this.btnEditBody.TabIndex = 1;
            this.btnEditBody.Text = "本体の編集 ...";
            this.toolTip1.SetToolTip(this.btnEditBody, "ここをクリックしてプロシージャ本体の編集を行ってください。");
            this.btnEditBody.UseVisualStyleBackColor = true;
            this.btnEditBody.Click += new System.EventHandler(this.btnEditBody_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(352, 371);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.toolTip1.SetToolTip(this.btnOK, "ここをクリックするとストアドプロシージャを保存します。");
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(438, 371);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.toolTip1.SetToolTip(this.btnCancel, "何もせずにこのダイアログを閉じます。");
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // NewStProcDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(543, 408);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnEditBody);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewStProcDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ストアドプロシージャ・関数の新規作成";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewStProcDlg_FormClosing);
            this.Load += new System.EventHandler(this.NewStProcDlg_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

 

        /// <summary>
        /// Built only while it is still empty, so once set it is reused as is.
        /// </summary>
        private string result = "";

        public NewStProcDlg()
        {
            InitializeComponent();
        }

        private void NewStProcDlg_Load(object sender, EventArgs e)
        {

        }

        private void NewStProcDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            //編集ダイアログが開いていたら閉じる
            if (form1 != null)
            {
                form1.Close();
                form1 = null;
            }

        }

        private void btnEditBody_Click(object sender, EventArgs e)
        {
            
            
            // Only an empty name is refused here; a name made only of spaces passes, whereas btnOK
            // trims first.
            if ( txtProcName.Text.Length == 0)
            {
                MessageBox.Show("プロシージャ名を指定してください。","エラー");
                return;
            }

            // Only one editor exists at a time; a second click just brings it to the front.
            if (form1 == null)
            {
                form1 = new SQLEditorForm();
                // The first opening uses the generated template unless earlier lines already
                // exist.
                if (Lines == null || Lines.Length == 0)
                {
                    form1.Lines = CreateProcDef();
                }
                else
                    form1.Lines = Lines;
                form1.NotifyCloseEditor
                    += new CloseEditor(form1_NotifyCloseEditor);
                form1.NotifyUpdateEditor
                    += new UpdateEditor(form1_NotifyUpdateEditor);
                form1.Show();
            }
            else
                form1.Focus();
        }

        /// <summary>
        /// Clearing form1 lets the next click open a fresh editor that starts from the saved lines.
        /// </summary>
        private void form1_NotifyCloseEditor(string[] lines)
        {
            Lines = lines;
            form1 = null;
        }

        private void form1_NotifyUpdateEditor(string[] lines)
        {
            Lines = lines; 
        }

        protected string[] CreateProcDef()
        {
            List<string> list = new List<string>();
            StringBuilder sb = new StringBuilder();
     
            if (rbnFunc.Checked)
                sb.Append("CREATE FUNCTION ");
            else
                sb.Append("CREATE PROCEDURE ");

            // For name p1 with parameter lines "IN a INT", "" and "OUT b INT", the output is
            // "CREATE PROCEDURE p1(", "\tIN a INT,", "\tOUT b INT" and ")". Blank lines are
            // dropped and only the last line has no comma.
            if (txtParams.Text.Length > 0)
            {
                
                sb.Append(txtProcName.Text + "(");
                list.Add(sb.ToString());
                //引数表記 (空の行は除く)
                string[] prms = Array.FindAll(txtParams.Lines, delegate(string p) { return p.Trim().Length > 0; });
                for (int i = 0; i < prms.Length; i++)
                {
                    if (i < prms.Length -1)
                        list.Add("\t" + prms[i] + ",");
                    else
                        list.Add("\t" + prms[i]);
                }
                list.Add(")");

            }
            else
            {
                // With no parameter text the header is a single line, such as "CREATE PROCEDURE
                // p1()".
                sb.Append(txtProcName.Text);
                sb.Append("()");
                list.Add(sb.ToString());
            }
            
            //戻り値
            if (rbnFunc.Checked)
            {
                list.Add("RETURNS " + cbxReturn.Text);
            }

            //特性

            if (cbxCharacteristic.Text.Length > 0)
                list.Add(cbxCharacteristic.Text);

            list.Add("BEGIN");
            // A procedure gets a single tab line as an empty body.
            list.Add(rbnFunc.Checked ? "\tRETURN NULL;" : "\t");   // 関数には RETURN が必要
            list.Add("END");

            return list.ToArray();
        }

        /// <summary>
        /// The return type controls are enabled only while Function is selected.
        /// </summary>
        private void rbnFunc_CheckedChanged(object sender, EventArgs e)
        {
            lblReturn.Enabled = rbnFunc.Checked;
            cbxReturn.Enabled = rbnFunc.Checked;
        }

        private void btnParamBuilder_Click(object sender, EventArgs e)
        {
            StProcParamBuilderDlg pb = new StProcParamBuilderDlg();
            // Parameters are replaced only when the builder returns OK; it is disposed either way.
            if (pb.ShowDialog() == DialogResult.OK)
            {
                txtParams.Lines  = pb.ParamList;
            }
            pb.Dispose();

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtProcName.Text.Trim().Length == 0)
            {
                MessageBox.Show("ストアドプロシージャの名前を指定してください。", "エラー");
                return;
            }
            if (form1 != null)
                form1.Close();      // 開いている編集ダイアログの内容を反映する
            if (result == "")
                result = CreateSqlCommand();

            CommonObject.SqlHistory.Add(result);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected string CreateSqlCommand()
        {
            StringBuilder sb = new StringBuilder();
            // Only null falls back to the template, so an empty Lines array yields an empty
            // command.
            string[] lines = Lines ?? CreateProcDef();
            foreach (string str in lines)
            {
                // Each line ends with "\n", including the last one.
                sb.Append(str + "\n");
            }
            return sb.ToString();
        }

        public string SqlCommand
        {
            set
            {
                // Text containing neither phrase, in any case, is ignored.
                if (value.ToUpper().IndexOf("CREATE PROCEDURE ") >= 0 ||
                    value.ToUpper().IndexOf("CREATE FUNCTION ") >= 0 )
                {
                    System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"\s+");
                    // Splitting on whitespace from the matched CREATE onward gives, for "CREATE
                    // PROCEDURE p1(IN a INT)", the words CREATE, PROCEDURE and "p1(IN". Cutting
                    // word 2 at '(' then gives p1.
                    string[] words = re.Split(value.Substring(System.Text.RegularExpressions.Regex.Match(value, "CREATE (PROCEDURE|FUNCTION) ",
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase).Index));   // CREATE より前の空白や文字は除く
                    txtProcName.Text = words[2].Split('(')[0];
                    // Splitting only on '\n' keeps any '\r' at the end of each line.
                    this.Lines = value.Split('\n');
                }


            }
            // Stays empty until OK has built the command.
            get
            {
                return this.result;
            }
        }

        public string ProcName
        {
            get
            {
                return txtProcName.Text;
            }
        }
    }
}
