// Stand-in for the kairo framework's Language (kairo.unity.util): the display language (Japanese in this build) and the text tables.
namespace kairo.unity.util {
	public static class Language {

		private const int JAPANESE = 0;
		private const int ENGLISH = 1;

		private static readonly string[] CODES = { "ja", "en" };

		private static int language_ = JAPANESE;

		// softkey.txt と text.txt の行をタブで分けたもの。列 0 が日本語、列 n が言語 n の文
		public static string[][] softLabelTable_;
		public static string[][] textTable_;

		public static int Get() {
			return language_;
		}

		public static string GetLanguageCode() {
			return CODES[language_];
		}

		public static bool Japanese() {
			return language_ == JAPANESE;
		}

		public static bool English() {
			return language_ == ENGLISH;
		}

		public static void SetSoftLabelTable(string[][] table) {
			softLabelTable_ = table;
		}

		public static void SetTextTable(string[][] table) {
			textTable_ = table;
		}

		// 日本語の文を今の言語に。comment は訳す人への覚え書きで、結果には使わない
		public static string LT(string text, string comment) {
			return Translate(text);
		}

		// 日本語の文を今の言語に。二つめの引数はどの呼び出しも true で、結果には使わない
		public static string TranslateText(string text, bool flag) {
			return Translate(text);
		}

		private static string Translate(string text) {
			if (language_ == JAPANESE || textTable_ == null) {
				return text;
			}
			for (int i = 0; i < textTable_.Length; i++) {
				string[] row = textTable_[i];
				if (row.Length > language_ && row[0] == text && row[language_].Length > 0) {
					return row[language_];
				}
			}
			return text;
		}
	}
}
