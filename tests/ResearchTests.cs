using System.Collections.Generic;
using data;
using form;
using game;
using main;
using kairo.unity.ui;
using Xunit;

namespace tests
{
	/// <summary>
	/// The store menu's jobs: research, leaving a store to a clerk, using an item, inviting a guest.
	/// </summary>
	public class ResearchTests
	{
		[Fact]
		public void AResearchFindsARecipeAndItsNewGoodsSell()
		{
			Game.ToStore();
			Game.PassDelayedTalks();
			AppData ad = AppData.GetInstance();
			UserData udat = UserData.GetInstance();
			Map map = ad.maps_[0];
			// the research menu opens (script 23,11) and there is a herb
			udat.OnEventFlg(UserData.EVENTFLG_MENUOPEN_RESEARCH);
			ad.itemData_[5].AddItem(true);
			int clerks = map.clerkList_.Size();

			// menu > 研究: the first clerk, the store's form, 洗剤 with ハーブ
			Game.Keys(Game.SOFT2);
			Game.ChooseItem("研究");
			Assert.True(Game.Shows("研究する店員を選んでください"), string.Join("|", Graphics.Frame));
			Game.Keys(Game.SELECT, Game.SELECT);
			Game.ChooseItem("洗剤");
			Game.ChooseItem("ハーブ");
			Assert.True(Game.Shows("使うアイテム (1/3)"), string.Join("|", Graphics.Frame));
			Game.ChooseItem("研究開始");
			Assert.Equal(58, Game.TopWindowType());
			Assert.NotEqual(100, udat.researchP_[0]);
			Assert.Equal(0, ad.itemData_[5].haveNum_);
			Assert.Equal(clerks - 1, map.clerkList_.Size());
			Game.Keys(Game.SELECT);

			// the clerk left the floor for the research (the store is closed at night), and comes back when it ends with the recipe
			List<int> windows = RunUntil(() => udat.researchP_[0] == 100, 400);
			windows.AddRange(RunUntil(() => Game.TopWindowType() == -1, 10));
			Assert.Equal(100, udat.researchP_[0]);
			Assert.Contains(59, windows);
			Assert.Contains(61, windows);
			Assert.Equal(1, ad.goodsCombiData_[0].state_);
			GoodsData soap = ad.goodsData_[ad.goodsCombiData_[0].goods_product_];
			Assert.Equal(2, soap.state_);
			Assert.Equal(1, soap.haveNum_);
			Assert.Equal(clerks, map.clerkList_.Size());

			// menu > 建設 > 商品棚 > 高級石けん, placed on the floor
			Game.Keys(Game.SOFT2);
			Game.ChooseItem("建設");
			Game.ChooseItem("商品棚");
			Game.ChooseItem(soap.name_);
			Shelf shelf = PlaceShelf(map, soap);
			Assert.NotNull(shelf);
			// out of the build window (the first goods are still in hand)
			Game.Keys(Game.SOFT2, Game.SOFT2);
			Assert.True(FormManager.GetInstance().GetTopForm() is GameForm g && g.state_ == GameForm.STATE_MAIN, Game.Screen());

			// a customer buys it: the goods gain experience
			RunUntil(() => soap.exp_ > 0 || soap.lv_ > 1, 1000);
			Assert.True(soap.exp_ > 0 || soap.lv_ > 1);

			// goods of a store form not opened yet (コーヒー, カフェ only) are not counted as goods in hand
			int goods = udat.goodsNum_;
			Assert.NotEqual(2, ad.storeFormData_[1].state_);
			ad.goodsData_[8].state_ = 2;
			Game.Frames(1);
			Assert.Equal(goods, udat.goodsNum_);
		}

		[Fact]
		public void AStoreLeftToAClerkBringsIncomeAtTheMonthsEnd()
		{
			Game.ToStore();
			AppData ad = AppData.GetInstance();
			UserData udat = UserData.GetInstance();
			Map first = ad.maps_[0];
			// the first store opens (the night's time skipped, with its costs) and sells for a while
			int[] record = first.store_.record_[0][ad.save_.ints[AppData.SAVEI_MONTH]];
			// (to before eight, when the customers known from the start first come: SubForm 122)
			SkipTo(8 * HOUR_TIME - HOUR_TIME / 4);
			RunUntil(() => record[0] > record[1], 600);
			Assert.True(record[0] > record[1]);
			Game.CloseWindows();
			// two managers are hired (script 45), the first of them for a second store that opens (and where he goes to work):
			// town > menu > 出店 > 出店する > the first store form
			udat.EmployClerk(GuestData.CreateClerkData(ad.guestData_[12], true, false));
			GuestData manager = GuestData.CreateClerkData(ad.guestData_[12], true, false);
			udat.EmployClerk(manager);
			Assert.Same(first, manager.map_);
			Game.Keys(Game.SOFT1, Game.RIGHT);
			Game.Frames(30);
			// 戻る closes the map switch, then メニュー
			Game.Keys(Game.SOFT2, Game.SOFT2);
			Game.ChooseItem("出店");
			Game.Frames(10);
			Game.Keys(Game.SELECT);
			Game.Frames(10);
			Game.CloseTalks();
			Assert.Equal(158, Game.TopWindowType());
			Game.Keys(Game.SELECT);
			Game.Frames(10);
			Game.CloseWindows();
			Assert.Equal(2, ad.maps_.Length);
			Assert.Equal(1, udat.nowMapIndex_);
			// back to the first store: menu > 店を任せる > the new manager > はい
			Game.Keys(Game.SOFT1, Game.LEFT);
			Game.Frames(30);
			Assert.Equal(0, udat.nowMapIndex_);
			Game.Keys(Game.SOFT2, Game.SOFT2);
			Game.ChooseItem("店を任せる");
			Game.ChooseItem(GuestData.GetName12(manager));
			Assert.True(Game.Shows("にお店を任せますか?"), string.Join("|", Graphics.Frame));
			Game.ChooseItem("はい");
			Game.Frames(10);
			Assert.IsType<TownForm>(FormManager.GetInstance().GetCurrentForm());
			Assert.Single(ad.maps_);
			Assert.Equal(1, udat.storeLeaveList_.Size());
			Assert.True(udat.IsExistLeaveStore(manager.uid_));
			Assert.Equal(-3, udat.GetBelongId(manager));
			Assert.Null(manager.map_);
			int[] leave = (int[])udat.storeLeaveList_.ElementAt(0);
			// its monthly income comes from its average revenue, which a month later still counts this year's first month
			Assert.True(leave[5] > 0);
			Assert.Equal(leave[5], first.store_.GetAverageRevenue(1, first));

			// the month ends: the left store's income comes in
			SkipTo(AppData.WEEKDAY_NUM * AppData.DAY_FRAME - 10);
			long money = ad.save_.lngs[AppData.SAVEL_MONEY];
			int month = ad.save_.ints[AppData.SAVEI_MONTH];
			ad.frmGame_.ProgressTime(20, 0);
			Assert.NotEqual(month, ad.save_.ints[AppData.SAVEI_MONTH]);
			Assert.True(leave[10] > 0);
			Assert.Equal(money + leave[10], ad.save_.lngs[AppData.SAVEL_MONEY]);
		}

		[Fact]
		public void AnItemAClerkPicksUpIsUsedOnAShelf()
		{
			Game.ToStore();
			AppData ad = AppData.GetInstance();
			UserData udat = UserData.GetInstance();
			Map map = ad.maps_[0];
			// the clerk in the staff room works until the room drops an item, and a clerk picks it up
			RunUntil(() => udat.mainGetItemList_.Size() > 0, 600);
			Assert.True(udat.mainGetItemList_.Size() > 0);
			int[] found = (int[])udat.mainGetItemList_.ElementAt(0);
			Assert.Equal(5, found[2]);
			ItemData item = ad.itemData_[found[3]];
			int have = item.haveNum_;

			// at the month's end the report and the found items show; then the item is in hand
			SkipTo(AppData.WEEKDAY_NUM * AppData.DAY_FRAME - 1000);
			RunUntil(() => item.haveNum_ > have, 300, true);
			Assert.True(item.haveNum_ > have);
			int inHand = item.haveNum_;
			Game.CloseWindows();

			// menu > アイテム (its menu opens with script 23,5) > the item: the store waits for a place to use it
			udat.OnEventFlg(8L << 5);
			MoveCursorToCell(map, EmptyCell(map));
			Game.Keys(Game.SOFT2);
			Game.ChooseItem("アイテム");
			Game.ChooseItem(item.name_);
			Assert.Equal(GameForm.STATE_ITEMUSE, ad.frmGame_.state_);
			Shelf target = null;
			for (int i = 0; i < map.shelfList_.Size() && target == null; i++)
			{
				Shelf shelf = (Shelf)map.shelfList_.ElementAt(i);
				if (ad.frmGame_.IsUseItem(shelf, item))
				{
					target = shelf;
				}
			}
			Assert.NotNull(target);
			MoveCursorToCell(map, target.GetBelongAddress2()[0]);
			Game.Keys(Game.SELECT);
			Assert.Equal(inHand - 1, item.haveNum_);
			if (item.useType_ == ItemData.TP_1)
			{
				Assert.True(kairo.unity.util.BitUtil.Check(target.flag_, Shelf.FLG_SALE));
			}
			else
			{
				Assert.True(target.itemUseChageSpeedUpCnt_ > 0);
			}
		}

		[Fact]
		public void AnItemIsRefusedOnAPlaceWithoutAShelfForIt()
		{
			Game.ToStore();
			AppData ad = AppData.GetInstance();
			Map map = ad.maps_[0];
			// the item menu opens with 特売チラシ (scripts 23,5 and 41,2)
			UserData.GetInstance().OnEventFlg(8L << 5);
			ItemData flyer = ad.itemData_[2];
			flyer.AddItem(true);
			MoveCursorToCell(map, EmptyCell(map));
			Game.Keys(Game.SOFT2);
			Game.ChooseItem("アイテム");
			Game.ChooseItem(flyer.name_);
			Assert.Equal(GameForm.STATE_ITEMUSE, ad.frmGame_.state_);
			Game.Keys(Game.SELECT);
			Assert.True(Game.Shows("そこには使用できません"), string.Join("|", Graphics.Frame));
			Assert.Equal(1, flyer.haveNum_);
			Assert.Equal(GameForm.STATE_ITEMUSE, ad.frmGame_.state_);
			// the cancel key leaves the item use
			Game.Keys(Game.SOFT2);
			Assert.Equal(GameForm.STATE_MAIN, ad.frmGame_.state_);
		}

		[Fact]
		public void AnInvitedGuestComesTwoHoursAfterOpening()
		{
			Game.ToStore();
			AppData ad = AppData.GetInstance();
			UserData udat = UserData.GetInstance();
			Map map = ad.maps_[0];
			// new customers hear of the store (script 20) and the advertising menu opens; hearts to pay with (script 1)
			udat.ChNewCustomerCome();
			Game.CloseWindows();
			udat.AddResearchPoint(1, 500);
			int hearts = udat.researchPoint_[1];
			GuestData guest = null;
			int index = -1;
			for (int i = 0; i < ad.guestData_.Length && guest == null; i++)
			{
				if (ad.guestData_[i].charaType_ == 0 && ad.guestData_[i].state_ == 1)
				{
					guest = ad.guestData_[i];
					index = i;
				}
			}
			Assert.NotNull(guest);

			// menu > 宣伝 > the guest
			MoveCursorToCell(map, EmptyCell(map));
			Game.Keys(Game.SOFT2);
			Game.ChooseItem("宣伝");
			Game.ChooseItem(GuestData.GetName12(guest));
			Assert.True(Game.Shows("を招待しました"), string.Join("|", Graphics.Frame));
			Assert.Equal(hearts - guest.GetInviteExp(), udat.researchPoint_[1]);
			Assert.Equal(1, udat.invite_[UserData.INVITE_0_FLAG]);
			Assert.Equal(index, udat.invite_[UserData.INVITE_1_HUMAN_INDEX]);
			Game.CloseWindows();

			// two hours after opening the guest comes with the event's talk and the guest's own, and the camera goes to the guest
			int hour = udat.shopManageP_[UserData.MANAGEP_SHILE_1ST_3RD_OPEN] + 2;
			SkipTo(hour * HOUR_TIME - HOUR_TIME / 4);
			for (int i = 0; i < 200 && udat.invite_[UserData.INVITE_0_FLAG] != 2; i++)
			{
				Game.Frames(10);
				if (Game.TopWindowType() != -1 && udat.invite_[UserData.INVITE_0_FLAG] != 2)
				{
					Game.Press(Game.SELECT);
				}
			}
			Assert.Equal(2, udat.invite_[UserData.INVITE_0_FLAG]);
			Human human = udat.camera_subPlayer_;
			Assert.NotNull(human);
			Assert.Equal(index, human.charaDataId_);
			Assert.Contains(human, EnumerateHumans(map));
			Assert.Equal(GameForm.STATE_CHASE_CHARA, ad.frmGame_.state_);
			// the talks: the event's and then the guest's own (its script, talk.txt line N)
			string seen = string.Empty;
			for (int i = 0; i < 10 && Game.TopWindowType() == 0; i++)
			{
				foreach (string line in Graphics.Frame)
				{
					seen += line.Substring(line.IndexOf(") ") + 2);
				}
				Game.Press(Game.SELECT);
				Game.Frames(5);
			}
			string guestTalk = AppData.talks_[guest.execsScript1_[0][1]].Split('\t')[0].Replace("\\n", string.Empty);
			Assert.Contains("招待した" + GuestData.GetName1(guest) + "さんがお店に来てくれました!", seen);
			Assert.Contains(guestTalk, seen);
		}

		//--------------------------------------------------

		// 1 hour of game time (a day is AppData.WEEKDAY_NUM * AppData.DAY_FRAME, 24 hours)
		private const int HOUR_TIME = AppData.WEEKDAY_NUM * AppData.DAY_FRAME / 24;

		/// <summary>
		/// Skips the day's time forward to time (0 .. a day) with GameForm.ProgressTime, the step the forms take each frame.
		/// </summary>
		private static void SkipTo(int time)
		{
			AppData ad = AppData.GetInstance();
			int now = ad.save_.ints[AppData.SAVEI_WEEK] * AppData.DAY_FRAME + ad.save_.ints[AppData.SAVEI_TIME];
			if (time > now)
			{
				ad.frmGame_.ProgressTime(time - now, 0);
			}
		}

		/// <summary>A cell of the floor with no shelf on it.</summary>
		private static int[] EmptyCell(Map map)
		{
			int[] cell = { UserData.camera_address2[0], UserData.camera_address2[1] + 3 };
			Assert.Equal(0, Shelf.SetShelfListFromAddress(cell[0], cell[1], map).Size());
			return cell;
		}

		/// <summary>Moves the store's cursor (one mini cell a key) to the cell.</summary>
		private static void MoveCursorToCell(Map map, int[] cell)
		{
			for (int i = 0; i < 60; i++)
			{
				int[] now = UserData.camera_address2;
				if (now[0] < cell[0]) Game.Keys(Game.RIGHT);
				else if (now[0] > cell[0]) Game.Keys(Game.LEFT);
				else if (now[1] < cell[1]) Game.Keys(Game.UP);
				else if (now[1] > cell[1]) Game.Keys(Game.DOWN);
				else return;
			}
			Assert.Fail("the cursor does not reach " + cell[0] + "," + cell[1]);
		}

		private static List<Human> EnumerateHumans(Map map)
		{
			List<Human> humans = new List<Human>();
			for (int i = 0; i < map.humans_.Size(); i++)
			{
				humans.Add((Human)map.humans_.ElementAt(i));
			}
			return humans;
		}

		/// <summary>
		/// Runs the game in steps of 20 frames until done (at most steps), closing each window that opens;
		/// returns the types of the windows seen.
		/// </summary>
		private static List<int> RunUntil(System.Func<bool> done, int steps, bool closeReports = false)
		{
			UserData udat = UserData.GetInstance();
			List<int> windows = new List<int>();
			for (int i = 0; i < steps && !done(); i++)
			{
				Game.Frames(20);
				int type = Game.TopWindowType();
				if (type != -1)
				{
					windows.Add(type);
					Game.Press(Game.SELECT);
				}
				else if (closeReports && (udat.monthReport_[0] == 1 || udat.mrRivalCommon_[0] != 0 || udat.mrGetItemParam_[0] != 0))
				{
					// the month report, the rival report and the found items go on with SELECT
					Game.Press(Game.SELECT);
				}
			}
			return windows;
		}

		/// <summary>In the build mode, tries the cursor's cell and the cells around it until the shelf with goods stands.</summary>
		private static Shelf PlaceShelf(Map map, GoodsData goods)
		{
			int[] moves = { Game.UP, Game.UP, Game.LEFT, Game.LEFT, Game.DOWN, Game.DOWN, Game.DOWN, Game.RIGHT, Game.RIGHT, Game.RIGHT, Game.UP, Game.UP, Game.UP };
			foreach (int move in moves)
			{
				Game.Keys(Game.SELECT);
				Game.Frames(5);
				for (int i = 0; i < map.shelfList_.Size(); i++)
				{
					Shelf shelf = (Shelf)map.shelfList_.ElementAt(i);
					if (shelf.GetGoodsData() == goods)
					{
						return shelf;
					}
				}
				Game.Keys(move);
			}
			return null;
		}
	}
}
