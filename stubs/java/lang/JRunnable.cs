// Stand-in for the framework's java.lang.JRunnable (Java's Runnable).
namespace java.lang {
	public interface JRunnable {
		void Run();
	}
}
