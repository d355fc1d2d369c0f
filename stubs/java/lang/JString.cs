// Stand-in for the framework's java.lang.JString (Java's String constructors and valueOf).
using System.Text;

namespace java.lang {
	public static class JString {

		public static string ValueOf(long l) {
			return l.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		public static string New(string s) {
			return new string(s.ToCharArray());
		}

		// バイト列は UTF-8 として読む
		public static string New(byte[] bytes) {
			return Encoding.UTF8.GetString(bytes);
		}
	}
}
