// Stand-in for the framework's java.lang.JRuntime (Java's Runtime).
namespace java.lang {
	public class JRuntime {

		private static readonly JRuntime runtime_ = new JRuntime();

		private JRuntime() {
		}

		public static JRuntime GetRuntime() {
			return runtime_;
		}

		// 使えるメモリのうち、まだ使っていない分 (バイト)
		public long FreeMemory() {
			long free = System.GC.GetGCMemoryInfo().TotalAvailableMemoryBytes - System.GC.GetTotalMemory(false);
			return free < 0 ? 0 : free;
		}
	}
}
