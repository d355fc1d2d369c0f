// Stand-in for the framework's java.lang.JSystem (Java's System).
namespace java.lang {
	public static class JSystem {

		public static void Gc() {
			System.GC.Collect();
		}

		public static long CurrentTimeMillis() {
			return System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}

		public static void Arraycopy(System.Array src, int srcPos, System.Array dest, int destPos, int length) {
			System.Array.Copy(src, srcPos, dest, destPos, length);
		}
	}
}
