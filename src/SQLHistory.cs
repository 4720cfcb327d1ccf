/*
 * Keeps a bounded, most-recent-last list of executed SQL strings. It persists them one statement
 * per line in a file named by the history app setting beside the executable. The constructor loads
 * the file through Add, so loading follows the same duplicate and limit rules as live additions.
 */
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

namespace MyWinGUI
{
	/// <summary>
	/// 実行したSQLの履歴クラス
	/// </summary>
	public class SQLHistory : System.Collections.ArrayList
	{
		private int maxiumLimit;		// 記憶する数の上限
		public string historyFile = "";	// SQL履歴ファイル

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SQLHistory(int limit)
		{
			maxiumLimit = limit;

			historyFile = Application.StartupPath + "\\" + ConfigurationManager.AppSettings["history"];

			// A missing file just leaves the history empty.
			if (!File.Exists(historyFile))
			{
				return;
			}

			string line;
			// SQL履歴ファイルを開く
			using (StreamReader reader = new StreamReader(historyFile))
			{
				// ファイルは古い順。上限を超えた分は Add が古いものから削除する
				while ((line = reader.ReadLine()) != null)
				{
					this.Add(line.Replace('\f', '\r').Replace('\v', '\n'));
				}
				reader.Close();
			}
		}

		// Dispose()は不要

		/// <summary>
		/// SQLHistory配列に格納されているデータを履歴ファイルにセーブします
		/// </summary>
		public void Save()
		{
			using (StreamWriter w = new StreamWriter(historyFile))
			{
				foreach (object sql in this)
				{
					// 複数行のSQLも1行に収まるよう、改行文字を \f と \v に置き換えて書く
					w.WriteLine(sql.ToString().Replace('\r', '\f').Replace('\n', '\v'));
				}
				w.Close();
			}
		}

		/// <summary>
		/// 要素を追加する
		/// </summary>
		/// <param name="cmd"></param>
		/// <returns></returns>
		public override int Add(object cmd)
		{
			// 文字列が0より大きい場合のみ、要素を追加する
			if (cmd.ToString().Length != 0)
			{
				// Contains and IndexOf compare with Equals, so only an identical string counts as
				// a duplicate; with limit 3, [a,b,c] plus b gives [a,c,b], and [a,b,c] plus d
				// gives [b,c,d].
				if (Contains(cmd))
				{
					// リスト内に同一の文字列があれば、末尾に移動
					int index = IndexOf(cmd);
					RemoveAt(index);
					base.Add(cmd);
					return Count;
				}
				else
				{
					if (Count >= maxiumLimit)
					{
						// 要素数が上限なら、先頭の要素を削除してから追加する
						RemoveAt(0);
						base.Add(cmd);
					}
					else
					{
						// 通常通り末尾に要素を追加する
						base.Add(cmd);
					}
				}
			}

			// Returns the new count rather than the index ArrayList.Add returns; an empty string
			// leaves the list unchanged.
			return Count;
		}

		/// <summary>
		/// 引数にマッチするSQL文だけを抽出して、配列で返す
		/// </summary>
		/// <param name="pattern"></param>
		/// <returns></returns>
		public object[] Filter(string pattern)
		{
			ArrayList tmp = new ArrayList();

			foreach(object item in this)
			{
				// An empty pattern returns every item; otherwise the prefix comparison ignores
				// case because both sides are upper-cased.
				if (pattern.Length == 0)
				{
					tmp.Add(item);
				}
				else if (item.ToString().ToUpper().IndexOf(pattern.ToUpper()) == 0)
				{
					//SQL履歴のうちの語頭の部分だけと比較する
					//（検索文字列の部分一致ではない）
					tmp.Add(item);
				}
			}

			return tmp.ToArray();
		}

		/// <summary>
		/// SQLHistory配列を文字列の配列に変化して返す
		/// </summary>
		/// <returns></returns>
		public string[] ToStringArray()
		{
			if (Count == 0)
			{
				return new string[0];
			}

			string[] tmp = new string[Count];
			for (int i = 0; i < Count; i++)
			{
				tmp[i] = this[i].ToString();
			}

			return tmp;
		}
	}
}
