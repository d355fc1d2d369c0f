namespace Assets.Scripts.data
{
	/// <summary>
	/// セーブデータの外部への書き出し
	/// </summary>
	public class MonkeyData
	{
		/// <summary>
		/// セーブデータの写しを外部の保存領域に書く。
		/// この環境では外部の保存領域がないので、レコードストアのセーブの後ろのレコードに書く
		/// </summary>
		public static void SaveDataToAndroidExternDir(byte[] data)
		{
			kairo.unity.io.RecordStore rs = kairo.unity.io.RecordStore.OpenRecordStore(main.AppData.RS_SYSTEM);
			rs.WriteRecord(main.AppData.RSSYS_AUTO2 + 1, data);
			rs.CloseRecordStore();
		}
	}
}
