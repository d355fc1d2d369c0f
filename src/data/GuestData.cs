namespace data
{
	using AppData = main.AppData;
	using UserData = game.UserData;
	using BitUtil = kairo.unity.util.BitUtil;
	using FastVector = kairo.unity.util.FastVector;
	using StreamUtil = kairo.unity.util.StreamUtil;
	using OutputStream = java.io.OutputStream;
	using InputStream = java.io.InputStream;

	/// <summary>
	/// キャラクタデータ(お客様、店員、ライバル)。
	/// 表の行は apdat.guestData_、雇った店員は CreateClerkData で作った写しを udat.clerkDataList_ に持つ </summary>
	public class GuestData
	{
		//===============================================
		// [static]
		//===============================================
		// charaType_
		public const int GUEST_CHARATYPE_CLIENT = 0;
		public const int GUEST_CHARATYPE_CLERK = 1;
		public const int GUEST_CHARATYPE_ENEMY = 3;

		// flag_
		// 1: 初期店員 8,16: 雇う時に見た目と名前を決め直す 32: 案内役 64: 主人公 128: 招待済み 256: 引き継いだ主人公
		public const int FLAG_INVITE = 128;
		public const int FLAG_CONTINUE_HERO = 256;
		public const int FLAG_INIT_CLERK = 1;
		public const int FLAG_HERO = 64;

		// clerkInfo_ の番号
		public const int CLERKINFO_MONTH = 0;			// 勤続月数
		public const int CLERKINFO_MOTIVATION = 1;		// やる気
		public const int CLERKINFO_SATISFY = 2;			// 満足度
		public const int CLERKINFO_SATISFY_WINDOW = 5;	// 表示した満足度ボーナスの段階
		public const int CLERKINFO_BODY = 6;			// 体の種類
		public const int CLERKINFO_NUM = 7;

		// shopInfo_ の番号
		public const int CLERK_SI_0_HOUR_WORK = 0;		// 勤務時間の状態
		public const int CLERK_SI_NUM = 1;
		// shopInfo_[CLERK_SI_0_HOUR_WORK]
		public const int CLERK_HOUR_WORK_0_WORK = 0;
		public const int CLERK_HOUR_WORK_1_BREAK = 1;

		// 満足度
		public const int SATISFY_CLERK_WAGE = 0;		// 毎月の給料
		public const int SATISFY_MONTH = 1;				// 毎月の変化
		public static int[] SATISFY_DATA = { 5, -3 };
		public const int SATISFY_MAX = 100;
		public const int SATISFY_INIT = 50;
		// 満足度が最大の時のパラメータ上昇率(%)
		public const int SATISFY_PARAMUP_MAX = 50;

		// やる気の最大
		public const int MOTIVATION_MAX = 10;
		// 料理の状態：消える
		public const int COOKSTATE_DISAPPEAR = 2;

		// パラメータ
		public const int PARAM_NUM = 5;
		public const int PARAM_MAX = 9999;
		private const int PARAM_0_PHYSICAL = 0;
		private const int EVA_MAX = 1000;
		// 体力がこの割合(%)を下回ると疲れている
		public const int TIRED_RATE = 30;
		// 装備の数
		public const int EQUIP_NUM = 3;

		public static string[] GENERATION_NAME = { "子供", "学生", "若者", "大人", "中年", "お年寄り" };
		public static string[] RANDOM_FAMILYNAME = {
			"佐藤", "鈴木", "高橋", "田中", "渡辺", "伊藤", "山本", "中村", "小林", "加藤",
			"吉田", "山田", "佐々木", "山口", "松本", "井上", "木村", "林", "清水", "森",
		};
		// [性別]
		public static string[][] RANDOM_NAME = {
			new string[] { "太郎", "健太", "大輔", "翔太", "拓也", "直樹", "和也", "誠", "浩二", "隆" },
			new string[] { "花子", "美咲", "由美", "愛", "陽子", "直美", "恵", "彩", "舞", "千尋" },
		};

		// 案内役(flag 32)
		public static GuestData data_winInfoCharaData_;
		// 主人公(flag 64)
		public static GuestData data_heroCharaData_;
		// お客様の招待経験値の最大
		public static int data_allInviteHeartExpMax_;

		//===============================================
		// [xls]
		//===============================================
		public int id_;
		public string name1_ = string.Empty;
		public string name2_ = string.Empty;
		public int charaType_;
		// 店員の種類 0: 店長 1: バイト
		public int clerkCategory_;
		public int flag_;
		public int gender_;
		public int faceImg_;
		public int bodyImg_;
		// 世代(GENERATION_NAME の番号)
		public int generation_;
		public int growType_;
		public int starNum_;
		// 基本パラメータ
		public int[] baseP_ = new int[PARAM_NUM];
		// 新規ゲーム時のレベル、状態
		public int xlsInitLv_ = 1;
		public int xlsInitState_;
		// 出現に必要な街資源(種類ごと)
		public int[] appearTownPoint_ = new int[0];
		// 出現の好み：街資源の比重(種類ごと)
		public int[] appearKindW_ = new int[0];
		// 連れ {guestData_ の番号(-1: 候補から), 人数}
		public int[][] groupStructure_ = new int[0][];
		// 急いで歩く率
		public int walkRunRate_;
		// 好みの店形式
		public int favorStoreForm_ = -1;
		// 招待の経験値
		public int inviteExp_;
		// 給料 {Lv1, Lv99}
		public int[] sallary_ = { 0, 0 };
		// 招待して来店した時のスクリプト
		public int[][] execsScript1_;
		public int[][] execsScript2_;

		//===============================================
		// [ゲームごと]
		//===============================================
		// お客様 0: 未発見 1: 発見(宣伝前) 2: 来店する
		public int state_;
		public bool new_;
		public int lv_;
		public int exp_;
		public long expTotal_;
		// 0: まだ 1: イベントで来店 2: 来店した
		public int comeEventState_;
		// 出現の抽選の重み(一時)
		public int appearKindEva_;
		// 店員の固有番号
		public int uid_ = -1;
		public int[] param_;
		public int[] lvUpAddP_;
		public int[] bonusP_;
		public int bonusPElse_;
		public int[] equip_;
		public int nowPhysical_;
		public int[] clerkInfo_;
		public int[] shopInfo_;
		// {チームの店番号, 一緒に働いた月数}
		public int[] teamWork_;
		// 勤める店(null: 控室)
		public game.Map map_;
		// 今日出勤した店の番号(-1: なし)
		public int shopWorkMapIndex_ = -1;
		// 店員部屋
		public game.Shelf clerkRoom_;

		private int deserialize_mapIndex_ = -1;
		private int deserialize_clerkRoomMapIndex_ = -1;
		private int deserialize_clerkRoomUid_ = -1;

		public GuestData()
		{
			Init();
		}

		/// <summary>
		/// 表の値を写す </summary>
		public void Copy_xlsData(GuestData src)
		{
			id_ = src.id_;
			name1_ = src.name1_;
			name2_ = src.name2_;
			charaType_ = src.charaType_;
			clerkCategory_ = src.clerkCategory_;
			flag_ = src.flag_;
			gender_ = src.gender_;
			faceImg_ = src.faceImg_;
			bodyImg_ = src.bodyImg_;
			generation_ = src.generation_;
			growType_ = src.growType_;
			starNum_ = src.starNum_;
			baseP_ = src.baseP_;
			xlsInitLv_ = src.xlsInitLv_;
			xlsInitState_ = src.xlsInitState_;
			appearTownPoint_ = src.appearTownPoint_;
			appearKindW_ = src.appearKindW_;
			groupStructure_ = src.groupStructure_;
			walkRunRate_ = src.walkRunRate_;
			favorStoreForm_ = src.favorStoreForm_;
			inviteExp_ = src.inviteExp_;
			sallary_ = src.sallary_;
			execsScript1_ = src.execsScript1_;
			execsScript2_ = src.execsScript2_;
		}

		/// <summary>
		/// 表の値を基に、個別のパラメータを作る </summary>
		public void Init()
		{
			param_ = new int[baseP_.Length];
			lvUpAddP_ = new int[baseP_.Length];
			bonusP_ = new int[baseP_.Length];
			bonusPElse_ = 0;
			equip_ = new int[EQUIP_NUM];
			for (int i = 0; i < equip_.Length; i++)
			{
				equip_[i] = -1;
			}
			clerkInfo_ = new int[CLERKINFO_NUM];
			clerkInfo_[CLERKINFO_SATISFY] = SATISFY_INIT;
			clerkInfo_[CLERKINFO_BODY] = bodyImg_ % 100;
			shopInfo_ = new int[CLERK_SI_NUM];
			teamWork_ = new int[] { -1, 0 };
			map_ = null;
			clerkRoom_ = null;
			shopWorkMapIndex_ = -1;
			nowPhysical_ = 0;
			new_ = false;
		}

		/// <summary>
		/// 表の行：新規ゲーム </summary>
		public void NewGame()
		{
			state_ = xlsInitState_;
			new_ = false;
			comeEventState_ = 0;
			flag_ = BitUtil.Off(flag_, FLAG_INVITE);
			if (!BitUtil.Check(flag_, FLAG_CONTINUE_HERO))
			{
				// 引き継いだ主人公はタイトルで読んだ値を残す
				Init();
				lv_ = xlsInitLv_;
				exp_ = 0;
				expTotal_ = 0;
			}
			Update_param();
			nowPhysical_ = GetParam(PARAM_0_PHYSICAL);
		}

		/// <summary>
		/// 新規ゲームの初期店員の共通設定 </summary>
		public void NewGameCommonMethod()
		{
			new_ = false;
			comeEventState_ = 0;
			clerkInfo_[CLERKINFO_SATISFY] = SATISFY_INIT;
			teamWork_[0] = -1;
			teamWork_[1] = 0;
			Update_param();
			nowPhysical_ = GetParam(PARAM_0_PHYSICAL);
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteShort(os, (short)id_);
			StreamUtil.WriteInt(os, uid_);
			StreamUtil.WriteShort(os, (short)charaType_);
			StreamUtil.WriteShort(os, (short)clerkCategory_);
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteBoolean(os, new_);
			StreamUtil.WriteInt(os, flag_);
			StreamUtil.WriteShort(os, (short)lv_);
			StreamUtil.WriteInt(os, exp_);
			StreamUtil.WriteLong(os, expTotal_);
			StreamUtil.WriteShort(os, (short)growType_);
			StreamUtil.WriteShort(os, (short)gender_);
			StreamUtil.WriteShort(os, (short)faceImg_);
			StreamUtil.WriteShort(os, (short)bodyImg_);
			StreamUtil.WriteShort(os, (short)starNum_);
			StreamUtil.WriteString(os, name1_);
			StreamUtil.WriteString(os, name2_);
			StreamUtil.WriteInt(os, nowPhysical_);
			StreamUtil.WriteInt(os, bonusPElse_);
			StreamUtil.WriteShort(os, (short)comeEventState_);
			StreamUtil.WriteShort(os, (short)shopWorkMapIndex_);
			WriteInts(os, lvUpAddP_);
			WriteInts(os, bonusP_);
			WriteInts(os, equip_);
			WriteInts(os, clerkInfo_);
			WriteInts(os, shopInfo_);
			WriteInts(os, teamWork_);
			// 勤める店
			StreamUtil.WriteShort(os, (short)(map_ != null ? map_.mapIndex_ : -1));
			// 店員部屋 {店番号, 棚の固有番号}
			int roomMapIndex = -1;
			int roomUid = -1;
			if (clerkRoom_ != null)
			{
				game.Map[] maps = AppData.GetInstance().maps_;
				for (int i = 0; i < maps.Length; i++)
				{
					if (maps[i].shelfList_.IndexOfFast(clerkRoom_) != -1)
					{
						roomMapIndex = maps[i].mapIndex_;
						roomUid = clerkRoom_.uid_;
						break;
					}
				}
			}
			StreamUtil.WriteShort(os, (short)roomMapIndex);
			StreamUtil.WriteInt(os, roomUid);
		}

		public void Deserialize(InputStream stream)
		{
			id_ = StreamUtil.ReadShort(stream);
			GuestData xls = AppData.GetInstance().guestData_[id_];
			if (xls != this)
			{
				Copy_xlsData(xls);
			}
			param_ = new int[baseP_.Length];
			uid_ = StreamUtil.ReadInt(stream);
			charaType_ = StreamUtil.ReadShort(stream);
			clerkCategory_ = StreamUtil.ReadShort(stream);
			state_ = StreamUtil.ReadShort(stream);
			new_ = StreamUtil.ReadBoolean(stream);
			flag_ = StreamUtil.ReadInt(stream);
			lv_ = StreamUtil.ReadShort(stream);
			exp_ = StreamUtil.ReadInt(stream);
			expTotal_ = StreamUtil.ReadLong(stream);
			growType_ = StreamUtil.ReadShort(stream);
			gender_ = StreamUtil.ReadShort(stream);
			faceImg_ = StreamUtil.ReadShort(stream);
			bodyImg_ = StreamUtil.ReadShort(stream);
			starNum_ = StreamUtil.ReadShort(stream);
			name1_ = StreamUtil.ReadString(stream);
			name2_ = StreamUtil.ReadString(stream);
			nowPhysical_ = StreamUtil.ReadInt(stream);
			bonusPElse_ = StreamUtil.ReadInt(stream);
			comeEventState_ = StreamUtil.ReadShort(stream);
			shopWorkMapIndex_ = StreamUtil.ReadShort(stream);
			lvUpAddP_ = ReadInts(stream);
			bonusP_ = ReadInts(stream);
			equip_ = ReadInts(stream);
			clerkInfo_ = ReadInts(stream);
			shopInfo_ = ReadInts(stream);
			teamWork_ = ReadInts(stream);
			deserialize_mapIndex_ = StreamUtil.ReadShort(stream);
			deserialize_clerkRoomMapIndex_ = StreamUtil.ReadShort(stream);
			deserialize_clerkRoomUid_ = StreamUtil.ReadInt(stream);
		}

		/// <summary>
		/// デシリアライズ完了：店と店員部屋の参照を戻す </summary>
		public void DeserializeFinal()
		{
			game.Map[] maps = AppData.GetInstance().maps_;
			map_ = null;
			clerkRoom_ = null;
			for (int i = 0; i < maps.Length; i++)
			{
				game.Map map = maps[i];
				if (map.mapIndex_ == deserialize_mapIndex_)
				{
					map_ = map;
				}
				if (map.mapIndex_ == deserialize_clerkRoomMapIndex_)
				{
					for (int j = 0; j < map.shelfList_.Size(); j++)
					{
						game.Shelf shelf = (game.Shelf)map.shelfList_.ElementAt(j);
						if (shelf.uid_ == deserialize_clerkRoomUid_)
						{
							clerkRoom_ = shelf;
							break;
						}
					}
				}
			}
			Update_param();
		}

		private static void WriteInts(OutputStream os, int[] values)
		{
			StreamUtil.WriteShort(os, (short)values.Length);
			for (int i = 0; i < values.Length; i++)
			{
				StreamUtil.WriteInt(os, values[i]);
			}
		}

		private static int[] ReadInts(InputStream stream)
		{
			int[] values = new int[StreamUtil.ReadShort(stream)];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = StreamUtil.ReadInt(stream);
			}
			return values;
		}

		public void ChangeState(int state)
		{
			state_ = state;
		}

		public GrowTypeData GetGrowTypeData()
		{
			return AppData.GetInstance().growTypeData_[growType_];
		}

		/// <summary>
		/// fromLv から lv までのレベルアップで上がるパラメータ </summary>
		public int GetAddParam(int paramIndex, int lv, int fromLv, GrowTypeData growTypeData)
		{
			if (lv <= fromLv)
			{
				return 0;
			}
			return growTypeData.lvUpP_[paramIndex] * (lv - fromLv);
		}

		/// <summary>
		/// パラメータを計算し直す(基本 + レベルアップ + ボーナス、店員は満足度で上がる) </summary>
		public void Update_param()
		{
			int rate = 100;
			if (charaType_ == GUEST_CHARATYPE_CLERK)
			{
				rate += GetSatisfyParamUpRate(clerkInfo_[CLERKINFO_SATISFY]);
			}
			for (int i = 0; i < param_.Length; i++)
			{
				int value = baseP_[i] + lvUpAddP_[i] + bonusP_[i];
				param_[i] = AppData.Clamp(value * rate / 100, 0, PARAM_MAX);
			}
			nowPhysical_ = AppData.ClampMax(nowPhysical_, param_[PARAM_0_PHYSICAL]);
		}

		public int GetParam(int index)
		{
			return param_[index];
		}

		/// <summary>
		/// パラメータの評価値(0～1000) </summary>
		public int GetParamEva(int index)
		{
			return UserData.GetInstance().GetParamEva(param_[index]);
		}

		/// <summary>
		/// 仕事ぶりの評価値(0～1000)：やる気が高いほどパラメータの評価値から上がる </summary>
		public int GetWorkPolicyEva(int index)
		{
			return AppData.RateConvert(clerkInfo_[CLERKINFO_MOTIVATION], 0, MOTIVATION_MAX, GetParamEva(index) / 2, EVA_MAX, true);
		}

		public bool IsTired()
		{
			return nowPhysical_ * 100 < GetParam(PARAM_0_PHYSICAL) * TIRED_RATE;
		}

		public void RecoverPhysical(int value)
		{
			nowPhysical_ = AppData.ClampMax(nowPhysical_ + value, GetParam(PARAM_0_PHYSICAL));
		}

		/// <summary>
		/// 探索で使える体力 </summary>
		public int GetGetchancePhysical()
		{
			return nowPhysical_;
		}

		/// <summary>
		/// ライバル対決の経営体力の回復量(体力の 1/10) </summary>
		public int GetRBPhysicalRecover()
		{
			return GetParam(PARAM_0_PHYSICAL) / 10;
		}

		/// <summary>
		/// 給料(レベルで上がる) </summary>
		public int GetSallary()
		{
			return AppData.RateConvert(lv_, 1, 99, sallary_[0], sallary_[1], true);
		}

		public int GetInviteExp()
		{
			return inviteExp_;
		}

		public void AddClerkInfo(int index, int add)
		{
			clerkInfo_[index] += add;
		}

		/// <summary>
		/// 満足度を変える。ボーナスの段階が上がったら知らせる </summary>
		public void AddSatisfaction(int type, int value)
		{
			int before = clerkInfo_[CLERKINFO_SATISFY];
			int after = AppData.Clamp(before + value, 0, SATISFY_MAX);
			if (before == after)
			{
				return;
			}
			clerkInfo_[CLERKINFO_SATISFY] = after;
			UserData.GetInstance().ChSatisfyBonusWindow(this, before, after);
			Update_param();
		}

		/// <summary>
		/// 毎月の満足度の変化(やる気の分だけ下がりにくい) </summary>
		public void UpdateSatisfactionMonth()
		{
			AddSatisfaction(SATISFY_MONTH, SATISFY_DATA[SATISFY_MONTH] + clerkInfo_[CLERKINFO_MOTIVATION]);
		}

		/// <summary>
		/// チームの店が変わったら一緒に働いた月数を戻す </summary>
		public void SetTeamWorkMapIndex(int mapIndex)
		{
			if (teamWork_[0] != mapIndex)
			{
				teamWork_[0] = mapIndex;
				teamWork_[1] = 0;
			}
		}

		public bool ChAppearTerm(game.MapchipTown mapchipTown)
		{
			return ChAppearTerm(mapchipTown, true, mapchipTown.GetMapchipTownData().GetTownTenantData(), true);
		}

		/// <summary>
		/// その町マスにお客様として出現できるか：必要な街資源が全てそろっている </summary>
		public bool ChAppearTerm(game.MapchipTown mapchipTown, bool isStore, TownTenantData townTenantData, bool isCheckAll)
		{
			int[] townPoint = mapchipTown.GetTownPoint();
			for (int i = 0; i < appearTownPoint_.Length && i < townPoint.Length; i++)
			{
				if (townPoint[i] < appearTownPoint_[i])
				{
					return false;
				}
			}
			return true;
		}

		//===============================================
		// [static method]
		//===============================================
		/// <summary>
		/// 満足度によるパラメータの上昇率(%) </summary>
		public static int GetSatisfyParamUpRate(int satisfy)
		{
			return AppData.RateConvert(satisfy, SATISFY_INIT, SATISFY_MAX, 0, SATISFY_PARAMUP_MAX, true);
		}

		/// <summary>
		/// 表の行から店員のデータを作る </summary>
		/// <param name="isRandom">見た目と名前を決め直す</param>
		/// <param name="isNewGame">新規ゲームの初期店員(新着にせず、1 号店に勤める)</param>
		public static GuestData CreateClerkData(GuestData src, bool isRandom, bool isNewGame)
		{
			GuestData data = new GuestData();
			data.Copy_xlsData(src);
			data.Init();
			data.charaType_ = GUEST_CHARATYPE_CLERK;
			data.uid_ = GetClerkUniqueId();
			data.state_ = 2;
			if (isRandom)
			{
				data.gender_ = AppData.Random(RANDOM_NAME.Length);
				data.clerkInfo_[CLERKINFO_BODY] = AppData.Random(2);
				FastVector faceList = GetDispFaceDataList(data.gender_, false);
				if (faceList.Size() > 0)
				{
					data.faceImg_ = ((int[])faceList.ElementAt(AppData.Random(faceList.Size())))[0];
				}
				data.name1_ = RANDOM_FAMILYNAME[AppData.Random(RANDOM_FAMILYNAME.Length)];
				data.name2_ = RANDOM_NAME[data.gender_][AppData.Random(RANDOM_NAME[data.gender_].Length)];
			}
			data.bodyImg_ = GetBodyImg(data.gender_, data.clerkInfo_[CLERKINFO_BODY]);
			data.lv_ = AppData.ClampMin(src.xlsInitLv_, 1);
			data.exp_ = 0;
			data.expTotal_ = 0;
			GrowTypeData growTypeData = data.GetGrowTypeData();
			for (int i = 0; i < data.lvUpAddP_.Length; i++)
			{
				data.lvUpAddP_[i] = data.GetAddParam(i, data.lv_, 1, growTypeData);
			}
			data.Update_param();
			data.nowPhysical_ = data.GetParam(PARAM_0_PHYSICAL);
			data.new_ = !isNewGame;
			if (isNewGame)
			{
				// 新規ゲームの店員は 1 号店に勤める
				game.Map[] maps = AppData.GetInstance().maps_;
				data.map_ = maps.Length > 0 ? maps[0] : null;
			}
			return data;
		}

		/// <summary>
		/// 使われていない店員の固有番号 </summary>
		private static int GetClerkUniqueId()
		{
			FastVector clerkList = UserData.GetInstance().clerkDataList_;
			int uid = 0;
			bool isUsed = true;
			while (isUsed)
			{
				isUsed = false;
				for (int i = 0; i < clerkList.Size(); i++)
				{
					if (((GuestData)clerkList.ElementAt(i)).uid_ == uid)
					{
						uid++;
						isUsed = true;
						break;
					}
				}
			}
			return uid;
		}

		/// <summary>
		/// 雇う店員の元になる表の行(0: 店長 1: バイト) </summary>
		public static GuestData GetEmployClerkData(int clerkCategory)
		{
			GuestData[] guestData = AppData.GetInstance().guestData_;
			for (int i = 0; i < guestData.Length; i++)
			{
				GuestData data = guestData[i];
				if (data.charaType_ == GUEST_CHARATYPE_CLERK && data.clerkCategory_ == clerkCategory
					&& !BitUtil.Check(data.flag_, FLAG_INIT_CLERK) && !BitUtil.Check(data.flag_, FLAG_HERO))
				{
					return data;
				}
			}
			return null;
		}

		/// <summary>
		/// 雇っている店員の数(0: 店長 1: バイト) </summary>
		public static int GetCategoryNum(int clerkCategory)
		{
			FastVector clerkList = UserData.GetInstance().clerkDataList_;
			int count = 0;
			for (int i = 0; i < clerkList.Size(); i++)
			{
				if (((GuestData)clerkList.ElementAt(i)).clerkCategory_ == clerkCategory)
				{
					count++;
				}
			}
			return count;
		}

		public static string GetName1(GuestData data)
		{
			return data.name1_;
		}

		public static string GetName12(GuestData data)
		{
			return data.name1_ + data.name2_;
		}

		/// <summary>
		/// 体の画像番号(性別 * 100 + 種類) </summary>
		public static int GetBodyImg(int gender, int type)
		{
			return gender * 100 + type;
		}

		/// <summary>
		/// 新しく雇った店員がいるか </summary>
		public static bool IsClerkNew()
		{
			FastVector clerkList = UserData.GetInstance().clerkDataList_;
			for (int i = 0; i < clerkList.Size(); i++)
			{
				if (((GuestData)clerkList.ElementAt(i)).new_)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 宣伝を待っているお客様がいるか </summary>
		public static bool IsGuestAdvertiseNew()
		{
			GuestData[] guestData = AppData.GetInstance().guestData_;
			for (int i = 0; i < guestData.Length; i++)
			{
				if (guestData[i].charaType_ == GUEST_CHARATYPE_CLIENT && guestData[i].state_ == 1)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// その性別のお客様の顔の一覧 {顔の番号, guestData_ の番号} </summary>
		/// <param name="isAppearOnly">来店するお客様の顔だけ</param>
		public static FastVector GetDispFaceDataList(int gender, bool isAppearOnly)
		{
			FastVector list = new FastVector();
			GuestData[] guestData = AppData.GetInstance().guestData_;
			for (int i = 0; i < guestData.Length; i++)
			{
				GuestData data = guestData[i];
				if (data.charaType_ != GUEST_CHARATYPE_CLIENT || data.gender_ != gender)
				{
					continue;
				}
				if (isAppearOnly && data.state_ != 2)
				{
					continue;
				}
				bool exist = false;
				for (int j = 0; j < list.Size(); j++)
				{
					if (((int[])list.ElementAt(j))[0] == data.faceImg_)
					{
						exist = true;
						break;
					}
				}
				if (!exist)
				{
					list.AddElement(new int[] { data.faceImg_, i });
				}
			}
			return list;
		}
	}
}
