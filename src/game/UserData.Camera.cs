using java.lang;
using kairo.unity.m3d4.util3d;
using kairo.unity.ui;
using kairo.unity.util;
using main;
using form;
using data;
using surface;

namespace game
{
	public partial class UserData
	{
		//========================================================
		// 定数
		//========================================================
		// 評価値の最大
		public const int EVA_MAX = 1000;
		public const int EVA_MAX2 = 9999;

		// イベントフラグ (ChEventFlg/OnEventFlg/OffEventFlg の id。2^32 以上は eventActFlg2_ のビット)
		public const long FLGS_1_MAYOR_NEW_YEAR = 1L << 1;
		public const long FLGS_2_TOWN_CLEANING = 1L << 2;
		public const long FLGS_35_TOWN_REMOVAL = 1L << 35;
		public const long EVENTFLG_MENUOPEN_SHOP_ITEM = 8L << 1;
		public const long EVENTFLG_MENUOPEN_RESEARCH = 8L << 11;
		public const long EVENTFLG_MENUOPEN_ADVERTISE = 8L << 12;
		public const long EVENTFLG_MENUOPEN_RECIPE_DICTIONARY = 8L << 13;
		public const long EVENTFLG_MENUOPENNEW_ADVERTISE = 8L << (12 + 15);
		public const long EVENTFLG_NEWMARK_TICKET = 1L << 33;
		public const long EVENTFLG_NEWMARK_BUILD = 1L << 34;
		public const long EVENTFLG_ACT_GETCHANCE = 1L << 36;

		// 店舗運営パラメータ shopManageP_ の番号
		public const int MANAGEP_SHILE_1ST_3RD_OPEN = 2;
		public const int MANAGEP_SHILE_1ST_3RD_CLOSE = 3;
		public const int MANAGEP_SHILE_3RD_TIMEDAY = 4;
		public const int MANAGEP_SILVER_SALE_NUM = 7;
		public const int SHOPMANAGEP_SAVE_YEARRANKING = 11;
		public const int SHOPMANAGEP_TOWN_POINT_BAD = 12;
		public const int SHOPMANAGEP_EXISTRIVAL_MONTHNUM = 27;
		public const int SHOPMANAGEP_MONTH_CNT_HEART = 33;
		public const int SHOPMANAGEP_MONTH_CNT_MONEY = 34;
		public const int SHOPMANAGEP_MONTH_INIT_MONEY = 35;
		public const int SHOPMANAGEP_MONTH_GOAL_MONEY = 37;
		public const int SHOPMANAGEP_MONTH_TIME_MONEY = 38;
		public const int SHOPMANAGEP_TRESURE_APPEARNUM = 40;
		public const int SHOPMANAGEP_ELECTED_NUM = 41;
		public const int SHOPMANAGEP_FULLCUSTOMER_VALUE = 44;
		public const int SHOPMANAGEP_FLG_SELLSTART1 = 46;
		public const int SHOPMANAGEP_FLG_SELLSTART2 = 47;
		public const int SHOPMANAGEP_FLG_SELLSTART3 = 48;
		public const int SHOPMANAGEP_FLG_SELLSTART4 = 49;
		public const int SHOPMANAGEP_NEWOPEN_STORENO = 51;
		// shopManageP_ の大きさ (53 番以降は空き)
		private const int SHOPMANAGEP_NUM = 80;

		// 年間パラメータ yearParam_ の番号
		public const int YEARPARAM_LOGIN_FRAME = 0;
		public const int YEARPARAM_CUSTOMER_ALL = 3;
		public const int YEARPARAM_ARRESTED_NUM = 6;

		// 市長パラメータ mayorP_ の番号
		public const int MAYORP_WORK = 14;
		public const int MAYORP_TARGET_CLERK_INDEX = 3;

		// その他の番号
		public const int SRC_0_ENABLE = 0;
		public const int INVITE_0_FLAG = 0;
		public const int INVITE_1_HUMAN_INDEX = 1;
		public const int TROPHY_TERM_TOWN_BEST = 16;
		public const int RESEARCHPSTATE_PRI_END = 98;

		// カメラの状態
		public const int CAMERA_STATETYPE_STORE = 0;
		public const int CAMERA_STATETYPE_SUBPLAYER = 1;

		// 出現
		public static readonly int[] APPEAR_INTERVAL = new int[] { 200, 20 };
		public static readonly int[] APPEAR_ATRUCT_CUSTOMEREVA = new int[] { 0, 100000 };
		public static readonly int[] APPEAR_LIMITGUEST = new int[] { 5, 30 };
		public static readonly int[] APPEAR_ATRUCT_CUSTOMERSUM = new int[] { 0, 100000 };
		public static readonly int[] APPEAR_GUESTSUM = new int[] { 5, 40 };
		// 出現間隔の割合(%)
		public const int APPEARINTERVALPARCENT_24_NIGHT = 60;
		public const int APPEARINTERVALPARCENT_24_NIGHT2 = 40;
		public const int APPEARINTERVALPARCENT_NIGHT2 = 20;
		public const int APPEARINTERVALPARCENT_PREOPEN = 60;
		public const int APPEARINTERVALPARCENT_CLOSE2 = 60;
		// お客一杯値による出現の割合(%)
		public static readonly int[] SHOPMANAGEP_FULLCUSTOMER_RATE = new int[] { 100, 200 };
		public static readonly int[] SHOPMANAGEP_FULLCUSTOMER_RATE_DOWNER = new int[] { 100, 50 };
		public const int PASSER_LIMIT = 5;
		public const int GROUP_ADD_RATE = 20;
		public const int TRAINP_SPEED = 300;

		// アニメーション(フレーム)
		public static readonly int[] HA_ANIME = new int[] { 10, 100, 110 };
		public static readonly int[] STOREREPUTATION_ANIME = new int[] { 10, 50, 58, 15, 50, 60, 120, 130 };
		// 評判UP 各段階の長さ (-1 は評判の数え上げ)
		public static readonly int[] STOREREPUTATION_ANIME2 = new int[] { 10, 10, 6, 10, 6, -1, 40, 20, 10 };
		public static readonly int[] LEFTTOP_STORE_INFO_ANIME = new int[] { 10, 70, 80 };
		public static readonly int[] SHOPMANAGEP_ATTRACTION_ANIME = new int[] { 10, 50, 60 };
		public static readonly int[] ROULETTEANIME_P01_APPEAR = new int[] { 10 };
		public static readonly int[] ROULETTEANIME_P02_METERKIRAN = new int[] { 10, 30 };
		public static readonly int[] ROULETTE_STR_LEN = new int[] { 2, 12, 2 };
		public const int ROULETTE_MOVE_LENMIN = 6000;

		// 探索
		public const int SEARCHDRAW_BASEPOS_X = 25;
		public static readonly int[] SEARCHSTATE_START_TIME = new int[] { 20, 40 };
		public static readonly int[] SEARCHVSCORN_PROCESS_TIME = new int[] { 10, 20, 30, 40, 50, 60, 70 };
		public static readonly int[] SEARCHSTATE_VSCORNLOSE_TIME = new int[] { 20, 60 };
		public static readonly int[] SEARCHSTATE_VSCORNESCAPE_TIME = new int[] { 20, 50 };
		public static readonly int[] SEARCHSTATE_GETTURESURE_TIME = new int[] { 10, 20, 32, 60 };
		public static readonly int[] SEARCHSTATE_END_TIME = new int[] { 20, 40 };
		// 負けた時のふきだし
		public static readonly string[] SEARCHSTATE_VSCORNLOSE_FUKIDASHI = new string[] { "まいった…", "くやしい…", "つよすぎる…" };
		public static readonly int[] EFFSEARCH_TIME_DAMAGE = new int[] { 10, 30 };
		public static readonly int[] EFFSEARCH_TIME_HIT = new int[] { 6 };
		public static readonly int[] EFFSEARCH_TIME_TRESURE = new int[] { 10, 40 };

		// 研究 (モード 0:作業 1,2:休憩 3:集中)
		public static readonly int[] RESEARCHPMODE_VALUE = new int[4];
		public static readonly int[][] RESEARCHPMODE_RATE = new int[][] { new int[] { 50, 80 }, new int[] { 20, 5 }, new int[] { 20, 5 }, new int[] { 10, 30 } };
		public static readonly int[][] RESEARCHPMODE_TIME = new int[][] { new int[] { 60, 120 }, new int[] { 30, 30 }, new int[] { 30, 30 }, new int[] { 60, 120 } };
		public static readonly int[] RESERCHPMODE_V = new int[] { 3, 0, 0, 6 };
		public static readonly int[] RESEARCHMODE_TACKLE_RATE = new int[] { 4, 0, 0, 8 };
		// アイテムの相性 (0:良い 1:重複 2:どれでもない) ごと
		public static readonly int[] RESEARCHPITEM_EXP_RATE = new int[] { 40, 25, 15, 15 };
		public static readonly int[] RESEARCHEVA_COMBI = new int[] { 300, 150, 0, 0 };
		public static readonly int[] RESEARCHP_TACKLE_ANIME = new int[] { 20, 40, 8, 6, 8, 6, 8, 6, 20 };
		public static readonly int[] RESEARCHP_TACKLE_RATE = new int[] { 60, 30, 10 };
		public static readonly int[][] RESEARCHP_TACKLE_FUKIDASHI_RATE = new int[][] { new int[] { 70, 25, 5 }, new int[] { 40, 40, 20 }, new int[] { 10, 40, 50 } };
		// ふきだし [0]:ひらめき [1]:休憩 (モード 1, 2)
		public static readonly string[][] RESEARCHP_FUKIDASHI = new string[][] { new string[] { "!", "!!", "!!!" }, new string[] { "ふぅ…", "うーん…" } };
		public static readonly int[] ITEMEXP_EFFICON_TERM = new int[] { 10, 30, 60, 100 };
		public static readonly int[] ITEMEXP_EFFICON_INDEX = new int[] { 0, 1, 2, 3 };

		// 閉店した店の勢い
		public static readonly int[] STORELEAVE_INCOME_A_ADD = new int[] { -30, -10, 0, 10, 30 };
		public static readonly int[] STORELEAVE_INCOME_A_RATE = new int[] { 10, 20, 40, 20, 10 };
		public static readonly int[] STORELEAVE_INCOME_A_RATE2 = new int[] { 5, 15, 30, 30, 20 };

		// ランク
		public static readonly int[] RANK_VALUE = new int[] { 200, 400, 600, 800, 1000 };
		public static readonly int[] RANK_VALUE_SUMSTORE = new int[] { 1000, 2000, 3000, 4000, 5000 };

		// 街
		public static readonly int[] TOWNEVA_STARNUM = new int[] { 500, 1500, 3000, 6000, 10000 };
		public static readonly string[] TOWNEVA_NAME = new string[] { "村", "町", "市", "都市", "大都市" };
		public const int RIVAL_MONTH_WITHDRAWAL = 6;
		// 最初のライバル店の強さ {-, -, 月の売上, 経営体力, 回復}: 開店したばかりの1号店 (最初の月の売上 約1万円) より売上が少し少なく、経営体力も低い
		public static readonly long[] MRRIVALCOMMON_INITP = new long[] { 0, 0, 8000, 100, 10 };

		// 市長
		public static readonly int[] MAYORP_INIT = new int[] { 0, 0, 0, -1, -1, 0, 0, 0, 0, 30, 25, 25, 25, 25, 0, 0, 50, 0, 0 };
		// 支持率 10% ごとの月の変化 {最小, 最大}
		public static readonly int[][] MAYORP_UPDATE_DATA = new int[][] {
			new int[] { -1, 3 }, new int[] { -1, 3 }, new int[] { -2, 3 }, new int[] { -2, 3 }, new int[] { -2, 2 },
			new int[] { -3, 2 }, new int[] { -3, 2 }, new int[] { -3, 1 }, new int[] { -4, 1 }, new int[] { -4, 1 }
		};
		public static readonly int[][] SHUFFLE_INDEX = new int[][] { new int[] { 0, 1 }, new int[] { 1, 2 }, new int[] { 2, 3 }, new int[] { 3, 0 } };
		public static readonly int[] POLICY_DAMAGE = new int[] { 10, 50 };
		public static readonly string[][] MAYORP_NAME = new string[][] {
			new string[] { "田中 一郎", "鈴木 健太", "佐藤 誠", "高橋 剛", "伊藤 大輔", "渡辺 修", "山本 浩二" },
			new string[] { "田中 花子", "鈴木 美咲", "佐藤 由美", "高橋 恵", "伊藤 彩", "渡辺 陽子", "山本 直美" }
		};
		public static readonly string[][] MAYORP_NAME_EN = new string[][] {
			new string[] { "Ichiro Tanaka", "Kenta Suzuki", "Makoto Sato", "Tsuyoshi Takahashi", "Daisuke Ito", "Osamu Watanabe", "Koji Yamamoto" },
			new string[] { "Hanako Tanaka", "Misaki Suzuki", "Yumi Sato", "Megumi Takahashi", "Aya Ito", "Yoko Watanabe", "Naomi Yamamoto" }
		};

		// ポップアップメッセージ (AddPopupMessage の番号ごと)
		public static readonly string[] PUP_STR = new string[] {
			"レベルアップ!",
			"<0>",
			"<0>を手に入れました!",
			"<money><0>円",
			"<heart><0>",
			"<coin><0>",
			"<money>維持費 <0>",
			"<0>が使えるようになりました!",
			"<0>が建てられるようになりました!",
			"<0>を発見しました!",
			"<0>を手に入れました!",
			"<0>を<1>個手に入れました!",
			"<0>",
			"<0>",
			"<0>が<1>に配属されました!",
			"<0>のレシピをひらめきました!",
			"<0>が選べるようになりました!",
			"<0>のレイアウトが使えるようになりました!",
			"<0>",
			"<0>ポイント獲得!",
			"<money>材料 <0>個 <1>円",
			"<0>が建ちました!",
			"商品が入荷しました!",
			"<0>",
			"<0>の営業時間が選べるようになりました!"
		};

		// 当たり判定 {x, z, 幅, 奥行き}
		public static readonly float[][] COLLISION_DATA = new float[][] { new float[] { 50f, 50f, 100f, 100f } };
		public static Vector3D[][] COLLISION_GPOS;
		public static int[][][] COLLISION_SPOS;

		// デバッグ
		public static int DEBUG_ALL_SHELF_OPEN = 0;
		public static bool DEBUG_NOTDISP_DIFFICULTPASSES = false;
		public static int TEST_VALUE2 = 0;
		public static int TEST_VALUE3 = 0;

		// ゲームの更新速度 (1秒あたり)
		private const int UPDATE_FPS = 20;
		// カーソルを画面の端からこれだけ離す
		private const int CAMERA_MARGIN = 30;

		//========================================================
		// フィールド
		//========================================================
		private static UserData instance_;

		public FormManager formMan_;
		public Canvas canvas_;

		// 従業員
		public FastVector clerkDataList_;
		public int clerk_managerNum_;
		public int clerk_parJobNum_;
		public int[] item_num_;
		public int goodsNum_;
		public int frame_;
		public int error_line_;

		// BGM
		public int bgmId_;
		public int loopNum_;

		// 作業用リスト
		public FastVector guestList;
		public FastVector appearList;
		public int appear_guestNowNum;
		public int appear_guestSum;
		public int appear_guestRate;
		public FastVector newCustomerList;
		public FastVector townTenantDataList;
		public FastVector setMapchipList;
		public FastVector rankUpPrizeDataList;
		public FastVector routeStack_;
		public FastVector effectList_;
		public int[][] temp_collisionData;

		public int chTownPoint_buildNum_;
		public int back_rival_face;
		public int back_rival_body;
		public int back_rival_gender;
		public bool APPEAR_ISMANY;
		public bool CH_ALL_SHELF_GOODS;

		// 配置人間表示用
		public static Human[] dispHuman_;

		// フレームスキップ (描画1回あたりの更新回数)
		public int[] frameSkipList_;
		public int frameSkipCount_;
		private long fpsCheckTime_;
		private int fpsCheckFrame_;

		// 画像読み込み状態 (マップ切り替え直後 1)
		private int imgLoadState_;

		// カメラ
		public static int[] camera_spos;
		public static int[] camera_address;
		public static int[] camera_address2;
		public int[] camera_cpos;
		public int[] camera_gopos;
		public Vector3D camera_v;
		public int camera_state_;
		public Human camera_subPlayer_;
		public Shelf camera_subShelf_;
		public int cursorCnt_;
		public int[] touch_buildSelectMark_effectInfo;
		public int[] touch_buildCloseMark_effectInfo;
		// カメラの動ける範囲 (スクリーン座標) {左, 下, 右, 上}
		private int[] cameraRect_;
		// 描画中心 (カメラ座標)
		private static int[] drawCenter_ = new int[2];
		private static int[] temp_spos_ = new int[2];

		//========================================================
		// 生成
		//========================================================
		/// <summary>
		/// 新しいゲームやロードの前に、前のゲームのデータを捨てて作り直す
		/// </summary>
		public static UserData NewInstance()
		{
			new UserData();
			return instance_;
		}

		public static UserData GetInstance()
		{
			if (instance_ == null)
			{
				new UserData();
			}
			return instance_;
		}

		private UserData()
		{
			// AppData の生成中に GetInstance() が呼ばれても同じインスタンスを返す
			instance_ = this;
			apdat_ = AppData.GetInstance();
			formMan_ = FormManager.GetInstance();
			canvas_ = Canvas.GetInstance();
			InitGameData();
		}

		/// <summary>
		/// 1つのゲームのデータを初めの状態にする (生成したときと、新規ゲームで前のゲームを残さないため)
		/// </summary>
		private void InitGameData()
		{
			nowMapIndex_ = 0;
			researchPoint_ = new int[2];
			trophy_ = new int[128];
			storeList_ = new FastVector();
			storeLeaveList_ = new FastVector();
			trainParam_ = new int[10];
			trainStationAddressList_ = new FastVector();
			trainStationPosList_ = new FastVector();
			shopManageP_ = new int[SHOPMANAGEP_NUM];
			records_ = NewIntArray3(12, 8, 2);
			monthReport_ = new int[8];
			historyAchieveList_ = new FastVector();
			mainGetItemList_ = new FastVector();
			mrGetItemList_ = null;
			mrGetItemParam_ = new int[6];
			mrRivalCommon_ = new long[MRRIVALCOMMON_INITP.Length];
			for (int i = 0; i < mrRivalCommon_.Length; i++)
			{
				mrRivalCommon_[i] = MRRIVALCOMMON_INITP[i];
			}
			mrRivalParamList_ = null;
			mrRivalStoreList_ = null;
			researchP_ = new int[15];
			researchP_[0] = 100;
			researchItemP_ = new int[3][];
			for (int i = 0; i < researchItemP_.Length; i++)
			{
				researchItemP_[i] = new int[9];
				researchItemP_[i][0] = -1;
				researchItemP_[i][3] = EVA_MAX;
			}
			researchClerkData_ = null;
			researchEffect_ = new FastVector();
			mayorP_ = new int[MAYORP_INIT.Length];
			for (int i = 0; i < mayorP_.Length; i++)
			{
				mayorP_[i] = MAYORP_INIT[i];
			}
			searchP_ = new int[13];
			searchTresureList_ = new FastVector();
			searchObjList_ = new FastVector();
			searchJoinList_ = new FastVector();
			searchJoinListSave_ = new FastVector();
			eventPolicyList_ = new FastVector();
			eventPeopleList_ = new FastVector();
			trophyTermValue_ = new int[20];
			rivalManagerAppear2_ = new int[5];
			reputationUp_ = new int[10];
			invite_ = new int[2];
			yearParam_ = new long[8];
			rouletteParam_ = new int[8];
			rouletteDataList_ = new FastVector();
			miniMenu_ = new int[4];
			recordRp_ = NewIntArray3(12, 8, 2);
			deserialize_researchClerkData_ = -1;
			deserialize_searchJoinList_ = new int[0];
			deserialize_searchJoinListSave_ = new int[0];

			clerkDataList_ = new FastVector();
			item_num_ = new int[3];
			guestList = new FastVector();
			appearList = new FastVector();
			newCustomerList = new FastVector();
			townTenantDataList = new FastVector();
			setMapchipList = new FastVector();
			rankUpPrizeDataList = new FastVector();
			routeStack_ = new FastVector();
			effectList_ = new FastVector();
			temp_collisionData = new int[][] { new int[4], new int[4] };

			frameSkipList_ = new int[] { 1 };
			frameSkipCount_ = 0;

			touch_buildSelectMark_effectInfo = new int[2];
			touch_buildCloseMark_effectInfo = new int[2];
			cameraRect_ = new int[4];
			camera_state_ = CAMERA_STATETYPE_STORE;
			Init_camera();
		}

		private static int[][][] NewIntArray3(int a, int b, int c)
		{
			int[][][] ary = new int[a][][];
			for (int i = 0; i < a; i++)
			{
				ary[i] = new int[b][];
				for (int j = 0; j < b; j++)
				{
					ary[i][j] = new int[c];
				}
			}
			return ary;
		}

		//========================================================
		// 座標変換
		// 全体座標: x,z はマップ上の位置 (マス 100、ミニノード 50)、y は高さ
		// スクリーン座標: マップ全体を斜めに見下ろした絵の座標 (y は上向き)。
		//   全体座標 (x,z) = (100*i, 100*j) のマス (i,j) の左の角が Map.MAPCHIP_SPOS[j][i]
		// カメラ座標: 画面上の座標 (y は下向き)。camera_pos が描画中心に来る
		//========================================================
		public static void SetDrawCenter(int x, int y, int w, int h)
		{
			drawCenter_[0] = x + w / 2;
			drawCenter_[1] = y + h / 2;
		}

		public static void ConvertGlobalToAddress(Vector3D gpos, int[] address)
		{
			address[0] = (int)System.Math.Floor(gpos.x_ / 100f);
			address[1] = (int)System.Math.Floor(gpos.z_ / 100f);
		}

		public static void ConvertGlobalToAddress2(Vector3D gpos, int[] address2)
		{
			address2[0] = (int)System.Math.Floor(gpos.x_ / 50f);
			address2[1] = (int)System.Math.Floor(gpos.z_ / 50f);
		}

		public static void ConvertAddress2ToGlobal_center(int[] address2, Vector3D gpos)
		{
			gpos.x_ = address2[0] * 50 + 25;
			gpos.z_ = address2[1] * 50 + 25;
		}

		public static void ConvertGlobalToScreen(Vector3D gpos, int[] spos)
		{
			spos[0] = (int)System.Math.Floor((gpos.x_ + gpos.z_) * 2f / 5f);
			spos[1] = (int)System.Math.Floor((gpos.z_ - gpos.x_) / 5f + gpos.y_);
		}

		public static void ConvertScreenToCamera(int[] spos, int[] cpos)
		{
			cpos[0] = drawCenter_[0] + (spos[0] - (int)camera_pos.x_);
			cpos[1] = drawCenter_[1] - (spos[1] - (int)camera_pos.y_);
		}

		public static void ConvertScreenToCamera(Vector3D spos, int[] cpos)
		{
			cpos[0] = drawCenter_[0] + ((int)spos.x_ - (int)camera_pos.x_);
			cpos[1] = drawCenter_[1] - ((int)spos.y_ - (int)camera_pos.y_);
		}

		public static void ConvertGlobalToCamera(Vector3D gpos, int[] cpos)
		{
			ConvertGlobalToScreen(gpos, temp_spos_);
			ConvertScreenToCamera(temp_spos_, cpos);
		}

		/// <summary>
		/// 店内のスクリーン座標からミニノードの番号を求める
		/// </summary>
		private static void ConvertScreenToAddress2(float sx, float sy, int[] address2)
		{
			float gx = sx * 5f / 4f - sy * 5f / 2f;
			float gz = sx * 5f / 4f + sy * 5f / 2f;
			address2[0] = (int)System.Math.Floor(gx / 50f);
			address2[1] = (int)System.Math.Floor(gz / 50f);
		}

		/// <summary>
		/// 街のスクリーン座標からマスの番号を求める (MapTown.MAPCHIP_SPOS はマスの左の角)
		/// </summary>
		public static void ConvertScreenToAddress(int[] spos, int[] address)
		{
			ConvertScreenToTownAddress(spos[0], spos[1], address);
		}

		public static void ConvertScreenToAddress_wm(Vector3D spos, int[] address)
		{
			ConvertScreenToTownAddress(spos.x_, spos.y_, address);
		}

		private static void ConvertScreenToTownAddress(float sx, float sy, int[] address)
		{
			int[][][] spos = MapTown.MAPCHIP_SPOS;
			if (spos == null || spos.Length == 0 || spos[0].Length == 0)
			{
				address[0] = -1;
				address[1] = -1;
				return;
			}
			int[] o = spos[0][0];
			// マス1つ分の x 方向、y 方向の移動量
			float exX = 20f, exY = -10f, eyX = 20f, eyY = 10f;
			if (spos[0].Length > 1)
			{
				exX = spos[0][1][0] - o[0];
				exY = spos[0][1][1] - o[1];
			}
			if (spos.Length > 1)
			{
				eyX = spos[1][0][0] - o[0];
				eyY = spos[1][0][1] - o[1];
			}
			float px = sx - o[0];
			float py = sy - o[1];
			float det = exX * eyY - exY * eyX;
			float u = (px * eyY - py * eyX) / det;
			float v = (exX * py - exY * px) / det;
			address[0] = (int)System.Math.Floor(u);
			address[1] = (int)System.Math.Floor(v);
		}

		//========================================================
		// カメラ
		//========================================================
		/// <summary>
		/// 街の初期カメラ位置 (街の中央)
		/// </summary>
		public void SetInitCameraPosTown()
		{
			int[][][] spos = MapTown.MAPCHIP_SPOS;
			if (spos == null || spos.Length == 0)
			{
				return;
			}
			int y = spos.Length / 2;
			int x = spos[y].Length / 2;
			camera_pos.Set(spos[y][x][0] + 20, spos[y][x][1], 0f);
			camera_cursor_pos.Set(camera_pos);
			camera_address[0] = x;
			camera_address[1] = y;
		}

		/// <summary>
		/// 今のマップ(街または店)に合わせてカメラの動ける範囲を求め直す
		/// </summary>
		public void UpdateCameraRect()
		{
			if (isTownField_)
			{
				int[][][] spos = MapTown.MAPCHIP_SPOS;
				if (spos == null || spos.Length == 0)
				{
					return;
				}
				int minX = int.MaxValue, minY = int.MaxValue, maxX = int.MinValue, maxY = int.MinValue;
				for (int y = 0; y < spos.Length; y++)
				{
					for (int x = 0; x < spos[y].Length; x++)
					{
						minX = System.Math.Min(minX, spos[y][x][0]);
						maxX = System.Math.Max(maxX, spos[y][x][0] + 40);
						minY = System.Math.Min(minY, spos[y][x][1] - 10);
						maxY = System.Math.Max(maxY, spos[y][x][1] + 10);
					}
				}
				cameraRect_[0] = minX;
				cameraRect_[1] = minY;
				cameraRect_[2] = maxX;
				cameraRect_[3] = maxY;
			}
			else
			{
				Map map = apdat_.GetNowMap();
				if (map == null)
				{
					return;
				}
				int w = map.mapchip_[0].Length;
				int h = map.mapchip_.Length;
				// マップの四隅 (0,0) (w,0) (0,h) (w,h) のスクリーン座標
				cameraRect_[0] = 0;
				cameraRect_[1] = -20 * w;
				cameraRect_[2] = 40 * (w + h);
				cameraRect_[3] = 20 * h;
			}
			SetCameraRect();
		}

		/// <summary>
		/// カーソルがマップからも画面からもはみ出さないようにカメラとカーソルの位置を直す
		/// </summary>
		public void SetCameraRect()
		{
			if (cameraRect_[2] > cameraRect_[0])
			{
				camera_cursor_pos.x_ = AppData.Clamp((int)camera_cursor_pos.x_, cameraRect_[0], cameraRect_[2]);
				camera_cursor_pos.y_ = AppData.Clamp((int)camera_cursor_pos.y_, cameraRect_[1], cameraRect_[3]);
			}
			int viewW = isTownField_ ? TownForm.VIEW_W : GameForm.VIEW_W;
			int viewH = isTownField_ ? TownForm.VIEW_H : GameForm.VIEW_H;
			int limitX = System.Math.Max(viewW / 2 - CAMERA_MARGIN, 0);
			int limitY = System.Math.Max(viewH / 2 - CAMERA_MARGIN, 0);
			if (camera_cursor_pos.x_ > camera_pos.x_ + limitX)
			{
				camera_pos.x_ = camera_cursor_pos.x_ - limitX;
			}
			else if (camera_cursor_pos.x_ < camera_pos.x_ - limitX)
			{
				camera_pos.x_ = camera_cursor_pos.x_ + limitX;
			}
			if (camera_cursor_pos.y_ > camera_pos.y_ + limitY)
			{
				camera_pos.y_ = camera_cursor_pos.y_ - limitY;
			}
			else if (camera_cursor_pos.y_ < camera_pos.y_ - limitY)
			{
				camera_pos.y_ = camera_cursor_pos.y_ + limitY;
			}
			if (cameraRect_[2] > cameraRect_[0])
			{
				camera_pos.x_ = AppData.Clamp((int)camera_pos.x_, cameraRect_[0], cameraRect_[2]);
				camera_pos.y_ = AppData.Clamp((int)camera_pos.y_, cameraRect_[1], cameraRect_[3]);
			}
			UpdateCameraAddress();
		}

		/// <summary>
		/// カーソル位置からカーソルのあるマス・ミニノードを求める
		/// </summary>
		private void UpdateCameraAddress()
		{
			if (isTownField_)
			{
				ConvertScreenToAddress_wm(camera_cursor_pos, camera_address);
			}
			else
			{
				ConvertScreenToAddress2(camera_cursor_pos.x_, camera_cursor_pos.y_, camera_address2);
				camera_address[0] = (int)System.Math.Floor(camera_address2[0] / 2.0);
				camera_address[1] = (int)System.Math.Floor(camera_address2[1] / 2.0);
			}
		}

		/// <summary>
		/// 方向キーの入力 {x, y} (左右: x、上下: y)
		/// </summary>
		private void GetCursorKeyMove(int[] move)
		{
			move[0] = 0;
			move[1] = 0;
			if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
			{
				move[0] = -1;
			}
			else if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
			{
				move[0] = 1;
			}
			else if (canvas_.CheckKeyRepeat(1 << 17))
			{
				move[1] = 1;
			}
			else if (canvas_.CheckKeyRepeat(1 << 19))
			{
				move[1] = -1;
			}
		}

		/// <summary>
		/// 店内のカーソル移動 (毎フレーム)
		/// </summary>
		public void Update_CameraPos()
		{
			Map map = apdat_.GetNowMap();
			if (map == null)
			{
				return;
			}
			int[] move = new int[2];
			GetCursorKeyMove(move);
			if (move[0] != 0 || move[1] != 0)
			{
				camera_state_ = CAMERA_STATETYPE_STORE;
				camera_subPlayer_ = null;
				int[] address2 = new int[2];
				address2[0] = AppData.Clamp(camera_address2[0] + move[0], 0, map.mapchip_[0].Length * 2 - 1);
				address2[1] = AppData.Clamp(camera_address2[1] + move[1], 0, map.mapchip_.Length * 2 - 1);
				Vector3D gpos = new Vector3D();
				ConvertAddress2ToGlobal_center(address2, gpos);
				ConvertGlobalToScreen(gpos, temp_spos_);
				camera_cursor_pos.x_ = temp_spos_[0];
				camera_cursor_pos.y_ = temp_spos_[1];
				SetCameraRect();
			}
			else if (camera_state_ == CAMERA_STATETYPE_SUBPLAYER && camera_subPlayer_ != null)
			{
				// 選んだ人を追いかける
				if (map.GetHumans().IndexOfFast(camera_subPlayer_) == -1)
				{
					camera_subPlayer_ = null;
					camera_state_ = CAMERA_STATETYPE_STORE;
				}
				else
				{
					camera_cursor_pos.x_ = camera_subPlayer_.screen_pos_[0];
					camera_cursor_pos.y_ = camera_subPlayer_.screen_pos_[1];
					SetCameraRect();
				}
			}
			UpdateCameraAddress();
			if (camera_state_ == CAMERA_STATETYPE_STORE)
			{
				// カーソルの下にいる人
				camera_subPlayer_ = null;
				FastVector humans = map.GetHumans();
				for (int i = 0; i < humans.Size(); i++)
				{
					Human human = (Human)humans.ElementAt(i);
					if (BitUtil.Check(human.flag_, 1))
					{
						continue;
					}
					if (human.address2_[0] == camera_address2[0] && human.address2_[1] == camera_address2[1])
					{
						camera_subPlayer_ = human;
						break;
					}
				}
			}
		}

		/// <summary>
		/// 街のカーソル移動 (毎フレーム)
		/// </summary>
		public void Update_CameraPos_town()
		{
			int[][][] spos = MapTown.MAPCHIP_SPOS;
			if (spos == null || spos.Length == 0)
			{
				return;
			}
			int[] move = new int[2];
			GetCursorKeyMove(move);
			if (move[0] != 0 || move[1] != 0)
			{
				int x = AppData.Clamp(camera_address[0] + move[0], 0, spos[0].Length - 1);
				int y = AppData.Clamp(camera_address[1] + move[1], 0, spos.Length - 1);
				camera_cursor_pos.x_ = spos[y][x][0] + 20;
				camera_cursor_pos.y_ = spos[y][x][1];
				SetCameraRect();
			}
			// マスはカーソルを動かした時だけ求め直す (空き地・公園の選択は camera_address を決めてカメラだけずらす)
		}

		/// <summary>
		/// カーソルの描画
		/// </summary>
		public void Draw_cameraPos(Graphics g)
		{
			if (cursorCnt_ >= 80)
			{
				return;
			}
			int[] cpos = new int[2];
			if (isTownField_)
			{
				if (!MapTown.IsInMap(camera_address))
				{
					return;
				}
				ConvertScreenToCamera(MapTown.MAPCHIP_SPOS[camera_address[1]][camera_address[0]], cpos);
			}
			else
			{
				Map map = apdat_.GetNowMap();
				if (map == null || !map.IsInMap2(camera_address2))
				{
					return;
				}
				ConvertScreenToCamera(map.MAPCHIP_SPOS[camera_address2[1] / 2][camera_address2[0] / 2], cpos);
				if (camera_address2[0] % 2 == 1)
				{
					cpos[0] += 20;
					cpos[1] += 10;
				}
				if (camera_address2[1] % 2 == 1)
				{
					cpos[0] += 20;
					cpos[1] -= 10;
				}
			}
			for (int i = 0; i < 4; i++)
			{
				apdat_.DrawSeb(g, cpos[0], cpos[1], apdat_.resCom_.seb[31], apdat_.resCom_.img[350], i);
			}
		}

		//========================================================
		// マップ切り替え
		//========================================================
		/// <summary>
		/// マップを切り替える
		/// </summary>
		/// <param name="isTownField">今いるのが街かどうか</param>
		/// <param name="mapIndex">行き先 (TownForm.TOWN_MAPINDEX は街)</param>
		public void ChangeMap(bool isTownField, int mapIndex)
		{
			int oldMapIndex = nowMapIndex_;
			if (mapIndex == TownForm.TOWN_MAPINDEX)
			{
				if (!isTownField)
				{
					apdat_.frmGame_.ChangeMap(true, mapIndex, oldMapIndex);
				}
			}
			else if (isTownField)
			{
				apdat_.frmTown_.GoMainForm(mapIndex);
			}
			else
			{
				nowMapIndex_ = mapIndex;
				apdat_.frmGame_.ChangeMap(false, mapIndex, oldMapIndex);
			}
			cnt_mapChange_ = LEFTTOP_STORE_INFO_ANIME[LEFTTOP_STORE_INFO_ANIME.Length - 1];
		}

		/// <summary>
		/// マップ切り替え中の表示 (左右の行き先)
		/// </summary>
		public void Draw_changeMap(Graphics g)
		{
			int mapNum = apdat_.maps_ != null ? apdat_.maps_.Length : 0;
			if (mapNum == 0)
			{
				return;
			}
			int now = isTownField_ ? TownForm.TOWN_MAPINDEX : nowMapIndex_;
			int prev;
			int next;
			if (now == TownForm.TOWN_MAPINDEX)
			{
				prev = mapNum - 1;
				next = 0;
			}
			else
			{
				prev = (now == 0) ? TownForm.TOWN_MAPINDEX : now - 1;
				next = (now == mapNum - 1) ? TownForm.TOWN_MAPINDEX : now + 1;
			}
			GameView view = GameView.GetInstance();
			int w = view.GetGameWidth();
			int y = view.GetGameHeight() - 48;
			g.SetColor(Graphics.GetColorOfRGB(239, 228, 176));
			g.FillRect(0, y, w, 20);
			g.SetColor(Graphics.GetColorOfRGB(107, 109, 107));
			g.DrawString("◀" + GetChangeMapName(prev), 4, y + 4);
			g.DrawString(GetChangeMapName(now), w / 2, y + 4, Graphics.HCENTER);
			g.DrawString(GetChangeMapName(next) + "▶", w - 4, y + 4, Graphics.RIGHT);
		}

		private string GetChangeMapName(int mapIndex)
		{
			if (mapIndex == TownForm.TOWN_MAPINDEX)
			{
				return "街";
			}
			return (mapIndex + 1) + "号店";
		}

		/// <summary>
		/// 街のマスの建物に合わせて、空き地・公園・自店舗の店データを揃える
		/// </summary>
		public void Update_storeList()
		{
			for (int y = 0; y < apdat_.mapchipTown_.Length; y++)
			{
				for (int x = 0; x < apdat_.mapchipTown_[y].Length; x++)
				{
					MapchipTown mapchipTown = apdat_.mapchipTown_[y][x];
					MapchipTownData mapchipTownData = mapchipTown.GetMapchipTownData();
					TownTenantData tenant = mapchipTownData.GetTownTenantData();
					int type = Store.TYPE_NONE;
					if (tenant != null && mapchipTownData.dataIndex_ == 0)
					{
						if (tenant == TownTenantData.townTenantData_myStore)
						{
							type = Store.TYPE_STORE_MY;
						}
						else if (tenant == TownTenantData.townTenantData_vacant)
						{
							type = Store.TYPE_VACANT;
						}
						else if (TownTenantData.townTenantData_parkList != null && TownTenantData.townTenantData_parkList.IndexOfFast(tenant) != -1)
						{
							type = Store.TYPE_PARK;
						}
					}
					Store store = mapchipTown.store_;
					if (store != null)
					{
						if (store.type_ == type || store.type_ == Store.TYPE_STORE_RIVAL || store.type_ == Store.TYPE_STORE_MY)
						{
							continue;
						}
						if (type == Store.TYPE_STORE_MY)
						{
							// 空き地などから自店舗になった
							Store.Build_store(type, x, y, store);
							continue;
						}
						StoreWithdrawal(store, false);
					}
					// 店のない自店舗のマスは任せたお店 (自店舗は出店で建つ)
					if (type != Store.TYPE_NONE && type != Store.TYPE_STORE_MY)
					{
						Store.Build_store(type, x, y, null);
					}
				}
			}
		}

		//========================================================
		// フレーム・画像
		//========================================================
		/// <summary>
		/// 描画が遅れている時、1回の描画あたりの更新回数を増やしてゲームの速さを保つ
		/// </summary>
		public void CheckFpsBoost()
		{
			long now = JSystem.CurrentTimeMillis();
			if (fpsCheckTime_ == 0)
			{
				fpsCheckTime_ = now;
				fpsCheckFrame_ = 0;
				return;
			}
			fpsCheckFrame_++;
			if (fpsCheckFrame_ < 40)
			{
				return;
			}
			int targetFps = System.Math.Max(formMan_.GetTargetFps(), 1);
			long msPerFrame = (now - fpsCheckTime_) / fpsCheckFrame_;
			fpsCheckTime_ = now;
			fpsCheckFrame_ = 0;
			// 1回の描画で進めたい更新回数 (4回の描画あたり)
			int updates = (int)AppData.Clamp(msPerFrame * UPDATE_FPS * 4 / 1000, 4L, 12L);
			if (msPerFrame * targetFps * 2 < 3000)
			{
				updates = 4;
			}
			int[] list = new int[4];
			for (int i = 0; i < list.Length; i++)
			{
				list[i] = updates / 4 + ((i < updates % 4) ? 1 : 0);
			}
			frameSkipList_ = list;
			frameSkipCount_ = frameSkipCount_ % frameSkipList_.Length;
		}

		/// <summary>
		/// マップの切り替えなどで、表示するマップの画像を読み込み直す
		/// </summary>
		public void Set_imgLoadState()
		{
			imgLoadState_ = 1;
		}

		/// <summary>
		/// 読み込みが必要なら、表示するマップの画像を一度ずつ参照して読み込ませる
		/// </summary>
		public void Draw_imgLoadStr()
		{
			if (imgLoadState_ == 0)
			{
				return;
			}
			imgLoadState_ = 0;
			ResourceManager[] resList = isTownField_
				? new ResourceManager[] { apdat_.resMapChipTown_, apdat_.resMapChipTownNight_ }
				: new ResourceManager[] { apdat_.resMapChip_, apdat_.resMapChipNight_ };
			for (int i = 0; i < resList.Length; i++)
			{
				if (resList[i] == null || resList[i].img == null)
				{
					continue;
				}
				for (int j = 0; j < resList[i].img.Length; j++)
				{
					if (resList[i].img[j] != null)
					{
						resList[i].img[j].GetWidth();
					}
				}
			}
		}

		//========================================================
		// 描画の部品
		//========================================================
		/// <summary>
		/// アイコンの描画 (iconType: resCom_ のセブ番号、icon: そのコマ)
		/// </summary>
		public static void Draw_icon(Graphics g, int x, int y, int iconType, int icon)
		{
			AppData apdat = AppData.GetInstance();
			apdat.resCom_.seb[iconType].DrawFrame(g, x, y, apdat.resCom_.img, icon);
		}

		/// <summary>
		/// 左端・中央(repeatW ごとに繰り返し)・右端の3つに分けて画像を描く
		/// </summary>
		public void Draw_repeatImg(Graphics g, Image img, int repeatW,
			int x1, int y1, int sx1, int sy1, int w1, int h1,
			int x2, int y2, int sx2, int sy2, int w2, int h2,
			int x3, int y3, int sx3, int sy3, int w3, int h3)
		{
			g.DrawImage(img, x1, y1, sx1, sy1, w1, h1);
			if (repeatW > 0)
			{
				for (int dx = 0; dx < w2; dx += repeatW)
				{
					g.DrawImage(img, x2 + dx, y2, sx2, sy2, System.Math.Min(repeatW, w2 - dx), h2);
				}
			}
			g.DrawImage(img, x3, y3, sx3, sy3, w3, h3);
		}

		/// <summary>
		/// 画面の選択キーを受け取る情報表示(実績・評判UP・月報)が出ているか
		/// </summary>
		public bool ChOpenInfoWindow()
		{
			return historyAchieveList_.Size() > 0
				|| reputationUp_[0] == 1
				|| monthReport_[0] == 1
				|| mrRivalCommon_[0] != 0
				|| mrGetItemParam_[0] != 0;
		}

		//========================================================
		// ポイント・評判
		//========================================================
		public void AddResearchPoint(int type, int add)
		{
			researchPoint_[type] = AppData.Clamp(researchPoint_[type] + add, 0, 99999);
		}

		public bool ChPayResearchPoint(int type, int cost)
		{
			return researchPoint_[type] >= cost;
		}

		/// <summary>
		/// 評判を上げ、実績表示と評判UP表示に登録する
		/// </summary>
		public void Regist_historyAchieveStoreReputation(int add, int reputationAddType)
		{
			int oldReputation = shopManageP_[18];
			AddStoreReputaion(add, reputationAddType, 0);
			int nowReputation = shopManageP_[18];
			historyAchieveList_.AddElement(new int[] { 0, 0, 0, 1, oldReputation, nowReputation, add });
			if (reputationUp_[0] == 0)
			{
				reputationUp_[0] = 1;
				reputationUp_[1] = 0;
				reputationUp_[2] = 0;
				reputationUp_[3] = oldReputation;
				reputationUp_[4] = oldReputation;
				reputationUp_[5] = nowReputation;
				reputationUp_[6] = add;
			}
			else
			{
				reputationUp_[5] = nowReputation;
				reputationUp_[6] += add;
			}
		}

		/// <summary>
		/// 招待して来店した客がもういなければ、招待を終える
		/// </summary>
		public void ChExistInviteGuest()
		{
			if (invite_[INVITE_0_FLAG] != 2)
			{
				return;
			}
			for (int i = 0; i < apdat_.maps_.Length; i++)
			{
				FastVector humans = apdat_.maps_[i].GetHumans();
				for (int j = 0; j < humans.Size(); j++)
				{
					Human human = (Human)humans.ElementAt(j);
					if (human.charaType_ == 0 && human.charaDataId_ == invite_[INVITE_1_HUMAN_INDEX])
					{
						return;
					}
				}
			}
			invite_[INVITE_0_FLAG] = 0;
		}
	}
}
