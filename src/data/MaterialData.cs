namespace data
{
	using StreamUtil = kairo.unity.util.StreamUtil;
	using OutputStream = java.io.OutputStream;
	using InputStream = java.io.InputStream;

	/// <summary>
	/// 材料データ </summary>
	public class MaterialData
	{
		//===============================================
		// [xls]
		//===============================================
		public int id_;
		public int icon_;
		public int stockCost_;

		//===============================================
		// [ゲームごと]
		//===============================================
		public int state_;
		public bool new_;

		public MaterialData()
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
		/// 状態変更。1 = 所持 </summary>
		public void ChangeState(int state)
		{
			if (state_ != state && state == 1)
			{
				new_ = true;
			}
			state_ = state;
		}
	}
}
