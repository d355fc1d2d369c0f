// Stand-in for the kairo framework's Log (kairo.unity.util): writes to standard error.
namespace kairo.unity.util {
	public static class Log {

		public static void Info(object message) {
			System.Console.Error.WriteLine(message);
		}

		public static void Info(string message, System.Exception e) {
			System.Console.Error.WriteLine(e == null ? message : message + " " + e);
		}
	}
}
