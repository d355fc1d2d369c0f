// Stand-in for the kairo framework's RecordStore (kairo.unity.io).
// Store 0 (save data) is a folder on disk, one file per record: $PROGRAM_SAVE_DIR, default "save/" in the working folder.
// Store 1 (the game's resources) is read from "res/" beside the program: a file res/N is record N as it is,
// a folder res/N/ is packed into the archive that JarInflater reads.
namespace kairo.unity.io {
	public class RecordStore {

		private const int STORE_RESOURCE = 1;

		private int store_;
		private bool closed_;

		private RecordStore(int store) {
			store_ = store;
		}

		public static RecordStore OpenRecordStore(int store) {
			return new RecordStore(store);
		}

		// レコードの中身。ないときは null
		public static byte[] ReadRecord(int store, int index) {
			string path = PathOf(store, index);
			if (System.IO.File.Exists(path)) {
				return System.IO.File.ReadAllBytes(path);
			}
			if (store == STORE_RESOURCE && System.IO.Directory.Exists(path)) {
				return JarInflater.Pack(path);
			}
			return null;
		}

		public void WriteRecord(int index, byte[] data) {
			if (closed_) {
				throw new System.InvalidOperationException("record store " + store_ + " is closed");
			}
			string path = PathOf(store_, index);
			System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
			System.IO.File.WriteAllBytes(path, data);
		}

		public void CloseRecordStore() {
			closed_ = true;
		}

		private static string PathOf(int store, int index) {
			string folder;
			if (store == STORE_RESOURCE) {
				folder = System.IO.Path.Combine(System.AppContext.BaseDirectory, "res");
			} else {
				folder = System.Environment.GetEnvironmentVariable("PROGRAM_SAVE_DIR");
				if (string.IsNullOrEmpty(folder)) {
					folder = "save";
				}
			}
			return System.IO.Path.GetFullPath(System.IO.Path.Combine(folder, index.ToString()));
		}
	}
}
