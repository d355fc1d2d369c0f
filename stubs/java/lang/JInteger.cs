// Stand-in for the framework's java.lang.JInteger (Java's Integer).
using System.Globalization;

namespace java.lang {
	public class JInteger {

		private int value_;

		public JInteger(int value) {
			value_ = value;
		}

		public int IntValue() {
			return value_;
		}

		public static int ParseInt(string s) {
			return int.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
		}
	}
}
