using data;

namespace form
{
	/// <summary>
	/// SubForm: お店と町のメニュー (2, 3) の項目と、項目から開くウィンドウ
	/// </summary>
	public partial class SubForm
	{
		// メニューの項目 v (MINIMENU_NAME の番号) の値は MENU_ENTRY + v。項目はイベントフラグ 8L << v で出る。
		// 8L << (v + 15) は新着 (GameForm がミニメニューのアイコンに印を出す)。項目を選ぶと消える
		private const int MENU_ENTRY = 100;
		private const int MENU_ENTRY_NUM = 15;
		// 項目から開く一覧のウィンドウの種類は MENU_FORM + v
		private const int MENU_FORM = 200;

		private const int ENTRY_BUILD = 0;
		private const int ENTRY_SHOP = 1;
		private const int ENTRY_STAFF = 2;
		private const int ENTRY_CLERKSEARCH = 3;
		private const int ENTRY_TROPHY = 4;
		private const int ENTRY_ITEM = 5;
		private const int ENTRY_POLICY = 6;
		private const int ENTRY_MAYORROOM = 7;
		private const int ENTRY_EVENT = 8;
		private const int ENTRY_TOWNINFO = 9;
		private const int ENTRY_RANKING = 10;
		private const int ENTRY_RESEARCH = 11;
		private const int ENTRY_ADVERTISE = 12;
		private const int ENTRY_RECIPE = 13;
		private const int ENTRY_TRESURE = 14;

		// ミニメニューの5つのアイコン (GameForm が新着マークを出す組) ごとの項目
		private static readonly int[][] MENU_GROUPS = {
			new int[] { ENTRY_BUILD, ENTRY_SHOP },
			new int[] { ENTRY_STAFF, ENTRY_CLERKSEARCH },
			new int[] { ENTRY_TROPHY, ENTRY_ITEM, ENTRY_ADVERTISE },
			new int[] { ENTRY_POLICY, ENTRY_MAYORROOM, ENTRY_EVENT, ENTRY_TOWNINFO, ENTRY_TRESURE },
			new int[] { ENTRY_RANKING, ENTRY_RESEARCH, ENTRY_RECIPE } };

		/// <summary>
		/// メニューの項目: 開いている項目。ミニメニューのアイコンから開いたときは、その組の最初の項目にカーソル
		/// </summary>
		private void AddMenuItems(bool isTown)
		{
			int group = udat_.miniMenu_[3] == 1 ? udat_.miniMenu_[2] : -1;
			udat_.miniMenu_[3] = 0;
			int groupTop = -1;
			if (isTown)
			{
				AddItem("出店", MENU_VACANT);
			}
			for (int i = 0; i < MENU_GROUPS.Length; i++)
			{
				if (i == group)
				{
					groupTop = items_.Size();
				}
				for (int j = 0; j < MENU_GROUPS[i].Length; j++)
				{
					int v = MENU_GROUPS[i][j];
					if (!udat_.ChEventFlg(8L << v))
					{
						continue;
					}
					AddItem(GetMenuEntryName(v, isTown), MENU_ENTRY + v);
				}
				if (i == 0 && !isTown)
				{
					AddItem("お店の情報", MENU_STORE_INFO);
					AddItem("マップ", MENU_MAP);
					AddItem("店を任せる", MENU_STORE_LEAVE);
				}
			}
			AddItem("ヘルプ", MENU_HELP);
			AddItem("セーブ", MENU_SAVE);
			if (groupTop >= 0 && groupTop < items_.Size())
			{
				cursor_ = groupTop;
			}
		}

		/// <summary>
		/// 項目の名前 (町では 建設 = テナントの誘致、お宝 = 社員旅行)
		/// </summary>
		private static string GetMenuEntryName(int v, bool isTown)
		{
			if (isTown && v == ENTRY_BUILD)
			{
				return "誘致";
			}
			if (isTown && v == ENTRY_TRESURE)
			{
				return "社員旅行";
			}
			return MINIMENU_NAME[v];
		}

		/// <summary>
		/// メニューの項目 (MENU_ENTRY + v、または 店を任せる) を選んだ: 新着を消して、その項目のウィンドウへ
		/// </summary>
		private void DecideMenuEntry(int menu)
		{
			if (menu == MENU_STORE_LEAVE)
			{
				Push(MakeStoreJobForm(menu));
				return;
			}
			int v = menu - MENU_ENTRY;
			bool isTown = type_ == TYPE_MENU_TOWN;
			udat_.OffEventFlg(8L << (v + MENU_ENTRY_NUM));
			SubForm form;
			switch (v)
			{
				case ENTRY_BUILD:
					DecideMenu(isTown ? MENU_ATTRACTION : MENU_BUILD);
					return;
				case ENTRY_RANKING:
					DecideMenu(MENU_COMPANY_RANK);
					return;
				case ENTRY_TRESURE:
					if (isTown)
					{
						DecideMenu(MENU_COMPANYTRIP);
						return;
					}
					// 社員旅行で見つけたお宝 (115)
					form = new SubForm(115);
					form.store_ = apdat_.GetNowMap().store_;
					break;
				case ENTRY_TOWNINFO:
					form = new SubForm(52);
					break;
				case ENTRY_ITEM:
					if (isTown)
					{
						form = MakeDialog("アイテムはお店の中で使えます");
						break;
					}
					form = MakeStoreJobForm(MENU_ITEM);
					break;
				case ENTRY_RESEARCH:
					form = MakeStoreJobForm(MENU_RESEARCH);
					break;
				case ENTRY_ADVERTISE:
					form = MakeStoreJobForm(MENU_ADVERTISE);
					break;
				case ENTRY_POLICY:
					form = new SubForm(FORM_POLICY_LIST);
					break;
				case ENTRY_MAYORROOM:
					form = new SubForm(FORM_MAYOR_ROOM);
					break;
				default:
					form = new SubForm(MENU_FORM + v);
					break;
			}
			Push(form);
		}

		/// <summary>
		/// 項目から開く一覧 (MENU_FORM + v) の中身。その種類でなければ false
		/// </summary>
		private bool BuildMenuEntryWindow()
		{
			int v = type_ - MENU_FORM;
			if (v < 0 || v >= MENU_ENTRY_NUM)
			{
				return false;
			}
			title_ = MINIMENU_NAME[v];
			switch (v)
			{
				case ENTRY_SHOP:
					// 入荷の始まった組 (OnFlgSellStartGroup) のアイテムのうち、今の在庫があるもの
					for (int i = 0; i < apdat_.itemData_.Length; i++)
					{
						ItemData item = apdat_.itemData_[i];
						if (udat_.ChFlgSellStartGroup(item.sellGroup_) && item.restNum_ > 0)
						{
							AddItem(LT("<0>  在庫<1>", item.name_ + "\t" + item.restNum_), i);
						}
					}
					if (items_.Size() == 0)
					{
						AddText("今は並んでいるアイテムがありません");
					}
					break;
				case ENTRY_STAFF:
					for (int i = 0; i < udat_.clerkDataList_.Size(); i++)
					{
						GuestData clerk = (GuestData)udat_.clerkDataList_.ElementAt(i);
						string place = clerk.map_ == null ? "控室" : (clerk.map_.mapIndex_ + 1) + "号店";
						AddItem(LT("<0> Lv<1> <2>", GuestData.GetName12(clerk) + "\t" + clerk.lv_ + "\t" + place), i);
						clerk.new_ = false;
					}
					if (items_.Size() == 0)
					{
						AddText("スタッフがいません");
					}
					break;
				case ENTRY_CLERKSEARCH:
					// 求人: はいで UserData.SetClerkSearch (12時間たつと GameForm がイベント 22 と応募者のウィンドウ 42 を出す)
					if (udat_.shopManageP_[8] == 1)
					{
						AddText("アルバイトを募集しています");
						AddText(LT("あと<0>時間", udat_.shopManageP_[10] - udat_.shopManageP_[9]));
						break;
					}
					AddText("アルバイトを募集しますか?");
					AddYesNo();
					break;
				case ENTRY_TROPHY:
					for (int i = 0; i < apdat_.trophyData_.Length; i++)
					{
						TrophyData trophy = apdat_.trophyData_[i];
						if (trophy.state_ == TrophyData.STATE_HIDE)
						{
							continue;
						}
						string state = trophy.state_ == TrophyData.STATE_COMPLETE ? "達成" : "挑戦中";
						AddItem(trophy.GetMessage(trophy.termIndex_) + "  " + state, i);
						trophy.new_ = false;
					}
					if (items_.Size() == 0)
					{
						AddText("挑戦できるトロフィーがありません");
					}
					break;
				case ENTRY_EVENT:
					// 町のイベント (政策の種類 3): 選べるものは開催のウィンドウ (120) へ
					for (int i = 0; i < apdat_.policyData_.Length; i++)
					{
						PolicyData policy = apdat_.policyData_[i];
						if (policy.type_ != 3 || policy.state_ == PolicyData.ST_0_NONE)
						{
							continue;
						}
						string state = policy.ChMayorRoomPolicyListUp() ? "開催できます" : policy.state_ == PolicyData.ST_3_ACTING ? "開催中" : "準備中";
						if (policy.state_ == PolicyData.ST_5_HIDE || (policy.state_ == PolicyData.ST_1_READY && policy.appearHp_ > 0))
						{
							state = "お休み";
						}
						AddItem(policy.name_ + "  " + state, policy);
					}
					if (items_.Size() == 0)
					{
						AddText("町のイベントはまだありません");
					}
					break;
				case ENTRY_RECIPE:
					for (int i = 0; i < apdat_.goodsCombiData_.Length; i++)
					{
						GoodsCombiData recipe = apdat_.goodsCombiData_[i];
						if (recipe.state_ == 1)
						{
							AddItem(apdat_.goodsData_[recipe.goods_product_].name_, i);
							recipe.new_ = false;
						}
					}
					if (items_.Size() == 0)
					{
						AddText("覚えたレシピがありません");
					}
					break;
			}
			return true;
		}

		/// <summary>
		/// 項目から開く一覧で選んだ。処理したら true (見せるだけの一覧は false: 選ぶと閉じる)
		/// </summary>
		private bool DecideMenuEntryWindow(object value)
		{
			switch (type_ - MENU_FORM)
			{
				case ENTRY_CLERKSEARCH:
					if (IntValue(value) == 0)
					{
						udat_.SetClerkSearch();
						ChangeForm(MakeDialog("アルバイトの募集を始めました"));
						return true;
					}
					Back();
					return true;
				case ENTRY_EVENT:
					{
						PolicyData policy = (PolicyData)value;
						if (!policy.ChMayorRoomPolicyListUp())
						{
							Pop();
							return true;
						}
						SubForm form = new SubForm(120);
						form.policyData_ = policy;
						Push(form);
						return true;
					}
			}
			return false;
		}
	}
}
