// Stand-in for the framework's java.lang.JThread (Java's Thread).
namespace java.lang {
	public class JThread {

		private System.Threading.Thread thread_;

		public JThread(JRunnable target) {
			thread_ = new System.Threading.Thread(target.Run);
			thread_.IsBackground = true;
		}

		public void Start() {
			thread_.Start();
		}

		public static void Yield() {
			System.Threading.Thread.Yield();
		}

		public static void Sleep(long millis) {
			System.Threading.Thread.Sleep(System.TimeSpan.FromMilliseconds(millis));
		}
	}
}
