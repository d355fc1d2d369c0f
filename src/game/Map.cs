using System;
using java.io;
using kairo.unity.io;
using kairo.unity.m3d4.util3d;
using kairo.unity.ui;
using kairo.unity.util;
using main;
using data;

namespace game
{
	/// <summary>
	/// 店舗の中のマップ (1 店舗 = 1 マップ)。マップチップ、ミニノード、棚、人、アイテムを持つ。
	/// </summary>
	public class Map
	{
		// 入場料の段階 ([0] が初期値)
		public static readonly int[] ADMINNSION_FEES = new int[] { 100, 200, 300, 500, 1000 };
		// 入場料による来客率 (%) の範囲 (ADMINNSION_FEES の最小 → 最大)
		private static readonly int[] ADMINNSION_FEES_CUSTOMER_RATE = new int[] { 120, 40 };

		// 材料切れ表示の時間 (フレーム。品切れ確認の間隔 6 時間分)
		public const int MATERIAL_SHORT_TIME_DISP = 21600;

		// 店員の枠の数
		private const int CLERKDATAS_NUM = 16;
		// 設置コストの上限の初期値
		private const int STORE_BUILDCOST_MAX_DEFAULT = 100;

		// マップチップデータの flag_
		private const int MAPCHIPDATA_FLAG_WALK = 8;
		private const int MAPCHIPDATA_FLAG_PASSER_ROAD = 32;
		private const int MAPCHIPDATA_FLAG_GROUND_INSTORE = 64;
		// マップチップデータの type_
		private const int MAPCHIPDATA_TYPE_WALL_IN = 5;
		private const int MAPCHIPDATA_TYPE_WALL_OUT = 6;

		// 自動ドア情報 int[] の添字
		private const int AUTODOOR_SIDE = 0;
		private const int AUTODOOR_KIND = 1;
		private const int AUTODOOR_X2 = 2;
		private const int AUTODOOR_Y2 = 3;
		private const int AUTODOOR_X2END = 4;
		private const int AUTODOOR_Y2END = 5;
		private const int AUTODOOR_CNT = 6;
		private const int AUTODOOR_STATUS = 8;
		private const int AUTODOOR_INFO_NUM = 9;
		// 自動ドアの種類 (0: 営業時間に開くシャッター / 1: レジの門) と状態 (0: 閉 / 1: 開)
		private const int AUTODOOR_KIND_SHUTTER = 0;
		private const int AUTODOOR_STATUS_CLOSE = 0;
		private const int AUTODOOR_STATUS_OPEN = 1;

		// 辺 s (0:+y 1:+x 2:-y 3:-x) の向き
		private static readonly int[][] SIDE_DIRECT = new int[][] { new int[] { 0, 1 }, new int[] { 1, 0 }, new int[] { 0, -1 }, new int[] { -1, 0 } };
		// 壁 l のミニノードのマス内の位置
		private static readonly int[][] WALL_NODE = new int[][] {
			new int[] { 0, 1 }, new int[] { 1, 1 }, new int[] { 1, 1 }, new int[] { 1, 0 },
			new int[] { 1, 0 }, new int[] { 0, 0 }, new int[] { 0, 0 }, new int[] { 0, 1 } };

		// 飛んでいるハート int[] の添字
		private const int EFFHEART_CNT = 0;
		private const int EFFHEART_SHELFUID = 1;
		private const int EFFHEART_COLOR = 2;
		private const int EFFHEART_VALUE = 3;
		private const int EFFHEART_SX = 4;
		private const int EFFHEART_SZ = 5;
		private const int EFFHEART_TYPE = 6;
		private const int EFFHEART_NUM = 7;
		// 店員が補充に行く在庫の割合 (%、これより少ないとき)
		private const int STOCK_WORK_RATE = 50;
		// 並んでいる料理がこれより少ないときに料理を作る
		private const int COOK_SERVE_MAX = 3;
		// 手の空いた店員がミニ教室を始める率 (1/n、毎フレーム)
		private const int MINICLASSROOM_START_RATE = 200;

		public int mapIndex_;
		public int mapDataIndex_;
		public Store store_;

		public Mapchip[][] mapchip_;
		public MiniNode[][] miniNode_;
		// マス (x, y) の画面座標 [y][x] = {sx, sy} (マスの左の角)
		public int[][][] MAPCHIP_SPOS;
		// 土地ポイントに数えるマップチップデータ id
		public int[] layout_;

		public FastVector shelfList_;
		public FastVector humans_;
		public FastVector groups_;
		public FastVector clerkList_;
		public FastVector itemList_;
		// object[] { int[] { side, kind, x2, y2, x2End, y2End, cnt, 0, status } }
		public FastVector autoDoorList_;
		// int[2] ミニノード
		public FastVector appearAddressList_;
		public FastVector appearAddressList_clerk_;
		// int[] { 棚の uid, x2, y2 } 店員が棚で働くときに立つミニノード
		public FastVector clerkWorkAddressList_;

		public GuestData[] clerkDatas_;

		public int appear_rate;
		public int appear_interval_;
		public int appear_limitGuest_;
		public int customerGuestNum_;
		public int shelfNum_;

		public bool isExistBicycleShed_;
		public bool isExistKitchenShelf_;
		public bool isKitchenShelfOne_;
		public bool isExistKitchenShelf_nonCook_;
		public bool isExistCookShelfNonClerk_;
		public bool isExistShlefCook_;

		// 置かれている商品の種類の数
		public int provideMenuNum_;
		// 店員のチームワーク
		private int teamWorkValue_;
		// 設置コストの上限
		private int storeBuildCostMax_;

		// 飛んでいるハート object[] { Human, int[EFFHEART_NUM] }
		private FastVector effHeartList_ = new FastVector();
		private static Vector3D temp_heartPos_ = new Vector3D();
		private static int[] temp_heartCpos_ = new int[2];

		private Vector3D saveCameraPos_;
		private Vector3D saveCursorPos_;
		private int saveScale_;

		// 読み込み後に DeserializeFinal で解決するもの
		private int[] deserialize_storeAddress_;
		private int[] deserialize_clerkDatas_;

		public Map()
		{
			shelfList_ = new FastVector();
			humans_ = new FastVector();
			groups_ = new FastVector();
			clerkList_ = new FastVector();
			itemList_ = new FastVector();
			autoDoorList_ = new FastVector();
			appearAddressList_ = new FastVector();
			appearAddressList_clerk_ = new FastVector();
			clerkWorkAddressList_ = new FastVector();
			clerkDatas_ = new GuestData[CLERKDATAS_NUM];
			layout_ = new int[0];
			storeBuildCostMax_ = STORE_BUILDCOST_MAX_DEFAULT;
			appear_rate = 0;
			appear_interval_ = UserData.APPEAR_INTERVAL[0];
			appear_limitGuest_ = UserData.APPEAR_LIMITGUEST[0];
			saveCameraPos_ = new Vector3D();
			saveCursorPos_ = new Vector3D();
			saveScale_ = 100;
		}

		/// <summary>
		/// マップを作って AppData.maps_[mapIndex] に入れる。
		///
		/// 形は資源レコード RSRES_MAP (5) の "map&lt;mapDataIndex&gt;.txt" (src/res/5/) から読む。UTF-8 のテキストで 1 行 1 項目、
		/// 項目の中はタブ区切り。空の行と '#' で始まる行は読み飛ばす。
		///   数で始まる行 … マップチップの 1 行 (北 y=0 から順、行の中は西 x=0 から東へ)。値は AppData.mapchipData_ の添字。
		///                  行はどれも同じ長さ。
		///   door &lt;side&gt; &lt;kind&gt; &lt;x2&gt; &lt;y2&gt; &lt;x2End&gt; &lt;y2End&gt;
		///                … 店の縁の自動ドア。ミニノード座標 (x2 = x*2 + 東半分なら 1、y2 も同じ)。
		///                  side 0: +x の縁の壁 (x2 は店側の列、y2..y2End の行) / side 1: -y の縁の壁 (y2 は店側の行、x2..x2End の列)。
		///                  kind 0: 営業時間に開くシャッター / kind 1: レジの門。ドアの所には壁を置かない。
		///   shelf &lt;shelfDataId&gt; &lt;x2&gt; &lt;y2&gt; &lt;direct&gt; &lt;goodsId&gt;
		///                … 始めから置いてある棚 (goodsId -1 は商品なし)。
		///   appear &lt;x2&gt; &lt;y2&gt;       … 客と通行人の出る所 (なければ端のマスで通行人の道 (flag 32) の外側のミニノード)。
		///   appearclerk &lt;x2&gt; &lt;y2&gt;  … 店員の出る所 (なければ客と同じ)。
		///   layout &lt;id&gt; ...          … 店の土地ポイントに数えるマップチップデータ id。
		///   costmax &lt;n&gt;             … 設置コストの上限 (なければ 100)。
		/// 店内の床 (マップチップデータの flag 64) の縁には壁を置く (Set_wallInfo)。
		/// </summary>
		public static Map CreateMap(int mapIndex, StoreFormData storeFormData, int mapDataIndex)
		{
			AppData apdat = AppData.GetInstance();
			UserData udat = UserData.GetInstance();
			Map map = new Map();
			map.mapIndex_ = mapIndex;
			map.mapDataIndex_ = mapDataIndex;
			apdat.maps_[mapIndex] = map;

			string[] lines = LoadMapLines("map" + mapDataIndex + ".txt");
			FastVector rows = new FastVector();
			FastVector shelfLines = new FastVector();
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].Trim();
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				string[] cells = SplitLine(line);
				int dummy;
				if (int.TryParse(cells[0], out dummy))
				{
					rows.AddElement(ToInts(cells, 0));
					continue;
				}
				string key = cells[0].ToLower();
				int[] args = ToInts(cells, 1);
				if (key == "door")
				{
					int[] info = new int[AUTODOOR_INFO_NUM];
					for (int j = 0; j < 6; j++)
					{
						info[j] = args[j];
					}
					info[AUTODOOR_STATUS] = AUTODOOR_STATUS_CLOSE;
					map.autoDoorList_.AddElement(new object[] { info });
				}
				else if (key == "shelf")
				{
					shelfLines.AddElement(args);
				}
				else if (key == "appear")
				{
					map.appearAddressList_.AddElement(new int[] { args[0], args[1] });
				}
				else if (key == "appearclerk")
				{
					map.appearAddressList_clerk_.AddElement(new int[] { args[0], args[1] });
				}
				else if (key == "layout")
				{
					map.layout_ = args;
				}
				else if (key == "costmax")
				{
					map.storeBuildCostMax_ = args[0];
				}
			}
			if (rows.Size() == 0)
			{
				throw new Exception("map" + mapDataIndex + ".txt: no mapchip rows");
			}

			int h = rows.Size();
			int w = ((int[])rows.ElementAt(0)).Length;
			map.mapchip_ = new Mapchip[h][];
			map.MAPCHIP_SPOS = new int[h][][];
			for (int y = 0; y < h; y++)
			{
				int[] row = (int[])rows.ElementAt(y);
				if (row.Length != w)
				{
					throw new Exception("map" + mapDataIndex + ".txt: row " + y + " has " + row.Length + " mapchips, not " + w);
				}
				map.mapchip_[y] = new Mapchip[w];
				map.MAPCHIP_SPOS[y] = new int[w][];
				for (int x = 0; x < w; x++)
				{
					map.mapchip_[y][x] = new Mapchip(x, y, row[x]);
					map.MAPCHIP_SPOS[y][x] = new int[] { (x + y) * 40, (y - x) * 20 };
				}
			}
			udat.Create_miniNode(w * 2, h * 2, map);

			if (map.appearAddressList_.Size() == 0)
			{
				map.Set_appearAddressList();
			}
			map.Set_wallInfo(true);

			for (int i = 0; i < shelfLines.Size(); i++)
			{
				int[] args = (int[])shelfLines.ElementAt(i);
				ShelfData shelfData = apdat.shelfData_[args[0]];
				int[] address2 = new int[] { args[1], args[2] };
				int[] address = new int[] { args[1] / 2, args[2] / 2 };
				Shelf shelf = ShelfData.Build(map, address, address2, shelfData, args[3], false, false);
				if (shelf != null && args.Length > 4 && args[4] != -1)
				{
					shelf.goods_[Shelf.GOODS_ID] = args[4];
					shelf.goods_[Shelf.GOODS_NUM] = 0;
					shelf.Update_param(map);
				}
			}

			int[] center = map.MAPCHIP_SPOS[h / 2][w / 2];
			map.saveCameraPos_.Set(center[0], center[1], 0);
			map.saveCursorPos_.Set(center[0], center[1], 0);

			map.Update_clerkWorkAddressList();
			map.Update_difficultPasses();
			udat.Update_miniNodeInfo(map);
			return map;
		}

		/// <summary>
		/// マップを AppData.maps_ から外す。後ろのマップの番号を詰め、店員を控室に戻す。
		/// </summary>
		public static void DeleteMap(Map map)
		{
			if (map == null)
			{
				return;
			}
			AppData apdat = AppData.GetInstance();
			UserData udat = UserData.GetInstance();
			int index = -1;
			for (int i = 0; i < apdat.maps_.Length; i++)
			{
				if (apdat.maps_[i] == map)
				{
					index = i;
					break;
				}
			}
			if (index == -1)
			{
				return;
			}

			for (int i = 0; i < map.clerkDatas_.Length; i++)
			{
				GuestData clerkData = map.clerkDatas_[i];
				if (clerkData == null)
				{
					continue;
				}
				clerkData.map_ = null;
				clerkData.shopWorkMapIndex_ = -1;
				map.clerkDatas_[i] = null;
			}
			map.humans_.RemoveAllElements();
			map.groups_.RemoveAllElements();
			map.clerkList_.RemoveAllElements();

			Map[] maps = new Map[apdat.maps_.Length - 1];
			for (int i = 0, j = 0; i < apdat.maps_.Length; i++)
			{
				if (i == index)
				{
					continue;
				}
				maps[j] = apdat.maps_[i];
				maps[j].mapIndex_ = j;
				j++;
			}
			apdat.maps_ = maps;

			if (udat.nowMapIndex_ > index)
			{
				udat.nowMapIndex_--;
			}
			if (udat.nowMapIndex_ >= maps.Length)
			{
				udat.nowMapIndex_ = maps.Length > 0 ? maps.Length - 1 : 0;
			}
			udat.Update_clerkShopWorkRegist();
		}

		public void SetStore(Store store, StoreFormData storeFormData)
		{
			store_ = store;
			if (store_ != null && storeFormData != null)
			{
				store_.storeP_[Store.STOREP_FORMDATA] = storeFormData.id_;
			}
		}

		private static string[] LoadMapLines(string name)
		{
			JarInflater ji = null;
			try
			{
				byte[] record = RecordStore.ReadRecord(AppData.RS_RESOURCE, AppData.RSRES_MAP);
				if (record == null)
				{
					throw new Exception("resource record " + AppData.RSRES_MAP + " (maps) is missing");
				}
				ji = new JarInflater(record);
				string[] lines = StringUtil.LoadStringArray(ji, name);
				if (lines == null)
				{
					throw new Exception("map file " + name + " is missing");
				}
				return lines;
			}
			finally
			{
				if (ji != null)
				{
					ji.Close();
				}
			}
		}

		// タブで区切り、空の項目を除く
		private static string[] SplitLine(string line)
		{
			return StringUtil.Split(line, "\t", true, true, false);
		}

		private static int[] ToInts(string[] cells, int start)
		{
			int[] values = new int[cells.Length - start];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = int.Parse(cells[start + i]);
			}
			return values;
		}

		// 端のマスで通行人の道のものの、外側のミニノードを出現場所にする
		private void Set_appearAddressList()
		{
			int h = mapchip_.Length;
			int w = mapchip_[0].Length;
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					if (x != 0 && y != 0 && x != w - 1 && y != h - 1)
					{
						continue;
					}
					if (!BitUtil.Check(mapchip_[y][x].GetMapchipData().flag_, MAPCHIPDATA_FLAG_PASSER_ROAD))
					{
						continue;
					}
					for (int k = 0; k < 4; k++)
					{
						int x2 = x * 2 + k % 2;
						int y2 = y * 2 + k / 2;
						if (x2 == 0 || y2 == 0 || x2 == w * 2 - 1 || y2 == h * 2 - 1)
						{
							appearAddressList_.AddElement(new int[] { x2, y2 });
						}
					}
				}
			}
		}

		public bool IsInMap(int[] address)
		{
			return IsInMap(address[0], address[1]);
		}

		public bool IsInMap(int x, int y)
		{
			return y >= 0 && y < mapchip_.Length && x >= 0 && x < mapchip_[y].Length;
		}

		public bool IsInMap2(int[] address2)
		{
			return IsInMap2(address2[0], address2[1]);
		}

		public bool IsInMap2(int x2, int y2)
		{
			return y2 >= 0 && y2 < mapchip_.Length * 2 && x2 >= 0 && x2 < mapchip_[0].Length * 2;
		}

		/// <summary>
		/// マス (x, y)。マップの外なら null
		/// </summary>
		public Mapchip GetMapchip(int x, int y)
		{
			if (!IsInMap(x, y))
			{
				return null;
			}
			return mapchip_[y][x];
		}

		public FastVector GetShelfList()
		{
			return shelfList_;
		}

		public FastVector GetHumans()
		{
			return humans_;
		}

		public FastVector GetGroups()
		{
			return groups_;
		}

		public FastVector GetClerkList()
		{
			return clerkList_;
		}

		public Shelf GetShlefFormUid(int uid)
		{
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				if (shelf.uid_ == uid)
				{
					return shelf;
				}
			}
			return null;
		}

		/// <summary>
		/// 店内の床の縁に壁を置く。店内側の面 (マップチップデータ type 5、コマ 0/1) はその床のマスに、
		/// isOutStore なら店外側の面 (type 6、コマ 2/3) を隣の店外のマスに置く。自動ドアの所は空ける。
		/// </summary>
		public void Set_wallInfo(bool isOutStore)
		{
			MapchipData[] mapchipData = AppData.GetInstance().mapchipData_;
			int wallInId = -1;
			int wallOutId = -1;
			for (int i = 0; i < mapchipData.Length; i++)
			{
				if (wallInId == -1 && mapchipData[i].type_ == MAPCHIPDATA_TYPE_WALL_IN)
				{
					wallInId = i;
				}
				if (wallOutId == -1 && mapchipData[i].type_ == MAPCHIPDATA_TYPE_WALL_OUT)
				{
					wallOutId = i;
				}
			}

			for (int y = 0; y < mapchip_.Length; y++)
			{
				for (int x = 0; x < mapchip_[y].Length; x++)
				{
					mapchip_[y][x].ClearWall();
				}
			}
			if (wallInId == -1)
			{
				return;
			}

			for (int y = 0; y < mapchip_.Length; y++)
			{
				for (int x = 0; x < mapchip_[y].Length; x++)
				{
					Mapchip mapchip = mapchip_[y][x];
					if (!IsInStore(mapchip))
					{
						continue;
					}
					for (int side = 0; side < 4; side++)
					{
						int nx = x + SIDE_DIRECT[side][0];
						int ny = y + SIDE_DIRECT[side][1];
						Mapchip next = GetMapchip(nx, ny);
						if (next != null && IsInStore(next))
						{
							continue;
						}
						for (int l = side * 2; l < side * 2 + 2; l++)
						{
							int x2 = x * 2 + WALL_NODE[l][0];
							int y2 = y * 2 + WALL_NODE[l][1];
							if (IsAutoDoorNode(side, x2, y2))
							{
								continue;
							}
							mapchip.wallData_[l] = wallInId;
							mapchip.wallFrame_[l] = l % 2;
							if (!isOutStore || next == null || wallOutId == -1)
							{
								continue;
							}
							// 隣のマスの向かいの辺で、同じ所に接する壁
							int nx2 = x2 + SIDE_DIRECT[side][0];
							int ny2 = y2 + SIDE_DIRECT[side][1];
							int side2 = (side + 2) % 4;
							for (int l2 = side2 * 2; l2 < side2 * 2 + 2; l2++)
							{
								if (nx * 2 + WALL_NODE[l2][0] == nx2 && ny * 2 + WALL_NODE[l2][1] == ny2)
								{
									next.wallData_[l2] = wallOutId;
									next.wallFrame_[l2] = 2 + l2 % 2;
									next.wallFlag_[l2] = 1;
								}
							}
						}
					}
				}
			}
		}

		private static bool IsInStore(Mapchip mapchip)
		{
			return BitUtil.Check(mapchip.GetMapchipData().flag_, MAPCHIPDATA_FLAG_GROUND_INSTORE);
		}

		// 壁の辺 side のミニノード (x2, y2) が自動ドアの所か
		private bool IsAutoDoorNode(int side, int x2, int y2)
		{
			for (int i = 0; i < autoDoorList_.Size(); i++)
			{
				int[] info = (int[])((object[])autoDoorList_.ElementAt(i))[0];
				if (info[AUTODOOR_SIDE] == 0 && side == 1)
				{
					if (x2 == info[AUTODOOR_X2] && y2 >= info[AUTODOOR_Y2] && y2 <= info[AUTODOOR_Y2END])
					{
						return true;
					}
				}
				else if (info[AUTODOOR_SIDE] == 1 && side == 2)
				{
					if (y2 == info[AUTODOOR_Y2] && x2 >= info[AUTODOOR_X2] && x2 <= info[AUTODOOR_X2END])
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 自動ドアの開け閉め。シャッターは営業時間 (開店 2 時間前から閉店まで) に開く。
		/// </summary>
		public void Update_autoDoor()
		{
			bool isOpenHour = AppData.GetInstance().frmGame_.IsShutterOpenHour();
			for (int i = 0; i < autoDoorList_.Size(); i++)
			{
				int[] info = (int[])((object[])autoDoorList_.ElementAt(i))[0];
				info[AUTODOOR_CNT]++;
				if (info[AUTODOOR_KIND] != AUTODOOR_KIND_SHUTTER)
				{
					continue;
				}
				int status = isOpenHour ? AUTODOOR_STATUS_OPEN : AUTODOOR_STATUS_CLOSE;
				if (info[AUTODOOR_STATUS] != status)
				{
					info[AUTODOOR_STATUS] = status;
					info[AUTODOOR_CNT] = 0;
				}
			}
		}

		/// <summary>
		/// 店員のチームワーク = このマップの店員の teamWork_[1] の平均
		/// </summary>
		public void Set_teamWorkValue()
		{
			int sum = 0;
			int count = 0;
			for (int i = 0; i < clerkDatas_.Length; i++)
			{
				if (clerkDatas_[i] == null)
				{
					continue;
				}
				sum += clerkDatas_[i].teamWork_[1];
				count++;
			}
			teamWorkValue_ = count > 0 ? sum / count : 0;
		}

		public int GetTeamWorkValue()
		{
			return teamWorkValue_;
		}

		/// <summary>
		/// 店員をこのマップの空いている枠に入れる (もう入っていれば何もしない)
		/// </summary>
		public void SetClerkData(GuestData clerkData)
		{
			for (int i = 0; i < clerkDatas_.Length; i++)
			{
				if (clerkDatas_[i] != null && clerkDatas_[i].uid_ == clerkData.uid_)
				{
					clerkData.map_ = this;
					return;
				}
			}
			for (int i = 0; i < clerkDatas_.Length; i++)
			{
				if (clerkDatas_[i] == null)
				{
					clerkDatas_[i] = clerkData;
					clerkData.map_ = this;
					clerkData.shopWorkMapIndex_ = mapIndex_;
					return;
				}
			}
		}

		/// <summary>
		/// このマップの店長 (正社員) の店員データ。いなければ null
		/// </summary>
		public GuestData GetClerkManagerData()
		{
			for (int i = 0; i < clerkDatas_.Length; i++)
			{
				if (clerkDatas_[i] != null && clerkDatas_[i].clerkCategory_ == 0)
				{
					return clerkDatas_[i];
				}
			}
			return null;
		}

		/// <summary>
		/// 店員の一覧を、マップにいる人から作り直す
		/// </summary>
		public void RefreshClerkList()
		{
			clerkList_.RemoveAllElements();
			for (int i = 0; i < humans_.Size(); i++)
			{
				Human human = (Human)humans_.ElementAt(i);
				if (human.charaType_ == GuestData.GUEST_CHARATYPE_CLERK)
				{
					clerkList_.AddElement(human);
				}
			}
		}

		/// <summary>
		/// 置かれている (建築の済んだ) 陳列棚の商品の種類を数える
		/// </summary>
		public void Update_provideMenuNum()
		{
			FastVector goodsList = new FastVector();
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				if (shelf.state_ == Shelf.STATE_BUILD || !shelf.GetShelfData().IsDisplayShelfData())
				{
					continue;
				}
				GoodsData goodsData = shelf.GetGoodsData();
				if (goodsData != null && goodsList.IndexOfFast(goodsData) == -1)
				{
					goodsList.AddElement(goodsData);
				}
			}
			provideMenuNum_ = goodsList.Size();
		}

		/// <summary>
		/// 厨房 (棚データ flag 16) の有無と、調理できるか (建築が済み、出来た料理を出す棚 (flag 64) がある) を更新する
		/// </summary>
		public void Update_cookAbleShelf()
		{
			bool isExistServe = false;
			int kitchenNum = 0;
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				ShelfData shelfData = shelf.GetShelfData();
				if (BitUtil.Check(shelfData.flag_, 16))
				{
					kitchenNum++;
				}
				if (shelf.state_ != Shelf.STATE_BUILD && BitUtil.Check(shelfData.flag_, 64))
				{
					isExistServe = true;
				}
			}
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				if (BitUtil.Check(shelf.GetShelfData().flag_, 16))
				{
					shelf.isCookAble_ = shelf.state_ != Shelf.STATE_BUILD && isExistServe;
				}
			}
			isExistKitchenShelf_ = kitchenNum > 0;
			isKitchenShelfOne_ = kitchenNum == 1;
		}

		/// <summary>
		/// 出来ている料理を全部消える状態にする (夜の閉店)
		/// </summary>
		public void SetCookStateDisappear()
		{
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				for (int j = 0; j < shelf.cookList_.Size(); j++)
				{
					int[] cook = (int[])shelf.cookList_.ElementAt(j);
					if (cook[Shelf.COOK_STATE] == Shelf.COOKSTATE_P4_DISAPPEAR || cook[Shelf.COOK_STATE] == Shelf.COOKSTATE_P5_DELETE)
					{
						continue;
					}
					cook[Shelf.COOK_STATE] = Shelf.COOKSTATE_P4_DISAPPEAR;
					cook[Shelf.COOK_STATECNT] = 0;
				}
			}
		}

		/// <summary>
		/// 去年の店の評価
		/// </summary>
		public int GetStoreYearEva()
		{
			if (store_ == null)
			{
				return 0;
			}
			return store_.storeP_[Store.STOREP_YEARREPORT_PRIEVA];
		}

		/// <summary>
		/// 置いている棚の設置コストの合計
		/// </summary>
		public int GetStoreBuildCost()
		{
			int cost = 0;
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				cost += shelf.GetShelfData().buildCostPt_;
			}
			return cost;
		}

		public int GetStoreBuildCostMax()
		{
			return storeBuildCostMax_;
		}

		/// <summary>
		/// ライバル対決の体力 = 店員の体力の合計
		/// </summary>
		public int GetRBPhysical()
		{
			int physical = 0;
			for (int i = 0; i < clerkDatas_.Length; i++)
			{
				if (clerkDatas_[i] != null)
				{
					physical += clerkDatas_[i].GetParam(Human.PARAM_0_PHYSICAL);
				}
			}
			return physical;
		}

		/// <summary>
		/// 入場料。isMonth なら今月の額、でなければ設定額
		/// </summary>
		public int GetAdmissionFees(bool isMonth)
		{
			if (store_ == null)
			{
				return ADMINNSION_FEES[0];
			}
			return store_.storeP_[isMonth ? Store.STOREP_ADMISSIONFEES_MONTH : Store.STOREP_ADMISSIONFEES];
		}

		/// <summary>
		/// 入場料による来客率 (%)。入場料を取らない店は 100
		/// </summary>
		public int GetAdmissionFeesCustomerRate(bool isMonth)
		{
			if (store_ == null || store_.GetStoreFormData().regiType_ != 1)
			{
				return 100;
			}
			int rate = AppData.RateConvert(GetAdmissionFees(isMonth), ADMINNSION_FEES[0], ADMINNSION_FEES[ADMINNSION_FEES.Length - 1],
				ADMINNSION_FEES_CUSTOMER_RATE[0], ADMINNSION_FEES_CUSTOMER_RATE[1], true);
			return AppData.ClampMin(rate, 1);
		}

		/// <summary>
		/// 床と壁を奥 (描く位置の上) のマスから描く。isOnlyGround なら壁は描かない。exceptAddress のマスは描かない。
		/// </summary>
		public void Draw(Graphics g, bool isOnlyGround, int[] exceptAddress)
		{
			AppData apdat = AppData.GetInstance();
			int h = mapchip_.Length;
			int w = mapchip_[0].Length;
			int[] cpos = new int[2];
			int[] spos = new int[2];
			UserData.ConvertScreenToCamera(new int[] { 0, 0 }, spos);
			UserData.ConvertScreenToCamera(new int[] { 0, 1 }, cpos);
			bool isDownward = cpos[1] > spos[1];
			for (int n = 0; n < w + h - 1; n++)
			{
				int d = isDownward ? n - (w - 1) : (h - 1) - n;
				for (int x = w - 1; x >= 0; x--)
				{
					int y = d + x;
					if (y < 0 || y >= h)
					{
						continue;
					}
					if (exceptAddress != null && exceptAddress[0] == x && exceptAddress[1] == y)
					{
						continue;
					}
					UserData.ConvertScreenToCamera(MAPCHIP_SPOS[y][x], cpos);
					if (cpos[0] < form.GameForm.VIEW_X - 80 || cpos[0] > form.GameForm.VIEW_X + form.GameForm.VIEW_W + 80
						|| cpos[1] < form.GameForm.VIEW_Y - 80 || cpos[1] > form.GameForm.VIEW_Y + form.GameForm.VIEW_H + 80)
					{
						continue;
					}
					Mapchip mapchip = mapchip_[y][x];
					int alpha = apdat.frmGame_.GetDrawAlphaFromAddress(this, x, y);
					MapchipData.Draw_mapchip(g, cpos[0], cpos[1], 0, mapchip.GetMapchipData(), 1, 0, alpha, null, 0);
					if (isOnlyGround)
					{
						continue;
					}
					for (int l = 0; l < Mapchip.WALL_NUM; l++)
					{
						if (mapchip.wallData_[l] == Mapchip.WALL_NONE)
						{
							continue;
						}
						// 壁のミニノードの左の角
						spos[0] = MAPCHIP_SPOS[y][x][0] + WALL_NODE[l][0] * 20 + WALL_NODE[l][1] * 20;
						spos[1] = MAPCHIP_SPOS[y][x][1] - WALL_NODE[l][0] * 10 + WALL_NODE[l][1] * 10;
						UserData.ConvertScreenToCamera(spos, cpos);
						MapchipData.Draw_mapchip(g, cpos[0], cpos[1], mapchip.wallFrame_[l], apdat.mapchipData_[mapchip.wallData_[l]], 1, 0, alpha, null, l / 2);
					}
				}
			}
		}

		public void SetSaveCameraPos(Vector3D pos)
		{
			saveCameraPos_.Set(pos);
		}

		public void SetSaveCursorPos(Vector3D pos)
		{
			saveCursorPos_.Set(pos);
		}

		public void SetSaveScale(int scale)
		{
			saveScale_ = scale;
		}

		public Vector3D BackSaveCameraPos()
		{
			return saveCameraPos_;
		}

		public Vector3D BackSaveCursorPos()
		{
			return saveCursorPos_;
		}

		public int BackSaveScale()
		{
			return saveScale_;
		}

		/// <summary>
		/// 手の空いた店員に仕事を割り当てる (疲れていれば休憩、調理・配膳・陳列・レジ・拾い物・ミニ教室・店員部屋、なければ見回り)
		/// </summary>
		public void Manage_clerk()
		{
			int guestNum = GetInStoreGuestNum();
			for (int i = 0; i < clerkList_.Size(); i++)
			{
				Human clerk = (Human)clerkList_.ElementAt(i);
				if (!clerk.IsFreeClerk())
				{
					continue;
				}
				GuestData clerkData = clerk.GetGuestData();
				if (clerkData == null)
				{
					continue;
				}
				if (clerkData.IsTired())
				{
					clerk.StartWork(Human.WORKID_REST, GetRestShelf(clerkData), null);
					continue;
				}
				Shelf shelf = GetCookWorkShelf();
				if (shelf != null)
				{
					clerk.StartWork(Human.WORKID_COOK, shelf, null);
					continue;
				}
				shelf = GetServeWorkShelf();
				if (shelf != null)
				{
					clerk.StartWork(Human.WORKID_SERVE, shelf, null);
					continue;
				}
				shelf = GetStockWorkShelf();
				if (shelf != null)
				{
					clerk.StartWork(Human.WORKID_STOCK, shelf, null);
					continue;
				}
				if (guestNum > 0)
				{
					shelf = GetRegiWorkShelf();
					if (shelf != null)
					{
						clerk.StartWork(Human.WORKID_REGI, shelf, null);
						continue;
					}
				}
				Item item = GetPickWorkItem();
				if (item != null)
				{
					clerk.StartWork(Human.WORKID_PICKUP, null, item);
					continue;
				}
				if (guestNum > 0 && AppData.Random(MINICLASSROOM_START_RATE) == 0)
				{
					shelf = GetMiniClassroomWorkShelf();
					if (shelf != null)
					{
						clerk.StartWork(Human.WORKID_MINICLASSROOM, shelf, null);
						continue;
					}
				}
				if (clerkData.clerkRoom_ != null && shelfList_.IndexOfFast(clerkData.clerkRoom_) != -1 && clerkData.clerkRoom_.state_ != Shelf.STATE_BUILD
					&& AppData.Random(2) == 0)
				{
					clerk.StartWork(Human.WORKID_ROOM, clerkData.clerkRoom_, null);
					continue;
				}
				clerk.StartWork(Human.WORKID_WALK, null, null);
			}
		}

		/// <summary>
		/// お客様まわりの管理：駐輪場の有無、もういない人・グループを棚の利用者リストから外す
		/// </summary>
		public void Manage_guest()
		{
			isExistBicycleShed_ = GetBicycleShed() != null;
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				for (int j = shelf.userList_.Size() - 1; j >= 0; j--)
				{
					if (humans_.IndexOfFast(shelf.userList_.ElementAt(j)) == -1)
					{
						shelf.userList_.RemoveElementAt(j);
					}
				}
				for (int j = shelf.userGroupList_.Size() - 1; j >= 0; j--)
				{
					if (groups_.IndexOfFast(shelf.userGroupList_.ElementAt(j)) == -1)
					{
						shelf.userGroupList_.RemoveElementAt(j);
					}
				}
			}
		}

		/// <summary>
		/// 飛んでいるハートを進め、着いたらお客様が受け取る
		/// </summary>
		public void Update_effHeart(Map map)
		{
			for (int i = map.effHeartList_.Size() - 1; i >= 0; i--)
			{
				object[] eff = (object[])map.effHeartList_.ElementAt(i);
				Human human = (Human)eff[0];
				int[] info = (int[])eff[1];
				info[EFFHEART_CNT]++;
				if (map.humans_.IndexOfFast(human) == -1)
				{
					map.effHeartList_.RemoveElementAt(i);
					continue;
				}
				if (info[EFFHEART_CNT] >= AppData.EFTIME_HEART[0])
				{
					human.ReceiveHeart(info[EFFHEART_SHELFUID], info[EFFHEART_VALUE]);
					map.effHeartList_.RemoveElementAt(i);
				}
			}
		}

		/// <summary>
		/// 棚からお客様へハートを飛ばす。飛んでいる間は棚のハートのたまりを止める (throwHeart_[1] を負にする)
		/// </summary>
		public void AddEffHeart(Shelf shelf, Human human, int type)
		{
			Vector3D center = shelf.GetCenterGPos();
			int[] info = new int[EFFHEART_NUM];
			info[EFFHEART_CNT] = 0;
			info[EFFHEART_SHELFUID] = shelf.uid_;
			info[EFFHEART_COLOR] = shelf.GetHeartColorIndex();
			info[EFFHEART_VALUE] = shelf.GetHeartChargeValue(false);
			info[EFFHEART_SX] = (int)center.x_;
			info[EFFHEART_SZ] = (int)center.z_;
			info[EFFHEART_TYPE] = type;
			effHeartList_.AddElement(new object[] { human, info });
			shelf.throwHeart_[Shelf.THROW_HEART_STATECNT] = -AppData.EFTIME_HEART[0];
		}

		/// <summary>
		/// 飛んでいるハート (棚の中心からお客様へ、放物線で)
		/// </summary>
		public void Draw_effHeart(Graphics g)
		{
			AppData apdat = AppData.GetInstance();
			int time = AppData.EFTIME_HEART[0];
			for (int i = 0; i < effHeartList_.Size(); i++)
			{
				object[] eff = (object[])effHeartList_.ElementAt(i);
				Human human = (Human)eff[0];
				int[] info = (int[])eff[1];
				int cnt = AppData.Clamp(info[EFFHEART_CNT], 0, time);
				temp_heartPos_.x_ = AppData.RateConvert(cnt, 0f, time, info[EFFHEART_SX], human.pos_.x_, true);
				temp_heartPos_.z_ = AppData.RateConvert(cnt, 0f, time, info[EFFHEART_SZ], human.pos_.z_, true);
				temp_heartPos_.y_ = 0;
				UserData.ConvertGlobalToCamera(temp_heartPos_, temp_heartCpos_);
				int py = 0;
				if (AppData.EFPY_HEART != null && AppData.EFPY_HEART.Length > 0)
				{
					py = (int)AppData.EFPY_HEART[AppData.Clamp(cnt, 0, AppData.EFPY_HEART.Length - 1)];
				}
				int color = info[EFFHEART_COLOR];
				int sebId = AppData.RESCOM_SEB_EFF_NOTE2;
				int imgId = AppData.RESCOM_IMG_EFF_NOTE2;
				if (color >= 3)
				{
					sebId = AppData.RESCOM_SEB_EFF_NOTE4;
					imgId = AppData.RESCOM_IMG_EFF_NOTE4;
					color -= 3;
				}
				apdat.DrawSeb(g, temp_heartCpos_[0], temp_heartCpos_[1] - 30 + py, apdat.resCom_.seb[sebId], apdat.resCom_.img[imgId], color);
			}
		}

		/// <summary>
		/// 商品の材料を使う。材料がいるのは料理 (cookHp_ のある商品) だけで、材料を持つ棚 (ShelfData.FLAG_HAVE_STANDBY、キッチンなど)
		/// の在庫 material_[1] から、多い棚から num 減らす。材料がなくなったら、その料理の棚に材料切れを表示する
		/// </summary>
		public void ExpendGoodsMaterial(GoodsData goodsData, int num, bool isCook)
		{
			if (goodsData == null || num <= 0 || goodsData.cookHp_ <= 0)
			{
				return;
			}
			int rest = num;
			while (rest > 0)
			{
				Shelf most = null;
				for (int i = 0; i < shelfList_.Size(); i++)
				{
					Shelf shelf = (Shelf)shelfList_.ElementAt(i);
					if (!IsMaterialShelf(shelf) || shelf.material_[Shelf.MATERIAL_NUM] <= 0)
					{
						continue;
					}
					if (most == null || shelf.material_[Shelf.MATERIAL_NUM] > most.material_[Shelf.MATERIAL_NUM])
					{
						most = shelf;
					}
				}
				if (most == null)
				{
					break;
				}
				int take = AppData.ClampMax(rest, most.material_[Shelf.MATERIAL_NUM]);
				most.material_[Shelf.MATERIAL_NUM] -= take;
				rest -= take;
			}
			if (IsExistGoodsMaterial(goodsData))
			{
				return;
			}
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				GoodsData shelfGoods = isCook ? GetCookGoods(shelf) : shelf.GetGoodsData();
				if (shelfGoods == goodsData)
				{
					shelf.materialShortCnt_ = MATERIAL_SHORT_TIME_DISP;
				}
			}
		}

		/// <summary>
		/// 商品の材料があるか。料理でない商品と、材料を持つ棚のない店では材料はいらない
		/// </summary>
		public bool IsExistGoodsMaterial(GoodsData goodsData)
		{
			if (goodsData == null)
			{
				return false;
			}
			if (goodsData.cookHp_ <= 0)
			{
				return true;
			}
			bool isExistMaterialShelf = false;
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				if (!IsMaterialShelf(shelf))
				{
					continue;
				}
				isExistMaterialShelf = true;
				if (shelf.material_[Shelf.MATERIAL_NUM] > 0)
				{
					return true;
				}
			}
			return !isExistMaterialShelf;
		}

		private static bool IsMaterialShelf(Shelf shelf)
		{
			return shelf.state_ != Shelf.STATE_BUILD && BitUtil.Check(shelf.GetShelfData().flag_, ShelfData.FLAG_HAVE_STANDBY);
		}

		//--------------------------------------------------
		// 人の行動のための棚・場所
		//--------------------------------------------------
		/// <summary>
		/// レジ (マップチップデータの flag 4) か、受付 (spShelfInfo 18)
		/// </summary>
		public static bool IsRegiShelf(Shelf shelf)
		{
			MapchipData mapchipData = shelf.GetShelfData().GetMapchipData();
			return mapchipData.spShelfInfo_ == 18 || BitUtil.Check(mapchipData.flag_, 4);
		}

		/// <summary>
		/// 出来た料理を並べる棚 (棚データの flag 64)
		/// </summary>
		public static bool IsServeShelf(Shelf shelf)
		{
			return BitUtil.Check(shelf.GetShelfData().flag_, 64);
		}

		/// <summary>
		/// 厨房 (棚データの flag 16)
		/// </summary>
		public static bool IsKitchenShelf(Shelf shelf)
		{
			return BitUtil.Check(shelf.GetShelfData().flag_, 16);
		}

		/// <summary>
		/// お客様が使う設備 (売り場に置く、商品を並べない、使える人数のあるもの)
		/// </summary>
		public static bool IsGuestFacility(Shelf shelf)
		{
			ShelfData shelfData = shelf.GetShelfData();
			int spShelfInfo = shelfData.GetMapchipData().spShelfInfo_;
			if (shelfData.setPlace_ != ShelfData.SETPLACE_NORMAL || shelfData.IsDisplayShelfData() || shelfData.useCapacity_ <= 0)
			{
				return false;
			}
			if (IsRegiShelf(shelf) || IsServeShelf(shelf) || IsKitchenShelf(shelf) || IsMaterialShelf(shelf))
			{
				return false;
			}
			return spShelfInfo != Mapchip.SP_SHELF_INFO_CLERKROOM && spShelfInfo != MapchipData.SP_SHELF_INFO_6_BICYCLE && spShelfInfo != 20;
		}

		/// <summary>
		/// お客様の並びがいちばん少ないレジ (なければ null)
		/// </summary>
		public Shelf GetRegiShelf()
		{
			Shelf regi = null;
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				if (shelf.state_ == Shelf.STATE_BUILD || !IsRegiShelf(shelf) || shelf.difficultPassesList_.Size() == 0)
				{
					continue;
				}
				if (regi == null || shelf.userGroupList_.Size() < regi.userGroupList_.Size())
				{
					regi = shelf;
				}
			}
			return regi;
		}

		/// <summary>
		/// レジに店員が着いているか
		/// </summary>
		public bool IsExistRegiClerk(Shelf shelf)
		{
			for (int i = 0; i < clerkList_.Size(); i++)
			{
				Human clerk = (Human)clerkList_.ElementAt(i);
				if (clerk.workId_ == Human.WORKID_REGI && clerk.work_shelf_ == shelf && clerk.taskState_ == Human.TASK_1_WORK)
				{
					return true;
				}
			}
			return false;
		}

		public Shelf GetBicycleShed()
		{
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				if (shelf.state_ != Shelf.STATE_BUILD && shelf.GetShelfData().GetMapchipData().spShelfInfo_ == MapchipData.SP_SHELF_INFO_6_BICYCLE
					&& shelf.bicycleNum_ < Shelf.BICYCLE_HAVEMAX)
				{
					return shelf;
				}
			}
			return null;
		}

		/// <summary>
		/// 出来た料理を並べる棚で、いちばん料理の足りないもの (商品を並べる棚なら在庫の割合、でなければ並んでいる料理の数)
		/// </summary>
		public Shelf GetServeShelf()
		{
			Shelf serve = null;
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				if (shelf.state_ == Shelf.STATE_BUILD || !IsServeShelf(shelf))
				{
					continue;
				}
				if (serve == null || GetServeAmount(shelf) < GetServeAmount(serve))
				{
					serve = shelf;
				}
			}
			return serve;
		}

		// 料理を並べる棚の料理の量 (%)
		private static int GetServeAmount(Shelf shelf)
		{
			if (shelf.GetShelfData().IsDisplayShelfData())
			{
				return shelf.GetStockRate();
			}
			return shelf.cookList_.Size() * 100 / COOK_SERVE_MAX;
		}

		/// <summary>
		/// 厨房で作る料理：厨房の商品、なければ料理を並べる棚の商品、なければ厨房の種類の持っている商品
		/// </summary>
		public GoodsData GetCookGoods(Shelf kitchen)
		{
			if (!IsKitchenShelf(kitchen))
			{
				return null;
			}
			if (kitchen.GetGoodsData() != null)
			{
				return kitchen.GetGoodsData();
			}
			Shelf serve = GetServeShelf();
			if (serve != null && serve.GetGoodsData() != null)
			{
				return serve.GetGoodsData();
			}
			GoodsData[] goodsData = AppData.GetInstance().goodsData_;
			int setGoodsType = kitchen.GetShelfData().setGoodsType_;
			for (int i = 0; i < goodsData.Length; i++)
			{
				if (goodsData[i].state_ == 2 && goodsData[i].cookHp_ > 0 && (setGoodsType == -1 || goodsData[i].setGoodsType_ == setGoodsType))
				{
					return goodsData[i];
				}
			}
			return null;
		}

		/// <summary>
		/// 棚を使うときに立つミニノード (通れるもの)。なければ棚のマス (道はその手前で終わる)
		/// </summary>
		public int[][] GetShelfUseAddress2List(Shelf shelf)
		{
			FastVector list = new FastVector();
			for (int i = 0; i < shelf.difficultPassesList_.Size(); i++)
			{
				MiniNode node = (MiniNode)shelf.difficultPassesList_.ElementAt(i);
				if (IsPassableNode(node.address2_[0], node.address2_[1]))
				{
					list.AddElement(node.address2_);
				}
			}
			if (list.Size() == 0)
			{
				int[][] belong = shelf.GetBelongAddress2();
				for (int i = 0; i < belong.Length && belong[i][0] != -1; i++)
				{
					list.AddElement(new int[] { belong[i][0], belong[i][1] });
				}
			}
			return ToAddress2Array(list);
		}

		/// <summary>
		/// 店の入口：店内の床の通れるミニノードで、壁のない向きに店の外の歩ける所があるもの (なければ店内の床すべて)
		/// </summary>
		public int[][] GetEntranceAddress2List()
		{
			FastVector list = new FastVector();
			FastVector inStore = new FastVector();
			for (int y2 = 0; y2 < miniNode_.Length; y2++)
			{
				for (int x2 = 0; x2 < miniNode_[y2].Length; x2++)
				{
					if (!IsInStore(mapchip_[y2 / 2][x2 / 2]) || !IsPassableNode(x2, y2))
					{
						continue;
					}
					inStore.AddElement(miniNode_[y2][x2].address2_);
					for (int d = 0; d < AppData.DIRECT.Length; d++)
					{
						int nx = x2 + AppData.DIRECT[d][0];
						int ny = y2 + AppData.DIRECT[d][1];
						if (!IsInMap2(nx, ny) || miniNode_[y2][x2].isNotRoute_[d] || IsInStore(mapchip_[ny / 2][nx / 2]) || !IsPassableNode(nx, ny))
						{
							continue;
						}
						list.AddElement(miniNode_[y2][x2].address2_);
						break;
					}
				}
			}
			return ToAddress2Array(list.Size() > 0 ? list : inStore);
		}

		/// <summary>
		/// 店員が見回りに行く所 (店内の床の通れるミニノードから 1 つ)
		/// </summary>
		public int[] GetRandomWalkAddress2()
		{
			FastVector list = new FastVector();
			for (int y2 = 0; y2 < miniNode_.Length; y2++)
			{
				for (int x2 = 0; x2 < miniNode_[y2].Length; x2++)
				{
					if (IsInStore(mapchip_[y2 / 2][x2 / 2]) && IsPassableNode(x2, y2))
					{
						list.AddElement(miniNode_[y2][x2].address2_);
					}
				}
			}
			if (list.Size() == 0)
			{
				return null;
			}
			return (int[])list.ElementAt(AppData.Random(list.Size()));
		}

		/// <summary>
		/// address2 にいちばん近い通れるミニノード (なければ null)
		/// </summary>
		public int[] GetNearPassableAddress2(int[] address2)
		{
			int[] near = null;
			int best = int.MaxValue;
			for (int y2 = 0; y2 < miniNode_.Length; y2++)
			{
				for (int x2 = 0; x2 < miniNode_[y2].Length; x2++)
				{
					int dis = System.Math.Abs(x2 - address2[0]) + System.Math.Abs(y2 - address2[1]);
					if (dis < best && IsPassableNode(x2, y2))
					{
						best = dis;
						near = miniNode_[y2][x2].address2_;
					}
				}
			}
			return near;
		}

		private static int[][] ToAddress2Array(FastVector list)
		{
			int[][] result = new int[list.Size()][];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = (int[])list.ElementAt(i);
			}
			return result;
		}

		private int GetInStoreGuestNum()
		{
			int count = 0;
			for (int i = 0; i < humans_.Size(); i++)
			{
				if (((Human)humans_.ElementAt(i)).IsInStore())
				{
					count++;
				}
			}
			return count;
		}

		// workId の仕事で shelf に向かっている店員がいるか
		private bool IsWorkTarget(int workId, Shelf shelf)
		{
			for (int i = 0; i < clerkList_.Size(); i++)
			{
				Human clerk = (Human)clerkList_.ElementAt(i);
				if (clerk.workId_ == workId && clerk.work_shelf_ == shelf)
				{
					return true;
				}
			}
			return false;
		}

		// 休む所：自分の店員部屋、なければ空いている店員部屋 (なければ null = その場で休む)
		private Shelf GetRestShelf(GuestData clerkData)
		{
			if (clerkData.clerkRoom_ != null && shelfList_.IndexOfFast(clerkData.clerkRoom_) != -1 && clerkData.clerkRoom_.state_ != Shelf.STATE_BUILD)
			{
				return clerkData.clerkRoom_;
			}
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				if (shelf.state_ != Shelf.STATE_BUILD && shelf.GetShelfData().GetMapchipData().spShelfInfo_ == Mapchip.SP_SHELF_INFO_CLERKROOM && shelf.clerkRoomData_ == null)
				{
					return shelf;
				}
			}
			return null;
		}

		// 料理人のいない、作れる厨房 (並んでいる料理が少ないときだけ)
		private Shelf GetCookWorkShelf()
		{
			Shelf serve = GetServeShelf();
			if (serve == null || GetServeAmount(serve) >= 100)
			{
				return null;
			}
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				if (!IsKitchenShelf(shelf) || shelf.state_ == Shelf.STATE_BUILD || !shelf.isCookAble_ || shelf.IsExistOnCook())
				{
					continue;
				}
				if (shelf.userGroupList_.Size() > 0 || IsWorkTarget(Human.WORKID_COOK, shelf))
				{
					continue;
				}
				GoodsData goodsData = GetCookGoods(shelf);
				if (goodsData != null && goodsData.cookHp_ > 0 && IsExistGoodsMaterial(goodsData))
				{
					return shelf;
				}
			}
			return null;
		}

		// 出来た料理が置いてあって、運ぶ店員のいない厨房
		private Shelf GetServeWorkShelf()
		{
			if (GetServeShelf() == null)
			{
				return null;
			}
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				if (!IsKitchenShelf(shelf) || IsWorkTarget(Human.WORKID_SERVE, shelf))
				{
					continue;
				}
				for (int j = 0; j < shelf.cookList_.Size(); j++)
				{
					if (((int[])shelf.cookList_.ElementAt(j))[Shelf.COOK_STATE] == Shelf.COOKSTATE_P1_GENERATE)
					{
						return shelf;
					}
				}
			}
			return null;
		}

		// 在庫が半分より少なく、材料があり、誰も補充に向かっていない陳列棚 (いちばん少ないもの)
		private Shelf GetStockWorkShelf()
		{
			Shelf stock = null;
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				if (shelf.state_ == Shelf.STATE_BUILD || !shelf.GetShelfData().IsDisplayShelfData() || shelf.GetGoodsData() == null || IsServeShelf(shelf))
				{
					continue;
				}
				if (shelf.GetStockRate() >= STOCK_WORK_RATE || shelf.GetStockMax() <= 0 || shelf.difficultPassesList_.Size() == 0)
				{
					continue;
				}
				if (IsWorkTarget(Human.WORKID_STOCK, shelf) || !IsExistGoodsMaterial(shelf.GetGoodsData()))
				{
					continue;
				}
				if (stock == null || shelf.GetStockRate() < stock.GetStockRate())
				{
					stock = shelf;
				}
			}
			return stock;
		}

		// 店員のいないレジ
		private Shelf GetRegiWorkShelf()
		{
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				if (shelf.state_ != Shelf.STATE_BUILD && IsRegiShelf(shelf) && shelf.difficultPassesList_.Size() > 0 && !IsWorkTarget(Human.WORKID_REGI, shelf))
				{
					return shelf;
				}
			}
			return null;
		}

		// 床に落ちていて、誰も拾いに向かっていないアイテム
		private Item GetPickWorkItem()
		{
			for (int i = 0; i < itemList_.Size(); i++)
			{
				Item item = (Item)itemList_.ElementAt(i);
				if (item.state_ != Item.STATE_GROUND)
				{
					continue;
				}
				bool isTarget = false;
				for (int j = 0; j < clerkList_.Size(); j++)
				{
					Human clerk = (Human)clerkList_.ElementAt(j);
					if (clerk.workId_ == Human.WORKID_PICKUP && clerk.workItemUid_ == item.uid_)
					{
						isTarget = true;
						break;
					}
				}
				if (!isTarget)
				{
					return item;
				}
			}
			return null;
		}

		// 先生のいない、空いているミニ教室
		private Shelf GetMiniClassroomWorkShelf()
		{
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				if (shelf.state_ == Shelf.STATE_NORMAL && shelf.GetShelfData().GetMapchipData().spShelfInfo_ == 20 && shelf.connerGPos_ != null
					&& !IsWorkTarget(Human.WORKID_MINICLASSROOM, shelf))
				{
					return shelf;
				}
			}
			return null;
		}

		/// <summary>
		/// 店員が棚で働くときに立てるミニノード (棚を使う側で、通れるもの) の一覧を作り直す
		/// </summary>
		public void Update_clerkWorkAddressList()
		{
			clerkWorkAddressList_.RemoveAllElements();
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				for (int j = 0; j < shelf.difficultPassesList_.Size(); j++)
				{
					MiniNode node = (MiniNode)shelf.difficultPassesList_.ElementAt(j);
					if (IsPassableNode(node.address2_[0], node.address2_[1]))
					{
						clerkWorkAddressList_.AddElement(new int[] { shelf.uid_, node.address2_[0], node.address2_[1] });
					}
				}
			}
		}

		/// <summary>
		/// 使うときに立つミニノードが全部ふさがっている棚に、通りにくい印 (棚の flag_ 2) を付ける
		/// </summary>
		public void Update_difficultPasses()
		{
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				bool isDifficult = shelf.difficultPassesList_.Size() > 0;
				for (int j = 0; j < shelf.difficultPassesList_.Size(); j++)
				{
					MiniNode node = (MiniNode)shelf.difficultPassesList_.ElementAt(j);
					if (IsPassableNode(node.address2_[0], node.address2_[1]))
					{
						isDifficult = false;
						break;
					}
				}
				shelf.flag_ = isDifficult ? BitUtil.On(shelf.flag_, Shelf.FLG_IS_DIFFICULTPASSES) : BitUtil.Off(shelf.flag_, Shelf.FLG_IS_DIFFICULTPASSES);
			}
		}

		// ミニノード (x2, y2) を人が通れるか (マップの中で、歩けるマスで、棚が置かれていない)
		private bool IsPassableNode(int x2, int y2)
		{
			if (!IsInMap2(x2, y2))
			{
				return false;
			}
			if (!BitUtil.Check(mapchip_[y2 / 2][x2 / 2].GetMapchipData().flag_, MAPCHIPDATA_FLAG_WALK))
			{
				return false;
			}
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList_.ElementAt(i);
				int[][] belong = shelf.GetBelongAddress2();
				for (int j = 0; j < belong.Length && belong[j][0] != -1; j++)
				{
					if (belong[j][0] == x2 && belong[j][1] == y2)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// 保存。マップの形そのものは CreateMap が作り直すので、変わるものだけを書く。
		/// 歩いている人とグループは保存しない (店員は DeserializeFinal で出し直し、客はまた来る)。
		/// </summary>
		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, appear_rate);
			StreamUtil.WriteInt(os, appear_interval_);
			StreamUtil.WriteInt(os, appear_limitGuest_);

			// 店
			StreamUtil.WriteShort(os, (short)(store_ != null ? store_.address_[0] : -1));
			StreamUtil.WriteShort(os, (short)(store_ != null ? store_.address_[1] : -1));

			// 店員の枠
			StreamUtil.WriteShort(os, (short)clerkDatas_.Length);
			for (int i = 0; i < clerkDatas_.Length; i++)
			{
				StreamUtil.WriteShort(os, (short)(clerkDatas_[i] != null ? clerkDatas_[i].uid_ : -1));
			}

			// 道
			StreamUtil.WriteShort(os, (short)miniNode_.Length);
			StreamUtil.WriteShort(os, (short)miniNode_[0].Length);
			for (int i = 0; i < miniNode_.Length; i++)
			{
				for (int j = 0; j < miniNode_[i].Length; j++)
				{
					StreamUtil.WriteShort(os, (short)miniNode_[i][j].roadDataId_);
				}
			}

			// 自動ドアの状態
			StreamUtil.WriteShort(os, (short)autoDoorList_.Size());
			for (int i = 0; i < autoDoorList_.Size(); i++)
			{
				int[] info = (int[])((object[])autoDoorList_.ElementAt(i))[0];
				StreamUtil.WriteShort(os, (short)info[AUTODOOR_STATUS]);
			}

			// 棚
			StreamUtil.WriteShort(os, (short)shelfList_.Size());
			for (int i = 0; i < shelfList_.Size(); i++)
			{
				((Shelf)shelfList_.ElementAt(i)).Serialize(os);
			}

			// アイテム
			StreamUtil.WriteShort(os, (short)itemList_.Size());
			for (int i = 0; i < itemList_.Size(); i++)
			{
				((Item)itemList_.ElementAt(i)).Serialize(os);
			}

			// カメラ
			StreamUtil.WriteVector3D(os, saveCameraPos_);
			StreamUtil.WriteVector3D(os, saveCursorPos_);
			StreamUtil.WriteInt(os, saveScale_);
		}

		public void Deserialize(InputStream stream)
		{
			appear_rate = StreamUtil.ReadInt(stream);
			appear_interval_ = StreamUtil.ReadInt(stream);
			appear_limitGuest_ = StreamUtil.ReadInt(stream);

			deserialize_storeAddress_ = new int[2];
			deserialize_storeAddress_[0] = StreamUtil.ReadShort(stream);
			deserialize_storeAddress_[1] = StreamUtil.ReadShort(stream);

			deserialize_clerkDatas_ = new int[StreamUtil.ReadShort(stream)];
			for (int i = 0; i < deserialize_clerkDatas_.Length; i++)
			{
				deserialize_clerkDatas_[i] = StreamUtil.ReadShort(stream);
			}

			int h2 = StreamUtil.ReadShort(stream);
			int w2 = StreamUtil.ReadShort(stream);
			for (int i = 0; i < h2; i++)
			{
				for (int j = 0; j < w2; j++)
				{
					int roadDataId = StreamUtil.ReadShort(stream);
					if (i < miniNode_.Length && j < miniNode_[i].Length)
					{
						miniNode_[i][j].roadDataId_ = roadDataId;
					}
				}
			}

			int doorNum = StreamUtil.ReadShort(stream);
			for (int i = 0; i < doorNum; i++)
			{
				int status = StreamUtil.ReadShort(stream);
				if (i < autoDoorList_.Size())
				{
					int[] info = (int[])((object[])autoDoorList_.ElementAt(i))[0];
					info[AUTODOOR_STATUS] = status;
				}
			}

			shelfList_.RemoveAllElements();
			int shelfNum = StreamUtil.ReadShort(stream);
			for (int i = 0; i < shelfNum; i++)
			{
				Shelf shelf = new Shelf();
				shelf.Deserialize(stream, this);
				shelfList_.AddElement(shelf);
			}

			itemList_.RemoveAllElements();
			int itemNum = StreamUtil.ReadShort(stream);
			for (int i = 0; i < itemNum; i++)
			{
				Item item = new Item(this);
				item.Deserialize(stream);
				itemList_.AddElement(item);
			}

			groups_.RemoveAllElements();
			humans_.RemoveAllElements();
			clerkList_.RemoveAllElements();

			saveCameraPos_ = StreamUtil.ReadVector3D(stream);
			saveCursorPos_ = StreamUtil.ReadVector3D(stream);
			saveScale_ = StreamUtil.ReadInt(stream);
		}

		/// <summary>
		/// 読み込みの後、UserData と全マップの読み込みが済んでから呼ぶ。店と店員を結び直し、店員を出し、棚の参照を結び直す。
		/// </summary>
		public void DeserializeFinal()
		{
			UserData udat = UserData.GetInstance();

			store_ = null;
			if (deserialize_storeAddress_ != null && deserialize_storeAddress_[0] != -1)
			{
				for (int i = 0; i < udat.storeList_.Size(); i++)
				{
					Store store = (Store)udat.storeList_.ElementAt(i);
					if (store.address_[0] == deserialize_storeAddress_[0] && store.address_[1] == deserialize_storeAddress_[1])
					{
						store_ = store;
						break;
					}
				}
			}

			if (deserialize_clerkDatas_ != null)
			{
				for (int i = 0; i < clerkDatas_.Length; i++)
				{
					clerkDatas_[i] = null;
					if (i >= deserialize_clerkDatas_.Length || deserialize_clerkDatas_[i] == -1)
					{
						continue;
					}
					clerkDatas_[i] = udat.GetClerkData(deserialize_clerkDatas_[i]);
					if (clerkDatas_[i] != null)
					{
						clerkDatas_[i].map_ = this;
					}
				}
			}

			// 店員はマップに出し直す (人とグループは保存しない)
			for (int i = 0; i < clerkDatas_.Length; i++)
			{
				if (clerkDatas_[i] != null)
				{
					udat.AppearClerk(clerkDatas_[i], this);
				}
			}

			for (int i = 0; i < shelfList_.Size(); i++)
			{
				((Shelf)shelfList_.ElementAt(i)).DeserializeFinal(this);
			}

			deserialize_storeAddress_ = null;
			deserialize_clerkDatas_ = null;

			Update_clerkWorkAddressList();
			udat.Update_miniNodeInfo(this);
		}
	}
}
