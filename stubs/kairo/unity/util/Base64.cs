// Stand-in for the kairo framework's Base64 (kairo.unity.util).
namespace kairo.unity.util {
	public static class Base64 {

		public static byte[] Decode(string s) {
			return System.Convert.FromBase64String(s);
		}
	}
}
