/*
 * Builds a dialog that loads a table's column layout into a list box and lets the user append,
 * change, delete and reorder columns and add or drop keys. Each action is recorded in alterItems,
 * in order, alongside the edit to the list. CreateSqlCommand replays that log as one ALTER TABLE
 * statement per action. The SQL editor may replace the generated statements, and OK stores the
 * final set in SqlHistory and exposes it through SqlCommand. DbName must be set before TableName,
 * because the TableName setter loads the columns using the database name already in the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace MyWinGUI
{
    /// <summary>
    /// Column rows in listBox1 are MyFieldItem objects, while key actions add plain strings, so
    /// every handler that needs a column checks the row type first.
    /// </summary>
    public class TableModifyDlg : Form
    {
        private ListBox listBox1;
        private TextBox txtField;
        private Label label3;
        private Label label2;
        private Label label1;
        private Button btnNew;
        private Button btnModify;
        private Button btnAppend;
        private Button btnShowSQL;
        private GroupBox groupBox2;
        private TextBox txtTableName;
        private Button btnDelete;
        private ToolTip toolTip1;
        private Button btnDown;
        private Button btnUp;
        private Button btnCancel;
        private GroupBox groupBox1;
        private Label label9;
        private ComboBox cbxDefault;
        private Label label5;
        private CheckBox chkAllowNull;
        private Label label4;
        private ComboBox cbxTypes;
        private TextBox txtTypeOption;
        private TextBox txtTypeSize;
        private Button btnOK;
        /// <summary>
        /// Owns toolTip1 so that Dispose releases it with the form.
        /// </summary>
        private IContainer components;
        private Label label10;
        private TextBox txtDbName;
        private GroupBox groupBox3;
        private ComboBox cbxKeyTypes;
        private Label label7;
        private TextBox txtRefernce;
        private Label label6;
        private Button btnKeyDrop;
        private Button btnKeyAdd;

        /// <summary>
        /// Stays null until the SQL editor returns edited statements or OK generates them; OK uses
        /// a non-null value as it is.
        /// </summary>
        private string[] result = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnCancel carries DialogResult.Cancel and closes the dialog by itself, while btnOK has
        /// none, so btnOK_Click decides whether the dialog closes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyWinGUI.TableModifyDlg));
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.txtField = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnModify = new System.Windows.Forms.Button();
            this.btnAppend = new System.Windows.Forms.Button();
            this.btnShowSQL = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtDbName = new System.Windows.Forms.TextBox();
            this.txtTableName = new System.Windows.Forms.TextBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cbxDefault = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkAllowNull = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbxTypes = new System.Windows.Forms.ComboBox();
            this.txtTypeOption = new System.Windows.Forms.TextBox();
            this.txtTypeSize = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbxKeyTypes = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtRefernce = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnKeyAdd = new System.Windows.Forms.Button();
            this.btnKeyDrop = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(360, 22);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(273, 364);
            this.listBox1.TabIndex = 9;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // txtField
            // 
            this.txtField.Location = new System.Drawing.Point(122, 18);
            this.txtField.Name = "txtField";
            this.txtField.Size = new System.Drawing.Size(201, 19);
            this.txtField.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "型のサイズ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "型";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "名前";
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(90, 188);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(72, 24);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "新規";
            this.toolTip1.SetToolTip(this.btnNew, "現在のフィールド定義をクリアします。");
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnModify
            // 
            this.btnModify.Location = new System.Drawing.Point(246, 188);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(72, 24);
            this.btnModify.TabIndex = 0;
            this.btnModify.Text = "上書きする";
            this.toolTip1.SetToolTip(this.btnModify, "右のリストボックスで選択されているフィールドに上野フィールド定義を上書きする。");
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnAppend
            // 
            this.btnAppend.Location = new System.Drawing.Point(168, 188);
            this.btnAppend.Name = "btnAppend";
            this.btnAppend.Size = new System.Drawing.Size(72, 24);
            this.btnAppend.TabIndex = 0;
            this.btnAppend.Text = "追加する";
            this.toolTip1.SetToolTip(this.btnAppend, "右のリストボックスにフィールド定義を追加します。");
            this.btnAppend.UseVisualStyleBackColor = true;
            this.btnAppend.Click += new System.EventHandler(this.btnAppend_Click);
            // 
            // btnShowSQL
            // 
            this.btnShowSQL.Location = new System.Drawing.Point(360, 407);
            this.btnShowSQL.Name = "btnShowSQL";
            this.btnShowSQL.Size = new System.Drawing.Size(101, 24);
            this.btnShowSQL.TabIndex = 10;
            this.btnShowSQL.Text = "SQL文を確認 ..";
            this.toolTip1.SetToolTip(this.btnShowSQL, "テーブル変更のためのALTER文を表示します。編集も可能です。");
            this.btnShowSQL.UseVisualStyleBackColor = true;
            this.btnShowSQL.Click += new System.EventHandler(this.btnShowSQL_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.txtDbName);
            this.groupBox2.Controls.Add(this.txtTableName);
            this.groupBox2.Location = new System.Drawing.Point(17, 18);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(328, 49);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "データベース名とテーブル名";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label10.Location = new System.Drawing.Point(150, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(12, 16);
            this.label10.TabIndex = 2;
            this.label10.Text = ".";
            // 
            // txtDbName
            // 
            this.txtDbName.Location = new System.Drawing.Point(42, 18);
            this.txtDbName.Name = "txtDbName";
            this.txtDbName.ReadOnly = true;
            this.txtDbName.Size = new System.Drawing.Size(106, 19);
            this.txtDbName.TabIndex = 1;
            // 
            // txtTableName
            // 
            this.txtTableName.Location = new System.Drawing.Point(163, 18);
            this.txtTableName.Name = "txtTableName";
            this.txtTableName.ReadOnly = true;
            this.txtTableName.Size = new System.Drawing.Size(116, 19);
            this.txtTableName.TabIndex = 0;
            // 
            // btnDelete
            // 
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.Location = new System.Drawing.Point(643, 74);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(25, 22);
            this.btnDelete.TabIndex = 11;
            this.toolTip1.SetToolTip(this.btnDelete, "フィールドを削除");
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnDown
            // 
            this.btnDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.Image")));
            this.btnDown.Location = new System.Drawing.Point(643, 50);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(25, 22);
            this.btnDown.TabIndex = 12;
            this.toolTip1.SetToolTip(this.btnDown, "フィールドを下に移動");
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
            this.btnUp.Location = new System.Drawing.Point(643, 24);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(25, 22);
            this.btnUp.TabIndex = 13;
            this.toolTip1.SetToolTip(this.btnUp, "フィールドを上に移動");
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(553, 407);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.toolTip1.SetToolTip(this.btnCancel, "何もせずにダイアログを閉じます。");
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(467, 407);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "&OK";
            this.toolTip1.SetToolTip(this.btnOK, "ただちにテーブルの変更を実行します。");
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.cbxDefault);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.chkAllowNull);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.btnNew);
            this.groupBox1.Controls.Add(this.cbxTypes);
            this.groupBox1.Controls.Add(this.btnModify);
            this.groupBox1.Controls.Add(this.txtTypeOption);
            this.groupBox1.Controls.Add(this.txtTypeSize);
            this.groupBox1.Controls.Add(this.txtField);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnAppend);
            this.groupBox1.Location = new System.Drawing.Point(17, 81);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(329, 365);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "フィールドの定義";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(17, 105);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(70, 12);
            this.label9.TabIndex = 11;
            this.label9.Text = "型のオプション";
            // 
            // cbxDefault
            // 
            this.cbxDefault.FormattingEnabled = true;
            this.cbxDefault.Items.AddRange(new object[] {
            "NULL",
            "0",
            "空白文字列"});
            this.cbxDefault.Location = new System.Drawing.Point(122, 162);
            this.cbxDefault.Name = "cbxDefault";
            this.cbxDefault.Size = new System.Drawing.Size(196, 20);
            this.cbxDefault.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 165);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "規定値";
            // 
            // chkAllowNull
            // 
            this.chkAllowNull.AutoSize = true;
            this.chkAllowNull.Checked = true;
            this.chkAllowNull.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllowNull.Location = new System.Drawing.Point(123, 139);
            this.chkAllowNull.Name = "chkAllowNull";
            this.chkAllowNull.Size = new System.Drawing.Size(15, 14);
            this.chkAllowNull.TabIndex = 5;
            this.chkAllowNull.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 139);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "NULLを許す";
            // 
            // cbxTypes
            // 
            this.cbxTypes.FormattingEnabled = true;
            this.cbxTypes.Items.AddRange(new object[] {
            "VARCHAR",
            "CHAR",
            "INT",
            "DOUBLE",
            "DATETIME",
            "TINYINT",
            "SMALLINT",
            "MEDIUMINT",
            "BIGINT",
            "DECIMAL",
            "FLOAT",
            "NUMERIC",
            "REAL",
            "DATE",
            "TIME",
            "TIMESTAMP",
            "TINYBLOB",
            "BLOB",
            "MEDIUMBLOB",
            "LONGBLOB",
            "TINYTEXT",
            "TEXT",
            "MEDIUMTEXT",
            "LONGTEXT",
            "ENUM",
            "SET"});
            this.cbxTypes.Location = new System.Drawing.Point(123, 44);
            this.cbxTypes.Name = "cbxTypes";
            this.cbxTypes.Size = new System.Drawing.Size(199, 20);
            this.cbxTypes.TabIndex = 3;
            this.cbxTypes.SelectedIndexChanged += new System.EventHandler(this.cbxTypes_SelectedIndexChanged);
            // 
            // txtTypeOption
            // 
            this.txtTypeOption.Location = new System.Drawing.Point(123, 102);
            this.txtTypeOption.Name = "txtTypeOption";
            this.txtTypeOption.Size = new System.Drawing.Size(195, 19);
            this.txtTypeOption.TabIndex = 2;
            // 
            // txtTypeSize
            // 
            this.txtTypeSize.Location = new System.Drawing.Point(123, 74);
            this.txtTypeSize.Name = "txtTypeSize";
            this.txtTypeSize.Size = new System.Drawing.Size(55, 19);
            this.txtTypeSize.TabIndex = 2;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnKeyDrop);
            this.groupBox3.Controls.Add(this.btnKeyAdd);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.txtRefernce);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.cbxKeyTypes);
            this.groupBox3.Location = new System.Drawing.Point(20, 220);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(298, 130);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "キー";
            // 
            // cbxKeyTypes
            // 
            this.cbxKeyTypes.FormattingEnabled = true;
            this.cbxKeyTypes.Items.AddRange(new object[] {
            "PRIMARY KEY",
            "UNIQUE",
            "FOREIGN KEY"});
            this.cbxKeyTypes.Location = new System.Drawing.Point(70, 18);
            this.cbxKeyTypes.Name = "cbxKeyTypes";
            this.cbxKeyTypes.Size = new System.Drawing.Size(169, 20);
            this.cbxKeyTypes.TabIndex = 2;
            this.cbxKeyTypes.SelectedIndexChanged += new System.EventHandler(this.cbxKeyTypes_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(31, 12);
            this.label6.TabIndex = 3;
            this.label6.Text = "タイプ";
            // 
            // txtRefernce
            // 
            this.txtRefernce.Location = new System.Drawing.Point(70, 54);
            this.txtRefernce.Name = "txtRefernce";
            this.txtRefernce.Size = new System.Drawing.Size(211, 19);
            this.txtRefernce.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 57);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 6;
            this.label7.Text = "参照";
            // 
            // btnKeyAdd
            // 
            this.btnKeyAdd.Location = new System.Drawing.Point(143, 93);
            this.btnKeyAdd.Name = "btnKeyAdd";
            this.btnKeyAdd.Size = new System.Drawing.Size(65, 22);
            this.btnKeyAdd.TabIndex = 7;
            this.btnKeyAdd.Text = "追加";
            this.btnKeyAdd.UseVisualStyleBackColor = true;
            this.btnKeyAdd.Click += new System.EventHandler(this.btnKeyAdd_Click);
            // 
            // btnKeyDrop
            // 
            this.btnKeyDrop.Location = new System.Drawing.Point(218, 93);
            this.btnKeyDrop.Name = "btnKeyDrop";
            this.btnKeyDrop.Size = new System.Drawing.Size(63, 22);
            this.btnKeyDrop.TabIndex = 7;
            this.btnKeyDrop.Text = "削除";
            this.btnKeyDrop.UseVisualStyleBackColor = true;
            this.btnKeyDrop.Click += new System.EventHandler(this.btnKeyDrop_Click);
            // 
            // TableModifyDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(686, 458);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.btnShowSQL);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TableModifyDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "テーブルの変更";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }


        #region コンストラクタ

        public TableModifyDlg()
        {
            InitializeComponent();
        }
        
        #endregion


        #region プロパティ

        /// <summary>
        /// Shown read-only in the form; only callers set it.
        /// </summary>
        public string DbName
        {
            get { return txtDbName.Text; }
            set { txtDbName.Text = value; }
        }
        public string TableName
        {
            get { return txtTableName.Text; }
            set {
                // The column list is reloaded on every assignment, using whatever database name is
                // in txtDbName at that moment.
                txtTableName.Text = value;
                ShowFields(txtDbName.Text, txtTableName.Text);
            }
        }
        /// <summary>
        /// Null until an edited set is accepted or OK runs; after a successful OK it holds one
        /// statement per recorded action.
        /// </summary>
        public string[] SqlCommand
        {
            get { return result; }
        }

#endregion


        /// <summary>
        /// Name of the column when it was last selected, used as the old name in CHANGE statements
        /// even if the name box was edited since.
        /// </summary>
        private string OldFieldName="";
        /// <summary>
        /// Clears the form for a new column but leaves the type box and OldFieldName as they were.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            txtField.Text = "";
            txtTypeOption.Text = "";
            txtTypeSize.Text = "";
            cbxDefault.Text = "";
            chkAllowNull.Checked = true;
            cbxKeyTypes.Text = "";
        }

        /// <summary>
        /// Ordered log of edits; entries are only ever added, so adding and then deleting a column
        /// yields an ADD followed by a DROP.
        /// </summary>
        private List<AlterItem> alterItems = new List<AlterItem>();

        /// <summary>
        /// Records the form contents as a new column; the key box is ignored here, since keys are
        /// added through btnKeyAdd.
        /// </summary>
        private void btnAppend_Click(object sender, EventArgs e)
        {
            AlterItem item = new AlterItem();
            item.Alter = AlterOp.Append;

            MyFieldItem fItem = new MyFieldItem();
            fItem.FieldName = txtField.Text;
            fItem.FieldType = cbxTypes.Text;
            // A size that is not a whole number, including an empty box, is stored as 0.
            int size = 0;
            if (int.TryParse(txtTypeSize.Text, out size))
            {
                fItem.FieldSize = size;
            }
            else
            {
                fItem.FieldSize = 0;
            }
            fItem.TypeOption = txtTypeOption.Text;
            fItem.AllowNull = chkAllowNull.Checked;
            fItem.DefaultValue = cbxDefault.Text;

            // The same object goes to the list and the log; later edits work on copies, so the
            // recorded ADD keeps these values.
            listBox1.Items.Add(fItem);
            item.Item = fItem;
            alterItems.Add(item);
        }

        /// <summary>
        /// Replaces the selected row with an edited copy. Example: with row 2 selected, the copy
        /// goes in at 2 and the old row, pushed to 3, is removed.
        /// </summary>
        private void btnModify_Click(object sender, EventArgs e)
        {
            MyFieldItem fItem = ModifyColumn(AlterOp.Change, "");
            if (fItem == null) return;

            int i = listBox1.SelectedIndex;
            listBox1.Items.Insert(i, fItem);
            // With the selection cleared, the change handler returns at once, so the removal does
            // not reload the form.
            listBox1.SelectedIndex = -1;
            listBox1.Items.RemoveAt(i + 1);        
        }

        /// <summary>
        /// Copies the selected column, overwrites it with the current form values, logs it under
        /// op, and returns the copy, or null when no column row is selected.
        /// </summary>
        private MyFieldItem ModifyColumn(AlterOp op, string atField)
        {
            AlterItem item = new AlterItem();
            item.Alter = op;

            MyFieldItem fItem = listBox1.SelectedItem as MyFieldItem;
            if(fItem == null) return null;
            fItem = fItem.Copy();   // 登録済みの変更を書き換えないように複製する
            // An empty atField keeps whatever AtField the copied item already had.
            if(0 < atField.Length)
            {
                fItem.AtField = atField;
            }
            fItem.OldName = OldFieldName;
            fItem.FieldName = txtField.Text;
            fItem.FieldType = cbxTypes.Text;
            fItem.TypeOption = txtTypeOption.Text;
            int size = 0;
            if (int.TryParse(txtTypeSize.Text, out size))
            {
                fItem.FieldSize = size;
            }
            else
            {
                fItem.FieldSize = 0;
            }
            fItem.DefaultValue = cbxDefault.Text;
            fItem.AllowNull = chkAllowNull.Checked;

            // A move therefore also carries every value currently in the form, because MODIFY
            // rewrites the full column definition.
            item.Item = fItem;
            alterItems.Add(item);
            return fItem;
        }

        /// <summary>
        /// Logs a DROP for the selected column and removes its row; the name dropped is the row's
        /// current name.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!(listBox1.SelectedItem is MyFieldItem)) return;   // キーの行は列ではない

            AlterItem item = new AlterItem();
            item.Alter = AlterOp.Delete;
            item.Item = (MyFieldItem)listBox1.SelectedItem;
            alterItems.Add(item);

            listBox1.Items.RemoveAt(listBox1.SelectedIndex);
        }

        /// <summary>
        /// Lets the user view and edit the generated statements; only an edited result that is
        /// confirmed with OK replaces result.
        /// </summary>
        private void btnShowSQL_Click(object sender, EventArgs e)
        {
            SQLEditDlg dlg = new SQLEditDlg();
            dlg.Pattern = "^ALTER TABLE";
            dlg.SqlCommand = CreateSqlCommand();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (!dlg.Modified) return;
                result = dlg.SqlCommand;
            }
        }

        /// <summary>
        /// Moves the selected column up one place, logging MODIFY ... AFTER the column two rows up,
        /// or MODIFY ... FIRST when it becomes the top row.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            int i = listBox1.SelectedIndex;
            int j = 0;
            // The top row and key rows cannot move up.
            if (i <= 0 || !(listBox1.SelectedItem is MyFieldItem)) return;

            // Example: moving row 3 puts it after row 1, so j is 1, the row is inserted at 2, and
            // the original, now at 4, is removed.
            j = i - 2;
            if(j >= 0)
            {
                // 位置を − 2 してから、上書きする
                MyFieldItem aFitem = listBox1.Items[j] as MyFieldItem;
                if (aFitem == null) return;     // キーの行を越えては移動しない
                // The log entry is made while the row is still selected in its old place, so
                // ModifyColumn copies the right item.
                ModifyColumn(AlterOp.MoveAfter, aFitem.FieldName);

                listBox1.Items.Insert(j + 1, listBox1.SelectedItem);
                listBox1.Items.RemoveAt(i + 1);
                listBox1.SelectedIndex = j+1;
                return;
            }

            // 一番上に移動
            listBox1.Items.Insert(0, listBox1.SelectedItem);
            // The original has been pushed from 1 to 2 by the insert.
            listBox1.Items.RemoveAt(i + 1);
            listBox1.SelectedIndex = 0;

            // Called after re-selecting row 0, which is the moved column, so the copy and the form
            // describe it.
            ModifyColumn(AlterOp.MoveFirst, "");
        }

        /// <summary>
        /// Moves the selected column down one place, always logged as MODIFY ... AFTER the column
        /// it passes.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            int i = listBox1.SelectedIndex;
            int j = 0;
            // The last row, key rows and an empty selection cannot move down.
            if (i < 0 || i == listBox1.Items.Count - 1 || !(listBox1.SelectedItem is MyFieldItem)) return;

            // Example: with 5 rows and row 1 selected, j is 3; the copy goes in at 3 after row 2,
            // row 1 is removed, and the moved column ends at 2.
            j = i + 2;
            if (j < listBox1.Items.Count)
            {
                // 一つ後ろに移動
                MyFieldItem cur = listBox1.Items[i+1] as MyFieldItem;
                if (cur == null) return;        // キーの行を越えては移動しない
                // Unlike btnUp, the list here receives the copy returned by ModifyColumn rather
                // than the selected object.
                object o = ModifyColumn(AlterOp.MoveAfter, cur.FieldName);
                listBox1.Items.Insert(j, o);
                listBox1.Items.RemoveAt(i);
                listBox1.SelectedIndex = i + 1;
                return;
            }
            // 一番下に移動
            MyFieldItem eItem = listBox1.Items[listBox1.Items.Count-1] as MyFieldItem;
            if (eItem == null) return;          // キーの行を越えては移動しない
            // Only the second-last row reaches here; it moves after the last row and is appended
            // to the end.
            ModifyColumn(AlterOp.MoveAfter, eItem.FieldName);
            listBox1.Items.Add(listBox1.SelectedItem);
            listBox1.Items.RemoveAt(i);
            listBox1.SelectedIndex = i + 1;
        }

        /// <summary>
        /// Loads the selected column into the form and remembers its name for later CHANGE
        /// statements; key rows and a cleared selection are ignored.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex < 0) return;
            MyFieldItem fItem = listBox1.SelectedItem as MyFieldItem;
            if (fItem == null) return;
            OldFieldName = fItem.FieldName;

            txtField.Text = fItem.FieldName;
            txtTypeOption.Text = fItem.TypeOption;
            cbxTypes.Text = fItem.FieldType;    // 型の変更で長さが書き換わるので、長さより先に設定する
            txtTypeSize.Text = fItem.FieldSize.ToString();
            cbxDefault.Text = fItem.DefaultValue.ToString();
            chkAllowNull.Checked = fItem.AllowNull;
            cbxKeyTypes.Text = fItem.Key;

            // Shows the full row text as a tooltip, as rows may be wider than the list.
            this.toolTip1.SetToolTip(listBox1, listBox1.SelectedItem.ToString());
        }

        /// <summary>
        /// Turns the log into ALTER TABLE statements, each ending in ";". It returns an empty array
        /// after showing a message when the table name, list or log is empty; btnOK_Click treats
        /// that as a failed check.
        /// </summary>
        public string[] CreateSqlCommand()
        {
            if(txtTableName.Text.Length == 0)
            {
                MessageBox.Show("テーブル名の指定がありません。", "エラー");
                return new string[0];
            }
            if (listBox1.Items.Count == 0)
            {
                MessageBox.Show("フィールドの指定がありません。", "エラー");
                return new string[0];
            }
            if (alterItems.Count == 0)
            {
                MessageBox.Show("変更がありません。", "注意");
                return new string[0];
            }
            List<string> ret = new List<string>();
            for (int i = 0; i < alterItems.Count; i++)
            {
                // Example: an appended column age of type INT with nulls not allowed and default 0
                // gives "ALTER TABLE t ADD age INT NOT NULL DEFAULT 0;".
                StringBuilder s = new StringBuilder("ALTER TABLE " + txtTableName.Text + " ");
                switch (alterItems[i].Alter)
                {
                    case AlterOp.Append:
                        s.Append("ADD ");
                        s.Append(alterItems[i].Item.FieldString);
                        break;
                    case AlterOp.Delete:
                        s.Append("DROP ");
                        s.Append(alterItems[i].Item.FieldName + " ");
                        break;
                    // CHANGE takes the column name from the last selection, then the full new
                    // definition, so the column can be renamed and retyped in one statement.
                    case AlterOp.Change:
                        s.Append("CHANGE ");
                        s.Append(alterItems[i].Item.OldName + " ");
                        s.Append(alterItems[i].Item.FieldString);
                        break;
                    // MODIFY keeps the name but restates the whole definition, placing it after
                    // AtField.
                    case AlterOp.MoveAfter:
                        s.Append("MODIFY ");
                        s.Append(alterItems[i].Item.FieldString);
                        s.Append(" AFTER ");
                        s.Append(alterItems[i].Item.AtField);
                        break;
                    case AlterOp.MoveFirst:
                        s.Append("MODIFY ");
                        s.Append(alterItems[i].Item.FieldString);
                        s.Append(" FIRST");
                        break;
                    // Example: user_id with FOREIGN KEY and reference "REFERENCES users(id)" gives
                    // "ALTER TABLE t ADD FOREIGN KEY (user_id) REFERENCES users(id);".
                    case AlterOp.AddKey:
                        s.Append("ADD ");
                        s.Append(alterItems[i].Item.Key);
                        s.Append(" (");
                        s.Append(alterItems[i].Item.FieldName);
                        s.Append(")");
                        if (alterItems[i].Item.Key.ToUpper().IndexOf("FOREIGN KEY") >= 0)
                        {
                            s.Append(" " + alterItems[i].Item.Reference);
                        }
                        break;
                    // For a primary key this gives "DROP PRIMARY KEY" with no column name.
                    case AlterOp.DropKey:
                        s.Append("DROP ");
                        s.Append(alterItems[i].Item.Key);
                        // Looks up the constraint for this column that refers to another table,
                        // using the shared connection and parameterized values.
                        if (alterItems[i].Item.Key.IndexOf("FOREIGN KEY") >= 0)
                        {
                            // 外部キーは列ではなく制約の名前で削除する
                            s.Append(" " + MySqlHelper.ExecuteScalar(CommonObject.CurrentConnection,
                                "SELECT constraint_name FROM information_schema.key_column_usage WHERE table_schema=@db AND table_name=@table AND column_name=@column AND referenced_table_name IS NOT NULL",
                                new MySqlParameter("@db", txtDbName.Text), new MySqlParameter("@table", txtTableName.Text), new MySqlParameter("@column", alterItems[i].Item.FieldName)));
                        }
                        break;
                }
                ret.Add(s.ToString() + ";");
            }

            return ret.ToArray();
        }

        /// <summary>
        /// テーブルのDESCを読み込んで、リストボックスに表示する
        /// </summary>
        /// <param name="dbName">DB名</param>
        /// <param name="tableName">テーブル名</param>
        private void ShowFields(string dbName, string tableName)
        {
            try
            {
                // Rows are read by position as in MySQL DESC output: name, type, null flag, key,
                // default.
                DataTable dc = DbUtils.GetTableDesc(dbName, tableName);
                int nCount = dc.Rows.Count;
                // An empty result leaves the current list as it was.
                if (nCount == 0)
                {
                    // テーブルは存在してるけど、フィールドが無い
                    MessageBox.Show("指定されたテーブルにはフィールドが見つかりません。", "情報");
                    return;
                }
                listBox1.Items.Clear();
                for (int i = 0; i < nCount; i++)
                {
                    MyFieldItem item = new MyFieldItem();
                    item.FieldName = (string)dc.Rows[i][0];
                    string field_type = (string)dc.Rows[i][1];
                    // Example: "varchar(80)" splits into varchar and 80, while "decimal(10,2)"
                    // fails the number parse, so its type stays whole with size 0.
                    string[] sa = field_type.Split(new char[] { '(', ')' });
                    if (sa.Length >= 2 && int.TryParse(sa[1], out item.FieldSize))  // DECIMAL(10,2) などは型のまま
                    {
                        item.FieldType = sa[0];
                    }
                    else
                    {
                        item.FieldType = field_type;
                        item.FieldSize = 0;
                    }
                    item.AllowNull = ((string)dc.Rows[i][2]).ToUpper() == "YES";
                    if (((string)dc.Rows[i][3]).ToUpper() == "PRI")
                    {
                        item.Key = "PRIMARY KEY";
                    }
                    // A MUL key, meaning a non-unique index, is shown as FOREIGN KEY.
                    if (((string)dc.Rows[i][3]).ToUpper() == "MUL")
                    {
                        item.Key = "FOREIGN KEY";
                    }
                    if (((string)dc.Rows[i][3]).ToUpper() == "UNI")
                    {
                        item.Key = "UNIQUE";
                    }
                    // A null default becomes an empty string, which FieldString then leaves out.
                    item.DefaultValue = dc.Rows[i][4].ToString();
                    listBox1.Items.Add(item);
                }
            }
            catch (Exception)
            {
                // Any failure while reading or parsing the description ends here, leaving the rows
                // loaded so far.
                MessageBox.Show("致命的なエラーが発生したため、テーブルの構造を取得できませんでした。", "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Uses statements edited in the SQL dialog if there are any, otherwise generates them; it
        /// closes with OK only when there is at least one statement.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (result == null)
            {
                result = CreateSqlCommand();
                if (result.Length == 0) { result = null; return; }     // 検証で止まったときは閉じない
            }
            // The statements are stored in the history as one space-joined string.
            CommonObject.SqlHistory.Add(string.Join(" ", result));

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Choosing VARCHAR or CHAR, the only listed types containing CHAR, presets the size to 80.
        /// </summary>
        private void cbxTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxTypes.Text.ToUpper().IndexOf("CHAR") >= 0)
            {
                txtTypeSize.Text = "80";
            }
        }

        /// <summary>
        /// One column definition, also used to carry key actions, where only FieldName, Key and
        /// Reference are set.
        /// </summary>
        private class MyFieldItem
        {
            public string AtField = "";
            public string OldName = "";
            public string FieldName = "";
            public string FieldType = "";
            public int FieldSize;
            public bool AllowNull;
            public string TypeOption = "";
            public string DefaultValue = "";
            public string Key = "";    // PRIMARY KEY, UNIQUE, FOREIGN KEY
            public string IndexName = "";
            public string Comment = "";
            public string Reference = "";
            /// <summary>
            /// All fields are strings, ints and bools, so a memberwise clone is independent of the
            /// original.
            /// </summary>
            public MyFieldItem Copy()
            {
                return (MyFieldItem)this.MemberwiseClone();
            }
            /// <summary>
            /// Text shown in the list; unlike FieldString, it shows a size only for varchar and
            /// char.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(this.FieldName + ": " + this.FieldType.ToUpper());
                if (this.FieldType.ToLower() == "varchar" || this.FieldType.ToLower() == "char")
                {
                    sb.Append("(" + this.FieldSize.ToString() + ") ");
                }
                sb.Append(" " + this.Key + " ");
                if (!this.AllowNull) { sb.Append(" NOT NULL "); }
                if (this.DefaultValue.Length > 0)
                {
                    sb.Append(" DEFAULT ");
                    sb.Append(this.DefaultValue);
                }
                sb.Append(" " + this.IndexName);
                sb.Append(" " + this.Comment);
                return sb.ToString();
            }

            /// <summary>
            /// Column definition as used after ADD, CHANGE and MODIFY, with single spaces between
            /// parts and trailing spaces trimmed.
            /// </summary>
            public string FieldString
            {
                get
                {
                    StringBuilder ret = new StringBuilder();
                    ret.Append(this.FieldName + " ");
                    ret.Append(this.FieldType);
                    if (this.FieldType.ToUpper() == "VARCHAR" || this.FieldType.ToUpper() == "CHAR")
                    {
                        ret.Append("(");
                        ret.Append(this.FieldSize.ToString());
                        ret.Append(") ");
                    }
                    else
                    {
                        ret.Append(" ");
                    }
                    if (this.TypeOption.Length > 0)
                    {
                        ret.Append(this.TypeOption);
                        ret.Append(" ");
                    }
                    if (!this.AllowNull) { ret.Append("NOT NULL "); }
                    // Defaults are rendered by case: the NULL entry becomes \N, the blank-string
                    // entry becomes '', CHAR and date/time types are quoted and escaped, and
                    // anything else is written as typed.
                    if (this.DefaultValue.Length > 0)
                    {
                        if (this.DefaultValue == "NULL")
                        {
                            ret.Append("DEFAULT ");
                            ret.Append("\\N");
                        }
                        else if (this.DefaultValue == "空白文字列")
                        {
                            ret.Append("DEFAULT ");
                            ret.Append("''");
                        }
                        else if (
                            this.FieldType.ToUpper().IndexOf("CHAR") >= 0 ||
                            ((this.FieldType.ToUpper().IndexOf("TIME") >= 0 ||
                            this.FieldType.ToUpper().IndexOf("DATE") >= 0) && !this.DefaultValue.ToLower().StartsWith("current_timestamp")))   // 現在時刻の式は引用しない
                        {
                            // Example: a VARCHAR default of abc gives DEFAULT 'abc', while a
                            // DATETIME default of CURRENT_TIMESTAMP falls to the unquoted branch.
                            ret.Append("DEFAULT ");
                            ret.Append("'");
                            ret.Append(MySqlHelper.EscapeString(this.DefaultValue));
                            ret.Append("'");
                        }
                        else
                        {
                            ret.Append("DEFAULT ");
                            ret.Append(this.DefaultValue);
                        }
                        ret.Append(" ");
                    }

                    if (this.Comment.Length > 0)
                    {
                        ret.Append("COMMENT '");
                        ret.Append(this.Comment);
                        ret.Append("' ");
                    }

                    if (this.IndexName.Length > 0)
                    {
                        ret.Append("INDEX ");
                        ret.Append(this.IndexName);
                    }

                    // Trim removes the space left after the last part, for instance after the size
                    // or a default.
                    return ret.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Kind of change recorded in each log entry; CreateSqlCommand maps each one to an ALTER
        /// clause.
        /// </summary>
        private enum AlterOp
        {
            Append, // ADD
            Delete, // DROP
            Change, // CHANGE
            MoveAfter, // AFTER
            MoveFirst, // FIRST
            AddKey,    // ADD KEY
            DropKey,    // DROP KEY
        }

        /// <summary>
        /// A value type, but Item is a reference, so copies of an entry share the same MyFieldItem.
        /// </summary>
        private struct AlterItem
        {
            public MyFieldItem Item;
            public AlterOp Alter;
        }

        /// <summary>
        /// Logs a key addition for the name in the form and adds a text row, not a column row, to
        /// the list.
        /// </summary>
        private void btnKeyAdd_Click(object sender, EventArgs e)
        {
            if (txtField.Text.Length == 0)
            {
                MessageBox.Show("キーを追加するフィールドを選択してください。", "エラー");
                return;
            }
            if (cbxKeyTypes.Text.Length == 0)
            {
                MessageBox.Show("追加するキーを選択または入力してください。", "エラー");
                return;
            }
            AlterItem item = new AlterItem();
            item.Alter = AlterOp.AddKey;

            // A fresh item with only name, key and, for foreign keys, reference, so the column's
            // other settings play no part.
            MyFieldItem fItem = new MyFieldItem();
            fItem.FieldName = txtField.Text;
            fItem.Key = cbxKeyTypes.Text;
            if (cbxKeyTypes.Text.ToUpper() == "FOREIGN KEY")
            {
                fItem.Reference = txtRefernce.Text;
            }

            listBox1.Items.Add("ADD KEY " + cbxKeyTypes.Text + " " + txtField.Text);
            item.Item = fItem;
            alterItems.Add(item);
        }

        private void btnKeyDrop_Click(object sender, EventArgs e)
        {
            // UNIQUE is rejected before anything is logged; the field name is not checked here.
            if (cbxKeyTypes.Text.ToUpper() == "UNIQUE")
            {
                MessageBox.Show("ユニークキーを削除するSQLコマンドは定義されていません。", "警告");
                return;
            }
            AlterItem item = new AlterItem();
            item.Alter = AlterOp.DropKey;

            MyFieldItem fItem = new MyFieldItem();
            fItem.FieldName = txtField.Text;
            fItem.Key = cbxKeyTypes.Text;

            // Added as a text row, so row selection and the move and delete buttons ignore it.
            listBox1.Items.Add("DROP KEY " + cbxKeyTypes.Text + " " + txtField.Text);
            item.Item = fItem;
            alterItems.Add(item);
        }

        /// <summary>
        /// Offers a template reference for a foreign key unless the selected row already mentions
        /// FOREIGN KEY; every other case clears the reference box.
        /// </summary>
        private void cbxKeyTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxKeyTypes.Text.ToUpper() == "FOREIGN KEY")
            {
                if (this.listBox1.SelectedItem == null
                    || this.listBox1.SelectedItem.ToString().IndexOf("FOREIGN KEY") < 0)
                {
                    txtRefernce.Text = "REFERENCES table(colname)";
                    return;
                }
            }
            // Also reached for a foreign key when the selected row already shows one, so the box
            // is cleared then too.
            txtRefernce.Text = "";
        }

    }
}
