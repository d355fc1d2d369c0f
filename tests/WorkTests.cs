using System.Collections.Generic;
using data;
using form;
using game;
using main;
using Xunit;

namespace tests
{
	/// <summary>
	/// The store at work: the hours pass, customers buy and pay, upkeep and wages leave at five, the store closes,
	/// a clerk is hired from the menu's 求人.
	/// </summary>
	public class WorkTests
	{
		[Fact]
		public void UpkeepAndWagesArePaidAtFive()
		{
			Game.ToStore();
			AppData ad = AppData.GetInstance();
			UserData ud = UserData.GetInstance();
			RunUntil(() => ad.frmGame_.GetTimeDayDispHour() == 4, 3000);
			int upkeep = 0;
			foreach (Map map in ad.maps_)
			{
				for (int i = 0; i < map.shelfList_.Size(); i++)
				{
					upkeep += ((Shelf)map.shelfList_.ElementAt(i)).param_[AppData.S_SHELF_PARAM_3_MAINTENANCE];
				}
			}
			int wages = 0;
			for (int i = 0; i < ud.clerkDataList_.Size(); i++)
			{
				GuestData clerk = (GuestData)ud.clerkDataList_.ElementAt(i);
				if (clerk.shopWorkMapIndex_ != -1)
				{
					wages += clerk.GetSallary();
				}
			}
			Assert.True(wages > 0);
			int month = ad.save_.ints[AppData.SAVEI_MONTH];
			int wagesBooked = ud.records_[month][2][1];
			long money = ad.save_.lngs[AppData.SAVEL_MONEY];
			RunUntil(() => ad.frmGame_.GetTimeDayDispHour() == 5, 1500);
			Assert.Equal(money - upkeep - wages, ad.save_.lngs[AppData.SAVEL_MONEY]);
			Assert.Equal(wagesBooked + wages, ud.records_[month][2][1]);
			// a talk that comes up at that time covers the popup until it is closed
			Game.CloseTalks(2);
			Assert.True(Game.Shows("維持費 " + AppData.CommaSeparate(upkeep + wages) + "円"));
		}

		[Fact]
		public void ACustomersPurchasePaysTheShelfsPrice()
		{
			Game.ToStore();
			AppData ad = AppData.GetInstance();
			Map map = ad.maps_[0];
			// customers come from eight (the first ones are found then)
			SetClock(7, 55);
			// a customer takes goods from a shelf: the basket holds the shelf's price for each piece
			Human customer = null;
			int[] buy = null;
			RunUntil(() =>
			{
				for (int i = 0; i < map.humans_.Size(); i++)
				{
					Human human = (Human)map.humans_.ElementAt(i);
					if (human.charaType_ == 0 && human.buyList_.Size() > 0)
					{
						customer = human;
						buy = (int[])human.buyList_.ElementAt(0);
						return true;
					}
				}
				return false;
			}, 4000);
			Shelf shelf = Shelf.GetShelfFromUid(buy[0], map);
			Assert.Equal(shelf.GetParam(0) * buy[3], buy[1]);
			// paying at the register raises the money by what the baskets held
			long paid = 0;
			long money = ad.save_.lngs[AppData.SAVEL_MONEY];
			Dictionary<Human, int> baskets = new Dictionary<Human, int>();
			RunUntil(() =>
			{
				foreach (KeyValuePair<Human, int> basket in baskets)
				{
					if (basket.Key.buyList_.Size() == 0)
					{
						paid += basket.Value;
					}
				}
				baskets.Clear();
				for (int i = 0; i < map.humans_.Size(); i++)
				{
					Human human = (Human)map.humans_.ElementAt(i);
					if (human.charaType_ == 0 && human.buyList_.Size() > 0)
					{
						baskets[human] = human.GetBuyListPrice(false);
					}
				}
				return customer.buyList_.Size() == 0;
			}, 3000);
			Assert.True(paid >= buy[1]);
			Assert.Equal(money + paid, ad.save_.lngs[AppData.SAVEL_MONEY]);
		}

		[Fact]
		public void TheStoreClosesAtItsClosingHour()
		{
			Game.ToStore();
			AppData ad = AppData.GetInstance();
			UserData ud = UserData.GetInstance();
			Map map = ad.maps_[0];
			int close = ud.shopManageP_[3];
			Assert.True(close > 0);
			// customers come from eight; then the clock is set to a few minutes before closing
			SetClock(7, 55);
			RunUntil(() => CountCustomers(map) > 0, 3000);
			SetClock(close - 1, 55);
			Game.Frames(1);
			Assert.True(ad.frmGame_.IsOpenStore());
			RunUntil(() => ad.frmGame_.GetTimeDayDispHour() == close, 100);
			Assert.False(ad.frmGame_.IsOpenStore());
			// no customer comes any more and the ones there go home
			RunUntil(() => CountCustomers(map) == 0, 3000);
			Game.Frames(300);
			Assert.Equal(0, CountCustomers(map));
		}

		[Fact]
		public void AClerkHiredFromTheMenuComesToWork()
		{
			Game.ToStore();
			AppData ad = AppData.GetInstance();
			UserData ud = UserData.GetInstance();
			Map map = ad.maps_[0];
			// 求人 opens in the second month (event 174); the night hours pass quicker
			ud.OnEventFlg(8L << 3);
			SetClock(19, 0);
			Game.Keys(Game.SOFT2);
			Game.MoveCursorTo("求人");
			Game.Keys(Game.SELECT);
			Assert.True(Game.Shows("アルバイトを募集しますか?"));
			Game.Keys(Game.SELECT);
			Assert.Equal(1, ud.shopManageP_[8]);
			Game.Keys(Game.SELECT, Game.SOFT2);
			// twelve hours later an applicant comes
			RunUntil(() => FormManager.GetInstance().GetTopForm() is SubForm sf && sf.type_ == 42, 8000);
			int clerks = ud.clerkDataList_.Size();
			SubForm window = (SubForm)FormManager.GetInstance().GetTopForm();
			Assert.True(Game.Shows("給料 " + AppData.CommaSeparate(window.guestData_.GetSallary()) + "円"));
			Game.Keys(Game.SELECT);
			Assert.Equal(clerks + 1, ud.clerkDataList_.Size());
			Assert.Equal(0, ud.shopManageP_[8]);
			GuestData hired = window.guestData_;
			Assert.Same(map, hired.map_);
			// the new clerk walks into the store and takes a job
			Human clerk = null;
			RunUntil(() =>
			{
				for (int i = 0; i < map.clerkList_.Size(); i++)
				{
					Human human = (Human)map.clerkList_.ElementAt(i);
					if (human.GetGuestData() == hired)
					{
						clerk = human;
					}
				}
				return clerk != null && clerk.workId_ >= Human.WORKID_STOCK && clerk.workId_ <= Human.WORKID_SERVE;
			}, 1500);
		}

		/// <summary>Sets the store's clock (a day of the store is a month: four weeks of WEEK_SECOND), as the debug menu sets the date.</summary>
		private static void SetClock(int hour, int minute)
		{
			AppData ad = AppData.GetInstance();
			int time = (hour * 60 + minute) * AppData.MINUTE_C_FRAME;
			ad.save_.ints[AppData.SAVEI_WEEK] = time / AppData.WEEK_SECOND;
			ad.save_.ints[AppData.SAVEI_TIME] = time % AppData.WEEK_SECOND;
		}

		/// <summary>Runs the store a frame at a time (closing the talks and windows the game opens) until the condition holds.</summary>
		private static void RunUntil(System.Func<bool> condition, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (condition())
				{
					return;
				}
				if (FormManager.GetInstance().GetTopForm() is SubForm)
				{
					Game.Press(Game.SELECT);
				}
				Game.Frames(1);
			}
			Assert.True(condition(), "not within " + maxFrames + " frames: " + string.Join("|", kairo.unity.ui.Graphics.Frame));
		}

		private static int CountCustomers(Map map)
		{
			int count = 0;
			for (int i = 0; i < map.humans_.Size(); i++)
			{
				if (((Human)map.humans_.ElementAt(i)).charaType_ == GuestData.GUEST_CHARATYPE_CLIENT)
				{
					count++;
				}
			}
			return count;
		}
	}
}
