using System.Collections;
using kairo.unity.io;
using kairo.unity.util;

namespace main
{
	/// <summary>
	/// 同梱データの読み込み
	/// </summary>
	public class StreamingData
	{
		internal static StreamingData instance_;

		/// <summary>禁止語の一覧 (リソースになければ null)</summary>
		public string[] banWords_;

		public static StreamingData GetInstance()
		{
			return instance_;
		}

		/// <summary>
		/// 禁止語の一覧を読む (XLS リソースの banword.txt、1行1語)
		/// </summary>
		public IEnumerator LoadBanWordData()
		{
			byte[] data = RecordStore.ReadRecord(AppData.RS_RESOURCE, AppData.RSRES_XLS);
			if (data != null)
			{
				JarInflater ji = new JarInflater(data);
				try
				{
					banWords_ = StringUtil.LoadStringArray(ji, "banword.txt");
				}
				finally
				{
					ji.Close();
				}
			}
			yield break;
		}
	}
}
