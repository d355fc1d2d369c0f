using kairo.unity.form;
using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;
using main;
using surface;

namespace form
{
	/// <summary>
	/// ゲームのフォームの基本 (GameForm, TownForm, DebugForm, RankForm, SubForm)
	/// </summary>
	public class MyFormBase : FormBase
	{
		//--------------------------------------------------
		// GameForm が使う添字と番号

		// udat_.shopManageP_ の添字
		public const int SHOPMANAGEP_ATTRACTION_ANIME_PLAY = 11;	// 誘致開始の演出中 (1)
		public const int SHOPMANAGEP_ATTRACTION_ANIME = 12;		// 誘致開始の演出のフレーム
		public const int SHOPMANAGEP_CONTEST_POINT = 20;		// 評価
		public const int SHOPMANAGEP_CONTEST_POINT_ADD = 22;	// 最後に評価が上がったときの評価
		public const int SHOPMANAGEP_CONTEST_POINT_ADD_MONTH = 23;	// 最後に評価が上がった月
		public const int SHOPMANAGEP_FRAME_GUEST_GENERATION1 = 53;	// 客の出現からのフレーム (月ごとに戻す)
		public const int SHOPMANAGEP_FRAME_GUEST_GENERATION2 = 54;
		public const int SHOPMANAGEP_FRAME_GUEST_GENERATION3 = 55;
		public const int SHOPMANAGEP_FRAME_GUEST_GENERATION4 = 56;
		public const int SHOPMANAGEP_GUEST_CLERKSIZE1 = 57;		// 月ごとに戻す
		public const int SHOPMANAGEP_GUEST_CLERKSIZE2 = 58;
		public const int SHOPMANAGEP_GUEST_CLERKSIZE3 = 59;
		public const int SHOPMANAGEP_GUEST_CLERKSIZE4 = 60;
		public const int SHOPMANAGEP_RECORD_ITEM_NUM_PER_MONTH = 61;	// 月ごとに戻す
		public const int SHOPMANAGEP_COOK_STATE = 62;			// GuestData.COOKSTATE_* と比べる
		public const int SHOPMANAGEP_ADA = 63;				// 月ごとに 1 減る

		// 下のバーの来店・お宝・ハートの絵 (resCom_.seb)
		public const int SEB_MANAGE_CLERKCNTNEED = 77;

		// 下のバーの「今月のお店」の絵 (resCom_.img)
		public const int EFFECT_MES_TEN = 395;

		// 商品を陳列しない棚の ShelfData.setGoodsType_
		public const int GOODS_TYPE_UPGRADE = -1;

		// 朝になる時刻 (GameForm.GetTimeDay)
		private const int MORNING_HOUR = 4;

		//--------------------------------------------------

		/// <summary>ゲーム画面</summary>
		public ViewManager view_;

		// ソフトキーの文字 (左, 右, 3つめ, 4つめ)
		private string[] softLabel_ = new string[4];

		public MyFormBase(int id) : base(id)
		{
			view_ = GameView.GetInstance();
		}

		/// <summary>アプリ本体</summary>
		protected IApplication app_
		{
			get { return IApplication.GetCurrentApp(); }
		}

		/// <summary>
		/// タッチをゲーム画面に覚えさせてから、決まった処理に回す
		/// </summary>
		public override bool OnTouchEvent(TouchEvent e)
		{
			view_.OnTouch(e);
			return base.OnTouchEvent(e);
		}

		/// <summary>
		/// このフォームが一番上にあるか (動いているか)
		/// </summary>
		public bool Active()
		{
			return FormManager.GetInstance().GetTopForm() == this;
		}

		/// <summary>
		/// このフォームの上にフォームを積む
		/// </summary>
		public bool Push(FormBase form)
		{
			return FormManager.GetInstance().Push(this, form);
		}

		/// <summary>
		/// 一番上のフォームを下ろす
		/// </summary>
		public bool Pop()
		{
			return FormManager.GetInstance().Pop();
		}

		//--------------------------------------------------
		// ソフトキー

		public void SetSoftLabel(string left, string right)
		{
			SetSoftLabel(left, right, null, null);
		}

		public void SetSoftLabel(string left, string right, string label3, string label4)
		{
			softLabel_[0] = left;
			softLabel_[1] = right;
			softLabel_[2] = label3;
			softLabel_[3] = label4;
		}

		public string GetLeftSoftLabel()
		{
			return softLabel_[0];
		}

		public string GetRightSoftLabel()
		{
			return softLabel_[1];
		}

		//--------------------------------------------------
		// 時間

		/// <summary>
		/// 次の朝 (4時) までのフレーム数
		/// </summary>
		public int GetCntToMoning()
		{
			AppData apdat = AppData.GetInstance();
			int dayFrame = AppData.WEEK_SECOND * AppData.WEEKDAY_NUM;
			int now = apdat.save_.ints[AppData.SAVEI_TIME] + AppData.WEEK_SECOND * apdat.save_.ints[AppData.SAVEI_WEEK];
			int morning = MORNING_HOUR * AppData.ONEHOUR_FRAMENUM * AppData.FRAME_TIME1;
			return (morning - now + dayFrame) % dayFrame;
		}

		/// <summary>
		/// 街のマップチップの絵を今の街のものにする
		/// </summary>
		/// <param name="force">true: 同じ街でも読み直す</param>
		public void ChangeMapchipTownResourceManager(bool force)
		{
			int resId = main.AppData.RSRES_MAPCHIPTOWN00 + game.UserData.GetInstance().GetTownMapData().id_ % 4;
			if (!force && resId == mapchipTownResId_)
			{
				return;
			}
			mapchipTownResId_ = resId;
			main.AppData.GetInstance().resMapChipTown_ = new ResourceManager(BootForm.RES_IMG_NUM, BootForm.RES_SEB_NUM, 0);
		}

		// 読み込んでいる街のマップチップのリソース番号
		private static int mapchipTownResId_ = -1;

		//--------------------------------------------------
		// アイテム

		/// <summary>
		/// アイテムをその棚に使えるか
		/// </summary>
		public bool IsUseItem(game.Shelf shelf, data.ItemData itemData)
		{
			if (shelf.state_ == game.Shelf.STATE_BUILD)
			{
				return false;
			}
			data.ShelfData shelfData = shelf.GetShelfData();
			switch (itemData.useType_)
			{
				case data.ItemData.TP_1:
					// 商品が並んでいて、特売中でない棚
					return shelfData.IsDisplayShelfData() && shelf.GetGoodsData() != null && !BitUtil.Check(shelf.flag_, game.Shelf.FLG_SALE);
				case data.ItemData.TP_3_CHARGESPEEDUP:
					// ハートを出す棚で、まだ早めていない
					return shelfData.effRangeType_ != data.ShelfData.EFF_RANGE_NONE && shelf.itemUseChageSpeedUpCnt_ == 0;
				case data.ItemData.TP_4_STOCKUP:
					// 在庫を持つ棚で、上限 (99) に届いていない
					return BitUtil.Check(shelfData.flag_, 8) && shelf.GetStockMax() < ITEMUSE_STOCK_MAX;
				case data.ItemData.TP_5_RESTOCK:
					// 商品が並んでいて、在庫が減っている棚
					return BitUtil.Check(shelfData.flag_, 8) && shelf.GetGoodsData() != null && shelf.goods_[game.Shelf.GOODS_NUM] < shelf.GetStockMax();
			}
			return false;
		}

		// 棚の在庫の上限 (Shelf.GetStockMax)
		private const int ITEMUSE_STOCK_MAX = 99;

		/// <summary>
		/// 使ったアイテムの効果を (addressX, addressY) の範囲の棚に出す
		/// </summary>
		public void ReflectionItemUseEff(int addressX, int addressY)
		{
			AppData apdat = AppData.GetInstance();
			GameForm gameForm = apdat.frmGame_;
			data.ItemData itemData = gameForm.GetItemUseData();
			game.Map map = apdat.GetNowMap();
			FastVector addressList = gameForm.GetItemUseEffAddressList(addressX, addressY);
			FastVector doneList = new FastVector();
			for (int i = 0; i < addressList.Size(); i++)
			{
				int[] address = (int[])addressList.ElementAt(i);
				for (int j = 0; j < map.shelfList_.Size(); j++)
				{
					game.Shelf shelf = (game.Shelf)map.shelfList_.ElementAt(j);
					if (doneList.IndexOfFast(shelf) != -1 || !IsUseItem(shelf, itemData))
					{
						continue;
					}
					int[][] belongAddress = shelf.GetBelongAddress2();
					for (int k = 0; k < belongAddress.Length; k++)
					{
						if (belongAddress[k][0] != address[0] || belongAddress[k][1] != address[1])
						{
							continue;
						}
						ReflectionItemUseEff(shelf, itemData, map);
						doneList.AddElement(shelf);
						break;
					}
				}
			}
		}

		private void ReflectionItemUseEff(game.Shelf shelf, data.ItemData itemData, game.Map map)
		{
			switch (itemData.useType_)
			{
				case data.ItemData.TP_1:
					// 特売: 値段が半分になる (Shelf.Update_param)。1時間ごとに減り、0 で終わる (GameForm.Proc_hourUpdate)
					shelf.flag_ = BitUtil.On(shelf.flag_, game.Shelf.FLG_SALE);
					shelf.saleHourCnt_ = itemData.useValue_;
					shelf.Update_param(map);
					break;
				case data.ItemData.TP_3_CHARGESPEEDUP:
					// ハートを出す間隔が縮む (Shelf.GetEffRangeInterval)。棚の更新ごとに減る
					shelf.itemUseChageSpeedUpCnt_ = itemData.useValue_ * AppData.ONEHOUR_FRAMENUM;
					break;
				case data.ItemData.TP_4_STOCKUP:
					shelf.goods_[game.Shelf.GOODS_STOCK_UP] = AppData.ClampMax(shelf.goods_[game.Shelf.GOODS_STOCK_UP] + itemData.useValue_, ITEMUSE_STOCK_MAX - shelf.GetShelfData().stockMax_);
					break;
				case data.ItemData.TP_5_RESTOCK:
					shelf.goods_[game.Shelf.GOODS_NUM] = shelf.GetStockMax();
					break;
			}
		}

		//--------------------------------------------------
		// 言語と文字列

		public static bool Jp()
		{
			return Language.Japanese();
		}

		public static bool En()
		{
			return Language.English();
		}

		/// <summary>
		/// 日本語の文を今の言語に
		/// </summary>
		public static string LT(string text)
		{
			return Language.LT(text, "");
		}

		/// <summary>
		/// 日本語の文を今の言語にして、&lt;0&gt; を value で置き換える
		/// </summary>
		public static string LT(string text, long value)
		{
			return LT(text, "" + value);
		}

		/// <summary>
		/// 日本語の文を今の言語にして、&lt;0&gt; &lt;1&gt; ... を args のタブ区切りの 0, 1 ... 番目で置き換える。
		/// 文が空なら args をそのまま返す (数だけを出すとき)
		/// </summary>
		public static string LT(string text, string args)
		{
			if (text.Length == 0)
			{
				return args;
			}
			string str = Language.LT(text, "");
			string[] values = args.Split('\t');
			for (int i = 0; i < values.Length; i++)
			{
				str = str.Replace("<" + i + ">", values[i]);
			}
			return str;
		}

		/// <summary>
		/// 3桁区切りの数に単位を付ける
		/// </summary>
		public static string UNI(string unit, long value)
		{
			return AppData.CommaSeparate(value) + unit;
		}

		/// <summary>
		/// 3桁区切りの金額に通貨を付ける (日本語は後ろ、ほかは前)
		/// </summary>
		public static string YEN(string unit, long value)
		{
			if (Jp())
			{
				return AppData.CommaSeparate(value) + unit;
			}
			return unit + AppData.CommaSeparate(value);
		}

		/// <summary>
		/// 数を右に寄せて digits 桁にする
		/// </summary>
		public static string Format(int value, int digits)
		{
			return value.ToString().PadLeft(digits);
		}

		//--------------------------------------------------
		// 文字の描画

		public static void PushFontSize(Graphics g, int size)
		{
			g.PushFont(size);
		}

		public static void BackFontSize(Graphics g)
		{
			g.PopFont();
		}

		/// <summary>
		/// 文字の大きさを size にして描く
		/// </summary>
		public static void DrawString(Graphics g, string str, int x, int y, int size)
		{
			DrawString(g, str, x, y, 0, size);
		}

		/// <summary>
		/// 文字の大きさを size にして描く
		/// </summary>
		public static void DrawString(Graphics g, string str, int x, int y, int anchor, int size)
		{
			PushFontSize(g, size);
			g.DrawString(str, x, y, anchor);
			BackFontSize(g);
		}

		/// <summary>
		/// 幅 width に収まらなければ文字を小さくして描く
		/// </summary>
		public static void DrawStringWidth(Graphics g, string str, int x, int y, int anchor, int width)
		{
			Font font = g.GetFont();
			int strWidth = font.StringWidth(str);
			if (strWidth <= width)
			{
				g.DrawString(str, x, y, anchor);
				return;
			}
			// 全角1文字の幅が文字の大きさ
			int size = font.StringWidth("　") * width / strWidth;
			DrawString(g, str, x, y, anchor, size);
		}
	}
}
