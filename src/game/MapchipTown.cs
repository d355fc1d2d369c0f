using java.io;
using kairo.unity.util;
using main;
using data;
using form;

namespace game
{
	/// <summary>
	/// 街の 1 区画。区画のマップチップデータ、街ポイント、人口と、建っている店 (store_) と店の中のマップ (map_) を持つ。
	/// </summary>
	public class MapchipTown
	{
		// 街ポイントの並び (全部で TOWN_POINT_NUM 個。7 は埋蔵)
		public enum TOWN_POINT
		{
			popular,
			landP,
		}
		private const int TOWN_POINT_NUM = 8;
		// 街ポイントの上限と初期値 (街のデータで決めなかったとき)
		private const int TOWN_POINT_MAX_DEFAULT = 1000;
		private const int TOWN_POINT_INIT_DEFAULT = 0;

		// 地価 = LANDPRICE_BASE + 地価ポイント × LANDPRICE_RATE
		private const int LANDPRICE_BASE = 1000;
		private const int LANDPRICE_RATE = 10;
		// 出店のノルマ (年間売上) = 地価 × LANDPRICE_QUOTA_RATE
		private const int LANDPRICE_QUOTA_RATE = 100;
		// 出店の費用 = 地価 × LANDPRICE_COST_RATE (出店時はさらに 1 か月分の地価)
		private const int LANDPRICE_COST_RATE = 10;

		// マップチップデータの flag_ (道)
		private const int MAPCHIPTOWNDATA_FLAG_ROAD = 1;

		public int[] address_;
		public int state_;
		public int stateCnt_;
		public int mapchipDataId_;
		public int mapchipDataIdOld_;
		public Store store_;
		public Map map_;
		public bool isFestival_;
		public int population_;
		public int[] townPointEva_;
		public int townPointEvaMapchip_;
		// 取得のチャンスの札を描いた画面位置 ([0] == -1 なら描いていない)
		public int[] touchDrawPos_getChance_;

		// 街ポイントの上限と今の値
		private int[] townPoint_;
		private int[] townPoint2_;

		private int[] deserialize_storeAddress_;
		private bool deserialize_isMap_;

		public MapchipTown(int x, int y, int mapchipDataId)
		{
			address_ = new int[] { x, y };
			state_ = 0;
			stateCnt_ = 0;
			mapchipDataId_ = mapchipDataId;
			mapchipDataIdOld_ = mapchipDataId;
			store_ = null;
			map_ = null;
			isFestival_ = false;
			population_ = 0;
			townPointEva_ = new int[TOWN_POINT_NUM];
			townPointEvaMapchip_ = 0;
			touchDrawPos_getChance_ = new int[] { -1, -1 };
			townPoint_ = new int[TOWN_POINT_NUM];
			townPoint2_ = new int[TOWN_POINT_NUM];
			SetInitTownPoint(null, null);
		}

		/// <summary>
		/// 街ポイントの上限と今の値を決める (null の所は既定値)。人口も更新する。
		/// </summary>
		public void SetInitTownPoint(int[] max, int[] init)
		{
			for (int i = 0; i < TOWN_POINT_NUM; i++)
			{
				townPoint_[i] = (max != null && i < max.Length) ? max[i] : TOWN_POINT_MAX_DEFAULT;
				townPoint2_[i] = (init != null && i < init.Length) ? init[i] : TOWN_POINT_INIT_DEFAULT;
				if (townPoint2_[i] > townPoint_[i])
				{
					townPoint2_[i] = townPoint_[i];
				}
			}
			Update_population();
		}

		public void Update()
		{
			stateCnt_++;
		}

		public void ChangeState(int state)
		{
			state_ = state;
			stateCnt_ = 0;
		}

		public MapchipTownData GetMapchipTownData()
		{
			return AppData.GetInstance().mapchipTownData_[mapchipDataId_];
		}

		public void SetMapchipDataId(int id)
		{
			mapchipDataIdOld_ = mapchipDataId_;
			mapchipDataId_ = id;
		}

		/// <summary>
		/// 街ポイントの上限
		/// </summary>
		public int[] GetTownPoint()
		{
			return townPoint_;
		}

		public void SetTownPoint(int[] townPoint)
		{
			for (int i = 0; i < townPoint_.Length && i < townPoint.Length; i++)
			{
				townPoint_[i] = townPoint[i];
			}
		}

		/// <summary>
		/// 今の街ポイント (書き換えてよい)
		/// </summary>
		public int[] GetTownPoint2()
		{
			return townPoint2_;
		}

		/// <summary>
		/// 区画の人口 = 今の人気ポイント
		/// </summary>
		public void Update_population()
		{
			population_ = townPoint2_[(int)TOWN_POINT.popular];
		}

		/// <summary>
		/// 人の住む区画か (道でなく、テナントが建っていて、その分類が 7, 8 でない)
		/// </summary>
		public bool IsNormalPopulationMapchip()
		{
			MapchipTownData mapchipTownData = GetMapchipTownData();
			if (BitUtil.Check(mapchipTownData.flag_, MAPCHIPTOWNDATA_FLAG_ROAD))
			{
				return false;
			}
			TownTenantData townTenantData = mapchipTownData.GetTownTenantData();
			if (townTenantData == null)
			{
				return false;
			}
			int category = townTenantData.GetCategory().id_;
			return category != 7 && category != 8;
		}

		/// <summary>
		/// 周り (TownForm.RIVAL_AREA) の人の住む区画の人口の合計
		/// </summary>
		public int GetPopulation()
		{
			MapchipTown[][] mapchipTown = AppData.GetInstance().mapchipTown_;
			int population = 0;
			for (int i = 0; i < TownForm.RIVAL_AREA.Length; i++)
			{
				int x = address_[0] + TownForm.RIVAL_AREA[i][0];
				int y = address_[1] + TownForm.RIVAL_AREA[i][1];
				if (y < 0 || y >= mapchipTown.Length || x < 0 || x >= mapchipTown[y].Length)
				{
					continue;
				}
				MapchipTown chip = mapchipTown[y][x];
				if (chip.IsNormalPopulationMapchip())
				{
					population += chip.population_;
				}
			}
			return population;
		}

		public int GetLandPrice()
		{
			return LANDPRICE_BASE + townPoint2_[(int)TOWN_POINT.landP] * LANDPRICE_RATE;
		}

		/// <summary>
		/// この区画に出店したときのノルマ (年間売上)
		/// </summary>
		public long GetLandPriceQuotaValue()
		{
			return (long)GetLandPrice() * LANDPRICE_QUOTA_RATE;
		}

		/// <summary>
		/// この区画の借地の費用。isOpenStore なら出店の月の地価を足す
		/// </summary>
		public long GetLandPriceQuotaCost(bool isOpenStore)
		{
			long cost = (long)GetLandPrice() * LANDPRICE_COST_RATE;
			if (isOpenStore)
			{
				cost += GetLandPrice();
			}
			return cost;
		}

		/// <summary>
		/// 出店の費用。最初の店は出店の月の地価がかからない
		/// </summary>
		public long GetLandPriceQuotaCost_openStore(bool isFirstStore)
		{
			return GetLandPriceQuotaCost(!isFirstStore);
		}

		public void Update_popularGeneration()
		{
			if (store_ != null)
			{
				store_.Update_popularGeneration();
			}
		}

		/// <summary>
		/// 自店舗の区画の街ポイント index の平均
		/// </summary>
		public static int GetTownPointValueStoreEva(int index)
		{
			MapchipTown[][] mapchipTown = AppData.GetInstance().mapchipTown_;
			int sum = 0;
			int count = 0;
			for (int y = 0; y < mapchipTown.Length; y++)
			{
				for (int x = 0; x < mapchipTown[y].Length; x++)
				{
					MapchipTown chip = mapchipTown[y][x];
					if (chip.store_ == null || chip.store_.type_ != Store.TYPE_STORE_MY)
					{
						continue;
					}
					sum += chip.townPoint2_[index];
					count++;
				}
			}
			return count > 0 ? sum / count : 0;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteShort(os, (short)mapchipDataId_);
			StreamUtil.WriteShort(os, (short)mapchipDataIdOld_);
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteInt(os, stateCnt_);
			for (int i = 0; i < townPoint_.Length; i++)
			{
				StreamUtil.WriteInt(os, townPoint_[i]);
			}
			for (int i = 0; i < townPoint2_.Length; i++)
			{
				StreamUtil.WriteInt(os, townPoint2_[i]);
			}
			StreamUtil.WriteInt(os, population_);
			StreamUtil.WriteShort(os, (short)(store_ != null ? store_.address_[0] : -1));
			StreamUtil.WriteShort(os, (short)(store_ != null ? store_.address_[1] : -1));
			StreamUtil.WriteBoolean(os, map_ != null);
		}

		public void Deserialize(InputStream stream)
		{
			mapchipDataId_ = StreamUtil.ReadShort(stream);
			mapchipDataIdOld_ = StreamUtil.ReadShort(stream);
			state_ = StreamUtil.ReadShort(stream);
			stateCnt_ = StreamUtil.ReadInt(stream);
			for (int i = 0; i < townPoint_.Length; i++)
			{
				townPoint_[i] = StreamUtil.ReadInt(stream);
			}
			for (int i = 0; i < townPoint2_.Length; i++)
			{
				townPoint2_[i] = StreamUtil.ReadInt(stream);
			}
			population_ = StreamUtil.ReadInt(stream);
			deserialize_storeAddress_ = new int[2];
			deserialize_storeAddress_[0] = StreamUtil.ReadShort(stream);
			deserialize_storeAddress_[1] = StreamUtil.ReadShort(stream);
			deserialize_isMap_ = StreamUtil.ReadBoolean(stream);
		}

		/// <summary>
		/// UserData の店の一覧と AppData.maps_ の読み込みの後に、店とマップを結び直す
		/// </summary>
		public void DeserializeFinal()
		{
			store_ = null;
			map_ = null;
			if (deserialize_storeAddress_ == null || deserialize_storeAddress_[0] == -1)
			{
				deserialize_storeAddress_ = null;
				return;
			}
			FastVector storeList = UserData.GetInstance().storeList_;
			for (int i = 0; i < storeList.Size(); i++)
			{
				Store store = (Store)storeList.ElementAt(i);
				if (store.address_[0] == deserialize_storeAddress_[0] && store.address_[1] == deserialize_storeAddress_[1])
				{
					store_ = store;
					break;
				}
			}
			if (store_ != null && deserialize_isMap_)
			{
				Map[] maps = AppData.GetInstance().maps_;
				for (int i = 0; i < maps.Length; i++)
				{
					if (maps[i].store_ == store_)
					{
						map_ = maps[i];
						break;
					}
				}
			}
			deserialize_storeAddress_ = null;
		}
	}
}
