namespace data
{
	using AppData = main.AppData;
	using StreamUtil = kairo.unity.util.StreamUtil;
	using OutputStream = java.io.OutputStream;
	using InputStream = java.io.InputStream;

	/// <summary>
	/// 営業時間データ </summary>
	public class OpeningHoursData
	{
		//===============================================
		// [xls]
		//===============================================
		public int id_;
		// 2: 最初の営業時間
		public int flag_;
		public int open_hour_;
		public int close_hour_;

		//===============================================
		// [ゲームごと]
		//===============================================
		public int state_;
		public bool new_;

		public OpeningHoursData()
		{
		}

		public void NewGame()
		{
			state_ = 0;
			new_ = false;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteBoolean(os, new_);
		}

		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadShort(stream);
			new_ = StreamUtil.ReadBoolean(stream);
		}

		/// <summary>
		/// 状態変更。1 = 選べる </summary>
		public void ChangeState(int state)
		{
			if (state_ != state && state == 1)
			{
				new_ = true;
			}
			state_ = state;
		}

		/// <summary>
		/// 新しく選べるようになった営業時間があるか </summary>
		public static bool IsExistNew()
		{
			AppData apdat = AppData.GetInstance();
			for (int i = 0; i < apdat.openingHoursData_.Length; i++)
			{
				if (apdat.openingHoursData_[i].state_ == 1 && apdat.openingHoursData_[i].new_)
				{
					return true;
				}
			}
			return false;
		}
	}
}
