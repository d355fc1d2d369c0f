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
			charaDataId_ = -1;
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
			state_ = 0;
			stateCnt_ = 0;
			seb_ = 0;
			sebCnt_ = 0;
			animeIndex_ = 0;
			scale_ = 100;
			moveSlowCnt_ = 0;
			script_.RemoveAllElements();
			insertScriptIndex_ = -1;
			goState_ = 0;
			shoppingState_ = 0;
			workId_ = -1;
			work_shelf_ = null;
			taskState_ = 0;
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
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// 移動とアニメーションの更新。true を返すと削除される
		/// </summary>
		public bool Update() {
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// 画面内なら Z ソート描画に登録する (種類 1、番号 index = map.GetHumans() の何番目か)
		/// </summary>
		public void Draw(Graphics g, int index) {
			if (BitUtil.Check(flag_, 1)) {
				return;
			}
			UserData.ConvertGlobalToCamera(pos_, camera_pos);
			if (AppData.ChRectHitRect(camera_pos[0] - 20, camera_pos[1] - 50, 40, 60, GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H) == false) {
				return;
			}
			GuestData guestData = GetGuestData();
			faceImg_ = guestData.faceImg_;
			bodyImg_ = guestData.bodyImg_;
			if (charaType_ == 1) {
				bodyImg_ = GuestData.GetBodyImg(guestData.gender_, guestData.clerkInfo_[6]);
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
			if (!isDisp && BitUtil.Check(flag_, 1)) {
				return;
			}
			ResourceManager res = (charaType_ == 1) ? apdat_.resClerk_ : apdat_.resHuman_;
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
			int n = 29 * AppData.Clamp(guestData.nowPhysical_, 0, max) / max;
			g.DrawImage(apdat_.resCom_.img[424], x - 15, y, 0, 0, 31, 5);
			g.DrawImage(apdat_.resCom_.img[424], x - 14, y + 1, 1, 5, n, 3);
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
		public void Proc_getIncome(int value, int sx, int sy, bool isForce) {
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// 陳列・調理で店員が得る経験値
		/// </summary>
		public int GetShelfStockExp(Shelf shelf) {
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// 棚への興味 (0 興味なし)
		/// </summary>
		public int GetUseInterestShelfMode(Shelf shelf) {
			throw new System.NotImplementedException();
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
			int num = 0;
			for (int i = 0; i < shelfData.setIcon_.Length; i++) {
				if (shelfData.setIcon_[i] >= 3 && shelfData.setIcon_[i] <= 12 && shelfData.setIcon_[i] != 11) {
					num++;
				}
			}
			int w = 4 + 16 * num;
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
