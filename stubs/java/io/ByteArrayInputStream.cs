// Stand-in for the framework's java.io.ByteArrayInputStream (Java compatibility layer).
using System.IO;

namespace java.io {
	public class ByteArrayInputStream : InputStream {

		private MemoryStream stream_;

		public ByteArrayInputStream(byte[] buf) {
			stream_ = new MemoryStream(buf, false);
		}

		public override int Read() {
			return stream_.ReadByte();
		}

		public override void Close() {
			stream_.Dispose();
		}
	}
}
