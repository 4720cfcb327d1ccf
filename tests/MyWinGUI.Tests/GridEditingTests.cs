/*
 * GUI tests that drive MainForm through MainFormHarness. A table is opened by clicking tree nodes,
 * edit mode is toggled, and cells are edited or handlers invoked by name. Each test then inspects
 * the SQL queued in the form's DataWriter and the rows in the database.
 * UiHelper.AnswerMessageBoxes and AnswerForms answer the modal windows raised inside the action
 * they wrap and return the message texts. Two tables differ only in where the primary key sits, so
 * the generated SQL has to follow the key's position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using MyWinGUI;
using Xunit;

namespace MyWinGUI.Tests
{
    public class GridEditingTests
    {
        /// <summary>
        /// Every test calls MakeTables first, so each starts from the same three rows in both
        /// tables.
        /// </summary>
        const string Db = "t12_grid";

        // 主キーが 2 列目のテーブル (kp2) と 1 列目のテーブル (kp1)
        static void MakeTables()
        {
            TestDb.NewDatabase(Db);
            DbUtils.Execute(Db, "CREATE TABLE kp2 (name VARCHAR(10) NOT NULL, id INT PRIMARY KEY, note VARCHAR(10) NULL, data BLOB)");
            DbUtils.Execute(Db, "INSERT INTO kp2 VALUES ('a', 1, 'x', NULL), ('b', 2, 'y', NULL), ('c', 3, 'z', NULL)");
            DbUtils.Execute(Db, "CREATE TABLE kp1 (id INT PRIMARY KEY, name VARCHAR(10) NOT NULL, note TEXT NULL)");
            DbUtils.Execute(Db, "INSERT INTO kp1 VALUES (1, 'a', 'x'), (2, 'b', 'y'), (3, 'c', 'z')");
        }

        static string Rows(string table)
        {
            // One string per table, with columns in table order, NULL notes shown as NULL, rows
            // sorted by id and joined by ";". Initially kp2 gives "a,1,x;b,2,y;c,3,z"; the data
            // column is left out.
            return Convert.ToString(TestDb.Scalar("SELECT GROUP_CONCAT(CONCAT_WS(',', " + (table == "kp2" ? "name, id, IFNULL(note, 'NULL')" : "id, name, IFNULL(note, 'NULL')")
                + ") ORDER BY id SEPARATOR ';') FROM " + Db + "." + table));
        }

        // データベースを開き、テーブルのノードをクリックしてグリッドに表示する
        static DataGridView Open(MainFormHarness main, string table)
        {
            // The database node is clicked only while it has no child nodes, and then its table
            // node is clicked.
            TreeView tree = main.Get<TreeView>("treeView1");
            foreach (TreeNode n in tree.Nodes[0].Nodes)
                if (n.Text == Db)
                {
                    if (n.Nodes.Count == 0) main.Click(n);
                    foreach (TreeNode t in n.Nodes) if (t.Text == table) main.Click(t);
                }
            DataGridView grid = main.Get<DataGridView>("dataGridView1");
            grid.Focus();
            return grid;
        }

        static void Go(DataGridView grid, int col, int row)
        {
            // DoEvents lets the grid handle the move, including leaving the previous row, which is
            // when typed edits turn into queued UPDATEs.
            grid.CurrentCell = grid[col, row];
            Application.DoEvents();
        }

        static List<string> Queued(MainFormHarness main)
        {
            List<string> sql = new List<string>();
            DataWriter w = main.Get<DataWriter>("dataWriter");
            // The form's dataWriter field is null until something has been queued; that case gives
            // an empty list.
            if (w != null) foreach (DatabaseOperation op in w) sql.Add(op.ToString());
            return sql;
        }

        static void Check(MainFormHarness main, string menu, bool value)
        {
            ToolStripItem item = main.Get<ToolStripItem>(menu);
            // Checked is set before the click handler runs, so the handler acts on the new state.
            // The item is either a menu item or a toolbar button.
            if (item is ToolStripMenuItem) ((ToolStripMenuItem)item).Checked = value;
            else ((ToolStripButton)item).Checked = value;
            main.Invoke(menu + "_Click");
        }

        static void Delete(MainFormHarness main, DataGridView grid, int row, string handler)
        {
            // The whole row is selected because the delete handlers act on selected rows.
            Go(grid, 0, row);
            grid.ClearSelection();
            grid.Rows[row].Selected = true;
            main.Invoke(handler);
        }

        // 1, 2: 編集モード、Delete キーでの削除と NULL を確認ウィンドウで反映 (主キーが 2 列目)
        [Fact]
        public void EditModeDeleteNullApplyWithConfirmation()
        {
            MakeTables();
            using (MainFormHarness main = new MainFormHarness())
            {
                main.Login();
                DataGridView grid = Open(main, "kp2");
                // Typing while edit mode is off only shows a hint message.
                List<string> hint = UiHelper.AnswerMessageBoxes(DialogResult.OK,
                    () => main.Invoke("dataGridView1_KeyPress", grid, new KeyPressEventArgs('q')));
                Assert.Contains("編集モードがオフ", hint[0]);
                Check(main, "tbnEditEnable", true);
                // Turning on the toolbar button also checks the menu item and allows new rows.
                Assert.True(main.Get<ToolStripMenuItem>("mnuEditDataEnable").Checked && grid.AllowUserToAddRows);
                Assert.Equal(DataGridViewEditMode.EditOnKeystrokeOrF2, grid.EditMode);

                // Delete キーは「選択した行を削除」のショートカットで受ける
                Go(grid, 0, 1);
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                // 0x100 is WM_KEYDOWN; PreProcessMessage returning true means the Delete key was
                // consumed as the delete-rows shortcut.
                Message key = Message.Create(grid.Handle, 0x100, (IntPtr)Keys.Delete, IntPtr.Zero);
                Assert.True(grid.PreProcessMessage(ref key));
                Go(grid, 2, 0);
                main.Invoke("mnuPopup3InsertNull_Click");
                // The key is id (column 1) even though column 0 was clicked; the NULL appears as
                // \N, and the text has two spaces before WHERE.
                Assert.Equal(new[] { "DELETE FROM kp2 WHERE id=2", "UPDATE kp2 SET note=\\N  WHERE id=1" }, Queued(main));

                // With confirmation on, saving shows FlushConfirmForm listing the commands, and OK
                // applies them.
                main.Form.permObject.UpdateConfirmation = true;
                string shown = null;
                UiHelper.AnswerForms(f =>
                {
                    if (!(f is FlushConfirmForm)) return;
                    shown = UiHelper.Find<TextBox>(f, "txtCommands").Text;
                    UiHelper.Find<Button>(f, "btnOK").PerformClick();
                }, () => main.Invoke("tbnSave_Click"));
                Assert.Contains("DELETE FROM kp2 WHERE id=2", shown);
                Assert.Equal("a,1,NULL;c,3,z", Rows("kp2"));
                Assert.Equal("データベースへのデータ反映完了", main.Status);

                // 反映をキャンセルして編集を終えようとしても、編集は続き反映待ちは残る
                Go(grid, 2, 0);
                main.Invoke("mnuPopup3InsertNull_Click");
                // Cancel in the confirmation window plus No in the message box leaves edit mode
                // on, and the pending UPDATE stays queued.
                UiHelper.AnswerMessageBoxes(DialogResult.No, () => UiHelper.AnswerForms(f =>
                {
                    if (f is FlushConfirmForm) UiHelper.Find<Button>(f, "btnCancel").PerformClick();
                }, () => Check(main, "mnuEditDataEnable", false)));
                Assert.True(main.Get<ToolStripButton>("tbnEditEnable").Checked && main.Get<ToolStripMenuItem>("mnuPopup3EditEnable").Checked);
                Assert.Equal(new[] { "UPDATE kp2 SET note=\\N  WHERE id=1" }, Queued(main));
                main.Form.permObject.UpdateConfirmation = false;
                // Without confirmation the update runs directly and the queue empties.
                main.Invoke("mnuEditUpdateDB_Click");
                Assert.Empty(Queued(main));
                Check(main, "mnuEditDataEnable", false);
                // Leaving edit mode makes the grid read-only to typing again.
                Assert.Equal(DataGridViewEditMode.EditProgrammatically, grid.EditMode);
            }
        }

        // 2, 3: 主キーが 1 列目。ポップアップで削除し確認なしで反映、テーブルを離れるときと終了するときの確認
        [Fact]
        public void ApplyDirectlyAndLeaveOrExitPrompt()
        {
            MakeTables();
            using (MainFormHarness main = new MainFormHarness())
            {
                main.Login();
                // Confirmation is off, so flushes in this test run without a window.
                main.Form.permObject.UpdateConfirmation = false;
                DataGridView grid = Open(main, "kp1");
                Check(main, "mnuPopup3EditEnable", true);
                Delete(main, grid, 1, "mnuPopup3DeleteLine_Click");
                main.Invoke("mnuPopup3Flush_Click");
                // The row with id 2 is gone.
                Assert.Equal("1,a,x;3,c,z", Rows("kp1"));

                // 編集中は別のテーブルへ移れない。反映待ちを残して編集を終えると尋ねられる: いいえ で反映
                Go(grid, 2, 0);
                main.Invoke("mnuPopup3InsertNull_Click");
                List<string> asked = UiHelper.AnswerMessageBoxes(DialogResult.OK, () => Open(main, "kp2"));
                Assert.Contains("編集の途中でオブジェクトを変更", asked[0]);
                // Per the test, answering No to the question asked when ending edit mode applies
                // the pending NULL. Settle waits for the refresh that follows.
                asked = UiHelper.AnswerMessageBoxes(DialogResult.No, () => { Check(main, "mnuEditDataEnable", false); Settle(main); });
                Assert.Contains("このまま編集を終了しますか", asked[0]);
                Assert.Equal("1,a,NULL;3,c,z", Rows("kp1"));

                // 終了の確認: いいえ で終了せずに残り、あとで反映できる
                Check(main, "mnuEditDataEnable", true);
                Delete(main, grid, 0, "mnuPopup3DeleteLine_Click");
                // With a pending delete, answering No to the exit question keeps the form open and
                // the queue intact.
                asked = UiHelper.AnswerMessageBoxes(DialogResult.No, () => main.Form.Close());
                Assert.Contains("このまま終了しますか", asked[0]);
                Assert.True(main.Form.Visible);
                main.Invoke("mnuEditUpdateDB_Click");
                Assert.Equal("3,c,z", Rows("kp1"));
            }
        }

        // 再表示 (backgroundWorker1) が終わるまで待つ
        static void Settle(MainFormHarness main)
        {
            // Waits at most 200 idle passes while the worker is busy, then one more so the
            // finished refresh reaches the grid.
            for (int i = 0; i < 200 && main.Get<System.ComponentModel.BackgroundWorker>("backgroundWorker1").IsBusy; i++) main.WaitIdle();
            main.WaitIdle();
        }

        // 2, 4, 5: 入力したセル (同じ行の複数のセルも) と貼り付けたセルは行を離れると UPDATE になる。NOT NULL の列への NULL は断られる
        [Fact]
        public void TypedCellCopyPasteAndNotNull()
        {
            MakeTables();
            using (MainFormHarness main = new MainFormHarness())
            {
                main.Login();
                main.Form.permObject.UpdateConfirmation = false;
                DataGridView grid = Open(main, "kp2");
                Check(main, "tbnEditEnable", true);
                Go(grid, 0, 0);
                // Copies cell (0,0), which holds "a".
                main.Invoke("mnuPopup3Copy_Click");
                foreach (int col in new[] { 0, 2 })     // 同じ行の 2 つのセル
                {
                    Go(grid, col, 1);
                    // Each edit is committed through NotifyCurrentCellDirty without leaving row 1,
                    // so both columns end up in one UPDATE.
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = col == 0 ? "B" : "q";
                    grid.NotifyCurrentCellDirty(true);
                }
                // Moving to row 2 leaves row 1 and queues its UPDATE.
                Go(grid, 2, 2);
                main.Invoke("mnuPopup3Paste_Click");
                Assert.Equal("a", grid[2, 2].Value);
                // Leaving row 2 queues the pasted note for id 3.
                Go(grid, 0, 0);
                // Name is NOT NULL: the status reports the refusal and nothing is queued.
                main.Invoke("mnuPopup3InsertNull_Click");
                Assert.Contains("NOT NULL", main.Status);
                Assert.Equal(new[] { "UPDATE kp2 SET name='B',note='q'  WHERE id=2", "UPDATE kp2 SET note='a'  WHERE id=3" }, Queued(main));
                main.Invoke("mnuEditUpdateDB_Click");
                Assert.Equal("a,1,x;B,2,q;c,3,a", Rows("kp2"));

                // 選んだセルがないときのコピーは何もしない
                grid.ClearSelection();
                // With no selected cell the clipboard keeps "a".
                main.Invoke("mnuPopup3Copy_Click");
                Assert.Equal("a", Clipboard.GetText());
            }
        }

        // SQL の規則: 主キーの位置 (1 列目 / 2 列目) ごとの INSERT・UPDATE・DELETE と NULL
        [Fact]
        public void SqlFollowsKeyPosition()
        {
            MakeTables();
            // The lambda builds an operation from a row; only index dirty is flagged as changed,
            // and -1 flags none.
            Func<DataWriter, OpCode, object[], int, string> sql = (w, code, row, dirty) =>
            {
                DatabaseOperation op = new DatabaseOperation(Db, w.TableName, code);
                for (int i = 0; i < row.Length; i++) op.AddParam(row[i], i == dirty);
                return op.ToString();
            };
            DataWriter kp2 = new DataWriter(Db, "kp2");
            Assert.Equal(1, DataWriter.PrimaryKeyIndex);
            Assert.Equal("DELETE FROM kp2 WHERE id=2", sql(kp2, OpCode.DELETE, new object[] { "b", 2, "y", DBNull.Value }, -1));
            // A "\\N" value becomes an unquoted \N.
            Assert.Equal("UPDATE kp2 SET note=\\N  WHERE id=2", sql(kp2, OpCode.UPDATE, new object[] { "b", 2, "\\N", DBNull.Value }, 2));
            // A "BLOB=" prefix turns the value into LOAD_FILE of the path that follows.
            Assert.Equal("UPDATE kp2 SET data=LOAD_FILE('/tmp/f') WHERE id=2", sql(kp2, OpCode.UPDATE, new object[] { "b", 2, "y", "BLOB=/tmp/f" }, 3));
            // Changing the key column's value yields this message instead of SQL.
            Assert.Equal("主キーを変更しようとした。", sql(kp2, OpCode.UPDATE, new object[] { "b", 5, "y", DBNull.Value }, 1));
            DataWriter kp1 = new DataWriter(Db, "kp1");
            Assert.Equal(0, DataWriter.PrimaryKeyIndex);
            Assert.Equal("DELETE FROM kp1 WHERE id=3", sql(kp1, OpCode.DELETE, new object[] { 3, "c", "z" }, -1));
            // A single quote in a value is escaped with a backslash.
            Assert.Equal("UPDATE kp1 SET name='c\\''  WHERE id=3", sql(kp1, OpCode.UPDATE, new object[] { 3, "c'", "z" }, 1));
            // DBNull in an INSERT is written as an empty string.
            Assert.Equal("INSERT INTO kp1 VALUES(4, 'd', '')", sql(kp1, OpCode.INSERT, new object[] { 4, "d", DBNull.Value }, -1));
            // 値の一覧を渡して作る操作
            Assert.Equal("INSERT INTO kp1 VALUES(4, 'd', 'w')", new DatabaseOperation("kp1", OpCode.INSERT, new List<object> { 4, "d", "w" }).ToString());
            Assert.Equal("DELETE FROM kp1 WHERE id=3", new DatabaseOperation("kp1", OpCode.DELETE, new List<object> { 3, "c", "z" }).ToString());
        }

        // 検索の SELECT がデータベースでエラーになると、取得完了とは表示しない
        [Fact]
        public void FindQueryErrorNotShownAsDone()
        {
            MakeTables();
            using (MainFormHarness main = new MainFormHarness())
            {
                main.Login();
                Open(main, "kp1");
                UiHelper.AnswerForms(f =>
                {
                    if (!(f is FindDlg)) return;
                    UiHelper.Find<ComboBox>(f, "cbxTable").Text = "kp1";
                    // ">>=" is not valid SQL, so the SELECT fails on the server.
                    UiHelper.Find<TextBox>(f, "txtWhere").Text = "id >>= 2";
                    UiHelper.Find<Button>(f, "btnOK").PerformClick();
                }, () => main.Invoke("mnuEditFind_Click"));
                // The search result arrives after the form goes idle.
                main.WaitIdle();
                Assert.Contains("失敗", main.Status);
            }
        }

        // Mono のファイルダイアログにファイル名を入れて「開く」「保存」を押す
        static void AnswerFile(Form f, string path)
        {
            // Only the Mono file dialog form is handled; its path goes into the editable combo box
            // before Save or Open is pressed.
            if (f.GetType().Name != "DialogForm") return;
            foreach (Control c in f.Controls)
                if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown) c.Text = path;
            foreach (Control c in f.Controls)
                if (c is Button && (c.Text == "Save" || c.Text == "Open")) ((Button)c).PerformClick();
        }

        // 6: BLOB の列 (Mono では足した列) にファイルを入れ、画像として表示する
        [Fact]
        public void BlobFileShownAsImage()
        {
            MakeTables();
            string png = "/tmp/t12_blob.png";
            // A 7 by 5 image; the width 7 is checked once it is shown.
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(7, 5)) bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            using (MainFormHarness main = new MainFormHarness())
            {
                main.Login();
                main.Form.permObject.UpdateConfirmation = false;
                DataGridView grid = Open(main, "kp2");
                Assert.Equal("data", grid.Columns[3].Name);
                Go(grid, 3, 0);     // NULL のセルは開けないと伝える
                // An empty (NULL) cell cannot be opened, and the message says the attempt failed.
                Assert.Contains("失敗", UiHelper.AnswerMessageBoxes(DialogResult.OK, () => main.Invoke("mnuPopup3OpenAsJPEG_Click"))[0]);
                Go(grid, 3, 1);
                // Yes answers the question raised during the refresh after the file is loaded.
                UiHelper.AnswerMessageBoxes(DialogResult.Yes, () =>
                {
                    UiHelper.AnswerForms(f => AnswerFile(f, png), () => main.Invoke("mnuEditBlobInsertFile_Click"));
                    // Waits up to 100 idle passes for the status text that ends the load, then for
                    // the refresh.
                    for (int i = 0; i < 100 && !main.Status.StartsWith("データベースへ"); i++) main.WaitIdle();
                    Settle(main);
                });
                // The stored bytes equal the file size.
                Assert.Equal((long)new FileInfo(png).Length, Convert.ToInt64(TestDb.Scalar("SELECT LENGTH(data) FROM " + Db + ".kp2 WHERE id=2")));
                // The table is opened again so the grid holds the new data.
                grid = Open(main, "kp2");
                Go(grid, 3, 1);
                main.Invoke("mnuPopup3OpenAsJPEG_Click");
                // The viewer is found among the open forms and closed; if none is there, the test
                // fails.
                foreach (Form f in Application.OpenForms)
                    if (f is ImageViewForm)
                    {
                        Assert.Equal(7, UiHelper.Find<PictureBox>(f, "pictureBox1").Image.Width);
                        f.Close();
                        return;
                    }
                Assert.Fail("ImageViewForm が開かない");
            }
        }

        // 6, 7: TEXT のセルにファイルを入れ (LOAD_FILE)、ファイルに保存し、テキストで表示する。ほかの型は断られる。ポップアップからエクスポート
        [Fact]
        public void BlobFileTextAndExport()
        {
            MakeTables();
            string dir = TestDb.NewFolder("t12_blob");
            string src = "/tmp/t12_blob.txt", saved = Path.Combine(dir, "saved.txt"), csv = Path.Combine(dir, "grid.csv");
            File.WriteAllText(src, "from file");
            using (MainFormHarness main = new MainFormHarness())
            {
                main.Login();
                main.Form.permObject.UpdateConfirmation = false;
                DataGridView grid = Open(main, "kp1");
                Go(grid, 1, 0);
                // Column 1 is VARCHAR, so loading a file is refused.
                main.Invoke("mnuEditBlobInsertFile_Click");
                Assert.Contains("BLOBやTEXTにのみ", main.Status);
                // Note is TEXT, and row 1 has id 2.
                Go(grid, 2, 1);
                // 追加の後の再表示で、反映するかを尋ねられる
                List<string> asked = UiHelper.AnswerMessageBoxes(DialogResult.Yes, () =>
                {
                    UiHelper.AnswerForms(f => AnswerFile(f, src), () => main.Invoke("mnuEditBlobInsertFile_Click"));
                    for (int i = 0; i < 100 && !main.Status.StartsWith("データベースへ"); i++) main.WaitIdle();
                    Settle(main);
                });
                Assert.Contains("反映させますか", asked[0]);
                Assert.Equal("from file", TestDb.Scalar("SELECT note FROM " + Db + ".kp1 WHERE id=2"));

                grid = Open(main, "kp1");
                Go(grid, 2, 1);
                asked = UiHelper.AnswerMessageBoxes(DialogResult.OK,
                    () => UiHelper.AnswerForms(f => AnswerFile(f, saved), () => main.Invoke("mnuPopup3SaveBlobAs_Click")));
                Assert.Equal("ファイルにデータを保存しました。", asked[0]);
                Assert.Equal("from file", File.ReadAllText(saved));
                // Opening as text shows the note in the form's textView.
                main.Invoke("mnuPopup3OpenAsText_Click");
                TextViewForm view = main.Get<TextViewForm>("textView");
                Assert.Equal("from file", UiHelper.Find<TextBox>(view, "txtContent").Text);
                view.Close();

                asked = UiHelper.AnswerMessageBoxes(DialogResult.OK, () => UiHelper.AnswerForms(f =>
                {
                    if (!(f is ImportExportDlg)) return;
                    UiHelper.Find<TextBox>(f, "txtExportFile").Text = csv;
                    // Index 1 of the file type list writes comma-separated lines, as the assertion
                    // below expects.
                    UiHelper.Find<ComboBox>(f, "cbxExportFileType").SelectedIndex = 1;
                    UiHelper.Find<Button>(f, "btnExport").PerformClick();
                    UiHelper.Find<Button>(f, "btnClose").PerformClick();
                }, () => main.Invoke("mnuPopup3Export_Click")));
                Assert.StartsWith("1,a,x\n2,b,from file\n", File.ReadAllText(csv));

                // 書き込みがまだないとき (開き直した後) の NULL の挿入
                Go(grid, 2, 0);
                main.Invoke("mnuPopup3InsertNull_Click");
                main.Invoke("mnuEditUpdateDB_Click");
                Assert.Equal("1,a,NULL;2,b,from file;3,c,z", Rows("kp1"));
            }
        }
    }
}
