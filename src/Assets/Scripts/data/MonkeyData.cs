namespace Assets.Scripts.data
{
	/// <summary>
	/// セーブデータの外部への書き出し
	/// </summary>
	public class MonkeyData
	{
		/// <summary>
		/// セーブデータの写しを外部の保存領域に書く。
		/// この環境ではセーブフォルダ ($PROGRAM_SAVE_DIR、既定は save/) の extern ファイル
		/// </summary>
		public static void SaveDataToAndroidExternDir(byte[] data)
		{
			string folder = System.Environment.GetEnvironmentVariable("PROGRAM_SAVE_DIR");
			if (string.IsNullOrEmpty(folder))
			{
				folder = "save";
			}
			System.IO.Directory.CreateDirectory(folder);
			System.IO.File.WriteAllBytes(System.IO.Path.Combine(folder, "extern"), data);
		}
	}
}
