using System;
using System.Collections.Generic;
using System.IO;
using form;
using game;
using data;
using main;
using kairo.unity.ui;
using Xunit;

namespace tests
{
	public class SaveTests
	{
		[Fact]
		public void AGameSavedInSlot2ComesBackInTheGameAndFromTheTitle()
		{
			try
			{
				SaveAndLoadInSlot2();
			}
			finally
			{
				// later games save in slot 1 again
				AppData.currentSaveSlot_ = 0;
			}
		}

		private static void SaveAndLoadInSlot2()
		{
			Game.ToStore();
			AppData ad = AppData.GetInstance();
			Game.Frames(200);
			Assert.IsType<GameForm>(FormManager.GetInstance().GetTopForm());

			// menu > セーブ > スロット2
			OpenSaveWindow();
			Game.ChooseItem("スロット2");
			Assert.True(Game.Shows("スロット2にセーブしました"), string.Join("|", Graphics.Frame));
			string saved = Snapshot();
			int[] date = { ad.save_.ints[AppData.SAVEI_YEAR], ad.save_.ints[AppData.SAVEI_MONTH], ad.save_.ints[AppData.SAVEI_WEEK] };
			Game.Keys(Game.SELECT, Game.SOFT2);
			Assert.IsType<GameForm>(FormManager.GetInstance().GetTopForm());

			// play on to the end of the week: the week's auto-save goes to オート2, the auto slot of slot 2
			for (int i = 0; i < 400 && ad.save_.ints[AppData.SAVEI_WEEK] == date[2]; i++)
			{
				Game.Frames(20);
				if (!(FormManager.GetInstance().GetTopForm() is GameForm))
				{
					Game.Press(Game.SELECT);
				}
			}
			Assert.NotEqual(date[2], ad.save_.ints[AppData.SAVEI_WEEK]);
			Assert.Equal(date[0] * 10000 + date[1] * 100 + date[2], ad.sysSave_.ints[AppData.SYSSAVEI_AUTO2_DATE]);
			Assert.True(TitleForm.IsSlotSaved(3));
			Assert.NotEqual(saved, Snapshot());
			Game.SelectUntilStore(10);

			// menu > セーブ > ロード > スロット2: the running game goes back to what was saved
			OpenSaveWindow();
			Game.ChooseItem("ロード");
			ChooseItemKeepDown("スロット2");
			Assert.Equal(saved, Snapshot());
			Game.Frames(3);
			Assert.IsType<GameForm>(FormManager.GetInstance().GetCurrentForm());
			Assert.Equal(1, AppData.currentSaveSlot_);

			// quit, start again and continue from slot 2
			Game.Frames(300);
			Game.IsRestartNeeded = true;
			Game.Start();
			Assert.IsType<TitleForm>(FormManager.GetInstance().GetCurrentForm());
			Game.Keys(Game.DOWN, Game.SELECT);
			Assert.True(Game.Shows("スロット2 テスト店長 " + (date[0] + 1) + "年" + (date[1] + 1) + "月" + (date[2] + 1) + "週"), string.Join("|", Graphics.Frame));
			Game.Press(Game.DOWN);
			Game.Frames(1, 1 << Game.SELECT);
			Assert.Equal(saved, Snapshot());
			Game.Frames(3);
			Assert.IsType<GameForm>(FormManager.GetInstance().GetCurrentForm());
		}

		[Fact]
		public void AnEmptySlotLoadsNothingAndTheTitleStays()
		{
			// a first start: nothing saved yet
			if (Directory.Exists(Game.SaveDir))
			{
				Directory.Delete(Game.SaveDir, true);
			}
			Game.IsRestartNeeded = true;
			Game.Start();
			Assert.False(TitleForm.IsSlotSaved(0));
			// つづきから > スロット1
			Game.Keys(Game.DOWN, Game.SELECT);
			Assert.True(Game.Shows("スロット1 データなし"));
			Game.Keys(Game.SELECT);
			Game.Frames(10);
			Assert.IsType<TitleForm>(FormManager.GetInstance().GetCurrentForm());
			Assert.True(Game.Shows("スロット1 データなし"));
			// back to the title's first menu
			Game.Keys(Game.SOFT2);
		}

		[Fact]
		public void TheEndingOfYear15LeavesACarryOverThatANewGameTakes()
		{
			Game.ToStore();
			AppData ad = AppData.GetInstance();
			UserData udat = UserData.GetInstance();
			GuestData hero = FindHero(udat);
			hero.lv_ = 12;
			udat.researchPoint_[0] = 1234;
			ad.shelfData_[0].lv_ = 7;
			ad.goodsData_[0].lv_ = 9;
			// the game in slot 2 plays on from the last hour of year 15 into year 16
			AppData.currentSaveSlot_ = 1;
			ad.save_.ints[AppData.SAVEI_YEAR] = AppData.ENDING_YEAR - 1;
			ad.save_.ints[AppData.SAVEI_MONTH] = 11;
			ad.save_.ints[AppData.SAVEI_WEEK] = AppData.WEEKDAY_NUM - 1;
			ad.save_.ints[AppData.SAVEI_TIME] = AppData.DAY_FRAME - 100;
			try
			{
				for (int i = 0; i < 200 && ad.save_.ints[AppData.SAVEI_YEAR] < AppData.ENDING_YEAR; i++)
				{
					Game.CloseTalks();
					Game.Frames(1);
				}
				Assert.Equal(AppData.ENDING_YEAR, ad.save_.ints[AppData.SAVEI_YEAR]);
				// the coins of the year's turn are carried over (the store may find more after it)
				int coins = udat.researchPoint_[0];
				Game.PassUntil("15年間のお店経営、おつかれさまでし");
				// the next year ends without the ending
				Game.CloseWindows();
				ad.save_.ints[AppData.SAVEI_MONTH] = 11;
				ad.save_.ints[AppData.SAVEI_WEEK] = AppData.WEEKDAY_NUM - 1;
				ad.save_.ints[AppData.SAVEI_TIME] = AppData.DAY_FRAME - 1;
				ad.frmGame_.ProgressTime(AppData.FRAME_TIME1, 0);
				Assert.Equal(AppData.ENDING_YEAR + 1, ad.save_.ints[AppData.SAVEI_YEAR]);
				Assert.Equal(1, ad.eventNum_[AppData.EVENT_ED_1]);
				Game.IsRestartNeeded = true;
				Game.Start();
				kfw.panel.MainPanel.Answers.Enqueue("テスト店長");
				Game.Keys(Game.SELECT);
				Assert.True(Game.Shows("前のゲームから引き継ぎますか?"), string.Join("|", Graphics.Frame));
				Assert.True(Game.Shows("スロット2から引き継ぐ"));
				Assert.False(Game.Shows("スロット1から引き継ぐ"));
				// スロット2から引き継ぐ, then town, store form, gender, face (name), growth type, bonus points
				Game.Keys(Game.DOWN, Game.SELECT);
				Game.Keys(Game.SELECT, Game.SELECT, Game.SELECT, Game.SELECT, Game.SELECT);
				Game.Keys(Game.DOWN, Game.DOWN, Game.DOWN, Game.DOWN, Game.DOWN, Game.SELECT);
				Game.Frames(30);
				Assert.IsType<TownForm>(FormManager.GetInstance().GetCurrentForm());
				Assert.Equal(coins, udat.researchPoint_[0]);
				for (int i = 0; i < 6 && !Game.Shows("どこに建てますか"); i++)
				{
					Game.Press(Game.SELECT);
					Game.Frames(10);
				}
				Game.Frames(30);
				Game.Keys(Game.LEFT, Game.LEFT, Game.DOWN, Game.DOWN, Game.SELECT);
				Game.Frames(10);
				Game.Press(Game.SELECT);
				Game.Frames(10);
				Assert.Single(ad.maps_);
				// the new game's manager, shelves and goods have the levels carried over (a new manager starts at 5)
				Assert.Equal(12, FindHero(udat).lv_);
				Assert.Equal(7, ad.shelfData_[0].lv_);
				Assert.Equal(9, ad.goodsData_[0].lv_);
			}
			finally
			{
				// the next new games start without the carry-over
				for (int i = AppData.SYSSAVEB_ROUNDPLAY_STOREFORM; i < AppData.SYSSAVEB_END; i++)
				{
					ad.sysSave_.bins[i] = null;
				}
				ad.SaveSystem();
				AppData.currentSaveSlot_ = 0;
				Game.IsRestartNeeded = true;
			}
		}

		private static GuestData FindHero(UserData udat)
		{
			for (int i = 0; i < udat.clerkDataList_.Size(); i++)
			{
				GuestData clerk = (GuestData)udat.clerkDataList_.ElementAt(i);
				if ((clerk.flag_ & 64) != 0)
				{
					return clerk;
				}
			}
			Assert.Fail("no manager among the clerks");
			return null;
		}

		private static void OpenSaveWindow()
		{
			Game.Keys(Game.SOFT2);
			Game.ChooseItem("セーブ");
			Assert.True(Game.Shows("どこに保存しますか?"), string.Join("|", Graphics.Frame));
		}

		/// <summary>As ChooseItem, but holds SELECT for the one frame that decides (no frame runs after it).</summary>
		private static void ChooseItemKeepDown(string text)
		{
			Game.MoveCursorTo(text);
			Game.Frames(1, 1 << Game.SELECT);
		}

		/// <summary>Date, money, stores, and per store the shelves and clerks, as text.</summary>
		private static string Snapshot()
		{
			AppData ad = AppData.GetInstance();
			UserData udat = UserData.GetInstance();
			List<string> parts = new List<string>();
			parts.Add("date " + ad.save_.ints[AppData.SAVEI_YEAR] + "/" + ad.save_.ints[AppData.SAVEI_MONTH] + "/" + ad.save_.ints[AppData.SAVEI_WEEK] + " " + ad.save_.ints[AppData.SAVEI_TIME]);
			parts.Add("money " + ad.save_.lngs[AppData.SAVEL_MONEY]);
			parts.Add("stores " + udat.storeList_.Size());
			foreach (Map map in ad.maps_)
			{
				parts.Add("map " + map.mapIndex_ + " " + map.store_.name_ + " shelves " + map.shelfList_.Size() + " clerks on the map " + map.clerkList_.Size());
				for (int i = 0; i < map.shelfList_.Size(); i++)
				{
					Shelf shelf = (Shelf)map.shelfList_.ElementAt(i);
					parts.Add(" shelf " + shelf.uid_ + " " + shelf.shelfDataId_ + " (" + shelf.address2_[0] + "," + shelf.address2_[1] + ") " + shelf.direct_ + " goods " + string.Join(",", shelf.goods_));
				}
			}
			for (int i = 0; i < udat.clerkDataList_.Size(); i++)
			{
				GuestData clerk = (GuestData)udat.clerkDataList_.ElementAt(i);
				parts.Add("clerk " + clerk.uid_ + " " + GuestData.GetName12(clerk) + " lv " + clerk.lv_ + " at " + (clerk.map_ == null ? -1 : clerk.map_.mapIndex_));
			}
			return string.Join("\n", parts);
		}
	}
}
