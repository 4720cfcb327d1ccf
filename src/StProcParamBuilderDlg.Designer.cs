namespace MyWinGUI
{
    partial class StProcParamBuilderDlg
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbxParams = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtParamName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbnParamIN = new System.Windows.Forms.RadioButton();
            this.rbnParamOUT = new System.Windows.Forms.RadioButton();
            this.rbnParamINOUT = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxParamType = new System.Windows.Forms.ComboBox();
            this.btnAddParam = new System.Windows.Forms.Button();
            this.btnDeleteParam = new System.Windows.Forms.Button();
            this.rbnParamDefault = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnDeleteParam);
            this.groupBox1.Controls.Add(this.btnAddParam);
            this.groupBox1.Controls.Add(this.cbxParamType);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtParamName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lbxParams);
            this.groupBox1.Location = new System.Drawing.Point(10, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(482, 245);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "パラメータの定義";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(323, 261);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(410, 261);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lbxParams
            // 
            this.lbxParams.FormattingEnabled = true;
            this.lbxParams.HorizontalScrollbar = true;
            this.lbxParams.ItemHeight = 12;
            this.lbxParams.Location = new System.Drawing.Point(17, 130);
            this.lbxParams.Name = "lbxParams";
            this.lbxParams.Size = new System.Drawing.Size(376, 100);
            this.lbxParams.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "パラメータ名";
            // 
            // txtParamName
            // 
            this.txtParamName.Location = new System.Drawing.Point(102, 20);
            this.txtParamName.Name = "txtParamName";
            this.txtParamName.Size = new System.Drawing.Size(291, 19);
            this.txtParamName.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "属性";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbnParamDefault);
            this.groupBox2.Controls.Add(this.rbnParamINOUT);
            this.groupBox2.Controls.Add(this.rbnParamOUT);
            this.groupBox2.Controls.Add(this.rbnParamIN);
            this.groupBox2.Location = new System.Drawing.Point(103, 46);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(310, 44);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            // 
            // rbnParamIN
            // 
            this.rbnParamIN.AutoSize = true;
            this.rbnParamIN.Location = new System.Drawing.Point(20, 16);
            this.rbnParamIN.Name = "rbnParamIN";
            this.rbnParamIN.Size = new System.Drawing.Size(34, 16);
            this.rbnParamIN.TabIndex = 0;
            this.rbnParamIN.Text = "IN";
            this.rbnParamIN.UseVisualStyleBackColor = true;
            // 
            // rbnParamOUT
            // 
            this.rbnParamOUT.AutoSize = true;
            this.rbnParamOUT.Location = new System.Drawing.Point(80, 16);
            this.rbnParamOUT.Name = "rbnParamOUT";
            this.rbnParamOUT.Size = new System.Drawing.Size(46, 16);
            this.rbnParamOUT.TabIndex = 0;
            this.rbnParamOUT.Text = "OUT";
            this.rbnParamOUT.UseVisualStyleBackColor = true;
            // 
            // rbnParamINOUT
            // 
            this.rbnParamINOUT.AutoSize = true;
            this.rbnParamINOUT.Location = new System.Drawing.Point(154, 16);
            this.rbnParamINOUT.Name = "rbnParamINOUT";
            this.rbnParamINOUT.Size = new System.Drawing.Size(57, 16);
            this.rbnParamINOUT.TabIndex = 0;
            this.rbnParamINOUT.Text = "INOUT";
            this.rbnParamINOUT.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "型";
            // 
            // cbxParamType
            // 
            this.cbxParamType.FormattingEnabled = true;
            this.cbxParamType.Items.AddRange(new object[] {
            "INT",
            "SMALLINT",
            "BIGINT",
            "DOUBLE",
            "VARCHAR(100)",
            "CHAR(100)",
            "DATE",
            "DATETIME",
            "TIMESTAMP"});
            this.cbxParamType.Location = new System.Drawing.Point(103, 98);
            this.cbxParamType.Name = "cbxParamType";
            this.cbxParamType.Size = new System.Drawing.Size(169, 20);
            this.cbxParamType.TabIndex = 6;
            // 
            // btnAddParam
            // 
            this.btnAddParam.Location = new System.Drawing.Point(406, 133);
            this.btnAddParam.Name = "btnAddParam";
            this.btnAddParam.Size = new System.Drawing.Size(64, 24);
            this.btnAddParam.TabIndex = 7;
            this.btnAddParam.Text = "追加";
            this.btnAddParam.UseVisualStyleBackColor = true;
            this.btnAddParam.Click += new System.EventHandler(this.btnAddParam_Click);
            // 
            // btnDeleteParam
            // 
            this.btnDeleteParam.Location = new System.Drawing.Point(406, 163);
            this.btnDeleteParam.Name = "btnDeleteParam";
            this.btnDeleteParam.Size = new System.Drawing.Size(64, 24);
            this.btnDeleteParam.TabIndex = 7;
            this.btnDeleteParam.Text = "削除";
            this.btnDeleteParam.UseVisualStyleBackColor = true;
            this.btnDeleteParam.Click += new System.EventHandler(this.btnDeleteParam_Click);
            // 
            // rbnParamDefault
            // 
            this.rbnParamDefault.AutoSize = true;
            this.rbnParamDefault.Checked = true;
            this.rbnParamDefault.Location = new System.Drawing.Point(230, 16);
            this.rbnParamDefault.Name = "rbnParamDefault";
            this.rbnParamDefault.Size = new System.Drawing.Size(67, 16);
            this.rbnParamDefault.TabIndex = 1;
            this.rbnParamDefault.TabStop = true;
            this.rbnParamDefault.Text = "デフォルト";
            this.rbnParamDefault.UseVisualStyleBackColor = true;
            // 
            // StProcParamBuilderDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(502, 297);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StProcParamBuilderDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ストアドプロシージャ・関数のパラメータ";
            this.Load += new System.EventHandler(this.StProcParamBuilderDlg_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDeleteParam;
        private System.Windows.Forms.Button btnAddParam;
        private System.Windows.Forms.ComboBox cbxParamType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbnParamINOUT;
        private System.Windows.Forms.RadioButton rbnParamOUT;
        private System.Windows.Forms.RadioButton rbnParamIN;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtParamName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lbxParams;
        private System.Windows.Forms.RadioButton rbnParamDefault;



    }
}
