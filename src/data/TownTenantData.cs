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
		// 建築エフェクト (AppData.resEffect_ のセブ番号)
		private const int EFFECT_BUILD = 7;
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
		/// 町にテナントを建築する。address はテナントの基準マス。
		/// attractionResult は建てたマスの状態 (MapchipTown.state_。0: 完成 1: 工事中 2: 誘致成功待ち 3: 誘致失敗待ち)。
		/// buildType は基準マスに置く店の種類 (Store.TYPE_*、TYPE_NONE: 置かない)。store は自店舗の元になる店 (空き地など)。
		/// isMove なら建物はもう建っているので、マスはそのままで店だけ置く。isInit は初期配置 (元のマスを残さない、演出なし) </summary>
		public static void Build(int[] address, TownTenantData townTenantData, bool isEffect, int attractionResult, int buildType, game.Store store, bool isMove, bool isInit)
		{
			AppData apdat = AppData.GetInstance();
			game.UserData udat = game.UserData.GetInstance();
			int ax = address[0];
			int ay = address[1];
			MapchipTownData rootData = townTenantData.GetMapchipTownData();
			int[][] footprint = MapchipTownData.DRAWTYPE_ADDRESS[rootData.drawType_];
			if (!isMove)
			{
				for (int i = 0; i < footprint.Length; i++)
				{
					game.MapchipTown mapchipTown = game.MapTown.GetMapchip(ax + footprint[i][0], ay + footprint[i][1]);
					if (mapchipTown == null)
					{
						continue;
					}
					// 空き地・公園の店は建物と一緒になくなる (基準マスに同じ種類の店を置くときは残す)
					game.Store oldStore = mapchipTown.store_;
					if (oldStore != null && (oldStore.type_ == game.Store.TYPE_VACANT || oldStore.type_ == game.Store.TYPE_PARK)
						&& !(i == 0 && oldStore.type_ == buildType))
					{
						udat.StoreWithdrawal(oldStore, false);
					}
					MapchipTownData data = GetFootprintMapchipTownData(rootData, footprint[i]);
					mapchipTown.SetMapchipDataId(data.id_);
					if (isInit)
					{
						mapchipTown.mapchipDataIdOld_ = data.id_;
					}
					mapchipTown.ChangeState(attractionResult);
				}
			}

			game.MapchipTown root = game.MapTown.GetMapchip(ax, ay);
			if (root == null)
			{
				return;
			}
			if (buildType != game.Store.TYPE_NONE)
			{
				if (buildType == game.Store.TYPE_STORE_MY)
				{
					game.Store.Build_store(buildType, ax, ay, store);
				}
				else if (root.store_ == null || root.store_.type_ != buildType)
				{
					if (root.store_ != null)
					{
						udat.StoreWithdrawal(root.store_, false);
					}
					game.Store.Build_store(buildType, ax, ay, store);
				}
			}

			if (isMove || isInit)
			{
				return;
			}
			// 建ち上がった建物は、建ったマスの街ポイントをすぐに上げる
			if (attractionResult == 0)
			{
				int[] townPointMax = root.GetTownPoint();
				int[] townPoint = root.GetTownPoint2();
				for (int n = 0; n < townPoint.Length && n < townTenantData.effAroundP_.Length; n++)
				{
					townPoint[n] = AppData.Clamp(townPoint[n] + townTenantData.effAroundP_[n], 0, System.Math.Min(townPointMax[n], game.UserData.EVA_MAX2));
				}
				root.Update_population();
			}
			if (isEffect)
			{
				game.UserData.ConvertScreenToCamera(game.MapTown.MAPCHIP_SPOS[ay][ax], effect_pos);
				apdat.AddEffectAnime(EFFECT_BUILD, 0, 0, effect_pos[0] + 20, effect_pos[1], 0);
			}
		}

		/// <summary>
		/// テナントの基準マスのデータ rootData から見て offset {x, y} のマスのデータ (同じテナント・描画タイプで、データ番号の位置が offset のもの) </summary>
		private static MapchipTownData GetFootprintMapchipTownData(MapchipTownData rootData, int[] offset)
		{
			if (offset[0] == 0 && offset[1] == 0)
			{
				return rootData;
			}
			int[][] dataIndexPos = MapchipTownData.DRAWTYPE_ADDRESS_DATAINDEX[rootData.drawType_];
			MapchipTownData[] mapchipTownData = AppData.GetInstance().mapchipTownData_;
			for (int i = 0; i < mapchipTownData.Length; i++)
			{
				MapchipTownData data = mapchipTownData[i];
				if (data.townTenant_ != rootData.townTenant_ || data.drawType_ != rootData.drawType_ || data.dataIndex_ < 0 || data.dataIndex_ >= dataIndexPos.Length)
				{
					continue;
				}
				if (dataIndexPos[data.dataIndex_][0] == offset[0] && dataIndexPos[data.dataIndex_][1] == offset[1])
				{
					return data;
				}
			}
			return rootData;
		}
	}
}
