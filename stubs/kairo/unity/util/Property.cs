// Stand-in for the kairo framework's Property (kairo.unity.util): save data as arrays of sub-properties, ints, longs, strings and byte blocks.
using java.io;

namespace kairo.unity.util {
	public class Property {

		public Property[] pros;
		public int[] ints;
		public long[] lngs;
		public string[] strs;
		public byte[][] bins;

		public Property(int prosNum, int intsNum, int lngsNum, int strsNum, int binsNum) {
			pros = new Property[prosNum];
			for (int i = 0; i < prosNum; i++) {
				pros[i] = new Property(0, 0, 0, 0, 0);
			}
			ints = new int[intsNum];
			lngs = new long[lngsNum];
			strs = new string[strsNum];
			for (int i = 0; i < strsNum; i++) {
				strs[i] = "";
			}
			bins = new byte[binsNum][];
		}

		// 並び: 各配列ごとに要素数 (int) と要素。pros と bins の要素はバイト数 (null は -1) と中身、strs は有無と writeUTF
		public byte[] ToByteArray() {
			ByteArrayOutputStream os = new ByteArrayOutputStream();
			try {
				StreamUtil.WriteInt(os, pros.Length);
				for (int i = 0; i < pros.Length; i++) {
					WriteBytes(os, pros[i] == null ? null : pros[i].ToByteArray());
				}
				StreamUtil.WriteInt(os, ints.Length);
				for (int i = 0; i < ints.Length; i++) {
					StreamUtil.WriteInt(os, ints[i]);
				}
				StreamUtil.WriteInt(os, lngs.Length);
				for (int i = 0; i < lngs.Length; i++) {
					StreamUtil.WriteLong(os, lngs[i]);
				}
				StreamUtil.WriteInt(os, strs.Length);
				for (int i = 0; i < strs.Length; i++) {
					StreamUtil.WriteBoolean(os, strs[i] != null);
					if (strs[i] != null) {
						StreamUtil.WriteString(os, strs[i]);
					}
				}
				StreamUtil.WriteInt(os, bins.Length);
				for (int i = 0; i < bins.Length; i++) {
					WriteBytes(os, bins[i]);
				}
				return os.ToByteArray();
			} finally {
				os.Close();
			}
		}

		// ToByteArray の中身を読み戻す。保存された数が今の配列より多ければ配列を広げる
		public void Load(byte[] data) {
			ByteArrayInputStream stream = new ByteArrayInputStream(data);
			try {
				int count = StreamUtil.ReadInt(stream);
				if (count > pros.Length) {
					System.Array.Resize(ref pros, count);
				}
				for (int i = 0; i < count; i++) {
					byte[] sub = ReadBytes(stream);
					if (sub == null) {
						pros[i] = null;
					} else {
						pros[i] = new Property(0, 0, 0, 0, 0);
						pros[i].Load(sub);
					}
				}
				count = StreamUtil.ReadInt(stream);
				if (count > ints.Length) {
					System.Array.Resize(ref ints, count);
				}
				for (int i = 0; i < count; i++) {
					ints[i] = StreamUtil.ReadInt(stream);
				}
				count = StreamUtil.ReadInt(stream);
				if (count > lngs.Length) {
					System.Array.Resize(ref lngs, count);
				}
				for (int i = 0; i < count; i++) {
					lngs[i] = StreamUtil.ReadLong(stream);
				}
				count = StreamUtil.ReadInt(stream);
				if (count > strs.Length) {
					System.Array.Resize(ref strs, count);
				}
				for (int i = 0; i < count; i++) {
					strs[i] = StreamUtil.ReadBoolean(stream) ? StreamUtil.ReadString(stream) : null;
				}
				count = StreamUtil.ReadInt(stream);
				if (count > bins.Length) {
					System.Array.Resize(ref bins, count);
				}
				for (int i = 0; i < count; i++) {
					bins[i] = ReadBytes(stream);
				}
			} finally {
				stream.Close();
			}
		}

		private static void WriteBytes(OutputStream os, byte[] b) {
			if (b == null) {
				StreamUtil.WriteInt(os, -1);
				return;
			}
			StreamUtil.WriteInt(os, b.Length);
			for (int i = 0; i < b.Length; i++) {
				os.Write(b[i]);
			}
		}

		private static byte[] ReadBytes(InputStream stream) {
			int len = StreamUtil.ReadInt(stream);
			if (len < 0) {
				return null;
			}
			byte[] b = new byte[len];
			for (int i = 0; i < len; i++) {
				b[i] = (byte)StreamUtil.ReadByte(stream);
			}
			return b;
		}
	}
}
