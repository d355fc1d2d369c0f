namespace data
{
	using StreamUtil = kairo.unity.util.StreamUtil;
	using OutputStream = java.io.OutputStream;
	using InputStream = java.io.InputStream;

	/// <summary>
	/// 陳列所の形(レイアウト)データ </summary>
	public class LayoutData
	{
		//===============================================
		// [xls]
		//===============================================
		public string name_;

		//===============================================
		// [ゲームごと]
		//===============================================
		public int state_;

		public LayoutData()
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

		/// <summary>
		/// 状態変更。1 = 使える </summary>
		public void ChangeState(int state)
		{
			state_ = state;
		}
	}
}
