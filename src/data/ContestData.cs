namespace data
{
	using AppData = main.AppData;
	using StreamUtil = kairo.unity.util.StreamUtil;
	using OutputStream = java.io.OutputStream;
	using InputStream = java.io.InputStream;

	/// <summary>
	/// 大会データ </summary>
	public class ContestData
	{
		//===============================================
		// [xls]
		//===============================================
		public int id_;
		public string name_;
		// 出現条件スクリプト
		public int[][] termsScript_;

		//===============================================
		// [ゲームごと]
		//===============================================
		// 0: 未出現 1: 出現 2: 優勝済み
		public int state_;

		public ContestData()
		{
		}

		public void NewGame()
		{
			state_ = 0;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteShort(os, (short)state_);
		}

		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadShort(stream);
		}

		public void ChangeState(int state)
		{
			state_ = state;
		}

		//===============================================
		// [static method]
		//===============================================
		/// <summary>
		/// 未出現の大会の出現条件を調べ、満たしたものを出現させる </summary>
		public static void ChAllAppear()
		{
			AppData apdat = AppData.GetInstance();
			for (int i = 0; i < apdat.contestData_.Length; i++)
			{
				ContestData data = apdat.contestData_[i];
				if (data.state_ != 0 || data.termsScript_ == null)
				{
					continue;
				}
				if (apdat.CheckTermScript(data.termsScript_))
				{
					data.ChangeState(1);
				}
			}
		}
	}
}
