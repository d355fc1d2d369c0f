namespace data
{
	using StreamUtil = kairo.unity.util.StreamUtil;
	using OutputStream = java.io.OutputStream;
	using InputStream = java.io.InputStream;

	/// <summary>
	/// 町マップデータ </summary>
	public class TownMapData
	{
		//===============================================
		// [xls]
		//===============================================
		public int id_;
		public string name_;
		// 0,1,2: 町のBGM
		public int mainBgmId_;
		// ライバル出店の安全期間
		public int rivalAppearSecurity_;
		// ゲーム開始時のスクリプト
		public int[][] execsScript1_;
		// 1号店建築後のスクリプト
		public int[][] execsScript2_;

		//===============================================
		// [ゲームごと]
		//===============================================
		// 開始時のスクリプトを実行済み
		public bool isGameStart;

		public TownMapData()
		{
		}

		public void NewGame()
		{
			isGameStart = false;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteBoolean(os, isGameStart);
		}

		public void Deserialize(InputStream stream)
		{
			isGameStart = StreamUtil.ReadBoolean(stream);
		}
	}
}
