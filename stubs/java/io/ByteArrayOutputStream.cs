// Stand-in for the framework's java.io.ByteArrayOutputStream (Java compatibility layer).
using System.IO;

namespace java.io {
	public class ByteArrayOutputStream : OutputStream {

		private MemoryStream stream_;

		public ByteArrayOutputStream() {
			stream_ = new MemoryStream();
		}

		public override void Write(int b) {
			stream_.WriteByte((byte)b);
		}

		public byte[] ToByteArray() {
			return stream_.ToArray();
		}

		public override void Close() {
			stream_.Dispose();
		}
	}
}
