using System;
using System.Collections.Generic;
using form;
using game;
using main;
using kairo.unity.ui;
using Xunit;

namespace tests
{
	public class EventTests
	{
		// イベント 195: 1号店ができると、600 フレーム後に市長が話す
		private const int DELAY_EVENT = 195;
		private const int DELAY_WAIT = 600;
		private const string DELAY_TALK = "お店の様子はどうですか";

		[Fact]
		public void TheOpeningTalksShowAndADelayedTalkComesAfterItsWaitAcrossASaveAndLoad()
		{
			Game.NewGameToTown();
			AppData ad = AppData.GetInstance();
			// the mayor's opening talk (the town's first script) has run: its money came
			Assert.True(ad.save_.lngs[AppData.SAVEL_MONEY] >= 200000);
			Assert.Equal(0, ad.delayEvents_.Size());
			Game.Keys(Game.LEFT, Game.LEFT, Game.DOWN, Game.DOWN, Game.SELECT);
			Game.Frames(10);
			Game.Press(Game.SELECT);
			// the first store's talk
			for (int i = 0; i < 60 && !Game.Shows("1号店のオープン"); i++)
			{
				Game.Frames(1);
			}
			Assert.True(Game.Shows("1号店のオープン"), string.Join("|", Graphics.Frame));
			Game.CloseWindows();
			Game.Frames(2);

			// the event's terms hold (a store): it runs once, its first line waits
			Assert.True(ad.CheckAlreadyEvent(DELAY_EVENT));
			Assert.Equal(1, ad.delayEvents_.Size());
			DelayEvent delay = (DelayEvent)ad.delayEvents_.ElementAt(0);
			Assert.Equal(DELAY_EVENT, delay.delayId_);
			Assert.Equal(1, delay.line_);
			Game.Frames(200);
			Assert.False(Game.Shows(DELAY_TALK));
			int left = ((DelayEvent)ad.delayEvents_.ElementAt(0)).wait_;
			Assert.InRange(left, DELAY_WAIT - 210, DELAY_WAIT - 190);

			// menu > セーブ > スロット2, quit, start again and continue: the wait goes on from where it was
			OpenMenu(2);
			Game.ChooseItem("セーブ");
			Game.ChooseItem("スロット2");
			Assert.True(Game.Shows("スロット2にセーブしました"), string.Join("|", Graphics.Frame));
			Game.CloseWindows();
			Game.IsRestartNeeded = true;
			Game.Start();
			Game.Keys(Game.DOWN, Game.SELECT);
			Game.Press(Game.DOWN);
			Game.Frames(1, 1 << Game.SELECT);
			Game.Frames(1);
			ad = AppData.GetInstance();
			Assert.IsType<GameForm>(FormManager.GetInstance().GetCurrentForm());
			Assert.Equal(1, ad.delayEvents_.Size());
			Assert.InRange(((DelayEvent)ad.delayEvents_.ElementAt(0)).wait_, left - 5, left);
			Assert.True(RunUntilShows(DELAY_TALK, left + 20));
			Assert.Equal(0, ad.delayEvents_.Size());
			Assert.True(ad.CheckAlreadyEvent(DELAY_EVENT));
		}

		[Fact]
		public void EachLineOfAScriptChangesItsState()
		{
			Game.ToStore();
			AppData ad = AppData.GetInstance();
			UserData ud = UserData.GetInstance();
			long money = ad.save_.lngs[AppData.SAVEL_MONEY];
			int hearts = ud.researchPoint_[1];
			int shelf = FindLocked(ad.shelfData_, s => s.state_ != 2);
			int goods = FindLocked(ad.goodsData_, g => g.state_ != 2);
			// a sell group that no item has
			int group = 127;
			while (ud.ChFlgSellStartGroup(group))
			{
				group--;
			}
			ud.OffEventFlg(8L << 3);
			ud.OffEventFlg(8L << (3 + 15));
			int[][] script = {
				new int[] { 0, 1000 },
				new int[] { 0, int.MinValue },
				new int[] { 1, 7 },
				new int[] { 10, 4 | 16 },
				new int[] { 11, 4 },
				new int[] { 23, 3 },
				new int[] { 26, group },
				new int[] { 37, shelf },
				new int[] { 40, goods },
			};
			// an argument reference (int.MinValue + n) takes the n-th integer argument
			ad.ExecuteScript(script, true, null, new int[] { -300 }, 0);
			Assert.Equal(money + 1000 - 300, ad.save_.lngs[AppData.SAVEL_MONEY]);
			Assert.Equal(hearts + 7, ud.researchPoint_[1]);
			Assert.Equal(16, ad.save_.ints[8] & (4 | 16));
			Assert.True(ud.ChEventFlg(8L << 3));
			Assert.True(ud.ChEventFlg(8L << (3 + 15)));
			Assert.True(ud.ChFlgSellStartGroup(group));
			Assert.Equal(2, ad.shelfData_[shelf].state_);
			Assert.Equal(2, ad.goodsData_[goods].state_);
			// (the hearts and the menu flag are the game's, not the save's: give them back for the other tests)
			ad.ExecuteScript(new int[][] { new int[] { 1, -7 } }, true, null, null, 0);
			Assert.Equal(hearts, ud.researchPoint_[1]);
			ud.OffEventFlg(8L << 3);
			ud.OffEventFlg(8L << (3 + 15));

			// a wait in an event's script: the rest of the lines become a DelayEvent of that event
			int before = ad.delayEvents_.Size();
			ad.ExecuteScript(ad.eventData_[DELAY_EVENT].execsScript_, true, "x", null, 0, 0, -1);
			Assert.Equal(before + 1, ad.delayEvents_.Size());
			DelayEvent delay = (DelayEvent)ad.delayEvents_.LastElement();
			Assert.Equal(DELAY_EVENT, delay.delayId_);
			Assert.Equal(1, delay.line_);
			Assert.Equal(DELAY_WAIT, delay.wait_);
			Assert.Equal("x", delay.args_);
			Assert.Same(ad.eventData_[DELAY_EVENT].execsScript_, ad.GetDelayScript(delay.delayId_));
			// a script that is not a table's cannot wait: it stops at the wait
			Assert.Equal(-1, ad.GetDelayId(new int[][] { new int[] { 8, 10 } }));
			ad.ExecuteScript(new int[][] { new int[] { 8, 10 }, new int[] { 0, 5 } }, true, null, null, 0);
			Assert.Equal(before + 1, ad.delayEvents_.Size());
		}

		[Fact]
		public void TermsNegateHoldRangesAndAndTheirLines()
		{
			Game.ToStore();
			AppData ad = AppData.GetInstance();
			long money = ad.save_.lngs[AppData.SAVEL_MONEY];
			int m = (int)money;
			// type 1 = money: min, or min and max
			Assert.True(ad.CheckTermScript(new int[] { 0, 1, m }));
			Assert.False(ad.CheckTermScript(new int[] { 0, 1, m + 1 }));
			Assert.True(ad.CheckTermScript(new int[] { 0, 1, m - 10, m + 10 }));
			Assert.True(ad.CheckTermScript(new int[] { 0, 1, m, m }));
			Assert.False(ad.CheckTermScript(new int[] { 0, 1, 0, m - 1 }));
			// the first number negates
			Assert.False(ad.CheckTermScript(new int[] { 1, 1, m }));
			Assert.True(ad.CheckTermScript(new int[] { 1, 1, m + 1 }));
			Assert.True(ad.CheckTermScript(new int[] { 1, 1, 0, m - 1 }));
			// type 0 never holds (events that only the code runs)
			Assert.False(ad.CheckTermScript(new int[] { 0, 0 }));
			// type 4: an event that has run; type 19: the number of stores
			Assert.True(ad.CheckTermScript(new int[] { 0, 4, DELAY_EVENT }));
			Assert.False(ad.CheckTermScript(new int[] { 0, 4, 7 }));
			Assert.True(ad.CheckTermScript(new int[] { 1, 4, 7 }));
			Assert.True(ad.CheckTermScript(new int[] { 0, 19, 1, 1 }));
			// the lines of a term are ANDed
			Assert.True(ad.CheckTermScript(new int[][] { new int[] { 0, 19, 1 }, new int[] { 0, 1, m } }));
			Assert.False(ad.CheckTermScript(new int[][] { new int[] { 0, 19, 1 }, new int[] { 0, 1, m + 1 } }));
			Assert.False(ad.CheckTermScript(new int[][] { new int[] { 0, 19, 2 }, new int[] { 0, 1, m } }));
			// every event id the code runs has its row and something to run
			foreach (int id in new int[] { 7, 15, 16, 22, 30, 32, 41, 43, 44, 71, 76, 85, 87, 103, 106, 110, 115, 121, 128, 131,
				142, 154, 155, 156, 158, 169, 170, 183, 184, 185, 187, 196, 197, 198, 199 })
			{
				Assert.Equal(id, ad.eventData_[id].id_);
				Assert.NotEmpty(ad.eventData_[id].execsScript_);
			}
		}

		[Fact]
		public void EveryEntryOfTheStoreAndTownMenusReachesItsWindow()
		{
			Game.ToStore();
			AppData ad = AppData.GetInstance();
			UserData ud = UserData.GetInstance();
			bool[] wasOpen = new bool[30];
			for (int v = 0; v < 30; v++)
			{
				wasOpen[v] = ud.ChEventFlg(8L << v);
			}
			// an entry shows when its flag is on: 求人 (3) closed
			ud.OffEventFlg(8L << 3);
			Game.Press(Game.SOFT2);
			Game.Frames(2);
			Assert.Equal(2, Game.TopWindowType());
			Assert.False(Game.Shows("求人"));
			Assert.True(Game.Shows("建設"));
			Game.Press(Game.SOFT2);
			Game.Frames(2);
			Assert.IsType<GameForm>(FormManager.GetInstance().GetTopForm());

			// the script's unlock line opens it, marked new (on the mini menu's icon)
			ad.ExecuteScript(new int[][] { new int[] { 23, 3 } }, true, null, null, 0);
			Game.Press(Game.SOFT2);
			Game.Frames(2);
			Assert.True(Game.Shows("求人"));
			Assert.True(ud.ChEventFlg(8L << (3 + 15)));
			Game.ChooseItem("求人");
			Assert.False(ud.ChEventFlg(8L << (3 + 15)));
			Assert.True(Game.Shows("アルバイトを募集"));
			Game.CloseWindows();

			// every entry open: each one leaves the menu for its window (or its mode)
			for (int v = 0; v < 15; v++)
			{
				ud.OnEventFlg(8L << v);
			}
			Assert.Equal(15 + 5, VisitEveryEntry(2));
			Game.Keys(Game.SOFT1, Game.RIGHT);
			Game.Frames(30);
			Assert.IsType<TownForm>(FormManager.GetInstance().GetCurrentForm());
			Assert.Equal(15 + 3, VisitEveryEntry(3));
			// (the menu flags are the game's, not the save's: give them back for the other tests)
			for (int v = 0; v < 30; v++)
			{
				if (wasOpen[v])
				{
					ud.OnEventFlg(8L << v);
				}
				else
				{
					ud.OffEventFlg(8L << v);
				}
			}
		}

		/// <summary>
		/// Opens the menu and chooses each of its entries in turn; returns how many there are.
		/// </summary>
		private static int VisitEveryEntry(int menuType)
		{
			OpenMenu(menuType);
			// the entries, read off the screen as the cursor goes round
			List<string> entries = new List<string>();
			for (int i = 0; i < 40; i++)
			{
				string text = CursorText();
				if (entries.Contains(text))
				{
					break;
				}
				entries.Add(text);
				Game.Press(Game.DOWN);
			}
			Game.CloseWindows();
			foreach (string entry in entries)
			{
				OpenMenu(menuType);
				Game.ChooseItem(entry.TrimStart('★', '　'));
				Game.Frames(2);
				kairo.unity.form.FormBase top = FormManager.GetInstance().GetTopForm();
				bool inMenu = top is SubForm && ((SubForm)top).type_ == menuType;
				Assert.False(inMenu, entry + " stayed in the menu");
				Game.CloseWindows();
			}
			return entries.Count;
		}

		/// <summary>
		/// Opens the menu with its soft key (SOFT2) from the store or the town with no window open.
		/// </summary>
		private static void OpenMenu(int menuType)
		{
			for (int i = 0; i < 3; i++)
			{
				Game.CloseWindows();
				Game.Press(Game.SOFT2);
				Game.Frames(2);
				if (Game.TopWindowType() == menuType)
				{
					return;
				}
			}
			Assert.Fail("no menu " + menuType + ": " + FormManager.GetInstance().GetTopForm());
		}

		/// <summary>
		/// The entry at the cursor (▶) of the top window, as the last frame drew it.
		/// </summary>
		private static string CursorText()
		{
			string[] frame = Graphics.Frame;
			int k = Array.FindLastIndex(frame, s => s.EndsWith(") ▶"));
			Assert.True(k >= 0 && k + 1 < frame.Length, "no cursor: " + string.Join("|", frame));
			return frame[k + 1].Substring(frame[k + 1].IndexOf(") ") + 2);
		}

		/// <summary>
		/// Runs frames until the text shows (closing any other window that comes up), at most n frames.
		/// </summary>
		private static bool RunUntilShows(string text, int n)
		{
			for (int i = 0; i < n; i++)
			{
				Game.Frames(1);
				if (Game.Shows(text))
				{
					return true;
				}
				SubForm sub = FormManager.GetInstance().GetTopForm() as SubForm;
				if (sub != null && i % 5 == 0)
				{
					Game.Press(Game.SELECT);
				}
			}
			return false;
		}

		private static int FindLocked<T>(T[] table, Predicate<T> locked)
		{
			int index = Array.FindIndex(table, locked);
			Assert.True(index >= 0);
			return index;
		}
	}
}
