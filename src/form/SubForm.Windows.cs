using java.lang;
using kairo.unity.util;
using data;
using game;
using main;

namespace form
{
	/// <summary>
	/// SubForm: 種類ごとのウィンドウの中身と、選んだときの処理
	/// </summary>
	public partial class SubForm
	{
		// メニューの項目 (選んだときの処理)
		private const int MENU_BUILD = 0;
		private const int MENU_STORE_INFO = 1;
		private const int MENU_MAP = 2;
		private const int MENU_COMPANY_RANK = 3;
		private const int MENU_HELP = 4;
		private const int MENU_SAVE = 5;
		private const int MENU_VACANT = 6;
		private const int MENU_ATTRACTION = 7;
		private const int MENU_COMPANYTRIP = 8;

		// セーブ・ロードのウィンドウ (6) の段階と、ロードに進む選択肢
		private const int SV_PAGE_LOAD = 1;
		private const int SV_LOAD = -1;

		// 建設ウィンドウ (14) の段階
		private const int BUILD_PAGE_SHELF = 0;
		private const int BUILD_PAGE_GOODS = 1;
		private const int BUILD_PAGE_MATERIAL = 2;
		// 建設ウィンドウの特別な選択肢 (ShelfData.buildGameDataIndex の値)
		private const int BUILD_DESTRUCT = -1;
		private const int BUILD_MOVE = -2;
		// 建設ウィンドウで建てる設置物 (shelfData_ の番号)
		private int buildShelfIndex_ = -1;

		// 選んだ結果の知らせ (本文の下に出す)
		private string notice_;

		// カットイン (149) の文 (value1_ ごと)
		private static readonly string[] CUTIN_TEXT = { "", "市長就任!", "新年!", "", "研究終了!" };

		/// <summary>
		/// type_ ごとに題・本文・選択肢を作る
		/// </summary>
		private void BuildWindow()
		{
			ClearWindow();
			switch (type_)
			{
				case TYPE_TALK:
				case TYPE_WAIT:
					canBack_ = false;
					break;
				case TYPE_MENU_STORE:
				case TYPE_MENU_TOWN:
					title_ = AppData.softLabels_[AppData.SOFT_MENU];
					AddMenuItems(type_ == TYPE_MENU_TOWN);
					break;
				case TYPE_DIALOG:
					break;
				case TYPE_NO_MYMENU:
					title_ = "エラー";
					break;
				case FORM_HELP:
					title_ = "ヘルプ";
					AddText("上下キー：項目を選ぶ");
					AddText("決定キー：決める・調べる");
					AddText("メニュー：お店や町の仕事");
					AddText("戻る：ひとつ前に戻る");
					break;
				case FORM_SV_LOAD:
					// セーブはスロット1か2、ロードはスロットかオートセーブ (値は TitleForm のスロットの番号)
					if (page_ == SV_PAGE_LOAD)
					{
						title_ = "ロード";
						AddText("どのデータを読み込みますか?");
						for (int i = 0; i < 4; i++)
						{
							AddItem(TitleForm.GetSlotText(i), i);
						}
						break;
					}
					title_ = "セーブ";
					AddText("どこに保存しますか?");
					AddItem(TitleForm.GetSlotText(0), 0);
					AddItem(TitleForm.GetSlotText(1), 1);
					AddItem("ロード", SV_LOAD);
					break;
				case FORM_COMMON_LIST:
				case 94:
				case 164:
					title_ = "お客様";
					AddGuestInfo(guestData_);
					if (map_ != null)
					{
						AddText(LT("来店：<0>", map_.store_.name_));
					}
					break;
				case FORM_RESULT:
					title_ = "ライバル";
					AddGuestInfo(guestData_);
					break;
				case MODE_CONTRACT:
					title_ = "契約終了";
					AddText(LT("<0>号店の契約期間が終わりました", "" + value1_));
					AddText(value2_ == 0 ? "ノルマを達成しました!" : "ノルマを達成できませんでした…");
					break;
				case 9:
				case 141:
					AddMapchipTownInfo();
					break;
				case 13:
					title_ = "会社ランキング";
					AddCompanyRank();
					break;
				case 14:
					title_ = "建設";
					AddBuildItems();
					break;
				case 15:
					title_ = "誘致";
					AddAttractionItems();
					break;
				case SUB_FORM_TYPE_CONFIRM_DESTRUCT_SHELFS:
					title_ = "撤去";
					AddText("どれを撤去しますか?");
					AddShelfChoices();
					break;
				case SUB_FORM_TYPE_CONFIRM_MOVE_SHELFS:
					title_ = "移動";
					AddText("どれを移動しますか?");
					AddShelfChoices();
					break;
				case 19:
					title_ = "設置物";
					AddText("どれを調べますか?");
					AddShelfChoices();
					break;
				case 23:
				case 63:
					AddMapInfo(map_);
					break;
				case 44:
					title_ = "満足度ボーナス";
					AddText(LT("<0>の満足度が上がりました", GuestData.GetName12(guestData_)));
					AddText(LT("満足度 <0> → <1>", value1_ + "\t" + value2_));
					AddText(LT("能力 +<0>%", GuestData.GetSatisfyParamUpRate(value2_)));
					break;
				case 47:
					AddShelfInfo();
					break;
				case 50:
					title_ = "商品";
					buildShelfIndex_ = ShelfData.buildGameDataIndex;
					AddGoodsItems(shelfData_, storeFormData_);
					break;
				case FORM_CLERKROOM_SELECT:
					title_ = "スタッフルーム";
					AddClerkRoomItems();
					break;
				case 58:
					title_ = "研究開始";
					AddResearchInfo();
					break;
				case 59:
					title_ = "ひらめき!";
					AddText(LT("<0>が<1>のレシピをひらめきました!",
						GuestData.GetName12(guestData_) + "\t" + apdat_.goodsData_[goodsCombiData_.goods_product_].name_));
					break;
				case 61:
					title_ = "研究終了";
					AddText(storeFormData_.name_);
					AddText(LT("経験値 +<0>", value1_));
					break;
				case 67:
					title_ = "任せたお店";
					AddStoreLeaveInfo(workInt_);
					break;
				case FORM_RESEARCH_SELECT:
					title_ = MINIMENU_NAME[ENTRY_RESEARCH];
					AddResearchSelectItems();
					break;
				case FORM_STORE_LEAVE:
					title_ = "店を任せる";
					AddStoreLeaveItems();
					break;
				case FORM_INVITE:
					title_ = MINIMENU_NAME[ENTRY_ADVERTISE];
					AddInviteItems();
					break;
				case FORM_ITEM_SELECT:
					title_ = MINIMENU_NAME[ENTRY_ITEM];
					AddItemSelectItems();
					break;
				case 71:
					title_ = "市長選挙";
					AddText(LT("市長：<0>", udat_.GetMayorName()));
					AddText(LT("立候補の費用 <0>", AppData.CommaSeparate(udat_.GetMayorCandidacyCost())));
					AddElectionItems();
					break;
				case FORM_MAYOR_ROOM:
					AddMayorRoom();
					break;
				case FORM_POLICY_LIST:
					AddPolicyList();
					break;
				case 74:
					title_ = "支持率100%!";
					AddText(GuestData.GetName12(guestData_));
					AddText(LT("<0>を手に入れました!", apdat_.itemData_[0].name_));
					break;
				case 75:
					TakeMayorOffice();
					title_ = "市長就任";
					AddText(LT("<0>が市長になりました", udat_.GetMayorName()));
					break;
				case 91:
					title_ = "材料";
					AddMaterialItems();
					break;
				case 122:
					// 来店するのにまだ来ていないお客様: 来店の条件を満たす店があれば、イベントで来店させる
					title_ = "新しいお客様";
					for (int i = 0; i < apdat_.guestData_.Length; i++)
					{
						GuestData guestData = apdat_.guestData_[i];
						if (guestData.charaType_ != GuestData.GUEST_CHARATYPE_CLIENT || guestData.state_ != 2 || guestData.comeEventState_ != 0)
						{
							continue;
						}
						for (int j = 0; j < apdat_.maps_.Length; j++)
						{
							if (apdat_.maps_[j].store_.ChAppearTerm(guestData))
							{
								guestData.comeEventState_ = 1;
								AddText(GuestData.GetName12(guestData));
								break;
							}
						}
					}
					break;
				case 93:
					title_ = "新しいお客様";
					for (int i = 0; i < udat_.newCustomerList.Size(); i++)
					{
						AddText(GuestData.GetName12((GuestData)udat_.newCustomerList.ElementAt(i)));
					}
					break;
				case 99:
					title_ = "ランクアップ賞品";
					AddText(LT("賞品 No.<0>", rankUpPrizeData_.id_));
					break;
				case 103:
					title_ = "店の形式";
					AddText(storeFormData_.name_);
					AddText(map_.store_.name_);
					break;
				case 109:
					title_ = "社員旅行";
					AddCompanyTripItems();
					break;
				case 115:
					title_ = "お宝";
					AddText(store_.name_);
					GiveTreasures();
					AddText(LT("お宝 <0>個", treasureItems_.Size()));
					for (int i = 0; i < treasureItems_.Size(); i++)
					{
						AddText(LT("<0>を手に入れました!", ((ItemData)treasureItems_.ElementAt(i)).name_));
					}
					break;
				case 117:
					title_ = "ライバル出現";
					AddRivalStores();
					break;
				case 120:
					title_ = "イベント開催";
					AddText(policyData_.name_);
					AddText(LT("成功率 <0>%", udat_.GetEventHoldSuccessRate(policyData_)));
					AddEventHoldItems();
					break;
				case 130:
				case 132:
					title_ = "スタッフ候補";
					AddGuestInfo(guestData_);
					AddText(LT("給料 <0>円", AppData.CommaSeparate(guestData_.GetSallary())));
					AddText("雇いますか?");
					AddYesNo();
					break;
				case 131:
					title_ = "スタッフ候補";
					AddGuestInfo(guestData_);
					AddText("これ以上店長を雇えません");
					break;
				case 133:
					title_ = "評判アップ!";
					AddText(LT("評判が<0>になりました", value1_));
					break;
				case 138:
					title_ = rouletteData_.name_;
					AddText(rouletteData_.explain_);
					GiveRoulettePrize();
					break;
				case 149:
					canBack_ = false;
					AddText(value1_ >= 0 && value1_ < CUTIN_TEXT.Length ? CUTIN_TEXT[value1_] : string.Empty);
					break;
				case 158:
					title_ = "店の形式";
					AddStoreFormItems();
					break;
				case 42:
					// 求人 (UserData.SetClerkSearch) の期間が終わった: 求人を終えて、応募してきたバイトを雇うか聞く
					title_ = "求人の結果";
					if (guestData_ == null)
					{
						udat_.shopManageP_[8] = 0;
						GuestData src = GuestData.GetEmployClerkData(1);
						if (src != null)
						{
							guestData_ = GuestData.CreateClerkData(src, true, false);
						}
					}
					if (guestData_ == null)
					{
						AddText("応募はありませんでした");
						break;
					}
					AddGuestInfo(guestData_);
					AddText(LT("給料 <0>円", AppData.CommaSeparate(guestData_.GetSallary())));
					AddText("雇いますか?");
					AddYesNo();
					break;
				case 52:
					// 元日: 町の案内
					title_ = "商店街案内";
					AddText(udat_.GetTownMapData().name_);
					AddText(LT("発展度 <0>", UserData.TOWNEVA_NAME[udat_.GetCityStarNum()]));
					AddText(LT("お店 <0>軒", apdat_.maps_.Length));
					break;
				case 106:
					// 年の終わり: 1年の収入と支出
					title_ = "1年の成績";
					AddText(LT("<0>年目", apdat_.save_.ints[AppData.SAVEI_YEAR] + 1));
					AddText(LT("収入 <0>", AppData.CommaSeparate(udat_.yearParam_[1])));
					AddText(LT("支出 <0>", AppData.CommaSeparate(udat_.yearParam_[2])));
					break;
				case 139:
					// 社員旅行の探索で負けて逃げ帰った: 探索を終わらせる (見つけたお宝はそのまま)
					title_ = "探索失敗";
					AddText("スタッフが逃げ帰ってきました");
					if (udat_.searchP_[0] == 5)
					{
						udat_.searchP_[0] = 99;
						udat_.searchP_[1] = 0;
					}
					break;
				case 143:
					// 4月と10月の町の清掃の日
					title_ = "町の清掃";
					AddText("町のみんなで清掃をしました");
					AddText(LT("清掃 <0>回目", udat_.shopManageP_[16]));
					break;
				// スクリプトが開く種類
				case 24:
				case 97:
				case 116:
				case 150:
				case 151:
				case 152:
				case 153:
				case 154:
					title_ = "お知らせ";
					if (type_ != 152)
					{
						AddText(LT("No.<0>", value1_));
					}
					break;
				default:
					if (!BuildMenuEntryWindow())
					{
						title_ = "お知らせ";
					}
					break;
			}
			if (notice_ != null)
			{
				AddText(notice_);
			}
		}

		/// <summary>
		/// 選択肢を選んだ
		/// </summary>
		private void Decide(object value)
		{
			notice_ = null;
			switch (type_)
			{
				case TYPE_MENU_STORE:
				case TYPE_MENU_TOWN:
					DecideMenu(IntValue(value));
					return;
				case FORM_SV_LOAD:
					DecideSaveLoad(IntValue(value));
					return;
				case 14:
				case 50:
				case 91:
					DecideBuild(value);
					return;
				case 15:
					DecideAttraction((TownTenantData)value);
					return;
				case SUB_FORM_TYPE_CONFIRM_DESTRUCT_SHELFS:
				case SUB_FORM_TYPE_CONFIRM_MOVE_SHELFS:
				case 19:
					result_ = IntValue(value);
					Pop();
					return;
				case FORM_CLERKROOM_SELECT:
					{
						GuestData clerk = (GuestData)value;
						shelf_.clerkRoomData_ = clerk;
						clerk.clerkRoom_ = shelf_;
						Pop();
						return;
					}
				case 109:
					DecideCompanyTrip(value);
					return;
				case 42:
				case 130:
				case 132:
					if (IntValue(value) == 0)
					{
						udat_.EmployClerk(guestData_);
						string place = (guestData_.map_ == null) ? "控室" : (guestData_.map_.mapIndex_ + 1) + "号店";
						apdat_.AddPopupMessage(14, GuestData.GetName12(guestData_) + "\t" + place);
					}
					Pop();
					return;
				case 158:
					DecideStoreForm((StoreFormData)value);
					return;
				case FORM_RESEARCH_SELECT:
					DecideResearchSelect(value);
					return;
				case FORM_STORE_LEAVE:
					DecideStoreLeave(value);
					return;
				case FORM_INVITE:
					DecideInvite((GuestData)value);
					return;
				case FORM_ITEM_SELECT:
					DecideItemSelect((ItemData)value);
					return;
				case 71:
					DecideElection(value);
					return;
				case FORM_MAYOR_ROOM:
					DecideMayorRoom((PolicyData)value);
					return;
				case 120:
					DecideEventHold(IntValue(value));
					return;
			}
			if (DecideMenuEntryWindow(value))
			{
				return;
			}
			result_ = IntValue(value);
			Pop();
		}

		//--------------------------------------------------
		// メニュー

		private void DecideMenu(int menu)
		{
			SubForm form = null;
			switch (menu)
			{
				case MENU_BUILD:
					form = new SubForm(14);
					form.buildWindowFirstSelect_ = ShelfData.buildGameDataIndex;
					break;
				case MENU_STORE_INFO:
					{
						Map map = apdat_.GetNowMap();
						form = new SubForm(103);
						form.map_ = map;
						form.storeFormData_ = apdat_.storeFormData_[map.store_.storeP_[Store.STOREP_FORMDATA]];
						break;
					}
				case MENU_MAP:
					form = new SubForm(23);
					form.map_ = apdat_.GetNowMap();
					break;
				case MENU_COMPANY_RANK:
					form = new SubForm(13);
					break;
				case MENU_HELP:
					form = new SubForm(FORM_HELP);
					break;
				case MENU_SAVE:
					form = new SubForm(FORM_SV_LOAD);
					break;
				case MENU_ATTRACTION:
					form = new SubForm(15);
					break;
				case MENU_VACANT:
				case MENU_COMPANYTRIP:
					{
						TownForm town = apdat_.frmTown_;
						int listId = menu == MENU_VACANT ? TownForm.VACANTLIST_VACANT : TownForm.VACANTLIST_COMPANYTRIP;
						town.Update_vacantList(listId, null);
						if (TownForm.vacantList_.Size() == 0)
						{
							form = MakeDialog(menu == MENU_VACANT ? "出店できる土地がありません" : "行き先がありません");
							break;
						}
						CloseAll();
						town.ChangeState(menu == MENU_VACANT ? TownForm.STATE_VACANT_SELECT : TownForm.STATE_COMPANYTRIP_SELECT);
						return;
					}
				default:
					DecideMenuEntry(menu);
					return;
			}
			Push(form);
		}

		//--------------------------------------------------
		// セーブ・ロード (6)

		private void DecideSaveLoad(int value)
		{
			if (page_ != SV_PAGE_LOAD)
			{
				if (value == SV_LOAD)
				{
					page_ = SV_PAGE_LOAD;
					BuildWindow();
					cursor_ = 0;
					return;
				}
				// このスロットに保存する (この後のオートセーブも同じ番号のオートに書く)
				AppData.currentSaveSlot_ = value;
				apdat_.sysSave_.ints[AppData.SYSSAVEI_CURRENT_SAVE] = value;
				apdat_.SaveGame(false);
				ChangeForm(MakeDialog(LT("スロット<0>にセーブしました", value + 1)));
				return;
			}
			if (!TitleForm.IsSlotSaved(value))
			{
				notice_ = "データがありません";
				int cursor = cursor_;
				BuildWindow();
				cursor_ = cursor;
				return;
			}
			CloseAll();
			TitleForm.ContinueGame(value);
		}

		//--------------------------------------------------
		// 情報

		private void AddGuestInfo(GuestData data)
		{
			AddText(GuestData.GetName12(data));
			if (data.generation_ >= 0 && data.generation_ < GuestData.GENERATION_NAME.Length)
			{
				AddText(GuestData.GENERATION_NAME[data.generation_]);
			}
		}

		private void AddMapchipTownInfo()
		{
			MapchipTownData data = mapchipTownData_ != null ? mapchipTownData_ : mapchipTown_.GetMapchipTownData();
			TownTenantData tenant = data.GetTownTenantData();
			title_ = tenant != null ? tenant.name_ : "空き地";
			if (mapchipTown_.store_ != null && mapchipTown_.store_.name_ != null)
			{
				AddText(mapchipTown_.store_.name_);
			}
			AddText(LT("地価 <0>", AppData.CommaSeparate(mapchipTown_.GetLandPrice())));
			AddText(LT("人口 <0>", AppData.CommaSeparate(mapchipTown_.GetPopulation())));
		}

		private void AddMapInfo(Map map)
		{
			Store store = map.store_;
			title_ = store.name_;
			AddText(apdat_.storeFormData_[store.storeP_[Store.STOREP_FORMDATA]].name_);
			AddText(LT("<0>号店", map.mapIndex_ + 1));
			AddText(LT("設置物 <0>", map.shelfList_.Size()));
			AddText(LT("スタッフ <0>人", map.clerkList_.Size()));
		}

		private void AddShelfInfo()
		{
			ShelfData data = shelf_.GetShelfData();
			title_ = data.name_;
			AddText(LT("Lv<0>", data.lv_));
			if (data.IsDisplayShelfData() && shelf_.goods_ != null && shelf_.goods_[0] >= 0)
			{
				AddText(apdat_.goodsData_[shelf_.goods_[0]].name_);
			}
			if (shelf_.clerkRoomData_ != null)
			{
				AddText(GuestData.GetName12(shelf_.clerkRoomData_));
			}
		}

		private void AddResearchInfo()
		{
			GoodsData goods = apdat_.goodsData_[udat_.researchP_[9]];
			AddText(goods.state_ == 2 ? goods.name_ : "????");
			if (udat_.researchClerkData_ != null)
			{
				AddText(GuestData.GetName12(udat_.researchClerkData_));
			}
		}

		private void AddCompanyRank()
		{
			int rank = 1;
			for (int i = 0; i < udat_.storeList_.Size(); i++)
			{
				Store store = (Store)udat_.storeList_.ElementAt(i);
				if (store.type_ == Store.TYPE_STORE_MY || store.type_ == Store.TYPE_STORE_RIVAL)
				{
					AddText(rank + ". " + store.name_);
					rank++;
				}
			}
		}

		private void AddRivalStores()
		{
			for (int i = 0; i < udat_.storeList_.Size(); i++)
			{
				Store store = (Store)udat_.storeList_.ElementAt(i);
				if (store.type_ == Store.TYPE_STORE_RIVAL)
				{
					AddText(store.name_);
				}
			}
		}

		//--------------------------------------------------
		// 設置物を選ぶ (17, 18, 19: 結果は何番目か)

		private void AddShelfChoices()
		{
			AddItem(shelfData_.name_, 0);
			AddItem(shelfData2_.name_, 1);
			if (shelfData3_ != null)
			{
				AddItem(shelfData3_.name_, 2);
			}
		}

		//--------------------------------------------------
		// 建設 (14: 設置物 -> 商品 -> 材料, 50: 商品, 91: 材料)

		private void AddBuildItems()
		{
			if (page_ == BUILD_PAGE_GOODS)
			{
				title_ = "商品";
				Map map = apdat_.GetNowMap();
				AddGoodsItems(apdat_.shelfData_[buildShelfIndex_], apdat_.storeFormData_[map.store_.storeP_[Store.STOREP_FORMDATA]]);
				return;
			}
			if (page_ == BUILD_PAGE_MATERIAL)
			{
				title_ = "材料";
				AddMaterialItems();
				return;
			}
			AddItem("撤去", BUILD_DESTRUCT);
			AddItem("設備の移動", BUILD_MOVE);
			for (int i = 0; i < apdat_.shelfData_.Length; i++)
			{
				ShelfData data = apdat_.shelfData_[i];
				if (data.state_ != 2)
				{
					continue;
				}
				if (BitUtil.Check(data.flag_, ShelfData.FLAG_SUBSHELF))
				{
					if (data.haveNum_ <= 0)
					{
						continue;
					}
					AddItem(LT("<0> (<1>個)", data.name_ + "\t" + data.haveNum_), data);
				}
				else
				{
					AddItem(data.name_ + "  " + AppData.CommaSeparate(data.GetBuildCost()), data);
				}
			}
		}

		private void AddGoodsItems(ShelfData shelfData, StoreFormData storeFormData)
		{
			for (int i = 0; i < apdat_.goodsData_.Length; i++)
			{
				GoodsData goods = apdat_.goodsData_[i];
				if (goods.state_ == 2 && goods.haveNum_ > 0 && GoodsData.IsCanAppear(storeFormData, shelfData, goods))
				{
					AddItem(LT("<0> (<1>個)", goods.name_ + "\t" + goods.haveNum_), goods);
				}
			}
			if (items_.Size() == 0)
			{
				AddText("並べられる商品がありません");
			}
		}

		private void AddMaterialItems()
		{
			for (int i = 0; i < apdat_.materialData_.Length; i++)
			{
				MaterialData material = apdat_.materialData_[i];
				if (material.state_ == 1)
				{
					AddItem(LT("材料 No.<0>", material.id_), material);
				}
			}
			if (items_.Size() == 0)
			{
				AddText("使える材料がありません");
			}
		}

		private void DecideBuild(object value)
		{
			if (value is JInteger)
			{
				// 撤去・移動
				int index = IntValue(value);
				ShelfData.buildGameDataIndex = index;
				ShelfData.ChangeTBMode(index == BUILD_DESTRUCT ? ShelfData.BUILD_MODE_DESTRUCT : ShelfData.BUILD_MODE_MOVE);
				StartGameBuild();
				return;
			}
			if (value is ShelfData)
			{
				ShelfData data = (ShelfData)value;
				for (int i = 0; i < apdat_.shelfData_.Length; i++)
				{
					if (apdat_.shelfData_[i] == data)
					{
						buildShelfIndex_ = i;
					}
				}
				ShelfData.buildGameDataIndex = buildShelfIndex_;
				if (data.IsDisplayShelfData())
				{
					page_ = BUILD_PAGE_GOODS;
					BuildWindow();
					cursor_ = 0;
					return;
				}
			}
			else if (value is GoodsData)
			{
				ShelfData.buildGoodsData = (GoodsData)value;
			}
			else if (value is MaterialData)
			{
				ShelfData.buildMaterialData = (MaterialData)value;
			}
			if (type_ == 14 && page_ != BUILD_PAGE_MATERIAL
				&& BitUtil.Check(apdat_.shelfData_[ShelfData.buildGameDataIndex].flag_, ShelfData.FLAG_HAVE_STANDBY))
			{
				page_ = BUILD_PAGE_MATERIAL;
				BuildWindow();
				cursor_ = 0;
				return;
			}
			// 道 (setType_ 2) は始点を選ぶモード 1 から
			ShelfData.ChangeTBMode(apdat_.shelfData_[ShelfData.buildGameDataIndex].setType_ == 2 ? 1 : 0);
			StartGameBuild();
		}

		/// <summary>
		/// お店の建設モードにする
		/// </summary>
		private void StartGameBuild()
		{
			ShelfData.buildMapchipDirect = 0;
			CloseAll();
			GameForm game = apdat_.frmGame_;
			game.ChangeState(GameForm.STATE_BUILD);
			game.Update_buildable();
		}

		//--------------------------------------------------
		// 誘致 (15)

		private void AddAttractionItems()
		{
			for (int i = 0; i < apdat_.townTenantData_.Length; i++)
			{
				TownTenantData tenant = apdat_.townTenantData_[i];
				if (tenant.state_ != 1 || tenant == TownTenantData.townTenantData_myStore
					|| tenant == TownTenantData.townTenantData_road || tenant == TownTenantData.townTenantData_vacant)
				{
					continue;
				}
				AddItem(tenant.name_ + "  " + AppData.CommaSeparate(tenant.GetAttractionCost()), tenant);
			}
			if (items_.Size() == 0)
			{
				AddText("誘致できるお店がありません");
			}
		}

		private void DecideAttraction(TownTenantData tenant)
		{
			TownTenantData.townTenantData_attraction = tenant;
			ShelfData.buildMapchipDirect = 0;
			ShelfData.ChangeTBMode(10);
			CloseAll();
			apdat_.frmTown_.ChangeState(TownForm.STATE_BUILD);
		}

		//--------------------------------------------------
		// スタッフルーム (51)

		private void AddClerkRoomItems()
		{
			for (int i = 0; i < udat_.clerkDataList_.Size(); i++)
			{
				GuestData clerk = (GuestData)udat_.clerkDataList_.ElementAt(i);
				if (clerk.map_ == map_ && clerk.clerkRoom_ == null)
				{
					AddItem(GuestData.GetName12(clerk), clerk);
				}
			}
			if (items_.Size() == 0)
			{
				AddText("配属できるスタッフがいません");
			}
		}

		//--------------------------------------------------
		// 社員旅行 (109): 行くスタッフを選んで出発

		private void AddCompanyTripItems()
		{
			AddText(store_.name_);
			AddText(LT("費用 ハート<0>", AppData.CommaSeparate(store_.GetParkSearchCost())));
			for (int i = 0; i < udat_.clerkDataList_.Size(); i++)
			{
				GuestData clerk = (GuestData)udat_.clerkDataList_.ElementAt(i);
				string mark = udat_.searchJoinList_.IndexOfFast(clerk) != -1 ? "★" : "　";
				AddItem(mark + GuestData.GetName12(clerk), clerk);
			}
			AddItem("出発する", -1);
		}

		private void DecideCompanyTrip(object value)
		{
			if (value is GuestData)
			{
				GuestData clerk = (GuestData)value;
				if (udat_.searchJoinList_.IndexOfFast(clerk) != -1)
				{
					udat_.searchJoinList_.RemoveElementFast(clerk);
				}
				else
				{
					udat_.searchJoinList_.AddElement(clerk);
				}
				int cursor = cursor_;
				BuildWindow();
				cursor_ = cursor;
				return;
			}
			int cost = store_.GetParkSearchCost();
			if (udat_.searchJoinList_.Size() == 0)
			{
				notice_ = "行くスタッフを選んでください";
			}
			else if (!udat_.ChPayResearchPoint(1, cost))
			{
				notice_ = "ハートが足りません";
			}
			else
			{
				udat_.AddResearchPoint(1, -cost);
				udat_.Regist_search(store_);
				CloseAll();
				return;
			}
			int keptCursor = cursor_;
			BuildWindow();
			cursor_ = keptCursor;
		}

		//--------------------------------------------------
		// お宝 (115): 探索で見つけた宝箱 (searchTresureList_) を 1 個ずつ、宝箱の種類の落とし物 (行ったスタッフの先頭が拾う) としてアイテムにする

		private FastVector treasureItems_;

		private void GiveTreasures()
		{
			if (treasureItems_ != null)
			{
				return;
			}
			treasureItems_ = new FastVector();
			for (int i = 0; i < udat_.searchTresureList_.Size(); i++)
			{
				Human human = new Human();
				UserData.SetDispPlayerData(0, (GuestData)udat_.searchJoinList_.ElementAt(0), 0, 0, 0, human, 100);
				ItemData itemData = Item.GetDropItemDataCategory(((int[])udat_.searchTresureList_.ElementAt(i))[0], human);
				itemData.AddItem(true);
				treasureItems_.AddElement(itemData);
			}
			udat_.searchTresureList_.RemoveAllElements();
		}

		//--------------------------------------------------
		// 新しい店の形式 (158): 結果 0 で TownForm が出店する

		private void AddStoreFormItems()
		{
			long landCost = mapchipTown_.GetLandPriceQuotaCost_openStore(false);
			AddText(LT("土地 <0>", AppData.CommaSeparate(landCost)));
			for (int i = 0; i < apdat_.storeFormData_.Length; i++)
			{
				StoreFormData form = apdat_.storeFormData_[i];
				if (form.state_ >= 1)
				{
					AddItem(form.name_ + "  " + AppData.CommaSeparate(form.openingCost_), form);
				}
			}
			if (items_.Size() == 0)
			{
				AddText("選べる店の形式がありません");
			}
		}

		private void DecideStoreForm(StoreFormData form)
		{
			long cost = mapchipTown_.GetLandPriceQuotaCost_openStore(false) + form.openingCost_;
			if (!apdat_.ChPayMoney(cost))
			{
				notice_ = "お金が足りません";
				int cursor = cursor_;
				BuildWindow();
				cursor_ = cursor;
				return;
			}
			apdat_.frmTown_.mapCreateStoreForm_ = form;
			result_ = 0;
			Pop();
		}
	}
}
