using kairo.unity.m3d4.util3d;
using kairo.unity.ui;
using kairo.unity.util;
using main;
using form;
using data;

namespace game
{
	public partial class UserData
	{
		//========================================================
		// 街作り
		// 区画の状態 (MapchipTown.state_): 0 完成 1 工事中 2 誘致成功待ち 3 誘致失敗待ち 4 誘致失敗の取り壊し中
		//========================================================
		// 区画の状態
		private const int MAPCHIPTOWN_STATE_CONSTRUCTION = 1;
		private const int MAPCHIPTOWN_STATE_ATTRACTION_SUCCESS = 2;
		private const int MAPCHIPTOWN_STATE_ATTRACTION_FAIL = 3;
		// 町のマップチップデータの flag_
		private const int MAPCHIPTOWNDATA_FLAG_ROAD = 1;
		private const int MAPCHIPTOWNDATA_FLAG_PLAN = 2;
		private const int MAPCHIPTOWNDATA_FLAG_RAIL = 4;
		private const int MAPCHIPTOWNDATA_FLAG_STATION = 32;
		private const int MAPCHIPTOWNDATA_FLAG_PLAN_SP = 256;
		// テナントのカテゴリ
		private const int TOWNTENANTCATEGORY_PLAN = 5;
		private const int TOWNTENANTCATEGORY_PARK = 6;
		private const int TOWNTENANTCATEGORY_RIVAL = 11;
		// 公園を作らない、近くの公園までの距離 (マス)
		private const int PARK_SPACE = 2;
		// ライバル店の出現: AppearRival は 24 時間 (= 1 か月) に 1 回 (5 時) 呼ばれ、1/(治安 shopManageP_[28] × この月数) の確率
		private const int RIVAL_APPEAR_DAYS = 1;

		// 先月から工事中の区画 (この月の街作りで完成する)
		private FastVector constructionList_ = new FastVector();

		/// <summary>
		/// 道に挟まれた更地を道にする
		/// </summary>
		public void MayorAutoBuildRoad()
		{
			TownTenantData road = TownTenantData.townTenantData_road;
			if (road == null)
			{
				return;
			}
			FastVector candidates = new FastVector();
			for (int y = 0; y < apdat_.mapchipTown_.Length; y++)
			{
				for (int x = 0; x < apdat_.mapchipTown_[y].Length; x++)
				{
					MapchipTown mapchipTown = apdat_.mapchipTown_[y][x];
					MapchipTownData mapchipTownData = mapchipTown.GetMapchipTownData();
					if (mapchipTown.state_ != 0 || mapchipTown.store_ != null || mapchipTownData.GetTownTenantData() != null
						|| BitUtil.Check(mapchipTownData.flag_, MAPCHIPTOWNDATA_FLAG_ROAD) || BitUtil.Check(mapchipTownData.flag_, MAPCHIPTOWNDATA_FLAG_RAIL))
					{
						continue;
					}
					if (IsBetweenRoad(x, y))
					{
						candidates.AddElement(mapchipTown);
					}
				}
			}
			if (candidates.Size() == 0)
			{
				return;
			}
			MapchipTown build = (MapchipTown)candidates.ElementAt(AppData.Random(candidates.Size()));
			TownTenantData.Build(build.address_, road, true, 0, Store.TYPE_NONE, null, false, false);
		}

		/// <summary>
		/// 上下か左右を道に挟まれたマスか (TownTenantData.CH_ROAD_STRAIGHT)
		/// </summary>
		private bool IsBetweenRoad(int x, int y)
		{
			int[][][] directRoad = TownTenantData.CH_ROAD_STRAIGHT;
			for (int m = 0; m < directRoad.Length; m++)
			{
				bool isRoad = true;
				for (int n = 0; n < directRoad[m].Length; n++)
				{
					MapchipTown mapchipTown = MapTown.GetMapchip(x + directRoad[m][n][0], y + directRoad[m][n][1]);
					if (mapchipTown == null || !BitUtil.Check(mapchipTown.GetMapchipTownData().flag_, MAPCHIPTOWNDATA_FLAG_ROAD))
					{
						isRoad = false;
						break;
					}
				}
				if (isRoad)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 月の街作りの工事を進める。先月から工事中の区画を完成させ、誘致の工事が終わっていれば街でその結果を見せる
		/// </summary>
		public void UpdateTenantExtension()
		{
			for (int i = 0; i < constructionList_.Size(); i++)
			{
				MapchipTown mapchipTown = (MapchipTown)constructionList_.ElementAt(i);
				if (mapchipTown.state_ != MAPCHIPTOWN_STATE_CONSTRUCTION)
				{
					continue;
				}
				mapchipTown.ChangeState(0);
				MapchipTownData mapchipTownData = mapchipTown.GetMapchipTownData();
				TownTenantData townTenantData = mapchipTownData.GetTownTenantData();
				if (townTenantData != null && mapchipTownData.dataIndex_ == 0)
				{
					AddBuildTownPoint(mapchipTown, townTenantData);
				}
			}
			constructionList_.RemoveAllElements();

			MapchipTown attraction = null;
			for (int y = 0; y < apdat_.mapchipTown_.Length; y++)
			{
				for (int x = 0; x < apdat_.mapchipTown_[y].Length; x++)
				{
					MapchipTown mapchipTown = apdat_.mapchipTown_[y][x];
					if (mapchipTown.state_ == MAPCHIPTOWN_STATE_CONSTRUCTION)
					{
						constructionList_.AddElement(mapchipTown);
					}
					else if (attraction == null && mapchipTown.GetMapchipTownData().dataIndex_ == 0
						&& (mapchipTown.state_ == MAPCHIPTOWN_STATE_ATTRACTION_SUCCESS || mapchipTown.state_ == MAPCHIPTOWN_STATE_ATTRACTION_FAIL))
					{
						attraction = mapchipTown;
					}
				}
			}
			if (attraction == null)
			{
				return;
			}
			// 誘致の結果は 1 度に 1 つ、街で見せる (街にいなければ次に街に来た時)
			TownForm town = apdat_.frmTown_;
			int resultState = attraction.state_ == MAPCHIPTOWN_STATE_ATTRACTION_SUCCESS ? TownForm.STATE_ATTRACTION_SUCCESS : TownForm.STATE_ATTRACTION_FAIL;
			if (isTownField_)
			{
				if (town.state_ != TownForm.STATE_MAIN)
				{
					return;
				}
				town.removalStoreAddress_[0] = attraction.address_[0];
				town.removalStoreAddress_[1] = attraction.address_[1];
				town.ChangeState(resultState);
			}
			else if (town.initChangeState_ == -1)
			{
				town.removalStoreAddress_[0] = attraction.address_[0];
				town.removalStoreAddress_[1] = attraction.address_[1];
				town.initChangeState_ = resultState;
			}
			else
			{
				return;
			}
			if (resultState == TownForm.STATE_ATTRACTION_SUCCESS)
			{
				AddBuildTownPoint(attraction, attraction.GetMapchipTownData().GetTownTenantData());
			}
		}

		/// <summary>
		/// 建ち上がった建物の区画の街ポイントを上げる
		/// </summary>
		private void AddBuildTownPoint(MapchipTown mapchipTown, TownTenantData townTenantData)
		{
			if (townTenantData == null)
			{
				return;
			}
			int[] townPointMax = mapchipTown.GetTownPoint();
			int[] townPoint = mapchipTown.GetTownPoint2();
			for (int n = 0; n < townPoint.Length && n < townTenantData.effAroundP_.Length; n++)
			{
				townPoint[n] = AppData.Clamp(townPoint[n] + townTenantData.effAroundP_[n], 0, System.Math.Min(townPointMax[n], EVA_MAX2));
			}
			mapchipTown.Update_population();
		}

		/// <summary>
		/// 計画マスの区画の一覧 (type 0: 計画マス (flag_ 2) 1: 特別な計画マス (flag_ 256 か計画地のテナント))。街作りで建てられる区画だけ
		/// </summary>
		public FastVector GetTownMapchipTownList(int type)
		{
			FastVector list = new FastVector();
			for (int y = 0; y < apdat_.mapchipTown_.Length; y++)
			{
				for (int x = 0; x < apdat_.mapchipTown_[y].Length; x++)
				{
					MapchipTown mapchipTown = apdat_.mapchipTown_[y][x];
					if (mapchipTown.state_ != 0 || mapchipTown.store_ != null || GetPlanType(mapchipTown) != type)
					{
						continue;
					}
					if (!apdat_.frmTown_.ChBuild(x, y, false, false, null, 0))
					{
						continue;
					}
					list.AddElement(mapchipTown);
				}
			}
			return list;
		}

		/// <summary>
		/// 区画の計画マスの種類 (-1: 計画マスでない 0: 計画マス 1: 特別な計画マス)
		/// </summary>
		private int GetPlanType(MapchipTown mapchipTown)
		{
			MapchipTownData mapchipTownData = mapchipTown.GetMapchipTownData();
			TownTenantData townTenantData = mapchipTownData.GetTownTenantData();
			if (BitUtil.Check(mapchipTownData.flag_, MAPCHIPTOWNDATA_FLAG_PLAN_SP) || (townTenantData != null && townTenantData.GetCategory().id_ == TOWNTENANTCATEGORY_PLAN))
			{
				return 1;
			}
			if (BitUtil.Check(mapchipTownData.flag_, MAPCHIPTOWNDATA_FLAG_PLAN))
			{
				return 0;
			}
			return -1;
		}

		/// <summary>
		/// 区画に建てるものを公園にするか。計画マスで、近く (PARK_SPACE マス以内) に公園がなければ公園にする。
		/// カテゴリが決まっている建築 (公園以外) では公園にしない
		/// </summary>
		public bool IsChangeParkTownTenant(TownTenantDataCategory townTenantDataCategory, MapchipTown mapchipTown)
		{
			if (townTenantDataCategory != null && townTenantDataCategory.id_ != TOWNTENANTCATEGORY_PARK)
			{
				return false;
			}
			if (mapchipTown == null || TownTenantData.townTenantData_parkList == null || TownTenantData.townTenantData_parkList.Size() == 0)
			{
				return false;
			}
			if (GetPlanType(mapchipTown) == -1)
			{
				return false;
			}
			for (int dy = -PARK_SPACE; dy <= PARK_SPACE; dy++)
			{
				for (int dx = -PARK_SPACE; dx <= PARK_SPACE; dx++)
				{
					MapchipTown around = MapTown.GetMapchip(mapchipTown.address_[0] + dx, mapchipTown.address_[1] + dy);
					if (around == null)
					{
						continue;
					}
					TownTenantData aroundTenant = around.GetMapchipTownData().GetTownTenantData();
					if (aroundTenant != null && aroundTenant.GetCategory().id_ == TOWNTENANTCATEGORY_PARK)
					{
						return false;
					}
				}
			}
			return true;
		}

		//========================================================
		// ライバル店
		//========================================================
		/// <summary>
		/// 自店舗の周り (TownForm.RIVAL_AREA) の空き地にライバル店が出店する。
		/// isForce でなければ、治安 (shopManageP_[28]) に応じた確率で、ライバル店が自店舗の数より少ない時だけ
		/// </summary>
		public void AppearRival(bool isForce)
		{
			if (apdat_.maps_ == null || apdat_.maps_.Length == 0)
			{
				return;
			}
			if (!isForce)
			{
				int rivalNum = 0;
				for (int i = 0; i < storeList_.Size(); i++)
				{
					if (((Store)storeList_.ElementAt(i)).type_ == Store.TYPE_STORE_RIVAL)
					{
						rivalNum++;
					}
				}
				if (rivalNum >= apdat_.maps_.Length)
				{
					return;
				}
				if (AppData.Random(AppData.ClampMin(shopManageP_[28], 1) * RIVAL_APPEAR_DAYS) != 0)
				{
					return;
				}
			}
			TownTenantData rival = null;
			for (int i = 0; i < apdat_.townTenantData_.Length; i++)
			{
				if (apdat_.townTenantData_[i].GetCategory().id_ == TOWNTENANTCATEGORY_RIVAL)
				{
					rival = apdat_.townTenantData_[i];
					break;
				}
			}
			if (rival == null || TownTenantData.townTenantData_vacant == null)
			{
				return;
			}
			FastVector candidates = new FastVector();
			for (int i = 0; i < storeList_.Size(); i++)
			{
				Store store = (Store)storeList_.ElementAt(i);
				if (store.type_ != Store.TYPE_STORE_MY)
				{
					continue;
				}
				for (int j = 0; j < TownForm.RIVAL_AREA.Length; j++)
				{
					MapchipTown mapchipTown = MapTown.GetMapchip(store.address_[0] + TownForm.RIVAL_AREA[j][0], store.address_[1] + TownForm.RIVAL_AREA[j][1]);
					if (mapchipTown == null || mapchipTown.state_ != 0 || candidates.IndexOfFast(mapchipTown) != -1)
					{
						continue;
					}
					if (mapchipTown.GetMapchipTownData().GetTownTenantData() != TownTenantData.townTenantData_vacant)
					{
						continue;
					}
					if (mapchipTown.store_ != null && mapchipTown.store_.type_ != Store.TYPE_VACANT)
					{
						continue;
					}
					if (!apdat_.frmTown_.ChBuild_townTenant(rival, mapchipTown.address_))
					{
						continue;
					}
					candidates.AddElement(mapchipTown);
				}
			}
			if (candidates.Size() == 0)
			{
				return;
			}
			MapchipTown build = (MapchipTown)candidates.ElementAt(AppData.Random(candidates.Size()));
			TownTenantData.Build(build.address_, rival, true, 0, Store.TYPE_STORE_RIVAL, null, false, false);
			// 街にいれば出店した所を見せる
			if (isTownField_ && apdat_.frmTown_.state_ == TownForm.STATE_MAIN)
			{
				apdat_.frmTown_.ChangeState(TownForm.STATE_RIVAL_APPEAR);
			}
		}

		//========================================================
		// 電車
		// 線路は町のマップチップデータの flag_ 4 の区画 (駅 flag_ 32 は線路の上に建つ)。線路はまっすぐ 1 本で、
		// 電車は端から端まで往復し、駅で止まる。
		// trainParam_: [0] 0:電車なし 1:走行中 2:駅で停車中 [1] 線路の上の位置 (1 マス TRAIN_POS_UNIT)
		//   [2] 向き (1 / -1) [3] 停車の残りフレーム [4] 最後に止まった駅 (-1: なし) [5] 線路の長さ (マス)
		//   [6],[7] 線路の端のマス x,y [8],[9] もう一方の端のマス x,y
		// trainStationAddressList_: 駅の基準マス {x, y}、trainStationPosList_: その駅の線路の上の位置 (x_)
		//========================================================
		private const int TRAIN_POS_UNIT = 10000;
		private const int TRAIN_STOP_FRAME = 60;
		// 町のマップチップのリソースの、電車のセブ
		private const int TRAIN_SEB = 200;

		/// <summary>
		/// 線路と駅を町から探し直す。isInit なら電車を端から走らせ直す
		/// </summary>
		public void SetTrainAddressData(bool isInit)
		{
			trainStationAddressList_.RemoveAllElements();
			trainStationPosList_.RemoveAllElements();
			int minX = int.MaxValue, minY = int.MaxValue, maxX = int.MinValue, maxY = int.MinValue;
			for (int y = 0; y < apdat_.mapchipTown_.Length; y++)
			{
				for (int x = 0; x < apdat_.mapchipTown_[y].Length; x++)
				{
					if (!IsRailMapchip(apdat_.mapchipTown_[y][x]))
					{
						continue;
					}
					minX = System.Math.Min(minX, x);
					minY = System.Math.Min(minY, y);
					maxX = System.Math.Max(maxX, x);
					maxY = System.Math.Max(maxY, y);
				}
			}
			if (minX == int.MaxValue)
			{
				for (int i = 0; i < trainParam_.Length; i++)
				{
					trainParam_[i] = 0;
				}
				return;
			}
			trainParam_[5] = (maxX - minX) + (maxY - minY);
			trainParam_[6] = minX;
			trainParam_[7] = minY;
			trainParam_[8] = maxX;
			trainParam_[9] = maxY;
			for (int y = 0; y < apdat_.mapchipTown_.Length; y++)
			{
				for (int x = 0; x < apdat_.mapchipTown_[y].Length; x++)
				{
					MapchipTown mapchipTown = apdat_.mapchipTown_[y][x];
					MapchipTownData mapchipTownData = mapchipTown.GetMapchipTownData();
					if (mapchipTownData.dataIndex_ != 0 || mapchipTown.state_ != 0 || !BitUtil.Check(mapchipTownData.flag_, MAPCHIPTOWNDATA_FLAG_STATION))
					{
						continue;
					}
					int pos = trainParam_[6] == trainParam_[8] ? y - minY : x - minX;
					pos = AppData.Clamp(pos, 0, trainParam_[5]);
					trainStationAddressList_.AddElement(new int[] { x, y });
					trainStationPosList_.AddElement(new Vector3D(pos * TRAIN_POS_UNIT, 0, 0));
				}
			}
			if (isInit || trainParam_[0] == 0)
			{
				trainParam_[0] = 1;
				trainParam_[1] = 0;
				trainParam_[2] = 1;
				trainParam_[3] = 0;
				trainParam_[4] = -1;
			}
			trainParam_[1] = AppData.Clamp(trainParam_[1], 0, trainParam_[5] * TRAIN_POS_UNIT);
		}

		private bool IsRailMapchip(MapchipTown mapchipTown)
		{
			int flag = mapchipTown.GetMapchipTownData().flag_;
			return BitUtil.Check(flag, MAPCHIPTOWNDATA_FLAG_RAIL) || BitUtil.Check(flag, MAPCHIPTOWNDATA_FLAG_STATION);
		}

		/// <summary>
		/// 電車を進める (毎フレーム)
		/// </summary>
		public void Update_train()
		{
			if (trainParam_[0] == 0 || trainParam_[5] <= 0)
			{
				return;
			}
			if (trainParam_[0] == 2)
			{
				trainParam_[3]--;
				if (trainParam_[3] <= 0)
				{
					trainParam_[0] = 1;
				}
				return;
			}
			int end = trainParam_[5] * TRAIN_POS_UNIT;
			int before = trainParam_[1];
			trainParam_[1] = AppData.Clamp(before + trainParam_[2] * TRAINP_SPEED, 0, end);
			for (int i = 0; i < trainStationPosList_.Size(); i++)
			{
				int stationPos = (int)((Vector3D)trainStationPosList_.ElementAt(i)).x_;
				if (i == trainParam_[4] || stationPos == before || stationPos < System.Math.Min(before, trainParam_[1]) || stationPos > System.Math.Max(before, trainParam_[1]))
				{
					continue;
				}
				trainParam_[1] = stationPos;
				trainParam_[0] = 2;
				trainParam_[3] = TRAIN_STOP_FRAME;
				trainParam_[4] = i;
				return;
			}
			if (trainParam_[1] <= 0 || trainParam_[1] >= end)
			{
				trainParam_[2] = -trainParam_[2];
				trainParam_[4] = -1;
			}
		}

		/// <summary>
		/// 電車の描画 (街)
		/// </summary>
		public void Draw_train(Graphics g)
		{
			if (trainParam_[0] == 0 || trainParam_[5] <= 0 || MapTown.MAPCHIP_SPOS == null
				|| !MapTown.IsInMap(trainParam_[6], trainParam_[7]) || !MapTown.IsInMap(trainParam_[8], trainParam_[9]))
			{
				return;
			}
			int[] spos0 = MapTown.MAPCHIP_SPOS[trainParam_[7]][trainParam_[6]];
			int[] spos1 = MapTown.MAPCHIP_SPOS[trainParam_[9]][trainParam_[8]];
			long end = (long)trainParam_[5] * TRAIN_POS_UNIT;
			int[] spos = new int[2];
			spos[0] = spos0[0] + 20 + (int)((spos1[0] - spos0[0]) * (long)trainParam_[1] / end);
			spos[1] = spos0[1] + (int)((spos1[1] - spos0[1]) * (long)trainParam_[1] / end);
			int[] cpos = new int[2];
			ConvertScreenToCamera(spos, cpos);
			// 向き: 0,1 は x の向きの線路 (+/-)、2,3 は y の向きの線路
			int frame = (trainParam_[6] == trainParam_[8] ? 2 : 0) + (trainParam_[2] > 0 ? 0 : 1);
			ResourceManager res = apdat_.resMapChipTown_;
			res.seb[TRAIN_SEB].DrawFrame(g, cpos[0], cpos[1], res.img, frame, -1);
		}
	}
}
