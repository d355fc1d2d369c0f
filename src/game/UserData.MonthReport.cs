using kairo.unity.surface;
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
		// 月報 (月末の決算)・ライバル対決の発表・入手したお宝の発表
		//
		// monthReport_ : [0] 表示中 (1) [1] フレーム [2] 月 (0〜11) [3] 収入 [4] 支出 [5] 利益
		//                [6] 年 (0〜) [7] 来店したお客様の数
		// mrRivalCommon_ : [0] 対決の発表の段階 (0: なし) [1] フレーム [2..4] ライバル店の強さ (Grow_rivalBattleParam)
		// mrRivalStoreList_ : [0] 対決した自店舗 [1] 対決したライバル店
		// mrRivalParamList_ : mrRivalStoreList_ と同じ並びで、店ごとの対決の結果 (MRRIVALP_*)
		// shopManageP_[30] : 1 の間 (対決の発表が終わるまで) 経営体力 0 の店の撤退を待つ
		//========================================================

		// 月報の表示 {出てくるまで, 消えるまで} のフレーム
		private static readonly int[] MONTHREPORT_ANIME = new int[] { 8, 16 };
		// ライバル対決の発表 {出てくる, 経営体力が減る, 消える} のフレーム
		private static readonly int[] MRRIVAL_ANIME = new int[] { 8, 30, 8 };
		// ライバル対決の発表の段階 (mrRivalCommon_[0])
		private const int MRRIVALSTATE_NONE = 0;
		private const int MRRIVALSTATE_APPEAR = 1;
		private const int MRRIVALSTATE_DAMAGE = 2;
		private const int MRRIVALSTATE_WAIT = 3;
		private const int MRRIVALSTATE_DISAPPEAR = 4;
		// 対決の結果 (mrRivalParamList_ の int[9]) の番号
		private const int MRRIVALP_SALE = 0;
		private const int MRRIVALP_DAMAGE = 1;
		private const int MRRIVALP_PHYSICAL_BEFORE = 2;
		private const int MRRIVALP_PHYSICAL_AFTER = 3;
		private const int MRRIVALP_PHYSICAL_MAX = 4;
		private const int MRRIVALP_RECOVER = 5;
		private const int MRRIVALP_RIVALNUM = 6;
		private const int MRRIVALP_LOSE = 7;
		private const int MRRIVALP_BATTLENUM = 8;
		private const int MRRIVALP_MAX = 9;
		// 対決の発表に並べる店の数
		private const int MRRIVAL_DISP_MAX = 8;
		// 入手したお宝の1行が出てくる間隔 (Update_mrGetItem と同じ)
		private const int MRGETITEM_LINE_INTERVAL = 8;
		// 決定キー
		private const int MR_KEY_SELECT = 1 << 20;
		// タッチで決定キーを押す値
		private const int MR_TOUCH_SELECT = (1 << 16) | 20;
		// 窓の幅と置く高さ
		private const int MR_WINDOW_W = 200;
		private const int MR_WINDOW_Y = 30;
		private const int MR_LINE_H = 14;

		/// <summary>
		/// 月末 (24時) に1か月の決算を月報に登録し、ライバル店との対決を行う
		/// </summary>
		public void Regist_monthReport()
		{
			int month = apdat_.save_.ints[AppData.SAVEI_MONTH];
			long income = 0L;
			long expense = 0L;
			for (int i = 0; i < records_[month].Length; i++)
			{
				income += records_[month][i][0];
				expense += records_[month][i][1];
			}
			int customer = 0;
			for (int i = 0; i < apdat_.maps_.Length; i++)
			{
				customer += apdat_.maps_[i].store_.storeP_[Store.STOREP_MONTH_NUM_GUEST];
			}
			monthReport_[0] = 1;
			monthReport_[1] = 0;
			monthReport_[2] = month;
			monthReport_[3] = (int)AppData.Clamp(income, int.MinValue, int.MaxValue);
			monthReport_[4] = (int)AppData.Clamp(expense, int.MinValue, int.MaxValue);
			monthReport_[5] = (int)AppData.Clamp(income - expense, int.MinValue, int.MaxValue);
			monthReport_[6] = apdat_.save_.ints[AppData.SAVEI_YEAR];
			monthReport_[7] = customer;

			// 12月の決算で1年分の店の成績を前の年へ送る (12月の売上は record_[1] から読む)
			if (month == 11)
			{
				for (int i = 0; i < apdat_.maps_.Length; i++)
				{
					apdat_.maps_[i].store_.RecordResetMoney();
				}
			}

			Regist_mrRival();
		}

		/// <summary>
		/// ライバル対決: 近く (Store.RIVALBATTLE_ADDRESS_DIS マス以内) の自店舗とライバル店が今月の売上でお互いの経営体力を削る
		/// </summary>
		private void Regist_mrRival()
		{
			FastVector[] storeLists = new FastVector[] { new FastVector(), new FastVector() };
			FastVector[] paramLists = new FastVector[] { new FastVector(), new FastVector() };
			for (int i = 0; i < storeList_.Size(); i++)
			{
				Store store = (Store)storeList_.ElementAt(i);
				if (store.type_ != Store.TYPE_STORE_MY && store.type_ != Store.TYPE_STORE_RIVAL)
				{
					continue;
				}
				store.Set_rivalBattleStoreList();
				store.rivalBattleP_[Store.RIVALBATTLEP_DAMAGETAKEN] = 0;
				if (store.rivalBattleStoreList_.Size() == 0)
				{
					continue;
				}
				if (store.type_ == Store.TYPE_STORE_RIVAL)
				{
					store.UpdateRivalBattleSale();
				}
				if (store.rivalBattleP_[Store.RIVALBATTLEP_BATTLENUM] == 0)
				{
					store.rivalBattleP_[Store.RIVALBATTLEP_PHYSICAL] = store.rivalBattleP_[Store.RIVALBATTLEP_PHYSICALMAX];
				}
				storeLists[store.type_ == Store.TYPE_STORE_MY ? 0 : 1].AddElement(store);
			}
			for (int i = 0; i < storeLists.Length; i++)
			{
				for (int j = 0; j < storeLists[i].Size(); j++)
				{
					((Store)storeLists[i].ElementAt(j)).SetRivalBattleDamage();
				}
			}
			for (int i = 0; i < storeLists.Length; i++)
			{
				for (int j = 0; j < storeLists[i].Size(); j++)
				{
					Store store = (Store)storeLists[i].ElementAt(j);
					int[] p = new int[MRRIVALP_MAX];
					p[MRRIVALP_SALE] = store.GetRivalBattleParam(Store.RIVALBATTLEPID_SALE);
					p[MRRIVALP_DAMAGE] = store.rivalBattleP_[Store.RIVALBATTLEP_DAMAGETAKEN];
					p[MRRIVALP_PHYSICAL_BEFORE] = store.rivalBattleP_[Store.RIVALBATTLEP_PHYSICAL];
					p[MRRIVALP_PHYSICAL_MAX] = store.rivalBattleP_[Store.RIVALBATTLEP_PHYSICALMAX];
					int physical = p[MRRIVALP_PHYSICAL_BEFORE] - p[MRRIVALP_DAMAGE];
					if (physical > 0)
					{
						// 持ちこたえた店は経営体力が回復する
						int recovered = AppData.ClampMax(physical + store.rivalBattleP_[Store.RIVALBATTLEP_PHYSICAL_RECOVER], p[MRRIVALP_PHYSICAL_MAX]);
						p[MRRIVALP_RECOVER] = AppData.ClampMin(recovered - physical, 0);
						physical = AppData.ClampMin(recovered, 1);
					}
					else
					{
						physical = 0;
					}
					p[MRRIVALP_PHYSICAL_AFTER] = physical;
					p[MRRIVALP_RIVALNUM] = store.rivalBattleStoreList_.Size();
					p[MRRIVALP_LOSE] = (physical <= 0) ? 1 : 0;
					store.rivalBattleP_[Store.RIVALBATTLEP_PHYSICAL] = physical;
					store.rivalBattleP_[Store.RIVALBATTLEP_BATTLENUM]++;
					store.rivalBattleP_[Store.RIVALBATTLEP_DAMAGETAKEN] = 0;
					p[MRRIVALP_BATTLENUM] = store.rivalBattleP_[Store.RIVALBATTLEP_BATTLENUM];
					paramLists[i].AddElement(p);
				}
			}
			mrRivalStoreList_ = storeLists;
			mrRivalCommon_[0] = MRRIVALSTATE_NONE;
			mrRivalCommon_[1] = 0;
			if (storeLists[0].Size() + storeLists[1].Size() == 0)
			{
				mrRivalParamList_ = null;
				shopManageP_[30] = 0;
			}
			else
			{
				mrRivalParamList_ = paramLists;
				shopManageP_[30] = 1;
			}
		}

		/// <summary>
		/// 月報 (毎フレーム)。決定キーで閉じると、ライバル対決と入手したお宝の発表に進む
		/// </summary>
		public void Update_monthReport()
		{
			if (monthReport_[0] != 1)
			{
				return;
			}
			if (monthReport_[1] < MONTHREPORT_ANIME[0])
			{
				monthReport_[1]++;
				return;
			}
			if (monthReport_[1] == MONTHREPORT_ANIME[0])
			{
				if (canvas_.CheckKeyPulse(MR_KEY_SELECT))
				{
					monthReport_[1]++;
				}
				return;
			}
			monthReport_[1]++;
			if (monthReport_[1] < MONTHREPORT_ANIME[1])
			{
				return;
			}
			monthReport_[0] = 0;
			monthReport_[1] = 0;
			if (mrRivalParamList_ != null && shopManageP_[30] == 1)
			{
				mrRivalCommon_[0] = MRRIVALSTATE_APPEAR;
				mrRivalCommon_[1] = 0;
			}
			else
			{
				shopManageP_[30] = 0;
			}
			if (mrGetItemParam_[0] == 0)
			{
				Init_mrGetItem();
			}
		}

		/// <summary>
		/// 月報の描画
		/// </summary>
		public void Draw_monthReport(Graphics g)
		{
			if (monthReport_[0] != 1)
			{
				return;
			}
			int gw = GameView.GetInstance().GetGameWidth();
			int w = MR_WINDOW_W;
			int baseX = (gw - w) / 2;
			int x = GetMrWindowX(baseX, w, gw, monthReport_[1], MONTHREPORT_ANIME[0], MONTHREPORT_ANIME[0], MONTHREPORT_ANIME[1]);
			int y = MR_WINDOW_Y;
			int lineNum = 5 + apdat_.maps_.Length;
			int h = MR_LINE_H * lineNum + 8;
			Draw_mrWindow(g, x, y, w, h);

			int ty = y + 4;
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.DrawString(MyFormBase.LT("<0>年目 <1>月の決算", (monthReport_[6] + 1) + "\t" + (monthReport_[2] + 1)), x + w / 2, ty, Graphics.HCENTER);
			ty += MR_LINE_H + 2;
			Draw_mrLine(g, x, ty, w, MyFormBase.LT("収入"), MyFormBase.YEN("円", monthReport_[3]), SubForm.SC_WINDOW_BLACK);
			ty += MR_LINE_H;
			Draw_mrLine(g, x, ty, w, MyFormBase.LT("支出"), MyFormBase.YEN("円", monthReport_[4]), SubForm.SC_WINDOW_BLACK);
			ty += MR_LINE_H;
			Draw_mrLine(g, x, ty, w, MyFormBase.LT("利益"), MyFormBase.YEN("円", monthReport_[5]), monthReport_[5] < 0 ? SubForm.SC_WINDOW_RED : SubForm.SC_WINDOW_BLUE);
			ty += MR_LINE_H;
			Draw_mrLine(g, x, ty, w, MyFormBase.LT("来店したお客様"), MyFormBase.UNI("人", monthReport_[7]), SubForm.SC_WINDOW_BLACK);
			ty += MR_LINE_H;
			for (int i = 0; i < apdat_.maps_.Length; i++)
			{
				Store store = apdat_.maps_[i].store_;
				Draw_mrLine(g, x, ty, w, MyFormBase.LT("<0>号店の売上", store.storeP_[Store.STOREP_STORENO]), MyFormBase.YEN("円", GetMonthReportStoreSale(store)), SubForm.SC_WINDOW_GRAY);
				ty += MR_LINE_H;
			}
			Add_mrTouch(g, x, y, w, h);
		}

		/// <summary>
		/// 月報の月の店の売上 (12月の分は決算で前の年へ送ってある)
		/// </summary>
		private int GetMonthReportStoreSale(Store store)
		{
			int year = (monthReport_[2] == 11) ? 1 : 0;
			return store.record_[year][monthReport_[2]][0];
		}

		/// <summary>
		/// ライバル対決の発表 (毎フレーム)。終わると経営体力 0 の店が撤退する (Update の撤退の判定)
		/// </summary>
		public void Update_mrRival()
		{
			if (mrRivalCommon_[0] == MRRIVALSTATE_NONE)
			{
				return;
			}
			if (mrRivalParamList_ == null || mrRivalStoreList_ == null)
			{
				Finish_mrRival();
				return;
			}
			mrRivalCommon_[1]++;
			bool isKey = canvas_.CheckKeyPulse(MR_KEY_SELECT);
			if (mrRivalCommon_[0] == MRRIVALSTATE_APPEAR)
			{
				if (mrRivalCommon_[1] >= MRRIVAL_ANIME[0])
				{
					mrRivalCommon_[0] = MRRIVALSTATE_DAMAGE;
					mrRivalCommon_[1] = 0;
				}
			}
			else if (mrRivalCommon_[0] == MRRIVALSTATE_DAMAGE)
			{
				if (isKey || mrRivalCommon_[1] >= MRRIVAL_ANIME[1])
				{
					mrRivalCommon_[0] = MRRIVALSTATE_WAIT;
					mrRivalCommon_[1] = 0;
				}
			}
			else if (mrRivalCommon_[0] == MRRIVALSTATE_WAIT)
			{
				if (isKey)
				{
					mrRivalCommon_[0] = MRRIVALSTATE_DISAPPEAR;
					mrRivalCommon_[1] = 0;
				}
			}
			else if (mrRivalCommon_[1] >= MRRIVAL_ANIME[2])
			{
				Finish_mrRival();
			}
		}

		private void Finish_mrRival()
		{
			mrRivalCommon_[0] = MRRIVALSTATE_NONE;
			mrRivalCommon_[1] = 0;
			shopManageP_[30] = 0;
		}

		/// <summary>
		/// ライバル対決の発表の描画
		/// </summary>
		public void Draw_mrRival(Graphics g)
		{
			if (mrRivalCommon_[0] == MRRIVALSTATE_NONE || mrRivalParamList_ == null || mrRivalStoreList_ == null)
			{
				return;
			}
			int state = (int)mrRivalCommon_[0];
			int cnt = (int)mrRivalCommon_[1];
			int rowNum = 0;
			for (int i = 0; i < mrRivalParamList_.Length && i < mrRivalStoreList_.Length; i++)
			{
				rowNum += System.Math.Min(mrRivalParamList_[i].Size(), mrRivalStoreList_[i].Size());
			}
			rowNum = AppData.ClampMax(rowNum, MRRIVAL_DISP_MAX);
			int gw = GameView.GetInstance().GetGameWidth();
			int w = MR_WINDOW_W;
			int baseX = (gw - w) / 2;
			int x = baseX;
			if (state == MRRIVALSTATE_APPEAR)
			{
				x = AppData.RateConvert(cnt, 0, MRRIVAL_ANIME[0], gw, baseX, true);
			}
			else if (state == MRRIVALSTATE_DISAPPEAR)
			{
				x = AppData.RateConvert(cnt, 0, MRRIVAL_ANIME[2], baseX, -w, true);
			}
			int y = MR_WINDOW_Y;
			int h = MR_LINE_H + 6 + rowNum * (MR_LINE_H * 2) + 4;
			Draw_mrWindow(g, x, y, w, h);

			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.DrawString(MyFormBase.LT("ライバル対決"), x + w / 2, y + 4, Graphics.HCENTER);
			int ty = y + 4 + MR_LINE_H + 2;
			int row = 0;
			for (int i = 0; i < mrRivalParamList_.Length && i < mrRivalStoreList_.Length; i++)
			{
				int n = System.Math.Min(mrRivalParamList_[i].Size(), mrRivalStoreList_[i].Size());
				for (int j = 0; j < n && row < MRRIVAL_DISP_MAX; j++, row++)
				{
					Store store = (Store)mrRivalStoreList_[i].ElementAt(j);
					int[] p = (int[])mrRivalParamList_[i].ElementAt(j);
					int physical = p[MRRIVALP_PHYSICAL_AFTER];
					if (state == MRRIVALSTATE_APPEAR)
					{
						physical = p[MRRIVALP_PHYSICAL_BEFORE];
					}
					else if (state == MRRIVALSTATE_DAMAGE)
					{
						physical = AppData.RateConvert(cnt, 0, MRRIVAL_ANIME[1], p[MRRIVALP_PHYSICAL_BEFORE], p[MRRIVALP_PHYSICAL_AFTER], true);
					}
					string name = (store.type_ == Store.TYPE_STORE_MY)
						? MyFormBase.LT("<0>号店", store.storeP_[Store.STOREP_STORENO])
						: store.name_;
					Draw_mrLine(g, x, ty, w, name, MyFormBase.LT("経営体力 <0>/<1>", physical + "\t" + p[MRRIVALP_PHYSICAL_MAX]), (i == 0) ? SubForm.SC_WINDOW_BLUE : SubForm.SC_WINDOW_RED);
					ty += MR_LINE_H;
					// 経営体力のバー
					int barW = w / 2 - 8;
					int barX = x + 8;
					g.SetColor(Graphics.GetColorOfRGB(107, 109, 107));
					g.DrawRect(barX, ty + 3, barW + 1, 6);
					g.SetColor(Graphics.GetColorOfRGB(255, 84, 84));
					g.FillRect(barX + 1, ty + 4, AppData.RateConvert(physical, 0, AppData.ClampMin(p[MRRIVALP_PHYSICAL_MAX], 1), 0, barW, true), 5);
					string result;
					if (state >= MRRIVALSTATE_WAIT && p[MRRIVALP_LOSE] == 1)
					{
						result = MyFormBase.LT("撤退…");
					}
					else
					{
						result = MyFormBase.LT("-<0> +<1>", p[MRRIVALP_DAMAGE] + "\t" + p[MRRIVALP_RECOVER]);
					}
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString(result, x + w - 6, ty, Graphics.RIGHT);
					ty += MR_LINE_H;
				}
			}
			Add_mrTouch(g, x, y, w, h);
		}

		/// <summary>
		/// 入手したお宝の発表の描画 (Init_mrGetItem / Update_mrGetItem の表示)
		/// </summary>
		public void Draw_mrGetItem(Graphics g)
		{
			if (mrGetItemParam_[0] == 0 || mrRivalCommon_[0] != MRRIVALSTATE_NONE || monthReport_[0] == 1 || mrGetItemList_ == null)
			{
				return;
			}
			int page = mrGetItemParam_[2];
			if (page < 0 || page >= mrGetItemList_.Length)
			{
				return;
			}
			int state = mrGetItemParam_[3];
			int cnt = mrGetItemParam_[4];
			FastVector list = mrGetItemList_[page];
			int gw = GameView.GetInstance().GetGameWidth();
			int w = MR_WINDOW_W;
			int baseX = (gw - w) / 2;
			int x = baseX;
			if (state == 0)
			{
				x = AppData.RateConvert(cnt, 0, SubForm.ONDAY_ITEMGET_PAGE_PROCESS[0], gw, baseX, true);
			}
			else if (state == 3 && page + 1 >= mrGetItemList_.Length)
			{
				x = AppData.RateConvert(cnt, 0, SubForm.ONDAY_ITEMGET_PAGE_PROCESS[3], baseX, -w, true);
			}
			int y = MR_WINDOW_Y;
			int h = MR_LINE_H + 6 + 8 * MR_LINE_H + 4;
			Draw_mrWindow(g, x, y, w, h);

			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.DrawString(MyFormBase.LT("手に入れたお宝 <0>/<1>", (page + 1) + "\t" + mrGetItemList_.Length), x + w / 2, y + 4, Graphics.HCENTER);
			if (state >= 2)
			{
				int[] anime = SubForm.ONEDAY_ITEMGET_ANIME;
				int ty = y + 4 + MR_LINE_H + 2;
				for (int i = 0; i < list.Size(); i++)
				{
					int t = (state == 2) ? cnt - MRGETITEM_LINE_INTERVAL * i : anime[anime.Length - 1];
					if (t < anime[0])
					{
						break;
					}
					int[] ary = (int[])list.ElementAt(i);
					int dx = AppData.RateConvert(t, anime[0], anime[anime.Length - 1], 20, 0, true);
					g.SetColor(SubForm.SC_WINDOW_GRAY);
					g.DrawString(MyFormBase.LT("<0>号店", ary[0] + 1), x + 8 + dx, ty);
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString(GetMainGetItemName(ary), x + 60 + dx, ty);
					ty += MR_LINE_H;
				}
			}
			Add_mrTouch(g, x, y, w, h);
		}

		/// <summary>
		/// 出てくる・消えるときの窓の横位置
		/// </summary>
		private int GetMrWindowX(int baseX, int w, int gw, int cnt, int appearEnd, int stayEnd, int disappearEnd)
		{
			if (cnt < appearEnd)
			{
				return AppData.RateConvert(cnt, 0, appearEnd, gw, baseX, true);
			}
			if (cnt > stayEnd)
			{
				return AppData.RateConvert(cnt, stayEnd, disappearEnd, baseX, -w, true);
			}
			return baseX;
		}

		private void Draw_mrWindow(Graphics g, int x, int y, int w, int h)
		{
			g.SetColor(Graphics.GetColorOfRGB(185, 177, 139));
			g.DrawRect(x, y, w - 1, h - 1);
			g.SetColor(Graphics.GetColorOfRGB(247, 247, 230));
			g.FillRect(x + 1, y + 1, w - 2, h - 2);
		}

		/// <summary>
		/// 左に見出し、右に値の1行
		/// </summary>
		private void Draw_mrLine(Graphics g, int x, int y, int w, string label, string value, int valueColor)
		{
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			g.DrawString(label, x + 8, y);
			g.SetColor(valueColor);
			g.DrawString(value, x + w - 6, y, Graphics.RIGHT);
		}

		/// <summary>
		/// 窓に触れると決定キーを押す
		/// </summary>
		private void Add_mrTouch(Graphics g, int x, int y, int w, int h)
		{
			TouchOption touchOption = TouchOption.Create(8);
			touchOption.Collision(134217728);
			GameView.AddTouch(g, 4, x, y, w, h, MR_TOUCH_SELECT, touchOption);
		}

		/// <summary>
		/// 読み込み後: 町に建っている観光施設 (お土産の店) を見つけた (誘致の一覧に出る) ことにする
		/// </summary>
		public void Update_souvenirShopFind()
		{
			for (int y = 0; y < apdat_.mapchipTown_.Length; y++)
			{
				for (int x = 0; x < apdat_.mapchipTown_[y].Length; x++)
				{
					TownTenantData tenant = apdat_.mapchipTown_[y][x].GetMapchipTownData().GetTownTenantData();
					if (tenant != null && tenant.state_ == 0 && tenant.GetCategory().id_ == 3)
					{
						tenant.ChangeState(1);
					}
				}
			}
		}
	}
}
