namespace data
{
	using StreamUtil = kairo.unity.util.StreamUtil;
	using OutputStream = java.io.OutputStream;
	using InputStream = java.io.InputStream;

	/// <summary>
	/// 育成タイプデータ </summary>
	public class GrowTypeData
	{
		//===============================================
		// [xls]
		//===============================================
		public int id_;
		public string name_;
		// 1レベルごとに上がるパラメータ(パラメータ番号ごと)
		public int[] lvUpP_;
		// 市長になった時の政策能力 [政策タイプ]{Lv1の値, Lv99の値}
		public int[][] mayorParam_;
		// 新規ゲーム時の状態
		public int xlsInitState_;

		//===============================================
		// [ゲームごと]
		//===============================================
		// 0: 選べない 1: 選べる
		public int state_;

		public GrowTypeData()
		{
		}

		public void NewGame()
		{
			state_ = xlsInitState_;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteShort(os, (short)state_);
		}

		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadShort(stream);
		}
	}
}
