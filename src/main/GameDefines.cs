namespace main
{
	/// <summary>
	/// ビルドごとの切り替え
	/// </summary>
	public static class GameDefines
	{
		/// <summary>広告 (AdMob) を出すか</summary>
		public const bool ADMOB_ENABLE = false;

		/// <summary>セーブデータを外部ストレージにも書き出すか</summary>
		public const bool ISSaveOut = false;

		/// <summary>終了時に SDK の終了処理を呼ぶか</summary>
		public const bool B_NeedCallSDKQuit = false;
	}
}
