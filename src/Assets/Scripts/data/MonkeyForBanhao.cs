using System.Collections;

namespace Assets.Scripts.data
{
	/// <summary>
	/// 初回起動時の保存領域の用意
	/// </summary>
	public class MonkeyForBanhao
	{
		internal static MonkeyForBanhao instance_;

		public static MonkeyForBanhao GetInstance()
		{
			return instance_;
		}

		/// <summary>
		/// 初回起動時に保存領域を用意する。
		/// この環境では写すデータはなく、セーブフォルダ ($PROGRAM_SAVE_DIR、既定は save/) があることだけ確かめる
		/// </summary>
		public IEnumerator FirstTimeCopyStorage()
		{
			string folder = System.Environment.GetEnvironmentVariable("PROGRAM_SAVE_DIR");
			if (string.IsNullOrEmpty(folder))
			{
				folder = "save";
			}
			if (!System.IO.Directory.Exists(folder))
			{
				System.IO.Directory.CreateDirectory(folder);
			}
			yield break;
		}
	}
}
