using System;
using java.lang;

using kairo.common.cfg;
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

		private const int TOP_NEWGAME = 0;
		private const int TOP_CONTINUE = 1;
		private const int TOP_RANKING = 2;
		private static readonly string[] TOP_MENU = { "はじめから", "つづきから", "ランキング" };
		private static readonly string[] GENDER_NAME = { "男性", "女性" };
		private static readonly string[] BONUS_NAME = { "体力", "接客", "仕入", "企画", "人望" };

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
				SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[0]);
			}
			else
			{
				SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[3]);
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
					return new string[] {
						GetSlotText("スロット1", AppData.SYSSAVEI_SAVE1_DATE, AppData.SYSSAVES_SAVE1_NAME, AppData.SYSSAVES_SAVE1_MONEY),
						GetSlotText("スロット2", AppData.SYSSAVEI_SAVE2_DATE, AppData.SYSSAVES_SAVE2_NAME, AppData.SYSSAVES_SAVE2_MONEY),
						GetSlotText("オート1", AppData.SYSSAVEI_AUTO1_DATE, AppData.SYSSAVES_AUTO1_NAME, AppData.SYSSAVES_AUTO1_MONEY),
						GetSlotText("オート2", AppData.SYSSAVEI_AUTO2_DATE, AppData.SYSSAVES_AUTO2_NAME, AppData.SYSSAVES_AUTO2_MONEY) };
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
					for (int i = 0; i < items.Length; i++) items[i] = LT("顔 <0>", (long)(i + 1));
					return items;
				}
				case STATE_NEW_GROWTYPE:
				{
					string[] items = new string[apdat_.growTypeData_.Length];
					for (int i = 0; i < items.Length; i++) items[i] = apdat_.growTypeData_[i].name_;
					return items;
				}
				case STATE_NEW_BONUS:
				{
					string[] items = new string[newGame_bonusP_.Length + 1];
					for (int i = 0; i < newGame_bonusP_.Length; i++) items[i] = BONUS_NAME[i % BONUS_NAME.Length] + " +" + newGame_bonusP_[i];
					items[newGame_bonusP_.Length] = LT("決定 (残り<0>)", (long)newGame_bonusPElse_);
					return items;
				}
			}
			return new string[0];
		}

		/// <summary>
		/// セーブスロットの概要 (日付は 年*100+月)
		/// </summary>
		private string GetSlotText(string label, int dateIndex, int nameIndex, int moneyIndex)
		{
			int date = apdat_.sysSave_.ints[dateIndex];
			if (date <= 0)
			{
				return label + " " + LT("データなし");
			}
			return label + " " + apdat_.sysSave_.strs[nameIndex] + " " + LT("<0>年目", (long)(date / 100)) + LT("<0>月", (long)(date % 100)) + " " + apdat_.sysSave_.strs[moneyIndex] + "円";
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
				if (canvas_.CheckKeyRepeat(1 << 18) && newGame_bonusPElse_ > 0)
				{
					newGame_bonusP_[select_]++;
					newGame_bonusPElse_--;
				}
				if (canvas_.CheckKeyRepeat(1 << 16) && newGame_bonusP_[select_] > 0)
				{
					newGame_bonusP_[select_]--;
					newGame_bonusPElse_++;
				}
			}
			if (state_ != STATE_TOP && apdat_.IsPushSoftLabel(3))
			{
				ChangeState(state_ == STATE_CONTINUE || state_ == STATE_NEW_TOWNMAP ? STATE_TOP : state_ - 1);
				return true;
			}
			if (items.Length > 0 && canvas_.CheckKeyPulse(1 << 20))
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
						ChangeState(STATE_NEW_TOWNMAP);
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
					name_ = new panel.MainPanel(LT("店長の名前"), LT("店長"), 8).Show(canvas_);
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
			apdat_.save_ = new Property(apdat_.defSaveP_, apdat_.defSaveI_, apdat_.defSaveL_, apdat_.defSaveS_, apdat_.defSaveB_);
			apdat_.save_.ints[AppData.SAVEI_SAVEVER] = AppData.APPLI_VERSION;
			apdat_.save_.strs[AppData.SAVES_NAME] = name_;
			apdat_.eventNum_ = new int[apdat_.eventData_.Length];
			apdat_.delayEvents_ = new FastVector();
			apdat_.maps_ = new Map[0];
			MapTown.CreateMap(newGameTownMapData_.id_);
			UserData udat = UserData.GetInstance();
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
		/// つづきから (0, 1: スロット, 2, 3: オートセーブ)
		/// </summary>
		private bool Continue(int index)
		{
			int[] dateIndex = { AppData.SYSSAVEI_SAVE1_DATE, AppData.SYSSAVEI_SAVE2_DATE, AppData.SYSSAVEI_AUTO1_DATE, AppData.SYSSAVEI_AUTO2_DATE };
			if (apdat_.sysSave_.ints[dateIndex[index]] <= 0)
			{
				return true;
			}
			apdat_.LoadGame(index % 2, index >= 2);
			UserData udat = UserData.GetInstance();
			apdat_.frmTown_.isGameStart_ = false;
			apdat_.frmGame_.isGameStart_ = false;
			formMan_.ChangeCurrentForm(udat.isTownField_ ? (kairo.unity.form.FormBase)apdat_.frmTown_ : apdat_.frmGame_, false);
			return true;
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
