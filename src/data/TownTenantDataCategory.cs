namespace data
{
	using StreamUtil = kairo.unity.util.StreamUtil;
	using OutputStream = java.io.OutputStream;
	using InputStream = java.io.InputStream;

	/// <summary>
	/// 町テナントのカテゴリデータ </summary>
	public class TownTenantDataCategory
	{
		//===============================================
		// [xls]
		//===============================================
		public int id_;
		public string name_;
		// 4: 自動建築しない 8: 市長の自動建築の対象
		public int flag_;
		// 建築需要の初期値
		public int init_buildDemand_;

		//===============================================
		// [ゲームごと]
		//===============================================
		// 建築需要(自動建築の抽選の重み)
		public int buildDemand_;

		public TownTenantDataCategory()
		{
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, buildDemand_);
		}

		public void Deserialize(InputStream stream)
		{
			buildDemand_ = StreamUtil.ReadInt(stream);
		}

		//===============================================
		// [static method]
		//===============================================
		/// <summary>
		/// カテゴリのテナントを建築する </summary>
		public static void Build(int[] address, TownTenantDataCategory category, int mapchipFrame, bool isEffect, bool isProcess, int rank)
		{
			throw new System.NotImplementedException();
		}
	}
}
