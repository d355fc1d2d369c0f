using kairo.common.cfg;
using kairo.unity;
using kairo.unity.io;
using kairo.unity.ui;
using kairo.unity.util;

using form;
using game;

namespace main
{
	public partial class AppData
	{
		private static AppData instance_;

		public static AppData GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new AppData();
				instance_.Setting();
			}
			return instance_;
		}

		private AppData()
		{
			canvas_ = Canvas.GetInstance();
			sysSave_ = new Property(defSysSaveP_, SYSSAVEI_END, SYSSAVEL_END, SYSSAVES_END, SYSSAVEB_END);
			gameObjects_ = new int[ZLIST_END][][];
			gameObjects_[ZLIST_TMP] = new int[0][];
			gameObjectSize_ = new int[ZLIST_END];
			popupMessages_ = new FastVector();
			effects_ = new FastVector();
		}

		/// <summary>
		/// フォームの生成 (インスタンスが出来てから行う)
		/// </summary>
		private void Setting()
		{
			frmBoot_ = new BootForm();
			frmTitle_ = new TitleForm();
			frmGame_ = new GameForm();
			frmTown_ = new TownForm();
			udat_ = UserData.GetInstance();
		}

		public Canvas canvas_;

		/// <summary>
		/// 新しいゲームやロードの前に、前のゲームの UserData を捨てる
		/// </summary>
		public UserData NewUserData()
		{
			udat_ = UserData.NewInstance();
			frmGame_.udat_ = udat_;
			frmTown_.Setting();
			return udat_;
		}

		// ソフトキーの表示 (フォームの softLabels_ が添字で指す)
		public static string[] softLabels_ = {
			"", "決定", "終了", "戻る", "はい", "いいえ", "確認", "セーブ", "メニュー", "マップ",
			"ヘルプ", "自分", "上位", "サイト", "←", "→", "オート", "ヒント", "切替", "撤去",
			"説明", "情報", "範囲", "お客", "テナント", "移動", "開始", "売る", "賞品", "辞典",
			"購入", "売却", "出発", "閉じる", "印刷", "デバッグ", "反転", "ﾃﾞﾊﾞｯｸﾞｸﾘｱ" };

		// セーブデータの大きさ (pros, ints, lngs, strs, bins)
		private const int defSysSaveP_ = SYSSAVEP_END;
		public int defSaveP_ = SAVEP_EVENT_NUM2 + 1;
		public int defSaveI_ = SAVEI_END;
		public int defSaveL_ = SAVEL_END;
		public int defSaveS_ = SAVES_END;
		public int defSaveB_ = SAVEB_END;

		/// <summary>
		/// システムデータ保存
		/// </summary>
		public void SaveSystem()
		{
			if (save_ != null)
			{
				UpdateRecords();
			}
			RecordStore store = RecordStore.OpenRecordStore(RS_SYSTEM);
			try
			{
				store.WriteRecord(RSSYS_SYSSAVE, sysSave_.ToByteArray());
			}
			finally
			{
				store.CloseRecordStore();
			}
		}

		#region 数値
		private static System.Random random_ = new System.Random();

		public static int Random(int max)
		{
			if (max <= 0) return 0;
			return random_.Next(max);
		}

		/// <summary>
		/// value が fromMin～fromMax のとき toMin～toMax に変換する
		/// </summary>
		public static int RateConvert(int value, int fromMin, int fromMax, int toMin, int toMax, bool clamp = true)
		{
			return (int)RateConvert((long)value, fromMin, fromMax, toMin, toMax, clamp);
		}

		public static long RateConvert(long value, long fromMin, long fromMax, long toMin, long toMax, bool clamp = true)
		{
			if (fromMax == fromMin) return value >= fromMax ? toMax : toMin;
			if (clamp)
			{
				if (fromMin < fromMax) value = Clamp(value, fromMin, fromMax);
				else value = Clamp(value, fromMax, fromMin);
			}
			return toMin + (value - fromMin) * (toMax - toMin) / (fromMax - fromMin);
		}

		public static float RateConvert(float value, float fromMin, float fromMax, float toMin, float toMax, bool clamp = true)
		{
			if (fromMax == fromMin) return value >= fromMax ? toMax : toMin;
			if (clamp)
			{
				if (fromMin < fromMax) value = System.Math.Clamp(value, fromMin, fromMax);
				else value = System.Math.Clamp(value, fromMax, fromMin);
			}
			return toMin + (value - fromMin) * (toMax - toMin) / (fromMax - fromMin);
		}

		public static int Clamp(int value, int min, int max)
		{
			return value < min ? min : (value > max ? max : value);
		}

		public static long Clamp(long value, long min, long max)
		{
			return value < min ? min : (value > max ? max : value);
		}

		public static int ClampMax(int value, int max)
		{
			return value > max ? max : value;
		}

		public static long ClampMax(long value, long max)
		{
			return value > max ? max : value;
		}

		public static int ClampMin(int value, int min)
		{
			return value < min ? min : value;
		}

		public static long ClampMin(long value, long min)
		{
			return value < min ? min : value;
		}

		/// <summary>
		/// start から end へ duration フレームで移動する値。easeRate (0～100) が大きいほど終わりがゆっくりになる
		/// </summary>
		public static int Easing(int start, int end, int duration, int elapsed, int easeRate = 0)
		{
			float t = duration <= 0 ? 1f : System.Math.Clamp((float)elapsed / duration, 0f, 1f);
			float e = easeRate / 100f;
			float rate = t * (1f - e) + (1f - (1f - t) * (1f - t)) * e;
			return start + (int)((end - start) * rate);
		}

		/// <summary>
		/// 高さ height の放物線で duration フレームのうち elapsed フレーム目の高さ
		/// </summary>
		public static float GetParabolaValue(float height, int duration, int elapsed)
		{
			if (duration <= 0) return 0f;
			float t = System.Math.Clamp((float)elapsed / duration, 0f, 1f);
			return 4f * height * t * (1f - t);
		}

		public static float[] temp_v = new float[1];
		public static float[] temp_a = new float[1];

		/// <summary>
		/// 距離 dis を time フレームで止まるように進む初速
		/// </summary>
		public static float SetVStop(float dis, int time)
		{
			if (time <= 0) return dis;
			return 2f * dis / time;
		}

		/// <summary>
		/// 距離 dis を time フレームで止まるように進む加速度 (減速)
		/// </summary>
		public static float SetAStop(float dis, int time)
		{
			if (time <= 0) return 0f;
			return -2f * dis / ((float)time * time);
		}

		public static string CommaSeparate(long value)
		{
			return value.ToString("#,0");
		}

		/// <summary>
		/// 矩形同士の当たり判定。inside が true のときは1つ目が2つ目に収まっているか
		/// </summary>
		public static bool ChRectHitRect(int x1, int y1, int w1, int h1, int x2, int y2, int w2, int h2, bool inside = false)
		{
			if (inside)
			{
				return x1 >= x2 && y1 >= y2 && x1 + w1 <= x2 + w2 && y1 + h1 <= y2 + h2;
			}
			return x1 < x2 + w2 && x2 < x1 + w1 && y1 < y2 + h2 && y2 < y1 + h1;
		}

		/// <summary>
		/// 確率の配列から重みに応じて添字を選ぶ
		/// </summary>
		public static int GetAryRateIndex2(int[] rates)
		{
			int total = 0;
			for (int i = 0; i < rates.Length; i++) total += rates[i];
			int r = Random(total);
			for (int i = 0; i < rates.Length; i++)
			{
				if (r < rates[i]) return i;
				r -= rates[i];
			}
			return rates.Length - 1;
		}
		#endregion

		#region お金
		public bool ChPayMoney(long value)
		{
			return save_.lngs[SAVEL_MONEY] >= value;
		}

		public void AddMoney(long value, int recordId)
		{
			save_.lngs[SAVEL_MONEY] += value;
			UserData.GetInstance().RecordAddMoney(recordId, value);
		}

		public void SubMoney(long value, int recordId)
		{
			save_.lngs[SAVEL_MONEY] -= value;
			UserData.GetInstance().RecordSubMoney(recordId, value);
		}
		#endregion

		#region マップ・フォーム
		public Map GetNowMap()
		{
			UserData udat = UserData.GetInstance();
			if (maps_ == null || udat.nowMapIndex_ < 0 || udat.nowMapIndex_ >= maps_.Length) return null;
			return maps_[udat.nowMapIndex_];
		}

		public Map GetMap(int index)
		{
			return maps_[index];
		}

		public bool IsTopForm(kairo.unity.form.FormBase form)
		{
			return FormManager.GetInstance().GetTopForm() == form;
		}

		/// <summary>
		/// softLabels_[id] のソフトキーが押されたか
		/// </summary>
		public bool IsPushSoftLabel(int id)
		{
			MyFormBase form = FormManager.GetInstance().GetTopForm() as MyFormBase;
			if (form == null) return false;
			string label = softLabels_[id];
			if ((canvas_.CheckKeyPulse(1 << 21) && label.Equals(form.GetLeftSoftLabel())) || (canvas_.CheckKeyPulse(1 << 22) && label.Equals(form.GetRightSoftLabel())))
			{
				// 押されたキーは一度だけ効く: 同じフレームでラベルが変わっても、もう押されていない
				canvas_.DecideKeyState();
				return true;
			}
			return false;
		}
		#endregion

		#region ハイスコア
		public long GetHighScore()
		{
			return sysSave_.lngs[SYSSAVEL_HIGHSCORE];
		}

		public void SetHighScore(long value)
		{
			sysSave_.lngs[SYSSAVEL_HIGHSCORE] = value;
		}

		public long GetNetHighScore()
		{
			return sysSave_.lngs[SYSSAVEL_NET_HIGHSCORE];
		}

		public void SetNetHighScore(long value)
		{
			sysSave_.lngs[SYSSAVEL_NET_HIGHSCORE] = value;
		}

		public long GetMoneyHighScore()
		{
			return sysSave_.lngs[SYSSAVEL_MONEY_HIGHSCORE];
		}

		public void SetMoneyHighScore(long value)
		{
			sysSave_.lngs[SYSSAVEL_MONEY_HIGHSCORE] = value;
		}

		public long GettMoneyNetHighScore()
		{
			return sysSave_.lngs[SYSSAVEL_MONEY_NET_HIGHSCORE];
		}

		public void SettMoneyNetHighScore(long value)
		{
			sysSave_.lngs[SYSSAVEL_MONEY_NET_HIGHSCORE] = value;
		}

		/// <summary>
		/// 今のゲームの記録をシステムデータに残す: 最高プレイポイント (評判)、最高所持金とその店長の名前、来店したお客様
		/// </summary>
		private void UpdateRecords()
		{
			UserData udat = UserData.GetInstance();
			if (udat.shopManageP_[18] > sysSave_.lngs[SYSSAVEL_HIGHSCORE])
			{
				sysSave_.lngs[SYSSAVEL_HIGHSCORE] = udat.shopManageP_[18];
				sysSave_.strs[SYSSAVES_HIGHSCORE_NAME] = save_.strs[SAVES_NAME];
			}
			if (save_.lngs[SAVEL_MONEY] > sysSave_.lngs[SYSSAVEL_MONEY_HIGHSCORE])
			{
				sysSave_.lngs[SYSSAVEL_MONEY_HIGHSCORE] = save_.lngs[SAVEL_MONEY];
				sysSave_.strs[SYSSAVES_MONEY_HIGHSCORE_NAME] = save_.strs[SAVES_NAME];
			}
			byte[] old = sysSave_.bins[SYSSAVEB_GUEST_STATE];
			java.io.ByteArrayOutputStream os = new java.io.ByteArrayOutputStream();
			for (int i = 0; i < guestData_.Length; i++)
			{
				bool seen = guestData_[i].comeEventState_ == 2 || (old != null && old.Length >= i * 2 + 2 && (old[i * 2] | old[i * 2 + 1]) != 0);
				StreamUtil.WriteShort(os, (short)(seen ? 1 : 0));
			}
			sysSave_.bins[SYSSAVEB_GUEST_STATE] = os.ToByteArray();
			os.Close();
		}

		public string GetHttpErrorText()
		{
			return "通信エラーが発生しました。(" + Http.GetErrorCode() + ")";
		}
		#endregion

		#region Zソート
		public int[][][] gameObjects_;
		public int[] gameObjectSize_;

		/// <summary>
		/// 奥行き(depth)の順に並べる
		/// </summary>
		public void Zsort(int listId)
		{
			int[][] list = gameObjects_[listId];
			for (int i = 1; i < gameObjectSize_[listId]; i++)
			{
				int[] obj = list[i];
				int j = i - 1;
				for (; j >= 0 && list[j][GOBJP_DEPTH] > obj[GOBJP_DEPTH]; j--)
				{
					list[j + 1] = list[j];
				}
				list[j + 1] = obj;
			}
		}

		/// <summary>
		/// 並べた順に描く。exceptType の種類は描かない (-1 ですべて)
		/// </summary>
		public void DrawZSortObjects(Graphics g, int zlist, int exceptType)
		{
			int[][] list = gameObjects_[zlist];
			for (int i = 0; i < gameObjectSize_[zlist]; i++)
			{
				int[] obj = list[i];
				if (obj[GOBJP_TYPE] == exceptType) continue;
				switch (obj[GOBJP_TYPE])
				{
					case 1:
						((Human)GetNowMap().humans_.ElementAt(obj[GOBJP_ID])).Draw_human(g, obj[GOBJP_X], obj[GOBJP_Y], false);
						break;
					case 2:
						UserData.dispHuman_[obj[GOBJP_ID]].Draw_human(g, obj[GOBJP_X], obj[GOBJP_Y], true);
						break;
					default:
						DrawSeb(g, obj[GOBJP_X], obj[GOBJP_Y], resCom_.seb[obj[GOBJP_SEB]], resCom_.img[obj[GOBJP_IMG]], obj[GOBJP_FRAME]);
						break;
				}
			}
		}
		#endregion

		public int[] getEvenlyDivisionArea_tmp_ = new int[2];

		#region 描画
		public void DrawSeb(Graphics g, int x, int y, Seb seb, Image img, int frame)
		{
			seb.DrawFrame(g, x, y, new Image[] { img }, frame);
		}

		/// <summary>
		/// 幅 w・高さ h (-1 はそのまま) に伸ばして描く
		/// </summary>
		public void DrawSebScale(Graphics g, int x, int y, Seb seb, int frame, int w, int h)
		{
			seb.DrawFrame(g, x, y, resCom_.img, frame);
		}

		public static void Draw_gradation(Graphics g, int x, int y, int w, int h, int r1, int g1, int b1, int r2, int g2, int b2)
		{
			for (int i = 0; i < h; i++)
			{
				g.SetColor(Graphics.GetColorOfRGB(
					RateConvert(i, 0, h, r1, r2), RateConvert(i, 0, h, g1, g2), RateConvert(i, 0, h, b1, b2)));
				g.FillRect(x, y + i, w, 1);
			}
		}

		public void Draw_helpMessage(Graphics g, string msg, int y)
		{
			if (msg == null || msg.Length == 0) return;
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.FillRect(0, y, 240, 20);
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			g.DrawString(msg, 120, y + 3, Graphics.HCENTER);
		}

		public void Draw_fukidashi(Graphics g, string text, int x, int y)
		{
			Draw_fukidashi(g, text, x, y, SubForm.SC_WINDOW_WHITE);
		}

		/// <summary>
		/// (x, y) を指す吹き出しに text を書く
		/// </summary>
		public void Draw_fukidashi(Graphics g, string text, int x, int y, int colorType)
		{
			int w = g.GetFont().StringWidth(text) + 8;
			DrawBox(g, x - w / 2, y - 20, x + w / 2, y - 4, colorType);
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.DrawString(text, x, y - 18, Graphics.HCENTER);
		}

		public void Draw_fukidashiBack(Graphics g, int w, int x, int y)
		{
			g.DrawImage(resCom_.img[RESCOM_IMG_FUKIDASHI_BACK], x - w / 2, y);
		}

		public void Draw_moneyBill(Graphics g, int color, int x, int y, long value, int padding, int anchor)
		{
			DrawNumImageComma(g, color, value, x, y, padding, padding, anchor);
		}

		public void Draw_heartNum(Graphics g, int color, int x, int y, long value, int padding, int anchor)
		{
			DrawNumImage(g, color, value, x, y, padding, anchor);
		}

		public void Draw_div(Graphics g, int x, int y, long value, long max, int color)
		{
			Draw_divValue(g, x, y, value, max, color, 1, 1);
		}

		/// <summary>
		/// 「value/max」を描く
		/// </summary>
		public void Draw_divValue(Graphics g, int x, int y, long value, long max, int color, int padding, int anchor)
		{
			DrawNumImage(g, color, value + "/" + max, x, y, padding, anchor);
		}

		public void Draw_plusValue(Graphics g, int x, int y, long value, int color, int anchor)
		{
			DrawNumImage(g, color, "+" + value, x, y, 0, anchor);
		}

		public void Draw_minusValue(Graphics g, int x, int y, long value, int color, int anchor)
		{
			DrawNumImage(g, color, "-" + value, x, y, 0, anchor);
		}

		public void Draw_multiValue(Graphics g, int x, int y, long value, int color, int anchor)
		{
			DrawNumImage(g, color, "x" + value, x, y, 0, anchor);
		}

		public void Draw_parsent(Graphics g, int x, int y, long value, int color, int anchor)
		{
			DrawNumImage(g, color, value + "%", x, y, 0, anchor);
		}

		/// <summary>
		/// 縦スクロールバー (全 pageMax ページの page ページ目)
		/// </summary>
		public void DrawVerticalScroll(Graphics g, int x, int y, int w, int h, int page, int pageMax, int pageView)
		{
			g.SetColor(Graphics.GetColorOfRGB(200, 200, 200));
			g.FillRect(x, y, w, h);
			if (pageMax <= 0) return;
			int barH = ClampMin(h * ClampMin(pageView, 1) / (pageMax + ClampMin(pageView, 1)), 4);
			int barY = y + RateConvert(page, 0, pageMax, 0, h - barH);
			g.SetColor(Graphics.GetColorOfRGB(80, 80, 80));
			g.FillRect(x, barY, w, barH);
		}
		#endregion

		#region ポップアップ
		private FastVector popupMessages_;
		private const int POPUP_TIME = 60;

		public void AddPopupMessage(int type, string arg)
		{
			// 文面は UserData.PUP_STR、<0> <1> に引数 (タブ区切り)。<money> などはアイコン (絵は無い)
			string text = form.MyFormBase.LT(UserData.PUP_STR[type], arg ?? "");
			text = text.Replace("<money>", "").Replace("<heart>", "").Replace("<coin>", "");
			popupMessages_.AddElement(new object[] { text, new int[] { POPUP_TIME, type } });
		}

		public void AddPopuupMessageSpObj(int type, string arg, int obj, long value)
		{
			AddPopupMessage(type, arg);
		}

		public void AddPopuupMessageLvUp(int type, string arg, int[] values)
		{
			AddPopupMessage(type, arg == null ? "Lv+" + values[0] : arg);
		}

		public void UpdatePopupMessage()
		{
			for (int i = 0; i < popupMessages_.Size(); i++)
			{
				int[] p = (int[])((object[])popupMessages_.ElementAt(i))[1];
				if (--p[0] <= 0)
				{
					popupMessages_.RemoveElementAt(i);
					i--;
				}
			}
		}

		public int GetPopupMessageTopY(int oy)
		{
			return oy - popupMessages_.Size() * 20;
		}

		public void DrawPopupMessage(Graphics g, int oy)
		{
			for (int i = 0; i < popupMessages_.Size(); i++)
			{
				string text = (string)((object[])popupMessages_.ElementAt(i))[0];
				int y = oy - (popupMessages_.Size() - i) * 20;
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				g.DrawString(text, 120, y, Graphics.HCENTER);
			}
		}
		#endregion

		#region エフェクト
		private FastVector effects_;

		/// <summary>
		/// エフェクトの動き (初速・加速度) を作る
		/// </summary>
		public void SetEffectData()
		{
			effectV0_ = new int[] { (int)(SetVStop(10f, EFTIME_HEART[0]) * 100) };
			effectA_ = new int[] { (int)(SetAStop(10f, EFTIME_HEART[0]) * 100) };
		}

		/// <summary>
		/// アニメーションするエフェクトを置く {種類, 番号, 何個目, x, y, 待ち}
		/// </summary>
		public void AddEffectAnime(int type, int id, int index, int x, int y, int wait)
		{
			effects_.AddElement(new int[] { type, id, index, x, y, wait, 0 });
		}

		public void UpdateEffect()
		{
			for (int i = 0; i < effects_.Size(); i++)
			{
				int[] e = (int[])effects_.ElementAt(i);
				if (e[5] > 0)
				{
					e[5]--;
					continue;
				}
				if (++e[6] >= resEffect_.seb[e[0]].GetMaxFrame())
				{
					effects_.RemoveElementAt(i);
					i--;
				}
			}
		}

		public void DrawEffect(Graphics g)
		{
			for (int i = 0; i < effects_.Size(); i++)
			{
				int[] e = (int[])effects_.ElementAt(i);
				if (e[5] > 0) continue;
				resEffect_.seb[e[0]].DrawFrame(g, e[3], e[4], resEffect_.img, e[6]);
			}
		}
		#endregion

		#region サウンド
		public void PlayBgm(int index)
		{
			SoundPlayer.GetInstance().Play(resSound_.sound[BGM[index]]);
		}

		public void PlaySe(int index)
		{
			SoundPlayer.GetInstance().Play(resSound_.sound[index]);
		}

		/// <summary>
		/// ジングルを鳴らす (鳴っている間 BGM を消す)
		/// </summary>
		public void PlayJingle(int index)
		{
			SoundBase sound = resSound_.sound[index];
			SoundPlayer.GetInstance().Play(sound);
			Main.SetJingle(sound);
		}
		#endregion

		#region イベント
		/// <summary>
		/// 既に発生したイベントか
		/// </summary>
		public bool CheckAlreadyEvent(int id)
		{
			for (int i = 0; i < eventData_.Length; i++)
			{
				if (eventData_[i] != null && eventData_[i].id_ == id)
				{
					return eventNum_[i] > 0;
				}
			}
			return false;
		}

		public SubForm ExecEvent(int id)
		{
			return ExecEvent(id, null, null);
		}

		public SubForm ExecEvent(int id, string args)
		{
			return ExecEvent(id, args, null);
		}

		/// <summary>
		/// イベントを発生させる (発生回数を数えてスクリプトを実行)
		/// </summary>
		public SubForm ExecEvent(int id, string args, int[] argi)
		{
			for (int i = 0; i < eventData_.Length; i++)
			{
				if (eventData_[i] != null && eventData_[i].id_ == id)
				{
					eventNum_[i]++;
					return ExecuteScript(eventData_[i].execsScript_, true, args, argi, 0, 0, -1);
				}
			}
			if (Config.PRINT) Log.Info("ExecEvent: no event " + id);
			return null;
		}
		#endregion

		#region 定数
		public const int ALPHA_MAX = 255;
		public const int BIT_FF = 0xFF;
		public static int OUTOFMEMORY_CNT = 0;

		// 時間 (1か月 = WEEK_SECOND * WEEKDAY_NUM フレームで 24 時間が巡る)
		public const int WEEKDAY_NUM = 4;
		public const int DAY_FRAME = WEEK_SECOND;
		public const int MINUTE_C_FRAME = 300;
		public const int MINUTE_M_TIMEDAY = 60;
		public const int HOUR_M_TIMEDAY = 24;
		public const int DAY_M_TIMEDAY = 1;
		public const int FRAME_TIME1 = 20;
		// 1時間のフレーム数 (1フレームに時刻が FRAME_TIME1 進む)
		public const int ONEHOUR_FRAMENUM = MINUTE_C_FRAME * MINUTE_M_TIMEDAY / FRAME_TIME1;

		public static int[][] DIRECT = { new int[] { 0, 1 }, new int[] { 1, 0 }, new int[] { 0, -1 }, new int[] { -1, 0 } };
		public static int[][] DIRECT_RECT = {
			new int[] { -1, -1 }, new int[] { 0, -1 }, new int[] { 1, -1 }, new int[] { -1, 0 },
			new int[] { 1, 0 }, new int[] { -1, 1 }, new int[] { 0, 1 }, new int[] { 1, 1 } };
		public static int[][] DIRECT_CROSS = {
			new int[] { 0, -1 }, new int[] { 1, 0 }, new int[] { 0, 1 }, new int[] { -1, 0 },
			new int[] { 0, -2 }, new int[] { 2, 0 }, new int[] { 0, 2 }, new int[] { -2, 0 } };
		public static int[][] DIRECT_PYRAMID = {
			new int[] { 0, -1 }, new int[] { -1, 0 }, new int[] { 0, 0 }, new int[] { 1, 0 },
			new int[] { -2, 1 }, new int[] { -1, 1 }, new int[] { 0, 1 }, new int[] { 1, 1 }, new int[] { 2, 1 } };

		public static int[] EFTIME_HEART = { 15 };
		public const int INVITE_HEART_BALL_INDEX_0 = 0;

		public const int EVENT_RENTALEND_ACHIVE = 196;
		public const int EVENT_RENTALEND_NONEACHIVE = 197;
		public const int EVENT_FIRST_2ND_BUILD_SHELF_SENRO = 198;
		public const int EVENT_2ND_2ND_BUILD_SHELF_SENRO = 199;

		// 棚の素材・パラメータ
		public const int S_SHELF_MATERIAL_1_STOCK = 1;
		public const int S_SHELF_PARAM_3_MAINTENANCE = 3;

		// ポップアップ
		public const int POPMSG_6_MAINTENANCE = 6;
		public const int POPMSG_20_STOCK = 20;

		// 画像
		public const int IMG_MAPCHIP_X2 = 16;
		public const int IMG_MAPCHIP_Y = 8;
		public const int IMG_STORENUMBER1_ADDWIDTH = 0;
		public const int IMG_STORENUMBER2_ADDWIDTH = 0;
		public const int RESCOM_IMG_PANEL_LIGHT = 510;
		public const int RESCOM_IMG_PANEL_DARK = 511;
		public const int RESCOM_SEB_SHELF_SETRECT = 133;
		public const int RESCOM_SEB_SHELF_DESTRUCT_HAMMER = 134;
		public const int MDL_IMG_RECT_SELECT_FRAME = 512;
		public static int[][] TBDATA_CONNER = {
			new int[] { 0, 0, 6, 6 }, new int[] { 12, 0, 6, 6 }, new int[] { 0, 12, 6, 6 }, new int[] { 12, 12, 6, 6 } };

		// サウンド (sound[] は BGM の後に SE が並ぶ)
		public static int[] BGM = {
			RESSOUND_SND_BGM_MAIN_A_MAE, RESSOUND_SND_BGM_MAIN_A_USHIRO, RESSOUND_SND_BGM_MAIN_B_MAE, RESSOUND_SND_BGM_MAIN_B_USHIRO,
			RESSOUND_SND_BGM_MAIN_C_MAE, RESSOUND_SND_BGM_MAIN_C_USHIRO, RESSOUND_SND_BGM_TITLE_MAE, RESSOUND_SND_BGM_TITLE_USHIRO,
			RESSOUND_SND_BGM_LOOP_DONDOKO, RESSOUND_SND_BGM_LOOP_YUTTARI };
		public static string[][] SOUND_FILENAME = {
			new string[] {
				"bgm_main_a_mae", "bgm_main_a_ushiro", "bgm_main_b_mae", "bgm_main_b_ushiro", "bgm_main_c_mae",
				"bgm_main_c_ushiro", "bgm_title_mae", "bgm_title_ushiro", "bgm_loop_dondoko", "bgm_loop_yuttari" },
			new string[] {
				"se_fanfare", "se_yorokobi", "se_kanashimi", "se_close", "se_lvup", "se_open", "se_pingpong", "se_rival",
				"se_story_regi1", "se_story_regi2", "se_story_regi3", "se_story_regi4", "se_story_regi5", "se_story_regi6",
				"06decide", "se_kiran1", "se_bu", "se_07", "se_kiran2", "se_miss" } };
		public const int SE_ARRANGE_SHELF = RESSOUND_SND_SE_KIRAN1;
		public const int SE_DESTRUCT_SHELF = RESSOUND_SND_SE_BU;
		public const int SE_CUTIN_APPLAUSE = RESSOUND_SND_SE_FANFARE;
		#endregion
	}
}
