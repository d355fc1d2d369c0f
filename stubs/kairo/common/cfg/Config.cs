// Stand-in for the kairo framework's build settings (kairo.common.cfg.Config), as in a release build.
// Each debug switch is off unless the environment variable of the same name is "1" or "true".
namespace kairo.common.cfg {
	public static class Config {

		public static readonly bool DEBUG = Switch("DEBUG");
		public static readonly bool DEBUG_CMD = Switch("DEBUG_CMD");
		public static readonly bool DEBUG_FAST = Switch("DEBUG_FAST");
		public static readonly bool DEBUG_SLOW = Switch("DEBUG_SLOW");
		public static readonly bool FPS_UNLIMITED = Switch("FPS_UNLIMITED");
		public static readonly bool PRINT = Switch("PRINT");
		public static readonly bool PTW = Switch("PTW");

		// ライセンス確認の鍵: この版では作らない
		public static readonly string BASE64_PUBLIC_KEY = "";

		private static bool Switch(string name) {
			string value = System.Environment.GetEnvironmentVariable(name);
			return value == "1" || string.Equals(value, "true", System.StringComparison.OrdinalIgnoreCase);
		}
	}
}
