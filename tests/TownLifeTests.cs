using System;
using data;
using form;
using game;
using main;
using kairo.unity.ui;
using Xunit;
using static tests.Game;

namespace tests
{
	/// <summary>
	/// Town life: the mayor's election and term, policies paid from the mayor's budget, reputation and
	/// the roulette (lucky event), trophies.
	/// </summary>
	public class TownLifeTests
	{
		/// <summary>The mayor's term runs out: the monthly term update (GameForm, 15 o'clock) opens the election.</summary>
		private static void OpenElection()
		{
			Ud.mayorP_[1] = 1;
			Ud.Update_mayorPMonth();
			Game.PassUntil("立候補の費用");
		}

		[Fact]
		public void AClerkWinsTheElectionAgainstAnUnpopularMayorAndTakesOfficeTheNextMonth()
		{
			Game.ToStore();
			// the mayor's approval has fallen to the bottom: the candidate gets the votes
			Ud.Add_mayorApprovalRating(-100);
			Assert.Equal(1, Ud.mayorP_[16]);
			OpenElection();
			GuestData clerk = (GuestData)Ud.clerkDataList_.ElementAt(0);
			long money = Money;
			Game.Choose(GuestData.GetName12(clerk) + " Lv");
			Assert.True(Game.Shows("当選しました"), string.Join("|", Graphics.Frame));
			Assert.Equal(money - Ud.GetMayorCandidacyCost(), Money);
			Assert.Equal(2, Ud.mayorP_[0]);
			Assert.Equal(clerk.uid_, Ud.mayorP_[4]);
			Game.CloseWindows();

			// the next month's term update: the election's talk, the cut-in and the new mayor
			Ud.Update_mayorPMonth();
			Game.PassUntil("が市長になりました");
			Assert.Equal(1, Ud.mayorP_[0]);
			Assert.Equal(1, Ud.mayorP_[14]);
			Assert.Equal(clerk.uid_, Ud.mayorP_[3]);
			Assert.Equal(36, Ud.mayorP_[1]);
			Assert.Equal(GuestData.GetName12(clerk), Ud.GetMayorName());
			Assert.Equal(1, Ud.shopManageP_[UserData.SHOPMANAGEP_ELECTED_NUM]);
			Game.CloseWindows();
		}

		[Fact]
		public void AClerkLosesTheElectionToAPopularMayorWhoStaysForAnotherTerm()
		{
			Game.ToStore();
			Ud.Add_mayorApprovalRating(40);
			Assert.Equal(90, Ud.mayorP_[16]);
			string mayor = Ud.GetMayorName();
			OpenElection();
			GuestData clerk = (GuestData)Ud.clerkDataList_.ElementAt(0);
			long money = Money;
			Game.Choose(GuestData.GetName12(clerk) + " Lv");
			Assert.True(Game.Shows("落選しました"), string.Join("|", Graphics.Frame));
			Assert.Equal(money - Ud.GetMayorCandidacyCost(), Money);
			Assert.Equal(1, Ud.mayorP_[0]);
			Assert.Equal(0, Ud.mayorP_[14]);
			Assert.Equal(36, Ud.mayorP_[1]);
			Assert.Equal(mayor, Ud.GetMayorName());
			Game.CloseWindows();
		}

		[Fact]
		public void APolicyChosenInTheMayorsRoomIsPaidFromTheBudgetAndTakesEffect()
		{
			Game.ToStore();
			// the second year's event opens the policy and mayor's room menus and readies the policies
			Ad.ExecEvent(162);
			Game.CloseWindows();
			PolicyData tax = PolicyData.data_taxIncrease;
			PolicyData taxCut = PolicyData.data_taxCut;
			Assert.Equal(PolicyData.ST_1_READY, tax.state_);
			// months of the mayor's work (GameForm's month change) have brought both to the mayor's room
			tax.appearHp_ = 0;
			taxCut.appearHp_ = 0;
			Ud.AddMayorBudget(tax.cost_ + taxCut.cost_ - 1);
			int budget = Ud.mayorP_[15];
			int bonus = Ud.GetMayorBonus();

			Game.Keys(Game.SOFT1, Game.RIGHT);
			Game.Frames(30);
			Assert.IsType<TownForm>(FormManager.GetInstance().GetCurrentForm());
			// 戻る closes the map switch, then メニュー
			Game.Keys(Game.SOFT2, Game.SOFT2);
			Game.Choose("市長室");
			Assert.True(Game.Shows("予算 " + budget), string.Join("|", Graphics.Frame));
			Game.Choose("増税");
			Assert.Equal(budget - tax.cost_, Ud.mayorP_[15]);
			Assert.Equal(PolicyData.ST_2_PREPARE, tax.state_);
			Assert.False(Game.Shows("増税  予算"));
			// the rest of the budget does not pay for the tax cut
			Game.Choose("減税");
			Assert.True(Game.Shows("予算が足りません"), string.Join("|", Graphics.Frame));
			Assert.Equal(PolicyData.ST_1_READY, taxCut.state_);
			Assert.Equal(budget - tax.cost_, Ud.mayorP_[15]);
			for (int i = 0; i < 4 && FormManager.GetInstance().GetTopForm() is SubForm; i++)
			{
				Game.Press(Game.SOFT2);
				Game.Frames(3);
			}

			// its preparing hours (the hourly update) run out: it acts
			tax.hourCnt_ = tax.pripareTime_ - 1;
			for (int i = 0; i < 1200 && tax.state_ != PolicyData.ST_3_ACTING; i++)
			{
				Game.Frames(1);
			}
			Assert.Equal(PolicyData.ST_3_ACTING, tax.state_);
			int rank = tax.GetPolicyRank();
			// the mayor's budget income rises, and at the month change the approval falls
			Assert.Equal(bonus * (100 + tax.GetPolicyValue(rank, 6)) / 100, Ud.GetMayorBonus());
			int approval = Ud.mayorP_[16];
			PolicyData.Update_approvalRatingBonus();
			Assert.Equal(approval + tax.GetPolicyValue(rank, PolicyData.VALUE_0_APPROVAL), Ud.mayorP_[16]);
			Assert.True(Ud.mayorP_[16] < approval);
		}

		[Fact]
		public void ReputationGivesARouletteTicketAndTheSpinsWeightedPickGivesItsPrize()
		{
			Game.ToStore();
			int tickets = Ud.reputationUp_[8];
			// 30 points of reputation (as the first three buildings give) are a ticket
			Ud.Regist_historyAchieveStoreReputation(30, 0);
			Assert.Equal(tickets + 1, Ud.reputationUp_[8]);
			// the banner ends, then the ticket starts the roulette
			for (int i = 0; i < 400 && Ud.rouletteParam_[0] == 0; i++)
			{
				Game.Frames(1);
			}
			Assert.Equal(tickets, Ud.reputationUp_[8]);
			Assert.NotEqual(0, Ud.rouletteParam_[0]);
			Assert.True(Ud.rouletteParam_[0] < 4);
			// the candidates are the prizes whose terms hold: the jackpot needs two stores
			Assert.Equal(3, Ud.rouletteDataList_.Size());
			// only a prize with weight can be picked: leave the coins alone with weight
			for (int i = 0; i < Ud.rouletteDataList_.Size(); i++)
			{
				int[] entry = (int[])Ud.rouletteDataList_.ElementAt(i);
				entry[1] = Ad.rouletteData_[entry[0]].name_ == "コイン10枚" ? 30 : 0;
			}
			int coins = Ud.researchPoint_[0];
			for (int i = 0; i < 400 && !Game.Shows("コインを10枚もらえます"); i++)
			{
				Game.Frames(1);
			}
			Assert.True(Game.Shows("コインを10枚もらえます"), string.Join("|", Graphics.Frame));
			Assert.Equal(coins + 10, Ud.researchPoint_[0]);
			Game.CloseWindows();
			Assert.Equal(coins + 10, Ud.researchPoint_[0]);
		}

		[Fact]
		public void ATrophyIsWonWhenItsConditionIsMetAndShowsOnItsBanner()
		{
			Game.ToStore();
			// いらっしゃいませ: its first stage is met by the customers that have come (trophy term 4)
			int id = Array.FindIndex(Ad.trophyData_, t => t.name_ == "いらっしゃいませ");
			TrophyData trophy = Ad.trophyData_[id];
			Assert.Equal(TrophyData.STATE_APPEAR, trophy.state_);
			int target = (int)trophy.termModeValue_[0];
			int have = Ud.trophyTermValue_[4];
			Assert.True(have < target - 1);
			TrophyData.UpdateTermValue(4, target - 1 - have);
			TrophyData.ChTerm(4);
			Assert.Equal(0, Ud.trophy_[id]);
			Assert.Equal(TrophyData.STATE_APPEAR, trophy.state_);

			TrophyData.UpdateTermValue(4, 1);
			TrophyData.ChTerm(4);
			Assert.Equal(1, Ud.trophy_[id]);
			Assert.Equal(TrophyData.STATE_COMP_WAIT, trophy.state_);
			Assert.True(trophy.new_);
			// its banner comes after any banner already in line (110 frames each)
			for (int i = 0; i < 600 && !Game.Shows(trophy.GetMessage(0)); i++)
			{
				Game.Frames(1);
			}
			Assert.True(Game.Shows(trophy.GetMessage(0)), string.Join("|", Graphics.Frame));
		}
	}
}
