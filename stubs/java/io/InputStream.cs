// Stand-in for the framework's java.io.InputStream (Java compatibility layer).
namespace java.io {
	public abstract class InputStream {

		// 次の1バイト (0-255)。終わりなら -1
		public abstract int Read();

		public abstract void Close();
	}
}
