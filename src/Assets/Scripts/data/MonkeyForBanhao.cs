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
		/// この環境では写すデータはなく、保存領域はレコードストアが書くときに用意する
		/// </summary>
		public IEnumerator FirstTimeCopyStorage()
		{
			kairo.unity.io.RecordStore.OpenRecordStore(main.AppData.RS_SYSTEM).CloseRecordStore();
			yield break;
		}
	}
}
