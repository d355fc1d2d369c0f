namespace data
{
	using AppData = main.AppData;
	using FastVector = kairo.unity.util.FastVector;
	using StreamUtil = kairo.unity.util.StreamUtil;
	using OutputStream = java.io.OutputStream;
	using InputStream = java.io.InputStream;

	/// <summary>
	/// 町テナントデータ </summary>
	public class TownTenantData
	{
		//===============================================
		// [static]
		//===============================================
		// 建築に工事期間を挟む
		public static bool TOWNBUILD_PROCESS = true;
		// 誘致するテナント(誘致ウィンドウで選ぶ)
		public static TownTenantData townTenantData_attraction;
		// 自店舗(カテゴリ 10)
		public static TownTenantData townTenantData_myStore;
		// 道(flag 4)
		public static TownTenantData townTenantData_road;
		// 空き地(カテゴリ 9)
		public static TownTenantData townTenantData_vacant;
		// 公園(カテゴリ 6)
		public static FastVector townTenantData_parkList;
		// 建築エフェクトの画面位置
		public static int[] effect_pos = new int[2];
		// 挟まれると道とみなす上下・左右のマス
		public static int[][][] CH_ROAD_STRAIGHT = {
			new int[][] { new int[] { 0, -1 }, new int[] { 0, 1 } },
			new int[][] { new int[] { -1, 0 }, new int[] { 1, 0 } },
		};

		//===============================================
		// [xls]
		//===============================================
		public int id_;
		public string name_;
		// 4: 道 64: 撤去できない
		public int flag_;
		// カテゴリ(townTenantDataCategory_ の番号)
		public int category_;
		// マップチップ(mapchipTownData_ の番号)
		public int mapchip_;
		// 周辺マスの街資源への影響
		public int[] effAroundP_;
		// 建築場所の評価に使う街資源の比重
		public int[] buildTermP_;
		// 世代ごとの人気
		public int[] popularGeneration_;
		// 誘致難易度
		public int attractionDifficult_;
		// 誘致費用
		public int attractionCost_;
		// 建築需要の初期値
		public int init_buildDemand_;
		// 新規ゲーム時の状態
		public int xlsInitState_;

		//===============================================
		// [ゲームごと]
		//===============================================
		// 0: 未発見 1: 発見
		public int state_;
		// 誘致できる数
		public int haveNum_;
		// 誘致に成功した数
		public int buildNum_;
		// 建築需要(自動建築の抽選の重み)
		public int buildDemand_;

		public TownTenantData()
		{
		}

		public void NewGame()
		{
			state_ = xlsInitState_;
			haveNum_ = 0;
			buildNum_ = 0;
			buildDemand_ = init_buildDemand_;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteShort(os, (short)haveNum_);
			StreamUtil.WriteShort(os, (short)buildNum_);
			StreamUtil.WriteInt(os, buildDemand_);
		}

		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadShort(stream);
			haveNum_ = StreamUtil.ReadShort(stream);
			buildNum_ = StreamUtil.ReadShort(stream);
			buildDemand_ = StreamUtil.ReadInt(stream);
		}

		public void ChangeState(int state)
		{
			state_ = state;
		}

		public TownTenantDataCategory GetCategory()
		{
			return AppData.GetInstance().townTenantDataCategory_[category_];
		}

		public MapchipTownData GetMapchipTownData()
		{
			return AppData.GetInstance().mapchipTownData_[mapchip_];
		}

		public int GetAttractionCost()
		{
			return attractionCost_;
		}

		/// <summary>
		/// 誘致できる数を増やす </summary>
		public void AddTenant(int num)
		{
			haveNum_ += num;
		}

		/// <summary>
		/// 誘致できる数を一つ減らす </summary>
		public void SubTenant()
		{
			haveNum_ = AppData.ClampMin(haveNum_ - 1, 0);
		}

		//===============================================
		// [static method]
		//===============================================
		/// <summary>
		/// 町にテナントを建築する </summary>
		public static void Build(int[] address, TownTenantData townTenantData, bool isEffect, int attractionResult, int buildType, game.Store store, bool isMove, bool isInit)
		{
			throw new System.NotImplementedException();
		}
	}
}
