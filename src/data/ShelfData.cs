namespace data
{
	using AppData = main.AppData;
	using UserData = game.UserData;
	using Map = game.Map;
	using Shelf = game.Shelf;
	using Human = game.Human;
	using MiniNode = game.MiniNode;
	using FastVector = kairo.unity.util.FastVector;
	using BitUtil = kairo.unity.util.BitUtil;
	using StreamUtil = kairo.unity.util.StreamUtil;
	using Graphics = kairo.unity.ui.Graphics;
	using OutputStream = java.io.OutputStream;
	using InputStream = java.io.InputStream;

	/// <summary>
	/// 設置物(棚・設備・道)データ </summary>
	public class ShelfData
	{
		//===============================================
		// [定数]
		//===============================================
		public const int FLAG_HAVE_STANDBY = 128;	// 材料を持つ
		public const int FLAG_NOT_ROUTE = 256;		// 通行不可
		public const int FLAG_SUB_SPACE = 32;		// 向きは 0 と 3 だけ
		public const int FLAG_SENRO = 2048;			// 線路
		public const int FLAG_SUBSHELF = 4096;		// 所持数のある設置物

		public const int EFF_RANGE_NONE = -1;

		public const int SETPLACE_NORMAL = 0;
		public const int SETPLACE_STAFF = 1;
		public const int SETPLACE_SMALL = 2;

		// 建築モード
		public const int BUILD_MODE_DESTRUCT = 3;
		public const int BUILD_MODE_DESTRUCT_CONFIRM = 5;
		public const int BUILD_MODE_MOVE = 6;
		public const int BUILD_MODE_MOVE_CONFIRM = 7;

		// 建築完了演出の時間
		public static readonly int[] BUILDCOMMON_JAMPTIME = { 4, 8, 12, 16 };
		// 周囲効果の種類 -> 上がるパラメータ(1:価格 2:品質 3:魅力 0:なし)
		public static readonly int[] SURROUNDEFFTYPE_VALUETYPE = { 0, 1, 2, 3, 1, 2, 0, 3 };

		public static readonly string[] TBMODE_HELPMSG_NOTBUILD = {
			"既に設置されています",
			"売り場に設置してください",
			"そこは設置できません",
			"スタッフルームに設置してください",
			"スタッフテーブルに設置してください",
		};

		// ヘルプメッセージの表示時間
		private const int HELPMSG_TIME = 40;

		//===============================================
		// [static]
		//===============================================
		public static int data_priceMax;

		public static int buildMode;
		public static int buildGameDataIndex = -1;
		public static int buildMapchipDirect;
		public static Shelf buildSelectShelf;
		public static GoodsData buildGoodsData;
		public static MaterialData buildMaterialData;
		public static int[] firstSelectAddress2 = new int[2];
		public static int[] effect_pos = new int[2];
		public static int effect_direct;

		public static string tbmode_helpMsg = string.Empty;
		public static int tbmode_helpMsgCnt;

		//===============================================
		// [xls]
		//===============================================
		public int id_;
		public string name_;
		public int flag_;
		public int mapchipDataId_;
		public int mapchipPattern_;
		public int setType_;
		public int setPlace_;
		public int setGoodsType_ = -1;
		public int[] setIcon_ = new int[0];
		public int useDirect_;
		public int useAttitude_;
		public int useCapacity_;
		public int buildCost_;
		public int buildCostPt_;
		public int buildTime_;
		public int stockMax_;
		public int effRangeType_ = EFF_RANGE_NONE;
		public int effRangeValue_;
		public int effRangeIntervalIndex_;
		public int noteChargeType_;
		public int surroundEff_chainType_ = -1;
		public int[] surroundEff_type_ = new int[0];
		public int[] surroundEff_value_min_ = new int[0];
		public int[] surroundEff_value_max_ = new int[0];
		public int[][] xlsInitParam_ = { new int[2], new int[2], new int[2], new int[2], new int[2] };
		public int[] xlsInitLandP_ = new int[8];
		public int[] xlsLvUpExp_ = new int[2];

		//===============================================
		// [ゲームごと]
		//===============================================
		public int state_;
		public int lv_ = 1;
		public int exp_;
		public int haveNum_;
		public bool new_;
		public bool isNewSet_;

		public ShelfData()
		{
		}

		//===============================================
		// [method]
		//===============================================
		public void NewGame()
		{
			state_ = 0;
			lv_ = 1;
			exp_ = 0;
			haveNum_ = 0;
			new_ = false;
			isNewSet_ = false;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteShort(os, (short)lv_);
			StreamUtil.WriteInt(os, exp_);
			StreamUtil.WriteShort(os, (short)haveNum_);
			StreamUtil.WriteBoolean(os, new_);
			StreamUtil.WriteBoolean(os, isNewSet_);
		}

		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadShort(stream);
			lv_ = StreamUtil.ReadShort(stream);
			exp_ = StreamUtil.ReadInt(stream);
			haveNum_ = StreamUtil.ReadShort(stream);
			new_ = StreamUtil.ReadBoolean(stream);
			isNewSet_ = StreamUtil.ReadBoolean(stream);
		}

		/// <summary>
		/// 状態変更。所持数のある設置物は、所持状態(2)になったときに1つ持つ </summary>
		public void ChangeState(int state, bool isAddShelf = true)
		{
			if (state_ != state && state == 2)
			{
				new_ = true;
				if (isAddShelf && BitUtil.Check(flag_, FLAG_SUBSHELF))
				{
					AddShelf(1);
				}
			}
			state_ = state;
		}

		public void AddShelf(int num)
		{
			haveNum_ = AppData.ClampMin(haveNum_ + num, 0);
		}

		public MapchipData GetMapchipData()
		{
			return AppData.GetInstance().mapchipData_[mapchipDataId_];
		}

		public int GetBuildCost()
		{
			return buildCost_;
		}

		/// <summary>
		/// 商品を陳列する棚か </summary>
		public bool IsDisplayShelfData()
		{
			return setGoodsType_ != -1;
		}

		/// <summary>
		/// 初めて設置した </summary>
		public void UpdateNetSet()
		{
			isNewSet_ = true;
		}

		public int GetSurroundEffValue(int index)
		{
			return AppData.RateConvert(lv_, 1, 99, surroundEff_value_min_[index], surroundEff_value_max_[index], true);
		}

		public int GetLvUpExp(int lv)
		{
			return AppData.RateConvert(lv, 1, 99, xlsLvUpExp_[0], xlsLvUpExp_[1], true);
		}

		/// <summary>
		/// 客が使った(商品を置かない設置物の経験値) </summary>
		public void CountGuestUse(Human human)
		{
			AppData apdat = AppData.GetInstance();
			exp_ += human.group_.sub_.Length;
			if (exp_ < GetLvUpExp(lv_))
			{
				return;
			}
			if (human.map_.mapIndex_ == apdat.GetNowMap().mapIndex_)
			{
				Map nowMap = apdat.GetNowMap();
				for (int i = 0; i < nowMap.shelfList_.Size(); i++)
				{
					Shelf shelf = (Shelf)nowMap.shelfList_.ElementAt(i);
					if (shelf.shelfDataId_ == id_)
					{
						shelf.RegistFukidashi(Shelf.FUKIDASHIID_LVUP, lv_, 0);
					}
				}
			}
			exp_ -= GetLvUpExp(lv_);
			lv_ = AppData.ClampMax(lv_ + 1, 99);
			for (int i = 0; i < apdat.maps_.Length; i++)
			{
				Map map = apdat.maps_[i];
				for (int j = 0; j < map.shelfList_.Size(); j++)
				{
					Shelf shelf = (Shelf)map.shelfList_.ElementAt(j);
					if (shelf.shelfDataId_ == id_)
					{
						shelf.Update_param(map);
					}
				}
			}
			human.map_.store_.Update_townPoint(human.map_);
		}

		//===============================================
		// [static method]
		//===============================================
		/// <summary>
		/// 新しく手に入った設置物があるか。category:-1 で全て、それ以外は設置場所 </summary>
		public static bool IsExistNewAll(int category)
		{
			AppData apdat = AppData.GetInstance();
			for (int i = 0; i < apdat.shelfData_.Length; i++)
			{
				ShelfData sd = apdat.shelfData_[i];
				if (sd.state_ == 2 && sd.new_ && (category == -1 || sd.setPlace_ == category))
				{
					return true;
				}
			}
			if (category != -1)
			{
				return false;
			}
			for (int i = 0; i < apdat.goodsData_.Length; i++)
			{
				if (apdat.goodsData_[i].state_ == 2 && apdat.goodsData_[i].new_)
				{
					return true;
				}
			}
			for (int i = 0; i < apdat.materialData_.Length; i++)
			{
				if (apdat.materialData_[i].state_ == 1 && apdat.materialData_[i].new_)
				{
					return true;
				}
			}
			return false;
		}

		public static void SetHelpMsg(string msg)
		{
			tbmode_helpMsg = msg;
			tbmode_helpMsgCnt = HELPMSG_TIME;
		}

		/// <summary>
		/// 毎フレーム。一時メッセージの時間が過ぎたらモードの案内に戻す </summary>
		public static void UpdateHelpMsg(ShelfData shelfData)
		{
			if (tbmode_helpMsgCnt > 0)
			{
				tbmode_helpMsgCnt--;
				return;
			}
			if (buildMode == 0 && shelfData != null && shelfData.IsDisplayShelfData())
			{
				tbmode_helpMsg = "どこに並べますか";
			}
			else if (buildMode == 2)
			{
				tbmode_helpMsg = "どこまで建てますか";
			}
			else if (buildMode == BUILD_MODE_DESTRUCT || buildMode == 4)
			{
				tbmode_helpMsg = "どこを撤去しますか";
			}
			else if (buildMode == BUILD_MODE_DESTRUCT_CONFIRM)
			{
				tbmode_helpMsg = "どこまで撤去しますか";
			}
			else if (buildMode == BUILD_MODE_MOVE)
			{
				tbmode_helpMsg = "どれを移動しますか";
			}
			else if (buildMode == BUILD_MODE_MOVE_CONFIRM)
			{
				tbmode_helpMsg = "どこに移動しますか";
			}
			else
			{
				tbmode_helpMsg = "どこに建てますか";
			}
		}

		public static void ChangeTBMode(int mode, string helpMsg = null)
		{
			buildMode = mode;
			tbmode_helpMsgCnt = 0;
			if (helpMsg != null)
			{
				SetHelpMsg(helpMsg);
			}
			else
			{
				UpdateHelpMsg(null);
			}
		}

		/// <summary>
		/// 道：始点を決める </summary>
		public static void BuildRoadFirstSelect(int[] address2)
		{
			firstSelectAddress2[0] = address2[0];
			firstSelectAddress2[1] = address2[1];
		}

		/// <summary>
		/// 道撤去：始点を決める </summary>
		public static void DestructRoadFirstSelect(int[] address2)
		{
			firstSelectAddress2[0] = address2[0];
			firstSelectAddress2[1] = address2[1];
		}

		/// <summary>
		/// 移動：元の場所を覚える </summary>
		public static void MoveTenantFirstSelect(int[] address2)
		{
			firstSelectAddress2[0] = address2[0];
			firstSelectAddress2[1] = address2[1];
		}

		/// <summary>
		/// 始点から address2 までの直線(差の大きい方の軸)のミニノードを順に返す </summary>
		private static FastVector GetLineNodes(int[] address2, Map map)
		{
			FastVector list = new FastVector();
			int[] first = firstSelectAddress2;
			int dx = address2[0] - first[0];
			int dy = address2[1] - first[1];
			bool vertical = (dy < 0 ? -dy : dy) >= (dx < 0 ? -dx : dx);
			int start = vertical ? System.Math.Min(first[1], address2[1]) : System.Math.Min(first[0], address2[0]);
			int end = vertical ? System.Math.Max(first[1], address2[1]) : System.Math.Max(first[0], address2[0]);
			for (int n = start; n <= end; n++)
			{
				int x = vertical ? first[0] : n;
				int y = vertical ? n : first[1];
				if (!map.IsInMap2(x, y))
				{
					continue;
				}
				list.AddElement(map.miniNode_[y][x]);
			}
			return list;
		}

		/// <summary>
		/// 道を建てる。isCheck のときは数えるだけ。戻り値は新しく道になるマスの数 </summary>
		public static int BuildRoad(int[] address2, ShelfData shelfData, Map map, bool isCheck)
		{
			FastVector list = GetLineNodes(address2, map);
			int newRoadCount = 0;
			for (int i = 0; i < list.Size(); i++)
			{
				MiniNode node = (MiniNode)list.ElementAt(i);
				if (node.roadDataId_ == shelfData.mapchipDataId_)
				{
					continue;
				}
				newRoadCount++;
				if (!isCheck)
				{
					node.roadDataId_ = shelfData.mapchipDataId_;
				}
			}
			if (!isCheck)
			{
				UserData.GetInstance().Update_miniNodeInfo(map);
			}
			return newRoadCount;
		}

		/// <summary>
		/// 始点から address2 までの道を撤去する。戻り値は撤去したマスの数 </summary>
		public static int DestructRoad(Map map, int[] address2)
		{
			FastVector list = GetLineNodes(address2, map);
			int removedCount = 0;
			for (int i = 0; i < list.Size(); i++)
			{
				MiniNode node = (MiniNode)list.ElementAt(i);
				if (node.roadDataId_ != -1)
				{
					node.roadDataId_ = -1;
					removedCount++;
				}
			}
			return removedCount;
		}

		/// <summary>
		/// 撤去する道の範囲を描く </summary>
		public static void Draw_roadDestructLine(Graphics g, int[] address2)
		{
			AppData apdat = AppData.GetInstance();
			FastVector list = GetLineNodes(address2, apdat.GetNowMap());
			for (int i = 0; i < list.Size(); i++)
			{
				MiniNode node = (MiniNode)list.ElementAt(i);
				if (node.roadDataId_ != -1)
				{
					apdat.frmGame_.Draw_selectRect(g, node.address2_[0], node.address2_[1], true, 0, false, 0);
				}
			}
		}

		/// <summary>
		/// 設置物の占めるミニノードの範囲 {minX, minY, maxX, maxY} </summary>
		private static void GetFootRect(ShelfData shelfData, int direct, int address2X, int address2Y, int[] rect)
		{
			int cellCount = shelfData.mapchipPattern_ == MapchipData.MAPCHIP_PATTERN_0_FULL ? 1 : (shelfData.mapchipPattern_ == MapchipData.MAPCHIP_PATTERN_1_SIDE_VERTICAL ? 2 : 4);
			int[][] offset = Shelf.GetBelongAddress2_offset(shelfData, direct);
			rect[0] = rect[2] = address2X + offset[0][0];
			rect[1] = rect[3] = address2Y + offset[0][1];
			for (int i = 1; i < cellCount; i++)
			{
				int x = address2X + offset[i][0];
				int y = address2Y + offset[i][1];
				rect[0] = System.Math.Min(rect[0], x);
				rect[1] = System.Math.Min(rect[1], y);
				rect[2] = System.Math.Max(rect[2], x);
				rect[3] = System.Math.Max(rect[3], y);
			}
		}

		/// <summary>
		/// 使う向き(Shelf.GetUseDirect と同じ) </summary>
		private static int GetUseDirect(ShelfData shelfData, int direct, bool isUseOtherSide)
		{
			int useDirect = direct;
			if (shelfData.useDirect_ == 1)
			{
				useDirect = (direct == 0 || direct == 2) ? 2 - direct : 4 - direct;
			}
			else if (shelfData.useDirect_ == 2)
			{
				useDirect = (direct - 1 + 4) % 4;
			}
			else if (shelfData.useDirect_ == 3)
			{
				useDirect = (direct + 1 + 4) % 4;
			}
			else if (shelfData.useDirect_ == 4)
			{
				useDirect = 3 - direct;
			}
			if (shelfData.useAttitude_ == 2 && isUseOtherSide)
			{
				useDirect = (useDirect == 0 || useDirect == 2) ? 2 - useDirect : 4 - useDirect;
			}
			return useDirect;
		}

		// 向きごとのミニノードのずれ
		private static readonly int[][] DIRECT_OFFSET = {
			new int[] { 1, 0 },
			new int[] { 0, -1 },
			new int[] { -1, 0 },
			new int[] { 0, 1 },
		};

		private static int[] temp_rect = new int[4];
		private static int[] temp_rect2 = new int[4];
		private static int[] temp_surroundEff = new int[7];

		/// <summary>
		/// 設置物を建てる。isBuildTime のときは建築中(状態0)で始める。isUpdate のときは店員の作業場所と通りにくさを更新する </summary>
		public static Shelf Build(Map map, int[] address, int[] address2, ShelfData shelfData, int direct, bool isBuildTime, bool isUpdate)
		{
			Shelf shelf = new Shelf();
			shelf.Init(shelfData, address, address2, map);
			shelf.direct_ = direct;
			shelf.Update_param(map);
			shelf.SetConnerGPos();
			if (isBuildTime)
			{
				shelf.ChangeState(0);
			}
			map.shelfList_.AddElement(shelf);
			FastVector effRangeList = GetEffRangeList(shelfData, direct, address2[0], address2[1], map);
			for (int i = 0; i < effRangeList.Size(); i++)
			{
				shelf.effRangeList_.AddElement(effRangeList.ElementAt(i));
			}
			FastVector difficultPassesList = GetDifficultPassesList(shelfData, direct, address2[0], address2[1], map);
			for (int i = 0; i < difficultPassesList.Size(); i++)
			{
				shelf.difficultPassesList_.AddElement(difficultPassesList.ElementAt(i));
			}
			if (isUpdate)
			{
				map.Update_clerkWorkAddressList();
				map.Update_difficultPasses();
			}
			return shelf;
		}

		/// <summary>
		/// 設置物を撤去する。isReturn のときは陳列していた商品と設置物を持ち物に戻す。isMove は移動で新しい場所に建て終わった後 </summary>
		public static void DestructShelf(Shelf shelf, bool isReturn, Map map, bool isMove)
		{
			ShelfData shelfData = shelf.GetShelfData();
			map.shelfList_.RemoveElementFast(shelf);
			if (isReturn)
			{
				GoodsData goodsData = shelf.GetGoodsData();
				if (goodsData != null)
				{
					goodsData.AddGoods(1);
				}
				if (BitUtil.Check(shelfData.flag_, FLAG_SUBSHELF))
				{
					shelfData.AddShelf(1);
				}
			}
			if (shelf.clerkRoomData_ != null)
			{
				shelf.clerkRoomData_.clerkRoom_ = isMove ? Shelf.GetShelfFromUid(shelf.uid_, map) : null;
			}
			Update_shelfSurroundEff(map, false);
			map.Update_provideMenuNum();
			map.Update_cookAbleShelf();
			map.store_.Update_townPoint(map);
			map.Update_clerkWorkAddressList();
			map.Update_difficultPasses();
		}

		/// <summary>
		/// 周囲効果と連鎖を計算し直し、棚のパラメータを更新する。isEffect のときは上がったことを吹き出しで見せる </summary>
		public static void Update_shelfSurroundEff(Map map, bool isEffect)
		{
			FastVector shelfList = map.shelfList_;
			int[] oldChain = new int[shelfList.Size()];
			for (int i = 0; i < shelfList.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList.ElementAt(i);
				for (int j = 0; j < shelf.param_.Length; j++)
				{
					shelf.old_param_[j] = shelf.param_[j];
				}
				oldChain[i] = shelf.surroundChainP_[1];
				shelf.surroundEffList_.RemoveAllElements();
				shelf.chChainList.RemoveAllElements();
				shelf.surroundChainP_[0] = -1;
				shelf.surroundChainP_[1] = 0;
				shelf.surroundChainP_[2] = 0;
			}
			// 周囲効果：距離1〜4の棚に効く(Update_param で距離により弱まる)
			for (int i = 0; i < shelfList.Size(); i++)
			{
				Shelf src = (Shelf)shelfList.ElementAt(i);
				if (src.state_ == 0)
				{
					continue;
				}
				src.SetSurroundEffAry(temp_surroundEff);
				GetFootRect(src.GetShelfData(), src.direct_, src.address2_[0], src.address2_[1], temp_rect);
				for (int j = 0; j < shelfList.Size(); j++)
				{
					Shelf dst = (Shelf)shelfList.ElementAt(j);
					if (dst == src)
					{
						continue;
					}
					GetFootRect(dst.GetShelfData(), dst.direct_, dst.address2_[0], dst.address2_[1], temp_rect2);
					int dx = System.Math.Max(0, System.Math.Max(temp_rect[0] - temp_rect2[2], temp_rect2[0] - temp_rect[2]));
					int dy = System.Math.Max(0, System.Math.Max(temp_rect[1] - temp_rect2[3], temp_rect2[1] - temp_rect[3]));
					int dist = System.Math.Max(System.Math.Max(dx, dy), 1);
					if (dist > 4)
					{
						continue;
					}
					if (dist == 1 && temp_surroundEff[0] != -1 && temp_surroundEff[0] == dst.GetImpactType() && dst.state_ != 0)
					{
						dst.chChainList.AddElement(src);
					}
					for (int k = 0; k < 3; k++)
					{
						int type = temp_surroundEff[1 + k];
						if (type <= 0)
						{
							continue;
						}
						dst.surroundEffList_.AddElement(new int[] { src.uid_, k, type, temp_surroundEff[4 + k], dist });
					}
				}
			}
			// 連鎖：同じ連鎖の種類で隣り合う棚のつながり
			FastVector chain = new FastVector();
			for (int i = 0; i < shelfList.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList.ElementAt(i);
				if (shelf.state_ == 0 || shelf.GetImpactType() == -1)
				{
					continue;
				}
				chain.RemoveAllElements();
				chain.AddElement(shelf);
				for (int n = 0; n < chain.Size(); n++)
				{
					Shelf s = (Shelf)chain.ElementAt(n);
					for (int m = 0; m < s.chChainList.Size(); m++)
					{
						object next = s.chChainList.ElementAt(m);
						if (chain.IndexOfFast(next) == -1)
						{
							chain.AddElement(next);
						}
					}
				}
				shelf.surroundChainP_[0] = shelf.GetImpactType();
				shelf.surroundChainP_[1] = chain.Size() - 1;
				shelf.surroundChainP_[2] = chain.Size();
			}
			for (int i = 0; i < shelfList.Size(); i++)
			{
				Shelf shelf = (Shelf)shelfList.ElementAt(i);
				shelf.Update_param(map);
				if (!isEffect || shelf.state_ == 0)
				{
					continue;
				}
				if (shelf.surroundChainP_[1] > oldChain[i])
				{
					shelf.RegistFukidashi(Shelf.FUKIDASHIID_CHAIN, shelf.surroundChainP_[1], 0);
				}
				if (shelf.param_[0] > shelf.old_param_[0])
				{
					shelf.RegistFukidashi(Shelf.FUKIDASHIID_UP_PRICE, shelf.param_[0] - shelf.old_param_[0], 0);
				}
				if (shelf.param_[2] > shelf.old_param_[2])
				{
					shelf.RegistFukidashi(Shelf.FUKIDASHIID_UP_QUALITY, shelf.param_[2] - shelf.old_param_[2], 0);
				}
				if (shelf.param_[1] > shelf.old_param_[1])
				{
					shelf.RegistFukidashi(Shelf.FUKIDASHIID_UP_CHARM, shelf.param_[1] - shelf.old_param_[1], 0);
				}
			}
		}

		/// <summary>
		/// ハートを投げる範囲のミニノード。設置物のまわり effRangeType_+1 マス </summary>
		public static FastVector GetEffRangeList(ShelfData shelfData, int direct, int address2X, int address2Y, Map map)
		{
			FastVector list = new FastVector();
			if (shelfData.effRangeType_ == EFF_RANGE_NONE)
			{
				return list;
			}
			int range = shelfData.effRangeType_ + 1;
			int[] rect = new int[4];
			GetFootRect(shelfData, direct, address2X, address2Y, rect);
			for (int y = rect[1] - range; y <= rect[3] + range; y++)
			{
				for (int x = rect[0] - range; x <= rect[2] + range; x++)
				{
					if (x >= rect[0] && x <= rect[2] && y >= rect[1] && y <= rect[3])
					{
						continue;
					}
					if (!map.IsInMap2(x, y))
					{
						continue;
					}
					list.AddElement(map.miniNode_[y][x]);
				}
			}
			return list;
		}

		/// <summary>
		/// 使うときに客が立つミニノード(通れないと使えない場所) </summary>
		public static FastVector GetDifficultPassesList(ShelfData shelfData, int direct, int address2X, int address2Y, Map map)
		{
			FastVector list = new FastVector();
			int[] rect = new int[4];
			GetFootRect(shelfData, direct, address2X, address2Y, rect);
			int sideNum = shelfData.useAttitude_ == 2 ? 2 : 1;
			for (int side = 0; side < sideNum; side++)
			{
				int[] offset = DIRECT_OFFSET[GetUseDirect(shelfData, direct, side == 1)];
				for (int y = rect[1]; y <= rect[3]; y++)
				{
					for (int x = rect[0]; x <= rect[2]; x++)
					{
						int nx = x + offset[0];
						int ny = y + offset[1];
						if (nx >= rect[0] && nx <= rect[2] && ny >= rect[1] && ny <= rect[3])
						{
							continue;
						}
						if (!map.IsInMap2(nx, ny))
						{
							continue;
						}
						MiniNode node = map.miniNode_[ny][nx];
						if (list.IndexOfFast(node) == -1)
						{
							list.AddElement(node);
						}
					}
				}
			}
			return list;
		}
	}
}
