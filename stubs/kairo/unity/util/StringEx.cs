// Stand-in for the kairo framework's StringEx (kairo.unity.util): Java-style string helpers.
namespace kairo.unity.util {
	public static class StringEx {

		public static int Length(string s) {
			return s.Length;
		}

		public static char CharAt(string s, int index) {
			return s[index];
		}
	}
}
