using form;
using game;
using main;
using Xunit;

namespace tests
{
	public class NewGameTests
	{
		[Fact]
		public void ANewGameOpensTheFirstStoreOnTheChosenLot()
		{
			Game.NewGameToTown();
			AppData ad = AppData.GetInstance();
			Assert.IsType<TownForm>(FormManager.GetInstance().GetCurrentForm());
			Assert.Empty(ad.maps_);
			long money = ad.save_.lngs[AppData.SAVEL_MONEY];
			// the vacant lot (4,4) is two lots left and two down of the centre
			Game.Keys(Game.LEFT, Game.LEFT, Game.DOWN, Game.DOWN, Game.SELECT);
			Game.Frames(10);
			Assert.True(Game.Shows("新規出店 1号店"), string.Join("|", kairo.unity.ui.Graphics.Frame) + " at " + game.UserData.camera_address[0] + "," + game.UserData.camera_address[1]);
			MapchipTown lot = ad.mapchipTown_[4][4];
			long cost = lot.GetLandPriceQuotaCost_openStore(true);
			Game.Press(Game.SELECT);
			Game.Frames(10);
			Assert.Single(ad.maps_);
			Map map = ad.maps_[0];
			Assert.Same(lot.store_, map.store_);
			Assert.True(map.shelfList_.Size() > 0);
			Assert.True(map.clerkList_.Size() > 0);
			Assert.Equal(money - cost, ad.save_.lngs[AppData.SAVEL_MONEY]);
			for (int i = 0; i < 6 && !(FormManager.GetInstance().GetTopForm() is GameForm); i++)
			{
				Game.Press(Game.SELECT);
				Game.Frames(10);
			}
			Assert.IsType<GameForm>(FormManager.GetInstance().GetTopForm());
			// to the town and back
			Game.Keys(Game.SOFT1, Game.RIGHT);
			Game.Frames(30);
			Assert.IsType<TownForm>(FormManager.GetInstance().GetCurrentForm());
			Game.Keys(Game.SOFT1, Game.LEFT);
			Game.Frames(30);
			Assert.IsType<GameForm>(FormManager.GetInstance().GetCurrentForm());
			// and with the top bar's next-map button
			Game.Touch(200, 20);
			Game.Frames(30);
			Assert.IsType<TownForm>(FormManager.GetInstance().GetCurrentForm());
			Game.Touch(200, 20);
			Game.Frames(30);
			Assert.IsType<GameForm>(FormManager.GetInstance().GetCurrentForm());
		}

		[Fact]
		public void ALotThatIsNotVacantTakesNoStore()
		{
			Game.NewGameToTown();
			AppData ad = AppData.GetInstance();
			// the centre lot is the town hall
			Game.Keys(Game.SELECT);
			Game.Frames(10);
			Assert.Empty(ad.maps_);
			// its window: what stands there, no store to open
			Assert.Equal(9, ((SubForm)FormManager.GetInstance().GetTopForm()).type_);
			Assert.True(Game.Shows("公民館"), Game.Screen());
		}
	}
}
