// Stand-in for the framework's java.lang.JMath (Java's Math).
namespace java.lang {
	public static class JMath {

		public static int Abs(int a) {
			return a < 0 ? -a : a;
		}

		public static double Sqrt(double a) {
			return System.Math.Sqrt(a);
		}

		public static double ToRadians(double angdeg) {
			return angdeg / 180.0 * System.Math.PI;
		}

		public static double Cos(double a) {
			return System.Math.Cos(a);
		}

		public static double Sin(double a) {
			return System.Math.Sin(a);
		}
	}
}
