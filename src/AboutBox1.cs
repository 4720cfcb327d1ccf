using System;
using System.Reflection;
using System.Windows.Forms;

namespace MyWinGUI
{
    /// <summary>
    /// バージョン情報
    /// </summary>
    public partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            InitializeComponent();

            // 製品名、バージョン、著作権はアセンブリ属性から表示する
            Assembly assembly = Assembly.GetExecutingAssembly();
            string product = GetAttribute<AssemblyProductAttribute>(assembly).Product;
            this.Text = String.Format("{0} のバージョン情報", product);
            this.lblProductName.Text = product;
            this.lblVersion.Text = String.Format("バージョン {0}", assembly.GetName().Version);
            this.lblCopyright.Text = GetAttribute<AssemblyCopyrightAttribute>(assembly).Copyright;
            this.txtDescription.Text = GetAttribute<AssemblyDescriptionAttribute>(assembly).Description;
        }

        /// <summary>
        /// Looks up the attribute of type T applied to the assembly and casts it to T.
        /// </summary>
        private static T GetAttribute<T>(Assembly assembly) where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(assembly, typeof(T));
        }
    }
}
