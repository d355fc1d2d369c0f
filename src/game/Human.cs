using data;
using form;
using kairo.unity.m3d4.util3d;
using kairo.unity.ui;
using kairo.unity.util;
using main;

namespace game {
	/// <summary>
	/// お店のマップにいる人物 (お客様・店員・通行人)
	/// </summary>
	public class Human {
		//--------------------------------------------------
		// 定数
		//--------------------------------------------------
		/// <summary>GuestData.GetParam() の体力</summary>
		public const int PARAM_0_PHYSICAL = 0;
		/// <summary>持ち物アイコンの番号</summary>
		public const int HAVE_OBJ_ICON_NO_0 = 0;
		/// <summary>吹き出し画像の幅</summary>
		public const int FUKIDASHI_IMG_WIDTH = 30;

		/// <summary>スクリプトのコマンド ([0] がコマンド、以降が引数)</summary>
		private const int COMMAND_WAIT = 0;
		private const int COMMAND_WAITSTOP = 1;
		private const int COMMAND_FLAGOFF = 2;
		private const int COMMAND_GOTENANTREGIST = 3;
		private const int COMMAND_ACTSHOPGOENTRANCE = 4;
		private const int COMMAND_MOVEMOVABLEPOS = 5;
		private const int COMMAND_CHANGEWORKPHASE = 6;
		private const int COMMAND_CHANGESEB = 7;
		private const int COMMAND_MINICLASSROOMDANCE = 8;
		private const int COMMAND_CHANGESHELFSTATE = 9;
		private const int COMMAND_COUNTUSESHELF = 10;
		private const int COMMAND_REGISTBUYINTERESTMETER = 11;
		private const int COMMAND_DELETESHELFUSERLIST = 12;
		private const int COMMAND_ACTSHELFFINISH = 13;
		private const int COMMAND_GOHOME = 14;

		/// <summary>吹き出しのアイコンの種類 (UserData.Draw_icon)</summary>
		private const int COOKICON_ICON_TYPE = 20;

		/// <summary>アニメーション (seb) の名前</summary>
		public static readonly string[] SEB_NAME = {
			"walk",
			"walk_cart",
			"walk_have",
			"get",
			"sit",
			"eat",
			"stand",
			"pay",
			"sleep",
			"cheer",
			"cheer2",
			"cheer3",
			"talk",
			"happy",
			"sad",
			"wait",
			"c_bow",
			"c_clean",
			"c_cook",
			"c_barker",
			"c_barker_goods",
			"bicycle_move",
		};

		/// <summary>seb ごとのアニメーション (各コマの終わりのフレーム)</summary>
		public static readonly int[][] HUMAN_ANIME = {
			new int[]{ 4, 8, 12, 16 },
			new int[]{ 4, 8, 12, 16 },
			new int[]{ 4, 8, 12, 16 },
			new int[]{ 6, 12 },
			new int[]{ 20, 40 },
			new int[]{ 8, 16, 24, 32 },
			new int[]{ 20, 40 },
			new int[]{ 6, 12 },
			new int[]{ 20, 40 },
			new int[]{ 4, 8, 12, 16 },
			new int[]{ 4, 8, 12, 16 },
			new int[]{ 4, 8, 12, 16 },
			new int[]{ 8, 16 },
			new int[]{ 4, 8, 12, 16 },
			new int[]{ 8, 16 },
			new int[]{ 20, 40 },
			new int[]{ 6, 12, 18, 24 },
			new int[]{ 6, 12, 18, 24 },
			new int[]{ 4, 8, 12, 16 },
			new int[]{ 6, 12, 18, 24 },
			new int[]{ 6, 12, 18, 24 },
			new int[]{ 4, 8, 12, 16 },
		};

		/// <summary>持ち物 (-1 なし)</summary>
		public static readonly int[] HAVEOBJ_CH_ID = { -1, 0, 1 };
		public static readonly string[] HAVEOBJ_CH_NAME = { "なし", "カート", "かご" };
		/// <summary>持ち物の位置 [持ち物][向き][コマ]{x, y}</summary>
		private static readonly int[][][][] HAVEOBJ_POS = {
			MakePosTable(12, -4, new int[]{ 0, 0, 0, 0 }),
			MakePosTable(7, -12, new int[]{ 0, -1, 0, -1 }),
		};

		/// <summary>顔の位置 [向き][コマ]{x, y}</summary>
		public static readonly int[][][] face_walk_pos = MakePosTable(0, -24, new int[]{ 0, -1, 0, -1 });
		public static readonly int[][][] face_walkC_pos = MakePosTable(1, -24, new int[]{ 0, -1, 0, -1 });
		public static readonly int[][][] face_get_pos = MakePosTable(2, -20, new int[]{ 0, 2 });
		public static readonly int[][][] face_sit_pos = MakePosTable(0, -18, new int[]{ 0, 0 });
		public static readonly int[][][] face_cheer_pos = MakePosTable(0, -26, new int[]{ 0, -2, -3, -2 });
		public static readonly int[][][] face_c_bow_pos = MakePosTable(2, -22, new int[]{ 0, 2, 4, 2 });
		public static readonly int[][][] face_c_clean_pos = MakePosTable(1, -23, new int[]{ 0, 1, 0, 1 });
		public static readonly int[][][] face_c_cook_pos = MakePosTable(0, -24, new int[]{ 0, -1, 0, -1 });
		public static readonly int[][][] face_c_barker_pos = MakePosTable(0, -25, new int[]{ 0, -1, -2, -1 });
		public static readonly int[][][] face_c_barker_goods_pos = MakePosTable(0, -25, new int[]{ 0, -1, -2, -1 });
		public static readonly int[][][] face_bicycle_move_pos = MakePosTable(0, -28, new int[]{ 0, 0, -1, 0 });

		/// <summary>商品の位置 [向き][コマ]{x, y}</summary>
		public static readonly int[][][] CART_GOODS_POS = MakePosTable(12, -10, new int[]{ 0, 0, 0, 0 });
		public static readonly int[][][] ONEHANDS_GOODS_POS = MakePosTable(6, -10, new int[]{ 0, -1, 0, -1 });
		public static readonly int[][][] EAT_GOODS_POS = MakePosTable(4, -16, new int[]{ 0, -2, 0, -2 });
		public static readonly int[][][] GET_GOODS_POS = MakePosTable(8, -6, new int[]{ 0, 2 });
		public static readonly int[][][] CHEER_GOODS_POS = MakePosTable(6, -22, new int[]{ 0, -2, -3, -2 });
		/// <summary>両手に持つ商品の位置 [手][向き]{x, y}</summary>
		public static readonly int[][][] BOTHHANDS_GOODS_POS = {
			new int[][]{ new int[]{ -6, -12 }, new int[]{ -3, -12 }, new int[]{ -6, -12 }, new int[]{ -9, -12 } },
			new int[][]{ new int[]{ 6, -12 }, new int[]{ 9, -12 }, new int[]{ 6, -12 }, new int[]{ 3, -12 } },
		};

		/// <summary>汗エフェクトの位置 [向き/2][コマ]{x, y}</summary>
		public static readonly int[][][] EF_SWEAT_OFF = {
			new int[][]{ new int[]{ 6, -30 }, new int[]{ 7, -28 }, new int[]{ 8, -26 } },
			new int[][]{ new int[]{ -6, -30 }, new int[]{ -7, -28 }, new int[]{ -8, -26 } },
		};

		//--------------------------------------------------
		// デバッグ
		//--------------------------------------------------
		/// <summary>ドロップアイテムを必ず宝箱にする</summary>
		public static bool DROPTRESURE_FORCEFALL = false;
		/// <summary>店員のパラメータを最大にする (0 / 1)</summary>
		public static int DEBUG_CH_PARAM_MAX = 0;
		/// <summary>エラー発生行</summary>
		public static int E_LINE = 0;

		static AppData apdat_;
		/// <summary>吹き出しの顔の表示用</summary>
		static Human fukidashiHuman_;

		//--------------------------------------------------
		// 人物
		//--------------------------------------------------
		public int uid_;
		/// <summary>0 お客様 / 1 店員 / 2 通行人</summary>
		public int charaType_;
		/// <summary>お客様の GuestData 番号 (店員は -1)</summary>
		public int charaDataId_;
		/// <summary>店員の GuestData</summary>
		public GuestData clerkData_;
		public int gender_;
		public Map map_;
		public Group group_;
		/// <summary>グループ内で何番目に来たか</summary>
		public int groupOlder_;
		public int flag_;

		// 位置
		/// <summary>0..3</summary>
		public int direct_;
		public Vector3D pos_;
		/// <summary>マップチップ単位の位置</summary>
		public int[] address_;
		/// <summary>半マス単位の位置</summary>
		public int[] address2_;
		public int[] screen_pos_;
		public int[] old_screen_pos_;
		public int[] camera_pos;

		// 状態・アニメーション
		public int state_;
		public int stateCnt_;
		public int seb_;
		public int sebCnt_;
		public int animeIndex_;
		public int faceImg_;
		public int bodyImg_;
		public int scale_;
		public int moveSlowCnt_;

		// 行動
		/// <summary>行動スクリプト (int[]{コマンド, 引数...} の並び)</summary>
		public FastVector script_;
		/// <summary>AddCommand* の挿入位置 (-1 末尾に追加)</summary>
		public int insertScriptIndex_;
		public int goState_;
		public int shoppingState_;
		public int workId_;
		public Shelf work_shelf_;
		public int taskState_;
		public int taskStateCnt_;
		public int[] clerk_outWorkArea_;

		// 経路
		/// <summary>通る半マス位置 (int[2]) の並び</summary>
		public FastVector routeData_;
		public int routeIndex_;
		public int[] routeLastAddress_;

		// 買い物
		/// <summary>買い物の気分 ([2] 元気さ)</summary>
		public int[] buyInterestMeter_;
		/// <summary>買った物 int[]{棚uid, 値段, 商品ID(-1 なし), 個数}</summary>
		public FastVector buyList_;
		public int haveMoney_;
		public int haveMoneyMax_;
		/// <summary>持ち物 (HAVEOBJ_CH_ID, -1 なし)</summary>
		public int haveObj_;
		/// <summary>持ち物アイコン [番号]{アイコン, 値}</summary>
		public int[][] haveIconValue_;
		/// <summary>招待客のハート表示 (招待客以外は null)</summary>
		public int[] inviteHeart_;

		// 描画
		int drawFaceImg_;
		int drawBodyImg_;
		int drawSeb_;
		int drawAnimeIndex_;
		int drawSebCnt_;
		int drawScale_;

		//--------------------------------------------------
		// 行動 (Control / Update の中だけで使う)
		//--------------------------------------------------
		/// <summary>state_: 0 行動中 / 1 マップから出た (削除してよい)</summary>
		private const int STATE_0_NORMAL = 0;
		private const int STATE_1_EXIT = 1;

		/// <summary>shoppingState_ (30 はミニ教室の開始待ち、Shelf が見る)</summary>
		private const int SHOPPING_0_OUTSIDE = 0;
		private const int SHOPPING_10_INSTORE = 10;
		private const int SHOPPING_20_REGISTER = 20;
		private const int SHOPPING_30_MINICLASSROOM = 30;
		private const int SHOPPING_40_GOHOME = 40;

		/// <summary>workId_ (店員の仕事。UserData.AppearClerk が入れる 201 は出勤直後で、スクリプトが終われば WORKID_NONE に戻る)</summary>
		public const int WORKID_NONE = 0;
		public const int WORKID_STOCK = 1;
		public const int WORKID_REGI = 2;
		public const int WORKID_PICKUP = 3;
		public const int WORKID_REST = 4;
		public const int WORKID_WALK = 5;
		public const int WORKID_MINICLASSROOM = 6;
		public const int WORKID_ROOM = 7;
		public const int WORKID_COOK = 8;
		public const int WORKID_SERVE = 9;

		/// <summary>taskState_ (仕事の段階。11 と 29 はミニ教室で Shelf が入れる)</summary>
		private const int TASK_0_GO = 0;
		public const int TASK_1_WORK = 1;

		/// <summary>flag_ のビット</summary>
		private const int FLAG_HIDE = 1;
		private const int FLAG_INSTORE = 1 << 6;
		private const int FLAG_BICYCLE = 8192;
		private const int FLAG_MOBILEWALK = 262144;
		private const int FLAG_NOTPAY = 1 << 20;

		/// <summary>Control の中だけのコマンド</summary>
		private const int COMMAND_ENTERSTORE = 15;
		private const int COMMAND_GOSHELF = 16;
		private const int COMMAND_USESHELF = 17;
		private const int COMMAND_BUYGOODS = 18;
		private const int COMMAND_PAY = 19;
		private const int COMMAND_PAYFINISH = 20;
		private const int COMMAND_EXIT = 21;
		private const int COMMAND_STOCK = 22;
		private const int COMMAND_STOCKFINISH = 23;
		private const int COMMAND_REGIWORK = 24;
		private const int COMMAND_PICKITEM = 25;
		private const int COMMAND_PICKFINISH = 26;
		private const int COMMAND_REST = 27;
		private const int COMMAND_GOADDRESS = 28;
		private const int COMMAND_GOPOS = 29;
		private const int COMMAND_WAITSHELF = 30;
		private const int COMMAND_PARK = 31;
		private const int COMMAND_RECRUIT = 32;
		private const int COMMAND_ROOMWORK = 33;
		private const int COMMAND_COOK = 34;
		private const int COMMAND_SERVETAKE = 35;
		private const int COMMAND_SERVEPUT = 36;

		/// <summary>売上の記録の番号 (UserData.RecordAddMoney)</summary>
		private const int RECORD_0_SALES = 0;
		/// <summary>1 フレームに進む距離 (ミニノード 1 つが 50)</summary>
		private const int MOVE_SPEED = 4;
		private const int MOVE_SPEED_RUN = 6;
		private const int MOVE_SPEED_BICYCLE = 7;
		/// <summary>開店前に入ったお客様が待つ (WAITOPEN_TIME フレームを WAITOPEN_MAX 回まで)</summary>
		private const int WAITOPEN_TIME = 60;
		private const int WAITOPEN_MAX = 60;
		/// <summary>1 回の来店で寄る棚の上限</summary>
		private const int VISIT_MAX = 8;
		/// <summary>レジで払う時間 (店員がいる / いない)</summary>
		private const int PAY_TIME_CLERK = 15;
		private const int PAY_TIME_SELF = 45;
		/// <summary>買い物を終えたお客様がハートを落とす率 (%)</summary>
		private const int DROP_HEART_RATE = 30;
		/// <summary>店員の体力の消費 (仕事 1 回)</summary>
		private const int WORK_PHYSICAL_COST = 2;
		/// <summary>控室での 1 フレームの体力の回復 (最大の 1/REST_RECOVER_DIV)</summary>
		private const int REST_RECOVER_DIV = 300;
		/// <summary>店員部屋で続けて働く回数</summary>
		private const int ROOMWORK_NUM = 5;

		/// <summary>残りの待ちフレーム</summary>
		private int waitCnt_;
		/// <summary>実行中のコマンド (後に続くコマンドを差し込む位置)</summary>
		private int[] nowCommand_;
		/// <summary>GOPOS の行き先</summary>
		private Vector3D goPos_ = new Vector3D();
		private bool isGoPos_;
		/// <summary>寄った棚の uid</summary>
		private FastVector visitShelfList_ = new FastVector();
		/// <summary>買い物の回数と上限</summary>
		private int shoppingCnt_;
		private int shoppingMax_;
		/// <summary>開店を待った回数</summary>
		private int waitOpenCnt_;
		/// <summary>ハートをもらって気になっている棚 (-1 なし)</summary>
		private int interestShelfUid_ = -1;
		/// <summary>店員が拾いに行くアイテムの uid (-1 なし)</summary>
		public int workItemUid_ = -1;
		/// <summary>店員が運んでいる料理 (Shelf.cookList_ の 1 件、null なし)</summary>
		private int[] carryCook_;

		public Human() {
			if (apdat_ == null) {
				apdat_ = AppData.GetInstance();
			}
			pos_ = new Vector3D();
			address_ = new int[2];
			address2_ = new int[2];
			screen_pos_ = new int[2];
			old_screen_pos_ = new int[2];
			camera_pos = new int[2];
			script_ = new FastVector();
			routeData_ = new FastVector();
			routeLastAddress_ = new int[2];
			buyInterestMeter_ = new int[3];
			buyList_ = new FastVector();
			haveIconValue_ = new int[][] { new int[2], new int[2] };
			insertScriptIndex_ = -1;
			workId_ = -1;
			haveObj_ = -1;
			scale_ = 100;
		}

		/// <param name="objType">0 お客様 / 1 店員 / 2 通行人</param>
		/// <param name="uid">GetHumanUniqueId()</param>
		/// <param name="guestDataId">お客様の GuestData 番号 (店員は -1)</param>
		public void Init(int objType, int uid, int guestDataId, Map map) {
			charaType_ = objType;
			uid_ = uid;
			charaDataId_ = guestDataId;
			clerkData_ = null;
			map_ = map;
			group_ = null;
			groupOlder_ = 0;
			flag_ = 0;
			direct_ = 0;
			state_ = STATE_0_NORMAL;
			stateCnt_ = 0;
			seb_ = 0;
			sebCnt_ = 0;
			animeIndex_ = 0;
			scale_ = 100;
			moveSlowCnt_ = 0;
			script_.RemoveAllElements();
			insertScriptIndex_ = -1;
			goState_ = 0;
			shoppingState_ = SHOPPING_0_OUTSIDE;
			workId_ = -1;
			work_shelf_ = null;
			taskState_ = TASK_0_GO;
			taskStateCnt_ = 0;
			clerk_outWorkArea_ = null;
			routeData_.RemoveAllElements();
			routeIndex_ = 0;
			for (int i = 0; i < buyInterestMeter_.Length; i++) {
				buyInterestMeter_[i] = 0;
			}
			buyList_.RemoveAllElements();
			haveMoney_ = 0;
			haveMoneyMax_ = 0;
			haveObj_ = -1;
			for (int i = 0; i < haveIconValue_.Length; i++) {
				haveIconValue_[i][0] = -1;
				haveIconValue_[i][1] = 0;
			}
			inviteHeart_ = null;
			waitCnt_ = 0;
			nowCommand_ = null;
			isGoPos_ = false;
			visitShelfList_.RemoveAllElements();
			shoppingCnt_ = 0;
			shoppingMax_ = 0;
			waitOpenCnt_ = 0;
			interestShelfUid_ = -1;
			workItemUid_ = -1;
			carryCook_ = null;
		}

		/// <summary>
		/// 店員は自分の GuestData、お客様・通行人は guestData_[charaDataId_]
		/// </summary>
		public GuestData GetGuestData() {
			if (clerkData_ != null) {
				return clerkData_;
			}
			if (charaDataId_ < 0) {
				return null;
			}
			return apdat_.guestData_[charaDataId_];
		}

		/// <summary>
		/// マップ内で使われていない一番小さい人物番号
		/// </summary>
		public static int GetHumanUniqueId(Map map) {
			int uid = 0;
			bool isUsed = true;
			while (isUsed) {
				isUsed = false;
				for (int i = 0; i < map.humans_.Size(); i++) {
					Human human = (Human)map.humans_.ElementAt(i);
					if (human.uid_ == uid) {
						isUsed = true;
						uid++;
						break;
					}
				}
			}
			return uid;
		}

		/// <summary>
		/// 店員をマップから消す (棚の利用者・グループ・人物リストから外す)
		/// </summary>
		public static void DeleteClerk(Human human) {
			Map map = human.map_;
			if (map == null) {
				return;
			}
			FastVector shelfList = map.GetShelfList();
			for (int i = 0; i < shelfList.Size(); i++) {
				Shelf shelf = (Shelf)shelfList.ElementAt(i);
				shelf.userList_.RemoveElementFast(human);
				if (human.group_ != null) {
					shelf.userGroupList_.RemoveElementFast(human.group_);
				}
			}
			if (human.group_ != null) {
				human.group_.ChangeState(1);
				map.GetGroups().RemoveElementFast(human.group_);
			}
			map.GetHumans().RemoveElementFast(human);
			map.GetClerkList().RemoveElementFast(human);
			human.work_shelf_ = null;
		}

		//--------------------------------------------------
		// 毎フレームの処理
		//--------------------------------------------------
		/// <summary>
		/// スクリプトの実行 (歩く・買う・働く)。true を返すと管理不要として削除される
		/// </summary>
		public bool Control() {
			E_LINE = 1;
			if (state_ == STATE_1_EXIT) {
				return true;
			}
			if (IsFollower()) {
				return false;
			}
			if (IsMoving()) {
				return false;
			}
			if (waitCnt_ > 0) {
				waitCnt_--;
				if (waitCnt_ > 0) {
					return false;
				}
			}
			for (int loop = 0; loop < 20; loop++) {
				if (script_.Size() == 0) {
					E_LINE = 2;
					Think();
					if (script_.Size() == 0) {
						break;
					}
				}
				int[] command = (int[])script_.ElementAt(0);
				E_LINE = 100 + command[0];
				nowCommand_ = command;
				bool isFinish = ExecCommand(command);
				nowCommand_ = null;
				insertScriptIndex_ = -1;
				if (state_ == STATE_1_EXIT) {
					return true;
				}
				if (!isFinish) {
					break;
				}
				// コマンドの中でスクリプトが消されていることもある
				int index = script_.IndexOfFast(command);
				if (index != -1) {
					script_.RemoveElementAt(index);
				}
				if (IsMoving() || waitCnt_ > 0) {
					break;
				}
			}
			return false;
		}

		/// <summary>
		/// 移動とアニメーションの更新。true を返すと削除される
		/// </summary>
		public bool Update() {
			if (state_ == STATE_1_EXIT) {
				return true;
			}
			stateCnt_++;
			if (IsFollower()) {
				Update_follow();
			}
			else if (routeIndex_ < routeData_.Size()) {
				int[] next = (int[])routeData_.ElementAt(routeIndex_);
				if (MoveTo(next[0] * 50 + 25, next[1] * 50 + 25)) {
					routeIndex_++;
					if (routeIndex_ >= routeData_.Size()) {
						StopMove();
						Arrive();
					}
				}
			}
			else if (isGoPos_) {
				if (MoveTo(goPos_.x_, goPos_.z_)) {
					StopMove();
					Arrive();
				}
			}
			sebCnt_++;
			animeIndex_ = GetAnimeIndex(AppData.Clamp(seb_, 0, HUMAN_ANIME.Length - 1), sebCnt_);
			Update_posInfo();
			return false;
		}

		/// <summary>
		/// 画面内なら Z ソート描画に登録する (種類 1、番号 index = map.GetHumans() の何番目か)
		/// </summary>
		public void Draw(Graphics g, int index) {
			if (BitUtil.Check(flag_, FLAG_HIDE)) {
				return;
			}
			UserData.ConvertGlobalToCamera(pos_, camera_pos);
			if (AppData.ChRectHitRect(camera_pos[0] - 20, camera_pos[1] - 50, 40, 60, GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H) == false) {
				return;
			}
			GuestData guestData = GetGuestData();
			faceImg_ = guestData.faceImg_;
			bodyImg_ = guestData.bodyImg_;
			if (charaType_ == GuestData.GUEST_CHARATYPE_CLERK) {
				bodyImg_ = GuestData.GetBodyImg(guestData.gender_, guestData.clerkInfo_[GuestData.CLERKINFO_BODY]);
			}
			SetDrawParam(faceImg_, bodyImg_, seb_, animeIndex_, sebCnt_, scale_);
			apdat_.InsertGameObject(1, index, camera_pos[1], 0, 0, 0, camera_pos[0], camera_pos[1], 255);
		}

		/// <summary>
		/// Draw_human() で描く内容を決める
		/// </summary>
		public void SetDrawParam(int faceImg, int bodyImg, int seb, int animeIndex, int sebCnt, int scale) {
			drawFaceImg_ = faceImg;
			drawBodyImg_ = bodyImg;
			drawSeb_ = seb;
			drawAnimeIndex_ = animeIndex;
			drawSebCnt_ = sebCnt;
			drawScale_ = scale;
		}

		public void Draw_human(Graphics g, int x, int y, bool isDisp) {
			Draw_human(g, x, y, isDisp, false);
		}

		/// <summary>
		/// 体は seb[アニメーション] のコマ (体の画像, 向き, コマ)、顔は seb[SEB_NAME.Length] のコマ (顔の画像, 向き)
		/// </summary>
		/// <param name="isDisp">true 画面表示用 (マップにいない人物)</param>
		/// <param name="isHead">true 顔だけ</param>
		public void Draw_human(Graphics g, int x, int y, bool isDisp, bool isHead) {
			if (!isDisp && BitUtil.Check(flag_, FLAG_HIDE)) {
				return;
			}
			ResourceManager res = (charaType_ == GuestData.GUEST_CHARATYPE_CLERK) ? apdat_.resClerk_ : apdat_.resHuman_;
			int seb = AppData.Clamp(drawSeb_, 0, HUMAN_ANIME.Length - 1);
			int animeNum = HUMAN_ANIME[seb].Length;
			int animeIndex = AppData.Clamp(drawAnimeIndex_, 0, animeNum - 1);
			if (!isHead) {
				res.seb[seb].DrawFrame(g, x, y, res.img, (drawBodyImg_ * 4 + direct_) * animeNum + animeIndex, -1);
			}
			int[] facePos = GetFacePos(seb, direct_, animeIndex);
			res.seb[SEB_NAME.Length].DrawFrame(g, x + facePos[0], y + facePos[1], res.img, drawFaceImg_ * 4 + direct_, -1);
		}

		/// <summary>
		/// 体力の回復メーター (疲れているときは点滅)
		/// </summary>
		public void Draw_recoverPhysicalMeter(Graphics g, int x, int y, int frame) {
			GuestData guestData = GetGuestData();
			if (guestData.IsTired() && frame % 10 >= 5) {
				return;
			}
			int max = AppData.ClampMin(guestData.GetParam(PARAM_0_PHYSICAL), 1);
			int fill = 29 * AppData.Clamp(guestData.nowPhysical_, 0, max) / max;
			g.DrawImage(apdat_.resCom_.img[AppData.RESCOM_IMG_GAME_ENERGYBAR], x - 15, y, 0, 0, 31, 5);
			g.DrawImage(apdat_.resCom_.img[AppData.RESCOM_IMG_GAME_ENERGYBAR], x - 14, y + 1, 1, 5, fill, 3);
		}

		/// <summary>
		/// 財布のバーの幅
		/// </summary>
		public int GetWalletBarWidth() {
			return apdat_.resCom_.img[AppData.RESCOM_IMG_GAME_WALLETBAR].GetWidth();
		}

		/// <summary>
		/// 財布のバー (x は中心、残りの所持金の割合だけ中身を描く)
		/// </summary>
		public void Draw_walletBar(Graphics g, int x, int y) {
			Image img = apdat_.resCom_.img[AppData.RESCOM_IMG_GAME_WALLETBAR];
			int w = img.GetWidth();
			int h = img.GetHeight() / 2;
			g.DrawImage(img, x - w / 2, y, 0, 0, w, h);
			int fill = 0;
			if (haveMoneyMax_ > 0) {
				fill = (w - 2) * AppData.Clamp(haveMoney_, 0, haveMoneyMax_) / haveMoneyMax_;
			}
			g.DrawImage(img, x - w / 2 + 1, y + 1, 1, h, fill, h - 2);
		}

		//--------------------------------------------------
		// 状態
		//--------------------------------------------------
		public void ChangeSeb(int seb) {
			seb_ = seb;
			sebCnt_ = 0;
			animeIndex_ = 0;
		}

		public void ChangeTaskState(int taskState) {
			taskState_ = taskState;
			taskStateCnt_ = 0;
		}

		public void SetWorkId(int workId) {
			workId_ = workId;
		}

		public void SetHaveObj(int haveObj) {
			haveObj_ = haveObj;
		}

		public void SetHaveIconValue(int icon, int iconNo, int value) {
			haveIconValue_[iconNo][0] = icon;
			haveIconValue_[iconNo][1] = value;
		}

		/// <summary>
		/// 買った物の合計金額
		/// </summary>
		/// <param name="isClear">true 合計したあと買った物を消す</param>
		public int GetBuyListPrice(bool isClear) {
			int price = 0;
			for (int i = 0; i < buyList_.Size(); i++) {
				int[] buy = (int[])buyList_.ElementAt(i);
				price += buy[1];
			}
			if (isClear) {
				buyList_.RemoveAllElements();
			}
			return price;
		}

		/// <summary>
		/// 売上を受け取る (お金・記録・演出)
		/// </summary>
		/// <param name="sx">演出を出すスクリーン座標</param>
		/// <param name="isForce">true なら「自分では払わない」(flag_ 1&lt;&lt;20) でも受け取る</param>
		public void Proc_getIncome(int value, int sx, int sy, bool isForce) {
			if (value <= 0) {
				return;
			}
			if (!isForce && BitUtil.Check(flag_, FLAG_NOTPAY)) {
				return;
			}
			apdat_.AddMoney(value, RECORD_0_SALES);
			Store store = map_.store_;
			if (store != null) {
				store.RecordAddMoney(value);
				store.Update_btmMoneyParam(value);
			}
			UserData udat = UserData.GetInstance();
			if (!udat.isTownField_ && apdat_.GetNowMap() == map_) {
				apdat_.AddPopuupMessageSpObj(3, AppData.CommaSeparate(value), 0, value);
				int[] cpos = new int[2];
				UserData.ConvertScreenToCamera(new int[] { sx, sy }, cpos);
				apdat_.AddEffectAnime(AppData.EFID_GETMONEY, 0, 0, cpos[0], cpos[1] - 30, 0);
			}
		}

		/// <summary>
		/// 陳列・調理で店員が得る経験値 (商品 (調理中の料理) のレベル、なければ棚のレベルで決まる)
		/// </summary>
		public int GetShelfStockExp(Shelf shelf) {
			GoodsData goodsData = shelf.GetGoodsData();
			if (shelf.backyardP_ != null && shelf.backyardP_[Shelf.BYDP_GOODSDATA] >= 0) {
				goodsData = apdat_.goodsData_[shelf.backyardP_[Shelf.BYDP_GOODSDATA]];
			}
			int lv = shelf.GetShelfData().lv_;
			if (goodsData != null) {
				lv = goodsData.lv_;
			}
			return AppData.RateConvert(lv, 1, 99, 2, 40, true);
		}

		/// <summary>
		/// 棚への興味 (0 興味なし / 1 商品を買いたい / 2 使いたい設備)。店内で買い物中のお客様だけが興味を持つ
		/// </summary>
		public int GetUseInterestShelfMode(Shelf shelf) {
			if (charaType_ != GuestData.GUEST_CHARATYPE_CLIENT || state_ != STATE_0_NORMAL) {
				return 0;
			}
			if (!BitUtil.Check(flag_, FLAG_INSTORE) || shoppingState_ != SHOPPING_10_INSTORE) {
				return 0;
			}
			if (shelf.state_ == Shelf.STATE_BUILD || IsVisitShelf(shelf.uid_)) {
				return 0;
			}
			ShelfData shelfData = shelf.GetShelfData();
			if (shelfData.IsDisplayShelfData()) {
				if (shelf.GetGoodsData() == null || shelf.goods_[Shelf.GOODS_NUM] <= 0) {
					return 0;
				}
				return 1;
			}
			if (shelfData.GetMapchipData().spShelfInfo_ == 20) {
				return shelf.state_ == Shelf.STATE_MINICLASSROOM_RECRUIT ? 2 : 0;
			}
			if (Map.IsServeShelf(shelf)) {
				return GetServeCook(shelf) != null ? 1 : 0;
			}
			if (Map.IsGuestFacility(shelf)) {
				return 2;
			}
			return 0;
		}

		/// <summary>
		/// 棚・座席の利用をやめて帰る
		/// </summary>
		public void GoHome() {
			FastVector shelfList = map_.GetShelfList();
			for (int i = 0; i < shelfList.Size(); i++) {
				Shelf shelf = (Shelf)shelfList.ElementAt(i);
				shelf.userList_.RemoveElementFast(this);
				if (group_ != null && group_.IsLeader(this)) {
					shelf.userGroupList_.RemoveElementFast(group_);
				}
			}
			work_shelf_ = null;
			ClearScript();
			AddCommand(new int[] { COMMAND_GOHOME });
		}

		/// <summary>
		/// 招待客が帰ったら招待を終える
		/// </summary>
		public void Finish_inviteStore() {
			if (inviteHeart_ == null) {
				return;
			}
			inviteHeart_ = null;
			UserData udat = UserData.GetInstance();
			if (udat.invite_[UserData.INVITE_0_FLAG] == 2) {
				udat.invite_[UserData.INVITE_0_FLAG] = 0;
			}
		}

		//--------------------------------------------------
		// 行動の中身
		//--------------------------------------------------
		/// <summary>
		/// グループの 2 人目以降 (リーダーの歩いた跡について歩く)
		/// </summary>
		private bool IsFollower() {
			return group_ != null && group_.leader_ != null && group_.leader_ != this && group_.state_ == 0;
		}

		private bool IsMoving() {
			return routeIndex_ < routeData_.Size() || isGoPos_;
		}

		private void StopMove() {
			routeData_.RemoveAllElements();
			routeIndex_ = 0;
			isGoPos_ = false;
			goState_ = 0;
		}

		/// <summary>
		/// 店内にいるお客様か
		/// </summary>
		public bool IsInStore() {
			return charaType_ == GuestData.GUEST_CHARATYPE_CLIENT && BitUtil.Check(flag_, FLAG_INSTORE);
		}

		/// <summary>
		/// 仕事を待っている店員か (Map.Manage_clerk が仕事を割り当てる)
		/// </summary>
		public bool IsFreeClerk() {
			return charaType_ == GuestData.GUEST_CHARATYPE_CLERK && state_ == STATE_0_NORMAL && workId_ == WORKID_NONE && script_.Size() == 0
				&& !IsMoving() && waitCnt_ == 0 && !BitUtil.Check(flag_, FLAG_HIDE);
		}

		/// <summary>
		/// スクリプトが空になったときに次の行動を決める
		/// </summary>
		private void Think() {
			if (charaType_ == GuestData.GUEST_CHARATYPE_CLERK) {
				if (workId_ != WORKID_NONE) {
					EndWork();
				}
				return;
			}
			if (charaType_ == 2) {
				AddCommand(new int[] { COMMAND_GOHOME });
				return;
			}
			if (shoppingState_ == SHOPPING_0_OUTSIDE) {
				AddCommandActShopGoEntrance();
			}
			else if (shoppingState_ == SHOPPING_10_INSTORE || shoppingState_ == SHOPPING_30_MINICLASSROOM) {
				shoppingState_ = SHOPPING_10_INSTORE;
				ThinkShopping();
			}
			else {
				AddCommand(new int[] { COMMAND_GOHOME });
			}
		}

		/// <summary>
		/// 実行中のコマンドのすぐ後にコマンドを入れ始める
		/// </summary>
		private void BeginInsert() {
			int index = nowCommand_ != null ? script_.IndexOfFast(nowCommand_) : -1;
			insertScriptIndex_ = index != -1 ? index + 1 : -1;
		}

		private void EndInsert() {
			insertScriptIndex_ = -1;
		}

		/// <summary>
		/// コマンドを 1 つ実行する。false なら終わっていないので次のフレームでもう一度実行する
		/// </summary>
		private bool ExecCommand(int[] command) {
			Shelf shelf = null;
			switch (command[0]) {
			case COMMAND_WAIT:
				waitCnt_ = command[1];
				return true;
			case COMMAND_WAITSTOP:
				StopMove();
				if (IsWalkSeb(seb_)) {
					ChangeSeb(6);
				}
				waitCnt_ = command[1];
				return true;
			case COMMAND_FLAGOFF:
				flag_ = BitUtil.Off(flag_, command[1]);
				return true;
			case COMMAND_GOTENANTREGIST:
				if (command[1] == 9) {
					Cmd_passerGo();
				}
				else {
					BeginInsert();
					if (charaType_ == GuestData.GUEST_CHARATYPE_CLIENT && BitUtil.Check(flag_, FLAG_INSTORE)) {
						shoppingState_ = SHOPPING_10_INSTORE;
						ThinkShopping();
					}
					else if (charaType_ == GuestData.GUEST_CHARATYPE_CLIENT && shoppingState_ == SHOPPING_0_OUTSIDE) {
						AddCommandActShopGoEntrance();
					}
					else if (charaType_ != GuestData.GUEST_CHARATYPE_CLERK) {
						AddCommand(new int[] { COMMAND_GOHOME });
					}
					EndInsert();
				}
				return true;
			case COMMAND_ACTSHOPGOENTRANCE:
				Cmd_goEntrance();
				return true;
			case COMMAND_MOVEMOVABLEPOS:
				int[] movable = map_.GetNearPassableAddress2(address2_);
				if (movable != null) {
					StopMove();
					UserData.ConvertAddress2ToGlobal_center(movable, pos_);
					Update_posInfo();
				}
				return true;
			case COMMAND_CHANGEWORKPHASE:
				ChangeTaskState(command[1]);
				return true;
			case COMMAND_CHANGESEB:
				ChangeSeb(command[1]);
				return true;
			case COMMAND_MINICLASSROOMDANCE:
				// お客様の Wait(120) と同じ長さ踊る
				waitCnt_ = 120;
				return true;
			case COMMAND_CHANGESHELFSTATE:
				shelf = Shelf.GetShelfFromUid(command[1], map_);
				if (shelf != null) {
					shelf.ChangeState(command[2]);
				}
				return true;
			case COMMAND_COUNTUSESHELF:
				shelf = Shelf.GetShelfFromUid(command[1], map_);
				if (shelf != null) {
					shelf.CountGuestUse(this);
				}
				return true;
			case COMMAND_REGISTBUYINTERESTMETER:
				for (int i = 0; i < buyInterestMeter_.Length; i++) {
					if (command[1] != -1 && command[1] != i) {
						continue;
					}
					int value = command[3] == 1 ? buyInterestMeter_[i] + command[2] : command[2];
					buyInterestMeter_[i] = AppData.ClampMin(value, 0);
				}
				return true;
			case COMMAND_DELETESHELFUSERLIST:
				shelf = Shelf.GetShelfFromUid(command[1], map_);
				if (shelf != null) {
					shelf.userList_.RemoveElementFast(this);
					if (group_ != null && group_.IsLeader(this)) {
						shelf.userGroupList_.RemoveElementFast(group_);
					}
				}
				return true;
			case COMMAND_ACTSHELFFINISH:
				if (shoppingState_ == SHOPPING_30_MINICLASSROOM) {
					shoppingState_ = SHOPPING_10_INSTORE;
				}
				if (IsWalkSeb(seb_) || seb_ == 9) {
					ChangeSeb(6);
				}
				return true;
			case COMMAND_GOHOME:
				Cmd_goHome();
				return true;
			case COMMAND_ENTERSTORE:
				Cmd_enterStore();
				return true;
			case COMMAND_GOSHELF:
				shelf = Shelf.GetShelfFromUid(command[1], map_);
				if (shelf != null) {
					// 自転車で駐輪場へ行くときは通行人の道に限らない
					int seb = seb_;
					if (seb_ == 21 && shelf.GetShelfData().GetMapchipData().spShelfInfo_ == MapchipData.SP_SHELF_INFO_6_BICYCLE) {
						seb_ = 0;
					}
					bool isRoute = GoRoute(map_.GetShelfUseAddress2List(shelf), 0);
					seb_ = seb;
					if (!isRoute) {
						OnRouteFail(command[1]);
					}
				}
				return true;
			case COMMAND_USESHELF:
				Cmd_useShelf(command[1]);
				return true;
			case COMMAND_BUYGOODS:
				Cmd_buyGoods(command[1]);
				return true;
			case COMMAND_PAY:
				shelf = Shelf.GetShelfFromUid(command[1], map_);
				if (shelf == null) {
					PayBasket();
					return true;
				}
				FaceShelf(shelf);
				if (shelf.userGroupList_.IndexOfFast(group_) == -1) {
					shelf.userGroupList_.AddElement(group_);
				}
				ChangeSeb(7);
				waitCnt_ = map_.IsExistRegiClerk(shelf) ? PAY_TIME_CLERK : PAY_TIME_SELF;
				BeginInsert();
				AddCommand(new int[] { COMMAND_PAYFINISH, shelf.uid_ });
				EndInsert();
				return true;
			case COMMAND_PAYFINISH:
				PayBasket();
				shelf = Shelf.GetShelfFromUid(command[1], map_);
				if (shelf != null) {
					shelf.userGroupList_.RemoveElementFast(group_);
				}
				ChangeSeb(6);
				shoppingState_ = SHOPPING_40_GOHOME;
				return true;
			case COMMAND_EXIT:
				LeaveShelves();
				state_ = STATE_1_EXIT;
				return true;
			case COMMAND_STOCK:
				shelf = Shelf.GetShelfFromUid(command[1], map_);
				if (shelf == null || shelf.GetGoodsData() == null) {
					return true;
				}
				FaceShelf(shelf);
				ChangeTaskState(TASK_1_WORK);
				ChangeSeb(3);
				waitCnt_ = 10 + AppData.ClampMin(shelf.GetStockMax() - shelf.goods_[Shelf.GOODS_NUM], 0);
				BeginInsert();
				AddCommand(new int[] { COMMAND_STOCKFINISH, shelf.uid_ });
				EndInsert();
				return true;
			case COMMAND_STOCKFINISH:
				Cmd_stockFinish(command[1]);
				return true;
			case COMMAND_REGIWORK:
				shelf = Shelf.GetShelfFromUid(command[1], map_);
				if (shelf == null) {
					return true;
				}
				FaceShelf(shelf);
				ChangeTaskState(TASK_1_WORK);
				ChangeSeb(16);
				waitCnt_ = 300;
				return true;
			case COMMAND_PICKITEM:
				Item item = GetItem(command[1]);
				if (item == null) {
					return true;
				}
				ChangeTaskState(TASK_1_WORK);
				ChangeSeb(item.type_ == Item.TYPE_TRASH ? 17 : 3);
				waitCnt_ = item.type_ == Item.TYPE_TRASH ? 30 : 10;
				BeginInsert();
				AddCommand(new int[] { COMMAND_PICKFINISH, item.uid_ });
				EndInsert();
				return true;
			case COMMAND_PICKFINISH:
				Item pickItem = GetItem(command[1]);
				if (pickItem != null) {
					if (pickItem.type_ != Item.TYPE_TRASH) {
						UserData.GetInstance().Regist_mainGetItem(this, pickItem, map_);
					}
					pickItem.ChangeState(Item.STATE_DELETE);
				}
				ChangeSeb(6);
				return true;
			case COMMAND_REST:
				return Cmd_rest(command[1]);
			case COMMAND_GOADDRESS:
				if (!GoRoute(new int[][] { new int[] { command[1], command[2] } }, 0)) {
					OnRouteFail(-1);
				}
				return true;
			case COMMAND_GOPOS:
				StopMove();
				goPos_.Set(command[1], 0, command[2]);
				isGoPos_ = true;
				goState_ = 1;
				return true;
			case COMMAND_WAITSHELF:
				return Cmd_waitShelf(command[1]);
			case COMMAND_PARK:
				shelf = Shelf.GetShelfFromUid(command[1], map_);
				if (shelf != null) {
					shelf.bicycleNum_ = AppData.ClampMax(shelf.bicycleNum_ + 1, Shelf.BICYCLE_HAVEMAX);
				}
				flag_ = BitUtil.Off(flag_, FLAG_BICYCLE);
				ChangeSeb(6);
				return true;
			case COMMAND_RECRUIT:
				shelf = Shelf.GetShelfFromUid(command[1], map_);
				if (shelf == null || shelf.state_ != Shelf.STATE_NORMAL || shelf.connerGPos_ == null) {
					return true;
				}
				Vector3D clerkPos = shelf.GetMiniClassroom2Pos(true, 0, 0);
				BeginInsert();
				AddCommand(new int[] { COMMAND_GOPOS, (int)clerkPos.x_, (int)clerkPos.z_ });
				AddCommandChangeShelfState(shelf.uid_, Shelf.STATE_MINICLASSROOM_RECRUIT);
				AddCommandChangeWorkPhase(TASK_1_WORK);
				AddCommand(new int[] { COMMAND_WAITSHELF, shelf.uid_ });
				EndInsert();
				return true;
			case COMMAND_ROOMWORK:
				return Cmd_roomWork(command);
			case COMMAND_COOK:
				return Cmd_cook(command);
			case COMMAND_SERVETAKE:
				Cmd_serveTake(command[1]);
				return true;
			case COMMAND_SERVEPUT:
				shelf = Shelf.GetShelfFromUid(command[1], map_);
				if (shelf != null && carryCook_ != null) {
					if (shelf.GetShelfData().IsDisplayShelfData()) {
						// 商品を並べる棚：出来た数だけ在庫になる
						shelf.AddShopProduct(carryCook_[Shelf.COOK_NUMBER]);
					}
					else {
						carryCook_[Shelf.COOK_STATE] = Shelf.COOKSTATE_P3_ARRIVE;
						carryCook_[Shelf.COOK_STATECNT] = 0;
						shelf.cookList_.AddElement(carryCook_);
					}
					FaceShelf(shelf);
					UsePhysical();
				}
				carryCook_ = null;
				ChangeSeb(6);
				return true;
			}
			return true;
		}

		//--------------------------------------------------
		// お客様・通行人
		//--------------------------------------------------
		/// <summary>
		/// 通行人：遠くの出口 (出現場所) へ歩いて消える
		/// </summary>
		private void Cmd_passerGo() {
			int[][] goals = GetExitGoals(true);
			BeginInsert();
			if (!GoRoute(goals, 9)) {
				GoRoute(goals, 0);
			}
			AddCommand(new int[] { COMMAND_EXIT });
			EndInsert();
		}

		/// <summary>
		/// 店の入口へ向かう (自転車なら先に駐輪場へ)
		/// </summary>
		private void Cmd_goEntrance() {
			shoppingState_ = SHOPPING_0_OUTSIDE;
			BeginInsert();
			if (BitUtil.Check(flag_, FLAG_BICYCLE)) {
				Shelf shed = map_.GetBicycleShed();
				if (shed != null) {
					AddCommand(new int[] { COMMAND_GOSHELF, shed.uid_ });
					AddCommand(new int[] { COMMAND_PARK, shed.uid_ });
					AddCommandActShopGoEntrance();
					EndInsert();
					return;
				}
				flag_ = BitUtil.Off(flag_, FLAG_BICYCLE);
			}
			if (seb_ == 21) {
				ChangeSeb(0);
			}
			if (GoRoute(map_.GetEntranceAddress2List(), 0)) {
				AddCommand(new int[] { COMMAND_ENTERSTORE });
			}
			else {
				shoppingState_ = SHOPPING_40_GOHOME;
				AddCommand(new int[] { COMMAND_GOHOME });
			}
			EndInsert();
		}

		/// <summary>
		/// 入店 (来客数・入場料) して買い物を始める
		/// </summary>
		private void Cmd_enterStore() {
			flag_ = BitUtil.On(flag_, FLAG_INSTORE);
			shoppingState_ = SHOPPING_10_INSTORE;
			shoppingCnt_ = 0;
			visitShelfList_.RemoveAllElements();
			interestShelfUid_ = -1;
			// 元気なほど多く買う
			shoppingMax_ = 1 + AppData.Random(3) + AppData.Clamp(buyInterestMeter_[2], 0, 300) / 100;
			int guestNum = group_ != null ? group_.sub_.Length : 1;
			Store store = map_.store_;
			if (store != null) {
				store.storeP_[Store.STOREP_MONTH_NUM_GUEST] += guestNum;
				store.storeP_[Store.STOREP_MONTH_CNT_GUEST] = 6;
				UserData.GetInstance().shopManageP_[31] = 6;
				if (store.GetStoreFormData().regiType_ == 1) {
					int fee = map_.GetAdmissionFees(false) * guestNum;
					haveMoney_ = AppData.ClampMin(haveMoney_ - fee, 0);
					Proc_getIncome(fee, screen_pos_[0], screen_pos_[1], false);
				}
			}
			BeginInsert();
			AddCommandGoTenantRegist(2);
			EndInsert();
		}

		/// <summary>
		/// 次に寄る棚を決める。買い終わったらレジへ
		/// </summary>
		private void ThinkShopping() {
			if (!apdat_.frmGame_.IsOpenStore() && apdat_.frmGame_.IsTimeDayAbleEnterStore(false) && buyList_.Size() == 0 && waitOpenCnt_ < WAITOPEN_MAX) {
				// 開店前に入ってきた：開店まで待つ
				waitOpenCnt_++;
				AddCommandWaitStop(WAITOPEN_TIME);
				return;
			}
			if (!apdat_.frmGame_.IsTimeDayAbleActStore() || shoppingCnt_ >= shoppingMax_ || visitShelfList_.Size() >= VISIT_MAX) {
				GoRegister();
				return;
			}
			Shelf shelf = SelectShelf();
			if (shelf == null) {
				GoRegister();
				return;
			}
			AddCommand(new int[] { COMMAND_GOSHELF, shelf.uid_ });
			AddCommand(new int[] { COMMAND_USESHELF, shelf.uid_ });
		}

		/// <summary>
		/// 興味のある棚から、魅力 (Shelf.SetHumanSelectRateValue) の重みで選ぶ。ハートをくれた棚は 3 倍
		/// </summary>
		private Shelf SelectShelf() {
			FastVector shelfList = map_.GetShelfList();
			int[] weights = new int[shelfList.Size()];
			int sum = 0;
			for (int i = 0; i < shelfList.Size(); i++) {
				Shelf shelf = (Shelf)shelfList.ElementAt(i);
				if (GetUseInterestShelfMode(shelf) == 0) {
					continue;
				}
				if (shelf.userList_.Size() >= AppData.ClampMin(shelf.GetShelfData().useCapacity_, 1)) {
					continue;
				}
				if (shelf.difficultPassesList_.Size() == 0) {
					continue;
				}
				shelf.SetHumanSelectRateValue(this, false);
				int w = AppData.ClampMin(shelf.selectRateValue, 1);
				if (shelf.uid_ == interestShelfUid_) {
					w *= 3;
				}
				weights[i] = w;
				sum += w;
			}
			if (sum <= 0) {
				return null;
			}
			int r = AppData.Random(sum);
			for (int i = 0; i < weights.Length; i++) {
				if (r < weights[i]) {
					return (Shelf)shelfList.ElementAt(i);
				}
				r -= weights[i];
			}
			return null;
		}

		/// <summary>
		/// 棚に着いた：商品を買う・ミニ教室に並ぶ・料理を食べる・設備を使う
		/// </summary>
		private void Cmd_useShelf(int uid) {
			AddVisitShelf(uid);
			if (interestShelfUid_ == uid) {
				interestShelfUid_ = -1;
			}
			Shelf shelf = Shelf.GetShelfFromUid(uid, map_);
			if (shelf == null || shelf.state_ == Shelf.STATE_BUILD) {
				return;
			}
			FaceShelf(shelf);
			ShelfData shelfData = shelf.GetShelfData();
			int capacity = AppData.ClampMin(shelfData.useCapacity_, 1);
			BeginInsert();
			if (shelfData.GetMapchipData().spShelfInfo_ == 20) {
				// ミニ教室：先生の合図 (Shelf.Update) まで並んで待つ
				if (shelf.state_ == Shelf.STATE_MINICLASSROOM_RECRUIT && shelf.userList_.Size() < capacity && shelf.connerGPos_ != null) {
					AddShelfUser(shelf);
					Vector3D guestPos = shelf.GetMiniClassroom2Pos(false, shelf.userList_.Size() - 1, AppData.ClampMin(capacity - 1, 1));
					AddCommand(new int[] { COMMAND_GOPOS, (int)guestPos.x_, (int)guestPos.z_ });
					AddCommand(new int[] { COMMAND_WAITSHELF, shelf.uid_ });
				}
			}
			else if (shelfData.IsDisplayShelfData()) {
				if (shelf.GetGoodsData() == null || shelf.goods_[Shelf.GOODS_NUM] <= 0) {
					// 品切れ
					ChangeSeb(14);
					waitCnt_ = 20;
				}
				else if (shelf.GetParam(0) > haveMoney_) {
					// お金が足りない：もう買わない
					ChangeSeb(14);
					waitCnt_ = 20;
					shoppingMax_ = shoppingCnt_;
				}
				else {
					AddShelfUser(shelf);
					ChangeSeb(3);
					waitCnt_ = 20;
					AddCommandCountUseShelf(shelf.uid_);
					AddCommand(new int[] { COMMAND_BUYGOODS, shelf.uid_ });
					AddCommandChangeSeb(6);
					AddCommandDeleteShelfUserList(shelf.uid_);
					AddCommandActShelfFinish();
				}
			}
			else if (Map.IsServeShelf(shelf)) {
				if (GetServeCook(shelf) != null) {
					AddShelfUser(shelf);
					ChangeSeb(5);
					waitCnt_ = 40;
					AddCommandCountUseShelf(shelf.uid_);
					AddCommand(new int[] { COMMAND_BUYGOODS, shelf.uid_ });
					AddCommandChangeSeb(6);
					AddCommandDeleteShelfUserList(shelf.uid_);
					AddCommandActShelfFinish();
				}
			}
			else {
				// 設備 (座る・眺める)
				AddShelfUser(shelf);
				ChangeSeb(shelfData.useAttitude_ == 1 ? 4 : 13);
				waitCnt_ = 60;
				AddCommandCountUseShelf(shelf.uid_);
				AddCommandChangeSeb(6);
				AddCommandDeleteShelfUserList(shelf.uid_);
				AddCommandActShelfFinish();
			}
			EndInsert();
		}

		/// <summary>
		/// 棚の値段 (param_[0]) で買う。グループの人数分まで、持っているお金と在庫の分だけ
		/// </summary>
		private void Cmd_buyGoods(int uid) {
			Shelf shelf = Shelf.GetShelfFromUid(uid, map_);
			if (shelf == null) {
				return;
			}
			int price = 0;
			int buyNum = 0;
			int goodsId = -1;
			if (shelf.GetShelfData().IsDisplayShelfData()) {
				GoodsData goodsData = shelf.GetGoodsData();
				if (goodsData == null) {
					return;
				}
				price = shelf.GetParam(0);
				buyNum = AppData.ClampMax(group_ != null ? group_.sub_.Length : 1, shelf.goods_[Shelf.GOODS_NUM]);
				if (price > 0) {
					buyNum = AppData.ClampMax(buyNum, haveMoney_ / price);
				}
				if (buyNum <= 0) {
					return;
				}
				shelf.SubShopProduct(buyNum);
				goodsId = goodsData.id_;
			}
			else {
				int[] cook = GetServeCook(shelf);
				if (cook == null) {
					return;
				}
				GoodsData goodsData = apdat_.goodsData_[cook[Shelf.COOK_DATA]];
				price = goodsData.GetParam(0, map_);
				if (price > haveMoney_) {
					return;
				}
				buyNum = 1;
				cook[Shelf.COOK_NUMBER]--;
				if (cook[Shelf.COOK_NUMBER] <= 0) {
					cook[Shelf.COOK_STATE] = Shelf.COOKSTATE_P4_DISAPPEAR;
					cook[Shelf.COOK_STATECNT] = 0;
				}
				goodsId = goodsData.id_;
			}
			haveMoney_ -= price * buyNum;
			buyList_.AddElement(new int[] { shelf.uid_, price * buyNum, goodsId, buyNum });
			shoppingCnt_++;
			haveObj_ = HAVEOBJ_CH_ID[2];
		}

		/// <summary>
		/// 並んでいる料理 (出来上がって届いたもの)
		/// </summary>
		private static int[] GetServeCook(Shelf shelf) {
			for (int i = 0; i < shelf.cookList_.Size(); i++) {
				int[] cook = (int[])shelf.cookList_.ElementAt(i);
				if (cook[Shelf.COOK_STATE] == Shelf.COOKSTATE_P3_ARRIVE && cook[Shelf.COOK_NUMBER] > 0) {
					return cook;
				}
			}
			return null;
		}

		/// <summary>
		/// 買った物があればレジへ (レジがなければ帰るときに払う)
		/// </summary>
		private void GoRegister() {
			shoppingState_ = SHOPPING_20_REGISTER;
			if (buyList_.Size() > 0) {
				Shelf regi = map_.GetRegiShelf();
				if (regi != null) {
					AddCommand(new int[] { COMMAND_GOSHELF, regi.uid_ });
					AddCommand(new int[] { COMMAND_PAY, regi.uid_ });
				}
			}
			AddCommand(new int[] { COMMAND_GOHOME });
		}

		/// <summary>
		/// 買った物の代金を払う (閉店で先に払った扱いのときは払わない)。買い物をしたお客様はハートを落とすことがある
		/// </summary>
		private void PayBasket() {
			int price = GetBuyListPrice(true);
			if (price > 0) {
				Proc_getIncome(price, screen_pos_[0], screen_pos_[1], false);
			}
			haveObj_ = HAVEOBJ_CH_ID[0];
			if (price > 0 && charaType_ == GuestData.GUEST_CHARATYPE_CLIENT && AppData.Random(100) < DROP_HEART_RATE) {
				Item item = Item.RegistItemObj(Item.TYPE_HEART, map_, this);
				if (item != null) {
					item.dropItemType_ = 1;
					item.dropItemValue_ = 1;
				}
			}
		}

		/// <summary>
		/// 帰る：払っていない分を払い、出口 (出現場所) へ歩いて消える
		/// </summary>
		private void Cmd_goHome() {
			LeaveShelves();
			work_shelf_ = null;
			if (buyList_.Size() > 0) {
				PayBasket();
			}
			flag_ = BitUtil.Off(flag_, FLAG_INSTORE);
			if (charaType_ == GuestData.GUEST_CHARATYPE_CLIENT) {
				shoppingState_ = SHOPPING_40_GOHOME;
			}
			int[][] goals = GetExitGoals(false);
			BeginInsert();
			bool isRoute = false;
			if (charaType_ == 2 || seb_ == 21) {
				isRoute = GoRoute(goals, 9);
			}
			if (!isRoute) {
				GoRoute(goals, 0);
			}
			AddCommand(new int[] { COMMAND_EXIT });
			EndInsert();
		}

		/// <summary>
		/// ミニ教室の開始を待つ (お客様は shoppingState_ 30 で並ぶ)。Shelf.Update がスクリプトを入れ替えるまで終わらない
		/// </summary>
		private bool Cmd_waitShelf(int uid) {
			Shelf shelf = Shelf.GetShelfFromUid(uid, map_);
			if (charaType_ == GuestData.GUEST_CHARATYPE_CLERK) {
				return shelf == null || (shelf.state_ != Shelf.STATE_MINICLASSROOM_RECRUIT && shelf.state_ != Shelf.STATE_MINICLASSROOM_TOSTART);
			}
			if (shelf != null && shelf.userList_.IndexOfFast(this) != -1
				&& (shelf.state_ == Shelf.STATE_MINICLASSROOM_RECRUIT || shelf.state_ == Shelf.STATE_MINICLASSROOM_TOSTART)) {
				shoppingState_ = SHOPPING_30_MINICLASSROOM;
				if (IsWalkSeb(seb_)) {
					ChangeSeb(6);
				}
				return false;
			}
			// 始まらなかった
			if (shelf != null) {
				shelf.userList_.RemoveElementFast(this);
				shelf.userGroupList_.RemoveElementFast(group_);
			}
			shoppingState_ = SHOPPING_10_INSTORE;
			return true;
		}

		/// <summary>
		/// 棚から飛んできたハートを受け取る (Map.Update_effHeart)。100 たまるとその棚が気になり、もう 1 つ買う
		/// </summary>
		public void ReceiveHeart(int shelfUid, int value) {
			if (charaType_ != GuestData.GUEST_CHARATYPE_CLIENT) {
				return;
			}
			buyInterestMeter_[0] = AppData.Clamp(buyInterestMeter_[0] + AppData.ClampMin(value, 1), 0, 9999);
			if (buyInterestMeter_[0] >= 100) {
				buyInterestMeter_[0] -= 100;
				interestShelfUid_ = shelfUid;
				visitShelfList_.RemoveElementFast(FindVisit(shelfUid));
				shoppingMax_ = AppData.ClampMax(shoppingMax_ + 1, VISIT_MAX);
			}
		}

		private void AddVisitShelf(int uid) {
			if (FindVisit(uid) == null) {
				visitShelfList_.AddElement(new int[] { uid });
			}
		}

		private bool IsVisitShelf(int uid) {
			return FindVisit(uid) != null;
		}

		private int[] FindVisit(int uid) {
			for (int i = 0; i < visitShelfList_.Size(); i++) {
				int[] visit = (int[])visitShelfList_.ElementAt(i);
				if (visit[0] == uid) {
					return visit;
				}
			}
			return null;
		}

		private void AddShelfUser(Shelf shelf) {
			if (shelf.userList_.IndexOfFast(this) == -1) {
				shelf.userList_.AddElement(this);
			}
			if (group_ != null && group_.IsLeader(this) && shelf.userGroupList_.IndexOfFast(group_) == -1) {
				shelf.userGroupList_.AddElement(group_);
			}
		}

		/// <summary>
		/// どの棚の利用者リストからも外れる
		/// </summary>
		private void LeaveShelves() {
			FastVector shelfList = map_.GetShelfList();
			for (int i = 0; i < shelfList.Size(); i++) {
				Shelf shelf = (Shelf)shelfList.ElementAt(i);
				shelf.userList_.RemoveElementFast(this);
				if (group_ != null && group_.IsLeader(this)) {
					shelf.userGroupList_.RemoveElementFast(group_);
				}
			}
		}

		/// <summary>
		/// 出口 (出現場所)。isFar なら今いる所から遠いものだけ (なければ今いる所以外)
		/// </summary>
		private int[][] GetExitGoals(bool isFar) {
			FastVector list = map_.appearAddressList_;
			int far = (map_.mapchip_.Length + map_.mapchip_[0].Length) * 2 / 3;
			FastVector goals = new FastVector();
			for (int pass = 0; pass < 2 && goals.Size() == 0; pass++) {
				for (int i = 0; i < list.Size(); i++) {
					int[] appearAddress = (int[])list.ElementAt(i);
					int dis = System.Math.Abs(appearAddress[0] - address2_[0]) + System.Math.Abs(appearAddress[1] - address2_[1]);
					if (isFar && pass == 0 && dis < far) {
						continue;
					}
					if (isFar && dis == 0) {
						continue;
					}
					goals.AddElement(appearAddress);
				}
			}
			int[][] result = new int[goals.Size()][];
			for (int i = 0; i < result.Length; i++) {
				result[i] = (int[])goals.ElementAt(i);
			}
			return result;
		}

		//--------------------------------------------------
		// 店員
		//--------------------------------------------------
		/// <summary>
		/// 仕事を始める (Map.Manage_clerk から)
		/// </summary>
		public void StartWork(int workId, Shelf shelf, Item item) {
			ClearScript();
			SetWorkId(workId);
			work_shelf_ = shelf;
			workItemUid_ = item != null ? item.uid_ : -1;
			ChangeTaskState(TASK_0_GO);
			int uid = shelf != null ? shelf.uid_ : -1;
			switch (workId) {
			case WORKID_STOCK:
				AddCommand(new int[] { COMMAND_GOSHELF, uid });
				AddCommand(new int[] { COMMAND_STOCK, uid });
				break;
			case WORKID_REGI:
				AddCommand(new int[] { COMMAND_GOSHELF, uid });
				AddCommand(new int[] { COMMAND_REGIWORK, uid });
				break;
			case WORKID_PICKUP:
				AddCommand(new int[] { COMMAND_GOADDRESS, item.address2_[0], item.address2_[1] });
				AddCommand(new int[] { COMMAND_PICKITEM, item.uid_ });
				break;
			case WORKID_REST:
				if (shelf != null) {
					AddCommand(new int[] { COMMAND_GOSHELF, uid });
				}
				AddCommand(new int[] { COMMAND_REST, uid });
				break;
			case WORKID_MINICLASSROOM:
				AddCommand(new int[] { COMMAND_GOSHELF, uid });
				AddCommand(new int[] { COMMAND_RECRUIT, uid });
				break;
			case WORKID_ROOM:
				AddCommand(new int[] { COMMAND_GOSHELF, uid });
				AddCommand(new int[] { COMMAND_ROOMWORK, uid, ROOMWORK_NUM });
				break;
			case WORKID_COOK:
				AddCommand(new int[] { COMMAND_GOSHELF, uid });
				AddCommand(new int[] { COMMAND_COOK, uid, ROOMWORK_NUM });
				break;
			case WORKID_SERVE:
				AddCommand(new int[] { COMMAND_GOSHELF, uid });
				AddCommand(new int[] { COMMAND_SERVETAKE, uid });
				break;
			default:
				// 店内を見回る
				int[] address2 = map_.GetRandomWalkAddress2();
				if (address2 != null) {
					AddCommand(new int[] { COMMAND_GOADDRESS, address2[0], address2[1] });
				}
				AddCommandWaitStop(60 + AppData.Random(60));
				break;
			}
		}

		/// <summary>
		/// 仕事を終えて次の仕事を待つ
		/// </summary>
		private void EndWork() {
			if (work_shelf_ != null) {
				work_shelf_.userList_.RemoveElementFast(this);
				if (group_ != null) {
					work_shelf_.userGroupList_.RemoveElementFast(group_);
				}
			}
			if (workId_ == WORKID_REST) {
				flag_ = BitUtil.Off(flag_, FLAG_HIDE);
				GetGuestData().shopInfo_[GuestData.CLERK_SI_0_HOUR_WORK] = GuestData.CLERK_HOUR_WORK_0_WORK;
			}
			if (carryCook_ != null && work_shelf_ != null) {
				// 運べなかった料理は厨房へ戻す
				carryCook_[Shelf.COOK_STATE] = Shelf.COOKSTATE_P1_GENERATE;
				work_shelf_.cookList_.AddElement(carryCook_);
			}
			carryCook_ = null;
			SetWorkId(WORKID_NONE);
			work_shelf_ = null;
			workItemUid_ = -1;
			ChangeTaskState(TASK_0_GO);
			if (seb_ != 6 && seb_ != 0) {
				ChangeSeb(6);
			}
		}

		/// <summary>
		/// 陳列：足りない分を材料を使って補充する
		/// </summary>
		private void Cmd_stockFinish(int uid) {
			ChangeSeb(6);
			Shelf shelf = Shelf.GetShelfFromUid(uid, map_);
			if (shelf == null) {
				return;
			}
			GoodsData goodsData = shelf.GetGoodsData();
			if (goodsData == null) {
				return;
			}
			int addNum = shelf.GetStockMax() - shelf.goods_[Shelf.GOODS_NUM];
			if (addNum <= 0) {
				return;
			}
			if (!map_.IsExistGoodsMaterial(goodsData)) {
				shelf.materialShortCnt_ = Map.MATERIAL_SHORT_TIME_DISP;
				return;
			}
			shelf.AddShopProduct(addNum);
			map_.ExpendGoodsMaterial(goodsData, addNum, false);
			UsePhysical();
		}

		/// <summary>
		/// 休憩：控室に入って (なければその場で眠って) 体力が戻るまで休む
		/// </summary>
		private bool Cmd_rest(int uid) {
			GuestData clerkData = GetGuestData();
			Shelf shelf = Shelf.GetShelfFromUid(uid, map_);
			if (taskState_ != TASK_1_WORK) {
				ChangeTaskState(TASK_1_WORK);
				clerkData.shopInfo_[GuestData.CLERK_SI_0_HOUR_WORK] = GuestData.CLERK_HOUR_WORK_1_BREAK;
				if (shelf != null) {
					FaceShelf(shelf);
					shelf.doorCnt_ = 10;
					flag_ = BitUtil.On(flag_, FLAG_HIDE);
				}
				else {
					ChangeSeb(8);
				}
			}
			int max = clerkData.GetParam(PARAM_0_PHYSICAL);
			clerkData.RecoverPhysical(AppData.ClampMin(max / REST_RECOVER_DIV, 1));
			if (clerkData.nowPhysical_ < max) {
				return false;
			}
			if (shelf != null) {
				shelf.doorCnt_ = 10;
			}
			flag_ = BitUtil.Off(flag_, FLAG_HIDE);
			clerkData.shopInfo_[GuestData.CLERK_SI_0_HOUR_WORK] = GuestData.CLERK_HOUR_WORK_0_WORK;
			ChangeSeb(6);
			return true;
		}

		/// <summary>
		/// 店員部屋・厨房で作業を始める (始めていれば何もしない)
		/// </summary>
		private void StartBackyardWork(Shelf shelf, int seb) {
			if (taskState_ == TASK_1_WORK) {
				return;
			}
			ChangeTaskState(TASK_1_WORK);
			FaceShelf(shelf);
			ChangeSeb(seb);
			AddShelfUser(shelf);
			if (shelf.backyardP_ == null) {
				shelf.backyardP_ = new int[] { 0, 0, 0, 0, 0, -1 };
			}
		}

		/// <summary>
		/// 店員部屋の仕事：作業をくり返し (Shelf.Update の backyardP_ が進めて、たまるとアイテムを落とす)
		/// command[2] が残りの回数
		/// </summary>
		private bool Cmd_roomWork(int[] command) {
			Shelf shelf = Shelf.GetShelfFromUid(command[1], map_);
			if (shelf == null) {
				return true;
			}
			StartBackyardWork(shelf, 17);
			if (shelf.backyardP_[Shelf.BYDP_STATE] != Shelf.BYDPSTATE_NONE) {
				return false;
			}
			if (command[2] <= 0) {
				ChangeSeb(6);
				return true;
			}
			command[2]--;
			int add = AppData.RateConvert(GetGuestData().GetParamEva(2), 0, 1000, 50, 250, true);
			StartBackyard(shelf, add, -1);
			UsePhysical();
			return false;
		}

		/// <summary>
		/// 調理：厨房で料理を作る (Shelf.Update が出来上がった料理を cookList_ に入れ、材料を使う)
		/// </summary>
		private bool Cmd_cook(int[] command) {
			Shelf shelf = Shelf.GetShelfFromUid(command[1], map_);
			if (shelf == null) {
				return true;
			}
			StartBackyardWork(shelf, 18);
			if (shelf.backyardP_[Shelf.BYDP_STATE] != Shelf.BYDPSTATE_NONE) {
				return false;
			}
			GoodsData goodsData = map_.GetCookGoods(shelf);
			if (command[2] <= 0 || !shelf.isCookAble_ || shelf.IsExistOnCook() || goodsData == null || goodsData.cookHp_ <= 0
				|| !map_.IsExistGoodsMaterial(goodsData)) {
				ChangeSeb(6);
				return true;
			}
			command[2]--;
			GuestData clerkData = GetGuestData();
			int eva = (clerkData.GetParamEva(4) + clerkData.GetWorkPolicyEva(4)) / 2;
			int add = AppData.RateConvert(eva, 0, 1000, 10, 100, true);
			if (clerkData.IsTired()) {
				add /= 2;
			}
			StartBackyard(shelf, AppData.ClampMin(add, 1), goodsData.id_);
			UsePhysical();
			return false;
		}

		/// <summary>
		/// backyardP_ の作業を 1 回始める {状態, フレーム, 点, 始めの点, 終わりの点, 料理}
		/// </summary>
		private static void StartBackyard(Shelf shelf, int add, int goodsId) {
			int[] p = shelf.backyardP_;
			if (goodsId != -1 && p[Shelf.BYDP_GOODSDATA] != goodsId) {
				p[Shelf.BYDP_POINT] = 0;
			}
			p[Shelf.BYDP_GOODSDATA] = goodsId;
			p[Shelf.BYDP_STATE] = Shelf.BYDPSTATE_EFF;
			p[Shelf.BYDP_STATECNT] = 0;
			p[Shelf.BYDP_EFF_POINT_START] = p[Shelf.BYDP_POINT];
			p[Shelf.BYDP_EFF_POINT_END] = p[Shelf.BYDP_POINT] + add;
		}

		/// <summary>
		/// 配膳：厨房で出来た料理を 1 つ取り、料理を並べる棚へ運ぶ
		/// </summary>
		private void Cmd_serveTake(int uid) {
			Shelf kitchen = Shelf.GetShelfFromUid(uid, map_);
			if (kitchen == null) {
				return;
			}
			Shelf serve = map_.GetServeShelf();
			if (serve == null) {
				return;
			}
			for (int i = 0; i < kitchen.cookList_.Size(); i++) {
				int[] cook = (int[])kitchen.cookList_.ElementAt(i);
				if (cook[Shelf.COOK_STATE] != Shelf.COOKSTATE_P1_GENERATE) {
					continue;
				}
				kitchen.cookList_.RemoveElementAt(i);
				cook[Shelf.COOK_STATE] = Shelf.COOKSTATE_P2_MOVE;
				cook[Shelf.COOK_STATECNT] = 0;
				carryCook_ = cook;
				FaceShelf(kitchen);
				BeginInsert();
				AddCommand(new int[] { COMMAND_GOSHELF, serve.uid_ });
				AddCommand(new int[] { COMMAND_SERVEPUT, serve.uid_ });
				EndInsert();
				return;
			}
		}

		private Item GetItem(int uid) {
			for (int i = 0; i < map_.itemList_.Size(); i++) {
				Item item = (Item)map_.itemList_.ElementAt(i);
				if (item.uid_ == uid && item.state_ == Item.STATE_GROUND) {
					return item;
				}
			}
			return null;
		}

		private void UsePhysical() {
			GuestData clerkData = GetGuestData();
			if (charaType_ != GuestData.GUEST_CHARATYPE_CLERK || clerkData == null) {
				return;
			}
			clerkData.nowPhysical_ = AppData.ClampMin(clerkData.nowPhysical_ - WORK_PHYSICAL_COST, 0);
		}

		//--------------------------------------------------
		// 移動
		//--------------------------------------------------
		/// <summary>
		/// goals のどれかへの道を探して歩き始める (UserData.RouteSearchMain_mn)。見つからなければ false
		/// </summary>
		private bool GoRoute(int[][] goals, int goMode) {
			if (goals == null || goals.Length == 0) {
				return false;
			}
			UserData udat = UserData.GetInstance();
			int[] start = new int[] { address2_[0], address2_[1] };
			int[] goal = udat.RouteSearchMain_mn(this, start, goals, goMode, map_);
			if (goal == null || !udat.SetRouteData_mn(this, start, new int[] { goal[0], goal[1] }, map_)) {
				StopMove();
				return false;
			}
			routeIndex_ = 0;
			isGoPos_ = false;
			goState_ = routeData_.Size() > 0 ? 1 : 0;
			return true;
		}

		/// <summary>
		/// 道が見つからなかった：その棚はあきらめて考え直す
		/// </summary>
		private void OnRouteFail(int shelfUid) {
			if (shelfUid != -1) {
				AddVisitShelf(shelfUid);
			}
			bool isRegister = charaType_ == GuestData.GUEST_CHARATYPE_CLIENT && shoppingState_ == SHOPPING_20_REGISTER;
			ClearScript();
			waitCnt_ = 10;
			if (isRegister) {
				AddCommand(new int[] { COMMAND_GOHOME });
			}
			else if (charaType_ == GuestData.GUEST_CHARATYPE_CLIENT && shoppingState_ == SHOPPING_0_OUTSIDE) {
				flag_ = BitUtil.Off(flag_, FLAG_BICYCLE);
				if (seb_ == 21) {
					ChangeSeb(0);
				}
			}
		}

		/// <summary>
		/// (tx, tz) へ x、z の順に近づく。着いたら true
		/// </summary>
		private bool MoveTo(float tx, float tz) {
			float speed = GetMoveSpeed();
			float dx = tx - pos_.x_;
			float dz = tz - pos_.z_;
			SetWalkSeb();
			if (dx != 0) {
				direct_ = dx > 0 ? 1 : 3;
				pos_.x_ = System.Math.Abs(dx) <= speed ? tx : pos_.x_ + (dx > 0 ? speed : -speed);
			}
			else if (dz != 0) {
				direct_ = dz > 0 ? 0 : 2;
				pos_.z_ = System.Math.Abs(dz) <= speed ? tz : pos_.z_ + (dz > 0 ? speed : -speed);
			}
			return pos_.x_ == tx && pos_.z_ == tz;
		}

		private float GetMoveSpeed() {
			float speed = MOVE_SPEED;
			if (seb_ == 21) {
				speed = MOVE_SPEED_BICYCLE;
			}
			else if (BitUtil.Check(flag_, FLAG_MOBILEWALK)) {
				speed = MOVE_SPEED_RUN;
			}
			if (moveSlowCnt_ > 0) {
				moveSlowCnt_--;
				speed /= 2;
			}
			return speed;
		}

		private static bool IsWalkSeb(int seb) {
			return seb == 0 || seb == 1 || seb == 2;
		}

		/// <summary>
		/// 歩くアニメーション (自転車はそのまま、買った物があれば手に持つ)
		/// </summary>
		private void SetWalkSeb() {
			if (seb_ == 21) {
				return;
			}
			int seb = (charaType_ == GuestData.GUEST_CHARATYPE_CLIENT && buyList_.Size() > 0) ? 2 : 0;
			if (seb_ != seb) {
				ChangeSeb(seb);
			}
		}

		/// <summary>
		/// 歩き終わったら立ち止まる
		/// </summary>
		private void Arrive() {
			if (IsWalkSeb(seb_)) {
				ChangeSeb(6);
			}
		}

		/// <summary>
		/// リーダーの歩いた跡 (Group.saveLeaderPosAry_) の groupOlder_ 人目の位置について歩く
		/// </summary>
		private void Update_follow() {
			Human leader = group_.leader_;
			flag_ = BitUtil.Check(leader.flag_, FLAG_INSTORE) ? BitUtil.On(flag_, FLAG_INSTORE) : BitUtil.Off(flag_, FLAG_INSTORE);
			shoppingState_ = leader.shoppingState_;
			Vector3D[] trail = group_.saveLeaderPosAry_;
			int per = trail.Length / AppData.ClampMin(group_.sub_.Length, 1);
			Vector3D p = trail[AppData.ClampMax(per * groupOlder_, trail.Length - 1)];
			if (p.x_ == 0 && p.z_ == 0) {
				// まだ跡がない
				return;
			}
			float dx = p.x_ - pos_.x_;
			float dz = p.z_ - pos_.z_;
			if (dx == 0 && dz == 0) {
				if (IsWalkSeb(seb_)) {
					ChangeSeb(6);
				}
				return;
			}
			if (System.Math.Abs(dx) >= System.Math.Abs(dz)) {
				direct_ = dx > 0 ? 1 : 3;
			}
			else {
				direct_ = dz > 0 ? 0 : 2;
			}
			pos_.x_ = p.x_;
			pos_.z_ = p.z_;
			SetWalkSeb();
		}

		/// <summary>
		/// 位置から番地・スクリーン座標を求める (番地はマップの中に収める)
		/// </summary>
		private void Update_posInfo() {
			UserData.ConvertGlobalToAddress(pos_, address_);
			UserData.ConvertGlobalToAddress2(pos_, address2_);
			int h = map_.mapchip_.Length;
			int w = map_.mapchip_[0].Length;
			address_[0] = AppData.Clamp(address_[0], 0, w - 1);
			address_[1] = AppData.Clamp(address_[1], 0, h - 1);
			address2_[0] = AppData.Clamp(address2_[0], 0, w * 2 - 1);
			address2_[1] = AppData.Clamp(address2_[1], 0, h * 2 - 1);
			old_screen_pos_[0] = screen_pos_[0];
			old_screen_pos_[1] = screen_pos_[1];
			UserData.ConvertGlobalToScreen(pos_, screen_pos_);
		}

		/// <summary>
		/// 棚の方を向く
		/// </summary>
		private void FaceShelf(Shelf shelf) {
			int[][] belong = shelf.GetBelongAddress2();
			int bx = belong[0][0];
			int by = belong[0][1];
			int best = int.MaxValue;
			for (int i = 0; i < belong.Length && belong[i][0] != -1; i++) {
				int dis = System.Math.Abs(belong[i][0] - address2_[0]) + System.Math.Abs(belong[i][1] - address2_[1]);
				if (dis < best) {
					best = dis;
					bx = belong[i][0];
					by = belong[i][1];
				}
			}
			int dx = bx - address2_[0];
			int dy = by - address2_[1];
			if (dx == 0 && dy == 0) {
				return;
			}
			if (System.Math.Abs(dx) >= System.Math.Abs(dy)) {
				direct_ = dx > 0 ? 1 : 3;
			}
			else {
				direct_ = dy > 0 ? 0 : 2;
			}
		}

		//--------------------------------------------------
		// スクリプト
		//--------------------------------------------------
		public void ClearScript() {
			script_.RemoveAllElements();
			insertScriptIndex_ = -1;
		}

		/// <summary>
		/// insertScriptIndex_ が -1 なら末尾に、そうでなければその位置に入れて次の位置へ進める
		/// </summary>
		private void AddCommand(int[] command) {
			if (insertScriptIndex_ >= 0) {
				script_.InsertElementAt(command, insertScriptIndex_);
				insertScriptIndex_++;
			}
			else {
				script_.AddElement(command);
			}
		}

		/// <summary>frame フレーム待つ</summary>
		public void AddCommandWait(int frame) {
			AddCommand(new int[] { COMMAND_WAIT, frame });
		}

		/// <summary>立ち止まって frame フレーム待つ</summary>
		public void AddCommandWaitStop(int frame) {
			AddCommand(new int[] { COMMAND_WAITSTOP, frame });
		}

		/// <summary>flag_ のビットを落とす</summary>
		public void AddCommandFlagOff(int bit) {
			AddCommand(new int[] { COMMAND_FLAGOFF, bit });
		}

		/// <summary>行き先を決めて向かう (9 通行人の通り抜け、2 商品獲得開始)</summary>
		public void AddCommandGoTenantRegist(int goMode) {
			AddCommand(new int[] { COMMAND_GOTENANTREGIST, goMode });
		}

		/// <summary>お店の入口へ向かう</summary>
		public void AddCommandActShopGoEntrance() {
			AddCommand(new int[] { COMMAND_ACTSHOPGOENTRANCE });
		}

		/// <summary>歩ける場所へ移る</summary>
		public void AddCommandMoveMovablePos() {
			AddCommand(new int[] { COMMAND_MOVEMOVABLEPOS });
		}

		public void AddCommandChangeWorkPhase(int workPhase) {
			AddCommand(new int[] { COMMAND_CHANGEWORKPHASE, workPhase });
		}

		public void AddCommandChangeSeb(int seb) {
			AddCommand(new int[] { COMMAND_CHANGESEB, seb });
		}

		/// <summary>ミニ教室で踊る</summary>
		public void AddCommandMiniClassroomDance() {
			AddCommand(new int[] { COMMAND_MINICLASSROOMDANCE });
		}

		public void AddCommandChangeShelfState(int shelfUid, int state) {
			AddCommand(new int[] { COMMAND_CHANGESHELFSTATE, shelfUid, state });
		}

		/// <summary>棚の利用を数える (Shelf.CountGuestUse)</summary>
		public void AddCommandCountUseShelf(int shelfUid) {
			AddCommand(new int[] { COMMAND_COUNTUSESHELF, shelfUid });
		}

		public void AddCommandRegistBuyInterestMeter(int meterIndex, int value, bool isAdd) {
			AddCommand(new int[] { COMMAND_REGISTBUYINTERESTMETER, meterIndex, value, isAdd ? 1 : 0 });
		}

		/// <summary>棚の利用者リストから外れる</summary>
		public void AddCommandDeleteShelfUserList(int shelfUid) {
			AddCommand(new int[] { COMMAND_DELETESHELFUSERLIST, shelfUid });
		}

		/// <summary>棚での行動を終えて次へ</summary>
		public void AddCommandActShelfFinish() {
			AddCommand(new int[] { COMMAND_ACTSHELFFINISH });
		}

		//--------------------------------------------------
		// 表示の表
		//--------------------------------------------------
		/// <summary>
		/// frame フレーム目のアニメーションのコマ
		/// </summary>
		public static int GetAnimeIndex(int seb, int frame) {
			int[] anime = HUMAN_ANIME[seb];
			int t = frame % anime[anime.Length - 1];
			for (int i = 0; i < anime.Length; i++) {
				if (t < anime[i]) {
					return i;
				}
			}
			return anime.Length - 1;
		}

		/// <summary>
		/// 持ち物の位置 {x, y} (座っている・自転車のときは持たないので null)
		/// </summary>
		public static int[] GetHaveObjDrawParam(int haveObjId, int direct, int animeIndex, int seb) {
			if (haveObjId < 0 || seb == 4 || seb == 21) {
				return null;
			}
			int[][] pos = HAVEOBJ_POS[haveObjId][direct];
			return pos[AppData.Clamp(animeIndex, 0, pos.Length - 1)];
		}

		/// <summary>
		/// 顔の位置 {x, y}
		/// </summary>
		private static int[] GetFacePos(int seb, int direct, int animeIndex) {
			int[][][] table = face_walk_pos;
			if (seb == 1 || seb == 2) {
				table = face_walkC_pos;
			}
			else if (seb == 3) {
				table = face_get_pos;
			}
			else if (seb == 4) {
				table = face_sit_pos;
			}
			else if (seb == 9 || seb == 10 || seb == 11 || seb == 13 || seb == 14) {
				table = face_cheer_pos;
			}
			else if (seb == 16) {
				table = face_c_bow_pos;
			}
			else if (seb == 17) {
				table = face_c_clean_pos;
			}
			else if (seb == 18) {
				table = face_c_cook_pos;
			}
			else if (seb == 19) {
				table = face_c_barker_pos;
			}
			else if (seb == 20) {
				table = face_c_barker_goods_pos;
			}
			else if (seb == 21) {
				table = face_bicycle_move_pos;
			}
			int[][] pos = table[direct];
			return pos[AppData.Clamp(animeIndex, 0, pos.Length - 1)];
		}

		/// <summary>
		/// [向き][コマ]{x, y} の表 (右向き 1, 2 は x をそのまま、左向き 0, 3 は反転)
		/// </summary>
		private static int[][][] MakePosTable(int x, int y, int[] bob) {
			int[][][] table = new int[4][][];
			for (int d = 0; d < table.Length; d++) {
				table[d] = new int[bob.Length][];
				for (int a = 0; a < bob.Length; a++) {
					table[d][a] = new int[] { (d == 1 || d == 2) ? x : -x, y + bob[a] };
				}
			}
			return table;
		}

		//--------------------------------------------------
		// 吹き出し
		//--------------------------------------------------
		/// <summary>
		/// 吹き出し (x は中心)
		/// </summary>
		public static void _drawFukidashi(Graphics g, int x, int y, int fukidashiImgId) {
			AppData apdat = AppData.GetInstance();
			apdat.Draw_fukidashiBack(g, FUKIDASHI_IMG_WIDTH, x, y);
			g.DrawImage(apdat.resFukidashi_.img[fukidashiImgId], x - FUKIDASHI_IMG_WIDTH / 2, y + 4);
		}

		/// <summary>
		/// 店員の部屋の吹き出し (部屋にいる店員の顔)
		/// </summary>
		public static void _drawFukidashi_ClerkRoom(Graphics g, int x, int y, GuestData guestData) {
			AppData apdat = AppData.GetInstance();
			apdat.Draw_fukidashiBack(g, FUKIDASHI_IMG_WIDTH, x, y);
			if (guestData == null) {
				return;
			}
			if (fukidashiHuman_ == null) {
				fukidashiHuman_ = new Human();
			}
			UserData.SetDispPlayerData(0, guestData, 0, 0, 0, fukidashiHuman_, 100);
			fukidashiHuman_.SetDrawParam(fukidashiHuman_.faceImg_, fukidashiHuman_.bodyImg_, fukidashiHuman_.seb_, fukidashiHuman_.animeIndex_, fukidashiHuman_.sebCnt_, fukidashiHuman_.scale_);
			fukidashiHuman_.Draw_human(g, x, y + 10 - face_walk_pos[0][0][1], true, true);
		}

		/// <summary>
		/// キッチンの吹き出し (作れる料理の種類のアイコン)
		/// </summary>
		public static void _drawFukidashi_CookIcon(Graphics g, int x, int y, ShelfData shelfData) {
			AppData apdat = AppData.GetInstance();
			int iconNum = 0;
			for (int i = 0; i < shelfData.setIcon_.Length; i++) {
				if (shelfData.setIcon_[i] >= 3 && shelfData.setIcon_[i] <= 12 && shelfData.setIcon_[i] != 11) {
					iconNum++;
				}
			}
			int w = 4 + 16 * iconNum;
			apdat.Draw_fukidashiBack(g, w, x, y);
			int ix = x - w / 2 + 2;
			for (int i = 0; i < shelfData.setIcon_.Length; i++) {
				if (shelfData.setIcon_[i] >= 3 && shelfData.setIcon_[i] <= 12 && shelfData.setIcon_[i] != 11) {
					UserData.Draw_icon(g, ix, y + 1, COOKICON_ICON_TYPE, shelfData.setIcon_[i]);
					ix += 16;
				}
			}
		}
	}
}
