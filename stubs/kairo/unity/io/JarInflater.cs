// Stand-in for the kairo framework's JarInflater (kairo.unity.io): opens an archive record of named files.
// The archive is what RecordStore makes of a resource folder: file count (int), then per file its name (writeUTF), byte count (int) and bytes.
using System.Collections.Generic;
using java.io;
using kairo.unity.util;

namespace kairo.unity.io {
	public class JarInflater {

		private Dictionary<string, byte[]> files_ = new Dictionary<string, byte[]>();

		public JarInflater(byte[] data) {
			ByteArrayInputStream stream = new ByteArrayInputStream(data);
			try {
				int fileCount = StreamUtil.ReadInt(stream);
				for (int i = 0; i < fileCount; i++) {
					string name = StreamUtil.ReadString(stream);
					byte[] bytes = new byte[StreamUtil.ReadInt(stream)];
					for (int j = 0; j < bytes.Length; j++) {
						bytes[j] = (byte)StreamUtil.ReadByte(stream);
					}
					files_[name] = bytes;
				}
			} finally {
				stream.Close();
			}
		}

		// 名前のファイルの中身。なければ null
		internal byte[] GetData(string name) {
			byte[] bytes;
			return files_.TryGetValue(name, out bytes) ? bytes : null;
		}

		public void Close() {
			files_.Clear();
		}

		// フォルダのファイル (下のフォルダも。名前は "/" 区切りの相対パス) を上の形に詰める
		internal static byte[] Pack(string folder) {
			string[] paths = System.IO.Directory.GetFiles(folder, "*", System.IO.SearchOption.AllDirectories);
			System.Array.Sort(paths, System.StringComparer.Ordinal);
			ByteArrayOutputStream os = new ByteArrayOutputStream();
			try {
				StreamUtil.WriteInt(os, paths.Length);
				for (int i = 0; i < paths.Length; i++) {
					StreamUtil.WriteString(os, System.IO.Path.GetRelativePath(folder, paths[i]).Replace('\\', '/'));
					byte[] bytes = System.IO.File.ReadAllBytes(paths[i]);
					StreamUtil.WriteInt(os, bytes.Length);
					for (int j = 0; j < bytes.Length; j++) {
						os.Write(bytes[j]);
					}
				}
				return os.ToByteArray();
			} finally {
				os.Close();
			}
		}
	}
}
