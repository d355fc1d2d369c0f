using java.lang;
using kairo.unity.io;
using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;
using data;
using game;
using main;
using surface;

namespace form
{
	/// <summary>
	/// ウィンドウ、メニュー、会話、待ち、ダイアログ、確認のフォーム (type_ で種類を分ける)
	/// </summary>
	public partial class SubForm : MyFormBase
	{
		//--------------------------------------------------
		// 種類 (type_)

		/// <summary>会話 (FormManager が type_ 0 を会話として見る)</summary>
		public const int TYPE_TALK = 0;
		/// <summary>待ち (value1_ フレーム)</summary>
		private const int TYPE_WAIT = 1;
		/// <summary>お店のメニュー</summary>
		private const int TYPE_MENU_STORE = 2;
		/// <summary>町のメニュー</summary>
		private const int TYPE_MENU_TOWN = 3;
		/// <summary>お知らせ (MakeDialog)</summary>
		private const int TYPE_DIALOG = 4;
		/// <summary>通信のエラー (MakeNoMymenu)</summary>
		private const int TYPE_NO_MYMENU = 5;

		/// <summary>ヘルプ</summary>
		public const int FORM_HELP = 7;
		/// <summary>セーブ・ロード (町のソフトキー「セーブ」は 6 で作る)</summary>
		public const int FORM_SV_LOAD = 6;
		/// <summary>お客様の情報</summary>
		public const int FORM_COMMON_LIST = 8;
		/// <summary>ライバルの情報</summary>
		public const int FORM_RESULT = 10;
		/// <summary>期間限定の店舗の契約終了</summary>
		public const int MODE_CONTRACT = 11;
		/// <summary>撤去する設置物を選ぶ (GameForm が結果を 17 で受ける)</summary>
		public const int SUB_FORM_TYPE_CONFIRM_DESTRUCT_SHELFS = 17;
		/// <summary>移動する設置物を選ぶ (GameForm が結果を 18 で受ける)</summary>
		public const int SUB_FORM_TYPE_CONFIRM_MOVE_SHELFS = 18;
		/// <summary>スタッフルームの店員を選ぶ (GameForm では 51 で作る)</summary>
		public const int FORM_CLERKROOM_SELECT = 51;

		//--------------------------------------------------
		// ウィンドウの文字の色 (Draw_fukidashi には枠の種類として渡る)

		public const int SC_WINDOW_BLACK = unchecked((int)0xFF3C3D3E);
		public const int SC_WINDOW_WHITE = unchecked((int)0xFFFFFFFF);
		public const int SC_WINDOW_BLUE = unchecked((int)0xFF1E46C8);
		public const int SC_WINDOW_RED = unchecked((int)0xFFDC0012);
		public const int SC_WINDOW_GRAY = unchecked((int)0xFF8C8C8C);

		//--------------------------------------------------
		// 1日の入手物の発表 (UserData.Update_mrGetItem)

		/// <summary>段階ごとのフレーム {出る, 待つ, (ページ送り), 終わる}</summary>
		public static readonly int[] ONDAY_ITEMGET_PAGE_PROCESS = { 8, 10, 8, 20 };
		/// <summary>1行が出てくる動きのキーフレーム (最後が出終わり)</summary>
		public static readonly int[] ONEDAY_ITEMGET_ANIME = { 0, 3, 6, 9 };

		//--------------------------------------------------
		// ミニメニューの項目の名前 (PopUpMenuAdd の番号。イベントフラグ 8L << 番号 で開く)
		private static readonly string[] MINIMENU_NAME = {
			"建設", "ショップ", "スタッフ", "求人", "トロフィー",
			"アイテム", "政策", "市長室", "イベント", "町の情報",
			"ランキング", "研究", "宣伝", "レシピ辞典", "お宝" };

		//--------------------------------------------------
		// キー (DoJa のマスク)
		private const int KEY_UP = 1 << 17;
		private const int KEY_DOWN = 1 << 19;
		private const int KEY_SELECT = 1 << 20;
		private const int KEYCODE_SELECT = 20;

		// タッチ (値の上位16ビット)
		private const int TOUCH_ID = 40;
		private const int TOUCH_TYPE_KEY = 1 << 16;
		private const int TOUCH_TYPE_ITEM = 30 << 16;
		// 会話を開いてからタップを受けない時間 (ミリ秒)
		private const int TOUCH_INVALID_MS = 300;

		// 画面の大きさ (ウィンドウの配置の基準)
		private const int SCREEN_W = 240;
		private const int SCREEN_H = 240;
		// ウィンドウの寸法
		private const int WIN_W = 224;
		private const int TITLE_H = 22;
		private const int LINE_H = 15;
		private const int ITEM_H = 17;
		private const int ITEM_VISIBLE = 8;
		private const int TEXT_W = WIN_W - 24;
		// 会話ウィンドウ
		private const int TALK_W = 232;
		private const int TALK_H = 78;
		private const int TALK_LINES = 3;
		// カットイン (149) が消えるまでのフレーム
		private const int CUTIN_TIME = 40;

		//--------------------------------------------------
		// 呼ぶ側が設定・参照する値

		public int type_;
		/// <summary>選んだ結果 (-1: やめた)</summary>
		public int result_ = -1;
		public int value1_;
		public int value2_;
		public int value3_;
		public int[] workInt_;
		/// <summary>最初にカーソルを合わせるデータの番号</summary>
		public int buildWindowFirstSelect_ = -1;
		/// <summary>会話の話し手 (種類と番号)</summary>
		public int humanCharaType_;
		public int humanCharaIndex_ = -1;
		/// <summary>入力を受けないフレーム (話し手が変わったとき)</summary>
		public int wait_;
		/// <summary>この時刻 (ミリ秒) からしばらくタップを受けない</summary>
		public long touchInvalidTime_;

		public Map map_;
		public Store store_;
		public Shelf shelf_;
		public ShelfData shelfData_;
		public ShelfData shelfData2_;
		public ShelfData shelfData3_;
		public GuestData guestData_;
		public StoreFormData storeFormData_;
		public MapchipTown mapchipTown_;
		public MapchipTownData mapchipTownData_;
		public GoodsCombiData goodsCombiData_;
		public RouletteData rouletteData_;
		public RankUpPrizeData rankUpPrizeData_;
		public PolicyData policyData_;
		public Human chara_;

		//--------------------------------------------------
		// 中身

		private AppData apdat_;
		private Canvas canvas_;
		private UserData udat_;

		private int frame_;
		// ウィンドウの題と本文の行
		private string title_;
		private FastVector texts_ = new FastVector();
		// 選択肢 (文字) と、選んだときに使う値
		private FastVector items_ = new FastVector();
		private FastVector itemValues_ = new FastVector();
		private int cursor_;
		private int scroll_;
		// 同じウィンドウの中の段階 (設置物 -> 商品 -> 材料 など)
		private int page_;
		// 戻るキーで閉じられるか
		private bool canBack_ = true;
		// タップで選んだ (次の Update で決定する)
		private bool touchDecide_;
		// 会話の文 (改行で区切った行) と今のページ
		private string talkText_;
		private FastVector talkLines_ = new FastVector();
		private int talkPage_;

		public SubForm(int type) : base(AppData.FORMID_SUB)
		{
			type_ = type;
		}

		public SubForm(int type, int v1, int v2) : base(AppData.FORMID_SUB)
		{
			type_ = type;
			value1_ = v1;
			value2_ = v2;
		}

		public override string ToString()
		{
			return "SubForm:" + type_;
		}

		//--------------------------------------------------
		// 作る

		/// <summary>
		/// 会話のウィンドウ (talk.txt の textId 行目。&lt;x&gt; &lt;y&gt; を args のタブ区切りで置き換える)
		/// </summary>
		public static SubForm MakeTalkForm(int textId, string args)
		{
			SubForm form = new SubForm(TYPE_TALK);
			form.SetTalk(textId, args);
			return form;
		}

		/// <summary>
		/// 話し手を決めた会話のウィンドウ
		/// </summary>
		public static SubForm MakeTalkForm(int textId, string args, int charaType, int charaIndex)
		{
			SubForm form = MakeTalkForm(textId, args);
			form.humanCharaType_ = charaType;
			form.humanCharaIndex_ = charaIndex;
			return form;
		}

		/// <summary>
		/// frame フレーム待つだけのフォーム
		/// </summary>
		public static SubForm MakeWait(int frame)
		{
			return new SubForm(TYPE_WAIT, frame, 0);
		}

		/// <summary>
		/// 文を見せるだけのウィンドウ
		/// </summary>
		public static SubForm MakeDialog(string text)
		{
			SubForm form = new SubForm(TYPE_DIALOG);
			form.talkText_ = text;
			return form;
		}

		/// <summary>
		/// 通信できなかったときのウィンドウ
		/// </summary>
		public static SubForm MakeNoMymenu(string text)
		{
			SubForm form = new SubForm(TYPE_NO_MYMENU);
			form.talkText_ = text;
			return form;
		}

		/// <summary>
		/// 会話の文 (AppData.talks_) を読む: リソース RSRES_EVENT の talk.txt、1行に1つ
		/// (行はタブ区切り: 文[, 話し手の種類, 話し手の番号]。文の中の \n は改行)
		/// </summary>
		public static void SetTalkTextData()
		{
			JarInflater ji = new JarInflater(RecordStore.ReadRecord(AppData.RS_RESOURCE, AppData.RSRES_EVENT));
			try
			{
				AppData.talks_ = StringUtil.LoadStringArray(ji, "talk.txt");
			}
			finally
			{
				ji.Close();
			}
		}

		/// <summary>
		/// ミニメニューに項目が加わったことを知らせる
		/// </summary>
		public static void PopUpMenuAdd(int index)
		{
			AppData.GetInstance().AddPopupMessage(16, MINIMENU_NAME[index]);
		}

		/// <summary>
		/// 営業時間の文字 ("9時～21時")
		/// </summary>
		public static string GetOpeningHourStr(int index)
		{
			OpeningHoursData data = AppData.GetInstance().openingHoursData_[index];
			if (data.close_hour_ < 0)
			{
				return LT("24時間");
			}
			return LT("<0>時～<1>時", data.open_hour_ + "\t" + data.close_hour_);
		}

		private void SetTalk(int textId, string args)
		{
			if (AppData.talks_ == null)
			{
				SetTalkTextData();
			}
			string[] cols = StringUtil.Split(AppData.talks_[textId], "\t");
			talkText_ = StringUtil.Replace(cols[0], args).Replace("\\n", "\n");
			if (cols.Length >= 3)
			{
				humanCharaType_ = int.Parse(cols[1]);
				humanCharaIndex_ = int.Parse(cols[2]);
			}
		}

		//--------------------------------------------------
		// フォーム

		public override bool Init()
		{
			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			udat_ = UserData.GetInstance();
			frame_ = 0;
			page_ = 0;
			talkPage_ = 0;
			touchDecide_ = false;
			// 開いたときに押されていたキーで動かない
			canvas_.DecideKeyState();
			BuildWindow();
			if (buildWindowFirstSelect_ != -1)
			{
				SelectValue(buildWindowFirstSelect_);
			}
			SetLabels();
			return true;
		}

		public override bool Resume()
		{
			// 上に開いたウィンドウから戻った: 中身を作り直す (カーソルはそのまま)
			int cursor = cursor_;
			BuildWindow();
			cursor_ = items_.Size() == 0 ? 0 : AppData.Clamp(cursor, 0, items_.Size() - 1);
			SetLabels();
			canvas_.DecideKeyState();
			return true;
		}

		public override bool Finish()
		{
			return true;
		}

		private void SetLabels()
		{
			string right = canBack_ && type_ != TYPE_TALK && type_ != TYPE_WAIT ? AppData.softLabels_[AppData.SOFT_MODORU] : AppData.softLabels_[AppData.SOFT_NONE];
			SetSoftLabel(AppData.softLabels_[AppData.SOFT_NONE], right);
		}

		public override bool Update()
		{
			frame_ = (frame_ + 1) % int.MaxValue;
			if (wait_ > 0)
			{
				wait_--;
				return true;
			}
			if (type_ == TYPE_WAIT)
			{
				if (frame_ >= value1_)
				{
					Pop();
				}
				return true;
			}
			if (type_ == 149 && frame_ >= CUTIN_TIME)
			{
				Pop();
				return true;
			}

			int itemCount = items_.Size();
			if (itemCount > 0)
			{
				if (canvas_.CheckKeyRepeat(KEY_UP))
				{
					cursor_ = (cursor_ - 1 + itemCount) % itemCount;
				}
				if (canvas_.CheckKeyRepeat(KEY_DOWN))
				{
					cursor_ = (cursor_ + 1) % itemCount;
				}
			}
			if (touchDecide_ || canvas_.CheckKeyPulse(KEY_SELECT))
			{
				touchDecide_ = false;
				if (itemCount > 0)
				{
					Decide(itemValues_.ElementAt(cursor_));
				}
				else if (type_ == TYPE_TALK && (talkPage_ + 1) * TALK_LINES < talkLines_.Size())
				{
					talkPage_++;
				}
				else
				{
					Close();
				}
				return true;
			}
			if (canBack_ && type_ != TYPE_TALK && apdat_.IsPushSoftLabel(AppData.SOFT_MODORU))
			{
				Back();
			}
			return true;
		}

		/// <summary>
		/// 閉じる (選んだ結果はそのまま)
		/// </summary>
		private void Close()
		{
			Pop();
		}

		/// <summary>
		/// 戻る: 前の段階へ、なければやめて閉じる
		/// </summary>
		private void Back()
		{
			if (page_ > 0)
			{
				page_ = 0;
				BuildWindow();
				SelectValue(buildWindowFirstSelect_);
				return;
			}
			result_ = -1;
			Pop();
		}

		/// <summary>
		/// 上に積んであるウィンドウ (SubForm) を全部閉じて、画面のフォームに戻る
		/// </summary>
		private void CloseAll()
		{
			FormManager formMan = FormManager.GetInstance();
			while (formMan.GetTopForm() != null && formMan.GetTopForm().GetId() == AppData.FORMID_SUB)
			{
				formMan.Pop();
			}
		}

		/// <summary>
		/// このウィンドウを閉じて、form を一番上に開く
		/// </summary>
		private void ChangeForm(SubForm form)
		{
			Pop();
			FormManager.GetInstance().Push(form);
		}

		//--------------------------------------------------
		// 中身を作る部品

		private void ClearWindow()
		{
			title_ = null;
			texts_.RemoveAllElements();
			items_.RemoveAllElements();
			itemValues_.RemoveAllElements();
			canBack_ = true;
		}

		private void AddText(string text)
		{
			texts_.AddElement(text);
		}

		private void AddItem(string text, object value)
		{
			items_.AddElement(text);
			itemValues_.AddElement(value);
		}

		private void AddItem(string text, int value)
		{
			AddItem(text, new JInteger(value));
		}

		private static int IntValue(object value)
		{
			return ((JInteger)value).IntValue();
		}

		/// <summary>
		/// 値が value の選択肢にカーソルを合わせる (数の値か、id_ を持つデータ)
		/// </summary>
		private void SelectValue(int value)
		{
			cursor_ = 0;
			for (int i = 0; i < itemValues_.Size(); i++)
			{
				object v = itemValues_.ElementAt(i);
				if ((v is JInteger && IntValue(v) == value)
					|| (v is ShelfData && ((ShelfData)v).id_ == value)
					|| (v is GoodsData && ((GoodsData)v).id_ == value)
					|| (v is MaterialData && ((MaterialData)v).id_ == value)
					|| (v is TownTenantData && ((TownTenantData)v).id_ == value))
				{
					cursor_ = i;
					return;
				}
			}
		}

		/// <summary>
		/// はい・いいえ の選択肢 (値 0: はい 1: いいえ)
		/// </summary>
		private void AddYesNo()
		{
			AddItem("はい", 0);
			AddItem("いいえ", 1);
		}

		//--------------------------------------------------
		// タッチ

		public override bool OnTouchEvent(TouchEvent e)
		{
			if (touchInvalidTime_ != 0 && JSystem.CurrentTimeMillis() - touchInvalidTime_ < TOUCH_INVALID_MS)
			{
				return false;
			}
			return base.OnTouchEvent(e);
		}

		public override void SetTouchValue(int type, int value)
		{
			if ((type & unchecked((int)0xffff0000)) == TOUCH_TYPE_ITEM)
			{
				if (value < items_.Size())
				{
					cursor_ = value;
					touchDecide_ = true;
				}
				return;
			}
			base.SetTouchValue(type, value);
		}

		//--------------------------------------------------
		// 描画

		public override void Draw(Graphics g)
		{
			if (type_ == TYPE_WAIT)
			{
				return;
			}
			int ox = g.GetOriginX();
			int oy = g.GetOriginY();
			if (type_ == TYPE_TALK)
			{
				DrawTalk(g, ox, oy);
			}
			else
			{
				DrawWindow(g, ox, oy);
			}
			g.SetOrigin(ox, oy);
		}

		/// <summary>
		/// 会話: 画面の下に話し手の名前と文
		/// </summary>
		private void DrawTalk(Graphics g, int ox, int oy)
		{
			// DrawWindow2_talk は 240x240 の真ん中に描くので、画面の下へずらす
			int top = (SCREEN_H - TALK_H) / 2 + 6;
			int dy = view_.GetGameHeight() - TALK_H - 8 - top;
			g.SetOrigin(ox, oy + dy);
			apdat_.DrawWindow2_talk(g, TALK_W, TALK_H, GetTalkCharaName());
			if (talkLines_.Size() == 0)
			{
				talkLines_ = WrapText(g, talkText_, TALK_W - 20);
			}
			g.SetColor(SC_WINDOW_BLACK);
			int x = (SCREEN_W - TALK_W) / 2 + 10;
			int y = top + 22;
			for (int i = 0; i < TALK_LINES; i++)
			{
				int index = talkPage_ * TALK_LINES + i;
				if (index >= talkLines_.Size())
				{
					break;
				}
				g.DrawString((string)talkLines_.ElementAt(index), x, y + i * LINE_H);
			}
			if ((talkPage_ + 1) * TALK_LINES < talkLines_.Size())
			{
				g.DrawString("▼", (SCREEN_W + TALK_W) / 2 - 14, top + TALK_H - 14);
			}
			g.SetOrigin(ox, oy);
			AddTapTouch(g);
		}

		/// <summary>
		/// 題・本文・選択肢のウィンドウ
		/// </summary>
		private void DrawWindow(Graphics g, int ox, int oy)
		{
			if (type_ == 149)
			{
				Draw_fadeOutBack(g);
			}
			FastVector lines = new FastVector();
			for (int i = 0; i < texts_.Size(); i++)
			{
				FastVector wrapped = WrapText(g, (string)texts_.ElementAt(i), TEXT_W);
				for (int j = 0; j < wrapped.Size(); j++)
				{
					lines.AddElement(wrapped.ElementAt(j));
				}
			}
			if (talkText_ != null)
			{
				FastVector wrapped = WrapText(g, talkText_, TEXT_W);
				for (int j = 0; j < wrapped.Size(); j++)
				{
					lines.AddElement(wrapped.ElementAt(j));
				}
			}
			int visible = AppData.ClampMax(items_.Size(), ITEM_VISIBLE);
			int h = TITLE_H + 8 + lines.Size() * LINE_H + visible * ITEM_H + 8;
			if (h > SCREEN_H - 8)
			{
				h = SCREEN_H - 8;
			}
			int top = (SCREEN_H - h) / 2 + 4;
			int left = (SCREEN_W - WIN_W) / 2;
			apdat_.DrawWindow2(g, WIN_W, h, title_ == null ? string.Empty : title_);

			g.SetColor(SC_WINDOW_BLACK);
			int y = top + TITLE_H + 4;
			for (int i = 0; i < lines.Size(); i++)
			{
				g.DrawString((string)lines.ElementAt(i), left + 12, y);
				y += LINE_H;
			}

			if (items_.Size() > 0)
			{
				if (cursor_ < scroll_)
				{
					scroll_ = cursor_;
				}
				else if (cursor_ >= scroll_ + visible)
				{
					scroll_ = cursor_ - visible + 1;
				}
				y += 2;
				if (scroll_ > 0)
				{
					g.DrawString("▲", left + WIN_W - 22, y - 12);
				}
				for (int i = 0; i < visible; i++)
				{
					int index = scroll_ + i;
					if (index >= items_.Size())
					{
						break;
					}
					int iy = y + i * ITEM_H;
					if (index == cursor_)
					{
						g.SetColor(SC_WINDOW_BLUE);
						g.DrawString("▶", left + 8, iy);
					}
					else
					{
						g.SetColor(SC_WINDOW_BLACK);
					}
					DrawStringWidth(g, (string)items_.ElementAt(index), left + 24, iy, 0, WIN_W - 40);
					GameView.AddTouch(g, TOUCH_ID, left + 8, iy - 1, WIN_W - 16, ITEM_H, TOUCH_TYPE_ITEM | index, null);
				}
				if (scroll_ + visible < items_.Size())
				{
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("▼", left + WIN_W - 22, y + visible * ITEM_H - 4);
				}
			}
			else
			{
				AddTapTouch(g);
			}
		}

		/// <summary>
		/// 画面のどこをタップしても決定キー
		/// </summary>
		private void AddTapTouch(Graphics g)
		{
			GameView.AddTouch(g, TOUCH_ID, 0, 0, view_.GetGameWidth(), view_.GetGameHeight(), TOUCH_TYPE_KEY | KEYCODE_SELECT, null);
		}

		/// <summary>
		/// 幅 width に収まるように文を行に分ける (改行でも分ける)
		/// </summary>
		private static FastVector WrapText(Graphics g, string text, int width)
		{
			FastVector lines = new FastVector();
			if (text == null)
			{
				return lines;
			}
			Font font = g.GetFont();
			string[] paragraphs = text.Split('\n');
			for (int i = 0; i < paragraphs.Length; i++)
			{
				string rest = paragraphs[i];
				while (font.StringWidth(rest) > width)
				{
					int n = rest.Length - 1;
					while (n > 1 && font.StringWidth(rest.Substring(0, n)) > width)
					{
						n--;
					}
					lines.AddElement(rest.Substring(0, n));
					rest = rest.Substring(n);
				}
				lines.AddElement(rest);
			}
			return lines;
		}

		/// <summary>
		/// 会話の話し手の名前 (0: お客様 guestData_ の番号, 1: お客様の id_ (お客様のスクリプト), 2: 店員の uid, 3: プレイヤー, ほか・-1: なし)
		/// </summary>
		private string GetTalkCharaName()
		{
			if (humanCharaIndex_ < 0 && humanCharaType_ != Chara.CHARA_TYPE_GAME_PLAYER)
			{
				return null;
			}
			GuestData data = null;
			if (humanCharaType_ == 0 && humanCharaIndex_ < apdat_.guestData_.Length)
			{
				data = apdat_.guestData_[humanCharaIndex_];
			}
			else if (humanCharaType_ == 1)
			{
				for (int i = 0; i < apdat_.guestData_.Length; i++)
				{
					if (apdat_.guestData_[i] != null && apdat_.guestData_[i].id_ == humanCharaIndex_)
					{
						data = apdat_.guestData_[i];
						break;
					}
				}
			}
			else if (humanCharaType_ == 2)
			{
				data = udat_.GetClerkData(humanCharaIndex_);
			}
			else if (humanCharaType_ == Chara.CHARA_TYPE_GAME_PLAYER)
			{
				return apdat_.save_.strs[AppData.SAVES_NAME];
			}
			// 案内役 (市長) は今の市長
			if (data == GuestData.data_winInfoCharaData_)
			{
				return udat_.GetMayorName();
			}
			return data == null ? null : GuestData.GetName12(data);
		}

		//--------------------------------------------------
		// ほかのフォームが使う描画

		/// <summary>
		/// 画面全体を暗くする
		/// </summary>
		public static void Draw_fadeOutBack(Graphics g)
		{
			GameView view = GameView.GetInstance();
			g.SetRenderMode(1, 160);
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.FillRect(0, 0, view.GetGameWidth(), view.GetGameHeight());
			g.SetRenderMode();
		}

		/// <summary>
		/// ウィンドウのキャラクタ (resComChara_ の charaType 番のスプライト、charaIndex 人目の direct 向き、動きのコマ frame)
		/// </summary>
		public static void Draw_winChara(Graphics g, int charaType, int x, int y, int charaIndex, int direct, int frame)
		{
			AppData.GetInstance().resComChara_.DrawSeb(g, x, y, charaType, (charaIndex * 4 + direct) * 2 + frame);
		}

		/// <summary>
		/// イベントの背景 (resCom_ の img 番の絵の (sx, sy, w, h) を (x, y) に)
		/// </summary>
		public static void Draw_winEventBack(Graphics g, int img, int x, int y, int sx, int sy, int w, int h)
		{
			g.DrawImage(AppData.GetInstance().resCom_.img[img], x, y, sx, sy, w, h);
		}

		/// <summary>
		/// 店員の経験値のメーター (幅 maxW の中の w まで)
		/// </summary>
		public static void Draw_clerkExpMeter(Graphics g, int x, int y, int w, int maxW)
		{
			g.SetColor(Graphics.GetColorOfRGB(60, 61, 62));
			g.FillRect(x, y, maxW, 4);
			g.SetColor(Graphics.GetColorOfRGB(255, 200, 0));
			g.FillRect(x + 1, y + 1, AppData.Clamp(w, 0, maxW - 2), 2);
		}

		/// <summary>
		/// 店員のレベル ("Lv3")
		/// </summary>
		public static void Draw_clerkLv(Graphics g, int x, int y, int lv)
		{
			g.SetColor(SC_WINDOW_WHITE);
			DrawString(g, "Lv" + lv, x, y, Graphics.HCENTER, 9);
		}
	}
}
