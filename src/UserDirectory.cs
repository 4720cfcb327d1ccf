/*
 * Holds the user's SQL folder path in forward-slash form, together with the tree node that
 * represents it, and fills tree nodes with folder contents. GetFolderContents reads a node's Name
 * as a folder path and replaces its children with one node per subfolder, then one per file. Each
 * child is keyed by its full forward-slash path, so a folder child can be expanded the same way.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// ユーザーの SQL フォルダ
    /// </summary>
    public class UserDirectory
    {
        private string rootDir = "";        // SQLフォルダ (末尾に区切り文字付き)
        private TreeNode rootNode = null;   // ツリー上の SQLフォルダ ノード

        public UserDirectory(string path)
        {
            if (path != null && path.Length > 0)
            {
                // For example, "C:\sql\" becomes "C:/sql/". A null or empty path leaves rootDir as
                // "".
                rootDir = path.Replace('\\', '/').TrimEnd('/') + "/";
            }
        }

        public string RootDir
        {
            get { return rootDir; }
        }

        public TreeNode RootNode
        {
            get { return rootNode; }
            set { rootNode = value; }
        }

        /// <summary>
        /// ノードの Name が示すフォルダの中身をノードの子として作成する
        /// </summary>
        public static void GetFolderContents(TreeNode node)
        {
            string folder = node.Name;
            node.Nodes.Clear();
            // For a missing folder the old children are still cleared, and none are added.
            if (!Directory.Exists(folder))
            {
                return;
            }
            foreach (string dir in Directory.GetDirectories(folder))
            {
                node.Nodes.Add(dir.Replace('\\', '/'), Path.GetFileName(dir), "folder", "folder");
            }
            foreach (string file in Directory.GetFiles(folder))
            {
                // The extension is compared in lower case, so ".SQL" also gets the "sql" image.
                // Every other file gets "document".
                string key = Path.GetExtension(file).ToLower() == ".sql" ? "sql" : "document";
                node.Nodes.Add(file.Replace('\\', '/'), Path.GetFileName(file), key, key);
            }
        }
    }
}
