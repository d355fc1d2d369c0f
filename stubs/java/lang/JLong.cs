// Stand-in for the framework's java.lang.JLong (Java's Long).
using System.Globalization;

namespace java.lang {
	public static class JLong {

		public static long ParseLong(string s) {
			return long.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
		}
	}
}
