using System;
using System.Windows.Forms;
using MyWinGUI;
using Xunit;

namespace MyWinGUI.Tests
{
    public class StartProgramTests
    {
        // ログインしてサーバ、データベース、テーブルをたどる
        [Fact]
        public void LoginAndBrowse()
        {
            string db = TestDb.NewDatabase("t11_browse");
            DbUtils.Execute(db, "CREATE TABLE item (id INT PRIMARY KEY, name VARCHAR(10))");
            DbUtils.Execute(db, "INSERT INTO item VALUES (1, 'pen'), (2, 'ink')");
            using (MainFormHarness main = new MainFormHarness())
            {
                main.Login();
                TreeView tree = main.Get<TreeView>("treeView1");
                Assert.Equal("localhost", tree.Nodes[0].Text);
                TreeNode dbNode = null;
                foreach (TreeNode n in tree.Nodes[0].Nodes) if (n.Text == db) dbNode = n;
                Assert.Equal("db", dbNode.ImageKey);
                main.Click(dbNode);
                Assert.Equal("item", dbNode.Nodes[0].Text);
                main.Click(dbNode.Nodes[0]);
                DataGridView grid = main.Get<DataGridView>("dataGridView1");
                Assert.Equal(2, grid.Rows.Count - (grid.AllowUserToAddRows ? 1 : 0));
            }
        }
    }
}
