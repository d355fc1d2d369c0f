// Stand-in for the kairo framework's StreamUtil (kairo.unity.util): big-endian reads and writes like Java's DataInputStream/DataOutputStream.
using java.io;
using kairo.unity.m3d4.util3d;

namespace kairo.unity.util {
	public static class StreamUtil {

		public static void WriteByte(OutputStream os, sbyte v) {
			os.Write(v);
		}

		public static void WriteBoolean(OutputStream os, bool v) {
			os.Write(v ? 1 : 0);
		}

		public static void WriteShort(OutputStream os, short v) {
			os.Write(v >> 8);
			os.Write(v);
		}

		public static void WriteInt(OutputStream os, int v) {
			os.Write(v >> 24);
			os.Write(v >> 16);
			os.Write(v >> 8);
			os.Write(v);
		}

		public static void WriteLong(OutputStream os, long v) {
			WriteInt(os, (int)(v >> 32));
			WriteInt(os, (int)v);
		}

		public static void WriteFloat(OutputStream os, float v) {
			WriteInt(os, System.BitConverter.SingleToInt32Bits(v));
		}

		// Java の writeUTF: 2バイトの長さ + modified UTF-8
		public static void WriteString(OutputStream os, string s) {
			int len = 0;
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				len += (c >= 0x0001 && c <= 0x007F) ? 1 : (c <= 0x07FF ? 2 : 3);
			}
			if (len > 65535) {
				throw new System.FormatException("encoded string too long: " + len + " bytes");
			}
			WriteShort(os, (short)len);
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c >= 0x0001 && c <= 0x007F) {
					os.Write(c);
				} else if (c <= 0x07FF) {
					os.Write(0xC0 | (c >> 6));
					os.Write(0x80 | (c & 0x3F));
				} else {
					os.Write(0xE0 | (c >> 12));
					os.Write(0x80 | ((c >> 6) & 0x3F));
					os.Write(0x80 | (c & 0x3F));
				}
			}
		}

		public static void WriteVector3D(OutputStream os, Vector3D v) {
			WriteFloat(os, v.x_);
			WriteFloat(os, v.y_);
			WriteFloat(os, v.z_);
		}

		public static sbyte ReadByte(InputStream stream) {
			return (sbyte)Next(stream);
		}

		public static bool ReadBoolean(InputStream stream) {
			return Next(stream) != 0;
		}

		public static short ReadShort(InputStream stream) {
			int b1 = Next(stream);
			int b2 = Next(stream);
			return (short)((b1 << 8) | b2);
		}

		public static int ReadInt(InputStream stream) {
			int b1 = Next(stream);
			int b2 = Next(stream);
			int b3 = Next(stream);
			int b4 = Next(stream);
			return (b1 << 24) | (b2 << 16) | (b3 << 8) | b4;
		}

		public static long ReadLong(InputStream stream) {
			long high = ReadInt(stream);
			long low = ReadInt(stream) & 0xFFFFFFFFL;
			return (high << 32) | low;
		}

		public static float ReadFloat(InputStream stream) {
			return System.BitConverter.Int32BitsToSingle(ReadInt(stream));
		}

		// Java の readUTF
		public static string ReadString(InputStream stream) {
			int len = ReadShort(stream) & 0xFFFF;
			System.Text.StringBuilder sb = new System.Text.StringBuilder(len);
			int read = 0;
			while (read < len) {
				int c = Next(stream);
				read++;
				if (c < 0x80) {
					sb.Append((char)c);
				} else if ((c & 0xE0) == 0xC0) {
					int c2 = Next(stream);
					read++;
					sb.Append((char)(((c & 0x1F) << 6) | (c2 & 0x3F)));
				} else {
					int c2 = Next(stream);
					int c3 = Next(stream);
					read += 2;
					sb.Append((char)(((c & 0x0F) << 12) | ((c2 & 0x3F) << 6) | (c3 & 0x3F)));
				}
			}
			return sb.ToString();
		}

		public static Vector3D ReadVector3D(InputStream stream) {
			float x = ReadFloat(stream);
			float y = ReadFloat(stream);
			float z = ReadFloat(stream);
			return new Vector3D(x, y, z);
		}

		private static int Next(InputStream stream) {
			int b = stream.Read();
			if (b < 0) {
				throw new System.IO.EndOfStreamException();
			}
			return b;
		}
	}
}
