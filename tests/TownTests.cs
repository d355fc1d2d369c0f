using System;
using data;
using form;
using game;
using main;
using kairo.unity.surface;
using kairo.unity.ui;
using Xunit;
using static tests.Game;

namespace tests
{
	/// <summary>
	/// The town field: browsing and inspecting lots, opening another store, attracting a facility,
	/// the park's treasure hunt, rivals and their battle on sales.
	/// </summary>
	public class TownTests
	{
		/// <summary>A new game, the first store on the vacant lot (4,4), then to the town, browsing (TownForm.STATE_MAIN).</summary>
		private static void ToTown()
		{
			Game.ToStore();
			ToTownFromStore();
			Game.PassDelayedTalks();
		}

		/// <summary>From the last store: the map switch, right to the town, and the select key to browse.</summary>
		private static void ToTownFromStore()
		{
			Game.CloseWindows();
			if (Ad.frmGame_.state_ != GameForm.STATE_CHANGE_MAP)
			{
				Game.Keys(Game.SOFT1);
			}
			Game.Keys(Game.RIGHT);
			Game.Frames(10);
			Assert.IsType<TownForm>(FormManager.GetInstance().GetCurrentForm());
			Game.Keys(Game.SELECT);
			Game.CloseWindows();
			Assert.Equal(TownForm.STATE_MAIN, Ad.frmTown_.state_);
		}

		/// <summary>Moves the town cursor with the keys (left/right: x, down/up: y).</summary>
		private static void GoTo(int x, int y)
		{
			for (int i = 0; i < 20 && UserData.camera_address[0] < x; i++)
			{
				Game.Keys(Game.RIGHT);
			}
			for (int i = 0; i < 20 && UserData.camera_address[0] > x; i++)
			{
				Game.Keys(Game.LEFT);
			}
			for (int i = 0; i < 20 && UserData.camera_address[1] < y; i++)
			{
				Game.Keys(Game.UP);
			}
			for (int i = 0; i < 20 && UserData.camera_address[1] > y; i++)
			{
				Game.Keys(Game.DOWN);
			}
			Assert.Equal(x, UserData.camera_address[0]);
			Assert.Equal(y, UserData.camera_address[1]);
		}

		/// <summary>The town menu (soft key 2) and one of its items.</summary>
		private static void Menu(string item)
		{
			Game.Keys(Game.SOFT2);
			Game.Choose(item);
			Game.Frames(10);
		}

		/// <summary>The items in hand, as the items window lists them.</summary>
		private static int HaveItems()
		{
			int n = 0;
			for (int i = 0; i < Ad.itemData_.Length; i++)
			{
				n += Ad.itemData_[i].haveNum_;
			}
			return n;
		}

		/// <summary>A manager candidate hired, as the candidate's window (SubForm 130) does on yes.</summary>
		private static void HireManager()
		{
			Ud.EmployClerk(GuestData.CreateClerkData(GuestData.GetEmployClerkData(0), true, false));
		}

		/// <summary>A manager hired, then town menu > 出店 > 出店する on the first lot > the first store form.</summary>
		private static void OpenAnotherStore()
		{
			HireManager();
			Menu("出店");
			Game.Keys(Game.SELECT);
			Game.PassUntil("店の形式");
			Game.Keys(Game.SELECT);
		}

		/// <summary>
		/// Plays the town to the end of the month (from a little before it), through the month's windows, the
		/// month report and the rival battle's report, with the cursor on a road (row or column 3) where the select
		/// key that closes them opens nothing, until the town is browsing again.
		/// </summary>
		private static void ToMonthEnd()
		{
			GoTo(3, 3);
			int month = Ad.save_.ints[AppData.SAVEI_MONTH];
			Ad.save_.ints[AppData.SAVEI_WEEK] = AppData.WEEKDAY_NUM - 1;
			Ad.save_.ints[AppData.SAVEI_TIME] = AppData.DAY_FRAME - 100 * AppData.FRAME_TIME1;
			for (int i = 0; i < 40 && Ad.save_.ints[AppData.SAVEI_MONTH] == month; i++)
			{
				Game.Frames(10);
			}
			Assert.NotEqual(month, Ad.save_.ints[AppData.SAVEI_MONTH]);
			for (int i = 0; i < 300; i++)
			{
				bool town = FormManager.GetInstance().GetTopForm() is TownForm;
				bool main = town && Ad.frmTown_.state_ == TownForm.STATE_MAIN;
				if (main && Ud.monthReport_[0] == 0 && Ud.mrRivalCommon_[0] == 0 && !Ud.isWithdrawalProc_)
				{
					break;
				}
				if (main && UserData.camera_address[0] != 3 && UserData.camera_address[1] != 3)
				{
					Game.Keys(UserData.camera_address[1] > 3 ? Game.DOWN : Game.UP);
					continue;
				}
				if (!town || main)
				{
					Game.Press(Game.SELECT);
				}
				Game.Frames(10);
			}
			Assert.True(Ud.monthReport_[0] == 0 && Ud.mrRivalCommon_[0] == 0 && !Ud.isWithdrawalProc_);
			Game.CloseWindows();
		}

		private static Store FindRival()
		{
			for (int i = 0; i < Ud.storeList_.Size(); i++)
			{
				Store store = (Store)Ud.storeList_.ElementAt(i);
				if (store.type_ == Store.TYPE_STORE_RIVAL)
				{
					return store;
				}
			}
			return null;
		}

		[Fact]
		public void LotsAreInspectedWithKeysAndTouchesAndTheMapPansAndZooms()
		{
			ToTown();
			// a house: its lot's window
			GoTo(5, 4);
			Game.Keys(Game.SELECT);
			Assert.Equal(9, ((SubForm)FormManager.GetInstance().GetTopForm()).type_);
			Assert.True(Game.Shows("住宅") && Game.Shows("地価"), Game.Screen());
			Game.Keys(Game.SOFT2);
			// the player's store: its store's window
			GoTo(4, 4);
			Game.Keys(Game.SELECT);
			Assert.Equal(63, ((SubForm)FormManager.GetInstance().GetTopForm()).type_);
			Assert.True(Game.Shows(Ad.maps_[0].store_.name_) && Game.Shows("1号店"), Game.Screen());
			Game.Keys(Game.SOFT2);
			Assert.IsType<TownForm>(FormManager.GetInstance().GetTopForm());

			// a tap moves the cursor to the lot under it, a second tap on it opens it
			FormManager fm = FormManager.GetInstance();
			int[] before = { UserData.camera_address[0], UserData.camera_address[1] };
			fm.Touch(0, 180, 200);
			Game.Frames(1);
			fm.Touch(1, 180, 200);
			Game.Frames(3);
			Assert.IsType<TownForm>(fm.GetTopForm());
			Assert.False(before[0] == UserData.camera_address[0] && before[1] == UserData.camera_address[1]);
			fm.Touch(0, 180, 200);
			Game.Frames(1);
			fm.Touch(1, 180, 200);
			Game.Frames(3);
			Assert.Equal(9, ((SubForm)fm.GetTopForm()).type_);
			Game.Keys(Game.SOFT2);

			// a drag pans the camera
			float x = UserData.camera_pos.x_, y = UserData.camera_pos.y_;
			fm.Touch(0, 180, 200);
			Game.Frames(1);
			for (int i = 1; i <= 5; i++)
			{
				fm.Touch(8, 180 - 12 * i, 200 - 8 * i);
				Game.Frames(1);
			}
			fm.Touch(1, 120, 160);
			Game.Frames(3);
			Assert.True(UserData.camera_pos.x_ != x || UserData.camera_pos.y_ != y);
			Assert.IsType<TownForm>(fm.GetTopForm());

			// a pinch on the map zooms
			int scale = Ad.frmTown_.scale_;
			TouchEvent pinch = new TouchEvent(new TouchComponent(27, 0, 0, 240, 280, 0, null), 12, 120, 140, 0, 0);
			pinch.pinch = 30;
			Ad.frmTown_.OnTouchEvent(pinch);
			Game.Frames(2);
			Assert.True(Ad.frmTown_.scale_ > scale);
		}

		[Fact]
		public void AnotherStoreIsRefusedInTheCheckOrderThenOpenedAndPaidFor()
		{
			ToTown();
			Ad.SubMoney(Money - 1000, 5);
			// no money and no manager for it: the managers are checked first
			Menu("出店");
			Assert.Equal(TownForm.STATE_VACANT_SELECT, Ad.frmTown_.state_);
			Game.Keys(Game.SELECT);
			Assert.True(Game.Shows("先に店長を雇いましょう"), Game.Screen());
			Game.CloseWindows();
			// a manager, but the land costs more than the money
			HireManager();
			Game.Keys(Game.SELECT);
			Assert.True(Game.Shows("お金が足りません"), Game.Screen());
			Game.CloseWindows();
			Assert.Single(Ad.maps_);
			Assert.Equal(1000, Money);

			// enough for the land but not for the store's opening cost: the store form window refuses
			MapchipTown lot = (MapchipTown)TownForm.vacantList_.ElementAt(Ad.frmTown_.vacantIndex_);
			long land = lot.GetLandPriceQuotaCost_openStore(false);
			Ad.AddMoney(land, 0);
			Game.Keys(Game.SELECT);
			Game.PassUntil("店の形式");
			Assert.Equal(158, ((SubForm)FormManager.GetInstance().GetTopForm()).type_);
			Game.Keys(Game.SELECT);
			Assert.True(Game.Shows("お金が足りません"), Game.Screen());
			Game.Keys(Game.SOFT2);
			Assert.Single(Ad.maps_);

			// with the money: the land and the opening cost are paid and the new store opens
			Ad.AddMoney(300000, 0);
			long money = Money;
			Game.Keys(Game.SELECT);
			Game.PassUntil("店の形式");
			StoreFormData storeForm = Ad.storeFormData_[0];
			Game.Keys(Game.SELECT);
			Assert.Equal(2, Ad.maps_.Length);
			Assert.Equal(money - land - storeForm.openingCost_, Money);
			Assert.Same(lot.store_, Ad.maps_[1].store_);
			Assert.Equal(Store.TYPE_STORE_MY, lot.store_.type_);
			// the manager hired for it leaves 1号店 and works there
			Assert.Equal(1, Ad.maps_[1].clerkList_.Size());
			Assert.NotNull(Ad.maps_[1].GetClerkManagerData());
			Assert.Same(Ad.maps_[0].GetClerkManagerData(), Ud.GetHeroClerkData());
			Game.CloseWindows();
			Assert.IsType<GameForm>(FormManager.GetInstance().GetCurrentForm());
			Assert.Equal(1, Ud.nowMapIndex_);

			// the map switch goes round the stores and the town
			Game.Keys(Game.SOFT1, Game.LEFT);
			Game.Frames(10);
			Assert.Equal(0, Ud.nowMapIndex_);
			Game.Keys(Game.LEFT);
			Game.Frames(10);
			Assert.IsType<TownForm>(FormManager.GetInstance().GetCurrentForm());
			Game.Keys(Game.LEFT);
			Game.Frames(10);
			Assert.IsType<GameForm>(FormManager.GetInstance().GetCurrentForm());
			Assert.Equal(1, Ud.nowMapIndex_);

			// a third store; then three stores are the most, before any other check
			ToTownFromStore();
			OpenAnotherStore();
			Assert.Equal(3, Ad.maps_.Length);
			ToTownFromStore();
			Ad.SubMoney(Money, 5);
			Menu("出店");
			Game.Keys(Game.SELECT);
			Assert.True(Game.Shows("3店までしか"), Game.Screen());
			Game.CloseWindows();
			Assert.Equal(3, Ad.maps_.Length);
		}

		[Fact]
		public void TheAttractionListOffersTheTenantsOpenedForItAtTheirPrice()
		{
			ToTown();
			// the book store opened for attraction, as event 186 does (script 39)
			Ad.ExecuteScript(new int[][] { new int[] { 39, 7 } }, true, null, null, 0);
			Game.CloseWindows();
			Menu("誘致");
			bool books = false;
			for (int i = 0; i < 20; i++)
			{
				books |= Game.Selected("本屋  40,000");
				Assert.False(Game.Selected("森") || Game.Selected("川") || Game.Selected("ライバル店") || Game.Selected("計画地"), Game.Screen());
				Game.Keys(Game.DOWN);
			}
			Assert.True(books, Game.Screen());
			Game.CloseWindows();
		}

		[Fact]
		public void AnAttractedFacilityIsPaidForAndBuiltOrGivenUpAtTheMonthsEnd()
		{
			ToTown();
			Menu("誘致");
			TownTenantData park = null;
			for (int i = 0; i < Ad.townTenantData_.Length; i++)
			{
				if (Ad.townTenantData_[i].name_ == "公園")
				{
					park = Ad.townTenantData_[i];
				}
			}
			Game.Choose("公園");
			Assert.Equal(TownForm.STATE_BUILD, Ad.frmTown_.state_);
			Assert.Same(park, TownTenantData.townTenantData_attraction);

			// a house is no place for it
			long money = Money;
			GoTo(5, 4);
			Game.Keys(Game.SELECT);
			Assert.True(Game.Shows("そこには誘致できません"), Game.Screen());
			Assert.Equal(money, Money);
			Assert.Equal(TownForm.STATE_BUILD, Ad.frmTown_.state_);

			// not enough money
			Ad.SubMoney(Money - 1000, 5);
			GoTo(6, 1);
			Game.Keys(Game.SELECT);
			Assert.True(Game.Shows("お金が足りません"), Game.Screen());
			Game.CloseWindows();
			MapchipTown lot = Ad.mapchipTown_[1][6];
			Assert.Equal(0, lot.state_);
			Assert.Equal(1000, Money);

			// on the vacant lot: paid, and the attraction waits for the month's town building
			Ad.AddMoney(100000, 0);
			money = Money;
			int built = park.buildNum_;
			Game.Keys(Game.SELECT);
			Assert.Equal(money - park.GetAttractionCost(), Money);
			Assert.Equal(TownForm.STATE_MAIN, Ad.frmTown_.state_);
			bool success = lot.state_ == 2;
			Assert.True(success || lot.state_ == 3);
			Assert.Same(park, lot.GetMapchipTownData().GetTownTenantData());

			ToMonthEnd();
			Assert.Equal(0, lot.state_);
			if (success)
			{
				Assert.Same(park, lot.GetMapchipTownData().GetTownTenantData());
				Assert.Equal(built + 1, park.buildNum_);
			}
			else
			{
				Assert.Same(MapchipTownData.mapchipTownData_plain, lot.GetMapchipTownData());
				Assert.Equal(built, park.buildNum_);
			}
		}

		[Fact]
		public void ATreasureHuntInTheParkRunsToItsResult()
		{
			ToTown();
			Map map = Ad.maps_[0];
			int clerks = map.clerkList_.Size();
			// the park: the trip's place, then the staff window
			GoTo(4, 2);
			Game.Keys(Game.SELECT);
			Game.Frames(20);
			Assert.Equal(TownForm.STATE_COMPANYTRIP_SELECT, Ad.frmTown_.state_);
			Game.Keys(Game.SELECT);
			Assert.Equal(109, ((SubForm)FormManager.GetInstance().GetTopForm()).type_);
			Store park = ((SubForm)FormManager.GetInstance().GetTopForm()).store_;
			Game.Choose("出発する");
			Assert.True(Game.Shows("行くスタッフを選んでください"), Game.Screen());
			for (int i = 0; i < Ud.clerkDataList_.Size(); i++)
			{
				Game.Choose(GuestData.GetName12((GuestData)Ud.clerkDataList_.ElementAt(i)));
			}
			// no hearts
			Ud.AddResearchPoint(1, -Ud.researchPoint_[1]);
			Game.Choose("出発する");
			Assert.True(Game.Shows("ハートが足りません"), Game.Screen());

			// with the hearts: the staff leave the store for the park
			Ud.AddResearchPoint(1, park.GetParkSearchCost());
			Game.Choose("出発する");
			Assert.Equal(0, Ud.researchPoint_[1]);
			Assert.IsType<TownForm>(FormManager.GetInstance().GetTopForm());
			Assert.NotEqual(0, Ud.searchP_[0]);
			Assert.Equal(0, map.clerkList_.Size());
			// a first park buries one chest (type 1); the others on the way are enemies (type 0) with hit points
			int chestsAhead = 0;
			for (int i = 0; i < Ud.searchObjList_.Size(); i++)
			{
				int[] obj = (int[])Ud.searchObjList_.ElementAt(i);
				chestsAhead += obj[0];
				Assert.True(obj[0] == 1 || obj[4] > 0);
			}
			Assert.Equal(1, chestsAhead);
			// the staff have the strength to get past the enemies (the team's 体力, searchP_[10])
			Ud.searchP_[10] = 100000;

			// no second trip while one runs
			GoTo(4, 2);
			Game.Keys(Game.SELECT);
			Game.Frames(20);
			Game.Keys(Game.SELECT);
			Assert.True(Game.Shows("お出かけ中"), Game.Screen());
			Assert.False(FormManager.GetInstance().GetTopForm() is SubForm s && s.type_ == 109);
			Game.CloseWindows();

			// walking, enemies and chests to the end: back with the treasures, or run home beaten
			bool result = false;
			int chests = 0;
			int items = HaveItems();
			for (int i = 0; i < 400 && Ud.searchP_[0] != 0; i++)
			{
				Game.Frames(10);
				result |= Game.Shows("探索失敗") || Game.Shows("お宝");
				chests = Math.Max(chests, Ud.searchTresureList_.Size());
				if (!(FormManager.GetInstance().GetTopForm() is TownForm))
				{
					Game.Press(Game.SELECT);
				}
			}
			Assert.Equal(0, Ud.searchP_[0]);
			for (int i = 0; i < 10 && !(FormManager.GetInstance().GetTopForm() is TownForm); i++)
			{
				result |= Game.Shows("探索失敗") || Game.Shows("お宝");
				Game.Press(Game.SELECT);
				Game.Frames(10);
			}
			Assert.True(result);
			// they come back with the chest, an item in hand (SubForm 115)
			Assert.True(chests > 0);
			Assert.Equal(items + chests, HaveItems());
			Assert.Equal(0, Ud.searchTresureList_.Size());
			// the staff come back to work
			Game.Frames(120);
			Assert.Equal(clerks, map.clerkList_.Size());
		}

		[Fact]
		public void ARivalAppearsBattlesOnSalesAndWithdrawsWhenBeaten()
		{
			ToTown();
			Store mine = Ad.maps_[0].store_;
			// the rival opens on a vacant lot near the player's store
			Ud.AppearRival(true);
			Game.PassUntil("ライバル出現");
			Store rival = FindRival();
			Assert.NotNull(rival);
			Assert.True(Game.Shows(rival.name_), Game.Screen());
			Assert.True(Math.Abs(rival.address_[0] - mine.address_[0]) <= Store.RIVALBATTLE_ADDRESS_DIS
				&& Math.Abs(rival.address_[1] - mine.address_[1]) <= Store.RIVALBATTLE_ADDRESS_DIS);
			Assert.Same(rival, Ad.mapchipTown_[rival.address_[1]][rival.address_[0]].store_);
			Game.CloseWindows();

			// the month's battle on sales: the player's store loses stamina; the rival, near its end, has none left,
			// withdraws, and its manager asks for work (yes)
			rival.rivalBattleP_[Store.RIVALBATTLEP_PHYSICALMAX] = 1;
			int clerks = Ud.clerkDataList_.Size();
			Assert.False(Ad.frmTown_.IsNumManagerOpenStore());
			ToMonthEnd();
			Assert.Equal(1, mine.rivalBattleP_[Store.RIVALBATTLEP_BATTLENUM]);
			Assert.True(mine.rivalBattleP_[Store.RIVALBATTLEP_PHYSICAL] < mine.rivalBattleP_[Store.RIVALBATTLEP_PHYSICALMAX]);
			Assert.Equal(0, rival.rivalBattleP_[Store.RIVALBATTLEP_PHYSICAL]);
			Assert.Equal(-1, Ud.storeList_.IndexOfFast(rival));
			MapchipTown lot = Ad.mapchipTown_[rival.address_[1]][rival.address_[0]];
			Assert.Null(lot.store_);
			Assert.Same(MapchipTownData.mapchipTownData_plain, lot.GetMapchipTownData());
			Assert.Equal(clerks + 1, Ud.clerkDataList_.Size());
			Assert.True(Ad.frmTown_.IsNumManagerOpenStore());
			Assert.Single(Ad.maps_);
		}

		[Fact]
		public void ALeftStoresLotShowsItsIncomeAfterTheMonthsEnd()
		{
			ToTown();
			OpenAnotherStore();
			Game.CloseWindows();
			// the first store (4,4) left to its manager
			Game.Keys(Game.SOFT1, Game.LEFT);
			Game.Frames(10);
			Game.CloseWindows();
			Game.Keys(Game.SOFT2, Game.SOFT2);
			Game.Choose("店を任せる");
			Game.Keys(Game.SELECT, Game.SELECT);
			Game.CloseWindows();
			Game.Keys(Game.SELECT);
			Game.CloseWindows();
			ToMonthEnd();
			GoTo(4, 4);
			Game.Keys(Game.SELECT);
			int[] left = (int[])Ud.storeLeaveList_.ElementAt(0);
			Assert.Equal(1, left[9]);
			Assert.True(Game.Shows("これまでの収入 " + AppData.CommaSeparate(left[10])), Game.Screen());
		}
	}
}
