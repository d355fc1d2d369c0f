using kairo.unity.util;
using data;
using game;
using main;

namespace form
{
	/// <summary>
	/// SubForm: お店のメニューから開く 研究・アイテム・宣伝 (お客様の招待)・店を任せる のウィンドウ
	/// </summary>
	public partial class SubForm
	{
		// お店のメニューの項目
		private const int MENU_RESEARCH = 30;
		private const int MENU_ITEM = 31;
		private const int MENU_ADVERTISE = 32;
		private const int MENU_STORE_LEAVE = 33;

		// ウィンドウの種類
		/// <summary>研究: 店員・店の形式・商品・アイテムを選んで始める (始めると 58)</summary>
		public const int FORM_RESEARCH_SELECT = 57;
		/// <summary>店を任せる店長を選ぶ</summary>
		public const int FORM_STORE_LEAVE = 68;
		/// <summary>宣伝: 招待するお客様を選ぶ</summary>
		public const int FORM_INVITE = 95;
		/// <summary>アイテム: お店で使うアイテムを選ぶ (選ぶと GameForm がアイテム使用の状態になる)</summary>
		public const int FORM_ITEM_SELECT = 110;

		// 研究ウィンドウ (57) の段階
		private const int RESEARCH_PAGE_CLERK = 0;
		private const int RESEARCH_PAGE_STOREFORM = 1;
		private const int RESEARCH_PAGE_GOODS = 2;
		private const int RESEARCH_PAGE_ITEM = 3;
		// 研究に使えるアイテムの数 (UserData.researchItemP_ の数)
		private const int RESEARCH_ITEM_MAX = 3;
		// アイテムの段階の「研究開始」
		private const int RESEARCH_START = -1;

		// 店を任せるウィンドウ (68) の確認の段階
		private const int STORELEAVE_PAGE_CONFIRM = 1;

		// 研究ウィンドウで選んだもの
		private GuestData researchClerk_;
		private StoreFormData researchStoreForm_;
		private GoodsData researchGoods_;
		private FastVector researchItems_ = new FastVector();

		/// <summary>
		/// お店のメニューの 研究・アイテム・宣伝・店を任せる で開くウィンドウ
		/// </summary>
		private SubForm MakeStoreJobForm(int menu)
		{
			switch (menu)
			{
				case MENU_RESEARCH:
					if (udat_.researchP_[0] != 100)
					{
						return MakeDialog("研究中です");
					}
					return new SubForm(FORM_RESEARCH_SELECT);
				case MENU_ITEM:
					return new SubForm(FORM_ITEM_SELECT);
				case MENU_ADVERTISE:
					return new SubForm(FORM_INVITE);
			}
			SubForm form = new SubForm(FORM_STORE_LEAVE);
			form.map_ = apdat_.GetNowMap();
			return form;
		}

		//--------------------------------------------------
		// 研究 (57): 店員 -> 店の形式 -> 商品 -> アイテム (3つまで) -> 研究開始

		private void AddResearchSelectItems()
		{
			if (page_ == RESEARCH_PAGE_CLERK)
			{
				researchItems_.RemoveAllElements();
				AddText("研究する店員を選んでください");
				for (int i = 0; i < udat_.clerkDataList_.Size(); i++)
				{
					GuestData clerk = (GuestData)udat_.clerkDataList_.ElementAt(i);
					if (udat_.IsExistLeaveStore(clerk.uid_) || (udat_.searchP_[0] != 0 && udat_.searchJoinList_.IndexOfFast(clerk) != -1))
					{
						continue;
					}
					string place = clerk.map_ == null ? "控室" : (clerk.map_.mapIndex_ + 1) + "号店";
					AddItem(GuestData.GetName12(clerk) + " (" + place + ")", clerk);
				}
				return;
			}
			AddText(GuestData.GetName12(researchClerk_));
			if (page_ == RESEARCH_PAGE_STOREFORM)
			{
				AddText("どの店の形式で研究しますか?");
				for (int i = 0; i < apdat_.storeFormData_.Length; i++)
				{
					StoreFormData form = apdat_.storeFormData_[i];
					if (form.state_ >= 1)
					{
						AddItem(form.name_, form);
					}
				}
				return;
			}
			AddText(researchStoreForm_.name_);
			if (page_ == RESEARCH_PAGE_GOODS)
			{
				AddText("どの商品を研究しますか?");
				for (int i = 0; i < apdat_.goodsData_.Length; i++)
				{
					GoodsData goods = apdat_.goodsData_[i];
					if (goods.state_ == 2)
					{
						AddItem(goods.name_, goods);
					}
				}
				return;
			}
			AddText(researchGoods_.name_);
			AddText(LT("使うアイテム (<0>/<1>)", researchItems_.Size() + "\t" + RESEARCH_ITEM_MAX));
			for (int i = 0; i < apdat_.itemData_.Length; i++)
			{
				ItemData item = apdat_.itemData_[i];
				if (item.haveNum_ <= 0)
				{
					continue;
				}
				string mark = researchItems_.IndexOfFast(item) != -1 ? "★" : "　";
				AddItem(LT("<0> (<1>個)", mark + item.name_ + "\t" + item.haveNum_), item);
			}
			AddItem("研究開始", RESEARCH_START);
		}

		private void DecideResearchSelect(object value)
		{
			if (value is GuestData)
			{
				researchClerk_ = (GuestData)value;
				page_ = RESEARCH_PAGE_STOREFORM;
				BuildWindow();
				// 今のお店の形式から
				cursor_ = AppData.ClampMin(itemValues_.IndexOfFast(apdat_.GetNowMap().store_.GetStoreFormData()), 0);
				return;
			}
			if (value is StoreFormData)
			{
				researchStoreForm_ = (StoreFormData)value;
				page_ = RESEARCH_PAGE_GOODS;
				BuildWindow();
				cursor_ = 0;
				return;
			}
			if (value is GoodsData)
			{
				researchGoods_ = (GoodsData)value;
				page_ = RESEARCH_PAGE_ITEM;
				BuildWindow();
				cursor_ = 0;
				return;
			}
			if (value is ItemData)
			{
				ItemData item = (ItemData)value;
				if (researchItems_.IndexOfFast(item) != -1)
				{
					researchItems_.RemoveElementFast(item);
				}
				else if (researchItems_.Size() < RESEARCH_ITEM_MAX)
				{
					researchItems_.AddElement(item);
				}
				else
				{
					notice_ = LT("アイテムは<0>つまでです", RESEARCH_ITEM_MAX);
				}
				int cursor = cursor_;
				BuildWindow();
				cursor_ = cursor;
				return;
			}
			// 研究開始: 選んだアイテムを使う
			ItemData[] itemDatas = new ItemData[RESEARCH_ITEM_MAX];
			for (int i = 0; i < researchItems_.Size(); i++)
			{
				itemDatas[i] = (ItemData)researchItems_.ElementAt(i);
				itemDatas[i].SubItem();
			}
			CloseAll();
			udat_.Regist_research(researchClerk_, researchStoreForm_, itemDatas, researchGoods_);
		}

		//--------------------------------------------------
		// アイテム (110): 選んだアイテムを、お店の中でカーソルの場所の棚に使う (GameForm のアイテム使用の状態)

		private void AddItemSelectItems()
		{
			for (int i = 0; i < apdat_.itemData_.Length; i++)
			{
				ItemData item = apdat_.itemData_[i];
				if (item.haveNum_ > 0)
				{
					AddItem(LT("<0> (<1>個)", item.name_ + "\t" + item.haveNum_), item);
				}
			}
			if (items_.Size() == 0)
			{
				AddText("アイテムを持っていません");
			}
		}

		private void DecideItemSelect(ItemData item)
		{
			if (item.useType_ != ItemData.TP_1 && item.useType_ != ItemData.TP_3_CHARGESPEEDUP
				&& item.useType_ != ItemData.TP_4_STOCKUP && item.useType_ != ItemData.TP_5_RESTOCK)
			{
				notice_ = "お店では使えません";
				int cursor = cursor_;
				BuildWindow();
				cursor_ = cursor;
				return;
			}
			int index = 0;
			for (int i = 0; i < apdat_.itemData_.Length; i++)
			{
				if (apdat_.itemData_[i] == item)
				{
					index = i;
				}
			}
			CloseAll();
			GameForm game = apdat_.frmGame_;
			game.value1_ = index;
			game.ChangeState(GameForm.STATE_ITEMUSE);
		}

		//--------------------------------------------------
		// 宣伝 (95): 興味を持ったお客様をハートで招待する。開店から2時間で来店する (GameForm.InviteGuest)

		private void AddInviteItems()
		{
			AddText(LT("ハート <0>", AppData.CommaSeparate(udat_.researchPoint_[1])));
			if (udat_.invite_[UserData.INVITE_0_FLAG] != 0)
			{
				AddText(LT("<0>を招待しています", GuestData.GetName12(apdat_.guestData_[udat_.invite_[UserData.INVITE_1_HUMAN_INDEX]])));
				return;
			}
			for (int i = 0; i < apdat_.guestData_.Length; i++)
			{
				GuestData guest = apdat_.guestData_[i];
				if (guest.charaType_ == GuestData.GUEST_CHARATYPE_CLIENT && guest.state_ >= 1)
				{
					AddItem(GuestData.GetName12(guest) + "  ハート" + AppData.CommaSeparate(guest.GetInviteExp()), guest);
				}
			}
			if (items_.Size() == 0)
			{
				AddText("招待できるお客様がいません");
			}
		}

		private void DecideInvite(GuestData guest)
		{
			int cost = guest.GetInviteExp();
			if (!udat_.ChPayResearchPoint(1, cost))
			{
				notice_ = "ハートが足りません";
				int cursor = cursor_;
				BuildWindow();
				cursor_ = cursor;
				return;
			}
			int index = 0;
			for (int i = 0; i < apdat_.guestData_.Length; i++)
			{
				if (apdat_.guestData_[i] == guest)
				{
					index = i;
				}
			}
			udat_.AddResearchPoint(1, -cost);
			udat_.invite_[UserData.INVITE_0_FLAG] = 1;
			udat_.invite_[UserData.INVITE_1_HUMAN_INDEX] = index;
			ChangeForm(MakeDialog(LT("<0>を招待しました", GuestData.GetName12(guest))));
		}

		//--------------------------------------------------
		// 店を任せる (68): このお店を店長に任せる。お店は町に残り、月末に収入が入る (UserData.Regist_storeLeave)

		private void AddStoreLeaveItems()
		{
			AddText(map_.store_.name_);
			if (apdat_.maps_.Length <= 1)
			{
				// 経営するお店がなくなると時間が進まない (GameForm.GetProgressTime)
				AddText("ほかにお店がないので任せられません");
				return;
			}
			if (page_ == STORELEAVE_PAGE_CONFIRM)
			{
				AddText(LT("<0>にお店を任せますか?", GuestData.GetName12(guestData_)));
				AddYesNo();
				return;
			}
			for (int i = 0; i < map_.clerkDatas_.Length; i++)
			{
				GuestData clerk = map_.clerkDatas_[i];
				if (clerk != null && clerk.clerkCategory_ == 0)
				{
					AddItem(GuestData.GetName12(clerk), clerk);
				}
			}
			if (items_.Size() == 0)
			{
				AddText("任せられる店長がいません");
			}
		}

		private void DecideStoreLeave(object value)
		{
			if (page_ != STORELEAVE_PAGE_CONFIRM)
			{
				guestData_ = (GuestData)value;
				page_ = STORELEAVE_PAGE_CONFIRM;
				BuildWindow();
				cursor_ = 0;
				return;
			}
			if (IntValue(value) != 0)
			{
				Back();
				return;
			}
			Map map = map_;
			CloseAll();
			// お店のマップがなくなる前に町へ
			udat_.ChangeMap(false, TownForm.TOWN_MAPINDEX);
			udat_.Regist_storeLeave(map, guestData_);
			udat_.StoreWithdrawal(map.store_, false);
			udat_.Update_storeNo();
		}

		/// <summary>
		/// 任せたお店 (67): 店長・勢い・人通り・これまでの収入
		/// </summary>
		private void AddStoreLeaveInfo(int[] leaveStore)
		{
			AddText(LT("<0>号店 <1>", leaveStore[1] + "\t" + apdat_.storeFormData_[leaveStore[0]].name_));
			GuestData clerk = udat_.GetClerkData(leaveStore[2]);
			if (clerk != null)
			{
				AddText(LT("店長：<0>", GuestData.GetName12(clerk)));
			}
			AddText(StripColorTag(udat_.GetStoreLeaveComment(0, leaveStore)));
			AddText(StripColorTag(udat_.GetStoreLeaveComment(1, leaveStore)));
			AddText(LT("これまでの収入 <0>", AppData.CommaSeparate(leaveStore[10])));
		}

		/// <summary>
		/// 色の指定 (&lt;co=RRGGBB&gt; ... &lt;/co&gt;) を外した文
		/// </summary>
		private static string StripColorTag(string text)
		{
			return System.Text.RegularExpressions.Regex.Replace(text, "</?co[^>]*>", string.Empty);
		}
	}
}
