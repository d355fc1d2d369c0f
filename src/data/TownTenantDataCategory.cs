namespace data
{
	using AppData = main.AppData;
	using FastVector = kairo.unity.util.FastVector;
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
		/// カテゴリのテナントを建築する。テナントはカテゴリの中から建築需要の重みで選ぶ (rank が 0 以上なら、表の順で rank 番目までから)。
		/// isProcess なら工事中 (MapchipTown.state_ 1) で建て、月の街作り (UserData.UpdateTenantExtension) で完成する。
		/// 建てる場所のどこかが建てられないマスなら建てない </summary>
		public static void Build(int[] address, TownTenantDataCategory category, int mapchipFrame, bool isEffect, bool isProcess, int rank)
		{
			AppData apdat = AppData.GetInstance();
			FastVector tenantList = new FastVector();
			int demandSum = 0;
			for (int i = 0; i < apdat.townTenantData_.Length; i++)
			{
				TownTenantData townTenantData = apdat.townTenantData_[i];
				if (townTenantData.category_ != category.id_)
				{
					continue;
				}
				if (rank >= 0 && tenantList.Size() > rank)
				{
					break;
				}
				tenantList.AddElement(townTenantData);
				demandSum += townTenantData.buildDemand_;
			}
			if (tenantList.Size() == 0)
			{
				return;
			}
			TownTenantData build = null;
			if (demandSum > 0)
			{
				int demand = AppData.Random(demandSum);
				for (int i = 0; i < tenantList.Size(); i++)
				{
					TownTenantData townTenantData = (TownTenantData)tenantList.ElementAt(i);
					if (demand < townTenantData.buildDemand_)
					{
						build = townTenantData;
						break;
					}
					demand -= townTenantData.buildDemand_;
				}
			}
			if (build == null)
			{
				build = (TownTenantData)tenantList.ElementAt(AppData.Random(tenantList.Size()));
			}

			int[][] footprint = MapchipTownData.DRAWTYPE_ADDRESS[build.GetMapchipTownData().drawType_];
			for (int i = 0; i < footprint.Length; i++)
			{
				if (!apdat.frmTown_.ChBuild(address[0] + footprint[i][0], address[1] + footprint[i][1], false, false, null, 0))
				{
					return;
				}
			}
			TownTenantData.Build(address, build, isEffect, isProcess ? 1 : 0, game.Store.TYPE_NONE, null, false, false);
		}
	}
}
