// Stand-in for the framework's java.io.OutputStream (Java compatibility layer).
namespace java.io {
	public abstract class OutputStream {

		// 下位8ビットを1バイトとして書く
		public abstract void Write(int b);

		public abstract void Close();
	}
}
