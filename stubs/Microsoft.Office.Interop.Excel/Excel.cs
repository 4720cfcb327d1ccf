// Microsoft.Office.Interop.Excel (Excel の COM 相互運用アセンブリ) の代わり。
// ImportExportDlg.SaveAsExcel が呼ぶメンバーだけを持ち、SaveAs はセルの値をタブ区切りのテキストとしてファイルに書く。
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        Workbooks Workbooks { get; }
        void Quit();
    }

    public class ApplicationClass : Application
    {
        private Workbooks workbooks = new Workbooks();

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        /// <summary>
        /// Quit does nothing in this stub, unlike the real Application.Quit, which closes the Excel
        /// process.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Add(object template)
        {
            return new Workbook();
        }
    }

    public class Workbook
    {
        private Sheets worksheets = new Sheets();

        public Sheets Worksheets
        {
            get { return worksheets; }
        }
    }

    public class Sheets
    {
        private Worksheet sheet = new Worksheet();

        // 新しいブックのシートは 1 枚 (番号は 1 から)
        public object this[object index]
        {
            get
            {
                if (Convert.ToInt32(index) != 1) throw new ArgumentOutOfRangeException("index");
                return sheet;
            }
        }
    }

    public class Worksheet
    {
        private Range cells = new Range();

        public Range Cells
        {
            get { return cells; }
        }

        // 使用範囲のセルを行ごとにタブ区切りで書き出す (値のないセルは空)
        public void SaveAs(string Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, object AddToMru, object TextCodepage,
            object TextVisualLayout, object Local)
        {
            // This stub ignores FileFormat and every other argument after Filename, unlike the
            // real SaveAs, which writes the file in the format that FileFormat names.
            using (StreamWriter sw = new StreamWriter(Filename, false, new UTF8Encoding(false)))
            {
                for (int row = 1; row <= cells.MaxRow; row++)
                {
                    string[] values = new string[cells.MaxColumn];
                    for (int col = 1; col <= cells.MaxColumn; col++)
                    {
                        object value = cells[row, col];
                        values[col - 1] = value == null ? "" : value.ToString();
                    }
                    sw.WriteLine(string.Join("\t", values));
                }
            }
        }
    }

    public class Range
    {
        private Dictionary<long, object> values = new Dictionary<long, object>();
        internal int MaxRow;
        internal int MaxColumn;

        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                object value;
                // In this stub, reading a cell gives its stored value, or null if it was never
                // set. The real Cells indexer gives a Range object instead.
                values.TryGetValue(Key(RowIndex, ColumnIndex), out value);
                return value;
            }
            set
            {
                int row = Convert.ToInt32(RowIndex);
                int col = Convert.ToInt32(ColumnIndex);
                values[Key(row, col)] = value;
                // 空 (null) を入れたセルは使用範囲を広げない
                if (value != null)
                {
                    MaxRow = Math.Max(MaxRow, row);
                    MaxColumn = Math.Max(MaxColumn, col);
                }
            }
        }

        private static long Key(object row, object col)
        {
            return Convert.ToInt64(row) * 65536 + Convert.ToInt64(col);
        }
    }
}
