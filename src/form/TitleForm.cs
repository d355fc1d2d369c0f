using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;

using main;
using game;
using data;

namespace form
{
	/// <summary>
	/// タイトル画面。はじめから (新規ゲームの設定)・つづきから・ランキング
	/// </summary>
	public class TitleForm : MyFormBase
	{
		private const int STATE_TOP = 0;
		private const int STATE_CONTINUE = 1;
		private const int STATE_NEW_TOWNMAP = 2;
		private const int STATE_NEW_STOREFORM = 3;
		private const int STATE_NEW_GENDER = 4;
		private const int STATE_NEW_FACE = 5;
		private const int STATE_NEW_GROWTYPE = 6;
		private const int STATE_NEW_BONUS = 7;
		private const int STATE_NEW_CONTINUE = 8;

		private const int TOP_NEWGAME = 0;
		private const int TOP_CONTINUE = 1;
		private const int TOP_RANKING = 2;
		private static readonly string[] TOP_MENU = { "はじめから", "つづきから", "ランキング" };
		private static readonly string[] GENDER_NAME = { "男性", "女性" };
		private static readonly string[] BONUS_NAME = { "体力", "接客", "仕入", "企画", "人望" };
		// つづきからの項目 (0, 1: スロット, 2, 3: オートセーブ) と、その日付・名前・所持金の sysSave_ の添字
		private static readonly string[] SLOT_NAME = { "スロット1", "スロット2", "オート1", "オート2" };
		private static readonly int[] SLOT_DATE = { AppData.SYSSAVEI_SAVE1_DATE, AppData.SYSSAVEI_SAVE2_DATE, AppData.SYSSAVEI_AUTO1_DATE, AppData.SYSSAVEI_AUTO2_DATE };
		private static readonly int[] SLOT_SAVE_NAME = { AppData.SYSSAVES_SAVE1_NAME, AppData.SYSSAVES_SAVE2_NAME, AppData.SYSSAVES_AUTO1_NAME, AppData.SYSSAVES_AUTO2_NAME };
		private static readonly int[] SLOT_MONEY = { AppData.SYSSAVES_SAVE1_MONEY, AppData.SYSSAVES_SAVE2_MONEY, AppData.SYSSAVES_AUTO1_MONEY, AppData.SYSSAVES_AUTO2_MONEY };

		// 顔の数
		private const int FACE_NUM = 8;
		// 最初に配れるボーナスポイント
		private const int NEWGAME_BONUS_POINT = 10;

		// 新規ゲームの設定
		public TownMapData newGameTownMapData_;
		public StoreFormData newGameStoreFormData_;
		public int newGame_gender_;
		public int newGame_faceImg_;
		public int newGame_growType_;
		public int[] newGame_bonusP_;
		public int newGame_bonusPElse_;
		public int newGame_mapNo_;
		public bool newGame_changeName_;
		// 引き継ぐゲームのスロット (-1 は引き継がない)
		public int refrectContinueGameDataSlot_ = -1;

		private AppData apdat_;
		private Canvas canvas_;
		private FormManager formMan_;
		private int state_;
		private int select_;
		private string name_;

		public TitleForm() : base(AppData.FORMID_TITLE)
		{
		}

		public override string ToString()
		{
			return "TitleForm:" + state_;
		}

		public override bool Init()
		{
			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
			canvas_.DecideKeyState();
			ChangeState(STATE_TOP);
			return true;
		}

		public override bool Resume()
		{
			ChangeState(state_);
			return true;
		}

		public override bool Finish()
		{
			return true;
		}

		private void ChangeState(int state)
		{
			state_ = state;
			select_ = 0;
			if (state == STATE_TOP)
			{
				SetSoftLabel(AppData.softLabels_[AppData.SOFT_NONE], AppData.softLabels_[AppData.SOFT_NONE]);
			}
			else
			{
				SetSoftLabel(AppData.softLabels_[AppData.SOFT_NONE], AppData.softLabels_[AppData.SOFT_MODORU]);
			}
		}

		/// <summary>
		/// 今の状態で選べる項目
		/// </summary>
		private string[] GetItems()
		{
			switch (state_)
			{
				case STATE_TOP:
					return TOP_MENU;
				case STATE_CONTINUE:
					return new string[] { GetSlotText(0), GetSlotText(1), GetSlotText(2), GetSlotText(3) };
				case STATE_NEW_TOWNMAP:
				{
					string[] items = new string[apdat_.townMapData_.Length];
					for (int i = 0; i < items.Length; i++) items[i] = apdat_.townMapData_[i].name_;
					return items;
				}
				case STATE_NEW_STOREFORM:
				{
					string[] items = new string[apdat_.storeFormData_.Length];
					for (int i = 0; i < items.Length; i++) items[i] = apdat_.storeFormData_[i].name_;
					return items;
				}
				case STATE_NEW_GENDER:
					return GENDER_NAME;
				case STATE_NEW_FACE:
				{
					string[] items = new string[FACE_NUM];
					for (int i = 0; i < items.Length; i++) items[i] = LT("顔 <0>", i + 1);
					return items;
				}
				case STATE_NEW_GROWTYPE:
				{
					string[] items = new string[apdat_.growTypeData_.Length];
					for (int i = 0; i < items.Length; i++) items[i] = apdat_.growTypeData_[i].name_;
					return items;
				}
				case STATE_NEW_CONTINUE:
				{
					// 引き継がない + 引き継ぎのデータのあるスロット
					FastVector items = new FastVector();
					items.AddElement(LT("引き継がない"));
					for (int slot = 0; slot < 2; slot++)
					{
						if (HasContinueGameData(slot))
						{
							items.AddElement(LT("スロット<0>から引き継ぐ", slot + 1));
						}
					}
					string[] texts = new string[items.Size()];
					for (int i = 0; i < texts.Length; i++) texts[i] = (string)items.ElementAt(i);
					return texts;
				}
				case STATE_NEW_BONUS:
				{
					string[] items = new string[newGame_bonusP_.Length + 1];
					for (int i = 0; i < newGame_bonusP_.Length; i++) items[i] = BONUS_NAME[i % BONUS_NAME.Length] + " +" + newGame_bonusP_[i];
					items[newGame_bonusP_.Length] = LT("決定 (残り<0>)", newGame_bonusPElse_);
					return items;
				}
			}
			return new string[0];
		}

		/// <summary>
		/// セーブスロットに保存してあるか (AppData.SaveGame がスロットの所持金を書く)。index 0, 1: スロット, 2, 3: オートセーブ
		/// </summary>
		public static bool IsSlotSaved(int index)
		{
			string money = AppData.GetInstance().sysSave_.strs[SLOT_MONEY[index]];
			return money != null && money.Length > 0;
		}

		/// <summary>
		/// セーブスロットの概要 (日付は AppData.SaveGame の 年*10000+月*100+週、どれも 0 から)
		/// </summary>
		public static string GetSlotText(int index)
		{
			Property sysSave = AppData.GetInstance().sysSave_;
			if (!IsSlotSaved(index))
			{
				return SLOT_NAME[index] + " " + LT("データなし");
			}
			int date = sysSave.ints[SLOT_DATE[index]];
			string dateText = LT("<0>年<1>月<2>週", (date / 10000 + 1) + "\t" + (date / 100 % 100 + 1) + "\t" + (date % 100 + 1));
			return SLOT_NAME[index] + " " + sysSave.strs[SLOT_SAVE_NAME[index]] + " " + dateText + " " + sysSave.strs[SLOT_MONEY[index]] + "円";
		}

		public override bool Update()
		{
			string[] items = GetItems();
			if (items.Length > 0)
			{
				if (canvas_.CheckKeyRepeat(1 << 17)) select_ = (select_ - 1 + items.Length) % items.Length;
				if (canvas_.CheckKeyRepeat(1 << 19)) select_ = (select_ + 1) % items.Length;
			}
			if (state_ == STATE_NEW_BONUS && select_ < newGame_bonusP_.Length)
			{
				if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) && newGame_bonusPElse_ > 0)
				{
					newGame_bonusP_[select_]++;
					newGame_bonusPElse_--;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT) && newGame_bonusP_[select_] > 0)
				{
					newGame_bonusP_[select_]--;
					newGame_bonusPElse_++;
				}
			}
			if (state_ != STATE_TOP && apdat_.IsPushSoftLabel(AppData.SOFT_MODORU))
			{
				ChangeState(state_ == STATE_CONTINUE || state_ == STATE_NEW_TOWNMAP || state_ == STATE_NEW_CONTINUE ? STATE_TOP : state_ - 1);
				return true;
			}
			if (items.Length > 0 && canvas_.CheckKeyPulse(Canvas.KEY_ACTION2))
			{
				return Decide(select_);
			}
			return true;
		}

		private bool Decide(int index)
		{
			switch (state_)
			{
				case STATE_TOP:
					if (index == TOP_NEWGAME)
					{
						// 終わったゲームの引き継ぎのデータがあれば、引き継ぐかを先に聞く
						SetContinueSlot(-1);
						ChangeState(HasContinueGameData(0) || HasContinueGameData(1) ? STATE_NEW_CONTINUE : STATE_NEW_TOWNMAP);
					}
					else if (index == TOP_CONTINUE)
					{
						ChangeState(STATE_CONTINUE);
					}
					else if (index == TOP_RANKING)
					{
						return Push(new RankForm());
					}
					break;
				case STATE_CONTINUE:
					return Continue(index);
				case STATE_NEW_CONTINUE:
					for (int slot = 0; slot < 2 && index > 0; slot++)
					{
						if (HasContinueGameData(slot) && --index == 0)
						{
							SetContinueSlot(slot);
						}
					}
					ChangeState(STATE_NEW_TOWNMAP);
					break;
				case STATE_NEW_TOWNMAP:
					newGameTownMapData_ = apdat_.townMapData_[index];
					ChangeState(STATE_NEW_STOREFORM);
					break;
				case STATE_NEW_STOREFORM:
					newGameStoreFormData_ = apdat_.storeFormData_[index];
					newGame_mapNo_ = index;
					ChangeState(STATE_NEW_GENDER);
					break;
				case STATE_NEW_GENDER:
					newGame_gender_ = index;
					ChangeState(STATE_NEW_FACE);
					break;
				case STATE_NEW_FACE:
					newGame_faceImg_ = index;
					// 引き継いだ主人公は、その名前を変更する
					name_ = new panel.MainPanel(LT("店長の名前"), newGame_changeName_ ? GuestData.GetName12(GuestData.data_heroCharaData_) : LT("店長"), 8).Show(canvas_);
					if (name_ == null || name_.Length == 0)
					{
						name_ = LT("店長");
					}
					ChangeState(STATE_NEW_GROWTYPE);
					break;
				case STATE_NEW_GROWTYPE:
					newGame_growType_ = index;
					newGame_bonusP_ = new int[BONUS_NAME.Length];
					newGame_bonusPElse_ = NEWGAME_BONUS_POINT;
					ChangeState(STATE_NEW_BONUS);
					break;
				case STATE_NEW_BONUS:
					if (index == newGame_bonusP_.Length)
					{
						StartNewGame();
					}
					break;
			}
			return true;
		}

		/// <summary>
		/// 設定したデータで新しいゲームを始め、街で1号店の場所を選ぶ
		/// </summary>
		public void StartNewGame()
		{
			UserData udat = apdat_.NewUserData();
			apdat_.save_ = new Property(apdat_.defSaveP_, apdat_.defSaveI_, apdat_.defSaveL_, apdat_.defSaveS_, apdat_.defSaveB_);
			apdat_.save_.ints[AppData.SAVEI_SAVEVER] = AppData.APPLI_VERSION;
			apdat_.save_.strs[AppData.SAVES_NAME] = name_;
			apdat_.eventNum_ = new int[apdat_.eventData_.Length];
			apdat_.delayEvents_ = new FastVector();
			apdat_.maps_ = new Map[0];
			MapTown.CreateMap(newGameTownMapData_.id_);
			udat.NewGame();
			udat.NewGame_camera();
			udat.Update_storeList();
			udat.SetTrainAddressData(true);
			udat.isTownField_ = true;
			apdat_.frmTown_.isGameStart_ = true;
			apdat_.frmGame_.isGameStart_ = true;
			formMan_.ChangeCurrentForm(apdat_.frmTown_, false);
		}

		/// <summary>
		/// スロット slot (0, 1) に、終わったゲームの引き継ぎのデータ (UserData.SetContinueGameData) があるか
		/// </summary>
		private bool HasContinueGameData(int slot)
		{
			byte[] data = apdat_.sysSave_.bins[AppData.SYSSAVEB_ROUNDPLAY_STOREFORM + slot];
			return data != null && data.Length > 0;
		}

		/// <summary>
		/// 新しいゲームに引き継ぐスロット (-1: 引き継がない)。主人公は表のデータに引き継いだ値を読んでおく (UserData.SetInitClerk が使う)
		/// </summary>
		private void SetContinueSlot(int slot)
		{
			refrectContinueGameDataSlot_ = slot;
			newGame_changeName_ = false;
			for (int i = 0; i < apdat_.guestData_.Length; i++)
			{
				GuestData hero = apdat_.guestData_[i];
				if (hero.charaType_ != GuestData.GUEST_CHARATYPE_CLERK || !BitUtil.Check(hero.flag_, GuestData.FLAG_INIT_CLERK) || !BitUtil.Check(hero.flag_, GuestData.FLAG_HERO))
				{
					continue;
				}
				hero.flag_ = BitUtil.Off(hero.flag_, GuestData.FLAG_CONTINUE_HERO);
				if (slot != -1 && apdat_.sysSave_.bins[AppData.SYSSAVEB_ROUNDPLAY_CLERK_HERO + slot] != null)
				{
					UserData.GetInstance().ReflectContinueGameData_heroClerkData(hero, slot);
				}
			}
		}

		/// <summary>
		/// つづきから (0, 1: スロット, 2, 3: オートセーブ)。保存していないスロットでは何もしない
		/// </summary>
		private bool Continue(int index)
		{
			if (IsSlotSaved(index))
			{
				ContinueGame(index);
			}
			return true;
		}

		/// <summary>
		/// スロット index (0, 1: スロット, 2, 3: オートセーブ) のゲームを読み込み、保存したときの画面 (街かお店) から始める
		/// </summary>
		public static void ContinueGame(int index)
		{
			AppData apdat = AppData.GetInstance();
			FormManager formMan = FormManager.GetInstance();
			apdat.NewUserData();
			apdat.LoadGame(index % 2, index >= 2);
			apdat.frmTown_.isGameStart_ = false;
			apdat.frmGame_.isGameStart_ = false;
			kairo.unity.form.FormBase form;
			if (UserData.GetInstance().isTownField_)
			{
				apdat.frmTown_.initChangeState_ = TownForm.STATE_MAIN;
				form = apdat.frmTown_;
			}
			else
			{
				apdat.frmGame_.initChangeState_ = GameForm.STATE_MAIN;
				form = apdat.frmGame_;
			}
			// ゲームの中から読み込んだときも、画面を始めから (Init から) 動かす
			if (formMan.GetCurrentForm() == form)
			{
				formMan.ChangeCurrentForm(apdat.frmTitle_, false);
			}
			formMan.ChangeCurrentForm(form, false);
		}

		public override void Draw(Graphics g)
		{
			int w = view_.GetGameWidth();
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.FillRect(0, 0, w, view_.GetGameHeight());
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			string title;
			switch (state_)
			{
				case STATE_CONTINUE: title = LT("つづきから"); break;
				case STATE_NEW_TOWNMAP: title = LT("街を選んでください"); break;
				case STATE_NEW_STOREFORM: title = LT("お店の種類を選んでください"); break;
				case STATE_NEW_GENDER: title = LT("店長の性別"); break;
				case STATE_NEW_FACE: title = LT("店長の顔"); break;
				case STATE_NEW_GROWTYPE: title = LT("店長の成長タイプ"); break;
				case STATE_NEW_BONUS: title = LT("ボーナスポイントを振り分けてください"); break;
				case STATE_NEW_CONTINUE: title = LT("前のゲームから引き継ぎますか?"); break;
				default: title = LT("お店経営ゲーム"); break;
			}
			g.DrawString(title, w / 2, 40, Graphics.HCENTER);
			string[] items = GetItems();
			for (int i = 0; i < items.Length; i++)
			{
				g.DrawString((i == select_ ? "▶" : "　") + items[i], 30, 100 + i * 22);
				surface.GameView.AddTouch(g, 1, 20, 98 + i * 22, 200, 20, i, TouchOption.Create());
			}
		}

		public override int GetTouchValue(int type, int index)
		{
			return 0;
		}

		/// <summary>
		/// 項目をタップで選ぶ
		/// </summary>
		public override void SetTouchValue(int type, int value)
		{
			select_ = value;
			Decide(value);
		}
	}
}
