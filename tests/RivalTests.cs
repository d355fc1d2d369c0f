using form;
using game;
using main;
using Xunit;
using static tests.Game;

namespace tests
{
	/// <summary>
	/// Rivals: the strength a new rival starts with against a first store's sales.
	/// </summary>
	public class RivalTests
	{
		/// <summary>Plays the store until done, closing the talks that come up.</summary>
		private static void PlayUntil(System.Func<bool> done)
		{
			for (int i = 0; i < 3000 && !done(); i++)
			{
				Game.Frames(20);
				if (FormManager.GetInstance().GetTopForm() is SubForm)
				{
					Game.Press(Game.SELECT);
				}
			}
			Assert.True(done());
		}

		[Fact]
		public void AFirstStoreSellsMoreInAMonthThanANewRivalAndTheRivalTakesMoreDamage()
		{
			Game.ToStore();
			// the store's first month; then a rival comes, as AppearRival's monthly chance may bring one
			PlayUntil(() => Ad.save_.ints[AppData.SAVEI_MONTH] == 1);
			Ud.AppearRival(true);
			// the month's battle at its end (Regist_mrRival): {sale, damage taken, ...} of the store and of the rival
			PlayUntil(() => Ud.mrRivalParamList_ != null);
			int[] mine = (int[])Ud.mrRivalParamList_[0].ElementAt(0);
			int[] rival = (int[])Ud.mrRivalParamList_[1].ElementAt(0);
			Assert.True(mine[0] > rival[0], mine[0] + " " + rival[0]);
			Assert.True(rival[1] > mine[1], rival[1] + " " + mine[1]);
		}
	}
}
