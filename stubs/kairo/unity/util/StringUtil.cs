// Stand-in for the kairo framework's StringUtil (kairo.unity.util).
using System.Collections.Generic;
using kairo.unity.io;

namespace kairo.unity.util {
	public static class StringUtil {

		// アーカイブの中の UTF-8 テキストを行ごとに。ファイルがなければ null
		public static string[] LoadStringArray(JarInflater ji, string name) {
			byte[] data = ji.GetData(name);
			if (data == null) {
				return null;
			}
			string text = System.Text.Encoding.UTF8.GetString(data);
			if (text.Length > 0 && text[0] == '\uFEFF') {
				text = text.Substring(1);
			}
			text = text.Replace("\r\n", "\n").Replace('\r', '\n');
			if (text.EndsWith("\n")) {
				text = text.Substring(0, text.Length - 1);
			}
			return text.Length == 0 ? new string[0] : text.Split('\n');
		}

		// delimiter で区切る。空の項目も残す
		public static string[] Split(string s, string delimiter) {
			return Split(s, delimiter, false, false, false);
		}

		// trim: 各項目の前後の空白を除く / removeEmpty: 空の項目を除く / ignoreCase: 区切りの大文字小文字を区別しない
		public static string[] Split(string s, string delimiter, bool trim, bool removeEmpty, bool ignoreCase) {
			System.StringComparison comparison = ignoreCase ? System.StringComparison.OrdinalIgnoreCase : System.StringComparison.Ordinal;
			List<string> parts = new List<string>();
			int start = 0;
			while (true) {
				int index = s.IndexOf(delimiter, start, comparison);
				string part = index < 0 ? s.Substring(start) : s.Substring(start, index - start);
				if (trim) {
					part = part.Trim();
				}
				if (!removeEmpty || part.Length > 0) {
					parts.Add(part);
				}
				if (index < 0) {
					break;
				}
				start = index + delimiter.Length;
			}
			return parts.ToArray();
		}

		public static string Replace(string s, string oldValue, string newValue) {
			return s.Replace(oldValue, newValue);
		}

		// "<x>" を args のタブ区切りの1つ目で、"<y>" を2つ目で置き換える (args が null ならそのまま)
		public static string Replace(string s, string args) {
			if (args == null) {
				return s;
			}
			string[] values = args.Split('\t');
			s = s.Replace("<x>", values[0]);
			if (values.Length > 1) {
				s = s.Replace("<y>", values[1]);
			}
			return s;
		}
	}
}
