// Stand-in for the framework's Java-style string methods (Java compatibility layer): s.Length(), s.SubstringJ(), s.CharAt().
namespace java.lang {
	public static class StringExtension {

		public static int Length(this string s) {
			return s.Length;
		}

		// Java の substring(beginIndex)
		public static string SubstringJ(this string s, int beginIndex) {
			return s.Substring(beginIndex);
		}

		// Java の substring(beginIndex, endIndex): endIndex は含まない
		public static string SubstringJ(this string s, int beginIndex, int endIndex) {
			return s.Substring(beginIndex, endIndex - beginIndex);
		}

		public static char CharAt(this string s, int index) {
			return s[index];
		}
	}
}
